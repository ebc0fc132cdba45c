/*
 * Builds a SQL Server connection string from attributes of the ConnectionString element in
 * config.xml, found in the application's base directory. Database reads it once, through its
 * static ConnectionString field.
 */
using System;
using System.Xml;

namespace Nodes.Asset.DataAccess
{
    /// <summary>
    /// Summary description for ReadConfig class.
    /// </summary>
    public class ReadConfig
    {
        /// <summary>
        /// Setting this field only has an effect if it is done before GetConnectionString first
        /// runs.
        /// </summary>
        public static string AppPath = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// To read database connectionstring from a config file.
        /// </summary>
        public static string GetConnectionString()
        {
            XmlDocument xmlDoc = new XmlDocument();
            string path = AppPath + "\\config.xml";
            xmlDoc.Load(path);
            // A missing configuration or ConnectionString element makes the indexer return null,
            // so this line throws.
            string ServerName = xmlDoc["configuration"]["ConnectionString"].GetAttribute("Server");
            string Database = xmlDoc["configuration"]["ConnectionString"].GetAttribute("Database");
            string UserName = xmlDoc["configuration"]["ConnectionString"].GetAttribute("UserId");
            string Password = xmlDoc["configuration"]["ConnectionString"].GetAttribute("Password");
            // For example, Server "db1" and Database "assets" give
            // "server=db1;database=assets;uid=...;pwd=...".
            return "server=" + ServerName + ";database=" + Database + ";uid=" + UserName + ";pwd=" + Password;
        }
    }
}
