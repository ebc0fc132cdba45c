/*
 * Manages the CostCenter lookup table of code and name pairs. GetCost lists every row, and
 * AddCostCenter inserts a pair only after InsertDB.SelectRepeat returns true for the code. The
 * update and delete methods find the row by code. Each call opens its own Database from
 * DatabaseFactory and runs a single parameterized command, so no state links one call to the next.
 */
using System;
using System.Data;
using Nodes.Asset.DataAccess;

namespace Nodes.Asset.Dal
{
    public class CostCenterDal
    {
        public DataTable GetCost()
        {
            string strSql = "select * from CostCenter";
            Database database = DatabaseFactory.CreateDatabase();
            System.Data.SqlClient.SqlCommand dbCommand = database.GetSqlStringCommand(strSql);

            DataTable dt = new DataTable("CostCenter");
            database.LoadDataTable(dbCommand, dt);
            return dt;
        }

        public int AddCostCenter(string code, string name)
        {
            try
            {
                // When SelectRepeat returns false the method returns 0 without writing, so 0
                // stands for a code that was not added.
                if (new InsertDB().SelectRepeat(code, "CostCenter", "成品中心编号"))
                {
                    // The code fills the first listed column and the name the second, and both are
                    // sent as NVarChar.
                    string strSql = "insert into CostCenter ([成品中心编号],[成品中心名称]) values (@cod,@nam)";
                    Database database = DatabaseFactory.CreateDatabase();
                    System.Data.SqlClient.SqlCommand dbCommand = database.GetSqlStringCommand(strSql);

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

        public int updateCostCenter(string code, string name)
        {
            // The code is the key and is never changed here. To change a code, the row has to be
            // deleted and added again.
            string strSql = "update CostCenter set 成品中心名称 =@name where 成品中心编号=@code";
            Database database = DatabaseFactory.CreateDatabase();
            System.Data.SqlClient.SqlCommand dbCommand = database.GetSqlStringCommand(strSql);
            database.AddInParameter(dbCommand, "@code", SqlDbType.VarChar, code);
            database.AddInParameter(dbCommand, "@name", SqlDbType.VarChar, name);
            return database.ExecuteNonQuery(dbCommand);
        }

        public int DeleteCostCenter(string code)
        {
            // The code parameter picks the row, and a code with no row leaves the table as it was.
            string strSql = "delete from CostCenter where 成品中心编号=@code";
            Database database = DatabaseFactory.CreateDatabase();
            System.Data.SqlClient.SqlCommand dbCommand = database.GetSqlStringCommand(strSql);

            database.AddInParameter(dbCommand, "@code", SqlDbType.VarChar, code);
            return database.ExecuteNonQuery(dbCommand);
        }
    }
}
