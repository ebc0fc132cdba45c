/*
 * Drives the main window through its ribbon and checks which form each button brings up. The
 * constructor starts the test database and logs on as admin before every test. Press clicks a
 * ribbon button and pumps the message queue, and Quit closes the window. Opened forms are read
 * from the tab control. Modal forms are caught by a ModalHandler, whose timer closes them and
 * records them while the click is still running.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Nodes.Asset.Client;
using Nodes.Asset.Client.Data;
using Nodes.Asset.Client.MDM;
using Nodes.Asset.Client.Reports;
using Nodes.Asset.Dal;
using Nodes.Common.Controls;
using Xunit;
using TabControl = Crownwood.DotNetMagic.Controls.TabControl;

namespace Nodes.Asset.Tests
{
    /// <summary>
    /// The main window, created behind the expiry check as Program.Main creates it after the logon.
    /// </summary>
    public class MainFormTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test. Any test that
        /// needs another user replaces dtUser itself.
        /// </summary>
        public MainFormTests()
        {
            TestDb.EnsureStarted();
            // MainForm reads the logged-on user from this table. An empty table here would mean
            // the fixed admin logon failed.
            GlobalSettings.dtUser = new MembershipProvider().ValidateUser("admin", "123456");
        }

        private static void Quit(MainForm main)
        {
            // The handler answers Yes to any message box the close raises, so the window really
            // goes and the test does not hang in a modal loop.
            using (new ModalHandler(DialogResult.Yes))
                main.Close();
        }

        private static void Press(MainForm main, string button)
        {
            Ui.Get<RibbonButton>(main, button).PerformClick();
            // Lets messages queued by the click run before the caller inspects the tab control.
            Application.DoEvents();
        }

        [Fact]
        public void EveryRibbonButtonOpensItsFormInATabOrADialog()
        {
            // Maps a ribbon button name to the form type that should fill the selected tab.
            Dictionary<string, Type> tabs = new Dictionary<string, Type>
            {
                { "rbndep", typeof(DepartForm) }, { "rbn1", typeof(AssetSource) }, { "rbn4", typeof(EcoPPSManage) },
                { "rbn5", typeof(MainResultManage) }, { "rbn6", typeof(MainWayManage) }, { "rbn7", typeof(TechnStatusManage) },
                { "rbn8", typeof(UsageManage) }, { "rbn10", typeof(CQGSManage) }, { "rbnNewAsset", typeof(QueryAssetsForm) },
                { "rbnadd", typeof(Assetoways) }, { "rbnlb", typeof(CategoryForm) }, { "rbnScrapRecords", typeof(LoadScrapForm) },
                { "rbnChangeRecords", typeof(LoadUpdateForm) }, { "rbnRepair", typeof(LoadRepairForm) }, { "rbnpd", typeof(Pandian) },
                { "rbnpdload", typeof(PandianLoad) }, { "rbnpdSearch", typeof(PdSearch) }, { "rbnpdMange", typeof(PandMange) },
            };
            // Maps a ribbon button name to the modal dialog it should show. OnDialog closes each
            // of these dialogs.
            Dictionary<string, Type> dialogs = new Dictionary<string, Type>
            {
                { "rbnUsers", typeof(UserForm) }, { "ribbonButton6", typeof(ChangePwdForm) }, { "ribbonButton8", typeof(ChangeUserForm) },
                { "ribbonButton9", typeof(LockForm) }, { "rbnDataBack", typeof(DBbackUpForm) }, { "rbnImportDB", typeof(SaveToDB) },
                { "rbnBaseDataDownload", typeof(UpLoadBaseDB) }, { "ribbonButton30", typeof(AboutBoxForm) },
            };
            MainForm main = new MainForm();
            TabControl tabControl = Ui.Get<TabControl>(main, "tabControl1");
            Press(main, "rbn10");
            // The window has not been shown yet, so a press at this point must leave the tab
            // control empty.
            Assert.Equal(0, tabControl.TabPages.Count);

            Ui.Open(main);
            foreach (KeyValuePair<string, Type> tab in tabs)
            {
                Press(main, tab.Key);
                // After every press the count is still 1, so a new tab replaces the one before it.
                // For example, rbndep and then rbn1 leave one tab holding an AssetSource.
                Assert.Equal(1, tabControl.TabPages.Count);
                Assert.IsType(tab.Value, tabControl.SelectedTab.Control);
            }
            Type opened = null;
            using (ModalHandler m = new ModalHandler(DialogResult.No))
            {
                // The lock only lets go by its exit, whose question to quit is answered No.
                m.OnDialog = f => { opened = f.GetType(); f.DialogResult = f is LockForm ? DialogResult.No : DialogResult.Cancel; };
                foreach (KeyValuePair<string, Type> dialog in dialogs)
                {
                    Press(main, dialog.Key);
                    // OnDialog runs only for modal forms that are not message boxes, so opened
                    // holds the type of the last such dialog the click showed.
                    Assert.Equal(dialog.Value, opened);
                }
            }
            // The lock was left through its exit with the quit question answered No, so the main
            // window must still be up.
            Assert.True(main.Visible);
            Quit(main);
        }

        [Fact]
        public void ATabClosesWithItsCloseButton()
        {
            MainForm main = Ui.Open(new MainForm());
            TabControl tabControl = Ui.Get<TabControl>(main, "tabControl1");
            Press(main, "rbn4");
            // The tab's form must be shown, not just added, before the close button is tried.
            Assert.True(tabControl.SelectedTab.Control.Visible);
            Ui.Get<Button>(tabControl, "closeButton").PerformClick();
            Assert.Equal(0, tabControl.TabPages.Count);
            Quit(main);
        }

        [Fact]
        public void OnlyAdminManagesUsers()
        {
            MembershipProvider membership = new MembershipProvider();
            // ValidateUser returns an empty table when the logon fails, so the clerk is only
            // created when missing and the test can run again on the same database.
            if (membership.ValidateUser("mf_clerk", "pw").Rows.Count == 0)
                membership.CreateUser("mf_clerk", "pw", "", "", "", "", "", "");
            GlobalSettings.dtUser = membership.ValidateUser("mf_clerk", "pw");
            MainForm main = Ui.Open(new MainForm());
            using (ModalHandler m = new ModalHandler())
            {
                Press(main, "rbnUsers");
                // Texts takes a dialog's title as well as message-box text. A single entry
                // therefore means only the refusal box opened and no user form followed it.
                Assert.Equal(new[] { "对不起，您无权管理用户!" }, m.Texts);
            }
            Quit(main);
        }

        [Fact]
        public void ExitAsksFirst()
        {
            MainForm main = Ui.Open(new MainForm());
            using (ModalHandler m = new ModalHandler(DialogResult.No))
            {
                // The first exit is answered No, which must leave the window alive.
                Press(main, "ribbonButton10");
                Assert.StartsWith("确认退出", m.Last);
            }
            Assert.False(main.IsDisposed);
            using (new ModalHandler(DialogResult.Yes))
                Press(main, "ribbonButton10");
            Assert.True(main.IsDisposed);
        }
    }
}
