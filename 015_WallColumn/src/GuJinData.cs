/*
 * Lays out evenly spaced row positions up a vertical span from BY to TY. Spacing JJ1 is used in a
 * bottom zone (BY to MY) and a top zone (JY to TY), with spacing JJ2 in the middle, and a separate
 * top band runs from LY to TY. The JiShan overloads set the heights, either from Dayang.Floor or
 * from the current BY and TY, and place MY and JY from the clear height, the floor divisors and a
 * box size. SL and SL2 count the rows by two different schemes and, as a side effect, rebuild
 * Text, so Text is only current after one of them has been read. DrawShow, Select and DBox draw
 * and hit-test the layout as 200-wide ticks beside a centre line at X + 100, GetPinch and
 * MovePinch let the heights be dragged within ordering limits, and ToString and the XmlNode
 * constructor write and read the values as XML attributes.
 */
using Cherry; using Bamboo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace WallColumn
{
    /// <summary>
    /// Every layout routine puts its first row at BY + 50 and steps upward, so BY is read as the
    /// bottom, TY as the top, and MY and JY as the zone limits between them.
    /// </summary>
    public class GuJinData : Entity //多段构造柱//双数配筋、单数配筋，不含箍筋。
    {

        /// <summary>
        /// Supplies floor heights and the box size to the JiShan overloads; JiShan() and
        /// JiShan(int) change nothing while it is null.
        /// </summary>
        public DayangT Dayang;
        /// <summary>
        /// Left edge of the drawing: the centre line and most grips sit at X + 100, and ticks span
        /// X to X + 200.
        /// </summary>
        public double X;
        public double TY;//顶
        /// <summary>
        /// JiShan sets it to TY minus the floor's LH; the counting and drawing code treats TY - LY
        /// as a band only when it reaches about 100.
        /// </summary>
        public double LY;//楼盖处拉结筋上端，如果有
        public double JY;//节点对应的下端
        public double MY;//节点对应的上端
        public double BY;//底部
        /// <summary>
        /// The code uses this as the spacing in the bottom zone up to MY and the top zone from JY;
        /// zero or less makes SL and SL2 return 0 and DrawShow draw only the centre line.
        /// </summary>
        public int JJ1;//纵筋非节点间距
        /// <summary>
        /// The code uses this as the spacing between MY and JY; zero or less forces JJ1 everywhere,
        /// and GetPinch offers the MY and JY grips only when it is positive.
        /// </summary>
        public int JJ2;//纵筋节点间距
        private string vb;

        /// <summary>
        /// Sets only the spacings; every height stays 0 until JiShan, the grips or direct
        /// assignment fill it.
        /// </summary>
        public GuJinData(int j1, int j2)
        {
            JJ1 = j1;
            JJ2 = j2;
        }

        /// <summary>
        /// The copy carries the two spacings and the five heights.
        /// </summary>
        public override Entity Copy()
        {
            return new GuJinData(JJ1, JJ2) { TY = TY, LY = LY, JY = JY, MY = MY, BY = BY };
        }

        /// <summary>
        /// Counts rows by stepping through each position in turn, and rewrites Text with the
        /// spacing used, the height split at the tie band and the per-zone counts joined by '+'.
        /// </summary>
        public int SL2
        {
            get
            {
                int i = 1;//数量
                int j = 1;//局部数量不要第0个间距 
                // k is set to i where the middle zone ends, so i - k later yields the top zone's
                // count.
                int k = 1;
                if (JJ1 <= 0) return 0;

                double y = BY + 50;//第一个间距位置。
                // fy is moved once, on the first step past LY, to the row just below LY; the
                // height split appended to Text is measured from that row.
                double fy = LY;

                // Steps gj while at or below TY. A step past TY still counts when the gap left
                // below TY exceeds both 60 and half of gj. Example: BY 0, TY 3000, gj 200 gives 15
                // rows from 50 to 2850, and the step to 3050 leaves a gap of 150, so 16; with TY
                // 2900 the gap is 50 and the count stays 15.
                void a1(int gj)
                {

                    while (y <= TY)
                    {
                        y += gj;
                        if (fy == LY && y > fy) fy = y - gj;
                        if (y > TY)
                        {
                            double yl = gj - (y - TY);
                            if (yl <= 60 || yl <= gj * 0.5) return;
                        }
                        i++;
                    }

                }

                Text = "";
                string jian = "";
                // JiShan leaves MY at TY when it does not split zones, which lands in this
                // single-spacing case.
                if (JJ2 <= 0 || (TY - MY) <= JJ2)
                {
                    a1(JJ1);
                    Text = "全楼层：" + JJ1.ToString();
                }
                else if (MY - BY <= JJ1 + 50 && TY - JY <= JJ1 + 50)
                {
                    // Both end zones are at most one JJ1 plus the 50 start offset, so the whole
                    // height is stepped at JJ2.
                    a1(JJ2);
                    Text = "全楼层：" + JJ2.ToString();
                }
                else
                {
                    Text = "节点：" + JJ1.ToString() + ",非节点：" + JJ2.ToString();
                    if (MY - BY > JJ1 + 50)//上段  
                    {
                        // Steps JJ1 until within 20 of MY; j counts these steps so jian begins
                        // with the bottom zone's count.
                        while (y < MY - 20)
                        {
                            y += JJ1;
                            i++;
                            j++;
                            if (fy == LY && y > fy) fy = y - JJ1;
                        }
                        if (j > 1)
                        {
                            jian = j.ToString();
                            j = 0;
                        }
                    }
                    k = i;
                    if (TY - JY > JJ1 + 50)
                    {
                         
                        // Steps JJ2 toward JY. On overshoot it steps back, and a gap to JY larger
                        // than JJ1 puts the last row at JY; otherwise one JJ1 step is taken and
                        // the loop ends. Lowering j and k keeps that row out of the middle count,
                        // so it lands in the top zone's i - k.
                        while (y < JY)
                        {
                            y += JJ2;
                            if (fy == LY && y > fy) fy = y - JJ1;
                            if (y > JY)
                            {
                                y -= JJ2;
                                double yl = JY - y;
                                if (yl > JJ1)
                                {
                                    y = JY;
                                    j--;
                                    k--;
                                }
                                else
                                {
                                    y += JJ1;
                                    i++;
                                    j--;
                                    k--;
                                    break;
                                }
                            }
                            else if (y == JY)
                            {
                                // A row landing exactly on JY is also kept out of j and k.
                                j--;
                                k--;
                            }
                            i++;
                            j++;
                            k++;
                        }
                        if (j > 0)
                        {
                            jian += (jian != "" ? "+" : "") + j.ToString();
                            j = 0;
                        }
                        // After a clamp to TY, the next step overshoots with no gap, which ends
                        // the loop.
                        while (y <= TY)
                        {
                            y += JJ1;
                            if (fy == LY && y > fy) fy = y - JJ1;
                            if (y > TY)
                            {
                                double yl = JJ1 - (y - TY);
                                if (yl > 60 && yl > JJ1 * 0.5) y = TY; else
                                {
                                    break;
                                }
                            }
                            i++;
                        }
                        // i - k counts the top zone, including the row at or just past JY.
                        if (i - k > 0)
                        { 
                            jian += (jian != "" ? "+" : "") + (i - k).ToString();
                            j = 0;
                        }
                    }
                    else //从下到上
                    {
                        // With a short top zone, JJ2 stepping runs straight from the bottom zone
                        // to TY under the same 60 and half-spacing rule.
                        while (y < TY)
                        {
                            y += JJ2;
                            if (fy == LY && y > fy) fy = y - JJ1;
                            if (y > TY)
                            {
                                double yl = JJ2 - (y - TY);
                                if (yl > 60 && yl > JJ2 * 0.5) y = TY; else
                                {
                                    break;
                                }
                            }
                            i++;
                            j++; 
                        }
                        if (j > 0)
                        {
                            jian += (jian != "" ? "+" : "") + j.ToString();
                            j = 0;
                        }
                    }
                }
                // When the band exceeds 100 and the row below LY leaves more than 100 above it,
                // Text shows the span split at that row. Example: BY 0, TY 3000, fy 2850 gives kd
                // 150 and appends 2850 then 150.
                int kd0 = (int)Math.Round(TY - BY);
                if (TY - LY > 100)
                {
                    int kd = (int)Math.Round(TY - fy);//楼面上高度
                    if (kd > 100)
                    {
                        kd0 -= kd;
                        Text += "，" + kd0.ToString() + "," + kd.ToString();
                    }
                }
                else Text += "，" + kd0.ToString();
                if (jian != "")
                    Text += "，" + jian + "间//";
                return i;

            }
        }


        /// <summary>
        /// Counts rows mostly by dividing each zone's height by its spacing instead of stepping. It
        /// records in SG how many rows lie below the tie band or end zone and rewrites Text.
        /// DrawShow's three-zone drawing repeats these formulas.
        /// </summary>
        public int SL
        {
            get
            {
                int i = 1;//数量
                int SG = 0;//第一个没拉结筋位置纵筋排号
                int a = 0;//非钢筋砼部分
                int b = 0;//普通砼部分
                int N2 = 0;//下部砼部分
                if (JJ1 <= 0) return 0;

                double y = BY + 50;//第一个间距位置。
                // The band height is truncated and counted as absent below 100; kd is the rest of
                // the span beneath it.
                int LH = (int)(TY - LY);//高度
                if (LH < 100) LH = 0;
                int kd = (int)(TY - BY) - LH;


                // Same overshoot rule as the stepping in SL2; the first step past LY stores in SG
                // the rows counted before it, once only.
                void a1(int gj)
                {
                    bool er = LH == 0 ? false : true;//没有圈梁可以直接计算进去
                    while (y <= TY)//TY是墙高顶面。
                    {
                        y += gj;
                        if (er && y > LY)
                        {
                            SG = i;
                            er = false;
                        }

                        if (y > TY)
                        {
                            double yl = gj - (y - TY);
                            if (yl <= 60 || yl <= gj * 0.5) return;
                        }
                        i++;
                    }
                }
            
                Text = "";
                // Beyond the SL2 tests, a middle zone no longer than 0.7 of JJ2 also falls back to
                // JJ1. JiShan's collapsed case leaves JY - MY at 50, which meets this whenever JJ2
                // is 72 or more.
                if (JJ2 <= 0 || (TY - MY) <= JJ2 || (JY - MY) <= JJ2 * 0.7)
                {
                    SG = 0;
                    a1(JJ1);
                    Text = "全楼层：" + JJ1.ToString() + "，" + kd.ToString();
                    // Adds the band height, the rows below it and the rows from it upward.
                    if (SG > 0)
                        Text += "拉结：" + LH.ToString() + "。" + SG.ToString() + "." + (i - SG).ToString() + "//";
                    return i;
                }
                else if (MY - BY <= JJ1 + 50 && TY - JY <= JJ1 + 50)
                {
                    SG = 0;
                    a1(JJ2);
                    Text = "全楼层：" + JJ2.ToString() + "，" + kd.ToString();
                    if (SG > 0)
                        Text += "拉结：" + LH.ToString() + "。" + SG.ToString() + "." + (i - SG).ToString() + "//";
                    return i;
                }
                else
                {
                    Text = "节点：" + JJ1.ToString() + ",非节点：" + JJ2.ToString() + "，" +  kd.ToString();
                    if (MY - BY > JJ1 + 50)//上段  
                    {
                        // The code takes ss as a whole count of JJ1 steps and xse as a leftover
                        // fraction, rounding up above 0.3; SG adds the first row at BY + 50.
                        // Example: BY 0, MY 700, JJ1 100 gives tr 6.5; if Fenlr yields ss 6 and
                        // xse 0.5, then ss becomes 7, SG 8 and y 750.
                        double tr = (MY - BY - 50) / JJ1;
                        double ss = 0;
                        double xse = 0;
                        Seltetix.InData.Fenlr(tr, ref ss, ref xse);
                        if (xse > 0.3) ss++;//对于数值有误差的情况。修正/
                        SG = (int)ss + 1;
                        y += ss * JJ1;
                    }
                    if (JY - y > JJ2)
                    {
                        // One JJ2 step is left out of tr. A leftover longer than JJ1 becomes one
                        // more middle row; otherwise y is pulled down from JY by that leftover so
                        // the top zone starts from the last middle row.
                        double tr = (JY - y) / JJ2 - 1;
                        double ss = 0;
                        double xse = 0;
                        Seltetix.InData.Fenlr(tr, ref ss, ref xse);
                        N2 = (int)ss;
                        y = JY;
                        if (xse * JJ2 > JJ1)
                            N2++;
                        else y -= JJ2 * xse;
                    }

                    // b counts JJ1 rows in the height above y less 50, plus one for the starting
                    // row, rounding up above 0.3; if that height is no more than JJ1, one row goes
                    // to N2 instead.
                    double cch = TY - y - 50;
                    if (cch > JJ1)
                    {
                        double tr = cch / JJ1 + 1;
                        double ss = 0;
                        double xse = 0;
                        Seltetix.InData.Fenlr(tr, ref ss, ref xse);
                        if (xse > 0.3) ss++;//对于数值有误差的情况。修正/
                        b = (int)ss;
                        // When a band exists above y, a counts JJ1 rows up to LY, rounding up only
                        // at 0.7 or more, and they are taken out of b, so a and b split the top
                        // zone at LY.
                        if (LH > 0 && LY - y > 0)
                        {
                            tr = (LY - y) / JJ1 + 1;
                            ss = Math.Truncate(tr);
                            xse = tr - ss;
                            if (xse >= 0.7) ss++;
                            a = (int)ss;
                            if (b >= a) b -= a;
                        }
                    } else N2++;
                    // Text lists SG, a fixed 1, N2, a and b separated by dots.
                    i = SG + N2+ a + b;
                    if (LH > 0) Text += "，" + LH.ToString();
                    Text += string.Format("。{0}.1.{1}.{2}.{3}//", SG, N2, a, b);
                    return i;
                }
            }            
        }


        /// <summary>
        /// Only reads of SL and SL2 write this in the class.
        /// </summary>
        public string Text
        {
            get
            {
                return vb;
            }

            set
            {
                vb = value;
            }
        }

        /// <summary>
        /// BY and TY come from the floor's SBGAO and CENGAO scaled by 1000 and LY from its LH, and
        /// JY and MY are reset to TY before the zone split.
        /// </summary>
        public void JiShan()
        {
            if (Dayang == null) return;
            BY = Dayang.Floor.SBGAO * 1000;
            TY = (Dayang.Floor.SBGAO + Dayang.Floor.CENGAO) * 1000;
            LY = TY - Dayang.Floor.LH;

            JY = TY;
            MY = TY;

            JiShan(Dayang.Floor.CENGAO * 1000, Dayang.Floor.LH);
        }

        /// <summary>
        /// Keeps the current BY and TY and drops the band if LH exceeds the span. A span no longer
        /// than JJ1 skips the split, leaving JY and MY at TY so every layout uses one spacing.
        /// </summary>
        public void JiShan(int LH)
        {
            if (Dayang == null) return;

            JY = TY;
            MY = TY;


            double jjd = TY - BY;
            if (jjd <= JJ1) return;
            if (LH > jjd) LH = 0;
            LY = TY - LH;

            JiShan(jjd, LH);

        }

        /// <summary>
        /// Needs BY, TY and Dayang set first. The bottom zone length jd is the clear height H - LH
        /// over BJM, and the top zone length jt is the same over TJM; each is raised to at least
        /// the box width, box height and 500, and jt then adds the band.
        /// </summary>
        public void JiShan(double H, int LH)
        {
            // With JJ2 at 50 or less, JY and MY stay where the caller put them.
            if (JJ2 <= 50) return;       


            double ch2 = H - LH;


            double jd = 0;
            if (Dayang.Floor.BJM > 0)
                jd = ch2 / Dayang.Floor.BJM;
            double jt = 0;
            if (Dayang.Floor.TJM > 0)
                jt = ch2 / Dayang.Floor.TJM;


            Box2D k1 = Dayang.Boxs.DBox();
            jd = Math.Max(jd, k1.Width);
            jd = Math.Max(jd, k1.Height);
            jd = Math.Max(jd, 500);
            jt = Math.Max(jt, k1.Width);
            jt = Math.Max(jt, k1.Height);
            jt = Math.Max(jt, 500);
            jt += LH;


            // Zones split only if more than one JJ1 remains between them. Example: BY 0, TY 3000,
            // H 3000, LH 0, BJM and TJM 6, box 400 by 400 give jd and jt 500, so MY 500 and JY
            // 2500.
            if (H - jt - jd > JJ1)
            {
                JY = TY - jt;
                MY = BY + jd;
            }
            else
            {
                // Otherwise JY and MY sit 50 apart just around mid-height.
                JY = (TY + BY) / 2 + 25;
                MY = JY - 50;
            }

        }


        /// <summary>
        /// The first two cases step like SL's a1. The three-zone case repeats SL's formulas tick by
        /// tick, so the drawing agrees with SL's count.
        /// </summary>
        public override void DrawShow()
        {
            ZAN.DrawLine(Color3ub.Pink, X + 100, BY, X + 100, TY, 0);
            if (JJ1 <= 0) return;

            double y = BY + 50;//第一个间距位置。

            ZAN.DrawLineS(Color3ub.Pink, new double[] { X, y, X + 200, y }, 8);

            void a1(int gj)
            {
                while (y <= TY)
                {
                    y += gj;
                    if (y > TY)
                    {
                        double yl = gj - (y - TY);
                        if (yl <= 60 || yl <= gj * 0.5) return;
                    }
                    ZAN.DrawLineS(Color3ub.Pink, new double[] { X, y, X + 200, y }, 8);
                }
            }

            if (JJ2 <= 0 || (TY - MY) <= JJ2 || (JY - MY) <= JJ2 * 0.7)
            {
                a1(JJ1);
            }
            else if (MY - BY <= JJ1 + 50 && TY - JY <= JJ1 + 50)
            {
                a1(JJ2);
            }
            else
            {
                int i = 0;
                // yd walks the bottom and middle ticks while y follows SL's arithmetic for where
                // the top zone starts.
                double yd = y;

                if (MY - BY > JJ1 + 50)//上段  
                {
                    double tr = (MY - BY - 50) / JJ1;
                    double ss = 0;
                    double xse = 0;
                    Seltetix.InData.Fenlr(tr, ref ss, ref xse);
                    if (xse > 0.3) ss++;//对于数值有误差的情况。修正/
                    i = (int)ss;
                    while (i > 0)
                    {
                        i--;
                        yd += JJ1;
                        ZAN.DrawLineS(Color3ub.Pink, new double[] { X, yd, X + 200, yd }, 8);
                    }
                    y += ss * JJ1;
                    yd = y;
                }
                if (JY - y > JJ2)
                {
                    double tr = (JY - y) / JJ2 - 1;
                    double ss = 0;
                    double xse = 0;
                    Seltetix.InData.Fenlr(tr, ref ss, ref xse);
                    i = (int)ss;
                    y = JY;
                    if (xse * JJ2 > JJ1)
                        i++;
                    else y -= JJ2 * xse;

                    while (i > 0)
                    {
                        i--;
                        yd += JJ2;
                        ZAN.DrawLineS(Color3ub.Pink, new double[] { X, yd, X + 200, yd }, 8);
                    }
                }

                double cch = TY - y - 50;
                if (cch > JJ1)
                {
                    double tr = cch / JJ1 + 1;
                    double ss = 0;
                    double xse = 0;
                    Seltetix.InData.Fenlr(tr, ref ss, ref xse);
                    if (xse > 0.3) ss++;//对于数值有误差的情况。修正/
                    // Top ticks start at y itself, which stands for the row that ends the middle
                    // zone.
                    i = (int)ss;
                    while (i > 0)
                    {
                        i--;
                        ZAN.DrawLineS(Color3ub.Pink, new double[] { X, y, X + 200, y }, 8);
                        y += JJ1;
                    }
                }
            }


            // Outlines the band as a closed box from LY to TY, inset 30 on each side.
            if (TY - LY > 100)
            {
                double yy = TY - LY;
                ZAN.DrawLineS(new Color3ub(0, 40, 40), new double[] { X + 30, TY, X + 30, TY - yy,
                X + 170, TY - yy, X + 170, TY }, 0, true);
            }


            // The label carries the spacings and is placed at mid-height.
            string sum = "纵22" + JJ1.ToString();
            if (JJ2 > 0) sum += "--" + JJ2.ToString();
            ZAN.DrawString(Color3ub.Cyan, sum, new Point2D(X, (BY + TY) / 2, 0), 80,
            Math.PI / 2, 1);
        }

        /// <summary>
        /// Matches the full extent of the centre line and the 200-wide ticks.
        /// </summary>
        public override Box2D DBox()
        {
            return new Box2D(X, BY, X + 200, TY);
        }
        /// <summary>
        /// Tests the centre line, then each tick, and stops at the first one the box meets. The
        /// branch tests and stepping follow SL2, so the tested positions are SL2's rows.
        /// </summary>
        public override bool Select(Box2D e)
        {
            double ss = BY;
            if (e.Intersection(new Line2D(X + 100, ss, X + 100, TY))) return true;
            else if (JJ1 <= 0) return false;
            double y = BY + 50;//第一个间距位置。
            if (e.Intersection(new Line2D(X, y, X + 200, y))) return true;

            bool a1(int gj)
            {
                while (y <= TY)
                {
                    y += gj;
                    if (y > TY)
                    {
                        double yl = gj - (y - TY);
                        if (yl > 60 && yl > gj * 0.5) y = TY; else
                        {
                            break;
                        }
                    }
                    if (e.Intersection(new Line2D(X, y, X + 200, y))) return true;
                }
                return false;
            }

            if (JJ2 <= 0 || (TY - MY) <= JJ2)
            {
                if (a1(JJ1)) return true;
            }
            else if (MY - BY <= JJ1 + 50 && TY - JY <= JJ1 + 50)
            {
                if (a1(JJ2)) return true;
            }
            else
            {
                if (MY - BY > JJ1 + 50)//上段  
                {
                    while (y < MY - 20)
                    {
                        y += JJ1;
                        if (e.Intersection(new Line2D(X, y, X + 200, y))) return true;
                    }
                }
                if (TY - JY > JJ1 + 50)
                {
                    while (y < JY)
                    {
                        y += JJ2;
                        if (y > JY)
                        {
                            y -= JJ2;
                            double yl = JY - y;
                            // Either choice puts y at or above JY, which ends the loop after this
                            // tick.
                            if (yl > JJ1)
                                y = JY;
                            else y += JJ1;
                        }
                        if (e.Intersection(new Line2D(X, y, X + 200, y))) return true;
                    }
                    while (y <= TY)
                    {
                        y += JJ1;
                        if (y > TY)
                        {
                            double yl = JJ1 - (y - TY);
                            if (yl > 60 && yl > JJ1 * 0.5) y = TY; else
                            {
                                break;
                            }
                        }
                        if (e.Intersection(new Line2D(X, y, X + 200, y))) return true;
                    }
                }
                else //从下到上
                {

                    while (y < TY)
                    {
                        y += JJ2;
                        if (y > TY)
                        {
                            double yl = JJ2 - (y - TY);
                            if (yl > 60 && yl > JJ2 * 0.5) y = TY; else
                            {
                                break;
                            }
                        }
                        if (e.Intersection(new Line2D(X, y, X + 200, y))) return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Grips 0 and 3 sit on the centre line at BY and TY and grip 4 at the left edge at LY;
        /// MovePinch tells them apart by ID.
        /// </summary>
        public override void GetPinch(List<Pinch> Pinchs)
        {
            if (JJ2 >0)
            {
                Pinch p2 = new Pinch(new Point2D(X + 100, MY), 1, MovePinch, null);

                Pinchs.Add(p2);

                Pinch p3 = new Pinch(new Point2D(X + 100, JY), 2, MovePinch, null);

                Pinchs.Add(p3);
            }

            Pinch p1 = new Pinch(new Point2D(X + 100, BY), 0, MovePinch, null);

            Pinchs.Add(p1);

            Pinch p4 = new Pinch(new Point2D(X + 100, TY), 3, MovePinch, null);

            Pinchs.Add(p4);

            Pinch p5 = new Pinch(new Point2D(X, LY), 4, MovePinch, null);

            Pinchs.Add(p5);


        }

        /// <summary>
        /// Applies a dragged Y only within each grip's ordering limits, then calls Created() when
        /// Document is not null.
        /// </summary>
        private void MovePinch(Pinch p)
        {
            switch (p.ID)
            {
                case 0:
                    // With a negative JJ2, BY may rise to 100 below TY, otherwise only up to MY;
                    // LY, MY and JY are pushed up to a BY that passes them.
                    if (JJ2 < 0)
                    {
                        if (p.Y < TY - 100)
                        {
                            BY = p.Y;
                            if (LY < BY) LY = BY;
                            if (MY < BY) MY = BY;
                            if (JY < BY) JY = BY;
                        }
                    }
                    else
                    {
                        if (p.Y <= MY)
                        {
                            BY = p.Y;
                            if (LY < BY) LY = BY;
                            if (MY < BY) MY = BY;
                            if (JY < BY) JY = BY;
                        }

                    }
                    break;
                case 2:
                    // JY must stay above MY and not above TY.
                    if (p.Y <= TY && p.Y > MY)
                        JY = p.Y;
                    break;
                case 1:
                    // MY must stay at or above BY and below JY.
                    if (p.Y < JY && p.Y >= BY)
                        MY = p.Y;
                    break;
                case 3:
                    // TY must stay more than 100 above BY. LY keeps its height unless the old band
                    // height would put it below BY, in which case it drops to BY; MY and JY are
                    // lowered to a TY beneath them.
                    if (p.Y > BY + 100)
                    {
                        double k = TY - LY;
                        TY = p.Y;
                        if (TY - k < BY)//防止拖拽到BY以下后丢失   
                            LY = BY;
                        if (MY > TY)
                            MY = TY;
                        if (JY > TY)
                            JY = TY;
                    }
                    break;
                default:
                    // Grip 4, and any other ID, moves LY strictly between BY and TY.
                    if (p.Y > BY && p.Y < TY)
                        LY = p.Y;
                    break;
            }
            if (Document != null) Created();
        }

        /// <summary>
        /// Writes the spacings and five heights as attributes of one element, which the XmlNode
        /// constructor reads back; X, Dayang and Text are not written.
        /// </summary>
        public override String ToString()
        {
            string s = "<WallColumn.GuJinData 顾晓强纵1=\"{0}\" 顾晓强纵2=\"{1}\" 顾晓强BY=\"{2}\" 顾晓强TY=\"{3}\" 顾晓强MY=\"{4}\" 顾晓强JY=\"{5}\" 顾晓强LY=\"{6}\" />";
            return String.Format(s, JJ1.ToString(), JJ2.ToString(), BY.ToString(), TY.ToString(), MY.ToString(),
                JY.ToString(), LY.ToString());
        }

        /// <summary>
        /// X stays 0 and Dayang null after loading.
        /// </summary>
        public GuJinData(XmlNode Node)
        {
            JJ1 = Node.AttrVal<int>("顾晓强纵1");
            JJ2 = Node.AttrVal<int>("顾晓强纵2");
            BY = Node.AttrVal<double>("顾晓强BY");
            TY = Node.AttrVal<double>("顾晓强TY");
            MY = Node.AttrVal<double>("顾晓强MY");
            JY = Node.AttrVal<double>("顾晓强JY");
            LY = Node.AttrVal<double>("顾晓强LY");
        }

        /// <summary>
        /// Returns a leading 2, then TY, LY, JY, MY, BY, both spacings and cd, in that order.
        /// </summary>
        public object[] PiPeiData(bool cd)
        {
            return new object[] { 2, TY, LY, JY, MY, BY, JJ1, JJ2, cd };
        }


    }
}
