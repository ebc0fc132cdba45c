// Stand-in for the third-party NJFLib collapsible splitter: only the members this program calls,
// written from those calls.
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace NJFLib.Controls
{
    public enum VisualStyles
    {
        /// <summary>
        /// This stub has only the Lines style; the NJFLib enum also offers other grip styles.
        /// </summary>
        Lines
    }

    /// <summary>
    /// A splitter with a grip in its middle: clicking the grip hides ControlToHide, or shows it
    /// again. Dragging elsewhere works as a plain splitter.
    /// </summary>
    public class CollapsibleSplitter : Splitter
    {
        private const int GripLength = 80;

        private int animationDelay = 20;
        private int animationStep = 20;
        private Border3DStyle borderStyle3D = Border3DStyle.Flat;
        private Control controlToHide;
        private bool expandParentForm;
        private bool useAnimations;
        private VisualStyles visualStyle;

        public CollapsibleSplitter()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
            Width = 8;
        }

        public int AnimationDelay
        {
            get { return animationDelay; }
            set { animationDelay = value; }
        }

        public int AnimationStep
        {
            get { return animationStep; }
            set { animationStep = value; }
        }

        public Border3DStyle BorderStyle3D
        {
            get { return borderStyle3D; }
            set
            {
                borderStyle3D = value;
                Invalidate();
            }
        }

        public Control ControlToHide
        {
            get { return controlToHide; }
            set { controlToHide = value; }
        }

        /// <summary>
        /// Grows or shrinks the form by the hidden control's size, so the other controls keep
        /// theirs.
        /// </summary>
        public bool ExpandParentForm
        {
            get { return expandParentForm; }
            set { expandParentForm = value; }
        }

        public bool UseAnimations
        {
            get { return useAnimations; }
            set { useAnimations = value; }
        }

        public VisualStyles VisualStyle
        {
            get { return visualStyle; }
            set
            {
                visualStyle = value;
                Invalidate();
            }
        }

        private bool IsVertical
        {
            get { return Dock == DockStyle.Left || Dock == DockStyle.Right; }
        }

        private Rectangle GripBounds
        {
            get
            {
                if (IsVertical)
                    return new Rectangle(0, (Height - GripLength) / 2, Width, GripLength);
                return new Rectangle((Width - GripLength) / 2, 0, GripLength, Height);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (controlToHide != null && GripBounds.Contains(e.Location))
            {
                ToggleControl();
                return;
            }
            base.OnMouseDown(e);
        }

        private void ToggleControl()
        {
            bool hide = controlToHide.Visible;
            int size = IsVertical ? controlToHide.Width : controlToHide.Height;
            if (useAnimations && animationStep > 0)
            {
                if (!hide)
                {
                    SetExtent(0);
                    controlToHide.Visible = true;
                }
                for (int step = animationStep; step < size; step += animationStep)
                {
                    SetExtent(hide ? size - step : step);
                    controlToHide.Parent.Refresh();
                    Thread.Sleep(animationDelay);
                }
                SetExtent(size);
            }
            controlToHide.Visible = !hide;
            Form form = FindForm();
            if (expandParentForm && form != null)
            {
                int change = hide ? -size : size;
                if (IsVertical)
                    form.Width += change;
                else
                    form.Height += change;
            }
        }

        private void SetExtent(int size)
        {
            if (IsVertical)
                controlToHide.Width = size;
            else
                controlToHide.Height = size;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, borderStyle3D);
            // Lines: short ridges across the grip.
            Rectangle grip = GripBounds;
            for (int i = 4; i < GripLength - 4; i += 3)
            {
                if (IsVertical)
                    e.Graphics.DrawLine(SystemPens.ControlDark, 2, grip.Top + i, Width - 3, grip.Top + i);
                else
                    e.Graphics.DrawLine(SystemPens.ControlDark, grip.Left + i, 2, grip.Left + i, Height - 3);
            }
        }
    }
}
