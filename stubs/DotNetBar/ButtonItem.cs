// Stand-in for DevComponents.DotNetBar (DevComponents DotNetBar, not served by any registry):
// ZBFrm only declares and creates ButtonItem fields; no bar of this library shows them.
using System.ComponentModel;

namespace DevComponents.DotNetBar
{
    public class ButtonItem : Component
    {
        public string Name { get; set; }
    }
}
