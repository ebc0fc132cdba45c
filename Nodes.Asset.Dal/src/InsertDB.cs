/*
 * Imports base-data tables into the database, skipping rows whose first-column code is already
 * stored. Each code-table wrapper passes a fixed table name to Insert. Insert builds one
 * parameterized insert statement from the DataTable's column names and checks every row with
 * SelectRepeat before running it. Asset cards take a different path: rows are filtered against the
 * batch itself and against AssetsNew, then the kept rows go to AssetsNew.InsertZCKP in one call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Nodes.Asset.DataAccess;

namespace Nodes.Asset.Dal
{
    /// <summary>
    /// 基础数据导入：把 SaveToDB 读出的各表写入数据库，编号已存在的行不再写入
    /// </summary>
    public class InsertDB
    {
        /// <summary>
        /// 编号在表中尚不存在时返回 true
        /// </summary>
        public bool SelectRepeat(string code, string table, string column)
        {
            // Table and column names are placed in the SQL text in brackets, and the code is sent
            // as a parameter.
            string sqlStr = "select count(*) from [" + table + "] where [" + column + "]=@code";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand cmd = database.GetSqlStringCommand(sqlStr);
            database.AddInParameter(cmd, "@code", SqlDbType.NVarChar, code);
            // The result is true when the count is 0, meaning the code does not exist yet.
            return Convert.ToInt32(database.ExecuteScalar(cmd)) == 0;
        }

        //技术状态
        public void Insertjszt(DataTable dt)
        {
            Insert(dt, "TechnStatus");
        }

        //经济用途
        public void InsertJJYT(DataTable dt)
        {
            Insert(dt, "EcoPPS");
        }

        //使用部门
        public void InsertDep(DataTable dt)
        {
            Insert(dt, "Departments");
        }

        //使用情况
        public void InsertSYQK(DataTable dt)
        {
            Insert(dt, "Usage");
        }

        //产权归属
        public void InsertCQGY(DataTable dt)
        {
            Insert(dt, "CQGS");
        }

        //维修方式、维修结果
        public void InsertWXFS(DataTable dt, string table)
        {
            Insert(dt, table);
        }

        //资产卡片
        public void InsertZCKP(DataTable dt)
        {
            //一次写入，表内重复的编号只取第一行
            DataTable newRows = dt.Clone();
            // Rows are written only at the end, so the database check alone cannot see repeats
            // inside the batch; codes holds what this batch has already accepted. Two rows with
            // code "Z1" that are not in the database: the first is kept and the second is skipped
            // by Contains, without a database query.
            List<string> codes = new List<string>();
            foreach (DataRow row in dt.Rows)
            {
                string code = row[0].ToString();
                if (!codes.Contains(code) && SelectRepeat(code, "AssetsNew", dt.Columns[0].ColumnName))
                {
                    codes.Add(code);
                    newRows.ImportRow(row);
                }
            }
            // The bulk write is skipped when no row is new.
            if (newRows.Rows.Count > 0)
                new AssetsNew().InsertZCKP(newRows);
        }

        //资产来源
        public void InsertZCLY(DataTable dt)
        {
            Insert(dt, "AssetSource");
        }

        //资产类别
        public void InsertZCLB(DataTable dt)
        {
            Insert(dt, "Categories");
        }

        /// <summary>
        /// 按 DataTable 的列名逐行插入，第一列为编号
        /// </summary>
        private void Insert(DataTable dt, string table)
        {
            StringBuilder columns = new StringBuilder();
            StringBuilder values = new StringBuilder();
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                // For columns Cod and Nam this gives "[Cod],[Nam]" and "@p0,@p1".
                columns.Append((i > 0 ? "," : "") + "[" + dt.Columns[i].ColumnName + "]");
                values.Append((i > 0 ? "," : "") + "@p" + i);
            }
            string sqlStr = "insert into [" + table + "] (" + columns + ") values (" + values + ")";
            Database database = DatabaseFactory.CreateDatabase();
            foreach (DataRow row in dt.Rows)
            {
                // Each row is inserted before the next one is checked, so a later repeat of the
                // same code within dt is also skipped.
                if (!SelectRepeat(row[0].ToString(), table, dt.Columns[0].ColumnName))
                    continue;
                SqlCommand cmd = database.GetSqlStringCommand(sqlStr);
                for (int i = 0; i < dt.Columns.Count; i++)
                    database.AddInParameter(cmd, "@p" + i, SqlDbType.NVarChar, row[i].ToString());
                database.ExecuteNonQuery(cmd);
            }
        }
    }
}
