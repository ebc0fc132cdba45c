/*
 * Search window for inventory-count records: the user enters a sheet number, may pick a department
 * through a dialog and chooses a state, and the query result is bound to a read-only grid with its
 * row count shown above it. The user sees only the department name, while the code sent to the
 * query comes from a hidden label set by the picker.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Nodes.Asset.Dal;
using Nodes.Common.Util;

namespace Nodes.Asset.Client.Data
{
    /// <summary>
    /// 盘点查询：按盘点单号、使用单位和盘点状态查找盘点记录（含盘盈）
    /// </summary>
    public class PdSearch : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSheetNo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtDep;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnDep;
        /// <summary>
        /// Invisible holder of the code returned by the department picker, while txtDep shows only
        /// the matching name.
        /// </summary>
        private System.Windows.Forms.Label lblDepCode;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbState;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnSearch;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblcount;
        /// <summary>
        /// Columns are bound by DataPropertyName, so the DataTable from the search must use these
        /// same column names for the cells to be filled.
        /// </summary>
        private Nodes.Common.Controls.NumberDataGridView gridResults;
        private System.Windows.Forms.DataGridViewTextBoxColumn 盘点单号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 资产编号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 使用单位;
        private System.Windows.Forms.DataGridViewTextBoxColumn 盘点状态;
        private System.Windows.Forms.DataGridViewTextBoxColumn 盘点时间;

        public PdSearch()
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
            this.txtSheetNo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDep = new System.Windows.Forms.TextBox();
            this.btnDep = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.lblDepCode = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbState = new System.Windows.Forms.ComboBox();
            this.btnSearch = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.lblcount = new System.Windows.Forms.Label();
            this.gridResults = new Nodes.Common.Controls.NumberDataGridView();
            this.盘点单号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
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
            this.groupBox1.Controls.Add(this.txtSheetNo);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtDep);
            this.groupBox1.Controls.Add(this.btnDep);
            this.groupBox1.Controls.Add(this.lblDepCode);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cmbState);
            this.groupBox1.Controls.Add(this.btnSearch);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(899, 105);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "查询条件";
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "盘点单号：";
            //
            // txtSheetNo
            //
            this.txtSheetNo.Location = new System.Drawing.Point(92, 33);
            this.txtSheetNo.Name = "txtSheetNo";
            this.txtSheetNo.Size = new System.Drawing.Size(194, 21);
            this.txtSheetNo.TabIndex = 1;
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(21, 68);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "使用单位：";
            //
            // txtDep
            //
            this.txtDep.Location = new System.Drawing.Point(92, 64);
            this.txtDep.Name = "txtDep";
            this.txtDep.Size = new System.Drawing.Size(194, 21);
            this.txtDep.TabIndex = 3;
            //
            // btnDep
            //
            this.btnDep.AlwaysDrawBorder = true;
            this.btnDep.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDep.Location = new System.Drawing.Point(292, 63);
            this.btnDep.Name = "btnDep";
            this.btnDep.Size = new System.Drawing.Size(40, 22);
            this.btnDep.TabIndex = 4;
            this.btnDep.Text = "...";
            this.btnDep.Click += new System.EventHandler(this.btnDep_Click);
            //
            // lblDepCode
            //
            this.lblDepCode.AutoSize = true;
            this.lblDepCode.Location = new System.Drawing.Point(340, 68);
            this.lblDepCode.Name = "lblDepCode";
            this.lblDepCode.Size = new System.Drawing.Size(0, 12);
            this.lblDepCode.TabIndex = 5;
            this.lblDepCode.Visible = false;
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(350, 36);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "盘点状态：";
            //
            // cmbState
            //
            this.cmbState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbState.Items.AddRange(new object[] {
            "全部",
            "正常",
            "盘亏",
            "盘盈"});
            this.cmbState.Location = new System.Drawing.Point(421, 33);
            this.cmbState.Name = "cmbState";
            this.cmbState.Size = new System.Drawing.Size(100, 20);
            this.cmbState.TabIndex = 7;
            //
            // btnSearch
            //
            this.btnSearch.AlwaysDrawBorder = true;
            this.btnSearch.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSearch.Location = new System.Drawing.Point(421, 63);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(96, 22);
            this.btnSearch.TabIndex = 8;
            this.btnSearch.Text = "查询";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            //
            // groupBox2
            //
            this.groupBox2.Controls.Add(this.gridResults);
            this.groupBox2.Controls.Add(this.panel1);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 105);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(899, 395);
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
            this.盘点单号,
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
            this.gridResults.Size = new System.Drawing.Size(893, 343);
            this.gridResults.TabIndex = 1;
            //
            // 盘点单号
            //
            this.盘点单号.DataPropertyName = "盘点单号";
            this.盘点单号.HeaderText = "盘点单号";
            this.盘点单号.Name = "盘点单号";
            this.盘点单号.Width = 130;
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
            // PdSearch
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(899, 500);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "PdSearch";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "盘点查询";
            this.Load += new System.EventHandler(this.PdSearch_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridResults)).EndInit();
            this.ResumeLayout(false);
        }

        private void PdSearch_Load(object sender, EventArgs e)
        {
            // Index 0 is 全部, which the search turns into an empty state filter.
            cmbState.SelectedIndex = 0;
        }

        private void btnDep_Click(object sender, EventArgs e)
        {
            ChooseDepartForm depform = new ChooseDepartForm();
            // Both fields change only on OK, so cancelling the picker keeps the earlier choice.
            if (depform.ShowDialog() == DialogResult.OK)
            {
                lblDepCode.Text = depform.depcode;
                txtDep.Text = depform.depname;
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // 使用单位框为空时不限部门，否则按选出的部门编号（含下级）查
                string depCode = txtDep.Text.Trim() == "" ? "" : lblDepCode.Text;
                // Index 0 (全部) and -1 both give an empty filter, while index 2, for example, sends
                // the text 盘亏.
                string state = cmbState.SelectedIndex <= 0 ? "" : cmbState.Text;
                DataTable dt = new PDJGDal().Search(txtSheetNo.Text.Trim(), depCode, state);
                gridResults.DataSource = dt;
                lblcount.Text = dt.Rows.Count.ToString();
            }
            catch (Exception ex)
            {
                // On failure the grid and the count keep their previous values.
                MsgBox.Warn(ex.Message);
            }
        }
    }
}
