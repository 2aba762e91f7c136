/*
 * Loads a 柱大样 from an XML element into an ordered list of GPoint, GGujin and GLagou objects,
 * keeping the element's text, and builds AutoCAD command expressions in Lisp that draw it at a
 * given offset. Every class reads attributes through 柱大样.Attr, which returns "" when an attribute
 * is absent. Missing data therefore becomes empty text, false or 0 instead of an error. Points()
 * flattens all three kinds into one point list, which MaxX and MaxY scan.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;

namespace Zujspain
{
    /// <summary>
    /// 柱大样：柱名、箍筋标注及纵筋点(GPoint)、箍筋(GGujin)、拉筋(GLagou)，由 XML 节点读入：
    /// &lt;柱大样 Name="KZ1" GuLab="C10@100/200"&gt;&lt;GPoint Typ="C25" X="0" Y="0" isX="true" isY="true"/&gt;
    /// &lt;GGujin GuLab=".."&gt;四个 P&lt;/GGujin&gt;&lt;GLagou GuLab=".."&gt;两个 P&lt;/GLagou&gt;&lt;/柱大样&gt;
    /// </summary>
    public class 柱大样
    {
        /// <summary>
        /// Keeps the child objects in document order, which is also the order Lisp draws them in;
        /// child elements with other names are skipped.
        /// </summary>
        List<object> items = new List<object>();
        public string Name;
        public Basict.BiaoZhuSB.Gujing GuLab = new Basict.BiaoZhuSB.Gujing();
        public string XMLstring;

        public 柱大样(XmlNode node)
        {
            // XMLstring keeps the whole element so that ZhuForm can show it and parse it again.
            XMLstring = node.OuterXml;
            Name = Attr(node, "Name");
            GuLab.Text3 = Attr(node, "GuLab");
            foreach (XmlNode n in node.ChildNodes)
            {
                if (n.Name == "GPoint") items.Add(new GPoint(n));
                else if (n.Name == "GGujin") items.Add(new GGujin(n));
                else if (n.Name == "GLagou") items.Add(new GLagou(n));
            }
        }

        internal static string Attr(XmlNode n, string name)
        {
            // Returns "" when the node has no attribute collection (a text or comment node, for
            // instance) or lacks the attribute, so no caller receives null.
            return n.Attributes == null || n.Attributes[name] == null ? "" : n.Attributes[name].Value;
        }

        public int Count { get { return items.Count; } }

        /// <summary>
        /// Items are typed object, so callers test for GPoint, GGujin or GLagou, as Points and Lisp
        /// do.
        /// </summary>
        public object this[int i] { get { return items[i]; } }

        List<GPoint> Points()
        {
            List<GPoint> ps = new List<GPoint>();
            foreach (object o in items)
            {
                // Stirrup and tie corners are included, so the extents cover every point that Lisp
                // draws.
                if (o is GPoint) ps.Add((GPoint)o);
                else if (o is GGujin) ps.AddRange(new GPoint[] { ((GGujin)o).GPoint1, ((GGujin)o).GPoint2, ((GGujin)o).GPoint3, ((GGujin)o).GPoint4 });
                else if (o is GLagou) ps.AddRange(new GPoint[] { ((GLagou)o).GPoint1, ((GLagou)o).GPoint2 });
            }
            return ps;
        }

        public float MaxX()
        {
            // Because m starts at 0, the result is never negative: an empty 柱大样, or one whose
            // points all lie at negative X, gives 0.
            float m = 0;
            foreach (GPoint p in Points()) m = Math.Max(m, p.X);
            return m;
        }

        public float MaxY()
        {
            float m = 0;
            foreach (GPoint p in Points()) m = Math.Max(m, p.Y);
            return m;
        }

        /// <summary>
        /// 在 (x,y) 处画大样的 lisp：纵筋画圆，箍筋画闭合多段线，拉筋画直线
        /// </summary>
        public string Lisp(double x, double y)
        {
            string s = "";
            foreach (object o in items)
            {
                // Each GPoint becomes a circle of radius 12.5. A GGujin becomes a pline closed by
                // "c", and a GLagou becomes a line ended by an empty input.
                if (o is GPoint)
                    s += "(command \"_.circle\" " + Pt((GPoint)o, x, y) + " 12.5)";
                else if (o is GGujin)
                {
                    GGujin g = (GGujin)o;
                    s += "(command \"_.pline\" " + Pt(g.GPoint1, x, y) + " " + Pt(g.GPoint2, x, y) + " " + Pt(g.GPoint3, x, y) + " " + Pt(g.GPoint4, x, y) + " \"c\")";
                }
                else if (o is GLagou)
                    s += "(command \"_.line\" " + Pt(((GLagou)o).GPoint1, x, y) + " " + Pt(((GLagou)o).GPoint2, x, y) + " \"\")";
            }
            return s;
        }

        static string Pt(GPoint p, double x, double y)
        {
            // The float coordinate plus the double offset is formatted through concatenation, so
            // the current culture's decimal separator appears in the output.
            return "(list " + (p.X + x) + " " + (p.Y + y) + ")";
        }
    }

    /// <summary>
    /// 文字
    /// </summary>
    public class GText
    {
        public string Text = "";
    }

    /// <summary>
    /// 大样上的点（纵筋），isX、isY 表示在 X、Y 向边上
    /// </summary>
    public class GPoint
    {
        public GText Typ = new GText();
        public PointF Point;
        public bool isX, isY;

        public GPoint(XmlNode n)
        {
            Typ.Text = 柱大样.Attr(n, "Typ");
            // A missing or unparsable X or Y becomes 0, because TryParse sets f to 0 on failure.
            Point = new PointF(Num(n, "X"), Num(n, "Y"));
            // Only the exact text "true" sets the flag, so "True" gives false.
            isX = 柱大样.Attr(n, "isX") == "true";
            isY = 柱大样.Attr(n, "isY") == "true";
        }

        static float Num(XmlNode n, string name)
        {
            float f;
            float.TryParse(柱大样.Attr(n, name), out f);
            return f;
        }

        public float X { get { return Point.X; } }
        public float Y { get { return Point.Y; } }
    }

    /// <summary>
    /// 箍筋：四个角点
    /// </summary>
    public class GGujin
    {
        public Basict.BiaoZhuSB.Gujing GuLab = new Basict.BiaoZhuSB.Gujing();
        public GPoint GPoint1, GPoint2, GPoint3, GPoint4;

        public GGujin(XmlNode n)
        {
            GuLab.Text3 = 柱大样.Attr(n, "GuLab");
            // With fewer than four P children the list indexer returns null, and GPoint's
            // constructor then throws a NullReferenceException. P children beyond the fourth are
            // ignored.
            XmlNodeList ps = n.SelectNodes("P");
            GPoint1 = new GPoint(ps[0]); GPoint2 = new GPoint(ps[1]); GPoint3 = new GPoint(ps[2]); GPoint4 = new GPoint(ps[3]);
        }
    }

    /// <summary>
    /// 拉筋：两个端点
    /// </summary>
    public class GLagou
    {
        public Basict.BiaoZhuSB.Gujing GuLab = new Basict.BiaoZhuSB.Gujing();
        public GPoint GPoint1, GPoint2;

        public GLagou(XmlNode n)
        {
            GuLab.Text3 = 柱大样.Attr(n, "GuLab");
            XmlNodeList ps = n.SelectNodes("P");
            // Takes the first two P children, with the same null behaviour when fewer exist.
            GPoint1 = new GPoint(ps[0]); GPoint2 = new GPoint(ps[1]);
        }
    }
}
