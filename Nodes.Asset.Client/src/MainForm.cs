/*
 * Hosts the asset barcode system's main window: a ribbon of command buttons, a tab area for work
 * screens and a status bar showing the logged-in user and a running clock. Ribbon buttons start
 * disabled and are switched on when the form loads. Most buttons run the same pattern:
 * CloseOtherPage clears the existing tabs, then a new Form is wrapped in a TabPage and added, so
 * normally one screen is open at a time. The other buttons open a modal dialog instead. The
 * current user's name is read from the first row of GlobalSettings.dtUser, so a login must have
 * filled that table before this form loads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Nodes.Asset.Client.Data;
using Nodes.Asset.Client.MDM;
using Nodes.Common.Controls;
using Nodes.Common.Util;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Forms;
using Nodes.Asset.Client.Reports;
using System.Collections.Generic;
using System.Threading;
using System.Timers;
using TabControl = Crownwood.DotNetMagic.Controls.TabControl;
using TabPage = Crownwood.DotNetMagic.Controls.TabPage;
namespace Nodes.Asset.Client
{
	public class MainForm : DotNetMagicForm
	{
        /// <summary>
        /// Owns imageList1 and timer1, which are both constructed with this container, so disposing
        /// it also stops the clock timer.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Holds five tabs; OnFormLoad walks its Tabs, Panels and Items to enable the buttons it
        /// reaches.
        /// </summary>
        private Nodes.Common.Controls.Ribbon ribbon1;
        private Nodes.Common.Controls.RibbonButton rbnUsers;
        private Nodes.Common.Controls.RibbonButton ribbonButton6;
        private Nodes.Common.Controls.RibbonButton rbnDataBack;
        private Nodes.Common.Controls.RibbonButton ribbonButton8;
        private Nodes.Common.Controls.RibbonButton ribbonButton9;
        private Nodes.Common.Controls.RibbonButton ribbonButton10;
        private Nodes.Common.Controls.RibbonTab ribbonTab1;
        private Nodes.Common.Controls.RibbonTab ribbonTab2;
        private Nodes.Common.Controls.RibbonTab ribbonTab3;
        private Nodes.Common.Controls.RibbonTab ribbonTab7;
        private Nodes.Common.Controls.RibbonPanel ribbonPanel2;
        private Nodes.Common.Controls.RibbonPanel ribbonPanel4;
        private Nodes.Common.Controls.RibbonPanel ribbonPanel6;
	    private NJFLib.Controls.CollapsibleSplitter collapsibleSplitter1;
	    private Nodes.Common.Controls.RibbonPanel ribbonPanel10;
        private Nodes.Common.Controls.RibbonButton rbnNewAsset;
        private Nodes.Common.Controls.RibbonButton rbnlb;
        private Nodes.Common.Controls.RibbonButton rbnadd;
	    private Nodes.Common.Controls.RibbonButton ribbonButton30;
	    private Nodes.Common.Controls.RibbonPanel ribbonPanel11;
        /// <summary>
        /// Each page hosts a Form as its Control; CloseOtherPage casts it back to Form, so any page
        /// added here must wrap a Form.
        /// </summary>
        private TabControl tabControl1;
        private ImageList imageList1;
        private StatusBarControl statusBarControl1;
        private StatusPanel lblCurrUser;
        private StatusPanel lblCurrTime;
        private Nodes.Common.Controls.RibbonTab ribbonTab6;
        private Nodes.Common.Controls.RibbonButton rbnManualAdd;
        private Nodes.Common.Controls.RibbonButton rbnImportAdd;
        private System.Windows.Forms.Label label3;
        private Nodes.Common.Controls.RibbonButton rbnImportDB;
        private Nodes.Common.Controls.RibbonButton rbndep;
        private Nodes.Common.Controls.RibbonButton rbn1;
        private Nodes.Common.Controls.RibbonButton rbn4;
        private Nodes.Common.Controls.RibbonButton rbn5;
        private Nodes.Common.Controls.RibbonButton rbn6;
        private Nodes.Common.Controls.RibbonButton rbn7;
        private Nodes.Common.Controls.RibbonButton rbn8;
        private Nodes.Common.Controls.RibbonButton rbn10;
        private Nodes.Common.Controls.RibbonPanel ribbonPanel16;
        private Nodes.Common.Controls.RibbonPanel ribbonPanel17;
        private Nodes.Common.Controls.RibbonButton rbnScrapRecords;
        private Nodes.Common.Controls.RibbonButton rbnChangeRecords;
        private Nodes.Common.Controls.RibbonButton rbnRepair;
        private Nodes.Common.Controls.RibbonButton rbnpd;
        private Nodes.Common.Controls.RibbonButton rbnpdload;
        private Nodes.Common.Controls.RibbonButton rbnpdSearch;
        private Nodes.Common.Controls.RibbonButton rbnpdMange;
        private Nodes.Common.Controls.RibbonButton rbnBaseDataDownload;
        /// <summary>
        /// Written with its full name because System.Timers, which is also imported, has its own
        /// Timer type and the short name would be ambiguous; this WinForms timer raises Tick on the
        /// UI thread, so the handler can set the status label directly.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Read only by tabControl1_ClosePressed, which closes this form and clears the field when
        /// the tab being closed has the same title as QueryPage.
        /// </summary>
        private QueryAssetsForm frmQueryAsset;
        private TabPage QueryPage;

		/// <summary>
		/// Releases the container's components before the base form's resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.ribbon1 = new Nodes.Common.Controls.Ribbon();
            this.ribbonTab1 = new Nodes.Common.Controls.RibbonTab();
            this.ribbonPanel2 = new Nodes.Common.Controls.RibbonPanel();
            this.rbnUsers = new Nodes.Common.Controls.RibbonButton();
            this.ribbonPanel4 = new Nodes.Common.Controls.RibbonPanel();
            this.ribbonButton6 = new Nodes.Common.Controls.RibbonButton();
            this.ribbonButton8 = new Nodes.Common.Controls.RibbonButton();
            this.ribbonButton9 = new Nodes.Common.Controls.RibbonButton();
            this.rbnDataBack = new Nodes.Common.Controls.RibbonButton();
            this.ribbonButton10 = new Nodes.Common.Controls.RibbonButton();
            this.ribbonTab2 = new Nodes.Common.Controls.RibbonTab();
            this.ribbonPanel6 = new Nodes.Common.Controls.RibbonPanel();
            this.rbnImportDB = new Nodes.Common.Controls.RibbonButton();
            this.rbndep = new Nodes.Common.Controls.RibbonButton();
            this.rbn1 = new Nodes.Common.Controls.RibbonButton();
            this.rbn4 = new Nodes.Common.Controls.RibbonButton();
            this.rbn5 = new Nodes.Common.Controls.RibbonButton();
            this.rbn6 = new Nodes.Common.Controls.RibbonButton();
            this.rbn7 = new Nodes.Common.Controls.RibbonButton();
            this.rbn8 = new Nodes.Common.Controls.RibbonButton();
            this.rbn10 = new Nodes.Common.Controls.RibbonButton();
            this.ribbonTab3 = new Nodes.Common.Controls.RibbonTab();
            this.ribbonPanel10 = new Nodes.Common.Controls.RibbonPanel();
            this.rbnNewAsset = new Nodes.Common.Controls.RibbonButton();
            this.rbnManualAdd = new Nodes.Common.Controls.RibbonButton();
            this.rbnImportAdd = new Nodes.Common.Controls.RibbonButton();
            this.rbnadd = new Nodes.Common.Controls.RibbonButton();
            this.rbnlb = new Nodes.Common.Controls.RibbonButton();
            this.ribbonTab6 = new Nodes.Common.Controls.RibbonTab();
            this.ribbonPanel16 = new Nodes.Common.Controls.RibbonPanel();
            this.rbnScrapRecords = new Nodes.Common.Controls.RibbonButton();
            this.rbnChangeRecords = new Nodes.Common.Controls.RibbonButton();
            this.rbnRepair = new Nodes.Common.Controls.RibbonButton();
            this.rbnBaseDataDownload = new Nodes.Common.Controls.RibbonButton();
            this.ribbonPanel17 = new Nodes.Common.Controls.RibbonPanel();
            this.rbnpd = new Nodes.Common.Controls.RibbonButton();
            this.rbnpdload = new Nodes.Common.Controls.RibbonButton();
            this.rbnpdSearch = new Nodes.Common.Controls.RibbonButton();
            this.rbnpdMange = new Nodes.Common.Controls.RibbonButton();
            this.ribbonTab7 = new Nodes.Common.Controls.RibbonTab();
            this.ribbonPanel11 = new Nodes.Common.Controls.RibbonPanel();
            this.ribbonButton30 = new Nodes.Common.Controls.RibbonButton();
            this.collapsibleSplitter1 = new NJFLib.Controls.CollapsibleSplitter();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.tabControl1 = new Crownwood.DotNetMagic.Controls.TabControl();
            this.statusBarControl1 = new Crownwood.DotNetMagic.Controls.StatusBarControl();
            this.lblCurrUser = new Crownwood.DotNetMagic.Controls.StatusPanel();
            this.lblCurrTime = new Crownwood.DotNetMagic.Controls.StatusPanel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // ribbon1
            // 
            this.ribbon1.Location = new System.Drawing.Point(0, 0);
            this.ribbon1.Minimized = false;
            this.ribbon1.Name = "ribbon1";
            this.ribbon1.Size = new System.Drawing.Size(877, 115);
            this.ribbon1.TabIndex = 1;
            this.ribbon1.Tabs.Add(this.ribbonTab1);
            this.ribbon1.Tabs.Add(this.ribbonTab2);
            this.ribbon1.Tabs.Add(this.ribbonTab3);
            this.ribbon1.Tabs.Add(this.ribbonTab6);
            this.ribbon1.Tabs.Add(this.ribbonTab7);
            this.ribbon1.TabSpacing = 6;
            this.ribbon1.Text = "菜单";
            // 
            // ribbonTab1
            // 
            this.ribbonTab1.Panels.Add(this.ribbonPanel2);
            this.ribbonTab1.Panels.Add(this.ribbonPanel4);
            this.ribbonTab1.Tag = null;
            this.ribbonTab1.Text = "系统管理";
            // 
            // ribbonPanel2
            // 
            this.ribbonPanel2.ButtonMoreEnabled = false;
            this.ribbonPanel2.Items.Add(this.rbnUsers);
            this.ribbonPanel2.Tag = null;
            this.ribbonPanel2.Text = "用户";
            // 
            // rbnUsers
            // 
            this.rbnUsers.AltKey = null;
            this.rbnUsers.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.rbnUsers.Enabled = false;
            this.rbnUsers.Image = ((System.Drawing.Image)(resources.GetObject("rbnUsers.Image")));
            this.rbnUsers.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbnUsers.SmallImage")));
            this.rbnUsers.Style = Nodes.Common.Controls.RibbonButtonStyle.Normal;
            this.rbnUsers.Tag = null;
            this.rbnUsers.Text = "用户";
            this.rbnUsers.ToolTip = null;
            this.rbnUsers.ToolTipImage = null;
            this.rbnUsers.ToolTipTitle = null;
            this.rbnUsers.Click += new System.EventHandler(this.OnUserForm);
            // 
            // ribbonPanel4
            // 
            this.ribbonPanel4.ButtonMoreEnabled = false;
            this.ribbonPanel4.Items.Add(this.ribbonButton6);
            this.ribbonPanel4.Items.Add(this.ribbonButton8);
            this.ribbonPanel4.Items.Add(this.ribbonButton9);
            this.ribbonPanel4.Items.Add(this.rbnDataBack);
            this.ribbonPanel4.Items.Add(this.ribbonButton10);
            this.ribbonPanel4.Tag = null;
            this.ribbonPanel4.Text = "安全";
            // 
            // ribbonButton6
            // 
            this.ribbonButton6.AltKey = null;
            this.ribbonButton6.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonButton6.Enabled = false;
            this.ribbonButton6.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButton6.Image")));
            this.ribbonButton6.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton6.SmallImage")));
            this.ribbonButton6.Style = Nodes.Common.Controls.RibbonButtonStyle.Normal;
            this.ribbonButton6.Tag = null;
            this.ribbonButton6.Text = "修改密码";
            this.ribbonButton6.ToolTip = null;
            this.ribbonButton6.ToolTipImage = null;
            this.ribbonButton6.ToolTipTitle = null;
            this.ribbonButton6.Click += new System.EventHandler(this.OnChangePwd);
            // 
            // ribbonButton8
            // 
            this.ribbonButton8.AltKey = null;
            this.ribbonButton8.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonButton8.Enabled = false;
            this.ribbonButton8.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButton8.Image")));
            this.ribbonButton8.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton8.SmallImage")));
            this.ribbonButton8.Style = Nodes.Common.Controls.RibbonButtonStyle.Normal;
            this.ribbonButton8.Tag = null;
            this.ribbonButton8.Text = "切换用户";
            this.ribbonButton8.ToolTip = null;
            this.ribbonButton8.ToolTipImage = null;
            this.ribbonButton8.ToolTipTitle = null;
            this.ribbonButton8.Click += new System.EventHandler(this.OnChangeUser);
            // 
            // ribbonButton9
            // 
            this.ribbonButton9.AltKey = null;
            this.ribbonButton9.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonButton9.Enabled = false;
            this.ribbonButton9.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButton9.Image")));
            this.ribbonButton9.MaxSizeMode = Nodes.Common.Controls.RibbonElementSizeMode.Medium;
            this.ribbonButton9.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton9.SmallImage")));
            this.ribbonButton9.Style = Nodes.Common.Controls.RibbonButtonStyle.Normal;
            this.ribbonButton9.Tag = null;
            this.ribbonButton9.Text = "锁定系统";
            this.ribbonButton9.ToolTip = null;
            this.ribbonButton9.ToolTipImage = null;
            this.ribbonButton9.ToolTipTitle = null;
            this.ribbonButton9.Click += new System.EventHandler(this.OnLockSystem);
            // 
            // rbnDataBack
            // 
            this.rbnDataBack.AltKey = null;
            this.rbnDataBack.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.rbnDataBack.Enabled = false;
            this.rbnDataBack.Image = ((System.Drawing.Image)(resources.GetObject("rbnDataBack.Image")));
            this.rbnDataBack.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbnDataBack.SmallImage")));
            this.rbnDataBack.Style = Nodes.Common.Controls.RibbonButtonStyle.Normal;
            this.rbnDataBack.Tag = null;
            this.rbnDataBack.Text = "数据备份";
            this.rbnDataBack.ToolTip = null;
            this.rbnDataBack.ToolTipImage = null;
            this.rbnDataBack.ToolTipTitle = null;
            this.rbnDataBack.Click += new System.EventHandler(this.rbnDataBack_Click);
            // 
            // ribbonButton10
            // 
            this.ribbonButton10.AltKey = null;
            this.ribbonButton10.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonButton10.Enabled = false;
            this.ribbonButton10.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButton10.Image")));
            this.ribbonButton10.MaxSizeMode = Nodes.Common.Controls.RibbonElementSizeMode.Medium;
            this.ribbonButton10.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton10.SmallImage")));
            this.ribbonButton10.Style = Nodes.Common.Controls.RibbonButtonStyle.Normal;
            this.ribbonButton10.Tag = null;
            this.ribbonButton10.Text = "退出系统";
            this.ribbonButton10.ToolTip = null;
            this.ribbonButton10.ToolTipImage = null;
            this.ribbonButton10.ToolTipTitle = null;
            this.ribbonButton10.Click += new System.EventHandler(this.OnClose);
            // 
            // ribbonTab2
            // 
            this.ribbonTab2.Panels.Add(this.ribbonPanel6);
            this.ribbonTab2.Tag = null;
            this.ribbonTab2.Text = "基础数据";
            // 
            // ribbonPanel6
            // 
            this.ribbonPanel6.ButtonMoreEnabled = false;
            this.ribbonPanel6.Items.Add(this.rbnImportDB);
            this.ribbonPanel6.Items.Add(this.rbndep);
            this.ribbonPanel6.Items.Add(this.rbn1);
            this.ribbonPanel6.Items.Add(this.rbn4);
            this.ribbonPanel6.Items.Add(this.rbn5);
            this.ribbonPanel6.Items.Add(this.rbn6);
            this.ribbonPanel6.Items.Add(this.rbn7);
            this.ribbonPanel6.Items.Add(this.rbn8);
            this.ribbonPanel6.Items.Add(this.rbn10);
            this.ribbonPanel6.Tag = null;
            this.ribbonPanel6.Text = "基础数据管理";
            // 
            // rbnImportDB
            // 
            this.rbnImportDB.AltKey = null;
            this.rbnImportDB.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.rbnImportDB.Enabled = false;
            this.rbnImportDB.Image = ((System.Drawing.Image)(resources.GetObject("rbnImportDB.Image")));
            this.rbnImportDB.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbnImportDB.SmallImage")));
            this.rbnImportDB.Style = Nodes.Common.Controls.RibbonButtonStyle.Normal;
            this.rbnImportDB.Tag = null;
            this.rbnImportDB.Text = "导入数据库";
            this.rbnImportDB.ToolTip = null;
            this.rbnImportDB.ToolTipImage = null;
            this.rbnImportDB.ToolTipTitle = null;
            this.rbnImportDB.Click += new System.EventHandler(this.rbnImportDB_Click);
            // 
            // rbndep
            // 
            this.rbndep.AltKey = null;
            this.rbndep.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.rbndep.Enabled = false;
            this.rbndep.Image = ((System.Drawing.Image)(resources.GetObject("rbndep.Image")));
            this.rbndep.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbndep.SmallImage")));
            this.rbndep.Style = Nodes.Common.Controls.RibbonButtonStyle.Normal;
            this.rbndep.Tag = null;
            this.rbndep.Text = "使用部门";
            this.rbndep.ToolTip = null;
            this.rbndep.ToolTipImage = null;
            this.rbndep.ToolTipTitle = null;
            this.rbndep.Click += new System.EventHandler(this.rbndep_Click);
            // 
            // rbn1
            // 
            this.rbn1.AltKey = null;
            this.rbn1.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.rbn1.Enabled = false;
            this.rbn1.Image = ((System.Drawing.Image)(resources.GetObject("rbn1.Image")));
            this.rbn1.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbn1.SmallImage")));
            this.rbn1.Style = Nodes.Common.Controls.RibbonButtonStyle.Normal;
            this.rbn1.Tag = null;
            this.rbn1.Text = "资产来源";
            this.rbn1.ToolTip = null;
            this.rbn1.ToolTipImage = null;
            this.rbn1.ToolTipTitle = null;
            this.rbn1.Click += new System.EventHandler(this.rbn1_Click);
            // 
            // rbn4
            // 
            this.rbn4.AltKey = null;
            this.rbn4.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.rbn4.Enabled = false;
            this.rbn4.Image = ((System.Drawing.Image)(resources.GetObject("rbn4.Image")));
            this.rbn4.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbn4.SmallImage")));
            this.rbn4.Style = Nodes.Common.Controls.RibbonButtonStyle.Normal;
            this.rbn4.Tag = null;
            this.rbn4.Text = "经济用途";
            this.rbn4.ToolTip = null;
            this.rbn4.ToolTipImage = null;
            this.rbn4.ToolTipTitle = null;
            this.rbn4.Click += new System.EventHandler(this.rbn4_Click);
            // 
            // rbn5
            // 
            this.rbn5.AltKey = null;
            this.rbn5.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.rbn5.Enabled = false;
            this.rbn5.Image = ((System.Drawing.Image)(resources.GetObject("rbn5.Image")));
            this.rbn5.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbn5.SmallImage")));
            this.rbn5.Style = Nodes.Common.Controls.RibbonButtonStyle.Normal;
            this.rbn5.Tag = null;
            this.rbn5.Text = "维修结果";
            this.rbn5.ToolTip = null;
            this.rbn5.ToolTipImage = null;
            this.rbn5.ToolTipTitle = null;
            this.rbn5.Click += new System.EventHandler(this.rbn5_Click);
            // 
            // rbn6
            // 
            this.rbn6.AltKey = null;
            this.rbn6.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.rbn6.Enabled = false;
            this.rbn6.Image = ((System.Drawing.Image)(resources.GetObject("rbn6.Image")));
            this.rbn6.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbn6.SmallImage")));
            this.rbn6.Style = Nodes.Common.Controls.RibbonButtonStyle.Normal;
            this.rbn6.Tag = null;
            this.rbn6.Text = "维修方式";
            this.rbn6.ToolTip = null;
            this.rbn6.ToolTipImage = null;
            this.rbn6.ToolTipTitle = null;
            this.rbn6.Click += new System.EventHandler(this.rbn6_Click);
            // 
            // rbn7
            // 
            this.rbn7.AltKey = null;
            this.rbn7.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.rbn7.Enabled = false;
            this.rbn7.Image = ((System.Drawing.Image)(resources.GetObject("rbn7.Image")));
            this.rbn7.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbn7.SmallImage")));
            this.rbn7.Style = Nodes.Common.Controls.RibbonButtonStyle.Normal;
            this.rbn7.Tag = null;
            this.rbn7.Text = "技术状态";
            this.rbn7.ToolTip = null;
            this.rbn7.ToolTipImage = null;
            this.rbn7.ToolTipTitle = null;
            this.rbn7.Click += new System.EventHandler(this.rbn7_Click);
            // 
            // rbn8
            // 
            this.rbn8.AltKey = null;
            this.rbn8.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.rbn8.Enabled = false;
            this.rbn8.Image = ((System.Drawing.Image)(resources.GetObject("rbn8.Image")));
            this.rbn8.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbn8.SmallImage")));
            this.rbn8.Style = Nodes.Common.Controls.RibbonButtonStyle.Normal;
            this.rbn8.Tag = null;
            this.rbn8.Text = "使用情况";
            this.rbn8.ToolTip = null;
            this.rbn8.ToolTipImage = null;
            this.rbn8.ToolTipTitle = null;
            this.rbn8.Click += new System.EventHandler(this.rbn8_Click);
            // 
            // rbn10
            // 
            this.rbn10.AltKey = null;
            this.rbn10.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.rbn10.Enabled = false;
            this.rbn10.Image = ((System.Drawing.Image)(resources.GetObject("rbn10.Image")));
            this.rbn10.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbn10.SmallImage")));
            this.rbn10.Style = Nodes.Common.Controls.RibbonButtonStyle.Normal;
            this.rbn10.Tag = null;
            this.rbn10.Text = "产权归属";
            this.rbn10.ToolTip = null;
            this.rbn10.ToolTipImage = null;
            this.rbn10.ToolTipTitle = null;
            this.rbn10.Click += new System.EventHandler(this.rbn10_Click);
            // 
            // ribbonTab3
            // 
            this.ribbonTab3.Panels.Add(this.ribbonPanel10);
            this.ribbonTab3.Tag = null;
            this.ribbonTab3.Text = "资产管理";
            // 
            // ribbonPanel10
            // 
            this.ribbonPanel10.ButtonMoreEnabled = false;
            this.ribbonPanel10.Items.Add(this.rbnNewAsset);
            this.ribbonPanel10.Items.Add(this.rbnadd);
            this.ribbonPanel10.Items.Add(this.rbnlb);
            this.ribbonPanel10.Tag = null;
            this.ribbonPanel10.Text = "资产";
            // 
            // rbnNewAsset
            // 
            this.rbnNewAsset.AltKey = null;
            this.rbnNewAsset.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.rbnNewAsset.DropDownItems.Add(this.rbnManualAdd);
            this.rbnNewAsset.DropDownItems.Add(this.rbnImportAdd);
            this.rbnNewAsset.Enabled = false;
            this.rbnNewAsset.Image = ((System.Drawing.Image)(resources.GetObject("rbnNewAsset.Image")));
            this.rbnNewAsset.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbnNewAsset.SmallImage")));
            this.rbnNewAsset.Style = Nodes.Common.Controls.RibbonButtonStyle.Normal;
            this.rbnNewAsset.Tag = null;
            this.rbnNewAsset.Text = "资产管理";
            this.rbnNewAsset.ToolTip = null;
            this.rbnNewAsset.ToolTipImage = null;
            this.rbnNewAsset.ToolTipTitle = null;
            this.rbnNewAsset.Click += new System.EventHandler(this.rbnNewAsset_Click);
            // 
            // rbnManualAdd
            // 
            this.rbnManualAdd.AltKey = null;
            this.rbnManualAdd.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.rbnManualAdd.Enabled = false;
            this.rbnManualAdd.Image = ((System.Drawing.Image)(resources.GetObject("rbnManualAdd.Image")));
            this.rbnManualAdd.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbnManualAdd.SmallImage")));
            this.rbnManualAdd.Style = Nodes.Common.Controls.RibbonButtonStyle.Normal;
            this.rbnManualAdd.Tag = null;
            this.rbnManualAdd.Text = "手工录入";
            this.rbnManualAdd.ToolTip = null;
            this.rbnManualAdd.ToolTipImage = null;
            this.rbnManualAdd.ToolTipTitle = null;
            // 
            // rbnImportAdd
            // 
            this.rbnImportAdd.AltKey = null;
            this.rbnImportAdd.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.rbnImportAdd.Enabled = false;
            this.rbnImportAdd.Image = ((System.Drawing.Image)(resources.GetObject("rbnImportAdd.Image")));
            this.rbnImportAdd.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbnImportAdd.SmallImage")));
            this.rbnImportAdd.Style = Nodes.Common.Controls.RibbonButtonStyle.Normal;
            this.rbnImportAdd.Tag = null;
            this.rbnImportAdd.Text = "文件导入";
            this.rbnImportAdd.ToolTip = null;
            this.rbnImportAdd.ToolTipImage = null;
            this.rbnImportAdd.ToolTipTitle = null;
            // 
            // rbnadd
            // 
            this.rbnadd.AltKey = null;
            this.rbnadd.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.rbnadd.DropDownItems.Add(this.rbnManualAdd);
            this.rbnadd.DropDownItems.Add(this.rbnImportAdd);
            this.rbnadd.Enabled = false;
            this.rbnadd.Image = ((System.Drawing.Image)(resources.GetObject("rbnadd.Image")));
            this.rbnadd.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbnadd.SmallImage")));
            this.rbnadd.Style = Nodes.Common.Controls.RibbonButtonStyle.Normal;
            this.rbnadd.Tag = null;
            this.rbnadd.Text = "资产新增";
            this.rbnadd.ToolTip = null;
            this.rbnadd.ToolTipImage = null;
            this.rbnadd.ToolTipTitle = null;
            this.rbnadd.Click += new System.EventHandler(this.rbnadd_Click);
            // 
            // rbnlb
            // 
            this.rbnlb.AltKey = null;
            this.rbnlb.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.rbnlb.DropDownItems.Add(this.rbnManualAdd);
            this.rbnlb.DropDownItems.Add(this.rbnImportAdd);
            this.rbnlb.Enabled = false;
            this.rbnlb.Image = ((System.Drawing.Image)(resources.GetObject("rbnlb.Image")));
            this.rbnlb.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbnlb.SmallImage")));
            this.rbnlb.Style = Nodes.Common.Controls.RibbonButtonStyle.Normal;
            this.rbnlb.Tag = null;
            this.rbnlb.Text = "资产类别";
            this.rbnlb.ToolTip = null;
            this.rbnlb.ToolTipImage = null;
            this.rbnlb.ToolTipTitle = null;
            this.rbnlb.Click += new System.EventHandler(this.rbnlb_Click);
            // 
            // ribbonTab6
            // 
            this.ribbonTab6.Panels.Add(this.ribbonPanel16);
            this.ribbonTab6.Panels.Add(this.ribbonPanel17);
            this.ribbonTab6.Tag = null;
            this.ribbonTab6.Text = "采集器管理";
            // 
            // ribbonPanel16
            // 
            this.ribbonPanel16.ButtonMoreEnabled = false;
            this.ribbonPanel16.Items.Add(this.rbnScrapRecords);
            this.ribbonPanel16.Items.Add(this.rbnChangeRecords);
            this.ribbonPanel16.Items.Add(this.rbnRepair);
            this.ribbonPanel16.Items.Add(this.rbnBaseDataDownload);
            this.ribbonPanel16.Tag = null;
            this.ribbonPanel16.Text = "上传下载";
            // 
            // rbnScrapRecords
            // 
            this.rbnScrapRecords.AltKey = null;
            this.rbnScrapRecords.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.rbnScrapRecords.Enabled = false;
            this.rbnScrapRecords.Image = ((System.Drawing.Image)(resources.GetObject("rbnScrapRecords.Image")));
            this.rbnScrapRecords.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbnScrapRecords.SmallImage")));
            this.rbnScrapRecords.Style = Nodes.Common.Controls.RibbonButtonStyle.Normal;
            this.rbnScrapRecords.Tag = null;
            this.rbnScrapRecords.Text = "报废记录";
            this.rbnScrapRecords.ToolTip = null;
            this.rbnScrapRecords.ToolTipImage = null;
            this.rbnScrapRecords.ToolTipTitle = null;
            this.rbnScrapRecords.Click += new System.EventHandler(this.rbnScrapRecords_Click);
            // 
            // rbnChangeRecords
            // 
            this.rbnChangeRecords.AltKey = null;
            this.rbnChangeRecords.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.rbnChangeRecords.Enabled = false;
            this.rbnChangeRecords.Image = ((System.Drawing.Image)(resources.GetObject("rbnChangeRecords.Image")));
            this.rbnChangeRecords.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbnChangeRecords.SmallImage")));
            this.rbnChangeRecords.Style = Nodes.Common.Controls.RibbonButtonStyle.Normal;
            this.rbnChangeRecords.Tag = null;
            this.rbnChangeRecords.Text = "变更记录";
            this.rbnChangeRecords.ToolTip = null;
            this.rbnChangeRecords.ToolTipImage = null;
            this.rbnChangeRecords.ToolTipTitle = null;
            this.rbnChangeRecords.Click += new System.EventHandler(this.rbnChangeRecords_Click);
            // 
            // rbnRepair
            // 
            this.rbnRepair.AltKey = null;
            this.rbnRepair.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.rbnRepair.Enabled = false;
            this.rbnRepair.Image = ((System.Drawing.Image)(resources.GetObject("rbnRepair.Image")));
            this.rbnRepair.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbnRepair.SmallImage")));
            this.rbnRepair.Style = Nodes.Common.Controls.RibbonButtonStyle.Normal;
            this.rbnRepair.Tag = null;
            this.rbnRepair.Text = "维修记录";
            this.rbnRepair.ToolTip = null;
            this.rbnRepair.ToolTipImage = null;
            this.rbnRepair.ToolTipTitle = null;
            this.rbnRepair.Click += new System.EventHandler(this.rbnRepair_Click);
            // 
            // rbnBaseDataDownload
            // 
            this.rbnBaseDataDownload.AltKey = null;
            this.rbnBaseDataDownload.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.rbnBaseDataDownload.Enabled = false;
            this.rbnBaseDataDownload.Image = ((System.Drawing.Image)(resources.GetObject("rbnBaseDataDownload.Image")));
            this.rbnBaseDataDownload.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbnBaseDataDownload.SmallImage")));
            this.rbnBaseDataDownload.Style = Nodes.Common.Controls.RibbonButtonStyle.Normal;
            this.rbnBaseDataDownload.Tag = null;
            this.rbnBaseDataDownload.Text = "基础数据下载";
            this.rbnBaseDataDownload.ToolTip = null;
            this.rbnBaseDataDownload.ToolTipImage = null;
            this.rbnBaseDataDownload.ToolTipTitle = null;
            this.rbnBaseDataDownload.Click += new System.EventHandler(this.OnBaseDataDownload);
            // 
            // ribbonPanel17
            // 
            this.ribbonPanel17.ButtonMoreEnabled = false;
            this.ribbonPanel17.Items.Add(this.rbnpd);
            this.ribbonPanel17.Items.Add(this.rbnpdload);
            this.ribbonPanel17.Items.Add(this.rbnpdSearch);
            this.ribbonPanel17.Items.Add(this.rbnpdMange);
            this.ribbonPanel17.Tag = null;
            this.ribbonPanel17.Text = "盘点操作";
            // 
            // rbnpd
            // 
            this.rbnpd.AltKey = null;
            this.rbnpd.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.rbnpd.Enabled = false;
            this.rbnpd.Image = ((System.Drawing.Image)(resources.GetObject("rbnpd.Image")));
            this.rbnpd.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbnpd.SmallImage")));
            this.rbnpd.Style = Nodes.Common.Controls.RibbonButtonStyle.Normal;
            this.rbnpd.Tag = null;
            this.rbnpd.Text = "盘点单新建";
            this.rbnpd.ToolTip = null;
            this.rbnpd.ToolTipImage = null;
            this.rbnpd.ToolTipTitle = null;
            this.rbnpd.Click += new System.EventHandler(this.rbnpd_Click);
            // 
            // rbnpdload
            // 
            this.rbnpdload.AltKey = null;
            this.rbnpdload.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.rbnpdload.Enabled = false;
            this.rbnpdload.Image = ((System.Drawing.Image)(resources.GetObject("rbnpdload.Image")));
            this.rbnpdload.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbnpdload.SmallImage")));
            this.rbnpdload.Style = Nodes.Common.Controls.RibbonButtonStyle.Normal;
            this.rbnpdload.Tag = null;
            this.rbnpdload.Text = "盘点记录上传";
            this.rbnpdload.ToolTip = null;
            this.rbnpdload.ToolTipImage = null;
            this.rbnpdload.ToolTipTitle = null;
            this.rbnpdload.Click += new System.EventHandler(this.rbnpdload_Click);
            // 
            // rbnpdSearch
            // 
            this.rbnpdSearch.AltKey = null;
            this.rbnpdSearch.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.rbnpdSearch.Enabled = false;
            this.rbnpdSearch.Image = ((System.Drawing.Image)(resources.GetObject("rbnpdSearch.Image")));
            this.rbnpdSearch.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbnpdSearch.SmallImage")));
            this.rbnpdSearch.Style = Nodes.Common.Controls.RibbonButtonStyle.Normal;
            this.rbnpdSearch.Tag = null;
            this.rbnpdSearch.Text = "盘点查询";
            this.rbnpdSearch.ToolTip = null;
            this.rbnpdSearch.ToolTipImage = null;
            this.rbnpdSearch.ToolTipTitle = null;
            this.rbnpdSearch.Click += new System.EventHandler(this.rbnpdSearch_Click);
            // 
            // rbnpdMange
            // 
            this.rbnpdMange.AltKey = null;
            this.rbnpdMange.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.rbnpdMange.Enabled = false;
            this.rbnpdMange.Image = ((System.Drawing.Image)(resources.GetObject("rbnpdMange.Image")));
            this.rbnpdMange.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbnpdMange.SmallImage")));
            this.rbnpdMange.Style = Nodes.Common.Controls.RibbonButtonStyle.Normal;
            this.rbnpdMange.Tag = null;
            this.rbnpdMange.Text = "盘点单管理";
            this.rbnpdMange.ToolTip = null;
            this.rbnpdMange.ToolTipImage = null;
            this.rbnpdMange.ToolTipTitle = null;
            this.rbnpdMange.Click += new System.EventHandler(this.rbnpdMange_Click);
            // 
            // ribbonTab7
            // 
            this.ribbonTab7.Panels.Add(this.ribbonPanel11);
            this.ribbonTab7.Tag = null;
            this.ribbonTab7.Text = "帮助";
            // 
            // ribbonPanel11
            // 
            this.ribbonPanel11.ButtonMoreEnabled = false;
            this.ribbonPanel11.Items.Add(this.ribbonButton30);
            this.ribbonPanel11.Tag = null;
            this.ribbonPanel11.Text = "关于";
            // 
            // ribbonButton30
            // 
            this.ribbonButton30.AltKey = null;
            this.ribbonButton30.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonButton30.Enabled = false;
            this.ribbonButton30.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButton30.Image")));
            this.ribbonButton30.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton30.SmallImage")));
            this.ribbonButton30.Style = Nodes.Common.Controls.RibbonButtonStyle.Normal;
            this.ribbonButton30.Tag = null;
            this.ribbonButton30.Text = "版本信息";
            this.ribbonButton30.ToolTip = null;
            this.ribbonButton30.ToolTipImage = null;
            this.ribbonButton30.ToolTipTitle = null;
            this.ribbonButton30.Click += new System.EventHandler(this.ribbonButton30_Click);
            // 
            // collapsibleSplitter1
            // 
            this.collapsibleSplitter1.AnimationDelay = 20;
            this.collapsibleSplitter1.AnimationStep = 20;
            this.collapsibleSplitter1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(225)))), ((int)(((byte)(252)))));
            this.collapsibleSplitter1.BorderStyle3D = System.Windows.Forms.Border3DStyle.Flat;
            this.collapsibleSplitter1.ControlToHide = null;
            this.collapsibleSplitter1.ExpandParentForm = false;
            this.collapsibleSplitter1.Location = new System.Drawing.Point(0, 115);
            this.collapsibleSplitter1.Name = "collapsibleSplitter1";
            this.collapsibleSplitter1.TabIndex = 7;
            this.collapsibleSplitter1.TabStop = false;
            this.collapsibleSplitter1.UseAnimations = false;
            this.collapsibleSplitter1.VisualStyle = NJFLib.Controls.VisualStyles.Lines;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "lastedit.gif");
            this.imageList1.Images.SetKeyName(1, "02.png");
            this.imageList1.Images.SetKeyName(2, "arrow_next.png");
            this.imageList1.Images.SetKeyName(3, "arrow_top.png");
            this.imageList1.Images.SetKeyName(4, "action_check.png");
            this.imageList1.Images.SetKeyName(5, "search.gif");
            this.imageList1.Images.SetKeyName(6, "03.png");
            this.imageList1.Images.SetKeyName(7, "43.png");
            this.imageList1.Images.SetKeyName(8, "15.png");
            this.imageList1.Images.SetKeyName(9, "41.png");
            this.imageList1.Images.SetKeyName(10, "28.png");
            this.imageList1.Images.SetKeyName(11, "46.png");
            this.imageList1.Images.SetKeyName(12, "04.png");
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(13, 186);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "存放地点";
            // 
            // tabControl1
            // 
            this.tabControl1.Appearance = Crownwood.DotNetMagic.Controls.VisualAppearance.MultiDocument;
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.ImageList = this.imageList1;
            this.tabControl1.Location = new System.Drawing.Point(8, 115);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.OfficeDockSides = false;
            this.tabControl1.OfficeHeaderBorder = true;
            this.tabControl1.ShowDropSelect = false;
            this.tabControl1.Size = new System.Drawing.Size(869, 463);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.TextTips = true;
            this.tabControl1.ClosePressed += new System.EventHandler(this.tabControl1_ClosePressed);
            // 
            // statusBarControl1
            // 
            this.statusBarControl1.Location = new System.Drawing.Point(0, 578);
            this.statusBarControl1.Name = "statusBarControl1";
            this.statusBarControl1.StatusPanels.AddRange(new Crownwood.DotNetMagic.Controls.StatusPanel[] {
            this.lblCurrUser,
            this.lblCurrTime});
            this.statusBarControl1.Size = new System.Drawing.Size(877, 24);
            this.statusBarControl1.TabIndex = 2;
            // 
            // lblCurrUser
            // 
            this.lblCurrUser.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.lblCurrUser.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.lblCurrUser.Image = ((System.Drawing.Image)(resources.GetObject("lblCurrUser.Image")));
            this.lblCurrUser.Location = new System.Drawing.Point(2, 2);
            this.lblCurrUser.Name = "lblCurrUser";
            this.lblCurrUser.RequestedWidth = 170;
            this.lblCurrUser.Size = new System.Drawing.Size(170, 18);
            this.lblCurrUser.TabIndex = 0;
            // 
            // lblCurrTime
            // 
            this.lblCurrTime.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.lblCurrTime.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.lblCurrTime.Image = ((System.Drawing.Image)(resources.GetObject("lblCurrTime.Image")));
            this.lblCurrTime.Location = new System.Drawing.Point(2, 2);
            this.lblCurrTime.Name = "lblCurrTime";
            this.lblCurrTime.RequestedWidth = 260;
            this.lblCurrTime.Size = new System.Drawing.Size(260, 18);
            this.lblCurrTime.TabIndex = 0;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(877, 602);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.collapsibleSplitter1);
            this.Controls.Add(this.ribbon1);
            this.Controls.Add(this.statusBarControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Name = "MainForm";
            this.Tag = "";
            this.Text = "云马固定资产条码管理系统";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Buttons built here have Enabled = false, so the ribbon stays inactive until OnFormLoad
		/// runs.
		/// </summary>
		public MainForm()
		{
            InitializeComponent();
		}

        /// <summary>
        /// The name is captured before the dialog so the screen is reset only when a different user
        /// has actually signed in.
        /// </summary>
        private void OnChangeUser(object sender, EventArgs e)
        {
            ChangeUserForm frm = new ChangeUserForm(this);
            string name = GlobalSettings.dtUser.Rows[0]["Nam"].ToString();
            // Both conditions must hold: cancelling the dialog, or confirming the same user,
            // leaves the open tabs and labels untouched.
            if (frm.ShowDialog() == DialogResult.OK && name != GlobalSettings.dtUser.Rows[0]["Nam"].ToString())
            {
                CloseOtherPage();
                lblCurrUser.Text = "当前登录: " + GlobalSettings.dtUser.Rows[0]["Nam"].ToString();
                // This format has no seconds, but timer1_Tick rewrites the label with seconds
                // within a second.
                lblCurrTime.Text = "当前时间: " + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            }
            frm.Dispose();
        }

        /// <summary>
        /// The main window is hidden while the lock dialog is up, and a No result means the user
        /// chose to leave instead of unlocking.
        /// </summary>
        private void OnLockSystem(object sender, EventArgs e)
        {
            Visible = false;
            LockForm frm = new LockForm();
            DialogResult result = frm.ShowDialog();
            frm.Dispose();
            if (result == DialogResult.No)
            {
                // Close raises OnFormClosing, so the user is still asked to confirm; if they
                // decline, the form is not disposed and execution falls through to show it again.
                Close();
                // After a confirmed close the form is disposed, and touching Focus or Visible
                // afterwards would act on a dead window.
                if (IsDisposed)
                    return;
            }
            Focus();
            Visible = true;
        }

        private void OnChangePwd(object sender, EventArgs e)
        {
            ChangePwdForm frm = new ChangePwdForm();
            frm.ShowDialog();
            frm.Dispose();
        }


        #region Form Events
        /// <summary>
        /// Every exit path comes through here, including the ribbon's exit button, the lock screen
        /// and the window's own close box; any answer other than Yes cancels the close.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
            if (MsgBox.Ask("确认退出云马固定资产条码管理系统吗？") != DialogResult.Yes)
                e.Cancel = true;
        }

        private void OnClose(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

		/// <summary>
		/// Only the account named admin may manage users; both sides are upper-cased, so "Admin" or
		/// "ADMIN" become "ADMIN" and pass, while any other name gets the warning.
		/// </summary>
		private void OnUserForm(object sender, EventArgs e)
		{
            if (GlobalSettings.dtUser.Rows[0]["Nam"].ToString().ToUpper() == "admin".ToUpper())
            {
                UserForm frm = new UserForm();
                frm.ShowDialog();
                frm.Dispose();
                return;
            }
            MsgBox.Warn("对不起，您无权管理用户!");
		}

        private void OnOperators(object sender, EventArgs e)
        {
            OperatorsForm frm = new OperatorsForm(this);
            frm.ShowDialog();
            frm.Dispose();
        }

        /// <summary>
        /// The clock label is filled at once because the first timer tick arrives only after one
        /// second.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            lblCurrUser.Text = "当前登录: " + GlobalSettings.dtUser.Rows[0]["Nam"].ToString();
            lblCurrTime.Text = "当前时间: " + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // Buttons listed only as DropDownItems, such as rbnManualAdd and rbnImportAdd, are not
            // in any panel's Items and keep Enabled = false; each panel item is cast to
            // RibbonButton, so a panel item of another type would throw here.
            foreach (RibbonTab tab in ribbon1.Tabs)
                foreach (RibbonPanel panel in tab.Panels)
                    foreach (RibbonButton button in panel.Items)
                        button.Enabled = true;
        }

        /// <summary>
        /// Selects the first tab whose Title equals frmName and returns true, or returns false with
        /// the selection unchanged when none matches.
        /// </summary>
        private bool FindActiveForm(string frmName)
        {
            foreach (TabPage p in tabControl1.TabPages)
            {
                if (p.Title == frmName)
                {
                    tabControl1.SelectedTab = p;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Asks each hosted form to close and removes its page; a form can refuse by setting its
        /// DialogResult to No while closing.
        /// </summary>
        private void CloseOtherPage()
        {
            // Runs from the last index down so that RemoveAt(i) never shifts the pages still
            // waiting to be visited.
            for (int i = tabControl1.TabPages.Count - 1; i >= 0; i--)
            {
                    Form f = (Form)tabControl1.TabPages[i].Control;
                    DialogResult result = f.DialogResult;
                    // Resetting to None first means a No left over from an earlier run cannot be
                    // mistaken for a refusal now.
                    f.DialogResult = DialogResult.None;
                    f.Close();
                    result = f.DialogResult;
                    // Stops at the first refusal, leaving that page and every page with a lower
                    // index open; with pages 0, 1 and 2 where page 1 refuses, only page 2 is
                    // removed.
                    if (result == DialogResult.No)
                    {
                        return;
                    }
                    TabPage p = tabControl1.TabPages[i];
                    tabControl1.TabPages.RemoveAt(i);
                    // The page is taken before RemoveAt because the index refers to a different
                    // page, or to none, once it has been removed.
                    if (p != null) p.Dispose();
            }
        }

        /// <summary>
        /// Uses image 6 from imageList1, while the other tab-opening handlers use image 12; the tab
        /// title is the new form's Text.
        /// </summary>
        private void rbnNewAsset_Click(object sender, EventArgs e)
        {
            CloseOtherPage();
            TabPage p;
            Form f;
            f = new QueryAssetsForm();
            p = new TabPage(f.Text, f, imageList1.Images[6]);
            // The page is marked selected before it is added, and it is added even when
            // CloseOtherPage stopped early, so refused pages stay open beside it.
            p.Selected = true;
            tabControl1.TabPages.Add(p);
        }

        /// <summary>
        /// Opens the base-data download as a modal dialog and disposes it when the dialog returns;
        /// no tab is involved.
        /// </summary>
        private void OnBaseDataDownload(object sender, EventArgs e)
        {
            UpLoadBaseDB frm = new UpLoadBaseDB();
            frm.ShowDialog();
            frm.Dispose();
        }

        private void OnChooseCategory(object sender, EventArgs e)
        {
            ChooseCategoryForm frm = new ChooseCategoryForm();
            frm.ShowDialog();
            frm.Dispose();
        }

        /// <summary>
        /// Like every tab-opening handler below, this clears the tab area, wraps one new form in a
        /// TabPage with image 12 and adds it.
        /// </summary>
        private void rbnpd_Click(object sender, EventArgs e)
        {
            CloseOtherPage();
            TabPage p;
            Form f;
            f = new Pandian();
            p = new TabPage(f.Text, f, imageList1.Images[12]);
            p.Selected = true;
            tabControl1.TabPages.Add(p);

        }
        private void rbnpdload_Click(object sender, EventArgs e)
        {
            CloseOtherPage();
            TabPage p;
            Form f;
            f = new PandianLoad();
            p = new TabPage(f.Text, f, imageList1.Images[12]);
            p.Selected = true;
            tabControl1.TabPages.Add(p);
        }
        private void rbndep_Click(object sender, EventArgs e)
        {
            CloseOtherPage();
            TabPage p;
            Form f;
            f = new DepartForm();
            p = new TabPage(f.Text, f, imageList1.Images[12]);
            p.Selected = true;
            tabControl1.TabPages.Add(p);
        }
        private void rbn1_Click(object sender, EventArgs e)
        {
            CloseOtherPage();
            TabPage p;
            Form f;
            f = new AssetSource();
            p = new TabPage(f.Text, f, imageList1.Images[12]);
            p.Selected = true;
            tabControl1.TabPages.Add(p);
        }
        private void rbn4_Click(object sender, EventArgs e)
        {
            CloseOtherPage();
            TabPage p;
            Form f;
            f = new EcoPPSManage();
            p = new TabPage(f.Text, f, imageList1.Images[12]);
            p.Selected = true;
            tabControl1.TabPages.Add(p);
        }
        private void rbn5_Click(object sender, EventArgs e)
        {
            CloseOtherPage();
            TabPage p;
            Form f;
            f = new MainResultManage();
            p = new TabPage(f.Text, f, imageList1.Images[12]);
            p.Selected = true;
            tabControl1.TabPages.Add(p);
        }

        private void rbn6_Click(object sender, EventArgs e)
        {
            CloseOtherPage();
            TabPage p;
            Form f;
            f = new MainWayManage();
            p = new TabPage(f.Text, f, imageList1.Images[12]);
            p.Selected = true;
            tabControl1.TabPages.Add(p);
        }

        private void rbn7_Click(object sender, EventArgs e)
        {
            CloseOtherPage();
            TabPage p;
            Form f;
            f = new TechnStatusManage();
            p = new TabPage(f.Text, f, imageList1.Images[12]);
            p.Selected = true;
            tabControl1.TabPages.Add(p);
        }
        private void rbn8_Click(object sender, EventArgs e)
        {
            CloseOtherPage();
            TabPage p;
            Form f;
            f = new UsageManage();
            p = new TabPage(f.Text, f, imageList1.Images[12]);
            p.Selected = true;
            tabControl1.TabPages.Add(p);
        }

        private void rbnlb_Click(object sender, EventArgs e)
        {
            CloseOtherPage();
            TabPage p;
            Form f;
            f = new CategoryForm();
            p = new TabPage(f.Text, f, imageList1.Images[12]);
            p.Selected = true;
            tabControl1.TabPages.Add(p);
        }

        private void rbnadd_Click(object sender, EventArgs e)
        {
            CloseOtherPage();
            TabPage p;
            Form f;
            f = new Assetoways();
            p = new TabPage(f.Text, f, imageList1.Images[12]);
            p.Selected = true;
            tabControl1.TabPages.Add(p);
        }

        private void OnCostManage(object sender, EventArgs e)
        {
            CloseOtherPage();
            TabPage p;
            Form f;
            f = new CostManage();
            p = new TabPage(f.Text, f, imageList1.Images[12]);
            p.Selected = true;
            tabControl1.TabPages.Add(p);
        }

        private void OnDepAttrbtManage(object sender, EventArgs e)
        {
            CloseOtherPage();
            TabPage p;
            Form f;
            f = new DepAttrbtManage();
            p = new TabPage(f.Text, f, imageList1.Images[12]);
            p.Selected = true;
            tabControl1.TabPages.Add(p);
        }

        private void OnProDevice(object sender, EventArgs e)
        {
            CloseOtherPage();
            TabPage p;
            Form f; f = new ProDeviceForm();
            p = new TabPage(f.Text, f, imageList1.Images[12]);
            p.Selected = true;
            tabControl1.TabPages.Add(p);
        }

        private void OnOrgStruct(object sender, EventArgs e)
        {
            CloseOtherPage();
            TabPage p;
            Form f;
            f = new OrgStructForm();
            p = new TabPage(f.Text, f, imageList1.Images[12]);
            p.Selected = true;
            tabControl1.TabPages.Add(p);
        }

        private void rbn10_Click(object sender, EventArgs e)
        {
            CloseOtherPage();
            TabPage p;
            Form f;
            f = new CQGSManage();
            p = new TabPage(f.Text, f, imageList1.Images[12]);
            p.Selected = true;
            tabControl1.TabPages.Add(p);
        }

        private void rbnpdSearch_Click(object sender, EventArgs e)
        {
            CloseOtherPage();
            TabPage p;
            Form f;
            f = new PdSearch();
            p = new TabPage(f.Text, f, imageList1.Images[12]);
            p.Selected = true;
            tabControl1.TabPages.Add(p);
        }

        /// <summary>
        /// Fires every 1000 ms while timer1 is enabled, which it is from construction, and writes
        /// the time with seconds.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            lblCurrTime.Text = "当前时间: " + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        private void ribbonButton30_Click(object sender, EventArgs e)
        {
            AboutBoxForm about = new AboutBoxForm();
            about.ShowDialog();
            about.Dispose();
        }

        private void rbnScrapRecords_Click(object sender, EventArgs e)
        {
            CloseOtherPage();
            TabPage p;
            Form f;
            f = new LoadScrapForm();
            p = new TabPage(f.Text, f, imageList1.Images[12]);
            p.Selected = true;
            tabControl1.TabPages.Add(p);
        }

        /// <summary>
        /// Runs the database import as a modal dialog and leaves the tab area alone.
        /// </summary>
        private void rbnImportDB_Click(object sender, EventArgs e)
        {
            SaveToDB frm = new SaveToDB();
            frm.ShowDialog();
        }

        private void rbnpdMange_Click(object sender, EventArgs e)
        {
            CloseOtherPage();
            TabPage p;
            Form f;
            f = new PandMange();
            p = new TabPage(f.Text, f, imageList1.Images[12]);
            p.Selected = true;
            tabControl1.TabPages.Add(p);
        }

        /// <summary>
        /// Acts on the selected tab only; when no tab exists SelectedIndex is negative and nothing
        /// happens.
        /// </summary>
        private void tabControl1_ClosePressed(object sender, EventArgs e)
        {
            if (tabControl1.SelectedIndex >= 0)
            {
                // The tab is captured before RemoveAt, because the selection moves to another page
                // once this one is removed.
                TabPage ctl = tabControl1.SelectedTab;
                // This branch runs only when QueryPage has been set and its title matches the tab
                // being closed; otherwise the hosted form is not closed here, only its page is
                // removed and disposed.
                if (ctl != null && this.QueryPage != null && ctl.Title == this.QueryPage.Title)
                {
                    this.frmQueryAsset.Close();
                    this.frmQueryAsset = null;
                }
                tabControl1.TabPages.RemoveAt(tabControl1.SelectedIndex);
                if (ctl != null) ctl.Dispose();
            }
        }

        private void rbnChangeRecords_Click(object sender, EventArgs e)
        {
            CloseOtherPage();
            TabPage p;
            Form f;
            f = new LoadUpdateForm();
            p = new TabPage(f.Text, f, imageList1.Images[12]);
            p.Selected = true;
            tabControl1.TabPages.Add(p);
        }

        private void rbnRepair_Click(object sender, EventArgs e)
        {
            CloseOtherPage();
            TabPage p;
            Form f;
            f = new LoadRepairForm();
            p = new TabPage(f.Text, f, imageList1.Images[12]);
            p.Selected = true;
            tabControl1.TabPages.Add(p);
        }

        /// <summary>
        /// Opens the backup dialog modally and disposes it after it returns.
        /// </summary>
        private void rbnDataBack_Click(object sender, EventArgs e)
        {
            DBbackUpForm frm = new DBbackUpForm();
            frm.ShowDialog();
            frm.Dispose();
        }
    }
}
