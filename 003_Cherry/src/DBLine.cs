/*
 * Represents a straight segment between two 3D points as a drawable entity that can be snapped to,
 * picked, edited by grips, saved and exported. Snapping, picking and intersection search work on
 * its 2D projection, which the implicit Line2D operator supplies wherever a Line2D is expected.
 * Edits go through StartPoint, EndPoint, Move or the two grips from GetPinch, and each path ends
 * in Created. It has three saved forms: a binary file form through WriteFile and RedFile, a byte
 * form through GetBytes, and XML through ToXml and the XmlNode constructor. LispText turns it into
 * a command script, and DrawShow either draws it or appends a packed record to ZAN.DataS.
 */
namespace Cherry
{
    using Autumn;
    using Bamboo;
    using OpenGLV;
    using System;
    using System.Collections.Generic;

    public class DBLine : Entity
    {
        /// <summary>
        /// Any positive value makes DrawShow draw the segment stippled. Zero or a negative value
        /// draws it solid.
        /// </summary>
        private int linestipple;
        private Point3D startPoint;
        private Point3D endPoint;

        /// <summary>
        /// Drops Z by passing both endpoints to Line2D, which lets the entity be handed to
        /// Box2D.Intersection, List&lt;Line2D&gt;.Add and similar code as a plain 2D segment.
        /// </summary>
        public static implicit operator Line2D(DBLine L)
        {
            return new Line2D(L.startPoint, L.endPoint);
        }

        /// <summary>
        /// Keeps the given points as they are and defaults the color to white.
        /// </summary>
        public DBLine(Point3D sp, Point3D ep)
        {
            this.startPoint = sp;
            this.endPoint = ep;
            base.Color = new Color3ub(0xff, 0xff, 0xff);
        }

        /// <summary>
        /// Builds the box from the min and max of the endpoint coordinates, so endpoint order does
        /// not matter. For example (5,1)-(2,4) gives the box (2,1)-(5,4). Z is ignored.
        /// </summary>
        public override Box2D DBox()
        {
            return new Box2D(Math.Min(this.startPoint.X, this.endPoint.X), Math.Min(this.startPoint.Y, this.endPoint.Y), Math.Max(this.startPoint.X, this.endPoint.X), Math.Max(this.startPoint.Y, this.endPoint.Y));
        }

        public override void DrawShow(bool sel = false)
        {
            // When ZAN.WriteData is set, the segment is packed into ZAN.DataS and nothing is
            // drawn.
            if (ZAN.WriteData)
            {
                // A 33-byte record: a leading tag byte, then four 8-byte doubles for start X,
                // start Y, end X and end Y at offsets 1, 9, 17 and 25. Z is not written.
                byte[] dst = new byte[0x21];
                dst[0] = 10;
                Array.Copy(BitConverter.GetBytes(this.startPoint.X), 0, dst, 1, 8);
                Array.Copy(BitConverter.GetBytes(this.startPoint.Y), 0, dst, 9, 8);
                Array.Copy(BitConverter.GetBytes(this.endPoint.X), 0, dst, 0x11, 8);
                Array.Copy(BitConverter.GetBytes(this.endPoint.Y), 0, dst, 0x19, 8);
                ZAN.DataS.Add(dst);
            }
            else
            {
                // Stippling is enabled only around this segment's vertices and disabled again
                // afterwards, so entities drawn next stay solid.
                if (this.linestipple > 0)
                {
                    VGL.glLineStipple(3, 0xaaaa);
                    VGL.glEnable(VGL.GL_LINE_STIPPLE);
                }
                VGL.glBegin(VGL.GL_LINES);
                VGL.glVertex3d(this.startPoint.X, this.startPoint.Y, this.startPoint.Z);
                VGL.glVertex3d(this.endPoint.X, this.endPoint.Y, this.endPoint.Z);
                VGL.glEnd();
                if (this.linestipple > 0)
                {
                    VGL.glDisable(VGL.GL_LINE_STIPPLE);
                }
            }
        }

        /// <summary>
        /// Tries the start point, then the end point, then the midpoint, and the first one inside
        /// box e wins. Returns null if none is inside. p is not consulted.
        /// </summary>
        public override CatchPt FindEndCatch(Box2D e, Point2D p)
        {
            if (e.Intersection(this.startPoint))
            {
                return new CatchEndPoint(this.startPoint);
            }
            if (e.Intersection(this.endPoint))
            {
                return new CatchEndPoint(this.endPoint);
            }
            if (e.Intersection(this.MidPoint))
            {
                return new CatchMidpoint(this.MidPoint);
            }
            return null;
        }

