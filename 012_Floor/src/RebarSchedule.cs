/*
 * Turns rows of a DataGridView of slab reinforcement input into rows of a rebar schedule. Each
 * public *_ToDetaiTable method walks the grid rows and keeps only those whose category column
 * matches a looked-up string (or the bw argument) and whose last column matches a looked-up flag.
 * For each kept row it appends label, length text, grade, shape code, quantity and spacing text
 * into columns 0 to 5 of a DataTable. YXDB_ToDetaiTable instead appends ArrayList records. Counts
 * come from span text minus the LayingRebarOrigin offset, divided by the spacing that
 * Calc.gs_gg1_gg2_jj parses from the bar spec. Lengths come from anchorages (AnchorageLength or
 * DeductEndsLengths) plus a span, rounded by Calc.ceiling. The row being worked on lives in public
 * fields that each row overwrites, and g_setup and f_setup must be assigned before any calculation
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Text.RegularExpressions;
using System.Collections;

namespace Floor
{
    /// <summary>
    /// Holds the settings, the helpers and the fields for the row being worked on. Every public
    /// calculation method reads these fields and writes to them, so one instance should not run two
    /// calculations at once.
    /// </summary>
    public class RebarSchedule
    {
        /// <summary>
        /// Supplies gssrsz, which is added to every spacing-based count before it is rounded. The
        /// constructor does not create it, so the caller must assign it.
        /// </summary>
        public Publics.GlobalSetup g_setup;
        /// <summary>
        /// Supplies the embed-length rule, the start-offset rule, the hook and edge deductions, the
        /// lap lengths and the rounding steps. The constructor does not create it, so any
        /// calculation run before it is assigned fails at the first f_setup access.
        /// </summary>
        public FloorSetup f_setup;
        protected Publics.Methods Calc;
        /// <summary>
        /// Created in the constructor as a TongYongBiao, and cast to DataTables.DataTableEvaluator
        /// at every use. It is used for TextToInt, TextToNum, ReplaceSign and expression
        /// evaluation, so that cast must hold.
        /// </summary>
        protected DataTables.TongYongBiao biao;

        public string bianhao;
        public string Category;
        /// <summary>
        /// These values and the fields below them describe only the grid row currently being
        /// processed. Each matching row overwrites them, so after a call they hold the values of
        /// the last processed row.
        /// </summary>
        public int BarCount, Extra1, Extra2, Spacing, Length, Length1, Length2, XLength, YLength, LayingOrigin, XLayingOrigin, YLayingOrigin;
        public string BarSpec, XBarSpec, YBarSpec, Grade, Grade1, Grade2;
        public int SequenceNo1, SequenceNo2;
        /// <summary>
        /// In FBJ_ToDetaiTable and WDJ_ToDetaiTable, UnitWeight holds the result of
        /// Calc.bjjj(BarSpec). It is then the divisor in the bar-count formulas and the number
        /// written after the column-5 prefix.
        /// </summary>
        public float UnitWeight, XUnitWeight, YUnitWeight;
        /// <summary>
        /// Quantity is the total count for a row. Quantity1 and Quantity2 are its split between
        /// Grade1 and Grade2, or between the two lengths of a split bottom bar. XQuantity and
        /// YQuantity are the two direction counts in WDJ_ToDetaiTable.
        /// </summary>
        public int Quantity, Quantity1, Quantity2, XQuantity, YQuantity;
        public int ShapeCode;
        public string ConnectionFactor;
        public int ConnectionLength;
        public int Width1, Width2, Width3, Width4;
        public int Height1, Height2, Height3, Height4;

        public int ReinforcementDiameter;

        /// <summary>
        /// 按规则计算各放样尺寸
        /// AnchorageLength：各边锚固长度
        /// 返回规则:[左侧锚固长度,右侧锚固长度,上侧锚固长度,下侧锚固长度]
        /// </summary>
        public int[] AnchorageLength(int b1, int b3, int h1, int h3, string xpj, string ypj)
        {
            // The slots are filled in the order left, right, top, bottom. Any slot that no branch
            // assigns stays 0.
            int[] ss = new int[4];//保存返回值
            // When the embed-length setting contains a looked-up marker, it is treated as an
            // expression. A per-side token is replaced by that side's dimension, and the result is
            // evaluated once for each of the four sides.
            if (f_setup.SupportEmbedLength.Contains(StringTable.StringLookup.ejmAsiCMZ(8400)))
            {
                // Each side replaces a different token, so an expression can refer to one side's
                // size. Tokens belonging to the other sides are left as text in that side's
                // expression before evaluation.
                ss[0] = Calc.TextToInt(((DataTables.DataTableEvaluator)biao).Eval(f_setup.SupportEmbedLength.Replace(StringTable.StringLookup.ejmAsiCMZ(8406), "" + b1), 0));
                ss[1] = Calc.TextToInt(((DataTables.DataTableEvaluator)biao).Eval(f_setup.SupportEmbedLength.Replace(StringTable.StringLookup.ejmAsiCMZ(8412), "" + b3), 0));
                ss[2] = Calc.TextToInt(((DataTables.DataTableEvaluator)biao).Eval(f_setup.SupportEmbedLength.Replace(StringTable.StringLookup.ejmAsiCMZ(8418), "" + h1), 0));
                ss[3] = Calc.TextToInt(((DataTables.DataTableEvaluator)biao).Eval(f_setup.SupportEmbedLength.Replace(StringTable.StringLookup.ejmAsiCMZ(8424), "" + h3), 0));
            }
            else
            {
                // Settings that are neither the expression form nor the pattern tested here fall
                // through to the multiplier test and then to the half-dimension fallback.
                if (System.Text.RegularExpressions.Regex.IsMatch(f_setup.SupportEmbedLength, StringTable.StringLookup.ejmAsiCMZ(8430)))//如果是纯数字则左右上下都取为此值
                {
                    // The same integer anchorage is copied into all four sides. For example, a
                    // setting of "300" gives [300, 300, 300, 300].
                    int cd = Calc.TextToInt(f_setup.SupportEmbedLength);
                    ss[0] = cd;
                    ss[1] = cd;
                    ss[2] = cd;
                    ss[3] = cd;
                }
                else if (f_setup.SupportEmbedLength.Contains(StringTable.StringLookup.ejmAsiCMZ(8472)))
                {
                    // Multiplier form: the whole setting converted by TextToInt is multiplied by
                    // Calc.gjzj of the x criterion, and the result is truncated to int. For
                    // example, cd = 40 and a gjzj result of 12 give 480 for both left and right.
                    int cd = Calc.TextToInt(f_setup.SupportEmbedLength);
                    ss[0] = (int)(cd * Calc.gjzj(xpj));
                    ss[1] = ss[0];
                    // With an empty ypj, top and bottom keep their initial 0. This leaves the
                    // vertical anchorage out of the bottom-bar length sum for the second
                    // direction.
                    if (ypj != "") { ss[2] = (int)(cd * Calc.gjzj(ypj)); ss[3] = ss[2]; }
                }
                else
                {
                    // Fallback: each side's anchorage is half its support dimension, using integer
                    // division. For example, b1 = 250 gives 125 and b3 = 5 gives 2.
                    ss[0] = b1 / 2; ss[1] = b3 / 2;
                    ss[2] = h1 / 2; ss[3] = h3 / 2;
                }
            }
            return ss;
        }

        /// <summary>
        /// 计算各边扣除两端弯钩后的长度
        /// </summary>
        /// <returns>
        /// 返回规则:[左侧长度,右侧长度,上侧长度,下侧长度]
        /// </returns>
        public int[] DeductEndsLengths(int b1, int b3, int h1, int h3)
        {
            int[] ss = new int[4];//保存返回值
            // The deduction pair is derived from the BarSpec field, not from a parameter, so
            // callers must set BarSpec for the current bar before calling. Index 0 is taken off
            // the left and top sides, and index 1 off the right and bottom sides.
            int[] jgcd = Calc.BothEndsDeduction_Hook(f_setup.EdgeDeduction, BarSpec);
            // No clamping is applied. For example, b1 = 300 with a deduction of 25 gives 275, and
            // a deduction larger than the dimension gives a negative length.
            ss[0] = b1 - jgcd[0];
            ss[1] = b3 - jgcd[1];
            ss[2] = h1 - jgcd[0];
            ss[3] = h3 - jgcd[1];
            return ss;
        }

        /// <summary>
        /// 根据比例确定主筋布置起点
        /// </summary>
        /// <param name="pj">筋的判据值</param>
        /// <returns>起点的值</returns>
        public int LayingRebarOrigin(string pj)
        {
            int bjqd = 100;
            // The start offset is picked by the text of the BarStartOffset setting. One looked-up
            // value uses Calc.bjjj(pj) as is, another doubles it, and any other text is converted
            // with TextToInt and doubled, so "50" gives 100. Callers subtract this offset from
            // each span before dividing by the spacing.
            if (f_setup.BarStartOffset == StringTable.StringLookup.ejmAsiCMZ(8478))
            {
                bjqd = Calc.bjjj(pj);
            }
            else if (f_setup.BarStartOffset == StringTable.StringLookup.ejmAsiCMZ(8492))
            {
                bjqd = Calc.bjjj(pj) * 2;
            }
            else
            {
                bjqd = ((DataTables.DataTableEvaluator)biao).TextToInt(f_setup.BarStartOffset) * 2;
            }
            return bjqd;
        }

        /// <summary>
        /// 根据输入文本框的值得到输入值，如果只输入了一个值则返回这个值
        /// </summary>
        public string[] TextBoxValue(string pj)
        {
            // A looked-up sign is first swapped for another by ReplaceSign before the text is
            // split on ','. After the split, only the first two parts are used.
            pj = ((DataTables.DataTableEvaluator)biao).ReplaceSign(pj, StringTable.StringLookup.ejmAsiCMZ(8502), StringTable.StringLookup.ejmAsiCMZ(8524));
            string[] gg = new string[2];
            // A single value is duplicated into both slots, "a,b,c" keeps only "a" and "b", and an
            // empty string gives two empty strings.
            string[] a = pj.Split(',');
            gg[0] = a[0];
            if (a.Length > 1)
            {
                gg[1] = a[1];
            }
            else
            {
                gg[1] = a[0];
            }
            return gg;
        }

        /// <summary>
        /// 负筋计算
        /// </summary>
        public DataTable FJ_ToDetaiTable(DataGridView dgv, DataTable dt)
        {
            // The loop stops one short of RowCount, so the grid's last row is never read, for
            // example the new-row placeholder of an editable grid.
            for (int i = 0; i < dgv.RowCount - 1; i++)
            {
                // Only rows whose category column equals the negative-bar marker and whose last
                // column equals a looked-up flag produce output. Other rows are passed over
                // silently.
                if (dgv[StringTable.StringLookup.ejmAsiCMZ(8530), i].Value + "" == StringTable.StringLookup.ejmAsiCMZ(8544) && dgv[dgv.ColumnCount - 1, i].Value + "" == StringTable.StringLookup.ejmAsiCMZ(8554))
                {
                    // BarCount is a multiplier. When it is above 1, the quantity text becomes the
                    // count, a separator and BarCount instead of a bare number.
                    BarCount = ((DataTables.DataTableEvaluator)biao).TextToInt(dgv[StringTable.StringLookup.ejmAsiCMZ(8566), i].Value + "");
                    BarSpec = dgv[StringTable.StringLookup.ejmAsiCMZ(8586), i].Value + "";
                    // These fields are reset before the spec parse so that a value the parse does
                    // not write cannot carry over from the previous row.
                    Quantity = 0;
                    Grade1 = "";
                    Grade2 = "";
                    int jj = 0;
                    // The spec parse fills the count, both grades and the spacing jj by ref. The
                    // span-based count below is added onto whatever Quantity this parse returns.
                    Calc.gs_gg1_gg2_jj(BarSpec, ref Quantity, ref Grade1, ref Grade2, ref jj);
                    LayingOrigin = LayingRebarOrigin(BarSpec);
                    // The hook deduction is taken off each side width. A result of 0 or below
                    // later hides that side in the length text.
                    Width1 = ((DataTables.DataTableEvaluator)biao).TextToInt(dgv[StringTable.StringLookup.ejmAsiCMZ(8602), i].Value + "") - f_setup.NegativeHookDeduction;
                    Width3 = ((DataTables.DataTableEvaluator)biao).TextToInt(dgv[StringTable.StringLookup.ejmAsiCMZ(8620), i].Value + "") - f_setup.NegativeHookDeduction;
                    // The span cell is read with ToString(), so an empty (null) cell throws. Spans
                    // joined by '+' are counted one by one and then summed.
                    string gslss = dgv[StringTable.StringLookup.ejmAsiCMZ(8638), i].Value.ToString();
                    string[] ss = gslss.Split('+');
                    for (int j = 0; j < ss.Length; j++)
                    {
                        // Each segment adds round((span − origin) / jj + 1 + gssrsz). For example,
                        // span 3000, origin 100, jj 200 and gssrsz 0 give 14.5 + 1 = 15.5, which
                        // Math.Round takes to 16 under banker's rounding.
                        Quantity += (int)Math.Round((float.Parse(ss[j]) - LayingOrigin) / jj + 1 + g_setup.gssrsz);
                    }
                    // jishu is the number of output rows. When a second grade is present, the
                    // count is split: the first grade gets Calc.ceiling(Quantity/2 + 0.1, 1) and
                    // the second gets the rest.
                    int jishu = 1;
                    Quantity1 = Quantity;
                    if (Grade2 != "")
                    {
                        jishu = 2;
                        Quantity1 = Calc.ceiling((float)Quantity / 2 + 0.1, 1);
                        Quantity2 = Quantity - Quantity1;
                    }
                    // The shape code depends on the looked-up bar kind, on Calc.gjjb of the spec
                    // and on both deducted widths, so it must be computed after those widths.
                    ShapeCode = Calc.bjxh(StringTable.StringLookup.ejmAsiCMZ(8656), Calc.gjjb(BarSpec), Width1, Width3);
                    for (int j = 0; j < jishu; j++)
                    {
                        DataRow dr = dt.NewRow();
                        // Length text is left width, separator, span cell, separator, right width.
                        // A side whose width is 0 or below is left out, so widths 150 and 0 give
                        // "150", the separator and the span only.
                        dr[1] = (Width1 > 0 ? Width1 + StringTable.StringLookup.ejmAsiCMZ(8664) : "") + dgv[StringTable.StringLookup.ejmAsiCMZ(8670), i].Value + (Width3 > 0 ? StringTable.StringLookup.ejmAsiCMZ(8688) + Width3 : "");
                        dr[3] = ShapeCode;
                        // Only the first of the two rows carries the label and Grade1. The second
                        // row leaves column 0 empty, so a two-grade bar appears as one labelled
                        // entry followed by an unlabelled one.
                        if (j == 0)
                        {
                            dr[0] = dgv[StringTable.StringLookup.ejmAsiCMZ(8694), i].Value + "";
                            dr[2] = Grade1;
                            if (BarCount > 1) dr[4] = Quantity1 + StringTable.StringLookup.ejmAsiCMZ(8712) + BarCount;
                            else dr[4] = Quantity1;
                        }
                        else
                        {
                            dr[2] = Grade2;
                            if (BarCount > 1) dr[4] = Quantity2 + StringTable.StringLookup.ejmAsiCMZ(8718) + BarCount;
                            else dr[4] = Quantity2;
                        }
                        // Column 5 is a looked-up prefix followed by the spacing jj parsed from
                        // the spec.
                        dr[5] = StringTable.StringLookup.ejmAsiCMZ(8724) + jj;
                        dt.Rows.Add(dr);
                    }
                }
            }
            return dt;
        }

        /// <summary>
        /// 按底筋计算
        /// </summary>
        public DataTable BDJ_ToDetaiTable(DataGridView dgv, DataTable dt)
        {
            // Each matching row is handed to jisuanbandijin, which appends directly into dt. Its
            // return value is not needed, because the same table is returned here.
            for (int i = 0; i < dgv.RowCount - 1; i++)
            {
                if (dgv[StringTable.StringLookup.ejmAsiCMZ(8730), i].Value + "" == StringTable.StringLookup.ejmAsiCMZ(8744) && dgv[dgv.ColumnCount - 1, i].Value + "" == StringTable.StringLookup.ejmAsiCMZ(8752))
                {
                    jisuanbandijin(dgv, dt, i);
                }
            }
            return dt;
        }

        /// <summary>
        /// 布满计算
        /// </summary>
        public DataTable BMJ_ToDetaiTable(DataGridView dgv, DataTable dt)
        {
            // Each matching row is handed to jisuanbanmianjin, which appends into the shared dt.
            for (int i = 0; i < dgv.RowCount - 1; i++)
            {
                if (dgv[StringTable.StringLookup.ejmAsiCMZ(8764), i].Value + "" == StringTable.StringLookup.ejmAsiCMZ(8778) && dgv[dgv.ColumnCount - 1, i].Value + "" == StringTable.StringLookup.ejmAsiCMZ(8786))
                {
                    jisuanbanmianjin(dgv, dt, i);
                }
            }
            return dt;
        }

        /// <summary>
        /// 分布筋计算
        /// </summary>
        public DataTable FBJ_ToDetaiTable(DataGridView dgv, DataTable dt,bool fbjwg)
        {
            // The extra length is two laps plus a third of the rounding step, computed with
            // integer arithmetic. For example, lap 300 and step 100 give 600 + 33 = 633.
            int p = f_setup.DistributionLapLength * 2 + f_setup.DistributionLengthRounding / 3;
            for (int i = 0; i < dgv.RowCount - 1; i++)
            {
                if (dgv[StringTable.StringLookup.ejmAsiCMZ(8798), i].Value + "" == StringTable.StringLookup.ejmAsiCMZ(8812) && dgv[dgv.ColumnCount - 1, i].Value + "" == StringTable.StringLookup.ejmAsiCMZ(8822))
                {
                    BarCount = ((DataTables.DataTableEvaluator)biao).TextToInt(dgv[StringTable.StringLookup.ejmAsiCMZ(8834), i].Value + "");
                    BarSpec = dgv[StringTable.StringLookup.ejmAsiCMZ(8854), i].Value + "";
                    Grade = Calc.gjgg(BarSpec);
                    UnitWeight = Calc.bjjj(BarSpec);
                    // Distribution bars start at half the usual offset plus 20. For example, an
                    // offset of 200 becomes 120.
                    LayingOrigin = LayingRebarOrigin(BarSpec) / 2 + 20;
                    // Shape code 12121 is used only when fbjwg is set and Calc.gjjb of the spec
                    // equals a looked-up kind. Every other case gets 10000.
                    if (fbjwg && Calc.gjjb(BarSpec) == StringTable.StringLookup.ejmAsiCMZ(8864)) ShapeCode = 12121;
                    else ShapeCode = 10000;

                    // For j = 0 the code uses bh[1] as the length cell, bh[3] and bh[5] as the
                    // count cells and bh[6] as the column-5 prefix. For j = 1 it uses bh[4],
                    // bh[0], bh[2] and bh[7].
                    string[] bh = new string[] { StringTable.StringLookup.ejmAsiCMZ(8870), StringTable.StringLookup.ejmAsiCMZ(8878), StringTable.StringLookup.ejmAsiCMZ(8886), StringTable.StringLookup.ejmAsiCMZ(8894), StringTable.StringLookup.ejmAsiCMZ(8902), StringTable.StringLookup.ejmAsiCMZ(8910), StringTable.StringLookup.ejmAsiCMZ(8918), StringTable.StringLookup.ejmAsiCMZ(8930) };
                    // bh3 puts the label on the first row actually emitted. If the first direction
                    // is skipped, the second direction's row carries the label.
                    int bh3 = 0;
                    for (int j = 0; j < 2; j++)
                    {
                        Quantity1 = 0; Quantity2 = 0;
                        // A direction produces no row when its length cell is empty or equals a
                        // looked-up value.
                        if (dgv[bh[1 + 3 * j], i].Value + "" != "" && dgv[bh[1 + 3 * j], i].Value + "" != StringTable.StringLookup.ejmAsiCMZ(8942))
                        {
                            // Length is the cell value plus p, rounded by Calc.ceiling to the
                            // distribution rounding step.
                            XLength = Calc.ceiling(((DataTables.DataTableEvaluator)biao).TextToInt(dgv[bh[1 + 3 * j], i].Value + "") + p, f_setup.DistributionLengthRounding);
                            // The first count cell is always used. A non-empty second count cell
                            // adds a second count, and both land in one row's quantity as their
                            // sum.
                            Quantity1 = (int)Math.Round((double.Parse(dgv[bh[3 - 3 * j], i].Value + "") - LayingOrigin) / UnitWeight + 1 + g_setup.gssrsz);
                            if (dgv[bh[5 - 3 * j], i].Value + "" != "" && dgv[bh[5 - 3 * j], i].Value + "" != StringTable.StringLookup.ejmAsiCMZ(8948))
                            {
                                Quantity2 = (int)Math.Round((double.Parse(dgv[bh[5 - 3 * j], i].Value + "") - LayingOrigin) / UnitWeight + 1 + g_setup.gssrsz);
                            }
                            DataRow dr = dt.NewRow();
                            if (bh3 == 0) { dr[0] = dgv[StringTable.StringLookup.ejmAsiCMZ(8954), i].Value + ""; bh3++; }
                            dr[1] = XLength;
                            dr[2] = Grade;
                            dr[3] = ShapeCode;
                            if (BarCount > 1) dr[4] = (Quantity1 + Quantity2) + StringTable.StringLookup.ejmAsiCMZ(8972) + BarCount;
                            else dr[4] = (Quantity1 + Quantity2);
                            // Column 5 holds the direction's prefix followed by UnitWeight.
                            dr[5] = bh[6 + j] + UnitWeight;
                            dt.Rows.Add(dr);
                        }
                    }
                }
            }
            return dt;
        }

        /// <summary>
        /// 温度筋
        /// </summary>
        public DataTable WDJ_ToDetaiTable(DataGridView dgv, DataTable dt)
        {
            for (int i = 0; i < dgv.RowCount - 1; i++)
            {
                if (dgv[StringTable.StringLookup.ejmAsiCMZ(8978), i].Value + "" == StringTable.StringLookup.ejmAsiCMZ(8992) && dgv[dgv.ColumnCount - 1, i].Value + "" == StringTable.StringLookup.ejmAsiCMZ(9002))
                {
                    // Each matching row gives two schedule rows, an X row and then a Y row. Both
                    // use the same grade, shape code and end widths, and only the X row carries
                    // the label.
                    BarCount = ((DataTables.DataTableEvaluator)biao).TextToInt(dgv[StringTable.StringLookup.ejmAsiCMZ(9014), i].Value + "");
                    BarSpec = dgv[StringTable.StringLookup.ejmAsiCMZ(9034), i].Value + "";
                    Grade = Calc.gjgg(BarSpec);
                    UnitWeight = Calc.bjjj(BarSpec);
                    Width1 = ((DataTables.DataTableEvaluator)biao).TextToInt(dgv[StringTable.StringLookup.ejmAsiCMZ(9044), i].Value + "") - f_setup.NegativeHookDeduction;
                    Width3 = ((DataTables.DataTableEvaluator)biao).TextToInt(dgv[StringTable.StringLookup.ejmAsiCMZ(9052), i].Value + "") - f_setup.NegativeHookDeduction;
                    ShapeCode = Calc.bjxh(StringTable.StringLookup.ejmAsiCMZ(9060), Calc.gjjb(BarSpec), Width1, Width3);
                    // One full rounding step is added before Calc.ceiling. For example, span 3000,
                    // lap 300 and step 100 give 3000 + 600 + 100 = 3700 before rounding.
                    XLength = Calc.ceiling(((DataTables.DataTableEvaluator)biao).TextToInt(dgv[StringTable.StringLookup.ejmAsiCMZ(9068), i].Value + "") + f_setup.TemperatureLapLength * 2 + f_setup.TemperatureLengthRounding, f_setup.TemperatureLengthRounding);
                    // Unlike the other counts, this one subtracts (1 − gssrsz) instead of adding 1
                    // + gssrsz. For example, a width of 3000 with UnitWeight 200 and gssrsz 0
                    // gives 15 − 1 = 14.
                    XQuantity = (int)Math.Round(((DataTables.DataTableEvaluator)biao).TextToInt(dgv[StringTable.StringLookup.ejmAsiCMZ(9076), i].Value + "") / UnitWeight - (1 - g_setup.gssrsz));

                    DataRow dr = dt.NewRow();
                    dr[0] = dgv[StringTable.StringLookup.ejmAsiCMZ(9084), i].Value + "";
                    dr[1] = (Width1 > 0 ? Width1 + StringTable.StringLookup.ejmAsiCMZ(9102) : "") + XLength + (Width3 > 0 ? StringTable.StringLookup.ejmAsiCMZ(9108) + Width3 : "");
                    dr[2] = Grade;
                    dr[3] = ShapeCode;
                    if (BarCount > 1) dr[4] = XQuantity + StringTable.StringLookup.ejmAsiCMZ(9114) + BarCount;
                    else dr[4] = XQuantity;
                    dr[5] = StringTable.StringLookup.ejmAsiCMZ(9120) + UnitWeight;
                    dt.Rows.Add(dr);
                    // The Y row repeats the X computation with the second pair of columns.
                    YLength = Calc.ceiling(((DataTables.DataTableEvaluator)biao).TextToInt(dgv[StringTable.StringLookup.ejmAsiCMZ(9132), i].Value + "") + f_setup.TemperatureLapLength * 2 + f_setup.TemperatureLengthRounding, f_setup.TemperatureLengthRounding);
                    YQuantity = (int)Math.Round(((DataTables.DataTableEvaluator)biao).TextToInt(dgv[StringTable.StringLookup.ejmAsiCMZ(9140), i].Value + "") / UnitWeight - (1 - g_setup.gssrsz));
                    dr = dt.NewRow();
                    dr[1] = (Width1 > 0 ? Width1 + StringTable.StringLookup.ejmAsiCMZ(9148) : "") + YLength + (Width3 > 0 ? StringTable.StringLookup.ejmAsiCMZ(9154) + Width3 : "");
                    dr[2] = Grade;
                    dr[3] = ShapeCode;
                    if (BarCount > 1) dr[4] = YQuantity + StringTable.StringLookup.ejmAsiCMZ(9160) + BarCount;
                    else dr[4] = YQuantity;
                    dr[5] = StringTable.StringLookup.ejmAsiCMZ(9166) + UnitWeight;
                    dt.Rows.Add(dr);
                }
            }
            return dt;
        }

        /// <summary>
        /// 筒箍筋计算
        /// </summary>
        public DataTable TCJ_ToDetaiTable(DataGridView dgv, DataTable dt, string bw)
        {
            for (int i = 0; i < dgv.RowCount - 1; i++)
            {
                // Rows are matched against the bw argument instead of a fixed category, and bw is
                // also passed on to Calc.bjxh for the shape code.
                if (dgv[StringTable.StringLookup.ejmAsiCMZ(9178), i].Value + "" == bw && dgv[dgv.ColumnCount - 1, i].Value + "" == StringTable.StringLookup.ejmAsiCMZ(9192))
                {
                    // A row whose code cell is non-empty and exactly five characters long is left
                    // out here. Such rows match the five-character test that YXDB_ToDetaiTable
                    // uses to pick its rows.
                    if (dgv[StringTable.StringLookup.ejmAsiCMZ(9204), i].Value + "" != "" && dgv[StringTable.StringLookup.ejmAsiCMZ(9220), i].Value.ToString().Length == 5)
                    {
                        continue;
                    }
                    BarCount = ((DataTables.DataTableEvaluator)biao).TextToInt(dgv[StringTable.StringLookup.ejmAsiCMZ(9236), i].Value + "");
                    BarSpec = dgv[StringTable.StringLookup.ejmAsiCMZ(9256), i].Value + "";
                    // These widths are taken as entered, without the hook deduction used for
                    // negative bars.
                    Width1 = ((DataTables.DataTableEvaluator)biao).TextToInt(dgv[StringTable.StringLookup.ejmAsiCMZ(9272), i].Value + "");
                    Width3 = ((DataTables.DataTableEvaluator)biao).TextToInt(dgv[StringTable.StringLookup.ejmAsiCMZ(9290), i].Value + "");
                    Quantity = 0;
                    Grade1 = "";
                    Grade2 = "";
                    int jj = 0;
                    Calc.gs_gg1_gg2_jj(BarSpec, ref Quantity, ref Grade1, ref Grade2, ref jj);
                    // The count is built from spans only when the spec parse returned 0. An
                    // explicit count in the spec is used as is.
                    if (Quantity == 0)
                    {
                        LayingOrigin = LayingRebarOrigin(BarSpec);
                        string gslss = dgv[StringTable.StringLookup.ejmAsiCMZ(9308), i].Value.ToString();
                        string[] ss = gslss.Split('+');
                        for (int j = 0; j < ss.Length; j++)
                        {
                            Quantity += (int)Math.Round((double.Parse(ss[j]) - LayingOrigin) / jj + 1 + g_setup.gssrsz);
                        }
                    }
                    int jishu = 1;
                    Quantity1 = Quantity;
                    if (Grade2 != "")
                    {
                        jishu = 2;
                        Quantity1 = Calc.ceiling((float)Quantity / 2 + 0.1, 1);
                        Quantity2 = Quantity - Quantity1;
                    }
                    // The shape code uses bw as its kind, so rows of different bw values get
                    // separate shape codes.
                    ShapeCode = Calc.bjxh(bw, Calc.gjjb(BarSpec), Width1, Width3);
                    for (int j = 0; j < jishu; j++)
                    {
                        DataRow dr = dt.NewRow();
                        dr[1] = (Width1 > 0 ? Width1 + StringTable.StringLookup.ejmAsiCMZ(9326) : "") + dgv[StringTable.StringLookup.ejmAsiCMZ(9332), i].Value + (Width3 > 0 ? StringTable.StringLookup.ejmAsiCMZ(9350) + Width3 : "");
                        if (j == 0)
                        {
                            dr[0] = dgv[StringTable.StringLookup.ejmAsiCMZ(9356), i].Value + "";
                            dr[2] = Grade1;
                            if (BarCount > 1) dr[4] = Quantity1 + StringTable.StringLookup.ejmAsiCMZ(9374) + BarCount;
                            else dr[4] = Quantity1;
                        }
                        else
                        {
                            dr[2] = Grade2;
                            if (BarCount > 1) dr[4] = Quantity2 + StringTable.StringLookup.ejmAsiCMZ(9380) + BarCount;
                            else dr[4] = Quantity2;
                        }
                        dr[3] = ShapeCode;
                        // Column 5 comes in three forms. If a column contains a looked-up marker,
                        // it is prefix, jj and another column's text with a suffix. Otherwise a
                        // non-empty column goes before a separator and jj. If that column is also
                        // empty, a plain prefix with jj is used.
                        if ((dgv[StringTable.StringLookup.ejmAsiCMZ(9386), i].Value + "").Contains(StringTable.StringLookup.ejmAsiCMZ(9404)))
                        {
                            dr[5] = StringTable.StringLookup.ejmAsiCMZ(9410) + jj + StringTable.StringLookup.ejmAsiCMZ(9416) + dgv[StringTable.StringLookup.ejmAsiCMZ(9422), i].Value + StringTable.StringLookup.ejmAsiCMZ(9438);

                        }
                        else
                        {
                            if (dgv[StringTable.StringLookup.ejmAsiCMZ(9446), i].Value + "" != "")
                            {
                                dr[5] = dgv[StringTable.StringLookup.ejmAsiCMZ(9462), i].Value + StringTable.StringLookup.ejmAsiCMZ(9478) +  jj;
                            }
                            else
                                dr[5] =  StringTable.StringLookup.ejmAsiCMZ(9486) + jj;
                        }
                        dt.Rows.Add(dr);
                    }
                }
            }
            return dt;
        }

        /// <summary>
        /// Collects records for the rows with five-character codes. Each output row adds an
        /// ArrayList holding the seven row texts, the start code array, the end code array, a
        /// one-element Int64 array and a null. Rows that fail validation show a message and add
        /// nothing.
        /// </summary>
        public ArrayList YXDB_ToDetaiTable(DataGridView dgv, ArrayList arrL, string bw)
        {
            for (int i = 0; i < dgv.RowCount - 1; i++)
            {
                if (dgv[StringTable.StringLookup.ejmAsiCMZ(9492), i].Value + "" == bw && dgv[dgv.ColumnCount - 1, i].Value + "" == StringTable.StringLookup.ejmAsiCMZ(9506))
                {
                    // Only rows with a non-empty code of exactly five characters are handled.
                    if (dgv[StringTable.StringLookup.ejmAsiCMZ(9518), i].Value + "" != "" && dgv[StringTable.StringLookup.ejmAsiCMZ(9534), i].Value.ToString().Length == 5)
                    {
                        string aa = dgv[StringTable.StringLookup.ejmAsiCMZ(9550), i].Value.ToString();
                        // Characters 1–2 of the code give the start type, and characters 3 onward
                        // give the end type.
                        int aa1 = ((DataTables.DataTableEvaluator)biao).TextToInt(aa.Substring(1, 2));
                        // A zero type clears a cell in the input grid itself, so this method
                        // changes the grid it reads.
                        if (aa1 == 0)
                            dgv[StringTable.StringLookup.ejmAsiCMZ(9566), i].Value = "";
                        int aa2 = ((DataTables.DataTableEvaluator)biao).TextToInt(aa.Substring(3));
                        if (aa2 == 0)
                            dgv[StringTable.StringLookup.ejmAsiCMZ(9584), i].Value = "";
                        // A type above 12 prompts the user. Yes skips this row, and No stops the
                        // whole loop, returning only the records gathered so far.
                        if (aa1 > 12 || aa2 > 12)
                        {
                            DialogResult result = MessageBox.Show((i + 1) + StringTable.StringLookup.ejmAsiCMZ(9602), StringTable.StringLookup.ejmAsiCMZ(9664), MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                            if (result == DialogResult.Yes)
                            {
                                continue;
                            }
                            else break;
                        }
                        string qd = "";
                        // A null cell leaves the text empty, so Get_List returns an empty list for
                        // it.
                        if (dgv[StringTable.StringLookup.ejmAsiCMZ(9676), i].Value != null)
                            qd = dgv[StringTable.StringLookup.ejmAsiCMZ(9694), i].Value.ToString();
                        string end = "";
                        if (dgv[StringTable.StringLookup.ejmAsiCMZ(9712), i].Value != null)
                            end = dgv[StringTable.StringLookup.ejmAsiCMZ(9730), i].Value.ToString();
                        List<int> list = Get_List(qd);
                        List<int> list2 = Get_List(end);

                        // The number of values in the start list must fit the start type: 1–4 need
                        // one, 5–8 need two, 9 needs three, 10 needs four and 11–12 need two. Type
                        // 0 accepts any number of values.
                        if ((aa1 <= 0 || aa1 >= 5 || list.Count == 1) && (aa1 <= 4 || aa1 >= 9 || list.Count == 2) && (aa1 <= 10 || aa1 >= 15 || list.Count == 2) && ((aa1 == 9 || aa1 == 13 || aa1 == 14) ? list.Count == 3 : (aa1 != 10 || list.Count == 4)))
                        {
                            // The same count rules are checked for the end type against the end
                            // list.
                            if ((aa2 <= 0 || aa2 >= 5 || list2.Count == 1) && (aa2 <= 4 || aa2 >= 9 || list2.Count == 2) && (aa2 <= 10 || aa2 >= 15 || list2.Count == 2) && ((aa2 == 9 || aa2 == 13 || aa2 == 14) ? list2.Count == 3 : (aa2 != 10 || list2.Count == 4)))
                            {
                                BarCount = ((DataTables.DataTableEvaluator)biao).TextToInt(dgv[StringTable.StringLookup.ejmAsiCMZ(9840), i].Value + "");
                                BarSpec = dgv[StringTable.StringLookup.ejmAsiCMZ(9860), i].Value + "";
                                Quantity = 0;
                                Grade1 = "";
                                Grade2 = "";
                                int jj = 0;
                                Calc.gs_gg1_gg2_jj(BarSpec, ref Quantity, ref Grade1, ref Grade2, ref jj);
                                if (Quantity == 0)
                                {
                                    LayingOrigin = LayingRebarOrigin(BarSpec);
                                    string gslss = dgv[StringTable.StringLookup.ejmAsiCMZ(9876), i].Value.ToString();
                                    string[] ss = gslss.Split('+');
                                    for (int j = 0; j < ss.Length; j++)
                                    {
                                        // Here each span segment is rounded up by Calc.ceiling
                                        // with step 1, not by Math.Round as in the other methods.
                                        Quantity += Calc.ceiling((double.Parse(ss[j]) - LayingOrigin) / jj + 1+ g_setup.gssrsz, 1);
                                    }
                                }
                                int jishu = 1;
                                Quantity1 = Quantity;
                                if (Grade2 != "")
                                {
                                    jishu = 2;
                                    Quantity1 = Calc.ceiling((float)Quantity / 2 + 0.1, 1);
                                    Quantity2 = Quantity - Quantity1;
                                }
                                // The type code is put at index 0, so each array holds the type
                                // followed by its parsed numbers.
                                list.Insert(0, aa1);
                                list2.Insert(0, aa2);
                                int[] aaql1 = new int[list.Count];
                                list.CopyTo(aaql1);
                                int[] aaql2 = new int[list2.Count];
                                list2.CopyTo(aaql2);
                                // Int64.Parse throws a FormatException when this cell is empty or
                                // not an integer. The method has no handling for that.
                                Int64[] aatile = new Int64[] { Int64.Parse(dgv[StringTable.StringLookup.ejmAsiCMZ(9894), i].Value + "") };
                                for (int j = 0; j < jishu; j++)
                                {
                                    // Seven text slots are created. Only slots 0 (label), 3
                                    // (grade), 4 (quantity) and 5 (spacing) are filled, and the
                                    // rest stay empty.
                                    string[] rowTopAll = new string[] { "", "", "", "", "", "","" };
                                    if (j == 0)
                                    {
                                        rowTopAll[0] = dgv[StringTable.StringLookup.ejmAsiCMZ(9912), i].Value + "";
                                        rowTopAll[3] = Grade1;
                                        if (BarCount > 1) rowTopAll[4] = Quantity1 + StringTable.StringLookup.ejmAsiCMZ(9930) + BarCount;
                                        else rowTopAll[4] = Quantity1 + "";
                                    }
                                    else
                                    {
                                        rowTopAll[3] = Grade2;
                                        if (BarCount > 1) rowTopAll[4] = Quantity2 + StringTable.StringLookup.ejmAsiCMZ(9936) + BarCount;
                                        else rowTopAll[4] = Quantity2 + "";
                                    }
                                    rowTopAll[5] = StringTable.StringLookup.ejmAsiCMZ(9942) + jj;
                                    // The record order is row texts, start array, end array, the
                                    // Int64 value, then null. The same arrays are shared by both
                                    // records of a two-grade row.
                                    ArrayList ss = new ArrayList();
                                    ss.Add(rowTopAll);
                                    ss.Add(aaql1);
                                    ss.Add(aaql2);
                                    ss.Add(aatile);
                                    ss.Add(null);
                                    arrL.Add(ss);
                                }
                            }
                            else
                                MessageBox.Show((i + 1) + StringTable.StringLookup.ejmAsiCMZ(9794), StringTable.StringLookup.ejmAsiCMZ(9828), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                            MessageBox.Show((i + 1) + StringTable.StringLookup.ejmAsiCMZ(9748), StringTable.StringLookup.ejmAsiCMZ(9782), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            return arrL;
        }

        /// <summary>
        /// 按底筋计算
        /// </summary>
        private DataTable jisuanbandijin(DataGridView dgv, DataTable dt, int i)
        {
            // The bar multiplier and the four support dimensions are read once per grid row. Both
            // bar directions then reuse them.
            BarCount = ((DataTables.DataTableEvaluator)biao).TextToInt(dgv[StringTable.StringLookup.ejmAsiCMZ(9948), i].Value + "");
            // Left and right anchorages feed the j = 0 length and top and bottom feed j = 1. Two
            // columns are passed as the x and y criteria for the multiplier form.
            int[] aa = AnchorageLength(((DataTables.DataTableEvaluator)biao).TextToInt(dgv[StringTable.StringLookup.ejmAsiCMZ(9968), i].Value + ""), ((DataTables.DataTableEvaluator)biao).TextToInt(dgv[StringTable.StringLookup.ejmAsiCMZ(9976), i].Value + ""), ((DataTables.DataTableEvaluator)biao).TextToInt(dgv[StringTable.StringLookup.ejmAsiCMZ(9984), i].Value + ""), ((DataTables.DataTableEvaluator)biao).TextToInt(dgv[StringTable.StringLookup.ejmAsiCMZ(9992), i].Value + ""), dgv[StringTable.StringLookup.ejmAsiCMZ(10000), i].Value + "", dgv[StringTable.StringLookup.ejmAsiCMZ(10010), i].Value + "");
            // bh[0] and bh[1] are the spec cells for the two directions, and bh[2] and bh[3] are
            // span cells. Each direction's length span is the other direction's count span. bh[4]
            // and bh[5] are column-5 prefixes, and bh[6] and bh[7] are the cells used when a bar
            // is split.
            string[] bh = new string[] { StringTable.StringLookup.ejmAsiCMZ(10020), StringTable.StringLookup.ejmAsiCMZ(10030), StringTable.StringLookup.ejmAsiCMZ(10040), StringTable.StringLookup.ejmAsiCMZ(10048), StringTable.StringLookup.ejmAsiCMZ(10056), StringTable.StringLookup.ejmAsiCMZ(10068), StringTable.StringLookup.ejmAsiCMZ(10080), StringTable.StringLookup.ejmAsiCMZ(10088) };
            for (int j = 0; j < 2; j++)
            {
                // A direction with an empty spec cell produces no rows.
                if (dgv[bh[j], i].Value + "" != "")
                {
                    BarSpec = dgv[bh[j], i].Value + "";
                    Quantity = 0;
                    Grade1 = "";
                    Grade2 = "";
                    int jj = 0;
                    Calc.gs_gg1_gg2_jj(BarSpec, ref Quantity, ref Grade1, ref Grade2, ref jj);
                    LayingOrigin = LayingRebarOrigin(BarSpec);
                    // For example, anchorages 150 and 150 with a span of 3000 give 3300, which
                    // Calc.ceiling then rounds to the bottom-bar rounding step.
                    Length = Calc.ceiling(aa[2 * j] + aa[1 + 2 * j] + ((DataTables.DataTableEvaluator)biao).TextToInt(dgv[bh[2 + j], i].Value + ""), f_setup.BottomBarRounding);
                    if (Quantity == 0)
                    {
                        // The count is derived from the other span only when the spec parse gave
                        // none, using TextToNum instead of TextToInt.
                        Quantity = (int)Math.Round((((DataTables.DataTableEvaluator)biao).TextToNum(dgv[bh[3 - j], i].Value + "") - LayingOrigin) / jj + 1 + g_setup.gssrsz);
                    }

                    int jishu = 1;//表示要几根筋
                    bool left_right = false;
                    // When both looked-up columns are filled, the bar is split into two lengths
                    // instead of two grades. Grade2 is then ignored and the loop below runs once.
                    if (dgv[StringTable.StringLookup.ejmAsiCMZ(10096), i].Value + "" != "" && dgv[StringTable.StringLookup.ejmAsiCMZ(10104), i].Value + "" != "")
                    {
                        left_right = true;
                    }
                    Quantity1 = Quantity;
                    if (Grade2 != "" && !left_right)
                    {
                        jishu = 2;
                        Quantity1 = Calc.ceiling((float)Quantity / 2 + 0.1, 1);
                        Quantity2 = Quantity - Quantity1;
                    }
                    ShapeCode = Calc.bjxh(StringTable.StringLookup.ejmAsiCMZ(10112), Calc.gjjb(BarSpec), 0, 0);
                    for (int h = 0; h < jishu; h++)
                    {
                        if (!left_right)
                        {
                            DataRow dr = dt.NewRow();
                            dr[1] = Length;
                            dr[3] = ShapeCode;
                            if (h == 0)
                            {
                                if (j == 0)
                                    dr[0] = dgv[StringTable.StringLookup.ejmAsiCMZ(10120), i].Value + "";
                                dr[2] = Grade1;
                                if (BarCount > 1) dr[4] = Quantity1 + StringTable.StringLookup.ejmAsiCMZ(10138) + BarCount;
                                else dr[4] = Quantity1;
                            }
                            else
                            {
                                dr[2] = Grade2;
                                if (BarCount > 1) dr[4] = Quantity2 + StringTable.StringLookup.ejmAsiCMZ(10144) + BarCount;
                                else dr[4] = Quantity2;
                            }
                            dr[5] = bh[4 + j] + jj;
                            dt.Rows.Add(dr);
                        }
                        else
                        {
                            // In the split case, the count over one part of the span goes to
                            // Quantity1 and the remainder of the total goes to Quantity2.
                            Quantity1 = (int)Math.Round((double.Parse(dgv[bh[7 - j], i].Value + "") - LayingOrigin) / jj + 1 + g_setup.gssrsz);
                            Quantity2 = Quantity - Quantity1;
                            DataRow dr = dt.NewRow();
                            if (j == 0)
                                dr[0] = dgv[StringTable.StringLookup.ejmAsiCMZ(10150), i].Value + "";
                            dr[1] = Length;
                            dr[2] = Grade1;
                            dr[3] = ShapeCode;
                            if (BarCount > 1) dr[4] = Quantity1 + StringTable.StringLookup.ejmAsiCMZ(10168) + BarCount;
                            else dr[4] = Quantity1;
                            dr[5] = bh[4 + j] + jj;
                            dt.Rows.Add(dr);
                            dr = dt.NewRow();
                            // The second length is rounded to the nearest step with a +0.1 bias
                            // instead of Calc.ceiling. For example, anchorages 300, span 2430 and
                            // step 50 give 2730 / 50 + 0.1 = 54.7, which rounds to 55 and gives
                            // 2750. This row has no label and no column-5 text.
                            dr[1] = (int)Math.Round((aa[2 * j] + aa[1 + 2 * j] + double.Parse(dgv[bh[6 + j], i].Value + "")) / f_setup.BottomBarRounding + 0.1) * f_setup.BottomBarRounding;
                            dr[2] = Grade1;
                            dr[3] = ShapeCode;
                            if (BarCount > 1) dr[4] = Quantity2 + StringTable.StringLookup.ejmAsiCMZ(10174) + BarCount;
                            else dr[4] = Quantity2;
                            dt.Rows.Add(dr);
                        }

                    }
                }
            }

            return dt;
        }

        /// <summary>
        /// 布满计算
        /// </summary>
        private DataTable jisuanbanmianjin(DataGridView dgv, DataTable dt, int i)
        {
            BarCount = ((DataTables.DataTableEvaluator)biao).TextToInt(dgv[StringTable.StringLookup.ejmAsiCMZ(10180), i].Value + "");
            string[] bh = new string[] { StringTable.StringLookup.ejmAsiCMZ(10232), StringTable.StringLookup.ejmAsiCMZ(10242), StringTable.StringLookup.ejmAsiCMZ(10252), StringTable.StringLookup.ejmAsiCMZ(10260), StringTable.StringLookup.ejmAsiCMZ(10268), StringTable.StringLookup.ejmAsiCMZ(10280), StringTable.StringLookup.ejmAsiCMZ(10292), StringTable.StringLookup.ejmAsiCMZ(10300) };
            for (int j = 0; j < 2; j++)
            {
                if (dgv[bh[j], i].Value + "" != "")
                {
                    BarSpec = dgv[bh[j], i].Value + "";
                    Quantity = 0;
                    Grade1 = "";
                    Grade2 = "";
                    int jj = 0;
                    Calc.gs_gg1_gg2_jj(BarSpec, ref Quantity, ref Grade1, ref Grade2, ref jj);
                    // DeductEndsLengths reads the BarSpec field assigned just above, so the
                    // deducted lengths are recomputed for each direction's own bar. Moving this
                    // call before that assignment would use the previous bar's spec.
                    int[] aa = DeductEndsLengths(((DataTables.DataTableEvaluator)biao).TextToInt(dgv[StringTable.StringLookup.ejmAsiCMZ(10200), i].Value + ""), ((DataTables.DataTableEvaluator)biao).TextToInt(dgv[StringTable.StringLookup.ejmAsiCMZ(10208), i].Value + ""), ((DataTables.DataTableEvaluator)biao).TextToInt(dgv[StringTable.StringLookup.ejmAsiCMZ(10216), i].Value + ""), ((DataTables.DataTableEvaluator)biao).TextToInt(dgv[StringTable.StringLookup.ejmAsiCMZ(10224), i].Value + ""));
                    LayingOrigin = LayingRebarOrigin(BarSpec);
                    Length = Calc.ceiling(aa[2 * j] + aa[1 + 2 * j] + ((DataTables.DataTableEvaluator)biao).TextToInt(dgv[bh[2 + j], i].Value + ""), f_setup.BottomBarRounding);
                    if (Quantity == 0)
                    {
                        // float.Parse throws when the count span cell is empty or not numeric.
                        Quantity = (int)Math.Round((float.Parse(dgv[bh[3 - j], i].Value + "") - LayingOrigin) / jj + 1 + g_setup.gssrsz);
                    }
                    int jishu = 1;//表示要几根筋
                    Quantity1 = Quantity;
                    if (Grade2 != "")
                    {
                        jishu = 2;
                        Quantity1 = Calc.ceiling((float)Quantity / 2 + 0.1, 1);
                        Quantity2 = Quantity - Quantity1;
                    }
                    // End widths are read as entered, without the hook deduction, and are used
                    // only for the shape code and the length text.
                    Width1 = ((DataTables.DataTableEvaluator)biao).TextToInt(dgv[StringTable.StringLookup.ejmAsiCMZ(10308), i].Value + "");
                    Width3 = ((DataTables.DataTableEvaluator)biao).TextToInt(dgv[StringTable.StringLookup.ejmAsiCMZ(10316), i].Value + "");
                    ShapeCode = Calc.bjxh(StringTable.StringLookup.ejmAsiCMZ(10324), Calc.gjjb(BarSpec), Width1, Width3);
                    for (int h = 0; h < jishu; h++)
                    {
                        DataRow dr = dt.NewRow();
                        // The length text follows the same pattern as for negative bars: positive
                        // end widths around the rounded length.
                        dr[1] = (Width1 > 0 ? Width1 + StringTable.StringLookup.ejmAsiCMZ(10332) : "") + Length + (Width3 > 0 ? StringTable.StringLookup.ejmAsiCMZ(10338) + Width3 : "");
                        dr[3] = ShapeCode;
                        if (h == 0)
                        {
                            if (j == 0)
                                dr[0] = dgv[StringTable.StringLookup.ejmAsiCMZ(10344), i].Value + "";
                            dr[2] = Grade1;
                            if (BarCount > 1) dr[4] = Quantity1 + StringTable.StringLookup.ejmAsiCMZ(10362) + BarCount;
                            else dr[4] = Quantity1;
                        }
                        else
                        {
                            dr[2] = Grade2;
                            if (BarCount > 1) dr[4] = Quantity2 + StringTable.StringLookup.ejmAsiCMZ(10368) + BarCount;
                            else dr[4] = Quantity2;
                        }
                        dr[5] = bh[4 + j] + jj;
                        dt.Rows.Add(dr);
                    }

                }
            }

            return dt;
        }

        /// <summary>
        /// 水池壁板钢筋统计表处理
        /// </summary>
        public DataTable SCSXB_ToDetaiTable(DataGridView dgv, DataTable dt)
        {
            for (int i = 0; i < dgv.RowCount - 1; i++)
            {
                // One pass sends each matching row either to the bottom-bar calculation or to the
                // full-layer calculation, so output rows follow the grid order.
                if (dgv[StringTable.StringLookup.ejmAsiCMZ(10374), i].Value + "" == StringTable.StringLookup.ejmAsiCMZ(10388) && dgv[dgv.ColumnCount - 1, i].Value + "" == StringTable.StringLookup.ejmAsiCMZ(10400))
                {
                    jisuanbandijin(dgv, dt, i);
                }
                else if (dgv[StringTable.StringLookup.ejmAsiCMZ(10412), i].Value + "" == StringTable.StringLookup.ejmAsiCMZ(10426) && dgv[dgv.ColumnCount - 1, i].Value + "" == StringTable.StringLookup.ejmAsiCMZ(10438))
                {
                    jisuanbanmianjin(dgv, dt, i);
                }
            }
            return dt;
        }

        /// <summary>
        /// Collects every match of a looked-up pattern in the text, in order, as integers. Empty
        /// text gives an empty list.
        /// </summary>
        private List<int> Get_List(string txt)
        {
            List<int> aa = new List<int>();
            Regex numRegex = new Regex(StringTable.StringLookup.ejmAsiCMZ(10450));
            for (Match m = numRegex.Match(txt); m.Success; m = m.NextMatch())
            {
                aa.Add(((DataTables.DataTableEvaluator)biao).TextToInt(m.Value));
            }
            return aa;
        }

        /// <summary>
        /// Creates only the helper objects. g_setup and f_setup are left null and must be assigned
        /// by the caller before any calculation.
        /// </summary>
        public RebarSchedule()
        {
            this.Calc = new Publics.Methods();
            this.biao = new DataTables.TongYongBiao();
            ReinforcementDiameter = 0;
        }
    }
}
