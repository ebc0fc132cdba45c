/*
 * Tests library pieces that need no running server: the SQLite helper, the number textbox,
 * Converts and ExcelWriter. The SQLite test deletes the database file, lets the factory create it
 * again, then uses the helper's command, parameter, reader and scalar methods on a new table. The
 * other tests check a single behaviour each through the public members.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using Nodes.Asset.SqliteHelper;
using Nodes.Common.Controls;
using Nodes.Common.Util;
using NPOI.HSSF.UserModel;
using Xunit;

namespace Nodes.Asset.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void SqliteHelperCreatesItsFileAndRunsCommands()
        {
            // The file is deleted first so the check below proves the factory creates it.
            if (File.Exists(SQLiteDatabase.dbFile))
                File.Delete(SQLiteDatabase.dbFile);
            SQLiteDatabase db = SQLiteDatabaseFactory.CreateDatabase();
            Assert.True(File.Exists(SQLiteDatabase.dbFile));

            db.ExecuteNonQuery(db.GetSqlStringCommand("create table Usage (使用情况编号 text, 使用情况名称 text)"));
            // The parameters are declared once, and each row only sets new values before the same
            // command runs again.
            SQLiteCommand insert = db.GetSqlStringCommand("insert into Usage values (@cod, @nam)");
            db.AddInParameter(insert, "@cod");
            db.AddInParameter(insert, "@nam");
            foreach (string[] row in new[] { new[] { "01", "在用" }, new[] { "02", "闲置" } })
            {
                db.SetParameterValue(insert, "@cod", row[0]);
                db.SetParameterValue(insert, "@nam", row[1]);
                Assert.Equal(1, db.ExecuteNonQuery(insert));
            }

            DataTable dt = new DataTable();
            db.LoadDataTable(db.GetSqlStringCommand("select * from Usage order by 使用情况编号"), dt);
            Assert.Equal("闲置", dt.Rows[1]["使用情况名称"]);

            SQLiteCommand count = db.GetSqlStringCommand("select count(*) from Usage where 使用情况编号 = @cod");
            db.AddInParameter(count, "@cod", "02");
            // SQLite returns count(*) as a 64-bit integer, hence the long type argument.
            Assert.Equal(1L, db.ExecuteScalar<long>(count));

            using (SQLiteDataReader reader = db.ExecuteReader(db.GetSqlStringCommand("select 使用情况名称 from Usage where 使用情况编号 = '01'")))
            {
                Assert.True(reader.Read());
                Assert.Equal("在用", reader.GetString(0));
            }
        }

        [Fact]
        public void NumberBoxThatAllowsNoNegativesKeepsItsValueWhenANegativeIsAssigned()
        {
            using (NumberTextbox box = new NumberTextbox())
            {
                box.AllowNegative = false;
                box.Text = "12";
                // When negatives are not allowed, assigning a negative leaves the earlier text
                // unchanged.
                box.Text = "-5";
                Assert.Equal("12", box.Text);
            }
        }

        [Fact]
        public void ConvertsTurnsNullAndDBNullIntoEmptyText()
        {
            Assert.Equal(string.Empty, Converts.ToString(null));
            Assert.Equal(string.Empty, Converts.ToString(DBNull.Value));
            Assert.Equal("-1", Converts.ToString(-1));
        }

        [Fact]
        public void ExcelWriterWritesAnXlsWithANarrowerArrayThanItsRange()
        {
            string path = Path.Combine(Path.GetTempPath(), "excelwriter-test.xls");
            object[,] values = { { "资产编号", "数量" }, { "A001", 3 } };
            ExcelWriter writer = new ExcelWriter();
            writer.CreateFile(path, "sheet1");
            // The range asked for reaches further than the 2×2 array, and cells beyond the array
            // are not created, as the null GetCell(2) shows.
            writer.SetValueWithRange(1, 1, 2, 4, values);
            writer.SaveExcel();

            using (FileStream stream = File.OpenRead(path))
            {
                HSSFWorkbook book = new HSSFWorkbook(stream);
                NPOI.SS.UserModel.ISheet sheet = book.GetSheet("sheet1");
                // Range position 1,1 maps to NPOI row 0, cell 0.
                Assert.Equal("资产编号", sheet.GetRow(0).GetCell(0).StringCellValue);
                Assert.Equal("A001", sheet.GetRow(1).GetCell(0).StringCellValue);
                Assert.Equal(3.0, sheet.GetRow(1).GetCell(1).NumericCellValue);
                Assert.Null(sheet.GetRow(1).GetCell(2));
            }
        }
    }
}
