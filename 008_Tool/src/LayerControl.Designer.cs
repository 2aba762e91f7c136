namespace Tool
{
    partial class LayerControl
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LayerControl));
            this.textBox_tcgl = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.全部显示 = new System.Windows.Forms.Button();
            this.加入图层 = new System.Windows.Forms.Button();
            this.清空记录 = new System.Windows.Forms.Button();
            this.关闭图层 = new System.Windows.Forms.Button();
            this.显示图层 = new System.Windows.Forms.Button();
            this.全部关闭 = new System.Windows.Forms.Button();
            this.关闭其他 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBox_tcgl
            // 
            this.textBox_tcgl.Location = new System.Drawing.Point(19, 39);
            this.textBox_tcgl.Multiline = true;
            this.textBox_tcgl.Name = "textBox_tcgl";
            this.textBox_tcgl.Size = new System.Drawing.Size(100, 206);
            this.textBox_tcgl.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "图层名称";
            // 
            // 全部显示
            // 
            this.全部显示.Location = new System.Drawing.Point(128, 39);
            this.全部显示.Margin = new System.Windows.Forms.Padding(2);
            this.全部显示.Name = "全部显示";
            this.全部显示.Size = new System.Drawing.Size(80, 26);
            this.全部显示.TabIndex = 2;
            this.全部显示.Text = "全部显示";
            this.全部显示.UseVisualStyleBackColor = true;
            this.全部显示.Click += new System.EventHandler(this.全部显示_Click);
            // 
            // 加入图层
            // 
            this.加入图层.Location = new System.Drawing.Point(128, 99);
            this.加入图层.Margin = new System.Windows.Forms.Padding(2);
            this.加入图层.Name = "加入图层";
            this.加入图层.Size = new System.Drawing.Size(80, 26);
            this.加入图层.TabIndex = 3;
            this.加入图层.Text = "加入图层";
            this.加入图层.UseVisualStyleBackColor = true;
            this.加入图层.Click += new System.EventHandler(this.加入图层_Click);
            // 
            // 清空记录
            // 
            this.清空记录.Location = new System.Drawing.Point(128, 129);
            this.清空记录.Margin = new System.Windows.Forms.Padding(2);
            this.清空记录.Name = "清空记录";
            this.清空记录.Size = new System.Drawing.Size(80, 26);
            this.清空记录.TabIndex = 4;
            this.清空记录.Text = "清空记录";
            this.清空记录.UseVisualStyleBackColor = true;
            this.清空记录.Click += new System.EventHandler(this.清空记录_Click);
            // 
            // 关闭图层
            // 
            this.关闭图层.Location = new System.Drawing.Point(128, 159);
            this.关闭图层.Margin = new System.Windows.Forms.Padding(2);
            this.关闭图层.Name = "关闭图层";
            this.关闭图层.Size = new System.Drawing.Size(80, 26);
            this.关闭图层.TabIndex = 5;
            this.关闭图层.Text = "关闭图层";
            this.关闭图层.UseVisualStyleBackColor = true;
            this.关闭图层.Click += new System.EventHandler(this.关闭图层_Click);
            // 
            // 显示图层
            // 
            this.显示图层.Location = new System.Drawing.Point(128, 189);
            this.显示图层.Margin = new System.Windows.Forms.Padding(2);
            this.显示图层.Name = "显示图层";
            this.显示图层.Size = new System.Drawing.Size(80, 26);
            this.显示图层.TabIndex = 6;
            this.显示图层.Text = "显示图层";
            this.显示图层.UseVisualStyleBackColor = true;
            this.显示图层.Click += new System.EventHandler(this.显示图层_Click);
            // 
            // 全部关闭
            // 
            this.全部关闭.Location = new System.Drawing.Point(128, 69);
            this.全部关闭.Margin = new System.Windows.Forms.Padding(2);
            this.全部关闭.Name = "全部关闭";
            this.全部关闭.Size = new System.Drawing.Size(80, 26);
            this.全部关闭.TabIndex = 7;
            this.全部关闭.Text = "全部关闭";
            this.全部关闭.UseVisualStyleBackColor = true;
            this.全部关闭.Click += new System.EventHandler(this.全部关闭_Click);
            // 
            // 关闭其他
            // 
            this.关闭其他.Location = new System.Drawing.Point(128, 219);
            this.关闭其他.Margin = new System.Windows.Forms.Padding(2);
            this.关闭其他.Name = "关闭其他";
            this.关闭其他.Size = new System.Drawing.Size(80, 26);
            this.关闭其他.TabIndex = 8;
            this.关闭其他.Text = "关闭其他";
            this.关闭其他.UseVisualStyleBackColor = true;
            this.关闭其他.Click += new System.EventHandler(this.关闭其他_Click);
            // 
            // LayerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(228, 264);
            this.Controls.Add(this.关闭其他);
            this.Controls.Add(this.全部关闭);
            this.Controls.Add(this.显示图层);
            this.Controls.Add(this.关闭图层);
            this.Controls.Add(this.清空记录);
            this.Controls.Add(this.加入图层);
            this.Controls.Add(this.全部显示);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox_tcgl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LayerControl";
            this.Text = "图层控制";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LayerControl_FormClosing);
            this.Load += new System.EventHandler(this.LayerControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox textBox_tcgl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button 全部显示;
        private System.Windows.Forms.Button 加入图层;
        private System.Windows.Forms.Button 清空记录;
        private System.Windows.Forms.Button 关闭图层;
        private System.Windows.Forms.Button 显示图层;
        private System.Windows.Forms.Button 全部关闭;
        private System.Windows.Forms.Button 关闭其他;
    }
}
