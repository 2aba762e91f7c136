namespace Tool
{
    partial class CadToolForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CadToolForm));
            this.柱筋根数核对 = new System.Windows.Forms.Button();
            this.拾取表数据 = new System.Windows.Forms.Button();
            this.拾取数据综合 = new System.Windows.Forms.Button();
            this.配筋标注合并 = new System.Windows.Forms.Button();
            this.标注跨数三分线 = new System.Windows.Forms.Button();
            this.拾取长度数据 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.柱料表ToCAD = new System.Windows.Forms.Button();
            this.梁支座布筋 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // 柱筋根数核对
            // 
            this.柱筋根数核对.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.柱筋根数核对.Location = new System.Drawing.Point(19, 6);
            this.柱筋根数核对.Name = "柱筋根数核对";
            this.柱筋根数核对.Size = new System.Drawing.Size(100, 25);
            this.柱筋根数核对.TabIndex = 0;
            this.柱筋根数核对.Text = "柱筋根数核对";
            this.柱筋根数核对.UseVisualStyleBackColor = true;
            this.柱筋根数核对.Click += new System.EventHandler(this.柱筋根数核对_Click);
            this.柱筋根数核对.MouseLeave += new System.EventHandler(this.柱筋根数核对_MouseLeave);
            this.柱筋根数核对.MouseMove += new System.Windows.Forms.MouseEventHandler(this.柱筋根数核对_MouseMove);
            // 
            // 拾取表数据
            // 
            this.拾取表数据.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.拾取表数据.Location = new System.Drawing.Point(125, 6);
            this.拾取表数据.Name = "拾取表数据";
            this.拾取表数据.Size = new System.Drawing.Size(100, 25);
            this.拾取表数据.TabIndex = 1;
            this.拾取表数据.Text = "拾取表数据";
            this.拾取表数据.UseVisualStyleBackColor = true;
            this.拾取表数据.Click += new System.EventHandler(this.拾取表数据_Click);
            this.拾取表数据.MouseLeave += new System.EventHandler(this.柱筋根数核对_MouseLeave);
            this.拾取表数据.MouseMove += new System.Windows.Forms.MouseEventHandler(this.柱筋根数核对_MouseMove);
            // 
            // 拾取数据综合
            // 
            this.拾取数据综合.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.拾取数据综合.Location = new System.Drawing.Point(231, 6);
            this.拾取数据综合.Name = "拾取数据综合";
            this.拾取数据综合.Size = new System.Drawing.Size(100, 25);
            this.拾取数据综合.TabIndex = 2;
            this.拾取数据综合.Text = "拾取数据综合";
            this.拾取数据综合.UseVisualStyleBackColor = true;
            this.拾取数据综合.Click += new System.EventHandler(this.拾取数据综合_Click);
            this.拾取数据综合.MouseLeave += new System.EventHandler(this.柱筋根数核对_MouseLeave);
            this.拾取数据综合.MouseMove += new System.Windows.Forms.MouseEventHandler(this.柱筋根数核对_MouseMove);
            // 
            // 配筋标注合并
            // 
            this.配筋标注合并.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.配筋标注合并.Location = new System.Drawing.Point(19, 37);
            this.配筋标注合并.Name = "配筋标注合并";
            this.配筋标注合并.Size = new System.Drawing.Size(100, 25);
            this.配筋标注合并.TabIndex = 3;
            this.配筋标注合并.Text = "配筋标注合并";
            this.配筋标注合并.UseVisualStyleBackColor = true;
            this.配筋标注合并.Click += new System.EventHandler(this.配筋标注合并_Click);
            this.配筋标注合并.MouseLeave += new System.EventHandler(this.柱筋根数核对_MouseLeave);
            this.配筋标注合并.MouseMove += new System.Windows.Forms.MouseEventHandler(this.柱筋根数核对_MouseMove);
            // 
            // 标注跨数三分线
            // 
            this.标注跨数三分线.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.标注跨数三分线.Location = new System.Drawing.Point(125, 37);
            this.标注跨数三分线.Name = "标注跨数三分线";
            this.标注跨数三分线.Size = new System.Drawing.Size(100, 25);
            this.标注跨数三分线.TabIndex = 4;
            this.标注跨数三分线.Text = "标注跨数三分线";
            this.标注跨数三分线.UseVisualStyleBackColor = true;
            this.标注跨数三分线.Click += new System.EventHandler(this.标注跨数三分线_Click);
            this.标注跨数三分线.MouseLeave += new System.EventHandler(this.柱筋根数核对_MouseLeave);
            this.标注跨数三分线.MouseMove += new System.Windows.Forms.MouseEventHandler(this.柱筋根数核对_MouseMove);
            // 
            // 拾取长度数据
            // 
            this.拾取长度数据.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.拾取长度数据.Location = new System.Drawing.Point(231, 37);
            this.拾取长度数据.Name = "拾取长度数据";
            this.拾取长度数据.Size = new System.Drawing.Size(100, 25);
            this.拾取长度数据.TabIndex = 5;
            this.拾取长度数据.Text = "拾取长度数据";
            this.拾取长度数据.UseVisualStyleBackColor = true;
            this.拾取长度数据.Click += new System.EventHandler(this.拾取长度数据_Click);
            this.拾取长度数据.MouseLeave += new System.EventHandler(this.柱筋根数核对_MouseLeave);
            this.拾取长度数据.MouseMove += new System.Windows.Forms.MouseEventHandler(this.柱筋根数核对_MouseMove);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.DarkGray;
            this.label1.Location = new System.Drawing.Point(20, 98);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "label1";
            // 
            // 柱料表ToCAD
            // 
            this.柱料表ToCAD.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.柱料表ToCAD.Location = new System.Drawing.Point(19, 68);
            this.柱料表ToCAD.Name = "柱料表ToCAD";
            this.柱料表ToCAD.Size = new System.Drawing.Size(100, 25);
            this.柱料表ToCAD.TabIndex = 7;
            this.柱料表ToCAD.Text = "柱料表ToCAD";
            this.柱料表ToCAD.UseVisualStyleBackColor = true;
            this.柱料表ToCAD.Click += new System.EventHandler(this.柱料表ToCAD_Click);
            this.柱料表ToCAD.MouseLeave += new System.EventHandler(this.柱筋根数核对_MouseLeave);
            this.柱料表ToCAD.MouseMove += new System.Windows.Forms.MouseEventHandler(this.柱筋根数核对_MouseMove);
            // 
            // 梁支座布筋
            // 
            this.梁支座布筋.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.梁支座布筋.Location = new System.Drawing.Point(125, 68);
            this.梁支座布筋.Name = "梁支座布筋";
            this.梁支座布筋.Size = new System.Drawing.Size(100, 25);
            this.梁支座布筋.TabIndex = 8;
            this.梁支座布筋.Text = "梁支座布筋";
            this.梁支座布筋.UseVisualStyleBackColor = true;
            this.梁支座布筋.Click += new System.EventHandler(this.梁支座布筋_Click);
            this.梁支座布筋.MouseLeave += new System.EventHandler(this.柱筋根数核对_MouseLeave);
            this.梁支座布筋.MouseMove += new System.Windows.Forms.MouseEventHandler(this.柱筋根数核对_MouseMove);
            // 
            // CadToolForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 117);
            this.Controls.Add(this.梁支座布筋);
            this.Controls.Add(this.柱料表ToCAD);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.拾取长度数据);
            this.Controls.Add(this.标注跨数三分线);
            this.Controls.Add(this.配筋标注合并);
            this.Controls.Add(this.拾取数据综合);
            this.Controls.Add(this.拾取表数据);
            this.Controls.Add(this.柱筋根数核对);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CadToolForm";
            this.Text = "CadToolForm";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CadToolForm_FormClosing);
            this.Load += new System.EventHandler(this.CadToolForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button 柱筋根数核对;
        private System.Windows.Forms.Button 拾取表数据;
        private System.Windows.Forms.Button 拾取数据综合;
        private System.Windows.Forms.Button 配筋标注合并;
        private System.Windows.Forms.Button 标注跨数三分线;
        private System.Windows.Forms.Button 拾取长度数据;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button 柱料表ToCAD;
        private System.Windows.Forms.Button 梁支座布筋;
    }
}
