namespace Nodes.Asset.Client
{
    using Nodes.Asset.Dal;
    using Nodes.Common.Util;
    using System.Data;

    public class CategoryTreeBuilder
    {
        private System.Data.DataTable vTable;

        private void AddNode(MyTreeNode iTreeNode)
        {
            foreach (System.Data.DataRow row in this.vTable.Select("所属类别编号='" + iTreeNode.Tag.ToString().Replace("'", "''") + "'"))
            {
                MyTreeNode node = new MyTreeNode();
                node.Tag = Converts.ToString(row["类别编号"]);
                node.Text = Converts.ToString(row["类别名称"]);
                node.Root = Converts.ToString(row["所属类别编号"]);
                this.AddNode(node);
                iTreeNode.Nodes.Add(node);
            }
        }

        public MyTreeNode BuildTree()
        {
            this.vTable = new Categories().GetCategories();
            MyTreeNode node = this.GetRootNode();
            this.AddNode(node);
            return node;
        }

        public MyTreeNode GetRootNode()
        {
            MyTreeNode node = new MyTreeNode {
                Tag = Converts.ToString(""),
                Text = Converts.ToString("所有类别"),
                Root = Converts.ToString(-1)
            };
            return node;
        }
    }
}
