using System;
using System.Data;
using System.Data.SqlClient;

namespace Nodes.Asset.DataAccess
{
    /// <summary>
    /// A Database class with some addtional functions.
    /// </summary>
    public class Database
    {
        /// <summary>
        /// Read once when the class is first used, so the settings file is loaded one time per
        /// process and later edits to it take effect only after a restart. If the file is missing
        /// or malformed, the type initializer fails and every later use of the class throws.
        /// </summary>
        public static string ConnectionString = Nodes.Asset.DataAccess.ReadConfig.GetConnectionString();

		private Database()
		{
		}
		
		
		/// <summary>
		/// Class that only initialize the singleton instance when required 
		/// </summary>
		private class SingleTonCreator
		{
			/// <summary>
			/// An explicit static constructor stops the runtime from running the field initializer
			/// early, so the instance is built only on first access to Instance.
			/// </summary>
			static SingleTonCreator()
			{}
			
			
			/// <summary>
			/// The runtime runs this initializer once per process under its own lock, which gives a
			/// single instance without explicit locking.
			/// </summary>
			internal static readonly Database instance = new Database();
		}
        /// <summary>
        /// Gets the single shared database object.
        /// </summary>
		public static Database Instance
		{
			get
			{
				return SingleTonCreator.instance;
			}
		}


        /// <summary>
        /// Creates a <see cref="SqlCommand" /> for a SQL statement.
        /// </summary>
        /// <returns>The <see cref="SqlCommand" /> for the SQL statement.</returns>
        public SqlCommand GetSqlStringCommand(string query)
        {
            return CreateCommandByCommandType(CommandType.Text, query);
        }

        /// <summary>
        /// Creates a <see cref="SqlCommand" /> for a stored procedure.
        /// </summary>
        /// <param name="storedProcedureName">Name of the stored procedure.</param>
        /// <returns>The <see cref="SqlCommand" /> for the stored procedure.</returns>
        public SqlCommand GetStoredProcCommand(string storedProcedureName)
        {
            return CreateCommandByCommandType(CommandType.StoredProcedure, storedProcedureName);
        }

        private SqlCommand CreateCommandByCommandType(CommandType commandType, string commandText)
        {
            SqlCommand command = new SqlCommand();
            command.CommandType = commandType;
            command.CommandText = commandText;

            return command;
        }

        /// <summary>
        /// Returns the correct parameter name to use with the database.
        /// </summary>
        /// <param name="name">Parameter name to be formatted.</param>
        /// <returns>The correctly formatted parameter name.</returns>
        public virtual string BuildParameterName(string name)
        {
            return name;
        }

        /// <summary>
        /// Configures the command's connection.
        /// </summary>
        /// <param name="command">Command to prepare.</param>
        /// <param name="connection">Connection to use.</param>
        protected static void PrepareCommand(SqlCommand command, SqlConnection connection)
        {
            if (command == null) throw new ArgumentNullException("command");
            if (connection == null) throw new ArgumentNullException("connection");

            command.Connection = connection;
        }

        /// <summary>
        /// Executes a SQL statement against the database.
        /// This function returns the amount of records affected.
        /// </summary>
        /// <param name="command">SqlCommand object for the SQL statement.</param>
        /// <returns>The number of rows affected by the query.</returns>
        private int DoExecuteNonQuery(SqlCommand command)
        {
            try
            {
                return command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                // This closes the connection that ExecuteNonQuery(SqlCommand) opened for this command.
                if (command.Connection.State == ConnectionState.Open)
                {
                    command.Connection.Close();
                }
            }
        }

