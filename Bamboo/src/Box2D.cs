/*
 * Holds an axis-aligned rectangle whose constructor sorts the corners so that X1 ≤ X2 and Y1 ≤ Y2,
 * and tests points, boxes and segments against it. Union treats an all-zero box as empty, so a
 * chain of unions can start from default(Box2D). Rotation turns the four corners with
 * Point2D.Rotation and returns the box that bounds them.
 */
using System;

namespace Bamboo
{
    /// <summary>
    /// 矩形范围，X1、Y1 为小值。全为零时为空。
    /// </summary>
    public struct Box2D
    {
        public double X1;
        public double Y1;
        public double X2;
        public double Y2;

        /// <summary>
        /// Swapped corners are reordered: (5,1,2,4) gives X1=2, Y1=1, X2=5, Y2=4.
        /// </summary>
        public Box2D(double x1, double y1, double x2, double y2)
        {
            X1 = Math.Min(x1, x2); Y1 = Math.Min(y1, y2); X2 = Math.Max(x1, x2); Y2 = Math.Max(y1, y2);
        }
        public Box2D(Point2D p1, Point2D p2) : this(p1.X, p1.Y, p2.X, p2.Y) { }

        public double Width { get { return X2 - X1; } }
        public double Height { get { return Y2 - Y1; } }
        public Point2D Center { get { return new Point2D((X1 + X2) / 2, (Y1 + Y2) / 2); } }
        public bool isZero { get { return X1 == 0 && Y1 == 0 && X2 == 0 && Y2 == 0; } }

        public bool Intersection(Point2D p) { return p.X >= X1 && p.X <= X2 && p.Y >= Y1 && p.Y <= Y2; }
        /// <summary>
        /// The tests use &lt;= and &gt;=, so boxes that share only an edge or a corner still count
        /// as intersecting.
        /// </summary>
        public bool Intersection(Box2D b) { return b.X1 <= X2 && b.X2 >= X1 && b.Y1 <= Y2 && b.Y2 >= Y1; }
        /// <summary>
        /// 线段有一部分在矩形内
        /// </summary>
        public bool Intersection(Line2D L)
        {
            // Clips the segment's parameter range [0,1] against the four edges, where p is the
            // direction component toward each edge and q the distance to it. For the box (0,0,2,2)
            // and the segment (-1,1)-(1,1): p = {-2,2,0,0} and q = {-1,3,1,1}, so t0 becomes 0.5
            // and t1 stays 1, and the result is true.
            double t0 = 0, t1 = 1, dx = L.X2 - L.X1, dy = L.Y2 - L.Y1;
            double[] p = { -dx, dx, -dy, dy }, q = { L.X1 - X1, X2 - L.X1, L.Y1 - Y1, Y2 - L.Y1 };
            for (int i = 0; i < 4; i++)
            {
                // A segment parallel to an edge (p = 0) lies wholly outside when q < 0; otherwise
                // that edge puts no limit on t.
                if (p[i] == 0) { if (q[i] < 0) return false; continue; }
                double r = q[i] / p[i];
                if (p[i] < 0) t0 = Math.Max(t0, r); else t1 = Math.Min(t1, r);
                if (t0 > t1) return false;
            }
            return true;
        }
        /// <summary>
        /// 合并；空矩形不计
        /// </summary>
        public Box2D Union(Box2D b)
        {
            if (isZero) return b;
            if (b.isZero) return this;
            return new Box2D(Math.Min(X1, b.X1), Math.Min(Y1, b.Y1), Math.Max(X2, b.X2), Math.Max(Y2, b.Y2));
        }
        /// <summary>
        /// 绕 o 旋转 a 弧度，pts 得到四角，返回其外包矩形
        /// </summary>
        public Box2D Rotation(Point2D o, double a, ref Point2D[] pts)
        {
            double s = Math.Sin(a), c = Math.Cos(a);
            pts = new Point2D[] { new Point2D(X1, Y1).Rotation(o, s, c), new Point2D(X2, Y1).Rotation(o, s, c), new Point2D(X2, Y2).Rotation(o, s, c), new Point2D(X1, Y2).Rotation(o, s, c) };
            // Each pair of opposite corners gives a sorted box, and merging the two boxes bounds
            // all four rotated corners.
            Box2D b = new Box2D(pts[0], pts[2]), b2 = new Box2D(pts[1], pts[3]);
            return new Box2D(Math.Min(b.X1, b2.X1), Math.Min(b.Y1, b2.Y1), Math.Max(b.X2, b2.X2), Math.Max(b.Y2, b2.Y2));
        }

        public static Box2D operator +(Box2D b, Point2D p) { return new Box2D(b.X1 + p.X, b.Y1 + p.Y, b.X2 + p.X, b.Y2 + p.Y); }
        public static Box2D operator -(Box2D b, Point2D p) { return new Box2D(b.X1 - p.X, b.Y1 - p.Y, b.X2 - p.X, b.Y2 - p.Y); }
    }
}
