using System;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Nodes.Common.Util
{
    /// <summary>
    /// Writes a block of values into one sheet of a new Excel 97-2003 (.xls) file through NPOI.
    /// Use: CreateFile, then SetValueWithRange (once or more), then SaveExcel.
    /// </summary>
    public class ExcelWriter
    {
        private string filePath;
        private HSSFWorkbook workbook;
        private ISheet sheet;

        /// <summary>
        /// Starts a new workbook with one sheet; nothing is written to path until SaveExcel.
        /// </summary>
        public void CreateFile(string path, string sheetName)
        {
            this.filePath = path;
            this.workbook = new HSSFWorkbook();
            this.sheet = this.workbook.CreateSheet(sheetName);
        }

        /// <summary>
        /// Fills the cells from (startRow, startCol) to (endRow, endCol), 1-based and inclusive, with
        /// values[0, 0] onwards. Cells of the range that the array does not reach stay empty.
        /// Strings are written as text, numbers as numbers, null and DBNull leave the cell empty and
        /// any other value is written as its text.
        /// </summary>
        public void SetValueWithRange(int startRow, int startCol, int endRow, int endCol, object[,] values)
        {
            int rowCount = Math.Min(endRow - startRow + 1, values.GetLength(0));
            int colCount = Math.Min(endCol - startCol + 1, values.GetLength(1));
            for (int i = 0; i < rowCount; i++)
            {
                IRow row = this.sheet.GetRow(startRow - 1 + i);
                if (row == null)
                {
                    row = this.sheet.CreateRow(startRow - 1 + i);
                }
                for (int j = 0; j < colCount; j++)
                {
                    SetCell(row, startCol - 1 + j, values[i, j]);
                }
            }
        }

        /// <summary>
        /// Writes the workbook to the path given to CreateFile, replacing any file there.
        /// </summary>
        public void SaveExcel()
        {
            using (FileStream stream = new FileStream(this.filePath, FileMode.Create, FileAccess.Write))
            {
                this.workbook.Write(stream);
            }
        }

        private static void SetCell(IRow row, int column, object value)
        {
            ICell cell = row.GetCell(column);
            if (value == null || value is DBNull)
            {
                if (cell != null)
                {
                    row.RemoveCell(cell);
                }
                return;
            }
            if (cell == null)
            {
                cell = row.CreateCell(column);
            }
            if (value is string)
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