        /// <summary>
        /// Collects the segment's 2D projection into es when it crosses box e.
        /// </summary>
        public override void FindInterCatch(Box2D e, List<Line2D> es)
        {
            if (e.Intersection(this))
            {
                es.Add(this);
            }
        }

        /// <summary>
        /// Gives no result unless the segment touches e. Otherwise it wraps the point that
        /// Line2D.RecentlyPt returns for p.
        /// </summary>
        public override CatchPt FindLatelyCatch(Box2D e, Point2D p)
        {
            if (!e.Intersection(this))
            {
                return null;
            }
            Line2D line = this;
            Point2D p2 = line.RecentlyPt(p);
            return new CatchLatelyPoint(p2);
        }

        /// <summary>
        /// The segment is picked if either endpoint lies in e or the segment crosses it.
        /// </summary>
        public override bool GridPick(Box2D e)
        {
            if (e.Intersection(this.startPoint))
            {
                return true;
            }
            if (e.Intersection(this.endPoint))
            {
                return true;
            }
            return e.Intersection(new Line2D(this.startPoint, this.endPoint));
        }

        /// <summary>
        /// Grip callback registered by GetPinch. ID 0 replaces the start point and any other ID
        /// replaces the end point. It goes through the property setters, so the change is recorded
        /// and Created runs there as well.
        /// </summary>
        private void MovePinch(Pinch p, Entity e)
        {
            DBLine line = (DBLine)e;
            double x = p.X;
            double y = p.Y;
            if (p.ID == 0)
            {
                line.StartPoint = p.Point;
            }
            else
            {
                line.EndPoint = p.Point;
            }
            if (this.Document != null)
            {
                this.Created();
            }
        }

        /// <summary>
        /// Shifts both endpoints by the same offset, Z included, so length and direction are
        /// unchanged. Created runs only when the entity belongs to a document.
        /// </summary>
        public override void Move(double x, double y, double z)
        {
            this.startPoint.X += x;
            this.startPoint.Y += y;
            this.startPoint.Z += z;
            this.endPoint.X += x;
            this.endPoint.Y += y;
            this.endPoint.Z += z;
            if (this.Document != null)
            {
                this.Created();
            }
        }

        /// <summary>
        /// Builds a new entity from this line's endpoints and color. Its stipple value starts at
        /// zero.
        /// </summary>
        public override Entity Copy()
        {
            DBLine line = new DBLine(this.startPoint, this.endPoint);
            line.Color = this.Color;
            return line;
        }

        /// <summary>
        /// Mirrors WriteFile: skips the leading type byte, lets the base read its own fields, then
        /// reads start and end in the order they were written.
        /// </summary>
        public override void RedFile(EFile f)
        {
            f.RedByte();
            base.RedFile(f);
            this.startPoint = ZAN.RedPoint3D(f);
            this.endPoint = ZAN.RedPoint3D(f);
        }

        /// <summary>
        /// Base entity bytes come first, then the start point bytes, then the end point bytes.
        /// </summary>
        public override byte[] GetBytes()
        {
            List<byte> list = new List<byte>();
            list.AddRange(base.GetBytes());
            list.AddRange(this.startPoint.Bytes);
            list.AddRange(this.endPoint.Bytes);
            return list.ToArray();
        }

        /// <summary>
        /// Two grips with IDs 0 and 1, which MovePinch maps back to start and end.
        /// </summary>
        public override void GetPinch(List<Pinch> Pinchs)
        {
            Pinchs.Add(new Pinch(this, this.startPoint, 0, new Action<Pinch, Entity>(this.MovePinch)));
            Pinchs.Add(new Pinch(this, this.endPoint, 1, new Action<Pinch, Entity>(this.MovePinch)));
        }

