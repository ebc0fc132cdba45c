/*
 * Reads, adds, renames and deletes rows of the DepAttrbt table, keyed by 部别属性编号 with a name in
 * 部别属性名称. Each method creates its own Database through DatabaseFactory and runs one parameterized
 * command, so calls share no state. Only the add path checks the code against existing rows first.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using Nodes.Asset.DataAccess;

namespace Nodes.Asset.Dal
{
	
	//部接属性维护的数据库操作
	public class DepAttrbtDal
	{
	   //得到部接属性表中的信息
		public DataTable getDepAttrbt()
		{	try
			{
				string sqlStr ="select * from DepAttrbt";
				Database database=DatabaseFactory.CreateDatabase();
				SqlCommand dbCommand=database.GetSqlStringCommand(sqlStr);
				DataTable attrbtTable=new DataTable("DepAttrbt");
				database.LoadDataTable(dbCommand, attrbtTable);
				return attrbtTable;
			}
			catch(Exception)
			{
				throw;
			}
		}

		//向部接属性表中添加一个属性记录
		public int AddDepAttrbt(string code, string name)
		{	try
			{
				InsertDB insertdb =new InsertDB();
				// Inserts only when InsertDB.SelectRepeat returns true for this code in 部别属性编号;
				// otherwise the table is left alone and 0 is returned.
				if (insertdb.SelectRepeat(code, "DepAttrbt", "部别属性编号"))
				{
					string sqlStr = "insert into DepAttrbt ([部别属性编号],[部别属性名称]) values (@cod,@nam)";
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

		//更改部接属性
		public int updateDepAttrbt(string code, string name)
		{
			// The row is found by its code and only its name changes; the delete below likewise
			// matches on the code alone.
			string updateStr = "update DepAttrbt set 部别属性名称 =@name where 部别属性编号=@code";
			Database dtBase=DatabaseFactory.CreateDatabase();
			SqlCommand DbCommand=dtBase.GetSqlStringCommand(updateStr);
			dtBase.AddInParameter(DbCommand,"@code",SqlDbType.VarChar,code);
			dtBase.AddInParameter(DbCommand,"@name",SqlDbType.VarChar,name);
			return dtBase.ExecuteNonQuery(DbCommand);
		}
		
		//删除部接属性
		public int DeleteDepAttrbt(string  code)
		{
			string deleteString="delete from DepAttrbt where 部别属性编号=@code";
			Database dbase=DatabaseFactory.CreateDatabase();
			SqlCommand cmd=dbase.GetSqlStringCommand(deleteString);
			dbase.AddInParameter(cmd,"@code",SqlDbType.VarChar,code);
			return dbase.ExecuteNonQuery(cmd);
		}
	}
}
