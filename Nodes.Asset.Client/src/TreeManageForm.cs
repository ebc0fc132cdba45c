/*
 * Provides a base form for maintaining a coded tree: a tree view on the left, and on the right an
 * add panel, an update panel and a delete button. A subclass supplies the tree through BuildTree
 * and does the storage through RepeatItem, AddItem, UpdateItem and DeleteItem. On load the tree is
 * built, its root selected and expanded, and each selection then fills the update boxes. Add,
 * update and delete each call their abstract method first and change the tree view only if that
 * call returns without an exception, so the view does not show a change whose storage call threw.
 * The root node can get children but cannot be edited or deleted.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using Nodes.Common.Util;

namespace Nodes.Asset.Client
{
    /// <summary>
    /// 编码树管理（使用部门、资产类别、组织架构、生产装置）：树由子类的 BuildTree 生成，
    /// 节点 Tag 为编号、Text 为名称、Description 为简称；增删改由子类调用各自的数据访问类
    /// </summary>
    public abstract class TreeManageForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        private IContainer components = null;
        private TreeView treeView1;
        private Panel panelRight;
        private GroupBox grpAdd;
        private Label lblAddCode;
        private Label lblAddName;
        private Label lblAddDesc;
        private TextBox txtAddCode;
        private TextBox txtAddName;
        private TextBox txtAddDesc;
        private ButtonWithStyle btnAdd;
        private GroupBox grpUpdate;
        private Label lblUpdCode;
        private Label lblUpdName;
        private Label lblUpdDesc;
        private TextBox txtUpdCode;
        private TextBox txtUpdName;
        private TextBox txtUpdDesc;
        private ButtonWithStyle btnUpdate;
        private ButtonWithStyle btnDelete;

        /// <summary>
        /// 节点的称呼，如“部门”，用于标签和提示
        /// </summary>
        private string item;

        /// <summary>
        /// Labels are built from item, so item "部门" gives "部门编号", "部门名称" and "部门简称"; withDesc false
        /// hides both short-name boxes, and their empty text is then passed on as the short name.
        /// </summary>
        protected TreeManageForm(string title, string item, bool withDesc)
        {
            InitializeComponent();
            this.item = item;
            this.Text = title;
            lblAddCode.Text = lblUpdCode.Text = item + "编号";
            lblAddName.Text = lblUpdName.Text = item + "名称";
            lblAddDesc.Text = lblUpdDesc.Text = item + "简称";
            lblAddDesc.Visible = txtAddDesc.Visible = withDesc;
            lblUpdDesc.Visible = txtUpdDesc.Visible = withDesc;
        }

        protected abstract MyTreeNode BuildTree();

        /// <summary>
        /// 上级 pid 下名称或编号相同的节点的编号，没有时为 null
        /// </summary>
        protected abstract string RepeatItem(string name, string pid, string code);

        protected abstract void AddItem(string code, string pid, string name, string desc);

        protected abstract void UpdateItem(string code, string name, string desc);

        protected abstract void DeleteItem(string code);

        #region 事件
        private void OnFormLoad(object sender, EventArgs e)
        {
            try
            {
                treeView1.Nodes.Add(BuildTree());
                // Nodes[0] is the node BuildTree just returned; if BuildTree throws, the catch
                // shows the message and the tree stays empty.
                treeView1.SelectedNode = treeView1.Nodes[0];
                treeView1.SelectedNode.Expand();
            }
            catch (Exception ex)
            {
                MsgBox.Err(ex.Message);
            }
        }

        private void OnAfterSelect(object sender, TreeViewEventArgs e)
        {
            MyTreeNode node = (MyTreeNode)e.Node;
            bool isRoot = node.Parent == null;
            // The root has no Parent, so the update boxes are cleared for it; OnUpdate and
            // OnDelete refuse the root by the same test.
            txtUpdCode.Text = isRoot ? "" : node.Tag.ToString();
            txtUpdName.Text = isRoot ? "" : node.Text;
            txtUpdDesc.Text = isRoot ? "" : node.Description;
        }

        /// <summary>
        /// 在所选节点下添加下级；选根节点时添加顶级（上级编号为空）
        /// </summary>
        private void OnAdd(object sender, EventArgs e)
        {
            MyTreeNode parent = (MyTreeNode)treeView1.SelectedNode;
            if (parent == null)
            {
                MsgBox.Warn("请选择上级" + item + "。");
                return;
            }
            // Values are trimmed, so input of only spaces counts as empty and is refused; the
            // short name may stay empty.
            string code = txtAddCode.Text.Trim();
            string name = txtAddName.Text.Trim();
            string desc = txtAddDesc.Text.Trim();
            if (code.Length == 0 || name.Length == 0)
            {
                MsgBox.Warn(item + "编号和" + item + "名称必须填写。");
                return;
            }
            // The parent code is the selected node's Tag as text, so the root's Tag set by
            // BuildTree decides the parent code of top-level items.
            string pid = parent.Tag.ToString();
            try
            {
                // The duplicate check runs before the write, so nothing is stored on a clash. For
                // example, adding code "01" under a parent that already has a child "01" shows the
                // warning and puts focus back on the code box.
                if (RepeatItem(name, pid, code) != null)
                {
                    MsgBox.Warn("同级已有编号或名称相同的" + item + "，请重新输入!");
                    txtAddCode.Focus();
                    return;
                }
                AddItem(code, pid, name, desc);
            }
            catch (Exception ex)
            {
                MsgBox.Err(ex.Message);
                return;
            }
            // The node is built only after AddItem returned; an exception has already left the
            // method, so the tree never gains an item whose AddItem threw.
            MyTreeNode node = new MyTreeNode();
            node.Tag = code;
            node.Text = name;
            node.Description = desc;
            // Root on the new node holds the parent's code.
            node.Root = pid;
            parent.Nodes.Add(node);
            parent.Expand();
            txtAddCode.Text = "";
            txtAddName.Text = "";
            txtAddDesc.Text = "";
            MsgBox.OK("添加成功!");
        }

        private void OnUpdate(object sender, EventArgs e)
        {
            MyTreeNode node = (MyTreeNode)treeView1.SelectedNode;
            if (node == null || node.Parent == null)
            {
                MsgBox.Warn("请选择要修改的" + item + "。");
                return;
            }
            string name = txtUpdName.Text.Trim();
            string desc = txtUpdDesc.Text.Trim();
            if (name.Length == 0)
            {
                MsgBox.Warn(item + "名称必须填写。");
                return;
            }
            try
            {
                // The code is the key and is never changed here; txtUpdCode is read-only, so only
                // the name and the short name are sent.
                UpdateItem(node.Tag.ToString(), name, desc);
            }
            catch (Exception ex)
            {
                MsgBox.Err(ex.Message);
                return;
            }
            node.Text = name;
            node.Description = desc;
            MsgBox.OK("修改成功!");
        }

        private void OnDelete(object sender, EventArgs e)
        {
            MyTreeNode node = (MyTreeNode)treeView1.SelectedNode;
            if (node == null || node.Parent == null)
            {
                MsgBox.Warn("请选择要删除的" + item + "。");
                return;
            }
            // Any answer other than Yes cancels the delete.
            if (MsgBox.Ask("确定要删除" + item + "“" + node.Text + "”吗？") != DialogResult.Yes)
            {
                return;
            }
            try
            {
                DeleteItem(node.Tag.ToString());
            }
            catch (Exception ex)
            {
                MsgBox.Err(ex.Message);
                return;
            }
            // Removing the node also removes its child nodes from the view.
            node.Remove();
            MsgBox.OK("删除成功!");
        }
        #endregion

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
        /// The tree fills the space left of the 290-pixel panel docked to the right; the label
        /// texts are set afterwards by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.panelRight = new System.Windows.Forms.Panel();
            this.grpAdd = new System.Windows.Forms.GroupBox();
            this.lblAddCode = new System.Windows.Forms.Label();
            this.lblAddName = new System.Windows.Forms.Label();
            this.lblAddDesc = new System.Windows.Forms.Label();
            this.txtAddCode = new System.Windows.Forms.TextBox();
            this.txtAddName = new System.Windows.Forms.TextBox();
            this.txtAddDesc = new System.Windows.Forms.TextBox();
            this.btnAdd = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.grpUpdate = new System.Windows.Forms.GroupBox();
            this.lblUpdCode = new System.Windows.Forms.Label();
            this.lblUpdName = new System.Windows.Forms.Label();
            this.lblUpdDesc = new System.Windows.Forms.Label();
            this.txtUpdCode = new System.Windows.Forms.TextBox();
            this.txtUpdName = new System.Windows.Forms.TextBox();
            this.txtUpdDesc = new System.Windows.Forms.TextBox();
            this.btnUpdate = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.btnDelete = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.panelRight.SuspendLayout();
            this.grpAdd.SuspendLayout();
            this.grpUpdate.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.HideSelection = false;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(350, 420);
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnAfterSelect);
            // 
            // panelRight
            // 
            this.panelRight.Controls.Add(this.grpAdd);
            this.panelRight.Controls.Add(this.grpUpdate);
            this.panelRight.Controls.Add(this.btnDelete);
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRight.Location = new System.Drawing.Point(350, 0);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(290, 420);
            this.panelRight.TabIndex = 1;
            // 
            // grpAdd
            // 
            this.grpAdd.Controls.Add(this.lblAddCode);
            this.grpAdd.Controls.Add(this.txtAddCode);
            this.grpAdd.Controls.Add(this.lblAddName);
            this.grpAdd.Controls.Add(this.txtAddName);
            this.grpAdd.Controls.Add(this.lblAddDesc);
            this.grpAdd.Controls.Add(this.txtAddDesc);
            this.grpAdd.Controls.Add(this.btnAdd);
            this.grpAdd.Location = new System.Drawing.Point(8, 8);
            this.grpAdd.Name = "grpAdd";
            this.grpAdd.Size = new System.Drawing.Size(274, 150);
            this.grpAdd.TabIndex = 0;
            this.grpAdd.TabStop = false;
            this.grpAdd.Text = "在所选节点下添加";
            // 
            // lblAddCode
            // 
            this.lblAddCode.AutoSize = true;
            this.lblAddCode.Location = new System.Drawing.Point(12, 27);
            this.lblAddCode.Name = "lblAddCode";
            this.lblAddCode.Size = new System.Drawing.Size(53, 12);
            this.lblAddCode.TabIndex = 0;
            // 
            // txtAddCode
            // 
            this.txtAddCode.Location = new System.Drawing.Point(100, 24);
            this.txtAddCode.MaxLength = 50;
            this.txtAddCode.Name = "txtAddCode";
            this.txtAddCode.Size = new System.Drawing.Size(160, 21);
            this.txtAddCode.TabIndex = 1;
            // 
            // lblAddName
            // 
            this.lblAddName.AutoSize = true;
            this.lblAddName.Location = new System.Drawing.Point(12, 57);
            this.lblAddName.Name = "lblAddName";
            this.lblAddName.Size = new System.Drawing.Size(53, 12);
            this.lblAddName.TabIndex = 2;
            // 
            // txtAddName
            // 
            this.txtAddName.Location = new System.Drawing.Point(100, 54);
            this.txtAddName.MaxLength = 100;
            this.txtAddName.Name = "txtAddName";
            this.txtAddName.Size = new System.Drawing.Size(160, 21);
            this.txtAddName.TabIndex = 3;
            // 
            // lblAddDesc
            // 
            this.lblAddDesc.AutoSize = true;
            this.lblAddDesc.Location = new System.Drawing.Point(12, 87);
            this.lblAddDesc.Name = "lblAddDesc";
            this.lblAddDesc.Size = new System.Drawing.Size(53, 12);
            this.lblAddDesc.TabIndex = 4;
            // 
            // txtAddDesc
            // 
            this.txtAddDesc.Location = new System.Drawing.Point(100, 84);
            this.txtAddDesc.MaxLength = 100;
            this.txtAddDesc.Name = "txtAddDesc";
            this.txtAddDesc.Size = new System.Drawing.Size(160, 21);
            this.txtAddDesc.TabIndex = 5;
            // 
            // btnAdd
            // 
            this.btnAdd.AlwaysDrawBorder = true;
            this.btnAdd.Location = new System.Drawing.Point(185, 116);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 6;
            this.btnAdd.Text = "添加(&A)";
            this.btnAdd.Click += new System.EventHandler(this.OnAdd);
            // 
            // grpUpdate
            // 
            this.grpUpdate.Controls.Add(this.lblUpdCode);
            this.grpUpdate.Controls.Add(this.txtUpdCode);
            this.grpUpdate.Controls.Add(this.lblUpdName);
            this.grpUpdate.Controls.Add(this.txtUpdName);
            this.grpUpdate.Controls.Add(this.lblUpdDesc);
            this.grpUpdate.Controls.Add(this.txtUpdDesc);
            this.grpUpdate.Controls.Add(this.btnUpdate);
            this.grpUpdate.Location = new System.Drawing.Point(8, 166);
            this.grpUpdate.Name = "grpUpdate";
            this.grpUpdate.Size = new System.Drawing.Size(274, 150);
            this.grpUpdate.TabIndex = 1;
            this.grpUpdate.TabStop = false;
            this.grpUpdate.Text = "修改所选节点";
            // 
            // lblUpdCode
            // 
            this.lblUpdCode.AutoSize = true;
            this.lblUpdCode.Location = new System.Drawing.Point(12, 27);
            this.lblUpdCode.Name = "lblUpdCode";
            this.lblUpdCode.Size = new System.Drawing.Size(53, 12);
            this.lblUpdCode.TabIndex = 0;
            // 
            // txtUpdCode
            // 
            this.txtUpdCode.BackColor = System.Drawing.Color.White;
            this.txtUpdCode.Location = new System.Drawing.Point(100, 24);
            this.txtUpdCode.Name = "txtUpdCode";
            this.txtUpdCode.ReadOnly = true;
            this.txtUpdCode.Size = new System.Drawing.Size(160, 21);
            this.txtUpdCode.TabIndex = 1;
            // 
            // lblUpdName
            // 
            this.lblUpdName.AutoSize = true;
            this.lblUpdName.Location = new System.Drawing.Point(12, 57);
            this.lblUpdName.Name = "lblUpdName";
            this.lblUpdName.Size = new System.Drawing.Size(53, 12);
            this.lblUpdName.TabIndex = 2;
            // 
            // txtUpdName
            // 
            this.txtUpdName.Location = new System.Drawing.Point(100, 54);
            this.txtUpdName.MaxLength = 100;
            this.txtUpdName.Name = "txtUpdName";
            this.txtUpdName.Size = new System.Drawing.Size(160, 21);
            this.txtUpdName.TabIndex = 3;
            // 
            // lblUpdDesc
            // 
            this.lblUpdDesc.AutoSize = true;
            this.lblUpdDesc.Location = new System.Drawing.Point(12, 87);
            this.lblUpdDesc.Name = "lblUpdDesc";
            this.lblUpdDesc.Size = new System.Drawing.Size(53, 12);
            this.lblUpdDesc.TabIndex = 4;
            // 
            // txtUpdDesc
            // 
            this.txtUpdDesc.Location = new System.Drawing.Point(100, 84);
            this.txtUpdDesc.MaxLength = 100;
            this.txtUpdDesc.Name = "txtUpdDesc";
            this.txtUpdDesc.Size = new System.Drawing.Size(160, 21);
            this.txtUpdDesc.TabIndex = 5;
            // 
            // btnUpdate
            // 
            this.btnUpdate.AlwaysDrawBorder = true;
            this.btnUpdate.Location = new System.Drawing.Point(185, 116);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(75, 23);
            this.btnUpdate.TabIndex = 6;
            this.btnUpdate.Text = "修改(&U)";
            this.btnUpdate.Click += new System.EventHandler(this.OnUpdate);
            // 
            // btnDelete
            // 
            this.btnDelete.AlwaysDrawBorder = true;
            this.btnDelete.Location = new System.Drawing.Point(167, 328);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(101, 23);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "删除所选(&D)";
            this.btnDelete.Click += new System.EventHandler(this.OnDelete);
            // 
            // TreeManageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 420);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.panelRight);
            this.Name = "TreeManageForm";
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.grpAdd.ResumeLayout(false);
            this.grpAdd.PerformLayout();
            this.grpUpdate.ResumeLayout(false);
            this.grpUpdate.PerformLayout();
            this.panelRight.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
