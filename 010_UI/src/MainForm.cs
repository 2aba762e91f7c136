/*
 * Declares the state of the main window: the controls it holds (menus, tool strips, tab pages,
 * grids, text boxes, labels and two timers), references to shared setup objects, helper and
 * sub-form instances, and the close-down logic that releases the component container. Shared setup
 * objects are read from the static Infomation.Ess_Info holder when the form is constructed. Each
 * sub-form is created by a field initializer. Field initializers run before any constructor body,
 * so all of these objects already exist when the constructor starts.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Threading;
using System.Windows.Forms;
using Zegapain;

#endregion

namespace UI
{
    ///<summary>
    /// Description of MainForm.
    ///</summary>
    public partial class MainForm : Form
    {
        #region 窗体字段
        
        #region 控件
        /// <summary>
        /// Holds components that are not child controls. Dispose releases it only when it is not
        /// null, so a form that never created it still closes without error.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem 设置SToolStripMenuItem;
        private ToolStripMenuItem 系统设置ToolStripMenuItem;
        private ToolStripMenuItem 插入ToolStripMenuItem;
        private ToolStripMenuItem 复制ToolStripMenuItem;
        private ToolStripMenuItem 粘贴ToolStripMenuItem;
        private ToolStripMenuItem 删除选定行ToolStripMenuItem;
        private ToolStripMenuItem 插入复制行ToolStripMenuItem;
        /// <summary>
        /// Shared image store for the menus, tool strips or tabs that point to it. Removing or
        /// reordering images changes what those controls show by index.
        /// </summary>
        private ImageList imageList1;
        private TabControl tabControl1;
        private TabPage 明细表;
        private TabPage 汇总表;
        private Button SS_Open;
        private TabPage 封面;
        private DataGridView dataGridView3;
        private TextBox textBox_rq;
        private TextBox textBox_bh;
        private Label label6;
        private Label label5;
        private PictureBox pictureBox2;
        private TextBox textBox_bw;
        private PictureBox pictureBox1;
        private TextBox textBox_xm;
        private Label label4;
        private TextBox textBox_ldbh;
        private Label label17;
        private TextBox textBox_ldbh1;
        private Label label18;
        private Button SS_Saveas;
        private ToolStripMenuItem CAD工具TToolStripMenuItem;
        private ToolStripMenuItem 帮助HToolStripMenuItem;
        private ToolStripMenuItem e筋论坛ToolStripMenuItem;
        private TabControl tabControl2;
        private TabPage 表单管理;
        private TabPage 构件索引;
        private ToolStrip toolStrip1;
        private ToolStrip toolStrip2;
        private ToolStripButton 钢筋图形;
        private ToolStripButton 料表设置;
        private ToolStripButton 简单计算;
        private ToolStripButton 常用文字;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private TreeView treeView2;
        private ToolStripButton 生成料牌;
        private ToolStripButton 墙;
        private ToolStripButton 打印;
        private ToolStripButton 墙页面;
        private ToolStripButton 连梁页面;
        private ToolStripButton 土木计算页面;
        private ToolStripButton 汇总料表;
        private Button button_Save;
        private Button button_Rework;
        private Button button_Undo;
        private ToolStripDropDownButton 小工具页面;
        private ToolStripMenuItem 梁编号ToolStripMenuItem;
        private ToolStripButton 楼梯页面;
        private ToolStripMenuItem 递增编号ToolStripMenuItem;
        private ToolStripMenuItem 柱编号ToolStripMenuItem;
        private ToolStripMenuItem 删除重叠文字ToolStripMenuItem1;
        private ToolStripMenuItem 图层管理ToolStripMenuItem;
        private Label label_lbmc;
        private TabPage 统计表;
        private Label label_tjzl;
        private ToolStripMenuItem 梁标注分层ToolStripMenuItem;
        /// <summary>
        /// Fully qualified because both System.Threading and System.Windows.Forms are imported and
        /// each defines a Timer. A plain Timer here would not compile as an ambiguous reference.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private Button SS_Save;
        private ToolStripDropDownButton 基础页面;
        private ToolStripMenuItem 筏板ToolStripMenuItem;
        private ToolStripMenuItem 承台ToolStripMenuItem;
        private ToolStripMenuItem 基坑ToolStripMenuItem;
        private ToolStripMenuItem 基础ToolStripMenuItem;
        /// <summary>
        /// Names that differ only by a trailing 1 are separate fields. Each such pair is two
        /// distinct menu items, so a change made to one does not reach its twin.
        /// </summary>
        private ToolStripMenuItem 筏板ToolStripMenuItem1;
        private ToolStripMenuItem 承台ToolStripMenuItem1;
        private ToolStripMenuItem 基坑ToolStripMenuItem1;
        private ToolStripMenuItem 关于EJINToolStripMenuItem;
        private ToolStripMenuItem 递增编号ToolStripMenuItem1;
        private ToolStripMenuItem 梁编号ToolStripMenuItem1;
        private ToolStripMenuItem 柱编号ToolStripMenuItem1;
        private ToolStripMenuItem 图层管理ToolStripMenuItem1;
        private ToolStripMenuItem 删除重叠文字ToolStripMenuItem;
        private ToolStripMenuItem 梁标注分层ToolStripMenuItem1;
        private ToolStripMenuItem 小工具ToolStripMenuItem;
        private ToolStripMenuItem 通长筋接头分解ToolStripMenuItem;
        private ToolStripMenuItem 删除0根数行ToolStripMenuItem;
        private ToolStripMenuItem 计算构件重量ToolStripMenuItem;
        private ToolStripMenuItem 清除构件重量ToolStripMenuItem;
        private ToolStripMenuItem 替换钢筋符号ToolStripMenuItem;
        private ToolStripMenuItem 替换钢筋符号ToolStripMenuItem1;
        private ToolStripProgressBar toolStripProgressBar1;
        private ToolStripButton 导出Excel;
        /// <summary>
        /// Also qualified, for the same Timer ambiguity as timer1. This Windows Forms timer raises
        /// its ticks on the UI thread, so its handler can touch controls directly.
        /// </summary>
        private System.Windows.Forms.Timer timer2;
        private ToolStripMenuItem 使用帮助ToolStripMenuItem;
        private TextBox textBox_bz;
        private Button 打印索引;
        private ToolStripButton 备忘记录;
        private ToolStripMenuItem 调整料表行高ToolStripMenuItem;
        private ToolStripMenuItem 计算器ToolStripMenuItem;
        private ToolStripMenuItem 缩尺分解ToolStripMenuItem;
        private Button 再汇总;
        private ToolStripMenuItem 其他工具ToolStripMenuItem;
        private ToolStripMenuItem 其他工具ToolStripMenuItem1;
        private Label label_bz;
        private ToolStripMenuItem 在线视频ToolStripMenuItem;
        private Button 竖向合计;
        private ToolStripMenuItem 数量统计ToolStripMenuItem;
        private ToolStripMenuItem 数量统计ToolStripMenuItem1;
        private TextBox textBox_xtcs;
        private Label label8;
        private Label label_xtcs;
        private Label label_tjbw;
        private ToolStripMenuItem 屏幕截图ToolStripMenuItem;
        private Label label_wjcc1;
        private Label label_wjcd;
        private CheckBox checkBox_lock;
        private TextBox textBox_ydy;
        private Label label1;
        private TabPage 简图库;
        private Button 保存常用简图;
        private ComboBox comboBox_jtqx;
        private ComboBox comboBox_jtfl;
        /// <summary>
        /// Declared with the plain DataGridView type, unlike the grids typed from the DataTables
        /// and FilesList namespaces below, so only the standard grid members are available on it.
        /// </summary>
        private DataGridView dgv5;
        /// <summary>
        /// Column fields kept separately so code can refer to them by field rather than by name or
        /// index.
        /// </summary>
        private DataGridViewTextBoxColumn bianhao;
        private DataGridViewTextBoxColumn gangjinjiantu;
        private Label label_lbmc1;
        private Button button_Backup;
        private ToolStripButton E筋网;
        private ToolStripMenuItem CAD图形到料表ToolStripMenuItem;
        private Button 同步明细表;
        private Button 全部分解;
        private SplitContainer splitContainer1;
        private ToolStripMenuItem 基础梁ToolStripMenuItem;
        /// <summary>
        /// dgv1 and dgv2 share the same grid type but are separate instances, so setup applied to
        /// one does not carry over to the other.
        /// </summary>
        private DataTables.MingXiBiao dgv1;
        private DataTables.MingXiBiao dgv2;
        private DataTables.TongYongBiao dgv4;
        /// <summary>
        /// Tree control typed from the FilesList namespace, declared next to the standard TreeView
        /// treeView2. The two are separate controls.
        /// </summary>
        private FilesList.TreeViews tv1;
        private ToolStripButton 梁页面;
        private ToolStripButton 板页面;
        private ToolStripButton 柱页面;
        /// <summary>
        /// Labels declared as plain Label controls. Any click behavior they have must be wired to
        /// them as handlers, since Label raises Click like other controls.
        /// </summary>
        private Label 新增料表;
        private Label 新增区段;
        private Label 新增楼层;
        private Label 新增栋号;
        #endregion
        
        #region System
        /// <summary>
        /// These three fields take whatever objects Infomation.Ess_Info holds at the moment the
        /// form is constructed. Assigning new objects to those static members afterwards does not
        /// update these fields.
        /// </summary>
        private Publics.EssInfo essInfo = Infomation.Ess_Info.essInfo;
        private Publics.GlobalSetup g_setup = Infomation.Ess_Info.g_setup;
        private DataTables.TableSetup t_setup = Infomation.Ess_Info.t_setup;
        /// <summary>
        /// One helper instance per form, created with it, rather than a new one per call.
        /// </summary>
        private Publics.Methods met = new Publics.Methods();
        /// <summary>
        /// Every sub-form from here down is constructed together with MainForm. Their constructors
        /// run before MainForm's own, so an exception in any of them stops MainForm from being
        /// created at all.
        /// </summary>
        private Ediagram.FormDiagram formDiagram = new Ediagram.FormDiagram();    		     		
        /// <summary>
        /// Fully qualified even though Zegapain is imported. It sits beside liangForm_new, whose
        /// type comes from the Beam namespace, so the two fields are separate forms of different
        /// types.
        /// </summary>
        private Zegapain.Lang_Form liangForm=new Zegapain.Lang_Form();
        private Beam.FormLiang     liangForm_new=new Beam.FormLiang();
        private Floor.FloorForm    floorForm =new Floor.FloorForm();
        private Pillar.PillarForm  pillarForm=new Pillar.PillarForm();
        private Wall.WallForm wallForm=new Wall.WallForm();
        private Wall.TieBeamForm tieBeamForm=new Wall.TieBeamForm();
        /// <summary>
        /// The type name's namespace is Fajspain, distinct from the Zegapain namespace used above.
        /// Both are used as they stand.
        /// </summary>
        private Fajspain.FabanForm fabanForm=new Fajspain.FabanForm();
        private CEC.CECForm CECForm = new CEC.CECForm();
        #endregion
        
             
        /// <summary>
        /// 文档类实例化
        /// </summary>
        private DataTables.Document doc = new DataTables.Document();
                      
        
        /// <summary>
        /// 设置路径
        /// </summary>
        private string setPath = Application.StartupPath + @"/Syscfg/配筋设置/设置.ini";
        /// <summary>
        /// 构件类钢筋图集
        /// </summary>
        private string gjbPath = Application.StartupPath + @"/Syscfg/模板库/钢筋图集/构件类钢筋图集.xls";
        
        /// <summary>
        /// 声音播放
        /// </summary>
        private static System.Media.SoundPlayer player =new System.Media.SoundPlayer();
        
        /// <summary>
		/// 当前工作表格
		/// </summary>
		private DataGridView dgv;
		
		/// <summary>
		/// 剪切板
		/// </summary>
		private Object obj;
		
		/// <summary>
		/// 当前活动行
		/// </summary>
		int curRow;
	    /// <summary>
	    /// 当前活动列
	    /// </summary>
	    int curCol;
	    
	    /// <summary>
	    /// 料表数据
	    /// </summary>
	    private DataTables.LiaoBiao liaobiao = new DataTables.LiaoBiao();
        
        /// <summary>
        /// 单元格右键菜单
        /// </summary>
        private ContextMenuStrip contextMenuStrip2 = new ContextMenuStrip();
        
        /// <summary>
        /// 设置右键菜单
        /// </summary>
        private ContextMenuStrip contextMenuStrip3 = new ContextMenuStrip();
        
        /// <summary>
        /// 左右手设置右键菜单
        /// </summary>
        private ContextMenuStrip contextMenuStrip5 = new ContextMenuStrip();
       
       /// <summary>
       /// 单元格文本框
       /// </summary>
       private Publics.MyTextBox tex=new Publics.MyTextBox();
		
       /// <summary>
       /// 输入变量
       /// </summary>
       private string lts;
       
       /// <summary>
       /// 内外总变量
       /// </summary>
       private ArrayList inout_arrL = new ArrayList();
       
       /// <summary>
       /// 原长与做法个数
       /// </summary>
       private int yz = 1;
       
       /// <summary>
       /// 编辑单元格是否为合并 
       /// </summary>
       private bool upCell;
	      
        /// <summary>
        /// 复制粘贴列表
        /// </summary>
        protected ArrayList copyDgvData = new ArrayList();
        
        /// <summary>
        /// 删除0根数行用临时表
        /// </summary>
    	private DataTable newTable = null;
        
        /// <summary>
        /// 系数表中切边缩进
        /// </summary>
        private List<string[]> list_ToCad = new List<string[]>();
        
        
        /// <summary>
        /// 错误、异常记录循环了多少次
        /// </summary>
        private int int_ex;
       

        #endregion
        
        /// <summary>
        /// Standard dispose pattern: disposing is true when called through Dispose() and false from
        /// the finalizer. Managed components are released only in the first case, because during
        /// finalization they may already have been collected.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container can be null when no components were placed in it. The check prevents a
            // NullReferenceException on close.
            if (disposing && components != null)
            {
                // Releases every component registered in the container, such as timers, which
                // stops them from raising further events after the form is gone.
                components.Dispose();
            }
            // Runs in both the disposing and finalizing cases so the base Form can release its
            // window handle and child controls. Skipping it would leak those resources.
            base.Dispose(disposing);
        }
    }
}
