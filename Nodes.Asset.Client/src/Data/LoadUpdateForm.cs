/*
 * Fetches a change-record text file from a handheld data collector through a native DLL, loads its
 * lines into the DataTable dt, and shows them in the grid. From there the user can insert the
 * shown records into the database, delete them again, or export them to an Excel file. dt gets its
 * schema in the Load handler and every later step works on it, so LoadUpdateForm_Load must run
 * before any button. Update and rollback walk the grid's rows, while export walks dt's rows.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Nodes.Asset.Dal;
using Nodes.Common.Util;

namespace Nodes.Asset.Client.Data
{
	public class LoadUpdateForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
	{
        /// <summary>
        /// Load replaces this with the table from CreateHeadTable. That one instance is then kept,
        /// so the grid's binding to it lasts across later reads.
        /// </summary>
        DataTable dt = new DataTable();
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox btnUpdate;
        private System.Windows.Forms.GroupBox groupBox2;
        private Nodes.Common.Controls.NumberDataGridView gridResults;
        private DataGridViewTextBoxColumn 资产编号;
        private DataGridViewTextBoxColumn 使用部门;
        private DataGridViewTextBoxColumn 经济用途;
        private DataGridViewTextBoxColumn 资产原值;
        private DataGridViewTextBoxColumn 累计折旧;
        private DataGridViewTextBoxColumn 资产净值;
        private DataGridViewTextBoxColumn 变更时间;
        private FolderBrowserDialog folderBrowserDialog1;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle buttonWithStyle1;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnUpdates;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle buttonWithStyle2;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnRollBack;
        public LoadUpdateForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if (components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose( disposing );
		}

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnUpdate = new System.Windows.Forms.GroupBox();
            this.btnRollBack = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.buttonWithStyle1 = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.btnUpdates = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.buttonWithStyle2 = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.gridResults = new Nodes.Common.Controls.NumberDataGridView();
            this.资产编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.使用部门 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.经济用途 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.资产原值 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.累计折旧 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.资产净值 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.变更时间 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.btnUpdate.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridResults)).BeginInit();
            this.SuspendLayout();
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdate.Controls.Add(this.btnRollBack);
            this.btnUpdate.Controls.Add(this.buttonWithStyle1);
            this.btnUpdate.Controls.Add(this.btnUpdates);
            this.btnUpdate.Controls.Add(this.buttonWithStyle2);
            this.btnUpdate.Location = new System.Drawing.Point(0, 2);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(879, 70);
            this.btnUpdate.TabIndex = 1;
            this.btnUpdate.TabStop = false;
            // 
            // btnRollBack
            // 
            this.btnRollBack.AlwaysDrawBorder = true;
            this.btnRollBack.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRollBack.Location = new System.Drawing.Point(296, 18);
            this.btnRollBack.Name = "btnRollBack";
            this.btnRollBack.Size = new System.Drawing.Size(120, 34);
            this.btnRollBack.TabIndex = 24;
            this.btnRollBack.Text = "撤销";
            this.btnRollBack.Click += new System.EventHandler(this.btnRollBack_Click);
            // 
            // buttonWithStyle1
            // 
            this.buttonWithStyle1.AlwaysDrawBorder = true;
            this.buttonWithStyle1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonWithStyle1.Location = new System.Drawing.Point(433, 18);
            this.buttonWithStyle1.Name = "buttonWithStyle1";
            this.buttonWithStyle1.Size = new System.Drawing.Size(120, 34);
            this.buttonWithStyle1.TabIndex = 22;
            this.buttonWithStyle1.Text = "导出至Excel";
            this.buttonWithStyle1.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnUpdates
            // 
            this.btnUpdates.AlwaysDrawBorder = true;
            this.btnUpdates.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUpdates.Location = new System.Drawing.Point(161, 18);
            this.btnUpdates.Name = "btnUpdates";
            this.btnUpdates.Size = new System.Drawing.Size(120, 34);
            this.btnUpdates.TabIndex = 21;
            this.btnUpdates.Text = "更新至数据库";
            this.btnUpdates.Click += new System.EventHandler(this.btnUpdates_Click);
            // 
            // buttonWithStyle2
            // 
            this.buttonWithStyle2.AlwaysDrawBorder = true;
            this.buttonWithStyle2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonWithStyle2.Location = new System.Drawing.Point(24, 18);
            this.buttonWithStyle2.Name = "buttonWithStyle2";
            this.buttonWithStyle2.Size = new System.Drawing.Size(120, 34);
            this.buttonWithStyle2.TabIndex = 20;
            this.buttonWithStyle2.Text = "获取变更记录";
            this.buttonWithStyle2.Click += new System.EventHandler(this.btnUpLoad_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.gridResults);
            this.groupBox2.Location = new System.Drawing.Point(0, 74);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(879, 397);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            // 
            // gridResults
            // 
            this.gridResults.AllowUserToAddRows = false;
            this.gridResults.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridResults.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridResults.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridResults.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridResults.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.资产编号,
            this.使用部门,
            this.经济用途,
            this.资产原值,
            this.累计折旧,
            this.资产净值,
            this.变更时间});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridResults.DefaultCellStyle = dataGridViewCellStyle3;
            this.gridResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridResults.EnableHeadersVisualStyles = false;
            this.gridResults.Location = new System.Drawing.Point(3, 17);
            this.gridResults.MultiSelect = false;
            this.gridResults.Name = "gridResults";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Blue;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridResults.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Blue;
            this.gridResults.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.gridResults.RowTemplate.Height = 23;
            this.gridResults.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridResults.Size = new System.Drawing.Size(873, 377);
            this.gridResults.TabIndex = 16;
            // 
            // 资产编号
            // 
            this.资产编号.DataPropertyName = "资产编号";
            this.资产编号.HeaderText = "资产编号";
            this.资产编号.Name = "资产编号";
            this.资产编号.ReadOnly = true;
            this.资产编号.Width = 120;
            // 
            // 使用部门
            // 
            this.使用部门.DataPropertyName = "使用部门";
            this.使用部门.HeaderText = "使用部门";
            this.使用部门.Name = "使用部门";
            // 
            // 经济用途
            // 
            this.经济用途.DataPropertyName = "经济用途";
            this.经济用途.HeaderText = "经济用途";
            this.经济用途.Name = "经济用途";
            this.经济用途.Width = 110;
            // 
            // 资产原值
            // 
            this.资产原值.DataPropertyName = "资产原值";
            this.资产原值.HeaderText = "资产原值";
            this.资产原值.Name = "资产原值";
            this.资产原值.ReadOnly = true;
            // 
            // 累计折旧
            // 
            this.累计折旧.DataPropertyName = "累计折旧";
            this.累计折旧.HeaderText = "累计折旧";
            this.累计折旧.Name = "累计折旧";
            // 
            // 资产净值
            // 
            this.资产净值.DataPropertyName = "资产净值";
            this.资产净值.HeaderText = "资产净值";
            this.资产净值.Name = "资产净值";
            this.资产净值.ReadOnly = true;
            // 
            // 变更时间
            // 
            this.变更时间.DataPropertyName = "变更时间";
            this.变更时间.HeaderText = "变更时间";
            this.变更时间.Name = "变更时间";
            // 
            // LoadUpdateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(881, 476);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnUpdate);
            this.Name = "LoadUpdateForm";
            this.Text = "上传变更记录";
            this.Load += new System.EventHandler(this.LoadUpdateForm_Load);
            this.btnUpdate.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridResults)).EndInit();
            this.ResumeLayout(false);

        }

        private void LoadUpdateForm_Load(object sender, System.EventArgs e)
        {
            dt = CreateHeadTable();
        }

        /// <summary>
        /// Builds the empty schema with ten string columns. ReadTxt fills seven of them, the same
        /// seven the grid shows, so 部别属性, 成本中心 and 生产设备 stay DBNull.
        /// </summary>
        private DataTable CreateHeadTable()
        {
            DataTable dtable = new DataTable();
            DataColumn dc;
            dc = new DataColumn("资产编号", typeof(string));
            dtable.Columns.Add(dc);
            dc = new DataColumn("使用部门", typeof(string));
            dtable.Columns.Add(dc);
            dc = new DataColumn("部别属性", typeof(string));
            dtable.Columns.Add(dc);
            dc = new DataColumn("经济用途", typeof(string));
            dtable.Columns.Add(dc);
            dc = new DataColumn("资产原值", typeof(string));
            dtable.Columns.Add(dc);
            dc = new DataColumn("累计折旧", typeof(string));
            dtable.Columns.Add(dc);
            dc = new DataColumn("资产净值", typeof(string));
            dtable.Columns.Add(dc);
            dc = new DataColumn("成本中心", typeof(string));
            dtable.Columns.Add(dc);
            dc = new DataColumn("生产设备", typeof(string));
            dtable.Columns.Add(dc);
            // dc is left pointing at the 变更时间 column, and the key below reuses it.
            dc = new DataColumn("变更时间", typeof(string));
            dtable.Columns.Add(dc);
            // 资产编号 + 变更时间 is the primary key. A second line in one file with the same pair
            // makes Rows.Add throw, ReadTxt returns false, and the grid is not rebound.
            dtable.PrimaryKey = new DataColumn[] { dtable.Columns["资产编号"], dc };
            return dtable;
        }

        /// <summary>
        /// Declares exports of the native JCSendReceive.dll, called through P/Invoke. The caller in
        /// this form treats a false result as a failed transfer.
        /// </summary>
        public class JCSendReceive
        {
            /// <summary>
            /// SR_SendFile takes the PC path first and the device path second; SR_ReceiveFile takes
            /// them the other way round.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("JCSendReceive.dll", EntryPoint = "SR_SendFile")]
            public static extern bool SR_SendFile(
            string lpPCFileName,
            string lpPDAFileName,
            int nPrompt1,
            int nPrompt2);
            [System.Runtime.InteropServices.DllImport("JCSendReceive.dll", EntryPoint = "SR_ReceiveFile")]
            public static extern bool SR_ReceiveFile(
                string lpPDAFileName,
                string lpPCFileName,
                int nPrompt1,
                int nPrompt2);
            [System.Runtime.InteropServices.DllImport("JCSendReceive.dll", EntryPoint = "SR_GetLastError")]
            public static extern int SR_GetLastError();
        }
        /// <summary>
        /// The transfer runs only when the user answers Yes to the connection prompt. Any
        /// exception, including one from loading the DLL, is shown as a warning.
        /// </summary>
        private void btnUpLoad_Click(object sender, System.EventArgs e)
        {
            try
            {
                bool loaded = false;
                if (MsgBox.Ask("请确保数据采集器与PC机连接上？") == DialogResult.Yes)
                {
                    // remotePath is the file on the collector and localPath is the local copy in
                    // the program folder.
                    string remotePath = "\\Application\\资产数据\\" + "变更记录.txt";
                    string localPath = Application.StartupPath + "\\变更记录.txt";
                    // A failed transfer stops here, so an old or emptied local copy is not read.
                    if (!JCSendReceive.SR_ReceiveFile(remotePath,localPath, 0, 0)) { MsgBox.OK("下载失败!"); return; }
                    // ReadTxt returns false both for a file with no lines and after a parse error.
                    // In both cases the grid keeps its current binding.
                    loaded =ReadTxt(localPath, remotePath);
                    if (!loaded) { return; }
                    // Binding happens only after a read that added at least one row.
                    this.gridResults.DataSource = dt;
                }
            }
            catch (Exception ex)
            {
                MsgBox.Warn(ex.Message);
            }
        }

        /// <summary>
        /// Parses the local copy into dt line by line and then truncates the file. It returns true
        /// only if at least one row was added.
        /// </summary>
        private bool ReadTxt(string path,string remotePath)
        {
                StreamReader objReader = null;
                try
                {
                    // Encoding.Default decodes the file with the machine's ANSI code page.
                    objReader = new StreamReader(path, System.Text.Encoding.Default);
                    string sLine = objReader.ReadLine();
                    bool isOk = false;
                    // Old rows are dropped only when the new file has a first line. An empty file
                    // leaves the previous records in dt and in the grid.
                    if (sLine != "" && sLine != null && dt.Rows.Count > 0)
                    {
                        dt.Clear();
                        this.gridResults.Rows.Clear();
                    }
                    // Reading stops at end of file or at the first empty line, so anything after a
                    // blank line is ignored.
                    while (sLine != "" && sLine != null)
                    {
                        // A line needs at least seven '|'-separated fields in grid order, e.g.
                        // "A1|D1|U1|1000|200|800|T1". Fewer fields throw IndexOutOfRangeException,
                        // which the catch below reports after closing the file and dropping the
                        // rows read so far.
                        string[] fields = sLine.Split('|'); 
                        DataRow dr;
                        dr = dt.NewRow();
                        dr["资产编号"] = fields[0].ToString();
                        dr["使用部门"] = fields[1].ToString();
                        dr["经济用途"] = fields[2].ToString();
                        dr["资产原值"] = fields[3].ToString();
                        dr["累计折旧"] = fields[4].ToString();
                        dr["资产净值"] = fields[5].ToString();
                        dr["变更时间"] = fields[6].ToString();
                        dt.Rows.Add(dr);
                        isOk = true;
                        sLine = objReader.ReadLine();
                    }
                    // After a full read the local file is overwritten with nothing. A later read
                    // of the same path therefore finds no lines unless a new transfer has replaced
                    // it.
                    objReader.Close();
                    StreamWriter objWriter = new StreamWriter(path,false, System.Text.Encoding.Default);
                    objWriter.Write("");
                    objWriter.Close();
                    return isOk;
                }
                catch (System.Exception ex)
                {
                    // The reader is closed before the message is shown. dt.Clear also empties the
                    // grid once the grid is bound to dt.
                    if (objReader != null) objReader.Close();
                    dt.Clear();
                    MsgBox.Warn(ex.Message);
                    return false;
                }
        }

        /// <summary>
        /// Inserts the grid rows through BGJLDal in two passes: the first checks each record
        /// against the database, the second inserts them.
        /// </summary>
        private void btnUpdates_Click(object sender, System.EventArgs e)
        {
            // An empty dt means nothing has been read yet, or the last read failed and was
            // cleared.
            if (dt.Rows.Count <= 0)
            {
                MsgBox.Warn("没有要添加的记录!");
                return;
            }
            // Every grid row is looked up first, so one record already in the database stops the
            // update before anything is inserted.
            foreach (DataGridViewRow row in this.gridResults.Rows)
            {
                BGJLDal Dal = new BGJLDal();
                DataTable vtable = Dal.BGJLData(row.Cells["资产编号"].Value.ToString(), row.Cells["变更时间"].Value.ToString());
                if (vtable.Rows.Count > 0)
                {
                    MsgBox.Warn("资产编号" + row.Cells["资产编号"].Value.ToString() + "变更记录已存在!");
                    return;
                }
            }
            // isok becomes true after the first Insert call returns, so "更新失败" appears only when
            // the grid has no rows. An exception from Insert is not caught in this method.
            bool isok = false;
            foreach (DataGridViewRow row in this.gridResults.Rows)
            {
                // cols is the seven values in the order passed to Dal.Insert. DBNull becomes ''
                // and null throws.
                string[] cols = { row.Cells["资产编号"].Value.ToString(), row.Cells["使用部门"].Value.ToString(),
                    row.Cells["经济用途"].Value.ToString(), row.Cells["资产原值"].Value.ToString(), row.Cells["累计折旧"].Value.ToString(),
                    row.Cells["资产净值"].Value.ToString(), row.Cells["变更时间"].Value.ToString() };
                new BGJLDal().Insert(cols);
                isok = true;
            }
            
            if (!isok)
            {
                MsgBox.Err("更新失败!");
                return;
            }
            MsgBox.OK("更新成功!");
        }

        /// <summary>
        /// Exports dt's rows, not the grid's, to a timestamped .xls file in a folder the user
        /// picks.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                {
                    string excelname = "";
                    string path = folderBrowserDialog1.SelectedPath;
                    // A three-character path is a drive root such as "C:\", which already ends in
                    // a backslash; any other folder needs one added.
                    if (path.Length == 3)
                        excelname = path + "变更纪录" + DateTime.Now.ToString("yyyy-MM-dd#HH-mm-ss") + ".xls";
                    else
                        excelname = path + "\\变更纪录" + DateTime.Now.ToString("yyyy-MM-dd#HH-mm-ss") + ".xls";
                    // The name uses year-month-day, then '#', then hours-minutes-seconds, so the
                    // same name can only come up within one second.
                    if (System.IO.File.Exists(excelname))
                    {
                        MessageBox.Show("变更纪录" + DateTime.Now.ToString("yyyy-MM-dd#HH-mm-ss") + "文件已存在!请检查。。");
                        return;
                    }
                    if (dt.Rows.Count > 0)
                    {
                        int count = dt.Rows.Count;
                        ExcelWriter excelWriter = new ExcelWriter();
                        excelWriter.CreateFile(excelname, "sheet1");
                        // Row 0 holds the headers and rows 1 to count hold the data. Only the
                        // first seven of the ten columns are filled and the rest stay null; for
                        // example, 2 records give a 3 by 10 array.
                        object[,] values = new object[count + 1, 10];
                        values[0, 0] = "资产编号";
                        values[0, 1] = "使用部门";
                        values[0, 2] = "经济用途";
                        values[0, 3] = "资产原值";
                        values[0, 4] = "累计折旧";
                        values[0, 5] = "资产净值";
                        values[0, 6] = "变更时间";
                        int p = 1;
                        foreach (DataRow dr in dt.Rows)
                        {
                            values[p, 0] = dr["资产编号"];
                            values[p, 1] = dr["使用部门"];
                            values[p, 2] = dr["经济用途"];
                            values[p, 3] = dr["资产原值"];
                            values[p, 4] = dr["累计折旧"];
                            values[p, 5] = dr["资产净值"];
                            values[p, 6] = dr["变更时间"];
                            p++;
                        }
                        // The range starts at (1,1) and spans count+1 rows and 10 columns, the
                        // same shape as values; for 2 records that is rows 1 to 3.
                        excelWriter.SetValueWithRange(1, 1, count + 1, 10, values);
                        excelWriter.SaveExcel();//导出excel
                        MsgBox.OK("导出成功！");
                    }
                    else
                        MsgBox.Warn("没有记录!");
                }
            

            }
        }

        /// <summary>
        /// Deletes the shown records from the database, but only when every one of them is found
        /// there first.
        /// </summary>
        private void btnRollBack_Click(object sender, EventArgs e)
        {
            //判断是否有要撤销的记录
            foreach (DataGridViewRow row in this.gridResults.Rows)
            {
                BGJLDal Dal = new BGJLDal();
                DataTable vtable = Dal.BGJLData(row.Cells["资产编号"].Value.ToString(), row.Cells["变更时间"].Value.ToString());
                if (vtable.Rows.Count <= 0)
                {
                    MsgBox.Warn("资产编号" + row.Cells["资产编号"].Value.ToString() + "变更记录未更新，不能撤销!");
                    return ;
                }
            }
            //撤销
            bool isok = false;
            // Rows are deleted in grid order. The loop stops at the first delete that removes
            // nothing, and the rows deleted before it stay deleted.
            foreach (DataGridViewRow row in this.gridResults.Rows)
            {
                BGJLDal Dal = new BGJLDal();
                int result = 0;
                result = Dal.Delete(row.Cells["资产编号"].Value.ToString(), row.Cells["变更时间"].Value.ToString());
                // A delete that removes no row is a failure.
                isok = result > 0;
                if (!isok)
                {
                    MsgBox.Err("撤销失败!");
                    return;
                }
            }
            // With an empty grid neither loop runs, isok stays false, and no message appears.
            if (isok)
                MsgBox.OK("撤销成功!");
        }
	}
}
