using System.Data;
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
    }
}
