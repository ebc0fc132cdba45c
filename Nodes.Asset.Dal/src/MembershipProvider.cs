/*
 * Reads and writes user accounts in the Users table, along with the role links that grant access
 * to modules. ValidateUser and GetUserInfo look an account up by name. CreateUser inserts one and
 * returns its generated Cod, and UpdateUserInfo and DelUser work on that Cod. Permissions run from
 * UsersInRoles through RolesInModules: AddRolesToUser replaces a user's role list, and
 * ValidRoleByForm checks whether any of the user's roles is linked to a module. Every method opens
 * its own Database through DatabaseFactory, so calls share no state.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using Nodes.Common.Util;
using Nodes.Asset.DataAccess;
using System.Data.SqlClient;
using Nodes.Asset.Model;


namespace Nodes.Asset.Dal
{
    public class MembershipProvider
    {
        #region auth users

        /// <summary>
        /// validate user
        /// </summary>
        /// <param name="UserName">用户名</param>
        /// <param name="Password">密码</param>
        /// <returns></returns>
        public DataTable ValidateUser(string UserName, string Password)
        {
            // Name and password are compared with the stored Nam and Pwd exactly as given, so a
            // match needs the same text that was stored. An empty result table means the pair did
            // not match. Every column comes back, Pwd included.
            string sqlstr = "select *  from Users where Nam = @Name and Pwd = @Pwd";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand dbCommand = database.GetSqlStringCommand(sqlstr);
            database.AddInParameter(dbCommand, "@Name", SqlDbType.VarChar, UserName);
            database.AddInParameter(dbCommand, "@Pwd", SqlDbType.VarChar, Password);
            DataTable dt = new DataTable();
            database.LoadDataTable(dbCommand, dt);
            return dt;
        }

        public int UpdateActivedDate(string UserCode)
        {
            string sqlstr = "update Users set ActivedDate = @ActivedDate where Cod = @Code";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand dbCommand = database.GetSqlStringCommand(sqlstr);
            // The current local time is written as text in a year-month-day, 24-hour form. The
            // user is found by Cod, not by name.
            database.AddInParameter(dbCommand, "@ActivedDate", SqlDbType.VarChar, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            database.AddInParameter(dbCommand, "@Code", SqlDbType.VarChar, UserCode);
            return database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// 更改密码
        /// </summary>
        /// <param name="UserName">用户名</param>
        /// <param name="NewPwd">新密码</param>
        /// <returns></returns>
        public int ChangePassword(string UserName, string NewPwd)
        {
            // The user is found by Nam even though the parameter is called @Code, so UserName must
            // be the login name. Every row with that name gets the new password.
            string sqlstr = "update Users set Pwd = @Pwd where Nam = @Code";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand dbCommand = database.GetSqlStringCommand(sqlstr);
            database.AddInParameter(dbCommand, "@Pwd", SqlDbType.VarChar, NewPwd);
            database.AddInParameter(dbCommand, "@Code", SqlDbType.VarChar, UserName);
            return database.ExecuteNonQuery(dbCommand);
        }


        /// <summary>
        /// 根据用户名查询账号是否存在
        /// </summary>
        /// <param name="Code">登录用户名</param>
        /// <returns></returns>
       
        public DataTable GetUseryesno(string Code)
        {
            // Null or empty input returns null instead of an empty table, so callers must check
            // for null before reading Rows.
            if (string.IsNullOrEmpty(Code))
            {
                return null;
            }
            string sqlstr = "select * from Users where Nam = @Nam";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand dbCommand = database.GetSqlStringCommand(sqlstr);
            database.AddInParameter(dbCommand, "@Nam", SqlDbType.VarChar, Code);
            DataTable DT = new DataTable("users");
            database.LoadDataTable(dbCommand, DT);
            return DT;
        }
        
        public string CreateUser(string UserName, string Password, string Phone, string Email, string Department, string Rank, string DepName, string rname)
        {
            try
            {
                // Two statements run in one batch. The insert produces no result set, so
                // ExecuteScalar reads Cod from the select that follows, which finds the new row by
                // the same name. If several users share that name, whichever row the server
                // returns first supplies the Cod.
                string sqlstr = "insert into Users( Nam, Pwd,RName, Phone, Email, Depart, Rank, DepName, ModifiedDate) " + "values( @Nam, @Pwd,@RName, @Phone, @Email, @Depart, @Rank, @DepName, @ModifiedDate);select Cod from Users where Nam=@Nam;";
                Database database = DatabaseFactory.CreateDatabase();
                SqlCommand dbCommand = database.GetSqlStringCommand(sqlstr);
                database.AddInParameter(dbCommand, "@Nam", SqlDbType.VarChar, UserName);
                database.AddInParameter(dbCommand, "@Pwd", SqlDbType.VarChar, Password);
                database.AddInParameter(dbCommand, "@RName", SqlDbType.VarChar, rname);
                database.AddInParameter(dbCommand, "@Phone", SqlDbType.VarChar, Phone);
                database.AddInParameter(dbCommand, "@Email", SqlDbType.VarChar, Email);
                database.AddInParameter(dbCommand, "@Depart", SqlDbType.VarChar, Department);
                database.AddInParameter(dbCommand, "@Rank", SqlDbType.VarChar, Rank);
                database.AddInParameter(dbCommand, "@DepName", SqlDbType.VarChar, DepName);
                // ModifiedDate is sent as text and converted by the server. GetUserInfo later
                // reads it back with GetDateTime, so the column has to hold a date type.
                database.AddInParameter(dbCommand, "@ModifiedDate", SqlDbType.VarChar, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                return database.ExecuteScalar(dbCommand).ToString();
            }
            catch
            {
                // Any failure returns null: a rejected insert, a lost connection, or a null scalar
                // that makes ToString throw. A null return is the only sign that no user was
                // created.
                return null;
            }
        }

        /// <summary>
        /// 更新用户资料
        /// </summary>
        /// <param name="UserCode">用户编码</param>
        /// <param name="pwd">密码，为 null 时不变</param>
        /// <param name="UserName">用户名</param>
        /// <param name="Phone">联系方式</param>
        /// <param name="Email">EMAIL</param>
        /// <param name="Department">领用部门</param>
        /// <param name="Rank">级别</param>
        /// <returns></returns>
        public int UpdateUserInfo(string UserCode,string pwd, string UserName, string Phone, string Email, string Department, string Rank, string DepName,string rname)
        {
            // Every listed column is overwritten, so callers must pass the current values of any
            // fields they mean to keep; only Pwd goes through coalesce. ModifiedDate is reset to
            // the current time on each call.
            string sqlstr = "update Users set Nam = @Nam, Pwd = coalesce(@pwd, Pwd),RName=@RName, Phone = @Phone, Email = @Email, Depart = @Depart, Rank = @Rank, DepName = @DepName, ModifiedDate = @ModifiedDate where Cod = @Cod";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand dbCommand = database.GetSqlStringCommand(sqlstr);
            database.AddInParameter(dbCommand, "@Nam", SqlDbType.VarChar, UserName);
            database.AddInParameter(dbCommand, "@pwd", SqlDbType.VarChar, pwd);
            database.AddInParameter(dbCommand, "@Phone", SqlDbType.VarChar, Phone);
            database.AddInParameter(dbCommand, "@Email", SqlDbType.VarChar, Email);
            database.AddInParameter(dbCommand, "@Depart", SqlDbType.VarChar, Department);
            database.AddInParameter(dbCommand, "@Rank", SqlDbType.VarChar, Rank);
            database.AddInParameter(dbCommand, "@RName", SqlDbType.VarChar, rname);
            database.AddInParameter(dbCommand, "@DepName", SqlDbType.VarChar, DepName);
            database.AddInParameter(dbCommand, "@ModifiedDate", SqlDbType.VarChar, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            // The row is matched on Cod, so UserCode must be the generated user code, not the
            // login name.
            database.AddInParameter(dbCommand, "Cod", SqlDbType.VarChar, UserCode);
            return database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// 删除用户
        /// </summary>
        /// <param name="UserCode"></param>
        /// <returns></returns>
        public int DelUser(string UserCode)
        {
            // Only the Users row is deleted. The user's rows in UsersInRoles remain unless
            // AddRolesToUser is called with an empty list first.
            string sqlstr = "delete from Users where Cod = @Cod";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand dbCommand = database.GetSqlStringCommand(sqlstr);
            database.AddInParameter(dbCommand, "@Cod", SqlDbType.VarChar, UserCode);
            return database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// 获取用户
        /// </summary>
        /// <param name="Code">用户名</param>
        /// <returns></returns>
        public UserObj GetUserInfo(string Code)
        {
            // Null or empty input returns null, which is also the result when no user has that
            // name.
            if (string.IsNullOrEmpty(Code))
            {
                return null;
            }
            // The reader below reads columns by position, so the order of this select list must
            // stay in step with ordinals 0 to 9.
            string sqlstr = "select  Cod, Nam, Pwd, RName, Phone, Email, Depart, Rank, DepName ,ModifiedDate from Users where Nam = @Code";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand dbCommand = database.GetSqlStringCommand(sqlstr);
            database.AddInParameter(dbCommand, "@Code", SqlDbType.VarChar, Code);
            UserObj user = null;

            using (SqlDataReader dr = database.ExecuteReader(dbCommand))
            {
                // Only the first matching row is read, and any further rows with the same Nam are
                // ignored.
                if (dr.Read())
                {
                    user = new UserObj();
                    // Cod must be an int column, because GetInt32 throws for any other type; it is
                    // handed out as text.
                    user.UserCode = dr.GetInt32(0).ToString();
                    // Nam and Pwd are read without a null check, so a NULL in either one throws.
                    // The columns from RName onward fall back to an empty string.
                    user.UserName = dr.GetString(1);
                    user.Password = dr.GetString(2);
                    user.RName = dr.IsDBNull(3) ? string.Empty : dr.GetString(3);
                    user.Phone = dr.IsDBNull(4) ? string.Empty : dr.GetString(4);
                    user.Email = dr.IsDBNull(5) ? string.Empty : dr.GetString(5);
                    user.Department = dr.IsDBNull(6) ? string.Empty : dr.GetString(6);
                    user.Rank = dr.IsDBNull(7) ? string.Empty : dr.GetString(7);
                    user.DepName = dr.IsDBNull(8) ? string.Empty : dr.GetString(8);
                    // The date is formatted with the current culture's default DateTime format, so
                    // the text varies with the machine's settings.
                    user.ModifiedDate = dr.IsDBNull(9) ? string.Empty : dr.GetDateTime(9).ToString();
                }
            }
            return user;
        }
        /// <summary>
        /// 获取所有的用户
        /// </summary>
        /// <returns></returns>
        public DataTable GetCodeAndNames()
        {
            // Pwd is left out here, unlike GetCodeAndNamesbydepart and GetCodeAndNamesPDA, which
            // both return it.
            string sqlstr = "select Cod, Nam, RName, Phone, Email, Depart, Rank, DepName from Users order by Cod asc";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand dbCommand = database.GetSqlStringCommand(sqlstr);
            DataTable DataTable = new DataTable("Users");
            database.LoadDataTable(dbCommand, DataTable);
            return DataTable;
        }

        /// <summary>
        /// 按部门获取用户
        /// </summary>
        /// <returns></returns>
        public DataTable GetCodeAndNamesbydepart(string depart)
        {
            // The roles <> 0 test also drops rows where roles is NULL, because that comparison is
            // not true for NULL. The results include Pwd.
            string sqlstr = "select Cod, Nam, Pwd from Users where Depart=@Depart and roles <> 0 order by Cod asc";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand dbCommand = database.GetSqlStringCommand(sqlstr);
            database.AddInParameter(dbCommand, "@Depart", SqlDbType.VarChar, depart);
            DataTable DataTable = new DataTable("Users");
            database.LoadDataTable(dbCommand, DataTable);
            return DataTable;
        }

        /// <summary>
        /// 获取所有的用户
        /// </summary>
        /// <returns></returns>
        public DataTable GetCodeAndNamesPDA()
        {
            // Returns every user in Cod order, with Pwd and Depart and no role filter.
            string sqlstr = "select Cod, Nam, Pwd,Depart from Users order by Cod asc";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand dbCommand = database.GetSqlStringCommand(sqlstr);
            DataTable DataTable = new DataTable("Users");
            database.LoadDataTable(dbCommand, DataTable);
            return DataTable;
        }

        /// <summary>
        /// 检查用户是否具有指定功能模板权限
        /// </summary>
        /// <param name="UserCode">用户编码</param>
        /// <param name="ModuleId">功能模板编号</param>
        /// <returns></returns>
        public bool ValidRoleByForm(string UserCode, int ModuleId)
        {
            // The join links a user's roles to the modules each role grants. One matching row is
            // enough, and ExecuteScalar returns only its first column.
            string sqlstr = "select r.[UserCode] from [UsersInRoles] as r inner join [RolesInModules] as m on r.[RoleId] = m.[RoleId] where r.[UserCode] = @UserCode and m.[ModuleId] = @ModuleId";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand dbCommand = database.GetSqlStringCommand(sqlstr);
            database.AddInParameter(dbCommand, "@UserCode", SqlDbType.VarChar, UserCode);
            database.AddInParameter(dbCommand, "@ModuleId", SqlDbType.Int, ModuleId);
            object result = database.ExecuteScalar(dbCommand);
            // Only an empty converted result means no permission; any returned UserCode text
            // counts as allowed.
            if (Converts.ToString(result).Equals(string.Empty))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取所有角色（功能模块权限中的角色编码）
        /// </summary>
        /// <returns></returns>
        public DataTable GetRoles()
        {
            // Only role ids that appear in RolesInModules are listed, so a role with no module
            // link does not show up. The distinct keyword keeps each id once.
            string sqlstr = "select distinct RoleId from RolesInModules order by RoleId";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand dbCommand = database.GetSqlStringCommand(sqlstr);
            DataTable DataTable = new DataTable("Roles");
            database.LoadDataTable(dbCommand, DataTable);
            return DataTable;
        }

        /// <summary>
        /// 获取用户的角色
        /// </summary>
        /// <param name="UserCode">用户编码</param>
        /// <returns></returns>
        public DataTable GetRolesOfUser(string UserCode)
        {
            // Returns one row for each of the user's role links, in no set order.
            string sqlstr = "select RoleId from UsersInRoles where UserCode = @UserCode";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand dbCommand = database.GetSqlStringCommand(sqlstr);
            database.AddInParameter(dbCommand, "@UserCode", SqlDbType.VarChar, UserCode);
            DataTable DataTable = new DataTable("UsersInRoles");
            database.LoadDataTable(dbCommand, DataTable);
            return DataTable;
        }

        /// <summary>
        /// 绑定用户与角色
        /// </summary>
        /// <param name="UserCode">用户编码</param>
        /// <param name="ArrRoles">角色编码集合</param>
        public void AddRolesToUser(string UserCode, ArrayList ArrRoles)
        {
            // A null or empty user code leaves the existing role links untouched and returns at
            // once.
            if (string.IsNullOrEmpty(UserCode))
            {
                return;
            }

            // Existing roles are removed before any insert, so the list passed in replaces the old
            // one. The delete and the inserts are separate commands, and no transaction is opened
            // here.
            RemoveRolesFromUser(UserCode);

            // ArrRoles must be non-null, because Count is read after the delete. An empty list
            // leaves the user with no roles.
            if (ArrRoles.Count < 1) { return; }

            string sqlstr = "insert into UsersInRoles(UserCode, RoleID) values(@UserCode, @RoleID)";
            Database database = DatabaseFactory.CreateDatabase();

            SqlCommand dbCommand = database.GetSqlStringCommand(sqlstr);
            database.AddInParameter(dbCommand, "@UserCode", SqlDbType.VarChar, UserCode);
            // The role parameter starts with no value and is set for each entry, so one command
            // serves the whole loop.
            database.AddInParameter(dbCommand, "@RoleID", SqlDbType.VarChar);

            // Each element is cast to string, so a non-string entry throws after the earlier
            // entries have already been inserted.
            foreach (string RoleID in ArrRoles)
            {
                // The first null or empty id ends the loop rather than being skipped. For the list
                // "1", "", "3", only role "1" is inserted.
                if (string.IsNullOrEmpty(RoleID))
                {
                    break;
                }

                database.SetParameterValue(dbCommand, "@RoleID", RoleID);
                database.ExecuteNonQuery(dbCommand);
            }
        }

        /// <summary>
        /// 删除用户的角色
        /// </summary>
        /// <param name="UserCode"></param>
        private void RemoveRolesFromUser(string UserCode)
        {
            // This repeats the caller's check, so the delete does not run with an empty key.
            if (string.IsNullOrEmpty(UserCode)) 
            { 
                return; 
            }
            string sqlstr = "delete from UsersInRoles where UserCode = @UserCode";
            Database database = DatabaseFactory.CreateDatabase();
            SqlCommand dbCommand = database.GetSqlStringCommand(sqlstr);
            database.AddInParameter(dbCommand, "@UserCode", SqlDbType.VarChar, UserCode);
            database.ExecuteNonQuery(dbCommand);
        }


        #endregion
        
    }
}
