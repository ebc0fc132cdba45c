/*
 * Maintains a two-column code-and-name lookup table in one form. Subclasses pass a caption stem,
 * the code and name column names, and four data delegates, and the form builds its grid, headers,
 * labels and messages from them. On load the list delegate fills a DataTable, and that table's
 * default view feeds the grid. Search, add, update and delete then change that table and view in
 * memory once each delegate call succeeds, so the grid changes without a reload. Entering a grid
 * row copies its code and name into the update panel. The add and update panels are shown or
 * hidden by the checked state of their toolbar buttons.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

using Nodes.Common.Controls;
using Nodes.Common.Util;

namespace Nodes.Asset.Client.MDM
{
    /// <summary>
    /// 编号、名称两列的基础数据维护（同 CQGSManage）：列表、查询、增加、修改、删除。
    /// 子类给出名称（如“资产来源”，标题为“资产来源管理”，两列显示为“资产来源编号”“资产来源名称”）、
    /// 表的编号列和名称列，以及读取、增加（编号重复时返回 0）、修改、删除的方法。图片取自 CQGSManage。
    /// </summary>
    public class LookupManage : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        private ToolStrip toolStrip1;
        private ToolStripButton toolAdd;
        private ToolStripButton toolUpdate;
        private ToolStripButton toolDelete;
        private XPanderPanelList xPanelFilter;
        private XPanderPanelList xPanelAdd;
        private XPanderPanelList xPanelUpdate;
        private TextBox txtlybhSearch;
        private TextBox txtFDesc;
        private TextBox txtAlybh;
        private TextBox txtAlymc;
        private TextBox txtUlybh;
        private TextBox txtUlymc;
        private Button btnSearch;
        private Button btnAdd;
        private Button btnUpdate;
        private NumberDataGridView gridAddStyles;

        /// <summary>
        /// Caption stem for the window title, the grid headers, the panel labels and every message
        /// text.
        /// </summary>
        private string item;
        /// <summary>
        /// Column names in the table that list returns; they bind the grid columns, name the cells
        /// read by OnUpdate, OnDelete and OnGridRowEnter, and appear bracketed in the search
        /// filter.
        /// </summary>
        private string codeColumn;
        private string nameColumn;
        /// <summary>
        /// Data delegates: add counts any non-zero result as added and 0 as a duplicate code, while
        /// update and delete count as done only when they return 1; any other result leaves the
        /// grid unchanged.
        /// </summary>
        private Func<DataTable> list;
        private Func<string, string, int> add;
        private Func<string, string, int> update;
        private Func<string, int> delete;

        /// <summary>
        /// Placeholders until OnFormLoad replaces both with the loaded table and its default view.
        /// </summary>
        private DataTable dtsr = new DataTable();
        private DataView dvsr = new DataView();

        protected LookupManage(string item, string codeColumn, string nameColumn, Func<DataTable> list,
            Func<string, string, int> add, Func<string, string, int> update, Func<string, int> delete)
        {
            this.item = item;
            this.codeColumn = codeColumn;
            this.nameColumn = nameColumn;
            this.list = list;
            this.add = add;
            this.update = update;
            this.delete = delete;
            // Must run after the fields are set, because it reads item and the column names to
            // build the headers, labels and title.
            InitializeComponent();
        }

        /// <summary>
        /// Docking is laid out from the last added control back, so the tool strip sits on top,
        /// then the filter, update and add panels, and the grid fills what is left. The three
        /// panels start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CQGSManage));
            toolStrip1 = new ToolStrip();
            toolAdd = new ToolStripButton("增加", (Image)resources.GetObject("toolAdd.Image"));
            toolUpdate = new ToolStripButton("修改", (Image)resources.GetObject("toolUpdate.Image"));
            toolDelete = new ToolStripButton("删除", (Image)resources.GetObject("toolDelete.Image"));
            txtlybhSearch = new TextBox();
            txtFDesc = new TextBox();
            btnSearch = new Button();
            txtAlybh = new TextBox();
            txtAlymc = new TextBox();
            btnAdd = new Button();
            txtUlybh = new TextBox();
            txtUlymc = new TextBox();
            btnUpdate = new Button();
            gridAddStyles = new NumberDataGridView();
            ((ISupportInitialize)gridAddStyles).BeginInit();
            SuspendLayout();
            // 
            // toolStrip1
            // 
            toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip1.Items.AddRange(new ToolStripItem[] {
                toolAdd,
                toolUpdate,
                toolDelete,
                new ToolStripSeparator()});
            toolAdd.CheckOnClick = true;
            toolAdd.CheckedChanged += new EventHandler(toolAddCheckedChanged);
            toolUpdate.CheckOnClick = true;
            toolUpdate.CheckedChanged += new EventHandler(toolUpdateCheckedChanged);
            toolDelete.Click += new EventHandler(OnDelete);
            // 
            // xPanelFilter, xPanelAdd, xPanelUpdate
            // 
            xPanelFilter = CreatePanel("查询", txtlybhSearch, txtFDesc, btnSearch, (Image)resources.GetObject("btnSearch.Image"));
            btnSearch.Click += new EventHandler(OnSearch);
            txtFDesc.KeyPress += new KeyPressEventHandler(OnFilterDescKeyPress);
            xPanelAdd = CreatePanel("增加", txtAlybh, txtAlymc, btnAdd, (Image)resources.GetObject("btnAdd.Image"));
            btnAdd.Click += new EventHandler(OnAdd);
            ((XPanderPanel)xPanelAdd.Controls[0]).ExpandClick += new EventHandler<EventArgs>(xPanderAddExpandClick);
            xPanelUpdate = CreatePanel("修改", txtUlybh, txtUlymc, btnUpdate, (Image)resources.GetObject("btnUpdate.Image"));
            btnUpdate.Click += new EventHandler(OnUpdate);
            ((XPanderPanel)xPanelUpdate.Controls[0]).ExpandClick += new EventHandler<EventArgs>(xPanderUpdateExpandClick);
            txtUlybh.BackColor = Color.White;
            txtUlybh.ReadOnly = true;
            // 
            // gridAddStyles
            // 
            gridAddStyles.AllowUserToAddRows = false;
            gridAddStyles.AllowUserToDeleteRows = false;
            gridAddStyles.BackgroundColor = Color.White;
            gridAddStyles.BorderStyle = BorderStyle.Fixed3D;
            gridAddStyles.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.TopCenter;
            gridAddStyles.Columns.AddRange(new DataGridViewColumn[] {
                CreateColumn(codeColumn, item + "编号", 120),
                CreateColumn(nameColumn, item + "名称", 200)});
            gridAddStyles.DefaultCellStyle.SelectionBackColor = Color.FromArgb(255, 128, 0);
            gridAddStyles.RowHeadersDefaultCellStyle.SelectionBackColor = Color.FromArgb(192, 64, 0);
            gridAddStyles.Dock = DockStyle.Fill;
            gridAddStyles.MultiSelect = false;
            gridAddStyles.ReadOnly = true;
            gridAddStyles.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridAddStyles.RowEnter += new DataGridViewCellEventHandler(OnGridRowEnter);
            // 
            // LookupManage
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(662, 457);
            Controls.Add(gridAddStyles);
            Controls.Add(xPanelAdd);
            Controls.Add(xPanelUpdate);
            Controls.Add(xPanelFilter);
            Controls.Add(toolStrip1);
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = item + "管理";
            Load += new EventHandler(OnFormLoad);
            ((ISupportInitialize)gridAddStyles).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// 一行“编号、名称、按钮”的面板，隐藏，停靠在上方。
        /// </summary>
        private XPanderPanelList CreatePanel(string caption, TextBox txtCode, TextBox txtName, Button button, Image image)
        {
            // Each list holds exactly one XPanderPanel, which InitializeComponent reaches as
            // Controls[0] to hook ExpandClick; both text boxes are capped at 32 characters.
            XPanderPanelList panelList = new XPanderPanelList();
            XPanderPanel panel = new XPanderPanel();
            panel.BorderColor = Color.FromArgb(59, 97, 156);
            panel.CaptionFont = new Font("宋体", 8.75F, FontStyle.Bold);
            panel.Size = new Size(662, 69);
            panel.Text = caption;
            panel.Controls.Add(CreateLabel(item + "编号", 30));
            panel.Controls.Add(txtCode);
            panel.Controls.Add(CreateLabel(item + "名称", 289));
            panel.Controls.Add(txtName);
            panel.Controls.Add(button);
            txtCode.Location = new Point(110, 35);
            txtCode.MaxLength = 32;
            txtCode.Size = new Size(146, 21);
            txtName.Location = new Point(368, 35);
            txtName.MaxLength = 32;
            txtName.Size = new Size(151, 21);
            button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            button.FlatStyle = FlatStyle.Popup;
            button.Image = image;
            button.Location = new Point(614, 34);
            button.Size = new Size(36, 21);
            panelList.CaptionStyle = CaptionStyle.Flat;
            panelList.Controls.Add(panel);
            panelList.Dock = DockStyle.Top;
            panelList.ShowExpandIcon = true;
            panelList.Size = new Size(662, 69);
            panelList.Visible = false;
            return panelList;
        }

        private static Label CreateLabel(string text, int x)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(x, 39);
            label.Text = text;
            return label;
        }

        private static DataGridViewTextBoxColumn CreateColumn(string column, string header, int width)
        {
            DataGridViewTextBoxColumn gridColumn = new DataGridViewTextBoxColumn();
            gridColumn.DataPropertyName = column;
            gridColumn.HeaderText = header;
            gridColumn.Name = column;
            gridColumn.Width = width;
            return gridColumn;
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            try
            {
                // A SqlException from the list delegate leaves the grid unbound and the filter
                // panel hidden.
                dtsr = list();
                // The grid and the filter share this view; BeginSearch only sets its RowFilter.
                dvsr = dtsr.DefaultView;
                gridAddStyles.AutoGenerateColumns = false;
                gridAddStyles.DataSource = dvsr;
                xPanelFilter.Visible = true;
            }
            catch (SqlException ex)
            {
                MsgBox.Err(ex.Message);
            }
        }

        private void OnUpdate(object sender, EventArgs e)
        {
            // The update boxes are filled from the current row, so the update is refused while the
            // grid has no selection.
            if (gridAddStyles.DataSource == null || gridAddStyles.SelectedRows.Count == 0)
            {
                MsgBox.Warn("请选中要修改的" + item + "。");
                return;
            }
            if (txtUlymc.Text.Trim().Length == 0)
            {
                MsgBox.Warn(item + "名称必须填写。");
                txtUlymc.Focus();
                return;
            }
            try
            {
                // The code comes from the read-only box, so only the name can change. Writing the
                // cell updates the bound row, so the grid and later filters see the new name.
                if (update(txtUlybh.Text.Trim(), txtUlymc.Text.Trim()) == 1)
                {
                    gridAddStyles.SelectedRows[0].Cells[nameColumn].Value = txtUlymc.Text.Trim();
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

        private void OnAdd(object sender, EventArgs e)
        {
            // Both boxes are required after trimming, so a blank code or name never reaches add.
            if (txtAlybh.Text.Trim().Length == 0 || txtAlymc.Text.Trim().Length == 0)
            {
                MsgBox.Warn(item + "编号和" + item + "名称必须填写。");
                return;
            }
            try
            {
                // On a duplicate code the typed text stays in place so the user can change the
                // code.
                if (add(txtAlybh.Text.Trim(), txtAlymc.Text.Trim()) == 0)
                {
                    MsgBox.Warn(item + "编号重复，请重新输入!");
                    txtAlybh.Focus();
                    return;
                }
            }
            catch (SqlException ex)
            {
                MsgBox.Err(ex.Message);
                return;
            }

            // The row goes into the in-memory table only after add succeeds, and the last grid row
            // is taken to be the new one.
            DataRow row = dtsr.NewRow();
            row[codeColumn] = txtAlybh.Text.Trim();
            row[nameColumn] = txtAlymc.Text.Trim();
            dtsr.Rows.Add(row);
            // The filter is cleared so the new row shows; making it the current row also fills the update panel.
            dvsr.RowFilter = "";
            gridAddStyles.CurrentCell = gridAddStyles.Rows[gridAddStyles.Rows.Count - 1].Cells[0];
            MsgBox.OK("添加成功!");
            txtAlybh.Text = "";
            txtAlymc.Text = "";
        }

        private void OnDelete(object sender, EventArgs e)
        {
            if (gridAddStyles.DataSource == null || gridAddStyles.SelectedRows.Count == 0)
            {
                MsgBox.Warn("请选中要删除的" + item + "。");
                return;
            }
            DataGridViewRow row = gridAddStyles.SelectedRows[0];
            // The confirmation shows the name, but the deletion is keyed by the code.
            if (MsgBox.Ask("确定要删除" + item + "“" + Converts.ToString(row.Cells[nameColumn].Value) + "”吗？") != DialogResult.Yes)
            {
                return;
            }
            try
            {
                if (delete(Converts.ToString(row.Cells[codeColumn].Value)) == 1)
                {
                    // Removing the bound grid row also deletes it from the bound view, so the grid
                    // matches the database without a reload.
                    gridAddStyles.Rows.Remove(row);
                    MsgBox.OK("删除成功!");
                }
                else
                {
                    MsgBox.Warn("删除失败，请重试！");
                }
            }
            catch (SqlException ex)
            {
                MsgBox.Err(ex.Message);
            }
        }

        private void OnSearch(object sender, EventArgs e)
        {
            // Exact matches on code and/or name; apostrophes are doubled to stay inside the literal.
            string filter = "";
            // Example for AssetSource: code A1 with a blank name gives [来源编号] = 'A1'. When both
            // boxes are filled the two conditions are joined with and. When both are blank the
            // filter is empty and every row shows.
            if (txtlybhSearch.Text.Trim() != "")
            {
                filter = "[" + codeColumn + "] = '" + txtlybhSearch.Text.Trim().Replace("'", "''") + "'";
            }
            if (txtFDesc.Text.Trim() != "")
            {
                if (filter != "")
                {
                    filter += " and ";
                }
                filter += "[" + nameColumn + "] = '" + txtFDesc.Text.Trim().Replace("'", "''") + "'";
            }
            dvsr.RowFilter = filter;
        }

        private void OnFilterDescKeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the name box runs the search.
            if (e.KeyChar == 13)
            {
                // Only the name box is hooked; the key event args are passed on, and OnSearch
                // ignores them.
                OnSearch(sender, e);
            }
        }

        private void OnGridRowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // The entered row: while RowEnter runs, SelectedRows need not hold it yet (right after binding or
            // filtering it holds no row).
            DataGridViewRow row = gridAddStyles.Rows[e.RowIndex];
            txtUlybh.Text = Converts.ToString(row.Cells[codeColumn].Value);
            txtUlymc.Text = Converts.ToString(row.Cells[nameColumn].Value);
        }

        private void toolAddCheckedChanged(object sender, EventArgs e)
        {
            // Focus moves to the code box on every toggle, whether the panel is shown or hidden.
            xPanelAdd.Visible = toolAdd.Checked;
            txtAlybh.Focus();
        }

        private void xPanderAddExpandClick(object sender, EventArgs e)
        {
            // Clicking the panel header flips the tool button, whose CheckedChanged then hides the
            // panel, so the button and the panel stay in step.
            toolAdd.Checked = !toolAdd.Checked;
        }

        private void toolUpdateCheckedChanged(object sender, EventArgs e)
        {
            xPanelUpdate.Visible = toolUpdate.Checked;
        }

        private void xPanderUpdateExpandClick(object sender, EventArgs e)
        {
            toolUpdate.Checked = !toolUpdate.Checked;
        }
    }
}
