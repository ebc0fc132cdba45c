// Stand-in for the third-party Crownwood DotNetMagic library: only the members this program calls,
// written from those calls.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Controls
{
    public enum VisualAppearance
    {
        MultiDocument
    }

    /// <summary>
    /// Tabbed pages shown through a Windows Forms tab control, with a close button at the top
    /// right that raises ClosePressed. The owner decides which page to close.
    /// </summary>
    public class TabControl : Control
    {
        private System.Windows.Forms.TabControl tabs = new System.Windows.Forms.TabControl();
        private Button closeButton = new Button();
        private ImageList pageImages = new ImageList();
        private TabPageCollection tabPages;
        private VisualAppearance appearance;
        private ImageList imageList;
        private bool officeDockSides;
        private bool officeHeaderBorder;
        private bool showDropSelect;

        public event EventHandler ClosePressed;

        public TabControl()
        {
            tabPages = new TabPageCollection(this);
            pageImages.ColorDepth = ColorDepth.Depth32Bit;
            tabs.ImageList = pageImages;
            tabs.Dock = DockStyle.Fill;
            closeButton.Name = "closeButton";
            closeButton.Text = "×";
            closeButton.FlatStyle = FlatStyle.Flat;
            closeButton.Size = new Size(22, 22);
            closeButton.Visible = false;
            closeButton.Click += new EventHandler(OnCloseButtonClick);
            Controls.Add(closeButton);
            Controls.Add(tabs);
        }

        /// <summary>
        /// The value is only kept in this stub and changes nothing on screen, whereas in
        /// DotNetMagic the appearance chosen sets how the control draws its tabs and frame.
        /// </summary>
        public VisualAppearance Appearance
        {
            get { return appearance; }
            set { appearance = value; }
        }

        /// <summary>
        /// Page images are shown at this list's image size.
        /// </summary>
        public ImageList ImageList
        {
            get { return imageList; }
            set
            {
                imageList = value;
                if (value != null)
                    pageImages.ImageSize = value.ImageSize;
            }
        }

        public bool OfficeDockSides
        {
            get { return officeDockSides; }
            set { officeDockSides = value; }
        }

        public bool OfficeHeaderBorder
        {
            get { return officeHeaderBorder; }
            set { officeHeaderBorder = value; }
        }

        public bool ShowDropSelect
        {
            get { return showDropSelect; }
            set { showDropSelect = value; }
        }

        /// <summary>
        /// Shows a page's title as a tooltip over its tab.
        /// </summary>
        public bool TextTips
        {
            get { return tabs.ShowToolTips; }
            set { tabs.ShowToolTips = value; }
        }

        public TabPageCollection TabPages
        {
            get { return tabPages; }
        }

        public TabPage SelectedTab
        {
            get
            {
                int index = tabs.SelectedIndex;
                return index >= 0 && index < tabPages.Count ? tabPages[index] : null;
            }
            set
            {
                if (value != null && value.Host != null)
                    tabs.SelectedTab = value.Host;
            }
        }

        public int SelectedIndex
        {
            get { return tabPages.Count == 0 ? -1 : tabs.SelectedIndex; }
            set { tabs.SelectedIndex = value; }
        }

        internal void InsertPage(int index, TabPage page)
        {
            bool select = page.Selected;
            System.Windows.Forms.TabPage host = new System.Windows.Forms.TabPage(page.Title);
            host.ToolTipText = page.Title;
            if (page.Image != null)
            {
                pageImages.Images.Add(page.Image);
                host.ImageIndex = pageImages.Images.Count - 1;
            }
            host.Controls.Add(page);
            page.Host = host;
            page.Owner = this;
            tabs.TabPages.Insert(index, host);
            if (select)
                tabs.SelectedTab = host;
            closeButton.Visible = true;
        }

        internal void RemovePage(TabPage page)
        {
            System.Windows.Forms.TabPage host = page.Host;
            page.Host = null;
            page.Owner = null;
            tabs.TabPages.Remove(host);
            host.Controls.Remove(page);
            int imageIndex = host.ImageIndex;
            if (imageIndex >= 0)
            {
                pageImages.Images.RemoveAt(imageIndex);
                foreach (System.Windows.Forms.TabPage other in tabs.TabPages)
                {
                    if (other.ImageIndex > imageIndex)
                        other.ImageIndex--;
                }
            }
            host.Dispose();
            closeButton.Visible = tabs.TabPages.Count > 0;
        }

        protected virtual void OnClosePressed(EventArgs e)
        {
            if (ClosePressed != null)
                ClosePressed(this, e);
        }

        private void OnCloseButtonClick(object sender, EventArgs e)
        {
            OnClosePressed(EventArgs.Empty);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            closeButton.Location = new Point(Width - closeButton.Width - 2, 0);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                pageImages.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// One page of the TabControl. It shows its Control filling the page; a Form is shown inside
    /// the page as a borderless child.
    /// </summary>
    public class TabPage : Panel
    {
        private string title;
        private Control control;
        private Image image;
        private bool selected;

        public TabPage(string title, Control control, Image image)
        {
            this.title = title;
            this.control = control;
            this.image = image;
            Dock = DockStyle.Fill;
            Form form = control as Form;
            if (form != null)
            {
                form.TopLevel = false;
                form.FormBorderStyle = FormBorderStyle.None;
            }
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
            control.Visible = true;
        }

        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                if (Host != null)
                {
                    Host.Text = value;
                    Host.ToolTipText = value;
                }
            }
        }

        public Control Control
        {
            get { return control; }
        }

        public Image Image
        {
            get { return image; }
        }

        /// <summary>
        /// True for the selected page. Set before the page is added, the page is selected when
        /// added.
        /// </summary>
        public bool Selected
        {
            get { return Owner != null ? Owner.SelectedTab == this : selected; }
            set
            {
                selected = value;
                if (Owner != null && value)
                    Owner.SelectedTab = this;
            }
        }

        internal System.Windows.Forms.TabPage Host;
        internal TabControl Owner;
    }

    /// <summary>
    /// The TabControl's pages in tab order.
    /// </summary>
    public class TabPageCollection : CollectionBase
    {
        private TabControl owner;

        internal TabPageCollection(TabControl owner)
        {
            this.owner = owner;
        }

        public TabPage this[int index]
        {
            get { return (TabPage)List[index]; }
        }

        public int Add(TabPage page)
        {
            return List.Add(page);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            owner.InsertPage(index, (TabPage)value);
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            owner.RemovePage((TabPage)value);
        }

        protected override void OnClear()
        {
            foreach (TabPage page in List)
                owner.RemovePage(page);
        }
    }
}
