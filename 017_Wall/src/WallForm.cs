/*
 * Hosts the wall data grid and drives its file life cycle: building the column layout, opening and
 * saving binary files, autosave, row selection by 墙体编号, and handing a generated detail table to
 * whoever subscribes to onSetDataTable. The Enabled state of tButton_save serves as the
 * unsaved-changes flag; cell edits set it, and open, save and Save As clear it. w_setup.xm_bw
 * holds the current file path relative to Application.StartupPath, or a "\\file" name for files
 * kept elsewhere. That marker makes Save fall back to Save As, and every successful save also
 * writes Wz_Setup.byt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.IO;
using DataTables;
using Publics;
namespace Wall
{
    public partial class WallForm : Form
    {
        /// <summary>
        /// Raised by the 生成料表 button with the finished detail table; it is invoked without a null
        /// check, so a handler must be attached first.
        /// </summary>
        public event onSetDataTableEventHandler onSetDataTable;
        public delegate void onSetDataTableEventHandler(DataTable data);
        /// <summary>
        /// Must be assigned before the form loads, because WallForm_Load reads g_setup.dszdbc.
        /// </summary>
        public GlobalSetup g_setup;
        private WallSetup w_setup;
        private System.Windows.Forms.ToolTip toolTip1 = new System.Windows.Forms.ToolTip();
        WallPattern wallPatternForm;
        public WallForm()
        {
            InitializeComponent();
            // Widens the three toolbar frames when EssInfo.xtxsbl exceeds 1; with 1.5 the first
            // frame's base 225 becomes 337.5 before dgv.ceiling and the added 20.
            if (EssInfo.xtxsbl > 1)
            {
                tooLBoxs1.框子[0].Width = dgv.ceiling(225 * EssInfo.xtxsbl, 1) + 20;
                tooLBoxs1.框子[1].Width = dgv.ceiling(170 * EssInfo.xtxsbl, 1) + 20;
                tooLBoxs1.框子[2].Width = dgv.ceiling(305 * EssInfo.xtxsbl, 1) + 20;
            }
            dgv.goujian = "狄昂特";
            dgv.MouseDown+=new MouseEventHandler(dataGridView1_MouseDown);
            dgv.CellValueChanged += new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);
            dgv.CellEndEdit+=new DataGridViewCellEventHandler(dataGridView1_CellEndEdit);
        }
        private void WallForm_Load(object sender, EventArgs e)
        {
            // Replaces the designer's one-hour autosave interval with g_setup.dszdbc minutes, so
            // "5" gives 5 × 60 × 1000 = 300000 ms; zero or less turns autosave off.
            if (dgv.TextToInt(g_setup.dszdbc) > 0)
                timer1.Interval = dgv.TextToInt(g_setup.dszdbc) * 60 * 1000;
            else
                timer1.Enabled = false;
            // Falls back to a fresh WallSetup when Wz_Setup.byt cannot be read, so later code can
            // always use w_setup.
            object obj = dgv.BinaryDeserialize(EssInfo.dqszPath + "Wz_Setup.byt");
            if (obj != null)
            {
                w_setup = (WallSetup)obj;
            }
            else
                w_setup=new WallSetup();
            // The columns must exist before OpenFile fills rows, and NewTable reads w_setup for
            // column visibility, so this call must come after w_setup is set.
            NewTable();
            if (w_setup.xm_bw != null && w_setup.xm_bw != "" && File.Exists(Application.StartupPath +w_setup.xm_bw))
            {
                OpenFile(Application.StartupPath +w_setup.xm_bw);
            }
            else
            {
                // No stored file was found, so the grid starts under a placeholder name with
                // nothing marked unsaved.
                w_setup.xm_bw = "\\新建文件.wzg";
                this.Text = w_setup.xm_bw;
                tButton_save.Enabled = false;
            }
        }

        private void WallForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Yes saves before closing, Cancel keeps the form open, and No closes and discards the
            // edits.
            if (tButton_save.Enabled == true)
            {
                DialogResult drr = MessageBox.Show("是否保存当前修改过的文件！", "酒店管理系统槽钢计算程序", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);
                if (drr == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
                else if (drr == DialogResult.Yes)
                {
                    tButton_save_Click(null, null);
                }
            }
        }

        private void NewTable()
        {
            // These three arrays run in parallel, 39 entries each: internal name, header text and
            // width. The last column, 选择, is the one comboBox1 writes check marks into.
            string[] strTableName = new string[] {"序号","分段长度","墙体编号","拉钩","钢筋类型","保护层","形式","墙厚","层高","线类型","纵筋","底层尺寸","附加筋1","附加筋2",
                "水平筋","顶加筋","数量","拉筋开距","拉钩保护层","位置","表面处理","墙类别备注1","墙类别备注2","左端位置","右端位置","定尺长度","搭接系数","钢丝根数","竖筋起点",
                "水平筋端部","墙长","插筋弯折","基础内长度","接点1","接点2","顶锚弯","两端扣减","备注","选择"};
            string[] strDisplayName = new string[] {"序号","分段长度\n(mm)","墙体编号","拉钩","钢筋类型","保护层","形式","墙厚\n(mm)","层高\n(mm)","线类型","纵筋","底层尺寸","附加筋1","附加筋2",
                "水平筋","顶加筋","数量","拉筋开距","拉钩保护层","位置","表面处理","墙类别备注1","墙类别备注2","左端位置","右端位置","定尺长度","搭接系数","钢丝根数","竖筋起点",
                "水平筋端部","墙长\n(mm)","插筋弯折","基础内长度","接点1","接点2","顶锚弯","两端扣减","备注","选择"};
            int[] intWidth ={  60, 110, 60, 45, 60, 45, 45, 50, 50, 60, 70, 60, 70, 70, 70, 60, 45, 50, 60, 60, 60, 60, 60, 60, 60, 50, 50, 50, 50,
                50, 60, 60, 60, 50, 50, 50, 60, 80, 45 };
            dgv.NewTable_noSort(strTableName, strDisplayName,intWidth, 30, 0);
            // Columns 14–16 (水平筋, 顶加筋, 数量) follow w_setup.xsfjj, and columns 17–22 (拉筋开距 to
            // 墙类别备注2) follow w_setup.xscj.
            for (int i = 14; i < 17; i++)
            {
                dgv.Columns[i].Visible = w_setup.xsfjj;
            }
            for (int i = 17; i < 23; i++)
            {
                dgv.Columns[i].Visible = w_setup.xscj;
            }
        }
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            string tabName=dgv.Columns[e.ColumnIndex].Name;
            if (tabName != "" && dgv[e.ColumnIndex, e.RowIndex].Value!=null)
            {
                // The test is a substring match, so 备注 also matches (it occurs inside 墙类别备注1) and
                // is uppercased as well.
                string str = "表面处理|墙类别备注1|墙类别备注2|";
                if (str.Contains(tabName))
                {
                    dgv[e.ColumnIndex, e.RowIndex].Value=dgv[e.ColumnIndex, e.RowIndex].Value.ToString().ToUpper();
                }
            }
            // Runs after every edit, whether or not the value was changed above.
            dgv.SaveTemp();
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            tButton_save.Enabled = true;
        }

        private void dataGridView1_MouseDown(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hit = dgv.HitTest(e.X, e.Y);
            // Reacts only to header clicks (RowIndex -1) on columns after the first. Headers not
            // listed below get an empty tooltip.
            if (hit.ColumnIndex > 0 && hit.RowIndex == -1)
            {
                string colname = dgv.Columns[hit.ColumnIndex].HeaderText;
                if (colname == "备注")
                    return;
                string strShow = "";
                if (colname == "门洞面积\n(㎡)")
                    strShow = "门洞面积=门洞长×门洞高";
                else if (colname == "下线条")
                    strShow = "下线条代号\n0-无\n1-有";
                else if (colname == "左线条")
                    strShow = "左线条代号\n0-无\n1-有";
                else if (colname == "线條A")
                    strShow = "线条A代号\n0-无\n1-有";
                else if (colname == "心柱/钢架")
                    strShow = "1-心柱\n2-钢架";
                else if (colname == "漆色")
                    strShow = "漆色代号";
                else if (colname == "改")
                    strShow = "√表示已修改";
                string[] strTemp = strShow.Split('\n');
                // Lifts the tooltip by 15 pixels per line, so a three-line text is drawn at y =
                // 110 − 45 = 65.
                toolTip1.Show(strShow, this, e.X, 110-15*strTemp.Length);//提示要显示的内容
            }
        }
        /// <summary>
        /// Autosaves only when there are unsaved edits, using the same path as the Save button.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (tButton_save.Enabled == true)
            {
                tButton_save_Click(null, null);
            }
        }
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Marks the 选择 column: "全部" ticks every row, and any other item ticks only rows whose
            // 墙体编号 equals it exactly. The loop stops before the last grid row.
            int n = dgv.ColumnCount - 1;
            for (int i = 0; i < dgv.RowCount - 1; i++)
            {
                if (comboBox1.Text == "全部" || dgv["墙体编号", i].Value + "" == comboBox1.Text)
                    dgv[n, i].Value = "√";
                else
                    dgv[n, i].Value = "";
            }
        }

        private void comboBox1_Click(object sender, EventArgs e)
        {
            // Rebuilds the list each time the box is clicked, so it reflects the current grid:
            // "全部" first, then each distinct non-empty 墙体编号 once.
            HashSet<string> hs = new HashSet<string>();
            for (int i = 0; i < dgv.RowCount - 1; i++)
            {
                if (dgv["墙体编号",i].Value + "" != "")
                {
                    hs.Add(dgv["墙体编号",i].Value + "");
                }
            }
            comboBox1.Items.Clear();
            comboBox1.Items.Add("全部");
            foreach (string str in hs)
            {
                comboBox1.Items.Add(str);
            }
        }

        private void tButton_new_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show("是否新建,没保存的数据有可能丢失", "墙砌体计算", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
            if (dr == DialogResult.Cancel) return;
            if(dgv.RowCount>1)
                dgv.Rows.Clear();
            w_setup.xm_bw = "\\新建文件.wzg";
            this.Text = w_setup.xm_bw;
            // Asks for a location at once. If that dialog is cancelled, the cleared grid keeps the
            // placeholder name.
            tButton_saveas_Click(null, null);
        }

        private void tButton_open_Click(object sender, EventArgs e)
        {
            string startPath=Application.StartupPath + w_setup.xm_bw;
            // Starts the dialog in the folder of the current file, taking everything up to and
            // including the last backslash.
            string fileOpen = dgv.Open(startPath.Substring(0, startPath.LastIndexOf("\\") + 1), "打开文件", "墙钢筋文件(*.wzg)|*.wzg");
            if (fileOpen != "")
            {
                OpenFile(fileOpen);
            }
        }
        private void OpenFile(string fileName)
        {
            if (dgv.RowCount > 1)
                dgv.Rows.Clear();
            dgv.DataTableToDataGridView((DataTable)dgv.BinaryDeserialize(fileName), dgv);
            // With StartupPath "C:\\app", opening "C:\\app\\d\\a.wzg" stores "\\d\\a.wzg"; opening
            // "X:\\a.wzg" stores "\\filea.wzg", which makes later saves go through Save As.
            if (fileName.Contains(Application.StartupPath))
            {
                w_setup.xm_bw = fileName.Replace(Application.StartupPath, "");
            }
            else
            {
                w_setup.xm_bw = "\\file" + fileName.Substring(fileName.LastIndexOf("\\") + 1);
            }
            this.Text = w_setup.xm_bw;
            // Loading fires CellValueChanged, so the unsaved flag is cleared only after the data
            // is in place.
            tButton_save.Enabled = false;
        }
        private void tButton_save_Click(object sender, EventArgs e)
        {
            // A "\\file" name has no path to rebuild, so the user must pick a location.
            if (w_setup.xm_bw.Contains("\\file"))
            {
                tButton_saveas_Click(null, null);
            }
            else
            {
                // The grid and the settings, including the current xm_bw, are written together so
                // the next launch reopens this file.
                dgv.BinarySerialize(Application.StartupPath + w_setup.xm_bw, dgv.DataGridViewToDataTable(dgv));
                dgv.BinarySerialize(EssInfo.dqszPath + "Wz_Setup.byt", w_setup);
                dgv.DeleteTemp();
                tButton_save.Enabled = false;
            }
        }

        private void tButton_saveas_Click(object sender, EventArgs e)
        {
            // An empty result means the dialog was cancelled, and nothing changes. On success the
            // name is worked out the same way OpenFile does it, and the settings file is
            // rewritten.
            string fileSave = dgv.Saveas(Application.StartupPath + w_setup.xm_bw, "保存文件", null,null);
            if (fileSave != "")
            {
                if (fileSave.Contains(Application.StartupPath))
                {
                    w_setup.xm_bw = fileSave.Replace(Application.StartupPath, "");
                }
                else
                {
                    w_setup.xm_bw = "\\file" + fileSave.Substring(fileSave.LastIndexOf("\\") + 1);
                }
                this.Text = w_setup.xm_bw;
                dgv.BinarySerialize(EssInfo.dqszPath + "Wz_Setup.byt", w_setup);
                dgv.DeleteTemp();
                tButton_save.Enabled = false;
            }
        }

        private void tButton_undo_Click(object sender, EventArgs e)
        {
            dgv.Undos();
        }

        private void tButton_rework_Click(object sender, EventArgs e)
        {
            dgv.Rework();
        }

        private void tButton_setup_Click(object sender, EventArgs e)
        {
            // Modal: the grid and both setup objects are passed in, and control returns only when
            // the dialog closes.
            WallSetupForm ws = new WallSetupForm(dgv);
            ws.w_setup = w_setup;
            ws.g_setup = g_setup;
            ws.ShowDialog();
        }

        private void tBoxButton_墙型式图_Click(object sender, EventArgs e)
        {
            // Keeps a single pattern window, creating it again only after it has been closed and
            // disposed.
            if (wallPatternForm == null || wallPatternForm.IsDisposed)
            {
                wallPatternForm = new WallPattern();
                wallPatternForm.Show();
            }
            else
            {
                wallPatternForm.WindowState = FormWindowState.Maximized;
                wallPatternForm.Activate();
            }
        }

        private void tBoxButton_拾取数据_Click(object sender, EventArgs e)
        {
            WallPickData wp = new WallPickData(dgv);
            wp.w_setup = w_setup;
            wp.g_setup = g_setup;
            // Show does not block, so the save below runs right after the pick window opens, not
            // after it is used.
            wp.Show();
            tButton_save_Click(null, null);
        }

        private void tBoxButton_生成料表_Click(object sender, EventArgs e)
        {
            Qiang q = new Qiang();
            DataTable resultTable = new DataTable();
            // Qiang.ToDetaiTable fills eight text columns named System.String0 to System.String7.
            // The last one is then blanked on every row before the table is raised.
            for (int i = 0; i < 8; i++)
            {
                resultTable.Columns.Add("System.String" + i);
            }
            q.g_setup = g_setup;
            q.w_setup = w_setup;
            resultTable = q.ToDetaiTable(dgv, resultTable);
            for (int i = 0; i < resultTable.Rows.Count; i++)
            {
                resultTable.Rows[i]["System.String7"] = "";
            }
            onSetDataTable(resultTable);
            // Minimizes this form after the table has been handed to the subscriber.
            this.WindowState = FormWindowState.Minimized;
        }



    }
}
