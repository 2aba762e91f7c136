using System;
using System.Drawing;
using System.Windows.Forms;

namespace UI
{
	public partial class MainForm : Form
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.设置SToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.系统设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.基础ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.筏板ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.承台ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.基坑ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.小工具ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.缩尺分解ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.通长筋接头分解ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.删除0根数行ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.计算构件重量ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.清除构件重量ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.调整料表行高ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.CAD图形到料表ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.计算器ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.屏幕截图ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.CAD工具TToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.图层管理ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.递增编号ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.柱编号ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.梁编号ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.梁标注分层ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.删除重叠文字ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.替换钢筋符号ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.数量统计ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.其他工具ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.帮助HToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.使用帮助ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.在线视频ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.e筋论坛ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.关于EJINToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.复制ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.粘贴ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.插入ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.插入复制行ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.删除选定行ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.明细表 = new System.Windows.Forms.TabPage();
			this.dgv1 = new DataTables.MingXiBiao();
			this.textBox_ydy = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.checkBox_lock = new System.Windows.Forms.CheckBox();
			this.textBox_xtcs = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label_lbmc = new System.Windows.Forms.Label();
			this.button_Backup = new System.Windows.Forms.Button();
			this.button_Rework = new System.Windows.Forms.Button();
			this.button_Undo = new System.Windows.Forms.Button();
			this.button_Save = new System.Windows.Forms.Button();
			this.textBox_ldbh = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.汇总表 = new System.Windows.Forms.TabPage();
			this.dgv2 = new DataTables.MingXiBiao();
			this.同步明细表 = new System.Windows.Forms.Button();
			this.全部分解 = new System.Windows.Forms.Button();
			this.label_lbmc1 = new System.Windows.Forms.Label();
			this.再汇总 = new System.Windows.Forms.Button();
			this.SS_Save = new System.Windows.Forms.Button();
			this.SS_Saveas = new System.Windows.Forms.Button();
			this.textBox_ldbh1 = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.SS_Open = new System.Windows.Forms.Button();
			this.封面 = new System.Windows.Forms.TabPage();
			this.label_xtcs = new System.Windows.Forms.Label();
			this.label_bz = new System.Windows.Forms.Label();
			this.textBox_bz = new System.Windows.Forms.TextBox();
			this.textBox_rq = new System.Windows.Forms.TextBox();
			this.textBox_bh = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.textBox_bw = new System.Windows.Forms.TextBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.textBox_xm = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.dataGridView3 = new System.Windows.Forms.DataGridView();
			this.统计表 = new System.Windows.Forms.TabPage();
			this.dgv4 = new DataTables.TongYongBiao();
			this.label_tjbw = new System.Windows.Forms.Label();
			this.竖向合计 = new System.Windows.Forms.Button();
			this.label_tjzl = new System.Windows.Forms.Label();
			this.tabControl2 = new System.Windows.Forms.TabControl();
			this.表单管理 = new System.Windows.Forms.TabPage();
			this.新增料表 = new System.Windows.Forms.Label();
			this.新增区段 = new System.Windows.Forms.Label();
			this.新增楼层 = new System.Windows.Forms.Label();
			this.新增栋号 = new System.Windows.Forms.Label();
			this.tv1 = new FilesList.TreeViews();
			this.label_wjcd = new System.Windows.Forms.Label();
			this.label_wjcc1 = new System.Windows.Forms.Label();
			this.构件索引 = new System.Windows.Forms.TabPage();
			this.打印索引 = new System.Windows.Forms.Button();
			this.treeView2 = new System.Windows.Forms.TreeView();
			this.简图库 = new System.Windows.Forms.TabPage();
			this.dgv5 = new System.Windows.Forms.DataGridView();
			this.bianhao = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.gangjinjiantu = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.保存常用简图 = new System.Windows.Forms.Button();
			this.comboBox_jtqx = new System.Windows.Forms.ComboBox();
			this.comboBox_jtfl = new System.Windows.Forms.ComboBox();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.梁页面 = new System.Windows.Forms.ToolStripButton();
			this.板页面 = new System.Windows.Forms.ToolStripButton();
			this.柱页面 = new System.Windows.Forms.ToolStripButton();
			this.墙页面 = new System.Windows.Forms.ToolStripButton();
			this.连梁页面 = new System.Windows.Forms.ToolStripButton();
			this.楼梯页面 = new System.Windows.Forms.ToolStripButton();
			this.基础页面 = new System.Windows.Forms.ToolStripDropDownButton();
			this.基础梁ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.筏板ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.承台ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.基坑ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.小工具页面 = new System.Windows.Forms.ToolStripDropDownButton();
			this.图层管理ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.递增编号ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.柱编号ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.梁编号ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.梁标注分层ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.删除重叠文字ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.替换钢筋符号ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.数量统计ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.其他工具ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.土木计算页面 = new System.Windows.Forms.ToolStripButton();
			this.备忘记录 = new System.Windows.Forms.ToolStripButton();
			this.E筋网 = new System.Windows.Forms.ToolStripButton();
			this.墙 = new System.Windows.Forms.ToolStripButton();
			this.toolStrip2 = new System.Windows.Forms.ToolStrip();
			this.料表设置 = new System.Windows.Forms.ToolStripButton();
			this.钢筋图形 = new System.Windows.Forms.ToolStripButton();
			this.简单计算 = new System.Windows.Forms.ToolStripButton();
			this.常用文字 = new System.Windows.Forms.ToolStripButton();
			this.汇总料表 = new System.Windows.Forms.ToolStripButton();
			this.生成料牌 = new System.Windows.Forms.ToolStripButton();
			this.导出Excel = new System.Windows.Forms.ToolStripButton();
			this.打印 = new System.Windows.Forms.ToolStripButton();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.timer2 = new System.Windows.Forms.Timer(this.components);
			this.menuStrip1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.明细表.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgv1)).BeginInit();
			this.汇总表.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgv2)).BeginInit();
			this.封面.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView3)).BeginInit();
			this.统计表.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgv4)).BeginInit();
			this.tabControl2.SuspendLayout();
			this.表单管理.SuspendLayout();
			this.构件索引.SuspendLayout();
			this.简图库.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgv5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.toolStrip2.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.设置SToolStripMenuItem,
									this.基础ToolStripMenuItem,
									this.小工具ToolStripMenuItem,
									this.CAD工具TToolStripMenuItem,
									this.帮助HToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(1011, 25);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// 设置SToolStripMenuItem
			// 
			this.设置SToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.系统设置ToolStripMenuItem});
			this.设置SToolStripMenuItem.Name = "设置SToolStripMenuItem";
			this.设置SToolStripMenuItem.Size = new System.Drawing.Size(59, 21);
			this.设置SToolStripMenuItem.Text = "设置(&S)";
			// 
			// 系统设置ToolStripMenuItem
			// 
			this.系统设置ToolStripMenuItem.Name = "系统设置ToolStripMenuItem";
			this.系统设置ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
			this.系统设置ToolStripMenuItem.Text = "系统设置";
			this.系统设置ToolStripMenuItem.Click += new System.EventHandler(this.系统设置ToolStripMenuItem_Click);
			// 
			// 基础ToolStripMenuItem
			// 
			this.基础ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.筏板ToolStripMenuItem1,
									this.承台ToolStripMenuItem1,
									this.基坑ToolStripMenuItem1});
			this.基础ToolStripMenuItem.Name = "基础ToolStripMenuItem";
			this.基础ToolStripMenuItem.Size = new System.Drawing.Size(58, 21);
			this.基础ToolStripMenuItem.Text = "基础(&J)";
			// 
			// 筏板ToolStripMenuItem1
			// 
			this.筏板ToolStripMenuItem1.Name = "筏板ToolStripMenuItem1";
			this.筏板ToolStripMenuItem1.Size = new System.Drawing.Size(100, 22);
			this.筏板ToolStripMenuItem1.Text = "筏板(&F)";
			this.筏板ToolStripMenuItem1.Click += new System.EventHandler(this.筏板ToolStripMenuItem1_Click);
			// 
			// 承台ToolStripMenuItem1
			// 
			this.承台ToolStripMenuItem1.Name = "承台ToolStripMenuItem1";
			this.承台ToolStripMenuItem1.Size = new System.Drawing.Size(100, 22);
			this.承台ToolStripMenuItem1.Text = "承台(&C)";
			this.承台ToolStripMenuItem1.Click += new System.EventHandler(this.承台ToolStripMenuItem1_Click);
			// 
			// 基坑ToolStripMenuItem1
			// 
			this.基坑ToolStripMenuItem1.Name = "基坑ToolStripMenuItem1";
			this.基坑ToolStripMenuItem1.Size = new System.Drawing.Size(100, 22);
			this.基坑ToolStripMenuItem1.Text = "基坑(&T)";
			this.基坑ToolStripMenuItem1.Click += new System.EventHandler(this.基坑ToolStripMenuItem1_Click);
			// 
			// 小工具ToolStripMenuItem
			// 
			this.小工具ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.缩尺分解ToolStripMenuItem,
									this.通长筋接头分解ToolStripMenuItem,
									this.删除0根数行ToolStripMenuItem,
									this.计算构件重量ToolStripMenuItem,
									this.清除构件重量ToolStripMenuItem,
									this.调整料表行高ToolStripMenuItem,
									this.CAD图形到料表ToolStripMenuItem,
									this.计算器ToolStripMenuItem,
									this.屏幕截图ToolStripMenuItem});
			this.小工具ToolStripMenuItem.Name = "小工具ToolStripMenuItem";
			this.小工具ToolStripMenuItem.Size = new System.Drawing.Size(76, 21);
			this.小工具ToolStripMenuItem.Text = "小工具(&G)";
			// 
			// 缩尺分解ToolStripMenuItem
			// 
			this.缩尺分解ToolStripMenuItem.Name = "缩尺分解ToolStripMenuItem";
			this.缩尺分解ToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
			this.缩尺分解ToolStripMenuItem.Text = "钢筋缩尺分解公式";
			this.缩尺分解ToolStripMenuItem.Click += new System.EventHandler(this.缩尺分解ToolStripMenuItem_Click);
			// 
			// 通长筋接头分解ToolStripMenuItem
			// 
			this.通长筋接头分解ToolStripMenuItem.Name = "通长筋接头分解ToolStripMenuItem";
			this.通长筋接头分解ToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
			this.通长筋接头分解ToolStripMenuItem.Text = "钢筋通长筋接头分解";
			this.通长筋接头分解ToolStripMenuItem.Click += new System.EventHandler(this.通长筋接头分解ToolStripMenuItem_Click);
			// 
			// 删除0根数行ToolStripMenuItem
			// 
			this.删除0根数行ToolStripMenuItem.Name = "删除0根数行ToolStripMenuItem";
			this.删除0根数行ToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
			this.删除0根数行ToolStripMenuItem.Text = "删除0根数行";
			this.删除0根数行ToolStripMenuItem.Click += new System.EventHandler(this.删除0根数行ToolStripMenuItem_Click);
			// 
			// 计算构件重量ToolStripMenuItem
			// 
			this.计算构件重量ToolStripMenuItem.Name = "计算构件重量ToolStripMenuItem";
			this.计算构件重量ToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
			this.计算构件重量ToolStripMenuItem.Text = "计算构件重量";
			this.计算构件重量ToolStripMenuItem.Click += new System.EventHandler(this.计算构件重量ToolStripMenuItem_Click);
			// 
			// 清除构件重量ToolStripMenuItem
			// 
			this.清除构件重量ToolStripMenuItem.Name = "清除构件重量ToolStripMenuItem";
			this.清除构件重量ToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
			this.清除构件重量ToolStripMenuItem.Text = "清除构件重量";
			this.清除构件重量ToolStripMenuItem.Click += new System.EventHandler(this.清除构件重量ToolStripMenuItem_Click);
			// 
			// 调整料表行高ToolStripMenuItem
			// 
			this.调整料表行高ToolStripMenuItem.Name = "调整料表行高ToolStripMenuItem";
			this.调整料表行高ToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
			this.调整料表行高ToolStripMenuItem.Text = "调整料表行高";
			this.调整料表行高ToolStripMenuItem.Click += new System.EventHandler(this.调整料表行高ToolStripMenuItem_Click);
			// 
			// CAD图形到料表ToolStripMenuItem
			// 
			this.CAD图形到料表ToolStripMenuItem.Name = "CAD图形到料表ToolStripMenuItem";
			this.CAD图形到料表ToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
			this.CAD图形到料表ToolStripMenuItem.Text = "CAD图形到料表";
			this.CAD图形到料表ToolStripMenuItem.Click += new System.EventHandler(this.CAD图形到料表ToolStripMenuItem_Click);
			// 
			// 计算器ToolStripMenuItem
			// 
			this.计算器ToolStripMenuItem.Name = "计算器ToolStripMenuItem";
			this.计算器ToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
			this.计算器ToolStripMenuItem.Text = "计算器";
			this.计算器ToolStripMenuItem.Click += new System.EventHandler(this.计算器ToolStripMenuItem_Click);
			// 
			// 屏幕截图ToolStripMenuItem
			// 
			this.屏幕截图ToolStripMenuItem.Name = "屏幕截图ToolStripMenuItem";
			this.屏幕截图ToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
			this.屏幕截图ToolStripMenuItem.Text = "屏幕截图";
			this.屏幕截图ToolStripMenuItem.Click += new System.EventHandler(this.屏幕截图ToolStripMenuItem_Click);
			// 
			// CAD工具TToolStripMenuItem
			// 
			this.CAD工具TToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.图层管理ToolStripMenuItem1,
									this.递增编号ToolStripMenuItem1,
									this.柱编号ToolStripMenuItem1,
									this.梁编号ToolStripMenuItem1,
									this.梁标注分层ToolStripMenuItem1,
									this.删除重叠文字ToolStripMenuItem,
									this.替换钢筋符号ToolStripMenuItem,
									this.数量统计ToolStripMenuItem1,
									this.其他工具ToolStripMenuItem1});
			this.CAD工具TToolStripMenuItem.Name = "CAD工具TToolStripMenuItem";
			this.CAD工具TToolStripMenuItem.Size = new System.Drawing.Size(84, 21);
			this.CAD工具TToolStripMenuItem.Text = "CAD工具(&T)";
			// 
			// 图层管理ToolStripMenuItem1
			// 
			this.图层管理ToolStripMenuItem1.Name = "图层管理ToolStripMenuItem1";
			this.图层管理ToolStripMenuItem1.Size = new System.Drawing.Size(148, 22);
			this.图层管理ToolStripMenuItem1.Text = "图层管理・冻结";
			this.图层管理ToolStripMenuItem1.Click += new System.EventHandler(this.图层管理ToolStripMenuItem_Click);
			// 
			// 递增编号ToolStripMenuItem1
			// 
			this.递增编号ToolStripMenuItem1.Name = "递增编号ToolStripMenuItem1";
			this.递增编号ToolStripMenuItem1.Size = new System.Drawing.Size(148, 22);
			this.递增编号ToolStripMenuItem1.Text = "递增编号・已支持跳号";
			this.递增编号ToolStripMenuItem1.Click += new System.EventHandler(this.递增编号ToolStripMenuItem_Click);
			// 
			// 柱编号ToolStripMenuItem1
			// 
			this.柱编号ToolStripMenuItem1.Name = "柱编号ToolStripMenuItem1";
			this.柱编号ToolStripMenuItem1.Size = new System.Drawing.Size(148, 22);
			this.柱编号ToolStripMenuItem1.Text = "柱编号(AutoCAD)";
			this.柱编号ToolStripMenuItem1.Click += new System.EventHandler(this.柱编号ToolStripMenuItem_Click);
			// 
			// 梁编号ToolStripMenuItem1
			// 
			this.梁编号ToolStripMenuItem1.Name = "梁编号ToolStripMenuItem1";
			this.梁编号ToolStripMenuItem1.Size = new System.Drawing.Size(148, 22);
			this.梁编号ToolStripMenuItem1.Text = "梁编号(AutoCAD)";
			this.梁编号ToolStripMenuItem1.Click += new System.EventHandler(this.梁编号ToolStripMenuItem_Click);
			// 
			// 梁标注分层ToolStripMenuItem1
			// 
			this.梁标注分层ToolStripMenuItem1.Name = "梁标注分层ToolStripMenuItem1";
			this.梁标注分层ToolStripMenuItem1.Size = new System.Drawing.Size(148, 22);
			this.梁标注分层ToolStripMenuItem1.Text = "梁标注分层";
			this.梁标注分层ToolStripMenuItem1.Click += new System.EventHandler(this.梁标注分层ToolStripMenuItem_Click);
			// 
			// 删除重叠文字ToolStripMenuItem
			// 
			this.删除重叠文字ToolStripMenuItem.Name = "删除重叠文字ToolStripMenuItem";
			this.删除重叠文字ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
			this.删除重叠文字ToolStripMenuItem.Text = "删除重叠文字";
			this.删除重叠文字ToolStripMenuItem.Click += new System.EventHandler(this.删除重叠文字ToolStripMenuItem_Click);
			// 
			// 替换钢筋符号ToolStripMenuItem
			// 
			this.替换钢筋符号ToolStripMenuItem.Name = "替换钢筋符号ToolStripMenuItem";
			this.替换钢筋符号ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
			this.替换钢筋符号ToolStripMenuItem.Text = "替换钢筋符号";
			this.替换钢筋符号ToolStripMenuItem.Click += new System.EventHandler(this.替换钢筋符号ToolStripMenuItem_Click);
			// 
			// 数量统计ToolStripMenuItem1
			// 
			this.数量统计ToolStripMenuItem1.Name = "数量统计ToolStripMenuItem1";
			this.数量统计ToolStripMenuItem1.Size = new System.Drawing.Size(148, 22);
			this.数量统计ToolStripMenuItem1.Text = "数量统计";
			this.数量统计ToolStripMenuItem1.Click += new System.EventHandler(this.数量统计ToolStripMenuItem_Click);
			// 
			// 其他工具ToolStripMenuItem1
			// 
			this.其他工具ToolStripMenuItem1.Name = "其他工具ToolStripMenuItem1";
			this.其他工具ToolStripMenuItem1.Size = new System.Drawing.Size(148, 22);
			this.其他工具ToolStripMenuItem1.Text = "其他工具";
			this.其他工具ToolStripMenuItem1.Click += new System.EventHandler(this.其他工具ToolStripMenuItem_Click);
			// 
			// 帮助HToolStripMenuItem
			// 
			this.帮助HToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.使用帮助ToolStripMenuItem,
									this.在线视频ToolStripMenuItem,
									this.e筋论坛ToolStripMenuItem,
									this.关于EJINToolStripMenuItem});
			this.帮助HToolStripMenuItem.Name = "帮助HToolStripMenuItem";
			this.帮助HToolStripMenuItem.Size = new System.Drawing.Size(61, 21);
			this.帮助HToolStripMenuItem.Text = "帮助(&H)";
			// 
			// 使用帮助ToolStripMenuItem
			// 
			this.使用帮助ToolStripMenuItem.Name = "使用帮助ToolStripMenuItem";
			this.使用帮助ToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
			this.使用帮助ToolStripMenuItem.Text = "使用帮助";
			this.使用帮助ToolStripMenuItem.Click += new System.EventHandler(this.使用帮助ToolStripMenuItem_Click);
			// 
			// 在线视频ToolStripMenuItem
			// 
			this.在线视频ToolStripMenuItem.Name = "在线视频ToolStripMenuItem";
			this.在线视频ToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
			this.在线视频ToolStripMenuItem.Text = "在线视频教程";
			this.在线视频ToolStripMenuItem.Click += new System.EventHandler(this.在线视频ToolStripMenuItem_Click);
			// 
			// e筋论坛ToolStripMenuItem
			// 
			this.e筋论坛ToolStripMenuItem.Name = "e筋论坛ToolStripMenuItem";
			this.e筋论坛ToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
			this.e筋论坛ToolStripMenuItem.Text = "E筋论坛";
			this.e筋论坛ToolStripMenuItem.Click += new System.EventHandler(this.e筋论坛ToolStripMenuItem_Click);
			// 
			// 关于EJINToolStripMenuItem
			// 
			this.关于EJINToolStripMenuItem.Name = "关于EJINToolStripMenuItem";
			this.关于EJINToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
			this.关于EJINToolStripMenuItem.Text = "关于 JALMEREN";
			this.关于EJINToolStripMenuItem.Click += new System.EventHandler(this.关于EJINToolStripMenuItem_Click);
			// 
			// 复制ToolStripMenuItem
			// 
			this.复制ToolStripMenuItem.Name = "复制ToolStripMenuItem";
			this.复制ToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
			// 
			// 粘贴ToolStripMenuItem
			// 
			this.粘贴ToolStripMenuItem.Name = "粘贴ToolStripMenuItem";
			this.粘贴ToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
			// 
			// 插入ToolStripMenuItem
			// 
			this.插入ToolStripMenuItem.Name = "插入ToolStripMenuItem";
			this.插入ToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
			// 
			// 插入复制行ToolStripMenuItem
			// 
			this.插入复制行ToolStripMenuItem.Name = "插入复制行ToolStripMenuItem";
			this.插入复制行ToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
			// 
			// 删除选定行ToolStripMenuItem
			// 
			this.删除选定行ToolStripMenuItem.Name = "删除选定行ToolStripMenuItem";
			this.删除选定行ToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "document_edit.png");
			this.imageList1.Images.SetKeyName(1, "document_success.png");
			this.imageList1.Images.SetKeyName(2, "document_text.png");
			this.imageList1.Images.SetKeyName(3, "form.png");
			this.imageList1.Images.SetKeyName(4, "form_green.png");
			this.imageList1.Images.SetKeyName(5, "text_list_bullets.png");
			this.imageList1.Images.SetKeyName(6, "user.png");
			this.imageList1.Images.SetKeyName(7, "text_list_bullets.png");
			// 
			// tabControl1
			// 
			this.tabControl1.Alignment = System.Windows.Forms.TabAlignment.Bottom;
			this.tabControl1.Controls.Add(this.明细表);
			this.tabControl1.Controls.Add(this.汇总表);
			this.tabControl1.Controls.Add(this.封面);
			this.tabControl1.Controls.Add(this.统计表);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(637, 414);
			this.tabControl1.TabIndex = 5;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// 明细表
			// 
			this.明细表.Controls.Add(this.dgv1);
			this.明细表.Controls.Add(this.textBox_ydy);
			this.明细表.Controls.Add(this.label1);
			this.明细表.Controls.Add(this.checkBox_lock);
			this.明细表.Controls.Add(this.textBox_xtcs);
			this.明细表.Controls.Add(this.label8);
			this.明细表.Controls.Add(this.label_lbmc);
			this.明细表.Controls.Add(this.button_Backup);
			this.明细表.Controls.Add(this.button_Rework);
			this.明细表.Controls.Add(this.button_Undo);
			this.明细表.Controls.Add(this.button_Save);
			this.明细表.Controls.Add(this.textBox_ldbh);
			this.明细表.Controls.Add(this.label17);
			this.明细表.Location = new System.Drawing.Point(4, 4);
			this.明细表.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.明细表.Name = "明细表";
			this.明细表.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.明细表.Size = new System.Drawing.Size(629, 388);
			this.明细表.TabIndex = 0;
			this.明细表.Text = "明细表";
			this.明细表.UseVisualStyleBackColor = true;
			// 
			// dgv1
			// 
			this.dgv1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right);
			this.dgv1.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dgv1.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 10F);
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgv1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dgv1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 12F);
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgv1.DefaultCellStyle = dataGridViewCellStyle2;
			this.dgv1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.dgv1.Location = new System.Drawing.Point(0, 41);
			this.dgv1.Margin = new System.Windows.Forms.Padding(2);
			this.dgv1.Name = "dgv1";
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("华文中宋", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgv1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.dgv1.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.PaleGreen;
			this.dgv1.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
			this.dgv1.RowTemplate.Height = 45;
			this.dgv1.ShowCellToolTips = false;
			this.dgv1.Size = new System.Drawing.Size(627, 345);
			this.dgv1.TabIndex = 69;
			// 
			// textBox_ydy
			// 
			this.textBox_ydy.Location = new System.Drawing.Point(458, 10);
			this.textBox_ydy.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.textBox_ydy.Name = "textBox_ydy";
			this.textBox_ydy.Size = new System.Drawing.Size(25, 21);
			this.textBox_ydy.TabIndex = 66;
			this.textBox_ydy.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(416, 14);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(41, 12);
			this.label1.TabIndex = 65;
			this.label1.Text = "第几页";
			// 
			// checkBox_lock
			// 
			this.checkBox_lock.AutoSize = true;
			this.checkBox_lock.Location = new System.Drawing.Point(495, 12);
			this.checkBox_lock.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.checkBox_lock.Name = "checkBox_lock";
			this.checkBox_lock.Size = new System.Drawing.Size(48, 16);
			this.checkBox_lock.TabIndex = 64;
			this.checkBox_lock.Text = "锁定";
			this.checkBox_lock.UseVisualStyleBackColor = true;
			this.checkBox_lock.CheckedChanged += new System.EventHandler(this.checkBox_lock_CheckedChanged);
			// 
			// textBox_xtcs
			// 
			this.textBox_xtcs.Location = new System.Drawing.Point(384, 10);
			this.textBox_xtcs.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.textBox_xtcs.Name = "textBox_xtcs";
			this.textBox_xtcs.Size = new System.Drawing.Size(25, 21);
			this.textBox_xtcs.TabIndex = 63;
			this.textBox_xtcs.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBox_xtcs.Leave += new System.EventHandler(this.textBox_xtcs_Leave);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(353, 6);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(29, 24);
			this.label8.TabIndex = 62;
			this.label8.Text = "向上\r\n层数";
			// 
			// label_lbmc
			// 
			this.label_lbmc.AutoSize = true;
			this.label_lbmc.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label_lbmc.ForeColor = System.Drawing.Color.Blue;
			this.label_lbmc.Location = new System.Drawing.Point(545, 10);
			this.label_lbmc.Name = "label_lbmc";
			this.label_lbmc.Size = new System.Drawing.Size(88, 16);
			this.label_lbmc.TabIndex = 1;
			this.label_lbmc.Text = "构件名称";
			// 
			// button_Backup
			// 
			this.button_Backup.BackColor = System.Drawing.Color.WhiteSmoke;
			this.button_Backup.Image = ((System.Drawing.Image)(resources.GetObject("button_Backup.Image")));
			this.button_Backup.Location = new System.Drawing.Point(87, 0);
			this.button_Backup.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.button_Backup.Name = "button_Backup";
			this.button_Backup.Size = new System.Drawing.Size(35, 35);
			this.button_Backup.TabIndex = 60;
			this.button_Backup.UseVisualStyleBackColor = false;
			this.button_Backup.Click += new System.EventHandler(this.button_Backup_Click);
			// 
			// button_Rework
			// 
			this.button_Rework.BackColor = System.Drawing.Color.WhiteSmoke;
			this.button_Rework.Image = ((System.Drawing.Image)(resources.GetObject("button_Rework.Image")));
			this.button_Rework.Location = new System.Drawing.Point(173, 0);
			this.button_Rework.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.button_Rework.Name = "button_Rework";
			this.button_Rework.Size = new System.Drawing.Size(35, 35);
			this.button_Rework.TabIndex = 4;
			this.button_Rework.UseVisualStyleBackColor = false;
			this.button_Rework.Click += new System.EventHandler(this.button_Rework_Click);
			// 
			// button_Undo
			// 
			this.button_Undo.BackColor = System.Drawing.Color.WhiteSmoke;
			this.button_Undo.Image = ((System.Drawing.Image)(resources.GetObject("button_Undo.Image")));
			this.button_Undo.Location = new System.Drawing.Point(130, 0);
			this.button_Undo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.button_Undo.Name = "button_Undo";
			this.button_Undo.Size = new System.Drawing.Size(35, 35);
			this.button_Undo.TabIndex = 3;
			this.button_Undo.UseVisualStyleBackColor = false;
			this.button_Undo.Click += new System.EventHandler(this.button_Undo_Click);
			// 
			// button_Save
			// 
			this.button_Save.BackColor = System.Drawing.Color.WhiteSmoke;
			this.button_Save.Image = ((System.Drawing.Image)(resources.GetObject("button_Save.Image")));
			this.button_Save.Location = new System.Drawing.Point(44, 0);
			this.button_Save.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.button_Save.Name = "button_Save";
			this.button_Save.Size = new System.Drawing.Size(35, 35);
			this.button_Save.TabIndex = 1;
			this.button_Save.UseVisualStyleBackColor = false;
			this.button_Save.Click += new System.EventHandler(this.button_Save_Click);
			// 
			// textBox_ldbh
			// 
			this.textBox_ldbh.Location = new System.Drawing.Point(252, 10);
			this.textBox_ldbh.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.textBox_ldbh.Name = "textBox_ldbh";
			this.textBox_ldbh.Size = new System.Drawing.Size(95, 21);
			this.textBox_ldbh.TabIndex = 52;
			this.textBox_ldbh.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBox_ldbh.Leave += new System.EventHandler(this.textBox_ldbh_Leave);
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(221, 6);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(29, 24);
			this.label17.TabIndex = 51;
			this.label17.Text = "楼栋\r\n名称";
			// 
			// 汇总表
			// 
			this.汇总表.Controls.Add(this.dgv2);
			this.汇总表.Controls.Add(this.同步明细表);
			this.汇总表.Controls.Add(this.全部分解);
			this.汇总表.Controls.Add(this.label_lbmc1);
			this.汇总表.Controls.Add(this.再汇总);
			this.汇总表.Controls.Add(this.SS_Save);
			this.汇总表.Controls.Add(this.SS_Saveas);
			this.汇总表.Controls.Add(this.textBox_ldbh1);
			this.汇总表.Controls.Add(this.label18);
			this.汇总表.Controls.Add(this.SS_Open);
			this.汇总表.Location = new System.Drawing.Point(4, 4);
			this.汇总表.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.汇总表.Name = "汇总表";
			this.汇总表.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.汇总表.Size = new System.Drawing.Size(629, 388);
			this.汇总表.TabIndex = 1;
			this.汇总表.Text = "汇总表";
			this.汇总表.UseVisualStyleBackColor = true;
			// 
			// dgv2
			// 
			this.dgv2.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right);
			this.dgv2.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dgv2.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 10F);
			dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgv2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
			this.dgv2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle5.Font = new System.Drawing.Font("微软雅黑", 12F);
			dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgv2.DefaultCellStyle = dataGridViewCellStyle5;
			this.dgv2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.dgv2.Location = new System.Drawing.Point(0, 41);
			this.dgv2.Margin = new System.Windows.Forms.Padding(2);
			this.dgv2.Name = "dgv2";
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle6.Font = new System.Drawing.Font("华文中宋", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgv2.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
			this.dgv2.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.PaleGreen;
			this.dgv2.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
			this.dgv2.RowTemplate.Height = 45;
			this.dgv2.ShowCellToolTips = false;
			this.dgv2.Size = new System.Drawing.Size(627, 345);
			this.dgv2.TabIndex = 65;
			// 
			// 同步明细表
			// 
			this.同步明细表.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("同步明细表.BackgroundImage")));
			this.同步明细表.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.同步明细表.ForeColor = System.Drawing.Color.Blue;
			this.同步明细表.Location = new System.Drawing.Point(312, 2);
			this.同步明细表.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.同步明细表.Name = "同步明细表";
			this.同步明细表.Size = new System.Drawing.Size(85, 28);
			this.同步明细表.TabIndex = 64;
			this.同步明细表.Text = "同步明细表";
			this.同步明细表.UseVisualStyleBackColor = true;
			this.同步明细表.Click += new System.EventHandler(this.同步明细表_Click);
			// 
			// 全部分解
			// 
			this.全部分解.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("全部分解.BackgroundImage")));
			this.全部分解.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.全部分解.ForeColor = System.Drawing.Color.Blue;
			this.全部分解.Location = new System.Drawing.Point(154, 2);
			this.全部分解.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.全部分解.Name = "全部分解";
			this.全部分解.Size = new System.Drawing.Size(75, 28);
			this.全部分解.TabIndex = 63;
			this.全部分解.Text = "全部分解";
			this.全部分解.UseVisualStyleBackColor = true;
			this.全部分解.Click += new System.EventHandler(this.全部分解_Click);
			// 
			// label_lbmc1
			// 
			this.label_lbmc1.AutoSize = true;
			this.label_lbmc1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label_lbmc1.ForeColor = System.Drawing.Color.Blue;
			this.label_lbmc1.Location = new System.Drawing.Point(538, 8);
			this.label_lbmc1.Name = "label_lbmc1";
			this.label_lbmc1.Size = new System.Drawing.Size(72, 16);
			this.label_lbmc1.TabIndex = 62;
			this.label_lbmc1.Text = "汇总表";
			// 
			// 再汇总
			// 
			this.再汇总.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("再汇总.BackgroundImage")));
			this.再汇总.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.再汇总.ForeColor = System.Drawing.Color.Blue;
			this.再汇总.Location = new System.Drawing.Point(233, 2);
			this.再汇总.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.再汇总.Name = "再汇总";
			this.再汇总.Size = new System.Drawing.Size(75, 28);
			this.再汇总.TabIndex = 61;
			this.再汇总.Text = "再汇总";
			this.再汇总.UseVisualStyleBackColor = true;
			this.再汇总.Click += new System.EventHandler(this.再汇总_Click);
			// 
			// SS_Save
			// 
			this.SS_Save.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.SS_Save.ForeColor = System.Drawing.Color.Blue;
			this.SS_Save.Image = ((System.Drawing.Image)(resources.GetObject("SS_Save.Image")));
			this.SS_Save.Location = new System.Drawing.Point(86, 2);
			this.SS_Save.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.SS_Save.Name = "SS_Save";
			this.SS_Save.Size = new System.Drawing.Size(30, 30);
			this.SS_Save.TabIndex = 57;
			this.SS_Save.UseVisualStyleBackColor = true;
			this.SS_Save.Click += new System.EventHandler(this.SS_Save_Click);
			// 
			// SS_Saveas
			// 
			this.SS_Saveas.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.SS_Saveas.ForeColor = System.Drawing.Color.Blue;
			this.SS_Saveas.Image = ((System.Drawing.Image)(resources.GetObject("SS_Saveas.Image")));
			this.SS_Saveas.Location = new System.Drawing.Point(120, 2);
			this.SS_Saveas.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.SS_Saveas.Name = "SS_Saveas";
			this.SS_Saveas.Size = new System.Drawing.Size(30, 30);
			this.SS_Saveas.TabIndex = 56;
			this.SS_Saveas.UseVisualStyleBackColor = true;
			this.SS_Saveas.Click += new System.EventHandler(this.SS_Saveas_Click);
			// 
			// textBox_ldbh1
			// 
			this.textBox_ldbh1.Location = new System.Drawing.Point(436, 6);
			this.textBox_ldbh1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.textBox_ldbh1.Name = "textBox_ldbh1";
			this.textBox_ldbh1.Size = new System.Drawing.Size(95, 21);
			this.textBox_ldbh1.TabIndex = 54;
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(404, 2);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(29, 24);
			this.label18.TabIndex = 53;
			this.label18.Text = "楼栋\r\n名称";
			// 
			// SS_Open
			// 
			this.SS_Open.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.SS_Open.ForeColor = System.Drawing.Color.Blue;
			this.SS_Open.Image = ((System.Drawing.Image)(resources.GetObject("SS_Open.Image")));
			this.SS_Open.Location = new System.Drawing.Point(50, 2);
			this.SS_Open.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.SS_Open.Name = "SS_Open";
			this.SS_Open.Size = new System.Drawing.Size(30, 30);
			this.SS_Open.TabIndex = 39;
			this.SS_Open.UseVisualStyleBackColor = true;
			this.SS_Open.Click += new System.EventHandler(this.SS_Open_Click);
			// 
			// 封面
			// 
			this.封面.Controls.Add(this.label_xtcs);
			this.封面.Controls.Add(this.label_bz);
			this.封面.Controls.Add(this.textBox_bz);
			this.封面.Controls.Add(this.textBox_rq);
			this.封面.Controls.Add(this.textBox_bh);
			this.封面.Controls.Add(this.label6);
			this.封面.Controls.Add(this.label5);
			this.封面.Controls.Add(this.pictureBox2);
			this.封面.Controls.Add(this.textBox_bw);
			this.封面.Controls.Add(this.pictureBox1);
			this.封面.Controls.Add(this.textBox_xm);
			this.封面.Controls.Add(this.label4);
			this.封面.Controls.Add(this.dataGridView3);
			this.封面.Location = new System.Drawing.Point(4, 4);
			this.封面.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.封面.Name = "封面";
			this.封面.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.封面.Size = new System.Drawing.Size(629, 388);
			this.封面.TabIndex = 2;
			this.封面.Text = "封面";
			this.封面.UseVisualStyleBackColor = true;
			// 
			// label_xtcs
			// 
			this.label_xtcs.AutoSize = true;
			this.label_xtcs.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label_xtcs.Location = new System.Drawing.Point(104, 265);
			this.label_xtcs.Name = "label_xtcs";
			this.label_xtcs.Size = new System.Drawing.Size(84, 14);
			this.label_xtcs.TabIndex = 67;
			this.label_xtcs.Text = "   向上层数";
			// 
			// label_bz
			// 
			this.label_bz.AutoSize = true;
			this.label_bz.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label_bz.Location = new System.Drawing.Point(103, 448);
			this.label_bz.Name = "label_bz";
			this.label_bz.Size = new System.Drawing.Size(336, 14);
			this.label_bz.TabIndex = 66;
			this.label_bz.Text = "   设计说明（图纸未出现设计说明请把下面框内清空）";
			// 
			// textBox_bz
			// 
			this.textBox_bz.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.textBox_bz.Location = new System.Drawing.Point(123, 468);
			this.textBox_bz.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.textBox_bz.Multiline = true;
			this.textBox_bz.Name = "textBox_bz";
			this.textBox_bz.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox_bz.Size = new System.Drawing.Size(589, 134);
			this.textBox_bz.TabIndex = 65;
			this.textBox_bz.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_bz_Validating);
			// 
			// textBox_rq
			// 
			this.textBox_rq.BackColor = System.Drawing.SystemColors.Window;
			this.textBox_rq.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.textBox_rq.Location = new System.Drawing.Point(488, 608);
			this.textBox_rq.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.textBox_rq.Name = "textBox_rq";
			this.textBox_rq.Size = new System.Drawing.Size(224, 26);
			this.textBox_rq.TabIndex = 49;
			this.textBox_rq.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textBox_bh
			// 
			this.textBox_bh.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.textBox_bh.Location = new System.Drawing.Point(182, 28);
			this.textBox_bh.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.textBox_bh.Name = "textBox_bh";
			this.textBox_bh.Size = new System.Drawing.Size(150, 29);
			this.textBox_bh.TabIndex = 42;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label6.Location = new System.Drawing.Point(256, 226);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(95, 19);
			this.label6.TabIndex = 41;
			this.label6.Text = "保护层厚度:";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label5.Location = new System.Drawing.Point(256, 185);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(95, 19);
			this.label5.TabIndex = 40;
			this.label5.Text = "本层层高(m):";
			// 
			// pictureBox2
			// 
			this.pictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(703, 36);
			this.pictureBox2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(70, 70);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox2.TabIndex = 39;
			this.pictureBox2.TabStop = false;
			// 
			// textBox_bw
			// 
			this.textBox_bw.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.textBox_bw.Location = new System.Drawing.Point(357, 223);
			this.textBox_bw.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.textBox_bw.Name = "textBox_bw";
			this.textBox_bw.Size = new System.Drawing.Size(230, 29);
			this.textBox_bw.TabIndex = 38;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(223, 77);
			this.pictureBox1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(443, 81);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox1.TabIndex = 37;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
			// 
			// textBox_xm
			// 
			this.textBox_xm.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.textBox_xm.Location = new System.Drawing.Point(357, 182);
			this.textBox_xm.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.textBox_xm.Name = "textBox_xm";
			this.textBox_xm.Size = new System.Drawing.Size(230, 29);
			this.textBox_xm.TabIndex = 36;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label4.Location = new System.Drawing.Point(81, 34);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(95, 19);
			this.label4.TabIndex = 35;
			this.label4.Text = "         办理:";
			// 
			// dataGridView3
			// 
			this.dataGridView3.BackgroundColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle7.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView3.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
			this.dataGridView3.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView3.Location = new System.Drawing.Point(94, 286);
			this.dataGridView3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.dataGridView3.Name = "dataGridView3";
			this.dataGridView3.RowHeadersVisible = false;
			this.dataGridView3.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.dataGridView3.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.dataGridView3.RowTemplate.Height = 28;
			this.dataGridView3.Size = new System.Drawing.Size(654, 154);
			this.dataGridView3.TabIndex = 34;
			// 
			// 统计表
			// 
			this.统计表.Controls.Add(this.dgv4);
			this.统计表.Controls.Add(this.label_tjbw);
			this.统计表.Controls.Add(this.竖向合计);
			this.统计表.Controls.Add(this.label_tjzl);
			this.统计表.Location = new System.Drawing.Point(4, 4);
			this.统计表.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.统计表.Name = "统计表";
			this.统计表.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.统计表.Size = new System.Drawing.Size(629, 388);
			this.统计表.TabIndex = 3;
			this.统计表.Text = "统计表";
			this.统计表.UseVisualStyleBackColor = true;
			// 
			// dgv4
			// 
			dataGridViewCellStyle8.BackColor = System.Drawing.Color.FromArgb(237, 255, 240);
			this.dgv4.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle8;
			this.dgv4.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right);
			this.dgv4.BackgroundColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle9.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgv4.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle9;
			this.dgv4.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle10.Font = new System.Drawing.Font("宋体", 10.5F);
			dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgv4.DefaultCellStyle = dataGridViewCellStyle10;
			this.dgv4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.dgv4.Location = new System.Drawing.Point(0, 41);
			this.dgv4.Margin = new System.Windows.Forms.Padding(2);
			this.dgv4.Name = "dgv4";
			dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle11.Font = new System.Drawing.Font("华文中宋", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgv4.RowHeadersDefaultCellStyle = dataGridViewCellStyle11;
			this.dgv4.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
			this.dgv4.RowTemplate.Height = 27;
			this.dgv4.Size = new System.Drawing.Size(627, 345);
			this.dgv4.TabIndex = 64;
			// 
			// label_tjbw
			// 
			this.label_tjbw.AutoSize = true;
			this.label_tjbw.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label_tjbw.Location = new System.Drawing.Point(147, 2);
			this.label_tjbw.Name = "label_tjbw";
			this.label_tjbw.Size = new System.Drawing.Size(42, 14);
			this.label_tjbw.TabIndex = 63;
			this.label_tjbw.Text = "构件:";
			// 
			// 竖向合计
			// 
			this.竖向合计.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("竖向合计.BackgroundImage")));
			this.竖向合计.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.竖向合计.ForeColor = System.Drawing.Color.Blue;
			this.竖向合计.Location = new System.Drawing.Point(52, 4);
			this.竖向合计.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.竖向合计.Name = "竖向合计";
			this.竖向合计.Size = new System.Drawing.Size(75, 28);
			this.竖向合计.TabIndex = 62;
			this.竖向合计.Text = "竖向合计";
			this.竖向合计.UseVisualStyleBackColor = true;
			this.竖向合计.Click += new System.EventHandler(this.竖向合计_Click);
			// 
			// label_tjzl
			// 
			this.label_tjzl.AutoSize = true;
			this.label_tjzl.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label_tjzl.Location = new System.Drawing.Point(147, 20);
			this.label_tjzl.Name = "label_tjzl";
			this.label_tjzl.Size = new System.Drawing.Size(42, 14);
			this.label_tjzl.TabIndex = 3;
			this.label_tjzl.Text = "总重:";
			// 
			// tabControl2
			// 
			this.tabControl2.Alignment = System.Windows.Forms.TabAlignment.Bottom;
			this.tabControl2.Controls.Add(this.表单管理);
			this.tabControl2.Controls.Add(this.构件索引);
			this.tabControl2.Controls.Add(this.简图库);
			this.tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl2.Location = new System.Drawing.Point(0, 0);
			this.tabControl2.Margin = new System.Windows.Forms.Padding(2);
			this.tabControl2.Name = "tabControl2";
			this.tabControl2.SelectedIndex = 0;
			this.tabControl2.Size = new System.Drawing.Size(181, 414);
			this.tabControl2.TabIndex = 0;
			this.tabControl2.SelectedIndexChanged += new System.EventHandler(this.tabControl2_SelectedIndexChanged);
			// 
			// 表单管理
			// 
			this.表单管理.Controls.Add(this.新增料表);
			this.表单管理.Controls.Add(this.新增区段);
			this.表单管理.Controls.Add(this.新增楼层);
			this.表单管理.Controls.Add(this.新增栋号);
			this.表单管理.Controls.Add(this.tv1);
			this.表单管理.Controls.Add(this.label_wjcd);
			this.表单管理.Controls.Add(this.label_wjcc1);
			this.表单管理.Location = new System.Drawing.Point(4, 4);
			this.表单管理.Name = "表单管理";
			this.表单管理.Size = new System.Drawing.Size(173, 388);
			this.表单管理.TabIndex = 0;
			this.表单管理.Text = "表单管理";
			this.表单管理.UseVisualStyleBackColor = true;
			// 
			// 新增料表
			// 
			this.新增料表.AutoSize = true;
			this.新增料表.BackColor = System.Drawing.Color.Transparent;
			this.新增料表.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.新增料表.ForeColor = System.Drawing.Color.Blue;
			this.新增料表.Location = new System.Drawing.Point(166, 21);
			this.新增料表.Name = "新增料表";
			this.新增料表.Size = new System.Drawing.Size(35, 12);
			this.新增料表.TabIndex = 72;
			this.新增料表.Text = "+料表";
			this.新增料表.Click += new System.EventHandler(this.新增栋号_Click);
			// 
			// 新增区段
			// 
			this.新增区段.AutoSize = true;
			this.新增区段.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.新增区段.ForeColor = System.Drawing.Color.Blue;
			this.新增区段.Location = new System.Drawing.Point(130, 21);
			this.新增区段.Name = "新增区段";
			this.新增区段.Size = new System.Drawing.Size(35, 12);
			this.新增区段.TabIndex = 71;
			this.新增区段.Text = "+区段";
			this.新增区段.Click += new System.EventHandler(this.新增栋号_Click);
			// 
			// 新增楼层
			// 
			this.新增楼层.AutoSize = true;
			this.新增楼层.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.新增楼层.ForeColor = System.Drawing.Color.Blue;
			this.新增楼层.Location = new System.Drawing.Point(94, 21);
			this.新增楼层.Name = "新增楼层";
			this.新增楼层.Size = new System.Drawing.Size(35, 12);
			this.新增楼层.TabIndex = 70;
			this.新增楼层.Text = "+楼层";
			this.新增楼层.Click += new System.EventHandler(this.新增栋号_Click);
			// 
			// 新增栋号
			// 
			this.新增栋号.AutoSize = true;
			this.新增栋号.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.新增栋号.ForeColor = System.Drawing.Color.Blue;
			this.新增栋号.Location = new System.Drawing.Point(58, 21);
			this.新增栋号.Name = "新增栋号";
			this.新增栋号.Size = new System.Drawing.Size(35, 12);
			this.新增栋号.TabIndex = 69;
			this.新增栋号.Text = "+楼栋";
			this.新增栋号.Click += new System.EventHandler(this.新增栋号_Click);
			// 
			// tv1
			// 
			this.tv1.AllowDrop = true;
			this.tv1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right);
			this.tv1.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
			this.tv1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.tv1.HideSelection = false;
			this.tv1.ItemHeight = 22;
			this.tv1.LabelEdit = true;
			this.tv1.Location = new System.Drawing.Point(3, 41);
			this.tv1.Margin = new System.Windows.Forms.Padding(2);
			this.tv1.Name = "tv1";
			this.tv1.Size = new System.Drawing.Size(168, 345);
			this.tv1.TabIndex = 65;
			// 
			// label_wjcd
			// 
			this.label_wjcd.AutoSize = true;
			this.label_wjcd.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label_wjcd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.label_wjcd.Location = new System.Drawing.Point(8, 8);
			this.label_wjcd.Name = "label_wjcd";
			this.label_wjcd.Size = new System.Drawing.Size(56, 14);
			this.label_wjcd.TabIndex = 63;
			this.label_wjcd.Text = "文件名(";
			// 
			// label_wjcc1
			// 
			this.label_wjcc1.AutoSize = true;
			this.label_wjcc1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label_wjcc1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.label_wjcc1.Location = new System.Drawing.Point(63, 2);
			this.label_wjcc1.Name = "label_wjcc1";
			this.label_wjcc1.Size = new System.Drawing.Size(101, 12);
			this.label_wjcc1.TabIndex = 62;
			this.label_wjcc1.Text = "双击-鼠标左键可修改";
			// 
			// 构件索引
			// 
			this.构件索引.Controls.Add(this.打印索引);
			this.构件索引.Controls.Add(this.treeView2);
			this.构件索引.Location = new System.Drawing.Point(4, 4);
			this.构件索引.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.构件索引.Name = "构件索引";
			this.构件索引.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.构件索引.Size = new System.Drawing.Size(173, 388);
			this.构件索引.TabIndex = 1;
			this.构件索引.Text = "构件索引";
			this.构件索引.UseVisualStyleBackColor = true;
			// 
			// 打印索引
			// 
			this.打印索引.Location = new System.Drawing.Point(17, 5);
			this.打印索引.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.打印索引.Name = "打印索引";
			this.打印索引.Size = new System.Drawing.Size(90, 26);
			this.打印索引.TabIndex = 2;
			this.打印索引.Text = "打印索引";
			this.打印索引.UseVisualStyleBackColor = true;
			this.打印索引.Click += new System.EventHandler(this.打印索引_Click);
			// 
			// treeView2
			// 
			this.treeView2.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right);
			this.treeView2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.treeView2.ItemHeight = 22;
			this.treeView2.Location = new System.Drawing.Point(3, 41);
			this.treeView2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.treeView2.Name = "treeView2";
			this.treeView2.Size = new System.Drawing.Size(170, 345);
			this.treeView2.TabIndex = 1;
			// 
			// 简图库
			// 
			this.简图库.Controls.Add(this.dgv5);
			this.简图库.Controls.Add(this.保存常用简图);
			this.简图库.Controls.Add(this.comboBox_jtqx);
			this.简图库.Controls.Add(this.comboBox_jtfl);
			this.简图库.Location = new System.Drawing.Point(4, 4);
			this.简图库.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.简图库.Name = "简图库";
			this.简图库.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.简图库.Size = new System.Drawing.Size(173, 388);
			this.简图库.TabIndex = 2;
			this.简图库.Text = "简图库";
			this.简图库.UseVisualStyleBackColor = true;
			// 
			// dgv5
			// 
			this.dgv5.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right);
			this.dgv5.BackgroundColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle12.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgv5.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle12;
			this.dgv5.ColumnHeadersHeight = 30;
			this.dgv5.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
									this.bianhao,
									this.gangjinjiantu});
			this.dgv5.Location = new System.Drawing.Point(3, 41);
			this.dgv5.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.dgv5.Name = "dgv5";
			this.dgv5.RowTemplate.Height = 36;
			this.dgv5.Size = new System.Drawing.Size(170, 345);
			this.dgv5.TabIndex = 19;
			// 
			// bianhao
			// 
			dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.bianhao.DefaultCellStyle = dataGridViewCellStyle13;
			this.bianhao.HeaderText = "序号";
			this.bianhao.Name = "bianhao";
			this.bianhao.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.bianhao.Width = 45;
			// 
			// gangjinjiantu
			// 
			dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.gangjinjiantu.DefaultCellStyle = dataGridViewCellStyle14;
			this.gangjinjiantu.HeaderText = "钢筋简图";
			this.gangjinjiantu.Name = "gangjinjiantu";
			this.gangjinjiantu.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.gangjinjiantu.Width = 144;
			// 
			// 保存常用简图
			// 
			this.保存常用简图.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.保存常用简图.ForeColor = System.Drawing.Color.Blue;
			this.保存常用简图.Location = new System.Drawing.Point(171, 10);
			this.保存常用简图.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.保存常用简图.Name = "保存常用简图";
			this.保存常用简图.Size = new System.Drawing.Size(50, 22);
			this.保存常用简图.TabIndex = 18;
			this.保存常用简图.Text = "∟∠";
			this.保存常用简图.UseVisualStyleBackColor = true;
			this.保存常用简图.Click += new System.EventHandler(this.保存常用简图_Click);
			// 
			// comboBox_jtqx
			// 
			this.comboBox_jtqx.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboBox_jtqx.FormattingEnabled = true;
			this.comboBox_jtqx.Items.AddRange(new object[] {
									"外弯",
									"內弯",
									"直角",
									"公式",
									"文字"});
			this.comboBox_jtqx.Location = new System.Drawing.Point(95, 10);
			this.comboBox_jtqx.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.comboBox_jtqx.Name = "comboBox_jtqx";
			this.comboBox_jtqx.Size = new System.Drawing.Size(70, 20);
			this.comboBox_jtqx.TabIndex = 17;
			this.comboBox_jtqx.SelectedIndexChanged += new System.EventHandler(this.comboBox_jtqx_SelectedIndexChanged);
			// 
			// comboBox_jtfl
			// 
			this.comboBox_jtfl.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboBox_jtfl.FormattingEnabled = true;
			this.comboBox_jtfl.Items.AddRange(new object[] {
									"普通钢筋",
									"预应力钢筋",
									"冷拉钢筋",
									"直筋",
									"弯钩钢筋",
									"斜筋",
									"架立筋",
									"腰筋",
									"箍筋",
									"拉筋",
									"吊筋"});
			this.comboBox_jtfl.Location = new System.Drawing.Point(19, 10);
			this.comboBox_jtfl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.comboBox_jtfl.Name = "comboBox_jtfl";
			this.comboBox_jtfl.Size = new System.Drawing.Size(70, 23);
			this.comboBox_jtfl.TabIndex = 16;
			this.comboBox_jtfl.SelectedIndexChanged += new System.EventHandler(this.comboBox_jtfl_SelectedIndexChanged);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(91, 25);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.tabControl2);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
			this.splitContainer1.Size = new System.Drawing.Size(821, 414);
			this.splitContainer1.SplitterDistance = 181;
			this.splitContainer1.SplitterWidth = 3;
			this.splitContainer1.TabIndex = 44;
			// 
			// toolStrip1
			// 
			this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Left;
			this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.梁页面,
									this.板页面,
									this.柱页面,
									this.墙页面,
									this.连梁页面,
									this.楼梯页面,
									this.基础页面,
									this.小工具页面,
									this.土木计算页面,
									this.备忘记录,
									this.E筋网,
									this.墙});
			this.toolStrip1.Location = new System.Drawing.Point(0, 25);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.toolStrip1.Size = new System.Drawing.Size(91, 414);
			this.toolStrip1.TabIndex = 1;
			// 
			// 梁页面
			// 
			this.梁页面.AutoSize = false;
			this.梁页面.BackColor = System.Drawing.SystemColors.Control;
			this.梁页面.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("梁页面.BackgroundImage")));
			this.梁页面.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.梁页面.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.梁页面.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.梁页面.Image = ((System.Drawing.Image)(resources.GetObject("梁页面.Image")));
			this.梁页面.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.梁页面.Name = "梁页面";
			this.梁页面.Size = new System.Drawing.Size(90, 30);
			this.梁页面.Text = "梁页面";
			this.梁页面.MouseDown += new System.Windows.Forms.MouseEventHandler(this.梁页面_MouseDown);
			// 
			// 板页面
			// 
			this.板页面.AutoSize = false;
			this.板页面.BackColor = System.Drawing.SystemColors.Control;
			this.板页面.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("板页面.BackgroundImage")));
			this.板页面.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.板页面.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.板页面.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.板页面.Image = ((System.Drawing.Image)(resources.GetObject("板页面.Image")));
			this.板页面.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.板页面.Name = "板页面";
			this.板页面.Size = new System.Drawing.Size(90, 30);
			this.板页面.Text = "板页面";
			this.板页面.MouseDown += new System.Windows.Forms.MouseEventHandler(this.板页面_MouseDown);
			// 
			// 柱页面
			// 
			this.柱页面.AutoSize = false;
			this.柱页面.BackColor = System.Drawing.SystemColors.Control;
			this.柱页面.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("柱页面.BackgroundImage")));
			this.柱页面.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.柱页面.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.柱页面.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.柱页面.Image = ((System.Drawing.Image)(resources.GetObject("柱页面.Image")));
			this.柱页面.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.柱页面.Name = "柱页面";
			this.柱页面.Size = new System.Drawing.Size(90, 30);
			this.柱页面.Text = "柱页面";
			this.柱页面.MouseDown += new System.Windows.Forms.MouseEventHandler(this.柱页面_MouseDown);
			// 
			// 墙页面
			// 
			this.墙页面.AutoSize = false;
			this.墙页面.BackColor = System.Drawing.SystemColors.Control;
			this.墙页面.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("墙页面.BackgroundImage")));
			this.墙页面.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.墙页面.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.墙页面.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.墙页面.Image = ((System.Drawing.Image)(resources.GetObject("墙页面.Image")));
			this.墙页面.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.墙页面.Name = "墙页面";
			this.墙页面.Size = new System.Drawing.Size(90, 30);
			this.墙页面.Text = "墙页面";
			this.墙页面.Click += new System.EventHandler(this.墙ToolStripMenuItem_Click);
			// 
			// 连梁页面
			// 
			this.连梁页面.AutoSize = false;
			this.连梁页面.BackColor = System.Drawing.SystemColors.Control;
			this.连梁页面.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("连梁页面.BackgroundImage")));
			this.连梁页面.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.连梁页面.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.连梁页面.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.连梁页面.Image = ((System.Drawing.Image)(resources.GetObject("连梁页面.Image")));
			this.连梁页面.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.连梁页面.Name = "连梁页面";
			this.连梁页面.Size = new System.Drawing.Size(90, 30);
			this.连梁页面.Text = "连梁页面";
			this.连梁页面.Click += new System.EventHandler(this.连梁ToolStripMenuItem_Click);
			// 
			// 楼梯页面
			// 
			this.楼梯页面.AutoSize = false;
			this.楼梯页面.BackColor = System.Drawing.SystemColors.Control;
			this.楼梯页面.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("楼梯页面.BackgroundImage")));
			this.楼梯页面.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.楼梯页面.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.楼梯页面.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.楼梯页面.Image = ((System.Drawing.Image)(resources.GetObject("楼梯页面.Image")));
			this.楼梯页面.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.楼梯页面.Name = "楼梯页面";
			this.楼梯页面.Size = new System.Drawing.Size(90, 30);
			this.楼梯页面.Text = "楼梯页面";
			this.楼梯页面.Click += new System.EventHandler(this.楼梯ToolStripMenuItem_Click);
			// 
			// 基础页面
			// 
			this.基础页面.AutoSize = false;
			this.基础页面.BackColor = System.Drawing.SystemColors.Control;
			this.基础页面.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("基础页面.BackgroundImage")));
			this.基础页面.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.基础页面.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.基础页面.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.基础梁ToolStripMenuItem,
									this.筏板ToolStripMenuItem,
									this.承台ToolStripMenuItem,
									this.基坑ToolStripMenuItem});
			this.基础页面.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.基础页面.Image = ((System.Drawing.Image)(resources.GetObject("基础页面.Image")));
			this.基础页面.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.基础页面.Name = "基础页面";
			this.基础页面.Size = new System.Drawing.Size(90, 30);
			this.基础页面.Text = "基础页面";
			this.基础页面.MouseDown += new System.Windows.Forms.MouseEventHandler(this.基础页面_MouseDown);
			// 
			// 基础梁ToolStripMenuItem
			// 
			this.基础梁ToolStripMenuItem.Name = "基础梁ToolStripMenuItem";
			this.基础梁ToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
			this.基础梁ToolStripMenuItem.Text = "基础梁(&E)";
			this.基础梁ToolStripMenuItem.Click += new System.EventHandler(this.基础梁ToolStripMenuItem_Click);
			// 
			// 筏板ToolStripMenuItem
			// 
			this.筏板ToolStripMenuItem.Name = "筏板ToolStripMenuItem";
			this.筏板ToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
			this.筏板ToolStripMenuItem.Text = "筏板(&F)";
			this.筏板ToolStripMenuItem.Click += new System.EventHandler(this.筏板ToolStripMenuItem1_Click);
			// 
			// 承台ToolStripMenuItem
			// 
			this.承台ToolStripMenuItem.Name = "承台ToolStripMenuItem";
			this.承台ToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
			this.承台ToolStripMenuItem.Text = "承台(&C)";
			this.承台ToolStripMenuItem.Click += new System.EventHandler(this.承台ToolStripMenuItem1_Click);
			// 
			// 基坑ToolStripMenuItem
			// 
			this.基坑ToolStripMenuItem.Name = "基坑ToolStripMenuItem";
			this.基坑ToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
			this.基坑ToolStripMenuItem.Text = "基坑(&T)";
			this.基坑ToolStripMenuItem.Click += new System.EventHandler(this.基坑ToolStripMenuItem1_Click);
			// 
			// 小工具页面
			// 
			this.小工具页面.AutoSize = false;
			this.小工具页面.BackColor = System.Drawing.SystemColors.Control;
			this.小工具页面.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("小工具页面.BackgroundImage")));
			this.小工具页面.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.小工具页面.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.小工具页面.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.图层管理ToolStripMenuItem,
									this.递增编号ToolStripMenuItem,
									this.柱编号ToolStripMenuItem,
									this.梁编号ToolStripMenuItem,
									this.梁标注分层ToolStripMenuItem,
									this.删除重叠文字ToolStripMenuItem1,
									this.替换钢筋符号ToolStripMenuItem1,
									this.数量统计ToolStripMenuItem,
									this.其他工具ToolStripMenuItem});
			this.小工具页面.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.小工具页面.Image = ((System.Drawing.Image)(resources.GetObject("小工具页面.Image")));
			this.小工具页面.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.小工具页面.Name = "小工具页面";
			this.小工具页面.Size = new System.Drawing.Size(90, 30);
			this.小工具页面.Text = "CAD工具";
			this.小工具页面.MouseDown += new System.Windows.Forms.MouseEventHandler(this.小工具页面_MouseDown);
			// 
			// 图层管理ToolStripMenuItem
			// 
			this.图层管理ToolStripMenuItem.Name = "图层管理ToolStripMenuItem";
			this.图层管理ToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
			this.图层管理ToolStripMenuItem.Text = "图层管理・冻结";
			this.图层管理ToolStripMenuItem.Click += new System.EventHandler(this.图层管理ToolStripMenuItem_Click);
			// 
			// 递增编号ToolStripMenuItem
			// 
			this.递增编号ToolStripMenuItem.Name = "递增编号ToolStripMenuItem";
			this.递增编号ToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
			this.递增编号ToolStripMenuItem.Text = "递增编号・已支持跳号";
			this.递增编号ToolStripMenuItem.Click += new System.EventHandler(this.递增编号ToolStripMenuItem_Click);
			// 
			// 柱编号ToolStripMenuItem
			// 
			this.柱编号ToolStripMenuItem.Name = "柱编号ToolStripMenuItem";
			this.柱编号ToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
			this.柱编号ToolStripMenuItem.Text = "柱编号(AutoCAD)";
			this.柱编号ToolStripMenuItem.Click += new System.EventHandler(this.柱编号ToolStripMenuItem_Click);
			// 
			// 梁编号ToolStripMenuItem
			// 
			this.梁编号ToolStripMenuItem.Name = "梁编号ToolStripMenuItem";
			this.梁编号ToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
			this.梁编号ToolStripMenuItem.Text = "梁编号(AutoCAD)";
			this.梁编号ToolStripMenuItem.Click += new System.EventHandler(this.梁编号ToolStripMenuItem_Click);
			// 
			// 梁标注分层ToolStripMenuItem
			// 
			this.梁标注分层ToolStripMenuItem.Name = "梁标注分层ToolStripMenuItem";
			this.梁标注分层ToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
			this.梁标注分层ToolStripMenuItem.Text = "梁标注分层";
			this.梁标注分层ToolStripMenuItem.Click += new System.EventHandler(this.梁标注分层ToolStripMenuItem_Click);
			// 
			// 删除重叠文字ToolStripMenuItem1
			// 
			this.删除重叠文字ToolStripMenuItem1.Name = "删除重叠文字ToolStripMenuItem1";
			this.删除重叠文字ToolStripMenuItem1.Size = new System.Drawing.Size(158, 22);
			this.删除重叠文字ToolStripMenuItem1.Text = "删除重叠文字";
			this.删除重叠文字ToolStripMenuItem1.Click += new System.EventHandler(this.删除重叠文字ToolStripMenuItem_Click);
			// 
			// 替换钢筋符号ToolStripMenuItem1
			// 
			this.替换钢筋符号ToolStripMenuItem1.Name = "替换钢筋符号ToolStripMenuItem1";
			this.替换钢筋符号ToolStripMenuItem1.Size = new System.Drawing.Size(158, 22);
			this.替换钢筋符号ToolStripMenuItem1.Text = "替换钢筋符号";
			this.替换钢筋符号ToolStripMenuItem1.Click += new System.EventHandler(this.替换钢筋符号ToolStripMenuItem_Click);
			// 
			// 数量统计ToolStripMenuItem
			// 
			this.数量统计ToolStripMenuItem.Name = "数量统计ToolStripMenuItem";
			this.数量统计ToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
			this.数量统计ToolStripMenuItem.Text = "数量统计";
			this.数量统计ToolStripMenuItem.Click += new System.EventHandler(this.数量统计ToolStripMenuItem_Click);
			// 
			// 其他工具ToolStripMenuItem
			// 
			this.其他工具ToolStripMenuItem.Name = "其他工具ToolStripMenuItem";
			this.其他工具ToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
			this.其他工具ToolStripMenuItem.Text = "其他工具";
			this.其他工具ToolStripMenuItem.Click += new System.EventHandler(this.其他工具ToolStripMenuItem_Click);
			// 
			// 土木计算页面
			// 
			this.土木计算页面.AutoSize = false;
			this.土木计算页面.BackColor = System.Drawing.SystemColors.Control;
			this.土木计算页面.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("土木计算页面.BackgroundImage")));
			this.土木计算页面.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.土木计算页面.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.土木计算页面.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.土木计算页面.Image = ((System.Drawing.Image)(resources.GetObject("土木计算页面.Image")));
			this.土木计算页面.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.土木计算页面.Name = "土木计算页面";
			this.土木计算页面.Size = new System.Drawing.Size(90, 30);
			this.土木计算页面.Text = "土木计算";
			this.土木计算页面.Click += new System.EventHandler(this.土木计算ToolStripMenuItem_Click);
			// 
			// 备忘记录
			// 
			this.备忘记录.AutoSize = false;
			this.备忘记录.BackColor = System.Drawing.SystemColors.Control;
			this.备忘记录.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("备忘记录.BackgroundImage")));
			this.备忘记录.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.备忘记录.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.备忘记录.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.备忘记录.Image = ((System.Drawing.Image)(resources.GetObject("备忘记录.Image")));
			this.备忘记录.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.备忘记录.Name = "备忘记录";
			this.备忘记录.Size = new System.Drawing.Size(90, 30);
			this.备忘记录.Text = "备忘记录";
			this.备忘记录.Click += new System.EventHandler(this.备忘记录ToolStripMenuItem_Click);
			// 
			// E筋网
			// 
			this.E筋网.AutoSize = false;
			this.E筋网.BackColor = System.Drawing.SystemColors.Control;
			this.E筋网.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("E筋网.BackgroundImage")));
			this.E筋网.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.E筋网.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.E筋网.Image = ((System.Drawing.Image)(resources.GetObject("E筋网.Image")));
			this.E筋网.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.E筋网.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.E筋网.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.E筋网.Name = "E筋网";
			this.E筋网.Size = new System.Drawing.Size(90, 30);
			this.E筋网.Text = "MELRIVAN";
			this.E筋网.ToolTipText = "点击上传工程到云端";
			this.E筋网.Click += new System.EventHandler(this.E筋网_Click);
			// 
			// 墙
			// 
			this.墙.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
			this.墙.Image = ((System.Drawing.Image)(resources.GetObject("墙.Image")));
			this.墙.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.墙.Name = "墙";
			this.墙.Size = new System.Drawing.Size(88, 4);
			this.墙.Text = "墙";
			// 
			// toolStrip2
			// 
			this.toolStrip2.Dock = System.Windows.Forms.DockStyle.Right;
			this.toolStrip2.ImageScalingSize = new System.Drawing.Size(80, 32);
			this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.料表设置,
									this.钢筋图形,
									this.简单计算,
									this.常用文字,
									this.汇总料表,
									this.生成料牌,
									this.导出Excel,
									this.打印});
			this.toolStrip2.Location = new System.Drawing.Point(912, 25);
			this.toolStrip2.Name = "toolStrip2";
			this.toolStrip2.Size = new System.Drawing.Size(99, 414);
			this.toolStrip2.TabIndex = 2;
			// 
			// 料表设置
			// 
			this.料表设置.Image = ((System.Drawing.Image)(resources.GetObject("料表设置.Image")));
			this.料表设置.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.料表设置.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.料表设置.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.料表设置.Name = "料表设置";
			this.料表设置.Size = new System.Drawing.Size(96, 40);
			this.料表设置.Text = "料表设置";
			this.料表设置.Click += new System.EventHandler(this.料表设置_Click);
			// 
			// 钢筋图形
			// 
			this.钢筋图形.Image = ((System.Drawing.Image)(resources.GetObject("钢筋图形.Image")));
			this.钢筋图形.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.钢筋图形.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.钢筋图形.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.钢筋图形.Name = "钢筋图形";
			this.钢筋图形.Size = new System.Drawing.Size(96, 40);
			this.钢筋图形.Text = "钢筋图形";
			this.钢筋图形.ToolTipText = "钢筋图形库";
			this.钢筋图形.Click += new System.EventHandler(this.钢筋图形_Click);
			// 
			// 简单计算
			// 
			this.简单计算.Image = ((System.Drawing.Image)(resources.GetObject("简单计算.Image")));
			this.简单计算.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.简单计算.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.简单计算.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.简单计算.Name = "简单计算";
			this.简单计算.Size = new System.Drawing.Size(96, 40);
			this.简单计算.Text = "简单计算";
			this.简单计算.Click += new System.EventHandler(this.简单计算_Click);
			// 
			// 常用文字
			// 
			this.常用文字.Image = ((System.Drawing.Image)(resources.GetObject("常用文字.Image")));
			this.常用文字.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.常用文字.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.常用文字.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.常用文字.Name = "常用文字";
			this.常用文字.Size = new System.Drawing.Size(96, 40);
			this.常用文字.Text = "常用文字";
			this.常用文字.Click += new System.EventHandler(this.常用文字_Click);
			// 
			// 汇总料表
			// 
			this.汇总料表.Image = ((System.Drawing.Image)(resources.GetObject("汇总料表.Image")));
			this.汇总料表.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.汇总料表.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.汇总料表.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.汇总料表.Name = "汇总料表";
			this.汇总料表.Size = new System.Drawing.Size(96, 40);
			this.汇总料表.Text = "汇总料表";
			this.汇总料表.Click += new System.EventHandler(this.汇总料表_Click);
			// 
			// 生成料牌
			// 
			this.生成料牌.Image = ((System.Drawing.Image)(resources.GetObject("生成料牌.Image")));
			this.生成料牌.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.生成料牌.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.生成料牌.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.生成料牌.Name = "生成料牌";
			this.生成料牌.Size = new System.Drawing.Size(96, 42);
			this.生成料牌.Text = "生成料牌";
			this.生成料牌.Click += new System.EventHandler(this.生成料牌_Click);
			// 
			// 导出Excel
			// 
			this.导出Excel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.导出Excel.Image = ((System.Drawing.Image)(resources.GetObject("导出Excel.Image")));
			this.导出Excel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.导出Excel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.导出Excel.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.导出Excel.Name = "导出Excel";
			this.导出Excel.Size = new System.Drawing.Size(96, 36);
			this.导出Excel.Text = "导出Excel";
			this.导出Excel.Click += new System.EventHandler(this.导出Excel_Click);
			// 
			// 打印
			// 
			this.打印.Image = ((System.Drawing.Image)(resources.GetObject("打印.Image")));
			this.打印.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.打印.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.打印.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.打印.Name = "打印";
			this.打印.Size = new System.Drawing.Size(96, 40);
			this.打印.Text = "打印";
			this.打印.Click += new System.EventHandler(this.打印_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.toolStripStatusLabel1,
									this.toolStripProgressBar1});
			this.statusStrip1.Location = new System.Drawing.Point(0, 439);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(1011, 24);
			this.statusStrip1.TabIndex = 47;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(156, 19);
			this.toolStripStatusLabel1.Text = "等待放入E筋CAD往期楼层";
			// 
			// toolStripProgressBar1
			// 
			this.toolStripProgressBar1.Name = "toolStripProgressBar1";
			this.toolStripProgressBar1.Size = new System.Drawing.Size(300, 18);
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 1800000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// timer2
			// 
			this.timer2.Enabled = true;
			this.timer2.Interval = 3600000;
			this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1011, 463);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.toolStrip2);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.menuStrip1);
			this.Controls.Add(this.statusStrip1);
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.Name = "MainForm";
			this.Text = "OBDENEX-学习版";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MainForm_KeyPress);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.明细表.ResumeLayout(false);
			this.明细表.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgv1)).EndInit();
			this.汇总表.ResumeLayout(false);
			this.汇总表.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgv2)).EndInit();
			this.封面.ResumeLayout(false);
			this.封面.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView3)).EndInit();
			this.统计表.ResumeLayout(false);
			this.统计表.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgv4)).EndInit();
			this.tabControl2.ResumeLayout(false);
			this.表单管理.ResumeLayout(false);
			this.表单管理.PerformLayout();
			this.构件索引.ResumeLayout(false);
			this.简图库.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgv5)).EndInit();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.toolStrip2.ResumeLayout(false);
			this.toolStrip2.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
