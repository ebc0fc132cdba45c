/*
 * Provides a data-entry window for adding one asset record at a time. On load it puts a timestamp
 * into the number field and fills five drop-down lists from separate lookup classes. Two picker
 * dialogs fill the category and the using department, each storing a display name in a visible
 * textbox and a code in a hidden label. Saving first validates, then rejects a number that already
 * exists, then builds one DataRow whose columns are cloned from the duplicate-check result, and
 * inserts it through the shared asset object. After a successful insert the inputs are reset for
 * the next entry.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Nodes.Asset.Dal;
using System.Collections.Generic;
using Nodes.Common.Util;

namespace Nodes.Asset.Client
{
	public class Assetoways : Crownwood.DotNetMagic.Forms.DotNetMagicForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private Common.Controls.GradientPanel gradientPanel1;
		private System.Windows.Forms.Button btnSave;
		private Common.Control.SplitButton btnSelect;
		private ComboBox comboBox1;
		private Common.Controls.NumberTextbox txtNumber;
		private Label label4;
		private Label label37;
		private OpenFileDialog openFileDialog1;
        private TabPage tabPage1;
        private Common.Controls.Grouper grouper2;
        private Panel panel1;
        private DateTimePicker dpzjtzrq;
        private DateTimePicker dpjfsyrq;
        private Label label51;
        private TextBox txtbz;
        private Label label48;
        private TextBox txtysyys;
        private Label label47;
        private Label label46;
        private TextBox txtjczl;
        private Label label45;
        private TextBox txtzjnx;
        private Label label44;
        private Label label31;
        private TextBox txtzjff;
        private Label label43;
        private TextBox txtsfjtzj;
        private Label label42;
        private TextBox txtlscb;
        private Label label41;
        private TextBox txtgcxm;
        private Label label40;
        private TextBox txtscgb;
        private Label label38;
        private TextBox txtsccj;
        private Label label34;
        private TextBox txtccbh;
        private Label label24;
        private TextBox txtnldw;
        private Label label23;
        private TextBox txtsjnl;
        private Label label22;
        private TextBox txtjzzb;
        private Label label20;
        private Common.Controls.Grouper grouper1;
        private Label lblxzzjg;
        private Label lblsydw;
        private TextBox txtsydw;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnDep;
        private DateTimePicker dprzrq;
        private Label lbllbbm;
        private DateTimePicker dpccrq;
        private TextBox txtszdd;
        private ComboBox cobjszt;
        private ComboBox cobsyqk;
        private Label label16;
        private ComboBox cobjjyt;
        private ComboBox cobzcly;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btncat;
        private Label label36;
        private Label label39;
        private Label label32;
        private Label label29;
        private Label label21;
        private TextBox txtgg;
        private Label label18;
        private TextBox txtzcjz;
        private Label label14;
        private Label label15;
        private TextBox txtjldw;
        private TextBox txtzcsl;
        private Label label11;
        private TextBox txtzcyz;
        private Label label12;
        private TextBox txtljzj;
        private Label label13;
        private Label label7;
        private Label label9;
        private TextBox txtzclb;
        private Label label10;
        private TextBox txtsapbh;
        private Label label2;
        private TextBox txtzcbh;
        private Label label3;
        private TextBox txtzcmc;
        private Label label5;
        private TabControl tabControl1;
        private ComboBox cobcqgs;
        private Label label35;

        /// <summary>
        /// One data-access instance made with the form and used by SaveAsset for both the duplicate
        /// lookup and the insert.
        /// </summary>
        AssetsNew asset=new AssetsNew();

		public Assetoways()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Saving runs only when validation passes; the form is reset only after a record was saved.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
            if (!IsFormValid())
            {
                return;
            }
            if (SaveAsset())
            {
                clearTxt();
            }
        }

        /// <summary>
        /// Resets the inputs SaveAsset reads to entry defaults. Three fields start with designer
        /// text ("01", "1" and a country name) but are cleared here to empty strings. The date
        /// pickers get today's value, but their checkbox state is left as it was.
        /// </summary>
        private void clearTxt()
        {
            // The yyyyMMddHHmm format yields twelve digits with minute precision. Two records
            // saved within the same minute without editing this field get the same number, so the
            // second is rejected as a duplicate.
            txtsapbh.Text = System.DateTime.Now.ToString("yyyyMMddHHmm");
            txtzcbh.Text = "";
            dprzrq.Value = System.DateTime.Now;
            txtsydw.Text = "";
            lblsydw.Text = "";
            txtszdd.Text = "";
            txtzcmc.Text = "";
            txtzcsl.Text = "1";
            txtzclb.Text = "";
            lbllbbm.Text = "";
            txtzcyz.Text = "";
            txtljzj.Text = "";
            txtzcjz.Text = "";
            txtjzzb.Text = "";
            txtjldw.Text = "";
            txtgg.Text = "";
            txtsjnl.Text = "";
            txtnldw.Text = "";
            dpccrq.Value = System.DateTime.Now;
            txtccbh.Text = "";
            txtsccj.Text = "";
            txtscgb.Text = "";
            dpjfsyrq.Value = System.DateTime.Now;

            // Index 0 is the first row of each bound lookup table. Each table needs at least one
            // row, because setting index 0 on an empty list throws.
            cobjjyt.SelectedIndex = 0;
            cobsyqk.SelectedIndex = 0;
            cobcqgs.SelectedIndex = 0;
            txtgcxm.Text = "";
            cobzcly.SelectedIndex=0;
            cobjszt.SelectedIndex = 0;
            txtlscb.Text = "";
            txtsfjtzj.Text = "";
            txtzjff.Text = "";
            txtzjnx.Text = "";
            txtjczl.Text = "";
            dpzjtzrq.Value = System.DateTime.Now;
            txtysyys.Text = "";
            txtbz.Text = "";
        }

        /// <summary>
        /// Checks the three required fields in a fixed order and stops at the first gap, so only
        /// one missing field is reported per click. It warns, moves focus to that field and returns
        /// false. Trim makes whitespace-only input count as empty.
        /// </summary>
        private bool IsFormValid()
        {
            if (txtsapbh.Text.Trim().Length == 0)
            {
                MsgBox.Warn("请输入资产编号。");
                txtsapbh.Focus();
                return false;
            }
            else if (txtzcmc.Text.Trim().Length == 0)
            {
                MsgBox.Warn("请输入资产名称。");
                txtzcmc.Focus();
                return false;
            }
            
            else if (txtzclb.Text.Trim() == "")
            {
                MsgBox.Warn("请选择资产类别!");
                txtzclb.Focus();
                return false;
            }
           
            return true;
        }

        /// <summary>
        /// Builds one row from the inputs, each passed through RemoveSpecSymb, and inserts it.
        /// Every failure is reported in a message box and not rethrown. Returns true only when the
        /// record was inserted.
        /// </summary>
        private bool SaveAsset()
        {
            try
            {
                //检查是否重复，按将要写入的编号
                DataTable duplicates = asset.IsRepeatAsset(GlobalSettings.RemoveSpecSymb(txtsapbh.Text.Trim()));
                // On a duplicate the method returns before any row is built, and the form keeps
                // its input.
                if (duplicates.Rows.Count > 0)
                {
                    MsgBox.Warn("已存在重复的资产编号!");
                    return false;
                }

                // Clone copies only the column structure of the query result, with no rows. Every
                // column name assigned below must therefore be present in that result; a missing
                // one makes the indexer throw, and the catch below handles it.
                DataTable dt = duplicates.Clone();
                DataRow dr = dt.NewRow();
                // The number goes through the same RemoveSpecSymb call as the duplicate check, so
                // the stored value matches the value that was checked.
                dr["资产编号"] = GlobalSettings.RemoveSpecSymb(txtsapbh.Text.Trim());
                dr["资产卡片"] = GlobalSettings.RemoveSpecSymb(txtzcbh.Text.Trim());
                // The entry date is written with dashes (yyyy-MM-dd). The three optional dates
                // below use yyyyMMdd and skip RemoveSpecSymb.
                dr["入帐日期"] = GlobalSettings.RemoveSpecSymb(dprzrq.Value.ToString("yyyy-MM-dd"));
                // The hidden label holds the department code from the picker; the visible textbox
                // on the next line supplies the name.
                dr["使用单位"] = GlobalSettings.RemoveSpecSymb(lblsydw.Text);
                dr["单位简称"] = GlobalSettings.RemoveSpecSymb(txtsydw.Text.Trim());
                dr["所在地点"] = GlobalSettings.RemoveSpecSymb(txtszdd.Text.Trim());
                dr["资产名称"] = GlobalSettings.RemoveSpecSymb(txtzcmc.Text.Trim());
                dr["资产数量"] = GlobalSettings.RemoveSpecSymb(txtzcsl.Text.Trim());
                // The category code comes from the hidden label and the category name from the
                // textbox, both set together by the category dialog.
                dr["资产类别"] = GlobalSettings.RemoveSpecSymb(lbllbbm.Text.Trim());
                dr["类别名称"] = GlobalSettings.RemoveSpecSymb(txtzclb.Text.Trim());
                dr["资产原值"] = GlobalSettings.RemoveSpecSymb(txtzcyz.Text.Trim());
                dr["累计折旧"] = GlobalSettings.RemoveSpecSymb(txtljzj.Text.Trim());
                dr["资产净值"] = GlobalSettings.RemoveSpecSymb(txtzcjz.Text.Trim());
                dr["减值准备"] = GlobalSettings.RemoveSpecSymb(txtjzzb.Text.Trim());
                dr["计量单位"] = GlobalSettings.RemoveSpecSymb(txtjldw.Text.Trim());
                dr["规格型号"] = GlobalSettings.RemoveSpecSymb(txtgg.Text.Trim());
                dr["设计能力"] = GlobalSettings.RemoveSpecSymb(txtsjnl.Text.Trim());
                dr["能力单位"] = GlobalSettings.RemoveSpecSymb(txtnldw.Text.Trim());
                // This optional date is written only when its checkbox is ticked. Otherwise the
                // column keeps whatever value the new row starts with.
                if (dpccrq.Checked)
                {
                    dr["出厂日期"] = dpccrq.Value.ToString("yyyyMMdd");
                }
                dr["出厂编号"] = GlobalSettings.RemoveSpecSymb(txtccbh.Text.Trim());
                dr["生产厂家"] = GlobalSettings.RemoveSpecSymb(txtsccj.Text.Trim());
                dr["生产国别"] = GlobalSettings.RemoveSpecSymb(txtscgb.Text.Trim());
                if (dpjfsyrq.Checked)
                {
                    dr["交付使用日期"] = dpjfsyrq.Value.ToString("yyyyMMdd");
                }
                
                // SelectedValue returns the code column named as ValueMember in Assetoways_Load.
                // Changing those column names changes what gets stored here.
                dr["经济用途"] = GlobalSettings.RemoveSpecSymb(cobjjyt.SelectedValue);
                dr["使用情况"] = GlobalSettings.RemoveSpecSymb(cobsyqk.SelectedValue);
                // The usage situation is stored twice, as its code and as the text shown in the
                // list.
                dr["使用情况名称"] = GlobalSettings.RemoveSpecSymb(cobsyqk.Text);
                dr["产权归属"] = GlobalSettings.RemoveSpecSymb(cobcqgs.SelectedValue);
                dr["工程项目"] = GlobalSettings.RemoveSpecSymb(txtgcxm.Text.Trim());
                dr["资产来源"] = GlobalSettings.RemoveSpecSymb(cobzcly.SelectedValue);
                dr["技术状态"] = GlobalSettings.RemoveSpecSymb(cobjszt.SelectedValue);
                dr["历史成本"] = GlobalSettings.RemoveSpecSymb(txtlscb.Text.Trim());
                dr["是否计提折旧"] = GlobalSettings.RemoveSpecSymb(txtsfjtzj.Text.Trim());
                dr["折旧方法"] = GlobalSettings.RemoveSpecSymb(txtzjff.Text.Trim());
                dr["折旧年限"] = GlobalSettings.RemoveSpecSymb(txtzjnx.Text.Trim());
                dr["净残值率"] = GlobalSettings.RemoveSpecSymb(txtjczl.Text.Trim());
                if (dpzjtzrq.Checked)
                {
                    dr["折旧提足日期"] = dpzjtzrq.Value.ToString("yyyyMMdd");
                }
                dr["已使用月数"] = GlobalSettings.RemoveSpecSymb(txtysyys.Text.Trim());
                dr["备注"] = GlobalSettings.RemoveSpecSymb(txtbz.Text.Trim());
           
                dt.Rows.Add(dr);
                // A return of zero counts as failure. Any other count counts as success and lets
                // btnSave_Click clear the form.
                if (asset.InsertZCKP(dt) == 0)
                {
                    MsgBox.Warn("添加失败，请重试!");
                }
                else
                {
                    MsgBox.OK("添加成功!");
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Every exception from the lookup, the column indexer or the insert ends up here.
                // It is shown as a message, and the method falls through to return false.
                MsgBox.Err(ex.Message);
            }
            return false;
        }

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
		}

		private void ClearForm()
		{
		}

		private void btnSaveFS_Click(object sender, System.EventArgs e)
		{
		}

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
		}

		private void vistaButton3_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Runs once when the form loads. It prepares the defaults the user starts from and binds
		/// the lists that SaveAsset later reads.
		/// </summary>
		private void Assetoways_Load(object sender, System.EventArgs e)
		{
            // Uses the same timestamp scheme as clearTxt, so the first record gets a proposed
            // number just as later ones do.
            this.txtsapbh.Text = System.DateTime.Now.ToString("yyyyMMddHHmm");

            AssetSourceDAL asd = new AssetSourceDAL();
            // DataSource is assigned before ValueMember and DisplayMember. Binding a non-empty
            // table selects its first row, which is what the user sees first.
            this.cobzcly.DataSource = asd.GetAssetSource();
            this.cobzcly.ValueMember = "来源编号";
            this.cobzcly.DisplayMember = "来源名称";

            EcoPPSDal epd=new EcoPPSDal();
            this.cobjjyt.DataSource =epd.GetEcoPPS();
            this.cobjjyt.ValueMember = "经济用途编号";
            this.cobjjyt.DisplayMember = "经济用途名称";
					
			UsageDal ud=new UsageDal();
			this.cobsyqk.DataSource=ud.getUsage();
			this.cobsyqk.ValueMember="使用情况编号";
			this.cobsyqk.DisplayMember="使用情况名称";

			// This list sets DisplayMember before ValueMember. Both are set before any save reads
			// SelectedValue, so the order does not affect what is stored.
			CQGSDal cql=new CQGSDal();
			this.cobcqgs.DataSource=cql.getCqgs();
			this.cobcqgs.DisplayMember="产权归属名称";
			this.cobcqgs.ValueMember="产权归属编号";

            TechnStatusDal ts = new TechnStatusDal();
            this.cobjszt.DataSource = ts.getTechnStatus();
            this.cobjszt.ValueMember = "技术状态编号";
            this.cobjszt.DisplayMember = "技术状态名称";

        }

		/// <summary>
		/// A confirmed choice fills the read-only category textbox, which satisfies validation, and
		/// the hidden code label. Any other dialog result leaves both unchanged.
		/// </summary>
		private void btncat_Click(object sender, System.EventArgs e)
		{
            ChooseCategoryForm ccf = new ChooseCategoryForm();
            if (ccf.ShowDialog() == DialogResult.OK)
            {
                txtzclb.Text = ccf.CategoryName;
                lbllbbm.Text = ccf.catcode;
            }
		}

		/// <summary>
		/// Works like btncat_Click: the department name goes to the read-only textbox and its code
		/// to the hidden label that SaveAsset writes to 使用单位. Cancelling keeps the previous choice.
		/// </summary>
		private void btnDep_Click(object sender, System.EventArgs e)
		{
            ChooseDepartForm cdf = new ChooseDepartForm();

            if (cdf.ShowDialog() == DialogResult.OK)
            {
                txtsydw.Text = cdf.depname;
                lblsydw.Text = cdf.depcode;
            }
		}

        #region Visual Studio 生成的代码
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only on an explicit Dispose call. The base class is
            // still called on both paths so the form releases its own resources.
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Assetoways));
            this.gradientPanel1 = new Common.Controls.GradientPanel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnSelect = new Common.Control.SplitButton();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.txtNumber = new Common.Controls.NumberTextbox(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.grouper2 = new Common.Controls.Grouper();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dpzjtzrq = new System.Windows.Forms.DateTimePicker();
            this.dpjfsyrq = new System.Windows.Forms.DateTimePicker();
            this.label51 = new System.Windows.Forms.Label();
            this.txtbz = new System.Windows.Forms.TextBox();
            this.label48 = new System.Windows.Forms.Label();
            this.txtysyys = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.txtjczl = new System.Windows.Forms.TextBox();
            this.label45 = new System.Windows.Forms.Label();
            this.txtzjnx = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.txtzjff = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.txtsfjtzj = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.txtlscb = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.txtgcxm = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.txtscgb = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.txtsccj = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.txtccbh = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtnldw = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtsjnl = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtjzzb = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.grouper1 = new Common.Controls.Grouper();
            this.cobcqgs = new System.Windows.Forms.ComboBox();
            this.label35 = new System.Windows.Forms.Label();
            this.lblxzzjg = new System.Windows.Forms.Label();
            this.lblsydw = new System.Windows.Forms.Label();
            this.txtsydw = new System.Windows.Forms.TextBox();
            this.btnDep = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.dprzrq = new System.Windows.Forms.DateTimePicker();
            this.lbllbbm = new System.Windows.Forms.Label();
            this.dpccrq = new System.Windows.Forms.DateTimePicker();
            this.txtszdd = new System.Windows.Forms.TextBox();
            this.cobjszt = new System.Windows.Forms.ComboBox();
            this.cobsyqk = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.cobjjyt = new System.Windows.Forms.ComboBox();
            this.cobzcly = new System.Windows.Forms.ComboBox();
            this.btncat = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.label36 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.txtgg = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtzcjz = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.txtjldw = new System.Windows.Forms.TextBox();
            this.txtzcsl = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtzcyz = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtljzj = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtzclb = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtsapbh = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtzcbh = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtzcmc = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.gradientPanel1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.grouper2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.grouper1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gradientPanel1.BackgroundImage")));
            this.gradientPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.gradientPanel1.Controls.Add(this.btnSave);
            this.gradientPanel1.Controls.Add(this.btnSelect);
            this.gradientPanel1.Controls.Add(this.comboBox1);
            this.gradientPanel1.Controls.Add(this.txtNumber);
            this.gradientPanel1.Controls.Add(this.label4);
            this.gradientPanel1.Controls.Add(this.label37);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientPanel1.GradientAngle = 90F;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.PageEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.gradientPanel1.PageStartColor = System.Drawing.Color.White;
            this.gradientPanel1.Size = new System.Drawing.Size(894, 30);
            this.gradientPanel1.TabIndex = 6;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.btnSave.FlatAppearance.BorderColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Location = new System.Drawing.Point(790, 5);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(68, 21);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "直接保存";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.AlwaysDropDown = true;
            this.btnSelect.AlwaysHoverChange = true;
            this.btnSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.btnSelect.ClickedImage = "Clicked";
            this.btnSelect.DisabledImage = "Disabled";
            this.btnSelect.FlatAppearance.BorderColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelect.FocusedImage = "Focused";
            this.btnSelect.HoverImage = "Hover";
            this.btnSelect.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSelect.ImageKey = "Normal";
            this.btnSelect.Location = new System.Drawing.Point(857, 5);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.NormalImage = "Normal";
            this.btnSelect.Size = new System.Drawing.Size(26, 21);
            this.btnSelect.TabIndex = 6;
            this.btnSelect.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelect.UseVisualStyleBackColor = false;
            // 
            // comboBox1
            // 
            this.comboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "清空界面",
            "保留界面"});
            this.comboBox1.Location = new System.Drawing.Point(526, 6);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(98, 20);
            this.comboBox1.TabIndex = 2;
            this.comboBox1.Visible = false;
            // 
            // txtNumber
            // 
            this.txtNumber.AllowNegative = false;
            this.txtNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNumber.InputType = Nodes.Common.Controls.NumberTextbox.NumEditType.Integer;
            this.txtNumber.Location = new System.Drawing.Point(729, 5);
            this.txtNumber.MaxLength = 6;
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Size = new System.Drawing.Size(54, 21);
            this.txtNumber.TabIndex = 4;
            this.txtNumber.Text = "1";
            this.txtNumber.Visible = false;
            this.txtNumber.ZeroIsValid = false;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(649, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "批量生成数量";
            this.label4.Visible = false;
            // 
            // label37
            // 
            this.label37.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label37.AutoSize = true;
            this.label37.BackColor = System.Drawing.Color.Transparent;
            this.label37.Location = new System.Drawing.Point(470, 10);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(53, 12);
            this.label37.TabIndex = 1;
            this.label37.Text = "保存方式";
            this.label37.Visible = false;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.grouper2);
            this.tabPage1.Controls.Add(this.grouper1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(886, 492);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "资产信息";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // grouper2
            // 
            this.grouper2.BackgroundColor = System.Drawing.Color.White;
            this.grouper2.BackgroundGradientColor = System.Drawing.Color.White;
            this.grouper2.BackgroundGradientMode = Nodes.Common.Controls.Grouper.GroupBoxGradientMode.BackwardDiagonal;
            this.grouper2.BorderColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.grouper2.BorderThickness = 1F;
            this.grouper2.Controls.Add(this.panel1);
            this.grouper2.CustomGroupBoxColor = System.Drawing.Color.White;
            this.grouper2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grouper2.GroupImage = ((System.Drawing.Image)(resources.GetObject("grouper2.GroupImage")));
            this.grouper2.GroupTitle = "其他属性";
            this.grouper2.Location = new System.Drawing.Point(3, 203);
            this.grouper2.Name = "grouper2";
            this.grouper2.Padding = new System.Windows.Forms.Padding(20, 20, 20, 20);
            this.grouper2.PaintGroupBox = false;
            this.grouper2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grouper2.RoundCorners = 4;
            this.grouper2.ShadowColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.grouper2.ShadowControl = true;
            this.grouper2.ShadowThickness = 4;
            this.grouper2.Size = new System.Drawing.Size(880, 286);
            this.grouper2.TabIndex = 15;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.dpzjtzrq);
            this.panel1.Controls.Add(this.dpjfsyrq);
            this.panel1.Controls.Add(this.label51);
            this.panel1.Controls.Add(this.txtbz);
            this.panel1.Controls.Add(this.label48);
            this.panel1.Controls.Add(this.txtysyys);
            this.panel1.Controls.Add(this.label47);
            this.panel1.Controls.Add(this.label46);
            this.panel1.Controls.Add(this.txtjczl);
            this.panel1.Controls.Add(this.label45);
            this.panel1.Controls.Add(this.txtzjnx);
            this.panel1.Controls.Add(this.label44);
            this.panel1.Controls.Add(this.label31);
            this.panel1.Controls.Add(this.txtzjff);
            this.panel1.Controls.Add(this.label43);
            this.panel1.Controls.Add(this.txtsfjtzj);
            this.panel1.Controls.Add(this.label42);
            this.panel1.Controls.Add(this.txtlscb);
            this.panel1.Controls.Add(this.label41);
            this.panel1.Controls.Add(this.txtgcxm);
            this.panel1.Controls.Add(this.label40);
            this.panel1.Controls.Add(this.txtscgb);
            this.panel1.Controls.Add(this.label38);
            this.panel1.Controls.Add(this.txtsccj);
            this.panel1.Controls.Add(this.label34);
            this.panel1.Controls.Add(this.txtccbh);
            this.panel1.Controls.Add(this.label24);
            this.panel1.Controls.Add(this.txtnldw);
            this.panel1.Controls.Add(this.label23);
            this.panel1.Controls.Add(this.txtsjnl);
            this.panel1.Controls.Add(this.label22);
            this.panel1.Controls.Add(this.txtjzzb);
            this.panel1.Controls.Add(this.label20);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(20, 20);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(840, 246);
            this.panel1.TabIndex = 208;
            // 
            // dpzjtzrq
            // 
            this.dpzjtzrq.Checked = false;
            this.dpzjtzrq.CustomFormat = "yyyy-MM-dd";
            this.dpzjtzrq.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpzjtzrq.Location = new System.Drawing.Point(81, 134);
            this.dpzjtzrq.Name = "dpzjtzrq";
            this.dpzjtzrq.ShowCheckBox = true;
            this.dpzjtzrq.Size = new System.Drawing.Size(154, 21);
            this.dpzjtzrq.TabIndex = 150;
            // 
            // dpjfsyrq
            // 
            this.dpjfsyrq.Checked = false;
            this.dpjfsyrq.CustomFormat = "yyyy-MM-dd";
            this.dpjfsyrq.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpjfsyrq.Location = new System.Drawing.Point(81, 161);
            this.dpjfsyrq.Name = "dpjfsyrq";
            this.dpjfsyrq.ShowCheckBox = true;
            this.dpjfsyrq.Size = new System.Drawing.Size(154, 21);
            this.dpjfsyrq.TabIndex = 71;
            // 
            // label51
            // 
            this.label51.Location = new System.Drawing.Point(0, 0);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(100, 23);
            this.label51.TabIndex = 154;
            // 
            // txtbz
            // 
            this.txtbz.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.txtbz.Location = new System.Drawing.Point(539, 134);
            this.txtbz.MaxLength = 32;
            this.txtbz.Name = "txtbz";
            this.txtbz.Size = new System.Drawing.Size(154, 21);
            this.txtbz.TabIndex = 138;
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(508, 138);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(29, 12);
            this.label48.TabIndex = 139;
            this.label48.Text = "备注";
            // 
            // txtysyys
            // 
            this.txtysyys.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.txtysyys.Location = new System.Drawing.Point(305, 134);
            this.txtysyys.MaxLength = 32;
            this.txtysyys.Name = "txtysyys";
            this.txtysyys.Size = new System.Drawing.Size(154, 21);
            this.txtysyys.TabIndex = 136;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(242, 138);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(65, 12);
            this.label47.TabIndex = 137;
            this.label47.Text = "已使用月数";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(4, 138);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(77, 12);
            this.label46.TabIndex = 135;
            this.label46.Text = "折旧提足日期";
            // 
            // txtjczl
            // 
            this.txtjczl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.txtjczl.Location = new System.Drawing.Point(539, 106);
            this.txtjczl.MaxLength = 32;
            this.txtjczl.Name = "txtjczl";
            this.txtjczl.Size = new System.Drawing.Size(154, 21);
            this.txtjczl.TabIndex = 132;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(485, 110);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(53, 12);
            this.label45.TabIndex = 133;
            this.label45.Text = "净残值率";
            // 
            // txtzjnx
            // 
            this.txtzjnx.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.txtzjnx.Location = new System.Drawing.Point(305, 106);
            this.txtzjnx.MaxLength = 32;
            this.txtzjnx.Name = "txtzjnx";
            this.txtzjnx.Size = new System.Drawing.Size(154, 21);
            this.txtzjnx.TabIndex = 130;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(253, 110);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(53, 12);
            this.label44.TabIndex = 131;
            this.label44.Text = "折旧年限";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(3, 165);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(77, 12);
            this.label31.TabIndex = 38;
            this.label31.Text = "交付使用日期";
            // 
            // txtzjff
            // 
            this.txtzjff.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.txtzjff.Location = new System.Drawing.Point(81, 106);
            this.txtzjff.MaxLength = 32;
            this.txtzjff.Name = "txtzjff";
            this.txtzjff.Size = new System.Drawing.Size(154, 21);
            this.txtzjff.TabIndex = 128;
            this.txtzjff.Text = "01";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(27, 110);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(53, 12);
            this.label43.TabIndex = 129;
            this.label43.Text = "折旧方法";
            // 
            // txtsfjtzj
            // 
            this.txtsfjtzj.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.txtsfjtzj.Location = new System.Drawing.Point(539, 78);
            this.txtsfjtzj.MaxLength = 32;
            this.txtsfjtzj.Name = "txtsfjtzj";
            this.txtsfjtzj.Size = new System.Drawing.Size(154, 21);
            this.txtsfjtzj.TabIndex = 126;
            this.txtsfjtzj.Text = "1";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(462, 82);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(77, 12);
            this.label42.TabIndex = 127;
            this.label42.Text = "是否计提折旧";
            // 
            // txtlscb
            // 
            this.txtlscb.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.txtlscb.Location = new System.Drawing.Point(305, 78);
            this.txtlscb.MaxLength = 32;
            this.txtlscb.Name = "txtlscb";
            this.txtlscb.Size = new System.Drawing.Size(154, 21);
            this.txtlscb.TabIndex = 124;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(253, 82);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(53, 12);
            this.label41.TabIndex = 125;
            this.label41.Text = "历史成本";
            // 
            // txtgcxm
            // 
            this.txtgcxm.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.txtgcxm.Location = new System.Drawing.Point(82, 78);
            this.txtgcxm.MaxLength = 32;
            this.txtgcxm.Name = "txtgcxm";
            this.txtgcxm.Size = new System.Drawing.Size(154, 21);
            this.txtgcxm.TabIndex = 122;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(28, 82);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(53, 12);
            this.label40.TabIndex = 123;
            this.label40.Text = "工程项目";
            // 
            // txtscgb
            // 
            this.txtscgb.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.txtscgb.Location = new System.Drawing.Point(539, 50);
            this.txtscgb.MaxLength = 32;
            this.txtscgb.Name = "txtscgb";
            this.txtscgb.Size = new System.Drawing.Size(154, 21);
            this.txtscgb.TabIndex = 120;
            this.txtscgb.Text = "中国";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(485, 55);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(53, 12);
            this.label38.TabIndex = 121;
            this.label38.Text = "生产国别";
            // 
            // txtsccj
            // 
            this.txtsccj.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.txtsccj.Location = new System.Drawing.Point(305, 50);
            this.txtsccj.MaxLength = 32;
            this.txtsccj.Name = "txtsccj";
            this.txtsccj.Size = new System.Drawing.Size(154, 21);
            this.txtsccj.TabIndex = 118;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(253, 54);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(53, 12);
            this.label34.TabIndex = 119;
            this.label34.Text = "生产厂家";
            // 
            // txtccbh
            // 
            this.txtccbh.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.txtccbh.Location = new System.Drawing.Point(81, 50);
            this.txtccbh.MaxLength = 32;
            this.txtccbh.Name = "txtccbh";
            this.txtccbh.Size = new System.Drawing.Size(154, 21);
            this.txtccbh.TabIndex = 116;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(27, 54);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(53, 12);
            this.label24.TabIndex = 117;
            this.label24.Text = "出厂编号";
            // 
            // txtnldw
            // 
            this.txtnldw.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.txtnldw.Location = new System.Drawing.Point(539, 22);
            this.txtnldw.MaxLength = 32;
            this.txtnldw.Name = "txtnldw";
            this.txtnldw.Size = new System.Drawing.Size(154, 21);
            this.txtnldw.TabIndex = 114;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(485, 26);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(53, 12);
            this.label23.TabIndex = 115;
            this.label23.Text = "能力单位";
            // 
            // txtsjnl
            // 
            this.txtsjnl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.txtsjnl.Location = new System.Drawing.Point(305, 22);
            this.txtsjnl.MaxLength = 32;
            this.txtsjnl.Name = "txtsjnl";
            this.txtsjnl.Size = new System.Drawing.Size(154, 21);
            this.txtsjnl.TabIndex = 112;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(253, 26);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(53, 12);
            this.label22.TabIndex = 113;
            this.label22.Text = "设计能力";
            // 
            // txtjzzb
            // 
            this.txtjzzb.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.txtjzzb.Location = new System.Drawing.Point(82, 22);
            this.txtjzzb.MaxLength = 32;
            this.txtjzzb.Name = "txtjzzb";
            this.txtjzzb.Size = new System.Drawing.Size(154, 21);
            this.txtjzzb.TabIndex = 110;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(28, 26);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 12);
            this.label20.TabIndex = 111;
            this.label20.Text = "减值准备";
            // 
            // grouper1
            // 
            this.grouper1.BackgroundColor = System.Drawing.Color.White;
            this.grouper1.BackgroundGradientColor = System.Drawing.Color.White;
            this.grouper1.BackgroundGradientMode = Nodes.Common.Controls.Grouper.GroupBoxGradientMode.BackwardDiagonal;
            this.grouper1.BorderColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.grouper1.BorderThickness = 1F;
            this.grouper1.Controls.Add(this.cobcqgs);
            this.grouper1.Controls.Add(this.label35);
            this.grouper1.Controls.Add(this.lblxzzjg);
            this.grouper1.Controls.Add(this.lblsydw);
            this.grouper1.Controls.Add(this.txtsydw);
            this.grouper1.Controls.Add(this.btnDep);
            this.grouper1.Controls.Add(this.dprzrq);
            this.grouper1.Controls.Add(this.lbllbbm);
            this.grouper1.Controls.Add(this.dpccrq);
            this.grouper1.Controls.Add(this.txtszdd);
            this.grouper1.Controls.Add(this.cobjszt);
            this.grouper1.Controls.Add(this.cobsyqk);
            this.grouper1.Controls.Add(this.label16);
            this.grouper1.Controls.Add(this.cobjjyt);
            this.grouper1.Controls.Add(this.cobzcly);
            this.grouper1.Controls.Add(this.btncat);
            this.grouper1.Controls.Add(this.label36);
            this.grouper1.Controls.Add(this.label39);
            this.grouper1.Controls.Add(this.label32);
            this.grouper1.Controls.Add(this.label29);
            this.grouper1.Controls.Add(this.label21);
            this.grouper1.Controls.Add(this.txtgg);
            this.grouper1.Controls.Add(this.label18);
            this.grouper1.Controls.Add(this.txtzcjz);
            this.grouper1.Controls.Add(this.label14);
            this.grouper1.Controls.Add(this.label15);
            this.grouper1.Controls.Add(this.txtjldw);
            this.grouper1.Controls.Add(this.txtzcsl);
            this.grouper1.Controls.Add(this.label11);
            this.grouper1.Controls.Add(this.txtzcyz);
            this.grouper1.Controls.Add(this.label12);
            this.grouper1.Controls.Add(this.txtljzj);
            this.grouper1.Controls.Add(this.label13);
            this.grouper1.Controls.Add(this.label7);
            this.grouper1.Controls.Add(this.label9);
            this.grouper1.Controls.Add(this.txtzclb);
            this.grouper1.Controls.Add(this.label10);
            this.grouper1.Controls.Add(this.txtsapbh);
            this.grouper1.Controls.Add(this.label2);
            this.grouper1.Controls.Add(this.txtzcbh);
            this.grouper1.Controls.Add(this.label3);
            this.grouper1.Controls.Add(this.txtzcmc);
            this.grouper1.Controls.Add(this.label5);
            this.grouper1.CustomGroupBoxColor = System.Drawing.Color.White;
            this.grouper1.Dock = System.Windows.Forms.DockStyle.Top;
            this.grouper1.GroupImage = ((System.Drawing.Image)(resources.GetObject("grouper1.GroupImage")));
            this.grouper1.GroupTitle = "基本属性";
            this.grouper1.Location = new System.Drawing.Point(3, 3);
            this.grouper1.Name = "grouper1";
            this.grouper1.Padding = new System.Windows.Forms.Padding(20, 20, 20, 20);
            this.grouper1.PaintGroupBox = false;
            this.grouper1.RoundCorners = 4;
            this.grouper1.ShadowColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.grouper1.ShadowControl = true;
            this.grouper1.ShadowThickness = 4;
            this.grouper1.Size = new System.Drawing.Size(880, 200);
            this.grouper1.TabIndex = 1;
            // 
            // cobcqgs
            // 
            this.cobcqgs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobcqgs.FormattingEnabled = true;
            this.cobcqgs.Location = new System.Drawing.Point(288, 134);
            this.cobcqgs.Name = "cobcqgs";
            this.cobcqgs.Size = new System.Drawing.Size(154, 20);
            this.cobcqgs.TabIndex = 155;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(235, 138);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(53, 12);
            this.label35.TabIndex = 154;
            this.label35.Text = "产权归属";
            // 
            // lblxzzjg
            // 
            this.lblxzzjg.AutoSize = true;
            this.lblxzzjg.Location = new System.Drawing.Point(700, 87);
            this.lblxzzjg.Name = "lblxzzjg";
            this.lblxzzjg.Size = new System.Drawing.Size(0, 12);
            this.lblxzzjg.TabIndex = 153;
            this.lblxzzjg.Visible = false;
            // 
            // lblsydw
            // 
            this.lblsydw.AutoSize = true;
            this.lblsydw.Location = new System.Drawing.Point(703, 113);
            this.lblsydw.Name = "lblsydw";
            this.lblsydw.Size = new System.Drawing.Size(0, 12);
            this.lblsydw.TabIndex = 152;
            this.lblsydw.Visible = false;
            // 
            // txtsydw
            // 
            this.txtsydw.BackColor = System.Drawing.Color.White;
            this.txtsydw.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.txtsydw.Location = new System.Drawing.Point(511, 84);
            this.txtsydw.MaxLength = 32;
            this.txtsydw.Name = "txtsydw";
            this.txtsydw.ReadOnly = true;
            this.txtsydw.Size = new System.Drawing.Size(154, 21);
            this.txtsydw.TabIndex = 151;
            // 
            // btnDep
            // 
            this.btnDep.AlwaysDrawBorder = true;
            this.btnDep.Location = new System.Drawing.Point(667, 85);
            this.btnDep.Name = "btnDep";
            this.btnDep.Size = new System.Drawing.Size(28, 18);
            this.btnDep.TabIndex = 150;
            this.btnDep.Text = "...";
            this.btnDep.Click += new System.EventHandler(this.btnDep_Click);
            // 
            // dprzrq
            // 
            this.dprzrq.CustomFormat = "yyyy-MM-dd";
            this.dprzrq.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dprzrq.Location = new System.Drawing.Point(511, 161);
            this.dprzrq.Name = "dprzrq";
            this.dprzrq.Size = new System.Drawing.Size(154, 21);
            this.dprzrq.TabIndex = 70;
            // 
            // lbllbbm
            // 
            this.lbllbbm.AutoSize = true;
            this.lbllbbm.Location = new System.Drawing.Point(703, 67);
            this.lbllbbm.Name = "lbllbbm";
            this.lbllbbm.Size = new System.Drawing.Size(0, 12);
            this.lbllbbm.TabIndex = 74;
            this.lbllbbm.Visible = false;
            // 
            // dpccrq
            // 
            this.dpccrq.Checked = false;
            this.dpccrq.CustomFormat = "yyyy-MM-dd";
            this.dpccrq.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpccrq.Location = new System.Drawing.Point(512, 134);
            this.dpccrq.Name = "dpccrq";
            this.dpccrq.ShowCheckBox = true;
            this.dpccrq.Size = new System.Drawing.Size(154, 21);
            this.dpccrq.TabIndex = 72;
            // 
            // txtszdd
            // 
            this.txtszdd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.txtszdd.Location = new System.Drawing.Point(512, 109);
            this.txtszdd.MaxLength = 32;
            this.txtszdd.Name = "txtszdd";
            this.txtszdd.Size = new System.Drawing.Size(154, 21);
            this.txtszdd.TabIndex = 5;
            // 
            // cobjszt
            // 
            this.cobjszt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobjszt.FormattingEnabled = true;
            this.cobjszt.Location = new System.Drawing.Point(288, 158);
            this.cobjszt.Name = "cobjszt";
            this.cobjszt.Size = new System.Drawing.Size(154, 20);
            this.cobjszt.TabIndex = 63;
            // 
            // cobsyqk
            // 
            this.cobsyqk.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobsyqk.FormattingEnabled = true;
            this.cobsyqk.Location = new System.Drawing.Point(69, 158);
            this.cobsyqk.Name = "cobsyqk";
            this.cobsyqk.Size = new System.Drawing.Size(154, 20);
            this.cobsyqk.TabIndex = 62;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(457, 165);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 12);
            this.label16.TabIndex = 56;
            this.label16.Text = "入账日期";
            // 
            // cobjjyt
            // 
            this.cobjjyt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobjjyt.FormattingEnabled = true;
            this.cobjjyt.Location = new System.Drawing.Point(69, 134);
            this.cobjjyt.Name = "cobjjyt";
            this.cobjjyt.Size = new System.Drawing.Size(154, 20);
            this.cobjjyt.TabIndex = 16;
            // 
            // cobzcly
            // 
            this.cobzcly.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobzcly.FormattingEnabled = true;
            this.cobzcly.Location = new System.Drawing.Point(288, 59);
            this.cobzcly.Name = "cobzcly";
            this.cobzcly.Size = new System.Drawing.Size(154, 20);
            this.cobzcly.TabIndex = 15;
            // 
            // btncat
            // 
            this.btncat.AlwaysDrawBorder = true;
            this.btncat.Location = new System.Drawing.Point(668, 60);
            this.btncat.Name = "btncat";
            this.btncat.Size = new System.Drawing.Size(28, 18);
            this.btncat.TabIndex = 59;
            this.btncat.Text = "...";
            this.btncat.Click += new System.EventHandler(this.btncat_Click);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(234, 63);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(53, 12);
            this.label36.TabIndex = 54;
            this.label36.Text = "资产来源";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(235, 162);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(53, 12);
            this.label39.TabIndex = 50;
            this.label39.Text = "技术状态";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(14, 162);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(53, 12);
            this.label32.TabIndex = 48;
            this.label32.Text = "使用情况";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(14, 138);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(53, 12);
            this.label29.TabIndex = 40;
            this.label29.Text = "经济用途";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(458, 138);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(53, 12);
            this.label21.TabIndex = 36;
            this.label21.Text = "出厂日期";
            // 
            // txtgg
            // 
            this.txtgg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.txtgg.Location = new System.Drawing.Point(288, 109);
            this.txtgg.MaxLength = 32;
            this.txtgg.Name = "txtgg";
            this.txtgg.Size = new System.Drawing.Size(154, 21);
            this.txtgg.TabIndex = 12;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(234, 113);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(53, 12);
            this.label18.TabIndex = 30;
            this.label18.Text = "规格型号";
            // 
            // txtzcjz
            // 
            this.txtzcjz.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.txtzcjz.Location = new System.Drawing.Point(69, 109);
            this.txtzcjz.MaxLength = 32;
            this.txtzcjz.Name = "txtzcjz";
            this.txtzcjz.Size = new System.Drawing.Size(154, 21);
            this.txtzcjz.TabIndex = 12;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(14, 113);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 12);
            this.label14.TabIndex = 24;
            this.label14.Text = "资产净值";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(16, 62);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(53, 12);
            this.label15.TabIndex = 22;
            this.label15.Text = "计量单位";
            // 
            // txtjldw
            // 
            this.txtjldw.BackColor = System.Drawing.SystemColors.Window;
            this.txtjldw.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.txtjldw.Location = new System.Drawing.Point(69, 58);
            this.txtjldw.MaxLength = 32;
            this.txtjldw.Name = "txtjldw";
            this.txtjldw.Size = new System.Drawing.Size(154, 21);
            this.txtjldw.TabIndex = 11;
            // 
            // txtzcsl
            // 
            this.txtzcsl.BackColor = System.Drawing.Color.White;
            this.txtzcsl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.txtzcsl.Location = new System.Drawing.Point(512, 7);
            this.txtzcsl.MaxLength = 32;
            this.txtzcsl.Name = "txtzcsl";
            this.txtzcsl.ReadOnly = true;
            this.txtzcsl.Size = new System.Drawing.Size(154, 21);
            this.txtzcsl.TabIndex = 10;
            this.txtzcsl.Text = "1";
            this.txtzcsl.Visible = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(457, 11);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 18;
            this.label11.Text = "资产数量";
            this.label11.Visible = false;
            // 
            // txtzcyz
            // 
            this.txtzcyz.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.txtzcyz.Location = new System.Drawing.Point(68, 84);
            this.txtzcyz.MaxLength = 32;
            this.txtzcyz.Name = "txtzcyz";
            this.txtzcyz.Size = new System.Drawing.Size(154, 21);
            this.txtzcyz.TabIndex = 7;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(234, 88);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 12);
            this.label12.TabIndex = 16;
            this.label12.Text = "累计折旧";
            // 
            // txtljzj
            // 
            this.txtljzj.BackColor = System.Drawing.SystemColors.Window;
            this.txtljzj.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.txtljzj.Location = new System.Drawing.Point(288, 84);
            this.txtljzj.MaxLength = 32;
            this.txtljzj.Name = "txtljzj";
            this.txtljzj.Size = new System.Drawing.Size(154, 21);
            this.txtljzj.TabIndex = 8;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(15, 88);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 12);
            this.label13.TabIndex = 14;
            this.label13.Text = "资产原值";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(456, 88);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 12;
            this.label7.Text = "使用单位";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(457, 63);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 10;
            this.label9.Text = "资产类别";
            // 
            // txtzclb
            // 
            this.txtzclb.BackColor = System.Drawing.Color.White;
            this.txtzclb.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.txtzclb.Location = new System.Drawing.Point(511, 59);
            this.txtzclb.MaxLength = 32;
            this.txtzclb.Name = "txtzclb";
            this.txtzclb.ReadOnly = true;
            this.txtzclb.Size = new System.Drawing.Size(154, 21);
            this.txtzclb.TabIndex = 6;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(459, 113);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 8;
            this.label10.Text = "所在地点";
            // 
            // txtsapbh
            // 
            this.txtsapbh.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.txtsapbh.Location = new System.Drawing.Point(69, 34);
            this.txtsapbh.MaxLength = 32;
            this.txtsapbh.Name = "txtsapbh";
            this.txtsapbh.Size = new System.Drawing.Size(154, 21);
            this.txtsapbh.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "资产编号";
            // 
            // txtzcbh
            // 
            this.txtzcbh.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.txtzcbh.Location = new System.Drawing.Point(288, 34);
            this.txtzcbh.MaxLength = 32;
            this.txtzcbh.Name = "txtzcbh";
            this.txtzcbh.Size = new System.Drawing.Size(154, 21);
            this.txtzcbh.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(457, 38);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "资产名称";
            // 
            // txtzcmc
            // 
            this.txtzcmc.BackColor = System.Drawing.SystemColors.Window;
            this.txtzcmc.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.txtzcmc.Location = new System.Drawing.Point(511, 34);
            this.txtzcmc.MaxLength = 32;
            this.txtzcmc.Name = "txtzcmc";
            this.txtzcmc.Size = new System.Drawing.Size(154, 21);
            this.txtzcmc.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(235, 38);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 2;
            this.label5.Text = "资产卡片";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 30);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(894, 518);
            this.tabControl1.TabIndex = 7;
            // 
            // Assetoways
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(894, 548);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.gradientPanel1);
            this.KeyPreview = true;
            this.Name = "Assetoways";
            this.Style = Crownwood.DotNetMagic.Common.VisualStyle.IDE2005;
            this.Text = "新增资产";
            this.Load += new System.EventHandler(this.Assetoways_Load);
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.grouper2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.grouper1.ResumeLayout(false);
            this.grouper1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
