/*
 * Shows the organization tree in a modal dialog and hands back the picked node's code and name
 * through the public fields orgcode and orgName. On load the tree is built, and its single root is
 * selected and expanded. OK accepts any node except a top-level one and sets DialogResult to OK,
 * which closes the dialog. Cancel closes it with DialogResult Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Nodes.Common.Util;
namespace Nodes.Asset.Client
{
	public class ChooseorgStructForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
	{
		/// <summary>
		/// Together with orgcode, this is filled only by OnOK, so both stay null unless the dialog
		/// ended with OK.
		/// </summary>
		public string orgName;
		public string orgcode;
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TreeView treeView1;
		private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnOK;
		private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnCancel;

		public ChooseorgStructForm()
		{
			InitializeComponent();
		}

		#region 事件
		/// <summary>
		/// Any exception from BuildTree is shown as an error and leaves the tree empty, so OnOK
		/// then finds no selected node.
		/// </summary>
		private void OnFormLoad(object sender, System.EventArgs e)
		{
			try
			{
				MyTreeNode rootTreeNode = BuildTree();
		    	treeView1.Nodes.Add(rootTreeNode);
                treeView1.SelectedNode = treeView1.Nodes[0];
				treeView1.SelectedNode.Expand();
			}
			catch(Exception ex)
			{
				MsgBox.Err(ex.Message);
			}
		}

		/// <summary>
		/// Because this is virtual, a subclass can supply a different tree. OnOK refuses whatever
		/// node the subclass returns as the top node.
		/// </summary>
		protected virtual MyTreeNode BuildTree()
		{
			OrgstructTreeBuilder builder = new OrgstructTreeBuilder(); 
			return builder.BuildTree();
		}

		private void OnOK(object sender, System.EventArgs e)
		{
			if(treeView1.SelectedNode==null)
			{
				MsgBox.Warn("请选择分类。");
				return;
			}
			// The cast holds because only nodes made by the tree builder are added.
			MyTreeNode nod = (MyTreeNode)treeView1.SelectedNode;
			// A node added straight to treeView1.Nodes has no Parent, so this refuses the root
			// that BuildTree returns.
			if(nod.Parent==null)
			{
				MsgBox.Warn("请选择除根节点之外的分类。");
				return;
			}
			orgcode = nod.Tag.ToString();
			orgName = nod.Text;
			this.DialogResult=DialogResult.OK;
		}

		/// <summary>
		/// btnCancel also carries DialogResult.Cancel and is the form's CancelButton, so pressing
		/// Esc ends here too.
		/// </summary>
		private void OnCancel(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.btnOK = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.btnCancel = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Top;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(348, 284);
            this.treeView1.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.AlwaysDrawBorder = true;
            this.btnOK.Location = new System.Drawing.Point(180, 303);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.Click += new System.EventHandler(this.OnOK);
            // 
            // btnCancel
            // 
            this.btnCancel.AlwaysDrawBorder = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(261, 303);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.Click += new System.EventHandler(this.OnCancel);
            // 
            // ChooseorgStructForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(348, 345);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.treeView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChooseorgStructForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择组织结构";
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
