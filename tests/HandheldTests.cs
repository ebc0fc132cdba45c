/*
 * Drives the asset client's handheld-collector forms end to end against the test database. It
 * covers the base-data download to the device, fetching, saving, undoing and exporting scrap,
 * change and repair records, the record upload, and the base-data import from a folder. Each test
 * seeds rows with Sql or writes text files into the device data folder, opens a form with Ui.Open,
 * clicks its buttons with PerformClick, and checks the last message-box text that a ModalHandler
 * captured while answering Yes. Results are then checked in the database, in the files written to
 * the device, and in exported .xls workbooks read back with NPOI.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using Nodes.Asset.Client;
using Nodes.Asset.Client.Data;
using Nodes.Asset.DataAccess;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace Nodes.Asset.Tests
{
    /// <summary>
    /// The handheld collector's jobs: the device's storage is a temp folder named by JC_DEVICE_DIR,
    /// which the native stand-in reads with getenv.
    /// </summary>
    public class HandheldTests
    {
        /// <summary>
        /// The process id keeps separate test processes from sharing one device folder, and being
        /// static, every test in this process uses the same folder.
        /// </summary>
        private static readonly string Device = Path.Combine(Path.GetTempPath(), "jcdevice-" + Process.GetCurrentProcess().Id);
        /// <summary>
        /// The forms read records from this subfolder and write base data into it, so tests place
        /// their input files here and read the downloads from here.
        /// </summary>
        private static readonly string DeviceData = Path.Combine(Device, "Application/资产数据");

        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test and restores
        /// JC_DEVICE_DIR after a test that pointed it elsewhere.
        /// </summary>
        public HandheldTests()
        {
            TestDb.EnsureStarted();
            Environment.SetEnvironmentVariable("JC_DEVICE_DIR", Device);
            // CreateDirectory does nothing when the folder already exists, so running the
            // constructor again keeps earlier files.
            Directory.CreateDirectory(DeviceData);
        }

        private static DataTable Sql(string sql, params string[] args)
        {
            Database db = DatabaseFactory.CreateDatabase();
            SqlCommand cmd = db.GetSqlStringCommand(sql);
            for (int i = 0; i < args.Length; i++)
                db.AddInParameter(cmd, "@p" + i, SqlDbType.NVarChar, args[i]);
            DataTable dt = new DataTable();
            db.LoadDataTable(cmd, dt);
            return dt;
        }

        /// <summary>
        /// Gives a test its own folder under the device folder to use as an export or import
        /// target; a folder that already exists keeps whatever is in it.
        /// </summary>
        private static string NewFolder(string name)
        {
            string dir = Path.Combine(Device, name);
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void BaseDataDownloadSendsTheTickedListsAndTheCardIndex()
        {
            // One usage row and one asset card, with K9 as its card value, are seeded so that both
            // can be found in the downloaded files.
            Sql("insert into Usage (使用情况编号, 使用情况名称) values (@p0, @p1)", "HU1", "手持在用");
            Sql("insert into AssetsNew (资产编号, 资产名称, 资产卡片) values (@p0, @p1, @p2)", "HHA1", "扫描枪", "K9");
            // The targets are removed first so the checks below only see files written in this
            // run, above all the technical-status file, whose box stays unticked.
            foreach (string f in new[] { "使用情况.TXT", "资产卡片.TXT", "资产卡片.idx", "技术状态.TXT" })
                File.Delete(Path.Combine(DeviceData, f));

            UpLoadBaseDB form = Ui.Open(new UpLoadBaseDB());
            Ui.Get<CheckBox>(form, "ckbsyqk").Checked = true;
            Ui.Get<CheckBox>(form, "ckbzckp").Checked = true;
            // The handler answers Yes to each modal dialog, and Last holds the text of the most
            // recent message.
            using (ModalHandler m = new ModalHandler(DialogResult.Yes))
            {
                Ui.Get<ButtonWithStyle>(form, "btnOK").PerformClick();
                Assert.Equal("基础数据已成功导入到数据采集器设备!", m.Last);
            }
            form.Close();

            // The download writes code|name lines in Encoding.Default, so the file is read back in
            // that encoding.
            Assert.Contains("HU1|手持在用", File.ReadAllLines(Path.Combine(DeviceData, "使用情况.TXT"), Encoding.Default));
            // Only ticked lists are written, so the unticked technical-status list must not
            // appear.
            Assert.False(File.Exists(Path.Combine(DeviceData, "技术状态.TXT")));
            string[] cards = File.ReadAllLines(Path.Combine(DeviceData, "资产卡片.TXT"), Encoding.Default);
            string card = cards.Single(l => l.StartsWith("HHA1|"));
            string[] fields = card.Split('|');
            // A card line has 24 pipe-separated fields: the asset name is field 7 and the card
            // value is the last field, 23.
            Assert.Equal(24, fields.Length);
            Assert.Equal("扫描枪", fields[7]);
            Assert.Equal("K9", fields[23]);

            // Index: record count, key length 16, then per line a 16-byte key, the offset and the length.
            byte[] idx = File.ReadAllBytes(Path.Combine(DeviceData, "资产卡片.idx"));
            // Entries start after the 8-byte header and take 24 bytes each, so for n = 2 the key
            // sits at byte 56 and the length at byte 76.
            Assert.Equal(cards.Length, BitConverter.ToInt32(idx, 0));
            Assert.Equal(16, BitConverter.ToInt32(idx, 4));
            int n = Array.IndexOf(cards, card);
            // The key is the asset code padded with spaces to the 16-byte key length.
            Assert.Equal("HHA1".PadRight(16), Encoding.Default.GetString(idx, 8 + n * 24, 16));
            // The length is a byte count in Encoding.Default, not a character count, which differs
            // for lines holding Chinese text.
            Assert.Equal(Encoding.Default.GetByteCount(card), BitConverter.ToInt32(idx, 8 + n * 24 + 20));
        }

        [Fact]
        public void BaseDataDownloadStopsAtAListItCannotWriteOrSend()
        {
            // This is the usage list's file on the device, which must stay absent when the
            // download fails.
            string sent = Path.Combine(DeviceData, "使用情况.TXT");
            File.Delete(sent);
            UpLoadBaseDB form = Ui.Open(new UpLoadBaseDB());
            Ui.Get<CheckBox>(form, "ckbsyqk").Checked = true;
            using (ModalHandler m = new ModalHandler(DialogResult.Yes))
            {
                // The list file beside the program is held open by another program.
                using (new FileStream(Path.Combine(Application.StartupPath, "使用情况.txt"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None))
                    Ui.Get<ButtonWithStyle>(form, "btnOK").PerformClick();
                // With the local list file locked, the download reports failure and never copies
                // the list to the device.
                Assert.Equal("使用情况下载失败!", m.Last);
                Assert.False(File.Exists(sent));

                // The handheld is not connected: its storage cannot be written.
                string offline = Path.Combine(Device, "offline");
                // Creating a plain file and pointing JC_DEVICE_DIR at it makes the device path a
                // file, so nothing can be written under it; the constructor resets the variable
                // for later tests.
                File.WriteAllText(offline, "");
                Environment.SetEnvironmentVariable("JC_DEVICE_DIR", offline);
                Ui.Get<ButtonWithStyle>(form, "btnOK").PerformClick();
                Assert.Equal("使用情况下载失败!", m.Last);
            }
            form.Close();
        }

        // The three record forms: fetch the handheld's file (twice), save to the database, save again (refused where the
        // form checks), undo, export.
        [Theory]
        [InlineData("LoadScrapForm", "报废记录", "BFJL", 2, "btnUpLoad", "buttonWithStyle1", "报废纪录", null)]
        [InlineData("LoadUpdateForm", "变更记录", "ChangeInfo", 7, "buttonWithStyle2", "buttonWithStyle1", "变更纪录", "资产编号HC1变更记录已存在!")]
        [InlineData("LoadRepairForm", "维修记录", "WXJL", 9, "btnUpLoad", "btnExport", "维修记录", "资产编号HW1维修记录已存在!")]
        public void RecordsComeFromTheHandheldIntoTheDatabaseAndOut(string formName, string file, string table, int width,
            string fetch, string export, string exportName, string refusal)
        {
            // The prefix is H plus the table's first letter, so BFJL gives HB, ChangeInfo gives HC
            // and WXJL gives HW, matching the HC1 and HW1 in the refusal messages.
            string prefix = "H" + table[0];
            string[] lines = new string[2];
            for (int r = 0; r < 2; r++)
                lines[r] = prefix + (r + 1) + string.Concat(Enumerable.Range(1, width - 2).Select(i => "|" + (r * 100 + i))) + "|2024-05-0" + (r + 1);
            File.WriteAllLines(Path.Combine(DeviceData, file + ".txt"), lines, Encoding.Default);
            // Filtering by prefix counts only the rows this case inserted.
            string count = "select count(*) from " + table + " where 资产编号 like '" + prefix + "%'";
            string dir = NewFolder(formName);

            // The form type is found by name in the client assembly that holds LoadScrapForm.
            Form form = Ui.Open((Form)Activator.CreateInstance(typeof(LoadScrapForm).Assembly.GetType("Nodes.Asset.Client.Data." + formName)));
            using (ModalHandler m = new ModalHandler(DialogResult.Yes))
            {
                Ui.Get<ButtonWithStyle>(form, fetch).PerformClick();
                // The first fetch's message is kept so the second fetch can be checked to give the
                // same result.
                string fetched = m.Last;
                // A second fetch in the same tab replaces the first one's rows.
                Ui.Get<ButtonWithStyle>(form, fetch).PerformClick();
                Assert.Equal(fetched, m.Last);
                // After two fetches the grid still has 2 rows, not 4.
                Assert.Equal(2, Ui.Get<DataGridView>(form, "gridResults").Rows.Count);
                Ui.Get<ButtonWithStyle>(form, "btnUpdates").PerformClick();
                Assert.StartsWith("更新成功", m.Last);
                Assert.Equal(2, Convert.ToInt32(Sql(count).Rows[0][0]));

                // The scrap case passes null because its form has no duplicate check to test.
                if (refusal != null)
                {
                    Ui.Get<ButtonWithStyle>(form, "btnUpdates").PerformClick();
                    Assert.Equal(refusal, m.Last);
                    Assert.Equal(2, Convert.ToInt32(Sql(count).Rows[0][0]));
                }

                // Undo removes the rows just saved, bringing the count back to 0.
                Ui.Get<ButtonWithStyle>(form, "btnRollBack").PerformClick();
                Assert.Equal("撤销成功!", m.Last);
                Assert.Equal(0, Convert.ToInt32(Sql(count).Rows[0][0]));

                // From here on, dialogs such as the folder browser are answered OK, so the export
                // goes to the chosen path.
                m.OnDialog = d => d.DialogResult = DialogResult.OK;
                Ui.Get<FolderBrowserDialog>(form, "folderBrowserDialog1").SelectedPath = dir;
                Ui.Get<ButtonWithStyle>(form, export).PerformClick();
                Assert.Equal("导出成功！", m.Last);
            }
            form.Close();

            // Export names begin with the form's own name, and the folder must hold exactly one
            // matching workbook.
            string xls = Directory.GetFiles(dir, exportName + "*.xls").Single();
            using (FileStream stream = File.OpenRead(xls))
            {
                // Row 0 is the header and rows 1 and 2 hold the records, so the zero-based
                // LastRowNum is 2 and row 2 holds the second record.
                ISheet sheet = new HSSFWorkbook(stream).GetSheet("sheet1");
                Assert.Equal("资产编号", sheet.GetRow(0).GetCell(0).StringCellValue);
                Assert.Equal(2, sheet.LastRowNum);
                Assert.Equal(prefix + "2", sheet.GetRow(2).GetCell(0).StringCellValue);
            }
        }

        // A bad line drops the rows read before it and frees the local copy; a failed transfer does not re-read the old copy.
        [Fact]
        public void ScrapFetchKeepsNothingFromABadFileOrAFailedTransfer()
        {
            string device = Path.Combine(DeviceData, "报废记录.txt");
            // The second line has no date field, which makes the file bad after one good line.
            File.WriteAllLines(device, new[] { "HS1|2024-06-01", "HS2" }, Encoding.Default);
            LoadScrapForm form = Ui.Open(new LoadScrapForm());
            using (ModalHandler m = new ModalHandler(DialogResult.Yes))
            {
                Ui.Get<ButtonWithStyle>(form, "btnUpLoad").PerformClick();
                Assert.Equal("下载失败!", m.Last);
                Ui.Get<ButtonWithStyle>(form, "btnUpdates").PerformClick();
                // Saving after the failed fetch finds no rows, so the good first line was not kept
                // either.
                Assert.Equal("没有要添加的记录!", m.Last);
                // The next transfer overwrites the local copy.
                File.WriteAllLines(Application.StartupPath + @"\报废记录.txt", new[] { "HS3|2024-06-03" }, Encoding.Default);

                // Without the device file the transfer fails, and the local copy written just
                // above with HS3 must not be loaded.
                File.Delete(device);
                Ui.Get<ButtonWithStyle>(form, "btnUpLoad").PerformClick();
                Assert.Equal("下载失败!", m.Last);
                Ui.Get<ButtonWithStyle>(form, "btnUpdates").PerformClick();
                Assert.Equal("没有要添加的记录!", m.Last);
            }
            form.Close();
            // Neither fetch left any HS row in the database.
            Assert.Equal(0, Sql("select * from BFJL where 资产编号 like 'HS%'").Rows.Count);
        }

        // One asset changed twice loads as two records; a record already saved stops the update before any insert.
        [Fact]
        public void ChangeFetchKeysByAssetAndTimeAndUpdateInsertsAllOrNothing()
        {
            // HV2 is saved in advance with the same time as its line in the file, so it counts as
            // a duplicate.
            Sql("insert into ChangeInfo (资产编号, 变更时间) values (@p0, @p1)", "HV2", "2024-05-02");
            File.WriteAllLines(Path.Combine(DeviceData, "变更记录.txt"),
                new[] { "HV1|D|E|1|2|3|2024-05-01", "HV1|D|E|1|2|3|2024-06-01", "HV2|D|E|1|2|3|2024-05-02" }, Encoding.Default);
            LoadUpdateForm form = Ui.Open(new LoadUpdateForm());
            using (ModalHandler m = new ModalHandler(DialogResult.Yes))
            {
                Ui.Get<ButtonWithStyle>(form, "buttonWithStyle2").PerformClick();
                // Both HV1 lines load because records are keyed by asset and time together, not by
                // asset alone.
                Assert.Equal(3, Ui.Get<DataGridView>(form, "gridResults").Rows.Count);
                Ui.Get<ButtonWithStyle>(form, "btnUpdates").PerformClick();
                Assert.Equal("资产编号HV2变更记录已存在!", m.Last);
            }
            form.Close();
            // The update stopped at HV2, and neither HV1 record was inserted.
            Assert.Equal(0, Sql("select * from ChangeInfo where 资产编号 = @p0", "HV1").Rows.Count);
        }

        [Fact]
        public void RepairFormSavesTwoRepairsOfOneAssetAtDifferentTimes()
        {
            // One text field holds an apostrophe, which must be stored as it is; the two repairs
            // differ only in their time.
            File.WriteAllLines(Path.Combine(DeviceData, "维修记录.txt"), new[] { "HRT1|外修|某厂|O'Brien|修复|50|电源|50|2024-05-01",
                "HRT1|内修|本厂|李四|修复|20|无|0|2024-06-01" }, Encoding.Default);
            Form form = Ui.Open(new LoadRepairForm());
            using (ModalHandler m = new ModalHandler(DialogResult.Yes))
            {
                Ui.Get<ButtonWithStyle>(form, "btnUpLoad").PerformClick();
                Assert.Equal(2, Ui.Get<DataGridView>(form, "gridResults").Rows.Count);
                Ui.Get<ButtonWithStyle>(form, "btnUpdates").PerformClick();
                Assert.Equal("更新成功!", m.Last);
            }
            form.Close();
            DataTable rows = Sql("select 维修人员 from WXJL where 资产编号 = @p0 order by 维修时间", "HRT1");
            // Ordering by repair time puts the earlier record first.
            Assert.Equal(new object[] { "O'Brien", "李四" }, rows.Rows.Cast<DataRow>().Select(r => r[0]));
        }

        [Fact]
        public void RecordUploadInsertsTheTickedRepairChangeAndScrapFiles()
        {
            File.WriteAllLines(Path.Combine(DeviceData, "变更记录.txt"), new[] { "HDC1|D1|E1|1000|200|800|2024-05-01" }, Encoding.Default);
            File.WriteAllLines(Path.Combine(DeviceData, "维修记录.txt"), new[] { "HDW1|外修|某厂|张三|修复|50|电源|50|2024-05-02" }, Encoding.Default);
            File.WriteAllLines(Path.Combine(DeviceData, "报废记录.txt"), new[] { "HDB1|2024-05-03" }, Encoding.Default);
            DownLoadDB form = Ui.Open(new DownLoadDB());
            // All three record files are ticked, so each must reach its own table.
            Ui.Get<CheckBox>(form, "ckbbgjl").Checked = true;
            Ui.Get<CheckBox>(form, "ckbwxjl").Checked = true;
            Ui.Get<CheckBox>(form, "ckbbfjl").Checked = true;
            using (ModalHandler m = new ModalHandler(DialogResult.Yes))
            {
                Ui.Get<ButtonWithStyle>(form, "btnOK").PerformClick();
                Assert.Equal("上传成功!", m.Last);
            }
            form.Close();
            // The change line's sixth field lands in the net-value column as text.
            Assert.Equal("800", Sql("select 资产净值 from ChangeInfo where 资产编号 = @p0", "HDC1").Rows[0][0]);
            Assert.Equal("某厂", Sql("select 维修实施单位 from WXJL where 资产编号 = @p0", "HDW1").Rows[0][0]);
            Assert.Equal("2024-05-03", Sql("select 报废时间 from BFJL where 资产编号 = @p0", "HDB1").Rows[0][0]);
        }

        [Fact]
        public void ImportWritesTheBaseDataFilesAndTheCardWorkbookAndKeepsExistingCodes()
        {
            // Existing rows for HI4 and HIA1 let the test check that the import does not overwrite
            // codes already present.
            Sql("insert into Usage (使用情况编号, 使用情况名称) values (@p0, @p1)", "HI4", "旧名");
            Sql("insert into AssetsNew (资产编号, 资产名称) values (@p0, @p1)", "HIA1", "旧卡");
            string dir = NewFolder("import");
            // file, line, table, code column
            string[,] lists =
            {
                { "技术状态", "HI1|完好", "TechnStatus", "技术状态编号" },
                { "经济用途", "HI2|生产", "EcoPPS", "经济用途编号" },
                { "使用部门", "HI3||仓库|仓", "Departments", "部门编号" },
                { "使用情况", "HI4|新名", "Usage", "使用情况编号" },
                { "产权归属", "HI5|自有", "CQGS", "产权归属编号" },
                { "维修方式", "HI6|外修", "MainWay", "Cod" },
                { "维修结果", "HI7|修复", "MainResult", "cod" },
                { "资产来源", "HI8|购入", "AssetSource", "来源编号" },
                { "资产类别", "HI9||工具", "Categories", "类别编号" },
            };
            // Each list file holds one CRLF-ended line in Encoding.Default; the department and
            // category lines have an empty second field.
            for (int i = 0; i < lists.GetLength(0); i++)
                File.WriteAllText(Path.Combine(dir, lists[i, 0] + ".txt"), lists[i, 1] + "\r\n", Encoding.Default);
            HSSFWorkbook book = new HSSFWorkbook();
            ISheet cards = book.CreateSheet("Sheet1");
            for (int r = 0; r < 3; r++) // HDR=No: no header row; the third row repeats HIA2
            {
                IRow row = cards.CreateRow(r);
                // Each card row has 44 columns: the code in column 0, the name in column 7 and a
                // numeric original value in column 11.
                for (int c = 0; c < 44; c++)
                    row.CreateCell(c).SetCellValue("v" + c);
                // Math.Min gives the codes HIA1, HIA2 and HIA2 for rows 0, 1 and 2.
                row.GetCell(0).SetCellValue("HIA" + Math.Min(r + 1, 2));
                row.GetCell(7).SetCellValue("新卡" + r);
                row.GetCell(11).SetCellValue(1200.5);
            }
            using (FileStream stream = File.Create(Path.Combine(dir, "资产卡片.xls")))
                book.Write(stream);

            SaveToDB form = Ui.Open(new SaveToDB());
            ButtonWithStyle ok = Ui.Get<ButtonWithStyle>(form, "btnOK");
            using (ModalHandler m = new ModalHandler(DialogResult.Yes))
            {
                // OK is refused until a folder has been chosen with btnBrowse.
                ok.PerformClick();
                Assert.Equal("请先选择基础数据文件所在路径!", m.Last);
                m.OnDialog = d => d.DialogResult = DialogResult.OK;
                Ui.Get<FolderBrowserDialog>(form, "folderBrowserDialog1").SelectedPath = dir;
                Ui.Get<ButtonWithStyle>(form, "btnBrowse").PerformClick();
                ok.PerformClick();
                // With a folder chosen but no box ticked, OK is still refused.
                Assert.Equal("请选择要导入的基础数据!", m.Last);

                Ui.Get<CheckBox>(form, "checkBox1").Checked = true;
                ok.PerformClick();
                System.ComponentModel.BackgroundWorker worker = Ui.Get<System.ComponentModel.BackgroundWorker>(form, "workerImport");
                // Polls up to 600 times at 50 ms, about 30 seconds, pumping messages so the
                // worker's completion and its message box can run on the UI thread.
                for (int i = 0; i < 600 && (worker.IsBusy || m.Last != "基础数据已成功导入到数据库中"); i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                Assert.Equal("基础数据已成功导入到数据库中", m.Last);
                Assert.Equal("执行完毕", Ui.Get<Label>(form, "lblStatus").Text);
            }
            form.Close();

            // Each list's code, HI1 to HI9 in order, ends up as exactly one row in its table.
            for (int i = 0; i < lists.GetLength(0); i++)
                Assert.Equal(1, Sql("select * from " + lists[i, 2] + " where " + lists[i, 3] + " = @p0", "HI" + (i + 1)).Rows.Count);
            // HI4 already existed, so its old name is kept even though the file gives a new one.
            Assert.Equal("旧名", Sql("select 使用情况名称 from Usage where 使用情况编号 = 'HI4'").Rows[0][0]);
            DataTable assets = Sql("select 资产编号, 资产名称, 资产原值 from AssetsNew where 资产编号 like 'HIA%' order by 资产编号");
            // HIA1 keeps its old name and HIA2 is inserted only once, taking the name from its
            // first row (r = 1) despite the repeated row.
            Assert.Equal(2, assets.Rows.Count);
            Assert.Equal("旧卡", assets.Rows[0]["资产名称"]);
            Assert.Equal("新卡1", assets.Rows[1]["资产名称"]);
            // The numeric cell 1200.5 is stored in the original-value column and reads back as
            // 1200.5.
            Assert.Equal("1200.5", assets.Rows[1]["资产原值"].ToString());
        }

        [Fact]
        public void ImportOfATickedListWithoutItsFileStopsWithTheError()
        {
            // The folder is empty, so the first ticked list has no file to read.
            string dir = NewFolder("import-missing");
            SaveToDB form = Ui.Open(new SaveToDB());
            using (ModalHandler m = new ModalHandler(DialogResult.Yes))
            {
                m.OnDialog = d => d.DialogResult = DialogResult.OK;
                Ui.Get<FolderBrowserDialog>(form, "folderBrowserDialog1").SelectedPath = dir;
                Ui.Get<ButtonWithStyle>(form, "btnBrowse").PerformClick();
                Ui.Get<CheckBox>(form, "checkBox1").Checked = true;
                Ui.Get<ButtonWithStyle>(form, "btnOK").PerformClick();
                System.ComponentModel.BackgroundWorker worker = Ui.Get<System.ComponentModel.BackgroundWorker>(form, "workerImport");
                // The loop waits only until the worker stops, since no success message is
                // expected.
                for (int i = 0; i < 600 && worker.IsBusy; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                Assert.StartsWith("导入过程中出现错误", Ui.Get<Label>(form, "lblStatus").Text);
                // The status text names the missing file.
                Assert.Contains("技术状态.txt", Ui.Get<Label>(form, "lblStatus").Text);
            }
            form.Close();
            // A failed import writes nothing into the source folder.
            Assert.Empty(Directory.GetFiles(dir));
        }
    }
}
