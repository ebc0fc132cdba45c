using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Nodes.Common.Controls
{
    /// <summary>
    /// A panel whose background runs from PageStartColor to PageEndColor along GradientAngle
    /// (degrees clockwise from the x axis). A BackgroundImage is drawn over it.
    /// </summary>
    public class GradientPanel : Panel
    {
        private float gradientAngle;
        private Color pageStartColor = Color.White;
        private Color pageEndColor = SystemColors.Control;

        public GradientPanel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }

        public float GradientAngle
        {
            get { return gradientAngle; }
            set { gradientAngle = value; Invalidate(); }
        }

        public Color PageStartColor
        {
            get { return pageStartColor; }
            set { pageStartColor = value; Invalidate(); }
        }

        public Color PageEndColor
        {
            get { return pageEndColor; }
            set { pageEndColor = value; Invalidate(); }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Rectangle area = ClientRectangle;
            if (area.Width == 0 || area.Height == 0)
                return;
            using (LinearGradientBrush brush = new LinearGradientBrush(area, pageStartColor, pageEndColor, gradientAngle))
                e.Graphics.FillRectangle(brush, area);
            if (BackgroundImage == null)
                return;
            // Stretch fills the panel; the other layouts draw the image once at the top left.
            if (BackgroundImageLayout == ImageLayout.Stretch)
                e.Graphics.DrawImage(BackgroundImage, area);
            else
                e.Graphics.DrawImage(BackgroundImage, 0, 0, BackgroundImage.Width, BackgroundImage.Height);
        }
    }
}
