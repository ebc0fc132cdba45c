/*
 * Fills an existing Excel workbook with asset data, following a layout read from Sheet2 of a
 * template workbook through Jet OLE DB. Rows marked '固定' place single values from the first row of
 * the '资产信息' table. Rows marked '起始行' start sections whose cells come from '细目'-prefixed layout
 * rows, with one worksheet row per data row. The target is edited through Excel COM automation,
 * saved, closed and released. Errors go to MsgBox, and opening the file is offered only after a
 * successful save.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using Excel;//此命名空间由EXCEL10.0.3群的COMd导入而来

using Nodes.Common.Util;


namespace Nodes.Asset.Client
{
    public class Globe 
    {
        /// <summary>
        /// 生成文件
        /// </summary>
        /// <param name="GenFilePath">输出文件路径</param>
        /// <param name="ModelExcelPath">模版文件路径</param>
        /// <param name="InDataSet">源数据集</param>
        public static void GenDetailExcel(string GenFilePath, string ModelExcelPath, DataSet InDataSet)
        {
            try
            {
                DataSet xlDs = new DataSet();
                // A missing template ends the export with an error message before any connection
                // or Excel instance is created.
                if (!File.Exists(ModelExcelPath))
                {
                    MsgBox.Err("模版文件不存在");
                    return;
                }
                //***************************************//
                //****				 1.数据源 					****//
                //***************************************//				
                OleDbConnection xlCnn = new OleDbConnection();
                // Excel 8.0 means the .xls format; Jet treats the first sheet row as column
                // headers by default, which is where the names 项目类别, 行, 列 and 字段名 used below come
                // from.
                xlCnn.ConnectionString = "provider=Microsoft.Jet.OLEDB.4.0; data source=" + ModelExcelPath + "; Extended Properties=Excel 8.0;";
                // Next worksheet row for the current section; it advances once per data row.
                int Row = 0;
                // Set once the filled workbook is saved; only then is the export complete.
                bool saved = false;
                try
                {
                    xlCnn.Open();
                    OleDbCommand xlCmd = new OleDbCommand();
                    xlCmd.Connection = xlCnn;
                    xlCmd.CommandText = "Select * From [Sheet2$] Where 项目类别='固定'";
                    OleDbDataAdapter xlAdp = new OleDbDataAdapter();
                    xlAdp.SelectCommand = xlCmd;
                    xlAdp.Fill(xlDs, "固定");
                    xlCmd.CommandText = "Select * From [Sheet2$] Where 项目类别='起始行'";
                    xlAdp.Fill(xlDs, "起始行");
                    Excel.Application MyExcel = null;
                    Excel.Workbook MyBook;
                    try
                    {
                     	MyExcel = new ApplicationClass();
						object missing= Missing.Value;
						// This opens the output path, not the template, so that file must already
						// exist; Missing.Value fills every optional argument.
						MyBook = MyExcel.Workbooks.Open(GenFilePath, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing);
                        Excel._Worksheet MySheet = (Excel._Worksheet)MyBook.Sheets[1];
                        Excel.Range MyRange = MySheet.Cells;						

                        //2.固定填写部分
                        try
                        {
                            foreach (DataRow r in xlDs.Tables["固定"].Rows)
                            {
                                // Fixed values all come from the first row of '资产信息', so an empty
                                // table throws here and lands in the fill handler below.
                                MyRange[Convert.ToInt32(r["行"]), Convert.ToInt32(r["列"])] = InDataSet.Tables["资产信息"].Rows[0][r["字段名"].ToString()];
                            }
                            //3.
                            MySheet.Activate();
                            if (xlDs.Tables["起始行"].Rows.Count != 0)
                            {
                                DataTable dtTemp = new DataTable();
                                dtTemp.TableName = "细目";
                                foreach (DataRow r in xlDs.Tables["起始行"].Rows)
                                {
                                    // In start-row entries, 行 is the first worksheet row of the
                                    // section and 列 names the InDataSet table that supplies its
                                    // rows.
                                    Row = Convert.ToInt32(r["行"].ToString());
                                    xlCmd.CommandText = "Select * From [Sheet2$] Where 项目类别=?";
                                    // The command object is reused, so earlier parameters must be
                                    // cleared or they would pile up; Jet binds ? by position, so
                                    // the name given is ignored.
                                    xlCmd.Parameters.Clear();
                                    xlCmd.Parameters.AddWithValue("?", "细目" + r["字段名"].ToString());
                                    // This section's layout rows are those whose category is '细目'
                                    // followed by the entry's 字段名.
                                    xlAdp.Fill(xlDs, "细目");
                                    // Looking up a table name that InDataSet lacks yields null,
                                    // and the loop then throws into the fill handler.
                                    foreach (DataRow r1 in InDataSet.Tables[r["列"].ToString()].Rows)
                                    {
                                        // Reset for each data row; once a layout row gives an
                                        // explicit 行, later layout rows for the same data row keep
                                        // using it until another one replaces it.
                                        int detailRow = 0;
                                        foreach (DataRow r2 in xlDs.Tables["细目"].Rows)
                                        {
                                            // DBNull converts to an empty string, so a blank 行
                                            // cell leaves detailRow unchanged.
                                            if (r2["行"] != null && r2["行"].ToString() != "")
                                            {
                                                detailRow = Convert.ToInt32(r2["行"].ToString());
                                            }
                                            if (detailRow != 0)
                                            {
                                                // Convert.ToString gives an empty string for DBNull,
                                                // so an empty source value writes an empty cell.
                                                MyRange[detailRow, Convert.ToInt32(r2["列"].ToString())] =
                                                    Convert.ToString(r1[r2["字段名"].ToString()]) ?? "";
                                            }
                                            else
                                            {
                                                MyRange[Row, Convert.ToInt32(r2["列"].ToString())] =
                                                    Convert.ToString(r1[r2["字段名"].ToString()]) ?? "";
                                            }
                                        }
                                        // Example: a section starting at 行 10 with three data rows
                                        // fills rows 10, 11 and 12 and leaves Row at 13.
                                        Row++;
                                    }
                                    // Each section's layout rows are dropped before the next
                                    // section fills its own.
                                    xlDs.Tables["细目"].Reset();
                                }
                            }

                            MyBook.Save();
                            // Setting this right after Save means a failure during close or
                            // release does not show an error message.
                            saved = true;
                            MyBook.Close(false, missing, missing);
                            // The range, sheet and book are released before Quit and the
                            // application after it, dropping the COM references that would
                            // otherwise keep the Excel process alive.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(MyRange);
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(MySheet);
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(MyBook);

                            MyExcel.Quit();
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(MyExcel);
                            MyRange = null;
                            MySheet = null;
                            MyBook = null;
                            MyExcel = null;
                        }
                        catch (Exception FillEx)
                        {
                            // If filling fails, its error is shown, the cells written so far are
                            // still saved and Excel is still shut down.
                            if (!saved) MsgBox.Err(FillEx.Message);
                            // Saves the partly filled workbook and then repeats the shutdown
                            // sequence of the success path.
                            MyBook.Save();
                            MyBook.Close(false, missing, missing);
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(MyRange);
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(MySheet);
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(MyBook);

                            MyExcel.Quit();
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(MyExcel);
                            MyRange = null;
                            MySheet = null;
                            MyBook = null;
                            MyExcel = null;
                        }
                    }
                    catch (Exception Ex)
                    {
                        // After this error message Excel is shut down and flow goes on to close the
                        // connection; the file is offered only if the filled workbook was saved.
                        if (MyExcel != null) MyExcel.Quit();
                        MsgBox.Err(Ex.Message);
                    }
                    xlCnn.Close();
                    if (saved && MsgBox.Ask("导出完成。是否打开导出Excel文件?") == DialogResult.Yes)
                    {
                        Process exportedFile = new Process();
                        exportedFile.StartInfo.FileName = GenFilePath;
                        exportedFile.Start();
                    }
                }
                catch
                {
                    // This handler covers failures opening the template or reading its layout, and
                    // it closes the connection only if it got open.
                    if (xlCnn.State != System.Data.ConnectionState.Closed) xlCnn.Close();
                    MsgBox.Err("打开模版文件读取设置出错!!!");
                }
            }
            catch (Exception e)
            {
                // Errors from the outer steps are shown here rather than passed to the caller.
                MsgBox.Err(e.Message);
            }
        }
    }
}
