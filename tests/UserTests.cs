/*
 * Drives the asset client's user form and backup form through their private controls, as a user
 * would. Ui finds each control by its field name, and a ModalHandler receives the pickers and
 * message boxes the forms open. Each user test makes fresh departments under a time-based id,
 * clicks New or selects a grid row, fills fields and presses Save or Delete. It then checks the
 * message text in m.Last and reads the stored user back through MembershipProvider. The backup
 * test runs three backups in order against one temp folder: success, then refusal of the existing
 * file, then a rejected login.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Nodes.Asset.Client;
using Nodes.Asset.Client.Data;
using Nodes.Asset.Dal;
using Nodes.Asset.Model;
using Xunit;

namespace Nodes.Asset.Tests
{
    public class UserTests
    {
        public UserTests()
        {
            // xUnit builds a new instance for each test method, so this runs before every test.
            TestDb.EnsureStarted();
        }

        private static string NewId()
        {
            // Ticks count 100 ns, so dividing by 1000 gives 0.1 ms steps, and the modulo makes the
            // value repeat every 1000 seconds. For example, 638000000012345678 / 1000 % 10000000 =
            // 12345, giving "u12345".
            return "u" + (DateTime.Now.Ticks / 1000 % 10000000);
        }

        /// <summary>In ChooseDepartForm: selects the top-level department with this code and presses OK.</summary>
        private static void PickDepart(Form picker, string code)
        {
            // Controls are found by field name, so renaming a designer field makes Ui.Get throw
            // MissingFieldException at run time.
            TreeView tree = Ui.Get<TreeView>(picker, "treeView1");
            // Only the direct children of the first root are searched, and the last node whose Tag
            // matches wins. If no node matches, the selection stays as it was and OK is still
            // pressed.
            foreach (TreeNode node in tree.Nodes[0].Nodes)
                if ((string)node.Tag == code)
                    tree.SelectedNode = node;
            Ui.Get<Button>(picker, "btnOK").PerformClick();
        }

        [Fact]
        public void AdminAddsChangesAndDeletesAUserStoringTheDepartmentCodeAndName()
        {
            string id = NewId();
            new Departments().AddDepart(id + "a", "", "财务部" + id, "财务" + id);
            new Departments().AddDepart(id + "b", "", "工程部" + id, "工程" + id);
            MembershipProvider users = new MembershipProvider();
            UserForm f = Ui.Open(new UserForm());
            using (ModalHandler m = new ModalHandler(DialogResult.Yes))
            {
                // The lambda captures this variable rather than its value, so reassigning it
                // further down makes the next picker choose department "b".
                string code = id + "a";
                m.OnDialog = d => PickDepart(d, code);
                Ui.Get<ToolStripButton>(f, "toolNew").PerformClick();
                Ui.Get<TextBox>(f, "txtUserName").Text = id;
                Ui.Get<TextBox>(f, "txtPwd").Text = "pw" + id;
                Ui.Get<Button>(f, "btnDepart").PerformClick();
                Ui.Get<ToolStripButton>(f, "toolSave").PerformClick();
                UserObj user = users.GetUserInfo(id);
                // Department holds the code passed first to AddDepart, and DepName holds the
                // fourth argument ("财务" + id), not the third.
                Assert.Equal(id + "a", user.Department);
                Assert.Equal("财务" + id, user.DepName);

                DataGridView grid = Ui.Get<DataGridView>(f, "gridUsers");
                // Making one of the user's cells current switches the form from adding to editing
                // that user, which is why the next Save reports 修改成功.
                foreach (DataGridViewRow row in grid.Rows)
                    if (row.Cells["ColNam"].Value.ToString() == id)
                        grid.CurrentCell = row.Cells["ColNam"];
                code = id + "b";
                Ui.Get<Button>(f, "btnDepart").PerformClick();
                Ui.Get<ToolStripButton>(f, "toolSave").PerformClick();
                Assert.Equal("修改成功!", m.Last);
                user = users.GetUserInfo(id);
                Assert.Equal(id + "b", user.Department);
                Assert.Equal("工程" + id, user.DepName);

                Ui.Get<ToolStripButton>(f, "toolDel").PerformClick();
                Assert.Contains(id, m.Last);
                Assert.Null(users.GetUserInfo(id));
                // From here on, any dialog gets No instead of Yes.
                m.Answer = DialogResult.No;
                f.Close();
            }
        }

        [Fact]
        public void UserFormShowsNoPasswordAndKeepsItOnEditUntilReset()
        {
            string id = NewId();
            new Departments().AddDepart(id + "d", "", "质检部" + id, "质检" + id);
            MembershipProvider users = new MembershipProvider();
            UserForm f = Ui.Open(new UserForm());
            using (ModalHandler m = new ModalHandler(DialogResult.Yes))
            {
                m.OnDialog = d => PickDepart(d, id + "d");
                Ui.Get<ToolStripButton>(f, "toolNew").PerformClick();
                Ui.Get<TextBox>(f, "txtUserName").Text = id;
                // Leading and trailing spaces check that the password is stored exactly as typed.
                Ui.Get<TextBox>(f, "txtPwd").Text = "pw " + id + " ";
                Ui.Get<Button>(f, "btnDepart").PerformClick();
                Ui.Get<ToolStripButton>(f, "toolSave").PerformClick();

                DataGridView grid = Ui.Get<DataGridView>(f, "gridUsers");
                foreach (DataGridViewRow row in grid.Rows)
                    if (row.Cells["ColNam"].Value.ToString() == id)
                        grid.CurrentCell = row.Cells["ColNam"];
                // Selecting a user leaves the password box empty.
                Assert.Equal("", Ui.Get<TextBox>(f, "txtPwd").Text);
                Ui.Get<TextBox>(f, "txtPhone").Text = "555";
                Ui.Get<ToolStripButton>(f, "toolSave").PerformClick();
                Assert.Equal("修改成功!", m.Last);
                // Saving with the box still empty keeps the old password, so the spaced password
                // still validates.
                Assert.Equal(1, users.ValidateUser(id, "pw " + id + " ").Rows.Count);

                Ui.Get<CheckBox>(f, "checkInitPassword").Checked = true;
                Ui.Get<ToolStripButton>(f, "toolSave").PerformClick();
                // With checkInitPassword set, Save replaces the password with 123456.
                Assert.Equal(1, users.ValidateUser(id, "123456").Rows.Count);
                // This test removes the user directly instead of through the form.
                users.DelUser(users.GetUserInfo(id).UserCode);
                f.Close();
            }
        }

        [Fact]
        public void UserFormRefusesATakenName()
        {
            string id = NewId();
            new Departments().AddDepart(id + "c", "", "后勤部" + id, "后勤" + id);
            UserForm f = Ui.Open(new UserForm());
            using (ModalHandler m = new ModalHandler(DialogResult.No))
            {
                m.OnDialog = d => PickDepart(d, id + "c");
                Ui.Get<ToolStripButton>(f, "toolNew").PerformClick();
                Ui.Get<TextBox>(f, "txtUserName").Text = "admin";
                Ui.Get<TextBox>(f, "txtPwd").Text = "pw";
                Ui.Get<Button>(f, "btnDepart").PerformClick();
                Ui.Get<ToolStripButton>(f, "toolSave").PerformClick();
                // This test uses a fixed taken name, and the duplicate check runs before anything
                // is stored.
                Assert.Equal("已存在相同的用户名!", m.Last);
                f.Close();
            }
        }

        [Fact]
        public void BackupWritesAssetsBakToTheChosenFolderAndRefusesAnExistingOneOrARejectedLogin()
        {
            // The "N" format gives 32 hex digits without hyphens, so each run gets its own folder.
            string dir = Path.Combine(Path.GetTempPath(), "backup-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            DBbackUpForm f = Ui.Open(new DBbackUpForm());
            // The form reads the folder from the dialog's SelectedPath; Mono's folder browser opens on it and OK keeps it.
            Ui.Get<FolderBrowserDialog>(f, "folderBrowserDialog1").SelectedPath = dir;
            // Only the dialog's top-level controls are searched for a button labelled OK.
            Action<Form> pressOK = d =>
            {
                foreach (Control c in d.Controls)
                    if (c is Button && c.Text == "OK")
                        ((Button)c).PerformClick();
            };
            Button backUp = Ui.Get<Button>(f, "btnBackUp");
            using (ModalHandler m = new ModalHandler())
            {
                m.OnDialog = pressOK;
                backUp.PerformClick();
                Assert.Equal("备份成功！", m.Last);
                // A zero-length file would mean the backup ran but wrote nothing.
                Assert.True(new FileInfo(Path.Combine(dir, "Assets.bak")).Length > 0);
            }
            // Mono shows the folder browser in the same window again, and a ModalHandler handles a window once.
            using (ModalHandler m = new ModalHandler())
            {
                m.OnDialog = pressOK;
                backUp.PerformClick();
                Assert.Equal("Assets.bak 文件已存在!请检查。。", m.Last);
            }
            // A login the server rejects (the password in config.xml changed on the server) is reported.
            File.Delete(Path.Combine(dir, "Assets.bak"));
            // SqlStr1 holds the connection string the form backs up with, so swapping in a wrong
            // password makes the server refuse the login. The file is deleted first so the
            // existing-file check doesn't report before the login is tried.
            f.SqlStr1 = f.SqlStr1.Replace(TestDb.Password, "Changed#1");
            using (ModalHandler m = new ModalHandler())
            {
                m.OnDialog = pressOK;
                backUp.PerformClick();
                Assert.StartsWith("Login failed", m.Last);
            }
            f.Close();
            // The delete is recursive, so it also removes the Assets.bak left there.
            Directory.Delete(dir, true);
        }
    }
}
