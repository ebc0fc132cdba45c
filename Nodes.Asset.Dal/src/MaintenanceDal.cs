/*
 * Loads the full contents of two lookup tables, MainWay and MainResult, each into a new DataTable
 * with no filter or parameters. Nothing is cached, so every call runs a fresh query.
 */
using System.Data;
using System.Data.SqlClient;

using Nodes.Asset.DataAccess;

namespace Nodes.Asset.Dal
{
    public class MaintenanceDal
    {
        /// <summary>
        /// 获取维修方式
        /// </summary>
        /// <returns></returns>
        public DataTable GetWXFS()
        {
            string strSql = "select * from MainWay";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand cmd = database.GetSqlStringCommand(strSql);
            // The DataTable name is only a label on the returned table and does not affect the
            // query.
            DataTable dataTable = new DataTable("维修方式");
            database.LoadDataTable(cmd, dataTable);
            return dataTable;
        }

        /// <summary>
        /// 获取维修结果
        /// </summary>
        /// <returns></returns>
        public DataTable GetWXJG()
        {
            string strSql = "select * from MainResult";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand cmd = database.GetSqlStringCommand(strSql);
            DataTable dataTable = new DataTable("维修结果");
            database.LoadDataTable(cmd, dataTable);
            return dataTable;
        }
    }
}
