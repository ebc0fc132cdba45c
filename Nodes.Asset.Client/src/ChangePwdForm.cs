/*
 * Changes the logged-in user's password. The old entry is compared with the Pwd column of the
 * first row of GlobalSettings.dtUser. The new entry must not be blank and must be typed twice the
 * same, and only then is MembershipProvider asked to store it. The cached row is updated after the
 * store succeeds, so later checks in this session see the new password.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Nodes.Asset.Dal;
using Nodes.Common.Util;

namespace Nodes.Asset.Client
{
    /// <summary>
    /// 修改当前登录用户的密码
    /// </summary>
    public class ChangePwdForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        private System.ComponentModel.IContainer components;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private TextBox txtOldPwd;
        private TextBox txtNewPwd;
        private TextBox txtNewPwd2;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnOK;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnCancel;

        public ChangePwdForm()
        {
            InitializeComponent();
        }

        private void OnOK(object sender, EventArgs e)
        {
            DataRow user = GlobalSettings.dtUser.Rows[0];
            // Compares the text as typed, and the text boxes turn input into lowercase as it is
            // entered.
            if (txtOldPwd.Text != user["Pwd"].ToString())
            {
                MsgBox.Warn("原密码不正确。");
                txtOldPwd.Focus();
                return;
            }
            // Only all-blank input is rejected, and the untrimmed text is what gets saved.
            if (txtNewPwd.Text.Trim().Length == 0)
            {
                MsgBox.Warn("密码不能设置为空字符。");
                txtNewPwd.Focus();
                return;
            }
            if (txtNewPwd.Text != txtNewPwd2.Text)
            {
                MsgBox.Warn("两次输入的新密码不一致。");
                txtNewPwd2.Focus();
                return;
            }
            try
            {
                // ChangePassword matches the user by name (Users.Nam).
                new MembershipProvider().ChangePassword(user["Nam"].ToString(), txtNewPwd.Text);
            }
            catch (Exception ex)
            {
                MsgBox.Err(ex.Message);
                // On failure nothing is cached and the dialog stays open.
                return;
            }
            user["Pwd"] = txtNewPwd.Text;
            MsgBox.OK("密码已修改。");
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
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtOldPwd = new System.Windows.Forms.TextBox();
            this.txtNewPwd = new System.Windows.Forms.TextBox();
            this.txtNewPwd2 = new System.Windows.Forms.TextBox();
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
            this.label1.Text = "原 密 码";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(30, 68);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "新 密 码";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(30, 103);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "确认密码";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(90, 130);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(221, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "注意: 系统会自动将密码转换为小写字符";
            // 
            // txtOldPwd
            // 
            this.txtOldPwd.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtOldPwd.Location = new System.Drawing.Point(92, 30);
            this.txtOldPwd.MaxLength = 20;
            this.txtOldPwd.Name = "txtOldPwd";
            this.txtOldPwd.PasswordChar = '*';
            this.txtOldPwd.Size = new System.Drawing.Size(220, 21);
            this.txtOldPwd.TabIndex = 1;
            // 
            // txtNewPwd
            // 
            this.txtNewPwd.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtNewPwd.Location = new System.Drawing.Point(92, 65);
            this.txtNewPwd.MaxLength = 20;
            this.txtNewPwd.Name = "txtNewPwd";
            this.txtNewPwd.PasswordChar = '*';
            this.txtNewPwd.Size = new System.Drawing.Size(220, 21);
            this.txtNewPwd.TabIndex = 3;
            // 
            // txtNewPwd2
            // 
            this.txtNewPwd2.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtNewPwd2.Location = new System.Drawing.Point(92, 100);
            this.txtNewPwd2.MaxLength = 20;
            this.txtNewPwd2.Name = "txtNewPwd2";
            this.txtNewPwd2.PasswordChar = '*';
            this.txtNewPwd2.Size = new System.Drawing.Size(220, 21);
            this.txtNewPwd2.TabIndex = 5;
            // 
            // btnOK
            // 
            this.btnOK.AlwaysDrawBorder = true;
            this.btnOK.Location = new System.Drawing.Point(156, 160);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.Click += new System.EventHandler(this.OnOK);
            // 
            // btnCancel
            // 
            this.btnCancel.AlwaysDrawBorder = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(237, 160);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "取消(&C)";
            // 
            // ChangePwdForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(344, 205);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtNewPwd2);
            this.Controls.Add(this.txtNewPwd);
            this.Controls.Add(this.txtOldPwd);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangePwdForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "修改密码";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
