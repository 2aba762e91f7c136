/*
 * Copies every control of the settings dialog into the shared `setting` object and writes it as
 * XML to FormLiang.path_sz, and runs the raw-material grid dgv_yuancai: rows are loaded from
 * ';'-joined strings, edits are checked per column, and a right-click menu inserts, deletes or
 * fills rows. Savesetting and Initial_Dgv_yuancai use the same six-field row format, so saved rows
 * can be loaded again. Two pairs of handlers share fields and must run in order: CellMouseDown
 * sets curRow and curCol before contextMenuStrip1_ItemClicked reads them, and CellBeginEdit stores
 * oldData before CellEndEdit can put it back. The rest owner-draws two combo boxes and handles
 * small button and slider events.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using static Code.LiangGC;
using Code;

namespace Beam
{
    public partial class FormSZ : System.Windows.Forms.Form //设置窗口
    {



        /// <summary>
        /// 保存退出
        /// </summary>
        void Savesetting()
        {
            #region 正筋筛选
            // Each comma-separated piece that does not parse becomes 0, because int.TryParse
            // writes 0 on failure: "12,,x" gives {12,0,0}, and an empty box gives {0}.
            string[] b = textBox_lae_zq.Text.Split(',');
            int[] a = new int[b.Length];
            for (int i = 0; i < b.Length; i++)
                int.TryParse(b[i], out a[i]);
            #endregion

            #region 非正筋筛选
            // Uses the same rule as the first list: any piece that does not parse is stored as 0.
            string[] b2 = textBox_lae_lb.Text.Split(',');
            int[] a2 = new int[b2.Length];
            for (int i = 0; i < b2.Length; i++)
                int.TryParse(b2[i], out a2[i]);
            #endregion

            #region 赋值设置信息
            setting.lae_zq = a
                ; //钢筋类型默认筛选去掉 mm
            setting.lae_lb = a2
                ; //钢筋类型默认筛选去掉 mm
            setting.lae_kzt1 = label_lae_kzt1.Text;
            setting.lae_kzt2 = label_lae_kzt2.Text;
            setting.lae_qz_fujia = textBox_qzLae_FuJia.Text;
            setting.gujinJiamiLen = textBox_gujinJiamiLen.Text;
            setting.dajieLen = textBox_dajieLen.Text;
            setting.danmianhanLen = textBox_danmianhanLen.Text;
            setting.shuangmianhanLen = textBox_shuangmianhanLen.Text;
            setting.duihanLen = textBox_duihanLen.Text;
            setting.taotongLen = textBox_taotongLen.Text;
            // The numeric fields filled straight by int.TryParse get 0 when the text is not a
            // number, so their old values are lost.
            int.TryParse(textBox_zhujin_zhizuo.Text, out setting.zhujin_zhizuo);
            setting.zhujin_baohuceng1 = textBox_zhujin_baohuceng1.Text;
            setting.zhujin_baohuceng2 = textBox_zhujin_baohuceng2.Text;
            int.TryParse(textBox_tiaoliang_baohuceng.Text, out setting.tiaoliang_baohuceng);
            setting.jialijinLen = textBox_jialijinLen.Text;
            setting.isYaojintongchang = checkBox_isYaojintongchang.Checked;
            setting.isDijintongchang = checkBox_isDijintongchang.Checked;
            setting.isJietouFenqu = checkBox_isJietouFenqu.Checked;
            setting.iszhimaoOver5 = checkBox_iszhimaoOver5.Checked;
            setting.isjclzhimao = checkBox_isjclzhimao.Checked;
            setting.ceshi_NoPai = checkBox_NoPai.Checked;

            //顶筋
            setting.gujin_TopLL = checkBox_GuJin_TLL.Checked;
            setting.top_KL_LL_wangou = textBox_top_KL_LL_wangou.Text;
            setting.top_WKL_wangou = textBox_top_WKL_wangou.Text;
            setting.top_KZL_wangou = textBox_top_KZL_wangou.Text;
            setting.top_tiaoliang_wangou = textBox_top_tiaoliang_wangou.Text;
            setting.top_height_0 = textBox_top_height_0.Text;
            int.TryParse(txtboxH_B.Text, out setting.bottom_height_0);
            int.TryParse(textBox_top_duopai_suojin.Text, out setting.top_duopai_suojin);
            int.TryParse(comboBox_tiaoliang_type.Text, out setting.tiaoliang_type);
            // A disabled box leaves its stored length as it was, and only enabled boxes overwrite
            // it.
            if (textBox_yanshenLen_1.Enabled) setting.yanshenLen_1 = textBox_yanshenLen_1.Text;
            if (textBox_yanshenLen_2.Enabled) setting.yanshenLen_2 = textBox_yanshenLen_2.Text;
            if (textBox_yanshenLen_n.Enabled) setting.yanshenLen_n = textBox_yanshenLen_n.Text;
            setting.isLbianYanshen5 = checkBox_isLbianYanshen5.Checked;


            //底筋
            setting.bottom_KL_LL_wangou = textBox_bottom_KL_LL_wangou.Text;
            setting.bottom_L_JZL_wangou = textBox_bottom_L_JZL_wangou.Text;
            setting.bottom_L_wangou_135 = checkBox_L_wangou_135.Checked;
            int.TryParse(textBox_bottom_duopai_suojin.Text, out setting.bottom_duopai_suojin);

            setting.bottom_L_JZL_maogu = textBox_bottom_L_JZL_maogu.Text;
            setting.bottom_tiaoliang_maogu = textBox_bottom_tiaoliang_maogu.Text;

            // The box text is run through Seltetix.Steel.Extract, and only a non-empty result lets
            // the text be stored. The text stored is the box text itself, not the result;
            // otherwise the previous bottom_peizhi stays.
            string steel = textBox_bottom_peizhi.Text;
            steel = Seltetix.Steel.Extract(5, ref steel, false);
            if (!string.IsNullOrEmpty(steel))
                setting.bottom_peizhi = textBox_bottom_peizhi.Text;
            setting.bottom_shangpingLen = textBox_bottom_shangpingLen.Text;
            setting.bottom_height = textBox_bottom_height.Text;
            // Adding 1 makes the stored type start at 1, and when nothing is selected (-1) it
            // stores 0.
            setting.bottom_jiaodutype = comboBox_jiaodu.SelectedIndex + 1;


            //要筋
            setting.yaojin_wangou = textBox_yaojin_wangou.Text;
            setting.yaojin_G_maogu = textBox_yaojin_G_maogu.Text;
            setting.yaojin_N_maogu = textBox_yaojin_N_maogu.Text;
            setting.yaojin_G_dajie = textBox_yaojin_G_dajie.Text;
            setting.yaojin_N_dajie = textBox_yaojin_N_dajie.Text;
            setting.yaojin_fubanHeight = textBox_yaojin_fubanHeight.Text;
            setting.yaojin_yaojin = textBox_yaojin_yaojin.Text;
            setting.yaojin_banhou = textBox_yaojin_banhou.Text;
            setting.yaojin_LL_600 = checkBox_LL_600.Checked;
            // The text is upper-cased first, so "g5" is also shortened to "G". The replacements
            // run one after another, so a result can match a later pattern: "G57" becomes "G7"
            // after the first step and then "G".
            string str = textBox_yaojin_table.Text.ToUpper();
            str = new System.Text.RegularExpressions.Regex("G5")
                .Replace(str, "G");
            str = new System.Text.RegularExpressions.Regex("G7")
                .Replace(str, "G");
            str = new System.Text.RegularExpressions.Regex("G9")
                .Replace(str, "G");
            str = new System.Text.RegularExpressions.Regex("N5")
                .Replace(str, "N");
            str = new System.Text.RegularExpressions.Regex("N9",
                RegexOptions.IgnoreCase).Replace(str, "N");
            setting.yaojin_table = str;
            //一造
            setting.gujin_width = textBox_gujin_width.Text;
            setting.gujin_height = textBox_gujin_height.Text;
            setting.gujin_danzhi_len = textBox_gujin_danzhi_len.Text;
            setting.gujin_lagou_len = textBox_gujin_lagou_len.Text;

            setting.lagou_zhijing = textBox_lagou_zhijing.Text;
            // Empty or non-numeric text keeps the previous value.
            int zjbj;
            if (int.TryParse(textBox_gujinzj_zjbj.Text, out zjbj))
                setting.gujinzj_zjbj = zjbj;
            setting.neiguJunfen = comboBox_gujin_neigujunfen.SelectedIndex + 1;
            // An empty box is filled with the default list, which is also shown back in the
            // dialog.
            if (textBox_neigu_quzheng.Text.Trim().Length == 0)
                textBox_neigu_quzheng.Text = "120,150,180,200,220,250,280,300,350,400,450,500";
            string[] list1 = textBox_neigu_quzheng.Text.Split(new char[] { ',' });
            List<int> data = new List<int>();

            // After trimming, only pieces made entirely of digits are kept, and they are then
            // sorted in ascending order: " 300,abc,150 " gives {150,300}.
            for (int i = 0; i < list1.Length; i++)
            {
                string str1 = list1[i].Trim();
                if (Regex.IsMatch(str1, @"^\d+$"))
                    data.Add(int.Parse(str1));
            }
            data.Sort();
            int[] d = new int[data.Count];
            data.CopyTo(d);
            // If no usable numbers are left, the previous neigu_quzhengmo2 is kept.
            if (d.Length > 0)
                setting.neigu_quzhengmo2 = d;
            // Minus signs are removed before parsing, so the stored increment is not negative:
            // "-20" is stored as 20.
            string s0 = textBox_neigu_widthadd.Text.Replace("-", "").Trim();
            int.TryParse(s0, out setting.neigu_widthadd);
            setting.diaojin_num = textBox_diaojin_num.Text;
            // Empty or non-numeric text keeps the previous value.
            int jianju;
            if (int.TryParse(textBox_dajiejiagu_jianju.Text, out jianju))
                setting.dajiejiagu_jianju = jianju;
            setting.Lgujin_5d = checkBox_Lgujin_5d.Checked;
            string str2 = textBox_gujin_table.Text.ToUpper();
            // These work like the stirrup-table replacements above: the text is upper-cased, and
            // each two-character code is replaced by its letter in sequence, so "X13" becomes "X3"
            // and then "X".
            str2 = new System.Text.RegularExpressions.Regex("X1")
                .Replace(str2, "X");
            str2 = new System.Text.RegularExpressions.Regex("X3")
                .Replace(str2, "X");
            str2 = new System.Text.RegularExpressions.Regex("X5")
                .Replace(str2, "X");
            str2 = new System.Text.RegularExpressions.Regex("Z7")
                .Replace(str2, "Z");
            setting.gujin_table = str2;

            //other
            setting.LL_table = LSettingFunc.updateLL(textBox_LL_table.Text);
            setting.shiqu_jzbz = checkBox_shiqu_jzbz.Checked;
            setting.shiqu_cc = checkBox_shiqu_cc.Checked;
            setting.shiqu_sbyw = checkBox_shiqu_sbyw.Checked;
            setting.shiqu_xbyw = checkBox_shiqu_xbyw.Checked;
            setting.shiqu_szyw = checkBox_shiqu_szyw.Checked;
            setting.shiqu_djwz = checkBox_shiqu_djwz.Checked;
            setting.shiqu_djbz = checkBox_shiqu_djbz.Checked;
            setting.isHalfScreen = checkBox_isHalfScreen.Checked;
            setting.isHebing = checkBox_isHebing.Checked;
            setting.isHebing = checkBox_isHebing.Checked;
            setting.isLiangMin = checkBox_isLiangMin.Checked;
            // Nothing is selected when the stored order is none of the items: it is kept.
            setting.order = (string)comboBox_order.SelectedItem ?? setting.order;
            setting.isZhengjiao = checkBox_isZhengjiao.Checked;
            setting.shiqu_color = comboBox_shiqu_color.SelectedIndex + 1;
            setting.isCADmin = checkBox_isCADmin.Checked;
            setting.isKaiqi_yuyin = checkBox_kaiqi_yuyin.Checked;
            setting.is_showKuaTxt = checkBox_isShowKuaTxt.Checked;

            // A failed parse gives 0, and Math.Max then raises anything below 600 to 600, so "450"
            // is stored as 600.
            int.TryParse(textBox_gjin_jianju.Text, out setting.gjin_jianju);
            setting.gjin_jianju = System.Math.Max(600, setting.gjin_jianju);
            // The slider value goes through a string into a byte, and byte.TryParse stores 0 for
            // any value outside 0–255.
            byte.TryParse(trackBar_line_light.Value.ToString(), out setting.line_light);
            setting.drawline4 = checkBox_drawline4.Checked;

            double.TryParse(txt_fushi_fangda.Text.Trim(), out setting.fushitu_xiShu);
            int.TryParse(txt_fushi_jiange.Text.Trim(), out setting.fushitu_jiange);
            // A negative magnification factor makes the interval 700, whatever was typed for the
            // interval.
            if (setting.fushitu_xiShu < 0)
                setting.fushitu_jiange = 700;

            int.TryParse(txt_3d_angle.Text.Trim(), out setting.view_3d_angle);
            setting.fansi = checkBox_fansi.Checked;

            double koujian = 2;
            // Only values below 4 are stored, and 4 or more keep the previous koujian90. Text that
            // does not parse yields 0, which is below 4 and so is stored.
            double.TryParse(textBox_koujian90.Text, out koujian);
            if (koujian < 4)
                setting.koujian90 = koujian;

            setting.isCalDiantie = checkBox_isCalDiantie.Checked;
            // Text of one character or less is ignored here, so a single-digit entry such as "5"
            // leaves the previous length as it was.
            if (textBox_diantie_s_len1.Text.Length > 1)
                int.TryParse(textBox_diantie_s_len1.Text, out setting.diantie_s_len1);
            if (textBox_diantie_s_len2.Text.Length > 1)
                int.TryParse(textBox_diantie_s_len2.Text, out setting.diantie_s_len2);
            if (textBox_diantie_x_len1.Text.Length > 1)
                int.TryParse(textBox_diantie_x_len1.Text, out setting.diantie_x_len1);
            if (textBox_diantie_x_len2.Text.Length > 1)
                int.TryParse(textBox_diantie_x_len2.Text, out setting.diantie_x_len2);
            // Adding "" turns a missing selection into an empty string rather than null.
            setting.diantie_guige = comboBox_diantie_guige.SelectedItem + "";
            setting.diantie_length = textBox_diantie_length.Text;
            // Unlike the other combo boxes, this index is stored as it is (starting at 0), and -1
            // when nothing is selected.
            setting.diantie_genshuUp = comboBox_diantie_genshuUp.SelectedIndex;

            double.TryParse(textBox_weiyi.Text.Trim(), out setting.mianjin_weiyi);
            // Values above 100 are capped at 100; there is no lower limit.
            if (setting.mianjin_weiyi > 100) setting.mianjin_weiyi = 100;

            setting.shangjin_anpai = checkBox_shangjin_anpai.Checked;


            #region 获取原材料
            List<string> dataYuancai = new List<string>();
            string strYuancai = "{0};{1};{2};{3};{4};{5}";
            // Each row is joined into six ';'-separated fields, which is the format
            // Initial_Dgv_yuancai splits again. Null cells format as empty, so a blank row,
            // including the grid's new-row placeholder, becomes ";;;;;" and is skipped.
            foreach (DataGridViewRow dr in dgv_yuancai.Rows)
            {
                string strRow = string.Format(strYuancai,
                dr.Cells[0].Value, dr.Cells[1].Value, dr.Cells[2].Value,
                dr.Cells[3].Value, dr.Cells[4].Value, dr.Cells[5].Value);
                if (strRow != ";;;;;")
                    dataYuancai.Add(strRow);
            }
            setting.yuancai_table = dataYuancai.ToArray();
            #endregion

            //加格式化保存
            setting.yanshenLen_jcl_1 = ys_jcl_pai1.Text;
            setting.yanshenLen_jcl_2 = ys_jcl_pai2.Text;
            setting.yanshenLen_jcl_n = ys_jcl_pain.Text;
            setting.wangou_t_jl = wangou_t_jl.Text;
            setting.wangou_t_jcl = wangou_t_jcl.Text;
            setting.wangou_t_ctl = wangou_t_ctl.Text;
            setting.wangou_t_tl = wangou_t_tl.Text;
            setting.wangou_b_jl = wangou_b_jl.Text;
            setting.wangou_b_jcl = wangou_b_jcl.Text;
            setting.wangou_b_ctl = wangou_b_ctl.Text;
            setting.wangou_b_tl = wangou_b_tl.Text;

            setting.jcl_isDiPing = jcl_isDiPing.Checked;

            #endregion

            #region 转换成字符串保存								
            // The file at FormLiang.path_sz is overwritten with the whole XML text, and the writer
            // is closed after a single Write.
            StreamWriter sw = new StreamWriter(FormLiang.path_sz);

            string xmlString = LSetting.WriteXML(setting);
            sw.Write(xmlString);
            sw.Close();
            #endregion

        }

        /// <summary>
        /// Clicking the group box hides Panel_lae if it is showing.
        /// </summary>
        private void groupBox1_MouseDown(object sender, MouseEventArgs e)
        {
            if (Panel_lae.Visible)
                Panel_lae.Visible = false;
        }

        /// <summary>
        /// 初始就导入数据
        /// </summary>
        /// <param name="data"></param>
        void Initial_Dgv_yuancai(string[] data)
        {
            // Existing rows are cleared first, so loading replaces the grid's contents. Each entry
            // must have at least six ';'-separated parts; a shorter one makes the temp[...]
            // indexing throw.
            dgv_yuancai.Rows.Clear();
            //根据格式依次设定各个单元格的值
            for (int i = 0; i < data.Length; i++)
            {
                string[] temp = data[i].Split(new char[] { ';' });
                DataGridViewRow row = new DataGridViewRow();
                row.CreateCells(dgv_yuancai);

                row.Cells[0].Value = temp[0];
                row.Cells[1].Value = temp[1];
                row.Cells[2].Value = temp[2];
                row.Cells[3].Value = temp[3];
                row.Cells[4].Value = temp[4];
                row.Cells[5].Value = temp[5];
                dgv_yuancai.Rows.Add(row);
            }
        }

        /// <summary>
        /// Holds the value a cell had when editing began, with null turned into "". CellEndEdit
        /// puts it back when the new value fails its column's check.
        /// </summary>
        object oldData;
        private void dgv_yuancai_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            oldData = dgv_yuancai.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null ? "" : dgv_yuancai.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
        }

        private void dgv_yuancai_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // A cell emptied to null skips the check and keeps the null.
            if (dgv_yuancai.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null) return;
            string val = dgv_yuancai.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Trim();
            // The trimmed new text is compared with the old value, and if it is unchanged nothing
            // is checked or reverted.
            if (val == oldData.ToString()) return;
            bool ret = false;
            // Column 0 goes through LSettingFunc.CellGJ, which returns replacement text: a
            // non-empty result is written into the cell and accepted. Columns 1 to 4 use yes/no
            // checks, column 5 accepts anything, and any other column leaves ret false and is
            // reverted.
            switch (e.ColumnIndex)
            {
                case 0:
                    string gj = LSettingFunc.CellGJ(val);
                    if (gj.Length > 0)
                    {
                        dgv_yuancai.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = gj;
                        ret = true;
                    }
                    break;
                case 1:
                    ret = LSettingFunc.CellLen(val);
                    break;
                case 2:
                case 3:
                case 4:
                    ret = LSettingFunc.CellDaJie(val);
                    break;
                case 5:
                    ret = true;
                    break;
            }
            if (!ret)
                dgv_yuancai.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = oldData;
        }

        private void contextMenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The menu is closed before the grid changes.
            contextMenuStrip1.Close();
            string val = e.ClickedItem.Text;
            if (val == "删除行")
            {
                // curRow comes from the last right-click and is -1 on the header row, which the
                // check skips.
                if (curRow >= 0)
                    dgv_yuancai.Rows.RemoveAt(curRow);
                return;
            }
            if (val == "插入行")
            {
                if (curRow >= 0)
                    dgv_yuancai.Rows.Insert(curRow);
                return;
            }
            // The clicked word goes only into selected cells of the three named columns; other
            // selected cells are left alone.
            if (new string[] { "吊筋", "套筒", "附架", "附架素" }.Contains(val))
            {
                if (curRow < 0) return;
                for (int i = 0; i < dgv_yuancai.SelectedCells.Count; i++)
                {
                    string colName = dgv_yuancai.Columns[dgv_yuancai.SelectedCells[i].ColumnIndex].HeaderText;
                    if ((colName == "名称" || colName == "搭接方式" || colName == "端头头搭接方式"))
                        dgv_yuancai.SelectedCells[i].Value = val;
                }
            }

        }

        /// <summary>
        /// 右键菜单
        /// </summary>
        private void dgv_yuancai_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only a right-click changes curRow and curCol, which contextMenuStrip1_ItemClicked
            // later reads.
            if (e.Button != MouseButtons.Right) return;
            curRow = e.RowIndex;
            curCol = e.ColumnIndex;
            string colName = curCol >= 0 ? dgv_yuancai.Columns[curCol].HeaderText : "";
            contextMenuStrip1.Items.Clear();
            // A row header (column -1) offers insert and delete, and the three named columns offer
            // the fill words plus delete. Any other column adds no items, so no menu appears.
            if (curCol == -1)
            {
                contextMenuStrip1.Items.Add("插入行"); contextMenuStrip1.Items.Add("删除行");
            }
            else if (colName == "名称" || colName == "搭接方式" || colName == "端头头搭接方式")
            {
                contextMenuStrip1.Items.Add("吊筋"); contextMenuStrip1.Items.Add("套筒");
                contextMenuStrip1.Items.Add("附架"); contextMenuStrip1.Items.Add("附架素");
                contextMenuStrip1.Items.Add("删除行");
            }
            if (contextMenuStrip1.Items.Count > 0)
                contextMenuStrip1.Show(Control.MousePosition.X, Control.MousePosition.Y);
        }

        private void button_help_Click(object sender, EventArgs e)
        {
            CommonClass.OpenHelp();
        }

        //拉动线框宽度调节窗口
        private void trackBar_line_light_Scroll(object sender, EventArgs e)
        {
            label_line_light.Text = trackBar_line_light.Value + "";
        }


        //色彩绘制
        private void comboBox_shiqu_color_DrawItem(object sender, DrawItemEventArgs e)
        {

            // An index of -1 (the edit area with nothing selected) is drawn like item 1. Items 1
            // to 6 have their own colours, and 0 or anything above 6 is red.
            int n = e.Index < 0 ? 1 : e.Index;
            Color color1 = Color.Red;
            if (n == 1)
                color1 = Color.Yellow;
            else if (n == 2)
                color1 = Color.LawnGreen;
            else if (n == 3)
                color1 = Color.LightSkyBlue;
            else if (n == 4)
                color1 = Color.RoyalBlue;
            else if (n == 5)
                color1 = Color.Violet;
            else if (n == 6)
                color1 = Color.White;
            SolidBrush brush = new SolidBrush(color1);
            e.Graphics.FillRectangle(brush, e.Bounds);
            // Only the selected item shows its number, n + 1, which matches the SelectedIndex + 1
            // stored as shiqu_color.
            if ((e.State & DrawItemState.Selected) != 0)
            {
                Point point = new Point(e.Bounds.X + 3, e.Bounds.Y + 2);
                brush = new SolidBrush(Color.Black);
                e.Graphics.DrawString(n + 1 + "", new Font("微软雅黑", 9), brush, point);
            }
            brush.Dispose();
        }



        //调梁方式绘制
        private void comboBox_tiaoliang_type_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The selected item gets a vertical gradient with a border, inset 2 px from the left
            // and drawn 4 px narrower; other items are filled white.
            if ((e.State & DrawItemState.Selected) != 0)
            {
                var brush =
                new LinearGradientBrush(e.Bounds,
                    Color.FromArgb(255, 251, 237),
                    Color.FromArgb(255, 236, 181),
                    LinearGradientMode.Vertical);
                var rect = new System.Drawing.Rectangle(2, e.Bounds.Y, e.Bounds.Width - 4, e.Bounds.Height);
                e.Graphics.FillRectangle(brush, rect);
                var pen = new Pen(Color.FromArgb(229, 195, 101));
                e.Graphics.DrawRectangle(pen, rect);
            }
            else
            {
                SolidBrush brush = new SolidBrush(Color.White);
                e.Graphics.FillRectangle(brush, e.Bounds);
            }

            // Shapes are defined for indexes 0 to 4, all with a left upright at x = 7 and a top
            // line to x = 75. Index 0 is just that corner. Index 1 adds a 13 px foot at the
            // bottom, index 2 adds a 10 px rise at the end of the foot, and indexes 3 and 4 add
            // longer stepped hooks.
            int n = e.Index < 0 ? 0 : e.Index;
            Point[] poins = null;
            int left = 7;
            int right = 75;
            int top = e.Bounds.Y + 4;
            int btm = e.Bounds.Y + e.Bounds.Height - 3;
            if (n == 0)
                poins = new Point[] {
                    new Point(left,btm),new Point(left,top),new Point(right,top)
				};
            else if (n == 1)
                poins = new Point[] {new Point(left+13,btm),new Point(left,btm),
                    new Point(left,top),new Point(right,top)};
            else if (n == 2)
                poins = new Point[] {
                    new Point(left+13,btm-10),new Point(left+13,btm),
                    new Point(left,btm),new Point(left,top),new Point(right,top)};
            else if (n == 3)
                poins = new Point[] {new Point(left+20,btm-10),new Point(left+10,btm-10),
                    new Point(left+10,btm),new Point(left,btm),
                    new Point(left,top),new Point(right,top)};
            else if (n == 4)
                poins = new Point[] {new Point(left+28,btm-10),new Point(left+18,btm-10),
                    new Point(left+8,btm),new Point(left,btm),
                    new Point(left,top),new Point(right,top)};
            Pen p1 = new Pen(Color.Blue);
            p1.Width = 2;
            e.Graphics.DrawLines(p1, poins);
        }

        private void btn_pai1_Click(object sender, EventArgs e)
        {
            // Each of the three buttons passes its row number (1, 2, or 3 for the n-th row) to
            // comPai, together with the matching setting field by reference and its text box.
            comPai(1, ref setting.yanshenLen_1, textBox_yanshenLen_1);
        }

        private void btn_pai2_Click(object sender, EventArgs e)
        {
            comPai(2, ref setting.yanshenLen_2, textBox_yanshenLen_2);
        }

        private void btn_pain_Click(object sender, EventArgs e)
        {
            comPai(3, ref setting.yanshenLen_n, textBox_yanshenLen_n);
        }
    }

}
