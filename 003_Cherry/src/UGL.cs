using System;
using System.Linq;

namespace Cherry
{
    /// <summary>
    /// 定义GLU库对象类
    /// </summary>
    public static class UGL
    {
        /// <summary>
        /// 圆柱体
        /// </summary>
        static IntPtr NewQuadric = OpenGLV.VGLU.gluNewQuadric();

        /// <summary>
        /// 圆柱体线条数目
        /// </summary>
        public static int SLICES = 2;

        /// <summary>
        /// 圆柱体堆叠数
        /// </summary>
        public static int STACKS = 50;

        /// <summary>
        /// 圆柱或圆台
        /// </summary>
        /// <param name="sp">起点</param>
        /// <param name="ep">终点</param>
        /// <param name="sr">底端半径</param>
        /// <param name="er">顶端半径</param>
        /// <param name="slices">沿Z向竖线条数</param>
        /// <param name="stacks">环绕轴向的线条数</param>
        static void Cylinder(Bamboo.Point3D sp, Bamboo.Point3D ep, double sr, double er, int slices, int stacks)
        {
            Bamboo.VECTOR3D a = ep - sp;
            // A zero-length axis draws nothing. k is a × z, or the X axis when a lies along Z; it is
            // used as the rotation axis together with the angle between a and the Z axis.
            double price = a.Length; if (price <= 0) { return; } Bamboo.VECTOR3D z = new Bamboo.VECTOR3D(0, 0, 1); Bamboo.VECTOR3D k = a & z;
            if (k.Length <= 0) { k = new Bamboo.VECTOR3D(1, 0, 0); }
            double gl = Bamboo.EvmeFen.ToDu(a.Angle(z));
            OpenGLV.VGL.glTranslated(sp.X, sp.Y, sp.Z);
            // The negative angle turns the Z axis, which gluCylinder draws along, onto the segment
            // direction.
            OpenGLV.VGL.glRotated(-gl, k.X, k.Y, k.Z);
            OpenGLV.VGLU.gluCylinder(NewQuadric, sr, er, price, slices, stacks);
        }

        /// <summary>
        /// 圆柱或圆台
        /// </summary>
        /// <param name="Color">颜色</param>
        /// <param name="sp">起点</param>
        /// <param name="ep">终点</param>
        /// <param name="sr">底端半径</param>
        /// <param name="er">顶端半径</param>
        public static void Cylinder(Color3ub Color, Bamboo.Point3D sp, Bamboo.Point3D ep, double sr, double er)
        {
            // The matrix is pushed before any transform so that the translate and rotate inside
            // Cylinder are undone by the pop on every path.
            OpenGLV.VGL.glColor3ub(Color.R, Color.G, Color.B); OpenGLV.VGL.glPushMatrix(); double d = Bamboo.EvmeFen.Max(sr, er);
            if (d <= 0) { OpenGLV.VGL.glPopMatrix(); return; }
            // The slice count grows with the larger radius: the girth of d is divided by SLICES,
            // so a larger SLICES gives fewer slices. A result below 1 comes out as 0.
            int f = (int)(Bamboo.EvmeFen.Girth(d) / SLICES);
            Cylinder(sp, ep, sr, er, f, 1);
            OpenGLV.VGL.glPopMatrix();
        }

        /// <summary>
        /// 绘制曲钢筋
        /// </summary>
        /// <param name="Color">颜色</param>
        /// <param name="ps">中心线点</param>
        /// <param name="r">半径</param>
        public static void DrawSteel(Color3ub Color, Bamboo.Point3D[] ps, double r)
        {
            if (ps == null || ps.Length < 2) { return; }
            // r is halved before use, so the value passed in is treated as a diameter.
            r /= 2; if (ps.Length == 2) { Cylinder(Color, ps[0], ps[1], r, r); return; }
            Bamboo.Point3D d0 = ps[0];
            // Each consecutive pair of points becomes its own cylinder, with no joint piece at the
            // bends.
            for (int i = 0; i < ps.Length - 1; i++) { Cylinder(Color, d0, ps[i + 1], r, r); d0 = ps[i + 1]; }
        }

