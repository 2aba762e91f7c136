/*
 * Provides 2D and 3D vectors with length, unit vector and angle. & means the dot product for
 * VECTOR2D but the cross product for VECTOR3D, so VECTOR3D.Angle computes its dot product inline.
 * Both Normal properties return a zero vector unchanged rather than dividing by zero.
 */
using System;

namespace Bamboo
{
    /// <summary>
    /// 二维向量。& 为点积。
    /// </summary>
    public struct VECTOR2D
    {
        public double X;
        public double Y;

        public VECTOR2D(double x, double y) { X = x; Y = y; }

        public double Length { get { return Math.Sqrt(X * X + Y * Y); } }
        /// <summary>
        /// 单位向量
        /// </summary>
        public VECTOR2D Normal { get { double l = Length; return l == 0 ? this : new VECTOR2D(X / l, Y / l); } }
        public Point2D Point { get { return new Point2D(X, Y); } }
        /// <summary>
        /// 两向量夹角（弧度，0～π）
        /// </summary>
        public double Angle(VECTOR2D v)
        {
            // The cosine is clamped to [−1,1] so that rounding cannot push Acos out of range. A
            // zero-length vector still yields NaN. For (1,0) and (0,2): c = 0, so the angle is
            // π/2.
            double c = (this & v) / (Length * v.Length);
            return Math.Acos(Math.Max(-1, Math.Min(1, c)));
        }

        public static double operator &(VECTOR2D a, VECTOR2D b) { return a.X * b.X + a.Y * b.Y; }
        public static VECTOR2D operator +(VECTOR2D a, VECTOR2D b) { return new VECTOR2D(a.X + b.X, a.Y + b.Y); }
        public static VECTOR2D operator -(VECTOR2D a, VECTOR2D b) { return new VECTOR2D(a.X - b.X, a.Y - b.Y); }
        public static VECTOR2D operator *(VECTOR2D a, double d) { return new VECTOR2D(a.X * d, a.Y * d); }
        public static VECTOR2D operator /(VECTOR2D a, double d) { return new VECTOR2D(a.X / d, a.Y / d); }
        public static implicit operator Point2D(VECTOR2D v) { return new Point2D(v.X, v.Y); }
    }

    /// <summary>
    /// 三维向量。& 为叉积。
    /// </summary>
    public struct VECTOR3D
    {
        public double X;
        public double Y;
        public double Z;

        public VECTOR3D(double x, double y, double z) { X = x; Y = y; Z = z; }

        public double Length { get { return Math.Sqrt(X * X + Y * Y + Z * Z); } }
        public VECTOR3D Normal { get { double l = Length; return l == 0 ? this : new VECTOR3D(X / l, Y / l, Z / l); } }
        /// <summary>
        /// 两向量夹角（弧度，0～π）
        /// </summary>
        public double Angle(VECTOR3D v)
        {
            double c = (X * v.X + Y * v.Y + Z * v.Z) / (Length * v.Length);
            return Math.Acos(Math.Max(-1, Math.Min(1, c)));
        }

        public static VECTOR3D operator &(VECTOR3D a, VECTOR3D b)
        {
            // Right-handed cross product: (1,0,0) & (0,1,0) = (0,0,1).
            return new VECTOR3D(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }
    }
}
