/*
 * Keeps the database connection settings in static fields, which are loaded from and saved to the
 * ConnectionString element of config.xml beside the application, and holds the logged-in user's
 * row for other forms to read.
 */
using System;
using System.Data;
using System.Globalization;
using System.Xml;
using Nodes.Asset.DataAccess;
using Nodes.Common.Util;

namespace Nodes.Asset.Client
{
    /// <summary>
    /// 全局设置：数据库连接（保存在 config.xml，数据访问层从中读取连接串）和当前登录用户
    /// </summary>
    public static class GlobalSettings
    {
        /// <summary>
        /// These stay empty until ReadDBSettings runs, and SaveDBSettings writes them back.
        /// </summary>
        public static string strServer = "";
        public static string strUid = "";
        public static string strPwd = "";
        public static bool bUseWindowsAccount = false;

        /// <summary>
        /// 当前登录用户（Users 表的行）
        /// </summary>
        public static DataTable dtUser;

        private static string ConfigFile
        {
            get { return ReadConfig.AppPath + "\\config.xml"; }
        }

        public static void InitGlobalSettings()
        {
            ReadDBSettings();
        }

        /// <summary>
        /// 从 config.xml 读取连接设置
        /// </summary>
        public static void ReadDBSettings()
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(ConfigFile);
            // config.xml must contain a configuration/ConnectionString element, or an exception is
            // thrown before any field changes.
            XmlElement conn = xmlDoc["configuration"]["ConnectionString"];
            strServer = conn.GetAttribute("Server");
            strUid = conn.GetAttribute("UserId");
            strPwd = conn.GetAttribute("Password");
            // Only the exact text true enables Windows authentication, so True or a missing
            // attribute leaves it false.
            bUseWindowsAccount = conn.GetAttribute("WindowsAccount") == "true";
        }

        /// <summary>
        /// 把连接设置写入 config.xml
        /// </summary>
        public static void SaveDBSettings()
        {
            XmlDocument xmlDoc = new XmlDocument();
            // Loading the existing file first keeps every other element and attribute on save, and
            // Database is always written as Assets.
            xmlDoc.Load(ConfigFile);
            XmlElement conn = xmlDoc["configuration"]["ConnectionString"];
            conn.SetAttribute("Server", strServer);
            conn.SetAttribute("Database", "Assets");
            conn.SetAttribute("UserId", strUid);
            conn.SetAttribute("Password", strPwd);
            conn.SetAttribute("WindowsAccount", bUseWindowsAccount ? "true" : "false");
            xmlDoc.Save(ConfigFile);
        }

        /// <summary>
        /// 去掉会破坏采集器数据行（以 | 分隔、每行一条）的字符
        /// </summary>
        public static string RemoveSpecSymb(object value)
        {
            // For example, a|b followed by CR LF becomes ab.
            return Converts.ToString(value).Replace("|", "").Replace("\r", "").Replace("\n", "");
        }

        /// <summary>
        /// 把保存的 yyyyMMdd 文本转回日期
        /// </summary>
        public static DateTime ConvertDate(string value)
        {
            // Throws FormatException unless the text is exactly eight digits forming a valid year,
            // month and day.
            return DateTime.ParseExact(value, "yyyyMMdd", CultureInfo.InvariantCulture);
        }
    }
}
