/*
 * Adds, renames and deletes rows of the MainWay table, where Cod is the code and Nam is the name.
 * Each method returns the affected row count from ExecuteNonQuery.
 */
using System.Data;
using System.Data.SqlClient;
using Nodes.Asset.DataAccess;

namespace Nodes.Asset.Dal
{
	//维修方式维护的数据操作（列表由 MaintenanceDal.GetWXFS 读取）
	public class MainWayDal
	{
		//向维修方式表中添加一条记录，编号已存在时返回 0
		public int AddMainWay(string code, string name)
		{
			InsertDB insertdb =new InsertDB();
			// Reuses the import check; an existing code returns 0 without writing, the same value
			// as an insert that changed no row.
			if (!insertdb.SelectRepeat(code, "MainWay", "Cod"))
				return 0;
			string sqlStr = "insert into MainWay ([Cod],[Nam]) values (@cod,@nam)";
			Database db = DatabaseFactory.CreateDatabase();
			SqlCommand dbCommand = db.GetSqlStringCommand(sqlStr);
			db.AddInParameter (dbCommand, "@cod",SqlDbType.NVarChar, code);
			db.AddInParameter (dbCommand, "@nam",SqlDbType.NVarChar, name);
			return db.ExecuteNonQuery(dbCommand);
		}

		//更改维修方式
		public int updateMainWay(string code, string name)
		{
			string updateStr = "update MainWay set Nam =@name where Cod=@code";
			Database dtBase=DatabaseFactory.CreateDatabase();
			SqlCommand DbCommand=dtBase.GetSqlStringCommand(updateStr);
			dtBase.AddInParameter(DbCommand,"@code",SqlDbType.VarChar,code);
			dtBase.AddInParameter(DbCommand,"@name",SqlDbType.VarChar,name);
			// Returns 0 when no row has the given code.
			return dtBase.ExecuteNonQuery(DbCommand);
		}

		//删除维修方式
		public int DeleteMainWay(string  code)
		{
			string deleteString="delete from MainWay where Cod=@code";
			Database dbase=DatabaseFactory.CreateDatabase();
			SqlCommand cmd=dbase.GetSqlStringCommand(deleteString);
			dbase.AddInParameter(cmd,"@code",SqlDbType.VarChar,code);
			return dbase.ExecuteNonQuery(cmd);
		}
	}
}
