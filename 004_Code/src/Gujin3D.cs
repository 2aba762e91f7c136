/*
 * Draws a pipe-jacking work shaft as 3D steel loops and gives the entity framework its pick box
 * and copy. DrawShow goes through each GujinData of the wrapped gujin. At each X station it draws
 * a closed rectangle in the Y–Z plane, placed from the shared Bhc_w/Bhc_h base and the MoveY/MoveZ
 * shift, then any inner loops taken from Neigu_y2. DBox builds a 2D box from SX, EX and the first
 * data item's height; GridPick tests a selection box against it.
 */
using Cherry;
using Geo;
using System;
using System.Linq;
using Bamboo;
using ToCAD;
using System.Windows.Forms;
using Table;
using Entity3D;

namespace Code
{
    /// <summary>
    /// 顶管工作井
    /// </summary>
    public class Gujin3D : Entity
    {
        GuJin gujin;
        public Gujin3D(GuJin gj)
        {
            this.gujin = gj;
        }

        /// <summary>
        /// 绘制
        /// </summary>
        public override void DrawShow(bool a = false)
        {
            double mw = gujin.Bhc_w;
            double mh = gujin.Bhc_h;

            for (int c = 0; c < gujin.DataLis.Count; c++)
            {
                GujinData dt = gujin.DataLis[c];

                // Data items with no X stations draw nothing.
                if (dt.Lis_x == null || dt.Lis_x.Length == 0)
                    continue;

                //半径
                double r = dt.Sjz.ZJ / 2f;

                //厚度
                double houd = dt.Jm.W;

                // The loop spans the taller of the two section heights.
                double h = Math.Max(dt.Jm.H, dt.Jm.H2);

                //横向偏移距离
                double yy = gujin.MoveY;

                //竖向偏移距离
                double zz = gujin.MoveZ;

                // Edges are inset by r so a bar of diameter 2r stays inside the wall band; with
                // mw=1000, houd=300, yy=0 and r=10, X=-1010 and X2=-1290.
                double X = -mw + yy - r;
                double X2 = -mw - houd + yy + r;


                // Wall centre line, from which the Neigu_y2 offsets are measured.
                double y = -mw - houd / 2 + yy;

                //绘制设计直径
                for (int i = 0; i < dt.Lis_x.Length; i++)
                {

                    double x = dt.Lis_x[i];

                    // The fifth point repeats the first to close the loop, and top and bottom are
                    // also inset by r.
                    var pl = new Point3D[] {
                        new Point3D(x, X,-mh+zz - r),
                        new Point3D(x, X2,-mh+zz - r),
                        new Point3D(x, X2, -mh-h+zz + r),
                        new Point3D(x, X,-mh-h+zz +r),
                        new Point3D(x, X,-mh+zz - r)
                    };
                    UGL.DrawSteel(Color3ub.Yellow, pl.ToArray(), r * 2);

                    //绘制钢筋
                    if (dt.Neigu_y2 == null)
                        continue;

                    // Values are read as (start, end) pairs, so an odd last value is ignored, and
                    // each inner loop sits one bar diameter before the station.
                    for (int j = 0; j < dt.Neigu_y2.Length / 2; j++)
                    {
                        double uu = dt.Neigu_y2[j * 2];
                        double uu2 = dt.Neigu_y2[j * 2 + 1];

                        pl = new Point3D[] {
                        new Point3D(x - r*2, y + uu, -mh+zz-r),
                        new Point3D(x - r*2, y + uu2, -mh+zz-r),
                        new Point3D(x - r*2, y + uu2, -mh-h+zz+r),
                        new Point3D(x - r*2, y + uu, -mh-h+zz+r),
                        new Point3D(x - r*2, y + uu, -mh+zz - r)
                    };
                        UGL.DrawSteel(Color3ub.Yellow, pl.ToArray(), r * 2);


                    }
                }
            }
        }
        public override bool GridPick(Box2D e)
        {
            return e.Intersection(this.DBox());
        }

        public override Box2D DBox()
        {
            // Needs at least one data item and uses only its H, padding the box 200 beyond SX and
            // EX.
            double h = gujin.DataLis[0].Jm.H;
            Box2D bx = new Box2D(gujin.SX - 200, 0, gujin.EX + 200, -h);
            return bx;
        }
        public override Entity Copy()
        {
            Gujin3D tnt = new Gujin3D(this.gujin);

            return tnt;
        }
    }
}
