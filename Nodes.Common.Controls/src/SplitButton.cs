/*
 * Keeps hover and press state from the mouse events and, together with Enabled and Focused,
 * re-picks one of five image keys after every change that can affect it. A press on the arrow
 * strip is remembered until the next OnClick, which then opens the menu and suppresses the Click
 * event. Painting adds the arrow on top of what Button draws.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nodes.Common.Control
{
    /// <summary>
    /// A button with a drop-down arrow at its right. Clicking the arrow, or anywhere when
    /// AlwaysDropDown is set, opens ContextMenuStrip under the button instead of clicking.
    /// ImageKey follows the button's state through the *Image keys, which name images of
    /// ImageList.
    /// </summary>
    public class SplitButton : Button
    {
        /// <summary>
        /// Width in pixels of the strip at the right edge that counts as the arrow, both for the
        /// hit test in OnMouseDown and for placing the painted triangle.
        /// </summary>
        private const int ArrowWidth = 12;

        private bool alwaysDropDown;
        private bool alwaysHoverChange;
        private string clickedImage;
        private string disabledImage;
        private string focusedImage;
        private string hoverImage;
        private string normalImage;
        /// <summary>
        /// Set by OnMouseEnter and cleared by OnMouseLeave.
        /// </summary>
        private bool hovered;
        /// <summary>
        /// True from OnMouseDown until OnMouseUp.
        /// </summary>
        private bool pressed;
        /// <summary>
        /// Set on each mouse press and cleared by OnClick, so it only affects the click that
        /// follows that press.
        /// </summary>
        private bool arrowPressed;

        /// <summary>
        /// Read only when a click happens, so setting it neither repaints nor changes the image.
        /// </summary>
        public bool AlwaysDropDown
        {
            get { return alwaysDropDown; }
            set { alwaysDropDown = value; }
        }

        /// <summary>
        /// Shows HoverImage under the mouse even while the button has the focus.
        /// </summary>
        public bool AlwaysHoverChange
        {
            get { return alwaysHoverChange; }
            set { alwaysHoverChange = value; ShowStateImage(); }
        }

        public string ClickedImage
        {
            get { return clickedImage; }
            set { clickedImage = value; ShowStateImage(); }
        }

        public string DisabledImage
        {
            get { return disabledImage; }
            set { disabledImage = value; ShowStateImage(); }
        }

        public string FocusedImage
        {
            get { return focusedImage; }
            set { focusedImage = value; ShowStateImage(); }
        }

        public string HoverImage
        {
            get { return hoverImage; }
            set { hoverImage = value; ShowStateImage(); }
        }

        public string NormalImage
        {
            get { return normalImage; }
            set { normalImage = value; ShowStateImage(); }
        }

        /// <summary>
        /// Priority runs disabled, pressed, hovered, focused, normal. Hover loses to focus unless
        /// AlwaysHoverChange is set, so a focused button under the mouse shows FocusedImage by
        /// default.
        /// </summary>
        private void ShowStateImage()
        {
            string key;
            if (!Enabled)
                key = disabledImage;
            else if (pressed)
                key = clickedImage;
            else if (hovered && (alwaysHoverChange || !Focused))
                key = hoverImage;
            else if (Focused)
                key = focusedImage;
            else
                key = normalImage;
            // A state with no key leaves ImageKey unchanged, so that state keeps whatever image
            // was shown last.
            if (key != null)
                ImageKey = key;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            hovered = true;
            ShowStateImage();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            hovered = false;
            ShowStateImage();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            pressed = true;
            // With Width 80, a press at X 68 or more counts as the arrow.
            arrowPressed = e.X >= Width - ArrowWidth;
            ShowStateImage();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            pressed = false;
            ShowStateImage();
            base.OnMouseUp(e);
        }

        /// <summary>
        /// ShowStateImage reads Focused, so focus changes must re-pick the image.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            ShowStateImage();
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            ShowStateImage();
            base.OnLostFocus(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            ShowStateImage();
            base.OnEnabledChanged(e);
        }

        protected override void OnClick(EventArgs e)
        {
            bool dropDown = alwaysDropDown || arrowPressed;
            // Cleared before the menu shows, so a later keyboard click, which has no mouse press,
            // takes the normal path unless AlwaysDropDown is set.
            arrowPressed = false;
            // Without a ContextMenuStrip, an arrow click falls through to a normal Click.
            if (dropDown && ContextMenuStrip != null)
            {
                // The point is relative to the button, so the menu opens at its lower-left corner.
                ContextMenuStrip.Show(this, new Point(0, Height));
                return;
            }
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Drawn after base.OnPaint so it lies over the text and image. With Width 80 and
            // Height 23, cx is 72 and cy is 11, so the downward triangle spans x 69 to 76 inside
            // the strip that starts at 68.
            int cx = Width - ArrowWidth / 2 - 2;
            int cy = Height / 2;
            using (SolidBrush brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
                e.Graphics.FillPolygon(brush, new Point[] { new Point(cx - 3, cy - 1), new Point(cx + 4, cy - 1), new Point(cx, cy + 3) });
        }
    }
}
