/*
 * Lists, adds, renames and deletes rows of the TechnStatus table, keyed by 技术状态编号 with 技术状态名称 as
 * the name. AddTechnStatus calls InsertDB.SelectRepeat first and inserts only when it returns
 * true. The other methods each run one parameterized command.
 */
using System;
using System.Data;
using Nodes.Asset.DataAccess;
using System.Data.SqlClient;

namespace Nodes.Asset.Dal
{
    public class TechnStatusDal
    {
        /// <summary>
        /// 取得技能状态信息
        /// </summary>
        /// <returns></returns>
        public DataTable getTechnStatus()
        { 
            string strSql = "select * from TechnStatus";
            Database database = null;
            database = DatabaseFactory.CreateDatabase();
            SqlCommand cmd = database.GetSqlStringCommand(strSql);
           
            DataTable dt = new DataTable("TechnStatus");
            database.LoadDataTable(cmd, dt);
            return dt;
        }
        /// <summary>
        /// 添加技术状态信息
        /// </summary>
        /// <param name="code"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public int AddTechnStatus(string code, string name)
        {
            try
            {
                InsertDB db = new InsertDB();
                // The insert runs only when SelectRepeat(code, table, key column) returns true.
                // Otherwise nothing is written and the method returns 0 without running a command
                // here.
                if (db.SelectRepeat(code, "TechnStatus", "技术状态编号"))
                {
                    string strSql = "insert into TechnStatus ([技术状态编号],[技术状态名称]) values (@cod,@nam)";
                    Database database = null;
                    database = DatabaseFactory.CreateDatabase();
                    SqlCommand cmd = database.GetSqlStringCommand(strSql);
                    database.AddInParameter(cmd, "@cod", SqlDbType.NVarChar, code);
                    database.AddInParameter(cmd, "@nam", SqlDbType.NVarChar, name);
                    return database.ExecuteNonQuery(cmd);
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {

                // Any failure from SelectRepeat or the insert reaches the caller through this
                // catch.
                throw ex;
            }
        }
        /// <summary>
        /// 更新技术状态信息
        /// </summary>
        /// <param name="code"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public int updateTechnStatus(string code, string name)
        {
            // Changes only the name of the row with this code and returns the ExecuteNonQuery
            // result.
            string strSql = "update TechnStatus set 技术状态名称 =@name where 技术状态编号=@code";
            Database database = null;
            database = DatabaseFactory.CreateDatabase();
            SqlCommand cmd = database.GetSqlStringCommand(strSql);
            database.AddInParameter(cmd, "@code", SqlDbType.VarChar, code);
            database.AddInParameter(cmd, "@name", SqlDbType.VarChar, name);
            return database.ExecuteNonQuery(cmd);
        }
        /// <summary>
        /// 删除技术状态信息
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public int DeleteTechnStatus(string code)
        {
           // Deletes by code alone and returns the ExecuteNonQuery result.
           string strSql = "delete from TechnStatus where 技术状态编号=@code";
            Database  database=null;
           database = DatabaseFactory.CreateDatabase();
           SqlCommand cmd = database.GetSqlStringCommand(strSql);
            database.AddInParameter(cmd, "@code",SqlDbType.VarChar,code);
            return database.ExecuteNonQuery(cmd);
        }


    }
}
