/*
 * Builds a department tree from the department table. BuildTree loads all departments once into
 * vTable and creates a root whose Tag is the empty string. AddNode then recursively attaches each
 * department whose parent id equals a node's Tag, so top-level departments are those with an empty
 * parent id.
 */
namespace Nodes.Asset.Client
{
    using Nodes.Asset.Dal;
    using Nodes.Common.Util;
    using System.Data;
    using System.Windows.Forms;

    public class DepartTreeBuilder
    {
        private System.Data.DataTable vTable;

        private void AddNode(MyTreeNode iTreeNode)
        {
            foreach (System.Data.DataRow row in this.vTable.Select(string.Concat(new object[] { "所属部门编号='", iTreeNode.Tag.ToString(), "'" })))
            {
                MyTreeNode node = new MyTreeNode();
                node.Tag = Converts.ToString(row["部门编号"]);
                node.Text = Converts.ToString(row["部门名称"]);
                node.Description = Converts.ToString(row["部门简称"]);
                node.Root = Converts.ToString(row["所属部门编号"]);
                // Each child's subtree is filled depth first before the child is attached to its
                // parent.
                this.AddNode(node);
                iTreeNode.Nodes.Add(node);
            }
        }

        public MyTreeNode BuildTree()
        {
            this.vTable = new Departments().GetDepartments();
            MyTreeNode node = this.GetRootNode();
            this.AddNode(node);
            return node;
        }

        public MyTreeNode GetRootNode()
        {
            return new MyTreeNode {
                Tag = Converts.ToString(""),
                Text = Converts.ToString("所有部门"),
                Description = "",
                Root = Converts.ToString(-1)
            };
        }
    }
}
