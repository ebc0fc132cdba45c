/*
 * Category picker built on the base tree-choice form, with the tree taken from the Categories
 * table.
 */
using System.Windows.Forms;
using Nodes.Asset.Dal;

namespace Nodes.Asset.Client
{
    /// <summary>
    /// 选择资产类别：确定后 catcode 为类别编号，CategoryName 为类别路径（各级类别名称以 \ 连接）
    /// </summary>
    public class ChooseCategoryForm : ChooseorgStructForm
    {
        public string catcode;
        public string CategoryName;

        public ChooseCategoryForm()
        {
            this.Text = "选择资产类别";
        }

        protected override MyTreeNode BuildTree()
        {
            return new CodeTreeBuilder(new Categories().GetCategories(), "类别编号", "所属类别编号", "类别名称", "所有类别").BuildTree();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Only an OK close fills the fields, copying the chosen orgcode and looking up its
            // full path. After a cancel they keep their previous values, which are null on a new
            // form.
            if (this.DialogResult == DialogResult.OK)
            {
                catcode = orgcode;
                CategoryName = new Categories().getAllPath(orgcode);
            }
            base.OnFormClosed(e);
        }
    }
}
