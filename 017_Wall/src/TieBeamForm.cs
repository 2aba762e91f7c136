/*
 * Lets the user edit tie-beam rows in the dgv grid, load and save them as binary .bwj files, and
 * pass a generated rebar table to subscribers of onSetDataTable. On load, settings come from
 * pd24.bin, NewTable builds the columns, and the last file is reopened from tb_setup.xm_bw, which
 * is a path relative to the startup folder. tButton_save.Enabled doubles as the unsaved-changes
 * flag: cell edits set it, and a successful open, save or save-as clears it. Closing, the timer
 * and picking data all check it or call save. When filePath is set, save writes there instead of
 * the stored relative path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Publics;

namespace Wall
{
    public partial class TieBeamForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// 定义钢筋表的委托
        /// </summary>
        public delegate void onSetDataTableEventHandler(System.Data.DataTable data);

        //申明 委托的事件
        public event onSetDataTableEventHandler onSetDataTable;
        /// <summary>
        /// 接口
        /// </summary>
        public GlobalSetup g_setup;

        /// <summary>
        /// Holds xm_bw, the current file path relative to the startup folder, and is written to
        /// pd24.bin on save and save-as so the next launch can reopen that file.
        /// </summary>
        TieBeamSetup tb_setup;//连梁配置IO文件

        private System.Windows.Forms.ToolTip toolTip1 = new System.Windows.Forms.ToolTip();
        /// <summary>
        /// Absolute path of the current file. It is null until a file is opened or saved-as, and
        /// New resets it to null.
        /// </summary>
        private string filePath;
        public TieBeamForm()
        {
            InitializeComponent();
            // On scaled displays, each toolbar frame gets its base width times the scale factor,
            // passed through ceiling, plus a 20 px margin; at 1.5 the first frame starts from 225
            // * 1.5 = 337.5.
            if (EssInfo.xtxsbl > 1)//高清屏体验优化
            {
                tooLBoxs1.框子[0].Width = dgv.ceiling(225 * EssInfo.xtxsbl, 1) + 20;
                tooLBoxs1.框子[1].Width = dgv.ceiling(170 * EssInfo.xtxsbl, 1) + 20;
                tooLBoxs1.框子[2].Width = dgv.ceiling(220 * EssInfo.xtxsbl, 1) + 20;
            }
            dgv.goujian = "GOUJIAN_KEY_PLACEHOLDER";
            ////---------------datagridview控件事件-------------------------------------
            dgv.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseDown);
            dgv.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            dgv.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);

        }


        private void TieBeamForm_Load(object sender, EventArgs e)
        {
            // The setting is in minutes, so 5 gives 5 * 1000 * 60 = 300000 ms; zero or below turns
            // autosave off.
            if (dgv.TextToInt(g_setup.dszdbc) > 0)
                timer1.Interval = dgv.TextToInt(g_setup.dszdbc) * 1000 * 60;
            else timer1.Enabled = false;
            //读取项目设置
            Object pd = dgv.BinaryDeserialize(EssInfo.dqszPath + @"pd24.bin");
            // A null result from reading pd24.bin falls back to default settings.
            if (pd != null)
            {
                this.tb_setup = (TieBeamSetup)pd;
            }
            else this.tb_setup = new TieBeamSetup();

            // Columns are built before any file is loaded into the grid.
            NewTable();
            // The previous file is reopened only when a path is stored and the file exists under
            // the startup folder. Otherwise the placeholder name is set, which later sends save to
            // the Save As dialog.
            if (this.tb_setup.xm_bw != null && this.tb_setup.xm_bw != "" && System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + this.tb_setup.xm_bw))
            {
                OpenFile(System.Windows.Forms.Application.StartupPath + this.tb_setup.xm_bw);
            }
            else
            {
                this.tb_setup.xm_bw = @"\新建工程文件.bwj";
                this.Text = this.tb_setup.xm_bw;
                tButton_save.Enabled = false;
            }



        }
        private void TieBeamForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The prompt appears only when there are unsaved changes. Cancel keeps the form open,
            // Yes saves (and for a new file that opens Save As), and No closes without saving.
            if (tButton_save.Enabled)
            {
                DialogResult dr = MessageBox.Show(@"转挡系统还没有保存,请问你是否要保存?", @"保存提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);
                if (dr == System.Windows.Forms.DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
                else if (dr == System.Windows.Forms.DialogResult.Yes)
                {
                    tButton_save_Click(null, null);
                }
            }
        }

        private void NewTable()
        {
            // The three arrays line up entry by entry, 17 each: name is the column key used in
            // lookups such as "进出连梁", text is the header shown and matched in MouseDown, and width
            // is in pixels. If the grid holds only these columns, "是否计算" being last is what the
            // grouping combo writes through ColumnCount - 1.
            string[] name = { "分类", "编号", "位置", "连梁表达", "序次", "连长", "箍距", "箍径", "面筋", "底筋", "侧筋", "拉钩", "上下保护层", "两侧保护层", "连接类型", "进出连梁", "是否计算" };
            string[] text = { "分类", "连梁名称", "位置", "连梁表达", "序次", "连长\n（a+b+c）", "截面", "箍筋", "面筋", "底筋", "侧筋", "拉钩", "上下保护层", "两侧保护层", "连接类型", "进出连梁", "是否计算（适用于约束修改）" };
            int[] width = { 45, 60, 45, 50, 45, 120, 70, 100, 70, 70, 70, 70, 55, 55, 60, 60, 50 };
            dgv.NewTable_noSort(name, text, width, 30, 0);
        }


        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            string cName = dgv.Columns[e.ColumnIndex].Name;
            // The check is a substring test, so any column whose name is part of "过梁标识" has its
            // value upper-cased.
            if (cName != "" && dgv[e.ColumnIndex, e.RowIndex].Value != null)
            {
                string cNames = "过梁标识";
                if (cNames.Contains(cName)) { dgv[e.ColumnIndex, e.RowIndex].Value = dgv[e.ColumnIndex, e.RowIndex].Value.ToString().ToUpper(); }

            }

            // This runs after every edit, including edits skipped above because of an empty column
            // name or a null value.
            dgv.SaveTemp();
        }
        /// <summary>
        /// 修改数据时候激活保存按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            tButton_save.Enabled = true;
        }
        /// <summary>
        /// 显示连梁的表头文本提示信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_MouseDown(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo ss = dgv.HitTest(e.X, e.Y);
            // Tips appear only for header cells (RowIndex -1) and never for column 0.
            if (ss.ColumnIndex > 0 && ss.RowIndex == -1)
            {
                string name = dgv.Columns[ss.ColumnIndex].HeaderText;
                if (name == @"是否计算（适用于约束修改）") return;
                string s1 = "";
                if (name == "连梁名称") s1 = "LL1\nLL2\nLL3"; else if (name == "进出连梁") s1 = "1、满足条件的连梁通出\n2、不满足条件的连梁在每层标记为1，如此层没标记为1那么此层不计算其连梁"; else if (name == "标高") s1 = "所在层墙的相对标高"; else if (name == "连梁来源") s1 = "由连梁和连梁小墙组成\n等于3表示连梁无小墙，等于1左侧有小墙，等于2右侧有小墙"; else if (name == "统一编号") s1 = "把没有编号或编号不统一的改为统一编号"; else if (name == "构件问题") s1 = "先看输入的连梁号是否一致，再看标高，大小是否一致"; else if (name == "限制尺寸") s1 = "宽X高\n例如：筏板基础300X700搜索只搜索宽300高700的门窗洞口包含"; else if (name == "斜筋角度") s1 = "该构件布置斜筋角度允许误差量\n"; else if (name == "是否计算") s1 = "该构件是否计算钢筋量";
                string[] strs = s1.Split('\n');
                // The tip is raised 15 px per line; three lines give 95 + 15 - 45 = 65. For
                // headers without a tip, s1 is empty, splits into one part and shows at 95.
                toolTip1.Show(s1, this, e.X, 95 + 15 - 15 * strs.Length);
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Autosave runs only when there are unsaved changes; for a file that has never been
            // saved it opens the Save As dialog.
            if (tButton_save.Enabled)
            {
                tButton_save_Click(null, null);
            }
        }
        /// <summary>
        /// 分组
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index of the last column receives the flag, and the loop leaves out the grid's
            // final row. An empty selection marks every row "是". Selecting "2" marks only rows
            // whose 进出连梁 is "2" and blanks the rest.
            int fzrow = dgv.ColumnCount - 1;
            for (int k = 0; k < dgv.RowCount - 1; k++)
            {
                if (comboBox1.Text == "" || dgv["进出连梁", k].Value + "" == comboBox1.Text)
                {
                    dgv[fzrow, k].Value = "是";
                }
                else dgv[fzrow, k].Value = "";
            }
        }
        private void comboBox1_Click(object sender, EventArgs e)
        {
            // The list is rebuilt on every click from the distinct non-empty 进出连梁 values, with a
            // blank first item that means all rows.
            HashSet<string> fenz = new HashSet<string>();
            for (int k = 0; k < dgv.RowCount - 1; k++)
            {
                if (dgv["进出连梁", k].Value + "" != "")
                {
                    fenz.Add(dgv["进出连梁", k].Value + "");
                }
            }
            comboBox1.Items.Clear();
            comboBox1.Items.Add("");
            foreach (string text in fenz)
            {
                comboBox1.Items.Add(text);
            }
        }
        /// <summary>
        /// 新建
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tButton_new_Click(object sender, EventArgs e)
        {
            // OK always saves, even when nothing changed. The grid is then cleared, the
            // placeholder name is set, and Save As opens at once to name the new file.
            DialogResult dr = System.Windows.Forms.MessageBox.Show(@"转档系统可能还有没保存的数据,请问你是否要保存?", @"保存提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
            if (dr == System.Windows.Forms.DialogResult.Cancel) return;
            tButton_save_Click(null, null);
            // Rows are cleared only when there is more than the grid's final row.
            if (dgv.RowCount > 1) dgv.Rows.Clear();
            filePath = null;
            tb_setup.xm_bw = @"\新建工程文件.bwj";
            this.Text = tb_setup.xm_bw;

            tButton_saveas_Click(null, null);


        }
        /// <summary>
        /// 打开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tButton_open_Click(object sender, EventArgs e)
        {
            // The dialog starts in the current file's folder, found by cutting up to and including
            // the last backslash; StartupPath + "\data\a.bwj" gives StartupPath + "\data\". An
            // empty return string means the user cancelled.
            string lj = System.Windows.Forms.Application.StartupPath + tb_setup.xm_bw;
            string str = dgv.Open(lj.Substring(0, lj.LastIndexOf(@"\") + 1), @"打开钢筋数据文件", @"钢筋数据文件（*.bwj）|*.bwj");
            if (str != "")
            {

                OpenFile(str);

            }
        }

        private void OpenFile(string fileName)
        {
            if (dgv.RowCount > 1) dgv.Rows.Clear();
            // The file must deserialize to a DataTable, which is then copied into the grid.
            dgv.DataTableToDataGridView((System.Data.DataTable)dgv.BinaryDeserialize(fileName), dgv);
            filePath = fileName;
            // A file under the startup folder keeps its relative path. Any other file keeps only
            // "\" plus its name, so "D:\x\b.bwj" becomes "\b.bwj", and the next launch looks for
            // it under the startup folder.
            if (fileName.Contains(Application.StartupPath))
            {
                tb_setup.xm_bw = fileName.Replace(Application.StartupPath, "");
            }
            else
            {
                tb_setup.xm_bw = @"\" + fileName.Substring(fileName.LastIndexOf(@"\") + 1);
            }
            this.Text = tb_setup.xm_bw;
            // The changes flag is cleared last, after the grid has been filled.
            tButton_save.Enabled = false;

        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tButton_save_Click(object sender, EventArgs e)
        {
            // The placeholder name means the file has never been saved, so saving goes through
            // Save As instead.
            if (tb_setup.xm_bw.Contains(@"新建工程文件.bwj"))
            {
                tButton_saveas_Click(null, null);
                return;
            }
            // The data file is written first, then pd24.bin so the next launch reopens this path.
            // Temp data is deleted and the changes flag is cleared.
            dgv.BinarySerialize(filePath ?? System.Windows.Forms.Application.StartupPath + tb_setup.xm_bw, dgv.DataGridViewToDataTable(dgv));
            dgv.BinarySerialize(EssInfo.dqszPath + @"pd24.bin", tb_setup);
            dgv.DeleteTemp();
            tButton_save.Enabled = false;
        }

        /// <summary>
        /// 另存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tButton_saveas_Click(object sender, EventArgs e)
        {
            string str = dgv.Saveas(System.Windows.Forms.Application.StartupPath + tb_setup.xm_bw, @"钢筋数据文件（*.bwj）|*.bwj", null, null);
            // An empty string means Save As was cancelled; nothing changes and the changes flag
            // stays set.
            if (str != "")
            {
                filePath = str;
                if (str.Contains(Application.StartupPath))
                {
                    this.tb_setup.xm_bw = str.Replace(Application.StartupPath, "");
                }
                else
                {
                    this.tb_setup.xm_bw = @"\" + str.Substring(str.LastIndexOf(@"\") + 1);
                }
                this.Text = this.tb_setup.xm_bw;
                dgv.BinarySerialize(EssInfo.dqszPath + @"pd24.bin", tb_setup);
                dgv.DeleteTemp();
                tButton_save.Enabled = false;

            }
        }
        /// <summary>
        /// 撤销
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tButton_undo_Click(object sender, EventArgs e)
        {
            dgv.Undos();
        }
        /// <summary>
        /// 重做
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tButton_rework_Click(object sender, EventArgs e)
        {
            dgv.Rework();
        }
        /// <summary>
        /// 设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tButton_setup_Click(object sender, EventArgs e)
        {
            // This opens a modal dialog that receives both setting objects.
            TieBeamSetupForm tbsf = new TieBeamSetupForm();
            tbsf.g_setup = this.g_setup;
            tbsf.tb_setup = this.tb_setup;
            tbsf.ShowDialog();
        }
        /// <summary>
        /// 拾取数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tBoxButton_拾取数据_Click(object sender, EventArgs e)
        {
            // The pick window is modeless and shares this grid. Show returns at once, so the save
            // below runs right after the window opens.
            TieBeamPickData tbpd = new TieBeamPickData(this.dgv);
            tbpd.g_setup = this.g_setup;
            tbpd.tb_setup = this.tb_setup;
            tbpd.Show();

            this.tButton_save_Click(null, null);
        }
        /// <summary>
        /// 生成料表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tBoxButton_生成料表_Click(object sender, EventArgs e)
        {
            LianLiang ll = new LianLiang();
            //生成钢筋表格
            System.Data.DataTable data = new System.Data.DataTable();
            // Eight columns, S0 to S7, are set up before ToDetaiTable, and its returned table
            // replaces data. The onSetDataTable call needs a subscriber, or it throws
            // NullReferenceException.
            for (int i = 0; i < 8; i++)
            {
                data.Columns.Add("S" + i);
            }
            ll.g_setup = this.g_setup;
            ll.tb_setup = this.tb_setup;
            data = ll.ToDetaiTable(dgv, data);
            onSetDataTable(data);
            this.WindowState = FormWindowState.Minimized;

        }

    }
}
