// Stand-in for DevExpress.LookAndFeel (DevExpress WinForms, not served by any registry):
// a look and feel keeps the chosen skin name; its painters draw plainly in that skin's colours.
using System.ComponentModel;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        public UserLookAndFeel() { Painter = new LookAndFeelPainters(this); }
        public string SkinName { get; private set; } = SkinManager.Default.Skins[0].SkinName;
        public void SetSkinStyle(string skinName) { SkinName = skinName; }
        public LookAndFeelPainters Painter { get; }
        internal SkinContainer Skin => SkinManager.Default.GetSkin(SkinName);
    }

    public class LookAndFeelPainters
    {
        public LookAndFeelPainters(UserLookAndFeel owner)
        {
            GroupPanel = new ObjectPainter(() => owner.Skin.BackColor, null);
            Border = new ObjectPainter(null, () => owner.Skin.FrameColor);
            Button = new ObjectPainter(() => owner.Skin.ButtonColor, () => owner.Skin.FrameColor);
        }
        public ObjectPainter GroupPanel { get; }
        public ObjectPainter Border { get; }
        public ObjectPainter Button { get; }
    }

    /// <summary>The program-wide look and feel, set from a form's component list.</summary>
    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel() { }
        public DefaultLookAndFeel(IContainer container) { container?.Add(this); }
        public UserLookAndFeel LookAndFeel => UserLookAndFeel.Default;
    }
}
