/*
 * Maintains the AssetSource lookup table of code and name pairs, with list, add, rename and delete
 * operations. Each method builds its own parameterized SQL command from a new
 * DatabaseFactory.CreateDatabase() instance and runs it at once, so no state is kept between calls
 * and the calls may come in any order. Adding depends on InsertDB.SelectRepeat for the code
 * column, while renaming and deleting find the row by code alone.
 */
using System;
using System.Data;
using Nodes.Asset.DataAccess;

namespace Nodes.Asset.Dal
{
    public class  AssetSourceDAL
    {
        public  int AddAssetSource(string code, string name)
        {
            try
            {
                // The insert runs only when SelectRepeat returns true for this code in the
                // AssetSource code column. When it returns false nothing is written and the method
                // returns 0, so 0 means the row was not added.
                if (new InsertDB().SelectRepeat(code, "AssetSource", "来源编号"))
                {
                    string strSql = "insert into AssetSource ([来源编号],[来源名称]) values (@cod,@nam)";
                    Database database = DatabaseFactory.CreateDatabase();
                    System.Data.SqlClient.SqlCommand dbCommand = database.GetSqlStringCommand(strSql);

                    // Both values are sent as NVarChar; the code fills the first listed column and
                    // the name fills the second.
                    database.AddInParameter(dbCommand, "@cod", SqlDbType.NVarChar, code);
                    database.AddInParameter(dbCommand, "@nam", SqlDbType.NVarChar, name);

                    return database.ExecuteNonQuery(dbCommand);
                }
                return 0;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
       


        public  DataTable GetAssetSource()
        {
            string strSql = "select * from AssetSource";
            Database database = DatabaseFactory.CreateDatabase();
            System.Data.SqlClient.SqlCommand dbCommand = database.GetSqlStringCommand(strSql);

            // The DataTable is named after the source table, and select * brings back every
            // column.
            DataTable dt = new DataTable("AssetSource");
            database.LoadDataTable(dbCommand, dt);
            return dt;
        }



        public  int updateAssetSource(string code, string name)
        {
            // Only the name column changes, because the code is the lookup key. A code that has no
            // row changes nothing.
            string strSql = "update AssetSource set 来源名称 =@name where 来源编号=@code";
            Database database = DatabaseFactory.CreateDatabase();
            System.Data.SqlClient.SqlCommand dbCommand = database.GetSqlStringCommand(strSql);
            database.AddInParameter(dbCommand, "@code", SqlDbType.VarChar, code);
            database.AddInParameter(dbCommand, "@name", SqlDbType.VarChar, name);
            return database.ExecuteNonQuery(dbCommand);
        }

        public  int DeleteAssetSource(string code)
        {
            string strSql = "delete from AssetSource where 来源编号=@code";
            Database database = DatabaseFactory.CreateDatabase();
            System.Data.SqlClient.SqlCommand dbCommand = database.GetSqlStringCommand(strSql);

            database.AddInParameter(dbCommand, "@code", SqlDbType.VarChar, code);
            return database.ExecuteNonQuery(dbCommand);
        }
    }
}
