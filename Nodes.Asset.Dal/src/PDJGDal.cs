using System;
using System.Data;
using System.Data.SqlClient;
using Nodes.Asset.DataAccess;

namespace Nodes.Asset.Dal
{
    /// <summary>
    /// 盘点结果（PDJG）：盘点单的每项资产一行，盘点状态为 盘亏（未扫到）或 正常（扫到）；盘点单外扫到的资产为盘盈（Panying，见 PYJLDal）
    /// </summary>
    public class PDJGDal
    {
        /// <summary>
        /// 盘点单号尚未使用时返回 true
        /// </summary>
        public bool isRepeat(string sheetNo)
        {
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand cmd = database.GetSqlStringCommand("select count(*) from PDJG where 盘点单号=@no");
            database.AddInParameter(cmd, "@no", SqlDbType.NVarChar, sheetNo);
            return Convert.ToInt32(database.ExecuteScalar(cmd)) == 0;
        }

        /// <summary>
        /// 写入盘点单的盘点记录（盘点单号,资产编号,使用单位,盘点状态,盘点时间），创建人为 userName
        /// </summary>
        public bool InsertPd(DataTable dt, string userName)
        {
            try
            {
                Database database = DatabaseFactory.CreateDatabase();
                SqlCommand cmd = database.GetSqlStringCommand("insert into PDJG (盘点单号,资产编号,使用单位,盘点状态,盘点时间,创建人) values (@no,@id,@dep,@state,@time,@user)");
                // Parameters are added once without values and filled per row; @user is the same
                // for every row.
                database.AddInParameter(cmd, "@no", SqlDbType.NVarChar);
                database.AddInParameter(cmd, "@id", SqlDbType.NVarChar);
                database.AddInParameter(cmd, "@dep", SqlDbType.NVarChar);
                database.AddInParameter(cmd, "@state", SqlDbType.NVarChar);
                database.AddInParameter(cmd, "@time", SqlDbType.NVarChar);
                database.AddInParameter(cmd, "@user", SqlDbType.NVarChar, userName);
                foreach (DataRow row in dt.Rows)
                {
                    // A missing column in dt throws, which the catch turns into false.
                    database.SetParameterValue(cmd, "@no", row["盘点单号"]);
                    database.SetParameterValue(cmd, "@id", row["资产编号"]);
                    database.SetParameterValue(cmd, "@dep", row["使用单位"]);
                    database.SetParameterValue(cmd, "@state", row["盘点状态"]);
                    database.SetParameterValue(cmd, "@time", row["盘点时间"]);
                    // Each row runs on its own connection with no transaction, so when one fails,
                    // earlier rows stay inserted and false is returned.
                    database.ExecuteNonQuery(cmd);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 盘点单号列表，新的在前
        /// </summary>
        public DataTable GetSheetNos()
        {
            Database database = DatabaseFactory.CreateDatabase();
            // Ordered by string value, so newest-first holds only while sheet numbers sort by
            // creation.
            SqlCommand cmd = database.GetSqlStringCommand("select distinct 盘点单号 from PDJG order by 盘点单号 desc");
            DataTable dt = new DataTable();
            database.LoadDataTable(cmd, dt);
            return dt;
        }

        /// <summary>
        /// 重新上传前把盘点单恢复为未盘：删去盘盈记录，其余全部盘亏
        /// </summary>
        public void ClearResult(string sheetNo)
        {
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand cmd = database.GetSqlStringCommand("delete from Panying where 盘点单号=@no");
            database.AddInParameter(cmd, "@no", SqlDbType.NVarChar, sheetNo);
            database.ExecuteNonQuery(cmd);
            // If this update fails, the Panying rows are already deleted.
            cmd = database.GetSqlStringCommand("update PDJG set 盘点状态='盘亏', 盘点时间=null where 盘点单号=@no");
            database.AddInParameter(cmd, "@no", SqlDbType.NVarChar, sheetNo);
            database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// 盘点单上扫到的资产记为正常，返回更新的行数（0 表示资产不在盘点单上）
        /// </summary>
        public int SetFound(string sheetNo, string assetNo, string time)
        {
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand cmd = database.GetSqlStringCommand("update PDJG set 盘点状态='正常', 盘点时间=@time where 盘点单号=@no and 资产编号=@id");
            database.AddInParameter(cmd, "@time", SqlDbType.NVarChar, time);
            database.AddInParameter(cmd, "@no", SqlDbType.NVarChar, sheetNo);
            database.AddInParameter(cmd, "@id", SqlDbType.NVarChar, assetNo);
            return database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// 查询盘点记录：盘点单号、使用单位按前缀匹配，盘点状态为空时不限
        /// </summary>
        public DataTable Search(string sheetNo, string depCode, string state)
        {
            // Rows with a NULL 使用单位 never match LIKE, even for "%". The Panying part appears only
            // when @state matches '盘盈'.
            string strSql = "select 盘点单号,资产编号,使用单位,盘点状态,盘点时间 from PDJG"
                + " where 盘点单号 like @no and 使用单位 like @dep and 盘点状态 like @state"
                + " union all select 盘点单号,资产编号,使用单位,'盘盈',盘点时间 from Panying"
                + " where 盘点单号 like @no and 使用单位 like @dep and '盘盈' like @state order by 盘点单号,资产编号";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand cmd = database.GetSqlStringCommand(strSql);
            // "A" becomes "A%"; an empty or null value becomes "%" and matches all.
            database.AddInParameter(cmd, "@no", SqlDbType.NVarChar, sheetNo + "%");
            database.AddInParameter(cmd, "@dep", SqlDbType.NVarChar, depCode + "%");
            // A null state is sent as NULL and matches nothing.
            database.AddInParameter(cmd, "@state", SqlDbType.NVarChar, state == "" ? "%" : state);
            DataTable dt = new DataTable();
            database.LoadDataTable(cmd, dt);
            return dt;
        }

        /// <summary>
        /// 盘点单列表：单号、创建人、资产总数、正常数、盘亏数、盘盈数
        /// </summary>
        public DataTable GetSheets()
        {
            // A sheet with several creators gives one line per creator, each with the full 盘盈数.
            // Sheets found only in Panying are not listed.
            string strSql = "select 盘点单号,创建人,count(*) as 资产总数,"
                + "sum(case when 盘点状态='正常' then 1 else 0 end) as 正常数,"
                + "sum(case when 盘点状态='盘亏' then 1 else 0 end) as 盘亏数,"
                + "(select count(*) from Panying where Panying.盘点单号=PDJG.盘点单号) as 盘盈数"
                + " from PDJG group by 盘点单号,创建人 order by 盘点单号 desc";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand cmd = database.GetSqlStringCommand(strSql);
            DataTable dt = new DataTable();
            database.LoadDataTable(cmd, dt);
            return dt;
        }

        /// <summary>
        /// 删除盘点单及其全部盘点记录
        /// </summary>
        public int DeleteSheet(string sheetNo)
        {
            Database database = DatabaseFactory.CreateDatabase();
            // The two deletes run as one batch without a transaction; the result is the rows
            // deleted from both tables together.
            SqlCommand cmd = database.GetSqlStringCommand("delete from PDJG where 盘点单号=@no;delete from Panying where 盘点单号=@no");
            database.AddInParameter(cmd, "@no", SqlDbType.NVarChar, sheetNo);
            return database.ExecuteNonQuery(cmd);
        }
    }
}
