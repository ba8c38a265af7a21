// Stand-in for DevExpress.XtraBars.Ribbon.Gallery (DevExpress WinForms, not served by any registry):
// the drop-down copy of a ribbon gallery, with the display options its drop-down shows.
using System.Drawing;

namespace DevExpress.XtraBars.Ribbon.Gallery
{
    public class InDropDownGallery : BaseGallery
    {
        public bool AllowFilter { get; set; } = true;
        public bool ShowItemText { get; set; }
        public bool ShowGroupCaption { get; set; }
        public bool AllowHoverImages { get; set; }
        public int ColumnCount { get; set; } = 1;
        public Size ImageSize { get; set; } = new Size(32, 17);

        /// <summary>Replaces the groups with copies of the gallery's groups and items.</summary>
        public void CreateFrom(BaseGallery gallery)
        {
            Groups.Clear();
            foreach (GalleryItemGroup group in gallery.Groups)
            {
                var copy = new GalleryItemGroup { Caption = group.Caption };
                foreach (GalleryItem item in group.Items)
                    copy.Items.Add(new GalleryItem { Caption = item.Caption, Hint = item.Hint, Image = item.Image, HoverImage = item.HoverImage });
                Groups.Add(copy);
            }
        }
    }
}
