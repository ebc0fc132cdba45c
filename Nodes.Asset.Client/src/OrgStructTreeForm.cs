/*
 * Feeds the organisation structure to TreeManageForm: OrgstructTreeBuilder builds the tree, and
 * duplicate checks, adds, renames and deletes go to one OrgStructDal.
 */
using Nodes.Asset.Dal;

namespace Nodes.Asset.Client
{
    /// <summary>
    /// 组织架构管理（树由 OrgStructForm.cs 中的 OrgstructTreeBuilder 生成）
    /// </summary>
    public class OrgStructForm : TreeManageForm
    {
        private OrgStructDal dal = new OrgStructDal();

        public OrgStructForm() : base("组织架构", "组织架构", false)
        {
        }

        protected override MyTreeNode BuildTree()
        {
            return new OrgstructTreeBuilder().BuildTree();
        }

        protected override string RepeatItem(string name, string pid, string code)
        {
            return dal.RepeatorgStruct(name, pid, code);
        }

        protected override void AddItem(string code, string pid, string name, string desc)
        {
            // The DAL takes parent id, name and code in that order, unlike this method's
            // parameters, and desc is not passed.
            dal.AddorgStruct(pid, name, code);
        }

        protected override void UpdateItem(string code, string name, string desc)
        {
            dal.UpdateorgStruct(code, name);
        }

        protected override void DeleteItem(string code)
        {
            dal.DeleteorgStruct(code);
        }
    }
}
