/*
 * Lets the user draw slab through-bars in a CAD drawing through the Publics.Acad helper, and
 * records each bar in a DataGridView schedule. PickFloorLongSteel loops over one-way bars. Each
 * pass gets a bar spec, picks the bar's points, draws the bar with DrawSteelLine, reuses a
 * matching mark number or makes a new one, picks the spread to count bars, writes two labels, and
 * then merges into or appends a schedule row. The two shuangxiangtongchangjin overloads work on
 * two-way slabs. They turn lists of box-edge coordinates into three widths and three heights, bar
 * counts and total lengths, and then draw labels or lines. The one-grid overload adds a second,
 * backup row that uses the negative-bar specs. Each pass overwrites the inherited fields (BarSpec,
 * Length, Quantity, bianhao and the others), so nothing carries from one slab to the next except
 * what is already in the grids.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using WControl;
namespace Floor
{
    /// <summary>
    /// 板的通长筋
    /// </summary>
    public class TongChangJin : RebarSchedule
    {
        /// <summary>
        /// A single CAD helper serves the instance; every pick, layer, line and text call goes
        /// through it, and each public method calls ConnectCAD on it before any other use.
        /// </summary>
        private Publics.Acad cad = new Publics.Acad();

        #region 普通通长筋
        /// <summary>
        /// 拾取平法钢筋
        /// </summary>
        /// <param name="dgv"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void PickFloorLongSteel(DataGridView dgv, DataGridView dgv1, string txb)    //拾取平法钢筋
        {
            // On a failed connection it returns before touching either grid and without calling
            // SetWindow.
            if (!cad.ConnectCAD(g_setup)) return;
            // The category (下 for a 底筋 position, else 上) decides the layer, the numbering and
            // which schedule rows count as the same layer.
            Category = f_setup.BarPosition.StartsWith("底") ? "下" : "上";
            // Bottom bars go on layer 板通长钢筋 with color 6, top bars on 板上部通长钢筋 with color 4.
            if (Category == "下")
                cad.AddLayer("板通长钢筋", 6);  //底筋
            else
                cad.AddLayer("板上部通长钢筋", 4);  //青色表示面筋

            // The four picks are used differently by each path: bottom bars use all four as three
            // segments, normal top bars use p0 and p1 only, and mid-span top bars use them as a
            // left pair and a right pair.
            double[] p0 = new double[3] { 0, 0, 0 };  //点0
			double[] p1 = new double[3] { 0, 0, 0 };  //点1
			double[] p2 = new double[3] { 0, 0, 0 };  //点2
			double[] p3 = new double[3] { 0, 0, 0 };  //点3

			// p and pp are the ends of the line actually drawn; a plain assignment such as p = p0
			// shares the array rather than copying it.
			double[] p = new double[3] { 0, 0, 0 };  //点p
            double[] pp = new double[3] { 0, 0, 0 };  //点pp

            #region 循环 
            // The counter caps the loop at 999 passes; the usual exits are an "END" from the spec
            // pick or an exception from a point pick.
            int hebing = 1;
            while (hebing < 1000)  //循环 
            { 
                // With PlaceByConfigFlag set, the configured spec is used each pass with no "END"
                // test, so only a failed point pick or the cap ends the loop.
                if (!f_setup.PlaceByConfigFlag)
                {
                    BarSpec = cad.PickFloorReinforcingBars("筋直径", f_setup.UnmarkedThroughBar, f_setup.has_zdybh);  //拾取通长筋
					if (BarSpec == "END") { break; }
                }
                else{ BarSpec = f_setup.UnmarkedThroughBar; }
                // UnitWeight is used below only as the divisor in the bar-count formula, i.e. as
                // the bar spacing for this spec.
                UnitWeight = Calc.bjjj(BarSpec);   //钢筋间距
				// LayingOrigin is subtracted from the picked spread before it is divided by the
				// spacing.
				LayingOrigin = LayingRebarOrigin(BarSpec);        //放置钢筋偏移

				// The end deductions come from the EdgeDeduction setting for this spec; they
				// shorten top-bar lengths and pull the drawn line in at each end.
				int[] cdkds = Calc.BothEndsDeduction_Hook(f_setup.EdgeDeduction,BarSpec);//第一端弯钩＋第二端弯钩  配置文件设置-取端部扣减
				int cdkj = cdkds[0];  //左端扣减长度
				int cdhj = cdkds[1];  //右端扣减长度
								
				// The hook legs come from EndHookLength; they are drawn as the end legs, stored in
				// the 第一端伸长/第二端伸长 columns, and take part in the merge match.
				int[] zyjcs = Calc.BothEndsDeduction_Hook(f_setup.EndHookLength,BarSpec);//第一端弯钩＋第二端弯钩  配置文件设置-取直弯段
				int zksd = zyjcs[0];  //左端扣长度
                int ykcd = zyjcs[1];  //右端扣长度
                // xysx is the line angle in radians (1.571 is about π/2, vertical); ldzzj picks
                // YRatio for vertical and XRatio for horizontal bars.
                double xysx = 0d;  //详图线角度
                int ldzzj = 1;    // 0竖筋 1横筋    默认1


                // Only the point picks are inside the try; any exception from them ends the whole
                // command.
                try
                {
                    if (Category == "下")
                    {
                        // Bottom bars take four picks, giving three segments: Extra1 from p0 to
                        // p1, the span Length from p1 to p2, and Extra2 from p2 to p3.
                        p0 = cad.ClickSelectPoint("点击起始点");
                        p1 = cad.ClickSelectPoint(p0, "点击与起始点连线方向附近一点(如果是矩形run可以沿长边拾取)");
                        p2 = cad.ClickSelectPoint(p1, "点击中间1点(如果是矩形run可以沿长边拾取)");
                        p3 = cad.ClickSelectPoint(p2, "点击终点(如果是矩形run可以沿长边拾取)");
                        if (f_setup.NonOrthogonalSlabFlag)
                        {
                            // On a non-orthogonal slab each segment is its true Euclidean length,
                            // truncated to int.
                            Extra1 = (int)Math.Sqrt((p1[0] - p0[0]) * (p1[0] - p0[0]) + (p1[1] - p0[1]) * (p1[1] - p0[1]));
                            Length = (int)Math.Sqrt((p2[0] - p1[0]) * (p2[0] - p1[0]) + (p2[1] - p1[1]) * (p2[1] - p1[1]));
                            Extra2 = (int)Math.Sqrt((p3[0] - p2[0]) * (p3[0] - p2[0]) + (p3[1] - p2[1]) * (p3[1] - p2[1]));
                        }
                        else
                        {
                            // On an orthogonal slab each segment is the larger signed difference,
                            // so picks are expected to run toward +x or +y: p1−p0 = (300, 20)
                            // gives 300, but (−300, 20) gives 20.
                            Extra1 = (int)Math.Max((p1[0] - p0[0]), (p1[1] - p0[1]));
                            Length = (int)Math.Max((p2[0] - p1[0]), (p2[1] - p1[1]));
                            Extra2 = (int)Math.Max((p3[0] - p2[0]), (p3[1] - p2[1]));
                            // Orientation comes from the first segment alone: vertical when its y
                            // change exceeds its x change.
                            if ((p1[0] - p0[0]) < (p1[1] - p0[1]))  //竖
                            {
                                xysx = 1.571;   //竖
                                ldzzj = 0;                      //竖
                            }
                        }
                        //锚固长度--主筋直弯段
                        int[] anchoratelens = AnchorageLength(Extra1, Extra2, 0, 0, BarSpec, "");//0直段1主筋锚固长度  2弯钩
                        // Example: a span of 3000 plus anchorages of 150 and 150 at a ratio of 1.0
                        // gives 3300 before Calc.ceiling applies the NegativeLengthRounding step.
                        Length = Calc.ceiling((Length + anchoratelens[0] + anchoratelens[1]) * (ldzzj == 0 ? f_setup.YRatio : f_setup.XRatio), f_setup.NegativeLengthRounding);
                        // The bottom bar is drawn from the first pick to the last, so it covers
                        // both outer segments as well.
                        p = p0;
                        pp = p3;

                    }
                    else
                    {
                        // Any txb other than "directionSpan" is a normal top bar with two picks;
                        // "directionSpan" selects the tapered mid-span mode.
                        if(txb != "directionSpan"){
                            p0 = cad.ClickSelectPoint("点击起始点");
                            p1 = cad.ClickSelectPoint(p0, "点击与起始点连线方向附近一点(如果是矩形run可以沿长边拾取)");
                            // A non-orthogonal top bar takes its distance minus both end
                            // deductions, with no axis ratio applied.
                            if (f_setup.NonOrthogonalSlabFlag) { Length = (int)Math.Sqrt((p1[0] - p0[0]) * (p1[0] - p0[0]) + (p1[1] - p0[1]) * (p1[1] - p0[1])) - cdkj - cdhj; }
                            else
                            {
                                Length = (int)Math.Max((p1[0] - p0[0]), (p1[1] - p0[1]));
                                if ((p1[0] - p0[0]) < (p1[1] - p0[1]))
                                {
                                    xysx = 1.571;   //竖
                                    ldzzj = 0;  //竖
                                    // Deductions come off before scaling: a 4000 pick with
                                    // deductions of 50 and 50 at YRatio 1.0 gives 3900.
                                    Length = (int)((Length - cdkj - cdhj) * f_setup.YRatio);
                                }
                                else
                                {
                                    xysx = 0d;//横
                                    ldzzj = 1;  //横
                                    Length = (int)((Length - cdkj - cdhj) * f_setup.XRatio);
                                }
                            }
                            // Both top-bar cases pass through the same rounding step, so stored
                            // lengths are comparable when merging.
                            Length = Calc.ceiling(Length, f_setup.NegativeLengthRounding);
                            p = p0;
                            pp = p1;
                        }
                        else//跨中
                        {
                            // Mid-span mode measures one length at each end (Length1 at the left
                            // pair, Length2 at the right pair), and the orientation comes only
                            // from the left pair.
                            p0 = cad.ClickSelectPoint("点击左端起始点");  //左端
                            p1 = cad.ClickSelectPoint(p0, "点击与左端起始点连线方向附近一点");  //左端
                            if (f_setup.NonOrthogonalSlabFlag)
                            {
                                Length1 = (int)Math.Sqrt((p1[0] - p0[0]) * (p1[0] - p0[0]) + (p1[1] - p0[1]) * (p1[1] - p0[1]));
                            }
                            else
                            {
                                Length1 = (int)Math.Max((p1[0] - p0[0]), (p1[1] - p0[1]));
                                if ((p1[0] - p0[0]) < (p1[1] - p0[1]))
                                {
                                    xysx = 1.571;   //竖
                                    ldzzj = 0;  //竖
                                }
                            }

                            p2 = cad.ClickSelectPoint("点击右端起始点");  //右端
                            p3 = cad.ClickSelectPoint(p2, "点击与右端起始点连线方向附近一点");  //右端
                            if (f_setup.NonOrthogonalSlabFlag)
                            {
                                Length2 = (int)Math.Sqrt((p3[0] - p2[0]) * (p3[0] - p2[0]) + (p3[1] - p2[1]) * (p3[1] - p2[1]));
                            }
                            else
                            {
                                Length2 = (int)Math.Max((p3[0] - p2[0]), (p3[1] - p2[1]));
                            }
                            // The drawn line runs from the midpoint of the two start picks to the
                            // midpoint of the two second picks; the z values of p and pp are not
                            // touched.
                            p[0] = (p0[0] + p2[0]) / 2;
                            p[1] = (p0[1] + p2[1]) / 2;
                            pp[0] = (p1[0] + p3[0]) / 2;
                            pp[1] = (p1[1] + p3[1]) / 2;
                        }
                    }
                }
                catch
                {
                    // A cancelled or failed pick leaves the loop before anything for this pass is
                    // drawn or written to the grid.
                    break;
                }
                // For sloped slabs the angle measured between the drawn ends replaces the 0 or
                // 1.571 chosen above.
                if (f_setup.NonOrthogonalSlabFlag)  //斜方向
                {
                    xysx = cad.PointToRadian(p, pp);   //计算线的角度
                }
                // The category is passed so that DrawSteelLine can turn the hook legs of bottom
                // and top bars in opposite directions.
                DrawSteelLine(Category, f_setup.NonOrthogonalSlabFlag, p, pp, xysx, cdkj, cdhj, zksd, ykcd);  //画钢筋线

                #region 找编号
                // gs0 becomes the index of the first row whose first cell is empty, i.e. the
                // number of filled rows; if no such row exists it stays 0.
                int gs0 = 0;
                int gs = 0;
                for (int i = 0; i < dgv.RowCount; i++)  //已绘板钢筋数量
                {
                    if (Convert.ToString(dgv[0, i].Value) == "")
                    {
                        gs0 = i;
                        break;
                    }
                }
                // gs equal to gs0 means "no match yet"; a match sets it to a lower row, and the gs
                // < gs0 test further down picks merge or append.
                gs = gs0;  //已绘板钢筋数量
                bianhao = "";
                //寻找显示标注是否相同
                if (f_setup.MergeIdenticalFlag && txb != "directionSpan")
                {
                    // Only filled rows are searched, and the first row that satisfies every test
                    // wins.
                    for (int i = 0; i < gs0; i++)
                    {
                        // Rows with an empty 直钩长 cell cannot be compared by length and are
                        // skipped.
                        if (Convert.ToString(dgv["直钩长(mm)", i].Value) == "") continue;
                        // A candidate must have the same layer, a number without "BY" and the same
                        // length as read back by Calc.TextToInt.
                        if (Convert.ToString(dgv["钢筋层位", i].Value) == Category && !Convert.ToString(dgv["钢筋编号", i].Value).Contains("BY")
                                  && Calc.TextToInt(Convert.ToString(dgv["直钩长(mm)", i].Value)) == Length)
                        {   // 面筋ok
                            // A txb of "文本框3" turns off merging even when the other tests pass.
                            if (txb != "文本框3")
                            {
                                // The stored spec text is normalised by Calc.bjpj before it is
                                // compared with the current spec.
                                if (Calc.bjpj(Convert.ToString(dgv["板筋规格", i].Value)) == BarSpec)
                                {
                                    // Both hook legs must match too, so bars that differ only in
                                    // their hooks get separate numbers.
                                    if (Calc.TextToInt(Convert.ToString(dgv["第一端伸长", i].Value)) == zksd && Calc.TextToInt(Convert.ToString(dgv["第二端伸长", i].Value)) == ykcd)
                                    {
                                        bianhao = Convert.ToString(dgv["钢筋编号", i].Value);
                                        gs = i;
                                        break;
                                    }
                                }

                            }
                        }
                    }
                }
                #endregion

                #region 画标注
                // A new number takes the number of the last row of this category in each grid
                // (scanning backwards), keeps the larger and adds 1: last numbers 3 and 5 give 6,
                // followed by a looked-up text and the category.
                if (bianhao == "")
                {  //sxsd上部通长钢筋编号ck底部通长钢筋编号
                    int maxsxsd = 0, maxck = 0;
                    for (int i = gs0 - 1; i >= 0; i--)   //倒叙取最大的编号
                    {
                        if (Convert.ToString(dgv["钢筋层位", i].Value) == Category)
                        {
                            maxsxsd = Calc.TextToInt(Convert.ToString(dgv["钢筋编号", i].Value));
                            break;
                        }
                    }
                    // The scan of dgv1 starts one row before the end, skipping that grid's last
                    // row.
                    for (int i = dgv1.RowCount - 2; i >= 0; i--)   //倒叙取最大的编号  编号表不是从1开始
                    {
                        if (Convert.ToString(dgv1["位置代码", i].Value) == Category)
                        {
                            maxck = Calc.TextToInt(Convert.ToString(dgv1["筋号", i].Value));
                            break;
                        }
                    }
                    bianhao = (Math.Max(maxsxsd, maxck) + 1) + StringTable.StringLookup.ejmAsiCMZ(14506) + Category;
                }
                // The next two picks give the extent across which the bars are laid, not the bar
                // itself.
                Spacing = 0;
                Quantity = 0;
                int jc = 0;
                string cdbz = "";
                string bh = "";
                p = cad.ClickSelectPoint("板筋线起点");
                pp = cad.ClickSelectPoint(p, "板筋线终点");
                // In the orthogonal case each axis is scaled by its own ratio before the larger
                // value is taken.
                if (f_setup.NonOrthogonalSlabFlag) { Spacing = (int)Math.Sqrt((pp[0] - p[0]) * (pp[0] - p[0]) + (pp[1] - p[1]) * (pp[1] - p[1])); }  //斜的
                else { Spacing = (int)Math.Max((pp[0] - p[0]) * f_setup.XRatio, (pp[1] - p[1]) * f_setup.YRatio); }
                // Example: spread 3000, LayingOrigin 100, spacing 200 and gssrsz 0 give 2900/200 +
                // 1 = 15.5, which Math.Round (ties to even) turns into 16.
                Quantity = (int)Math.Round((Spacing - LayingOrigin) / UnitWeight + 1f + g_setup.gssrsz); //根数
                // Normal bars are labelled with their number and count, and separately with their
                // length and spec.
                if (txb != "directionSpan")
                {
                    bh = bianhao + Quantity + "根25@200  该图纸位置";
                    cdbz = Length + "  通长筋直径" + BarSpec;
                }
                else//跨中
                {
                    // bl is the change in length per unit of spread, and jc the change between
                    // neighbouring bars: ends of 3000 and 2000 over a spread of 4000 give 0.25,
                    // and a spacing of 200 gives jc = 50.
                    float bl = (float)(Length1 - Length2) / Spacing;  //取比例  
                    jc = (int)(bl * UnitWeight);  //间距  
                    // Length2 is rebuilt from the rounded Length1 and the count, so the labelled
                    // range matches the bars drawn: with jc = 50 and 20 bars it is Length1 − 950.
                    Length1=Calc.ceiling(Length1 - bl * LayingOrigin - cdkj - cdhj, f_setup.NegativeLengthRounding);
                    Length2 = Length1 - (Quantity - 1) * jc;
                    bh = bianhao + Quantity + "根" + Length1 + "-" + Length2;
                    cdbz = "@" + jc + "  通长筋直径" + BarSpec;
                }

                // The text goes at a picked point, offset perpendicular to the bar so that it sits
                // beside the bar.
                double[] ps2 = cad.ClickSelectPoint("点击文字标注的起点");
                double xysx2 = xysx;  //线的角度
                // Angles between about π/2 and 3π/2 are turned by π so that the offset side stays
                // consistent; adding π/2 then gives the perpendicular, e.g. angle 0 offsets
                // straight up.
                if ((xysx - 0.01) > Math.PI / 2
                        && xysx <= Math.PI * 3 / 2) { xysx2 = xysx2 - Math.PI; }
                xysx2 = xysx2 + Math.PI / 2;
                double x2 = ps2[0];
                double z2 = ps2[1];
                double[] pp2 = new double[3];
                pp2[0] = x2 + Math.Cos(xysx2) * 50;  //(50)
                pp2[1] = z2 + Math.Sin(xysx2) * 50;  //50
                // The first label sits 50 units off the pick and the second 70 + bzzg units off,
                // so the two lines of text do not overlap; both are rotated by the bar angle xysx.
                cad.DimensionText("", cdbz, pp2, g_setup.bzzg, xysx);
                pp2[0] = x2 + Math.Cos(xysx2) * (70 + g_setup.bzzg) * 1;
                pp2[1] = z2 + Math.Sin(xysx2) * (70 + g_setup.bzzg) * 1;
                cad.DimensionText("", bh, pp2, g_setup.bzzg, xysx);
                #endregion

                #region 画相同图纸跨数量  配筋表
                // A merged bar adds no row; its spread is appended as text to the matched row,
                // e.g. "3000" becomes "3000+2500", and 跨数 is left unchanged.
                if (gs < gs0)
                {
                    dgv["横向长(mm)", gs].Value += "+" + Spacing;
                }
                else
                {
                    // A new row is filled at index gs0, the first empty row found earlier, and its
                    // last column starts as false.
                    dgv.Rows.Add();
                    dgv["钢筋编号", gs0].Value = bianhao;
                    dgv["钢筋层位", gs0].Value = Category;
                    dgv["跨数", gs0].Value = 1;
                    dgv["横向长(mm)", gs0].Value = Spacing;  //横向长
                    if (txb != "directionSpan")  //如果不是跨中
                    {
                        dgv["直钩长(mm)", gs0].Value = Length;
                    }
                    else
                    {
                        dgv["直钩长(mm)", gs0].Value = Length1 + "-" + Length2;
                        dgv["间距", gs0].Value = jc;  //间距 
                    }
                    dgv["板筋规格", gs0].Value = BarSpec;  //直径 
                    dgv["第一端伸长", gs0].Value = zksd;  //左弯钩
                    dgv["第二端伸长", gs0].Value = ykcd;  //右弯钩  
                    dgv[dgv.ColumnCount - 1, gs0].Value = false;  // 先是false
                }
                #endregion
                hebing++;  //循环 
            }//循环
            #endregion 

            // SetWindow(1) runs once after the loop, whichever way the loop ended.
            cad.SetWindow(1);
        }
        #endregion

        #region 双向板通长筋   
        /// <summary>
        /// Works on two-way slabs, one slab per pass, taking the box edges either from a picked
        /// outline or from hand-picked points, and merges identical slabs by raising 根数; it returns
        /// an error text, or an empty string on a normal finish.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string shuangxiangtongchangjin(DataGridView dgv, DataGridView dgv2)
        {
			string reStr = ""; ;
            if (cad.ConnectCAD(g_setup))
            {
                cad.AddLayer("双向板中间区域标注", 4);//青色
                // The configured bottom-bar text is split into default X and Y specs, which the
                // later picks or outline data may replace.
                string[] tcpjs = TextBoxValue(f_setup.UnmarkedBottomBar);
                XBarSpec = tcpjs[0];
                YBarSpec = tcpjs[1];
                // daipdpj supplies the pick keywords for the X and Y specs, and daipdp_cn the
                // prompt texts for the x pass and the y pass of hand picking.
                string[] daipdpj = new string[2] { "下" , "上"};
                string[] daipdp_cn = new string[2] { "已绘底筋间距(mm)", "已绘面筋间距(mm)"};
                ArrayList arrayList = new ArrayList();
                List<double> x_xs = new List<double>();
                List<double> y_zs = new List<double>();

                #region 通长筋
                // Each pass handles one slab and clears the lists first, so nothing from the
                // previous slab leaks in; there are at most 99 passes.
                for (int hebing = 1; hebing < 100; hebing++)  //循环
                {
                    arrayList.Clear();
                    x_xs.Clear();
                    y_zs.Clear();

                    #region 拾取 或者 选择文本框1、2
                    // Specs are picked by hand only in measure mode without config placement; a
                    // reply containing "CHNTEXT" carries both specs separated by a comma, so the
                    // second pick is skipped.
                    if (!f_setup.PlaceByConfigFlag && f_setup.MeasureLengthFlag)
                    {
                        XBarSpec = cad.PickFloorReinforcingBars(daipdpj[0], tcpjs[0], f_setup.has_zdybh);  //拾取通长筋
						if (XBarSpec == "END") { break; }
                        if (XBarSpec.Contains("CHNTEXT"))
                        {
                            string[] cc = XBarSpec.Split(',');
                            XBarSpec = cc[0];
                            YBarSpec = cc[1];
                        }
                        else
                        {
                            YBarSpec = cad.PickFloorReinforcingBars(daipdpj[1], tcpjs[1], f_setup.has_zdybh);
							if (YBarSpec == "END") { break; }
                        }
                    }
                    #endregion
                    #region 拾取轮廓2d块 
                    // In outline mode PickFloorData must return four items: the x list, the y
                    // list, the X spec and the Y spec; an empty result ends the command quietly,
                    // and any other count ends it with an error.
                    if (!f_setup.MeasureLengthFlag)
                    {
                        arrayList = cad.PickFloorData(f_setup.SelectableLayers, tcpjs[0], f_setup.has_zdybh, g_setup.gldydx, f_setup.DeleteDimensionsFlag);  //矩形  ，配筋，开启关掉 根数
                        if (arrayList.Count == 0)
                        {
                            break;
                        }
                        if (arrayList.Count != 4)
                        {
                            reStr = "拾取轮廓方法1返回不是4";
                            break;
                        }
                        x_xs = (List<double>)arrayList[0];
                        // Edges pair up into boxes, one pair per box, so an empty or odd list
                        // cannot be split into spans.
                        if ((x_xs.Count == 0) || ((x_xs.Count % 2) > 0))  //集合是不是空. //1个框2个数
                        {
                            reStr = "X方向集合为空,或不是偶数.";
                            break;
                        }
                        y_zs = (List<double>)arrayList[1];
                        if ((y_zs.Count == 0) || ((y_zs.Count % 2) > 0))  //集合是不是空. 
                        {
                            reStr = "Y方向集合为空,或不是偶数.";
                            break;
                        }
                        // A blank spec from the outline falls back to the configured default.
                        XBarSpec = (string)arrayList[2] == "" ? tcpjs[0] : (string)arrayList[2];
                        YBarSpec = (string)arrayList[3] == "" ? tcpjs[1] : (string)arrayList[3];
                    }
                    else
                    {
                        #region 方法手拾
                        #region 变量=3
                        // xy[0] is a slot for the count of y values, and the x values, then the y
                        // values, follow it; each pass takes up to 4 points, or 20 when four-point
                        // mode is off.
                        List<double> xy = new List<double>();
						xy.Add(0);
						int zjs = 1;
                        double[] p0 = new double[3] { 0, 0, 0 };  //起点
                        int nn = 4;
						if (!f_setup.MeasureLengthFourPointsFlag) nn = 20;
                        #endregion
                        // The first pass stores the x coordinate of each pick and the second the y
                        // coordinate; an exception after the first point ends that pass.
                        for (int i = 0; i < 2; i++)
                        {
                            p0 = cad.ClickSelectPoint(daipdp_cn[i] + "  弹出点中区域点击起点");
                            xy.Add(p0[i]);
                            for (int j = 1; j < nn; j++)
                            {
                                try
                                {
                                    p0 = cad.ClickSelectPoint(p0, daipdp_cn[i] + "  弹出点中区域点击下一点" + (j + 1) + "点-完成直接回车");
                                    xy.Add(p0[i]);
                                    zjs = j + 1;
                                }
                                catch
                                {
                                    break;
                                }
                            }
                        }
                        // zjs holds the count from the last pass that picked more than one point,
                        // and it is what splits xy: [4, x1..x4, y1..y4] has Count 9, so the x
                        // values are items 1–4 and the y values items 5–8.
                        xy[0] = zjs;
                        int xy_s = xy.Count;
                        if (xy_s == 1)
                        {
                            System.Windows.Forms.MessageBox.Show("亲！没有采集到一个点--请按照提示点！");
                            break;
                        }
                        // Both the total number of values and the y count must be even, so that
                        // each direction splits into boxes.
                        if (((xy_s - 1) % 2 > 0) || (xy[0] % 2 > 0))  //奇数
                        {
                            System.Windows.Forms.MessageBox.Show("亲！两个方向线的间距数量没有按照提示的点的数量为偶数");
                            break;
                        }

                        for (int i = 1; i < (xy.Count - xy[0]); i++)  //不计算首位两点
                        {
                            x_xs.Add(xy[i]);
                        }
                        for (int i = x_xs.Count + 1; i < xy.Count; i++)  //不计算首位两点
                        {
                            y_zs.Add(xy[i]);
                        }
                        #endregion
                    }

                    #endregion
                    #region     将集合第一个和二个点框开. 将集合倒数第二个和最后一个点框开 
                    // Two values are one span with no overhangs: each end is taken twice, so
                    // the rule below gives 0, the span, 0.
                    if (x_xs.Count == 2) x_xs.InsertRange(1, new[] { x_xs[0], x_xs[1] });
                    if (y_zs.Count == 2) y_zs.InsertRange(1, new[] { y_zs[0], y_zs[1] });
                    // For edges [0, 200, 5200, 5400], Width1 = 200, Width2 = 5000 (second edge to
                    // second-to-last) and Width3 = 200, each passed through Calc.ceiling with step
                    // 5.
                    int x_x_Count = x_xs.Count;
                    Width1 = Calc.ceiling(x_xs[1] - x_xs[0], 5);
                    Width2 = Calc.ceiling(x_xs[x_x_Count - 2] - x_xs[1], 5);
                    Width3 = Calc.ceiling(x_xs[x_x_Count - 1] - x_xs[x_x_Count - 2], 5);
                    int y_z_Count = y_zs.Count;
                    Height1 = Calc.ceiling(y_zs[1] - y_zs[0], 5);
                    Height2 = Calc.ceiling(y_zs[y_z_Count - 2] - y_zs[1], 5);
                    Height3 = Calc.ceiling(y_zs[y_z_Count - 1] - y_zs[y_z_Count - 2], 5);
                    #endregion


                    #region X Y方向 底筋 面筋  做标注的数据
                    #region 配置文件-端扣减
                    // The hook legs are taken from the X spec and stored for both ends of the row.
                    int[] yjcs = Calc.BothEndsDeduction_Hook(f_setup.EndHookLength, XBarSpec);
                    int zksd = yjcs[0];  //左端扣长度
                    int ykcd = yjcs[1];  //右端扣长度
                    #endregion

                    // 长度+两端端头减少 
                    int[] gaopds = DeductEndsLengths(Width1, Width3, Height1, Height3);
                    // These spacing divisors and laying offsets feed the per-direction bar counts
                    // below.
                    XUnitWeight = Calc.bjjj(XBarSpec);  //钢筋 间距
                    YUnitWeight = Calc.bjjj(YBarSpec);  //钢筋 间距
                    XLayingOrigin = LayingRebarOrigin(XBarSpec);        //放置钢筋偏移 
					YLayingOrigin = LayingRebarOrigin(YBarSpec);        //放置钢筋偏移
					#endregion

                    #region X Y方向 底筋 面筋  做标注的数据
                    #region 添加效果
                    // More than four y values means several boxes across Y, and X bars are counted
                    // per gap between boxes: y = [0, 200, 3200, 3400, 6400, 6600] gives two gaps
                    // of 3000, counted separately and summed.
                    if (y_z_Count > 4)  //如果是双跨
                    {
                        Quantity1 = 0;   //全部的根数
						for (int i = 2; i < y_z_Count; i += 2)
                        {
                            Quantity1 += (int)Math.Round((y_zs[i] - y_zs[i - 1] - XLayingOrigin) / XUnitWeight + 1d + g_setup.gssrsz);
                        }
                    }
                    else
                    {
                        // A single box counts X bars across the middle height Height2.
                        Quantity1 = (int)Math.Round((Height2 - XLayingOrigin) / XUnitWeight + 1f + g_setup.gssrsz);  //横反正是下面的筋
                    }
                    // The Y-bar count mirrors the X case, using the x gaps or Width2.
                    if (x_x_Count > 4)  //如果是双跨
                    {
                        Quantity2 = 0;
                        for (int i = 2; i < x_x_Count; i += 2)
                        {
                            Quantity2 += (int)Math.Round((x_xs[i] - x_xs[i - 1] - YLayingOrigin) / YUnitWeight + 1d + g_setup.gssrsz);
                        }
                    }
                    else
                    {
                        Quantity2 = (int)Math.Round((Width2 - YLayingOrigin) / YUnitWeight + 1f + g_setup.gssrsz);  //横反正是下面的筋
                    }
                    // The total length is the middle width plus the two end allowances from
                    // DeductEndsLengths (items 0 and 1 for X, 2 and 3 for Y), rounded with
                    // BottomBarRounding.
                    XLength = Calc.ceiling(gaopds[0] + gaopds[1] + Width2, f_setup.BottomBarRounding);
                    YLength = Calc.ceiling(gaopds[2] + gaopds[3] + Height2, f_setup.BottomBarRounding);  //总长度
                    #endregion
                    #region 添加到配筋表
                    // hs0 becomes the first row with an empty first cell; hs stays equal to it
                    // unless a match is found.
                    int hs0 = 0;
                    int hs = 0;
                    for (int i = 0; i < dgv.RowCount; i++)  //已绘板钢筋数量
                    {
                        if (Convert.ToString(dgv[0, i].Value) == "")
                        {
                            hs0 = i;
                            break;
                        }
                    }
                    hs = hs0;
                    if (f_setup.MergeIdenticalFlag)
                    {
                        //寻找显示标注是否相同y_z没有的是高上边
                        for (int i = 0; i < hs0; i++)
                        {//X Y
                            // Rows with no X偏差 text are skipped; gx and gy are built as
                            // count-plus-spec text when there are several spans, and as the spec
                            // alone otherwise.
                            if (Convert.ToString(dgv["X偏差", i].Value) == "") continue;
                            String gx, gy;
                            if (x_x_Count > 4)
                                gx = Quantity1 + XBarSpec;
                            else
                                gx = XBarSpec;
                            if (y_z_Count > 4)
                                gy = Quantity2 + YBarSpec;
                            else
                                gy = YBarSpec;
                            // Only rows whose 位置代码 is "下" and whose spec texts are equal get the
                            // costly length check.
                            if (Convert.ToString(dgv["位置代码", i].Value) == "下"
                                && Convert.ToString(dgv["X偏差", i].Value) == gx
                                && Convert.ToString(dgv["Y偏差", i].Value) == gy)
                            {   // 面筋ok
                                // The stored B and H values go through DeductEndsLengths again,
                                // and the lengths rebuilt from them must equal the current XLength
                                // and YLength for the slab to count as identical.
                                int[] ve = DeductEndsLengths(Calc.TextToInt(Convert.ToString(dgv["B1", i].Value)),
                                                    Calc.TextToInt(Convert.ToString(dgv["B2", i].Value)),
                                                    Calc.TextToInt(Convert.ToString(dgv["H1", i].Value)),
                                                    Calc.TextToInt(Convert.ToString(dgv["H2", i].Value)));
                                int xcd_1 = Calc.ceiling(ve[0] + ve[1] + Calc.TextToInt(Convert.ToString(dgv[StringTable.StringLookup.ejmAsiCMZ(15176), i].Value)), f_setup.BottomBarRounding);
                                int ycd_1 = Calc.ceiling(ve[2] + ve[3] + Calc.TextToInt(Convert.ToString(dgv[StringTable.StringLookup.ejmAsiCMZ(15184), i].Value)), f_setup.BottomBarRounding);
                                if ((xcd_1) == XLength && ycd_1 == YLength)
                                {
                                    hs = i;
                                    break;
                                }
                            }
                        }
                    }
                    // An identical slab reuses that row's number and raises its 根数 by one instead
                    // of adding a row.
                    if (hs < hs0) //有相同的
                    {
                        bianhao = Convert.ToString(dgv["筋号", hs].Value);
                        dgv["根数", hs].Value = Calc.TextToInt(Convert.ToString(dgv["根数", hs].Value)) + 1;
                    }
                    else   //不相同的
                    {   //SXurjsxz上部x钢筋编号 dbjsxx 底部钢筋编号
                        // The new number is the larger of the last 平法纵向钢筋 number in dgv and the
                        // last "下" number in dgv2 (scanning backwards, skipping dgv2's last row),
                        // plus 1, followed by "TS".
                        int sxurjsxz = 0, xngjbhag = 0;
                        for (int i = hs0 - 1; i >= 0; i--)   //倒叙取最大的编号
                        {
                            if (Convert.ToString(dgv["位置代码", i].Value) == "平法纵向钢筋")
                            {
                                sxurjsxz = Calc.TextToInt(Convert.ToString(dgv["筋号", i].Value));
                                break;
                            }
                        }

                        for (int i = dgv2.RowCount - 2; i >= 0; i--)   //倒叙取最大的编号
                        {
                            if (Convert.ToString(dgv2["钢筋层位", i].Value) == "下")
                            {
                                xngjbhag = Calc.TextToInt(Convert.ToString(dgv2["钢筋编号", i].Value));
                                break;
                            }
                        }
                        bianhao = (Math.Max(sxurjsxz, xngjbhag) + 1) + "TS";  //设置编号  
                    }
                    #endregion  配筋配

                    #region  绘制四道标注
                    // Without DrawBottomLinesFlag the Y text, the X text and the number are
                    // stacked at a picked point, each one bzzg higher than the last.
                    if (!f_setup.DrawBottomLinesFlag)  //左右方向正常
                    {
                        double[] ps = cad.ClickSelectPoint("开始标注平面图");  //标注--悬挑的头--以后可以自动智能
						cad.DimensionText(StringTable.StringLookup.ejmAsiCMZ(15352), YLength + "@" + Quantity2 + YBarSpec, ps, g_setup.bzzg, 0);  //上X方向
						ps[1] += g_setup.bzzg;
                        cad.DimensionText(StringTable.StringLookup.ejmAsiCMZ(15370), XLength + "@" + Quantity1 + XBarSpec, ps, g_setup.bzzg, 0);  //上Y方向-可以小些
						ps[1] += g_setup.bzzg;
                        cad.DimensionText(StringTable.StringLookup.ejmAsiCMZ(15388), bianhao, ps, g_setup.bzzg, 0);
                    }
                    else//上下方向相反
                    {
                        double[] ps = new double[3];
                        #region new
                        // The X bar starts at the inner left edge minus its end allowance, halfway
                        // between the first two y edges; DrawLine_X moves ps while placing its
                        // text, so both coordinates are set again for the Y bar.
                        ps[0] = x_xs[1] - gaopds[0];
                        ps[1] = (y_zs[1] + y_zs[2]) / 2;
                        DrawLine_X("双向板中间区域标注", ps, XLength, XLength + "@" + Quantity1, XBarSpec, bianhao);
                        ps[0] = (x_xs[1] + x_xs[2]) / 2;
                        ps[1] = y_zs[1] - gaopds[2];
                        DrawLine_Y("双向板中间区域标注", ps, YLength, YLength + "@" + Quantity2, YBarSpec);
                        #endregion
                    }
                    #endregion
                    #endregion

                    #region 添加
                    // A row is written only when no identical slab was found; the spec columns
                    // carry a count prefix when there are several spans.
                    if (hs >= hs0)
                    {
                        dgv.Rows.Add();
                        dgv["筋号", hs0].Value = bianhao;//hs0
                        dgv["位置代码", hs0].Value = "平法纵向钢筋";
                        dgv["根数", hs0].Value = 1;
                        dgv["B1", hs0].Value = Width1;
                        dgv["B2", hs0].Value = Width2;
                        dgv["B3", hs0].Value = Width3;
                        dgv["H1", hs0].Value = Height1;
                        dgv["H2", hs0].Value = Height2;
                        dgv["H3", hs0].Value = Height3;
                        if (y_z_Count > 4)
                            dgv["X偏差", hs0].Value = Quantity1 + XBarSpec;
                        else
                            dgv["X偏差", hs0].Value = XBarSpec;
                        if (x_x_Count > 4)
                            dgv["Y偏差", hs0].Value = Quantity2 + YBarSpec;
                        else
                            dgv["Y偏差", hs0].Value = YBarSpec;

                        dgv["第一端伸长", hs0].Value = zksd;//左右伸长
                        dgv["第二端伸长", hs0].Value = ykcd;//左右伸长    
                        dgv[dgv.ColumnCount - 1, hs0].Value = false;    // 先是false
                    }
                    #endregion 
                }//全部钢筋结束

                #endregion
            }
            // SetWindow(1) is called even when the CAD connection failed.
            cad.SetWindow(1);
			return reStr;
        }
        #endregion

        #region 双向板 通长筋双号根
        /// <summary>
        /// Reads each two-way slab's box edges from shuangxiangbanzhizuoxian and works out the main
        /// bars (UnmarkedBottomBar, with AnchorageLength allowances) and a backup set
        /// (UnmarkedNegativeBar, with DeductEndsLengths allowances). It draws five text lines and
        /// adds two rows per slab, without merging.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string shuangxiangtongchangjin(DataGridView dgv)
		{
			string reStr = ""; ;
			if (cad.ConnectCAD(g_setup))
			{
				cad.AddLayer("双向板中间区域标注", 4);//青色
				string[] tcpjs = TextBoxValue(f_setup.UnmarkedBottomBar);   //文本框5、7  大面钢筋直径 
				XBarSpec = tcpjs[0];
				YBarSpec = tcpjs[1];
				string[] tcpjs2 = TextBoxValue(f_setup.UnmarkedNegativeBar);   //文本框6\8  大面钢筋直径备份数据
				string xpj2 = tcpjs2[0];
				string ypj2 = tcpjs2[1];
				ArrayList arrayList = new ArrayList();
				List<double> x_xs = new List<double>();
				List<double> y_zs = new List<double>();

				for (int hebing = 1; hebing < 100; hebing++)  //循环
				{
					// Fewer than two items ends the command with an error, and each list needs at
					// least four values, an even number of them.
					arrayList = cad.shuangxiangbanzhizuoxian(f_setup.SelectableLayers, g_setup.gldydx);  //矩形  ，配筋，开启关掉 根数
					if (arrayList.Count < 2)
					{
						reStr = "返回出错";
						break;
					}
					x_xs = (List<double>)arrayList[0];
					if (x_xs.Count < 4 || x_xs.Count % 2 > 0)  //集合4个点  偶数  //1个框2个数
					{
						reStr = "X方向集合不是正确.";
						break;
					}
					y_zs = (List<double>)arrayList[1];
					if (y_zs.Count < 4 || y_zs.Count % 2 > 0)  //集合 4个点 偶数  1个框2个数
					{
						reStr = "Y方向集合不是正确.";
						break;
					}
					// 将集合第一个和二个点框开. 将集合倒数第二个和最后一个点框开 
					int x_x_Count = x_xs.Count;
					// Widths and heights come out as in the other overload, from the second edge,
					// the second-to-last edge and the outer pairs.
					Width1 = Calc.ceiling(x_xs[1] - x_xs[0], 5);
					Width2 = Calc.ceiling(x_xs[x_x_Count - 2] - x_xs[1], 5);
					Width3 = Calc.ceiling(x_xs[x_x_Count - 1] - x_xs[x_x_Count - 2], 5);

					int y_z_Count = y_zs.Count;
					Height1 = Calc.ceiling(y_zs[1] - y_zs[0], 5);
					Height2 = Calc.ceiling(y_zs[y_z_Count - 2] - y_zs[1], 5);
					Height3 = Calc.ceiling(y_zs[y_z_Count - 1] - y_zs[y_z_Count - 2], 5);
					// 长度+两端端头减少 
					int[] gaopds = AnchorageLength(Width1, Width3, Height1, Height3, XBarSpec, YBarSpec);//0直段1主筋锚固长度  2弯钩
																			  //实际钢筋有效长度
					XUnitWeight = Calc.bjjj(XBarSpec);  //钢筋 间距
					YUnitWeight = Calc.bjjj(YBarSpec);
					XLayingOrigin = LayingRebarOrigin(XBarSpec);        //放置钢筋偏移 
					YLayingOrigin = LayingRebarOrigin(YBarSpec);        //放置钢筋偏移

                    #region 配置文件-端扣减
                    // The hook legs come from the backup X spec and are written only to the backup
                    // row.
                    int[] yjcs = Calc.BothEndsDeduction_Hook(f_setup.EndHookLength, xpj2);
                    int zksd = yjcs[0];  //左端扣长度
                    int ykcd = yjcs[1];  //右端扣长度
                    #endregion

                    // 长度+两端端头减少
                    int[] gaopds2 = DeductEndsLengths(Width1, Width3, Height1, Height3);
                    // Backup spacings and offsets are computed in parallel, so every count below
                    // exists once for each spec set.
                    float xjj2 = Calc.bjjj(xpj2);  //钢筋 间距
                    float yjj2 = Calc.bjjj(ypj2);
                    int xbjqd2 = LayingRebarOrigin(xpj2);        //放置钢筋偏移
                    int ybjqd2 = LayingRebarOrigin(ypj2);        //放置钢筋偏移

					int x2_xs, y2_zs;  //备份数据
					// Both spec sets are counted over the same gaps, or over the middle height for
					// a single box, within the same loop.
					if (y_z_Count > 4)  //如果X方向是双跨
					{
						Quantity1 = 0;   //全部的根数
						x2_xs = 0;  //备份 
						for (int i = 2; i < y_z_Count; i += 2)
						{
							Quantity1 += (int)Math.Round((y_zs[i] - y_zs[i - 1] - XLayingOrigin) / XUnitWeight + 1d + g_setup.gssrsz);
							x2_xs += (int)Math.Round((y_zs[i] - y_zs[i - 1] - xbjqd2) / xjj2 + 1d + g_setup.gssrsz);
						}
					}
					else//X方向是单跨
					{
						Quantity1 = (int)Math.Round((Height2 - XLayingOrigin) / XUnitWeight + 1f + g_setup.gssrsz);  //横反正是下面的筋
						x2_xs = (int)Math.Round((Height2 - xbjqd2) / xjj2 + 1f + g_setup.gssrsz);  //横反正是下面的筋
					}

					if (x_x_Count > 4)  //如果Y方向是双跨
					{
						Quantity2 = 0;   //全部的根数
						y2_zs = 0;  //备份 
						for (int i = 2; i < x_x_Count; i += 2)
						{
							Quantity2 += (int)Math.Round((x_xs[i] - x_xs[i - 1] - YLayingOrigin) / YUnitWeight + 1d + g_setup.gssrsz);
							y2_zs += (int)Math.Round((x_xs[i] - x_xs[i - 1] - ybjqd2) / yjj2 + 1d + g_setup.gssrsz);
						}
					}
					else//Y方向是单跨
					{
						Quantity2 = (int)Math.Round((Width2 - YLayingOrigin) / YUnitWeight + 1f + g_setup.gssrsz);  //横反正是下面的筋
						y2_zs = (int)Math.Round((Width2 - ybjqd2) / yjj2 + 1f + g_setup.gssrsz);  //横反正是下面的筋
					}

                    //要绘制的钢筋总长
					XLength = Calc.ceiling(gaopds[0] + gaopds[1] + Width2, f_setup.BottomBarRounding);
					// Main lengths use the anchorage allowances; xcd_2 and ycd_2 use the deduction
					// allowances with the same middle spans.
					YLength = Calc.ceiling(gaopds[2] + gaopds[3] + Height2, f_setup.BottomBarRounding);  //总长度
					int xcd_2 = Calc.ceiling(gaopds2[0] + gaopds2[1] + Width2, f_setup.BottomBarRounding);
					int ycd_2 = Calc.ceiling(gaopds2[2] + gaopds2[3] + Height2, f_setup.BottomBarRounding);  //总长度

                    #region 添加到配筋表gs2
					// hs0 is the first row with an empty first cell; the main row goes there and
					// the backup row directly after it.
					int hs0 = 0;
					for (int i = 0; i < dgv.RowCount; i++)  //已绘板钢筋数量
					{
						if (Convert.ToString(dgv[0, i].Value) == "")
						{
							hs0 = i;
							break;
						}
					}
					#endregion 添加到配筋表

					#region 查找数量表标记
					int sxurjsxz = 0, xngjbhag = 0;
					for (int i = hs0 - 1; i >= 0; i--)   //倒叙取最大的编号TZ(通长筋)
					{
						if (Convert.ToString(dgv["位置代码", i].Value) == "平法纵向钢筋")
						{
							sxurjsxz = Calc.TextToInt(Convert.ToString(dgv["筋号", i].Value));
							break;
						}
					}
                    // xngjbhag is never changed here, so the number always follows the last
                    // two-way row.
                    bianhao = (Math.Max(sxurjsxz, xngjbhag) + 1) + "TS";  //设置编号
                    #endregion 查找数量表标记

                    #region  绘制4道标注
					// Five texts are stacked with a step of bzzg + 40: the main Y bar, the main X
					// bar, the backup Y bar, the backup X bar, and then the number.
					double[] ps = cad.ClickSelectPoint("开始标注平面图");
					cad.DimensionText("", StringTable.StringLookup.ejmAsiCMZ(15764) + YLength + "@" + Quantity2 + YBarSpec, ps, g_setup.bzzg, 0);  //上X方向
					ps[1] += g_setup.bzzg + 40f;
					cad.DimensionText("", StringTable.StringLookup.ejmAsiCMZ(15778) + XLength + "@" + Quantity1 + XBarSpec, ps, g_setup.bzzg, 0);  //上Y方向-可以小些
					ps[1] += g_setup.bzzg + 40f;
					cad.DimensionText("", StringTable.StringLookup.ejmAsiCMZ(15792) + ycd_2 + StringTable.StringLookup.ejmAsiCMZ(15800) + y2_zs + ypj2, ps, g_setup.bzzg, 0);
					ps[1] += g_setup.bzzg + 40f;
					cad.DimensionText("", StringTable.StringLookup.ejmAsiCMZ(15806) + xcd_2 + StringTable.StringLookup.ejmAsiCMZ(15814) + x2_xs + xpj2, ps, g_setup.bzzg, 0);
					ps[1] += g_setup.bzzg + 40f;
					cad.DimensionText("", bianhao, ps, g_setup.bzzg, 0);
                    #endregion 绘制4道标注

                    #region 添加数量表
                    // The main row gets the number, the layer code, a count of 1 and all six
                    // widths and heights.
                    dgv.Rows.Add();
                    dgv["筋号", hs0].Value = bianhao;//hs0
                    dgv["位置代码", hs0].Value = "平法纵向钢筋";
                    dgv["根数", hs0].Value = 1;
					dgv["B1", hs0].Value = Width1;
					dgv["B2", hs0].Value = Width2;
					dgv["B3", hs0].Value = Width3;
					dgv["H1", hs0].Value = Height1;
					dgv["H2", hs0].Value = Height2;
					dgv["H3", hs0].Value = Height3;
					dgv[dgv.ColumnCount - 1, hs0].Value = false;    // 先是false 


					//备份
					dgv.Rows.Add();
					for (int j = 0; j < dgv.ColumnCount; j++)
					{
						dgv[j, hs0 + 1].Value = dgv[j, hs0].Value;
					}
					dgv["位置代码", hs0 + 1].Value = "平法纵向钢筋";
					if (y_z_Count > 4)
					{
						dgv["X偏差", hs0].Value = Quantity1 + XBarSpec;
						dgv["X偏差", hs0 + 1].Value = x2_xs + xpj2;
					}
					else
					{
						dgv["X偏差", hs0].Value = XBarSpec;
						dgv["X偏差", hs0 + 1].Value = xpj2;
					}

					if (x_x_Count > 4)
					{
						dgv["Y偏差", hs0].Value = Quantity2 + YBarSpec;
						dgv["Y偏差", hs0 + 1].Value = y2_zs + ypj2;
					}
					else
					{
						dgv["Y偏差", hs0].Value = YBarSpec;
						dgv["Y偏差", hs0 + 1].Value = ypj2;
					}

					dgv["第一端伸长", hs0 + 1].Value = zksd;//左右伸长
					dgv["第二端伸长", hs0 + 1].Value = ykcd;//左右伸长
                    #endregion
                }//全部钢筋结束
			}
			cad.SetWindow(1);
			return reStr;
        }
        #endregion
        /// <summary>
        /// 绘制钢筋线
        /// </summary>
        /// <param name="p0">起点坐标</param>
        /// <param name="p1">终点坐标</param>
        /// <param name="zkj">左扣减</param>
        /// <param name="ykj">右扣减</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DrawSteelLine(string bw, bool fzjb, double[] p0, double[] p1, double hd, int zkj, int ykj, int zw, int yw)//绘制钢筋线
        {
            // Builds a four-vertex polyline (x,y pairs): the start hook tip, the start, the end
            // and the end hook tip.
            double[] ps = new double[8];
            int zf = 1;
            // zf flips the hook direction, so bottom and top bars hook to opposite sides.
            if (bw == "下") zf = -1;//方向相反
            // Angles above π are folded to 2π − hd, so a bar along about 350° is treated like one
            // along about 10°.
            if (hd > Math.PI) hd = Math.Abs(hd - 2 * Math.PI);//如果是反方向，取绝对值
            // Below 0.79 (about π/4) the bar is drawn horizontal: p0 (0,0) to p1 (3000,0) with
            // deductions of 50 and hooks of 100 on a bottom bar gives (50,100), (50,0), (2950,0),
            // (2950,100).
            if (hd < 0.79)//横
            {
                ps[0] = p0[0] + zkj; ps[1] = p0[1] - zw * zf; ps[2] = ps[0]; ps[3] = p0[1];
                // Unless the slab is non-orthogonal, the end keeps the start's y, so an orthogonal
                // bar stays level even if the picks were not.
                ps[4] = p1[0] - ykj; ps[5] = fzjb ? p1[1] : ps[3]; ps[6] = ps[4]; ps[7] = ps[5] - yw * zf;
            }
            else//竖
            {
                // Vertical bars shift along y by the deductions, and their hook legs run along x.
                ps[0] = p0[0] + zw * zf; ps[1] = p0[1] + zkj; ps[2] = p0[0]; ps[3] = ps[1];
                ps[4] = fzjb ? p1[0] : ps[2]; ps[5] = p1[1] - ykj; ps[6] = ps[4] + yw * zf; ps[7] = ps[5];
            }
            // The polyline uses the width g_setup.hxxk and an empty layer name.
            cad.DrawPolyLine("", ps, g_setup.hxxk, -1, -1);
        }


        #region --------------双向板

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DrawLine_X(string layerName, double[] pt, int cd, string cd_gs, string xpj, string id)
        {
            // Draws a horizontal bar of length cd with 200-unit legs turned down at both ends,
            // starting at pt.
            double[] ps = new double[8];
            ps[2] = pt[0];
            ps[3] = pt[1];
            ps[4] = ps[2] + cd;
            ps[5] = ps[3];
            ps[0] = ps[2];
            ps[1] = ps[3] - 200;
            ps[6] = ps[4];
            ps[7] = ps[5] - 200;
            cad.DrawPolyLine(layerName, ps, g_setup.hxxk, -1, -1);
            // pt is the caller's array and is moved here, to 100 right of the bar's midpoint and
            // 100 above it; the three labels then step up by bzzg each.
            pt[0] = (ps[2] + ps[4]) / 2 + 100;
            pt[1] += 100;
            cad.DimensionText("该图纸位置正理", xpj, pt, g_setup.bzzg, 0);
            pt[1] += g_setup.bzzg;
            cad.DimensionText("底筋加长", cd_gs, pt, g_setup.bzzg, 0);
            pt[1] += g_setup.bzzg;
            cad.DimensionText("标号", id, pt, g_setup.bzzg, 0);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DrawLine_Y(string layerName, double[] pt, int cd, string cd_gs, string ypj)
        {
            // Draws a vertical bar of length cd upward from pt, with 200-unit legs turned right at
            // both ends.
            double[] ps = new double[8];
            ps[2] = pt[0];
            ps[3] = pt[1];
            ps[4] = ps[2];
            ps[5] = ps[3] + cd;
            ps[0] = ps[2] + 200;
            ps[1] = ps[3];
            ps[6] = ps[4] + 200;
            ps[7] = ps[5];
            cad.DrawPolyLine(layerName, ps, g_setup.hxxk, -1, -1);
            // The two labels are rotated by 1.571 (vertical), start 100 left of the bar at its
            // midpoint plus 100, and step left by bzzg; pt is changed in place.
            pt[0] -= 100;
            pt[1] = (ps[3] + ps[5]) / 2 + 100;
            cad.DimensionText("开始标注平面图", ypj, pt, g_setup.bzzg, 1.571f);
            pt[0] -= g_setup.bzzg;
            cad.DimensionText("面筋加长", cd_gs, pt, g_setup.bzzg, 1.571f);
        }

        #endregion
    }
}
