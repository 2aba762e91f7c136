/*
 * Defines 2D and 3D double-precision points with conversions to and from bytes, strings and
 * System.Drawing points. Bytes packs the coordinates as consecutive 8-byte doubles in
 * BitConverter's machine byte order, and the byte-array constructors read the same layout. The ref
 * overload advances a cursor so several points can be read in sequence. & and | give squared and
 * plain distance, and subtracting two points yields a VECTOR2D. Point3D converts to Point2D by
 * dropping Z, and back again with Z = 0.
 */
using System;
using System.Drawing;

namespace Bamboo
{
    /// <summary>
    /// 二维点。& 为距离的平方，| 为距离。
    /// </summary>
    public struct Point2D
    {
        public double X;
        public double Y;
        /// <summary>
        /// Empty is the origin, so == treats it as equal to any point at (0,0).
        /// </summary>
        public static readonly Point2D Empty = new Point2D();

        public Point2D(double x, double y) { X = x; Y = y; }
        public Point2D(double x, double y, double z) { X = x; Y = y; }
        public Point2D(double[] d) { X = d[0]; Y = d[1]; }
        public Point2D(byte[] b) { X = BitConverter.ToDouble(b, 0); Y = BitConverter.ToDouble(b, 8); }
        /// <summary>
        /// Reads 16 bytes at n and leaves n just past them: two calls starting at 0 read bytes 0–15
        /// and 16–31, then n = 32.
        /// </summary>
        public Point2D(byte[] b, ref int n) { X = BitConverter.ToDouble(b, n); Y = BitConverter.ToDouble(b, n + 8); n += 16; }
        /// <summary>
        /// 由 "X,Y" 文本构造；空文本为原点。
        /// </summary>
        public Point2D(string s)
        {
            // Both fields are assigned before the early return, because a struct constructor must
            // set every field.
            X = Y = 0;
            if (string.IsNullOrEmpty(s)) return;
            // Only the first two comma-separated parts are read, and one part alone throws.
            // double.Parse, like ToString, uses the current culture.
            string[] v = s.Split(',');
            X = double.Parse(v[0]); Y = double.Parse(v[1]);
        }
        public static Point2D Create(double x, double y) { return new Point2D(x, y); }

        public byte[] Bytes
        {
            get
            {
                byte[] b = new byte[16];
                BitConverter.GetBytes(X).CopyTo(b, 0);
                BitConverter.GetBytes(Y).CopyTo(b, 8);
                return b;
            }
        }

        /// <summary>
        /// 绕 o 旋转，正弦为正时逆时针。
        /// </summary>
        public Point2D Rotation(Point2D o, double sin, double cos)
        {
            double x = X - o.X, y = Y - o.Y;
            // For p = (1,0) about the origin with sin = 1 and cos = 0, the result is (0,1).
            return new Point2D(x * cos - y * sin + o.X, y * cos + x * sin + o.Y);
        }

        public override string ToString() { return X + "," + Y; }

        /// <summary>
        /// (0,0) &amp; (3,4) = 25, and | takes the square root, giving 5.
        /// </summary>
        public static double operator &(Point2D a, Point2D b) { double x = a.X - b.X, y = a.Y - b.Y; return x * x + y * y; }
        public static double operator |(Point2D a, Point2D b) { return Math.Sqrt(a & b); }
        public static Point2D operator +(Point2D a, Point2D b) { return new Point2D(a.X + b.X, a.Y + b.Y); }
        public static VECTOR2D operator -(Point2D a, Point2D b) { return new VECTOR2D(a.X - b.X, a.Y - b.Y); }
        public static Point2D operator +(Point2D a, VECTOR2D v) { return new Point2D(a.X + v.X, a.Y + v.Y); }
        public static Point2D operator -(Point2D a, VECTOR2D v) { return new Point2D(a.X - v.X, a.Y - v.Y); }
        public static Point2D operator +(Point2D a, double d) { return new Point2D(a.X + d, a.Y + d); }
        public static Point2D operator -(Point2D a, double d) { return new Point2D(a.X - d, a.Y - d); }
        public static Point2D operator *(Point2D a, double d) { return new Point2D(a.X * d, a.Y * d); }
        /// <summary>
        /// Exact floating-point comparison, with no tolerance.
        /// </summary>
        public static bool operator ==(Point2D a, Point2D b) { return a.X == b.X && a.Y == b.Y; }
        public static bool operator !=(Point2D a, Point2D b) { return !(a == b); }
        /// <summary>
        /// 先比 X 后比 Y。
        /// </summary>
        public static bool operator <(Point2D a, Point2D b) { return a.X < b.X || a.X == b.X && a.Y < b.Y; }
        public static bool operator >(Point2D a, Point2D b) { return b < a; }

        public static implicit operator Point2D(Point3D p) { return new Point2D(p.X, p.Y); }
        public static implicit operator Point2D(string s) { return new Point2D(s); }
        public static explicit operator Point2D(PointF p) { return new Point2D(p.X, p.Y); }
        /// <summary>
        /// Narrows both coordinates to float, so digits beyond float precision are lost.
        /// </summary>
        public static explicit operator PointF(Point2D p) { return new PointF((float)p.X, (float)p.Y); }
    }

    /// <summary>
    /// 三维点
    /// </summary>
    public struct Point3D
    {
        public double X;
        public double Y;
        public double Z;

        public Point3D(double x, double y, double z) { X = x; Y = y; Z = z; }
        /// <summary>
        /// Reads the 24-byte layout that Bytes writes, with X, Y and Z at offsets 0, 8 and 16.
        /// </summary>
        public Point3D(byte[] b) { X = BitConverter.ToDouble(b, 0); Y = BitConverter.ToDouble(b, 8); Z = BitConverter.ToDouble(b, 16); }

        public byte[] Bytes
        {
            get
            {
                byte[] b = new byte[24];
                BitConverter.GetBytes(X).CopyTo(b, 0);
                BitConverter.GetBytes(Y).CopyTo(b, 8);
                BitConverter.GetBytes(Z).CopyTo(b, 16);
                return b;
            }
        }

        public static VECTOR3D operator -(Point3D a, Point3D b) { return new VECTOR3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
        public static bool operator ==(Point3D a, Point3D b) { return a.X == b.X && a.Y == b.Y && a.Z == b.Z; }
        public static bool operator !=(Point3D a, Point3D b) { return !(a == b); }

        public static implicit operator Point3D(Point2D p) { return new Point3D(p.X, p.Y, 0); }
    }
}
