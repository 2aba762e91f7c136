/*
 * Models a column cross-section as a closed polyline held in PLine, which every member reads or
 * edits. Edits made through the indexer, Move and the grip callbacks call Created whenever the box
 * belongs to a Document. ZhuTrack(38) derives an offset outline that drives the drawn inner
 * contour, the end and nearest-point catches, and Z_Bar placement. AddZ_Bar places bars at offset
 * corners and at extended edge crossings, then InsertArc walks the offset edges to order every
 * Z_Bar in the document and alternate their isC flags. ToString and the XmlNode constructor share
 * the pline attribute, and LispText writes the outline as Column_Box text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cherry; using Bamboo;
using System.Runtime.CompilerServices;
using System.Xml;
using Post;
namespace WallColumn
{
    public class ColumnBox : ColumnLine
    {
        /// <summary>
        /// Every constructor shown sets this to a closed Polyline; vertex order defines the edges
        /// used by Line, Intersect and the offset logic.
        /// </summary>
        public Polyline PLine;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ColumnBox() : base()
        {
            PLine = null;
            PLine = new Polyline();
            PLine.Closed = true;
            Color = Color3ub.White;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ColumnBox(params Point2D[] ps) : base()
        {
            PLine = null;
            PLine = new Polyline(ps);
            PLine.Closed = true;
            Color = Color3ub.White;
        }


        #region 控制
        #region 查询

        public int Count
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return PLine.Count;
            }
        }
        /// <summary>
        /// Writing a vertex calls Created when attached to a Document, so code that writes several
        /// vertices through this setter triggers it once per write.
        /// </summary>
        public Point2D this[int i]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return PLine[i]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                PLine[i] = value;
                if (Document != null) Created();
            }
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Move(double x, double y, double z)
        {
            PLine.Move(x, y, z);
            if (Document != null) Created();
        }




        #region UI
        //修正长度
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPointS()
        {


            // Drops vertices too close to their successor and falls back to the default segment
            // (0,0)-(200,0) when too little remains. A two-point outline is only checked, and
            // reset when the & value of its ends is below 50*50.
            if (Count==2)
            {
                if ((this[0] & this[1]) < 50 * 50)
                {
                    this[0] = new Point2D(0, 0);
                    this[1] = new Point2D(200, 0);
                }
                return;
            }



            // Each vertex is compared with the next one, the last with vertex 0. A vertex whose &
            // value is under 100 is marked as (-5000, 0) rather than removed, so indices stay
            // stable during the loop; the last vertex is compared with vertex 0 as it stands,
            // marked or not.
            for (int i = 0; i < Count; i++)
            {
                if (i == Count - 1)
                {
                    if ((this[0] & this[i]) < 100) this[i] = new Point2D(-5000,0);
                }
                else
                {
                    if ((this[i] & this[i + 1]) < 100) this[i] = new Point2D(-5000, 0);
                }
            }

            // Removes all marked vertices in one pass; any vertex whose X is -5000 matches this
            // test.
            PLine.Coordinates.RemoveAll(p => p.X == -5000);

            // A single survivor is moved to the origin and paired with (200, 0), the same default
            // as the two-point case.
            if (Count==1)
            {
                this[0] = new Point2D(0, 0);
                PLine.AddPoint(new Point2D(200,0));
            }


            if (Count == 2)
            {
                if ((this[0] & this[1]) < 50 * 50)
                {
                    this[0] = new Point2D(0, 0);
                    this[1] = new Point2D(200, 0);
                }
            }

        }

        //删除共线点
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DelPot()
        {
            // Short edges are cleaned first, so the parallel test below sees the reduced outline;
            // with fewer than three vertices no pruning is done.
            SetPointS();
            if (Count < 3) return;
            List<Point2D> ps = new List<Point2D>();


            ps.Add(this[0]);

            // Vertex 0 is always kept; vertex i is kept only when PLine.Line(i - 1) and
            // PLine.Line(i) are not parallel within tolerance 3. For
            // (0,0),(100,0),(200,0),(200,200),(0,200), if Line(0) and Line(1) are both horizontal,
            // (100,0) is dropped.
            for(int i = 1; i < Count; i++)
            {
                if (!PLine.Line(i - 1).Parallel(PLine.Line(i), 3)) ps.Add(this[i]);
                
            }


            if (ps.Count == 0) ps.Add(new Point2D(0, 0));
            // If only vertex 0 survived, a point 200 units along +X is added so two vertices
            // remain.
            if (ps.Count == 1) ps.Add(new Point2D(this[0].X + 200, this[0].Y));

            // The list is replaced directly, bypassing the indexer, so Created runs once
            // afterwards.
            PLine.Coordinates = ps;
            if (Document != null) Created();

        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // The pline attribute holds each vertex's ToString output joined by commas; the
            // XmlNode constructor reads this attribute back.
            string s = "<WallColumn.ColumnBox pline=\"{0}\" />";
            string[] ss = PLine.Coordinates.Select(p => p.ToString()).ToArray();
            string sss = string.Join(",", ss);
            return string.Format(s, sss);
        }

        #endregion

        #region 构造
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ColumnBox(XmlNode Node)
        {
            PLine = null;
            PLine = new Polyline();
            PLine.Closed = true;
            Color = Color3ub.White;
            // The attribute becomes a flat double array read as x,y pairs, so it must hold an even
            // number of values; pairs go straight into Coordinates without calling Created.
            double[] m = ZAN.StrToArr<double>(ZAN.AttrVal<string>(Node, "pline"));

            for (int i = 0; i < m.Length; i += 2)
            {
                double x = m[i];
                double y = m[i + 1];
                PLine.Coordinates.Add(new Point2D(x, y));
            }
            Color = Color3ub.White;
        }




        /// <summary>
        /// Adds one grip per vertex, carrying its index and MovePinch, and one per edge midpoint,
        /// carrying the index of the edge's later vertex and MovePinch2. Four vertices yield vertex
        /// grips 0..3, midpoint grips 1, 2, 3 and the closing-edge midpoint with ID 4: eight grips.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void GetPinch(List<Pinch> Pinchs)
        {


            for (int i = 0; i < Count; i++)
            {
                Pinchs.Add(new Pinch(this[i], i, MovePinch));

                if (i > 0)
                {
                    double x = (this[i].X + this[i - 1].X) / 2;
                    double y = (this[i].Y + this[i - 1].Y) / 2;
                    Pinchs.Add(new Pinch(x, y, i, MovePinch2));

                }
            }
            // The closing edge's midpoint, from this[0] and this[-1], gets ID Count, one past the
            // last vertex index.
            double x1 = (this[0].X + this[-1].X) / 2;
            double y1 = (this[0].Y + this[-1].Y) / 2;
            Pinchs.Add(new Pinch(x1, y1, Count, MovePinch2));

        }




        /// <summary>
        /// Snaps each coordinate of the dragged point to the previous and next vertex when within
        /// Document.ALIGNMENT, then writes it at index p.ID.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void MovePinch(Pinch p)
        {
            double x = p.X, y = p.Y;
            if (Math.Abs(this[p.ID - 1].X - x) < Document.ALIGNMENT) x = this[p.ID - 1].X;
            if (Math.Abs(this[p.ID - 1].Y - y) < Document.ALIGNMENT) y = this[p.ID - 1].Y;

            // The next vertex is tested after the previous one, so it wins when both are near.
            // With ALIGNMENT 10, previous X 100, next X 108 and dragged X 105, x becomes 100, then
            // 108.
            if (Math.Abs(this[p.ID + 1].X - x) < Document.ALIGNMENT) x = this[p.ID + 1].X;
            if (Math.Abs(this[p.ID + 1].Y - y) < Document.ALIGNMENT) y = this[p.ID + 1].Y;
            // The indexer setter already calls Created when attached, so this path refreshes
            // twice.
            this[p.ID] = new Point2D(x, y);

            if (Document != null) Created();
        }


        /// <summary>
        /// The first drag of a midpoint grip inserts its point into PLine at index p.ID, then
        /// rebinds the grip to MovePinch so later drags move that new vertex instead of inserting
        /// again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void MovePinch2(Pinch p)
        {

            PLine.Insert(p.ID, p.Point);
            p.Operation = MovePinch;
            if (Document != null) Created();

        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Box2D DBox()
        {
            return PLine.DBox();
        }



        /// <summary>
        /// Offsets the whole outline by W and picks the sign: the first two edges are offset by W
        /// and intersected, or L2's start point is used when Intersect returns 1; if PLine.isAbove
        /// rejects that test point, -W is used. Needs at least two edges; every caller passes 38.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Point2D[] ZhuTrack(double W)
        {
            double WW = W;
            Line2D L1 = PLine.Line(0).Offset(WW), L2 = PLine.Line(1).Offset(WW);

            Point2D p = L2.StartPoint;
            if (L1.Intersect(L2) != 1) p = L1.IntersectPt(L2);

            if (!isAbove(p)) WW *= -1;
            return PLine.Offset(WW);
        }


        /// <summary>
        /// Returns the offset corners followed by the crossing of every pair of non-parallel offset
        /// edges; each pair is visited as (i, j) and (j, i), so each crossing appears twice.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<Point2D> GetPointS()
        {

            List<Point2D> ps = new List<Point2D>();
            Point2D[] p = ZhuTrack(38);
            ps.AddRange(p);


            for (int i = 0; i < Count; i++)
            {
                // Offset edge i runs from p[i] to p[i + 1], the last wrapping to p[0]; p is
                // indexed up to Count - 1, so the offset array must have at least Count points.
                Point2D s = (i < Count - 1) ? p[i + 1] : p[0];
                Line2D L1 = new Line2D(p[i], s);
                for (int j = 0; j < Count; j++)
                {
                    if (i == j) continue;
                    Point2D s2 = j < Count - 1 ? p[j + 1] : p[0];
                    Line2D L2 = new Line2D(p[j], s2);
                    if (L1.Parallel(L2,1)) continue;
                    Point2D p2 = L1.IntersectPt(L2);
                    ps.Add(p2);


                }
            }



            return ps;
        }


        /// <summary>
        /// Returns the first offset corner, in vertex order, lying inside box e, or null when none
        /// does or with fewer than two vertices.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override CatchPt FindEndCatch(Box2D e, Point2D p)
        {
            Point2D[] ps = ZhuTrack(38);
            if (Count < 2) return null;

            for (int i = 0; i < Count; i++)
                if (e.Intersection(ps[i])) return new CatchEndPoint(ps[i]);

            return null;
        }



        /// <summary>
        /// Edges are walked in order. For edge i, any crossing with another non-parallel offset
        /// edge inside e is returned as an end catch first; otherwise, if the edge passes through
        /// e, its point nearest p is returned, before crossings among later edges are checked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override CatchPt FindLatelyCatch(Box2D e, Point2D p)
        {
            Point2D[] ps = ZhuTrack(38);

            for (int i = 0; i < Count; i++)
            {
                Point2D s = (i < Count - 1) ? ps[i + 1] : ps[0];
                Line2D L1 = new Line2D(ps[i], s);
                for (int j = 0; j < Count; j++)
                {
                    if (i == j) continue;
                    Point2D s2 = j < Count - 1 ? ps[j + 1] : ps[0];
                    Line2D L2 = new Line2D(ps[j], s2);
                    if (L1.Parallel(L2,1)) continue;
                    Point2D p2 = L1.IntersectPt(L2);
                    if (e.Intersection(p2))
                    {
                        return new CatchEndPoint(p2);
                    }
                }
                if (e.Intersection(L1))
                {
                    Point2D p22 = L1.RecentlyPt(p);
                    return new CatchLatelyPoint(p22);
                }
            }




            return null;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool isAbove(Point2D Pt)
        {
            return PLine.isAbove(Pt);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public Line2D Line(int i)
        {
            return PLine.Line(i);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void FindInterCatch(Box2D e, List<Line2D> es)
        {
        }
        #endregion



        #region 绘图
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DrawShow()
        {
            PLine.DrawShow();

            // For more than two vertices the closed offset contour is drawn as well, in colour (0,
            // 40, 40).
            if (Count > 2)
            ZAN.DrawLineS(new Color3ub(0, 40, 40), ZhuTrack(38), 0, true);
        }


        /// <summary>
        /// True when L meets any raw edge, including the closing edge back to vertex 0, with an
        /// Intersect code above 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Intersect(Line2D L)
        {
            for (int i = 0; i < Count; i++)
            {

                Point2D S = (i == Count - 1 ? this[0] : this[i + 1]);

                Line2D LL = new Line2D(this[i], S);

                if (LL.Intersect(L) > 0) return true;
            }
            return false;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Select(Box2D e)
        {
            return PLine.Select(e);
        }




        #endregion
        #region 进阶操作

        /// <summary>
        /// Places Z_Bars of kind s around the offset outline, skipping positions where CoinZbar
        /// finds a bar; does nothing without a Document or with fewer than two vertices. The
        /// document is repainted once, after InsertArc.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void AddZ_Bar(string s)
        {

            if (Document == null) return;
            if (Count<2) return ;


            Point2D[] ps = ZhuTrack(38);
            for (int i=0;i<ps.Length;i++)
            {
                if (CoinZbar(ps[i]) == null)
                {
                    Point2D P = ps[i];
                    Document.AddEntity(new Z_Bar(s, P), false);
                }
            }

            

            // Second pass: for each offset edge L, crossings with every non-parallel offset edge,
            // extended as lines, are kept only when they lie beyond either end of L.
            for (int p=0;p<ps.Length;p++)
            {
                Point2D P2 = p == ps.Length - 1 ? ps[0] : ps[p + 1];
                Line2D L = new Line2D(ps[p], P2);

                List<Point2D> PP = new List<Point2D>();

                for (int j = 0; j < ps.Length; j++)
                {
                    Point2D P22 = j == ps.Length - 1 ? ps[0] : ps[j + 1];
                    Line2D LL = new Line2D(ps[j], P22);

                    if (!L.Parallel(LL, 1)) PP.Add(L.IntersectPt(LL));
                }
                
     
                // Candidates are rotated about L's start with the edge's sine and cosine; p1 keeps
                // rotated X more than 50 below L.X1, p2 more than 50 beyond the rotated end's X.
                // If a +X edge (0,0)-(100,0) stays on the axis, (-80,0) joins p1, (160,0) joins
                // p2, and (130,0) neither.
                double[] sc = L.SinCos();
                var p1 = PP.Where(m => m.Rotation(L.StartPoint, -sc[0], sc[1]).X < L.X1 - 50).ToList();
                var p2 = PP.Where(m => m.Rotation(L.StartPoint, -sc[0], sc[1]).X > L.EndPoint.Rotation(L.StartPoint, -sc[0], sc[1]).X + 50).ToList();

                for (int i=0;i<p1.Count;i++)
                {
                    Line2D LLL = new Line2D(p1[i], L.StartPoint);
                    // A candidate is skipped when the segment back to the edge's end meets the raw
                    // outline by Intersect.
                    if (Intersect(LLL)) continue;
                    if (CoinZbar(p1[i]) == null)Document.AddEntity(new Z_Bar(s, p1[i]),false);
                }
                for (int i = 0; i < p2.Count; i++)
                {
                    Line2D LLL = new Line2D(p2[i], L.EndPoint);
                    if (Intersect(LLL)) continue;
                    if (CoinZbar(p2[i]) == null) Document.AddEntity(new Z_Bar(s, p2[i]), false);
                }






            }
            // Runs after all bars are added so the new bars are ordered together with existing
            // ones.
            InsertArc();
            Document.DPaint();
        }

        /// <summary>
        /// Needs a Document and at least three vertices; orders every Z_Bar in the Document along
        /// the offset edges.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void InsertArc()
        {
            if (Document == null) return;
            if (Count<3) return;
            List<Z_Bar> Zbars = Document.OfType<Z_Bar>();
            List<Z_Bar> ZBAR = new List<Z_Bar>();

            Point2D[] ps = ZhuTrack(38);
            for (int p = 0; p < ps.Length; p++)
            {
                Point2D P2 = p < ps.Length - 1 ? ps[p + 1] : ps[0];
                Line2D L = new Line2D(ps[p], P2);
                double[] sc = L.SinCos();
                // Bars that this edge's OrderLine, built from YanSpt(40) to YanEpt(40), reports
                // isAbove are handed to Z_Bar.OrderBy and moved from the pool to ZBAR, so each bar
                // is claimed by the first edge accepting it.
                OrderLine ol = new OrderLine(L.YanSpt(40), L.YanEpt(40));


                List<Z_Bar> qq = Zbars.Where(p1=> ol.isAbove(p1)).ToList();
                Z_Bar.OrderBy(qq, ps[p], sc);


                for (int i = 0; i < qq.Count; i++)
                {
                    ZBAR.Add(qq[i]);
                    Zbars.Remove(qq[i]);
                }

            }
            // Bars no edge claimed are appended last, in their Document order.
            ZBAR.AddRange(Zbars);
            // isC alternates from ZBAR[0], whose flag and state are left untouched: if it is true
            // the rest become false, true, false and so on, each calling Created after the change.
            for (int i=1;i<ZBAR.Count;i++)
            {
                ZBAR[i].isC = !ZBAR[i - 1].isC;
                ZBAR[i].Created();

            }

        }



        /// <summary>
        /// The mirrored box takes the constructor's white colour, unlike Copy, which keeps Color.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ColumnLine Mirro(Line2D L)
        {
            Point2D[] P = PLine.Coordinates.Select(p => RLibrary.Mirror(p, L)).ToArray();
            
            return new ColumnBox(P);
        }

        /// <summary>
        /// Returns a plain closed Polyline, not a ColumnBox, with each vertex multiplied by 4
        /// through Point2D's * operator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Entity Entity4()
        {
            Polyline PLine1 = new Polyline();
            PLine1.Coordinates.AddRange(PLine.Coordinates.Select(P=>P*4).ToArray());
            PLine1.Closed = true;

            return PLine1;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Entity Copy()
        {
            Point2D[] ps = PLine.Coordinates.Select(p => p).ToArray();
           
             ColumnBox c = new ColumnBox(ps);
             c.Color = Color;
             return c;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public override double[] GetX()
        {
            return PLine.Coordinates.Select(p => p.X).ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override double[] GetY()
        {
            return PLine.Coordinates.Select(p => p.Y).ToArray();
        }



        #endregion



        /// <summary>
        /// Edges run from PLine[i] to PLine[i + 1] for i up to Count - 1; only an Intersect code
        /// above 1 counts, unlike Intersect, which accepts any positive code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool RLine(Line2D L)
        {

            if (PLine == null) return false;

            int m = Count;

            if (m < 2) return false;

            for (int i = 0; i < m; i++)if (L.Intersect(new Line2D(PLine[i], PLine[i + 1])) > 1) return true;
            return false;


        }    


        /// <summary>
        /// Writes the vertex count, then one (list x y) per vertex shifted by (x, y); empty without
        /// a polyline or with fewer than two vertices. Vertices (0,0),(200,0) with x=10, y=5 give
        /// (Column_Box (2) ((list 10 5) (list 210 5) ) split by CRLF breaks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string LispText(double x, double y, string layer)
        {

            if (PLine == null || Count < 2) return "";

            string s = "\r\n(Column_Box ({0}) ({1})\r\n";
            string s2 = "(list {0} {1})\r\n";
            string s3 = "";
            for (int i = 0; i < Count; i++) s3 += string.Format(s2, (PLine[i].X + x).ToString(), (PLine[i].Y + y).ToString());
            s = string.Format(s, Count.ToString(), s3);



            return s;
        }
        #endregion
    }
}
