// Stand-in for DevExpress.Skins (DevExpress WinForms, not served by any registry):
// the skins this stand-in has, each a name and the plain colours its painters use.
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.Skins
{
    public class SkinContainer
    {
        public SkinContainer(string name, Color back, Color frame, Color button) { SkinName = name; BackColor = back; FrameColor = frame; ButtonColor = button; }
        public string SkinName { get; }
        public Color BackColor { get; }
        public Color FrameColor { get; }
        public Color ButtonColor { get; }
    }

    public class SkinManager
    {
        public static SkinManager Default { get; } = new SkinManager();
        public List<SkinContainer> Skins { get; } = new List<SkinContainer>
        {
            new SkinContainer("Office 2007 Blue", Color.FromArgb(191, 219, 255), Color.FromArgb(101, 147, 207), Color.FromArgb(221, 236, 254)),
            new SkinContainer("Office 2007 Silver", Color.FromArgb(208, 212, 221), Color.FromArgb(132, 138, 150), Color.FromArgb(235, 237, 241)),
            new SkinContainer("Office 2007 Black", Color.FromArgb(83, 83, 83), Color.FromArgb(40, 40, 40), Color.FromArgb(150, 150, 150)),
            new SkinContainer("Caramel", Color.FromArgb(231, 218, 188), Color.FromArgb(160, 130, 90), Color.FromArgb(245, 236, 214)),
            new SkinContainer("Lilian", Color.FromArgb(225, 222, 240), Color.FromArgb(140, 130, 180), Color.FromArgb(243, 241, 250)),
            new SkinContainer("Money Twins", Color.FromArgb(197, 217, 239), Color.FromArgb(90, 120, 160), Color.FromArgb(228, 238, 249)),
        };
        /// <summary>The skin of that name, or the first one.</summary>
        public SkinContainer GetSkin(string name) => Skins.Find(s => s.SkinName == name) ?? Skins[0];
    }
}
