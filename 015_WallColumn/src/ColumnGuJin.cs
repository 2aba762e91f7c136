/*
 * Draws, selects, measures and saves a bent strip stored as a polyline of corner points, with a
 * hook code at each end (SWG, EWG) that ZuanDu turns into a hook angle in degrees. DrawShow,
 * Select, SELone and the measuring code walk the points the same way: each segment is offset to
 * the side where the vertex after next lies, straight pieces are chained through a carried start
 * point, and the two ends may get hooks. GetData and GetText sort the shape into a two-point
 * piece, a five-point loop or a general bent piece, and turn lengths into sizes rounded to tens;
 * GetData fills an OutBookData and GetText returns a label. ToString pairs with the XmlNode
 * constructor, and GetBytes with the byte-array constructor, for saving and loading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using Cherry; using Bamboo; using DataTables;

namespace WallColumn
{
    public class ColumnGuJin : Polyline
    {
        /// <summary>
        /// A null or empty p gives an empty strip. Both hook codes start at 0, which ZuanDu maps to
        /// 135, so a new strip has hooks at both ends.
        /// </summary>
        public ColumnGuJin(params Point2D[] p)
        {
            _SWG = 0;
            _EWG = 0;
            this.Color = Color3ub.White;
            if (p != null && p.Length > 0)
                foreach (Point2D x in p)
                    this.AddPoint(x);
        }

        /// <summary>
        /// Raw hook codes. The constructors and Mirro set these directly, so they skip the Created
        /// call that the SWG and EWG setters make.
        /// </summary>
        uint _SWG = 0;
        uint _EWG = 0;

        public uint SWG
        {
            get
            {
                return _SWG;
            }
            set
            {
                _SWG = value; this.Created();
            }
        }

        public uint EWG
        {
            get
            {
                return _EWG;
            }
            set
            {
                _EWG = value; this.Created();
            }
        }

        /// <summary>
        /// Valid means at least two points and no NaN coordinate; repeated points are not checked.
        /// </summary>
        public Boolean HeFa
        {
            get
            {
                if (this.Count < 2) return false;
                for (int i = 0; i < this.Count; i++)
                {
                    if (double.IsNaN(this[i].X) || double.IsNaN(this[i].Y))
                        return false;
                }
                return true;
            }
        }

        public override void DrawShow()
        {
            // With two points there is no following vertex to choose the side from, so the single
            // segment is offset by a fixed +16 instead.
            if (this.Count < 2) return;
            if (this.Count == 2)
            {
                Line2D L = this.Line(0);
                if (L.A == 0 && L.B == 0)
                { 
                    return; 
                }
                L = L.Offset(16);
                EWanGou(L);SWanGou(L);
                ZAN.DrawLineS(Color3ub.Red, new Point2D[2] { L.StartPoint,L.EndPoint }, 8, false);
                return;
            }
            Point2D Pst=new Point2D () ;
            // Each pass handles segment i and the next one. For three points it runs once: it
            // draws segment 0, the arc at point 1 and all of segment 1, with hooks at both ends.
            for (int i = 0; i < this.Count - 2; i++)
            {
                Line2D L = this.Line(i);
                int off = 16;
                // The offset sign follows the side of segment i on which point i+2 lies. The next
                // segment NL reuses this same sign so that the arc at point i+1 joins them.
                if (L.Position(this[i + 2]) < 0)
                {
                    off *= -1;
                }
                L = L.Offset(off);
                Line2D NL = this.Line(i + 1).Offset(off);
                if (i == 0)
                {
                    Pst = L.StartPoint;
                    SWanGou(L);
                }
                
                // Pst is the previous NL start, or the first offset start on the first pass. If
                // the side flips between passes, the drawn piece starts where the last arc ended,
                // not at this pass's offset start.
                ZAN.DrawLineS(Color3ub.Red, new Point2D[2] { Pst, L.EndPoint }, 8, false);
                DrawArc(L.EndPoint, NL.StartPoint, this[i+1]);
                Pst = NL.StartPoint;
                // Only on the last pass is the final segment drawn in full and the end hook added.
                if (i == this.Count - 3)
                {
                    ZAN.DrawLineS(Color3ub.Red, new Point2D[2] { NL.StartPoint, NL.EndPoint }, 8, false);
                    EWanGou(NL);
                }
            }
        }

        /// <summary>
        /// Draws the corner arc around vertex O between two offset points, always taking the
        /// shorter way round.
        /// </summary>
        void DrawArc(Point2D P1,Point2D P2, Point2D O)
        {
            Line2D L1 = new Line2D(O, P1);
            Line2D L2 = new Line2D(O, P2);
            double a1 = L1.Angle;
            double a2 = L2.Angle;
            double amax = Math.Max(a1, a2);
            double amin = Math.Min(a1, a2);
            double da = amax - amin;
            double sa = amin;
            // Example: angles 0.1 and 6.0 give da 5.9, which is over π, so the sweep becomes
            // 2π−5.9 ≈ 0.383 and starts at 6.0, wrapping past zero to 0.1.
            if (da > Math.PI)
            {
                da = Math.PI*2 - da;
                sa = amax;
            }
            // With an exact half turn, the sign of a1−a2 makes the sweep negative, so it runs from
            // amin the other way round.
            if (da == Math.PI && (a1 - a2) > 0) da = -Math.PI;
            // The start moves back by 0.0349 rad and the sweep grows by twice that, so the arc
            // reaches about 2° past each end and overlaps the straight pieces.
            ZAN.DrawArc(Color3ub.Red, O, 20, sa-0.0349, da+0.0698, 8);

        }

        /// <summary>
        /// Codes 0, 2 and 3 give 135, 90 and 180 degrees. Code 1 and any other code give 0, which
        /// the hook drawers treat as no hook and WanGouData reports as 0.
        /// </summary>
        public static int ZuanDu(uint v)
        {
            switch (v)
            {
                case 0:
                    return 45 * 3;
                case 2:
                    return 90;
                case 3:
                    return 45 * 4;
                default :
                    return 0;
                    
            }
        }

        /// <summary>
        /// Draws the start hook at this[0], using the offset first segment L: an arc at distance 20
        /// spanning the hook angle, and a stub from L's start to L.YanSpt(30) turned about this[0].
        /// </summary>
        void SWanGou(Line2D L)
        {
            if (ZuanDu(SWG) == 0) return;
            Line2D L1 = new Line2D(this[0], L.StartPoint);
            double a1 = L1.Angle;
            double a2 = Math.PI / 180 * ZuanDu(SWG);
            int s=1;
            // If the strip runs to the negative side of the ray from this[0] to the offset start,
            // the arc is shifted back by the hook angle and s flips. The arc and the turned stub
            // then bend the same way.
            if (L1.Position(L.EndPoint) < 0)
            {
                a1 -= a2;
                s = -1;
            }
            ZAN.DrawArc(Color3ub.Red, this[0], 20, a1, a2, 8);
            Line2D L2 = new Line2D(L.StartPoint, L.YanSpt(30));
            // Example: SWG 2 gives a2 = π/2, so the stub turns 90° about the first point, in the
            // direction given by s.
            L2 =L2.Rotation(this[0], a2 *s);
            ZAN.DrawLineS(Color3ub.Red, new Point2D[2] { L2.StartPoint, L2.EndPoint }, 8, false);
        }

        /// <summary>
        /// Mirror of SWanGou for the end point. It uses the last point, L's end, YanEpt and the
        /// side of L's start.
        /// </summary>
        void EWanGou(Line2D L)
        {
            if (ZuanDu(EWG) == 0) return;
            Line2D L1 = new Line2D(this.Last, L.EndPoint);
            double a1 = L1.Angle;
            double a2 = Math.PI / 180 * ZuanDu(EWG);
            double s = 1;
            if (L1.Position(L.StartPoint) < 0)
            {
                a1 -= a2;
                s = -1;
            }
            ZAN.DrawArc(Color3ub.Red, this.Last, 20, a1, a2, 8);
            Line2D L2 = new Line2D(L.EndPoint, L.YanEpt(30));
            L2 = L2.Rotation(this.Last, s * a2);
            ZAN.DrawLineS(Color3ub.Red, new Point2D[2] { L2.StartPoint, L2.EndPoint }, 8, false);
        }

        /// <summary>
        /// Hit test on the straight offset pieces only, built exactly as DrawShow builds them. Arcs
        /// and hooks are not tested, and the first hit returns true.
        /// </summary>
        public override bool Select(Box2D e)
        {
            if (this.Count < 2) return false;
            if (this.Count == 2)
            {
                Line2D L = this.Line(0);
                if (L.A == 0 && L.B == 0) return false;
                L = L.Offset(16);
                return SeleLine(e, L);
            }
            Point2D Pst = new Point2D();
            for (int i = 0; i < this.Count - 2; i++)
            {
                Line2D L = this.Line(i);
                int off = 16;
                if (L.Position(this[i + 2]) < 0)
                {
                    off *= -1;
                }
                L = L.Offset(off);
                Line2D NL = this.Line(i + 1).Offset(off);
                if (i == 0)
                {
                    Pst = L.StartPoint;
                }
                // The tested piece runs from the carried Pst, as in DrawShow, not from the offset
                // segment's own start.
                if (SeleLine(e, new Line2D(Pst, L.EndPoint))) return true;
                Pst = NL.StartPoint;
                if (i == this.Count - 3)
                {
                    if (SeleLine(e, NL)) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Hits if the box meets either L itself or the second line returned by L.Offset2L(8).
        /// </summary>
        bool SeleLine(Box2D e, Line2D L)
        {
            Line2D[] Ls=L.Offset2L(8);
            if (e.Intersection(L)) return true;
            else if (e.Intersection(Ls[1])) return true;
            return false;
        }

        public override Box2D DBox()
        {
            // Grows the base box by 20 on every side, the same distance at which the corner and
            // hook arcs are drawn around the points.
            Box2D B = base.DBox();
            B.X1 -= 20; B.Y1 -= 20; B.X2 += 20; B.Y2 += 20;
            return B;
        }

        public override string ToString()
        {
            // The start and end hook codes, then every point as X,Y in one flat list.
            string V = "<WallColumn.ColumnGuJin v1=\"{0}\" v2=\"{1}\" v3=\"{2}\" />";
            string[] S = this.Coordinates.Select<Point2D, string>(p => p.ToString()).ToArray<string>();
            string  V2 = string.Join(",", S);
            return string.Format(V, SWG, EWG,V2);
        }

        /// <summary>
        /// Reads the form written by ToString: v1 and v2 are the hook codes and v3 is a flat number
        /// list. Numbers are taken in X,Y pairs, and each point gets Z = 0.
        /// </summary>
        public ColumnGuJin(System.Xml.XmlNode Node)
        {
            _SWG = 0;
            _EWG = 0;
            this._SWG = Node.AttrVal<uint>("v1");
            this._EWG =  Node.AttrVal<uint>("v2");
            this.Coordinates = new List<Point2D>();
            Double[] D = Node.AttrVal<String>("v3").StrToArr<Double>();
            for (int i = 0; i < D.Length; i = i + 2)
            {
                Double X = D[i];
                Double Y = D[i + 1];
                this.Coordinates.Add(new Point2D(X, Y, 0));
            }
        }

        public override void GetBytes(List<byte> BytS, Dictionary<string, int> LayerS, Dictionary<Color3ub, int> ColorS)
        {
            // Record layout: tag byte 13, then an int byte count, then the payload. The payload is
            // SWG, EWG and the point count as 4-byte values, followed by each point's Bytes.
            // BitConverter uses machine byte order on both save and load.
            BytS.Add(13);
            List<Byte> BytS2 = new List<byte>();
            BytS2.AddRange(BitConverter.GetBytes(this.SWG));
            BytS2.AddRange(BitConverter.GetBytes(this.EWG));
            BytS2.AddRange(BitConverter.GetBytes(this.Count));
            for (int n = 0; n < this.Count; n++)
            {
                BytS2.AddRange(this.Coordinates[n].Bytes);
            }
            BytS.AddRange(BitConverter.GetBytes(BytS2.Count));
            BytS.AddRange(BytS2);
        }

        //从文件读取
        public ColumnGuJin(byte[] BytS, ref int st, List<string> LayerS, List<Color3ub> ColorS)
        {
            
            // Reads the payload only: st must already be past the tag byte and length prefix that
            // GetBytes writes, and it is left just past the last point. The hook codes go through
            // the setters here, so Created runs.
            _SWG = 0;
            _EWG = 0;
            this.Coordinates = new List<Point2D>();
            this.SWG = (uint)BitConverter.ToInt32(BytS, st);
            st += 4;
            this.EWG = (uint)BitConverter.ToInt32(BytS, st);
            st += 4;
            int CountP = BitConverter.ToInt32(BytS, st); st += 4;
            for (int n = 0; n < CountP; n++)
            {
                this.Coordinates.Add(new Point2D(BytS, ref st));
            }
        }

        public override CatchPt FindEndCatch(Box2D e, Point2D p)
        {
            // Returns a catch on the first vertex, in index order, that falls inside e, so lower
            // indices win when several do.
            if (this.Count < 2) return null;
            for (int i = 0; i < this.Count; i++)
                if (e.Intersection(this[i]))
                    return new CatchEndPoint(this[i]);
            return null;
        }

        /// <summary>
        /// Hook angles as signed strings, start first, with the sign showing which way each hook
        /// turns relative to the strip; null with fewer than two points.
        /// </summary>
        public String[] WanGouData
        {
            get
            {
                int a1 = ZuanDu(SWG);
                int a2 = ZuanDu(EWG);
                if (this.Count < 2) return null;
                if (Count == 2)
                {
                    // Two points have no bend to refer to, so the end angle is simply negated.
                    // Example: SWG 2 and EWG 0 give "90" and "-135".
                    return new String[] { a1.ToString(), (-a2).ToString() };
                }
                string s1 = a1.ToString();
                string s2 = a2.ToString();
                // The start angle stays positive only when this[2] lies strictly on the positive
                // side of the first segment.
                if (!(this.Line(0).Position(this[2]) > 0)) s1 = (-a1).ToString() ;
                // The same test at the far end, using the last segment taken backwards and
                // checking where this[Count-3] lies.
                if (!(new Line2D(this[this.Count - 1], this[this.Count - 2]).Position(this[this.Count - 3]) > 0)) s2 = (-a2).ToString();
                return new String[] { s1, s2 };
            }
        }

        /// <summary>
        /// Passes the value through 输出料单.QUZEN unchanged.
        /// </summary>
        int LeiKu(int v)
        {
            return 输出料单.QUZEN(v);
        }

        /// <summary>
        /// Fills Data for one of three shapes; when a size comes out too small it returns without
        /// touching Data. bf1 and bf2 are subtracted from or offset into the lengths as shown
        /// below.
        /// </summary>
        public void GetData(OutBookData Data,int bf1,int bf2, ColumnLine CB)
        {

            if (this.Count < 2) return;
            if (this.Count == 2)
            {
                Line2D l = new Line2D(this[0], this[1]);
                l = new Line2D( l.YanSpt(76), l.EndPoint);
                // Example: if the line moved by YanSpt(76) is 1087.4 long and bf2 is 18, v = 1087
                // − 36 = 1051, which then drops to 1050.
                int v = (int)Math.Round(l.Length) - (bf2 * 2);
                if (v < 50) return;

                // Integer division truncates down to a multiple of 10; this is not the
                // round-to-nearest that QZ does.
                v = v / 10;
                v = v * 10;

                Data.Name = "直板";
                Data.L = v ;
                return;
            }

            // Five points whose first and last points score under 400 by the & operator, with
            // diagonals 0–2 and 1–3 that Intersect reports as 2 and whose lengths differ by under
            // 25, are treated as a closed four-sided piece.
            if (Count == 5 && (this[0] & this[4])<400)
            {
                Line2D L1 = new Line2D(this[0], this[2]);
                Line2D L2 = new Line2D(this[1], this[3]);
                if (L1.Intersect(L2)==2 && Math.Abs(L1.Length - L2.Length) < 25)
                {
                    if ((L1.MidPoint & L2.MidPoint) < 100)
                    {
                        // The two side sizes come from the | value of the first two sides, plus
                        // 76, minus twice bf1, rounded to tens by QZ.
                        int d1 = (int)Math.Round(this[0] | this[1]) + 76 - bf1 * 2;
                        int d2 = (int)Math.Round(this[1] | this[2]) + 76 - bf1 * 2;
                        d1 = QZ(d1);
                        d2 = QZ(d2);
                        if (d1 > 49 && d2 > 49)
                        {
                            // Each pair of opposite sides is probed with 50-long stubs from its
                            // corners against CB. If none of the four probes is reported by RLine,
                            // that size is flagged, grows by 20 and goes through LeiKu.
                            if (CB != null && CB is ColumnBox)
                            {
                                bool c1,c2;
                                Line2D l1 = new Line2D(this[0], this[1]);
                                Line2D l2 = new Line2D(this[3], this[2]);
                                c1 = CB.RLine( new Line2D( this[0],l1.YanSpt(50) )) || CB.RLine(new Line2D(this[3], l2.YanSpt(50)));
                                c2 = CB.RLine(new Line2D(this[1], l1.YanEpt(50))) || CB.RLine(new Line2D(this[2], l2.YanEpt(50)));
                                if (!(c1 || c2))
                                {
                                    Data.isNG = true;
                                    d1 += 20;
                                    d1 = LeiKu( d1);
                                }
                                Line2D l3 = new Line2D(this[0], this[3]);
                                Line2D l4 = new Line2D(this[1], this[2]);
                                c1 = CB.RLine(new Line2D(this[0], l3.YanSpt(50))) || CB.RLine(new Line2D(this[1], l4.YanSpt(50)));
                                c2 = CB.RLine(new Line2D(this[3], l3.YanEpt(50))) || CB.RLine(new Line2D(this[2], l4.YanEpt(50)));
                                if (!(c1 || c2))
                                {
                                    Data.isNG = true;
                                    d2 += 20;
                                    d2 = LeiKu(d2);
                                }
                            }
                            // The smaller size always goes to W and the larger to H.
                            if (d1 > d2)
                            {
                                int D = d1;
                                d1 = d2;
                                d2 = D;
                            }
                            Data.Name = "红板";
                            Data.W = d1;
                            Data.H = d2;
                            
                        }
                        
                        // Once the midpoint test passes, the general path is never reached, even
                        // when the sizes were too small to record.
                        return;
                    }
                }
            }

            // The offset becomes 38 − bf1. Example: bf1 18 gives 20, and bf1 20 gives 18.
            bf1 = 20 - (bf1 - 18);
            List<Line2D> LS = new List<Line2D>();
            Point2D Pst = new Point2D();
            // Builds Count−1 offset lines, the same way DrawShow does but with this offset. Both
            // outer ends are then lengthened by that offset.
            for (int i = 0; i < this.Count - 2; i++)
            {
                Line2D L = this.Line(i);
                int off = bf1;
                if (L.Position(this[i + 2]) < 0)
                {
                    off *= -1;
                }
                L = L.Offset(off);
                Line2D NL = this.Line(i + 1).Offset(off);
                if (i == 0) Pst = L.StartPoint;
                LS.Add(new Line2D(Pst,L.EndPoint));
                Pst = NL.StartPoint;
                if (i == this.Count - 3) LS.Add(NL);
            }
            LS[0] = new Line2D(LS[0].YanSpt(bf1),LS[0].EndPoint);
            LS[LS.Count - 1] = new Line2D( LS[LS.Count - 1].StartPoint, LS[LS.Count - 1].YanEpt(bf1));

            List<Point2D> Pts = new List<Point2D>();
            Pts.Add(LS[0].StartPoint);
            for (int i = 1; i < LS.Count; i++)
            {
                Point2D p2 = LS[i - 1].IntersectPt(LS[i]);
                Pts.Add(p2);
                // The test angle is taken at original vertex i. Below 1.535, which is a little
                // under π/2 ≈ 1.571, the lines are not trimmed at their crossing: the next line is
                // lengthened at its start by 38 and the previous one at its end by the offset.
                double a1 = RLibrary.ClipAngle(this[i - 1], this[i], this[i + 1]);
                if (a1 < 1.535)
                {
                    LS[i] = new Line2D(LS[i].YanSpt(38), LS[i].EndPoint);
                    LS[i - 1] = new Line2D(LS[i - 1].StartPoint, LS[i - 1].YanEpt(bf1));
                }
                else {
                    // Otherwise both lines are cut back to meet exactly at their crossing point
                    // p2.
                    LS[i] = new Line2D(p2, LS[i].EndPoint);
                    LS[i - 1] = new Line2D(LS[i - 1].StartPoint, p2);
                }
            }
            Pts.Add(LS[LS.Count - 1].EndPoint);
            // Pts always holds the start, every crossing point and the end, which is Count points,
            // moved so that the first one is at the origin.
            Point2D VP = Pts[0];
            Pts = Pts.Select<Point2D, Point2D>(mp => mp - VP).ToList<Point2D>();
            
            // Each piece length is rounded, then taken to the nearest ten by QZ; the lengths are
            // joined with "#".
            String[] L1v = LS.Select<Line2D, string>(mv => QZ(Math.Round(mv.Length)).ToString()).ToArray();
            string L1s = string.Join("#", L1v);
            int[] P1 = new int[Pts.Count*2];
            int p = 0;
            for (int i = 0; i < Pts.Count; i++)
            {
                // The int cast truncates toward zero, and Y is stored negated.
                P1[p] = (int)Pts[i].X; P1[p + 1] = -(int)Pts[i].Y; p += 2;
            }
            Data.LS =L1v;
            Data.PS = P1;
            string P1s= string.Join<int>("][", P1);
            Data.Name = "固";
            Data.LSs = L1s;
            Data.PSs = P1s;
            Data.WG = WanGouData;
        }
        /// <summary>
        /// Rounds to the nearest ten, with remainders above 4 rounding up. Example: 1234 gives
        /// 1230, 1235 gives 1240, and 1234.5 gives 1240.
        /// </summary>
        private static int QZ(double vl) { double xs = vl % 10; int R1 = (int)(vl - xs); if (xs > 4) R1 += 10; return R1; }

        /// <summary>
        /// Returns a new mirrored copy and leaves this strip unchanged. With three or more points,
        /// each offset side is worked out again from the mirrored vertices, so the hooks keep their
        /// ends.
        /// </summary>
        public ColumnGuJin Mirro(Line2D L)
        {
            Point2D[] Ps = this.Coordinates.Select<Point2D, Point2D>(p => RLibrary.Mirror(p, L)).ToArray<Point2D>();
            // A two-point strip has its points swapped after mirroring, so that the fixed offset
            // of 16 stays on the mirrored side; its start and end hooks swap with them.
            uint swg = _SWG, ewg = _EWG;
            if (this.Count == 2)
            {
                Point2D p = Ps[0];
                Ps[0] = Ps[1]; Ps[1] = p;
                swg = _EWG; ewg = _SWG;
            }
            return new ColumnGuJin(Ps) { _SWG = swg, _EWG = ewg };
        }

        /// <summary>
        /// Returns the offset straight line or lines at the two ends: one line for two points,
        /// otherwise the first and last offset segments at their full, untrimmed length. For three
        /// points, both come from the same pass.
        /// </summary>
        public Line2D[] SELone()
        {
            if (this.Count < 2) return null;
            if (this.Count == 2)
            {
                Line2D L = this.Line(0);
                if (L.A == 0 && L.B == 0) return null;
                L = L.Offset(16);
                return new Line2D[] { L };
            }
            Line2D[] LS = new Line2D[2];
            Point2D Pst = new Point2D();
            for (int i = 0; i < this.Count - 2; i++)
            {
                Line2D L = this.Line(i);
                int off = 16;
                if (L.Position(this[i + 2]) < 0)
                {
                    off *= -1;
                }
                L = L.Offset(off);
                Line2D NL = this.Line(i + 1).Offset(off);
                if (i == 0)
                {
                    Pst = L.StartPoint;
                    LS[0] = L;
                }
                Pst = NL.StartPoint;
                if (i == this.Count - 3)
                {
                    LS[1] = NL;
                }
            }
            return LS;
        }

        /// <summary>
        /// Text label built the same way as GetData. Where GetData would leave Data unchanged, it
        /// returns an empty string.
        /// </summary>
        public string GetText(int bf1, int bf2,ColumnLine CB)
        {
            
            if (this.Count < 2) return "";
            if (this.Count == 2)
            {
                Line2D l = new Line2D(this[0], this[1]);
                l = new Line2D(l.YanSpt(76), l.EndPoint);
                int v = (int)Math.Round(l.Length) - (bf2 * 2);
                if (v < 50) return "";

                v = v / 10;
                v = v * 10;

                return "直板"+v.ToString();
            }

            if (Count == 5 && (this[0] & this[4]) < 400)
            {
                Line2D L1 = new Line2D(this[0], this[2]);
                Line2D L2 = new Line2D(this[1], this[3]);
                if (L1.Intersect(L2) == 2 && Math.Abs(L1.Length - L2.Length) < 25)
                {
                    if ((L1.MidPoint & L2.MidPoint) < 100)
                    {
                        int d1 = (int)Math.Round(this[0] | this[1]) + 76 - bf1 * 2;
                        int d2 = (int)Math.Round(this[1] | this[2]) + 76 - bf1 * 2;
                        d1 = QZ(d1);
                        d2 = QZ(d2);
                        if (d1 > 49 && d2 > 49)
                        {
                            string v = "红板";
                            if (CB != null && CB is ColumnBox)
                            {
                                bool c1, c2;
                                Line2D l1 = new Line2D(this[0], this[1]);
                                Line2D l2 = new Line2D(this[3], this[2]);
                                c1 = CB.RLine(new Line2D(this[0], l1.YanSpt(50))) || CB.RLine(new Line2D(this[3], l2.YanSpt(50)));
                                c2 = CB.RLine(new Line2D(this[1], l1.YanEpt(50))) || CB.RLine(new Line2D(this[2], l2.YanEpt(50)));
                                if (!(c1 || c2))
                                {
                                    // Here the label switch takes the place of GetData's isNG
                                    // flag; either side pair can set it.
                                    v = "异型";
                                    d1 += 20;
                                    d1 = LeiKu(d1);
                                }
                                Line2D l3 = new Line2D(this[0], this[3]);
                                Line2D l4 = new Line2D(this[1], this[2]);
                                c1 = CB.RLine(new Line2D(this[0], l3.YanSpt(50))) || CB.RLine(new Line2D(this[1], l4.YanSpt(50)));
                                c2 = CB.RLine(new Line2D(this[3], l3.YanEpt(50))) || CB.RLine(new Line2D(this[2], l4.YanEpt(50)));
                                if (!(c1 || c2))
                                {
                                    v = "异型"; d2 += 20;
                                    d2 = LeiKu(d2);
                                }
                            }
                            if (d1 > d2)
                            {
                                int D = d1;
                                d1 = d2;
                                d2 = D;
                            }
                            // The smaller size, then the label, then the larger size, with no
                            // separators.
                            return string.Format("{0}{1}{2}",d1,v,d2); 
                        }
                        return "";
                    }
                }
            }

            // The general path repeats GetData's construction step for step, but only the piece
            // lengths reach the result.
            bf1 = 20 - (bf1 - 18);
            List<Line2D> LS = new List<Line2D>();
            Point2D Pst = new Point2D();
            for (int i = 0; i < this.Count - 2; i++)
            {
                Line2D L = this.Line(i);
                int off = bf1;
                if (L.Position(this[i + 2]) < 0)
                {
                    off *= -1;
                }
                L = L.Offset(off);
                Line2D NL = this.Line(i + 1).Offset(off);
                if (i == 0) Pst = L.StartPoint;
                LS.Add(new Line2D(Pst, L.EndPoint));
                Pst = NL.StartPoint;
                if (i == this.Count - 3) LS.Add(NL);
            }
            LS[0] = new Line2D(LS[0].YanSpt(bf1), LS[0].EndPoint);
            LS[LS.Count - 1] = new Line2D(LS[LS.Count - 1].StartPoint, LS[LS.Count - 1].YanEpt(bf1));

            List<Point2D> Pts = new List<Point2D>();
            Pts.Add(LS[0].StartPoint);
            for (int i = 1; i < LS.Count; i++)
            {
                Point2D p2 = LS[i - 1].IntersectPt(LS[i]);
                Pts.Add(p2);
                double a1 = RLibrary.ClipAngle(this[i - 1], this[i], this[i + 1]);
                if (a1 < 1.535)
                {
                    LS[i] = new Line2D(LS[i].YanSpt(38), LS[i].EndPoint);
                    LS[i - 1] = new Line2D(LS[i - 1].StartPoint, LS[i - 1].YanEpt(bf1));
                }
                else
                {
                    LS[i] = new Line2D(p2, LS[i].EndPoint);
                    LS[i - 1] = new Line2D(LS[i - 1].StartPoint, p2);
                }
            }
            Pts.Add(LS[LS.Count - 1].EndPoint);

            Point2D VP = Pts[0];
            Pts = Pts.Select<Point2D, Point2D>(mp => mp - VP).ToList<Point2D>();

            String[] L1v = LS.Select<Line2D, string>(mv => QZ(Math.Round(mv.Length)).ToString()).ToArray();
            string L1s = string.Join("#", L1v);
            return "固脚" + L1s ;
         }
        
    }
}
