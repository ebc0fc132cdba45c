/*
 * Backs up and restores the Assets SQL Server database from a small fixed-size dialog. Both
 * handlers split the configured connection string in SqlStr1 into server, database, user and
 * password values and rebuild a connection from them. Backup asks for a folder and runs BACKUP to
 * an Assets.bak file there. Restore asks for a .bak file, ends the server processes attached to
 * Assets through SQL-DMO, clears connection pools and then runs RESTORE.
 */
namespace Nodes.Asset.Client.Data
{
    using Crownwood.DotNetMagic.Controls;
    using Crownwood.DotNetMagic.Forms;
    using Nodes.Asset.DataAccess;
    using Nodes.Common.Util;
    using System;
    using System.ComponentModel;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Windows.Forms;

    public class DBbackUpForm : DotNetMagicForm
    {
        private IContainer components = null;
        private ButtonWithStyle btnBackUp;
        private ButtonWithStyle btnRestore;
        /// <summary>
        /// This is read once when the form is created. Both handlers expect at least four
        /// ';'-separated key=value segments, in server, database, user, password order, or indexing
        /// parts[3] throws before any dialog opens.
        /// </summary>
        public string SqlStr1 = ReadConfig.GetConnectionString();
        private FolderBrowserDialog folderBrowserDialog1;
        private OpenFileDialog openFileDialog1;

        public DBbackUpForm()
        {
            this.InitializeComponent();
        }

        private void btnBackUp_Click(object sender, EventArgs e)
        {
            string[] parts = this.SqlStr1.Split(';');
            // Index [1] is the text after the first '=', so Server=host gives serverPair[1] =
            // host.
            string[] serverPair = parts[0].Split('=');
            string[] databasePair = parts[1].Split('=');
            string[] userPair = parts[2].Split('=');
            string[] passwordPair = parts[3].Split('=');
            Dns.GetHostEntry(Dns.GetHostName()).AddressList[0].ToString();
            if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                string path = "";
                string selectedPath = this.folderBrowserDialog1.SelectedPath;
                // A drive root such as D:\ has length 3 and already ends with a backslash, giving
                // D:\Assets.bak. Any other folder, such as D:\Bak, needs the separator added,
                // giving D:\Bak\Assets.bak.
                if (selectedPath.Length == 3)
                {
                    path = selectedPath + "Assets.bak";
                }
                else
                {
                    path = selectedPath + @"\Assets.bak";
                }
                // An existing backup is not overwritten, so the user must move or rename it and
                // click again.
                if (File.Exists(path))
                {
                    MessageBox.Show("Assets.bak 文件已存在!请检查。。");
                    return;
                }
                string connectionString = "Server=" + serverPair[1] + ";database='" + databasePair[1] + "';Uid=" + userPair[1] + ";Pwd=" + passwordPair[1];
                // The database name is fixed to Assets whatever the configured database is. The
                // path goes in as a parameter, and SQL Server writes the file on its own machine,
                // so the folder must exist there.
                string cmdText = "backup database Assets to disk=@path";
                SqlConnection connection = new SqlConnection(connectionString);
                try
                {
                    connection.Open();
                    SqlCommand command = new SqlCommand(cmdText, connection);
                    command.Parameters.AddWithValue("@path", path);
                    command.ExecuteNonQuery();
                    MsgBox.OK("备份成功！");
                }
                catch (Exception exception)
                {
                    MsgBox.Err(exception.Message);
                }
                finally
                {
                    connection.Close();
                }
            }
        }

