/*
 * Runs a stocktake sheet through its life. Pandian builds the sheet from a department's assets and
 * writes it to a folder that plays the handheld, named by JC_DEVICE_DIR. PandianLoad reads the
 * handheld's result file back and marks each row. PdSearch filters the rows, and PandMange lists
 * sheets and deletes them. AddAssets and AddSheet write straight to the database, and every code
 * carries the per-test prefix p so tests sharing one database do not see each other's data.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Nodes.Asset.Client;
using Nodes.Asset.Client.Data;
using Nodes.Asset.Dal;
using Xunit;

namespace Nodes.Asset.Tests
{
    public class StocktakeTests
    {
        /// <summary>
        /// One folder for all tests. Each sheet file inside it is named by its own prefix.
        /// </summary>
        private static readonly string Device = Path.Combine(Path.GetTempPath(), "jcdevice-stocktake");
        // Unique per test: department, asset and sheet codes all start with it.
        private readonly string p = "S" + Guid.NewGuid().ToString("N").Substring(0, 8);

        public StocktakeTests()
        {
            TestDb.EnsureStarted();
            // Pandian and PandianLoad read the device folder from this variable, so it is set
            // before any form opens.
            Environment.SetEnvironmentVariable("JC_DEVICE_DIR", Device);
            // The only column is Nam, which is enough for the user name. That name is later
            // expected as the creator of every sheet made here.
            GlobalSettings.dtUser = new DataTable();
            GlobalSettings.dtUser.Columns.Add("Nam");
            GlobalSettings.dtUser.Rows.Add("盘点员");
        }

        // Department p+"D" with assets p+"A1".."A3", department p+"E" with none, asset p+"X1" elsewhere.
        private void AddAssets()
        {
            Departments deps = new Departments();
            deps.AddDepart(p + "D", "", p + "部门", p + "部门");
            deps.AddDepart(p + "E", "", p + "空部门", p + "空部门");
            DataTable dt = new DataTable();
            // Every asset-card column defaults to "0", so only the code, the unit and the entry
            // date set below differ between rows.
            foreach (string c in ("资产编号,资产卡片,入帐日期,使用单位,单位简称,所在地点,资产名称,资产数量,资产类别,类别名称,资产原值,累计折旧,"
                + "资产净值,减值准备,计量单位,规格型号,设计能力,能力单位,出厂日期,出厂编号,生产厂家,生产国别,交付使用日期,经济用途,使用情况,"
                + "使用情况名称,产权归属,工程项目,资产来源,技术状态,历史成本,是否计提折旧,折旧方法,折旧年限,净残值率,折旧提足日期,已使用月数,备注").Split(','))
                dt.Columns.Add(c).DefaultValue = "0";
            foreach (string id in new[] { "A1", "A2", "A3", "X1" })
            {
                DataRow r = dt.NewRow();
                r["资产编号"] = p + id;
                // X1 belongs to another unit, so it is outside department D and only ever shows up
                // as a surplus asset.
                r["使用单位"] = id == "X1" ? "其他" : p + "D";
                r["入帐日期"] = "2016-01-01";
                dt.Rows.Add(r);
            }
            new AssetsNew().InsertZCKP(dt);
        }

        // A sheet p+suffix in the database as Pandian leaves it: A1..A3 of p+"D", all 盘亏.
        private string AddSheet(string suffix = "")
        {
            DataTable dt = new DataTable();
            // Only these columns are given. Every row starts as missing with no time, as Pandian
            // stores it.
            foreach (string c in new[] { "盘点单号", "资产编号", "使用单位", "盘点状态", "盘点时间" })
                dt.Columns.Add(c);
            foreach (string id in new[] { "A1", "A2", "A3" })
                dt.Rows.Add(p + suffix, p + id, p + "D", "盘亏", null);
            // InsertPd also records the creator passed here, which PandMange shows later.
            Assert.True(new PDJGDal().InsertPd(dt, "盘点员"));
            return p + suffix;
        }

        // Picks the top-level department with this code in Pandian's department picker.
        private static void PickDepartment(Pandian form, ModalHandler m, string code)
        {
            // OnDialog must be set before the click, since the timer meets the picker while
            // PerformClick is still running. Only the direct children of the root are searched, so
            // only top-level departments can be picked.
            m.OnDialog = delegate(Form f)
            {
                TreeView tree = Ui.Get<TreeView>(f, "treeView1");
                foreach (TreeNode node in tree.Nodes[0].Nodes)
                    if ((string)node.Tag == code)
                        tree.SelectedNode = node;
                Ui.Get<Button>(f, "btnOK").PerformClick();
            };
            Ui.Get<Button>(form, "btnDep").PerformClick();
        }

        private DataRow Row(DataTable dt, string id)
        {
            // Throws IndexOutOfRangeException when no row has the code, so a missing asset fails
            // the test here.
            return dt.Select("资产编号='" + p + id + "'")[0];
        }

        [Fact]
        public void PandianSendsTheSheetAndRecordsItsRows()
        {
            AddAssets();
            using (Pandian form = Ui.Open(new Pandian()))
            using (ModalHandler m = new ModalHandler(DialogResult.Yes))
            {
                PickDepartment(form, m, p + "D");
                // Three assets, A1 to A3, belong to department D.
                Assert.Equal("3", Ui.Get<Label>(form, "lblcount").Text);
                Ui.Get<TextBox>(form, "txtSheetNo").Text = p;
                // First with the handheld not connected (its storage cannot be written): no sheet is kept.
                string offline = Path.Combine(Path.GetTempPath(), "jcdevice-offline");
                // A file at the device path means no folder can be made under it, so the write to
                // the handheld fails.
                File.WriteAllText(offline, "");
                Environment.SetEnvironmentVariable("JC_DEVICE_DIR", offline);
                Ui.Get<Button>(form, "btnDate").PerformClick();
                Assert.Equal("发送盘点单失败，请检查数据采集器连接!", m.Last);
                // isRepeat gives true for a number with no sheet stored, the same result as after
                // a delete. The failed send therefore kept nothing.
                Assert.True(new PDJGDal().isRepeat(p));
                Environment.SetEnvironmentVariable("JC_DEVICE_DIR", Device);
                // The same number can be sent again once the device folder works.
                Ui.Get<Button>(form, "btnDate").PerformClick();
                Assert.Equal("生成成功!", m.Last);
            }
            string[] lines = File.ReadAllLines(Path.Combine(Device, "Application/盘点单/" + p + ".TXT"), Encoding.Default);
            // One line per asset, in code order, holding the asset code and its department
            // separated by a bar.
            Assert.Equal(new[] { p + "A1|" + p + "D", p + "A2|" + p + "D", p + "A3|" + p + "D" }, lines);
            DataTable rows = new PDJGDal().Search(p, "", "");
            Assert.Equal(3, rows.Rows.Count);
            // Before any upload, every row of a new sheet is stored as missing.
            Assert.Equal("盘亏", Row(rows, "A2")["盘点状态"]);
            DataRow sheet = new PDJGDal().GetSheets().Select("盘点单号='" + p + "'")[0];
            Assert.Equal("盘点员", sheet["创建人"]);
        }

        [Fact]
        public void PandianRefusesAUsedNumberAndADepartmentWithoutAssets()
        {
            AddAssets();
            // Takes the number p, so Pandian must refuse it as already used.
            AddSheet();
            using (Pandian form = Ui.Open(new Pandian()))
            using (ModalHandler m = new ModalHandler(DialogResult.Yes))
            {
                PickDepartment(form, m, p + "D");
                Ui.Get<TextBox>(form, "txtSheetNo").Text = p;
                Ui.Get<Button>(form, "btnDate").PerformClick();
                Assert.Equal("盘点单号已使用,请重新设置!", m.Last);

                PickDepartment(form, m, p + "E");
                Ui.Get<TextBox>(form, "txtSheetNo").Text = p + "E";
                Ui.Get<Button>(form, "btnDate").PerformClick();
                // Contains rather than Last, because more message boxes may follow the refusal.
                Assert.Contains("该部门下没有资产，无法进行盘点!", m.Texts);
            }
            Assert.True(new PDJGDal().isRepeat(p + "E"));
            // The refused empty department leaves neither a stored sheet nor a file on the device.
            Assert.False(File.Exists(Path.Combine(Device, "Application/盘点单/" + p + "E.TXT")));
        }

        // Puts the handheld's result file for the sheet on the device and uploads it through PandianLoad.
        private void Upload(string sheet, params string[] lines)
        {
            Directory.CreateDirectory(Path.Combine(Device, "Application/盘点单"));
            // The handheld's result file is named after the sheet with a fixed suffix. Its lines
            // hold the asset code, department and scan time separated by bars.
            File.WriteAllLines(Path.Combine(Device, "Application/盘点单/" + sheet + "_结果.txt"), lines, Encoding.Default);
            using (PandianLoad form = Ui.Open(new PandianLoad()))
            using (ModalHandler m = new ModalHandler(DialogResult.Yes))
            {
                Ui.Get<ComboBox>(form, "cmbSheet").Text = sheet;
                Ui.Get<Button>(form, "btnUpLoad").PerformClick();
                Assert.Equal("上传成功!", m.Last);
                // After the upload, the grid shows the same number of rows as the database holds
                // for the sheet.
                Assert.Equal(new PDJGDal().Search(sheet, "", "").Rows.Count, Ui.Get<DataGridView>(form, "gridResults").Rows.Count);
            }
        }

        [Fact]
        public void PandianLoadMarksFoundMissingAndSurplusAssets()
        {
            string sheet = AddSheet();
            Upload(sheet, p + "A1|" + p + "D|2017-03-01 09:00:00", p + "A2|" + p + "D|2017-03-01 09:05:00",
                p + "X1|其他|2017-03-01 09:10:00");
            DataTable rows = new PDJGDal().Search(sheet, "", "");
            // Three sheet rows plus the one surplus scan give 4.
            Assert.Equal(4, rows.Rows.Count);
            // A1 was scanned, so it is marked normal, and A2's scan time is stored as its
            // stocktake time.
            Assert.Equal("正常", Row(rows, "A1")["盘点状态"]);
            Assert.Equal("2017-03-01 09:05:00", Row(rows, "A2")["盘点时间"]);
            // A3 was never scanned, so it stays missing. X1 was scanned but is not on the sheet,
            // so it is added as surplus.
            Assert.Equal("盘亏", Row(rows, "A3")["盘点状态"]);
            Assert.Equal("盘盈", Row(rows, "X1")["盘点状态"]);
        }

        [Fact]
        public void PandianLoadRecordsASurplusAssetOnASheetWhoseNumberHasAnApostrophe()
        {
            // The sheet number contains an apostrophe, and the surplus row must still be written
            // with its unit.
            string sheet = AddSheet("O'B");
            Upload(sheet, p + "A1|" + p + "D|2017-03-01 09:00:00", p + "X1|其他|2017-03-01 09:10:00");
            DataTable rows = new PDJGDal().Search(sheet, "", "");
            Assert.Equal("盘盈", Row(rows, "X1")["盘点状态"]);
            Assert.Equal("其他", Row(rows, "X1")["使用单位"]);
        }

        [Fact]
        public void PandianLoadAgainReplacesTheEarlierResultAndCountsARepeatedScanOnce()
        {
            string sheet = AddSheet();
            Upload(sheet, p + "A1|" + p + "D|2017-03-01 09:00:00", p + "X1|其他|2017-03-01 09:10:00");
            Upload(sheet, p + "A2|" + p + "D|2017-03-02 09:00:00", p + "X2|其他|2017-03-02 09:01:00",
                p + "X2|其他|2017-03-02 09:02:00");
            DataTable rows = new PDJGDal().Search(sheet, "", "");
            // The second file replaces the first: A1 to A3 plus X2 make 4. If X1 had stayed, or X2
            // had been counted twice, there would be 5 or 6 rows.
            Assert.Equal(4, rows.Rows.Count);
            // A1 appears only in the first file, so it goes back to missing with no time.
            Assert.Equal(DBNull.Value, Row(rows, "A1")["盘点时间"]);
            Assert.Equal("盘亏", Row(rows, "A1")["盘点状态"]);
            Assert.Equal("正常", Row(rows, "A2")["盘点状态"]);
            Assert.Equal("盘盈", Row(rows, "X2")["盘点状态"]);
        }

        [Fact]
        public void PdSearchFindsRowsBySheetDepartmentAndState()
        {
            string sheet = AddSheet();
            // Marks A1 as found without an upload.
            new PDJGDal().SetFound(sheet, p + "A1", "2017-03-01 09:00:00");
            // The surplus X1 is given department D so that the department filter below still
            // matches it.
            new PYJLDal().Insert(new[] { sheet, p + "X1", p + "D", "2017-03-01 09:10:00" });
            using (PdSearch form = Ui.Open(new PdSearch()))
            {
                Ui.Get<TextBox>(form, "txtSheetNo").Text = sheet;
                Ui.Get<TextBox>(form, "txtDep").Text = p;
                // The department code is set directly on the label instead of going through the
                // picker.
                Ui.Get<Label>(form, "lblDepCode").Text = p + "D";
                DataGridView grid = Ui.Get<DataGridView>(form, "gridResults");
                Ui.Get<ComboBox>(form, "cmbState").Text = "盘亏";
                Ui.Get<Button>(form, "btnSearch").PerformClick();
                // A2 and A3 are the missing rows of department D.
                Assert.Equal(2, grid.Rows.Count);
                Ui.Get<ComboBox>(form, "cmbState").Text = "盘盈";
                Ui.Get<Button>(form, "btnSearch").PerformClick();
                Assert.Equal(p + "X1", grid.Rows[0].Cells["资产编号"].Value);
                Assert.Equal(1, grid.Rows.Count);
            }
        }

        [Fact]
        public void PandMangeListsASheetAndDeletesItWithItsRows()
        {
            string sheet = AddSheet();
            new PDJGDal().SetFound(sheet, p + "A1", "2017-03-01 09:00:00");
            // Here X1 keeps its own unit, since PandMange counts by sheet only.
            new PYJLDal().Insert(new[] { sheet, p + "X1", "其他", "2017-03-01 09:10:00" });
            using (PandMange form = Ui.Open(new PandMange()))
            using (ModalHandler m = new ModalHandler(DialogResult.Yes))
            {
                DataGridView grid = Ui.Get<DataGridView>(form, "gridResults");
                DataGridViewRow row = null;
                foreach (DataGridViewRow r in grid.Rows)
                    if (sheet.Equals(r.Cells["盘点单号"].Value))
                        row = r;
                // Total, normal, missing and surplus counts: 3 sheet assets, A1 found, A2 and A3
                // missing, and X1 as surplus. The total does not include the surplus row.
                Assert.Equal(new object[] { "盘点员", 3, 1, 2, 1 }, new[] { row.Cells["创建人"].Value,
                    Convert.ToInt32(row.Cells["资产总数"].Value), Convert.ToInt32(row.Cells["正常数"].Value),
                    Convert.ToInt32(row.Cells["盘亏数"].Value), Convert.ToInt32(row.Cells["盘盈数"].Value) });
                // Delete acts on the selected grid row, and the handler answers Yes to its
                // confirmation.
                row.Selected = true;
                Ui.Get<Button>(form, "btnDelete").PerformClick();
                Assert.Equal("删除成功!", m.Last);
            }
            Assert.True(new PDJGDal().isRepeat(sheet));
            // No rows of the sheet are left behind.
            Assert.Equal(0, new PDJGDal().Search(sheet, "", "").Rows.Count);
        }
    }
}
