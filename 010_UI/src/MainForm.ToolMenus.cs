#undef DEBUG

using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.IO.Pipes;
using System.Data.SqlClient;

using Publics;
using Ediagram;
using DataTables;
using Zegapain;

namespace UI
{
    public partial class MainForm : Form
    {
        #region 梁图保存
        /// <summary>
        /// 把梁图保存到料表对应目录，文件已存在时追加序号。
        /// </summary>
        /// <param name="xml">新版梁图数据</param>
        /// <param name="no">1为旧版梁图，2为新版梁图</param>
        private void SaveLiangDoc(string xml, int no)
        {
            string[] names = label_lbmc.Text.Split('》');
            string dir = Application.StartupPath + "\\梁图" + (no == 2 ? "新版" : "") + "\\" + names[0] + "\\" + names[1] + "\\";
            if (!Directory.Exists(dir)) {
                Directory.CreateDirectory(dir);
            }

            string liangName = "";
            string ext = "";
            if (no == 1) {
                string jizhu = Zegapain.梁分析.集注.Text;
                liangName = BiaoZhuSB.Get_Lname(ref jizhu);
                int pos = liangName.IndexOf("(");
                if (pos > 0) liangName = liangName.Substring(0, pos);
                liangName = liangName.Replace("*", "");
                liangName = liangName.Replace("/", "");
                liangName = liangName.Replace("\\", "");
                liangName = liangName.Replace(":", "_");
                ext = ".lgt";
            } else if (no == 2) {
                liangName = Code.LiangGC.Lname;
                ext = ".xml";
            }

            string suffix = "";
            int count = 0;
            while (File.Exists(dir + liangName + suffix + ext)) {
                count++;
                suffix = "(" + count + ")";
            }

            if (no == 1) {
                liangForm.保存梁图(dir + liangName + suffix + ext);
            } else if (no == 2) {
                liangForm_new.SaveLiangXML(xml, dir + liangName + suffix + ext);
            }
        }
        #endregion

        #region 外部数据导入料表
        /// <summary>
        /// 把DataTable中的数据追加到明细表。
        /// </summary>
        private void DataTableToDetailTable1(DataTable dt)
        {
            if (dt.Rows.Count > 0) {
                if (!sclbqjc()) return;
                int maxRows = 20;
                if (essInfo.l > 79) maxRows = 10;
                int count = dt.Rows.Count;
                if (count > maxRows) {
                    for (int i = count - 1; i > maxRows - 1; i--) {
                        dt.Rows.RemoveAt(i);
                    }
                }
                DetailGrid.ToDetailTable(DetailGrid, dt, null, -1);
                essInfo.l += dt.Rows.Count;
                SaveDataGridView();
            }
        }

        /// <summary>
        /// 把ArrayList中的数据追加到明细表。
        /// </summary>
        private void DataTableToDetailTable2(ArrayList arrL)
        {
            if (arrL.Count > 0) {
                inout_arrL = arrL;
                Receive();
            }
        }

        /// <summary>
        /// 命名管道服务端，接收其他程序发送的钢筋数据。
        /// </summary>
        private void StartPipeServer()
        {
            while (true) {
                try {
                    using (NamedPipeServerStream pipe = new NamedPipeServerStream("DetailPipe", PipeDirection.In, 3)) {
                        pipe.WaitForConnection();
                        BinaryFormatter formatter = new BinaryFormatter();
                        formatter.Binder = new PipeDataBinder();
                        inout_arrL = (ArrayList)formatter.Deserialize(pipe);
                        this.Invoke(new MethodInvoker(Receive));
                    }
                } catch {
                }
            }
        }