        private void btnRestore_Click(object sender, EventArgs e)
        {
            string[] parts = this.SqlStr1.Split(';');
            string[] serverPair = parts[0].Split('=');
            string[] databasePair = parts[1].Split('=');
            string[] userPair = parts[2].Split('=');
            string[] passwordPair = parts[3].Split('=');
            Dns.GetHostEntry(Dns.GetHostName()).AddressList[0].ToString();
            this.openFileDialog1.InitialDirectory = @"C:\";
            this.openFileDialog1.Filter = "数据备份文件(*.bak)|*.bak|所有文件|*.*";
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string fileName = this.openFileDialog1.FileName;
                // use master moves this connection off Assets, which the rebuilt connection string
                // may open, so that RESTORE finds no session of its own on the database.
                string cmdText = "use master restore database Assets from disk=@path";
                string connectionString = "Server=" + serverPair[1] + ";database='" + databasePair[1] + "';Uid=" + userPair[1] + ";Pwd=" + passwordPair[1];
                SQLDMO.SQLServerClass server = new SQLDMO.SQLServerClass();
                ((SQLDMO._SQLServer)server).Connect(serverPair[1], userPair[1], passwordPair[1]);
                // EnumProcesses(-1) lists all server processes, and QueryResults columns and rows
                // are 1-based, so both loops start at 1.
                SQLDMO.QueryResults results = ((SQLDMO._SQLServer)server).EnumProcesses(-1);
                int spidColumn = -1;
                int dbNameColumn = -1;
                // This finds the SPID and DBNAME columns by header name, ignoring case and
                // surrounding spaces, and stops once both are found.
                for (int i = 1; i <= results.Columns; i++)
                {
                    string columnName = results.get_ColumnName(i);
                    if (columnName.ToUpper().Trim() == "SPID")
                    {
                        spidColumn = i;
                    }
                    else if (columnName.ToUpper().Trim() == "DBNAME")
                    {
                        dbNameColumn = i;
                    }
                    if ((spidColumn != -1) && (dbNameColumn != -1))
                    {
                        break;
                    }
                }
                // Each process whose database name equals Assets, ignoring case, is killed so the
                // restore can get the database to itself.
                for (int j = 1; j <= results.Rows; j++)
                {
                    int processId = results.GetColumnLong(j, spidColumn);
                    string dbName = results.GetColumnString(j, dbNameColumn);
                    if (dbName.ToUpper() == "Assets".ToUpper())
                    {
                        ((SQLDMO._SQLServer)server).KillProcess(processId);
                    }
                }
                // Pooled connections from this application can keep Assets open, so clearing the
                // pools drops them before the restore connects.
                SqlConnection.ClearAllPools();
                SqlConnection connection = new SqlConnection(connectionString);
                try
                {
                    connection.Open();
                    SqlCommand command = new SqlCommand(cmdText, connection);
                    command.Parameters.AddWithValue("@path", fileName);
                    command.ExecuteNonQuery();
                    MsgBox.OK("恢复数据库成功！");
                }
                catch (Exception exception)
                {
                    MsgBox.Err(exception.Message);
                }
                finally
                {
                    connection.Close();
                }
            }
        }

        private void DBbackUpForm_Load(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The restore button starts hidden, so only backup can be clicked unless it is made
        /// visible. Equal minimum and maximum sizes fix the window size.
        /// </summary>
        private void InitializeComponent()
        {
            this.folderBrowserDialog1 = new FolderBrowserDialog();
            this.openFileDialog1 = new OpenFileDialog();
            this.btnBackUp = new ButtonWithStyle();
            this.btnRestore = new ButtonWithStyle();
            base.SuspendLayout();
            this.openFileDialog1.FileName = "Assets.bak";
            this.openFileDialog1.Filter = "数据备份文件(*.bak)|*.bak|所有文件|*.*";
            this.btnBackUp.AlwaysDrawBorder = true;
            this.btnBackUp.Font = new Font("宋体", 12f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.btnBackUp.Location = new Point(0x20, 0x3f);
            this.btnBackUp.Name = "btnBackUp";
            this.btnBackUp.Size = new Size(160, 0x22);
            this.btnBackUp.TabIndex = 0x15;
            this.btnBackUp.Text = "数据备份";
            this.btnBackUp.Click += new EventHandler(this.btnBackUp_Click);
            this.btnRestore.AlwaysDrawBorder = true;
            this.btnRestore.Font = new Font("宋体", 12f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.btnRestore.Location = new Point(0xda, 0x3f);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new Size(160, 0x22);
            this.btnRestore.TabIndex = 0x16;
            this.btnRestore.Text = "数据恢复";
            this.btnRestore.Visible = false;
            this.btnRestore.Click += new EventHandler(this.btnRestore_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x199, 0xa2);
            base.Controls.Add(this.btnRestore);
            base.Controls.Add(this.btnBackUp);
            base.MaximizeBox = false;
            this.MaximumSize = new Size(0x1a9, 200);
            base.MinimizeBox = false;
            this.MinimumSize = new Size(0x1a9, 200);
            base.Name = "DBbackUpForm";
            base.SizeGripStyle = SizeGripStyle.Hide;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "数据备份与还原";
            base.Load += new EventHandler(this.DBbackUpForm_Load);
            base.ResumeLayout(false);
        }
    }
}
