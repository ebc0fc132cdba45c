// Stand-in for the third-party Crownwood DotNetMagic library: only the members this program calls,
// written from those calls.
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Controls
{
    /// <summary>
    /// A status bar docked at the bottom that lines its panels up from the left, each as wide as
    /// its RequestedWidth.
    /// </summary>
    public class StatusBarControl : Control
    {
        private StatusPanelCollection statusPanels;

        public StatusBarControl()
        {
            statusPanels = new StatusPanelCollection(this);
            Dock = DockStyle.Bottom;
        }

        public StatusPanelCollection StatusPanels
        {
            get { return statusPanels; }
        }

        protected override Size DefaultSize
        {
            get { return new Size(200, 24); }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int x = 2;
            foreach (StatusPanel panel in statusPanels)
            {
                panel.SetBounds(x, 2, panel.RequestedWidth, Height - 4);
                x += panel.RequestedWidth + 2;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, 0, Width, 0);
        }
    }

    /// <summary>
    /// A sunken box in the status bar showing its Image and Text.
    /// </summary>
    public class StatusPanel : Panel
    {
        private Image image;
        private int requestedWidth = 100;

        public StatusPanel()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public Image Image
        {
            get { return image; }
            set
            {
                image = value;
                Invalidate();
            }
        }

        public int RequestedWidth
        {
            get { return requestedWidth; }
            set
            {
                requestedWidth = value;
                if (Parent != null)
                    Parent.PerformLayout();
            }
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle.SunkenOuter);
            int x = 3;
            if (image != null)
            {
                e.Graphics.DrawImage(image, x, (Height - 16) / 2, 16, 16);
                x += 19;
            }
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(x, 0, Width - x, Height), ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }

    /// <summary>
    /// The status bar's panels; adding one puts it on the bar.
    /// </summary>
    public class StatusPanelCollection : CollectionBase
    {
        private StatusBarControl owner;

        internal StatusPanelCollection(StatusBarControl owner)
        {
            this.owner = owner;
        }

        public void AddRange(StatusPanel[] panels)
        {
            foreach (StatusPanel panel in panels)
                List.Add(panel);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            owner.Controls.Add((StatusPanel)value);
            owner.PerformLayout();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            owner.Controls.Remove((StatusPanel)value);
        }

        protected override void OnClear()
        {
            foreach (StatusPanel panel in List)
                owner.Controls.Remove(panel);
        }
    }
}
