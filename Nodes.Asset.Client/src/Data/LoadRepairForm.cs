/*
 * Pulls a pipe-delimited repair-record text file from a connected device through native calls and
 * loads it into a keyed DataTable shown in the grid. The user can then insert those records into
 * the database, delete them again, or export them to an Excel sheet. The form-level table dt is
 * built on Load, refilled by ReadTxt on each fetch and bound to gridResults. The update and undo
 * handlers read the grid rows, while the export reads dt. Update and undo each check every row
 * against the database through WXJLDal first, and stop before any write if one row fails the
 * check.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using Nodes.Common.Util;
using Crownwood.DotNetMagic.Forms;
using System.Runtime.InteropServices;

namespace Nodes.Asset.Client.Data
{
    public partial class LoadRepairForm : DotNetMagicForm
    {
 

       /// <summary>
       /// Native entry points imported from JCSendReceive.dll; the calls below pass 0 for both
       /// prompt arguments.
       /// </summary>
       public class JCSendReceive
        {
            [DllImport("JCSendReceive.dll")]
            public static extern bool SR_SendFile(
                            string lpPCFileName,
                            string lpPDAFileName,
                            int nPrompt1,
                            int nPrompt2);

            /// <summary>
            /// Copies the device file named by the first argument to the PC path in the second;
            /// btnUpLoad_Click stops with a warning when it returns false.
            /// </summary>
            [DllImport("JCSendReceive.dll")]
            public static extern bool SR_ReceiveFile(
                            string lpPDAFileName,
                            string lpPCFileName,
                            int nPrompt1,
                            int nPrompt2);

            [DllImport("JCSendReceive.dll")]
            public static extern int SR_GetLastError();
        }
        
        /// <summary>
        /// 所有的表头。
        /// </summary>
        private DataTable dt = new DataTable();

        public LoadRepairForm()
        {
            InitializeComponent();
        }

        private void LoadRepairForm_Load(object sender, EventArgs e)
        {
            // Replaces the initial column-less table with one holding the nine string columns and
            // the key, so ReadTxt can fill rows by column name.
            dt = CreateHeadTable();            
        }

        /// <summary>
        /// 创建表头
        /// </summary>
        /// <returns></returns>
        private DataTable CreateHeadTable()
        {
            // Every column is a string, including cost, unit price and time, so values are stored
            // exactly as read from the text file with no parsing; the names match the grid
            // columns' DataPropertyName values, so binding fills the designer-defined columns.
            DataTable headTable = new DataTable();
            DataColumn headColumn = new DataColumn("资产编号", typeof(string));
            headTable.Columns.Add(headColumn);


            headColumn = new DataColumn("维修方式", typeof(string));
            headTable.Columns.Add(headColumn);

            headColumn = new DataColumn("维修实施单位", typeof(string));
            headTable.Columns.Add(headColumn);

            headColumn = new DataColumn("维修人员", typeof(string));
            headTable.Columns.Add(headColumn);

            headColumn = new DataColumn("维修结果", typeof(string));
            headTable.Columns.Add(headColumn);

            headColumn = new DataColumn("维修费用", typeof(string));
            headTable.Columns.Add(headColumn);

            headColumn = new DataColumn("更换部件", typeof(string));
            headTable.Columns.Add(headColumn);

            headColumn = new DataColumn("部件单价", typeof(string));
            headTable.Columns.Add(headColumn);

            headColumn = new DataColumn("维修时间", typeof(string));
            // headColumn still refers to this last column below, so the primary key is the pair
            // (资产编号, 维修时间); adding a second row with the same pair makes Rows.Add throw, which
            // ReadTxt catches.
            headTable.Columns.Add(headColumn);
            //设置主键：资产编号与维修时间
            headTable.PrimaryKey = new DataColumn[] { headTable.Columns["资产编号"], headColumn };

            return headTable;
        }

        /// <summary>
        /// 上传维修记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpLoad_Click(object sender, EventArgs e)
        {
            try
            {
                bool isSure = false;
                DialogResult answer = MsgBox.Ask("请确保数据采集器与PC机连接上？");

                // Any answer other than Yes leaves the grid and table untouched.
                if (answer == DialogResult.Yes)
                {
                    string remotePath = "\\Application\\资产数据\\维修记录.txt";
                    // The received file is placed beside the executable; ReadTxt empties it again
                    // after every line has been read without error.
                    string localPath = Application.StartupPath + "\\维修记录.txt";
                    if (!JCSendReceive.SR_ReceiveFile(remotePath, localPath, 0, 0))
                    {
                        MsgBox.Warn("获取维修记录失败!");
                        return;
                    }
                    // 读取文本数据并插入临时表
                    isSure = ReadTxt(localPath, remotePath);
                    // False covers both an empty file and a read or parse error that ReadTxt has
                    // already reported, so no further message is shown here.
                    if (!isSure)
                    {
                        return;
                    }
                    // Binding after the fill shows the new rows in the columns whose
                    // DataPropertyName matches each table column.
                    gridResults.DataSource = dt;
                }
            }
            catch (Exception ex)
            {
                MsgBox.Warn(ex.Message);
            }
        }

        /// <summary>
        /// 读取文本数据
        /// </summary>
        private bool ReadTxt(string path, string remotePath)
        {
            StreamReader rd = null;
            try
            {
                // 开始导数
                // 读取文本
                rd = new StreamReader(path, System.Text.Encoding.Default);
                string str = rd.ReadLine();
                
                bool loaded = false;

                // Clears the previous fetch so that the grid shows only the latest file's records.
                if (dt.Rows.Count > 0)
                {
                    dt.Clear();
                    gridResults.Rows.Clear();
                }
                
                // Reading stops at the first empty line or at end of file, so any lines after a
                // blank line are ignored.
                while (str != "" && str != null)
                {
                    // For example, "A1|m|u|p|r|10|part|5|t" splits into nine fields in column
                    // order; a line with fewer than nine fields throws IndexOutOfRangeException at
                    // the first missing index, and any fields after the ninth are ignored.
                    string[] tempStr = str.Split('|');

                    DataRow headRow = dt.NewRow();
                    headRow["资产编号"] = tempStr[0].ToString();
                    headRow["维修方式"] = tempStr[1].ToString();
                    headRow["维修实施单位"] = tempStr[2].ToString();
                    headRow["维修人员"] = tempStr[3].ToString();
                    headRow["维修结果"] = tempStr[4].ToString();
                    headRow["维修费用"] = tempStr[5].ToString();
                    headRow["更换部件"] = tempStr[6].ToString();
                    headRow["部件单价"] = tempStr[7].ToString();
                    headRow["维修时间"] = tempStr[8].ToString();
                    
                    // A repeated (资产编号, 维修时间) pair throws here and ends the read in the catch
                    // block.
                    dt.Rows.Add(headRow);
                    loaded = true;
                    str = rd.ReadLine();
                }
                rd.Close();
                // The local copy is truncated to zero length with the same encoding, but only
                // after every line has parsed, because any exception jumps to the catch block
                // first.
                StreamWriter wt = new StreamWriter(path, false, System.Text.Encoding.Default);
                wt.Write("");
                wt.Close();

                // True only if at least one row was added, so an empty file returns false without
                // a message.
                return loaded;
            }
            catch (Exception ex)
            {
                // Closes the reader so the local file is not left open after a failure.
                if (rd != null) rd.Close();
                MsgBox.Warn(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpdates_Click(object sender, EventArgs e)
        {
            // dt is the bound table, so an empty table means there is nothing to insert.
            if (dt.Rows.Count <= 0)
            {
                MsgBox.Warn("没有要添加的记录!");
                return;
            }
            bool isSucess = false;
            // 先检查全部记录，有已存在的则一条也不添加
            foreach (DataGridViewRow row in this.gridResults.Rows)
            {
                // Each grid row is looked up by asset number and repair time; a non-empty result
                // means the pair is already stored, and the method returns before inserting any
                // row.
                Nodes.Asset.Dal.WXJLDal dal = new Nodes.Asset.Dal.WXJLDal();
                // This local dt hides the form field of the same name inside the loop, so
                // assigning it leaves the bound table unchanged.
                DataTable dt = new DataTable();
                dt = dal.WXJLData(row.Cells["资产编号"].Value.ToString(), row.Cells["维修时间"].Value.ToString());
                if (dt.Rows.Count > 0)
                {
                    MsgBox.Warn("资产编号" + row.Cells["资产编号"].Value.ToString() + "维修记录已存在!");
                    return;
                }
            }
            foreach(DataGridViewRow row in this.gridResults.Rows)
            {

                // The array follows the grid's column order, and Insert receives it in that order.
                string[] values = { row.Cells["资产编号"].Value.ToString(),
                    row.Cells["维修方式"].Value.ToString(),
                    row.Cells["维修实施单位"].Value.ToString(),
                    row.Cells["维修人员"].Value.ToString(),
                    row.Cells["维修结果"].Value.ToString(),
                    row.Cells["维修费用"].Value.ToString(),
                    row.Cells["更换部件"].Value.ToString(),
                    row.Cells["部件单价"].Value.ToString(),
                    row.Cells["维修时间"].Value.ToString() };

                Nodes.Asset.Dal.WXJLDal dal = new Nodes.Asset.Dal.WXJLDal();
                dal.Insert(values);

                // Set after each insert, so the flag stays false only when the grid has no rows.
                isSucess = true;
            }

            if(!isSucess)
            {
                MsgBox.Err("更新失败!");
                return;
            }
            else
            {
                MsgBox.OK("更新成功!");
                return;
            }
           
        }

        /// <summary>
        /// 导出至Excel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExport_Click(object sender, EventArgs e)
        {
            if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                string path = "";
                string temp = this.folderBrowserDialog1.SelectedPath;

                // A drive root such as C:\ is three characters long and already ends in a
                // separator, so the name is appended directly; any other folder gets a backslash
                // first. The timestamp makes names differ from one second to the next.
                if (temp.Length == 3)
                    path = temp + "维修记录" + DateTime.Now.ToString("yyyy-MM-dd#HH-mm-ss") + ".xls";
                else
                    path = temp + "\\维修记录" + DateTime.Now.ToString("yyyy-MM-dd#HH-mm-ss") + ".xls";
                //判断是否存在重名文件
                if (System.IO.File.Exists(path))
                {
                    MessageBox.Show("维修记录" + DateTime.Now.ToString("yyyy-MM-dd#HH-mm-ss") + "文件已存在!请检查。。");
                    return;
                }
               
                // Exports the bound table, so it reflects the last successful fetch.
                if (dt.Rows.Count > 0)
                {
                    int length = dt.Rows.Count;
                    Nodes.Common.Util.ExcelWriter excelApp = new Nodes.Common.Util.ExcelWriter();
                    excelApp.CreateFile(path, "sheet1");

                    // Row 0 holds the headers and rows 1..length hold the data, so three records
                    // give a 4-by-9 array.
                    object[,] excelContent = new object[length + 1, 9];
                    // 表头
                    excelContent[0, 0] = "资产编号";
                    excelContent[0, 1] = "维修方式";
                    excelContent[0, 2] = "维修实施单位";
                    excelContent[0, 3] = "维修人员";
                    excelContent[0, 4] = "维修结果";
                    excelContent[0, 5] = "维修费用";
                    excelContent[0, 6] = "更换部件";
                    excelContent[0, 7] = "部件单价";
                    excelContent[0, 8] = "维修时间";

                    //写入Excel数据
                    int i = 1;
                    foreach (DataRow row in dt.Rows)
                    {
                        excelContent[i, 0] = row["资产编号"];
                        excelContent[i, 1] = row["维修方式"];
                        excelContent[i, 2] = row["维修实施单位"];
                        excelContent[i, 3] = row["维修人员"];
                        excelContent[i, 4] = row["维修结果"];
                        excelContent[i, 5] = row["维修费用"];
                        excelContent[i, 6] = row["更换部件"];
                        excelContent[i, 7] = row["部件单价"];
                        excelContent[i, 8] = row["维修时间"];
                        i++;
                    }
                    // The range passed, rows 1 to length+1 and columns 1 to 9, has the same shape
                    // as excelContent.
                    excelApp.SetValueWithRange(1, 1, length + 1, 9, excelContent);
                    excelApp.SaveExcel();
                    MsgBox.OK("导出成功！");
                    return;     
                }
                else
                    MsgBox.Warn("没有记录!");
            }
        }

        /// <summary>
        /// 撤销
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRollBack_Click(object sender, EventArgs e)
        {
            // Undo first requires every grid row's key pair to be found in the database; one
            // missing pair stops the whole undo before any delete.
            foreach (DataGridViewRow row in this.gridResults.Rows)
            {
                
                Nodes.Asset.Dal.WXJLDal dal = new Nodes.Asset.Dal.WXJLDal();
                DataTable dt = new DataTable();
                dt = dal.WXJLData(row.Cells["资产编号"].Value.ToString(), row.Cells["维修时间"].Value.ToString());
                if (dt.Rows.Count <= 0)
                {
                    MsgBox.Warn("维修记录未更新，不能撤销!");
                    return;
                }
            }
            
                    bool isSuccess = false;
                    foreach (DataGridViewRow row in this.gridResults.Rows)
                    {
                        Nodes.Asset.Dal.WXJLDal dal = new Nodes.Asset.Dal.WXJLDal();
                        int result = 0;
                        // Deletes by the same key pair used for the lookup; any non-negative
                        // result, including 0, counts as success.
                        result = dal.Delete(row.Cells["资产编号"].Value.ToString(), row.Cells["维修时间"].Value.ToString());
                        if (result >= 0)
                            isSuccess = true;
                        // Once any row has succeeded the flag stays true, so this stops only when
                        // the first row returns a negative result; for example, results -1 then 1
                        // stop at once, while 1 then -1 both run.
                        if (!isSuccess)
                        {
                            MsgBox.Err("撤销失败!");
                            return;
                        }
                    }
                    // With an empty grid neither loop runs, so no message appears.
                    if (isSuccess)
                        MsgBox.OK("撤销成功!");
        }

        
    }
}
