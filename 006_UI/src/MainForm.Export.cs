/*
 * Handles the main form's output and summary-table actions: printing tag cards, exporting to Excel
 * or PDF, printing tables and covers, opening and saving summary tables, and editing the
 * statistics grid. Most handlers first look at the selected tab's Name ("统计表", "汇总表", "封面" or
 * another tab) to choose between StatisticsGrid, SummaryGrid, DetailGrid, ActiveGrid and the cover
 * controls. Titles are built by splitting label text on '》' and joining the parts with ';' before
 * passing them to the printing and export helpers. The statistics grid handlers share the
 * ZoneIndex and upCell fields, so a cell edit must begin before its value change is handled.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Web;
using DataTables;
using Publics;
using Cherry;
using System.Drawing.Printing;
using Code;

namespace UI
{
	public partial class MainForm : System.Windows.Forms.Form
	{

        #region 料牌打印

        /// <summary>
        /// Numbers the rows, builds a title from the number text box and the '》'-separated label,
        /// then previews cards with Print_Card2 when t_setup.Lb_lpys is "都图" and with Print_Card1
        /// otherwise.
        /// </summary>
        private void 生成料牌_Click(object sender, EventArgs e)
        {
            // With fewer than two rows there is nothing to number or print. The loop also stops
            // before the last row.
            if (ActiveGrid.RowCount < 2) return;
            for (int i = 0; i < ActiveGrid.RowCount - 1; i++)
            {
                ActiveGrid["xh", i].Value = i + 1;
            }
            string ldbh = textBox_ldbh.Text;
            string lbmc = label_lbmc.Text;
            if (tabControl1.SelectedTab.Name == "汇总表")
            {
                ldbh = textBox_ldbh1.Text;
                lbmc = label_lbmc1.Text;
            }

            string[] strs = lbmc.Split('》');
            // A fourth part is folded into the third. For example, "A》B》C》D" with ldbh "N" gives
            // the title "N;A;B-C D".
            if (strs.Length > 3) strs[2] += " " + strs[3];
            if (strs.Length >2 )
            {

                if (t_setup.Lb_lpys == "都图")
                {
                    Print_Card2 tj = new Print_Card2() { t_setup=t_setup};
                    tj.PrintPriview(ActiveGrid, ldbh + ";" + strs[0] + ";" + strs[1] + "-" + strs[2], null, null, "");
                }
                else
                {
                    Print_Card1 tj = new Print_Card1() { t_setup = t_setup };
                    tj.PrintPriview(ActiveGrid, ldbh + ";" + strs[0] + ";" + strs[1] + "-" + strs[2], null, null, "");
                }

            }
            else
            {

                // Fewer than three parts means the label cannot supply the title pieces, so the
                // user is asked to enter them by hand.
                MessageBox.Show("轴线不明确，请在【初始设置】手工输入！", "料牌打印", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            }


        }

        #endregion 

        #region 导出

		/// <summary>
		/// On the statistics tab, writes StatisticsGrid to a timestamped .xls file. On other tabs,
		/// converts ActiveGrid to a DataTable and passes it to FileTree.ToExcel. Any exception is
		/// shown as a message box, not rethrown.
		/// </summary>
		private void 导出Excel_Click(object sender, System.EventArgs e)
		{
			try
			{
                string FileLj = "";

                if (this.tabControl1.SelectedTab.Name == "统计表")
                {
                    if (this.StatisticsGrid.ColumnCount < 2) return;

                    ExcelHelp tj = new ExcelHelp() { t_setup = t_setup };
                    FileLj = Application.StartupPath + "\\导出统计表";
                    if (!Directory.Exists(FileLj)) Directory.CreateDirectory(FileLj);
                    // The file name is label_tjbw's text plus a twelve-digit yyMMddHHmmss stamp,
                    // placed in the 导出统计表 folder under the startup path.
                    string cfy = FileLj + "\\" + this.label_tjbw.Text + "_" + DateTime.Now.ToString("yyMMddHHmmss") + ".xls";
                    tj.DataGridViewToExcel(cfy, this.StatisticsGrid, this.label_tjbw.Text, "   " + DateTime.Now.ToString("yyyy-MM-dd"), this.label_tjzl.Text, this.label_tjbw.Text, "统计表", true);
                }
                else
                {
                    if (this.ActiveGrid.RowCount < 2) return;
                    FileLj = Application.StartupPath + "\\导出钢筋料单表";
                    if (!Directory.Exists(FileLj)) Directory.CreateDirectory(FileLj);
                    var mxb = this.DetailGrid.DataGridViewToDataTable(this.ActiveGrid);

                    ArrayList B = null;
                    if (tabControl1.SelectedTab.Name == "封面")
                    {
                        // ToCover runs before the cover controls are read, so the list gets the
                        // cover's current state.
                        this.ToCover();
                        // The list is only built on the cover tab. On other tabs B stays null.
                        // Items go in a fixed order: two images, the grid, three prefixed text
                        // fields, two labels, then two text boxes.
                        B = new ArrayList();
                        B.Add(this.pictureBox1.Image);
                        B.Add(this.pictureBox2.Image);
                        B.Add(this.dataGridView3);
                        B.Add("编号:" + this.textBox_bh.Text);
                        B.Add("姓名:" + this.textBox_xm.Text);
                        B.Add("部位:" + this.textBox_bw.Text);
                        B.Add(this.label_xtcs.Text);
                        B.Add(this.label_bz.Text);
                        B.Add(this.textBox_bz.Text);
                        B.Add(this.textBox_rq.Text);
                    }

                    this.FileTree.ToExcel(mxb, this.t_setup.Open_path, B);

                }
            }
			catch(Exception err)
			{
				MessageBox.Show(err.Message);
			}
        }


        /// <summary>
        /// Exports to PDF through Export_PDF. The cover tab exports only the cover and returns.
        /// Other tabs export either DetailGrid or SummaryGrid, and toolStripProgressBar1 is passed
        /// along for progress.
        /// </summary>
        private void 导出PDF_Click(object sender, EventArgs e)
        {
            if (this.ActiveGrid.RowCount < 2) return;
            // The fifth entry of CS is left empty. The same six-entry layout is built in 打印_Click.
            string[] CS = new string[] { textBox_bh.Text, textBox_xm.Text, textBox_bw.Text, textBox_bz.Text, "", textBox_rq.Text };

            Export_PDF tj = new Export_PDF() { t_setup = this.t_setup };

            if (tabControl1.SelectedTab.Name == "封面")
            {
                tj.Pdf_Only_Cover(this.dataGridView3, CS, this.toolStripProgressBar1);
                return;
            }


            if (DetailGrid == null) return;


            string ldm = "";
            string lbmc = "";
            string[] da = null;
            // The split only happens when the label holds more than its default text, and it needs
            // at least three parts. For "A》B》C", lbmc becomes "图号:A 构件:B 数量:C".
            if (label_lbmc.Text != "标题：")
            {
                da = label_lbmc.Text.Split('》');
                lbmc = "图号:" + da[0] + " 构件:" + da[1] + " 数量:" + da[2];
            }

            if (tabControl1.SelectedTab.Name != "汇总表")
            {
                for (int i = 0; i < this.DetailGrid.RowCount - 1; i++)
                {
                    DetailGrid["xh", i].Value = i + 1;
                }
                // When t_setup.Dygmz is off, the header ends with a page-number caption. When it
                // is on, the header ends with the grade, hook angle and hook type from t_setup.
                if (!t_setup.Dygmz) ldm = textBox_ldbh.Text + ";页码：";
                else ldm = textBox_ldbh.Text + ";钢级：" + t_setup.Kzdj + " 弯钩角度：" + t_setup.Tqd + " 弯钩类型：" + t_setup.Mgcs;
                tj.Pdf_Page(DetailGrid, dataGridView3, da == null ? label_lbmc.Text : da[0] + ";" + da[1] + " 】" + da[2], ldm, CS, this.toolStripProgressBar1, lbmc);

            }
            else
            {
                // A number text with exactly three ';' parts supplies both the title and the
                // header. Any other count falls back to fixed text. An empty DataGridView stands
                // in for the cover grid.
                string[] da2 = textBox_ldbh1.Text.Split(';');
                DataGridView dg2 = new DataGridView();
                if (da2.Length == 3)
                    tj.Pdf_Page(SummaryGrid, dg2, da2[1] + ";" + da2[2], da2[0] + ";吊筋料单(自运)", da2, this.toolStripProgressBar1, lbmc);
                else
                    tj.Pdf_Page(SummaryGrid, dg2, ";", "台账;吊筋料单(自运)", da2, this.toolStripProgressBar1, lbmc);
            }


        }


        /// <summary>
        /// Prints the statistics table, the cover, or a detail or summary table, chosen by the
        /// selected tab.
        /// </summary>
        private void 打印_Click(object sender, System.EventArgs e)
		{
            if (tabControl1.SelectedTab.Name == "统计表")
            {
                if (StatisticsGrid == null || StatisticsGrid.RowCount < 2) return;
                Print_dgv pdw = new Print_dgv() { };
                pdw.PrintPriview(StatisticsGrid, label_tjbw.Text, label_tjzl.Text, "");
                return;
            }


            // With t_setup.Dyfm set, the cover is rebuilt from DetailGrid before printing. This is
            // skipped when DetailGrid has fewer than two rows.
            if (t_setup.Dyfm && tabControl1.SelectedTab.Name == "封面")
            {
                if (this.DetailGrid.RowCount < 2) return;
                this.ToCover();
            }
            string[] CS = new string[] { textBox_bh.Text, textBox_xm.Text, textBox_bw.Text, textBox_bz.Text, "", textBox_rq.Text };

            if (tabControl1.SelectedTab.Name == "封面")
            {
                Print_Cover tj = new Print_Cover() { t_setup = this.t_setup };
                tj.PrintPriview(null, "", this.dataGridView3, CS, this.label_xtcs.Text);
            }
            else
            {                
                Print_Table tj = new Print_Table() { t_setup = this.t_setup };

                if (tabControl1.SelectedTab.Name != "汇总表")
                {
                    if (this.DetailGrid.RowCount < 2) return;
                    // Number_Weight runs before printing. When t_setup.Dysjcsj is set, a failed
                    // length and count check stops the print.
                    DetailGrid.Number_Weight(DetailGrid);
                    if (t_setup.Dysjcsj)
                    {
                        if (!DetailGrid.JianChaLiaoBiaoChangDuYuGenShu(DetailGrid)) return;
                    }
                    // The printer gets these two controls, presumably so it can work with them
                    // during preview.
                    tj.textBox_ydy = textBox_ydy;
                    tj.checkBox_lock = checkBox_lock;


                    string[] ot = label_lbmc.Text.Split('》');
                    // Example: the label "A》B》C" with number "N" gives "N;A;B C". A fourth part D
                    // adds " 】D".
                    string lcmc = ot[1] + " " + ot[2]+(ot.Length>3? " 】" + ot[3]:"");
                    tj.PrintPriview(this.DetailGrid, textBox_ldbh.Text + ";" + ot[0] + ";" + lcmc, this.dataGridView3, CS, this.label_xtcs.Text);
                }
                else
                {
                    if (this.SummaryGrid.RowCount < 2) return;
                    string[] ot = label_lbmc1.Text.Split('》');
                    string lcmc = ot[1] + " " + ot[2] + (ot.Length > 3 ? " 】" + ot[3] : "");
                    // The summary title always ends with the fixed ledger suffix.
                    tj.PrintPriview(this.SummaryGrid, textBox_ldbh1.Text + ";" + ot[0] + ";" + lcmc+" 】台账 》吊筋料单（自运）", null, null,"");
                }
                
            }
		}

        #endregion

        #region 事务所报价单


        /// <summary>
        /// Lets the user pick a .3xs file in the SSreport folder. The path is opened with its
        /// extension removed, and the number and title boxes are filled from the returned E_Table.
        /// </summary>
        private void SS_Open_Click(object sender, EventArgs e)
        {
            try
            {
                string pathstr = Application.StartupPath + "\\SSreport";

                OpenFileDialog opfl = new OpenFileDialog();
                opfl.FileName = "";
                opfl.InitialDirectory = pathstr;
                opfl.Filter = "3xs文件(*.3xs)|*.3xs";
                if (opfl.ShowDialog() == DialogResult.OK && opfl.FileName != "")
                {
                    E_Table E = SummaryGrid.OpenTable(SummaryGrid, Path.ChangeExtension(opfl.FileName, null), pathstr);
                    textBox_ldbh1.Text = E.Bianhao;
                    label_lbmc1.Text = E.Biaoming;
                }
            }
            catch (Exception E)
            {
                MessageBox.Show(E.Message, "打开表格", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }
        /// <summary>
        /// Saves SummaryGrid into the SSreport folder under the current title. It needs at least
        /// one row and a title longer than four characters, and it creates the folder if it is
        /// missing.
        /// </summary>
        private void SS_Save_Click(object sender, EventArgs e)
        {

            if (SummaryGrid.RowCount > 0 && label_lbmc1.Text.Length > 4)
            {
                string xhdpath = Application.StartupPath + "\\SSreport";
                if (!Directory.Exists(xhdpath))
                {
                    Directory.CreateDirectory(xhdpath);
                }
                SummaryGrid.SS_Save(SummaryGrid, textBox_ldbh1.Text, xhdpath, label_lbmc1.Text);
            }

        }

        /// <summary>
        /// Save-as for SummaryGrid. Helper.Saveas returns "" when nothing is chosen. Unlike
        /// SS_Save, this needs more than one row.
        /// </summary>
        private void SS_Saveas_Click(object sender, EventArgs e)
        {

            if (SummaryGrid.RowCount > 1 && label_lbmc1.Text.Length > 4)
            {
                string xhLj = Application.StartupPath + "\\SSreport";
                string xhdpath = Helper.Saveas(xhLj, "wdiymxb", "轴明细表(*.xml)|*.xml", label_lbmc1.Text + ".xml");
                if (xhdpath != "")
                {
                    // A file chosen outside SSreport keeps its own folder. The trailing backslash
                    // stops a sibling folder whose name merely starts with the same text from
                    // counting as inside. Example: "D:\x\t.xml" gives folder "D:\x" and, after the
                    // two Replace calls, name "t.xml".
                    if (!xhdpath.StartsWith(xhLj + @"\", StringComparison.OrdinalIgnoreCase))
                        xhLj = Path.GetDirectoryName(xhdpath);
                    xhdpath = xhdpath.Replace(xhLj, "");
                    xhdpath = xhdpath.Replace(@"\", "");
                    SummaryGrid.SS_Save(SummaryGrid, textBox_ldbh1.Text, xhLj, xhdpath);
                }
            }
        }


        /// <summary>
        /// Merges rows of SummaryGrid that share the same "筋号" value, working from a DataTable copy
        /// of the grid.
        /// </summary>
        private void 再汇总_Click(object sender, EventArgs e)
        {
            if (this.SummaryGrid.RowCount < 2) return;
            DetailGrid.MergeSameData(Helper.DataGridViewToDataTable(SummaryGrid), SummaryGrid, "筋号");
        }
        #endregion


        /// <summary>
        /// Runs the long-bar split over every row of ActiveGrid, reporting through the progress
        /// bar.
        /// </summary>
        private void 全部分解_Click(object sender, System.EventArgs e)
		{
            if (ActiveGrid.RowCount < 2) return;
            DetailGrid.LongSteelDecomposition_qb(this.ActiveGrid, this.toolStripProgressBar1);
        }
        /// <summary>
        /// Pushes SummaryGrid's contents into DetailGrid. Nothing is done when SummaryGrid has
        /// fewer than two rows.
        /// </summary>
        private void 同步明细表_Click(object sender, System.EventArgs e)
		{
            if (SummaryGrid.RowCount < 2) return;
            DetailGrid.TongBuMingXiBiao(DetailGrid, SummaryGrid);

		}
		
		/// <summary>
		/// Adds up StatisticsGrid's columns and passes label_tjzl to the summing routine.
		/// </summary>
		private void 竖向合计_Click(object sender, System.EventArgs e)
		{
            doc.SumData(StatisticsGrid, this.label_tjzl);
        }

		/// <summary>
		/// Runs only for column index 3 when it is named "钢筋等级n" and both that cell and the row's
		/// first cell hold values. It records the old value as an integer in ZoneIndex and sets
		/// upCell so the next value change is applied.
		/// </summary>
		private void dgv4_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			int r = e.RowIndex;
			int c = e.ColumnIndex ;
			if(this.StatisticsGrid.Columns[c].Name !="钢筋等级n" || this.StatisticsGrid[c,r].Value+""=="" || this.StatisticsGrid[0,r].Value+""=="") return ;
			if(c == 3)
			{
				this.ZoneIndex = int.Parse(this.StatisticsGrid[c,r].Value.ToString());
				this.upCell = true;
			}
		}

		/// <summary>
		/// Scales every non-empty cell from column 4 onward by the ratio of the new value to the
		/// old one, rounded to three decimals. Example: 2 changed to 3 gives 1.5, so 10 becomes 15.
		/// </summary>
		private void dgv4_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if(!this.upCell) return ;
			int r = e.RowIndex;
			int c = e.ColumnIndex ;
			if(this.StatisticsGrid.Columns[c].Name !="钢筋等级n" || this.StatisticsGrid[c,r].Value+""=="" || this.StatisticsGrid[0,r].Value+""=="") return ;
			if(c == 3)
			{
				// upCell is cleared while the row is rewritten, so the value changes those writes
				// raise return at once. It is set again at the end.
				this.upCell = false;
				float num = float.Parse(this.StatisticsGrid[c,r].Value.ToString())/this.ZoneIndex;
				// The new value becomes the base for the next edit of the same cell.
				this.ZoneIndex = int.Parse(this.StatisticsGrid[c,r].Value.ToString()) ;
				for(int i = 4 ; i < this.StatisticsGrid.ColumnCount ; i ++)
				{
					if(this.StatisticsGrid[i,r].Value !=null && this.StatisticsGrid[i,r].Value.ToString() != "")
						this.StatisticsGrid[i,r].Value = Math.Round(float.Parse(this.StatisticsGrid[i,r].Value.ToString())*num,3);
				}
			}

			this.upCell = true;
		}


		/// <summary>
		/// A header click on column 0 or 1 removes rows whose first cell is empty. Nothing is
		/// removed when the grid has fewer than four rows.
		/// </summary>
		private void dgv4_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (this.StatisticsGrid.RowCount < 4) return;
			if ((e.ColumnIndex == 0 || e.ColumnIndex == 1) && e.RowIndex == -1)
			{
				// The loop walks backwards so removals don't shift rows not yet visited. It skips
				// row 0 and the last row.
				for (int i = this.StatisticsGrid.RowCount - 2; i > 0; i--)
				{
					if (this.StatisticsGrid[0, i].Value + "" == "")
					{
						this.StatisticsGrid.Rows.RemoveAt(i);
					}
				}
			}
		}
		/// <summary>
		/// Only the "显示统计表" item is handled: it switches to the statistics tab.
		/// </summary>
		private void contextMenuStrip2_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			if (e.ClickedItem.Text == "显示统计表")
			{
				tabControl1.SelectedTab = this.统计表;
			}
		}

		/// <summary>
		/// Collects each non-empty first-column value, with "{" removed, together with its 1-based
		/// row number. The index is printed only when more than one entry is found.
		/// </summary>
		private void 打印索引_Click(object sender, EventArgs e)
		{
			List<string> biaohao = new List<string>();
			List<int> no = new List<int>();
			for (int i = 0; i < this.ActiveGrid.RowCount - 1; i++)
			{
				if (this.ActiveGrid[0, i].Value + "" != "")
				{
					biaohao.Add(this.ActiveGrid[0, i].Value.ToString().Replace("{", ""));
					no.Add(i + 1);
				}
			}
			if (biaohao.Count > 1)
			{
				Print_Index tj = new Print_Index() {  };
                tj.PrintPriview(this.label_lbmc.Text, biaohao, no);
			}
		}

        /// <summary>
        /// A node's Name holds a DetailGrid row index, and the grid scrolls to that row. Nodes with
        /// an empty Name are ignored.
        /// </summary>
        private void treeView2_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            string bb = e.Node.Name;
            if (!string.IsNullOrEmpty(bb))
            {
                this.DetailGrid.FirstDisplayedScrollingRowIndex = int.Parse(bb);
            }
                
        

        }
    }
}
