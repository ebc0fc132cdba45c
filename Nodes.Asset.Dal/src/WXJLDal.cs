/*
 * Stores and fetches maintenance records in the WXJL table, where a record is found by the pair of
 * 资产编号 and 维修时间. Insert hands a string array to Global.InsertValues, while WXJLData and Delete use
 * the same two-parameter filter.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Nodes.Asset.DataAccess;

namespace Nodes.Asset.Dal
{
    public class WXJLDal
    {
        public void Insert(string[] values)
        {
            try
            {
                // values must follow the WXJL column order, since InsertValues writes them by
                // position. The catch rethrows with throw;, so the original exception and stack
                // trace pass through.
                Global.InsertValues("WXJL", values);
            }            
            catch (Exception)
            {                
                throw;
            }
        }

        public DataTable WXJLData(string SapId, string DateTime)
        {
            // 维修时间 is compared with the DateTime text passed as a VarChar parameter, so the string
            // has to match the stored time as the database compares it.
            string strSql = "select * from WXJL where 资产编号 =  @SapId and 维修时间 = @DateTime";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand cmd = database.GetSqlStringCommand(strSql);
            database.AddInParameter(cmd, "@SapId", SqlDbType.VarChar, SapId);
            database.AddInParameter(cmd, "@DateTime", SqlDbType.VarChar, DateTime);
            DataTable dataTable = new DataTable("WXJLData");
            database.LoadDataTable(cmd, dataTable);
            return dataTable;
        }

        public int Delete(string SapId, string DateTime)
        {
            try
            {
                string strSql = "delete from WXJL where 资产编号 =  @SapId and 维修时间 = @DateTime";
                Database database = DatabaseFactory.CreateDatabase();
                SqlCommand cmd = database.GetSqlStringCommand(strSql);
                database.AddInParameter(cmd, "@SapId", SqlDbType.VarChar, SapId);
                database.AddInParameter(cmd, "@DateTime", SqlDbType.VarChar, DateTime);
                return database.ExecuteNonQuery(cmd);
            }
            catch (Exception)
            {               
                throw;
            }
        }

    }
}
