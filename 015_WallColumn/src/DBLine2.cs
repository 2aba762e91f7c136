/*
 * Models a straight 3D segment entity that draws itself with immediate-mode OpenGL and answers the
 * document's selection, snap and grip queries. The two endpoints are its only geometry, and the
 * midpoint, Line2D view, bounding box and snap results are all recomputed from them on each call.
 * Changes made through the setters, Move or a pinch drag call Created, but only once the entity
 * has a Document.
 */
using System;
using System.Collections.Generic;
using Cherry; using Bamboo;
using OpenGLV;
using Post;

namespace WallColumn
{
    /// <summary>
    /// 直线
    /// </summary>
    public class DBLine2 : Entity
    {
        Point3D startPoint;		// 起点
        Point3D endPoint;		// 终点
        /// <summary>
        /// Any value above zero draws the line dashed; zero or a negative value draws it solid.
        /// </summary>
        int linestipple;
        public DBLine2(Point3D sp, Point3D ep)
        {
            startPoint = sp;
            endPoint = ep;
            Color = Color3ub.Gold;
        }
        public Point3D MidPoint
        { get { return new Point3D((endPoint.X + startPoint.X) / 2, (endPoint.Y + startPoint.Y) / 2, (endPoint.Z + startPoint.Z) / 2); } }
        /// <summary>
        /// 起点
        /// </summary>
        public Point3D StartPoint
        {
            get { return startPoint; }
            set { if (startPoint == value)return; startPoint = value; if (Document != null)Created(); }
        }

        /// <summary>
        /// 终点
        /// </summary>
        public Point3D EndPoint
        {
            get { return endPoint; }
            set { if (endPoint == value)return; endPoint = value; if (Document != null)Created(); }
        }
        public Line2D Line { get { return new Line2D(startPoint, endPoint); } }

        public int LineStipple//虚线
        {
            get { return linestipple; }
            set { if (linestipple == value) return; linestipple = value; if (Document != null)Created(); }
        }
        public override void DrawShow()
        {
            // Stipple is enabled only around this line and disabled again after glEnd, so later
            // drawing is not dashed; factor 3 repeats each pattern bit over three pixels.
            if (linestipple > 0)
            {
                VGL.glLineStipple(3, 0xAAAA);
                VGL.glEnable(VGL.GL_LINE_STIPPLE);
            }
            VGL.glBegin(VGL.GL_LINES);
            VGL.glVertex3d(startPoint.X, startPoint.Y, startPoint.Z);
            VGL.glVertex3d(endPoint.X, endPoint.Y, endPoint.Z);
            VGL.glEnd();
            if (linestipple > 0) VGL.glDisable(VGL.GL_LINE_STIPPLE);
        }
        public override void Move(double x, double y, double z)
        {
            startPoint = new Point3D(startPoint.X + x, startPoint.Y + y, startPoint.Z + z);
            endPoint = new Point3D(endPoint.X + x, endPoint.Y + y, endPoint.Z + z);
            if (Document != null) Created();
        }
        public override string ToString()
        { return ""; }

        /// <summary>
        /// Only X and Y count, so Z is ignored: start (0,5,z) and end (10,-2,z) give a box from
        /// (0,-2) to (10,5).
        /// </summary>
        public override Box2D DBox()
        { return new Box2D(Math.Min(startPoint.X, endPoint.X), Math.Min(startPoint.Y, endPoint.Y), Math.Max(startPoint.X, endPoint.X), Math.Max(startPoint.Y, endPoint.Y)); }

        public static implicit operator Line2D(DBLine2 L)
        { return new Line2D(L.startPoint, L.endPoint); }

        public override bool Select(Box2D e)
        {
            return e.Intersection(this);
        }
        /// <summary>
        /// Unlike Select, this also accepts a box that holds either endpoint, even when
        /// Intersection with the segment itself is false.
        /// </summary>
        public override bool LBoxSelect(Box2D e)
        {
            if (e.Intersection(this) == true) return true;
            if (e.Intersection(startPoint) == true) return true;
            if (e.Intersection(endPoint) == true) return true;
            return false;
        }
        /// <summary>
        /// Snap priority is start, then end, then midpoint; the cursor point p is not consulted,
        /// and null means nothing to snap to here.
        /// </summary>
        public override CatchPt FindEndCatch(Box2D e, Point2D p)
        {
            if (e.Intersection(startPoint)) return new CatchEndPoint(startPoint);
            if (e.Intersection(endPoint)) return new CatchEndPoint(endPoint);
            if (e.Intersection(MidPoint)) return new CatchMidpoint(MidPoint);
            return null;
        }
        /// <summary>
        /// Yields a snap only when the box touches the segment, placing it at the point RecentlyPt
        /// gives for p.
        /// </summary>
        public override CatchPt FindLatelyCatch(Box2D e, Point2D p)
        {
            if (e.Intersection(this) == false) return null;
            Line2D l = this;
            Point2D pg = l.RecentlyPt(p);
            return new CatchLatelyPoint(pg);
        }
        public override void FindInterCatch(Box2D e, List<Line2D> es)
        {
            if (e.Intersection(this)) es.Add(this);
        }
        /// <summary>
        /// 在起点和终点处创建夹点
        /// </summary>
        public override void GetPinch(List<Pinch> Pinchs)
        {
            // Pinch ID 0 marks the start and 1 the end; MovePinch reads the ID back to know which
            // endpoint to move.
            Pinch p1 = new Pinch(startPoint, 0, MovePinch);
            Pinch p2 = new Pinch(endPoint, 1, MovePinch);
            Pinchs.Add(p1);
            Pinchs.Add(p2);
        }
        void MovePinch(Pinch p)
        {
            // The dragged position goes through RecentlyPt on the current line, so the moved end
            // is taken from the line's own course rather than the raw cursor.
            Point2D n = Line.RecentlyPt(p.Point);
            if (p.ID == 0)
            {
                // If the & measure between the new start and the fixed end is below 1000, the drag
                // is ignored and the old start kept; the same holds for the end below.
                if ((n & endPoint) < 1000f) return;
                startPoint = n;
            }
            else
            {
                if ((n & startPoint) < 1000f) return;
                endPoint = n;
            }
            if (Document != null) Created();
        }
    }
}
