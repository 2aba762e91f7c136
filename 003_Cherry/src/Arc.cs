/*
 * Models a circular arc by center, radius and start and end angles in radians, and draws, selects,
 * snaps, moves, saves and exports it. Each setter wraps or compares its value and, when the arc
 * belongs to a document, calls Created, which compiles DrawShow into a display list. DrawShow both
 * emits the GL line strip and refills PS with the same vertices, so Select only sees geometry from
 * the most recent draw. WriteFile and RedFile must keep the same field order.
 */
using Autumn;
using Bamboo;
using System;
using System.Collections.Generic;
using System.Drawing;
using OpenGLV;

namespace Cherry
{
    public class Arc : Entity
    {
        Point2D center; double radius;
        double startAngle;
        double endAngle;

        /// <summary>
        /// Vertices of the last drawn polyline, rebuilt by DrawShow through dv; Select tests
        /// against these, so the list is empty until the arc has been drawn, and also when radius
        /// is below 1.
        /// </summary>
        List<Point2D> PS;

        public Point2D Center
        {
            get { return center; }
            set
            {
                // Equal values return early so no display list is recompiled; with no Document the
                // field changes without a rebuild.
                if (center == value) return;

                center = value;
                if (Document != null) Created();
            }
        }
        public double Radius
        {
            get { return radius; }
            set
            {
                if (radius == value) return;

                radius = value;
                if (Document != null) Created();
            }
        }
        public double StartAngle
        {
            get { return startAngle; }
            set
            {
                double v = value;
                // Wraps the angle into 0..2π by whole turns, e.g. 7.0 becomes 7.0 − 6.283 = 0.717
                // and −1 becomes 5.283; exactly 2π is kept because the test is strict.
                while (v > Math.PI * 2) { v -= Math.PI * 2; }
                while (v < 0) { v += Math.PI * 2; }
                if (startAngle == v) return;

                startAngle = v;
                if (Document != null) Created();
            }
        }
        public double EndAngle
        {
            get { return endAngle; }
            set
            {
                double v = value;
                // Same wrapping as StartAngle, so both angles compare in one range in DrawShow and
                // FindLatelyCatch.
                while (v > Math.PI * 2) { v -= Math.PI * 2; }
                while (v < 0) { v += Math.PI * 2; }
                if (endAngle == v) return;

                endAngle = v;
                if (Document != null) Created();
            }
        }

