/*
 * Reads, adds, renames and deletes rows of the CQGS table, keyed by 产权归属编号 with a name in 产权归属名称.
 * Each method builds its own Database from DatabaseFactory and runs one parameterized command, so
 * calls share no state. Only the add path checks for an existing code first.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using Nodes.Asset.DataAccess;

namespace Nodes.Asset.Dal
{
	//产权归属维护的数据操作
	public class CQGSDal
	{
		//得到产权归属表的信息
		public DataTable getCqgs()
		{	
			try
			{
				string sqlStr ="select * from CQGS";
				Database database=DatabaseFactory.CreateDatabase();
				SqlCommand dbCommand=database.GetSqlStringCommand(sqlStr);
				DataTable getCqgsTable=new DataTable("CQGS");
				database.LoadDataTable(dbCommand, getCqgsTable);
				return getCqgsTable;
			}
			catch(Exception)
			{
				throw;
			}
		}

		//向产权归属表中添加一条新的记录
		public int AddCQGS(string code, string name)
		{	
			try
			{
				InsertDB insertdb =new InsertDB();
				// The insert runs only when InsertDB.SelectRepeat returns true for this code in
				// column 产权归属编号; otherwise nothing is written and 0 is returned.
				if (insertdb.SelectRepeat(code, "CQGS", "产权归属编号"))
				{
					string sqlStr = "insert into CQGS ([产权归属编号],[产权归属名称]) values (@cod,@nam)";
					Database db = DatabaseFactory.CreateDatabase();
					SqlCommand dbCommand = db.GetSqlStringCommand(sqlStr);
					db.AddInParameter (dbCommand, "@cod",SqlDbType.NVarChar, code);
					db.AddInParameter (dbCommand, "@nam",SqlDbType.NVarChar, name);
					return db.ExecuteNonQuery(dbCommand);
				}
				else 
					return 0;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
		//更新产权归属的信息
		public int updateCQGS(string code, string name)
		{
			// The row is found by its code and only its name changes, so the code itself cannot be
			// altered through this method; the delete below likewise matches on the code alone.
			string updateStr = "update CQGS set 产权归属名称 =@name where 产权归属编号=@code";
			Database dtBase=DatabaseFactory.CreateDatabase();
			SqlCommand DbCommand=dtBase.GetSqlStringCommand(updateStr);
			dtBase.AddInParameter(DbCommand,"@code",SqlDbType.VarChar,code);
			dtBase.AddInParameter(DbCommand,"@name",SqlDbType.VarChar,name);
			return dtBase.ExecuteNonQuery(DbCommand);
		}

		//删除指定的产权归属
		public int DeleteCQGS(string  code)
		{
			string deleteString="delete from CQGS where 产权归属编号=@code";
			Database dbase=DatabaseFactory.CreateDatabase();
			SqlCommand cmd=dbase.GetSqlStringCommand(deleteString);
			dbase.AddInParameter(cmd,"@code",SqlDbType.VarChar,code);
			return dbase.ExecuteNonQuery(cmd);
		}
	}
}
