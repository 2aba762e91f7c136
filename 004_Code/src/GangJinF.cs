/*
 * Wraps one GangJin record as an Entity that can be drawn and picked, with all of its geometry
 * held in GJData. DrawShow turns the record's GJPS vertices into the display polyline `points`, or
 * uses a flat SX–EX line at Y1 when there are fewer than two vertices. It trims that polyline to
 * SX and EX and maps each raw Y through LiangGC.setting.fushitu_xiShu plus the Y offset. It then
 * places every DaJie entry at its cumulative x and fills psdj and psdj2. GetPinch, DrawSelect,
 * EditDjOrZaoXin and FindEndCatch read those lists as the last DrawShow left them, so DrawShow
 * must run first. Most edits write into GJData and are followed by Created(), and the drag
 * handlers add undo and refresh only when the dragged entity is this one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cherry;
using Bamboo;
using Seltetix;
namespace Code
{
    public class GangJinF : Entity
    {
        /// <summary>
        /// Colour for the DaJie marks drawn in DrawShow.
        /// </summary>
        Color3ub djcolor = Color3ub.Cyan;
        /// <summary>
        /// Line colour that GJColor returns while IsChanC is false.
        /// </summary>
        Color3ub gjcolor = Color3ub.Magenta;
        /// <summary>
        /// Holds one anchor per DaJie entry that fell inside the vertex X range: the mark point for
        /// type 4, otherwise its centre. It supplies pinch positions, hit boxes and text
        /// breakpoints, and its count can be lower than ListDaJie.Count.
        /// </summary>
        List<Point2D> psdj = new List<Point2D>();
        /// <summary>
        /// Display polyline rebuilt by DrawShow in drawn coordinates, with Y already scaled and
        /// offset; GetPinch and EditDjOrZaoXin read its first and last points.
        /// </summary>
        List<Point2D> points = new List<Point2D>();
        /// <summary>
        /// Snap points for FindEndCatch: each mark's centre, plus both span ends for marks with a
        /// positive length.
        /// </summary>
        List<Point2D> psdj2 = new List<Point2D>();
        /// <summary>
        /// Bounding-box extents grown by calcNum. They start as a 300-unit box around the origin
        /// and are never reset, so the box only widens across redraws.
        /// </summary>
        long num = -300;
        long num2 = -300;
        long num3 = 300;
        long num4 = 300;
        double until = 1.0 / Math.Sqrt(2);
        /// <summary>
        /// Creates an entity with no GangJin; GJData stays null until GJDATA is set, and every data
        /// property dereferences it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public GangJinF()
        {
        }
        /// <summary>
        /// Binds the record and copies its Layer and Color onto the entity; no drawing state exists
        /// until DrawShow runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public GangJinF(GangJin gjData)
        {
            GJData = gjData;
            Layer = gjData.Layer;
            Color = gjData.Color;
        }
        GangJin GJData;
        public GangJin GJDATA
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return GJData; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { GJData = value; }
        }
        /// <summary>
        /// These setters write through to GJData and then call Created(); the ListDaJie, CengShu,
        /// YaoJinType and Num setters below skip that call.
        /// </summary>
        public long[] ELen { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return GJData.ELen; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set { GJData.ELen = value; Created(); } }
        public double EX { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return GJData.EX; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set { GJData.EX = value; Created(); } }
        public long[] SLen { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return GJData.SLen; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set { GJData.SLen = value; Created(); } }
        public double SX { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return GJData.SX; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set { GJData.SX = value; Created(); } }
        /// <summary>
        /// Y reads GJData.YF, not GJData.Y. It is the offset added after scaling in every drawn
        /// coordinate, while GetPoint uses GJData.Y as the raw height of a flat line.
        /// </summary>
        public double Y { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return GJDATA.YF; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set { GJDATA.YF = value; Created(); } }
        public double Y1 { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return GJData.Y1; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set { GJData.Y1 = value; Created(); } }
        public double Z { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return GJData.Z; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set { GJData.Z = value; Created(); } }
        public JB_ZJ_B FristSJZ { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return GJData.FristSJZ; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set { GJData.FristSJZ = value; Created(); } }
        public List<DaJie> ListDaJie { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return GJData.ListDaJie; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set { GJData.ListDaJie = value; } }
        public long Lenght { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return GJData.Lenght; } }
        public int CengShu { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return GJData.CengShu; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set { GJData.CengShu = value; } }
        public int YaoJinType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return GJData.YaoJinType; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set { GJData.YaoJinType = value; } }
        public uint Num { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return GJData.Num; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set { GJData.Num = value; } }
        public ZhuData RZhu { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return GJData.RZhu; } }
        public ZhuData LZhu { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return GJData.LZhu; } }
        public bool IsChanC { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return isChanc; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set { isChanc = value; } }
        bool isChanc = false;
        /// <summary>
        /// Orange while IsChanC is set, otherwise magenta.
        /// </summary>
        public Color3ub GJColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (isChanc) return Color3ub.Orange; else return gjcolor;
            }
        }
        /// <summary>
        /// X为绝对坐标，
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public double GetPoint(double x)
        {
            // With fewer than two vertices the line is flat at GJData.Y, so every x returns the
            // same scaled height.
            if (GJData.GJPS == null || GJData.GJPS.Count < 2) return GJData.Y * LiangGC.setting.fushitu_xiShu + Y;
            else
            {
                double y = GJData.Y;
                // Finds the first vertex at or past x and interpolates on the segment that ends
                // there; an x before the first vertex extends the first segment. Example: vertices
                // (0,0) and (1000,100) with x 500 give a raw y of 50, which is returned as 50 *
                // fushitu_xiShu + Y.
                for (int i = 1; i < GJData.GJPS.Count; i++)
                {
                    if (GJData.GJPS[i].X >= x)
                    {
                        // The vertical line at x is intersected with the segment's carrier line,
                        // so the result stays on that line even outside the segment.
                        y = new Line2D(x, 0, x, 10).IntersectPt(new Line2D(GJData.GJPS[i - 1].X, GJData.GJPS[i - 1].Y, GJData.GJPS[i].X, GJData.GJPS[i].Y)).Y;
                        return y * LiangGC.setting.fushitu_xiShu + Y;
                    }
                }
                // x lies past the last vertex, so the last segment is extended.
                y = new Line2D(x, 0, x, 10).IntersectPt(new Line2D(GJData.GJPS[GJData.GJPS.Count - 2].X, GJData.GJPS[GJData.GJPS.Count - 2].Y, GJData.GJPS[GJData.GJPS.Count - 1].X, GJData.GJPS[GJData.GJPS.Count - 1].Y)).Y;
                return y * LiangGC.setting.fushitu_xiShu + Y;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void DrawShow(bool a = false)
        {
            // With no usable vertices, a flat two-point line at Y1 from SX to EX is written back
            // into GJData.GJPS, so later calls take the vertex branch.
            if (GJData.GJPS == null || GJData.GJPS.Count < 2)
            {
                points.Add(new Point2D(GJData.SX, GJData.Y1, 0));
                points.Add(new Point2D(GJData.EX, GJData.Y1, 0));
                GJData.GJPS = points.Select(t => new JinPoint(t.X, t.Y, GJData.Z)).ToList();
            }
            else
                points = GJData.GJPS.Select(p => new Point2D(p.X, p.Y, 0)).ToList();
            double dy1 = Y1 * LiangGC.setting.fushitu_xiShu;
            if (points.Count < 2)
            {
                points.Clear();
                points.Add(new Point2D(SX, Y + dy1, 0));
                points.Add(new Point2D(EX, Y + dy1, 0));
            }
            else
            {
                // When SX differs from the first vertex, CommonClass.FindPt returns a pair of
                // points for SX. Vertices left of the second point are dropped and the first is
                // put in front, so the line starts at SX.
                if (SX != points[0].X)
                {
                    Point2D[] ps = CommonClass.FindPt(points, new Point2D(SX, Y1, 0));
                    points.RemoveAll(p => p.X < ps[1].X);
                    points.Insert(0, ps[0]);
                }
                // The end is trimmed the same way. Extending past the last vertex removes vertices
                // from ps[0].X on and appends ps[1]. Shortening removes vertices from ps[1].X on
                // and appends a point with ps[0]'s X and ps[1]'s Y.
                if (EX != points.Last().X)
                {
                    Point2D[] ps = CommonClass.FindPt(points, new Point2D(EX, GJData.Y2, 0));
                    if (EX > points.Last().X)
                    {
                        points.RemoveAll(p => p.X >= ps[0].X);
                        points.Add(new Point2D(ps[1].X, ps[1].Y, 0));
                    }
                    else
                    {
                        points.RemoveAll(p => p.X >= ps[1].X);
                        points.Add(new Point2D(ps[0].X, ps[1].Y, 0));
                    }
                }
                // Heights are mapped to drawing space only here, so the trimming above works on
                // raw values. Example: raw Y 40 with fushitu_xiShu 2 and Y 1000 is drawn at 1080.
                for (int i = 0; i < points.Count; i++)
                {
                    Point2D t = points[i];
                    t.Y = t.Y * LiangGC.setting.fushitu_xiShu + Y;
                    points[i] = t;
                }
            }
            // Uses GJColor, so an entity with IsChanC set is drawn orange.
            ZAN.DrawLineS(GJColor, points, FristSJZ.ZJ);
            // Runs after trimming and scaling, so the box follows the final drawn points.
            calcNum();
            // Both lists are cleared on every redraw, so anchors of removed or moved marks do not
            // linger.
            psdj.Clear();
            psdj2.Clear();
            if (ListDaJie.Count > 0)
            {
                #region 画出大结断点
                // Marks are placed on the raw GJPS vertices, not on the trimmed points; the
                // fallback is a flat line at Y.
                var ps = GJData.GJPS;
                if (ps == null || ps.Count < 2)
                {
                    ps = new List<JinPoint>();
                    ps.Add(new JinPoint(GJData.SX, Y, 0));
                    ps.Add(new JinPoint(GJData.EX, Y, 0));
                }
                // Each DaJie x adds to the running position, starting from SX. Example: x values
                // 3000 and 2500 with SX 0 put the marks at 3000 and 5500.
                double tx = SX;// x == 大结距离端点距离
                for (int i = 0; i < ListDaJie.Count; i++)
                {
                    tx += ListDaJie[i].x;

                    // Sets the half-width of the mark. Type 4 is a single point, and types 1 and 2
                    // always use 50. Other types use half their length, or 50 when the length is
                    // not positive. Example: type 3 with length 800 at tx 3000 spans 2600 to 3400.
                    double t = ListDaJie[i].type == 4 ? 0 : ListDaJie[i].length > 0 ? ListDaJie[i].length / 2 : 50;
                    if (ListDaJie[i].type == 1 || ListDaJie[i].type == 2) t = 50;
                    // Despite the names, tmax is the left end and tmin the right end; both are
                    // clamped to the vertex X range.
                    double tmax = tx - t;
                    double tmin = tx + t;
                    tmax = Math.Max(tmax, ps[0].X);
                    tmin = Math.Min(tmin, ps.Last().X);
                    // A mark lying wholly outside the vertex range ends up with its left end
                    // beyond its right end, so it is skipped and adds nothing to psdj or psdj2.
                    if (tmax <= tmin)
                    {
                        int i1 = -1, i2 = -1;
                        int ifindx = 0;
                        Point2D p1 = new Point2D(), p2 = new Point2D(), p3 = new Point2D();
                        // One pass over the segments; segments ending left of tmax are skipped.
                        // The first segment reaching tmax gives p1 and i1, the first vertex after
                        // the left end. The first reaching tx gives the centre p3, and the one
                        // reaching tmin gives p2 and i2, the last vertex before the right end.
                        // Type 4 stops after p1.
                        for (int x = 0; x < ps.Count - 1; x++)
                        {
                            if (ps[x + 1].X < tmax) continue;
                            Line2D line = new Line2D(ps[x].X, ps[x].Y, ps[x + 1].X, ps[x + 1].Y);
                            if (i1 == -1 && ps[x + 1].X >= tmax)
                            {
                                p1 = line.IntersectPt(new Line2D(tmax, 0, tmax, 10));
                                i1 = x + 1;
                                if (ListDaJie[i].type == 4)
                                {
                                    break;
                                }
                            }
                            if (ifindx == 0 && ps[x + 1].X >= tx)
                            {
                                p3 = line.IntersectPt(new Line2D(tx, 0, tx, 10));
                                ifindx = 1;
                            }
                            if (i1 > -1 && ps[x + 1].X >= tmin)
                            {
                                p2 = line.IntersectPt(new Line2D(tmin, 0, tmin, 10));
                                i2 = x;
                                break;
                            }
                        }
                        // The intersections were taken on raw vertices, so each found point is
                        // scaled here.
                        p1.Y = p1.Y * LiangGC.setting.fushitu_xiShu + Y;
                        // A type 4 mark is drawn with DrawCake at p1, size 50, and p1 serves as
                        // both its anchor and its snap point.
                        if (ListDaJie[i].type == 4)
                        {
                            ZAN.DrawCake(djcolor, p1, 50);
                            psdj.Add(p1);
                            psdj2.Add(p1);
                        }
                        else
                        {
                            p2.Y = p2.Y * LiangGC.setting.fushitu_xiShu + Y;
                            p3.Y = p3.Y * LiangGC.setting.fushitu_xiShu + Y;
                            // The span follows the line through p1, any vertices strictly inside,
                            // then p2; when no vertex lies inside, i1 exceeds i2 and only the two
                            // ends are used.
                            List<Point2D> lps = new List<Point2D>() { p1 };
                            if (i1 <= i2)
                                for (int x = i1; x <= i2; x++)
                                    lps.Add(new Point2D(ps[x].X, ps[x].Y * LiangGC.setting.fushitu_xiShu + Y, 0));
                            lps.Add(p2);
                            ZAN.DrawLineS(djcolor, lps, FristSJZ.ZJ + 15);
                            psdj.Add(p3);
                            // Span ends become snap points only for marks with an explicit length.
                            if (ListDaJie[i].length > 0)
                            {
                                psdj2.Add(p1);
                                psdj2.Add(p2);
                            }
                            psdj2.Add(p3);

                        }
                    }
                }
                #endregion
            }

        }
        /// <summary>
        /// 选择的所长度显示
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DrawSelect()
        {
            // Draws end shapes from SLen and ELen at the baseline, then writes a length label and
            // a JB+ZJ label for each stretch between anchors. It relies on points and psdj from
            // the last DrawShow.
            var lps = new List<Point2D>();
            // Baseline height, in drawn coordinates, for every shape and label below.
            double y = Y + Y1 * LiangGC.setting.fushitu_xiShu;
            if (GJData.sLenCount > 0)
            {
                // An absolute first value of 10 means SLen itself holds (dx, dy) pairs. They are
                // added in reverse, from pair (Length-1)/2-1 down to pair 1, ending at SX and a
                // 20-unit tick. Example: a Length of 7 uses indices 4,5 and then 2,3.
                if (Math.Abs(GJData.SLen[0]) == 10)
                {
                    for (var i = (SLen.Length - 1) / 2 - 1; i > 0; i--)
                    {
                        lps.Add(new Point2D(SX + SLen[i * 2], y + SLen[i * 2 + 1], 0));
                    }
                    lps.Add(new Point2D(SX, y, 0));
                    lps.Add(new Point2D(SX + 20, y, 0));
                }
                else
                {
                    // Otherwise the shape starts with a 20-unit tick into the line, then the first
                    // drawn point, and DuanDianTuXing appends steps taken from GJData.L.
                    lps.Add(new Point2D(points[0].X + 20, points[0].Y, 0));
                    lps.Add(points[0]);
                    DuanDianTuXing(lps, SLen, points[0]);
                }
                ZAN.DrawLineS(GJColor, lps, FristSJZ.ZJ);
            }
            if (GJData.eLenCount > 0)
            {
                lps.Clear();
                // Same at the end, except that the pair x offsets are multiplied by ELen[1] and
                // the tick points back toward the start.
                if (Math.Abs(GJData.ELen[0]) == 10)
                {
                    for (var i = (ELen.Length - 1) / 2 - 1; i > 0; i--)
                    {
                        lps.Add(new Point2D(EX + ELen[i * 2] * ELen[1], y + ELen[i * 2 + 1], 0));
                    }
                    lps.Add(new Point2D(EX, y, 0));
                    lps.Add(new Point2D(EX - 20, y, 0));
                }
                else
                {
                    var ep = points.Last();
                    lps.Add(new Point2D(ep.X - 20, ep.Y, 0));
                    lps.Add(ep);
                    DuanDianTuXing(lps, ELen, ep);
                }
                ZAN.DrawLineS(GJColor, lps, FristSJZ.ZJ);
            }
            #region 写字
            // The text colour is set once here for all labels below.
            OpenGLV.VGL.Color3ub(Color3ub.Yellow);
            Point2D p1 = new Point2D(), p2 = new Point2D();
            if (ListDaJie.Count > 0)
            {
                double x1 = SX, x2 = 0;
                string s = "";
                var jb = FristSJZ;
                if (ListDaJie.Count > 0)
                {
                    // Each stretch runs from x1 to the next anchor, and i goes one past psdj so
                    // the final stretch to EX can be written. Length text goes 30 above the
                    // baseline and the JB+ZJ label 230 below it.
                    for (int i = 0; i <= psdj.Count; i++)
                    {
                        if (i == 0)
                        {
                            // With no anchors at all, because every mark fell out of range,
                            // nothing is written.
                            if (i > psdj.Count - 1) return;
                            x2 = psdj[i].X;
                            s = GJData.GetLenght(i).DelGeWei(5, 0.01).ToString();
                            jb = FristSJZ;
                            // Appends GetLenght(i) + sLenCount in parentheses, computed from the
                            // unrounded length, not the DelGeWei text.
                            if (GJData.sLenCount > 0)
                                s = s + "(" + (GJData.GetLenght(i) + GJData.sLenCount) + @"\X)";
                            p1 = new Point2D(x1, y + 30, 0);
                            p2 = new Point2D(x2, y + 30, 0);
                            SHX.DrawText(s, p1, p2, 200);
                            s = jb.JB + jb.ZJ;
                            p1 = new Point2D(x1, y - 230, 0);
                            p2 = new Point2D(x2, y - 230, 0);
                            SHX.DrawText(s, p1, p2, 200);
                        }
                        // The final stretch is reached only when i equals ListDaJie.Count, which
                        // requires every mark to have produced an anchor. Otherwise the return
                        // below ends the loop at i == psdj.Count, and that stretch gets no text.
                        if (i == ListDaJie.Count)
                        {
                            x2 = EX;
                            // The final stretch is labelled with the rsjz of the last DaJie.
                            jb = ListDaJie.Last().rsjz;
                            s = GJData.GetLenght(ListDaJie.Count).DelGeWei(5, 0.01).ToString();
                            if (GJData.eLenCount > 0)
                                s = s + "(" + (s.ToInt() + GJData.eLenCount) + @"\X)";
                            p1 = new Point2D(x1, y + 30, 0);
                            p2 = new Point2D(x2, y + 30, 0);
                            SHX.DrawText(s, p1, p2, 200);
                            s = jb.JB + jb.ZJ;
                            p1 = new Point2D(x1, y - 230, 0);
                            p2 = new Point2D(x2, y - 230, 0);
                            SHX.DrawText(s, p1, p2, 200);
                        }
                        else if (i > 0)
                        {
                            if (i > psdj.Count - 1) return;
                            x2 = psdj[i].X;
                            // A middle stretch takes its label from the rsjz of the mark on its
                            // left.
                            jb = ListDaJie[i - 1].rsjz;
                            p1 = new Point2D(x1, y + 30, 0);
                            p2 = new Point2D(x2, y + 30, 0);
                            SHX.DrawText(GJData.GetLenght(i).DelGeWei(5, 0.01).ToString(), p1, p2, 200);
                            s = jb.JB + jb.ZJ;
                            p1 = new Point2D(x1, y - 230, 0);
                            p2 = new Point2D(x2, y - 230, 0);
                            SHX.DrawText(s, p1, p2, 200);
                        }
                        // The next stretch starts where this one ended.
                        x1 = x2;
                    }
                }
            }
            else
            {
                // Without marks, a single length spans SX to EX, with the summed end counts in
                // parentheses when either count is non-zero.
                var s = Lenght.ToString();
                if (GJData.sLenCount > 0 || GJData.eLenCount > 0)
                {
                    s = s + "(" + (GJData.sLenCount + GJData.eLenCount).DelGeWei(10, 0.01) + @"\X)";
                }
                p1 = new Point2D(SX, y + 30, 0);
                p2 = new Point2D(EX, y + 30, 0);
                SHX.DrawText(s, p1, p2, 200);
                s = FristSJZ.JB + FristSJZ.ZJ;
                p1 = new Point2D(SX, y - 230, 0);
                p2 = new Point2D(EX, y - 230, 0);
                SHX.DrawText(s, p1, p2, 200);
            }
            #endregion
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DuanDianTuXing(List<Point2D> lps, long[] type, Point2D p)
        {
            // Appends a step shape to lps, starting from p. type[0] picks row |type[0]| of
            // GJData.L, and its sign flips the vertical steps; type[1] multiplies every x step,
            // and type[j+2] scales step j. The row holds (dx, dy) pairs, so type needs at least 2
            // + row length / 2 entries. Example: type {-3, -1, 100} with row 3 = {0, 1} adds one
            // point 100 below p.
            double[][] ds = GJData.L;
            if (type != null)
            {
                // Each step is added to the previous point, so the shape is cumulative.
                Point2D p1 = p;
                var d = Math.Abs(type[0]);
                int yl = type[0] > 0 ? 1 : -1;
                for (int j = 0; j < ds[d].Length / 2; j++)
                {
                    p1.X = p1.X + ds[d][j * 2] * type[1] * type[j + 2];
                    p1.Y = p1.Y + ds[d][j * 2 + 1] * yl * type[j + 2];
                    lps.Add(p1);
                }
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MovePinch1(Pinch p, Entity e)
        {
            // Handles the start (ID 1) and end pinches, and e may be an entity other than this.
            // Only for this entity is an undo step recorded before the change, with the record
            // updated, rebuilt and LiangGC.ReCeShi called afterwards.
            GangJinF j = (GangJinF)e;
            if (e.Equals(this)) UndoClass.AddUndo();
            // The new coordinate passes through DelGeWei(1, 0.01) before it is stored.
            if (p.ID == 1)
                j.GJData.SX = p.X.DelGeWei(1, 0.01);
            else
                j.GJData.EX = p.X.DelGeWei(1, 0.01);
            if (e.Equals(this))
            {
                GJData.Update();
                Created();
                LiangGC.ReCeShi();
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MoveDaJie(Pinch p, Entity e)
        {
            // Moves DaJie mark p.ID, the psdj index set in GetPinch, to p.X through MSetX; undo
            // and refresh again apply only to this entity. Unlike the end handler, it calls
            // Document.DPaint instead of GJData.Update.
            if (e.Equals(this)) UndoClass.AddUndo();
            GangJinF j = (GangJinF)e;
            j.GJData.MSetX(p.ID, p.X);
            if (e.Equals(this))
            {
                Created();
                Document.DPaint();
                LiangGC.ReCeShi();
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void GetPinch(List<Pinch> Pinchs)
        {
            // IDs 1 and 2 mark the ends, while mark pinches use their psdj index as ID, so the two
            // groups are told apart by their callbacks, not by ID.
            Pinchs.Add(new Pinch(this, points[0], 1, MovePinch1));
            if (ListDaJie.Count > 0)
            {
                for (int i = 0; i < psdj.Count; i++)
                {
                    Pinch p = new Pinch(this, psdj[i], i, MoveDaJie);
                    p.N = i.ToString();
                    Pinchs.Add(p);
                }
            }
            Pinchs.Add(new Pinch(this, points.Last(), 2, MovePinch1));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddDj(int DjType, double dX, double dY)
        {
            // Ignored while the entity belongs to no document.
            if (Document == null) return;
            GJData.AddDj(DjType, dX, dY, true);
            GJData.Update();
            Created();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ChangeDJ(int p, int djtype)
        {
            // Positions below 1 are ignored.
            if (p < 1) return;
            GJData.ChangeDJ(p, djtype);
            Created();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void XiuGaiDuanBu(int Type, KuaData liang, int up, bool IsStart = true)
        {
            GJData.XiuGaiDuanBu(Type, liang, up, IsStart);
            Created();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InsertDJ(int p, int type)
        {
            // Every type above 2 is stored as 7.
            if (type > 2) type = 7;
            GJData.InsertDJ(p, type);
            Created();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Update()
        {
            GJData.Update();
            Created();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override Entity Copy()
        {
            // Starts from GJData.Copy() and then reassigns copies of the end arrays, DaJie
            // entries, vertices and display points, while FristSJZ is assigned as is. Each setter
            // that calls Created() runs it on the new entity, and the bounding-box fields start
            // from their defaults.
            GangJinF gj = new GangJinF(GJData.Copy());
            if (ELen != null) gj.ELen = ELen.ToArray();
            if (SLen != null) gj.SLen = SLen.ToArray();
            gj.Z = Z;
            gj.SX = SX;
            gj.EX = EX;
            gj.Y1 = Y1;
            gj.Y = Y;
            gj.FristSJZ = FristSJZ;
            gj.ListDaJie = ListDaJie.Select(dj => dj.Copy()).ToList();
            gj.GJDATA.GJPS = GJDATA.GJPS.Select(jp => new JinPoint(jp.X, jp.Y, jp.Z)).ToList();
            gj.Layer = Layer;
            gj.Color = Color;
            gj.IsChanC = IsChanC;
            // points is copied so that pinches and hit tests work on the copy before it is first
            // drawn.
            gj.points = points.Select(p => new Point2D(p.X, p.Y, 0)).ToList();
            return gj;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override Box2D DBox()
        {
            // Built from the extents kept by calcNum, with 300 extra below num2.
            return new Box2D(num, num2 - 300, num3, -num4);
        }
        /// <summary>
        /// 选择
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool GridPick(Box2D e)
        {
            // Picking tests the selection box against DBox, not against the exact line.
            return e.Intersection(DBox());
        }
        /// <summary>
        /// 计算边框大小
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void calcNum()
        {
            // Each extent is combined with its previous value, so the box never shrinks. Example:
            // points spanning X 0 to 5000 give num -300 and num3 5000.
            num = (long)Math.Min(num, points.Min(p => p.X));
            num2 = (long)Math.Min(num2, points.Min(p => p.Y));
            num3 = (long)Math.Max(num3, points.Max(p => p.X));
            num4 = (long)Math.Max(num4, points.Max(p => p.Y));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsAddDJ(Point2D insert)
        {
            // True when the point lies within 40 of the baseline between SX and EX.
            double dy1 = Y + Y1 * LiangGC.setting.fushitu_xiShu;
            Box2D bd = new Box2D(SX, dy1 - 40, EX, dy1 + 40);
            return bd.Intersection(insert);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int EditDjOrZaoXin(Point2D p)
        {
            // Returns 0 outside SX-200 to EX+200, 1 near the start, 2 near the end and 31 + i near
            // anchor psdj[i]. The start box is tested first, so it wins wherever the start and end
            // boxes overlap. Example: with SX 0, EX 6000 and anchor 0 at 3000, a click at x 3100
            // on the line returns 31.
            if (p.X <= SX - 200 || p.X >= EX + 200) return 0;
            // The end boxes reach from 100 below the first drawn point to 100 above the last one.
            double y1 = points[0].Y - 100, y2 = points.Last().Y + 100;
            Box2D bd = new Box2D(SX - 200, y1, SX + 200, y2);
            if (bd.Intersection(p)) { return 1; }
            bd = new Box2D(EX - 200, y1, EX + 200, y2);
            if (bd.Intersection(p)) return 2;
            // Any exception raised in the anchor loop is swallowed and the method returns 0.
            try
            {
                for (int i = 0; i < psdj.Count; i++)
                {
                    // The height comes from the splice point itself.
                    bd = new Box2D(psdj[i].X - 200, psdj[i].Y - 100, psdj[i].X + 200, psdj[i].Y + 100);
                    if (bd.Intersection(p)) return 31 + i;
                }
            }
            catch (Exception)
            {
            }
            return 0;
        }
        /// <summary>
        /// 找端点线路;
        /// </summary>
        /// <param name="e"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override CatchPt FindEndCatch(Box2D e, Point2D p)
        {
            // Returns the first drawn vertex inside e, then the first mark snap point, so vertices
            // take precedence.
            if (points == null || points.Count == 0) return null;
            for (int i = 0; i < points.Count; i++)
            {
                if (e.Intersection(points[i])) return new CatchEndPoint(points[i]);
            }
            for (int i = 0; i < psdj2.Count; i++)
            {
                if (e.Intersection(psdj2[i])) return new CatchEndPoint(psdj2[i]);
            }
            return null;
        }
        /// <summary>
        /// 差值显示;
        /// </summary>
        /// <param name="x"></param>
        /// <param name="chazhi"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DrawLen(double x,int chazhi)
        {
            // Runs only when there are marks and x lies after SX and not after EX.
            if (ListDaJie == null || ListDaJie.Count == 0 || SX >= x||EX<x) return;
            double ax = SX;
            double dy1 = Y + Y1 * LiangGC.setting.fushitu_xiShu;
            if (ListDaJie == null || ListDaJie.Count == 0 || SX >= x || EX < x) return;
            // Offsets for the arrow triangles: a 60-unit tip along x and 75 above and below.
            Bamboo.VECTOR2D[] vs = new Bamboo.VECTOR2D[]{
                new Bamboo.VECTOR2D(60,0),
                new Bamboo.VECTOR2D(0,-75),
                new Bamboo.VECTOR2D(0,75)
            };
            foreach (var dj in ListDaJie)
            {
                // Marks are positioned cumulatively as in DrawShow, but on the flat baseline.
                ax += dj.x;
                // yl is -1 for a mark right of x and 1 otherwise, which flips the side of the
                // dimension, arrows and text.
                int yl = ax > x ? -1 : 1;
                int iCha = (int)(ax - x);
                // Only marks within chazhi of x get a dimension. Example: a mark at 3000 with x
                // 2900 and chazhi 200 gives iCha 100 and yl -1, a line from 2840 to 2940, and
                // "100" written 40 below the baseline.
                if (Math.Abs(iCha) > chazhi) continue;
                // p2 sits at x and p1 at the mark, each shifted 60 by yl.
                Point2D p1 = new Point2D(ax + 60 * yl, dy1, 0), p2 = new Point2D(ax - iCha + 60 * yl, dy1, 0);
                ZAN.DrawLineS(Color3ub.Blue, new Point2D[] { p2, p1 }, 80);
                var ps = new List<Point2D> { p2 + vs[0] * yl, p2 + vs[1], p2 + vs[2] };
                ZAN.DrawFillLineS2(Color3ub.Blue, ps);
                ps = new List<Point2D> { p1 - vs[0] * yl, p1 + vs[1], p1 + vs[2] };
                ZAN.DrawFillLineS2(Color3ub.Blue, ps);
                // The difference value is written in red.
                OpenGLV.VGL.Color3ub(Color3ub.Red);
                SHX.DrawText(Math.Abs(iCha) + "", new Point2D(p2.X, p2.Y + yl * 40, 0), new Point2D(p1.X, p1.Y + yl * 40, 0), 80);

            }
        }
    }
}
