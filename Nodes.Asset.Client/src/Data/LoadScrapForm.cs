/*
 * Loads asset scrap records from a connected handheld collector into a grid. The user can then
 * write them to the database, undo that write, or export them to an Excel sheet. The Load handler
 * gives the shared table dt its keyed schema. The download button copies a text file off the
 * device, ReadTxt parses it into dt, and the grid is bound to dt. The update, export and rollback
 * buttons all read that same table, rollback through the grid's bound rows, so they act on
 * whatever the last download left there.
 */
namespace Nodes.Asset.Client.Data
{
    using Crownwood.DotNetMagic.Controls;
    using Crownwood.DotNetMagic.Forms;
    using Nodes.Asset.Dal;
    using Nodes.Common.Controls;
    using Nodes.Common.Util;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;

    public class LoadScrapForm : DotNetMagicForm
    {
        private IContainer components;
        private GroupBox groupBox2;
        private NumberDataGridView gridResults;
        private GroupBox groupBox1;
        private FolderBrowserDialog folderBrowserDialog1;
        private ButtonWithStyle buttonWithStyle1;
        private ButtonWithStyle btnUpdates;
        private ButtonWithStyle btnUpLoad;
        private ButtonWithStyle btnRollBack;
        private DataGridViewTextBoxColumn 资产编号;
        private DataGridViewTextBoxColumn 报废时间;
        /// <summary>
        /// Every handler uses this table. It starts without columns until Load replaces it, ReadTxt
        /// fills it, and a successful download binds it to the grid.
        /// </summary>
        private DataTable dt = new DataTable();
        private ArrayList list = new ArrayList();

        public LoadScrapForm()
        {
            this.InitializeComponent();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                string path = "";
                string selectedPath = this.folderBrowserDialog1.SelectedPath;
                // A drive root such as C:\ is three characters long and already ends in a
                // backslash, so no separator is added; any other folder needs one.
                if (selectedPath.Length == 3)
                {
                    path = selectedPath + "报废纪录" + DateTime.Now.ToString("yyyy-MM-dd#HH-mm-ss") + ".xls";
                }
                else
                {
                    path = selectedPath + @"\报废纪录" + DateTime.Now.ToString("yyyy-MM-dd#HH-mm-ss") + ".xls";
                }
                // The name carries the time to the second, so this only triggers when a file with
                // that same timestamp is already in the folder.
                if (File.Exists(path))
                {
                    MessageBox.Show("报废纪录" + DateTime.Now.ToString("yyyy-MM-dd#HH-mm-ss") + "文件已存在!请检查。。");
                }
                else if (this.dt.Rows.Count > 0)
                {
                    int count = this.dt.Rows.Count;
                    ExcelWriter writer = new ExcelWriter();
                    writer.CreateFile(path, "sheet1");
                    // Row 0 holds the headers and rows 1 to count hold the records. For 3 records
                    // the array is 4 by 2, and the range written spans rows 1 to 4 and columns 1
                    // to 2.
                    object[,] values = new object[count + 1, 2];
                    values[0, 0] = "资产编号";
                    values[0, 1] = "报废时间";
                    int i = 1;
                    foreach (DataRow row in this.dt.Rows)
                    {
                        values[i, 0] = row["资产编号"];
                        values[i, 1] = row["报废时间"];
                        i++;
                    }
                    writer.SetValueWithRange(1, 1, count + 1, 2, values);
                    writer.SaveExcel();
                    MsgBox.OK("导出成功！");
                }
                else
                {
                    MsgBox.Warn("没有记录!");
                }
            }
        }

