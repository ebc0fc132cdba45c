using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Nodes.Common.Controls
{
    public enum RibbonButtonStyle
    {
        Normal
    }

    public enum RibbonElementSizeMode
    {
        Medium,
        Large
    }

    /// <summary>
    /// A plain ribbon: a row of tab headers, and under the selected one its panels as group
    /// boxes holding a Button for each RibbonButton. Large buttons show Image above the text;
    /// Medium ones show SmallImage before it, three to a column.
    /// </summary>
    public class Ribbon : System.Windows.Forms.Control
    {
        private const int HeaderHeight = 24;
        private const int GroupHeight = 86;
        private const int ItemTop = 16;

        private System.Windows.Forms.TabControl pages = new System.Windows.Forms.TabControl();
        private ToolTip toolTip = new ToolTip();
        private RibbonTabCollection tabs = new RibbonTabCollection();
        private bool minimized;
        private int expandedHeight;
        private int tabSpacing;

        public Ribbon()
        {
            tabs.Changed += new EventHandler(OnTabsChanged);
            pages.Dock = DockStyle.Fill;
            Controls.Add(pages);
            Dock = DockStyle.Top;
        }

        protected override Size DefaultSize
        {
            get { return new Size(400, 115); }
        }

        public RibbonTabCollection Tabs
        {
            get { return tabs; }
        }

        /// <summary>
        /// Minimized shows only the row of tab headers.
        /// </summary>
        public bool Minimized
        {
            get { return minimized; }
            set
            {
                if (value == minimized)
                    return;
                minimized = value;
                if (value)
                {
                    expandedHeight = Height;
                    Height = HeaderHeight;
                }
                else
                {
                    Height = expandedHeight;
                }
            }
        }

        /// <summary>
        /// Space on each side of a tab header's text.
        /// </summary>
        public int TabSpacing
        {
            get { return tabSpacing; }
            set
            {
                tabSpacing = value;
                pages.Padding = new Point(value, 3);
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            Build();
        }

        private void OnTabsChanged(object sender, EventArgs e)
        {
            if (Created)
                Build();
        }

        private void Build()
        {
            int selected = pages.SelectedIndex;
            while (pages.TabPages.Count > 0)
            {
                System.Windows.Forms.TabPage old = pages.TabPages[0];
                pages.TabPages.RemoveAt(0);
                old.Dispose();
            }
            foreach (RibbonTab tab in tabs)
            {
                System.Windows.Forms.TabPage page = new System.Windows.Forms.TabPage(tab.Text);
                int x = 2;
                foreach (RibbonPanel panel in tab.Panels)
                {
                    GroupBox group = BuildPanel(panel);
                    group.Location = new Point(x, 0);
                    page.Controls.Add(group);
                    x += group.Width + 2;
                }
                pages.TabPages.Add(page);
            }
            if (selected >= 0 && selected < pages.TabPages.Count)
                pages.SelectedIndex = selected;
        }

        private GroupBox BuildPanel(RibbonPanel panel)
        {
            GroupBox group = new GroupBox();
            group.Text = panel.Text;
            // x is the left of the current column; column is the width of an unfinished column
            // of Medium buttons, and y the top of the next one in it.
            int x = 6;
            int y = ItemTop;
            int column = 0;
            foreach (RibbonButton item in panel.Items)
            {
                RibbonButtonView view = new RibbonButtonView(item, toolTip);
                if (item.MaxSizeMode == RibbonElementSizeMode.Medium)
                {
                    if (column > 0 && y + view.Height > GroupHeight - 4)
                    {
                        x += column + 2;
                        y = ItemTop;
                        column = 0;
                    }
                    view.Location = new Point(x, y);
                    y += view.Height + 1;
                    column = Math.Max(column, view.Width);
                }
                else
                {
                    if (column > 0)
                    {
                        x += column + 2;
                        y = ItemTop;
                        column = 0;
                    }
                    view.Location = new Point(x, ItemTop);
                    x += view.Width + 2;
                }
                group.Controls.Add(view);
            }
            group.Size = new Size(Math.Max(x + column + 6, TextRenderer.MeasureText(panel.Text, Font).Width + 16), GroupHeight);
            return group;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                toolTip.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Button shown for a RibbonButton; it follows the item's Enabled and images and
        /// clicks it.
        /// </summary>
        private class RibbonButtonView : Button
        {
            private RibbonButton item;
            private bool medium;

            public RibbonButtonView(RibbonButton item, ToolTip toolTip)
            {
                this.item = item;
                medium = item.MaxSizeMode == RibbonElementSizeMode.Medium;
                FlatStyle = FlatStyle.Flat;
                FlatAppearance.BorderSize = 0;
                Text = item.Text;
                int textWidth = TextRenderer.MeasureText(Text ?? "", Font).Width;
                if (medium)
                {
                    TextImageRelation = TextImageRelation.ImageBeforeText;
                    ImageAlign = ContentAlignment.MiddleLeft;
                    TextAlign = ContentAlignment.MiddleLeft;
                    Size = new Size(textWidth + 30, 22);
                }
                else
                {
                    TextImageRelation = TextImageRelation.ImageAboveText;
                    ImageAlign = ContentAlignment.TopCenter;
                    TextAlign = ContentAlignment.BottomCenter;
                    Size = new Size(Math.Max(56, textWidth + 10), 66);
                }
                if (item.ToolTip != null)
                    toolTip.SetToolTip(this, item.ToolTipTitle != null ? item.ToolTipTitle + "\n" + item.ToolTip : item.ToolTip);
                item.StateChanged += new EventHandler(OnStateChanged);
                ShowState();
            }

            private void ShowState()
            {
                Enabled = item.Enabled;
                Image old = Image;
                Image source = medium ? item.SmallImage : item.Image;
                int side = medium ? 16 : 32;
                Image = source != null ? new Bitmap(source, side, side) : null;
                if (old != null)
                    old.Dispose();
            }

            private void OnStateChanged(object sender, EventArgs e)
            {
                ShowState();
            }

            protected override void OnClick(EventArgs e)
            {
                base.OnClick(e);
                item.PerformClick();
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                    item.StateChanged -= new EventHandler(OnStateChanged);
                base.Dispose(disposing);
            }
        }
    }

    /// <summary>
    /// Base of the ribbon's parts. LayoutChanged tells the ribbon that what it shows must be
    /// built again.
    /// </summary>
    public abstract class RibbonItem : Component
    {
        private object tag;
        private string text;

        internal event EventHandler LayoutChanged;

        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                OnLayoutChanged(this, EventArgs.Empty);
            }
        }

        internal void OnLayoutChanged(object sender, EventArgs e)
        {
            if (LayoutChanged != null)
                LayoutChanged(this, EventArgs.Empty);
        }
    }

    public class RibbonTab : RibbonItem
    {
        private RibbonPanelCollection panels = new RibbonPanelCollection();

        public RibbonTab()
        {
            panels.Changed += new EventHandler(OnLayoutChanged);
        }

        public RibbonPanelCollection Panels
        {
            get { return panels; }
        }
    }

    public class RibbonPanel : RibbonItem
    {
        private RibbonItemCollection items = new RibbonItemCollection();
        private bool buttonMoreEnabled;

        public RibbonPanel()
        {
            items.Changed += new EventHandler(OnLayoutChanged);
        }

        public bool ButtonMoreEnabled
        {
            get { return buttonMoreEnabled; }
            set { buttonMoreEnabled = value; }
        }

        public RibbonItemCollection Items
        {
            get { return items; }
        }
    }

    /// <summary>
    /// A ribbon command. Click is raised when the user clicks its button, or by PerformClick,
    /// and only while Enabled. The Normal style shows no drop-down, so DropDownItems are only
    /// kept.
    /// </summary>
    public class RibbonButton : RibbonItem
    {
        private bool enabled = true;
        private Image image;
        private Image smallImage;
        private RibbonButtonStyle style;
        private RibbonElementSizeMode maxSizeMode = RibbonElementSizeMode.Large;
        private RibbonItemCollection dropDownItems = new RibbonItemCollection();
        private string altKey;
        private Size dropDownArrowSize = new Size(5, 3);
        private string toolTip;
        private Image toolTipImage;
        private string toolTipTitle;

        public event EventHandler Click;

        internal event EventHandler StateChanged;

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                OnStateChanged();
            }
        }

        public Image Image
        {
            get { return image; }
            set
            {
                image = value;
                OnStateChanged();
            }
        }

        public Image SmallImage
        {
            get { return smallImage; }
            set
            {
                smallImage = value;
                OnStateChanged();
            }
        }

        public RibbonButtonStyle Style
        {
            get { return style; }
            set { style = value; }
        }

        /// <summary>
        /// Large shows the big image above the text; Medium the small image before it.
        /// </summary>
        public RibbonElementSizeMode MaxSizeMode
        {
            get { return maxSizeMode; }
            set
            {
                maxSizeMode = value;
                OnLayoutChanged(this, EventArgs.Empty);
            }
        }

        public RibbonItemCollection DropDownItems
        {
            get { return dropDownItems; }
        }

        public string AltKey
        {
            get { return altKey; }
            set { altKey = value; }
        }

        public Size DropDownArrowSize
        {
            get { return dropDownArrowSize; }
            set { dropDownArrowSize = value; }
        }

        public string ToolTip
        {
            get { return toolTip; }
            set { toolTip = value; }
        }

        public Image ToolTipImage
        {
            get { return toolTipImage; }
            set { toolTipImage = value; }
        }

        public string ToolTipTitle
        {
            get { return toolTipTitle; }
            set { toolTipTitle = value; }
        }

        /// <summary>
        /// Raises Click, as a click of the user does; nothing happens while disabled.
        /// </summary>
        public void PerformClick()
        {
            if (enabled)
                OnClick(EventArgs.Empty);
        }

        protected virtual void OnClick(EventArgs e)
        {
            if (Click != null)
                Click(this, e);
        }

        private void OnStateChanged()
        {
            if (StateChanged != null)
                StateChanged(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// A list of ribbon parts; Changed is raised when it changes or a part in it changes its
    /// layout.
    /// </summary>
    public class RibbonCollection<T> : Collection<T> where T : RibbonItem
    {
        internal event EventHandler Changed;

        private void OnChanged(object sender, EventArgs e)
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            item.LayoutChanged += new EventHandler(OnChanged);
            OnChanged(this, EventArgs.Empty);
        }

        protected override void SetItem(int index, T item)
        {
            this[index].LayoutChanged -= new EventHandler(OnChanged);
            base.SetItem(index, item);
            item.LayoutChanged += new EventHandler(OnChanged);
            OnChanged(this, EventArgs.Empty);
        }

        protected override void RemoveItem(int index)
        {
            this[index].LayoutChanged -= new EventHandler(OnChanged);
            base.RemoveItem(index);
            OnChanged(this, EventArgs.Empty);
        }

        protected override void ClearItems()
        {
            foreach (T item in this)
                item.LayoutChanged -= new EventHandler(OnChanged);
            base.ClearItems();
            OnChanged(this, EventArgs.Empty);
        }
    }

    public class RibbonTabCollection : RibbonCollection<RibbonTab>
    {
    }

    public class RibbonPanelCollection : RibbonCollection<RibbonPanel>
    {
    }

    public class RibbonItemCollection : RibbonCollection<RibbonButton>
    {
    }
}
