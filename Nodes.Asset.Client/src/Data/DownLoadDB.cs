/*
 * Pulls record files from a handheld data collector into the database. The user ticks change,
 * repair and scrap record types and confirms the device is connected. The checked types then run
 * in that fixed order: each file is copied from a fixed device path to the application's startup
 * folder through the native JCSendReceive library, and ReadTxt imports it line by line. The first
 * failed copy or import stops the remaining types, and the success message appears only when the
 * last type processed imported at least one row.
 */
namespace Nodes.Asset.Client.Data
{
    using Crownwood.DotNetMagic.Controls;
    using Crownwood.DotNetMagic.Forms;
    using Nodes.Asset.Dal;
    using Nodes.Common.Util;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class DownLoadDB : DotNetMagicForm
    {
        private IContainer components = null;
        private ButtonWithStyle btnOK;
        private CheckBox ckbbfjl;
        private CheckBox ckbbgjl;
        private CheckBox ckbwxjl;

        public DownLoadDB()
        {
            this.InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (!((this.ckbbfjl.Checked || this.ckbbgjl.Checked) || this.ckbwxjl.Checked))
                {
                    MsgBox.Warn("请选择要获取的数据采集器记录!");
                }
                else
                {
                    // This holds the result of the latest ReadTxt call. Because a false result
                    // returns at once, reaching the final check with it true means every checked
                    // type imported rows.
                    bool uploaded = false;
                    if (MsgBox.Ask("请确保数据采集器与PC机连接上？") != DialogResult.Yes)
                    {
                        return;
                    }
                    if (this.ckbbgjl.Checked)
                    {
                        string changeRemotePath = @"\Application\资产数据\变更记录.txt";
                        string changeLocalPath = Application.StartupPath + @"\变更记录.txt";
                        // Zero is passed for both prompt arguments. A false return stops here, so
                        // later types are not processed.
                        if (!JCSendReceive.SR_ReceiveFile(changeRemotePath, changeLocalPath, 0, 0))
                        {
                            MsgBox.Warn("获取变更记录失败!");
                            return;
                        }
                        // ReadTxt also returns false when the file is empty or starts with an
                        // empty line, so an empty record file ends the run silently, with no
                        // success message.
                        uploaded = this.ReadTxt(changeLocalPath, changeRemotePath, "变更记录");
                        if (!uploaded)
                        {
                            return;
                        }
                    }
                    if (this.ckbwxjl.Checked)
                    {
                        string repairRemotePath = @"\Application\资产数据\维修记录.txt";
                        string repairLocalPath = Application.StartupPath + @"\维修记录.txt";
                        if (!JCSendReceive.SR_ReceiveFile(repairRemotePath, repairLocalPath, 0, 0))
                        {
                            MsgBox.Warn("获取维修记录失败!");
                            return;
                        }
                        uploaded = this.ReadTxt(repairLocalPath, repairRemotePath, "维修记录");
                        if (!uploaded)
                        {
                            return;
                        }
                    }
                    if (this.ckbbfjl.Checked)
                    {
                        string scrapRemotePath = @"\Application\资产数据\报废记录.txt";
                        string scrapLocalPath = Application.StartupPath + @"\报废记录.txt";
                        if (!JCSendReceive.SR_ReceiveFile(scrapRemotePath, scrapLocalPath, 0, 0))
                        {
                            MsgBox.Warn("获取报废记录失败!");
                            return;
                        }
                        uploaded = this.ReadTxt(scrapLocalPath, scrapRemotePath, "报废记录");
                        if (!uploaded)
                        {
                            return;
                        }
                    }
                    if (uploaded)
                    {
                        MsgBox.OK("上传成功!");
                    }
                }
            }
            catch (Exception exception)
            {
                MsgBox.Warn(exception.Message);
            }
        }

        private void DownLoadDB_Load(object sender, EventArgs e)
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

