/*
 * Computes bottom reinforcement for rectangular floor slabs picked in a CAD drawing and records it
 * in a schedule grid. It also offers two small picks: a layer-name prompt and a scale taken from
 * two clicked points. PickRectangleFloor handles one slab per pass of its loop. Each pass gets
 * edge and axis coordinates from dimension data or mouse clicks, turns them into overhang and span
 * sizes, and derives bar counts and lengths. It then reuses the number of a matching schedule row
 * or assigns the next free one, labels the drawing and adds a row. All drawing goes through one
 * shared cad object, which every public method connects before use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Publics;
using System.Windows.Forms;

namespace Floor
{
    /// <summary>
    /// Each pick's results are left in shared fields (Width1..Width4, Height1..Height4,
    /// Quantity1/2, XLength/YLength, bianhao), and PickRectangleFloor overwrites them on every
    /// pass.
    /// </summary>
    public class FloorRebarPicker : RebarSchedule
    {
        /// <summary>
        /// Created once in the constructor and reused by every method; each public method calls
        /// ConnectCAD before issuing drawing commands.
        /// </summary>
        private Publics.Acad cad;
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FloorRebarPicker()
        {
            cad = new Acad();
        }

        /// <summary>
        /// 点选图中的矩形板
        /// </summary>
        /// <param name="dgv">配筋表</param>
        /// <param name="dgv2">集中配筋表</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string PickRectangleFloor(DataGridView dgv, DataGridView dgv2, String blx)
        {
            // Holds the message for a data error that stopped the loop. If the loop ends normally,
            // or the user simply stops picking, it stays "". A blx value of 悬挑板 switches on the
            // cantilever steps throughout.
            String error = "";
            // If the connection fails, the loop is skipped and the method only resets the window
            // and returns "".
            if (cad.ConnectCAD(g_setup))
            {
                cad.AddLayer("结施-板钢筋", 6);
                // xy holds the default X and Y bar specs, used whenever a pick returns no spec of
                // its own.
                String[] xy = TextBoxValue(f_setup.UnmarkedBottomBar);
                XBarSpec = xy[0];
                YBarSpec = xy[1];

                String[] t = { "结施-板钢筋标注X", "结施-板钢筋标注Y" };
                String[] layerName = { "结施-尺寸标注", "结施-板" };

                ArrayList al = new ArrayList();
                List<double> gjz1 = new List<double>();
                List<double> gjz2 = new List<double>();
                double[] pt0;
                // Up to 99 slabs per call. Every break below leaves the whole loop, not just the
                // current slab.
                for (int jz = 1; jz < 100; jz++)
                {
                    // The lists are cleared each pass so coordinates from the previous slab never
                    // carry over.
                    al.Clear();
                    gjz1.Clear();
                    gjz2.Clear();

                    // When specs are not placed from the configuration and lengths are measured by
                    // clicking, both specs are first picked from the drawing. An empty result
                    // means the user stopped, which ends the loop.
                    if ((f_setup.PlaceByConfigFlag == false) && f_setup.MeasureLengthFlag == true)
                    {
                        XBarSpec = cad.PickFloorReinforcingBars(t[0], xy[0], f_setup.has_zdybh);
                        if (XBarSpec == "")
                        {
                            break;
                        }
                        // One pick can return both specs as "X,Y". Only without a comma is the Y
                        // spec picked separately.
                        if (XBarSpec.Contains(","))
                        {
                            String[] str_arr = XBarSpec.Split(',');
                            XBarSpec = str_arr[0];
                            YBarSpec = str_arr[1];
                        }
                        else
                            YBarSpec = cad.PickFloorReinforcingBars(t[1], xy[1], f_setup.has_zdybh);
                        if (YBarSpec == "")
                            break;
                    }

                    if (f_setup.MeasureLengthFlag == false)//标注轴线输入
                    {
                        // PickFloorData must return exactly four items: X coordinate list, Y
                        // coordinate list, X spec and Y spec. A count of 0 is a normal stop; any
                        // other count other than 4 is reported as an error.
                        al = cad.PickFloorData(f_setup.SelectableLayers, xy[0], f_setup.has_zdybh, g_setup.gldydx, f_setup.DeleteDimensionsFlag);
                        if (al.Count == 0)
                            break;
                        if (al.Count != 4)
                        {
                            error = "输入的轴号轴距有误！请检查图纸轴号是否标注完整或修改命令栏轴距标注类别！";
                            break;
                        }
                        gjz1 = (List<double>)al[0];
                        // Coordinates come in pairs, so an empty or odd-length list cannot be
                        // split into spans and stops the loop with an error.
                        if (gjz1.Count == 0 || gjz1.Count % 2 > 0)
                        {
                            error = "输入的X方向轴号轴距有误！跨距不能为0或其他奇数";
                            break;
                        }
                        gjz2 = (List<double>)al[1];
                        if (gjz2.Count == 0 || gjz2.Count % 2 > 0)
                        {
                            error = "输入的Y方向轴号轴距有误！跨距不能为0或其他奇数";
                            break;
                        }
                        // An empty spec from the drawing falls back to the default from xy.
                        XBarSpec = (string)al[2] == "" ? xy[0] : (string)al[2];
                        YBarSpec = (string)al[3] == "" ? xy[1] : (string)al[3];
                    }
                    else//鼠标点击输入
                    {
                        // List[0] is reserved for the number of Y points, filled in after
                        // clicking. X coordinates follow it, then Y coordinates.
                        List<double> List = new List<double>();
                        List.Add(0);
                        int x = 1;
                        pt0 = new double[3];
                        // Each direction takes at most 4 points, or 20 when four-point measuring
                        // is off.
                        int p = 4;
                        if (f_setup.MeasureLengthFourPointsFlag == false)
                            p = 20;

                        // Pass 0 records the X coordinate of each click and pass 1 the Y
                        // coordinate. Each later click uses the previous point as its base.
                        for (int i = 0; i < 2; i++)
                        {
                            pt0 = cad.ClickSelectPoint(layerName[i] + "：请点击标注起始定位点");
                            List.Add(pt0[i]);
                            //输入起始点
                            for (int j = 1; j < p; j++)
                            {
                                // Any exception from a click ends that direction early, keeping
                                // the points already taken.
                                try
                                {
                                    pt0 = cad.ClickSelectPoint(pt0, layerName[i] + ":请点击标注点" + (j + 1));
                                    List.Add(pt0[i]);
                                    x = j + 1;
                                }
                                catch
                                {
                                    break;
                                }
                            }
                        }
                        // x is the point count of the last direction clicked, used below to split
                        // List.
                        List[0] = (double)x;
                        int num = List.Count;
                        if (num == 1)
                        {
                            MessageBox.Show("尼玛找BUG呢，别装死，没选数据！");
                            break;
                        }
                        // Both the total point count and the Y count must be even, so the X count
                        // is even too. Otherwise nothing is computed for this slab.
                        if ((num - 1) % 2 > 0 || List[0] % 2 > 0)//输入的点数为偶数
                        {
                            MessageBox.Show("尼玛找BUG呢，是不是漏点啦~点数不是偶数，要对称才能计算啦");
                            break;
                        }
                        // With 4 X and 4 Y clicks, List has 9 entries and List[0] is 4. Indices
                        // 1–4 go to gjz1 and 5–8 to gjz2.
                        for (int i = 1; i < List.Count - List[0]; i++)
                        {
                            gjz1.Add(List[i]);
                        }
                        for (int i = gjz1.Count + 1; i < List.Count; i++)
                        {
                            gjz2.Add(List[i]);
                        }
                    }

                    // Two coordinates are one span with no overhangs: each end is taken twice,
                    // so the rule below gives 0, the span, 0.
                    if (gjz1.Count == 2) gjz1.InsertRange(1, new[] { gjz1[0], gjz1[1] });
                    // After this, each list has at least four entries, which the index arithmetic
                    // below relies on.
                    if (gjz2.Count == 2) gjz2.InsertRange(1, new[] { gjz2[0], gjz2[1] });
                    // The coordinates are read as outer edge, first inner point, ..., last inner
                    // point, outer edge. For example, 0, 200, 6200, 6400 with XRatio 1 gives
                    // Width1 from 200, Width2 from 6000 and Width3 from 200, each passed through
                    // Calc.ceiling with 5.
                    int tempx = gjz1.Count;
                    Width1 = Calc.ceiling((gjz1[1] - gjz1[0]) * f_setup.XRatio, 5);
                    Width2 = Calc.ceiling((gjz1[tempx - 2] - gjz1[1]) * f_setup.XRatio, 5);
                    Width3 = Calc.ceiling((gjz1[tempx - 1] - gjz1[tempx - 2]) * f_setup.XRatio, 5);

                    int tempy = gjz2.Count;
                    Height1 = Calc.ceiling((gjz2[1] - gjz2[0]) * f_setup.YRatio, 5);
                    Height2 = Calc.ceiling((gjz2[tempy - 2] - gjz2[1]) * f_setup.YRatio, 5);
                    Height3 = Calc.ceiling((gjz2[tempy - 1] - gjz2[tempy - 2]) * f_setup.YRatio, 5);

                    // For a cantilever, two more click pairs measure the overhang. The X clicks
                    // give Width4 and the Y clicks give Height4, scaled and passed through
                    // Calc.ceiling like the other sizes.
                    if (blx == "悬挑板")
                    {
                        double[] pt1 = new double[2];
                        double[] pt2 = new double[2];
                        pt1 = cad.ClickSelectPoint("请点击悬挑出挑长度尺寸起点（X方向）");
                        pt2 = cad.ClickSelectPoint(pt1, "请点击悬挑出挑长度尺寸终点（进入外轮廓最外一道尺寸）");
                        Width4 = Calc.ceiling((pt2[0] - pt1[0]) * f_setup.XRatio, 5);

                        pt1 = cad.ClickSelectPoint("请点击悬挑出挑长度尺寸起点（Y方向）");
                        pt2 = cad.ClickSelectPoint(pt1, "请点击悬挑出挑长度尺寸终点（进入外轮廓最外一道尺寸）");
                        Height4 = Calc.ceiling((pt2[1] - pt1[1]) * f_setup.YRatio, 5);
                    }
                    // Anchorage lengths come back in order X start, X end, Y start, Y end and are
                    // added to the spans to get the bar lengths below.
                    int[] anchorage_length = AnchorageLength(Width1, Width3, Height1, Height3, XBarSpec, YBarSpec);
                    XUnitWeight = Calc.bjjj(XBarSpec);
                    YUnitWeight = Calc.bjjj(YBarSpec);
                    XLayingOrigin = LayingRebarOrigin(XBarSpec);
                    YLayingOrigin = LayingRebarOrigin(YBarSpec);
                    // X bars are spread along Y, so Quantity1 counts along gjz2. With more than
                    // four coordinates, each pair (1,2), (3,4), ... is a separate span, and its
                    // counts are added.
                    if (tempy > 4)
                    {
                        Quantity1 = 0;
                        for (int i = 2; i < tempy; i += 2)
                        {
                            Quantity1 += (int)Math.Round((((gjz2[i] - gjz2[i - 1]) * f_setup.YRatio - XLayingOrigin) / XUnitWeight + 1 + g_setup.gssrsz));
                        }
                    }
                    else
                    {
                        // Count = round((length − laying origin) / Calc.bjjj value + 1 + gssrsz).
                        // For example, Height2 3000, origin 100, divisor 200 and gssrsz 0 give
                        // 15.5, which Math.Round (to even) turns into 16.
                        Quantity1 = (int)Math.Round((Height2 - XLayingOrigin) / XUnitWeight + 1 + g_setup.gssrsz);
                    }

                    // Y bars are spread along X, so Quantity2 counts along gjz1 in the same way.
                    if (tempx > 4)
                    {
                        Quantity2 = 0;
                        for (int i = 2; i < tempx; i += 2)
                        {
                            Quantity2 += (int)Math.Round((((gjz1[i] - gjz1[i - 1]) * f_setup.XRatio - YLayingOrigin) / YUnitWeight + 1 + g_setup.gssrsz));
                        }
                    }
                    else
                    {
                        Quantity2 = (int)Math.Round((Width2 - YLayingOrigin) / YUnitWeight + 1 + g_setup.gssrsz);
                    }
                    
                    //计算长度
                    XLength = Calc.ceiling((anchorage_length[0] + anchorage_length[1] + Width2), f_setup.BottomBarRounding);
                    YLength = Calc.ceiling((anchorage_length[2] + anchorage_length[3] + Height2), f_setup.BottomBarRounding);
                    // bzx and bzy are the cantilever bar lengths over Width4/Height4. They stay 0
                    // for other slab types.
                    int bzx = 0, bzy = 0;
                    if (blx == "悬挑板")
                    {
                        bzx = Calc.ceiling((anchorage_length[0] + anchorage_length[1] + Width4), f_setup.BottomBarRounding);
                        bzy = Calc.ceiling((anchorage_length[2] + anchorage_length[3] + Height4), f_setup.BottomBarRounding);
                    }

                    //计算编号
                    int MaxRow1 = 0;
                    int MaxRow2 = 0;
                    // MaxRow1 becomes the first row whose first cell is empty, which is where a
                    // new slab row is written. It stays 0 if no such row exists.
                    for (int i = 0; i < dgv.RowCount; i++)
                    {
                        if (dgv[0, i].Value == null || string.IsNullOrWhiteSpace(dgv[0, i].Value.ToString()))
                        {
                            MaxRow1 = i;
                            break;
                        }
                    }
                    // MaxRow2 equal to MaxRow1 means "no match". The search below sets it to a
                    // smaller index only when it finds an identical slab.
                    MaxRow2 = MaxRow1;
                    // A row matches when it is a 板编号 row with the same spec texts and the same
                    // recomputed X and Y bar lengths. The spec texts carry the count prefix for
                    // multi-span slabs. The stored B/H cells must parse as integers, otherwise
                    // int.Parse throws.
                    if (f_setup.MergeIdenticalFlag == true)//考虑现有编号
                    {
                        for (int i = 0; i < MaxRow1; i++)
                        {
                            if (dgv["筋号", i].Value + "" == "")
                            {
                                continue;
                            }
                            else
                            {
                                string gss1 = "";
                                string gss2 = "";
                                if (tempy > 4)
                                    gss1 = Quantity1 + XBarSpec;
                                else
                                    gss1 = XBarSpec;
                                if (tempx > 4)
                                    gss2 = Quantity2 + YBarSpec;
                                else
                                    gss2 = YBarSpec;
                                if (dgv["位置代码", i].Value + "" == "板编号" && dgv["X偏差", i].Value + "" == gss1 && dgv["Y偏差", i].Value + "" == gss2)//判断板截面类型、X间距、Y间距是否相同
                                {
                                    int[] AL = AnchorageLength(int.Parse(dgv["B1", i].Value + ""), int.Parse(dgv["B3", i].Value + ""), int.Parse(dgv["H1", i].Value + ""), int.Parse(dgv["H3", i].Value + ""), dgv["X偏差", i].Value + "", dgv["Y偏差", i].Value + "");

                                    int al1 = Calc.ceiling((AL[0] + AL[1] + int.Parse(dgv["B2", i].Value + "")), f_setup.BottomBarRounding);
                                    int ah = Calc.ceiling((AL[2] + AL[3] + int.Parse(dgv["H2", i].Value + "")), f_setup.BottomBarRounding);
                                    if (al1 == XLength && ah == YLength)//判断总配筋长度A、总配筋高度是否相同
                                    {
                                        // A non-cantilever slab matches only a row with no stored
                                        // B4, since a filled B4 marks a cantilever row.
                                        if (blx != "悬挑板" && (dgv["B4", i].Value + "") == "")//为非悬挑板，且悬挑板的一些参数为空，则相当于是标号为‘空’
                                        {
                                            MaxRow2 = i;
                                            break;
                                        }
                                        else if ((dgv["B4", i].Value + "") != "" && (dgv["H4", i].Value + "") != "")//为悬挑板，且悬挑板的参数不能为空
                                        {
                                            string b = dgv["B4", i].Value + "";
                                            string h = dgv["H4", i].Value + "";
                                            if (b != "" && h != "")
                                            {
                                                // Stored cantilever overhangs are combined with the
                                                // current slab's anchorage lengths and compared with
                                                // bzx/bzy.
                                                int albz = Calc.ceiling((anchorage_length[0] + anchorage_length[1] + int.Parse(b)), f_setup.BottomBarRounding);
                                                int ahbz = Calc.ceiling((anchorage_length[2] + anchorage_length[3] + int.Parse(h)), f_setup.BottomBarRounding);
                                                if (bzx == albz && bzy == ahbz)
                                                {
                                                    MaxRow2 = i;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // When a match is found, its number is reused and the quantity in its 根数 cell
                    // is raised by one instead of adding a row.
                    if (MaxRow2 < MaxRow1)//表㧯历后判断是否有相同板出现若有则编号为数据清单里的编号
                    {
                        bianhao = dgv[0, MaxRow2].Value + "";
                        dgv["根数", MaxRow2].Value = int.Parse(dgv["根数", MaxRow2].Value + "") + 1;
                    }
                    else
                    {
                        // Otherwise the new number is one more than the larger of the last slab
                        // number in dgv and the last XB number in dgv2. For example, 3 and 5 give
                        // "6#".
                        int max_bh1 = 0;
                        int max_bh2 = 0;
                        for (int i = MaxRow1 - 1; i >= 0; i--)//倒数第一个XB1编号累加
                        {
                            if (dgv["位置代码", i].Value + "" == "板编号")
                            {
                                max_bh1 = Calc.TextToInt(dgv["筋号", i].Value + "");
                                break;
                            }
                        }
                        // The scan starts at the second-to-last row of dgv2 and walks backwards to
                        // the first XB row.
                        for (int i = dgv2.RowCount - 2; i >= 0; i--)//倒数第一个XB编号累加
                        {
                            if (dgv2["钢筋层位", i].Value + "" == "XB")
                            {
                                max_bh2 = Calc.TextToInt(dgv2["钢筋编号", i].Value + "");
                                break;
                            }
                        }
                        bianhao = Math.Max(max_bh1, max_bh2) + 1 + "#";
                    }
                    if (blx != "悬挑板")
                    {
                        // Without bar lines, three texts are stacked upward from one clicked
                        // point, bzzg apart: the Y length/count/spec, then the X one, then the
                        // slab number.
                        if (f_setup.DrawBottomLinesFlag == false)
                        {
                            //////输入板编号位置

                            pt0 = cad.ClickSelectPoint("请输入板编号位置");

                            cad.DimensionText("结施-尺寸标注", YLength + "/" + Quantity2 + YBarSpec, pt0, g_setup.bzzg, 0);

                            pt0[1] += g_setup.bzzg;
                            cad.DimensionText("结施-尺寸标注", XLength + "/" + Quantity1 + XBarSpec, pt0, g_setup.bzzg, 0);
                            pt0[1] += g_setup.bzzg;
                            cad.DimensionText("结施-尺寸标注", bianhao, pt0, g_setup.bzzg, 0);
                        }
                        else
                        {
                            // Bar lines are placed from the drawing coordinates: the X bar starts
                            // at the first inner X point less its start anchorage and sits just
                            // below midway between the first two Y points. The Y bar is placed the
                            // same way, turned.
                            pt0 = new double[3];
                            pt0[0] = gjz1[1] - anchorage_length[0];
                            pt0[1] = (gjz2[1] + gjz2[2]) / 2 - g_setup.bzzg;
                            // The length is divided by XRatio so the line is drawn in drawing
                            // units. DrawLine_X moves pt0, so both of its coordinates are reset
                            // before the Y bar.
                            DrawLine_X(layerName[0], pt0, Calc.ceiling(XLength / f_setup.XRatio, 5), XLength + "/" + Quantity1, XBarSpec, bianhao);

                            pt0[0] = (gjz1[1] + gjz1[2]) / 2 - g_setup.bzzg;
                            pt0[1] = gjz2[1] - anchorage_length[2];
                            DrawLine_Y(layerName[0], pt0, Calc.ceiling(YLength / f_setup.YRatio, 5), YLength + "/" + Quantity2, YBarSpec);
                        }
                    }
                    // The cantilever count over Height4 (or Width4) gets the full length and the
                    // rest of the bars get the cantilever length. This gives five labels, stacked
                    // upward on the dimension layer.
                    if (blx == "悬挑板")
                    {
                        //////悬挑板输入编号位置

                        int hgs1 = (int)Math.Round((Height4 - XLayingOrigin) / XUnitWeight + 1 + g_setup.gssrsz);
                        int wgs1 = Quantity1 - hgs1;
                        int hgs2 = (int)Math.Round((Width4 - YLayingOrigin) / YUnitWeight + 1 + g_setup.gssrsz);
                        int wgs2 = Quantity2 - hgs2;

                        pt0 = cad.ClickSelectPoint("请输入板编号位置");
                        string[] bianhaos = new string[5];
                        bianhaos[0] = bzy + "/" + wgs2 + YBarSpec;
                        bianhaos[1] = YLength + "/" + hgs2 + YBarSpec;
                        bianhaos[2] = bzx + "/" + wgs1 + XBarSpec;
                        bianhaos[3] = XLength + "/" + hgs1 + XBarSpec;
                        bianhaos[4] = bianhao;
                        for (int i = 0; i < 5; i++)
                        {
                            cad.DimensionText(layerName[0], bianhaos[i], pt0, g_setup.bzzg, 0);
                            pt0[1] += g_setup.bzzg;
                        }
                    }

                    // For a matched slab the row was already updated above, so nothing is added
                    // here.
                    if (MaxRow2 < MaxRow1)//若数据表循环后有相同板的存在，则到此结束方法，不进入dgv数据清单统计出错
                    {
                    }
                    else
                    {
                        // Rows.Add appends at the end, while the values go to row MaxRow1.
                        dgv.Rows.Add();
                        dgv["筋号", MaxRow1].Value = bianhao; //编号
                        dgv["位置代码", MaxRow1].Value = "板编号"; //区域
                        dgv["根数", MaxRow1].Value = 1; //数量
                        dgv["B1", MaxRow1].Value = Width1; //左外伸
                        dgv["B2", MaxRow1].Value = Width2; //轴距
                        dgv["B3", MaxRow1].Value = Width3; //右外伸
                        dgv["H1", MaxRow1].Value = Height1; //左外伸
                        dgv["H2", MaxRow1].Value = Height2; //轴距
                        dgv["H3", MaxRow1].Value = Height3; //右外伸
                        if (tempy > 4)
                            dgv["X偏差", MaxRow1].Value = Quantity1 + XBarSpec; //x钢筋配筋
                        else
                            dgv["X偏差", MaxRow1].Value = XBarSpec; //x钢筋配筋
                        if (tempx > 4)
                            dgv["Y偏差", MaxRow1].Value = Quantity2 + YBarSpec; //y钢筋配筋
                        else
                            dgv["Y偏差", MaxRow1].Value = YBarSpec; //y钢筋配筋
                        if (blx == "悬挑板")//悬挑板对外伸尺寸调整b悬挑H悬挑
                        {
                            dgv["B4", MaxRow1].Value = Width4; //悬挑b
                            dgv["H4", MaxRow1].Value = Height4; //悬挑h
                        }
                        // The last column is always set to false for a new slab row.
                        dgv[dgv.ColumnCount - 1, MaxRow1].Value = false;//标志
                    }
                }
            }
            // Runs even when the connection failed, before the error text is returned.
            cad.SetWindow(1);
            return error;

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public String PickGirderLineLayerName(string original)
        {
            // Any failure, including an exception, leaves the result as "". Several picked layers
            // are joined with commas.
            string result = "";
            try
            {
                if (cad.ConnectCAD())
                {
                    String[] layerNames = cad.GetLayerName("点击钢筋标注线的图层名：", original);//第一个参数是提示信息，第二个参数是默认图层名称，可把当前已经保存设置的图层名传入即可
                    cad.SetWindow(1);
                    if (layerNames.Length > 0)
                    {

                        result = string.Join(",", layerNames);
                    }
                }
            }
            catch
            {
            }
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public float bilishiqu()
        {
            // The scale defaults to 1 when CAD is not connected or anything throws.
            float scbl = 1;
            if (cad.ConnectCAD())
            {
                try
                {
                    double[] pt1 = new double[3]; //图中两点
                    double[] pt2 = new double[3];
                    double[] pt3 = new double[3];
                    float jcz = 0;//实际长度绝对值
                    float gjz1 = 0, gjz2 = 0;

                    // The first click is free; the second uses the first point as its base. After
                    // each click a text is read as that point's value, and a reading of 0 is
                    // prompted for again until it gives a non-zero number.
                    for (int i = 0; i < 2; i++)
                    {
                        if (i == 0)
                            pt1 = cad.ClickSelectPoint("请点击第" + (i + 1) + "点：");
                        else
                            pt1 = cad.ClickSelectPoint(pt3, "请点击第" + (i + 1) + "点：");

                        String text_str = cad.PickText("请输入第" + (i + 1) + "点处轴网：", 7);
                        while (Calc.TextToNum(text_str) == 0)
                        {
                            text_str = cad.PromptInputString("请输入文本测量值", "");
                        }
                        if (i == 0)
                        {
                            pt3 = pt1;
                            gjz1 = Calc.TextToNum(text_str);
                        }
                        else
                        {
                            pt2 = pt1;
                            gjz2 = Calc.TextToNum(text_str);

                        }
                    }
                    //计算相似比基准
                    double cx = 0, cy = 0, cmax = 0;
                    // Only the larger of the X and Y separations is used, so both branches of the
                    // if below give the same value.
                    cx = Math.Abs(pt3[0] - pt2[0]);
                    cy = Math.Abs(pt3[1] - pt2[1]);
                    cmax = Math.Max(cx, cy);
                    // The text values are taken as metres and converted to millimetres. For
                    // example, values 3.0 and 3.5 give jcz 500. With cmax 1000, the result is
                    // √(500² + 1000²) / 1000 ≈ 1.118.
                    jcz = Math.Abs(gjz1 - gjz2) * 1000;//标高单位为米，1000换算为毫米
                    if (cx > cy)
                        scbl = (float)Math.Round(Math.Sqrt(jcz * jcz + cmax * cmax) / cmax, 3);
                    else
                        scbl = (float)Math.Round(Math.Sqrt(jcz * jcz + cmax * cmax) / cmax, 3);
                }
                catch
                {
                }
            }
            return scbl;
        }

        /// <summary>
        /// 绘制X方向钢筋线
        /// </summary>
        /// <param name="layerName"></param>
        /// <param name="pt"></param>
        /// <param name="cd"></param>
        /// <param name="cd_gs"></param>
        /// <param name="xpj"></param>
        /// <param name="id"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DrawLine_X(String layerName, double[] pt, int cd, string cd_gs, string xpj, string id)
        {
            // The four vertices are (x+100, y+100), (x, y), (x+cd, y) and (x+cd−100, y+100): a
            // straight bar with both ends turned up by 100.
            double[] ptt = new double[8];
            ptt[2] = pt[0];
            ptt[3] = pt[1];

            ptt[4] = ptt[2] + cd;
            ptt[5] = ptt[3];

            ptt[0] = ptt[2] + 100;
            ptt[1] = ptt[3] + 100;

            ptt[6] = ptt[4] - 100;
            ptt[7] = ptt[5] + 100;
            cad.DrawPolyLine(layerName, ptt, g_setup.hxxk);
            // The texts are centred on the bar and stacked upward from 100 above it: spec, then
            // length/count, then number. The caller's pt array is changed in place.
            pt[0] = (ptt[2] + ptt[4] - g_setup.bzzg) / 2;
            pt[1] += 100;
            cad.DimensionText("结施-尺寸标注", xpj, pt, g_setup.bzzg, 0);
            pt[1] += g_setup.bzzg;
            cad.DimensionText("结施-尺寸标注", cd_gs, pt, g_setup.bzzg, 0);
            pt[1] += g_setup.bzzg;
            cad.DimensionText("结施-尺寸标注", id, pt, g_setup.bzzg, 0);
        }

        /// <summary>
        /// 绘制Y方向钢筋线
        /// </summary>
        /// <param name="layerName"></param>
        /// <param name="pt"></param>
        /// <param name="cd"></param>
        /// <param name="cd_gs"></param>
        /// <param name="ypj"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DrawLine_Y(String layerName, double[] pt, int cd, string cd_gs, string ypj)
        {
            // The vertices are (x−100, y+100), (x, y), (x, y+cd) and (x−100, y+cd−100): a vertical
            // bar with both ends turned left by 100.
            double[] ptt = new double[8];
            ptt[2] = pt[0];
            ptt[3] = pt[1];

            ptt[4] = ptt[2];
            ptt[5] = ptt[3] + cd;

            ptt[0] = ptt[2] - 100;//X坐标在Y坐标以右
            ptt[1] = ptt[3] + 100;

            ptt[6] = ptt[4] - 100;
            ptt[7] = ptt[5] - 100;
            cad.DrawPolyLine(layerName, ptt, g_setup.hxxk);

            // The two texts are rotated by 1.571 rad, about 90°, and stacked leftward from 100
            // left of the bar, centred on its length. No slab number is written here, and pt is
            // changed in place.
            pt[0] -= 100;
            pt[1] = (ptt[3] + ptt[5] - g_setup.bzzg) / 2;
            cad.DimensionText("结施-尺寸标注", ypj, pt, g_setup.bzzg, 1.571f);
            pt[0] -= g_setup.bzzg;
            cad.DimensionText("结施-尺寸标注", cd_gs, pt, g_setup.bzzg, 1.571f);
        }
    }
}
