/*
 * Entry point: loads settings and asks for a database connection on first run. It then applies a
 * built-in expiry check, shows the logon form, and runs the main form only after a successful
 * logon.
 */
using System;
using System.Windows.Forms;

namespace Nodes.Asset.Client
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            GlobalSettings.InitGlobalSettings();

            // An empty server name means no connection has been saved yet; cancelling the setup
            // dialog ends the program.
            if (GlobalSettings.strServer == "")
            {
                MessageBox.Show("首次运行程序，请配置数据库连接！", "设置数据库连接", MessageBoxButtons.OK, MessageBoxIcon.Information);
                ConnectSqlServerForm f = new ConnectSqlServerForm();
                if (f.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }
            }
            string now, dt2;
            string dt1 = "2017-04-10 00:00:00";
            dt2 = "2017-04-15 00:00:00";
            now = DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss");
            // Timestamps are compared as text: past the later threshold the program stops, and
            // past only the earlier one it warns and goes on.
            if (String.Compare(now, dt2) >= 0)
            {
                MessageBox.Show("京成云马固定资产条码系统已经过期，请与有关人员联系，更新程序！", "系统信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (String.Compare(now, dt1) >= 0)
            {
                MessageBox.Show("京成云马固定资产条码系统即将到期，请与有关人员联系，更新程序！", "系统信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            LogonForm logon = new LogonForm();
            // Any result but OK ends Main, and with it the program.
            if (logon.ShowDialog() == DialogResult.OK)
            {
                Application.Run(new MainForm());
            }

        }
    }
}
