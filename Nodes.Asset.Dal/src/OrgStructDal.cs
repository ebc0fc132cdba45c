/*
 * Maintains the orgStruct table, a tree in which each row has a 组织架构编号 and the 所属组织架构编号 of its
 * parent. Top-level rows hold an empty string as their parent. Each method adds, renames, lists,
 * deletes or checks rows with its own parameterized command, and the methods share no state.
 * RepeatorgStruct reports a sibling with the same name or code, a check that AddorgStruct does not
 * make itself.
 */
using System.Data;
using System.Data.SqlClient;

using Nodes.Asset.DataAccess;

namespace Nodes.Asset.Dal
{
    public class OrgStructDal
    {      
        /// <summary>
        /// 添加组织架构信息
        /// </summary>
        /// <param name="ParentID">所属组织架构的ID</param>
        /// <param name="Name">组织架构名称</param>
        /// <returns>int数据类型</returns>
        public int AddorgStruct(string ParentID, string Name,string cod)
        {
            // No column list is given: the values go in as code, parent, name, in the table's
            // column order. That order differs from the method's parameter order (ParentID, Name,
            // cod).
            string strSql = "insert into orgStruct values(@cod,@ParentID, @Name)";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand cmd = database.GetSqlStringCommand(strSql);
            database.AddInParameter(cmd, "@ParentID", SqlDbType.VarChar, ParentID);
            database.AddInParameter(cmd, "@Name", SqlDbType.VarChar, Name);
            database.AddInParameter(cmd, "@cod", SqlDbType.VarChar, cod);
            return database.ExecuteNonQuery(cmd);
        }
      
        public int UpdateorgStruct(string cod,string Newnam )
        {
            // Only the name changes. The code and parent stay, so the node keeps its position in
            // the tree.
            string strSql = "update orgStruct set 组织架构名称=@nam where 组织架构编号=@cod";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand cmd = database.GetSqlStringCommand(strSql);
            database.AddInParameter(cmd, "@cod", SqlDbType.VarChar,cod );
            database.AddInParameter(cmd, "@nam", SqlDbType.VarChar, Newnam);
            return database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// 获得组织架构信息列表
        /// </summary>
        /// <returns>返回DataTable</returns>
        public DataTable GetorgStruct()
        {
            string strSql = "select * from orgStruct";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand cmd = database.GetSqlStringCommand(strSql);
            DataTable dataTable = new DataTable("orgStruct");
            database.LoadDataTable(cmd, dataTable);
            return dataTable;
        }    

        /// <summary>
        /// 删除组织架构信息
        /// </summary>
        /// <param name="orgStructID">组织架构ID</param>
        public void DeleteorgStruct(string orgStructID)
        {
            // Deletes the one row with this code; rows that name it as their parent are not
            // touched by this statement.
            string strSql = "delete from orgStruct where 组织架构编号 = @orgStructID;";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand cmd = database.GetSqlStringCommand(strSql);
            database.AddInParameter(cmd, "@orgStructID", SqlDbType.VarChar, orgStructID);
            database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// 验证当前等级下组织架构信息是否重复
        /// </summary>
        /// <param name="cName">名称</param>
        /// <param name="pid">父级id</param>
        /// <param name="cod">编号</param>
        /// <returns>重复的编号</returns>
        public string RepeatorgStruct(string cName,string pid,string cod)
        {
            // A clash is a row under the same parent with the same name or code. The loop keeps
            // the last match read, and null means no clash. A code that already exists under
            // another parent is not reported.
            string strSql = "select 组织架构编号 from orgStruct where 所属组织架构编号=@pid and (组织架构名称=@cname or 组织架构编号=@cod)";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand cmd = database.GetSqlStringCommand(strSql);
            database.AddInParameter(cmd, "@cname", SqlDbType.VarChar, cName);
            database.AddInParameter(cmd, "@pid", SqlDbType.VarChar, pid);
            database.AddInParameter(cmd, "@cod", SqlDbType.VarChar, cod);
            string bh = null;
            using (SqlDataReader dr = database.ExecuteReader(cmd))
            {
                while (dr.Read())
                {
                    bh = dr["组织架构编号"].ToString();
                }
            }
            return bh;
        }

        /// <summary>
        /// 获取组织架构第一层的标题
        /// </summary>
        /// <returns></returns>
        public DataTable orgStructTable()
        {
            // Top-level rows are found by an empty-string parent, so a row stored with NULL there
            // is not returned.
            string strSql = "select * from orgStruct where 所属组织架构编号 = ''";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand cmd = database.GetSqlStringCommand(strSql);
            DataTable dataTable = new DataTable("orgStruct");
            database.LoadDataTable(cmd, dataTable);
            return dataTable;
        }
        
    }
}
