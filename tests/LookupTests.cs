/*
 * Exercises the master-data manager forms against the test database: adding, duplicate and blank
 * checks, renaming, searching and deleting with a confirmation. Press fills a form's code and name
 * boxes and clicks a button, and NameOf reads the stored name straight from the table, so each
 * step is checked in the database. A ModalHandler records every message, and its Answer decides
 * how confirmations are answered.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Nodes.Asset.Client;
using Nodes.Asset.Client.MDM;
using Nodes.Asset.DataAccess;
using Xunit;

namespace Nodes.Asset.Tests
{
    public class LookupTests
    {
        public LookupTests()
        {
            // Each test instance makes sure the shared test database is running before any form
            // opens.
            TestDb.EnsureStarted();
        }

        /// <summary>The name stored for a code, or null when the table has no such row.</summary>
        private static string NameOf(string table, string codeColumn, string nameColumn, string code)
        {
            Database db = DatabaseFactory.CreateDatabase();
            // Table and column names are wrapped in brackets in the SQL text, while the code
            // itself is passed as a parameter.
            SqlCommand cmd = db.GetSqlStringCommand("select [" + nameColumn + "] from [" + table + "] where [" + codeColumn + "] = @code");
            db.AddInParameter(cmd, "@code", SqlDbType.NVarChar, code);
            return (string)db.ExecuteScalar(cmd);
        }

        private static void Press(Form f, string codeBox, string code, string nameBox, string name, string button)
        {
            // A null codeBox skips the code field, because the update panel only has a name box.
            if (codeBox != null)
                Ui.Get<TextBox>(f, codeBox).Text = code;
            Ui.Get<TextBox>(f, nameBox).Text = name;
            Ui.Get<Button>(f, button).PerformClick();
        }

        [Fact]
        public void AssetSourceAddsSearchesRenamesAndDeletes()
        {
            using (AssetSource f = Ui.Open(new AssetSource()))
            using (ModalHandler m = new ModalHandler(DialogResult.Yes))
            {
                DataGridView grid = Ui.Get<DataGridView>(f, "gridAddStyles");
                Ui.Get<ToolStripButton>(f, "toolAdd").PerformClick();
                Press(f, "txtAlybh", "LKA1", "txtAlymc", "购置", "btnAdd");
                Assert.Equal("添加成功!", m.Last);
                Press(f, "txtAlybh", "LKA2", "txtAlymc", "调入", "btnAdd");
                Press(f, "txtAlybh", "LKA1", "txtAlymc", "其他", "btnAdd");
                Assert.Equal("资产来源编号重复，请重新输入!", m.Last);
                // A name made of a single space counts as missing, and LKA3 is not stored.
                Press(f, "txtAlybh", "LKA3", "txtAlymc", " ", "btnAdd");
                Assert.Equal("资产来源编号和资产来源名称必须填写。", m.Last);
                Assert.Equal("购置", NameOf("AssetSource", "来源编号", "来源名称", "LKA1"));
                Assert.Null(NameOf("AssetSource", "来源编号", "来源名称", "LKA3"));

                // The row just added is the one the update panel holds.
                Ui.Get<ToolStripButton>(f, "toolUpdate").PerformClick();
                Press(f, null, null, "txtUlymc", "", "btnUpdate");
                Assert.Equal("资产来源名称必须填写。", m.Last);
                // The update panel holds LKA2, the row added last, so only its name changes.
                Press(f, null, null, "txtUlymc", "捐赠", "btnUpdate");
                Assert.Equal("修改成功！", m.Last);
                Assert.Equal("捐赠", NameOf("AssetSource", "来源编号", "来源名称", "LKA2"));
                Assert.Equal("购置", NameOf("AssetSource", "来源编号", "来源名称", "LKA1"));

                // The search filters on code and description together, so LKA1 with the new name
                // finds nothing.
                Press(f, "txtlybhSearch", "LKA1", "txtFDesc", "捐赠", "btnSearch");
                Assert.Equal(0, grid.Rows.Count);
                Press(f, "txtlybhSearch", "LKA2", "txtFDesc", "捐赠", "btnSearch");
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("LKA2", grid.Rows[0].Cells[0].Value);

                // Answering No to the confirmation leaves the row in place.
                m.Answer = DialogResult.No;
                Ui.Get<ToolStripButton>(f, "toolDelete").PerformClick();
                Assert.Equal("确定要删除资产来源“捐赠”吗？", m.Last);
                Assert.NotNull(NameOf("AssetSource", "来源编号", "来源名称", "LKA2"));
                m.Answer = DialogResult.Yes;
                Ui.Get<ToolStripButton>(f, "toolDelete").PerformClick();
                Assert.Equal("删除成功!", m.Last);
                Assert.Null(NameOf("AssetSource", "来源编号", "来源名称", "LKA2"));
                // After the only row shown is deleted, the grid is empty.
                Assert.Equal(0, grid.Rows.Count);
            }
        }

        /// <summary>
        /// Each manager, as MainForm opens it, has its title and CQGSManage's images, shows its add panel when
        /// toolAdd is checked, and adds two rows to its own table, renames the second (found by a search after the first row
        /// was clicked) and deletes it.
        /// </summary>
        [Theory]
        [InlineData(typeof(CQGSManage), "产权归属管理", "CQGS", "产权归属编号", "产权归属名称")]
        [InlineData(typeof(AssetSource), "资产来源管理", "AssetSource", "来源编号", "来源名称")]
        [InlineData(typeof(EcoPPSManage), "经济用途管理", "EcoPPS", "经济用途编号", "经济用途名称")]
        [InlineData(typeof(MainResultManage), "维修结果管理", "MainResult", "cod", "Nam")]
        [InlineData(typeof(MainWayManage), "维修方式管理", "MainWay", "Cod", "Nam")]
        [InlineData(typeof(TechnStatusManage), "技术状态管理", "TechnStatus", "技术状态编号", "技术状态名称")]
        [InlineData(typeof(UsageManage), "使用情况管理", "Usage", "使用情况编号", "使用情况名称")]
        [InlineData(typeof(CostManage), "成本中心管理", "CostCenter", "成品中心编号", "成品中心名称")]
        [InlineData(typeof(DepAttrbtManage), "部别属性管理", "DepAttrbt", "部别属性编号", "部别属性名称")]
        public void EachManagerKeepsItsOwnTable(Type type, string title, string table, string codeColumn, string nameColumn)
        {
            // Each manager type is created through its parameterless constructor.
            using (Form f = Ui.Open((Form)Activator.CreateInstance(type)))
            using (ModalHandler m = new ModalHandler(DialogResult.Yes))
            {
                Assert.Equal(title, f.Text);
                ToolStripButton toolAdd = Ui.Get<ToolStripButton>(f, "toolAdd");
                // Both the add button and the search button must carry an image.
                Assert.NotNull(toolAdd.Image);
                Assert.NotNull(Ui.Get<Button>(f, "btnSearch").Image);
                toolAdd.PerformClick();
                Assert.True(Ui.Get<Control>(f, "xPanelAdd").Visible);
                Press(f, "txtAlybh", "LKT1", "txtAlymc", "甲", "btnAdd");
                Press(f, "txtAlybh", "LKT2", "txtAlymc", "丙", "btnAdd");
                Assert.Equal("丙", NameOf(table, codeColumn, nameColumn, "LKT2"));

                DataGridView grid = Ui.Get<DataGridView>(f, "gridAddStyles");
                // The first row is made current before the search, and the search by LKT2 leaves
                // that row selected for the update.
                grid.CurrentCell = grid.Rows[0].Cells[0];
                Press(f, "txtlybhSearch", "LKT2", "txtFDesc", "", "btnSearch");
                Ui.Get<ToolStripButton>(f, "toolUpdate").PerformClick();
                Press(f, null, null, "txtUlymc", "乙", "btnUpdate");
                Assert.Equal("乙", NameOf(table, codeColumn, nameColumn, "LKT2"));

                // Deleting removes LKT2 only, while LKT1 keeps its name.
                Ui.Get<ToolStripButton>(f, "toolDelete").PerformClick();
                Assert.Equal("删除成功!", m.Last);
                Assert.Null(NameOf(table, codeColumn, nameColumn, "LKT2"));
                Assert.Equal("甲", NameOf(table, codeColumn, nameColumn, "LKT1"));
            }
        }
    }
}
