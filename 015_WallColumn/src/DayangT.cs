/*
 * Models a column drawing entity: an outline (Boxs, either a ColumnBox polyline or a ColumnArc
 * circle) together with Z_Bar points, ColumnGuJin stirrup polylines, Labeling spec labels and
 * GuJinData records. All child geometry and the name label sit in local coordinates offset from
 * one insertion point, iPoint. Drawing, bounding, hit-testing and snapping add iPoint, while
 * Transform, SetInPoint and JianCuo edit the local geometry. Both loading constructors, from a
 * DayangE or from XML, finish with InsertArc, which orders the bars along the outline. GetData_T,
 * GetData_B and LispText turn bars and stirrups into OutBookData rows, matching each stirrup to a
 * GuJinDataS entry by its J1/J2 pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Cherry; using Bamboo; using DataTables;

namespace WallColumn
{
    /// <summary>
    /// Moving the entity changes only iPoint; the children are never rewritten by Move or the
    /// insertion grip.
    /// </summary>
    public class DayangT : Entity
    {
        /// <summary>
        /// Supplies Bf1, Bf2 and Lae to the output methods, which dereference it. The XML
        /// constructor sets it to null and Mirro copies it, so it has to be assigned before
        /// GetData_T, GetData_B, LispText or AddYuao run.
        /// </summary>
        public Floor Floor;
        //需绑定xml
        private string name;        
        /// <summary>
        /// Raw text of the default stirrup spec. Every place that reads it parses it with new
        /// JBZJ2J(gujin).
        /// </summary>
        private string gujin;
        /// <summary>
        /// Insertion point in drawing coordinates. Outline, bars, stirrups, labelings and textPoint
        /// are all offsets from it.
        /// </summary>
        private Point2D iPoint;
        /// <summary>
        /// Name label position relative to iPoint. The label box used by DBox, Select and
        /// GetTextBox is TextLenth wide and 250 high from here.
        /// </summary>
        private Point2D textPoint;
        /// <summary>
        /// When true, DrawShow adds a red circle around the outline.
        /// </summary>
        private bool isfind;
        /// <summary>
        /// Outline, either ColumnBox or ColumnArc. While it is null, drawing, selection, catching
        /// and most geometry edits return early.
        /// </summary>
        public ColumnLine Boxs;
        /// <summary>
        /// After InsertArc, bars found along the outline come first, in traversal order.
        /// </summary>
        public List<Z_Bar> Arcs;
        public List<ColumnGuJin> GuJins;
        public List<Labeling> Labelings;
        public List<GuJinData> GuJinDataS;
        /// <summary>
        /// Index of the ColumnBox vertex last chosen as local origin by SetInPoint.
        /// </summary>
        private uint upt;
        /// <summary>
        /// Width of the name text from the last DrawShow. It is 0 until the first draw, so label
        /// hit tests see a zero-width box before then.
        /// </summary>
        private double lt;

        #region 需要绑定xml的属性
        /// <summary>
        /// Used by Mirro, which then assigns the fields directly.
        /// </summary>
        public DayangT()
        {
            name = "";
            iPoint = new Point2D();
            textPoint = new Point2D();
            isfind = false;
            Boxs = null;
            Arcs = new List<Z_Bar>();
            GuJins = new List<ColumnGuJin>();
            Labelings = new List<Labeling>();
            GuJinDataS = new List<GuJinData>();
            upt = 0;
            Color = Color3ub.Cyan;
        }

        /// <summary>
        /// Takes name, spec and outline from d, splits d.Blocks by runtime type and points each
        /// Z_Bar back at this. GuJinDataS stays empty until JiShanGujin runs.
        /// </summary>
        public DayangT(DayangE d)
        {
            name = "";
            iPoint = new Point2D();
            textPoint = new Point2D();
            isfind = false;
            Boxs = null;
            Arcs = new List<Z_Bar>();
            GuJins = new List<ColumnGuJin>();
            Labelings = new List<Labeling>();
            GuJinDataS = new List<GuJinData>();
            upt = 0;
            Color = Color3ub.Cyan;
            gujin = d.GuJin;
            Boxs = d.Boxs;
            Arcs = d.Blocks.OfType<Z_Bar>().ToList();
            for (int i = 0; i < Arcs.Count; i++)
            {
                Arcs[i].DayangT = this;
            }
            name = d.Name;
            GuJins = d.Blocks.OfType<ColumnGuJin>().ToList();
            // Stirrups whose HeFa is false are dropped here, so they never reach drawing or
            // output.
            GuJins.RemoveAll(g => g.HeFa == false);
            Labelings = d.Blocks.OfType<Labeling>().ToList();
            // Initial label placement: a circle puts it at (Radius, Radius), a box at the (X1, Y1)
            // corner of its local bounding box.
            if (Boxs != null)
            {
                if (Boxs is ColumnArc)
                {
                    textPoint = new Point2D((Boxs as ColumnArc).Radius, (Boxs as ColumnArc).Radius);
                }
                else
                {
                    Box2D box = Boxs.DBox();
                    textPoint = new Point2D(box.X1, box.Y1);
                }
            }
            // Runs last because InsertArc needs both Boxs and the full bar list.
            InsertArc();
        }

        /// <summary>
        /// An empty stored name reads back as a fixed default. GetData_T, GetData_B and ToString
        /// test the raw field instead, so an unnamed entity shows a name but produces no output
        /// rows.
        /// </summary>
        public string Name
        {
            get
            {
                if (name == null || name == "") return "5-1-2.3.1";
                else return name;
            }
            set
            {
                // Surrounding whitespace is dropped before storing, and Created() runs only when
                // the entity belongs to a Document.
                name = value.Trim();
                if (Document != null) Created();                
            }
        }
        public bool isFind
        {
            get { return isfind; }
            set
            {
                // Returns early on an unchanged value so Created() is not called for nothing.
                if (isfind == value) return;
                isfind = value;
                if (Document != null) Created();
            }
        }
        public Point2D InsertionPoint
        {
            get { return iPoint; }
            set { iPoint = value; if (Document != null) Created(); }
        }
        public Point2D TextPoint
        {
            get { return textPoint; }
            set { textPoint = value; if (Document != null) Created(); }
        }

        /// <summary>
        /// Both directions go through JBZJ2J and rely on its conversions to and from string.
        /// GujinType returns this value as the fallback spec.
        /// </summary>
        public string GuJin
        {
            get { return new JBZJ2J(gujin); }
            set { gujin = new JBZJ2J(value); }
        }
        
        private double TextLenth { get => lt; set => lt = value; }

        /// <summary>
        /// A detached entity (no Document) draws only a red preview of the outline. An attached one
        /// draws each bar as a disc with its diameter and then the wide outline. The name is drawn
        /// in both cases, and its returned width is cached in TextLenth for hit tests.
        /// </summary>
        public override void DrawShow()
        {
            if (Boxs == null) return;
            if (Document == null)
            {
                if (Boxs is ColumnBox)
                {
                    ZAN.DrawLineS(Color3ub.Red, (Boxs as ColumnBox).PLine.Coordinates.Select(c => c + iPoint).ToList(), 10, true);
                }
                else if (Boxs is ColumnArc)
                {
                    ZAN.DrawArc(Color3ub.Red, iPoint, (Boxs as ColumnArc).Radius);
                }
            }
            else
            {
                foreach (var item in Arcs)
                {
                    Point2D p = item.Point + iPoint;
                    ZAN.DrawCake(item.isC ? Color3ub.White : Color3ub.SlateGray, p, 12);
                    string text = ((float)item.JBZJ.ZJ).ToString();
                    double twidth = SHX.GetWidth(text, 16.97, 1);
                    // TSize is 18 divided by the measured text width; a width of 36 gives 0.5. It
                    // is passed to DrawString together with the 16.97 text height.
                    double TSize = 18 / twidth;
                    // The text origin is offset by -8.45 in X and Y from the bar point.
                    ZAN.DrawString(Color3ub.Blue, text, new Point2D(p.X - 8.45, p.Y - 8.45), 16.97, 0, 0, TSize);
                }
                if (Boxs is ColumnBox)
                {
                    ZAN.DrawWidthLineS(Color, (Boxs as ColumnBox).PLine.Coordinates.Select(c => c + iPoint).ToList(), 20, true);
                }
                else if (Boxs is ColumnArc)
                {
                    ZAN.DrawWidthArc(Color3ub.Cyan, iPoint, (Boxs as ColumnArc).Radius, 10);
                }
            }
            // Height 250 here matches the 250 used for the label box in DBox, Select and
            // GetTextBox.
            TextLenth = ZAN.DrawString(Color, Name, textPoint + iPoint, 250);

            // The highlight circle is centred on the outline's bounding box, with radius equal to
            // its larger side; a 400 by 600 box gets radius 600.
            if (isfind)
            {
                double radi = 200.0;
                Point2D p = new Point2D();
                if (Boxs != null)
                {
                    Box2D b = Boxs.DBox();
                    p = b.Center;
                    radi = Math.Max(b.Width, b.Height);
                }
                ZAN.DrawArc(Color3ub.Red, p + iPoint, radi);
            }
        }

        /// <summary>
        /// Joins the outline's local box with the label box (TextLenth by 250 from textPoint), then
        /// offsets the result by iPoint. For example, an outline of 0..400 by 0..400 and a label at
        /// (450,400) of width 300 give 0..750 by 0..650 before the offset.
        /// </summary>
        public override Box2D DBox()
        {
            // With no outline, returns a zero-size box at iPoint plus (1,1).
            if (Boxs == null) return new Box2D(iPoint.X + 1, iPoint.Y + 1, iPoint.X + 1, iPoint.Y + 1);
            Box2D arcBox = Boxs.DBox();
            arcBox.X1 = Math.Min(arcBox.X1, textPoint.X);
            arcBox.Y1 = Math.Min(arcBox.Y1, textPoint.Y);
            arcBox.X2 = Math.Max(arcBox.X2, textPoint.X + TextLenth);
            arcBox.Y2 = Math.Max(arcBox.Y2, textPoint.Y + 250);
            return new Box2D(iPoint.X + arcBox.X1, iPoint.Y + arcBox.Y1, iPoint.X + arcBox.X2, iPoint.Y + arcBox.Y2);
        }

        /// <summary>
        /// Writes an element named with the namespace-qualified type name, matching the type-name
        /// lookup the XML constructor uses for children. Children are written in this order:
        /// outline, bars, stirrups, GuJinData, labelings, each through its own ToString. Only the
        /// name passes through ZAN.Xtxt.
        /// </summary>
        public override string ToString()
        {
            string Str = "<WallColumn.DayangT Name=\"{0}\" GuJin=\"{1}\" InsertionPoint=\"{2}\" TextPoint=\"{3}\" Color=\"{4}\">{5}</WallColumn.DayangT>";
            List<Entity> bS = new List<Entity>();
            if (Boxs != null) bS.Add(Boxs);
            bS.AddRange(Arcs);
            bS.AddRange(GuJins);
            bS.AddRange(GuJinDataS);
            bS.AddRange(Labelings);
            string[] s = bS.Select<Entity, string>(p => p.ToString()).ToArray();
            string s1 = string.Join("", s);
            return string.Format(Str, ZAN.Xtxt(name), gujin, iPoint, textPoint, Color, s1);
        }

        /// <summary>
        /// Attributes are read with ZAN.AttrVal as strings and assigned to Point2D and the color
        /// through those types' conversions from string. A null node leaves an empty entity whose
        /// Color is not set.
        /// </summary>
        public DayangT(XmlNode Node)
        {
            name = "";
            iPoint = new Point2D();
            textPoint = new Point2D();
            isfind = false;
            Boxs = null;
            Arcs = new List<Z_Bar>();
            GuJins = new List<ColumnGuJin>();
            Labelings = new List<Labeling>();
            GuJinDataS = new List<GuJinData>();
            upt = 0;
            if (Node == null) return;
            this.Floor = null;
            name = ZAN.AttrVal<string>(Node, "Name");
            gujin = ZAN.AttrVal<string>(Node, "GuJin");
            iPoint = ZAN.AttrVal<string>(Node, "InsertionPoint");
            textPoint = ZAN.AttrVal<string>(Node, "TextPoint");
            Color = ZAN.AttrVal<string>(Node, "Color");
            // An all-black stored color is replaced with Cyan, so black does not survive a reload.
            if (Color.R == 0 && Color.G == 0 && Color.B == 0) Color = Color3ub.Cyan;
            if (!Node.HasChildNodes) return;
            XmlNodeList nodeList = Node.ChildNodes;
            for (int i = 0; i < nodeList.Count; i++)
            {
                if (nodeList[i].Name == "PLine") //表示为柱子
                {
                    Boxs = new ColumnBox(nodeList[i]);
                }
                else
                {
                    // Type.GetType with throwOnError false and ignoreCase true returns null for
                    // names it cannot resolve, and those children are skipped.
                    Type t = Type.GetType(nodeList[i].Name, false, true);
                    if (t != null)
                    {
                        // CreateInstance passes the node as the single constructor argument, so
                        // each child type needs a constructor taking an XmlNode.
                        object entiy = Activator.CreateInstance(t, nodeList[i]);
                        if (entiy is ColumnBox) Boxs = (ColumnBox)entiy;
                        else if (entiy is ColumnArc) Boxs = (ColumnArc)entiy;
                        else if (entiy is Z_Bar)
                        {
                            Z_Bar zBar = (Z_Bar)entiy;
                            zBar.DayangT = this;
                            Arcs.Add(zBar);
                        }
                        else if (entiy is ColumnGuJin)
                        {
                            ColumnGuJin Gj = (ColumnGuJin)entiy;
                            GuJins.Add(Gj);
                        }
                        else if (entiy is GuJinData)
                        {
                            GuJinData GD = (GuJinData)entiy;
                            GD.Dayang = this;
                            GuJinDataS.Add(GD);
                        }
                        else if (entiy is Labeling)
                        {

                            Labelings.Add((Labeling)entiy);
                        }
                    }
                }
            }
            // Same bar ordering as the DayangE constructor, run after all children are loaded.
            InsertArc();
        }

        /// <summary>
        /// For a ColumnBox, setting a value re-bases the local frame on that polyline vertex.
        /// Outline, bars, stirrups and labelings shift by minus the vertex so it becomes (0,0), and
        /// the label moves 50 right of the outline's max X at its max Y. GuJinDataS and iPoint are
        /// not touched, so the drawn shape shifts by the vertex offset. For a ColumnArc, the getter
        /// reports 0 and the setter only resets the label to (Radius, Radius).
        /// </summary>
        public uint SetInPoint
        {
            get
            {
                if (Boxs is ColumnArc) return 0;
                return upt;
            }
            set
            {
                if (Boxs != null && Boxs is ColumnArc)
                {
                    textPoint = new Point2D((Boxs as ColumnArc).Radius, (Boxs as ColumnArc).Radius);
                }
                else
                {
                    upt = value;
                    if (Boxs == null) return;
                    // Indices past the last vertex wrap to 0; setting 7 on a 4-vertex box uses
                    // vertex 0.
                    if (upt >= (Boxs as ColumnBox).Count) upt = 0;
                    Point2D pt = (Boxs as ColumnBox).PLine[(int)upt];
                    // Skips the shift when the chosen vertex is already the origin.
                    if (pt.X != 0 || pt.Y != 0)
                    {
                        Boxs.Move(-pt.X, -pt.Y, 0);
                        for (int j = 0; j < Arcs.Count; j++) Arcs[j].Move(-pt.X, -pt.Y, 0);
                        for (int j = 0; j < GuJins.Count; j++) ((Entity)GuJins[j]).Move(-pt.X, -pt.Y, 0);
                        for (int j = 0; j < Labelings.Count; j++) Labelings[j].Move(-pt.X, -pt.Y, 0);
                    }
                    if (Boxs != null)
                    {
                        double x = (Boxs as ColumnBox).PLine.Coordinates.Max(p => p.X);
                        double y = (Boxs as ColumnBox).PLine.Coordinates.Max(p => p.Y);
                        textPoint = new Point2D(x + 50, y);
                    }
                }
            }
        }
        /// <summary>
        /// Mirrors local geometry about a local axis: true negates X and false negates Y. Outline,
        /// bars (Point and BPoint), stirrups and labelings all flip, and ColumnArc entities are
        /// left as they are. Afterwards the label goes to the outline's max X, max Y with no 50
        /// offset.
        /// </summary>
        public void Transform(bool f)
        {
            if (Boxs is ColumnArc) return;
            if (f)
            {
                if (Boxs != null)
                {
                    (Boxs as ColumnBox).PLine.Coordinates = (Boxs as ColumnBox).PLine.Coordinates.Select(p => new Point2D(-p.X, p.Y)).ToList();
                }
                for (int i = 0; i < Arcs.Count; i++)
                {
                    Arcs[i].Point = new Point2D(-Arcs[i].Point.X, Arcs[i].Point.Y);
                    Arcs[i].BPoint = new Point2D(-Arcs[i].BPoint.X, Arcs[i].BPoint.Y);
                }
                for (int i = 0; i < GuJins.Count; i++)
                {
                    GuJins[i].Coordinates = GuJins[i].Coordinates.Select(p => new Point2D(-p.X, p.Y)).ToList();
                    // Two-point stirrups have their end points swapped after the flip, so their
                    // start/end order is reversed along with the geometry; the hooks swap with them.
                    if (GuJins[i].Count == 2)
                    {
                        Point2D p = GuJins[i].Coordinates[0];
                        GuJins[i].Coordinates[0] = GuJins[i].Coordinates[1];
                        GuJins[i].Coordinates[1] = p;
                        uint w = GuJins[i].SWG; GuJins[i].SWG = GuJins[i].EWG; GuJins[i].EWG = w;
                    }
                }
                for (int i = 0; i < Labelings.Count; i++)
                {
                    Labelings[i].StartPoint = new Point2D(-Labelings[i].StartPoint.X, Labelings[i].StartPoint.Y);
                    Labelings[i].EndPoint = new Point2D(-Labelings[i].EndPoint.X, Labelings[i].EndPoint.Y);
                }
            }
            else
            {
                if (Boxs != null)
                {
                    (Boxs as ColumnBox).PLine.Coordinates = (Boxs as ColumnBox).PLine.Coordinates.Select(p => new Point2D(p.X, -p.Y)).ToList();
                }
                for (int i = 0; i < Arcs.Count; i++)
                {
                    Arcs[i].Point = new Point2D(Arcs[i].Point.X, -Arcs[i].Point.Y);
                    Arcs[i].BPoint = new Point2D(Arcs[i].BPoint.X, -Arcs[i].BPoint.Y);
                }
                for (int i = 0; i < GuJins.Count; i++)
                {
                    GuJins[i].Coordinates = GuJins[i].Coordinates.Select(p => new Point2D(p.X, -p.Y)).ToList();
                    // Same reversal of two-point stirrups and swap of SWG and EWG as in the X
                    // flip.
                    if (GuJins[i].Count == 2)
                    {
                        Point2D p = GuJins[i].Coordinates[0];
                        GuJins[i].Coordinates[0] = GuJins[i].Coordinates[1];
                        GuJins[i].Coordinates[1] = p;
                        uint w = GuJins[i].SWG; GuJins[i].SWG = GuJins[i].EWG; GuJins[i].EWG = w;
                    }
                }
                for (int i = 0; i < Labelings.Count; i++)
                {
                    Labelings[i].StartPoint = new Point2D(Labelings[i].StartPoint.X, -Labelings[i].StartPoint.Y);
                    Labelings[i].EndPoint = new Point2D(Labelings[i].EndPoint.X, -Labelings[i].EndPoint.Y);
                }
            }
            if (Boxs != null)
            {
                double x = (Boxs as ColumnBox).PLine.Coordinates.Max(p => p.X);
                double y = (Boxs as ColumnBox).PLine.Coordinates.Max(p => p.Y);
                textPoint = new Point2D(x, y);
            }
        }
        /// <summary>
        /// Rotates all local geometry about the local origin using a precomputed sine and cosine,
        /// for example si = 1 and co = 0 for a quarter turn. Unlike the flip, two-point stirrups
        /// keep their point order and hooks.
        /// </summary>
        public void Transform(double si, double co)
        {
            if (Boxs is ColumnArc) return;
            double x, y;
            if (Boxs != null)
            {
                (Boxs as ColumnBox).PLine.Coordinates = (Boxs as ColumnBox).PLine.Coordinates.Select(p => p.Rotation(new Point2D(), si, co)).ToList();
            }
            for (int i = 0; i < Arcs.Count; i++)
            {
                Arcs[i].Point = Arcs[i].Point.Rotation(new Point2D(), si, co);
                Arcs[i].BPoint = Arcs[i].BPoint.Rotation(new Point2D(), si, co);
            }
            for (int i = 0; i < GuJins.Count; i++)
            {
                GuJins[i].Coordinates = GuJins[i].Coordinates.Select(p => p.Rotation(new Point2D(), si, co)).ToList();
            }
            for (int i = 0; i < Labelings.Count; i++)
            {
                Labelings[i].StartPoint = Labelings[i].StartPoint.Rotation(new Point2D(), si, co);
                Labelings[i].EndPoint = Labelings[i].EndPoint.Rotation(new Point2D(), si, co);
            }
            // As in the flip, the label resets to the outline's max X, max Y afterwards.
            if (Boxs != null)
            {
                x = (Boxs as ColumnBox).PLine.Coordinates.Max(p => p.X);
                y = (Boxs as ColumnBox).PLine.Coordinates.Max(p => p.Y);
                textPoint = new Point2D(x, y);
            }
        }
        /// <summary>
        /// The label box is tested first. Otherwise only the centre of e, converted to local
        /// coordinates, is checked against the outline with isAbove.
        /// </summary>
        public override bool Select(Box2D e)
        {
            if (Boxs == null) return false;
            Point2D tp = textPoint + iPoint;
            if (e.Intersection(new Box2D(tp.X, tp.Y, tp.X + TextLenth, tp.Y + 250))) return true;
            return Boxs.isAbove(e.Center - iPoint);
        }

        /// <summary>
        /// Circles use a plain overlap of bounding boxes. Boxes are accepted by Select or when e
        /// contains any polyline vertex.
        /// </summary>
        public override bool LBoxSelect(Box2D e)
        {
            if (Boxs == null) return false;
            if (Boxs is ColumnArc)
            {
                Box2D box = Boxs.DBox() + iPoint;
                return e.Intersection(box);
            }
            if (Select(e)) return true;
            foreach (Point2D p in (Boxs as ColumnBox).PLine.Coordinates)
                if (e.Intersection(p + iPoint)) return true;
            return false;
        }

        /// <summary>
        /// Adds two grips: the label grip at iPoint + textPoint and the insertion grip at iPoint.
        /// Dragging the insertion grip carries the label along, while dragging the label grip
        /// changes only textPoint.
        /// </summary>
        public override void GetPinch(List<Pinch> Pinchs)
        {
            Pinchs.Add(new Pinch(iPoint + textPoint, 0, MovePinch2));
            Pinchs.Add(new Pinch(iPoint, 0, MovePinch));
        }

        private void MovePinch(Pinch p)
        {
            iPoint = p.Point;
            if (Document != null) Created();
        }
        private void MovePinch2(Pinch p)
        {
            // Stored back as an offset so the label keeps following later iPoint moves.
            textPoint = p.Point - iPoint;
            if (Document != null) Created();
        }
        /// <summary>
        /// For a ColumnBox with at least 3 vertices, walks the ZhuTrack(38) points edge by edge,
        /// with the last edge closing to the first point. Bars within an OrderLine extended by 40
        /// at both ends of the edge are removed from Arcs, ordered by Z_Bar.OrderBy and appended.
        /// Because each matched bar is removed at once, a corner bar belongs to the first edge that
        /// claims it. Unmatched bars follow in their old order.
        /// </summary>
        private void InsertArc()
        {
            if (Boxs == null) return;
            if (Boxs is ColumnBox)
            {
                ColumnBox box = (ColumnBox)Boxs;
                if (box.Count < 3) return;

                List<Z_Bar> bars = new List<Z_Bar>();
                Point2D[] ps = box.ZhuTrack(38);
                for (int i = 0; i < ps.Length; i++)
                {
                    Point2D ep = i < ps.Length - 1 ? ps[i + 1] : ps[0];
                    Line2D eline = new Line2D(ps[i], ep);
                    double[] ms = eline.SinCos();
                    OrderLine ol = new OrderLine(eline.YanSpt(40), eline.YanEpt(40));
                    List<Z_Bar> zs = Arcs.Where(p => ol.isAbove(p)).ToList();
                    Z_Bar.OrderBy(zs, ps[i], ms);
                    for (int j = 0; j < zs.Count; j++)
                    {
                        bars.Add(zs[j]);
                        Arcs.Remove(zs[j]);
                    }
                }
                bars.AddRange(Arcs);
                Arcs = bars;
            }
            else if (Boxs is ColumnArc)
            {
                ColumnArc box = (ColumnArc)Boxs;
                List<Z_Bar> barsS = Arcs.ToList();
                List<Z_Bar> bars = barsS.Where(p => p.FidArc(box)).ToList();

                if (bars.Count < 2) return;
                ZAN.OrderBy(bars, ColumnArc.PaiXu);
                for (int i = 0; i < bars.Count; i++)
                {
                    barsS.Remove(bars[i]);
                }
                bars.AddRange(barsS);
                Arcs = bars;
            }
        }
        #endregion

        public Z_Bar First(Func<Z_Bar, bool> F)
        {
            return Arcs.FirstOrDefault(F);
        }

        /// <summary>
        /// Rebuilds GuJinDataS with one entry per distinct (J1, J2) pair. The default spec comes
        /// first, but only if its J1 is positive, then each labeling's BiaoZhu in order. Each entry
        /// is bound to this before JiShan runs. A default of (100,200) with labelings (100,200) and
        /// (150,300) yields two entries.
        /// </summary>
        public void JiShanGujin()
        {
            GuJinDataS = new List<GuJinData>();
            JBZJ2J JBZJMax = new JBZJ2J(gujin);
            List<int[]> ijS = new List<int[]>();
            if (JBZJMax.J1 > 0) ijS.Add(new int[] { JBZJMax.J1, JBZJMax.J2 });

            for (int j = 0; j < Labelings.Count; j++)
            {
                JBZJ2J JB = Labelings[j].BiaoZhu;
                // found stays true only when the pair is not listed yet, and only then is it
                // added.
                bool found = true;
                for (int s = 0; s < ijS.Count; s++)
                {
                    if (ijS[s][0] == JB.J1 && ijS[s][1] == JB.J2)
                    {
                        found = false;
                        break;
                    }
                }
                if (found) ijS.Add(new int[] { JB.J1, JB.J2 });
            }
            for (int i = 0; i < ijS.Count; i++)
            {
                GuJinData GJD = new GuJinData(ijS[i][0], ijS[i][1]);
                GJD.Dayang = this;
                GJD.JiShan();
                GuJinDataS.Add(GJD);
            }
        }
        /// <summary>
        /// The first labeling that intersects the stirrup supplies its spec, otherwise the default
        /// GuJin applies. The output methods look up GuJinDataS with the returned J1/J2.
        /// </summary>
        public JBZJ2J GujinType(ColumnGuJin G)
        {
            Labeling label = Labelings.FirstOrDefault(e => e.Intersect(G));
            if (label != null)
                return label.BiaoZhu;
            return GuJin;
        }

        /// <summary>
        /// Acts only for a ColumnArc outline, adding one row for the circular stirrup. L is the
        /// diameter minus 2·Floor.Bf1, so radius 300 with Bf1 25 gives 550. Nothing is added when
        /// the default spec's ZJ is 0. Without GSL, the count and BZ come from the GuJinData
        /// matching the default J1/J2, and nothing is added if none matches. With GSL, the count is
        /// GSL[0] + GSL[1] and the name changes.
        /// </summary>
        private void AddYuao(List<OutBookData> DataS, int[] GSL = null)
        {
            if (Boxs != null && Boxs is ColumnArc)
            {
                ColumnArc arc = (ColumnArc)Boxs;
                int L = (int)(arc.Radius * 2);
                L -= this.Floor.Bf1 * 2;
                JBZJ2J JB = new JBZJ2J(gujin);
                if (JB.ZJ == 0) return;
                OutBookData Data = new OutBookData();
                Data.Name = "环圆箍筋";
                if (arc.isLuo) Data.Name = "环圆洛箍";
                Data.ZJ = JB.NString;
                Data.L = L;
                Data.XS = 1;
                if (GSL == null)
                {
                    GuJinData G = GuJinDataS.FirstOrDefault(d => d.JJ1 == JB.J1 && d.JJ2 == JB.J2);
                    if (G == null) return;
                    Data.SL = G.SL;
                    Data.BZ = G.Text;

                    // Count moves into W, BWG becomes the span TY - BY divided by SL - 1 gaps, and
                    // the count drops to 1; a span of 3000 with SL 11 gives 300.
                    if (arc.isLuo)
                    {
                        Data.W = Data.SL;
                        Data.BWG = (int)((G.TY - G.BY) / (Data.SL - 1));
                        Data.SL = 1;
                        Data.BZ = "";
                    }
                }
                else
                {
                    Data.SL = GSL[0] + GSL[1];
                    Data.BZ = "";
                    Data.Name = "辅助筋";
                }
                Data.H = YuaoLae((JBZJ)JB.NString);
                DataS.Add(Data);
            }

        }

        //环圆箍筋本身计算
        private int YuaoLae(JBZJ JB)
        {
            // Lae has a floor of 300. The circumference uses radius minus Bf1. Below 3 bars on the
            // circle, the result is half the circumference plus 40. Otherwise it is circumference
            // per bar, doubled until it reaches Lae, plus 40. R 275 with 8 bars gives 215.98, then
            // 431.97, then 863.94 for Lae 600, which returns 903.
            int Lae = Floor.Lae(JB);
            Lae = Math.Max(Lae, 300);
            ColumnArc A = (ColumnArc)Boxs;
            // Counts only bars lying on the circle (FidArc); the declaration also introduces an
            // unassigned H.
            int SL = Arcs.Sum<Z_Bar>(z => z.FidArc(A) ? 1 : 0), H;
            double R = A.Radius - this.Floor.Bf1;
            double D = R * 2;
            double Round = D * Math.PI;
            if (SL < 3)
                return (int)(Round / 2) + 40;
            Round /= SL;
            while (Round < Lae)
            {
                Round *= 2;
            }
            return (int)Round + 40;
        }

        //主要用于 卷 后抛出数据
        public List<OutBookData> GetData_T(Floor FB, Floor FT)
        {
            // Builds rows from each bar's own GetData_T, then AddYuao without GSL, then one row
            // per stirrup whose spec has nonzero ZJ and a matching GuJinData. gj.GetData fills the
            // geometry from Bf1 and Bf2, and rows with count 0 or less are dropped. HeBing merges
            // the rows, and null is returned when none remain.
            if (name == null || name == "") return null;
            List<OutBookData> DataS = new List<OutBookData>();

            for (int i = 0; i < Arcs.Count; i++)
            {
                OutBookData Data = Arcs[i].GetData_T(this, FB, this.Floor, FT);
                if (Data != null) DataS.Add(Data);
            }
            AddYuao(DataS);

            for (int i = 0; i < GuJins.Count; i++)
            {
                ColumnGuJin gj = GuJins[i];
                JBZJ2J JB = GujinType(gj);
                if (JB.ZJ == 0) continue;
                GuJinData G = GuJinDataS.FirstOrDefault(d => d.JJ1 == JB.J1 && d.JJ2 == JB.J2);
                if (G == null) continue;
                OutBookData Data = new OutBookData();
                Data.ZJ = JB.NString;
                // WallData.GuJinTaoZengData, when set, decides the count from the matched
                // GuJinData; otherwise G.SL is used as is.
                Data.SL = WallData.GuJinTaoZengData != null ? WallData.GuJinTaoZengData.GetSL(G) : G.SL;
                Data.XS = 1;
                Data.BZ = G.Text;
                gj.GetData(Data, this.Floor.Bf1, this.Floor.Bf2, Boxs);
                if (Data.SL > 0) DataS.Add(Data);
            }
            OutBookData.HeBing(DataS);


            if (DataS.Count > 0) return DataS;
            return null;
        }

        //主要用于 捆 后抛出数据
        public List<OutBookData> GetData_B(Floor FB, Floor FT, int[] GSL)
        {
            // Returns null if the name is empty or no bar yields a row, before stirrups are
            // considered. Stirrup rows are added only when GSL is given. Rows flagged isNG or
            // named "分段箍筋" get GSL[0], others GSL[0] + GSL[1]; GSL {4,6} gives 4 or 10.
            if (name == null || name == "") return null;
            List<OutBookData> DataS = new List<OutBookData>();


            for (int i = 0; i < Arcs.Count; i++)
            {
                OutBookData Data = Arcs[i].GetData_B(FB, this.Floor, FT);
                if (Data != null) DataS.Add(Data);
            }
            if (DataS.Count == 0) return null;

            AddYuao(DataS, GSL);

            if (GSL != null)
            {
                for (int i = 0; i < GuJins.Count; i++)
                {
                    ColumnGuJin gj = GuJins[i];
                    JBZJ2J JB = GujinType(gj);
                    if (JB.ZJ == 0) continue;
                    GuJinData G = GuJinDataS.FirstOrDefault(d => d.JJ1 == JB.J1 && d.JJ2 == JB.J2);
                    if (G == null) continue;
                    OutBookData Data = new OutBookData();
                    Data.ZJ = JB.NString;
                    gj.GetData(Data, this.Floor.Bf1, this.Floor.Bf2, Boxs);
                    if (Data.isNG || Data.Name == "分段箍筋")
                        Data.SL = GSL[0];
                    else
                        Data.SL = GSL[0] + GSL[1];
                    Data.BZ = "";
                    Data.XS = 1;
                    Data.BZ = "";
                    DataS.Add(Data);
                }
            }


            OutBookData.HeBing(DataS);

            return DataS;
        }

        /// <summary>
        /// z is ignored, and the children stay in local coordinates.
        /// </summary>
        public override void Move(double x, double y, double z)
        {
            iPoint = new Point2D(iPoint.X + x, iPoint.Y + y);
            if (Document != null) Created();
        }

        /// <summary>
        /// Returns an editor only while the mouse is over the label box. Size is 250 divided by the
        /// zoom: zoom 2 gives 125, so ThisTextBox receives 83 and 125, anchored at the label's (X1,
        /// Y2) corner converted with GetFromPoint. The Leave handler commits the edit.
        /// </summary>
        public override TextBox GetTextBox()
        {
            Point2D tp = iPoint + textPoint;
            Box2D tbox = new Box2D(tp.X, tp.Y, tp.X + TextLenth, tp.Y + 250);
            if (tbox.Intersection(Document.MousePoint))
            {
                double size = 250 / Document.MouseZoom;
                TextBox t = ThisTextBox((int)(size / 1.5), Name, (int)(size), Document.GetFromPoint(tbox.X1, tbox.Y2));
                t.Leave += new EventHandler(textBox_Leave);
                return t;
            }
            return null;
        }

        /// <summary>
        /// The highlight is cleared first. Text that is empty after trimming keeps the old name.
        /// </summary>
        private void textBox_Leave(object sender, EventArgs e)
        {
            isFind = false;
            TextBox t = (TextBox)sender;
            string Str = t.Text.Trim();
            if (Str == "") return;
            Name = Str;
        }

        /// <summary>
        /// The insertion point is mirrored across L itself. Local geometry is mirrored across vl, a
        /// line through the local origin built from L's SinCos values. GuJinDataS entries are
        /// copied, not mirrored, and rebound to the new entity. Floor is shared, and TextLenth
        /// stays 0 until the copy is drawn.
        /// </summary>
        public DayangT Mirro(Line2D L)
        {
            DayangT d = new DayangT();
            d.name = name;
            d.gujin = gujin;
            d.iPoint = RLibrary.Mirror(iPoint, L);
            double[] ms = L.SinCos();
            Line2D vl = new Line2D(0, 0, 10 * ms[1], 10 * ms[0]);
            d.textPoint = RLibrary.Mirror(textPoint, vl);
            if (Boxs != null)
            {
                d.Boxs = Boxs.Mirro(vl);
            }
            for (int i = 0; i < Arcs.Count; i++)
            {
                Z_Bar z = Arcs[i].Mirro(vl);
                z.DayangT = d;
                d.Arcs.Add(z);
            }
            for (int i = 0; i < GuJins.Count; i++) d.GuJins.Add(GuJins[i].Mirro(vl));

            for (int i = 0; i < Labelings.Count; i++)
                d.Labelings.Add(Labelings[i].Mirro(vl));

            for (int i = 0; i < GuJinDataS.Count; i++)
            {
                GuJinData gd = (GuJinData)GuJinDataS[i].Copy();
                gd.Dayang = d;
                d.GuJinDataS.Add(gd);
            }
            d.Floor = Floor;
            return d;
        }

        /// <summary>
        /// Matches only another DayangT that has an outline. Bounding boxes are checked first, then
        /// the two outlines' local boxes, after shifting the other one by the difference of the
        /// insertion points.
        /// </summary>
        public override bool Intersect(Entity e)
        {
            if (!(e is DayangT)) return false;
            DayangT d = (DayangT)e;
            if (Boxs == null || d.Boxs == null) return false;
            if (!DBox().Intersection(d.DBox())) return false;
            Point2D p2 = d.iPoint - iPoint;
            Entity e1 = Boxs;
            Entity e2 = d.Boxs;
            return e1.DBox().Intersection(e2.DBox() + p2);
        }
        /// <summary>
        /// Converts the query to local coordinates, delegates to the polyline and moves any result
        /// back by iPoint. A circle offers only iPoint itself as an end point.
        /// </summary>
        public override CatchPt FindEndCatch(Box2D e, Point2D p)
        {
            if (Boxs == null) return null;
            if (Boxs is ColumnBox && (Boxs as ColumnBox).PLine != null)
            {
                e -= iPoint;
                p -= iPoint;
                CatchPt c = ((Entity)(Boxs as ColumnBox).PLine).FindEndCatch(e, p);
                if (c != null) c.Move(iPoint);
                return c;
            }
            if (Boxs is ColumnArc)
            {
                if (e.Intersection(iPoint)) return new CatchEndPoint(iPoint);
            }
            return null;
        }

        /// <summary>
        /// Same local-coordinate round trip as FindEndCatch. Circles offer no nearest-point catch.
        /// </summary>
        public override CatchPt FindLatelyCatch(Box2D e, Point2D p)
        {
            if (Boxs == null) return null;
            if (Boxs is ColumnBox && (Boxs as ColumnBox).PLine != null)
            {
                e -= iPoint;
                p -= iPoint;
                CatchPt c = ((Entity)(Boxs as ColumnBox).PLine).FindLatelyCatch(e, p);
                if (c != null) c.Move(iPoint);
                return c;
            }
            return null;
        }
        public override void FindInterCatch(Box2D e, List<Line2D> es)
        {
            if (Boxs == null) return;
            if (Boxs is ColumnBox && (Boxs as ColumnBox).PLine != null)
            {
                // Lines found locally are shifted back by iPoint before being added to es.
                e -= iPoint;
                List<Line2D> lS = new List<Line2D>();
                ((Entity)(Boxs as ColumnBox).PLine).FindInterCatch(e, lS);
                for (int i = 0; i < lS.Count; i++) lS[i] += iPoint;
                es.AddRange(lS);
            }
        }

        /// <summary>
        /// Emits the outline and bars offset by iPoint + (x, y), then the name and default spec
        /// joined by \P at the label position. Stirrup summary lines follow, each 100 below the
        /// previous one. Doubled braces in the format strings output literal braces.
        /// </summary>
        public override string LispText(double x, double y, string layer)
        {
            string Str = "";
            double x1 = iPoint.X + x, y1 = iPoint.Y + y;
            if (Boxs != null) Str += Boxs.LispText(x1, y1, layer);
            foreach (Z_Bar z in Arcs)
            {
                Str += z.LispText(x1, y1, layer);
            }

            x1 += textPoint.X; y1 += textPoint.Y;
            string Str1 = "{0}{{\\fSimHei|A={1},{2};}}^\r\n";
            Str += string.Format(Str1, Name + "\\P" + new JBZJ2J(gujin).RepToString, x1.ToString(), y1.ToString());
            List<string> lz = GetGuJinText();
            if (lz != null)
            {
                y1 -= 100;
                Str1 = "{0}{{\\fSimFang|A={1},{2};}}^\r\n";
                for (int i = 0; i < lz.Count; i++)
                {
                    Str += string.Format(Str1, lz[i], x1.ToString(), y1.ToString());
                    y1 -= 100;
                }
            }
            return Str;
        }

        private List<string> GetGuJinText()
        {
            List<OutBookData> DataS = new List<OutBookData>();
            JBZJ2J JB = new JBZJ2J(gujin);


            foreach (ColumnGuJin gj in GuJins)
            {
                JBZJ2J jb = GujinType(gj);
                if (jb.ZJ == 0) continue;
                OutBookData Data = new OutBookData();
                Data.ZJ = jb.NString;
                Data.SL = 1;
                Data.XS = 1;
                Data.BZ = "";
                gj.GetData(Data, this.Floor.Bf1, this.Floor.Bf2, Boxs);
                DataS.Add(Data);
            }

            if (DataS.Count == 0) return null;
            OutBookData.HeBing(DataS);

            List<string> s = new List<string>();

            for (int i = 0; i < DataS.Count; i++)
            {
                if (DataS[i].Name == "分段箍筋")
                {
                }
                else if (DataS[i].Name == "分段尾筋")
                {
                    s.Add((DataS[i].SL > 1 ? DataS[i].SL.ToString() : "") + ZAN.CR(DataS[i].ZJ) + "@" + DataS[i].L);
                }
                else if (DataS[i].Name == "分段复合箍筋")
                {
                    s.Add((DataS[i].SL > 1 ? DataS[i].SL.ToString() : "") + ZAN.CR(DataS[i].ZJ) + "@" + DataS[i].W + "X" + DataS[i].H);
                }
                else if (DataS[i].Name == "分段拉筋" || DataS[i].Name == "复合拉筋")
                {
                    s.Add(ZAN.CR(DataS[i].ZJ) + "@" + DataS[i].L);
                }
            }
            if (s.Count == 0) return null;
            return s;

        }

        /// <summary>
        /// Cleans up box geometry in local coordinates, and circles are left alone. Bars with NaN
        /// coordinates are removed. Other bars snap to a polyline end point found within 20 units,
        /// or failing that to the nearest-point catch. Stirrups with fewer than 2 points or any NaN
        /// point are removed, and their points snap the same way.
        /// </summary>
        public void JianCuo()
        {
            if (Boxs == null) return;
            if (!(Boxs is ColumnBox)) return;
            ColumnBox box = (ColumnBox)Boxs;
            if (box != null)
            {
                Point2D[] ps = box.ZhuTrack(38);
                // Iterates backward so removing an item does not shift the ones not yet visited.
                for (int i = Arcs.Count - 1; i >= 0; i--)
                {
                    Z_Bar z = Arcs[i];
                    if (double.IsNaN(z.X) || double.IsNaN(z.Y))
                    {
                        Arcs.Remove(z);
                        continue;
                    }
                    Box2D e = new Box2D(z.X - 20, z.Y - 20, z.X + 20, z.Y + 20);
                    CatchPt pt = box.FindEndCatch(e, z.Point);
                    if (pt == null) pt = box.FindLatelyCatch(e, z.Point);
                    if (pt != null && z.Point != pt.Point)
                    {
                        z.Point = pt.Point;
                    }
                }
                for (int i = GuJins.Count - 1; i >= 0; i--)
                {
                    ColumnGuJin gj = GuJins[i];
                    if (gj.Count < 2) { GuJins.Remove(gj); continue; }
                    for (int j = 0; j < gj.Count; j++)
                    {
                        if (double.IsNaN(gj[j].X) || double.IsNaN(gj[j].Y))
                        {
                            // Points before the NaN one may already have snapped, but the whole
                            // stirrup is removed anyway.
                            GuJins.Remove(gj);
                            break;
                        }
                        Box2D e = new Box2D(gj[j].X - 20, gj[j].Y - 20, gj[j].X + 20, gj[j].Y + 20);
                        CatchPt pt = box.FindEndCatch(e, gj[j]);
                        if (pt == null) pt = box.FindLatelyCatch(e, gj[j]);
                        if (pt != null && gj[j] != pt.Point)
                        {
                            gj[j] = pt.Point;
                        }
                    }
                }
            }
        }
    }
}
