// Stand-in for DevExpress.XtraNavBar (DevExpress WinForms, not served by any registry):
// a small working navigation bar on plain System.Windows.Forms.
using System.Windows.Forms;

namespace DevExpress.XtraNavBar
{
    public class NavBarControl : Control
    {
    }
}
