// Stand-in for the Jet OLE DB provider (Microsoft.Jet.OLEDB.4.0) as reached through
// System.Data.OleDb, which Mono does not implement: only the members this program calls, written
// from those calls. It reads the sheets of an .xls file through NPOI. It is compiled into the
// program's own build, where these types take the place of the framework's (warning CS0436).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace System.Data.OleDb
{
    /// <summary>
    /// A connection to an Excel 97-2003 workbook:
    /// Provider=Microsoft.Jet.OLEDB.4.0;Data Source=file.xls;Extended Properties='Excel 8.0;HDR=No'.
    /// HDR=Yes (the default) takes each sheet's first row as the column names; HDR=No names the
    /// columns F1..Fn and returns the first row as data. Each sheet is a table named "Sheet$".
    /// </summary>
    public class OleDbConnection : IDisposable
    {
        private string connectionString = "";
        private ConnectionState state = ConnectionState.Closed;
        private HSSFWorkbook workbook;
        private bool header = true;

        public OleDbConnection()
        {
        }

        public OleDbConnection(string connectionString)
        {
            this.ConnectionString = connectionString;
        }

        public string ConnectionString
        {
            get { return this.connectionString; }
            set { this.connectionString = value == null ? "" : value; }
        }

        public ConnectionState State
        {
            get { return this.state; }
        }

        /// <summary>
        /// Reads the workbook named by Data Source.
        /// </summary>
        public void Open()
        {
            if (this.state == ConnectionState.Open)
            {
                throw new InvalidOperationException("The connection is already open.");
            }
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = this.connectionString;
            string provider = builder.ContainsKey("Provider") ? Convert.ToString(builder["Provider"]).Trim() : "";
            if (!string.Equals(provider, "Microsoft.Jet.OLEDB.4.0", StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException("The '" + provider + "' provider is not registered on the local machine.");
            }
            string file = builder.ContainsKey("Data Source") ? Convert.ToString(builder["Data Source"]).Trim() : "";
            bool hdr = true;
            if (builder.ContainsKey("Extended Properties"))
            {
                foreach (string part in Convert.ToString(builder["Extended Properties"]).Split(';'))
                {
                    string[] pair = part.Split('=');
                    if (pair.Length == 2 && pair[0].Trim().Equals("HDR", StringComparison.OrdinalIgnoreCase))
                    {
                        hdr = !pair[1].Trim().Equals("No", StringComparison.OrdinalIgnoreCase);
                    }
                }
            }
            if (!File.Exists(file))
            {
                throw new OleDbException("Could not find file '" + file + "'.");
            }
            HSSFWorkbook book;
            try
            {
                using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    book = new HSSFWorkbook(stream);
                }
            }
            catch (Exception)
            {
                throw new OleDbException("External table is not in the expected format.");
            }
            this.workbook = book;
            this.header = hdr;
            this.state = ConnectionState.Open;
        }

        public void Close()
        {
            this.workbook = null;
            this.state = ConnectionState.Closed;
        }

        public void Dispose()
        {
            this.Close();
        }

        /// <summary>
        /// OleDbSchemaGuid.Tables: one row per sheet (TABLE_NAME "Sheet1$", TABLE_TYPE "TABLE"), in
        /// name order. Each non-null restriction (catalog, schema, name, type) must match.
        /// </summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            if (this.state != ConnectionState.Open)
            {
                throw new InvalidOperationException("The connection is not open.");
            }
            // Only the Tables schema is served in this stub; the provider also answers the other
            // OleDbSchemaGuid rowsets, such as Columns, instead of throwing.
            if (schema != OleDbSchemaGuid.Tables)
            {
                throw new ArgumentException("Only OleDbSchemaGuid.Tables is supported.", "schema");
            }
            // The table has just these four columns, while the provider's Tables rowset also
            // carries TABLE_GUID, DESCRIPTION, TABLE_PROPID, DATE_CREATED and DATE_MODIFIED.
            DataTable table = new DataTable("Tables");
            table.Columns.Add("TABLE_CATALOG", typeof(string));
            table.Columns.Add("TABLE_SCHEMA", typeof(string));
            table.Columns.Add("TABLE_NAME", typeof(string));
            table.Columns.Add("TABLE_TYPE", typeof(string));
            List<string> names = new List<string>();
            for (int i = 0; i < this.workbook.NumberOfSheets; i++)
            {
                string name = this.workbook.GetSheetName(i) + "$";
                foreach (char c in name)
                {
                    if (!char.IsLetterOrDigit(c) && c != '_' && c != '$')
                    {
                        name = "'" + name + "'";
                        break;
                    }
                }
                names.Add(name);
            }
            names.Sort(StringComparer.OrdinalIgnoreCase);
            foreach (string name in names)
            {
                object[] values = new object[] { DBNull.Value, DBNull.Value, name, "TABLE" };
                bool match = true;
                for (int k = 0; restrictions != null && k < restrictions.Length && k < values.Length; k++)
                {
                    if (restrictions[k] != null && restrictions[k] != DBNull.Value
                        && !string.Equals(Convert.ToString(restrictions[k]), Convert.ToString(values[k]), StringComparison.OrdinalIgnoreCase))
                    {
                        match = false;
                    }
                }
                if (match)
                {
                    table.Rows.Add(values);
                }
            }
            return table;
        }

        /// <summary>
        /// The whole used area of a sheet ("Sheet1$" or "'My Sheet$'") as a table: numbers as double,
        /// dates as DateTime, true/false as bool when a column holds only that kind of value, text
        /// otherwise; empty cells are DBNull.
        /// </summary>
        internal DataTable ReadSheet(string tableName)
        {
            if (this.state != ConnectionState.Open)
            {
                throw new InvalidOperationException("The connection is not open.");
            }
            string name = tableName.Trim();
            if (name.Length > 1 && name.StartsWith("'") && name.EndsWith("'"))
            {
                name = name.Substring(1, name.Length - 2);
            }
            ISheet sheet = null;
            if (name.EndsWith("$"))
            {
                sheet = this.workbook.GetSheet(name.Substring(0, name.Length - 1));
            }
            if (sheet == null)
            {
                throw new OleDbException("The Microsoft Jet database engine could not find the object '" + tableName + "'.");
            }

            // The cells, row by row, from the sheet's first used row to its last.
            List<ICell[]> rows = new List<ICell[]>();
            int width = 0;
            int first = sheet.PhysicalNumberOfRows == 0 ? 0 : sheet.FirstRowNum;
            for (int r = first; sheet.PhysicalNumberOfRows > 0 && r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                if (row != null && row.LastCellNum > width)
                {
                    width = row.LastCellNum;
                }
            }
            for (int r = first; sheet.PhysicalNumberOfRows > 0 && r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                ICell[] cells = new ICell[width];
                for (int c = 0; row != null && c < width; c++)
                {
                    cells[c] = row.GetCell(c);
                }
                rows.Add(cells);
            }

            DataTable table = new DataTable(tableName);
            int start = 0;
            List<string> used = new List<string>();
            for (int c = 0; c < width; c++)
            {
                string columnName = "F" + (c + 1);
                if (this.header && rows.Count > 0)
                {
                    string text = CellText(rows[0][c]);
                    if (text != "" && !used.Contains(text.ToUpperInvariant()))
                    {
                        columnName = text;
                    }
                }
                used.Add(columnName.ToUpperInvariant());
                table.Columns.Add(columnName, ColumnType(rows, this.header ? 1 : 0, c));
            }
            if (this.header)
            {
                start = 1;
            }
            for (int r = start; r < rows.Count; r++)
            {
                DataRow row = table.NewRow();
                for (int c = 0; c < width; c++)
                {
                    row[c] = CellValue(rows[r][c], table.Columns[c].DataType);
                }
                table.Rows.Add(row);
            }
            return table;
        }

        private static CellType KindOf(ICell cell)
        {
            if (cell == null)
            {
                return CellType.Blank;
            }
            CellType kind = cell.CellType;
            if (kind == CellType.Formula)
            {
                kind = cell.CachedFormulaResultType;
            }
            if (kind == CellType.String && cell.StringCellValue == "")
            {
                kind = CellType.Blank;
            }
            return kind;
        }

        private static bool IsDate(ICell cell)
        {
            try
            {
                return DateUtil.IsCellDateFormatted(cell);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Every data row takes part and any mix of kinds makes the column text: a column holding 3
        /// and "x" gives the strings "3" and "x". Jet instead guesses the type from the first rows
        /// (eight by default) and, without IMEX=1, returns cells of another kind as DBNull.
        /// </summary>
        private static Type ColumnType(List<ICell[]> rows, int start, int column)
        {
            Type type = null;
            for (int r = start; r < rows.Count; r++)
            {
                ICell cell = rows[r][column];
                CellType kind = KindOf(cell);
                Type cellType;
                if (kind == CellType.Blank || kind == CellType.Error)
                {
                    continue;
                }
                else if (kind == CellType.Numeric)
                {
                    cellType = IsDate(cell) ? typeof(DateTime) : typeof(double);
                }
                else if (kind == CellType.Boolean)
                {
                    cellType = typeof(bool);
                }
                else
                {
                    return typeof(string);
                }
                if (type != null && type != cellType)
                {
                    return typeof(string);
                }
                type = cellType;
            }
            return type == null ? typeof(string) : type;
        }

        private static object CellValue(ICell cell, Type type)
        {
            CellType kind = KindOf(cell);
            if (kind == CellType.Blank || kind == CellType.Error)
            {
                return DBNull.Value;
            }
            if (type == typeof(double))
            {
                return cell.NumericCellValue;
            }
            if (type == typeof(DateTime))
            {
                return cell.DateCellValue;
            }
            if (type == typeof(bool))
            {
                return cell.BooleanCellValue;
            }
            return CellText(cell);
        }

        /// <summary>
        /// The cell's value as text, numbers and dates as the cell shows them.
        /// </summary>
        private static string CellText(ICell cell)
        {
            CellType kind = KindOf(cell);
            if (kind == CellType.Blank || kind == CellType.Error)
            {
                return "";
            }
            if (kind == CellType.String)
            {
                return cell.StringCellValue;
            }
            if (kind == CellType.Boolean)
            {
                return cell.BooleanCellValue ? "TRUE" : "FALSE";
            }
            if (cell.CellType == CellType.Formula)
            {
                return new DataFormatter().FormatRawCellContents(cell.NumericCellValue, cell.CellStyle.DataFormat, cell.CellStyle.GetDataFormatString());
            }
            return new DataFormatter().FormatCellValue(cell);
        }
    }
}
