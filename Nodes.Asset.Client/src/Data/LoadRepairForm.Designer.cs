namespace Nodes.Asset.Client.Data
{
    partial class LoadRepairForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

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
            this.btnUpdate = new System.Windows.Forms.GroupBox();
            this.btnRollBack = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.btnExport = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.btnUpdates = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.btnUpLoad = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.gridResults = new Nodes.Common.Controls.NumberDataGridView();
            this.资产编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.维修方式 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.维修实施单位 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.维修人员 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.维修结果 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.维修费用 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.更换部件 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.部件单价 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.维修时间 = new System.Windows.Forms.DataGridViewTextBoxColumn();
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
            this.btnUpdate.Controls.Add(this.btnExport);
            this.btnUpdate.Controls.Add(this.btnUpdates);
            this.btnUpdate.Controls.Add(this.btnUpLoad);
            this.btnUpdate.Location = new System.Drawing.Point(0, 2);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(892, 70);
            this.btnUpdate.TabIndex = 2;
            this.btnUpdate.TabStop = false;
            // 
            // btnRollBack
            // 
            this.btnRollBack.AlwaysDrawBorder = true;
            this.btnRollBack.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRollBack.Location = new System.Drawing.Point(296, 18);
            this.btnRollBack.Name = "btnRollBack";
            this.btnRollBack.Size = new System.Drawing.Size(120, 34);
            this.btnRollBack.TabIndex = 20;
            this.btnRollBack.Text = "撤销";
            this.btnRollBack.Click += new System.EventHandler(this.btnRollBack_Click);
            // 
            // btnExport
            // 
            this.btnExport.AlwaysDrawBorder = true;
            this.btnExport.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExport.Location = new System.Drawing.Point(433, 18);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(120, 34);
            this.btnExport.TabIndex = 19;
            this.btnExport.Text = "导出至Excel";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnUpdates
            // 
            this.btnUpdates.AlwaysDrawBorder = true;
            this.btnUpdates.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUpdates.Location = new System.Drawing.Point(161, 18);
            this.btnUpdates.Name = "btnUpdates";
            this.btnUpdates.Size = new System.Drawing.Size(120, 34);
            this.btnUpdates.TabIndex = 18;
            this.btnUpdates.Text = "更新至数据库";
            this.btnUpdates.Click += new System.EventHandler(this.btnUpdates_Click);
            // 
            // btnUpLoad
            // 
            this.btnUpLoad.AlwaysDrawBorder = true;
            this.btnUpLoad.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUpLoad.Location = new System.Drawing.Point(24, 18);
            this.btnUpLoad.Name = "btnUpLoad";
            this.btnUpLoad.Size = new System.Drawing.Size(120, 34);
            this.btnUpLoad.TabIndex = 17;
            this.btnUpLoad.Text = "获取维修记录";
            this.btnUpLoad.Click += new System.EventHandler(this.btnUpLoad_Click);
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
            this.groupBox2.TabIndex = 3;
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
            this.维修方式,
            this.维修实施单位,
            this.维修人员,
            this.维修结果,
            this.维修费用,
            this.更换部件,
            this.部件单价,
            this.维修时间});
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
            // 维修方式
            // 
            this.维修方式.DataPropertyName = "维修方式";
            this.维修方式.HeaderText = "维修方式";
            this.维修方式.Name = "维修方式";
            // 
            // 维修实施单位
            // 
            this.维修实施单位.DataPropertyName = "维修实施单位";
            this.维修实施单位.HeaderText = "维修实施单位";
            this.维修实施单位.Name = "维修实施单位";
            this.维修实施单位.ReadOnly = true;
            this.维修实施单位.Width = 120;
            // 
            // 维修人员
            // 
            this.维修人员.DataPropertyName = "维修人员";
            this.维修人员.HeaderText = "维修人员";
            this.维修人员.Name = "维修人员";
            this.维修人员.Width = 110;
            // 
            // 维修结果
            // 
            this.维修结果.DataPropertyName = "维修结果";
            this.维修结果.HeaderText = "维修结果";
            this.维修结果.Name = "维修结果";
            this.维修结果.ReadOnly = true;
            // 
            // 维修费用
            // 
            this.维修费用.DataPropertyName = "维修费用";
            this.维修费用.HeaderText = "维修费用";
            this.维修费用.Name = "维修费用";
            // 
            // 更换部件
            // 
            this.更换部件.DataPropertyName = "更换部件";
            this.更换部件.HeaderText = "更换部件";
            this.更换部件.Name = "更换部件";
            this.更换部件.ReadOnly = true;
            // 
            // 部件单价
            // 
            this.部件单价.DataPropertyName = "部件单价";
            this.部件单价.HeaderText = "部件单价";
            this.部件单价.Name = "部件单价";
            // 
            // 维修时间
            // 
            this.维修时间.DataPropertyName = "维修时间";
            this.维修时间.HeaderText = "维修时间";
            this.维修时间.Name = "维修时间";
            // 
            // LoadRepairForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(896, 478);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnUpdate);
            this.Name = "LoadRepairForm";
            this.Text = "上传维修记录";
            this.Load += new System.EventHandler(this.LoadRepairForm_Load);
            this.btnUpdate.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridResults)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox btnUpdate;
        private System.Windows.Forms.GroupBox groupBox2;
        private Nodes.Common.Controls.NumberDataGridView gridResults;
        private System.Windows.Forms.DataGridViewTextBoxColumn 资产编号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 维修方式;
        private System.Windows.Forms.DataGridViewTextBoxColumn 维修实施单位;
        private System.Windows.Forms.DataGridViewTextBoxColumn 维修人员;
        private System.Windows.Forms.DataGridViewTextBoxColumn 维修结果;
        private System.Windows.Forms.DataGridViewTextBoxColumn 维修费用;
        private System.Windows.Forms.DataGridViewTextBoxColumn 更换部件;
        private System.Windows.Forms.DataGridViewTextBoxColumn 部件单价;
        private System.Windows.Forms.DataGridViewTextBoxColumn 维修时间;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;

        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnUpLoad;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnExport;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnUpdates;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnRollBack;
    }
}
