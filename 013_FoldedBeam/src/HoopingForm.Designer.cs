namespace FoldedBeam
{
    partial class HoopingForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HoopingForm));
            this.Label5 = new System.Windows.Forms.Label();
            this.comboBox_lgsl = new System.Windows.Forms.ComboBox();
            this.textBox_wmpd = new System.Windows.Forms.TextBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.textBox_fjguj = new System.Windows.Forms.TextBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.comboBox_jmgd = new System.Windows.Forms.ComboBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.comboBox_gjxz = new System.Windows.Forms.ComboBox();
            this.量取尺寸 = new System.Windows.Forms.Button();
            this.Label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox_gjsxbhc = new System.Windows.Forms.TextBox();
            this.textBox_gjlcbhc = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBox_wmbh = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBox_lgpj = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // Label5
            // 
            this.Label5.AutoSize = true;
            this.Label5.Location = new System.Drawing.Point(18, 79);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(53, 12);
            this.Label5.TabIndex = 23;
            this.Label5.Text = "拉杆数量";
            // 
            // comboBox_lgsl
            // 
            this.comboBox_lgsl.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox_lgsl.ForeColor = System.Drawing.Color.Blue;
            this.comboBox_lgsl.FormattingEnabled = true;
            this.comboBox_lgsl.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.comboBox_lgsl.Location = new System.Drawing.Point(77, 74);
            this.comboBox_lgsl.Name = "comboBox_lgsl";
            this.comboBox_lgsl.Size = new System.Drawing.Size(75, 22);
            this.comboBox_lgsl.TabIndex = 22;
            // 
            // textBox_wmpd
            // 
            this.textBox_wmpd.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox_wmpd.ForeColor = System.Drawing.Color.Blue;
            this.textBox_wmpd.Location = new System.Drawing.Point(77, 189);
            this.textBox_wmpd.Name = "textBox_wmpd";
            this.textBox_wmpd.Size = new System.Drawing.Size(75, 23);
            this.textBox_wmpd.TabIndex = 21;
            this.textBox_wmpd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.Location = new System.Drawing.Point(18, 194);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(53, 12);
            this.Label4.TabIndex = 20;
            this.Label4.Text = "屋面坡度";
            // 
            // textBox_fjguj
            // 
            this.textBox_fjguj.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox_fjguj.ForeColor = System.Drawing.Color.Blue;
            this.textBox_fjguj.Location = new System.Drawing.Point(77, 160);
            this.textBox_fjguj.Name = "textBox_fjguj";
            this.textBox_fjguj.Size = new System.Drawing.Size(75, 23);
            this.textBox_fjguj.TabIndex = 19;
            this.textBox_fjguj.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(18, 165);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(53, 12);
            this.Label3.TabIndex = 18;
            this.Label3.Text = "附加数量";
            // 
            // comboBox_jmgd
            // 
            this.comboBox_jmgd.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox_jmgd.ForeColor = System.Drawing.Color.Blue;
            this.comboBox_jmgd.FormattingEnabled = true;
            this.comboBox_jmgd.Items.AddRange(new object[] {
            "0.1",
            "0.2",
            "1:10"});
            this.comboBox_jmgd.Location = new System.Drawing.Point(77, 46);
            this.comboBox_jmgd.Name = "comboBox_jmgd";
            this.comboBox_jmgd.Size = new System.Drawing.Size(75, 22);
            this.comboBox_jmgd.TabIndex = 17;
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(18, 51);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(53, 12);
            this.Label2.TabIndex = 16;
            this.Label2.Text = "截面高度";
            // 
            // comboBox_gjxz
            // 
            this.comboBox_gjxz.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox_gjxz.ForeColor = System.Drawing.Color.Blue;
            this.comboBox_gjxz.FormattingEnabled = true;
            this.comboBox_gjxz.Items.AddRange(new object[] {
            "钢架",
            "檩条"});
            this.comboBox_gjxz.Location = new System.Drawing.Point(77, 18);
            this.comboBox_gjxz.Name = "comboBox_gjxz";
            this.comboBox_gjxz.Size = new System.Drawing.Size(75, 22);
            this.comboBox_gjxz.TabIndex = 15;
            // 
            // 量取尺寸
            // 
            this.量取尺寸.ForeColor = System.Drawing.Color.Blue;
            this.量取尺寸.Location = new System.Drawing.Point(42, 279);
            this.量取尺寸.Name = "量取尺寸";
            this.量取尺寸.Size = new System.Drawing.Size(110, 26);
            this.量取尺寸.TabIndex = 14;
            this.量取尺寸.Text = "量取尺寸";
            this.量取尺寸.UseVisualStyleBackColor = true;
            this.量取尺寸.Click += new System.EventHandler(this.量取尺寸_Click);
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(18, 23);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(53, 12);
            this.Label1.TabIndex = 13;
            this.Label1.Text = "钢架性质";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(18, 218);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 24);
            this.label6.TabIndex = 24;
            this.label6.Text = "上下\r\n保护层";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBox_gjsxbhc
            // 
            this.textBox_gjsxbhc.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox_gjsxbhc.ForeColor = System.Drawing.Color.Blue;
            this.textBox_gjsxbhc.Location = new System.Drawing.Point(77, 218);
            this.textBox_gjsxbhc.Name = "textBox_gjsxbhc";
            this.textBox_gjsxbhc.Size = new System.Drawing.Size(75, 23);
            this.textBox_gjsxbhc.TabIndex = 25;
            this.textBox_gjsxbhc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBox_gjlcbhc
            // 
            this.textBox_gjlcbhc.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox_gjlcbhc.ForeColor = System.Drawing.Color.Blue;
            this.textBox_gjlcbhc.Location = new System.Drawing.Point(77, 247);
            this.textBox_gjlcbhc.Name = "textBox_gjlcbhc";
            this.textBox_gjlcbhc.Size = new System.Drawing.Size(75, 23);
            this.textBox_gjlcbhc.TabIndex = 26;
            this.textBox_gjlcbhc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(18, 246);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 24);
            this.label7.TabIndex = 27;
            this.label7.Text = "两侧\r\n保护层";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBox_wmbh
            // 
            this.textBox_wmbh.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox_wmbh.ForeColor = System.Drawing.Color.Blue;
            this.textBox_wmbh.Location = new System.Drawing.Point(77, 131);
            this.textBox_wmbh.Name = "textBox_wmbh";
            this.textBox_wmbh.Size = new System.Drawing.Size(75, 23);
            this.textBox_wmbh.TabIndex = 28;
            this.textBox_wmbh.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(18, 136);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 29;
            this.label8.Text = "屋面板厚";
            // 
            // textBox_lgpj
            // 
            this.textBox_lgpj.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox_lgpj.ForeColor = System.Drawing.Color.Blue;
            this.textBox_lgpj.Location = new System.Drawing.Point(77, 102);
            this.textBox_lgpj.Name = "textBox_lgpj";
            this.textBox_lgpj.Size = new System.Drawing.Size(75, 23);
            this.textBox_lgpj.TabIndex = 30;
            this.textBox_lgpj.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(18, 107);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 31;
            this.label9.Text = "拉杆规格";
            // 
            // HoopingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(181, 320);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.textBox_lgpj);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.textBox_wmbh);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.textBox_gjlcbhc);
            this.Controls.Add(this.textBox_gjsxbhc);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.Label5);
            this.Controls.Add(this.comboBox_lgsl);
            this.Controls.Add(this.textBox_wmpd);
            this.Controls.Add(this.Label4);
            this.Controls.Add(this.textBox_fjguj);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.comboBox_jmgd);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.comboBox_gjxz);
            this.Controls.Add(this.量取尺寸);
            this.Controls.Add(this.Label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HoopingForm";
            this.Text = "箍筋尺寸";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HoopingForm_FormClosing);
            this.Load += new System.EventHandler(this.HoopingForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal System.Windows.Forms.Label Label5;
        internal System.Windows.Forms.ComboBox comboBox_lgsl;
        internal System.Windows.Forms.TextBox textBox_wmpd;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.TextBox textBox_fjguj;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.ComboBox comboBox_jmgd;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.ComboBox comboBox_gjxz;
        internal System.Windows.Forms.Button 量取尺寸;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.Label label6;
        internal System.Windows.Forms.TextBox textBox_gjsxbhc;
        internal System.Windows.Forms.TextBox textBox_gjlcbhc;
        internal System.Windows.Forms.Label label7;
        internal System.Windows.Forms.TextBox textBox_wmbh;
        internal System.Windows.Forms.Label label8;
        internal System.Windows.Forms.TextBox textBox_lgpj;
        internal System.Windows.Forms.Label label9;
    }
}
