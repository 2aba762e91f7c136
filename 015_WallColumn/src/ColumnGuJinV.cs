/*
 * Draws and hit-tests a column piece as a red polyline built from the coordinates of a
 * ColumnGuJin, scaled by 4. The polyline is drawn offset from the vertices, with arcs at the
 * corners and optional angled hooks at each end. DrawShow and Select walk the segments the same
 * way, at offsets of 52 and 16. Move shifts the stored points and calls Created() again when the
 * entity belongs to a Document.
 */
using Cherry; using Bamboo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace WallColumn
{
    public class ColumnGuJinV : Cherry.Entity
    {
        /// <summary>
        /// Source object; its SWG and EWG values decide whether the end hooks are drawn.
        /// </summary>
        public ColumnGuJin GJJ;
        /// <summary>
        /// Scaled copy of GJJ.Coordinates; every drawing and selection routine reads these points,
        /// not the source.
        /// </summary>
        List<Point2D> PtS;
        string gujin;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ColumnGuJinV (ColumnGuJin G)
        {
            GJJ = null;
            PtS = null;
            PtS = new List<Point2D>();
            GJJ = G;
            PtS.AddRange(GJJ.Coordinates.Select((Point2D P) => { return P *4; }).ToArray());

        }
        /// <summary>
        /// Only X and Y are shifted; z is ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Move(double x, double y, double z)
        {
            for (int i = 0; i < PtS.Count; i++)
            {
                Point2D P = PtS[i];
                P.X += x;
                P.Y += y;
                PtS[i] = P;
            }
            if (Document != null)
                Created();
        }
        /// <summary>
        /// An index at or past the last vertex, or a negative one, yields the closing segment from
        /// the last point to the first. With 3 points, Line(0) is P0-P1, Line(1) is P1-P2 and
        /// Line(2) is P2-P0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Line2D Line(int i)
        {
            if (i >= PtS.Count - 1) return new Line2D(PtS[PtS.Count - 1],PtS[0]);
            else if (i < 0) return new Line2D(PtS[PtS.Count - 1], PtS[0]);
            else return new Line2D(PtS[i],PtS[i + 1]);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DrawShow()
        {
            if (PtS.Count < 2) return;
            if (PtS.Count == 2)
            {
                Line2D L = Line(0);
                // A segment whose A and B are both zero draws nothing.
                if (L.A == 0 & L.B == 0) return;
                L = L.Offset(52);
                EWanGou(L);
                SWanGou(L);
                ZAN.DrawLineS(Color3ub.Red, new Point2D[] { L.StartPoint, L.EndPoint }, 8, false);
            }
            else 
            {
                Point2D pt = new Point2D();
                // Each pass pairs segment i with segment i+1 and offsets both by 52. The sign of
                // Position for the point after next picks the offset direction. pt carries the
                // start of the next straight piece, so straight runs stop where the corner arc
                // begins. With 4 points, i=0 draws the start hook, and i=1 draws the last segment
                // in full and the end hook.
                for (int i = 0; i < PtS.Count - 2; i++)
                {
                    Line2D L = Line(i);
                    int pl = 52;
                    if (L.Position(PtS[i + 2]) < 0) pl *= -1;
                    L = L.Offset(pl);
                    Line2D L1 = Line(i + 1).Offset(pl);
                    if (i == 0)
                    {
                        pt = L.StartPoint;
                        SWanGou(L);
                    }
                    ZAN.DrawLineS(Color3ub.Red, new Point2D[] { pt, L.EndPoint }, 8, false);
                    DrawArc(L.EndPoint,L1.StartPoint,PtS[i+1]);
                    pt = L1.StartPoint;
                    if (i == PtS.Count - 3)
                    {
                        ZAN.DrawLineS(Color3ub.Red, new Point2D[] { L1.StartPoint, L1.EndPoint }, 8, false);
                        EWanGou(L1);
                    }
                }
            }
        }
        /// <summary>
        /// Sweeps between the rays from O to P1 and to P2, widening the arc by 0.0349 on each side.
        /// For example, angles 0.2 and 6.0 give a span of 5.8, which is more than π, so the arc
        /// starts at 6.0 and sweeps about 0.483 through zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DrawArc(Point2D P1 ,Point2D P2,Point2D O)
        {
            Line2D l1 = new Line2D(O, P1);
            Line2D l2 = new Line2D(O, P2);
            double ang1 = l1.Angle;
            double ang2 = l2.Angle;
            double B = Math.Max(ang1, ang2);
            double S = Math.Min(ang1, ang2);
            double son = B - S;
            if (son > Math.PI)
            {
                son = Math.PI * 2 - son;
                S = B;
            }
            // An exact half turn with ang1 greater than ang2 reverses the sweep.
            if (son == Math.PI && ang1 - ang2>0) son = -Math.PI;
            ZAN.DrawArc(Color3ub.Red, O, 56, S - 0.0349, son + 0.0698, 8);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SWanGou(Line2D L)
        {
            // The hook angle is in degrees and is converted to radians below. When the angle is
            // zero, no hook is drawn.
            if (ColumnGuJin.ZuanDu(GJJ.SWG) == 0) return;
            Line2D l = new Line2D(PtS[0], L.StartPoint);
            double ang = l.Angle;
            double angp = Math.PI / 180 * ColumnGuJin.ZuanDu(GJJ.SWG);
            double pl = 1;
            // On the negative side the arc starts angp earlier and the rotation is reversed, so
            // the hook turns toward the same side as the polyline.
            if (l.Position(L.EndPoint) < 0) 
            {
                ang -= angp;
                 pl= -1;
            }
            ZAN.DrawArc(Color3ub.Red, PtS[0], 56, ang, angp, 8);
            Line2D L3 = new Line2D(L.StartPoint, L.YanSpt(120));
            L3 = L3.Rotation(PtS[0], angp*pl);
            ZAN.DrawLineS(Color3ub.Red, new Point2D[] { L3.StartPoint,L3.EndPoint }, 8, false);
        }
        /// <summary>
        /// Mirrors SWanGou at the last vertex, extending from the end of L instead of its start.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void EWanGou(Line2D L)
        {
            if (ColumnGuJin.ZuanDu(GJJ.EWG) == 0) return;
            Line2D l = new Line2D(PtS.Last<Point2D>(), L.EndPoint);
            double ang = l.Angle;
            double angp = Math.PI / 180 * ColumnGuJin.ZuanDu(GJJ.EWG);
            double pl = 1;
            if (l.Position(L.StartPoint) < 0)
            {
                ang -= angp;
                pl = -1;
            }
            ZAN.DrawArc(Color3ub.Red, PtS.Last<Point2D>(), 56, ang, angp, 8);
            Line2D L3 = new Line2D(L.EndPoint, L.YanEpt(120));

            L3 = L3.Rotation(PtS.Last<Point2D>(),pl*angp);
            ZAN.DrawLineS(Color3ub.Red, new Point2D[] { L3.StartPoint, L3.EndPoint }, 8, false);
        }

        /// <summary>
        /// Uses the same walk as DrawShow with offset 16 and returns true at the first piece the
        /// box intersects. Corner arcs and hooks are not tested.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Select(Box2D e)
        {
            if (PtS.Count < 2) return false;
            else if (PtS.Count == 2)
            {
                Line2D L = Line(0);
                if (L.A == 0 & L.B == 0) return false;
                L = L.Offset(16);
                return SeleLine(e, L);
            }
            else
            {
                Point2D pt = new Point2D();
                for (int i = 0; i < PtS.Count - 2; i++)
                {
                    Line2D L = Line(i);
                    int pl = 16;
                    if (L.Position(PtS[i + 2]) < 0) pl *= -1;
                    L = L.Offset(pl);
                    Line2D L1 = Line(i + 1).Offset(pl);
                    if (i == 0)
                    {
                        pt = L.StartPoint;
                    }
                    if (SeleLine(e, new Line2D(pt, L.EndPoint))) return true;
                    pt = L1.StartPoint;
                    if (i == PtS.Count - 3)
                    {
                        if (SeleLine(e, L1)) return true;
                    }
                }
                return false;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SeleLine(Box2D e, Line2D L)
        {
            // Tests the line itself and the second of the two lines that Offset2L returns.
            Line2D[] Ls = L.Offset2L(8);
            if (e.Intersection(L)) return true;
            else if (e.Intersection(Ls[1])) return true;
            else return false;
        }
        /// <summary>
        /// Spans the minimum and maximum X and Y of the stored vertices. With an empty PtS,
        /// Enumerable.Min throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Box2D DBox()
        {
            double p1 = PtS.Min((Point2D P) => { return P.X; });
            double p2 = PtS.Min((Point2D P) => { return P.Y; });
            double p3 = PtS.Max((Point2D P) => { return P.X; });
            double p4 = PtS.Max((Point2D P) => { return P.Y; });
            return new Box2D(p1, p2, p3, p4);
        }

        /// <summary>
        /// The value passes through JBZJ2J both when it is stored and when it is read.
        /// </summary>
        public string GuJin
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (string)new JBZJ2J(gujin); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { gujin = (string)new JBZJ2J(value); }
        }
    }
}
