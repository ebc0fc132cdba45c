// Stand-in for the third-party Crownwood DotNetMagic library: only the members this program calls,
// written from those calls.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Controls
{
    /// <summary>
    /// A flat button drawn by itself: its border shows while the mouse is over it, or always when
    /// AlwaysDrawBorder is set.
    /// </summary>
    public class ButtonWithStyle : Button
    {
        private bool alwaysDrawBorder;
        private bool hovered;
        private bool pressed;

        public bool AlwaysDrawBorder
        {
            get { return alwaysDrawBorder; }
            set
            {
                alwaysDrawBorder = value;
                Invalidate();
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            hovered = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            hovered = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            pressed = true;
            Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            pressed = false;
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Color back = BackColor;
            if (Enabled && pressed)
                back = SystemColors.ControlDark;
            else if (Enabled && hovered)
                back = SystemColors.ControlLight;
            using (SolidBrush brush = new SolidBrush(back))
                e.Graphics.FillRectangle(brush, ClientRectangle);
            if (alwaysDrawBorder || (Enabled && hovered))
                e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
        }
    }
}
