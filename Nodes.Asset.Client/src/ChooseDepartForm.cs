/*
 * Department picker built on the base tree-choice form, with the tree taken from
 * DepartTreeBuilder.
 */
using System.Windows.Forms;
using Nodes.Asset.Dal;

namespace Nodes.Asset.Client
{
    /// <summary>
    /// 选择使用部门：确定后 depcode 为部门编号，depname 为部门路径（各级部门简称以 \ 连接）
    /// </summary>
    public class ChooseDepartForm : ChooseorgStructForm
    {
        public string depcode;
        public string depname;

        public ChooseDepartForm()
        {
            this.Text = "选择使用部门";
        }

        protected override MyTreeNode BuildTree()
        {
            return new DepartTreeBuilder().BuildTree();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Fills depcode and depname only on an OK close; otherwise they keep their previous
            // values.
            if (this.DialogResult == DialogResult.OK)
            {
                depcode = orgcode;
                depname = new Departments().getAllPath(orgcode);
            }
            base.OnFormClosed(e);
        }
    }
}
