/*
 * Reuses the logon dialog for switching users, owned by and centred over the given main form.
 */
using System.Windows.Forms;

namespace Nodes.Asset.Client
{
    /// <summary>
    /// 切换用户：以另一用户登录，成功后替换 GlobalSettings.dtUser 并返回 DialogResult.OK
    /// </summary>
    public class ChangeUserForm : LogonForm
    {
        public ChangeUserForm(Form main)
        {
            this.Owner = main;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "切换用户";
        }
    }
}
