using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;

namespace Nodes.Asset.SqliteHelper
{
    /// <summary>
    /// Sqlite database
    /// </summary>
    public class SQLiteDatabase
    {
        /// <summary>
        ///系统路径
        /// </summary>
        public static string AppPath = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// 定义数据库文件
        /// </summary>
        public static string dbFile = AppPath + Path.DirectorySeparatorChar + "asset.db3";

        /// <summary>
        /// 数据库链接字符串
        /// </summary>
        public static string ConnectionString = "Data Source=" + dbFile + ";Version=3;";

        private SQLiteDatabase()
        {
        }

        /// <summary>
        /// Every caller shares this one object; each operation still opens its own connection, so
        /// no connection state is kept here.
        /// </summary>
        public static SQLiteDatabase Instance
        {
            get
            {
                return SingleTonCreator.instance;
            }
        }

        #region Public
        /// <summary>
        /// 初始化创建数据库
        /// </summary>
        public void InitDatabase()
        {
            if (!File.Exists(dbFile))
            {
                SQLiteConnection.CreateFile(dbFile);
            }
        }
        #region SQLiteCommand
        /// <summary>
        /// The command has no connection yet; the Execute and Load methods attach one, so the same
        /// command can be passed to several calls.
        /// </summary>
        public SQLiteCommand GetSqlStringCommand(string commandText)
        {
            SQLiteCommand command = new SQLiteCommand();
            command.CommandText = commandText;
            return command;
        }
        #endregion
        #region BuildParameterName
        /// <summary>
        /// Returns the name unchanged, so SetParameterValue must be given exactly the name used in
        /// AddInParameter.
        /// </summary>
        public virtual string BuildParameterName(string name)
        {
            return name;
        }
        #endregion

        #region Prepare DbCommand object
        protected static void PrepareCommand(SQLiteCommand command, SQLiteConnection connection)
        {
            if (command == null)
                throw new ArgumentNullException("command");

            if (connection == null)
                throw new ArgumentNullException("connection");


            // Overwrites any earlier connection on each call, which is what lets one command run
            // again on a fresh connection.
            command.Connection = connection;
        }

        #endregion

