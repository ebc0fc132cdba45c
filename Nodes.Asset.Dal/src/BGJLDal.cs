/*
 * Stores change records in the ChangeInfo table and reads or deletes them by asset number and
 * change time. Inserting is passed to Global.InsertValues with the table name, so the values array
 * decides the column order. The read and the delete build their own parameterized commands and
 * match both keys as text, so the strings must be passed in the same form they had when stored.
 */
using System;
using System.Data;
using Nodes.Asset.DataAccess;

namespace Nodes.Asset.Dal
{
    public class BGJLDal
    {
        /// <summary>
        /// 插入变更记录信息
        /// </summary>
        /// <param name="values">各列的值，按表中列的顺序，作为参数 @p0..@pn 传入</param>
        public void Insert(string[] values)
        {
            try
            {
                // Only the table name is fixed here; the count and order of the entries in values
                // must line up with ChangeInfo's columns.
                Global.InsertValues("ChangeInfo", values);
            }
            catch (Exception Ex) { throw; }
        }

        /// <summary>
        /// 获取变更记录的详细信息明细
        /// </summary>
        /// <param name="SapId">Sapid号</param>
        /// <param name="DateTime">创建时间</param>
        /// <returns></returns>
        public DataTable BGJLData(string SapId, string DateTime)
        {
            // Both conditions must hold, so a record is found only when the asset number and the
            // change time both match exactly.
            string s = "select * from ChangeInfo where 资产编号 =  @SapId and 变更时间 = @DateTime";
            var database = DatabaseFactory.CreateDatabase();
            System.Data.SqlClient.SqlCommand dbCommand = database.GetSqlStringCommand(s);
            database.AddInParameter(dbCommand, "@SapId", SqlDbType.VarChar, SapId);
            database.AddInParameter(dbCommand, "@DateTime", SqlDbType.VarChar, DateTime);
            DataTable dt = new DataTable("BGJLData");
            database.LoadDataTable(dbCommand, dt);
            return dt;
        }

        /// <summary>
        /// 删除Excel文档中对应的变更记录
        /// </summary>
        /// <param name="SapId">Sapid号</param>
        /// <param name="DateTime">创建时间</param>
        /// <returns></returns>
        public int Delete(string SapId, string DateTime)
        {
            try
            {
                // Every row that shares this asset number and change time is removed, and the
                // value from ExecuteNonQuery is passed back unchanged.
                string strSql = "delete from ChangeInfo where 资产编号 =  @SapId and 变更时间 = @DateTime";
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
