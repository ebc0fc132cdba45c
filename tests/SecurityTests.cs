/*
 * Drives the logon-side forms against the test database: connection setup, logon, password change,
 * user switch, lock and operator roles. Each form is filled through its named controls, and Press
 * clicks a button while a ModalHandler answers OK and reports the last message shown. A null
 * result from Press means the click showed no message box, which these tests read as silent
 * success. Users get random names from NewUser, so reruns do not collide.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Nodes.Asset.Client;
using Nodes.Asset.Dal;
using Nodes.Asset.DataAccess;
using Xunit;

namespace Nodes.Asset.Tests
{
    /// <summary>
    /// Connection setup, logon, change of password and user, and the lock.
    /// </summary>
    public class SecurityTests
    {
        /// <summary>
        /// Each test needs the server and the config.xml that point the data access at it.
        /// </summary>
        public SecurityTests()
        {
            TestDb.EnsureStarted();
        }

        private static string NewUser(string pwd)
        {
            // Eight hex characters of a fresh GUID make the name unique across runs on the same
            // database.
            string name = "sec" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // A null return from CreateUser fails the test here, before any form is opened.
            Assert.NotNull(new MembershipProvider().CreateUser(name, pwd, "", "", "SEC", "", "安全部", ""));
            return name;
        }

        /// <summary>Presses a button and answers the message boxes it shows; returns the last one's text.</summary>
        private static string Press(Form form, string button)
        {
            // OK answers every message box, so the click returns once its messages are dismissed.
            using (ModalHandler m = new ModalHandler(DialogResult.OK))
            {
                Ui.Get<Button>(form, button).PerformClick();
                // Read before Dispose stops the timer. It is null when no modal form appeared.
                return m.Last;
            }
        }

        private static string Type(Form form, string name, string pwd)
        {
            // The lock tests pass null and type only the password, leaving the user-name box as it
            // is.
            if (name != null)
                Ui.Get<TextBox>(form, "txtUserName").Text = name;
            Ui.Get<TextBox>(form, "txtPwd").Text = pwd;
            return Press(form, "btnOK");
        }

        [Fact]
        public void FirstRunConnectionSetupSavesTheServerOnlyWhenTheLoginWorks()
        {
            // The file is read in full before the change, and the finally block puts it back, so
            // later tests keep a working connection.
            string config = Path.Combine(ReadConfig.AppPath, "config.xml");
            string saved = File.ReadAllText(config);
            try
            {
                // Removing the server string from the saved config gives the form no server to
                // use, as on a first run.
                File.WriteAllText(config, saved.Replace(TestDb.Server, ""));
                string firstRun = File.ReadAllText(config);
                ConnectSqlServerForm form = Ui.Open(new ConnectSqlServerForm());
                Ui.Get<ComboBox>(form, "cboServerList").Text = TestDb.Server;
                Ui.Get<TextBox>(form, "textUid").Text = TestDb.User;
                Ui.Get<TextBox>(form, "textPwd").Text = "wrong";
                Assert.StartsWith("连接失败", Press(form, "btnOK"));
                // A failed login must leave the file unchanged byte for byte.
                Assert.Equal(firstRun, File.ReadAllText(config));

                Ui.Get<TextBox>(form, "textPwd").Text = TestDb.Password;
                // Null means no message box appeared on success.
                Assert.Null(Press(form, "btnOK"));
                Assert.Equal(DialogResult.OK, form.DialogResult);
                XmlDocument doc = new XmlDocument();
                doc.Load(config);
                // The server is written to the Server attribute of the ConnectionString element
                // under configuration.
                Assert.Equal(TestDb.Server, doc["configuration"]["ConnectionString"].GetAttribute("Server"));
                // Reading the connection string back through ReadConfig and finding the admin row
                // proves that the saved settings reach the database.
                using (SqlConnection conn = new SqlConnection(ReadConfig.GetConnectionString()))
                {
                    conn.Open();
                    Assert.Equal(1, Convert.ToInt32(new SqlCommand("select count(*) from Users where Nam = 'admin'", conn).ExecuteScalar()));
                }
            }
            finally
            {
                File.WriteAllText(config, saved);
            }
        }

        [Fact]
        public void LogonFillsTheUserAndRefusesAWrongPasswordOrAnEmptyField()
        {
            // Cleared first, so the check after the two failures shows that neither of them filled
            // the user.
            GlobalSettings.dtUser = null;
            LogonForm form = Ui.Open(new LogonForm());
            Assert.Equal("用户名或密码错误！", Type(form, "admin", "654321"));
            Assert.Equal("请输入用户名和密码。", Type(form, "admin", ""));
            Assert.Null(GlobalSettings.dtUser);
            // Both refusals leave the dialog result at anything but OK, so the logon is not
            // finished.
            Assert.NotEqual(DialogResult.OK, form.DialogResult);

            // The correct password shows no message box and ends the dialog with OK.
            Assert.Null(Type(form, "admin", "123456"));
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal("admin", GlobalSettings.dtUser.Rows[0]["Nam"]);
            form.Dispose();
        }

        [Fact]
        public void ChangedPasswordIsTheOneThatLogsOn()
        {
            string name = NewUser("old1");
            GlobalSettings.dtUser = new MembershipProvider().ValidateUser(name, "old1");
            ChangePwdForm form = Ui.Open(new ChangePwdForm());
            Ui.Get<TextBox>(form, "txtNewPwd").Text = "new2";
            Ui.Get<TextBox>(form, "txtNewPwd2").Text = "new2";
            // The new password is typed twice, but the wrong old one must still be refused.
            Ui.Get<TextBox>(form, "txtOldPwd").Text = "old9";
            Assert.Equal("原密码不正确。", Press(form, "btnOK"));
            Ui.Get<TextBox>(form, "txtOldPwd").Text = "old1";
            Assert.Equal("密码已修改。", Press(form, "btnOK"));
            // The new password is also written into the in-memory user row, not only into the
            // database.
            Assert.Equal("new2", GlobalSettings.dtUser.Rows[0]["Pwd"]);
            form.Dispose();

            // A new logon form checks the database, so this proves the change was stored.
            LogonForm logon = Ui.Open(new LogonForm());
            Assert.Null(Type(logon, name, "new2"));
            Assert.Equal(DialogResult.OK, logon.DialogResult);
            logon.Dispose();
        }

        [Fact]
        public void ChangeUserReplacesTheLoggedOnUser()
        {
            string name = NewUser("pw1");
            GlobalSettings.dtUser = new MembershipProvider().ValidateUser("admin", "123456");
            ChangeUserForm form = Ui.Open(new ChangeUserForm(null));
            // A silent OK and the new name in dtUser show that the admin row was replaced.
            Assert.Null(Type(form, name, "pw1"));
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal(name, GlobalSettings.dtUser.Rows[0]["Nam"]);
            form.Dispose();
        }

        [Fact]
        public void LockOpensOnlyWithTheUsersPasswordAndLeavingAnswersNo()
        {
            string name = NewUser("pw1");
            GlobalSettings.dtUser = new MembershipProvider().ValidateUser(name, "pw1");
            LockForm form = Ui.Open(new LockForm());
            Assert.Equal("用户名或密码错误！", Type(form, null, "pw2"));
            // A wrong password must not unlock, and Close alone must not dismiss the lock either.
            form.Close();
            Assert.True(form.Visible);
            Assert.Null(Type(form, null, "pw1"));
            Assert.Equal(DialogResult.OK, form.DialogResult);
            form.Dispose();

            form = Ui.Open(new LockForm());
            // Leaving through btnCancel, with its question answered OK by Press, must end the lock
            // with No rather than OK.
            Press(form, "btnCancel");
            Assert.Equal(DialogResult.No, form.DialogResult);
            form.Dispose();
        }

        /// <summary>
        /// Selecting the user in lstUsers fills lstRoles with that user's roles, so the box
        /// returned holds this user's state. FindStringExact returns -1 for an absent name, which
        /// clears the selection.
        /// </summary>
        private static CheckedListBox RolesOf(OperatorsForm form, string name)
        {
            ListBox users = Ui.Get<ListBox>(form, "lstUsers");
            users.SelectedIndex = users.FindStringExact(name);
            return Ui.Get<CheckedListBox>(form, "lstRoles");
        }

        [Fact]
        public void OperatorRolesAreSavedForTheChosenUserAndShownAgain()
        {
            string name = NewUser("pw1");
            // Built from the unique user name, so the role cannot clash with roles from earlier
            // runs.
            string role = "R" + name;
            using (SqlConnection conn = new SqlConnection(Database.ConnectionString))
            {
                conn.Open();
                // Adds the role with module number 7, the same number ValidRoleByForm is asked
                // about after the save.
                new SqlCommand("insert into RolesInModules values ('" + role + "', 7)", conn).ExecuteNonQuery();
            }
            OperatorsForm form = Ui.Open(new OperatorsForm(null));
            CheckedListBox roles = RolesOf(form, name);
            roles.SetItemChecked(roles.Items.IndexOf(role), true);
            Assert.Equal("保存成功!", Press(form, "btnSave"));
            form.Dispose();
            // After the save, the user's code must pass the role check for module 7.
            Assert.True(new MembershipProvider().ValidRoleByForm(new MembershipProvider().GetUserInfo(name).UserCode, 7));

            form = Ui.Open(new OperatorsForm(null));
            roles = RolesOf(form, name);
            // A freshly opened form must show the saved role as checked for the same user.
            Assert.True(roles.GetItemChecked(roles.Items.IndexOf(role)));
            form.Dispose();
        }
    }
}
