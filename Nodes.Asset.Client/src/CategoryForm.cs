/*
 * Adapts the base tree-management form to asset categories: the tree is rebuilt from the
 * Categories table, and adding, renaming, deleting and duplicate checks go to the Categories data
 * class.
 */
using Nodes.Asset.Dal;

namespace Nodes.Asset.Client
{
    /// <summary>
    /// 资产类别管理：改名时 UpdateCategory 同时改 AssetsNew 的类别名称
    /// </summary>
    public class CategoryForm : TreeManageForm
    {
        private Categories dal = new Categories();

        public CategoryForm() : base("资产类别", "类别", false)
        {
        }

        protected override MyTreeNode BuildTree()
        {
            // Reads a fresh copy of the category table on each call and hangs the top-level
            // categories under one root node.
            return new CodeTreeBuilder(new Categories().GetCategories(), "类别编号", "所属类别编号", "类别名称", "所有类别").BuildTree();
        }

        protected override string RepeatItem(string name, string pid, string code)
        {
            return dal.RepeatCategory(name, pid, code);
        }

        protected override void AddItem(string code, string pid, string name, string desc)
        {
            // The description argument is not passed on.
            dal.AddCategory(pid, name, code);
        }

        protected override void UpdateItem(string code, string name, string desc)
        {
            dal.UpdateCategory(code, name);
        }

        protected override void DeleteItem(string code)
        {
            dal.DeleteCategory(code);
        }
    }
}