        /// <summary>
        /// 只允许管道数据中出现列表、字符串、基本类型和图片（墙柱的大样图）。
        /// </summary>
        private sealed class PipeDataBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                Type element = (type != null && type.IsArray) ? type.GetElementType() : type;
                if (element == null || !(element == typeof(ArrayList) || element == typeof(object) || element == typeof(string)
                    || element == typeof(decimal) || element == typeof(DateTime) || element.IsPrimitive || element == typeof(System.Drawing.Bitmap))) {
                    throw new SerializationException("不支持的数据类型：" + typeName);
                }
                return type;
            }
        }

        /// <summary>
        /// 把接收到的数据写入明细表并保存。
        /// </summary>
        private void Receive()
        {
            if (inout_arrL.Count > 0) {
                if (!sclbqjc()) return;
                int maxRows = 15;
                if (Properties.Settings.Default.num > 59) maxRows = 5;
                int count = inout_arrL.Count;
                if (count > maxRows) {
                    inout_arrL.RemoveRange(maxRows, count - maxRows);
                }
                DetailGrid.ArrayListToDetailTable(DetailGrid, inout_arrL, null, -1);
                Properties.Settings.Default.num += inout_arrL.Count;
                SaveDataGridView();
                inout_arrL.Clear();
                TopMost = true;
                TopMost = false;
            }
        }

        /// <summary>
        /// 检查料表是否已打开且未锁定。
        /// </summary>
        private bool sclbqjc()
        {
            bool ok = true;
            if (DetailGrid.RowCount == 0 || label_lbmc.Text == "料表名称") {
                MessageBox.Show("请先打开或新建料表！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                ok = false;
            } else if (checkBox_lock.Checked) {
                MessageBox.Show("料表已锁定，不能添加数据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                ok = false;
            }
            ActiveGrid = DetailGrid;
            return ok;
        }

        /// <summary>
        /// 保存明细表。
        /// </summary>
        private void SaveDataGridView()
        {
            DetailGrid.SaveDataGridView(DetailGrid, t_setup.Open_path, "");
            button_Save.Enabled = false;
            TableSetup.bool_save = false;
            DetailGrid.SaveTemp();
        }
        #endregion

        #region 料表工具
        private void 通长筋接头分解ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveGrid.RowCount < 2) return;
            DetailGrid.LongSteelDecomposition(ActiveGrid);
        }

        private void 缩尺分解ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DetailGrid.suochifenjie(ActiveGrid, curRow);
        }

        private void 删除0根数行ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveGrid.RowCount < 2) return;
            DialogResult result = MessageBox.Show("确定删除所有根数为0的行吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
            if (result == DialogResult.OK) {
                for (int i = ActiveGrid.RowCount - 1; i >= 0; i--) {
                    if (ActiveGrid["shuliang", i].Value != null && int.Parse(ActiveGrid["shuliang", i].Value.ToString()) == 0) {
                        ActiveGrid.Rows.Remove(ActiveGrid.Rows[i]);
                    }
                }
            }
        }

        private void 计算构件重量ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DetailGrid.RowCount < 2) return;
            DetailGrid.Number_Weight(DetailGrid);
            清除构件重量ToolStripMenuItem_Click(null, null);
            DetailGrid.CalGouJianWeight(DetailGrid);
        }

        private void 清除构件重量ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DetailGrid.RowCount < 2) return;
            for (int i = 0; i < DetailGrid.RowCount - 1; i++) {
                if (DetailGrid["memo", i].Value != null) {
                    if (DetailGrid["memo", i].Value.ToString().Contains("加权理论总重")) {
                        DetailGrid["memo", i].Value = "";
                    }
                }
            }
        }

        private void 调整料表行高ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveGrid.RowCount < 2) return;
            DetailGrid.SaveTemp();
            string input = InputBox1.ShowInputBox("调整行高", "请输入行高(30-45)", t_setup.Lb_hg.ToString());
            if (input == "") return;
            t_setup.Lb_hg = Helper.TextToInt(input);
            if (t_setup.Lb_hg > 45) t_setup.Lb_hg = 45;
            if (t_setup.Lb_hg < 30) t_setup.Lb_hg = 30;
            DetailGrid.TiaoZhengHangGao(0, ActiveGrid.RowCount - 2, t_setup.Lb_hg);
        }
        #endregion

        #region CAD工具
        private void CAD图形到料表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Acad acad = new Acad();
            if (!acad.ConnectCAD(g_setup)) return;
            for (int i = 1; i < 100; i++) {
                int number = acad.PromptInputNumber("请输入钢筋编号(0结束)", 1);
                if (number == 0) {
                    break;
                }
                ArrayList info = acad.PickShape_Info(0, number, g_setup.sqhwzys);
                if ((string)info[11] == "") {
                    DetailGrid.DiagramToDetailTable(ActiveGrid, info);
                } else {
                    DetailGrid.DiagramToDetailTable_wbh(ActiveGrid, info);
                }
            }
            acad.SetWindow(1);
        }

        private void 计算器ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProcessStartInfo info = new ProcessStartInfo();
            info.FileName = "calc.exe";
            Process.Start(info);
        }

        private void 土木计算ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CECForm == null || CECForm.IsDisposed) {
                CECForm = new CEC.CECForm();
                CECForm.g_setup = g_setup;
                CECForm.Show();
            } else {
                CECForm.WindowState = FormWindowState.Maximized;
                CECForm.Activate();
            }
        }

        private void 备忘记录ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string path = Application.StartupPath + "\\备忘记录";
            if (!Directory.Exists(path)) {
                Directory.CreateDirectory(path);
            }
            Process.Start(path);
        }

        private void 屏幕截图ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CaptureImageToolDemo.FormCSharpWinDemo form = new CaptureImageToolDemo.FormCSharpWinDemo();
            form.dgv = ActiveGrid;
            form.Show();
        }

        private void 递增编号ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Tool.AscendNumber form = new Tool.AscendNumber();
            form.g_setup = g_setup;
            form.Show();
        }

        private void 梁编号ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Tool.GirderNumber form = new Tool.GirderNumber();
            form.g_setup = g_setup;
            form.Show();
        }

        private void 柱编号ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Acad acad = new Acad();
            if (acad.ConnectCAD(g_setup)) acad.Zhubianhao();
        }

        private void 图层管理ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Tool.LayerControl form = new Tool.LayerControl();
            form.g_setup = g_setup;
            form.Show();
        }

        private void 删除重叠文字ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Acad acad = new Acad();
            if (!acad.ConnectCAD(g_setup)) return;
            int count = acad.ShanChuChongDieWenZi();
            acad.SetWindow(1);
            MessageBox.Show("共删除" + count + "个重叠文字");
        }

        private void 梁标注分层ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Acad acad = new Acad();
            if (!acad.ConnectCAD(g_setup)) return;
            acad.LayerSplit();
        }

        private void 替换钢筋符号ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Tool.ReplaceSymbol form = new Tool.ReplaceSymbol();
            form.Show();
        }

        /// <summary>
        /// 统计CAD图中的数量，并把统计结果带边框写入图中。
        /// </summary>
        private void 数量统计ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Acad acad = new Acad();
            if (!acad.ConnectCAD(g_setup)) return;
            DataTable table = acad.QuantityStatistics();
            double[] point = acad.ClickSelectPoint("请指定插入点");
            acad.DimensionText("", "数量统计", point, g_setup.bzzg * 1.2f, 0d);
            double top = point[1];
            int maxLength = 0;
            int total = 0;
            for (int i = 0; i < table.Rows.Count; i++) {
                string text = table.Rows[i][0] + "：" + table.Rows[i][5];
                total += Helper.TextToInt(table.Rows[i][5].ToString());
                point[1] -= g_setup.bzzg * 1.5;
                if (text.Length > maxLength) maxLength = text.Length;
                acad.DimensionText("", text, point, g_setup.bzzg, 0d);
            }
            point[1] -= g_setup.bzzg * 1.5;
            acad.DimensionText("", "合计：" + total, point, g_setup.bzzg, 0d);
            maxLength++;

            double[] frame = new double[10];
            frame[0] = point[0] - g_setup.bzzg * 0.7;
            frame[1] = top - g_setup.bzzg * 0.2;
            frame[2] = frame[0];
            frame[3] = point[1] - g_setup.bzzg * 0.3;
            frame[4] = frame[0] + maxLength * g_setup.bzzg * 0.7;
            frame[5] = frame[3];
            frame[6] = frame[4];
            frame[7] = frame[1];
            frame[8] = frame[0];
            frame[9] = frame[1];
            acad.DrawPolyLine("", frame, 0.25f, -1, -1f);
        }

        private void 小工具页面_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right) {
                if (essInfo.CAD_xx == "已打开") {
                    其他工具ToolStripMenuItem_Click(null, null);
                }
            }
        }

        private void 其他工具ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Tool.CadToolForm form = new Tool.CadToolForm(DetailGrid);
            form.g_setup = g_setup;
            form.Show();
            essInfo.CAD_xx = "已打开";
        }
        #endregion

        #region 料表设置
        /// <summary>
        /// 料表设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void 料表设置_Click(object sender, EventArgs e) {

            if (ActiveGrid == null && DetailGrid != null) { ActiveGrid = DetailGrid; }

            if (ActiveGrid.ColumnCount == 0) {
                MessageBox.Show("料表为空。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            TableSetupForm fm = new TableSetupForm(ActiveGrid, SummaryGrid);
            fm.g_setup = g_setup;
            fm.t_setup = t_setup;
            fm.mingxibiao = DetailGrid;
            fm.xiangmu = "初始";
            fm.ShowDialog();

            Ediagram.List_diagram.SetDanwei(t_setup.Lb_cddwxs, t_setup.Lb_jtcdqz);
            
            #region 设置完毕后，刷新可见区域的前20行
            int i = ActiveGrid.FirstDisplayedScrollingRowIndex;

            for (int j = Math.Min(i + 20, ActiveGrid.RowCount - 1); i < j; ++i)
            {
                ActiveGrid["xh", i].Selected = true;
                ActiveGrid["xh", i].Selected = false;
            }
            #endregion
        }
        #endregion

        #region 钢筋图形表单
        /// <summary>
        /// 打开钢筋图形窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void 钢筋图形_Click(object sender, EventArgs e)
        {
            #region 行数过滤
            if (ActiveGrid.RowCount < 1) { return; }
            #endregion

            if ((formDiagram == null) || formDiagram.IsDisposed)
            {
                formDiagram = new FormDiagram(ActiveGrid);

                #region 所在表格控件
                formDiagram.tabControl2 = tabControl2;
                #endregion
                formDiagram.Show();
            }
            else
            {
                formDiagram.WindowState = FormWindowState.Maximized;
                formDiagram.Activate();
            }
        }
        #endregion

        #region 计算与汇总
        private void 简单计算_Click(object sender, EventArgs e)
        {
            if (ActiveGrid.RowCount < 2) return;
            SimpleCompute form = new SimpleCompute(ActiveGrid);
            form.g_setup = g_setup;
            form.t_setup = t_setup;
            form.mingxibiao = DetailGrid;
            form.Show();
        }

        private void 常用文字_Click(object sender, EventArgs e)
        {
            if (ActiveGrid.RowCount < 2) return;
            CommonText form = new CommonText(ActiveGrid);
            form.g_setup = g_setup;
            form.Show();
        }

        private void 汇总料表_Click(object sender, EventArgs e)
        {
            if (DetailGrid.RowCount < 2) return;
            DetailGrid.Number_Weight(DetailGrid);
            huizongForm form = new huizongForm(DetailGrid, SummaryGrid);
            form.g_setup = g_setup;
            form.t_setup = t_setup;
            form.huizongbiao = SummaryGrid;
            form.ShowDialog();
            if (SummaryGrid.RowCount > 1) qiehuandaohuizongyemian();
        }

        /// <summary>
        /// 切换到汇总表页面
        /// </summary>
        private void qiehuandaohuizongyemian()
        {
            tabControl1.SelectedTab = 汇总表;
            ActiveGrid = SummaryGrid;
            textBox_ldbh1.Text = textBox_ldbh.Text;
            label_lbmc1.Text = label_lbmc.Text;
            SS_Save_Click(null, null);
        }
        #endregion

#if OTHER_COPY // 006_UI's copy builds (006_UI/src/MainForm.Export.cs)
        #region 料牌
        /// <summary>
        /// 按料牌样式预览打印料牌
        /// </summary>
        private void 生成料牌_Click(object sender, EventArgs e)
        {
            if (dgv.RowCount < 2) return;
            for (int i = 0; i < dgv.RowCount - 1; i++) {
                dgv["序号", i].Value = i + 1;
            }

            string number = textBox_ldbh.Text;
            string listName = label_lbmc.Text;
            if (tabControl1.SelectedTab.Name == "汇总表") {
                number = textBox_ldbh1.Text;
                listName = label_lbmc1.Text;
            }

            string[] parts = listName.Split('》');
            if (parts.Length > 3) {
                parts[2] = parts[2] + "》" + parts[3];
            }

            if (parts.Length > 2) {
                string title = number + "  " + parts[0] + "  " + parts[1] + "  " + parts[2];
                if (t_setup.Lb_lpys == "样式2") {
                    Print_Card2 card = new Print_Card2();
                    card.t_setup = t_setup;
                    card.PrintPriview(dgv, title, null, null, "");
                } else {
                    Print_Card1 card = new Print_Card1();
                    card.t_setup = t_setup;
                    card.PrintPriview(dgv, title, null, null, "");
                }
            } else {
                MessageBox.Show("料表名称格式不正确，无法生成料牌！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion
#endif

    }
}
