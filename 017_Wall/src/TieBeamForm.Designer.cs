namespace Wall
{
    partial class TieBeamForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TieBeamForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tooLBoxs1 = new WControl.TooLBoxs();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.tBoxButton_生成料表 = new WControl.TooLBoxButton();
            this.tBoxButton_拾取数据 = new WControl.TooLBoxButton();
            this.tButton_setup = new WControl.TooLBoxButton();
            this.tButton_rework = new WControl.TooLBoxButton();
            this.tButton_undo = new WControl.TooLBoxButton();
            this.tButton_open = new WControl.TooLBoxButton();
            this.tButton_saveas = new WControl.TooLBoxButton();
            this.tButton_save = new WControl.TooLBoxButton();
            this.tButton_new = new WControl.TooLBoxButton();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.dgv = new DataTables.TongYongBiao();
            this.tooLBoxs1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // tooLBoxs1
            // 
            this.tooLBoxs1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tooLBoxs1.Controls.Add(this.comboBox1);
            this.tooLBoxs1.Controls.Add(this.tBoxButton_生成料表);
            this.tooLBoxs1.Controls.Add(this.tBoxButton_拾取数据);
            this.tooLBoxs1.Controls.Add(this.tButton_setup);
            this.tooLBoxs1.Controls.Add(this.tButton_rework);
            this.tooLBoxs1.Controls.Add(this.tButton_undo);
            this.tooLBoxs1.Controls.Add(this.tButton_open);
            this.tooLBoxs1.Controls.Add(this.tButton_saveas);
            this.tooLBoxs1.Controls.Add(this.tButton_save);
            this.tooLBoxs1.Controls.Add(this.tButton_new);
            this.tooLBoxs1.Location = new System.Drawing.Point(0, 3);
            this.tooLBoxs1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tooLBoxs1.Name = "tooLBoxs1";
            this.tooLBoxs1.Size = new System.Drawing.Size(1135, 107);
            this.tooLBoxs1.TabIndex = 85;
            this.tooLBoxs1.框子.Add(((WControl.newTooLList)(resources.GetObject("tooLBoxs1.框子"))));
            this.tooLBoxs1.框子.Add(((WControl.newTooLList)(resources.GetObject("tooLBoxs1.框子1"))));
            this.tooLBoxs1.框子.Add(((WControl.newTooLList)(resources.GetObject("tooLBoxs1.框子2"))));
            // 
            // comboBox1
            // 
            this.comboBox1.BackColor = System.Drawing.SystemColors.Window;
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(652, 33);
            this.comboBox1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(92, 24);
            this.comboBox1.TabIndex = 96;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            this.comboBox1.Click += new System.EventHandler(this.comboBox1_Click);
            // 
            // tBoxButton_生成料表
            // 
            this.tBoxButton_生成料表.Image = ((System.Drawing.Image)(resources.GetObject("tBoxButton_生成料表.Image")));
            this.tBoxButton_生成料表.Location = new System.Drawing.Point(757, 16);
            this.tBoxButton_生成料表.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tBoxButton_生成料表.Name = "tBoxButton_生成料表";
            this.tBoxButton_生成料表.Size = new System.Drawing.Size(76, 61);
            this.tBoxButton_生成料表.TabIndex = 10;
            this.tBoxButton_生成料表.Text = "生成料表";
            this.tBoxButton_生成料表.UseVisualStyleBackColor = true;
            this.tBoxButton_生成料表.布局 = WControl.布局.上图下字;
            this.tBoxButton_生成料表.Click += new System.EventHandler(this.tBoxButton_生成料表_Click);
            // 
            // tBoxButton_拾取数据
            // 
            this.tBoxButton_拾取数据.Location = new System.Drawing.Point(552, 33);
            this.tBoxButton_拾取数据.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tBoxButton_拾取数据.Name = "tBoxButton_拾取数据";
            this.tBoxButton_拾取数据.Size = new System.Drawing.Size(93, 27);
            this.tBoxButton_拾取数据.TabIndex = 9;
            this.tBoxButton_拾取数据.Text = "拾取数据";
            this.tBoxButton_拾取数据.UseVisualStyleBackColor = true;
            this.tBoxButton_拾取数据.布局 = WControl.布局.上图下字;
            this.tBoxButton_拾取数据.Click += new System.EventHandler(this.tBoxButton_拾取数据_Click);
            // 
            // tButton_setup
            // 
            this.tButton_setup.Image = ((System.Drawing.Image)(resources.GetObject("tButton_setup.Image")));
            this.tButton_setup.Location = new System.Drawing.Point(469, 16);
            this.tButton_setup.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tButton_setup.Name = "tButton_setup";
            this.tButton_setup.Size = new System.Drawing.Size(67, 61);
            this.tButton_setup.TabIndex = 6;
            this.tButton_setup.Text = "设置";
            this.tButton_setup.UseVisualStyleBackColor = true;
            this.tButton_setup.布局 = WControl.布局.上图下字;
            this.tButton_setup.Click += new System.EventHandler(this.tButton_setup_Click);
            // 
            // tButton_rework
            // 
            this.tButton_rework.Image = ((System.Drawing.Image)(resources.GetObject("tButton_rework.Image")));
            this.tButton_rework.Location = new System.Drawing.Point(395, 16);
            this.tButton_rework.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tButton_rework.Name = "tButton_rework";
            this.tButton_rework.Size = new System.Drawing.Size(67, 61);
            this.tButton_rework.TabIndex = 5;
            this.tButton_rework.Text = "重做";
            this.tButton_rework.UseVisualStyleBackColor = true;
            this.tButton_rework.布局 = WControl.布局.上图下字;
            this.tButton_rework.Click += new System.EventHandler(this.tButton_rework_Click);
            // 
            // tButton_undo
            // 
            this.tButton_undo.Image = ((System.Drawing.Image)(resources.GetObject("tButton_undo.Image")));
            this.tButton_undo.Location = new System.Drawing.Point(320, 16);
            this.tButton_undo.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tButton_undo.Name = "tButton_undo";
            this.tButton_undo.Size = new System.Drawing.Size(67, 61);
            this.tButton_undo.TabIndex = 4;
            this.tButton_undo.Text = "撤销";
            this.tButton_undo.UseVisualStyleBackColor = true;
            this.tButton_undo.布局 = WControl.布局.上图下字;
            this.tButton_undo.Click += new System.EventHandler(this.tButton_undo_Click);
            // 
            // tButton_open
            // 
            this.tButton_open.Image = ((System.Drawing.Image)(resources.GetObject("tButton_open.Image")));
            this.tButton_open.Location = new System.Drawing.Point(88, 16);
            this.tButton_open.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tButton_open.Name = "tButton_open";
            this.tButton_open.Size = new System.Drawing.Size(67, 61);
            this.tButton_open.TabIndex = 3;
            this.tButton_open.Text = "打开钢筋数据文件";
            this.tButton_open.UseVisualStyleBackColor = true;
            this.tButton_open.布局 = WControl.布局.上图下字;
            this.tButton_open.Click += new System.EventHandler(this.tButton_open_Click);
            // 
            // tButton_saveas
            // 
            this.tButton_saveas.Image = ((System.Drawing.Image)(resources.GetObject("tButton_saveas.Image")));
            this.tButton_saveas.Location = new System.Drawing.Point(237, 16);
            this.tButton_saveas.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tButton_saveas.Name = "tButton_saveas";
            this.tButton_saveas.Size = new System.Drawing.Size(67, 61);
            this.tButton_saveas.TabIndex = 2;
            this.tButton_saveas.Text = "另存";
            this.tButton_saveas.UseVisualStyleBackColor = true;
            this.tButton_saveas.布局 = WControl.布局.上图下字;
            this.tButton_saveas.Click += new System.EventHandler(this.tButton_saveas_Click);
            // 
            // tButton_save
            // 
            this.tButton_save.Image = ((System.Drawing.Image)(resources.GetObject("tButton_save.Image")));
            this.tButton_save.Location = new System.Drawing.Point(163, 16);
            this.tButton_save.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tButton_save.Name = "tButton_save";
            this.tButton_save.Size = new System.Drawing.Size(67, 61);
            this.tButton_save.TabIndex = 1;
            this.tButton_save.Text = "保存";
            this.tButton_save.UseVisualStyleBackColor = true;
            this.tButton_save.布局 = WControl.布局.上图下字;
            this.tButton_save.Click += new System.EventHandler(this.tButton_save_Click);
            // 
            // tButton_new
            // 
            this.tButton_new.Image = ((System.Drawing.Image)(resources.GetObject("tButton_new.Image")));
            this.tButton_new.Location = new System.Drawing.Point(13, 16);
            this.tButton_new.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tButton_new.Name = "tButton_new";
            this.tButton_new.Size = new System.Drawing.Size(67, 61);
            this.tButton_new.TabIndex = 0;
            this.tButton_new.Text = "新建";
            this.tButton_new.UseVisualStyleBackColor = true;
            this.tButton_new.布局 = WControl.布局.上图下字;
            this.tButton_new.Click += new System.EventHandler(this.tButton_new_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 3600000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // dgv
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.dgv.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgv.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 10.5F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgv.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dgv.Location = new System.Drawing.Point(12, 117);
            this.dgv.Name = "dgv";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgv.RowHeadersWidth = 40;
            this.dgv.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dgv.RowTemplate.Height = 30;
            this.dgv.Size = new System.Drawing.Size(1111, 498);
            this.dgv.TabIndex = 86;
            // 
            // TieBeamForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1135, 627);
            this.Controls.Add(this.dgv);
            this.Controls.Add(this.tooLBoxs1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "TieBeamForm";
            this.Text = "连梁";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TieBeamForm_FormClosing);
            this.Load += new System.EventHandler(this.TieBeamForm_Load);
            this.tooLBoxs1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);

        }

        private WControl.TooLBoxs tooLBoxs1;
        private WControl.TooLBoxButton tBoxButton_生成料表;
        private WControl.TooLBoxButton tBoxButton_拾取数据;
        private WControl.TooLBoxButton tButton_setup;
        private WControl.TooLBoxButton tButton_rework;
        private WControl.TooLBoxButton tButton_undo;
        private WControl.TooLBoxButton tButton_open;
        private WControl.TooLBoxButton tButton_saveas;
        private WControl.TooLBoxButton tButton_save;
        private WControl.TooLBoxButton tButton_new;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ComboBox comboBox1;
        private DataTables.TongYongBiao dgv;
    }
}