        /// <summary>
        /// Executes a SQL statement against the database.
        /// This function returns the amount of records affected.
        /// It is used when we want to maintain the database transaction.
        /// </summary>
        /// <param name="command">SqlCommand object for the SQL statement.</param>
        /// <returns>The number of rows affected by the query.</returns>
        private int DoExecuteNonQuery_trn(SqlCommand command)
        {
            // Unlike DoExecuteNonQuery, this leaves the connection open so the caller can run
            // several commands on it, for example inside one transaction, and close it afterwards.
            try
            {
                return command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

		
        /// <summary>
        /// Populates a <see cref="DataSet" /> from the <see cref="SqlCommand" /> object.
        /// </summary>
        /// <param name="command"><see cref="SqlCommand" /> object for the SQL statement.</param>
		/// <param name="dataSet"><see cref="DataSet" /> to be filled with data.</param>
        /// <param name="tableNames">Names of the tables to create in the <see cref="DataSet" />.</param>
		private void DoLoadDataSet(SqlCommand command, DataSet dataSet, string[] tableNames)
		{
			using (SqlDataAdapter dataAdapter = GetDataAdapter())
			{
				dataAdapter.SelectCommand = command;

				try
				{
					// The adapter names its result tables Table, Table1, Table2 and so on. For
					// tableNames { "A", "B" }, the mappings are Table to A and Table1 to B. Result
					// sets beyond the names given keep their default names.
					string systemCreatedTableNameRoot = "Table";
					for (int i = 0; i < tableNames.Length; i++)
					{
						string systemCreatedTableName = (i == 0) ? systemCreatedTableNameRoot : systemCreatedTableNameRoot + i;
						dataAdapter.TableMappings.Add(systemCreatedTableName, tableNames[i]);
					}
					// Fill opens a closed connection itself and closes it again afterwards, so the
					// load methods do not need to call OpenConnection.
					dataAdapter.Fill(dataSet);
				}
				catch (Exception ex)
				{
					throw;
				}
            
			}
		}

        /// <summary>
        /// Populates a datatable from the <see cref="SqlCommand" /> object
        /// </summary>
        /// <param name="command"><see cref="SqlCommand" /> object for the SQL statement.</param>
        /// <param name="dataTable"><see cref="DataTable" /> to be filled with data.</param>
        private void DoLoadDataTable(SqlCommand command, DataTable dataTable)
        {
            using (SqlDataAdapter dataAdapter = GetDataAdapter())
            {
                dataAdapter.SelectCommand = command;

                try
                {
                    dataAdapter.Fill(dataTable);
                }
                catch (Exception ex)
                {
                    throw;
                }
            }
        }

		
        /// <summary>
        /// Executes the <see cref="SqlCommand" /> and returns the first column of the first row in the first result set returned by the query. Additional columns or rows are ignored.
        /// </summary>
        /// <param name="command"><see cref="SqlCommand" /> to execute.</param>
        /// <returns>The first column of the first row in the first result set.</returns>
        private T DoExecuteScalar<T>(SqlCommand command)
        {
            try
            {
                object result = command.ExecuteScalar();

				// A null result means no rows came back, and DBNull.Value means the first cell was
				// SQL NULL. Both give default(T), so a value type such as int returns 0 and cannot
				// be told apart from a real 0.
				if (result is T)
				{
					return (T)result;
				}
				else if (result == DBNull.Value || result == null)
				{
					return default(T);
				}
				else
				{
					// There is no conversion here, so a value of another type fails rather than
					// being converted. For example, a bigint count read as int throws.
					throw new Exception("Object returned was of the wrong type.");
				}
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Executes the <see cref="SqlCommand" />, and builds a <see cref="SqlDataReader" />.
        /// </summary>
        /// <param name="command"><see cref="SqlCommand" /> to execute.</param>
        /// <param name="cmdBehavior">One of the <see cref="SqlDataReader" /> values that specifies the behavior of the database when returning a <see cref="SqlDataReader" /> object.</param>
        /// <returns>The <see cref="SqlDataReader" /> for the <see cref="SqlCommand" />.</returns>
        private SqlDataReader DoExecuteReader(SqlCommand command, CommandBehavior cmdBehavior)
        {
            try
            {
                return command.ExecuteReader(cmdBehavior);
            }
            catch (Exception ex)
            {
                throw;
            }
        }


        
       

        /// <summary>
        /// Gets an adapter for the database.
        /// </summary>
        /// <returns><see cref="SqlDataAdapter" /> to use for updating data.</returns>
        public SqlDataAdapter GetDataAdapter()
        {
            return new SqlDataAdapter();
        }


        /// <summary>
        /// Create a database connection and Open it.
        /// </summary>
        public SqlConnection OpenConnection()
        {
            SqlConnection sqlConnection = null;
            try
            {
                sqlConnection = this.CreateConnection();
                // CreateConnection gives a new, closed connection, which is opened here.
                if (sqlConnection.State == System.Data.ConnectionState.Closed)
                {
                    sqlConnection.Open();
                }
            }
            catch
            {
                // The catch is also reached when CreateConnection throws, for example on a
                // malformed connection string. Here the connection is still null, hence the check.
                if (sqlConnection != null)
                {
                    sqlConnection.Close();
                }
                throw;
            }

            return sqlConnection;
        }

        /// <summary>
        /// Create a database connection
        /// </summary>
        public SqlConnection CreateConnection()
        {
            // Each call gets a new connection, which its caller closes or disposes; SqlClient's
            // pool reuses the physical connections underneath.
            return new SqlConnection(ConnectionString);
        }
		
		
        /// <summary>
        /// Adds an 'in' parameter to a SQL statement.
        /// </summary>
        /// <param name="command"><see cref="SqlCommand" /> that represents the SQL statement.</param>
        /// <param name="name">Name of the parameter as specified in the statement.</param>
        /// <param name="dbType">Data type of the value to be added.</param>
        /// <param name="value">Value to assign to the parameter</param>
        public void AddInParameter(SqlCommand command, string name, SqlDbType dbType, object value)
        {
            SqlParameter parameter = new SqlParameter(name, dbType);
            parameter.Direction = ParameterDirection.Input;

            // ADO.NET does not send a parameter whose Value is null, so null is mapped to
            // DBNull.Value to send SQL NULL, as SetParameterValue does.
            parameter.Value = (value == null) ? DBNull.Value : value;

            command.Parameters.Add(parameter);
        }

        /// <summary>
        /// Adds an 'in' parameter (without a value) to a SQL statement.
        /// </summary>
        /// <param name="command"><see cref="SqlCommand" /> that represents the SQL statement.</param>
        /// <param name="name">Name of the parameter as specified in the statement.</param>
        /// <param name="dbType">Data type of the value to be added.</param>
        public void AddInParameter(SqlCommand command, string name, SqlDbType dbType)
        {
            SqlParameter parameter = new SqlParameter(name, dbType);
            parameter.Direction = ParameterDirection.Input;
            command.Parameters.Add(parameter);
        }

        /// <summary>
        /// Adds an 'out' parameter (without a value) to a SQL statement.
        /// </summary>
        /// <param name="command"><see cref="SqlCommand" /> that represents the SQL statement.</param>
        /// <param name="name">Name of the parameter as specified in the statement.</param>
        /// <param name="dbType">Data type of the value to be added.</param>
        /// <param name="size">Size of string</param>
        public void AddOutParameter(SqlCommand command, string name, SqlDbType dbType, int size)
        {
            SqlParameter parameter = new SqlParameter(name, dbType);
            parameter.Direction = ParameterDirection.Output;
            // Size is required for variable-length output types such as nvarchar. A size that is
            // too small truncates the returned value.
            parameter.Size = size;

            command.Parameters.Add(parameter);
        }

        /// <summary>
        /// Retrieves the value of the specified parameter from the <see cref="SqlCommand" />.
        /// </summary>
        /// <param name="command"><see cref="SqlCommand" /> to be searched for the parameter.</param>
        /// <param name="name">Name of the parameter to retrieve.</param>
        /// <returns>Value of the parameter.</returns>
        public virtual object GetParameterValue(SqlCommand command, string name)
        {
            // BuildParameterName returns the name unchanged, so the name must match the one given
            // when the parameter was added, including any "@" prefix.
            return command.Parameters[BuildParameterName(name)].Value;
        }

        /// <summary>
        /// Sets the current value of the parameter.
        /// </summary>
        /// <param name="command"><see cref="SqlCommand" /> to be searched for the parameter.</param>
        /// <param name="parameterName">Name of the parameter.</param>
		/// <param name="value">Value to assign to the parameter.</param>
        public virtual void SetParameterValue(SqlCommand command, string parameterName, object value)
        {
            // ADO.NET does not send a parameter whose Value is null, so null is mapped to
            // DBNull.Value to send SQL NULL.
            command.Parameters[BuildParameterName(parameterName)].Value = (value == null) ? DBNull.Value : value;
        }

        /// <summary>
        /// Executes a SQL statement against the database.
        /// </summary>
        /// <param name="command"><see cref="SqlCommand" /> object for the SQL statement.</param>
        /// <returns>The number of rows affected by the query.</returns>
        public int ExecuteNonQuery(SqlCommand command)
        {
            // This opens a connection for the command, and DoExecuteNonQuery closes it when the command
            // finishes, whether it succeeds or fails.
            SqlConnection conn = this.OpenConnection();
            PrepareCommand(command, conn);
            return DoExecuteNonQuery(command);
        }


        /// <summary>
        /// Executes a SQL statement against the database.
        /// </summary>
        /// <param name="command"><see cref="SqlCommand" /> object for the SQL statement.</param>
        /// <param name="connection"><see cref="SqlConnection" /> to use for the execution.</param>
        /// <returns>The number of rows affected by the query.</returns>
        public int ExecuteNonQuery(SqlConnection connection, SqlCommand command)
        {
            // The caller owns the connection. It must already be open and is left open afterwards.
            PrepareCommand(command, connection);
            return DoExecuteNonQuery_trn(command);
        }

		
		/// <summary>
		/// Populates a <see cref="DataSet" /> using the <see cref="SqlCommand" />.
		/// </summary>
		/// <param name="command"><see cref="SqlCommand" /> using for looking up the data.</param>
		/// <param name="dataSet"><see cref="DataSet" /> to be filled with data.</param>
		/// <param name="tableName">Name of the table to create in the <see cref="DataSet" />.</param>
        public virtual void LoadDataSet(SqlCommand command, DataSet dataSet, string tableName)
        {
            this.LoadDataSet(command, dataSet, new string[] { tableName });
        }

        /// <summary>
        /// Populates a <see cref="DataSet" /> using the <see cref="SqlCommand" />.
        /// </summary>
        /// <param name="command"><see cref="SqlCommand" /> using for looking up the data.</param>
		/// <param name="dataSet"><see cref="DataSet" /> to be filled with data.</param>
		/// <param name="tableNames">Names of the tables to create in the <see cref="DataSet" />.</param>
        public virtual void LoadDataSet(SqlCommand command, DataSet dataSet, string[] tableNames)
        {
            // Disposing here disposes only this call's own connection from CreateConnection.
            using (SqlConnection connection = this.CreateConnection())
            {
                PrepareCommand(command, connection);
                DoLoadDataSet(command, dataSet, tableNames);
            }
        }

        /// <summary>
        /// Populates a <see cref="DataTable" /> using the <see cref="SqlCommand" />.
        /// </summary>
        /// <param name="command"><see cref="SqlCommand" /> using for looking up the data.</param>
		/// <param name="dataTable"><see cref="DataTable" /> to be filled with data.</param>
        public virtual void LoadDataTable(SqlCommand command, DataTable dataTable)
        {
            using (SqlConnection connection = this.CreateConnection())
            {
                PrepareCommand(command, connection);
                DoLoadDataTable(command, dataTable);
            }
        }

        /// <summary>
        /// Executes the <see cref="SqlCommand" />.
        /// </summary>
        /// <param name="command"><see cref="SqlCommand" /> to execute.</param>
        /// <returns>The first column of the first row in the result set.</returns>
        public virtual T ExecuteScalar<T>(SqlCommand command)
        {
            // The using block closes this call's connection after the scalar has been read.
            using (SqlConnection connection = this.OpenConnection())
            {
                PrepareCommand(command, connection);
                return DoExecuteScalar<T>(command);
            }
        }

        /// <summary>
        /// Executes the <see cref="SqlCommand" />.
        /// </summary>
        /// <param name="command"><see cref="SqlCommand" /> to execute.</param>
        /// <returns>The first column of the first row in the result set.</returns>
        public virtual object ExecuteScalar(SqlCommand command)
        {
            using (SqlConnection connection = this.OpenConnection())
            {
                PrepareCommand(command, connection);
                return DoExecuteScalar<object>(command);
            }
        }
		
        /// <summary>
        /// Executes the <see cref="SqlCommand" />, and builds a <see cref="SqlDataReader" />.
        /// </summary>
        /// <param name="command"><see cref="SqlCommand" /> to execute.</param>
        /// <returns>The <see cref="SqlDataReader" /> for the <see cref="SqlCommand" />.</returns>
        public virtual SqlDataReader ExecuteReader(SqlCommand command)
        {
            SqlConnection connection = this.OpenConnection();
            PrepareCommand(command, connection);
            try
            {
                // CloseConnection ties the connection's lifetime to the reader. The caller must
                // dispose the reader to release its connection.
                return DoExecuteReader(command, CommandBehavior.CloseConnection);
            }
            catch
            {
                // If ExecuteReader throws, no reader exists to close the connection, so it is
                // closed here.
                connection.Close();
                throw;
            }
        }
    }
}
