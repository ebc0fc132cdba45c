namespace Nodes.Asset.Client
{
    using Nodes.Asset.Dal;
    using Nodes.Common.Util;
    using System.Data;

    /// <summary>
    /// 生产装置树，同 OrgstructTreeBuilder：Tag 为生产装置编号，Root 为所属生产装置编号
    /// </summary>
    public class ProDeviceTreeBuilder
    {
        private DataTable vTable;

        private void AddNode(MyTreeNode iTreeNode)
        {
            foreach (DataRow row in vTable.Select("所属生产装置编号='" + iTreeNode.Tag.ToString().Replace("'", "''") + "'"))
            {
                MyTreeNode node = new MyTreeNode();
                node.Tag = Converts.ToString(row["生产装置编号"]);
                node.Text = Converts.ToString(row["生产装置名称"]);
                node.Root = Converts.ToString(row["所属生产装置编号"]);
                AddNode(node);
                iTreeNode.Nodes.Add(node);
            }
        }

        public MyTreeNode BuildTree()
        {
            vTable = new ProDeviceDAL().GetproDevice();
            MyTreeNode root = new MyTreeNode();
            root.Tag = "";
            root.Text = "所有生产装置";
            root.Root = "-1";
            AddNode(root);
            return root;
        }
    }
}
