/*
 * Keeps a tree of asset categories in the Categories table, where each row has a code, a parent
 * code (empty string at the top level) and a name. Besides plain add, rename, delete and read
 * calls, it walks parent links to build a backslash-separated name path. It also looks for a
 * sibling with a clashing name or code so a caller can check before adding one. getAllPath carries
 * its partial result in the pathCat field across recursive calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Nodes.Asset.DataAccess;

namespace Nodes.Asset.Dal
{
	public class Categories
	{
		//添加数据
		public int AddCategory(string ParentID, string Name,string cod)
		{
			// There is no column list, so the values go in by table column order: code, parent
			// code, name.
			string addCategorySql = "insert into Categories values(@cod,@ParentID, @Name)";
			Database db = DatabaseFactory.CreateDatabase();
			SqlCommand dbCommand = db.GetSqlStringCommand(addCategorySql);
			db.AddInParameter(dbCommand, "@ParentID", SqlDbType.VarChar, ParentID);
			db.AddInParameter(dbCommand, "@Name", SqlDbType.VarChar, Name);
			db.AddInParameter(dbCommand, "@cod", SqlDbType.VarChar, cod);
			return db.ExecuteNonQuery(dbCommand);
		}

		/// <summary>
		/// Holds the path built so far while getAllPath recurses; an empty value means a fresh walk
		/// has started.
		/// </summary>
		string pathCat="";
		//返回对应编号的路径
		public string getAllPath(string catid)
		{
			string selPath="select 所属类别编号,类别名称 from Categories where 类别编号=@bmid";
			Database db=DatabaseFactory.CreateDatabase();									
			SqlCommand selDbCommand=db.GetSqlStringCommand(selPath);
			db.AddInParameter(selDbCommand,"@bmid",SqlDbType.VarChar,catid);
			DataTable dt=new DataTable();
			db.LoadDataTable(selDbCommand,dt);
			if(dt.Rows.Count>0)
			{
				if(pathCat=="")
				{
					pathCat=dt.Rows[0]["类别名称"].ToString();
				}
				if(dt.Rows[0]["所属类别编号"].ToString()!="")
				{
					string pid=dt.Rows[0]["所属类别编号"].ToString();
					selPath="select 类别名称 from Categories where 类别编号=@bmcode";
					selDbCommand=db.GetSqlStringCommand(selPath);
					db.AddInParameter(selDbCommand,"@bmcode",SqlDbType.VarChar,pid);
					// Prepends the parent's name, then recursion on the parent adds the
					// grandparent and so on. Example: C under B under A gives B\C here and A\B\C
					// one level up, and the top call returns A\B\C once A is found to have no
					// parent.
					pathCat=Convert.ToString(db.ExecuteScalar(selDbCommand))+"\\"+pathCat;
					pathCat=getAllPath(pid);
				}
			}
			//路径已完整，清空以便下次调用重新开始
			string path=pathCat;
			pathCat="";
			return path;
		}

		public int UpdateCategory(string cod, string Newnam)
		{
			// Two statements run in one batch: the category row is renamed, and so is the copy of
			// the name in AssetsNew rows whose 资产类别 is this code.
			string sql="update Categories set 类别名称=@nam where 类别编号=@cod;update AssetsNew set 类别名称=@nam where 资产类别=@cod;";
			Database db=DatabaseFactory.CreateDatabase();
			SqlCommand  dbCommand=db.GetSqlStringCommand(sql);
			db.AddInParameter(dbCommand,"@cod",SqlDbType.VarChar,cod);
			db.AddInParameter(dbCommand,"@nam",SqlDbType.VarChar,Newnam);
			return db.ExecuteNonQuery(dbCommand);
		}

		//返回整个类别信息表
		public DataTable GetCategories()
		{	
			string sqlStr ="select * from Categories";
			Database db=DatabaseFactory.CreateDatabase();
			SqlCommand cmd =db.GetSqlStringCommand(sqlStr);
			DataTable dtNew =new DataTable("Categories");
			db.LoadDataTable(cmd, dtNew);
			return  dtNew;
		}

		//删除数据
		public void DeleteCategory(string CategoryID)
		{
			string deleteSql = "delete from Categories where 类别编号 = @CategoryID;";
			Database db = DatabaseFactory.CreateDatabase();
			SqlCommand dbCommand = db.GetSqlStringCommand(deleteSql);
			db.AddInParameter(dbCommand, "@CategoryID", SqlDbType.VarChar, CategoryID);
			db.ExecuteNonQuery(dbCommand);
		}
		
		//返回重复的指定编码的id
		public string RepeatCategory(string cName, string pid, string cod)
		{
			string selectSql="select 类别编号 from Categories where 所属类别编号=@pid and (类别名称=@cname or 类别编号=@cod)";
			Database db=DatabaseFactory.CreateDatabase();
			SqlCommand selectCommand=db.GetSqlStringCommand(selectSql);
			db.AddInParameter(selectCommand,"@cname",SqlDbType.VarChar,cName);
			db.AddInParameter(selectCommand,"@pid",SqlDbType.VarChar,pid);
			db.AddInParameter(selectCommand,"@cod",SqlDbType.VarChar,cod);
			string cid=null;	

			using(SqlDataReader sqlReader1=db.ExecuteReader(selectCommand))
			{
				// Each row overwrites cid, so the last sibling under pid that shares the name or
				// the code is returned; null means there is no clash.
				while(sqlReader1.Read())
				{
					cid=sqlReader1["类别编号"].ToString();
				}
			}
			return cid;
		}

		//获得第一层（所属类别编号为空）的类别
		public DataTable CategoriesTable()
		{
			string sqlStr = "select * from Categories where 所属类别编号 = ''";
			Database db=DatabaseFactory.CreateDatabase();
			SqlCommand cmd = db.GetSqlStringCommand(sqlStr);
			DataTable categoriesTable=new DataTable("Categories");
			db.LoadDataTable(cmd,categoriesTable);
			return categoriesTable;
		}
	}
}
