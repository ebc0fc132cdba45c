/*
 * Keeps a list of ownership records, each a code and a name, in a Windows form. On load, CQGSDal
 * returns a DataTable whose default view is bound to the grid. Searching only sets a RowFilter on
 * that view and makes no database call. Toolbar buttons show or hide the add and update panels.
 * Entering a grid row copies that row into the update panel. Add, update and delete call the dal,
 * and on the success value they apply the same change to the table or grid rows, so the grid stays
 * current without a reload.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Data.SqlClient;

using Nodes.Asset.Dal;
using Nodes.Common.Controls;
using Nodes.Common.Util;

namespace Nodes.Asset.Client
{
    //产权归属管理
    public class CQGSManage : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        private IContainer components;
        private ToolStrip toolStrip1;
        private ToolStripButton toolAdd;
        private ToolStripButton toolUpdate;
        private ToolStripButton toolDelete;
        private ToolStripSeparator toolStripSeparator1;
        private XPanderPanelList xPanelFilter;
        private XPanderPanel xPanderFilter;
        private Button btnSearch;
        private TextBox txtFDesc;
        private Label label1;
        private XPanderPanelList xPanelAdd;
        private XPanderPanel xPanderAdd;
        private Button btnAdd;
        private XPanderPanelList xPanelUpdate;
        private XPanderPanel xPanderUpdate;
        private Button btnUpdate;
        private NumberDataGridView gridAddStyles;
        private Label label6;
        private TextBox txtlybhSearch;
        private TextBox txtAlybh;
        private TextBox txtAlymc;
        private TextBox txtUlybh;
        private TextBox txtUlymc;
        private Label label5;
        private Label label2;
        private Label label4;
        private Label label3;
        private DataGridViewTextBoxColumn 产权归属编号;
        private DataGridViewTextBoxColumn 产权归属名称;

        /// <summary>
        /// Replaced in OnFormLoad by the table from the dal. BeginAdd appends new rows here, so
        /// they show in the grid without a reload.
        /// </summary>
        private DataTable dtsr = new DataTable();
        /// <summary>
        /// Default view of dtsr once loaded and the grid's data source. It holds the search filter,
        /// which BeginSearch sets and BeginAdd clears.
        /// </summary>
        private DataView dvsr = new DataView();
        private CQGSDal dal = new CQGSDal();

        public CQGSManage()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CQGSManage));
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeaderStyle = new DataGridViewCellStyle();
            toolStrip1 = new ToolStrip();
            toolAdd = new ToolStripButton();
            toolUpdate = new ToolStripButton();
            toolDelete = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            xPanelFilter = new XPanderPanelList();
            xPanderFilter = new XPanderPanel();
            txtlybhSearch = new TextBox();
            btnSearch = new Button();
            txtFDesc = new TextBox();
            label6 = new Label();
            label1 = new Label();
            xPanelAdd = new XPanderPanelList();
            xPanderAdd = new XPanderPanel();
            label5 = new Label();
            label2 = new Label();
            txtAlybh = new TextBox();
            txtAlymc = new TextBox();
            btnAdd = new Button();
            xPanelUpdate = new XPanderPanelList();
            xPanderUpdate = new XPanderPanel();
            label4 = new Label();
            label3 = new Label();
            txtUlybh = new TextBox();
            txtUlymc = new TextBox();
            btnUpdate = new Button();
            gridAddStyles = new NumberDataGridView();
            产权归属编号 = new DataGridViewTextBoxColumn();
            产权归属名称 = new DataGridViewTextBoxColumn();
            toolStrip1.SuspendLayout();
            xPanelFilter.SuspendLayout();
            xPanderFilter.SuspendLayout();
            xPanelAdd.SuspendLayout();
            xPanderAdd.SuspendLayout();
            xPanelUpdate.SuspendLayout();
            xPanderUpdate.SuspendLayout();
            ((ISupportInitialize)gridAddStyles).BeginInit();
            SuspendLayout();
            // 
            // toolStrip1
            // 
            toolStrip1.GripMargin = new Padding(0);
            toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip1.Items.AddRange(new ToolStripItem[] {
                toolAdd,
                toolUpdate,
                toolDelete,
                toolStripSeparator1});
            toolStrip1.Location = new Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(662, 25);
            toolStrip1.TabIndex = 0;
            toolStrip1.Text = "toolStrip1";
            // 
            // toolAdd
            // 
            toolAdd.CheckOnClick = true;
            toolAdd.Image = (Image)resources.GetObject("toolAdd.Image");
            toolAdd.ImageTransparentColor = Color.Magenta;
            toolAdd.Name = "toolAdd";
            toolAdd.Size = new Size(52, 22);
            toolAdd.Text = "增加";
            toolAdd.CheckedChanged += new EventHandler(toolAddCheckedChanged);
            // 
            // toolUpdate
            // 
            toolUpdate.CheckOnClick = true;
            toolUpdate.Image = (Image)resources.GetObject("toolUpdate.Image");
            toolUpdate.ImageTransparentColor = Color.Magenta;
            toolUpdate.Name = "toolUpdate";
            toolUpdate.Size = new Size(52, 22);
            toolUpdate.Text = "修改";
            toolUpdate.CheckedChanged += new EventHandler(toolUpdateCheckedChanged);
            // 
            // toolDelete
            // 
            toolDelete.Image = (Image)resources.GetObject("toolDelete.Image");
            toolDelete.ImageTransparentColor = Color.Magenta;
            toolDelete.Name = "toolDelete";
            toolDelete.Size = new Size(52, 22);
            toolDelete.Text = "删除";
            toolDelete.Click += new EventHandler(OnDelete);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 25);
            // 
            // xPanelFilter
            // 
            xPanelFilter.CaptionStyle = CaptionStyle.Flat;
            xPanelFilter.Controls.Add(xPanderFilter);
            xPanelFilter.Dock = DockStyle.Top;
            xPanelFilter.GradientBackground = Color.Empty;
            xPanelFilter.Location = new Point(0, 25);
            xPanelFilter.Name = "xPanelFilter";
            xPanelFilter.PanelStyle = PanelStyle.Office2007;
            xPanelFilter.ShowExpandIcon = true;
            xPanelFilter.Size = new Size(662, 69);
            xPanelFilter.TabIndex = 3;
            xPanelFilter.Text = "xPanderPanelList1";
            xPanelFilter.Visible = false;
            // 
            // xPanderFilter
            // 
            xPanderFilter.BackColor = Color.Transparent;
            xPanderFilter.BorderColor = Color.FromArgb(59, 97, 156);
            xPanderFilter.CaptionFont = new Font("宋体", 8.75F, FontStyle.Bold);
            xPanderFilter.CaptionForeColor = SystemColors.ControlText;
            xPanderFilter.CloseIconForeColor = SystemColors.ActiveCaptionText;
            xPanderFilter.ColorCaptionGradientBegin = Color.FromArgb(127, 177, 250);
            xPanderFilter.ColorCaptionGradientEnd = Color.FromArgb(0, 53, 145);
            xPanderFilter.ColorCaptionGradientMiddle = Color.FromArgb(82, 127, 208);
            xPanderFilter.ColorFlatCaptionGradientBegin = Color.FromArgb(203, 225, 252);
            xPanderFilter.ColorFlatCaptionGradientEnd = Color.FromArgb(227, 239, 255);
            xPanderFilter.Controls.Add(txtlybhSearch);
            xPanderFilter.Controls.Add(btnSearch);
            xPanderFilter.Controls.Add(txtFDesc);
            xPanderFilter.Controls.Add(label6);
            xPanderFilter.Controls.Add(label1);
            xPanderFilter.Expand = true;
            xPanderFilter.ForeColor = SystemColors.ControlText;
            xPanderFilter.Image = null;
            xPanderFilter.InnerBorderColor = Color.White;
            xPanderFilter.Name = "xPanderFilter";
            xPanderFilter.PanelStyle = PanelStyle.Office2007;
            xPanderFilter.Size = new Size(662, 69);
            xPanderFilter.TabIndex = 0;
            xPanderFilter.Text = "查询";
            xPanderFilter.ExpandClick += new EventHandler<EventArgs>(xPanderFilterExpandClick);
            // 
            // txtlybhSearch
            // 
            txtlybhSearch.Location = new Point(110, 35);
            txtlybhSearch.MaxLength = 32;
            txtlybhSearch.Name = "txtlybhSearch";
            txtlybhSearch.Size = new Size(146, 21);
            txtlybhSearch.TabIndex = 4;
            // 
            // btnSearch
            // 
            btnSearch.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnSearch.FlatStyle = FlatStyle.Popup;
            btnSearch.Image = (Image)resources.GetObject("btnSearch.Image");
            btnSearch.Location = new Point(614, 34);
            btnSearch.Name = "btnSearch";
            btnSearch.Size = new Size(36, 21);
            btnSearch.TabIndex = 3;
            btnSearch.UseVisualStyleBackColor = true;
            btnSearch.Click += new EventHandler(OnSearch);
            // 
            // txtFDesc
            // 
            txtFDesc.Location = new Point(368, 34);
            txtFDesc.MaxLength = 32;
            txtFDesc.Name = "txtFDesc";
            txtFDesc.Size = new Size(151, 21);
            txtFDesc.TabIndex = 2;
            txtFDesc.KeyPress += new KeyPressEventHandler(OnFilterDescKeyPress);
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(30, 39);
            label6.Name = "label6";
            label6.Size = new Size(77, 12);
            label6.TabIndex = 0;
            label6.Text = "产权归属编号";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(289, 39);
            label1.Name = "label1";
            label1.Size = new Size(77, 12);
            label1.TabIndex = 1;
            label1.Text = "产权归属名称";
            // 
            // xPanelAdd
            // 
            xPanelAdd.CaptionStyle = CaptionStyle.Flat;
            xPanelAdd.Controls.Add(xPanderAdd);
            xPanelAdd.Dock = DockStyle.Top;
            xPanelAdd.GradientBackground = Color.Empty;
            xPanelAdd.Location = new Point(0, 163);
            xPanelAdd.Name = "xPanelAdd";
            xPanelAdd.PanelStyle = PanelStyle.Office2007;
            xPanelAdd.ShowExpandIcon = true;
            xPanelAdd.Size = new Size(662, 69);
            xPanelAdd.TabIndex = 7;
            xPanelAdd.Text = "xPanderPanelList1";
            xPanelAdd.Visible = false;
            // 
            // xPanderAdd
            // 
            xPanderAdd.BackColor = Color.Transparent;
            xPanderAdd.BorderColor = Color.FromArgb(59, 97, 156);
            xPanderAdd.CaptionFont = new Font("宋体", 8.75F, FontStyle.Bold);
            xPanderAdd.CaptionForeColor = SystemColors.ControlText;
            xPanderAdd.CloseIconForeColor = SystemColors.ActiveCaptionText;
            xPanderAdd.ColorCaptionGradientBegin = Color.FromArgb(127, 177, 250);
            xPanderAdd.ColorCaptionGradientEnd = Color.FromArgb(0, 53, 145);
            xPanderAdd.ColorCaptionGradientMiddle = Color.FromArgb(82, 127, 208);
            xPanderAdd.ColorFlatCaptionGradientBegin = Color.FromArgb(203, 225, 252);
            xPanderAdd.ColorFlatCaptionGradientEnd = Color.FromArgb(227, 239, 255);
            xPanderAdd.Controls.Add(label5);
            xPanderAdd.Controls.Add(label2);
            xPanderAdd.Controls.Add(txtAlybh);
            xPanderAdd.Controls.Add(txtAlymc);
            xPanderAdd.Controls.Add(btnAdd);
            xPanderAdd.Expand = true;
            xPanderAdd.ForeColor = SystemColors.ControlText;
            xPanderAdd.Image = null;
            xPanderAdd.InnerBorderColor = Color.White;
            xPanderAdd.Name = "xPanderAdd";
            xPanderAdd.PanelStyle = PanelStyle.Office2007;
            xPanderAdd.Size = new Size(662, 69);
            xPanderAdd.TabIndex = 0;
            xPanderAdd.Text = "增加";
            xPanderAdd.ExpandClick += new EventHandler<EventArgs>(xPanderAddExpandClick);
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(289, 40);
            label5.Name = "label5";
            label5.Size = new Size(77, 12);
            label5.TabIndex = 14;
            label5.Text = "产权归属名称";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(30, 40);
            label2.Name = "label2";
            label2.Size = new Size(77, 12);
            label2.TabIndex = 13;
            label2.Text = "产权归属编号";
            // 
            // txtAlybh
            // 
            txtAlybh.Location = new Point(110, 37);
            txtAlybh.MaxLength = 32;
            txtAlybh.Name = "txtAlybh";
            txtAlybh.Size = new Size(146, 21);
            txtAlybh.TabIndex = 12;
            // 
            // txtAlymc
            // 
            txtAlymc.Location = new Point(369, 36);
            txtAlymc.MaxLength = 32;
            txtAlymc.Name = "txtAlymc";
            txtAlymc.Size = new Size(151, 21);
            txtAlymc.TabIndex = 11;
            // 
            // btnAdd
            // 
            btnAdd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnAdd.FlatStyle = FlatStyle.Popup;
            btnAdd.Image = (Image)resources.GetObject("btnAdd.Image");
            btnAdd.Location = new Point(614, 35);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(36, 21);
            btnAdd.TabIndex = 4;
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += new EventHandler(OnAdd);
            // 
            // xPanelUpdate
            // 
            xPanelUpdate.CaptionStyle = CaptionStyle.Flat;
            xPanelUpdate.Controls.Add(xPanderUpdate);
            xPanelUpdate.Dock = DockStyle.Top;
            xPanelUpdate.GradientBackground = Color.Empty;
            xPanelUpdate.Location = new Point(0, 94);
            xPanelUpdate.Name = "xPanelUpdate";
            xPanelUpdate.PanelStyle = PanelStyle.Office2007;
            xPanelUpdate.ShowExpandIcon = true;
            xPanelUpdate.Size = new Size(662, 69);
            xPanelUpdate.TabIndex = 8;
            xPanelUpdate.Text = "xPanderPanelList1";
            xPanelUpdate.Visible = false;
            // 
            // xPanderUpdate
            // 
            xPanderUpdate.BackColor = Color.Transparent;
            xPanderUpdate.BorderColor = Color.FromArgb(59, 97, 156);
            xPanderUpdate.CaptionFont = new Font("宋体", 8.75F, FontStyle.Bold);
            xPanderUpdate.CaptionForeColor = SystemColors.ControlText;
            xPanderUpdate.CloseIconForeColor = SystemColors.ActiveCaptionText;
            xPanderUpdate.ColorCaptionGradientBegin = Color.FromArgb(127, 177, 250);
            xPanderUpdate.ColorCaptionGradientEnd = Color.FromArgb(0, 53, 145);
            xPanderUpdate.ColorCaptionGradientMiddle = Color.FromArgb(82, 127, 208);
            xPanderUpdate.ColorFlatCaptionGradientBegin = Color.FromArgb(203, 225, 252);
            xPanderUpdate.ColorFlatCaptionGradientEnd = Color.FromArgb(227, 239, 255);
            xPanderUpdate.Controls.Add(label4);
            xPanderUpdate.Controls.Add(label3);
            xPanderUpdate.Controls.Add(txtUlybh);
            xPanderUpdate.Controls.Add(txtUlymc);
            xPanderUpdate.Controls.Add(btnUpdate);
            xPanderUpdate.Expand = true;
            xPanderUpdate.ForeColor = SystemColors.ControlText;
            xPanderUpdate.Image = null;
            xPanderUpdate.InnerBorderColor = Color.White;
            xPanderUpdate.Name = "xPanderUpdate";
            xPanderUpdate.PanelStyle = PanelStyle.Office2007;
            xPanderUpdate.Size = new Size(662, 69);
            xPanderUpdate.TabIndex = 0;
            xPanderUpdate.Text = "修改";
            xPanderUpdate.ExpandClick += new EventHandler<EventArgs>(xPanderUpdateExpandClick);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(289, 39);
            label4.Name = "label4";
            label4.Size = new Size(77, 12);
            label4.TabIndex = 10;
            label4.Text = "产权归属名称";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(29, 39);
            label3.Name = "label3";
            label3.Size = new Size(77, 12);
            label3.TabIndex = 9;
            label3.Text = "产权归属编号";
            // 
            // txtUlybh
            // 
            txtUlybh.BackColor = Color.White;
            txtUlybh.Location = new Point(109, 35);
            txtUlybh.MaxLength = 32;
            txtUlybh.Name = "txtUlybh";
            txtUlybh.ReadOnly = true;
            txtUlybh.Size = new Size(146, 21);
            txtUlybh.TabIndex = 8;
            // 
            // txtUlymc
            // 
            txtUlymc.Location = new Point(369, 35);
            txtUlymc.MaxLength = 32;
            txtUlymc.Name = "txtUlymc";
            txtUlymc.Size = new Size(151, 21);
            txtUlymc.TabIndex = 7;
            // 
            // btnUpdate
            // 
            btnUpdate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnUpdate.FlatStyle = FlatStyle.Popup;
            btnUpdate.Image = (Image)resources.GetObject("btnUpdate.Image");
            btnUpdate.Location = new Point(614, 34);
            btnUpdate.Name = "btnUpdate";
            btnUpdate.Size = new Size(36, 21);
            btnUpdate.TabIndex = 4;
            btnUpdate.UseVisualStyleBackColor = true;
            btnUpdate.Click += new EventHandler(OnUpdate);
            // 
            // gridAddStyles
            // 
            gridAddStyles.AllowUserToAddRows = false;
            gridAddStyles.AllowUserToDeleteRows = false;
            gridAddStyles.BackgroundColor = Color.White;
            gridAddStyles.BorderStyle = BorderStyle.Fixed3D;
            headerStyle.Alignment = DataGridViewContentAlignment.TopCenter;
            headerStyle.BackColor = SystemColors.Control;
            headerStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            gridAddStyles.ColumnHeadersDefaultCellStyle = headerStyle;
            gridAddStyles.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridAddStyles.Columns.AddRange(new DataGridViewColumn[] {
                产权归属编号,
                产权归属名称});
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = SystemColors.Window;
            cellStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            cellStyle.ForeColor = SystemColors.ControlText;
            cellStyle.SelectionBackColor = Color.FromArgb(255, 128, 0);
            cellStyle.SelectionForeColor = SystemColors.HighlightText;
            cellStyle.WrapMode = DataGridViewTriState.False;
            gridAddStyles.DefaultCellStyle = cellStyle;
            gridAddStyles.Dock = DockStyle.Fill;
            gridAddStyles.Location = new Point(0, 232);
            gridAddStyles.MultiSelect = false;
            gridAddStyles.Name = "gridAddStyles";
            gridAddStyles.ReadOnly = true;
            rowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = SystemColors.Control;
            rowHeaderStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            rowHeaderStyle.ForeColor = SystemColors.WindowText;
            rowHeaderStyle.SelectionBackColor = Color.FromArgb(192, 64, 0);
            rowHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = DataGridViewTriState.True;
            gridAddStyles.RowHeadersDefaultCellStyle = rowHeaderStyle;
            gridAddStyles.RowTemplate.Height = 23;
            gridAddStyles.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridAddStyles.Size = new Size(662, 225);
            gridAddStyles.TabIndex = 1;
            gridAddStyles.RowEnter += new DataGridViewCellEventHandler(OnGridRowEnter);
            // 
            // 产权归属编号
            // 
            产权归属编号.DataPropertyName = "产权归属编号";
            产权归属编号.HeaderText = "产权归属编号";
            产权归属编号.Name = "产权归属编号";
            产权归属编号.ReadOnly = true;
            产权归属编号.Width = 120;
            // 
            // 产权归属名称
            // 
            产权归属名称.DataPropertyName = "产权归属名称";
            产权归属名称.HeaderText = "产权归属名称";
            产权归属名称.Name = "产权归属名称";
            产权归属名称.ReadOnly = true;
            产权归属名称.Width = 200;
            // 
            // CQGSManage
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(662, 457);
            Controls.Add(gridAddStyles);
            Controls.Add(xPanelAdd);
            Controls.Add(xPanelUpdate);
            Controls.Add(xPanelFilter);
            Controls.Add(toolStrip1);
            Name = "CQGSManage";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "产权归属管理";
            Load += new EventHandler(OnFormLoad);
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            xPanelFilter.ResumeLayout(false);
            xPanderFilter.ResumeLayout(false);
            xPanderFilter.PerformLayout();
            xPanelAdd.ResumeLayout(false);
            xPanderAdd.ResumeLayout(false);
            xPanderAdd.PerformLayout();
            xPanelUpdate.ResumeLayout(false);
            xPanderUpdate.ResumeLayout(false);
            xPanderUpdate.PerformLayout();
            ((ISupportInitialize)gridAddStyles).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            try
            {
                dtsr = dal.getCqgs();
                dvsr = dtsr.DefaultView;
                // Turning off automatic columns keeps only the two designer columns. They bind by
                // DataPropertyName to table columns with the same names.
                gridAddStyles.AutoGenerateColumns = false;
                gridAddStyles.DataSource = dvsr;
                // The filter panel appears only after a successful load. If the load throws
                // SqlException, the grid stays unbound with DataSource null, and BeginUpdate,
                // OnDelete and OnGridRowEnter check for that.
                xPanelFilter.Visible = true;
            }
            catch (SqlException ex)
            {
                MsgBox.Err(ex.Message);
            }
        }

        /// <summary>
        /// 修改产权归属信息
        /// </summary>
        private void OnUpdate(object sender, EventArgs e)
        {
            BeginUpdate();
        }

        private void BeginUpdate()
        {
            if (gridAddStyles.DataSource == null || gridAddStyles.SelectedRows.Count == 0)
            {
                MsgBox.Warn("请选中要修改的产权归属。");
                return;
            }
            // Only the name is checked here. The code comes from the read-only txtUlybh, which
            // OnGridRowEnter fills.
            if (txtUlymc.Text.Trim().Length == 0)
            {
                MsgBox.Warn("产权归属名称必须填写。");
                txtUlymc.Focus();
                return;
            }
            try
            {
                int ret = dal.updateCQGS(txtUlybh.Text.Trim(), txtUlymc.Text.Trim());
                // Only a return of exactly 1 counts as success. Any other value shows the retry
                // warning and leaves the grid unchanged.
                if (ret == 1)
                {
                    // Writing the new name into the bound cell updates the underlying row, so the
                    // grid matches the database without a reload.
                    gridAddStyles.SelectedRows[0].Cells["产权归属名称"].Value = txtUlymc.Text.Trim();
                    MsgBox.OK("修改成功！");
                }
                else
                {
                    MsgBox.Warn("修改失败，请重试！");
                }
            }
            catch (SqlException ex)
            {
                MsgBox.Err(ex.Message);
            }
        }

        /// <summary>
        /// 增加产权归属
        /// </summary>
        private void OnAdd(object sender, EventArgs e)
        {
            BeginAdd();

        }

        private void BeginAdd()
        {
            // Both fields are trimmed first, so input made only of spaces counts as empty.
            if (txtAlybh.Text.Trim().Length == 0 || txtAlymc.Text.Trim().Length == 0)
            {
                MsgBox.Warn("产权归属编号和产权归属名称必须填写。");
                return;
            }

            int ret = dal.AddCQGS(txtAlybh.Text.Trim(), txtAlymc.Text.Trim());
            // A return of 0 is reported as a duplicate code. Any other value goes on to add the
            // row locally.
            if (ret == 0)
            {
                MsgBox.Warn("产权归属编号重复，请重新输入!");
                txtAlybh.Focus();
                return;
            }

            // The local row gets the same trimmed values that were sent to the dal, so it matches
            // what was stored.
            DataRow row = dtsr.NewRow();
            row["产权归属编号"] = txtAlybh.Text.Trim();
            row["产权归属名称"] = txtAlymc.Text.Trim();
            dtsr.Rows.Add(row);
            // The filter is cleared so the new row cannot be hidden by an earlier search. The new
            // row, wherever a sort by a column header has put it, then becomes the current row,
            // which selects it and fills the update panel.
            dvsr.RowFilter = "";
            foreach (DataGridViewRow gridRow in gridAddStyles.Rows)
                if (((DataRowView)gridRow.DataBoundItem).Row == row)
                    gridAddStyles.CurrentCell = gridRow.Cells[0];
            MsgBox.OK("添加成功!");
            txtAlybh.Text = "";
            txtAlymc.Text = "";
        }

        /// <summary>
        /// 删除产权归属信息
        /// </summary>
        private void OnDelete(object sender, EventArgs e)
        {
            if (gridAddStyles.DataSource == null || gridAddStyles.SelectedRows.Count == 0)
            {
                MsgBox.Warn("请选中要删除的产权归属。");
                return;
            }
            DataGridViewRow row = gridAddStyles.SelectedRows[0];

            // The confirmation names the record, read from the selected row's name cell.
            if (MsgBox.Ask("确定要删除产权归属“" + Converts.ToString((row.Cells["产权归属名称"].Value.ToString())) + "”吗？") != DialogResult.Yes)
            {
                return;
            }
            try
            {
                // The record is deleted by the code in the selected row's code cell.
                int ret = dal.DeleteCQGS(row.Cells["产权归属编号"].Value.ToString());
                if (ret == 1)
                {
                    // The row leaves the grid only when the dal returns 1. On any other result it
                    // stays visible.
                    gridAddStyles.Rows.Remove(row);
                    MsgBox.OK("删除成功!");
                }
                else
                {
                    MsgBox.Warn("删除失败，请重试！");
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                MsgBox.Err(ex.Message);
            }
        }

        /// <summary>
        /// 查询产权归属
        /// </summary>
        private void OnSearch(object sender, EventArgs e)
        {
            BeginSearch();
        }

        private void BeginSearch()
        {
            // Matches are exact equality, not substring. If both boxes are blank the filter stays
            // empty and every row shows. For example, code A'1 with a blank name gives 产权归属编号 =
            // 'A''1'. Single quotes are doubled so the DataView expression reads them as part of
            // the literal.
            string filter = "";
            if (txtlybhSearch.Text.Trim() != "")
            {
                filter = "产权归属编号 = '" + txtlybhSearch.Text.Trim().Replace("'", "''") + "'";
            }
            if (txtFDesc.Text.Trim() != "")
            {
                if (filter != "")
                {
                    filter += " and ";
                }
                filter += "产权归属名称 = '" + txtFDesc.Text.Trim().Replace("'", "''") + "'";
            }
            // Rows that don't match are only hidden. They stay in dtsr and reappear when the
            // filter changes.
            dvsr.RowFilter = filter;
        }

        private void OnFilterDescKeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is Enter, so pressing Enter in the name box runs the same search as the
            // button.
            if (e.KeyChar == 13)
            {
                BeginSearch();
            }
        }

        private void OnGridRowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Without a data source there are no bound rows to read, for example after a failed
            // load.
            if (gridAddStyles.DataSource == null)
            {
                return;
            }

            // These copies feed the update panel. The code filled in here is the key that
            // BeginUpdate sends. They come from the entered row: while RowEnter runs, SelectedRows
            // need not hold it yet.
            txtUlybh.Text = Converts.ToString(gridAddStyles.Rows[e.RowIndex].Cells["产权归属编号"].Value);
            txtUlymc.Text = Converts.ToString(gridAddStyles.Rows[e.RowIndex].Cells["产权归属名称"].Value);
        }

        private void xPanderFilterExpandClick(object sender, EventArgs e)
        {
        }

        private void toolFilterCheckedChanged(object sender, EventArgs e)
        {
        }

        private void toolAddCheckedChanged(object sender, EventArgs e)
        {
            // CheckOnClick flips Checked on each click, so one button both opens and closes the
            // panel. Focus goes to the code box for typing.
            xPanelAdd.Visible = toolAdd.Checked;
            txtAlybh.Focus();
        }

        private void xPanderAddExpandClick(object sender, EventArgs e)
        {
            // Clicking the panel caption toggles the toolbar button. Its CheckedChanged handler
            // then sets the panel's visibility, so panel and button stay in step.
            toolAdd.Checked = !toolAdd.Checked;
        }

        private void xPanderUpdateExpandClick(object sender, EventArgs e)
        {
            toolUpdate.Checked = !toolUpdate.Checked;
        }

        private void toolUpdateCheckedChanged(object sender, EventArgs e)
        {
            // Same pattern as the add panel, but the update panel is filled from the current grid
            // row rather than by typing a code.
            xPanelUpdate.Visible = toolUpdate.Checked;
        }

        private void OnUpdateTextChanged(object sender, EventArgs e)
        {
        }

        private void OnAddTextChanged(object sender, EventArgs e)
        {
        }

        private void OnFilterSelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void OnUpdateDescKeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter runs the same update as the button, with the same checks.
            if (e.KeyChar == 13)
            {
                BeginUpdate();
            }
        }

        private void OnAddDescKeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter runs the same add as the button, with the same checks.
            if (e.KeyChar == 13)
            {
                BeginAdd();
            }
        }
    }
}
