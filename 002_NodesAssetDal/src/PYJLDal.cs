using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Nodes.Asset.DataAccess;

namespace Nodes.Asset.Dal
{
	public class PYJLDal
	{
		//向盘盈单据表添加一条记录
		public void Insert(string[] values)
		{
			string strSql="insert into Panying values (@p"+string.Join(",@p",Enumerable.Range(0,values.Length))+")";
			Database db=DatabaseFactory.CreateDatabase();
			SqlCommand cmd=db.GetSqlStringCommand(strSql);
			for(int i=0;i<values.Length;i++)
				db.AddInParameter(cmd,"@p"+i,SqlDbType.NVarChar,values[i]);
			db.ExecuteNonQuery(cmd);
		}
	}
}
