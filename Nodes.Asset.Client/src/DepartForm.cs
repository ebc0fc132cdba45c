/*
 * Department management screen that fills in TreeManageForm's tree-building and item-editing hooks
 * with DepartTreeBuilder and the Departments data calls, passing each argument through unchanged.
 */
using Nodes.Asset.Dal;

namespace Nodes.Asset.Client
{
    /// <summary>
    /// 使用部门管理
    /// </summary>
    public class DepartForm : TreeManageForm
    {
        /// <summary>
        /// One Departments instance serves every duplicate check, insert, update and delete made
        /// from this form.
        /// </summary>
        private Departments dal = new Departments();

        public DepartForm() : base("使用部门", "部门", true)
        {
        }

        protected override MyTreeNode BuildTree()
        {
            return new DepartTreeBuilder().BuildTree();
        }

        protected override string RepeatItem(string name, string pid, string code)
        {
            return dal.RepeatDepartments(name, pid, code);
        }

        protected override void AddItem(string code, string pid, string name, string desc)
        {
            dal.AddDepart(code, pid, name, desc);
        }

        protected override void UpdateItem(string code, string name, string desc)
        {
            dal.UpdateDepart(code, name, desc);
        }

        protected override void DeleteItem(string code)
        {
            dal.DeleteDepart(code);
        }
    }
}
