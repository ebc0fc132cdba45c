/*
 * Builds a display tree from a flat table in which each row names its parent by code. It starts
 * from a root whose code is empty, selects the rows whose parent column equals the node's code,
 * and recurses into each of them.
 */
namespace Nodes.Asset.Client
{
    using Nodes.Common.Util;
    using System.Data;

    /// <summary>
    /// 编码树（资产类别、生产装置）：每行有编号、所属编号（顶层为 ''）和名称；Tag 为编号，Root 为所属编号
    /// </summary>
    public class CodeTreeBuilder
    {
        private DataTable vTable;
        private string codeColumn;
        private string parentColumn;
        private string nameColumn;
        private string rootText;

        public CodeTreeBuilder(DataTable table, string code, string parent, string name, string root)
        {
            vTable = table;
            codeColumn = code;
            parentColumn = parent;
            nameColumn = name;
            rootText = root;
        }

        private void AddNode(MyTreeNode iTreeNode)
        {
            // Single quotes in the code are doubled for the filter expression, so code a'b matches
            // parent='a''b'. Each child is filled depth-first before it is attached.
            foreach (DataRow row in vTable.Select(parentColumn + "='" + iTreeNode.Tag.ToString().Replace("'", "''") + "'"))
            {
                MyTreeNode node = new MyTreeNode();
                node.Tag = Converts.ToString(row[codeColumn]);
                node.Text = Converts.ToString(row[nameColumn]);
                node.Root = Converts.ToString(row[parentColumn]);
                AddNode(node);
                iTreeNode.Nodes.Add(node);
            }
        }

        public MyTreeNode BuildTree()
        {
            MyTreeNode root = new MyTreeNode();
            root.Tag = "";
            root.Text = rootText;
            root.Root = "-1";
            AddNode(root);
            return root;
        }
    }
}
