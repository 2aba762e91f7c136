/*
 * Runs a single-bar calculator window over a DataGridView supplied by the caller, where the grid's
 * current row is the row every main calculation reads and writes. On load it copies defaults from
 * t_setup, fills the pick lists, and restores four saved fields from a binary file in the startup
 * folder; closing the form writes those four fields back. The main button takes the row's sketch
 * ("bianhao") and length ("changdu_biao"), checks them, and hands them to
 * List_diagram.SimpleCalculate or SimpleCalculate_fan. It then writes the results back, has
 * mingxibiao recompute length and weight, and moves focus to the next visible row. The other tabs
 * compute stirrup counts, an inner stirrup width and anchorage lengths from typed values. The
 * caller must assign t_setup, g_setup and mingxibiao before the form is shown, because Load and
 * the handlers dereference them.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Ediagram;
using Publics;

namespace DataTables
{
    /// <summary>
    /// 单筋计算类
    /// </summary>
    public partial class SimpleCompute : Form
    {
        /// <summary>
        /// Read for tjbb in the anchorage lookup and for gssrsz, which is added to the
        /// uniform-spacing stirrup count.
        /// </summary>
        public GlobalSetup g_setup = null;
        /// <summary>
        /// Gives the load-time defaults for grade, seismic class, anchorage text and factor, and
        /// the length unit Lb_cddw used to convert lengths to millimetres.
        /// </summary>
        public TableSetup t_setup=null;

        /// <summary>
        /// Receives t_setup on load, recomputes a row's length and weight after each calculation,
        /// and saves a temp copy for the main list grid.
        /// </summary>
        public MingXiBiao mingxibiao = null;
        Methods met;
        /// <summary>
        /// Set true only at the end of a successful Load. huoqumaoguzhi returns early until then,
        /// so combo texts set during Load cannot replace the anchorage text taken from t_setup.
        /// </summary>
        bool boolUp = false;
        DataGridView dgv;
        public SimpleCompute(DataGridView dgv)
        {
            InitializeComponent();
            met = new Methods();
            this.dgv = dgv;
        }

        //加载
        private void SimpleCompute_Load(object sender, EventArgs e)
        {
            try
            {
                //其它信息
                mingxibiao.t_setup = t_setup;

                int width = SystemInformation.PrimaryMonitorSize.Width;
                int height = SystemInformation.PrimaryMonitorSize.Height;

                this.Location = new Point(width - Width, height / 2 - Height / 2);

                ComboBox_kzdj.Text = t_setup.Kzdj;
                ComboBox_tqd.Text = t_setup.Tqd;
                TextBox_mg.Text = t_setup.Mgcs;
                ComboBox_djxs.Text = t_setup.Djxs.ToString();
                // Seeds the spacing pair as dense value, separator, normal value, which 计算箍筋_Click
                // splits apart again on '/' or on the first character of eiDialog.Symbols.
                TextBox5.Text = 100 + eiDialog.Symbols + 200;

                //可保存设置
                string[] ssms = (string[])met.BinaryDeserialize(Application.StartupPath + "\\单筋." + eiDialog.Strw); 
                ComboBox1.Text = ssms[0];
                TextBox1.Text = ssms[1];
                ComboBox8.Text = ssms[2];
                ComboBox9.Text = ssms[3];
                // The hook-removal option is not persisted and starts cleared on every load.
                CheckBox2.Checked = false;

                int[] dts =new int[]{2000, 3000, 4500, 6000, 9000, 12000,8950,11950};
                for (int i = 0; i < dts.Length; i++)
                {
                    ComboBox8.Items.Add(dts[i]);
                }

                int[] dtw = new int[] { 6000, 8000, 9000, 12000,8950,11950};
                for (int i = 0; i < dtw.Length; i++)
                {
                    ComboBox9.Items.Add(dtw[i]);
                }
                
                //箍筋计算
                int[] zj25 = new int[] {10,15,20,25 };
                for (int i = 0; i < zj25.Length; i++)
                {
                    ComboBox3.Items.Add(zj25[i]);
                }
                ComboBox3.Text = "25";

                int[] kdf =new int[] { 300, 350, 400,500,600,700,800 };
                for (int i = 0; i < kdf.Length; i++)
                {
                    ComboBox4.Items.Add(kdf[i]);
                }
                ComboBox4.Text = "400";

                string[] tkj = new string[] { "φ6", "φ8", "φ10", "φ12", "φ14", "φ16"};
                for (int i = 0; i < tkj.Length; i++)
                {
                    ComboBox5.Items.Add(tkj[i]);
                }
                ComboBox5.Text = "φ6";

                tkj = new string[] { "φ10", "φ12", "φ14", "φ16"};
                for (int i = 0; i < tkj.Length; i++)
                {
                    ComboBox6.Items.Add(tkj[i]);
                }
                ComboBox6.Text = "φ10";

                ComboBox7.Items.Add(2);
                ComboBox7.Items.Add(3);
                ComboBox7.Text = "2";

                //加载完成
                label_ts.Text = "";
                boolUp = true;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
            }
        }
        //关闭窗体时
        private void SimpleCompute_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Same four fields in the same order that SimpleCompute_Load reads back by index.
            string[] ssms = new string[] { ComboBox1.Text, TextBox1.Text, ComboBox8.Text,ComboBox9.Text};
            met.BinarySerialize(Application.StartupPath + "\\单筋." +eiDialog.Strw, ssms);
        }

        /// <summary>
        /// Derives TextBox7 from TextBox6: ×1.5 for 加密区, rounded half to even, so 25 gives 37.5 and
        /// then 38, while 35 gives 52.5 and then 52. For 非加密区 it is ×2. TextBox8 mirrors TextBox7,
        /// and 直螺纹加密区 clears all three boxes.
        /// </summary>
        private void ComboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (TextBox6.Text != "")
            {
                if (ComboBox2.Text == "加密区")
                {
                    TextBox7.Text = Math.Round(int.Parse(TextBox6.Text) * 1.5).ToString();
                    TextBox8.Text = TextBox7.Text;
                }
                else if (ComboBox2.Text == "非加密区")
                {
                    TextBox7.Text = ((int.Parse(TextBox6.Text)) * 2).ToString();
                    TextBox8.Text = TextBox7.Text;
                }
                else if (ComboBox2.Text == "直螺纹加密区")
                {
                    TextBox6.Text = "";
                    TextBox7.Text = "";
                    TextBox8.Text = "";
                }
            }
        }

        private void TextBox6_TextChanged(object sender, EventArgs e)
        {
            // Recalculates only once two or more characters are typed, so a single digit changes
            // nothing. The 直螺纹加密区 case is not handled here.
            if (TextBox6.TextLength > 1)
            {
                if (ComboBox2.Text == "加密区")
                {
                    TextBox7.Text = Math.Round(int.Parse(TextBox6.Text) * 1.5).ToString();
                    TextBox8.Text = TextBox7.Text;
                }
                else if (ComboBox2.Text == "非加密区")
                {
                    TextBox7.Text = ((int.Parse(TextBox6.Text)) * 2).ToString();
                    TextBox8.Text = TextBox7.Text;
                }
            }
        }

        //箍筋数量计算
        private void 计算箍筋_Click(object sender, EventArgs e)
        {
            // a_jmq_add stays 0 when only one spacing is given, so the upper range check below
            // passes in that case.
            int a_jmq = 0;
            int a_jmq_add = 0;
            if (TextBox5.Text == "" || TextBox9.Text == "")
            {
                MessageBox.Show("参数不能空!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                // Two parts mean dense/normal spacing and need both zone lengths. One part means a
                // single uniform spacing.
                string[] ssms = TextBox5.Text.Split('/', eiDialog.Symbols[0]);
                if (ssms.Length > 1)
                {
                    if (TextBox7.Text == "" || TextBox8.Text == "")
                    {
                        MessageBox.Show("参数不能空!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    else
                    {
                        a_jmq = int.Parse(ssms[0]);
                        a_jmq_add = int.Parse(ssms[1]);
                    }
                }
                else a_jmq = int.Parse(TextBox5.Text);
                if (a_jmq < 50 || a_jmq_add > 500)
                {
                    MessageBox.Show("数字范围不对", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    int jmsl = 0;
                    int fjmsl = 0;
                    // Extra count typed by the user, converted by met.IsNumeric and added to
                    // either result.
                    int fjmsl_jl = met.IsNumeric(TextBox10.Text);
                    if (ssms.Length > 1)
                    {
                        // Worked example: zones of 1500 and 1500, spacing 100/200, total 6000,
                        // extra 0. The zones give round(14.5)=14 each. The middle part gives
                        // (6000−1400−1400−100)/200=15.5, which rounds to 16. The total is
                        // 14+14+16+1=45. In the uniform branch, rounding happens only after 1 and
                        // gssrsz are added.
                        jmsl = (int)Math.Round((double.Parse(TextBox7.Text) - 50) / a_jmq);
                        fjmsl = (int)Math.Round((double.Parse(TextBox8.Text) - 50) / a_jmq);
                        TextBox11.Text = (jmsl + fjmsl + Math.Round((double.Parse(TextBox9.Text) - jmsl * a_jmq - fjmsl * a_jmq - 100) / a_jmq_add) + 1 + fjmsl_jl).ToString();
                    }
                    else
                        TextBox11.Text = (Math.Round((double)(int.Parse(TextBox9.Text) - 100) / a_jmq + 1+ g_setup.gssrsz) + fjmsl_jl).ToString();
                }
            }
        }
        //计算内箍宽度
        private void 内箍宽度_Click(object sender, EventArgs e)
        {
            // Combines the two bar sizes, the count from met.gjgs and the leg count into one
            // width, then passes it to met.ceiling with 5.
            float _b = float.Parse(ComboBox3.Text);
            float _h = float.Parse(ComboBox4.Text);
            float _a_jgh, _a_jl, _a_nj;
            float _mjsl;
            _a_jgh = met.gjzj(ComboBox5.Text);
            _a_jl = met.gjgs(ComboBox5.Text);
            _a_nj = met.gjzj(ComboBox6.Text);
            _mjsl = float.Parse(ComboBox7.Text);
            float _mjkd = (_h - (_b * 2) - (_a_nj * 2) - _a_jgh) / (_a_jl - 1) * (_mjsl - 1) + _a_jgh + _a_nj * 2;
            TextBox12.Text =met.ceiling(_mjkd,5).ToString();
        }

        /// <summary>
        /// 自动获取锚固参数
        /// </summary>
        void huoqumaoguzhi()
        {
            // Skips the lookup until Load has finished and while either the grade or the seismic
            // class is empty.
            if (!boolUp || ComboBox_kzdj.Text=="" || ComboBox_tqd.Text == "") return;
            TextBox_mg.Text = met.huoqumaogucanshu(g_setup.tjbb, ComboBox_kzdj.Text, ComboBox_tqd.Text);
        }
 
        /// <summary>
        /// 自动毛固长度及节长度
        /// </summary>
        void maoguyudajiechangdujisuang()
        {
            // Runs only when met.gjjb recognizes the bar spec and the anchorage text is longer
            // than 6 characters. The lap length is the anchorage length times the factor, rounded;
            // for example 400 with 1.25 gives 500.
            if (met.gjjb(TextBox_gjgg.Text) != "" && TextBox_mg.TextLength > 6)
            {
                TextBox_mgcd.Text = met.mgcd(TextBox_gjgg.Text, TextBox_mg.Text, 200).ToString();
                if (ComboBox_djxs.Text != "") TextBox_djcd.Text = (Math.Round(double.Parse(TextBox_mgcd.Text) * double.Parse(ComboBox_djxs.Text))).ToString();
            }
        }

        /// <summary>
        ///混凝型等级改变事件
        /// </summary>
        private void ComboBox_kzdj_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both the grade combo and the seismic combo raise this handler. The lookup runs first
            // so the length uses the new anchorage text.
            huoqumaoguzhi();
            maoguyudajiechangdujisuang();
        }

        /// <summary>
        /// 钢筋规格文本
        /// </summary>
        private void TextBox_gjgg_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Validates only from two characters on. Parse failures in the length calculation
                // are swallowed by the empty catch.
                if (TextBox_gjgg.TextLength > 1)
                {
                    if (met.gjjb(TextBox_gjgg.Text) == "")
                    {
                        MessageBox.Show("钢筋输入格式不正确，如：1A10，2A16，", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                        maoguyudajiechangdujisuang();
                }
            }
            catch { }
        }

        /// <summary>
        /// 上下标的改变
        /// </summary>
        private void ComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 底部 clears the value and 顶部 puts 顶. 自动 needs a current grid row, and it leaves the
            // value alone when that row has no spec.
            if (ComboBox1.Text == "底部") TextBox1.Text = "";
            else if (ComboBox1.Text == "顶部") TextBox1.Text = "顶";
            else if (ComboBox1.Text == "自动")
            {
                int dr = dgv.CurrentRow.Index;
                // In automatic mode, the value is derived from this row's spec, the anchorage text
                // and the factor.
                if (dgv["guige", dr].Value != null)TextBox1.Text = met.djcd(dgv["guige", dr].Value + "", TextBox_mg.Text, float.Parse(ComboBox_djxs.Text)) + "";
            }
        }
        
        /// <summary>
        /// 切换直上下与斜上下
        /// </summary>
        private void Label1_Click(object sender, EventArgs e)
        {
            // 查看配筋_Click uses SimpleCalculate while this reads 直上下 and SimpleCalculate_fan
            // otherwise.
            if (Label1.Text == "斜上下") Label1.Text = "直上下";
            else Label1.Text = "斜上下";
        }

        /// <summary>
        /// 计算按扭
        /// </summary>
        private void 查看配筋_Click(object sender, EventArgs e)
        {
            label_ts.Text = "";
            // The upper length bound in ComboBox9 must have at least three characters before any
            // row is touched.
            if (ComboBox9.Text.Length < 3)
            {
                MessageBox.Show("长度范围设置不正确!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                int curRow = dgv.CurrentRow.Index;
                // Appending "" turns a null cell into an empty string, which then falls into the
                // short-sketch branch.
                string bhz = dgv["bianhao", curRow].Value + "";
                // Sketches shorter than 20 characters are not processed. Focus just moves on.
                if (bhz.Length < 20)
                {
                    CurrentCell(curRow);
                }
                else if (!List_diagram.IsJianyi(bhz))
                {
                    label_ts.Text = "第" + (curRow + 1) + "行，编号有误!";
                    CurrentCell(curRow);
                }
                else
                {
                    string ycd = dgv["changdu_biao", curRow].Value + "";
                    // Lengths marked 加工 are refused, and focus just moves on.
                    if (ycd.Contains("加工"))
                    {
                        label_ts.Text = "第" + (curRow + 1) + "行，不能计算复杂长度!";
                        CurrentCell(curRow);
                    }
                    else
                    {
                        // Converts the length to millimetres. For example, 650 in 厘米 becomes 6500,
                        // which exceeds a 6000 bound and is calculated. Without the symbol, a
                        // value at or below the bound is skipped.
                        int ycdz = met.TextToInt(ycd);
                        if (t_setup.Lb_cddw == "厘米") ycdz *= 10;
                        else if (t_setup.Lb_cddw == "米") ycdz *= 1000;
                        if (!ycd.Contains((eiDialog.Symbols)) && ycdz <= int.Parse(ComboBox9.Text))
                        {
                            label_ts.Text = "第" + (curRow + 1) + "行，长度不要计算!";
                            CurrentCell(curRow);
                        }
                        else
                        {
                            if (ycd.Contains((eiDialog.Symbols)))
                            {
                                // A length with the symbol and a '+' is refused unless the
                                // independent-support box is checked.
                                if (Regex.IsMatch(dgv["changdu_biao", curRow].Value + "", @"\+") && checkBox_second.Checked == false)
                                {
                                    label_ts.Text = "第" + (curRow + 1) + "行，含加长的长度复杂配置，建议按ctrl+D拆分来生成!";
                                    CurrentCell(curRow);
                                    return;
                                }
                            }

                            // Only the first character of the position is passed on, and 自动 is
                            // treated as top.
                            string ss_wz = ComboBox1.Text.Substring(0, 1);
                            if (ss_wz=="自") ss_wz = "顶";
                            int ss_yzj = met.TextToInt(TextBox1.Text);
                            int ss_ycd = met.TextToInt(ComboBox8.Text);
                            int ss_sjcd = met.TextToInt(ComboBox9.Text);
                            float sszj = met.gjzj(dgv["guige", curRow].Value + "");
                            // When the value carries Ssyszj, it is a multiple of the bar diameter
                            // taken from the row's spec. The product goes to met.ceiling with 5.
                            if (TextBox1.Text.Contains(eiDialog.Ssyszj))
                            {
                                ss_yzj = met.ceiling(ss_yzj*sszj,5);
                            }

                            if (checkBox_second.Checked)
                            {
                                // Overlap calculation is allowed only for sketches containing
                                // 独立支座. When the length matches 斜进digits-, the first run of digits
                                // in that text is taken.
                                if (!Regex.IsMatch(dgv["bianhao", curRow].Value + "", "独立支座"))
                                {
                                    label_ts.Text = "第" + (curRow + 1) + "行，非独立支座，故不能重叠计算!";
                                    CurrentCell(curRow);
                                    return;
                                }
                                else
                                {
                                    int iszj = 0;
                                    string szj = dgv["changdu_biao", curRow].Value + "";
                                    if (szj != "" && Regex.IsMatch(szj, @"斜进\d+-"))
                                    {
                                        Match ma = Regex.Match(szj, @"\d+");
                                        iszj = met.TextToInt(ma.Value);
                                    }
                                    // For an independent support, the sketch is recalculated
                                    // before the split, and the split's own sketch overwrites it
                                    // afterwards.
                                    dgv["bianhao", curRow].Value = List_diagram.ReCalculate(bhz, ss_wz, iszj);
                                }
                            }

                            // asd[0] is the new sketch and asd[1] the new length. An empty asd[1]
                            // means no fit, and the row is left unchanged.
                            string[] asd=null;
                            if (Label1.Text == "直上下") asd = List_diagram.SimpleCalculate(dgv["bianhao", curRow].Value + "", ss_wz, ss_yzj, ss_ycd, ss_sjcd,sszj, CheckBox2.Checked);
                            else asd = List_diagram.SimpleCalculate_fan(dgv["bianhao", curRow].Value + "", ss_wz, ss_yzj, ss_ycd, ss_sjcd,sszj, CheckBox2.Checked);
                            if (asd[1] == "")
                            {
                                if (asd.Length == 2)label_ts.Text = "第" + (curRow + 1) + "行，辅助公式所求配筋超出平台,可取消勾选看效果!";
                                else label_ts.Text = "第" + (curRow + 1) + "行，辅助公式所求配筋超出平台,可取消勾选看效果!";
                                CurrentCell(curRow);
                            }
                            else
                            {
                                // The position and value suffix is added only when the value is
                                // positive.
                                string syz_z = "";
                                if (ss_yzj > 0) syz_z = ComboBox1.Text + ss_yzj + eiDialog.Ssyszj;
                                // When CheckBox4 is checked, the length column is left as it is,
                                // but the sketch and the weight are still updated.
                                if (!CheckBox4.Checked)
                                {
                                    // CheckBox3, which is checked by default, puts the new length
                                    // in front of the old one joined by TripleColon. Otherwise the
                                    // old length is replaced.
                                    if (CheckBox3.Checked)
                                        dgv["changdu_biao", curRow].Value = asd[1] + eiDialog.CheckMarkWx + syz_z + eiDialog.TripleColon + dgv["changdu_biao", curRow].Value;
                                    else 
                                    dgv["changdu_biao", curRow].Value = asd[1] + eiDialog.CheckMarkWx + syz_z;
                                }
                                    
                                // The sketch is written before Length_WeightCompute so the weight
                                // is recomputed from the new sketch.
                                dgv["bianhao", curRow].Value = asd[0];
                                mingxibiao.Length_WeightCompute(dgv, curRow, 0);
                                CurrentCell(curRow);
                                dgv.FirstDisplayedScrollingRowIndex = curRow;
                                // A temp save happens only when the grid is the one named
                                // mingxiListGridView.
                                if (dgv.Name == "mingxiListGridView") mingxibiao.SaveTemp();
                            }
                        }
                    }
                }
            }
        }



        /// <summary>
        /// 下移显示一行
        /// </summary>
        void CurrentCell(int curRow)
        {
            // Starts at the next row but never past index RowCount−2, skips rows whose tu_hao cell
            // is hidden, and then focuses the zhouhao cell.
            int gs = Math.Min(curRow + 1, dgv.RowCount-2);
            while (!dgv["tu_hao", gs].Visible)
            {
                gs++;
            }
            dgv.CurrentCell = dgv["zhouhao", gs];
        }
    }
}
