/*
 * Dialog that lets the user pick a SQL Server instance and an authentication mode, check that the
 * connection works, and store the choice in GlobalSettings. On load it fills the controls from
 * GlobalSettings, and the find button lists network instances into the server box.
 * CreateConnectString builds the connection string from the current controls. The test button and
 * OK both run the same empty query against master with that string. OK closes with DialogResult.OK
 * only after that query succeeds and the values have been written back and saved; Cancel closes
 * with DialogResult.Cancel and writes nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Nodes.Asset.Client
{
    public class ConnectSqlServerForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Label label1;
        private Label lbUidP;
        private Label lbPwdP;
        private TextBox textUid;
        private TextBox textPwd;
        private ComboBox cboServerList;
        private Button btnTest;
        private Button btnOK;
        private Button btnCancel;
        private Button btnEnum;
        private Label lbTitle;
        private GroupBox groupBox1;
        private CheckBox chkLocalServer;
        private GroupBox groupBox2;
        private ComboBox cbLoginType;
        private Label label4;

        public int nRuntype;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The form has no control box, so the OK and Cancel buttons are the only
        /// shown ways to close it, and each sets DialogResult before closing.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lbUidP = new System.Windows.Forms.Label();
            this.lbPwdP = new System.Windows.Forms.Label();
            this.textUid = new System.Windows.Forms.TextBox();
            this.textPwd = new System.Windows.Forms.TextBox();
            this.cboServerList = new System.Windows.Forms.ComboBox();
            this.btnTest = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnEnum = new System.Windows.Forms.Button();
            this.lbTitle = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkLocalServer = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cbLoginType = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "服务器名称：";
            // 
            // lbUidP
            // 
            this.lbUidP.AutoSize = true;
            this.lbUidP.Location = new System.Drawing.Point(49, 58);
            this.lbUidP.Name = "lbUidP";
            this.lbUidP.Size = new System.Drawing.Size(53, 12);
            this.lbUidP.TabIndex = 0;
            this.lbUidP.Text = "用户ID：";
            // 
            // lbPwdP
            // 
            this.lbPwdP.AutoSize = true;
            this.lbPwdP.Location = new System.Drawing.Point(61, 85);
            this.lbPwdP.Name = "lbPwdP";
            this.lbPwdP.Size = new System.Drawing.Size(41, 12);
            this.lbPwdP.TabIndex = 0;
            this.lbPwdP.Text = "密码：";
            // 
            // textUid
            // 
            this.textUid.Location = new System.Drawing.Point(108, 55);
            this.textUid.Name = "textUid";
            this.textUid.Size = new System.Drawing.Size(158, 21);
            this.textUid.TabIndex = 0;
            // 
            // textPwd
            // 
            this.textPwd.Location = new System.Drawing.Point(108, 82);
            this.textPwd.Name = "textPwd";
            this.textPwd.PasswordChar = '*';
            this.textPwd.Size = new System.Drawing.Size(158, 21);
            this.textPwd.TabIndex = 1;
            // 
            // cboServerList
            // 
            this.cboServerList.FormattingEnabled = true;
            this.cboServerList.Location = new System.Drawing.Point(108, 23);
            this.cboServerList.Name = "cboServerList";
            this.cboServerList.Size = new System.Drawing.Size(279, 20);
            this.cboServerList.TabIndex = 5;
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(42, 280);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(113, 47);
            this.btnTest.TabIndex = 3;
            this.btnTest.Text = "测试连接";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(202, 280);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(113, 47);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(359, 280);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(113, 47);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnEnum
            // 
            this.btnEnum.Location = new System.Drawing.Point(396, 21);
            this.btnEnum.Name = "btnEnum";
            this.btnEnum.Size = new System.Drawing.Size(52, 23);
            this.btnEnum.TabIndex = 4;
            this.btnEnum.Text = "查找";
            this.btnEnum.UseVisualStyleBackColor = true;
            this.btnEnum.Click += new System.EventHandler(this.btnEnum_Click);
            // 
            // lbTitle
            // 
            this.lbTitle.AutoSize = true;
            this.lbTitle.ForeColor = System.Drawing.Color.OrangeRed;
            this.lbTitle.Location = new System.Drawing.Point(37, 23);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(263, 12);
            this.lbTitle.TabIndex = 0;
            this.lbTitle.Text = "请选择SQL Server 服务器，并配置数据库连接！";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkLocalServer);
            this.groupBox1.Controls.Add(this.cboServerList);
            this.groupBox1.Controls.Add(this.btnEnum);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(24, 53);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(473, 88);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "SQL Server 服务器";
            // 
            // chkLocalServer
            // 
            this.chkLocalServer.AutoSize = true;
            this.chkLocalServer.Location = new System.Drawing.Point(108, 49);
            this.chkLocalServer.Name = "chkLocalServer";
            this.chkLocalServer.Size = new System.Drawing.Size(198, 16);
            this.chkLocalServer.TabIndex = 6;
            this.chkLocalServer.Text = "使用本机默认 SQL Server 实例 ";
            this.chkLocalServer.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cbLoginType);
            this.groupBox2.Controls.Add(this.textUid);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.lbUidP);
            this.groupBox2.Controls.Add(this.textPwd);
            this.groupBox2.Controls.Add(this.lbPwdP);
            this.groupBox2.Location = new System.Drawing.Point(24, 147);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(473, 120);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "身份验证";
            // 
            // cbLoginType
            // 
            this.cbLoginType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLoginType.FormattingEnabled = true;
            this.cbLoginType.Location = new System.Drawing.Point(108, 20);
            this.cbLoginType.Name = "cbLoginType";
            this.cbLoginType.Size = new System.Drawing.Size(279, 20);
            this.cbLoginType.TabIndex = 2;
            this.cbLoginType.SelectedIndexChanged += new System.EventHandler(this.cbLoginType_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(37, 28);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "验证方式：";
            // 
            // ConnectSqlServerForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(519, 347);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.lbTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectSqlServerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "连接到数据库";
            this.Load += new System.EventHandler(this.ConnectSqlServerForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public ConnectSqlServerForm()
        {
            InitializeComponent();


        }

        private void ConnectSqlServerForm_Load(object sender, EventArgs e)
        {
            //  登录方式
            cbLoginType.Items.Add("Windows 身份验证");
            cbLoginType.Items.Add("SQL Server 身份验证");

            // 读取设置
            GlobalSettings.ReadDBSettings();
            cboServerList.Text = GlobalSettings.strServer;
            textUid.Text = GlobalSettings.strUid;
            textPwd.Text = GlobalSettings.strPwd;
            // Both entries were added just above, so FindString finds a match. Setting
            // SelectedIndex from its initial -1 fires cbLoginType_SelectedIndexChanged, which
            // shows or hides the user ID and password fields to match.
            if (GlobalSettings.bUseWindowsAccount == true)
                cbLoginType.SelectedIndex = cbLoginType.FindString("Windows 身份验证");
            else
                cbLoginType.SelectedIndex = cbLoginType.FindString("SQL Server 身份验证");
        }

        private void enumSqlServer()
        {
            // GetDataSources runs synchronously on the UI thread until the network replies are
            // gathered, which is why btnEnum_Click wraps this in a wait cursor.
            SqlDataSourceEnumerator instance = SqlDataSourceEnumerator.Instance;
            DataTable dt = instance.GetDataSources();
            cboServerList.DataSource = CreateCboDataSource(dt);
        }

        /// <summary>
        /// Each row from GetDataSources has the server name in column 0 and the instance name in
        /// column 1. For example, server DBHOST with instance SQLEXPRESS gives "DBHOST\SQLEXPRESS",
        /// while an empty instance name gives just "DBHOST", the default instance.
        /// </summary>
        private List<string> CreateCboDataSource(DataTable dt)
        {
            string strTemp;
            List<string> la = new List<string>();
            foreach (DataRow row in dt.Rows)
            {
                strTemp = row[0].ToString();
                if (row[1].ToString().Length > 0)
                {
                    strTemp = strTemp + @"\";
                    strTemp = strTemp + row[1].ToString();
                }
                la.Add(strTemp);
            }
            return la;
        }

        private void btnEnum_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            enumSqlServer();
            Cursor = Cursors.Default;
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// The local checkbox overrides whatever is in the server box. With Windows authentication
        /// the user ID and password are left out of the string; otherwise they go in as typed. The
        /// catalog is always master, matching the check query.
        /// </summary>
        private string CreateConnectString()
        {
            string strServer;
            //  localhost

            if (chkLocalServer.Checked == true)
                strServer = "localhost";
            else
                strServer = cboServerList.Text;

            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = strServer;
            if (cbLoginType.Text == "Windows 身份验证")
                builder.IntegratedSecurity = true;
            else
            {
                builder.UserID = textUid.Text;
                builder.Password = textPwd.Text;
            }
            builder.InitialCatalog = "master";

            return builder.ConnectionString;
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            string strConnectionString = CreateConnectString();
            // The where clause is never true, so no rows come back. The call only proves that the
            // connection opens and that the login may query master..sysdatabases. Only
            // SqlException is caught, and finally resets the cursor either way.
            string strCommand = "select name from master..sysdatabases  where 1=2 ";
            SqlConnection conn = new SqlConnection(strConnectionString);
            SqlCommand comd = new SqlCommand(strCommand, conn);
            try
            {
                conn.Open();
                comd.ExecuteNonQuery();
                MessageBox.Show("测试连接成功", "成功", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (SqlException ex)
            {
                MessageBox.Show("连接失败，请查找原因\r" + ex.Message, "失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                conn.Close();
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Repeats the check from btnTest_Click. On failure it returns false before touching
        /// GlobalSettings, so the stored settings stay as they were. On success it copies the
        /// server, user ID, password and mode even when the ID and password fields are hidden, then
        /// persists them.
        /// </summary>
        bool SaveDBSettings()
        {
            Cursor = Cursors.WaitCursor;

            string strConnectionString = CreateConnectString();
            string strCommand = "select name from master..sysdatabases  where 1=2 ";
            SqlConnection conn = new SqlConnection(strConnectionString);
            SqlCommand comd = new SqlCommand(strCommand, conn);
            try
            {
                conn.Open();
                comd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                MessageBox.Show("连接失败，请查找原因\r" + ex.Message, "失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                conn.Close();
                Cursor = Cursors.Default;
            }

            //  赋值
            if (chkLocalServer.Checked == true)
                GlobalSettings.strServer = "localhost";
            else
                GlobalSettings.strServer = cboServerList.Text;

            GlobalSettings.strUid = textUid.Text;
            GlobalSettings.strPwd = @textPwd.Text;

            if (cbLoginType.Text == "Windows 身份验证")
                GlobalSettings.bUseWindowsAccount = true;
            else
                GlobalSettings.bUseWindowsAccount = false;

            // 保存设置
            GlobalSettings.SaveDBSettings();
            return true;
        }

        /// <summary>
        /// The dialog closes only when SaveDBSettings succeeded; otherwise the form stays open so
        /// the user can correct the values.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // 检查存储
            if (SaveDBSettings() == false)
                return;

            DialogResult = DialogResult.OK;
            Close();
        }

        private void cbLoginType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // CreateConnectString ignores the ID and password under Windows authentication, so
            // their fields and labels are hidden. Their text is kept and is still saved.
            if (cbLoginType.Text == "Windows 身份验证")
            {
                textUid.Visible = false;
                textPwd.Visible = false;
                lbUidP.Visible = false;
                lbPwdP.Visible = false;
            }
            else
            {
                textUid.Visible = true;
                textPwd.Visible = true;
                lbUidP.Visible = true;
                lbPwdP.Visible = true;
            }
        }
    }
}
