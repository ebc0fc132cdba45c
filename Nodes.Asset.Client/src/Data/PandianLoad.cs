/*
 * Pulls one inventory sheet's result file from a data collector and merges it into the sheet's
 * records. The user picks a sheet number, and the file is copied through the native
 * JCSendReceive.dll into the program folder. Earlier results for the sheet are then cleared. Each
 * distinct asset code in the file is marked found on the sheet, or inserted through PYJLDal if the
 * sheet has no such asset. The grid then shows the sheet's rows with a count for each status.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Nodes.Asset.Dal;
using Nodes.Common.Util;

namespace Nodes.Asset.Client.Data
{
    /// <summary>
    /// 盘点记录上传：从数据采集器取回盘点单的结果文件（每行 资产编号|使用单位|盘点时间），
    /// 盘点单上扫到的资产记为正常，未扫到的仍为盘亏，盘点单外扫到的记为盘盈
    /// </summary>
    public class PandianLoad : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbSheet;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnUpLoad;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblcount;
        private Nodes.Common.Controls.NumberDataGridView gridResults;
        private System.Windows.Forms.DataGridViewTextBoxColumn 资产编号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 使用单位;
        private System.Windows.Forms.DataGridViewTextBoxColumn 盘点状态;
        private System.Windows.Forms.DataGridViewTextBoxColumn 盘点时间;

        public PandianLoad()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbSheet = new System.Windows.Forms.ComboBox();
            this.btnUpLoad = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.lblcount = new System.Windows.Forms.Label();
            this.gridResults = new Nodes.Common.Controls.NumberDataGridView();
            this.资产编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.使用单位 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.盘点状态 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.盘点时间 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridResults)).BeginInit();
            this.SuspendLayout();
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cmbSheet);
            this.groupBox1.Controls.Add(this.btnUpLoad);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(899, 74);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "盘点结果上传";
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "盘点单号：";
            //
            // cmbSheet
            //
            this.cmbSheet.Location = new System.Drawing.Point(92, 30);
            this.cmbSheet.Name = "cmbSheet";
            this.cmbSheet.Size = new System.Drawing.Size(194, 20);
            this.cmbSheet.TabIndex = 1;
            //
            // btnUpLoad
            //
            this.btnUpLoad.AlwaysDrawBorder = true;
            this.btnUpLoad.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUpLoad.Location = new System.Drawing.Point(302, 29);
            this.btnUpLoad.Name = "btnUpLoad";
            this.btnUpLoad.Size = new System.Drawing.Size(110, 22);
            this.btnUpLoad.TabIndex = 2;
            this.btnUpLoad.Text = "获取盘点结果";
            this.btnUpLoad.Click += new System.EventHandler(this.btnUpLoad_Click);
            //
            // groupBox2
            //
            this.groupBox2.Controls.Add(this.gridResults);
            this.groupBox2.Controls.Add(this.panel1);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 74);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(899, 426);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "数据显示";
            //
            // panel1
            //
            this.panel1.Controls.Add(this.lblcount);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 17);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(893, 32);
            this.panel1.TabIndex = 0;
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(42, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "共有记录：";
            //
            // lblcount
            //
            this.lblcount.AutoSize = true;
            this.lblcount.Location = new System.Drawing.Point(104, 11);
            this.lblcount.Name = "lblcount";
            this.lblcount.Size = new System.Drawing.Size(11, 12);
            this.lblcount.TabIndex = 1;
            this.lblcount.Text = "0";
            //
            // gridResults
            //
            this.gridResults.AllowUserToAddRows = false;
            this.gridResults.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridResults.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridResults.AutoGenerateColumns = false;
            this.gridResults.BackgroundColor = System.Drawing.Color.White;
            this.gridResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridResults.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.资产编号,
            this.使用单位,
            this.盘点状态,
            this.盘点时间});
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Blue;
            this.gridResults.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.gridResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridResults.Location = new System.Drawing.Point(3, 49);
            this.gridResults.MultiSelect = false;
            this.gridResults.Name = "gridResults";
            this.gridResults.ReadOnly = true;
            this.gridResults.RowTemplate.Height = 23;
            this.gridResults.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridResults.Size = new System.Drawing.Size(893, 374);
            this.gridResults.TabIndex = 1;
            //
            // 资产编号
            //
            this.资产编号.DataPropertyName = "资产编号";
            this.资产编号.HeaderText = "资产编号";
            this.资产编号.Name = "资产编号";
            this.资产编号.Width = 150;
            //
            // 使用单位
            //
            this.使用单位.DataPropertyName = "使用单位";
            this.使用单位.HeaderText = "使用单位";
            this.使用单位.Name = "使用单位";
            this.使用单位.Width = 120;
            //
            // 盘点状态
            //
            this.盘点状态.DataPropertyName = "盘点状态";
            this.盘点状态.HeaderText = "盘点状态";
            this.盘点状态.Name = "盘点状态";
            //
            // 盘点时间
            //
            this.盘点时间.DataPropertyName = "盘点时间";
            this.盘点时间.HeaderText = "盘点时间";
            this.盘点时间.Name = "盘点时间";
            this.盘点时间.Width = 150;
            //
            // PandianLoad
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(899, 500);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "PandianLoad";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "盘点记录上传";
            this.Load += new System.EventHandler(this.PandianLoad_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridResults)).EndInit();
            this.ResumeLayout(false);
        }

        private void PandianLoad_Load(object sender, EventArgs e)
        {
            // DisplayMember is set before binding so the items show the sheet-number column. The
            // handler reads cmbSheet.Text, so a typed number is accepted too.
            cmbSheet.DisplayMember = "盘点单号";
            cmbSheet.DataSource = new PDJGDal().GetSheetNos();
        }

        private void btnUpLoad_Click(object sender, EventArgs e)
        {
            string sheetNo = cmbSheet.Text.Trim();
            if (sheetNo == "")
            {
                MsgBox.Warn("请选择盘点单号!");
                return;
            }
            try
            {
                PDJGDal dal = new PDJGDal();
                // A true result from isRepeat is taken to mean the sheet is absent, and nothing is
                // fetched.
                if (dal.isRepeat(sheetNo))
                {
                    MsgBox.Warn("盘点单号不存在!");
                    return;
                }
                if (MsgBox.Ask("请确保数据采集器与PC机连接上？") != DialogResult.Yes)
                {
                    return;
                }
                string remotePath = "\\Application\\盘点单\\" + sheetNo + "_结果.txt";
                string path = Path.Combine(Application.StartupPath, sheetNo + "_结果.txt");
                // A false return stops here, before ClearResult, so earlier results stay as they
                // were.
                if (!JCSendReceive.SR_ReceiveFile(remotePath, path, 0, 0))
                {
                    MsgBox.Warn("获取盘点结果失败!");
                    return;
                }
                // 结果文件是采集器对这张盘点单的全部结果，再次上传时先恢复为未盘
                dal.ClearResult(sheetNo);
                // Encoding.Default is the system ANSI code page.
                StreamReader reader = new StreamReader(path, Encoding.Default);
                List<string> scanned = new List<string>();
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Trim() == "")
                    {
                        continue;
                    }
                    // 资产编号|使用单位|盘点时间
                    string[] words = line.Split('|');
                    // 同一资产扫了多次时只记第一次
                    if (scanned.Contains(words[0]))
                    {
                        continue;
                    }
                    scanned.Add(words[0]);
                    // A return of 0 is taken to mean the asset is not on the sheet, so a row of
                    // sheet number, asset code, unit and time is inserted instead.
                    if (dal.SetFound(sheetNo, words[0], words[2]) == 0)
                    {
                        new PYJLDal().Insert(new string[] { sheetNo, words[0], words[1], words[2] });
                    }
                }
                reader.Close();
                ShowRows(sheetNo);
                MsgBox.OK("上传成功!");
            }
            catch (Exception ex)
            {
                MsgBox.Warn(ex.Message);
            }
        }

        private void ShowRows(string sheetNo)
        {
            DataTable dt = new PDJGDal().Search(sheetNo, "", "");
            gridResults.DataSource = dt;
            // The counts come from filtering the status column. For example, 10 rows with 7 正常, 2
            // 盘亏 and 1 盘盈 show as 10（正常 7，盘亏 2，盘盈 1）.
            lblcount.Text = dt.Rows.Count.ToString() + "（正常 " + dt.Select("盘点状态='正常'").Length
                + "，盘亏 " + dt.Select("盘点状态='盘亏'").Length + "，盘盈 " + dt.Select("盘点状态='盘盈'").Length + "）";
        }

        public class JCSendReceive
        {
            /// <summary>
            /// The DLL is found by the standard DLL search on the first call. If it is missing, a
            /// DllNotFoundException is thrown and the upload handler's catch reports it.
            /// </summary>
            [DllImport("JCSendReceive.dll")]
            public static extern bool SR_ReceiveFile(string lpPDAFileName, string lpPCFileName, int nPrompt1, int nPrompt2);
        }
    }
}
