/*
 * Draws a 3D wireframe of the KuaData and ZhuData elements in lzList, with their text labels and
 * bent red bars. DrawShow walks lzList in order. Each KuaData becomes a gray box that runs from
 * its MoveZ down by its Height, with yellow text, a magenta label and DrawLK's bars. Each ZhuData
 * becomes a blue box sized to enclose its neighbouring KuaData. DrawText and DrawLZ are the shared
 * helpers for stacked text and box edges. The global LSettingFunc.isJcl moves the labels, and
 * isShow turns the yellow text off.
 */
using Bamboo;
using Cherry;
using Seltetix;
using OpenGLV;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Code
{
    public class Liang3D : Entity
    {
        /// <summary>
        /// Elements are drawn in list order. Any element that is not a KuaData is read as a
        /// ZhuData, so the list must hold only these two kinds.
        /// </summary>
        public List<lzCommon> lzList;
        /// <summary>
        /// When false, DrawShow skips the yellow text and the FocusTag block but still draws the
        /// boxes, the magenta labels and the bars.
        /// </summary>
        public bool isShow;

        /// <summary>
        /// Keeps the caller's list by reference, so later changes to that list show up on the next
        /// draw.
        /// </summary>
        public Liang3D(List<lzCommon> lzList1)
        {
            lzList = new List<lzCommon>();
            isShow = true;
            lzList = lzList1;
        }

        public override void DrawShow(bool al = false)
        {
            Color = Color3ub.White;
            Boolean isSecond = false;
            // In isJcl mode a "标高" heading is drawn 800 above the MoveZ of the first entry of
            // LiangGC.Liang.LiangList, so that list must not be empty. The value SHX.DrawText
            // returns is added to X, and a line runs from X 0 to that X, 15 below the text.
            if(LSettingFunc.isJcl == true)
            {
                Point3D ip3d = new Point3D(0, 0, 800.0 + LiangGC.Liang.LiangList[0].MoveZ);
                
                ip3d.X += SHX.DrawText("标高", ip3d, 150, new VECTOR3D(0, -1, 0), 0, 0.7, 0);
                ZAN.DrawLine3D(Color, new Point3D(0, 0, ip3d.Z - 15), new Point3D(ip3d.X, 0, ip3d.Z - 15), 0, 0);
            }
            foreach(lzCommon lz in lzList)
            {
                if (lz is KuaData)
                {
                    KuaData dlz = lz as KuaData;
                    // The box spans X to X+Lenght in x. Its top is MoveZ and its bottom is MoveZ -
                    // Height, so MoveZ 0 with Height 600 gives z from 0 down to -600. dy holds UY
                    // and uy holds DY, and text is centred at their mean.
                    double lx = dlz.X;
                    double rx = dlz.X + dlz.Lenght;
                    double dy = dlz.UY;
                    double uy = dlz.DY;
                    double lz1 = dlz.MoveZ;
                    double rz = -dlz.Height + dlz.MoveZ;

                    //文字显示
                    VGL.AddMaterial(Color3ub.Yellow);
                    if (isShow == true)
                    {
                        // Outside isJcl mode, Text sits 250 below the bottom face and UpText rises
                        // from 100 above the top. In isJcl mode, Text rises from 50 below the top
                        // and UpText hangs from 900 below it.
                        if (LSettingFunc.isJcl == false)
                        {
                            if (!string.IsNullOrEmpty(dlz.Text))
                            {
                                DrawText(dlz.Text, lx + dlz.Lenght / 2, 0.5*(dy+uy), rz - 250);
                            }
                            if (!string.IsNullOrEmpty(dlz.UpText))
                            {
                                DrawText(dlz.UpText, lx + dlz.Lenght / 2, 0.5 * (dy + uy), lz1 + 100, true);
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(dlz.Text))
                            {
                                DrawText(dlz.Text, lx + dlz.Lenght / 2, 0.5*(dy+uy), lz1 - 50, true);
                            }
                            if (!string.IsNullOrEmpty(dlz.UpText))
                            {
                                DrawText(dlz.UpText, lx + dlz.Lenght / 2, 0.5 * (dy + uy), lz1 - 900);
                            }
                        }
                        // The FocusTag block is drawn once per call, for the first KuaData that
                        // passes this test: either lZhu is set, or lZhu is null and r_Zhu is set
                        // with its own r_Zhu null.
                        if (!isSecond&&((dlz.lZhu == null&&dlz.r_Zhu != null&&dlz.r_Zhu.r_Zhu==null)
                            ||(dlz.lZhu!=null&&dlz.lZhu.lZhu==null&&dlz.r_Zhu==null)
                            ||dlz.lZhu!=null))
                        {
                            isSecond = true;
                            double zz = lz1 + 800;
                            double xx = dlz.X + dlz.Lenght * 0.25;
                            double yy = 0.5 * (dy + uy);
                            //数据输出
                            List<string> tei = Regex.Split(LiangGC.LiangView.FocusTag, @"\r\n|\n\r|\n|\r").ToList();
                            Point3D oip = new Point3D(xx - 50, yy, zz + tei.Count * 160 + 160);
                            Point3D ip = new Point3D(xx - 50, yy, zz);
                            zz = oip.Z - 180;
                            foreach (string ss in tei)
                            {
                                if (!string.IsNullOrEmpty(ss))
                                {
                                    SHX.DrawText(ss, new Point3D(xx, yy, zz), 150, new VECTOR3D(0, -1, 0), 0, 0.7, 0);
                                    zz -= 180;
                                }
                            }
                            //梁指
                            ZAN.DrawLine3D(Color3ub.Yellow, oip, ip, 0, 0);
                        }
                        
                        
                    }
                    //数据显示
                    string numStr = "";
                    // The magenta label is "梁尾" when lZhu is null, otherwise "梁头" when rZhu is
                    // null, otherwise KNum followed by "跨" when KNum exceeds 1. In the remaining
                    // case an empty string is drawn 750 above the top.
                    if (dlz.lZhu == null)
                    {
                        numStr += "梁尾";
                    }
                    else if (dlz.rZhu == null)
                    {
                        numStr += "梁头";
                    }
                    else if (dlz.KNum > 1)
                    {
                        numStr = numStr + dlz.KNum.ToString() + "跨";
                    }

                    VGL.AddMaterial(Color3ub.Magenta);
                    DrawText(numStr, lx + dlz.Lenght / 2, 0.5 * (dy + uy), lz1 + 750);
                    // The colour is reset to Color before the box is drawn. DrawLK picks its own
                    // red for the bars.
                    VGL.AddMaterial(Color);
                    DrawLZ(lx, rx, dy, uy, lz1, rz, 5, true);
                    DrawLK(dlz);
                }
                else
                {
                    // Starts from a default box 200 deep in y, running from 700 down to -2500 in
                    // z. It is then offset by the neighbouring lZhu and rZhu so that it encloses
                    // them; with neither neighbour the defaults stay.
                    ZhuData dlz = lz as ZhuData;
                    double lx = dlz.X;
                    double rx = dlz.X + dlz.Lenght;
                    double dy = 100;
                    double uy = -100;
                    double lz1 = 700;
                    double rz = -2500;

                    KuaData lk = dlz.lZhu, rk = dlz.rZhu;
                    if (lk != null && rk != null)
                    {
                        // With both neighbours, the outermost values win. lk MoveZ 0 with Height
                        // 600 and rk MoveZ -100 with Height 800 give a top of 700 and a bottom of
                        // -2500 + min(-600, -900) = -3400.
                        dy += Math.Max(lk.UY, rk.UY);
                        uy += Math.Min(lk.DY, rk.DY);
                        lz1 += Math.Max(lk.MoveZ, rk.MoveZ);
                        rz += Math.Min(lk.MoveZ - lk.Height, rk.MoveZ - rk.Height);
                    }
                    else if (lk != null)
                    {
                        dy += lk.UY;
                        uy += lk.DY;
                        lz1 += lk.MoveZ;
                        rz += lk.MoveZ - lk.Height;
                    }
                    else if (rk != null){
                        dy += rk.UY;
                        uy += rk.DY;
                        lz1 += rk.MoveZ;
                        rz += rk.MoveZ - rk.Height;
                    }
               
                    VGL.AddMaterial(Color3ub.Magenta);
                    // Shows NumStr when it is set, otherwise Num, 350 below the top at text size
                    // 200.
                    SHX.DrawText(string.IsNullOrEmpty(dlz.NumStr)?dlz.Num.ToString():dlz.NumStr, new Point3D(0.5 * (lx + rx), 0.5 * (dy + uy), lz1 - 350), 200, new VECTOR3D(0, -1, 0), 0, 0.7, 1);
                    //文字显示
                    if (isShow == true)
                    {
                        VGL.AddMaterial(Color3ub.Yellow);
                        if (LSettingFunc.isJcl == false)
                        {
                            // UpLtxt is placed 50 right of the right face and UpRtxt 50 left of
                            // the left face. They are gated on r_Zhu and l_Zhu respectively.
                            if (!string.IsNullOrEmpty(dlz.UpLtxt) && dlz.r_Zhu != null)
                            {
                                SHX.DrawText(dlz.UpLtxt, new Point3D(rx + 50, 0.5 * (dy + uy), lz1 - 600), 150, new VECTOR3D(0, -1, 0), 0, 0.7, 0);
                            }
                            if (!string.IsNullOrEmpty(dlz.UpRtxt) && dlz.l_Zhu != null)
                            {
                                SHX.DrawText(dlz.UpRtxt, new Point3D(lx - 50, 0.5 * (dy + uy), lz1 - 600), 150, new VECTOR3D(0, -1, 0), 0, 0.7, 2);
                            }
                        }
                        else
                        {
                            // In isJcl mode the texts drop to 950 plus the Height of rZhu or lZhu
                            // below the top, so that member must be non-null whenever r_Zhu or
                            // l_Zhu is.
                            if (!string.IsNullOrEmpty(dlz.UpLtxt) && dlz.r_Zhu != null)
                            {
                                SHX.DrawText(dlz.UpLtxt, new Point3D(rx + 50, 0.5 * (dy + uy), lz1 - 950 - dlz.rZhu.Height), 150, new VECTOR3D(0, -1, 0), 0, 0.7, 0);
                            }
                            if (!string.IsNullOrEmpty(dlz.UpRtxt) && dlz.l_Zhu != null)
                            {
                                SHX.DrawText(dlz.UpRtxt, new Point3D(lx - 50, 0.5 * (dy + uy), lz1 - 950 - dlz.lZhu.Height), 150, new VECTOR3D(0, -1, 0), 0, 0.7, 2);
                            }
                        }
                    }
                    VGL.AddMaterial(Color);
                    DrawLZ(lx, rx, dy, uy, lz1, rz, 10,false);
                    
                }
            }
        }

        private void DrawText(string str,double x,double y,double z,bool isUp=false)
        {
            List<string> tei = Regex.Split(str, @"\r\n|\n\r|\n|\r").ToList();
            if (isUp == true)
            {
                z = z + tei.Count * 160;
            }
            foreach (string ss in tei)
            {
                if (!string.IsNullOrEmpty(ss))
                {
                    SHX.DrawText(ss, new Point3D(x, y, z), 150, new VECTOR3D(0, -1, 0), 0, 0.7, 1);
                    z -= 160;
                }
            }
        }

        private void DrawLK(KuaData l)
        {
            List<Point3D> ips = new List<Point3D>();
            // Only LiangKou entries with IsDiao produce bars, and a null LiangKou list draws
            // nothing.
            if (l.LiangKou == null) return;
            foreach (LiangKou lk in l.LiangKou)
            {
                LiangKou lss = lk;
                if (!lss.IsDiao) continue;
                // gj is GuJinBaoHu for the width plus the GuJin diameter ZJ, and the bars are set
                // a further 30 in from that.
                double gj = LSettingFunc.GuJinBaoHu(l.Width, true) + l.GuJin.ZJ;
                // dz sits half of the depth difference below MoveZ, and uz sits a further
                // lss.Height below dz. A KuaData 600 deep with a LiangKou 300 deep at MoveZ 0
                // gives dz -150 and uz -450.
                double len = (l.Height - lss.Height) / 2;
                double dz = -len + l.MoveZ, uz = dz - lss.Height;
                double x = lss.X + l.X, y = lss.Height;
                double y1 = l.UY - lss.SJZ.ZJ;
                // y is the horizontal run of each slope. It equals lss.Height by default, or
                // Height·√3/3 (Height / tan 60°) when JiaoDu is 60, so a Height of 300 gives about
                // 173.2.
                if (lss.JiaoDu == 60)
                {
                    y = Math.Sqrt(3) / 3 * lss.Height;
                }
                if (lss.SJZ.SL == 0)
                {
                    ips.Add(new Point3D(x - y - lss.WanGou, y1 - gj - 30, dz));
                    ips.Add(new Point3D(x - y, y1 - gj - 30, dz));
                    ips.Add(new Point3D(x, y1 - gj - 30, uz));
                    ips.Add(new Point3D(x + lss.Width, y1 - gj - 30, uz));
                    ips.Add(new Point3D(x + lss.Width + y, y1 - gj - 30, dz));
                    ips.Add(new Point3D(x + lss.Width + y + lss.WanGou, y1 - gj - 30, dz));
                }
                else
                {

                    // Bars are spaced u apart across the width, starting at y1 - gj - 30, and the
                    // last bar is placed from DY instead. Width 300 with SL 3 gives u 150 and
                    // offsets of 0 and 150. With SL 1, u is infinite but unused, because the only
                    // bar takes the last-bar branch.
                    double u = l.Width / (lss.SJZ.SL - 1);
                    for (int i = 0; i < lss.SJZ.SL; ++i)
                    {
                        // Each bar is its own six-point polyline: hook, run, slope to uz at x, run
                        // of lss.Width, slope back to dz, hook. It is drawn red at diameter
                        // SJZ.ZJ.
                        ips.Clear();
                        if ((i + 1) == lss.SJZ.SL)
                        {
                            ips.Add(new Point3D(x - y - lss.WanGou, l.DY + lss.SJZ.ZJ + 30, dz));
                            ips.Add(new Point3D(x - y, l.DY + lss.SJZ.ZJ + 30, dz));
                            ips.Add(new Point3D(x, l.DY + lss.SJZ.ZJ + 30, uz));
                            ips.Add(new Point3D(x + lss.Width, l.DY + lss.SJZ.ZJ + 30, uz));
                            ips.Add(new Point3D(x + lss.Width + y, l.DY + lss.SJZ.ZJ + 30, dz));
                            ips.Add(new Point3D(x + lss.Width + y + lss.WanGou, +l.DY + lss.SJZ.ZJ + 30, dz));
                        }
                        else
                        {
                            ips.Add(new Point3D(x - y - lss.WanGou, y1 - u * i - gj - 30, dz));
                            ips.Add(new Point3D(x - y, y1 - u * i - gj - 30, dz));
                            ips.Add(new Point3D(x, y1 - u * i - gj - 30, uz));
                            ips.Add(new Point3D(x + lss.Width, y1 - u * i - gj - 30, uz));
                            ips.Add(new Point3D(x + lss.Width + y, y1 - u * i - gj - 30, dz));
                            ips.Add(new Point3D(x + lss.Width + y + lss.WanGou, y1 - u * i - gj - 30, dz));
                        }
                        UGL.DrawSteel(Color3ub.Red,ips.ToList().ToArray(), lss.SJZ.ZJ);
                    }

                }
            }
        }

        /// <summary>
        /// Draws the 12 edges of an axis-aligned box. First it draws the rectangle at each end x,
        /// closed by repeating its first corner, then the four lines joining matching corners. The
        /// edges are gray when isLiang is true and blue otherwise.
        /// </summary>
        private void DrawLZ(double x1, double x2, double y1, double y2, double z1, double z2,double r,bool isLiang = true)
        {
            Color3ub color = isLiang == true ? Color3ub.Gray : Color3ub.Blue;
            UInt16 stipple = 0;
            int usePat = 0;
            Point3D[] ips = new Point3D[5];
            ips[0] = new Point3D(x1, y1, z1);
            ips[1] = new Point3D(x1, y2, z1);
            ips[2] = new Point3D(x1, y2, z2);
            ips[3] = new Point3D(x1, y1, z2);
            ips[4] = ips[0];
            for (int i = 0; i < 4; ++i)
            {
                ZAN.DrawLine3D(color,ips[i], ips[i+1], usePat, stipple);
            }

            ips = new Point3D[5];
            ips[0] = new Point3D(x2, y1, z1);
            ips[1] = new Point3D(x2, y2, z1);
            ips[2] = new Point3D(x2, y2, z2);
            ips[3] = new Point3D(x2, y1, z2);
            ips[4] = ips[0];
            for (int i = 0; i < 4; ++i)
            {
                ZAN.DrawLine3D(color,ips[i], ips[i + 1], usePat, stipple);
            }
            ips = new Point3D[8];
            ips[0] = new Point3D(x1, y1, z1);
            ips[1] = new Point3D(x2, y1, z1);
            ips[2] = new Point3D(x1, y2, z1);
            ips[3] = new Point3D(x2, y2, z1);
            ips[4] = new Point3D(x1, y2, z2);
            ips[5] = new Point3D(x2, y2, z2);
            ips[6] = new Point3D(x1, y1, z2);
            ips[7] = new Point3D(x2, y1, z2);
            // The pairs (0,1), (2,3), (4,5) and (6,7) share y and z and differ only in x.
            for (int i = 0; i < 4; ++i)
            {
                ZAN.DrawLine3D(color,ips[i*2], ips[i*2 + 1], usePat, stipple);
            }
        }

    }
}
