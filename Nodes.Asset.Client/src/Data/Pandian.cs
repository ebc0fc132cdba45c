/*
 * Builds an inventory sheet for a handheld data collector. The form shows a timestamp sheet number
 * and lets the user pick a department, whose assets load into the grid. On generation it
 * re-queries the assets (all departments or the chosen one), writes them to a text file, records
 * pending rows through the data layer and pushes the file to the device through a native library.
 * The dtAsset table is the shared state: choosing a department fills it for display, generation
 * replaces it with a fresh query, export reads it into a spreadsheet, and detail edits are copied
 * back into the selected grid row. Generation needs a sheet number that the data layer reports as
 * free, and a failed device transfer deletes that sheet's records again.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Nodes.Asset.Dal;
namespace Nodes.Asset.Client.Data
{
    public class Pandian : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Read-only, so the sheet number only ever comes from a timestamp set at load, by button1
        /// or after a successful generation; btnDate_Click uses it both as the record key and as
        /// the file name.
        /// </summary>
        private System.Windows.Forms.TextBox txtSheetNo;
        private System.Windows.Forms.GroupBox groupBox1;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnDate;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle button1;
        private System.Windows.Forms.GroupBox groupBox2;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnDep;
        private System.Windows.Forms.TextBox txtDep;
        /// <summary>
        /// Hidden label that carries the chosen department code; btnDate_Click queries by this code
        /// whenever txtDep is not blank, while txtDep holds only the display name.
        /// </summary>
        private System.Windows.Forms.Label lblDepCode;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblcount;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Columns are bound by DataPropertyName to dtAsset's column names, and btnDep_Click turns
        /// off AutoGenerateColumns, so a query result shows only the 21 columns declared below.
        /// </summary>
        private Nodes.Common.Controls.NumberDataGridView gridResults;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnExport;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        /// <summary>
        /// Each column's Name, HeaderText and DataPropertyName are identical, so both the binding
        /// to dtAsset and the cell lookups by name in the double-click handler rely on the query
        /// returning columns with exactly these names.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn 资产编号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 资产卡片;
        private System.Windows.Forms.DataGridViewTextBoxColumn 资产名称;
        private System.Windows.Forms.DataGridViewTextBoxColumn 资产类别;
        private System.Windows.Forms.DataGridViewTextBoxColumn 类别名称;
        private System.Windows.Forms.DataGridViewTextBoxColumn 使用单位;
        private System.Windows.Forms.DataGridViewTextBoxColumn 单位简称;
        private System.Windows.Forms.DataGridViewTextBoxColumn 所在地点;
        private System.Windows.Forms.DataGridViewTextBoxColumn 规格型号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 入帐日期;
        private System.Windows.Forms.DataGridViewTextBoxColumn 计量单位;
        private System.Windows.Forms.DataGridViewTextBoxColumn 资产数量;
        private System.Windows.Forms.DataGridViewTextBoxColumn 资产原值;
        private System.Windows.Forms.DataGridViewTextBoxColumn 累计折旧;
        private System.Windows.Forms.DataGridViewTextBoxColumn 资产净值;
        private System.Windows.Forms.DataGridViewTextBoxColumn 经济用途;
        private System.Windows.Forms.DataGridViewTextBoxColumn 使用情况;
        private System.Windows.Forms.DataGridViewTextBoxColumn 使用情况名称;
        private System.Windows.Forms.DataGridViewTextBoxColumn 资产来源;
        private System.Windows.Forms.DataGridViewTextBoxColumn 技术状态;
        private System.Windows.Forms.DataGridViewTextBoxColumn 备注;
        /// <summary>
        /// Starts as an empty table rather than null, so export reports no records until a
        /// department is chosen or a sheet is generated.
        /// </summary>
        private System.Data.DataTable dtAsset = new DataTable();
        public Pandian()
        {
            InitializeComponent();

        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSheetNo = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnExport = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.lblDepCode = new System.Windows.Forms.Label();
            this.btnDep = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.txtDep = new System.Windows.Forms.TextBox();
            this.btnDate = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.button1 = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.gridResults = new Nodes.Common.Controls.NumberDataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblcount = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.资产编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.资产卡片 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.资产名称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.资产类别 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.类别名称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.使用单位 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.单位简称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.所在地点 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.规格型号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.入帐日期 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.计量单位 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.资产数量 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.资产原值 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.累计折旧 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.资产净值 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.经济用途 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.使用情况 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.使用情况名称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.资产来源 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.技术状态 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.备注 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridResults)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 68);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "盘点部门：";
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(21, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "盘点单号：";
            //
            // txtSheetNo
            //
            this.txtSheetNo.BackColor = System.Drawing.Color.White;
            this.txtSheetNo.Location = new System.Drawing.Point(92, 33);
            this.txtSheetNo.Name = "txtSheetNo";
            this.txtSheetNo.ReadOnly = true;
            this.txtSheetNo.Size = new System.Drawing.Size(194, 21);
            this.txtSheetNo.TabIndex = 4;
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.btnExport);
            this.groupBox1.Controls.Add(this.lblDepCode);
            this.groupBox1.Controls.Add(this.btnDep);
            this.groupBox1.Controls.Add(this.txtDep);
            this.groupBox1.Controls.Add(this.btnDate);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.txtSheetNo);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(899, 105);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "盘点单生成";
            //
            // btnExport
            //
            this.btnExport.AlwaysDrawBorder = true;
            this.btnExport.Font = new System.Drawing.Font("宋体", 10.5F);
            this.btnExport.Location = new System.Drawing.Point(530, 63);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(96, 22);
            this.btnExport.TabIndex = 178;
            this.btnExport.Text = "导出至Excel";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            //
            // lblDepCode
            //
            this.lblDepCode.AutoSize = true;
            this.lblDepCode.Location = new System.Drawing.Point(449, 47);
            this.lblDepCode.Name = "lblDepCode";
            this.lblDepCode.Size = new System.Drawing.Size(0, 12);
            this.lblDepCode.TabIndex = 17;
            this.lblDepCode.Visible = false;
            //
            // btnDep
            //
            this.btnDep.AlwaysDrawBorder = true;
            this.btnDep.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDep.Location = new System.Drawing.Point(292, 63);
            this.btnDep.Name = "btnDep";
            this.btnDep.Size = new System.Drawing.Size(96, 22);
            this.btnDep.TabIndex = 16;
            this.btnDep.Text = "...";
            this.btnDep.Click += new System.EventHandler(this.btnDep_Click);
            //
            // txtDep
            //
            this.txtDep.Location = new System.Drawing.Point(92, 64);
            this.txtDep.Name = "txtDep";
            this.txtDep.Size = new System.Drawing.Size(194, 21);
            this.txtDep.TabIndex = 15;
            //
            // btnDate
            //
            this.btnDate.AlwaysDrawBorder = true;
            this.btnDate.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDate.Location = new System.Drawing.Point(410, 63);
            this.btnDate.Name = "btnDate";
            this.btnDate.Size = new System.Drawing.Size(96, 22);
            this.btnDate.TabIndex = 8;
            this.btnDate.Text = "生成盘点单";
            this.btnDate.Click += new System.EventHandler(this.btnDate_Click);
            //
            // button1
            //
            this.button1.AlwaysDrawBorder = true;
            this.button1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button1.Location = new System.Drawing.Point(292, 33);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(96, 21);
            this.button1.TabIndex = 7;
            this.button1.Text = "自动生成";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            //
            // groupBox2
            //
            this.groupBox2.Controls.Add(this.gridResults);
            this.groupBox2.Controls.Add(this.panel1);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 105);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(899, 395);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "数据显示";
            //
            // gridResults
            //
            this.gridResults.AllowUserToAddRows = false;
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
            this.资产卡片,
            this.资产名称,
            this.资产类别,
            this.类别名称,
            this.使用单位,
            this.单位简称,
            this.所在地点,
            this.规格型号,
            this.入帐日期,
            this.计量单位,
            this.资产数量,
            this.资产原值,
            this.累计折旧,
            this.资产净值,
            this.经济用途,
            this.使用情况,
            this.使用情况名称,
            this.资产来源,
            this.技术状态,
            this.备注});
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
            this.gridResults.Location = new System.Drawing.Point(3, 49);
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
            this.gridResults.Size = new System.Drawing.Size(893, 343);
            this.gridResults.TabIndex = 118;
            this.gridResults.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridResults_CellMouseDoubleClick);
            //
            // panel1
            //
            this.panel1.Controls.Add(this.lblcount);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 17);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(893, 32);
            this.panel1.TabIndex = 117;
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
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(42, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "共有记录：";
            //
            // 资产编号
            //
            this.资产编号.DataPropertyName = "资产编号";
            this.资产编号.FillWeight = 120F;
            this.资产编号.HeaderText = "资产编号";
            this.资产编号.Name = "资产编号";
            this.资产编号.ReadOnly = true;
            this.资产编号.Width = 150;
            //
            // 资产卡片
            //
            this.资产卡片.DataPropertyName = "资产卡片";
            this.资产卡片.HeaderText = "资产卡片";
            this.资产卡片.Name = "资产卡片";
            this.资产卡片.ReadOnly = true;
            this.资产卡片.Width = 120;
            //
            // 资产名称
            //
            this.资产名称.DataPropertyName = "资产名称";
            this.资产名称.HeaderText = "资产名称";
            this.资产名称.Name = "资产名称";
            this.资产名称.ReadOnly = true;
            //
            // 资产类别
            //
            this.资产类别.DataPropertyName = "资产类别";
            this.资产类别.HeaderText = "资产类别";
            this.资产类别.Name = "资产类别";
            this.资产类别.ReadOnly = true;
            this.资产类别.Width = 110;
            //
            // 类别名称
            //
            this.类别名称.DataPropertyName = "类别名称";
            this.类别名称.HeaderText = "类别名称";
            this.类别名称.Name = "类别名称";
            this.类别名称.ReadOnly = true;
            //
            // 使用单位
            //
            this.使用单位.DataPropertyName = "使用单位";
            this.使用单位.HeaderText = "使用单位";
            this.使用单位.Name = "使用单位";
            this.使用单位.ReadOnly = true;
            this.使用单位.Width = 120;
            //
            // 单位简称
            //
            this.单位简称.DataPropertyName = "单位简称";
            this.单位简称.HeaderText = "单位简称";
            this.单位简称.Name = "单位简称";
            this.单位简称.ReadOnly = true;
            this.单位简称.Width = 120;
            //
            // 所在地点
            //
            this.所在地点.DataPropertyName = "所在地点";
            this.所在地点.HeaderText = "所在地点";
            this.所在地点.Name = "所在地点";
            this.所在地点.ReadOnly = true;
            this.所在地点.Width = 120;
            //
            // 规格型号
            //
            this.规格型号.DataPropertyName = "规格型号";
            dataGridViewCellStyle6.Format = "d";
            dataGridViewCellStyle6.NullValue = null;
            this.规格型号.DefaultCellStyle = dataGridViewCellStyle6;
            this.规格型号.HeaderText = "规格型号";
            this.规格型号.Name = "规格型号";
            this.规格型号.ReadOnly = true;
            this.规格型号.Width = 90;
            //
            // 入帐日期
            //
            this.入帐日期.DataPropertyName = "入帐日期";
            dataGridViewCellStyle7.Format = "yyyy-MM-dd";
            dataGridViewCellStyle7.NullValue = null;
            this.入帐日期.DefaultCellStyle = dataGridViewCellStyle7;
            this.入帐日期.HeaderText = "入帐日期";
            this.入帐日期.Name = "入帐日期";
            this.入帐日期.ReadOnly = true;
            //
            // 计量单位
            //
            this.计量单位.DataPropertyName = "计量单位";
            this.计量单位.HeaderText = "计量单位";
            this.计量单位.Name = "计量单位";
            this.计量单位.ReadOnly = true;
            //
            // 资产数量
            //
            this.资产数量.DataPropertyName = "资产数量";
            this.资产数量.HeaderText = "资产数量";
            this.资产数量.Name = "资产数量";
            this.资产数量.ReadOnly = true;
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
            this.累计折旧.ReadOnly = true;
            //
            // 资产净值
            //
            this.资产净值.DataPropertyName = "资产净值";
            this.资产净值.HeaderText = "资产净值";
            this.资产净值.Name = "资产净值";
            this.资产净值.ReadOnly = true;
            //
            // 经济用途
            //
            this.经济用途.DataPropertyName = "经济用途";
            this.经济用途.HeaderText = "经济用途";
            this.经济用途.Name = "经济用途";
            this.经济用途.ReadOnly = true;
            //
            // 使用情况
            //
            this.使用情况.DataPropertyName = "使用情况";
            this.使用情况.HeaderText = "使用情况";
            this.使用情况.Name = "使用情况";
            this.使用情况.ReadOnly = true;
            this.使用情况.Width = 110;
            //
            // 使用情况名称
            //
            this.使用情况名称.DataPropertyName = "使用情况名称";
            this.使用情况名称.HeaderText = "使用情况名称";
            this.使用情况名称.Name = "使用情况名称";
            this.使用情况名称.ReadOnly = true;
            this.使用情况名称.Width = 120;
            //
            // 资产来源
            //
            this.资产来源.DataPropertyName = "资产来源";
            this.资产来源.HeaderText = "资产来源";
            this.资产来源.Name = "资产来源";
            this.资产来源.ReadOnly = true;
            //
            // 技术状态
            //
            this.技术状态.DataPropertyName = "技术状态";
            this.技术状态.HeaderText = "技术状态";
            this.技术状态.Name = "技术状态";
            this.技术状态.ReadOnly = true;
            //
            // 备注
            //
            this.备注.DataPropertyName = "备注";
            this.备注.HeaderText = "备注";
            this.备注.Name = "备注";
            this.备注.ReadOnly = true;
            //
            // Pandian
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(899, 500);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.Name = "Pandian";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "创建盘点单";
            this.Load += new System.EventHandler(this.Pandian_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridResults)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private void Pandian_Load(object sender, EventArgs e)
        {
            // Sheet numbers are a 14-digit local time stamp to the second, so two numbers taken
            // within the same second are equal.
            txtSheetNo.Text = System.DateTime.Now.ToString("yyyyMMddHHmmss");
        }
        private void btnDate_Click(object sender, EventArgs e)
        {
            try
            {
                // Everything below runs only on Yes; any exception from the data layer, the file
                // writing or the native call is caught below and shown as its message.
                if (Common.Util.MsgBox.Ask("请确保数据采集器与PC机连接上？") == System.Windows.Forms.DialogResult.Yes)
                {
                    string filename = this.txtSheetNo.Text;
                    PDJGDal pddal = new PDJGDal();
                    // Generation continues only when this returns true; false means the number is
                    // taken, and focus goes back to the sheet number box.
                    bool isrepeat = pddal.isRepeat(filename);
                    if (!isrepeat)
                    {
                        Common.Util.MsgBox.Warn("盘点单号已使用,请重新设置!");
                        this.txtSheetNo.Focus();
                        return;
                    }

                    AssetsNew dal = new AssetsNew();
                    // A blank department box means the whole asset list, and the user must confirm
                    // that wider scope; answering No returns with dtAsset unchanged.
                    if (txtDep.Text.Trim() == "")
                    {
                        if (Common.Util.MsgBox.Ask("您确定对所有部门进行盘点？") == System.Windows.Forms.DialogResult.Yes)
                        {
                            dtAsset = dal.GetAssetsNew();
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        // Re-queries instead of reusing the grid contents, so the sheet reflects
                        // the current data for the stored department code.
                        dtAsset = dal.AssetsNewDep(this.lblDepCode.Text);
                    }
                    // The local file sits in the program's start-up folder and is named after the
                    // sheet number plus ".txt".
                    string sFilePath = Application.StartupPath + "\\" + filename + ".txt";
                    if (write(sFilePath, dtAsset))
                    {
                        // The device path uses the same name under \Application\盘点单\ with an
                        // upper-case extension; the two zero arguments are passed as the call's
                        // prompt flags.
                        if (!JCSendReceive.SR_SendFile(sFilePath, "\\Application\\" + "盘点单\\" + filename + ".TXT", 0, 0))
                        {
                            // The device did not get the sheet, so its records are deleted again
                            // and the number stays free for another try.
                            pddal.DeleteSheet(filename);
                            Common.Util.MsgBox.Warn("发送盘点单失败，请检查数据采集器连接!");
                            return;
                        }
                        Common.Util.MsgBox.OK("生成成功!");
                        // A new number is issued only after a successful send, so a failed attempt
                        // can be retried with the same number.
                        this.txtSheetNo.Text = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                    }
                    else
                    {
                        Common.Util.MsgBox.Warn("生成出错，请重试!");
                    }
                }
            }
            catch (Exception ex)
            {
                Common.Util.MsgBox.Warn(ex.Message);
            }
        }


        /// <summary>
        /// Builds the five-column layout passed to InsertPd; every column is a string, and write
        /// leaves 盘点时间 unset.
        /// </summary>
        private DataTable CreateTbl()
        {
            DataTable tbl = new DataTable();
            DataColumn col = new DataColumn("盘点单号", typeof(string));
            tbl.Columns.Add(col);
            col = new DataColumn("资产编号", typeof(string));
            tbl.Columns.Add(col);
            col = new DataColumn("使用单位", typeof(string));
            tbl.Columns.Add(col);
            col = new DataColumn("盘点状态", typeof(string));
            tbl.Columns.Add(col);
            col = new DataColumn("盘点时间", typeof(string));
            tbl.Columns.Add(col);
            return tbl;
        }

        /// <summary>
        /// Writes one "资产编号|使用单位" line per asset, and builds matching pending inventory rows tagged
        /// with the current sheet number. Any exception is shown and becomes false, and the caller
        /// then shows its generic retry message.
        /// </summary>
        public bool write(string filename, DataTable dt)
        {
            try
            {
                FileInfo fileInfo = new FileInfo(filename);
                string sheetNo = this.txtSheetNo.Text;

                using StreamWriter fp = new StreamWriter(filename, false,System.Text.Encoding.Default);
                DataTable dt1 = CreateTbl();
                foreach (DataRow r in dt.Rows)
                {
                    // One line per asset, the asset number and using unit joined by a pipe: number
                    // A001 in unit 03 gives "A001|03".
                    fp.WriteLine(r["资产编号"].ToString() + "|" + r["使用单位"].ToString());
                    DataRow nr = dt1.NewRow();
                    nr["盘点单号"] = sheetNo;
                    nr["资产编号"] = r["资产编号"].ToString();
                    nr["使用单位"] = r["使用单位"].ToString();
                    // Every generated record starts with this same status value.
                    nr["盘点状态"] = "盘亏";
                    dt1.Rows.Add(nr);
                }
                fp.Flush();
                fp.Close();
                
                //--生成盘点记录
                if (dt1.Rows.Count == 0)
                {
                    // The empty check runs after the file is written, so an empty department
                    // leaves an empty text file on disk; the false result also makes the caller
                    // show its generic error after this warning.
                    Nodes.Common.Util.MsgBox.Warn("该部门下没有资产，无法进行盘点!");
                    return false;
                }
                PDJGDal dal = new PDJGDal();
                // Records are stamped with the "Nam" value from the first row of the logged-in
                // user table.
                bool isOK = dal.InsertPd(dt1, GlobalSettings.dtUser.Rows[0]["Nam"].ToString());
                if (!isOK)
                {
                    Nodes.Common.Util.MsgBox.Warn("生成盘点记录出错！");
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Nodes.Common.Util.MsgBox.Warn(ex.Message);
                return false;
            }

        }

        /// <summary>
        /// Lets the user take a fresh timestamp number, for example after the repeat check has
        /// rejected the current one.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.txtSheetNo.Text = System.DateTime.Now.ToString("yyyyMMddHHmmss");
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void btnDep_Click(object sender, EventArgs e)
        {
            ChooseDepartForm depform = new ChooseDepartForm();
            if (depform.ShowDialog() == DialogResult.OK)
            {
                // The code goes to the hidden label for later queries, and the name goes to the
                // visible box.
                lblDepCode.Text = depform.depcode;
                txtDep.Text = depform.depname;                
                Nodes.Asset.Dal.AssetsNew ansdal = new Dal.AssetsNew();
                gridResults.AutoGenerateColumns = false;
                // This load feeds only the grid, the count and export; generation queries again.
                dtAsset = ansdal.AssetsNewDep(lblDepCode.Text);
                gridResults.DataSource = dtAsset;
                lblcount.Text = dtAsset.Rows.Count.ToString();
                
            }
        }

        private void gridResults_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            dtAsset.Rows.RemoveAt(e.Row.Index);
            lblcount.Text = gridResults.Rows.Count.ToString();
        }

        private void gridResults_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // MultiSelect is off and selection is full-row, so at most one row is selected, and
            // the detail form opens for that row's asset number.
            if (this.gridResults.SelectedRows.Count == 0)
            {
                return;
            }
            AssetsDetail f = new AssetsDetail(this.gridResults.SelectedRows[0].Cells["资产编号"].Value.ToString());
            f.ShowDialog();
            // Fields are copied back from the first row of the detail form's table only when it
            // reports a change; 资产编号, 资产卡片 and 资产数量 are not copied.
            if (f.UpdateState)
            {
                DataRow dr1 = f.dtAsset.Rows[0];
                this.gridResults.SelectedRows[0].Cells["资产名称"].Value = dr1["资产名称"].ToString();
                this.gridResults.SelectedRows[0].Cells["资产类别"].Value = dr1["资产类别"].ToString();
                this.gridResults.SelectedRows[0].Cells["类别名称"].Value = dr1["类别名称"].ToString();
                this.gridResults.SelectedRows[0].Cells["使用单位"].Value = dr1["使用单位"].ToString();
                this.gridResults.SelectedRows[0].Cells["单位简称"].Value = dr1["单位简称"].ToString();
                this.gridResults.SelectedRows[0].Cells["所在地点"].Value = dr1["所在地点"].ToString();
                this.gridResults.SelectedRows[0].Cells["规格型号"].Value = dr1["规格型号"].ToString();
                this.gridResults.SelectedRows[0].Cells["入帐日期"].Value = dr1["入帐日期"].ToString();
                this.gridResults.SelectedRows[0].Cells["计量单位"].Value = dr1["计量单位"].ToString();
                this.gridResults.SelectedRows[0].Cells["资产原值"].Value = dr1["资产原值"].ToString();
                this.gridResults.SelectedRows[0].Cells["累计折旧"].Value = dr1["累计折旧"].ToString();
                this.gridResults.SelectedRows[0].Cells["资产净值"].Value = dr1["资产净值"].ToString();
                this.gridResults.SelectedRows[0].Cells["经济用途"].Value = dr1["经济用途"].ToString();
                this.gridResults.SelectedRows[0].Cells["使用情况"].Value = dr1["使用情况"].ToString();
                this.gridResults.SelectedRows[0].Cells["使用情况名称"].Value = dr1["使用情况名称"].ToString();
                // The grid declared in this form has no 产权归属 column, so this check skips that
                // field here.
                if (this.gridResults.Columns.Contains("产权归属"))
                {
                    this.gridResults.SelectedRows[0].Cells["产权归属"].Value = dr1["产权归属"].ToString();
                }
                this.gridResults.SelectedRows[0].Cells["资产来源"].Value = dr1["资产来源"].ToString();
                this.gridResults.SelectedRows[0].Cells["技术状态"].Value = dr1["技术状态"].ToString();
                this.gridResults.SelectedRows[0].Cells["备注"].Value = dr1["备注"].ToString();
            }
        

        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            if (dtAsset != null)
            {
                if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                {
                    String fpath = "";
                    String sPath = this.folderBrowserDialog1.SelectedPath;
                    // A length of 3 is a drive root such as "D:\", which already ends in a
                    // backslash, so no separator is added; every other folder gets one.
                    if (sPath.Length == 3)
                    {
                        fpath = sPath + "盘点单信息" + DateTime.Now.ToString("yyyy-MM-dd#HH-mm-ss") + ".xls"; ;
                    }
                    else
                    {
                        fpath = sPath + "\\盘点单信息" + DateTime.Now.ToString("yyyy-MM-dd#HH-mm-ss") + ".xls";
                    }
                    // The name carries the current second, so it only clashes when two exports go
                    // to the same folder within one second.
                    if (System.IO.File.Exists(fpath))//判断文件是否存在
                    {
                        MessageBox.Show("盘点单信息" + DateTime.Now.ToString("yyyy-MM-dd#HH-mm-ss") + "文件已存在!请检查。。");
                        return;

                    }
                    if (dtAsset.Rows.Count <= 0)
                    {
                        Nodes.Common.Util.MsgBox.Warn("没有记录!");
                        return;
                    }
                    else
                    {
                        int len = this.dtAsset.Rows.Count;
                        Nodes.Common.Util.ExcelWriter excelWriter = new Nodes.Common.Util.ExcelWriter();
                        excelWriter.CreateFile(fpath, "sheet1");
                        // Row 0 holds the 22 headers and rows 1 to len hold the data, so 3 assets
                        // give a 4 by 22 array; the export includes 产权归属, which the grid does not
                        // show, so dtAsset must contain that column.
                        object[,] values = new object[len + 1, 22];
                        values[0, 0] = "资产编号";
                        values[0, 1] = "资产卡片";
                        values[0, 2] = "资产名称";
                        values[0, 3] = "资产类别";
                        values[0, 4] = "类别名称";
                        values[0, 5] = "使用单位";
                        values[0, 6] = "单位简称";
                        values[0, 7] = "所在地点";
                        values[0, 8] = "规格型号";
                        values[0, 9] = "入帐日期";
                        values[0, 10] = "计量单位";
                        values[0, 11] = "资产数量";
                        values[0, 12] = "资产原值";
                        values[0, 13] = "累计折旧";
                        values[0, 14] = "资产净值";
                        values[0, 15] = "经济用途";
                        values[0, 16] = "使用情况";
                        values[0, 17] = "使用情况名称";
                        values[0, 18] = "产权归属";
                        values[0, 19] = "资产来源";
                        values[0, 20] = "技术状态";
                        values[0, 21] = "备注";                       
                        int j = 1;
                        foreach (DataRow r in dtAsset.Rows)
                        {
                            values[j, 0] = r["资产编号"];
                            values[j, 1] = r["资产卡片"];
                            values[j, 2] = r["资产名称"];
                            values[j, 3] = r["资产类别"];
                            values[j, 4] = r["类别名称"];
                            values[j, 5] = r["使用单位"];
                            values[j, 6] = r["单位简称"];
                            values[j, 7] = r["所在地点"];
                            values[j, 8] = r["规格型号"];
                            // The entry date is written as its ToString text, not as a date value.
                            values[j, 9] = r["入帐日期"].ToString();                            
                            values[j, 10] = r["计量单位"];
                            values[j, 11] = r["资产数量"];
                            values[j, 12] = r["资产原值"];
                            values[j, 13] = r["累计折旧"];
                            values[j, 14] = r["资产净值"];
                            values[j, 15] = r["经济用途"];
                            values[j, 16] = r["使用情况"];
                            values[j, 17] = r["使用情况名称"];
                            values[j, 18] = r["产权归属"];
                            values[j, 19] = r["资产来源"];
                            values[j, 20] = r["技术状态"];
                            values[j, 21] = r["备注"];
                            j++;
                        }
                        // Writes the whole array in one call, starting at row 1, column 1 and
                        // spanning len + 1 rows and 22 columns.
                        excelWriter.SetValueWithRange(1, 1, len + 1, 22, values);
                        excelWriter.SaveExcel();
                        Nodes.Common.Util.MsgBox.OK("导出成功！");
                    }
                }
                
            }
            else
            {
                Nodes.Common.Util.MsgBox.Warn("没有记录!");
            }
            
        }

        /// <summary>
        /// Native declarations for the device-transfer library, resolved on first call; a missing
        /// DLL raises an exception that the catch in btnDate_Click shows as a message.
        /// </summary>
        public class JCSendReceive
        {
            /// <summary>
            /// Copies a PC file to a device path; btnDate_Click treats a false result as a failed
            /// transfer.
            /// </summary>
            [DllImport("JCSendReceive.dll", EntryPoint = "SR_SendFile")]
            public static extern bool SR_SendFile(string lpPCFileName, string lpPDAFileName, int nPrompt1, int nPrompt2);
            /// <summary>
            /// Takes the same arguments in the reverse direction, with the device file first and
            /// the PC file second.
            /// </summary>
            [DllImport("JCSendReceive.dll", EntryPoint = "SR_ReceiveFile")]
            public static extern bool SR_ReceiveFile(string lpPDAFileName, string lpPCFileName, int nPrompt1, int nPrompt2);
            [DllImport("JCSendReceive.dll", EntryPoint = "SR_GetLastError")]
            public static extern int SR_GetLastError();
        }
       
    }
}
