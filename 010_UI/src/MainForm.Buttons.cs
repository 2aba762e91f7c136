using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Collections;
using CAD = Basict.CADopen;
using DataTables;
using System.Diagnostics;
using System.Xml;

namespace UI
{
    public partial class MainForm : Form
    {
#if OTHER_COPY // 006_UI's copy of these members builds (006_UI/src/MainForm.Lifecycle.cs)
        #region 页面链接画图
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this.checkBox_lock.Checked)
            {
                MessageBox.Show("请先解锁表单!这是为了防止您不小心修改表格关键数据。", "广西E筋网提醒您", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (curRow < 0 || e.ColumnIndex < 0) return;
            #region 柱
            if (e.ColumnIndex == 0) //标识栏
            {
                String strLodeID = "" + this.dgv[0, curRow].Value;
                //出图
                if (strLodeID.Length < 10) return;
                // Column 0 holds an XML marker; characters 1 to 6 are the tag name after '<'. The
                // length check above keeps this Substring inside the string.
                if (strLodeID.Substring(1, 6) == "ZHUDYA")
                {
                    XmlDocument doc2 = new XmlDocument();
                    doc2.LoadXml(strLodeID);
                    XmlNodeList xnl2 = doc2.GetElementsByTagName("柱大样");
                    if (xnl2 != null && xnl2.Count > 0)
                    {
                        Zujspain.ZhuForm frm = new Zujspain.ZhuForm();
                        // Mode 3 selects the two-dimensional column drawing.
                        frm.set_柱大样(3, new Zujspain.柱大样(xnl2[0])); //二维柱图
                        frm.TopMost = true;
                        
                        frm.模式2 = 1;

                        // The CAD button is found by its position in the form's control list, so
                        // reordering ZhuForm's controls would attach this handler to the wrong
                        // button.
                        Button b2 = (Button)frm.Controls[2];
                        b2.Text = "绘制到CAD";
                        // The handler finds its form through the button's Parent, so the button
                        // must stay a direct child of ZhuForm.
                        b2.Click += new System.EventHandler(this.柱大样绘制到CAD_Click);
                        frm.Show();
                        // The location is set after Show so the window is pinned to the top-right
                        // corner of the primary monitor at its final size.
                        frm.Location = new Point(
                            SystemInformation.PrimaryMonitorSize.Width - frm.Width, 0);
                    }
                }
                else if (strLodeID.Substring(1, 3) == "LIA") // 梁
                {
                    // The first five characters are the beam marker prefix, so what remains is the
                    // beam XML handed to the beam form.
                    string liangXML = strLodeID.Substring(5);
                    #region
                    if (liangForm_new == null || liangForm_new.IsDisposed)
                    {
                        // The beam form is created through the same handler as the menu, so
                        // liangForm_new is set by 打开新梁 before OpenLiangXML runs.
                        梁页面_MouseDown(null, null);
                    }
                    else
                    {
                        liangForm_new.WindowState = FormWindowState.Maximized;
                    }
                    #endregion
                    // This is checked again because the form is only usable if the open step above
                    // produced one.
                    if (liangForm_new != null)
                        liangForm_new.OpenLiangXML(strLodeID.Substring(5));
                }
            }
            #endregion

            #region 链接
            else if (dgv.Columns[e.ColumnIndex].Name == "链接" &&
              ("" + this.dgv[curCol, curRow].Value) != "") //表格
            {
                //加载dgv到Ediagram.List_diagram表
                if (formDiagram == null || formDiagram.IsDisposed)
                {
                    Ediagram.List_diagram listingtu_sj = Ediagram.List_diagram.ExRead("" + this.dgv[6, curRow].Value);
                    formDiagram = new Ediagram.FormDiagram(dgv, listingtu_sj, true, "" + this.dgv[2, curRow].Value);
                    formDiagram.tabControl2 = this.tabControl2;
                    formDiagram.Show();
                }
                else
                {
                    //加载
                    Ediagram.List_diagram listingtu_sj = Ediagram.List_diagram.ExRead("" + this.dgv[dgv.CurrentCell.ColumnIndex + 1, curRow].Value);
                    formDiagram.RebackDiagram(listingtu_sj, true, "" + this.dgv[1, curRow].Value);
                    formDiagram.WindowState = FormWindowState.Normal;
                    formDiagram.Activate();
                }
            }
            #endregion
        }

        /// <summary>
        /// 用CAD插件来绘制柱大样
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 柱大样绘制到CAD_Click(object sender, EventArgs e)
        {
            Button b = (Button)sender;
            Zujspain.ZhuForm frm = (Zujspain.ZhuForm)b.Parent;
            // The form's inputs are pushed into its column detail before it is read back with
            // index 0.
            frm.SetValue();
            Zujspain.柱大样 sjZD = frm.get_柱大样(0);
            //连接CAD
            if (CAD.连接CAD())
            {
                // The form is closed before GetPoint so the user can pick the insertion point in
                // CAD.
                frm.Close();
                #region //绘制大样
                //点击确定之后准备往CAD里绘制我的数据图形
                double[] pt = (double[])CAD.GetPoint("请选择柱大样插入点");

                string lispPath = "";
                lispPath += "用户捷径面板.dll";
                lispPath += "CAD插件路径";
                lispPath += sjZD.Lisp(pt[0], pt[1]);

                // The title block is placed 300 drawing units to the right of the detail's extent.
                // For example, MaxX 800 with a pick at x 1000 gives 2100.
                float insert_x = sjZD.MaxX() + 300 + (float)pt[0];
                float insert_y = sjZD.MaxY() + (float)pt[1];
                //台账信息
                string strall = "" + dgv1["1", curRow].Value;
                strall += dgv1.TableToCAD(dgv1, curRow);

                // Only a title block with more than 10 characters of text is inserted and sent to
                // CAD.
                if (strall.Length > 10)
                {
                    lispPath += "(command \"-insert\" \"AH实用梁2008-柱子2.dwg\" \" \"" + insert_x + "," + insert_y + " 1 1 90" + "\"" + strall + "\" \" \")";
                    // Empty quoted arguments become a single space so each command prompt still
                    // receives an answer.
                    lispPath = lispPath.Replace("\"\"", "\" \"");
                    CAD.Command(lispPath);
                }
            }
            #endregion
        }
        /// <summary>
        /// dgv单元格点击时间
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            #region 双击时tag传值。
            dgv = (DataGridView)sender;
            curRow = e.RowIndex;
            curCol = e.ColumnIndex;
            // RowCount minus one leaves out the grid's new-entry row, and the current row is shown
            // one-based.
            toolStripStatusLabel1.Text = "表头数量:" + (dgv.RowCount - 1) + "。   当前行:" + (curRow + 1) + "。";
            #endregion

            // Any click on a row while unsaved changes are flagged makes sure the save button is
            // available.
            if (TableSetup.bool_save && !(button_Save.Enabled)) button_Save.Enabled = true;
        }


