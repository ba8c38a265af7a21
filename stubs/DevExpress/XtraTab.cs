// Stand-in for DevExpress.XtraTab (DevExpress WinForms, not served by any registry): a tab control
// on plain System.Windows.Forms.TabControl.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage { }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        XtraTabPage pending;
        public XtraTabControl() { TabPages = new XtraTabPageCollection(this); }
        public new XtraTabPageCollection TabPages { get; }

        /// <summary>A page set before it is added is selected once added.</summary>
        public XtraTabPage SelectedTabPage
        {
            get => SelectedTab as XtraTabPage;
            set { pending = value; if (base.TabPages.Contains(value)) { SelectedTab = value; pending = null; } }
        }
        public int SelectedTabPageIndex => SelectedIndex;

        internal void Added() { if (pending != null) SelectedTabPage = pending; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class XtraTabPageCollection
    {
        readonly XtraTabControl owner;
        internal XtraTabPageCollection(XtraTabControl owner) { this.owner = owner; }
        TabControl.TabPageCollection Pages => ((TabControl)owner).TabPages;
        public XtraTabPage this[int index] => (XtraTabPage)Pages[index];
        public int Count => Pages.Count;
        public bool Contains(XtraTabPage page) => Pages.Contains(page);
        public void AddRange(XtraTabPage[] pages) { Pages.AddRange(pages); owner.Added(); }

        /// <summary>Removing the selected page selects the first one.</summary>
        public void Remove(XtraTabPage page)
        {
            bool selected = owner.SelectedTab == page;
            Pages.Remove(page);
            if (selected && Pages.Count > 0) owner.SelectedIndex = 0;
        }
    }
}
