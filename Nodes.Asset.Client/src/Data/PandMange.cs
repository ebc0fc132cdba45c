/*
 * Lists inventory sheets from PDJGDal.GetSheets in a read-only grid, with a creation-date column
 * derived from each sheet number, and deletes the selected sheet after confirmation. The list is
 * loaded when the form loads and reloaded after each successful delete.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Nodes.Asset.Dal;
using Nodes.Common.Util;

namespace Nodes.Asset.Client.Data
{
    /// <summary>
    /// 盘点单管理：列出盘点单（单号、创建人、创建日期、各状态数量），删除盘点单及其记录
    /// </summary>
    public class PandMange : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnDelete;
        private System.Windows.Forms.GroupBox groupBox2;
        private Nodes.Common.Controls.NumberDataGridView gridResults;
        private System.Windows.Forms.DataGridViewTextBoxColumn 盘点单号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 创建人;
        private System.Windows.Forms.DataGridViewTextBoxColumn 创建日期;
        private System.Windows.Forms.DataGridViewTextBoxColumn 资产总数;
        private System.Windows.Forms.DataGridViewTextBoxColumn 正常数;
        private System.Windows.Forms.DataGridViewTextBoxColumn 盘亏数;
        private System.Windows.Forms.DataGridViewTextBoxColumn 盘盈数;

        public PandMange()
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

        /// <summary>
        /// Layout: the operations box docks to the top and the results grid fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnDelete = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.gridResults = new Nodes.Common.Controls.NumberDataGridView();
            this.盘点单号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.创建人 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.创建日期 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.资产总数 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.正常数 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.盘亏数 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.盘盈数 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridResults)).BeginInit();
            this.SuspendLayout();
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.btnDelete);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(899, 64);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "盘点单操作";
            //
            // btnDelete
            //
            this.btnDelete.AlwaysDrawBorder = true;
            this.btnDelete.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDelete.Location = new System.Drawing.Point(21, 26);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(110, 22);
            this.btnDelete.TabIndex = 0;
            this.btnDelete.Text = "删除盘点单";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            //
            // groupBox2
            //
            this.groupBox2.Controls.Add(this.gridResults);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 64);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(899, 436);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "盘点单列表";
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
            this.创建人,
            this.创建日期,
            this.资产总数,
            this.正常数,
            this.盘亏数,
            this.盘盈数});
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Blue;
            this.gridResults.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.gridResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridResults.Location = new System.Drawing.Point(3, 17);
            this.gridResults.MultiSelect = false;
            this.gridResults.Name = "gridResults";
            this.gridResults.ReadOnly = true;
            this.gridResults.RowTemplate.Height = 23;
            this.gridResults.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridResults.Size = new System.Drawing.Size(893, 416);
            this.gridResults.TabIndex = 0;
            //
            // 盘点单号
            //
            this.盘点单号.DataPropertyName = "盘点单号";
            this.盘点单号.HeaderText = "盘点单号";
            this.盘点单号.Name = "盘点单号";
            this.盘点单号.Width = 130;
            //
            // 创建人
            //
            this.创建人.DataPropertyName = "创建人";
            this.创建人.HeaderText = "创建人";
            this.创建人.Name = "创建人";
            //
            // 创建日期
            //
            this.创建日期.DataPropertyName = "创建日期";
            this.创建日期.HeaderText = "创建日期";
            this.创建日期.Name = "创建日期";
            //
            // 资产总数
            //
            this.资产总数.DataPropertyName = "资产总数";
            this.资产总数.HeaderText = "资产总数";
            this.资产总数.Name = "资产总数";
            //
            // 正常数
            //
            this.正常数.DataPropertyName = "正常数";
            this.正常数.HeaderText = "正常";
            this.正常数.Name = "正常数";
            //
            // 盘亏数
            //
            this.盘亏数.DataPropertyName = "盘亏数";
            this.盘亏数.HeaderText = "盘亏";
            this.盘亏数.Name = "盘亏数";
            //
            // 盘盈数
            //
            this.盘盈数.DataPropertyName = "盘盈数";
            this.盘盈数.HeaderText = "盘盈";
            this.盘盈数.Name = "盘盈数";
            //
            // PandMange
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(899, 500);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "PandMange";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "盘点单管理";
            this.Load += new System.EventHandler(this.PandMange_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridResults)).EndInit();
            this.ResumeLayout(false);
        }

        private void PandMange_Load(object sender, EventArgs e)
        {
            LoadSheets();
        }

        private void LoadSheets()
        {
            DataTable dt = new PDJGDal().GetSheets();
            // 盘点单号是生成时的时间（yyyyMMddhhmmss），前 8 位即创建日期
            dt.Columns.Add("创建日期", typeof(string));
            foreach (DataRow row in dt.Rows)
            {
                string no = row["盘点单号"].ToString();
                // A number shorter than 8 characters leaves the date cell empty. Otherwise the
                // characters are split 4-2-2 with dashes, so ABCDEFGH… gives ABCD-EF-GH.
                if (no.Length >= 8)
                {
                    row["创建日期"] = no.Substring(0, 4) + "-" + no.Substring(4, 2) + "-" + no.Substring(6, 2);
                }
            }
            // AutoGenerateColumns is off, so each grid column binds by DataPropertyName, and the
            // added column must keep the name 创建日期 to be shown.
            gridResults.DataSource = dt;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (gridResults.SelectedRows.Count == 0)
            {
                MsgBox.Warn("请选择要删除的盘点单!");
                return;
            }
            // MultiSelect is off, so index 0 is the single selected row.
            string sheetNo = gridResults.SelectedRows[0].Cells["盘点单号"].Value.ToString();
            if (MsgBox.Ask("确定删除盘点单" + sheetNo + "及其全部盘点记录？") != DialogResult.Yes)
            {
                return;
            }
            try
            {
                new PDJGDal().DeleteSheet(sheetNo);
                MsgBox.OK("删除成功!");
                LoadSheets();
            }
            catch (Exception ex)
            {
                // A failed delete shows the message and does not reload the list.
                MsgBox.Warn(ex.Message);
            }
        }
    }
}