        private void InitializeComponent()
        {
            this.btnOK = new ButtonWithStyle();
            this.ckbbgjl = new CheckBox();
            this.ckbwxjl = new CheckBox();
            this.ckbbfjl = new CheckBox();
            base.SuspendLayout();
            this.btnOK.AlwaysDrawBorder = true;
            this.btnOK.Font = new System.Drawing.Font("宋体", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0x86);
            this.btnOK.Location = new System.Drawing.Point(0xbd, 0xab);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(0x61, 0x2b);
            this.btnOK.TabIndex = 0x10;
            this.btnOK.Text = "上传";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.ckbbgjl.AutoSize = true;
            this.ckbbgjl.Font = new System.Drawing.Font("宋体", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0x86);
            this.ckbbgjl.Location = new System.Drawing.Point(0x34, 60);
            this.ckbbgjl.Name = "ckbbgjl";
            this.ckbbgjl.Size = new System.Drawing.Size(0x6c, 0x17);
            this.ckbbgjl.TabIndex = 11;
            this.ckbbgjl.Text = "变更记录";
            this.ckbbgjl.UseVisualStyleBackColor = true;
            this.ckbwxjl.AutoSize = true;
            this.ckbwxjl.Font = new System.Drawing.Font("宋体", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0x86);
            this.ckbwxjl.Location = new System.Drawing.Point(0xb2, 60);
            this.ckbwxjl.Name = "ckbwxjl";
            this.ckbwxjl.Size = new System.Drawing.Size(0x6c, 0x17);
            this.ckbwxjl.TabIndex = 12;
            this.ckbwxjl.Text = "维修记录";
            this.ckbwxjl.UseVisualStyleBackColor = true;
            this.ckbbfjl.AutoSize = true;
            this.ckbbfjl.Font = new System.Drawing.Font("宋体", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0x86);
            this.ckbbfjl.Location = new System.Drawing.Point(0x34, 0x6d);
            this.ckbbfjl.Name = "ckbbfjl";
            this.ckbbfjl.Size = new System.Drawing.Size(0x6c, 0x17);
            this.ckbbfjl.TabIndex = 13;
            this.ckbbfjl.Text = "报废记录";
            this.ckbbfjl.UseVisualStyleBackColor = true;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x16c, 0x12a);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.ckbbgjl);
            base.Controls.Add(this.ckbwxjl);
            base.Controls.Add(this.ckbbfjl);
            base.MaximizeBox = false;
            base.Name = "DownLoadDB";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "数据上传";
            base.Load += new EventHandler(this.DownLoadDB_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Reads each line up to the first empty line or the end of the file, splits it on '|' and
        /// inserts it through the DAL that matches type. It then empties the file so the same lines
        /// are not imported again. It returns true only if at least one line was inserted. On an
        /// exception it closes the reader, shows the message and returns false; rows inserted so
        /// far stay and the file is not emptied.
        /// </summary>
        private bool ReadTxt(string path, string remotePath, string type)
        {
            bool inserted = false;
            StreamReader reader = null;
            try
            {
                // Encoding.Default is the system ANSI code page, so the device file is decoded
                // with that code page.
                reader = new StreamReader(path, System.Text.Encoding.Default);
                string strNew = reader.ReadLine();
                while ((strNew != "") && (strNew != null))
                {
                    if (type == "维修记录")
                    {
                        new WXJLDal().Insert(strNew.Split('|'));
                        inserted = true;
                    }
                    else if (type == "变更记录")
                    {
                        new BGJLDal().Insert(strNew.Split('|'));
                        inserted = true;
                    }
                    else if (type == "报废记录")
                    {
                        // Each scrap line becomes its own one-row, two-column table. A line with
                        // more than two fields makes Rows.Add throw, and the catch below turns
                        // that into a warning.
                        DataTable scrap = new DataTable();
                        scrap.Columns.Add("资产编号");
                        scrap.Columns.Add("报废时间");
                        scrap.Rows.Add(strNew.Split('|'));
                        new BFJLDal().Insert(scrap);
                        inserted = true;
                    }
                    strNew = reader.ReadLine();
                }
                reader.Close();
                // Overwriting the file with an empty string leaves the local copy empty. The file
                // on the device is not changed here.
                StreamWriter writer = new StreamWriter(path, false, System.Text.Encoding.Default);
                writer.Write("");
                writer.Close();
            }
            catch (Exception exception)
            {
                if (reader != null) reader.Close();
                MsgBox.Warn(exception.Message);
                return false;
            }
            return inserted;
        }

        /// <summary>
        /// P/Invoke declarations for the native transfer library. This form calls only
        /// SR_ReceiveFile, which copies a device file to a PC path and returns true on success.
        /// </summary>
        public class JCSendReceive
        {
            [DllImport("JCSendReceive.dll")]
            public static extern bool SR_ReceiveFile(string lpPDAFileName, string lpPCFileName, int nPrompt1, int nPrompt2);
            [DllImport("JCSendReceive.dll")]
            public static extern int SR_GetLastError();
            [DllImport("JCSendReceive.dll")]
            public static extern bool SR_SendFile(string lpPCFileName, string lpPDAFileName, int nPrompt1, int nPrompt2);
        }
    }
}
