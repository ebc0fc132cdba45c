/*
 * Reads and writes the AssetsNew table through the Database object that DatabaseFactory creates.
 * InsertZCKP and UpdateZCKP take a DataTable and join one SQL statement per row into a single
 * batch, with every cell passed through SqlText and wrapped in quotes. The lookup, delete and
 * filter methods pass their inputs as command parameters, while SearchAsset builds its WHERE
 * clause as text. Each method creates its own Database instance, so no state is kept between
 * calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using Nodes.Asset.DataAccess;

namespace Nodes.Asset.Dal
{
    public class AssetsNew
    {
        /// <summary>
        /// Turns a cell or argument into text for a single-quoted SQL literal by doubling each
        /// quote, so it's becomes it''s. A null gives an empty string, and DBNull.Value also gives
        /// an empty string through ToString, so a missing cell is written as '' rather than NULL.
        /// </summary>
        private static string SqlText(object value)
        {
            if (value == null)
                return "";
            return value.ToString().Replace("'", "''");
        }

        public int InsertZCKP(DataTable dt)
        {
            // All rows go into one command text, one insert statement after another with no
            // separator, and run in a single ExecuteNonQuery. With no rows the text stays empty.
            StringBuilder str = new StringBuilder();
            foreach (DataRow item in dt.Rows)
            {
                // The 38 columns listed here must match the 38 quoted values appended below, in
                // the same order. Each named column must exist in dt, or the DataRow indexer
                // throws.
                str.Append("insert into AssetsNew (资产编号,资产卡片,入帐日期,使用单位,单位简称,所在地点,资产名称,资产数量,");
                str.Append("资产类别,类别名称,资产原值,累计折旧,资产净值,减值准备,计量单位,规格型号,设计能力,能力单位,");
                str.Append("出厂日期,出厂编号,生产厂家,生产国别,交付使用日期,经济用途,使用情况,使用情况名称,产权归属,");
                str.Append("工程项目,资产来源,技术状态,历史成本,是否计提折旧,折旧方法,折旧年限,净残值率,折旧提足日期,");
                str.Append("已使用月数,备注)");
                str.Append(" values (");
                // Every value is written as a quoted literal, so any type conversion is left to
                // the database.
                str.Append("'"+SqlText(item["资产编号"])+"','"+SqlText(item["资产卡片"])+"','"+SqlText(item["入帐日期"])+"','");
                str.Append(SqlText(item["使用单位"]) + "','" + SqlText(item["单位简称"])+"','");
                str.Append(SqlText(item["所在地点"])+"','"+SqlText(item["资产名称"])+"','"+SqlText(item["资产数量"])+"','");
                str.Append(SqlText(item["资产类别"])+"',");
                str.Append("'"+SqlText(item["类别名称"])+"','"+SqlText(item["资产原值"])+"','"+SqlText(item["累计折旧"])+"','");
                str.Append(SqlText(item["资产净值"])+"','"+SqlText(item["减值准备"])+"',");
                str.Append("'"+SqlText(item["计量单位"])+"','"+SqlText(item["规格型号"])+"','"+SqlText(item["设计能力"])+"','");
                str.Append(SqlText(item["能力单位"])+"','"+SqlText(item["出厂日期"])+"',");
                str.Append("'"+SqlText(item["出厂编号"])+"','"+SqlText(item["生产厂家"])+"','"+SqlText(item["生产国别"])+"','");
                str.Append(SqlText(item["交付使用日期"])+"','"+SqlText(item["经济用途"])+"',");
                str.Append("'"+SqlText(item["使用情况"])+"','"+SqlText(item["使用情况名称"])+"','"+SqlText(item["产权归属"])+"','");
                str.Append(SqlText(item["工程项目"])+"','"+SqlText(item["资产来源"])+"',");
                str.Append("'"+SqlText(item["技术状态"])+"','"+SqlText(item["历史成本"])+"','"+SqlText(item["是否计提折旧"])+"','");
                str.Append(SqlText(item["折旧方法"]) + "','" + SqlText(item["折旧年限"])+"',");
                str.Append("'"+SqlText(item["净残值率"])+"','"+SqlText(item["折旧提足日期"])+"','"+SqlText(item["已使用月数"])+"','");
                str.Append(SqlText(item["备注"])+"')");
            }

            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand cmd = database.GetSqlStringCommand(str.ToString());
            // The returned value is the ExecuteNonQuery result for the whole batch, not a per-row
            // figure.
            return database.ExecuteNonQuery(cmd);
        }
        
        public int UpdateZCKP(DataTable dt)
        {
            // Builds one update per row, batched the same way as InsertZCKP and matched on 资产编号.
            // dt therefore also needs the SAP成本中心, 部别属性, 车牌号 and 事件标志 columns, which InsertZCKP
            // does not write.
            StringBuilder str = new StringBuilder();
            foreach (DataRow item in dt.Rows)
            {
                // 资产编号, 资产卡片 and 资产数量 are not in the SET list, so they keep their stored values. A
                // row whose 资产编号 is not in the table changes nothing.
                str.Append("Update AssetsNew set 入帐日期='" + SqlText(item["入帐日期"]) + "',使用单位='" + SqlText(item["使用单位"]) + "',单位简称='" + SqlText(item["单位简称"]) + "',");
                str.Append("所在地点='" + SqlText(item["所在地点"]) + "',SAP成本中心='" + SqlText(item["SAP成本中心"]) + "',资产名称='" + SqlText(item["资产名称"]) + "',");
                str.Append("资产类别='" + SqlText(item["资产类别"]) + "',类别名称='" + SqlText(item["类别名称"]) + "',资产原值='" + SqlText(item["资产原值"]) + "',");
                str.Append("累计折旧='" + SqlText(item["累计折旧"]) + "',资产净值='" + SqlText(item["资产净值"]) + "',");
                str.Append("减值准备='" + SqlText(item["减值准备"]) + "',");
                str.Append("计量单位='" + SqlText(item["计量单位"]) + "',");
                str.Append("规格型号='" + SqlText(item["规格型号"]) + "',设计能力='" + SqlText(item["设计能力"]) + "',");
                str.Append("能力单位='" + SqlText(item["能力单位"]) + "',");
                str.Append("出厂日期='" + SqlText(item["出厂日期"]) + "',出厂编号='" + SqlText(item["出厂编号"]) + "',");
                str.Append("生产厂家='" + SqlText(item["生产厂家"]) + "',生产国别='" + SqlText(item["生产国别"]) + "',");
                str.Append("交付使用日期='" + SqlText(item["交付使用日期"]) + "',经济用途='" + SqlText(item["经济用途"]) + "',");
                str.Append("使用情况='" + SqlText(item["使用情况"]) + "',使用情况名称='" + SqlText(item["使用情况名称"]) + "',");
                str.Append("产权归属='" + SqlText(item["产权归属"]) + "',");
                str.Append("工程项目='" + SqlText(item["工程项目"]) + "',资产来源='" + SqlText(item["资产来源"]) + "',");
                str.Append("技术状态='" + SqlText(item["技术状态"]) + "',历史成本='" + SqlText(item["历史成本"]) + "',");
                str.Append("是否计提折旧='" + SqlText(item["是否计提折旧"]) + "',");
                str.Append("折旧方法='" + SqlText(item["折旧方法"]) + "',折旧年限='" + SqlText(item["折旧年限"]) + "',");
                str.Append("净残值率='" + SqlText(item["净残值率"]) + "',折旧提足日期='" + SqlText(item["折旧提足日期"]) + "',");
                str.Append("已使用月数='" + SqlText(item["已使用月数"]) + "',备注='" + SqlText(item["备注"])+"'");
                str.Append(",部别属性='" + SqlText(item["部别属性"]) + "'");
                str.Append(",车牌号='" + SqlText(item["车牌号"]) + "'");
                str.Append(",  事件标志='" + SqlText(item["事件标志"]) + "'");  
                str.Append(" where  资产编号='" + SqlText(item["资产编号"]) + "'");
            }
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand cmd = database.GetSqlStringCommand(str.ToString());
            return database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// 判断SAP资产编号是否有重复
        /// </summary>
        /// <param name="sapbh"></param>
        /// <returns></returns>
        public DataTable IsRepeatAsset(string sapbh)
        {
            // Returns every row with the given 资产编号, so a caller can test Rows.Count; an empty
            // table means no row has that number.
            string strSql = "select * from AssetsNew where 资产编号=@sapzcbh";
            Database database = null;
            database = DatabaseFactory.CreateDatabase();
            SqlCommand cmd = database.GetSqlStringCommand(strSql);
            database.AddInParameter(cmd, "@sapzcbh", SqlDbType.NVarChar, sapbh);

            DataTable dt = new DataTable();
            database.LoadDataTable(cmd, dt);
            return dt;
        }

        /// <summary>
        /// 判断原来编号、SAP编号是否有重复
        /// </summary>
        /// <param name="sapbh"></param>
        /// <param name="zcbh"></param>
        /// <returns></returns>
        public DataTable getRepeatAsset(string sapbh,string zcbh)
        {
            // A row matches if its 资产卡片 equals zcbh or its 资产编号 equals sapbh, so one result can
            // mix rows found by different keys.
            string strSql = "select * from AssetsNew where 资产卡片=@zcbh or 资产编号=@sapzcbh";
            Database database = null;
            database = DatabaseFactory.CreateDatabase();
            SqlCommand cmd = database.GetSqlStringCommand(strSql);
            database.AddInParameter(cmd, "@zcbh", SqlDbType.NVarChar, zcbh);
            database.AddInParameter(cmd, "@sapzcbh", SqlDbType.NVarChar, sapbh);

            DataTable dt = new DataTable();
            database.LoadDataTable(cmd, dt);
            return dt;
        }

        public DataTable SearchAsset(string sapbh,string rzrq,string jjyt,string sydw,string sccj,string syqk,string jszt,string zclb,
            string zcly,string cqgs,string bbsx)
        {
            StringBuilder str = new StringBuilder();
            // 1=1 lets every optional filter below start with " and", whatever subset of filters
            // is given. Only an empty string skips a filter. A null argument is not equal to "",
            // so it adds a condition against ''.
            str.Append("select * from AssetsNew where 1=1");
            if (sapbh != "")
                str.Append(" and 资产编号='" + SqlText(sapbh) + "'");
            if (rzrq != "")
                str.Append(" and 入帐日期 >= '" + SqlText(rzrq) + "'");
            if (jjyt != "")
                str.Append(" and 经济用途='" + SqlText(jjyt) + "'");
            if (sydw != "")
                str.Append(" and 使用单位 like '" + SqlText(sydw) + "%'");
            if (sccj != "")
                str.Append(" and 生产厂家 like '" + SqlText(sccj) + "%'");
            if (syqk != "")
                str.Append(" and 使用情况 ='" + SqlText(syqk) + "'");
            if (jszt != "")
                str.Append(" and 技术状态 ='" + SqlText(jszt) + "'");
            if (zclb != "")
                str.Append(" and 资产类别 like '" + SqlText(zclb) + "%'");
            if (zcly != "")
                str.Append(" and 资产来源 = '" + SqlText(zcly) + "'");
            if (cqgs != "")
                str.Append(" and 产权归属 = '" + SqlText(cqgs) + "'");
            if (bbsx != "")
                str.Append(" and 部别属性='" + SqlText(bbsx) + "'");
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand cmd = database.GetSqlStringCommand(str.ToString());
            DataTable dt = new DataTable("AssetsNew");
            database.LoadDataTable(cmd, dt);
            return dt;
        }

        public int DeleteAssets(string sapId)
        {
            // Deletes the rows with this 资产编号 and returns the ExecuteNonQuery result.
            string strSql1 = "delete from AssetsNew where 资产编号 = @sapId";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand cmd1 = database.GetSqlStringCommand(strSql1);
            database.AddInParameter(cmd1, "@sapId", SqlDbType.NVarChar, sapId);
            return database.ExecuteNonQuery(cmd1);
        }

        public DataTable AssetsNewDep(string dep)
        {
            // The % is appended to dep before it becomes a parameter, so this is a prefix match:
            // dep "01" finds 使用单位 values starting with 01. An empty dep matches every row whose
            // 使用单位 is not null.
            string strSql = "select * from AssetsNew where 使用单位 like  @dep";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand cmd = database.GetSqlStringCommand(strSql);
            database.AddInParameter(cmd, "@dep", SqlDbType.VarChar, dep + "%");
            DataTable dt = new DataTable("AssetsNew");
            database.LoadDataTable(cmd, dt);
            return dt;
        }

        /// <summary>
        /// 取得资产信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetAssetsNew()
        {
            string strSql = "select * from AssetsNew";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand cmd = database.GetSqlStringCommand(strSql);
            DataTable dt = new DataTable("AssetsNew");
            database.LoadDataTable(cmd, dt);
            return dt;
        }

        public DataTable GetAssetNewCat(string catbh)
        {
            // An exact match on 资产类别, unlike SearchAsset, which matches this column by prefix.
            string strSql = "select * from AssetsNew where 资产类别=@catbh";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand cmd = database.GetSqlStringCommand(strSql);
            database.AddInParameter(cmd, "@catbh", SqlDbType.VarChar, catbh);
            DataTable dt = new DataTable("AssetsNew");
            database.LoadDataTable(cmd, dt);
            return dt;
        }
    }
}
