using System.ComponentModel;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace 零星构件{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class 放坡独基A : System.Windows.Forms.Form
    {
        
        //Form 重写 Dispose，以清理组件列表。
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
	        try
	        {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
	        finally
	        {
		        base.Dispose(disposing);
	        }
        }

        private IContainer components;
        private TextBox withEventsField_TextBox34;
        private Label withEventsField_Label41;
        private TextBox withEventsField_TextBox17;
        private Label withEventsField_Label38;
        private TextBox withEventsField_TextBox16;
        private Label withEventsField_Label37;
        private Button withEventsField_FPDJ生成料表;
        private ComboBox withEventsField_ComboBox4;
        private Label withEventsField_Label36;
        private Label withEventsField_Label35;
        private ComboBox withEventsField_ComboBox3;
        private Label withEventsField_Label34;
        private CheckBox withEventsField_CheckBox6;
        private CheckBox withEventsField_CheckBox4;
        private CheckBox withEventsField_CheckBox3;
        private TextBox withEventsField_TextBox33;
        private Label withEventsField_Label32;
        private TextBox withEventsField_TextBox32;
        private Label withEventsField_Label31;
        private TextBox withEventsField_TextBox31;
        private Label withEventsField_Label30;
        private Button withEventsField_拾取放坡独基数据;
        private TextBox withEventsField_TextBox30;
        private Label withEventsField_Label29;
        private TextBox withEventsField_TextBox29;
        private Label withEventsField_Label28;
        private TextBox withEventsField_TextBox28;
        private Label withEventsField_Label27;
        private TextBox withEventsField_TextBox27;
        private Label withEventsField_Label26;
        private TextBox withEventsField_TextBox26;
        private Label withEventsField_Label25;
        private TextBox withEventsField_TextBox25;
        private TextBox withEventsField_TextBox24;
        private TextBox withEventsField_TextBox23;
        private TextBox withEventsField_TextBox22;
        private TextBox withEventsField_TextBox19;
        private TextBox withEventsField_TextBox18;
        private TextBox withEventsField_TextBox15;
        private TextBox withEventsField_TextBox14;
        private Button withEventsField_Button1;
        private Button withEventsField_Button2;
        private Label withEventsField_Label1;
        private TextBox withEventsField_TextBox1;
        private Label withEventsField_Label2;
        private TextBox withEventsField_TextBox2;
        private Label withEventsField_Label3;
        private Label withEventsField_Label4;

        [System.Diagnostics.DebuggerNonUserCode()]
        public 放坡独基A() {
            InitializeComponent();
        }
        
        //注意: 以下过程是 Windows 窗体设计器所必需的
        //可以使用 Windows 窗体设计器修改它。  
        //不要使用代码编辑器修改它。
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(放坡独基A));
            this.TextBox34 = new System.Windows.Forms.TextBox();
            this.Label41 = new System.Windows.Forms.Label();
            this.TextBox17 = new System.Windows.Forms.TextBox();
            this.Label38 = new System.Windows.Forms.Label();
            this.TextBox16 = new System.Windows.Forms.TextBox();
            this.Label37 = new System.Windows.Forms.Label();
            this.FPDJ生成料表 = new System.Windows.Forms.Button();
            this.ComboBox4 = new System.Windows.Forms.ComboBox();
            this.Label36 = new System.Windows.Forms.Label();
            this.Label35 = new System.Windows.Forms.Label();
            this.ComboBox3 = new System.Windows.Forms.ComboBox();
            this.Label34 = new System.Windows.Forms.Label();
            this.CheckBox6 = new System.Windows.Forms.CheckBox();
            this.CheckBox4 = new System.Windows.Forms.CheckBox();
            this.CheckBox3 = new System.Windows.Forms.CheckBox();
            this.TextBox33 = new System.Windows.Forms.TextBox();
            this.Label32 = new System.Windows.Forms.Label();
            this.TextBox32 = new System.Windows.Forms.TextBox();
            this.Label31 = new System.Windows.Forms.Label();
            this.TextBox31 = new System.Windows.Forms.TextBox();
            this.Label30 = new System.Windows.Forms.Label();
            this.拾取放坡独基数据 = new System.Windows.Forms.Button();
            this.TextBox30 = new System.Windows.Forms.TextBox();
            this.Label29 = new System.Windows.Forms.Label();
            this.TextBox29 = new System.Windows.Forms.TextBox();
            this.Label28 = new System.Windows.Forms.Label();
            this.TextBox28 = new System.Windows.Forms.TextBox();
            this.Label27 = new System.Windows.Forms.Label();
            this.TextBox27 = new System.Windows.Forms.TextBox();
            this.Label26 = new System.Windows.Forms.Label();
            this.TextBox26 = new System.Windows.Forms.TextBox();
            this.Label25 = new System.Windows.Forms.Label();
            this.TextBox25 = new System.Windows.Forms.TextBox();
            this.TextBox24 = new System.Windows.Forms.TextBox();
            this.TextBox23 = new System.Windows.Forms.TextBox();
            this.TextBox22 = new System.Windows.Forms.TextBox();
            this.TextBox19 = new System.Windows.Forms.TextBox();
            this.TextBox18 = new System.Windows.Forms.TextBox();
            this.TextBox15 = new System.Windows.Forms.TextBox();
            this.TextBox14 = new System.Windows.Forms.TextBox();
            this.Button1 = new System.Windows.Forms.Button();
            this.Button2 = new System.Windows.Forms.Button();
            this.Label1 = new System.Windows.Forms.Label();
            this.TextBox1 = new System.Windows.Forms.TextBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.TextBox2 = new System.Windows.Forms.TextBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // TextBox34
            // 
            this.TextBox34.Font = new System.Drawing.Font("宋体", 12f);
            this.TextBox34.Location = new System.Drawing.Point(489, 151);
            this.TextBox34.Name = "TextBox34";
            this.TextBox34.Size = new System.Drawing.Size(50, 26);
            this.TextBox34.TabIndex = 88;
            this.TextBox34.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Label41
            // 
            this.Label41.AutoSize = true;
            this.Label41.Font = new System.Drawing.Font("宋体", 12f);
            this.Label41.Location = new System.Drawing.Point(411, 154);
            this.Label41.Name = "Label41";
            this.Label41.Size = new System.Drawing.Size(72, 16);
            this.Label41.TabIndex = 87;
            this.Label41.Text = "底边扣长";
            // 
            // TextBox17
            // 
            this.TextBox17.Font = new System.Drawing.Font("宋体", 12f);
            this.TextBox17.Location = new System.Drawing.Point(489, 123);
            this.TextBox17.Name = "TextBox17";
            this.TextBox17.Size = new System.Drawing.Size(50, 26);
            this.TextBox17.TabIndex = 86;
            this.TextBox17.Text = "40";
            this.TextBox17.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Label38
            // 
            this.Label38.AutoSize = true;
            this.Label38.Font = new System.Drawing.Font("宋体", 12f);
            this.Label38.Location = new System.Drawing.Point(411, 126);
            this.Label38.Name = "Label38";
            this.Label38.Size = new System.Drawing.Size(72, 16);
            this.Label38.TabIndex = 85;
            this.Label38.Text = "板底扣高";
            // 
            // TextBox16
            // 
            this.TextBox16.Font = new System.Drawing.Font("宋体", 12f);
            this.TextBox16.Location = new System.Drawing.Point(643, 266);
            this.TextBox16.Name = "TextBox16";
            this.TextBox16.Size = new System.Drawing.Size(70, 26);
            this.TextBox16.TabIndex = 84;
            this.TextBox16.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Label37
            // 
            this.Label37.Font = new System.Drawing.Font("宋体", 12f);
            this.Label37.ForeColor = System.Drawing.Color.Blue;
            this.Label37.Location = new System.Drawing.Point(565, 269);
            this.Label37.Name = "Label37";
            this.Label37.Size = new System.Drawing.Size(72, 23);
            this.Label37.TabIndex = 83;
            this.Label37.Text = "强制弯钩";
            // 
            // FPDJ生成料表
            // 
            this.FPDJ生成料表.Font = new System.Drawing.Font("宋体", 14.25f, System.Drawing.FontStyle.Bold);
            this.FPDJ生成料表.ForeColor = System.Drawing.Color.Blue;
            this.FPDJ生成料表.Location = new System.Drawing.Point(499, 584);
            this.FPDJ生成料表.Name = "FPDJ生成料表";
            this.FPDJ生成料表.Size = new System.Drawing.Size(142, 41);
            this.FPDJ生成料表.TabIndex = 82;
            this.FPDJ生成料表.Text = "生成料表";
            this.FPDJ生成料表.UseVisualStyleBackColor = true;
            // 
            // ComboBox4
            // 
            this.ComboBox4.Cursor = System.Windows.Forms.Cursors.Default;
            this.ComboBox4.Font = new System.Drawing.Font("宋体", 10.5f);
            this.ComboBox4.ForeColor = System.Drawing.Color.DarkMagenta;
            this.ComboBox4.Items.AddRange(new object[] {
            "不减短",
            "减短10%"});
            this.ComboBox4.Location = new System.Drawing.Point(643, 299);
            this.ComboBox4.Name = "ComboBox4";
            this.ComboBox4.Size = new System.Drawing.Size(69, 22);
            this.ComboBox4.TabIndex = 81;
            this.ComboBox4.Text = "不减短";
            // 
            // Label36
            // 
            this.Label36.AutoSize = true;
            this.Label36.Font = new System.Drawing.Font("宋体", 12f);
            this.Label36.ForeColor = System.Drawing.Color.Magenta;
            this.Label36.Location = new System.Drawing.Point(565, 302);
            this.Label36.Name = "Label36";
            this.Label36.Size = new System.Drawing.Size(72, 16);
            this.Label36.TabIndex = 80;
            this.Label36.Text = "是否减短";
            // 
            // Label35
            // 
            this.Label35.AutoSize = true;
            this.Label35.Font = new System.Drawing.Font("宋体", 12f);
            this.Label35.ForeColor = System.Drawing.Color.DarkBlue;
            this.Label35.Location = new System.Drawing.Point(689, 238);
            this.Label35.Name = "Label35";
            this.Label35.Size = new System.Drawing.Size(24, 16);
            this.Label35.TabIndex = 79;
            this.Label35.Text = "度";
            // 
            // ComboBox3
            // 
            this.ComboBox3.FormattingEnabled = true;
            this.ComboBox3.Items.AddRange(new object[] {
            "45",
            "60"});
            this.ComboBox3.Location = new System.Drawing.Point(643, 237);
            this.ComboBox3.Name = "ComboBox3";
            this.ComboBox3.Size = new System.Drawing.Size(43, 20);
            this.ComboBox3.TabIndex = 78;
            this.ComboBox3.Text = "45";
            // 
            // Label34
            // 
            this.Label34.AutoSize = true;
            this.Label34.Font = new System.Drawing.Font("宋体", 12f);
            this.Label34.ForeColor = System.Drawing.Color.Blue;
            this.Label34.Location = new System.Drawing.Point(565, 241);
            this.Label34.Name = "Label34";
            this.Label34.Size = new System.Drawing.Size(64, 16);
            this.Label34.TabIndex = 77;
            this.Label34.Text = "角   度";
            // 
            // CheckBox6
            // 
            this.CheckBox6.AutoSize = true;
            this.CheckBox6.Checked = true;
            this.CheckBox6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBox6.ForeColor = System.Drawing.Color.Blue;
            this.CheckBox6.Location = new System.Drawing.Point(580, 126);
            this.CheckBox6.Name = "CheckBox6";
            this.CheckBox6.Size = new System.Drawing.Size(96, 16);
            this.CheckBox6.TabIndex = 76;
            this.CheckBox6.Text = "底筋交错布置";
            this.CheckBox6.UseVisualStyleBackColor = true;
            // 
            // CheckBox4
            // 
            this.CheckBox4.AutoSize = true;
            this.CheckBox4.Checked = true;
            this.CheckBox4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBox4.ForeColor = System.Drawing.Color.Blue;
            this.CheckBox4.Location = new System.Drawing.Point(580, 99);
            this.CheckBox4.Name = "CheckBox4";
            this.CheckBox4.Size = new System.Drawing.Size(84, 16);
            this.CheckBox4.TabIndex = 74;
            this.CheckBox4.Text = "水平筋形式";
            this.CheckBox4.UseVisualStyleBackColor = true;
            // 
            // CheckBox3
            // 
            this.CheckBox3.AutoSize = true;
            this.CheckBox3.ForeColor = System.Drawing.Color.Blue;
            this.CheckBox3.Location = new System.Drawing.Point(580, 72);
            this.CheckBox3.Name = "CheckBox3";
            this.CheckBox3.Size = new System.Drawing.Size(96, 16);
            this.CheckBox3.TabIndex = 73;
            this.CheckBox3.Text = "斜壁坑筋形式";
            this.CheckBox3.UseVisualStyleBackColor = true;
            // 
            // TextBox33
            // 
            this.TextBox33.Font = new System.Drawing.Font("GJFH", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TextBox33.Location = new System.Drawing.Point(489, 325);
            this.TextBox33.Name = "TextBox33";
            this.TextBox33.Size = new System.Drawing.Size(70, 24);
            this.TextBox33.TabIndex = 71;
            this.TextBox33.Text = "C12@200";
            this.TextBox33.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Label32
            // 
            this.Label32.AutoSize = true;
            this.Label32.Font = new System.Drawing.Font("宋体", 12f);
            this.Label32.ForeColor = System.Drawing.Color.Blue;
            this.Label32.Location = new System.Drawing.Point(411, 328);
            this.Label32.Name = "Label32";
            this.Label32.Size = new System.Drawing.Size(64, 16);
            this.Label32.TabIndex = 70;
            this.Label32.Text = "④Y向坡";
            // 
            // TextBox32
            // 
            this.TextBox32.Font = new System.Drawing.Font("GJFH", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TextBox32.Location = new System.Drawing.Point(489, 296);
            this.TextBox32.Name = "TextBox32";
            this.TextBox32.Size = new System.Drawing.Size(70, 24);
            this.TextBox32.TabIndex = 69;
            this.TextBox32.Text = "C18@200";
            this.TextBox32.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Label31
            // 
            this.Label31.AutoSize = true;
            this.Label31.Font = new System.Drawing.Font("宋体", 12f);
            this.Label31.ForeColor = System.Drawing.Color.Blue;
            this.Label31.Location = new System.Drawing.Point(411, 299);
            this.Label31.Name = "Label31";
            this.Label31.Size = new System.Drawing.Size(64, 16);
            this.Label31.TabIndex = 68;
            this.Label31.Text = "③Y向底";
            // 
            // TextBox31
            // 
            this.TextBox31.Font = new System.Drawing.Font("GJFH", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TextBox31.Location = new System.Drawing.Point(489, 266);
            this.TextBox31.Name = "TextBox31";
            this.TextBox31.Size = new System.Drawing.Size(70, 24);
            this.TextBox31.TabIndex = 67;
            this.TextBox31.Text = "C12@200";
            this.TextBox31.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Label30
            // 
            this.Label30.AutoSize = true;
            this.Label30.Font = new System.Drawing.Font("宋体", 12f);
            this.Label30.ForeColor = System.Drawing.Color.Blue;
            this.Label30.Location = new System.Drawing.Point(411, 269);
            this.Label30.Name = "Label30";
            this.Label30.Size = new System.Drawing.Size(64, 16);
            this.Label30.TabIndex = 66;
            this.Label30.Text = "②X向坡";
            // 
            // 拾取放坡独基数据
            // 
            this.拾取放坡独基数据.Font = new System.Drawing.Font("宋体", 14.25f, System.Drawing.FontStyle.Bold);
            this.拾取放坡独基数据.ForeColor = System.Drawing.Color.Blue;
            this.拾取放坡独基数据.Location = new System.Drawing.Point(499, 530);
            this.拾取放坡独基数据.Name = "拾取放坡独基数据";
            this.拾取放坡独基数据.Size = new System.Drawing.Size(142, 47);
            this.拾取放坡独基数据.TabIndex = 65;
            this.拾取放坡独基数据.Text = "拾取数据";
            this.拾取放坡独基数据.UseVisualStyleBackColor = true;
            // 
            // TextBox30
            // 
            this.TextBox30.Font = new System.Drawing.Font("GJFH", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TextBox30.Location = new System.Drawing.Point(489, 237);
            this.TextBox30.Name = "TextBox30";
            this.TextBox30.Size = new System.Drawing.Size(70, 24);
            this.TextBox30.TabIndex = 64;
            this.TextBox30.Text = "C16@200";
            this.TextBox30.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Label29
            // 
            this.Label29.AutoSize = true;
            this.Label29.Font = new System.Drawing.Font("宋体", 12f);
            this.Label29.ForeColor = System.Drawing.Color.Blue;
            this.Label29.Location = new System.Drawing.Point(411, 240);
            this.Label29.Name = "Label29";
            this.Label29.Size = new System.Drawing.Size(64, 16);
            this.Label29.TabIndex = 63;
            this.Label29.Text = "①X向底";
            // 
            // TextBox29
            // 
            this.TextBox29.Font = new System.Drawing.Font("宋体", 12f);
            this.TextBox29.Location = new System.Drawing.Point(489, 179);
            this.TextBox29.Name = "TextBox29";
            this.TextBox29.Size = new System.Drawing.Size(50, 26);
            this.TextBox29.TabIndex = 62;
            this.TextBox29.Text = "35";
            this.TextBox29.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Label28
            // 
            this.Label28.AutoSize = true;
            this.Label28.Font = new System.Drawing.Font("宋体", 12f);
            this.Label28.Location = new System.Drawing.Point(411, 182);
            this.Label28.Name = "Label28";
            this.Label28.Size = new System.Drawing.Size(72, 16);
            this.Label28.TabIndex = 61;
            this.Label28.Text = "锚固长度";
            // 
            // TextBox28
            // 
            this.TextBox28.Font = new System.Drawing.Font("宋体", 12f);
            this.TextBox28.Location = new System.Drawing.Point(489, 96);
            this.TextBox28.Name = "TextBox28";
            this.TextBox28.Size = new System.Drawing.Size(50, 26);
            this.TextBox28.TabIndex = 60;
            this.TextBox28.Text = "60";
            this.TextBox28.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Label27
            // 
            this.Label27.AutoSize = true;
            this.Label27.Font = new System.Drawing.Font("宋体", 12f);
            this.Label27.Location = new System.Drawing.Point(411, 99);
            this.Label27.Name = "Label27";
            this.Label27.Size = new System.Drawing.Size(72, 16);
            this.Label27.TabIndex = 59;
            this.Label27.Text = "板面扣高";
            // 
            // TextBox27
            // 
            this.TextBox27.Font = new System.Drawing.Font("宋体", 12f);
            this.TextBox27.Location = new System.Drawing.Point(489, 69);
            this.TextBox27.Name = "TextBox27";
            this.TextBox27.Size = new System.Drawing.Size(50, 26);
            this.TextBox27.TabIndex = 58;
            this.TextBox27.Text = "1";
            this.TextBox27.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Label26
            // 
            this.Label26.AutoSize = true;
            this.Label26.Font = new System.Drawing.Font("宋体", 12f);
            this.Label26.Location = new System.Drawing.Point(411, 72);
            this.Label26.Name = "Label26";
            this.Label26.Size = new System.Drawing.Size(72, 16);
            this.Label26.TabIndex = 57;
            this.Label26.Text = "构件数量";
            // 
            // TextBox26
            // 
            this.TextBox26.Font = new System.Drawing.Font("宋体", 15f, System.Drawing.FontStyle.Bold);
            this.TextBox26.Location = new System.Drawing.Point(538, 21);
            this.TextBox26.Name = "TextBox26";
            this.TextBox26.Size = new System.Drawing.Size(103, 30);
            this.TextBox26.TabIndex = 56;
            this.TextBox26.Text = "DJ";
            this.TextBox26.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Label25
            // 
            this.Label25.AutoSize = true;
            this.Label25.Font = new System.Drawing.Font("宋体", 15f, System.Drawing.FontStyle.Bold);
            this.Label25.ForeColor = System.Drawing.Color.Blue;
            this.Label25.Location = new System.Drawing.Point(439, 24);
            this.Label25.Name = "Label25";
            this.Label25.Size = new System.Drawing.Size(93, 20);
            this.Label25.TabIndex = 55;
            this.Label25.Text = "构件名称";
            // 
            // TextBox25
            // 
            this.TextBox25.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TextBox25.Font = new System.Drawing.Font("宋体", 12f);
            this.TextBox25.ForeColor = System.Drawing.Color.Fuchsia;
            this.TextBox25.Location = new System.Drawing.Point(351, 446);
            this.TextBox25.Name = "TextBox25";
            this.TextBox25.Size = new System.Drawing.Size(43, 19);
            this.TextBox25.TabIndex = 54;
            this.TextBox25.Tag = "";
            this.TextBox25.Text = "600";
            this.TextBox25.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBox24
            // 
            this.TextBox24.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TextBox24.Font = new System.Drawing.Font("宋体", 12f);
            this.TextBox24.ForeColor = System.Drawing.Color.Fuchsia;
            this.TextBox24.Location = new System.Drawing.Point(349, 511);
            this.TextBox24.Name = "TextBox24";
            this.TextBox24.Size = new System.Drawing.Size(43, 19);
            this.TextBox24.TabIndex = 53;
            this.TextBox24.Text = "1200";
            this.TextBox24.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBox23
            // 
            this.TextBox23.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TextBox23.Font = new System.Drawing.Font("宋体", 12f);
            this.TextBox23.ForeColor = System.Drawing.Color.Fuchsia;
            this.TextBox23.Location = new System.Drawing.Point(282, 596);
            this.TextBox23.Name = "TextBox23";
            this.TextBox23.Size = new System.Drawing.Size(43, 19);
            this.TextBox23.TabIndex = 52;
            this.TextBox23.Text = "1200";
            this.TextBox23.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBox22
            // 
            this.TextBox22.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TextBox22.Font = new System.Drawing.Font("宋体", 12f);
            this.TextBox22.ForeColor = System.Drawing.Color.Fuchsia;
            this.TextBox22.Location = new System.Drawing.Point(282, 571);
            this.TextBox22.Name = "TextBox22";
            this.TextBox22.Size = new System.Drawing.Size(43, 19);
            this.TextBox22.TabIndex = 51;
            this.TextBox22.Text = "1200";
            this.TextBox22.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBox19
            // 
            this.TextBox19.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TextBox19.Font = new System.Drawing.Font("宋体", 12f);
            this.TextBox19.ForeColor = System.Drawing.Color.Fuchsia;
            this.TextBox19.Location = new System.Drawing.Point(179, 596);
            this.TextBox19.Name = "TextBox19";
            this.TextBox19.Size = new System.Drawing.Size(43, 19);
            this.TextBox19.TabIndex = 50;
            this.TextBox19.Text = "2200";
            this.TextBox19.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBox18
            // 
            this.TextBox18.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TextBox18.Font = new System.Drawing.Font("宋体", 12f);
            this.TextBox18.ForeColor = System.Drawing.Color.Fuchsia;
            this.TextBox18.Location = new System.Drawing.Point(179, 571);
            this.TextBox18.Name = "TextBox18";
            this.TextBox18.Size = new System.Drawing.Size(43, 19);
            this.TextBox18.TabIndex = 49;
            this.TextBox18.Text = "2200";
            this.TextBox18.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBox15
            // 
            this.TextBox15.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TextBox15.Font = new System.Drawing.Font("宋体", 12f);
            this.TextBox15.ForeColor = System.Drawing.Color.Fuchsia;
            this.TextBox15.Location = new System.Drawing.Point(71, 596);
            this.TextBox15.Name = "TextBox15";
            this.TextBox15.Size = new System.Drawing.Size(43, 19);
            this.TextBox15.TabIndex = 48;
            this.TextBox15.Text = "1200";
            this.TextBox15.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBox14
            // 
            this.TextBox14.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TextBox14.Font = new System.Drawing.Font("宋体", 12f);
            this.TextBox14.ForeColor = System.Drawing.Color.Fuchsia;
            this.TextBox14.Location = new System.Drawing.Point(71, 570);
            this.TextBox14.Name = "TextBox14";
            this.TextBox14.Size = new System.Drawing.Size(43, 19);
            this.TextBox14.TabIndex = 47;
            this.TextBox14.Text = "1200";
            this.TextBox14.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Button1
            // 
            this.Button1.Location = new System.Drawing.Point(499, 477);
            this.Button1.Name = "Button1";
            this.Button1.Size = new System.Drawing.Size(142, 24);
            this.Button1.TabIndex = 89;
            this.Button1.Text = "计算坡宽";
            this.Button1.UseVisualStyleBackColor = true;
            // 
            // Button2
            // 
            this.Button2.Location = new System.Drawing.Point(499, 500);
            this.Button2.Name = "Button2";
            this.Button2.Size = new System.Drawing.Size(142, 24);
            this.Button2.TabIndex = 90;
            this.Button2.Text = "计算坡高";
            this.Button2.UseVisualStyleBackColor = true;
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Font = new System.Drawing.Font("宋体", 10.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Label1.Location = new System.Drawing.Point(284, 556);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(0, 14);
            this.Label1.TabIndex = 91;
            // 
            // TextBox1
            // 
            this.TextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TextBox1.Font = new System.Drawing.Font("宋体", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TextBox1.ForeColor = System.Drawing.SystemColors.ScrollBar;
            this.TextBox1.Location = new System.Drawing.Point(296, 545);
            this.TextBox1.Name = "TextBox1";
            this.TextBox1.Size = new System.Drawing.Size(26, 22);
            this.TextBox1.TabIndex = 92;
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.BackColor = System.Drawing.Color.White;
            this.Label2.Font = new System.Drawing.Font("宋体", 15f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Label2.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.Label2.Location = new System.Drawing.Point(122, 437);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(49, 20);
            this.Label2.TabIndex = 93;
            this.Label2.Text = "斜长";
            this.Label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TextBox2
            // 
            this.TextBox2.BackColor = System.Drawing.SystemColors.Menu;
            this.TextBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TextBox2.Font = new System.Drawing.Font("宋体", 15f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TextBox2.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.TextBox2.Location = new System.Drawing.Point(166, 464);
            this.TextBox2.Name = "TextBox2";
            this.TextBox2.Size = new System.Drawing.Size(81, 23);
            this.TextBox2.TabIndex = 94;
            this.TextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Font = new System.Drawing.Font("宋体", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Label3.ForeColor = System.Drawing.SystemColors.InactiveBorder;
            this.Label3.Location = new System.Drawing.Point(82, 550);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(24, 16);
            this.Label3.TabIndex = 95;
            this.Label3.Text = "斜";
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.BackColor = System.Drawing.Color.Silver;
            this.Label4.Font = new System.Drawing.Font("宋体", 15f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Label4.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.Label4.Location = new System.Drawing.Point(213, 282);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(49, 20);
            this.Label4.TabIndex = 96;
            this.Label4.Text = "斜长";
            this.Label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // 放坡独基A
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.CausesValidation = false;
            this.ClientSize = new System.Drawing.Size(719, 668);
            this.Controls.Add(this.Label4);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.TextBox2);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.TextBox1);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.Button2);
            this.Controls.Add(this.Button1);
            this.Controls.Add(this.TextBox34);
            this.Controls.Add(this.Label41);
            this.Controls.Add(this.TextBox17);
            this.Controls.Add(this.Label38);
            this.Controls.Add(this.TextBox16);
            this.Controls.Add(this.Label37);
            this.Controls.Add(this.FPDJ生成料表);
            this.Controls.Add(this.ComboBox4);
            this.Controls.Add(this.Label36);
            this.Controls.Add(this.Label35);
            this.Controls.Add(this.ComboBox3);
            this.Controls.Add(this.Label34);
            this.Controls.Add(this.CheckBox6);
            this.Controls.Add(this.CheckBox4);
            this.Controls.Add(this.CheckBox3);
            this.Controls.Add(this.TextBox33);
            this.Controls.Add(this.Label32);
            this.Controls.Add(this.TextBox32);
            this.Controls.Add(this.Label31);
            this.Controls.Add(this.TextBox31);
            this.Controls.Add(this.Label30);
            this.Controls.Add(this.拾取放坡独基数据);
            this.Controls.Add(this.TextBox30);
            this.Controls.Add(this.Label29);
            this.Controls.Add(this.TextBox29);
            this.Controls.Add(this.Label28);
            this.Controls.Add(this.TextBox28);
            this.Controls.Add(this.Label27);
            this.Controls.Add(this.TextBox27);
            this.Controls.Add(this.Label26);
            this.Controls.Add(this.TextBox26);
            this.Controls.Add(this.Label25);
            this.Controls.Add(this.TextBox25);
            this.Controls.Add(this.TextBox24);
            this.Controls.Add(this.TextBox23);
            this.Controls.Add(this.TextBox22);
            this.Controls.Add(this.TextBox19);
            this.Controls.Add(this.TextBox18);
            this.Controls.Add(this.TextBox15);
            this.Controls.Add(this.TextBox14);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "放坡独基A";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "放坡独基A";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        internal virtual TextBox TextBox34 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_TextBox34;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                withEventsField_TextBox34 = value;
            }
        }
        internal virtual Label Label41 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_Label41;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                withEventsField_Label41 = value;
            }
        }
        internal virtual TextBox TextBox17 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_TextBox17;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                withEventsField_TextBox17 = value;
            }
        }
        internal virtual Label Label38 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_Label38;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                withEventsField_Label38 = value;
            }
        }
        private TextBox TextBox16 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_TextBox16;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                withEventsField_TextBox16 = value;
            }
        }
        internal virtual Label Label37 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_Label37;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                withEventsField_Label37 = value;
            }
        }
        internal virtual Button FPDJ生成料表 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_FPDJ生成料表;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                EventHandler handler = this.FPDJ生成料表_Click;
                if (withEventsField_FPDJ生成料表 != null) {
                    withEventsField_FPDJ生成料表.Click -= handler;
                }
                withEventsField_FPDJ生成料表 = value;
                if (withEventsField_FPDJ生成料表 != null) {
                    withEventsField_FPDJ生成料表.Click += handler;
                }
            }
        }
        private ComboBox ComboBox4 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_ComboBox4;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                withEventsField_ComboBox4 = value;
            }
        }
        internal virtual Label Label36 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_Label36;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                withEventsField_Label36 = value;
            }
        }
        internal virtual Label Label35 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_Label35;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                EventHandler handler = this.Label35_Click;
                if (withEventsField_Label35 != null) {
                    withEventsField_Label35.Click -= handler;
                }
                withEventsField_Label35 = value;
                if (withEventsField_Label35 != null) {
                    withEventsField_Label35.Click += handler;
                }
            }
        }
        private ComboBox ComboBox3 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_ComboBox3;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                withEventsField_ComboBox3 = value;
            }
        }
        internal virtual Label Label34 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_Label34;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                withEventsField_Label34 = value;
            }
        }
        internal virtual CheckBox CheckBox6 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_CheckBox6;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                withEventsField_CheckBox6 = value;
            }
        }
        internal virtual CheckBox CheckBox4 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_CheckBox4;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                EventHandler handler = this.CheckBox4_Click;
                if (withEventsField_CheckBox4 != null) {
                    withEventsField_CheckBox4.Click -= handler;
                }
                withEventsField_CheckBox4 = value;
                if (withEventsField_CheckBox4 != null) {
                    withEventsField_CheckBox4.Click += handler;
                }
            }
        }
        internal virtual CheckBox CheckBox3 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_CheckBox3;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                EventHandler handler = this.CheckBox3_Click;
                if (withEventsField_CheckBox3 != null) {
                    withEventsField_CheckBox3.Click -= handler;
                }
                withEventsField_CheckBox3 = value;
                if (withEventsField_CheckBox3 != null) {
                    withEventsField_CheckBox3.Click += handler;
                }
            }
        }
        internal virtual TextBox TextBox33 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_TextBox33;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                withEventsField_TextBox33 = value;
            }
        }
        internal virtual Label Label32 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_Label32;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                EventHandler handler = this.Label32_Click;
                if (withEventsField_Label32 != null) {
                    withEventsField_Label32.Click -= handler;
                }
                withEventsField_Label32 = value;
                if (withEventsField_Label32 != null) {
                    withEventsField_Label32.Click += handler;
                }
            }
        }
        internal virtual TextBox TextBox32 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_TextBox32;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                withEventsField_TextBox32 = value;
            }
        }
        internal virtual Label Label31 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_Label31;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                EventHandler handler = this.Label31_Click;
                if (withEventsField_Label31 != null) {
                    withEventsField_Label31.Click -= handler;
                }
                withEventsField_Label31 = value;
                if (withEventsField_Label31 != null) {
                    withEventsField_Label31.Click += handler;
                }
            }
        }
        internal virtual TextBox TextBox31 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_TextBox31;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                withEventsField_TextBox31 = value;
            }
        }
        internal virtual Label Label30 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_Label30;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                EventHandler handler = this.Label30_Click;
                if (withEventsField_Label30 != null) {
                    withEventsField_Label30.Click -= handler;
                }
                withEventsField_Label30 = value;
                if (withEventsField_Label30 != null) {
                    withEventsField_Label30.Click += handler;
                }
            }
        }
        internal virtual Button 拾取放坡独基数据 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_拾取放坡独基数据;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                EventHandler handler = this.拾取放坡独基数据_Click;
                if (withEventsField_拾取放坡独基数据 != null) {
                    withEventsField_拾取放坡独基数据.Click -= handler;
                }
                withEventsField_拾取放坡独基数据 = value;
                if (withEventsField_拾取放坡独基数据 != null) {
                    withEventsField_拾取放坡独基数据.Click += handler;
                }
            }
        }
        internal virtual TextBox TextBox30 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_TextBox30;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                withEventsField_TextBox30 = value;
            }
        }
        internal virtual Label Label29 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_Label29;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                EventHandler handler = this.Label29_Click;
                if (withEventsField_Label29 != null) {
                    withEventsField_Label29.Click -= handler;
                }
                withEventsField_Label29 = value;
                if (withEventsField_Label29 != null) {
                    withEventsField_Label29.Click += handler;
                }
            }
        }
        internal virtual TextBox TextBox29 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_TextBox29;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                withEventsField_TextBox29 = value;
            }
        }
        internal virtual Label Label28 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_Label28;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                withEventsField_Label28 = value;
            }
        }
        internal virtual TextBox TextBox28 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_TextBox28;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                withEventsField_TextBox28 = value;
            }
        }
        internal virtual Label Label27 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_Label27;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                withEventsField_Label27 = value;
            }
        }
        internal virtual TextBox TextBox27 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_TextBox27;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                withEventsField_TextBox27 = value;
            }
        }
        internal virtual Label Label26 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_Label26;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                withEventsField_Label26 = value;
            }
        }
        internal virtual TextBox TextBox26 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_TextBox26;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                withEventsField_TextBox26 = value;
            }
        }
        internal virtual Label Label25 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_Label25;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                EventHandler handler = this.Label25_Click;
                if (withEventsField_Label25 != null) {
                    withEventsField_Label25.Click -= handler;
                }
                withEventsField_Label25 = value;
                if (withEventsField_Label25 != null) {
                    withEventsField_Label25.Click += handler;
                }
            }
        }
        internal virtual TextBox TextBox25 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_TextBox25;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                withEventsField_TextBox25 = value;
            }
        }
        internal virtual TextBox TextBox24 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_TextBox24;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                withEventsField_TextBox24 = value;
            }
        }
        internal virtual TextBox TextBox23 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_TextBox23;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                withEventsField_TextBox23 = value;
            }
        }
        internal virtual TextBox TextBox22 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_TextBox22;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                withEventsField_TextBox22 = value;
            }
        }
        internal virtual TextBox TextBox19 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_TextBox19;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                withEventsField_TextBox19 = value;
            }
        }
        internal virtual TextBox TextBox18 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_TextBox18;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                withEventsField_TextBox18 = value;
            }
        }
        protected internal virtual TextBox TextBox15 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_TextBox15;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                withEventsField_TextBox15 = value;
            }
        }
        private TextBox TextBox14 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_TextBox14;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                withEventsField_TextBox14 = value;
            }
        }
        internal virtual Button Button1 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_Button1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                EventHandler handler = this.Button1_Click;
                if (withEventsField_Button1 != null) {
                    withEventsField_Button1.Click -= handler;
                }
                withEventsField_Button1 = value;
                if (withEventsField_Button1 != null) {
                    withEventsField_Button1.Click += handler;
                }
            }
        }
        internal virtual Button Button2 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_Button2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                EventHandler handler = this.Button2_Click;
                if (withEventsField_Button2 != null) {
                    withEventsField_Button2.Click -= handler;
                }
                withEventsField_Button2 = value;
                if (withEventsField_Button2 != null) {
                    withEventsField_Button2.Click += handler;
                }
            }
        }
        internal virtual Label Label1 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_Label1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                withEventsField_Label1 = value;
            }
        }
        internal virtual TextBox TextBox1 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_TextBox1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                withEventsField_TextBox1 = value;
            }
        }
        internal virtual Label Label2 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_Label2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                withEventsField_Label2 = value;
            }
        }
        internal virtual TextBox TextBox2 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_TextBox2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                withEventsField_TextBox2 = value;
            }
        }
        internal virtual Label Label3 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_Label3;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                EventHandler handler = this.Label3_Click;
                if (withEventsField_Label3 != null) {
                    withEventsField_Label3.Click -= handler;
                }
                withEventsField_Label3 = value;
                if (withEventsField_Label3 != null) {
                    withEventsField_Label3.Click += handler;
                }
            }
        }
        internal virtual Label Label4 {
            [DebuggerNonUserCode()]
            get {
                return withEventsField_Label4;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set {
                withEventsField_Label4 = value;
            }
        }
    }

}
