namespace Wall
{
	partial class WallPickData
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WallPickData));
			this.GroupBox1 = new System.Windows.Forms.GroupBox();
			this.radioButton_xs15 = new System.Windows.Forms.RadioButton();
			this.radioButton_ux = new System.Windows.Forms.RadioButton();
			this.radioButton_gj = new System.Windows.Forms.RadioButton();
			this.Label10 = new System.Windows.Forms.Label();
			this.Label9 = new System.Windows.Forms.Label();
			this.comboBox_cd1 = new System.Windows.Forms.ComboBox();
			this.comboBox_djxs1 = new System.Windows.Forms.ComboBox();
			this.checkBox_sqqh = new System.Windows.Forms.CheckBox();
			this.textBox_lckj = new System.Windows.Forms.TextBox();
			this.Label8 = new System.Windows.Forms.Label();
			this.Label7 = new System.Windows.Forms.Label();
			this.textBox_spj = new System.Windows.Forms.TextBox();
			this.textBox_sj = new System.Windows.Forms.TextBox();
			this.Label6 = new System.Windows.Forms.Label();
			this.checkBox_bzpj = new System.Windows.Forms.CheckBox();
			this.checkBox_fzjq = new System.Windows.Forms.CheckBox();
			this.comboBox_ldkj = new System.Windows.Forms.ComboBox();
			this.Label5 = new System.Windows.Forms.Label();
			this.Label4 = new System.Windows.Forms.Label();
			this.Label3 = new System.Windows.Forms.Label();
			this.拾取数据 = new System.Windows.Forms.Button();
			this.PictureBox2 = new System.Windows.Forms.PictureBox();
			this.PictureBox1 = new System.Windows.Forms.PictureBox();
			this.comboBox_ywz = new System.Windows.Forms.ComboBox();
			this.comboBox_zwz = new System.Windows.Forms.ComboBox();
			this.textBox_qh = new System.Windows.Forms.TextBox();
			this.Label2 = new System.Windows.Forms.Label();
			this.textBox_cg = new System.Windows.Forms.TextBox();
			this.Label1 = new System.Windows.Forms.Label();
			this.checkBox_hzjt = new System.Windows.Forms.CheckBox();
			this.checkBox_sqpj = new System.Windows.Forms.CheckBox();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.GroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// GroupBox1
			// 
			this.GroupBox1.Controls.Add(this.radioButton_xs15);
			this.GroupBox1.Controls.Add(this.radioButton_ux);
			this.GroupBox1.Controls.Add(this.radioButton_gj);
			this.GroupBox1.Controls.Add(this.Label10);
			this.GroupBox1.Controls.Add(this.Label9);
			this.GroupBox1.Controls.Add(this.comboBox_cd1);
			this.GroupBox1.Controls.Add(this.comboBox_djxs1);
			this.GroupBox1.Location = new System.Drawing.Point(12, 120);
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Size = new System.Drawing.Size(298, 64);
			this.GroupBox1.TabIndex = 73;
			this.GroupBox1.TabStop = false;
			// 
			// radioButton_xs15
			// 
			this.radioButton_xs15.AutoSize = true;
			this.radioButton_xs15.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.radioButton_xs15.Location = new System.Drawing.Point(109, 26);
			this.radioButton_xs15.Name = "radioButton_xs15";
			this.radioButton_xs15.Size = new System.Drawing.Size(71, 16);
			this.radioButton_xs15.TabIndex = 45;
			this.radioButton_xs15.TabStop = true;
			this.radioButton_xs15.Text = "形式15";
			this.radioButton_xs15.UseVisualStyleBackColor = true;
			// 
			// radioButton_ux
			// 
			this.radioButton_ux.AutoSize = true;
			this.radioButton_ux.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.radioButton_ux.Location = new System.Drawing.Point(64, 26);
			this.radioButton_ux.Name = "radioButton_ux";
			this.radioButton_ux.Size = new System.Drawing.Size(41, 16);
			this.radioButton_ux.TabIndex = 44;
			this.radioButton_ux.TabStop = true;
			this.radioButton_ux.Text = "U形";
			this.radioButton_ux.UseVisualStyleBackColor = true;
			// 
			// radioButton_gj
			// 
			this.radioButton_gj.AutoSize = true;
			this.radioButton_gj.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.radioButton_gj.Location = new System.Drawing.Point(11, 26);
			this.radioButton_gj.Name = "radioButton_gj";
			this.radioButton_gj.Size = new System.Drawing.Size(47, 16);
			this.radioButton_gj.TabIndex = 43;
			this.radioButton_gj.TabStop = true;
			this.radioButton_gj.Text = "箍筋";
			this.radioButton_gj.UseVisualStyleBackColor = true;
			// 
			// Label10
			// 
			this.Label10.AutoSize = true;
			this.Label10.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.Label10.Location = new System.Drawing.Point(181, 42);
			this.Label10.Name = "Label10";
			this.Label10.Size = new System.Drawing.Size(53, 12);
			this.Label10.TabIndex = 42;
			this.Label10.Text = "搭接系数";
			// 
			// Label9
			// 
			this.Label9.AutoSize = true;
			this.Label9.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.Label9.Location = new System.Drawing.Point(189, 15);
			this.Label9.Name = "Label9";
			this.Label9.Size = new System.Drawing.Size(35, 12);
			this.Label9.TabIndex = 39;
			this.Label9.Text = "长度1";
			// 
			// comboBox_cd1
			// 
			this.comboBox_cd1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.comboBox_cd1.ForeColor = System.Drawing.Color.Blue;
			this.comboBox_cd1.FormattingEnabled = true;
			this.comboBox_cd1.Items.AddRange(new object[] {
									"100",
									"150",
									"200",
									"250",
									"300",
									"400"});
			this.comboBox_cd1.Location = new System.Drawing.Point(238, 12);
			this.comboBox_cd1.Name = "comboBox_cd1";
			this.comboBox_cd1.Size = new System.Drawing.Size(50, 20);
			this.comboBox_cd1.TabIndex = 40;
			// 
			// comboBox_djxs1
			// 
			this.comboBox_djxs1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.comboBox_djxs1.ForeColor = System.Drawing.Color.Blue;
			this.comboBox_djxs1.FormattingEnabled = true;
			this.comboBox_djxs1.Items.AddRange(new object[] {
									"1.2",
									"1.4",
									"1.6"});
			this.comboBox_djxs1.Location = new System.Drawing.Point(238, 39);
			this.comboBox_djxs1.Name = "comboBox_djxs1";
			this.comboBox_djxs1.Size = new System.Drawing.Size(50, 20);
			this.comboBox_djxs1.TabIndex = 41;
			// 
			// checkBox_sqqh
			// 
			this.checkBox_sqqh.AutoSize = true;
			this.checkBox_sqqh.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.checkBox_sqqh.Location = new System.Drawing.Point(73, 190);
			this.checkBox_sqqh.Name = "checkBox_sqqh";
			this.checkBox_sqqh.Size = new System.Drawing.Size(48, 28);
			this.checkBox_sqqh.TabIndex = 72;
			this.checkBox_sqqh.Text = "拾取\r\n墙长";
			this.checkBox_sqqh.UseVisualStyleBackColor = true;
			// 
			// textBox_lckj
			// 
			this.textBox_lckj.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_lckj.ForeColor = System.Drawing.Color.Blue;
			this.textBox_lckj.Location = new System.Drawing.Point(271, 12);
			this.textBox_lckj.Name = "textBox_lckj";
			this.textBox_lckj.Size = new System.Drawing.Size(40, 21);
			this.textBox_lckj.TabIndex = 71;
			this.textBox_lckj.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// Label8
			// 
			this.Label8.AutoSize = true;
			this.Label8.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.Label8.Location = new System.Drawing.Point(215, 16);
			this.Label8.Name = "Label8";
			this.Label8.Size = new System.Drawing.Size(53, 12);
			this.Label8.TabIndex = 70;
			this.Label8.Text = "拉筋开距";
			// 
			// Label7
			// 
			this.Label7.AutoSize = true;
			this.Label7.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.Label7.Location = new System.Drawing.Point(72, 40);
			this.Label7.Name = "Label7";
			this.Label7.Size = new System.Drawing.Size(41, 12);
			this.Label7.TabIndex = 69;
			this.Label7.Text = "纵筋";
			// 
			// textBox_spj
			// 
			this.textBox_spj.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.textBox_spj.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_spj.ForeColor = System.Drawing.Color.Blue;
			this.textBox_spj.Location = new System.Drawing.Point(114, 37);
			this.textBox_spj.Name = "textBox_spj";
			this.textBox_spj.Size = new System.Drawing.Size(97, 21);
			this.textBox_spj.TabIndex = 68;
			this.textBox_spj.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textBox_sj
			// 
			this.textBox_sj.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.textBox_sj.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_sj.ForeColor = System.Drawing.Color.Blue;
			this.textBox_sj.Location = new System.Drawing.Point(114, 12);
			this.textBox_sj.Name = "textBox_sj";
			this.textBox_sj.Size = new System.Drawing.Size(97, 21);
			this.textBox_sj.TabIndex = 67;
			this.textBox_sj.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// Label6
			// 
			this.Label6.AutoSize = true;
			this.Label6.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.Label6.Location = new System.Drawing.Point(5, 40);
			this.Label6.Name = "Label6";
			this.Label6.Size = new System.Drawing.Size(29, 12);
			this.Label6.TabIndex = 66;
			this.Label6.Text = "墙长";
			// 
			// checkBox_bzpj
			// 
			this.checkBox_bzpj.AutoSize = true;
			this.checkBox_bzpj.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.checkBox_bzpj.Location = new System.Drawing.Point(181, 190);
			this.checkBox_bzpj.Name = "checkBox_bzpj";
			this.checkBox_bzpj.Size = new System.Drawing.Size(48, 28);
			this.checkBox_bzpj.TabIndex = 65;
			this.checkBox_bzpj.Text = "标注\r\n配筋";
			this.checkBox_bzpj.UseVisualStyleBackColor = true;
			// 
			// checkBox_fzjq
			// 
			this.checkBox_fzjq.AutoSize = true;
			this.checkBox_fzjq.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.checkBox_fzjq.Location = new System.Drawing.Point(235, 196);
			this.checkBox_fzjq.Name = "checkBox_fzjq";
			this.checkBox_fzjq.Size = new System.Drawing.Size(72, 16);
			this.checkBox_fzjq.TabIndex = 64;
			this.checkBox_fzjq.Text = "分段计算";
			this.checkBox_fzjq.UseVisualStyleBackColor = true;
			// 
			// comboBox_ldkj
			// 
			this.comboBox_ldkj.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.comboBox_ldkj.ForeColor = System.Drawing.Color.Blue;
			this.comboBox_ldkj.FormattingEnabled = true;
			this.comboBox_ldkj.Items.AddRange(new object[] {
									"0",
									"20",
									"25",
									"30",
									"35",
									"40",
									"50"});
			this.comboBox_ldkj.Location = new System.Drawing.Point(247, 37);
			this.comboBox_ldkj.Name = "comboBox_ldkj";
			this.comboBox_ldkj.Size = new System.Drawing.Size(63, 20);
			this.comboBox_ldkj.TabIndex = 62;
			// 
			// Label5
			// 
			this.Label5.AutoSize = true;
			this.Label5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.Label5.Location = new System.Drawing.Point(215, 35);
			this.Label5.Name = "Label5";
			this.Label5.Size = new System.Drawing.Size(29, 24);
			this.Label5.TabIndex = 61;
			this.Label5.Text = "两端\r\n扣减";
			// 
			// Label4
			// 
			this.Label4.AutoSize = true;
			this.Label4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.Label4.Location = new System.Drawing.Point(233, 67);
			this.Label4.Name = "Label4";
			this.Label4.Size = new System.Drawing.Size(41, 12);
			this.Label4.TabIndex = 60;
			this.Label4.Text = "右位置";
			// 
			// Label3
			// 
			this.Label3.AutoSize = true;
			this.Label3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.Label3.Location = new System.Drawing.Point(34, 67);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(41, 12);
			this.Label3.TabIndex = 59;
			this.Label3.Text = "左位置";
			// 
			// 拾取数据
			// 
			this.拾取数据.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.拾取数据.ForeColor = System.Drawing.Color.Blue;
			this.拾取数据.Location = new System.Drawing.Point(111, 224);
			this.拾取数据.Name = "拾取数据";
			this.拾取数据.Size = new System.Drawing.Size(100, 30);
			this.拾取数据.TabIndex = 58;
			this.拾取数据.Text = "拾取数据";
			this.拾取数据.UseVisualStyleBackColor = true;
			this.拾取数据.Click += new System.EventHandler(this.拾取数据_Click);
			// 
			// PictureBox2
			// 
			this.PictureBox2.Location = new System.Drawing.Point(101, 93);
			this.PictureBox2.Name = "PictureBox2";
			this.PictureBox2.Size = new System.Drawing.Size(110, 25);
			this.PictureBox2.TabIndex = 57;
			this.PictureBox2.TabStop = false;
			// 
			// PictureBox1
			// 
			this.PictureBox1.Location = new System.Drawing.Point(101, 69);
			this.PictureBox1.Name = "PictureBox1";
			this.PictureBox1.Size = new System.Drawing.Size(110, 25);
			this.PictureBox1.TabIndex = 56;
			this.PictureBox1.TabStop = false;
			// 
			// comboBox_ywz
			// 
			this.comboBox_ywz.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.comboBox_ywz.ForeColor = System.Drawing.Color.Blue;
			this.comboBox_ywz.FormattingEnabled = true;
			this.comboBox_ywz.Location = new System.Drawing.Point(217, 84);
			this.comboBox_ywz.Name = "comboBox_ywz";
			this.comboBox_ywz.Size = new System.Drawing.Size(79, 20);
			this.comboBox_ywz.TabIndex = 53;
			this.comboBox_ywz.SelectedIndexChanged += new System.EventHandler(this.comboBox_zwz_SelectedIndexChanged);
			this.comboBox_ywz.Validating += new System.ComponentModel.CancelEventHandler(this.comboBox_zwz_Validating);
			// 
			// comboBox_zwz
			// 
			this.comboBox_zwz.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.comboBox_zwz.ForeColor = System.Drawing.Color.Blue;
			this.comboBox_zwz.FormattingEnabled = true;
			this.comboBox_zwz.Location = new System.Drawing.Point(17, 84);
			this.comboBox_zwz.Name = "comboBox_zwz";
			this.comboBox_zwz.Size = new System.Drawing.Size(79, 20);
			this.comboBox_zwz.TabIndex = 52;
			this.comboBox_zwz.SelectedIndexChanged += new System.EventHandler(this.comboBox_zwz_SelectedIndexChanged);
			this.comboBox_zwz.Validating += new System.ComponentModel.CancelEventHandler(this.comboBox_zwz_Validating);
			// 
			// textBox_qh
			// 
			this.textBox_qh.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_qh.ForeColor = System.Drawing.Color.Blue;
			this.textBox_qh.Location = new System.Drawing.Point(35, 37);
			this.textBox_qh.Name = "textBox_qh";
			this.textBox_qh.Size = new System.Drawing.Size(35, 21);
			this.textBox_qh.TabIndex = 51;
			this.textBox_qh.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// Label2
			// 
			this.Label2.AutoSize = true;
			this.Label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.Label2.Location = new System.Drawing.Point(5, 16);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(29, 12);
			this.Label2.TabIndex = 50;
			this.Label2.Text = "层高";
			// 
			// textBox_cg
			// 
			this.textBox_cg.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_cg.ForeColor = System.Drawing.Color.Blue;
			this.textBox_cg.Location = new System.Drawing.Point(35, 12);
			this.textBox_cg.Name = "textBox_cg";
			this.textBox_cg.Size = new System.Drawing.Size(35, 21);
			this.textBox_cg.TabIndex = 49;
			this.textBox_cg.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// Label1
			// 
			this.Label1.AutoSize = true;
			this.Label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.Label1.Location = new System.Drawing.Point(72, 17);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(41, 12);
			this.Label1.TabIndex = 48;
			this.Label1.Text = "水平筋";
			// 
			// checkBox_hzjt
			// 
			this.checkBox_hzjt.AutoSize = true;
			this.checkBox_hzjt.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.checkBox_hzjt.Location = new System.Drawing.Point(127, 190);
			this.checkBox_hzjt.Name = "checkBox_hzjt";
			this.checkBox_hzjt.Size = new System.Drawing.Size(48, 28);
			this.checkBox_hzjt.TabIndex = 47;
			this.checkBox_hzjt.Text = "绘制\r\n简图";
			this.checkBox_hzjt.UseVisualStyleBackColor = true;
			// 
			// checkBox_sqpj
			// 
			this.checkBox_sqpj.AutoSize = true;
			this.checkBox_sqpj.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.checkBox_sqpj.Location = new System.Drawing.Point(19, 190);
			this.checkBox_sqpj.Name = "checkBox_sqpj";
			this.checkBox_sqpj.Size = new System.Drawing.Size(48, 28);
			this.checkBox_sqpj.TabIndex = 46;
			this.checkBox_sqpj.Text = "拾取\r\n配筋";
			this.checkBox_sqpj.UseVisualStyleBackColor = true;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "0.png");
			this.imageList1.Images.SetKeyName(1, "1.png");
			this.imageList1.Images.SetKeyName(2, "2.png");
			this.imageList1.Images.SetKeyName(3, "3.png");
			this.imageList1.Images.SetKeyName(4, "4.png");
			this.imageList1.Images.SetKeyName(5, "5.png");
			this.imageList1.Images.SetKeyName(6, "6.png");
			this.imageList1.Images.SetKeyName(7, "7.png");
			this.imageList1.Images.SetKeyName(8, "8.png");
			// 
			// WallPickData
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(322, 264);
			this.Controls.Add(this.GroupBox1);
			this.Controls.Add(this.checkBox_sqqh);
			this.Controls.Add(this.textBox_lckj);
			this.Controls.Add(this.Label8);
			this.Controls.Add(this.Label7);
			this.Controls.Add(this.textBox_spj);
			this.Controls.Add(this.textBox_sj);
			this.Controls.Add(this.Label6);
			this.Controls.Add(this.checkBox_bzpj);
			this.Controls.Add(this.checkBox_fzjq);
			this.Controls.Add(this.comboBox_ldkj);
			this.Controls.Add(this.Label5);
			this.Controls.Add(this.Label4);
			this.Controls.Add(this.Label3);
			this.Controls.Add(this.拾取数据);
			this.Controls.Add(this.PictureBox2);
			this.Controls.Add(this.PictureBox1);
			this.Controls.Add(this.comboBox_ywz);
			this.Controls.Add(this.comboBox_zwz);
			this.Controls.Add(this.textBox_qh);
			this.Controls.Add(this.Label2);
			this.Controls.Add(this.textBox_cg);
			this.Controls.Add(this.Label1);
			this.Controls.Add(this.checkBox_hzjt);
			this.Controls.Add(this.checkBox_sqpj);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WallPickData";
			this.Text = "拾取数据";
			this.TopMost = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WallPickData_FormClosing);
			this.Load += new System.EventHandler(this.WallPickData_Load);
			this.GroupBox1.ResumeLayout(false);
			this.GroupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		internal System.Windows.Forms.GroupBox GroupBox1;
		internal System.Windows.Forms.RadioButton radioButton_xs15;
		internal System.Windows.Forms.RadioButton radioButton_ux;
		internal System.Windows.Forms.RadioButton radioButton_gj;
		internal System.Windows.Forms.Label Label10;
		internal System.Windows.Forms.Label Label9;
		internal System.Windows.Forms.ComboBox comboBox_cd1;
		internal System.Windows.Forms.ComboBox comboBox_djxs1;
		internal System.Windows.Forms.CheckBox checkBox_sqqh;
		internal System.Windows.Forms.TextBox textBox_lckj;
		internal System.Windows.Forms.Label Label8;
		internal System.Windows.Forms.Label Label7;
		internal System.Windows.Forms.TextBox textBox_spj;
		internal System.Windows.Forms.TextBox textBox_sj;
		internal System.Windows.Forms.Label Label6;
		internal System.Windows.Forms.CheckBox checkBox_bzpj;
		internal System.Windows.Forms.CheckBox checkBox_fzjq;
		internal System.Windows.Forms.ComboBox comboBox_ldkj;
		internal System.Windows.Forms.Label Label5;
		internal System.Windows.Forms.Label Label4;
		internal System.Windows.Forms.Label Label3;
		internal System.Windows.Forms.Button 拾取数据;
		internal System.Windows.Forms.ComboBox comboBox_zwz;
		internal System.Windows.Forms.TextBox textBox_qh;
		internal System.Windows.Forms.Label Label2;
		internal System.Windows.Forms.TextBox textBox_cg;
		internal System.Windows.Forms.Label Label1;
		internal System.Windows.Forms.CheckBox checkBox_hzjt;
		internal System.Windows.Forms.CheckBox checkBox_sqpj;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.PictureBox PictureBox2;
		private System.Windows.Forms.PictureBox PictureBox1;
		private System.Windows.Forms.ComboBox comboBox_ywz;
	}
}
