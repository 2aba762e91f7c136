/*
 * A circular column outline centred at the origin, whose only state is Radius and the isLuo flag.
 * Changing either property while attached to a Document calls Created. Changing Radius first
 * re-spaces the Z_Bar objects that FidArc matches to this arc. InsertArc does the same spacing
 * with the current radius and also alternates their isC flags. Bars sit on the circle 38 units
 * inside Radius, which DrawShow draws and FindLatelyCatch snaps to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cherry; using Bamboo;
using System.Xml;
using WallColumn.Properties;
using System.Windows.Forms;
namespace WallColumn
{
    public class ColumnArc : ColumnLine
    {
        private double radius = 0d;
        private bool isluo = false;
        #region 属性扩展
        public bool isLuo
        {
            get { return isluo; }
            set {
                // Returns early, so assigning the same value does not call Created again.
                if (isluo == value) return;
                isluo = value;
                if (Document != null) Created();
            }
        }
        public double Radius
        {
            get { return radius; }
            set
            {
                // Bars are placed from the incoming value, before radius is stored, so they land
                // on the new inner circle. Two or more matching bars, sorted by PaiXu, are spaced
                // 2π/count apart from angle 0 on radius value−38. For example, 4 bars with value
                // 500 go to (462,0), (0,462), (−462,0) and (0,−462).
                if (Document != null)
                {
                    List<Z_Bar> blist = Document.OfType<Z_Bar>();
                    List<Z_Bar> ZB = blist.Where(p => p.FidArc(this)).ToList();
                    if (ZB.Count > 1)
                    {
                        ZAN.OrderBy(ZB, PaiXu);
                        double qianjiao = 2*Math.PI / ZB.Count;
                        double j = 0;
                        double r = value - 38;
                        for (int i = 0; i < ZB.Count; i++)
                        {
                            double x = r * Math.Cos(j);
                            double y = r * Math.Sin(j);
                            ZB[i].Point = new Point2D(x, y, 0);
                            j += qianjiao;
                        }
                    }
                }
                radius = value;
                if (Document != null) Created();
            }
        }
        #endregion
        /// <summary>
        /// Sets the fields directly rather than through the properties, so no bars move and Created
        /// is not called.
        /// </summary>
        public ColumnArc(double r)
        {

            isluo = false;
            radius = r;
            Color = Color3ub.White;
        }
        public override string ToString()
        {
            string s = "<WallColumn.ColumnArc Radius=\"{0}\" />";
            return string.Format(s, Radius.ToString());
        }
        /// <summary>
        /// Reads back the Radius attribute that ToString writes; isLuo is not written there, so it
        /// starts false.
        /// </summary>
        public ColumnArc(XmlNode Node)
        {
            isluo = false;
            radius = ZAN.AttrVal<double>(Node, "Radius");
            Color = Color3ub.White;
        }
        public override void DrawShow()
        {
            ZAN.DrawArc(Color3ub.White, new Point2D(), Radius);
            // The circles at Radius−38 and Radius−18 are drawn only for radii above 99.
            if (Radius > 99)
            {
                ZAN.DrawArc(new Color3ub(0, 40, 40), new Point2D(), Radius - 38);
                ZAN.DrawArc(Color3ub.Red, new Point2D(), Radius - 18, 0, Math.PI * 2, 8);
            }
            if (isluo)
            {

                // Eight points zigzag between x and x+300 from y=−250 up to y=250, starting 200
                // units beyond the circle's edge.
                double x = Radius + 200;
                Point2D[] pts = new Point2D[]{
                new Point2D(x + 300, -250, 0),
                new Point2D(x , -250, 0),
                new Point2D(x + 300, -150, 0),
                new Point2D(x , -50, 0),
                new Point2D(x + 300, 50, 0),
                new Point2D(x , 150, 0),
                new Point2D(x + 300, 250,0),
                new Point2D(x , 250, 0)

            };
                ZAN.DrawLineS(Color3ub.Yellow, pts);
            }
        }
        public override CatchPt FindLatelyCatch(Box2D e, Point2D p)
        {
            // Projects p onto the Radius−38 circle along the ray from the origin. For example,
            // Radius 538 and p=(100,0) give (500,0). The result is null when that point lies
            // outside box e.
            Line2D l = new Line2D(new Point2D(), p);
            double angle = l.Angle;
            double x = (Radius - 38) * Math.Cos(angle);
            double y = (Radius - 38) * Math.Sin(angle);
            if (!e.Intersection(new Point2D(x, y, 0))) return null;
            return new CatchLatelyPoint(new Point2D(x, y, 0));
        }
        public override ColumnLine Mirro(Line2D L)
        {
            // The result has the same radius, but the constructor resets isLuo to false.
            return new ColumnArc(Radius);
        }
        public override Entity Entity4()
        {
            return new Circle(new Point2D(), Radius * 4);
        }
        public override Entity Copy()
        {
            return new Circle(new Point2D(), Radius);

        }
        public override bool isAbove(Point2D Pt)
        {
            return Copy().isAbove(Pt);
        }
        public override double[] GetX()
        {
            return new double[] { -Radius, Radius };
        }
        public override double[] GetY()
        {
            return new double[] { -Radius, Radius };
        }
        public override Box2D DBox()
        {
            return new Box2D(-Radius, -Radius, Radius, Radius);
        }
        /// <summary>
        /// Orders bars by the angle of the line from the origin to their point; equal angles
        /// compare as 0.
        /// </summary>
        public static int PaiXu(Z_Bar a, Z_Bar b)
        {
            double A = new Line2D(new Point2D(), a.Point).Angle;
            double B = new Line2D(new Point2D(), b.Point).Angle;
            if (A < B) return -1;
            else if (A > B) return 1;
            else return 0;
        }
        public override void InsertArc()
        {
            if (Document == null) return;
            List<Z_Bar> blist = Document.OfType<Z_Bar>();
            List<Z_Bar> ZB = blist.Where(p => p.FidArc(this)).ToList();
            // With fewer than two bars on this arc, no bar's position or isC flag changes.
            if (ZB.Count < 2) return;
            ZAN.OrderBy(ZB, PaiXu);
            double qianjiao =2*Math.PI / ZB.Count;
            double j = 0;
            double r = Radius - 38;
            // isC alternates over the sorted arc bars and then carries on into the remaining bars.
            // For example, three arc bars get false, true, false, and the first other bar gets
            // true.
            bool isC = false;
            for (int i = 0; i < ZB.Count; i++)
            {
                double x = r * Math.Cos(j);
                double y = r * Math.Sin(j);
                ZB[i].Point = new Point2D(x, y, 0);
                ZB[i].isC = isC;
                isC = !isC;
                // Removing each placed bar from blist makes the second loop visit only bars that
                // are not on this arc.
                blist.Remove(ZB[i]);
                j += qianjiao;
            }
            for (int i = 0; i < blist.Count; i++)
            {
                blist[i].isC = isC;
                isC = !isC;
            }

        }
        public override string LispText(double x, double y, string layer)
        {
            // AutoLISP entmake for a CIRCLE: group 8 is the layer, 10 the centre (x, y) and 40 the
            // radius.
            string s = "(entmake '((0 . \"CIRCLE\") (8 . \"{2}\") (10 {0} {1} 0.0) (40 . {3})))";
            return string.Format(s, x.ToString(), y.ToString(), layer, radius.ToString());
        }
    }
}