        #region DoExecuteNonQuery()
        /// <summary>
        /// Private helper method to execute a DbCommand that doesn't return any results, 
        /// i.e. INSERT, UPDATE, DELETE.
        /// </summary>
        /// <param name="command">Command to execute</param>
        /// <returns>Value returned from the database</returns>
        private int DoExecuteNonQuery(SQLiteCommand command)
        {
            try
            {
                // Execute the command and return the number of rows affected.
                return command.ExecuteNonQuery();
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region DoLoadDataTable
        private void DoLoadDataTable(SQLiteCommand command, DataTable dataTable)
        {
            using (SQLiteDataAdapter dataAdapter = GetDataAdapter())
            {
                dataAdapter.SelectCommand = command;
                try
                {
                    // get the dataset using default schema values
                    dataAdapter.Fill(dataTable);
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        #endregion

        #region DoExecuteScalar
        private T DoExecuteScalar<T>(SQLiteCommand command)
        {
            try
            {
                // Execute the command and get the value returned
                object ret = command.ExecuteScalar();

                // If the table doesn't have a value of the required type, throw an exception.
                if (ret is T) return (T)ret;

                // No conversion is tried: System.Data.SQLite returns integers as Int64, so asking
                // for int on a COUNT result throws here.
                if (ret != DBNull.Value && ret != null)
                    throw new Exception("Object returned was of the wrong type.");


                // else return the default value of the type.
                return default(T);
            }
            catch (Exception)
            {
                throw;
            }
        }

        private object DoExecuteScalar(SQLiteCommand command)
        {
            try
            {
                // Execute the command and get the value returned
                return command.ExecuteScalar();
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region DoExecuteReader
        /// <summary>
        /// Private helper method to execute a DbCommand that returns a resultset,
        /// </summary>
        /// <param name="command">Command to execute</param>
        /// <param name="cmdBehavior">Execute Command Behavior</param>
        /// <returns>Value returned from the database</returns>
        private SQLiteDataReader DoExecuteReader(SQLiteCommand command, CommandBehavior cmdBehavior)
        {
            try
            {
                return command.ExecuteReader(cmdBehavior);
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region GetDataAdapter
        /// <summary>
        /// 取得当前数据库的DataAdapter
        /// </summary>
        public SQLiteDataAdapter GetDataAdapter()
        {
            return new SQLiteDataAdapter();
        }
        #endregion

        #region OpenConnection
        /// <summary>
        /// Open a database connection.
        /// </summary>
        protected SQLiteConnection OpenConnection()
        {
            // Kept outside the try so the catch can close a connection that was created but failed
            // to open.
            SQLiteConnection connection = null;

            try
            {
                connection = CreateConnection();
                connection.Open();
                return connection;
            }
            catch
            {
                if (connection != null)
                    connection.Close();

                throw;
            }
        }
        #endregion

        #region Create Connection
        public SQLiteConnection CreateConnection()
        {
            SQLiteConnection connection = new SQLiteConnection();
            connection.ConnectionString = ConnectionString;//连接字符
            return connection;

        }
        #endregion

        #region InParameter
        public void AddInParameter(SQLiteCommand command, string name, object value)
        {
            // A null value is stored as null; only SetParameterValue maps null to DBNull.Value.
            SQLiteParameter parameter = new SQLiteParameter(name);
            parameter.Value = value;
            command.Parameters.Add(parameter);
        }
        /// <summary>
        /// Adds the parameter with no value, to be filled later through SetParameterValue.
        /// </summary>
        public void AddInParameter(SQLiteCommand command, string name)
        {
            SQLiteParameter parameter = new SQLiteParameter(name);
            command.Parameters.Add(parameter);
        }
        #endregion

        #region SetParameterValue
        /// <summary>
        /// Set parameter value.
        /// </summary>
        public virtual void SetParameterValue(SQLiteCommand command, string parameterName, object value)
        {
            // The indexer throws if no parameter with this name was added first.
            command.Parameters[BuildParameterName(parameterName)].Value = value ?? DBNull.Value;
        }

        #endregion

        #region ExecuteNonQuery
        /// <summary>
        /// Executes a SQL statement against the SQLiteConnection and returns the number of rows affected.
        /// </summary>
        /// <param name="command">Command to execute</param>
        public int ExecuteNonQuery(SQLiteCommand command)
        {
            // The connection is disposed as soon as the row count is returned, so each call uses a
            // new connection.
            using (SQLiteConnection connection = OpenConnection())
            {
                PrepareCommand(command, connection);
                return DoExecuteNonQuery(command);
            }
        }

        #endregion

        #region LoadDataTable
        /// <summary>
        /// Executes the specified query and returns the result in a DataTable.  If any schema information is available for the object
        /// specified in dataTable, AND the object is structured correctly, it will be copied to the resultant dataset.
        /// </summary>
        /// <param name="command">Command to execute</param>
        /// <param name="dataTable">dataTable to fill.</param>
        public virtual void LoadDataTable(SQLiteCommand command, DataTable dataTable)
        {
            // The connection is left closed; the data adapter's Fill opens it and closes it again
            // when it is done.
            using (SQLiteConnection connection = CreateConnection())
            {
                PrepareCommand(command, connection);
                DoLoadDataTable(command, dataTable);
            }
        }
        #endregion

        #region ExecuteScalar
        /// <summary>
        /// Executes a SQL statement against the connection and returns the first column of 
        /// the first row in the resultset.  Note that if the return value is DBNull.Value, 
        /// default(T) is returned, otherwise the value is cast to the type provided.
        /// </summary>
        /// <typeparam name="T">Return type</typeparam>
        /// <param name="command">Command to execute</param>
        public virtual T ExecuteScalar<T>(SQLiteCommand command)
        {
            using (SQLiteConnection connection = OpenConnection())
            {
                PrepareCommand(command, connection);
                return DoExecuteScalar<T>(command);
            }
        }

        /// <summary>
        /// Executes a SQL statement against the connection and returns the first column of 
        /// the first row in the resultset.
        /// </summary>
        /// <param name="command">Command to execute</param>
        public virtual object ExecuteScalar(SQLiteCommand command)
        {
            using (SQLiteConnection connection = OpenConnection())
            {
                PrepareCommand(command, connection);
                return DoExecuteScalar(command);
            }
        }
        #endregion

        #region ExecuteReader
        /// <summary>
        /// Executes a SQL statement against the SQLiteConnection and returns a SQLiteDataReader.
        /// </summary>
        /// <param name="command">Command to execute</param>
        public virtual SQLiteDataReader ExecuteReader(SQLiteCommand command)
        {
            // The connection stays open after return; the reader owns it.
            SQLiteConnection connection = OpenConnection();
            PrepareCommand(command, connection);

            try
            {
                // CloseConnection ties the connection to the reader, so the caller must close or
                // dispose the reader to release the connection.
                return DoExecuteReader(command, System.Data.CommandBehavior.CloseConnection);
            }
            catch
            {
                // No reader exists when ExecuteReader throws, so the connection has to be closed
                // here.
                connection.Close();
                throw;
            }
        }
        #endregion
        #endregion
        /// <summary>
        /// Single Pattern
        /// </summary>
        class SingleTonCreator
        {
            /// <summary>
            /// An explicit static constructor keeps the field from being initialised before the
            /// nested class is first used, so the instance is built on first access to Instance.
            /// </summary>
            static SingleTonCreator() { }

            /// <summary>
            /// The CLR runs this initialiser once, thread-safely, without a lock here.
            /// </summary>
            internal static readonly SQLiteDatabase instance = new SQLiteDatabase();
        }
    }
}
