/*
 * Merges and splits rebar detail rows in the grid. MergeSameData_Beam filters a DataTable and
 * builds a merge key for each row from helper columns. It then collapses rows with equal keys by
 * summing their counts, re-sorts and numbers the result, and writes it into a second grid with
 * weights recomputed. CalGouJianWeight totals zongliang per block of filled guige rows, and
 * TongBuMingXiBiao copies merge keys from a summary grid back into the detail rows it lists. The
 * two LongSteelDecomposition scans pass each row whose zhouhao contains 分节 to jietoufenjie, which
 * inserts the segment rows and returns the index of the last one so the scan resumes after them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using Publics;
using Ediagram;
using System.Runtime.CompilerServices;

namespace DataTables
{
    public partial class MingXiBiao : E_dgv
    {
        #region 导梁

        /// <summary>
        /// 分析导梁明细表
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="dgv2"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MergeSameData_Beam(DataTable dt, DataGridView dgv2)
        {
            // With fewer than three rows there is nothing to merge.
            if (dt.Rows.Count < 3) return;
            #region  删除不需要的行
            // The loop runs backward so RemoveAt does not shift rows that are still to be checked.
            for (int i = dt.Rows.Count - 1; i >= 0; i--)
            {
                // Appending "" turns DBNull and null into an empty string, so a missing cell
                // counts as empty.
                if (dt.Rows[i]["jj_2"] + "" == "" || dt.Rows[i]["jj_8"] + "" == "")
                {
                    dt.Rows.RemoveAt(i);
                }
            }
            #endregion
            // Later code reads dt1.Rows[n - 1] and dt2.Rows[0], which need at least one row after
            // filtering.
            if (dt.Rows.Count == 0) return;
            // Columns.Add throws if a column with this name already exists, so the table must not
            // already carry these helper columns, and a second call on the same table fails here.
            dt.Columns.Add("sl1", Type.GetType("System.String"));
            dt.Columns.Add("sl0", Type.GetType("System.String"));
            dt.Columns.Add("cd_qf", Type.GetType("System.String"));
            dt.Columns.Add("sl_qf", Type.GetType("System.Int32"));
            #region  将非钢筋行写入合并标记
            // row and str_cd carry the most recent group start down to the rows that follow it.
            // Rows before any group start keep 0 and "".
            int row = 0;
            string str_cd = "";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // The check is substring containment on the text 直钢筋,弯起钢筋. Matching rows all get
                // the same pair of marks: the table's row count and "0".
                if (dt.Rows[i]["jgllzt"] + "" != "" && "直钢筋,弯起钢筋".Contains(dt.Rows[i]["gjfl"] + ""))
                {
                    dt.Rows[i]["sl1"] = dt.Rows.Count;
                    dt.Rows[i]["sl0"] = "0";
                }
                else
                {
                    // A row whose jj_5 is longer than one character starts a group. It and the row
                    // right after it both take this row's index and jj_5.
                    if (dt.Rows[i]["jj_5"].ToString().Length > 1)//不含长度时取上面数据
                    {
                        row = i;
                        str_cd = dt.Rows[i]["jj_5"] + "";
                        dt.Rows[i]["sl1"] = row;
                        dt.Rows[i]["sl0"] = str_cd;
                        // When the group start is the last row, there is no following row to mark.
                        if (i > dt.Rows.Count - 2)
                        {
                            break;
                        }
                        dt.Rows[i + 1]["sl1"] = row;
                        dt.Rows[i + 1]["sl0"] = str_cd;
                        // Skips the row that was just marked, so it is not handled again as an
                        // ordinary row.
                        i++;
                    }
                    else
                    {
                        dt.Rows[i]["sl1"] = row;
                        dt.Rows[i]["sl0"] = str_cd;
                    }
                }
            }
            #endregion
            #region  写入合并关键字及来分析计算

            string str = "";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                str = dt.Rows[i]["jj_4"] + "";
                // The merge key joins sl0, sl1, jj_3 and jj_4 as text. For example, sl0 "450", sl1
                // 2, jj_3 "A" and jj_4 "B" give "4502AB". Rows with equal keys are merged below.
                dt.Rows[i]["gjjb_NEW"] = dt.Rows[i]["sl0"] + "" + dt.Rows[i]["sl1"] + dt.Rows[i]["jj_3"] + str;
                // cd_qf is a new column and starts as DBNull, so this yields "+" followed by jj_7.
                dt.Rows[i]["cd_qf"] = dt.Rows[i]["cd_qf"] + "+" + dt.Rows[i]["jj_7"];
                // int.Parse throws if the text that Eval returns for sl1 is not an integer.
                int M_sl = int.Parse(Eval(dt.Rows[i]["sl1"] + "", 0));
                // Substring(1) drops the leading "+" of the accumulated length text.
                dt.Rows[i]["cd_qf"] = dt.Rows[i]["cd_qf"].ToString().Substring(1);
                // jj_7 becomes its length divided by the row's sl1, rounded to one decimal. For
                // example, jj_7 "120" with sl1 10 gives 12.
                dt.Rows[i]["jj_7"] = Math.Round(TextToNum(dt.Rows[i]["cd_qf"] + "") / M_sl, 1);
                dt.Rows[i]["sl_qf"] = M_sl;
                dt.Rows[i]["sl1"] = M_sl;
                dt.Rows[i]["sl0"] = "";
            }
            #endregion
            #region  各部长度汇总
            // ToTable copies the rows in sorted order, so rows with equal gjjb_NEW sit next to
            // each other.
            dt.DefaultView.Sort = "gjjb_NEW";
            DataTable dt1 = dt.DefaultView.ToTable();
            int n = dt1.Rows.Count;
            string gjjb = dt1.Rows[n - 1]["gjjb_NEW"] + "";//最后一行的钢筋合并标记
            int sl1 = TextToInt(dt1.Rows[n - 1]["sl1"] + "");
            // The walk goes from the bottom up. When a row's key equals the one below it, its
            // count is added to the running total and the row below is removed, so each key group
            // shrinks to its top row. For example, three rows of key K with sl1 5 each become one
            // row with sl1 15.
            for (int i = n - 2; i >= 0; i--)
            {
                if (string.Equals(gjjb, dt1.Rows[i]["gjjb_NEW"] + ""))
                {
                    sl1 += TextToInt(dt1.Rows[i]["sl1"] + "");
                    // Row i+1 has already been handled, so removing it does not disturb the rows
                    // still to visit.
                    dt1.Rows.RemoveAt(i + 1);
                }
                else
                {
                    gjjb = dt1.Rows[i]["gjjb_NEW"] + "";
                    sl1 = TextToInt(dt1.Rows[i]["sl1"] + "");
                }
                dt1.Rows[i]["sl1"] = sl1;
                dt1.Rows[i]["sl0"] = sl1;
            }
            #endregion
            #region  数号重排再一次去除相同排序
            // sl0 is a string column, so this sort compares text: "12" comes before "9".
            dt1.DefaultView.Sort = "sl0,jj_2,jj_3";
            DataTable dt2 = dt1.DefaultView.ToTable();
            // The first row, and each row whose sl0 differs from the row above it, gets its gjjb
            // text in sl1. The other rows keep their summed count.
            dt2.Rows[0]["sl1"] = dt2.Rows[0]["gjjb"] + "";
            for (int i = 1; i < dt2.Rows.Count; i++)
            {
                if (!string.Equals(dt2.Rows[i]["sl0"] + "", dt2.Rows[i - 1]["sl0"] + ""))
                {
                    dt2.Rows[i]["sl1"] = dt2.Rows[i]["gjjb"] + "";
                }
            }
            #endregion
            #region  移除DataTable里的数据
            // The copy into the grid goes by column position, so after these helper columns are
            // removed, dt2's remaining columns must follow dgv2's column order.
            dt2.Columns.Remove("sl0");
            dt2.Columns.Remove("cd_qf");
            dt2.Columns.Remove("sl_qf");
            dt2.Columns.Remove("gjjb_NEW");
            #endregion
            #region  写入明细表
            // A grid with one row or none is not cleared.
            if (dgv2.RowCount > 1) dgv2.Rows.Clear();
            for (int i = 0; i < dt2.Rows.Count; i++)
            {
                dgv2.Rows.Add();
                string fj_dqz = dt2.Rows[i]["fj_dqz"] + "";
                // An fj_dqz longer than 20 characters is read as serialized row properties. The
                // row height is the larger of the stored height and the setup height, scaled and
                // then rounded by ceiling.
                if (fj_dqz.Length > 20)
                {
                    this.rowProp = XmlDeserializeRowProp(fj_dqz);
                    dgv2.Rows[i].Height = ceiling(Math.Max(rowProp.RowH, t_setup.Lb_hg) * Publics.EssInfo.xtxsbl, 1);
                }
                // The last three columns are not copied by position. sl1 is filled separately
                // below.
                for (int j = 0; j < dt2.Columns.Count - 3; j++)
                {
                    dgv2[j, i].Value = dt2.Rows[i][j] + "";
                }
                // sl1 is overwritten with the 1-based sequence number before the weight of the row
                // is computed.
                dgv2["sl1", i].Value = i + 1;
                WeightCompute(dgv2, i);
            }
            #endregion
        }

        #endregion

        #region 钢筋明细表、钢筋汇总表

        /// <summary>
        /// 钢筋加权表
        /// </summary>
        /// <param name="dgv"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CalGouJianWeight(DataGridView dgv)
        {
            List<int> listYDBH = new List<int>();
            List<int> listHDBH = new List<int>();
            bool up = true;
            // The last grid row is the new-row placeholder and is skipped. listYDBH marks where
            // each block of non-empty guige starts, and listHDBH marks the first empty guige row
            // after it.
            for (int i = 0; i < this.RowCount - 1; i++)
            {
                if (up)
                {
                    if ((this["guige", i].Value + "") != "")
                    {
                        listYDBH.Add(i);
                        up = false;
                    }
                }
                else
                {
                    if ((this["guige", i].Value + "") == "")
                    {
                        listHDBH.Add(i);
                        up = true;
                    }
                }
            }
            // A final end marker at the placeholder row lets the last block be summed. For
            // example, with guige filled in rows 0–2 and 4–5, row 3 blank and RowCount 7, listYDBH
            // is [0,4,6] and listHDBH is [3].
            listYDBH.Add(this.RowCount - 1);

            List<float> ListWeight = new List<float>();
            float f1 = 0;
            for (int i = 0; i < listYDBH.Count - 1; i++)
            {
                f1 = 0;
                // Each sum runs from one block start up to the next, so it also takes in the blank
                // row and any rows between. In the example above, rows 0–3 and then rows 4–5 are
                // summed.
                for (int j = listYDBH[i]; j < listYDBH[i + 1]; j++)
                {
                    if (this["zongliang", j].Value != null)
                    {
                        f1 += TextToNum(this["zongliang", j].Value + "");
                    }
                }
                ListWeight.Add(f1);
            }
            // Totals are paired by position with listHDBH. A block that never reaches an empty
            // guige row gets no total written, because listHDBH is one entry shorter in that case.
            for (int i = 0; i < listHDBH.Count; i++)
            {
                // In the example, only row 3 gets a memo, holding the total of rows 0–3.
                this["memo", listHDBH[i]].Value = "加权理论总重=" + ceiling(ListWeight[i], 1) + "kg";
            }
        }

        /// <summary>
        /// 钢筋汇总改变时，钢筋明细表变色提示
        /// </summary>
        /// <param name="dgv1"></param>
        /// <param name="dgv2"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TongBuMingXiBiao(DataGridView dgv1, DataGridView dgv2)
        {
            int m = 0;
            for (int i = 0; i < dgv2.RowCount - 1; i++)
            {
                if ((dgv2["gjjb", i].Value + "") != "")
                {
                    // sl holds comma-separated, 1-based row numbers into dgv1. int.Parse throws on
                    // an entry that is not an integer.
                    string[] strNum = dgv2["sl", i].Value.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    for (int j = 0; j < strNum.Length; j++)
                    {
                        int k = int.Parse(strNum[j]) - 1;
                        if (k >= 0 & k < dgv1.RowCount)
                        {
                            // A key is copied only when it differs from the detail row's key but
                            // has the same length and jj_2 and jj_3 match. For example, "A12"
                            // replaces "A13", but "A1" does not replace "A12".
                            if ((dgv2["gjjb", i].Value + "") != (dgv1["关键字", k].Value + "") &&
                                dgv2["gjjb", i].Value.ToString().Length == dgv1["关键字", k].Value.ToString().Length &&
                                (dgv2["jj_2", i].Value + "") == (dgv1["jj_2", k].Value + "") &&
                                (dgv2["jj_3", i].Value + "") == (dgv1["jj_3", k].Value + ""))
                            {
                                dgv1["关键字", k].Value = dgv2["gjjb", i].Value;
                                Length_WeightCompute(dgv1, k, 0);//计算重量合计
                                // Changed rows are shaded, and m counts them for the message
                                // below.
                                dgv1.Rows[k].DefaultCellStyle.BackColor = Color.MistyRose;
                                m++;
                            }
                        }
                    }
                }
            }
            if (m > 0)
                MessageBox.Show("已同步" + m + "行的合并关键字，请核实数据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            else
                MessageBox.Show("暂没有需要同步的数据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        #endregion

        #region 长钢筋分解


        /// <summary>
        /// 长钢筋截头分节
        /// </summary>
        /// <param name="dgv"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LongSteelDecomposition(DataGridView dgv)
        {
            // The scan starts at the current row, clamped to 0, and stops before the last grid
            // row.
            int row = Math.Max(dgv.CurrentCell.RowIndex, 0);
            while (row < dgv.RowCount - 1)
            {
                string jlgs = dgv["zhouhao", row].Value + "";
                if (jlgs == "")
                {
                    row++; continue;//当遇到空行时
                }
                else
                {
                    int jitou = TextToInt(dgv["shuliang", row].Value + "");
                    // A 分节 row with a zero shuliang cannot be split, so it is reported and
                    // skipped.
                    if (jitou == 0 && jlgs.Contains("分节"))
                    {
                        MessageBox.Show("第" + (row + 1) + "行未填写截头数值，请核实，分解截头数量从第一个开始！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        row++; continue;
                    }
                    else if (!jlgs.Contains("分节"))//当遇到非分节钢筋时
                    {
                        row++; continue;
                    }
                    else//当遇到分节钢筋时
                    {
                        dgv.FirstDisplayedScrollingRowIndex = row;
                        // Yes splits the row. No leaves it unchanged and moves to the next row.
                        // Cancel ends the whole scan.
                        DialogResult result = MessageBox.Show("第" + (row + 1) + "行运输分节钢筋是否截头，选是按该节数量截头，选否逐根截头？",
                            "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);
                        if (result == DialogResult.Yes)
                        {
                            // jietoufenjie returns the index of the last inserted segment. With
                            // the row++ below, the scan then resumes after the new rows, which
                            // copy zhouhao and would otherwise be split again.
                            row = jietoufenjie(dgv, row, "该节");
                        }
                        else if (result == DialogResult.Cancel)
                        {
                            return;
                        }
                        row++;
                    }
                }
            }
        }
        /// <summary>
        /// 长钢筋截头分节
        /// </summary>
        /// <param name="dgv"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LongSteelDecomposition_qb(DataGridView dgv, ToolStripProgressBar toolStripProgressBar1)
        {
            int row = 0;
            int jdt = 0;
            // The bar's Maximum is set from the row count at the start. Rows inserted later do not
            // change it.
            toolStripProgressBar1.Maximum = dgv.RowCount;
            toolStripProgressBar1.Value = 0;
            toolStripProgressBar1.Visible = true;
            while (row < dgv.RowCount - 1)
            {
                string jlgs = dgv["zhouhao", row].Value + "";
                if (jlgs == "")
                {
                    row++; continue;//当遇到空行时
                }
                else
                {
                    int jitou = TextToInt(dgv["shuliang", row].Value + "");
                    // A zero shuliang is skipped without a message here. jietoufenjie also sets
                    // shuliang to 0 on rows it has split, so they are not split twice.
                    if (jitou == 0)
                    {
                        row++; continue;
                    }
                    else if (!jlgs.Contains("分节"))//当遇到非分节钢筋时
                    {
                        row++; continue;
                    }
                    else//当遇到分节钢筋时
                    {
                        // The "逐行" mode makes jietoufenjie report rows that yield no segments.
                        row = jietoufenjie(dgv, row, "逐行");
                        row++; jdt++;
                        // jdt counts split rows and wraps back to 0 once it passes the grid's
                        // current row count.
                        if (jdt > dgv.RowCount) jdt = 0;
                        toolStripProgressBar1.Value = jdt;

                    }
                }
            }
            toolStripProgressBar1.Visible = false;
        }
        /// <summary>
        ///钢筋截头并分解
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="row"></param>
        /// <param name="str"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int jietoufenjie(DataGridView dgv, int row, string str = "逐行")
        {
            // shuliang is expected as "count*suffix". The part before '*' must be an integer, and
            // the optional part after it is appended to each segment's count.
            string cdjj = dgv["shuliang", row].Value.ToString();
            // For example, shuliang "4*2" gives n 4 and the suffix "-2". A segment count of "3"
            // then becomes "3-2". int.Parse throws if the part before '*' is not an integer.
            string[] strNum = cdjj.Split('*');
            int n = int.Parse(strNum[0]);
            string jjhz = "";
            if (strNum.Length > 1) jjhz = "-" + strNum[1];
            string gjfl = gjjb(dgv["guige", row].Value + "");
            // The last argument is true only when gjjb classifies guige as 直钢筋. Each entry in the
            // returned list is a string array: item 1 is written to bianhao and item 2 to the
            // segment's count.
            System.Collections.ArrayList ls = List_diagram.Fenjie(dgv["bianhao", row].Value + "", n, gjfl == "直钢筋" ? true : false);
            if (ls.Count > 0)
            {
                bool_up = false;
                // All segment rows are inserted at once, directly below the source row.
                dgv.Rows.Insert(row + 1, ls.Count);
                //复制前隔层数据
                dgv["zhouhao", row + 1].Value = dgv["zhouhao", row].Value;
                for (int j = 0; j < ls.Count; j++)
                {
                    int k = row + 1 + j;
                    if (dgv.Name == "dataGridView1") dgv["shuliang", k].Value = dgv["shuliang", row].Value;
                    dgv["zhouhao", k].Value = dgv["zhouhao", row].Value;
                    string[] strCds = (string[])ls[j];
                    dgv["bianhao", k].Value = strCds[1];
                    dgv["shuliang", k].Value = strCds[2] + jjhz;
                    Length_WeightCompute(dgv, k, 0);//公式：计算重量合计
                    this.SetupRowHeight(k, k);
                }
                // The source row's count is set to 0 and the row is shaded. This marks it as split
                // and keeps later scans from splitting it again.
                dgv["shuliang", row].Value = 0;
                dgv.Rows[row].DefaultCellStyle.BackColor = Color.MistyRose;
                shezhihanggeshi(dgv, row, "底色", null);
                // The returned index points at the last inserted segment, so the caller's row++
                // moves past all of them.
                row += ls.Count;
                this.SaveTemp();//保存为临时文件
                TableSetup.bool_save = true;
            }
            else if(str== "逐行")
            {
                // In "逐行" mode a row that yields no segments is reported. In other modes nothing
                // happens and the row index is returned unchanged.
                MessageBox.Show("第" + (row + 1) + "行无需截头，请跳过！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return row;
        }
        #endregion
    }
}
