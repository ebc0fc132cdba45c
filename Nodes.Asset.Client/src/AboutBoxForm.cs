/*
 * Shows a fixed-size modal dialog with the program name and version, read at construction from the
 * metadata of the assembly that contains this form. The OK button is both the accept and the
 * cancel button, so Enter and Esc both close the dialog with DialogResult.OK.
 */
using System.Reflection;
using System.Windows.Forms;

namespace Nodes.Asset.Client
{
    /// <summary>
    /// 关于：程序的名称和版本（取自程序集）
    /// </summary>
    public class AboutBoxForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        private System.ComponentModel.IContainer components;
        private Label lblName;
        private Label lblVersion;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnOK;

        public AboutBoxForm()
        {
            InitializeComponent();
            AssemblyName assembly = typeof(AboutBoxForm).Assembly.GetName();
            lblName.Text = assembly.Name;
            lblVersion.Text = "版本 " + assembly.Version.ToString();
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
            this.lblName = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.btnOK = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(30, 30);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(0, 12);
            this.lblName.TabIndex = 0;
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(30, 60);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(0, 12);
            this.lblVersion.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.AlwaysDrawBorder = true;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(197, 100);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定(&O)";
            // 
            // AboutBoxForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(304, 145);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBoxForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "关于";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
