// Stand-in for the third-party Crownwood DotNetMagic library: only the members this program calls,
// written from those calls.
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Common
{
    public enum VisualStyle
    {
        IDE2005,
        Office2007,
        Office2007Silver
    }
}

namespace Crownwood.DotNetMagic.Forms
{
    using Crownwood.DotNetMagic.Common;

    /// <summary>
    /// A Form whose Style picks its background colour.
    /// </summary>
    public class DotNetMagicForm : Form
    {
        private VisualStyle style = VisualStyle.IDE2005;

        public VisualStyle Style
        {
            get { return style; }
            set
            {
                style = value;
                if (value == VisualStyle.Office2007)
                    BackColor = Color.FromArgb(191, 219, 255);
                else if (value == VisualStyle.Office2007Silver)
                    BackColor = Color.FromArgb(221, 224, 229);
                else
                    BackColor = SystemColors.Control;
            }
        }
    }
}
