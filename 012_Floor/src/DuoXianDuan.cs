/*
 * Draws evenly spaced bar lines between picked CAD points, and reads picked line or arc lengths
 * into a DataTable as bar detail rows. DrawLine derives a count from one picked range and draws
 * one line per bar across a second picked extent. PickLineData asks for a start number and gets a
 * list of lengths from the CAD pick. It groups runs of lengths that stay within
 * SegmentMergeTolerance of each run's first length and adds one row per run through
 * DataToDetaiTable. Both use the cad instance made in the constructor and fill inherited fields
 * such as BarSpec, UnitWeight and Quantity.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using Publics;

namespace Floor
{
    public class DuoXianDuan : RebarSchedule
    {
        /// <summary>
        /// Created in the constructor; both public methods call ConnectCAD on it before any other
        /// use.
        /// </summary>
        private Publics.Acad cad;
        /// <summary>
        /// 绘制多线段
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrawLine()
        {   
            if (!cad.ConnectCAD(g_setup)) return;
            // With PlaceByConfigFlag off, the bar spec comes from a CAD prompt given
            // UnmarkedThroughBar and has_zdybh; with it on, UnmarkedThroughBar is used directly.
            if (!f_setup.PlaceByConfigFlag)
            {
                BarSpec = cad.PickFloorReinforcingBars(HBString.DXDPROMPT, f_setup.UnmarkedThroughBar, f_setup.has_zdybh);
            }
            else
            {
                BarSpec = f_setup.UnmarkedThroughBar;
            }
            // a and b bound the range the bars spread over. The larger of its X and Y extents,
            // truncated to int, becomes Spacing, and that axis decides the line direction.
            double[] a = cad.ClickSelectPoint(HBString.OPENING);
            double[] b = cad.ClickSelectPoint(a);
            int a1 = (int)Math.Abs(a[0] - b[0]);
            int a2 = (int)Math.Abs(a[1] - b[1]);
            Spacing = Math.Max(a1, a2);
            LayingOrigin = LayingRebarOrigin(BarSpec);
            UnitWeight = Calc.bjjj(BarSpec);
            // Example: a=(0,0), b=(0,1000), LayingOrigin 200, UnitWeight 200, gssrsz 0 gives 800 /
            // 200 + 1 = 5 lines, at y = 100, 300, 500, 700 and 900.
            Quantity = (int)Math.Round((((Spacing - LayingOrigin) / UnitWeight + 1) + g_setup.gssrsz));
            cad.AddLayer(HBString.DXDZ_LAYER, 4);
            cad.AddLayer(HBString.DXDFG_LAYER, 6);
            // c and d give the extent each line spans: their X values for horizontal lines, their
            // Y values for vertical ones.
            double[] c = cad.ClickSelectPoint(HBString.FIRSTPOINT);
            double[] d = cad.ClickSelectPoint(c, HBString.NEXTPOINT);
            int sx = 1;
            double[] ffp = new double[3];
            double[] fp = new double[3];
            for (int i = 0; i < Quantity; i++)
            {
                // A range taller than wide gives horizontal lines stepped in Y from a, otherwise
                // vertical lines stepped in X. sx turns to -1 when b lies before a on that axis,
                // so lines step toward b.
                if (a1 < a2)
                {
                    if (a[1] > b[1]) sx = -1;
                    ffp[0] = c[0];
                    ffp[1] = a[1] + (LayingOrigin / 2 + UnitWeight * i) * sx;
                    fp[0] = d[0];
                    fp[1] = ffp[1];
                    cad.DrawLine(HBString.DXDX, ffp, fp);
                }
                else
                {
                    if (a[0] > b[0]) sx = -1;
                    ffp[0] = a[0] + (LayingOrigin / 2 + UnitWeight * i) * sx;
                    ffp[1] = c[1];
                    fp[0] = ffp[0];
                    fp[1] = d[1];
                    cad.DrawLine(HBString.DXDY, ffp, fp);
                }
            }
        }

        /// <summary>
        /// 拾取线的数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable PickLineData(DataTable dt, string type)
        {
            // If the connection fails, dt comes back unchanged and SetWindow is still called.
            if (cad.ConnectCAD(g_setup))
            {
                if (!f_setup.PlaceByConfigFlag)
                {
                    BarSpec = cad.PickFloorReinforcingBars(HBString.XZPROMPT, f_setup.UnmarkedThroughBar, f_setup.has_zdybh);
                }
                else
                {
                    BarSpec = f_setup.UnmarkedThroughBar;
                }

                // The category is 下 for a 底筋 position, else 上.
                Category = f_setup.BarPosition.StartsWith("底") ? "下" : "上";
                // zwz and ywz are the two end deductions passed to the length pick; ldw holds the
                // two end hook values written into every row.
                int[] dbkj = Calc.BothEndsDeduction_Hook(f_setup.EdgeDeduction, BarSpec);
                int zwz = dbkj[0];
                int ywz = dbkj[1];
                int[] ldw = Calc.BothEndsDeduction_Hook(f_setup.EndHookLength, BarSpec);
                UnitWeight = Calc.bjjj(BarSpec);
                // qh is {prefix, start number}. The number goes through int.Parse inside the try,
                // so a non-numeric number adds no rows, as the exception is swallowed.
                string[] qh = StartNumber();

                try
                {
                    // buchang is UnitWeight less 30, truncated to int, and is passed to the pick
                    // with the deductions and numbering.
                    int buchang = (int)(UnitWeight - 30f);
                    List<int> list;
                    // Only a type equal to HBString.DXDT_Q picks arc lengths; any other value
                    // picks straight line lengths.
                    if (type == HBString.DXDT_Q)
                    {
                        list = cad.PickArcLength(zwz, ywz, g_setup.sqhwzys, buchang, qh[0], int.Parse(qh[1]));
                    }
                    else
                    {
                        list = cad.PickLineLength(zwz, ywz, g_setup.sqhwzys, buchang, qh[0], int.Parse(qh[1]));
                    }
                    Length = list[0];
                    Quantity = 1;
                    int bh2 = int.Parse(qh[1]);
                    if (list.Count > 1)
                    {
                        // Example: lengths [3000, 3005, 3200], tolerance 10, prefix A, start 1. At
                        // i=1, 3005 joins the run (Quantity 2). At i=2, 3200 differs from 3000, so
                        // row (3000, 2, A1 to 2) is written and a run starting at A3 is begun.
                        // Being last, it is written at once as (3200, 1, A3).
                        for (int i = 1; i < list.Count; i++)
                        {
                            if (Math.Abs(list[i] - Length) > f_setup.SegmentMergeTolerance)
                            {
                                // Closes the current run with numbers bh2 to bh2 + Quantity - 1
                                // before a new run starts at list[i].
                                dt = DataToDetaiTable(f_setup.BarPosition, BarSpec, Length, ldw[0], ldw[1], Quantity, qh[0] + bh2, (bh2 + Quantity - 1).ToString(), type, dt);
                                //数据记录导入datatable 线长、线长型号与数量、钢筋直径、钢筋片数、起始位置：前缀加编号
                                Length = list[i];
                                Quantity = 1;
                                // A new run's first number is the start number plus i, its
                                // position in the list.
                                bh2 = int.Parse(qh[1]) + i;
                                // A differing last length forms a run of one and is written here,
                                // since the loop ends next.
                                if (i == list.Count - 1)
                                {
                                    dt = DataToDetaiTable(f_setup.BarPosition, BarSpec, Length, ldw[0], ldw[1], Quantity, qh[0] + bh2, bh2.ToString(), type, dt);
                                }
                            }
                            else
                            {
                                // The run's Length stays at its first value, so drift is measured
                                // from that value, not from the previous length.
                                Quantity = Quantity + 1;
                                if (i == list.Count - 1)
                                {
                                    dt = DataToDetaiTable(f_setup.BarPosition, BarSpec, Length, ldw[0], ldw[1], Quantity, qh[0] + bh2, (bh2 + Quantity - 1).ToString(), type, dt);
                                }
                            }
                        }
                    }
                    else if (list.Count == 1)
                    {
                        dt = DataToDetaiTable(f_setup.BarPosition, BarSpec, Length, ldw[0], ldw[1], Quantity, qh[0] + bh2, bh2.ToString(), type, dt);
                    }
                }
                catch
                {
                }
                // Blocks the calling thread for two seconds before SetWindow.
                Thread.Sleep(2000);
            }
            cad.SetWindow();
            return dt;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string[] StartNumber()
        {
            // Input that IsNumeric accepts is the start number with no prefix. Text like "A:5"
            // splits at the colon into prefix A and number 5, using only the first two parts.
            // Anything else gives no prefix and HBString.ONE.
            string[] jz = new string[2];
            string a = cad.PromptInputString(HBString.SETNUMBER, HBString.AGAIN);
            if (Calc.IsNumeric(a) > 0)
            {
                jz[0] = "";
                jz[1] = a;
            }
            else
            {
                string[] b = a.Split(':');
                if (b.Length > 1)
                {
                    jz[0] = b[0];
                    jz[1] = b[1];
                }
                else
                {
                    jz[0] = "";
                    jz[1] = HBString.ONE;
                }
            }

            return jz;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataTable DataToDetaiTable(string bw, string pj, int cd, int zwz, int ywz, int gs, string bh1, string bh2, string bz, DataTable dt)
        {
            try
            {
                DataRow dr = dt.NewRow();
                // bh1 carries the prefix and bh2 only the last number; when TextToInt reads both
                // as equal the label is one number with SYSTEMBEZHU1, otherwise a range from bh1
                // to bh2.
                if (Calc.TextToInt(bh1) == Calc.TextToInt(bh2)) dr[0] = bh1 + HBString.SYSTEMBEZHU1;
                else dr[0] = bh1 + HBString.SYSTEMBEZHU2 + bh2 + HBString.SYSTEMBEZHU3;
                dr[1] = bw;
                dr[2] = 1;
                dr[3] = 200;
                dr[4] = cd;
                // gs + pj is string concatenation: the count followed by the bar spec.
                dr[5] = gs + pj;
                dr[6] = zwz;
                dr[7] = ywz;
                dr[8] = bz; ;
                dr[9] = FloorOn.hbh;
                dt.Rows.Add(dr);
            }
            catch { }
            // Rows are added to the DataTable passed in, so the same instance is returned; a
            // failure in the try leaves it without the new row.
            return dt;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DuoXianDuan()
        {
            cad = new Publics.Acad();
        }
    }
}