        private void btnRollBack_Click(object sender, EventArgs e)
        {
            // First pass: every grid row must already match a database record by asset number and
            // time. If any row lacks one, nothing is deleted.
            foreach (DataGridViewRow row in this.gridResults.Rows)
            {
                BFJLDal dal = new BFJLDal();
                DataTable table = dal.BFJLData(row.Cells["资产编号"].Value.ToString(), row.Cells["报废时间"].Value.ToString());
                if (table.Rows.Count <= 0)
                {
                    MsgBox.Warn("报废记录未更新，不能撤销!");
                    return;
                }
            }
            bool deleted = false;
            // Second pass deletes row by row and stops at the first delete that affects no rows;
            // earlier deletes stay done. With an empty grid, deleted stays false and no message
            // appears.
            foreach (DataGridViewRow row in this.gridResults.Rows)
            {
                BFJLDal dal = new BFJLDal();
                deleted = dal.Delete(row.Cells["资产编号"].Value.ToString(), row.Cells["报废时间"].Value.ToString()) > 0;
                if (!deleted)
                {
                    MsgBox.Err("撤销失败!");
                    return;
                }
            }
            if (deleted)
            {
                MsgBox.OK("撤销成功!");
            }
        }

        private void btnUpdates_Click(object sender, EventArgs e)
        {
            if (this.dt.Rows.Count > 0)
            {
                BFJLDal dal = new BFJLDal();
                // This sends every row in dt: the records of the latest download that had any.
                dal.Insert(this.dt);
                MsgBox.OK("更新成功！");
            }
            else
            {
                MsgBox.Warn("没有要添加的记录!");
            }
        }

        private void btnUpLoad_Click(object sender, EventArgs e)
        {
            try
            {
                bool loaded = false;
                // Declining the prompt does nothing. Any exception below, including one from the
                // native call, is shown as a warning.
                if (MsgBox.Ask("请确保数据采集器与PC机连接上？") == DialogResult.Yes)
                {
                    string remotePath = @"\Application\资产数据\报废记录.txt";
                    string path = Application.StartupPath + @"\报废记录.txt";
                    // The device file is copied into the startup folder first, and ReadTxt then
                    // parses that local copy only when the copy succeeded.
                    loaded = JCSendReceive.SR_ReceiveFile(remotePath, path, 0, 0) && this.ReadTxt(path, remotePath);
                    if (!loaded)
                    {
                        MsgBox.OK("下载失败!");
                    }
                    else
                    {
                        // With generation off, only the two designer columns appear, so the third
                        // column of dt stays hidden.
                        this.gridResults.AutoGenerateColumns = false;
                        this.gridResults.DataSource = this.dt;
                    }
                }
            }
            catch (Exception exception)
            {
                MsgBox.Warn(exception.Message);
            }
        }