        /// <summary>
        /// 左侧选项卡触发事件：修改当前台账对应的dgv
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab.Name == "明细表")
            {
                // The timer handler runs once before switching, so the detail table is refreshed
                // as soon as it is shown.
                timer1_Tick(null, null);
                dgv = dgv1;
            }
            else if (tabControl1.SelectedTab.Name == "序钢筋")
            {
                dgv = dgv1;

            }
            else if (tabControl1.SelectedTab.Name == "数量覆盖")//备用
            {
                ToCover();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tabControl2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl2.SelectedTab.Name == "简图")
            {
                treeView2.Nodes.Clear();
                TreeNode tn_sub;
                int n = 0;
                string s = "";
                // The last grid row is the new-entry row and is skipped. Only rows with a marker
                // in column 0 begin a component.
                for (int j = 0; j < dgv.RowCount - 1; j++)
                {
                    if ("" + dgv[0, j].Value != "")
                    {
                        n++;
                        tn_sub = new TreeNode();
                        if ("" + dgv[1, j].Value != "" && dgv[1, j].Value.ToString().Contains("~"))
                        {
                            // For a range such as "A~B", only the part after '~' is appended as
                            // the end of the range.
                            s = "至" + met.TextSplit("" + dgv[1, j].Value, "~", 1);
                        }
                        else s = "";
                        tn_sub.Text = "标号" + n + ". " + dgv[0, j].Value + s;
                        // The node name keeps the grid row index so a selected node can be mapped
                        // back to its row.
                        tn_sub.Name = j.ToString();
                        treeView2.Nodes.Add(tn_sub);
                    }
                }
                tn_sub = null;
            }
        }
        #endregion
