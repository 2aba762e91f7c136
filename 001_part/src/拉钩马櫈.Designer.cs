using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace 零星构件
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class 拉钩马櫈 : System.Windows.Forms.Form
    {

        //Form 重写 Dispose，以清理组件列表。
        [DebuggerNonUserCode()]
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

        //Windows 窗体设计器所必需的
        private System.ComponentModel.IContainer components;
        [field: AccessedThroughProperty("Label1")]
        private Label _Label1;

        [field: AccessedThroughProperty("ComboBox1")]
        private ComboBox _ComboBox1;

        [field: AccessedThroughProperty("Button1")]
        private Button _Button1;

        [field: AccessedThroughProperty("Label2")]
        private Label _Label2;

        [field: AccessedThroughProperty("Label3")]
        private Label _Label3;

        [field: AccessedThroughProperty("Label4")]
        private Label _Label4;

        [field: AccessedThroughProperty("ComboBox2")]
        private ComboBox _ComboBox2;

        [field: AccessedThroughProperty("ComboBox3")]
        private ComboBox _ComboBox3;

        [field: AccessedThroughProperty("TextBox1")]
        private TextBox _TextBox1;

        [field: AccessedThroughProperty("ComboBox5")]
        private ComboBox _ComboBox5;

        [field: AccessedThroughProperty("Label6")]
        private Label _Label6;

        [field: AccessedThroughProperty("ComboBox4")]
        private ComboBox _ComboBox4;

        [field: AccessedThroughProperty("Label7")]
        private Label _Label7;

        [field: AccessedThroughProperty("PictureBox1")]
        private PictureBox _PictureBox1;

        [field: AccessedThroughProperty("TextBox_lgcd")]
        private TextBox _TextBox_lgcd;

        [field: AccessedThroughProperty("TextBox_m1")]
        private TextBox _TextBox_m1;

        [field: AccessedThroughProperty("TextBox_m2")]
        private TextBox _TextBox_m2;

        [field: AccessedThroughProperty("TextBox_m3")]
        private TextBox _TextBox_m3;
        //注意: 以下过程是 Windows 窗体设计器所必需的
        //可以使用 Windows 窗体设计器修改此过程。
        //不要使用代码编辑器修改它。
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(拉钩马櫈));
            Label1 = new Label();
            ComboBox1 = new ComboBox();
            Button1 = new Button();
            Label2 = new Label();
            Label3 = new Label();
            Label4 = new Label();
            ComboBox2 = new ComboBox();
            ComboBox3 = new ComboBox();
            TextBox1 = new TextBox();
            ComboBox5 = new ComboBox();
            Label6 = new Label();
            ComboBox4 = new ComboBox();
            Label7 = new Label();
            PictureBox1 = new PictureBox();
            TextBox_lgcd = new TextBox();
            TextBox_m1 = new TextBox();
            TextBox_m2 = new TextBox();
            TextBox_m3 = new TextBox();
            ((System.ComponentModel.ISupportInitialize)PictureBox1).BeginInit();
            SuspendLayout();
            Label1.AutoSize = true;
            Label1.Location = new Point(20, 29);
            Label1.Name = "Label1";
            Label1.Size = new Size(53, 12);
            Label1.TabIndex = 0;
            Label1.Text = "构件名称";
            ComboBox1.Font = new Font("GJFH", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0);
            ComboBox1.FormattingEnabled = true;
            ComboBox1.Items.AddRange(new object[] { "C6@400*400", "C6@450*450", "C6@600*600", "C6@1000*1000", "C6@1200*1200", "C6@1500*1500" });
            ComboBox1.Location = new Point(79, 53);
            ComboBox1.Name = "ComboBox1";
            ComboBox1.Size = new Size(104, 23);
            ComboBox1.TabIndex = 1;
            ComboBox1.Text = "C6@600*600";
            Button1.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            Button1.Location = new Point(201, 146);
            Button1.Name = "Button1";
            Button1.Size = new Size(100, 30);
            Button1.TabIndex = 10;
            Button1.Text = "开始拾取";
            Button1.UseVisualStyleBackColor = true;
            Label2.AutoSize = true;
            Label2.Location = new Point(20, 58);
            Label2.Name = "Label2";
            Label2.Size = new Size(53, 12);
            Label2.TabIndex = 4;
            Label2.Text = "配筋间距";
            Label3.AutoSize = true;
            Label3.Location = new Point(20, 87);
            Label3.Name = "Label3";
            Label3.Size = new Size(53, 12);
            Label3.TabIndex = 5;
            Label3.Text = "布筋方式";
            Label4.AutoSize = true;
            Label4.Location = new Point(20, 115);
            Label4.Name = "Label4";
            Label4.Size = new Size(53, 12);
            Label4.TabIndex = 6;
            Label4.Text = "左右起点";
            ComboBox2.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0);
            ComboBox2.FormattingEnabled = true;
            ComboBox2.Items.AddRange(new object[] { "矩形", "梅花形" });
            ComboBox2.Location = new Point(79, 82);
            ComboBox2.Name = "ComboBox2";
            ComboBox2.Size = new Size(104, 22);
            ComboBox2.TabIndex = 2;
            ComboBox2.Text = "梅花形";
            ComboBox3.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            ComboBox3.FormattingEnabled = true;
            ComboBox3.Items.AddRange(new object[] { "1/2间距", "同间距", "100", "150", "200", "300", "500", "1000", "1500" });
            ComboBox3.Location = new Point(79, 110);
            ComboBox3.Name = "ComboBox3";
            ComboBox3.Size = new Size(104, 22);
            ComboBox3.TabIndex = 3;
            ComboBox3.Text = "1/2间距";
            TextBox1.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0);
            TextBox1.Location = new Point(79, 24);
            TextBox1.Name = "TextBox1";
            TextBox1.Size = new Size(104, 23);
            TextBox1.TabIndex = 0;
            TextBox1.Text = "顶板拉勾";
            TextBox1.TextAlign = HorizontalAlignment.Center;
            ComboBox5.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0);
            ComboBox5.FormattingEnabled = true;
            ComboBox5.Items.AddRange(new object[] { "0.1", "0.35", "0.5" });
            ComboBox5.Location = new Point(79, 166);
            ComboBox5.Name = "ComboBox5";
            ComboBox5.Size = new Size(104, 22);
            ComboBox5.TabIndex = 5;
            ComboBox5.Text = "0.5";
            Label6.AutoSize = true;
            Label6.Location = new Point(20, 171);
            Label6.Name = "Label6";
            Label6.Size = new Size(53, 12);
            Label6.TabIndex = 13;
            Label6.Text = "向上取整";
            ComboBox4.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            ComboBox4.FormattingEnabled = true;
            ComboBox4.Items.AddRange(new object[] { "1/2间距", "同间距", "100", "150", "200", "300", "500", "1000", "1500" });
            ComboBox4.Location = new Point(79, 138);
            ComboBox4.Name = "ComboBox4";
            ComboBox4.Size = new Size(104, 22);
            ComboBox4.TabIndex = 4;
            ComboBox4.Text = "1/2间距";
            Label7.AutoSize = true;
            Label7.Location = new Point(20, 143);
            Label7.Name = "Label7";
            Label7.Size = new Size(53, 12);
            Label7.TabIndex = 15;
            Label7.Text = "上下起点";
            PictureBox1.BackColor = Color.White;
            PictureBox1.Image = (Image)resources.GetObject("PictureBox1.Image");
            PictureBox1.Location = new Point(197, 37);
            PictureBox1.Name = "PictureBox1";
            PictureBox1.Size = new Size(110, 98);
            PictureBox1.TabIndex = 16;
            PictureBox1.TabStop = false;
            TextBox_lgcd.BackColor = Color.White;
            TextBox_lgcd.BorderStyle = BorderStyle.None;
            TextBox_lgcd.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            TextBox_lgcd.Location = new Point(239, 56);
            TextBox_lgcd.Name = "TextBox_lgcd";
            TextBox_lgcd.Size = new Size(30, 16);
            TextBox_lgcd.TabIndex = 6;
            TextBox_lgcd.Text = "160";
            TextBox_lgcd.TextAlign = HorizontalAlignment.Center;
            TextBox_m1.BackColor = Color.White;
            TextBox_m1.BorderStyle = BorderStyle.None;
            TextBox_m1.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            TextBox_m1.Location = new Point(206, 108);
            TextBox_m1.Name = "TextBox_m1";
            TextBox_m1.Size = new Size(30, 16);
            TextBox_m1.TabIndex = 7;
            TextBox_m1.Text = "150";
            TextBox_m1.TextAlign = HorizontalAlignment.Right;
            TextBox_m2.BackColor = Color.White;
            TextBox_m2.BorderStyle = BorderStyle.None;
            TextBox_m2.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            TextBox_m2.Location = new Point(239, 81);
            TextBox_m2.Name = "TextBox_m2";
            TextBox_m2.Size = new Size(30, 16);
            TextBox_m2.TabIndex = 8;
            TextBox_m2.Text = "150";
            TextBox_m2.TextAlign = HorizontalAlignment.Center;
            TextBox_m3.BackColor = Color.White;
            TextBox_m3.BorderStyle = BorderStyle.None;
            TextBox_m3.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            TextBox_m3.Location = new Point(269, 104);
            TextBox_m3.Name = "TextBox_m3";
            TextBox_m3.Size = new Size(30, 16);
            TextBox_m3.TabIndex = 9;
            TextBox_m3.Text = "200";
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(325, 212);
            Controls.Add(TextBox_m3);
            Controls.Add(TextBox_m2);
            Controls.Add(TextBox_m1);
            Controls.Add(TextBox_lgcd);
            Controls.Add(PictureBox1);
            Controls.Add(Label7);
            Controls.Add(ComboBox4);
            Controls.Add(Label6);
            Controls.Add(ComboBox5);
            Controls.Add(TextBox1);
            Controls.Add(ComboBox3);
            Controls.Add(ComboBox2);
            Controls.Add(Label4);
            Controls.Add(Label3);
            Controls.Add(Label2);
            Controls.Add(Button1);
            Controls.Add(ComboBox1);
            Controls.Add(Label1);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "拉钩马櫈";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "拉勾计算";
            TopMost = true;
            ((System.ComponentModel.ISupportInitialize)PictureBox1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        [DebuggerNonUserCode()]
        public 拉钩马櫈()
        {
            __ENCAddToList(this);
            InitializeComponent();
        }

        internal virtual Label Label1
        {
            [DebuggerNonUserCode()]
            get { return _Label1; }
            [DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _Label1 = value; }
        }
        internal virtual ComboBox ComboBox1
        {
            [DebuggerNonUserCode()]
            get { return _ComboBox1; }
            [DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ComboBox1 = value; }
        }

        internal virtual Button Button1
        {
            [DebuggerNonUserCode()]
            get { return _Button1; }
            [DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = new EventHandler(Button1_Click);
                if (_Button1 != null)
                {
                    _Button1.Click -= value1;
                }

                _Button1 = value;
                if (_Button1 != null)
                {
                    _Button1.Click += value1;
                }
            }
        }

        internal virtual Label Label2
        {
            [DebuggerNonUserCode()]
            get { return _Label2; }
            [DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _Label2 = value; }
        }
        internal virtual Label Label3
        {
            [DebuggerNonUserCode()]
            get { return _Label3; }
            [DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _Label3 = value; }
        }
        internal virtual Label Label4
        {
            [DebuggerNonUserCode()]
            get { return _Label4; }
            [DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _Label4 = value; }
        }
        internal virtual ComboBox ComboBox2
        {
            [DebuggerNonUserCode()]
            get { return _ComboBox2; }
            [DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ComboBox2 = value; }
        }
        internal virtual ComboBox ComboBox3
        {
            [DebuggerNonUserCode()]
            get { return _ComboBox3; }
            [DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ComboBox3 = value; }
        }
        internal virtual TextBox TextBox1
        {
            [DebuggerNonUserCode()]
            get { return _TextBox1; }
            [DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _TextBox1 = value; }
        }
        internal virtual ComboBox ComboBox5
        {
            [DebuggerNonUserCode()]
            get { return _ComboBox5; }
            [DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ComboBox5 = value; }
        }
        internal virtual Label Label6
        {
            [DebuggerNonUserCode()]
            get { return _Label6; }
            [DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _Label6 = value; }
        }
        internal virtual ComboBox ComboBox4
        {
            [DebuggerNonUserCode()]
            get { return _ComboBox4; }
            [DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ComboBox4 = value; }
        }
        internal virtual Label Label7
        {
            [DebuggerNonUserCode()]
            get { return _Label7; }
            [DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _Label7 = value; }
        }
        internal virtual PictureBox PictureBox1
        {
            [DebuggerNonUserCode()]
            get { return _PictureBox1; }
            [DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _PictureBox1 = value; }
        }
        internal virtual TextBox TextBox_lgcd
        {
            [DebuggerNonUserCode()]
            get { return _TextBox_lgcd; }
            [DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _TextBox_lgcd = value; }
        }
        internal virtual TextBox TextBox_m1
        {
            [DebuggerNonUserCode()]
            get { return _TextBox_m1; }
            [DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _TextBox_m1 = value; }
        }
        internal virtual TextBox TextBox_m2
        {
            [DebuggerNonUserCode()]
            get { return _TextBox_m2; }
            [DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _TextBox_m2 = value; }
        }
        internal virtual TextBox TextBox_m3
        {
            [DebuggerNonUserCode()]
            get { return _TextBox_m3; }
            [DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _TextBox_m3 = value; }
        }
    }
}