        private DataTable CreateHeadTable()
        {
            DataTable table = new DataTable();
            DataColumn column = new DataColumn("资产编号", typeof(string));
            table.Columns.Add(column);
            // The asset number is the primary key. A number repeated in the file makes Rows.Add
            // throw and ReadTxt return false.
            table.PrimaryKey = new DataColumn[] { column };
            column = new DataColumn("报废时间", typeof(string));
            table.Columns.Add(column);
            // ReadTxt never fills this third column, so it stays null on every row.
            column = new DataColumn("备注", typeof(string));
            table.Columns.Add(column);
            return table;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a button bar docked at the top over a grid that fills the rest, and wires the
        /// four buttons and the form's Load event to their handlers. Grid columns bind to dt by
        /// DataPropertyName. The time column is not read-only, so edits made in the grid change dt
        /// and reach the insert, export and rollback.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            DataGridViewCellStyle style3 = new DataGridViewCellStyle();
            DataGridViewCellStyle style4 = new DataGridViewCellStyle();
            DataGridViewCellStyle style5 = new DataGridViewCellStyle();
            this.groupBox2 = new GroupBox();
            this.gridResults = new NumberDataGridView();
            this.groupBox1 = new GroupBox();
            this.btnRollBack = new ButtonWithStyle();
            this.buttonWithStyle1 = new ButtonWithStyle();
            this.btnUpdates = new ButtonWithStyle();
            this.btnUpLoad = new ButtonWithStyle();
            this.folderBrowserDialog1 = new FolderBrowserDialog();
            this.资产编号 = new DataGridViewTextBoxColumn();
            this.报废时间 = new DataGridViewTextBoxColumn();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize) this.gridResults).BeginInit();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            this.groupBox2.Controls.Add(this.gridResults);
            this.groupBox2.Dock = DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0x4a);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(0x313, 0x180);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.gridResults.AllowUserToAddRows = false;
            style.BackColor = Color.WhiteSmoke;
            this.gridResults.AlternatingRowsDefaultCellStyle = style;
            this.gridResults.BackgroundColor = Color.White;
            style2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style2.BackColor = SystemColors.Control;
            style2.Font = new System.Drawing.Font("宋体", 12f, FontStyle.Regular, GraphicsUnit.World);
            style2.ForeColor = SystemColors.WindowText;
            style2.SelectionBackColor = SystemColors.Highlight;
            style2.SelectionForeColor = SystemColors.HighlightText;
            style2.WrapMode = DataGridViewTriState.True;
            this.gridResults.ColumnHeadersDefaultCellStyle = style2;
            this.gridResults.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridResults.Columns.AddRange(new DataGridViewColumn[] { this.资产编号, this.报废时间 });
            style3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style3.BackColor = SystemColors.Window;
            style3.Font = new System.Drawing.Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            style3.ForeColor = SystemColors.ControlText;
            style3.SelectionBackColor = SystemColors.Highlight;
            style3.SelectionForeColor = SystemColors.HighlightText;
            style3.WrapMode = DataGridViewTriState.False;
            this.gridResults.DefaultCellStyle = style3;
            this.gridResults.Dock = DockStyle.Fill;
            this.gridResults.EnableHeadersVisualStyles = false;
            this.gridResults.Location = new System.Drawing.Point(3, 0x11);
            this.gridResults.MultiSelect = false;
            this.gridResults.Name = "gridResults";
            style4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style4.BackColor = SystemColors.InactiveCaptionText;
            style4.Font = new System.Drawing.Font("宋体", 12f, FontStyle.Regular, GraphicsUnit.World);
            style4.ForeColor = Color.Blue;
            style4.SelectionBackColor = Color.FromArgb(0xff, 0x80, 0);
            style4.SelectionForeColor = SystemColors.HighlightText;
            style4.WrapMode = DataGridViewTriState.True;
            this.gridResults.RowHeadersDefaultCellStyle = style4;
            style5.SelectionBackColor = Color.FromArgb(0xc0, 0xc0, 0xff);
            style5.SelectionForeColor = Color.Blue;
            this.gridResults.RowsDefaultCellStyle = style5;
            this.gridResults.RowTemplate.Height = 0x17;
            this.gridResults.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridResults.Size = new System.Drawing.Size(0x30d, 0x16c);
            this.gridResults.TabIndex = 0x10;
            this.groupBox1.Controls.Add(this.btnRollBack);
            this.groupBox1.Controls.Add(this.buttonWithStyle1);
            this.groupBox1.Controls.Add(this.btnUpdates);
            this.groupBox1.Controls.Add(this.btnUpLoad);
            this.groupBox1.Dock = DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x313, 0x4a);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.btnRollBack.AlwaysDrawBorder = true;
            this.btnRollBack.Font = new System.Drawing.Font("宋体", 12f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.btnRollBack.Location = new System.Drawing.Point(0x128, 20);
            this.btnRollBack.Name = "btnRollBack";
            this.btnRollBack.Size = new Size(120, 0x22);
            this.btnRollBack.TabIndex = 0x17;
            this.btnRollBack.Text = "撤销";
           this.btnRollBack.Click+=new EventHandler(this.btnRollBack_Click);
            this.buttonWithStyle1.AlwaysDrawBorder = true;
            this.buttonWithStyle1.Font = new System.Drawing.Font("宋体", 12f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.buttonWithStyle1.Location = new System.Drawing.Point(0x1b1, 20);
            this.buttonWithStyle1.Name = "buttonWithStyle1";
            this.buttonWithStyle1.Size = new Size(120, 0x22);
            this.buttonWithStyle1.TabIndex = 0x16;
            this.buttonWithStyle1.Text = "导出至Excel";
           this.buttonWithStyle1.Click+=new EventHandler(this.btnExport_Click);
            this.btnUpdates.AlwaysDrawBorder = true;
            this.btnUpdates.Font = new System.Drawing.Font("宋体", 12f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.btnUpdates.Location = new System.Drawing.Point(0xa1, 20);
            this.btnUpdates.Name = "btnUpdates";
            this.btnUpdates.Size = new Size(120, 0x22);
            this.btnUpdates.TabIndex = 0x15;
            this.btnUpdates.Text = "更新至数据库";
           this.btnUpdates.Click+=new EventHandler(this.btnUpdates_Click);
            this.btnUpLoad.AlwaysDrawBorder = true;
            this.btnUpLoad.Font = new System.Drawing.Font("宋体", 12f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.btnUpLoad.Location = new System.Drawing.Point(0x18, 20);
            this.btnUpLoad.Name = "btnUpLoad";
            this.btnUpLoad.Size = new Size(120, 0x22);
            this.btnUpLoad.TabIndex = 20;
            this.btnUpLoad.Text = "获取报废记录";
           this.btnUpLoad.Click+=new EventHandler(this.btnUpLoad_Click);
            this.资产编号.DataPropertyName = "资产编号";
            this.资产编号.HeaderText = "资产编号";
            this.资产编号.Name = "资产编号";
            this.资产编号.ReadOnly = true;
            this.资产编号.Width = 120;
            this.报废时间.DataPropertyName = "报废时间";
            this.报废时间.HeaderText = "报废时间";
            this.报废时间.Name = "报废时间";
            this.报废时间.Width = 160;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x313, 0x1ca);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.groupBox1);
            base.Name = "LoadScrapForm";
            this.Text = "上传报废记录";
           base.Load += new EventHandler(this.LoadScrapForm_Load);
            this.groupBox2.ResumeLayout(false);
            ((ISupportInitialize) this.gridResults).EndInit();
            this.groupBox1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        private void LoadScrapForm_Load(object sender, EventArgs e)
        {
            // Until this runs, dt is the empty table from the field initializer, so the handlers
            // that index its columns depend on Load having happened.
            this.dt = this.CreateHeadTable();
        }

        private bool ReadTxt(string path, string remotePath)
        {
            bool loaded;
            StreamReader reader = null;
            try
            {
                string str;
                // Encoding.Default is the system's ANSI code page, so the text is decoded with the
                // PC's locale setting.
                reader = new StreamReader(path, Encoding.Default);
                str = reader.ReadLine();
                // dt is cleared only when the first line has content. An empty file, or one that
                // starts with a blank line, leaves the earlier rows in place.
                if ((str != "") && (str != null))
                {
                    this.dt.Clear();
                }
                // Reading stops at end of file or at the first empty line, so any lines after a
                // blank one are ignored.
                for (; (str != "") && (str != null); str = reader.ReadLine())
                {
                    // Each line must look like "asset|time". A line with no '|' throws on
                    // fields[1], and the catch closes the file, drops the rows added before
                    // that line and returns false.
                    string[] fields = str.Split('|');
                    DataRow row = this.dt.NewRow();
                    // Only the first two fields are used: "A1|t1|x" gives asset A1 and time t1,
                    // and the rest is dropped.
                    row["资产编号"] = fields[0].ToString();
                    row["报废时间"] = fields[1].ToString();
                    this.dt.Rows.Add(row);
                }
                reader.Close();
                // The count includes any rows left from before, so the result is true whenever dt
                // holds rows at this point.
                if (this.dt.Rows.Count == 0)
                {
                    MsgBox.Warn("不存在报废记录!");
                    loaded = false;
                }
                else
                {
                    loaded = true;
                }
            }
            catch (Exception exception)
            {
                if (reader != null)
                {
                    reader.Close();
                }
                this.dt.Clear();
                MsgBox.Warn(exception.Message);
                loaded = false;
            }
            return loaded;
        }

        /// <summary>
        /// Declares entry points in a native library called through P/Invoke, with strings
        /// marshalled as ANSI by default. SR_ReceiveFile's success flag decides whether ReadTxt
        /// runs.
        /// </summary>
        public class JCSendReceive
        {
            [DllImport("JCSendReceive.dll")]
            public static extern bool SR_ReceiveFile(string lpPDAFileName, string lpPCFileName, int nPrompt1, int nPrompt2);
            [DllImport("JCSendReceive.dll")]
            public static extern int SR_GetLastError();
            [DllImport("JCSendReceive.dll")]
            public static extern bool SR_SendFile(string lpPCFileName, string lpPDAFileName, int nPrompt1, int nPrompt2);
        }
    }
}
