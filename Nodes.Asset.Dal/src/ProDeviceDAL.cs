/*
 * Keeps a tree of production devices in proDevice, where each row has a code, a parent code (empty
 * string at the top level) and a name. It inserts, renames, lists and deletes rows, returns the
 * top level, and checks for a sibling that already uses a name or code so a caller can check
 * before adding one. Every method creates its own Database through DatabaseFactory, so no state is
 * shared between calls.
 */
using System.Data;
using System.Data.SqlClient;
using Nodes.Asset.DataAccess;

namespace Nodes.Asset.Dal
{
	public class ProDeviceDAL
	{
		//添加数据
		public int AddProDevice(string ParentID, string Name, string cod)
		{
			// There is no column list, so values are bound by table column order: code, parent
			// code, name.
			string addProDeviceSql = "insert into proDevice values(@cod,@ParentID, @Name)";
			Database db = DatabaseFactory.CreateDatabase();
			SqlCommand dbCommand = db.GetSqlStringCommand(addProDeviceSql);
			db.AddInParameter(dbCommand, "@ParentID", SqlDbType.VarChar, ParentID);
			db.AddInParameter(dbCommand, "@Name", SqlDbType.VarChar, Name);
			db.AddInParameter(dbCommand, "@cod", SqlDbType.VarChar, cod);
			return db.ExecuteNonQuery(dbCommand);
		}

		public int UpdateProDevice(string cod, string Newnam)
		{
			// Unlike the category rename, only proDevice is updated here.
			string sql="update proDevice set 生产装置名称=@nam where 生产装置编号=@cod;";
			Database db=DatabaseFactory.CreateDatabase();
			SqlCommand  dbCommand=db.GetSqlStringCommand(sql);
			db.AddInParameter(dbCommand,"@cod",SqlDbType.VarChar,cod);
			db.AddInParameter(dbCommand,"@nam",SqlDbType.VarChar,Newnam);
			return db.ExecuteNonQuery(dbCommand);
		}

		//返回整个生产信息表
		public DataTable GetproDevice()
		{	
			string sqlStr ="select * from proDevice";
			Database db=DatabaseFactory.CreateDatabase();
			SqlCommand cmd =db.GetSqlStringCommand(sqlStr);
			DataTable dtNew =new DataTable("proDevice");
			db.LoadDataTable(cmd, dtNew);
			return  dtNew;
		}

		//删除数据
		public void DeleteProDevice(string ProDeviceID)
		{
			string deleteSql = "delete from proDevice where 生产装置编号 = @ProDeviceID;";
			Database db = DatabaseFactory.CreateDatabase();
			SqlCommand dbCommand = db.GetSqlStringCommand(deleteSql);
			db.AddInParameter(dbCommand, "@ProDeviceID", SqlDbType.VarChar, ProDeviceID);
			// The count from ExecuteNonQuery is dropped, and rows naming this code as their parent
			// are not touched by this statement.
			db.ExecuteNonQuery(dbCommand);
		}
		
		//返回重复的指定编码的id
		public string RepeatProDevice(string cName, string pid, string cod)
		{
			string selectSql="select 生产装置编号 from proDevice where 所属生产装置编号=@pid and (生产装置名称=@cname or 生产装置编号=@cod)";
			Database db=DatabaseFactory.CreateDatabase();
			SqlCommand selectCommand=db.GetSqlStringCommand(selectSql);
			db.AddInParameter(selectCommand,"@cname",SqlDbType.VarChar,cName);
			db.AddInParameter(selectCommand,"@pid",SqlDbType.VarChar,pid);
			db.AddInParameter(selectCommand,"@cod",SqlDbType.VarChar,cod);
			string cid=null;	

			using(SqlDataReader sqlReader1=db.ExecuteReader(selectCommand))
			{
				while(sqlReader1.Read())
				{
					// The last matching sibling wins; null comes back when no row under pid shares
					// the name or the code.
					cid=sqlReader1["生产装置编号"].ToString();
				}
			}
			return cid;
		}

		//获得第一层（所属生产装置编号为空）的生产装置
		public DataTable proDeviceTable()
		{
			// A NULL parent does not satisfy = '', so only rows with an empty-string parent count
			// as top level.
			string sqlStr = "select * from proDevice where 所属生产装置编号 = ''";
			Database db=DatabaseFactory.CreateDatabase();
			SqlCommand cmd = db.GetSqlStringCommand(sqlStr);
			DataTable proDeviceTable=new DataTable("proDevice");
			db.LoadDataTable(cmd,proDeviceTable);
			return proDeviceTable;
		}
	}
}