        /// <summary>
        /// 测试圆角使用
        /// </summary>
        /// <param name="pa">一点</param>
        /// <param name="po">公共点</param>
        /// <param name="pb">另一点</param>
        /// <param name="r">半径</param>
        public static void YuanJiao(Bamboo.Point3D pa, Bamboo.Point3D po, Bamboo.Point3D pb, double r)
        {
            Bamboo.VECTOR3D a0 = po - pa; Bamboo.VECTOR3D a1 = pb - po;
            Bamboo.VECTOR3D v1 = a0.Normal; Bamboo.VECTOR3D v2 = a1.Normal;
            OpenGLV.VGL.glPushMatrix(); OpenGLV.VGL.glTranslated(po.X, po.Y, po.Z);
            double a = v1.Angle(new Bamboo.VECTOR3D(0, 0, 1)); Bamboo.VECTOR3D d = v1 & new Bamboo.VECTOR3D(0, 0, 1);
            OpenGLV.VGL.glRotated(-Bamboo.EvmeFen.ToDu(a), d.X, d.Y, d.Z);
            System.Windows.Forms.MessageBox.Show(v2.X.ToString() + "," + v2.Y.ToString() + "," + v2.Z.ToString());
            Bamboo.Matrax3D.Rotate(-a, d);
            OpenGLV.VGL.glPopMatrix();
        }

        /// <summary>
        /// 绘制圆环面
        /// </summary>
        /// <param name="Color">颜色</param>
        /// <param name="Radius">中心半径</param>
        /// <param name="TubeRadius">管径</param>
        /// <param name="Sides">侧边数</param>
        /// <param name="Rings">环面数</param>
        public static void DrawTorus(Color3ub Color, double Radius = 500, double TubeRadius = 100, int Sides = 20, int Rings = 30)
        {
            double VertexX, VertexY, VertexZ, Angle; double sidedelta = 2 * Math.PI / Sides; double ringdelta = 2 * Math.PI / Rings;
            double theta = 0, coht = 1, sitht = 0, NormalX, NormalY, NormalZ, ringdist;
            double cosphi, sinphi, jjj;

            OpenGLV.VGL.glColor3ub(Color.R, Color.G, Color.B);
            for (int i = 0; i < Rings; i++)
            {
                // Each ring is a quad strip between angle theta and theta + ringdelta; coht and
                // sitht hold the cosine and sine of theta and move forward at the end of each
                // ring.
                double zzz = theta + ringdelta;
                double cosphi2 = Math.Cos(zzz); double sinphi2 = Math.Sin(zzz);
                OpenGLV.VGL.glBegin(OpenGLV.VGL.GL_QUAD_STRIP); Angle = 0;
                // j runs to Sides inclusive so the strip closes on its first edge. Angle is
                // increased before use, so the strip starts at sidedelta rather than 0.
                for (int j = 0; j <= Sides; j++)
                {
                    Angle += sidedelta; cosphi = Math.Cos(Angle); sinphi = Math.Sin(Angle); ringdist = Radius + (TubeRadius * cosphi);
                    NormalX = coht * cosphi; NormalY = sitht * cosphi; NormalZ = sinphi;
                    OpenGLV.VGL.glNormal3d(NormalX, NormalY, NormalZ);
                    VertexX = coht * ringdist; VertexY = sitht * ringdist; VertexZ = TubeRadius * sinphi;
                    OpenGLV.VGL.glVertex3d(VertexX, VertexY, VertexZ);

                    // NormalZ is reused from the first vertex; this is valid because both vertices
                    // share the same sinphi.
                    NormalX = cosphi2 * cosphi; NormalY = sinphi2 * cosphi; jjj = TubeRadius * sinphi;
                    OpenGLV.VGL.glNormal3d(NormalX, NormalY, NormalZ);
                    VertexX = cosphi2 * ringdist; VertexY = sinphi2 * ringdist; VertexZ = jjj;
                    OpenGLV.VGL.glVertex3d(VertexX, VertexY, VertexZ);
                }
                OpenGLV.VGL.glEnd(); theta = zzz; coht = cosphi2; sitht = sinphi2;
            }
        }
    }
}
