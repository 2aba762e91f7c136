/*
 * Exports, prints and edits the rebar grids through the main form's toolbar and grid events. Each
 * export or print handler branches on the selected tab's name: 统计表 uses dgv4, 特殊钢筋表 uses dgv2,
 * 图纸封面 adds cover data, and other tabs use dgv1. Handlers read shared form state such as t_setup,
 * the header labels and textboxes, and pass them to the DataTables helpers. The dgv4 edit handlers
 * share the fields yz and upCell, so CellBeginEdit must run before CellValueChanged can rescale a
 * row.
 */
using DataTables;
using Publics;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace UI
{
    public partial class MainForm : Form
    {
        #region 导出EXCle

        /// <summary>
        /// Both branches stop early on a near-empty grid. Any exception in the export appears as a
        /// message box.
        /// </summary>
        private void 导出Excel_Click(object sender, EventArgs e)
        {
            try
            {

                string path = "";
                if (tabControl1.SelectedTab.Name == "统计表")
                {

                    if (dgv4.ColumnCount < 2) return;
                    // The statistics export needs at least two columns in dgv4. It writes a
                    // timestamped .xlsx under the 统计表 folder, which is created on first use.
                    DataTables.ExcelHelp Cp = new DataTables.ExcelHelp();
                    Cp.t_setup = t_setup;

                    // 先判断路径是否存在
                    path = Application.StartupPath + @"\统计表\";
                    if (!System.IO.Directory.Exists(path))
                        System.IO.Directory.CreateDirectory(path);
                    string fileName = path + label_tjbw.Text + "-钢筋算量表" + DateTime.Now.ToString("yy年MM月dd日HH时mm分ss秒") + ".xlsx";
                    Cp.DataGridViewToExcel(fileName, dgv4,
                          label_tjbw.Text,
                           "编制日期:" + DateTime.Now.ToString("yy-MM-dd HH:mm"),
                           label_tjzl.Text,
                          label_tjbw.Text,
                        "批量导入计算", true);
                }
                else
                {
                    if (dgv.RowCount < 2) return;

                    path = Application.StartupPath + @"\钢筋表\";
                    if (!System.IO.Directory.Exists(path))
                        System.IO.Directory.CreateDirectory(path);

                    // Other tabs export dgv as a DataTable. The helper receives t_setup.Open_path
                    // as its target.
                    DataTable dt = dgv1.DataGridViewToDataTable(dgv);

                    ArrayList BeiZhu = null;
                    if (tabControl1.SelectedTab.Name == "图纸封面")
                    {
                        ToCover();


                        // On the cover tab the cover grid is refreshed first by ToCover. The
                        // helper then receives a positional list: two images, the cover grid, the
                        // three labelled header lines, the parameter label, the remark label and
                        // text, and the date.
                        BeiZhu = new ArrayList();

                        BeiZhu.Add(pictureBox1.Image);
                        BeiZhu.Add(pictureBox2.Image);
                        BeiZhu.Add(dataGridView3);
                        BeiZhu.Add("编    号:" + textBox_bh.Text);
                        BeiZhu.Add("项    目:" + textBox_xm.Text);
                        BeiZhu.Add("部     位:" + textBox_bw.Text);
                        BeiZhu.Add(label_xtcs.Text);
                        BeiZhu.Add(label_bz.Text);
                        BeiZhu.Add(textBox_bz.Text);
                        BeiZhu.Add(textBox_rq.Text);
                    }

                    tv1.ToExcel(dt, t_setup.Open_path, BeiZhu);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region 导出Pdf
        /// <summary>
        /// The dgv row count gates the export, but the output is built from dgv1 or dgv2. The data
        /// array puts the number, project, part, remark, an empty slot and the date in fixed
        /// positions.
        /// </summary>
        private void 导出PDF_Click(object sender, EventArgs e)
        {

            if (dgv.RowCount < 2) return;

            string[] data = { textBox_bh.Text, textBox_xm.Text, textBox_bw.Text, textBox_bz.Text, "", textBox_rq.Text };
            DataTables.Export_PDF exp = new DataTables.Export_PDF();
            exp.t_setup = t_setup;
            if (tabControl1.SelectedTab.Name == "图纸封面")
            {
                exp.Pdf_Only_Cover(dataGridView3, data, toolStripProgressBar1);
            }
            else
            {

                if ((object)dgv1 == null)
                {
                    return;
                }

                string text = "";
                string unitizedSubstationEngineering = "";

                string[] lbmcArry = null;


                // Any label other than 构件清单 must split on 》 into at least three parts. For
                // example, "A》B》C" becomes "分类统计:A[B] 标高C".
                if (label_lbmc.Text != "构件清单")
                {
                    lbmcArry = label_lbmc.Text.Split('》');
                    unitizedSubstationEngineering = "分类统计:" + lbmcArry[0] + $"[{lbmcArry[1]}] 标高{lbmcArry[2]}";
                }
                if (tabControl1.SelectedTab.Name != "特殊钢筋表")
                {

                    // Column 0 of dgv1 is renumbered 1, 2, 3 before rendering. The last row is
                    // skipped.
                    for (int i = 0; i < dgv1.RowCount - 1; i++)
                    {
                        dgv1[0, i].Value = i + 1;
                    }



                    // t_setup.Dygmz chooses the flow note. When it is off, the note uses a fixed
                    // suffix. When it is on, the note is built from the Kzdj, Tqd and Mgcs
                    // settings.
                    if (!t_setup.Dygmz)
                        text = textBox_ldbh.Text + "编制请流到224";
                    else
                        text = $"{textBox_ldbh.Text}#构件展开流到#{t_setup.Kzdj}{t_setup.Tqd}{t_setup.Mgcs}";


                    // When the label is "构件清单", lbmcArry stays null, and the label text is used as the title.
                    exp.Pdf_Page(dgv1, dataGridView3, lbmcArry == null ? label_lbmc.Text : lbmcArry[0] + ">" + lbmcArry[1] + ">" + lbmcArry[2], text, data, toolStripProgressBar1, unitizedSubstationEngineering);
                }
                else
                {


                    // textBox_ldbh1 is split on ';'. Exactly three parts give the title
                    // "part1>part2" and a flow note starting with part0. Any other count falls
                    // back to the fixed 特殊钢筋表 title. An empty new grid takes the place of the
                    // cover grid.
                    string[] lbmcArry1 = textBox_ldbh1.Text.Split(';');
                    DataGridView dgv3 = new DataGridView();

                    if (lbmcArry1.Length == 3)
                        exp.Pdf_Page(dgv2, dgv3, lbmcArry1[1] + ">" + lbmcArry1[2], lbmcArry1[0] + "编制请流到002", lbmcArry1, toolStripProgressBar1, unitizedSubstationEngineering);
                    else
                        exp.Pdf_Page(dgv2, dgv3, "特殊钢筋表", "选图流到002,特选流到502", lbmcArry1, toolStripProgressBar1, unitizedSubstationEngineering);


                }

            }
        }
        #endregion

        #region 打印
        /// <summary>
        /// Print preview, routed by tab the same way as the PDF export.
        /// </summary>
        private void 打印_Click(object sender, EventArgs e)
        {

            if (tabControl1.SelectedTab.Name == "统计表")
            {
                if (dgv4 == null || dgv4.RowCount < 2) return;
                DataTables.Print_dgv Pr = new DataTables.Print_dgv();

                Pr.PrintPriview(dgv4, label_tjbw.Text, label_tjzl.Text, "");
            }
            else
            {

                // The cover is rebuilt before printing only when t_setup.Dyfm is set and dgv1 has
                // at least two rows. Otherwise the existing cover grid is printed as it is.
                if (t_setup.Dyfm && tabControl1.SelectedTab.Name == "图纸封面")
                {
                    if (dgv1.RowCount < 2) return;
                    ToCover();
                }

                string[] data = { textBox_bh.Text, textBox_xm.Text, textBox_bw.Text, textBox_bz.Text, "", textBox_rq.Text };
                if (tabControl1.SelectedTab.Name == "图纸封面")
                {
                    DataTables.Print_Cover pc = new DataTables.Print_Cover();
                    pc.t_setup = t_setup;
                    pc.PrintPriview(null, "", dataGridView3, data, label_xtcs.Text);
                }
                else
                {
                    DataTables.Print_Table pt = new DataTables.Print_Table();
                    pt.t_setup = t_setup;

                    if (tabControl1.SelectedTab.Name != "特殊钢筋表")
                    {

                        // dgv1 is renumbered before printing. When t_setup.Dysjcsj is set, a
                        // failed length and count check cancels printing.
                        if (dgv1.RowCount < 2) return;

                        //序号重排
                        dgv1.Number_Weight(dgv1);

                        if (t_setup.Dysjcsj)
                        {
                            // 打印时自动校验数据
                            if (!dgv1.JianChaLiaoBiaoChangDuYuGenShu(dgv1))
                                return;
                        }

                        pt.textBox_ydy = textBox_ydy;
                        pt.checkBox_lock = checkBox_lock;

                        // The label needs at least three 》 parts, and a fourth is appended when
                        // present. For example, "A》B》C》D" gives "B>C>D", so the title reads
                        // "<ldbh>#构件展开流到A>B>C>D".
                        string[] lbmcArry = label_lbmc.Text.Split('》');
                        string unitizedSubstationEngineering = lbmcArry[1] + ">" + lbmcArry[2] + (lbmcArry.Length > 3 ? ">" + lbmcArry[3] : "");
                        pt.PrintPriview(dgv1, textBox_ldbh.Text + "#构件展开流到" + lbmcArry[0] + ">" + unitizedSubstationEngineering, dataGridView3, data, label_xtcs.Text);
                    }
                    else
                    {
                        if (dgv2.RowCount < 2) return;

                        // This is the special-table variant. It reads label_lbmc1 and prints dgv2
                        // without cover data.
                        string[] lbmcArry = label_lbmc1.Text.Split('》');
                        string unitizedSubstationEngineering = lbmcArry[1] + ">" + lbmcArry[2] + (lbmcArry.Length > 3 ? ">" + lbmcArry[3] : "");
                        pt.PrintPriview(dgv2, textBox_ldbh1.Text + "#编制请流到002#" + lbmcArry[0] + ">" + unitizedSubstationEngineering + "#特选流到502", null, null, "");



                    }
                }
            }
        }

        #endregion

        #region 批量插入特殊钢筋表
        /// <summary>
        /// Loads a special rebar table XML into dgv2. Then the number textbox and the table-name
        /// label are filled from the returned E_Table.
        /// </summary>
        private void SS_Open_Click(object sender, EventArgs e)
        {
            try
            {

                string initialDir = Application.StartupPath + @"\SSGJ";  //设置定值的路径
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.FileName = "";
                dialog.InitialDirectory = initialDir;
                dialog.Filter = "XML files (*.xml)|*.xml";

                if (dialog.ShowDialog() == DialogResult.OK)
                {

                    if (dialog.FileName != "")
                    {
                        // A file inside the SSGJ folder is passed as a path relative to that
                        // folder. The calling method's name goes along as well.
                        DataTables.E_Table et = dgv2.OpenTable(dgv2, dialog.FileName.Replace(initialDir + @"\", ""), MethodBase.GetCurrentMethod().Name);


                        textBox_ldbh1.Text = et.Bianhao;
                        label_lbmc1.Text = et.Biaoming;


                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }

        /// <summary>
        /// Saves only when dgv2 has rows and the table name is longer than four characters. The
        /// SSGJ folder is created if it is missing.
        /// </summary>
        private void SS_Save_Click(object sender, EventArgs e)
        {
            if (dgv2.RowCount > 0 && label_lbmc1.Text.Length > 4)
            {

                string initialDir = Application.StartupPath + @"\SSGJ";
                if (!Directory.Exists(initialDir))
                {
                    Directory.CreateDirectory(initialDir);
                }

                dgv2.SS_Save(dgv2, textBox_ldbh1.Text, initialDir, label_lbmc1.Text);


            }
        }
        /// <summary>
        /// Save-as needs at least two rows in dgv2 and the same name-length rule.
        /// </summary>
        private void SS_Saveas_Click(object sender, EventArgs e)
        {

            if (dgv2.RowCount > 1 && label_lbmc1.Text.Length > 4)
            {
                string initialDir = Application.StartupPath + @"\SSGJ";

                string path = met.Saveas(initialDir, "保存为...", $@"XML 文档(*.xml)|*.xml", label_lbmc1.Text + ".xml");
                // An empty path from met.Saveas means nothing is saved.
                if (path != "")
                {
                    // For a path outside SSGJ, that file's own folder becomes the base. Removing
                    // the base and every backslash leaves the bare file name, so "D:\x\a.xml"
                    // gives base "D:\x" and name "a.xml".
                    if (!path.StartsWith(initialDir + @"\", StringComparison.OrdinalIgnoreCase))
                        initialDir = Path.GetDirectoryName(path);
                    path = path.Replace(initialDir, "");
                    path = path.Replace(@"\", "");
                    dgv2.SS_Save(dgv2, textBox_ldbh1.Text, initialDir, path);

                }

            }


        }

        /// <summary>
        /// Re-summarises dgv2 by merging rows with the same data. It needs at least two rows.
        /// </summary>
        private void 再汇总_Click(object sender, EventArgs e)
        {
            if (dgv2.RowCount < 2) return;

            dgv1.MergeSameData(met.DataGridViewToDataTable(dgv2), dgv2, "再汇总明细表");

        }
        #endregion

        #region 长筋分解
        /// <summary>
        /// Decomposes the long bars of dgv, reporting progress on the toolbar bar.
        /// </summary>
        private void 全部分解_Click(object sender, EventArgs e)
        {
            if (dgv.RowCount < 2) return;

            dgv1.LongSteelDecomposition_qb(dgv, toolStripProgressBar1);

        }
        #endregion

        #region 同步明细表
        /// <summary>
        /// Syncs dgv1 and dgv2 through the grid extension, as long as dgv2 has at least two rows.
        /// </summary>
        private void 同步明细表_Click(object sender, EventArgs e)
        {
            if (dgv2.RowCount < 2) return;
            dgv1.TongBuMingXiBiao(dgv1, dgv2);
        }
        #endregion

        #region 统计表垂直方向合计
        /// <summary>
        /// Adds up the statistics grid column by column, using label_tjzl.
        /// </summary>
        private void 竖向合计_Click(object sender, EventArgs e)
        {
            doc.SumData(dgv4, label_tjzl);
        }
        /// <summary>
        /// 统计表编辑重量修改占比
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgv4_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Only column 3, named "m", arms rescaling. It needs a non-empty weight and a
            // non-empty first cell. The old weight is parsed as an int into yz.
            int rowIndex = e.RowIndex;
            int colIndex = e.ColumnIndex;
            if (dgv4.Columns[colIndex].Name != "m" ||
                dgv4[colIndex, rowIndex].Value + "" == "" ||
                dgv4[0, rowIndex].Value + "" == "")
                return;
            if (colIndex == 3)
            {
                yz = int.Parse(dgv4[colIndex, rowIndex].Value.ToString());
                upCell = true;
            }
        }

        /// <summary>
        /// 统计表编辑重量修改占比
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgv4_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // upCell is cleared while columns 4 and up are rewritten. Those writes raise this
            // event again, so clearing it keeps them from rescaling in turn.
            if (!upCell) return;
            int rowIndex = e.RowIndex;
            int colIndex = e.ColumnIndex;
            if (dgv4.Columns[colIndex].Name != "m" ||
                dgv4[colIndex, rowIndex].Value + "" == "" ||
                dgv4[0, rowIndex].Value + "" == "")
                return;
            if (colIndex == 3)
            {
                upCell = false;
                // The ratio is the new weight over the old one. For example, 200 changed to 300
                // gives 1.5, so a cell of 12.4 becomes 18.6. yz then holds 300, so the next edit
                // scales from the new value.
                float bl = float.Parse(dgv4[colIndex, rowIndex].Value.ToString()) / yz;
                yz = int.Parse(dgv4[colIndex, rowIndex].Value.ToString());
                for (int i = 4; i < dgv4.ColumnCount; i++)
                {
                    if (dgv4[i, rowIndex].Value != null && dgv4[i, rowIndex].Value.ToString() != "")
                    {
                        dgv4[i, rowIndex].Value = Math.Round(float.Parse(dgv4[i, rowIndex].Value.ToString()) * bl, 3);
                    }
                }
            }
            // upCell stays set after this point. A later change in column 3 of a qualifying row is
            // rescaled without a new begin-edit.
            upCell = true;
        }

        /// <summary>
        /// 统计表鼠标右键删除空行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgv4_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicking the header of column 0 or 1 removes rows whose first cell is empty. This
            // needs at least four rows.
            if (dgv4.RowCount < 4) return;
            if ((e.ColumnIndex == 0 || e.ColumnIndex == 1) && e.RowIndex == -1)
            {
                // The loop runs backwards so removals don't shift rows still to be checked. Row 0
                // and the last row are never examined.
                for (int i = dgv4.RowCount - 2; i > 0; i--)
                {
                    if (dgv4[0, i].Value + "" == "")
                    {
                        dgv4.Rows.RemoveAt(i);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// The 统计表 menu item switches to the statistics tab.
        /// </summary>
        private void contextMenuStrip2_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Text == "统计表")
            {
                tabControl1.SelectedTab = 统计表;
            }
        }
        #region 索引
        private void 打印索引_Click(object sender, EventArgs e)
        {
            List<string> babh = new List<string>();
            List<int> hh = new List<int>();

            // Collects the non-empty first-column values of dgv with backslashes removed, paired
            // with their 1-based row numbers. The last row is skipped.
            for (int i = 0; i < dgv.RowCount - 1; i++)
            {
                if (dgv[0, i].Value + "" != "")
                {
                    babh.Add(dgv[0, i].Value.ToString().Replace(@"\", ""));
                    hh.Add(i + 1);

                }
            }

            // The index is printed only when more than one entry was found.
            if (babh.Count > 1)
            {
                DataTables.Print_Index pi = new DataTables.Print_Index();
                pi.PrintPriview(label_lbmc.Text, babh, hh);
            }
        }
        private void treeView2_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A node's Name holds a dgv1 row index. Selecting the node scrolls that row to the
            // top, and nodes with an empty Name are ignored.
            string selectedId = e.Node.Name;
            if (!string.IsNullOrEmpty(selectedId))
            {
                dgv1.FirstDisplayedScrollingRowIndex = int.Parse(selectedId);
            }
        }

        #endregion
    }
}
