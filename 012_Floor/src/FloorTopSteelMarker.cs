/*
 * Lets the user pick slab top (negative) reinforcement in a CAD drawing, works out each bar's
 * length and count, draws the bar with its labels, and writes or merges one schedule row per pick
 * into a DataGridView. PickFloorTopSteel reads support geometry from the drawing and derives the
 * length through fanhuichangdu. PickFloorTopSteel_lqfjcd measures the span directly. Both public
 * methods set the shared Length, BarSpec, SequenceNo1 and SequenceNo2 before calling
 * fanhuibianhao, which compares existing grid rows against those values to choose the row and the
 * mark number. Each method repeats until the user cancels a prompt, and always ends by calling
 * cad.SetWindow(1).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Floor
{
    public partial class FloorTopSteelMarker : RebarSchedule
    {
        /// <summary>
        /// CAD helper created once per marker. Each public method connects it through ConnectCAD
        /// before using it.
        /// </summary>
        private Publics.Acad cad;

        public FloorTopSteelMarker()
        {
            cad = new Publics.Acad();
        }

        /// <summary>
        /// Gives the bar length for case code wz. For code 22 it is zzkd less the cover at both
        /// ends, unrounded: zzkd 3000 and dbkj 50 give 2900. Every other code starts from the two
        /// extracted segment lengths in result_arr, adds a part of the support width that depends
        /// on the marking option, then rounds. PickFloorTopSteel passes al[3] as wz and the span
        /// width jdkd as zzkd.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int fanhuichangdu(int wz, List<double> l_xy, int[] result_arr, int zzkd, int zzkd1, int dbkj)
        {
            int changdu = 0;
            if (wz == 11)
            {
                //纵向支座边布筋
                changdu = result_arr[0] + result_arr[1];
                // The 到支座边 mode adds the whole width. Otherwise the width less the averaged end
                // support zzkd1 is added, but only for a span over 500 with four coordinates: zzkd
                // 6000 and zzkd1 200 add 5800.
                if (f_setup.MiddleSupportMarking == FloorSetup.负筋标注选项.到支座边)
                {

                    changdu += zzkd;
                }
                else if (zzkd > 500 && l_xy.Count == 4)
                    changdu += (zzkd - zzkd1);//主梁长度-支座长度
            }
            else if (wz == 22)
            {
                changdu = zzkd - dbkj * 2;

            }
            else
            {
                //横向支座边布筋
                changdu = result_arr[0] + result_arr[1];
                // These edge options form one else-if chain. 钢筋长度扣保护层 applies only when zzkd1 is
                // 0, and 钢筋长度 only when it is positive. Any other combination leaves the sum of
                // the two segments unchanged.
                if (f_setup.EdgeSupportMarking == FloorSetup.负筋标注选项.到支座边)
                {
                    changdu += zzkd - dbkj;

                }
                else if (f_setup.EdgeSupportMarking == FloorSetup.负筋标注选项.到支座中)
                {
                    // Worked case: zzkd 600, zzkd1 200 and dbkj 50 add 600 − 50 − 100 = 450. With
                    // zzkd1 0 the same input adds 300 − 50 = 250.
                    if (zzkd1 > 0)
                        changdu += zzkd - dbkj - zzkd1 / 2;
                    else
                        changdu += zzkd / 2 - dbkj;
                }
                else if (zzkd1 == 0 && f_setup.EdgeSupportMarking == FloorSetup.负筋标注选项.钢筋长度扣保护层)
                {
                    //柱或墙
                    changdu -= dbkj;
                }
                else if (zzkd1 > 0 && f_setup.EdgeSupportMarking == FloorSetup.负筋标注选项.钢筋长度)
                {
                    changdu += zzkd - dbkj - zzkd1 / 2;
                }
            }
            // Every code except 22 gets a third of the rounding step added before Calc.ceiling
            // with that step. The rounded value becomes Length, which later drives both the marks
            // and the merge matching.
            if (wz != 22)
                changdu = Calc.ceiling(changdu + f_setup.NegativeLengthRounding / 3, f_setup.NegativeLengthRounding);
            return changdu;
        }
        /// <summary>
        /// 返回列表中应该插入的行
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int[] fanhuibianhao(DataGridView dgv, string fx)
        {
            // Returns {insert row, mark number, merge flag}. It reads Length, BarSpec, SequenceNo1
            // and SequenceNo2, so callers must set those first. The insert row is the first row
            // whose first cell is null or blank, which is the row the callers fill after Rows.Add.
            int[] arr = new int[3];
            int i = 0;
            for (; i < dgv.RowCount; i++)
            {
                if (dgv[0, i].Value == null || string.IsNullOrWhiteSpace(dgv[0, i].Value.ToString()))
                {
                    arr[0] = i;
                    break;
                }
            }
            string tm = "";
            // When merging is enabled, the method looks for an existing row of the kind fx ("左上"
            // or "负跨") with the same length, bar spec and both thicknesses. The first match
            // becomes the row to extend.
            if (f_setup.MergeIdenticalFlag)
            {
                for (i = 0; i < arr[0]; i++)
                {
                    // Rows with no mark or no direction are skipped so the ToString calls below
                    // have values to read.
                    if (dgv[边号, i].Value == null || dgv[方向, i].Value.ToString() == "")
                        continue;
                    // Length is compared as text with the 角部 cell, and the 配筋 text is passed
                    // through Calc.bjpj before it is compared with BarSpec.
                    if (dgv[方向, i].Value.ToString() == fx && dgv[角部, i].Value.ToString() == Length + "" && Calc.bjpj(dgv[配筋, i].Value.ToString()) == BarSpec)
                    {
                        if (int.Parse(dgv[边厚, i].Value.ToString()) == SequenceNo1 && int.Parse(dgv[端厚, i].Value.ToString()) == SequenceNo2)
                        {
                            tm = dgv[边号, i].Value.ToString();
                            arr[0] = i;
                            arr[2] = 1;//表示合并
                            break;
                        }
                    }
                }
            }
            // With no match, the mark number continues from the last "左上" or "负跨" row above
            // the insert point; both kinds share the one "F" numbering.
            if (tm == "")//没有相同项
            {
                // Only rows above the insert row are searched, so the number continues from the
                // nearest earlier mark of either kind.
                for (i = arr[0] - 1; i >= 0; i--)
                {
                    if (dgv[方向, i].Value.ToString() == "左上" || dgv[方向, i].Value.ToString() == "负跨")
                    {
                        tm = dgv[边号, i].Value.ToString();
                        break;
                    }
                }
            }
            // The mark is stored as number plus str_bqbz, and only the last character is dropped
            // before parsing, so the suffix is taken to be one character: "7F" parses to 7.
            if (tm != "")
                arr[1] = int.Parse(tm.Substring(0, tm.Length - 1));
            // A new row takes the next number, so an earlier mark 7 gives 8, and with no earlier
            // mark arr[1] goes from 0 to 1. A merge keeps the matched row's number.
            if (arr[2] == 0)
                arr[1]++;//添加一行需要变号
            return arr;
        }
        /// <summary>
        ///  通过提取信息的方式计算跨度和基础宽度，得到支座长度，然后算得是上部贯通筋，布置是左上的钢筋
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string PickFloorTopSteel(DataGridView dgv)
        {
            // Holds the return value: empty when the user stops picking, otherwise the reason
            // extraction stopped. Each pass of the outer loop handles one support: extract,
            // compute, pick rows, draw, then write the grid.
            string str_info = "";
            // If the connection fails nothing is drawn or written, but SetWindow(1) still runs.
            if (cad.ConnectCAD(g_setup))
            {
                cad.AddLayer("跨数橡皮筋", 3);
                cad.AddLayer("图元尺寸标注", 4);
                cad.AddLayer("跨数匡线", 3);
                cad.AddLayer("复合区", 4);
                if (f_setup.DrawSpanRangeFlag) cad.AddLayer(hx, 7);
                // Besides the length deduction, dbkj sets how far inside the support coordinate
                // the drawn bar starts or ends.
                int dbkj = Calc.IsNumeric(f_setup.EdgeDeduction);//用于计算长度的保护层厚度
                if (Calc.IsNumeric(f_setup.EdgeDeduction) == 0) dbkj = 50;//保护层不是数字，按50算
                // Handles at most 99 supports per call. An empty extraction or a cancelled first
                // pick ends it earlier.
                for (int change = 1; change < 100; change++)
                {
                    // The checks below expect six entries: [0] direction code, [1] support
                    // coordinates, [2] a fixed point, [3] case code, [4] bar spec text and [5] the
                    // two segment lengths.
                    ArrayList al = cad.GetFloorTopTteelData(f_setup.UnmarkedNegativeLength, g_setup.sqhwzys, f_setup.DeleteDimensionsFlag, f_setup.UnmarkedNegativeBar, f_setup.has_zdybh, f_setup.SelectableLayers);
                    if (al.Count == 0)
                    {
                        break;
                    }
                    int wz = (int)al[0];
                    if (wz == 2)
                    {
                        str_info = "宽度信息出错";
                        break;
                    }
                    if (al.Count != 6)
                    {
                        str_info = "暂不支持配筋位置"; ;
                        break;
                    }
                    // al[3] must be nonzero. The values 11, 12 and 22 choose the length rule in
                    // fanhuichangdu and the bar placement below.
                    int zzkd = (int)al[3];
                    if (zzkd == 0)
                    {
                        str_info = "未提取支座宽度";
                        break;
                    }
                    BarSpec = al[4] + "";
                    // A spec longer than 15 characters is treated as a message from the extraction
                    // and returned as it is.
                    if (BarSpec.Length > 15)
                    {
                        str_info = BarSpec;
                        break;
                    }
                    int[] rebar_result = (int[])al[5];//提取到的一段钢筋长度
                    List<double> l_xy = (List<double>)al[1];//基础端点y值
                    double[] xy = (double[])al[2];
                    // jdkd is the distance from the first to the last support coordinate: {0, 200,
                    // 5800, 6000} gives 6000.
                    int jdkd = Calc.ceiling(l_xy[l_xy.Count - 1] - l_xy[0], 1);
                    int zzkd1 = 0;
                    // Only spans over 500 get a support width. Four coordinates average the two
                    // end widths ({0, 200, 5800, 6000} gives 200). Three take the smaller end
                    // width.
                    if (jdkd > 500)
                    {//判断是支座长度
                        if (l_xy.Count == 4)
                        {
                            zzkd1 = Calc.ceiling((l_xy[1] - l_xy[0] + l_xy[l_xy.Count - 1] - l_xy[l_xy.Count - 2]) / 2, 1);
                        }
                        else if (l_xy.Count == 3)
                        {
                            zzkd1 = (int)(Math.Min(l_xy[1] - l_xy[0], l_xy[l_xy.Count - 1] - l_xy[l_xy.Count - 2]));
                        }
                    }
                    Length = fanhuichangdu(zzkd, l_xy, rebar_result, jdkd, zzkd1, dbkj);
                    // An empty extracted spec falls back to the configured default. The label code
                    // below still tests the raw al[4] to tell unmarked bars apart.
                    BarSpec = BarSpec == "" ? f_setup.UnmarkedNegativeBar : BarSpec;
                    // UnitWeight is the divisor in the bar count formula below.
                    UnitWeight = Calc.bjjj(BarSpec);
                    if (f_setup.PickSlabThicknessFlag)
                    {
                        SequenceNo1 = PickFloorThick("请选择边板的板厚标注");
                        SequenceNo2 = PickFloorThick("请选择端头的板厚标注");
                    }
                    else
                    {
                        SequenceNo1 = f_setup.UnmarkedSlabThickness;
                        SequenceNo2 = f_setup.UnmarkedSlabThickness;
                    }
                    // With the 15d hook option, every code except 11 puts the hook length (15 ×
                    // Calc.gjzj(BarSpec) plus the hook deduction) in the edge-thickness value.
                    // Code 22 puts it in both ends.
                    if (f_setup.SpanHook15dFlag && zzkd != 11)
                    {
                        SequenceNo1 = (int)(Calc.gjzj(BarSpec) * 15 + f_setup.NegativeHookDeduction);
                        if (zzkd == 22)
                            SequenceNo2 = SequenceNo1;
                    }
                    // This is called only after Length, BarSpec and both thickness values are
                    // final, because merge matching compares against them.
                    int[] result_arr = fanhuibianhao(dgv, "左上");//第一个是插入行 第二个是编号 第三个是是否合并
                    LayingOrigin = LayingRebarOrigin(BarSpec);
                    double[] point1 = new double[2];
                    double[] point2 = new double[2];
                    double len = 0;
                    Quantity = 0;//钢筋根数
                    string tm = "";//合并项筋的间距
                    // Allows one pick pair per support, or up to 100 when span ranges are drawn.
                    int fz_count = 1;
                    if (f_setup.DrawSpanRangeFlag) fz_count = 100;
                    //开始拾取钢筋
                    for (int i = 1; i <= fz_count; i++)
                    {
                        // Any exception from a pick, such as a cancelled prompt, ends the row loop
                        // and keeps the rows already taken.
                        try
                        {
                            point1 = cad.ClickSelectPoint("请选择钢筋的第" + i + "排起点附近图元");
                            point2 = cad.ClickSelectPoint(point1, "");
                            double[] line_point_result = { point1[0], point1[1], point2[0], point2[1] };
                            if (f_setup.DrawSpanRangeFlag) cad.DrawPolyLine(hx, line_point_result, g_setup.hxxk, 7);
                            //判断走向
                            int w = (int)Math.Abs(point1[0] - point2[0]);
                            int h = (int)Math.Abs(point1[1] - point2[1]);
                            // The longer side of the pick sets the direction. Points (0,0) and
                            // (3100,40) give len 1550, the x midpoint, and Spacing 3100.
                            if (w > h) len = ((point1[0] + point2[0]) / 2);
                            else
                            {
                                len = ((point1[1] + point2[1]) / 2);
                            }
                            Spacing = Math.Max(w, h);
                            //计算实际根数
                            Quantity += (int)Math.Round((Spacing - LayingOrigin) / UnitWeight + 1 + g_setup.gssrsz);
                            // Collects a comma-led list of the picked extents, which becomes or
                            // extends the 格式 cell.
                            tm += "," + Spacing;

                        }
                        catch
                        {
                            break;
                        }
                    }

                    // With no range picked the user has ended, so the whole routine stops and
                    // returns an empty result.
                    if (tm == "")
                    {
                        break;
                    }
                    // The drawn label combines the mark number, the suffix, the length and the
                    // count after the Ф sign.
                    string bianhao = result_arr[1] + str_bqbz + Length + "Ф" + Quantity;
                    double[] zhouzi_dim_point = new double[3];
                    double wz_point_x = 0;
                    double wz_point_y = 0;
                    double wz_point_x2 = 0;
                    double wz_point_y2 = 0;
                    //支座边布置
                    if (wz == 0)
                    {//跨左支座
                        // For wz 0 the bar runs along x at a fixed y: xy[1], or the pick midpoint
                        // len when xy[1] is 0.
                        wz_point_y = xy[1] == 0 ? len : xy[1];
                        wz_point_y2 = wz_point_y;
                        // Every code above 20 (11, 12, 22) first starts dbkj inside the first
                        // support coordinate. Codes 11 and 12 then replace the start.
                        if (zzkd > 20)
                        {
                            wz_point_x = l_xy[0] + dbkj;
                            wz_point_x2 = wz_point_x + Length;
                        }
                        if (zzkd == 11)
                        {
                            // Code 11 starts at the support less the first segment. In mode 0 or
                            // 钢筋长度 it then shifts to half the first support width, or to half the
                            // span: {0, 200, …} adds 100.
                            wz_point_x = l_xy[0] - rebar_result[0];
                            if (f_setup.MiddleSupportMarking == 0 || f_setup.MiddleSupportMarking == FloorSetup.负筋标注选项.钢筋长度)
                            {
                                if (jdkd > 500 && l_xy.Count == 4)
                                {
                                    wz_point_x += (l_xy[1] - l_xy[0]) / 2;
                                }
                                else
                                    wz_point_x += jdkd / 2;

                            }
                            wz_point_x2 = wz_point_x + Length;
                        }
                        if (zzkd == 12)
                        {
                            // Code 12 fixes the end dbkj inside the last coordinate and runs the
                            // bar back by Length.
                            wz_point_x2 = l_xy[l_xy.Count - 1] - dbkj;
                            wz_point_x = wz_point_x2 - Length;
                            zhouzi_dim_point[0] = wz_point_x;
                        }
                        else if (zzkd == 22)//在中间
                        {
                            zhouzi_dim_point[0] = (l_xy[0] + l_xy[l_xy.Count - 1]) / 2 + 50;
                        }
                        else if (zzkd == 11 && (wz_point_x2 - wz_point_x < 2600 || jdkd > 600))//纵向支座边统一判断
                        {
                            zhouzi_dim_point[0] = wz_point_x;
                        }
                        else
                        {
                            zhouzi_dim_point[0] = l_xy[l_xy.Count - 1] + 50;
                        }
                        // The label sits 100 above the bar, or one text height higher when the
                        // spec line is printed under it.
                        if (f_setup.AutoMarkUnmarkedFlag == false && al[4] + "" == "")
                        {
                            zhouzi_dim_point[1] = wz_point_y + 100;
                        }
                        else
                            zhouzi_dim_point[1] = wz_point_y + g_setup.bzzg + 100;
                    }
                    else
                    {
                        //跨右支座
                        wz_point_x = xy[0] == 0 ? len : xy[0];
                        // This branch mirrors the wz 0 case along y, with the labels offset in x.
                        wz_point_x2 = wz_point_x;
                        if (zzkd > 20)
                        {
                            wz_point_y = l_xy[0] + dbkj;
                            wz_point_y2 = wz_point_y + Length;
                        }
                        if (zzkd == 11)
                        {
                            wz_point_y = l_xy[0] - rebar_result[0];
                            if (f_setup.MiddleSupportMarking == 0 || f_setup.MiddleSupportMarking == FloorSetup.负筋标注选项.钢筋长度)
                            {
                                if (jdkd > 500 && l_xy.Count == 4)
                                {
                                    wz_point_y += (l_xy[1] - l_xy[0]) / 2;
                                }
                                else
                                    wz_point_y += jdkd / 2;

                            }
                            wz_point_y2 = wz_point_y + Length;
                        }
                        if (zzkd == 12)
                        {
                            wz_point_y2 = l_xy[l_xy.Count - 1] - dbkj;
                            wz_point_y = wz_point_y2 - Length;

                            zhouzi_dim_point[1] = wz_point_y;
                        }
                        else if (zzkd == 22)//在中间
                        {
                            // Code 22 places the vertical label 400 past the midpoint, against 50
                            // in the horizontal case.
                            zhouzi_dim_point[1] = (l_xy[0] + l_xy[l_xy.Count - 1]) / 2 + 400;
                        }
                        else if (zzkd == 11 && (wz_point_y2 - wz_point_y < 2600 || jdkd > 600))//纵向支座边统一判断
                        {
                            zhouzi_dim_point[1] = wz_point_y;
                        }
                        else
                        {
                            zhouzi_dim_point[1] = l_xy[l_xy.Count - 1] + 50;
                        }

                        // The label moves left by 100, plus one text height when the spec line is
                        // printed.
                        if (f_setup.AutoMarkUnmarkedFlag == false && al[4] + "" == "")
                        {
                            zhouzi_dim_point[0] = wz_point_x - 100;
                        }
                        else
                            zhouzi_dim_point[0] = wz_point_x - (g_setup.bzzg + 100);
                    }
                    //绘制直角
                    DrawFloorTopSteelLine("跨数橡皮筋", wz, wz_point_x, wz_point_y, wz_point_x2, wz_point_y2);
                    //开始层顶部负筋打印钢筋相关信息
                    cad.DimensionText(wz == 0 ? "上层" : "下层", bianhao, zhouzi_dim_point, g_setup.bzzg, 1.571 * wz);
                    //开始支座处打印跨度
                    if (f_setup.AutoMarkUnmarkedFlag || al[4] + "" != "")
                    {
                        // The spec text sits one text height plus 50 from the mark, below it for
                        // wz 0 and to the right otherwise. A rotation of 1.571 × wz turns it
                        // upright for wz 1.
                        if (wz == 0)
                            zhouzi_dim_point[1] = zhouzi_dim_point[1] - g_setup.bzzg - 50;
                        else
                            zhouzi_dim_point[0] = zhouzi_dim_point[0] + g_setup.bzzg + 50;
                        cad.DimensionText(wz == 0 ? "底" : "面", BarSpec, zhouzi_dim_point, g_setup.bzzg, 1.571 * wz);
                    }
                    // This row is either the merge match or the blank row found by fanhuibianhao.
                    int xiabiao_row = result_arr[0];
                    // A merge appends only the spacing list, so the stored count, length and
                    // thicknesses stay those of the first pick.
                    if (result_arr[2] == 1)//插入项已存在 则直接修改
                    {
                        // A merge appends this pick's spacings to the existing spacing cell. The row
                        // count and number stay unchanged.
                        dgv[格式, xiabiao_row].Value = dgv[格式, xiabiao_row].Value + tm;
                    }
                    else
                    {
                        // Rows.Add keeps a blank row at the end, and the values go into the
                        // earlier blank row at xiabiao_row.
                        dgv.Rows.Add();
                        dgv[边号, xiabiao_row].Value = result_arr[1] + str_bqbz;
                        dgv[方向, xiabiao_row].Value = "左上";
                        dgv[根数, xiabiao_row].Value = 1;
                        dgv[格式, xiabiao_row].Value = tm.Substring(1);
                        dgv[角部, xiabiao_row].Value = (object)Length;
                        dgv[配筋, xiabiao_row].Value = BarSpec;
                        dgv[边厚, xiabiao_row].Value = (object)SequenceNo1;
                        dgv[端厚, xiabiao_row].Value = (object)SequenceNo2;
                        // The last column is cleared to false for every new row.
                        dgv[dgv.ColumnCount - 1, xiabiao_row].Value = false;
                    }
                }
            }
            cad.SetWindow(1);
            return str_info;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string PickFloorTopSteel_lqfjcd(DataGridView dgv)
        {
            // Measures negative spans directly instead of reading support geometry. The user's
            // mode choice controls how many end positions and label points each span takes.
            string str_info = "";
            if (cad.ConnectCAD(g_setup))
            {
                cad.AddLayer("跨数橡皮筋", 3);
                cad.AddLayer("图元尺寸标注", 4);
                int dbkj = Calc.IsNumeric(f_setup.EdgeDeduction);//用于计算长度的保护层厚度
                if (Calc.IsNumeric(f_setup.EdgeDeduction) == 0) dbkj = 50;//保护层不是数字，按50算
                // The last mode used is stored back into the setup and offered as the default at
                // the next prompt.
                int sqfs = f_setup.PickMode;
                string last_pj = "";
                for (int change = 1; change < 100; change++)
                {
                    int tzws = 1;//拓展尾数
                    int fzfw = 1;
                    string fs = "1." + sqfs + ".按提示输入序号或回车退出提取";
                    sqfs = cad.PromptInputNumber("请选择提取负跨方式：\r\n" + fs + "最后一次操作为：", sqfs);
                    // Entering 0 or a value above 100 ends the routine.
                    if (sqfs == 0 || sqfs > 100)
                    {
                        break;
                    }
                    // Mode 2 allows up to 1000 end positions per span, and mode 3 up to 1000 label
                    // points per end position. Both loops then stop only on an exception.
                    if (sqfs == 2) tzws = 1000;
                    else if (sqfs == 3) fzfw = 1000;
                    f_setup.PickMode = sqfs;
                    // Mode 4 reuses the previous spec and skips picking, unless no spec has been
                    // picked yet in this call.
                    if (sqfs != 4 || last_pj == "")
                    {
                        BarSpec = cad.PickFloorReinforcingBars("选择基础负跨配筋信息", f_setup.UnmarkedNegativeBar, f_setup.has_zdybh);
                        last_pj = BarSpec;
                    }
                    if (sqfs == 4) BarSpec = last_pj;
                    UnitWeight = Calc.bjjj(BarSpec);
                    double[] arr_result = cad.MeasuringLength("归一化跨度", f_setup.NonOrthogonalSlabFlag);
                    // arr_result[1] is the measured angle. Above 1 the Y ratio applies, otherwise
                    // the X ratio, before the same rounding as fanhuichangdu.
                    Length = Calc.ceiling(arr_result[0] * (arr_result[1] > 1 ? f_setup.YRatio : f_setup.XRatio) + f_setup.NegativeLengthRounding / 3, f_setup.NegativeLengthRounding);
                    if (f_setup.PickSlabThicknessFlag)
                    {
                        SequenceNo1 = PickFloorThick("选取边板板厚标注");
                        SequenceNo2 = PickFloorThick("选取端板板厚标注");
                    }
                    else
                    {
                        SequenceNo1 = f_setup.UnmarkedSlabThickness;
                        SequenceNo2 = f_setup.UnmarkedSlabThickness;
                    }
                    LayingOrigin = LayingRebarOrigin(BarSpec);
                    int[] result_arr = fanhuibianhao(dgv, "负跨");
                    // The bianhao here is the inherited field set to mark number plus suffix, not
                    // a local.
                    bianhao = result_arr[1] + str_bqbz;
                    string tm = "";
                    for (int j = 1; j <= tzws; j++)
                    {
                        try
                        {
                            // An exception from any prompt in either nested loop leaves both
                            // loops, keeping the spacings already collected.
                            arr_result = cad.MeasuringLength(tzws == 1 ? "请选择基础负跨的第二个支座" : "请选择基础负跨第" + j + "排结束位置", f_setup.NonOrthogonalSlabFlag);
                            Spacing = (int)(arr_result[0] * (arr_result[1] > 1 ? f_setup.YRatio : f_setup.XRatio));
                            // Quantity is replaced for each end position, not summed, so the
                            // labels show the count for the current spacing.
                            Quantity = (int)Math.Round((Spacing - LayingOrigin) / UnitWeight + 1 + g_setup.gssrsz);//计算根数
                            if (sqfs == 3) fzfw = 1000;
                            for (int ii = 1; ii <= fzfw; ii++)
                            {
                                double[] point = cad.ClickSelectPoint("请选择narrow图元");
                                // jd points across the measured line. Values past 2π wrap back,
                                // and angles roughly between π/2 and 3π/2 get π added so the text
                                // is turned around.
                                double jd = arr_result[1] + Math.PI / 2;
                                if (jd > Math.PI * 2) jd -= Math.PI * 2;
                                if (jd > 0.5 * Math.PI + 0.01 && jd < 1.5 * Math.PI + 0.01)
                                    jd -= -Math.PI;//对jd进行纠正
                                double pox = point[0];
                                double poy = point[1];
                                double[] pox11 = new double[3];
                                // The count and length text is placed 50 from the picked point
                                // along (−sin jd, cos jd). The mark and spec text goes further out
                                // by 70 plus the text height.
                                pox11[0] = pox - Math.Sin(jd) * 50;
                                pox11[1] = poy + Math.Cos(jd) * 50;
                                string dz = "StraightDim";
                                // Angles strictly between 0 and π/2 use "AlignedDim" as the first
                                // DimensionText argument. All others use "StraightDim".
                                if (jd > 0 && jd < Math.PI / 2)
                                    dz = "AlignedDim";
                                cad.DimensionText(dz, Quantity + "#" + Length, pox11, g_setup.bzzg, jd);//打印跨度信息
                                pox11[0] = pox - Math.Sin(jd) * (70 + g_setup.bzzg);
                                pox11[1] = poy + Math.Cos(jd) * (70 + g_setup.bzzg);
                                cad.DimensionText(dz, bianhao + BarSpec, pox11, g_setup.bzzg, jd);//打印信息
                                // Each label point adds one spacing entry, so several labels for
                                // one span add the same spacing several times.
                                tm += "," + Spacing;
                            }


                        }
                        catch
                        {
                            break;
                        }
                    }
                    if (tm == "")
                    {
                        break;
                    }
                    int xiabiao_row = result_arr[0];
                    if (result_arr[2] == 1)
                    {
                        dgv[格式, xiabiao_row].Value = dgv[格式, xiabiao_row].Value + tm;

                    }
                    else
                    {
                        dgv.Rows.Add();
                        dgv[边号, xiabiao_row].Value = (object)bianhao;
                        dgv[方向, xiabiao_row].Value = "负跨";
                        dgv[根数, xiabiao_row].Value = 1;
                        dgv[格式, xiabiao_row].Value = (object)tm.Substring(1);
                        dgv[角部, xiabiao_row].Value = (object)Length;
                        dgv[配筋, xiabiao_row].Value = BarSpec;
                        dgv[边厚, xiabiao_row].Value = (object)SequenceNo1;
                        dgv[端厚, xiabiao_row].Value = (object)SequenceNo2;
                        dgv[dgv.ColumnCount - 1, xiabiao_row].Value = false;
                    }
                }
            }
            cad.SetWindow(1);
            return str_info;
        }
        /// <summary>
        /// 高亮显示，选择 板厚信息，然后返回
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int PickFloorThick(string info)
        {
            // Falls back to the unmarked slab thickness when no text is picked. Otherwise the
            // picked text goes through Calc.TextToInt.
            int bhou = f_setup.UnmarkedSlabThickness;
            string jg = cad.PickText(info, g_setup.sqhwzys);
            if (jg != "")
            {
                bhou = Calc.TextToInt(jg);
            }
            return bhou;
        }
        /// <summary>
        /// 绘制直角标记框
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawFloorTopSteelLine(string layerName, int xy, double x1, double y1, double x2, double y2)
        {
            // Adds 200-unit ticks at both ends: for xy 0 they hang 200 below the bar, for xy 1
            // they point 200 in +x.
            double[] line_points = { x1 + 200 * xy, y1 - 200 + 200 * xy, x1, y1, x2, y2, x2 + 200 * xy, y2 - 200 + 200 * xy };
            // The layer name gets the suffix "d" for xy 0 or "m" otherwise, so the two directions
            // land on separate layers.
            cad.DrawPolyLine(layerName + (xy == 0 ? "d" : "m"), line_points, g_setup.hxxk, -1);//画出底部层顶部负筋的直角标注
        }
    }
}
