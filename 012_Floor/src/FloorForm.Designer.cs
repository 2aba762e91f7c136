using System.Windows.Forms;

namespace Floor
{
    public partial class FloorForm : Form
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FloorForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dgv2 = new DataTables.TongYongBiao();
            this.dgv1 = new DataTables.TongYongBiao();
            this.tooLBoxs1 = new WControl.TooLBoxs();
            this.tBoxButton_双层双向 = new WControl.TooLBoxButton();
            this.tBoxButton_梯形板 = new WControl.TooLBoxButton();
            this.tBoxButton_L型板 = new WControl.TooLBoxButton();
            this.tBoxButton_双向通长 = new WControl.TooLBoxButton();
            this.tButton_拾取弧线数据 = new WControl.TooLBoxButton();
            this.tBoxButton_help = new WControl.TooLBoxButton();
            this.tBoxButton_输入数据 = new WControl.TooLBoxButton();
            this.tButton_拾取多线段数据 = new WControl.TooLBoxButton();
            this.tButton_异形板布筋 = new WControl.TooLBoxButton();
            this.tBoxButton_通长筋 = new WControl.TooLBoxButton();
            this.tBoxButton_温度筋 = new WControl.TooLBoxButton();
            this.tBoxButton_分布筋 = new WControl.TooLBoxButton();
            this.tBoxButton_生成料表 = new WControl.TooLBoxButton();
            this.tBoxButton_板负筋 = new WControl.TooLBoxButton();
            this.tBoxButton_方形板 = new WControl.TooLBoxButton();
            this.tButton_setup = new WControl.TooLBoxButton();
            this.tButton_rework = new WControl.TooLBoxButton();
            this.tButton_undo = new WControl.TooLBoxButton();
            this.tButton_open = new WControl.TooLBoxButton();
            this.tButton_saveas = new WControl.TooLBoxButton();
            this.tButton_save = new WControl.TooLBoxButton();
            this.tButton_new = new WControl.TooLBoxButton();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv1)).BeginInit();
            this.tooLBoxs1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(0, 108);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(4);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dgv2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dgv1);
            this.splitContainer1.Size = new System.Drawing.Size(1345, 458);
            this.splitContainer1.SplitterDistance = 609;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 4;
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            // 
            // dgv2
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(237, 255, 240);
            this.dgv2.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgv2.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgv2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 10.5F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv2.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgv2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dgv2.Location = new System.Drawing.Point(0, 0);
            this.dgv2.Name = "dgv2";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv2.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgv2.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dgv2.RowTemplate.Height = 24;
            this.dgv2.Size = new System.Drawing.Size(609, 458);
            this.dgv2.TabIndex = 0;
            // 
            // dgv1
            // 
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(237, 255, 240);
            this.dgv1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgv1.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("宋体", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgv1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("宋体", 10.5F);
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv1.DefaultCellStyle = dataGridViewCellStyle7;
            this.dgv1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dgv1.Location = new System.Drawing.Point(0, 0);
            this.dgv1.Name = "dgv1";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv1.RowHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dgv1.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dgv1.RowTemplate.Height = 24;
            this.dgv1.Size = new System.Drawing.Size(731, 458);
            this.dgv1.TabIndex = 0;
            // 
            // tooLBoxs1
            // 
            this.tooLBoxs1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tooLBoxs1.Controls.Add(this.tBoxButton_双层双向);
            this.tooLBoxs1.Controls.Add(this.tBoxButton_梯形板);
            this.tooLBoxs1.Controls.Add(this.tBoxButton_L型板);
            this.tooLBoxs1.Controls.Add(this.tBoxButton_双向通长);
            this.tooLBoxs1.Controls.Add(this.tButton_拾取弧线数据);
            this.tooLBoxs1.Controls.Add(this.tBoxButton_help);
            this.tooLBoxs1.Controls.Add(this.tBoxButton_输入数据);
            this.tooLBoxs1.Controls.Add(this.tButton_拾取多线段数据);
            this.tooLBoxs1.Controls.Add(this.tButton_异形板布筋);
            this.tooLBoxs1.Controls.Add(this.tBoxButton_通长筋);
            this.tooLBoxs1.Controls.Add(this.tBoxButton_温度筋);
            this.tooLBoxs1.Controls.Add(this.tBoxButton_分布筋);
            this.tooLBoxs1.Controls.Add(this.tBoxButton_生成料表);
            this.tooLBoxs1.Controls.Add(this.tBoxButton_板负筋);
            this.tooLBoxs1.Controls.Add(this.tBoxButton_方形板);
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
            this.tooLBoxs1.Size = new System.Drawing.Size(1341, 100);
            this.tooLBoxs1.TabIndex = 84;
            this.tooLBoxs1.框子.Add(((WControl.newTooLList)(resources.GetObject("tooLBoxs1.框子"))));
            this.tooLBoxs1.框子.Add(((WControl.newTooLList)(resources.GetObject("tooLBoxs1.框子1"))));
            this.tooLBoxs1.框子.Add(((WControl.newTooLList)(resources.GetObject("tooLBoxs1.框子2"))));
            this.tooLBoxs1.框子.Add(((WControl.newTooLList)(resources.GetObject("tooLBoxs1.框子3"))));
            this.tooLBoxs1.框子.Add(((WControl.newTooLList)(resources.GetObject("tooLBoxs1.框子4"))));
            // 
            // tBoxButton_双层双向
            // 
            this.tBoxButton_双层双向.Location = new System.Drawing.Point(792, 48);
            this.tBoxButton_双层双向.Margin = new System.Windows.Forms.Padding(4);
            this.tBoxButton_双层双向.Name = "tBoxButton_双层双向";
            this.tBoxButton_双层双向.Size = new System.Drawing.Size(80, 25);
            this.tBoxButton_双层双向.TabIndex = 27;
            this.tBoxButton_双层双向.Text = "双层双向";
            this.tBoxButton_双层双向.UseVisualStyleBackColor = true;
            this.tBoxButton_双层双向.布局 = WControl.布局.底;
            this.tBoxButton_双层双向.Click += new System.EventHandler(this.tBoxButton_双层双向_Click);
            // 
            // tBoxButton_梯形板
            // 
            this.tBoxButton_梯形板.Location = new System.Drawing.Point(876, 48);
            this.tBoxButton_梯形板.Margin = new System.Windows.Forms.Padding(4);
            this.tBoxButton_梯形板.Name = "tBoxButton_梯形板";
            this.tBoxButton_梯形板.Size = new System.Drawing.Size(67, 25);
            this.tBoxButton_梯形板.TabIndex = 26;
            this.tBoxButton_梯形板.Text = "梯形板";
            this.tBoxButton_梯形板.UseVisualStyleBackColor = true;
            this.tBoxButton_梯形板.布局 = WControl.布局.底;
            this.tBoxButton_梯形板.Click += new System.EventHandler(this.tBoxButton_通长筋_Click);
            // 
            // tBoxButton_L型板
            // 
            this.tBoxButton_L型板.Location = new System.Drawing.Point(563, 48);
            this.tBoxButton_L型板.Margin = new System.Windows.Forms.Padding(4);
            this.tBoxButton_L型板.Name = "tBoxButton_L型板";
            this.tBoxButton_L型板.Size = new System.Drawing.Size(67, 25);
            this.tBoxButton_L型板.TabIndex = 25;
            this.tBoxButton_L型板.Text = "L型板";
            this.tBoxButton_L型板.UseVisualStyleBackColor = true;
            this.tBoxButton_L型板.布局 = WControl.布局.底;
            this.tBoxButton_L型板.Click += new System.EventHandler(this.tBoxButton_方形板_Click);
            // 
            // tBoxButton_双向通长
            // 
            this.tBoxButton_双向通长.Location = new System.Drawing.Point(792, 16);
            this.tBoxButton_双向通长.Margin = new System.Windows.Forms.Padding(4);
            this.tBoxButton_双向通长.Name = "tBoxButton_双向通长";
            this.tBoxButton_双向通长.Size = new System.Drawing.Size(80, 25);
            this.tBoxButton_双向通长.TabIndex = 24;
            this.tBoxButton_双向通长.Text = "双向通长";
            this.tBoxButton_双向通长.UseVisualStyleBackColor = true;
            this.tBoxButton_双向通长.布局 = WControl.布局.底;
            this.tBoxButton_双向通长.Click += new System.EventHandler(this.tBoxButton_双向通长_Click);
            // 
            // tButton_拾取弧线数据
            // 
            this.tButton_拾取弧线数据.Location = new System.Drawing.Point(1095, 16);
            this.tButton_拾取弧线数据.Margin = new System.Windows.Forms.Padding(4);
            this.tButton_拾取弧线数据.Name = "tButton_拾取弧线数据";
            this.tButton_拾取弧线数据.Size = new System.Drawing.Size(113, 25);
            this.tButton_拾取弧线数据.TabIndex = 23;
            this.tButton_拾取弧线数据.Text = "拾取弧线数据";
            this.tButton_拾取弧线数据.UseVisualStyleBackColor = true;
            this.tButton_拾取弧线数据.布局 = WControl.布局.底;
            this.tButton_拾取弧线数据.Click += new System.EventHandler(this.tButton_拾取弧线数据_Click);
            // 
            // tBoxButton_help
            // 
            this.tBoxButton_help.Image = ((System.Drawing.Image)(resources.GetObject("tBoxButton_help.Image")));
            this.tBoxButton_help.Location = new System.Drawing.Point(485, 15);
            this.tBoxButton_help.Margin = new System.Windows.Forms.Padding(4);
            this.tBoxButton_help.Name = "tBoxButton_help";
            this.tBoxButton_help.Size = new System.Drawing.Size(53, 57);
            this.tBoxButton_help.TabIndex = 22;
            this.tBoxButton_help.Text = "帮助";
            this.tBoxButton_help.UseVisualStyleBackColor = true;
            this.tBoxButton_help.布局 = WControl.布局.底;
            this.tBoxButton_help.Click += new System.EventHandler(this.tBoxButton_help_Click);
            // 
            // tBoxButton_输入数据
            // 
            this.tBoxButton_输入数据.Location = new System.Drawing.Point(1112, 48);
            this.tBoxButton_输入数据.Margin = new System.Windows.Forms.Padding(4);
            this.tBoxButton_输入数据.Name = "tBoxButton_输入数据";
            this.tBoxButton_输入数据.Size = new System.Drawing.Size(80, 25);
            this.tBoxButton_输入数据.TabIndex = 21;
            this.tBoxButton_输入数据.Text = "输入数据";
            this.tBoxButton_输入数据.UseVisualStyleBackColor = true;
            this.tBoxButton_输入数据.布局 = WControl.布局.底;
            this.tBoxButton_输入数据.Click += new System.EventHandler(this.tBoxButton_输入数据_Click);
            // 
            // tButton_拾取多线段数据
            // 
            this.tButton_拾取多线段数据.Location = new System.Drawing.Point(967, 48);
            this.tButton_拾取多线段数据.Margin = new System.Windows.Forms.Padding(4);
            this.tButton_拾取多线段数据.Name = "tButton_拾取多线段数据";
            this.tButton_拾取多线段数据.Size = new System.Drawing.Size(120, 25);
            this.tButton_拾取多线段数据.TabIndex = 20;
            this.tButton_拾取多线段数据.Text = "拾取多线段数据";
            this.tButton_拾取多线段数据.UseVisualStyleBackColor = true;
            this.tButton_拾取多线段数据.布局 = WControl.布局.底;
            this.tButton_拾取多线段数据.Click += new System.EventHandler(this.tButton_拾取多线段数据_Click);
            // 
            // tButton_异形板布筋
            // 
            this.tButton_异形板布筋.Location = new System.Drawing.Point(967, 15);
            this.tButton_异形板布筋.Margin = new System.Windows.Forms.Padding(4);
            this.tButton_异形板布筋.Name = "tButton_异形板布筋";
            this.tButton_异形板布筋.Size = new System.Drawing.Size(120, 25);
            this.tButton_异形板布筋.TabIndex = 19;
            this.tButton_异形板布筋.Text = "异形板布筋";
            this.tButton_异形板布筋.UseVisualStyleBackColor = true;
            this.tButton_异形板布筋.布局 = WControl.布局.底;
            this.tButton_异形板布筋.Click += new System.EventHandler(this.tButton_异形板布筋_Click);
            // 
            // tBoxButton_通长筋
            // 
            this.tBoxButton_通长筋.Location = new System.Drawing.Point(876, 16);
            this.tBoxButton_通长筋.Margin = new System.Windows.Forms.Padding(4);
            this.tBoxButton_通长筋.Name = "tBoxButton_通长筋";
            this.tBoxButton_通长筋.Size = new System.Drawing.Size(67, 25);
            this.tBoxButton_通长筋.TabIndex = 13;
            this.tBoxButton_通长筋.Text = "通长筋";
            this.tBoxButton_通长筋.UseVisualStyleBackColor = true;
            this.tBoxButton_通长筋.布局 = WControl.布局.底;
            this.tBoxButton_通长筋.Click += new System.EventHandler(this.tBoxButton_通长筋_Click);
            // 
            // tBoxButton_温度筋
            // 
            this.tBoxButton_温度筋.Location = new System.Drawing.Point(716, 30);
            this.tBoxButton_温度筋.Margin = new System.Windows.Forms.Padding(4);
            this.tBoxButton_温度筋.Name = "tBoxButton_温度筋";
            this.tBoxButton_温度筋.Size = new System.Drawing.Size(67, 25);
            this.tBoxButton_温度筋.TabIndex = 12;
            this.tBoxButton_温度筋.Text = "温度筋";
            this.tBoxButton_温度筋.UseVisualStyleBackColor = true;
            this.tBoxButton_温度筋.布局 = WControl.布局.底;
            this.tBoxButton_温度筋.Click += new System.EventHandler(this.tBoxButton_温度筋_Click);
            // 
            // tBoxButton_分布筋
            // 
            this.tBoxButton_分布筋.Location = new System.Drawing.Point(639, 48);
            this.tBoxButton_分布筋.Margin = new System.Windows.Forms.Padding(4);
            this.tBoxButton_分布筋.Name = "tBoxButton_分布筋";
            this.tBoxButton_分布筋.Size = new System.Drawing.Size(67, 25);
            this.tBoxButton_分布筋.TabIndex = 11;
            this.tBoxButton_分布筋.Text = "分布筋";
            this.tBoxButton_分布筋.UseVisualStyleBackColor = true;
            this.tBoxButton_分布筋.布局 = WControl.布局.底;
            this.tBoxButton_分布筋.Click += new System.EventHandler(this.tBoxButton_分布筋_Click);
            // 
            // tBoxButton_生成料表
            // 
            this.tBoxButton_生成料表.Image = ((System.Drawing.Image)(resources.GetObject("tBoxButton_生成料表.Image")));
            this.tBoxButton_生成料表.Location = new System.Drawing.Point(1239, 16);
            this.tBoxButton_生成料表.Margin = new System.Windows.Forms.Padding(4);
            this.tBoxButton_生成料表.Name = "tBoxButton_生成料表";
            this.tBoxButton_生成料表.Size = new System.Drawing.Size(76, 57);
            this.tBoxButton_生成料表.TabIndex = 10;
            this.tBoxButton_生成料表.Text = "生成料表";
            this.tBoxButton_生成料表.UseVisualStyleBackColor = true;
            this.tBoxButton_生成料表.布局 = WControl.布局.底;
            this.tBoxButton_生成料表.Click += new System.EventHandler(this.tBoxButton_生成料表_Click);
            // 
            // tBoxButton_板负筋
            // 
            this.tBoxButton_板负筋.Location = new System.Drawing.Point(639, 15);
            this.tBoxButton_板负筋.Margin = new System.Windows.Forms.Padding(4);
            this.tBoxButton_板负筋.Name = "tBoxButton_板负筋";
            this.tBoxButton_板负筋.Size = new System.Drawing.Size(67, 25);
            this.tBoxButton_板负筋.TabIndex = 8;
            this.tBoxButton_板负筋.Text = "板负筋";
            this.tBoxButton_板负筋.UseVisualStyleBackColor = true;
            this.tBoxButton_板负筋.布局 = WControl.布局.底;
            this.tBoxButton_板负筋.Click += new System.EventHandler(this.tBoxButton_板负筋_Click);
            // 
            // tBoxButton_方形板
            // 
            this.tBoxButton_方形板.Location = new System.Drawing.Point(564, 16);
            this.tBoxButton_方形板.Margin = new System.Windows.Forms.Padding(4);
            this.tBoxButton_方形板.Name = "tBoxButton_方形板";
            this.tBoxButton_方形板.Size = new System.Drawing.Size(67, 25);
            this.tBoxButton_方形板.TabIndex = 7;
            this.tBoxButton_方形板.Text = "方形板";
            this.tBoxButton_方形板.UseVisualStyleBackColor = true;
            this.tBoxButton_方形板.布局 = WControl.布局.底;
            this.tBoxButton_方形板.Click += new System.EventHandler(this.tBoxButton_方形板_Click);
            // 
            // tButton_setup
            // 
            this.tButton_setup.Image = ((System.Drawing.Image)(resources.GetObject("tButton_setup.Image")));
            this.tButton_setup.Location = new System.Drawing.Point(419, 15);
            this.tButton_setup.Margin = new System.Windows.Forms.Padding(4);
            this.tButton_setup.Name = "tButton_setup";
            this.tButton_setup.Size = new System.Drawing.Size(53, 57);
            this.tButton_setup.TabIndex = 6;
            this.tButton_setup.Text = "设置";
            this.tButton_setup.UseVisualStyleBackColor = true;
            this.tButton_setup.布局 = WControl.布局.底;
            this.tButton_setup.Click += new System.EventHandler(this.tButton_setup_Click);
            // 
            // tButton_rework
            // 
            this.tButton_rework.Image = ((System.Drawing.Image)(resources.GetObject("tButton_rework.Image")));
            this.tButton_rework.Location = new System.Drawing.Point(353, 15);
            this.tButton_rework.Margin = new System.Windows.Forms.Padding(4);
            this.tButton_rework.Name = "tButton_rework";
            this.tButton_rework.Size = new System.Drawing.Size(53, 57);
            this.tButton_rework.TabIndex = 5;
            this.tButton_rework.Text = "重做";
            this.tButton_rework.UseVisualStyleBackColor = true;
            this.tButton_rework.布局 = WControl.布局.底;
            this.tButton_rework.Click += new System.EventHandler(this.tButton_rework_Click);
            // 
            // tButton_undo
            // 
            this.tButton_undo.Image = ((System.Drawing.Image)(resources.GetObject("tButton_undo.Image")));
            this.tButton_undo.Location = new System.Drawing.Point(288, 15);
            this.tButton_undo.Margin = new System.Windows.Forms.Padding(4);
            this.tButton_undo.Name = "tButton_undo";
            this.tButton_undo.Size = new System.Drawing.Size(53, 57);
            this.tButton_undo.TabIndex = 4;
            this.tButton_undo.Text = "撤销";
            this.tButton_undo.UseVisualStyleBackColor = true;
            this.tButton_undo.布局 = WControl.布局.底;
            this.tButton_undo.Click += new System.EventHandler(this.tButton_undo_Click);
            // 
            // tButton_open
            // 
            this.tButton_open.Image = ((System.Drawing.Image)(resources.GetObject("tButton_open.Image")));
            this.tButton_open.Location = new System.Drawing.Point(80, 15);
            this.tButton_open.Margin = new System.Windows.Forms.Padding(4);
            this.tButton_open.Name = "tButton_open";
            this.tButton_open.Size = new System.Drawing.Size(53, 57);
            this.tButton_open.TabIndex = 3;
            this.tButton_open.Text = "打开";
            this.tButton_open.UseVisualStyleBackColor = true;
            this.tButton_open.布局 = WControl.布局.底;
            this.tButton_open.Click += new System.EventHandler(this.tButton_open_Click);
            // 
            // tButton_saveas
            // 
            this.tButton_saveas.Image = ((System.Drawing.Image)(resources.GetObject("tButton_saveas.Image")));
            this.tButton_saveas.Location = new System.Drawing.Point(213, 15);
            this.tButton_saveas.Margin = new System.Windows.Forms.Padding(4);
            this.tButton_saveas.Name = "tButton_saveas";
            this.tButton_saveas.Size = new System.Drawing.Size(53, 57);
            this.tButton_saveas.TabIndex = 2;
            this.tButton_saveas.Text = "另存为";
            this.tButton_saveas.UseVisualStyleBackColor = true;
            this.tButton_saveas.布局 = WControl.布局.底;
            this.tButton_saveas.Click += new System.EventHandler(this.tButton_saveas_Click);
            // 
            // tButton_save
            // 
            this.tButton_save.Image = ((System.Drawing.Image)(resources.GetObject("tButton_save.Image")));
            this.tButton_save.Location = new System.Drawing.Point(147, 15);
            this.tButton_save.Margin = new System.Windows.Forms.Padding(4);
            this.tButton_save.Name = "tButton_save";
            this.tButton_save.Size = new System.Drawing.Size(53, 57);
            this.tButton_save.TabIndex = 1;
            this.tButton_save.Text = "保存";
            this.tButton_save.UseVisualStyleBackColor = true;
            this.tButton_save.布局 = WControl.布局.底;
            this.tButton_save.Click += new System.EventHandler(this.tButton_save_Click);
            // 
            // tButton_new
            // 
            this.tButton_new.Image = ((System.Drawing.Image)(resources.GetObject("tButton_new.Image")));
            this.tButton_new.Location = new System.Drawing.Point(13, 15);
            this.tButton_new.Margin = new System.Windows.Forms.Padding(4);
            this.tButton_new.Name = "tButton_new";
            this.tButton_new.Size = new System.Drawing.Size(53, 57);
            this.tButton_new.TabIndex = 0;
            this.tButton_new.Text = "新建";
            this.tButton_new.UseVisualStyleBackColor = true;
            this.tButton_new.布局 = WControl.布局.底;
            this.tButton_new.Click += new System.EventHandler(this.tButton_new_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 3600000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FloorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1344, 566);
            this.Controls.Add(this.tooLBoxs1);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FloorForm";
            this.Text = "楼板";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FloorForm_FormClosing);
            this.Load += new System.EventHandler(this.FloorForm_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv1)).EndInit();
            this.tooLBoxs1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private WControl.TooLBoxs tooLBoxs1;
        private WControl.TooLBoxButton tBoxButton_生成料表;
        private WControl.TooLBoxButton tBoxButton_板负筋;
        private WControl.TooLBoxButton tBoxButton_方形板;
        private WControl.TooLBoxButton tButton_setup;
        private WControl.TooLBoxButton tButton_rework;
        private WControl.TooLBoxButton tButton_undo;
        private WControl.TooLBoxButton tButton_open;
        private WControl.TooLBoxButton tButton_saveas;
        private WControl.TooLBoxButton tButton_save;
        private WControl.TooLBoxButton tButton_new;
        private WControl.TooLBoxButton tBoxButton_温度筋;
        private WControl.TooLBoxButton tBoxButton_分布筋;
        private WControl.TooLBoxButton tBoxButton_通长筋;
        private WControl.TooLBoxButton tButton_拾取多线段数据;
        private WControl.TooLBoxButton tButton_异形板布筋;
        private WControl.TooLBoxButton tBoxButton_输入数据;
        private System.Windows.Forms.Timer timer1;
        private WControl.TooLBoxButton tBoxButton_help;
        private WControl.TooLBoxButton tButton_拾取弧线数据;
        private WControl.TooLBoxButton tBoxButton_双向通长;
        private WControl.TooLBoxButton tBoxButton_梯形板;
        private WControl.TooLBoxButton tBoxButton_L型板;
        private WControl.TooLBoxButton tBoxButton_双层双向;
        private DataTables.TongYongBiao dgv2;
        private DataTables.TongYongBiao dgv1;
    }
}
