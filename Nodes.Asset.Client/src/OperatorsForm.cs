/*
 * Assigns roles to operators. On load, every role id fills a checked list and user codes and names
 * fill a list box, both through one MembershipProvider. Choosing a user clears all checks and
 * ticks the roles that user already holds. Saving sends the selected user's code together with
 * every checked role id.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Nodes.Asset.Dal;
using Nodes.Common.Util;

namespace Nodes.Asset.Client
{
    /// <summary>
    /// 操作员权限：为用户分配角色
    /// </summary>
    public class OperatorsForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        private System.ComponentModel.IContainer components;
        private Label label1;
        private Label label2;
        private ListBox lstUsers;
        private CheckedListBox lstRoles;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnSave;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnClose;

        private MembershipProvider membership = new MembershipProvider();

        public OperatorsForm(Form main)
        {
            InitializeComponent();
            this.Owner = main;
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            try
            {
                // Roles must be listed before the users are bound, because binding selects the
                // first user and fires OnUserChanged, which looks that user's roles up in this
                // list.
                foreach (DataRow row in membership.GetRoles().Rows)
                {
                    lstRoles.Items.Add(row["RoleId"].ToString());
                }
                // The members are set before DataSource so that SelectedValue is already the Cod
                // value when that first selection fires.
                lstUsers.DisplayMember = "Nam";
                lstUsers.ValueMember = "Cod";
                lstUsers.DataSource = membership.GetCodeAndNames();
            }
            catch (Exception ex)
            {
                MsgBox.Err(ex.Message);
            }
        }

        /// <summary>
        /// 勾选选中用户已有的角色
        /// </summary>
        private void OnUserChanged(object sender, EventArgs e)
        {
            // Checks are cleared first, so a user with no roles, or no selected user, shows none.
            for (int i = 0; i < lstRoles.Items.Count; i++)
            {
                lstRoles.SetItemChecked(i, false);
            }
            if (lstUsers.SelectedIndex < 0)
                return;
            foreach (DataRow row in membership.GetRolesOfUser(Converts.ToString(lstUsers.SelectedValue)).Rows)
            {
                // A role id that is not in the list is skipped.
                int i = lstRoles.Items.IndexOf(row["RoleId"].ToString());
                if (i >= 0)
                    lstRoles.SetItemChecked(i, true);
            }
        }

        private void OnSave(object sender, EventArgs e)
        {
            if (lstUsers.SelectedIndex < 0)
            {
                MsgBox.Warn("请选择用户。");
                return;
            }
            // With nothing checked, an empty list is sent.
            ArrayList roles = new ArrayList();
            foreach (object role in lstRoles.CheckedItems)
            {
                roles.Add(role.ToString());
            }
            try
            {
                membership.AddRolesToUser(Converts.ToString(lstUsers.SelectedValue), roles);
                MsgBox.OK("保存成功!");
            }
            catch (Exception ex)
            {
                MsgBox.Err(ex.Message);
            }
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
        /// <summary>
        /// Close carries DialogResult.Cancel and is the form's CancelButton, so Esc or the button
        /// closes the dialog without saving.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lstUsers = new System.Windows.Forms.ListBox();
            this.lstRoles = new System.Windows.Forms.CheckedListBox();
            this.btnSave = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.btnClose = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "用户";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(200, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "角色";
            // 
            // lstUsers
            // 
            this.lstUsers.FormattingEnabled = true;
            this.lstUsers.ItemHeight = 12;
            this.lstUsers.Location = new System.Drawing.Point(12, 30);
            this.lstUsers.Name = "lstUsers";
            this.lstUsers.Size = new System.Drawing.Size(176, 256);
            this.lstUsers.TabIndex = 1;
            this.lstUsers.SelectedIndexChanged += new System.EventHandler(this.OnUserChanged);
            // 
            // lstRoles
            // 
            this.lstRoles.CheckOnClick = true;
            this.lstRoles.FormattingEnabled = true;
            this.lstRoles.Location = new System.Drawing.Point(200, 30);
            this.lstRoles.Name = "lstRoles";
            this.lstRoles.Size = new System.Drawing.Size(176, 260);
            this.lstRoles.TabIndex = 3;
            // 
            // btnSave
            // 
            this.btnSave.AlwaysDrawBorder = true;
            this.btnSave.Location = new System.Drawing.Point(220, 300);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "保存(&S)";
            this.btnSave.Click += new System.EventHandler(this.OnSave);
            // 
            // btnClose
            // 
            this.btnClose.AlwaysDrawBorder = true;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(301, 300);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "关闭(&C)";
            // 
            // OperatorsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(388, 335);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lstRoles);
            this.Controls.Add(this.lstUsers);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OperatorsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "操作员权限";
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
