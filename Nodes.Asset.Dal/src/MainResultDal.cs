/*
 * Maintains the MainResult table of codes in cod and names in Nam. One method adds a row after a
 * code check, and the others read all rows, rename by code and delete by code. Each call opens its
 * own Database from DatabaseFactory and runs one parameterized command.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Nodes.Asset.DataAccess;

namespace Nodes.Asset.Dal
{
	//重点评价维度维护的数据操作
	public class MainResultDal
	{
		public int AddMainResult(string code, string name)
		{	try
			{
				InsertDB insertdb =new InsertDB();
				// SelectRepeat is asked about this code in column cod; only a true answer leads to
				// the insert, and otherwise 0 is returned without writing.
				if (insertdb.SelectRepeat(code, "MainResult", "cod"))
				{
					string sqlStr = "insert into MainResult ([cod],[Nam]) values (@cod,@nam)";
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
		
		//读取重点评价维度表信息
		public DataTable GetMainResult()
		{	
			string sqlStr ="select * from MainResult";
			Database db=DatabaseFactory.CreateDatabase();
			SqlCommand cmd =db.GetSqlStringCommand(sqlStr);
			DataTable dtNew =new DataTable("MainResult");
			db.LoadDataTable(cmd, dtNew);
			return  dtNew;
		}

		//更改重点评价维度表信息
		public int updateMainResult(string code, string name)
		{
			// Only Nam is set; cod is the lookup key and stays unchanged.
			string updateStr = "update MainResult set Nam =@name where cod=@code";
			Database dtBase=DatabaseFactory.CreateDatabase();
			SqlCommand DbCommand=dtBase.GetSqlStringCommand(updateStr);
			dtBase.AddInParameter(DbCommand,"@code",SqlDbType.VarChar,code);
			dtBase.AddInParameter(DbCommand,"@name",SqlDbType.VarChar,name);
			return dtBase.ExecuteNonQuery(DbCommand);
		}

		//删除重点评价维度
		public int DeleteMainResult(string  code)
		{
			string deleteString="delete from MainResult where cod=@code";
			Database dbase=DatabaseFactory.CreateDatabase();
			SqlCommand cmd=dbase.GetSqlStringCommand(deleteString);
			dbase.AddInParameter(cmd,"@code",SqlDbType.VarChar,code);
			return dbase.ExecuteNonQuery(cmd);
		}
		

	}
}
