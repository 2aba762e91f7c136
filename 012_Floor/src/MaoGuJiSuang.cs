/*
 * Computes anchorage multipliers for four steel grades when both choices have been made. The
 * concrete index selects a row of lab, the seismic index selects a factor from xs, and each of the
 * four entries is multiplied and rounded. For 非抗震 C25 the text is "34,33,40,48".
 */
using System;
using System.Windows.Forms;

namespace Floor
{
    /// <summary>
    /// 锚固长度计算：按抗震等级和砼强度得出1、2、3、4级钢的锚固长度倍数（如三级C35为"29,28,34,41"）
    /// （Floor、Pillar 的 PropertyEditor 共用）
    /// </summary>
    public class MaoGuJiSuang : Form
    {
        /// <summary>
        /// The only output. It is overwritten on every selection change, so typed text stays until
        /// a combo box changes.
        /// </summary>
        public TextBox textBox_mgcs;
        private ComboBox comboBox_kzdj;
        private ComboBox comboBox_tqd;

        // 基本锚固长度 lab（d 的倍数），行 C25..C60，列 HPB300、HRB335、HRB400、HRB500
        private static readonly int[,] lab = { { 34, 33, 40, 48 }, { 30, 29, 35, 43 }, { 28, 27, 32, 39 }, { 25, 25, 29, 36 },
            { 24, 23, 28, 34 }, { 23, 22, 27, 32 }, { 22, 21, 26, 31 }, { 21, 21, 25, 30 } };
        // 抗震锚固修正系数：一级、二级、三级、四级、非抗震
        private static readonly float[] xs = { 1.15f, 1.15f, 1.05f, 1f, 1f };

        public MaoGuJiSuang()
        {
            comboBox_kzdj = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new System.Drawing.Point(12, 12) };
            // Item order must match xs, and 四级 and 非抗震 share factor 1, so they give the base row
            // unchanged.
            comboBox_kzdj.Items.AddRange(new object[] { "一级抗震", "二级抗震", "三级抗震", "四级抗震", "非抗震" });
            comboBox_tqd = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new System.Drawing.Point(12, 40) };
            comboBox_tqd.Items.AddRange(new object[] { "C25", "C30", "C35", "C40", "C45", "C50", "C55", "C60" });
            textBox_mgcs = new TextBox { Location = new System.Drawing.Point(12, 68), Width = 120 };
            comboBox_kzdj.SelectedIndexChanged += new EventHandler(JiSuan);
            comboBox_tqd.SelectedIndexChanged += new EventHandler(JiSuan);
            Controls.AddRange(new Control[] { comboBox_kzdj, comboBox_tqd, textBox_mgcs });
            ClientSize = new System.Drawing.Size(150, 100);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "锚固长度计算";
        }

        private void JiSuan(object sender, EventArgs e)
        {
            // No output until both lists have a selection.
            if (comboBox_kzdj.SelectedIndex < 0 || comboBox_tqd.SelectedIndex < 0) return;
            string[] mg = new string[4];
            for (int i = 0; i < 4; i++)
                mg[i] = Math.Round(lab[comboBox_tqd.SelectedIndex, i] * xs[comboBox_kzdj.SelectedIndex]).ToString();
            textBox_mgcs.Text = string.Join(",", mg);
        }
    }
}
