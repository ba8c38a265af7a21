// Stand-in for DevExpress.XtraNavBar (DevExpress WinForms, not served by any registry):
// a small working navigation bar on plain System.Windows.Forms: groups with painted captions
// that expand and collapse, showing their links or a control container below the caption.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraNavBar
{
    public enum NavBarGroupStyle { Default, LargeIconsText, SmallIconsText, LargeIconsList, SmallIconsList, ControlContainer }

    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);
    public delegate void NavBarGroupEventHandler(object sender, NavBarGroupEventArgs e);

    public class NavBarLinkEventArgs : EventArgs
    {
        public NavBarLinkEventArgs(NavBarItemLink link) { Link = link; }
        public NavBarItemLink Link { get; }
    }

    public class NavBarGroupEventArgs : EventArgs
    {
        public NavBarGroupEventArgs(NavBarGroup group) { Group = group; }
        public NavBarGroup Group { get; }
    }

    public class ComponentCollectionItem : Component
    {
        public string Name { get; set; }
    }

    public class NavBarItem : ComponentCollectionItem
    {
        public string Caption { get; set; }
        public event NavBarLinkEventHandler LinkClicked;
        internal void RaiseLinkClicked(NavBarItemLink link) => LinkClicked?.Invoke(this, new NavBarLinkEventArgs(link));
    }

    public class NavBarItemLink
    {
        public NavBarItemLink(NavBarItem item) { Item = item; }
        public NavBarItem Item { get; }
    }

    /// <summary>The control a ControlContainer group shows when expanded.</summary>
    public class NavBarGroupControlContainer : Panel { }

    public class NavBarGroup : ComponentCollectionItem
    {
        bool expanded;
        internal NavBarControl NavBar;
        public string Caption { get; set; }
        public NavBarGroupStyle GroupStyle { get; set; }
        public NavBarGroupControlContainer ControlContainer { get; set; }
        public List<NavBarItemLink> ItemLinks { get; } = new List<NavBarItemLink>();

        public bool Expanded
        {
            get => expanded;
            set { if (expanded == value) return; expanded = value; NavBar?.OnGroupExpandedChanged(this); }
        }
    }

    public class NavBarGroupCollection : Collection<NavBarGroup>
    {
        readonly NavBarControl owner;
        internal NavBarGroupCollection(NavBarControl owner) { this.owner = owner; }
        public void AddRange(NavBarGroup[] groups) { foreach (NavBarGroup g in groups) Add(g); }
        /// <summary>
        /// Only adding is handled: removing, replacing or clearing groups does not lay out again or
        /// remove a body control in this stub, unlike DevExpress, where a removed group leaves the
        /// bar at once.
        /// </summary>
        protected override void InsertItem(int index, NavBarGroup item) { item.NavBar = owner; base.InsertItem(index, item); owner.PerformLayout(); }
    }

    public class NavBarHitInfo
    {
        public NavBarGroup Group { get; internal set; }
        public bool InGroupCaption { get; internal set; }
        /// <summary>The expand button at the right end of a group caption.</summary>
        public bool InExpandButton { get; internal set; }
        public bool InGroupButton => InExpandButton;
    }

    public class NavBarView
    {
        public NavBarView(string name) { ViewName = name; }
        public string ViewName { get; }
    }

    public class NavBarControl : Control
    {
        const int CaptionHeight = 26, ButtonWidth = 22, LinkHeight = 22;
        readonly Dictionary<NavBarGroup, Control> bodies = new Dictionary<NavBarGroup, Control>();
        readonly List<KeyValuePair<NavBarGroup, Rectangle>> captions = new List<KeyValuePair<NavBarGroup, Rectangle>>();

        public NavBarControl()
        {
            Groups = new NavBarGroupCollection(this);
            ResizeRedraw = true;
        }

        public NavBarGroupCollection Groups { get; }
        /// <summary>The one plain view this stand-in draws.</summary>
        public List<NavBarView> AvailableNavBarViews { get; } = new List<NavBarView> { new NavBarView("FlatView") };
        public event NavBarGroupEventHandler GroupExpanded;
        public event NavBarGroupEventHandler GroupCollapsed;

        internal void OnGroupExpandedChanged(NavBarGroup group)
        {
            PerformLayout();
            Invalidate();
            (group.Expanded ? GroupExpanded : GroupCollapsed)?.Invoke(this, new NavBarGroupEventArgs(group));
        }

        public NavBarHitInfo CalcHitInfo(Point pt)
        {
            var info = new NavBarHitInfo();
            foreach (var c in captions)
                if (c.Value.Contains(pt))
                {
                    info.Group = c.Key;
                    info.InGroupCaption = true;
                    info.InExpandButton = pt.X >= c.Value.Right - ButtonWidth;
                }
            return info;
        }

        /// <summary>
        /// Bodies are built only when the handle is created, so a group added later, or a link
        /// added to a group's ItemLinks afterwards, gets no body in this stub, unlike DevExpress,
        /// which shows it at once.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            foreach (NavBarGroup group in Groups)
            {
                if (bodies.ContainsKey(group)) continue;
                Control body = group.ControlContainer;
                // Every style but ControlContainer shows plain text links here, unlike DevExpress,
                // whose icon styles draw item images in large or small layouts.
                if (group.GroupStyle != NavBarGroupStyle.ControlContainer || body == null)
                {
                    body = new Panel();
                    int y = 4;
                    foreach (NavBarItemLink link in group.ItemLinks)
                    {
                        var label = new LinkLabel { Text = link.Item.Caption, AutoSize = true, Location = new Point(24, y) };
                        NavBarItemLink l = link;
                        label.LinkClicked += (s, a) => l.Item.RaiseLinkClicked(l);
                        body.Controls.Add(label);
                        y += LinkHeight;
                    }
                    body.Height = y + 4;
                }
                bodies[group] = body;
                if (body.Parent != this) Controls.Add(body);
            }
            PerformLayout();
        }

        /// <summary>Captions one under another; an expanded group's body below its caption. A control container takes the height left over.</summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int rest = ClientSize.Height - Groups.Count * CaptionHeight;
            foreach (NavBarGroup g in Groups)
                if (g.Expanded && bodies.TryGetValue(g, out Control b) && b != g.ControlContainer) rest -= b.Height;
            captions.Clear();
            int y = 0;
            foreach (NavBarGroup g in Groups)
            {
                captions.Add(new KeyValuePair<NavBarGroup, Rectangle>(g, new Rectangle(0, y, ClientSize.Width, CaptionHeight)));
                y += CaptionHeight;
                if (!bodies.TryGetValue(g, out Control body)) continue;
                body.Visible = g.Expanded;
                if (!g.Expanded) continue;
                int h = body == g.ControlContainer ? Math.Max(60, rest) : body.Height;
                body.SetBounds(0, y, ClientSize.Width, h);
                y += h;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (var c in captions)
            {
                Rectangle r = c.Value;
                e.Graphics.FillRectangle(SystemBrushes.ControlLight, r);
                e.Graphics.DrawRectangle(SystemPens.ControlDarkDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                using (var b = new SolidBrush(Enabled ? SystemColors.ControlText : SystemColors.GrayText))
                {
                    var fmt = new StringFormat { LineAlignment = StringAlignment.Center };
                    e.Graphics.DrawString(c.Key.Caption, Font, b, new RectangleF(r.X + 6, r.Y, r.Width - ButtonWidth - 6, r.Height), fmt);
                    fmt.Alignment = StringAlignment.Center;
                    e.Graphics.DrawString(c.Key.Expanded ? "▲" : "▼", Font, b, new RectangleF(r.Right - ButtonWidth, r.Y, ButtonWidth, r.Height), fmt);
                }
            }
        }

        /// <summary>MouseDown handlers run first; then a left click on a caption toggles that group.</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            NavBarHitInfo info = CalcHitInfo(e.Location);
            if (info.InGroupCaption) info.Group.Expanded = !info.Group.Expanded;
        }
    }
}
