/*
 * Shows a dialog of checkboxes for kinds of reference data and, when its button is clicked, pushes
 * each chosen kind from the database to a data collector device through a native file-transfer
 * DLL. For each checked kind, the click handler fetches a DataTable from a data-access class.
 * write turns its rows into a pipe-delimited text file in the application's startup folder, and
 * SendList copies that file to a fixed folder on the device. Asset cards also get a binary index,
 * which writeIndex builds from the finished text file, and both files are sent. Kinds are handled
 * in a fixed order, and the first failure stops the rest; a select-all box toggles all ten data
 * checkboxes together.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Nodes.Common;
using Nodes.Asset.Dal;
using System.Data;
using System.IO;
using Nodes.Common.Util;
using Crownwood.DotNetMagic.Forms;

namespace Nodes.Asset.Client
{
    public class UpLoadBaseDB : DotNetMagicForm
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Each of these ten checkboxes chooses one kind of data for btnOK_Click to send; checkBox1
        /// is the select-all box that drives them through GetCheck.
        /// </summary>
        private System.Windows.Forms.CheckBox ckbdep;
        private System.Windows.Forms.CheckBox ckbzclb;
        private System.Windows.Forms.CheckBox ckbzcly;
        private System.Windows.Forms.CheckBox ckbsyqk;
        private System.Windows.Forms.CheckBox ckbjjyt;
        private System.Windows.Forms.CheckBox ckbjszt;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle btnOK;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox ckbWxjg;
        private System.Windows.Forms.CheckBox ckbWxfs;
        private System.Windows.Forms.CheckBox ckbzckp;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.CheckBox ckbcqgs;

        public UpLoadBaseDB()
        {
            
            InitializeComponent();
        }

        /// <summary>
        /// Native entry points for moving files between the PC and the device. SR_SendFile takes
        /// the PC path first and the device path second, and returns false when the transfer fails;
        /// this form always passes 0 for both prompt arguments.
        /// </summary>
        public class JCSendReceive
        {
            [DllImport("JCSendReceive.dll")]
            public static extern bool SR_SendFile(string lpPCFileName, string lpPDAFileName, int nPrompt1, int nPrompt2);  //上传数据文件
            [DllImport("JCSendReceive.dll")]
            public static extern bool SR_ReceiveFile(string lpPDAFileName, string lpPCFileName, int nPrompt1, int nPrompt2);//同步设备数据文件
            [DllImport("JCSendReceive.dll")]
            public static extern int SR_GetLastError();    //获取错误号
        }

/// <summary>
/// Disposes the designer container along with the form's own resources when disposing is true; the
/// base call must stay last.
/// </summary>
protected override void Dispose(bool disposing)
{
    if (disposing && components != null)
    {
        components.Dispose();
    }
    base.Dispose(disposing);
}

#region Windows 窗体设计器生成的代码
/// <summary>
/// Builds the designer layout inside one group box and wires the button, the select-all box and the
/// form's Load and FormClosed events to the handlers below; renaming any of those handlers requires
/// updating these subscriptions.
/// </summary>
private void InitializeComponent()
        {
            this.ckbdep = new System.Windows.Forms.CheckBox();
            this.ckbzclb = new System.Windows.Forms.CheckBox();
            this.ckbzcly = new System.Windows.Forms.CheckBox();
            this.ckbsyqk = new System.Windows.Forms.CheckBox();
            this.ckbjjyt = new System.Windows.Forms.CheckBox();
            this.ckbjszt = new System.Windows.Forms.CheckBox();
            this.btnOK = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ckbcqgs = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.ckbWxjg = new System.Windows.Forms.CheckBox();
            this.ckbWxfs = new System.Windows.Forms.CheckBox();
            this.ckbzckp = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ckbdep
            // 
            this.ckbdep.AutoSize = true;
            this.ckbdep.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbdep.Location = new System.Drawing.Point(19, 69);
            this.ckbdep.Name = "ckbdep";
            this.ckbdep.Size = new System.Drawing.Size(104, 23);
            this.ckbdep.TabIndex = 0;
            this.ckbdep.Text = "使用部门";
            this.ckbdep.UseVisualStyleBackColor = true;
            // 
            // ckbzclb
            // 
            this.ckbzclb.AutoSize = true;
            this.ckbzclb.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbzclb.Location = new System.Drawing.Point(20, 101);
            this.ckbzclb.Name = "ckbzclb";
            this.ckbzclb.Size = new System.Drawing.Size(104, 23);
            this.ckbzclb.TabIndex = 1;
            this.ckbzclb.Text = "资产类别";
            this.ckbzclb.UseVisualStyleBackColor = true;
            // 
            // ckbzcly
            // 
            this.ckbzcly.AutoSize = true;
            this.ckbzcly.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbzcly.Location = new System.Drawing.Point(140, 101);
            this.ckbzcly.Name = "ckbzcly";
            this.ckbzcly.Size = new System.Drawing.Size(104, 23);
            this.ckbzcly.TabIndex = 2;
            this.ckbzcly.Text = "资产来源";
            this.ckbzcly.UseVisualStyleBackColor = true;
            // 
            // ckbsyqk
            // 
            this.ckbsyqk.AutoSize = true;
            this.ckbsyqk.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbsyqk.Location = new System.Drawing.Point(20, 134);
            this.ckbsyqk.Name = "ckbsyqk";
            this.ckbsyqk.Size = new System.Drawing.Size(104, 23);
            this.ckbsyqk.TabIndex = 3;
            this.ckbsyqk.Text = "使用情况";
            this.ckbsyqk.UseVisualStyleBackColor = true;
            // 
            // ckbjjyt
            // 
            this.ckbjjyt.AutoSize = true;
            this.ckbjjyt.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbjjyt.Location = new System.Drawing.Point(140, 134);
            this.ckbjjyt.Name = "ckbjjyt";
            this.ckbjjyt.Size = new System.Drawing.Size(104, 23);
            this.ckbjjyt.TabIndex = 4;
            this.ckbjjyt.Text = "经济用途";
            this.ckbjjyt.UseVisualStyleBackColor = true;
            // 
            // ckbjszt
            // 
            this.ckbjszt.AutoSize = true;
            this.ckbjszt.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbjszt.Location = new System.Drawing.Point(139, 69);
            this.ckbjszt.Name = "ckbjszt";
            this.ckbjszt.Size = new System.Drawing.Size(104, 23);
            this.ckbjszt.TabIndex = 5;
            this.ckbjszt.Text = "技术状态";
            this.ckbjszt.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.AlwaysDrawBorder = true;
            this.btnOK.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Location = new System.Drawing.Point(209, 222);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(97, 43);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "下载";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ckbcqgs);
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Controls.Add(this.ckbWxjg);
            this.groupBox1.Controls.Add(this.ckbWxfs);
            this.groupBox1.Controls.Add(this.ckbzckp);
            this.groupBox1.Controls.Add(this.ckbdep);
            this.groupBox1.Controls.Add(this.btnOK);
            this.groupBox1.Controls.Add(this.ckbzclb);
            this.groupBox1.Controls.Add(this.ckbjszt);
            this.groupBox1.Controls.Add(this.ckbzcly);
            this.groupBox1.Controls.Add(this.ckbjjyt);
            this.groupBox1.Controls.Add(this.ckbsyqk);
            this.groupBox1.Location = new System.Drawing.Point(18, 18);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(514, 280);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "数据下载至数据采集器";
            // 
            // ckbcqgs
            // 
            this.ckbcqgs.AutoSize = true;
            this.ckbcqgs.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbcqgs.Location = new System.Drawing.Point(265, 69);
            this.ckbcqgs.Name = "ckbcqgs";
            this.ckbcqgs.Size = new System.Drawing.Size(104, 23);
            this.ckbcqgs.TabIndex = 11;
            this.ckbcqgs.Text = "产权归属";
            this.ckbcqgs.UseVisualStyleBackColor = true;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBox1.Location = new System.Drawing.Point(19, 30);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(66, 23);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "全选";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // ckbWxjg
            // 
            this.ckbWxjg.AutoSize = true;
            this.ckbWxjg.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbWxjg.Location = new System.Drawing.Point(265, 101);
            this.ckbWxjg.Name = "ckbWxjg";
            this.ckbWxjg.Size = new System.Drawing.Size(104, 23);
            this.ckbWxjg.TabIndex = 9;
            this.ckbWxjg.Text = "维修结果";
            this.ckbWxjg.UseVisualStyleBackColor = true;
            // 
            // ckbWxfs
            // 
            this.ckbWxfs.AutoSize = true;
            this.ckbWxfs.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbWxfs.Location = new System.Drawing.Point(265, 134);
            this.ckbWxfs.Name = "ckbWxfs";
            this.ckbWxfs.Size = new System.Drawing.Size(104, 23);
            this.ckbWxfs.TabIndex = 8;
            this.ckbWxfs.Text = "维修方式";
            this.ckbWxfs.UseVisualStyleBackColor = true;
            // 
            // ckbzckp
            // 
            this.ckbzckp.AutoSize = true;
            this.ckbzckp.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbzckp.Location = new System.Drawing.Point(391, 134);
            this.ckbzckp.Name = "ckbzckp";
            this.ckbzckp.Size = new System.Drawing.Size(104, 23);
            this.ckbzckp.TabIndex = 7;
            this.ckbzckp.Text = "资产卡片";
            this.ckbzckp.UseVisualStyleBackColor = true;
            // 
            // UpLoadBaseDB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(550, 338);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.Name = "UpLoadBaseDB";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "基础数据下载";
            this.Load += new System.EventHandler(this.UpLoadBaseDB_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.UpLoadBaseDB_FormClosed);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
#endregion
        /// <summary>
        /// Sends every checked kind in this order: departments, economic use, technical status,
        /// property ownership, usage, categories, sources, repair results, repair methods, asset
        /// cards. A failed kind returns at once after SendList has warned, so kinds already sent
        /// stay on the device and later kinds are skipped.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {

            try
            {
                // Nothing is written or sent unless the user answers Yes to the connection prompt.
                if (Nodes.Common.Util.MsgBox.Ask("请确保PC与数据采集器连接？") != DialogResult.Yes)
                {
                    return;
                }
                string txtpath;
                string txtpathstate;
                string txtpathuse;
                string txtpathsource;
                string txtpathsr;
                string txtpathtype;

                string txtpathwxjg;
                string txtpathwxfs;
                string txtpathcqgs;
                string txtpathzckp;

                // Every local file goes into the startup folder and is overwritten on each run;
                // the device-side name is built from the same type string in SendList.
                txtpath = Application.StartupPath + "\\使用部门.txt";
                txtpathstate = Application.StartupPath + "\\技术状态.txt";
                txtpathuse = Application.StartupPath + "\\经济用途.txt";
                txtpathsr = Application.StartupPath + "\\使用情况.txt";
                txtpathsource = Application.StartupPath + "\\资产来源.txt";
                txtpathtype = Application.StartupPath + "\\资产类别.txt";
                txtpathwxjg = Application.StartupPath + "\\维修结果.txt";
                txtpathwxfs = Application.StartupPath + "\\维修方式.txt";
                txtpathcqgs = Application.StartupPath + "\\产权归属.txt";
                txtpathzckp = Application.StartupPath + "\\资产卡片.txt";

                //使用部门下载
                if (ckbdep.Checked)
                {
                    Departments department = new Departments();
                    DataTable dt = department.GetDepartments();
                    if (!SendList(txtpath, dt, "使用部门"))
                    {
                        return;
                    }
                }

                //经济用途下载

                if (ckbjjyt.Checked)
                {
                    EcoPPSDal eco = new EcoPPSDal();
                    DataTable dt1 = eco.GetEcoPPS();
                    if (!SendList(txtpathuse, dt1, "经济用途"))
                    {
                        return;
                    }
                }

                //技术状态下载

                if (ckbjszt.Checked)
                {
                    TechnStatusDal dals = new TechnStatusDal();
                    DataTable dt2 = dals.getTechnStatus();
                    if (!SendList(txtpathstate, dt2, "技术状态"))
                    {
                        return;
                    }
                }

                //产权归属下载
                if (ckbcqgs.Checked)
                {
                    CQGSDal cqgsdal = new CQGSDal();
                    DataTable dt3 = cqgsdal.getCqgs();
                    if (!SendList(txtpathcqgs, dt3, "产权归属"))
                    {
                        return;
                    }
                }

                //使用情况下载

                if (ckbsyqk.Checked)
                {
                    UsageDal dal = new UsageDal();
                    DataTable dt3 = dal.getUsage();
                    if (!SendList(txtpathsr, dt3, "使用情况"))
                    {
                        return;
                    }
                }




                //资产类别下载

                if (ckbzclb.Checked)
                {
                    Categories categories = new Categories();
                    DataTable dt4 = categories.GetCategories();
                    if (!SendList(txtpathtype, dt4, "资产类别"))
                    {
                        return;
                    }
                }


                //资产来源下载

                if (ckbzcly.Checked)
                {
                    AssetSourceDAL dals = new AssetSourceDAL();
                    DataTable dt5 = dals.GetAssetSource();
                    if (!SendList(txtpathsource, dt5, "资产来源"))
                    {
                        return;
                    }
                }

                //维修结果下载

                if (ckbWxjg.Checked)
                {
                    MaintenanceDal weix = new MaintenanceDal();
                    DataTable dt6 = weix.GetWXJG();
                    if (!SendList(txtpathwxjg, dt6, "维修结果"))
                    {
                        return;
                    }

                }
                //维修方式下载

                if (ckbWxfs.Checked)
                {
                    MaintenanceDal wei = new MaintenanceDal();
                    DataTable dt7 = wei.GetWXFS();
                    if (!SendList(txtpathwxfs, dt7, "维修方式"))
                    {
                        return;
                    }

                }

                //资产卡片

                if (ckbzckp.Checked)
                {
                    AssetsNew assetsNewDal = new AssetsNew();
                    DataTable assetDatatable = assetsNewDal.GetAssetsNew();
                    // Asset cards bypass SendList because their text file needs an index before it
                    // is sent.
                    if (!write(txtpathzckp, assetDatatable, "资产卡片"))
                    {
                        MsgBox.Warn("资产卡片下载失败!");
                        return;
                    }

                    // The index is built from the finished text file, so write must have closed
                    // it first. The .TXT and .idx are sent together so their offsets agree.
                    string idxpath = Application.StartupPath + "\\资产卡片.idx";
                    writeIndex(txtpathzckp, idxpath);
                    // The short-circuit means the index is sent only after the text file has gone
                    // through.
                    if (!JCSendReceive.SR_SendFile(txtpathzckp, "\\Application\\资产数据\\资产卡片.TXT", 0, 0)
                        || !JCSendReceive.SR_SendFile(idxpath, "\\Application\\资产数据\\资产卡片.idx", 0, 0))
                    {
                        MsgBox.Warn("资产卡片下载失败!");
                        return;
                    }

                }

                // Reached only when no checked kind failed; with no box checked, nothing is sent
                // and this message still appears.
                MsgBox.OK("基础数据已成功导入到数据采集器设备!");
            }
            catch (Exception exc)
            {
                // Exceptions from the data-access calls or from loading or calling the native DLL
                // end up here, and only their message is shown.
                MsgBox.Warn(exc.Message);
            }


        }
        /// <summary>
        /// 写出一种基础数据并发送到数据采集器，失败时提示“X下载失败!”
        /// </summary>
        private bool SendList(string filename, DataTable dt, string type)
        {
            // The short-circuit means a file is sent only after write reports success; either
            // failure produces the same warning, built from the type name, for example
            // "使用部门下载失败!".
            if (write(filename, dt, type)
                && JCSendReceive.SR_SendFile(filename, "\\Application\\资产数据\\" + type + ".TXT", 0, 0))
            {
                return true;
            }
            MsgBox.Warn(type + "下载失败!");
            return false;
        }

        /// <summary>
        /// 写入.txt文件
        /// </summary>
        /// <param name="filename">原txt文件</param>
        ///  <param name="dt">从数据库查询的datatable</param>
        ///  <param name="type">数据类型</param> 
        public bool write(string filename, DataTable dt, string type)
        {
            try
            {

                FileInfo of = new FileInfo(filename);

                using StreamWriter sw = new StreamWriter(filename, false, System.Text.Encoding.Default);

                foreach (DataRow dr in dt.Rows)
                {
                    if (type == "使用部门")
                    {
                        sw.WriteLine(dr["部门编号"].ToString() + "|" + dr["所属部门编号"].ToString() + "|" + dr["部门名称"].ToString() + "|" + dr["部门简称"].ToString());
                    }
                    else if (type == "资产卡片")
                    {

                        StringBuilder sb = new StringBuilder();

                        // An asset card line has 24 fields. Empty fields follow 所在地点, 规格型号 and
                        // 计量单位, so each later column keeps a fixed position. 资产编号 comes first
                        // because writeIndex uses field 0 as the key.
                        sb.Append(dr["资产编号"].ToString() + "|" + dr["资产类别"].ToString() + "|" + dr["类别名称"].ToString() + "|" + dr["使用单位"].ToString() + "|");
                        sb.Append(dr["单位简称"].ToString() + "|" + dr["所在地点"].ToString() + "||" + dr["资产名称"].ToString() + "|");
                        sb.Append(dr["规格型号"].ToString() + "||" + dr["计量单位"].ToString() + "||");
                        sb.Append(dr["资产数量"].ToString() + "|" + dr["资产原值"].ToString() + "|" + dr["累计折旧"].ToString() + "|" + dr["资产净值"].ToString() + "|");
                        sb.Append(dr["经济用途"].ToString() + "|" + dr["使用情况"].ToString()+"|"+dr["使用情况名称"].ToString() + "|" + dr["产权归属"].ToString() + "|");
                        sb.Append(dr["资产来源"].ToString() + "|" + dr["技术状态"].ToString() + "|" + dr["备注"].ToString() + "|" );
                        sb.Append(dr["资产卡片"].ToString());

                        sw.WriteLine(sb.ToString());
                    }
                    else if (type == "资产类别")
                    {
                        sw.WriteLine(dr["类别编号"].ToString() + "|" + dr["所属类别编号"].ToString() + "|" + dr["类别名称"].ToString());
                    }
                    else if (type == "维修结果" || type == "维修方式")
                    {
                        // Repair results and repair methods share this two-column layout, read
                        // from the Cod and Nam columns.
                        sw.WriteLine(dr["Cod"].ToString() + "|" + dr["Nam"].ToString());
                    }
                    else if (type == "经济用途")
                    {
                        sw.WriteLine(dr["经济用途编号"].ToString() + "|" + dr["经济用途名称"].ToString());
                    }
                    else if (type == "技术状态")
                    {
                        sw.WriteLine(dr["技术状态编号"].ToString() + "|" + dr["技术状态名称"].ToString());
                    }
                    else if (type == "使用情况")
                    {
                        sw.WriteLine(dr["使用情况编号"].ToString() + "|" + dr["使用情况名称"].ToString());
                    }
                    else if (type == "产权归属")
                    {
                        sw.WriteLine(dr["产权归属编号"].ToString() + "|" + dr["产权归属名称"].ToString());
                    }
                    else if (type == "资产来源")
                    {
                        sw.WriteLine(dr["来源编号"].ToString() + "|" + dr["来源名称"].ToString());
                    }

                }
                sw.Flush();

                sw.Close();

                return true;
            }
            catch (Exception)
            {

                return false;

            }

        }

        /// <summary>
        /// 写入.idx文件
        /// </summary>
        /// <param name="fromPath">已生成好的txt文件</param>
        /// <param name="pathIndex">index文件路径和文件名称</param>
        public void writeIndex(string fromPath, string pathIndex)
        {
            int nums = 0;
            int rec = 0;

            String[] Record = new string[23];

            // The count must equal the number of entries written below, because both passes read
            // the same file with the same encoding.
            FileStream statew = new FileStream(fromPath, FileMode.OpenOrCreate);

            StreamReader stream = new StreamReader(statew, System.Text.Encoding.Default);

            while (stream.ReadLine() != null)
            {
                nums += 1;

            }
            stream.Close();
            statew.Close();

            byte[] NumDatabs = new byte[0x4];

            byte[] ItemLenb = new byte[0x4];

            NumDatabs = System.BitConverter.GetBytes(nums);
            // The second header word is the key width, which is fixed at 16 bytes per entry.
            ItemLenb = System.BitConverter.GetBytes(16);

            //重新打开文件，分析创建对应的index文件。
            FileStream state = new FileStream(fromPath, FileMode.OpenOrCreate);
            StreamReader stream2 = new StreamReader(state, System.Text.Encoding.Default);
            string record;


            //创建esp的index文件。
            FileStream buff = new FileStream(pathIndex, FileMode.Create, FileAccess.Write, FileShare.Write);

            //起始写入位置。
            buff.Seek(0x0, SeekOrigin.Begin);

            //写入记录行数。
            buff.Write(NumDatabs, 0x0, NumDatabs.Length);

            buff.Seek(0x4, SeekOrigin.Begin);

            //写入关键字长度。永远等于16
            buff.Write(ItemLenb, 0x0, NumDatabs.Length);


            //起始偏移地址
            int offset = 0;

            //逐行生成文件。
            while ((record = stream2.ReadLine()) != null)
            {
                // Only field 0, the first value on the line, is used as the key.
                Record = record.Split('|');
                rec += 1;
                //写关键字（16字节）。
                buff.Seek((8 + (rec - 1) * (16 + 4 + 4)), SeekOrigin.Begin);

                // Field 0 is padded with spaces on the right to 16 characters before it is
                // encoded.
                buff.Write(System.Text.Encoding.Default.GetBytes(Record[0].PadRight(16, ' ')), 0x0, System.Text.Encoding.Default.GetBytes(Record[0].PadRight(16, ' ')).Length);

                //写相对偏移量（起始位置为0），本来为fseek的位置。
                buff.Seek((8 + (rec - 1) * (16 + 4 + 4) + 16), SeekOrigin.Begin);
                buff.Write(BitConverter.GetBytes(offset), 0x0, BitConverter.GetBytes(offset).Length);

                //写每条txt记录的长度(注：不包含换行符的长度)
                buff.Seek((8 + (rec - 1) * (16 + 4 + 4) + 16 + 4), SeekOrigin.Begin);
                // The stored length is the encoded byte count of the line without its line break,
                // measured with the same Encoding.Default that write used.
                buff.Write(BitConverter.GetBytes(System.Text.Encoding.Default.GetBytes(record).Length), 0x0, BitConverter.GetBytes(System.Text.Encoding.Default.GetBytes(record).Length).Length);

                //offset是维护的当前指针偏移量，加2为换行符的长度
                offset = offset + System.Text.Encoding.Default.GetBytes(record).Length + 2;
            }

            buff.Close();
            stream2.Close();
            state.Close();

        }


        #region 全选方法
        /// <summary>
        /// 1.全选/取消全选
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Setting the other boxes' Checked property raises only their own events, so this
            // handler does not call itself again.
            GetCheck(this.checkBox1.Checked);
            if (this.checkBox1.Checked == true)
            {
                this.checkBox1.Text = "取消全选";
            }
            else
            {
                this.checkBox1.Text = "全选";
            }

        }
        /// <summary>
        /// 2.选择复选框
        /// </summary>
        /// <param name="state"></param>
        private void GetCheck(bool state)
        {
            // The chained assignment gives all ten data checkboxes the same state; a new data
            // checkbox must be added here for select-all to reach it.
            ckbdep.Checked = ckbjjyt.Checked = ckbjszt.Checked = ckbcqgs.Checked = ckbsyqk.Checked = ckbWxfs.Checked = ckbWxjg.Checked = ckbzckp.Checked = ckbzclb.Checked = ckbzcly.Checked = state;
        }
        #endregion

        /// <summary>
        /// Subscribed to Load in InitializeComponent; removing this method also requires removing
        /// that subscription.
        /// </summary>
        private void UpLoadBaseDB_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Subscribed to FormClosed in InitializeComponent; the same coupling applies.
        /// </summary>
        private void UpLoadBaseDB_FormClosed(object sender, FormClosedEventArgs e)
        {

           
        }


    }

}
