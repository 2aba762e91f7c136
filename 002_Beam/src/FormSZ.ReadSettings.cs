/*
 * Builds a settings dialog. Both constructors create the controls and then copy the values of an
 * LSetting into the form's text boxes, check boxes, combo boxes and grid. On load, the form adds
 * header hints for the grid and tooltips whose texts come from getCanshu keys. It also removes one
 * tab page when the static LiangGC.setting has isJichuliang off. Two buttons open the shared
 * Panel_lae, and its Tag records which of two text boxes Button_maogu_Click fills, using the table
 * lookup in huoqumaogucanshu. The OK button calls Savesetting.
 */
using Code;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Beam
{
    public partial class FormSZ : Form
    {
        /// <summary>
        /// Shows the values of a newly constructed LSetting. ReadSetting must run after
        /// InitializeComponent because it writes into the controls the designer creates.
        /// </summary>
        public FormSZ()
        {
            InitializeComponent();
            LSetting set = new LSetting();
            ReadSetting(set);
        }
        /// <summary>
        /// A null argument is replaced by a new LSetting, so ReadSetting always receives an object
        /// to read from.
        /// </summary>
        public FormSZ(LSetting set)
        {
            InitializeComponent();
            if (set == null)
                set = new LSetting();
            ReadSetting(set);
        }

        /// <summary>
        /// The checkbox captions set in ReadSetting follow the isJichuliang of the set passed to
        /// the constructor. The tab removal here reads the static LiangGC.setting instead, so the
        /// two can differ when a different set is passed.
        /// </summary>
        private void FormSZ_Load(object sender, EventArgs e)
        {
            // The header mouse handler is attached in code at load time rather than in the
            // designer, so it exists only once the form has loaded.
            groupBox1.MouseDown += new MouseEventHandler(groupBox1_MouseDown);
            SetToolTip();

            // Removing the page leaves its controls filled by ReadSetting, but the user can no
            // longer reach them.
            if (!LiangGC.setting.isJichuliang)
                TabControl1.TabPages.Remove(tPageJCL);
        }
        /// <summary>
        /// Each tooltip text is fetched through getCanshu by a numeric key. The keys are used
        /// exactly as written.
        /// </summary>
        private void SetToolTip()
        {
            toTip.SetToolTip(textBox_lae_zq, getCanshu(11864));
            toTip.SetToolTip(textBox_lae_lb, getCanshu(11898));
            toTip.SetToolTip(textBox_gujinJiamiLen, getCanshu(11932));
            toTip.SetToolTip(textBox_dajieLen, getCanshu(11960));
            toTip.SetToolTip(textBox_danmianhanLen, getCanshu(12002));
            toTip.SetToolTip(textBox_shuangmianhanLen, getCanshu(12028));
            toTip.SetToolTip(textBox_duihanLen, getCanshu(12054));
            toTip.SetToolTip(textBox_taotongLen, getCanshu(12080));
            toTip.SetToolTip(textBox_jialijinLen, getCanshu(12106));
            toTip.SetToolTip(textBox_zhujin_baohuceng1, getCanshu(12132));
            toTip.SetToolTip(textBox_zhujin_baohuceng2, getCanshu(12212));
            toTip.SetToolTip(textBox_top_KL_LL_wangou, getCanshu(12292));
            toTip.SetToolTip(textBox_top_WKL_wangou, getCanshu(12346));
            toTip.SetToolTip(textBox_top_KZL_wangou, getCanshu(12400));
            toTip.SetToolTip(textBox_top_tiaoliang_wangou, getCanshu(12454));
            toTip.SetToolTip(textBox_yanshenLen_1, getCanshu(12508));
            toTip.SetToolTip(textBox_yanshenLen_2, getCanshu(12636));
            toTip.SetToolTip(textBox_yanshenLen_n, getCanshu(12764));
            toTip.SetToolTip(textBox_bottom_KL_LL_wangou, getCanshu(12892));
            toTip.SetToolTip(textBox_bottom_L_JZL_wangou, getCanshu(12918));
            toTip.SetToolTip(textBox_bottom_L_JZL_maogu, getCanshu(12944));
            toTip.SetToolTip(textBox_bottom_tiaoliang_maogu, getCanshu(12970));
            toTip.SetToolTip(textBox_bottom_peizhi, getCanshu(12996));
            toTip.SetToolTip(textBox_bottom_shangpingLen, getCanshu(13014));
            toTip.SetToolTip(textBox_bottom_height, getCanshu(13040));
            toTip.SetToolTip(textBox_gujin_width, getCanshu(13060));
            toTip.SetToolTip(textBox_gujin_height, getCanshu(13094));
            toTip.SetToolTip(textBox_lagou_zhijing, getCanshu(13128));
            toTip.SetToolTip(textBox_diaojin_num, getCanshu(13174));
            toTip.SetToolTip(textBox_gujinzj_zjbj, getCanshu(13310));
        }

        /// <summary>
        /// Shows a hint for the column whose header was pressed. The text is chosen by matching the
        /// header text, not the column index.
        /// </summary>
        private void dgv_yuancai_MouseDown(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hitTestInfo = this.dgv_yuancai.HitTest(e.X, e.Y);
            // HitTest reports RowIndex -1 for the header row and ColumnIndex -1 outside any
            // column. So only a press on a header cell gets through.
            if (hitTestInfo.ColumnIndex > -1 && hitTestInfo.RowIndex == -1)
            {
                string columnName = this.dgv_yuancai.Columns[hitTestInfo.ColumnIndex].HeaderText;
                string infos = "";
                // The header text is compared with six strings in turn. A header that matches none
                // leaves infos empty, so an empty tip is shown.
                if (columnName == getCanshu(13336)) infos = getCanshu(13344);
                else if (columnName == getCanshu(13372)) infos = getCanshu(13384);
                else if (columnName == getCanshu(13414)) infos = getCanshu(13424);
                else if (columnName == getCanshu(13452)) infos = getCanshu(13460);
                else if (columnName == getCanshu(13488)) infos = getCanshu(13498);
                else if (columnName == getCanshu(13526)) infos = getCanshu(13538);
                // The tip moves up 15 pixels for each line of text. A three-line hint appears at y
                // = 95 - 45 = 50 and an empty or one-line hint at 80, measured on the form, 20
                // pixels left of the cursor.
                string[] strs = infos.Split('\n');
                toTip.Show(infos, this, e.X - 20, 95 - 15 * strs.Length);
            }
        }
        /// <summary>
        /// Hides the tip that dgv_yuancai_MouseDown showed against this form.
        /// </summary>
        private void dgv_yuancai_MouseLeave(object sender, EventArgs e)
        {
            toTip.Hide(this);
        }

        /// <summary>
        /// Opens Panel_lae 9 px right of and 30 px below textBox_lae_zq. It preloads the two combo
        /// boxes from label_lae_kzt1, which Button_maogu_Click writes as the two selections joined
        /// by a separator string.
        /// </summary>
        private void Button_maogu1_Click(object sender, EventArgs e)
        {
            Panel_lae.Location = new Point(textBox_lae_zq.Location.X + 9, textBox_lae_zq.Location.Y + 30);
            // RemoveEmptyEntries drops empty pieces. A label that is empty, or that lacks the
            // separator, yields fewer than two parts and takes the else branch.
            string[] s = label_lae_kzt1.Text.Split(new string[] { getCanshu(13586) }, StringSplitOptions.RemoveEmptyEntries);
            if (s.Length == 2)
            {
                ComboBox_kz.SelectedItem = s[0];
                ComboBox_tong.SelectedItem = s[1];
            }
            else
            {
                ComboBox_kz.SelectedItem = 1;
                ComboBox_tong.SelectedItem = 1;
            }
            Panel_lae.Visible = true;
            // Tag 1 tells Button_maogu_Click to write the result into textBox_lae_zq and
            // label_lae_kzt1.
            Panel_lae.Tag = 1;
        }
        /// <summary>
        /// Mirrors Button_maogu1_Click but is anchored to textBox_lae_lb and reads label_lae_kzt2.
        /// Tag 2 also turns on the textBox_gujinJiamiLen check in Button_maogu_Click.
        /// </summary>
        private void Button_maogu2_Click(object sender, EventArgs e)
        {
            Panel_lae.Location = new Point(textBox_lae_lb.Location.X + 9, textBox_lae_lb.Location.Y + 30);
            string[] s = label_lae_kzt2.Text.Split(new string[] { getCanshu(13592) }, StringSplitOptions.RemoveEmptyEntries);
            if (s.Length == 2)
            {
                ComboBox_kz.SelectedItem = s[0];
                ComboBox_tong.SelectedItem = s[1];
            }
            else
            {
                ComboBox_kz.SelectedItem = 1;
                ComboBox_tong.SelectedItem = 1;
            }
            Panel_lae.Visible = true;
            Panel_lae.Tag = 2;
        }
        /// <summary>
        /// Hides the panel first, so it closes even when either combo has no selection and the
        /// method returns early.
        /// </summary>
        private void Button_maogu_Click(object sender, EventArgs e)
        {
            Panel_lae.Visible = false;
            if (ComboBox_kz.SelectedIndex == -1 || ComboBox_tong.SelectedIndex == -1)
                return;
            // The lookup key uses the 1-based position of the first combo, not its text; for
            // example, the third item gives "3". The displayed text is read afterwards and used
            // only for the label.
            string kz = (ComboBox_kz.SelectedIndex + 1).ToString();
            string tong = ComboBox_tong.SelectedItem.ToString();
            string maoguStr = huoqumaogucanshu(kz, tong);
            kz = ComboBox_kz.SelectedItem.ToString();
            // Tag is unboxed as int, so one of the two open buttons must have set it before this
            // runs. Any value other than 1 or 2 writes nothing back.
            if ((int)Panel_lae.Tag == 1)
            {
                textBox_lae_zq.Text = maoguStr;
                label_lae_kzt1.Text = kz + getCanshu(13598) + tong;
            }
            else if ((int)Panel_lae.Tag == 2)
            {
                textBox_lae_lb.Text = maoguStr;
                label_lae_kzt2.Text = kz + getCanshu(13604) + tong;
                string s = textBox_gujinJiamiLen.Text;
                // For the second box only, textBox_gujinJiamiLen is compared with the text
                // expected for the chosen first-combo item, one specific item against all others.
                // When it differs, it is overwritten and coloured red so the change stands out.
                if (kz == getCanshu(13610))
                {
                    if (s != getCanshu(13618))
                    {
                        textBox_gujinJiamiLen.Text = getCanshu(13628);
                        textBox_gujinJiamiLen.ForeColor = Color.Red;
                    }
                }
                else
                {
                    if (s != getCanshu(13638))
                    {
                        textBox_gujinJiamiLen.Text = getCanshu(13652);
                        textBox_gujinJiamiLen.ForeColor = Color.Red;
                    }
                }
            }
        }
        /// <summary>
        /// Returns the text after the first ';' of the first entry that contains kzdj directly
        /// followed by tqd; for example, kzdj "2" and tqd "X" search for "2X". It returns an empty
        /// string when no entry matches. Contains is a substring test, so table order decides the
        /// winner when one key occurs inside another entry. A matching entry without ';' would make
        /// index [1] throw.
        /// </summary>
        public string huoqumaogucanshu(string kzdj, string tqd)
        {
            string result = "";
            string[] strs = null;
            // The 36 entries are fetched again through getCanshu on every call.
            strs = new string[] {
                getCanshu(13666),
                getCanshu(13702),
                getCanshu(13738),
                getCanshu(13774),
                getCanshu(13810),
                getCanshu(13846),
                getCanshu(13882),
                getCanshu(13918),
                getCanshu(13954),
                getCanshu(13990),
                getCanshu(14026),
                getCanshu(14062),
                getCanshu(14098),
                getCanshu(14134),
                getCanshu(14170),
                getCanshu(14206),
                getCanshu(14242),
                getCanshu(14278),
                getCanshu(14314),
                getCanshu(14350),
                getCanshu(14386),
                getCanshu(14422),
                getCanshu(14458),
                getCanshu(14494),
                getCanshu(14530),
                getCanshu(14566),
                getCanshu(14602),
                getCanshu(14638),
                getCanshu(14674),
                getCanshu(14710),
                getCanshu(14746),
                getCanshu(14782),
                getCanshu(14818),
                getCanshu(14856),
                getCanshu(14894),
                getCanshu(14932) };
            for (int i = 0; i < strs.Length; i++)
            {
                if (strs[i].Contains(kzdj + tqd))
                {
                    result = strs[i].Split(new char[]{ ';'})[1];
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// Writes each LSetting field into its control. Numeric fields go through ToString or + "",
        /// and string fields are assigned directly, so null strings simply clear a box.
        /// </summary>
        void ReadSetting(LSetting set)
        {
            // Only the three checkbox captions depend on isJichuliang. Their checked states are
            // set further down, independent of this branch.
            if (set.isJichuliang)
            {
                checkBox_shiqu_xbyw.Text = getCanshu(14970);
                checkBox_shiqu_szyw.Text = getCanshu(14982);

                checkBox_isDijintongchang.Text = getCanshu(14994);
            }
            else
            {
                checkBox_shiqu_xbyw.Text = getCanshu(15006);
                checkBox_shiqu_szyw.Text = getCanshu(15018);

                checkBox_isDijintongchang.Text = getCanshu(15030);
            }
            // The lae_zq and lae_lb sequences are each joined into a single line of text with a
            // separator.
            textBox_lae_zq.Text = string.Join(getCanshu(15042), set.lae_zq);
            textBox_lae_lb.Text = string.Join(getCanshu(15048), set.lae_lb);
            label_lae_kzt1.Text = set.lae_kzt1;
            label_lae_kzt2.Text = set.lae_kzt2;
            textBox_qzLae_FuJia.Text = set.lae_qz_fujia;
            textBox_gujinJiamiLen.Text = set.gujinJiamiLen;
            textBox_dajieLen.Text = set.dajieLen;
            textBox_danmianhanLen.Text = set.danmianhanLen;
            textBox_shuangmianhanLen.Text = set.shuangmianhanLen;
            textBox_duihanLen.Text = set.duihanLen;
            textBox_taotongLen.Text = set.taotongLen;
            textBox_zhujin_zhizuo.Text = set.zhujin_zhizuo.ToString();
            textBox_zhujin_baohuceng1.Text = set.zhujin_baohuceng1;
            textBox_zhujin_baohuceng2.Text = set.zhujin_baohuceng2;
            textBox_tiaoliang_baohuceng.Text = set.tiaoliang_baohuceng.ToString();
            textBox_jialijinLen.Text = set.jialijinLen.ToString();
            checkBox_isYaojintongchang.Checked = set.isYaojintongchang;
            checkBox_isDijintongchang.Checked = set.isDijintongchang;
            checkBox_isJietouFenqu.Checked = set.isJietouFenqu;
            checkBox_iszhimaoOver5.Checked = set.iszhimaoOver5;
            checkBox_isjclzhimao.Checked = set.isjclzhimao;
            checkBox_NoPai.Checked = set.ceshi_NoPai;
            checkBox_GuJin_TLL.Checked = set.gujin_TopLL;

            textBox_top_KL_LL_wangou.Text = set.top_KL_LL_wangou;
            textBox_top_WKL_wangou.Text = set.top_WKL_wangou;
            textBox_top_KZL_wangou.Text = set.top_KZL_wangou;
            textBox_top_tiaoliang_wangou.Text = set.top_tiaoliang_wangou;
            textBox_top_height_0.Text = set.top_height_0;
            txtboxH_B.Text = set.bottom_height_0.ToString();
            textBox_top_duopai_suojin.Text = set.top_duopai_suojin.ToString();
            comboBox_tiaoliang_type.Text = set.tiaoliang_type.ToString();
            textBox_yanshenLen_1.Text = set.yanshenLen_1;
            // When the stored text starts with a given prefix, the box is disabled and shows a
            // fixed text instead. StartsWith needs these three fields to be non-null.
            if (set.yanshenLen_1.StartsWith(getCanshu(15054)))
            {
                textBox_yanshenLen_1.Enabled = false;
                textBox_yanshenLen_1.Text = getCanshu(15060);
            }
            textBox_yanshenLen_2.Text = set.yanshenLen_2;
            if (set.yanshenLen_2.StartsWith(getCanshu(15066)))
            {
                textBox_yanshenLen_2.Enabled = false;
                textBox_yanshenLen_2.Text = getCanshu(15072);
            }
            textBox_yanshenLen_n.Text = set.yanshenLen_n;
            if (set.yanshenLen_n.StartsWith(getCanshu(15078)))
            {
                textBox_yanshenLen_n.Enabled = false;
                textBox_yanshenLen_n.Text = getCanshu(15084);
            }
            checkBox_isLbianYanshen5.Checked = set.isLbianYanshen5;

            textBox_bottom_KL_LL_wangou.Text = set.bottom_KL_LL_wangou;
            textBox_bottom_L_JZL_wangou.Text = set.bottom_L_JZL_wangou;
            checkBox_L_wangou_135.Checked = set.bottom_L_wangou_135;
            textBox_bottom_duopai_suojin.Text = set.bottom_duopai_suojin.ToString();
            textBox_bottom_L_JZL_maogu.Text = set.bottom_L_JZL_maogu;
            textBox_bottom_tiaoliang_maogu.Text = set.bottom_tiaoliang_maogu;
            textBox_bottom_peizhi.Text = set.bottom_peizhi;
            textBox_bottom_shangpingLen.Text = set.bottom_shangpingLen;
            textBox_bottom_height.Text = set.bottom_height;
            // bottom_jiaodutype is stored 1-based. A stored 1 selects the first item, 0 becomes -1
            // and clears the selection, and anything beyond the item count makes SelectedIndex
            // throw.
            comboBox_jiaodu.SelectedIndex = set.bottom_jiaodutype - 1;

            textBox_yaojin_wangou.Text = set.yaojin_wangou;
            textBox_yaojin_G_maogu.Text = set.yaojin_G_maogu;
            textBox_yaojin_N_maogu.Text = set.yaojin_N_maogu;
            textBox_yaojin_G_dajie.Text = set.yaojin_G_dajie;
            textBox_yaojin_N_dajie.Text = set.yaojin_N_dajie;
            textBox_yaojin_fubanHeight.Text = set.yaojin_fubanHeight;
            textBox_yaojin_yaojin.Text = set.yaojin_yaojin;
            textBox_yaojin_banhou.Text = set.yaojin_banhou;
            textBox_yaojin_table.Text = set.yaojin_table;
            checkBox_LL_600.Checked = set.yaojin_LL_600;

            textBox_gujin_width.Text = set.gujin_width;
            textBox_gujin_height.Text = set.gujin_height;
            textBox_gujin_danzhi_len.Text = set.gujin_danzhi_len;
            textBox_gujin_lagou_len.Text = set.gujin_lagou_len;
            textBox_gujinzj_zjbj.Text = set.gujinzj_zjbj + "";
            // neiguJunfen uses the same 1-based conversion as bottom_jiaodutype, with the same
            // range limits.
            comboBox_gujin_neigujunfen.SelectedIndex = set.neiguJunfen - 1;
            textBox_lagou_zhijing.Text = set.lagou_zhijing;
            // neigu_quzhengmo2 may be null. In that case a fixed text replaces the joined values.
            if (set.neigu_quzhengmo2 != null)
                textBox_neigu_quzheng.Text = string.Join(getCanshu(15090), set.neigu_quzhengmo2);
            else
                textBox_neigu_quzheng.Text = getCanshu(15096);
            textBox_neigu_widthadd.Text = set.neigu_widthadd + "";
            textBox_diaojin_num.Text = set.diaojin_num;
            textBox_dajiejiagu_jianju.Text = set.dajiejiagu_jianju + "";
            checkBox_Lgujin_5d.Checked = set.Lgujin_5d;
            textBox_gujin_table.Text = set.gujin_table;
            // LL_table has one substring replaced before display. A null LL_table would throw
            // here.
            textBox_LL_table.Text = set.LL_table.Replace(getCanshu(15102), getCanshu(15108));

            checkBox_shiqu_jzbz.Checked = set.shiqu_jzbz;
            checkBox_shiqu_cc.Checked = set.shiqu_cc;
            checkBox_shiqu_sbyw.Checked = set.shiqu_sbyw;
            checkBox_shiqu_xbyw.Checked = set.shiqu_xbyw;
            checkBox_shiqu_szyw.Checked = set.shiqu_szyw;
            checkBox_shiqu_djwz.Checked = set.shiqu_djwz;
            checkBox_shiqu_djbz.Checked = set.shiqu_djbz;
            checkBox_isHebing.Checked = set.isHebing;
            checkBox_isHebing.Checked = set.isHebing;
            checkBox_isLiangMin.Checked = set.isLiangMin;
            comboBox_order.SelectedItem = set.order;
            checkBox_isHalfScreen.Checked = set.isHalfScreen;
            checkBox_isZhengjiao.Checked = set.isZhengjiao;
            checkBox_isCADmin.Checked = set.isCADmin;
            checkBox_kaiqi_yuyin.Checked = set.isKaiqi_yuyin;
            checkBox_isShowKuaTxt.Checked = set.is_showKuaTxt;
            // Fills the grid whose header texts dgv_yuancai_MouseDown matches for its hints.
            Initial_Dgv_yuancai(set.yuancai_table);

            textBox_gjin_jianju.Text = set.gjin_jianju.ToString();
            // The track bar takes line_light truncated to int, while the label shows the
            // untruncated value. A value outside the bar's Minimum..Maximum makes the Value setter
            // throw.
            trackBar_line_light.Value = (int)set.line_light;
            label_line_light.Text = set.line_light + "";
            checkBox_drawline4.Checked = set.drawline4;

            txt_fushi_fangda.Text = set.fushitu_xiShu.ToString();
            txt_fushi_jiange.Text = set.fushitu_jiange.ToString();

            txt_3d_angle.Text = set.view_3d_angle.ToString();

            // shiqu_color is also stored 1-based and converted to a 0-based index.
            comboBox_shiqu_color.SelectedIndex = set.shiqu_color - 1;
            checkBox_fansi.Checked = set.fansi;

            textBox_koujian90.Text = set.koujian90 + "";

            checkBox_isCalDiantie.Checked = set.isCalDiantie;
            textBox_diantie_s_len1.Text = set.diantie_s_len1 + "";
            textBox_diantie_s_len2.Text = set.diantie_s_len2 + "";
            textBox_diantie_x_len1.Text = set.diantie_x_len1 + "";
            textBox_diantie_x_len2.Text = set.diantie_x_len2 + "";
            comboBox_diantie_guige.SelectedItem = set.diantie_guige;
            textBox_diantie_length.Text = set.diantie_length;
            // diantie_genshuUp is used directly as a 0-based index, unlike the 1-based fields
            // above.
            comboBox_diantie_genshuUp.SelectedIndex = set.diantie_genshuUp;

            textBox_weiyi.Text = set.mianjin_weiyi + "";
            checkBox_shangjin_anpai.Checked = set.shangjin_anpai;

            ys_jcl_pai1.Text = set.yanshenLen_jcl_1;
            ys_jcl_pai2.Text = set.yanshenLen_jcl_2;
            ys_jcl_pain.Text = set.yanshenLen_jcl_n;
            wangou_t_jl.Text = set.wangou_t_jl;
            wangou_t_jcl.Text = set.wangou_t_jcl;
            wangou_t_ctl.Text = set.wangou_t_ctl;
            wangou_t_tl.Text = set.wangou_t_tl;
            wangou_b_jl.Text = set.wangou_b_jl;
            wangou_b_jcl.Text = set.wangou_b_jcl;
            wangou_b_ctl.Text = set.wangou_b_ctl;
            wangou_b_tl.Text = set.wangou_b_tl;
            jcl_isDiPing.Checked = set.jcl_isDiPing;
        }

        /// <summary>
        /// Saving is handed to Savesetting. Nothing here closes the form.
        /// </summary>
        private void button_ok_Click(object sender, EventArgs e)
        {
            Savesetting();
        }
    }
}