        /// <summary>
        /// In the format string, {5} is the optional layer command placed first, {0}-{3} are the
        /// endpoints shifted by (x, y) with Z forced to 0, and {4} is the color from ZAN.LispColor.
        /// For example, start (1,2), end (3,4), x=10, y=0 gives '(11,2,0) '(13,4,0). The layer
        /// argument is not used; the entity's own Layer decides.
        /// </summary>
        public override string LispText(double x, double y, string layer)
        {
            string str2;
            string str = "{5}(command \"line\" '({0},{1},0) '({2},{3},0) \"\")(setq m (entlast))(vla-put-color {4})";
            if (this.Layer != "")
            {
                str2 = "(command \"-layer\" \"sp\" \"" + this.Layer + "\" \"\")";
            }
            else
            {
                str2 = "";
            }
            string str3 = ZAN.LispColor(base.Color);
            return string.Format(str, new object[] { this.startPoint.X + x, this.startPoint.Y + y, this.endPoint.X + x, this.endPoint.Y + y, str3, str2 });
        }

        public override string ToString()
        {
            string str = "直线(x={0},y={1} size={2})";
            return string.Format(str, this.StartPoint.ToString(), this.EndPoint.ToString(), base.Data());
        }

        /// <summary>
        /// Writes type byte 1, which RedFile reads and discards, then the base fields, then both
        /// points. The order must match RedFile.
        /// </summary>
        public override void WriteFile(EFile f)
        {
            f.WriteByte(1);
            base.WriteFile(f);
            ZAN.WritePoint3D(f, this.startPoint);
            ZAN.WritePoint3D(f, this.endPoint);
        }

        public DBLine()
        {
            this.startPoint = new Point3D();
            this.endPoint = new Point3D();
            base.Color = new Color3ub(0xff, 0xff, 0xff);
        }

        /// <summary>
        /// Runs the parameterless constructor and the base Xml reading first. Then it reads SP and
        /// EP as 2D point strings and stores them in the Point3D fields.
        /// </summary>
        public DBLine(System.Xml.XmlNode n) : this()
        {
            Xml(n);
            this.startPoint = (Point2D)n.AttrVal<string>("SP");
            this.endPoint = (Point2D)n.AttrVal<string>("EP");
        }

        /// <summary>
        /// Writes the endpoints as Point2D, so Z is not saved. The SP and EP names must match what
        /// the XmlNode constructor reads.
        /// </summary>
        public string ToXml()
        {
            return Xml(string.Format("SP='{0}' EP='{1}'", (Point2D)this.startPoint, (Point2D)this.endPoint));
        }

        /// <summary>
        /// Places the line in the Z=0 plane.
        /// </summary>
        public DBLine(double x1, double y1, double x2, double y2)
        {
            this.startPoint = new Point3D(x1, y1, 0.0);
            this.endPoint = new Point3D(x2, y2, 0.0);
            base.Color = new Color3ub(0xff, 0xff, 0xff);
        }

        /// <summary>
        /// Averages each coordinate on every read. For example (0,0,0)-(4,2,0) gives (2,1,0).
        /// </summary>
        public Point3D MidPoint
        {
            get
            {
                double x = (this.endPoint.X + this.startPoint.X) / 2.0;
                double y = (this.endPoint.Y + this.startPoint.Y) / 2.0;
                double z = (this.endPoint.Z + this.startPoint.Z) / 2.0;
                return new Point3D(x, y, z);
            }
        }

        public Point3D StartPoint
        {
            get
            {
                return this.startPoint;
            }
            set
            {
                // An unchanged value is ignored. Otherwise Record_SetValue runs with the property
                // name before the field changes, and Created follows.
                if (this.startPoint != value)
                {
                    base.Record_SetValue("StartPoint");
                    this.startPoint = value;
                    base.Created();
                }
            }
        }

        public Point3D EndPoint
        {
            get
            {
                return this.endPoint;
            }
            set
            {
                // Follows the same order as StartPoint: record, assign, then Created.
                if (this.endPoint != value)
                {
                    base.Record_SetValue("EndPoint");
                    this.endPoint = value;
                    base.Created();
                }
            }
        }

        /// <summary>
        /// Builds a new Line2D on each read, with the same result as the implicit conversion.
        /// </summary>
        public Line2D Line
        {
           get
            {
                return new Line2D(this.startPoint, this.endPoint);
            }
        }

        public int LineStipple
        {
            get
            {
                return this.linestipple;
            }
            set
            {
                // Created runs only on a real change while the entity is in a document.
                if (this.linestipple != value)
                {
                    this.linestipple = value;
                    if (this.Document != null)
                    {
                        this.Created();
                    }
                }
            }
        }
    }
}
