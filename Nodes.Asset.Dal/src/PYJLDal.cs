/*
 * Hands an ordered array of column values to Global.InsertValues for table Panying.
 */
using System.Data.SqlClient;
using Nodes.Asset.DataAccess;

namespace Nodes.Asset.Dal
{
	public class PYJLDal
	{
		//向盘盈单据表添加一条记录
		public void Insert(string[] values)
		{
			Global.InsertValues("Panying",values);
		}
	}
}
