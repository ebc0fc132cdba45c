/*
 * Drives the asset forms and the Excel detail export against the test database, checking results
 * both on screen and through the data-access classes. Each test gets a fresh instance, so the
 * constructor runs once per test: it makes sure the database is up and adds a department, a
 * sub-department under it and a category, all coded from a random prefix so tests never share
 * rows. Modal dialogs are answered by ModalHandler, whose OnDialog callback fills pickers and
 * whose Last and Texts hold the messages shown. Pick and Find choose a tree node by the code in
 * its Tag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Nodes.Asset.Client;
using Nodes.Asset.Client.Reports;
using Nodes.Asset.Dal;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace Nodes.Asset.Tests
{
    public class AssetTests
    {
        // Each test's own codes: department pD (sub-department pD1), category pC, assets pN...
        private readonly string p = "Z" + Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper();

        public AssetTests()
        {
            TestDb.EnsureStarted();
            // An empty parent code makes p+"D" a top-level department. The next line adds p+"D1"
            // with p+"D" as its parent, which the query test relies on when it picks the parent.
            new Departments().AddDepart(p + "D", "", "部门" + p, "部" + p);
            new Departments().AddDepart(p + "D1", p + "D", "科室" + p, "科" + p);
            // The category has an empty parent and the code p+"C". AddAsset and the pickers refer
            // to it by that code.
            new Categories().AddCategory("", "类别" + p, p + "C");
        }

        /// <summary>
        /// Inserts one asset row straight through the data layer, bypassing the forms, with a fixed
        /// entry date, a fixed name and the test's category.
        /// </summary>
        private void AddAsset(string no, string dep, string maker)
        {
            AssetsNew dal = new AssetsNew();
            // Clone copies only the columns, so the lookup with an empty number supplies an empty
            // table shaped the way InsertZCKP takes it.
            DataTable dt = dal.IsRepeatAsset("").Clone();
            DataRow r = dt.NewRow();
            r["资产编号"] = no;
            r["入帐日期"] = "2015-03-01";
            r["使用单位"] = dep;
            r["资产名称"] = "原名";
            r["资产类别"] = p + "C";
            r["生产厂家"] = maker;
            dt.Rows.Add(r);
            dal.InsertZCKP(dt);
        }

        // Fills a department or category picker: selects the node of that code and presses OK.
        private static Action<Form> Pick(string code)
        {
            // The returned callback runs on whichever picker dialog is open. If Find gives null,
            // no node is selected before OK is pressed.
            return delegate(Form d)
            {
                TreeView tree = Ui.Get<TreeView>(d, "treeView1");
                tree.SelectedNode = Find(tree.Nodes, code);
                Ui.Get<Button>(d, "btnOK").PerformClick();
            };
        }

        /// <summary>
        /// Depth-first, in tree order: each node is tested before its children, and the first match
        /// wins. code.Equals(n.Tag) is false for a null or non-string Tag, so such nodes never
        /// match. Null comes back when no node at any depth carries the code.
        /// </summary>
        private static TreeNode Find(TreeNodeCollection nodes, string code)
        {
            foreach (TreeNode n in nodes)
            {
                TreeNode found = code.Equals(n.Tag) ? n : Find(n.Nodes, code);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Collects the number cell of every grid row in display order. Convert.ToString turns a
        /// null cell into an empty string.
        /// </summary>
        private static List<string> Numbers(DataGridView grid)
        {
            List<string> list = new List<string>();
            foreach (DataGridViewRow r in grid.Rows)
                list.Add(Convert.ToString(r.Cells["资产编号"].Value));
            return list;
        }

        [Fact]
        public void AssetowaysAddsAnAssetAndRefusesMissingFieldsAndADuplicateNumber()
        {
            // After each save the form selects the first item of these lists: each needs one.
            new EcoPPSDal().AddEcoPPS(p, "用途" + p);
            // Each lookup is keyed by the prefix p itself, so its rows belong to this test alone.
            new UsageDal().AddUsage(p, "在用" + p);
            new CQGSDal().AddCQGS(p, "产权" + p);
            new AssetSourceDAL().AddAssetSource(p, "来源" + p);
            new TechnStatusDal().AddTechnStatus(p, "状态" + p);
            Assetoways f = Ui.Open(new Assetoways());
            Button save = Ui.Get<Button>(f, "btnSave");
            using (ModalHandler m = new ModalHandler())
            {
                // Only the number is filled, so the first save stops at the missing name. Once a
                // name is added, the next save stops at the missing category.
                Ui.Get<TextBox>(f, "txtsapbh").Text = p + "N";
                save.PerformClick();
                Assert.Equal("请输入资产名称。", m.Last);
                Ui.Get<TextBox>(f, "txtzcmc").Text = "台式机";
                save.PerformClick();
                Assert.Equal("请选择资产类别!", m.Last);

                // The callback must be set before the click, because the picker opens modally
                // inside PerformClick.
                m.OnDialog = Pick(p + "C");
                Ui.Get<Button>(f, "btncat").PerformClick();
                m.OnDialog = Pick(p + "D1");
                Ui.Get<Button>(f, "btnDep").PerformClick();
                save.PerformClick();
                Assert.Equal("添加成功!", m.Last);

                // Only the category is picked again before this save. The department is not chosen
                // a second time.
                Ui.Get<TextBox>(f, "txtsapbh").Text = p + "N";
                Ui.Get<TextBox>(f, "txtzcmc").Text = "另一台";
                m.OnDialog = Pick(p + "C");
                Ui.Get<Button>(f, "btncat").PerformClick();
                save.PerformClick();
                Assert.Equal("已存在重复的资产编号!", m.Last);
                // Nothing was saved, so the entries stay for the user to correct the number.
                Assert.Equal("另一台", Ui.Get<TextBox>(f, "txtzcmc").Text);
                // Changing just the number lets the same entries save as a second asset.
                Ui.Get<TextBox>(f, "txtsapbh").Text = p + "M";
                save.PerformClick();
                Assert.Equal("添加成功!", m.Last);
            }
            f.Close();
            // Exactly one row with the first visit's values shows that the refused save neither
            // overwrote nor duplicated p+"N".
            DataTable dt = new AssetsNew().IsRepeatAsset(p + "N");
            Assert.Equal(1, dt.Rows.Count);
            Assert.Equal("台式机", dt.Rows[0]["资产名称"]);
            Assert.Equal(p + "C", dt.Rows[0]["资产类别"]);
            Assert.Equal(p + "D1", dt.Rows[0]["使用单位"]);
            // The second asset of the visit has the quantity the first had.
            Assert.Equal("1", new AssetsNew().IsRepeatAsset(p + "M").Rows[0]["资产数量"].ToString());
        }

        [Fact]
        public void QueryAssetsFormFindsByNumberAndDepartmentAndSavesAnEditInAssetsDetail()
        {
            AddAsset(p + "1", p + "D1", "");
            // Department "X"+p was never added, so this asset sits outside the test's department
            // tree.
            AddAsset(p + "2", "X" + p, "");
            new UsageDal().AddUsage(p, "在用" + p);
            new UsageDal().AddUsage(p + "B", "停用" + p);
            QueryAssetsForm f = Ui.Open(new QueryAssetsForm());
            DataGridView grid = Ui.Get<DataGridView>(f, "gridResults");
            Ui.Get<TextBox>(f, "txtsapbh").Text = p + "2";
            Ui.Get<Button>(f, "btnSearch").PerformClick();
            // A search by number returns only the matching asset.
            Assert.Equal(new[] { p + "2" }, Numbers(grid));

            using (ModalHandler m = new ModalHandler())
            {
                // 清空 must leave every list box empty, or the next query filters on its value.
                Ui.Get<ComboBox>(f, "cobsyqk").SelectedValue = p + "B";
                Ui.Get<Button>(f, "btnClear").PerformClick();
                // Picking the parent p+"D" must find p+"1", which is stored under p+"D1". p+"2"
                // must be absent from the results.
                m.OnDialog = Pick(p + "D");
                Ui.Get<Button>(f, "btnDep").PerformClick();
                Ui.Get<Button>(f, "btnSearch").PerformClick();
                Assert.Equal(new[] { p + "1" }, Numbers(grid));

                // Saving shows a message box: pressed after the handler's tick, so the next tick closes it.
                m.OnDialog = delegate(Form d)
                {
                    Ui.Get<TextBox>(d, "txtzcmc").Text = "新名";
                    // BeginInvoke runs the save only after this callback has returned. Closing d
                    // afterwards ends the detail dialog, so the double-click handler can return.
                    d.BeginInvoke((MethodInvoker)delegate
                    {
                        Ui.Get<Button>(d, "btnSave").PerformClick();
                        d.Close();
                    });
                };
                // Calls the form's handler by name, as if row 0, column 0 had been double-clicked.
                // The detail dialog it opens goes to OnDialog.
                Ui.Call(f, "gridResults_CellDoubleClick", grid, new DataGridViewCellEventArgs(0, 0));
                Assert.Equal("修改成功!", m.Last);
            }
            // The row shows the saved record.
            Assert.Equal("新名", grid.Rows[0].Cells["资产名称"].Value);
            f.Close();
            Assert.Equal("新名", new AssetsNew().IsRepeatAsset(p + "1").Rows[0]["资产名称"]);
        }

        [Fact]
        public void QueryAssetsFormDeletesTheSelectedAssetsOnlyWhenConfirmed()
        {
            // Both assets share the maker p, which is what the search below filters on. The second
            // number contains a single quote, so search and delete must handle that character.
            AddAsset(p + "1", p + "D", p);
            AddAsset(p + "'2", p + "D", p);
            QueryAssetsForm f = Ui.Open(new QueryAssetsForm());
            DataGridView grid = Ui.Get<DataGridView>(f, "gridResults");
            Ui.Get<TextBox>(f, "txtsccj").Text = p;
            Ui.Get<Button>(f, "btnSearch").PerformClick();
            grid.SelectAll();
            // count asks the database directly, so it sees deletions whatever the grid shows.
            Func<int> count = delegate { return new AssetsNew().SearchAsset("", "", "", "", p, "", "", "", "", "", "").Rows.Count; };
            // The handler first answers No to the confirmation, so the first delete must leave
            // both rows in place.
            using (ModalHandler m = new ModalHandler(DialogResult.No))
            {
                Ui.Get<Button>(f, "btnDelete").PerformClick();
                Assert.Equal(2, count());
                m.Answer = DialogResult.Yes;
                Ui.Get<Button>(f, "btnDelete").PerformClick();
                Assert.Equal("删除成功!", m.Last);
            }
            // After a confirmed delete, the grid loses its rows and the database keeps none.
            Assert.Equal(0, grid.Rows.Count);
            Assert.Equal(0, count());
            f.Close();
        }

        [Fact]
        public void GenDetailExcelFillsTheCopyFromTheLayoutOnSheet2()
        {
            string dir = Path.Combine(Path.GetTempPath(), "gendetail-" + p);
            Directory.CreateDirectory(dir);
            string model = Path.Combine(dir, "模版.xls");
            string output = Path.Combine(dir, "明细.xls");
            // Layout rows carry a type, a 1-based row, a 1-based column or a table name, and a
            // field. Tracing the asserts: the fixed name at row 1, column 2 lands in cell (0,1).
            // The block of table 明细 starts at row 3, so its two rows fill rows 2 and 3, with
            // column 1 in cell 0 and column 2 in cell 1. The 附件 block starts at row 6, so its row
            // goes to row 5.
            List<object[]> rows = new List<object[]> {
                new object[] { "项目类别", "行", "列", "字段名" },
                new object[] { "固定", 1.0, 2.0, "资产名称" },
                new object[] { "起始行", 3.0, "明细", "卡片" },
                new object[] { "细目卡片", null, 1.0, "资产编号" },
                new object[] { "细目卡片", null, 2.0, "资产原值" },
                new object[] { "起始行", 6.0, "附件", "附件" },
                new object[] { "细目附件", null, 1.0, "附件名称" } };
            DataSet ds = new DataSet();
            ds.Tables.Add("资产信息").Columns.Add("资产名称");
            ds.Tables["资产信息"].Rows.Add("打印机");
            DataTable detail = ds.Tables.Add("明细");
            detail.Columns.Add("资产编号");
            detail.Columns.Add("资产原值");
            detail.Rows.Add("A1", "100");
            detail.Rows.Add("A2", "250");
            ds.Tables.Add("附件").Columns.Add("附件名称");
            ds.Tables["附件"].Rows.Add("电源线");
            // The template is rebuilt on every call, so the second export also sees the row added
            // to the layout. The output starts as a copy of the template.
            Func<List<string>> export = delegate
            {
                HSSFWorkbook book = new HSSFWorkbook();
                book.CreateSheet("Sheet1").CreateRow(0).CreateCell(0).SetCellValue("资产名称");
                ISheet layout = book.CreateSheet("Sheet2");
                for (int i = 0; i < rows.Count; i++)
                {
                    IRow r = layout.CreateRow(i);
                    for (int c = 0; c < 4; c++)
                    {
                        // Numbers become numeric cells and text becomes string cells. Null leaves
                        // the cell uncreated, as for the detail rows, which give no row number.
                        if (rows[i][c] is double)
                            r.CreateCell(c).SetCellValue((double)rows[i][c]);
                        else if (rows[i][c] != null)
                            r.CreateCell(c).SetCellValue((string)rows[i][c]);
                    }
                }
                using (FileStream s = File.Create(model))
                    book.Write(s);
                File.Copy(model, output, true);
                // Answering No declines the closing prompt to open the file. Texts returns every
                // message shown during the export.
                using (ModalHandler m = new ModalHandler(DialogResult.No))
                {
                    Globe.GenDetailExcel(output, model, ds);
                    return m.Texts;
                }
            };
            List<string> texts = export();
            Assert.Equal("导出完成。是否打开导出Excel文件?", texts[texts.Count - 1]);

            ISheet sheet;
            using (FileStream s = File.OpenRead(output))
                sheet = new HSSFWorkbook(s).GetSheetAt(0);
            Assert.Equal("打印机", sheet.GetRow(0).GetCell(1).StringCellValue);
            Assert.Equal("A1", sheet.GetRow(2).GetCell(0).StringCellValue);
            Assert.Equal("100", sheet.GetRow(2).GetCell(1).StringCellValue);
            Assert.Equal("A2", sheet.GetRow(3).GetCell(0).StringCellValue);
            Assert.Equal("250", sheet.GetRow(3).GetCell(1).StringCellValue);
            Assert.Equal("电源线", sheet.GetRow(5).GetCell(0).StringCellValue);

            // A layout field that 资产信息 lacks: its error is shown and the export is not called complete.
            rows.Add(new object[] { "固定", 2.0, 2.0, "规格型号" });
            texts = export();
            Assert.Contains(texts, t => t.Contains("规格型号"));
            Assert.DoesNotContain("导出完成。是否打开导出Excel文件?", texts);
        }
    }
}
