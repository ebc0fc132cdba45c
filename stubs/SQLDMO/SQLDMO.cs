// Stand-in for the SQL-DMO library (namespace SQLDMO): only the members this program calls,
// written from those calls. It talks to the server through System.Data.SqlClient: processes are
// listed with "exec sp_who" and ended with "kill N".
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace SQLDMO
{
    public interface _SQLServer
    {
        void Connect(object ServerName, object Login, object Password);
        QueryResults EnumProcesses(object Who);
        void KillProcess(int lProcessID);
    }

    /// <summary>
    /// A result set; rows and columns are numbered from 1.
    /// </summary>
    public interface QueryResults
    {
        int Rows { get; }
        int Columns { get; }
        string get_ColumnName(int Column);
        int GetColumnLong(int Row, int Column);
        string GetColumnString(int Row, int Column);
    }

    /// <summary>
    /// A server connection (SQL Server login, database master) that stays open for later calls.
    /// </summary>
    public class SQLServerClass : _SQLServer
    {
        private SqlConnection connection;

        public void Connect(object ServerName, object Login, object Password)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = Convert.ToString(ServerName);
            builder.InitialCatalog = "master";
            builder.UserID = Convert.ToString(Login);
            builder.Password = Convert.ToString(Password);
            builder.Pooling = false;
            SqlConnection opened = new SqlConnection(builder.ConnectionString);
            opened.Open();
            if (this.connection != null)
            {
                this.connection.Dispose();
            }
            this.connection = opened;
        }

        /// <summary>
        /// The result of sp_who (spid, ecid, status, loginame, hostname, blk, dbname, cmd, ...):
        /// all processes when Who is -1, otherwise sp_who's argument (a login name or a spid).
        /// </summary>
        public QueryResults EnumProcesses(object Who)
        {
            SqlCommand command = new SqlCommand("exec sp_who", this.Open());
            if (!(Who is int && (int)Who == -1))
            {
                command.CommandText = "exec sp_who @who";
                command.Parameters.AddWithValue("@who", Convert.ToString(Who));
            }
            using (SqlDataReader reader = command.ExecuteReader())
            {
                return new ResultSet(reader);
            }
        }

        public void KillProcess(int lProcessID)
        {
            SqlCommand command = new SqlCommand("kill " + lProcessID, this.Open());
            command.ExecuteNonQuery();
        }

        private SqlConnection Open()
        {
            if (this.connection == null)
            {
                throw new InvalidOperationException("Not connected: call Connect first.");
            }
            return this.connection;
        }
    }

    internal class ResultSet : QueryResults
    {
        private List<string> names = new List<string>();
        private List<object[]> rows = new List<object[]>();

        internal ResultSet(IDataReader reader)
        {
            for (int i = 0; i < reader.FieldCount; i++)
            {
                this.names.Add(reader.GetName(i));
            }
            while (reader.Read())
            {
                object[] values = new object[reader.FieldCount];
                reader.GetValues(values);
                this.rows.Add(values);
            }
        }

        public int Rows
        {
            get { return this.rows.Count; }
        }

        public int Columns
        {
            get { return this.names.Count; }
        }

        public string get_ColumnName(int Column)
        {
            return this.names[Column - 1];
        }

        public int GetColumnLong(int Row, int Column)
        {
            object value = this.rows[Row - 1][Column - 1];
            return value == DBNull.Value ? 0 : Convert.ToInt32(value);
        }

        /// <summary>
        /// The value as text; NULL gives "".
        /// </summary>
        public string GetColumnString(int Row, int Column)
        {
            object value = this.rows[Row - 1][Column - 1];
            return value == DBNull.Value ? "" : Convert.ToString(value);
        }
    }
}
