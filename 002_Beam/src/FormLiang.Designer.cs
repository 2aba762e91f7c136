namespace Beam
{
    partial class FormLiang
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLiang));
            this.button_next = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.Label_type = new System.Windows.Forms.ToolStripLabel();
            this.ComboBox_type = new System.Windows.Forms.ToolStripComboBox();
            this.Label_sz = new System.Windows.Forms.ToolStripLabel();
            this.ComboBox_sz = new System.Windows.Forms.ToolStripComboBox();
            this.Button_addJT = new System.Windows.Forms.ToolStripButton();
            this.ComboBox_jietou = new System.Windows.Forms.ToolStripComboBox();
            this.Button_undo = new System.Windows.Forms.ToolStripButton();
            this.Button_redo = new System.Windows.Forms.ToolStripButton();
            this.Button_explode = new System.Windows.Forms.ToolStripButton();
            this.Button_copy = new System.Windows.Forms.ToolStripButton();
            this.Button_format = new System.Windows.Forms.ToolStripButton();
            this.Button_break = new System.Windows.Forms.ToolStripButton();
            this.Button_connect = new System.Windows.Forms.ToolStripButton();
            this.Button_order = new System.Windows.Forms.ToolStripButton();
            this.Button_extend = new System.Windows.Forms.ToolStripButton();
            this.Button_delete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_diaojin = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.Button_arc = new System.Windows.Forms.ToolStripButton();
            this.Button_fenduan = new System.Windows.Forms.ToolStripButton();
            this.button_czline = new System.Windows.Forms.ToolStripButton();
            this.button_biaochi = new System.Windows.Forms.ToolStripButton();
            this.Button_resetMG = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_toCAD = new System.Windows.Forms.ToolStripButton();
            this.Button_print = new System.Windows.Forms.ToolStripButton();
            this.button_back = new System.Windows.Forms.Button();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.button_liangtu = new System.Windows.Forms.ToolStripButton();
            this.button_open = new System.Windows.Forms.ToolStripButton();
            this.button_shiqu_jzbz = new System.Windows.Forms.ToolStripButton();
            this.button_shiqu_cd = new System.Windows.Forms.ToolStripButton();
            this.button_shiqu_zzyw = new System.Windows.Forms.ToolStripButton();
            this.button_shiqu_xbyw = new System.Windows.Forms.ToolStripButton();
            this.button_shiqu_szyw = new System.Windows.Forms.ToolStripButton();
            this.button_shiqu_djwz = new System.Windows.Forms.ToolStripButton();
            this.button_shiqu_djbz = new System.Windows.Forms.ToolStripButton();
            this.button_shiqu_movey = new System.Windows.Forms.ToolStripButton();
            this.button_shiqu_zhou = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.Tool_ViewCeShi = new System.Windows.Forms.ToolStripButton();
            this.Tool_ViewFuShi = new System.Windows.Forms.ToolStripButton();
            this.Tool_View3D = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.Button_setting = new System.Windows.Forms.ToolStripButton();
            this.Button_recal = new System.Windows.Forms.ToolStripDropDownButton();
            this.面筋ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.腰筋ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.底备筋ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.箍筋ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Button1_compute = new System.Windows.Forms.ToolStripButton();
            this.Label1 = new System.Windows.Forms.ToolStripLabel();
            this.TextBox_num = new System.Windows.Forms.ToolStripTextBox();
            this.Button_toTable = new System.Windows.Forms.ToolStripButton();
            this.toolStrip4 = new System.Windows.Forms.ToolStrip();
            this.button_isZhengjiao = new System.Windows.Forms.ToolStripButton();
            this.button_isHalfScreen = new System.Windows.Forms.ToolStripButton();
            this.button_drawline4 = new System.Windows.Forms.ToolStripButton();
            this.button_isJietouFenqu = new System.Windows.Forms.ToolStripButton();
            this.button_isYaoJinTongChang = new System.Windows.Forms.ToolStripButton();
            this.button_isDijintongchang = new System.Windows.Forms.ToolStripButton();
            this.btn_buchang_100 = new System.Windows.Forms.ToolStripButton();
            this.button_nopai = new System.Windows.Forms.ToolStripButton();
            this.labshow = new System.Windows.Forms.ToolStripLabel();
            this.btnshow = new System.Windows.Forms.ToolStripButton();
            this.btnshangbujin = new System.Windows.Forms.ToolStripButton();
            this.btnyaojin = new System.Windows.Forms.ToolStripButton();
            this.btnxiabujin = new System.Windows.Forms.ToolStripButton();
            this.btngujin = new System.Windows.Forms.ToolStripButton();
            this.btnyuanwei = new System.Windows.Forms.ToolStripButton();
            this.labhighshow = new System.Windows.Forms.ToolStripLabel();
            this.btnhighshangbujin = new System.Windows.Forms.ToolStripButton();
            this.btnhighyaojin = new System.Windows.Forms.ToolStripButton();
            this.btnhighxiabujin = new System.Windows.Forms.ToolStripButton();
            this.btnhighgujin = new System.Windows.Forms.ToolStripButton();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.imglistbtm = new System.Windows.Forms.ImageList(this.components);
            this.file_opendia = new System.Windows.Forms.OpenFileDialog();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.LiangDraw = new Cherry.Drawing();
            this.textBox_command2 = new System.Windows.Forms.TextBox();
            this.textBox_command1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label_openName = new System.Windows.Forms.Label();
            this.label_openliang = new System.Windows.Forms.Label();
            this.EndMenu = new GngMenuStrip();
            this.toolStrip1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.toolStrip4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_next
            // 
            this.button_next.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_next.Enabled = false;
            this.button_next.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_next.Location = new System.Drawing.Point(1232, 1);
            this.button_next.Name = "button_next";
            this.button_next.Size = new System.Drawing.Size(35, 24);
            this.button_next.TabIndex = 5;
            this.button_next.Text = ">";
            this.button_next.UseVisualStyleBackColor = true;
            this.button_next.Click += new System.EventHandler(this.button_next_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Label_type,
            this.ComboBox_type,
            this.Label_sz,
            this.ComboBox_sz,
            this.Button_addJT,
            this.ComboBox_jietou,
            this.Button_undo,
            this.Button_redo,
            this.Button_explode,
            this.Button_copy,
            this.Button_format,
            this.Button_break,
            this.Button_connect,
            this.Button_order,
            this.Button_extend,
            this.Button_delete,
            this.toolStripSeparator4,
            this.toolStripButton_diaojin,
            this.toolStripButton2,
            this.Button_arc,
            this.Button_fenduan,
            this.button_czline,
            this.button_biaochi,
            this.Button_resetMG,
            this.toolStripSeparator3,
            this.toolStripButton_toCAD,
            this.Button_print});
            this.toolStrip1.Location = new System.Drawing.Point(2, 1);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1271, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // Label_type
            // 
            this.Label_type.ForeColor = System.Drawing.Color.DimGray;
            this.Label_type.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.Label_type.Name = "Label_type";
            this.Label_type.Size = new System.Drawing.Size(32, 22);
            this.Label_type.Text = "类型";
            // 
            // ComboBox_type
            // 
            this.ComboBox_type.AutoSize = false;
            this.ComboBox_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox_type.Items.AddRange(new object[] {
            "中一",
            "右中",
            "中右",
            "左中",
            "中左"});
            this.ComboBox_type.Name = "ComboBox_type";
            this.ComboBox_type.Size = new System.Drawing.Size(60, 25);
            this.ComboBox_type.SelectedIndexChanged += new System.EventHandler(this.ComboBox_type_SelectedIndexChanged);
            // 
            // Label_sz
            // 
            this.Label_sz.ForeColor = System.Drawing.Color.Gray;
            this.Label_sz.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.Label_sz.Name = "Label_sz";
            this.Label_sz.Size = new System.Drawing.Size(32, 22);
            this.Label_sz.Text = "设置";
            // 
            // ComboBox_sz
            // 
            this.ComboBox_sz.AutoSize = false;
            this.ComboBox_sz.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox_sz.Items.AddRange(new object[] {
            "默认",
            "文件"});
            this.ComboBox_sz.Name = "ComboBox_sz";
            this.ComboBox_sz.Size = new System.Drawing.Size(60, 25);
            this.ComboBox_sz.SelectedIndexChanged += new System.EventHandler(this.ComboBox_sz_SelectedIndexChanged);
            // 
            // Button_addJT
            // 
            this.Button_addJT.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Button_addJT.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Button_addJT.ForeColor = System.Drawing.Color.DarkBlue;
            this.Button_addJT.Image = ((System.Drawing.Image)(resources.GetObject("Button_addJT.Image")));
            this.Button_addJT.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Button_addJT.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.Button_addJT.Name = "Button_addJT";
            this.Button_addJT.Size = new System.Drawing.Size(45, 22);
            this.Button_addJT.Text = "接头";
            this.Button_addJT.ToolTipText = "增加接头";
            this.Button_addJT.Click += new System.EventHandler(this.Button_addJT_Click);
            // 
            // ComboBox_jietou
            // 
            this.ComboBox_jietou.AutoSize = false;
            this.ComboBox_jietou.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox_jietou.Items.AddRange(new object[] {
            "接头1",
            "接头2",
            "接头3",
            "接头4",
            "接头5",
            "接头6"});
            this.ComboBox_jietou.Name = "ComboBox_jietou";
            this.ComboBox_jietou.Size = new System.Drawing.Size(60, 25);
            this.ComboBox_jietou.ToolTipText = "接头类型";
            this.ComboBox_jietou.SelectedIndexChanged += new System.EventHandler(this.ComboBox_jietou_SelectedIndexChanged);
            // 
            // Button_undo
            // 
            this.Button_undo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Button_undo.Enabled = false;
            this.Button_undo.Image = ((System.Drawing.Image)(resources.GetObject("Button_undo.Image")));
            this.Button_undo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Button_undo.Name = "Button_undo";
            this.Button_undo.Size = new System.Drawing.Size(23, 22);
            this.Button_undo.Text = "撤销";
            this.Button_undo.Click += new System.EventHandler(this.Button_undo_Click);
            // 
            // Button_redo
            // 
            this.Button_redo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Button_redo.Enabled = false;
            this.Button_redo.Image = ((System.Drawing.Image)(resources.GetObject("Button_redo.Image")));
            this.Button_redo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Button_redo.Name = "Button_redo";
            this.Button_redo.Size = new System.Drawing.Size(23, 22);
            this.Button_redo.Text = "重做";
            this.Button_redo.Click += new System.EventHandler(this.Button_redo_Click);
            // 
            // Button_explode
            // 
            this.Button_explode.Image = ((System.Drawing.Image)(resources.GetObject("Button_explode.Image")));
            this.Button_explode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Button_explode.Name = "Button_explode";
            this.Button_explode.Size = new System.Drawing.Size(52, 22);
            this.Button_explode.Text = "分解";
            this.Button_explode.Click += new System.EventHandler(this.Button_explode_Click);
            // 
            // Button_copy
            // 
            this.Button_copy.Image = ((System.Drawing.Image)(resources.GetObject("Button_copy.Image")));
            this.Button_copy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Button_copy.Name = "Button_copy";
            this.Button_copy.Size = new System.Drawing.Size(52, 22);
            this.Button_copy.Text = "复制";
            this.Button_copy.Click += new System.EventHandler(this.Button_copy_Click);
            // 
            // Button_format
            // 
            this.Button_format.Image = ((System.Drawing.Image)(resources.GetObject("Button_format.Image")));
            this.Button_format.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Button_format.Name = "Button_format";
            this.Button_format.Size = new System.Drawing.Size(64, 22);
            this.Button_format.Text = "格式";
            this.Button_format.Click += new System.EventHandler(this.Button_format_Click);
            // 
            // Button_break
            // 
            this.Button_break.Image = ((System.Drawing.Image)(resources.GetObject("Button_break.Image")));
            this.Button_break.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Button_break.Name = "Button_break";
            this.Button_break.Size = new System.Drawing.Size(52, 22);
            this.Button_break.Text = "打断";
            this.Button_break.Click += new System.EventHandler(this.Button_break_Click);
            // 
            // Button_connect
            // 
            this.Button_connect.Image = ((System.Drawing.Image)(resources.GetObject("Button_connect.Image")));
            this.Button_connect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Button_connect.Name = "Button_connect";
            this.Button_connect.Size = new System.Drawing.Size(52, 22);
            this.Button_connect.Text = "连接";
            this.Button_connect.Click += new System.EventHandler(this.Button_connect_Click);
            // 
            // Button_order
            // 
            this.Button_order.Image = ((System.Drawing.Image)(resources.GetObject("Button_order.Image")));
            this.Button_order.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Button_order.Name = "Button_order";
            this.Button_order.Size = new System.Drawing.Size(52, 22);
            this.Button_order.Text = "排序";
            this.Button_order.Click += new System.EventHandler(this.Button_order_Click);
            // 
            // Button_extend
            // 
            this.Button_extend.Image = ((System.Drawing.Image)(resources.GetObject("Button_extend.Image")));
            this.Button_extend.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Button_extend.Name = "Button_extend";
            this.Button_extend.Size = new System.Drawing.Size(52, 22);
            this.Button_extend.Text = "延伸";
            this.Button_extend.Click += new System.EventHandler(this.Button_extend_Click);
            // 
            // Button_delete
            // 
            this.Button_delete.Image = ((System.Drawing.Image)(resources.GetObject("Button_delete.Image")));
            this.Button_delete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Button_delete.Name = "Button_delete";
            this.Button_delete.Size = new System.Drawing.Size(52, 22);
            this.Button_delete.Text = "删除";
            this.Button_delete.Click += new System.EventHandler(this.Button_delete_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton_diaojin
            // 
            this.toolStripButton_diaojin.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_diaojin.Image")));
            this.toolStripButton_diaojin.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_diaojin.Name = "toolStripButton_diaojin";
            this.toolStripButton_diaojin.Size = new System.Drawing.Size(52, 22);
            this.toolStripButton_diaojin.Text = "调筋";
            this.toolStripButton_diaojin.ToolTipText = "大样调筋";
            this.toolStripButton_diaojin.Click += new System.EventHandler(this.toolStripButton_diaojin_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(52, 22);
            this.toolStripButton2.Text = "标准";
            this.toolStripButton2.ToolTipText = "标准调筋";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // Button_arc
            // 
            this.Button_arc.Image = ((System.Drawing.Image)(resources.GetObject("Button_arc.Image")));
            this.Button_arc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Button_arc.Name = "Button_arc";
            this.Button_arc.Size = new System.Drawing.Size(40, 22);
            this.Button_arc.Text = "弧";
            this.Button_arc.ToolTipText = "识取圆弧";
            this.Button_arc.Click += new System.EventHandler(this.Button_arc_Click);
            // 
            // Button_fenduan
            // 
            this.Button_fenduan.Image = ((System.Drawing.Image)(resources.GetObject("Button_fenduan.Image")));
            this.Button_fenduan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Button_fenduan.Name = "Button_fenduan";
            this.Button_fenduan.Size = new System.Drawing.Size(52, 22);
            this.Button_fenduan.Text = "分段";
            this.Button_fenduan.ToolTipText = "分隔线";
            this.Button_fenduan.Click += new System.EventHandler(this.Button_fenduan_Click);
            // 
            // button_czline
            // 
            this.button_czline.Image = ((System.Drawing.Image)(resources.GetObject("button_czline.Image")));
            this.button_czline.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.button_czline.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.button_czline.Name = "button_czline";
            this.button_czline.Size = new System.Drawing.Size(52, 22);
            this.button_czline.Text = "参照";
            this.button_czline.ToolTipText = "参照线";
            this.button_czline.Click += new System.EventHandler(this.button_czline_Click);
            // 
            // button_biaochi
            // 
            this.button_biaochi.Image = ((System.Drawing.Image)(resources.GetObject("button_biaochi.Image")));
            this.button_biaochi.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.button_biaochi.Name = "button_biaochi";
            this.button_biaochi.Size = new System.Drawing.Size(52, 22);
            this.button_biaochi.Text = "标尺";
            this.button_biaochi.Click += new System.EventHandler(this.button_biaochi_Click);
            // 
            // Button_resetMG
            // 
            this.Button_resetMG.Image = ((System.Drawing.Image)(resources.GetObject("Button_resetMG.Image")));
            this.Button_resetMG.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Button_resetMG.Name = "Button_resetMG";
            this.Button_resetMG.Size = new System.Drawing.Size(52, 22);
            this.Button_resetMG.Text = "重置";
            this.Button_resetMG.ToolTipText = "重置面筋";
            this.Button_resetMG.Click += new System.EventHandler(this.Button_resetMG_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton_toCAD
            // 
            this.toolStripButton_toCAD.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_toCAD.Image")));
            this.toolStripButton_toCAD.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_toCAD.Name = "toolStripButton_toCAD";
            this.toolStripButton_toCAD.Size = new System.Drawing.Size(53, 22);
            this.toolStripButton_toCAD.Text = "到CAD";
            this.toolStripButton_toCAD.ToolTipText = "输出到CAD";
            this.toolStripButton_toCAD.Click += new System.EventHandler(this.toolStripButton_toCAD_Click);
            // 
            // Button_print
            // 
            this.Button_print.Image = ((System.Drawing.Image)(resources.GetObject("Button_print.Image")));
            this.Button_print.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Button_print.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.Button_print.Name = "Button_print";
            this.Button_print.Size = new System.Drawing.Size(52, 22);
            this.Button_print.Text = "打印";
            this.Button_print.Click += new System.EventHandler(this.Button_print_Click);
            // 
            // button_back
            // 
            this.button_back.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_back.Enabled = false;
            this.button_back.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_back.Location = new System.Drawing.Point(1192, 1);
            this.button_back.Name = "button_back";
            this.button_back.Size = new System.Drawing.Size(35, 24);
            this.button_back.TabIndex = 4;
            this.button_back.Text = "<";
            this.button_back.UseVisualStyleBackColor = true;
            this.button_back.Click += new System.EventHandler(this.button_back_Click);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.toolStrip2.AutoSize = false;
            this.toolStrip2.BackColor = System.Drawing.SystemColors.Control;
            this.toolStrip2.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.button_liangtu,
            this.button_open,
            this.button_shiqu_jzbz,
            this.button_shiqu_cd,
            this.button_shiqu_zzyw,
            this.button_shiqu_xbyw,
            this.button_shiqu_szyw,
            this.button_shiqu_djwz,
            this.button_shiqu_djbz,
            this.button_shiqu_movey,
            this.button_shiqu_zhou,
            this.toolStripSeparator2,
            this.Tool_ViewCeShi,
            this.Tool_ViewFuShi,
            this.Tool_View3D,
            this.toolStripSeparator1,
            this.Button_setting,
            this.Button_recal,
            this.Button1_compute,
            this.Label1,
            this.TextBox_num,
            this.Button_toTable});
            this.toolStrip2.Location = new System.Drawing.Point(2, 27);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(1271, 48);
            this.toolStrip2.TabIndex = 1;
            // 
            // button_liangtu
            // 
            this.button_liangtu.Image = ((System.Drawing.Image)(resources.GetObject("button_liangtu.Image")));
            this.button_liangtu.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.button_liangtu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.button_liangtu.Name = "button_liangtu";
            this.button_liangtu.Size = new System.Drawing.Size(60, 45);
            this.button_liangtu.Text = "梁图";
            this.button_liangtu.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.button_liangtu.Click += new System.EventHandler(this.button_liangtu_Click);
            // 
            // button_open
            // 
            this.button_open.Image = ((System.Drawing.Image)(resources.GetObject("button_open.Image")));
            this.button_open.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.button_open.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.button_open.Name = "button_open";
            this.button_open.Size = new System.Drawing.Size(60, 45);
            this.button_open.Text = "打开";
            this.button_open.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.button_open.Click += new System.EventHandler(this.button_open_Click);
            // 
            // button_shiqu_jzbz
            // 
            this.button_shiqu_jzbz.Image = ((System.Drawing.Image)(resources.GetObject("button_shiqu_jzbz.Image")));
            this.button_shiqu_jzbz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.button_shiqu_jzbz.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.button_shiqu_jzbz.Name = "button_shiqu_jzbz";
            this.button_shiqu_jzbz.Size = new System.Drawing.Size(60, 45);
            this.button_shiqu_jzbz.Text = "集中标注";
            this.button_shiqu_jzbz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.button_shiqu_jzbz.Click += new System.EventHandler(this.button_shiqu_jzbz_Click);
            // 
            // button_shiqu_cd
            // 
            this.button_shiqu_cd.Image = ((System.Drawing.Image)(resources.GetObject("button_shiqu_cd.Image")));
            this.button_shiqu_cd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.button_shiqu_cd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.button_shiqu_cd.Name = "button_shiqu_cd";
            this.button_shiqu_cd.Size = new System.Drawing.Size(60, 45);
            this.button_shiqu_cd.Text = "尺寸";
            this.button_shiqu_cd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.button_shiqu_cd.Click += new System.EventHandler(this.button_shiqu_cd_Click);
            // 
            // button_shiqu_zzyw
            // 
            this.button_shiqu_zzyw.Image = ((System.Drawing.Image)(resources.GetObject("button_shiqu_zzyw.Image")));
            this.button_shiqu_zzyw.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.button_shiqu_zzyw.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.button_shiqu_zzyw.Name = "button_shiqu_zzyw";
            this.button_shiqu_zzyw.Size = new System.Drawing.Size(60, 45);
            this.button_shiqu_zzyw.Text = "左侧腰";
            this.button_shiqu_zzyw.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.button_shiqu_zzyw.Click += new System.EventHandler(this.button_shiqu_zzyw_Click);
            // 
            // button_shiqu_xbyw
            // 
            this.button_shiqu_xbyw.Image = ((System.Drawing.Image)(resources.GetObject("button_shiqu_xbyw.Image")));
            this.button_shiqu_xbyw.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.button_shiqu_xbyw.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.button_shiqu_xbyw.Name = "button_shiqu_xbyw";
            this.button_shiqu_xbyw.Size = new System.Drawing.Size(60, 45);
            this.button_shiqu_xbyw.Text = "下部腰";
            this.button_shiqu_xbyw.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.button_shiqu_xbyw.Click += new System.EventHandler(this.button_shiqu_xbyw_Click);
            // 
            // button_shiqu_szyw
            // 
            this.button_shiqu_szyw.Image = ((System.Drawing.Image)(resources.GetObject("button_shiqu_szyw.Image")));
            this.button_shiqu_szyw.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.button_shiqu_szyw.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.button_shiqu_szyw.Name = "button_shiqu_szyw";
            this.button_shiqu_szyw.Size = new System.Drawing.Size(60, 45);
            this.button_shiqu_szyw.Text = "上部腰";
            this.button_shiqu_szyw.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.button_shiqu_szyw.Click += new System.EventHandler(this.button_shiqu_szyw_Click);
            // 
            // button_shiqu_djwz
            // 
            this.button_shiqu_djwz.Image = ((System.Drawing.Image)(resources.GetObject("button_shiqu_djwz.Image")));
            this.button_shiqu_djwz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.button_shiqu_djwz.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.button_shiqu_djwz.Name = "button_shiqu_djwz";
            this.button_shiqu_djwz.Size = new System.Drawing.Size(60, 45);
            this.button_shiqu_djwz.Text = "吊筋";
            this.button_shiqu_djwz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.button_shiqu_djwz.Click += new System.EventHandler(this.button_shiqu_djwz_Click);
            // 
            // button_shiqu_djbz
            // 
            this.button_shiqu_djbz.Image = ((System.Drawing.Image)(resources.GetObject("button_shiqu_djbz.Image")));
            this.button_shiqu_djbz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.button_shiqu_djbz.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.button_shiqu_djbz.Name = "button_shiqu_djbz";
            this.button_shiqu_djbz.Size = new System.Drawing.Size(60, 45);
            this.button_shiqu_djbz.Text = "底筋";
            this.button_shiqu_djbz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.button_shiqu_djbz.Click += new System.EventHandler(this.button_shiqu_djbz_Click);
            // 
            // button_shiqu_movey
            // 
            this.button_shiqu_movey.Image = ((System.Drawing.Image)(resources.GetObject("button_shiqu_movey.Image")));
            this.button_shiqu_movey.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.button_shiqu_movey.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.button_shiqu_movey.Name = "button_shiqu_movey";
            this.button_shiqu_movey.Size = new System.Drawing.Size(60, 45);
            this.button_shiqu_movey.Text = "对齐";
            this.button_shiqu_movey.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.button_shiqu_movey.Click += new System.EventHandler(this.button_shiqu_movey_Click);
            // 
            // button_shiqu_zhou
            // 
            this.button_shiqu_zhou.Image = ((System.Drawing.Image)(resources.GetObject("button_shiqu_zhou.Image")));
            this.button_shiqu_zhou.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.button_shiqu_zhou.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.button_shiqu_zhou.Name = "button_shiqu_zhou";
            this.button_shiqu_zhou.Size = new System.Drawing.Size(60, 45);
            this.button_shiqu_zhou.Text = "轴号";
            this.button_shiqu_zhou.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.button_shiqu_zhou.Click += new System.EventHandler(this.button_shiqu_zhou_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 48);
            // 
            // Tool_ViewCeShi
            // 
            this.Tool_ViewCeShi.Image = ((System.Drawing.Image)(resources.GetObject("Tool_ViewCeShi.Image")));
            this.Tool_ViewCeShi.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Tool_ViewCeShi.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tool_ViewCeShi.Name = "Tool_ViewCeShi";
            this.Tool_ViewCeShi.Size = new System.Drawing.Size(48, 45);
            this.Tool_ViewCeShi.Text = "侧视";
            this.Tool_ViewCeShi.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Tool_ViewCeShi.Click += new System.EventHandler(this.Tool_ViewCeShi_Click);
            // 
            // Tool_ViewFuShi
            // 
            this.Tool_ViewFuShi.Image = ((System.Drawing.Image)(resources.GetObject("Tool_ViewFuShi.Image")));
            this.Tool_ViewFuShi.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Tool_ViewFuShi.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tool_ViewFuShi.Name = "Tool_ViewFuShi";
            this.Tool_ViewFuShi.Size = new System.Drawing.Size(48, 45);
            this.Tool_ViewFuShi.Text = "俯视";
            this.Tool_ViewFuShi.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Tool_ViewFuShi.Click += new System.EventHandler(this.Tool_ViewFuShi_Click);
            // 
            // Tool_View3D
            // 
            this.Tool_View3D.Image = ((System.Drawing.Image)(resources.GetObject("Tool_View3D.Image")));
            this.Tool_View3D.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Tool_View3D.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tool_View3D.Name = "Tool_View3D";
            this.Tool_View3D.Size = new System.Drawing.Size(52, 45);
            this.Tool_View3D.Text = "三维";
            this.Tool_View3D.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Tool_View3D.Click += new System.EventHandler(this.Tool_View3D_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 48);
            // 
            // Button_setting
            // 
            this.Button_setting.Image = ((System.Drawing.Image)(resources.GetObject("Button_setting.Image")));
            this.Button_setting.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Button_setting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Button_setting.Name = "Button_setting";
            this.Button_setting.Size = new System.Drawing.Size(40, 45);
            this.Button_setting.Text = "设置";
            this.Button_setting.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Button_setting.Click += new System.EventHandler(this.Button_SZ_Click);
            // 
            // Button_recal
            // 
            this.Button_recal.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.面筋ToolStripMenuItem,
            this.腰筋ToolStripMenuItem,
            this.底备筋ToolStripMenuItem,
            this.箍筋ToolStripMenuItem});
            this.Button_recal.Image = ((System.Drawing.Image)(resources.GetObject("Button_recal.Image")));
            this.Button_recal.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Button_recal.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Button_recal.Name = "Button_recal";
            this.Button_recal.Size = new System.Drawing.Size(49, 45);
            this.Button_recal.Text = "重算";
            this.Button_recal.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // 面筋ToolStripMenuItem
            // 
            this.面筋ToolStripMenuItem.Name = "面筋ToolStripMenuItem";
            this.面筋ToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.面筋ToolStripMenuItem.Tag = "1";
            this.面筋ToolStripMenuItem.Text = "面筋";
            this.面筋ToolStripMenuItem.Click += new System.EventHandler(this.面筋ToolStripMenuItem_Click);
            // 
            // 腰筋ToolStripMenuItem
            // 
            this.腰筋ToolStripMenuItem.Name = "腰筋ToolStripMenuItem";
            this.腰筋ToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.腰筋ToolStripMenuItem.Tag = "2";
            this.腰筋ToolStripMenuItem.Text = "腰筋";
            this.腰筋ToolStripMenuItem.Click += new System.EventHandler(this.腰筋ToolStripMenuItem_Click);
            // 
            // 底备筋ToolStripMenuItem
            // 
            this.底备筋ToolStripMenuItem.Name = "底备筋ToolStripMenuItem";
            this.底备筋ToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.底备筋ToolStripMenuItem.Tag = "3";
            this.底备筋ToolStripMenuItem.Text = "底备筋";
            this.底备筋ToolStripMenuItem.Click += new System.EventHandler(this.底备筋ToolStripMenuItem_Click);
            // 
            // 箍筋ToolStripMenuItem
            // 
            this.箍筋ToolStripMenuItem.Name = "箍筋ToolStripMenuItem";
            this.箍筋ToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.箍筋ToolStripMenuItem.Tag = "4";
            this.箍筋ToolStripMenuItem.Text = "箍筋";
            this.箍筋ToolStripMenuItem.Click += new System.EventHandler(this.箍筋ToolStripMenuItem_Click);
            // 
            // Button1_compute
            // 
            this.Button1_compute.Image = ((System.Drawing.Image)(resources.GetObject("Button1_compute.Image")));
            this.Button1_compute.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Button1_compute.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Button1_compute.Name = "Button1_compute";
            this.Button1_compute.Size = new System.Drawing.Size(60, 45);
            this.Button1_compute.Text = "计算";
            this.Button1_compute.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Button1_compute.Click += new System.EventHandler(this.Button1_compute_Click);
            // 
            // Label1
            // 
            this.Label1.Enabled = false;
            this.Label1.Margin = new System.Windows.Forms.Padding(1, 1, 0, 2);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(32, 45);
            this.Label1.Text = "件数";
            // 
            // TextBox_num
            // 
            this.TextBox_num.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TextBox_num.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.TextBox_num.MaxLength = 2;
            this.TextBox_num.Name = "TextBox_num";
            this.TextBox_num.Size = new System.Drawing.Size(27, 48);
            this.TextBox_num.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox_num.Validating += new System.ComponentModel.CancelEventHandler(this.TextBox_num_Validating);
            // 
            // Button_toTable
            // 
            this.Button_toTable.Image = ((System.Drawing.Image)(resources.GetObject("Button_toTable.Image")));
            this.Button_toTable.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Button_toTable.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Button_toTable.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.Button_toTable.Name = "Button_toTable";
            this.Button_toTable.Size = new System.Drawing.Size(60, 45);
            this.Button_toTable.Text = "统计";
            this.Button_toTable.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Button_toTable.Click += new System.EventHandler(this.Button_toTable_Click);
            // 
            // toolStrip4
            // 
            this.toolStrip4.AutoSize = false;
            this.toolStrip4.BackColor = System.Drawing.SystemColors.Control;
            this.toolStrip4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.button_isZhengjiao,
            this.button_isHalfScreen,
            this.button_drawline4,
            this.button_isJietouFenqu,
            this.button_isYaoJinTongChang,
            this.button_isDijintongchang,
            this.btn_buchang_100,
            this.button_nopai,
            this.labshow,
            this.btnshow,
            this.btnshangbujin,
            this.btnyaojin,
            this.btnxiabujin,
            this.btngujin,
            this.btnyuanwei,
            this.labhighshow,
            this.btnhighshangbujin,
            this.btnhighyaojin,
            this.btnhighxiabujin,
            this.btnhighgujin});
            this.toolStrip4.Location = new System.Drawing.Point(0, 23);
            this.toolStrip4.Name = "toolStrip4";
            this.toolStrip4.Size = new System.Drawing.Size(1275, 24);
            this.toolStrip4.Stretch = true;
            this.toolStrip4.TabIndex = 0;
            // 
            // button_isZhengjiao
            // 
            this.button_isZhengjiao.AutoToolTip = false;
            this.button_isZhengjiao.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_isZhengjiao.Image = ((System.Drawing.Image)(resources.GetObject("button_isZhengjiao.Image")));
            this.button_isZhengjiao.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.button_isZhengjiao.Name = "button_isZhengjiao";
            this.button_isZhengjiao.Size = new System.Drawing.Size(64, 21);
            this.button_isZhengjiao.Text = "正交";
            this.button_isZhengjiao.Click += new System.EventHandler(this.button_isZhengjiao_Click);
            // 
            // button_isHalfScreen
            // 
            this.button_isHalfScreen.AutoToolTip = false;
            this.button_isHalfScreen.Image = ((System.Drawing.Image)(resources.GetObject("button_isHalfScreen.Image")));
            this.button_isHalfScreen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.button_isHalfScreen.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.button_isHalfScreen.Name = "button_isHalfScreen";
            this.button_isHalfScreen.Size = new System.Drawing.Size(64, 21);
            this.button_isHalfScreen.Text = "跨文字";
            this.button_isHalfScreen.Click += new System.EventHandler(this.button_isHalfScreen_Click);
            // 
            // button_drawline4
            // 
            this.button_drawline4.AutoToolTip = false;
            this.button_drawline4.Image = ((System.Drawing.Image)(resources.GetObject("button_drawline4.Image")));
            this.button_drawline4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.button_drawline4.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.button_drawline4.Name = "button_drawline4";
            this.button_drawline4.Size = new System.Drawing.Size(59, 21);
            this.button_drawline4.Text = "四线";
            this.button_drawline4.Click += new System.EventHandler(this.button_drawline4_Click);
            // 
            // button_isJietouFenqu
            // 
            this.button_isJietouFenqu.AutoToolTip = false;
            this.button_isJietouFenqu.Image = ((System.Drawing.Image)(resources.GetObject("button_isJietouFenqu.Image")));
            this.button_isJietouFenqu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.button_isJietouFenqu.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.button_isJietouFenqu.Name = "button_isJietouFenqu";
            this.button_isJietouFenqu.Size = new System.Drawing.Size(76, 21);
            this.button_isJietouFenqu.Text = "接头分区";
            this.button_isJietouFenqu.Click += new System.EventHandler(this.button_isJietouFenqu_Click);
            // 
            // button_isYaoJinTongChang
            // 
            this.button_isYaoJinTongChang.AutoToolTip = false;
            this.button_isYaoJinTongChang.Image = ((System.Drawing.Image)(resources.GetObject("button_isYaoJinTongChang.Image")));
            this.button_isYaoJinTongChang.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.button_isYaoJinTongChang.Name = "button_isYaoJinTongChang";
            this.button_isYaoJinTongChang.Size = new System.Drawing.Size(76, 21);
            this.button_isYaoJinTongChang.Text = "腰筋通长";
            this.button_isYaoJinTongChang.Click += new System.EventHandler(this.button_isYaoJinTongChang_Click);
            // 
            // button_isDijintongchang
            // 
            this.button_isDijintongchang.AutoToolTip = false;
            this.button_isDijintongchang.Image = ((System.Drawing.Image)(resources.GetObject("button_isDijintongchang.Image")));
            this.button_isDijintongchang.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.button_isDijintongchang.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.button_isDijintongchang.Name = "button_isDijintongchang";
            this.button_isDijintongchang.Size = new System.Drawing.Size(76, 21);
            this.button_isDijintongchang.Text = "底筋通长";
            this.button_isDijintongchang.Click += new System.EventHandler(this.button_isDijintongchang_Click);
            // 
            // btn_buchang_100
            // 
            this.btn_buchang_100.AutoToolTip = false;
            this.btn_buchang_100.Image = ((System.Drawing.Image)(resources.GetObject("btn_buchang_100.Image")));
            this.btn_buchang_100.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_buchang_100.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.btn_buchang_100.Name = "btn_buchang_100";
            this.btn_buchang_100.Size = new System.Drawing.Size(97, 21);
            this.btn_buchang_100.Text = "步长100";
            this.btn_buchang_100.Click += new System.EventHandler(this.btn_buchang_100_Click);
            // 
            // button_nopai
            // 
            this.button_nopai.AutoToolTip = false;
            this.button_nopai.Image = ((System.Drawing.Image)(resources.GetObject("button_nopai.Image")));
            this.button_nopai.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.button_nopai.Name = "button_nopai";
            this.button_nopai.Size = new System.Drawing.Size(124, 21);
            this.button_nopai.Text = "不排筋";
            this.button_nopai.Click += new System.EventHandler(this.button_nopai_Click);
            // 
            // labshow
            // 
            this.labshow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.labshow.Name = "labshow";
            this.labshow.Size = new System.Drawing.Size(35, 21);
            this.labshow.Text = "显示";
            this.labshow.Visible = false;
            // 
            // btnshow
            // 
            this.btnshow.AutoToolTip = false;
            this.btnshow.Image = ((System.Drawing.Image)(resources.GetObject("btnshow.Image")));
            this.btnshow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnshow.Name = "btnshow";
            this.btnshow.Size = new System.Drawing.Size(76, 21);
            this.btnshow.Text = "通长显示";
            this.btnshow.Visible = false;
            this.btnshow.Click += new System.EventHandler(this.btnshow_Click);
            // 
            // btnshangbujin
            // 
            this.btnshangbujin.AutoToolTip = false;
            this.btnshangbujin.Image = ((System.Drawing.Image)(resources.GetObject("btnshangbujin.Image")));
            this.btnshangbujin.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnshangbujin.Name = "btnshangbujin";
            this.btnshangbujin.Size = new System.Drawing.Size(64, 21);
            this.btnshangbujin.Text = "上部筋";
            this.btnshangbujin.Visible = false;
            this.btnshangbujin.Click += new System.EventHandler(this.btnshangbujin_Click);
            // 
            // btnyaojin
            // 
            this.btnyaojin.AutoToolTip = false;
            this.btnyaojin.Image = ((System.Drawing.Image)(resources.GetObject("btnyaojin.Image")));
            this.btnyaojin.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnyaojin.Name = "btnyaojin";
            this.btnyaojin.Size = new System.Drawing.Size(52, 21);
            this.btnyaojin.Text = "腰筋";
            this.btnyaojin.Visible = false;
            this.btnyaojin.Click += new System.EventHandler(this.btnyaojin_Click);
            // 
            // btnxiabujin
            // 
            this.btnxiabujin.AutoToolTip = false;
            this.btnxiabujin.Image = ((System.Drawing.Image)(resources.GetObject("btnxiabujin.Image")));
            this.btnxiabujin.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnxiabujin.Name = "btnxiabujin";
            this.btnxiabujin.Size = new System.Drawing.Size(64, 21);
            this.btnxiabujin.Text = "下部筋";
            this.btnxiabujin.Visible = false;
            this.btnxiabujin.Click += new System.EventHandler(this.btnxiabujin_Click);
            // 
            // btngujin
            // 
            this.btngujin.AutoToolTip = false;
            this.btngujin.Image = ((System.Drawing.Image)(resources.GetObject("btngujin.Image")));
            this.btngujin.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btngujin.Name = "btngujin";
            this.btngujin.Size = new System.Drawing.Size(52, 21);
            this.btngujin.Text = "箍筋";
            this.btngujin.Visible = false;
            this.btngujin.Click += new System.EventHandler(this.btngujin_Click);
            // 
            // btnyuanwei
            // 
            this.btnyuanwei.AutoToolTip = false;
            this.btnyuanwei.Image = ((System.Drawing.Image)(resources.GetObject("btnyuanwei.Image")));
            this.btnyuanwei.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnyuanwei.Name = "btnyuanwei";
            this.btnyuanwei.Size = new System.Drawing.Size(52, 21);
            this.btnyuanwei.Text = "原位";
            this.btnyuanwei.Visible = false;
            this.btnyuanwei.Click += new System.EventHandler(this.btnyuanwei_Click);
            // 
            // labhighshow
            // 
            this.labhighshow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.labhighshow.ForeColor = System.Drawing.Color.DarkRed;
            this.labhighshow.Name = "labhighshow";
            this.labhighshow.Size = new System.Drawing.Size(59, 21);
            this.labhighshow.Text = "高亮显示";
            this.labhighshow.Visible = false;
            // 
            // btnhighshangbujin
            // 
            this.btnhighshangbujin.AutoToolTip = false;
            this.btnhighshangbujin.Image = ((System.Drawing.Image)(resources.GetObject("btnhighshangbujin.Image")));
            this.btnhighshangbujin.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnhighshangbujin.Name = "btnhighshangbujin";
            this.btnhighshangbujin.Size = new System.Drawing.Size(64, 21);
            this.btnhighshangbujin.Text = "上部筋";
            this.btnhighshangbujin.Visible = false;
            this.btnhighshangbujin.Click += new System.EventHandler(this.btnhighshangbujin_Click);
            // 
            // btnhighyaojin
            // 
            this.btnhighyaojin.AutoToolTip = false;
            this.btnhighyaojin.Image = ((System.Drawing.Image)(resources.GetObject("btnhighyaojin.Image")));
            this.btnhighyaojin.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnhighyaojin.Name = "btnhighyaojin";
            this.btnhighyaojin.Size = new System.Drawing.Size(52, 21);
            this.btnhighyaojin.Text = "腰筋";
            this.btnhighyaojin.Visible = false;
            this.btnhighyaojin.Click += new System.EventHandler(this.btnhighyaojin_Click);
            // 
            // btnhighxiabujin
            // 
            this.btnhighxiabujin.AutoToolTip = false;
            this.btnhighxiabujin.Image = ((System.Drawing.Image)(resources.GetObject("btnhighxiabujin.Image")));
            this.btnhighxiabujin.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnhighxiabujin.Name = "btnhighxiabujin";
            this.btnhighxiabujin.Size = new System.Drawing.Size(64, 21);
            this.btnhighxiabujin.Text = "下部筋";
            this.btnhighxiabujin.Visible = false;
            this.btnhighxiabujin.Click += new System.EventHandler(this.btnhighxiabujin_Click);
            // 
            // btnhighgujin
            // 
            this.btnhighgujin.AutoToolTip = false;
            this.btnhighgujin.Image = ((System.Drawing.Image)(resources.GetObject("btnhighgujin.Image")));
            this.btnhighgujin.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnhighgujin.Name = "btnhighgujin";
            this.btnhighgujin.Size = new System.Drawing.Size(52, 21);
            this.btnhighgujin.Text = "箍筋";
            this.btnhighgujin.Visible = false;
            this.btnhighgujin.Click += new System.EventHandler(this.btnhighgujin_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(83, 22);
            this.toolStripMenuItem6.Text = "1";
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(83, 22);
            this.toolStripMenuItem7.Text = "2";
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(83, 22);
            this.toolStripMenuItem8.Text = "3";
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(83, 22);
            this.toolStripMenuItem9.Text = "4";
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(32, 19);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(32, 19);
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Size = new System.Drawing.Size(32, 19);
            // 
            // toolStripMenuItem14
            // 
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            this.toolStripMenuItem14.Size = new System.Drawing.Size(32, 19);
            // 
            // toolStripMenuItem15
            // 
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            this.toolStripMenuItem15.Size = new System.Drawing.Size(32, 19);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(32, 19);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(32, 19);
            // 
            // imglistbtm
            // 
            this.imglistbtm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglistbtm.ImageStream")));
            this.imglistbtm.TransparentColor = System.Drawing.Color.Transparent;
            this.imglistbtm.Images.SetKeyName(0, "checked.png");
            this.imglistbtm.Images.SetKeyName(1, "unchecked.png");
            this.imglistbtm.Images.SetKeyName(2, "high_off.png");
            this.imglistbtm.Images.SetKeyName(3, "high_on.png");
            // 
            // file_opendia
            // 
            this.file_opendia.FileName = "openFileDialog1";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(-2, 76);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel1.Controls.Add(this.LiangDraw);
            this.splitContainer1.Panel1MinSize = 200;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel2.Controls.Add(this.textBox_command2);
            this.splitContainer1.Panel2.Controls.Add(this.textBox_command1);
            this.splitContainer1.Panel2.Controls.Add(this.label2);
            this.splitContainer1.Panel2.Controls.Add(this.label_openName);
            this.splitContainer1.Panel2.Controls.Add(this.button_next);
            this.splitContainer1.Panel2.Controls.Add(this.button_back);
            this.splitContainer1.Panel2.Controls.Add(this.label_openliang);
            this.splitContainer1.Panel2.Controls.Add(this.toolStrip4);
            this.splitContainer1.Panel2MinSize = 47;
            this.splitContainer1.Size = new System.Drawing.Size(1275, 632);
            this.splitContainer1.SplitterDistance = 582;
            this.splitContainer1.SplitterWidth = 3;
            this.splitContainer1.TabIndex = 6;
            // 
            // LiangDraw
            // 
            ((System.Windows.Forms.Control)(this.LiangDraw)).BackColor = System.Drawing.Color.Black;
            ((System.Windows.Forms.Control)(this.LiangDraw)).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)(this.LiangDraw)).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)(this.LiangDraw)).Margin = new System.Windows.Forms.Padding(4);
            this.LiangDraw.MousePoint2 = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)(this.LiangDraw)).Name = "LiangDraw";
            this.LiangDraw.Ortho3D_Angle_X = 0D;
            this.LiangDraw.Ortho3D_Angle_Y = 0D;
            this.LiangDraw.Ortho3D_Angle_Z = 0D;
            this.LiangDraw.Record_Allow = false;
            this.LiangDraw.ShowType = false;
            ((System.Windows.Forms.Control)(this.LiangDraw)).Size = new System.Drawing.Size(1275, 582);
            ((System.Windows.Forms.Control)(this.LiangDraw)).TabIndex = 1;
            ((System.Windows.Forms.Control)(this.LiangDraw)).KeyDown += new System.Windows.Forms.KeyEventHandler(this.LiangDraw_KeyDown);
            ((System.Windows.Forms.Control)(this.LiangDraw)).KeyUp += new System.Windows.Forms.KeyEventHandler(this.LiangDraw_KeyUp);
            ((System.Windows.Forms.Control)(this.LiangDraw)).MouseClick += new System.Windows.Forms.MouseEventHandler(this.LiangDraw_MouseClick);
            ((System.Windows.Forms.Control)(this.LiangDraw)).MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.LiangDraw_MouseDoubleClick);
            // 
            // textBox_command2
            // 
            this.textBox_command2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_command2.Font = new System.Drawing.Font("宋体", 12F);
            this.textBox_command2.Location = new System.Drawing.Point(41, -6);
            this.textBox_command2.Multiline = true;
            this.textBox_command2.Name = "textBox_command2";
            this.textBox_command2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_command2.Size = new System.Drawing.Size(1090, 6);
            this.textBox_command2.TabIndex = 8;
            // 
            // textBox_command1
            // 
            this.textBox_command1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_command1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox_command1.Location = new System.Drawing.Point(41, 1);
            this.textBox_command1.Multiline = true;
            this.textBox_command1.Name = "textBox_command1";
            this.textBox_command1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_command1.Size = new System.Drawing.Size(1090, 23);
            this.textBox_command1.TabIndex = 9;
            this.textBox_command1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_command1_KeyUp);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label2.Location = new System.Drawing.Point(6, -20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 39);
            this.label2.TabIndex = 7;
            this.label2.Text = "命令:";
            // 
            // label_openName
            // 
            this.label_openName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_openName.AutoSize = true;
            this.label_openName.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_openName.ForeColor = System.Drawing.Color.SteelBlue;
            this.label_openName.Location = new System.Drawing.Point(1142, 26);
            this.label_openName.Name = "label_openName";
            this.label_openName.Size = new System.Drawing.Size(24, 16);
            this.label_openName.TabIndex = 6;
            this.label_openName.Text = "--";
            // 
            // label_openliang
            // 
            this.label_openliang.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_openliang.AutoSize = true;
            this.label_openliang.Enabled = false;
            this.label_openliang.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_openliang.Location = new System.Drawing.Point(1140, 5);
            this.label_openliang.Name = "label_openliang";
            this.label_openliang.Size = new System.Drawing.Size(35, 16);
            this.label_openliang.TabIndex = 3;
            this.label_openliang.Text = "0/0";
            // 
            // EndMenu
            // 
            this.EndMenu.EType = 0;
            this.EndMenu.LiangData = null;
            this.EndMenu.Name = "EndMenu";
            this.EndMenu.Size = new System.Drawing.Size(61, 4);
            this.EndMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.EndMenu_ItemClicked);
            // 
            // FormLiang
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(1273, 708);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(400, 300);
            this.Name = "FormLiang";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "梁筋计算";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormLiang_FormClosed);
            this.Load += new System.EventHandler(this.FormLiang_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormLiang_KeyUp);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.toolStrip4.ResumeLayout(false);
            this.toolStrip4.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStrip toolStrip2;
        internal System.Windows.Forms.ToolStripButton button_shiqu_jzbz;
        internal System.Windows.Forms.ToolStripButton button_shiqu_cd;
        internal System.Windows.Forms.ToolStripButton button_shiqu_zzyw;
        internal System.Windows.Forms.ToolStripButton button_shiqu_xbyw;
        internal System.Windows.Forms.ToolStripButton button_shiqu_szyw;
        internal System.Windows.Forms.ToolStripButton button_shiqu_djwz;
        internal System.Windows.Forms.ToolStripButton button_shiqu_djbz;
        internal System.Windows.Forms.ToolStripButton Button_setting;
        internal System.Windows.Forms.ToolStripButton button_shiqu_zhou;
        internal System.Windows.Forms.ToolStripButton Button_undo;
        internal System.Windows.Forms.ToolStripButton Button_redo;
        internal System.Windows.Forms.ToolStripButton Button_copy;
        internal System.Windows.Forms.ToolStripButton Button_format;
        internal System.Windows.Forms.ToolStripButton Button_break;
        internal System.Windows.Forms.ToolStripButton Button_connect;
        internal System.Windows.Forms.ToolStripButton Button_extend;
        internal System.Windows.Forms.ToolStripButton Button_order;
        internal System.Windows.Forms.ToolStripButton Button_delete;
        internal System.Windows.Forms.ToolStripButton Button_arc;
        internal System.Windows.Forms.ToolStripButton Button_print;
        internal System.Windows.Forms.ToolStripButton button_liangtu;
        internal System.Windows.Forms.ToolStripDropDownButton Button_recal;
        internal System.Windows.Forms.ToolStripMenuItem 面筋ToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem 腰筋ToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem 底备筋ToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem 箍筋ToolStripMenuItem;
        private System.Windows.Forms.ToolStripComboBox ComboBox_type;
        private System.Windows.Forms.ToolStripLabel Label_type;
        private System.Windows.Forms.ToolStripLabel Label_sz;
        private System.Windows.Forms.ToolStripButton Button_addJT;
        private System.Windows.Forms.ToolStripComboBox ComboBox_jietou;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        internal System.Windows.Forms.ToolStripButton Button_fenduan;
        internal System.Windows.Forms.ToolStripButton Button_resetMG;
        private System.Windows.Forms.ToolStripComboBox ComboBox_sz;
        internal System.Windows.Forms.ToolStripButton Button1_compute;
        internal System.Windows.Forms.ToolStripButton Button_toTable;
        internal System.Windows.Forms.ToolStripLabel Label1;
        internal System.Windows.Forms.ToolStripTextBox TextBox_num;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        internal System.Windows.Forms.ToolStripButton button_open;
        private Cherry.Drawing LiangDraw;
        private System.Windows.Forms.ToolStripButton Tool_View3D;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem13;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem14;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem15;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ImageList imglistbtm;
        private System.Windows.Forms.ToolStripButton Tool_ViewFuShi;
        private System.Windows.Forms.ToolStripButton Tool_ViewCeShi;
        internal System.Windows.Forms.ToolStripButton button_shiqu_movey;
        private System.Windows.Forms.ToolStripButton toolStripButton_toCAD;
        private System.Windows.Forms.ToolStrip toolStrip4;
        private System.Windows.Forms.ToolStripButton button_isHalfScreen;
        private System.Windows.Forms.ToolStripButton button_drawline4;
        private System.Windows.Forms.ToolStripButton button_isDijintongchang;
        private System.Windows.Forms.ToolStripButton button_isJietouFenqu;
        private System.Windows.Forms.ToolStripButton button_isZhengjiao;
        private System.Windows.Forms.ToolStripButton btnhighxiabujin;
        private System.Windows.Forms.ToolStripButton btnhighshangbujin;
        private System.Windows.Forms.ToolStripLabel labhighshow;
        private System.Windows.Forms.ToolStripButton btnhighyaojin;
        private System.Windows.Forms.ToolStripButton btnhighgujin;
        private System.Windows.Forms.ToolStripLabel labshow;
        private System.Windows.Forms.ToolStripButton btnshangbujin;
        private System.Windows.Forms.ToolStripButton btnxiabujin;
        private System.Windows.Forms.ToolStripButton btnyaojin;
        private System.Windows.Forms.ToolStripButton btngujin;
        private System.Windows.Forms.ToolStripButton button_czline;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.OpenFileDialog file_opendia;
        private System.Windows.Forms.Button button_next;
        private System.Windows.Forms.Button button_back;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStripButton toolStripButton_diaojin;
        internal System.Windows.Forms.ToolStripButton Button_explode;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton button_biaochi;
        private System.Windows.Forms.ToolStripButton btnshow;
        private System.Windows.Forms.ToolStripButton btn_buchang_100;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton button_isYaoJinTongChang;
        private System.Windows.Forms.ToolStripButton button_nopai;
        private GngMenuStrip EndMenu;
        private System.Windows.Forms.Label label_openName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label_openliang;
        private System.Windows.Forms.TextBox textBox_command2;
        private System.Windows.Forms.TextBox textBox_command1;
        private System.Windows.Forms.ToolStripButton btnyuanwei;
    }
}
