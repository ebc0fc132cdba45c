/*
 * A Windows Forms dialog that lists users in a grid and lets the operator add, edit or delete them
 * through a MembershipProvider. On load the grid is bound to a DataTable of users. Entering a grid
 * row copies that row's cells into the edit fields. The toolNew toggle switches between new-user
 * mode and edit mode. Any field edit enables Save, and saving either creates a user and appends a
 * row to the bound table or updates the selected row's cells. Because filling fields in code also
 * enables Save, each routine that fills fields disables Save again afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Forms;
using Nodes.Common.Controls;
using Nodes.Common.Util;
using System.Data;
using Nodes.Asset.Dal;
using Nodes.Asset.Model;

namespace Nodes.Asset.Client {
    /// <summary>
    /// 用户信息
    /// </summary>
    public class UserForm : DotNetMagicForm {

        #region 构造

        /// <summary>
        /// 窗体初始化
        /// </summary>
        public UserForm() {
            InitializeComponent();
            // The provider must exist before OnFormLoad runs, since both loading and every later
            // action go through it.
            membership = new Dal.MembershipProvider();
        }
        #endregion
        #region 事件过程

        /// <summary>
        /// 窗体加载
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e) {
            try {
                // Columns are predefined in the designer and matched to table columns by
                // DataPropertyName (Cod, Nam, Phone…), so auto-generation is turned off to avoid
                // duplicate columns.
                gridUsers.AutoGenerateColumns = false;
                dtUsers = membership.GetCodeAndNames();
                gridUsers.DataSource = dtUsers;
            } catch (System.Exception ex) {
                MsgBox.Err(ex.Message);
            }
        }

        /// <summary>
        /// 清理界面
        /// </summary>
        private void CleanForm() {
            // Clearing these fields fires OnFieldTextChanged and enables Save, which is why Save
            // is disabled again at the end.
            txtUserName.Text = txtPwd.Text = txtDepart.Text = txtPhone.Text = txtEmail.Text = lbldep.Text = txtName.Text=txtRank.Text=string.Empty;
            checkInitPassword.Checked = false;
            txtUserName.ReadOnly = txtPwd.ReadOnly = false;
            txtUserName.Focus();
            // If toolNew was unchecked, this fires OnAddChecked, which calls CleanForm once more;
            // the second call finds toolNew already checked, so it stops there.
            toolNew.Checked = true;
            toolSave.Enabled = false;

        }

        /// <summary>
        /// 表单是否已正确填写
        /// </summary>
        /// <returns></returns>
        bool IsFormValid() {
            if (txtUserName.Text.Trim().Length == 0) {
                MsgBox.Warn("用户名称必须填写。");
                return false;
            }
            // A password is required only in new mode, because editing never sends txtPwd to the
            // provider. The check is on the trimmed text, so a password of only spaces is
            // rejected.
            if (toolNew.Checked && txtPwd.Text.Trim().Length == 0) {
                MsgBox.Warn("密码不能设置为空字符。");
                return false;
            }
            // txtDepart is read-only and filled only by the department picker, so focus goes to
            // the picker button instead of the text box.
            if (txtDepart.Text.Trim() == "") {
                MsgBox.Warn("部门不能为空");
                btnDepart.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void OnSaveUserInfo(object sender, EventArgs e) {
            SaveUserInfo();
        }

        /// <summary>
        /// 保存用户信息
        /// </summary>
        private void SaveUserInfo() {

            if (IsFormValid() == false) {
                return;
            }

            if (toolNew.Checked) {
                //按用户名判断用户信息是否存在
                UserObj user = membership.GetUserInfo(txtUserName.Text.Trim());
                if (user != null) {
                    MsgBox.Warn("已存在相同的用户名!");
                    return;
                }

                //添加新用户
                string cod = membership.CreateUser(txtUserName.Text.Trim(), txtPwd.Text, txtPhone.Text.Trim(),
                    txtEmail.Text.Trim(), lbldep.Text.Trim(), txtRank.Text.Trim(), txtDepart.Text.Trim(), txtName.Text.Trim());
                // CreateUser returns the new user's code, or null on failure. The row added to
                // dtUsers uses the table's column names, not the grid column names, so the grid
                // shows the user without a reload.
                if (cod != null) {
                    DataRow dr = dtUsers.NewRow();
                    dr["Cod"] = cod;
                    dr["Nam"] = txtUserName.Text.Trim();
                    dr["Phone"] = txtPhone.Text.Trim();
                    dr["Email"] = txtEmail.Text.Trim();
                    dr["Depart"] = lbldep.Text.Trim();
                    dr["DepName"] = txtDepart.Text.Trim();
                    dr["Rank"] = txtRank.Text.Trim();
                    dr["RName"] = txtName.Text.Trim();
                    dtUsers.Rows.Add(dr);
                    CleanForm();
                } else {
                    MsgBox.Warn("添加失败，请重试!");
                }
                return;
            }

            //更新用户信息
            string pwd="";

            if (checkInitPassword.Checked) {
                pwd = "123456";
            } else {
                //用户列表不含密码，不恢复初始密码时传 null，库中的密码不变
                pwd = null;
            }
            
            // This requires a selected grid row. ColCod is hidden and holds the key that
            // identifies the user to update.
            int result = membership.UpdateUserInfo(gridUsers.SelectedRows[0].Cells["ColCod"].Value.ToString(),
                pwd, txtUserName.Text.Trim(), txtPhone.Text.Trim(), txtEmail.Text.Trim(), lbldep.Text.Trim(), txtRank.Text.Trim(), txtDepart.Text.Trim(), txtName.Text.Trim());
            if (result == 1) {//1表示修改成功
                if (checkInitPassword.Checked) {
                    // In edit mode ShowUserInfo clears txtPwd and makes it read-only, so the
                    // hidden password cell receives either the reset value or an empty string.
                    txtPwd.Text = "123456";
                }
                gridUsers.SelectedRows[0].Cells["ColPwd"].Value = txtPwd.Text;
                gridUsers.SelectedRows[0].Cells["Phone"].Value = txtPhone.Text.Trim();
                gridUsers.SelectedRows[0].Cells["Email"].Value = txtEmail.Text.Trim();
                gridUsers.SelectedRows[0].Cells["DepName"].Value = txtDepart.Text;
                gridUsers.SelectedRows[0].Cells["Rank"].Value = txtRank.Text.Trim();
                gridUsers.SelectedRows[0].Cells["Depart"].Value = lbldep.Text;
                gridUsers.SelectedRows[0].Cells["RName"].Value = txtName.Text.Trim();
                toolSave.Enabled = false;
                MsgBox.Warn("修改成功!");
            } else {
                MsgBox.Warn("修改失败，请重试!");
            }
        }

        /// <summary>
        /// 显示指定用户名信息
        /// </summary>
        public void ShowUserInfo() {
            // Cells are looked up by grid column Name (ColNam, Phone…). These are not the
            // DataTable column names used in SaveUserInfo.
            txtUserName.Text = gridUsers.SelectedRows[0].Cells["ColNam"].Value.ToString();
            txtPwd.Text = string.Empty;
            txtPhone.Text = gridUsers.SelectedRows[0].Cells["Phone"].Value.ToString();
            txtEmail.Text = gridUsers.SelectedRows[0].Cells["Email"].Value.ToString();
            txtDepart.Text = gridUsers.SelectedRows[0].Cells["DepName"].Value.ToString();
            txtRank.Text = gridUsers.SelectedRows[0].Cells["Rank"].Value.ToString();
            lbldep.Text = gridUsers.SelectedRows[0].Cells["Depart"].Value.ToString();
            txtName.Text = gridUsers.SelectedRows[0].Cells["RName"].Value.ToString();
            txtUserName.ReadOnly = txtPwd.ReadOnly = true;
            // Disabled after the fields are filled, because each assignment above fired
            // OnFieldTextChanged.
            toolSave.Enabled = false;
            // Unchecking toolNew fires OnAddChecked, which calls ShowUserInfo again for the same
            // row. The values end up the same.
            toolNew.Checked = false;
            checkInitPassword.Checked = false;
        }

        /// <summary>
        /// 删除
        /// </summary>
        private void OnDeleteUser(object sender, EventArgs e) {
            // Leaving new mode first makes the form show the selected user before the
            // confirmation.
            toolNew.Checked = false;
            if (gridUsers.DataSource == null || gridUsers.SelectedRows.Count <= 0) {
                MsgBox.Warn("请选中要删除的用户。");
                return;
            }
            DataGridViewRow dr = gridUsers.SelectedRows[0];
            string cod = Converts.ToString(dr.Cells[ColCod.Name].Value);
            string nam = Converts.ToString(dr.Cells[ColNam.Name].Value);

            // Compared in upper case, so "admin", "Admin" and "ADMIN" are all protected.
            if (nam.ToUpper() == "ADMIN") {//管理员
                MsgBox.Warn("无法删除管理员用户！");
                return;
            }

            if (MsgBox.Ask("确定要删除用户“" + nam + "”吗？") != DialogResult.Yes) {
                return;
            }
            try {
                membership.DelUser(cod);
                gridUsers.Rows.Remove(dr);
                // Once the last row is gone there is nothing to show, so the form switches back to
                // new mode.
                if (gridUsers.Rows.Count == 0) {
                    CleanForm();
                }
            } catch (System.Exception ex) {
                MsgBox.Err(ex.Message);
            }
        }

        /// <summary>
        /// 切换选中行时
        /// </summary>
        private void OnGridRowEnter(object sender, DataGridViewCellEventArgs e) {
            if (e != null) {
                // The entered row is selected explicitly so that SelectedRows[0], read by
                // ShowUserInfo, refers to this row. MultiSelect is off, so this is the only
                // selected row.
                gridUsers.Rows[e.RowIndex].Selected = true;
            }
            if (gridUsers.SelectedRows == null || gridUsers.SelectedRows.Count < 1) {
                CleanForm();
            } else {
                ShowUserInfo();
            }
        }

        /// <summary>
        /// 窗体关闭前对用户信息进行保存
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e) {
            // Save being enabled is the only marker of unsaved edits.
            if (toolSave.Enabled) {
                DialogResult dg = MsgBox.Save("用户信息已修改，但尚未保存，是否现在保存？");
                if (dg == DialogResult.Yes) {
                    SaveUserInfo();
                    // A successful save disables Save, so the form closes. A failed validation or
                    // a duplicate name leaves Save enabled and keeps the form open. Choosing No
                    // closes the form without saving.
                    e.Cancel = toolSave.Enabled;
                } else if (dg == DialogResult.Cancel) {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// 切换新建状态
        /// </summary>
        private void OnAddChecked(object sender, EventArgs e) {
            if (toolNew.Checked) {
                CleanForm();
                toolSave.Enabled = false;
                txtPwd.Text = "";
            } else {
                if (gridUsers.SelectedRows.Count > 0) {
                    ShowUserInfo();
                }
            }
        }

        /// <summary>
        /// 选择部门
        /// </summary>
        private void OnChooseDepart(object sender, EventArgs e) {
            ChooseDepartForm cd = new ChooseDepartForm();
            if (cd.ShowDialog() == DialogResult.OK) {
                // The department name is shown, while the code goes to the hidden lbldep label.
                // Both are passed to CreateUser and UpdateUserInfo.
                txtDepart.Text = cd.depname;
                lbldep.Text = cd.depcode;
                txtRank.Focus();
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            cd.Dispose();
        }
        #endregion
        #region 过程

        /// <summary>
        /// 启用保存
        /// </summary>
        private void OnFieldTextChanged(object sender, EventArgs e) {
            // Wired to every editable text box and to txtDepart. Programmatic changes enable Save
            // too, so callers that fill fields must disable it again.
            toolSave.Enabled = true;
        }
        #endregion

        //业务逻辑成员变量
        bool IsFirstLoadForm = true;
        string dep = "";
        /// <summary>
        /// Created in the constructor and used for every load, create, update and delete.
        /// </summary>
        MembershipProvider membership;
        /// <summary>
        /// The grid's data source. New users are added here, while edits and deletes go through the
        /// grid rows.
        /// </summary>
        DataTable dtUsers;
        //控件获取的成员变量
        private IContainer components;        
        private TextBox txtUserName;
        private TextBox txtRank;
        private TextBox txtEmail;
        private TextBox txtPhone;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private Grouper grouper1;
        private TextBox txtPwd;
        private Label label8;
        private Label label11;
        private Label label10;
        private NumberDataGridView gridUsers;
        private Label label13;
        private CheckBox checkInitPassword;
        private ToolStrip toolStrip1;
        private ToolStripButton toolNew;
        private ToolStripButton toolDel;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolSave;
        private ButtonWithStyle btnDepart;
        private TextBox txtDepart;
        /// <summary>
        /// Hidden label that holds the selected department code; it is never shown to the user.
        /// </summary>
        private Label lbldep;
        private TextBox txtName;
        private Label label1;
        /// <summary>
        /// Hidden key column. SaveUserInfo and OnDeleteUser pass its value to the provider.
        /// </summary>
        private DataGridViewTextBoxColumn ColCod;
        private DataGridViewTextBoxColumn ColNam;
        private DataGridViewTextBoxColumn ColPwd;
        private DataGridViewTextBoxColumn Phone;
        private DataGridViewTextBoxColumn RName;
        private DataGridViewTextBoxColumn Email;
        private DataGridViewTextBoxColumn Depart;
        private DataGridViewTextBoxColumn Rank;
        private DataGridViewTextBoxColumn DepName;

        /// <summary>
        /// 非新建状态下勾选恢复初始密码时启用保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkInitPassword_CheckedChanged(object sender, EventArgs e) {
            // Unchecking the box does not disable Save again. The reset password is sent only
            // while the box is checked at save time.
            if (checkInitPassword.Checked && toolNew.Checked == false) {
                toolSave.Enabled = true;
            }
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing) {
            // components holds designer-created non-control components; the controls themselves
            // are disposed by the base form.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitializeComponent() {
            DataGridViewCellStyle alternatingStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeaderStyle = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UserForm));
            this.txtUserName = new TextBox();
            this.txtRank = new TextBox();
            this.txtEmail = new TextBox();
            this.txtPhone = new TextBox();
            this.label6 = new Label();
            this.label5 = new Label();
            this.label4 = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.grouper1 = new Grouper();
            this.lbldep = new Label();
            this.btnDepart = new ButtonWithStyle();
            this.txtDepart = new TextBox();
            this.checkInitPassword = new CheckBox();
            this.label13 = new Label();
            this.txtPwd = new TextBox();
            this.label11 = new Label();
            this.label10 = new Label();
            this.label8 = new Label();
            this.gridUsers = new NumberDataGridView();
            this.toolStrip1 = new ToolStrip();
            this.toolNew = new ToolStripButton();
            this.toolDel = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolSave = new ToolStripButton();
            this.txtName = new TextBox();
            this.label1 = new Label();
            this.ColCod = new DataGridViewTextBoxColumn();
            this.ColNam = new DataGridViewTextBoxColumn();
            this.ColPwd = new DataGridViewTextBoxColumn();
            this.Phone = new DataGridViewTextBoxColumn();
            this.RName = new DataGridViewTextBoxColumn();
            this.Email = new DataGridViewTextBoxColumn();
            this.Depart = new DataGridViewTextBoxColumn();
            this.Rank = new DataGridViewTextBoxColumn();
            this.DepName = new DataGridViewTextBoxColumn();
            this.grouper1.SuspendLayout();
            ((ISupportInitialize)(this.gridUsers)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtUserName
            // 
            this.txtUserName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtUserName.Location = new Point(92, 73);
            this.txtUserName.MaxLength = 20;
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new Size(383, 21);
            this.txtUserName.TabIndex = 1;
            this.txtUserName.TextChanged += new EventHandler(this.OnFieldTextChanged);
            // 
            // txtRank
            // 
            this.txtRank.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtRank.Location = new Point(93, 280);
            this.txtRank.MaxLength = 32;
            this.txtRank.Name = "txtRank";
            this.txtRank.Size = new Size(383, 21);
            this.txtRank.TabIndex = 7;
            this.txtRank.TextChanged += new EventHandler(this.OnFieldTextChanged);
            // 
            // txtEmail
            // 
            this.txtEmail.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtEmail.Location = new Point(92, 218);
            this.txtEmail.MaxLength = 32;
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new Size(383, 21);
            this.txtEmail.TabIndex = 5;
            this.txtEmail.TextChanged += new EventHandler(this.OnFieldTextChanged);
            // 
            // txtPhone
            // 
            this.txtPhone.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtPhone.Location = new Point(92, 187);
            this.txtPhone.MaxLength = 32;
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new Size(383, 21);
            this.txtPhone.TabIndex = 4;
            this.txtPhone.TextChanged += new EventHandler(this.OnFieldTextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(37, 283);
            this.label6.Name = "label6";
            this.label6.Size = new Size(53, 12);
            this.label6.TabIndex = 14;
            this.label6.Text = "职    务";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(36, 252);
            this.label5.Name = "label5";
            this.label5.Size = new Size(53, 12);
            this.label5.TabIndex = 11;
            this.label5.Text = "所属部门";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(36, 221);
            this.label4.Name = "label4";
            this.label4.Size = new Size(53, 12);
            this.label4.TabIndex = 9;
            this.label4.Text = "电子邮件";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(36, 190);
            this.label3.Name = "label3";
            this.label3.Size = new Size(53, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "电    话";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(36, 76);
            this.label2.Name = "label2";
            this.label2.Size = new Size(53, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "用 户 名";
            // 
            // grouper1
            // 
            this.grouper1.BackgroundColor = Color.White;
            this.grouper1.BackgroundGradientColor = SystemColors.Control;
            this.grouper1.BackgroundGradientMode = Grouper.GroupBoxGradientMode.Vertical;
            this.grouper1.BorderColor = SystemColors.Desktop;
            this.grouper1.BorderThickness = 1F;
            this.grouper1.Controls.Add(this.txtName);
            this.grouper1.Controls.Add(this.label1);
            this.grouper1.Controls.Add(this.lbldep);
            this.grouper1.Controls.Add(this.btnDepart);
            this.grouper1.Controls.Add(this.txtDepart);
            this.grouper1.Controls.Add(this.checkInitPassword);
            this.grouper1.Controls.Add(this.label13);
            this.grouper1.Controls.Add(this.txtRank);
            this.grouper1.Controls.Add(this.txtPwd);
            this.grouper1.Controls.Add(this.txtUserName);
            this.grouper1.Controls.Add(this.txtEmail);
            this.grouper1.Controls.Add(this.txtPhone);
            this.grouper1.Controls.Add(this.label11);
            this.grouper1.Controls.Add(this.label10);
            this.grouper1.Controls.Add(this.label8);
            this.grouper1.Controls.Add(this.label2);
            this.grouper1.Controls.Add(this.label6);
            this.grouper1.Controls.Add(this.label5);
            this.grouper1.Controls.Add(this.label3);
            this.grouper1.Controls.Add(this.label4);
            this.grouper1.CustomGroupBoxColor = Color.White;
            this.grouper1.GroupImage = null;
            this.grouper1.GroupTitle = "基本信息";
            this.grouper1.Location = new Point(260, 36);
            this.grouper1.Name = "grouper1";
            this.grouper1.Padding = new Padding(20);
            this.grouper1.PaintGroupBox = false;
            this.grouper1.RoundCorners = 10;
            this.grouper1.ShadowColor = Color.DarkGray;
            this.grouper1.ShadowControl = true;
            this.grouper1.ShadowThickness = 3;
            this.grouper1.Size = new Size(517, 473);
            this.grouper1.TabIndex = 2;
            // 
            // lbldep
            // 
            this.lbldep.AutoSize = true;
            this.lbldep.Location = new Point(430, 305);
            this.lbldep.Name = "lbldep";
            this.lbldep.Size = new Size(0, 12);
            this.lbldep.TabIndex = 19;
            this.lbldep.Visible = false;
            // 
            // btnDepart
            // 
            this.btnDepart.AlwaysDrawBorder = true;
            this.btnDepart.Location = new Point(432, 248);
            this.btnDepart.Name = "btnDepart";
            this.btnDepart.Size = new Size(42, 22);
            this.btnDepart.TabIndex = 6;
            this.btnDepart.Text = "...";
            this.btnDepart.Click += new EventHandler(this.OnChooseDepart);
            // 
            // txtDepart
            // 
            this.txtDepart.BackColor = SystemColors.Window;
            this.txtDepart.Location = new Point(92, 249);
            this.txtDepart.MaxLength = 32;
            this.txtDepart.Name = "txtDepart";
            this.txtDepart.ReadOnly = true;
            this.txtDepart.Size = new Size(337, 21);
            this.txtDepart.TabIndex = 6;
            this.txtDepart.TextChanged += new EventHandler(this.OnFieldTextChanged);
            // 
            // checkInitPassword
            // 
            this.checkInitPassword.AutoSize = true;
            this.checkInitPassword.Location = new Point(331, 337);
            this.checkInitPassword.Name = "checkInitPassword";
            this.checkInitPassword.Size = new Size(144, 16);
            this.checkInitPassword.TabIndex = 18;
            this.checkInitPassword.Text = "恢复初始密码[123456]";
            this.checkInitPassword.UseVisualStyleBackColor = true;
            this.checkInitPassword.CheckedChanged += new EventHandler(this.checkInitPassword_CheckedChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new Point(91, 127);
            this.label13.Name = "label13";
            this.label13.Size = new Size(221, 12);
            this.label13.TabIndex = 6;
            this.label13.Text = "注意: 系统会自动将密码转换为小写字符";
            // 
            // txtPwd
            // 
            this.txtPwd.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtPwd.CharacterCasing = CharacterCasing.Lower;
            this.txtPwd.Location = new Point(92, 103);
            this.txtPwd.MaxLength = 20;
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.Size = new Size(383, 21);
            this.txtPwd.TabIndex = 2;
            this.txtPwd.UseSystemPasswordChar = true;
            this.txtPwd.TextChanged += new EventHandler(this.OnFieldTextChanged);
            // 
            // label11
            // 
            this.label11.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label11.AutoSize = true;
            this.label11.ForeColor = Color.Red;
            this.label11.Location = new Point(481, 76);
            this.label11.Name = "label11";
            this.label11.Size = new Size(11, 12);
            this.label11.TabIndex = 2;
            this.label11.Text = "*";
            // 
            // label10
            // 
            this.label10.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label10.AutoSize = true;
            this.label10.ForeColor = Color.Red;
            this.label10.Location = new Point(481, 106);
            this.label10.Name = "label10";
            this.label10.Size = new Size(11, 12);
            this.label10.TabIndex = 5;
            this.label10.Text = "*";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(36, 106);
            this.label8.Name = "label8";
            this.label8.Size = new Size(53, 12);
            this.label8.TabIndex = 3;
            this.label8.Text = "密    码";
            // 
            // gridUsers
            // 
            this.gridUsers.AllowUserToAddRows = false;
            this.gridUsers.AllowUserToDeleteRows = false;
            this.gridUsers.AllowUserToResizeRows = false;
            alternatingStyle.BackColor = Color.FromArgb(224, 224, 224);
            this.gridUsers.AlternatingRowsDefaultCellStyle = alternatingStyle;
            this.gridUsers.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.gridUsers.BackgroundColor = Color.White;
            headerStyle.Alignment = DataGridViewContentAlignment.TopCenter;
            headerStyle.BackColor = SystemColors.Control;
            headerStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.gridUsers.ColumnHeadersDefaultCellStyle = headerStyle;
            this.gridUsers.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridUsers.Columns.AddRange(new DataGridViewColumn[] {
                this.ColCod,
                this.ColNam,
                this.ColPwd,
                this.Phone,
                this.RName,
                this.Email,
                this.Depart,
                this.Rank,
                this.DepName});
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = SystemColors.Window;
            cellStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            cellStyle.ForeColor = SystemColors.ControlText;
            cellStyle.SelectionBackColor = SystemColors.Highlight;
            cellStyle.SelectionForeColor = SystemColors.HighlightText;
            cellStyle.WrapMode = DataGridViewTriState.False;
            this.gridUsers.DefaultCellStyle = cellStyle;
            this.gridUsers.Location = new Point(8, 36);
            this.gridUsers.MultiSelect = false;
            this.gridUsers.Name = "gridUsers";
            this.gridUsers.ReadOnly = true;
            rowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = SystemColors.Control;
            rowHeaderStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            rowHeaderStyle.ForeColor = SystemColors.WindowText;
            rowHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            rowHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = DataGridViewTriState.True;
            this.gridUsers.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.gridUsers.RowHeadersWidth = 35;
            this.gridUsers.RowTemplate.Height = 23;
            this.gridUsers.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridUsers.Size = new Size(235, 473);
            this.gridUsers.TabIndex = 1;
            this.gridUsers.RowEnter += new DataGridViewCellEventHandler(this.OnGridRowEnter);
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripMargin = new Padding(0);
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolNew,
                this.toolDel,
                this.toolStripSeparator1,
                this.toolSave});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(785, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolNew
            // 
            this.toolNew.CheckOnClick = true;
            this.toolNew.Image = ((Image)(resources.GetObject("toolNew.Image")));
            this.toolNew.ImageTransparentColor = Color.Magenta;
            this.toolNew.Name = "toolNew";
            this.toolNew.Size = new Size(49, 22);
            this.toolNew.Text = "增加";
            this.toolNew.CheckedChanged += new EventHandler(this.OnAddChecked);
            // 
            // toolDel
            // 
            this.toolDel.Image = ((Image)(resources.GetObject("toolDel.Image")));
            this.toolDel.ImageTransparentColor = Color.Magenta;
            this.toolDel.Name = "toolDel";
            this.toolDel.Size = new Size(49, 22);
            this.toolDel.Text = "删除";
            this.toolDel.Click += new EventHandler(this.OnDeleteUser);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // toolSave
            // 
            this.toolSave.Enabled = false;
            this.toolSave.Image = ((Image)(resources.GetObject("toolSave.Image")));
            this.toolSave.ImageTransparentColor = Color.Black;
            this.toolSave.Name = "toolSave";
            this.toolSave.Size = new Size(49, 22);
            this.toolSave.Text = "保存";
            this.toolSave.Click += new EventHandler(this.OnSaveUserInfo);
            // 
            // txtName
            // 
            this.txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtName.Location = new Point(91, 159);
            this.txtName.MaxLength = 32;
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(383, 21);
            this.txtName.TabIndex = 3;
            this.txtName.TextChanged += new EventHandler(this.OnFieldTextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(35, 162);
            this.label1.Name = "label1";
            this.label1.Size = new Size(53, 12);
            this.label1.TabIndex = 21;
            this.label1.Text = "真实姓名";
            // 
            // ColCod
            // 
            this.ColCod.DataPropertyName = "Cod";
            this.ColCod.HeaderText = "自动编号";
            this.ColCod.Name = "ColCod";
            this.ColCod.ReadOnly = true;
            this.ColCod.Visible = false;
            this.ColCod.Width = 80;
            // 
            // ColNam
            // 
            this.ColNam.DataPropertyName = "Nam";
            this.ColNam.HeaderText = "用户名称";
            this.ColNam.Name = "ColNam";
            this.ColNam.ReadOnly = true;
            this.ColNam.Width = 180;
            // 
            // ColPwd
            // 
            this.ColPwd.DataPropertyName = "Pwd";
            this.ColPwd.HeaderText = "密码";
            this.ColPwd.Name = "ColPwd";
            this.ColPwd.ReadOnly = true;
            this.ColPwd.Visible = false;
            // 
            // Phone
            // 
            this.Phone.DataPropertyName = "Phone";
            this.Phone.HeaderText = "联系电话";
            this.Phone.Name = "Phone";
            this.Phone.ReadOnly = true;
            this.Phone.Visible = false;
            // 
            // RName
            // 
            this.RName.DataPropertyName = "RName";
            this.RName.HeaderText = "真实姓名";
            this.RName.Name = "RName";
            this.RName.ReadOnly = true;
            this.RName.Visible = false;
            // 
            // Email
            // 
            this.Email.DataPropertyName = "Email";
            this.Email.HeaderText = "Email";
            this.Email.Name = "Email";
            this.Email.ReadOnly = true;
            this.Email.Visible = false;
            // 
            // Depart
            // 
            this.Depart.DataPropertyName = "Depart";
            this.Depart.HeaderText = "DepartCode";
            this.Depart.Name = "Depart";
            this.Depart.ReadOnly = true;
            this.Depart.Visible = false;
            // 
            // Rank
            // 
            this.Rank.DataPropertyName = "Rank";
            this.Rank.HeaderText = "Rank";
            this.Rank.Name = "Rank";
            this.Rank.ReadOnly = true;
            this.Rank.Visible = false;
            // 
            // DepName
            // 
            this.DepName.DataPropertyName = "DepName";
            this.DepName.HeaderText = "DepName";
            this.DepName.Name = "DepName";
            this.DepName.ReadOnly = true;
            this.DepName.Visible = false;
            // 
            // UserForm
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.ClientSize = new Size(785, 521);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.gridUsers);
            this.Controls.Add(this.grouper1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "UserForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Style = VisualStyle.Office2007Silver;
            this.Text = "用户信息";
            this.Load += new EventHandler(this.OnFormLoad);
            this.FormClosing += new FormClosingEventHandler(this.OnFormClosing);
            this.grouper1.ResumeLayout(false);
            this.grouper1.PerformLayout();
            ((ISupportInitialize)(this.gridUsers)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
