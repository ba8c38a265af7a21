// Stand-in for DevExpress.XtraBars (DevExpress WinForms, not served by any registry):
// bar items shown as plain System.Windows.Forms buttons, labels, editors and menus.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// Each BarItem makes its own WinForms control for a ribbon group or status bar, and its own
    /// ToolStrip entry for a menu. Bind copies Caption, Enabled and Visibility to that control on
    /// every Changed event and unhooks itself when the control is disposed. Clicks go through
    /// PerformClick, which raises ItemClick only while the item is enabled. Menus are built anew on
    /// each show and disposed after they close.
    /// </summary>
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    public class BarItemLinkCollection : List<BarItem> { }

    public class BarItem : Component
    {
        string caption; bool enabled = true; BarItemVisibility visibility;
        public string Name { get; set; }
        public int Id { get; set; }
        public int ImageIndex { get; set; } = -1;
        public object Tag { get; set; }
        public RibbonItemStyles RibbonStyle { get; set; }
        public string Caption { get => caption; set { caption = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public bool Enabled { get => enabled; set { enabled = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public BarItemVisibility Visibility { get => visibility; set { visibility = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public event ItemClickEventHandler ItemClick;
        internal event EventHandler Changed;

        public virtual void PerformClick()
        {
            if (Enabled) ItemClick?.Invoke(this, new ItemClickEventArgs(this));
        }

        /// <summary>The control that shows a link to this item in a ribbon group or status bar.</summary>
        internal virtual Control CreateLinkControl()
        {
            var b = new Button { AutoSize = true, FlatStyle = FlatStyle.Flat, Margin = new Padding(1) };
            b.FlatAppearance.BorderSize = 0;
            // Only the Large style changes the button in this stub: an item styled
            // SmallWithoutText still shows its caption, and ImageIndex draws no image, unlike
            // DevExpress.
            if ((RibbonStyle & RibbonItemStyles.Large) != 0) b.MinimumSize = new Size(60, 64);
            b.Click += (s, e) => PerformClick();
            return Bind(b, b);
        }

        /// <summary>A menu entry for this item in a sub-menu or popup menu.</summary>
        internal virtual ToolStripItem CreateMenuItem()
        {
            var m = new ToolStripMenuItem(Caption) { Enabled = Enabled, Visible = Visibility != BarItemVisibility.Never };
            m.Click += (s, e) => PerformClick();
            return m;
        }

        /// <summary>Keeps the shown control in step with Caption, Enabled and Visibility.</summary>
        internal Control Bind(Control c, Control text)
        {
            EventHandler sync = (s, e) => { text.Text = Caption; c.Enabled = Enabled; c.Visible = Visibility != BarItemVisibility.Never; };
            sync(null, null);
            Changed += sync;
            c.Disposed += (s, e) => Changed -= sync;
            return c;
        }

        internal static ContextMenuStrip CreateMenu(IEnumerable<BarItem> links)
        {
            var menu = new ContextMenuStrip();
            foreach (BarItem item in links) menu.Items.Add(item.CreateMenuItem());
            DisposeWhenClosed(menu);
            return menu;
        }

        internal static void DisposeWhenClosed(ToolStripDropDown dropDown)
        {
            dropDown.Closed += (s, e) => dropDown.BeginInvoke((Action)dropDown.Dispose);
        }
    }

    public class BarButtonItem : BarItem { }

    public class BarLargeButtonItem : BarButtonItem { }

    public class BarButtonGroup : BarItem { }

    public class BarCheckItem : BarItem
    {
        /// <summary>
        /// Changing Checked raises no Changed event here, so a shown button or menu entry does not
        /// follow it, and this stub has no CheckedChanged event, unlike DevExpress.
        /// </summary>
        public bool Checked { get; set; }

        public override void PerformClick()
        {
            if (!Enabled) return;
            Checked = !Checked;
            base.PerformClick();
        }

        internal override ToolStripItem CreateMenuItem()
        {
            var m = (ToolStripMenuItem)base.CreateMenuItem();
            m.Checked = Checked;
            return m;
        }
    }

    public class BarStaticItem : BarItem
    {
        public StringAlignment TextAlignment { get; set; }

        internal override Control CreateLinkControl()
        {
            var l = new Label { AutoSize = true, Margin = new Padding(3, 6, 3, 3) };
            return Bind(l, l);
        }
    }

    /// <summary>A drop-down button listing its item links.</summary>
    public class BarSubItem : BarItem
    {
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        internal override Control CreateLinkControl()
        {
            Control b = base.CreateLinkControl();
            b.Click += (s, e) => CreateMenu(ItemLinks).Show(b, new Point(0, b.Height));
            return b;
        }

        internal override ToolStripItem CreateMenuItem()
        {
            var m = new ToolStripMenuItem(Caption) { Enabled = Enabled };
            foreach (BarItem item in ItemLinks) m.DropDownItems.Add(item.CreateMenuItem());
            return m;
        }
    }

    /// <summary>A caption beside an editor made by the repository item Edit; the editor edits EditValue.</summary>
    public class BarEditItem : BarItem
    {
        object editValue; Control editor; bool syncing;
        public RepositoryItem Edit { get; set; }
        public int Width { get; set; } = 60;
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get => editValue;
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                if (editor != null && !syncing) { syncing = true; Edit.SetEditValue(editor, value); syncing = false; }
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal override Control CreateLinkControl()
        {
            var p = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = new Padding(1) };
            var label = new Label { AutoSize = true, Margin = new Padding(3, 6, 3, 3) };
            editor = Edit.CreateEditor();
            editor.Width = Width;
            Edit.SetEditValue(editor, editValue);
            Control ed = editor;
            Edit.SubscribeChanged(ed, (s, e) =>
            {
                if (syncing) return;
                syncing = true; EditValue = Edit.GetEditValue(ed); syncing = false;
            });
            p.Controls.Add(label);
            p.Controls.Add(ed);
            return Bind(p, label);
        }
    }

    /// <summary>A gallery in a ribbon group: its items in a row and a button that drops the whole gallery down.</summary>
    public class RibbonGalleryBarItem : BarItem
    {
        public RibbonGallery Gallery { get; } = new RibbonGallery();

        internal override Control CreateLinkControl()
        {
            var strip = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = new Padding(1) };
            var tip = new ToolTip();
            foreach (GalleryItemGroup group in Gallery.Groups)
                foreach (GalleryItem item in group.Items)
                {
                    var b = new Button { Image = item.Image, FlatStyle = FlatStyle.Flat, Margin = new Padding(1) };
                    b.Size = item.Image == null ? new Size(60, 28) : item.Image.Size + new Size(8, 8);
                    if (item.Image == null) b.Text = item.Caption;
                    tip.SetToolTip(b, item.Hint ?? item.Caption);
                    GalleryItem it = item;
                    b.Click += (s, e) => Gallery.RaiseItemClick(it);
                    strip.Controls.Add(b);
                }
            var drop = new Button { Text = "▼", Size = new Size(22, 28), Margin = new Padding(1) };
            drop.Click += (s, e) => Gallery.ShowDropDown(drop);
            strip.Controls.Add(drop);
            return Bind(strip, strip);
        }
    }

    /// <summary>A menu of item links, shown at a screen point.</summary>
    public class PopupMenu : Component
    {
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public void ShowPopup(Point screenPoint) => BarItem.CreateMenu(ItemLinks).Show(screenPoint);
    }

    public class PopupControlContainer : Panel { }
}
