/*
 * During setup, Install loads script.sql from the targetdir parameter, creates the Assets database
 * on the given server with its data file in targetdir, then runs the script's batches in it.
 * splitSql cuts the script at GO lines and ExecuteSql runs each batch on one connection, closed in
 * finally.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace InstallDB
{
	[System.ComponentModel.RunInstaller(true)]
	public class InstallDB : System.Configuration.Install.Installer
	{
		private System.ComponentModel.IContainer components;
		protected override void Dispose(bool disposing)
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
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		public InstallDB() {
			InitializeComponent();
		}
		public override void Install(IDictionary stateSaver)
		 {
			 base.Install (stateSaver);

			 string serverName  =  Context.Parameters["server"];
			 string userName  =     Context.Parameters["user"];
			 string password  =   Context.Parameters["pwd"];
			 string targetdir =   Context.Parameters["targetdir"];
			 string dbName   =   "Assets";
			 // targetdir is joined without a separator, so it must end with one.
			 string filename = targetdir + "script.sql";
			 FileStream   stream   =   new   FileStream(filename,   FileMode.Open);
			 StreamReader   reader   =   new   StreamReader(stream);
			 string   strSQL   =   reader.ReadToEnd();
			 reader.Close();   
			 stream.Close();
			 SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
			 builder.DataSource = serverName ?? string.Empty;
			 builder.UserID = userName ?? string.Empty;
			 builder.Password = password ?? string.Empty;
			 builder.InitialCatalog = "master";
			 SqlConnection conn = new SqlConnection(builder.ConnectionString);
			 conn.Open();
			 try
			 {
				 // Doubles single quotes for the T-SQL literal, so O'Neil becomes O''Neil.
				 string safeTargetdir = (targetdir ?? string.Empty).Replace("'", "''");
				 string sql = "create database " + dbName + " on primary (name='" + dbName + "_Data',filename='" + safeTargetdir + dbName + "_Data.mdf')" ;
				 ExecuteSql(conn , sql);
				 // Later batches run in the new database instead of master.
				 conn.ChangeDatabase(dbName);
				 string[] Sqls = splitSql(strSQL);
			
               foreach (string one in Sqls)
               {
                   // Skips leftovers such as the bare line break left after a final GO.
                   if (one.Length > 2)
                   {
					  ExecuteSql(conn , one);
                   }
               }
			 }
			 finally
			 {
				 conn.Close();
			 }



		 }
		private void ExecuteSql(SqlConnection conn ,string sql)
		{
			SqlCommand comm = new SqlCommand(sql,conn);
			 comm.ExecuteNonQuery();
		}
		  private string[] splitSql(string sql)
		  {
			  // Splits wherever a line starts with GO in any case, dropping the GO itself.
			  Regex regex   =   new   Regex("^GO",
				  RegexOptions.IgnoreCase | RegexOptions.Multiline);  
			  return regex.Split(sql);
		  }
	}
}
