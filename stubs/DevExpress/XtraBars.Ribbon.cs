// Stand-in for DevExpress.XtraBars.Ribbon (DevExpress WinForms, not served by any registry):
// a ribbon of tab pages whose groups show their item links as plain controls, a status bar,
// the application menu and the gallery parts, on plain System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>
    /// Plain System.Windows.Forms controls play the ribbon here. RibbonControl turns each page into
    /// a tab. Each visible group of a page becomes a GroupBox holding the controls its item links
    /// create. RibbonStatusBar lays its links out in a row. RibbonGallery copies itself into an
    /// InDropDownGallery, lets the InitDropDownGallery handler change that copy, and then shows it
    /// as a grid of buttons in a ToolStripDropDown.
    /// </summary>
    [Flags]
    public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }

    public enum RibbonQuickAccessToolbarLocation { Default, Above, Below, Hidden }

    public class RibbonForm : DevExpress.XtraEditors.XtraForm { }

    public class RibbonBarItems : List<BarItem>
    {
        public BarCheckItem CreateCheckItem(string caption, bool check)
        {
            var item = new BarCheckItem { Caption = caption, Checked = check };
            Add(item);
            return item;
        }
    }

    public class RibbonQuickAccessToolbar
    {
        public bool ShowCustomizeItem { get; set; } = true;
    }

    public class RibbonPage : Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public string KeyTip { get; set; }
        public List<RibbonPageGroup> Groups { get; } = new List<RibbonPageGroup>();
    }

    public class RibbonPageGroup : Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public string KeyTip { get; set; }
        public bool Visible { get; set; } = true;
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
    }

    public class RibbonPageCategory : Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
    }

    /// <summary>The menu of the ribbon's application button.</summary>
    public class ApplicationMenu : PopupMenu { }

    /// <summary>
    /// Docked on top: the application button (when it has a menu), then one tab per page holding
    /// the page's visible groups, each showing its item links. Built when the handle is created.
    /// </summary>
    public class RibbonControl : Control
    {
        TabControl tabs;
        RibbonPage selectedPage;

        public RibbonControl() { Dock = DockStyle.Top; Height = 140; }

        public RibbonBarItems Items { get; } = new RibbonBarItems();
        public List<RibbonPage> Pages { get; } = new List<RibbonPage>();
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public RibbonQuickAccessToolbar Toolbar { get; } = new RibbonQuickAccessToolbar();
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; } = true;
        public string ApplicationButtonKeyTip { get; set; }
        public Image ApplicationIcon { get; set; }
        public PopupMenu ApplicationButtonDropDownControl { get; set; }
        public DevExpress.Utils.ImageCollection Images { get; set; }
        public int MaxItemId { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        public event EventHandler ApplicationButtonClick;
        public event EventHandler SelectedPageChanged;

        public RibbonPage SelectedPage
        {
            get => selectedPage;
            set { selectedPage = value; if (tabs != null && Pages.Contains(value)) tabs.SelectedIndex = Pages.IndexOf(value); }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Pages and groups are read only once, when the handle is created, so pages or groups
            // added or hidden later do not show in this stub, unlike DevExpress, whose ribbon
            // follows changes to its collections.
            if (tabs != null) return;
            tabs = new TabControl { Dock = DockStyle.Fill };
            foreach (RibbonPage page in Pages)
            {
                var tab = new TabPage(page.Text);
                var flow = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
                foreach (RibbonPageGroup group in page.Groups)
                {
                    if (!group.Visible) continue;
                    var box = new GroupBox { Text = group.Text, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Margin = new Padding(2, 0, 2, 0) };
                    var links = new FlowLayoutPanel { Location = new Point(3, 16), AutoSize = true, WrapContents = false };
                    foreach (BarItem item in group.ItemLinks) links.Controls.Add(item.CreateLinkControl());
                    box.Controls.Add(links);
                    flow.Controls.Add(box);
                }
                tab.Controls.Add(flow);
                tabs.TabPages.Add(tab);
            }
            if (selectedPage != null && Pages.Contains(selectedPage)) tabs.SelectedIndex = Pages.IndexOf(selectedPage);
            tabs.SelectedIndexChanged += (s, a) =>
            {
                selectedPage = tabs.SelectedIndex < 0 ? null : Pages[tabs.SelectedIndex];
                SelectedPageChanged?.Invoke(this, EventArgs.Empty);
            };
            Controls.Add(tabs);
            if (ApplicationButtonDropDownControl != null)
            {
                var bar = new Panel { Dock = DockStyle.Top, Height = 26 };
                // The application button gets a fixed caption in this stub and ignores
                // ApplicationIcon and ApplicationButtonKeyTip, unlike DevExpress, which shows the
                // icon on the button.
                var app = new Button { Text = "文件", Dock = DockStyle.Left, Width = 64 };
                app.Click += (s, a) =>
                {
                    ApplicationButtonClick?.Invoke(this, EventArgs.Empty);
                    ApplicationButtonDropDownControl.ShowPopup(app.PointToScreen(new Point(0, app.Height)));
                };
                bar.Controls.Add(app);
                Controls.Add(bar);
            }
        }
    }

    /// <summary>Docked at the bottom, showing its item links in a row.</summary>
    public class RibbonStatusBar : Control
    {
        public RibbonStatusBar() { Dock = DockStyle.Bottom; Height = 25; }
        public RibbonControl Ribbon { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (Controls.Count > 0) return;
            var flow = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
            foreach (BarItem item in ItemLinks) flow.Controls.Add(item.CreateLinkControl());
            Controls.Add(flow);
        }
    }

    public class GalleryItem
    {
        public string Caption { get; set; }
        public string Hint { get; set; }
        public Image Image { get; set; }
        public Image HoverImage { get; set; }
    }

    public class GalleryItemGroup
    {
        public string Caption { get; set; }
        public List<GalleryItem> Items { get; } = new List<GalleryItem>();
    }

    public class BaseGallery
    {
        public List<GalleryItemGroup> Groups { get; } = new List<GalleryItemGroup>();
    }

    public delegate void GalleryItemClickEventHandler(object sender, GalleryItemClickEventArgs e);
    public delegate void InplaceGalleryEventHandler(object sender, InplaceGalleryEventArgs e);

    public class GalleryItemClickEventArgs : EventArgs
    {
        public GalleryItemClickEventArgs(BaseGallery gallery, GalleryItem item) { Gallery = gallery; Item = item; }
        public BaseGallery Gallery { get; }
        public GalleryItem Item { get; }
    }

    public class InplaceGalleryEventArgs : EventArgs
    {
        public InplaceGalleryEventArgs(InDropDownGallery popupGallery) { PopupGallery = popupGallery; }
        public InDropDownGallery PopupGallery { get; }
    }

    public class GalleryItemCustomDrawEventArgs : EventArgs { }

    /// <summary>The gallery of a RibbonGalleryBarItem; its drop-down is a copy the handler of InitDropDownGallery may change.</summary>
    public class RibbonGallery : BaseGallery
    {
        public event GalleryItemClickEventHandler ItemClick;
        public event InplaceGalleryEventHandler InitDropDownGallery;

        internal void RaiseItemClick(GalleryItem item) => ItemClick?.Invoke(this, new GalleryItemClickEventArgs(this, item));

        internal void ShowDropDown(Control owner)
        {
            var popup = new InDropDownGallery();
            popup.CreateFrom(this);
            InitDropDownGallery?.Invoke(this, new InplaceGalleryEventArgs(popup));
            var dropDown = new ToolStripDropDown();
            BarItem.DisposeWhenClosed(dropDown);
            owner.Disposed += (s, e) => dropDown.Dispose();
            var panel = new Panel { Font = owner.Font };
            int cols = Math.Max(1, popup.ColumnCount), y = 2, w = popup.ImageSize.Width + 12, h = popup.ImageSize.Height + 10;
            // AllowFilter, AllowHoverImages and each item's HoverImage are not used when the
            // drop-down is built in this stub, unlike DevExpress, which honours them.
            foreach (GalleryItemGroup group in popup.Groups)
                foreach (GalleryItem item in group.Items)
                    if (popup.ShowItemText || item.Image == null) w = Math.Max(w, popup.ImageSize.Width + 30 + TextRenderer.MeasureText(item.Caption ?? "", owner.Font).Width);
            foreach (GalleryItemGroup group in popup.Groups)
            {
                if (popup.ShowGroupCaption) { panel.Controls.Add(new Label { Text = group.Caption, AutoSize = true, Location = new Point(2, y) }); y += 20; }
                for (int i = 0; i < group.Items.Count; i++)
                {
                    GalleryItem item = group.Items[i];
                    var b = new Button { Image = item.Image, FlatStyle = FlatStyle.Flat, TextImageRelation = TextImageRelation.ImageBeforeText, ImageAlign = ContentAlignment.MiddleLeft, TextAlign = ContentAlignment.MiddleLeft };
                    b.Bounds = new Rectangle(2 + i % cols * w, y + i / cols * h, w - 2, h - 2);
                    if (popup.ShowItemText || item.Image == null) b.Text = item.Caption;
                    b.Click += (s, e) => { dropDown.Close(); RaiseItemClick(item); };
                    panel.Controls.Add(b);
                }
                y += (group.Items.Count + cols - 1) / cols * h;
            }
            panel.Size = new Size(2 + cols * w, y + 2);
            var host = new ToolStripControlHost(panel) { AutoSize = false, Size = panel.Size };
            GC.SuppressFinalize(host);   // Mono's host disposes its panel when finalized, off the UI thread: a crash at exit
            dropDown.Items.Add(host);
            dropDown.Show(owner, new Point(0, owner.Height));
        }
    }
}
