/*
 * Fills rows of a rebar detail grid from several input shapes, then merges and totals such tables.
 * ArrayListToDetailTable is the central path. Each element of its ArrayList becomes one grid row:
 * a Bitmap is stored as Base64 text, a string goes into one cell, and a nested ArrayList has its
 * shape arrays turned into a formula and a diagram. A string array of detail fields has its type
 * code looked up in GlobalSetup.jiantu0. ToDetailTable does the same for DataTable rows.
 * DiagramToDetailTable builds a row from a region ArrayList, while the _wbh variant repacks one
 * into the nested-ArrayList shape and hands it to ArrayListToDetailTable; MergeSameData and
 * ZhuJinHuiZong drop unwanted rows, then pass the table through HuiZongQianZhunBei into
 * HuiZongJiSuang.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Publics;
using Ediagram;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace DataTables
{
    /// <summary>
    /// MingXiBiao  主要为添加到钢筋计算结果明细数据表中
    /// </summary>
    public partial class MingXiBiao : E_dgv
    {
        /// <summary>
        /// Writes one grid row per element of arrL. With curRow == -1 each element appends a new
        /// row; otherwise elements overwrite consecutive existing rows from curRow on, so curRow 4
        /// with three elements fills rows 4, 5 and 6. After the loop the grid scrolls so that the
        /// first written row is at the top.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ArrayListToDetailTable(DataGridView dgv_gjb, ArrayList arrL, Object tu, int curRow = -1)
        {
            bool_up = false; //不要弹出分组框
            int cr;
            int firstrow=0;
            for (int i = 0; i < arrL.Count; i++)
            {
                if (curRow == -1)
                {
                    dgv_gjb.Rows.Add();
                    // The index assumes the grid keeps its new-row placeholder last, so the
                    // just-added row sits one before it: with RowCount 6 after the Add, the new
                    // row is index 4.
                    cr = dgv_gjb.RowCount - 2;
                }
                else
                {
                    cr = curRow + i;
                }
                if (i == 0)
                {
                    firstrow = cr;
                    // tu is written only to the first row of the batch, not to every row.
                    if (tu != null) dgv_gjb[16476, cr].Value = tu;
                }

                string[] dt0 = null;
                int[] lefts = null, rights = null;
                long[] mids = null;
                string[] gu = null;
                if (arrL[i] is Bitmap)
                {
                    Image img = (Image)arrL[i];
                    // Images taller than 930 are scaled by ZoomPicture with 720 and 930 first, and
                    // the row height then follows the final image height plus 3.
                    if (img.Height > 930)
                    {
                        img = ZoomPicture(img, 720, 930);
                    }
                    dgv_gjb.Rows[cr].Height = img.Height + 3;
                    // The image is kept as Base64 text, so the cell holds a string rather than an
                    // Image object.
                    dgv_gjb[16500, cr].Value = ImageToBase64(img);
                    shezhihanggeshi(dgv_gjb, cr, 16524);  //图片换行时需要特殊处理
                }
                else if (arrL[i] is string)
                {
                    dgv_gjb[16540, cr].Value = (string)arrL[i];
                }else
                {
                    if (arrL[i] is ArrayList)
                    {
                        ArrayList buchang = (ArrayList)arrL[i];
                        // Nested layout: item 0 is the detail string array, read the same way as
                        // the plain array case below, and items 1 to 4 hold shape arrays whose
                        // types depend on dt0[1].
                        dt0 = (string[])buchang[0];

                        string[] result = null;

                        // For codes "A" and "T", items 1 to 3 are an int array and two string
                        // arrays for YixingGujin, whose last argument is true only for "T".
                        if (dt0[1] == "A" || dt0[1] == "T")//异形
                        {
                            int[] yixing = (int[])buchang[1];
                            string[] yxcd = (string[])buchang[2];
                            string[] yxgs = (string[])buchang[3];
                            result= Ediagram.List_diagram.YixingGujin(yixing, yxcd, yxgs, dt0[1] == "A" ? false : true);

                        }
                        else
                        {
                            // Otherwise items 1 to 3 are left ints, right ints and middle longs;
                            // element 0 of lefts and rights acts as a flag, because the loops
                            // below read from index 1 on only when it is above zero.
                            lefts = (int[])buchang[1];
                            rights = (int[])buchang[2];
                            mids = (long[])buchang[3];
                            bool isDiyicao = false;
                            if (mids.Length == 1 && lefts[0] < 20 && rights[0] < 20 && !dt0[3].Contains(""))
                            {
                                // The combined code joins the two side flags formatted with le and
                                // ri, and fuhaogujin collects the left values, the first middle
                                // length, the right values and any strings from item 4 into one
                                // size string.
                                string jt0 = lefts[0].ToString(le) + rights[0].ToString(ri);
                                string fuhaogujin = "";
                                if (lefts[0] > 0)
                                {
                                    for (int j = 1; j < lefts.Length; j++)
                                    {
                                        fuhaogujin = fuhaogujin + lefts[j] + ";";
                                    }
                                }
                                fuhaogujin = fuhaogujin + mids[0];
                                if (rights[0] > 0)
                                {
                                    for (int j = 1; j < rights.Length; j++)
                                    {
                                        fuhaogujin = fuhaogujin + "" + rights[j];
                                    }
                                }
                                string[] fuhao = (string[])buchang[4];
                                if (fuhao != null && fuhao.Length > 0)
                                {
                                    fuhaogujin = fuhaogujin + ";" + string.Join(";", fuhao);
                                }
                                // "00" and "01" are replaced by fixed table codes, while "10" is
                                // replaced only when the size string has more than two parts, e.g.
                                // "150;3000;200" splits into three.
                                if (jt0 == "00") jt0 = "96";
                                else if (jt0 == "10")
                                {
                                    string[] dwsu = fuhaogujin.Split(';');
                                    if (dwsu.Length > 2) jt0 = "5a";
                                }
                                else if (jt0 == "01") jt0 = "6c";

                                DataRow[] rows = GlobalSetup.jiantu0.Select("类型码 = '" + jt0 + "' ");
                                if (rows.Length > 0)
                                {
                                    // On a table hit the formula comes from the 公式 column and the
                                    // diagram from the 简图 template filled by ImportData, and
                                    // isDiyicao then skips the general computation below.
                                    result = new string[2];
                                    result[0] = rows[0]["公式"] + "";
                                    result[1] = Ediagram.List_diagram.ImportData(rows[0]["简图"] + "", fuhaogujin);
                                    isDiyicao = true;
                                }
                                else
                                {
                                    if (System.Text.RegularExpressions.Regex.IsMatch(le, "^[-+]?(\\d+(\\.\\d+)?)$")) isDiyicao = true;
                                }
                            }

                            // General path: the middle lengths are converted to strings, and item
                            // 4 is read as the extra strings for the diagram routine.
                            if (!isDiyicao)
                            {
                                string[] mids_s = new string[mids.Length];

                                for (int i0 = 0; i0 < mids.Length; i0++)
                                {
                                    mids_s[i0] = mids[i0] + "";
                                }
                                gu = (string[])buchang[4];
                                // With TableSetup.ygdbwg on, a grade containing "网", at most two
                                // entries per side and a single middle length, the local mesh
                                // routine is used; every other shape goes to
                                // List_diagram.Cal_Dayang_Str with t_setup.Hbxtfd.
                                if (TableSetup.ygdbwg && dt0[3].Contains("网") && lefts.Length <3 && rights.Length < 3&& mids.Length==1  )
                                {
                                    result = Cal_Dayang_Str(lefts, rights, mids_s[0]);
                                }
                                else
                                {
                                    result = Ediagram.List_diagram.Cal_Dayang_Str(lefts, rights, mids_s, gu,t_setup.Hbxtfd, true);
                                }

                            }

                        }

                        dgv_gjb[16824, cr].Value = result[0];   //公式
                        dgv_gjb[16842, cr].Value = result[1];   //简图

                    }
                    else
                    {
                        // Plain layout: [0] number, [1] type code, [2] size text used to fill the
                        // diagram, [3] grade and diameter, [4] count, [5] size.
                        dt0 = (string[])arrL[i];//传参进来的大样明细

                        // An empty type code makes this a number-only row; continue skips every
                        // later step, including the length and weight computation.
                        if (dt0[1] == "")
                        {
                            dgv_gjb[16872, cr].Value = dt0[0];
                            continue;
                        }

                        // For mesh grades with ygdbwg on, the type code is first remapped by
                        // yijigangjiawangou.
                        if(dt0[3].Contains("网") && TableSetup.ygdbwg)
                        {
                            dt0[1] = yijigangjiawangou(dt0[1]);  //一次计算总量
                        }


                        //若配置当前类型都有相应结构代码
                        if (dt0[1].Substring(0, 1) == "1" && dt0[1].Length == 2)
                        {
                            // Two-character codes starting with "1" are rewritten: "10" with "裁"
                            // in the size text becomes "96", and other codes except "11", "12" and
                            // "13" drop the leading "1", so "1f" becomes "f".
                            if(dt0[1]=="10" && dt0[2].Contains("裁"))
                            {
                                dt0[1] = "96";
                            }else if (dt0[1] == "01" && dt0[2].Contains("阶"))
                            {
                                string[] dwsu = dt0[2].Split(';');
                                if (dwsu.Length > 2)
                                {
                                    dt0[1] = "6c";
                                }
                            }
                            else if (dt0[1] != "11" && dt0[1] != "12" && dt0[1] != "13")   //C类,不算A,B类
                            {
                                dt0[1] = dt0[1].Substring(1);
                            }
                        }
                        string sqlcmmd = "类型码 = '" + dt0[1] + "'";
                        // Four-character codes are matched against the 轴类型 column instead of 类型码.
                        if (dt0[1].Length == 4) sqlcmmd = "轴类型='" + dt0[1] + "'";

                        DataRow[] rows = Publics.GlobalSetup.jiantu0.Select(sqlcmmd);
                        // If no template matches, the code itself is shown in a cell and the row
                        // is skipped without length or weight.
                        if (rows.Length < 1)
                        {
                            dgv_gjb[17098, cr].Value = dt0[1];
                            continue;
                        }
                        else
                        {
                            dgv_gjb[17116, cr].Value = rows[0]["指标号"];    //指标号等于明细表的编号
                            // Finds a number enclosed in backslashes. With size text "200\12\300"
                            // and dt0[5] "S", the match is "\12\", the size text becomes "200\300"
                            // and dt0[5] becomes "#12\#S". An empty match has length 0, so the
                            // check only means a match was found.
                            string cz = Regex.Match(dt0[2], @"\\[0123456789]+\\").Value;  //2024-6-21 以前的代码无能处理统计尺寸时前面带斜杠的情况         
                            if (cz.Length > 1)
                            {
                                dt0[2] = dt0[2].Replace(cz, cz.Substring(0, 1));  //把编号数字只留一个在尺寸中
                                dt0[5] = "#" + cz.Substring(1) + "#" + dt0[5];
                            }
                            dgv_gjb[17200, cr].Value = Ediagram.List_diagram.ImportData(rows[0]["简图"] + "", dt0[2]);  //简图
                          
                        }
                    }
                    // Shared tail for the nested and plain layouts. Length_WeightCompute must run
                    // after these four cells are set and before the computed cell is read on the
                    // next lines.
                    dgv_gjb[17260, cr].Value = dt0[0];  //编号
                    dgv_gjb[17296, cr].Value = dt0[3];  //级别直径
                    dgv_gjb[17324, cr].Value = dt0[4];  //根数
                    dgv_gjb[17354, cr].Value = dt0[5];  //尺寸
                    Length_WeightCompute(dgv_gjb, cr);

                    string zcjhd_leb = dgv_gjb[17370, cr].Value + "";
                    // When the computed text contains "整捆", suochidizengliang receives it, the
                    // total and one more cell, and its result overwrites another cell.
                    if (zcjhd_leb.Contains("整捆"))
                    {
                        string zongliang = dgv_gjb[17408, cr].Value + "";
                        dgv_gjb[17438, cr].Value = suochidizengliang(zcjhd_leb, zongliang, dgv_gjb[17454, cr].Value + "");
                    }
                }
            }
            dgv_gjb.FirstDisplayedScrollingRowIndex = firstrow;  //跟新后等于此值向前滚动数据，当鼠标追踪时会闪烁获得焦点
        }
        /// <summary>
        /// 钢筋网搭配符合处理
        /// </summary>
        /// <param name="jtbh">结构代码</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string yijigangjiawangou(string jtbh)
        {
            // Exact-match lookup of a few mesh codes; any code not listed comes back unchanged.
            string jtbh_new = jtbh;
            if (jtbh == "2s") jtbh_new = "1f0";
            else if (jtbh == "21") jtbh_new = "190"; 
            else if (jtbh == "2a") jtbh_new = "1da"; 
            else if (jtbh == "11") jtbh_new = "110";
            else if (jtbh == "24") jtbh_new = "130";
            else if (jtbh == "2m") jtbh_new = "1e4";
            else if (jtbh == "23") jtbh_new = "120";
            else if (jtbh == "2n") jtbh_new = "16a";
            else if (jtbh == "她") jtbh_new = "1c";  //i数据
            return jtbh_new;
        }
        /// <summary>
        /// 计算单洋的公式与简图
        /// </summary>
        /// <param name="lefts"></param>
        /// <param name="rights"></param>
        /// <param name="mids"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string[] Cal_Dayang_Str(int[] lefts, int[] rights, string mids)
        {
            // a0 counts the segments, one for the middle plus one for each side whose flag is
            // above zero.
            int a0 = 1;
            if (lefts[0] > 0)
            {
                mids = lefts[1] + "-" + mids;
                a0 += 1;
            }
            if (rights[0] > 0)
            {
                mids = mids + "-" + rights[1] ;
                a0 += 1;
            }
            // Example: lefts {1,150}, rights {0} and mids "3000" give mids "150-3000", a0 2 and
            // key "2c10", which is then passed through yijigangjiawangou.
            string key = yijigangjiawangou( a0 + "c" + lefts[0] + rights[0]);  //一次钢筋网总量如:网格为2或3时 
            // Four empty strings, so callers reading [0] and [1] get "" instead of null when the
            // lookup fails.
            string[] result = new string[] { "", "", "", "" };
            try
            {
                // With no matching row, rows[0] throws after result[0] is already set, so the
                // caller gets the key with an empty diagram, and a message is shown.
                DataRow[] rows = GlobalSetup.jiantu0.Select("类型码 = '" + key + "' ");
                result[0] = key;
                result[1] = Ediagram.List_diagram.ImportData(rows[0]["简图"] + "", mids);

            }
            catch (Exception ex)
            {
                MessageBox.Show("没有计算式为：钢筋网" + key + "的大样尺寸数据！>" + ex.Message, "提示消息", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return result;
        }

        /// <summary>
        ///  钢筋明细表转换  for Table   如:已有的矩形明细表转换
        /// </summary>
        /// <param name="dgv_gjb">钢筋明细表</param>
        /// <param name="dt1">DataTable 格式</param>
        /// <param name="tu">行显示背景</param>
        /// <param name="curRow">-1添加,否则从该行起计算更新</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ToDetailTable(DataGridView dgv_gjb, DataTable dt1, Object tu, int curRow = -1)
        {
            bool_up = false; //不要弹出分组框
            int cr;
            int firstrow=0;
            // DataTable columns are read by position: 0 number, 1 size text for the diagram, 2
            // grade, 3 type code, 4 count, 5 size, and 7 an optional extra value.
            for (int i = 0; i < dt1.Rows.Count; i++)
            {
                if (curRow == -1)
                {
                    dgv_gjb.Rows.Add();
                    cr = dgv_gjb.RowCount - 2;
                }
                else
                {
                    cr = curRow + i;
                }
                if (i == 0)
                {
                    firstrow = cr;
                    // Here tu goes into the cell's Tag, not its Value as in
                    // ArrayListToDetailTable.
                    if (tu != null) dgv_gjb[17860, cr].Tag = tu;
                }

                // The type code is written before the try, so when no template row matches,
                // rows[0] throws, a message is shown and that row keeps only its code before the
                // loop moves on.
                DataRow[] rows = Publics.GlobalSetup.jiantu0.Select("类型码 = " + "'" + dt1.Rows[i][3] + "'");
                dgv_gjb[17912, cr].Value = dt1.Rows[i][3] + "";//类型码
                try
                {
                    dgv_gjb[17930, cr].Value = Ediagram.List_diagram.ImportData(rows[0]["简图"] + "", dt1.Rows[i][1] + "");  //简图
                    dgv_gjb[17990, cr].Value = dt1.Rows[i][0] + "";//编号
                    dgv_gjb[18026, cr].Value = dt1.Rows[i][2] + "";//级别直径
                    dgv_gjb[18054, cr].Value = dt1.Rows[i][4] + "";//根数
                    dgv_gjb[18084, cr].Value = dt1.Rows[i][5] + "";//尺寸

                    // Column 7 is copied only when the table has more than seven columns and the
                    // value is non-empty.
                    if (dt1.Columns.Count > 7 && dt1.Rows[i][7] + "" != "")      //原始数据3是长 4质量，再加6转换0，简图1，编号2
                    {
                        dgv_gjb[18100, cr].Value = dt1.Rows[i][7] + ""; //质量锚固力等
                    }
                    Length_WeightCompute(dgv_gjb, cr);

                    string zcjhd_leb = dgv_gjb[18124, cr].Value + "";
                    if (zcjhd_leb.Contains("整捆"))
                    {
                        string zongliang = dgv_gjb[18162, cr].Value + "";
                        dgv_gjb[18192, cr].Value = suochidizengliang(zcjhd_leb, zongliang, dgv_gjb[18208, cr].Value + "");
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "提示消息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            dgv_gjb.FirstDisplayedScrollingRowIndex = firstrow;  //跟新后等于此值向前滚动数据，当鼠标追踪时会闪烁获得焦点
        }

        /// <summary>
        /// 按网钢形式将简图转换到明细表中   文波花--此处 用于无编号网钢 54键调用
        /// </summary>
        /// <param name="dgv">明细表</param>
        /// <param name="arrL">spct.Wbh.getMsg();</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DiagramToDetailTable_wbh(DataGridView dgv, ArrayList arrL)  //用于文波花无编号网钢
        {
            bool_up = false; //不要弹出分组框
            // lstr follows the plain detail layout: [0] number, [1] fixed "2", [3] grade from
            // gjgg, [4] count from gjgs with "*n" when n is above 1 (n 3 adds "*3"), [5] formula
            // text plus the angle suffix.
            string[] lstr = new string[] { "", "", "", "", "", "", "" };  //list
            int n = (int)arrL[12]; //个数

            lstr[0] = arrL[7] + "";
            lstr[1] = "2";
            lstr[3] = gjgg(arrL[8] + "");
            lstr[4] = gjgs(arrL[8] + "") + ((n > 1) ? ("*" + n) : "");
            lstr[5] = arrL[9] + "" + jiaodu((List<int[]>)arrL[4]);
            List<double[]> line_point_list = (List<double[]>)arrL[0];
            // With no line points nothing is written to the grid.
            if (line_point_list.Count == 0) return;
            // Longitudinal values are rounded with ceiling at 1, and every odd position is
            // negated, so the second and fourth entries come out negative.
            int[] hyslbcg = new int[line_point_list[0].Length];
            for (int i = 0; i < line_point_list[0].Length; i++)  //纵筋
            {
                hyslbcg[i] = ceiling(line_point_list[0][i], 1);  //纵筋是补偿值的长度，转整数 （用于钢筋明显）--当前控制在4级筋以内)
                if (i % 2 == 1) hyslbcg[i] = -hyslbcg[i];
            }
            //纵筋与横筋合并为一个结构
            List<string> hslbcl = (List<string>)arrL[2];  //横筋
            string[] array = new string[hslbcl.Count];
            hslbcl.CopyTo(array);
            string[] kongzu = new string[] { "", "" };
            // Packs the data into the nested shape ArrayListToDetailTable reads: [0] lstr, [1] the
            // int array, [2] the horizontal strings, [3] two empty strings, wrapped in an outer
            // list of one element so exactly one row is appended.
            ArrayList Array01 = new ArrayList();
            Array01.Add(lstr);
            Array01.Add(hyslbcg);
            Array01.Add(array);
            Array01.Add(kongzu);
            ArrayList arrL_Temp = new ArrayList();
            arrL_Temp.Add(Array01);
            ArrayListToDetailTable(dgv, arrL_Temp, null, -1); //最后需要调用刷新大样数据 
        }
        /// <summary>
        /// 文波花五边六边形时弯折角度34度
        /// </summary>
        /// <param name="lineR_list"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string jiaodu(List<int[]> lineR_list)
        {
            // Returns ",(" followed by the angles joined with commas when any angle in the first
            // entry is not 90, else "". For example {90,34,90} gives ",(90,34,90", and a null
            // entry gives "".
            string jsgs = "";
            bool_up = false; //不要弹出分组框
            int[] aa = lineR_list[0];            //拐角弯折角度
            bool yjiton = false;
            if (aa != null)
            {
                for (int i = 0; i < aa.Length; i++)
                {
                    if (aa[i] != 90)
                    {
                        yjiton = true;
                        break;
                    }
                }
            }


            if (yjiton) jsgs = ",(" + string.Join(",", aa);
            return jsgs;
        }
        /// <summary>
        /// 元素有简图，横向或纵筋有钢筋(钢筋网明细表转换)
        /// </summary>
        /// <param name="dgv">钢筋明细表</param>
        /// <param name="arrL">区域对象</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DiagramToDetailTable(DataGridView dgv, ArrayList arrL) //文波花有编号钢毛
        {
            // Appends exactly one row, but fills it only when the type code in arrL[10] matches a
            // template; otherwise the added row stays empty.
            string bchang = arrL[8] + "";
            string jsgs = arrL[9] + "" + jiaodu((List<int[]>)arrL[4]);
            int n = (int)arrL[12]; //个数
            // The horizontal strings are joined with "|" to form the size text for the diagram
            // template.
            string hslb = string.Join("|", (List<string>)arrL[2]);
            dgv.Rows.Add(); //进行一个空行
            int cr = dgv.RowCount - 2;
            DataRow[] rows = Publics.GlobalSetup.jiantu0.Select("类型码 = " + "'" + arrL[10] + "'");
            if (rows.Length > 0)
            {
                dgv[18304, cr].Value = Ediagram.List_diagram.ImportData(rows[0]["简图"] + "", hslb); //横纵筋简图  "2,8"
                dgv[18364, cr].Value = arrL[10] + "";//类型码
                dgv[18382, cr].Value = arrL[7] + "";//编号
                dgv[18418, cr].Value = gjgg(bchang);
                // Count text gains "*n" only when more than one piece is requested.
                if (n > 1) dgv[18446, cr].Value = gjgs(bchang) + "*" + n;
                else dgv[18482, cr].Value = gjgs(bchang);
                dgv[18512, cr].Value = jsgs;    //公式
                Length_WeightCompute(dgv, cr);
                // Moves the current cell to the first column of the new row.
                dgv.CurrentCell = dgv.Rows[cr].Cells[0];
            }
        }
        /// <summary>
        ///  通用--数据合并 重新整理类型码钢筋
        /// </summary>
        /// <param name="dt">钢筋类型码明细表</param>
        /// <param name="dgv2">数据显示控件</param>
        /// <param name="zaihuizong">根据参数是否进行钢筋再回总</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void MergeSameData(DataTable dt, System.Windows.Forms.DataGridView dgv2, string zaihuizong="")  //合并相同数据
            {
            // Tables with fewer than three rows are returned unchanged, without removal or
            // totalling.
            if (dt.Rows.Count < 3) return;  //两行时无需要合并
            // Runs backwards so that RemoveAt does not shift rows that have not been checked yet.
            for (int i = dt.Rows.Count-1; i >= 0; i--)
            {
                // Rows with an empty column 0 or column 1 are dropped before totalling.
                if (string.IsNullOrEmpty(dt.Rows[i][0]+"")|| string.IsNullOrEmpty(dt.Rows[i][1]+""))
                {
                    dt.Rows.RemoveAt(i);
                }
            }

            // HuiZongQianZhunBei prepares the table and HuiZongJiSuang totals it into dgv2; both
            // receive zaihuizong, which controls whether a second round of totalling runs.
            HuiZongJiSuang(HuiZongQianZhunBei(dt, dgv2,zaihuizong), dgv2, zaihuizong);

        }
        /// <summary>
        /// 筑进按图合并类型码
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="dgv2"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ZhuJinHuiZong(DataTable dt, System.Windows.Forms.DataGridView dgv2)
        {
            if (dt.Rows.Count < 3) return;  //两行时无需要合并
            for (int i = dt.Rows.Count - 1; i >= 0; i--)
            {
                string ldm = dt.Rows[i][0] + "";
                // The code check is a substring test on the list text, so any fragment of it, such
                // as "6" or "a", also removes the row, as does an empty column 4 or 5.
                if((ldm!="" && "96,10,5a,01,6c,0f".Contains(ldm)) || dt.Rows[i][4] + ""=="" || dt.Rows[i][5] + ""=="")
                {
                    dt.Rows.RemoveAt(i); //是01,6c,5a拼接过来的
                }
            }
            // Same pipeline as MergeSameData, but zaihuizong keeps its default value.
            HuiZongJiSuang(HuiZongQianZhunBei(dt, dgv2), dgv2);
        }

    }


}
