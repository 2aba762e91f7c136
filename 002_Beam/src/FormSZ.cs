/*
 * Builds a tabbed settings dialog. InitializeComponent creates every control and sets its
 * position, default text, input mask and list items. It nests each control into group boxes,
 * panels and ten tab pages, and wires events to handler methods of the same partial class. Layout
 * is suspended on each container while it is configured and resumed at the end, so sizes and
 * positions are applied together. The fields below hold the controls, which FormSZ_Load (hooked to
 * the form's Load event) and the other handlers read and fill.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Beam
{
    public partial class FormSZ : Form
    {
        /// <summary>
        /// This is the only place the control fields are assigned, so it must run before any of
        /// them is read; a second call would build and add a second set of controls. The steps keep
        /// a fixed order: construct all controls, then call SuspendLayout, and BeginInit for the
        /// grid, track bar and picture box. Next it sets properties and parents, then calls EndInit
        /// and ResumeLayout(false), followed by PerformLayout where children auto-size. Background
        /// images and the icon are loaded from the form's resources by key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormSZ));
            this.Label4 = new Label();
            this.Label3 = new Label();
            this.TabControl1 = new TabControl();
            this.TabPage1 = new TabPage();
            this.Panel_lae = new Panel();
            this.Button_maogu = new Button();
            this.Label56 = new Label();
            this.Label58 = new Label();
            this.ComboBox_tong = new ComboBox();
            this.ComboBox_kz = new ComboBox();
            this.groupBox11 = new GroupBox();
            this.textBox_tiaoliang_baohuceng = new MaskedTextBox();
            this.Label17 = new Label();
            this.textBox_zhujin_baohuceng2 = new MaskedTextBox();
            this.textBox_zhujin_baohuceng1 = new MaskedTextBox();
            this.Label15 = new Label();
            this.textBox_zhujin_zhizuo = new MaskedTextBox();
            this.Label11 = new Label();
            this.GroupBox2 = new GroupBox();
            this.checkBox_fansi = new CheckBox();
            this.checkBox_GuJin_TLL = new CheckBox();
            this.checkBox_iszhimaoOver5 = new CheckBox();
            this.groupBox1 = new GroupBox();
            this.textBox_qzLae_FuJia = new TextBox();
            this.label_lae_kzt2 = new Label();
            this.checkBox_NoPai = new CheckBox();
            this.checkBox_isJietouFenqu = new CheckBox();
            this.checkBox_isYaojintongchang = new CheckBox();
            this.label_lae_kzt1 = new Label();
            this.textBox_taotongLen = new MaskedTextBox();
            this.label20 = new Label();
            this.checkBox_isDijintongchang = new CheckBox();
            this.textBox_duihanLen = new MaskedTextBox();
            this.label10 = new Label();
            this.textBox_shuangmianhanLen = new MaskedTextBox();
            this.textBox_danmianhanLen = new MaskedTextBox();
            this.Label55 = new Label();
            this.Label50 = new Label();
            this.textBox_gujinJiamiLen = new TextBox();
            this.label40 = new Label();
            this.Label27 = new Label();
            this.textBox_lae_lb = new MaskedTextBox();
            this.Button__lae_lb = new Button();
            this.label19 = new Label();
            this.textBox_lae_zq = new MaskedTextBox();
            this.textBox_jialijinLen = new MaskedTextBox();
            this.Button__lae_zq = new Button();
            this.Label5 = new Label();
            this.Label2 = new Label();
            this.textBox_dajieLen = new TextBox();
            this.Label1 = new Label();
            this.TabPage2 = new TabPage();
            this.GroupBox4 = new GroupBox();
            this.btn_pain = new Button();
            this.btn_pai2 = new Button();
            this.btn_pai1 = new Button();
            this.label16 = new Label();
            this.comboBox_tiaoliang_type = new ComboBox();
            this.label23 = new Label();
            this.checkBox_isLbianYanshen5 = new CheckBox();
            this.Panel3 = new Panel();
            this.txtboxH_B = new TextBox();
            this.textBox_top_KL_LL_wangou = new TextBox();
            this.textBox_top_height_0 = new MaskedTextBox();
            this.textBox_top_WKL_wangou = new TextBox();
            this.textBox_top_KZL_wangou = new TextBox();
            this.textBox_top_tiaoliang_wangou = new TextBox();
            this.textBox_top_duopai_suojin = new MaskedTextBox();
            this.textBox_yanshenLen_n = new MaskedTextBox();
            this.Label48 = new Label();
            this.textBox_yanshenLen_2 = new MaskedTextBox();
            this.Label47 = new Label();
            this.textBox_yanshenLen_1 = new MaskedTextBox();
            this.Label46 = new Label();
            this.TabPage3 = new TabPage();
            this.GroupBox5 = new GroupBox();
            this.Panel4 = new Panel();
            this.checkBox_L_wangou_135 = new CheckBox();
            this.comboBox_jiaodu = new ComboBox();
            this.textBox_bottom_duopai_suojin = new MaskedTextBox();
            this.textBox_bottom_L_JZL_maogu = new MaskedTextBox();
            this.textBox_bottom_shangpingLen = new TextBox();
            this.textBox_bottom_tiaoliang_maogu = new MaskedTextBox();
            this.textBox_bottom_height = new MaskedTextBox();
            this.textBox_bottom_L_JZL_wangou = new TextBox();
            this.textBox_bottom_peizhi = new MaskedTextBox();
            this.textBox_bottom_KL_LL_wangou = new TextBox();
            this.TabPage5 = new TabPage();
            this.GroupBox7 = new GroupBox();
            this.button_yaojin_shili = new Button();
            this.Panel5 = new Panel();
            this.textBox_yaojin_fubanHeight = new MaskedTextBox();
            this.textBox_yaojin_banhou = new MaskedTextBox();
            this.textBox_yaojin_yaojin = new MaskedTextBox();
            this.textBox_yaojin_wangou = new TextBox();
            this.textBox_yaojin_G_maogu = new TextBox();
            this.textBox_yaojin_G_dajie = new TextBox();
            this.textBox_yaojin_N_dajie = new TextBox();
            this.textBox_yaojin_N_maogu = new TextBox();
            this.button_yaojin_save = new Button();
            this.button_yaojin_open = new Button();
            this.Label37 = new Label();
            this.textBox_yaojin_table = new TextBox();
            this.TabPage4 = new TabPage();
            this.GroupBox6 = new GroupBox();
            this.checkBox_Lgujin_5d = new CheckBox();
            this.textBox_dajiejiagu_jianju = new MaskedTextBox();
            this.label30 = new Label();
            this.textBox_neigu_widthadd = new MaskedTextBox();
            this.textBox_diaojin_num = new TextBox();
            this.label9 = new Label();
            this.label18 = new Label();
            this.label13 = new Label();
            this.comboBox_gujin_neigujunfen = new ComboBox();
            this.button_gujin_shili = new Button();
            this.Label6 = new Label();
            this.textBox_neigu_quzheng = new TextBox();
            this.Panel6 = new Panel();
            this.textBox_gujinzj_zjbj = new MaskedTextBox();
            this.button_gujin_save = new Button();
            this.button_gujin_open = new Button();
            this.Label12 = new Label();
            this.textBox_gujin_danzhi_len = new MaskedTextBox();
            this.textBox_gujin_height = new MaskedTextBox();
            this.textBox_gujin_lagou_len = new MaskedTextBox();
            this.textBox_gujin_width = new MaskedTextBox();
            this.Label28 = new Label();
            this.textBox_lagou_zhijing = new TextBox();
            this.Label22 = new Label();
            this.Label33 = new Label();
            this.Label34 = new Label();
            this.textBox_gujin_table = new TextBox();
            this.Label31 = new Label();
            this.TabPage7 = new TabPage();
            this.GroupBox9 = new GroupBox();
            this.dgv_yuancai = new DataGridView();
            this.Column_zj = new DataGridViewTextBoxColumn();
            this.Column_yc = new DataGridViewTextBoxColumn();
            this.Column_sbj = new DataGridViewTextBoxColumn();
            this.Column_yj = new DataGridViewTextBoxColumn();
            this.Column_xbj = new DataGridViewTextBoxColumn();
            this.ColMoShu = new DataGridViewTextBoxColumn();
            this.TabPage6 = new TabPage();
            this.GroupBox8 = new GroupBox();
            this.button_LL_shili = new Button();
            this.button_LL_shiqu = new Button();
            this.button_LL_save = new Button();
            this.button_LL_daoru = new Button();
            this.textBox_LL_table = new TextBox();
            this.TabPage8 = new TabPage();
            this.groupBox14 = new GroupBox();
            this.Label7 = new Label();
            this.label_ceshi_fangda = new Label();
            this.label_3d_angle = new Label();
            this.label_fushi_jiange = new Label();
            this.txt_fushi_fangda = new TextBox();
            this.trackBar_line_light = new TrackBar();
            this.txt_3d_angle = new TextBox();
            this.txt_fushi_jiange = new TextBox();
            this.label_line_light = new Label();
            this.textBox_gjin_jianju = new TextBox();
            this.Label8 = new Label();
            this.GroupBox3 = new GroupBox();
            this.checkBox_kaiqi_yuyin = new CheckBox();
            this.Label32 = new Label();
            this.comboBox_shiqu_color = new ComboBox();
            this.checkBox_isHalfScreen = new CheckBox();
            this.checkBox_isCADmin = new CheckBox();
            this.GroupBox10 = new GroupBox();
            this.checkBox_shiqu_djbz = new CheckBox();
            this.checkBox_shiqu_djwz = new CheckBox();
            this.checkBox_shiqu_szyw = new CheckBox();
            this.checkBox_shiqu_xbyw = new CheckBox();
            this.checkBox_shiqu_sbyw = new CheckBox();
            this.checkBox_shiqu_cc = new CheckBox();
            this.checkBox_shiqu_jzbz = new CheckBox();
            this.checkBox_isZhengjiao = new CheckBox();
            this.checkBox_isShowKuaTxt = new CheckBox();
            this.tabPage9 = new TabPage();
            this.groupBox12 = new GroupBox();
            this.checkBox_shangjin_anpai = new CheckBox();
            this.checkBox_isLiangMin = new CheckBox();
            this.textBox_koujian90 = new MaskedTextBox();
            this.label24 = new Label();
            this.label29 = new Label();
            this.comboBox_order = new ComboBox();
            this.checkBox_isHebing = new CheckBox();
            this.panel1 = new Panel();
            this.textBox_diantie_length = new MaskedTextBox();
            this.label26 = new Label();
            this.label25 = new Label();
            this.comboBox_diantie_genshuUp = new ComboBox();
            this.label21 = new Label();
            this.comboBox_diantie_guige = new ComboBox();
            this.textBox_diantie_x_len2 = new MaskedTextBox();
            this.textBox_diantie_x_len1 = new MaskedTextBox();
            this.textBox_diantie_s_len2 = new MaskedTextBox();
            this.textBox_diantie_s_len1 = new MaskedTextBox();
            this.checkBox_isCalDiantie = new CheckBox();
            this.textBox_weiyi = new TextBox();
            this.label14 = new Label();
            this.checkBox_drawline4 = new CheckBox();
            this.tPageJCL = new TabPage();
            this.groupBox13 = new GroupBox();
            this.panel2 = new Panel();
            this.wangou_b_tl = new TextBox();
            this.wangou_t_tl = new TextBox();
            this.wangou_b_jcl = new TextBox();
            this.wangou_t_ctl = new TextBox();
            this.wangou_b_ctl = new TextBox();
            this.wangou_b_jl = new TextBox();
            this.wangou_t_jcl = new TextBox();
            this.wangou_t_jl = new TextBox();
            this.jcl_isDiPing = new CheckBox();
            this.checkBox_isjclzhimao = new CheckBox();
            this.btn_jcl_pai3 = new Button();
            this.btn_jcl_pai2 = new Button();
            this.btn_jcl_pai1 = new Button();
            this.label35 = new Label();
            this.ys_jcl_pain = new MaskedTextBox();
            this.label36 = new Label();
            this.ys_jcl_pai2 = new MaskedTextBox();
            this.label38 = new Label();
            this.ys_jcl_pai1 = new MaskedTextBox();
            this.label39 = new Label();
            this.button_help = new Button();
            this.button_ok = new Button();
            this.PictureBox4 = new PictureBox();
            this.file_opendia = new OpenFileDialog();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.button_cancel = new Button();
            this.btn_resetsetting = new Button();
            this.checkBox_LL_600 = new CheckBox();
            this.TabControl1.SuspendLayout();
            this.TabPage1.SuspendLayout();
            this.Panel_lae.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.GroupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.TabPage2.SuspendLayout();
            this.GroupBox4.SuspendLayout();
            this.Panel3.SuspendLayout();
            this.TabPage3.SuspendLayout();
            this.GroupBox5.SuspendLayout();
            this.Panel4.SuspendLayout();
            this.TabPage5.SuspendLayout();
            this.GroupBox7.SuspendLayout();
            this.Panel5.SuspendLayout();
            this.TabPage4.SuspendLayout();
            this.GroupBox6.SuspendLayout();
            this.Panel6.SuspendLayout();
            this.TabPage7.SuspendLayout();
            this.GroupBox9.SuspendLayout();
            ((ISupportInitialize)this.dgv_yuancai).BeginInit();
            this.TabPage6.SuspendLayout();
            this.GroupBox8.SuspendLayout();
            this.TabPage8.SuspendLayout();
            this.groupBox14.SuspendLayout();
            ((ISupportInitialize)this.trackBar_line_light).BeginInit();
            this.GroupBox3.SuspendLayout();
            this.GroupBox10.SuspendLayout();
            this.tabPage9.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tPageJCL.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)this.PictureBox4).BeginInit();
            base.SuspendLayout();
            this.Label4.AutoSize = true;
            this.Label4.ForeColor = Color.DarkSlateBlue;
            this.Label4.Location = new Point(44, 387);
            this.Label4.Name = "字体控制";
            this.Label4.Size = new Size(179, 12);
            this.Label4.TabIndex = 57;
            this.Label4.Text = "※字体改变需保存设置后才能生效";
            this.Label3.AutoSize = true;
            this.Label3.ForeColor = Color.DarkSlateBlue;
            this.Label3.Location = new Point(56, 370);
            this.Label3.Name = "Label3";
            this.Label3.Size = new Size(167, 12);
            this.Label3.TabIndex = 56;
            this.Label3.Text = "※快捷键设置,修改需重启CAD";
            this.TabControl1.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.TabControl1.Controls.Add(this.TabPage1);
            this.TabControl1.Controls.Add(this.TabPage2);
            this.TabControl1.Controls.Add(this.TabPage3);
            this.TabControl1.Controls.Add(this.TabPage5);
            this.TabControl1.Controls.Add(this.TabPage4);
            this.TabControl1.Controls.Add(this.TabPage7);
            this.TabControl1.Controls.Add(this.TabPage6);
            this.TabControl1.Controls.Add(this.TabPage8);
            this.TabControl1.Controls.Add(this.tabPage9);
            this.TabControl1.Controls.Add(this.tPageJCL);
            this.TabControl1.Location = new Point(9, 9);
            this.TabControl1.Multiline = true;
            this.TabControl1.Name = "TabControl1";
            this.TabControl1.SelectedIndex = 0;
            this.TabControl1.Size = new Size(488, 354);
            this.TabControl1.TabIndex = 54;
            this.TabPage1.BackColor = Color.WhiteSmoke;
            this.TabPage1.Controls.Add(this.Panel_lae);
            this.TabPage1.Controls.Add(this.groupBox11);
            this.TabPage1.Controls.Add(this.GroupBox2);
            this.TabPage1.Controls.Add(this.groupBox1);
            this.TabPage1.Location = new Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Padding = new Padding(3);
            this.TabPage1.Size = new Size(480, 328);
            this.TabPage1.TabIndex = 0;
            this.TabPage1.Text = "次梁 .. 吊筋.. 拉筋..";
            this.Panel_lae.BackColor = Color.FromArgb(255, 255, 192);
            this.Panel_lae.BorderStyle = BorderStyle.FixedSingle;
            this.Panel_lae.Controls.Add(this.Button_maogu);
            this.Panel_lae.Controls.Add(this.Label56);
            this.Panel_lae.Controls.Add(this.Label58);
            this.Panel_lae.Controls.Add(this.ComboBox_tong);
            this.Panel_lae.Controls.Add(this.ComboBox_kz);
            this.Panel_lae.Location = new Point(477, 0);
            this.Panel_lae.Name = "Panel_lae";
            this.Panel_lae.Size = new Size(115, 88);
            this.Panel_lae.TabIndex = 98;
            this.Panel_lae.Tag = "";
            this.Panel_lae.Visible = false;
            this.Button_maogu.Location = new Point(12, 58);
            this.Button_maogu.Name = "Button_maogu";
            this.Button_maogu.Size = new Size(89, 21);
            this.Button_maogu.TabIndex = 6;
            this.Button_maogu.Text = "执行";
            this.Button_maogu.UseVisualStyleBackColor = true;
            this.Button_maogu.Click += new EventHandler(this.Button_maogu_Click);
            this.Label56.AutoSize = true;
            this.Label56.Location = new Point(12, 35);
            this.Label56.Name = "Label56";
            this.Label56.Size = new Size(17, 12);
            this.Label56.TabIndex = 5;
            this.Label56.Text = "铜：";
            this.Label58.AutoSize = true;
            this.Label58.Location = new Point(5, 12);
            this.Label58.Name = "Label58";
            this.Label58.Size = new Size(29, 12);
            this.Label58.TabIndex = 4;
            this.Label58.Text = "空直：";
            this.ComboBox_tong.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ComboBox_tong.FormattingEnabled = true;
            this.ComboBox_tong.Items.AddRange(new object[]
            {
                "8",
                "10",
                "12",
                "14",
                "16",
                "18",
                "20",
                "22",
                "25"
            });
            this.ComboBox_tong.Location = new Point(40, 32);
            this.ComboBox_tong.Name = "ComboBox_tong";
            this.ComboBox_tong.Size = new Size(62, 20);
            this.ComboBox_tong.TabIndex = 2;
            this.ComboBox_kz.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ComboBox_kz.FormattingEnabled = true;
            this.ComboBox_kz.Items.AddRange(new object[]
            {
                "6",
                "8",
                "10",
                "12"
            });
            this.ComboBox_kz.Location = new Point(40, 6);
            this.ComboBox_kz.Name = "ComboBox_kz";
            this.ComboBox_kz.Size = new Size(62, 20);
            this.ComboBox_kz.TabIndex = 1;
            this.groupBox11.Controls.Add(this.textBox_tiaoliang_baohuceng);
            this.groupBox11.Controls.Add(this.Label17);
            this.groupBox11.Controls.Add(this.textBox_zhujin_baohuceng2);
            this.groupBox11.Controls.Add(this.textBox_zhujin_baohuceng1);
            this.groupBox11.Controls.Add(this.Label15);
            this.groupBox11.Controls.Add(this.textBox_zhujin_zhizuo);
            this.groupBox11.Controls.Add(this.Label11);
            this.groupBox11.Location = new Point(187, 212);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new Size(284, 107);
            this.groupBox11.TabIndex = 78;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "自动加密";
            this.textBox_tiaoliang_baohuceng.Location = new Point(80, 74);
            this.textBox_tiaoliang_baohuceng.Mask = "999";
            this.textBox_tiaoliang_baohuceng.Name = "textBox_tiaoliang_baohuceng";
            this.textBox_tiaoliang_baohuceng.PromptChar = ' ';
            this.textBox_tiaoliang_baohuceng.Size = new Size(80, 21);
            this.textBox_tiaoliang_baohuceng.TabIndex = 81;
            this.textBox_tiaoliang_baohuceng.Text = "200";
            this.textBox_tiaoliang_baohuceng.TextAlign = HorizontalAlignment.Center;
            this.Label17.AutoSize = true;
            this.Label17.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.Label17.Location = new Point(14, 78);
            this.Label17.Name = "Label17";
            this.Label17.Size = new Size(64, 12);
            this.Label17.TabIndex = 86;
            this.Label17.Text = "调梁保护层";
            this.textBox_zhujin_baohuceng2.Location = new Point(197, 41);
            this.textBox_zhujin_baohuceng2.Name = "textBox_zhujin_baohuceng2";
            this.textBox_zhujin_baohuceng2.PromptChar = ' ';
            this.textBox_zhujin_baohuceng2.Size = new Size(58, 21);
            this.textBox_zhujin_baohuceng2.TabIndex = 80;
            this.textBox_zhujin_baohuceng2.Text = "0";
            this.textBox_zhujin_baohuceng2.TextAlign = HorizontalAlignment.Center;
            this.textBox_zhujin_baohuceng1.Location = new Point(104, 41);
            this.textBox_zhujin_baohuceng1.Name = "textBox_zhujin_baohuceng1";
            this.textBox_zhujin_baohuceng1.PromptChar = ' ';
            this.textBox_zhujin_baohuceng1.Size = new Size(55, 21);
            this.textBox_zhujin_baohuceng1.TabIndex = 79;
            this.textBox_zhujin_baohuceng1.Text = "20";
            this.textBox_zhujin_baohuceng1.TextAlign = HorizontalAlignment.Center;
            this.Label15.AutoSize = true;
            this.Label15.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.Label15.Location = new Point(14, 22);
            this.Label15.Name = "Label15";
            this.Label15.Size = new Size(77, 12);
            this.Label15.TabIndex = 84;
            this.Label15.Text = "主筋保护层(X)";
            this.textBox_zhujin_zhizuo.BorderStyle = BorderStyle.None;
            this.textBox_zhujin_zhizuo.Location = new Point(67, 44);
            this.textBox_zhujin_zhizuo.Mask = "9999";
            this.textBox_zhujin_zhizuo.Name = "textBox_zhujin_zhizuo";
            this.textBox_zhujin_zhizuo.PromptChar = ' ';
            this.textBox_zhujin_zhizuo.Size = new Size(23, 14);
            this.textBox_zhujin_zhizuo.TabIndex = 82;
            this.textBox_zhujin_zhizuo.Text = "1";
            this.textBox_zhujin_zhizuo.TextAlign = HorizontalAlignment.Center;
            this.Label11.AutoSize = true;
            this.Label11.ForeColor = Color.DimGray;
            this.Label11.Location = new Point(16, 45);
            this.Label11.Name = "Label11";
            this.Label11.Size = new Size(179, 12);
            this.Label11.TabIndex = 78;
            this.Label11.Text = "※主筋制作方式：1累赘,2整根";
            this.GroupBox2.Controls.Add(this.checkBox_fansi);
            this.GroupBox2.Controls.Add(this.checkBox_GuJin_TLL);
            this.GroupBox2.Controls.Add(this.checkBox_iszhimaoOver5);
            this.GroupBox2.Location = new Point(9, 212);
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.Size = new Size(172, 107);
            this.GroupBox2.TabIndex = 27;
            this.GroupBox2.TabStop = false;
            this.GroupBox2.Text = "钢筋显示方式";
            this.checkBox_fansi.AutoSize = true;
            this.checkBox_fansi.Location = new Point(34, 78);
            this.checkBox_fansi.Name = "checkBox_fansi";
            this.checkBox_fansi.Size = new Size(96, 16);
            this.checkBox_fansi.TabIndex = 101;
            this.checkBox_fansi.Text = "面筋绘制上攻";
            this.checkBox_fansi.UseVisualStyleBackColor = true;
            this.checkBox_GuJin_TLL.AutoSize = true;
            this.checkBox_GuJin_TLL.ForeColor = Color.Black;
            this.checkBox_GuJin_TLL.Location = new Point(34, 25);
            this.checkBox_GuJin_TLL.Name = "checkBox_GuJin_TLL";
            this.checkBox_GuJin_TLL.Size = new Size(72, 16);
            this.checkBox_GuJin_TLL.TabIndex = 100;
            this.checkBox_GuJin_TLL.Text = "梁螺距标注";
            this.checkBox_GuJin_TLL.UseVisualStyleBackColor = true;
            this.checkBox_iszhimaoOver5.AutoSize = true;
            this.checkBox_iszhimaoOver5.ForeColor = Color.Black;
            this.checkBox_iszhimaoOver5.Location = new Point(34, 51);
            this.checkBox_iszhimaoOver5.Name = "checkBox_iszhimaoOver5";
            this.checkBox_iszhimaoOver5.Size = new Size(84, 16);
            this.checkBox_iszhimaoOver5.TabIndex = 99;
            this.checkBox_iszhimaoOver5.Text = "直锚分数标注";
            this.checkBox_iszhimaoOver5.UseVisualStyleBackColor = true;
            this.groupBox1.Controls.Add(this.textBox_qzLae_FuJia);
            this.groupBox1.Controls.Add(this.label_lae_kzt2);
            this.groupBox1.Controls.Add(this.checkBox_NoPai);
            this.groupBox1.Controls.Add(this.checkBox_isJietouFenqu);
            this.groupBox1.Controls.Add(this.checkBox_isYaojintongchang);
            this.groupBox1.Controls.Add(this.label_lae_kzt1);
            this.groupBox1.Controls.Add(this.textBox_taotongLen);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.checkBox_isDijintongchang);
            this.groupBox1.Controls.Add(this.textBox_duihanLen);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.textBox_shuangmianhanLen);
            this.groupBox1.Controls.Add(this.textBox_danmianhanLen);
            this.groupBox1.Controls.Add(this.Label55);
            this.groupBox1.Controls.Add(this.Label50);
            this.groupBox1.Controls.Add(this.textBox_gujinJiamiLen);
            this.groupBox1.Controls.Add(this.label40);
            this.groupBox1.Controls.Add(this.Label27);
            this.groupBox1.Controls.Add(this.textBox_lae_lb);
            this.groupBox1.Controls.Add(this.Button__lae_lb);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.textBox_lae_zq);
            this.groupBox1.Controls.Add(this.textBox_jialijinLen);
            this.groupBox1.Controls.Add(this.Button__lae_zq);
            this.groupBox1.Controls.Add(this.Label5);
            this.groupBox1.Controls.Add(this.Label2);
            this.groupBox1.Controls.Add(this.textBox_dajieLen);
            this.groupBox1.Controls.Add(this.Label1);
            this.groupBox1.Location = new Point(9, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(462, 192);
            this.groupBox1.TabIndex = 26;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "梁钢筋";
            this.textBox_qzLae_FuJia.Location = new Point(106, 127);
            this.textBox_qzLae_FuJia.Name = "textBox_qzLae_FuJia";
            this.textBox_qzLae_FuJia.Size = new Size(46, 21);
            this.textBox_qzLae_FuJia.TabIndex = 103;
            this.textBox_qzLae_FuJia.Text = "4";
            this.textBox_qzLae_FuJia.TextAlign = HorizontalAlignment.Center;
            this.label_lae_kzt2.AutoSize = true;
            this.label_lae_kzt2.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.label_lae_kzt2.ForeColor = Color.RoyalBlue;
            this.label_lae_kzt2.Location = new Point(105, 78);
            this.label_lae_kzt2.Name = "label_lae_kzt2";
            this.label_lae_kzt2.Size = new Size(23, 12);
            this.label_lae_kzt2.TabIndex = 97;
            this.label_lae_kzt2.Text = "空直";
            this.checkBox_NoPai.AutoSize = true;
            this.checkBox_NoPai.Location = new Point(194, 121);
            this.checkBox_NoPai.Name = "checkBox_NoPai";
            this.checkBox_NoPai.Size = new Size(84, 16);
            this.checkBox_NoPai.TabIndex = 0;
            this.checkBox_NoPai.Text = "拉筋不排筋";
            this.checkBox_NoPai.UseVisualStyleBackColor = true;
            this.checkBox_NoPai.Visible = false;
            this.checkBox_isJietouFenqu.AutoSize = true;
            this.checkBox_isJietouFenqu.Location = new Point(194, 43);
            this.checkBox_isJietouFenqu.Name = "checkBox_isJietouFenqu";
            this.checkBox_isJietouFenqu.Size = new Size(72, 16);
            this.checkBox_isJietouFenqu.TabIndex = 2;
            this.checkBox_isJietouFenqu.Text = "类型区分";
            this.checkBox_isJietouFenqu.UseVisualStyleBackColor = true;
            this.checkBox_isJietouFenqu.Visible = false;
            this.checkBox_isYaojintongchang.AutoSize = true;
            this.checkBox_isYaojintongchang.Location = new Point(194, 94);
            this.checkBox_isYaojintongchang.Name = "checkBox_isYaojintongchang";
            this.checkBox_isYaojintongchang.Size = new Size(72, 16);
            this.checkBox_isYaojintongchang.TabIndex = 1;
            this.checkBox_isYaojintongchang.Text = "腰筋通常";
            this.checkBox_isYaojintongchang.UseVisualStyleBackColor = true;
            this.checkBox_isYaojintongchang.Visible = false;
            this.label_lae_kzt1.AutoSize = true;
            this.label_lae_kzt1.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.label_lae_kzt1.ForeColor = Color.RoyalBlue;
            this.label_lae_kzt1.Location = new Point(105, 29);
            this.label_lae_kzt1.Name = "label_lae_kzt1";
            this.label_lae_kzt1.Size = new Size(29, 12);
            this.label_lae_kzt1.TabIndex = 96;
            this.label_lae_kzt1.Text = "空直.";
            this.textBox_taotongLen.Location = new Point(351, 129);
            this.textBox_taotongLen.Name = "textBox_taotongLen";
            this.textBox_taotongLen.PromptChar = ' ';
            this.textBox_taotongLen.Size = new Size(72, 21);
            this.textBox_taotongLen.TabIndex = 94;
            this.textBox_taotongLen.Text = "200";
            this.textBox_taotongLen.TextAlign = HorizontalAlignment.Center;
            this.label20.AutoSize = true;
            this.label20.Location = new Point(291, 132);
            this.label20.Name = "label20";
            this.label20.Size = new Size(53, 12);
            this.label20.TabIndex = 93;
            this.label20.Text = "套铜长度";
            this.checkBox_isDijintongchang.AutoSize = true;
            this.checkBox_isDijintongchang.Location = new Point(194, 67);
            this.checkBox_isDijintongchang.Name = "checkBox_isDijintongchang";
            this.checkBox_isDijintongchang.Size = new Size(72, 16);
            this.checkBox_isDijintongchang.TabIndex = 0;
            this.checkBox_isDijintongchang.Text = "底筋通常";
            this.checkBox_isDijintongchang.UseVisualStyleBackColor = true;
            this.checkBox_isDijintongchang.Visible = false;
            this.textBox_duihanLen.Location = new Point(351, 102);
            this.textBox_duihanLen.Name = "textBox_duihanLen";
            this.textBox_duihanLen.PromptChar = ' ';
            this.textBox_duihanLen.Size = new Size(72, 21);
            this.textBox_duihanLen.TabIndex = 92;
            this.textBox_duihanLen.Text = "150";
            this.textBox_duihanLen.TextAlign = HorizontalAlignment.Center;
            this.label10.AutoSize = true;
            this.label10.Location = new Point(291, 105);
            this.label10.Name = "label10";
            this.label10.Size = new Size(53, 12);
            this.label10.TabIndex = 91;
            this.label10.Text = "对焊长度";
            this.textBox_shuangmianhanLen.Location = new Point(351, 75);
            this.textBox_shuangmianhanLen.Name = "textBox_shuangmianhanLen";
            this.textBox_shuangmianhanLen.PromptChar = ' ';
            this.textBox_shuangmianhanLen.Size = new Size(72, 21);
            this.textBox_shuangmianhanLen.TabIndex = 90;
            this.textBox_shuangmianhanLen.Text = "150";
            this.textBox_shuangmianhanLen.TextAlign = HorizontalAlignment.Center;
            this.textBox_danmianhanLen.Location = new Point(351, 48);
            this.textBox_danmianhanLen.Name = "textBox_danmianhanLen";
            this.textBox_danmianhanLen.PromptChar = ' ';
            this.textBox_danmianhanLen.Size = new Size(72, 21);
            this.textBox_danmianhanLen.TabIndex = 89;
            this.textBox_danmianhanLen.Text = "0";
            this.textBox_danmianhanLen.TextAlign = HorizontalAlignment.Center;
            this.Label55.AutoSize = true;
            this.Label55.Location = new Point(279, 78);
            this.Label55.Name = "Label55";
            this.Label55.Size = new Size(65, 12);
            this.Label55.TabIndex = 88;
            this.Label55.Text = "双面焊接Ln。";
            this.Label50.AutoSize = true;
            this.Label50.Location = new Point(279, 51);
            this.Label50.Name = "Label50";
            this.Label50.Size = new Size(65, 12);
            this.Label50.TabIndex = 87;
            this.Label50.Text = "单面焊接Ln。";
            this.textBox_gujinJiamiLen.CharacterCasing = CharacterCasing.Upper;
            this.textBox_gujinJiamiLen.Font = new Font("宋体", 9f);
            this.textBox_gujinJiamiLen.Location = new Point(107, 158);
            this.textBox_gujinJiamiLen.MaxLength = 10;
            this.textBox_gujinJiamiLen.Name = "textBox_gujinJiamiLen";
            this.textBox_gujinJiamiLen.Size = new Size(46, 21);
            this.textBox_gujinJiamiLen.TabIndex = 85;
            this.textBox_gujinJiamiLen.Text = "175";
            this.textBox_gujinJiamiLen.TextAlign = HorizontalAlignment.Center;
            this.label40.AutoSize = true;
            this.label40.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.label40.ForeColor = Color.Black;
            this.label40.Location = new Point(35, 133);
            this.label40.Name = "label40";
            this.label40.Size = new Size(65, 12);
            this.label40.TabIndex = 86;
            this.label40.Text = "箍筋加密(左)";
            this.Label27.AutoSize = true;
            this.Label27.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.Label27.ForeColor = Color.Black;
            this.Label27.Location = new Point(36, 161);
            this.Label27.Name = "Label27";
            this.Label27.Size = new Size(65, 12);
            this.Label27.TabIndex = 86;
            this.Label27.Text = "箍筋加密(右)";
            this.textBox_lae_lb.Location = new Point(37, 95);
            this.textBox_lae_lb.Mask = "";
            this.textBox_lae_lb.Name = "textBox_lae_lb";
            this.textBox_lae_lb.PromptChar = ' ';
            this.textBox_lae_lb.Size = new Size(115, 21);
            this.textBox_lae_lb.TabIndex = 71;
            this.textBox_lae_lb.TextAlign = HorizontalAlignment.Center;
            this.Button__lae_lb.Cursor = Cursors.Arrow;
            this.Button__lae_lb.FlatStyle = FlatStyle.System;
            this.Button__lae_lb.Location = new Point(158, 92);
            this.Button__lae_lb.Name = "Button__lae_lb";
            this.Button__lae_lb.Size = new Size(23, 25);
            this.Button__lae_lb.TabIndex = 70;
            this.Button__lae_lb.Text = "▼";
            this.Button__lae_lb.UseVisualStyleBackColor = true;
            this.Button__lae_lb.Click += new EventHandler(this.Button_maogu2_Click);
            this.label19.AutoSize = true;
            this.label19.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.label19.ForeColor = Color.Black;
            this.label19.Location = new Point(36, 78);
            this.label19.Name = "label19";
            this.label19.Size = new Size(64, 12);
            this.label19.TabIndex = 69;
            this.label19.Text = "梁拉筋(背)";
            this.textBox_lae_zq.Location = new Point(37, 46);
            this.textBox_lae_zq.Mask = "";
            this.textBox_lae_zq.Name = "textBox_lae_zq";
            this.textBox_lae_zq.PromptChar = ' ';
            this.textBox_lae_zq.Size = new Size(115, 21);
            this.textBox_lae_zq.TabIndex = 57;
            this.textBox_lae_zq.TextAlign = HorizontalAlignment.Center;
            this.textBox_jialijinLen.Location = new Point(351, 156);
            this.textBox_jialijinLen.Name = "textBox_jialijinLen";
            this.textBox_jialijinLen.Size = new Size(71, 21);
            this.textBox_jialijinLen.TabIndex = 56;
            this.textBox_jialijinLen.Text = "50,100";
            this.textBox_jialijinLen.TextAlign = HorizontalAlignment.Center;
            this.Button__lae_zq.Cursor = Cursors.Arrow;
            this.Button__lae_zq.FlatStyle = FlatStyle.System;
            this.Button__lae_zq.Location = new Point(158, 43);
            this.Button__lae_zq.Name = "Button__lae_zq";
            this.Button__lae_zq.Size = new Size(23, 25);
            this.Button__lae_zq.TabIndex = 46;
            this.Button__lae_zq.Text = "▼";
            this.Button__lae_zq.UseVisualStyleBackColor = true;
            this.Button__lae_zq.Click += new EventHandler(this.Button_maogu1_Click);
            this.Label5.AutoSize = true;
            this.Label5.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.Label5.Location = new Point(254, 159);
            this.Label5.Name = "Label5";
            this.Label5.Size = new Size(89, 12);
            this.Label5.TabIndex = 35;
            this.Label5.Text = "加密区长度<400";
            this.Label2.AutoSize = true;
            this.Label2.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.Label2.Location = new Point(290, 24);
            this.Label2.Name = "Label2";
            this.Label2.Size = new Size(53, 12);
            this.Label2.TabIndex = 29;
            this.Label2.Text = "搭接长度";
            this.textBox_dajieLen.Font = new Font("宋体", 9f);
            this.textBox_dajieLen.ForeColor = Color.Black;
            this.textBox_dajieLen.Location = new Point(351, 21);
            this.textBox_dajieLen.Name = "textBox_dajieLen";
            this.textBox_dajieLen.Size = new Size(73, 21);
            this.textBox_dajieLen.TabIndex = 28;
            this.textBox_dajieLen.Text = "750";
            this.textBox_dajieLen.TextAlign = HorizontalAlignment.Center;
            this.Label1.AutoSize = true;
            this.Label1.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.Label1.ForeColor = Color.Black;
            this.Label1.Location = new Point(35, 29);
            this.Label1.Name = "Label1";
            this.Label1.Size = new Size(64, 12);
            this.Label1.TabIndex = 27;
            this.Label1.Text = "梁钢筋(面)";
            this.TabPage2.BackColor = Color.WhiteSmoke;
            this.TabPage2.Controls.Add(this.GroupBox4);
            this.TabPage2.Location = new Point(4, 22);
            this.TabPage2.Name = "TabPage2";
            this.TabPage2.Padding = new Padding(3);
            this.TabPage2.Size = new Size(480, 328);
            this.TabPage2.TabIndex = 1;
            this.TabPage2.Text = "梁原位标注";
            this.GroupBox4.Controls.Add(this.btn_pain);
            this.GroupBox4.Controls.Add(this.btn_pai2);
            this.GroupBox4.Controls.Add(this.btn_pai1);
            this.GroupBox4.Controls.Add(this.label16);
            this.GroupBox4.Controls.Add(this.comboBox_tiaoliang_type);
            this.GroupBox4.Controls.Add(this.label23);
            this.GroupBox4.Controls.Add(this.checkBox_isLbianYanshen5);
            this.GroupBox4.Controls.Add(this.Panel3);
            this.GroupBox4.Controls.Add(this.textBox_yanshenLen_n);
            this.GroupBox4.Controls.Add(this.Label48);
            this.GroupBox4.Controls.Add(this.textBox_yanshenLen_2);
            this.GroupBox4.Controls.Add(this.Label47);
            this.GroupBox4.Controls.Add(this.textBox_yanshenLen_1);
            this.GroupBox4.Controls.Add(this.Label46);
            this.GroupBox4.Location = new Point(9, 9);
            this.GroupBox4.Name = "GroupBox4";
            this.GroupBox4.Size = new Size(462, 313);
            this.GroupBox4.TabIndex = 1;
            this.GroupBox4.TabStop = false;
            this.GroupBox4.Text = "上排筋";
            this.btn_pain.Cursor = Cursors.Arrow;
            this.btn_pain.FlatStyle = FlatStyle.System;
            this.btn_pain.Location = new Point(401, 263);
            this.btn_pain.Name = "btn_pain";
            this.btn_pain.Size = new Size(27, 23);
            this.btn_pain.TabIndex = 69;
            this.btn_pain.Text = "▼";
            this.btn_pain.UseVisualStyleBackColor = true;
            this.btn_pain.Click += new EventHandler(this.btn_pain_Click);
            this.btn_pai2.Cursor = Cursors.Arrow;
            this.btn_pai2.FlatStyle = FlatStyle.System;
            this.btn_pai2.Location = new Point(401, 234);
            this.btn_pai2.Name = "btn_pai2";
            this.btn_pai2.Size = new Size(27, 23);
            this.btn_pai2.TabIndex = 69;
            this.btn_pai2.Text = "▼";
            this.btn_pai2.UseVisualStyleBackColor = true;
            this.btn_pai2.Click += new EventHandler(this.btn_pai2_Click);
            this.btn_pai1.Cursor = Cursors.Arrow;
            this.btn_pai1.FlatStyle = FlatStyle.System;
            this.btn_pai1.Location = new Point(401, 206);
            this.btn_pai1.Name = "btn_pai1";
            this.btn_pai1.Size = new Size(27, 23);
            this.btn_pai1.TabIndex = 69;
            this.btn_pai1.Text = "▼";
            this.btn_pai1.UseVisualStyleBackColor = true;
            this.btn_pai1.Click += new EventHandler(this.btn_pai1_Click);
            this.label16.AutoSize = true;
            this.label16.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.label16.ForeColor = Color.SteelBlue;
            this.label16.Location = new Point(212, 290);
            this.label16.Name = "label16";
            this.label16.Size = new Size(209, 12);
            this.label16.TabIndex = 68;
            this.label16.Text = "※类型由4.2.5变长筋设置确定.默认不变长";
            this.comboBox_tiaoliang_type.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBox_tiaoliang_type.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_tiaoliang_type.FormattingEnabled = true;
            this.comboBox_tiaoliang_type.ItemHeight = 22;
            this.comboBox_tiaoliang_type.Items.AddRange(new object[]
            {
                "一排",
                "二排",
                "三排",
                "四排",
                "五排"
            });
            this.comboBox_tiaoliang_type.Location = new Point(69, 221);
            this.comboBox_tiaoliang_type.Name = "comboBox_tiaoliang_type";
            this.comboBox_tiaoliang_type.Size = new Size(101, 28);
            this.comboBox_tiaoliang_type.TabIndex = 67;
            this.comboBox_tiaoliang_type.DrawItem += new DrawItemEventHandler(this.comboBox_tiaoliang_type_DrawItem);
            this.label23.AutoSize = true;
            this.label23.Location = new Point(34, 224);
            this.label23.Name = "label23";
            this.label23.Size = new Size(29, 24);
            this.label23.TabIndex = 66;
            this.label23.Text = "调梁\r\n类型";
            this.checkBox_isLbianYanshen5.AutoSize = true;
            this.checkBox_isLbianYanshen5.Location = new Point(36, 267);
            this.checkBox_isLbianYanshen5.Name = "checkBox_isLbianYanshen5";
            this.checkBox_isLbianYanshen5.Size = new Size(138, 16);
            this.checkBox_isLbianYanshen5.TabIndex = 65;
            this.checkBox_isLbianYanshen5.Text = "支座上外侧纯跨钢筋延伸";
            this.checkBox_isLbianYanshen5.UseVisualStyleBackColor = true;
            this.Panel3.BackgroundImage = (Image)resources.GetObject("Panel3.BackgroundImage");
            this.Panel3.BackgroundImageLayout = ImageLayout.Stretch;
            this.Panel3.Controls.Add(this.txtboxH_B);
            this.Panel3.Controls.Add(this.textBox_top_KL_LL_wangou);
            this.Panel3.Controls.Add(this.textBox_top_height_0);
            this.Panel3.Controls.Add(this.textBox_top_WKL_wangou);
            this.Panel3.Controls.Add(this.textBox_top_KZL_wangou);
            this.Panel3.Controls.Add(this.textBox_top_tiaoliang_wangou);
            this.Panel3.Controls.Add(this.textBox_top_duopai_suojin);
            this.Panel3.Location = new Point(32, 24);
            this.Panel3.Name = "Panel3";
            this.Panel3.Size = new Size(401, 169);
            this.Panel3.TabIndex = 64;
            this.txtboxH_B.Location = new Point(281, 47);
            this.txtboxH_B.Name = "txtboxH_B";
            this.txtboxH_B.Size = new Size(29, 21);
            this.txtboxH_B.TabIndex = 64;
            this.txtboxH_B.Text = "750";
            this.txtboxH_B.TextAlign = HorizontalAlignment.Center;
            this.textBox_top_KL_LL_wangou.Font = new Font("宋体", 9f);
            this.textBox_top_KL_LL_wangou.Location = new Point(30, 8);
            this.textBox_top_KL_LL_wangou.Name = "textBox_top_KL_LL_wangou";
            this.textBox_top_KL_LL_wangou.Size = new Size(54, 21);
            this.textBox_top_KL_LL_wangou.TabIndex = 31;
            this.textBox_top_KL_LL_wangou.Text = "3d*2";
            this.textBox_top_KL_LL_wangou.TextAlign = HorizontalAlignment.Center;
            this.textBox_top_height_0.Location = new Point(249, 8);
            this.textBox_top_height_0.Mask = "";
            this.textBox_top_height_0.Name = "textBox_top_height_0";
            this.textBox_top_height_0.PromptChar = ' ';
            this.textBox_top_height_0.Size = new Size(54, 21);
            this.textBox_top_height_0.TabIndex = 63;
            this.textBox_top_height_0.Text = "155";
            this.textBox_top_height_0.TextAlign = HorizontalAlignment.Center;
            this.textBox_top_WKL_wangou.Font = new Font("宋体", 9f);
            this.textBox_top_WKL_wangou.Location = new Point(30, 37);
            this.textBox_top_WKL_wangou.Name = "textBox_top_WKL_wangou";
            this.textBox_top_WKL_wangou.Size = new Size(54, 21);
            this.textBox_top_WKL_wangou.TabIndex = 32;
            this.textBox_top_WKL_wangou.Text = "3d";
            this.textBox_top_WKL_wangou.TextAlign = HorizontalAlignment.Center;
            this.textBox_top_KZL_wangou.Font = new Font("宋体", 9f);
            this.textBox_top_KZL_wangou.Location = new Point(30, 66);
            this.textBox_top_KZL_wangou.Name = "textBox_top_KZL_wangou";
            this.textBox_top_KZL_wangou.Size = new Size(54, 21);
            this.textBox_top_KZL_wangou.TabIndex = 33;
            this.textBox_top_KZL_wangou.Text = "3d*2";
            this.textBox_top_KZL_wangou.TextAlign = HorizontalAlignment.Center;
            this.textBox_top_tiaoliang_wangou.Font = new Font("宋体", 9f);
            this.textBox_top_tiaoliang_wangou.Location = new Point(30, 95);
            this.textBox_top_tiaoliang_wangou.Name = "textBox_top_tiaoliang_wangou";
            this.textBox_top_tiaoliang_wangou.Size = new Size(54, 21);
            this.textBox_top_tiaoliang_wangou.TabIndex = 34;
            this.textBox_top_tiaoliang_wangou.Text = "3d*2+d1";
            this.textBox_top_tiaoliang_wangou.TextAlign = HorizontalAlignment.Center;
            this.textBox_top_duopai_suojin.Location = new Point(249, 86);
            this.textBox_top_duopai_suojin.Mask = "9#";
            this.textBox_top_duopai_suojin.Name = "textBox_top_duopai_suojin";
            this.textBox_top_duopai_suojin.PromptChar = ' ';
            this.textBox_top_duopai_suojin.Size = new Size(41, 21);
            this.textBox_top_duopai_suojin.TabIndex = 56;
            this.textBox_top_duopai_suojin.Text = "25";
            this.textBox_top_duopai_suojin.TextAlign = HorizontalAlignment.Center;
            this.textBox_yanshenLen_n.Location = new Point(282, 263);
            this.textBox_yanshenLen_n.Name = "textBox_yanshenLen_n";
            this.textBox_yanshenLen_n.PromptChar = ' ';
            this.textBox_yanshenLen_n.Size = new Size(114, 21);
            this.textBox_yanshenLen_n.TabIndex = 62;
            this.textBox_yanshenLen_n.Text = "1/4SpanL";
            this.textBox_yanshenLen_n.TextAlign = HorizontalAlignment.Center;
            this.Label48.AutoSize = true;
            this.Label48.Location = new Point(208, 268);
            this.Label48.Name = "Label48";
            this.Label48.Size = new Size(71, 12);
            this.Label48.TabIndex = 61;
            this.Label48.Text = "右端点延伸长";
            this.textBox_yanshenLen_2.Location = new Point(282, 235);
            this.textBox_yanshenLen_2.Name = "textBox_yanshenLen_2";
            this.textBox_yanshenLen_2.PromptChar = ' ';
            this.textBox_yanshenLen_2.Size = new Size(114, 21);
            this.textBox_yanshenLen_2.TabIndex = 60;
            this.textBox_yanshenLen_2.Text = "1/4ThreeSpan";
            this.textBox_yanshenLen_2.TextAlign = HorizontalAlignment.Center;
            this.Label47.AutoSize = true;
            this.Label47.Location = new Point(208, 240);
            this.Label47.Name = "Label47";
            this.Label47.Size = new Size(71, 12);
            this.Label47.TabIndex = 59;
            this.Label47.Text = "左端点延伸长";
            this.textBox_yanshenLen_1.Location = new Point(282, 207);
            this.textBox_yanshenLen_1.Name = "textBox_yanshenLen_1";
            this.textBox_yanshenLen_1.PromptChar = ' ';
            this.textBox_yanshenLen_1.Size = new Size(114, 21);
            this.textBox_yanshenLen_1.TabIndex = 58;
            this.textBox_yanshenLen_1.Text = "1/4ThreeSpan";
            this.textBox_yanshenLen_1.TextAlign = HorizontalAlignment.Center;
            this.Label46.AutoSize = true;
            this.Label46.Location = new Point(208, 212);
            this.Label46.Name = "Label46";
            this.Label46.Size = new Size(71, 12);
            this.Label46.TabIndex = 57;
            this.Label46.Text = "右端点延伸长";
            this.TabPage3.BackColor = Color.WhiteSmoke;
            this.TabPage3.Controls.Add(this.GroupBox5);
            this.TabPage3.Location = new Point(4, 22);
            this.TabPage3.Name = "TabPage3";
            this.TabPage3.Padding = new Padding(3);
            this.TabPage3.Size = new Size(480, 328);
            this.TabPage3.TabIndex = 2;
            this.TabPage3.Text = "梁原位标注(下)";
            this.GroupBox5.Controls.Add(this.Panel4);
            this.GroupBox5.Location = new Point(9, 9);
            this.GroupBox5.Name = "GroupBox5";
            this.GroupBox5.Size = new Size(462, 313);
            this.GroupBox5.TabIndex = 2;
            this.GroupBox5.TabStop = false;
            this.GroupBox5.Text = "下排筋";
            this.Panel4.BackColor = Color.White;
            this.Panel4.BackgroundImage = (Image)resources.GetObject("Panel4.BackgroundImage");
            this.Panel4.BackgroundImageLayout = ImageLayout.Stretch;
            this.Panel4.Controls.Add(this.checkBox_L_wangou_135);
            this.Panel4.Controls.Add(this.comboBox_jiaodu);
            this.Panel4.Controls.Add(this.textBox_bottom_duopai_suojin);
            this.Panel4.Controls.Add(this.textBox_bottom_L_JZL_maogu);
            this.Panel4.Controls.Add(this.textBox_bottom_shangpingLen);
            this.Panel4.Controls.Add(this.textBox_bottom_tiaoliang_maogu);
            this.Panel4.Controls.Add(this.textBox_bottom_height);
            this.Panel4.Controls.Add(this.textBox_bottom_L_JZL_wangou);
            this.Panel4.Controls.Add(this.textBox_bottom_peizhi);
            this.Panel4.Controls.Add(this.textBox_bottom_KL_LL_wangou);
            this.Panel4.Location = new Point(27, 38);
            this.Panel4.Name = "Panel4";
            this.Panel4.Size = new Size(412, 237);
            this.Panel4.TabIndex = 75;
            this.checkBox_L_wangou_135.AutoSize = true;
            this.checkBox_L_wangou_135.Checked = true;
            this.checkBox_L_wangou_135.CheckState = CheckState.Checked;
            this.checkBox_L_wangou_135.Location = new Point(91, 67);
            this.checkBox_L_wangou_135.Name = "checkBox_L_wangou_135";
            this.checkBox_L_wangou_135.Size = new Size(108, 16);
            this.checkBox_L_wangou_135.TabIndex = 101;
            this.checkBox_L_wangou_135.Text = "L钢筋输入6d增长";
            this.checkBox_L_wangou_135.UseVisualStyleBackColor = true;
            this.comboBox_jiaodu.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_jiaodu.DropDownWidth = 50;
            this.comboBox_jiaodu.FormattingEnabled = true;
            this.comboBox_jiaodu.Items.AddRange(new object[]
            {
                "135",
                "90",
                "180"
            });
            this.comboBox_jiaodu.Location = new Point(221, 205);
            this.comboBox_jiaodu.Name = "comboBox_jiaodu";
            this.comboBox_jiaodu.Size = new Size(48, 20);
            this.comboBox_jiaodu.TabIndex = 75;
            this.textBox_bottom_duopai_suojin.Location = new Point(258, 71);
            this.textBox_bottom_duopai_suojin.Mask = "9#";
            this.textBox_bottom_duopai_suojin.Name = "textBox_bottom_duopai_suojin";
            this.textBox_bottom_duopai_suojin.PromptChar = ' ';
            this.textBox_bottom_duopai_suojin.Size = new Size(41, 21);
            this.textBox_bottom_duopai_suojin.TabIndex = 59;
            this.textBox_bottom_duopai_suojin.Text = "25";
            this.textBox_bottom_duopai_suojin.TextAlign = HorizontalAlignment.Center;
            this.textBox_bottom_L_JZL_maogu.Location = new Point(30, 121);
            this.textBox_bottom_L_JZL_maogu.Name = "textBox_bottom_L_JZL_maogu";
            this.textBox_bottom_L_JZL_maogu.PromptChar = ' ';
            this.textBox_bottom_L_JZL_maogu.Size = new Size(54, 21);
            this.textBox_bottom_L_JZL_maogu.TabIndex = 74;
            this.textBox_bottom_L_JZL_maogu.Text = "15d";
            this.textBox_bottom_L_JZL_maogu.TextAlign = HorizontalAlignment.Center;
            this.textBox_bottom_shangpingLen.Font = new Font("宋体", 9f);
            this.textBox_bottom_shangpingLen.Location = new Point(267, 140);
            this.textBox_bottom_shangpingLen.Name = "textBox_bottom_shangpingLen";
            this.textBox_bottom_shangpingLen.Size = new Size(54, 21);
            this.textBox_bottom_shangpingLen.TabIndex = 54;
            this.textBox_bottom_shangpingLen.Text = "主筋保护层";
            this.textBox_bottom_shangpingLen.TextAlign = HorizontalAlignment.Center;
            this.textBox_bottom_tiaoliang_maogu.Location = new Point(30, 148);
            this.textBox_bottom_tiaoliang_maogu.Name = "textBox_bottom_tiaoliang_maogu";
            this.textBox_bottom_tiaoliang_maogu.PromptChar = ' ';
            this.textBox_bottom_tiaoliang_maogu.Size = new Size(54, 21);
            this.textBox_bottom_tiaoliang_maogu.TabIndex = 73;
            this.textBox_bottom_tiaoliang_maogu.Text = "15d+d1";
            this.textBox_bottom_tiaoliang_maogu.TextAlign = HorizontalAlignment.Center;
            this.textBox_bottom_height.Location = new Point(267, 164);
            this.textBox_bottom_height.Mask = "9999";
            this.textBox_bottom_height.Name = "textBox_bottom_height";
            this.textBox_bottom_height.PromptChar = ' ';
            this.textBox_bottom_height.Size = new Size(54, 21);
            this.textBox_bottom_height.TabIndex = 60;
            this.textBox_bottom_height.Text = "155";
            this.textBox_bottom_height.TextAlign = HorizontalAlignment.Center;
            this.textBox_bottom_L_JZL_wangou.Font = new Font("宋体", 9f);
            this.textBox_bottom_L_JZL_wangou.Location = new Point(30, 37);
            this.textBox_bottom_L_JZL_wangou.Name = "textBox_bottom_L_JZL_wangou";
            this.textBox_bottom_L_JZL_wangou.Size = new Size(54, 21);
            this.textBox_bottom_L_JZL_wangou.TabIndex = 32;
            this.textBox_bottom_L_JZL_wangou.Text = "15d+t";
            this.textBox_bottom_L_JZL_wangou.TextAlign = HorizontalAlignment.Center;
            this.textBox_bottom_peizhi.Location = new Point(267, 116);
            this.textBox_bottom_peizhi.Mask = "";
            this.textBox_bottom_peizhi.Name = "textBox_bottom_peizhi";
            this.textBox_bottom_peizhi.PromptChar = ' ';
            this.textBox_bottom_peizhi.Size = new Size(54, 21);
            this.textBox_bottom_peizhi.TabIndex = 72;
            this.textBox_bottom_peizhi.Text = "5";
            this.textBox_bottom_peizhi.TextAlign = HorizontalAlignment.Center;
            this.textBox_bottom_KL_LL_wangou.Font = new Font("宋体", 9f);
            this.textBox_bottom_KL_LL_wangou.Location = new Point(30, 8);
            this.textBox_bottom_KL_LL_wangou.Name = "textBox_bottom_KL_LL_wangou";
            this.textBox_bottom_KL_LL_wangou.Size = new Size(54, 21);
            this.textBox_bottom_KL_LL_wangou.TabIndex = 31;
            this.textBox_bottom_KL_LL_wangou.Text = "15d";
            this.textBox_bottom_KL_LL_wangou.TextAlign = HorizontalAlignment.Center;
            this.TabPage5.BackColor = Color.WhiteSmoke;
            this.TabPage5.Controls.Add(this.GroupBox7);
            this.TabPage5.Location = new Point(4, 22);
            this.TabPage5.Name = "TabPage5";
            this.TabPage5.Padding = new Padding(3);
            this.TabPage5.Size = new Size(480, 328);
            this.TabPage5.TabIndex = 4;
            this.TabPage5.Text = "腰筋";
            this.GroupBox7.Controls.Add(this.button_yaojin_shili);
            this.GroupBox7.Controls.Add(this.Panel5);
            this.GroupBox7.Controls.Add(this.button_yaojin_save);
            this.GroupBox7.Controls.Add(this.button_yaojin_open);
            this.GroupBox7.Controls.Add(this.Label37);
            this.GroupBox7.Controls.Add(this.textBox_yaojin_table);
            this.GroupBox7.Location = new Point(9, 9);
            this.GroupBox7.Name = "GroupBox7";
            this.GroupBox7.Size = new Size(462, 313);
            this.GroupBox7.TabIndex = 4;
            this.GroupBox7.TabStop = false;
            this.GroupBox7.Text = "腰筋";
            this.button_yaojin_shili.BackColor = Color.DarkGray;
            this.button_yaojin_shili.ForeColor = Color.White;
            this.button_yaojin_shili.Location = new Point(22, 272);
            this.button_yaojin_shili.Name = "button_yaojin_shili";
            this.button_yaojin_shili.Size = new Size(49, 22);
            this.button_yaojin_shili.TabIndex = 84;
            this.button_yaojin_shili.Text = "示例";
            this.button_yaojin_shili.UseVisualStyleBackColor = false;
            this.button_yaojin_shili.Click += new EventHandler(this.button_yaojin_shili_Click);
            this.Panel5.BackgroundImage = (Image)resources.GetObject("Panel5.BackgroundImage");
            this.Panel5.BackgroundImageLayout = ImageLayout.Stretch;
            this.Panel5.Controls.Add(this.checkBox_LL_600);
            this.Panel5.Controls.Add(this.textBox_yaojin_fubanHeight);
            this.Panel5.Controls.Add(this.textBox_yaojin_banhou);
            this.Panel5.Controls.Add(this.textBox_yaojin_yaojin);
            this.Panel5.Controls.Add(this.textBox_yaojin_wangou);
            this.Panel5.Controls.Add(this.textBox_yaojin_G_maogu);
            this.Panel5.Controls.Add(this.textBox_yaojin_G_dajie);
            this.Panel5.Controls.Add(this.textBox_yaojin_N_dajie);
            this.Panel5.Controls.Add(this.textBox_yaojin_N_maogu);
            this.Panel5.Location = new Point(21, 20);
            this.Panel5.Name = "Panel5";
            this.Panel5.Size = new Size(423, 145);
            this.Panel5.TabIndex = 83;
            this.textBox_yaojin_fubanHeight.Location = new Point(110, 119);
            this.textBox_yaojin_fubanHeight.Mask = "9999";
            this.textBox_yaojin_fubanHeight.Name = "textBox_yaojin_fubanHeight";
            this.textBox_yaojin_fubanHeight.PromptChar = ' ';
            this.textBox_yaojin_fubanHeight.Size = new Size(38, 21);
            this.textBox_yaojin_fubanHeight.TabIndex = 82;
            this.textBox_yaojin_fubanHeight.Text = "800";
            this.textBox_yaojin_fubanHeight.TextAlign = HorizontalAlignment.Center;
            this.textBox_yaojin_banhou.Location = new Point(347, 119);
            this.textBox_yaojin_banhou.Mask = "9999";
            this.textBox_yaojin_banhou.Name = "textBox_yaojin_banhou";
            this.textBox_yaojin_banhou.PromptChar = ' ';
            this.textBox_yaojin_banhou.Size = new Size(38, 21);
            this.textBox_yaojin_banhou.TabIndex = 80;
            this.textBox_yaojin_banhou.Text = "200";
            this.textBox_yaojin_banhou.TextAlign = HorizontalAlignment.Center;
            this.textBox_yaojin_yaojin.Location = new Point(237, 119);
            this.textBox_yaojin_yaojin.Mask = "";
            this.textBox_yaojin_yaojin.Name = "textBox_yaojin_yaojin";
            this.textBox_yaojin_yaojin.PromptChar = ' ';
            this.textBox_yaojin_yaojin.Size = new Size(38, 21);
            this.textBox_yaojin_yaojin.TabIndex = 71;
            this.textBox_yaojin_yaojin.Text = "900";
            this.textBox_yaojin_yaojin.TextAlign = HorizontalAlignment.Center;
            this.textBox_yaojin_wangou.Font = new Font("宋体", 9f);
            this.textBox_yaojin_wangou.Location = new Point(9, 6);
            this.textBox_yaojin_wangou.Name = "textBox_yaojin_wangou";
            this.textBox_yaojin_wangou.Size = new Size(54, 21);
            this.textBox_yaojin_wangou.TabIndex = 31;
            this.textBox_yaojin_wangou.Text = "15d";
            this.textBox_yaojin_wangou.TextAlign = HorizontalAlignment.Center;
            this.textBox_yaojin_G_maogu.Font = new Font("宋体", 9f);
            this.textBox_yaojin_G_maogu.Location = new Point(148, 3);
            this.textBox_yaojin_G_maogu.Name = "textBox_yaojin_G_maogu";
            this.textBox_yaojin_G_maogu.Size = new Size(54, 21);
            this.textBox_yaojin_G_maogu.TabIndex = 33;
            this.textBox_yaojin_G_maogu.Text = "15d+0.5H+搭接";
            this.textBox_yaojin_G_maogu.TextAlign = HorizontalAlignment.Center;
            this.textBox_yaojin_G_dajie.Font = new Font("宋体", 9f);
            this.textBox_yaojin_G_dajie.Location = new Point(291, 4);
            this.textBox_yaojin_G_dajie.Name = "textBox_yaojin_G_dajie";
            this.textBox_yaojin_G_dajie.Size = new Size(83, 21);
            this.textBox_yaojin_G_dajie.TabIndex = 58;
            this.textBox_yaojin_G_dajie.Text = "15d+弯钩";
            this.textBox_yaojin_G_dajie.TextAlign = HorizontalAlignment.Center;
            this.textBox_yaojin_N_dajie.Font = new Font("宋体", 9f);
            this.textBox_yaojin_N_dajie.Location = new Point(291, 31);
            this.textBox_yaojin_N_dajie.Name = "textBox_yaojin_N_dajie";
            this.textBox_yaojin_N_dajie.Size = new Size(83, 21);
            this.textBox_yaojin_N_dajie.TabIndex = 59;
            this.textBox_yaojin_N_dajie.Text = "15d";
            this.textBox_yaojin_N_dajie.TextAlign = HorizontalAlignment.Center;
            this.textBox_yaojin_N_maogu.Font = new Font("宋体", 9f);
            this.textBox_yaojin_N_maogu.Location = new Point(148, 28);
            this.textBox_yaojin_N_maogu.Name = "textBox_yaojin_N_maogu";
            this.textBox_yaojin_N_maogu.Size = new Size(54, 21);
            this.textBox_yaojin_N_maogu.TabIndex = 34;
            this.textBox_yaojin_N_maogu.Text = "250,15d";
            this.textBox_yaojin_N_maogu.TextAlign = HorizontalAlignment.Center;
            this.button_yaojin_save.Location = new Point(22, 242);
            this.button_yaojin_save.Name = "button_yaojin_save";
            this.button_yaojin_save.Size = new Size(49, 22);
            this.button_yaojin_save.TabIndex = 79;
            this.button_yaojin_save.Text = "保 存";
            this.button_yaojin_save.UseVisualStyleBackColor = true;
            this.button_yaojin_save.Click += new EventHandler(this.button_yaojin_save_Click);
            this.button_yaojin_open.Location = new Point(22, 212);
            this.button_yaojin_open.Name = "button_yaojin_open";
            this.button_yaojin_open.Size = new Size(49, 22);
            this.button_yaojin_open.TabIndex = 78;
            this.button_yaojin_open.Text = "导 入";
            this.button_yaojin_open.UseVisualStyleBackColor = true;
            this.button_yaojin_open.Click += new EventHandler(this.button_yaojin_open_Click);
            this.Label37.AutoSize = true;
            this.Label37.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.Label37.Location = new Point(22, 186);
            this.Label37.Name = "Label37";
            this.Label37.Size = new Size(49, 14);
            this.Label37.TabIndex = 56;
            this.Label37.Text = "腰筋表";
            this.textBox_yaojin_table.AcceptsReturn = true;
            this.textBox_yaojin_table.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.textBox_yaojin_table.ForeColor = Color.Green;
            this.textBox_yaojin_table.Location = new Point(80, 182);
            this.textBox_yaojin_table.Multiline = true;
            this.textBox_yaojin_table.Name = "textBox_yaojin_table";
            this.textBox_yaojin_table.ScrollBars = ScrollBars.Vertical;
            this.textBox_yaojin_table.Size = new Size(364, 120);
            this.textBox_yaojin_table.TabIndex = 55;
            this.TabPage4.BackColor = Color.WhiteSmoke;
            this.TabPage4.Controls.Add(this.GroupBox6);
            this.TabPage4.Location = new Point(4, 22);
            this.TabPage4.Name = "TabPage4";
            this.TabPage4.Padding = new Padding(3);
            this.TabPage4.Size = new Size(480, 328);
            this.TabPage4.TabIndex = 3;
            this.TabPage4.Text = "箍筋";
            this.GroupBox6.Controls.Add(this.checkBox_Lgujin_5d);
            this.GroupBox6.Controls.Add(this.textBox_dajiejiagu_jianju);
            this.GroupBox6.Controls.Add(this.label30);
            this.GroupBox6.Controls.Add(this.textBox_neigu_widthadd);
            this.GroupBox6.Controls.Add(this.textBox_diaojin_num);
            this.GroupBox6.Controls.Add(this.label9);
            this.GroupBox6.Controls.Add(this.label18);
            this.GroupBox6.Controls.Add(this.label13);
            this.GroupBox6.Controls.Add(this.comboBox_gujin_neigujunfen);
            this.GroupBox6.Controls.Add(this.button_gujin_shili);
            this.GroupBox6.Controls.Add(this.Label6);
            this.GroupBox6.Controls.Add(this.textBox_neigu_quzheng);
            this.GroupBox6.Controls.Add(this.Panel6);
            this.GroupBox6.Controls.Add(this.button_gujin_save);
            this.GroupBox6.Controls.Add(this.button_gujin_open);
            this.GroupBox6.Controls.Add(this.Label12);
            this.GroupBox6.Controls.Add(this.textBox_gujin_danzhi_len);
            this.GroupBox6.Controls.Add(this.textBox_gujin_height);
            this.GroupBox6.Controls.Add(this.textBox_gujin_lagou_len);
            this.GroupBox6.Controls.Add(this.textBox_gujin_width);
            this.GroupBox6.Controls.Add(this.Label28);
            this.GroupBox6.Controls.Add(this.textBox_lagou_zhijing);
            this.GroupBox6.Controls.Add(this.Label22);
            this.GroupBox6.Controls.Add(this.Label33);
            this.GroupBox6.Controls.Add(this.Label34);
            this.GroupBox6.Controls.Add(this.textBox_gujin_table);
            this.GroupBox6.Controls.Add(this.Label31);
            this.GroupBox6.Location = new Point(9, 9);
            this.GroupBox6.Name = "GroupBox6";
            this.GroupBox6.Size = new Size(462, 313);
            this.GroupBox6.TabIndex = 3;
            this.GroupBox6.TabStop = false;
            this.GroupBox6.Text = "箍筋";
            this.checkBox_Lgujin_5d.AutoSize = true;
            this.checkBox_Lgujin_5d.Location = new Point(127, 152);
            this.checkBox_Lgujin_5d.Name = "checkBox_Lgujin_5d";
            this.checkBox_Lgujin_5d.Size = new Size(108, 16);
            this.checkBox_Lgujin_5d.TabIndex = 101;
            this.checkBox_Lgujin_5d.Text = "L钢筋输入5d增长";
            this.checkBox_Lgujin_5d.UseVisualStyleBackColor = true;
            this.textBox_dajiejiagu_jianju.Location = new Point(411, 88);
            this.textBox_dajiejiagu_jianju.Mask = "9999";
            this.textBox_dajiejiagu_jianju.Name = "textBox_dajiejiagu_jianju";
            this.textBox_dajiejiagu_jianju.PromptChar = ' ';
            this.textBox_dajiejiagu_jianju.Size = new Size(30, 21);
            this.textBox_dajiejiagu_jianju.TabIndex = 94;
            this.textBox_dajiejiagu_jianju.Text = "1";
            this.textBox_dajiejiagu_jianju.TextAlign = HorizontalAlignment.Center;
            this.label30.AutoSize = true;
            this.label30.Location = new Point(352, 92);
            this.label30.Name = "label30";
            this.label30.Size = new Size(59, 12);
            this.label30.TabIndex = 93;
            this.label30.Text = "搭接间距n";
            this.textBox_neigu_widthadd.Location = new Point(308, 88);
            this.textBox_neigu_widthadd.Name = "textBox_neigu_widthadd";
            this.textBox_neigu_widthadd.PromptChar = ' ';
            this.textBox_neigu_widthadd.Size = new Size(34, 21);
            this.textBox_neigu_widthadd.TabIndex = 92;
            this.textBox_neigu_widthadd.Text = "0";
            this.textBox_neigu_widthadd.TextAlign = HorizontalAlignment.Center;
            this.textBox_diaojin_num.CharacterCasing = CharacterCasing.Upper;
            this.textBox_diaojin_num.Font = new Font("宋体", 9f);
            this.textBox_diaojin_num.Location = new Point(288, 150);
            this.textBox_diaojin_num.Name = "textBox_diaojin_num";
            this.textBox_diaojin_num.Size = new Size(153, 21);
            this.textBox_diaojin_num.TabIndex = 91;
            this.textBox_diaojin_num.Text = "Φ10";
            this.textBox_diaojin_num.TextAlign = HorizontalAlignment.Center;
            this.label9.AutoSize = true;
            this.label9.Location = new Point(255, 147);
            this.label9.Name = "label9";
            this.label9.Size = new Size(29, 24);
            this.label9.TabIndex = 90;
            this.label9.Text = "吊筋\r\n号数";
            this.label18.AutoSize = true;
            this.label18.ForeColor = Color.Black;
            this.label18.Location = new Point(255, 92);
            this.label18.Name = "label18";
            this.label18.Size = new Size(53, 12);
            this.label18.TabIndex = 89;
            this.label18.Text = "内箍扩宽";
            this.label13.AutoSize = true;
            this.label13.Location = new Point(255, 32);
            this.label13.Name = "label13";
            this.label13.Size = new Size(77, 12);
            this.label13.TabIndex = 87;
            this.label13.Text = "内箍布筋方式";
            this.comboBox_gujin_neigujunfen.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_gujin_neigujunfen.FormattingEnabled = true;
            this.comboBox_gujin_neigujunfen.Items.AddRange(new object[]
            {
                "均匀布置",
                "间距布置",
                "斜边定位,右端均匀布置",
                "斜边定位,右端固定间距"
            });
            this.comboBox_gujin_neigujunfen.Location = new Point(334, 28);
            this.comboBox_gujin_neigujunfen.Name = "comboBox_gujin_neigujunfen";
            this.comboBox_gujin_neigujunfen.Size = new Size(107, 20);
            this.comboBox_gujin_neigujunfen.TabIndex = 86;
            this.button_gujin_shili.BackColor = Color.DarkGray;
            this.button_gujin_shili.ForeColor = Color.White;
            this.button_gujin_shili.Location = new Point(22, 272);
            this.button_gujin_shili.Name = "button_gujin_shili";
            this.button_gujin_shili.Size = new Size(47, 22);
            this.button_gujin_shili.TabIndex = 85;
            this.button_gujin_shili.Text = "示例";
            this.button_gujin_shili.UseVisualStyleBackColor = false;
            this.button_gujin_shili.Click += new EventHandler(this.button_gujin_shili_Click);
            this.Label6.AutoSize = true;
            this.Label6.Location = new Point(255, 61);
            this.Label6.Name = "Label6";
            this.Label6.Size = new Size(77, 12);
            this.Label6.TabIndex = 80;
            this.Label6.Text = "内箍起始位置";
            this.textBox_neigu_quzheng.CharacterCasing = CharacterCasing.Upper;
            this.textBox_neigu_quzheng.Font = new Font("宋体", 9f);
            this.textBox_neigu_quzheng.Location = new Point(334, 58);
            this.textBox_neigu_quzheng.Name = "textBox_neigu_quzheng";
            this.textBox_neigu_quzheng.Size = new Size(107, 21);
            this.textBox_neigu_quzheng.TabIndex = 79;
            this.textBox_neigu_quzheng.Text = "15";
            this.textBox_neigu_quzheng.TextAlign = HorizontalAlignment.Center;
            this.Panel6.BackgroundImage = (Image)resources.GetObject("Panel6.BackgroundImage");
            this.Panel6.BackgroundImageLayout = ImageLayout.Stretch;
            this.Panel6.Controls.Add(this.textBox_gujinzj_zjbj);
            this.Panel6.Location = new Point(17, 33);
            this.Panel6.Name = "Panel6";
            this.Panel6.Size = new Size(106, 120);
            this.Panel6.TabIndex = 78;
            this.textBox_gujinzj_zjbj.BorderStyle = BorderStyle.None;
            this.textBox_gujinzj_zjbj.ForeColor = Color.Blue;
            this.textBox_gujinzj_zjbj.Location = new Point(6, 106);
            this.textBox_gujinzj_zjbj.Mask = "9999";
            this.textBox_gujinzj_zjbj.Name = "textBox_gujinzj_zjbj";
            this.textBox_gujinzj_zjbj.PromptChar = ' ';
            this.textBox_gujinzj_zjbj.Size = new Size(30, 14);
            this.textBox_gujinzj_zjbj.TabIndex = 94;
            this.textBox_gujinzj_zjbj.Text = "4";
            this.textBox_gujinzj_zjbj.TextAlign = HorizontalAlignment.Center;
            this.button_gujin_save.Location = new Point(21, 243);
            this.button_gujin_save.Name = "button_gujin_save";
            this.button_gujin_save.Size = new Size(48, 22);
            this.button_gujin_save.TabIndex = 77;
            this.button_gujin_save.Text = "保 存";
            this.button_gujin_save.UseVisualStyleBackColor = true;
            this.button_gujin_save.Click += new EventHandler(this.button_gujin_save_Click);
            this.button_gujin_open.Location = new Point(21, 215);
            this.button_gujin_open.Name = "button_gujin_open";
            this.button_gujin_open.Size = new Size(48, 22);
            this.button_gujin_open.TabIndex = 76;
            this.button_gujin_open.Text = "导 入";
            this.button_gujin_open.UseVisualStyleBackColor = true;
            this.button_gujin_open.Click += new EventHandler(this.button_gujin_open_Click);
            this.Label12.AutoSize = true;
            this.Label12.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.Label12.Location = new Point(22, 191);
            this.Label12.Name = "Label12";
            this.Label12.Size = new Size(49, 14);
            this.Label12.TabIndex = 73;
            this.Label12.Text = "箍筋表";
            this.Label12.TextAlign = ContentAlignment.TopCenter;
            this.textBox_gujin_danzhi_len.Location = new Point(127, 93);
            this.textBox_gujin_danzhi_len.Mask = "";
            this.textBox_gujin_danzhi_len.Name = "textBox_gujin_danzhi_len";
            this.textBox_gujin_danzhi_len.PromptChar = ' ';
            this.textBox_gujin_danzhi_len.Size = new Size(42, 21);
            this.textBox_gujin_danzhi_len.TabIndex = 71;
            this.textBox_gujin_danzhi_len.Text = "200";
            this.textBox_gujin_danzhi_len.TextAlign = HorizontalAlignment.Center;
            this.textBox_gujin_height.Location = new Point(127, 59);
            this.textBox_gujin_height.Mask = "";
            this.textBox_gujin_height.Name = "textBox_gujin_height";
            this.textBox_gujin_height.PromptChar = ' ';
            this.textBox_gujin_height.Size = new Size(42, 21);
            this.textBox_gujin_height.TabIndex = 70;
            this.textBox_gujin_height.Text = "800";
            this.textBox_gujin_height.TextAlign = HorizontalAlignment.Center;
            this.textBox_gujin_lagou_len.Location = new Point(127, 122);
            this.textBox_gujin_lagou_len.Mask = "";
            this.textBox_gujin_lagou_len.Name = "textBox_gujin_lagou_len";
            this.textBox_gujin_lagou_len.PromptChar = ' ';
            this.textBox_gujin_lagou_len.Size = new Size(42, 21);
            this.textBox_gujin_lagou_len.TabIndex = 69;
            this.textBox_gujin_lagou_len.Text = "150";
            this.textBox_gujin_lagou_len.TextAlign = HorizontalAlignment.Center;
            this.textBox_gujin_width.Location = new Point(127, 31);
            this.textBox_gujin_width.Mask = "";
            this.textBox_gujin_width.Name = "textBox_gujin_width";
            this.textBox_gujin_width.PromptChar = ' ';
            this.textBox_gujin_width.Size = new Size(42, 21);
            this.textBox_gujin_width.TabIndex = 68;
            this.textBox_gujin_width.Text = "400";
            this.textBox_gujin_width.TextAlign = HorizontalAlignment.Center;
            this.Label28.AutoSize = true;
            this.Label28.Location = new Point(255, 123);
            this.Label28.Name = "Label28";
            this.Label28.Size = new Size(29, 12);
            this.Label28.TabIndex = 67;
            this.Label28.Text = "直径";
            this.textBox_lagou_zhijing.CharacterCasing = CharacterCasing.Upper;
            this.textBox_lagou_zhijing.Font = new Font("宋体", 9f);
            this.textBox_lagou_zhijing.Location = new Point(288, 119);
            this.textBox_lagou_zhijing.Name = "textBox_lagou_zhijing";
            this.textBox_lagou_zhijing.Size = new Size(153, 21);
            this.textBox_lagou_zhijing.TabIndex = 66;
            this.textBox_lagou_zhijing.Text = "Φ8";
            this.textBox_lagou_zhijing.TextAlign = HorizontalAlignment.Center;
            this.Label22.AutoSize = true;
            this.Label22.Location = new Point(171, 97);
            this.Label22.Name = "Label22";
            this.Label22.Size = new Size(77, 12);
            this.Label22.TabIndex = 63;
            this.Label22.Text = "单肢箍延伸量";
            this.Label33.AutoSize = true;
            this.Label33.Location = new Point(171, 63);
            this.Label33.Name = "Label33";
            this.Label33.Size = new Size(65, 12);
            this.Label33.TabIndex = 61;
            this.Label33.Text = "箍筋定位高";
            this.Label34.AutoSize = true;
            this.Label34.Location = new Point(171, 127);
            this.Label34.Name = "Label34";
            this.Label34.Size = new Size(65, 12);
            this.Label34.TabIndex = 60;
            this.Label34.Text = "拉筋间距起始";
            this.textBox_gujin_table.AcceptsReturn = true;
            this.textBox_gujin_table.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.textBox_gujin_table.ForeColor = Color.Green;
            this.textBox_gujin_table.Location = new Point(83, 188);
            this.textBox_gujin_table.Multiline = true;
            this.textBox_gujin_table.Name = "textBox_gujin_table";
            this.textBox_gujin_table.ScrollBars = ScrollBars.Vertical;
            this.textBox_gujin_table.Size = new Size(358, 112);
            this.textBox_gujin_table.TabIndex = 55;
            this.Label31.AutoSize = true;
            this.Label31.Location = new Point(171, 36);
            this.Label31.Name = "Label31";
            this.Label31.Size = new Size(65, 12);
            this.Label31.TabIndex = 38;
            this.Label31.Text = "梁定位宽度";
            this.TabPage7.BackColor = Color.WhiteSmoke;
            this.TabPage7.Controls.Add(this.GroupBox9);
            this.TabPage7.Location = new Point(4, 22);
            this.TabPage7.Name = "TabPage7";
            this.TabPage7.Padding = new Padding(3);
            this.TabPage7.Size = new Size(480, 328);
            this.TabPage7.TabIndex = 6;
            this.TabPage7.Text = "文件规格";
            this.GroupBox9.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.GroupBox9.Controls.Add(this.dgv_yuancai);
            this.GroupBox9.Location = new Point(9, 9);
            this.GroupBox9.Name = "GroupBox9";
            this.GroupBox9.Size = new Size(462, 313);
            this.GroupBox9.TabIndex = 4;
            this.GroupBox9.TabStop = false;
            this.GroupBox9.Text = "文件规格";
            this.dgv_yuancai.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.dgv_yuancai.ColumnHeadersDefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleCenter,
                BackColor = SystemColors.Control,
                Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134),
                ForeColor = SystemColors.WindowText,
                SelectionBackColor = SystemColors.Highlight,
                SelectionForeColor = SystemColors.HighlightText,
                WrapMode = DataGridViewTriState.True
            };
            this.dgv_yuancai.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_yuancai.Columns.AddRange(new DataGridViewColumn[]
            {
                this.Column_zj,
                this.Column_yc,
                this.Column_sbj,
                this.Column_yj,
                this.Column_xbj,
                this.ColMoShu
            });
            this.dgv_yuancai.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleCenter,
                BackColor = SystemColors.Window,
                Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134),
                ForeColor = SystemColors.ControlText,
                SelectionBackColor = SystemColors.Highlight,
                SelectionForeColor = SystemColors.HighlightText,
                WrapMode = DataGridViewTriState.False
            };
            this.dgv_yuancai.Location = new Point(12, 25);
            this.dgv_yuancai.Name = "dgv_yuancai";
            this.dgv_yuancai.RowHeadersDefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                BackColor = SystemColors.Control,
                Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134),
                ForeColor = SystemColors.WindowText,
                SelectionBackColor = SystemColors.Highlight,
                SelectionForeColor = SystemColors.HighlightText,
                WrapMode = DataGridViewTriState.True
            };
            this.dgv_yuancai.RowHeadersWidth = 25;
            this.dgv_yuancai.RowTemplate.Height = 23;
            this.dgv_yuancai.Size = new Size(438, 269);
            this.dgv_yuancai.TabIndex = 0;
            this.dgv_yuancai.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.dgv_yuancai_CellBeginEdit);
            this.dgv_yuancai.CellEndEdit += new DataGridViewCellEventHandler(this.dgv_yuancai_CellEndEdit);
            this.dgv_yuancai.CellMouseDown += new DataGridViewCellMouseEventHandler(this.dgv_yuancai_CellMouseDown);
            this.dgv_yuancai.MouseDown += new MouseEventHandler(this.dgv_yuancai_MouseDown);
            this.dgv_yuancai.MouseLeave += new EventHandler(this.dgv_yuancai_MouseLeave);
            this.Column_zj.HeaderText = "主筋";
            this.Column_zj.Name = "Column_zj";
            this.Column_zj.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column_zj.Width = 45;
            this.Column_yc.HeaderText = "原文";
            this.Column_yc.Name = "Column_yc";
            this.Column_yc.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column_yc.Width = 45;
            this.Column_sbj.HeaderText = "上部筋";
            this.Column_sbj.Name = "Column_sbj";
            this.Column_sbj.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column_sbj.Width = 50;
            this.Column_yj.HeaderText = "腰筋";
            this.Column_yj.Name = "Column_yj";
            this.Column_yj.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column_yj.Width = 50;
            this.Column_xbj.HeaderText = "下部筋";
            this.Column_xbj.Name = "Column_xbj";
            this.Column_xbj.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column_xbj.Width = 50;
            this.ColMoShu.HeaderText = "模数";
            this.ColMoShu.Name = "ColMoShu";
            this.ColMoShu.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.ColMoShu.Width = 170;
            this.TabPage6.BackColor = Color.WhiteSmoke;
            this.TabPage6.Controls.Add(this.GroupBox8);
            this.TabPage6.Location = new Point(4, 22);
            this.TabPage6.Name = "TabPage6";
            this.TabPage6.Padding = new Padding(3);
            this.TabPage6.Size = new Size(480, 328);
            this.TabPage6.TabIndex = 5;
            this.TabPage6.Text = "料表";
            this.GroupBox8.Controls.Add(this.button_LL_shili);
            this.GroupBox8.Controls.Add(this.button_LL_shiqu);
            this.GroupBox8.Controls.Add(this.button_LL_save);
            this.GroupBox8.Controls.Add(this.button_LL_daoru);
            this.GroupBox8.Controls.Add(this.textBox_LL_table);
            this.GroupBox8.Location = new Point(9, 9);
            this.GroupBox8.Name = "GroupBox8";
            this.GroupBox8.Size = new Size(462, 313);
            this.GroupBox8.TabIndex = 5;
            this.GroupBox8.TabStop = false;
            this.GroupBox8.Text = "料表";
            this.button_LL_shili.BackColor = Color.DarkGray;
            this.button_LL_shili.ForeColor = Color.White;
            this.button_LL_shili.Location = new Point(319, 23);
            this.button_LL_shili.Name = "button_LL_shili";
            this.button_LL_shili.Size = new Size(68, 25);
            this.button_LL_shili.TabIndex = 85;
            this.button_LL_shili.Text = "批量生成示例";
            this.button_LL_shili.UseVisualStyleBackColor = false;
            this.button_LL_shili.Click += new EventHandler(this.button_LL_shili_Click);
            this.button_LL_shiqu.Location = new Point(229, 23);
            this.button_LL_shiqu.Name = "button_LL_shiqu";
            this.button_LL_shiqu.Size = new Size(76, 25);
            this.button_LL_shiqu.TabIndex = 58;
            this.button_LL_shiqu.Text = "批量截取表名";
            this.button_LL_shiqu.UseVisualStyleBackColor = true;
            this.button_LL_shiqu.Click += new EventHandler(this.button_LL_shiqu_Click);
            this.button_LL_save.Location = new Point(129, 23);
            this.button_LL_save.Name = "button_LL_save";
            this.button_LL_save.Size = new Size(92, 25);
            this.button_LL_save.TabIndex = 57;
            this.button_LL_save.Text = "国标钢筋料表转化";
            this.button_LL_save.UseVisualStyleBackColor = true;
            this.button_LL_save.Click += new EventHandler(this.button_LL_save_Click);
            this.button_LL_daoru.Location = new Point(28, 23);
            this.button_LL_daoru.Name = "button_LL_daoru";
            this.button_LL_daoru.Size = new Size(92, 25);
            this.button_LL_daoru.TabIndex = 56;
            this.button_LL_daoru.Text = "导入图层料表";
            this.button_LL_daoru.UseVisualStyleBackColor = true;
            this.button_LL_daoru.Click += new EventHandler(this.button_LL_daoru_Click);
            this.textBox_LL_table.AcceptsReturn = true;
            this.textBox_LL_table.Font = new Font("宋体", 12f);
            this.textBox_LL_table.ForeColor = Color.Green;
            this.textBox_LL_table.Location = new Point(19, 62);
            this.textBox_LL_table.Multiline = true;
            this.textBox_LL_table.Name = "textBox_LL_table";
            this.textBox_LL_table.ScrollBars = ScrollBars.Vertical;
            this.textBox_LL_table.Size = new Size(425, 234);
            this.textBox_LL_table.TabIndex = 55;
            this.TabPage8.BackColor = Color.WhiteSmoke;
            this.TabPage8.Controls.Add(this.groupBox14);
            this.TabPage8.Controls.Add(this.GroupBox3);
            this.TabPage8.Controls.Add(this.GroupBox10);
            this.TabPage8.Controls.Add(this.checkBox_isZhengjiao);
            this.TabPage8.Controls.Add(this.checkBox_isShowKuaTxt);
            this.TabPage8.Location = new Point(4, 22);
            this.TabPage8.Name = "TabPage8";
            this.TabPage8.Padding = new Padding(3);
            this.TabPage8.Size = new Size(480, 328);
            this.TabPage8.TabIndex = 7;
            this.TabPage8.Text = "其它";
            this.groupBox14.Controls.Add(this.Label7);
            this.groupBox14.Controls.Add(this.label_ceshi_fangda);
            this.groupBox14.Controls.Add(this.label_3d_angle);
            this.groupBox14.Controls.Add(this.label_fushi_jiange);
            this.groupBox14.Controls.Add(this.txt_fushi_fangda);
            this.groupBox14.Controls.Add(this.trackBar_line_light);
            this.groupBox14.Controls.Add(this.txt_3d_angle);
            this.groupBox14.Controls.Add(this.txt_fushi_jiange);
            this.groupBox14.Controls.Add(this.label_line_light);
            this.groupBox14.Controls.Add(this.textBox_gjin_jianju);
            this.groupBox14.Controls.Add(this.Label8);
            this.groupBox14.Location = new Point(201, 123);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new Size(240, 172);
            this.groupBox14.TabIndex = 101;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "3D布筋";
            this.Label7.AutoSize = true;
            this.Label7.Location = new Point(32, 29);
            this.Label7.Name = "Label7";
            this.Label7.Size = new Size(107, 12);
            this.Label7.TabIndex = 10;
            this.Label7.Text = "主筋间距(留空则盖梁)";
            this.label_ceshi_fangda.AutoSize = true;
            this.label_ceshi_fangda.Location = new Point(32, 86);
            this.label_ceshi_fangda.Margin = new Padding(2, 0, 2, 0);
            this.label_ceshi_fangda.Name = "label_ceshi_fangda";
            this.label_ceshi_fangda.Size = new Size(107, 12);
            this.label_ceshi_fangda.TabIndex = 0;
            this.label_ceshi_fangda.Text = "腹筋拉筋放大系数";
            this.label_3d_angle.AutoSize = true;
            this.label_3d_angle.Location = new Point(32, 114);
            this.label_3d_angle.Margin = new Padding(2, 0, 2, 0);
            this.label_3d_angle.Name = "label_3d_angle";
            this.label_3d_angle.Size = new Size(107, 12);
            this.label_3d_angle.TabIndex = 0;
            this.label_3d_angle.Text = "轴测倾斜角设置(度)";
            this.label_fushi_jiange.AutoSize = true;
            this.label_fushi_jiange.Location = new Point(32, 58);
            this.label_fushi_jiange.Margin = new Padding(2, 0, 2, 0);
            this.label_fushi_jiange.Name = "label_fushi_jiange";
            this.label_fushi_jiange.Size = new Size(107, 12);
            this.label_fushi_jiange.TabIndex = 0;
            this.label_fushi_jiange.Text = "腹筋间距(留空则盖梁)";
            this.txt_fushi_fangda.Location = new Point(141, 82);
            this.txt_fushi_fangda.Margin = new Padding(2);
            this.txt_fushi_fangda.Name = "txt_fushi_fangda";
            this.txt_fushi_fangda.Size = new Size(63, 21);
            this.txt_fushi_fangda.TabIndex = 1;
            this.txt_fushi_fangda.Text = "0.5";
            this.txt_fushi_fangda.TextAlign = HorizontalAlignment.Center;
            this.trackBar_line_light.AutoSize = false;
            this.trackBar_line_light.BackColor = Color.WhiteSmoke;
            this.trackBar_line_light.Location = new Point(105, 140);
            this.trackBar_line_light.Maximum = 255;
            this.trackBar_line_light.Name = "trackBar_line_light";
            this.trackBar_line_light.Size = new Size(97, 20);
            this.trackBar_line_light.TabIndex = 32;
            this.trackBar_line_light.TickFrequency = 15;
            this.trackBar_line_light.Scroll += new EventHandler(this.trackBar_line_light_Scroll);
            this.txt_3d_angle.Location = new Point(141, 109);
            this.txt_3d_angle.Margin = new Padding(2);
            this.txt_3d_angle.Name = "txt_3d_angle";
            this.txt_3d_angle.Size = new Size(63, 21);
            this.txt_3d_angle.TabIndex = 1;
            this.txt_3d_angle.Text = "270";
            this.txt_3d_angle.TextAlign = HorizontalAlignment.Center;
            this.txt_fushi_jiange.Location = new Point(141, 54);
            this.txt_fushi_jiange.Margin = new Padding(2);
            this.txt_fushi_jiange.Name = "txt_fushi_jiange";
            this.txt_fushi_jiange.Size = new Size(63, 21);
            this.txt_fushi_jiange.TabIndex = 1;
            this.txt_fushi_jiange.Text = "300";
            this.txt_fushi_jiange.TextAlign = HorizontalAlignment.Center;
            this.label_line_light.AutoSize = true;
            this.label_line_light.Location = new Point(203, 141);
            this.label_line_light.Name = "label_line_light";
            this.label_line_light.Size = new Size(11, 12);
            this.label_line_light.TabIndex = 34;
            this.label_line_light.Text = "0";
            this.label_line_light.TextAlign = ContentAlignment.TopCenter;
            this.textBox_gjin_jianju.Location = new Point(141, 26);
            this.textBox_gjin_jianju.Name = "textBox_gjin_jianju";
            this.textBox_gjin_jianju.Size = new Size(63, 21);
            this.textBox_gjin_jianju.TabIndex = 11;
            this.textBox_gjin_jianju.Text = "300";
            this.textBox_gjin_jianju.TextAlign = HorizontalAlignment.Center;
            this.Label8.AutoSize = true;
            this.Label8.Location = new Point(34, 143);
            this.Label8.Name = "Label8";
            this.Label8.Size = new Size(65, 12);
            this.Label8.TabIndex = 33;
            this.Label8.Text = "线宽亮度：";
            this.GroupBox3.Controls.Add(this.checkBox_kaiqi_yuyin);
            this.GroupBox3.Controls.Add(this.Label32);
            this.GroupBox3.Controls.Add(this.comboBox_shiqu_color);
            this.GroupBox3.Controls.Add(this.checkBox_isHalfScreen);
            this.GroupBox3.Controls.Add(this.checkBox_isCADmin);
            this.GroupBox3.Location = new Point(201, 31);
            this.GroupBox3.Name = "GroupBox3";
            this.GroupBox3.Size = new Size(240, 86);
            this.GroupBox3.TabIndex = 29;
            this.GroupBox3.TabStop = false;
            this.GroupBox3.Text = "习惯设置";
            this.checkBox_kaiqi_yuyin.AutoSize = true;
            this.checkBox_kaiqi_yuyin.Location = new Point(140, 25);
            this.checkBox_kaiqi_yuyin.Name = "checkBox_kaiqi_yuyin";
            this.checkBox_kaiqi_yuyin.Size = new Size(72, 16);
            this.checkBox_kaiqi_yuyin.TabIndex = 31;
            this.checkBox_kaiqi_yuyin.Text = "开启语音";
            this.checkBox_kaiqi_yuyin.UseVisualStyleBackColor = true;
            this.Label32.AutoSize = true;
            this.Label32.Location = new Point(131, 56);
            this.Label32.Name = "Label32";
            this.Label32.Size = new Size(29, 12);
            this.Label32.TabIndex = 2;
            this.Label32.Text = "拾取";
            this.comboBox_shiqu_color.BackColor = Color.White;
            this.comboBox_shiqu_color.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBox_shiqu_color.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_shiqu_color.FormattingEnabled = true;
            this.comboBox_shiqu_color.Items.AddRange(new object[]
            {
                "256",
                "1",
                "2",
                "3",
                "4",
                "5",
                "6"
            });
            this.comboBox_shiqu_color.Location = new Point(163, 53);
            this.comboBox_shiqu_color.Name = "comboBox_shiqu_color";
            this.comboBox_shiqu_color.Size = new Size(45, 22);
            this.comboBox_shiqu_color.TabIndex = 1;
            this.comboBox_shiqu_color.DrawItem += new DrawItemEventHandler(this.comboBox_shiqu_color_DrawItem);
            this.checkBox_isHalfScreen.AutoSize = true;
            this.checkBox_isHalfScreen.Location = new Point(20, 56);
            this.checkBox_isHalfScreen.Name = "checkBox_isHalfScreen";
            this.checkBox_isHalfScreen.Size = new Size(72, 16);
            this.checkBox_isHalfScreen.TabIndex = 7;
            this.checkBox_isHalfScreen.Text = "1/4颜色";
            this.checkBox_isHalfScreen.UseVisualStyleBackColor = true;
            this.checkBox_isCADmin.AutoSize = true;
            this.checkBox_isCADmin.Location = new Point(20, 25);
            this.checkBox_isCADmin.Name = "checkBox_isCADmin";
            this.checkBox_isCADmin.Size = new Size(114, 16);
            this.checkBox_isCADmin.TabIndex = 15;
            this.checkBox_isCADmin.Text = "CAD导入初始化";
            this.checkBox_isCADmin.UseVisualStyleBackColor = true;
            this.GroupBox10.Controls.Add(this.checkBox_shiqu_djbz);
            this.GroupBox10.Controls.Add(this.checkBox_shiqu_djwz);
            this.GroupBox10.Controls.Add(this.checkBox_shiqu_szyw);
            this.GroupBox10.Controls.Add(this.checkBox_shiqu_xbyw);
            this.GroupBox10.Controls.Add(this.checkBox_shiqu_sbyw);
            this.GroupBox10.Controls.Add(this.checkBox_shiqu_cc);
            this.GroupBox10.Controls.Add(this.checkBox_shiqu_jzbz);
            this.GroupBox10.Location = new Point(38, 31);
            this.GroupBox10.Name = "GroupBox10";
            this.GroupBox10.Size = new Size(140, 264);
            this.GroupBox10.TabIndex = 0;
            this.GroupBox10.TabStop = false;
            this.GroupBox10.Text = "自动拾取代号";
            this.checkBox_shiqu_djbz.AutoSize = true;
            this.checkBox_shiqu_djbz.Location = new Point(29, 220);
            this.checkBox_shiqu_djbz.Name = "checkBox_shiqu_djbz";
            this.checkBox_shiqu_djbz.Size = new Size(72, 16);
            this.checkBox_shiqu_djbz.TabIndex = 6;
            this.checkBox_shiqu_djbz.Text = "吊筋标注";
            this.checkBox_shiqu_djbz.UseVisualStyleBackColor = true;
            this.checkBox_shiqu_djwz.AutoSize = true;
            this.checkBox_shiqu_djwz.Location = new Point(29, 190);
            this.checkBox_shiqu_djwz.Name = "checkBox_shiqu_djwz";
            this.checkBox_shiqu_djwz.Size = new Size(72, 16);
            this.checkBox_shiqu_djwz.TabIndex = 5;
            this.checkBox_shiqu_djwz.Text = "吊筋位置";
            this.checkBox_shiqu_djwz.UseVisualStyleBackColor = true;
            this.checkBox_shiqu_szyw.AutoSize = true;
            this.checkBox_shiqu_szyw.Location = new Point(29, 160);
            this.checkBox_shiqu_szyw.Name = "checkBox_shiqu_szyw";
            this.checkBox_shiqu_szyw.Size = new Size(72, 16);
            this.checkBox_shiqu_szyw.TabIndex = 4;
            this.checkBox_shiqu_szyw.Text = "上腰原位";
            this.checkBox_shiqu_szyw.UseVisualStyleBackColor = true;
            this.checkBox_shiqu_xbyw.AutoSize = true;
            this.checkBox_shiqu_xbyw.Location = new Point(29, 130);
            this.checkBox_shiqu_xbyw.Name = "checkBox_shiqu_xbyw";
            this.checkBox_shiqu_xbyw.Size = new Size(72, 16);
            this.checkBox_shiqu_xbyw.TabIndex = 3;
            this.checkBox_shiqu_xbyw.Text = "下部原位";
            this.checkBox_shiqu_xbyw.UseVisualStyleBackColor = true;
            this.checkBox_shiqu_sbyw.AutoSize = true;
            this.checkBox_shiqu_sbyw.Checked = true;
            this.checkBox_shiqu_sbyw.CheckState = CheckState.Checked;
            this.checkBox_shiqu_sbyw.Location = new Point(29, 100);
            this.checkBox_shiqu_sbyw.Name = "checkBox_shiqu_sbyw";
            this.checkBox_shiqu_sbyw.Size = new Size(72, 16);
            this.checkBox_shiqu_sbyw.TabIndex = 2;
            this.checkBox_shiqu_sbyw.Text = "上部原位";
            this.checkBox_shiqu_sbyw.UseVisualStyleBackColor = true;
            this.checkBox_shiqu_cc.AutoSize = true;
            this.checkBox_shiqu_cc.Checked = true;
            this.checkBox_shiqu_cc.CheckState = CheckState.Checked;
            this.checkBox_shiqu_cc.Location = new Point(29, 70);
            this.checkBox_shiqu_cc.Name = "checkBox_shiqu_cc";
            this.checkBox_shiqu_cc.Size = new Size(48, 16);
            this.checkBox_shiqu_cc.TabIndex = 1;
            this.checkBox_shiqu_cc.Text = "600C";
            this.checkBox_shiqu_cc.UseVisualStyleBackColor = true;
            this.checkBox_shiqu_jzbz.AutoSize = true;
            this.checkBox_shiqu_jzbz.Checked = true;
            this.checkBox_shiqu_jzbz.CheckState = CheckState.Checked;
            this.checkBox_shiqu_jzbz.Location = new Point(29, 40);
            this.checkBox_shiqu_jzbz.Name = "checkBox_shiqu_jzbz";
            this.checkBox_shiqu_jzbz.Size = new Size(72, 16);
            this.checkBox_shiqu_jzbz.TabIndex = 0;
            this.checkBox_shiqu_jzbz.Text = "截止标注";
            this.checkBox_shiqu_jzbz.UseVisualStyleBackColor = true;
            this.checkBox_isZhengjiao.AutoSize = true;
            this.checkBox_isZhengjiao.Location = new Point(220, 300);
            this.checkBox_isZhengjiao.Name = "checkBox_isZhengjiao";
            this.checkBox_isZhengjiao.Size = new Size(60, 16);
            this.checkBox_isZhengjiao.TabIndex = 0;
            this.checkBox_isZhengjiao.Text = "正交线";
            this.checkBox_isZhengjiao.UseVisualStyleBackColor = true;
            this.checkBox_isZhengjiao.Visible = false;
            this.checkBox_isShowKuaTxt.AutoSize = true;
            this.checkBox_isShowKuaTxt.Location = new Point(286, 300);
            this.checkBox_isShowKuaTxt.Name = "checkBox_isShowKuaTxt";
            this.checkBox_isShowKuaTxt.Size = new Size(60, 16);
            this.checkBox_isShowKuaTxt.TabIndex = 7;
            this.checkBox_isShowKuaTxt.Text = "轮廓内";
            this.checkBox_isShowKuaTxt.UseVisualStyleBackColor = true;
            this.checkBox_isShowKuaTxt.Visible = false;
            this.tabPage9.BackColor = Color.WhiteSmoke;
            this.tabPage9.Controls.Add(this.groupBox12);
            this.tabPage9.Controls.Add(this.panel1);
            this.tabPage9.Controls.Add(this.textBox_weiyi);
            this.tabPage9.Controls.Add(this.label14);
            this.tabPage9.Controls.Add(this.checkBox_drawline4);
            this.tabPage9.Location = new Point(4, 22);
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.Size = new Size(480, 328);
            this.tabPage9.TabIndex = 8;
            this.tabPage9.Text = "计算最优";
            this.groupBox12.Controls.Add(this.checkBox_shangjin_anpai);
            this.groupBox12.Controls.Add(this.checkBox_isLiangMin);
            this.groupBox12.Controls.Add(this.textBox_koujian90);
            this.groupBox12.Controls.Add(this.label24);
            this.groupBox12.Controls.Add(this.label29);
            this.groupBox12.Controls.Add(this.comboBox_order);
            this.groupBox12.Controls.Add(this.checkBox_isHebing);
            this.groupBox12.Location = new Point(33, 23);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new Size(418, 117);
            this.groupBox12.TabIndex = 31;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "模梁计算钢筋合并优化";
            this.checkBox_shangjin_anpai.AutoSize = true;
            this.checkBox_shangjin_anpai.Location = new Point(42, 80);
            this.checkBox_shangjin_anpai.Name = "checkBox_shangjin_anpai";
            this.checkBox_shangjin_anpai.Size = new Size(120, 16);
            this.checkBox_shangjin_anpai.TabIndex = 101;
            this.checkBox_shangjin_anpai.Text = "上筋尽量按布筋排";
            this.checkBox_shangjin_anpai.UseVisualStyleBackColor = true;
            this.checkBox_isLiangMin.AutoSize = true;
            this.checkBox_isLiangMin.ForeColor = Color.Black;
            this.checkBox_isLiangMin.Location = new Point(220, 27);
            this.checkBox_isLiangMin.Name = "checkBox_isLiangMin";
            this.checkBox_isLiangMin.Size = new Size(138, 16);
            this.checkBox_isLiangMin.TabIndex = 34;
            this.checkBox_isLiangMin.Text = "该机构下有多个工程名";
            this.checkBox_isLiangMin.UseVisualStyleBackColor = true;
            this.textBox_koujian90.Location = new Point(307, 80);
            this.textBox_koujian90.Mask = "999";
            this.textBox_koujian90.Name = "textBox_koujian90";
            this.textBox_koujian90.PromptChar = ' ';
            this.textBox_koujian90.Size = new Size(35, 21);
            this.textBox_koujian90.TabIndex = 100;
            this.textBox_koujian90.Text = "200";
            this.textBox_koujian90.TextAlign = HorizontalAlignment.Center;
            this.label24.AutoSize = true;
            this.label24.Location = new Point(40, 27);
            this.label24.Name = "label24";
            this.label24.Size = new Size(77, 12);
            this.label24.TabIndex = 33;
            this.label24.Text = "计算排序方式";
            this.label29.AutoSize = true;
            this.label29.Location = new Point(218, 85);
            this.label29.Name = "label29";
            this.label29.Size = new Size(143, 12);
            this.label29.TabIndex = 99;
            this.label29.Text = "筏板宽度小于值按90角钩";
            this.comboBox_order.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_order.FormattingEnabled = true;
            this.comboBox_order.Items.AddRange(new object[]
            {
                "按主筋长度",
                "按梁长度+主筋长度"
            });
            this.comboBox_order.Location = new Point(42, 47);
            this.comboBox_order.Name = "comboBox_order";
            this.comboBox_order.Size = new Size(127, 20);
            this.comboBox_order.TabIndex = 32;
            this.checkBox_isHebing.AutoSize = true;
            this.checkBox_isHebing.Location = new Point(220, 57);
            this.checkBox_isHebing.Name = "checkBox_isHebing";
            this.checkBox_isHebing.Size = new Size(138, 16);
            this.checkBox_isHebing.TabIndex = 31;
            this.checkBox_isHebing.Text = "按净距相对位置合并";
            this.checkBox_isHebing.UseVisualStyleBackColor = true;
            this.panel1.BackgroundImage = (Image)resources.GetObject("panel1.BackgroundImage");
            this.panel1.BackgroundImageLayout = ImageLayout.Stretch;
            this.panel1.Controls.Add(this.textBox_diantie_length);
            this.panel1.Controls.Add(this.label26);
            this.panel1.Controls.Add(this.label25);
            this.panel1.Controls.Add(this.comboBox_diantie_genshuUp);
            this.panel1.Controls.Add(this.label21);
            this.panel1.Controls.Add(this.comboBox_diantie_guige);
            this.panel1.Controls.Add(this.textBox_diantie_x_len2);
            this.panel1.Controls.Add(this.textBox_diantie_x_len1);
            this.panel1.Controls.Add(this.textBox_diantie_s_len2);
            this.panel1.Controls.Add(this.textBox_diantie_s_len1);
            this.panel1.Controls.Add(this.checkBox_isCalDiantie);
            this.panel1.Location = new Point(31, 151);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(420, 155);
            this.panel1.TabIndex = 97;
            this.textBox_diantie_length.Location = new Point(201, 129);
            this.textBox_diantie_length.Mask = "";
            this.textBox_diantie_length.Name = "textBox_diantie_length";
            this.textBox_diantie_length.PromptChar = ' ';
            this.textBox_diantie_length.Size = new Size(53, 21);
            this.textBox_diantie_length.TabIndex = 105;
            this.textBox_diantie_length.Text = "600";
            this.textBox_diantie_length.TextAlign = HorizontalAlignment.Center;
            this.label26.AutoSize = true;
            this.label26.Location = new Point(145, 133);
            this.label26.Name = "label26";
            this.label26.Size = new Size(53, 12);
            this.label26.TabIndex = 104;
            this.label26.Text = "伸入梁内";
            this.label25.AutoSize = true;
            this.label25.Location = new Point(270, 133);
            this.label25.Name = "label25";
            this.label25.Size = new Size(53, 12);
            this.label25.TabIndex = 103;
            this.label25.Text = "跟筋数：";
            this.comboBox_diantie_genshuUp.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_diantie_genshuUp.FormattingEnabled = true;
            this.comboBox_diantie_genshuUp.Items.AddRange(new object[]
            {
                "均匀布置",
                "指定根数"
            });
            this.comboBox_diantie_genshuUp.Location = new Point(326, 129);
            this.comboBox_diantie_genshuUp.Name = "comboBox_diantie_genshuUp";
            this.comboBox_diantie_genshuUp.Size = new Size(85, 20);
            this.comboBox_diantie_genshuUp.TabIndex = 102;
            this.label21.AutoSize = true;
            this.label21.Location = new Point(10, 133);
            this.label21.Name = "label21";
            this.label21.Size = new Size(53, 12);
            this.label21.TabIndex = 101;
            this.label21.Text = "筏板规格";
            this.comboBox_diantie_guige.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_diantie_guige.FormattingEnabled = true;
            this.comboBox_diantie_guige.Items.AddRange(new object[]
            {
                "无",
                "6",
                "8",
                "10",
                "12"
            });
            this.comboBox_diantie_guige.Location = new Point(65, 129);
            this.comboBox_diantie_guige.Name = "comboBox_diantie_guige";
            this.comboBox_diantie_guige.Size = new Size(62, 20);
            this.comboBox_diantie_guige.TabIndex = 100;
            this.textBox_diantie_x_len2.Font = new Font("宋体", 9f);
            this.textBox_diantie_x_len2.ForeColor = Color.Brown;
            this.textBox_diantie_x_len2.Location = new Point(105, 95);
            this.textBox_diantie_x_len2.Mask = "9999";
            this.textBox_diantie_x_len2.Name = "textBox_diantie_x_len2";
            this.textBox_diantie_x_len2.PromptChar = ' ';
            this.textBox_diantie_x_len2.Size = new Size(35, 21);
            this.textBox_diantie_x_len2.TabIndex = 99;
            this.textBox_diantie_x_len2.Text = "200";
            this.textBox_diantie_x_len2.TextAlign = HorizontalAlignment.Center;
            this.textBox_diantie_x_len1.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.textBox_diantie_x_len1.ForeColor = Color.Brown;
            this.textBox_diantie_x_len1.Location = new Point(63, 95);
            this.textBox_diantie_x_len1.Mask = "9999";
            this.textBox_diantie_x_len1.Name = "textBox_diantie_x_len1";
            this.textBox_diantie_x_len1.PromptChar = ' ';
            this.textBox_diantie_x_len1.Size = new Size(30, 21);
            this.textBox_diantie_x_len1.TabIndex = 98;
            this.textBox_diantie_x_len1.Text = "20";
            this.textBox_diantie_x_len1.TextAlign = HorizontalAlignment.Center;
            this.textBox_diantie_s_len2.Font = new Font("宋体", 9f);
            this.textBox_diantie_s_len2.ForeColor = Color.Brown;
            this.textBox_diantie_s_len2.Location = new Point(105, 6);
            this.textBox_diantie_s_len2.Mask = "9999";
            this.textBox_diantie_s_len2.Name = "textBox_diantie_s_len2";
            this.textBox_diantie_s_len2.PromptChar = ' ';
            this.textBox_diantie_s_len2.Size = new Size(35, 21);
            this.textBox_diantie_s_len2.TabIndex = 97;
            this.textBox_diantie_s_len2.Text = "200";
            this.textBox_diantie_s_len2.TextAlign = HorizontalAlignment.Center;
            this.textBox_diantie_s_len1.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.textBox_diantie_s_len1.ForeColor = Color.Brown;
            this.textBox_diantie_s_len1.Location = new Point(63, 6);
            this.textBox_diantie_s_len1.Mask = "9999";
            this.textBox_diantie_s_len1.Name = "textBox_diantie_s_len1";
            this.textBox_diantie_s_len1.PromptChar = ' ';
            this.textBox_diantie_s_len1.Size = new Size(30, 21);
            this.textBox_diantie_s_len1.TabIndex = 96;
            this.textBox_diantie_s_len1.Text = "20";
            this.textBox_diantie_s_len1.TextAlign = HorizontalAlignment.Center;
            this.checkBox_isCalDiantie.AutoSize = true;
            this.checkBox_isCalDiantie.BackColor = Color.White;
            this.checkBox_isCalDiantie.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.checkBox_isCalDiantie.ForeColor = Color.Black;
            this.checkBox_isCalDiantie.Location = new Point(242, 9);
            this.checkBox_isCalDiantie.Name = "checkBox_isCalDiantie";
            this.checkBox_isCalDiantie.Size = new Size(76, 16);
            this.checkBox_isCalDiantie.TabIndex = 95;
            this.checkBox_isCalDiantie.Text = "点铁筏板";
            this.checkBox_isCalDiantie.UseVisualStyleBackColor = false;
            this.textBox_weiyi.Location = new Point(379, 310);
            this.textBox_weiyi.Name = "textBox_weiyi";
            this.textBox_weiyi.Size = new Size(28, 21);
            this.textBox_weiyi.TabIndex = 96;
            this.textBox_weiyi.Text = "600";
            this.textBox_weiyi.TextAlign = HorizontalAlignment.Center;
            this.textBox_weiyi.Visible = false;
            this.label14.AutoSize = true;
            this.label14.Location = new Point(347, 313);
            this.label14.Name = "label14";
            this.label14.Size = new Size(89, 12);
            this.label14.TabIndex = 95;
            this.label14.Text = "单排与多排位移";
            this.label14.Visible = false;
            this.checkBox_drawline4.AutoSize = true;
            this.checkBox_drawline4.Location = new Point(251, 310);
            this.checkBox_drawline4.Name = "checkBox_drawline4";
            this.checkBox_drawline4.Size = new Size(66, 16);
            this.checkBox_drawline4.TabIndex = 37;
            this.checkBox_drawline4.Text = "绘制线框";
            this.checkBox_drawline4.UseVisualStyleBackColor = true;
            this.checkBox_drawline4.Visible = false;
            this.tPageJCL.BackColor = Color.WhiteSmoke;
            this.tPageJCL.Controls.Add(this.groupBox13);
            this.tPageJCL.Location = new Point(4, 22);
            this.tPageJCL.Name = "tPageJCL";
            this.tPageJCL.Padding = new Padding(3);
            this.tPageJCL.Size = new Size(480, 328);
            this.tPageJCL.TabIndex = 9;
            this.tPageJCL.Text = "竖向加腋";
            this.groupBox13.Controls.Add(this.panel2);
            this.groupBox13.Controls.Add(this.jcl_isDiPing);
            this.groupBox13.Controls.Add(this.checkBox_isjclzhimao);
            this.groupBox13.Controls.Add(this.btn_jcl_pai3);
            this.groupBox13.Controls.Add(this.btn_jcl_pai2);
            this.groupBox13.Controls.Add(this.btn_jcl_pai1);
            this.groupBox13.Controls.Add(this.label35);
            this.groupBox13.Controls.Add(this.ys_jcl_pain);
            this.groupBox13.Controls.Add(this.label36);
            this.groupBox13.Controls.Add(this.ys_jcl_pai2);
            this.groupBox13.Controls.Add(this.label38);
            this.groupBox13.Controls.Add(this.ys_jcl_pai1);
            this.groupBox13.Controls.Add(this.label39);
            this.groupBox13.Location = new Point(6, 6);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new Size(460, 308);
            this.groupBox13.TabIndex = 0;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "竖向加腋";
            this.panel2.BackgroundImage = (Image)resources.GetObject("panel2.BackgroundImage");
            this.panel2.Controls.Add(this.wangou_b_tl);
            this.panel2.Controls.Add(this.wangou_t_tl);
            this.panel2.Controls.Add(this.wangou_b_jcl);
            this.panel2.Controls.Add(this.wangou_t_ctl);
            this.panel2.Controls.Add(this.wangou_b_ctl);
            this.panel2.Controls.Add(this.wangou_b_jl);
            this.panel2.Controls.Add(this.wangou_t_jcl);
            this.panel2.Controls.Add(this.wangou_t_jl);
            this.panel2.Location = new Point(23, 26);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(187, 268);
            this.panel2.TabIndex = 102;
            this.wangou_b_tl.Font = new Font("宋体", 9f);
            this.wangou_b_tl.Location = new Point(26, 208);
            this.wangou_b_tl.Name = "wangou_b_tl";
            this.wangou_b_tl.Size = new Size(54, 21);
            this.wangou_b_tl.TabIndex = 34;
            this.wangou_b_tl.Text = "5d*2";
            this.wangou_b_tl.TextAlign = HorizontalAlignment.Center;
            this.wangou_t_tl.Font = new Font("宋体", 9f);
            this.wangou_t_tl.Location = new Point(26, 113);
            this.wangou_t_tl.Name = "wangou_t_tl";
            this.wangou_t_tl.Size = new Size(54, 21);
            this.wangou_t_tl.TabIndex = 34;
            this.wangou_t_tl.Text = "5d*2";
            this.wangou_t_tl.TextAlign = HorizontalAlignment.Center;
            this.wangou_b_jcl.Font = new Font("宋体", 9f);
            this.wangou_b_jcl.Location = new Point(26, 184);
            this.wangou_b_jcl.Name = "wangou_b_jcl";
            this.wangou_b_jcl.Size = new Size(54, 21);
            this.wangou_b_jcl.TabIndex = 34;
            this.wangou_b_jcl.Text = "15d*2";
            this.wangou_b_jcl.TextAlign = HorizontalAlignment.Center;
            this.wangou_t_ctl.Font = new Font("宋体", 9f);
            this.wangou_t_ctl.Location = new Point(26, 66);
            this.wangou_t_ctl.Name = "wangou_t_ctl";
            this.wangou_t_ctl.Size = new Size(54, 21);
            this.wangou_t_ctl.TabIndex = 34;
            this.wangou_t_ctl.Text = "15d*2";
            this.wangou_t_ctl.TextAlign = HorizontalAlignment.Center;
            this.wangou_b_ctl.Font = new Font("宋体", 9f);
            this.wangou_b_ctl.Location = new Point(26, 160);
            this.wangou_b_ctl.Name = "wangou_b_ctl";
            this.wangou_b_ctl.Size = new Size(54, 21);
            this.wangou_b_ctl.TabIndex = 33;
            this.wangou_b_ctl.Text = "15d+t";
            this.wangou_b_ctl.TextAlign = HorizontalAlignment.Center;
            this.wangou_b_jl.Font = new Font("宋体", 9f);
            this.wangou_b_jl.Location = new Point(26, 136);
            this.wangou_b_jl.Name = "wangou_b_jl";
            this.wangou_b_jl.Size = new Size(54, 21);
            this.wangou_b_jl.TabIndex = 32;
            this.wangou_b_jl.Text = "15d";
            this.wangou_b_jl.TextAlign = HorizontalAlignment.Center;
            this.wangou_t_jcl.Font = new Font("宋体", 9f);
            this.wangou_t_jcl.Location = new Point(26, 90);
            this.wangou_t_jcl.Name = "wangou_t_jcl";
            this.wangou_t_jcl.Size = new Size(54, 21);
            this.wangou_t_jcl.TabIndex = 33;
            this.wangou_t_jcl.Text = "15d";
            this.wangou_t_jcl.TextAlign = HorizontalAlignment.Center;
            this.wangou_t_jl.Font = new Font("宋体", 9f);
            this.wangou_t_jl.Location = new Point(26, 41);
            this.wangou_t_jl.Name = "wangou_t_jl";
            this.wangou_t_jl.Size = new Size(54, 21);
            this.wangou_t_jl.TabIndex = 32;
            this.wangou_t_jl.Text = "15d";
            this.wangou_t_jl.TextAlign = HorizontalAlignment.Center;
            this.jcl_isDiPing.AutoSize = true;
            this.jcl_isDiPing.ForeColor = Color.Black;
            this.jcl_isDiPing.Location = new Point(232, 212);
            this.jcl_isDiPing.Name = "jcl_isDiPing";
            this.jcl_isDiPing.Size = new Size(60, 16);
            this.jcl_isDiPing.TabIndex = 101;
            this.jcl_isDiPing.Text = "是否满堂";
            this.jcl_isDiPing.UseVisualStyleBackColor = true;
            this.checkBox_isjclzhimao.AutoSize = true;
            this.checkBox_isjclzhimao.ForeColor = Color.Black;
            this.checkBox_isjclzhimao.Location = new Point(232, 179);
            this.checkBox_isjclzhimao.Name = "checkBox_isjclzhimao";
            this.checkBox_isjclzhimao.Size = new Size(108, 16);
            this.checkBox_isjclzhimao.TabIndex = 100;
            this.checkBox_isjclzhimao.Text = "底部有锚固标注";
            this.checkBox_isjclzhimao.UseVisualStyleBackColor = true;
            this.btn_jcl_pai3.Cursor = Cursors.Arrow;
            this.btn_jcl_pai3.FlatStyle = FlatStyle.System;
            this.btn_jcl_pai3.Location = new Point(419, 106);
            this.btn_jcl_pai3.Name = "btn_jcl_pai3";
            this.btn_jcl_pai3.Size = new Size(27, 23);
            this.btn_jcl_pai3.TabIndex = 77;
            this.btn_jcl_pai3.Text = "▼";
            this.btn_jcl_pai3.UseVisualStyleBackColor = true;
            this.btn_jcl_pai3.Click += new EventHandler(this.btn_jcl_pai3_Click);
            this.btn_jcl_pai2.Cursor = Cursors.Arrow;
            this.btn_jcl_pai2.FlatStyle = FlatStyle.System;
            this.btn_jcl_pai2.Location = new Point(419, 72);
            this.btn_jcl_pai2.Name = "btn_jcl_pai2";
            this.btn_jcl_pai2.Size = new Size(27, 23);
            this.btn_jcl_pai2.TabIndex = 78;
            this.btn_jcl_pai2.Text = "▼";
            this.btn_jcl_pai2.UseVisualStyleBackColor = true;
            this.btn_jcl_pai2.Click += new EventHandler(this.btn_jcl_pai2_Click);
            this.btn_jcl_pai1.Cursor = Cursors.Arrow;
            this.btn_jcl_pai1.FlatStyle = FlatStyle.System;
            this.btn_jcl_pai1.Location = new Point(419, 39);
            this.btn_jcl_pai1.Name = "btn_jcl_pai1";
            this.btn_jcl_pai1.Size = new Size(27, 23);
            this.btn_jcl_pai1.TabIndex = 79;
            this.btn_jcl_pai1.Text = "▼";
            this.btn_jcl_pai1.UseVisualStyleBackColor = true;
            this.btn_jcl_pai1.Click += new EventHandler(this.btn_jcl_pai1_Click);
            this.label35.AutoSize = true;
            this.label35.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.label35.ForeColor = Color.SteelBlue;
            this.label35.Location = new Point(230, 138);
            this.label35.Name = "label35";
            this.label35.Size = new Size(209, 12);
            this.label35.TabIndex = 76;
            this.label35.Text = "※类型由4.2.5变长筋设置确定.默认不变长";
            this.ys_jcl_pain.Location = new Point(300, 107);
            this.ys_jcl_pain.Name = "ys_jcl_pain";
            this.ys_jcl_pain.PromptChar = ' ';
            this.ys_jcl_pain.Size = new Size(114, 21);
            this.ys_jcl_pain.TabIndex = 75;
            this.ys_jcl_pain.Text = "1/4SpanL";
            this.ys_jcl_pain.TextAlign = HorizontalAlignment.Center;
            this.label36.AutoSize = true;
            this.label36.Location = new Point(226, 112);
            this.label36.Name = "label36";
            this.label36.Size = new Size(71, 12);
            this.label36.TabIndex = 74;
            this.label36.Text = "右端点延伸长";
            this.ys_jcl_pai2.Location = new Point(300, 74);
            this.ys_jcl_pai2.Name = "ys_jcl_pai2";
            this.ys_jcl_pai2.PromptChar = ' ';
            this.ys_jcl_pai2.Size = new Size(114, 21);
            this.ys_jcl_pai2.TabIndex = 73;
            this.ys_jcl_pai2.Text = "1/4SpanL";
            this.ys_jcl_pai2.TextAlign = HorizontalAlignment.Center;
            this.label38.AutoSize = true;
            this.label38.Location = new Point(226, 79);
            this.label38.Name = "label38";
            this.label38.Size = new Size(71, 12);
            this.label38.TabIndex = 72;
            this.label38.Text = "左端点延伸长";
            this.ys_jcl_pai1.Location = new Point(300, 41);
            this.ys_jcl_pai1.Name = "ys_jcl_pai1";
            this.ys_jcl_pai1.PromptChar = ' ';
            this.ys_jcl_pai1.Size = new Size(114, 21);
            this.ys_jcl_pai1.TabIndex = 71;
            this.ys_jcl_pai1.Text = "1/4SpanL";
            this.ys_jcl_pai1.TextAlign = HorizontalAlignment.Center;
            this.label39.AutoSize = true;
            this.label39.Location = new Point(226, 46);
            this.label39.Name = "label39";
            this.label39.Size = new Size(71, 12);
            this.label39.TabIndex = 70;
            this.label39.Text = "右端点延伸长";
            this.button_help.Anchor = AnchorStyles.None;
            this.button_help.BackColor = Color.Transparent;
            this.button_help.Location = new Point(299, 371);
            this.button_help.Name = "button_help";
            this.button_help.Size = new Size(43, 25);
            this.button_help.TabIndex = 2;
            this.button_help.Text = "帮助";
            this.button_help.UseVisualStyleBackColor = false;
            this.button_help.Click += new EventHandler(this.button_help_Click);
            this.button_ok.Anchor = AnchorStyles.None;
            this.button_ok.BackColor = Color.WhiteSmoke;
            this.button_ok.DialogResult = DialogResult.OK;
            this.button_ok.Location = new Point(348, 371);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new Size(60, 25);
            this.button_ok.TabIndex = 0;
            this.button_ok.Text = "确 定";
            this.button_ok.UseVisualStyleBackColor = false;
            this.button_ok.Click += new EventHandler(this.button_ok_Click);
            this.PictureBox4.Image = (Image)resources.GetObject("PictureBox4.Image");
            this.PictureBox4.Location = new Point(22, 374);
            this.PictureBox4.Name = "PictureBox4";
            this.PictureBox4.Size = new Size(16, 18);
            this.PictureBox4.TabIndex = 55;
            this.PictureBox4.TabStop = false;
            this.file_opendia.FileName = "lastpath.txt";
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(61, 4);
            this.contextMenuStrip1.ItemClicked += new ToolStripItemClickedEventHandler(this.contextMenuStrip1_ItemClicked);
            this.button_cancel.Anchor = AnchorStyles.None;
            this.button_cancel.BackColor = Color.Transparent;
            this.button_cancel.DialogResult = DialogResult.Cancel;
            this.button_cancel.Location = new Point(414, 371);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new Size(67, 25);
            this.button_cancel.TabIndex = 1;
            this.button_cancel.Text = "取 消";
            this.button_cancel.UseVisualStyleBackColor = false;
            this.btn_resetsetting.Anchor = AnchorStyles.None;
            this.btn_resetsetting.BackColor = Color.Transparent;
            this.btn_resetsetting.Location = new Point(250, 371);
            this.btn_resetsetting.Name = "btn_resetsetting";
            this.btn_resetsetting.Size = new Size(43, 25);
            this.btn_resetsetting.TabIndex = 2;
            this.btn_resetsetting.Text = "重置";
            this.btn_resetsetting.UseVisualStyleBackColor = false;
            this.btn_resetsetting.Click += new EventHandler(this.btn_resetsetting_Click);
            this.checkBox_LL_600.AutoSize = true;
            this.checkBox_LL_600.Checked = true;
            this.checkBox_LL_600.CheckState = CheckState.Checked;
            this.checkBox_LL_600.Location = new Point(172, 55);
            this.checkBox_LL_600.Name = "checkBox_LL_600";
            this.checkBox_LL_600.Size = new Size(78, 16);
            this.checkBox_LL_600.TabIndex = 83;
            this.checkBox_LL_600.Text = "标准料表";
            this.checkBox_LL_600.UseVisualStyleBackColor = true;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Gainsboro;
            base.ClientSize = new Size(509, 407);
            base.Controls.Add(this.button_cancel);
            base.Controls.Add(this.btn_resetsetting);
            base.Controls.Add(this.button_help);
            base.Controls.Add(this.button_ok);
            base.Controls.Add(this.Label4);
            base.Controls.Add(this.Label3);
            base.Controls.Add(this.TabControl1);
            base.Controls.Add(this.PictureBox4);
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximumSize = new Size(699, 499);
            base.Name = "BeamPropertiesForm";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "梁设置  V1.0.1.1";
            base.Load += new EventHandler(this.FormSZ_Load);
            this.TabControl1.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            this.Panel_lae.ResumeLayout(false);
            this.Panel_lae.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.GroupBox2.ResumeLayout(false);
            this.GroupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.TabPage2.ResumeLayout(false);
            this.GroupBox4.ResumeLayout(false);
            this.GroupBox4.PerformLayout();
            this.Panel3.ResumeLayout(false);
            this.Panel3.PerformLayout();
            this.TabPage3.ResumeLayout(false);
            this.GroupBox5.ResumeLayout(false);
            this.Panel4.ResumeLayout(false);
            this.Panel4.PerformLayout();
            this.TabPage5.ResumeLayout(false);
            this.GroupBox7.ResumeLayout(false);
            this.GroupBox7.PerformLayout();
            this.Panel5.ResumeLayout(false);
            this.Panel5.PerformLayout();
            this.TabPage4.ResumeLayout(false);
            this.GroupBox6.ResumeLayout(false);
            this.GroupBox6.PerformLayout();
            this.Panel6.ResumeLayout(false);
            this.Panel6.PerformLayout();
            this.TabPage7.ResumeLayout(false);
            this.GroupBox9.ResumeLayout(false);
            ((ISupportInitialize)this.dgv_yuancai).EndInit();
            this.TabPage6.ResumeLayout(false);
            this.GroupBox8.ResumeLayout(false);
            this.GroupBox8.PerformLayout();
            this.TabPage8.ResumeLayout(false);
            this.TabPage8.PerformLayout();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            ((ISupportInitialize)this.trackBar_line_light).EndInit();
            this.GroupBox3.ResumeLayout(false);
            this.GroupBox3.PerformLayout();
            this.GroupBox10.ResumeLayout(false);
            this.GroupBox10.PerformLayout();
            this.tabPage9.ResumeLayout(false);
            this.tabPage9.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tPageJCL.ResumeLayout(false);
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((ISupportInitialize)this.PictureBox4).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// contextMenuStrip1 is the only component this method registers here; controls are held
        /// through their parents' Controls collections instead.
        /// </summary>
        private IContainer components;

        private Label Label17;

        private Label Label4;

        private Label Label3;

        /// <summary>
        /// Unlike the other controls it is public, so outside code can read or change the selected
        /// page; Multiline wraps the ten tabs into rows and SelectedIndex starts at 0.
        /// </summary>
        public TabControl TabControl1;

        private TabPage TabPage1;

        private GroupBox groupBox11;

        private GroupBox GroupBox2;

        private GroupBox groupBox1;

        private TabPage TabPage2;

        private GroupBox GroupBox4;

        private Panel Panel3;

        /// <summary>
        /// A plain TextBox, like the other wangou boxes, so formula text such as "3d*2" or
        /// "3d*2+d1" can be typed without a mask rejecting letters.
        /// </summary>
        private TextBox textBox_top_KL_LL_wangou;

        private MaskedTextBox textBox_top_height_0;

        private TextBox textBox_top_WKL_wangou;

        private TextBox textBox_top_KZL_wangou;

        private TextBox textBox_top_tiaoliang_wangou;

        private MaskedTextBox textBox_yanshenLen_n;

        private MaskedTextBox textBox_yanshenLen_2;

        private MaskedTextBox textBox_yanshenLen_1;

        private MaskedTextBox textBox_zhujin_baohuceng2;

        private TabPage TabPage3;

        private GroupBox GroupBox5;

        private Panel Panel4;

        private MaskedTextBox textBox_bottom_duopai_suojin;

        private MaskedTextBox textBox_bottom_height;

        private TextBox textBox_bottom_KL_LL_wangou;

        private TextBox textBox_bottom_L_JZL_wangou;

        private TextBox textBox_bottom_shangpingLen;

        private TextBox textBox_qzLae_FuJia;

        private TextBox textBox_lagou_zhijing;

        private TextBox textBox_diaojin_num;

        private Label Label5;

        private TextBox textBox_dajieLen;

        private Label Label27;

        private Label Label55;

        private Label Label50;

        private TextBox textBox_gujinJiamiLen;

        private Label label40;

        private TextBox textBox_neigu_quzheng;

        private Label Label6;

        private MaskedTextBox textBox_gujin_danzhi_len;

        private MaskedTextBox textBox_gujin_height;

        private MaskedTextBox textBox_gujin_lagou_len;

        private MaskedTextBox textBox_gujin_width;

        private Label Label22;

        private Label Label33;

        private Label Label34;

        private TextBox textBox_gujin_table;

        private Label Label31;

        private TabPage TabPage4;

        private GroupBox GroupBox6;

        private PictureBox PictureBox4;

        private Button button_help;

        /// <summary>
        /// Carries DialogResult.OK and a Click handler; a modally shown form closes with OK after
        /// button_ok_Click returns, unless that handler sets DialogResult back to None.
        /// </summary>
        private Button button_ok;

        private TabPage TabPage5;

        private GroupBox GroupBox7;

        private Label Label37;

        private TextBox textBox_yaojin_table;

        private Button button_yaojin_save;

        private Button button_yaojin_open;

        private Panel Panel5;

        private TextBox textBox_yaojin_wangou;

        private MaskedTextBox textBox_yaojin_yaojin;

        private TextBox textBox_yaojin_G_maogu;

        private TextBox textBox_yaojin_G_dajie;

        private TextBox textBox_yaojin_N_dajie;

        private TextBox textBox_yaojin_N_maogu;

        private MaskedTextBox textBox_yaojin_fubanHeight;

        private MaskedTextBox textBox_yaojin_banhou;

        /// <summary>
        /// Created with Visible false, as are checkBox_isYaojintongchang,
        /// checkBox_isDijintongchang, checkBox_NoPai, checkBox_isZhengjiao, checkBox_isShowKuaTxt
        /// and checkBox_drawline4; code can still read and set its state, but the user cannot reach
        /// it.
        /// </summary>
        private CheckBox checkBox_isJietouFenqu;

        private CheckBox checkBox_isYaojintongchang;

        private CheckBox checkBox_isDijintongchang;

        private Button button_gujin_save;

        private Button button_gujin_open;

        private CheckBox checkBox_isZhengjiao;

        private CheckBox checkBox_isCADmin;

        private Label label13;

        private ComboBox comboBox_gujin_neigujunfen;

        private Label label18;

        private Label label9;

        private Button button_gujin_shili;

        private GroupBox GroupBox8;

        private Button button_LL_shiqu;

        private Button button_LL_save;

        private Button button_LL_daoru;

        private TextBox textBox_LL_table;

        private TabPage TabPage6;

        private TabPage TabPage7;

        private GroupBox GroupBox9;

        /// <summary>
        /// Its six columns are all NotSortable, so clicking a header never reorders rows; edits and
        /// mouse actions go to the dgv_yuancai_ handlers.
        /// </summary>
        private DataGridView dgv_yuancai;

        private Label label16;

        /// <summary>
        /// OwnerDrawFixed with ItemHeight 22, so its five items appear only as
        /// comboBox_tiaoliang_type_DrawItem paints them.
        /// </summary>
        private ComboBox comboBox_tiaoliang_type;

        private Label label23;

        private CheckBox checkBox_isLbianYanshen5;

        private GroupBox GroupBox10;

        private CheckBox checkBox_shiqu_djbz;

        private CheckBox checkBox_shiqu_djwz;

        private CheckBox checkBox_shiqu_szyw;

        private CheckBox checkBox_shiqu_xbyw;

        private CheckBox checkBox_shiqu_sbyw;

        private CheckBox checkBox_shiqu_cc;

        private CheckBox checkBox_shiqu_jzbz;

        private CheckBox checkBox_isLiangMin;

        private Label label24;

        private ComboBox comboBox_order;

        private TabPage tabPage9;

        private GroupBox groupBox12;

        private TextBox textBox_weiyi;

        private Label label14;

        private CheckBox checkBox_drawline4;

        private CheckBox checkBox_isHebing;

        private CheckBox checkBox_isShowKuaTxt;

        /// <summary>
        /// FileName is preset to lastpath.txt; no Filter or InitialDirectory is set here.
        /// </summary>
        private OpenFileDialog file_opendia;

        /// <summary>
        /// Starts with no items; an item clicked at run time is reported to
        /// contextMenuStrip1_ItemClicked.
        /// </summary>
        private ContextMenuStrip contextMenuStrip1;

        private Panel Panel6;

        private TextBox wangou_b_tl;

        private TextBox wangou_t_ctl;

        private TextBox wangou_b_ctl;

        private TextBox wangou_t_jcl;

        private Panel panel1;

        private Label label21;

        private ComboBox comboBox_diantie_guige;

        private MaskedTextBox textBox_diantie_x_len2;

        private MaskedTextBox textBox_diantie_x_len1;

        private MaskedTextBox textBox_diantie_s_len2;

        private MaskedTextBox textBox_diantie_s_len1;

        private CheckBox checkBox_isCalDiantie;

        private MaskedTextBox textBox_diantie_length;

        private Label label26;

        private Label label25;

        private ComboBox comboBox_diantie_genshuUp;

        private GroupBox GroupBox3;

        /// <summary>
        /// Also owner-drawn; how its seven numeric-string items look is decided entirely by
        /// comboBox_shiqu_color_DrawItem.
        /// </summary>
        private ComboBox comboBox_shiqu_color;

        private Label Label32;

        private CheckBox checkBox_isHalfScreen;

        private CheckBox checkBox_fansi;

        private CheckBox checkBox_GuJin_TLL;

        private CheckBox checkBox_iszhimaoOver5;

        private CheckBox checkBox_NoPai;

        private Label label20;

        private Label Label2;

        private Label label_lae_kzt2;

        private Label label_lae_kzt1;

        private Label label10;

        private Label Label12;

        /// <summary>
        /// Starts hidden at x 477 inside the 480-pixel-wide TabPage1; its own button runs
        /// Button_maogu_Click, while Button__lae_zq and Button__lae_lb run Button_maogu1_Click and
        /// Button_maogu2_Click.
        /// </summary>
        private Panel Panel_lae;

        private Label Label56;

        private Label Label58;

        private ComboBox ComboBox_tong;

        private ComboBox ComboBox_kz;

        private Button Button_maogu;

        private Button Button__lae_lb;

        private Button Button__lae_zq;

        private Label Label28;

        private Label Label8;

        private Label label19;

        private GroupBox groupBox14;

        private Label Label7;

        private Label label_ceshi_fangda;

        private Label label_3d_angle;

        private Label label_fushi_jiange;

        private TextBox txt_fushi_fangda;

        private TextBox txtboxH_B;

        private MaskedTextBox textBox_taotongLen;

        private MaskedTextBox textBox_duihanLen;

        private MaskedTextBox textBox_shuangmianhanLen;

        private MaskedTextBox textBox_danmianhanLen;

        private MaskedTextBox textBox_zhujin_zhizuo;

        /// <summary>
        /// Mask "999" allows at most three digits, so the default "200" fits and letters are
        /// refused; textBox_koujian90 uses the same mask.
        /// </summary>
        private MaskedTextBox textBox_tiaoliang_baohuceng;

        private MaskedTextBox textBox_bottom_peizhi;

        private MaskedTextBox textBox_bottom_L_JZL_maogu;

        private MaskedTextBox textBox_bottom_tiaoliang_maogu;

        private TextBox textBox_gjin_jianju;

        /// <summary>
        /// Range 0 to 255 with a tick every 15; each Scroll raises trackBar_line_light_Scroll, and
        /// label_line_light beside it starts at "0", matching the track bar's starting value.
        /// </summary>
        private TrackBar trackBar_line_light;

        private TextBox txt_3d_angle;

        private TextBox txt_fushi_jiange;

        private Label label_line_light;

        private MaskedTextBox textBox_koujian90;

        private Label label29;

        private CheckBox checkBox_L_wangou_135;

        private ComboBox comboBox_jiaodu;

        private CheckBox checkBox_Lgujin_5d;

        private MaskedTextBox textBox_dajiejiagu_jianju;

        private Label label30;

        private MaskedTextBox textBox_neigu_widthadd;

        private Button btn_pain;

        private Button btn_pai2;

        private Button btn_pai1;

        private Label Label1;

        /// <summary>
        /// A MaskedTextBox with no Mask, so it takes free text such as its default "50,100"; the
        /// other masked boxes left without a mask, such as textBox_yanshenLen_1 with
        /// "1/4ThreeSpan", behave the same way.
        /// </summary>
        private MaskedTextBox textBox_jialijinLen;

        private TabPage tPageJCL;

        private GroupBox groupBox13;

        private Button btn_jcl_pai3;

        private Button btn_jcl_pai2;

        private Button btn_jcl_pai1;

        private Label label35;

        private MaskedTextBox ys_jcl_pain;

        private Label label36;

        private MaskedTextBox ys_jcl_pai2;

        private Label label38;

        private MaskedTextBox ys_jcl_pai1;

        private Label label39;

        private CheckBox jcl_isDiPing;

        private CheckBox checkBox_isjclzhimao;

        /// <summary>
        /// Closes a modal form with DialogResult.Cancel and has no Click handler of its own.
        /// </summary>
        private Button button_cancel;

        /// <summary>
        /// Has no DialogResult, so clicking it runs btn_resetsetting_Click and leaves the form
        /// open.
        /// </summary>
        private Button btn_resetsetting;

        private Button button_yaojin_shili;

        private Button button_LL_shili;
        private TextBox wangou_b_jl;
        private TextBox wangou_t_jl;
        /// <summary>
        /// Starts checked and sits in Panel5 on TabPage5, not on TabPage6 with the other LL_
        /// controls.
        /// </summary>
        private CheckBox checkBox_LL_600;

        private MaskedTextBox textBox_zhujin_baohuceng1;

        private Label Label15;

        private Label Label11;

        private MaskedTextBox textBox_lae_lb;

        private MaskedTextBox textBox_lae_zq;

        /// <summary>
        /// Mask "9#" allows an optional digit followed by a digit, space, plus or minus, so at most
        /// two characters such as the default "25"; textBox_bottom_duopai_suojin uses the same
        /// mask.
        /// </summary>
        private MaskedTextBox textBox_top_duopai_suojin;

        private Label Label48;

        private Label Label47;

        private Label Label46;

        private MaskedTextBox textBox_gujinzj_zjbj;

        private DataGridViewTextBoxColumn Column_zj;

        private DataGridViewTextBoxColumn Column_yc;

        private DataGridViewTextBoxColumn Column_sbj;

        private DataGridViewTextBoxColumn Column_yj;

        private DataGridViewTextBoxColumn Column_xbj;

        private DataGridViewTextBoxColumn ColMoShu;

        private TabPage TabPage8;

        private CheckBox checkBox_kaiqi_yuyin;

        private CheckBox checkBox_shangjin_anpai;

        private Panel panel2;

        private TextBox wangou_t_tl;

        private TextBox wangou_b_jcl;
    }
}