        public override void DrawShow(bool sel = false)
        {
            PS = new List<Point2D>();
            // PS is replaced before this check, so an arc with radius under 1 draws nothing and
            // leaves Select with no points.
            if (radius < 1) return;
            //画数
            int sum = radius < 50 ? 30 : (int)(radius / 2.5);

            //分度
            double h = Math.PI * 2 / sum;

            // The segment count is 30 below radius 50, else radius/2.5, so radius 100 gives 40
            // segments and h = 2π/40 ≈ 0.157 rad per step.
            double an = startAngle;
            double ane = endAngle;

            Action<double> v = new Action<double>(dv);
            // d is the counter-clockwise sweep; when start exceeds end the arc crosses angle 0, so
            // a full turn is added: start 4.71 and end 1.57 give d = −3.14 + 6.28 = 3.14.
            double d = ane - an;
            if (an > ane) d += Math.PI * 2;

            VGL.glBegin(VGL.GL_LINE_STRIP);
            v(an);
            an += h;
            // Emits inner vertices while more than one step remains, then the exact end angle, so
            // the strip ends on endAngle even when d is not a multiple of h; equal angles give d =
            // 0 and only the two end vertices.
            while (d > h)
            {
                v(an); an += h; d -= h;
            }
            v(ane);
            VGL.glEnd();

        }
        /// <summary>
        /// Shifts only the center in X and Y; z is not used. Then recompiles the display list.
        /// </summary>
        public override void Move(double x, double y, double z)
        {
            center.X += x;
            center.Y += y;
            if (Document != null) Created();
        }
        public override string ToString()
        {
            string str = "中心：{0}    半径：{1}  始-末  角度：{2}° - {3}°     {4}";
            // Formats center, radius, both stored angles and the base colour and layer text from
            // Data.
            return string.Format(str, center.ToString(), radius.ToString(), startAngle.ToString(), endAngle.ToString(), base.Data());
        }
        public override void WriteFile(EFile f)
        {
            // The leading byte 1 is written before the base fields, and RedFile reads one byte
            // back and discards it, so both methods must keep this order.
            f.WriteByte(1);
            base.WriteFile(f);
            ZAN.WritePoint2D(f, center);
            f.WriteDouble(radius);
            f.WriteDouble(startAngle);
            f.WriteDouble(endAngle);
        }
        public override void RedFile(EFile f)
        {
            f.RedByte();
            base.RedFile(f);
            // Fields are assigned directly rather than through the setters, so reading does not
            // wrap angles or call Created.
            center = ZAN.RedPoint2D(f);
            radius = f.RedDouble();
            startAngle = f.RedDouble();
            endAngle = f.RedDouble();
        }
        public override Box2D DBox()
        {
            // The box covers the full circle, not only the swept part.
            return new Box2D(center.X - radius, center.Y - radius, center.X + radius, center.Y + radius);
        }
        public override bool Select(Box2D e)
        {
            // Tests the first vertex alone, then each later vertex and the segment from its
            // predecessor; any hit selects.
            if (PS.Count == 0) return false;
            if (e.Intersection(PS[0])) return true;
            for (int i = 1; i < PS.Count; i++)
            {
                if (e.Intersection(PS[i])) return true;
                if (e.Intersection(new Line2D(PS[i - 1], PS[i]))) return true;
            }
            return false;
        }
        public override bool LBoxSelect(Box2D e)
        {
            return Select(e);
        }
        public override CatchPt FindEndCatch(Box2D e, Point2D p)
        {
            // Snap candidates are tried in the order center, start point, end point, and the first
            // one inside e wins.
            if (e.Intersection(Center))
                return new CatchEndPoint(Center);

            double v1 = center.X + radius * Math.Cos(startAngle);
            double v2 = center.Y + radius * Math.Sin(startAngle);
            if (e.Intersection(new Point2D(v1, v2, 0)))
                return new CatchEndPoint(new Point2D(v1, v2, 0));

            v1 = center.X + radius * Math.Cos(endAngle);
            v2 = center.Y + radius * Math.Sin(endAngle);
            if (e.Intersection(new Point2D(v1, v2, 0)))
                return new CatchEndPoint(new Point2D(v1, v2, 0));

            return null;
        }
        public override CatchPt FindLatelyCatch(Box2D e, Point2D p)
        {
            //求角度
            Line2D L = new Line2D(Center, p);
            double a = L.Angle;
            // Normally the pointer angle must lie within start..end; when start > end the arc
            // wraps past 0, so only angles strictly between end and start are rejected, e.g. start
            // 5.5, end 0.5: a = 3 is rejected, a = 6 is accepted.
            if (startAngle < endAngle)
            {
                if (a < startAngle || a > endAngle) return null;
            }
            else
            {
                if (a < startAngle && a > endAngle) return null;
            }

            //求点点
            double v1 = Center.X + radius * Math.Cos(a);
            double v2 = Center.Y + radius * Math.Sin(a);
            // The projected point on the circle must also fall inside the pick box e.
            if (!e.Intersection(new Point2D(v1, v2, 0)))
                return null;

            return new CatchLatelyPoint(new Point2D(v1, v2, 0));

        }
        public override void GetPinch(List<Pinch> Pinchs)
        {
            double v1 = Center.X;
            double v2 = Math.Cos(startAngle);
            double v3 = Center.Y;
            double v4 = Math.Sin(startAngle);

            double v5 = Center.X;
            double v6 = Math.Cos(endAngle);
            double v7 = Center.Y;
            double v8 = Math.Sin(endAngle);

        }
        private void MovePinch(Pinch p)
        {
            // Pinch ID 0 moves the center; 1 and 2 set the start or end angle from the direction
            // center → point, and going through the properties wraps the angle and recompiles.
            switch (p.ID)
            {
                case 0: Center = p.Point; break;
                case 1: StartAngle = new Line2D(Center, p.Point).Angle; break;
                case 2: EndAngle = new Line2D(Center, p.Point).Angle; break;
            }
        }
        public override string LispText(double x, double y, string layer)
        {
            // Placeholders are the center offset by x and y, the radius, the colour text, the
            // optional layer selection, then the stored start and end angles.
            string str = "(command \".arc\" \"_non\" \"{0},{1}\" \"_non\" r \"{2}\" {3}{4}\"_non\" \"{5}\" \"_non\" \"{6}\")";
            string l = "";
            // The ssget clause is added only for a non-empty layer; otherwise l stays empty and
            // placeholder 4 adds nothing.
            if (this.Layer != null && this.Layer != "")
                l = " (ssget \"W\" (list (list " + this.Layer + " )))";

            string c = ZAN.LispColor(this.Color);
            return string.Format(str, (center.X + x).ToString(), (center.Y + y).ToString(), radius.ToString(), c, l, startAngle.ToString(), endAngle.ToString());
        }
        public Arc()
        {
            // PS starts empty so Select returns false before the first DrawShow.
            PS = new List<Point2D>();
        }
        /// <summary>
        /// Sends the vertex at angle a on the circle to GL and records it in PS, keeping the
        /// selection points identical to the drawn strip.
        /// </summary>
        private void dv(double a)
        {
            double x = center.X + radius * Math.Cos(a);
            double y = center.Y + radius * Math.Sin(a);
            VGL.glVertex2d(x, y);
            PS.Add(new Point2D(x, y, 0));
        }
    }
}
