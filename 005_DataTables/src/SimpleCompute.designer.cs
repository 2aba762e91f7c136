namespace DataTables
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Publics;

	public partial class SimpleCompute : Form
	{
		 private IContainer components;

		internal CheckBox CheckBox3;

		internal ComboBox ComboBox9;

		internal ComboBox ComboBox8;

		internal CheckBox CheckBox2;

		internal ComboBox ComboBox1;

		internal Label Label2;

		internal Label Label3;

		internal TextBox TextBox1;

		internal Button 查看配筋;

		internal Label Label1;

		internal Label Label4;

		internal CheckBox checkBox_second;

		private TabControl tabControl1;

		private TabPage tabPage1;

		private TabPage tabPage2;

		internal TextBox TextBox_djcd;

		internal TextBox TextBox_mgcd;

		internal TextBox TextBox_mg;

		internal TextBox TextBox_gjgg;

		internal ComboBox ComboBox_djxs;

		internal ComboBox ComboBox_tqd;

		internal Label Label25;

		internal Label Label24;

		internal Label Label23;

		internal Label Label22;

		internal Label Label21;

		internal Label Label20;

		internal Label Label19;

		internal ComboBox ComboBox_kzdj;

		private TabPage tabPage3;

		internal Label Label6;

		internal Label Label5;

		internal ComboBox ComboBox2;

		internal TextBox TextBox11;

		internal Button 计算箍筋;

		internal Label Label7;

		internal TextBox TextBox10;

		internal TextBox TextBox5;

		internal Label Label12;

		internal Label Label8;

		internal TextBox TextBox9;

		internal TextBox TextBox6;

		internal Label Label11;

		internal Label Label9;

		internal TextBox TextBox8;

		internal TextBox TextBox7;

		internal Label Label10;

		private TabPage tabPage4;

		internal ComboBox ComboBox7;

		internal Label Label18;

		internal ComboBox ComboBox6;

		internal ComboBox ComboBox5;

		internal ComboBox ComboBox4;

		internal Label Label17;

		internal Label Label14;

		internal Label Label16;

		internal Label Label15;

		internal Button 内箍宽度;

		internal ComboBox ComboBox3;

		internal TextBox TextBox12;

		internal Label Label13;

		internal CheckBox CheckBox4;

		internal Label label_ts;

		[System.Diagnostics.DebuggerStepThrough]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(SimpleCompute));
			this.CheckBox3 = new CheckBox();
			this.ComboBox9 = new ComboBox();
			this.ComboBox8 = new ComboBox();
			this.CheckBox2 = new CheckBox();
			this.checkBox_second = new CheckBox();
			this.ComboBox1 = new ComboBox();
			this.Label2 = new Label();
			this.Label3 = new Label();
			this.TextBox1 = new TextBox();
			this.查看配筋 = new Button();
			this.Label1 = new Label();
			this.Label4 = new Label();
			this.tabControl1 = new TabControl();
			this.tabPage1 = new TabPage();
			this.label_ts = new Label();
			this.CheckBox4 = new CheckBox();
			this.tabPage2 = new TabPage();
			this.TextBox_djcd = new TextBox();
			this.TextBox_mgcd = new TextBox();
			this.TextBox_mg = new TextBox();
			this.ComboBox_kzdj = new ComboBox();
			this.TextBox_gjgg = new TextBox();
			this.Label19 = new Label();
			this.ComboBox_djxs = new ComboBox();
			this.Label20 = new Label();
			this.ComboBox_tqd = new ComboBox();
			this.Label21 = new Label();
			this.Label25 = new Label();
			this.Label22 = new Label();
			this.Label24 = new Label();
			this.Label23 = new Label();
			this.tabPage3 = new TabPage();
			this.Label6 = new Label();
			this.Label5 = new Label();
			this.ComboBox2 = new ComboBox();
			this.Label10 = new Label();
			this.TextBox11 = new TextBox();
			this.TextBox7 = new TextBox();
			this.计算箍筋 = new Button();
			this.TextBox8 = new TextBox();
			this.Label7 = new Label();
			this.Label9 = new Label();
			this.TextBox10 = new TextBox();
			this.Label11 = new Label();
			this.TextBox5 = new TextBox();
			this.TextBox6 = new TextBox();
			this.Label12 = new Label();
			this.TextBox9 = new TextBox();
			this.Label8 = new Label();
			this.tabPage4 = new TabPage();
			this.ComboBox7 = new ComboBox();
			this.Label18 = new Label();
			this.ComboBox6 = new ComboBox();
			this.Label13 = new Label();
			this.ComboBox5 = new ComboBox();
			this.TextBox12 = new TextBox();
			this.ComboBox4 = new ComboBox();
			this.ComboBox3 = new ComboBox();
			this.Label17 = new Label();
			this.内箍宽度 = new Button();
			this.Label14 = new Label();
			this.Label15 = new Label();
			this.Label16 = new Label();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.tabPage4.SuspendLayout();
			base.SuspendLayout();
			this.CheckBox3.AutoSize = true;
			this.CheckBox3.Checked = true;
			this.CheckBox3.CheckState = CheckState.Checked;
			this.CheckBox3.Location = new Point(89, 205);
			this.CheckBox3.Margin = new Padding(4, 4, 4, 4);
			this.CheckBox3.Name = "CheckBox3";
			this.CheckBox3.Size = new Size(100, 21);
			this.CheckBox3.TabIndex = 86;
			this.CheckBox3.Text = "替换已有箍筋";
			this.CheckBox3.UseVisualStyleBackColor = true;
			this.ComboBox9.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.ComboBox9.FormattingEnabled = true;
			this.ComboBox9.Location = new Point(112, 120);
			this.ComboBox9.Margin = new Padding(4, 4, 4, 4);
			this.ComboBox9.Name = "ComboBox9";
			this.ComboBox9.Size = new Size(97, 25);
			this.ComboBox9.TabIndex = 84;
			this.ComboBox8.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.ComboBox8.FormattingEnabled = true;
			this.ComboBox8.Location = new Point(112, 85);
			this.ComboBox8.Margin = new Padding(4, 4, 4, 4);
			this.ComboBox8.Name = "ComboBox8";
			this.ComboBox8.Size = new Size(97, 25);
			this.ComboBox8.TabIndex = 83;
			this.CheckBox2.AutoSize = true;
			this.CheckBox2.Location = new Point(89, 180);
			this.CheckBox2.Margin = new Padding(4, 4, 4, 4);
			this.CheckBox2.Name = "CheckBox2";
			this.CheckBox2.Size = new Size(86, 21);
			this.CheckBox2.TabIndex = 82;
			this.CheckBox2.Text = "先去弯钩";
			this.CheckBox2.UseVisualStyleBackColor = true;
			this.checkBox_second.AutoSize = true;
			this.checkBox_second.Location = new Point(89, 155);
			this.checkBox_second.Margin = new Padding(4, 4, 4, 4);
			this.checkBox_second.Name = "checkBox_second";
			this.checkBox_second.Size = new Size(86, 21);
			this.checkBox_second.TabIndex = 87;
			this.checkBox_second.Text = "独立支座";
			this.checkBox_second.UseVisualStyleBackColor = true;
			this.ComboBox1.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.ComboBox1.FormattingEnabled = true;
			this.ComboBox1.Items.AddRange(new object[]
			{
				"底部",
				"顶部",
				"自动"
			});
			this.ComboBox1.Location = new Point(112, 17);
			this.ComboBox1.Margin = new Padding(4, 4, 4, 4);
			this.ComboBox1.Name = "ComboBox1";
			this.ComboBox1.Size = new Size(97, 25);
			this.ComboBox1.TabIndex = 56;
			this.ComboBox1.Text = "顶部";
			this.ComboBox1.SelectedIndexChanged += this.ComboBox1_SelectedIndexChanged;
			this.Label2.AutoSize = true;
			this.Label2.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.Label2.Location = new Point(48, 21);
			this.Label2.Margin = new Padding(4, 0, 4, 0);
			this.Label2.Name = "Label2";
			this.Label2.Size = new Size(53, 18);
			this.Label2.TabIndex = 55;
			this.Label2.Text = "上下标";
			this.Label3.AutoSize = true;
			this.Label3.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.Label3.Location = new Point(48, 55);
			this.Label3.Margin = new Padding(4, 0, 4, 0);
			this.Label3.Name = "Label3";
			this.Label3.Size = new Size(53, 18);
			this.Label3.TabIndex = 57;
			this.Label3.Text = "原始值";
			this.TextBox1.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.TextBox1.Location = new Point(112, 51);
			this.TextBox1.Margin = new Padding(4, 4, 4, 4);
			this.TextBox1.Name = "TextBox1";
			this.TextBox1.Size = new Size(97, 27);
			this.TextBox1.TabIndex = 58;
			this.TextBox1.TextAlign = HorizontalAlignment.Center;
			this.查看配筋.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.查看配筋.ForeColor = Color.Blue;
			this.查看配筋.Location = new Point(77, 257);
			this.查看配筋.Margin = new Padding(4, 4, 4, 4);
			this.查看配筋.Name = "查看配筋";
			this.查看配筋.Size = new Size(120, 35);
			this.查看配筋.TabIndex = 80;
			this.查看配筋.Text = "查看配筋";
			this.查看配筋.UseVisualStyleBackColor = true;
			this.查看配筋.Click += this.查看配筋_Click;
			this.Label1.AutoSize = true;
			this.Label1.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.Label1.ForeColor = Color.Blue;
			this.Label1.Location = new Point(43, 89);
			this.Label1.Margin = new Padding(4, 0, 4, 0);
			this.Label1.Name = "Label1";
			this.Label1.Size = new Size(62, 18);
			this.Label1.TabIndex = 59;
			this.Label1.Text = "直上下";
			this.Label1.Click += this.Label1_Click;
			this.Label4.AutoSize = true;
			this.Label4.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.Label4.Location = new Point(48, 124);
			this.Label4.Margin = new Padding(4, 0, 4, 0);
			this.Label4.Name = "Label4";
			this.Label4.Size = new Size(53, 18);
			this.Label4.TabIndex = 61;
			this.Label4.Text = "斜上下";
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Controls.Add(this.tabPage4);
			this.tabControl1.Location = new Point(-5, 0);
			this.tabControl1.Margin = new Padding(4, 4, 4, 4);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new Size(280, 376);
			this.tabControl1.TabIndex = 99;
			this.tabPage1.BackColor = SystemColors.Control;
			this.tabPage1.Controls.Add(this.label_ts);
			this.tabPage1.Controls.Add(this.CheckBox4);
			this.tabPage1.Controls.Add(this.checkBox_second);
			this.tabPage1.Controls.Add(this.CheckBox3);
			this.tabPage1.Controls.Add(this.Label2);
			this.tabPage1.Controls.Add(this.ComboBox9);
			this.tabPage1.Controls.Add(this.Label4);
			this.tabPage1.Controls.Add(this.ComboBox8);
			this.tabPage1.Controls.Add(this.Label1);
			this.tabPage1.Controls.Add(this.CheckBox2);
			this.tabPage1.Controls.Add(this.查看配筋);
			this.tabPage1.Controls.Add(this.ComboBox1);
			this.tabPage1.Controls.Add(this.TextBox1);
			this.tabPage1.Controls.Add(this.Label3);
			this.tabPage1.Location = new Point(4, 25);
			this.tabPage1.Margin = new Padding(4, 4, 4, 4);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new Padding(4, 4, 4, 4);
			this.tabPage1.Size = new Size(272, 347);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "单筋举例";
			this.label_ts.AutoSize = true;
			this.label_ts.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.label_ts.ForeColor = Color.Red;
			this.label_ts.Location = new Point(32, 297);
			this.label_ts.Margin = new Padding(4, 0, 4, 0);
			this.label_ts.Name = "label_ts";
			this.label_ts.Size = new Size(45, 15);
			this.label_ts.TabIndex = 89;
			this.label_ts.Text = "提示：";
			this.CheckBox4.AutoSize = true;
			this.CheckBox4.Location = new Point(89, 231);
			this.CheckBox4.Margin = new Padding(4, 4, 4, 4);
			this.CheckBox4.Name = "CheckBox4";
			this.CheckBox4.Size = new Size(100, 21);
			this.CheckBox4.TabIndex = 88;
			this.CheckBox4.Text = "辅助按你算";
			this.CheckBox4.UseVisualStyleBackColor = true;
			this.tabPage2.BackColor = SystemColors.Control;
			this.tabPage2.Controls.Add(this.TextBox_djcd);
			this.tabPage2.Controls.Add(this.TextBox_mgcd);
			this.tabPage2.Controls.Add(this.TextBox_mg);
			this.tabPage2.Controls.Add(this.ComboBox_kzdj);
			this.tabPage2.Controls.Add(this.TextBox_gjgg);
			this.tabPage2.Controls.Add(this.Label19);
			this.tabPage2.Controls.Add(this.ComboBox_djxs);
			this.tabPage2.Controls.Add(this.Label20);
			this.tabPage2.Controls.Add(this.ComboBox_tqd);
			this.tabPage2.Controls.Add(this.Label21);
			this.tabPage2.Controls.Add(this.Label25);
			this.tabPage2.Controls.Add(this.Label22);
			this.tabPage2.Controls.Add(this.Label24);
			this.tabPage2.Controls.Add(this.Label23);
			this.tabPage2.Location = new Point(4, 25);
			this.tabPage2.Margin = new Padding(4, 4, 4, 4);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new Padding(4, 4, 4, 4);
			this.tabPage2.Size = new Size(272, 347);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "锚固长度";
			this.TextBox_djcd.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.TextBox_djcd.Location = new Point(133, 264);
			this.TextBox_djcd.Margin = new Padding(1, 1, 1, 1);
			this.TextBox_djcd.Name = "TextBox_djcd";
			this.TextBox_djcd.Size = new Size(85, 27);
			this.TextBox_djcd.TabIndex = 104;
			this.TextBox_djcd.TextAlign = HorizontalAlignment.Center;
			this.TextBox_mgcd.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.TextBox_mgcd.Location = new Point(133, 187);
			this.TextBox_mgcd.Margin = new Padding(1, 1, 1, 1);
			this.TextBox_mgcd.Name = "TextBox_mgcd";
			this.TextBox_mgcd.Size = new Size(85, 27);
			this.TextBox_mgcd.TabIndex = 103;
			this.TextBox_mgcd.TextAlign = HorizontalAlignment.Center;
			this.TextBox_mg.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.TextBox_mg.Location = new Point(96, 148);
			this.TextBox_mg.Margin = new Padding(1, 1, 1, 1);
			this.TextBox_mg.Name = "TextBox_mg";
			this.TextBox_mg.Size = new Size(123, 27);
			this.TextBox_mg.TabIndex = 102;
			this.TextBox_mg.TextAlign = HorizontalAlignment.Center;
			this.ComboBox_kzdj.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.ComboBox_kzdj.FormattingEnabled = true;
			this.ComboBox_kzdj.Items.AddRange(new object[]
			{
				"C20",
				"C25",
				"C30",
				"C35"
			});
			this.ComboBox_kzdj.Location = new Point(133, 71);
			this.ComboBox_kzdj.Margin = new Padding(1, 1, 1, 1);
			this.ComboBox_kzdj.Name = "ComboBox_kzdj";
			this.ComboBox_kzdj.Size = new Size(85, 25);
			this.ComboBox_kzdj.TabIndex = 93;
			this.ComboBox_kzdj.SelectedIndexChanged += this.ComboBox_kzdj_SelectedIndexChanged;
			this.TextBox_gjgg.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.TextBox_gjgg.Location = new Point(133, 31);
			this.TextBox_gjgg.Margin = new Padding(1, 1, 1, 1);
			this.TextBox_gjgg.Name = "TextBox_gjgg";
			this.TextBox_gjgg.Size = new Size(85, 28);
			this.TextBox_gjgg.TabIndex = 93;
			this.TextBox_gjgg.TextAlign = HorizontalAlignment.Center;
			this.TextBox_gjgg.TextChanged += this.TextBox_gjgg_TextChanged;
			this.Label19.AutoSize = true;
			this.Label19.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.Label19.Location = new Point(44, 75);
			this.Label19.Margin = new Padding(4, 0, 4, 0);
			this.Label19.Name = "Label19";
			this.Label19.Size = new Size(80, 18);
			this.Label19.TabIndex = 93;
			this.Label19.Text = "混凝土等级";
			this.Label19.TextAlign = ContentAlignment.MiddleCenter;
			this.ComboBox_djxs.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.ComboBox_djxs.FormattingEnabled = true;
			this.ComboBox_djxs.Items.AddRange(new object[]
			{
				"1.0",
				"1.15",
				"1.25",
				"1.47"
			});
			this.ComboBox_djxs.Location = new Point(133, 225);
			this.ComboBox_djxs.Margin = new Padding(1, 1, 1, 1);
			this.ComboBox_djxs.Name = "ComboBox_djxs";
			this.ComboBox_djxs.Size = new Size(85, 25);
			this.ComboBox_djxs.TabIndex = 101;
			this.Label20.AutoSize = true;
			this.Label20.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.Label20.Location = new Point(44, 113);
			this.Label20.Margin = new Padding(4, 0, 4, 0);
			this.Label20.Name = "Label20";
			this.Label20.Size = new Size(80, 18);
			this.Label20.TabIndex = 94;
			this.Label20.Text = "抗震等级";
			this.Label20.TextAlign = ContentAlignment.MiddleCenter;
			this.ComboBox_tqd.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.ComboBox_tqd.FormattingEnabled = true;
			this.ComboBox_tqd.Items.AddRange(new object[]
			{
				"一",
				"二",
				"三",
				"四",
				"非抗震",
				"非框架",
				"板",
				"增设",
				"集中筋"
			});
			this.ComboBox_tqd.Location = new Point(133, 109);
			this.ComboBox_tqd.Margin = new Padding(1, 1, 1, 1);
			this.ComboBox_tqd.Name = "ComboBox_tqd";
			this.ComboBox_tqd.Size = new Size(85, 25);
			this.ComboBox_tqd.TabIndex = 100;
			this.ComboBox_tqd.SelectedIndexChanged += this.ComboBox_kzdj_SelectedIndexChanged;
			this.Label21.AutoSize = true;
			this.Label21.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.Label21.Location = new Point(44, 152);
			this.Label21.Margin = new Padding(4, 0, 4, 0);
			this.Label21.Name = "Label21";
			this.Label21.Size = new Size(44, 18);
			this.Label21.TabIndex = 95;
			this.Label21.Text = "毛固值";
			this.Label21.TextAlign = ContentAlignment.MiddleCenter;
			this.Label25.AutoSize = true;
			this.Label25.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.Label25.Location = new Point(44, 268);
			this.Label25.Margin = new Padding(4, 0, 4, 0);
			this.Label25.Name = "Label25";
			this.Label25.Size = new Size(80, 18);
			this.Label25.TabIndex = 99;
			this.Label25.Text = "带肋钢筋";
			this.Label25.TextAlign = ContentAlignment.MiddleCenter;
			this.Label22.AutoSize = true;
			this.Label22.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.Label22.Location = new Point(44, 35);
			this.Label22.Margin = new Padding(4, 0, 4, 0);
			this.Label22.Name = "Label22";
			this.Label22.Size = new Size(80, 18);
			this.Label22.TabIndex = 96;
			this.Label22.Text = "钢筋规格";
			this.Label22.TextAlign = ContentAlignment.MiddleCenter;
			this.Label24.AutoSize = true;
			this.Label24.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.Label24.Location = new Point(44, 229);
			this.Label24.Margin = new Padding(4, 0, 4, 0);
			this.Label24.Name = "Label24";
			this.Label24.Size = new Size(80, 18);
			this.Label24.TabIndex = 98;
			this.Label24.Text = "锚固系数";
			this.Label24.TextAlign = ContentAlignment.MiddleCenter;
			this.Label23.AutoSize = true;
			this.Label23.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.Label23.Location = new Point(44, 191);
			this.Label23.Margin = new Padding(4, 0, 4, 0);
			this.Label23.Name = "Label23";
			this.Label23.Size = new Size(80, 18);
			this.Label23.TabIndex = 97;
			this.Label23.Text = "锚固长度";
			this.Label23.TextAlign = ContentAlignment.MiddleCenter;
			this.tabPage3.BackColor = SystemColors.Control;
			this.tabPage3.Controls.Add(this.Label6);
			this.tabPage3.Controls.Add(this.Label5);
			this.tabPage3.Controls.Add(this.ComboBox2);
			this.tabPage3.Controls.Add(this.Label10);
			this.tabPage3.Controls.Add(this.TextBox11);
			this.tabPage3.Controls.Add(this.TextBox7);
			this.tabPage3.Controls.Add(this.计算箍筋);
			this.tabPage3.Controls.Add(this.TextBox8);
			this.tabPage3.Controls.Add(this.Label7);
			this.tabPage3.Controls.Add(this.Label9);
			this.tabPage3.Controls.Add(this.TextBox10);
			this.tabPage3.Controls.Add(this.Label11);
			this.tabPage3.Controls.Add(this.TextBox5);
			this.tabPage3.Controls.Add(this.TextBox6);
			this.tabPage3.Controls.Add(this.Label12);
			this.tabPage3.Controls.Add(this.TextBox9);
			this.tabPage3.Controls.Add(this.Label8);
			this.tabPage3.Location = new Point(4, 25);
			this.tabPage3.Margin = new Padding(4, 4, 4, 4);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Padding = new Padding(4, 4, 4, 4);
			this.tabPage3.Size = new Size(272, 347);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "箍筋间距";
			this.Label6.AutoSize = true;
			this.Label6.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.Label6.Location = new Point(52, 55);
			this.Label6.Margin = new Padding(4, 0, 4, 0);
			this.Label6.Name = "Label6";
			this.Label6.Size = new Size(62, 18);
			this.Label6.TabIndex = 65;
			this.Label6.Text = "直螺纹：";
			this.Label5.AutoSize = true;
			this.Label5.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.Label5.Location = new Point(52, 25);
			this.Label5.Margin = new Padding(4, 0, 4, 0);
			this.Label5.Name = "Label5";
			this.Label5.Size = new Size(67, 15);
			this.Label5.TabIndex = 63;
			this.Label5.Text = "箍筋位置";
			this.ComboBox2.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.ComboBox2.FormattingEnabled = true;
			this.ComboBox2.Items.AddRange(new object[]
			{
				"加密区",
				"非加密区",
				"直螺纹加密区"
			});
			this.ComboBox2.Location = new Point(125, 19);
			this.ComboBox2.Margin = new Padding(4, 4, 4, 4);
			this.ComboBox2.Name = "ComboBox2";
			this.ComboBox2.Size = new Size(87, 23);
			this.ComboBox2.TabIndex = 66;
			this.ComboBox2.Text = "加密区";
			this.ComboBox2.SelectedIndexChanged += this.ComboBox2_SelectedIndexChanged;
			this.Label10.AutoSize = true;
			this.Label10.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.Label10.Location = new Point(52, 188);
			this.Label10.Margin = new Padding(4, 0, 4, 0);
			this.Label10.Name = "Label10";
			this.Label10.Size = new Size(62, 18);
			this.Label10.TabIndex = 73;
			this.Label10.Text = "备用值：";
			this.TextBox11.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.TextBox11.Location = new Point(125, 251);
			this.TextBox11.Margin = new Padding(4, 4, 4, 4);
			this.TextBox11.Name = "TextBox11";
			this.TextBox11.Size = new Size(87, 25);
			this.TextBox11.TabIndex = 79;
			this.TextBox11.TextAlign = HorizontalAlignment.Center;
			this.TextBox7.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.TextBox7.Location = new Point(125, 117);
			this.TextBox7.Margin = new Padding(4, 4, 4, 4);
			this.TextBox7.Name = "TextBox7";
			this.TextBox7.Size = new Size(87, 25);
			this.TextBox7.TabIndex = 72;
			this.TextBox7.TextAlign = HorizontalAlignment.Center;
			this.计算箍筋.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.计算箍筋.ForeColor = Color.Blue;
			this.计算箍筋.Location = new Point(75, 289);
			this.计算箍筋.Margin = new Padding(4, 4, 4, 4);
			this.计算箍筋.Name = "计算箍筋";
			this.计算箍筋.Size = new Size(120, 35);
			this.计算箍筋.TabIndex = 81;
			this.计算箍筋.Text = "计算箍筋";
			this.计算箍筋.UseVisualStyleBackColor = true;
			this.计算箍筋.Click += this.计算箍筋_Click;
			this.TextBox8.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.TextBox8.Location = new Point(125, 151);
			this.TextBox8.Margin = new Padding(4, 4, 4, 4);
			this.TextBox8.Name = "TextBox8";
			this.TextBox8.Size = new Size(87, 25);
			this.TextBox8.TabIndex = 74;
			this.TextBox8.TextAlign = HorizontalAlignment.Center;
			this.Label7.AutoSize = true;
			this.Label7.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.Label7.Location = new Point(52, 88);
			this.Label7.Margin = new Padding(4, 0, 4, 0);
			this.Label7.Name = "Label7";
			this.Label7.Size = new Size(62, 18);
			this.Label7.TabIndex = 67;
			this.Label7.Text = "非加密：";
			this.Label9.AutoSize = true;
			this.Label9.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.Label9.Location = new Point(52, 155);
			this.Label9.Margin = new Padding(4, 0, 4, 0);
			this.Label9.Name = "Label9";
			this.Label9.Size = new Size(62, 18);
			this.Label9.TabIndex = 71;
			this.Label9.Text = "备用间：";
			this.TextBox10.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.TextBox10.Location = new Point(125, 217);
			this.TextBox10.Margin = new Padding(4, 4, 4, 4);
			this.TextBox10.Name = "TextBox10";
			this.TextBox10.Size = new Size(87, 25);
			this.TextBox10.TabIndex = 78;
			this.TextBox10.TextAlign = HorizontalAlignment.Center;
			this.Label11.AutoSize = true;
			this.Label11.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.Label11.Location = new Point(52, 221);
			this.Label11.Margin = new Padding(4, 0, 4, 0);
			this.Label11.Name = "Label11";
			this.Label11.Size = new Size(62, 18);
			this.Label11.TabIndex = 75;
			this.Label11.Text = "数量加：";
			this.TextBox5.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.TextBox5.Location = new Point(125, 51);
			this.TextBox5.Margin = new Padding(4, 4, 4, 4);
			this.TextBox5.Name = "TextBox5";
			this.TextBox5.Size = new Size(87, 25);
			this.TextBox5.TabIndex = 68;
			this.TextBox5.Text = "100/200";
			this.TextBox5.TextAlign = HorizontalAlignment.Center;
			this.TextBox6.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.TextBox6.Location = new Point(125, 84);
			this.TextBox6.Margin = new Padding(4, 4, 4, 4);
			this.TextBox6.Name = "TextBox6";
			this.TextBox6.Size = new Size(87, 25);
			this.TextBox6.TabIndex = 70;
			this.TextBox6.TextAlign = HorizontalAlignment.Center;
			this.TextBox6.TextChanged += this.TextBox6_TextChanged;
			this.Label12.AutoSize = true;
			this.Label12.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.Label12.Location = new Point(52, 255);
			this.Label12.Margin = new Padding(4, 0, 4, 0);
			this.Label12.Name = "Label12";
			this.Label12.Size = new Size(62, 18);
			this.Label12.TabIndex = 77;
			this.Label12.Text = "计算值：";
			this.TextBox9.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.TextBox9.Location = new Point(125, 184);
			this.TextBox9.Margin = new Padding(4, 4, 4, 4);
			this.TextBox9.Name = "TextBox9";
			this.TextBox9.Size = new Size(87, 25);
			this.TextBox9.TabIndex = 76;
			this.TextBox9.TextAlign = HorizontalAlignment.Center;
			this.Label8.AutoSize = true;
			this.Label8.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.Label8.Location = new Point(52, 121);
			this.Label8.Margin = new Padding(4, 0, 4, 0);
			this.Label8.Name = "Label8";
			this.Label8.Size = new Size(62, 18);
			this.Label8.TabIndex = 69;
			this.Label8.Text = "加密－加：";
			this.tabPage4.BackColor = SystemColors.Control;
			this.tabPage4.Controls.Add(this.ComboBox7);
			this.tabPage4.Controls.Add(this.Label18);
			this.tabPage4.Controls.Add(this.ComboBox6);
			this.tabPage4.Controls.Add(this.Label13);
			this.tabPage4.Controls.Add(this.ComboBox5);
			this.tabPage4.Controls.Add(this.TextBox12);
			this.tabPage4.Controls.Add(this.ComboBox4);
			this.tabPage4.Controls.Add(this.ComboBox3);
			this.tabPage4.Controls.Add(this.Label17);
			this.tabPage4.Controls.Add(this.内箍宽度);
			this.tabPage4.Controls.Add(this.Label14);
			this.tabPage4.Controls.Add(this.Label15);
			this.tabPage4.Controls.Add(this.Label16);
			this.tabPage4.Location = new Point(4, 25);
			this.tabPage4.Margin = new Padding(4, 4, 4, 4);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Padding = new Padding(4, 4, 4, 4);
			this.tabPage4.Size = new Size(272, 347);
			this.tabPage4.TabIndex = 3;
			this.tabPage4.Text = "内箍计算";
			this.ComboBox7.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.ComboBox7.FormattingEnabled = true;
			this.ComboBox7.Location = new Point(131, 181);
			this.ComboBox7.Margin = new Padding(1, 1, 1, 1);
			this.ComboBox7.Name = "ComboBox7";
			this.ComboBox7.Size = new Size(73, 25);
			this.ComboBox7.TabIndex = 92;
			this.Label18.AutoSize = true;
			this.Label18.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.Label18.Location = new Point(57, 223);
			this.Label18.Margin = new Padding(4, 0, 4, 0);
			this.Label18.Name = "Label18";
			this.Label18.Size = new Size(62, 18);
			this.Label18.TabIndex = 91;
			this.Label18.Text = "内箍计算";
			this.Label18.TextAlign = ContentAlignment.MiddleCenter;
			this.ComboBox6.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.ComboBox6.FormattingEnabled = true;
			this.ComboBox6.Location = new Point(131, 144);
			this.ComboBox6.Margin = new Padding(1, 1, 1, 1);
			this.ComboBox6.Name = "ComboBox6";
			this.ComboBox6.Size = new Size(73, 27);
			this.ComboBox6.TabIndex = 90;
			this.Label13.AutoSize = true;
			this.Label13.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.Label13.Location = new Point(59, 35);
			this.Label13.Margin = new Padding(4, 0, 4, 0);
			this.Label13.Name = "Label13";
			this.Label13.Size = new Size(62, 18);
			this.Label13.TabIndex = 80;
			this.Label13.Text = "柱宽度";
			this.Label13.TextAlign = ContentAlignment.MiddleCenter;
			this.ComboBox5.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.ComboBox5.FormattingEnabled = true;
			this.ComboBox5.Location = new Point(131, 107);
			this.ComboBox5.Margin = new Padding(1, 1, 1, 1);
			this.ComboBox5.Name = "ComboBox5";
			this.ComboBox5.Size = new Size(73, 27);
			this.ComboBox5.TabIndex = 89;
			this.TextBox12.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.TextBox12.Location = new Point(131, 219);
			this.TextBox12.Margin = new Padding(1, 1, 1, 1);
			this.TextBox12.Name = "TextBox12";
			this.TextBox12.Size = new Size(73, 27);
			this.TextBox12.TabIndex = 80;
			this.TextBox12.TextAlign = HorizontalAlignment.Center;
			this.ComboBox4.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.ComboBox4.FormattingEnabled = true;
			this.ComboBox4.Location = new Point(131, 69);
			this.ComboBox4.Margin = new Padding(1, 1, 1, 1);
			this.ComboBox4.Name = "ComboBox4";
			this.ComboBox4.Size = new Size(73, 25);
			this.ComboBox4.TabIndex = 86;
			this.ComboBox3.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.ComboBox3.FormattingEnabled = true;
			this.ComboBox3.Location = new Point(132, 32);
			this.ComboBox3.Margin = new Padding(1, 1, 1, 1);
			this.ComboBox3.Name = "ComboBox3";
			this.ComboBox3.Size = new Size(73, 25);
			this.ComboBox3.TabIndex = 80;
			this.Label17.AutoSize = true;
			this.Label17.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.Label17.Location = new Point(60, 185);
			this.Label17.Margin = new Padding(4, 0, 4, 0);
			this.Label17.Name = "Label17";
			this.Label17.Size = new Size(62, 18);
			this.Label17.TabIndex = 88;
			this.Label17.Text = "箍筋肢数";
			this.Label17.TextAlign = ContentAlignment.MiddleCenter;
			this.内箍宽度.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.内箍宽度.ForeColor = Color.Blue;
			this.内箍宽度.Location = new Point(75, 265);
			this.内箍宽度.Margin = new Padding(4, 4, 4, 4);
			this.内箍宽度.Name = "内箍宽度";
			this.内箍宽度.Size = new Size(120, 35);
			this.内箍宽度.TabIndex = 85;
			this.内箍宽度.Text = "内箍宽度";
			this.内箍宽度.UseVisualStyleBackColor = true;
			this.内箍宽度.Click += this.内箍宽度_Click;
			this.Label14.AutoSize = true;
			this.Label14.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.Label14.Location = new Point(60, 73);
			this.Label14.Margin = new Padding(4, 0, 4, 0);
			this.Label14.Name = "Label14";
			this.Label14.Size = new Size(62, 18);
			this.Label14.TabIndex = 81;
			this.Label14.Text = "外箍宽度";
			this.Label14.TextAlign = ContentAlignment.MiddleCenter;
			this.Label15.AutoSize = true;
			this.Label15.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.Label15.Location = new Point(60, 111);
			this.Label15.Margin = new Padding(4, 0, 4, 0);
			this.Label15.Name = "Label15";
			this.Label15.Size = new Size(62, 18);
			this.Label15.TabIndex = 82;
			this.Label15.Text = "外箍径肢";
			this.Label15.TextAlign = ContentAlignment.MiddleCenter;
			this.Label16.AutoSize = true;
			this.Label16.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.Label16.Location = new Point(60, 148);
			this.Label16.Margin = new Padding(4, 0, 4, 0);
			this.Label16.Name = "Label16";
			this.Label16.Size = new Size(62, 18);
			this.Label16.TabIndex = 87;
			this.Label16.Text = "矩内箍径";
			this.Label16.TextAlign = ContentAlignment.MiddleCenter;
			base.AutoScaleDimensions = new SizeF(8f, 16f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(263, 363);
			base.Controls.Add(this.tabControl1);
			base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			base.Margin = new Padding(4, 4, 4, 4);
			base.MaximizeBox = false;
			base.MaximumSize = new Size(281, 408);
			base.MinimizeBox = false;
			base.MinimumSize = new Size(281, 408);
			base.Name = "单筋计算";
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "单筋计算器";
			base.TopMost = true;
			base.FormClosing += this.SimpleCompute_FormClosing;
			base.Load += this.SimpleCompute_Load;
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			this.tabPage4.ResumeLayout(false);
			this.tabPage4.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
