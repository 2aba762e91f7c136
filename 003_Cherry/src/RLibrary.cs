/*
 * Static 2D geometry helpers over Point2D and Line2D: the distance between two points, the angle
 * at a vertex, reflection across a line, the cross-line at a polyline corner, rotations, and the
 * centre of the circle through three points. The rotation methods build on one another. RotationR
 * and RotationF turn an angle into a sine and cosine and pass them to Rotation, and RoundPt calls
 * Rotation with sine 1 and cosine 0 to get a quarter turn. The class keeps no state, and the
 * constants are plain doubles.
 */
using System;
using Bamboo;
using System.Runtime.CompilerServices;
namespace Cherry
{
    public static class RLibrary
    {
        public const double M_E = 2.71828182845904523536028747135266250;   /* e */
        public const double M_LOG2E = 1.44269504088896340735992468100189214;   /* log 2e */
        public const double M_LOG10E = 0.434294481903251827651128918916605082;   /* log 10e */
        public const double M_LN2 = 0.693147180559945309417232121458176568;   /* log e2 */
        public const double M_LN10 = 2.30258509299404568401799145468436421;   /* log e10 */
        public const double M_PI = 3.14159265358979323846264338327950288;   /* pi */
        public const double M_2PI =                 6.283185307179586;
        public const double M_PI_2 = 1.57079632679489661923132169163975144;   /* pi/2 */
        public const double M_PI_4 = 0.785398163397448309615660845819875721;   /* pi/4 */
        public const double M_1_PI = 0.318309886183790671537767526745028724;   /* 1/pi */
        public const double M_2_PI = 0.636619772367581343075535053490057448;   /* 2/pi */
        public const double M_2_SQRTPI = 1.12837916709551257389615890312154517;   /* 2/sqrt(pi) */
        public const double M_SQRT2 = 1.41421356237309504880168872420969808;   /* sqrt(2) */
        public const double M_SQRT1_2 = 0.707106781186547524400844362104849039;   /* 1/sqrt(2) */
        

