using System;
using System.Data;
using System.Windows.Forms;
using Publics;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using Ediagram;

namespace DataTables
{
    public partial class MingXiBiao : E_dgv
    {
        /// <summary>
        /// Filters dt in place to rows whose tu_hao occurs in gujin+lagou, then sorts, merges and fills
        /// dgv2. Tables with fewer than three rows are left untouched and dgv2 is not refreshed.
        /// </summary>
        public void GuJinHuiZong(DataTable dt, DataGridView dgv2, string gujin, string lagou)
        {
            if (dt.Rows.Count < 3) return;
            string gujinlagou = gujin + lagou;
            // Walks backwards so RemoveAt does not shift rows still to be checked. The Contains
            // test is a substring test, so a single-character tu_hao matches if it appears anywhere in
            // the joined string.
            for (int i = dt.Rows.Count - 1; i >= 0; i--)
            {
                string td = "" + dt.Rows[i]["tu_hao"];
                if (td == "" || !gujinlagou.Contains(td) || dt.Rows[i]["guige"].ToString().Length < 2 || "" + dt.Rows[i]["shuliang"] == "")
                {
                    dt.Rows.RemoveAt(i);
                }
            }
            HuiZongJiSuang(HuiZongQianZhunBei(dt, dgv2), dgv2);
        }
        /// <summary>
        /// Keeps only rows whose guige exactly equals one of the guige entries; matching is ordinal
        /// and case-sensitive. An empty guige list removes every row.
        /// </summary>
        public void AnGuiGeHuiZong(DataTable dt, DataGridView dgv2, List<string> guige)
        {
            if (dt.Rows.Count < 3) return;
            for (int i = dt.Rows.Count - 1; i >= 0; i--)
            {
                if ("" + dt.Rows[i]["guige"] == "" || dt.Rows[i]["guige"].ToString().Length < 2)
                {
                    dt.Rows.RemoveAt(i);
                }
                else
                {
                    bool has = false;
                    for (int j = 0; j < guige.Count; j++)
                    {
                        if (guige[j].Equals("" + dt.Rows[i]["guige"]))
                        {
                            has = true;
                            break;
                        }
                    }
                    if (!has) dt.Rows.RemoveAt(i);
                }
            }
            HuiZongJiSuang(HuiZongQianZhunBei(dt, dgv2), dgv2);
        }
        /// <summary>
        /// 汇总前整理表格数据
        /// </summary>
        private DataTable HuiZongQianZhunBei(DataTable dt, DataGridView dgv2, string zaihuizong = "")
        {
            // Each row's merge key is bianhao followed by guige. It is built before bianhao is rewritten below,
            // so the rewrite does not affect grouping.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                try
                {
                    //合并
                    dt.Rows[i]["tiaoma"] = "" + dt.Rows[i]["bianhao"] + dt.Rows[i]["guige"];
                    if (dt.Rows[i]["guige"].ToString().Contains("+"))
                    {
                        // Appending the 1-based row position makes bianhao unique for every guige
                        // containing "+".
                        dt.Rows[i]["bianhao"] = dt.Rows[i]["guige"] + "" + (i + 1);
                    }
                    string cs = "" + dt.Rows[i]["guige"];
                    if (cs.Contains("S1-") && dt.Rows[i]["bianhao"].ToString().Contains("-S2:"))
                    {
                        dt.Rows[i]["bianhao"] = cs;
                    }
                    // biaoqian is cleared only on a first summary; on a re-summary the existing marks
                    // are kept so they can take part in the merge test.
                    if (zaihuizong == "") dt.Rows[i]["biaoqian"] = "";
                    dt.Rows[i]["zongliang"] = "";
                }
                catch (Exception ex)
                {
                    // A bad row is reported and skipped instead of aborting, so it keeps whatever
                    // values it had before the failure.
                    MessageBox.Show(i + 1 + "行德布表数据异常：" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            // Sorting by the merge key places equal keys next to each other, which the run-merge
            // in HuiZongJiSuang relies on.
            dt.DefaultView.Sort = "tiaoma";
            return dt.DefaultView.ToTable();
        }
        /// <summary>
        /// 汇总拼版单价
        /// </summary>
        private void HuiZongJiSuang(DataTable dt1, DataGridView dgv2, string zaihuizong = "")
        {
            if (dt1.Rows.Count == 0)
            {
                MessageBox.Show("没有找到文件名，请检查文件名称是否有非法字符，\n线路层请以板厚+铜厚+lyr命名，比如：\n10dLs_1oz_6lyr.pcb", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // The statistics column name depends on whether this is a re-summary.
                string CuZft = "zhouhao";
                if (zaihuizong != "") CuZft = "zhouhao";
                string shulian = "" + dt1.Rows[0]["shuliang"];
                string daochengfen = "" + dt1.Rows[0][CuZft];
                int i = 0;
                // Merges runs of adjacent rows with equal tiaoma. Only the last row of each run
                // receives the summed shuliang and the joined statistics. For example, three rows with
                // counts 2, 3 and 1 leave 6 on the third row, and the first two are emptied.
                for (; i < dt1.Rows.Count; i++)
                {
                    if (i == dt1.Rows.Count - 1)
                    {
                        dt1.Rows[i]["shuliang"] = shulian;
                        dt1.Rows[i][CuZft] = daochengfen;
                    }
                    else if ("" + dt1.Rows[i + 1]["tiaoma"] == "" + dt1.Rows[i]["tiaoma"])
                    {//层数名称相同合并
                        shulian = "" + (IsNumeric(shulian) + IsNumeric("" + dt1.Rows[i + 1]["shuliang"]));
                        daochengfen = "" + daochengfen + "，" + dt1.Rows[i + 1][CuZft];
                        dt1.Rows[i]["shuliang"] = "";
                    }
                    else
                    {
                        dt1.Rows[i]["shuliang"] = shulian;
                        dt1.Rows[i][CuZft] = daochengfen;
                        shulian = "" + dt1.Rows[i + 1]["shuliang"];
                        daochengfen = "" + dt1.Rows[i + 1][CuZft];
                    }
                }
                // Rows with an empty shuliang are deleted, which also removes the earlier rows of each
                // run. Delete only marks a row, so the index stays valid during the reverse walk.
                for (i = dt1.Rows.Count - 1; i >= 0; i--)
                {
                    if ("" + dt1.Rows[i]["shuliang"] == "")
                    {
                        dt1.Rows[i].Delete();
                        continue;
                    }
                    string 层id = "" + dt1.Rows[i]["guige"];
                    // An empty guige makes Substring throw here, and that is not caught inside this
                    // method.
                    dt1.Rows[i]["xh"] = 层id.Substring(0, 1);
                    dt1.Rows[i]["zongliang"] = 200 + IsNumeric(层id.Substring(1));//以+号位置进行排序
                    int index12 = IsNumeric("" + dt1.Rows[i]["guige"]);
                    if (index12 > 0)
                    {
                        // Numeric guige values sort first by value; others sort after them by text
                        // length, since 200000 is greater than any 100000+n with n < 100000.
                        dt1.Rows[i]["tiaoma"] = 100000 + index12;
                    }
                    else
                    {
                        dt1.Rows[i]["tiaoma"] = 200000 + dt1.Rows[i]["guige"].ToString().Length;
                    }
                }
                dt1.DefaultView.Sort = "xh,tiaoma,guige,zongliang,zhouhao,shuliang DESC";
                DataTable dt11 = dt1.DefaultView.ToTable();

                // ss is the rounding step passed to Quzheng_Jiantu.
                int ss = t_setup.Lb_jtcdqz * t_setup.Lb_cddwxs;
                //第一行字串相同则切开
                if (dt11.Rows.Count > 1 && dt11.Rows[0]["bianhao"].ToString() == dt11.Rows[1]["bianhao"].ToString())
                {
                    dt11.Rows[0]["bianhao"] = List_diagram.Quzheng_Jiantu(dt11.Rows[0]["bianhao"].ToString(), ss);
                }
                for (i = 1; i < dt11.Rows.Count; i++)
                {
                    string sheshi = "" + dt11.Rows[i]["memo"];
                    if (dt11.Rows[i]["changdu"].ToString() == dt11.Rows[i - 1]["changdu"].ToString() && sheshi == dt11.Rows[i - 1]["memo"].ToString() && sheshi.Length > 4 && TextToInt(sheshi.Substring(0, 1)) < 7)
                    {
                        dt11.Rows[i]["bianhao"] = List_diagram.Quzheng_Jiantu(dt11.Rows[i]["bianhao"].ToString(), ss);
                    }
                }
                string wangLuoBuKeXinPianCun = "网络,插头,";
                string wangLuoBuKeXinPianCunyige = "插头,网络,";
                string TongKongBuKeXinPianCun1gezi = "网";
                string TongKongBuKeXinPianCun2gezi = "金手指";
                bool len_one = false; bool len_two = false;
                // Joins each row into the one above it from the bottom up, stopping before row 0.
                // After RemoveAt, i-1 becomes the next i, so chains of compatible rows collapse
                // into the topmost one.
                for (i = dt11.Rows.Count - 1; i > 0; i--)
                {
                    // Only guige values of length 4 or 5 are merge candidates.
                    if (dt11.Rows[i]["guige"].ToString().Length < 6 && dt11.Rows[i]["guige"].ToString().Length > 3)
                    {//备注或桥角标注
                        if (string.Equals("" + dt11.Rows[i]["memo"] + dt11.Rows[i]["biaoqian"], "" + dt11.Rows[i - 1]["memo"] + dt11.Rows[i - 1]["biaoqian"]))
                        {
                            len_one = false; len_two = false;
                            // These marker groups use substring tests, so an empty memo counts as
                            // contained in every group. len_one means both memo values fall in the
                            // same single-word group; len_two means both fall in the two-word
                            // list.
                            if ((TongKongBuKeXinPianCun1gezi.Contains(dt11.Rows[i]["memo"] + "")
                            && TongKongBuKeXinPianCun1gezi.Contains(dt11.Rows[i - 1]["memo"] + "")) ||
                            (TongKongBuKeXinPianCun2gezi.Contains(dt11.Rows[i]["memo"] + "")
                            && TongKongBuKeXinPianCun2gezi.Contains(dt11.Rows[i - 1]["memo"] + "")))
                            {
                                len_one = true;
                            }
                            else if ((wangLuoBuKeXinPianCunyige.Contains(dt11.Rows[i]["memo"] + "")
                            && wangLuoBuKeXinPianCunyige.Contains(dt11.Rows[i - 1]["memo"] + "")))
                            {
                                len_two = true;
                            }
                            if (dt11.Rows[i]["memo"] + "" == dt11.Rows[i - 1]["memo"] + "" ||
                            wangLuoBuKeXinPianCun.Contains(dt11.Rows[i]["memo"] + "") && wangLuoBuKeXinPianCun.Contains(dt11.Rows[i - 1]["memo"] + "")
                            || len_two || len_one)
                            {
                                string[] cdu1 = List_diagram.GetAllCdu(dt11.Rows[i]["bianhao"] + "");
                                string[] cdu2 = List_diagram.GetAllCdu(dt11.Rows[i - 1]["bianhao"] + "");
                                // A single-bridge "#" row and len_one rows skip the equal-length
                                // requirement, so each list's last index is taken from that list.
                                if ((cdu1.Length == cdu2.Length && cdu1.Length > 1) || dt11.Rows[i]["memo"] + "" == "#"//之前查找原因是假桥后数量被合并为0 判断1个桥的情况
                                    || len_one)
                                {
                                    int cduid = cdu1.Length - 1, cduid2 = cdu2.Length - 1;
                                    // The end values must match either in the same order or
                                    // reversed; a row without lengths has no ends to match.
                                    if (cduid >= 0 && cduid2 >= 0 && ((cdu1[0] == cdu2[0] && cdu1[cduid] == cdu2[cduid2])
                                        || (cdu1[0] == cdu2[cduid2] && cdu1[cduid] == cdu2[0])))
                                    {//进一步比较上下边偏距是否相同
                                        List<string> fa = List_diagram.GetAllJtou(dt11.Rows[i]["bianhao"] + "");
                                        List<string> fb = List_diagram.GetAllJtou(dt11.Rows[i - 1]["bianhao"] + "");
                                        bool dengche = false;
                                        // For "桥" rows, the strict offset comparison applies only
                                        // when either side has an offset containing a digit.
                                        if (dt11.Rows[i]["memo"] + "" == "桥")//连片2同空2内2之间也存在同样的数据，但是不能视为可合并条件
                                        {
                                            for (int ii = 0; ii < fa.Count; ii++)
                                            {
                                                if (System.Text.RegularExpressions.Regex.IsMatch(fa[ii], "\\d+"))
                                                {
                                                    dengche = true;
                                                    break;
                                                }
                                            }
                                            if (!dengche)
                                            {
                                                for (int ii = 0; ii < fb.Count; ii++)
                                                {
                                                    if (System.Text.RegularExpressions.Regex.IsMatch(fb[ii], @"\d+"))
                                                    {
                                                        dengche = true;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        // Rows in a marker group skip the offset comparison. For
                                        // "#" rows it applies only when dengche was set; otherwise
                                        // the offset lists must be equal element by element or the
                                        // pair is not merged.
                                        if (!len_one && !len_two && (dt11.Rows[i]["memo"] + "" != "#" || dengche))
                                        {//同空有可能是251 2234 4522 2222 #
                                            if (fa.Count != fb.Count) continue;
                                            bool dengchezr = false;
                                            for (int ii = 0; ii < fa.Count; ii++)
                                            {
                                                if (fa[ii] != fb[ii])
                                                {
                                                    dengchezr = true;
                                                    break;
                                                }
                                            }
                                            if (dengchezr) continue;
                                        }
                                        // The upper row takes the summed shuliang count and a
                                        // comma-joined zhouhao list.
                                        dt11.Rows[i - 1]["shuliang"] = TextToInt("" + dt11.Rows[i - 1]["shuliang"]) + TextToInt("" + dt11.Rows[i]["shuliang"]);
                                        dt11.Rows[i - 1]["zhouhao"] = "" + dt11.Rows[i - 1]["zhouhao"] + "," + dt11.Rows[i]["zhouhao"];
                                        dt11.Rows.RemoveAt(i);
                                    }
                                }
                            }
                        }
                    }
                }
                // RowCount > 1 allows for the grid's new-row placeholder; the loop below assumes
                // dgv2 row i matches dt11 row i.
                if (dgv2.RowCount > 1) dgv2.Rows.Clear();
                for (i = 0; i < dt11.Rows.Count; i++)
                {
                    try
                    {
                        dgv2.Rows.Add();
                        string aa = "" + dt11.Rows[i]["guige"];
                        if (aa.Length > 20)
                        {//特殊板层
                            rowProp = XmlDeserializeRowProp(aa);
                            dgv2.Rows[i].Height = ceiling(Math.Max(rowProp.RowH, t_setup.Lb_hg) * EssInfo.xtxsbl, 1);//板层
                        }
                        // The last column of dt11 is not copied into the grid.
                        for (int z = 0; z < dt11.Columns.Count - 1; z++)
                        {
                            dgv2[z, i].Value = "" + dt11.Rows[i][z];
                        }
                        dgv2["xh", i].Value = (i + 1);
                        dgv2["tiaoma", i].Value = "";
                        WeightCompute(dgv2, i);
                    }
                    catch (Exception ex12)
                    {
                        MessageBox.Show(i + 1 + "行德布表汇总异常：" + ex12.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                if (zaihuizong != "")
                {
                    // RowCount-2 skips the placeholder new-row. Rows whose shuliang parses to 0 are
                    // removed on re-summary only.
                    for (i = dgv2.RowCount - 2; i >= 0; i--)
                    {
                        if (TextToInt("" + dgv2["shuliang", i].Value) == 0)
                        {
                            dgv2.Rows.Remove(dgv2.Rows[i]); continue;
                        }
                    }
                    for (i = 0; i < dgv2.RowCount - 1; i++)
                    {
                        if ("" + dgv2["zhouhao", i].Value != "")
                        {
                            string str1 = dgv2["zhouhao", i].Value.ToString();
                            string[] items = str1.Split(',');
                            // A HashSet keeps the first occurrence of each comma-separated entry.
                            // Enumeration order for a set that is only added to follows insertion
                            // order in practice, but this is not guaranteed.
                            HashSet<string> h = new HashSet<string>();
                            for (int index = 0; index < items.Length; index++)
                            {
                                h.Add(items[index]);
                            }
                            dgv2["zhouhao", i].Value = String.Join(",", h);
                        }
                    }
                }
            }
        }
    }
}
