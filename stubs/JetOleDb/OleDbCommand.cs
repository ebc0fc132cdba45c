// Stand-in for the Jet OLE DB provider as reached through System.Data.OleDb (see
// OleDbConnection.cs): the command, its parameters, the data adapter, the exception and the schema
// GUIDs that this program uses, written from those uses.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    /// <summary>
    /// A query on a sheet: "Select * From [Sheet1$]", optionally with "Where column='text'" or
    /// "Where column=?" (the value of the first parameter). Text compares without regard to case.
    /// </summary>
    public class OleDbCommand
    {
        /// <summary>
        /// Only "select * from [sheet]" with at most one equality test passes this pattern; any
        /// other statement, such as a column list, a join, ORDER BY or a second condition, ends in
        /// an OleDbException here, where the Jet provider runs such SQL.
        /// </summary>
        private static readonly Regex Query = new Regex(
            @"^\s*select\s+\*\s+from\s+\[(?<table>[^\]]+)\]" +
            @"(\s+where\s+(\[(?<column>[^\]]+)\]|(?<column>[^\s=\[\]]+))\s*=\s*('(?<text>([^']|'')*)'|(?<param>\?)))?\s*;?\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private string commandText = "";
        private OleDbConnection connection;
        private OleDbParameterCollection parameters = new OleDbParameterCollection();

        public OleDbCommand()
        {
        }

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            this.CommandText = cmdText;
            this.connection = connection;
        }

        public string CommandText
        {
            get { return this.commandText; }
            set { this.commandText = value == null ? "" : value; }
        }

        public OleDbConnection Connection
        {
            get { return this.connection; }
            set { this.connection = value; }
        }

        public OleDbParameterCollection Parameters
        {
            get { return this.parameters; }
        }

        /// <summary>
        /// Runs the query on the open connection and returns the matching rows.
        /// </summary>
        internal DataTable Select()
        {
            if (this.connection == null)
            {
                throw new InvalidOperationException("The command has no connection.");
            }
            Match match = Query.Match(this.commandText);
            if (!match.Success)
            {
                throw new OleDbException("Syntax error in query: " + this.commandText);
            }
            DataTable table = this.connection.ReadSheet(match.Groups["table"].Value);
            if (!match.Groups["column"].Success)
            {
                return table;
            }
            string column = match.Groups["column"].Value.Trim();
            if (!table.Columns.Contains(column))
            {
                throw new OleDbException("No value given for one or more required parameters.");
            }
            string value;
            if (match.Groups["param"].Success)
            {
                if (this.parameters.Count == 0)
                {
                    throw new OleDbException("No value given for one or more required parameters.");
                }
                // Only the first parameter is used, however many were added; the provider fills
                // each ? from the parameters in order.
                value = Convert.ToString(this.parameters[0].Value);
            }
            else
            {
                value = match.Groups["text"].Value.Replace("''", "'");
            }
            DataTable result = table.Clone();
            foreach (DataRow row in table.Rows)
            {
                if (row[column] != DBNull.Value
                    && string.Equals(Convert.ToString(row[column]), value, StringComparison.OrdinalIgnoreCase))
                {
                    result.ImportRow(row);
                }
            }
            return result;
        }
    }

    public class OleDbParameter
    {
        private string parameterName;
        private object value;

        public OleDbParameter(string name, object value)
        {
            this.parameterName = name;
            this.value = value;
        }

        public string ParameterName
        {
            get { return this.parameterName; }
            set { this.parameterName = value; }
        }

        public object Value
        {
            get { return this.value; }
            set { this.value = value; }
        }
    }

    /// <summary>
    /// Parameters are positional: their names are not used.
    /// </summary>
    public class OleDbParameterCollection
    {
        private List<OleDbParameter> items = new List<OleDbParameter>();

        public int Count
        {
            get { return this.items.Count; }
        }

        public OleDbParameter this[int index]
        {
            get { return this.items[index]; }
        }

        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            OleDbParameter parameter = new OleDbParameter(parameterName, value);
            this.items.Add(parameter);
            return parameter;
        }

        public void Clear()
        {
            this.items.Clear();
        }
    }

    /// <summary>
    /// Fills tables from SelectCommand. The connection is opened for the fill and closed again when
    /// it was closed. A table that already exists gets the rows added, and any columns it lacks.
    /// </summary>
    public class OleDbDataAdapter
    {
        private OleDbCommand selectCommand;

        public OleDbDataAdapter()
        {
        }

        public OleDbCommand SelectCommand
        {
            get { return this.selectCommand; }
            set { this.selectCommand = value; }
        }

        public int Fill(DataTable dataTable)
        {
            DataTable source = this.Select();
            foreach (DataColumn column in source.Columns)
            {
                if (!dataTable.Columns.Contains(column.ColumnName))
                {
                    dataTable.Columns.Add(column.ColumnName, column.DataType);
                }
            }
            dataTable.BeginLoadData();
            foreach (DataRow row in source.Rows)
            {
                DataRow target = dataTable.NewRow();
                foreach (DataColumn column in source.Columns)
                {
                    target[column.ColumnName] = row[column];
                }
                dataTable.Rows.Add(target);
            }
            dataTable.EndLoadData();
            return source.Rows.Count;
        }

        public int Fill(DataSet dataSet, string srcTable)
        {
            DataTable table = dataSet.Tables[srcTable];
            if (table == null)
            {
                table = dataSet.Tables.Add(srcTable);
            }
            return this.Fill(table);
        }

        private DataTable Select()
        {
            if (this.selectCommand == null)
            {
                throw new InvalidOperationException("The SelectCommand property has not been initialized before calling 'Fill'.");
            }
            OleDbConnection connection = this.selectCommand.Connection;
            if (connection == null || connection.State == ConnectionState.Open)
            {
                return this.selectCommand.Select();
            }
            connection.Open();
            try
            {
                return this.selectCommand.Select();
            }
            finally
            {
                connection.Close();
            }
        }
    }

    public class OleDbException : DbException
    {
        internal OleDbException(string message)
            : base(message)
        {
        }
    }

    public sealed class OleDbSchemaGuid
    {
        /// <summary>DBSCHEMA_TABLES.</summary>
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");

        private OleDbSchemaGuid()
        {
        }
    }
}
