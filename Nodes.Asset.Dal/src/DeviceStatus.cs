/*
 * Keeps the DeviceStatus table of Cod and Des pairs. CreateDeviceStatus first calls IsAlreadyExist
 * and inserts only when the code is new. The list, update and delete methods each run one
 * parameterized command against a Database made new for every call. The list comes back sorted by
 * Cod, so callers get a stable order.
 */
using System;
using System.Data;
using Nodes.Asset.DataAccess;
using System.Data.SqlClient;

namespace Nodes.Asset.Dal
{
    public class DeviceStatus
    {
        public DataTable GetDeviceStatus()
        {
            // Only Cod and Des are read, sorted by Cod in ascending order.
            string sqlstr = "select [Cod], [Des] from DeviceStatus Order By [Cod] asc";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand dbCommand = database.GetSqlStringCommand(sqlstr);
            DataTable deviceStatusDataTable = new DataTable("DeviceStatus");
            database.LoadDataTable(dbCommand, deviceStatusDataTable);
            return deviceStatusDataTable;
        }

        public int CreateDeviceStatus(string Code, string Desc)
        {
            // The existence check and the insert are separate commands. An existing code returns 0
            // and leaves its stored description unchanged.
            if (IsAlreadyExist(Code))
            {
                return 0;
            }

            string sqlstr = "insert into DeviceStatus([Cod], [Des]) values(@Code, @Desc)";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand dbCommand = database.GetSqlStringCommand(sqlstr);
            database.AddInParameter(dbCommand, "@Code", SqlDbType.VarChar, Code);
            database.AddInParameter(dbCommand, "@Desc", SqlDbType.VarChar, Desc);
            return database.ExecuteNonQuery(dbCommand);
        }

        public bool IsAlreadyExist(string Code)
        {
            string sqlstr = "select [Cod] from DeviceStatus where [Cod] = @Code";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand dbCommand = database.GetSqlStringCommand(sqlstr);
            database.AddInParameter(dbCommand, "@Code", SqlDbType.VarChar, Code);
            // ExecuteScalar returns the first column of the first row, so a matching row gives
            // back the code itself and no row gives null.
            object result = database.ExecuteScalar(dbCommand);
            // Both null and DBNull count as absent, which covers a query with no rows as well as a
            // row whose value is a database NULL.
            if (result == DBNull.Value || result == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public int UpdateDeviceStatus(string Code, string Desc)
        {
            // Des is the only column changed, and an unknown code updates nothing. The parameters
            // bind by name, so their order here does not need to follow the SQL text.
            string sqlstr = "update DeviceStatus set [Des] = @Desc where [Cod] = @Code";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand dbCommand = database.GetSqlStringCommand(sqlstr);
            database.AddInParameter(dbCommand, "@Desc", SqlDbType.VarChar, Desc);
            database.AddInParameter(dbCommand, "@Code", SqlDbType.VarChar, Code);
            return database.ExecuteNonQuery(dbCommand);
        }

        public int DeleteDeviceStatus(string Code)
        {
            // Removes the status row keyed by Cod. Nothing here checks whether other data still
            // uses the code.
            string sqlstr = "delete from DeviceStatus where [Cod] = @Code";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand dbCommand = database.GetSqlStringCommand(sqlstr);
            database.AddInParameter(dbCommand, "@Code", SqlDbType.VarChar, Code);
            return database.ExecuteNonQuery(dbCommand);
        }
    }
}
