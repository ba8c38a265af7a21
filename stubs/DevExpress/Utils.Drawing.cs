// Stand-in for DevExpress.Utils.Drawing (DevExpress WinForms, not served by any registry):
// drawing arguments and plain painters on System.Drawing.
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    public enum IndicatorKind { Header, Row, Band, Footer }

    public class GraphicsCache
    {
        public GraphicsCache(Graphics g) { Graphics = g; }
        public Graphics Graphics { get; }
    }

    public class ObjectInfoArgs
    {
        public GraphicsCache Cache { get; set; }
        public Rectangle Bounds { get; set; }
    }

    public class StyleObjectInfoArgs : ObjectInfoArgs
    {
        public StyleObjectInfoArgs(GraphicsCache cache) { Cache = cache; }
    }

    /// <summary>Draws an object plainly: a fill and/or a frame in the colours it is given.</summary>
    public class ObjectPainter
    {
        readonly System.Func<Color> fill, frame;
        public ObjectPainter(System.Func<Color> fill, System.Func<Color> frame) { this.fill = fill; this.frame = frame; }
        public virtual void DrawObject(ObjectInfoArgs e)
        {
            Graphics g = e.Cache.Graphics;
            if (fill != null) using (var b = new SolidBrush(fill())) g.FillRectangle(b, e.Bounds);
            if (frame != null) using (var p = new Pen(frame())) g.DrawRectangle(p, e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1);
        }
    }
}