        /// <summary>
        /// 计算二点连线距离
        /// </summary>
        /// <param name="pt1">点1</param>
        /// <param name="pt2">点2</param>
        /// <returns>距离</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
       public static double Distance(Point2D pt1, Point2D pt2)
        {
            // Euclidean length of the vector from pt2 to pt1; for example, (0,0) and (3,4) give
            // sqrt(9+16) = 5.
            return Math.Sqrt((pt1.X - pt2.X) * (pt1.X - pt2.X) + (pt1.Y - pt2.Y) * (pt1.Y - pt2.Y));
        }
        /// <summary>
        /// 截取角度
        /// </summary>
        /// <param name="pt1">Ｐ１</param>
        /// <param name="pt2">中心</param>
        /// <param name="pt3">Ｐ３</param>
        /// <returns>角度</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double ClipAngle(Point2D pt1, Point2D pt2, Point2D pt3)
        {
            // Both arms are taken as vectors from the centre pt2, so the result is the angle at
            // pt2 between pt2→pt1 and pt2→pt3.
            double x1 = pt1.X - pt2.X;
            double y1 = pt1.Y - pt2.Y;
            double x2 = pt3.X - pt2.X;
            double y2 = pt3.Y - pt2.Y;
            // The dot product divided by the product of the lengths is the cosine; one Sqrt of the
            // product of the squared lengths replaces two square roots.
            double cos1 = (x1 * x2 + y1 * y2) / Math.Sqrt((x1 * x1 + y1 * y1) * (x2 * x2 + y2 * y2));
            // Acos returns radians in [0, π], so the angle has no sign and swapping pt1 and pt3
            // gives the same value. Example: pt1 (1,0), pt2 (0,0), pt3 (0,1) gives cosine 0 and an
            // angle of π/2.
            return Math.Acos(cos1);
        }
        /// <summary>
        /// 一点对线的镜像点
        /// </summary>
        /// <param name="pt">点</param>
        /// <param name="L">直线</param>
        /// <returns>镜像点</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Point2D Mirror(Point2D pt, Line2D L)
        {
           
            Point2D nPt = L.RecentlyPt(pt);
            // nPt is used as the midpoint between pt and its image, so the image is 2·nPt − pt;
            // for example, pt (1,1) with nPt (1,0) gives (1,−1).
            double x = nPt.X * 2f - pt.X;
            double y = nPt.Y * 2f - pt.Y;
            return new Point2D(x, y);
        }
        /// <summary>
        /// 计算三点折线在中间点处宽度为W的截线
        /// </summary>
        /// <param name="P1">点1</param>
        /// <param name="P2">点2</param>
        /// <param name="P3">点3</param>
        /// <param name="W">宽度</param>
        /// <returns>直线</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Line2D TurnAngle(Point2D P1, Point2D P2, Point2D P3, double W)
        {
            // The sign of W is dropped and W is halved, so each side of the path is offset by W/2
            // and the cross-line spans the full W on the straight-through path.
            W = Math.Abs(W);
            W = W / 2f;
            Line2D L1 = new Line2D(P1, P2);
            double A1 = L1.Angle;
            // The vector (−sin A, cos A)·W/2 is perpendicular to a direction at angle A; adding it
            // or subtracting it moves a point to one side or the other of the first leg.
            double Si1 = Math.Sin(A1) * W;
            double Co1 = Math.Cos(A1) * W;
            // When P3 repeats P1 or Position reports 0, no corner intersection is computed. The
            // result is then a segment through P2 along that perpendicular, running from the plus
            // side to the minus side.
            if (P1 == P3 || L1.Position(P3) == 0)
            {
                return new Line2D(P2.X - Si1, P2.Y + Co1, P2.X + Si1, P2.Y - Co1);
            }
            // T1 and T2 are the first leg shifted to each side, and T3 and T4 are the second leg
            // shifted the same way. Intersecting T1 with T3, and T2 with T4, gives the two corner
            // points of a strip of width W at P2, and the result joins them.
            Line2D T1 = new Line2D(P1.X - Si1, P1.Y + Co1, P2.X - Si1, P2.Y + Co1);
            Line2D T2 = new Line2D(P1.X + Si1, P1.Y - Co1, P2.X + Si1, P2.Y - Co1);
            Line2D L2 = new Line2D(P2, P3);
            double A2 = L2.Angle;
            double Si2 = Math.Sin(A2) * W;
            double Co2 = Math.Cos(A2) * W;
            Line2D T3 = new Line2D(P2.X - Si2, P2.Y + Co2, P3.X - Si2, P3.Y + Co2);
            Line2D T4 = new Line2D(P2.X + Si2, P2.Y - Co2, P3.X + Si2, P3.Y - Co2);
            Point2D Pi1 = T1.IntersectPt(T3);
            Point2D P4 = T2.IntersectPt(T4);
            return new Line2D(Pi1, P4);

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Point2D Rotation(Point2D oP, Point2D Pt, double Si, double Co)
        {
            // Moves Pt so that oP is the origin, applies the rotation matrix [Co −Si; Si Co], then
            // moves it back. With Si 1, Co 0, oP (0,0) and Pt (1,0) the result is (0,1), a quarter
            // turn from +X toward +Y.
            double x1 = Pt.X - oP.X;
            double y1 = Pt.Y - oP.Y;
            double x = x1 * Co - y1 * Si + oP.X;
            double y = y1 * Co + x1 * Si + oP.Y;
            return new Point2D(x, y);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Point2D RotationV(Point2D Pt, double Si, double Co)
        {
            // Uses the same matrix as Rotation but rotates about the origin, treating Pt as a
            // vector.
            double x = Pt.X * Co - Pt.Y * Si;
            double y = Pt.Y * Co + Pt.X * Si;
            return new Point2D(x, y);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Point2D RotationR(Point2D oP, Point2D Pt, double A)
        {
            // A is in radians, as Math.Sin and Math.Cos expect; a positive A turns the point from
            // +X toward +Y.
            double Si = Math.Sin(A);
            double Co = Math.Cos(A);
            return Rotation(oP, Pt, Si, Co);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Point2D RotationF(Point2D oP, Point2D Pt, double A)
        {
            // Negating only the sine rotates by −A, which is the opposite direction to RotationR
            // for the same A.
            double Si = Math.Sin(A) * -1;
            double Co = Math.Cos(A);
            return Rotation(oP, Pt, Si, Co);
        }
        /// <summary>
        /// 计算三点所确定圆的圆心
        /// </summary>
        /// <param name="P1">Ｐ１</param>
        /// <param name="P2">Ｐ２</param>
        /// <param name="P3">Ｐ３</param>
        /// <returns>圆心</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Point2D RoundPt(Point2D P1, Point2D P2, Point2D P3)
        {
            // Midpoints of the chords P1P2 and P2P3.
            Point2D P01 = new Point2D((P1.X + P2.X) / 2f, (P1.Y + P2.Y) / 2);
            Point2D P02 = new Point2D((P3.X + P2.X) / 2f, (P3.Y + P2.Y) / 2);
            // Turning P1 a quarter turn about the midpoint P01 gives a point on the perpendicular
            // to P1P2 at P01, so L1 and L2 are the perpendicular bisectors of the two chords.
            // Their intersection is equally far from all three points. For example, (0,0), (2,0)
            // and (0,2) give the bisectors x=1 and y=x, which meet at the centre (1,1).
            Line2D L1 = new Line2D(P01, Rotation(P01, P1, 1f, 0f));
            Line2D L2 = new Line2D(P02, Rotation(P02, P3, 1f, 0f));
            return L1.IntersectPt(L2);

        }
    }
}
