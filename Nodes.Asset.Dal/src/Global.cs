/*
 * Holds two helpers. GetRole loads the Users rows whose Nam equals the given name. InsertValues
 * inserts one row of text values into any table by position, and WXJLDal relies on it for its
 * inserts.
 */
using System.Data;
using System.Linq;
using System.Data.SqlClient;

using Nodes.Asset.DataAccess;

namespace Nodes.Asset.Dal
{
    public class Global
    {
        public DataTable GetRole(string name)
        {
            string strSql = "select * from Users where Nam=@Nam";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand cmd = database.GetSqlStringCommand(strSql);
            database.AddInParameter(cmd, "@Nam", SqlDbType.VarChar, name);
            DataTable dataTable = new DataTable("AddStyles");
            database.LoadDataTable(cmd, dataTable);
            return dataTable;
        }

        /// <summary>
        /// 向表中插入一行，各值按表中列的顺序作为参数 @p0..@pn 传入
        /// </summary>
        internal static void InsertValues(string table, string[] values)
        {
            // For example, three values give "insert into T values (@p0,@p1,@p2)". With no column
            // list, the values must match the table's column order and count.
            string strSql = "insert into " + table + " values (@p" + string.Join(",@p", Enumerable.Range(0, values.Length)) + ")";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand cmd = database.GetSqlStringCommand(strSql);
            for (int i = 0; i < values.Length; i++)
                database.AddInParameter(cmd, "@p" + i, SqlDbType.NVarChar, values[i]);
            database.ExecuteNonQuery(cmd);
        }
    }
}
