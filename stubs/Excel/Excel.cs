// Stand-in for the Excel COM interop library (namespace Excel): only the members this program
// calls, written from those calls. Workbooks are .xls files opened, changed and saved through NPOI;
// no Excel process is involved.
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Excel
{
    public interface Application
    {
        Workbooks Workbooks { get; }
        void Quit();
    }

    public interface Workbooks
    {
        Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter,
            object Editable, object Notify, object Converter, object AddToMru);
    }

    public interface Workbook
    {
        Sheets Sheets { get; }
        void Save();
        void Close(object SaveChanges, object Filename, object RouteWorkbook);
    }

    public interface Sheets
    {
        /// <summary>The worksheet at a 1-based position, as a _Worksheet.</summary>
        object this[object Index] { get; }
    }

    public interface _Worksheet
    {
        Range Cells { get; }
        void Activate();
    }

    public interface Range
    {
        /// <summary>Sets the value of the cell at a 1-based row and column of the range.</summary>
        object this[object RowIndex, object ColumnIndex] { set; }
    }

    /// <summary>
    /// The application object: keeps the workbooks it has open.
    /// </summary>
    public class ApplicationClass : Application
    {
        private BookList workbooks = new BookList();

        public Workbooks Workbooks
        {
            get { return this.workbooks; }
        }

        /// <summary>
        /// Ends the application: workbooks still open are dropped without saving.
        /// </summary>
        public void Quit()
        {
            this.workbooks.Books.Clear();
        }
    }

    internal class BookList : Workbooks
    {
        internal List<BookFile> Books = new List<BookFile>();

        /// <summary>
        /// Reads the .xls file at Filename; the other arguments are not used.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter,
            object Editable, object Notify, object Converter, object AddToMru)
        {
            HSSFWorkbook workbook;
            using (FileStream stream = new FileStream(Filename, FileMode.Open, FileAccess.Read))
            {
                workbook = new HSSFWorkbook(stream);
            }
            BookFile book = new BookFile(this, Filename, workbook);
            this.Books.Add(book);
            return book;
        }
    }

    internal class BookFile : Workbook
    {
        private BookList owner;
        private string path;
        private HSSFWorkbook workbook;

        internal BookFile(BookList owner, string path, HSSFWorkbook workbook)
        {
            this.owner = owner;
            this.path = path;
            this.workbook = workbook;
        }

        public Sheets Sheets
        {
            get { return new SheetList(this.workbook); }
        }

        /// <summary>
        /// Writes the workbook back to the file it was opened from.
        /// </summary>
        public void Save()
        {
            Write(this.path);
        }

        /// <summary>
        /// Closes the workbook; it is saved first only when SaveChanges is true (to Filename when
        /// that is a file name).
        /// </summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            if (SaveChanges is bool && (bool)SaveChanges)
            {
                Write(Filename is string ? (string)Filename : this.path);
            }
            this.owner.Books.Remove(this);
        }

        private void Write(string file)
        {
            using (FileStream stream = new FileStream(file, FileMode.Create, FileAccess.Write))
            {
                this.workbook.Write(stream);
            }
        }
    }

    internal class SheetList : Sheets
    {
        private HSSFWorkbook workbook;

        internal SheetList(HSSFWorkbook workbook)
        {
            this.workbook = workbook;
        }

        public object this[object Index]
        {
            get
            {
                int index = Convert.ToInt32(Index);
                if (index < 1 || index > this.workbook.NumberOfSheets)
                {
                    throw new ArgumentOutOfRangeException("Index");
                }
                return new SheetFile(this.workbook, index - 1);
            }
        }
    }

    internal class SheetFile : _Worksheet
    {
        private HSSFWorkbook workbook;
        private int index;

        internal SheetFile(HSSFWorkbook workbook, int index)
        {
            this.workbook = workbook;
            this.index = index;
        }

        public Range Cells
        {
            get { return new CellRange(this.workbook.GetSheetAt(this.index)); }
        }

        /// <summary>
        /// Makes this the active (and selected) sheet of the workbook.
        /// </summary>
        public void Activate()
        {
            this.workbook.SetActiveSheet(this.index);
            this.workbook.SetSelectedTab(this.index);
        }
    }

    internal class CellRange : Range
    {
        private ISheet sheet;

        internal CellRange(ISheet sheet)
        {
            this.sheet = sheet;
        }

        /// <summary>
        /// Strings are written as text, numbers as numbers, null and DBNull empty the cell and any
        /// other value is written as its text. The cell keeps its format.
        /// </summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            set
            {
                int rowIndex = Convert.ToInt32(RowIndex) - 1;
                int column = Convert.ToInt32(ColumnIndex) - 1;
                IRow row = this.sheet.GetRow(rowIndex);
                if (row == null)
                {
                    row = this.sheet.CreateRow(rowIndex);
                }
                ICell cell = row.GetCell(column);
                if (cell == null)
                {
                    cell = row.CreateCell(column);
                }
                if (value == null || value is DBNull)
                {
                    cell.SetBlank();
                }
                else if (value is string)
                {
                    cell.SetCellValue((string)value);
                }
                else if (value is byte || value is sbyte || value is short || value is ushort || value is int
                    || value is uint || value is long || value is ulong || value is float || value is double
                    || value is decimal)
                {
                    cell.SetCellValue(Convert.ToDouble(value));
                }
                else
                {
                    cell.SetCellValue(value.ToString());
                }
            }
        }
    }
}
