/*
 * Searches assets and maintains the result list. On load, six drop-downs are bound to lookup
 * tables with nothing selected. Department and category are picked through dialogs whose codes are
 * kept in depcode and catcode while the boxes show names. Search passes every condition to
 * AssetsNew.SearchAsset and binds the returned table, dtAsset, to the grid. Double-click and
 * delete then work on that same table, so edits and removals show without searching again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using Nodes.Asset.Dal;
using Nodes.Common.Controls;
using Nodes.Common.Util;

namespace Nodes.Asset.Client.Reports
{
    /// <summary>
    /// 资产管理：按条件查询资产，双击打开资产信息修改，删除选中的资产
    /// </summary>
    public class QueryAssetsForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        private GroupBox groupBox1;
        private TextBox txtsapbh;
        private DateTimePicker dprzrq;
        private TextBox txtsydw;
        private ButtonWithStyle btnDep;
        private TextBox txtzclb;
        private ButtonWithStyle btncat;
        private ComboBox cobjjyt;
        private ComboBox cobsyqk;
        private ComboBox cobjszt;
        private ComboBox cobzcly;
        private ComboBox cobcqgs;
        private ComboBox cobbbsx;
        private TextBox txtsccj;
        private ButtonWithStyle btnSearch;
        private ButtonWithStyle btnClear;
        private ButtonWithStyle btnDelete;
        private NumberDataGridView gridResults;

        private AssetsNew asset = new AssetsNew();
        private DataTable dtAsset = new DataTable();
        /// <summary>
        /// Codes from the chooser dialogs; an empty code puts no condition on the search, and Clear
        /// empties both along with their text boxes.
        /// </summary>
        private string depcode = "";
        private string catcode = "";

        public QueryAssetsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With AutoGenerateColumns off, the grid shows only the fourteen listed columns, bound by
        /// name. The date picker starts unchecked, so no date condition applies until it is ticked.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.txtsapbh = new TextBox();
            this.dprzrq = new DateTimePicker();
            this.txtsydw = new TextBox();
            this.btnDep = new ButtonWithStyle();
            this.txtzclb = new TextBox();
            this.btncat = new ButtonWithStyle();
            this.cobjjyt = new ComboBox();
            this.cobsyqk = new ComboBox();
            this.cobjszt = new ComboBox();
            this.cobzcly = new ComboBox();
            this.cobcqgs = new ComboBox();
            this.cobbbsx = new ComboBox();
            this.txtsccj = new TextBox();
            this.btnSearch = new ButtonWithStyle();
            this.btnClear = new ButtonWithStyle();
            this.btnDelete = new ButtonWithStyle();
            this.gridResults = new NumberDataGridView();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridResults)).BeginInit();
            this.SuspendLayout();
            //
            // groupBox1
            //
            AddLabel("资产编号：", 12, 27);
            AddLabel("入帐日期：", 232, 27);
            AddLabel("使用单位：", 452, 27);
            AddLabel("资产类别：", 672, 27);
            AddLabel("经济用途：", 12, 55);
            AddLabel("使用情况：", 232, 55);
            AddLabel("技术状态：", 452, 55);
            AddLabel("资产来源：", 672, 55);
            AddLabel("产权归属：", 12, 83);
            AddLabel("部别属性：", 232, 83);
            AddLabel("生产厂家：", 452, 83);
            this.groupBox1.Controls.Add(this.txtsapbh);
            this.groupBox1.Controls.Add(this.dprzrq);
            this.groupBox1.Controls.Add(this.txtsydw);
            this.groupBox1.Controls.Add(this.btnDep);
            this.groupBox1.Controls.Add(this.txtzclb);
            this.groupBox1.Controls.Add(this.btncat);
            this.groupBox1.Controls.Add(this.cobjjyt);
            this.groupBox1.Controls.Add(this.cobsyqk);
            this.groupBox1.Controls.Add(this.cobjszt);
            this.groupBox1.Controls.Add(this.cobzcly);
            this.groupBox1.Controls.Add(this.cobcqgs);
            this.groupBox1.Controls.Add(this.cobbbsx);
            this.groupBox1.Controls.Add(this.txtsccj);
            this.groupBox1.Controls.Add(this.btnSearch);
            this.groupBox1.Controls.Add(this.btnClear);
            this.groupBox1.Controls.Add(this.btnDelete);
            this.groupBox1.Dock = DockStyle.Top;
            this.groupBox1.Location = new Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(900, 112);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "查询条件";
            //
            // txtsapbh
            //
            this.txtsapbh.Location = new Point(77, 24);
            this.txtsapbh.MaxLength = 32;
            this.txtsapbh.Name = "txtsapbh";
            this.txtsapbh.Size = new Size(140, 21);
            this.txtsapbh.TabIndex = 1;
            //
            // dprzrq
            //
            this.dprzrq.Checked = false;
            this.dprzrq.Format = DateTimePickerFormat.Short;
            this.dprzrq.Location = new Point(297, 24);
            this.dprzrq.Name = "dprzrq";
            this.dprzrq.ShowCheckBox = true;
            this.dprzrq.Size = new Size(140, 21);
            this.dprzrq.TabIndex = 2;
            //
            // txtsydw
            //
            this.txtsydw.BackColor = Color.White;
            this.txtsydw.Location = new Point(517, 24);
            this.txtsydw.Name = "txtsydw";
            this.txtsydw.ReadOnly = true;
            this.txtsydw.Size = new Size(110, 21);
            this.txtsydw.TabIndex = 3;
            //
            // btnDep
            //
            this.btnDep.AlwaysDrawBorder = true;
            this.btnDep.Location = new Point(629, 24);
            this.btnDep.Name = "btnDep";
            this.btnDep.Size = new Size(28, 21);
            this.btnDep.TabIndex = 4;
            this.btnDep.Text = "...";
            this.btnDep.Click += new EventHandler(this.btnDep_Click);
            //
            // txtzclb
            //
            this.txtzclb.BackColor = Color.White;
            this.txtzclb.Location = new Point(737, 24);
            this.txtzclb.Name = "txtzclb";
            this.txtzclb.ReadOnly = true;
            this.txtzclb.Size = new Size(110, 21);
            this.txtzclb.TabIndex = 5;
            //
            // btncat
            //
            this.btncat.AlwaysDrawBorder = true;
            this.btncat.Location = new Point(849, 24);
            this.btncat.Name = "btncat";
            this.btncat.Size = new Size(28, 21);
            this.btncat.TabIndex = 6;
            this.btncat.Text = "...";
            this.btncat.Click += new EventHandler(this.btncat_Click);
            //
            // cobjjyt, cobsyqk, cobjszt, cobzcly, cobcqgs, cobbbsx
            //
            SetList(this.cobjjyt, "cobjjyt", 77, 52, 7);
            SetList(this.cobsyqk, "cobsyqk", 297, 52, 8);
            SetList(this.cobjszt, "cobjszt", 517, 52, 9);
            SetList(this.cobzcly, "cobzcly", 737, 52, 10);
            SetList(this.cobcqgs, "cobcqgs", 77, 80, 11);
            SetList(this.cobbbsx, "cobbbsx", 297, 80, 12);
            //
            // txtsccj
            //
            this.txtsccj.Location = new Point(517, 80);
            this.txtsccj.Name = "txtsccj";
            this.txtsccj.Size = new Size(140, 21);
            this.txtsccj.TabIndex = 13;
            //
            // btnSearch
            //
            this.btnSearch.AlwaysDrawBorder = true;
            this.btnSearch.Location = new Point(672, 79);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new Size(64, 23);
            this.btnSearch.TabIndex = 14;
            this.btnSearch.Text = "查询";
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            //
            // btnClear
            //
            this.btnClear.AlwaysDrawBorder = true;
            this.btnClear.Location = new Point(742, 79);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new Size(64, 23);
            this.btnClear.TabIndex = 15;
            this.btnClear.Text = "清空";
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            //
            // btnDelete
            //
            this.btnDelete.AlwaysDrawBorder = true;
            this.btnDelete.Location = new Point(812, 79);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(64, 23);
            this.btnDelete.TabIndex = 16;
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            //
            // gridResults
            //
            this.gridResults.AllowUserToAddRows = false;
            this.gridResults.AllowUserToDeleteRows = false;
            this.gridResults.AutoGenerateColumns = false;
            this.gridResults.BackgroundColor = Color.White;
            this.gridResults.Dock = DockStyle.Fill;
            this.gridResults.Name = "gridResults";
            this.gridResults.ReadOnly = true;
            this.gridResults.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridResults.TabIndex = 17;
            this.gridResults.CellDoubleClick += new DataGridViewCellEventHandler(this.gridResults_CellDoubleClick);
            foreach (string name in new string[] { "资产编号", "资产卡片", "资产名称", "类别名称", "单位简称", "所在地点",
                "规格型号", "入帐日期", "计量单位", "资产数量", "资产原值", "资产净值", "使用情况名称", "备注" })
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.DataPropertyName = name;
                column.HeaderText = name;
                column.Name = name;
                this.gridResults.Columns.Add(column);
            }
            //
            // QueryAssetsForm
            //
            this.ClientSize = new Size(900, 560);
            this.Controls.Add(this.gridResults);
            this.Controls.Add(this.groupBox1);
            this.Name = "QueryAssetsForm";
            this.Text = "资产管理";
            this.Load += new EventHandler(this.QueryAssetsForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridResults)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Adds to groupBox1, so it must run after that box is created.
        /// </summary>
        private void AddLabel(string text, int x, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(x, y);
            label.Text = text;
            this.groupBox1.Controls.Add(label);
        }

        private void SetList(ComboBox box, string name, int x, int y, int tabIndex)
        {
            // DropDownList allows only listed items, so the value is either a code from the bound
            // table or nothing.
            box.DropDownStyle = ComboBoxStyle.DropDownList;
            box.Location = new Point(x, y);
            box.Name = name;
            box.Size = new Size(140, 20);
            box.TabIndex = tabIndex;
        }

        private void QueryAssetsForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Each value and display column name must match the table its DAL returns, and a
                // failure on any list skips the ones after it.
                BindList(cobjjyt, new EcoPPSDal().GetEcoPPS(), "经济用途编号", "经济用途名称");
                BindList(cobsyqk, new UsageDal().getUsage(), "使用情况编号", "使用情况名称");
                BindList(cobjszt, new TechnStatusDal().getTechnStatus(), "技术状态编号", "技术状态名称");
                BindList(cobzcly, new AssetSourceDAL().GetAssetSource(), "来源编号", "来源名称");
                BindList(cobcqgs, new CQGSDal().getCqgs(), "产权归属编号", "产权归属名称");
                BindList(cobbbsx, new DepAttrbtDal().getDepAttrbt(), "部别属性编号", "部别属性名称");
            }
            catch (Exception ex)
            {
                MsgBox.Err(ex.Message);
            }
        }

        private static void BindList(ComboBox box, DataTable dt, string valueMember, string displayMember)
        {
            // Binding selects the first row; setting -1 afterwards leaves nothing chosen, so Code
            // returns an empty string.
            box.DataSource = dt;
            box.ValueMember = valueMember;
            box.DisplayMember = displayMember;
            box.SelectedIndex = -1;
        }

        // An empty list box puts no condition on its column.
        private static string Code(ComboBox box)
        {
            return box.SelectedValue == null ? "" : box.SelectedValue.ToString();
        }

        private void btnDep_Click(object sender, EventArgs e)
        {
            ChooseDepartForm cdf = new ChooseDepartForm();
            // Cancelling keeps the previous department and its code.
            if (cdf.ShowDialog() == DialogResult.OK)
            {
                txtsydw.Text = cdf.depname;
                depcode = cdf.depcode;
            }
        }

        private void btncat_Click(object sender, EventArgs e)
        {
            ChooseCategoryForm ccf = new ChooseCategoryForm();
            if (ccf.ShowDialog() == DialogResult.OK)
            {
                txtzclb.Text = ccf.CategoryName;
                catcode = ccf.catcode;
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            txtsapbh.Text = "";
            dprzrq.Checked = false;
            txtsydw.Text = "";
            depcode = "";
            txtzclb.Text = "";
            catcode = "";
            foreach (ComboBox box in new ComboBox[] { cobjjyt, cobsyqk, cobjszt, cobzcly, cobcqgs, cobbbsx })
            {
                // A bound list box off its first item goes back to that item on the first -1; the second one holds.
                box.SelectedIndex = -1;
                box.SelectedIndex = -1;
            }
            txtsccj.Text = "";
        }

        /// <summary>
        /// 查询：部门和类别按编号前缀匹配（含下级），入帐日期取所选日期及以后
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // The date goes as yyyy-MM-dd text, or as an empty string while the box is
                // unticked.
                string rzrq = dprzrq.Checked ? dprzrq.Value.ToString("yyyy-MM-dd") : "";
                // Arguments follow SearchAsset's parameter order rather than the layout: code,
                // date, use, department, maker, usage, state, category, source, ownership,
                // department attribute.
                dtAsset = asset.SearchAsset(txtsapbh.Text.Trim(), rzrq, Code(cobjjyt), depcode, txtsccj.Text.Trim(),
                    Code(cobsyqk), Code(cobjszt), catcode, Code(cobzcly), Code(cobcqgs), Code(cobbbsx));
                gridResults.DataSource = dtAsset;
            }
            catch (Exception ex)
            {
                MsgBox.Err(ex.Message);
            }
        }

        /// <summary>
        /// 双击打开资产信息；保存过则用保存后的记录刷新该行
        /// </summary>
        private void gridResults_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking a header cell reports row -1.
            if (e.RowIndex < 0)
            {
                return;
            }
            // The grid is bound to a DataTable, so each bound item is a DataRowView over a row of
            // dtAsset.
            DataRow row = ((DataRowView)gridResults.Rows[e.RowIndex].DataBoundItem).Row;
            AssetsDetail f = new AssetsDetail(row["资产编号"].ToString());
            f.ShowDialog();
            // UpdateState and dtAsset are read from the closed dialog; without a save the row
            // stays as it was.
            if (f.UpdateState)
            {
                // Both tables come from "select * from AssetsNew", so the columns are in the same order.
                row.ItemArray = f.dtAsset.Rows[0].ItemArray;
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (gridResults.SelectedRows.Count == 0)
            {
                MsgBox.Warn("请选择要删除的资产!");
                return;
            }
            if (MsgBox.Ask("确定删除选中的" + gridResults.SelectedRows.Count + "项资产吗?") != DialogResult.Yes)
            {
                return;
            }
            try
            {
                // Rows are gathered here and removed after the loop, because removing them from
                // the table while walking SelectedRows would change that collection mid-loop.
                List<DataRow> rows = new List<DataRow>();
                foreach (DataGridViewRow r in gridResults.SelectedRows)
                {
                    DataRow row = ((DataRowView)r.DataBoundItem).Row;
                    // Assets are deleted one by one by code, and an exception ends the loop before
                    // any row leaves the table.
                    asset.DeleteAssets(row["资产编号"].ToString());
                    rows.Add(row);
                }
                foreach (DataRow row in rows)
                {
                    dtAsset.Rows.Remove(row);
                }
                MsgBox.OK("删除成功!");
            }
            catch (Exception ex)
            {
                MsgBox.Err(ex.Message);
            }
        }
    }
}
