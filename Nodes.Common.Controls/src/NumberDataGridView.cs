/*
 * Paints a one-based, zero-padded row number in each row header after the row is drawn, widening
 * the header when needed.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Nodes.Common.Controls
{
    public class NumberDataGridView : DataGridView
    {
        public NumberDataGridView()
        {

        }
        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            // Padded to the digit count of RowCount, so with 120 rows, row 5 shows "005".
            string indx = (e.RowIndex + 1).ToString();
            while (indx.Length < RowCount.ToString().Length) indx = '0' + indx;
            SizeF sz = e.Graphics.MeasureString(indx, this.Font);
            // The width only grows, leaving 20 px beyond the text.
            if (this.RowHeadersWidth < (int)(sz.Width + 20))
            {
                this.RowHeadersWidth = (int)(sz.Width + 20);
            }
            Brush b = System.Drawing.SystemBrushes.ControlText;
            e.Graphics.DrawString(indx, this.Font, b, e.RowBounds.Location.X + 15, e.RowBounds.Location.Y + ((e.RowBounds.Height - sz.Height) / 2));
            base.OnRowPostPaint(e);
        }

    }
}
