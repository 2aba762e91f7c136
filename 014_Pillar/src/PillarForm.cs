/*
 * Edits a table of pillar rebar rows in the grid dgv, saves it as a binary-serialized .ysl file
 * beside the p_setup settings object in EssInfo.dqszPath\Info, and hands a computed detail table
 * to subscribers through onSetDataTable. Loading restores p_setup, builds the columns with
 * NewTable, then reopens the file named by p_setup.xm_bw. An enabled tButton_save serves as the
 * dirty flag, read by the closing prompt, timer1 autosave and saving. Helper forms get the same
 * dgv and p_setup instances, and CAD picks append rows. 加入_Click turns a drawn section from
 * Zujspain.ZhuForm into bar, stirrup and tie text, writes it into rows chosen by 获取要写入行号, then
 * saves.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Basict;
using DataTables;
using Publics;
using System.Drawing.Imaging;
using System.Resources;

namespace Pillar
{
    public partial class PillarForm : Form
    {
        /// <summary>
        /// Raised by tBoxButton_生成料表_Click with the table built by Compute.ToDetaiTable from the
        /// grid contents.
        /// </summary>
        public delegate void onSetDataTableEventHandler(DataTable data);
        public event onSetDataTableEventHandler onSetDataTable;

        /// <summary>
        /// Not created here: PillarForm_Load reads g_setup.dszdbc, so it must be assigned before
        /// the form loads; it is also passed to Acad.ConnectCAD and to the helper forms.
        /// </summary>
        public GlobalSetup g_setup;
        /// <summary>
        /// Replaced in PillarForm_Load by the deserialized copy when one exists. The same instance
        /// is handed to every helper form, so their changes are written out by the next save.
        /// </summary>
        public PillarSetup p_setup;
        private ToolTip toolTip1;
        /// <summary>
        /// Full path of the open table file; null after a new table until Save As succeeds, in
        /// which case save falls back to StartupPath + xm_bw.
        /// </summary>
        private string filePath;


        public PillarForm()
        {
            components = null;
            p_setup = new PillarSetup();
            toolTip1 = new ToolTip();
            InitializeComponent();
            // Only scales above 1 widen the five toolbox frames; each width is the base width
            // times EssInfo.xtxsbl, passed through dgv.ceiling with step 1, plus 20.
            if (EssInfo.xtxsbl > 1)
            {
                tooLBoxs1.框子[0].Width = (int)(dgv.ceiling(210 * EssInfo.xtxsbl, 1)) + 20;
                tooLBoxs1.框子[1].Width = (int)(dgv.ceiling(210 * EssInfo.xtxsbl, 1)) + 20;
                tooLBoxs1.框子[2].Width = (int)(dgv.ceiling(190 * EssInfo.xtxsbl, 1)) + 20;
                tooLBoxs1.框子[3].Width = (int)(dgv.ceiling(220 * EssInfo.xtxsbl, 1)) + 20;
                tooLBoxs1.框子[4].Width = (int)(dgv.ceiling(140 * EssInfo.xtxsbl, 1)) + 20;
            }

            dgv.goujian = XAML.pillar;
            // MouseDown shows header tooltips, CellValueChanged marks the table dirty, and
            // CellEndEdit normalizes the edited text.
            this.dgv.MouseDown += new MouseEventHandler(dataGridView_MouseDown);
            dgv.CellValueChanged += new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);
            dgv.CellEndEdit += new DataGridViewCellEventHandler(dataGridView1_CellEndEdit);
        }






        private void PillarForm_Load(object sender, EventArgs e)
        {
            // The setting is a number of minutes, so a value of 5 gives an interval of 300000 ms;
            // zero or less turns autosave off.
            if (dgv.TextToInt(g_setup.dszdbc) > 0)
                timer1.Interval = dgv.TextToInt(g_setup.dszdbc) * 60000;
            else
                timer1.Enabled = false;

            // When the settings file yields null, the defaults made in the constructor stay in
            // place.
            object x = dgv.BinaryDeserialize(EssInfo.dqszPath + "\\Info\\框柱插件.dat");
            if (x != null) p_setup = (PillarSetup)x;


            // Must follow the settings load, because NewTable applies the saved column widths and
            // column-group flags from p_setup.
            NewTable();
            // xm_bw holds a path relative to StartupPath with a leading backslash. If it names no
            // existing file, the default name is restored and save stays disabled, since nothing
            // has been edited yet.
            if (p_setup.xm_bw != null && p_setup.xm_bw != "" && File.Exists(Application.StartupPath + p_setup.xm_bw))
            {
                OpenFile(Application.StartupPath + p_setup.xm_bw);
            }
            else
            {
                p_setup.xm_bw = "\\框柱插件_框柱明细.ysl";
                Text = p_setup.xm_bw;
                tButton_save.Enabled = false;

            }
        }
        /// <summary>
        /// 窗口关闭时检测是否保存数据
        /// </summary>
        private void PillarForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a dirty table prompts. Cancel keeps the form open, Yes saves (which may open
            // Save As for "_new" names), and No closes without saving.
            if (tButton_save.Enabled)
            {
                DialogResult d = MessageBox.Show("数据被修改，保存后才能扩大配筋量\n是否保存对数据的修改？", "保存确认", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);
                if (d == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
                else if (d == DialogResult.Yes)
                {
                    tButton_save_Click(null, null);
                }
            }
        }





        /// <summary>
        /// 创建表
        /// </summary>
        private void NewTable()
        {
            // Column order matters: much of the form addresses columns by index (1 = 柱编号, 13 = 数量,
            // 16 = 插筋根数, 32/33 = 箍筋端距), and the last column is the 显示 filter flag. These 42
            // headers line up one-to-one with tabColName and colWidth.
            string[] tabHeaderText = new string[]{"柱部位","柱编号","柱高","留根","序号","轴线长","位置","截面","上接配筋","长度配筋","宽度配筋","梁柱箍筋","节点内插入深度","数量",
                "低码墙","插筋弯折","插筋根数","封闭箍筋类型","普通箍筋","加密区","四肢箍","矮柱箍","自定义数据","矮柱筋","轴线宽","逐根钢筋规格","逐根钢筋下桩长","逐根钢筋上桩长",
                "逐根钢筋操作","逐根钢筋","锚弯","H侧加腿","箍筋端距1","箍筋端距2","地脚封底筋","地脚锚固","地脚间隔","箍筋加厚处长度","备注","CSZ","状态","显示"};

            // Internal names equal the headers except the last three, which gives the hidden state
            // and flag columns ASCII names to look them up by.
            string[] tabColName = new string[]{"柱部位","柱编号","柱高","留根","序号","轴线长","位置","截面","上接配筋","长度配筋","宽度配筋","梁柱箍筋","节点内插入深度","数量",
                "低码墙","插筋弯折","插筋根数","封闭箍筋类型","普通箍筋","加密区","四肢箍","矮柱箍","自定义数据","矮柱筋","轴线宽","逐根钢筋规格","逐根钢筋下桩长","逐根钢筋上桩长",
                "逐根钢筋操作","逐根钢筋","锚弯","H侧加腿","箍筋端距1","箍筋端距2","地脚封底筋","地脚锚固","地脚间隔","箍筋加厚处长度","备注","CSZ","ZHUANGTAI","XS"};

            int[] colWidth = new int[] {70,60,45,45,45,60,60,80,70,85,85,60,60,45,60,60,85,60,85,85,85,85,85,85,60,85,85,85,
                85,85,60,60,60,60,60,60,60,60,100,50,50,45 };
            dgv.NewTable_noSort(tabColName, tabHeaderText, colWidth, 30, 0);
            // Saved widths override the defaults; Math.Min keeps a saved list that is shorter or
            // longer than the column set from indexing past either one.
            if (p_setup.colWidth != null)
                for (int i = 0; i < (Math.Min(dgv.ColumnCount, p_setup.colWidth.Count)); i++)
                {
                    dgv.Columns[i].Width = p_setup.colWidth[i];
                }
            dgv.Columns["ZHUANGTAI"].Visible = false;
            dgv.Columns["CSZ"].Visible = false;
            // Columns 26–31 (逐根钢筋下桩长 through H侧加腿) are left-aligned.
            for (int i = 26; i < 32; i++) dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;


            // The false branch calls the handler directly. That way the column group is hidden and
            // the flag written back even though Checked is never assigned.
            if (p_setup.xskz) checkBox_kz.Checked = p_setup.xskz; else checkBox_kz_CheckedChanged(null, null);
            if (p_setup.xsaz) checkBox_az.Checked = p_setup.xsaz; else checkBox_az_CheckedChanged(null, null);
            if (p_setup.xscj) checkBox_cj.Checked = p_setup.xscj; else checkBox_cj_CheckedChanged(null, null);
            if (p_setup.xskzbhcl) checkBox_kzbhcl.Checked = p_setup.xskzbhcl; else checkBox_kzbhcl_CheckedChanged(null, null);
            if (p_setup.xsbcysj) checkBox_bcysj.Checked = p_setup.xsbcysj; else checkBox_bcysj_CheckedChanged(null, null);

        }


        //单元格编辑后
        public void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            string name = dgv.Columns[e.ColumnIndex].Name;
            if (name != "" && dgv[e.ColumnIndex, e.RowIndex].Value != null)
            {

                // Matching is a substring test against this comma-joined list, so "截面" or "加密区"
                // qualify, and their text is uppercased (for example "c20@200" becomes "C20@200").
                string names = "截面,上接配筋,长度配筋,宽度配筋,普通箍筋,加密区,四肢箍,矮柱筋";
                if (names.Contains(name))
                {
                    dgv[e.ColumnIndex, e.RowIndex].Value = dgv[e.ColumnIndex, e.RowIndex].Value.ToString().ToUpper();
                }


                // Runs only after a non-null value in a named column has been committed.
                dgv.SaveTemp();
            }
        }

        //单元格发生变化
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Fires for programmatic writes as well, so filtering, CAD picks and section inserts
            // also enable save.
            tButton_save.Enabled = true;
        }


        //表头显示说明
        private void dataGridView_MouseDown(object sender, MouseEventArgs e)
        {
            // A click on a column header reports RowIndex -1, which selects the tooltip path.
            DataGridView.HitTestInfo info = dgv.HitTest(e.X, e.Y);
            if (info.ColumnIndex > -1 && info.RowIndex == -1)
            {
                string text = dgv.Columns[info.ColumnIndex].HeaderText;
                if (text == "序号") return;
                // Headers without an entry below leave name empty, and an empty tooltip is shown.
                string name = "";
                if (text == "名称") name = "框柱名称为：1~2为第一个集中标注，2~3是第二个，3~4是第三个";
                else if (text == "重量") name = "框柱重量（Kg）";
                else if (text == "平法") name = "放置段和标高段制作钢筋明细表的类型";
                else if (text == "层号") name = "层号数据来源于“DWG主体信息”";
                else if (text == "WZ") name = "默认框柱所在位置,如果修改软件会默认按照修改后的制作,不再区分分层、分直径等";
                else if (text == "CG") name = "默认框柱所采用的混凝土等级,如果修改软件会默认按照修改后的制作,不再区分分层、分直径等";
                else if (text == "LIANGGAO") name = "框柱制作搭接长度";
                else if (text == "CCRCD") name = "抗震：上层伸入本层长度（非抗震：上层伸入本层弯折长度）\n说明：Lab：直锚固长度；Max(laE,取梁保、板保两者的大值(当梁不抗震时包含weak时如果laE为0就是500加两道弯折五倍直径；)+15d,梁高(hctype=0)或梁高-保护层max（15d,净跨/3)(hctype=1), 当梁是主梁并且第一层时lae+h)；\n非抗震默认梁高；l/6是指梁架空长度；搭接长度50；五排35；f1应该为层顶结构梁顶标高与标准层梁底标高的差值，数据来源于“楼层表”；f（7）默认计算值，如果输入了其他值取输入值\n判断条件1，程序设置优先级最高；2，如果是新增柱则EI加密区范围EA等于修改信息的值，如果不是新增柱按3层判断\n1，如果是抗震等级为非抗震,默认（1，4,5,6）\n2，如果是边角柱、角柱或者是扶壁柱，判断条件1（分抗震和非抗震）不变\n3，其他条件的柱，判断条件1（分抗震和非抗震）不变";
                else if (text == "KZGHD") name = "框架梁高度，数据来源于“DWG主体信息”，如果不是主体结构就会与楼板相交处就会取默认-100（如果是一级转换）\n判断结构是不是主体结构：\n分类条件1（如果两个小于3：就是转换层）：\n  1. RCstructName中含有上部结构或者主体结构，\n  2. Structure的Calculate的值是否等于2，\n判断条件2：起始层和终止层是否是连续自然层，或者上部结构层，满足条件就是上部结构\n如何判断楼层之间是否相连：\n用联系字段判断不如用动态块判断";
                else if (text == "KZSQPJMND") name = "SQEI梁保高度是指（抗震 PJMND为“梁高-梁保-主梁底筋的保护层厚度”；非抗震PJMND为“250”）";
                else if (text == "KZSQPJVWXMND") name = "SQVWX梁保高度是指（抗震 PJMND为“梁高-梁保-主梁底筋的保护层厚度”；非抗震PJMND为“250”）";
                else if (text == "hiddenZT") name = "框柱是否新增，便于以后扩大筋量保留数据";
                else if (text == "CSZ") name = "全局变化处理X值默认值，按照起拍值往下调整，方便查看修改";
                else if (text == "BCZELGD") name = "框柱搭接总长度度，在“自动框架柱编号并制作钢筋明细表”时使用，如果不适用这个值，代码直接改下图中的LJtimes为搭接个数Length1为第一个集中标注搭接总长度Length2为第二个集中标注搭接总长度，可以按照层生成多个标签又修改集中标注搭接总长度";

                // The tooltip is raised 15 pixels per text line: one line shows at y 95, four
                // lines at y 50.
                string[] h = name.Split(new char[1] { '\n' });
                toolTip1.Show(name, this, e.X, 110 - h.Length * 15);
            }
        }



        //过一段时间自己自动保存一下
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Saves only when dirty and goes through the save button logic, so a "_new" file name
            // opens the Save As dialog.
            if (tButton_save.Enabled)
            {
                tButton_save_Click(null, null);
            }
        }



        //列过速赛选
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The last column holds the 显示/隐藏 text flag written below.
            int colindex = dgv.ColumnCount - 1;
            //筛选显示指定行
            for (int i = 0; i < dgv.RowCount - 1; i++)
            {
                // String.Concat turns a null cell into "", so empty cells compare safely; "全部"
                // marks every row 显示.
                if (comboBox1.Text == "全部" || String.Concat(dgv["柱编号", i].Value) == comboBox1.Text)
                {
                    dgv[colindex, i].Value = "显示";
                }
                else dgv[colindex, i].Value = "隐藏";
            }
        }

        private void comboBox1_Click(object sender, EventArgs e)
        {
            //筛查文本框出现内容

            HashSet<string> hs = new HashSet<string>();
            // The list is rebuilt on every click from the distinct non-empty 柱编号 values; HashSet
            // drops duplicates but gives no sorted order.
            for (int i = 0; i < dgv.RowCount - 1; i++)
            {
                if (String.Concat(dgv["柱编号", i].Value) != "")
                {
                    hs.Add(String.Concat(dgv["柱编号", i].Value));
                }
            }
            comboBox1.Items.Clear();
            comboBox1.Items.Add("全部");
            foreach (string s in hs)
            {
                comboBox1.Items.Add(s);
            }
        }




        //新建
        private void tButton_new_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show("是否清空数据？", "注意", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
            if (dr == DialogResult.Cancel) return;
            // RowCount 1 means only the blank entry row exists, so there is nothing to clear.
            if (dgv.RowCount > 1) dgv.Rows.Clear();
            filePath = null;

            // Resets to the default name and then opens Save As at once. If that dialog is
            // cancelled, filePath stays null and later saves go to StartupPath plus the default
            // name.
            p_setup.xm_bw = "\\框柱插件_框柱明细.ysl";
            Text = p_setup.xm_bw;
            tButton_saveas_Click(null, null);
        }
        //打开
        private void tButton_open_Click(object sender, EventArgs e)
        {
            string path = Application.StartupPath + p_setup.xm_bw;
            // The dialog starts in the folder of the current file: keeping everything up to and
            // including the last backslash turns StartupPath\框柱插件_框柱明细.ysl into StartupPath\.
            string v1 = dgv.Open(path.Substring(0, path.LastIndexOf("\\") + 1), "打开Xml文件", "排列表文件文件(*.ysl)| *.ysl | 所有文件(*.*) | *.* ");
            // An empty result means the dialog was cancelled.
            if (v1 != "")
            {
                OpenFile(v1);
            }
        }
        //打开文件
        private void OpenFile(string fileName)
        {
            if (dgv.RowCount > 1) dgv.Rows.Clear();
            // Rows are cleared first, so the deserialized table replaces the grid rather than
            // adding to it.
            dgv.DataTableToDataGridView((DataTable)dgv.BinaryDeserialize(fileName), dgv);
            filePath = fileName;

            // A file under StartupPath is stored relative to it, so StartupPath\data\a.ysl becomes
            // \data\a.ysl. Any other file keeps only "\" plus its file name, which a later session
            // resolves under StartupPath.
            if (fileName.Contains(Application.StartupPath))
            {
                p_setup.xm_bw = fileName.Replace(Application.StartupPath, "");
            }
            else
            {
                p_setup.xm_bw = "\\" + fileName.Substring(fileName.LastIndexOf('\\') + 1);
            }
            Text = p_setup.xm_bw;
            // Loading fires CellValueChanged, so the dirty flag is cleared only after the data is
            // in place.
            tButton_save.Enabled = false;
        }
        //保存
        public void tButton_save_Click(object sender, EventArgs e)
        {
            // Names containing "_new" are never overwritten in place; they always go through Save
            // As.
            if (p_setup.xm_bw.Contains("_new"))
            {
                tButton_saveas_Click(null, null);
            }
            else
            {
                // Writes the grid to filePath, or to StartupPath + xm_bw when no path is set, then
                // persists p_setup so the next launch reopens this file.
                dgv.BinarySerialize(filePath ?? Application.StartupPath + p_setup.xm_bw, dgv.DataGridViewToDataTable(dgv));
                dgv.BinarySerialize(EssInfo.dqszPath + "\\Info\\框柱插件.dat", p_setup);
                dgv.DeleteTemp();
                tButton_save.Enabled = false;
            }
        }
        //另存为
        void tButton_saveas_Click(object sender, EventArgs e)
        {
            // The dialog is seeded with the current file path. A non-empty result gets the same
            // relative-path handling as OpenFile, then the settings are persisted and the dirty
            // flag cleared.
            string name = dgv.Saveas(Application.StartupPath + p_setup.xm_bw, "排列表文件文件(*.ysl)| *.ysl | 所有文件(*.*) | *.* ", null, null);
            if (name != "")
            {
                filePath = name;
                if (name.Contains(Application.StartupPath))
                {
                    p_setup.xm_bw = name.Replace(Application.StartupPath, "");
                }
                else
                {
                    p_setup.xm_bw = "\\" + name.Substring(name.LastIndexOf('\\') + 1);
                }
                Text = p_setup.xm_bw;
                dgv.BinarySerialize(EssInfo.dqszPath + "\\Info\\框柱插件.dat", p_setup);
                dgv.DeleteTemp();
                tButton_save.Enabled = false;
            }
        }
        //撤销
        private void tButton_undo_Click(object sender, EventArgs e)
        {
            dgv.Undos();
        }
        //重做
        private void tButton_rework_Click(object sender, EventArgs e)
        {
            dgv.Rework();
        }

        //设置按钮
        void tButton_setup_Click(object sender, EventArgs e)
        {
            // The dialog runs modally and edits the shared p_setup instance directly.
            PillarSetupForm pillarSetupForm = new PillarSetupForm(dgv);
            pillarSetupForm.p_setup = p_setup;
            pillarSetupForm.g_setup = g_setup;
            pillarSetupForm.ShowDialog();
        }
        //帮助
        private void tBoxButton_help_Click(object sender, EventArgs e)
        {
            Methods methods = new Methods();
            methods.help();
        }
        //统计数量
        private void tBoxButton_统计数量_Click(object sender, EventArgs e)
        {
            Acad CAD = new Acad();
            // When the CAD connection fails, nothing is added.
            if (!CAD.ConnectCAD(g_setup)) return;
            DataTable b = CAD.QuantityStatistics();
            // New rows are added just before the blank entry row, so the first one gets index
            // RowCount − 1: with 3 data rows RowCount is 4 and filling starts at row 3.
            int rowindexs = dgv.RowCount - 1;
            for (int i = 0; i < b.Rows.Count; i++)
            {
                dgv.Rows.Add();
                // Column 0 of the result goes to 柱编号 and column 5 to the hidden CSZ column.
                dgv["柱编号", i + rowindexs].Value = b.Rows[i][0].ToString();
                dgv["CSZ", i + rowindexs].Value = b.Rows[i][5].ToString();
            }
            CAD.SetWindow(1);


        }
        //拾取编号
        private void tBoxButton_拾取编号_Click(object sender, EventArgs e)
        {
            Acad CAD = new Acad();
            if (!CAD.ConnectCAD(g_setup)) return;
            DataTable b = CAD.PickNumber();
            int rowindexs = dgv.RowCount - 1;
            for (int i = 0; i < b.Rows.Count; i++)
            {
                dgv.Rows.Add();
                dgv["柱编号", i + rowindexs].Value = String.Concat((b.Rows[i]["名称"]));
                // Picked rows are marked with state 1 in the hidden ZHUANGTAI column.
                dgv["ZHUANGTAI", i + rowindexs].Value = 1;
            }
            CAD.SetWindow(1);
        }
        //拾取数据
        private void tBoxButton_拾取数据_Click(object sender, EventArgs e)
        {
            // Opened without waiting, and works on the live grid and the shared settings.
            PillarPickData pickData = new PillarPickData(dgv);
            pickData.p_setup = p_setup;
            pickData.g_setup = g_setup;
            pickData.Show();
        }


        //柱筋长度
        private void tBoxButton_柱筋长度_Click(object sender, EventArgs e)
        {
            // SaveTemp is called first, as before every helper form that receives dgv.
            dgv.SaveTemp();
            Form_zja form_Zja = new Form_zja(dgv);
            form_Zja.p_setup = p_setup;
            form_Zja.Show();
        }
        //查看数据
        private void tBoxButton_查看数据_Click(object sender, EventArgs e)
        {
            dgv.SaveTemp();
            Form_cksj LccCKSj = new Form_cksj(dgv);
            LccCKSj.p_setup = p_setup;
            LccCKSj.Show();
        }
        //变化处理
        private void tBoxButton_变化处理_Click(object sender, EventArgs e)
        {
            dgv.SaveTemp();
            Form_bhsjcl form_Bhsj = new Form_bhsjcl(dgv);
            form_Bhsj.p_setup = p_setup;
            form_Bhsj.g_setup = g_setup;
            form_Bhsj.Show();
        }
        //生成料表
        private void tBoxButton_生成料表_Click(object sender, EventArgs e)
        {
            Compute Compute = new Compute();
            Compute.g_setup = g_setup;
            Compute.p_setup = p_setup;
            // Empty 柱部位 cells get EssInfo.erorr and empty 插筋根数 cells get p_setup.mgcs. These
            // writes happen in the grid itself, so they also mark the table dirty.
            for (int i = 0; i < dgv.RowCount - 1; i++)
            {
                if (String.Concat(dgv[0, i].Value) == "")
                {
                    dgv[0, i].Value = EssInfo.erorr;
                }
                if (String.Concat(dgv[16, i].Value) == "")
                {
                    dgv[16, i].Value = p_setup.mgcs;
                }
            }
            DataTable data = Compute.ToDetaiTable(dgv.DataGridViewToDataTable(dgv));
            // More than ten data rows (RowCount includes the blank row) are handed on only when
            // both Methods checks pass; otherwise a message is shown and no event is raised.
            if (dgv.RowCount > 11)
            {
                Methods methods = new Methods();
                if (methods.getString().Length != 16 || !methods.zfdb())
                {
                    MessageBox.Show("功能过于强大，超出了众智混凝土计算工程2矩形截面配筋计算软件最大支持范围\n请删除多余数据", "注意", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            onSetDataTable(data);
            // Minimizes after the table has been passed to the subscribers.
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;// 窗口最小化


        }

        //显示框柱
        private void checkBox_kz_CheckedChanged(object sender, EventArgs e)
        {
            p_setup.xskz = checkBox_kz.Checked;
            // Toggles columns 6–10, 位置 through 宽度配筋.
            for (int i = 6; i < 11; i++)
                dgv.Columns[i].Visible = checkBox_kz.Checked;
        }
        //显示暗柱
        private void checkBox_az_CheckedChanged(object sender, EventArgs e)
        {
            p_setup.xsaz = checkBox_az.Checked;
            // Toggles columns 14–15, 低码墙 and 插筋弯折.
            for (int i = 14; i < 16; i++)
                dgv.Columns[i].Visible = checkBox_az.Checked;
        }
        //显示楼层
        private void checkBox_cj_CheckedChanged(object sender, EventArgs e)
        {
            p_setup.xscj = checkBox_cj.Checked;
            // Toggles columns 16–21, 插筋根数 through 矮柱箍.
            for (int i = 16; i < 22; i++)
                dgv.Columns[i].Visible = checkBox_cj.Checked;
        }
        //显示框柱变化处理
        private void checkBox_kzbhcl_CheckedChanged(object sender, EventArgs e)
        {
            p_setup.xskzbhcl = checkBox_kzbhcl.Checked;
            // Toggles columns 25–31, 逐根钢筋规格 through H侧加腿.
            for (int i = 25; i < 32; i++)
                dgv.Columns[i].Visible = checkBox_kzbhcl.Checked;
        }
        //显示边钢连接
        private void checkBox_bcysj_CheckedChanged(object sender, EventArgs e)
        {
            p_setup.xsbcysj = checkBox_bcysj.Checked;
            // Toggles 数量, 自定义数据, 矮柱筋, 轴线宽, 箍筋端距2 and 地脚封底筋. None of the five groups overlap;
            // columns 0–5, 11, 12, 32 and 35–41 are never toggled.
            int[] columns = new int[] { 13, 22, 23, 24, 33, 34 };
            for (int i = 0; i < columns.Length; i++)
                dgv.Columns[columns[i]].Visible = checkBox_bcysj.Checked;
        }

        /// <summary>
        /// 模拟自动化
        /// </summary>
        private void 拾取数据_图形法_Click(object sender, EventArgs e)
        {
            Zujspain.ZhuForm Form1 = new Zujspain.ZhuForm();
            Form1.TopMost = true;
            Form1.模式2 = 1;
            // Assumes the third control of ZhuForm is a Button; the cast throws otherwise. Its
            // click feeds the drawn section back through 加入_Click.
            Button button3 = (Button)Form1.Controls[2];
            button3.Click += new EventHandler(加入_Click);
            Form1.Show();
            // Placed after Show at the top-right corner of the primary monitor: x is the screen
            // width minus the form width, y is 0.
            Form1.Location = new System.Drawing.Point(System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Width - Form1.Width, 0);
        }

        private void 加入_Click(object sender, EventArgs e)
        {
            Button button3 = (Button)sender;
            // The button's parent is the ZhuForm that sent it, so several open drawing forms each
            // report their own section.
            Zujspain.ZhuForm Form1 = (Zujspain.ZhuForm)button3.Parent;
            Form1.SetValue();
            Zujspain.柱大样 ZAA = Form1.get_柱大样(0);

            List<Zujspain.GPoint> list1 = new List<Zujspain.GPoint>();
            List<Zujspain.GGujin> LBBNP = new List<Zujspain.GGujin>();
            List<Zujspain.GLagou> Listpointall = new List<Zujspain.GLagou>();


            BiaoZhuSB.Gujing xmlx = ZAA.GuLab;
            string 类别 = ZAA.Name;
            string xmlstring = ZAA.XMLstring;
            // The loop body is the if/else chain. Bars (GPoint), stirrups (GGujin) and ties
            // (GLagou) go to separate lists; items of any other type are ignored.
            for (int i = 0; i < ZAA.Count; i++)

                if (ZAA[i] is Zujspain.GPoint) list1.Add((Zujspain.GPoint)ZAA[i]);
                else if (ZAA[i] is Zujspain.GGujin) LBBNP.Add((Zujspain.GGujin)ZAA[i]);
                else if (ZAA[i] is Zujspain.GLagou) Listpointall.Add((Zujspain.GLagou)ZAA[i]);


            // Sorted copies by Y and by X drive the edge walks and the section size.
            DataTable zhujinbiao = getzhujinbiao(list1);
            zhujinbiao.DefaultView.Sort = "YZB";
            DataTable dt = zhujinbiao.DefaultView.ToTable();
            zhujinbiao.DefaultView.Sort = "XZB";
            DataTable dt2 = zhujinbiao.DefaultView.ToTable();
            zhujinbiao.DefaultView.Sort = "类型 desc";
            DataTable dt3 = zhujinbiao.DefaultView.ToTable();
            // A corner is a bar flagged both isX and isY, the same test that sets 类型 = 1 in
            // getzhujinbiao.
            int points = 0; //拐角点的个数
            for (int i = 0; i < list1.Count; i++)
            {
                if (list1[i].isX && list1[i].isY) points++;
            }

     
               

            DataTable guj1 = getgujinbiao(LBBNP);
            DataTable lag1 = getlagoubiao(Listpointall);

            // The frame-pillar path needs "KZ" in the section name and exactly four corner bars;
            // anything else goes to the 暗柱 path.
            if (类别.Contains("KZ") && points == 4)  //框架柱需使用大样插件   
            {
                // Width is the X span of all bars plus 60, passed to dgv.ceiling with step 5; bars
                // at X 30 and 470 give 500 before rounding. Height does the same with the Y span.
                float realwidth = dgv.ceiling((float)dt2.Rows[dt2.Rows.Count - 1]["XZB"] - (float)dt2.Rows[0]["XZB"] + 60, 5); //实际宽
                float realheight = dgv.ceiling((float)dt.Rows[dt.Rows.Count - 1]["YZB"] - (float)dt.Rows[0]["YZB"] + 60, 5); //实际长
                // Column 0 of dt2 is TYP, so the title is "JM" plus the bar type with the smallest
                // X.
                string title = "JM" + dt2.Rows[0][0];  //标题
                //角筋算法：从Y最大角点往回走
                List<string> zhujos = new List<string>();
                List<int> zhuj = new List<int>();
                for (int i = 1; i < dt.Rows.Count; i++)
                {
                    if (Convert.ToInt32(dt.Rows[i]["类型"]) == 1) break;
                    if (zhujos.Count==0||(String.Concat(dt.Rows[i]["TYP"])!=zhujos[zhujos.Count-1]))
                    {
                        zhujos.Add(String.Concat(dt.Rows[i]["TYP"]));
                        zhuj.Add(1);
                    }
                    else
                        zhuj[zhuj.Count - 1]++;
                }
                for (int i = 0; i < zhujos.Count; i++)
                {
                    // int + string concatenates, so count 2 with type C20 gives "2C20", and the
                    // join yields "2C201C18".
                    zhujos[i] = zhuj[i] + zhujos[i];
                }
                string JM = "";
                if (zhujos.Count > 0)
                    JM = string.Join("", zhujos.ToArray());
                //再从X最大角点往回走
                zhujos = new List<string>();
                zhuj = new List<int>();
                // Same run counting along the X-ascending order, giving the other edge's bar text
                // JP.
                for (int i = 1; i < dt2.Rows.Count; i++)
                {
                    if (Convert.ToInt32(dt2.Rows[i]["类型"]) == 1) break;
                    if (zhujos.Count == 0 || (String.Concat(dt2.Rows[i]["TYP"]) != zhujos[zhujos.Count - 1]))
                    {
                        zhujos.Add(String.Concat(dt2.Rows[i]["TYP"]));
                        zhuj.Add(1);
                    }
                    else
                        zhuj[zhuj.Count - 1]++;
                }
                for (int i = 0; i < zhujos.Count; i++)
                {
                    zhujos[i] = zhuj[i] + zhujos[i];
                }
                string JP = "";
                if (zhujos.Count > 0)
                    JP = string.Join("", zhujos.ToArray());


                List<string> gjs = new List<string>();
                int n2left = 0, n2right = 0;

                for (int i = 0; i < guj1.Rows.Count; i++)
                {
                    if (String.Concat(guj1.Rows[i][0]) != "") gjs.Add(String.Concat(guj1.Rows[i][0]));
                    // Only stirrups with no corner point are counted. If any X coordinate is below
                    // 50 the stirrup adds 2 to n2right; otherwise any Y below 50 adds 2 to n2left.
                    if ((int)guj1.Rows[i]["类型1"] != 1 && (int)guj1.Rows[i]["类型2"] != 1 && (int)guj1.Rows[i]["类型3"] != 1 && (int)guj1.Rows[i]["类型4"] != 1)
                    {
                        if ((float)guj1.Rows[i]["XZB1"] < 50 || (float)guj1.Rows[i]["XZB2"] < 50 || (float)guj1.Rows[i]["XZB3"] < 50 || (float)guj1.Rows[i]["XZB4"] < 50)
                        {
                            n2right += 2;
                        }
                        else if ((float)guj1.Rows[i]["YZB1"] < 50 || (float)guj1.Rows[i]["YZB2"] < 50 || (float)guj1.Rows[i]["YZB3"] < 50 || (float)guj1.Rows[i]["YZB4"] < 50)
                        {
                            n2left += 2;
                        }
                    }
                }
                int n3top = 0, n3down = 0;
                for (int j = 0; j < lag1.Rows.Count; j++)
                {
                    // Ties are counted the same way, one each: any X below 50 goes to n3down,
                    // otherwise any Y below 50 goes to n3top.
                    if ((float)lag1.Rows[j]["XZB1"] < 50 || (float)lag1.Rows[j]["XZB2"] < 50) n3down++;
                    else if ((float)lag1.Rows[j]["YZB1"] < 50 || (float)lag1.Rows[j]["YZB2"] < 50) n3top++;
                }
                // Each side gets 2 added. One inner stirrup touching X < 50 plus one tie touching
                // Y < 50 gives n2right 2 and n3top 1, so the result is "3*4".
                string gj1 = (n2left + n3top + 2) + "*" + (n2right + n3down + 2);


               



                // The arguments are positional: title goes to 上接配筋, JM to 长度配筋, JP to 宽度配筋, gj1 to
                // 封闭箍筋类型, the label's Text3 to 普通箍筋, and the first two stirrup labels to 加密区 and
                // 四肢箍.
                加入框架柱(类别, realwidth + "*" + realheight, title, JM, JP, gj1, xmlx.Text3, gjs.Count > 0 ? gjs[0] : "", gjs.Count > 1 ? gjs[1] : "", xmlstring);

            }
            else //暗柱
            {
                List<string> zhuj2 = new List<string>();
                // Requires at least one bar, because row 0 seeds the run list. Runs of equal type
                // along the Y order include row 0, so C16, C16, C14 gives "2C161C14".
                zhuj2.Add(String.Concat(dt.Rows[0][0]));
                List<int> zhuj = new List<int>();
                zhuj.Add(1);
                for (int i = 1; i < dt.Rows.Count; i++)
                {
                    if (String.Concat(dt.Rows[i][0]) == zhuj2[zhuj2.Count - 1])
                        zhuj[zhuj.Count - 1]++;
                    else
                    {
                        zhuj2.Add(String.Concat(dt.Rows[i][0]));
                        zhuj.Add(1);
                    }
                }
                for (int i = 0; i < zhuj2.Count; i++)
                {
                    zhuj2[i] = zhuj[i] + zhuj2[i];
                }

                string azzj = string.Join("", zhuj2.ToArray());

                // Adds columns to guj1 itself, so guj1 carries the extra AX, AY and XYGJLX columns
                // afterwards.
                string azsj = 暗柱箍筋界面数据(guj1);
             

                List<string> gj = new List<string>();
                for (int i = 0; i < guj1.Rows.Count; i++)
                {
                    if (String.Concat(guj1.Rows[i][0]) != "") gj.Add(String.Concat(guj1.Rows[i][0]));
                }
                string lag = 暗柱拉筋数据(lag1);


                // azzj goes to 矮柱筋 and the stirrup text to 矮柱箍, with a "拉筋" section appended on a
                // new line only when ties exist. Text3 goes to 普通箍筋 and the first stirrup label to
                // 加密区.
                加入暗柱(类别, azzj, azsj + (lag != "" ? "\n拉筋" + lag : ""), xmlx.Text3, gj.Count > 0 ? gj[0] : "", xmlstring);

            }


        }
        void 加入框架柱(string name, string jm, string sj_pj, string bc_pj, string hc_pj, string gjlx, string gj1, string gj2, string gj3, string zdysj)
        {
            // An empty name yields no rows, so nothing is written or saved.
            List<int> hanghangs = 获取要写入行号(name);
            bool success = false;
            for (int i = 0; i < hanghangs.Count; i++)
            {
                // Only a row without a 柱编号 gets the name and 数量 1; a matching existing row keeps
                // its own values in both.
                if (String.Concat(dgv[1, hanghangs[i]].Value) == "")
                {
                    dgv[1, hanghangs[i]].Value = name;
                    dgv[13, hanghangs[i]].Value = 1;
                }

                dgv[7, hanghangs[i]].Value = jm;
                dgv[8, hanghangs[i]].Value = sj_pj;
                dgv[9, hanghangs[i]].Value = bc_pj;
                dgv[10, hanghangs[i]].Value = hc_pj;

                dgv[17, hanghangs[i]].Value = gjlx;


                dgv[18, hanghangs[i]].Value = gj1;
                dgv[19, hanghangs[i]].Value = gj2;
                dgv[20, hanghangs[i]].Value = gj3;
                dgv[22, hanghangs[i]].Value = zdysj;

                // Defaults from p_setup overwrite 位置, 柱高, 留根, 梁柱箍筋, 插筋弯折, 节点内插入深度, both 箍筋端距
                // columns, 低码墙 and 插筋根数 on every target row.
                dgv[6, hanghangs[i]].Value = p_setup.wz;
                dgv[2, hanghangs[i]].Value = p_setup.cg;
                dgv[3, hanghangs[i]].Value = p_setup.lianggao;
      
                dgv[11, hanghangs[i]].Value = p_setup.gdg;
                dgv[15, hanghangs[i]].Value = p_setup.cjmw;
                dgv[12, hanghangs[i]].Value = p_setup.jcncd;
                dgv[32, hanghangs[i]].Value = p_setup.jd1;
                dgv[33, hanghangs[i]].Value = p_setup.jd2;

                dgv[14, hanghangs[i]].Value = p_setup.dmw;


                dgv[16, hanghangs[i]].Value = p_setup.mgcs;
                dgv[dgv.ColumnCount - 1, hanghangs[i]].Value = "显示";
                success = true;
            }

            // CAD is minimized first when connected, then the save runs, which may open Save As
            // for "_new" names.
            if (success)
            {
                if (Basict.CADopen.连接CAD()) Basict.CADopen.MinCAD();
                tButton_save_Click(null, null);
            }
        }
        /// <summary>
        /// Same row handling as 加入框架柱, but writes the 暗柱 bar and stirrup text instead of the
        /// section size and edge bars, and leaves 封闭箍筋类型 and 四肢箍 untouched.
        /// </summary>
        void 加入暗柱(string name, string azzj, string azsj, string gj1, string gj2, string zdysj)
        {
            List<int> hanghangs = 获取要写入行号(name);
            bool success = false;
            for (int i = 0; i < hanghangs.Count; i++)
            {
                if (String.Concat(dgv[1, hanghangs[i]].Value) == "")
                {
                    dgv[1, hanghangs[i]].Value = name;
                    dgv[13, hanghangs[i]].Value = 1;
                }
                dgv[18, hanghangs[i]].Value = gj1;
                dgv[19, hanghangs[i]].Value = gj2;

                dgv[23, hanghangs[i]].Value = azzj;
                dgv[21, hanghangs[i]].Value = azsj;
                dgv[22, hanghangs[i]].Value = zdysj;

                dgv[6, hanghangs[i]].Value = p_setup.wz;
                dgv[2, hanghangs[i]].Value = p_setup.cg;
                dgv[3, hanghangs[i]].Value = p_setup.lianggao;
                dgv[11, hanghangs[i]].Value = p_setup.gdg;
                dgv[15, hanghangs[i]].Value = p_setup.cjmw;
                dgv[12, hanghangs[i]].Value = p_setup.jcncd;
                dgv[32, hanghangs[i]].Value = p_setup.jd1;
                dgv[33, hanghangs[i]].Value = p_setup.jd2;
                dgv[14, hanghangs[i]].Value = p_setup.dmw;
                dgv[16, hanghangs[i]].Value = p_setup.mgcs;
                dgv[dgv.ColumnCount - 1, hanghangs[i]].Value = "显示";
                success = true;
            }

            if (success)
            {
                if (Basict.CADopen.连接CAD()) Basict.CADopen.MinCAD();
                tButton_save_Click(null, null);
            }

        }

        /// <summary>
        /// One row per bar with TYP in column 0, which the callers read by index. 类型 is 1 only for
        /// a corner bar (isX and isY both set).
        /// </summary>
        private DataTable getzhujinbiao(List<Zujspain.GPoint> zhuj)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("TYP", typeof(string));
            dt.Columns.Add("XZB", typeof(float));
            dt.Columns.Add("YZB", typeof(float));
            dt.Columns.Add("isX", typeof(bool));
            dt.Columns.Add("isY", typeof(bool));
            dt.Columns.Add("类型", typeof(int));

            for (int i = 0; i < zhuj.Count; i++)
            {
                DataRow dr = dt.NewRow();
                dr["TYP"] = zhuj[i].Typ.Text;
                dr["XZB"] = zhuj[i].Point.X;
                dr["YZB"] = zhuj[i].Point.Y;
                dr["isX"] = zhuj[i].isX;
                dr["isY"] = zhuj[i].isY;
                if (zhuj[i].isX && zhuj[i].isY) { dr["类型"] = 1; } else dr["类型"] = 0;
                dt.Rows.Add(dr);
            }
            return dt;
        }
        /// <summary>
        /// One row per stirrup with its four corner points, each carrying a 类型n flag set to 1 when
        /// that point is a bar corner; TYP comes from the stirrup label's Text3.
        /// </summary>
        private DataTable getgujinbiao(List<Zujspain.GGujin> guj)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("TYP", typeof(string));
            dt.Columns.Add("XZB1", typeof(float));
            dt.Columns.Add("YZB1", typeof(float));
            dt.Columns.Add("Is1X", typeof(bool));
            dt.Columns.Add("Is1Y", typeof(bool));
            dt.Columns.Add("类型1", typeof(int));

            dt.Columns.Add("XZB2", typeof(float));
            dt.Columns.Add("YZB2", typeof(float));
            dt.Columns.Add("Is2X", typeof(bool));
            dt.Columns.Add("Is2Y", typeof(bool));
            dt.Columns.Add("类型2", typeof(int));

            dt.Columns.Add("XZB3", typeof(float));
            dt.Columns.Add("YZB3", typeof(float));
            dt.Columns.Add("Is3X", typeof(bool));
            dt.Columns.Add("Is3Y", typeof(bool));
            dt.Columns.Add("类型3", typeof(int));

            dt.Columns.Add("XZB4", typeof(float));
            dt.Columns.Add("YZB4", typeof(float));
            dt.Columns.Add("Is4X", typeof(bool));
            dt.Columns.Add("Is4Y", typeof(bool));
            dt.Columns.Add("类型4", typeof(int));
            for (int i = 0; i < guj.Count; i++)
            {
                DataRow dr = dt.NewRow();
                dr["TYP"] = guj[i].GuLab.Text3;
                dr["XZB1"] = guj[i].GPoint1.X;
                dr["YZB1"] = guj[i].GPoint1.Y;
                dr["Is1X"] = guj[i].GPoint1.isX;
                dr["Is1Y"] = guj[i].GPoint1.isY;
                if (guj[i].GPoint1.isX && guj[i].GPoint1.isY) dr["类型1"] = 1; else dr["类型1"] = 0;
                dr["XZB2"] = guj[i].GPoint2.X;
                dr["YZB2"] = guj[i].GPoint2.Y;
                dr["Is2X"] = guj[i].GPoint2.isX;
                dr["Is2Y"] = guj[i].GPoint2.isY;
                if (guj[i].GPoint2.isX && guj[i].GPoint2.isY) dr["类型2"] = 1; else dr["类型2"] = 0;
                dr["XZB3"] = guj[i].GPoint3.X;
                dr["YZB3"] = guj[i].GPoint3.Y;
                dr["Is3X"] = guj[i].GPoint3.isX;
                dr["Is3Y"] = guj[i].GPoint3.isY;
                if (guj[i].GPoint3.isX && guj[i].GPoint3.isY) dr["类型3"] = 1; else dr["类型3"] = 0;
                dr["XZB4"] = guj[i].GPoint4.X;
                dr["YZB4"] = guj[i].GPoint4.Y;
                dr["Is4X"] = guj[i].GPoint4.isX;
                dr["Is4Y"] = guj[i].GPoint4.isY;
                if (guj[i].GPoint4.isX && guj[i].GPoint4.isY) dr["类型4"] = 1; else dr["类型4"] = 0;
                dt.Rows.Add(dr);
            }
            return dt;
        }

        /// <summary>
        /// One row per tie with its label and both end coordinates.
        /// </summary>
        private DataTable getlagoubiao(List<Zujspain.GLagou> lag)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("TYP", typeof(string));
            dt.Columns.Add("XZB1", typeof(float));
            dt.Columns.Add("YZB1", typeof(float));
            dt.Columns.Add("XZB2", typeof(float));
            dt.Columns.Add("YZB2", typeof(float));
            for (int i = 0; i < lag.Count; i++)
            {
                DataRow dr = dt.NewRow();
                dr["TYP"] = lag[i].GuLab.Text3;
                dr["XZB1"] = lag[i].GPoint1.X;
                dr["YZB1"] = lag[i].GPoint1.Y;
                dr["XZB2"] = lag[i].GPoint2.X;
                dr["YZB2"] = lag[i].GPoint2.Y;
                dt.Rows.Add(dr);
            }
            return dt;
        }


        private string 暗柱箍筋界面数据(DataTable dt_guj)
        {
            dt_guj.Columns.Add("AX");
            dt_guj.Columns.Add("AY");
            dt_guj.Columns.Add("XYGJLX");
            // Returns "" for no stirrups, but only after the three columns have been added to the
            // caller's table.
            if (dt_guj.Rows.Count == 0) return "";
            for (int i = 0; i < dt_guj.Rows.Count; i++)
            {
                if (String.Concat(dt_guj.Rows[i][0]) != "") dt_guj.Rows[i]["XYGJLX"] = "矩形";
                // The "矩形" set just above is always overwritten: any corner point gives "直线",
                // otherwise "区域矩形".
                if ((int)dt_guj.Rows[i]["类型1"] == 1 || (int)dt_guj.Rows[i]["类型2"] == 1 || (int)dt_guj.Rows[i]["类型3"] == 1 || (int)dt_guj.Rows[i]["类型4"] == 1)
                {
                    dt_guj.Rows[i]["XYGJLX"] = "直线";
                }
                else dt_guj.Rows[i]["XYGJLX"] = "区域矩形";


                // Uses the signed difference of points 1 and 2, plus 60, passed to dgv.ceiling
                // with step 25, so the result depends on the order of the points.
                float X = dgv.ceiling(Convert.ToSingle(dt_guj.Rows[i]["XZB1"]) - Convert.ToSingle(dt_guj.Rows[i]["XZB2"]) + 60, 25);
                float Y = dgv.ceiling(Convert.ToSingle(dt_guj.Rows[i]["YZB1"]) - Convert.ToSingle(dt_guj.Rows[i]["YZB2"]) + 60, 25);




                // For "NS" stirrups, the dimension across the isX side is replaced by
                // CeilModulus(size − 2·azbhc + 20 + ngkdtz, ngqzms) + 2·azbhc. If no point is isX,
                // X is adjusted instead and the label lists Y first.
                if (String.Concat(dt_guj.Rows[i]["TYP"]) == "NS")
                {
                    if ((bool)dt_guj.Rows[i]["Is1X"] || (bool)dt_guj.Rows[i]["Is2X"] || (bool)dt_guj.Rows[i]["Is3X"] || (bool)dt_guj.Rows[i]["Is4X"])
                    {
                        Y = dgv.CeilModulus(Y - p_setup.azbhc * 2 + 20 + p_setup.ngkdtz, p_setup.ngqzms) + p_setup.azbhc * 2;
                        dt_guj.Rows[i]["AX"] = String.Concat(dt_guj.Rows[i]["TYP"], X, "*", Y, dt_guj.Rows[i]["XYGJLX"]);
                    }
                    else
                    {
                        X = dgv.CeilModulus(X - p_setup.azbhc * 2 + 20 + p_setup.ngkdtz, p_setup.ngqzms) + p_setup.azbhc * 2;
                        dt_guj.Rows[i]["AX"] = String.Concat(dt_guj.Rows[i]["TYP"], Y, "*", X, dt_guj.Rows[i]["XYGJLX"]);
                    }
                }
                else
                {
                    // Other types always list the smaller dimension first: X 300 and Y 200 give
                    // TYP + "200*300区域矩形".
                    if (X > Y)
                    {
                        dt_guj.Rows[i]["AX"] = String.Concat(dt_guj.Rows[i]["TYP"], Y, "*", X, dt_guj.Rows[i]["XYGJLX"]);
                    }
                    else
                    {
                        dt_guj.Rows[i]["AX"] = String.Concat(dt_guj.Rows[i]["TYP"], X, "*", Y, dt_guj.Rows[i]["XYGJLX"]);
                    }

                }
            }
            // Sorting by AX puts identical labels next to each other, so counting runs gives
            // per-label totals; the count is appended, for example "…区域矩形2", and labels are joined
            // with newlines.
            dt_guj.DefaultView.Sort = "AX";
            DataTable dt1 = dt_guj.DefaultView.ToTable();

            List<string> zhuj2 = new List<string>();
            List<int> zhuTH = new List<int>();
            zhuj2.Add(String.Concat(dt1.Rows[0]["AX"]));
            zhuTH.Add(1);
            for (int i = 1; i < dt1.Rows.Count; i++)
            {

                if (String.Concat(dt1.Rows[i]["AX"]) != zhuj2[zhuj2.Count - 1])
                {
                    zhuj2.Add(String.Concat(dt1.Rows[i]["AX"]));
                    zhuTH.Add(1);
                }
                else
                    zhuTH[zhuTH.Count - 1]++;
            }
            for (int i = 0; i < zhuj2.Count; i++)
            {
                zhuj2[i] = zhuj2[i] + zhuTH[i];
            }
            return string.Join("\n", zhuj2.ToArray());
        }

        private string 暗柱拉筋数据(DataTable dt_lag)
        {
            string lag = "";
            if (dt_lag.Rows.Count > 0)
            {
                // Typed as float so the sort below is numeric, not textual.
                dt_lag.Columns.Add("AZ", typeof(float));
                for (int i = 0; i < dt_lag.Rows.Count; i++)
                {

                    float X = Math.Abs((float)dt_lag.Rows[i]["XZB1"] - (float)dt_lag.Rows[i]["XZB2"]);
                    float Y = Math.Abs((float)dt_lag.Rows[i]["YZB1"] - (float)dt_lag.Rows[i]["YZB2"]);
                    // Tie length is the larger of |dx| and |dy| plus 60, passed to dgv.ceiling
                    // with step 25; dx 240 and dy 0 give 300 before rounding.
                    dt_lag.Rows[i]["AZ"] = dgv.ceiling(Math.Max(X, Y) + 60, 25);

                }
                dt_lag.DefaultView.Sort = "AZ";
                DataTable dt3 = dt_lag.DefaultView.ToTable();
                List<string> lagoulcx = new List<string>();
                List<int> lagou = new List<int>();
                lagoulcx.Add(String.Concat(dt3.Rows[0]["AZ"]));
                lagou.Add(1);
                for (int i = 1; i < dt3.Rows.Count; i++)
                {

                    if (String.Concat(dt3.Rows[i]["AZ"]) != lagoulcx[lagoulcx.Count - 1])
                    {
                        lagoulcx.Add(String.Concat(dt3.Rows[i]["AZ"]));
                        lagou.Add(1);
                    }
                    else
                        lagou[lagou.Count - 1]++;
                }
                for (int i = 0; i < lagoulcx.Count; i++)
                {
                    // Each distinct length gets its count after a plus sign, so two ties of 300
                    // give "300+2".
                    lagoulcx[i] = lagoulcx[i] + "+" + lagou[i];
                }
                if (lagoulcx.Count > 0)
                    lag = string.Join("\n", lagoulcx.ToArray());
            }
            return lag;
        }
        /// <summary>
        /// 获取要粘贴的行
        /// </summary>
        /// <param name="name">连接符左边</param>
        /// <returns>要写入的行号</returns>
        private List<int> 获取要写入行号(string name)
        {
            List<int> hanghangs = new List<int>();
            if (!string.IsNullOrEmpty(name))
            {
                int num9 = 0;
                for (int row_num = 0; row_num < dgv.RowCount - 1; row_num++)
                {

                    // Text up to and including the first '#' is dropped when '#' is not the first
                    // character, so "3#KZ1" matches the name "KZ1".
                    string bhname = String.Concat(dgv["柱编号", row_num].Value);
                    if (bhname.IndexOf('#') > 0)
                    {
                        int i2 = bhname.IndexOf('#');
                        bhname = bhname.Substring(i2 + 1);
                    }
                    if (bhname.Equals(name))
                    {
                        // Only matches with an empty 柱部位 become targets; matches that already have
                        // one are just counted.
                        if (String.Concat(dgv[0, row_num].Value) == "") hanghangs.Add(row_num);
                        else num9++;
                    }
                }
                // If no blank match exists, the user is warned when filled matches were found, and
                // one new row is appended. Its index is RowCount − 2 because the blank entry row
                // stays last.
                if (hanghangs.Count == 0)
                {
                    if (num9 > 0)
                    {
                        MessageBox.Show(name + "该框柱已经存在！", "注意", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    dgv.Rows.Add();
                    hanghangs.Add(dgv.RowCount - 2);
                }
            }
            return hanghangs;
        }



    }
}
