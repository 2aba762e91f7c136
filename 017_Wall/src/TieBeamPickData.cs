/*
 * A topmost picking form that reads coupling-beam data from a CAD drawing and writes it into the
 * caller's grid. The 拾取数据 button gets the beam number, section and reinforcement from CAD, fills
 * gaps from the pasted schedule table, and has the user click edge points whose spacings become
 * the length string. The 加入连梁表 button then copies the text boxes into a new grid row or into rows
 * matching the beam number. The schedule text is split into lis on load, on leaving textBox1 and
 * after 拾取连梁数据. All checkbox and text settings go through tb_setup, which the caller must set
 * before the form loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Publics;
using System.Text.RegularExpressions;


namespace Wall
{
    public partial class TieBeamPickData : Form
    {
        /// <summary>
        /// Neither setup object is created here; Load and FormClosing dereference tb_setup, and
        /// ConnectCAD receives g_setup.
        /// </summary>
        public GlobalSetup g_setup;
        public TieBeamSetup tb_setup;
        Acad cad =new Acad();
        Methods met = new Methods();
        DataGridView dgv;
        /// <summary>
        /// Sequence number set by PickTieBeamData in the pick handler and written to the 序次 column
        /// when rows are added.
        /// </summary>
        int sl;
        /// <summary>
        /// Parsed schedule rows: one string array per text line, one cell per tab-separated field;
        /// null until Load runs.
        /// </summary>
        List<string[]> lis = null;
        public TieBeamPickData(DataGridView dgv)
        {
            InitializeComponent();
            this.dgv = dgv;
        }
        private void TieBeamPickData_Load(object sender, EventArgs e)
        {
            int screenWidth = SystemInformation.PrimaryMonitorSize.Width;
            // Puts the form's right edge against the right edge of the primary monitor, at the
            // top.
            Location = new Point(screenWidth - Width, 0);
            checkBox_ll.Checked = tb_setup.llhal;
            checkBox_fzjl.Checked = tb_setup.fzjl;
            checkBox_dybh.Checked = tb_setup.dybh;
            t_lg.Text = tb_setup.lg;
            t_wz.Text = tb_setup.wz;
            textBox1.Text = tb_setup.llbsj;
            // Builds lis from the restored text so that lookups work before textBox1 is ever
            // edited.
            lianliangbiaoshuju();
        }

        private void TieBeamPickData_FormClosing(object sender, FormClosingEventArgs e)
        {
            tb_setup.llhal = checkBox_ll.Checked;
            tb_setup.fzjl = checkBox_fzjl.Checked;
            tb_setup.dybh = checkBox_dybh.Checked;
            tb_setup.lg = t_lg.Text;
            tb_setup.wz = t_wz.Text;
            // Saves the raw schedule text, not lis, so the next Load parses it again.
            tb_setup.llbsj = textBox1.Text;
            cad.SetWindow(1);
        }

        /// <summary>
        /// 处理连梁表数据并添加到数据列表
        /// </summary>
        private void lianliangbiaoshuju()
        {
            // Replaced on every call, so text of 10 characters or fewer leaves an empty list and
            // lookups find nothing.
            lis = new List<string[]>();
            if (textBox1.TextLength > 10)
            {
                // Lines are split only on CRLF; a bare LF stays inside a row and its cells.
                string[] ss = Regex.Split(textBox1.Text, "\r\n");
                for (int i = 0; i < ss.Length; i++)
                {
                    string[] xx = Regex.Split(ss[i], "\t");
                    lis.Add(xx);
                }
            }
        }

        private void textBox1_Validating(object sender, CancelEventArgs e)
        {
            lianliangbiaoshuju();
        }

        /// <summary>
        /// 在连梁表中查找连梁型号数据
        /// </summary>
        /// <param name="lianghao">连梁工程编号中的连梁号</param>
        /// <param name="jiemian">截面</param>
        /// <param name="gujin">加密区</param>
        /// <param name="mianjin">面筋</param>
        /// <param name="dijin">底筋</param>
        /// <param name="spj">水平筋</param>
        /// <param name="lagou">拉钩</param>
        private void huoqulianliangbiaoshuju(string lianghao, ref string jiemian, ref string gujin, ref string mianjin, ref string dijin, ref string spj, ref string lagou)
        {
            string lh = lianghao;
            // Only the part after the last '#' is compared with the first cell of each schedule
            // row. Every matching row is read, and later rows overwrite the section and the tie set
            // by earlier ones. The first bar-spacing cell is the stirrup; later ones go on to the
            // side bar and the tie.
            string[] lhs= lh.Split('#');
            // Regex.Split always returns at least one element, so index 0 exists on every row.
            for (int i = 0; i < lis.Count; i++)
            {
                if(string.Equals(lhs[lhs.Length - 1], lis[i][0]))
                {
                    string[] ss = lis[i];
                    for (int j = 0; j < ss.Length; j++)
                    {
                        bool bl = false;
                        string a = ss[j];
                        string p;
                        // Example: "200x500C30" has no cad.gjbz and matches, giving jiemian =
                        // "200" + cad.zbz + "500".
                        if(!a.Contains(cad.gjbz) && Regex.IsMatch(a, p = @"(\d+)\D*(\d+)C\d+$"))
                        {
                            Match m = Regex.Match(a, p);
                            jiemian = m.Groups[1].Value + cad.zbz + m.Groups[2].Value;
                            bl = true;
                        }
                        if (!bl)
                        {
                            p = @"(\d+)(\D*\d+[@&]\d+)\D*(\d+).*$";
                            // Only the first matching cell becomes the stirrup. Example:
                            // "4C8@100(2)" gives "4" + "C8@100" + cad.gjbz + "2".
                            if (gujin == "" && Regex.IsMatch(a, p))
                            {
                                Match m = Regex.Match(a, p);
                                gujin = m.Groups[1].Value + m.Groups[2].Value + cad.gjbz + m.Groups[3].Value;
                                if (m.Groups[4].Value != "") gujin += cad.zbz + m.Groups[4].Value;
                                gujin += m.Groups[5].Value;
                            }
                            else
                            {
                                p = @"(\d+)(\D*\d+[@&]\d+)\D*(\d+).*";
                                if (Regex.IsMatch(a, p))
                                {
                                    Match m = Regex.Match(a, p);
                                    string strang = m.Groups[1].Value + m.Groups[2].Value + cad.gjbz + m.Groups[3].Value;
                                    if (m.Groups[5].Value != "") strang += cad.zbz + m.Groups[5].Value;
                                    // What met.gjzj returns decides the split: above 10 with spj
                                    // still empty, the string is the side bar; otherwise it
                                    // overwrites lagou.
                                    if (met.gjzj(strang) > 10 && spj == "") spj = strang;
                                    else lagou = strang;
                                }
                                else
                                {
                                    p= @"(\d+)(\D*\d+[@&]\d+)\D*(\d+)[GN]*.*$";
                                    if (Regex.IsMatch(a, p))
                                    {
                                        Match m = Regex.Match(a, p);
                                        spj = m.Groups[1].Value + m.Groups[2].Value + m.Groups[3].Value + m.Groups[4].Value;
                                    }
                                    else
                                    {
                                        p = @"^(\d+)\D*(\d+[@&]\d+)\D*(\d+).*$";
                                        if (spj == "" && Regex.IsMatch(a, p))
                                        {
                                            Match m = Regex.Match(a, p);
                                            spj = m.Groups[1].Value + m.Groups[2].Value + cad.gjbz + m.Groups[3].Value;
                                        }
                                        else
                                        {
                                            // Fallback for cells with no spacing pattern: each
                                            // digit run fills whichever of mianjin, dijin and spj
                                            // is still empty, in that order.
                                            p = @"\d+";
                                            Regex reg = new Regex(p);
                                            Match match = reg.Match(a);
                                            while (match.Success)
                                            {
                                                if (mianjin == "") mianjin = match.Value;
                                                else if (dijin == "") dijin = match.Value;
                                                else if (spj == "") spj = match.Value;
                                                match = match.NextMatch();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 拾取连梁信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 拾取数据_Click(object sender, EventArgs e)
        {
            if (!cad.ConnectCAD(g_setup)) return;
            // Green background shows that a pick is in progress; it returns to
            // SystemColors.Control only after a valid point set.
            BackColor = System.Drawing.Color.FromArgb(0, 255, 0);
            double[] lw = new double[3];
            sl = 1;
            string lianghao = "";
            string jiemian = "";
            string gujin = "";
            string mianjin = "";
            string dijin = "";
            string spj = "";
            string lagou = "";
            // Seeds lagou with the box value so it stays if neither CAD nor the schedule supplies
            // a tie.
            lagou = t_lg.Text;          //新拉钩初始值
            cad.PickTieBeamData(ref lianghao, ref sl, ref jiemian, ref gujin, ref mianjin, ref dijin, ref spj, ref lagou, g_setup.sqhwzys);
            // The schedule lookup runs only when CAD gave a beam number but neither a section nor
            // a stirrup.
            if (jiemian == "" && gujin == "" && lianghao != "") huoqulianliangbiaoshuju(lianghao, ref jiemian, ref gujin, ref mianjin, ref dijin, ref spj, ref lagou); ;
            List<int> pts = new List<int>();
            try
            {
                // ClickSelectPoint throws when the user cancels; cancelling the first point ends
                // the handler with nothing changed.
                lw = cad.ClickSelectPoint("打开连梁在平面图中边线的起点位置（逆时针选择）连梁尺寸没有从左往右数的话连梁表达将会错误，可按ESC键取消选择");
            }
            catch
            {
                return;
            }
            // Coordinates are truncated to int before any length is computed.
            pts.Add((int)lw[0]);
            pts.Add((int)lw[1]);
            int j = 2;
            // With j running from 2 to 99, at most 99 points are taken in all; an exception from
            // Enter ends the loop.
            while (j < 100)
            {
                try
                {
                    lw = cad.ClickSelectPoint(lw, "打开连梁在平面图中边线的第" + j + "个点的位置（逆时针选择）,连梁尺寸没有从左往右数的话连梁表达将会错误，不再选择请直接Enter");
                    pts.Add((int)lw[0]);
                    pts.Add((int)lw[1]);
                }
                catch
                {
                    break;
                }
                j += 1;
            }
            string lh = "";
            // Needs at least 4 points and an even number of them. Example: 4 points give 8 ints
            // and 4 % 2 == 0, accepted; 5 points give 10 ints and 5 % 2 == 1, so no box is
            // updated.
            if (pts.Count < 8 || pts.Count / 2 % 2 != 0)
            {
            }
            else
            {
                List<int> chang = new List<int>();
                // Each consecutive pair of points gives one length, so n points give n - 1
                // lengths.
                for (j = 0; j < pts.Count - 2; j += 2)
                {
                    double x = Math.Abs(pts[j + 2] - pts[j]);
                    double y = Math.Abs(pts[j + 3] - pts[j + 1]);
                    if (checkBox_fzjl.Checked)
                    {
                        // Example from (0,0) to (300,400): the straight distance 500 goes to
                        // met.ceiling with 5, while the unchecked branch uses max(300,400) = 400.
                        chang.Add(met.ceiling(Math.Sqrt(x * x + y * y), 5));
                    }
                    else chang.Add(met.ceiling(Math.Max(x, y), 5));
                }
                lh = string.Join(cad.zbz, chang);
                t_llcc.Text = lh;
                t_lh.Text= lianghao;
                t_jm.Text = jiemian;
                t_guj.Text = gujin;
                t_mj.Text = mianjin;
                t_dj.Text = dijin;
                t_spj.Text = spj;
                t_lg.Text = lagou;
                BackColor = SystemColors.Control;
            }
        }

        private void 拾取连梁数据_Click(object sender, EventArgs e)
        {
            if (!cad.ConnectCAD(g_setup)) return;
            string strll=cad.shiqulianliangshuju();
            textBox1.Text = strll;
            // Setting Text in code does not raise Validating, so the schedule is parsed here
            // directly.
            lianliangbiaoshuju();
        }

        /// <summary>
        /// 把墙梁柱信息添加到数据表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 加入连梁表_Click(object sender, EventArgs e)
        {
            // The beam number is required in both modes, for naming a new row or for matching
            // existing ones.
            if (string.IsNullOrEmpty(t_lh.Text)) return;
            int rw = 0;
            if (!checkBox_dybh.Checked)
            {
                dgv.Rows.Add();
                // The loop stops before the last grid row, so starting at RowCount - 2 limits this
                // mode to the single row at that index.
                rw = dgv.RowCount - 2;
            }
            bool tj = false;
            for (int i = rw; i < dgv.RowCount - 1; i++)
            {
                // A null cell becomes an empty string so the '#' checks and the comparison below
                // cannot throw.
                string s = (string)dgv["编号", i].Value ?? "";
                if (checkBox_dybh.Checked && s.IndexOf('#')>0)
                {
                    int ii = s.IndexOf('#');
                    s = s.Substring(ii + 1);
                }
                // In matching mode every row whose number matches and whose 序次 is still empty is
                // filled, so several rows can be written at once.
                if (!checkBox_dybh.Checked || (s.Equals(t_lh.Text) && string.IsNullOrEmpty((string)dgv["序次", i].Value)))
                {
                    if(!checkBox_dybh.Checked)
                    {
                        dgv["编号", i].Value = t_lh.Text;
                    }
                    dgv["位置", i].Value = t_wz.Text;
                    dgv["连梁表达", i].Value = checkBox_ll.Checked ? "√" : "×";
                    dgv["序次", i].Value = sl;
                    dgv["连长", i].Value = t_llcc.Text;
                    dgv["箍距", i].Value = t_jm.Text;
                    dgv["箍径", i].Value = t_guj.Text;
                    dgv["面筋", i].Value = t_mj.Text;
                    dgv["底筋", i].Value = t_dj.Text;
                    dgv["侧筋", i].Value = t_spj.Text;
                    dgv["拉钩", i].Value = t_lg.Text;
                    // The last grid column is set to "是" whatever its header.
                    dgv[dgv.ColumnCount-1, i].Value = "是";     //设置是否计算
                    tj = true;
                }
            }
            // Reached only when no row was written, meaning matching mode found nothing.
            if(!tj)
            {
                MessageBox.Show("请在数据表中编号找到相应输入编号后，单击加入连梁表加入信息。空白行需要手动输入梁号和序次。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else cad.SetWindow(1);
        }


    }
}
