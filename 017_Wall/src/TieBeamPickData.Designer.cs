namespace Wall
{
    partial class TieBeamPickData
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TieBeamPickData));
            this.t_llcc = new System.Windows.Forms.TextBox();
            this.加入连梁表 = new System.Windows.Forms.Button();
            this.Label6 = new System.Windows.Forms.Label();
            this.Label5 = new System.Windows.Forms.Label();
            this.Label4 = new System.Windows.Forms.Label();
            this.t_spj = new System.Windows.Forms.TextBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.t_dj = new System.Windows.Forms.TextBox();
            this.t_mj = new System.Windows.Forms.TextBox();
            this.t_guj = new System.Windows.Forms.TextBox();
            this.t_jm = new System.Windows.Forms.TextBox();
            this.t_lh = new System.Windows.Forms.TextBox();
            this.PictureBox2 = new System.Windows.Forms.PictureBox();
            this.PictureBox1 = new System.Windows.Forms.PictureBox();
            this.checkBox_fzjl = new System.Windows.Forms.CheckBox();
            this.拾取数据 = new System.Windows.Forms.Button();
            this.checkBox_dybh = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.t_lg = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.checkBox_ll = new System.Windows.Forms.CheckBox();
            this.t_wz = new System.Windows.Forms.TextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.拾取连梁数据 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // t_llcc
            // 
            this.t_llcc.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.t_llcc.ForeColor = System.Drawing.Color.Blue;
            this.t_llcc.Location = new System.Drawing.Point(187, 121);
            this.t_llcc.Margin = new System.Windows.Forms.Padding(1);
            this.t_llcc.Name = "t_llcc";
            this.t_llcc.Size = new System.Drawing.Size(90, 21);
            this.t_llcc.TabIndex = 42;
            this.t_llcc.Text = "1500-350-1150-300-1250-500";
            this.t_llcc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // 加入连梁表
            // 
            this.加入连梁表.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.加入连梁表.ForeColor = System.Drawing.Color.Blue;
            this.加入连梁表.Location = new System.Drawing.Point(302, 250);
            this.加入连梁表.Name = "加入连梁表";
            this.加入连梁表.Size = new System.Drawing.Size(90, 26);
            this.加入连梁表.TabIndex = 39;
            this.加入连梁表.Text = "加入连梁表";
            this.加入连梁表.UseVisualStyleBackColor = true;
            this.加入连梁表.Click += new System.EventHandler(this.加入连梁表_Click);
            // 
            // Label6
            // 
            this.Label6.AutoSize = true;
            this.Label6.Location = new System.Drawing.Point(142, 262);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(41, 12);
            this.Label6.TabIndex = 38;
            this.Label6.Text = "侧筋：";
            // 
            // Label5
            // 
            this.Label5.AutoSize = true;
            this.Label5.Location = new System.Drawing.Point(142, 239);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(41, 12);
            this.Label5.TabIndex = 37;
            this.Label5.Text = "底筋：";
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.Location = new System.Drawing.Point(142, 216);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(41, 12);
            this.Label4.TabIndex = 36;
            this.Label4.Text = "面筋：";
            // 
            // t_spj
            // 
            this.t_spj.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.t_spj.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.t_spj.ForeColor = System.Drawing.Color.Blue;
            this.t_spj.Location = new System.Drawing.Point(187, 259);
            this.t_spj.Margin = new System.Windows.Forms.Padding(1);
            this.t_spj.Name = "t_spj";
            this.t_spj.Size = new System.Drawing.Size(90, 21);
            this.t_spj.TabIndex = 35;
            this.t_spj.Text = "411";
            this.t_spj.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(142, 193);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(41, 12);
            this.Label3.TabIndex = 34;
            this.Label3.Text = "箍径：";
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(142, 170);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(41, 12);
            this.Label2.TabIndex = 33;
            this.Label2.Text = "箍距：";
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(142, 147);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(41, 12);
            this.Label1.TabIndex = 32;
            this.Label1.Text = "截面：";
            // 
            // t_dj
            // 
            this.t_dj.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.t_dj.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.t_dj.ForeColor = System.Drawing.Color.Blue;
            this.t_dj.Location = new System.Drawing.Point(187, 236);
            this.t_dj.Margin = new System.Windows.Forms.Padding(1);
            this.t_dj.Name = "t_dj";
            this.t_dj.Size = new System.Drawing.Size(90, 21);
            this.t_dj.TabIndex = 31;
            this.t_dj.Text = "411";
            this.t_dj.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // t_mj
            // 
            this.t_mj.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.t_mj.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.t_mj.ForeColor = System.Drawing.Color.Blue;
            this.t_mj.Location = new System.Drawing.Point(187, 213);
            this.t_mj.Margin = new System.Windows.Forms.Padding(1);
            this.t_mj.Name = "t_mj";
            this.t_mj.Size = new System.Drawing.Size(90, 21);
            this.t_mj.TabIndex = 30;
            this.t_mj.Text = "422";
            this.t_mj.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // t_guj
            // 
            this.t_guj.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.t_guj.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.t_guj.ForeColor = System.Drawing.Color.Blue;
            this.t_guj.Location = new System.Drawing.Point(187, 190);
            this.t_guj.Margin = new System.Windows.Forms.Padding(1);
            this.t_guj.Name = "t_guj";
            this.t_guj.Size = new System.Drawing.Size(90, 21);
            this.t_guj.TabIndex = 29;
            this.t_guj.Text = "8擊8擊10";
            this.t_guj.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // t_jm
            // 
            this.t_jm.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.t_jm.ForeColor = System.Drawing.Color.Blue;
            this.t_jm.Location = new System.Drawing.Point(187, 167);
            this.t_jm.Margin = new System.Windows.Forms.Padding(1);
            this.t_jm.Name = "t_jm";
            this.t_jm.Size = new System.Drawing.Size(90, 21);
            this.t_jm.TabIndex = 28;
            this.t_jm.Text = "1@50+28@100+2@150";
            this.t_jm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // t_lh
            // 
            this.t_lh.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.t_lh.ForeColor = System.Drawing.Color.Blue;
            this.t_lh.Location = new System.Drawing.Point(187, 144);
            this.t_lh.Margin = new System.Windows.Forms.Padding(1);
            this.t_lh.Name = "t_lh";
            this.t_lh.Size = new System.Drawing.Size(90, 21);
            this.t_lh.TabIndex = 27;
            this.t_lh.Text = "LL101";
            this.t_lh.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // PictureBox2
            // 
            this.PictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("PictureBox2.Image")));
            this.PictureBox2.Location = new System.Drawing.Point(3, 144);
            this.PictureBox2.Name = "PictureBox2";
            this.PictureBox2.Size = new System.Drawing.Size(125, 126);
            this.PictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PictureBox2.TabIndex = 26;
            this.PictureBox2.TabStop = false;
            // 
            // PictureBox1
            // 
            this.PictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("PictureBox1.Image")));
            this.PictureBox1.Location = new System.Drawing.Point(2, 3);
            this.PictureBox1.Name = "PictureBox1";
            this.PictureBox1.Size = new System.Drawing.Size(418, 111);
            this.PictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PictureBox1.TabIndex = 25;
            this.PictureBox1.TabStop = false;
            // 
            // checkBox_fzjl
            // 
            this.checkBox_fzjl.AutoSize = true;
            this.checkBox_fzjl.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBox_fzjl.Location = new System.Drawing.Point(312, 171);
            this.checkBox_fzjl.Name = "checkBox_fzjl";
            this.checkBox_fzjl.Size = new System.Drawing.Size(60, 16);
            this.checkBox_fzjl.TabIndex = 5;
            this.checkBox_fzjl.Text = "复制距离";
            this.checkBox_fzjl.UseVisualStyleBackColor = true;
            // 
            // 拾取数据
            // 
            this.拾取数据.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.拾取数据.ForeColor = System.Drawing.Color.Blue;
            this.拾取数据.Location = new System.Drawing.Point(302, 218);
            this.拾取数据.Name = "拾取数据";
            this.拾取数据.Size = new System.Drawing.Size(90, 26);
            this.拾取数据.TabIndex = 23;
            this.拾取数据.Text = "拾取数据";
            this.拾取数据.UseVisualStyleBackColor = true;
            this.拾取数据.Click += new System.EventHandler(this.拾取数据_Click);
            // 
            // checkBox_dybh
            // 
            this.checkBox_dybh.AutoSize = true;
            this.checkBox_dybh.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBox_dybh.Location = new System.Drawing.Point(312, 193);
            this.checkBox_dybh.Name = "checkBox_dybh";
            this.checkBox_dybh.Size = new System.Drawing.Size(72, 16);
            this.checkBox_dybh.TabIndex = 43;
            this.checkBox_dybh.Text = "对应编号";
            this.checkBox_dybh.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(142, 124);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 44;
            this.label7.Text = "尺寸：";
            // 
            // t_lg
            // 
            this.t_lg.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.t_lg.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.t_lg.ForeColor = System.Drawing.Color.Blue;
            this.t_lg.Location = new System.Drawing.Point(187, 282);
            this.t_lg.Margin = new System.Windows.Forms.Padding(1);
            this.t_lg.Name = "t_lg";
            this.t_lg.Size = new System.Drawing.Size(90, 21);
            this.t_lg.TabIndex = 45;
            this.t_lg.Text = "8金8";
            this.t_lg.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(142, 285);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 46;
            this.label8.Text = "拉钩：";
            // 
            // checkBox_ll
            // 
            this.checkBox_ll.AutoSize = true;
            this.checkBox_ll.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBox_ll.Location = new System.Drawing.Point(312, 149);
            this.checkBox_ll.Name = "checkBox_ll";
            this.checkBox_ll.Size = new System.Drawing.Size(48, 16);
            this.checkBox_ll.TabIndex = 47;
            this.checkBox_ll.Text = "连梁";
            this.checkBox_ll.UseVisualStyleBackColor = true;
            // 
            // t_wz
            // 
            this.t_wz.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.t_wz.ForeColor = System.Drawing.Color.Blue;
            this.t_wz.Location = new System.Drawing.Point(313, 121);
            this.t_wz.Margin = new System.Windows.Forms.Padding(1);
            this.t_wz.Name = "t_wz";
            this.t_wz.Size = new System.Drawing.Size(58, 21);
            this.t_wz.TabIndex = 48;
            this.t_wz.Text = "F1";
            this.t_wz.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(-1, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(431, 335);
            this.tabControl1.TabIndex = 49;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.PictureBox1);
            this.tabPage1.Controls.Add(this.t_wz);
            this.tabPage1.Controls.Add(this.拾取数据);
            this.tabPage1.Controls.Add(this.checkBox_ll);
            this.tabPage1.Controls.Add(this.PictureBox2);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.t_lh);
            this.tabPage1.Controls.Add(this.t_lg);
            this.tabPage1.Controls.Add(this.t_jm);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.t_guj);
            this.tabPage1.Controls.Add(this.checkBox_dybh);
            this.tabPage1.Controls.Add(this.t_mj);
            this.tabPage1.Controls.Add(this.t_llcc);
            this.tabPage1.Controls.Add(this.t_dj);
            this.tabPage1.Controls.Add(this.加入连梁表);
            this.tabPage1.Controls.Add(this.Label1);
            this.tabPage1.Controls.Add(this.checkBox_fzjl);
            this.tabPage1.Controls.Add(this.Label2);
            this.tabPage1.Controls.Add(this.Label6);
            this.tabPage1.Controls.Add(this.Label3);
            this.tabPage1.Controls.Add(this.Label5);
            this.tabPage1.Controls.Add(this.t_spj);
            this.tabPage1.Controls.Add(this.Label4);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(423, 309);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "拾取数据";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.textBox1);
            this.tabPage2.Controls.Add(this.拾取连梁数据);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(423, 309);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "连梁表";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox1.Location = new System.Drawing.Point(6, 35);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox1.Size = new System.Drawing.Size(411, 268);
            this.textBox1.TabIndex = 1;
            this.textBox1.WordWrap = false;
            this.textBox1.Validating += new System.ComponentModel.CancelEventHandler(this.textBox1_Validating);
            // 
            // 拾取连梁数据
            // 
            this.拾取连梁数据.Location = new System.Drawing.Point(9, 7);
            this.拾取连梁数据.Name = "拾取连梁数据";
            this.拾取连梁数据.Size = new System.Drawing.Size(92, 23);
            this.拾取连梁数据.TabIndex = 0;
            this.拾取连梁数据.Text = "拾取连梁数据";
            this.拾取连梁数据.UseVisualStyleBackColor = true;
            this.拾取连梁数据.Click += new System.EventHandler(this.拾取连梁数据_Click);
            // 
            // TieBeamPickData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(427, 332);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TieBeamPickData";
            this.Text = "拾取数据";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TieBeamPickData_FormClosing);
            this.Load += new System.EventHandler(this.TieBeamPickData_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        internal System.Windows.Forms.TextBox t_llcc;
        internal System.Windows.Forms.Button 加入连梁表;
        internal System.Windows.Forms.Label Label6;
        internal System.Windows.Forms.Label Label5;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.TextBox t_spj;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.TextBox t_dj;
        internal System.Windows.Forms.TextBox t_mj;
        internal System.Windows.Forms.TextBox t_guj;
        internal System.Windows.Forms.TextBox t_jm;
        internal System.Windows.Forms.TextBox t_lh;
        internal System.Windows.Forms.PictureBox PictureBox2;
        internal System.Windows.Forms.PictureBox PictureBox1;
        internal System.Windows.Forms.CheckBox checkBox_fzjl;
        internal System.Windows.Forms.Button 拾取数据;
        internal System.Windows.Forms.CheckBox checkBox_dybh;
        internal System.Windows.Forms.Label label7;
        internal System.Windows.Forms.TextBox t_lg;
        internal System.Windows.Forms.Label label8;
        internal System.Windows.Forms.CheckBox checkBox_ll;
        internal System.Windows.Forms.TextBox t_wz;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button 拾取连梁数据;
    }
}
