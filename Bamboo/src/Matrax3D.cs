/*
 * Stores a 4×4 transform in column-major order, starting as the identity, and converts to and from
 * a 16-element array in that same order. Multiplication goes through those arrays. Move applies a
 * translation in the matrix's own frame. Rotate builds an axis-angle rotation, which the degree
 * helpers wrap through EvmeFen.ToHu.
 */
using System;

namespace Bamboo
{
    /// <summary>
    /// 4×4 变换矩阵，CcRr 为第 c 列第 r 行（与 glLoadMatrixd 同序）。
    /// </summary>
    public class Matrax3D
    {
        public double C0R0 = 1, C0R1, C0R2, C0R3;
        public double C1R0, C1R1 = 1, C1R2, C1R3;
        public double C2R0, C2R1, C2R2 = 1, C2R3;
        public double C3R0, C3R1, C3R2, C3R3 = 1;

        public Matrax3D() { }
        /// <summary>
        /// Reads the first 16 values in column-major order; d[12..14] become the translation
        /// column.
        /// </summary>
        public Matrax3D(double[] d)
        {
            C0R0 = d[0]; C0R1 = d[1]; C0R2 = d[2]; C0R3 = d[3];
            C1R0 = d[4]; C1R1 = d[5]; C1R2 = d[6]; C1R3 = d[7];
            C2R0 = d[8]; C2R1 = d[9]; C2R2 = d[10]; C2R3 = d[11];
            C3R0 = d[12]; C3R1 = d[13]; C3R2 = d[14]; C3R3 = d[15];
        }

        public static explicit operator double[](Matrax3D m)
        {
            return new double[] { m.C0R0, m.C0R1, m.C0R2, m.C0R3, m.C1R0, m.C1R1, m.C1R2, m.C1R3,
                m.C2R0, m.C2R1, m.C2R2, m.C2R3, m.C3R0, m.C3R1, m.C3R2, m.C3R3 };
        }

        public static Matrax3D operator *(Matrax3D a, Matrax3D b)
        {
            // r[c*4+w] sums row w of a times column c of b, so the result is a·b, and b's
            // transform acts first on a column vector.
            double[] x = (double[])a, y = (double[])b, r = new double[16];
            for (int c = 0; c < 4; c++)
                for (int w = 0; w < 4; w++)
                    for (int k = 0; k < 4; k++)
                        r[c * 4 + w] += x[k * 4 + w] * y[c * 4 + k];
            return new Matrax3D(r);
        }

        /// <summary>
        /// 视图的 X 轴、Y 轴（第一、二行）
        /// </summary>
        public VECTOR3D VectorX { get { return new VECTOR3D(C0R0, C1R0, C2R0); } }
        public VECTOR3D VectorY { get { return new VECTOR3D(C0R1, C1R1, C2R1); } }

        /// <summary>
        /// 平移（右乘平移矩阵）
        /// </summary>
        public void Move(double x, double y, double z)
        {
            // Adds the first three columns, weighted by x, y and z, to the fourth column, which
            // equals right-multiplying by a translation. On an identity matrix, Move(1,2,3) sets
            // C3R0..C3R2 to 1, 2, 3.
            C3R0 += C0R0 * x + C1R0 * y + C2R0 * z;
            C3R1 += C0R1 * x + C1R1 * y + C2R1 * z;
            C3R2 += C0R2 * x + C1R2 * y + C2R2 * z;
            C3R3 += C0R3 * x + C1R3 * y + C2R3 * z;
        }

        /// <summary>
        /// 绕轴 v 旋转 a 弧度
        /// </summary>
        public static Matrax3D Rotate(double a, VECTOR3D v)
        {
            // A zero axis stays zero after Normal, which leaves c times the identity in the 3×3
            // part.
            v = v.Normal;
            double c = Math.Cos(a), s = Math.Sin(a), t = 1 - c;
            // Axis-angle (Rodrigues) rotation written column by column. For a rotation about Z by
            // π/2, column 0 is (0,1,0), so the X axis goes to +Y.
            return new Matrax3D(new double[] {
                t * v.X * v.X + c, t * v.X * v.Y + s * v.Z, t * v.X * v.Z - s * v.Y, 0,
                t * v.X * v.Y - s * v.Z, t * v.Y * v.Y + c, t * v.Y * v.Z + s * v.X, 0,
                t * v.X * v.Z + s * v.Y, t * v.Y * v.Z - s * v.X, t * v.Z * v.Z + c, 0,
                0, 0, 0, 1 });
        }
        public static Matrax3D Rotate2(double a, VECTOR3D v) { return Rotate(a, v); }
        /// <summary>
        /// 绕 X、Y、Z 轴旋转 a 度
        /// </summary>
        public static Matrax3D RotateMatrixX(double a) { return Rotate(a.ToHu(), new VECTOR3D(1, 0, 0)); }
        public static Matrax3D RotateMatrixY(double a) { return Rotate(a.ToHu(), new VECTOR3D(0, 1, 0)); }
        /// <summary>
        /// Unlike the X and Y versions, this is an instance method, so it needs an object, although
        /// it reads none of its fields.
        /// </summary>
        public Matrax3D RotateMatrixZ(double a) { return Rotate(a.ToHu(), new VECTOR3D(0, 0, 1)); }
    }
}
