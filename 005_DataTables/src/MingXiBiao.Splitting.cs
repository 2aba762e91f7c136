/*
 * Splits one grid row into several and reloads older binary schedule files. A row marked with a
 * length range becomes one row per step, a multi-line entry becomes one row per line, and an
 * over-long bar becomes a full-length piece plus a remainder. The splitting methods insert the new
 * rows directly below the source row and set a field of the source row to 0 (count, marker or
 * length). The right-click handler applies row and cell actions, most of which set
 * TableSetup.bool_save. OpenTable_y reshapes the row properties of a deserialized LiaoBiao table
 * before building an E_Table from it.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace DataTables
{
    /// <summary>
    /// 明细表
    /// </summary>
    public partial class MingXiBiao : E_dgv
    {
        /// <summary>
        /// 热轧明细表锁尺分解
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void suochifenjie(DataGridView dgv, int row)
        {
            // The row must be valid, its memo must contain "缩" and its size must not be "AY(普)";
            // otherwise a message is shown and nothing changes.
            if (row < 0 || dgv["memo", row].Value == null || !dgv["memo", row].Value.ToString().Contains("缩") || dgv["guige", row].Value + "" == "AY(普)")
            {
                MessageBox.Show("不符合公式模板吧？", LogForm.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The quantity is "count" or "count*factor", and the count sets how many rows are
            // made. int.Parse throws on a non-numeric count, and nothing here catches it.
            string szhShow = dgv["shuliang", row].Value.ToString();
            string[] szhS = szhShow.Split('*');
            int manyS = int.Parse(szhS[0]);

            // Only the segment right after the first '*' is kept, so each new row's quantity reads
            // "1*factor".
            string FXH = "";
            if (szhS.Length > 1)
                FXH = "*" + szhS[1];

            // Each length segment written "a~b" is a range: SZPC is the step per row,
            // (b-a)/(count-1), and SZZX is the start. For example, "1000~1300" with a count of 4
            // gives a step of 100 and lengths of 1000, 1100, 1200 and 1300.
            string[] ZhShuJu = Ediagram.List_diagram.GetAllCdu(dgv["bianhao", row].Value + "");
            float[] SZPC = new float[ZhShuJu.Length];
            int[] SZZX = new int[ZhShuJu.Length];
            for (int y = 0; y < ZhShuJu.Length; y++)
            {
                if (ZhShuJu[y].Contains("~"))
                {
                    string[] SZS = ZhShuJu[y].Split('~');
                    // The end is parsed as a float, but the start must be an integer string for
                    // int.Parse.
                    SZPC[y] = (float.Parse(SZS[1]) - float.Parse(SZS[0])) / (manyS - 1);
                    SZZX[y] = int.Parse(SZS[0]);
                }
            }

            bool_up = false;
            dgv.Rows.Insert(row + 1, manyS);
            dgv["bianhao", row + 1].Value = dgv["bianhao", row].Value;

            string szhxianShi = dgv["zhouhao", row].Value + "";
            // The first full-width parenthesised part "（…）" is removed from the axis label, so the
            // new rows read "1/label", "2/label" and so on.
            string str_matchfushi = Regex.Match(szhxianShi, @"（.*?）").Value;
            if (str_matchfushi != "")
                szhxianShi = szhxianShi.Replace(str_matchfushi, "");

            for (int y = 0; y < manyS; y++)
            {
                for (int z = 0; z < ZhShuJu.Length; z++)
                {
                    // Segments with no range keep their text. A range whose two ends are equal
                    // also has a step of 0, so it stays as "a~a".
                    if (SZPC[z] != 0)
                    {
                        ZhShuJu[z] = Math.Round((double)(SZZX[z] + SZPC[z] * y)) + "";
                    }
                }
                int active = row + 1 + y;
                dgv["guige", active].Value = dgv["guige", row].Value;
                dgv["tu_hao", active].Value = dgv["tu_hao", row].Value;
                // The segments are joined with "|||" and passed to ImportData together with the
                // source bianhao.
                dgv["bianhao", active].Value = Ediagram.List_diagram.ImportData(dgv["bianhao", row].Value + "", String.Join("|||", ZhShuJu));

                dgv["shuliang", active].Value = 1 + FXH;
                dgv["zhouhao", active].Value = (y + 1) + "/" + szhxianShi;
                // Each new row's length and weight are recomputed before its height is set.
                Length_WeightCompute(dgv, active, 0);
                SetupRowHeight(active, active);
            }
            // The source row stays in the grid, coloured MistyRose and with a count of 0. Then the
            // temporary save runs and the table is marked as changed.
            dgv.Rows[row].DefaultCellStyle.BackColor = Color.MistyRose;
            shezhihanggeshi(this, row, "淡红色", null);
            dgv["shuliang", row].Value = 0;
            SaveTemp();
            TableSetup.bool_save = true;
        }
        /// <summary>
        /// 与理钢计算
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void leri(string s)
        {
            // Only strings longer than 55 characters are read. The digit at index 6 gives
            // teshuleng, and a value below 2 leaves le and ri unchanged.
            if (s.Length > 55)
            {
                int teshuleng = TextToInt(s.Substring(6, 1));
                if (teshuleng < 2) return;
                string szh = Publics.EssInfo.sh;
                // The parts of sh from index 8 (3 chars), from 11 on, from 0 (3 chars) and from 3
                // (5 chars) are joined with '-' and lower-cased. The 16 characters from index 1 of
                // the result are then removed from s.
                szh = (szh.Substring(8, 3) + "-" + szh.Substring(11) + "-" + szh.Substring(0, 3) + "-" + szh.Substring(3, 5)).ToLower();
                s = s.Replace(szh.Substring(1, 16), "");

                // Both values are read as two-character slices whose positions depend on
                // teshuleng. For example, teshuleng 3 reads le at index 10 and ri at index 15.
                le = zqsf(s.Substring(teshuleng + 7, 2));
                ri = zqsf(s.Substring(teshuleng * 2 + 9, 2));
            }
        }
        /// <summary>
        /// 锁齿分解2
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void suochifenjie2(DataGridView dgv, int row)
        {
            // Only runs when wzDGJS contains "锁". The part before the first '*' is parsed as the
            // row count, and the second part, if present, is the per-row mark count (default 1).
            if (dgv["wzDGJS", row].Value != null && dgv["wzDGJS", row].Value.ToString().Contains("锁"))
            {
                string szh = dgv["wzDGJS", row].Value.ToString();
                string[] szhS = szh.Split('*');
                int manyS = int.Parse(szhS[0]);
                int FXH = 1;
                dgv["wzDGJS", row].Value = 0;
                if (szhS.Length > 1) FXH = TextToInt(szhS[1]);
                //获取命令里的长度        //从L1~850 截取两个数字 （锁齿的形式）;
                string szh2 = dgv["wzJZCD", row].Value.ToString();
                string[] szhS2 = szh2.Split('~');
                // wzJZCD holds "a~b". The step uses integer division and the start is the smaller
                // end. For example, "850~1150" with a count of 4 gives 850, 950, 1050 and 1150,
                // while "1000~1010" gives a step of 3 and ends at 1009.
                int PC = Math.Abs((TextToInt(szhS2[0]) - TextToInt(szhS2[1])) / (manyS - 1));
                int ZX = Math.Min(TextToInt(szhS2[0]), TextToInt(szhS2[1]));

                dgv.Rows.Insert(row + 1, manyS);
                for (int i = 0; i < manyS; i++)
                {
                    dgv["weiyibianhao", row + 1 + i].Value = dgv["weiyibianhao", row].Value;
                    dgv["jiangzaichangdu", row + 1 + i].Value = ZX + PC * i;
                    dgv["biaojishu", row + 1 + i].Value = FXH;
                }
            }
        }
        /// <summary>
        /// 多行分解
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void duohangfenjie(DataGridView dgv, int row)
        {
            // Only runs when bear_r3 contains "多行". bear_r7 is split on '\n' and each line gets
            // its own new row, which copies bear_r1.
            if (dgv["bear_r3", row].Value != null && dgv["bear_r3", row].Value.ToString().Contains("多行"))
            {
                string DGJS = dgv["bear_r5", row].Value + "";
                dgv["bear_r3", row].Value = 0;
                string[] Wr3r7 = dgv["bear_r7", row].Value.ToString().Split('\n');
                dgv.Rows.Insert(row + 1, Wr3r7.Length);
                for (int i = 0; i < Wr3r7.Length; i++)
                {
                    dgv["bear_r1", row + 1 + i].Value = dgv["bear_r1", row].Value;
                    if (Wr3r7[i].Contains("*") == false)
                    {
                        dgv["bear_r7", row + 1 + i].Value = Wr3r7[i];
                        dgv["bear_r5", row + 1 + i].Value = DGJS;
                    }
                    else
                    {
                        // A line "text*n" keeps the text and passes the source count times n to
                        // Eval. For example, a count of 4 and the line "L1*3" give the expression
                        // "4*3". Parts after a second '*' are ignored.
                        string[] diao = Wr3r7[i].Split('*');
                        dgv["bear_r7", row + 1 + i].Value = diao[0];
                        dgv["bear_r5", row + 1 + i].Value = Eval(DGJS + "*" + diao[1], 0);
                    }
                }
            }
        }
        /// <summary>
        /// 超原材料分解
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool chaoyuancaifenjie(DataGridView dgv, int row, Hashtable has_yccd)
        {
            // An empty mark, or a length below 9000, returns true and leaves the row unchanged.
            if (dgv["weiyibiaozhi", row].Value + "" != "")
            {
                int NH = TextToInt(dgv["weiyibiaozhi", row].Value + "");
                if (NH < 9000) return true;
                string CD = ("6000/9000");
                DialogResult result;
                try
                {
                    // A key that isn't in the table returns null, so the default "6000/9000" is
                    // kept. The question is shown only if the lookup throws, and No returns false
                    // so the caller can stop.
                    if (has_yccd[(dgv["weiyibiaozhi", row].Value + "")] != null) CD = (has_yccd[(dgv["weiyibiaozhi", row].Value + "")] + "");
                }
                catch
                {
                    dgv.FirstDisplayedScrollingRowIndex = row;
                    result = MessageBox.Show("没找到此规格超原材料图号[" + dgv["weiyibianhao", row].Value + "]的长度范围，是否继续转换？", LogForm.MessageBoxTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                    if (result == DialogResult.No)
                    {
                        return false;
                    }
                }

                // The range holds one or two stock lengths separated by '/', and the larger one is
                // the cut limit.
                string[] arr = CD.Split('/');

                int MaxCD = TextToInt(arr[0]);
                if (arr.Length > 1)
                    MaxCD = Math.Max(MaxCD, TextToInt(arr[1]));

                if (NH > MaxCD)
                {
                    // A length up to 99 over the limit is cut back to the limit. For example, 9050
                    // with a limit of 9000 becomes 9000, while 9100 is split.
                    if (NH < (MaxCD + 100))
                    {
                        dgv["jiangzaichangdu", row].Value = MaxCD;
                    }
                    else//拆分
                    {
                        int CDChulI = MaxCD;
                        int DGJSY = 0;
                        string shuju = dgv["shuju", row].Value + "";
                        string CXH = dgv["xuanxingkuche", row].Value + "";
                        string WYBH = dgv["weiyibianhao", row].Value + "";
                        // Up to twice the limit, the pieces are the limit and the rest. For
                        // example, 15000 with 9000 gives 9000 and 6000.
                        if (NH <= MaxCD * 2)
                        {
                            DGJSY = NH - MaxCD;
                        }
                        else
                        {
                            // Above twice the limit, the whole part of NH/MaxCD multiplies shuju
                            // through Eval, and the fractional part times MaxCD is passed to
                            // ceiling with 10. For example, 27000/9000 is "3" with no '.', which
                            // gives a remainder of 0.
                            float CFXS = (float)NH / (float)MaxCD;
                            string[] Str_szh = CFXS.ToString().Split('.');
                            shuju = Eval(shuju + "*" + Str_szh[0], 0);
                            DGJSY = ceiling((CFXS - TextToInt(Str_szh[0])) * MaxCD, 10);
                        }
                        // The source length becomes 0. The first new row carries the full pieces
                        // with shuju, and the second carries the remainder with xuanxingkuche.
                        dgv["jiangzaichangdu", row].Value = 0;
                        dgv.Rows.Insert(row + 1, 2);
                        dgv["weiyibianhao", row + 1].Value = WYBH;
                        dgv["weiyibianhao", row + 2].Value = WYBH;
                        dgv["jiangzaichangdu", row + 1].Value = CDChulI;
                        dgv["jiangzaichangdu", row + 2].Value = DGJSY;
                        dgv["shuju", row + 1].Value = shuju;
                        dgv["xuanxingkuche", row + 2].Value = CXH;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 右击菜单按钮处理
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void contextMenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // A row-header click (curCol of -1) on a valid row runs the row actions, and any other
            // click runs the cell actions.
            if (curRow > -1 && curCol == -1)
            {
                if (ItemText == ("复制行及内容") || ItemText == ("剪切行及内容"))
                {
                    // After rows are pasted, the heights and formats are reapplied over the
                    // TableSetup.copyRow.Count rows that start at curRow.
                    SetupRowHeight(curRow, curRow + TableSetup.copyRow.Count - 1);
                    GenShuGuiGeShiFouBaoLiu(curRow, curRow + TableSetup.copyRow.Count - 1);//关于外观格式
                }
                else if (ItemText == ("删除当前行"))
                {
                    // Deleting only marks the rows: they are coloured with Lb_bjys and recorded as
                    // "灰色", and they stay in the grid.
                    foreach (DataGridViewRow row in SelectedRows)
                    {
                        Rows[row.Index].DefaultCellStyle.BackColor = ColorTranslator.FromHtml(t_setup.Lb_bjys);
                        Rows[row.Index].Selected = false;
                        shezhihanggeshi(this, row.Index, "灰色", null);
                    }
                    TableSetup.bool_save = true;
                }
                else if (ItemText == ("恢复删除行"))
                {
                    foreach (DataGridViewRow row in SelectedRows)
                    {
                        if (Rows[row.Index].DefaultCellStyle.BackColor != Color.White)
                        {
                            Rows[row.Index].DefaultCellStyle.BackColor = Color.White;                                           //白色
                            shezhihanggeshi(this, row.Index, "白色", null);
                        }
                        Rows[row.Index].Selected = false;
                    }
                    TableSetup.bool_save = true;
                }
                else if (ItemText == ("设置当前行的高度"))
                {
                    // An empty input cancels. Other values are clamped to the range 10–200 and
                    // then scaled by xtxsbl, so 250 becomes 200 before scaling.
                    string Str = InputBox.ShowInputBox("请输入行高度", "表格管理", "18");
                    if (Str == "") return;
                    int pt = TextToInt(Str);
                    if (pt > 200) pt = 200;
                    if (pt < 10) pt = 10;
                    foreach (DataGridViewRow row in SelectedRows)
                    {
                        Rows[row.Index].Height = ceiling(pt * Publics.EssInfo.xtxsbl, 1);
                        shezhihanggeshi(this, row.Index, "行高", null);
                    }
                    TableSetup.bool_save = true;
                }
                else if (ItemText == ("插入1行"))
                {
                    // The inserted row is read-only and gets the font size from the row settings.
                    Rows.Insert(curRow, 1);
                    Rows[curRow].ReadOnly = true;
                    shezhihanggeshi(this, curRow, "行字体大小", t_setup.Hsx_ztdx);
                    TableSetup.bool_save = true;
                }
                else if (ItemText == ("选中行堆叠"))
                {
                    foreach (DataGridViewRow row in SelectedRows)
                    {
                        string biaoziText = this["bianhao", row.Index].Value + "";
                        // Only bianhao texts longer than 20 characters are passed to SetDot.
                        if (biaoziText.Length > 20) this["bianhao", row.Index].Value = Ediagram.List_diagram.SetDot(biaoziText);
                    }
                    TableSetup.bool_save = true;
                }
                else if (ItemText == ("行设置"))
                {
                    RowSetupForm form = new RowSetupForm(this);
                    form.t_setup = t_setup;
                    form.ShowDialog();
                }
            }
            else
            {
                // This only runs with the yiji column current, and only selected cells in column
                // index 6 change. The text before '*' is kept: with "7", "A3*5" becomes "A3*7",
                // and the default "22" leaves just "A3".
                if (ItemText == ("批处理一级编号") && Columns[curCol].Name == ("yiji"))
                {
                    string BJ = InputBox.ShowInputBox("请输入批处理的一级编号", "表格管理", "22");
                    if (BJ == "") return;
                    for (int i = 0; i < SelectedCells.Count; i++)
                    {
                        if (SelectedCells[i].Value != null && SelectedCells[i].ColumnIndex == 6)
                        {
                            string[] BHARR = SelectedCells[i].Value.ToString().Split('*');
                            if (BJ == "22") SelectedCells[i].Value = BHARR[0];
                            else SelectedCells[i].Value = BHARR[0] + "*" + BJ;
                        }
                    }
                    TableSetup.bool_save = true;
                }
                else if (ItemText == ("批处理订货编号") && Columns[curCol].Name == ("dinghuobianhao") && this["dinghuobianhao", curRow].Value + "" != "")
                {
                    string BH = this["dinghuobianhao", curRow].Value + "";
                    string WH = this["weiyibianhao", curRow].Value + "";
                    // The last row is skipped. Every other row is hidden unless both its order
                    // number and its unique number match the current row.
                    for (int i = 0; i <= RowCount - 2; i++)
                    {
                        if (this["dinghuobianhao", i].Value + "" != BH || this["weiyibianhao", i].Value + "" != WH)
                        {
                            Rows[i].Visible = false;
                        }
                        else
                        {
                            Rows[i].Visible = true;
                        }
                    }
                    // The checkbox is placed near the right edge of column 1's current-row cell,
                    // offset by the grid's left position, at a fixed height of 25.
                    range = GetCellDisplayRectangle(1, curRow, false);
                    dLeft = range.Left + this.Left;
                    checkBox1.Location = new Point(dLeft + range.Width - 18, 25);
                    checkBox1.Checked = true;
                    checkBox1.Show();
                }
            }
        }
        /// <summary>
        /// 热轧明细表选择
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public E_Table OpenTable_y(string path)
        {
            E_Table table = null;
            LiaoBiao lb = null;
            if (File.Exists(path))
            {
                FileStream fs = null;
                try
                {
                    // The stream is read as a LiaoBiao with the custom binder, and the finally
                    // block closes it on every path.
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter f = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    f.Binder = new Publics.Methods.FileDataBinder();
                    fs = new FileStream(path, FileMode.Open);
                    lb = (LiaoBiao)f.Deserialize(fs);
                }
                catch (Exception ex)
                {
                    // An old-format file with a matching ".MIT" file, found by replacing ".bst",
                    // can be loaded from that file after the user answers Yes. Any other failure
                    // shows a message and leaves lb null, so the method returns null.
                    if (ex is System.Runtime.Serialization.SerializationException && File.Exists(path.Replace(".bst", ".MIT")))
                    {
                        DialogResult DialogResult = MessageBox.Show("此明细表数据格式已经过时，如打开将可能丢失重要数据（如原材料明细表生成的[供应页需求]、[锁齿]等）。\n是否现在转换？", LogForm.MessageBoxTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                        if (DialogResult == DialogResult.Yes)
                        {
                            lb = (LiaoBiao)BinaryDeserialize(path.Replace(".bst", ".MIT"));
                        }
                    }
                    else
                    {
                        if (ex is InvalidCastException)
                        {
                            MessageBox.Show("非法的明细表格式，不能进行反序列化。", LogForm.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(ex.Message, LogForm.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
                finally
                {
                    if (fs != null) fs.Close();
                }
            }
            if (lb != null)
            {
                table = new E_Table();
                DataTable DT = lb.dataTable;
                // One RowProp is reused for every row, and only its height is set: the first ';'
                // segment of edgeBandingTemplete becomes RowH and is stored back as XML.
                // edgeBandingConfiguration is cleared on every row.
                rowProp = new RowProp();
                for (int i = 0; i < DT.Rows.Count; i++)
                {
                    if (DT.Rows[i]["edgeBandingTemplete"] + "" != "")
                    {
                        rowProp.RowH = TextToInt(DT.Rows[i]["edgeBandingTemplete"].ToString().Split(';')[0]);
                        DT.Rows[i]["edgeBandingTemplete"] = XmlSerializeRowProp(rowProp);
                    }
                    DT.Rows[i]["edgeBandingConfiguration"] = "";
                }

                if (lb.ysbj != null)
                {
                    // Rows listed in ysbj get MistyRose, the same colour suochifenjie gives a
                    // split source row. Stored text over 20 characters is read as existing XML
                    // first.
                    for (int i = 0; i < lb.ysbj.Count; i++)//重组颜色
                    {
                        string temp2 = DT.Rows[lb.ysbj[i]]["edgeBandingTemplete"] + "";
                        if (temp2.Length > 20) rowProp = XmlDeserializeRowProp(temp2);
                        else rowProp = new RowProp();
                        rowProp.Color = ColorTranslator.ToHtml(Color.MistyRose);
                        DT.Rows[lb.ysbj[i]]["edgeBandingTemplete"] = XmlSerializeRowProp(rowProp);
                    }
                }
                Hashtable has_t = lb.hasT;
                if (has_t != null)
                {
                    // hasT maps row indexes to values for countReqirementInNest. An entry whose
                    // key isn't a valid int row index is skipped by the empty catch.
                    foreach (DictionaryEntry de in has_t)//重组T
                    {
                        try
                        {
                            DT.Rows[(int)de.Key]["countReqirementInNest"] = de.Value.ToString();
                        }
                        catch { }
                    }
                }
                // The rows are converted by zhuanchengxinliaobiao, and Xiangtong is left empty
                // because the old format doesn't carry it.
                table.Biao = zhuanchengxinliaobiao(DT);
                table.Biaoming = lb.name;
                table.Bianhao = lb.number;
                table.Xiangtong = "";
                table.Shouhang = lb.pm_row;
                table.Dengji = lb.kzdj;
                table.Qiangdu = lb.tqd;
                table.Maogu = lb.mgcs;
                table.Fmbz = lb.fmbz;
            }
            return table;
        }
    }
}
