/*
 * Draws a circular marker centered at (X, Y) with radius R, an optional ring width W and an
 * optional text label fitted inside. DrawShow draws an outline, a filled disc or a ring of quads
 * depending on W, then fits the label into the square inscribed in the inner circle. The
 * constructors and the R setter keep R at least 1, and the W setter clamps W to [0, R]. The
 * property setters call Created only when the entity is in a document, while Move calls it every
 * time. No Z is stored.
 */
namespace Cherry
{
    using Autumn;
    using Bamboo;
    using OpenGLV;
    using System;

    public class DBPoint : Entity
    {
        /// <summary>
        /// _R is the radius, kept at least 1. _W is the ring width, where 0 means outline only.
        /// </summary>
        private double _R;
        private double _W;
        private double _X;
        private double _Y;
        private string txt = "";
        /// <summary>
        /// A radius below 1 is raised to 1, so r=0.2 gives R=1.
        /// </summary>
        public DBPoint(double x, double y, double r)
        {
            this._X = x;
            this._Y = y;
            this._R = Math.Max(r, 1.0);
        }

        public DBPoint(Point2D p, double r)
        {
            this._X = p.X;
            this._Y = p.Y;
            this._R = Math.Max(r, 1.0);
        }
        /// <summary>
        /// A square of side 2R around the center.
        /// </summary>
        public override Box2D DBox()
        {
            return new Box2D(this.X - this.R, this.Y - this.R, this.X + this.R, this.Y + this.R);
        }

        public override void Draw()
        {
            if (!base.Visible)
            {
                VGL.glColor3ub(base.Color.R, base.Color.G, base.Color.B);
                // A selected entity is drawn in red instead of its own color, then the display
                // list stored in DrawID is replayed.
                if (base.isSelected)
                {
                    VGL.glColor3ub(0xff, 0, 0);
                }
                VGL.glCallList(base.DrawID);
            }
        }

        public override void DrawShow(bool sel = false)
        {
            // Uses 30 segments below R=50, otherwise R/2.5 truncated, so R=100 gives 40. num2 is
            // the angle step 2π/num.
            int num = (this.R < 50.0) ? 30 : ((int)(this.R / 2.5));
            double num2 = 6.2831853071795862 / ((double)num);
            // W=0 gives an outline. W above R-1 gives a filled fan, whose hub is the first rim
            // vertex, which still fills the convex circle. Any other W gives a ring.
            if ((this.W == 0.0) | (this.W > (this.R - 1.0)))
            {
                if (this.W == 0.0)
                {
                    VGL.glBegin(VGL.GL_LINE_STRIP);
                }
                else
                {
                    VGL.glBegin(VGL.GL_TRIANGLE_FAN);
                }
                // The loop runs num+1 times so the last vertex lands back on angle 2π and closes
                // the shape.
                for (int i = 0; i <= num; i++)
                {
                    VGL.glVertex2d(this.X + this.R * Math.Cos(num2 * i), this.Y + this.R * Math.Sin(num2 * i));
                }
            }
            else
            {
                double num4 = this.R - this.W;
                double xd = 0.0, yd = 0.0, xi = 0.0, yi = 0.0;
                VGL.glBegin(VGL.GL_QUADS);
                // Each quad joins the previous angle's inner and outer points, still held in xi/yi
                // and xd/yd, to the current ones. The step at j=0 only seeds them, so num quads
                // are emitted.
                for (int j = 0; j <= num; j++)
                {
                    if (j > 0)
                    {
                        VGL.glVertex2d(xi, yi);
                        VGL.glVertex2d(xd, yd);
                    }
                    xd = this.X + this.R * Math.Cos(num2 * j);
                    yd = this.Y + this.R * Math.Sin(num2 * j);
                    xi = this.X + num4 * Math.Cos(num2 * j);
                    yi = this.Y + num4 * Math.Sin(num2 * j);
                    if (j > 0)
                    {
                        VGL.glVertex2d(xd, yd);
                        VGL.glVertex2d(xi, yi);
                    }
                }
            }
            VGL.glEnd();
            // The label fills the square inscribed in the inner circle, with half-side
            // (R-W)·0.707. The height is the full side, and the width factor is height over
            // measured width, so the text spans the side. For example, R=10 and W=2 give half-side
            // 5.656, origin (X-5.656, Y-5.656) and height 11.312.
            if (this.txt != "")
            {
                double num9 = (this.R - this.W) * 0.707;
                double num8 = this.X - num9;
                double num7 = this.Y - num9;
                num9 *= 2.0;
                double width = SHX.GetWidth(this.txt, num9, 1);
                double num11 = num9 / width;
                SHX.DrawText(this.txt, new Point2D(num8, num7, 0), num9, num11, 0.0, 0);
            }
        }

        /// <summary>
        /// Rejects quickly with the bounding box, then compares squared distances, so no square
        /// root is needed. It snaps to the center when p is within R. Box e is not consulted.
        /// </summary>
        public override CatchPt FindEndCatch(Box2D e, Point2D p)
        {
            if (!this.DBox().Intersection(p))
            {
                return null;
            }
            double num = p.X - this.X;
            double num2 = p.Y - this.Y;
            num *= num;
            num2 *= num2;
            if ((num + num2) <= (this.R * this.R))
            {
                return new CatchEndPoint(this.Point);
            }
            return null;
        }

        public override bool Select(Box2D e)
        {
            return base.Select(e);
        }

        /// <summary>
        /// Only X and Y shift, since the point stores no Z.
        /// </summary>
        public override void Move(double x, double y, double z)
        {
            this._X += x;
            this._Y += y;
            this.Created();
        }

        public Point2D Point
        {
            get
            {
                return new Point2D(this._X, this._Y, 0);
            }
            set
            {
                this._X = value.X;
                this._Y = value.Y;
                if ((this.Document != null) && (base.Document != null))
                {
                    this.Created();
                }
            }
        }

        public double X
        {
            get
            {
                return this._X;
            }
            set
            {
                if (this._X != value)
                {
                    this._X = value;
                    if (this.Document != null)
                    {
                        this.Created();
                    }
                }
            }
        }

        public double Y
        {
            get
            {
                return this._Y;
            }
            set
            {
                if (this._Y != value)
                {
                    this._Y = value;
                    if (this.Document != null)
                    {
                        this.Created();
                    }
                }
            }
        }

        public double R
        {
            get
            {
                return this._R;
            }
            set
            {
                // Clamps before comparing, so setting 0.3 when R is already 1 changes nothing.
                value = Math.Max(value, 1.0);
                if (this._R != value)
                {
                    this._R = value;
                    if (this.Document != null)
                    {
                        this.Created();
                    }
                }
            }
        }

        public double W
        {
            get
            {
                return this._W;
            }
            set
            {
                // Clamps against the current radius, so R=5 and value 8 gives 5.
                if (value < 0.0)
                {
                    value = 0.0;
                }
                if (value > this._R)
                {
                    value = this._R;
                }
                if (this._W != value)
                {
                    this._W = value;
                    if (this.Document != null)
                    {
                        this.Created();
                    }
                }
            }
        }

        public string Text
        {
            get
            {
                return this.txt;
            }
            set
            {
                // Trims before comparing, so whitespace-only text becomes empty and hides the
                // label.
                value = value.Trim();
                if (this.txt != value)
                {
                    this.txt = value;
                    if (this.Document != null)
                    {
                        this.Created();
                    }
                }
            }
        }
    }
}
