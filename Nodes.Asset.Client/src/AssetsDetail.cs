/*
 * Loads one asset record into an edit form, lets the user change its fields and writes the changes
 * back through the asset data layer. The constructor keeps the asset key. The Load handler fills
 * five lookup combo boxes, fetches the record into dtAsset and copies its first row into the
 * controls. The save button validates, then copies the controls back into that same row before
 * calling UpdateZCKP. Department and category are each held twice: a hidden label keeps the code
 * and a read-only text box shows the full path, and the two picker buttons update both together.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using System.Data;
using Nodes.Common.Util;
using Nodes.Asset.Dal;

namespace Nodes.Asset.Client
{
    /// <summary>
    /// Form that edits a single asset row; the key comes only from the constructor argument, so
    /// each instance is tied to one record.
    /// </summary>
    public class AssetsDetail : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        /// <summary>
        /// Data access object used twice: SearchAsset in the Load handler fetches the row, and
        /// UpdateZCKP in SaveAsset writes the edited table back.
        /// </summary>
        private Nodes.Asset.Dal.AssetsNew asset = new Nodes.Asset.Dal.AssetsNew();
        /// <summary>
        /// Key passed to the constructor; the Load handler searches by it and shows it in txtsapbh.
        /// </summary>
        private string sapbh = "";
        /// <summary>
        /// Set to true only after UpdateZCKP returns nonzero and never reset, so once one save
        /// succeeds it stays true for the life of the form.
        /// </summary>
        public bool UpdateState = false;
        /// <summary>
        /// Starts as an empty table with no rows. The Load handler replaces it with the search
        /// result, and SaveAsset edits its row 0 in place and hands the whole table to UpdateZCKP.
        /// </summary>
        public DataTable dtAsset = new DataTable();

        /// <summary>
        /// Container the designer passes to txtNumber; Dispose releases it together with what it
        /// holds.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Nodes.Common.Controls.GradientPanel gradientPanel1;
        private System.Windows.Forms.Button btnSave;
        private Nodes.Common.Control.SplitButton btnSelect;
        private System.Windows.Forms.ComboBox comboBox1;
        private Nodes.Common.Controls.NumberTextbox txtNumber;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TabPage tabPage1;
        private Nodes.Common.Controls.Grouper grouper2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DateTimePicker dpzjtzrq;
        private System.Windows.Forms.DateTimePicker dpjfsyrq;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.TextBox txtbz;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.TextBox txtysyys;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.TextBox txtjczl;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.TextBox txtzjnx;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox txtzjff;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.TextBox txtsfjtzj;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox txtlscb;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TextBox txtgcxm;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox txtscgb;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox txtsccj;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox txtccbh;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtnldw;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtsjnl;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtjzzb;
        private System.Windows.Forms.Label label20;
        private Nodes.Common.Controls.Grouper grouper1;
        private System.Windows.Forms.Label lblxzzjg;
        /// <summary>
        /// Hidden label holding the department code; SaveAsset stores this code, while txtsydw only
        /// displays the path.
        /// </summary>
        private System.Windows.Forms.Label lblsydw;
        /// <summary>
        /// Read-only, so its text comes only from getAllPath in the Load handler or from the
        /// department picker.
        /// </summary>
        private System.Windows.Forms.TextBox txtsydw;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnDep;
        /// <summary>
        /// Entry date picker with no check box, so it always holds a date and is saved without a
        /// presence test.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dprzrq;
        /// <summary>
        /// Hidden label holding the category code that SaveAsset stores, paired with the path shown
        /// in txtzclb.
        /// </summary>
        private System.Windows.Forms.Label lbllbbm;
        private System.Windows.Forms.DateTimePicker dpccrq;
        private System.Windows.Forms.TextBox txtszdd;
        private System.Windows.Forms.ComboBox cobjszt;
        private System.Windows.Forms.ComboBox cobsyqk;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox cobjjyt;
        private System.Windows.Forms.ComboBox cobzcly;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btncat;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtgg;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtzcjz;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtjldw;
        /// <summary>
        /// Hidden, read-only quantity box; the Load handler overwrites its designer text of "1",
        /// and SaveAsset still writes its text to 资产数量.
        /// </summary>
        private System.Windows.Forms.TextBox txtzcsl;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtzcyz;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtljzj;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtzclb;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtsapbh;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtzcbh;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtzcmc;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.ComboBox cobcqgs;
        private System.Windows.Forms.Label label35;
		
		public AssetsDetail(string _sapbh)
		{
            // The key must be in place before the form is shown, because the Load handler reads it
            // to fetch the record.
            sapbh = _sapbh;
			InitializeComponent();
        }

        #region Windows Forms Designer generated code

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Designer components are released only on an explicit dispose; a finalizer call skips
            // them and goes straight to the base class.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssetsDetail));
            this.gradientPanel1 = new Nodes.Common.Controls.GradientPanel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnSelect = new Nodes.Common.Control.SplitButton();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.txtNumber = new Nodes.Common.Controls.NumberTextbox(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.grouper2 = new Nodes.Common.Controls.Grouper();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dpzjtzrq = new System.Windows.Forms.DateTimePicker();
            this.dpjfsyrq = new System.Windows.Forms.DateTimePicker();
            this.label51 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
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
            this.grouper1 = new Nodes.Common.Controls.Grouper();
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
            this.gradientPanel1.PageEndColor = System.Drawing.Color.FromArgb(((System.Byte)(191)), ((System.Byte)(219)), ((System.Byte)(255)));
            this.gradientPanel1.PageStartColor = System.Drawing.Color.White;
            this.gradientPanel1.Size = new System.Drawing.Size(894, 30);
            this.gradientPanel1.TabIndex = 6;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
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
            this.btnSelect.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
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
            this.grouper2.BackgroundGradientMode = Nodes.Common.Controls.Grouper.GroupBoxGradientMode.Vertical;
            this.grouper2.BorderColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.grouper2.BorderThickness = 1F;
            this.grouper2.Controls.Add(this.panel1);
            this.grouper2.CustomGroupBoxColor = System.Drawing.Color.White;
            this.grouper2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grouper2.GroupImage = ((System.Drawing.Image)(resources.GetObject("grouper2.GroupImage")));
            this.grouper2.GroupTitle = "其他属性";
            this.grouper2.Location = new System.Drawing.Point(3, 208);
            this.grouper2.Name = "grouper2";
            this.grouper2.Padding = new System.Windows.Forms.Padding(20);
            this.grouper2.PaintGroupBox = false;
            this.grouper2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grouper2.RoundCorners = 4;
            this.grouper2.ShadowColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.grouper2.ShadowControl = true;
            this.grouper2.ShadowThickness = 4;
            this.grouper2.Size = new System.Drawing.Size(880, 281);
            this.grouper2.TabIndex = 15;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.dpzjtzrq);
            this.panel1.Controls.Add(this.dpjfsyrq);
            this.panel1.Controls.Add(this.label51);
            this.panel1.Controls.Add(this.label50);
            this.panel1.Controls.Add(this.label49);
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
            this.panel1.Size = new System.Drawing.Size(840, 241);
            this.panel1.TabIndex = 208;
            // 
            // dpzjtzrq
            // 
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
            // label50
            // 
            this.label50.Location = new System.Drawing.Point(-6, 0);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(100, 23);
            this.label50.TabIndex = 155;
            // 
            // label49
            // 
            this.label49.Location = new System.Drawing.Point(-6, 0);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(100, 23);
            this.label49.TabIndex = 156;
            // 
            // txtbz
            // 
            this.txtbz.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.txtbz.Location = new System.Drawing.Point(542, 134);
            this.txtbz.MaxLength = 32;
            this.txtbz.Name = "txtbz";
            this.txtbz.Size = new System.Drawing.Size(154, 21);
            this.txtbz.TabIndex = 138;
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(511, 138);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(29, 12);
            this.label48.TabIndex = 139;
            this.label48.Text = "备注";
            // 
            // txtysyys
            // 
            this.txtysyys.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.txtysyys.Location = new System.Drawing.Point(307, 134);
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
            this.txtjczl.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.txtjczl.Location = new System.Drawing.Point(542, 106);
            this.txtjczl.MaxLength = 32;
            this.txtjczl.Name = "txtjczl";
            this.txtjczl.Size = new System.Drawing.Size(154, 21);
            this.txtjczl.TabIndex = 132;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(488, 110);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(53, 12);
            this.label45.TabIndex = 133;
            this.label45.Text = "净残值率";
            // 
            // txtzjnx
            // 
            this.txtzjnx.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.txtzjnx.Location = new System.Drawing.Point(307, 106);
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
            this.label31.Location = new System.Drawing.Point(5, 165);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(77, 12);
            this.label31.TabIndex = 38;
            this.label31.Text = "交付使用日期";
            // 
            // txtzjff
            // 
            this.txtzjff.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(64)), ((System.Byte)(0)));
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
            this.txtsfjtzj.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.txtsfjtzj.Location = new System.Drawing.Point(542, 78);
            this.txtsfjtzj.MaxLength = 32;
            this.txtsfjtzj.Name = "txtsfjtzj";
            this.txtsfjtzj.Size = new System.Drawing.Size(154, 21);
            this.txtsfjtzj.TabIndex = 126;
            this.txtsfjtzj.Text = "1";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(465, 82);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(77, 12);
            this.label42.TabIndex = 127;
            this.label42.Text = "是否计提折旧";
            // 
            // txtlscb
            // 
            this.txtlscb.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.txtlscb.Location = new System.Drawing.Point(307, 78);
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
            this.txtgcxm.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(64)), ((System.Byte)(0)));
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
            this.txtscgb.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.txtscgb.Location = new System.Drawing.Point(542, 50);
            this.txtscgb.MaxLength = 32;
            this.txtscgb.Name = "txtscgb";
            this.txtscgb.Size = new System.Drawing.Size(154, 21);
            this.txtscgb.TabIndex = 120;
            this.txtscgb.Text = "中国";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(488, 55);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(53, 12);
            this.label38.TabIndex = 121;
            this.label38.Text = "生产国别";
            // 
            // txtsccj
            // 
            this.txtsccj.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.txtsccj.Location = new System.Drawing.Point(307, 50);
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
            this.txtccbh.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(64)), ((System.Byte)(0)));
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
            this.txtnldw.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.txtnldw.Location = new System.Drawing.Point(542, 22);
            this.txtnldw.MaxLength = 32;
            this.txtnldw.Name = "txtnldw";
            this.txtnldw.Size = new System.Drawing.Size(154, 21);
            this.txtnldw.TabIndex = 114;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(488, 26);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(53, 12);
            this.label23.TabIndex = 115;
            this.label23.Text = "能力单位";
            // 
            // txtsjnl
            // 
            this.txtsjnl.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.txtsjnl.Location = new System.Drawing.Point(307, 22);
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
            this.txtjzzb.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(64)), ((System.Byte)(0)));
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
            this.grouper1.BackgroundGradientMode = Nodes.Common.Controls.Grouper.GroupBoxGradientMode.Vertical;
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
            this.grouper1.Padding = new System.Windows.Forms.Padding(20);
            this.grouper1.PaintGroupBox = false;
            this.grouper1.RoundCorners = 4;
            this.grouper1.ShadowColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.grouper1.ShadowControl = true;
            this.grouper1.ShadowThickness = 4;
            this.grouper1.Size = new System.Drawing.Size(880, 205);
            this.grouper1.TabIndex = 1;
            // 
            // cobcqgs
            // 
            this.cobcqgs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobcqgs.FormattingEnabled = true;
            this.cobcqgs.Location = new System.Drawing.Point(292, 134);
            this.cobcqgs.Name = "cobcqgs";
            this.cobcqgs.Size = new System.Drawing.Size(154, 20);
            this.cobcqgs.TabIndex = 155;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(237, 138);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(53, 12);
            this.label35.TabIndex = 154;
            this.label35.Text = "产权归属";
            // 
            // lblxzzjg
            // 
            this.lblxzzjg.AutoSize = true;
            this.lblxzzjg.Location = new System.Drawing.Point(698, 87);
            this.lblxzzjg.Name = "lblxzzjg";
            this.lblxzzjg.Size = new System.Drawing.Size(0, 12);
            this.lblxzzjg.TabIndex = 153;
            this.lblxzzjg.Visible = false;
            // 
            // lblsydw
            // 
            this.lblsydw.AutoSize = true;
            this.lblsydw.Location = new System.Drawing.Point(701, 113);
            this.lblsydw.Name = "lblsydw";
            this.lblsydw.Size = new System.Drawing.Size(0, 12);
            this.lblsydw.TabIndex = 152;
            this.lblsydw.Visible = false;
            // 
            // txtsydw
            // 
            this.txtsydw.BackColor = System.Drawing.Color.White;
            this.txtsydw.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.txtsydw.Location = new System.Drawing.Point(509, 84);
            this.txtsydw.MaxLength = 32;
            this.txtsydw.Name = "txtsydw";
            this.txtsydw.ReadOnly = true;
            this.txtsydw.Size = new System.Drawing.Size(154, 21);
            this.txtsydw.TabIndex = 151;
            // 
            // btnDep
            // 
            this.btnDep.AlwaysDrawBorder = true;
            this.btnDep.Location = new System.Drawing.Point(665, 85);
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
            this.dprzrq.Location = new System.Drawing.Point(509, 161);
            this.dprzrq.Name = "dprzrq";
            this.dprzrq.Size = new System.Drawing.Size(154, 21);
            this.dprzrq.TabIndex = 70;
            // 
            // lbllbbm
            // 
            this.lbllbbm.AutoSize = true;
            this.lbllbbm.Location = new System.Drawing.Point(701, 67);
            this.lbllbbm.Name = "lbllbbm";
            this.lbllbbm.Size = new System.Drawing.Size(0, 12);
            this.lbllbbm.TabIndex = 74;
            this.lbllbbm.Visible = false;
            // 
            // dpccrq
            // 
            this.dpccrq.CustomFormat = "yyyy-MM-dd";
            this.dpccrq.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpccrq.Location = new System.Drawing.Point(510, 134);
            this.dpccrq.Name = "dpccrq";
            this.dpccrq.ShowCheckBox = true;
            this.dpccrq.Size = new System.Drawing.Size(154, 21);
            this.dpccrq.TabIndex = 72;
            // 
            // txtszdd
            // 
            this.txtszdd.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.txtszdd.Location = new System.Drawing.Point(510, 109);
            this.txtszdd.MaxLength = 32;
            this.txtszdd.Name = "txtszdd";
            this.txtszdd.Size = new System.Drawing.Size(154, 21);
            this.txtszdd.TabIndex = 5;
            // 
            // cobjszt
            // 
            this.cobjszt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobjszt.FormattingEnabled = true;
            this.cobjszt.Location = new System.Drawing.Point(292, 158);
            this.cobjszt.Name = "cobjszt";
            this.cobjszt.Size = new System.Drawing.Size(154, 20);
            this.cobjszt.TabIndex = 63;
            // 
            // cobsyqk
            // 
            this.cobsyqk.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobsyqk.FormattingEnabled = true;
            this.cobsyqk.Location = new System.Drawing.Point(73, 158);
            this.cobsyqk.Name = "cobsyqk";
            this.cobsyqk.Size = new System.Drawing.Size(154, 20);
            this.cobsyqk.TabIndex = 62;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(455, 165);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 12);
            this.label16.TabIndex = 56;
            this.label16.Text = "入账日期";
            // 
            // cobjjyt
            // 
            this.cobjjyt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobjjyt.FormattingEnabled = true;
            this.cobjjyt.Location = new System.Drawing.Point(73, 134);
            this.cobjjyt.Name = "cobjjyt";
            this.cobjjyt.Size = new System.Drawing.Size(154, 20);
            this.cobjjyt.TabIndex = 16;
            // 
            // cobzcly
            // 
            this.cobzcly.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobzcly.FormattingEnabled = true;
            this.cobzcly.Location = new System.Drawing.Point(292, 59);
            this.cobzcly.Name = "cobzcly";
            this.cobzcly.Size = new System.Drawing.Size(154, 20);
            this.cobzcly.TabIndex = 15;
            // 
            // btncat
            // 
            this.btncat.AlwaysDrawBorder = true;
            this.btncat.Location = new System.Drawing.Point(666, 60);
            this.btncat.Name = "btncat";
            this.btncat.Size = new System.Drawing.Size(28, 18);
            this.btncat.TabIndex = 59;
            this.btncat.Text = "...";
            this.btncat.Click += new System.EventHandler(this.btncat_Click);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(236, 63);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(53, 12);
            this.label36.TabIndex = 54;
            this.label36.Text = "资产来源";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(237, 162);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(53, 12);
            this.label39.TabIndex = 50;
            this.label39.Text = "技术状态";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(18, 162);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(53, 12);
            this.label32.TabIndex = 48;
            this.label32.Text = "使用情况";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(18, 138);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(53, 12);
            this.label29.TabIndex = 40;
            this.label29.Text = "经济用途";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(456, 138);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(53, 12);
            this.label21.TabIndex = 36;
            this.label21.Text = "出厂日期";
            // 
            // txtgg
            // 
            this.txtgg.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.txtgg.Location = new System.Drawing.Point(292, 109);
            this.txtgg.MaxLength = 32;
            this.txtgg.Name = "txtgg";
            this.txtgg.Size = new System.Drawing.Size(154, 21);
            this.txtgg.TabIndex = 12;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(236, 113);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(53, 12);
            this.label18.TabIndex = 30;
            this.label18.Text = "规格型号";
            // 
            // txtzcjz
            // 
            this.txtzcjz.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.txtzcjz.Location = new System.Drawing.Point(73, 109);
            this.txtzcjz.MaxLength = 32;
            this.txtzcjz.Name = "txtzcjz";
            this.txtzcjz.Size = new System.Drawing.Size(154, 21);
            this.txtzcjz.TabIndex = 12;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(18, 113);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 12);
            this.label14.TabIndex = 24;
            this.label14.Text = "资产净值";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(236, 88);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(53, 12);
            this.label15.TabIndex = 22;
            this.label15.Text = "计量单位";
            // 
            // txtjldw
            // 
            this.txtjldw.BackColor = System.Drawing.SystemColors.Window;
            this.txtjldw.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.txtjldw.Location = new System.Drawing.Point(291, 84);
            this.txtjldw.MaxLength = 32;
            this.txtjldw.Name = "txtjldw";
            this.txtjldw.Size = new System.Drawing.Size(154, 21);
            this.txtjldw.TabIndex = 11;
            // 
            // txtzcsl
            // 
            this.txtzcsl.BackColor = System.Drawing.Color.White;
            this.txtzcsl.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.txtzcsl.Location = new System.Drawing.Point(509, 7);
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
            this.label11.Location = new System.Drawing.Point(454, 11);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 18;
            this.label11.Text = "资产数量";
            this.label11.Visible = false;
            // 
            // txtzcyz
            // 
            this.txtzcyz.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.txtzcyz.Location = new System.Drawing.Point(73, 59);
            this.txtzcyz.MaxLength = 32;
            this.txtzcyz.Name = "txtzcyz";
            this.txtzcyz.Size = new System.Drawing.Size(154, 21);
            this.txtzcyz.TabIndex = 7;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(17, 88);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 12);
            this.label12.TabIndex = 16;
            this.label12.Text = "累计折旧";
            // 
            // txtljzj
            // 
            this.txtljzj.BackColor = System.Drawing.SystemColors.Window;
            this.txtljzj.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.txtljzj.Location = new System.Drawing.Point(73, 84);
            this.txtljzj.MaxLength = 32;
            this.txtljzj.Name = "txtljzj";
            this.txtljzj.Size = new System.Drawing.Size(154, 21);
            this.txtljzj.TabIndex = 8;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(20, 63);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 12);
            this.label13.TabIndex = 14;
            this.label13.Text = "资产原值";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(454, 88);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 12;
            this.label7.Text = "使用单位";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(455, 63);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 10;
            this.label9.Text = "资产类别";
            // 
            // txtzclb
            // 
            this.txtzclb.BackColor = System.Drawing.Color.White;
            this.txtzclb.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.txtzclb.Location = new System.Drawing.Point(509, 59);
            this.txtzclb.MaxLength = 32;
            this.txtzclb.Name = "txtzclb";
            this.txtzclb.ReadOnly = true;
            this.txtzclb.Size = new System.Drawing.Size(154, 21);
            this.txtzclb.TabIndex = 6;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(457, 113);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 8;
            this.label10.Text = "所在地点";
            // 
            // txtsapbh
            // 
            this.txtsapbh.BackColor = System.Drawing.Color.White;
            this.txtsapbh.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.txtsapbh.Location = new System.Drawing.Point(73, 34);
            this.txtsapbh.MaxLength = 32;
            this.txtsapbh.Name = "txtsapbh";
            this.txtsapbh.ReadOnly = true;
            this.txtsapbh.Size = new System.Drawing.Size(154, 21);
            this.txtsapbh.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "资产编号";
            // 
            // txtzcbh
            // 
            this.txtzcbh.BackColor = System.Drawing.Color.White;
            this.txtzcbh.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.txtzcbh.Location = new System.Drawing.Point(292, 34);
            this.txtzcbh.MaxLength = 32;
            this.txtzcbh.Name = "txtzcbh";
            this.txtzcbh.ReadOnly = true;
            this.txtzcbh.Size = new System.Drawing.Size(154, 21);
            this.txtzcbh.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(455, 38);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "资产名称";
            // 
            // txtzcmc
            // 
            this.txtzcmc.BackColor = System.Drawing.SystemColors.Window;
            this.txtzcmc.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.txtzcmc.Location = new System.Drawing.Point(509, 34);
            this.txtzcmc.MaxLength = 32;
            this.txtzcmc.Name = "txtzcmc";
            this.txtzcmc.Size = new System.Drawing.Size(154, 21);
            this.txtzcmc.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(237, 38);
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
            // AssetsDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(894, 548);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.gradientPanel1);
            this.KeyPreview = true;
            this.Name = "AssetsDetail";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2007;
            this.Text = "资产信息";
            this.Load += new System.EventHandler(this.AssetsDetail_Load);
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

        /// <summary>
        /// Handler for the 直接保存 button; SaveAsset is reached only when validation passes.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            if (!IsFormValid())
            {
                return;
            }
            SaveAsset();
        }
                
        #region 表单验证(必输性验证及格式校验)
        /// <summary>
        /// Checks four required fields in a fixed order and stops at the first empty one, warning
        /// and focusing it. Text is trimmed first, so whitespace-only input counts as empty. Three
        /// of these boxes are read-only, so they can only be filled by the Load handler or the
        /// category picker.
        /// </summary>
        private bool IsFormValid()
        {
            if (txtsapbh.Text.Trim().Length == 0)
            {
                MsgBox.Warn("请输入资产编号。");
                txtsapbh.Focus();
                return false;
            }
            if (txtzcbh.Text.Trim().Length == 0)
            {
                MsgBox.Warn("请输入资产卡片。");
                txtzcbh.Focus();
                return false;
            }
            if (txtzcmc.Text.Trim().Length == 0)
            {
                MsgBox.Warn("请输入资产名称。");
                txtzcmc.Focus();
                return false;
            }
            if (txtzclb.Text.Trim() == "")
            {
                MsgBox.Warn("请选择资产类别!");
                txtzclb.Focus();
                return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// 保存
        /// </summary>
        private void SaveAsset()
        {
            try
            {
                // Edits the first row of the table the Load handler fetched. If that search found
                // no rows, Rows[0] throws, and the catch below shows the exception message instead
                // of saving.
                DataRow dr = dtAsset.Rows[0];
                dr["资产编号"] = GlobalSettings.RemoveSpecSymb(txtsapbh.Text.Trim());
                dr["资产卡片"] = GlobalSettings.RemoveSpecSymb(txtzcbh.Text.Trim());
                // This date is written with dashes, unlike the optional dates below, which are
                // written as eight digits with no separators.
                dr["入帐日期"] = GlobalSettings.RemoveSpecSymb(dprzrq.Value.ToString("yyyy-MM-dd"));
                // The code from the hidden label is stored, not the path shown in txtsydw.
                dr["使用单位"] = GlobalSettings.RemoveSpecSymb(lblsydw.Text);
                // Only the last segment of the backslash-separated path is kept: for "A\B\C" the
                // split gives three parts and s[2] is "C". Text with no backslash, including empty
                // text, yields one part and is kept whole, so the index never goes negative.
                string[] s = txtsydw.Text.Trim().Split('\\');
                dr["单位简称"] = GlobalSettings.RemoveSpecSymb(s[s.Length - 1]);
                dr["所在地点"] = GlobalSettings.RemoveSpecSymb(txtszdd.Text.Trim());
                dr["资产名称"] = GlobalSettings.RemoveSpecSymb(txtzcmc.Text.Trim());
                dr["资产数量"] = GlobalSettings.RemoveSpecSymb(txtzcsl.Text.Trim());
                dr["资产类别"] = GlobalSettings.RemoveSpecSymb(lbllbbm.Text.Trim());
                // Same last-segment rule for the category path; the category code itself comes
                // from lbllbbm.
                string[] t = txtzclb.Text.Trim().Split('\\');
                dr["类别名称"] = GlobalSettings.RemoveSpecSymb(t[t.Length - 1]);
                dr["资产原值"] = GlobalSettings.RemoveSpecSymb(txtzcyz.Text.Trim());
                dr["累计折旧"] = GlobalSettings.RemoveSpecSymb(txtljzj.Text.Trim());
                dr["资产净值"] = GlobalSettings.RemoveSpecSymb(txtzcjz.Text.Trim());
                dr["减值准备"] = GlobalSettings.RemoveSpecSymb(txtjzzb.Text.Trim());
                dr["计量单位"] = GlobalSettings.RemoveSpecSymb(txtjldw.Text.Trim());
                dr["规格型号"] = GlobalSettings.RemoveSpecSymb(txtgg.Text.Trim());
                dr["设计能力"] = GlobalSettings.RemoveSpecSymb(txtsjnl.Text.Trim());
                dr["能力单位"] = GlobalSettings.RemoveSpecSymb(txtnldw.Text.Trim());
                // An unchecked picker means the date is absent. A checked one is stored as a
                // year-month-day string of eight digits.
                if (dpccrq.Checked)
                {
                    dr["出厂日期"] = dpccrq.Value.ToString("yyyyMMdd");
                }
                else
                {
                    dr["出厂日期"] = GlobalSettings.RemoveSpecSymb(DBNull.Value);
                }
                dr["出厂编号"] = GlobalSettings.RemoveSpecSymb(txtccbh.Text.Trim());
                dr["生产厂家"] = GlobalSettings.RemoveSpecSymb(txtsccj.Text.Trim());
                dr["生产国别"] = GlobalSettings.RemoveSpecSymb(txtscgb.Text.Trim());
                // Same rule as above, but the absent case stores DBNull directly without passing
                // it through RemoveSpecSymb.
                if (dpjfsyrq.Checked)
                {
                    dr["交付使用日期"] = dpjfsyrq.Value.ToString("yyyyMMdd");
                }
                else
                {
                    dr["交付使用日期"] = DBNull.Value;
                }
                // When no item is selected, SelectedValue is null, and that null is what gets
                // passed on.
                dr["经济用途"] = GlobalSettings.RemoveSpecSymb(cobjjyt.SelectedValue);
                dr["使用情况"] = GlobalSettings.RemoveSpecSymb(cobsyqk.SelectedValue);
                // For the usage combo, both the selected code and the displayed name are stored.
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
                // Here the absent case is stored as an empty string rather than DBNull.
                if (dpzjtzrq.Checked)
                {
                    dr["折旧提足日期"] = dpzjtzrq.Value.ToString("yyyyMMdd");
                }
                else
                {
                    dr["折旧提足日期"] = "";
                }
                dr["已使用月数"] = GlobalSettings.RemoveSpecSymb(txtysyys.Text.Trim());
                dr["备注"] = GlobalSettings.RemoveSpecSymb(txtbz.Text.Trim());

                // UpdateZCKP receives the whole table. A return of 0 is treated as failure and
                // leaves UpdateState unchanged; any other value counts as success.
                if (asset.UpdateZCKP(dtAsset) == 0)
                {
                    MsgBox.Warn("修改失败，请重试!");
                }
                else
                {
                    MsgBox.OK("修改成功!");
                    this.UpdateState = true;
                }
            }
            catch (Exception e)
            {
                // Any exception from filling the row or from the update is shown in a message box
                // instead of propagating. This includes a column name the table lacks, which makes
                // the DataRow indexer throw.
                MsgBox.Err(e.Message);
            }
        }

        /// <summary>
        /// 窗体载入
        /// </summary>
        private void AssetsDetail_Load(object sender, System.EventArgs e)
        {
            // Each lookup combo is bound and then cleared to index -1, so a field the row leaves
            // empty shows blank rather than the first item. Binding must come before the row is
            // read below, because SelectedValue can only pick items that are already loaded.
            Nodes.Asset.Dal.AssetSourceDAL sourceDAL = new Nodes.Asset.Dal.AssetSourceDAL();
            cobzcly.DataSource = sourceDAL.GetAssetSource();
            // Codes are the values read and saved, and names are what the user sees.
            cobzcly.ValueMember = "来源编号";
            cobzcly.DisplayMember = "来源名称";
            cobzcly.SelectedIndex = -1;

            Nodes.Asset.Dal.EcoPPSDal eco = new Nodes.Asset.Dal.EcoPPSDal();
            cobjjyt.DataSource = eco.GetEcoPPS();
            cobjjyt.ValueMember = "经济用途编号";
            cobjjyt.DisplayMember = "经济用途名称";
            cobjjyt.SelectedIndex = -1;

            Nodes.Asset.Dal.CQGSDal cqgs = new Nodes.Asset.Dal.CQGSDal();
            cobcqgs.DataSource = cqgs.getCqgs();
            cobcqgs.DisplayMember = "产权归属名称";
            cobcqgs.ValueMember = "产权归属编号";
            cobcqgs.SelectedIndex = -1;

            Nodes.Asset.Dal.UsageDal usage = new Nodes.Asset.Dal.UsageDal();
            cobsyqk.DataSource = usage.getUsage();
            cobsyqk.ValueMember = "使用情况编号";
            cobsyqk.DisplayMember = "使用情况名称";
            cobsyqk.SelectedIndex = -1;

            Nodes.Asset.Dal.TechnStatusDal ts = new Nodes.Asset.Dal.TechnStatusDal();
            cobjszt.DataSource = ts.getTechnStatus();
            cobjszt.ValueMember = "技术状态编号";
            cobjszt.DisplayMember = "技术状态名称";
            cobjszt.SelectedIndex = -1;

            // Only the key carries a value; empty strings fill the remaining ten parameters. The
            // result replaces the empty table from the field initializer.
            dtAsset = asset.SearchAsset(sapbh, "", "", "", "", "", "", "", "", "", "");
            // With no matching row, the controls keep their designer defaults and dtAsset stays
            // empty, so a later save fails at Rows[0] in SaveAsset.
            if (dtAsset.Rows.Count > 0)
            {
                txtsapbh.Text = sapbh;
                txtzcbh.Text = dtAsset.Rows[0]["资产编号"].ToString();
                // This date has no absent case: an empty or DBNull value makes Convert.ToDateTime
                // throw, and nothing in this handler catches it.
                dprzrq.Value = Convert.ToDateTime(dtAsset.Rows[0]["入帐日期"].ToString());
                lblsydw.Text = dtAsset.Rows[0]["使用单位"].ToString();
                txtszdd.Text = dtAsset.Rows[0]["所在地点"].ToString();
                txtzcmc.Text = dtAsset.Rows[0]["资产名称"].ToString();
                txtzcsl.Text = dtAsset.Rows[0]["资产数量"].ToString();
                lbllbbm.Text = dtAsset.Rows[0]["资产类别"].ToString();
                txtzcyz.Text = dtAsset.Rows[0]["资产原值"].ToString();
                txtljzj.Text = dtAsset.Rows[0]["累计折旧"].ToString();
                txtzcjz.Text = dtAsset.Rows[0]["资产净值"].ToString();
                txtjzzb.Text = dtAsset.Rows[0]["减值准备"].ToString();
                txtjldw.Text = dtAsset.Rows[0]["计量单位"].ToString();
                txtgg.Text = dtAsset.Rows[0]["规格型号"].ToString();
                txtsjnl.Text = dtAsset.Rows[0]["设计能力"].ToString();
                txtnldw.Text = dtAsset.Rows[0]["能力单位"].ToString();
                // DBNull and empty both become an empty string through ToString, so either one
                // unchecks the picker. Otherwise the stored string goes through
                // GlobalSettings.ConvertDate, and the check box keeps whatever Checked state it
                // already has.
                string ccrq = dtAsset.Rows[0]["出厂日期"].ToString();
                if (ccrq == "")
                {
                    dpccrq.Checked = false;
                }
                else
                {
                    dpccrq.Value = GlobalSettings.ConvertDate(ccrq);
                }
                txtccbh.Text = dtAsset.Rows[0]["出厂编号"].ToString();
                txtsccj.Text = dtAsset.Rows[0]["生产厂家"].ToString();
                txtscgb.Text = dtAsset.Rows[0]["生产国别"].ToString();
                string jfsyrq = dtAsset.Rows[0]["交付使用日期"].ToString();
                if (jfsyrq == "")
                {
                    dpjfsyrq.Checked = false;
                }
                else
                {
                    dpjfsyrq.Value = GlobalSettings.ConvertDate(jfsyrq);
                }
                // Raw row values are matched against each combo's ValueMember column. The first
                // three pass the object as is, and the last two pass its string form.
                cobjjyt.SelectedValue = dtAsset.Rows[0]["经济用途"];
                cobsyqk.SelectedValue = dtAsset.Rows[0]["使用情况"];
                cobcqgs.SelectedValue = dtAsset.Rows[0]["产权归属"];
                txtgcxm.Text = dtAsset.Rows[0]["工程项目"].ToString();
                cobzcly.SelectedValue = dtAsset.Rows[0]["资产来源"].ToString();
                cobjszt.SelectedValue = dtAsset.Rows[0]["技术状态"].ToString();
                txtlscb.Text = dtAsset.Rows[0]["历史成本"].ToString();
                txtsfjtzj.Text = dtAsset.Rows[0]["是否计提折旧"].ToString();
                txtzjff.Text = dtAsset.Rows[0]["折旧方法"].ToString();
                txtzjnx.Text = dtAsset.Rows[0]["折旧年限"].ToString();
                txtjczl.Text = dtAsset.Rows[0]["净残值率"].ToString();
                string zjtzrq = dtAsset.Rows[0]["折旧提足日期"].ToString();
                if (zjtzrq == "")
                {
                    dpzjtzrq.Checked = false;
                }
                else
                {
                    dpzjtzrq.Value = GlobalSettings.ConvertDate(zjtzrq);
                }
                txtysyys.Text = dtAsset.Rows[0]["已使用月数"].ToString();
                txtbz.Text = dtAsset.Rows[0]["备注"].ToString();

                // Paths are built only after both hidden labels hold their codes, because
                // getAllPath receives the code and its result becomes the text shown in the
                // read-only box.
                Departments dep = new Departments();
                txtsydw.Text = dep.getAllPath(lblsydw.Text);
                Categories cat = new Categories();
                txtzclb.Text = cat.getAllPath(lbllbbm.Text);
            }
        }

        /// <summary>
        /// 资产类别
        /// </summary>
        private void btncat_Click(object sender, System.EventArgs e)
        {
            // The visible path and the hidden code change only when the picker returns OK. A
            // cancel leaves the previous pair untouched, which keeps the two in step for
            // SaveAsset.
            ChooseCategoryForm categoryPicker = new ChooseCategoryForm();
            if (categoryPicker.ShowDialog() == DialogResult.OK)
            {
                txtzclb.Text = categoryPicker.CategoryName;
                lbllbbm.Text = categoryPicker.catcode;
            }
        }

        /// <summary>
        /// 使用单位
        /// </summary>
        private void btnDep_Click(object sender, System.EventArgs e)
        {
            // Same pattern for the department: depname goes to the read-only box and depcode to
            // the hidden label that SaveAsset stores.
            ChooseDepartForm departPicker = new ChooseDepartForm();
            if (departPicker.ShowDialog() == DialogResult.OK)
            {
                txtsydw.Text = departPicker.depname;
                lblsydw.Text = departPicker.depcode;
            }
        }


    }
}
