namespace Pillar
{
    partial class PillarForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PillarForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tooLBoxs1 = new WControl.TooLBoxs();
            this.拾取数据_图形法 = new WControl.TooLBoxButton();
            this.tBoxButton_help = new WControl.TooLBoxButton();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.checkBox_bcysj = new System.Windows.Forms.CheckBox();
            this.checkBox_az = new System.Windows.Forms.CheckBox();
            this.checkBox_kz = new System.Windows.Forms.CheckBox();
            this.checkBox_kzbhcl = new System.Windows.Forms.CheckBox();
            this.checkBox_cj = new System.Windows.Forms.CheckBox();
            this.tBoxButton_查看数据 = new WControl.TooLBoxButton();
            this.tBoxButton_柱筋长度 = new WControl.TooLBoxButton();
            this.tBoxButton_变化处理 = new WControl.TooLBoxButton();
            this.tBoxButton_生成料表 = new WControl.TooLBoxButton();
            this.tBoxButton_拾取数据 = new WControl.TooLBoxButton();
            this.tBoxButton_拾取编号 = new WControl.TooLBoxButton();
            this.tBoxButton_统计数量 = new WControl.TooLBoxButton();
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
            this.tooLBoxs1.Controls.Add(this.拾取数据_图形法);
            this.tooLBoxs1.Controls.Add(this.tBoxButton_help);
            this.tooLBoxs1.Controls.Add(this.comboBox1);
            this.tooLBoxs1.Controls.Add(this.checkBox_bcysj);
            this.tooLBoxs1.Controls.Add(this.checkBox_az);
            this.tooLBoxs1.Controls.Add(this.checkBox_kz);
            this.tooLBoxs1.Controls.Add(this.checkBox_kzbhcl);
            this.tooLBoxs1.Controls.Add(this.checkBox_cj);
            this.tooLBoxs1.Controls.Add(this.tBoxButton_查看数据);
            this.tooLBoxs1.Controls.Add(this.tBoxButton_柱筋长度);
            this.tooLBoxs1.Controls.Add(this.tBoxButton_变化处理);
            this.tooLBoxs1.Controls.Add(this.tBoxButton_生成料表);
            this.tooLBoxs1.Controls.Add(this.tBoxButton_拾取数据);
            this.tooLBoxs1.Controls.Add(this.tBoxButton_拾取编号);
            this.tooLBoxs1.Controls.Add(this.tBoxButton_统计数量);
            this.tooLBoxs1.Controls.Add(this.tButton_setup);
            this.tooLBoxs1.Controls.Add(this.tButton_rework);
            this.tooLBoxs1.Controls.Add(this.tButton_undo);
            this.tooLBoxs1.Controls.Add(this.tButton_open);
            this.tooLBoxs1.Controls.Add(this.tButton_saveas);
            this.tooLBoxs1.Controls.Add(this.tButton_save);
            this.tooLBoxs1.Controls.Add(this.tButton_new);
            this.tooLBoxs1.Location = new System.Drawing.Point(0, 0);
            this.tooLBoxs1.Margin = new System.Windows.Forms.Padding(4);
            this.tooLBoxs1.Name = "tooLBoxs1";
            this.tooLBoxs1.Size = new System.Drawing.Size(1344, 107);
            this.tooLBoxs1.TabIndex = 83;
            this.tooLBoxs1.框子.Add(((WControl.newTooLList)(resources.GetObject("tooLBoxs1.框子"))));
            this.tooLBoxs1.框子.Add(((WControl.newTooLList)(resources.GetObject("tooLBoxs1.框子1"))));
            this.tooLBoxs1.框子.Add(((WControl.newTooLList)(resources.GetObject("tooLBoxs1.框子2"))));
            this.tooLBoxs1.框子.Add(((WControl.newTooLList)(resources.GetObject("tooLBoxs1.框子3"))));
            this.tooLBoxs1.框子.Add(((WControl.newTooLList)(resources.GetObject("tooLBoxs1.框子4"))));
            // 
            // 拾取数据_图形法
            // 
            this.拾取数据_图形法.Location = new System.Drawing.Point(1141, 16);
            this.拾取数据_图形法.Margin = new System.Windows.Forms.Padding(4);
            this.拾取数据_图形法.Name = "拾取数据_图形法";
            this.拾取数据_图形法.Size = new System.Drawing.Size(93, 27);
            this.拾取数据_图形法.TabIndex = 97;
            this.拾取数据_图形法.Text = "拾取数据(图形法)";
            this.拾取数据_图形法.UseVisualStyleBackColor = true;
            this.拾取数据_图形法.布局 = WControl.布局.上左;
            this.拾取数据_图形法.Click += new System.EventHandler(this.拾取数据_图形法_Click);
            // 
            // tBoxButton_help
            // 
            this.tBoxButton_help.Image = ((System.Drawing.Image)(resources.GetObject("tBoxButton_help.Image")));
            this.tBoxButton_help.Location = new System.Drawing.Point(515, 16);
            this.tBoxButton_help.Margin = new System.Windows.Forms.Padding(4);
            this.tBoxButton_help.Name = "tBoxButton_help";
            this.tBoxButton_help.Size = new System.Drawing.Size(53, 61);
            this.tBoxButton_help.TabIndex = 96;
            this.tBoxButton_help.Text = "说明";
            this.tBoxButton_help.UseVisualStyleBackColor = true;
            this.tBoxButton_help.布局 = WControl.布局.上左;
            this.tBoxButton_help.Click += new System.EventHandler(this.tBoxButton_help_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.BackColor = System.Drawing.SystemColors.Window;
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(1141, 49);
            this.comboBox1.Margin = new System.Windows.Forms.Padding(4);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(92, 24);
            this.comboBox1.TabIndex = 95;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            this.comboBox1.Click += new System.EventHandler(this.comboBox1_Click);
            // 
            // checkBox_bcysj
            // 
            this.checkBox_bcysj.AutoSize = true;
            this.checkBox_bcysj.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.checkBox_bcysj.Location = new System.Drawing.Point(747, 23);
            this.checkBox_bcysj.Margin = new System.Windows.Forms.Padding(4);
            this.checkBox_bcysj.Name = "checkBox_bcysj";
            this.checkBox_bcysj.Size = new System.Drawing.Size(72, 38);
            this.checkBox_bcysj.TabIndex = 94;
            this.checkBox_bcysj.Text = "边钢连                      接";
            this.checkBox_bcysj.UseVisualStyleBackColor = false;
            this.checkBox_bcysj.CheckedChanged += new System.EventHandler(this.checkBox_bcysj_CheckedChanged);
            // 
            // checkBox_az
            // 
            this.checkBox_az.AutoSize = true;
            this.checkBox_az.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.checkBox_az.Location = new System.Drawing.Point(585, 51);
            this.checkBox_az.Margin = new System.Windows.Forms.Padding(4);
            this.checkBox_az.Name = "checkBox_az";
            this.checkBox_az.Size = new System.Drawing.Size(58, 21);
            this.checkBox_az.TabIndex = 93;
            this.checkBox_az.Text = "暗柱";
            this.checkBox_az.UseVisualStyleBackColor = false;
            this.checkBox_az.CheckedChanged += new System.EventHandler(this.checkBox_az_CheckedChanged);
            // 
            // checkBox_kz
            // 
            this.checkBox_kz.AutoSize = true;
            this.checkBox_kz.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.checkBox_kz.Location = new System.Drawing.Point(585, 16);
            this.checkBox_kz.Margin = new System.Windows.Forms.Padding(4);
            this.checkBox_kz.Name = "checkBox_kz";
            this.checkBox_kz.Size = new System.Drawing.Size(72, 21);
            this.checkBox_kz.TabIndex = 92;
            this.checkBox_kz.Text = "框柱、墙";
            this.checkBox_kz.UseVisualStyleBackColor = false;
            this.checkBox_kz.CheckedChanged += new System.EventHandler(this.checkBox_kz_CheckedChanged);
            // 
            // checkBox_kzbhcl
            // 
            this.checkBox_kzbhcl.AutoSize = true;
            this.checkBox_kzbhcl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.checkBox_kzbhcl.Location = new System.Drawing.Point(657, 51);
            this.checkBox_kzbhcl.Margin = new System.Windows.Forms.Padding(4);
            this.checkBox_kzbhcl.Name = "checkBox_kzbhcl";
            this.checkBox_kzbhcl.Size = new System.Drawing.Size(86, 21);
            this.checkBox_kzbhcl.TabIndex = 91;
            this.checkBox_kzbhcl.Text = "框柱补缺处理";
            this.checkBox_kzbhcl.UseVisualStyleBackColor = false;
            this.checkBox_kzbhcl.CheckedChanged += new System.EventHandler(this.checkBox_kzbhcl_CheckedChanged);
            // 
            // checkBox_cj
            // 
            this.checkBox_cj.AutoSize = true;
            this.checkBox_cj.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.checkBox_cj.Location = new System.Drawing.Point(673, 16);
            this.checkBox_cj.Margin = new System.Windows.Forms.Padding(4);
            this.checkBox_cj.Name = "checkBox_cj";
            this.checkBox_cj.Size = new System.Drawing.Size(58, 21);
            this.checkBox_cj.TabIndex = 90;
            this.checkBox_cj.Text = "楼层";
            this.checkBox_cj.UseVisualStyleBackColor = false;
            this.checkBox_cj.CheckedChanged += new System.EventHandler(this.checkBox_cj_CheckedChanged);
            // 
            // tBoxButton_查看数据
            // 
            this.tBoxButton_查看数据.Location = new System.Drawing.Point(1036, 51);
            this.tBoxButton_查看数据.Margin = new System.Windows.Forms.Padding(4);
            this.tBoxButton_查看数据.Name = "tBoxButton_查看数据";
            this.tBoxButton_查看数据.Size = new System.Drawing.Size(87, 27);
            this.tBoxButton_查看数据.TabIndex = 13;
            this.tBoxButton_查看数据.Text = "查看数据";
            this.tBoxButton_查看数据.UseVisualStyleBackColor = true;
            this.tBoxButton_查看数据.布局 = WControl.布局.上左;
            this.tBoxButton_查看数据.Click += new System.EventHandler(this.tBoxButton_查看数据_Click);
            // 
            // tBoxButton_柱筋长度
            // 
            this.tBoxButton_柱筋长度.Location = new System.Drawing.Point(941, 51);
            this.tBoxButton_柱筋长度.Margin = new System.Windows.Forms.Padding(4);
            this.tBoxButton_柱筋长度.Name = "tBoxButton_柱筋长度";
            this.tBoxButton_柱筋长度.Size = new System.Drawing.Size(87, 27);
            this.tBoxButton_柱筋长度.TabIndex = 12;
            this.tBoxButton_柱筋长度.Text = "钢筋长度";
            this.tBoxButton_柱筋长度.UseVisualStyleBackColor = true;
            this.tBoxButton_柱筋长度.布局 = WControl.布局.上左;
            this.tBoxButton_柱筋长度.Click += new System.EventHandler(this.tBoxButton_柱筋长度_Click);
            // 
            // tBoxButton_变化处理
            // 
            this.tBoxButton_变化处理.Location = new System.Drawing.Point(1036, 16);
            this.tBoxButton_变化处理.Margin = new System.Windows.Forms.Padding(4);
            this.tBoxButton_变化处理.Name = "tBoxButton_变化处理";
            this.tBoxButton_变化处理.Size = new System.Drawing.Size(87, 27);
            this.tBoxButton_变化处理.TabIndex = 11;
            this.tBoxButton_变化处理.Text = "变化处理";
            this.tBoxButton_变化处理.UseVisualStyleBackColor = true;
            this.tBoxButton_变化处理.布局 = WControl.布局.上左;
            this.tBoxButton_变化处理.Click += new System.EventHandler(this.tBoxButton_变化处理_Click);
            // 
            // tBoxButton_生成料表
            // 
            this.tBoxButton_生成料表.Image = ((System.Drawing.Image)(resources.GetObject("tBoxButton_生成料表.Image")));
            this.tBoxButton_生成料表.Location = new System.Drawing.Point(1243, 16);
            this.tBoxButton_生成料表.Margin = new System.Windows.Forms.Padding(4);
            this.tBoxButton_生成料表.Name = "tBoxButton_生成料表";
            this.tBoxButton_生成料表.Size = new System.Drawing.Size(76, 61);
            this.tBoxButton_生成料表.TabIndex = 10;
            this.tBoxButton_生成料表.Text = "生成料表";
            this.tBoxButton_生成料表.UseVisualStyleBackColor = true;
            this.tBoxButton_生成料表.布局 = WControl.布局.上左;
            this.tBoxButton_生成料表.Click += new System.EventHandler(this.tBoxButton_生成料表_Click);
            // 
            // tBoxButton_拾取数据
            // 
            this.tBoxButton_拾取数据.Location = new System.Drawing.Point(941, 16);
            this.tBoxButton_拾取数据.Margin = new System.Windows.Forms.Padding(4);
            this.tBoxButton_拾取数据.Name = "tBoxButton_拾取数据";
            this.tBoxButton_拾取数据.Size = new System.Drawing.Size(87, 27);
            this.tBoxButton_拾取数据.TabIndex = 9;
            this.tBoxButton_拾取数据.Text = "拾取数据";
            this.tBoxButton_拾取数据.UseVisualStyleBackColor = true;
            this.tBoxButton_拾取数据.布局 = WControl.布局.上左;
            this.tBoxButton_拾取数据.Click += new System.EventHandler(this.tBoxButton_拾取数据_Click);
            // 
            // tBoxButton_拾取编号
            // 
            this.tBoxButton_拾取编号.Location = new System.Drawing.Point(847, 51);
            this.tBoxButton_拾取编号.Margin = new System.Windows.Forms.Padding(4);
            this.tBoxButton_拾取编号.Name = "tBoxButton_拾取编号";
            this.tBoxButton_拾取编号.Size = new System.Drawing.Size(87, 27);
            this.tBoxButton_拾取编号.TabIndex = 8;
            this.tBoxButton_拾取编号.Text = "拾取编号";
            this.tBoxButton_拾取编号.UseVisualStyleBackColor = true;
            this.tBoxButton_拾取编号.布局 = WControl.布局.上左;
            this.tBoxButton_拾取编号.Click += new System.EventHandler(this.tBoxButton_拾取编号_Click);
            // 
            // tBoxButton_统计数量
            // 
            this.tBoxButton_统计数量.Location = new System.Drawing.Point(847, 16);
            this.tBoxButton_统计数量.Margin = new System.Windows.Forms.Padding(4);
            this.tBoxButton_统计数量.Name = "tBoxButton_统计数量";
            this.tBoxButton_统计数量.Size = new System.Drawing.Size(87, 27);
            this.tBoxButton_统计数量.TabIndex = 7;
            this.tBoxButton_统计数量.Text = "统计数量";
            this.tBoxButton_统计数量.UseVisualStyleBackColor = true;
            this.tBoxButton_统计数量.布局 = WControl.布局.上左;
            this.tBoxButton_统计数量.Click += new System.EventHandler(this.tBoxButton_统计数量_Click);
            // 
            // tButton_setup
            // 
            this.tButton_setup.Image = ((System.Drawing.Image)(resources.GetObject("tButton_setup.Image")));
            this.tButton_setup.Location = new System.Drawing.Point(441, 16);
            this.tButton_setup.Margin = new System.Windows.Forms.Padding(4);
            this.tButton_setup.Name = "tButton_setup";
            this.tButton_setup.Size = new System.Drawing.Size(67, 61);
            this.tButton_setup.TabIndex = 6;
            this.tButton_setup.Text = "设置";
            this.tButton_setup.UseVisualStyleBackColor = true;
            this.tButton_setup.布局 = WControl.布局.上左;
            this.tButton_setup.Click += new System.EventHandler(this.tButton_setup_Click);
            // 
            // tButton_rework
            // 
            this.tButton_rework.Image = ((System.Drawing.Image)(resources.GetObject("tButton_rework.Image")));
            this.tButton_rework.Location = new System.Drawing.Point(367, 16);
            this.tButton_rework.Margin = new System.Windows.Forms.Padding(4);
            this.tButton_rework.Name = "tButton_rework";
            this.tButton_rework.Size = new System.Drawing.Size(67, 61);
            this.tButton_rework.TabIndex = 5;
            this.tButton_rework.Text = "重做";
            this.tButton_rework.UseVisualStyleBackColor = true;
            this.tButton_rework.布局 = WControl.布局.上左;
            this.tButton_rework.Click += new System.EventHandler(this.tButton_rework_Click);
            // 
            // tButton_undo
            // 
            this.tButton_undo.Image = ((System.Drawing.Image)(resources.GetObject("tButton_undo.Image")));
            this.tButton_undo.Location = new System.Drawing.Point(299, 16);
            this.tButton_undo.Margin = new System.Windows.Forms.Padding(4);
            this.tButton_undo.Name = "tButton_undo";
            this.tButton_undo.Size = new System.Drawing.Size(67, 61);
            this.tButton_undo.TabIndex = 4;
            this.tButton_undo.Text = "撤销";
            this.tButton_undo.UseVisualStyleBackColor = true;
            this.tButton_undo.布局 = WControl.布局.上左;
            this.tButton_undo.Click += new System.EventHandler(this.tButton_undo_Click);
            // 
            // tButton_open
            // 
            this.tButton_open.Image = ((System.Drawing.Image)(resources.GetObject("tButton_open.Image")));
            this.tButton_open.Location = new System.Drawing.Point(81, 16);
            this.tButton_open.Margin = new System.Windows.Forms.Padding(4);
            this.tButton_open.Name = "tButton_open";
            this.tButton_open.Size = new System.Drawing.Size(67, 61);
            this.tButton_open.TabIndex = 3;
            this.tButton_open.Text = "打开";
            this.tButton_open.UseVisualStyleBackColor = true;
            this.tButton_open.布局 = WControl.布局.上左;
            this.tButton_open.Click += new System.EventHandler(this.tButton_open_Click);
            // 
            // tButton_saveas
            // 
            this.tButton_saveas.Image = ((System.Drawing.Image)(resources.GetObject("tButton_saveas.Image")));
            this.tButton_saveas.Location = new System.Drawing.Point(217, 16);
            this.tButton_saveas.Margin = new System.Windows.Forms.Padding(4);
            this.tButton_saveas.Name = "tButton_saveas";
            this.tButton_saveas.Size = new System.Drawing.Size(67, 61);
            this.tButton_saveas.TabIndex = 2;
            this.tButton_saveas.Text = "另存为";
            this.tButton_saveas.UseVisualStyleBackColor = true;
            this.tButton_saveas.布局 = WControl.布局.上左;
            this.tButton_saveas.Click += new System.EventHandler(this.tButton_saveas_Click);
            // 
            // tButton_save
            // 
            this.tButton_save.Image = ((System.Drawing.Image)(resources.GetObject("tButton_save.Image")));
            this.tButton_save.Location = new System.Drawing.Point(149, 16);
            this.tButton_save.Margin = new System.Windows.Forms.Padding(4);
            this.tButton_save.Name = "tButton_save";
            this.tButton_save.Size = new System.Drawing.Size(67, 61);
            this.tButton_save.TabIndex = 1;
            this.tButton_save.Text = "保存";
            this.tButton_save.UseVisualStyleBackColor = true;
            this.tButton_save.布局 = WControl.布局.上左;
            this.tButton_save.Click += new System.EventHandler(this.tButton_save_Click);
            // 
            // tButton_new
            // 
            this.tButton_new.Image = ((System.Drawing.Image)(resources.GetObject("tButton_new.Image")));
            this.tButton_new.Location = new System.Drawing.Point(12, 16);
            this.tButton_new.Margin = new System.Windows.Forms.Padding(4);
            this.tButton_new.Name = "tButton_new";
            this.tButton_new.Size = new System.Drawing.Size(67, 61);
            this.tButton_new.TabIndex = 0;
            this.tButton_new.Text = "新建";
            this.tButton_new.UseVisualStyleBackColor = true;
            this.tButton_new.布局 = WControl.布局.上左;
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
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgv.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dgv.Location = new System.Drawing.Point(12, 114);
            this.dgv.Name = "dgv";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgv.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dgv.RowTemplate.Height = 24;
            this.dgv.Size = new System.Drawing.Size(1320, 450);
            this.dgv.TabIndex = 84;
            // 
            // PillarForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1344, 576);
            this.Controls.Add(this.dgv);
            this.Controls.Add(this.tooLBoxs1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "PillarForm";
            this.Text = "众智混凝土计算工程软件 框柱、暗柱插件";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PillarForm_FormClosing);
            this.Load += new System.EventHandler(this.PillarForm_Load);
            this.tooLBoxs1.ResumeLayout(false);
            this.tooLBoxs1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private WControl.TooLBoxs tooLBoxs1;
        private WControl.TooLBoxButton tButton_new;
        private WControl.TooLBoxButton tButton_saveas;
        private WControl.TooLBoxButton tButton_open;
        private WControl.TooLBoxButton tButton_setup;
        private WControl.TooLBoxButton tButton_rework;
        private WControl.TooLBoxButton tButton_undo;
        private WControl.TooLBoxButton tBoxButton_拾取编号;
        private WControl.TooLBoxButton tBoxButton_统计数量;
        private WControl.TooLBoxButton tBoxButton_生成料表;
        private WControl.TooLBoxButton tBoxButton_拾取数据;
        private System.Windows.Forms.Timer timer1;
        private WControl.TooLBoxButton tBoxButton_变化处理;
        private WControl.TooLBoxButton tBoxButton_柱筋长度;
        private WControl.TooLBoxButton tBoxButton_查看数据;
        private System.Windows.Forms.CheckBox checkBox_bcysj;
        private System.Windows.Forms.CheckBox checkBox_az;
        private System.Windows.Forms.CheckBox checkBox_kz;
        private System.Windows.Forms.CheckBox checkBox_kzbhcl;
        private System.Windows.Forms.CheckBox checkBox_cj;
        private System.Windows.Forms.ComboBox comboBox1;
        private WControl.TooLBoxButton tBoxButton_help;
        private WControl.TooLBoxButton 拾取数据_图形法;
        private WControl.TooLBoxButton tButton_save;
        private DataTables.TongYongBiao dgv;
    }
}
