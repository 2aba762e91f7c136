/*
 * Hosts a small top-most palette whose buttons connect to CAD through Publics.Acad or
 * Basict.CADopen, run one picking or drawing routine, and pass the results on to Excel export or a
 * text window. Each handler creates its own Acad instance and does nothing unless
 * ConnectCAD(g_setup) succeeds, so g_setup must be assigned before any button is clicked. The form
 * turns lime while a CAD routine runs and returns to the control colour afterwards. All buttons
 * share one MouseMove/MouseLeave pair that writes or clears a hint in label1, and only 柱料表ToCAD
 * reads the grid passed to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


namespace Tool
{
    public partial class CadToolForm : Form
    {
        /// <summary>
        /// Caller-supplied grid; only 柱料表ToCAD_Click reads it, through its current cell's row.
        /// </summary>
        DataGridView dgv;
        /// <summary>
        /// Nothing in this class assigns it, yet handlers pass it to ConnectCAD and read its hxxk
        /// and bzzg values.
        /// </summary>
        public Publics.GlobalSetup g_setup;

        public CadToolForm(DataGridView dgv)
        {
            InitializeComponent();
            this.dgv = dgv;

        }

        private void CadToolForm_Load(object sender, EventArgs e)
        {
            // Pins the form to the top-right corner: on a 1920-pixel-wide monitor, a form 370
            // pixels wide lands at x = 1550, y = 0.
            int wm = System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Width;
            this.Location = new Point(wm - this.Width, 0);
            label1.Text = "";
        }

        private void CadToolForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Publics.Acad ac = new Publics.Acad();
            ac.SetWindow(1);
        }

        #region 按钮

        private void 柱筋根数核对_Click(object sender, EventArgs e)
        {
            Publics.Acad ac = new Publics.Acad();     
            // A failed connection returns before the colour changes, so no reset is needed on that
            // path.
            if (!ac.ConnectCAD(g_setup)) return;
            this.BackColor = System.Drawing.Color.Lime;   
            ac.heduizhujingenshu();            
            this.BackColor = System.Drawing.SystemColors.Control;
        }

        private void 拾取表数据_Click(object sender, EventArgs e)
        {
            Publics.Acad ac = new Publics.Acad();
            if (!ac.ConnectCAD(g_setup)) return;
            this.BackColor = System.Drawing.Color.Lime;
            DataTable dt= ac.PickTableData();
            this.BackColor = System.Drawing.SystemColors.Control;
            // An empty table returns before any Excel export object is created.
            if (dt.Rows.Count < 1) return;
            Excel.Export ee = new Excel.Export();
            ee.CadTableDataToExcel(dt);
        }

        private void 拾取数据综合_Click(object sender, EventArgs e)
        {
            Publics.Acad ac = new Publics.Acad();
            if (!ac.ConnectCAD(g_setup)) return;
            this.BackColor = System.Drawing.Color.Lime;
            List<string> data = ac.PickTool(g_setup.hxxk, g_setup.bzzg);
            ac.SetWindow(1);            
            this.BackColor = System.Drawing.SystemColors.Control; 
            // The palette is minimised and the export runs only when picking returned data; an
            // empty list leaves the window as it is.
            if (data.Count > 0)
            {
                this.WindowState = FormWindowState.Minimized;
                Excel.Export ee = new Excel.Export();
                ee.CadTDataToExcel(data);
            }
        }

        private void 配筋标注合并_Click(object sender, EventArgs e)
        {           
            // Opens a separate modeless form without making any CAD connection here.
            PeiJinHeiBingForm ff = new PeiJinHeiBingForm();
            ff.Show();
        }

        private void 标注跨数三分线_Click(object sender, EventArgs e)
        {
            Publics.Acad ac = new Publics.Acad();
            if (!ac.ConnectCAD(g_setup)) return;
            this.BackColor = System.Drawing.Color.Lime;
            ac.AddLayer(Level_Str.线圆型及边框线, 6);
            ac.AddLayer(Level_Str.增加, 4);
            double[] tt = new double[3];
            double[] tt1 = new double[3];
            double[] tt2 = new double[3];
            double[] pt1 = new double[2];
            double[] pt2 = new double[2];
            int tb = 0;
            int ii = 0;
            try
            {
                // Each pass asks the user for two points marking one span. The loop allows at most
                // 99 spans and otherwise ends only when an exception reaches the catch.
                for (int a = 1; a < 100; a++)
                {
                    pt1 = ac.ClickSelectPoint(Level_Str.选择一个对象 + a + Level_Str.空格);

                    pt2 = ac.ClickSelectPoint(pt1, "");

                    int x = (int)Math.Abs(pt1[0] - pt2[0]);
                    int y = (int)Math.Abs(pt1[1] - pt2[1]);
                    // The axis with the larger extent is the span direction. For pt1 = (0,0) and
                    // pt2 = (6000,200), x = 6000 > y, so ii = 6000 and tb = 0.
                    if (x < y)
                    {
                        ii = y;
                        tb = 1;
                    }
                    else
                    {
                        ii = x;
                        tb = 0;
                    }

                    // ii is an int, so ii / 3 truncates before the addition: 6000 gives a line at
                    // x = 2000 running from y = -1000 to +1000.
                    tt1[tb] = pt1[tb] + ii / 3;
                    tt2[tb] = tt1[tb];
                    tt1[1 - tb] = pt1[1 - tb] - 1000;
                    tt2[1 - tb] = pt1[1 - tb] + 1000;
                    ac.DrawLine(Level_Str.绘制分割三分线, tt1, tt2, 6);

                    // Divides before multiplying, so ii = 1000 gives 333 * 2 = 666, not 667.
                    tt1[tb] = pt1[tb] + ii / 3 * 2;
                    tt2[tb] = tt1[tb];
                    ac.DrawLine(Level_Str.绘制分割三分线2, tt1, tt2, 6);

                    // Centres the label around the span midpoint and shifts it back by 1.05 ×
                    // bzzg, placing it 50 units off the span line.
                    tt[tb] = pt1[tb] + ii / 2 - g_setup.bzzg * 1.5 * 0.7;
                    tt[1 - tb] = pt1[1 - tb] + 50;
                    // Rotation is 0 for a horizontal span and 1.571 for a vertical one.
                    ac.DimensionText("", Level_Str.标注此跨 + a + Level_Str.跨, tt, g_setup.bzzg, 1.571 * tb);

                    // The cross-axis ends from the first line are kept, so the quarter lines span
                    // the same ±1000 band. With 6000 they fall at 1500 and 4500.
                    tt1[tb] = pt1[tb] + ii / 4;
                    tt2[tb] = tt1[tb];
                    ac.DrawLine(Level_Str.绘制跨四分线, tt1, tt2, 4);

                    tt1[tb] = pt1[tb] + ii / 4 * 3;
                    tt2[tb] = tt1[tb];
                    ac.DrawLine(Level_Str.绘制跨四分线2, tt1, tt2, 4);
                }

            }
            catch { }
            // Reached after the loop ends or an exception is swallowed, so the colour is restored
            // on both paths.
            this.BackColor = System.Drawing.SystemColors.Control;
        }

        private void 拾取长度数据_Click(object sender, EventArgs e)
        {
            Publics.Acad ac = new Publics.Acad();
            if (!ac.ConnectCAD(g_setup)) return;
            this.BackColor = System.Drawing.Color.Lime;
            double[] pt1 = new double[2];
            double[] pt2 = new double[2];
            List<int> dtTemp = new List<int>();
            try
            {
                Publics.Methods ybs = new Publics.Methods();
                for (int a = 1; a < 100; a++)
                {
                    pt1 = ac.ClickSelectPoint(Level_Str.选择一个对象 + a + Level_Str.空格);

                    pt2 = ac.ClickSelectPoint(pt1, "");

                    int x = (int)Math.Abs(pt1[0] - pt2[0]);
                    int y = (int)Math.Abs(pt1[1] - pt2[1]);

                    // Stores the larger axis extent plus 2, passed to ceiling with 10, once for
                    // each picked pair.
                    dtTemp.Add(ybs.ceiling(Math.Max(x, y) + 2, 10));

                }

            }
            catch { }
            this.BackColor = System.Drawing.SystemColors.Control;

            ac.SetWindow(1);

            // Values are joined in pick order into one string that the text form receives.
            wenbenkuangForm w = new wenbenkuangForm(string.Join(Level_Str.顿号, dtTemp));
            w.Show();

        }

        #endregion

        #region 底部代码
        //底部代码
        private void 柱筋根数核对_MouseMove(object sender, MouseEventArgs e)
        {
            // Shared by every button, so the hint is chosen by the sender's Name. A name matching
            // no constant leaves label1 unchanged.
            Button bb = (Button)sender;
            string name = bb.Name;
            if (name == Level_Str.柱筋根数核对) label1.Text = "柱筋自动核对根数：纵向钢筋，+ 0 0 0；核对标注纵向根数.+ 0 0为区分附加标注";
            else if (name == Level_Str.拾取长度数据) label1.Text = "获取线段端点坐标，作为文本数据显示；颜色为红色";
            else if (name == Level_Str.拾取数据综合) label1.Text = "综合提取配筋数据表";
            else if (name == Level_Str.标注跨数三分线) label1.Text = "根据跨数标注跨数文本";
            else if (name == Level_Str.拾取表数据) label1.Text = "获取表数据，如箍筋表";
            else if (name == Level_Str.梁支座布筋) label1.Text = "提取梁支座线原位标注 + 贯通筋";
            else if (name == Level_Str.配筋标注合并) label1.Text = "合并两梁钢筋原位标注为两梁中线标注";
            else if (name == Level_Str.柱料表ToCAD) label1.Text = "DataGridView数据自动绘制柱料表";
        }

        private void 柱筋根数核对_MouseLeave(object sender, EventArgs e)
        {
            label1.Text = "";
        }

        private void 柱料表ToCAD_Click(object sender, EventArgs e)
        {
            // A missing current cell yields -1, which also skips the grid lookup on the next line.
            int ii = dgv.CurrentCell == null ? -1 : dgv.CurrentCell.RowIndex;
            string name = ii < 0 ? "" : "" + dgv[Level_Str.等级, ii].Value;
            if (ii < 0 || name == "")
            {
                MessageBox.Show("请选择需要输出的钢筋等级数据", "提醒", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            Publics.Methods ybs = new Publics.Methods();
            if (Basict.CADopen.连接CAD())
            {
                DataTables.MingXiBiao mm = new DataTables.MingXiBiao();
                double[] pt = Basict.CADopen.GetPoint(Level_Str.选择插入点);
                string str = Level_Str.绘制表格;
                str += Level_Str.位置钢筋明细表;
                string str2 = Level_Str.数组1 + name;
                str2 += mm.TableToCAD(dgv, ii);
                // The command is sent only when the built array text is longer than 10 characters.
                // Otherwise nothing is drawn and no message is shown.
                if (str2.Length > 10)
                {
                    str = str + Level_Str.指定点 + pt[0] + "," + pt[1] + Level_Str.酒杯 + str2 + Level_Str.空空空;
                    Basict.CADopen.Command(str);
                }
            }
        }

        private void 梁支座布筋_Click(object sender, EventArgs e)
        {
            Publics.Acad ac = new Publics.Acad();
            if (!ac.ConnectCAD(g_setup)) return;
            // Connection is checked, but the form colour is not changed for this routine.
            ac.LingZhiZuoBuJin();
        }
        #endregion
    }
}
