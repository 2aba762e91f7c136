/*
 * Builds steel-reinforcement statistics from DataTables and shows them in WinForms DataGridViews.
 * WeightStatistics groups rows by spec and sums length times quantity per diameter.
 * ToStatisticalTable and ToCover pivot per-section weights and per-grade counts into grids,
 * scaling each weight by a factor looked up in t_setup.Has_gjsh under the section name minus its
 * first character. tongjibianjingtaotong reads a grid's stirrup rows, extracts a value from each
 * row's XML shape through GetBianjing, merges counts by code and appends them to t_setup.Lb_fmbz.
 * SumData totals a grid per steel grade and appends summary rows. t_setup must be assigned before
 * calling any method that reads it, and grid sizes scale by Publics.EssInfo.xtxsbl.
 */
using Ediagram;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace DataTables
{
    public class Document
    {
        /// <summary>
        /// Set by the caller. Has_gjsh is read as a lookup whose value, parsed as a float, is added
        /// to 1 to scale weights, and Lb_fmbz is read and rewritten by tongjibianjingtaotong.
        /// </summary>
        public TableSetup t_setup;
        /// <summary>
        /// One helper instance shared by every method for text-to-number conversion, rounding up
        /// and numeric checks.
        /// </summary>
        private E_dgv met = new E_dgv();

        /// <summary>
        /// 重量统计
        /// </summary>
        /// <param name="dt0">传入数据源</param>
        /// <param name="bw">传入标识</param>
        public DataTable WeightStatistics(string name, DataTable dt0, string bw)
        {
            // Result table with one row per non-empty spec. The Φ25 and Φ28 columns are reused as
            // sort keys rather than as diameter totals.
            DataTable dt = new DataTable();
            // This gives one row per distinct spec (grade letter + diameter, e.g. C12). Empty specs
            // are skipped below.
            DataTable dt3 = new DataView(dt0).ToTable(true, "规格");

            dt.Columns.AddRange(new DataColumn[]{
                    new DataColumn("工程名"),
                    new DataColumn("构件编号"),
                    new DataColumn("重量",typeof(float)),
                    new DataColumn("Φ10"),
                    new DataColumn("Φ12"),
                    new DataColumn("Φ14"),
                    new DataColumn("Φ16"),
                    new DataColumn("Φ18"),
                    new DataColumn("Φ20"),
                    new DataColumn("Φ25"),
                    new DataColumn("Φ28",typeof(float)),
                    new DataColumn("块数",typeof(int))});

            // Working copy taken through the default view, so it follows any RowFilter or sort
            // already set on dt0, and removing rows below leaves dt0 itself untouched.
            DataTable dt_gj = dt0.DefaultView.ToTable();

            // Walks backwards so that removing a row does not shift the indexes still to be
            // visited.
            for (int x = dt_gj.Rows.Count - 1; x >= 0; x--)
            {
                if (dt_gj.Rows[x]["图号"].ToString() == "")
                {
                    dt_gj.Rows.RemoveAt(x);
                }
            }

            // The block count is 1 unless the mode is 剪力墙统计. In that mode it is read from the last
            // row of dt0, so dt0 must then have at least one row.
            int s = 1;
            if (bw == "剪力墙统计")
                s = met.TextToInt(dt0.Rows[dt0.Rows.Count - 1]["块数"].ToString());

            // For each distinct spec, only the rows of the filtered copy with the same spec
            // contribute to the per-diameter sums.
            for (int i = 0; i < dt3.Rows.Count; i++)
            {
                string str1 = string.Concat(dt3.Rows[i]["规格"]);
                if (str1 != "")
                {
                    int bj10 = 0;
                    int bj12 = 0;
                    int bj14 = 0;
                    int bj16 = 0;
                    int bj18 = 0;
                    int bj20 = 0;
                    for (int k = 0; k < dt_gj.Rows.Count; k++)
                    {
                        if (str1.Equals(dt_gj.Rows[k]["规格"].ToString()))
                        {
                            int bj = met.TextToInt(dt_gj.Rows[k]["数量"].ToString());
                            string sttt = dt_gj.Rows[k]["图号"].ToString();
                            // Group 1 is a digit run read as a length, and group 2 is a lowercase
                            // letter followed by digits. For example, "L2500a12(3)" gives group 1
                            // = 2500 and group 2 = "a12". With a quantity of 4, ba is then 10000.
                            Regex rx = new Regex(".?(\\d+)([a-z]\\d+)\\(?\\d+\\)?.?");
                            Match mc = rx.Match(sttt);
                            // A drawing number can hold several matches, and each one adds to the
                            // bucket picked by its label. Labels that match none of the branches
                            // add nothing.
                            while (mc.Success)
                            {
                                int ba = bj * int.Parse(mc.Groups[1].Value);//长度*数量
                                string ss = mc.Groups[2].Value;
                                // A label with no diameter suffix counts toward the Φ10 bucket.
                                // The Φ14 and Φ20 branches accept only the uppercase symbol.
                                if (ss == "Φ" || ss == "φ")
                                {
                                    bj10 += ba;
                                }
                                else if (ss == "Φ12" || ss == "φ12")
                                {
                                    bj12 += ba;
                                }
                                else if (ss == "Φ14")
                                {
                                    bj14 += ba;
                                }
                                else if (ss == "Φ16" || ss == "φ16")
                                {
                                    bj16 += ba;
                                }
                                else if (ss == "Φ18" || ss == "φ18")
                                {
                                    bj18 += ba;
                                }
                                else if (ss == "Φ20")
                                {
                                    bj20 += ba;
                                }
                                mc = mc.NextMatch();
                            }
                        }
                    }
                    DataRow dr = dt.NewRow();
                    dr["工程名"] = name;
                    dr["构件编号"] = str1;
                    // Single quotes are doubled so that a spec containing an apostrophe still
                    // makes a valid filter expression. For example, A'1 becomes 规格 ='A''1'.
                    dr["重量"] = met.TextToNum(dt0.Compute("SUM(总量)", "规格 ='" + str1.Replace("'", "''") + "'").ToString());
                    dr["Φ10"] = bj10;
                    dr["Φ12"] = bj12;
                    dr["Φ14"] = bj14;
                    dr["Φ16"] = bj16;
                    dr["Φ18"] = bj18;
                    dr["Φ20"] = bj20;
                    // The spec is split into its grade letter and its diameter, which serve as sort
                    // keys. The diameter goes into a float column, so it must be numeric, and C8
                    // then sorts before C12.
                    dr["Φ25"] = str1.Substring(0, 1);
                    dr["Φ28"] = str1.Substring(1);
                    // The same block count is written on every row.
                    dr["块数"] = s;
                    dt.Rows.Add(dr);
                }
            }
            // The result is ordered by the grade letter and then by the diameter.
            dt.DefaultView.Sort = "Φ25,Φ28";
            // ToTable turns the view's sort into the physical row order of the returned table.
            dt = dt.DefaultView.ToTable();
            return dt;
        }

        /// <summary>
        /// 转换统计表
        /// </summary>
        /// <param name="dt">传入数据</param>
        /// <param name="dgv">传入DataGridView名称</param>
        public void ToStatisticalTable(DataTable dt, DataGridView dgv, String xm_lc)
        {
            // dt is read by position: column 0 is the component id, 1 the section, 2 the weight
            // and 3 to 8 the six grade values. This method removes rows from dt.
            DataView dv = dt.DefaultView;

            DataTable dt0 = dv.ToTable(true, "构件编号"); //类型
            DataTable dt2 = dv.ToTable(true, "截面");
            DataTable dt1 = new DataTable();//其他
            dt1.Columns.Add("截面", typeof(string));
            dt1.Columns.Add("构件编号", typeof(string));
            dt1.Columns.Add("块数", typeof(float));
            // Each section is split into its first character and its remainder. The remainder goes
            // into a float column, so it must be numeric, and "C8" then sorts before "C12".
            for (int j = 0; j < dt2.Rows.Count; j++)
            {
                DataRow dr2 = dt1.NewRow();
                string str0 = string.Concat(dt2.Rows[j][0]);
                dr2["截面"] = str0;
                dr2["构件编号"] = str0.Substring(0, 1);
                dr2["块数"] = str0.Substring(1);
                dt1.Rows.Add(dr2);
            }
            dt1.DefaultView.Sort = "构件编号,块数";
            // Every distinct section becomes one column of the output, in this sorted order.
            DataTable dt2_jm = dt1.DefaultView.ToTable();//所有截面

            // Layout: serial, type or floor, code, quantity, one column per section, and weight
            // last. The section columns therefore start at index 4, which is why cells are written
            // at 4 + jj.
            DataTable dt_tj = new DataTable();
            dt_tj.Columns.Add("序号", typeof(string));
            if (xm_lc == "")
                dt_tj.Columns.Add("构件类型", typeof(string));
            else
                dt_tj.Columns.Add("楼层编号", typeof(string));

            dt_tj.Columns.Add("代码", typeof(string));
            dt_tj.Columns.Add("数量", typeof(string));

            for (int i = 0; i < dt2_jm.Rows.Count; i++)
                dt_tj.Columns.Add(dt2_jm.Rows[i][0].ToString(), typeof(string));
            dt_tj.Columns.Add("重量", typeof(string));

            // Each distinct component yields up to seven rows: a weight row, then one row for each
            // grade column 3 to 8 of dt. A row is added only when its total is positive; otherwise
            // the same DataRow is reused for the next category.
            for (int i = 0; i < dt0.Rows.Count; i++)
            {
                String lx = "";
                DataRow dr2 = dt_tj.NewRow();
                string str0 = string.Concat(dt0.Rows[i][0]);//类型

                // If several rows share the component id, lx ends up as the 构件类型 of the last one.
                for (int jj = 0; jj < dt.Rows.Count; jj++)
                {
                    if (str0.Equals(dt.Rows[jj][0].ToString()))
                    {
                        lx = dt.Rows[jj]["构件类型"].ToString();
                    }
                }
                // Provisional serial; the grid numbering below replaces it with the display
                // position.
                dr2[0] = dt_tj.Rows.Count + 1;
                dr2[1] = str0;
                dr2[2] = "随机";
                // Column 3, headed 数量, receives the component type.
                dr2[3] = lx;

                float cj1 = 0;

                // For each section, only the first dt row matching both component and section is
                // used, because of the break.
                for (int jj = 0; jj < dt2_jm.Rows.Count; jj++)
                {
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        if (str0.Equals(dt.Rows[j][0].ToString()) && dt2_jm.Rows[jj][0].ToString().Equals(dt.Rows[j][1].ToString()))
                        {
                            // The weight is scaled by 1 plus the configured factor. For example, a
                            // factor of "0.05" gives hk = 1.05, so a weight of 200 becomes 210
                            // before met.ceiling.
                            float hk = 1;
                            // The factor key is the section without its first character, so "C12"
                            // is looked up as "12".
                            string gjsh = string.Concat(t_setup.Has_gjsh[dt.Rows[j][1].ToString().Substring(1)]);
                            if (gjsh == "")
                            {
                                // A missing factor ends the method before the grid is touched.
                                // However, rows already removed from dt by earlier components stay
                                // removed.
                                MessageBox.Show(dt.Rows[j][1].ToString() + "不存在，请设置后再统计！");
                                return;
                            }
                            hk += float.Parse((String)t_setup.Has_gjsh[dt.Rows[j][1].ToString().Substring(1)]);
                            dr2[4 + jj] = met.ceiling(met.TextToNum(dt.Rows[j][2].ToString()) * hk, 1);
                            cj1 += met.TextToNum(string.Concat(dr2[4 + jj]));
                            break;
                        }
                    }
                }
                if (cj1 > 0)
                {
                    // The total is converted to tonnes and rounded to 3 decimals, so 1234 becomes
                    // 1.234.
                    dr2[dt_tj.Columns.Count - 1] = Math.Round((cj1 / 1000), 3);
                    dt_tj.Rows.Add(dr2);
                    // A DataRow can be added to a table only once, so a fresh row is started for
                    // the next category.
                    dr2 = dt_tj.NewRow();
                }

                dr2[0] = dt_tj.Rows.Count + 1;
                dr2[1] = str0;
                dr2[2] = "HRB400";
                dr2[3] = lx;
                int cj2 = 0;
                for (int jj = 0; jj < dt2_jm.Rows.Count; jj++)
                {
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        if (str0.Equals(dt.Rows[j][0].ToString()) && dt2_jm.Rows[jj][0].ToString().Equals(dt.Rows[j][1].ToString()))
                        {
                            dr2[4 + jj] = dt.Rows[j][3].ToString();
                            // The row total is the sum of met.IsNumeric results over the cells
                            // copied in.
                            cj2 += met.IsNumeric(dt.Rows[j][3].ToString());
                            break;
                        }
                    }
                }
                if (cj2 > 0)
                {
                    dr2[dt_tj.Columns.Count - 1] = cj2;
                    dt_tj.Rows.Add(dr2);
                    dr2 = dt_tj.NewRow();
                }


                dr2[0] = dt_tj.Rows.Count + 1;
                dr2[1] = str0;
                dr2[2] = "HPB300";
                dr2[3] = lx;
                int cj3 = 0;
                for (int jj = 0; jj < dt2_jm.Rows.Count; jj++)
                {
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        if (str0.Equals(dt.Rows[j][0].ToString()) && dt2_jm.Rows[jj][0].ToString().Equals(dt.Rows[j][1].ToString()))
                        {
                            dr2[4 + jj] = dt.Rows[j][4].ToString();
                            cj3 += met.IsNumeric(dt.Rows[j][4].ToString());
                            break;
                        }
                    }
                }
                if (cj3 > 0)
                {
                    dr2[dt_tj.Columns.Count - 1] = cj3;
                    dt_tj.Rows.Add(dr2);
                    dr2 = dt_tj.NewRow();
                }


                dr2[0] = dt_tj.Rows.Count + 1;
                dr2[1] = str0;
                dr2[2] = "非应力筋";
                dr2[3] = lx;
                int cj4 = 0;
                for (int jj = 0; jj < dt2_jm.Rows.Count; jj++)
                {
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        if (str0.Equals(dt.Rows[j][0].ToString()) && dt2_jm.Rows[jj][0].ToString().Equals(dt.Rows[j][1].ToString()))
                        {
                            dr2[4 + jj] = dt.Rows[j][5].ToString();
                            cj4 += met.IsNumeric(dt.Rows[j][5].ToString());
                            break;
                        }
                    }
                }
                if (cj4 > 0)
                {
                    dr2[dt_tj.Columns.Count - 1] = cj4;
                    dt_tj.Rows.Add(dr2);
                    dr2 = dt_tj.NewRow();
                }

                dr2[0] = dt_tj.Rows.Count + 1;
                dr2[1] = str0;
                dr2[2] = "预应力筋";
                dr2[3] = lx;
                int cj5 = 0;
                for (int jj = 0; jj < dt2_jm.Rows.Count; jj++)
                {
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        if (str0.Equals(dt.Rows[j][0].ToString()) && dt2_jm.Rows[jj][0].ToString().Equals(dt.Rows[j][1].ToString()))
                        {
                            dr2[4 + jj] = dt.Rows[j][6].ToString();
                            cj5 += met.IsNumeric(dt.Rows[j][6].ToString());
                            break;
                        }
                    }
                }
                if (cj5 > 0)
                {
                    dr2[dt_tj.Columns.Count - 1] = cj5;
                    dt_tj.Rows.Add(dr2);
                    dr2 = dt_tj.NewRow();
                }

                dr2[0] = dt_tj.Rows.Count + 1;
                dr2[1] = str0;
                dr2[2] = "全部钢筋";
                dr2[3] = lx;
                int cj6 = 0;
                for (int jj = 0; jj < dt2_jm.Rows.Count; jj++)
                {
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        if (str0.Equals(dt.Rows[j][0].ToString()) && dt2_jm.Rows[jj][0].ToString().Equals(dt.Rows[j][1].ToString()))
                        {
                            dr2[4 + jj] = dt.Rows[j][7].ToString();
                            cj6 += met.IsNumeric(dt.Rows[j][7].ToString());
                            break;
                        }
                    }
                }
                if (cj6 > 0)
                {
                    dr2[dt_tj.Columns.Count - 1] = cj6;
                    dt_tj.Rows.Add(dr2);
                    dr2 = dt_tj.NewRow();
                }

                dr2[0] = dt_tj.Rows.Count + 1;
                dr2[1] = str0;
                dr2[2] = "全部钢筋(A)";
                dr2[3] = lx;
                int cj7 = 0;
                for (int jj = 0; jj < dt2_jm.Rows.Count; jj++)
                {
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        if (str0.Equals(dt.Rows[j][0].ToString()) && dt2_jm.Rows[jj][0].ToString().Equals(dt.Rows[j][1].ToString()))
                        {
                            dr2[4 + jj] = dt.Rows[j][8].ToString();
                            cj7 += met.IsNumeric(dt.Rows[j][8].ToString());
                            // Each matched row is removed from dt in this last pass, so later
                            // components scan fewer rows. Removing inside the loop is followed at
                            // once by break, so no index is skipped.
                            dt.Rows.RemoveAt(j);
                            break;
                        }
                    }
                }
                if (cj7 > 0)
                {
                    dr2[dt_tj.Columns.Count - 1] = cj7;
                    dt_tj.Rows.Add(dr2);
                }

            }

            // Grid building starts only after all rows are computed.
            dgv.RowTemplate.Height = met.ceiling(30 * Publics.EssInfo.xtxsbl, 1);
            dgv.Columns.Clear();
            int cc = dt_tj.Columns.Count;
            // Column width is 680 divided by the column count, or 950 divided by it above 14
            // columns. It is then scaled and floored at 50. For example, 10 columns gives 68 and
            // 20 columns gives 47, which the floor raises to 50.
            int w = 680 / cc;
            if (cc > 14) w = 950 / cc;
            if (Publics.EssInfo.xtxsbl > 0) w = met.ceiling(w * Publics.EssInfo.xtxsbl, 1);
            for (int i = 0; i < cc; i++)
            {
                DataGridViewTextBoxColumn dtc = new DataGridViewTextBoxColumn();
                dtc.Name = dt_tj.Columns[i].ColumnName;
                dtc.HeaderText = dt_tj.Columns[i].ColumnName;
                dgv.Columns.Add(dtc);
                // Only the serial and type or floor columns stay sortable.
                if (i > 1)
                    dgv.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgv.Columns[i].Width = Math.Max(50, w);
            }

            // Fixed widths then override the computed ones for the serial, label, quantity and
            // weight columns.
            dgv.Columns[0].Width = met.ceiling(45 * Publics.EssInfo.xtxsbl, 1);
            if (xm_lc == "") dgv.Columns[1].Width = met.ceiling(90 * Publics.EssInfo.xtxsbl, 1);
            else dgv.Columns[1].Width = met.ceiling(170 * Publics.EssInfo.xtxsbl, 1);
            dgv.Columns[3].Width = met.ceiling(45 * Publics.EssInfo.xtxsbl, 1);
            dgv.Columns[dgv.ColumnCount - 1].Width = Math.Max(70, w);

            // With the sort cleared, the copy keeps insertion order.
            dt_tj.DefaultView.Sort = "";
            DataTable dtt = dt_tj.DefaultView.ToTable();
            for (int i = 0; i < dtt.Rows.Count; i++)
            {
                dgv.Rows.Add();
                // The shown serial is the grid row position plus one.
                dgv[0, i].Value = i + 1;
                for (int j = 1; j < dtt.Columns.Count; j++)
                {
                    // Cells whose text is "0" are left blank.
                    if (dtt.Rows[i][j].ToString() != "0")
                    {
                        dgv[j, i].Value = dtt.Rows[i][j];
                    }
                }
            }
        }

        /// <summary>
        /// An empty table leaves the grid as it is. Otherwise dt is read by position: column 1 is
        /// the section, 2 the weight and 3 to 8 the grade values.
        /// </summary>
        public void ToCover(DataTable dt, DataGridView dgv)
        {
            if (dt.Rows.Count > 0)
            {
                dgv.Columns.Clear();
                dgv.RowTemplate.Height = met.ceiling(28 * Publics.EssInfo.xtxsbl, 1);
                DataGridViewTextBoxColumn dtc;
                // Two label columns, one column per section row of dt, and a total column. For
                // example, 5 rows give 8 columns and 650 / 8 = 81 by integer division, floored at
                // 44.
                int cc = dt.Rows.Count + 3;
                int ww = met.ceiling(650 / cc, 1);
                for (int i = 0; i < cc; i++)
                {
                    dtc = new DataGridViewTextBoxColumn();
                    dtc.Name = "BZ" + i;
                    dtc.HeaderText = "显示" + i;
                    dgv.Columns.Add(dtc);
                    dgv.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                    dgv.Columns[i].Width = Math.Max(44, ww);
                }
                dgv.Columns[0].HeaderText = "构件类";
                dgv.Columns[1].HeaderText = "构件编号";
                // Row 0 is the weight row, filled with scaled weights.
                dgv.Rows.Add();
                dgv[0, 0].Value = "钢筋";
                dgv[1, 0].Value = "重量(Kg)";
                dgv.Columns[dt.Rows.Count + 2].HeaderText = "合计重(吨)";
                double wt = 0;
                int a = 0, b = 0, c = 0, d = 0, e = 0, f = 0;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    dgv.Columns[i + 2].HeaderText = dt.Rows[i][1].ToString();
                    float hk = 1;
                    string gjsh = string.Concat(t_setup.Has_gjsh[dt.Rows[i][1].ToString().Substring(1)]);
                    // A missing factor stops here and leaves the grid partly built.
                    if (gjsh == "")
                    {
                        MessageBox.Show(dt.Rows[i][1].ToString() + "不存在，请设置后再统计！");
                        return;
                    }
                    hk += float.Parse(gjsh);
                    dgv[2 + i, 0].Value = met.ceiling(met.TextToNum(dt.Rows[i][2].ToString()) * hk, 1);
                    wt += met.TextToNum(string.Concat(dgv[2 + i, 0].Value));
                    a += met.IsNumeric(dt.Rows[i][2 + 1].ToString());
                    b += met.IsNumeric(dt.Rows[i][2 + 2].ToString());
                    c += met.IsNumeric(dt.Rows[i][2 + 3].ToString());
                    d += met.IsNumeric(dt.Rows[i][2 + 4].ToString());
                    e += met.IsNumeric(dt.Rows[i][2 + 5].ToString());
                    f += met.IsNumeric(dt.Rows[i][2 + 6].ToString());
                }

                // Converted to tonnes, nudged by 0.0001 before rounding to 3 places, and printed
                // with three decimals. For example, 1234.5 kg becomes 1.2346, which rounds to
                // "1.235".
                dgv[dt.Rows.Count + 2, 0].Value = (Math.Round((wt / 1000) + 0.0001, 3)).ToString("0.000");
                // The row index is taken before each Add, and the new row's cells are then written
                // at that index.
                int jll = dgv.Rows.Count - 1;


                // Each grade row is shown only when its summed value is positive. Its cells come
                // from dt columns 3 to 8 in turn.
                if (a > 0)
                {
                    dgv.Rows.Add();
                    dgv[0, jll].Value = jll + 1;
                    dgv[1, jll].Value = "HRB400";
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // A cell is filled only when the grade value parses to a positive integer,
                        // so zero cells stay blank.
                        if (met.TextToInt(string.Concat(dt.Rows[i][3])) > 0)
                        {
                            dgv[2 + i, jll].Value = dt.Rows[i][2 + 1].ToString();
                        }
                    }
                    dgv[dt.Rows.Count + 2, jll].Value = a;
                }

                jll = dgv.Rows.Count - 1;
                if (b > 0)
                {
                    dgv.Rows.Add();
                    dgv[0, jll].Value = jll + 1;
                    dgv[1, jll].Value = "HPB300";
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (met.TextToInt(string.Concat(dt.Rows[i][4])) > 0)
                        {
                            dgv[2 + i, jll].Value = dt.Rows[i][2 + 2].ToString();
                        }
                    }
                    dgv[dt.Rows.Count + 2, jll].Value = b;
                }

                jll = dgv.Rows.Count - 1;
                if (c > 0)
                {
                    dgv.Rows.Add();
                    dgv[0, jll].Value = jll + 1;
                    dgv[1, jll].Value = "非应力筋";
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (met.TextToInt(string.Concat(dt.Rows[i][5])) > 0)
                        {
                            dgv[2 + i, jll].Value = dt.Rows[i][2 + 3].ToString();
                        }
                    }
                    dgv[dt.Rows.Count + 2, jll].Value = c;
                }

                jll = dgv.Rows.Count - 1;
                if (d > 0)
                {
                    dgv.Rows.Add();
                    dgv[0, jll].Value = jll + 1;
                    dgv[1, jll].Value = "预应力筋";
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (met.TextToInt(string.Concat(dt.Rows[i][6])) > 0)
                        {
                            dgv[2 + i, jll].Value = dt.Rows[i][ 2 + 4].ToString();
                        }
                    }
                    dgv[dt.Rows.Count + 2, jll].Value = d;
                }

                jll = dgv.Rows.Count - 1;
                if (e > 0)
                {
                    dgv.Rows.Add();
                    dgv[0, jll].Value = jll + 1;
                    dgv[1, jll].Value = "全部钢筋";
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (met.TextToInt(string.Concat(dt.Rows[i][7])) > 0)
                        {
                            dgv[2 + i, jll].Value = dt.Rows[i][2 + 5].ToString();
                        }
                    }
                    dgv[dt.Rows.Count + 2, jll].Value = e;
                }

                jll = dgv.Rows.Count - 1;
                if (f > 0)
                {
                    dgv.Rows.Add();
                    dgv[0, jll].Value = jll + 1;
                    dgv[1, jll].Value = "全部钢筋(A)";
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (met.TextToInt(string.Concat(dt.Rows[i][8])) > 0)
                        {
                            dgv[2 + i, jll].Value = dt.Rows[i][2 + 6].ToString();
                        }
                    }
                    dgv[dt.Rows.Count + 2, jll].Value = f;
                }
                // Fixed widths for the first and last columns replace the computed ones.
                dgv.Columns[0].Width = 50;
                dgv.Columns[dgv.ColumnCount - 1].Width = Math.Max(60, ww);
            }
        }



        public string tongjibianjingtaotong(DataGridView dgv)
        {
            // A null Lb_fmbz is treated as empty text.
            string sinfo = t_setup.Lb_fmbz!=null?t_setup.Lb_fmbz:"";
            // Removes each run from "【守1】" to the end of its line, because "." does not match a
            // newline.
            Regex rx = new Regex("【守1】.+");
            Match mc = rx.Match(sinfo);
            while (mc.Success)
            {
                sinfo = sinfo.Replace(mc.Value, "");
                mc = mc.NextMatch();
            }

            // The stripped text is stored back even when no stirrup rows are found.
            t_setup.Lb_fmbz = sinfo;

            DataTable dt = new DataTable();
            dt.Columns.Add("编码", typeof(String));
            dt.Columns.Add("数量", typeof(int));

            // The grid's last row is not read.
            for (int i = 0; i < dgv.RowCount - 1; i++)
            {
                try
                {
                    // Reads the grid columns named memo, shuliang, changdu_biao and bianhao. Any
                    // exception in a row, including from XML parsing, is shown in a message box
                    // and the loop moves on.
                    string sm = string.Concat(dgv["memo", i].Value);
                    if (sm.Length > 1 && sm.Contains("箍筋"))
                    {
                        int bz = met.TextToInt(string.Concat(dgv["shuliang", i].Value));
                        // The outer size text, such as "【外】200×300", or empty when it is absent.
                        string aaa = Regex.Match(string.Concat(dgv["changdu_biao", i].Value), "【外】\\d+×\\d+").Value;
                        string bj = GetBianjing(string.Concat(dgv["bianhao", i].Value));
                        if (bj != "")
                        {
                            DataRow dr = dt.NewRow();
                            // The code joins the outer size, "内" and the value taken from the
                            // shape.
                            dr[0] = aaa + "内" + bj;
                            // The count is the first digit run in the memo times the row quantity.
                            // For example, memo "4肢箍筋" with a quantity of 10 gives 40.
                            dr[1] = met.TextToInt(Regex.Match(sm, "\\d+").Value) * bz;
                            dt.Rows.Add(dr);
                        }

                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            if (dt.Rows.Count > 0)
            {
                // Sorting puts equal codes next to each other, so one backward pass merges each
                // run into its first row. For example, counts 40, 20 and 10 under one code become
                // a single row of 70.
                dt.DefaultView.Sort = "编码";
                DataTable dt1 = dt.DefaultView.ToTable();
                for (int i = dt1.Rows.Count - 1; i > 0; i--)
                {
                    if (string.Equals(dt1.Rows[i][0].ToString(), dt1.Rows[i - 1][0].ToString()))
                    {
                        dt1.Rows[i - 1]["数量"] = (int)dt1.Rows[i]["数量"] + (int)dt1.Rows[i - 1]["数量"];
                        dt1.Rows.RemoveAt(i);
                    }
                }
                for (int i = 0; i < dt1.Rows.Count; i++)
                {
                    // Each merged code is appended as " code Tcount ".
                    sinfo = sinfo + " " + dt1.Rows[i]["编码"] + " T" + dt1.Rows[i]["数量"] + " ";
                }
            }
            return sinfo;

        }
        /// <summary>
        /// Parses the XML shape text and returns a value from it, or "" when nothing qualifies.
        /// Malformed XML throws from LoadXml.
        /// </summary>
        private String GetBianjing(String jiantu)
        {
            string bj = "";
            XmlDocument doc = new XmlDocument();
            // External resources referenced by the XML are not resolved.
            doc.XmlResolver = null;
            doc.LoadXml(jiantu);
            // The root must be a Shape element with a ShapePicture child for the next line to
            // work.
            XmlNode root = doc.SelectSingleNode("Shape");//得到root节点  .SelectSingleNode用来返回XmlDocument中与XPath表达式匹配的第一个子节点  
            string sstt = root.SelectSingleNode("ShapePicture").InnerText;
            // Only shape picture "10104" is searched; any other shape returns "".
            if (sstt == "10104")
            {
                XmlNodeList node_c = root.SelectNodes("Texts/PosText");

                for (int i = 0; i < node_c.Count; i++)
                {
                    XmlNodeList xnl = node_c[i].ChildNodes;
                    foreach (XmlNode xn1 in xnl)
                    {
                        // The cast assumes every child of PosText is an element.
                        XmlElement xe = (XmlElement)xn1;

                        if (xe.Name == "Strs")
                        {
                            if (xe.GetAttribute("RowId").ToString() == "1")
                            {
                                string col = xe.GetAttribute("ColId").ToString();
                                string val =  xe.GetAttribute("Name").ToString();
                                // Picks the Name of the first Strs with RowId "1" and ColId "0" or
                                // "10", ignoring empty names and "3".
                                if ((col == "0" || col == "10") && val != "" && val != "3")
                                {
                                    bj = val;
                                    // The inner break and the check below stop both loops at the
                                    // first hit.
                                    break;
                                }
                            }
                        }
                    }
                    if (bj != "")
                    {
                        break;
                    }
                }
            }
            return bj;
        }

        /// <summary>
        /// 统计数据
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="label_tjzl"></param>
        public void SumData(DataGridView dgv, Label label_tjzl)
        {
            // Grids with fewer than 3 rows are left unchanged.
            if (dgv.RowCount < 3) return;
            // Rows with an empty first cell are removed, from the second-to-last row down to row
            // 1. Row 0 and the last row are never removed.
            for (int i = dgv.RowCount - 2; i > 0; i--)
            {
                if (string.Concat(dgv[0, i].Value) == "")
                {
                    dgv.Rows.RemoveAt(i);
                }
            }
            // Grade names are matched exactly against column 2. Rows with any other value there
            // are not counted.
            string[] strs = { "HPB235", "HPB300", "HRB335", "HRB400", "RRB400", "HRBF500", "HRBF500E" };
            float[] zls_qb = new float[strs.Length];
            for (int i = 0; i < dgv.RowCount - 1; i++)
            {
                for (int k = 0; k < strs.Length; k++)
                {
                    if (strs[k].Equals(string.Concat(dgv[2, i].Value)))
                    {
                        // The last column of every row whose grade matches must parse as a float.
                        zls_qb[k] += float.Parse(string.Concat(dgv[dgv.ColumnCount - 1, i].Value));
                    }
                }
            }

            string s1 = "";
            // The sum of all grades is reported as the overall total in kilograms to 3 decimals,
            // with the same 0.0001 nudge. Each grade is appended with its raw sum.
            float zls_hj = zls_qb.Sum();
            if (zls_hj > 0) { s1 += "钢筋总量：" + Math.Round(zls_hj + 0.0001, 3).ToString("0.000") + " Kg"; }
            for (int i = 0; i < strs.Length; i++)
            {
                if (zls_qb[i] > 0) { s1 = s1 + "," + strs[i] + ":" + zls_qb[i]; }
            }
            label_tjzl.Text = s1;

            List<string> ls = new List<string>();
            ArrayList al = new ArrayList();

            for (int k = 0; k < strs.Length; k++)
            {
                // One sum for each column from index 4 to the last, including the weight column.
                // For example, 10 columns give 6 sums.
                float[] zls = new float[dgv.ColumnCount - 4];
                for (int j = 0; j < zls.Length; j++)
                {
                    float hj = 0;
                    for (int i = 0; i < dgv.RowCount - 1; i++)
                    {
                        if (string.Concat(dgv[2, i].Value) == strs[k] && string.Concat(dgv[j + 4, i].Value) != "")
                        {
                            hj += float.Parse(string.Concat(dgv[j + 4, i].Value));
                        }
                    }
                    zls[j] = hj;
                }
                // Only grades with a nonzero column sum get a summary row.
                if (zls.Sum() > 0)
                {
                    ls.Add(strs[k] + "的重量（T）");
                    al.Add(zls);

                }
            }

            // A blank row separates the data from the summary rows.
            dgv.Rows.Add();
            for (int i = 0; i < ls.Count; i++)
            {
                dgv.Rows.Add();
                // The label row is written at RowCount - 2, one above the grid's last row.
                int jl = dgv.RowCount - 2;
                dgv[1, jl].Value = ls[i];
                float[] zls1 = ((float[])al[i]);
                for (int j = 0; j < zls1.Length; j++)
                {
                    // Zero sums are left blank.
                    if (zls1[j] != 0)
                        dgv[j + 4, jl].Value = zls1[j];
                }

            }

        }

    }
}
