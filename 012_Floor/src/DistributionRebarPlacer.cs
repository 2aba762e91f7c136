/*
 * Lets the user pick areas in CAD, draws temperature bars or scattered distribution bars with
 * labels for each pick, and keeps one schedule row per distinct bar group in the DataGridView it
 * is given. Both public methods follow the same path. They connect to CAD and return at once if
 * that fails, then add a layer and loop over up to 99 picks until a click throws. Picked
 * coordinates become lengths and counts in inherited fields such as BarSpec, UnitWeight, XLength
 * and XQuantity. Each pick either reuses the number of a matching grid row and raises its count,
 * or takes the next number for its row type and appends a row.
 */
using System;
using System.Windows.Forms;
using Publics;
using System.Runtime.CompilerServices;

namespace Floor
{
    public class DistributionRebarPlacer : RebarSchedule
    {
        /// <summary>
        /// One CAD session used by both methods; each connects it first and calls SetWindow once
        /// its pick loop ends.
        /// </summary>
        private Acad cad = new Acad();

        /// <summary>
        /// 拾取温度钢筋
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PickTemperatureSteel(DataGridView dgv)
        {
            // If the connection fails, nothing is drawn and the grid is left unchanged.
            if (!cad.ConnectCAD(g_setup)) return;
            cad.AddLayer(HBString.BZ_LAYERING, 5);
            string[] xy = new string[2] { HBString.BZ_ORIGIN, HBString.BZ_ENDING };
            // Bar spec and the UnitWeight divisor are set once, so every pick in one call uses the
            // unmarked temperature bar.
            BarSpec = f_setup.UnmarkedTemperatureBar;
            UnitWeight = Calc.bjjj(BarSpec);
            // Runs at most 99 picks; the usual exit is the break in the catch below, taken when
            // any click throws.
            for (int bj = 1; bj < 100; bj++)
            {
                // x collects [first x, second x, first y, second y]: pass j = 0 keeps the X
                // coordinate of two clicks and pass j = 1 keeps the Y coordinate of two more
                // clicks.
                double[] x = new double[4];
                double[] c = new double[2];
                try
                {
                    for (int j = 0; j < 2; j++)
                    {
                        c = cad.ClickSelectPoint(xy[j] + HBString.BZPICK);
                        x[2 * j] = c[j];
                        c = cad.ClickSelectPoint(c, xy[j] + HBString.BZSWAP3);
                        x[1 + 2 * j] = c[j];
                    }
                }
                catch { break; }
                // nx is the first row whose number cell is empty, where a new row's values are
                // written; if no such row exists, nx stays 0.
                int nx = 0;
                int row = 0;
                for (int i = 0; i < dgv.RowCount; i++)
                {
                    if (Convert.ToString(dgv[0, i].Value) == "")
                    {
                        nx = i;
                        break;
                    }
                }

                // Width2 and Height2 are the picked X and Y spans passed through Calc.ceiling with
                // 5; a second click left of or below the first gives a negative difference.
                Width2 = Calc.ceiling(x[1] - x[0], 5);
                Height2 = Calc.ceiling(x[3] - x[2], 5);
                row = nx;
                bianhao = "";
                // With merging on, a pick matches an earlier row above nx with the same type in
                // column 1, the same bar spec in column 13, and column 4 and 7 spans equal to
                // Width2 and Height2.
                if (f_setup.MergeIdenticalFlag)
                {
                    for (int i = 0; i < nx; i++)
                    {
                        if (Convert.ToString(dgv[0, i].Value) != "")
                        {
                            if (Convert.ToString(dgv[1, i].Value) != HBString.ZBMYNW) continue;
                            if (Convert.ToString(dgv[13, i].Value) != BarSpec) continue;
                            if (Calc.TextToInt(Convert.ToString(dgv[4, i].Value)) == Width2 && Calc.TextToInt(Convert.ToString(dgv[7, i].Value)) == Height2)
                            {
                                bianhao = Convert.ToString(dgv[0, i].Value);
                                // The count in column 2 goes up by one; row is set below nx, so no
                                // new grid row is added.
                                dgv[2, i].Value = Calc.TextToInt(Convert.ToString(dgv[2, i].Value)) + 1;
                                row = i;
                                break;
                            }
                        }

                    }

                }
                // With no match, the number is one more than the value TextToInt reads from the
                // last row of this type, scanning up from nx; with no such row b stays 0 and the
                // number is 1.
                if (bianhao == "")
                {
                    int b = 0;
                    for (int i = nx - 1; i >= 0; i--)
                    {
                        if (Convert.ToString(dgv[1, i].Value) == HBString.ZBMYNW)
                        {
                            b = Calc.TextToInt(Convert.ToString(dgv[0, i].Value));
                            break;
                        }
                    }
                    bianhao = (b + 1) + HBString.ZBHZMZ;
                }

                // Length is the X span plus two laps plus one rounding step, passed through
                // Calc.ceiling with that step; the count divides the Y span by UnitWeight and
                // subtracts 1 - gssrsz. Example: Height2 3000, UnitWeight 200, gssrsz 0.4 gives 15
                // - 0.6 = 14.4, rounded to 14.
                XLength = Calc.ceiling(Width2 + f_setup.TemperatureLapLength * 2 + f_setup.TemperatureLengthRounding, f_setup.TemperatureLengthRounding);
                XQuantity = (int)Math.Round((Height2 / UnitWeight - (1 - g_setup.gssrsz)));
                double[] xsx = new double[8];
                double[] xwz = new double[3];
                // Four x,y points: the X bar runs along the middle height of the area from one lap
                // left of the first X pick, with both ends turned down by UnmarkedSlabThickness.
                xsx[2] = x[0] - f_setup.TemperatureLapLength;
                xsx[3] = (x[2] + x[3]) / 2;
                xsx[0] = xsx[2];
                xsx[1] = xsx[3] - f_setup.UnmarkedSlabThickness;
                xsx[4] = xsx[2] + XLength;
                xsx[5] = xsx[3];
                xsx[6] = xsx[4];
                xsx[7] = xsx[1];
                cad.DrawPolyLine(HBString.TEMPERATURE_X, xsx, g_setup.hxxk, -1, -1);
                // The quantity@length text sits 50 right of the area's middle and 50 above the
                // bar; the number text goes 100 + bzzg lower.
                xwz[0] = (x[0] + x[1]) / 2 + 50;
                xwz[1] = xsx[3] + 50;
                cad.DimensionText(HBString.TEMPERATURE_X_Q, XQuantity + "@" + XLength, xwz, g_setup.bzzg);
                xwz[1] = xwz[1] - 100 - g_setup.bzzg;
                cad.DimensionText(HBString.DIAMETER, bianhao, xwz, g_setup.bzzg);

                // Puts the text Y back on the bar line before it is reused for the Y label.
                xwz[1] = xsx[3] + 50;
                YLength = Calc.ceiling(Height2 + f_setup.TemperatureLapLength * 2 + f_setup.TemperatureLengthRounding, f_setup.TemperatureLengthRounding);
                // Y bars mirror the X case: their length comes from Height2 and their count from
                // Width2.
                YQuantity = (int)Math.Round(Width2 / UnitWeight - (1 - g_setup.gssrsz));
                // The Y bar runs up the middle width from one lap below the first Y pick, with
                // both ends offset right by UnmarkedSlabThickness.
                xsx[2] = (x[0] + x[1]) / 2;
                xsx[3] = x[2] - f_setup.TemperatureLapLength;
                xsx[0] = xsx[2] + f_setup.UnmarkedSlabThickness;
                xsx[1] = xsx[3];
                xsx[4] = xsx[2];
                xsx[5] = xsx[3] + YLength;
                xsx[6] = xsx[0];
                xsx[7] = xsx[5];
                cad.DrawPolyLine(HBString.HUATU_TEMPERATURE_Y, xsx, g_setup.hxxk, -1, -1);
                xwz[0] = xwz[0] - 100;

                // 1.571 approximates π/2; this is the only text call here that is given this extra
                // argument.
                cad.DimensionText(HBString.TEMPERATURE_Y_Q, YQuantity + "@" + YLength, xwz, g_setup.bzzg, 1.571f);
                // row still equals nx only when no merge took place. In that case a row is filled
                // at nx with the number, the type, count 1, spans in columns 4 and 7, slab
                // thickness in columns 3, 5, 6 and 8, the bar spec in column 13, and false in the
                // last column.
                if (row >= nx)
                {
                    // Rows.Add appends at the end, while the values go to index nx, the first row
                    // with an empty number cell.
                    dgv.Rows.Add();
                    dgv[0, nx].Value = bianhao;
                    dgv[1, nx].Value = HBString.ZBMYNW;
                    dgv[2, nx].Value = 1;
                    dgv[3, nx].Value = f_setup.UnmarkedSlabThickness;

                    dgv[4, nx].Value = Width2;
                    dgv[5, nx].Value = f_setup.UnmarkedSlabThickness;
                    dgv[6, nx].Value = f_setup.UnmarkedSlabThickness;

                    dgv[7, nx].Value = Height2;
                    dgv[8, nx].Value = f_setup.UnmarkedSlabThickness;

                    dgv[13, nx].Value = BarSpec;
                    dgv[dgv.ColumnCount - 1, nx].Value = false;
                }
            }
            cad.SetWindow();

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PickScatterSteel(DataGridView dgv)
        {
            if (!cad.ConnectCAD(g_setup)) return;
            cad.AddLayer(HBString.DUANDIAN_LAYER, 2);
            string[] se = new string[2] { HBString.DDORIGIN, HBString.DDENDING };
            BarSpec = f_setup.UnmarkedDistributionBar;
            UnitWeight = Calc.bjjj(BarSpec);
            // Here LayingOrigin is half of LayingRebarOrigin plus 20. dbQD is two laps plus a
            // third of the rounding step, and being an int expression its division truncates: lap
            // 150 and rounding 50 give 300 + 16 = 316.
            LayingOrigin = LayingRebarOrigin(BarSpec) / 2 + 20;
            int dbQD = f_setup.DistributionLapLength * 2 + f_setup.DistributionLengthRounding / 3;
            // Up to 99 picks; a throw on the first click of either axis ends the loop.
            for (int i = 1; i < 100; i++)
            {
                // aa[0..3] hold up to four X coordinates and aa[4..7] up to four Y coordinates.
                // Clicks after the first on each axis are optional, and any not taken stay 0,
                // which the code below reads as not picked.
                double[] aa = new double[8];
                try
                {
                    for (int j = 0; j < 2; j++)
                    {
                        double[] m = cad.ClickSelectPoint(se[j] + HBString.DDPICK);
                        aa[4 * j] = m[j];
                        // A throw on the second to fourth click only stops picking on that axis,
                        // leaving its remaining slots at 0.
                        for (int n = 1; n < 4; n++)
                        {
                            try
                            {
                                m = cad.ClickSelectPoint(m, se[j] + HBString.DDSWAP + (n + 1) + HBString.SWAP);
                                aa[n + 4 * j] = m[j];
                            }
                            catch
                            {
                                break;
                            }
                        }

                    }
                }
                catch { break; }

                try
                {
                    string d = "";
                    string dz = "";
                    Quantity1 = 0;
                    Quantity2 = 0;
                    XLength = 0;
                    // X bars need all four X picks. Their length is the middle X segment plus
                    // dbQD, and their count is summed over the first and last Y segments, each
                    // counted only when longer than 100.
                    if (aa[3] != 0)
                    {
                        XLength = Calc.ceiling(Math.Abs(aa[2] - aa[1]) + dbQD, f_setup.DistributionLengthRounding);
                        if (Math.Abs(aa[5] - aa[4]) > 100)
                        {
                            // Example: a 1070 Y segment with LayingOrigin 70, UnitWeight 200 and
                            // gssrsz 0.4 gives 1000 / 200 + 1 + 0.4 = 6.4, rounded to 6.
                            Quantity1 = (int)Math.Round(((Math.Abs(aa[5] - aa[4]) - LayingOrigin) / UnitWeight + 1 + g_setup.gssrsz));
                        }
                        if (aa[7] != 0 && Math.Abs(aa[7] - aa[6]) > 100)
                        {
                            Quantity2 = (int)Math.Round(((Math.Abs(aa[7] - aa[6]) - LayingOrigin) / UnitWeight + 1 + g_setup.gssrsz));
                        }
                        XQuantity = Quantity1 + Quantity2;
                        if (XQuantity > 0) d = XQuantity + "@" + XLength;
                    }
                    // Counters are cleared so the Y total does not carry the X counts.
                    Quantity1 = 0;
                    Quantity2 = 0;
                    YLength = 0;
                    // Y bars mirror this: length from the middle Y segment, count from the first
                    // and last X segments.
                    if (aa[7] != 0)
                    {
                        YLength = Calc.ceiling(Math.Abs(aa[6] - aa[5]) + dbQD, f_setup.DistributionLengthRounding);
                        if (Math.Abs(aa[1] - aa[0]) > 100)
                        {
                            Quantity1 = (int)Math.Round(((Math.Abs(aa[1] - aa[0]) - LayingOrigin) / UnitWeight + 1 + g_setup.gssrsz));
                        }
                        if (aa[3] != 0 && Math.Abs(aa[3] - aa[2]) > 100)
                        {
                            Quantity2 = (int)Math.Round(((Math.Abs(aa[3] - aa[2]) - LayingOrigin) / UnitWeight + 1 + g_setup.gssrsz));
                        }
                        YQuantity = Quantity1 + Quantity2;
                        if (YQuantity > 0) dz = YQuantity + "@" + YLength;
                    }

                    // As in the temperature method, nx is the first row with an empty number cell
                    // and becomes the target for a new row.
                    int nx = 0;
                    int row = 0;
                    for (int j = 0; j < dgv.RowCount; j++)
                    {
                        if (Convert.ToString(dgv[0, j].Value) == "")
                        {
                            nx = j;
                            break;
                        }
                    }
                    row = nx;
                    bianhao = "";
                    if (f_setup.MergeIdenticalFlag)
                    {
                        for (int j = 0; j < nx; j++)
                        {
                            if (Convert.ToString(dgv[0, j].Value) != "")
                            {
                                if (Convert.ToString(dgv[1, j].Value) != HBString.ZBMYWZ) continue;
                                if (Convert.ToString(dgv[13, j].Value) != BarSpec) continue;
                                int dbql1 = 0;
                                // A stored span whose text is one character, such as 0, leaves the
                                // derived length at 0, so it matches a pick with no bars in that
                                // direction.
                                if (Convert.ToString(dgv[4, j].Value).Length > 1)
                                {
                                    dbql1 = Calc.ceiling((Calc.TextToInt(Convert.ToString(dgv[4, j].Value)) + dbQD), f_setup.DistributionLengthRounding);
                                }
                                int dbql2 = 0;
                                if (Convert.ToString(dgv[7, j].Value).Length > 1)
                                {
                                    dbql2 = Calc.ceiling((Calc.TextToInt(Convert.ToString(dgv[7, j].Value)) + dbQD), f_setup.DistributionLengthRounding);
                                }
                                bool bz = false;
                                // With no X bars, a row matches when the count derived from its
                                // column 4 equals YQuantity and its derived Y length equals
                                // YLength. With no Y bars, the count from column 8 must equal
                                // XQuantity and the X length must match. With both, only the two
                                // lengths are compared.
                                if (XLength == 0)
                                {
                                    if ((int)Math.Round((((Calc.TextToInt(Convert.ToString(dgv[4, j].Value)) - LayingOrigin) / UnitWeight + 1) + g_setup.gssrsz)) == YQuantity && YLength == dbql2) bz = true;
                                }
                                else if (YLength == 0)
                                {
                                    if ((int)Math.Round((((Calc.TextToInt(Convert.ToString(dgv[8, j].Value)) - LayingOrigin) / UnitWeight + 1) + g_setup.gssrsz)) == XQuantity && XLength == dbql1) bz = true;
                                }
                                else if (XLength == dbql1 && YLength == dbql2) bz = true;
                                if (bz)
                                {
                                    bianhao = Convert.ToString(dgv[0, j].Value);
                                    // The count in column 2 of the reused row goes up by one.
                                    dgv[2, j].Value = (Calc.TextToInt(Convert.ToString(dgv[2, j].Value)) + 1);
                                    row = j;
                                    break;
                                }
                            }

                        }

                    }
                    // Numbering follows the same rule as the temperature rows, counted only over
                    // rows of this type.
                    if (bianhao == "")
                    {
                        int b = 0;
                        for (int j = nx - 1; j >= 0; j--)
                        {
                            if (Convert.ToString(dgv[1, j].Value) == HBString.ZBMYWZ)
                            {
                                b = Calc.TextToInt(Convert.ToString(dgv[0, j].Value));
                                break;
                            }
                        }
                        bianhao = (b + 1) + HBString.ZBHZMZ;
                    }
                    // The label anchor is the middle of the picked X and Y ranges, using the
                    // fourth pick when present and the second otherwise.
                    double[] xwz = new double[3];
                    if (aa[3] != 0) xwz[0] = (aa[0] + aa[3]) / 2;
                    else xwz[0] = (aa[0] + aa[1]) / 2;
                    if (aa[7] != 0) xwz[1] = (aa[4] + aa[7]) / 2;
                    else xwz[1] = (aa[4] + aa[5]) / 2;
                    // zdyc is half the label width, estimated at 0.33 × bzzg per character of the
                    // longer text: "6@1400" with bzzg 300 gives 6 × 300 × 0.33 = 594, a frame 1188
                    // wide.
                    float zdyc = Math.Max(d.Length, dz.Length) * g_setup.bzzg * 0.33f;
                    xwz[0] -= zdyc;
                    xwz[1] += g_setup.bzzg;

                    // Five points that close a rectangle 2·zdyc wide and 2.3·bzzg tall, hanging
                    // down from the shifted anchor.
                    double[] y1q1 = new double[10];
                    y1q1[0] = xwz[0];
                    y1q1[1] = xwz[1];
                    y1q1[2] = xwz[0];
                    y1q1[3] = xwz[1] - g_setup.bzzg * 2.3;
                    y1q1[4] = xwz[0] + zdyc * 2;
                    y1q1[5] = y1q1[3];
                    y1q1[6] = y1q1[4];
                    y1q1[7] = xwz[1];
                    y1q1[8] = xwz[0];
                    y1q1[9] = xwz[1];
                    cad.DrawPolyLine(HBString.BENGDIAN1_Q1, y1q1, 0.25f);
                    xwz[0] += 50;
                    cad.DimensionText(HBString.BENGDIAN1_Q, bianhao, xwz, g_setup.bzzg);
                    xwz[1] = xwz[1] - g_setup.bzzg * 1.1;
                    // Empty texts are skipped; d or dz is empty when that direction has no bars.
                    if (d != "") cad.DimensionText(HBString.BENGDIAN2_Q, d, xwz, g_setup.bzzg);
                    xwz[1] = xwz[1] - g_setup.bzzg;
                    if (dz != "") cad.DimensionText(HBString.BENGDIAN3_Q, dz, xwz, g_setup.bzzg);

                    // Columns 3 to 5 take the three X segments and columns 6 to 8 the three Y
                    // segments. Each is an absolute difference passed through Calc.ceiling with 5,
                    // or 0 when its end point was not picked.
                    if (row >= nx)
                    {
                        //序号加入表格
                        dgv.Rows.Add();
                        dgv[0, nx].Value = bianhao;
                        dgv[1, nx].Value = HBString.ZBMYWZ;
                        dgv[2, nx].Value =1;
                        for (int j = 1; j < 4; j++)
                        {
                            dgv[2 + j, nx].Value = (aa[j] != 0) ? Math.Max(Calc.ceiling(Math.Abs(aa[j] - aa[j - 1]), 5), 0) : 0;
                        }
                        for (int j = 5; j < 8; j++)
                        {
                            dgv[1 + j, nx].Value = (aa[j] != 0) ? Math.Max(Calc.ceiling(Math.Abs(aa[j] - aa[j - 1]), 5), 0) : 0;
                        }
                        dgv[13, nx].Value = BarSpec;
                        dgv[dgv.ColumnCount - 1, nx].Value = false;
                    }
                }
                catch (Exception ex)
                {
                    // An error while computing or drawing one pick is shown in a message box, and
                    // the loop goes on to the next pick.
                    cad.SetWindow();
                    MessageBox.Show(ex.Message, HBString.FBJGGTB, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            cad.SetWindow();

        }
    }
}
