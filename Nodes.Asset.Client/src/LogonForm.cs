/*
 * Logon dialog whose OK handler checks the typed name and password through MembershipProvider and,
 * on a match, stores the returned rows in GlobalSettings.dtUser and closes with OK. The controls
 * are protected so that LockForm can relabel them.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Nodes.Asset.Dal;
using Nodes.Common.Util;

namespace Nodes.Asset.Client
{
    /// <summary>
    /// 用户登录：成功后 GlobalSettings.dtUser 为该用户在 Users 表中的行，返回 DialogResult.OK
    /// </summary>
    public class LogonForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        private System.ComponentModel.IContainer components;
        private Label label1;
        private Label label2;
        protected TextBox txtUserName;
        protected TextBox txtPwd;
        protected Crownwood.DotNetMagic.Controls.ButtonWithStyle btnOK;
        protected Crownwood.DotNetMagic.Controls.ButtonWithStyle btnCancel;

        public LogonForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 检查用户名和密码，正确时返回该用户的行，否则提示并返回 null
        /// </summary>
        protected DataTable CheckUser(string name, string pwd)
        {
            // Empty input is rejected before any database call, and OnOK has trimmed the name but
            // not the password.
            if (name.Length == 0 || pwd.Length == 0)
            {
                MsgBox.Warn("请输入用户名和密码。");
                return null;
            }
            DataTable dt;
            try
            {
                dt = new MembershipProvider().ValidateUser(name, pwd);
            }
            catch (Exception ex)
            {
                // GetBaseException gives the message of the innermost exception rather than that
                // of any wrapper.
                MsgBox.Err("连接数据库失败：" + ex.GetBaseException().Message);
                return null;
            }
            // An empty result means no user matched, and the password text is selected so it can
            // be typed again at once.
            if (dt.Rows.Count == 0)
            {
                MsgBox.Warn("用户名或密码错误！");
                txtPwd.Focus();
                txtPwd.SelectAll();
                return null;
            }
            return dt;
        }

        private void OnOK(object sender, EventArgs e)
        {
            // txtPwd lowercases whatever is typed, so the password that is compared is always in
            // lowercase.
            DataTable dt = CheckUser(txtUserName.Text.Trim(), txtPwd.Text);
            if (dt == null)
                return;
            GlobalSettings.dtUser = dt;
            this.DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.txtPwd = new System.Windows.Forms.TextBox();
            this.btnOK = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.btnCancel = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(30, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "用 户 名";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(30, 68);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "密    码";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(92, 30);
            this.txtUserName.MaxLength = 20;
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(180, 21);
            this.txtUserName.TabIndex = 1;
            // 
            // txtPwd
            // 
            this.txtPwd.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtPwd.Location = new System.Drawing.Point(92, 65);
            this.txtPwd.MaxLength = 20;
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.Size = new System.Drawing.Size(180, 21);
            this.txtPwd.TabIndex = 3;
            // 
            // btnOK
            // 
            this.btnOK.AlwaysDrawBorder = true;
            this.btnOK.Location = new System.Drawing.Point(116, 110);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "登录(&L)";
            this.btnOK.Click += new System.EventHandler(this.OnOK);
            // 
            // btnCancel
            // 
            this.btnCancel.AlwaysDrawBorder = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(197, 110);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消(&C)";
            // 
            // LogonForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(304, 155);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtPwd);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LogonForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "用户登录";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