#endif
       
        #region 文本框录入
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void textBox_ldbh_Leave(object sender, EventArgs e)
        {
            //测试输入的内容是否为非法字符
            if (textBox_ldbh.Text.IndexOfAny(new[] { '\\', '/', Convert.ToChar(":"), '*', '?', '\"', '>', '<', '|', ' ' })
                >= 0)
            {
                MessageBox.Show("工程名称中包含非法字符。 \\ / : *   ? \"   < > | .",
                  "广西E筋网");

                /*
                 * 文件命名规则
                 * 文件正名中不能包含下列任何一个字符： \ /:＊？”＜＞｜ 
                 * 长文件名中句点字符之前最多可以包含 255 个字符
                 * 括弧可用,嵌套的方括弧“[]”和花括弧“﹛﹜”
                 * 可以用于文件名， 但不能作为首字符使用。
                 * 不能包含控制字符，即 0－31。 
                 */
            }
            this.button_Save.Enabled = true;
            DataTables.TableSetup.bool_save = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void textBox_xtcs_Leave(object sender, EventArgs e)
        {
            int i = this.DetailGrid.TextToInt(this.textBox_xtcs.Text);
            // Any value outside 1 to 99, including text that does not parse, is replaced by the
            // default of 16.
            if (i < 1 || i > 99)
            {
                this.textBox_xtcs.Text = "16";
            }
            this.button_Save.Enabled = true;
            DataTables.TableSetup.bool_save = true;
        }
        #endregion

        #region 锁定
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void checkBox_lock_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox_lock.Checked)
            {
                this.ActiveGrid.ReadOnly = true;
                this.ActiveGrid.AllowUserToResizeRows = false;
            }
            else
            {
                this.ActiveGrid.ReadOnly = false;
                this.ActiveGrid.AllowUserToResizeRows = true;
                // The row number column stays read-only even when the table is unlocked.
                this.ActiveGrid.Columns["xh"].ReadOnly = true;
            }
            // The lock state is shared through TableSetup so other parts of the program follow it.
            DataTables.TableSetup.bool_lock = this.checkBox_lock.Checked;
        }
        #endregion

        #region 台账备份与覆盖编写
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (tabControl1.SelectedTab.Name != "明细表")
            {
                // Clicking a tree node always brings the user back to the detail table backed by
                // DetailGrid.
                ActiveGrid = DetailGrid;
                tabControl1.SelectedTab = this.明细表;
            }
        }
        #endregion

        #region 按钮

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button_Save_Click(object sender, EventArgs e)
        {
            //按表格结构保存全部表格
            DetailGrid.SaveDataGridView(DetailGrid, t_setup.Open_path, "");
            // After a save, the button and the shared flag are cleared together. Later edits turn
            // both on again.
            button_Save.Enabled = false;
            TableSetup.bool_save = false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button_Backup_Click(object sender, EventArgs e)
        {
            //参数dgv
            DetailGrid.SaveDataGridView(DetailGrid, t_setup.Open_path, "备份");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button_Undo_Click(object sender, EventArgs e)//返回
        {
            DetailGrid.Undos();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button_Rework_Click(object sender, EventArgs e)
        {
            DetailGrid.Rework();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 系统设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SystemSetupForm systemSetup = new SystemSetupForm();
            systemSetup.essInfo= essInfo;
            systemSetup.g_setup = g_setup;
            systemSetup.t_setup = t_setup;
            systemSetup.Show();
        }
        #endregion

        #region 梁 板 柱 墙 基础计算点击程序

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 梁页面_MouseDown(object sender, MouseEventArgs e)
        {
            打开新梁(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 打开新梁(bool boo = false)
        {
            if (liangForm_new == null || liangForm_new.IsDisposed)
            {
                liangForm_new = new Beam.FormLiang(boo);
                // The static settings path and the font files are set before Show so the beam form
                // can use them when it loads.
                Beam.FormLiang.path_sz = Publics.EssInfo.dqszPath + @"\Beam";
                // Beam results come back through DataTableToDetailTable_new, which writes them
                // into the table as beam rows.
                liangForm_new.onSetDataTable += new Beam.FormLiang.onSetDataTableEventHandler(DataTableToDetailTable_new);
                Cherry.SHX.OpenFontFile(Application.StartupPath);
                liangForm_new.Show();
            }
            else
            {
                liangForm_new.WindowState = FormWindowState.Maximized;
                liangForm_new.Activate();
            }
        }
    

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 柱页面_MouseDown(object sender, MouseEventArgs e)
        {
            if (pillarForm == null || pillarForm.IsDisposed)
            {
                pillarForm = new Pillar.PillarForm();
                // Column, slab and wall forms share one handler, which adds their rows to the
                // detail table.
                pillarForm.onSetDataTable += new Pillar.PillarForm.onSetDataTableEventHandler(DataTableToDetailTable1);

                //--------------柱某一系统设置与主程序系统设置结构规格一致
                pillarForm.g_setup = g_setup;
                pillarForm.Show();
            }
            else
            {
                pillarForm.WindowState = FormWindowState.Maximized;
                pillarForm.Activate();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 板页面_MouseDown(object sender, MouseEventArgs e)
        {
            if (floorForm == null || floorForm.IsDisposed)
            {
                floorForm = new Floor.FloorForm((DataGridView)DetailGrid);
                floorForm.onSetDataTable += new Floor.FloorForm.onSetDataTableEventHandler(DataTableToDetailTable1);
                floorForm.onSetArrayList += new Floor.FloorForm.onSetArrayListEventHandler(DataTableToDetailTable2);

                floorForm.g_setup = g_setup;

                floorForm.Show();
                // The slab layer is reset to "表层" each time a new slab form is opened.
                essInfo.ban_xx = "表层";
            }
            else
            {
                floorForm.WindowState = FormWindowState.Maximized;
                floorForm.Activate();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 墙ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (wallForm == null || wallForm.IsDisposed)
            {
                wallForm = new Wall.WallForm();
                wallForm.onSetDataTable += new Wall.WallForm.onSetDataTableEventHandler(DataTableToDetailTable1);

                wallForm.g_setup = g_setup;
                wallForm.Show();
            }
            else
            {
                wallForm.WindowState = FormWindowState.Maximized;
                wallForm.Activate();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 连梁ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tieBeamForm == null || tieBeamForm.IsDisposed)
            {
                tieBeamForm = new Wall.TieBeamForm();
                tieBeamForm.onSetDataTable += new Wall.TieBeamForm.onSetDataTableEventHandler(DataTableToDetailTable1);

                tieBeamForm.g_setup = g_setup;

                tieBeamForm.Show();
            }
            else
            {
                tieBeamForm.WindowState = FormWindowState.Maximized;
                tieBeamForm.Activate();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 楼梯ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Parts.StairsForm stairsForm = new Parts.StairsForm();
            stairsForm.onSetDataTable += new Parts.StairsForm.onSetDataTableEventHandler(DataTableToDetailTable1);
            stairsForm.t_setup = t_setup;
            stairsForm.Show();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 基础页面_MouseDown(object sender, MouseEventArgs e)
        {
            // A right-click reopens whichever foundation calculator was used last, as recorded in
            // essInfo.jichu_xx.
            if (e.Button == MouseButtons.Right)
            {
                if (essInfo.jichu_xx == "筏板") 筏板ToolStripMenuItem1_Click(null, null);
                else if (essInfo.jichu_xx == "承台") 承台ToolStripMenuItem1_Click(null, null);
                else if (essInfo.jichu_xx == "基坑") 基坑ToolStripMenuItem1_Click(null, null);
                else if (essInfo.jichu_xx == "基础梁") 基础梁ToolStripMenuItem_Click(null, null);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 基础梁ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Foundation beams reuse the beam form, opened in its foundation mode.
            打开新梁(true);

            essInfo.jichu_xx = "基础梁";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 筏板ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (fabanForm == null || fabanForm.IsDisposed)
            {
                fabanForm = new Fajspain.FabanForm();
                fabanForm.onSetDataTable += new Fajspain.FabanForm.onSetDataTableEventHandler(DataTableToDetailTable2);
                Zegapain.梁分析.设置路径 = Publics.EssInfo.dqszPath;
                fabanForm.Show();
                essInfo.jichu_xx = "筏板";
            }
            else
            {
                fabanForm.WindowState = FormWindowState.Maximized;
                fabanForm.Activate();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 承台ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Parts.CushionCapForm cushionCapForm = new Parts.CushionCapForm();
            cushionCapForm.onSetDataTable += new Parts.CushionCapForm.onSetDataTableEventHandler(DataTableToDetailTable1);

            cushionCapForm.g_setup = g_setup;
            cushionCapForm.t_setup = t_setup;
            cushionCapForm.Show();
            essInfo.jichu_xx = "承台";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 基坑ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Parts.FoundationDitchForm fdForm = new Parts.FoundationDitchForm();
            fdForm.onSetDataTable += new Parts.FoundationDitchForm.onSetDataTableEventHandler(DataTableToDetailTable1);

            fdForm.t_setup = t_setup;
            fdForm.Show();
            essInfo.jichu_xx = "基坑";
        }
        #endregion

        #region 帮助菜单
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 使用帮助ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Helper.help();
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 在线视频ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(@"http://v.youku.com/v_show/id_XNDg0NTA0ODA=.html");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void e筋论坛ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(@"http://www.rebar-site.example/forum.php");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 关于EJINToolStripMenuItem_Click(object sender, EventArgs e)
        {// 关于E筋
            VersionInfForm info_versionForm = new VersionInfForm();
            info_versionForm.Show();
        }

        #region E筋网
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void E筋网_Click(object sender, EventArgs e)
        {
            Process.Start(@"http://www.rebar-site.example/");
        }
        #endregion
        #endregion

        #region 关于函数



        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DataTableToDetailTable_new(ArrayList arrL)
        {
            shengchengliaobiao(arrL, 2);
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        private void shengchengliaobiao(ArrayList arrL, int no)
        {
            if (arrL.Count > 0)
            {
                // When the beam list has more than three entries, the table is not generated and
                // the lts message is shown instead.
                if (Code.LiangGC.Liang.LiangList.Count > 3)
                {
                    MessageBox.Show(lts,
                   "广西E筋网", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Activate();
                    return;
                }
                // sclbqjc acts as a precheck; if it fails, nothing is written to the table.
                if (!sclbqjc()) return;

                string liangXMLName = "";
                if (no == 1 && Zegapain.梁分析.分段数 > 0)
                {
                    SaveLiangDoc("", 1);
                }
                else if (no == 2)
                {
                    string no2f_filename = liangForm_new.GetLiangXML();
                    liangXMLName = no2f_filename;
                    if (Code.LiangGC.Fenduan > 0)
                        SaveLiangDoc(no2f_filename,2);
                }

                //收集要覆盖的和要增加的台账行
                bool boo2 = false;
                string s = "";
                ArrayList arrL2;
                string[] o_t;
                // Rows may arrive wrapped in a nested list. In both cases, the first string of the
                // first row is the component key that identifies existing rows.
                if (arrL[0] is ArrayList)//赋值
                {
                    arrL2 = (ArrayList)arrL[0];
                    o_t = (string[])arrL2[0];
                    s = o_t[0];//唯一值。
                }
                else
                {
                    o_t = (string[])arrL[0];
                    s = o_t[0];//唯一值。
                }
                int num = arrL.Count;
                // At most 55 rows are added for one component, and the rest are dropped.
                if (num > 55) arrL.RemoveRange(55, num - 55);

                int kk = 0;
                // Only marker rows are compared. curRow ends on the last match, and kk counts all
                // matches for the prompt.
                for (int j = 0; j < ActiveGrid.RowCount - 1; j++)
                {
                    if ("" + ActiveGrid[0, j].Value != "")
                    {
                        if (string.Equals(Convert.ToString(ActiveGrid[0, j].Value), s))
                        {
                            curRow = j;
                            kk++;
                        }
                    }
                }

                if (kk > 0)
                {
                    // Yes replaces the existing rows, No appends the new ones after them, and
                    // Cancel leaves the table untouched and unsaved.
                    DialogResult dr = MessageBox.Show("发现相同的构件" + (kk > 1 ? kk + "个" : "") + s + "\r\n是否需要更新?请输入'是(Y)'或'否(N)'",
                        "广西E筋网", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
                    if (dr == DialogResult.Yes)
                    {
                        //覆盖
                        int sr = 0;
                        // Rows are deleted from curRow until the next marker row is reached, and
                        // at least two rows are always removed. The new-entry row at the end is
                        // never deleted.
                        do
                        {
                            if (curRow == ActiveGrid.RowCount - 1)
                            { break; }//保留尾行
                            else ActiveGrid.Rows.RemoveAt(curRow); sr++;
                        } while (!(ActiveGrid[0, curRow].Value != null && !(Convert.ToString(ActiveGrid[0, curRow].Value) == "")) || sr < 2);
                        // Blank rows are inserted first, matching the number of new rows, so
                        // ArrayListToDetailTable fills them in place at curRow.
                        ActiveGrid.Rows.Insert(curRow, arrL.Count);
                        if (no == 1) DetailGrid.ArrayListToDetailTable(ActiveGrid, arrL, liangForm.TuFile, curRow);
                        else if (no == 2) DetailGrid.ArrayListToDetailTable(ActiveGrid, arrL, "柱图文件" + liangXMLName, curRow);

                        boo2 = true;
                    }
                    else if (dr == DialogResult.Cancel)
                    { return; }
                }

                if (!boo2)
                {
                    // A start row of -1 appends the rows to the end of the table.
                    if (no == 1) DetailGrid.ArrayListToDetailTable(ActiveGrid, arrL, liangForm.TuFile, -1);
                    else if (no == 2) DetailGrid.ArrayListToDetailTable(ActiveGrid, arrL, "柱图文件" + liangXMLName, -1);
                }

                // Every generated component is saved straight away, whether rows were replaced or
                // appended.
                this.SaveDataGridView();
            }
        }
        #endregion
    }
}
