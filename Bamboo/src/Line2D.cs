/*
 * Models a 2D segment through its endpoint fields and a 3D segment with a closest-point query.
 * Length2 uses Point2D's & (squared distance), Angle is atan2 shifted into 0..2π, and SinCos gives
 * the unit direction that Offset, YanSpt and YanEpt scale. Intersect classifies a segment pair by
 * a cross product. IntersectPt divides by the same cross product with no parallel check, so
 * parallel input gives infinities or NaN. isLevel and LevelPoint together find where a horizontal
 * scan line crosses the segment.
 */
using System;

namespace Bamboo
{
    /// <summary>
    /// 二维线段
    /// </summary>
    public struct Line2D
    {
        public double X1;
        public double Y1;
        public double X2;
        public double Y2;

        public Line2D(double x1, double y1, double x2, double y2) { X1 = x1; Y1 = y1; X2 = x2; Y2 = y2; }
        public Line2D(Point2D sp, Point2D ep) : this(sp.X, sp.Y, ep.X, ep.Y) { }

        public Point2D StartPoint { get { return new Point2D(X1, Y1); } set { X1 = value.X; Y1 = value.Y; } }
        public Point2D EndPoint { get { return new Point2D(X2, Y2); } set { X2 = value.X; Y2 = value.Y; } }
        public Point2D MidPoint { get { return new Point2D((X1 + X2) / 2, (Y1 + Y2) / 2); } }
        public VECTOR2D Vector { get { return new VECTOR2D(X2 - X1, Y2 - Y1); } }
        public double Length2 { get { return StartPoint & EndPoint; } }
        public double Length { get { return Math.Sqrt(Length2); } }
        /// <summary>
        /// 方向角（弧度，0～2π）
        /// </summary>
        public double Angle { get { double a = Math.Atan2(Y2 - Y1, X2 - X1); return a < 0 ? a + 2 * Math.PI : a; } }
        /// <summary>
        /// 直线方程 A·x + B·y + C = 0 的系数
        /// </summary>
        public double A { get { return Y2 - Y1; } }
        /// <summary>
        /// The constant term follows as C = X2·Y1 − X1·Y2. For (0,0)-(2,1): A = 1, B = −2, C = 0.
        /// </summary>
        public double B { get { return X1 - X2; } }
        /// <summary>
        /// 长度不为零（有方向）
        /// </summary>
        public bool Method { get { return X1 != X2 || Y1 != Y2; } }

        /// <summary>
        /// Returns {sin, cos} of the direction; a zero-length segment divides 0 by 0 and gives NaN
        /// entries.
        /// </summary>
        public double[] SinCos() { double l = Length; return new double[] { (Y2 - Y1) / l, (X2 - X1) / l }; }
        public Line2D Reverse() { return new Line2D(X2, Y2, X1, Y1); }

