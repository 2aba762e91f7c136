/*
 * Edits, checks and draws a pillar table held in the caller's DataGridView. It renumbers and
 * re-sorts the table's rows, flags section changes and top rows, and works out how each row's
 * perimeter bars meet those of the row above. It also draws labelled bar layouts through the Acad
 * object and reads edited CAD labels back into the grid. The methods share state through fields:
 * dqhs picks the row, hqbcsj and hqscsj load the lower and upper rows, 本层柱筋数据 and 上层柱筋数据 put bar
 * specs in perimeter order, and 柱筋排列 builds the zhjpl codes that 变截面锚弯分析, 规格调整 and 本层上_上层下接头 then
 * walk with parallel indices. p_setup and g_setup must be assigned before Load, which reads
 * p_setup, and before any handler connects to CAD. Drawing and both checks run only when the sort
 * box is ticked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Microsoft.VisualBasic;
using Publics;
using WControl;

namespace Pillar
{
    public class Form_bhsjcl : Form
    {
        Methods met = new Methods();
        Acad cad = new Acad();
        /// <summary>
        /// The caller's pillar table, kept by reference; the form reads and writes its cells by
        /// column name, and in 删除分析数据 by column position, so every change shows up in the caller's
        /// grid directly.
        /// </summary>
        DataGridView dgv;
        public PillarSetup p_setup;
        public GlobalSetup g_setup;
        Boolean booUp; //控制页面首先加载完成
        /// <summary>
        /// Row cursor shared by the handlers: it must be set before hqbcsj, hqtzhsj or the 调整后
        /// methods run, and hqscsj and several writes also touch row dqhs + 1.
        /// </summary>
        int dqhs; //当前行的行数

        /// <summary>
        /// Set on load from the last character of p_setup.bjmcj; 变截面锚弯分析 divides the 留根 value lg by
        /// it to get its shrink threshold.
        /// </summary>
        int bjmcj; //柱子图纸截面比例
        /// <summary>
        /// sxcgs, plwz1 and plwz2 are parallel arrays filled from columns 1 to 3 of pillar.dtw;
        /// 柱筋排列 looks up a key such as "4,3" (lower count, upper count) in sxcgs and takes the two
        /// code strings at the same index.
        /// </summary>
        string[] sxcgs; //锚弯分析数组
        string[] plwz1, plwz2;

        //段一
        int bc_cc; //柱子截面长
        int hc_cc; //柱子截面宽
        int bc_gs; //柱子长边钢筋根数
        int hc_gs; //柱子短边钢筋根数
        int bc_zhjzgs; //总钢筋根数不含两端插筋
        int cg; //柱子高度
        int lg; //柱子钢筋保护厚
        int jd1; //箍筋端距
        int jd2; //箍筋端距
        string bw;  //柱部位
        string bh;  //柱编号
        string wz;  //柱位置
        string jm;  //截面尺寸
        string sjpj; //上接配筋
        string bcpj; //长度配筋
        string hcpj; //宽度配筋
        string tzhzjgg; //柱子逐根钢筋规格
        string zdmw; //柱子的锚弯
        /// <summary>
        /// hqtzhsj keeps bc_xzc and bc_szc only when their length equals bc_zhjzgs; 标注柱筋数据_调整后下截面
        /// compares bc_xzc entries in pairs.
        /// </summary>
        List<int> bc_xzc; //逐根钢筋下桩长，默认桩长加保护层
        List<int> bc_szc; //逐根钢筋上桩长，非顶层柱默认桩长加保护层，顶层为柱高减保护层
        List<string> bc_zhjgg; //逐根钢筋规格
        List<string> sc_zhjgg; //逐根钢筋规格
        /// <summary>
        /// Indexed from 0 by bar position; hqtzhsj sets entry n - 1 to "连接" for each number n it
        /// reads, and other entries stay null and print as nothing when concatenated.
        /// </summary>
        string[] bc_cj; //逐根钢筋操作，转换节点
        //段二
        int sc_bc_cc; //柱子截面长
        int sc_hc_cc; //柱子截面宽
        int sc_bc_gs; //柱子长边钢筋根数
        int sc_hc_gs; //柱子短边钢筋根数
        int sc_zhjzgs; //总钢筋根数不含两端插筋
        int sc_jd1; //箍筋端距
        int sc_jd2; //箍筋端距
        string sc_bw;  //柱部位
        string sc_bh;  //柱编号
        string sc_wz;  //柱位置
        string sc_jm;  //截面尺寸
        string sc_sjpj; //上接配筋
        string sc_bcpj; //长度配筋
        string sc_hcpj; //宽度配筋
        //以下提供绘制和标注
        List<double> p0;
        List<double> p1;
        int sjd1, sjd2; //上节点桩上接头位置
        /// <summary>
        /// One code per perimeter position, with index 0 a placeholder so every walk starts at 1: 8
        /// is a bar in both rows, 0 advances only the lower index, 1 only the upper, 5 is a
        /// lower-only bar given an M entry, 6 a shared bar given both M and S entries, and 7 is set
        /// by 规格调整 for a shared bar whose upper diameter is too much larger.
        /// </summary>
        List<int> zhjpl; //转换节点钢筋排列
        /// <summary>
        /// Comma-prefixed lists built by 本层上_上层下接头 for the 逐根钢筋操作 cell of the lower row and of the
        /// row above it.
        /// </summary>
        string tzh_jt1, tzh_jt2; //本层和上层接头

        private System.ComponentModel.IContainer components = null;
        internal System.Windows.Forms.Button 绘制柱大样;
        internal System.Windows.Forms.Button 检查是否顶层;
        internal System.Windows.Forms.Button 检查变截面;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.CheckBox checkBox_tzhsj;
        internal System.Windows.Forms.TextBox textBox_jmtjg;
        internal System.Windows.Forms.Button 自动分析数据;
        internal System.Windows.Forms.TextBox textBox_jmtzg;
        internal System.Windows.Forms.Button 拾取到柱表;
        internal System.Windows.Forms.CheckBox checkBox_abhpl;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Button 数据调整;
        internal System.Windows.Forms.Button 删除分析数据;
        private System.Windows.Forms.Button 显示序号;

        //初始化
        public Form_bhsjcl(DataGridView dgv)
        {
            // The grid is kept by reference; p_setup and g_setup are assigned by the caller after
            // construction and must be set before Load runs.
            InitializeComponent();
            this.dgv = dgv;
        }

        /// <summary>
        /// Places the window at the top-right corner of the primary monitor, ticks the sort box
        /// when rows 0 and 1 carry the same a_b section text, copies settings into the controls and
        /// reads the bend table. booUp stays false meanwhile, so the CheckedChanged event that the
        /// tick fires does not re-sort the grid.
        /// </summary>
        private void DataAlignment_Load(object sender, EventArgs e)
        {
            int scrnWidth = SystemInformation.PrimaryMonitorSize.Width;
            this.Location = new System.Drawing.Point(scrnWidth - this.Width, 0);
            booUp = false;
            Match m;
            string x, y;
            if (dgv["截面", 0].Value != null && dgv["截面", 1].Value != null && dgv["轴线长", 0].Value != null && dgv["轴线宽", 1].Value != null)
            {
                m = Regex.Match(dgv["截面", 0].Value + "", @"(\d+)_(\d+)");
                x = m.Value;
                m = Regex.Match(dgv["截面", 1].Value + "", @"(\d+)_(\d+)");
                y = m.Value;
                if (!string.IsNullOrEmpty(x) && string.Equals(x, y))
                {
                    checkBox_abhpl.Checked = true;
                }
            }
            textBox_jmtzg.Text = p_setup.jmtzg + "";
            textBox_jmtjg.Text = p_setup.jmtjg + "";
            checkBox_tzhsj.Checked = p_setup.tzhsj;
            // Only the last character is used, so a value ending in 5 gives bjmcj = 5; a non-digit
            // there makes int.Parse throw, and Load stops before booUp is set back to true.
            bjmcj = int.Parse(Strings.Right(p_setup.bjmcj, 1));
            //初始化锚弯选项
            DataTable dt = (DataTable)met.BinaryDeserialize(Application.StartupPath + "\\pillar.dtw");
            sxcgs = new string[dt.Rows.Count];
            plwz1 = new string[dt.Rows.Count];
            plwz2 = new string[dt.Rows.Count];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                sxcgs[i] = dt.Rows[i][1] + "";
                plwz1[i] = dt.Rows[i][2] + "";
                plwz2[i] = dt.Rows[i][3] + "";
            }
            booUp = true;
        }

        /// <summary>
        /// Closing makes the same cad.SetWindow(1) call that the handlers make after CAD work or
        /// errors.
        /// </summary>
        private void DataAlignment_FormClosing(object sender, FormClosingEventArgs e)
        {
            cad.SetWindow(1);
        }

        //画图与标注必要的数据
        private void textBox_jmtzg_TextChanged(object sender, EventArgs e)
        {
            // MaxLength is 2, so the height is stored only once two characters are typed; a
            // non-numeric entry makes int.Parse throw.
            if (textBox_jmtzg.Text.Length > 1)
            {
                p_setup.jmtzg = int.Parse(textBox_jmtzg.Text);
            }
        }

        private void textBox_jmtjg_TextChanged(object sender, EventArgs e)
        {
            // With MaxLength 4 the spacing is stored only for three or four characters, so one-
            // and two-character entries leave the previous value in p_setup.
            if (textBox_jmtjg.Text.Length > 2)
            {
                p_setup.jmtjg = int.Parse(textBox_jmtjg.Text);
            }
        }

        private void checkBox_tzhsj_CheckedChanged(object sender, EventArgs e)
        {
            p_setup.tzhsj = checkBox_tzhsj.Checked;
        }

        /// <summary>
        /// Re-sorts the grid by rebuilding it from a DataTable; nothing happens during Load or when
        /// row 0 has no numeric 序号.
        /// </summary>
        private void checkBox_abhpl_CheckedChanged(object sender, EventArgs e)
        {
            if (!booUp)
                return;
            Match m = Regex.Match(dgv["序号", 0].Value + "", @"[\d\.]+");
            if (string.IsNullOrEmpty(m.Value))
                return;
            if (checkBox_abhpl.Checked)
            {
                for (int i = 0; i < dgv.RowCount - 1; i++)
                {
                    // Renumbers by current row position with four-digit zero padding so that the
                    // string sort on 序号 matches numeric order, e.g. index 8 becomes "0009" and
                    // sorts before "0010".
                    dgv["序号", i].Value = (i + 1 + "").PadLeft(4, '0');
                }
                DataTable tmp = met.DataGridViewToDataTable(dgv);
                tmp.Columns.Add("轴线宽排序", typeof(String));
                for (int i = 0; i < tmp.Rows.Count; i++)
                {
                    m = Regex.Match(tmp.Rows[i]["轴线长"] + "", @"_[\d]{3,}");
                    tmp.Rows[i]["轴线宽排序"] = m.Groups[1].Value;
                }
                // The helper column only breaks ties and is removed again before the table goes
                // back into the grid.
                tmp.DefaultView.Sort = "序号 asc,轴线长 asc,轴线宽排序 asc";
                DataTable dt = tmp.DefaultView.ToTable();
                dt.Columns.Remove("轴线宽排序");
                dgv.Rows.Clear();
                met.DataTableToDataGridView(dt, dgv);
            }
            else
            {
                DataTable tmp = met.DataGridViewToDataTable(dgv);
                // Unticking sorts on 序号 alone, giving the order recorded in that column.
                tmp.DefaultView.Sort = "序号 asc";
                DataTable dt = tmp.DefaultView.ToTable();
                dgv.Rows.Clear();
                met.DataTableToDataGridView(dt, dgv);
            }
        }

        /// <summary>
        /// Loads lower row dqhs into the 段一 fields. Numeric cells go through int.Parse, so an empty
        /// or non-numeric 柱高, 留根 or 箍筋端距 throws; both callers catch this and show the message.
        /// </summary>
        void hqbcsj()
        {
            bw = dgv["柱部位", dqhs].Value + "";
            bh = dgv["柱编号", dqhs].Value + "";
            wz = dgv["位置", dqhs].Value + "";
            cg = int.Parse(dgv["柱高", dqhs].Value + "");
            lg = int.Parse(dgv["留根", dqhs].Value + "");
            jm = dgv["截面", dqhs].Value + "";
            sjpj = dgv["上接配筋", dqhs].Value + "";
            bcpj = dgv["长度配筋", dqhs].Value + "";
            hcpj = dgv["宽度配筋", dqhs].Value + "";
            tzhzjgg = dgv["逐根钢筋", dqhs].Value + "";
            jd1 = int.Parse(dgv["箍筋端距1", dqhs].Value + "");
            jd2 = int.Parse(dgv["箍筋端距2", dqhs].Value + "");
            zdmw = dgv["锚弯", dqhs].Value + "";
            if (dgv["插筋根数", dqhs].Value + "" == "")
            {
                // An empty 插筋根数 cell is filled in the grid itself from p_setup.mgcs; later reads
                // of 插筋根数 in met.mgcd calls rely on it being set.
                dgv["插筋根数", dqhs].Value = p_setup.mgcs; //填写默认的插筋根数
            }
            // Captures the first two numbers of the section text, e.g. "600_500+(300_250)" gives
            // 600 and 500, which met.szlj turns into bc_cc and hc_cc.
            string pnn = @"(\d+)_(\d+)[\+\(]*(\d+)_(\d+)";
            Match m = Regex.Match(jm, pnn);
            bc_cc = met.szlj(m.Groups[1].Value);
            hc_cc = met.szlj(m.Groups[2].Value);
            bc_gs = met.gjgs(bcpj);
            hc_gs = met.gjgs(hcpj);
            // Four corners plus both long and both short sides: with 3 long-side and 2 short-side
            // bars this is 4 + 6 + 4 = 14, and the total is always even.
            bc_zhjzgs = 4 + bc_gs * 2 + hc_gs * 2;
        }

        /// <summary>
        /// Loads the per-bar overrides of row dqhs; it must follow hqbcsj, whose tzhzjgg, jd1, jd2
        /// and bc_zhjzgs it uses.
        /// </summary>
        void hqtzhsj()
        {
            Regex regx;
            Match m;
            //处理本层逐根钢筋问题
            if (tzhzjgg != "")
            {
                bc_zhjgg = new List<string>();
                // Takes each run of characters other than '+' and '(' that ends just before ')',
                // e.g. "(C25)+(C22)" yields C25 and C22.
                regx = new Regex(@"[^\+\(]+(?=\))");//转换节点是包含数字与符号的逐根钢筋组合
                m = regx.Match(tzhzjgg);
                while (m.Success)
                {
                    bc_zhjgg.Add(m.Value);
                    m = m.NextMatch();
                }
            }
            //本层柱插筋部位排列与逐根钢筋结合
            bc_xzc = new List<int>();
            if (dgv["逐根钢筋下桩长", dqhs].Value + "" != "")
            {
                regx = new Regex(@"[^,]+"); //转换节点是包含数字与符号的逐根钢筋下桩长组合
                m = regx.Match(dgv["逐根钢筋下桩长", dqhs].Value + "");
                while (m.Success)
                {
                    bc_xzc.Add(int.Parse(m.Value));
                    m = m.NextMatch();
                }
            }
            // A missing or wrong-length list is replaced by alternating jd1, jd2 values; because
            // bc_zhjzgs is even, the rebuilt list has exactly bc_zhjzgs entries. Each
            // comma-separated piece of the cell must parse as an int, otherwise int.Parse throws.
            if (bc_xzc.Count != bc_zhjzgs)
            {
                bc_xzc = new List<int>();
                for (int i = 0; i < bc_zhjzgs; i += 2)
                {
                    bc_xzc.Add(jd1);
                    bc_xzc.Add(jd2);
                }
            }
            //本层柱插筋部位排列与逐根钢筋结合
            bc_szc = new List<int>();
            if (dgv["逐根钢筋上桩长", dqhs].Value + "" != "")
            {
                regx = new Regex(@"[^,]+"); //转换节点是包含数字与符号的逐根钢筋上桩长组合
                m = regx.Match(dgv["逐根钢筋上桩长", dqhs].Value + "");
                while (m.Success)
                {
                    bc_szc.Add(int.Parse(m.Value));
                    m = m.NextMatch();
                }
            }
            // Same fallback as for the lower list, again using jd1 and jd2 of this row.
            if (bc_szc.Count != bc_zhjzgs)
            {
                bc_szc = new List<int>();
                for (int i = 0; i < bc_zhjzgs; i += 2)
                {
                    bc_szc.Add(jd1);
                    bc_szc.Add(jd2);
                }
            }
            //本层转换节点钢筋操作，锚弯，搭接
            bc_cj = new string[bc_zhjzgs];
            if (dgv["逐根钢筋操作", dqhs].Value + "" != "")
            {
                // Only numbers directly followed by a comma are taken, e.g. "3,7," marks entries 2
                // and 6; a number above bc_zhjzgs falls outside the array and throws.
                regx = new Regex(@"\d+(?=,)"); //转换节点是包含数字与符号的逐根钢筋操作组合
                m = regx.Match(dgv["逐根钢筋操作", dqhs].Value + "");
                while (m.Success)
                {
                    bc_cj[int.Parse(m.Value) - 1] = "连接";
                    m = m.NextMatch();
                }
            }
        }

        /// <summary>
        /// Mirrors hqbcsj for row dqhs + 1 into the sc_ fields without touching 插筋根数; the row above
        /// must exist and have numeric 箍筋端距 cells.
        /// </summary>
        void hqscsj()
        {
            sc_bw = dgv["柱部位", dqhs + 1].Value + "";
            sc_bh = dgv["柱编号", dqhs + 1].Value + "";
            sc_wz = dgv["位置", dqhs + 1].Value + "";
            sc_jm = dgv["截面", dqhs + 1].Value + "";
            sc_sjpj = dgv["上接配筋", dqhs + 1].Value + "";
            sc_bcpj = dgv["长度配筋", dqhs + 1].Value + "";
            sc_hcpj = dgv["宽度配筋", dqhs + 1].Value + "";
            sc_jd1 = int.Parse(dgv["箍筋端距1", dqhs + 1].Value + "");
            sc_jd2 = int.Parse(dgv["箍筋端距2", dqhs + 1].Value + "");
            string pnn = @"(\d+)_(\d+)[\+\(]*(\d+)_(\d+)";
            Match m = Regex.Match(sc_jm, pnn);
            sc_bc_cc = met.szlj(m.Groups[1].Value);
            sc_hc_cc = met.szlj(m.Groups[2].Value);
            sc_bc_gs = met.gjgs(sc_bcpj);
            sc_hc_gs = met.gjgs(sc_hcpj);
            sc_zhjzgs = 4 + sc_bc_gs * 2 + sc_hc_gs * 2;
        }

        /// <summary>
        /// Expands a side spec into one entry per bar: each '+'-separated term needs count, letter
        /// and diameter, e.g. "2C25+1C22" gives C25, C25, C22. Specs of two characters or fewer
        /// give an empty list, and a term without a count makes int.Parse throw.
        /// </summary>
        List<string> zbzhjgg(string pj)
        {
            var tmp_list = new List<string>();
            if (pj.Length > 2)
            {
                var pj_szu = pj.Split('+');
                foreach (string t in pj_szu)
                {
                    var m = Regex.Match(t, @"(\d+)([A|B|C|D])(\d+)");
                    int lg_shu = int.Parse(m.Groups[1].Value);
                    string gg = m.Groups[2].Value + m.Groups[3].Value;
                    for (int k = 0; k < lg_shu; k++)
                    {
                        tmp_list.Add(gg);
                    }
                }
            }
            return tmp_list;
        }

        /// <summary>
        /// Orders the lower-row bar specs around the perimeter: corner, long side, corner, short
        /// side, corner, long side reversed, corner, short side reversed. This matches the point
        /// order of 柱筋坐标, so index i names the bar drawn at point i; e.g. "2C25" long and "1C22"
        /// short give 4 + 4 + 2 = 10 entries.
        /// </summary>
        void 本层柱筋数据()
        {
            string sj = met.gjgg(sjpj);
            var l1 = zbzhjgg(bcpj);
            var l2 = zbzhjgg(hcpj);
            bc_zhjgg = new List<string>();
            bc_zhjgg.Add(sj);
            bc_zhjgg.AddRange(l1);
            bc_zhjgg.Add(sj);
            bc_zhjgg.AddRange(l2);
            bc_zhjgg.Add(sj);
            // l3 is the same list object as l1, so Reverse changes l1 in place; its forward copy
            // was already added by AddRange, so the earlier entries keep their order.
            var l3 = l1;
            l3.Reverse();
            bc_zhjgg.AddRange(l3);
            bc_zhjgg.Add(sj);
            var l4 = l2;
            l4.Reverse();
            bc_zhjgg.AddRange(l4);
        }

        /// <summary>
        /// Same perimeter ordering for the row above, stored in sc_zhjgg.
        /// </summary>
        void 上层柱筋数据()
        {
            string sj = met.gjgg(sc_sjpj);
            var l1 = zbzhjgg(sc_bcpj);
            var l2 = zbzhjgg(sc_hcpj);
            sc_zhjgg = new List<string>();
            sc_zhjgg.Add(sj);
            sc_zhjgg.AddRange(l1);
            sc_zhjgg.Add(sj);
            sc_zhjgg.AddRange(l2);
            sc_zhjgg.Add(sj);
            var l3 = l1;
            l3.Reverse();
            sc_zhjgg.AddRange(l3);
            sc_zhjgg.Add(sj);
            var l4 = l2;
            l4.Reverse();
            sc_zhjgg.AddRange(l4);
        }

        /// <summary>
        /// Turns an anchorage text into a length rounded by met.ceiling with step 5. Conversion.Val
        /// reads the leading number; text of one character or less gives 0. A value in (0, 2)
        /// scales met.mgcd(pj, mgcs, 250), any other value below 80 (0 and negatives included)
        /// multiplies the diameter from met.gjzj, 80 up to below 9000 is taken as the length, and
        /// 9000 or more gives 0. E.g. "35" with diameter 25 gives met.ceiling(875, 5).
        /// </summary>
        int mwcd(string txt, string pj, string mgcs)
        {
            //计算柱子的直锚
            int rt = 0;
            if (txt.Length > 1)
            {
                double x = Conversion.Val(txt);
                if (x > 0 && x < 2)
                {
                    rt = met.ceiling(met.mgcd(pj, mgcs, 250) * x, 5);
                }
                else if (x < 80)
                {
                    rt = met.ceiling(met.gjzj(pj) * x, 5);
                }
                else if (x >= 80 && x < 9000)
                {
                    rt = met.ceiling(x, 5);
                }
            }
            return rt;
        }

        /// <summary>
        /// True when the section text contains an underscore, the a_b form that jmcc4 and 变截面锚弯分析
        /// parse.
        /// </summary>
        bool 截面是否有轴线尺寸(string jm)
        {
            bool rt = false;
            if (Regex.IsMatch(jm, @"_"))
            {
                rt = true;
            }
            return rt;
        }

        /// <summary>
        /// Returns the four numbers of a section written as a_b+(c_d, e.g. "600_500+(300_250)"
        /// gives {600, 500, 300, 250}; any other form leaves all four at 0.
        /// </summary>
        int[] jmcc4(string jm)
        {
            int[] shu = new int[4];
            var mcc = @"(\d+)_(\d+)\+\((\d+)_(\d+)";
            if (Regex.IsMatch(jm, mcc))
            {
                var m = Regex.Match(jm, mcc);
                shu[0] = int.Parse(m.Groups[1].Value);
                shu[1] = int.Parse(m.Groups[2].Value);
                shu[2] = int.Parse(m.Groups[3].Value);
                shu[3] = int.Parse(m.Groups[4].Value);
            }
            return shu;
        }

        /// <summary>
        /// Draws the current row and each following row whose 轴线长 has the same '_' plus
        /// three-or-more-digit key, placing each drawn row's sections 2 × jmtjg above the previous.
        /// Rows named "临时柱表" are skipped without moving the stack, and an empty 截面 ends the run.
        /// Any exception is shown in a message box and the CAD window is restored.
        /// </summary>
        private void 绘制柱大样_Click(object sender, EventArgs e)
        {
            if (!checkBox_abhpl.Checked)
            {
                MessageBox.Show("请先排列柱表记录，按照序号，轴线长，轴线宽进行排列。", "自动绘制钢筋排布图", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                try
                {
                    dqhs = dgv.CurrentRow.Index;
                    if (cad.ConnectCAD(g_setup) == false)
                        return;
                    double[] tz_pt = cad.ClickSelectPoint("请选取需要绘制柱大样图的位置");
                    double sw = tz_pt[0], sh = tz_pt[1];
                    double[] p0 = new double[3];
                    string x, y;
                    do
                    {
                        if (dgv["截面", dqhs].Value + "" == "")
                        {
                            break;
                        }
                        if (dgv["柱编号", dqhs].Value + "" != "临时柱表")
                        {
                            p0[0] = sw;
                            p0[1] = sh;
                            hqbcsj();
                            //处理本层逐根钢筋问题
                            本层柱筋数据();
                            // The first section goes at the picked point; 柱筋坐标 lowers p0[1] by 75,
                            // so both coordinates are set again before each later call.
                            绘制与标注(p0);
                            // The 柱编号 + 位置 label sits 50 above the second column of sections,
                            // which starts jmtjg to the right.
                            p0[0] = sw + p_setup.jmtjg;
                            p0[1] = sh + 50;
                            cad.DimensionText(bh + wz, p0, 100, 2);
                            p0[1] = sh;
                            // Without adjusted data the same default labels are drawn twice more,
                            // at the base height and jmtjg above it.
                            if (!checkBox_tzhsj.Checked)
                            {
                                绘制与标注(p0);
                                p0[1] = sh + p_setup.jmtjg;
                                绘制与标注(p0);
                            }
                            else
                            {
                                // hqtzhsj runs after 本层柱筋数据, so a non-empty 逐根钢筋 replaces the
                                // perimeter spec list before labelling.
                                hqtzhsj();
                                // The upper-section labels compare against the next row's 箍筋端距
                                // unless 截面 is "末柱表"; in that case sc_jd1 and sc_jd2 keep whatever
                                // they held before.
                                if (dgv["截面", dqhs].Value + "" != "末柱表")
                                {
                                    sc_jd1 = met.TextToInt(dgv["箍筋端距1", dqhs + 1].Value + "");
                                    sc_jd2 = met.TextToInt(dgv["箍筋端距2", dqhs + 1].Value + "");
                                }
                                绘制与标注_调整后下截面(p0);
                                p0[1] = sh + p_setup.jmtjg;
                                绘制与标注_调整后上截面(p0);
                            }
                            sh += (p_setup.jmtjg * 2);
                        }
                        dqhs++;
                        if (dgv["截面", dqhs].Value + "" == "")
                        {
                            break;
                        }
                        // The loop goes on only while the previous and the new row give the same
                        // key, e.g. "A_1200" and "B_1200" both give "_1200".
                        Match m = Regex.Match(dgv["轴线长", dqhs - 1].Value + "", @"_[\d]{3,}");
                        x = m.Value;
                        m = Regex.Match(dgv["轴线长", dqhs].Value + "", @"_[\d]{3,}");
                        y = m.Value;
                    } while (string.Equals(x, y));
                }
                catch (Exception msg)
                {
                    MessageBox.Show(msg.Message, "自动绘制钢筋排布图", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    cad.SetWindow(1);
                }
            }
        }

        /// <summary>
        /// Draws the outline, the two offset lines when the section has the a_b form (passing
        /// jmcc4's first and third numbers), the bar points and the default labels.
        /// </summary>
        void 绘制与标注(double[] pt0)
        {
            画矩形框(pt0, cg, bc_cc, hc_cc);
            if (截面是否有轴线尺寸(jm))
            {
                int[] tmp = jmcc4(jm);
                画轴线(pt0, cg, bc_cc, hc_cc, tmp[0], tmp[2]);
            }
            柱筋坐标(pt0, cg, bc_cc, hc_cc, bc_gs, hc_gs);
            标注柱筋数据();
        }
        
        /// <summary>
        /// Same drawing as 绘制与标注, labelled from the lower lengths bc_xzc and the operations bc_cj.
        /// </summary>
        void 绘制与标注_调整后下截面(double[] pt0)
        {
            画矩形框(pt0, cg, bc_cc, hc_cc);
            if (截面是否有轴线尺寸(jm))
            {
                int[] tmp = jmcc4(jm);
                画轴线(pt0, cg, bc_cc, hc_cc, tmp[0], tmp[2]);
            }
            柱筋坐标(pt0, cg, bc_cc, hc_cc, bc_gs, hc_gs);
            标注柱筋数据_调整后下截面();
        }

        /// <summary>
        /// Same drawing as 绘制与标注, labelled from the upper lengths bc_szc.
        /// </summary>
        void 绘制与标注_调整后上截面(double[] pt0)
        {
            画矩形框(pt0, cg, bc_cc, hc_cc);
            if (截面是否有轴线尺寸(jm))
            {
                int[] tmp = jmcc4(jm);
                画轴线(pt0, cg, bc_cc, hc_cc, tmp[0], tmp[2]);
            }
            柱筋坐标(pt0, cg, bc_cc, hc_cc, bc_gs, hc_gs);
            标注柱筋数据_调整后上截面();
        }

        /// <summary>
        /// Closed polyline of five vertices: from the top-left pt0 it goes bc_cc right, hc_cc down,
        /// back left and up to the start again.
        /// </summary>
        void 画矩形框(double[] pt0, int cg, int bc_cc, int hc_cc)
        {
            double[] p0 = new double[10];
            p0[0] = pt0[0];
            p0[1] = pt0[1];
            p0[2] = p0[0] + bc_cc;
            p0[3] = p0[1];
            p0[4] = p0[2];
            p0[5] = p0[1] - hc_cc;
            p0[6] = p0[0];
            p0[7] = p0[5];
            p0[8] = p0[0];
            p0[9] = p0[1];
            cad.DrawPolyLine("", p0, 0, 4);
        }

        void 画轴线(double[] pt0, int cg, int bc_cc, int hc_cc, int bc1_cc, int hc1_cc)
        {
            double[] p0 = new double[3];
            double[] p1 = new double[3];
            double[] p2 = new double[3];
            double[] p3 = new double[3];
            p0[0] = pt0[0] + bc1_cc;
            p1[0] = p0[0];
            p0[1] = pt0[1] + 50;
            p1[1] = pt0[1] - hc_cc - 50;
            p2[0] = pt0[0] - 50;
            p3[0] = pt0[0] + bc_cc + 50;
            p2[1] = pt0[1] - (hc_cc - hc1_cc);
            p3[1] = p2[1];
            cad.DrawLine(p0, p1, 2);
            cad.DrawLine(p2, p3, 2);
        }

        void 柱筋坐标(double[] pt0, int cg, int bc_cc, int hc_cc, int bc_gs, int hc_gs)
        {
            // This changes the caller's array, so the caller's y is 75 lower after the call.
            pt0[1] -= 75;
            // Spacing splits the inner width (side minus 100) into gs + 1 gaps with integer
            // division; e.g. bc_cc 600 and bc_gs 3 give 125, so the top points sit at x offsets 0,
            // 125, 250 and 375.
            int bcjj = (bc_cc - 100) / (bc_gs + 1);
            int hcjj = (hc_cc - 100) / (hc_gs + 1);
            p0 = new List<double>();
            p1 = new List<double>();
            // Four walks, each starting at a corner: top left to right, right side downward at x =
            // bc_cc - 100, bottom right to left, left side upward. Each adds gs + 1 points, 4 +
            // 2·bc_gs + 2·hc_gs in all, the same count as bc_zhjzgs.
            for (int i = 0; i <= bc_gs; i++)
            {
                p0.Add(pt0[0] + bcjj * i);
                p1.Add(pt0[1]);
            }
            for (int i = 0; i <= hc_gs; i++)
            {
                p0.Add(pt0[0] + bc_cc - 100);
                p1.Add(pt0[1] - hcjj * i);
            }
            for (int i = 0; i <= bc_gs; i++)
            {
                p0.Add(pt0[0] + bc_cc - 100 - bcjj * i);
                p1.Add(pt0[1] - (hc_cc - 100));
            }
            for (int i = 0; i <= hc_gs; i++)
            {
                p0.Add(pt0[0]);
                p1.Add(pt0[1] - (hc_cc - 100) + hcjj * i);
            }
        }

        /// <summary>
        /// Writes one label per bc_zhjgg entry at its point, dropping the spec's first character
        /// and adding a side word. Sides go in pairs: when jd1 &gt; jd2 even entries get "左" and
        /// odd ones "右", otherwise the reverse; "左" selects alignment 1 and "右" alignment 5. The
        /// pair loop needs an even count.
        /// </summary>
        void 标注柱筋数据()
        {
            int len = bc_zhjgg.Count;
            string[] djx = new string[len];
            for (int i = 0; i < len; i += 2)
            {
                djx[i] = jd1 > jd2 ? "左" : "右";
                djx[i + 1] = jd1 > jd2 ? "右" : "左";
            }
            double[] pt = new double[3];
            pt[2] = 3000;
            for (int i = 0; i < len; i++)
            {
                pt[0] = p0[i];
                pt[1] = p1[i];
                // 0.01不影响数据标注，是标注时的累加器。
                cad.DimensionText(bc_zhjgg[i].Substring(1) + djx[i], pt, (float)(p_setup.jmtzg + (i + 1) * 0.01), djx[i] == "左" ? 1 : 5);
            }
        }

        /// <summary>
        /// Like 标注柱筋数据, but each pair's sides come from comparing bc_xzc[i] with bc_xzc[i + 1], and
        /// the bc_cj entry ("连接" or nothing) is appended.
        /// </summary>
        void 标注柱筋数据_调整后下截面()
        {
            int len = bc_zhjgg.Count;
            string[] djx = new string[len];
            for (int i = 0; i < len; i += 2)
            {
                djx[i] = bc_xzc[i] > bc_xzc[i + 1] ? "左" : "右";
                djx[i + 1] = bc_xzc[i] > bc_xzc[i + 1] ? "右" : "左";
            }
            double[] pt = new double[3];
            pt[2] = 3000;
            for (int i = 0; i < len; i++)
            {
                pt[0] = p0[i];
                pt[1] = p1[i];
                cad.DimensionText(bc_zhjgg[i].Substring(1) + djx[i] + bc_cj[i], pt, (float)(p_setup.jmtzg + (i + 1) * 0.01), djx[i] == "左" ? 1 : 5);
            }
        }

        /// <summary>
        /// Classifies an upper length against the smaller of sc_jd1 and sc_jd2: 0 gives "连接0",
        /// anything below that minimum "连接1", equal or above an empty string. E.g. with 500 and
        /// 1000: 0 → 连接0, 300 → 连接1, 500 or 800 → empty.
        /// </summary>
        string 上桩长分析(int cd)
        {
            string rt = "";
            if (cd == 0)
                rt = "连接0";
            else if (cd > Math.Min(sc_jd1, sc_jd2))
                rt = "";
            else if (cd < Math.Min(sc_jd1, sc_jd2))
                rt = "连接1";
            else
                rt = "";
            return rt;
        }

        /// <summary>
        /// Labels from bc_szc through 上桩长分析, except that a 柱部位 of "基础桩" gets no suffix; the suffix
        /// picks the alignment: empty 1, 连接0 4, 连接1 3.
        /// </summary>
        void 标注柱筋数据_调整后上截面()
        {
            int len = bc_zhjgg.Count;
            string[] djx = new string[len];
            if (bw == "基础桩")
            {
                for (int i = 0; i < len; i++)
                {
                    djx[i] = "";
                }
            }
            else
            {
                for (int i = 0; i < len; i++)
                {
                    djx[i] = 上桩长分析(bc_szc[i]);
                }
            }
            double[] pt = new double[3];
            pt[2] = 3000;
            for (int i = 0; i < len; i++)
            {
                pt[0] = p0[i];
                pt[1] = p1[i];
                int h = 5;
                if (djx[i] == "")
                    h = 1;
                else if (djx[i] == "连接0")
                    h = 4;
                else if (djx[i] == "连接1")
                    h = 3;
                cad.DimensionText(bc_zhjgg[i].Substring(1) + djx[i], pt, (float)(p_setup.jmtzg + (i + 1) * 0.01), h);
            }
        }

        /// <summary>
        /// Offers up to 100 CAD prompts; each choice from 1 to 7 goes to cad.kz_shujutiaozheng, and
        /// 0 or anything above 7 ends the loop. An error is shown and the next prompt follows; the
        /// CAD window is restored at the end.
        /// </summary>
        private void 数据调整_Click(object sender, EventArgs e)
        {
            if (cad.ConnectCAD(g_setup) == false)
                return;
            const int max_ts = 100;
            for (int i = 0; i < max_ts; i++)
            {
                try
                {
                    int x = cad.PromptInputNumber("[1]调整插筋|[2]调整中截面|[3]调整上截面|[4]调整下截面|[5]调整下柱|[6]调整上柱|[7]调整全长|[0]退出", 0);
                    if (x == 0 || x > 7)
                    {
                        break;
                    }
                    cad.kz_shujutiaozheng(x);
                }
                catch (Exception err)
                {
                    cad.SetWindow(1);
                    MessageBox.Show(err.Message, "自动绘制钢筋排布图", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            cad.SetWindow(1);
        }

        /// <summary>
        /// Lets the user pick a 柱编号 text in CAD up to 99 times, finds its row and rewrites that row
        /// from the labels read back. A picked text of three characters or fewer restores the
        /// window and stops; a text matching no row is skipped.
        /// </summary>
        private void 拾取到柱表_Click(object sender, EventArgs e)
        {
            if (cad.ConnectCAD(g_setup) == false)
            {
                return;
            }
            try
            {
                for (int j = 1; j < 100; j++)
                {
                    string pick_bh = cad.PickText("请选取柱编号", g_setup.sqhwzys);
                    if (pick_bh.Length > 3)
                    {
                        dqhs = -1;
                        // The search does not stop at a match, so the last row whose 柱编号 + 位置
                        // equals the picked text wins; the search also overwrites the bh field.
                        for (int i = 0; i < dgv.RowCount - 1; i++)
                        {
                            bh = dgv["柱编号", i].Value + "" + dgv["位置", i].Value + "";
                            if (bh == pick_bh)
                            {
                                dqhs = i;
                                // jd1 and jd2 hold the smaller and larger end distance here,
                                // whereas hqbcsj keeps the grid's column order.
                                jd2 = Math.Max(int.Parse(dgv["箍筋端距1", i].Value + ""), int.Parse(dgv["箍筋端距2", i].Value + ""));
                                jd1 = Math.Min(int.Parse(dgv["箍筋端距1", i].Value + ""), int.Parse(dgv["箍筋端距2", i].Value + ""));
                                lg = int.Parse(dgv["留根", i].Value + "");
                                sjpj = dgv["上接配筋", i].Value + "";
                                zdmw = dgv["锚弯", i].Value + "";
                                sjd2 = jd2;
                                sjd1 = jd1;
                                //截面排筋也要判断
                                if (dgv["截面", i + 1].Value + "" != "")
                                {
                                    Match m = Regex.Match(dgv["截面", i + 1].Value + "", @"(\d+)_(\d+)[\+\(]*(\d+)_(\d+)");
                                    string x = m.Value;
                                    m = Regex.Match(dgv["截面", dqhs].Value + "", @"(\d+)_(\d+)[\+\(]*(\d+)_(\d+)");
                                    string y = m.Value;
                                    // When the row above has the same section text, sjd1 and sjd2
                                    // take its smaller and larger end distances.
                                    if (string.Equals(x, y))
                                    {
                                        sjd2 = Math.Max(int.Parse(dgv["箍筋端距1", i + 1].Value + ""), int.Parse(dgv["箍筋端距2", i + 1].Value + ""));
                                        sjd1 = Math.Min(int.Parse(dgv["箍筋端距1", i + 1].Value + ""), int.Parse(dgv["箍筋端距2", i + 1].Value + ""));
                                    }
                                }
                            }
                        }
                        if (dqhs < 0)
                            continue;
                    }
                    else
                    {
                        cad.SetWindow(1);
                        break;
                    }
                    // Order matters: both methods read the selected CAD labels, and 调整后上截面数据
                    // writes 逐根钢筋 last and replaces jd1 and jd2 with the next row's values.
                    调整后柱筋_本层桩长_指定插筋();
                    调整后上截面数据();
                }
            }
            catch (Exception err)
            {
                cad.SetWindow(1);
                MessageBox.Show(err.Message, "自动绘制钢筋排布图", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Rewrites 逐根钢筋操作, 锚弯 and 逐根钢筋 of row dqhs from the CAD labels just selected. Any error is
        /// swallowed, so the row is then left unchanged.
        /// </summary>
        private void 调整后柱筋_本层桩长_指定插筋()
        {
            try
            {
                // Element 0 holds each label's position number and element 1 its text; positions
                // must lie between 1 and the label count, or the array writes throw and the whole
                // update is swallowed.
                ArrayList arList = cad.huoquzigao_wenzi();
                List<int> list_num = (List<int>)arList[0];
                List<string> list_txt = (List<string>)arList[1];
                string txt1 = "", bh = "", bg = "";
                int max0 = list_num.Count; //等于实际文字的个数
                int[] icc = new int[max0 + 1];
                string[] xz = new string[max0 + 1];
                string[] gj = new string[max0 + 1];
                bool tg_mw = false;
                for (int i = 0; i < max0; i++)
                {
                    // The first two characters of a label are read as its diameter, e.g. "25连接"
                    // gives 25.
                    icc[list_num[i]] = int.Parse(Strings.Left(list_txt[i], 2));
                    if (list_txt[i].Contains("连接") || list_txt[i].Contains("直"))
                    {
                        // A "直" label stores jd2 (the larger end distance as set by 拾取到柱表) and
                        // "连接" stores jd1; positions with neither stay null.
                        xz[list_num[i]] = list_txt[i].Contains("直") ? jd2 + "" : jd1 + "";
                    }
                    if (list_txt[i].Contains("锚"))
                    {
                        gj[list_num[i]] = list_num[i] + "M";
                        tg_mw = true;
                    }
                }
                HashSet<string> ts_xz = new HashSet<string>();
                //只索引排筋的钢筋，非排序
                for (int i = 1; i <= max0; i++)
                {
                    // met.jtxs maps each diameter to a joint text using p_setup.jtxs; unlabelled
                    // positions keep diameter 0 and still add an entry.
                    txt1 = txt1 + "+" + met.jtxs(icc[i], p_setup.jtxs);
                    bh = bh + "+" + xz[i];
                    ts_xz.Add(xz[i]);
                    if (gj[i] != null)
                        bg = bg + "+" + gj[i];
                }
                // null counts as one value in the set, so labels giving jd1 and jd2 plus one
                // unlabelled position make three values and 锚弯 is rewritten; two values leave it
                // alone.
                if (ts_xz.Count > 2)
                    dgv["锚弯", dqhs].Value = bh.Substring(1);
                dgv["逐根钢筋操作", dqhs].Value = txt1.Substring(1);
                if (tg_mw)
                    dgv["逐根钢筋", dqhs].Value = bg.Substring(1);
                else
                    dgv["逐根钢筋", dqhs].Value = "";
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads the same CAD labels for the upper section of row dqhs and turns them into per-bar
        /// operations, lower lengths and anchorage entries; as in the previous method, any
        /// exception is swallowed.
        /// </summary>
        private void 调整后上截面数据()
        {
            try
            {
                ArrayList arList = cad.huoquzigao_wenzi();
                List<int> list_num = (List<int>)arList[0];
                List<string> list_txt = (List<string>)arList[1];
                string txt1 = "", bh = "", bg = "", bh1 = "";
                int max0 = list_num.Count;
                int[] icc = new int[max0 + 1];
                int[] isj = new int[max0 + 1];
                int[] isj1 = new int[max0 + 1];
                string[] cjgz = new string[max0 + 1];
                string djdmw = met.gjjb(sjpj);
                bool tg_szc = false;
                // Lengths for "直" and "连接" use the next row's smaller and larger end distances
                // when that row has a section; this also changes the fields for later calls.
                if (dgv["截面", dqhs + 1].Value + "" != "")
                {
                    jd2 = Math.Max(int.Parse(dgv["箍筋端距1", dqhs + 1].Value + ""), int.Parse(dgv["箍筋端距2", dqhs + 1].Value + ""));
                    jd1 = Math.Min(int.Parse(dgv["箍筋端距1", dqhs + 1].Value + ""), int.Parse(dgv["箍筋端距2", dqhs + 1].Value + ""));
                }
                for (int i = 0; i < max0; i++)
                {
                    icc[list_num[i]] = int.Parse(Strings.Left(list_txt[i], 2));
                    if (list_txt[i].Contains("连接") || list_txt[i].Contains("直"))
                    {
                        isj[list_num[i]] = list_txt[i].Contains("直") ? jd2 : jd1;
                        cjgz[list_num[i]] = met.jtxs(icc[list_num[i]], p_setup.jtxs);
                    }
                    if (list_txt[i].Contains("锚"))
                    {
                        cjgz[list_num[i]] = "锚直";
                        // A label longer than four characters carries its own length from the
                        // fourth character on, e.g. "25锚1200" gives 1200; a shorter one uses
                        // diameter times the first two characters of 锚弯, e.g. 25 × 35 = 875.
                        if (list_txt[i].Length > 4)
                        {
                            isj1[list_num[i]] = int.Parse(list_txt[i].Substring(3));
                            tg_szc = true;
                        }
                        else
                        {
                            isj1[list_num[i]] = icc[list_num[i]] * int.Parse(Strings.Left(zdmw, 2));
                            if (dgv["截面", dqhs].Value + "" != "")
                                tg_szc = true;
                        }
                    }
                    else
                        isj1[list_num[i]] = 0;
                    // "断" is checked last, so it overrides "锚直" or a joint text set above for the
                    // same label.
                    if (list_txt[i].Contains("断"))
                    {
                        cjgz[list_num[i]] = "断";
                        //参数折减系数，适合于P型柱，哈气。
                        float x1 = met.mgcd(djdmw + icc[list_num[i]], dgv["插筋根数", dqhs].Value + "", 250) * met.TextToNum(p_setup.xzdjcd) - lg;
                        // Cut length: met.mgcd for the bar times p_setup.xzdjcd minus 留根, not
                        // below -zdbhc, through met.ceiling with step 10; e.g. 1000 × 0.6 - 500 =
                        // 100.
                        isj[list_num[i]] = met.ceiling(Math.Max(x1, -p_setup.zdbhc), 10);
                    }
                }
                HashSet<int> ts_sj = new HashSet<int>();
                for (int i = 1; i <= max0; i++)
                {
                    txt1 = txt1 + "+" + djdmw + icc[i];
                    bh = bh + "+" + cjgz[i];
                    bh1 = bh1 + "+" + isj[i];
                    ts_sj.Add(isj[i]);
                    if (isj1[i] > 0)
                        bg = bg + "," + i + "->锚直:" + isj1[i];
                }
                // Lower lengths are written only when at least two different values occur;
                // operations and specs only when this row has a section.
                if (ts_sj.Count > 1)
                    dgv["逐根钢筋下桩长", dqhs].Value = bh1.Substring(1);
                if (dgv["截面", dqhs].Value + "" != "")
                {
                    dgv["逐根钢筋操作", dqhs].Value = bh.Substring(1);
                    dgv["逐根钢筋规格", dqhs].Value = txt1.Substring(1);
                }
                // Entries in bg look like ",i->锚直:length"; 逐根钢筋 is cleared when no anchorage
                // length was set.
                if (tg_szc)
                    dgv["逐根钢筋", dqhs].Value = bg.Substring(1);
                else
                    dgv["逐根钢筋", dqhs].Value = "";
            }
            catch
            {
            }
        }

        /// <summary>
        /// Scans adjacent rows sharing the same a_b key in 轴线长 and warns where the lower section's
        /// first or second size exceeds the upper one by more than 100 while either section lacks
        /// the underscore form; e.g. 800 below 600 differs by 200. Yes stops the scan at that pair,
        /// No continues, and a null 轴线长 in the next row ends it.
        /// </summary>
        private void 检查变截面_Click(object sender, EventArgs e)
        {
            if (checkBox_abhpl.Checked)
            {
                int i = 0;
                while (i < (dgv.RowCount - 1))
                {
                    if (dgv["轴线长", i + 1].Value == null)
                        break;
                    Match m = Regex.Match(dgv["轴线长", i].Value + "", @"[\d]+_[\d]+");
                    string x = m.Value;
                    m = Regex.Match(dgv["轴线长", i + 1].Value + "", @"[\d]+_[\d]+");
                    string y = m.Value;
                    if (string.Equals(x, y))
                    {
                        string x1 = dgv["截面", i].Value + "";
                        string y1 = dgv["截面", i + 1].Value + "";
                        string pnn = @"(\d+)_(\d+)[\+\(]*(\d+)_(\d+)";
                        m = Regex.Match(x1, pnn);
                        int c1 = met.szlj(m.Groups[1].Value);
                        int c2 = met.szlj(m.Groups[2].Value);
                        m = Regex.Match(y1, pnn);
                        int c3 = met.szlj(m.Groups[1].Value);
                        int c4 = met.szlj(m.Groups[2].Value);
                        if (c1 - c3 > 100 || c2 - c4 > 100)
                        {
                            if (!截面是否有轴线尺寸(x1) || !截面是否有轴线尺寸(y1))
                            {
                                dgv.FirstDisplayedScrollingRowIndex = i;
                                DialogResult m_result = MessageBox.Show(
                                "存在边角差距过大，或者未标注边角尺寸的变截面柱!" + (i + 1) + "行" + (i + 2) + "行。" +
                                 "是否排序，修改不恰当的变截面，然后终止？",
                                          "检查变截面柱子",
                                          MessageBoxButtons.YesNo,
                                          MessageBoxIcon.Asterisk);
                                if (m_result != DialogResult.No)
                                    break;
                            }
                        }
                    }
                    i++;
                }
            }
            else
                MessageBox.Show("请先排列柱表记录，按照序号，轴线长，轴线宽进行排列，然后RUn圆圈压平。", "自动绘制钢筋排布图", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Marks the last row of each 轴线长 group by writing "顶层" into 逐根钢筋下桩长, unless that cell
        /// already holds "末尖柱". The scan starts at row 1, and a row followed by a null 轴线长 is
        /// marked and ends it.
        /// </summary>
        private void 检查是否顶层_Click(object sender, EventArgs e)
        {
            if (checkBox_abhpl.Checked)
            {
                for (int i = 1; i < dgv.RowCount - 1; i++)
                {
                    if (dgv["轴线长", i + 1].Value == null)
                    {
                        dgv["逐根钢筋下桩长", i].Value = "顶层";
                        break;
                    }
                    Match m = Regex.Match(dgv["轴线长", i].Value + "", @"[\d]+_[\d]+");
                    string x = m.Value;
                    m = Regex.Match(dgv["轴线长", i + 1].Value + "", @"[\d]+_[\d]+");
                    string y = m.Value;
                    if (!string.Equals(x, y) && dgv["逐根钢筋下桩长", i].Value + "" != "末尖柱")
                    {
                        dgv["逐根钢筋下桩长", i].Value = "顶层";
                    }
                }
            }
            else
                MessageBox.Show("请先排列柱表记录，按照序号，轴线长，轴线宽进行排列，然后RUn圆圈压平。", "自动绘制钢筋排布图", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void 显示序号_Click(object sender, EventArgs e)
        {
            if (dgv.Columns["序号"].Visible)
            {
                dgv.Columns["序号"].Visible = false;
            }
            else
            {
                dgv.Columns["序号"].Visible = true;
            }
        }

        /// <summary>
        /// For each row whose next row shares its 轴线长 key, works out how its perimeter bars meet
        /// the upper row's and writes per-bar specs, lower lengths, anchorage entries and joint
        /// operations into this row and the next. Rows already holding 逐根钢筋规格 are skipped, so
        /// 删除分析数据 must clear them before a rerun. An error for one row is shown with its number and
        /// the loop continues.
        /// </summary>
        private void 自动分析数据_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < (dgv.RowCount - 1); i++)
            {
                try
                {
                    if (dgv["序号", i].Value == null || dgv["柱部位", i].Value + "" == "" || dgv["柱编号", i + 1].Value == null)
                        continue;
                    string lx = dgv["柱部位", i].Value + "";
                    // The key is the first a_b pair or, failing that, the first number, e.g.
                    // "12_3000" in both rows lets the pair be analysed.
                    Match m = Regex.Match(dgv["轴线长", i].Value + "", @"[\d]+_[\d]+|[\d]+");
                    string x = m.Value;
                    m = Regex.Match(dgv["轴线长", i + 1].Value + "", @"[\d]+_[\d]+|[\d]+");
                    string y = m.Value;
                    if ((dgv["逐根钢筋规格", i].Value != null && dgv["逐根钢筋规格", i].Value + "" != "") || lx == "基础柱" || lx == "柱墩" || !string.Equals(x, y))
                        continue;
                    dqhs = i;
                    hqbcsj();
                    hqscsj();
                    本层柱筋数据();
                    上层柱筋数据();
                    柱筋排列();
                    // An empty arrangement from 柱筋排列 (no table match, or a side above 12 bars)
                    // skips the row.
                    if (zhjpl.Count < 5)
                        continue;
                    变截面锚弯分析();
                    规格调整();
                    //本层柱筋
                    string st = "";
                    for (int j = 0; j < bc_zhjgg.Count; j++)
                    {
                        st = st + "," + bc_zhjgg[j];
                    }
                    dgv["逐根钢筋规格", dqhs].Value = st.Substring(1);
                    //插筋转换节点下桩长
                    string xzc = "";
                    for (int j = 0; j < bc_zhjgg.Count; j += 2)
                    {
                        xzc = xzc + "," + jd1;
                        xzc = xzc + "," + jd2;
                    }
                    dgv["逐根钢筋下桩长", dqhs].Value = xzc.Substring(1);
                    // Upper default lengths, 1-based to match c2: tmp_szj[1] = sc_jd1, tmp_szj[2]
                    // = sc_jd2, and so on.
                    var tmp_szj = new int[sc_zhjgg.Count + 1];
                    for (int j = 0; j < sc_zhjgg.Count; j += 2)
                    {
                        tmp_szj[j + 1] = sc_jd1;
                        tmp_szj[j + 2] = sc_jd2;
                    }
                    string szc1 = "";
                    // c1 and c2 are 1-based positions in the lower and upper spec lists; each code
                    // decides which advance and what is written: 8 the upper default, 7 and 0 a
                    // computed cut length, 6 and 5 "连接", and 1 nothing.
                    int c1 = 1, c2 = 1;
                    for (int j = 1; j < zhjpl.Count; j++)
                    {
                        if (zhjpl[j] == 8)
                        {
                            szc1 = szc1 + "," + tmp_szj[c2];
                            c1++;
                            c2++;
                        }
                        else if (zhjpl[j] == 7)
                        {
                            float x0 = met.mgcd(bc_zhjgg[c1 - 1], dgv["插筋根数", dqhs].Value + "", 250) * met.TextToNum(p_setup.xzdjcd) - lg;
                            szc1 = szc1 + "," + met.ceiling(Math.Max(x0, -p_setup.zdbhc), 10);
                            c1++;
                            c2++;
                        }
                        else if (zhjpl[j] == 6)
                        {
                            szc1 = szc1 + ",连接";
                            c1++;
                            c2++;
                        }
                        else if (zhjpl[j] == 1)
                        {
                            c2++;
                        }
                        else if (zhjpl[j] == 0)
                        {
                            float x0 = met.mgcd(bc_zhjgg[c1 - 1], dgv["插筋根数", dqhs].Value + "", 250) * met.TextToNum(p_setup.xzdjcd) - lg;
                            szc1 = szc1 + "," + met.ceiling(Math.Max(x0, -p_setup.zdbhc), 10);
                            c1++;
                        }
                        else if (zhjpl[j] == 5)
                        {
                            szc1 = szc1 + ",连接";
                            c1++;
                        }
                    }
                    dgv["逐根钢筋下桩长", dqhs].Value = szc1.Substring(1);
                    //截面数据特殊锚弯
                    string btg = "", stg = "";
                    // Second walk for 逐根钢筋: 5 gives a lower "nM" entry with mwcd's length, 6 both
                    // a lower M and an upper "nS" entry, 1 and 7 an upper S entry, and 8 nothing.
                    // Clamping c1 and c2 keeps c1 - 1 inside bc_zhjgg.
                    c1 = 1;
                    c2 = 1;
                    for (int j = 1; j < zhjpl.Count; j++)
                    {
                        c1 = Math.Min(c1, bc_zhjgg.Count);
                        c2 = Math.Min(c2, sc_zhjgg.Count);
                        if (zhjpl[j] == 0)
                        {
                            c1++;
                            continue;
                        }
                        if (zhjpl[j] == 5)
                        {
                            btg = btg + "," + c1 + "M" + mwcd(zdmw, bc_zhjgg[c1 - 1], dgv["插筋根数", dqhs].Value + "");
                            c1++;
                            continue;
                        }
                        if (zhjpl[j] == 6)
                        {
                            btg = btg + "," + c1 + "M" + mwcd(zdmw, bc_zhjgg[c1 - 1], dgv["插筋根数", dqhs].Value + "");
                            stg = stg + "," + c2 + "S";
                            c1++;
                            c2++;
                            continue;
                        }
                        if (zhjpl[j] == 1 || zhjpl[j] == 7)
                        {
                            stg = stg + "," + c2 + "S";
                            c2++;
                            if (zhjpl[j] == 7)
                                c1++;
                            continue;
                        }
                        c1++;
                        c2++;
                    }
                    // A length above 2 means at least one entry, since each entry is a comma
                    // followed by its number and letter.
                    if (btg.Length > 2)
                        dgv["逐根钢筋", dqhs].Value = btg.Substring(1);
                    if (stg.Length > 2)
                        dgv["逐根钢筋", dqhs + 1].Value = stg.Substring(1);
                    //截面数据下截面特殊处理
                    本层上_上层下接头();
                    // Here the length test also counts separators, so three blank positions
                    // (",,,") already pass and are written.
                    if (tzh_jt1.Length > 2)
                        dgv["逐根钢筋操作", dqhs].Value = tzh_jt1.Substring(1);
                    if (tzh_jt2.Length > 2)
                        dgv["逐根钢筋操作", dqhs + 1].Value = tzh_jt2.Substring(1);
                }
                catch (Exception msg)
                {
                    MessageBox.Show("序号" + (i + 1) + ":" + msg.Message, "数据处理：", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Builds zhjpl from four sides. Equal counts give "8" (bar in both floors) per bar position on that side;
        /// otherwise the pattern comes from the pillar.dtw row keyed "lower,upper". Without a match
        /// on both long and short sides, zhjpl stays empty.
        /// </summary>
        void 柱筋排列()
        {
            zhjpl = new List<int>();
            // More than 12 bars on any side gives no arrangement, which 自动分析数据 treats as a skip.
            if (bc_gs > 12 || hc_gs > 12 || sc_bc_gs > 12 || sc_hc_gs > 12)
                return;
            string bc_nb = "", bc_nb1 = "";
            // Equal counts give bc_gs + 1 eights, one per long-side bar plus the corner that
            // starts the side; e.g. 3 and 3 give "8888".
            if (bc_gs == sc_bc_gs)
            {
                for (int j = 1; j <= bc_gs + 1; j++)
                {
                    bc_nb += "8";
                }
                bc_nb1 = bc_nb;
            }
            else
            {
                // Different counts look up "lower,upper", e.g. "4,3"; with no matching row bc_nb
                // stays empty and so does zhjpl.
                string x = bc_gs + "," + sc_bc_gs;
                for (int j = 0; j < sxcgs.Length; j++)
                {
                    if (x == sxcgs[j])
                    {
                        bc_nb = "," + plwz1[j];
                        bc_nb1 = "," + plwz2[j];
                        break;
                    }
                }
            }
            string hc_nb = "", hc_nb1 = "";
            if (hc_gs == sc_hc_gs)
            {
                for (int j = 1; j <= hc_gs + 1; j++)
                {
                    hc_nb += "8";
                }
                hc_nb1 = hc_nb;
            }
            else
            {
                string x = hc_gs + "," + sc_hc_gs;
                for (int j = 0; j < sxcgs.Length; j++)
                {
                    if (x == sxcgs[j])
                    {
                        hc_nb = "," + plwz1[j];
                        hc_nb1 = "," + plwz2[j];
                        break;
                    }
                }
            }
            // With 3 long-side and 2 short-side bars unchanged, pl is "8888" + "888" + "8888" +
            // "888", 14 codes after the placeholder, one per bar position of 本层柱筋数据.
            if (bc_nb != "" && hc_nb != "")
            {
                string pl = bc_nb + hc_nb + bc_nb1 + hc_nb1;
                zhjpl.Add(0);
                for (int i = 1; i <= pl.Length; i++)
                {
                    zhjpl.Add(int.Parse(pl.Substring(i - 1, 1)));
                }
            }
        }

        /// <summary>
        /// Where both sections have the a_b+(c_d form, marks each side whose size shrinks by more
        /// than lg / bjmcj (integer division) from lower to upper: codes above 1 become 6, others
        /// 5. The four inclusive ranges share their end positions, which are corners.
        /// </summary>
        void 变截面锚弯分析()
        {
            if (截面是否有轴线尺寸(jm) && 截面是否有轴线尺寸(sc_jm))
            {
                int s1 = 1;
                // With 3 long-side and 2 short-side bars in both rows the ranges are 1–5, 5–8,
                // 8–12 and 12–14; the last side also changes position 1, the corner where the walk
                // began.
                int s2 = Math.Max(bc_gs, sc_bc_gs) + 2;
                var mcc = @"(\d+)_(\d+)\+\((\d+)_(\d+)";
                var m = Regex.Match(jm, mcc);
                int bbc_cc = int.Parse(m.Groups[1].Value);
                int bhc_cc = int.Parse(m.Groups[2].Value);
                int bbc_cc1 = int.Parse(m.Groups[3].Value);
                int bhc_cc1 = int.Parse(m.Groups[4].Value);
                m = Regex.Match(sc_jm, mcc);
                int sbc_cc = int.Parse(m.Groups[1].Value);
                int shc_cc = int.Parse(m.Groups[2].Value);
                int sbc_cc1 = int.Parse(m.Groups[3].Value);
                int shc_cc1 = int.Parse(m.Groups[4].Value);
                // E.g. lg 500 and bjmcj 5 give a threshold of 100, so fourth numbers of 300 below
                // and 150 above mark the first range.
                if (bhc_cc1 - shc_cc1 > lg / bjmcj)
                {
                    for (int j = s1; j <= s2; j++)
                    {
                        if (zhjpl[j] > 1)
                            zhjpl[j] = 6;
                        else
                            zhjpl[j] = 5;
                    }
                }
                s1 = s2;
                s2 = Math.Max(bc_gs, sc_bc_gs) + Math.Max(hc_gs, sc_hc_gs) + 3;
                if (bhc_cc - shc_cc > lg / bjmcj)
                {
                    for (int j = s1; j <= s2; j++)
                    {
                        if (zhjpl[j] > 1)
                            zhjpl[j] = 6;
                        else
                            zhjpl[j] = 5;
                    }
                }
                s1 = s2;
                s2 = Math.Max(bc_gs, sc_bc_gs) * 2 + Math.Max(hc_gs, sc_hc_gs) + 4;
                if (bbc_cc1 - sbc_cc1 > lg / bjmcj)
                {
                    for (int j = s1; j <= s2; j++)
                    {
                        if (zhjpl[j] > 1)
                            zhjpl[j] = 6;
                        else
                            zhjpl[j] = 5;
                    }
                }
                s1 = s2;
                s2 = Math.Max(bc_gs, sc_bc_gs) * 2 + Math.Max(hc_gs, sc_hc_gs) * 2 + 4;
                if (bbc_cc - sbc_cc > lg / bjmcj)
                {
                    if (zhjpl[1] > 1) zhjpl[1] = 6;
                    for (int j = s1; j <= s2; j++)
                    {
                        if (zhjpl[j] > 1)
                            zhjpl[j] = 6;
                        else
                            zhjpl[j] = 5;
                    }
                }
            }
        }

        /// <summary>
        /// Walks zhjpl with 0-based k1 into bc_zhjgg and k2 into sc_zhjgg. For a shared bar whose
        /// lower diameter is smaller, the lower spec takes the upper one when p_setup.szjbd is
        /// "不调整" or the gap is at most bxzdnccj; otherwise the position becomes 7. E.g. C20 below
        /// C25 with bxzdnccj 5 becomes C25; with 2 it becomes code 7. Codes without a branch, such
        /// as 5, leave both indexes unchanged.
        /// </summary>
        void 规格调整()
        {
            int k1 = 0, k2 = 0;
            for (int i = 1; i < zhjpl.Count; i++)
            {
                if (zhjpl[i] == 8)
                {
                    if (met.gjzj(bc_zhjgg[k1]) < met.gjzj(sc_zhjgg[k2]))
                    {
                        if (p_setup.szjbd == "不调整" || met.gjzj(sc_zhjgg[k2]) - met.gjzj(bc_zhjgg[k1]) <= p_setup.bxzdnccj)
                        {
                            bc_zhjgg[k1] = sc_zhjgg[k2];
                        }
                        else
                        {
                            zhjpl[i] = 7;
                        }
                    }
                    k1++;
                    k2++;
                    continue;
                }
                if (zhjpl[i] == 6)
                {
                    k1++;
                    k2++;
                    continue;
                }
                if (zhjpl[i] == 0)
                {
                    k1++;
                    continue;
                }
                if (zhjpl[i] == 1)
                {
                    k2++;
                    continue;
                }
            }
        }

        /// <summary>
        /// Builds one comma-prefixed entry per position, in tzh_jt1 for lower bars and tzh_jt2 for
        /// upper bars, with joint texts from met.jtxs of each diameter. A shared "连接"/"直锚" pair
        /// copies the lower text to both, adding the lower diameter above when the diameters
        /// differ. Other shared bars stay blank unless both are "直锚" or their diameters differ by
        /// more than hjzjycfw, which gives "断". E.g. lower 20 as 连接 under upper 25 as 直锚 gives
        /// ",连接" and ",连接20".
        /// </summary>
        void 本层上_上层下接头()
        {
            tzh_jt1 = "";
            tzh_jt2 = "";
            int k1 = 0, k2 = 0;
            for (int q1 = 1; q1 < zhjpl.Count; q1++)
            {
                string t1, t2;
                if (zhjpl[q1] == 8)
                {
                    k1 = Math.Min(k1, bc_zhjgg.Count - 1);
                    k2 = Math.Min(k2, sc_zhjgg.Count - 1);
                    t1 = met.jtxs(met.gjzj(bc_zhjgg[k1]), p_setup.jtxs);
                    t2 = met.jtxs(met.gjzj(sc_zhjgg[k2]), p_setup.jtxs);
                    if ((t1 == "连接" && t2 == "直锚") || (t1 == "直锚" && t2 == "连接"))
                    {
                        tzh_jt1 = tzh_jt1 + "," + t1;
                        tzh_jt2 = tzh_jt2 + "," + t1 + (met.gjzj(bc_zhjgg[k1]) == met.gjzj(sc_zhjgg[k2]) ? "" : met.gjzj(bc_zhjgg[k1]) + "");
                    }
                    else if ((t1 != "直锚" || t2 != "直锚") && Math.Abs(met.gjzj(bc_zhjgg[k1]) - met.gjzj(sc_zhjgg[k2])) <= p_setup.hjzjycfw)
                    {
                        tzh_jt1 += ",";
                        tzh_jt2 += ",";
                    }
                    else
                    {
                        tzh_jt1 += ",断";
                        tzh_jt2 += ",断";
                    }
                    k1++;
                    k2++;
                    continue;
                }
                // Codes 7 and 6 cut the lower bar and give the upper bar its own joint text; 1
                // adds only an upper entry, and 0 and 5 only a blank lower entry.
                if (zhjpl[q1] == 7 || zhjpl[q1] == 6)
                {
                    tzh_jt1 = tzh_jt1 + ",断";
                    tzh_jt2 = tzh_jt2 + "," + met.jtxs(met.gjzj(sc_zhjgg[k2]), p_setup.jtxs);
                    k1++;
                    k2++;
                    continue;
                }
                if (zhjpl[q1] == 1)
                {
                    tzh_jt2 = tzh_jt2 + "," + met.jtxs(met.gjzj(sc_zhjgg[k2]), p_setup.jtxs);
                    k2++;
                    continue;
                }
                if (zhjpl[q1] == 0 || zhjpl[q1] == 5)
                {
                    tzh_jt1 = tzh_jt1 + ",";
                    k1++;
                    continue;
                }
            }
        }

        /// <summary>
        /// After confirmation blanks columns 25 to 31, by position, in every grid row including the
        /// last.
        /// </summary>
        private void 删除分析数据_Click(object sender, EventArgs e)
        {
            DialogResult m_result = MessageBox.Show("该操作会将上次分析的结果清空，是否确定执行该操作？", "清空数据", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
            if (m_result == DialogResult.Yes)
            {
                for (int i = 25; i < 32; i++)
                {
                    for (int j = 0; j < dgv.RowCount; j++)
                    {
                        dgv[i, j].Value = "";
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout and connects each button, text box and check box to its handler;
        /// the window stays on top, and Load and FormClosing are connected here too.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_bhsjcl));
            this.绘制柱大样 = new System.Windows.Forms.Button();
            this.检查是否顶层 = new System.Windows.Forms.Button();
            this.检查变截面 = new System.Windows.Forms.Button();
            this.Label1 = new System.Windows.Forms.Label();
            this.checkBox_tzhsj = new System.Windows.Forms.CheckBox();
            this.textBox_jmtjg = new System.Windows.Forms.TextBox();
            this.自动分析数据 = new System.Windows.Forms.Button();
            this.textBox_jmtzg = new System.Windows.Forms.TextBox();
            this.拾取到柱表 = new System.Windows.Forms.Button();
            this.checkBox_abhpl = new System.Windows.Forms.CheckBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.数据调整 = new System.Windows.Forms.Button();
            this.删除分析数据 = new System.Windows.Forms.Button();
            this.显示序号 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // 绘制柱大样
            // 
            this.绘制柱大样.ForeColor = System.Drawing.Color.Blue;
            this.绘制柱大样.Location = new System.Drawing.Point(31, 217);
            this.绘制柱大样.Margin = new System.Windows.Forms.Padding(1);
            this.绘制柱大样.Name = "绘制柱大样";
            this.绘制柱大样.Size = new System.Drawing.Size(96, 26);
            this.绘制柱大样.TabIndex = 20;
            this.绘制柱大样.Text = "绘制柱大样";
            this.绘制柱大样.UseVisualStyleBackColor = true;
            this.绘制柱大样.Click += new System.EventHandler(this.绘制柱大样_Click);
            // 
            // 检查是否顶层
            // 
            this.检查是否顶层.ForeColor = System.Drawing.Color.Blue;
            this.检查是否顶层.Location = new System.Drawing.Point(31, 60);
            this.检查是否顶层.Margin = new System.Windows.Forms.Padding(1);
            this.检查是否顶层.Name = "检查是否顶层";
            this.检查是否顶层.Size = new System.Drawing.Size(96, 26);
            this.检查是否顶层.TabIndex = 34;
            this.检查是否顶层.Text = "检查是否顶层";
            this.检查是否顶层.UseVisualStyleBackColor = true;
            this.检查是否顶层.Click += new System.EventHandler(this.检查是否顶层_Click);
            // 
            // 检查变截面
            // 
            this.检查变截面.ForeColor = System.Drawing.Color.Blue;
            this.检查变截面.Location = new System.Drawing.Point(31, 32);
            this.检查变截面.Margin = new System.Windows.Forms.Padding(1);
            this.检查变截面.Name = "检查变截面";
            this.检查变截面.Size = new System.Drawing.Size(96, 26);
            this.检查变截面.TabIndex = 33;
            this.检查变截面.Text = "检查变截面";
            this.检查变截面.UseVisualStyleBackColor = true;
            this.检查变截面.Click += new System.EventHandler(this.检查变截面_Click);
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(37, 153);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(29, 12);
            this.Label1.TabIndex = 22;
            this.Label1.Text = "字高";
            // 
            // checkBox_tzhsj
            // 
            this.checkBox_tzhsj.AutoSize = true;
            this.checkBox_tzhsj.Location = new System.Drawing.Point(42, 199);
            this.checkBox_tzhsj.Name = "checkBox_tzhsj";
            this.checkBox_tzhsj.Size = new System.Drawing.Size(84, 16);
            this.checkBox_tzhsj.TabIndex = 28;
            this.checkBox_tzhsj.Text = "调整后数据";
            this.checkBox_tzhsj.UseVisualStyleBackColor = true;
            this.checkBox_tzhsj.CheckedChanged += new System.EventHandler(this.checkBox_tzhsj_CheckedChanged);
            // 
            // textBox_jmtjg
            // 
            this.textBox_jmtjg.ForeColor = System.Drawing.Color.Blue;
            this.textBox_jmtjg.Location = new System.Drawing.Point(66, 174);
            this.textBox_jmtjg.MaxLength = 4;
            this.textBox_jmtjg.Name = "textBox_jmtjg";
            this.textBox_jmtjg.Size = new System.Drawing.Size(51, 21);
            this.textBox_jmtjg.TabIndex = 27;
            this.textBox_jmtjg.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_jmtjg.TextChanged += new System.EventHandler(this.textBox_jmtjg_TextChanged);
            // 
            // 自动分析数据
            // 
            this.自动分析数据.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.自动分析数据.ForeColor = System.Drawing.Color.Blue;
            this.自动分析数据.Location = new System.Drawing.Point(31, 88);
            this.自动分析数据.Margin = new System.Windows.Forms.Padding(1);
            this.自动分析数据.Name = "自动分析数据";
            this.自动分析数据.Size = new System.Drawing.Size(96, 26);
            this.自动分析数据.TabIndex = 23;
            this.自动分析数据.Text = "自动分析数据";
            this.自动分析数据.UseVisualStyleBackColor = true;
            this.自动分析数据.Click += new System.EventHandler(this.自动分析数据_Click);
            // 
            // textBox_jmtzg
            // 
            this.textBox_jmtzg.ForeColor = System.Drawing.Color.Blue;
            this.textBox_jmtzg.Location = new System.Drawing.Point(66, 150);
            this.textBox_jmtzg.MaxLength = 2;
            this.textBox_jmtzg.Name = "textBox_jmtzg";
            this.textBox_jmtzg.Size = new System.Drawing.Size(51, 21);
            this.textBox_jmtzg.TabIndex = 21;
            this.textBox_jmtzg.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_jmtzg.TextChanged += new System.EventHandler(this.textBox_jmtzg_TextChanged);
            // 
            // 拾取到柱表
            // 
            this.拾取到柱表.ForeColor = System.Drawing.Color.Blue;
            this.拾取到柱表.Location = new System.Drawing.Point(31, 272);
            this.拾取到柱表.Margin = new System.Windows.Forms.Padding(1);
            this.拾取到柱表.Name = "拾取到柱表";
            this.拾取到柱表.Size = new System.Drawing.Size(96, 26);
            this.拾取到柱表.TabIndex = 25;
            this.拾取到柱表.Text = "拾取到柱表";
            this.拾取到柱表.UseVisualStyleBackColor = true;
            this.拾取到柱表.Click += new System.EventHandler(this.拾取到柱表_Click);
            // 
            // checkBox_abhpl
            // 
            this.checkBox_abhpl.AutoSize = true;
            this.checkBox_abhpl.Location = new System.Drawing.Point(31, 12);
            this.checkBox_abhpl.Name = "checkBox_abhpl";
            this.checkBox_abhpl.Size = new System.Drawing.Size(84, 16);
            this.checkBox_abhpl.TabIndex = 29;
            this.checkBox_abhpl.Text = "按编号排列";
            this.checkBox_abhpl.UseVisualStyleBackColor = true;
            this.checkBox_abhpl.CheckedChanged += new System.EventHandler(this.checkBox_abhpl_CheckedChanged);
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(37, 177);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(29, 12);
            this.Label2.TabIndex = 26;
            this.Label2.Text = "间距";
            // 
            // 数据调整
            // 
            this.数据调整.ForeColor = System.Drawing.Color.Blue;
            this.数据调整.Location = new System.Drawing.Point(31, 244);
            this.数据调整.Margin = new System.Windows.Forms.Padding(1);
            this.数据调整.Name = "数据调整";
            this.数据调整.Size = new System.Drawing.Size(96, 26);
            this.数据调整.TabIndex = 24;
            this.数据调整.Text = "数据调整";
            this.数据调整.UseVisualStyleBackColor = true;
            this.数据调整.Click += new System.EventHandler(this.数据调整_Click);
            // 
            // 删除分析数据
            // 
            this.删除分析数据.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.删除分析数据.ForeColor = System.Drawing.Color.Red;
            this.删除分析数据.Location = new System.Drawing.Point(31, 116);
            this.删除分析数据.Margin = new System.Windows.Forms.Padding(1);
            this.删除分析数据.Name = "删除分析数据";
            this.删除分析数据.Size = new System.Drawing.Size(96, 26);
            this.删除分析数据.TabIndex = 35;
            this.删除分析数据.Text = "删除分析数据";
            this.删除分析数据.UseVisualStyleBackColor = true;
            this.删除分析数据.Click += new System.EventHandler(this.删除分析数据_Click);
            // 
            // 显示序号
            // 
            this.显示序号.Location = new System.Drawing.Point(112, 11);
            this.显示序号.Name = "显示序号";
            this.显示序号.Size = new System.Drawing.Size(16, 16);
            this.显示序号.TabIndex = 36;
            this.显示序号.UseVisualStyleBackColor = true;
            this.显示序号.Click += new System.EventHandler(this.显示序号_Click);
            // 
            // Form_bhsjcl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(155, 308);
            this.Controls.Add(this.显示序号);
            this.Controls.Add(this.删除分析数据);
            this.Controls.Add(this.绘制柱大样);
            this.Controls.Add(this.检查是否顶层);
            this.Controls.Add(this.检查变截面);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.checkBox_tzhsj);
            this.Controls.Add(this.textBox_jmtjg);
            this.Controls.Add(this.自动分析数据);
            this.Controls.Add(this.textBox_jmtzg);
            this.Controls.Add(this.拾取到柱表);
            this.Controls.Add(this.checkBox_abhpl);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.数据调整);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_bhsjcl";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "变换数据处理";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DataAlignment_FormClosing);
            this.Load += new System.EventHandler(this.DataAlignment_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
