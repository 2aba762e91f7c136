/*
 * Entities for the drawings: OrderLine is a yellow segment that tests whether bar circles lie on
 * it, ParLine draws a level label and a storey-height dimension at fixed x left of the drawing,
 * and ColumnBounV wraps the 4× column outline and passes drawing, bounds and moves to it.
 */
using Cherry; using Bamboo;

namespace WallColumn
{
    /// <summary>
    /// 排序线：沿一条边（或拖出的一条线）取出压在线上的竖筋。
    /// </summary>
    public class OrderLine : Entity
    {
        public Point2D SP, EP;
        public OrderLine(Point2D sp, Point2D ep) { SP = sp; EP = ep; Color = Color3ub.Yellow; }
        /// <summary>拖出了一条线（不是原地单击）</summary>
        public bool isTrue { get { return (SP & EP) > 100; } }
        /// <summary>竖筋圆（半径 20 内）压在线上</summary>
        public bool isAbove(Z_Bar z)
        {
            Point2D p = z.Point;
            // Builds a 40 by 40 box around the bar centre and tests it against the segment; a bar
            // at (1000, 500) gives the box (980, 480)–(1020, 520).
            return new Box2D(p.X - 20, p.Y - 20, p.X + 20, p.Y + 20).Intersection(new Line2D(SP, EP));
        }
        public override void DrawShow() { ZAN.DrawLine(Color, SP, EP); }
        /// <summary>
        /// Takes the min and max on each axis, so the box is valid whichever way the line was
        /// dragged.
        /// </summary>
        public override Box2D DBox() { return new Box2D(System.Math.Min(SP.X, EP.X), System.Math.Min(SP.Y, EP.Y), System.Math.Max(SP.X, EP.X), System.Math.Max(SP.Y, EP.Y)); }
    }

    /// <summary>
    /// 立面图中的楼层标高线：Y 为标高，RX 为线的右端，B 为自 Y 向上标注的层高（0 不标）。
    /// 线本身由 EVForm 画，这里只画标高与层高尺寸。
    /// </summary>
    public class ParLine : Entity
    {
        public double Y, RX, B, W;
        public ParLine(double y, double w, double b) { Y = y; W = w; B = b; RX = 0; Color = Color3ub.White; }
        public override void DrawShow()
        {
            // The level is shown in metres with three decimals: Y = 3600 gives "3.600".
            ZAN.DrawString(Color, (Y / 1000).ToString("0.000"), new Point2D(-1400, Y + 40), 150, 0, 0, 0.7);
            if (B <= 0) return;
            ZAN.DrawLine(Color, -1450, Y, -1450, Y + B);
            ZAN.DrawString(Color, B.ToString("0"), new Point2D(-1470, Y + B / 2), 150, System.Math.PI / 2, 1, 0.7);
        }
        /// <summary>
        /// With RX still 0 from the constructor the box spans x from −1470 to 0; when B is 0 it has
        /// no height.
        /// </summary>
        public override Box2D DBox() { return new Box2D(-1470, Y, System.Math.Max(RX, -1400), Y + B); }
    }

    /// <summary>
    /// 立面图左侧的柱截面外框：外框的 4 倍图形（ColumnLine.Entity4），与 ColumnGuJinV、Z_BarV 一致。
    /// </summary>
    public class ColumnBounV : Entity
    {
        Entity E;
        public ColumnBounV(ColumnLine L) { E = L.Entity4(); Color = Color3ub.White; }
        /// <summary>上移 vy 的复制（上层的外框）</summary>
        public ColumnBounV(ColumnBounV b, double vy) { E = b.E.Copy(); E.Move(0, vy, 0); Color = b.Color; }
        /// <summary>
        /// Created is called only while the entity is in a document.
        /// </summary>
        public override void Move(double x, double y, double z) { E.Move(x, y, z); if (Document != null) Created(); }
        public override Box2D DBox() { return E.DBox(); }
        public override void DrawShow() { E.DrawShow(); }
    }
}
