/*
 * Handles the settings form's table buttons and extension-length buttons. Each pai button opens an
 * input box prefilled with the stored value and writes the edited text straight into the matching
 * setting field through ref. The open/save pairs move a table text box's contents to and from a
 * text file, and the sample buttons fill a table with example rows. The LL extract button puts
 * each line's beam name in front of it and passes the text through LSettingFunc.updateLL.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Code;
using static Code.LiangGC;

namespace Beam
{
    public partial class FormSZ
    {
        ToolTip toTip = new ToolTip();
        /// <summary>
        /// 原材表格右键所在的行、列
        /// </summary>
        int curRow, curCol;

        /// <summary>
        /// 隐藏的参数文字（编号）。文字表不在此处，返回编号本身。
        /// </summary>
        string getCanshu(int id)
        {
            return id.ToString();
        }

        /// <summary>
        /// 伸出长度：编辑第 pai 排的公式或表格（以 ? 开头的各行用 ; 分隔），写回设置与文本框
        /// </summary>
        void comPai(int pai, ref string sz, TextBoxBase box)
        {
            string s = Microsoft.VisualBasic.Interaction.InputBox("第" + pai + "排伸出长度（公式，或以 ? 开头的表格）", Text, sz);
            // A blank input, which includes Cancel because InputBox returns an empty string then,
            // leaves both the setting and the box unchanged.
            if (s.Trim() == "") return;
            sz = s.Trim();
            // A value starting with ? is a table, not a formula. The box is disabled and shows 表格,
            // while the setting keeps the full table text.
            box.Enabled = !sz.StartsWith("?");
            box.Text = box.Enabled ? sz : "表格";
        }

        private void btn_jcl_pai1_Click(object sender, EventArgs e) { comPai(1, ref setting.yanshenLen_jcl_1, ys_jcl_pai1); }
        private void btn_jcl_pai2_Click(object sender, EventArgs e) { comPai(2, ref setting.yanshenLen_jcl_2, ys_jcl_pai2); }
        private void btn_jcl_pai3_Click(object sender, EventArgs e) { comPai(3, ref setting.yanshenLen_jcl_n, ys_jcl_pain); }

        private void btn_resetsetting_Click(object sender, EventArgs e)
        {
            // Only OK resets; a fresh LSetting, with its default values, is loaded through
            // ReadSetting.
            if (MessageBox.Show("恢复全部默认设置？", "重置", MessageBoxButtons.OKCancel) == DialogResult.OK)
                ReadSetting(new LSetting());
        }

        /// <summary>
        /// 从文本文件导入表格
        /// </summary>
        void tableOpen(TextBox box)
        {
            file_opendia.Filter = "文本文件|*.txt|所有文件|*.*";
            // The whole file replaces the box text; cancelling the dialog leaves the text as it
            // is.
            if (file_opendia.ShowDialog() == DialogResult.OK)
                box.Text = File.ReadAllText(file_opendia.FileName);
        }

        /// <summary>
        /// 表格保存为文本文件
        /// </summary>
        void tableSave(TextBox box)
        {
            SaveFileDialog sf = new SaveFileDialog();
            sf.Filter = "文本文件|*.txt";
            // A new dialog is made on each save; File.WriteAllText overwrites an existing file
            // with the whole box text.
            if (sf.ShowDialog() == DialogResult.OK)
                File.WriteAllText(sf.FileName, box.Text);
        }

        private void button_yaojin_open_Click(object sender, EventArgs e) { tableOpen(textBox_yaojin_table); }
        private void button_yaojin_save_Click(object sender, EventArgs e) { tableSave(textBox_yaojin_table); }
        private void button_gujin_open_Click(object sender, EventArgs e) { tableOpen(textBox_gujin_table); }
        private void button_gujin_save_Click(object sender, EventArgs e) { tableSave(textBox_gujin_table); }
        private void button_LL_daoru_Click(object sender, EventArgs e) { tableOpen(textBox_LL_table); }
        private void button_LL_save_Click(object sender, EventArgs e) { tableSave(textBox_LL_table); }

        private void button_yaojin_shili_Click(object sender, EventArgs e)
        {
            textBox_yaojin_table.Text = "(@IF(banhou>=450) ?(1) : (0)) G4C12\r\n(@IF(banhou>=700) ?(1) : (0)) G6C12";
        }

        private void button_gujin_shili_Click(object sender, EventArgs e)
        {
            textBox_gujin_table.Text = "KL C8@100/200(2)\r\n(@IF(w>=350) ?(1) : (0)) C10@100/200(4)";
        }

        private void button_LL_shili_Click(object sender, EventArgs e)
        {
            textBox_LL_table.Text = "KL1 KL1(2) 300x600 C8@100/200(2) 2C25;2C25\r\nL1 L1(1) 250x500 C8@200(2) 2C20;3C22";
        }

        /// <summary>
        /// 每行标注前加上其梁名作为简称
        /// </summary>
        private void button_LL_shiqu_Click(object sender, EventArgs e)
        {
            string s = "";
            foreach (string line in textBox_LL_table.Lines)
            {
                // Captures the leading letters and digits just before "(": "KL1(2) 300x600 …"
                // becomes "KL1 KL1(2) 300x600 …". A line that already has the prefix, such as "KL1
                // KL1(2) …", does not match because a space follows KL1, so running this twice
                // adds no second prefix.
                Match m = Regex.Match(line.Trim(), @"^([A-Za-z]+\d+)\(");
                // Lines that do not match, blank ones included, are kept trimmed, and every line,
                // the last one too, ends with CRLF.
                s += (m.Success ? m.Groups[1].Value + " " : "") + line.Trim() + "\r\n";
            }
            textBox_LL_table.Text = LSettingFunc.updateLL(s);
        }
    }
}
