namespace DataTables {
    partial class BarcodeCardForm {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button 打印预览;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_bt;
        private System.Windows.Forms.TextBox textBox_xm;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_bhqz;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox_qzbh;
        private System.Windows.Forms.Label label4;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BarcodeCardForm));
            this.打印预览 = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_bt = new System.Windows.Forms.TextBox();
            this.textBox_xm = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_bhqz = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_qzbh = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // 打印预览
            // 
            this.打印预览.Location = new System.Drawing.Point(126, 25);
            this.打印预览.Name = "打印预览";
            this.打印预览.Size = new System.Drawing.Size(90, 26);
            this.打印预览.TabIndex = 0;
            this.打印预览.Text = "打印预览";
            this.打印预览.UseVisualStyleBackColor = true;
            this.打印预览.Click += new System.EventHandler(this.打印预览_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Location = new System.Drawing.Point(29, 14);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(80, 45);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(34, 72);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "标题名称";
            // 
            // textBox_bt
            // 
            this.textBox_bt.Location = new System.Drawing.Point(93, 69);
            this.textBox_bt.Name = "textBox_bt";
            this.textBox_bt.Size = new System.Drawing.Size(116, 21);
            this.textBox_bt.TabIndex = 3;
            this.textBox_bt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBox_xm
            // 
            this.textBox_xm.Location = new System.Drawing.Point(93, 96);
            this.textBox_xm.Name = "textBox_xm";
            this.textBox_xm.Size = new System.Drawing.Size(116, 21);
            this.textBox_xm.TabIndex = 5;
            this.textBox_xm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(34, 99);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "项目名称";
            // 
            // textBox_bhqz
            // 
            this.textBox_bhqz.Location = new System.Drawing.Point(93, 123);
            this.textBox_bhqz.Name = "textBox_bhqz";
            this.textBox_bhqz.Size = new System.Drawing.Size(116, 21);
            this.textBox_bhqz.TabIndex = 7;
            this.textBox_bhqz.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(34, 126);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "编号前缀";
            // 
            // textBox_qzbh
            // 
            this.textBox_qzbh.Location = new System.Drawing.Point(93, 150);
            this.textBox_qzbh.Name = "textBox_qzbh";
            this.textBox_qzbh.Size = new System.Drawing.Size(116, 21);
            this.textBox_qzbh.TabIndex = 9;
            this.textBox_qzbh.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(34, 153);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 8;
            this.label4.Text = "编号区间";
            // 
            // BarcodeCardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(248, 193);
            this.Controls.Add(this.textBox_qzbh);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBox_bhqz);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBox_xm);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox_bt);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.打印预览);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BarcodeCardForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "标识牌设置";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BarcodeCardForm_FormClosing);
            this.Load += new System.EventHandler(this.BarcodeCardForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
