/*
 * Builds and draws a 3D view of one reinforcing bar from its GangJin record. The constructor picks
 * a colour from the layer and CengShu and stores a base point list: either the two end points or
 * the GJPS polyline. Each DrawShow call copies that list into lp and trims it to the current
 * SX..EX span. It adds end shapes through DuanDianTuXing, which prepends or appends points to lp,
 * so lp must be rebuilt before that call. It then draws the bar and calls DrawDj for the DaJie
 * segments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Seltetix;


namespace Code
{
    public class GangJin3D : Cherry.Entity
    {
        /// <summary>
        /// Base points built once in the constructor; DrawShow works on a copy, so trimming and end
        /// shapes never change this list.
        /// </summary>
        List<Bamboo.Point3D> lp1;//钢筋绘制点集
        /// <summary>
        /// Working list for one DrawShow pass; DuanDianTuXing writes into it, and it is cleared
        /// after drawing.
        /// </summary>
        List<Bamboo.Point3D> lp;//钢筋绘制点集

        public GangJin gj2d;//一维的钢筋数据

        public Cherry.Color3ub OldColor;//保存该图层的颜色

        //初始化相关工程数据
        public GangJin3D(GangJin gj)
            : base()
        {


            lp1 = new List<Bamboo.Point3D>();
            lp = new List<Bamboo.Point3D>();

            gj2d = gj;

            // The layer name drives both the colour choice below and the straight-bar test in
            // DrawShow.
            Layer = gj.Layer;

            if (Layer == "GangJin_Top")
                this.Color = Cherry.Color3ub.Blue;
            else if (Layer == "GangJin_Bottom")
                this.Color = Cherry.Color3ub.Red;
            else this.Color = Cherry.Color3ub.Magenta;
            // Any CengShu whose remainder by 2 is not 1 overrides the layer colour, e.g. 2 or 0; a
            // negative odd value gives -1 and also turns cyan.
            if (gj2d.CengShu % 2 != 1)
                this.Color = Cherry.Color3ub.Cyan;

            // Taken after both colour rules, so it holds the final starting colour.
            OldColor = this.Color;


            // With no GJPS or a single point, the bar is the straight segment (SX,Y1,Z) to
            // (EX,Y2,Z1); two or more GJPS points are used as the path.
            if (gj.GJPS == null || gj.GJPS.Count < 2)
            {
                lp1.Add(new Bamboo.Point3D(gj.SX, gj.Y1, gj.Z));
                lp1.Add(new Bamboo.Point3D(gj.EX, gj.Y2, gj.Z1));
            }
            else
            {
                lp1 = (from p in gj.GJPS select new Bamboo.Point3D(p.X, p.Y, p.Z)).ToList();
            }
        }


        /// <summary>
        /// End-shape code for the EX end, passed to DuanDianTuXing: index 0 holds the template id
        /// with a sign, index 1 a marker, and later entries scale factors or offsets.
        /// </summary>
        public long[] ELen
        {
            get { return gj2d.ELen; }
        }

        public long[] SLen
        {
            get { return gj2d.SLen; }
        }
        public List<DaJie> LDaJie
        {
            get { return gj2d.ListDaJie; }
        }

        /// <summary>
        /// Truncated to int and used as the bar width in DrawSteel; DrawDj draws at 1.4 times this.
        /// </summary>
        public int BJ
        {
            get { return (int)gj2d.FristSJZ.ZJ; }
        }


        public int YaoJinType
        {
            get { return gj2d.YaoJinType; }
        }

        //绘制
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DrawShow(bool a = false)
        {

            // ToList gives a new list each call, so the edits below and the Clear after drawing
            // never reach lp1.
            lp = lp1.ToList();//有改变

            double sx, ex, y1, y2, z, z1;


            // Locals, because the polyline branch replaces y1, z, y2 and z1 with the Y and Z of
            // the trimmed end points before the end shapes are placed.
            sx = gj2d.SX;
            ex = gj2d.EX;
            y1 = gj2d.Y1;
            y2 = gj2d.Y2;
            z = gj2d.Z;
            z1 = gj2d.Z1;


            //只有钢筋 没有钢筋笼的长度，或侧面的多段线的条件
            if (Layer == "GangJinKongX" || lp.Count == 2)
            {
                // Straight case: the stored points are dropped and the bar is rebuilt from SX and
                // EX. The start shape goes in front of the first point before the end point is
                // added.
                lp.Clear();
                lp.Add(new Bamboo.Point3D(sx, y1, z));
                if (SLen != null && SLen.Length > 0)
                {
                    DuanDianTuXing(SLen, lp[0]);
                }

                // A zero Y2 or Z1 is read as "not set" and falls back to Y1 or Z, giving a level
                // bar.
                lp.Add(new Bamboo.Point3D(ex, (gj2d.Y2 == 0 ? gj2d.Y1 : gj2d.Y2), (gj2d.Z1 == 0 ? gj2d.Z : gj2d.Z1)));
                if (ELen != null && ELen.Length > 0)
                {
                    DuanDianTuXing(ELen, lp[lp.Count - 1]);
                }
            }
            else
            {

                Bamboo.Point3D pf = lp.First();
                Bamboo.Point3D pl = lp.Last();
                // Polyline case: when SX no longer matches the first stored X, points left of
                // ps[1].X are dropped and ps[0] becomes the new start. The Y and Z of that point
                // then place the start shape.
                if (sx != lp[0].X)
                {
                    var ps = CommonClass.FindPt(lp, new Bamboo.Point2D(sx, y2, 0));
                    lp.RemoveAll(p => p.X < ps[1].X);
                    lp.Insert(0, ps[0]);
                    y1 = lp[0].Y;
                    z = lp[0].Z;
                }
                if (SLen != null && SLen.Length > 0)
                {
                    DuanDianTuXing(SLen, new Bamboo.Point3D(sx, y1, z));
                }
                // Same trim at the EX end. Points at or beyond ps[1].X are removed, and the new
                // end takes its X from ps[0] but its Y and Z from ps[1].
                if (ex != lp.Last().X)
                {
                    var ps = CommonClass.FindPt(lp, new Bamboo.Point2D(ex, gj2d.Y2, 0));
                    lp.RemoveAll(p => p.X >= ps[1].X);
                    lp.Add(new Bamboo.Point3D(ps[0].X, ps[1].Y, ps[1].Z));
                    y2 = lp.Last().Y;
                    z1 = lp.Last().Z;
                }
                if (ELen != null && ELen.Length > 0)
                {
                    DuanDianTuXing(ELen, new Bamboo.Point3D(ex, y2, z1));
                }
            }




            // Draws one tube through the trimmed path and both end shapes; lp is then emptied so
            // the next pass starts from lp1 again.
            Cherry.UGL.DrawSteel(Cherry.Color3ub.Red, lp.ToArray(), BJ);
            lp.Clear();

            // The DaJie segments are drawn after the bar, every time it is drawn.
            DrawDj();
        }


        /// <summary>
        /// Draws each DaJie as a white segment centred at SX plus the running sum of every dj.x so
        /// far. For example, SX 1000 with x values 500 and 200 gives centres at 1500 and 1700.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DrawDj()
        {
            //绘制大箍筋
            if (gj2d.ListDaJie == null || gj2d.ListDaJie.Count == 0) return;
            // Running position; each dj.x is added to the previous centre, not to SX.
            double len = gj2d.SX;
            OpenGLV.VGL.AddMaterial(Cherry.Color3ub.Yellow);
            foreach (DaJie dj in gj2d.ListDaJie)
            {
                // Half-length is at least 30, so a length of 40 (half 20) becomes a segment 60
                // long, e.g. 1470..1530 around a centre of 1500.
                double lenght = dj.length / 2;
                //箍筋的长度和宽度以钢筋笼的形式
                if (dj.type == 1 || dj.type == 2)
                {
                    lenght = Math.Max(dj.length / 2, 30);
                }
                else
                {

                    lenght = Math.Max(dj.length / 2, 30);
                }
                len = len + dj.x;
                List<Bamboo.Point3D> lis_dj = new List<Bamboo.Point3D>();
                // Straight segment first, using the same zero-means-unset fallback for Y2 and Z1
                // as the bar.
                lis_dj.Add(new Bamboo.Point3D(len - lenght, gj2d.Y1, gj2d.Z));
                if (gj2d.Y2 != 0)
                    lis_dj.Add(new Bamboo.Point3D(len + lenght, gj2d.Y2, gj2d.Z1));
                else
                    lis_dj.Add(new Bamboo.Point3D(len + lenght, gj2d.Y1, gj2d.Z));
                // With more than two GJPS points the segment is laid onto the bar path instead.
                // Each end is moved to LatelyPoint on the path piece that FindPt1 returns for it.
                // Path points strictly inside the X range are kept between them.
                if(gj2d.GJPS != null && gj2d.GJPS.Count > 2)
                {
                    var lineP = (from p in gj2d.GJPS
                            select new Bamboo.Point3D(p.X, p.Y, p.Z)).ToList();
                    var ps = CommonClass.FindPt1(lineP, lis_dj[0]);
                    var pf = CommonClass.FindPt1(lineP, lis_dj[1]);
                    Bamboo.Line3D l1 = new Bamboo.Line3D(ps[0], ps[1]);
                    Bamboo.Line3D l2 = new Bamboo.Line3D(pf[0], pf[1]);
                    Bamboo.Point3D p1 = l1.LatelyPoint(lis_dj[0]), p2 = l2.LatelyPoint(lis_dj[1]);
                    // Removes path points at or outside the segment's X range, so only interior
                    // bends remain before the two end points are added.
                    lineP.RemoveAll(p => p.X <= lis_dj[0].X);
                    lineP.RemoveAll(p => p.X >= lis_dj[1].X);
                    lineP.Insert(0, p1);
                    lineP.Add(p2);
                    lis_dj = lineP.ToList();
                }
                    
                // Drawn 1.4 times the bar width so it shows around the bar.
                Cherry.UGL.DrawSteel(Cherry.Color3ub.White, lis_dj.ToArray(), BJ * 1.4);
            }
            // Sets the material back to the bar colour after the yellow set before the loop.
            OpenGLV.VGL.AddMaterial(this.Color);
        }
        //绘制钢筋的断点图形
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DuanDianTuXing(long[] type, Bamboo.Point3D p)
        {
            // Adds an end shape to lp at point p. type[1] == -1 appends points after p at the end
            // of lp; any other value inserts p and the new points at the front. Each point moves
            // from the previous one, so the points form a chain of offsets.
            double[][] start_4 = gj2d.L;

            int direction;
            // id picks the template row in L, or the id-10 form; the sign of type[0] becomes d1,
            // with zero giving -1.
            long id = Math.Abs(type[0]);
            int d1 = type[0] > 0 ? 1 : -1;
            bool shun = type[1] < 0;

            if (type[1] == -1)
            {
                Bamboo.Point3D p1 = p;
                if (id == 10)
                {
                    // The id-10 form reads offset pairs from ELen starting at index 2. With length
                    // 7, (7-1)/2 = 3, so direction 1 and 2 use ELen[2..5] and ELen[6] is unused.
                    for (direction = 1; direction < (ELen.Length - 1) / 2; direction++)
                    {
                        switch (YaoJinType)
                        {
                            case 1:
                                // YaoJinType picks the plane: 1 offsets in +Y, 2 in -Y, any other
                                // value in Z with Y held at p.Y. An ELen[0] below -1 flips the
                                // sign.
                                p1.X = p1.X + ELen[direction * 2] * ELen[1];
                                p1.Y = p1.Y + ELen[direction * 2 + 1] * (ELen[0] < -1 ? -1 : 1);
                                break;
                            case 2:
                                p1.X = p1.X + ELen[direction * 2] * ELen[1];
                                p1.Y = p1.Y - ELen[direction * 2 + 1] * (ELen[0] < -1 ? -1 : 1);
                                break;
                            default:
                                p1.X = p1.X + ELen[direction * 2] * ELen[1];
                                p1.Z = p1.Z + ELen[direction * 2 + 1] * (ELen[0] < -1 ? 1 : -1);
                                p1.Y = p.Y;
                                break;
                        }
                        lp.Add(p1);
                    }
                }
                else
                {
                    // Template form: each pair (dx, dy) of L[id] is scaled by type[i+2]. type
                    // therefore needs at least L[id].Length/2 + 2 entries, and id must index a row
                    // of L.
                    for (int i = 0; i < start_4[id].Length / 2; i++)
                    {
                        switch (YaoJinType)//确定钢筋的一侧
                        {
                            case 1:
                                // Ids 3 and 4 place their first step by an angle: the last entry
                                // of type, in degrees, minus 90. For example, 90 gives angle 0, so
                                // sin 0 = 0 and cos 0 = 1, and the step runs only across by
                                // d1*type[2]; 180 gives a step only along X.
                                if (Math.Abs(type[0]) != 3 && Math.Abs(type[0]) != 4)
                                {
                                    // At this end dx is negated, so the template bends back from
                                    // EX toward the bar.
                                    p1.X = p1.X + start_4[id][i * 2] * -1 * type[i + 2];
                                    p1.Y = p1.Y - start_4[id][i * 2 + 1] * d1 * type[i + 2];
                                }
                                else
                                {
                                    if (i == 0)
                                    {
                                        p1.X = p1.X + Math.Sin(CommonClass.JiaoDuToHuDu(type[type.Length - 1] - 90)) * (type[i + 2]);
                                        p1.Y = p1.Y + Math.Cos(CommonClass.JiaoDuToHuDu(type[type.Length - 1] - 90)) * d1 * type[i + 2];
                                    }
                                    else
                                    {
                                        p1.X = p1.X + start_4[id][i * 2] * -1 * type[i + 2];
                                        p1.Y = p1.Y - start_4[id][i * 2 + 1] * d1 * type[i + 2];
                                    }
                                }
                                break;
                            case 2:
                                if (Math.Abs(type[0]) != 3 && Math.Abs(type[0]) != 4)
                                {
                                    p1.X = p1.X + start_4[id][i * 2] * -1 * type[i + 2];
                                    p1.Y = p1.Y + start_4[id][i * 2 + 1] * d1 * type[i + 2];
                                }
                                else
                                {
                                    if (i == 0)
                                    {
                                        p1.X = p1.X + Math.Sin(CommonClass.JiaoDuToHuDu(type[type.Length - 1] - 90)) * (type[i + 2]);
                                        p1.Y = p1.Y + Math.Cos(CommonClass.JiaoDuToHuDu(type[type.Length - 1] - 90)) * (-d1) * type[i + 2];
                                    }
                                    else
                                    {
                                        p1.X = p1.X + start_4[id][i * 2] * -1 * type[i + 2];
                                        p1.Y = p1.Y + start_4[id][i * 2 + 1] * d1 * type[i + 2];
                                    }
                                }
                                break;
                            default:
                                if (Math.Abs(type[0]) != 3 && Math.Abs(type[0]) != 4)
                                {
                                    p1.X = p1.X + start_4[id][i * 2] * -1 * type[i + 2];
                                    p1.Z = p1.Z + start_4[id][i * 2 + 1] * d1 * type[i + 2];
                                }
                                else
                                {
                                    if (i == 0)
                                    {
                                        p1.X = p1.X + Math.Sin(CommonClass.JiaoDuToHuDu(type[type.Length - 1] - 90)) * (type[i + 2]);
                                        p1.Z = p1.Z + Math.Cos(CommonClass.JiaoDuToHuDu(type[type.Length - 1] - 90)) * (-d1) * type[i + 2];
                                    }
                                    else
                                    {
                                        p1.X = p1.X + start_4[id][i * 2] * -1 * type[i + 2];
                                        p1.Z = p1.Z + start_4[id][i * 2 + 1] * d1 * type[i + 2];
                                    }
                                    
                                }
                                // The Z-plane shape keeps the bar's Y for every point.
                                p1.Y = p.Y;
                                break;

                        }
                        lp.Add(p1);
                    }
                }
            }
            else
            {
                Bamboo.Point3D p1;
                if (id == 10)
                {
                    // Front form: p is inserted first and each next point is inserted at index 0.
                    // The list then runs from the shape tip to the bar start.
                    p1 = p;
                    lp.Insert(0, p1);

                    for (direction = 1; direction < (SLen.Length - 1) / 2; direction++)
                    {
                        switch (YaoJinType)
                        {
                            case 1:
                                // In this id-10 form SLen[1] does not scale X, unlike the ELen
                                // loop.
                                p1.X = p1.X + SLen[direction * 2];
                                p1.Y = p1.Y + SLen[direction * 2 + 1] * (SLen[0] < -1 ? -1 : 1);
                                break;
                            case 2:
                                p1.X = p1.X + SLen[direction * 2];
                                p1.Y = p1.Y - SLen[direction * 2 + 1] * (SLen[0] < -1 ? -1 : 1);
                                break;
                            default:
                                p1.X = p1.X + SLen[direction * 2];
                                p1.Z = p1.Z + SLen[direction * 2 + 1] * (SLen[0] < -1 ? 1 : -1);
                                p1.Y = p.Y;
                                break;
                        }
                        lp.Insert(0, p1);
                    }
                }
                else
                {
                    // Same prepend order as the id-10 form, with dx taken as it is, mirroring the
                    // end form.
                    p1 = p;
                    lp.Insert(0, p1);
                    for (int i = 0; i < start_4[id].Length / 2; i++)
                    {
                        switch (YaoJinType)
                        {
                            case 1:
                                if (Math.Abs(type[0]) != 3 && Math.Abs(type[0]) != 4)
                                {
                                    p1.X = p1.X + start_4[id][i * 2] * type[i + 2];
                                    p1.Y = p1.Y - start_4[id][i * 2 + 1] * d1 * type[i + 2];
                                }
                                else
                                {
                                    if (i == 0)
                                    {
                                        // For ids 3 and 4 the first step's X is subtracted here,
                                        // where the end form adds it.
                                        p1.X = p1.X - Math.Sin(CommonClass.JiaoDuToHuDu(type[type.Length - 1] - 90)) * (type[i + 2]);
                                        p1.Y = p1.Y + Math.Cos(CommonClass.JiaoDuToHuDu(type[type.Length - 1] - 90)) * d1 * type[i + 2];
                                    }
                                    else
                                    {
                                        p1.X = p1.X + start_4[id][i * 2] * type[i + 2];
                                        p1.Y = p1.Y - start_4[id][i * 2 + 1] * d1 * type[i + 2];
                                    }
                                }
                                break;
                            case 2:
                                if (Math.Abs(type[0]) != 3 && Math.Abs(type[0]) != 4)
                                {
                                    p1.X = p1.X + start_4[id][i * 2] * type[i + 2];
                                    p1.Y = p1.Y + start_4[id][i * 2 + 1] * d1 * type[i + 2];
                                }
                                else
                                {
                                    if (i == 0)
                                    {
                                        p1.X = p1.X - Math.Sin(CommonClass.JiaoDuToHuDu(type[type.Length - 1] - 90)) * (type[i + 2]);
                                        p1.Y = p1.Y - Math.Cos(CommonClass.JiaoDuToHuDu(type[type.Length - 1] - 90)) * d1 * type[i + 2];
                                    }
                                    else
                                    {
                                        p1.X = p1.X + start_4[id][i * 2] * type[i + 2];
                                        p1.Y = p1.Y + start_4[id][i * 2 + 1] * d1 * type[i + 2];
                                    }
                                    
                                }
                                break;
                            default:
                                if (Math.Abs(type[0]) != 3 && Math.Abs(type[0]) != 4)
                                {
                                    p1.X = p1.X + start_4[id][i * 2] * type[i + 2];
                                    p1.Z = p1.Z + start_4[id][i * 2 + 1] * d1 * type[i + 2];
                                }
                                else
                                {
                                    if (i == 0)
                                    {
                                        p1.X = p1.X - Math.Sin(CommonClass.JiaoDuToHuDu(type[type.Length - 1] - 90)) * (type[i + 2]);
                                        p1.Z = p1.Z + Math.Cos(CommonClass.JiaoDuToHuDu(type[type.Length - 1] - 90)) * (-d1) * type[i + 2];
                                    }
                                    else
                                    {
                                        p1.X = p1.X + start_4[id][i * 2] * type[i + 2];
                                        p1.Z = p1.Z + start_4[id][i * 2 + 1] * d1 * type[i + 2];
                                    }
                                    
                                }
                                p1.Y = p.Y;
                                break;
                        }
                        lp.Insert(0, p1);
                    }
                }

            }

        }

        /// <summary>
        /// Bounds cover every bar in LiangGC.ListGJ, not only this one, padded by 300 on all sides.
        /// Min and Max throw on an empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Bamboo.Box2D DBox()
        {
            double xmin = LiangGC.ListGJ.Min(gj => gj.SX) - 300;
            double ymin = LiangGC.ListGJ.Min(gj => gj.Y1) - 300;
            double xmax = LiangGC.ListGJ.Max(gj => gj.EX) + 300;
            // The top edge also uses the largest Y1, so Y2 values are not included in the box.
            double ymax = LiangGC.ListGJ.Max(gj => gj.Y1) + 300;
            return new Bamboo.Box2D(xmin, ymin, xmax, ymax);
        }



    }
}
