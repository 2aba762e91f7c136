/*
 * A top-most tool window that reads column reinforcement data from the CAD drawing through
 * Publics.Acad, shows it in text boxes for editing, and writes it into rows of the pillar table
 * grid passed to the constructor. The caller must assign p_setup and g_setup before the form
 * loads, because Load reads its checkbox and scale state from p_setup and FormClosing writes that
 * state back. The pick button fills the boxes and sets sCount, and the add button later reads
 * them. Each successful add hands p_setup to the grid's PillarForm and runs its save handler.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using DataTables;
using MappingCAD;

namespace Pillar
{
    public class PillarPickData : Form
    {
        /// <summary>
        /// Shared with the owning PillarForm. It supplies the checkbox defaults and the values
        /// copied into table rows, and it is assigned to that form on every add.
        /// </summary>
        public PillarSetup p_setup;
        public Publics.GlobalSetup g_setup;
        Publics.Methods met = new Publics.Methods();
        DataGridView dgv;
        Publics.Acad cad = new Publics.Acad();
        /// <summary>
        /// Count text returned by the last pick. It is read by the add handler and becomes at least
        /// 1 in the 数量 column.
        /// </summary>
        string sCount = "";
        private System.ComponentModel.IContainer components = null;

        internal CheckBox checkBox_drszz;
        internal CheckBox checkBox_dybh;
        internal Button 加入柱表;
        internal GroupBox GroupBox1;
        internal TextBox textBox_dybl;
        internal Label label10;
        internal TextBox textBox_gjlx;
        internal Label label6;
        internal TextBox textBox_zhuhao;
        internal TextBox textBox_jiemian;
        internal TextBox textBox_zhujin;
        internal TextBox textBox_jiaojin;
        internal TextBox textBox_B;
        internal TextBox textBox_H;
        internal TextBox textBox_gj1;
        internal TextBox textBox_gj2;
        internal TextBox textBox_gj3;
        internal Label label7;
        internal Label label5;
        internal Label label4;
        internal Label label3;
        internal Label label2;
        internal Label label1;
        internal Button 拾取数据;
        internal TextBox textBox_azsj;
        internal Button 大样比例;
        internal CheckBox checkBox_kz;
        internal CheckBox checkBox_az;
        internal Label label9;
        internal Label label8;
        internal CheckBox checkBox_lqcc;

        /// <summary>
        /// The grid is kept so that the add handler can write into its rows and reach its
        /// PillarForm through FindForm.
        /// </summary>
        public PillarPickData(DataGridView dgv)
        {
            InitializeComponent();
            this.dgv = dgv;
        }
        private void PillarPickData_Load(object sender, EventArgs e)
        {
            // Places the window against the right edge of the primary monitor, at the top. For
            // example, a 1920-wide screen and a 305-wide form put its left edge at x = 1615.
            int x_p_dn = SystemInformation.PrimaryMonitorSize.Width;
            this.Location = new System.Drawing.Point(x_p_dn - this.Width, 0);

            checkBox_kz.Checked = p_setup.pick_kz;
            checkBox_az.Checked = p_setup.pick_az;
            checkBox_lqcc.Checked = p_setup.pick_lqcc;
            checkBox_dybh.Checked = p_setup.pick_dybh;
            checkBox_drszz.Checked = p_setup.pick_drszz;
            textBox_dybl.Text = p_setup.pick_dybl;
        }
        private void PillarPickData_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves the checkbox and scale choices into the shared p_setup, so the next instance
            // opens with them.
            p_setup.pick_kz = checkBox_kz.Checked;
            p_setup.pick_az = checkBox_az.Checked;
            p_setup.pick_lqcc = checkBox_lqcc.Checked;
            p_setup.pick_dybh = checkBox_dybh.Checked;
            p_setup.pick_drszz = checkBox_drszz.Checked;
            p_setup.pick_dybl = textBox_dybl.Text;

            cad.SetWindow(1);
        }
        private void DeleteData()
        {
            textBox_zhuhao.Text = "";
            textBox_jiemian.Text = "";
            textBox_zhujin.Text = "";
            textBox_jiaojin.Text = "";
            textBox_B.Text = "";
            textBox_H.Text = "";
            textBox_gjlx.Text = "";
            textBox_gj1.Text = "";
            textBox_gj2.Text = "";
            textBox_gj3.Text = "";
            textBox_azsj.Text = "";
        }
        private void 大样比例_Click(object sender, EventArgs e)
        {
            // Each CAD action first connects with g_setup and does nothing if the connection
            // fails.
            if (!cad.ConnectCAD(g_setup))
                return;
            textBox_dybl.Text = cad.GetScale().ToString();
        }
        /// <summary>
        /// Merges one embedded-bar entry into the comma list. The trailing digits are the
        /// count, and the rest is the name. An entry whose name is already listed has its counts
        /// added, e.g. "X200a2" plus "X200a3" becomes "组筋X200a5". A list shorter than 5 characters
        /// counts as empty and is replaced.
        /// </summary>
        private void DataToTectBox(string shuju)
        {
            // Any list of up to 4 characters is overwritten rather than merged, so leftover short
            // text never becomes part of the list.
            if (textBox_azsj.Text.Length < 5)
                textBox_azsj.Text = shuju;
            else
            {
                string zujian_name = shuju.Substring(0, shuju.Length - TrailingDigits(shuju));
                string[] zugao = textBox_azsj.Text.Split(',');
                bool isAdd = false;
                for (int i = 0; i < zugao.Length; i++)
                {
                    string name = zugao[i].Substring(0, zugao[i].Length - TrailingDigits(zugao[i]));
                    // Prefixes written by earlier merges are removed before comparing, so an entry
                    // that has already been merged still matches new picks of the same name.
                    name = name.Replace("组筋", "");
                    if (zujian_name.Equals(name))
                    {
                        int nNumAdd = int.Parse(shuju.Substring(shuju.Length - TrailingDigits(shuju)));
                        int nNumExists = int.Parse(zugao[i].Substring(zugao[i].Length - TrailingDigits(zugao[i])));
                        zugao[i] = "组筋" + zujian_name + (nNumAdd + nNumExists);
                        isAdd = true;
                        break;
                    }
                }
                if (isAdd)
                {
                    textBox_azsj.Text = string.Join(",", zugao);
                }
                else if (!isAdd)
                    textBox_azsj.Text += "," + shuju;
            }
        }
        /// <summary>
        /// Counts the digits at the end of s. For example, "X200a12" gives 2, and a string with no
        /// trailing digit gives 0.
        /// </summary>
        private static int TrailingDigits(string s)
        {
            int n = 0;
            while (n < s.Length && char.IsDigit(s[s.Length - 1 - n]))
                n++;
            return n;
        }
        private void 拾取数据_Click(object sender, EventArgs e)
        {
            if (!cad.ConnectCAD(g_setup))
                return;
            // The lime background marks the window as busy while CAD picking runs, and the last
            // line of this handler restores it.
            BackColor = Color.Lime;
            string sKZMC = "";
            if (checkBox_kz.Checked)
                sKZMC = "KZ|LZ|DZ|QZ";
            string sZhuHao = "";
            string sJieMian = "";
            string nJiaoJin = "";
            string sZhuJinB = "";
            string sHengXiang = "";
            string sGuJin1 = "";
            string sGuJin2 = "";
            string sGuJin3 = "";
            sCount = "";
            float scale = met.TextToNum(textBox_dybl.Text);
            // A scale that is blank, zero or negative falls back to 1, so sizes picked later are
            // never multiplied by zero.
            if (scale <= 0)
                scale = 1;
            cad.PickPillarData(sKZMC, ref sZhuHao, ref sJieMian, ref nJiaoJin, ref sZhuJinB, ref sHengXiang, ref sGuJin1, ref sGuJin2, ref sGuJin3, ref sCount, g_setup.sqhwzys);

            textBox_zhuhao.Text = sZhuHao;

            if (checkBox_kz.Checked)
            {
                textBox_jiemian.Text = sJieMian;
                // A '+' after the third character separates the corner bars from the side bars.
                // The corner part is kept and the side count is split evenly over four sides. For
                // example, a side count of 8 gives "2" and 6 gives "1.5", each followed by mc and
                // dm. B and H are only filled if the pick left them empty.
                if (nJiaoJin.IndexOf('+') > 2)
                {
                    string[] jj_arr = nJiaoJin.Split('+');
                    nJiaoJin = jj_arr[0];
                    int num = 0;
                    string mc = "";
                    float dm = 0;
                    met.gs_jb_zj(jj_arr[1], ref num, ref mc, ref dm);
                    if (sZhuJinB == "")
                        sZhuJinB = (num / 4F) + mc + dm;
                    if (sHengXiang == "")
                        sHengXiang = (num / 4F) + mc + dm;
                }
                else if (met.gjgs(nJiaoJin) > 4)
                {
                    int num = 0;
                    string mc = "";
                    float dm = 0;
                    met.gs_jb_zj(nJiaoJin, ref num, ref mc, ref dm);
                    nJiaoJin = 4 + mc + dm;
                    num -= 4;
                    if (sZhuJinB == "")
                        sZhuJinB = (num / 4F) + mc + dm;
                    if (sHengXiang == "")
                        sHengXiang = (num / 4F) + mc + dm;
                }
                else if (met.gjgs(sZhuJinB) > 3 && sHengXiang == "")
                {
                    int num = 0;
                    string mc = "";
                    float dm = 0;
                    met.gs_jb_zj(sZhuJinB, ref num, ref mc, ref dm);
                    sZhuJinB = (num / 4F) + mc + dm;
                    sHengXiang = (num / 4F) + mc + dm;
                }
                textBox_jiaojin.Text = nJiaoJin;
                textBox_B.Text = sZhuJinB;
                textBox_H.Text = sHengXiang;
                // With no stirrup type picked, a type is built from the bar counts plus 2 on each
                // axis. For example, counts of 2 and 3 give "4X5".
                if (sGuJin1 == "")
                    textBox_gjlx.Text = (met.gjgs(sZhuJinB) + 2) + "X" + (met.gjgs(sHengXiang) + 2);
                else
                    textBox_gjlx.Text = sGuJin1;
            }
            else if (checkBox_az.Checked)
            {
                textBox_zhujin.Text = nJiaoJin + (sZhuJinB != "" ? "+" + sZhuJinB : "") + (sHengXiang != "" ? "+" + sHengXiang : "");
            }
            textBox_gj1.Text = sGuJin1;
            textBox_gj2.Text = sGuJin2;
            textBox_gj3.Text = sGuJin3;

            // With both options checked, the boxes above hold the frame-column bars, so the
            // combined main-bar text is read again in a separate CAD pick.
            if (checkBox_kz.Checked && checkBox_az.Checked)
            {
                nJiaoJin = "";
                sZhuJinB = "";
                sHengXiang = "";
                cad.PickPillarData(ref nJiaoJin, ref sZhuJinB, ref sHengXiang, g_setup.sqhwzys);
                textBox_zhujin.Text = nJiaoJin + (sZhuJinB != "" ? "+" + sZhuJinB : "") + (sHengXiang != "" ? "+" + sHengXiang : "");
            }

            if (checkBox_az.Checked)
            {
                textBox_azsj.Text = "";
                // Allows at most 20 picks. Entering 0 stops the loop early.
                for (int ii = 0; ii < 20; ii++)
                {
                    int iResult = cad.PromptInputNumber("请选择数字进行拾取(0为取消拾取)", 11);
                    if (iResult == 0)
                        break;
                    int b_sl = 1;
                    // A two-digit entry gives both the pick type and the count. For example, 23
                    // means type 2 with count 3. A single digit keeps the count at 1.
                    if (iResult > 10)
                    {
                        b_sl = iResult % 10;
                        iResult = iResult / 10;
                    }
                    if (iResult == 1)
                    {
                        nJiaoJin = "";
                        string sDepth = "";
                        cad.PickEmbeddedColumnSize_wg(ref sDepth, ref nJiaoJin, checkBox_lqcc.Checked, scale);
                        DataToTectBox(sDepth + nJiaoJin + "a" + b_sl);
                    }
                    else if (iResult == 2 || iResult == 4)
                    {
                        int i_ngk = 0;
                        int b_gs = 0;
                        nJiaoJin = "";
                        cad.PickEmbeddedColumnSize_ng(ref nJiaoJin, ref i_ngk, ref b_gs, ref b_sl, iResult, checkBox_lqcc.Checked, scale);
                        // The picked width is multiplied by the scale, adjusted by p_setup.ngkdtz,
                        // passed through CeilModulus with p_setup.ngqzms, and then increased by
                        // twice p_setup.azbhc.
                        i_ngk = met.CeilModulus(i_ngk * scale + p_setup.ngkdtz, p_setup.ngqzms) + p_setup.azbhc * 2;
                        // Types 2 and 4 produce the same entry except for the letter before the
                        // count: "b" for type 4 and "B" for type 2.
                        if (iResult == 4)
                            DataToTectBox(nJiaoJin + b_gs + "a" + i_ngk + "b" + b_sl);
                        else
                            DataToTectBox(nJiaoJin + b_gs + "a" + i_ngk + "B" + b_sl);
                    }
                    else if (iResult == 3)
                    {
                        nJiaoJin = "";
                        int s_lgk = 0;
                        // For this type the count is reset, and the CAD call fills it in through
                        // ref.
                        b_sl = 0;
                        cad.PickEmbeddedColumnSize_lg(ref nJiaoJin, ref s_lgk, ref b_sl, g_setup.sqhwzys, checkBox_lqcc.Checked, scale);
                        DataToTectBox(nJiaoJin + s_lgk + "a" + b_sl);
                    }
                }
            }
            BackColor = SystemColors.Control;
        }
        private void 加入柱表_Click(object sender, EventArgs e)
        {
            // Nothing is written without a column number.
            if (string.IsNullOrEmpty(textBox_zhuhao.Text))
                return;
            int i = 0;
            // Without matching by number, a new row is added and the loop starts at RowCount - 2.
            // Because the loop stops before the grid's last row, only that new row is written.
            if (!checkBox_dybh.Checked)
            {
                dgv.Rows.Add();
                i = dgv.RowCount - 2;
            }
            bool add = false;
            for (; i < dgv.RowCount - 1; i++)
            {
                string val = $"{dgv["柱编号", i].Value}";
                // When matching by number, any prefix ending at '#' is removed first. For example,
                // "1#KZ1" is compared as "KZ1". A '#' at index 0 is left in place.
                if (checkBox_dybh.Checked && val.IndexOf('#') > 0)
                {
                    int index = val.IndexOf('#');
                    val = val.Substring(index + 1);
                }
                // In matching mode, only rows whose 截面 cell is empty are filled. Every such row
                // with the same number is written, and each write triggers a save.
                if (!checkBox_dybh.Checked || (val.Equals(textBox_zhuhao.Text) && string.IsNullOrEmpty($"{dgv["截面", i].Value}")))
                {
                    if (!checkBox_dybh.Checked)
                    {
                        dgv["柱编号", i].Value = textBox_zhuhao.Text;
                        // IsNumeric turns the picked count into a number, and any result below 1
                        // is stored as 1.
                        dgv["数量", i].Value = Math.Max(met.IsNumeric(sCount), 1);
                    }
                    dgv["截面", i].Value = textBox_jiemian.Text;
                    dgv["矮柱筋", i].Value = textBox_zhujin.Text;
                    dgv["上接配筋", i].Value = textBox_jiaojin.Text;
                    dgv["长度配筋", i].Value = textBox_B.Text;
                    dgv["宽度配筋", i].Value = textBox_H.Text;
                    dgv["封闭箍筋类型", i].Value = textBox_gjlx.Text;
                    dgv["普通箍筋", i].Value = textBox_gj1.Text;
                    dgv["加密区", i].Value = textBox_gj2.Text;
                    dgv["四肢箍", i].Value = textBox_gj3.Text;
                    dgv["插筋根数", i].Value = p_setup.mgcs;
                    dgv[dgv.ColumnCount - 1, i].Value = "显示";
                    // The embedded-bar list is copied only if it is longer than 4 characters,
                    // which is the same limit DataToTectBox uses.
                    if (textBox_azsj.Text.Length > 4)
                        dgv["矮柱箍", i].Value = textBox_azsj.Text.Replace("组筋", "");

                    // When this option is checked, the row also receives fixed layout values from
                    // p_setup.
                    if (checkBox_drszz.Checked)
                    {
                        dgv["位置", i].Value = p_setup.wz;
                        dgv["柱高", i].Value = p_setup.cg;
                        dgv["留根", i].Value = p_setup.lianggao;
                        dgv["梁柱箍筋", i].Value = p_setup.gdg;
                        dgv["插筋弯折", i].Value = p_setup.cjmw;
                        dgv["节点内插入深度", i].Value = p_setup.jcncd;
                        dgv["箍筋端距1", i].Value = p_setup.jd1;
                        dgv["箍筋端距2", i].Value = p_setup.jd2;
                        dgv["低码墙", i].Value = p_setup.dmw;
                    }
                    add = true;
                    PillarForm form = (PillarForm)dgv.FindForm();
                    form.p_setup = p_setup;
                    form.tButton_save_Click(null, null);
                }
            }
            if (!add)
            {
                MessageBox.Show("未找到目标柱表行，数据不匹配", "柱表数据添加提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
                cad.SetWindow(1);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the controls and their layout, and connects the two buttons, Load and FormClosing
        /// to their handlers. StartPosition is Manual so that the Load handler can place the window
        /// itself.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBox_drszz = new CheckBox();
            this.checkBox_dybh = new CheckBox();
            this.加入柱表 = new Button();
            this.GroupBox1 = new GroupBox();
            this.textBox_dybl = new TextBox();
            this.label9 = new Label();
            this.大样比例 = new Button();
            this.label8 = new Label();
            this.textBox_azsj = new TextBox();
            this.label10 = new Label();
            this.textBox_gjlx = new TextBox();
            this.label6 = new Label();
            this.textBox_zhuhao = new TextBox();
            this.textBox_jiemian = new TextBox();
            this.textBox_zhujin = new TextBox();
            this.textBox_jiaojin = new TextBox();
            this.textBox_B = new TextBox();
            this.textBox_H = new TextBox();
            this.textBox_gj1 = new TextBox();
            this.textBox_gj2 = new TextBox();
            this.textBox_gj3 = new TextBox();
            this.label7 = new Label();
            this.label5 = new Label();
            this.label4 = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.拾取数据 = new Button();
            this.checkBox_kz = new CheckBox();
            this.checkBox_az = new CheckBox();
            this.checkBox_lqcc = new CheckBox();
            this.GroupBox1.SuspendLayout();
            this.SuspendLayout();
            // checkBox_drszz
            this.checkBox_drszz.AutoSize = true;
            this.checkBox_drszz.Location = new Point(231, 278);
            this.checkBox_drszz.Name = "checkBox_drszz";
            this.checkBox_drszz.Size = new Size(60, 28);
            this.checkBox_drszz.TabIndex = 45;
            this.checkBox_drszz.Text = "";
            this.checkBox_drszz.UseVisualStyleBackColor = true;
            // checkBox_dybh
            this.checkBox_dybh.AutoSize = true;
            this.checkBox_dybh.Location = new Point(180, 278);
            this.checkBox_dybh.Name = "checkBox_dybh";
            this.checkBox_dybh.Size = new Size(48, 28);
            this.checkBox_dybh.TabIndex = 44;
            this.checkBox_dybh.Text = "";
            this.checkBox_dybh.UseVisualStyleBackColor = true;
            // 加入柱表
            this.加入柱表.ForeColor = Color.Blue;
            this.加入柱表.Location = new Point(148, 310);
            this.加入柱表.Name = "加入柱表";
            this.加入柱表.Size = new Size(85, 26);
            this.加入柱表.TabIndex = 42;
            this.加入柱表.Text = "加入柱表";
            this.加入柱表.UseVisualStyleBackColor = true;
            this.加入柱表.Click += new EventHandler(this.加入柱表_Click);
            // GroupBox1
            this.GroupBox1.Controls.Add(this.textBox_dybl);
            this.GroupBox1.Controls.Add(this.label9);
            this.GroupBox1.Controls.Add(this.大样比例);
            this.GroupBox1.Controls.Add(this.label8);
            this.GroupBox1.Controls.Add(this.textBox_azsj);
            this.GroupBox1.Controls.Add(this.label10);
            this.GroupBox1.Controls.Add(this.textBox_gjlx);
            this.GroupBox1.Controls.Add(this.label6);
            this.GroupBox1.Controls.Add(this.textBox_zhuhao);
            this.GroupBox1.Controls.Add(this.textBox_jiemian);
            this.GroupBox1.Controls.Add(this.textBox_zhujin);
            this.GroupBox1.Controls.Add(this.textBox_jiaojin);
            this.GroupBox1.Controls.Add(this.textBox_B);
            this.GroupBox1.Controls.Add(this.textBox_H);
            this.GroupBox1.Controls.Add(this.textBox_gj1);
            this.GroupBox1.Controls.Add(this.textBox_gj2);
            this.GroupBox1.Controls.Add(this.textBox_gj3);
            this.GroupBox1.Controls.Add(this.label7);
            this.GroupBox1.Controls.Add(this.label5);
            this.GroupBox1.Controls.Add(this.label4);
            this.GroupBox1.Controls.Add(this.label3);
            this.GroupBox1.Controls.Add(this.label2);
            this.GroupBox1.Controls.Add(this.label1);
            this.GroupBox1.Location = new Point(12, 12);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new Size(279, 261);
            this.GroupBox1.TabIndex = 43;
            this.GroupBox1.TabStop = false;
            // textBox_dybl
            this.textBox_dybl.Location = new Point(231, 230);
            this.textBox_dybl.Name = "textBox_dybl";
            this.textBox_dybl.Size = new Size(35, 21);
            this.textBox_dybl.TabIndex = 36;
            this.textBox_dybl.TextAlign = HorizontalAlignment.Center;
            // label9
            this.label9.AutoSize = true;
            this.label9.Location = new Point(20, 228);
            this.label9.Name = "label9";
            this.label9.Size = new Size(41, 24);
            this.label9.TabIndex = 37;
            this.label9.Text = "";
            // 大样比例
            this.大样比例.ForeColor = Color.Blue;
            this.大样比例.Location = new Point(164, 229);
            this.大样比例.Name = "大样比例";
            this.大样比例.Size = new Size(67, 23);
            this.大样比例.TabIndex = 52;
            this.大样比例.Text = "大样比例";
            this.大样比例.UseVisualStyleBackColor = true;
            this.大样比例.Click += new EventHandler(this.大样比例_Click);
            // label8
            this.label8.AutoSize = true;
            this.label8.Location = new Point(19, 199);
            this.label8.Name = "label8";
            this.label8.Size = new Size(47, 24);
            this.label8.TabIndex = 36;
            this.label8.Text = "";
            // textBox_azsj
            this.textBox_azsj.Location = new Point(176, 69);
            this.textBox_azsj.Multiline = true;
            this.textBox_azsj.Name = "textBox_azsj";
            this.textBox_azsj.Size = new Size(85, 155);
            this.textBox_azsj.TabIndex = 7;
            this.textBox_azsj.TextAlign = HorizontalAlignment.Center;
            // label10
            this.label10.AutoSize = true;
            this.label10.Location = new Point(179, 18);
            this.label10.Name = "label10";
            this.label10.Size = new Size(53, 12);
            this.label10.TabIndex = 35;
            this.label10.Text = "";
            // textBox_gjlx
            this.textBox_gjlx.CharacterCasing = CharacterCasing.Upper;
            this.textBox_gjlx.Font = new Font(SystemFonts.DefaultFont.FontFamily, 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.textBox_gjlx.Location = new Point(75, 149);
            this.textBox_gjlx.Name = "textBox_gjlx";
            this.textBox_gjlx.Size = new Size(85, 21);
            this.textBox_gjlx.TabIndex = 34;
            this.textBox_gjlx.TextAlign = HorizontalAlignment.Center;
            // label6
            this.label6.AutoSize = true;
            this.label6.Location = new Point(15, 153);
            this.label6.Name = "label6";
            this.label6.Size = new Size(53, 12);
            this.label6.TabIndex = 33;
            this.label6.Text = "";
            // textBox_zhuhao
            this.textBox_zhuhao.Location = new Point(75, 15);
            this.textBox_zhuhao.Name = "textBox_zhuhao";
            this.textBox_zhuhao.Size = new Size(85, 21);
            this.textBox_zhuhao.TabIndex = 0;
            this.textBox_zhuhao.TextAlign = HorizontalAlignment.Center;
            // textBox_jiemian
            this.textBox_jiemian.Location = new Point(75, 42);
            this.textBox_jiemian.Name = "textBox_jiemian";
            this.textBox_jiemian.Size = new Size(85, 21);
            this.textBox_jiemian.TabIndex = 3;
            this.textBox_jiemian.TextAlign = HorizontalAlignment.Center;
            // textBox_zhujin
            this.textBox_zhujin.CharacterCasing = CharacterCasing.Upper;
            this.textBox_zhujin.Font = new Font(SystemFonts.DefaultFont.FontFamily, 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.textBox_zhujin.Location = new Point(176, 42);
            this.textBox_zhujin.Name = "textBox_zhujin";
            this.textBox_zhujin.Size = new Size(85, 21);
            this.textBox_zhujin.TabIndex = 4;
            this.textBox_zhujin.TextAlign = HorizontalAlignment.Center;
            // textBox_jiaojin
            this.textBox_jiaojin.CharacterCasing = CharacterCasing.Upper;
            this.textBox_jiaojin.Font = new Font(SystemFonts.DefaultFont.FontFamily, 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.textBox_jiaojin.Location = new Point(75, 69);
            this.textBox_jiaojin.Name = "textBox_jiaojin";
            this.textBox_jiaojin.Size = new Size(85, 21);
            this.textBox_jiaojin.TabIndex = 5;
            this.textBox_jiaojin.TextAlign = HorizontalAlignment.Center;
            // textBox_B
            this.textBox_B.CharacterCasing = CharacterCasing.Upper;
            this.textBox_B.Font = new Font(SystemFonts.DefaultFont.FontFamily, 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.textBox_B.Location = new Point(75, 96);
            this.textBox_B.Name = "textBox_B";
            this.textBox_B.Size = new Size(85, 21);
            this.textBox_B.TabIndex = 6;
            this.textBox_B.TextAlign = HorizontalAlignment.Center;
            // textBox_H
            this.textBox_H.CharacterCasing = CharacterCasing.Upper;
            this.textBox_H.Font = new Font(SystemFonts.DefaultFont.FontFamily, 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.textBox_H.Location = new Point(75, 123);
            this.textBox_H.Name = "textBox_H";
            this.textBox_H.Size = new Size(85, 21);
            this.textBox_H.TabIndex = 7;
            this.textBox_H.TextAlign = HorizontalAlignment.Center;
            // textBox_gj1
            this.textBox_gj1.CharacterCasing = CharacterCasing.Upper;
            this.textBox_gj1.Font = new Font(SystemFonts.DefaultFont.FontFamily, 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.textBox_gj1.Location = new Point(75, 176);
            this.textBox_gj1.Name = "textBox_gj1";
            this.textBox_gj1.Size = new Size(85, 21);
            this.textBox_gj1.TabIndex = 9;
            this.textBox_gj1.TextAlign = HorizontalAlignment.Center;
            // textBox_gj2
            this.textBox_gj2.CharacterCasing = CharacterCasing.Upper;
            this.textBox_gj2.Font = new Font(SystemFonts.DefaultFont.FontFamily, 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.textBox_gj2.Location = new Point(75, 203);
            this.textBox_gj2.Name = "textBox_gj2";
            this.textBox_gj2.Size = new Size(85, 21);
            this.textBox_gj2.TabIndex = 10;
            this.textBox_gj2.TextAlign = HorizontalAlignment.Center;
            // textBox_gj3
            this.textBox_gj3.CharacterCasing = CharacterCasing.Upper;
            this.textBox_gj3.Font = new Font(SystemFonts.DefaultFont.FontFamily, 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.textBox_gj3.Location = new Point(75, 230);
            this.textBox_gj3.Name = "textBox_gj3";
            this.textBox_gj3.Size = new Size(85, 21);
            this.textBox_gj3.TabIndex = 11;
            this.textBox_gj3.TextAlign = HorizontalAlignment.Center;
            // label7
            this.label7.AutoSize = true;
            this.label7.Location = new Point(20, 172);
            this.label7.Name = "label7";
            this.label7.Size = new Size(47, 24);
            this.label7.TabIndex = 12;
            this.label7.Text = "";
            // label5
            this.label5.AutoSize = true;
            this.label5.Location = new Point(16, 126);
            this.label5.Name = "label5";
            this.label5.Size = new Size(47, 12);
            this.label5.TabIndex = 10;
            this.label5.Text = "";
            // label4
            this.label4.AutoSize = true;
            this.label4.Location = new Point(16, 99);
            this.label4.Name = "label4";
            this.label4.Size = new Size(47, 12);
            this.label4.TabIndex = 9;
            this.label4.Text = "";
            // label3
            this.label3.AutoSize = true;
            this.label3.Location = new Point(20, 72);
            this.label3.Name = "label3";
            this.label3.Size = new Size(41, 12);
            this.label3.TabIndex = 8;
            this.label3.Text = "";
            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new Point(20, 45);
            this.label2.Name = "label2";
            this.label2.Size = new Size(41, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "";
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 18);
            this.label1.Name = "label1";
            this.label1.Size = new Size(41, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "";
            // 拾取数据
            this.拾取数据.ForeColor = Color.Blue;
            this.拾取数据.Location = new Point(57, 310);
            this.拾取数据.Name = "拾取数据";
            this.拾取数据.Size = new Size(85, 26);
            this.拾取数据.TabIndex = 41;
            this.拾取数据.Text = "拾取数据";
            this.拾取数据.UseVisualStyleBackColor = true;
            this.拾取数据.Click += new EventHandler(this.拾取数据_Click);
            // checkBox_kz
            this.checkBox_kz.AutoSize = true;
            this.checkBox_kz.Location = new Point(15, 284);
            this.checkBox_kz.Name = "checkBox_kz";
            this.checkBox_kz.Size = new Size(60, 16);
            this.checkBox_kz.TabIndex = 50;
            this.checkBox_kz.Text = "";
            this.checkBox_kz.UseVisualStyleBackColor = true;
            // checkBox_az
            this.checkBox_az.AutoSize = true;
            this.checkBox_az.Location = new Point(78, 284);
            this.checkBox_az.Name = "checkBox_az";
            this.checkBox_az.Size = new Size(48, 16);
            this.checkBox_az.TabIndex = 51;
            this.checkBox_az.Text = "";
            this.checkBox_az.UseVisualStyleBackColor = true;
            // checkBox_lqcc
            this.checkBox_lqcc.AutoSize = true;
            this.checkBox_lqcc.Location = new Point(129, 278);
            this.checkBox_lqcc.Name = "checkBox_lqcc";
            this.checkBox_lqcc.Size = new Size(48, 28);
            this.checkBox_lqcc.TabIndex = 52;
            this.checkBox_lqcc.Text = "";
            this.checkBox_lqcc.UseVisualStyleBackColor = true;
            // PillarPickData
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(305, 348);
            this.Controls.Add(this.checkBox_lqcc);
            this.Controls.Add(this.checkBox_az);
            this.Controls.Add(this.checkBox_kz);
            this.Controls.Add(this.GroupBox1);
            this.Controls.Add(this.拾取数据);
            this.Controls.Add(this.加入柱表);
            this.Controls.Add(this.checkBox_drszz);
            this.Controls.Add(this.checkBox_dybh);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PillarPickData";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "";
            this.TopMost = true;
            this.FormClosing += new FormClosingEventHandler(this.PillarPickData_FormClosing);
            this.Load += new EventHandler(this.PillarPickData_Load);
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