        /// <summary>
        /// 点在线的左侧为1，右侧为-1，线上为0
        /// </summary>
        public int Position(Point2D p)
        {
            // Cross product of the direction with start→p, with an absolute tolerance of 1e-9. For
            // (0,0)-(1,0) and p = (0,1): c = 1, so the result is 1 (left).
            double c = (X2 - X1) * (p.Y - Y1) - (Y2 - Y1) * (p.X - X1);
            return Math.Abs(c) < 1e-9 ? 0 : Math.Sign(c);
        }
        /// <summary>
        /// 向左（正值）平移 d
        /// </summary>
        public Line2D Offset(double d)
        {
            double[] sc = SinCos();
            // Moves both ends along the left normal (−sin, cos). For (0,0)-(1,0) and d = 2 this
            // gives (0,2)-(1,2).
            return new Line2D(X1 - sc[0] * d, Y1 + sc[1] * d, X2 - sc[0] * d, Y2 + sc[1] * d);
        }
        public Line2D[] Offset2L(double d) { return new Line2D[] { Offset(d), Offset(-d) }; }
        /// <summary>
        /// 延长起点 d（负值为缩短）
        /// </summary>
        public Point2D YanSpt(double d) { double[] sc = SinCos(); return new Point2D(X1 - sc[1] * d, Y1 - sc[0] * d); }
        /// <summary>
        /// Extends past the end along the direction: for (0,0)-(3,4) and d = 5, sc = {0.8, 0.6} and
        /// the result is (6,8). YanSpt mirrors this back from the start and gives (−3,−4).
        /// </summary>
        public Point2D YanEpt(double d) { double[] sc = SinCos(); return new Point2D(X2 + sc[1] * d, Y2 + sc[0] * d); }
        public Line2D Rotation(Point2D o, double sin, double cos) { return new Line2D(StartPoint.Rotation(o, sin, cos), EndPoint.Rotation(o, sin, cos)); }
        public Line2D Rotation(Point2D o, double a) { return Rotation(o, Math.Sin(a), Math.Cos(a)); }
        /// <summary>
        /// 方向差不大于 a 度
        /// </summary>
        public bool Parallel(Line2D L, double a)
        {
            // The difference is taken mod π and folded by min(d, π−d), so opposite directions
            // count as parallel. For 10° and 185°: 175 mod 180 = 175 and min(175, 5) = 5, which
            // passes for a = 5.
            double d = Math.Abs(Angle - L.Angle) % Math.PI;
            return Math.Min(d, Math.PI - d) <= a * Math.PI / 180 + 1e-9;
        }
        /// <summary>
        /// 直线上离 p 最近的点（垂足）
        /// </summary>
        public Point2D RecentlyPt(Point2D p)
        {
            // Projection parameter of p on the infinite line. It is not clamped, so the foot may
            // lie beyond either end, and a zero-length segment divides by zero.
            double t = ((p.X - X1) * (X2 - X1) + (p.Y - Y1) * (Y2 - Y1)) / Length2;
            return new Point2D(X1 + (X2 - X1) * t, Y1 + (Y2 - Y1) * t);
        }
        /// <summary>
        /// p 到线段的距离不大于 d
        /// </summary>
        public bool Contains(Point2D p, double d)
        {
            // A zero-length segment uses t = 0 and measures to the start. Otherwise t is clamped
            // to [0,1], giving the distance to the nearest point of the segment, with 1e-6 slack.
            double t = Method ? ((p.X - X1) * (X2 - X1) + (p.Y - Y1) * (Y2 - Y1)) / Length2 : 0;
            t = Math.Max(0, Math.Min(1, t));
            return (p | new Point2D(X1 + (X2 - X1) * t, Y1 + (Y2 - Y1) * t)) <= d + 1e-6;
        }
        public bool Intersect(Point2D p, double d) { return Contains(p, d); }
        /// <summary>
        /// 0：不相交，1：平行，2：相交
        /// </summary>
        public int Intersect(Line2D L)
        {
            double dx = X2 - X1, dy = Y2 - Y1, ex = L.X2 - L.X1, ey = L.Y2 - L.Y1;
            double c = dx * ey - dy * ex;
            // A near-zero cross product returns 1 for parallel or collinear segments, whether or
            // not they overlap.
            if (Math.Abs(c) < 1e-12) return 1;
            // t and u are the crossing parameters on this segment and on L; both must lie in
            // [0,1], with 1e-9 slack. For (0,0)-(2,0) and (1,−1)-(1,1): c = 4, t = 0.5 and u =
            // 0.5, so the result is 2.
            double t = ((L.X1 - X1) * ey - (L.Y1 - Y1) * ex) / c;
            double u = ((L.X1 - X1) * dy - (L.Y1 - Y1) * dx) / c;
            const double e = 1e-9;
            return t >= -e && t <= 1 + e && u >= -e && u <= 1 + e ? 2 : 0;
        }
        /// <summary>
        /// 两直线的交点
        /// </summary>
        public Point2D IntersectPt(Line2D L)
        {
            double dx = X2 - X1, dy = Y2 - Y1, ex = L.X2 - L.X1, ey = L.Y2 - L.Y1;
            // Uses the same t as Intersect with no range check, so the point can lie on the
            // extension of either segment.
            double t = ((L.X1 - X1) * ey - (L.Y1 - Y1) * ex) / (dx * ey - dy * ex);
            return new Point2D(X1 + dx * t, Y1 + dy * t);
        }
        /// <summary>
        /// 扫描线 y 穿过线段（含下端不含上端）
        /// </summary>
        public bool isLevel(double y) { return Y1 <= y && Y2 > y || Y2 <= y && Y1 > y; }
        /// <summary>
        /// Whenever isLevel(y) holds, Y1 ≠ Y2, so the division is defined. isLevel's half-open test
        /// counts a vertex shared by two edges only once.
        /// </summary>
        public double LevelPoint(double y) { return X1 + (X2 - X1) * (y - Y1) / (Y2 - Y1); }

        public static Line2D operator +(Line2D L, Point2D p) { return new Line2D(L.X1 + p.X, L.Y1 + p.Y, L.X2 + p.X, L.Y2 + p.Y); }
    }

    /// <summary>
    /// 三维线段
    /// </summary>
    public struct Line3D
    {
        public Point3D StartPoint;
        public Point3D EndPoint;

        public Line3D(Point3D sp, Point3D ep) { StartPoint = sp; EndPoint = ep; }

        /// <summary>
        /// 直线上离 p 最近的点
        /// </summary>
        public Point3D LatelyPoint(Point3D p)
        {
            // Projects p onto the infinite line; equal endpoints make the denominator zero.
            VECTOR3D v = EndPoint - StartPoint, w = p - StartPoint;
            double t = (v.X * w.X + v.Y * w.Y + v.Z * w.Z) / (v.X * v.X + v.Y * v.Y + v.Z * v.Z);
            return new Point3D(StartPoint.X + v.X * t, StartPoint.Y + v.Y * t, StartPoint.Z + v.Z * t);
        }
    }
}
