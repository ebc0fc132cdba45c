/*
 * Looks up the Text11 custom item of one asset in AssetsCustomItems by its 资产编号.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using Nodes.Asset.DataAccess;

namespace Nodes.Asset.Dal
{
	public class Print
	{

		//返回一项资产自定义项的值
		public string GetAssetaddress(string zcid)
		{
			string str="select Text11 from AssetsCustomItems where 资产编号=@资产编号";
			Database db=DatabaseFactory.CreateDatabase();
			SqlCommand cmd=db.GetSqlStringCommand(str);
			db.AddInParameter(cmd,"@资产编号",SqlDbType.VarChar,zcid);
			// Convert.ToString turns a missing row or a DBNull into an empty string.
			return Convert.ToString(db.ExecuteScalar(cmd));
		}
	}
}
