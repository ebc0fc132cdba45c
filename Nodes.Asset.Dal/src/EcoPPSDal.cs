/*
 * Lists, adds, renames and deletes rows of the EcoPPS table, each holding a code and a name.
 * Adding first calls InsertDB.SelectRepeat on the code column and writes only when it returns
 * true. The other methods each run one parameterized statement. DatabaseFactory makes a new
 * Database for every call, so the methods share no state and need no call order.
 */
using System;
using System.Data;
using Nodes.Asset.DataAccess;

namespace Nodes.Asset.Dal
{
    public class EcoPPSDal
    {
        public  DataTable GetEcoPPS()
        {
            string strSql = "select * from EcoPPS";
            Database database = DatabaseFactory.CreateDatabase();
            System.Data.SqlClient.SqlCommand dbCommand = database.GetSqlStringCommand(strSql);

            DataTable dt = new DataTable("EcoPPS");
            database.LoadDataTable(dbCommand, dt);
            return dt;
        }

        public  int AddEcoPPS(string code, string name)
        {
            try
            {
                // A false result from SelectRepeat skips the insert and returns 0, so 0 marks a
                // code that was not written.
                if (new InsertDB().SelectRepeat(code, "EcoPPS", "经济用途编号"))
                {
                    string strSql = "insert into EcoPPS ([经济用途编号],[经济用途名称]) values (@cod,@nam)";
                    Database database = DatabaseFactory.CreateDatabase();
                    System.Data.SqlClient.SqlCommand dbCommand = database.GetSqlStringCommand(strSql);

                    // The code and the name go into the two listed columns in that order, as
                    // NVarChar values.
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

        public int updateEcoPPS(string code, string name)
        {
            // Only the name column is rewritten. The code picks the row, and an unknown code
            // changes nothing.
            string strSql = "update EcoPPS set 经济用途名称 =@name where 经济用途编号=@code";
            Database database = DatabaseFactory.CreateDatabase();
            System.Data.SqlClient.SqlCommand dbCommand = database.GetSqlStringCommand(strSql);
            database.AddInParameter(dbCommand, "@code", SqlDbType.VarChar, code);
            database.AddInParameter(dbCommand, "@name", SqlDbType.VarChar, name);
            return database.ExecuteNonQuery(dbCommand);
        }

        public int DeleteEcoPPS(string code)
        {
            // The row is picked by code alone, and the value ExecuteNonQuery returns goes straight
            // back to the caller.
            string strSql = "delete from EcoPPS where 经济用途编号=@code";
            Database database = DatabaseFactory.CreateDatabase();
            System.Data.SqlClient.SqlCommand dbCommand = database.GetSqlStringCommand(strSql);

            database.AddInParameter(dbCommand, "@code", SqlDbType.VarChar, code);
            return database.ExecuteNonQuery(dbCommand);
        }
    }
}
