/*
 * Feeds production devices to TreeManageForm: CodeTreeBuilder builds the tree from the rows
 * GetproDevice returns, and duplicate checks, adds, renames and deletes go to the dal field.
 */
using Nodes.Asset.Dal;

namespace Nodes.Asset.Client
{
    /// <summary>
    /// 生产装置管理
    /// </summary>
    public class ProDeviceForm : TreeManageForm
    {
        private ProDeviceDAL dal = new ProDeviceDAL();

        public ProDeviceForm() : base("生产装置", "生产装置", false)
        {
        }

        protected override MyTreeNode BuildTree()
        {
            return new CodeTreeBuilder(new ProDeviceDAL().GetproDevice(), "生产装置编号", "所属生产装置编号", "生产装置名称", "所有生产装置").BuildTree();
        }

        protected override string RepeatItem(string name, string pid, string code)
        {
            return dal.RepeatProDevice(name, pid, code);
        }

        protected override void AddItem(string code, string pid, string name, string desc)
        {
            // Arguments go to the DAL as parent id, name and code, and desc is not passed.
            dal.AddProDevice(pid, name, code);
        }

        protected override void UpdateItem(string code, string name, string desc)
        {
            dal.UpdateProDevice(code, name);
        }

        protected override void DeleteItem(string code)
        {
            dal.DeleteProDevice(code);
        }
    }
}
