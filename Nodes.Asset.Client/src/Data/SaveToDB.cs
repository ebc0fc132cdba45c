/*
 * Lets the user pick a folder and tick which base-data sets to load, then reads each ticked set on
 * a background worker and writes it to the database. Most sets come from a pipe-delimited text
 * file read by ReadToDataTable; 资产卡片 comes from the first sheet of an .xls workbook read by
 * ExcelToDS. Each file is parsed into an empty DataTable from CreateDBTable and passed to the
 * matching InsertDB method. btnBrowse_Click sets folderPath, the checkbox handlers keep ckcount in
 * step with the ticked items, and btnOK_Click starts nothing until both are set. The worker writes
 * a status text into strMsg before each ReportProgress, and workerImport_ProgressChanged copies it
 * onto lblStatus on the UI thread.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using Nodes.Asset.Dal;
using Nodes.Common.Util;
using Nodes.Common.Controls;

namespace Nodes.Asset.Client.Data
{
    /// <summary>
    /// Shown centred on its parent with no icon or taskbar entry, and all import state lives in the
    /// three fields below plus the checkbox states.
    /// </summary>
    public class SaveToDB : DotNetMagicForm
    {
        /// <summary>
        /// Signature used to marshal a status string to BeginUpdate through lblStatus.Invoke from
        /// the worker thread's error path.
        /// </summary>
        private delegate void UpdateStatus(string status);
        /// <summary>
        /// Folder holding the data files; each set's file name is built by appending a separator,
        /// the set's name and an extension to it.
        /// </summary>
        private string folderPath = "";
        /// <summary>
        /// Number of ticked item boxes, changed one click at a time by ckItem_Click and reset to 0
        /// or 10 by GetCheck; btnOK_Click refuses to start while it is 0. Example: tick three
        /// items, untick one, and it holds 2.
        /// </summary>
        private int ckcount;
        /// <summary>
        /// Status text shared between threads: the worker assigns it just before each
        /// ReportProgress and workerImport_ProgressChanged reads it on the UI thread.
        /// </summary>
        string strMsg = string.Empty;
        public SaveToDB()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        #region Disposen
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnBrowse = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.loadingCircle1 = new Nodes.Common.Controls.LoadingCircle();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.ckzclb = new System.Windows.Forms.CheckBox();
            this.ckzcly = new System.Windows.Forms.CheckBox();
            this.ckzckp = new System.Windows.Forms.CheckBox();
            this.ckjszt = new System.Windows.Forms.CheckBox();
            this.btnOK = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.cksybm = new System.Windows.Forms.CheckBox();
            this.ckjjyt = new System.Windows.Forms.CheckBox();
            this.cksyqk = new System.Windows.Forms.CheckBox();
            this.ckwxjg = new System.Windows.Forms.CheckBox();
            this.ckwxfs = new System.Windows.Forms.CheckBox();
            this.workerImport = new System.ComponentModel.BackgroundWorker();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.ckbcqgs = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ckbcqgs);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnBrowse);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.lblStatus);
            this.groupBox1.Controls.Add(this.loadingCircle1);
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Controls.Add(this.ckzclb);
            this.groupBox1.Controls.Add(this.ckzcly);
            this.groupBox1.Controls.Add(this.ckzckp);
            this.groupBox1.Controls.Add(this.ckjszt);
            this.groupBox1.Controls.Add(this.btnOK);
            this.groupBox1.Controls.Add(this.cksybm);
            this.groupBox1.Controls.Add(this.ckjjyt);
            this.groupBox1.Controls.Add(this.cksyqk);
            this.groupBox1.Controls.Add(this.ckwxjg);
            this.groupBox1.Controls.Add(this.ckwxfs);
            this.groupBox1.Location = new System.Drawing.Point(23, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(528, 347);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "导入数据到数据库中";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label1.Location = new System.Drawing.Point(178, 59);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(185, 12);
            this.label1.TabIndex = 14;
            this.label1.Text = "请选择基础数据文件所在文件夹：";
            // 
            // btnBrowse
            // 
            this.btnBrowse.AlwaysDrawBorder = true;
            this.btnBrowse.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBrowse.Location = new System.Drawing.Point(439, 79);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(57, 21);
            this.btnBrowse.TabIndex = 20;
            this.btnBrowse.Text = "浏览...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.White;
            this.textBox1.Location = new System.Drawing.Point(180, 79);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(253, 21);
            this.textBox1.TabIndex = 19;
            // 
            // lblStatus
            // 
            this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblStatus.AutoSize = true;
            this.lblStatus.ForeColor = System.Drawing.Color.DarkOrange;
            this.lblStatus.Location = new System.Drawing.Point(178, 310);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 12);
            this.lblStatus.TabIndex = 18;
            // 
            // loadingCircle1
            // 
            this.loadingCircle1.Active = false;
            this.loadingCircle1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.loadingCircle1.BackColor = System.Drawing.Color.Transparent;
            this.loadingCircle1.Color = System.Drawing.Color.DarkOrange;
            this.loadingCircle1.InnerCircleRadius = 6;
            this.loadingCircle1.Location = new System.Drawing.Point(123, 305);
            this.loadingCircle1.Name = "loadingCircle1";
            this.loadingCircle1.NumberSpoke = 9;
            this.loadingCircle1.OuterCircleRadius = 7;
            this.loadingCircle1.RotationSpeed = 100;
            this.loadingCircle1.Size = new System.Drawing.Size(48, 18);
            this.loadingCircle1.SpokeThickness = 4;
            this.loadingCircle1.StylePreset = Nodes.Common.Controls.LoadingCircle.StylePresets.MacOSX;
            this.loadingCircle1.TabIndex = 17;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBox1.Location = new System.Drawing.Point(30, 81);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(66, 23);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "全选";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // ckzclb
            // 
            this.ckzclb.AutoSize = true;
            this.ckzclb.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckzclb.Location = new System.Drawing.Point(280, 198);
            this.ckzclb.Name = "ckzclb";
            this.ckzclb.Size = new System.Drawing.Size(104, 23);
            this.ckzclb.TabIndex = 9;
            this.ckzclb.Text = "资产类别";
            this.ckzclb.UseVisualStyleBackColor = true;
            this.ckzclb.Click += new System.EventHandler(this.ckItem_Click);
            // 
            // ckzcly
            // 
            this.ckzcly.AutoSize = true;
            this.ckzcly.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckzcly.Location = new System.Drawing.Point(154, 198);
            this.ckzcly.Name = "ckzcly";
            this.ckzcly.Size = new System.Drawing.Size(104, 23);
            this.ckzcly.TabIndex = 8;
            this.ckzcly.Text = "资产来源";
            this.ckzcly.UseVisualStyleBackColor = true;
            this.ckzcly.Click += new System.EventHandler(this.ckItem_Click);
            // 
            // ckzckp
            // 
            this.ckzckp.AutoSize = true;
            this.ckzckp.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckzckp.Location = new System.Drawing.Point(407, 198);
            this.ckzckp.Name = "ckzckp";
            this.ckzckp.Size = new System.Drawing.Size(104, 23);
            this.ckzckp.TabIndex = 7;
            this.ckzckp.Text = "资产卡片";
            this.ckzckp.UseVisualStyleBackColor = true;
            this.ckzckp.Click += new System.EventHandler(this.ckItem_Click);
            // 
            // ckjszt
            // 
            this.ckjszt.AutoSize = true;
            this.ckjszt.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckjszt.Location = new System.Drawing.Point(31, 118);
            this.ckjszt.Name = "ckjszt";
            this.ckjszt.Size = new System.Drawing.Size(104, 23);
            this.ckjszt.TabIndex = 0;
            this.ckjszt.Text = "技术状态";
            this.ckjszt.UseVisualStyleBackColor = true;
            this.ckjszt.Click += new System.EventHandler(this.ckItem_Click);
            // 
            // btnOK
            // 
            this.btnOK.AlwaysDrawBorder = true;
            this.btnOK.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Location = new System.Drawing.Point(202, 252);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(107, 43);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "更新数据库";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cksybm
            // 
            this.cksybm.AutoSize = true;
            this.cksybm.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cksybm.Location = new System.Drawing.Point(280, 118);
            this.cksybm.Name = "cksybm";
            this.cksybm.Size = new System.Drawing.Size(104, 23);
            this.cksybm.TabIndex = 1;
            this.cksybm.Text = "使用部门";
            this.cksybm.UseVisualStyleBackColor = true;
            this.cksybm.Click += new System.EventHandler(this.ckItem_Click);
            // 
            // ckjjyt
            // 
            this.ckjjyt.AutoSize = true;
            this.ckjjyt.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckjjyt.Location = new System.Drawing.Point(154, 118);
            this.ckjjyt.Name = "ckjjyt";
            this.ckjjyt.Size = new System.Drawing.Size(104, 23);
            this.ckjjyt.TabIndex = 5;
            this.ckjjyt.Text = "经济用途";
            this.ckjjyt.UseVisualStyleBackColor = true;
            this.ckjjyt.Click += new System.EventHandler(this.ckItem_Click);
            // 
            // cksyqk
            // 
            this.cksyqk.AutoSize = true;
            this.cksyqk.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cksyqk.Location = new System.Drawing.Point(31, 158);
            this.cksyqk.Name = "cksyqk";
            this.cksyqk.Size = new System.Drawing.Size(104, 23);
            this.cksyqk.TabIndex = 2;
            this.cksyqk.Text = "使用情况";
            this.cksyqk.UseVisualStyleBackColor = true;
            this.cksyqk.Click += new System.EventHandler(this.ckItem_Click);
            // 
            // ckwxjg
            // 
            this.ckwxjg.AutoSize = true;
            this.ckwxjg.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckwxjg.Location = new System.Drawing.Point(280, 158);
            this.ckwxjg.Name = "ckwxjg";
            this.ckwxjg.Size = new System.Drawing.Size(104, 23);
            this.ckwxjg.TabIndex = 4;
            this.ckwxjg.Text = "维修结果";
            this.ckwxjg.UseVisualStyleBackColor = true;
            this.ckwxjg.Click += new System.EventHandler(this.ckItem_Click);
            // 
            // ckwxfs
            // 
            this.ckwxfs.AutoSize = true;
            this.ckwxfs.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckwxfs.Location = new System.Drawing.Point(154, 158);
            this.ckwxfs.Name = "ckwxfs";
            this.ckwxfs.Size = new System.Drawing.Size(104, 23);
            this.ckwxfs.TabIndex = 3;
            this.ckwxfs.Text = "维修方式";
            this.ckwxfs.UseVisualStyleBackColor = true;
            this.ckwxfs.Click += new System.EventHandler(this.ckItem_Click);
            // 
            // workerImport
            // 
            this.workerImport.WorkerReportsProgress = true;
            this.workerImport.DoWork += new System.ComponentModel.DoWorkEventHandler(this.workerImport_DoWork);
            this.workerImport.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.workerImport_RunWorkerCompleted);
            this.workerImport.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.workerImport_ProgressChanged);
            // 
            // ckbcqgs
            // 
            this.ckbcqgs.AutoSize = true;
            this.ckbcqgs.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbcqgs.Location = new System.Drawing.Point(30, 198);
            this.ckbcqgs.Name = "ckbcqgs";
            this.ckbcqgs.Size = new System.Drawing.Size(104, 23);
            this.ckbcqgs.TabIndex = 24;
            this.ckbcqgs.Text = "产权归属";
            this.ckbcqgs.UseVisualStyleBackColor = true;
            this.ckbcqgs.Click += new System.EventHandler(this.ckItem_Click);
            // 
            // SaveToDB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(563, 383);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.Name = "SaveToDB";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "导入数据库";
            this.Load += new System.EventHandler(this.SaveToDB_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox ckjszt;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnOK;
        private System.Windows.Forms.CheckBox cksybm;
        private System.Windows.Forms.CheckBox ckjjyt;
        private System.Windows.Forms.CheckBox cksyqk;
        private System.Windows.Forms.CheckBox ckwxjg;
        private System.Windows.Forms.CheckBox ckwxfs;
        private System.Windows.Forms.CheckBox ckzclb;
        private System.Windows.Forms.CheckBox ckzcly;
        private System.Windows.Forms.CheckBox ckzckp;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.ComponentModel.BackgroundWorker workerImport;
        private System.Windows.Forms.Label lblStatus;
        private Nodes.Common.Controls.LoadingCircle loadingCircle1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnBrowse;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox ckbcqgs;
        #endregion

        /// <summary>
        /// Checks the folder and the selection, then starts workerImport and returns at once;
        /// reading, inserting and status updates all happen in the worker's handlers.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // folderPath stays empty until a folder is picked with btnBrowse, since textBox1 is
                // read-only.
                if (this.folderPath == "")
                {
                    MsgBox.Warn("请先选择基础数据文件所在路径!");
                    return;
                }
                if (this.ckcount == 0)
                {
                    MsgBox.Warn("请选择要导入的基础数据!");
                    return;
                }
                // Lets pending UI messages be processed before the worker starts.
                Application.DoEvents();
                // RunWorkerAsync throws InvalidOperationException while a previous import is still
                // running, and the catch below shows that message instead of starting a second
                // run.
                this.workerImport.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                MsgBox.Warn(ex.Message);
                return;
            }
            finally
            {
                // Runs on every exit path, including the early returns, so the default cursor is
                // restored.
                Cursor.Current = Cursors.Default;
            }
        }

        //读技术状态，家家用途，使用部门，说用情况，维修方式，维修结果
        private void ReadToDataTable(string filename, DataTable dt, string type)
        {
            #region 技术状态
            if (type == "技术状态")
            {
                // Split replaces this array on every line, so its length sets no limit on the
                // fields read.
                string[] words = new string[2];

                // FileMode.Open throws if the file is missing; the exception reaches
                // workerImport_DoWork's catch and stops the remaining sets.
                FileStream fs = new FileStream(filename, FileMode.Open);

                StreamReader sr = new StreamReader(fs, Encoding.Default);

                string strLine;

                while ((strLine = sr.ReadLine()) != null)
                {
                    // A line with fewer than two fields, including a blank line (which splits to
                    // one empty string), makes words[1] throw IndexOutOfRangeException; fields
                    // after the second are ignored.
                    words = strLine.Split('|');

                    DataRow dr = dt.NewRow();

                    dr["技术状态编号"] = words[0];
                    dr["技术状态名称"] = words[1];

                    dt.Rows.Add(dr);
                }

                sr.Close();
                fs.Close();
            }

            #endregion
            else if (type == "经济用途")
            {
                string[] word = new string[2];

                FileStream fs = new FileStream(filename, FileMode.Open);

                StreamReader sr = new StreamReader(fs, Encoding.Default);

                string strLine;

                while ((strLine = sr.ReadLine()) != null)
                {
                    word = strLine.Split('|');

                    DataRow dr = dt.NewRow();

                    dr["经济用途编号"] = word[0];
                    dr["经济用途名称"] = word[1];

                    dt.Rows.Add(dr);
                }

                sr.Close();
                fs.Close();
            }
            else if (type == "使用部门")
            {
                // Every line must have at least four fields, in the order written below.
                string[] word = new string[4];

                FileStream fs = new FileStream(filename, FileMode.Open);

                StreamReader sr = new StreamReader(fs, Encoding.Default);

                string strLine;

                while ((strLine = sr.ReadLine()) != null)
                {
                    word = strLine.Split('|');

                    DataRow dr = dt.NewRow();

                    dr["部门编号"] = word[0];
                    dr["所属部门编号"] = word[1];
                    dr["部门名称"] = word[2];
                    dr["部门简称"] = word[3];

                    dt.Rows.Add(dr);
                }

                sr.Close();
                fs.Close();
            }

            else if (type == "产权归属")
            {
                string[] word = new string[2];

                FileStream fs = new FileStream(filename, FileMode.Open);

                StreamReader sr = new StreamReader(fs, Encoding.Default);

                string strLine;

                while ((strLine = sr.ReadLine()) != null)
                {
                    word = strLine.Split('|');

                    DataRow dr = dt.NewRow();

                    dr["产权归属编号"] = word[0];
                    dr["产权归属名称"] = word[1];

                    dt.Rows.Add(dr);
                }

                sr.Close();
                fs.Close();
            }

            else if (type == "使用情况")
            {
                string[] word = new string[2];

                FileStream fs = new FileStream(filename, FileMode.Open);

                StreamReader sr = new StreamReader(fs, Encoding.Default);

                string strLine;

                while ((strLine = sr.ReadLine()) != null)
                {
                    word = strLine.Split('|');

                    DataRow dr = dt.NewRow();

                    dr["使用情况编号"] = word[0];
                    dr["使用情况名称"] = word[1];

                    dt.Rows.Add(dr);
                }

                sr.Close();
                fs.Close();
            }

            else if (type == "维修方式")
            {
                string[] word = new string[2];

                FileStream fs = new FileStream(filename, FileMode.Open);

                StreamReader sr = new StreamReader(fs, Encoding.Default);

                string strLine;

                while ((strLine = sr.ReadLine()) != null)
                {
                    word = strLine.Split('|');

                    DataRow dr = dt.NewRow();

                    // This branch and the 维修结果 branch write to columns named Cod/cod and Nam
                    // rather than Chinese names. DataTable lookup by name falls back to a
                    // case-insensitive match, so the table passed in must define columns matching
                    // these names.
                    dr["Cod"] = word[0];
                    dr["Nam"] = word[1];

                    dt.Rows.Add(dr);
                }

                sr.Close();
                fs.Close();
            }

            else if (type == "维修结果")
            {
                string[] word = new string[2];

                FileStream fs = new FileStream(filename, FileMode.Open);

                StreamReader sr = new StreamReader(fs, Encoding.Default);

                string strLine;

                while ((strLine = sr.ReadLine()) != null)
                {
                    word = strLine.Split('|');

                    DataRow dr = dt.NewRow();

                    dr["cod"] = word[0];
                    dr["Nam"] = word[1];

                    dt.Rows.Add(dr);
                }

                sr.Close();
                fs.Close();
            }

            #region 资产卡片
            else if (type == "资产卡片")
            {
                //不适用。2013-04-09

                string[] words = new string[23];

                FileStream fs = new FileStream(filename, FileMode.Open);

                StreamReader sr = new StreamReader(fs, System.Text.Encoding.Default);

                string strLine;

                while ((strLine = sr.ReadLine()) != null)
                {
                    // Every field is assigned as a string, so the columns of dt must accept, or be
                    // able to convert, the text found in each position.
                    words = strLine.Split('|');

                    DataRow dr = dt.NewRow();

                    dr["资产编号"] = words[0];
                    dr["资产类别"] = words[1];
                    dr["类别名称"] = words[2];
                    dr["使用部门"] = words[3];
                    dr["部门名称"] = words[4];
                    dr["所在地点"] = words[5];
                    dr["地点名称"] = words[6];
                    dr["资产名称"] = words[7];
                    dr["规格型号"] = words[8];
                    dr["购置日期"] = words[9];
                    dr["计量单位"] = words[10];
                    dr["计量单位名称"] = words[11];
                    dr["资产数量"] = words[12];
                    dr["资产原值"] = words[13];
                    dr["累计折旧"] = words[14];
                    dr["资产净值"] = words[15];
                    dr["经济用途"] = words[16];
                    dr["使用情况"] = words[17];
                    dr["使用情况名称"] = words[18];
                    dr["产权归属"] = words[19];
                    dr["资产来源"] = words[20];
                    dr["技术状态"] = words[21];
                    dr["备注"] = words[22];

                    dt.Rows.Add(dr);
                }

                sr.Close();
                fs.Close();
            }

            #endregion

            else if (type == "资产来源")
            {
                string[] words = new string[2];

                FileStream fs = new FileStream(filename, FileMode.Open);

                StreamReader sr = new StreamReader(fs, System.Text.Encoding.Default);

                string strLine;

                while ((strLine = sr.ReadLine()) != null)
                {
                    words = strLine.Split('|');

                    DataRow dr = dt.NewRow();

                    dr["来源编号"] = words[0];
                    dr["来源名称"] = words[1];

                    dt.Rows.Add(dr);
                }

                sr.Close();
                fs.Close();
            }

            else if (type == "资产类别")
            {
                // Every line must have at least three fields; the two codes come before the name.
                string[] words = new string[3];
                FileStream fs = new FileStream(filename, FileMode.Open);
                StreamReader sr = new StreamReader(fs, System.Text.Encoding.Default);

                string strLine;

                while ((strLine = sr.ReadLine()) != null)
                {
                    words = strLine.Split('|');
                    DataRow dr = dt.NewRow();
                    //列数3
                    dr["类别编号"] = words[0];//类别编号
                    dr["所属类别编号"] = words[1];//所属类别编号
                    dr["类别名称"] = words[2];//类别名称

                    dt.Rows.Add(dr);
                }
                sr.Close();
                fs.Close();
            }
        }

        /// <summary>
        /// Raised for both user and code changes to the select-all box; it pushes the state to
        /// every item box through GetCheck and switches its own caption between 全选 and 取消全选.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            this.GetCheck(this.checkBox1.Checked);
            if (this.checkBox1.Checked)
            {
                this.checkBox1.Text = "取消全选";
                return;
            }
            this.checkBox1.Text = "全选";
        }

        /// <summary>
        /// 如果全选按钮状态改变了怎么办
        /// </summary>
        /// <param name="state"></param>
        private void GetCheck(bool state)
        {
            // Setting Checked from code raises no Click, so ckcount is set here instead of
            // through ckItem_Click.
            this.ckjjyt.Checked = (this.ckjszt.Checked = (this.cksybm.Checked = (this.cksyqk.Checked = (this.ckwxfs.Checked = (this.ckwxjg.Checked = (this.ckzckp.Checked = (this.ckzclb.Checked = (this.ckzcly.Checked = (this.ckbcqgs.Checked = state)))))))));
            // The chained assignment above touches all ten item boxes, so 10 here matches that
            // count; adding an item box means changing both the chain and this number. Example:
            // select all gives 10, then unticking two items through ckItem_Click leaves 8.
            if (state)
            {
                this.ckcount = 10;
                return;
            }
            this.ckcount = 0;
        }

        private void SaveToDB_Load(object sender, EventArgs e)
        {
        }

        //需注意工作表名与SQL语前后的方括弧。
        private DataTable ExcelToDS(string fileName, DataTable dts)
        {
            // The Jet 4.0 provider with Excel 8.0 reads .xls workbooks and runs only in 32-bit
            // processes. HDR=No treats the first sheet row as data, so the columns arrive with
            // generated names such as F1 and F2 and are renamed below.
            string connectStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" +
                                                                 fileName + ";" + "Extended Properties='Excel 8.0;HDR=No'";
            // The brackets allow sheet names containing spaces or a trailing $ to be used as table
            // names.
            string selectStr = "Select * FROM [{0}]";
            OleDbConnection objConn = null;
            OleDbDataAdapter objAdapter = null;
            DataTable sheetsName = null;
            ArrayList ArrTableName = new ArrayList();

            objConn = new OleDbConnection(connectStr);
            objConn.Open();

            // 得到EXCEL文件的工作薄，供DataTable命名 
            sheetsName = objConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,
                                                                                      new object[] { null, null, null, "TABLE" });

            // Keeps only the first table the schema lists and stops; the schema's order decides
            // which sheet that is, which need not be the first tab. If the workbook lists no
            // tables, ArrTableName stays empty and indexing [0] below throws.
            foreach (DataRow row in sheetsName.Rows)
            {
                ArrTableName.Add((string)row["TABLE_NAME"]);
                break;
            }
            objAdapter = new OleDbDataAdapter();
            // 只取得EXCEL文件内某个工作表的内容(如：只取得sheet1工作表)
            DataTable dt = new DataTable();
            objAdapter.SelectCommand = new OleDbCommand(string.Format(selectStr, ArrTableName[0]), objConn);
            try
            {
                objAdapter.Fill(dt);
                // Renames by position: column k of the sheet takes the name of column k of dts, so
                // the sheet's column order must match the template. A sheet with fewer columns
                // than dts throws, and extra sheet columns keep their generated names.
                for (int k = 0; k < dts.Columns.Count; k++)
                {
                    //重命名
                    dt.Columns[k].ColumnName = dts.Columns[k].ColumnName;
                }
            }
            catch
            {
                // The State check here and in finally keeps the connection from being closed twice
                // when an error is rethrown.
                if (objConn.State == ConnectionState.Open) objConn.Close();
                throw;
            }
            finally
            {
                if (objConn.State == ConnectionState.Open) objConn.Close();
            }
            // Returns the filled table, not dts; the template supplies only column names, so its
            // column types and constraints do not carry over.
            return dt;
        }
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            this.btnOK_Click(sender, e);
        }

        /// <summary>
        /// 读取数据文本
        /// </summary>
        private void workerImport_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a thread-pool thread. Each ticked set goes through the same steps: set
            // strMsg, raise progress and report it, build the path, create an empty template
            // table, fill it, and insert it. Sets run in the fixed order below whatever order they
            // were ticked in, and the first exception skips all later sets.
            try
            {
                int progress = 0;
                BackgroundWorker worker = sender as BackgroundWorker;
                CreateDBTable create = new CreateDBTable();
                InsertDB insert = new InsertDB();

                strMsg = "正在写入到服务器...";

                //报告状态
                progress = 0;
                // Progress values are plain step counts, not percentages: with all ten sets ticked
                // they run from 0 to 11, the extra one coming from the final report.
                worker.ReportProgress(progress);
                //创建技术状态表
                if (this.ckjszt.Checked)
                {
                    strMsg = "正在将技术状态写入到数据库中... ";
                    progress++;
                    worker.ReportProgress(progress);
                    string filename = folderPath + "\\" + "技术状态" + ".txt";
                    TechnStatusDal techn = new TechnStatusDal();
                    DataTable dt = create.CreateTechnStatusTable();
                    this.ReadToDataTable(filename, dt, "技术状态");
                    insert.Insertjszt(dt);
                }
                if (this.ckjjyt.Checked)//经济用途
                {
                    strMsg = "正在将经济用途写入到数据库中... ";
                    progress++;
                    worker.ReportProgress(progress);
                    string filename = this.folderPath + "\\" + "经济用途" + ".txt";
                    EcoPPSDal ecoPPS = new EcoPPSDal();
                    DataTable dt = create.CreateEcoPPSTable();
                    this.ReadToDataTable(filename, dt, "经济用途");
                    insert.InsertJJYT(dt);
                }
                if (this.cksybm.Checked)
                {
                    strMsg = "正在将使用部门写入到数据库中... ";
                    progress++;
                    worker.ReportProgress(progress);
                    string filename = this.folderPath + "\\" + "使用部门" + ".txt";
                    Departments departments = new Departments();
                    DataTable dt = create.CreateDepartmentsTable();
                    this.ReadToDataTable(filename, dt, "使用部门");
                    insert.InsertDep(dt);
                }
                if (this.cksyqk.Checked)
                {
                    strMsg = "正在将使用情况写入到数据库中... ";
                    progress++;
                    worker.ReportProgress(progress);
                    string filename = this.folderPath + "\\" + "使用情况" + ".txt";
                    UsageDal sayong = new UsageDal();
                    DataTable dt = create.CreateUsageTable();
                    this.ReadToDataTable(filename, dt, "使用情况");
                    insert.InsertSYQK(dt);
                }
                if (this.ckbcqgs.Checked)
                {
                    strMsg = "正在将产权归属写入到数据库中... ";
                    progress++;
                    worker.ReportProgress(progress);
                    string filename = this.folderPath + "\\" + "产权归属" + ".txt";
                    DataTable dt = create.CreateCQGYTable();
                    this.ReadToDataTable(filename, dt, "产权归属");
                    insert.InsertCQGY(dt);
                }
                if (this.ckwxfs.Checked)
                {
                    strMsg = "正在将维修方式写入到数据库中... ";
                    progress++;
                    worker.ReportProgress(progress);
                    string filename = this.folderPath + "\\" + "维修方式" + ".txt";
                    DataTable dt = create.CreateMainWayTable();
                    this.ReadToDataTable(filename, dt, "维修方式");
                    // Both maintenance sets use InsertWXFS; the string argument is the only
                    // difference between this call and the 维修结果 call.
                    insert.InsertWXFS(dt, "MainWay");
                }
                if (this.ckwxjg.Checked)
                {
                    strMsg = "正在将维修结果写入到数据库中... ";
                    progress++;
                    worker.ReportProgress(progress);
                    string filename = this.folderPath + "\\" + "维修结果" + ".txt";
                    DataTable dt = create.CreateMainResultTable();
                    this.ReadToDataTable(filename, dt, "维修结果");
                    insert.InsertWXFS(dt, "MainResult");
                }
                if (this.ckzckp.Checked)
                {
                    strMsg = "正在将资产卡片写入到数据库中... ";
                    progress++;
                    worker.ReportProgress(progress);
                    // Reads an .xls workbook instead of a text file; ExcelToDS returns a new table
                    // that replaces dtSource, which served only to supply column names.
                    string filename = this.folderPath + "\\" + "资产卡片" + ".xls";
                    DataTable dtSource = create.CreateAssetsNewTable();
                    dtSource = this.ExcelToDS(filename, dtSource);
                    insert.InsertZCKP(dtSource);
                }
                if (this.ckzcly.Checked)
                {
                    strMsg = "正在将资产来源写入到数据库中... ";
                    progress++;
                    worker.ReportProgress(progress);
                    string filename = this.folderPath + "\\" + "资产来源" + ".txt";
                    AssetSourceDAL source = new AssetSourceDAL();
                    DataTable dt = create.CreateAssetSourceTable();
                    this.ReadToDataTable(filename, dt, "资产来源");
                    insert.InsertZCLY(dt);
                }
                if (this.ckzclb.Checked)
                {
                    strMsg = "正在将资产类别写入到数据库中... ";
                    progress++;
                    worker.ReportProgress(progress);
                    string filename = this.folderPath + "\\" + "资产类别" + ".txt";
                    Categories categories = new Nodes.Asset.Dal.Categories();
                    DataTable dt = create.CreateCategoriesTable();
                    this.ReadToDataTable(filename, dt, "资产类别");
                    insert.InsertZCLB(dt);
                }
                strMsg = "执行完毕";
                progress++;
                worker.ReportProgress(progress);
                // Reached only after every ticked set has been read and inserted without an
                // exception.
                MsgBox.OK("基础数据已成功导入到数据库中");
            }
            catch (Exception err)
            {
                // Invoke runs BeginUpdate on the thread that owns lblStatus, and the error text
                // replaces the last progress message. The exception is handled here, so
                // RunWorkerCompleted receives no Error.
                lblStatus.Invoke(new UpdateStatus(BeginUpdate), new object[] { "导入过程中出现错误：“" + err.Message + "”。" });
            }
        }

        /// <summary>
        /// BackgroundWorker raises this on the thread that called RunWorkerAsync, so lblStatus can
        /// be set directly. It ignores e.ProgressPercentage and shows strMsg; because
        /// ReportProgress posts asynchronously, strMsg may already hold a later message, so a quick
        /// step can be skipped on screen.
        /// </summary>
        private void workerImport_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            lblStatus.Text = strMsg;
        }

        /// <summary>
        /// Target of the UpdateStatus delegate, run on the UI thread through Invoke.
        /// </summary>
        private void BeginUpdate(string status)
        {
            lblStatus.Text = status;
        }

        /// <summary>
        /// Runs after DoWork returns, whether the import succeeded or stopped on an error, because
        /// DoWork catches its own exceptions.
        /// </summary>
        private void workerImport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            loadingCircle1.Active = false;
        }


        /// <summary>
        /// 浏览基础数据文件夹
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog leaves folderPath and textBox1 unchanged.
            if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                // The stored path keeps a trailing backslash, and choosing a folder here is the
                // only way folderPath changes.
                this.folderPath = this.folderBrowserDialog1.SelectedPath + "\\";
                this.textBox1.Text = this.folderPath;
            }
        }

        private void ckItem_Click(object sender, EventArgs e)
        {
            // Every Click registration in InitializeComponent that targets this handler is on a
            // CheckBox, so the as cast yields a CheckBox for them.
            CheckBox ckbTemp = sender as CheckBox;
            if (ckbTemp.Checked)
            {
                // Checked already holds the new state when Click is raised (by the mouse or the
                // keyboard), so ticking adds one and unticking subtracts one.
                this.ckcount++;
                return;
            }
            this.ckcount--;
        }
    }
}
