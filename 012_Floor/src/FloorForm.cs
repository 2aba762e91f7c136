/*
 * Runs the floor-slab rebar editor. Two grids hold the slab data: dgv1 and dgv2. Toolbar buttons
 * start picking tools that add rows, file buttons read and write both grids as a pair of
 * DataTables, and every change goes through SaveTemp. SaveTemp records a snapshot in a ten-step
 * undo list; redo uses a separate stack. The enabled state of tButton_save doubles as the
 * unsaved-changes flag. The close prompt, the auto-save timer and the edit handlers all read or
 * set that flag. Generating the schedule builds a DataTable from both grids and hands it out
 * through the onSetDataTable and onSetArrayList events.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Publics;
using DataTables;
using WControl;

namespace Floor
{
    public partial class FloorForm : Form
    {
        #region 属性
        /// <summary>
        /// 功能常量
        /// </summary>
        public GlobalSetup g_setup;
        /// <summary>
        /// 模块内存量
        /// </summary>
        private FloorSetup f_setup = new FloorSetup();
        /// <summary>
        /// 钢筋表
        /// </summary>
        private DataGridView dgv_gjb;
        /// <summary>
        /// Only one settings window is kept. tButton_setup_Click creates it again only after it has
        /// been closed and disposed.
        /// </summary>
        private FloorSetupForm SetupForm;
        /// <summary>
        /// 撤销重做控制
        /// </summary>
        private bool bool_up = false;
        /// <summary>
        /// Undo history. Each entry is an ArrayList of four items: the dgv1 table, the dgv2 table,
        /// the dgv1 first visible row index and the dgv2 first visible row index. The last entry is
        /// always the current state, and SaveTemp keeps at most 10 entries.
        /// </summary>
        private ArrayList temp = new ArrayList();
        /// <summary>
        /// Redo snapshots that undo pushes here. Any new SaveTemp clears this stack, so a fresh
        /// edit after an undo discards the redo path.
        /// </summary>
        private Stack stack2 = new Stack();
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataGridView1">钢筋表</param>
        public FloorForm(DataGridView dataGridView1)
        {
            // The designer must run first, because the toolbox frames and both grids are created
            // there.
            InitializeComponent();
            // On displays scaled above 1, each of the five toolbox frames loaded from resources is
            // widened to its base width times the scale, plus 20. For example, at a scale of 1.5
            // the first frame becomes 200 × 1.5 + 20 = 320.
            if (EssInfo.xtxsbl > 1)
            {
                tooLBoxs1.框子[0].Width = this.dgv1.ceiling(200 * EssInfo.xtxsbl, 1) + 20;
                tooLBoxs1.框子[1].Width = this.dgv1.ceiling(200 * EssInfo.xtxsbl, 1) + 20;
                tooLBoxs1.框子[2].Width = this.dgv1.ceiling(300 * EssInfo.xtxsbl, 1) + 20;
                tooLBoxs1.框子[3].Width = this.dgv1.ceiling(190 * EssInfo.xtxsbl, 1) + 20;
                tooLBoxs1.框子[4].Width = this.dgv1.ceiling(90 * EssInfo.xtxsbl, 1) + 20;
            }
            // Keeps the grid passed in by the caller.
            dgv_gjb = dataGridView1;
            // Both grids share the same three handlers. Edits, added rows and removed rows in
            // either grid all record an undo snapshot and mark the form as changed.
            dgv1.CellEndEdit += new DataGridViewCellEventHandler(dataGridView_CellEndEdit);
            dgv1.RowsAdded += new DataGridViewRowsAddedEventHandler(dataGridView_RowsAdded);
            dgv1.RowsRemoved += new DataGridViewRowsRemovedEventHandler(dataGridView_RowsRemoved);
            dgv2.CellEndEdit += new DataGridViewCellEventHandler(dataGridView_CellEndEdit);
            dgv2.RowsAdded += new DataGridViewRowsAddedEventHandler(dataGridView_RowsAdded);
            dgv2.RowsRemoved += new DataGridViewRowsRemovedEventHandler(dataGridView_RowsRemoved);
        }

        #region 窗体事件
        /// <summary>
        /// 窗体第一次加载时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FloorForm_Load(object sender, System.EventArgs e)
        {
            // Any failure during loading is shown in a message box, and the form still opens.
            try
            {
                // The setting dszdbc is read as minutes. For example, 5 gives an interval of
                // 300000 ms. A value of 0 or less, or one that does not convert to a positive
                // number, turns auto-save off. g_setup must therefore be assigned before the form
                // loads.
                if (dgv1.TextToInt(g_setup.dszdbc) > 0)
                    timer1.Interval = dgv1.TextToInt(g_setup.dszdbc) * 60000;
                else
                    timer1.Enabled = false;
                // Module settings saved by earlier sessions are restored from the current settings
                // folder. If nothing is there, the default FloorSetup created with the field is
                // kept.
                object obj = dgv1.BinaryDeserialize(EssInfo.dqszPath + "/模块内存储.dat");
                if (obj != null)
                {
                    f_setup = (FloorSetup)obj;
                    // CalcDeduction holds the splitter position written by
                    // splitContainer1_SplitterMoved. It is applied only when it is above 50.
                    if (f_setup.CalcDeduction > 50) splitContainer1.SplitterDistance = f_setup.CalcDeduction;
                }
                // The X and Y ratios are reset to 1 on every load, whatever value was stored.
                f_setup.XRatio = 1;
                f_setup.YRatio = 1;
                // The columns must exist before OpenFile fills rows into them.
                NewTable();//初始化表格
                // ComponentPart is a path relative to the application folder. The last file is
                // reopened only if it still exists. Otherwise the form starts on the default name
                // "/底框", with nothing to save.
                if (f_setup.ComponentPart != null && f_setup.ComponentPart != "" && System.IO.File.Exists(Application.StartupPath + f_setup.ComponentPart))
                {
                    OpenFile(Application.StartupPath + f_setup.ComponentPart);
                }
                else
                {
                    f_setup.ComponentPart = "/底框";
                    Text = f_setup.ComponentPart;
                    tButton_save.Enabled = false;
                }
                // From here on, row additions and removals are recorded as undo steps.
                bool_up = true;
                System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(SaveTemp));
                thread.IsBackground = true; thread.Start();
            }
            catch (Exception e2)
            {
                MessageBox.Show(e2.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// 窗体关闭前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FloorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Prompts only when there are unsaved changes. Cancel keeps the form open, Yes saves
            // first, and No closes without saving.
            if (tButton_save.Enabled)
            {
                DialogResult dr = MessageBox.Show("是否保存修改的数据？", "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);
                if (dr == DialogResult.Cancel) { e.Cancel = true; return; }
                else if (dr == DialogResult.Yes)
                {
                    tButton_save_Click(null, null);
                }
            }
        }
        /// <summary>
        /// 初始化表格
        /// </summary>
        private void NewTable()
        {
            // dgv1 holds slab, distribution and temperature rows, dgv2 negative and through bars;
            // the column names are the ones the pick tools and ImportData use.
            string[] headerText = new string[] { "编号", "类别", "根数", "B1", "B2", "B3", "H1", "H2", "H3",
                "X向配筋", "Y向配筋", "B4", "H4", "配筋", "第一端伸长", "第二端伸长", "标志"};
            // Internal column names. The cell-edit handler checks these names, and other code
            // reads cells by them.
            String[] str0 = new string[] { "筋号", "位置代码", "根数", "B1", "B2", "B3", "H1", "H2", "H3",
                "X偏差", "Y偏差", "B4", "H4", "偏距", "第一端伸长", "第二端伸长", "标志"};
            int[] width = new int[] { 60, 70, 40, 50, 50, 50, 50, 50, 50, 75, 75, 50, 50, 75, 50, 50, 40};
            // Each width in the array pairs with the column at the same index, so the name, header
            // and width arrays must keep the same length and order.
            dgv1.NewTable_noSort(str0, headerText, width, 30, 1);

            // Column set for dgv2. It has 10 columns, which matches the 10-column tables the
            // line-pick handlers copy into it.
            String[] headerText1 = new string[] { "编号", "层位", "根数", "布筋范围", "长度", "配筋",
                "第一端", "第二端", "间距" ,"标志"};
            String[] str01 = new string[] { "钢筋编号", "钢筋层位", "跨数", "横向长(mm)", "直钩长(mm)",
                "板筋规格", "第一端伸长", "第二端伸长", "间距", "标志"};
            int[] width1 = new int[] { 60, 60, 40, 80, 60, 80, 50, 50, 50, 40 };
            dgv2.NewTable_noSort(str01, headerText1, width1, 30, 1);
        }
        #endregion

        #region 表格事件
        /// <summary>
        /// 单元格编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The sender is whichever grid raised the event, so the same code serves dgv1 and
            // dgv2.
            DataGridView dgv = (DataGridView)sender;
            string text = dgv.Columns[e.ColumnIndex].Name;
            // Clearing a cell, or editing a column with no name, neither records a snapshot nor
            // marks the form as changed.
            if (text != "" && dgv[e.ColumnIndex, e.RowIndex].Value + "" != "")
            {
                // Offset and specification values are upper-cased. The check is a substring test
                // against this semicolon-separated list.
                string str = "X偏差;Y偏差;偏距;板筋规格;";
                if (str.Contains(text))
                {
                    // Upper-casing the value inside CellEndEdit finishes before the snapshot is
                    // taken, so undo restores the upper-cased text.
                    dgv[e.ColumnIndex, e.RowIndex].Value = dgv[e.ColumnIndex, e.RowIndex].Value.ToString().ToUpper();
                }
                // Records the edited state as the newest undo entry and clears redo.
                SaveTemp();
                tButton_save.Enabled = true;
            }
        }
        /// <summary>
        /// Does nothing while bool_up is false, so that loading, undo and redo can clear and refill
        /// the grids without adding snapshots.
        /// </summary>
        private void dataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (!bool_up) return;
            SaveTemp();
            tButton_save.Enabled = true;
        }
        private void dataGridView_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            if (!bool_up) return;
            SaveTemp();
            tButton_save.Enabled = true;
        }
        #endregion
        /// <summary>
        /// Saves the splitter position into the module settings. It is written to disk together
        /// with the settings on the next save.
        /// </summary>
        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            f_setup.CalcDeduction = splitContainer1.SplitterDistance;
        }
        /// <summary>
        /// Auto-save runs only when the save button shows unsaved changes.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (tButton_save.Enabled)
            {
                tButton_save_Click(null, null);
            }
        }

        #region Button打开保存操作
        //新建
        private void tButton_new_Click(object sender, EventArgs e)
        {
            // Clearing cannot be undone from the user's side, so the user must confirm first.
            DialogResult dr = MessageBox.Show("注意：此操作不能恢复，如果楼板表有数据，将全部清空！", "清空提醒", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
            if (dr == DialogResult.Cancel) return;
            // A RowCount of 1 means only the blank new-entry row is present, so there is nothing
            // to clear.
            if (dgv1.RowCount > 1) dgv1.Rows.Clear();
            if (dgv2.RowCount > 1) dgv2.Rows.Clear();
            f_setup.ComponentPart = "/底框";
            Text = f_setup.ComponentPart;
            // A new table has no file yet, so it goes straight to Save As to choose one.
            tButton_saveas_Click(null, null);
        }
        private void tButton_open_Click(object sender, EventArgs e)
        {
            // The dialog opens in the folder of the current file. Keeping everything up to the
            // last "/" turns StartupPath + "/dir/a_dkb.db" into StartupPath + "/dir/".
            string path = Application.StartupPath + f_setup.ComponentPart;
            // An empty string from Open means no file was picked.
            string str = dgv1.Open(path.Substring(0, path.LastIndexOf("/") + 1), "", "底框结构表|*_dkb.db");
            if (str != "")
            {
                OpenFile(str);
            }
        }
        //打开文件
        private void OpenFile(string fileName)
        {
            // Row events are muted while the grids are cleared and refilled.
            bool_up = false;
            if (dgv1.RowCount > 1) dgv1.Rows.Clear();
            if (dgv2.RowCount > 1) dgv2.Rows.Clear();
            // The file holds an ArrayList in the same layout that tButton_save_Click writes: index
            // 0 fills dgv1 and index 1 fills dgv2.
            ArrayList arrayList = (ArrayList)dgv1.BinaryDeserialize(fileName);
            dgv1.DataTableToDataGridView((DataTable)arrayList[0], dgv1);
            dgv1.DataTableToDataGridView((DataTable)arrayList[1], dgv2);
            // A file inside the application folder is stored relative to it. A file elsewhere
            // keeps only its name. For example, "D:/x/a_dkb.db" becomes "/a_dkb.db", which later
            // calls resolve under StartupPath.
            if (fileName.Contains(Application.StartupPath))
            {
                f_setup.ComponentPart = fileName.Replace(Application.StartupPath, "");
            }
            else
            {
                f_setup.ComponentPart = "/" + fileName.Substring(fileName.LastIndexOf("/") + 1);
            }
            this.Text = f_setup.ComponentPart;
            // The loaded state becomes the base undo entry, and the form counts as unchanged.
            SaveTemp();
            tButton_save.Enabled = false;
            bool_up = true;
        }
        //保存
        private void tButton_save_Click(object sender, EventArgs e)
        {
            // A current path that contains ".db" is always routed through Save As. Only names
            // without it, such as the default "/底框", are written here directly.
            if (f_setup.ComponentPart.Contains(".db"))
            {
                tButton_saveas_Click(null, null);//没有设置路径时，另存
            }
            else
            {
                ArrayList arrayList = new ArrayList();
                arrayList.Add(dgv1.DataGridViewToDataTable(dgv1));
                arrayList.Add(dgv1.DataGridViewToDataTable(dgv2));
                // Writes both grids, then the module settings, so that the next Load can reopen
                // this file.
                dgv1.BinarySerialize(Application.StartupPath + f_setup.ComponentPart, arrayList);
                dgv1.BinarySerialize(EssInfo.dqszPath + "/模块内存储.dat", f_setup);
                // After a save, the undo history restarts from the saved state.
                this.temp.Clear();
                SaveTemp();
                tButton_save.Enabled = false;
            }
        }
        //另存为
        private void tButton_saveas_Click(object sender, EventArgs e)
        {
            // Saveas writes both grids and returns the chosen path, or an empty string if the user
            // cancels. On cancel, the file name, the settings and the change flag all stay as they
            // were.
            string file = dgv1.Saveas(Application.StartupPath + f_setup.ComponentPart, "底框结构表", dgv1, dgv2);
            if (file != "")
            {
                // The path is stored the same way as in OpenFile, relative to StartupPath where
                // possible.
                if (file.Contains(Application.StartupPath))
                {
                    f_setup.ComponentPart = file.Replace(Application.StartupPath, "");
                }
                else
                {
                    f_setup.ComponentPart = "/" + file.Substring(file.LastIndexOf("/") + 1);
                }
                this.Text = f_setup.ComponentPart;
                dgv1.BinarySerialize(EssInfo.dqszPath + "/模块内存储.dat", f_setup);
                this.temp.Clear();
                SaveTemp();
                tButton_save.Enabled = false;
            }
        }
        #endregion

        #region 辅助功能
        //帮助
        private void tBoxButton_help_Click(object sender, EventArgs e)
        {
            Methods cls = new Methods();
            cls.help();
        }
        //设置
        private void tButton_setup_Click(object sender, EventArgs e)
        {
            // Reuses the open settings window. If it was minimised, it is restored and brought to
            // the front instead of a second one being created.
            if (SetupForm == null || SetupForm.IsDisposed)
            {
                SetupForm = new FloorSetupForm();
                // The settings window receives the form's f_setup and g_setup when it is created.
                SetupForm.f_setup = f_setup;
                SetupForm.g_setup = g_setup;
                SetupForm.Show();
            }
            else
            {
                SetupForm.WindowState = FormWindowState.Normal;
                SetupForm.Activate();
            }
        }
        /// <summary>
        /// 撤销操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tButton_undo_Click(object sender, EventArgs e)
        {
            // At least two entries are needed, because the last one is the current state. The
            // second to last is what gets restored.
            if (temp.Count > 1)//保留前一步数据
            {
                bool_up = false;
                dgv1.Rows.Clear();
                dgv2.Rows.Clear();
                // Moves the current state onto the redo stack before dropping it. For example,
                // with A, B and C in temp, C is pushed onto stack2 and B is shown. Redo then pops
                // C and appends it, giving A, B and C again.
                ArrayList list = (ArrayList)temp[temp.Count - 1];
                stack2.Push(list);
                temp.RemoveAt(temp.Count - 1);
                list = (ArrayList)temp[temp.Count - 1];
                dgv1.DataTableToDataGridView((DataTable)list[0], dgv1);
                dgv1.DataTableToDataGridView((DataTable)list[1], dgv2);
                int i1 = (int)list[2];
                // The saved scroll row is applied only when it is still inside the rebuilt grid,
                // excluding the blank last row.
                if (i1 >= 0 && i1 < dgv1.RowCount - 1) dgv1.FirstDisplayedScrollingRowIndex = i1;
                int i2 = (int)list[3];
                if (i2 >= 0 && i2 < dgv2.RowCount - 1) dgv2.FirstDisplayedScrollingRowIndex = i2;
                bool_up = true;
            }
        }
        /// <summary>
        /// 重做操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tButton_rework_Click(object sender, EventArgs e)
        {
            try
            {
                bool_up = false;
                // With an empty redo stack nothing changes. Any failure while restoring is
                // swallowed, and bool_up is still turned back on.
                if (this.stack2.Count > 0)
                {
                    dgv1.Rows.Clear();
                    dgv2.Rows.Clear();
                    ArrayList list = (ArrayList)stack2.Pop();
                    dgv1.DataTableToDataGridView((DataTable)list[0], dgv1);
                    dgv1.DataTableToDataGridView((DataTable)list[1], dgv2);
                    int i1 = (int)list[2];
                    if (i1 >= 0 && i1 < dgv1.RowCount - 1) dgv1.FirstDisplayedScrollingRowIndex = i1;
                    int i2 = (int)list[3];
                    if (i2 >= 0 && i2 < dgv2.RowCount - 1) dgv2.FirstDisplayedScrollingRowIndex = i2;
                    // Putting the restored snapshot back into temp keeps the rule that the last
                    // entry is the current state.
                    temp.Add(list);
                }
            }
            catch { }
            bool_up = true;
        }
        /// <summary>
        /// 添加到temp和stack2
        /// </summary>
        private void SaveTemp()
        {
            // Nothing is recorded when both grids hold only their blank row.
            if (dgv1.RowCount < 2 && dgv2.RowCount < 2) return;
            ArrayList list = new ArrayList();
            list.Add(dgv1.DataGridViewToDataTable(dgv1));
            list.Add(dgv1.DataGridViewToDataTable(dgv2));
            // The scroll positions are kept so that undo and redo can return the view to where it
            // was.
            list.Add(dgv1.FirstDisplayedScrollingRowIndex);
            list.Add(dgv2.FirstDisplayedScrollingRowIndex);
            temp.Add(list);
            this.stack2.Clear();
            // When an eleventh entry is added, the oldest is dropped, so only ten steps can be
            // undone.
            if (temp.Count > 10) temp.RemoveAt(0);
        }
        #endregion

        #region 画图功能
        /// <summary>
        /// 方形板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tBoxButton_方形板_Click(object sender, EventArgs e)
        {
            try
            {
                // Each picking tool gets the form's g_setup and f_setup. The form turns lime while
                // the user picks and returns to the normal colour afterwards.
                FloorRebarPicker cls = new FloorRebarPicker();
                cls.g_setup = this.g_setup;
                cls.f_setup = this.f_setup;
                this.BackColor = Color.Lime;
                // The designer also wires the L型板 button to this handler, so the caption of the
                // clicked button tells PickRectangleFloor which shape to pick.
                TooLBoxButton tButton = (TooLBoxButton)sender;
                string str = cls.PickRectangleFloor(dgv1, dgv2, tButton.Text);
                // A non-empty result is a message for the user. The grids are saved either way,
                // which may open Save As.
                if (str != "") MessageBox.Show(str, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                tButton_save_Click(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            this.BackColor = Color.FromKnownColor(KnownColor.Control);
            this.Activate();
        }
        private void tBoxButton_板负筋_Click(object sender, EventArgs e)
        {
            try
            {
                FloorTopSteelMarker cls = new FloorTopSteelMarker();
                cls.g_setup = this.g_setup;
                cls.f_setup = this.f_setup;
                this.BackColor = Color.Lime;
                string str = "";
                // The MeasureNegativeLengthFlag setting chooses between the two negative-bar pick
                // methods. Both write only to dgv2.
                if (f_setup.MeasureNegativeLengthFlag)
                {
                    str = cls.PickFloorTopSteel_lqfjcd(dgv2);
                }
                else
                {
                    str = cls.PickFloorTopSteel(dgv2);
                }
                if (str != "") MessageBox.Show(str, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                tButton_save_Click(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            this.BackColor = Color.FromKnownColor(KnownColor.Control);
            this.Activate();
        }
        private void tBoxButton_分布筋_Click(object sender, EventArgs e)
        {
            // Distribution bars are picked into dgv1 and then saved. Unlike the other drawing
            // handlers, this one has no try/catch.
            DistributionRebarPlacer cls = new DistributionRebarPlacer();
            cls.g_setup = this.g_setup;
            cls.f_setup = this.f_setup;
            this.BackColor = Color.Lime;
            cls.PickScatterSteel(dgv1);
            tButton_save_Click(null, null);
            this.BackColor = Color.FromKnownColor(KnownColor.Control);
            this.Activate();
        }
        /// <summary>
        /// Temperature bars go into dgv1 the same way as distribution bars, through the same placer
        /// class.
        /// </summary>
        private void tBoxButton_温度筋_Click(object sender, EventArgs e)
        {
            DistributionRebarPlacer cls = new DistributionRebarPlacer();
            cls.g_setup = this.g_setup;
            cls.f_setup = this.f_setup;
            this.BackColor = Color.Lime;
            cls.PickTemperatureSteel(dgv1);
            tButton_save_Click(null, null);
            this.BackColor = Color.FromKnownColor(KnownColor.Control);
            this.Activate();
        }


        #endregion

        #region 布通长筋
        //通长筋
        private void tBoxButton_通长筋_Click(object sender, EventArgs e)
        {
            try
            {
                TongChangJin cls = new TongChangJin();
                cls.g_setup = this.g_setup;
                cls.f_setup = this.f_setup;
                this.BackColor = Color.Lime;
                // The designer also wires the 梯形板 button here, so the button caption passed in
                // selects the through-bar shape.
                TooLBoxButton tButton = (TooLBoxButton)sender;
                cls.PickFloorLongSteel(dgv2, dgv1, tButton.Text);
                tButton_save_Click(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            this.BackColor = Color.FromKnownColor(KnownColor.Control);
            this.Activate();
        }
        //双向通长
        private void tBoxButton_双向通长_Click(object sender, EventArgs e)
        {
            try
            {
                TongChangJin cls = new TongChangJin();
                cls.g_setup = this.g_setup;
                cls.f_setup = this.f_setup;
                this.BackColor = Color.Lime;
                // Two-way through bars use the overload that takes both grids. The 双层双向 handler
                // below uses the overload that takes only dgv1.
                string str = cls.shuangxiangtongchangjin(dgv1, dgv2);
                if (str != "") MessageBox.Show(str, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                tButton_save_Click(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            this.BackColor = Color.FromKnownColor(KnownColor.Control);
            this.Activate();
        }
        //双层双向
        private void tBoxButton_双层双向_Click(object sender, EventArgs e)
        {
            try
            {
                TongChangJin cls = new TongChangJin();
                cls.g_setup = this.g_setup;
                cls.f_setup = this.f_setup;
                this.BackColor = Color.Lime;
                string str = cls.shuangxiangtongchangjin(dgv1);
                if (str != "") MessageBox.Show(str, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                tButton_save_Click(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            this.BackColor = Color.FromKnownColor(KnownColor.Control);
            this.Activate();
        }
        #endregion

        #region 异形板布筋
        /// <summary>
        /// 异形板布筋
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tButton_异形板布筋_Click(object sender, EventArgs e)
        {
            // Only draws in the drawing window. No grid changes and no save follow, and the form
            // is not reactivated afterwards.
            try
            {
                DuoXianDuan cls = new DuoXianDuan();
                cls.f_setup = this.f_setup;
                cls.g_setup = this.g_setup;
                this.BackColor = Color.Lime;
                cls.DrawLine();

            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            this.BackColor = Color.FromKnownColor(KnownColor.Control);
        }
        private void tButton_拾取多线段数据_Click(object sender, EventArgs e)
        {
            try
            {
                // PickLineData fills a 10-column table, Value0 to Value9, to match the 10 columns
                // of dgv2.
                DataTable dt = new DataTable();
                for (int i = 0; i < 10; i++)
                {
                    dt.Columns.Add("Value" + i);
                }
                DuoXianDuan cls = new DuoXianDuan();
                cls.f_setup = this.f_setup;
                cls.g_setup = this.g_setup;
                this.BackColor = Color.Lime;
                dt = cls.PickLineData(dt, "");

                // New rows start at the blank last row. For example, with 3 data rows RowCount is
                // 4 and count is 3, so the first picked row lands at index 3.
                int count = this.dgv2.RowCount - 1; //从空行开始粘贴
                for (int i = 0; i <= dt.Rows.Count - 1; i++) //i表示dt中的行
                {
                    // Each Rows.Add raises RowsAdded. While bool_up is true, that records an undo
                    // snapshot for every appended row.
                    this.dgv2.Rows.Add();//添加新行
                    for (int j = 0; j <= this.dgv2.ColumnCount - 1; j++) //j表示dataGridView1中的列，dt的列不能多于此列
                    {
                        // Copies column by column up to the number of columns in dgv2, so dt needs
                        // at least that many columns.
                        this.dgv2[j, i + count].Value = dt.Rows[i][j].ToString(); //用dt中的值赋值
                    }
                }
                tButton_save_Click(null, null);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            this.BackColor = Color.FromKnownColor(KnownColor.Control);
        }
        private void tButton_拾取弧线数据_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable dt = new DataTable();
                for (int i = 0; i < 10; i++)
                {
                    dt.Columns.Add("Value" + i);
                }
                DuoXianDuan cls = new DuoXianDuan();
                cls.f_setup = this.f_setup;
                cls.g_setup = this.g_setup;
                this.BackColor = Color.Lime;
                // The same as the polyline pick, except that "弧线" asks PickLineData for arc data.
                dt = cls.PickLineData(dt, "弧线");

                int count = this.dgv2.RowCount - 1; //从空行开始粘贴
                for (int i = 0; i <= dt.Rows.Count - 1; i++) //i表示dt中的行
                {
                    this.dgv2.Rows.Add();//添加新行
                    for (int j = 0; j <= this.dgv2.ColumnCount - 1; j++) //j表示dataGridView1中的列，dt的列不能多于此列
                    {
                        this.dgv2[j, i + count].Value = dt.Rows[i][j].ToString(); //用dt中的值赋值
                    }
                }
                tButton_save_Click(null, null);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            this.BackColor = Color.FromKnownColor(KnownColor.Control);
        }
        #endregion

        //输入数据
        private void tBoxButton_输入数据_Click(object sender, EventArgs e)
        {
            // The import dialog edits both grids directly. It is modal, so the save that follows
            // sees its changes.
            ImportData frm = new ImportData(dgv1, this.dgv2);
            frm.f_setup = this.f_setup;
            frm.g_setup = this.g_setup;
            frm.ShowDialog();
            tButton_save_Click(null, null);
        }
        #region 生成料表
        //生成料表
        private void tBoxButton_生成料表_Click(object sender, EventArgs e)
        {
            // The schedule is built in a 7-column table, Custom0 to Custom6. Each ToDetaiTable
            // call appends the rows for one bar type and returns the table.
            DataTable dt = new DataTable();
            for (int i = 0; i < 7; i++)
            {
                dt.Columns.Add("Custom" + i);
            }
            RebarSchedule cls = new RebarSchedule();
            cls.g_setup = g_setup; cls.f_setup = f_setup;
            // The order of these calls sets the row order in the schedule: dgv1 double-layer bars
            // and the next dgv1 category, then dgv2 through bars (x direction), negative bars and
            // through bars (y direction), then the remaining dgv1 categories.
            dt = cls.SCSXB_ToDetaiTable(dgv1, dt);
            dt = cls.BDJ_ToDetaiTable(dgv1, dt);
            dt = cls.TCJ_ToDetaiTable(dgv2, dt, "x方向");
            ArrayList alst = new ArrayList();
            // The irregular-slab rows from dgv2 are collected separately in alst, once for the x
            // direction and once for the y direction, and are sent through their own event.
            alst = cls.YXDB_ToDetaiTable(dgv2, alst, "x方向");
            dt = cls.FJ_ToDetaiTable(dgv2, dt);
            dt = cls.TCJ_ToDetaiTable(dgv2, dt, "y方向");
            alst = cls.YXDB_ToDetaiTable(dgv2, alst, "y方向");
            dt = cls.BMJ_ToDetaiTable(dgv1, dt);
            // The hook setting for distribution bars is passed in from f_setup.
            dt = cls.FBJ_ToDetaiTable(dgv1, dt,f_setup.DistributionHookFlag);
            dt = cls.WDJ_ToDetaiTable(dgv1, dt);
            // When the two grids hold more than 17 rows in total, two checks from Methods must
            // pass. Otherwise a message is shown and no events are raised.
            if (dgv1.RowCount + this.dgv2.RowCount > 17)
            {
                Methods cls2 = new Methods();
                if (cls2.getString().Length != 16 || !cls2.zfdb())
                {
                    MessageBox.Show(new E_Copy().ByteToString(new byte[] { 230, 180, 187, 229, 140, 186, 231, 130, 185, 227, 128, 130, 229, 164, 154, 228, 184, 170, 230, 140, 135, 231, 188, 150, 229, 143, 183, 233, 158, 169, 233, 151, 180, 230, 157, 184, 230, 181, 185, 227, 128, 130 }), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            // Hands the finished table to the onSetDataTable subscriber. The array list is sent
            // only if it is non-empty, and then the form minimises.
            onSetDataTable(dt);
            if (alst.Count > 0) onSetArrayList(alst);
            this.WindowState = FormWindowState.Minimized;
        }
        #endregion
        #region 筋筒监听器
        /// <summary>
        /// Handlers of these events receive the generated schedule: a DataTable and, when present,
        /// the irregular-slab ArrayList.
        /// </summary>
        public delegate void onSetDataTableEventHandler(DataTable data);
        public event onSetDataTableEventHandler onSetDataTable;
        public delegate void onSetArrayListEventHandler(ArrayList arrL);
        public event onSetArrayListEventHandler onSetArrayList;
        #endregion

    }
}
