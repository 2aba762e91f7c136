using Microsoft.VisualBasic.CompilerServices;

namespace 零星构件
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class 桩芯 : global::System.Windows.Forms.Form
    {

        // Form 重写 Dispose，以清理组件列表。
        [global::System.Diagnostics.DebuggerNonUserCode()]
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

        // Windows 窗体设计器所必需的
        private System.ComponentModel.IContainer components;

        // 注意: 以下过程是 Windows 窗体设计器所必需的
        // 可以使用 Windows 窗体设计器修改它。
        // 不要使用代码编辑器修改它。
        [global::System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(桩芯));
            TextBox49 = new global::System.Windows.Forms.TextBox();
            TextBox48 = new global::System.Windows.Forms.TextBox();
            Label55 = new global::System.Windows.Forms.Label();
            TextBox47 = new global::System.Windows.Forms.TextBox();
            Label54 = new global::System.Windows.Forms.Label();
            TextBox46 = new global::System.Windows.Forms.TextBox();
            Label53 = new global::System.Windows.Forms.Label();
            TextBox45 = new global::System.Windows.Forms.TextBox();
            Label52 = new global::System.Windows.Forms.Label();
            TextBox44 = new global::System.Windows.Forms.TextBox();
            Label51 = new global::System.Windows.Forms.Label();
            GroupBox1 = new global::System.Windows.Forms.GroupBox();
            TextBox42 = new global::System.Windows.Forms.TextBox();
            Label49 = new global::System.Windows.Forms.Label();
            CheckBox8 = new global::System.Windows.Forms.CheckBox();
            Button1 = new global::System.Windows.Forms.Button();
            Button1.Click += new global::System.EventHandler(Button1_Click);
            Label48 = new global::System.Windows.Forms.Label();
            CheckBox7 = new global::System.Windows.Forms.CheckBox();
            TextBox40 = new global::System.Windows.Forms.TextBox();
            Label45 = new global::System.Windows.Forms.Label();
            Label47 = new global::System.Windows.Forms.Label();
            Label44 = new global::System.Windows.Forms.Label();
            TextBox39 = new global::System.Windows.Forms.TextBox();
            Label43 = new global::System.Windows.Forms.Label();
            Label46 = new global::System.Windows.Forms.Label();
            TextBox38 = new global::System.Windows.Forms.TextBox();
            TextBox37 = new global::System.Windows.Forms.TextBox();
            TextBox36 = new global::System.Windows.Forms.TextBox();
            TextBox43 = new global::System.Windows.Forms.TextBox();
            Label50 = new global::System.Windows.Forms.Label();
            CheckBox9 = new global::System.Windows.Forms.CheckBox();
            Label1 = new System.Windows.Forms.Label();
            TextBox41 = new System.Windows.Forms.TextBox();
            TextBox1 = new System.Windows.Forms.TextBox();
            GroupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // TextBox49
            // 
            TextBox49.BackColor = System.Drawing.SystemColors.MenuText;
            TextBox49.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
            TextBox49.Font = new System.Drawing.Font("宋体", 10.5f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, Conversions.ToByte(134));
            TextBox49.ForeColor = System.Drawing.Color.Lime;
            TextBox49.Location = new System.Drawing.Point(447, 352);
            TextBox49.Name = "TextBox49";
            TextBox49.Size = new System.Drawing.Size(26, 16);
            TextBox49.TabIndex = 63;
            TextBox49.Text = "100";
            TextBox49.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBox48
            // 
            TextBox48.BackColor = System.Drawing.SystemColors.MenuText;
            TextBox48.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
            TextBox48.Font = new global::System.Drawing.Font("GJFH", 14.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            TextBox48.ForeColor = global::System.Drawing.Color.Lime;
            TextBox48.Location = new global::System.Drawing.Point(430, 124);
            TextBox48.Name = "TextBox48";
            TextBox48.Size = new global::System.Drawing.Size(80, 22);
            TextBox48.TabIndex = 62;
            TextBox48.Text = "2C10";
            TextBox48.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Label55
            // 
            Label55.AutoSize = true;
            Label55.BackColor = global::System.Drawing.Color.Black;
            Label55.Font = new global::System.Drawing.Font("宋体", 14.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, Conversions.ToByte(134));
            Label55.ForeColor = global::System.Drawing.Color.Lime;
            Label55.Location = new global::System.Drawing.Point(423, 98);
            Label55.Name = "Label55";
            Label55.Size = new global::System.Drawing.Size(104, 19);
            Label55.TabIndex = 61;
            Label55.Text = "顶部固定筋";
            // 
            // TextBox47
            // 
            TextBox47.Font = new global::System.Drawing.Font("宋体", 12f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, Conversions.ToByte(134));
            TextBox47.Location = new global::System.Drawing.Point(512, 630);
            TextBox47.Name = "TextBox47";
            TextBox47.Size = new global::System.Drawing.Size(125, 26);
            TextBox47.TabIndex = 60;
            TextBox47.Tag = "";
            TextBox47.Text = "800";
            TextBox47.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Label54
            // 
            Label54.AutoSize = true;
            Label54.Font = new global::System.Drawing.Font("宋体", 15f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, Conversions.ToByte(134));
            Label54.Location = new global::System.Drawing.Point(422, 633);
            Label54.Name = "Label54";
            Label54.Size = new global::System.Drawing.Size(89, 20);
            Label54.TabIndex = 59;
            Label54.Tag = "";
            Label54.Text = "加固直径";
            Label54.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TextBox46
            // 
            TextBox46.Font = new global::System.Drawing.Font("宋体", 12f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, Conversions.ToByte(134));
            TextBox46.Location = new global::System.Drawing.Point(512, 602);
            TextBox46.Name = "TextBox46";
            TextBox46.Size = new global::System.Drawing.Size(125, 26);
            TextBox46.TabIndex = 58;
            TextBox46.Text = "500";
            TextBox46.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Label53
            // 
            Label53.AutoSize = true;
            Label53.Font = new global::System.Drawing.Font("宋体", 15f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, Conversions.ToByte(134));
            Label53.Location = new global::System.Drawing.Point(422, 605);
            Label53.Name = "Label53";
            Label53.Size = new global::System.Drawing.Size(89, 20);
            Label53.TabIndex = 57;
            Label53.Text = "加固锚固";
            Label53.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TextBox45
            // 
            TextBox45.Font = new global::System.Drawing.Font("宋体", 12f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, Conversions.ToByte(134));
            TextBox45.Location = new global::System.Drawing.Point(512, 576);
            TextBox45.Name = "TextBox45";
            TextBox45.Size = new global::System.Drawing.Size(125, 26);
            TextBox45.TabIndex = 56;
            TextBox45.Text = "750";
            TextBox45.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Label52
            // 
            Label52.AutoSize = true;
            Label52.Font = new global::System.Drawing.Font("宋体", 15f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, Conversions.ToByte(134));
            Label52.Location = new global::System.Drawing.Point(422, 579);
            Label52.Name = "Label52";
            Label52.Size = new global::System.Drawing.Size(89, 20);
            Label52.TabIndex = 55;
            Label52.Text = "加固高度";
            Label52.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TextBox44
            // 
            TextBox44.Font = new global::System.Drawing.Font("GJFH", 12f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            TextBox44.Location = new global::System.Drawing.Point(512, 549);
            TextBox44.Name = "TextBox44";
            TextBox44.Size = new global::System.Drawing.Size(125, 26);
            TextBox44.TabIndex = 54;
            TextBox44.Text = "A8@100";
            TextBox44.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Label51
            // 
            Label51.AutoSize = true;
            Label51.Font = new global::System.Drawing.Font("宋体", 15f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, Conversions.ToByte(134));
            Label51.Location = new global::System.Drawing.Point(422, 552);
            Label51.Name = "Label51";
            Label51.Size = new global::System.Drawing.Size(89, 20);
            Label51.TabIndex = 53;
            Label51.Text = "加固箍筋";
            Label51.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // GroupBox1
            // 
            GroupBox1.Controls.Add(TextBox1);
            GroupBox1.Controls.Add(Label1);
            GroupBox1.Controls.Add(TextBox42);
            GroupBox1.Controls.Add(Label49);
            GroupBox1.Controls.Add(TextBox41);
            GroupBox1.Controls.Add(CheckBox8);
            GroupBox1.Controls.Add(Button1);
            GroupBox1.Controls.Add(Label48);
            GroupBox1.Controls.Add(CheckBox7);
            GroupBox1.Controls.Add(TextBox40);
            GroupBox1.Controls.Add(Label45);
            GroupBox1.Controls.Add(Label47);
            GroupBox1.Controls.Add(Label44);
            GroupBox1.Controls.Add(TextBox39);
            GroupBox1.Controls.Add(Label43);
            GroupBox1.Controls.Add(Label46);
            GroupBox1.Controls.Add(TextBox38);
            GroupBox1.Controls.Add(TextBox37);
            GroupBox1.Controls.Add(TextBox36);
            GroupBox1.Location = new global::System.Drawing.Point(13, 498);
            GroupBox1.Name = "GroupBox1";
            GroupBox1.Size = new global::System.Drawing.Size(375, 166);
            GroupBox1.TabIndex = 52;
            GroupBox1.TabStop = false;
            GroupBox1.Text = "设置";
            // 
            // TextBox42
            // 
            TextBox42.Font = new global::System.Drawing.Font("宋体", 14.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, Conversions.ToByte(134));
            TextBox42.Location = new global::System.Drawing.Point(97, 98);
            TextBox42.Name = "TextBox42";
            TextBox42.Size = new global::System.Drawing.Size(68, 29);
            TextBox42.TabIndex = 16;
            TextBox42.Text = "35";
            TextBox42.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Label49
            // 
            Label49.AutoSize = true;
            Label49.Font = new global::System.Drawing.Font("宋体", 15f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, Conversions.ToByte(134));
            Label49.Location = new global::System.Drawing.Point(18, 102);
            Label49.Name = "Label49";
            Label49.Size = new global::System.Drawing.Size(69, 20);
            Label49.TabIndex = 15;
            Label49.Text = "保护层";
            Label49.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CheckBox8
            // 
            CheckBox8.AutoSize = true;
            CheckBox8.Font = new global::System.Drawing.Font("宋体", 12f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, Conversions.ToByte(134));
            CheckBox8.ForeColor = global::System.Drawing.Color.Blue;
            CheckBox8.Location = new global::System.Drawing.Point(119, 138);
            CheckBox8.Name = "CheckBox8";
            CheckBox8.Size = new global::System.Drawing.Size(59, 20);
            CheckBox8.TabIndex = 14;
            CheckBox8.Text = "单箍";
            CheckBox8.UseVisualStyleBackColor = true;
            // 
            // Button1
            // 
            Button1.Font = new global::System.Drawing.Font("宋体", 15.75f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, Conversions.ToByte(134));
            Button1.ForeColor = global::System.Drawing.Color.Fuchsia;
            Button1.Location = new global::System.Drawing.Point(195, 128);
            Button1.Name = "Button1";
            Button1.Size = new global::System.Drawing.Size(160, 33);
            Button1.TabIndex = 12;
            Button1.Text = "生成料表";
            Button1.UseVisualStyleBackColor = true;
            // 
            // Label48
            // 
            Label48.AutoSize = true;
            Label48.Font = new global::System.Drawing.Font("宋体", 15f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, Conversions.ToByte(134));
            Label48.Location = new global::System.Drawing.Point(190, 71);
            Label48.Name = "Label48";
            Label48.Size = new global::System.Drawing.Size(49, 20);
            Label48.TabIndex = 10;
            Label48.Text = "数量";
            Label48.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CheckBox7
            // 
            CheckBox7.AutoSize = true;
            CheckBox7.Checked = true;
            CheckBox7.CheckState = global::System.Windows.Forms.CheckState.Checked;
            CheckBox7.Font = new global::System.Drawing.Font("宋体", 12f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, Conversions.ToByte(134));
            CheckBox7.ForeColor = global::System.Drawing.Color.Blue;
            CheckBox7.Location = new global::System.Drawing.Point(6, 138);
            CheckBox7.Name = "CheckBox7";
            CheckBox7.Size = new global::System.Drawing.Size(107, 20);
            CheckBox7.TabIndex = 13;
            CheckBox7.Text = "底部焊托板";
            CheckBox7.UseVisualStyleBackColor = true;
            // 
            // TextBox40
            // 
            TextBox40.Font = new global::System.Drawing.Font("GJFH", 12f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            TextBox40.Location = new global::System.Drawing.Point(245, 39);
            TextBox40.Name = "TextBox40";
            TextBox40.Size = new global::System.Drawing.Size(110, 26);
            TextBox40.TabIndex = 9;
            TextBox40.Text = "A8@100";
            TextBox40.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Label45
            // 
            Label45.AutoSize = true;
            Label45.Font = new global::System.Drawing.Font("宋体", 15f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, Conversions.ToByte(134));
            Label45.Location = new global::System.Drawing.Point(6, 71);
            Label45.Name = "Label45";
            Label45.Size = new global::System.Drawing.Size(89, 20);
            Label45.TabIndex = 4;
            Label45.Text = "锚固长度";
            Label45.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Label47
            // 
            Label47.AutoSize = true;
            Label47.Font = new global::System.Drawing.Font("宋体", 15f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, Conversions.ToByte(134));
            Label47.Location = new global::System.Drawing.Point(190, 40);
            Label47.Name = "Label47";
            Label47.Size = new global::System.Drawing.Size(49, 20);
            Label47.TabIndex = 8;
            Label47.Text = "箍筋";
            Label47.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Label44
            // 
            Label44.AutoSize = true;
            Label44.Font = new global::System.Drawing.Font("宋体", 15f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, Conversions.ToByte(134));
            Label44.Location = new global::System.Drawing.Point(6, 41);
            Label44.Name = "Label44";
            Label44.Size = new global::System.Drawing.Size(89, 20);
            Label44.TabIndex = 2;
            Label44.Text = "桩芯高度";
            Label44.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TextBox39
            // 
            TextBox39.Font = new global::System.Drawing.Font("GJFH", 14.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            TextBox39.Location = new global::System.Drawing.Point(245, 10);
            TextBox39.Name = "TextBox39";
            TextBox39.Size = new global::System.Drawing.Size(110, 29);
            TextBox39.TabIndex = 7;
            TextBox39.Text = "6C20";
            TextBox39.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Label43
            // 
            Label43.AutoSize = true;
            Label43.Font = new global::System.Drawing.Font("宋体", 15f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, Conversions.ToByte(134));
            Label43.Location = new global::System.Drawing.Point(7, 13);
            Label43.Name = "Label43";
            Label43.RightToLeft = global::System.Windows.Forms.RightToLeft.Yes;
            Label43.Size = new global::System.Drawing.Size(89, 20);
            Label43.TabIndex = 0;
            Label43.Text = "桩芯直径";
            Label43.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Label46
            // 
            Label46.AutoSize = true;
            Label46.Font = new global::System.Drawing.Font("宋体", 15f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, Conversions.ToByte(134));
            Label46.Location = new global::System.Drawing.Point(190, 13);
            Label46.Name = "Label46";
            Label46.Size = new global::System.Drawing.Size(49, 20);
            Label46.TabIndex = 6;
            Label46.Tag = "";
            Label46.Text = "主筋";
            Label46.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TextBox38
            // 
            TextBox38.Font = new global::System.Drawing.Font("宋体", 14.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, Conversions.ToByte(134));
            TextBox38.Location = new global::System.Drawing.Point(97, 68);
            TextBox38.Name = "TextBox38";
            TextBox38.Size = new global::System.Drawing.Size(68, 29);
            TextBox38.TabIndex = 5;
            TextBox38.Text = "35";
            TextBox38.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBox37
            // 
            TextBox37.Font = new global::System.Drawing.Font("宋体", 14.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, Conversions.ToByte(134));
            TextBox37.Location = new global::System.Drawing.Point(97, 39);
            TextBox37.Name = "TextBox37";
            TextBox37.Size = new global::System.Drawing.Size(68, 29);
            TextBox37.TabIndex = 3;
            TextBox37.Text = "1500";
            TextBox37.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBox36
            // 
            TextBox36.Font = new global::System.Drawing.Font("宋体", 14.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, Conversions.ToByte(134));
            TextBox36.Location = new global::System.Drawing.Point(97, 10);
            TextBox36.Name = "TextBox36";
            TextBox36.Size = new global::System.Drawing.Size(68, 29);
            TextBox36.TabIndex = 1;
            TextBox36.Text = "300";
            TextBox36.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBox43
            // 
            TextBox43.Font = new global::System.Drawing.Font("GJFH", 12f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
            TextBox43.Location = new global::System.Drawing.Point(512, 521);
            TextBox43.Name = "TextBox43";
            TextBox43.Size = new global::System.Drawing.Size(125, 26);
            TextBox43.TabIndex = 51;
            TextBox43.Text = "C12@200";
            TextBox43.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Label50
            // 
            Label50.AutoSize = true;
            Label50.Font = new global::System.Drawing.Font("宋体", 15f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, Conversions.ToByte(134));
            Label50.Location = new global::System.Drawing.Point(422, 524);
            Label50.Name = "Label50";
            Label50.Size = new global::System.Drawing.Size(89, 20);
            Label50.TabIndex = 50;
            Label50.Text = "加固主筋";
            Label50.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CheckBox9
            // 
            CheckBox9.AutoSize = true;
            CheckBox9.Font = new global::System.Drawing.Font("宋体", 14.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, Conversions.ToByte(134));
            CheckBox9.ForeColor = global::System.Drawing.Color.Blue;
            CheckBox9.Location = new global::System.Drawing.Point(451, 498);
            CheckBox9.Name = "CheckBox9";
            CheckBox9.Size = new global::System.Drawing.Size(104, 23);
            CheckBox9.TabIndex = 49;
            CheckBox9.Text = "桩顶加强";
            CheckBox9.UseVisualStyleBackColor = true;
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(134));
            Label1.Location = new System.Drawing.Point(190, 100);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(49, 20);
            Label1.TabIndex = 17;
            Label1.Text = "加密";
            Label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TextBox41
            // 
            TextBox41.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(134));
            TextBox41.Location = new System.Drawing.Point(245, 68);
            TextBox41.Name = "TextBox41";
            TextBox41.Size = new System.Drawing.Size(110, 29);
            TextBox41.TabIndex = 11;
            TextBox41.Text = "2";
            TextBox41.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TextBox1
            // 
            TextBox1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(134));
            TextBox1.Location = new System.Drawing.Point(245, 98);
            TextBox1.Name = "TextBox1";
            TextBox1.Size = new System.Drawing.Size(110, 26);
            TextBox1.TabIndex = 18;
            TextBox1.Text = "1000+1000";
            TextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // 桩芯
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackgroundImage = (System.Drawing.Image)resources.GetObject("$this.BackgroundImage");
            BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            ClientSize = new System.Drawing.Size(649, 666);
            Controls.Add(TextBox49);
            Controls.Add(TextBox48);
            Controls.Add(Label55);
            Controls.Add(TextBox47);
            Controls.Add(Label54);
            Controls.Add(TextBox46);
            Controls.Add(Label53);
            Controls.Add(TextBox45);
            Controls.Add(Label52);
            Controls.Add(TextBox44);
            Controls.Add(Label51);
            Controls.Add(GroupBox1);
            Controls.Add(TextBox43);
            Controls.Add(Label50);
            Controls.Add(CheckBox9);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            Name = "桩芯";
            StartPosition = global::System.Windows.Forms.FormStartPosition.Manual;
            Text = "桩芯";
            WindowState = global::System.Windows.Forms.FormWindowState.Maximized;
            GroupBox1.ResumeLayout(false);
            GroupBox1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private global::System.Windows.Forms.TextBox TextBox50;
        private global::System.Windows.Forms.TextBox TextBox49;
        private global::System.Windows.Forms.TextBox TextBox48;
        internal virtual global::System.Windows.Forms.Label Label55 { get; set; }
        internal virtual global::System.Windows.Forms.TextBox TextBox47 { get; set; }
        internal virtual global::System.Windows.Forms.Label Label54 { get; set; }
        internal virtual global::System.Windows.Forms.TextBox TextBox46 { get; set; }
        internal virtual global::System.Windows.Forms.Label Label53 { get; set; }
        internal virtual global::System.Windows.Forms.TextBox TextBox45 { get; set; }
        internal virtual global::System.Windows.Forms.Label Label52 { get; set; }
        internal virtual global::System.Windows.Forms.TextBox TextBox44 { get; set; }
        internal virtual global::System.Windows.Forms.Label Label51 { get; set; }
        internal virtual global::System.Windows.Forms.GroupBox GroupBox1 { get; set; }
        internal virtual global::System.Windows.Forms.TextBox TextBox42 { get; set; }
        internal virtual global::System.Windows.Forms.Label Label49 { get; set; }
        internal virtual global::System.Windows.Forms.CheckBox CheckBox8 { get; set; }
        internal virtual global::System.Windows.Forms.Button Button1 { get; set; }
        internal virtual global::System.Windows.Forms.Label Label48 { get; set; }
        internal virtual global::System.Windows.Forms.CheckBox CheckBox7 { get; set; }
        internal virtual global::System.Windows.Forms.TextBox TextBox40 { get; set; }
        internal virtual global::System.Windows.Forms.Label Label45 { get; set; }
        internal virtual global::System.Windows.Forms.Label Label47 { get; set; }
        internal virtual global::System.Windows.Forms.Label Label44 { get; set; }
        internal virtual global::System.Windows.Forms.TextBox TextBox39 { get; set; }
        private global::System.Windows.Forms.Label Label43;
        internal virtual global::System.Windows.Forms.Label Label46 { get; set; }
        internal virtual global::System.Windows.Forms.TextBox TextBox38 { get; set; }
        internal virtual global::System.Windows.Forms.TextBox TextBox37 { get; set; }
        internal virtual global::System.Windows.Forms.TextBox TextBox36 { get; set; }
        internal virtual global::System.Windows.Forms.TextBox TextBox43 { get; set; }
        internal virtual global::System.Windows.Forms.Label Label50 { get; set; }
        internal virtual global::System.Windows.Forms.CheckBox CheckBox9 { get; set; }
        internal virtual global::System.Windows.Forms.TextBox TextBox1 { get; set; }
        internal virtual global::System.Windows.Forms.Label Label1 { get; set; }
        internal virtual global::System.Windows.Forms.TextBox TextBox41 { get; set; }
    }
}
