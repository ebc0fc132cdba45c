/*
 * Reads and maintains the Usage table of code and name pairs. The two list methods, getUsage and
 * GetUsage, run the same select and differ only in the name given to the returned DataTable.
 * AddUsage inserts only when InsertDB.SelectRepeat returns true for the code, and updateUsage and
 * DeleteUsage find the row by code. Each call builds its own Database and command, so the calls
 * share nothing.
 */
using System;
using System.Data;
using Nodes.Asset.DataAccess;

namespace Nodes.Asset.Dal
{
    public class UsageDal
    {
        public  DataTable getUsage()
        {
            string strSql = "select * from Usage";
            Database database = DatabaseFactory.CreateDatabase();
            System.Data.SqlClient.SqlCommand dbCommand = database.GetSqlStringCommand(strSql);

            // The table is named "TechnStatus" here but "Usage" in GetUsage, so code that reads
            // DataTable.TableName sees a different name depending on which method filled the
            // table.
            DataTable dt = new DataTable("TechnStatus");
            database.LoadDataTable(dbCommand, dt);
            return dt;
        }

        public  int AddUsage(string code,string  name)
        {
            try
            {
                // When SelectRepeat returns false the insert is skipped and 0 is returned, so 0
                // means the code was not added.
                if (new InsertDB().SelectRepeat(code, "Usage", "使用情况编号"))
                {
                    string strSql = "insert into Usage ([使用情况编号],[使用情况名称]) values (@cod,@nam)";
                    Database database = DatabaseFactory.CreateDatabase();
                    System.Data.SqlClient.SqlCommand dbCommand = database.GetSqlStringCommand(strSql);

                    database.AddInParameter(dbCommand, "@cod", SqlDbType.NVarChar, code);
                    // The code fills the first listed column and the name the second, both as
                    // NVarChar.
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
        public  DataTable GetUsage()
        {
            string strSql = "select * from Usage";
            Database database = DatabaseFactory.CreateDatabase();
            System.Data.SqlClient.SqlCommand dbCommand = database.GetSqlStringCommand(strSql);

            // Same rows and columns as getUsage; only the table name differs.
            DataTable dt = new DataTable("Usage");
            database.LoadDataTable(dbCommand, dt);
            return dt;
        }
        public  int updateUsage(string code,string  name)
        {
            // Only the name column changes, and a code with no row updates nothing.
            string strSql = "update Usage set 使用情况名称 =@name where 使用情况编号=@code";
            Database database = DatabaseFactory.CreateDatabase();
            System.Data.SqlClient.SqlCommand dbCommand = database.GetSqlStringCommand(strSql);
            database.AddInParameter(dbCommand, "@code", SqlDbType.VarChar, code);
            database.AddInParameter(dbCommand, "@name", SqlDbType.VarChar, name);
            return database.ExecuteNonQuery(dbCommand);
        }
        public  int DeleteUsage(string code)
        {
            // The code picks the row to delete, and the result of ExecuteNonQuery is returned
            // unchanged.
            string strSql = "delete from Usage where 使用情况编号=@code";
            Database database = DatabaseFactory.CreateDatabase();
            System.Data.SqlClient.SqlCommand dbCommand = database.GetSqlStringCommand(strSql);

            database.AddInParameter(dbCommand, "@code", SqlDbType.VarChar, code);
            return database.ExecuteNonQuery(dbCommand);
        }
    }
}
