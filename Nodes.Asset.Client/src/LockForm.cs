/*
 * Reuses the logon dialog as a lock screen: the user name is fixed to the current user, and
 * unlocking runs the inherited OK handler, which checks the password again and replaces
 * GlobalSettings.dtUser.
 */
using System.Windows.Forms;

namespace Nodes.Asset.Client
{
    /// <summary>
    /// 锁定系统：当前用户的密码解锁并返回 DialogResult.OK；“退出系统”返回 DialogResult.No
    /// </summary>
    public class LockForm : LogonForm
    {
        public LockForm()
        {
            this.Text = "系统已锁定";
            this.ControlBox = false;
            // Requires a prior successful logon, because it reads row 0 of GlobalSettings.dtUser.
            this.txtUserName.Text = GlobalSettings.dtUser.Rows[0]["Nam"].ToString();
            this.txtUserName.ReadOnly = true;
            this.ActiveControl = this.txtPwd;
            this.btnOK.Text = "解锁(&U)";
            this.btnCancel.Text = "退出系统";
            this.btnCancel.DialogResult = DialogResult.No;
            // With no cancel button, Esc no longer closes the form.
            this.CancelButton = null;
        }

        /// <summary>
        /// 只有解锁或退出系统才能关闭
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing && this.DialogResult != DialogResult.OK && this.DialogResult != DialogResult.No)
                e.Cancel = true;
            base.OnFormClosing(e);
        }
    }
}
