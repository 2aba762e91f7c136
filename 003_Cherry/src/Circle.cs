/*
 * Models a circle by its center and radius, draws it as a sampled line strip, saves it to XML,
 * binary files and a command string, and tests it for selection and snapping. DrawShow rebuilds
 * the cached outline points on each call, and Select reads only that cache, so selection reflects
 * the shape as of the last draw. Changes made through the Center and Radius properties or Move
 * call Created when the entity has a Document.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing;

using Bamboo;
using Autumn;


using OpenGLV;

namespace Cherry
{
    public class Circle : Entity
    {
        private Point2D center;

        private double radius;
        /// <summary>
        /// Points sampled along the outline during the last DrawShow; it stays empty until a draw
        /// runs and is emptied again when the radius is below 1 or when data is written instead of
        /// drawn.
        /// </summary>
        private List<Point2D> PS;

        public Circle(Point2D pt, double r)
        {
            PS = new List<Point2D>();
            center = pt;
            radius = r;
            Color = Color3ub.White;
        }
        /// <summary>
        /// Chains to the parameterless constructor so the point list and color are set first. It
        /// then loads shared attributes through Xml(n) and reads attributes C and R, which are the
        /// same names ToXml writes.
        /// </summary>
        public Circle(System.Xml.XmlNode n) : this()
        {
            Xml(n);
            center = n.AttrVal<string>("C");
            radius = n.AttrVal<double>("R");
        }
        public string ToXml()
        {
            return Xml(string.Format("C='{0}' R='{1}'", center, radius));
        }
        public Circle()
        {
            PS = new List<Point2D>();
            Color = Color3ub.White;
        }

        public Point2D Center
        {
            get
            {
                return center;
            }
            set
            {
                // An equal value returns early, so Created is not triggered by an assignment that
                // changes nothing.
                if (center == value)
                {
                    return;
                }
                center = value;
                if (Document != null)
                {
                    Created();
                }
            }
        }

        public double Radius
        {
            get
            {
                return radius;
            }
            set
            {
                if (radius == value)
                {
                    return;
                }
                radius = value;
                if (Document != null)
                {
                    Created();
                }
            }
        }

        public override void DrawShow(Boolean sel = false)
        {
            // The cache is reset before any early return, so no points from an earlier draw remain
            // for Select.
            PS = new List<Point2D>();
            // A circle with radius under 1 draws nothing and so cannot be hit by Select.
            if (radius < 1)
            {
                return;
            }
            // In data-writing mode a 25-byte record is queued instead of drawn: a leading tag
            // byte, then center X, center Y and radius as 8-byte doubles at offsets 1, 9 and 17.
            if (ZAN.WriteData)
            {
                byte[] bytes = new byte[25];
                bytes[0]=13;
                Array.Copy(BitConverter.GetBytes(Center.X), 0, bytes, 1, 8);
                Array.Copy(BitConverter.GetBytes(Center.Y), 0, bytes, 9, 8);
                Array.Copy(BitConverter.GetBytes(radius), 0, bytes, 17, 8);
                ZAN.DataS.Add(bytes);
                return;
            }

            // The segment count scales with size, so radius 100 gives 100 / 2.5 = 40 segments, and
            // any radius under 50 uses 30. The value n is the angle step for each segment.
            int m = (radius >= 50) ? (int)(radius / 2.5) : 30;
            double n = Math.PI * 2 / m;
            VGL.glBegin(VGL.GL_LINE_STRIP);
            // Looping up to i == m emits m + 1 vertices, and the last one lands at a full turn,
            // which closes the strip.
            for (int i = 0; i <= m; i++)
            {
                double xu = Center.X + radius * Math.Cos(n * i);
                double yu = Center.Y + radius * Math.Sin(n * i);
                VGL.glVertex2d(xu, yu);
                PS.Add(new Point2D(xu, yu, 0));
            }
            // This appends the first point again, so the cache ends with a repeat of the start
            // point. The loop always adds at least one point, so the check holds here.
            if (PS.Count > 0)
            {
                PS.Add(PS[0]);
            }
            VGL.glEnd();
        }

		/// <summary>
		/// Only X and Y shift, and z is ignored. Writing the field directly skips the Center
		/// setter's equality check, so Created runs even for a zero offset.
		/// </summary>
		public override void Move(double x, double y, double z)
		{
            center.X += x;
            center.Y += y;
			if (Document != null)
			{
				Created();
			}
		}

        public override string ToString()
        {
            return string.Format(@"圆半径[{0}|{1}]{2}", center.ToString(), radius.ToString(),Data());
        }


        public override void WriteFile(EFile f)
        {
            // A leading byte 1 comes before the base data, then the center and radius. RedFile
            // reads in the same order and discards that byte.
            f.WriteByte(1);
            base.WriteFile(f);
            ZAN.WritePoint2D(f, center);
            f.WriteDouble(radius);
        }


        public override void RedFile(EFile f)
        {
            f.RedByte();
            base.RedFile(f);
            center = ZAN.RedPoint2D(f);
            radius = f.RedDouble();
        }

		public override Box2D DBox()
		{
			// The box is the axis-aligned square of side 2 × radius centered on the circle.
			return new Box2D(center.X - radius, center.Y - radius, center.X + radius, center.Y + radius);
		}


        /// <summary>
        /// 滑动捕捉
        /// </summary>
        public override bool Select(Box2D e)
        {
            // Each cached point and each segment between neighbouring points is tested against the
            // box. With fewer than two cached points, as before the first draw, nothing is
            // selected.
            for (int i = 0; i < PS.Count - 1; i++)
            {
                if (e.Intersection(PS[i]))
                {
                    return true;
                }
                if (e.Intersection(new Line2D(PS[i], PS[i + 1])))
                {
                    return true;
                }
            }
            return false;
        }

        public override bool LBoxSelect(Box2D e)
        {
            return Select(e);
        }

        public override CatchPt FindEndCatch(Box2D e,Point2D p)
        {
            // Only the center is offered as an end-point snap, and only when it lies inside the
            // pick box.
            if (e.Intersection(Center))
            {
                return new CatchEndPoint(Center);
            }
            return null;
        }


        public override CatchPt FindLatelyCatch(Box2D e,Point2D p)
        {
            // The direction from the center toward p gives a point at distance radius on the
            // outline. The snap is returned only if that point falls in the pick box.
            Line2D line = new Line2D(Center, p);
            double angle = line.Angle;
            double x = Center.X + (radius * Math.Cos(angle));
            double y = Center.Y + (radius * Math.Sin(angle));
            if (!e.Intersection(new Point2D(x, y, 0)))
            {
                return null;
            }
            return new CatchLatelyPoint(new Point2D(x, y, 0));
        }
        public override void GetPinch(List<Pinch> Pinchs)
        {
        }

        private void MovePinch(Pinch p)
        {
            switch (p.ID)
            {
                case 0://中心点
                    Center = p.Point;
                    break;
                //四象限点
                case 1:
                    if (p.X < center.X - 1)
                    {
                        Radius = center.X - p.X;
                    }
                    break;
                case 2:
                    if (p.X > center.X + 1)
                    {
                        Radius = p.X - center.X;
                    }
                    break;
                case 3:
                    if (p.Y < center.Y - 1)
                    {
                        Radius = center.Y - p.Y;
                    }
                    break;
                case 4:
                    if (p.Y > center.Y + 1)
                    {
                        Radius = p.Y - center.Y;
                    }
                    break;
            }
        }
        public override bool isAbove(Point2D Pt)
        {
            // The result of Pt & center is compared against the squared radius, not the radius.
            return ((Pt & center) <= (radius * radius));
        }

        public override Entity Copy()
        {
            // Only center, radius and color carry over to the new circle.
            var r= new Circle(center, radius);
            r.Color = Color;
            return r;
        }

        public override string LispText(double x,double y,string layer)
        {
            // The center is offset by (x, y), so center (5,5) with x = 10, y = 0 and radius 2
            // gives "15,5" and "2". The color text and the optional layer change follow the circle
            // command.
            string t=@"(command ""_.circle"" ""{0},{1}"" ""{2}"");{3}{4}";
            string tu = "";
            if (Layer != null && Layer!="")
            {
                tu = @"(command ""_.change"" ""l"" """" ""_p"" ""la"" """ + Layer + @""" """");";
            }
            string color = ZAN.LispColor(Color);
            // The color and layer commands follow the circle command, so they apply to the last
            // created entity.
            return string.Format(t, (center.X + x).ToString(), (center.Y + y).ToString(),radius.ToString(),color,tu);
        }
    }
}
