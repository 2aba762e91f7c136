/*
 * Builds and starts the main window of a rebar schedule application. The constructor reads the
 * display scale, creates the designer controls and loads settings from XML files and application
 * settings through GetValue. It then connects the detail, summary, statistics and sketch grids and
 * the file tree to shared setup objects and event handlers. MainForm_Load refreshes the tree,
 * starts two background threads, runs the startup and authorization checks, and loads the cover
 * images. It then enables tools according to EssInfo.state. Grids, tree and Acad all hold the same
 * t_setup and g_setup instances, so replacing either field after the constructor would leave those
 * holders on the old object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Media;
using System.Web.Script.Serialization;
using DataTables;
using Publics;
using Ediagram;
using Zegapain;
using Pillar;
using Beam;
using Floor;
using Wall;
using Fajspain;
using Zujspain;
using JiSuiKen;
using FoldedBeam;
using Basict;
using CEC;
using Tool;
using Microsoft.VisualBasic;
using FilesList;

namespace UI
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Replaced in GetValue by the instance read from essential.xml when that file loads. Its
        /// instance fields ful, rea, dqsz and time are then compared with or copied into static
        /// EssInfo members.
        /// </summary>
        private EssInfo essInfo = new EssInfo();
        /// <summary>
        /// Global options, replaced from GlobalSetup.xml in GetValue. dszdbc drives the timer2
        /// interval, fgkkd the splitter position, and xtyyts is cleared when sound setup fails in
        /// MainForm_Load.
        /// </summary>
        GlobalSetup g_setup = new GlobalSetup();
        /// <summary>
        /// Table setup shared by reference with DetailGrid, SummaryGrid and FileTree. GetValue may
        /// swap it for the content of mxbsz.xml, which is why the constructor hands it out only
        /// after GetValue returns.
        /// </summary>
        TableSetup t_setup = new TableSetup();
        Methods Helper = new Methods();
        FormDiagram formDiagram;
        Lang_Form liangForm;
        FormLiang liangForm_new;
        JiSuiKen.Form1 jiSuiKenForm;
        FloorForm floorForm;    //楼板配筋窗体 
        HuaFenDuanXian fenduanxianForm;
        PillarForm pillarForm;  //柱钢筋生成窗体
        WallForm wallForm;  //剪力墙钢筋生成窗体   
        TieBeamForm tieBeamForm;
        FabanForm fabanForm;    //筏板配筋窗体
        FoldedBeamForm foldedBeamForm;    //斜梁配筋窗体 
        CECForm CECForm;
        Document doc = new Document();
        /// <summary>
        /// Configuration root ending in a backslash. Later code appends paths starting with ".\\",
        /// and Windows resolves that "." segment to this same folder.
        /// </summary>
        string setPath = Application.StartupPath + "\\e\\config\\";
        /// <summary>
        /// Folder that the constructor creates when it does not exist yet.
        /// </summary>
        string gjbPath = Application.StartupPath + "\\gjb\\";
        private static SoundPlayer player;
        /// <summary>
        /// Starts as DetailGrid once the constructor has wired the grids.
        /// </summary>
        DataGridView ActiveGrid;
        object obj;
        int curRow = -1, curCol;
        LiaoBiao ScheduleTable = new LiaoBiao();
        ContextMenuStrip contextMenuStrip2;
        Publics.MyTextBox TextEditor = new Publics.MyTextBox();
        ContextMenuStrip contextMenuStrip3 = new ContextMenuStrip();
        ContextMenuStrip contextMenuStrip5 = new ContextMenuStrip();
        /// <summary>
        /// Set in MainForm_Load to 60 when Helper.szdq(1) returns 59 characters, and to 59 for any
        /// other length.
        /// </summary>
        int TitleLengthFlag;
        /// <summary>
        /// Copied from the num setting after GetValue has possibly incremented it. MainForm_Load
        /// calls Helper.jcxtwj when it is 8 or above 15.
        /// </summary>
        int syts;
        ArrayList inout_arrL = new ArrayList();
        int ZoneIndex;
        bool upCell;
        protected ArrayList copyDgvData = new ArrayList();
        System.Data.DataTable newTable;
        List<string[]> list_ToCad = new List<string[]>();
        int ExportIndex;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 设置SToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 系统设置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 插入ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 复制ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 粘贴ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除选定行ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 插入复制行ToolStripMenuItem;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage 明细表;
        private System.Windows.Forms.TabPage 汇总表;
        private System.Windows.Forms.Button SS_Open;
        private System.Windows.Forms.TabPage 封面;
        private System.Windows.Forms.DataGridView dataGridView3;
        private System.Windows.Forms.TextBox textBox_rq;
        private System.Windows.Forms.TextBox textBox_bh;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.TextBox textBox_bw;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TextBox textBox_xm;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBox_ldbh;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox textBox_ldbh1;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Button SS_Saveas;
        private System.Windows.Forms.ToolStripMenuItem CAD工具TToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 帮助HToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem e筋论坛ToolStripMenuItem;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage 表单管理;
        private System.Windows.Forms.TabPage 构件索引;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton 钢筋图形;
        private System.Windows.Forms.ToolStripButton 料表设置;
        private System.Windows.Forms.ToolStripButton 简单计算;
        private System.Windows.Forms.ToolStripButton 常用文字;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.TreeView treeView2;
        private System.Windows.Forms.ToolStripButton 生成料牌;
        private System.Windows.Forms.ToolStripButton 墙;
        private System.Windows.Forms.ToolStripButton 打印;
        private System.Windows.Forms.ToolStripButton 墙页面;
        private System.Windows.Forms.ToolStripButton 连梁页面;
        private System.Windows.Forms.ToolStripButton 土木计算页面;
        private System.Windows.Forms.ToolStripButton 汇总料表;
        private System.Windows.Forms.Button button_Save;
        private System.Windows.Forms.Button button_Rework;
        private System.Windows.Forms.Button button_Undo;
        private System.Windows.Forms.ToolStripDropDownButton 小工具页面;
        private System.Windows.Forms.ToolStripMenuItem 梁编号ToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton 楼梯页面;
        private System.Windows.Forms.ToolStripMenuItem 递增编号ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 柱编号ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除重叠文字ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 图层管理ToolStripMenuItem;
        private System.Windows.Forms.Label label_lbmc;
        private System.Windows.Forms.TabPage 统计表;
        private System.Windows.Forms.Label label_tjzl;
        private System.Windows.Forms.ToolStripMenuItem 梁标注分层ToolStripMenuItem;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button SS_Save;
        private System.Windows.Forms.ToolStripDropDownButton 基础页面;
        private System.Windows.Forms.ToolStripMenuItem 筏板ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 承台ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 基坑ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 基础ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 筏板ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 承台ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 基坑ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 关于EJINToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 递增编号ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 梁编号ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 柱编号ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 图层管理ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 删除重叠文字ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 梁标注分层ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 小工具ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 通长筋接头分解ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除0根数行ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 计算构件重量ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 清除构件重量ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 替换钢筋符号ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 替换钢筋符号ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripButton 导出Excel;
        private System.Windows.Forms.ToolStripButton 导出PDF;
        private System.Windows.Forms.ToolStripButton 斜屋面梁;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.ToolStripDropDownButton 柱页面;
        private System.Windows.Forms.ToolStripMenuItem 数据表ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 平面图ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 使用帮助ToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton 板页面;
        private System.Windows.Forms.ToolStripMenuItem 分段通长筋ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 楼层板ToolStripMenuItem;
        private System.Windows.Forms.TextBox textBox_bz;
        private System.Windows.Forms.Button 打印索引;
        private System.Windows.Forms.ToolStripButton 备忘记录;
        private System.Windows.Forms.ToolStripMenuItem 调整料表行高ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 计算器ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 缩尺分解ToolStripMenuItem;
        private System.Windows.Forms.Button 再汇总;
        private System.Windows.Forms.ToolStripMenuItem 其他工具ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 其他工具ToolStripMenuItem1;
        private System.Windows.Forms.Label label_bz;
        private System.Windows.Forms.ToolStripMenuItem 在线视频ToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton 人防页面;
        private System.Windows.Forms.ToolStripMenuItem 模块设计器ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 人防计算ToolStripMenuItem;
        private System.Windows.Forms.Button 竖向合计;
        private System.Windows.Forms.ToolStripMenuItem 数量统计ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 数量统计ToolStripMenuItem1;
        private System.Windows.Forms.TextBox textBox_xtcs;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label_xtcs;
        private System.Windows.Forms.Label label_tjbw;
        private System.Windows.Forms.ToolStripMenuItem 屏幕截图ToolStripMenuItem;
        private System.Windows.Forms.Label label_wjcc1;
        private System.Windows.Forms.Label label_wjcd;
        private System.Windows.Forms.CheckBox checkBox_lock;
        private System.Windows.Forms.TextBox textBox_ydy;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage 简图库;
        private System.Windows.Forms.Button 保存常用简图;
        private System.Windows.Forms.ComboBox comboBox_jtqx;
        private System.Windows.Forms.ComboBox comboBox_jtfl;
        private System.Windows.Forms.DataGridView SketchGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn bianhao;
        private System.Windows.Forms.DataGridViewTextBoxColumn gangjinjiantu;
        private System.Windows.Forms.Label label_lbmc1;
        private System.Windows.Forms.Button button_Backup;
        private System.Windows.Forms.ToolStripButton E筋网;
        private System.Windows.Forms.ToolStripMenuItem CAD图形到料表ToolStripMenuItem;
        private System.Windows.Forms.Button 同步明细表;
        private System.Windows.Forms.Button 全部分解;
        private System.Windows.Forms.ToolStripDropDownButton 梁页面;
        private System.Windows.Forms.ToolStripMenuItem 梁ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 梁新ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 三维基坑ToolStripMenuItem;
        private DataTables.MingXiBiao DetailGrid;
        private DataTables.MingXiBiao SummaryGrid;
        private DataTables.TongYongBiao StatisticsGrid;
        private FilesList.TreeViews FileTree;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStripMenuItem 梁新拾取ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 基础梁ToolStripMenuItem;
        private System.Windows.Forms.Label 新增楼层;
        private System.Windows.Forms.Label 新增栋号;
        private System.Windows.Forms.Label 新增料表;
        private System.Windows.Forms.Label 新增区段;

        /// <summary>
        /// Order matters here. GetDisplayZoom sets the scale factor, and InitializeComponent
        /// creates the controls that GetValue and the wiring below touch. GetValue must run before
        /// the grids receive t_setup, or they would keep the default instance from the field
        /// initializer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MainForm()
        {

            GetDisplayZoom();
            InitializeComponent();
            // Creating the folder up front means later code can write into gjbPath without
            // checking whether it exists.
            if (!Directory.Exists(gjbPath)) Directory.CreateDirectory(gjbPath);
            GetValue();
            // When Helper.jcsfcs returns false, the process ends here, before any grid is wired.
            if (!Helper.jcsfcs()) Environment.Exit(0);

            // Example: with num at 7 and a mismatching rea, GetValue raises num to 8, so syts
            // becomes 8 and MainForm_Load runs Helper.jcxtwj.
            syts = (int)Properties.Settings.Default.num;

            // DetailGrid receives the shared setup and the cover text boxes and lock box before
            // NewTable, so the new table is built with those references in place.
            DetailGrid.t_setup = t_setup;
            DetailGrid.goujian = "料表";
            DetailGrid.textBox_ldbh = textBox_ldbh;
            DetailGrid.textBox_xtcs = textBox_xtcs;
            DetailGrid.textBox_ydy = textBox_ydy;
            DetailGrid.checkBox_lock = checkBox_lock;
            DetailGrid.NewTable();
            // The detail and summary grids share one double-click handler and one mouse-down
            // handler, so those handlers see whichever grid raised the event as sender.
            DetailGrid.CellDoubleClick += dataGridView_CellDoubleClick;
            DetailGrid.CellMouseDown += dataGridView_CellMouseDown;

            ActiveGrid = DetailGrid;

            SummaryGrid.tempSave = false;
            SummaryGrid.t_setup = t_setup;
            SummaryGrid.goujian = "料单";
            SummaryGrid.NewTable();
            SummaryGrid.CellDoubleClick += dataGridView_CellDoubleClick;
            SummaryGrid.CellMouseDown += dataGridView_CellMouseDown;

            StatisticsGrid.tempSave = false;
            StatisticsGrid.filter = false;
            StatisticsGrid.number = false;
            // Column headers of the statistics grid get their own font. The grid is then placed on
            // the 统计表 tab at runtime rather than by the designer.
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            StatisticsGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            统计表.Controls.Add(StatisticsGrid);
            StatisticsGrid.CellBeginEdit += new DataGridViewCellCancelEventHandler(dgv4_CellBeginEdit);
            StatisticsGrid.CellMouseDown += new DataGridViewCellMouseEventHandler(dgv4_CellMouseDown);
            StatisticsGrid.CellValueChanged += new DataGridViewCellEventHandler(dgv4_CellValueChanged);

            // FileTree points both mingxibiao and dgv1 at DetailGrid, and dgv4 at StatisticsGrid.
            // Labels and text boxes are passed in so the tree can update them directly when a node
            // is chosen.
            FileTree.ImageList = imageList1;
            FileTree.t_setup = t_setup;
            FileTree.mingxibiao = DetailGrid;
            FileTree.dgv1 = DetailGrid;
            FileTree.dgv4 = StatisticsGrid;
            FileTree.label_lbmc = label_lbmc;
            FileTree.label_tjbw = label_tjbw;
            FileTree.label_tjzl = label_tjzl;
            FileTree.checkBox_lock = checkBox_lock;
            FileTree.textBox_ydy = textBox_ydy;
            FileTree.textBox_xtcs = textBox_xtcs;
            FileTree.NodeMouseClick += treeView1_NodeMouseClick;
            // The context menu belongs to FileTree; taking its reference here lets
            // contextMenuStrip2_ItemClicked handle clicks made on the tree's menu.
            contextMenuStrip2 = FileTree.contextMenuStrip2;
            contextMenuStrip2.ItemClicked += contextMenuStrip2_ItemClicked;
            contextMenuStrip3.ItemClicked += contextMenuStrip3_ItemClicked;
            TextEditor.MouseDown += tex_MouseDown;
            // Length-unit settings from t_setup reach the diagram list only after GetValue has
            // loaded them.
            Ediagram.List_diagram.SetDanwei(t_setup.Lb_cddwxs, t_setup.Lb_jtcdqz);
            SketchGrid.RowPostPaint += new DataGridViewRowPostPaintEventHandler(dgv5_RowPostPaint);
            SketchGrid.CellMouseDown += new DataGridViewCellMouseEventHandler(dgv5_CellMouseDown);
            SketchGrid.CellDoubleClick += new DataGridViewCellEventHandler(dgv5_CellDoubleClick);
            SketchGrid.CellPainting += dgv5_CellPainting;
            // The sketch grid cannot be edited in place; its cells are handled through the
            // double-click, mouse-down and painting handlers wired above.
            SketchGrid.ReadOnly = true;
            SketchGrid.ShowCellToolTips = false;
            SketchGrid.Columns[0].DefaultCellStyle.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular);

            // Scaling applies only above 1. At 1.25 the base column widths 45 and 144 and the row
            // height 36 become 56.25, 180 and 45 before Helper.ceiling with step 1 turns them into
            // integers.
            if (EssInfo.xtxsbl > 1)
            {
                SketchGrid.Columns[0].Width = Helper.ceiling((45 * EssInfo.xtxsbl), 1);
                SketchGrid.Columns[1].Width = Helper.ceiling((144 * EssInfo.xtxsbl), 1);
                SketchGrid.RowTemplate.Height = Helper.ceiling((36 * EssInfo.xtxsbl), 1);
            }
            contextMenuStrip5.ItemClicked += new ToolStripItemClickedEventHandler(contextMenuStrip5_ItemClicked);
            treeView2.NodeMouseClick += new TreeNodeMouseClickEventHandler(treeView2_NodeMouseClick);
        }

        /// <summary>
        /// Runs after the constructor. The order of steps is: refresh the tree, prepare sound,
        /// start background threads, run helper checks and authorization, set the cover images and
        /// title, then enable tools and reset the save state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MainForm_Load(object sender, EventArgs e)
        {
            
            // Key events go to form-level handlers before the focused control, so shortcuts such
            // as the Ctrl+S shown in the tooltips can work from any grid.
            KeyPreview = true;
            // ful is kept only if it equals the text plus EssInfo.num. GetValue sets num to
            // today's day only when mxbsz.xml loaded; otherwise num keeps its default value.
            if (essInfo.ful + "" != "E筋网" + EssInfo.num) essInfo.ful = "";
            // Example: syts 8 or 16 triggers the check with the fp setting; 9 through 15 skip it.
            if (syts == 8 || syts > 15) Helper.jcxtwj(UI.Properties.Settings.Default.fp);            
            FileTree.RefreshTreeView();
            // Acad needs g_setup before NewBoFang. If NewBoFang throws anything, the exception is
            // swallowed and only the sound option is switched off.
            Acad.g_setup = g_setup;
            try
            {
                Acad.NewBoFang();
            }
            catch
            {
                g_setup.xtyyts = false;//无法创建，那就关闭播放声音功能
            }

            梁分析.Radio = Acad.BoFang;
            // Both threads are background threads, so neither keeps the process alive after the
            // main window closes.
            Thread thread = new Thread(StartPipeServer);
            thread.IsBackground = true;
            thread.Start();

            Thread td = new Thread(GetVersionInfo);
            td.IsBackground = true;
            td.Start();

            Helper.getInof();
            AddExtendedFunctionMenu();
            CleanFile();
            Helper.jianchaEjisuan();
            // CheckOnlineUpdate may end the process, so the rest of Load runs only when
            // authorization succeeds.
            CheckOnlineUpdate();
            // A Fmdwmc value longer than 200 characters is treated as image data for
            // StringToImage. A shorter value falls back to the logo file in the images folder.
            if (t_setup.Fmdwmc.Length > 200)
            {
                pictureBox1.Image = DetailGrid.StringToImage(t_setup.Fmdwmc);
            }
            else
            {
                pictureBox1.Image = new Bitmap(Application.StartupPath + "\\images\\logo.jpg");
            }
            // Image.FromFile keeps the file open for as long as the image is in use.
            pictureBox2.Image = Image.FromFile(Application.StartupPath + "\\e\\config\\二维码文字版.png");
            string szdq = Helper.szdq(1);
            TitleLengthFlag = szdq.Length == 59 ? 60 : 59;

            ToolTip toolTip8 = new ToolTip();
            toolTip8.AutoPopDelay = 5000;
            toolTip8.InitialDelay = 1000;
            toolTip8.ReshowDelay = 500;
            toolTip8.ShowAlways = true;
            toolTip8.SetToolTip(button_Save, "保存(Ctrl+S)");
            toolTip8.SetToolTip(button_Backup, "备份到当前工作路径[杯号文件_料单1]");
            toolTip8.SetToolTip(button_Undo, "撤消(Ctrl+Z)");
            toolTip8.SetToolTip(button_Rework, "恢复(Ctrl+Y)");

            // Both branches set the same title. Only a non-zero state also disables the listed
            // tools and menu items.
            if (EssInfo.state == 0)
            {
                Text = "OBDENEX-专业版";
            }
            else
            {
                Text = "OBDENEX-专业版";
                斜屋面梁.Enabled = false;
                梁页面.Enabled = false;
                人防计算ToolStripMenuItem.Enabled = false;
                楼层板ToolStripMenuItem.Enabled = false;
                分段通长筋ToolStripMenuItem.Enabled = false;
                数据表ToolStripMenuItem.Enabled = false;
                平面图ToolStripMenuItem.Enabled = false;
                料表设置.Enabled = false;
            }

            DetailGrid.leri(szdq);
            // The form starts with the save button disabled and the static bool_save flag cleared.
            button_Save.Enabled = false;
            TableSetup.bool_save = false;
            toolStripProgressBar1.Visible = false;         
            comboBox_jtfl.Text = "常规筋图";
            comboBox_jtqx.Text = "窗口编辑";
            // The splitter position comes from g_setup, so it reflects the value loaded from
            // GlobalSetup.xml.
            splitContainer1.SplitterDistance=g_setup.fgkkd;            
        }
        
        /// <summary>
        /// Only Windows 6.0 and 6.1 (Vista, Server 2008, Windows 7) read the screen DPI; XP and any
        /// other version leave EssInfo.xtxsbl unchanged. Example: 144 DPI gives 1.5, while 96 DPI
        /// matches no branch and keeps the previous value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void GetDisplayZoom()
        {
            OperatingSystem osInfo = Environment.OSVersion;
            Version v = osInfo.Version;
            // Sys is used only for the comparison below; it is not stored anywhere.
            string Sys = "";
            if (v.Major == 5 && v.Minor == 1)
            {
                Sys = "WindowsXP";
            }
            else if (v.Major == 6 && v.Minor == 0)
            {
                Sys = "WindowsVista或WindowsServer2008";
            }
            else if (v.Major == 6 && v.Minor == 1)
            {
                Sys = "Windows7";
            }
            if (Sys == "Windows7" || Sys == "WindowsVista或WindowsServer2008")
            {
                float fx, fy;
                Graphics g;
                g = this.CreateGraphics();
                fx = g.DpiX;
                fy = g.DpiY;
                if (fx == 120)
                    EssInfo.xtxsbl = 1.25f;
                else if (fx == 144)
                    EssInfo.xtxsbl = 1.5f;
                else if (fx == 192)
                    EssInfo.xtxsbl = 2;
            }
        }

        /// <summary>
        /// Reads the current authorization text. If that text lacks "已授权", it fetches a new text
        /// online, or shows a message and exits when offline. Exceptions are swallowed and leave
        /// str at its last value. In the end the process exits unless str contains "授权有效". Example:
        /// a text containing "已授权" but not "授权有效" skips the online step and still exits.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void CheckOnlineUpdate()
        {
            string str = Helper.dqszxx();
            try
            {
                if (!str.Contains("已授权"))
                {
                    if (Methods.IsConnected())
                    {
                        str = Helper.gxjms();//在线授权
                    }
                    else
                    {
                        MessageBox.Show("读授权书失败，无法检测授权是否已到期，请在可联网情况下运行程序！", "友情提醒！", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Environment.Exit(0);
                    }
                }
            }
            catch
            {
            }
            if (!str.Contains("授权有效")) Environment.Exit(0);            
        }

        /// <summary>
        /// Loads startup state in this order: essential.xml, GlobalSetup.xml, the sketch data file,
        /// and the table setup from the current configuration folder. It then copies values into
        /// static fields and adjusts the counters kept in application settings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void GetValue()
        {
            // When essential.xml is missing or cannot be read, obj is null. In that case essInfo and
            // its static paths stay at their defaults.
            obj = essInfo.XmlDeserialize(Application.StartupPath + @"\essential.xml");
            if (obj != null)
            {
                essInfo = (EssInfo)obj;
                // dqszPath becomes setPath plus the configuration folder name read from the file.
                // Every later table-setup path is built from it.
                EssInfo.dqszPath = setPath + essInfo.dqsz + "\\";
                EssInfo.maxTime = essInfo.time;
                // The stored user name and password are GZip-decompressed from application
                // settings into the static request header.
                EssInfo.header.UserName = E_dgv.GZipDecompressString(Properties.Settings.Default.u);
                EssInfo.header.PassWord = E_dgv.GZipDecompressString(Properties.Settings.Default.p);
            }

            obj = g_setup.XmlDeserialize(setPath + ".\\GlobalSetup.xml");
            if (obj != null) g_setup = (GlobalSetup)obj;
            #region
            // dszdbc is minutes between automatic saves. Example: "10" gives 600000 ms, and "30"
            // is lowered to 29, giving 1740000 ms. Zero, negative or non-numeric text (as judged
            // by TextToInt) disables timer2.
            if (Helper.TextToInt(g_setup.dszdbc) > 0)
            {
                int tim = Helper.TextToInt(g_setup.dszdbc);
                if (tim == 30) tim -= 1;
                timer2.Interval = tim * 60000;
            }
            else
            {
                timer2.Enabled = false;
            }
            #endregion

            // If the file is missing, only a message is shown; loading continues without the
            // sketch data.
            if (File.Exists(setPath + @"\一键TCZ.txt")) Helper.huoqujiantushuju();
            else MessageBox.Show("\n缺少所需配置文件，程序无法运行，请重新拷贝安装程序，并正常运行", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // The deserialized object is used only when mxbsz.xml exists; otherwise the else
            // branch builds a fresh setup.
            obj = t_setup.XmlDeserialize(EssInfo.dqszPath + ".\\mxbsz.xml");
            if (File.Exists(EssInfo.dqszPath + ".\\mxbsz.xml"))
            {
                t_setup = (TableSetup)obj;
                JavaScriptSerializer jss = new JavaScriptSerializer();
                // Llzl can be a long JSON string. Raising MaxJsonLength avoids the serializer's
                // default length limit when it is read back as a list of string arrays for
                // gangjinzhongliang.
                jss.MaxJsonLength = int.MaxValue;
                List<string[]> list = jss.Deserialize<List<string[]>>(t_setup.Llzl);
                t_setup.gangjinzhongliang(t_setup, list);
                // Row heights below 30 are reset to 45. Example: 20 becomes 45, while 30 is kept.
                if (t_setup.Lb_hg < 30) t_setup.Lb_hg = 45;
                // Setting num to today's day of the month is what the comparisons with "E筋网" +
                // num, here and in MainForm_Load, are made against.
                EssInfo.num = DateTime.Now.Day;
            }
            else
            {
                // Without mxbsz.xml, the template folder 临时目录 is copied to 工程配置文件 if that folder
                // is missing. That folder then becomes the current configuration, with a
                // TableSetup filled by SetValue.
                string path = setPath + ".\\工程配置文件";
                if (!Directory.Exists(path))
                    Helper.CopyDirectory(setPath + ".\\临时目录", setPath + ".\\工程配置文件", "");
                essInfo.dqsz = "工程配置文件";
                EssInfo.dqszPath = setPath + essInfo.dqsz + "\\";
                t_setup = new TableSetup();
                t_setup.SetValue(t_setup);
            }
            // DetailGrid.t_setup is set here because the constructor assigns it only after
            // GetValue returns. The counter is then reset to 0 and saved, so this step runs once
            // per time the counter passes 10.
            if (Properties.Settings.Default.IntegerOption > 10)
            {
                DetailGrid.t_setup = t_setup;
                DetailGrid.lbcl(Helper.qddywj(Properties.Settings.Default.ToolNames));
                Properties.Settings.Default.IntegerOption = 0;
                Properties.Settings.Default.Save();
            }
            // Static copies let TableSetup code read the configuration path and the ygdbwg option
            // without a reference to this form.
            TableSetup.dqszPath = EssInfo.dqszPath;
            TableSetup.ygdbwg = g_setup.ygdbwg;
            Properties.Settings.Default.maxTime = essInfo.time;
            // A mismatch clears rea and raises both num and IntegerOption by one. Those two
            // increments are not saved in this method; the constructor reads num into syts right
            // after GetValue returns.
            if (essInfo.rea != "E筋网" + EssInfo.num)
            {
                essInfo.rea = "";
                Properties.Settings.Default.num += 1;
                Properties.Settings.Default.IntegerOption += 1;
            }
        }
    }
}
