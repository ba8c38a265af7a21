// Stand-in for DevExpress.XtraTabbedMdi (DevExpress WinForms, not served by any registry):
// follows the MDI children of its parent form and reports when the active one changes.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraTabbedMdi
{
    public class XtraTabbedMdiManager : Component
    {
        Form mdiParent;
        public XtraTabbedMdiManager(IContainer container) { container?.Add(this); }
        public event EventHandler SelectedPageChanged;

        public Form MdiParent
        {
            get => mdiParent;
            set
            {
                if (mdiParent != null) mdiParent.MdiChildActivate -= OnChildActivate;
                mdiParent = value;
                if (value != null) value.MdiChildActivate += OnChildActivate;
            }
        }

        void OnChildActivate(object sender, EventArgs e) => SelectedPageChanged?.Invoke(this, e);
    }
}
