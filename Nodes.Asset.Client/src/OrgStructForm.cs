/*
 * Builds the organization tree shown by the chooser dialog. BuildTree loads the whole organization
 * table once into vTable and makes a root node. AddNode then attaches children recursively by
 * matching each row's parent code against a node's Tag. MyTreeNode is the TreeNode subclass used
 * for every node: Tag holds the organization code and Root holds the parent code.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Nodes.Asset.Dal;
using Nodes.Common.Util;
namespace Nodes.Asset.Client
{
    /// <summary>
    /// 树结构类
    /// </summary>
    public class OrgstructTreeBuilder
    {
        #region 私有变量
        /// <summary>
        /// BuildTree fills this and AddNode reads it, so AddNode works only after BuildTree has
        /// loaded it.
        /// </summary>
        private DataTable vTable;
        #endregion

        #region 读取组织架构，生成树形菜单

        /// <summary>
        /// 获得根节点
        /// </summary>
        /// <returns></returns>
        public MyTreeNode GetRootNode()
        {
            MyTreeNode root = new MyTreeNode();
            // Top-level rows are found by AddNode only when their 所属组织架构编号 equals this Tag.
            root.Tag = Converts.ToString(""); ;
            root.Text = Converts.ToString("所有组织");
            root.Root = Converts.ToString(-1);
            return root;

        }
        /// <summary>
        /// Each child's subtree is built before the child is attached. Single quotes in the code
        /// are doubled so the filter stays a valid DataTable.Select expression. Parent codes must
        /// form a tree, because a cycle would make the recursion never end.
        /// </summary>
        private void AddNode(MyTreeNode iTreeNode)
        {
            MyTreeNode child;
            foreach (DataRow row in vTable.Select("所属组织架构编号='" + iTreeNode.Tag.ToString().Replace("'", "''") + "'"))
            {
                child = new MyTreeNode();
                child.Tag = Converts.ToString(row["组织架构编号"]);
                child.Text = Converts.ToString(row["组织架构名称"]);
                child.Root = Converts.ToString(row["所属组织架构编号"]);
                AddNode(child);
                iTreeNode.Nodes.Add(child);
            }
        }
        /// <summary>
        /// 建立树
        /// </summary>
        /// <returns></returns>
        public MyTreeNode BuildTree()
        {
            // Each call reloads the table, so a second BuildTree reflects current database
            // contents.
            OrgStructDal Dal = new OrgStructDal();
            vTable = Dal.GetorgStruct();
            MyTreeNode root = GetRootNode();
            AddNode(root);
            return root;
        }
        #endregion
    }

    public class MyTreeNode : TreeNode
    {
        private string description;
        private string root;
        private string id;
        public MyTreeNode()                                                //默认构造函数
        {
        }

        public MyTreeNode(string text, int imageIndex, int selectedImageIndex)    //含参构造函数
        {
            this.Text = text;
            this.ImageIndex = imageIndex;
            this.SelectedImageIndex = selectedImageIndex;
        }

        /// <summary>
        /// children must not be null, because TreeNodeCollection.AddRange throws on a null array.
        /// </summary>
        public MyTreeNode(string text, int imageIndex, int selectedImageIndex, MyTreeNode[] children)    //含参构造函数
        {
            this.Text = text;
            this.ImageIndex = imageIndex;
            this.SelectedImageIndex = selectedImageIndex;
            this.Nodes.AddRange(children);
        }

        public string Description
        {
            set { description = value; }
            get { return description; }
        }
        public string Root
        {
            set { root = value; }
            get { return root; }
        }
        public string ID
        {
            set { id = value; }
            get { return id; }
        }
    }
}
