/*
 * Reads and maintains the Departments table, where each row carries its own 部门编号 and the 所属部门编号 of
 * its parent, which links the rows into a tree. Lookups and writes are single parameterized
 * commands. RepeatDepartments looks for a clash among siblings. getAllPath climbs the parent links
 * to build a backslash-separated path of 部门简称 values. getAllPath keeps the partial path in the
 * instance field pathDep across its recursive calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Nodes.Asset.DataAccess;

namespace Nodes.Asset.Dal
{
    public class Departments
    {
        /// <summary>
        /// 取得部门信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetDepartments()
        {
            string strSql = "select * from Departments";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand cmd = database.GetSqlStringCommand(strSql);
            DataTable dataTable = new DataTable("Departments");
            database.LoadDataTable(cmd, dataTable);
            return dataTable;
        }

        public DataTable GetDepartments(string pid)
        {
            // Returns only the direct children of pid, not deeper descendants.
            string strSql = "select * from Departments where 所属部门编号=@pid";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand cmd = database.GetSqlStringCommand(strSql);
            database.AddInParameter(cmd, "@pid", SqlDbType.VarChar, pid);
            DataTable dataTable = new DataTable("Departments");
            database.LoadDataTable(cmd, dataTable);

            return dataTable;
        }

        public string RepeatDepartments(string cName, string pid, string cod)
        {
            // A clash is a sibling under the same parent with the same name or the same code. The
            // loop keeps overwriting bh, so with several matches the last one read is returned.
            // With no match the result is null.
            string strSql = "select 部门编号 from Departments where 所属部门编号=@pid and (部门名称=@cname or 部门编号=@code)";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand cmd = database.GetSqlStringCommand(strSql);
            database.AddInParameter(cmd, "@cname", SqlDbType.VarChar, cName);
            database.AddInParameter(cmd, "@pid", SqlDbType.VarChar, pid);
            database.AddInParameter(cmd, "@code", SqlDbType.VarChar, cod);
            string bh = null;
            using (SqlDataReader dr = database.ExecuteReader(cmd))
            {
                while (dr.Read())
                {
                    bh = dr["部门编号"].ToString();
                }
            }
            return bh;
        }

        /// <summary>
        /// 添加部门信息
        /// </summary>
        /// <param name="ParentID">所属部门的ID</param>
        /// <param name="Name">部门名称</param>
        /// <param name="Desc">部门简称</param>
        /// <returns>int数据类型</returns>
        public int AddDepart(string cod, string ParentID, string Name, string Desc)
        {
            // No column list is given, so the four values fill the table's columns in their
            // defined order. This holds only while the table's column layout matches these four
            // values in this order.
            string strSql = "insert into Departments values(@Cod,@ParentID, @Name, @Desc)";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand cmd = database.GetSqlStringCommand(strSql);
            database.AddInParameter(cmd, "@Cod", SqlDbType.VarChar, cod);
            database.AddInParameter(cmd, "@ParentID", SqlDbType.VarChar, ParentID);
            database.AddInParameter(cmd, "@Name", SqlDbType.VarChar, Name);
            database.AddInParameter(cmd, "@Desc", SqlDbType.VarChar, Desc);
            return database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// 添加部门节点信息
        /// </summary>
        /// <remarks>
        /// 这个方法是用来添加一级部门的信息的
        /// </remarks>
        /// <param name="cod">部门编号</param>
        /// <param name="ParentID">所属部门编号</param>
        /// <param name="Name">部门名称</param>
        /// <param name="Desc">部门简称</param>
        /// <returns>int数据类型</returns>
        public int AddNode(string cod, string ParentID, string Name, string Desc)
        {
            // The same insert as AddDepart, but with the columns named, so it does not depend on
            // the table's column order.
            string strSql =
                "insert into Departments(部门编号, 所属部门编号, 部门名称, 部门简称) values(@Cod, @ParentID, @Name, @Desc)";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand cmd = database.GetSqlStringCommand(strSql);
            database.AddInParameter(cmd, "@Cod", SqlDbType.VarChar, cod);
            database.AddInParameter(cmd, "@ParentID", SqlDbType.VarChar, ParentID);
            database.AddInParameter(cmd, "@Name", SqlDbType.VarChar, Name);
            database.AddInParameter(cmd, "@Desc", SqlDbType.VarChar, Desc);
            return database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// 获得部门的id信息
        /// </summary>
        /// <param name="ParentID"></param>
        /// <param name="Name"></param>
        /// <param name="Desc"></param>
        /// <returns></returns>
        public string GetDepartID(string ParentID, string Name, string Desc)
        {
            // All three values (parent code, name and short name) must match for a row to be
            // found.
            string strSql = "select 部门编号 from Departments where 所属部门编号 = @ParentID and 部门名称 = @Name and 部门简称 = @Desc";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand cmd = database.GetSqlStringCommand(strSql);
            database.AddInParameter(cmd, "@ParentID", SqlDbType.VarChar, ParentID);
            database.AddInParameter(cmd, "@Name", SqlDbType.VarChar, Name);
            database.AddInParameter(cmd, "@Desc", SqlDbType.VarChar, Desc);
            return database.ExecuteScalar<string>(cmd);
        }

        /// <summary>
        /// 修改部门信息
        /// </summary>
        /// <param name="cod">部门编号</param>
        /// <param name="nam">部门名称</param>
        /// <param name="desc">部门简称</param>
        /// <returns>int变量类型</returns>
        public int UpdateDepart(string cod,string nam, string desc)
        {
            // Only the name and short name change. 部门编号 and the parent link stay as they are, so
            // the department keeps its place in the tree.
            string strSql = "update Departments set 部门名称 = @Name, 部门简称 = @Desc where 部门编号 = @DepartID";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand cmd = database.GetSqlStringCommand(strSql);
            database.AddInParameter(cmd, "@Name", SqlDbType.VarChar, nam);
            database.AddInParameter(cmd, "@Desc", SqlDbType.VarChar, desc);
            database.AddInParameter(cmd, "@DepartID", SqlDbType.VarChar, cod);
            return database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// 删除部门信息
        /// </summary>
        /// <param name="DepartID">部门编号</param>
        public void DeleteDepart(string DepartID)
        {
            // Removes only the row with this 部门编号; rows whose 所属部门编号 points at it are not touched
            // by this statement.
            string strSql = "delete from Departments where 部门编号 = @DepartID";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand cmd = database.GetSqlStringCommand(strSql);
            database.AddInParameter(cmd, "@DepartID", SqlDbType.NVarChar, DepartID);
            database.ExecuteNonQuery(cmd);
        }
        /// <summary>
        /// Holds the path built so far while getAllPath recurses. It must be empty when an outer
        /// call starts, and the reset at the end of every call restores that.
        /// </summary>
        private string pathDep = "";
        /// <summary>
        /// Builds the path from the root down to bmid. For example, with A the root, B under A and
        /// C under B, getAllPath(C) seeds pathDep with C and prepends B to get B\C. It then
        /// recurses on B, which prepends A to give A\B\C, and recurses on A, whose empty parent
        /// ends the climb. An unknown bmid returns an empty string.
        /// </summary>
        public string getAllPath(string bmid)
        {
            //取得所属部门编号,部门简称
            string strSql = "select 所属部门编号,部门简称 from Departments where 部门编号=@bmid";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand cmd = database.GetSqlStringCommand(strSql);
            database.AddInParameter(cmd, "@bmid", SqlDbType.VarChar, bmid);
            DataTable bmTable = new DataTable();
            database.LoadDataTable(cmd, bmTable);
            if (bmTable.Rows.Count > 0)
            {
                // Only the first call of a walk seeds the path with its own short name; deeper
                // calls find pathDep non-empty and keep it.
                if (pathDep == "")
                {
                    pathDep = bmTable.Rows[0]["部门简称"].ToString();
                }
                // An empty 所属部门编号 marks a top-level department and stops the recursion.
                if (bmTable.Rows[0]["所属部门编号"].ToString() != "")
                {
                    string pid = bmTable.Rows[0]["所属部门编号"].ToString();
                    strSql = "select 部门简称 from Departments where 部门编号=@bmcode";
                    cmd = database.GetSqlStringCommand(strSql);
                    database.AddInParameter(cmd, "@bmcode", SqlDbType.VarChar, pid);
                    // Prepends the parent's short name before recursing, so the recursive call
                    // only adds names from the grandparent up. A null or DBNull result becomes an
                    // empty segment through Convert.ToString.
                    pathDep = Convert.ToString(database.ExecuteScalar(cmd)) + @"\" + pathDep;
                    // The inner call returns the full path and clears pathDep, so the result is
                    // stored back here and cleared again below.
                    pathDep = getAllPath(pid);
                }
            }
            //路径已完整，清空以便下次调用重新开始
            string path = pathDep;
            pathDep = "";
            return path;
        }
    }
}
