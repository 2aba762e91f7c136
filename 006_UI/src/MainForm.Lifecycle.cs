/*
 * Handles the main window's startup, shutdown and timed work. On startup it reads update
 * information from a service into EssInfo, removes temporary images and builds a 窗口 menu from the
 * DLLs in the 功能窗口 folder. On closing it saves settings, the essential.xml record and aged backups
 * are pruned. timer1_Tick autosaves the detail grid with the "ay" flag, adds to the usage time
 * and, once the stored recordDate has passed, runs the update check and moves the date a day
 * ahead, while timer2_Tick saves pending edits. CellMouseDown records ActiveGrid, curRow and
 * curCol, which the key, double-click, CAD and index-tree handlers then read.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Diagnostics;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using Publics;
using System.Linq;
using DataTables;
using Basict;
using Ediagram;
using FoldedBeam;
using System.Runtime.CompilerServices;
namespace UI
{
    public partial class MainForm : Form
    {
        #region 检查更新
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetVersionInfo()
        {
           // Only the first row of the returned table is read. Any exception, such as an empty
           // table or a missing column, keeps the EssInfo fields assigned so far and falls through
           // to finally.
           try
            {
                if (Methods.IsConnected())
                {
                    DataRow dr = EssInfo.ser.hqgxxx().Rows[0];
                    // updateInfo holds lines separated by '&'. They are rejoined with newlines for
                    // display in upInfo.
                    string[] upinfo = dr["updateInfo"].ToString().Split('&');
                    EssInfo.upInfo = "版本号: " + dr["updateVersion"] + "\n 更新日期: " + dr["Update_Data"] +
                                     "\n 文件大小: " + dr["fileLength"] + "\n 更新信息: " + String.Join("\n", upinfo);
                    EssInfo.upVer= dr["upVer"] + "";
                    EssInfo.minVer= dr["minVer"] + "";
                    EssInfo.dm = dr["dm"] + "";
                    // RemoveEmptyEntries drops blank items, so "a,,b," gives two entries.
                    string[] sh = dr["sh"].ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    EssInfo.sh32 = sh;
                    EssInfo.requir = dr["requir"] + "";
                    if (EssInfo.requir != "")
                    {
                        // requir is read as "key|value", and only the first two parts count.
                        // "exeVer|abc" sets exeVer to "abc". A value with no '|' or with an
                        // unknown key changes nothing.
                        string[] set = EssInfo.requir.Split('|');
                        if (set.Length > 1)
                        {
                            if (set[0] == "exeVer") EssInfo.exeVer = set[1];
                            else if (set[0] == "equal") EssInfo.equal = set[1];
                            else if (set[0] == "non") EssInfo.non = set[1];
                        }
                    }
                    if (EssInfo.dm != "")
                    {
                        // Splitting with RemoveEmptyEntries and rejoining collapses repeated and
                        // trailing separators, so "a&&b&" becomes "a&b".
                        string[] dm1 = EssInfo.dm.Split(new string[] { "&" }, StringSplitOptions.RemoveEmptyEntries);
                        EssInfo.dm = string.Join("&", dm1);
                    }
                }
            }
            catch
            {
                ;
            }
            finally
            {
                // Runs whether or not the service call succeeded, so rea is set even when offline
                // or after an exception.
                essInfo.rea = "E筋网" + EssInfo.num;
            }
        }
        #endregion

        #region 清理文件
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CleanFile()
        {
            try
            {
                // 清理修改量简图
                int sepIndex = t_setup.Open_path.LastIndexOf("\\");
                // Keeps the folder part of Open_path with its trailing backslash, so "a\b.xml"
                // gives "a\". With no backslash, LastIndexOf returns -1 and the substring is
                // empty, so gjbPath itself is scanned.
                string filepath = t_setup.Open_path.Substring(0, sepIndex + 1);
                string oldpath = gjbPath + filepath;
                if (Directory.Exists(oldpath))
                {
                    string[] files = Directory.GetFiles(oldpath);
                    foreach (string pic in files)
                    {
                        // A _bak.png is kept only while a .java file with the same base name sits
                        // beside it. Every .jpg in the folder is deleted.
                        if (pic.EndsWith("_bak.png"))
                        {
                            string java = pic.Replace("_bak.png", ".java");
                            if (!File.Exists(java))
                            {
                                File.Delete(pic);
                            }
                        }
                        else if (pic.EndsWith(".jpg")) File.Delete(pic);
                    }
                }
                File.Delete(Application.StartupPath + @"\new.xml");
            }
            catch
            {
                // Any exception ends the cleanup silently. One raised inside the loop also leaves
                // new.xml in place.
                ;
            }
        }
        #endregion
        #region 窗口菜单
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddExtendedFunctionMenu() //扩展功能菜单
        {
            // The menu is built only when the folder exists and holds at least one DLL.
            string extensionDir = Application.StartupPath + "\\功能窗口";
            if (!Directory.Exists(extensionDir)) return;
            string[] fileNames = Directory.GetFiles(Application.StartupPath + "\\功能窗口", "*.dll");
            if (fileNames.Length <= 0) return;
            List<string> menuNames = new List<string>();
            foreach (string name in fileNames)
            {
                // Takes the text after the last backslash and drops the last four characters, so
                // "...\功能窗口\Tool.dll" yields "Tool".
                menuNames.Add(name.Substring(name.LastIndexOf("\\") + 1, name.Length - name.LastIndexOf("\\") - 5));
            }
            if (menuNames.Count > 0)
            {
                ToolStripMenuItem windowNewMenu = new ToolStripMenuItem(@"窗口(&W)");
                menuStrip1.Items.Add(windowNewMenu);
                // The 窗口声明 entry and every DLL entry share windowNewMenu_Click, which tells them
                // apart by the item's text.
                ToolStripMenuItem menu = new ToolStripMenuItem(@"窗口声明", null, new EventHandler(windowNewMenu_Click));
                windowNewMenu.DropDownItems.Add(menu);
                for (int i = 0; i < menuNames.Count; i++)
                {
                    ToolStripMenuItem item = new ToolStripMenuItem(menuNames[i], null, new EventHandler(windowNewMenu_Click));
                    windowNewMenu.DropDownItems.Add(item);
                }
            }
            // Because of the early returns above, this is reached only when DLL entries were
            // found. Above 15 it calls bdjl with the saved number and resets the saved num to
            // zero.
            if (syts > 15)
            {
                DetailGrid.bdjl(UI.Properties.Settings.Default.number);
                UI.Properties.Settings.Default.num = 0;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void windowNewMenu_Click(object sender, EventArgs e)
        {
            // ToolStripMenuItem.ToString returns its Text, so the caption selects the action. Any
            // other caption is turned back into the DLL path and passed to Process.Start.
            if (sender.ToString() == @"窗口声明")
            {
                ManifestoForm manifLangForm = new ManifestoForm();
                manifLangForm.ShowDialog();
            }
            else Process.Start(Application.StartupPath + "\\功能窗口\\" + sender.ToString() + @".dll");
        }
        #endregion

        #region 窗口退出
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Pending changes show as an enabled save button or a set TableSetup.bool_save. Cancel
            // stops the close and skips everything below. No skips only the grid save; layout and
            // settings are still written.
            if (button_Save.Enabled || TableSetup.bool_save)
            {
                DialogResult result = MessageBox.Show("有更改未保存，是否保存?",
                    "退出未保存", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);
                if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                else if (result == DialogResult.Yes)
                {
                    DetailGrid.SaveDataGridView(DetailGrid, t_setup.Open_path, "");
                }
            }
            // Toolbar side and splitter distance go into g_setup so the layout is restored from
            // GlobalSetup.xml.
            if (toolStrip1.Parent.Dock == DockStyle.Left) g_setup.toolStrip_location = 1;
            else g_setup.toolStrip_location = 0;
            g_setup.fgkkd = splitContainer1.SplitterDistance;
            g_setup.XmlSerialize(setPath + @"\GlobalSetup.xml", g_setup);
            int firstUse = 0;
            // An empty ful marks the first close. firstUse becomes 1 for FileTree.ToDatatable, and
            // ful is filled so later closes pass 0.
            if (essInfo.ful == "")
            {
                firstUse = 1;
                essInfo.ful = "E筋网" + EssInfo.num;
            }
            // A zero or negative maxTime leaves the stored time as it was.
            if (EssInfo.maxTime > 0) essInfo.time = EssInfo.maxTime;
            essInfo.l = UI.Properties.Settings.Default.num;
            essInfo.XmlSerialize(Application.StartupPath + @"\essential.xml", essInfo);
            UI.Properties.Settings.Default.Save();
            FileTree.ToDatatable(firstUse);
            // DeleteBackup runs last, after every settings file has been written.
            DeleteBackup();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteBackup()
        {
            // Nothing is pruned when the retention setting is null or 永久备份, or when no file is
            // open. Backups sit under 备份 in a folder named by Open_path up to its first backslash;
            // with no backslash the whole path is used.
            if (g_setup.gjbbfbl != null && g_setup.gjbbfbl != "永久备份" && (t_setup.Open_path ?? "") != "")
            {
                int sepIndex = t_setup.Open_path.IndexOf(@"\");
                string filepath = sepIndex < 0 ? t_setup.Open_path : t_setup.Open_path.Substring(0, sepIndex);
                string backpath = Application.StartupPath + @"\备份\" + filepath;
                if (!Directory.Exists(backpath)) return;
                int day = Helper.TextToInt(g_setup.gjbbfbl);
                // Lazily captures the text after 日期 up to the next underscore or the end of the
                // path. It is prefixed with "20" and parsed as a date, so a two-digit year becomes
                // a four-digit one.
                string pattern = @"日期(.*?)(_|$)";
                string[] fileList = Directory.GetDirectories(backpath);
                for (int i = 0; i < fileList.Length; i++)
                {
                    // Only files one level down, inside each subfolder of the backup folder, are
                    // examined.
                    string[] files = Directory.GetFiles(fileList[i]);
                    foreach (string file in files)
                    {
                        if (file != "" && Regex.IsMatch(file, pattern))
                        {
                            Match tempvale = Regex.Match(file, pattern);
                            DateTime wdrq = DateTime.Parse("20" + tempvale.Groups[1].Value);
                            // OADate values count days. A file is deleted once its date plus the
                            // retention days falls before now, so with 7 days a backup dated 8
                            // days ago is removed.
                            if (wdrq.ToOADate() + day < DateTime.Now.ToOADate())
                            {
                                File.Delete(file);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region 工具
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void timer1_Tick(object sender, EventArgs e)
        {
            DetailGrid.SaveDataGridView(DetailGrid, t_setup.Open_path, "ay");
            // Time advances by 0.5 from the larger of the record and the saved setting, and both
            // then hold the result. With record 10 and setting 12, both become 12.5.
            EssInfo.maxTime = Math.Max(essInfo.time, UI.Properties.Settings.Default.maxTime);
            EssInfo.maxTime += 0.5f;
            essInfo.time = EssInfo.maxTime;
            UI.Properties.Settings.Default.maxTime = EssInfo.maxTime;
            essInfo.XmlSerialize(Application.StartupPath + @"\essential.xml", essInfo);
            // recordDate is an OADate one day ahead of the last check. The connection test, fwjl
            // call and update check therefore run on the first tick after it passes, and the
            // record is saved again to keep the new date.
            if(DateTime.Now.ToOADate()>essInfo.recordDate)
            {
                essInfo.recordDate = DateTime.Now.ToOADate() + 1;
                essInfo.XmlSerialize(Application.StartupPath + @"\essential.xml", essInfo);
                if (Methods.IsConnected())
                {
                    Helper.fwjl(null);
                    // Any result other than "OK" from jianchagengxin for upVer opens a non-modal
                    // UpDateForm that is handed essInfo.
                    if (Helper.jianchagengxin(EssInfo.upVer) != "OK")
                    {
                        UpDateForm uf = new UpDateForm();
                        uf.essInfo = essInfo;
                        uf.Show();
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void timer2_Tick(object sender, EventArgs e)
        {
            // Saves only when changes are pending, then clears both markers so later ticks do
            // nothing until another edit.
            if (button_Save.Enabled || TableSetup.bool_save)
            {
                DetailGrid.SaveDataGridView(DetailGrid, t_setup.Open_path, "");
                button_Save.Enabled = false;
                TableSetup.bool_save = false;
            }
        }
        #endregion

        #region 键盘
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only the 汇总表 and 明细表 tabs get special keys; other tabs go straight to the base
            // handler.
            if (tabControl1.SelectedTab.Name == "汇总表" || tabControl1.SelectedTab.Name == "明细表")
            {
                if (keyData == Keys.Return)
                {
                    // On the "明细表" tab, Enter goes to the detail grid; on "汇总表" it goes to the
                    // summary grid. Returning true consumes the key so the grid does not also move
                    // to the next row.
                    if (tabControl1.SelectedTab.Name != "汇总表") DetailGrid.Keys_Enter();
                    else SummaryGrid.Keys_Enter();
                    return true;
                }
                else if (keyData == Keys.Delete)
                {
                    // Delete is not consumed. It marks the form as changed and still reaches the
                    // grid through the base call.
                    button_Save.Enabled = true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+S uses the summary save on 汇总表 and the detail save elsewhere. Ctrl+E toggles
            // the side panel between 表单管理 and 简图库.
            if (e.Control && e.KeyCode == Keys.S)
            {
                if (tabControl1.SelectedTab.Name == "汇总表")
                    SS_Save_Click(null, null);
                else button_Save_Click(null, null);
            }
            else if (e.Control && e.KeyCode == Keys.E)
            {
                if (tabControl2.SelectedTab.Name == "表单管理") tabControl2.SelectedTab = 简图库;
                else tabControl2.SelectedTab = 表单管理;
            }
        }
        //播放按键声音
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MainForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Sounds play only when Kqyybb is set. Each typed character maps to a .wav of the same
            // name, with Enter mapped to qr. Characters without a file stay silent.
            if (!t_setup.Kqyybb) return;
            string key = e.KeyChar.ToString();
            if (key == "\r") key = "qr";
            string voicePath = Application.StartupPath + @"\配图\键盘声音\" + key + ".wav";
            if (File.Exists(voicePath))
            {
                player.SoundLocation = voicePath;
                player.LoadAsync();
                player.Play();
            }
        }
        #endregion

        //简图双击
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Editing is refused while locked. When TitleLengthFlag is below 60, the active grid
            // is made read-only instead of opening any editor.
            if (checkBox_lock.Checked)
            {
                MessageBox.Show("表单已被锁定，如要编辑请关闭锁定模式！", "提示",
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (TitleLengthFlag < 60)
            {
                ActiveGrid.ReadOnly = true;
                return;
            }
            // Header cells (index -1) and a negative curRow are ignored. The row comes from the
            // last CellMouseDown, not from e.RowIndex.
            if (curRow < 0 || e.ColumnIndex < 0) return;
            if (e.ColumnIndex == 0)
            {
                string str = ActiveGrid[0, curRow].Value + "";
                // Column 0 holds text whose type tag starts at the second character. Values
                // shorter than 10 characters are skipped, which also keeps the Substring calls
                // below in range.
                if (str.Length < 10) return;
                if (str.Substring(1, 6) == "DjbSet")
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(str);
                    // Only the first 柱大样Set element is used; without one nothing opens.
                    XmlNodeList nodeList = doc.GetElementsByTagName("柱大样Set");
                    if (nodeList != null && nodeList.Count > 0)
                    {
                        Zujspain.ZhuForm zhu = new Zujspain.ZhuForm();
                        zhu.柱大样 = new Zujspain.柱大样(nodeList[0]);
                        zhu.TopMost = true;
                        zhu.模式2 = 1;
                        // The form's third control is cast to a button and reused. Its caption
                        // changes and its click goes to 柱大样绘制到CAD_Click, which finds the form
                        // again through the button's parent.
                        Button btn = (Button)zhu.Controls[2];
                        btn.Text = "绘制到CAD";
                        btn.Click += new EventHandler(柱大样绘制到CAD_Click);
                        zhu.Show();
                        // Aligns the form to the top-right corner of the primary monitor.
                        zhu.Location = new Point(SystemInformation.PrimaryMonitorSize.Width - zhu.Width, 0);
                    }
                }
                else if (str.Substring(1, 4) == "LIAZ")
                {
                    // LIAZ is tested before LIA because every LIAZ value also matches LIA. The
                    // menu handler opens liangForm when none is alive; otherwise the existing one
                    // is maximized.
                    if (liangForm == null || liangForm.IsDisposed)
                    {
                        梁ToolStripMenuItem_Click_1(null, null);
                    }
                    else liangForm.WindowState = FormWindowState.Maximized;
                    // The text goes through DepthClone before it is assigned to TuFile. The null
                    // check covers the handler not creating the form.
                    object so = Zegapain.梁分析.DepthClone(str);
                    if (liangForm != null) liangForm.TuFile = so;
                }
                else if (str.Substring(1, 3) == "LIA")
                {
                    string str1 = str.Substring(5);
                    if (liangForm_new == null || liangForm_new.IsDisposed)
                    {
                        梁新ToolStripMenuItem_Click(null, null);
                    }
                    else liangForm_new.WindowState = FormWindowState.Maximized;
                    // Passes the text after the first five characters to OpenLiangXML.
                    if (liangForm_new != null) liangForm_new.OpenLiangXML(str.Substring(5));
                }
            }
            else if (ActiveGrid.Columns[e.ColumnIndex].Name == "bianhao" && ActiveGrid[1, curRow].Value + "" != "")
            {
                // The diagram is read from column 1 and opened with the column-0 label. One
                // FormDiagram is reused while alive, being reloaded, restored and activated.
                List_diagram diagram;
                if (formDiagram == null || formDiagram.IsDisposed)
                {
                    diagram = List_diagram.ExRead(ActiveGrid[1, curRow].Value + "");
                    formDiagram = new FormDiagram(ActiveGrid, diagram, true, ActiveGrid[0, curRow].Value + "");
                    formDiagram.tabControl2 = tabControl2;
                    formDiagram.Show();
                }
                else
                {
                    diagram = List_diagram.ExRead(ActiveGrid[1, curRow].Value + "");
                    formDiagram.RebackDiagram(diagram, true, ActiveGrid[0, curRow].Value + "");
                    formDiagram.WindowState = FormWindowState.Normal;
                    formDiagram.Activate();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 柱大样绘制到CAD_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            Zujspain.ZhuForm zhu = (Zujspain.ZhuForm)btn.Parent;
            // SetValue runs before 柱大样 is read so that values edited in the form are included.
            zhu.SetValue();
            Zujspain.柱大样 zds = zhu.柱大样;
            // Nothing happens unless the CAD connection succeeds. The form closes before the
            // insertion point is picked, and the block goes 300 units right of the detail's
            // maximum X, at its maximum Y, offset by that point.
            if (CADopen.连接CAD())
            {
                zhu.Close();
                double[] point = (double[])CADopen.GetPoint("指定位置");
                string lisp = "(princ \"开始执行lisp\");";
                lisp += "(setq anjjl (entget (car(entsel \"\\n加筋信息属性和字典\" ))))";
                lisp += zds.Lisp(point[0], point[1]);
                float x = zds.MaxX() + 300 + (float)point[0];
                float y = zds.MaxY() + (float)point[1];
                // bzid carries DetailGrid's column 0 at curRow plus TableToCAD's text. The insert
                // is issued only when this string exceeds 10 characters.
                string bzid = @"(vlax-ldata-put ""JL"" ""构建ID"" """ + DetailGrid[0, curRow].Value;
                bzid += DetailGrid.TableToCAD(DetailGrid, curRow);

                if (bzid.Length > 10)
                {
                    lisp += $@"(command ""_.insert"" ""JL"" (list {x} {y} 0) """" """" """" """" ) " + bzid + "\")";
                    // Doubles every backslash in the assembled text, including the one in the
                    // entsel prompt, before it goes to CADopen.Command.
                    lisp = lisp.Replace("\\", "\\\\");
                    Basict.CADopen.Command(lisp);
                }
            }
        }
        #region 左边简图或计算生成表格里
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The double-click, Delete, CAD and index-tree code read the grid and cell recorded
            // here.
            ActiveGrid = (DataGridView)sender;
            curRow = e.RowIndex;
            curCol = e.ColumnIndex;
            // Shows RowCount - 1 as the count and a one-based position, so row index 4 shows as 5.
            toolStripStatusLabel1.Text = "编号: " + (ActiveGrid.RowCount - 1) + " 当前序号: " + (curRow + 1) + " ";
            // A pending TableSetup.bool_save re-enables the save button on the next click.
            if (TableSetup.bool_save && !button_Save.Enabled) button_Save.Enabled = true;
        }
        #endregion

        #region 表单切换
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab.Name == "汇总表")//常规计算表单
            {
                // Running timer1_Tick autosaves the detail grid and advances usage time before the
                // summary grid becomes active.
                timer1_Tick(null, null);
                ActiveGrid = SummaryGrid;
            }
            else if (tabControl1.SelectedTab.Name == "明细表")
            {
                ActiveGrid = DetailGrid;
            }else if (tabControl1.SelectedTab.Name== "封面")
            {
                // 封面 leaves ActiveGrid unchanged.
                ToCover();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tabControl2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilds the index tree from ActiveGrid, skipping its last row and rows with an
            // empty column 0. Numbers count only listed rows, while each node's Name keeps the
            // grid row index. When column 1 contains 圆, TextSplit's part is appended after a
            // full-width parenthesis.
            if (tabControl2.SelectedTab.Name == "构件索引")
            {
                treeView2.Nodes.Clear(); //先清空树
                TreeNode prp;
                int index = 0;
                string cz = "";
                for (int i = 0; i < ActiveGrid.RowCount - 1; i++)
                {
                    if ((ActiveGrid[0, i].Value + "" != ""))
                    {
                        index += 1;
                        prp = new TreeNode();
                        if ((ActiveGrid[1, i].Value + "" != "") && (ActiveGrid[1, i].Value + "").Contains("圆"))
                        {
                            cz = "（" + Helper.TextSplit(ActiveGrid[1, i].Value + "", "圆", 1);
                        }
                        else cz = "";
                        prp.Text = "序号：" + index + " 标签：" + ActiveGrid[0, i].Value + cz;
                        prp.Name = i.ToString();
                        treeView2.Nodes.Add(prp);
                    }
                }
                prp = null;
            }
        }
        #endregion
    }
}
