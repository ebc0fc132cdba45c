/*
 * Records asset rows in the BFJL table, then reads or deletes them by the pair of asset number and
 * time values. Insert copies rows from a DataTable supplied by the caller. BFJLData and Delete
 * match both values exactly as text, so a later lookup or delete must pass the strings in the same
 * form they had when inserted.
 */
using System;
using System.Data;
using Nodes.Asset.DataAccess;


namespace Nodes.Asset.Dal
{
    public class BFJLDal
    {
        public void Insert(DataTable dt)
        {
            try
            {
                Database database = DatabaseFactory.CreateDatabase();
                // With no column list, the two parameters fill BFJL's columns by position, so the
                // table must have exactly these two columns in this order.
                System.Data.SqlClient.SqlCommand dbCommand = database.GetSqlStringCommand("insert into BFJL values (@SapId,@DateTime)");
                // The parameters are created once with no value and refilled for each row, so one
                // command serves the whole loop.
                database.AddInParameter(dbCommand, "@SapId", SqlDbType.VarChar);
                database.AddInParameter(dbCommand, "@DateTime", SqlDbType.VarChar);

                // An empty table inserts nothing. Each row is executed on its own and no
                // transaction is opened here, so a failure stops the loop after the rows already
                // sent.
                foreach (DataRow row in dt.Rows)
                {
                    // ToString turns a DBNull cell into an empty string. A missing column makes
                    // the indexer throw before any value is set for that row.
                    database.SetParameterValue(dbCommand, "@SapId", row["资产编号"].ToString());
                    database.SetParameterValue(dbCommand, "@DateTime", row["报废时间"].ToString());
                    database.ExecuteNonQuery(dbCommand);
                }
            }
            catch(Exception Ex) { throw; }
        }

        public DataTable BFJLData(string SapId, string DateTime)
        {
            string s = "select * from BFJL where 资产编号 =  @SapId and 报废时间 = @DateTime";
            var database = DatabaseFactory.CreateDatabase();
            System.Data.SqlClient.SqlCommand dbCommand = database.GetSqlStringCommand(s);
            database.AddInParameter(dbCommand, "@SapId", SqlDbType.VarChar, SapId);
            database.AddInParameter(dbCommand, "@DateTime", SqlDbType.VarChar, DateTime);
            DataTable dt = new DataTable("BFJLData");
            database.LoadDataTable(dbCommand, dt);
            return dt;
        }

        public int Delete(string SapId, string DateTime)
        {
            try
            {
                string strSql = "delete from BFJL where 资产编号 =  @SapId and 报废时间 = @DateTime";
                var database = DatabaseFactory.CreateDatabase();
                var dbCommand = database.GetSqlStringCommand(strSql);
                database.AddInParameter(dbCommand, "@SapId", SqlDbType.VarChar, SapId);
                database.AddInParameter(dbCommand, "@DateTime", SqlDbType.VarChar, DateTime);
                return database.ExecuteNonQuery(dbCommand);
            }
            catch (Exception Ex)
            {
                throw;
            }
        }
    }
}
