/*
 * XPanderPanelList sizes and stacks its XPanderPanel children in Controls order and holds the look
 * settings, caption style and expand icon, that each child reads from its Parent on every paint. A
 * panel outside such a list paints with the Normal caption and no arrow. Setting Expand asks the
 * parent to lay out again so the list re-divides its height. A caption click only raises
 * ExpandClick and never changes Expand, so the handler has to set it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Nodes.Common.Controls
{
    public enum CaptionStyle
    {
        Normal,
        Flat
    }

    public enum PanelStyle
    {
        Office2007
    }

    /// <summary>
    /// Stacks its XPanderPanels from the top, each as wide as the list: a collapsed panel keeps
    /// only its caption, the expanded ones share the remaining height.
    /// </summary>
    public class XPanderPanelList : Panel
    {
        private CaptionStyle captionStyle;
        private Color gradientBackground = Color.Empty;
        private PanelStyle panelStyle;
        private bool showExpandIcon;

        public XPanderPanelList()
        {
            // Repaints the whole client area on resize, so the background gradient is recomputed
            // over the new height.
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// Flat paints the panels' captions with their ColorFlatCaptionGradient colours, Normal
        /// with their ColorCaptionGradient colours.
        /// </summary>
        public CaptionStyle CaptionStyle
        {
            get { return captionStyle; }
            set
            {
                captionStyle = value;
                // Invalidate(true) also repaints the child panels, which read CaptionStyle from
                // this list in their own OnPaint; a plain Invalidate would leave their captions
                // stale.
                Invalidate(true);
            }
        }

        /// <summary>
        /// The background runs from BackColor down to this colour; Color.Empty leaves it plain.
        /// </summary>
        public Color GradientBackground
        {
            get { return gradientBackground; }
            set
            {
                gradientBackground = value;
                // Only this control's own background depends on it, so the children are not
                // invalidated.
                Invalidate();
            }
        }

        public PanelStyle PanelStyle
        {
            get { return panelStyle; }
            set { panelStyle = value; }
        }

        /// <summary>
        /// Shows an arrow at the right of each caption pointing to where the panel folds.
        /// </summary>
        public bool ShowExpandIcon
        {
            get { return showExpandIcon; }
            set
            {
                showExpandIcon = value;
                // Children draw the arrow, so they must repaint too.
                Invalidate(true);
            }
        }

        /// <summary>
        /// The first pass counts expanded panels and sums the caption heights of folded ones; the
        /// second stacks all panels from y 0. With ClientSize height 300, two expanded and one
        /// folded, captions is 25 and share is (300 - 25) / 2 = 137, leaving one pixel unused at
        /// the bottom. Controls that are not XPanderPanels are skipped and keep their own bounds.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int expanded = 0;
            int captions = 0;
            foreach (System.Windows.Forms.Control control in Controls)
            {
                XPanderPanel panel = control as XPanderPanel;
                if (panel == null)
                    continue;
                if (panel.Expand)
                    expanded++;
                else
                    captions += XPanderPanel.CaptionHeight;
            }
            // The share never falls below CaptionHeight, so in a list too short for every panel
            // the lower panels run past the bottom. With no expanded panel the share is unused and
            // all panels are captions.
            int share = expanded > 0 ? Math.Max(XPanderPanel.CaptionHeight, (ClientSize.Height - captions) / expanded) : 0;
            int y = 0;
            foreach (System.Windows.Forms.Control control in Controls)
            {
                XPanderPanel panel = control as XPanderPanel;
                if (panel == null)
                    continue;
                int height = panel.Expand ? share : XPanderPanel.CaptionHeight;
                panel.SetBounds(0, y, ClientSize.Width, height);
                y += height;
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // LinearGradientBrush throws for a zero-width or zero-height rectangle, so an empty
            // client area takes the plain path.
            if (gradientBackground.IsEmpty || ClientSize.Width == 0 || ClientSize.Height == 0)
            {
                base.OnPaintBackground(e);
                return;
            }
            using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, BackColor, gradientBackground, LinearGradientMode.Vertical))
                e.Graphics.FillRectangle(brush, ClientRectangle);
        }
    }

    /// <summary>
    /// A panel with a caption bar; clicking the caption raises ExpandClick. Expand false folds it
    /// to its caption inside an XPanderPanelList.
    /// </summary>
    public class XPanderPanel : Panel
    {
        /// <summary>
        /// Shared with XPanderPanelList for layout, and used here for the click hit test, the top
        /// padding and the caption drawing.
        /// </summary>
        internal const int CaptionHeight = 25;

        private Color borderColor = SystemColors.ControlDark;
        private Font captionFont;
        private Color captionForeColor = SystemColors.ControlText;
        private Color closeIconForeColor = SystemColors.ControlText;
        private Color colorCaptionGradientBegin = Color.FromArgb(127, 177, 250);
        private Color colorCaptionGradientEnd = Color.FromArgb(0, 53, 145);
        private Color colorCaptionGradientMiddle = Color.FromArgb(82, 127, 208);
        private Color colorFlatCaptionGradientBegin = Color.FromArgb(203, 225, 252);
        private Color colorFlatCaptionGradientEnd = Color.FromArgb(227, 239, 255);
        /// <summary>
        /// A new panel starts expanded.
        /// </summary>
        private bool expand = true;
        private Image image;
        private Color innerBorderColor = Color.White;
        private PanelStyle panelStyle;

        public event EventHandler<EventArgs> ExpandClick;

        public XPanderPanel()
        {
            // Double buffering and painting only in WM_PAINT keep the gradients from flickering,
            // and ResizeRedraw redraws the borders and caption at the new size.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            // Top padding keeps docked child controls below the caption, and the 2-pixel sides
            // keep them inside both borders.
            Padding = new Padding(2, CaptionHeight, 2, 2);
        }

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; Invalidate(); }
        }

        public Font CaptionFont
        {
            // While unset, the caption follows the panel's own Font.
            get { return captionFont ?? Font; }
            set { captionFont = value; Invalidate(); }
        }

        public Color CaptionForeColor
        {
            get { return captionForeColor; }
            set { captionForeColor = value; Invalidate(); }
        }

        /// <summary>
        /// Colour of the expand arrow.
        /// </summary>
        public Color CloseIconForeColor
        {
            get { return closeIconForeColor; }
            set { closeIconForeColor = value; Invalidate(); }
        }

        public Color ColorCaptionGradientBegin
        {
            get { return colorCaptionGradientBegin; }
            set { colorCaptionGradientBegin = value; Invalidate(); }
        }

        public Color ColorCaptionGradientEnd
        {
            get { return colorCaptionGradientEnd; }
            set { colorCaptionGradientEnd = value; Invalidate(); }
        }

        public Color ColorCaptionGradientMiddle
        {
            get { return colorCaptionGradientMiddle; }
            set { colorCaptionGradientMiddle = value; Invalidate(); }
        }

        public Color ColorFlatCaptionGradientBegin
        {
            get { return colorFlatCaptionGradientBegin; }
            set { colorFlatCaptionGradientBegin = value; Invalidate(); }
        }

        public Color ColorFlatCaptionGradientEnd
        {
            get { return colorFlatCaptionGradientEnd; }
            set { colorFlatCaptionGradientEnd = value; Invalidate(); }
        }

        public bool Expand
        {
            get { return expand; }
            set
            {
                // There is no check for an unchanged value, so every set lays the parent out
                // again. Outside an XPanderPanelList the parent's layout ignores it and only the
                // arrow changes.
                expand = value;
                if (Parent != null)
                    Parent.PerformLayout();
                Invalidate();
            }
        }

        /// <summary>
        /// Drawn at the left of the caption.
        /// </summary>
        public Image Image
        {
            get { return image; }
            set { image = value; Invalidate(); }
        }

        public Color InnerBorderColor
        {
            get { return innerBorderColor; }
            set { innerBorderColor = value; Invalidate(); }
        }

        public PanelStyle PanelStyle
        {
            get { return panelStyle; }
            set { panelStyle = value; }
        }

        /// <summary>
        /// Subclasses can override this to react before or instead of the handlers.
        /// </summary>
        protected virtual void OnExpandClick(EventArgs e)
        {
            if (ExpandClick != null)
                ExpandClick(this, e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Only clicks on the caption band raise it. Clicks on child controls go to those
            // controls and never reach here.
            if (e.Y < CaptionHeight)
                OnExpandClick(EventArgs.Empty);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // The caption text is painted by OnPaint, so a new Text needs a repaint.
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Skips painting when the inner border, drawn Width - 3 by Height - 3, would have no
            // size.
            if (Width < 4 || Height < 4)
                return;
            Graphics g = e.Graphics;
            // The list's settings are read on each paint, which is why the list invalidates its
            // children when they change.
            XPanderPanelList list = Parent as XPanderPanelList;
            Rectangle caption = new Rectangle(0, 0, Width, CaptionHeight);
            if (list != null && list.CaptionStyle == CaptionStyle.Flat)
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(caption, colorFlatCaptionGradientBegin, colorFlatCaptionGradientEnd, LinearGradientMode.Vertical))
                    g.FillRectangle(brush, caption);
            }
            else
            {
                // With CaptionHeight 25, the top half is 12 pixels from Begin to Middle and the
                // bottom half is 13 pixels from Middle to End.
                Rectangle top = new Rectangle(0, 0, Width, CaptionHeight / 2);
                Rectangle bottom = new Rectangle(0, top.Height, Width, CaptionHeight - top.Height);
                using (LinearGradientBrush brush = new LinearGradientBrush(top, colorCaptionGradientBegin, colorCaptionGradientMiddle, LinearGradientMode.Vertical))
                    g.FillRectangle(brush, top);
                using (LinearGradientBrush brush = new LinearGradientBrush(bottom, colorCaptionGradientMiddle, colorCaptionGradientEnd, LinearGradientMode.Vertical))
                    g.FillRectangle(brush, bottom);
            }
            int x = 5;
            if (image != null)
            {
                // A 16 by 16 image at y 4, vertically centred in the caption; the text then starts
                // at x 25 instead of 5.
                g.DrawImage(image, x, (CaptionHeight - 16) / 2, 16, 16);
                x += 20;
            }
            // Leaves 22 pixels on the right for the arrow, so the text does not run under it. With
            // Width 200 and no image the text box is 173 wide, and longer text is cut with an
            // ellipsis.
            TextRenderer.DrawText(g, Text, CaptionFont, new Rectangle(x, 0, Width - x - 22, CaptionHeight), captionForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            if (list != null && list.ShowExpandIcon)
            {
                // Points up while expanded, down while folded.
                int cx = Width - 13;
                int cy = CaptionHeight / 2;
                // When expanded, d is -3, so the middle point (cx, cy - 3) lies above the ends at
                // cy + 3 and the arrow points up.
                int d = expand ? -3 : 3;
                using (Pen pen = new Pen(closeIconForeColor, 2))
                    g.DrawLines(pen, new Point[] { new Point(cx - 4, cy - d), new Point(cx, cy + d), new Point(cx + 4, cy - d) });
            }
            // The inner border sits one pixel inside the outer one. Sizes are reduced because
            // DrawRectangle also covers the right and bottom edge pixels.
            using (Pen pen = new Pen(innerBorderColor))
                g.DrawRectangle(pen, 1, 1, Width - 3, Height - 3);
            using (Pen pen = new Pen(borderColor))
                g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
        }
    }
}
