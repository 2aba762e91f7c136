/*
 * Runs the beam reinforcement editing window. At load it reads the shared settings into LiangGC,
 * builds an empty beam model with its side view, and connects the drawing control LiangDraw to the
 * helpers CommonClass, GetLiang, ViewClass and UndoClass. A beam can arrive by a chain of CAD
 * picking steps, by span strings typed into the command box, from an .xml file, or from a .jzbz
 * file whose beams are sorted and then stepped through with a 1-based index. LiangGC.ViewType
 * picks side (1), plan (2) or 3D (3) behaviour, and many handlers return early in the wrong view
 * or when LSettingFunc.IsNoPai() is true. Each setting toggle flips a field on the shared
 * LSetting, redraws its check image and writes default.xml.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Bamboo;
using Cherry;
using Seltetix;
using Code;
using System.IO;
using System.Text.RegularExpressions;
using ToCAD;
using System.Runtime.InteropServices;

namespace Beam
{
    public partial class FormLiang : Form
    {

        #region GetForegroundWindow
        /// <summary>
        /// Win32 call that returns the handle of the window now in the foreground.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();
        #endregion

        /// <summary>
        /// Defaults file under the startup folder. ReadSZfile reads it into LiangGC.setting, and
        /// saveXML and OpenLiang overwrite it with the current shared settings.
        /// </summary>
        public static string path_sz = Application.StartupPath + @"\resource\default.xml";
        /// <summary>
        /// 是否打开计算
        /// </summary>
        int open = 0;
        /// <summary>
        /// Rounding step used by FindPointFunc for lap-joint lengths. btn_buchang_100 toggles it
        /// between 100 and 50, and the value is not written to the settings file.
        /// </summary>
        int buchang = 100;
        /// <summary>
        /// Six 3D display filters. The handlers toggle these indices: 0 from btnshangbujin, 2 from
        /// btnxiabujin, 1 from btnyaojin, 3 from btngujin, 4 from btnshow and 5 from btnyuanwei.
        /// Tool_View3D resets all six to true.
        /// </summary>
        bool[] view3d= {true,true,true,true,true,true};
        /// <summary>
        /// Key of the one active 3D highlight, or "" when nothing is highlighted. Together with
        /// view3d it is passed to ViewClass.View3D.
        /// </summary>
        string view3dstr = "";
        /// <summary>
        /// Beams read from the last .jzbz file, in sorted order. It stays null until such a file is
        /// opened, and liangback and liangnext check for null first.
        /// </summary>
        OpenLiang lis_openliang = null;
        /// <summary>
        /// True when the form edits a foundation beam. It is set by the constructor and replaced by
        /// OpenLiang from the file settings.
        /// </summary>
        bool isjcl = false;
        /// <summary>
        /// Stays false until ComboBox_sz first gets a selection. That first selection happens in
        /// InitValue right after ReadSZfile, so it does not reread the file a second time.
        /// </summary>
        bool set = false; 
        /// <summary>
        /// Original images of the lower and upper waist-bar buttons, captured once so loadJCL can
        /// swap them and later swap them back.
        /// </summary>
        System.Drawing.Image bm = null;
        System.Drawing.Image bm1 = null;

        /// <summary>
        /// Builds the controls, then gives LiangDraw fresh LiangTool instances for both its current
        /// and its upper tool. It publishes LiangDraw as CommonClass.LiangView and hands the undo
        /// and redo buttons to UndoClass, which needs them to enable and disable them.
        /// </summary>
        public FormLiang(bool isJcl = false)
        {
            InitializeComponent();
            LiangDraw.UpTool = new LiangTool();
            LiangDraw.Tool = new LiangTool();
            isjcl = isJcl;
            CommonClass.LiangView = LiangDraw;
            UndoClass.GetButton(Button_undo, Button_redo);
        }
        /// <summary>
        /// Four stages run, each inside its own try block, so a failure is shown in a message box
        /// and the later stages still run. The order matters: settings are read, the beam model is
        /// created, the draw delegates are set, and then the side view is built from the new
        /// LiangView.
        /// </summary>
        private void FormLiang_Load(object sender, EventArgs e)
        {
            //读取设置
            try
            {
                // Settings must exist before InitValue, because InitValue reads LiangGC.setting.sz
                // and the toggle flags from it.
                ReadSZfile();
                InitValue(LiangGC.setting);
                loadJCL();
            }
            catch (Exception msa)
            {
                MessageBox.Show(@"ERROR;读取设置-" + msa.Message);
            }
            //创建工程对象
            try
            {
                // Clears any settings that an earlier file left behind, so ComboBox_sz cannot copy
                // stale file values into the shared settings.
                LiangGC.osetting = null;
                LiangGC.Liang = new Code.LiangData();
                LiangGC.LiangView = new LiangJiHe(LiangGC.Liang);
                // Each shared list is replaced with a new empty list only when it already holds
                // items. A null list stays null here, and ListGJCeShi is checked again below.
                if (LiangGC.ListGJ != null && LiangGC.ListGJ.Count > 0) LiangGC.ListGJ = new List<GangJin>();
                if (LiangGC.ListFGX != null && LiangGC.ListFGX.Count > 0) LiangGC.ListFGX = new List<Entity>();
                if (LiangGC.ListGujin != null && LiangGC.ListGujin.Count > 0) LiangGC.ListGujin = new List<GuJin>();
                if (LiangGC.List3D != null && LiangGC.List3D.Count > 0) LiangGC.List3D = new List<Entity>();
                if (LiangGC.ListGJFuShi != null && LiangGC.ListGJFuShi.Count > 0) LiangGC.ListGJFuShi = new List<Entity>();
                if (LiangGC.ListGJCeShi != null && LiangGC.ListGJCeShi.Count > 0) LiangGC.ListGJCeShi = new List<Entity>();
                // The form always starts in the side view (1).
                LiangGC.ViewType = 1;
            }
            catch (Exception msa)
            {
                MessageBox.Show(@"ERROR;创建工程对象-" + msa.Message);
            }
            try
            {
                //设置代理方法
                LiangDraw.StartDraw = CommonClass.StartDraw;
                // CommonClass starts and ends each drawing pass. FindPointFunc supplies the
                // special snap points used while a bar is dragged.
                LiangDraw.EndDraw = CommonClass.EndDraw;
                // FindPointFunc supplies the special snap points used while a bar is dragged.
                LiangDraw.FindPointFunc = FindPointFunc;
            }
            catch (Exception msa)
            {
                MessageBox.Show(@"ERROR;设置代理方法" + msa.Message);
            }

            try
            {
                // The side view list may still be null on a first run. It needs the beam geometry
                // entity before ViewClass.viewUntil can lay it out.
                if (LiangGC.ListGJCeShi == null) LiangGC.ListGJCeShi = new List<Entity>();
                LiangGC.ListGJCeShi.Add(LiangGC.LiangView);
                ViewClass.viewUntil(LiangGC.ListGJCeShi);
            }
            catch (Exception msa)
            {
                MessageBox.Show(@"ERROR;加载梁" + msa.Message);
            }
            // Syncs the type combo with the loaded setting.LType, or forces a foundation-beam
            // style when the form is in foundation-beam mode.
            loadCommboxLType();
            
        } 
        /// <summary>
        /// 基础梁切换
        /// </summary>
        void loadJCL()
        {
            // Copies the form's foundation-beam flag into the shared settings, which the picking
            // steps and loadCommboxLType read. The beam-type selector is hidden in this mode.
            LiangGC.setting.isJichuliang = isjcl;
            // Hides the beam-type label in foundation-beam mode.
            Label_type.Visible = !isjcl;
            // Hides the beam-type selector in foundation-beam mode.
            ComboBox_type.Visible = !isjcl;
            // The images are captured only on the first call, so later calls swap back to the true
            // originals and not to images that were already swapped.
            if (bm == null)
            {
                // Keeps the lower waist-bar button's original image.
                bm = button_shiqu_xbyw.Image;
                // Keeps the upper waist-bar button's original image.
                bm1 = button_shiqu_szyw.Image;
            }
            // In foundation-beam mode the two waist-bar pick buttons are relabelled as right and
            // left ends, and their images are exchanged.
            if (isjcl)
            {
                // Relabels the lower waist-bar button as the right end.
                button_shiqu_xbyw.Text = "右端腰";
                // Relabels the upper waist-bar button as the left end.
                button_shiqu_szyw.Text = "左端腰";
                // Gives the right-end button the upper button's original image.
                button_shiqu_xbyw.Image = bm1;
                // Gives the left-end button the lower button's original image.
                button_shiqu_szyw.Image = bm;
                // Relabels the bottom-bar toggle for foundation-beam mode.
                button_isDijintongchang.Text = "低筋通长";
            }
            else
            {
                // Restores the normal lower waist-bar label.
                button_shiqu_xbyw.Text = "下部腰";
                // Restores the normal upper waist-bar label.
                button_shiqu_szyw.Text = "上部腰";
                // Restores the lower waist-bar button's own image.
                button_shiqu_xbyw.Image = bm;
                // Restores the upper waist-bar button's own image.
                button_shiqu_szyw.Image = bm1;
                // Restores the normal bottom-bar toggle label.
                button_isDijintongchang.Text = "底筋通长";
            }
        }
        /// <summary>
        /// 按键事件监听
        /// </summary>
        private void LiangDraw_KeyDown(object sender, KeyEventArgs e)
        {
            // In the 3D view (3) the arrow keys orbit the camera by one step per key press. In
            // other views an arrow key returns at once without a repaint, and any other key still
            // falls through to the repaint.
            switch (e.KeyCode)
            {
                // Orbits the camera left in the 3D view.
                case Keys.Left:
                    if (LiangGC.ViewType != 3) return;
                    LiangDraw.Camera.MouseRotate(1, 0);
                    break;
                // Orbits the camera right in the 3D view.
                case Keys.Right:
                    if (LiangGC.ViewType != 3) return;
                    LiangDraw.Camera.MouseRotate(-1, 0);
                    break;
                // Orbits the camera up in the 3D view.
                case Keys.Up:
                    if (LiangGC.ViewType != 3) return;
                    LiangDraw.Camera.MouseRotate(0, 1);
                    break;
                // Orbits the camera down in the 3D view.
                case Keys.Down:
                    if (LiangGC.ViewType != 3) return;
                    LiangDraw.Camera.MouseRotate(0, -1);
                    break;
            }
            // Repaints after a rotation, or after any key that is not an arrow.
            LiangDraw.DPaint();
        }
        /// <summary>
        /// 按键事件监听  切换图元
        /// </summary>
        private void LiangDraw_KeyUp(object sender, KeyEventArgs e)
        {
            // Left and Right step through the beams of an opened .jzbz file, but only outside 3D,
            // where the same keys rotate the camera on KeyDown. Escape releases the shift latch
            // set by FormLiang_KeyUp.
            switch (e.KeyCode)
            {
                // Steps back to the previous beam outside 3D.
                case Keys.Left:
                    if (LiangGC.ViewType == 3) return;
                    liangback();
                    break;
                case Keys.Up:
                    break;
                // Steps on to the next beam outside 3D.
                case Keys.Right:
                    if (LiangGC.ViewType == 3) return;
                    liangnext();
                    break;
                case Keys.Down:
                    break;
                // Escape releases the shift latch.
                case Keys.Escape:
                    LiangGC.IsShift = false; break;
            }
        }
        /// <summary>
        /// 右击菜单
        /// </summary>
        private void LiangDraw_MouseClick(object sender, MouseEventArgs e)
        {
            // Opens the end-edit menu for a single selected bar drawn as GangJinC or GangJinF. The
            // bar's EditDjOrZaoXin decides from the click point which kind of edit applies. It
            // returns 0 for none, a value above 30 for an end change, and other codes for haunch
            // edits.
            if (e.Button == MouseButtons.Right)
            {
                // In the no-arrangement mode the bars cannot be edited, so the menu never opens.
                if (LSettingFunc.IsNoPai())
                {
                    return;
                }
                // Proceeds only when exactly one GangJinC or GangJinF bar is selected with the
                // LiangTool active and ShowType off.
                if (!LiangDraw.ShowType && LiangDraw.Tool is LiangTool && LiangDraw.Selections.Count == 1 && (LiangDraw.Selections[0] is GangJinC || LiangDraw.Selections[0] is GangJinF))
                {
                    // The click point that EditDjOrZaoXin tests against the bar.
                    Point2D p = (Point2D)LiangDraw.MousePoint;
                    // Edit kind returned by EditDjOrZaoXin: 0 for none, above 30 for an end
                    // change, otherwise a haunch edit.
                    int ret = 0;
                    // A GangJinC bar tests the point through its gjData, and a GangJinF bar tests
                    // it directly.
                    if (LiangDraw.Selections[0] is GangJinC)
                    {
                        GangJin gj = new GangJin();
                        gj = (LiangDraw.Selections[0] as GangJinC).gjData;
                        ret = gj.EditDjOrZaoXin(p);
                    }
                    else ret = (LiangDraw.Selections[0] as GangJinF).EditDjOrZaoXin(p);

                    // A code of 0 means the click hit no editable part of the bar, so no menu
                    // opens.
                    if (ret == 0) return;

                    // EndMenu_ItemClicked reads the bar back from Tag and the edit kind back from
                    // EType.
                    EndMenu.Tag = LiangDraw.Selections[0];
                    // Number of menu items to build, set below from the edit kind.
                    int c = 0;
                    // Empties the menu before it is refilled for this bar.
                    EndMenu.Items.Clear();
                    // Stores the edit kind for EndMenu_ItemClicked.
                    EndMenu.EType = ret;
                    // End-type edits get 8 menu items. Haunch edits get 13, and the handler turns
                    // items 11 to 13 into joint inserts.
                    if (ret > 30) c = 8;
                    else
                    {
                        // Finds the span under the click, measured from its left column's start to
                        // its right column's end. Neighbouring spans share a column, so a click
                        // inside a shared column matches both, and the later span wins.
                        foreach (KuaData kua in LiangGC.Liang.LiangList)
                        {
                            // Without columns, the span's own X and X + Lenght are used as its
                            // range.
                            double s = kua.X, c1 = kua.X + kua.Lenght;
                            // A left column moves the start of the range back to that column's X.
                            if (kua.lZhu != null) s = kua.lZhu.X;
                            // A right column moves the end of the range out to that column's far
                            // edge.
                            if (kua.rZhu != null) c1 = kua.rZhu.X + kua.rZhu.Lenght;
                            // A span whose range holds the click becomes the menu's span; a later
                            // match overwrites an earlier one.
                            if (p.X > s && p.X <= c1) EndMenu.LiangData = kua;
                        }
                        // If no span holds the click, the last span is used. A click left of the
                        // first column falls back to the first span instead.
                        if (EndMenu.LiangData == null)
                        {
                            // Falls back to the last span.
                            EndMenu.LiangData = LiangGC.Liang.LiangList.Last();
                            // A click left of the first column uses the first span.
                            if (p.X < LiangGC.Liang.lzList.First().X) EndMenu.LiangData = LiangGC.Liang.LiangList.First();
                        }
                        // Haunch edits get 13 menu items.
                        c = 13;
                    }
                    // Fills the menu with c placeholder items. Only an item's position matters to
                    // EndMenu_ItemClicked.
                    for (int i = 0; i < c; i++)
                    {
                        // Adds one menu item; its text is not read by EndMenu_ItemClicked.
                        EndMenu.Items.Add(new System.Windows.Forms.ToolStripMenuItem(@"李明测试软件"));
                    }
                    // Shows the menu at the mouse position on the drawing.
                    EndMenu.Show(LiangDraw, e.Location);
                    // Clears the current selection before the edited bar is added back and marked
                    // selected.
                    LiangDraw.Selections = null;
                    // Adds the edited bar back as the only selected entity.
                    LiangDraw.Selections.Add(EndMenu.Tag as Entity);
                    (EndMenu.Tag as Entity).isSelected = true;
                }
            }
        }
        /// <summary>
        /// 查梁
        /// </summary>
        private void LiangDraw_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A left double-click in the side view (1) inside the vertical band of the first
            // GujinC box finds the column under the pointer. Each beam next to that column then
            // moves its GujinC entity. The entity at index Num-1 is used, so a column between
            // beams 2 and 3 moves gj1[1] with false and gj1[2] with true.
            if (e.Button == MouseButtons.Left)
            {
                // Works only in the side view (1), with the LiangTool active and ShowType off.
                if (!LiangDraw.ShowType && LiangDraw.Tool is LiangTool && LiangGC.ViewType == 1)
                {
                    // The double-click point in drawing coordinates.
                    Point3D p = LiangDraw.MousePoint;
                    // With no GujinC entities there is no band to test against, so the
                    // double-click does nothing.
                    var gj = LiangGC.ListGJCeShi.OfType<GujinC>().ToList();
                    if (gj.Count == 0) return;
                    // The first GujinC box sets the vertical band the click must fall in.
                    Box2D box = gj[0].DBox();
                    // A click above or below that band does nothing.
                    if (p.Y < box.Y1 || p.Y > box.Y2) return;
                   
                    // The columns of the current view, each tested against the click's X.
                    List<Zhu> lzlist = LiangGC.LiangView.lzList.OfType<Zhu>().ToList();
                    // Every column whose width holds the click X is handled, not only the first.
                    for (int i = 0; i < lzlist.Count; i++)
                    {
                        // The click X must lie between the column's X and X + Lenght.
                        if (p.X >= lzlist[i].X && p.X <= lzlist[i].X + lzlist[i].Lenght)
                        {
                            // The side-view GujinC entities, indexed by beam number minus one.
                            List<GujinC> gj1 = LiangGC.ListGJCeShi.OfType<GujinC>().ToList();
                            // The beam on the column's left moves its entity with false.
                            if (lzlist[i].lZhu != null)
                            {
                                Liang liang = lzlist[i].lZhu;
                                // Beam numbers start at 1 and list indices at 0.
                                int num = (int)liang.Num - 1;
                                // The bound check skips beams that have no matching GujinC entity.
                                if (num < gj1.Count) gj1[num].MovetoPoint(false);
                            }
                            // The beam on the column's right moves its entity with true.
                            if (lzlist[i].rZhu != null)
                            {
                                Liang liang = lzlist[i].rZhu;
                                // Beam numbers start at 1 and list indices at 0.
                                int num = (int)liang.Num - 1;
                                // The bound check skips beams that have no matching GujinC entity.
                                if (num < gj1.Count) gj1[num].MovetoPoint(true);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 关闭时清空图元
        /// </summary>
        private void FormLiang_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The drawing's entities are cleared when the window closes. A failure is reported and
            // does not stop the close.
            try
            {
                // Clears every entity from the drawing.
                LiangDraw.Clear();
            }
            catch (Exception msa)
            {
                MessageBox.Show(@"ERROR![FormLiang] onClose" + msa.Message);
            }
        }
        /// <summary>
        /// The form has KeyPreview on, so Ctrl+Z undoes from any focused control. Shift sets a
        /// latch that stays on until Escape. The wire picking and reference-line tools read that
        /// latch as an option.
        /// </summary>
        private void FormLiang_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.Z)
            {
                // Undo is followed by Refresh1, so the view shows the restored state.
                UndoClass.Undo();
                ViewClass.Refresh1();
            }
            if (e.KeyCode == Keys.ShiftKey)
            {
                // Sets the shift latch, which stays on until Escape.
                LiangGC.IsShift = true;
            }
            if (e.KeyCode == Keys.Escape)
            {
                // Escape releases the shift latch.
                LiangGC.IsShift = false;
            }
        }

        /// <summary>
        /// 打开计算
        /// 并看是否需要按自由端设置
        /// </summary>
        private void button_open_Click(object sender, EventArgs e)
        {
            //*** 读取文件并打开
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // Browsing starts in the Record folder under the startup path. The folder is created
            // if it is missing, the same place button_liangtu_Click copies beam drawings to.
            string str = Application.StartupPath + @"\Record";
            if (!Directory.Exists(str)) Directory.CreateDirectory(str);
            openFileDialog.InitialDirectory = str;
            openFileDialog.Multiselect = false; //该值确定是否可以选择多个文件 
            openFileDialog.Title = @"梁图选择器";
            // Offers .jzbz and .xml beam files, plus an all-files option.
            openFileDialog.Filter= "梁图选择器|*.jzbz;*.xml|All files (*.*)|*.* ";
            // Set only for .xml files, because only OpenLiang(XLiang) can fill LiangGC.osetting.
            bool isReadJZ = false;
            // Nothing is loaded if the dialog is cancelled, but the toolbar refresh and undo reset
            // below still run.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                //三维视图时恢复底部工具栏
                if (LiangGC.ViewType == 3) btmtool(true);
                // Skips loading when no file name came back from the dialog.
                if (openFileDialog.FileNames.Length > 0)
                {
                    string filename = openFileDialog.FileName;  //选取文件后 获取文件的完整路径
                    // The extension test is case-sensitive. Any extension other than .xml or .jzbz
                    // is ignored.
                    string hzm = Path.GetExtension(filename);
                    // An .xml file is a single saved beam, loaded through FileEdit and then
                    // OpenLiang.
                    if (hzm == ".xml")
                    {
                        XLiang xliang = FileEdit.OpenFile(filename);
                        OpenLiang(xliang);
                        isReadJZ = true;
                    }
                    else if (hzm == ".jzbz")
                    {
                        // osetting is cleared first, so values from an earlier .xml file are not
                        // applied to this .jzbz load.
                        LiangGC.osetting = null;
                        // Reads, sorts and loads the first beam of the .jzbz file.
                        openLiangUrl(filename);//将文件读拿到的文件给自定义类OpenLiang处理 
                    }
                }
            }
            // Settings saved in the file are applied only when that file was saved in file mode
            // (sz == 1).
            if (isReadJZ && LiangGC.osetting != null && LiangGC.osetting.sz == 1)
            {
                // Copies the file's settings into the shared settings.
                LiangGC.setting.XiuGai(LiangGC.osetting);
            }
            // Redraws the toggle check marks, since the applied settings may have changed them.
            loadbottomTool();
            // Changing the selection runs ComboBox_sz_SelectedIndexChanged, but only if the index
            // really changes.
            ComboBox_sz.SelectedIndex = LiangGC.setting.sz;
            // Undo history is cleared, so an undo cannot step back into the previous beam.
            UndoClass.Delete_Undo();

        }
        /// <summary>
        /// 保存
        /// </summary>
        public void LiangSave(string txt)
        {
            // After a save in "file" mode the defaults file is reread into the shared settings.
            if (FileEdit.SaveFile(txt) && LiangGC.setting.sz == 1)
                ReadSZfile();
        }
        /// <summary>
        /// 根据梁类型设置下拉框
        /// </summary>
        public void loadCommboxLType()
        {
            if (LiangGC.setting.isJichuliang)
            {
                switch (LiangGC.Liang.jzbz.lType)
                {
                    // I, N, P, Q and R are taken from the collected label as they are.
                    case BeamStyle.I:
                    case BeamStyle.N:
                    case BeamStyle.P:
                    case BeamStyle.Q:
                    case BeamStyle.R:
                        LiangGC.setting.LType = LiangGC.Liang.jzbz.lType;
                        break;
                    // Any other label style falls back to I.
                    default:
                        LiangGC.setting.LType = BeamStyle.I;
                        break;
                }
            }
            else
            {
                // Foundation-beam styles are folded to Mid_One in normal mode. The other four
                // styles map to combo indices 1 to 4, the same order
                // ComboBox_type_SelectedIndexChanged uses. Setting SelectedIndex fires that
                // handler, which writes the same style back.
                switch (LiangGC.setting.LType)
                {
                    // These six styles all fold to Mid_One, combo index 0.
                    case BeamStyle.Mid_One:
                    case BeamStyle.N:
                    case BeamStyle.P:
                    case BeamStyle.Q:
                    case BeamStyle.R:
                    case BeamStyle.I:
                        LiangGC.setting.LType = BeamStyle.Mid_One;
                        ComboBox_type.SelectedIndex = 0;
                        break;
                    // Right_Mid is combo index 1.
                    case BeamStyle.Right_Mid:
                        ComboBox_type.SelectedIndex = 1;
                        break;
                    // Mid_Right is combo index 2.
                    case BeamStyle.Mid_Right:
                        ComboBox_type.SelectedIndex = 2;
                        break;
                    // Left_Mid is combo index 3.
                    case BeamStyle.Left_Mid:
                        ComboBox_type.SelectedIndex = 3;
                        break;
                    // Mid_Left is combo index 4.
                    case BeamStyle.Mid_Left:
                        ComboBox_type.SelectedIndex = 4;
                        break;
                    // Any other style leaves the combo as it is.
                    default: break;
                }
            }
        }
        /// <summary>
        /// 加腋菜单查点/插入节点操作
        /// </summary>
        private void EndMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Handles a click in the end-edit menu built by LiangDraw_MouseClick, which left the
            // bar in Tag, the edit kind in EType and the span in LiangData.
            GngMenuStrip gms = sender as GngMenuStrip;
            // An edit kind of 0 means nothing was set up, so the click is ignored.
            if (gms.EType == 0) return;
            // The undo snapshot is taken before the bar is changed.
            UndoClass.AddUndo();
            // The bar stored in Tag by LiangDraw_MouseClick.
            Entity gj = gms.Tag as Entity;
            // num becomes the 1-based position of the clicked item; for the third item it is 3. If
            // no item reports Selected, the loop leaves num equal to Items.Count.
            int num = 0;
            num = 0;
            for (; num < EndMenu.Items.Count; num++)
            {
                if (EndMenu.Items[num].Selected) { num += 1; break; }
            }
            // The edit kind stored by LiangDraw_MouseClick.
            int type = gms.EType;
            // End-type codes carry an offset of 30, so a code of 32 calls ChangeDJ(2, num).
            if (type > 30)  // 修改端部
            {
                // GangJinF edits are followed by LiangGC.ReCeShi() to rebuild the side view;
                // GangJinC edits are not.
                if (gj is GangJinC) (gj as GangJinC).ChangeDJ(type - 30, num);
                else
                {
                    (gj as GangJinF).ChangeDJ(type - 30, num);
                    // Rebuilds the side view after a GangJinF end change.
                    LiangGC.ReCeShi();
                }
            }
            else if (type == 1)  // 加腋
            {
                // Items 1 to 10 change the haunch end on the chosen span. The sign is +1 for bars
                // on layer LLWZ or JLWZ and -1 otherwise. Type 1 passes true and type 2 passes
                // false.
                if (num < 11)
                {
                    // Applies the type-1 haunch change, with the layer sign, to a GangJinC bar.
                    if (gj is GangJinC) (gj as GangJinC).XiuGaiDuanBu(num, EndMenu.LiangData, gj.Layer == "LLWZ" || gj.Layer == "JLWZ" ? 1 : -1, true);
                    else
                    {
                        (gj as GangJinF).XiuGaiDuanBu(num, EndMenu.LiangData, gj.Layer == "LLWZ" || gj.Layer == "JLWZ" ? 1 : -1, true);
                        // Rebuilds the side view after a GangJinF haunch change.
                        LiangGC.ReCeShi();
                    }
                }
                else
                {
                    // Items 11 to 13 insert a joint, passing num - 10 (1 to 3) with side 0 for
                    // type 1.
                    if (gj is GangJinC)
                    {
                        (gj as GangJinC).InsertDJ(0, num - 10);
                    }
                    else
                    {
                        (gj as GangJinF).InsertDJ(0, num - 10);
                        // Rebuilds the side view after a GangJinF joint insert.
                        LiangGC.ReCeShi();
                    }
                }
            }
            else if (type == 2)
            {
                // The same haunch change as type 1, passing false in place of true.
                if (num < 11)
                {
                    // Applies the type-2 haunch change, with the layer sign, to a GangJinC bar.
                    if (gj is GangJinC) (gj as GangJinC).XiuGaiDuanBu(num, EndMenu.LiangData, gj.Layer == "LLWZ" || gj.Layer == "JLWZ" ? 1 : -1, false);
                    else
                    {
                        (gj as GangJinF).XiuGaiDuanBu(num, EndMenu.LiangData, gj.Layer == "LLWZ" || gj.Layer == "JLWZ" ? 1 : -1, false);
                        // Rebuilds the side view after a GangJinF haunch change.
                        LiangGC.ReCeShi();
                    }
                }
                else
                {
                    // Items 11 to 13 insert a joint with side 1, passing num - 10.
                    if (gj is GangJinC)
                    {
                        (gj as GangJinC).InsertDJ(1, num - 10);
                    }
                    else
                    {
                        (gj as GangJinF).InsertDJ(1, num - 10);
                        // Rebuilds the side view after a GangJinF joint insert.
                        LiangGC.ReCeShi();
                    }
                }
            }
            // Clearing the span lets the next right-click's search start from null.
            EndMenu.LiangData = null;
            // Clears the selection before repainting.
            LiangDraw.Selections = null;
            // Repaints so the edited bar is shown.
            LiangDraw.DPaint();
        }
        /// <summary>
        /// 梁图
        /// </summary>
        private void button_liangtu_Click(object sender, EventArgs e)
        {
            // GetLiang.LiangTu returns the path of a beam drawing, or an empty path when nothing
            // was taken.
            string path = GetLiang.LiangTu(this);
            // An empty path means nothing was taken, so nothing is loaded.
            if (string.IsNullOrEmpty(path)) return;

            // Loads the beams from that path like a .jzbz file.
            openLiangUrl(path);
            // Folder that receives a copy of the beam drawing.
            string path1 = Application.StartupPath + @"\Record";
            // The copy's name carries the current date as yyMMdd.
            string name = @"梁图-" + DateTime.Now.ToString("yyMMdd");
            // A dash is added until the name is free, so earlier copies from the same day are
            // never overwritten.
            while (File.Exists(path1 + name + ".jzbz")) { name += "-"; }
            // Copies the drawing without overwriting an existing file.
            File.Copy(path, path1 + name + ".jzbz", false);
            // Shows the normal bottom toolbar instead of the 3D filters.
            btmtool(true);
        }
        /// <summary>
        /// 集中标注识取
        /// </summary>
        private void button_shiqu_jzbz_Click(object sender, EventArgs e)
        {
            // Dropping TopMost lets the CAD window come in front while the user picks.
            TopMost = false;
            // Picks the collected label; issh reports whether the pick succeeded.
            bool issh = GetLiang.GetJiZhongBiaoZhu();
            // The piece count and beam style come from the picked label, and the count is shown in
            // TextBox_num.
            LiangGC.setting.lsl = (int)LiangGC.Liang.jzbz.lShuLiang;
            TextBox_num.Text = LiangGC.setting.lsl.ToString();
            // Takes the beam style from the picked label.
            LiangGC.setting.LType = LiangGC.Liang.jzbz.lType;
            // Shows the normal bottom toolbar instead of the 3D filters.
            btmtool(true);
            // Syncs the type combo with the new style.
            loadCommboxLType();
            // After a successful pick with shiqu_cc on, the whole picking chain runs. Each step is
            // called with a null sender and runs its pick only if its own shiqu_* flag is on:
            // size, left waist, lower waist, upper waist, hanger, then bottom bars.
            if (LiangGC.setting.shiqu_cc && issh) button_shiqu_cd_Click(null, null);
            else IsMinOrHalf(issh);
            // Undo is cleared only when the pick produced columns or spans.
            if (LiangGC.Liang.lzList != null && LiangGC.Liang.lzList.Count > 0) UndoClass.Delete_Undo();
            // Rebuilds the view entity from the new beam data.
            LiangGC.LiangView.Created();
            
        }
        /// <summary>
        /// 测量几何尺寸
        /// </summary>
        private void button_shiqu_cd_Click(object sender, EventArgs e)
        {
            // Stays false when the measuring step is skipped.
            bool issh = false;
            // Called with a null sender, this step is part of the chain. It measures only when
            // shiqu_cc is on and then always goes on to the left waist-bar step.
            if (sender == null && !LiangGC.setting.shiqu_cc)
            {
            }
            else
            {
                // Drops TopMost so the CAD window can come in front.
                TopMost = false;
                // Measures the beam geometry; the result tells whether the pick succeeded.
                issh = GetLiang.GetLength(Handle);
            }
            // In the chain, this step hands on to the left waist-bar step.
            if (sender == null)
            {
                // Starts the left waist-bar step of the chain.
                button_shiqu_zzyw_Click(null, null);
            }
            else IsMinOrHalf(!issh);
        }
        /// <summary>
        /// 左侧腰筋
        /// </summary>
        private void button_shiqu_zzyw_Click(object sender, EventArgs e)
        {
            // Stays false when the left waist-bar pick is skipped.
            bool issh = false;
            // In the chain, the pick runs only when shiqu_sbyw is on, and the chain always moves
            // on to the lower waist-bar step.
            if (sender == null && !LiangGC.setting.shiqu_sbyw)
            {
            }
            else
            {
                // Drops TopMost so the CAD window can come in front.
                TopMost = false;
                // Picks the left waist bars (index 0).
                issh = GetLiang.LeftAndRight(0, "左侧腰筋");
            }
            // In the chain, this step hands on to the lower waist-bar step.
            if (sender == null)
            {
                // Starts the lower waist-bar step of the chain.
                button_shiqu_xbyw_Click(null, null);
            }
            else IsMinOrHalf(issh);
        }
        /// <summary>
        /// 下部腰筋
        /// </summary>
        private void button_shiqu_xbyw_Click(object sender, EventArgs e)
        {
            TopMost = false;
            // Stays false when the lower waist-bar pick is skipped.
            bool issh = false;
            // In the chain, the pick runs only when shiqu_xbyw is on.
            if (sender == null && !LiangGC.setting.shiqu_xbyw)
            {
            }
            else
            {
                // Index 2. In foundation-beam mode the prompt asks for the right side instead of
                // the lower side, to match the labels set by loadJCL.
                issh = GetLiang.LeftAndRight(2, LiangGC.setting.isJichuliang ? "右侧腰筋" : "下部腰筋");
                // After this pick, the first LZCommon in the drawing re-reads its beam's stirrups
                // through FistBeam.ReadGuJin.
                var fage = LiangDraw.First(n => n is LZCommon);
                // The type test guards against finding no LZCommon.
                if (fage is LZCommon)
                {
                    (fage as LZCommon).FistBeam.ReadGuJin();
                }
            }
            // In the chain, this step hands on to the upper waist-bar step.
            if (sender == null)
            {
                // Starts the upper waist-bar step of the chain.
                button_shiqu_szyw_Click(null, null);
            }
            else IsMinOrHalf(issh);
        }
        /// <summary>
        /// 识取上部腰筋
        /// </summary>
        private void button_shiqu_szyw_Click(object sender, EventArgs e)
        {
            TopMost = false;
            // Stays false when the upper waist-bar pick is skipped.
            bool issh = false;
            // Index 1. The pick is skipped in the chain when shiqu_szyw is off. In foundation-beam
            // mode the prompt asks for the left side.
            if (sender == null && !LiangGC.setting.shiqu_szyw)
            {
            }
            else issh = GetLiang.LeftAndRight(1, LiangGC.setting.isJichuliang ? "左侧腰筋" : "上部腰筋");
            // In the chain, this step hands on to the hanger step.
            if (sender == null)
            {
                // Starts the hanger step of the chain.
                button_shiqu_djwz_Click(null, null);
            }
            else IsMinOrHalf(issh);
        }
        /// <summary>
        /// 吊筋识取
        /// </summary>
        private void button_shiqu_djwz_Click(object sender, EventArgs e)
        {
            TopMost = false;
            // The hanger pick passes the shift latch as an option. Called directly, it ends with
            // IsMinOrHalf(false), which minimises the CAD window.
            if (sender == null&& !LiangGC.setting.shiqu_djwz)
            {
            }
            else GetLiang.DiaoJinShiQu(LiangGC.IsShift);
            // In the chain, this step hands on to the bottom-bar step.
            if (sender == null)
            {
                // Starts the bottom-bar step of the chain.
                button_shiqu_djbz_Click(null, null);
            }
            else IsMinOrHalf(sender == null);
        }
        /// <summary>
        /// Last step of the chain. It picks bottom bars (index 5) unless the chain runs with
        /// shiqu_djbz off. It passes true to IsMinOrHalf only in the chain, so the half-screen
        /// layout is kept for the end of the chain.
        /// </summary>
        private void button_shiqu_djbz_Click(object sender, EventArgs e)
        {
            TopMost = false;
            if (sender == null && !LiangGC.setting.shiqu_djbz) { }
            else GetLiang.LeftAndRight(5, @"底筋");
            // Passes true to IsMinOrHalf only when reached through the chain.
            IsMinOrHalf(sender == null);
        }
        /// <summary>
        /// 梁图下沿对齐cad
        /// </summary>
        private void button_shiqu_movey_Click(object sender, EventArgs e)
        {
            // Passes the form's handle to GetLiang.MoveY.
            GetLiang.MoveY(Handle);
        }
        /// <summary>
        /// 参照线
        /// </summary>
        private void button_czline_Click(object sender, EventArgs e)
        {
            // Works only in the side view (1). It clears the active tool before the pick, and the
            // shift latch is passed along as an option.
            if (LiangGC.ViewType != 1) return;
            LiangDraw.Tool = null;
            // Picks the reference line, with the shift latch as an option.
            GetLiang.CanZhaoLine(Handle, LiangGC.IsShift);
        }
        /// <summary>
        /// 识取轴号
        /// </summary>
        private void button_shiqu_zhou_Click(object sender, EventArgs e)
        {
            // Passes the form's handle to GetLiang.ZhouHao.
            GetLiang.ZhouHao(Handle);
        }
        /// <summary>
        /// 半屏
        /// </summary>
        /// <param name="isL">  true -&gt; 选择   false -&gt; 计算</param>
        private void IsMinOrHalf(bool isL)
        {
            // The half-screen layout is used only when the setting is on and the caller asks for
            // it; the form is then brought to the front. In every other case the CAD window is
            // minimised. Either way the drawing is zoomed to show everything.
            if (LiangGC.setting.isHalfScreen && isL)
            {
                // Switches to the half-screen layout.
                GetLiang.IsHalf(this);
                // Brings the form to the front.
                GetLiang.SetForegroundWindow(Handle);
            }
            else
            {
                // Minimises the CAD window.
                GetLiang.IsCadMin(Handle);
            }
            // Zooms the drawing to show everything.
            LiangDraw.ShowAll();
        }
        /// <summary>
        /// 钢筋排序
        /// </summary>
        private void Button_order_Click(object sender, EventArgs e)
        {
            // Reorders the bars in the side view only, then clears the selection so no stale grips
            // remain.
            if (LiangGC.ViewType != 1) return;
            // Reorders the side-view bars.
            ViewClass.CeShiPaiXu(-1);
            // Clears the selection after the reorder.
            LiangDraw.Selections = null;
            // Repaints with the new order.
            LiangDraw.DPaint();
        }
        //增加接头
        private void Button_addJT_Click(object sender, EventArgs e)
        {
            // Blocked in the no-arrangement mode.
            if (LSettingFunc.IsNoPai()) return;
            // Combo index 0 to 5 becomes joint type 1 to 6.
            LiangDraw.Tool = new AddDaJieTool(ComboBox_jietou.SelectedIndex + 1);
        }

        /// <summary>
        /// A joint tool already in use is replaced so it picks up the new joint type. Any other
        /// active tool is left alone.
        /// </summary>
        private void ComboBox_jietou_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Replaces only an active joint tool.
            if (LiangDraw.Tool is AddDaJieTool) LiangDraw.Tool = new AddDaJieTool(ComboBox_jietou.SelectedIndex + 1);
        }
        //删除图元
        private void Button_delete_Click(object sender, EventArgs e)
        {
            // Delete is blocked in 3D and in the no-arrangement mode.
            if (LiangGC.ViewType == 3) return;
            if (LSettingFunc.IsNoPai()) return;
            // Switches to the entity delete tool.
            LiangDraw.Tool = new DelTuYuanTool();
        }
        //分隔符
        private void Button_fenduan_Click(object sender, EventArgs e)
        {
            // Divider lines can be drawn only in the side view (1). Button_toTable looks for them
            // on LiangArc.LayerName.
            if (LiangGC.ViewType != 1) return;
            // Switches to the divider line tool.
            LiangDraw.Tool = new FenGeXianTool();
        }
        //连接工具
        private void Button_connect_Click(object sender, EventArgs e)
        {
            // Blocked in the no-arrangement mode.
            if (LSettingFunc.IsNoPai()) return;
            // Switches to the connect tool.
            LiangDraw.Tool = new ConnectTool();
        }
        //复制工具
        private void Button_copy_Click(object sender, EventArgs e)
        {
            // Blocked in the no-arrangement mode.
            if (LSettingFunc.IsNoPai()) return;
            // Switches to the copy tool.
            LiangDraw.Tool = new CopyTool();
        }
        //打断工具
        private void Button_break_Click(object sender, EventArgs e)
        {
            // Blocked in the no-arrangement mode.
            if (LSettingFunc.IsNoPai()) return;
            // Switches to the break tool.
            LiangDraw.Tool = new BreakTool();
        }
        //延伸工具
        private void Button_extend_Click(object sender, EventArgs e)
        {
            // Blocked in the no-arrangement mode.
            if (LSettingFunc.IsNoPai()) return;
            // Switches to the extend tool.
            LiangDraw.Tool = new ExtendTool();
        }
        //格式工具
        private void Button_format_Click(object sender, EventArgs e)
        {
            // Blocked in the no-arrangement mode.
            if (LSettingFunc.IsNoPai()) return;
            // Switches to the format tool.
            LiangDraw.Tool = new FormatTool();
        }
        /// <summary>
        /// 识取圆弧
        /// </summary>
        private void Button_arc_Click(object sender, EventArgs e)
        {
            // Picks an arc, passing the form's handle.
            GetLiang.GetArc(Handle);
        }
        /// <summary>
        /// 重置面筋
        /// </summary>
        private void Button_resetMG_Click(object sender, EventArgs e)
        {
            // Blocked in 3D and in the no-arrangement mode.
            if (LiangGC.ViewType == 3) return;
            if (LSettingFunc.IsNoPai()) return;
            // Switches to the top-bar reset tool.
            LiangDraw.Tool = new ResetMGTool();
        }
        /// <summary>
        /// 大样调筋工具
        /// </summary>
        private void toolStripButton_diaojin_Click(object sender, EventArgs e)
        {
            // Switches to the detailed wire-adjust tool.
            LiangDraw.Tool = new DiaoJinTool();
        }
        /// <summary>
        /// 标准调筋
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            // The same tool built with 2, the standard wire-adjust mode.
            LiangDraw.Tool = new DiaoJinTool(2);
        }
        private void Button_explode_Click(object sender, EventArgs e)
        {
            // Switches to the explode tool.
            LiangDraw.Tool = new ExplodeTool();
        }
        //标尺测量
        private void button_biaochi_Click(object sender, EventArgs e)
        {
            // The ruler works only outside 3D.
            if (LiangGC.ViewType == 3) return;
            // Switches to the linear dimension tool.
            LiangDraw.Tool = new Cherry.ToolDimlinear(false);
        }
        /// <summary>
        /// 参数设置
        /// </summary>
        private void ComboBox_sz_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 1 ("file") copies the settings last read from an .xml file, if there are any.
            // Index 0 ("default") rereads default.xml, except on the first selection made during
            // InitValue. The chosen mode is stored as setting.sz either way.
            if (LiangGC.osetting != null && ComboBox_sz.SelectedIndex == 1)
            {
                // Copies the file settings into the shared settings.
                LiangGC.setting.XiuGai(LiangGC.osetting);
            }
            else if (ComboBox_sz.SelectedIndex == 0)
            {
                // Rereads default.xml except on the very first selection.
                if (set) ReadSZfile();
                // Marks that the first selection has happened.
                set = true;
            }
            // Stores the chosen mode as setting.sz.
            LiangGC.setting.sz = ComboBox_sz.SelectedIndex;
        }
        /// <summary>
        /// 梁类型
        /// </summary>
        private void ComboBox_type_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored when there is no beam or when jzbz.IsName() is true. Choosing a type always
            // leaves foundation-beam mode, and the indices match the order in loadCommboxLType.
            if (LiangGC.Liang == null || LiangGC.Liang.jzbz.IsName()) return;
            // Choosing a type leaves foundation-beam mode.
            LiangGC.setting.isJichuliang = false;
            switch (ComboBox_type.SelectedIndex)
            {
                // Index 0 is Mid_One.
                case 0:
                    LiangGC.setting.LType = BeamStyle.Mid_One;
                    break;
                // Index 1 is Right_Mid.
                case 1:
                    LiangGC.setting.LType = BeamStyle.Right_Mid;
                    break;
                // Index 2 is Mid_Right.
                case 2:
                    LiangGC.setting.LType = BeamStyle.Mid_Right;
                    break;
                // Index 3 is Left_Mid.
                case 3:
                    LiangGC.setting.LType = BeamStyle.Left_Mid;
                    break;
                // Index 4 is Mid_Left.
                case 4:
                    LiangGC.setting.LType = BeamStyle.Mid_Left;
                    break;
            }
        }
        /// <summary>
        /// 查看侧视
        /// </summary>
        private void Tool_ViewCeShi_Click(object sender, EventArgs e)
        {

            // Clicking the view that is already shown only zooms to fit. Switching views rebuilds
            // the side view and brings back the normal bottom toolbar in place of the 3D filters.
            if (LiangGC.ViewType == 1)
            {
                // Zooms the side view to fit.
                LiangDraw.ShowAll();
            }
            else
            {
                // Rebuilds and shows the side view.
                ViewClass.CeShiView();
                // Brings back the normal bottom toolbar.
                btmtool(true);
            }
        }
        /// <summary>
        /// 查看俯视
        /// </summary>
        private void Tool_ViewFuShi_Click(object sender, EventArgs e)
        {
            // The same pattern for the plan view (2). Edit tools are dropped if the no-arrangement
            // mode is on.
            if (LiangGC.ViewType == 2) { LiangDraw.ShowAll(); }
            else
            {
                // Rebuilds and shows the plan view.
                ViewClass.ViewFuShi();
                // Drops the active tool in the no-arrangement mode.
                if (LSettingFunc.IsNoPai())
                {
                    LiangDraw.Tool = null;
                }
                // Brings back the normal bottom toolbar.
                btmtool(true);
            }
        }
        /// <summary>
        /// 三维视图
        /// </summary>
        private void Tool_View3D_Click(object sender, EventArgs e)
        {
            // The tool is dropped, all six 3D filters are turned back on, and a new camera is
            // turned by the setting's angle about Z, then 90 about X.
            LiangDraw.Tool = null;
            // All six 3D filters are turned back on.
            view3d = new bool[]{true,true,true,true,true,true};

            // Marks the upper-bar filter button as on.
            isCheck(btnshangbujin, view3d[0]);
            // Marks the lower-bar filter button as on.
            isCheck(btnxiabujin, view3d[1]);
            // Marks the waist-bar filter button as on.
            isCheck(btnyaojin, view3d[2]);
            // Marks the stirrup filter button as on.
            isCheck(btngujin, view3d[3]);
            // Marks the show filter button as on.
            isCheck(btnshow, view3d[4]);
            // Marks the in-place filter button as on.
            isCheck(btnyuanwei, view3d[5]);
            // Starts from a new camera.
            LiangDraw.Camera = new OpenGLV.GLCamera();
            // Turns the camera by the setting's angle about Z.
            LiangDraw.Camera.RotateLookMatrixZ(LiangGC.setting.view_3d_angle);
            // Then turns the camera 90 about X.
            LiangDraw.Camera.RotateLookMatrixX(90);
            // Already in 3D, the view is only reset: every entity in the drawing is hidden, then
            // ShowAll is called. Otherwise the 3D view is built and the toolbar swaps to the
            // filter buttons.
            if (LiangGC.ViewType == 3)
            {
                List<Entity> es = LiangDraw.OfType<Entity>().ToList();
                // Hides every entity in the drawing.
                foreach (Entity e1 in es) e1.Visible = false;
                // Then calls ShowAll.
                LiangDraw.ShowAll();
            }
            else
            {
                // Builds the 3D view.
                ViewClass.View3D();
                // Swaps the bottom toolbar to the 3D filter buttons.
                btmtool(false);
            }
        }
        /// <summary>
        /// 按钮选中状态 isch===是否执行三维视图的显示或者隐藏
        /// </summary>
        private void isCheck(ToolStripButton btn, bool value, bool isch = false)
        {
            // Image 0 is the checked mark and image 1 the unchecked mark, from imglistbtm.
            if (value) btn.Image = imglistbtm.Images[0];
            else btn.Image = imglistbtm.Images[1];
            // Only the 3D filter handlers pass isch. They rebuild the 3D view with the current
            // filters and highlight. btnshow also sets isShow on the single Liang3D and recreates
            // it, and does nothing to it when there are none or several.
            if (LiangGC.ViewType == 3 && isch)
            {
                if (btn.Name == "btnshow")
                {
                    // The Liang3D entities of the 3D list.
                    List<Liang3D> ll = LiangGC.List3D.OfType<Liang3D>().ToList();
                    // Only a single Liang3D is updated.
                    if (ll.Count == 1)
                    {
                        // Sets isShow on that one Liang3D.
                        ll[0].isShow = value;
                        // Recreates it so the change takes effect.
                        ll[0].Created();
                    }
                }
                // Rebuilds the 3D view with the current filters and highlight.
                ViewClass.View3D(view3d, view3dstr);
            }
        }
        /// <summary>
        /// true shows the setting toggles and hides the 3D filter and highlight group. false does
        /// the reverse for the 3D view. The default false is the 3D layout.
        /// </summary>
        private void btmtool(bool show = false)
        {
            // The setting toggles follow the show argument.
            button_isZhengjiao.Visible = show;
            button_isHalfScreen.Visible = show;
            button_drawline4.Visible = show;
            button_isDijintongchang.Visible = show;
            button_isJietouFenqu.Visible = show;
            btn_buchang_100.Visible = show;
            button_isYaoJinTongChang.Visible = show;
            button_nopai.Visible = show;

            // The 3D filter and highlight group gets the opposite visibility.
            show = !show;
            labshow.Visible = show;
            btnshangbujin.Visible = show;
            btnxiabujin.Visible = show;
            btngujin.Visible = show;
            btnyaojin.Visible = show;
            btnshow.Visible = show;
            btnyuanwei.Visible = show;

            // The highlight label and its four buttons follow the same opposite visibility.
            labhighshow.Visible = show;
            btnhighshangbujin.Visible = show;
            btnhighxiabujin.Visible = show;
            btnhighgujin.Visible = show;
            btnhighyaojin.Visible = show;
        }
        /// <summary>
        /// 设置
        /// </summary>
        private void Button_SZ_Click(object sender, EventArgs e)
        {
            // The dialog edits the shared settings object passed in.
            FormSZ fs = new FormSZ(LiangGC.setting);
            // Shows the settings dialog and waits for it to close.
            DialogResult dr = fs.ShowDialog();
            // Only on OK are the toggle marks redrawn and the tool dropped in the no-arrangement
            // mode.
            if (dr == DialogResult.OK)
            {
                // Redraws the toggle marks.
                loadbottomTool();
                // Drops the active tool in the no-arrangement mode.
                if (LSettingFunc.IsNoPai())
                {
                    LiangDraw.Tool = null;
                }
            }
        }
        /// <summary>
        /// 正交模式
        /// </summary>
        private void button_isZhengjiao_Click(object sender, EventArgs e)
        {
            // This toggle and the ones after it flip a shared setting, update the button mark and
            // persist at once through saveXML.
            LiangGC.setting.isZhengjiao = !LiangGC.setting.isZhengjiao;
            // Updates the button mark.
            isCheck(button_isZhengjiao, LiangGC.setting.isZhengjiao);
            // Writes the settings file.
            saveXML(LiangGC.setting);
        }

        /// <summary>
        /// Overwrites default.xml with the XML of LiangGC.setting.
        /// </summary>
        private void saveXML(LSetting set)
        {
            // Opens the settings file for writing, replacing its contents.
            StreamWriter sw1 = new StreamWriter(path_sz);  //保存设置文件
            // Serialises the shared settings to XML.
            string str1 = LSetting.WriteXML(LiangGC.setting);
            // Writes the XML text.
            sw1.Write(str1);
            // Closes the writer so the file is saved.
            sw1.Close();
        }
        /// <summary>
        /// 切换跨文字显示
        /// </summary>
        private void button_isHalfScreen_Click(object sender, EventArgs e)
        {
            // Flips whether the span texts are shown.
            LiangGC.setting.is_showKuaTxt = !LiangGC.setting.is_showKuaTxt;
            // Updates the button mark.
            isCheck(button_isHalfScreen, LiangGC.setting.is_showKuaTxt);
            // Writes the settings file.
            saveXML(LiangGC.setting);
        }

        private void button_drawline4_Click(object sender, EventArgs e)
        {
            // Flips the four-line drawing setting.
            LiangGC.setting.drawline4 = !LiangGC.setting.drawline4;
            // Updates the button mark.
            isCheck(button_drawline4, LiangGC.setting.drawline4);
            // Writes the settings file.
            saveXML(LiangGC.setting);
            // Repaints, because this setting changes how bars are drawn.
            LiangDraw.DPaint();
        }

        private void button_isYaoJinTongChang_Click(object sender, EventArgs e)
        {
            // Flips the continuous waist-bar setting.
            LiangGC.setting.isYaojintongchang = !LiangGC.setting.isYaojintongchang;
            // Updates the button mark.
            isCheck(button_isYaoJinTongChang, LiangGC.setting.isYaojintongchang);
            // Writes the settings file.
            saveXML(LiangGC.setting);
        }

        private void button_nopai_Click(object sender, EventArgs e)
        {
            // Flips the no-arrangement setting.
            LiangGC.setting.ceshi_NoPai = !LiangGC.setting.ceshi_NoPai;
            // Updates the button mark.
            isCheck(button_nopai, LiangGC.setting.ceshi_NoPai);
            // Writes the settings file.
            saveXML(LiangGC.setting);
            // Turning the no-arrangement mode on drops the active tool, matching the IsNoPai
            // checks on the edit buttons.
            if (LSettingFunc.IsNoPai())
            {
                // Drops the active tool.
                LiangDraw.Tool = null;
            }
        }

        private void button_isDijintongchang_Click(object sender, EventArgs e)
        {
            // Flips the continuous bottom-bar setting.
            LiangGC.setting.isDijintongchang = !LiangGC.setting.isDijintongchang;
            // Updates the button mark.
            isCheck(button_isDijintongchang, LiangGC.setting.isDijintongchang);
            // Writes the settings file.
            saveXML(LiangGC.setting);
        }

        private void btn_buchang_100_Click(object sender, EventArgs e)
        {
            // Flips between 100 and 50, and is checked when the step is 100. It only affects the
            // rounding in FindPointFunc.
            if (buchang == 100) buchang = 50;
            else buchang = 100;
            // Checked when the step is 100.
            isCheck(btn_buchang_100, buchang == 100);
        }

        private void button_isJietouFenqu_Click(object sender, EventArgs e)
        {
            // Flips the joint-zone setting.
            LiangGC.setting.isJietouFenqu = !LiangGC.setting.isJietouFenqu;
            // Updates the button mark.
            isCheck(button_isJietouFenqu, LiangGC.setting.isJietouFenqu);
            // Writes the settings file.
            saveXML(LiangGC.setting);
        }

        private void btnshangbujin_Click(object sender, EventArgs e)
        {
            // Flips filter index 0 and rebuilds the 3D view.
            view3d[0] = !view3d[0];
            // Updates the mark and rebuilds the 3D view.
            isCheck(btnshangbujin, view3d[0], true);
        }
        private void btnxiabujin_Click(object sender, EventArgs e)
        {
            // Flips filter index 2 and rebuilds the 3D view.
            view3d[2] = !view3d[2];
            // Updates the mark and rebuilds the 3D view.
            isCheck(btnxiabujin, view3d[2], true);
        }
        private void btnyaojin_Click(object sender, EventArgs e)
        {
            // Flips filter index 1 and rebuilds the 3D view.
            view3d[1] = !view3d[1];
            // Updates the mark and rebuilds the 3D view.
            isCheck(btnyaojin, view3d[1], true);
        }
        private void btngujin_Click(object sender, EventArgs e)
        {
            // Flips filter index 3 and rebuilds the 3D view.
            view3d[3] = !view3d[3];
            // Updates the mark and rebuilds the 3D view.
            isCheck(btngujin, view3d[3], true);
        }
        private void btnyuanwei_Click(object sender, EventArgs e)
        {
            // Flips filter index 5 and rebuilds the 3D view.
            view3d[5] = !view3d[5];
            // Updates the mark and rebuilds the 3D view.
            isCheck(btnyuanwei, view3d[5], true);
        }
        private void btnshow_Click(object sender, EventArgs e)
        {
            // Flips filter index 4 and rebuilds the 3D view.
            view3d[4] = !view3d[4];
            // Updates the mark and rebuilds the 3D view.
            isCheck(btnshow, view3d[4], true);
        }
        /// <summary>
        /// Highlight buttons go through the int overload of isCheck, which allows one highlight at
        /// a time.
        /// </summary>
        private void btnhighshangbujin_Click(object sender, EventArgs e)
        {
            // Uses highlight position 0.
            isCheck(btnhighshangbujin, 0);
        }
        private void btnhighxiabujin_Click(object sender, EventArgs e)
        {
            // Uses highlight position 2.
            isCheck(btnhighxiabujin, 2);
        }
        /// <summary>
        /// 高亮显示去除选定的纵筋
        /// 0 上部
        /// 1 腰筋
        /// 2 下部
        /// 3 箍筋
        /// </summary>
        private void btnhighyaojin_Click(object sender, EventArgs e)
        {
            // Uses highlight position 1.
            isCheck(btnhighyaojin, 1);
        }
        private void btnhighgujin_Click(object sender, EventArgs e)
        {
            // Uses highlight position 3.
            isCheck(btnhighgujin, 3);
        }
        /// <summary>
        /// Only one highlight is active at a time. Clicking a new one resets the previous button to
        /// image 2 and marks the new one with image 3. Clicking the active one again clears
        /// view3dstr. Example: with "high-jiayejin" active, btnhighgujin (3) resets btnhighyaojin
        /// and stores "high-goujin".
        /// </summary>
        private void isCheck(ToolStripButton btn, int position)
        {
            // Highlight keys indexed by position 0 to 3.
            string[] str = { @"high-xiabujin", @"high-jiayejin", @"high-shangbujin", @"high-goujin" };
            //0高亮  1去除
            ToolStripButton toolbtn = null;
            // A different highlight was chosen.
            if (view3dstr != str[position])
            {
                // Resets the previous highlight's button, found from the stored key.
                if (view3dstr != "")
                {
                    switch (view3dstr)
                    {
                        // The button whose highlight key is "high-xiabujin".
                        case @"high-xiabujin":
                            toolbtn = btnhighshangbujin;
                            break;
                        // The button whose highlight key is "high-jiayejin".
                        case @"high-jiayejin":
                            toolbtn = btnhighyaojin;
                            break;
                        // The button whose highlight key is "high-shangbujin".
                        case @"high-shangbujin":
                            toolbtn = btnhighxiabujin;
                            break;
                        // The button whose highlight key is "high-goujin".
                        case @"high-goujin":
                            toolbtn = btnhighgujin;
                            break;
                    }
                    // Puts the previous button back to the off image.
                    toolbtn.Image = imglistbtm.Images[2];
                }
                // Marks the new button with the on image.
                btn.Image = imglistbtm.Images[3];
                // Stores the new highlight key.
                view3dstr = str[position];
            }
            else
            {
                // Clicking the active highlight again clears it.
                view3dstr = "";
                // Puts the button back to the off image.
                btn.Image = imglistbtm.Images[2];
            }
            // The 3D view is rebuilt after every click.
            ViewClass.View3D(view3d, view3dstr);
        }
        /// <summary>
        /// 梁筋统计
        /// </summary>
        private void Button_toTable_Click(object sender, EventArgs e)
        {
            // Divider polylines are those on LiangArc.LayerName.
            var fgx = LiangGC.ListFGX.OfType<Polyline>().Where(f => f.Layer == LiangArc.LayerName).ToList();
            // Without divider polylines, the whole beam is tabulated in one go. Otherwise a
            // segment choice dialog opens.
            if (fgx.Count == 0) ToTable(-1);
            else
            {
                // FormFD receives the number of divider polylines.
                FormFD fd = new FormFD(fgx.Count);
                // Opens the segment dialog over this form.
                fd.ShowDialog(this);
            }  
        }

        /// <summary>
        /// 统计选筋
        /// </summary>
        public void ToTable(int fd = -1)
        {
            // fd is -1 for the whole beam, or a segment number. The piece count is read from the
            // text box first, because ToLiaoBiao reads LiangGC.jianshu.
            LiangGC.jianshu = Seltetix.EString.ToInt(TextBox_num.Text);
            // Builds the schedule rows for the chosen segment.
            System.Collections.ArrayList data = OutLiaoBiaoClass.ToLiaoBiao(fd);
            // Subscribers get the rows only when rows exist, and the window minimises afterwards
            // if isLiangMin is set.
            if (data != null && data.Count > 0)
            {
                // Raises onSetDataTable with the rows.
                onSetDataTable(data);
                if (LiangGC.setting.isLiangMin)
                    WindowState = FormWindowState.Minimized;  //窗口最小化
            }
        }


        /// <summary>
        /// 打印
        /// </summary>
        private void Button_print_Click(object sender, EventArgs e)
        {
            // Printing is skipped when there are no bars or the 3D view is shown.
            if (LiangGC.ListGJ.Count == 0 || LiangGC.ViewType == 3) return;
            // Opens the print preview for the drawing.
            Lpreview lp = new Lpreview(LiangDraw);
            // Waits for the preview to close.
            lp.ShowDialog();
        }           
        /// <summary>
        /// 输出到CAD
        /// </summary>
        private void toolStripButton_toCAD_Click(object sender, EventArgs e)
        {
            // Blocked in 3D, and when no CAD connection can be made.
            if (LiangGC.ViewType == 3) return;
            // Stops if no CAD connection can be made.
            if (!Apption.Connect()) return;
            // A cancelled point pick returns null and stops the export.
            double[] po = Utility.GetPoint(@"选择插入点：");
            // Stops on a cancelled pick.
            if (po == null) return;
            // Each entity's DrawShow(true) runs between DataBuffer.StartData and EndData.
            // DataBuffer.DataS is then sent to the CAD document at the picked point, so the buffer
            // must be started before drawing and ended after sending.
            DataBuffer.StartData();
            // Sets the text style for the exported data.
            DataBuffer.AddTextTypeData("楷体", 200, "0", "CENTER");
            // Starts the drawing pass.
            CommonClass.StartDraw(LiangDraw);
            // Draws every entity in the drawing.
            foreach(Entity et in LiangDraw.ToList())
            {
                // Draws the entity with true passed to DrawShow.
                et.DrawShow(true);
            }
            // Sends the buffered data to the CAD document at the picked point.
            Document.AddEntityS(DataBuffer.DataS, po[0],po[1]);
            // Ends the buffer after sending.
            DataBuffer.EndData();
            // Plays the confirmation sound.
            GetLiang.Play("OK");
        }
        /// <summary>
        /// 计算
        /// </summary>
        private void Button1_compute_Click(object sender, EventArgs e)
        {
            // Leaves the 3D toolbar layout first.
            if (LiangGC.ViewType == 3) btmtool(true);
            // Flags the side view for rebuilding.
            LiangGC.ReSetCeShi = true;
            // Drops TopMost.
            TopMost = false;
            // Maximises the window when half-screen mode is on.
            if (LiangGC.setting.isHalfScreen) WindowState = FormWindowState.Maximized;
            // Runs the calculation.
            CommonClass.LiangCalc();
        }

        /// <summary>
        /// Each recalc item passes its own group number to GangJinReCalc: 1 top, 2 waist, 3 bottom
        /// spare, 4 stirrups. These are the same numbers as the items' Tag values.
        /// </summary>
        private void 面筋ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Recalculates group 1, the top bars.
            ViewClass.GangJinReCalc(1);
        }

        private void 腰筋ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Recalculates group 2, the waist bars.
            ViewClass.GangJinReCalc(2);
        }

        private void 底备筋ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Recalculates group 3, the bottom spare bars.
            ViewClass.GangJinReCalc(3);
        }

        private void 箍筋ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Recalculates group 4, the stirrups.
            ViewClass.GangJinReCalc(4);
        }
        /// <summary>
        /// 集中标注箍筋数量
        /// </summary>
        private void TextBox_num_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The count is clamped to 1 to 50, so "0" becomes 1 and "99" becomes 50. The clamped
            // value is written back into the box, the settings and LiangGC.jianshu.
            int sl = Seltetix.EString.ToInt(TextBox_num.Text);
            // Raises counts below 1 to 1.
            if (sl < 1) sl = 1;
            // Caps counts above 50 at 50.
            if (sl > 50) sl = 50;
            // Writes the clamped count back into the box.
            TextBox_num.Text = sl.ToString();
            // Stores the count in the settings.
            LiangGC.setting.lsl = sl;
            // Stores the count for ToTable.
            LiangGC.jianshu = sl;
        }
        /// <summary>
        /// 读取设置文件
        /// </summary>
        public void ReadSZfile()
        {
            // Reads the file line by line, joined with "\n". Read errors are swallowed, leaving
            // whatever text was read. Text of 100 characters or less is not parsed, and then the
            // current settings stay in place unless they are null.
            if (File.Exists(path_sz))
            {
                // Text read so far.
                string dates = "";
                try
                {
                    // Opens the settings file for reading.
                    StreamReader sr = File.OpenText(path_sz);
                    string s;
                    // Reads every line, joining them with "\n".
                    while ((s = sr.ReadLine()) != null)
                    {
                        dates += s + "\n";
                    }
                    // Closes the reader.
                    sr.Close();
                }
                catch { }
                // Text of 100 characters or less is not parsed.
                if (dates.Length > 100) LiangGC.setting = LSetting.Readxml_auto(dates);
                // Creates default settings when nothing usable was read.
                if (LiangGC.setting == null) LiangGC.setting = new LSetting();
            }
            else
            {
                // A missing file also gives default settings.
                LiangGC.setting = new LSetting();
            }
        }
        /// <summary>
        /// 初始化 不报错 
        /// </summary>
        private void InitValue(LSetting set)
        {
            // Setting these indices fires their change handlers. ComboBox_sz's first selection
            // only sets the set flag.
            ComboBox_type.SelectedIndex = 0;
            // Selects the settings mode from setting.sz.
            ComboBox_sz.SelectedIndex = LiangGC.setting.sz;
            // Starts with joint type 1.
            ComboBox_jietou.SelectedIndex = 0;
            // Redraws the toggle marks.
            loadbottomTool();
            // Hooks the delete event.
            LiangDraw.DeleteEntityEnd += CommonClass.delend;  //CommonClass.delend-->删除图形后调用方法
            //删除集合中的对象之前发生 ,CommonClass.beforedel-->删除图形前调用方法
            LiangDraw.DeleteEntityStart += CommonClass.beforedel;
        }
        /// <summary>
        /// Redraws every toggle and filter mark from the current state. Called after load, file
        /// opens and the settings dialog.
        /// </summary>
        private void loadbottomTool()
        {
            // Marks the ortho toggle.
            isCheck(button_isZhengjiao, LiangGC.setting.isZhengjiao);
            // Marks the span-text toggle.
            isCheck(button_isHalfScreen, LiangGC.setting.is_showKuaTxt);
            // Marks the four-line toggle.
            isCheck(button_drawline4, LiangGC.setting.drawline4);
            // Marks the continuous bottom-bar toggle.
            isCheck(button_isDijintongchang, LiangGC.setting.isDijintongchang);
            // Marks the continuous waist-bar toggle.
            isCheck(button_isYaoJinTongChang, LiangGC.setting.isYaojintongchang);
            // Marks the no-arrangement toggle.
            isCheck(button_nopai, LiangGC.setting.ceshi_NoPai);
            // Marks the joint-zone toggle.
            isCheck(button_isJietouFenqu, LiangGC.setting.isJietouFenqu);
            // Marks the upper-bar filter button.
            isCheck(btnshangbujin, view3d[0]);
            // Marks the lower-bar filter button.
            isCheck(btnxiabujin, view3d[1]);
            // Marks the waist-bar filter button.
            isCheck(btnyaojin, view3d[2]);
            // Marks the stirrup filter button.
            isCheck(btngujin, view3d[3]);
            // Marks the step toggle.
            isCheck(btn_buchang_100, buchang == 100);
        }

        /// <summary>
        /// textBox按键事件 命令输入
        /// </summary>
        private void textBox_command1_KeyUp(object sender, KeyEventArgs e)
        {
            // Acts only on Enter (key value 13). Blank input is ignored.
            if (e.KeyValue== 13)//按下回车
            {
                // Blank input is ignored.
                if (string.IsNullOrEmpty(textBox_command1.Text.Trim())) return;
                // The line is added to the history box, which is then scrolled to its end. The
                // input box is emptied before the text is interpreted.
                if (textBox_command2.Text.Length != 0) textBox_command2.Text += "\r\n";
                textBox_command2.Text += textBox_command1.Text.Replace("\r\n", "");
                textBox_command2.Select(textBox_command2.TextLength, 0);
                textBox_command2.ScrollToCaret();
                textBox_command1.Focus();
                // Keeps the typed text before the input box is emptied.
                string str = textBox_command1.Text;
                // Empties the input box.
                textBox_command1.Text = "";
                // True when a "z" rebuild starts from a column.
                bool isZ = false;  //是否以柱开始
                // Passed to Liang.Add for typed spans; null for a "z" rebuild.
                string open_xml = @"单跨数标";
                // Leaves the 3D toolbar layout first.
                if (LiangGC.ViewType == 3) btmtool(true);
                // "a" and "b" call Liang.Add with false and true.
                if (str.Trim().ToLower() == "a")
                    LiangGC.Liang.Add(false);
                else if (str.Trim().ToLower() == "b")
                    LiangGC.Liang.Add(true);
                else
                {
                    // "z" rebuilds from the current lengths. It needs at least two members. isZ
                    // records whether the first member is a column, and open_xml is set to null.
                    if (str.Trim().ToLower() == "z")
                    {
                        // A rebuild needs at least two members.
                        if (LiangGC.Liang.lzList.Count < 2) return;
                        // Records whether the first member is a column.
                        isZ = LiangGC.Liang.lzList[0] is ZhuData;
                        // Takes the current lengths as the span text.
                        str = LiangGC.Liang.getLength();
                        // No open_xml for a rebuild.
                        open_xml = null;
                    }
                    else
                    {
                        // Other text first clears undo. Steel.Extract may take a beam name from
                        // the front of str through ref. A name other than empty or "AA" becomes
                        // the view's focus tag.
                        UndoClass.Delete_Undo();
                        // Takes a beam name from the front of str, if there is one.
                        string name = (string)Steel.Extract(13, ref str);
                        if (!(string.IsNullOrEmpty(name) || name == "AA"))
                            LiangGC.LiangView.FocusTag = name;
                    }
                    //单跨尺寸标注正则表达式
                    Regex regadd = new Regex(@"^(\d*\,)?(\d+\+?)+");
                    // The pattern allows an optional "digits," prefix and then runs of digits,
                    // each optionally followed by "+". "600,7200+600+7200" matches whole; only the
                    // matched part is passed to Liang.Add.
                    Match match = regadd.Match(str.Trim());
                    // Adds the matched span text; nothing is added when there is no match.
                    if (match.Success) LiangGC.Liang.Add(match.Value, !isZ, LiangDraw, open_xml);
                }
                // While the history box is under 20 pixels high, the splitter moves up 40 pixels
                // on each entry so the history becomes visible.
                if (textBox_command2.Height < 20)
                {
                    // Moves the splitter up 40 pixels.
                    splitContainer1.SplitterDistance = splitContainer1.SplitterDistance - 40;
                }
                // Repaints with the new spans.
                LiangDraw.DPaint();
            }
        }

        /// <summary>
        /// .jzbz文件打开
        /// </summary>
        private void openLiangUrl(string filename)
        {
            // Beams are sorted by the number taken from the first word of the label text, then by
            // GetLbh1's string, then by the number GetLbh2 finds after KL or L. Names without a
            // number sort at 900. The first beam is then loaded.
            lis_openliang = new OpenLiang(filename); //打开路径读取文件放到自定义类OpenLiang中
            // An empty file leaves the current beam and counter untouched.
            if (lis_openliang.LangS.Count == 0) return;
            lis_openliang.LangS = lis_openliang.LangS
           .OrderBy(u => GetLbh2(u.JZ.ToString().Split(' ')[0], 1))
           .ThenBy(u => GetLbh1(u.JZ.Name))
           .ThenBy(u => GetLbh2(u.JZ.Name, 2)).ToList();
            // Selects the first beam.
            open = 1;
            // Loads the selected beam.
            loadLiang();
            // Shows the counter and enables the back and next buttons.
            SetOpenLabelButton();
        }
        /// <summary>
        /// 获取梁编号前部分
        /// </summary>
        public string GetLbh1(string name)
        {
            // Returns the first three-digit run after the start or a non-digit, or else a
            // four-digit run before a non-digit or the end. "L305a" gives "305"; no match gives
            // "", which sorts first.
            return Regex.Match(name, @"(?<=^|[^\d])\d{3}|\d{4}(?=[^\d]|$)").Value;  
        }
        /// <summary>
        /// 获取梁编号数字 i=1 前部分的
        /// </summary>
        public int GetLbh2(string name, int i)
        {
            // 900 is returned whenever no number is parsed, so such names sort after lower
            // numbers.
            int a = 900;
            string str = @"";
            // Mode 1 looks only at names with "#", cutting at the first "#".
            if (i == 1 && name.Contains("#"))
            {
                // Keeps the part before the first "#".
                name = name.Split('#')[0];
                // Looks for a number after one of the listed prefixes.
                str = Regex.Match(name, @"(?<=kl|l|JZL|JZBZ|ddl|mkl|mwkl|mdd|wkl|mdkl|mwdkl)\d*\.*\@*\#").Value;
                // Parses the number when one was found.
                if(str.Length > 0) a = int.Parse(str);
            }
            else if (i == 2)
            {
                // Mode 2 takes the digits after "KL" or after a non-capital followed by "L".
                // "KL12" gives 12.
                str = Regex.Match(name, @"(?<=KL|[^A-Z][L])[0-9]*").Value;
                // Parses the number when one was found.
                if (str.Length > 0) a = int.Parse(str);
            }
            
            return a;
        }
        /// <summary>
        /// .jzbz文件读取操作
        /// </summary>
        private void loadLiang()
        {
            // Leaves the 3D toolbar layout first.
            if (LiangGC.ViewType == 3) btmtool(true);
            // open is 1-based.
            Seltetix.LiangData ld = lis_openliang.LangS[open - 1];
            // The beam and its column list are reset before the label is applied. GetLiang.JiZhong
            // reads FocusTag, built as "label count,".
            LiangGC.Liang.reSetBaseData();
            // Empties the view's column list.
            LiangGC.LiangView.lzList.Clear();
            // Builds the focus tag as "label count,".
            LiangGC.Liang.FocusTag = ld.JZ.ToString() + " " + ld.JZ.SL + ",";
            // Applies the collected label.
            GetLiang.JiZhong();
            // Takes the beam style from the label.
            LiangGC.setting.LType = LiangGC.Liang.jzbz.lType;
            // Takes the piece count from the label and shows it.
            LiangGC.setting.lsl = (int)LiangGC.Liang.jzbz.lShuLiang;
            TextBox_num.Text = LiangGC.setting.lsl.ToString();
            // Shows the beam name and section.
            label_openName.Text = LiangGC.Liang.jzbz.lName + @"-" + LiangGC.Liang.jzbz.lJieMian;
            // Width of the previous span, 0 before the first span.
            double movex = 0;
            // Walks the beam's members from the first one along Robj.
            LiangObj obj = ld.LangS[0];
            // Column and span counters; both start at 1.
            uint zhuno = 1, kuato = 1;
            while (obj != null)
            {
                // Members shorter than 50 are skipped and take no number.
                if (obj.Length < 50)
                {

                }
                else if (obj is LiangZhi)
                {
                    // A column becomes a ZhuData numbered by zhuno.
                    LiangZhi lz = obj as LiangZhi;
                    // Builds the column from its length and both side values.
                    ZhuData shuju_zhu = new ZhuData(obj.Length, lz.Ljing, lz.Rjing, zhuno);
                    // Adds the column to the beam.
                    LiangGC.Liang.Add(shuju_zhu);
                    // Moves to the next column number.
                    zhuno++;
                }
                else
                {
                    // Any other member becomes a span numbered by kuato.
                    LiangKua lk = obj as LiangKua;
                    // Builds the span from its length and its top and bottom strings.
                    KuaData shuju_kua = new KuaData(obj.Length, lk.TString, lk.BString, kuato);
                    // From the second span on, the offset is half the width change plus lk.Move. A
                    // 250-wide span after a 300-wide one with Move 0 gets (250 - 300) / 2 = -25.
                    if (movex != 0) shuju_kua.movey = (shuju_kua.Width - movex) / 2 + lk.Move;
                    // Stores this span's width for the next span.
                    movex = shuju_kua.Width;
                    // Copies each YuanBao of the span.
                    for (int i = 0; i < lk.YuanBaoCount; i++)
                    {
                        // Takes the YuanBao at index i.
                        YuanBao yuanbao = lk.GetYuanBao(i);
                        // Adds its Dist, Width and SJZ to the span.
                        shuju_kua.AddLK(yuanbao.Dist, yuanbao.Width, yuanbao.SJZ);
                    }
                    // Adds the span to the beam.
                    LiangGC.Liang.Add(shuju_kua);
                    // Moves to the next span number.
                    kuato++;
                }
                // Moves along the member chain.
                obj = obj.Robj;
            }
            // The first beam's stirrups are re-read after the members are added.
            LZCommon lzsc = LiangDraw.First(n => n is LZCommon) as LZCommon;
            // Re-reads only when an LZCommon exists.
            if (lzsc != null)
            {
                // Re-reads the first beam's stirrups.
                lzsc.FistBeam.ReadGuJin();
            }
            // Syncs the text state.
            CommonClass.TextIn();
            // Syncs the type combo with the new style.
            loadCommboxLType();
            // Undo is cleared so it cannot step into the previous beam.
            UndoClass.Delete_Undo();
        }

        /// <summary>
        /// 显示加载的工程名称
        /// </summary>
        public void SetOpenLabelButton()
        {
            // The counter reads "open/total", for example "3/10". The name label shows the label
            // text before the first "@".
            bool isadd = lis_openliang.LangS.Count > 0;
            // Shows the counter.
            label_openliang.Text = open + @"/" + lis_openliang.LangS.Count;
            // The beam now selected.
            Seltetix.LiangData ld = lis_openliang.LangS[open - 1];
            // Label text of that beam.
            string V = ld.JZ.ToString();
            // Shows the text before the first "@".
            label_openName.Text = V.Split(new string[]{"@"}, StringSplitOptions.None)[0];
            // Enables the counter only when the list has beams.
            label_openliang.Enabled = isadd;
            // Enables the back button only when the list has beams.
            button_back.Enabled = isadd;
            button_back.BackColor = System.Drawing.Color.WhiteSmoke;
            // Enables the next button only when the list has beams.
            button_next.Enabled = isadd;
            button_next.BackColor = System.Drawing.Color.WhiteSmoke;
        }
        /// <summary>
        /// 上一个图元
        /// </summary>
        private void liangback()
        {
            // Does nothing without a list or with an empty one.
            if (lis_openliang == null || lis_openliang.LangS.Count == 0) return;
            // Moving back from the first beam keeps open at 1 and skips the reload.
            open = open - 1;
            if (open < 1) { open = 1; }
            else
            {
                // Updates the counter.
                label_openliang.Text = open + @"/" + lis_openliang.LangS.Count;
                Seltetix.LiangData ld = lis_openliang.LangS[open - 1];
                // Loads the previous beam.
                loadLiang();
            }
        }
        /// <summary>
        /// 下一个图元
        /// </summary>
        private void liangnext()
        {
            // Does nothing without a list or with an empty one.
            if (lis_openliang == null || lis_openliang.LangS.Count == 0) return;
            // Moving past the last beam puts open back and skips the reload.
            open = open + 1;
            if (open > lis_openliang.LangS.Count) { open = open - 1; }
            else
            {
                // Updates the counter.
                label_openliang.Text = open + @"/" + lis_openliang.LangS.Count;
                Seltetix.LiangData ld = lis_openliang.LangS[open - 1];
                // Loads the next beam.
                loadLiang();
            }
        }
        /// <summary>
        /// 上一个图元添加按键
        /// </summary>
        private void button_back_Click(object sender, EventArgs e)
        {
            // Same as the Left key outside 3D.
            liangback();
        }
        /// <summary>
        /// 下一个图元添加按键
        /// </summary>
        private void button_next_Click(object sender, EventArgs e)
        {
            // Same as the Right key outside 3D.
            liangnext();
        }
        
        #region others
        /// <summary>
        ///  Jzbz-Xml  保存  获取
        /// </summary>
        public string GetLiangXML()
        {
            // Returns the current beam written as XML by FileEdit.
            return FileEdit.XMLWriteLiang();
        }
        /// <summary>
        /// Parses XML text and loads it like an .xml file.
        /// </summary>
        public void OpenLiangXML(string txt)
        {
            // Parses the XML text.
            XLiang xml = FileEdit.SetLiang(txt);
            // Loads the parsed beam.
            OpenLiang(xml);
        }
        public void SaveLiangXML(string txt, string path)
        {
            // Saves the text to the given path through FileEdit.
            FileEdit.SaveFile(txt, path);
        }
        public void OpenLiang(XLiang xml)
        {
            // A null XLiang loads nothing.
            if (xml != null)
            {
                // A file saved in file mode (sz == 1) rewrites default.xml with the current shared
                // settings, like saveXML.
                if (xml.setting.sz == 1)
                {
                    // Opens the settings file for writing.
                    StreamWriter sw1 = new StreamWriter(path_sz);
                    // Serialises the shared settings to XML.
                    string str1 = LSetting.WriteXML(LiangGC.setting);
                    // Writes the XML text.
                    sw1.Write(str1);
                    // Closes the writer so the file is saved.
                    sw1.Close();
                }
                // Shows the current piece count.
                TextBox_num.Text = LiangGC.setting.lsl.ToString();
                // The file's beam style and foundation-beam flag replace the form's mode. loadJCL
                // must then run so the labels and images match.
                LiangGC.setting.LType = xml.setting.LType;
                // Takes the foundation-beam flag from the file.
                LiangGC.setting.isJichuliang = xml.setting.isJichuliang;
                // Keeps the form's own flag in step.
                isjcl = LiangGC.setting.isJichuliang;
                // Takes the focus tag from the file.
                LiangGC.Liang.FocusTag = xml.LD.FocusTag;
                // Relabels the buttons for the new mode.
                loadJCL();
                // Redraws the side view.
                ViewClass.Refresh(1);
                // Syncs the type combo with the new style.
                loadCommboxLType();
                // Clears undo for the new beam.
                UndoClass.Delete_Undo();
            }
        }
        public void OpenShiqu()
        {
            // A null sender makes the collected-label step behave as part of the chain.
            button_shiqu_jzbz_Click(null, null);
        }
        #endregion

        /// <summary>
        /// Raised by ToTable with the schedule rows built by OutLiaoBiaoClass.
        /// </summary>
        public event onSetDataTableEventHandler onSetDataTable;
        /// <summary>
        /// Delegate type of onSetDataTable.
        /// </summary>
        public delegate void onSetDataTableEventHandler(System.Collections.ArrayList data);   //委托

        /// <summary>
        /// 二级捕捉事件，一定锁定大样调筋
        /// </summary>
        private CatchPt FindPointFunc(Box2D box, Point2D pt)
        {
            // A grip drag on the single selected bar snaps to lap-joint positions. Any other case
            // falls back to end catches, found by walking the columns from the first beam along
            // r_Zhu.
            if (LiangDraw.Selections.Count == 1 && LiangDraw.SelePinchS.Count==1 && (LiangDraw.Selections[0] is GangJinC || LiangDraw.Selections[0] is GangJinF))
            {
                // The grip being dragged.
                Pinch pi = LiangDraw.SelePinchS[0];
                // Height of the bar at the pointer.
                double y = 0;
                // Bar data of the selection.
                GangJin gj = null;
                // GangJinC keeps one height; GangJinF reads its height at the pointer's X.
                if (LiangDraw.Selections[0] is GangJinC)
                {
                    // Takes the bar data from GangJinC.
                    gj = (LiangDraw.Selections[0] as GangJinC).gjData;
                    // Uses the bar's one height.
                    y = gj.Y;
                }
                else
                {
                    // Takes the bar data from GangJinF.
                    gj = (LiangDraw.Selections[0] as GangJinF).GJDATA;
                    // Reads the height at the pointer's X.
                    y = (LiangDraw.Selections[0] as GangJinF).GetPoint(pt.X);
                }
                // A named grip is a joint. Its name parses to the joint index, which must lie
                // inside ListDaJie.
                if (!string.IsNullOrEmpty(pi.N))
                {
                    // Joint index from the grip's name.
                    int num = (int)EString.Val(pi.N);
                    // An index outside ListDaJie gives no snap.
                    if (num < 0 || num > gj.ListDaJie.Count - 1) return null;
                    // Starts at 20 before the real value is chosen.
                    double zj = 20;
                    // Takes ZJ from FristSJZ for the first joint or an empty list, from the last
                    // joint's rsjz for the last, and from joint num's rsjz otherwise.
                    if (num == 0 || gj.ListDaJie.Count == 0) zj = gj.FristSJZ.ZJ;
                    else if (num >= gj.ListDaJie.Count - 1) zj = gj.ListDaJie[gj.ListDaJie.Count - 1].rsjz.ZJ;
                    else zj = gj.ListDaJie[num].rsjz.ZJ;
                    // The value that caps the rounded length.
                    double maxyl = LSettingFunc.GetYuanCai(zj);
                    // Rounds half up to the step and caps at maxyl. With step 100: 249 becomes
                    // 200, 250 becomes 300.
                    Func<double, double> func = (v) => 
                    {
                        double s = v / buchang;
                        double f = Math.Truncate(s);
                        s = s - f;
                        if (s >= 0.5) f++;
                        f = f * buchang;
                        if (f > maxyl) f = maxyl;
                        return f;
                    };
                    // Falls back to a plain point at the bar's height when the index is past the
                    // last joint.
                    if(num>gj.ListDaJie.Count-1)return new CatchLatelyPoint(new Point2D(pt.X, y, 0));
                    // Half the joint's own length.
                    double n1 = gj.ListDaJie[num].length / 2;
                    // Half the length of the neighbouring joint.
                    double w1 = 0;
                    // Above the bar (more than 50 over it), the length is measured from the
                    // pointer to the next joint or the bar end. Step 100, x1 5000, pointer 3260,
                    // len 0, n1 250: c1 = 1990, rounded to 2000, snapped at 3250 with label
                    // "2000".
                    if (pt.Y > y + 50)
                    {
                        // Takes half the next joint's length when there is one.
                        if (num < gj.ListDaJie.Count-1)
                            w1 = gj.ListDaJie[num + 1].length / 2;
                        // The last joint measures to the bar end EX; others measure to the next
                        // joint.
                        double x1 = num == gj.ListDaJie.Count - 1 ? gj.EX : gj.getX(num + 2) + w1;
                        // The last joint adds eLenCount.
                        double len = num == gj.ListDaJie.Count - 1 ? gj.eLenCount : 0;
                        // Distance from the pointer to x1.
                        double c1 = x1 - pt.X;
                        // A pointer past x1 gets a plain point.
                        if (c1 < 0) return new CatchLatelyPoint(new Point2D(pt.X, y, 0));
                        // Adds len and n1 before rounding.
                        c1 = c1 + len + n1;
                        // Rounds to the step and caps it.
                        c1 = func(c1);
                        // Snaps at the rounded length and labels it with that length.
                        return new CatchJetouPoint(x1 - c1 + n1 + len, y, true, c1.ToString());
                    }
                    else
                    {
                        // Below the bar, the length is measured back from the previous joint, or
                        // from the bar start SX plus sLenCount for joint 0.
                        if(num > 0)
                            w1 = gj.ListDaJie[num - 1].length / 2;
                        // Joint 0 measures from SX; others from the previous joint.
                        double x1 = num == 0 ? gj.SX : gj.getX(num) - w1;
                        // Joint 0 adds sLenCount.
                        double len = num == 0 ? gj.sLenCount : 0;
                        // Distance from x1 to the pointer.
                        double c1 = pt.X - x1;
                        // A pointer before x1 gets a plain point.
                        if (c1 < 0) return new CatchLatelyPoint(new Point2D(pt.X, y, 0));
                        // Adds len and n1 before rounding.
                        c1 = c1 + len + n1;
                        // Rounds to the step and caps it.
                        c1 = func(c1);
                        // Snaps at the rounded length and labels it with that length.
                        return new CatchJetouPoint(c1 + x1 - n1 - len, y, false, c1.ToString());
                    }
                }
            }
            // Takes the first Liang entity in the drawing.
            Entity et = LiangDraw.First(e => e is Liang);
            // No beam means no end catch.
            if (et == null) return null;
            // Starts the walk at that beam's first column.
            LZCommon lz = (et as Liang).FistBeam;
            // The first column end that catches the point is returned.
            while (lz != null)
            {
                // Asks this column for an end catch.
                CatchPt cp = lz.FindEndCatch(box, pt);
                // Returns the first catch found.
                if (cp != null) return cp;
                // Moves to the next column.
                lz = lz.r_Zhu;
            }
            // No catch was found.
            return null;
        }

        private void Button_undo_Click(object sender, EventArgs e)
        {
            // Refresh1 runs after undo so the view shows the restored state.
            UndoClass.Undo();
            // Redraws the restored state.
            ViewClass.Refresh1();
        }

        private void Button_redo_Click(object sender, EventArgs e)
        {
            // Refresh1 runs after redo so the view shows the state.
            UndoClass.Redo();
            // Redraws the redone state.
            ViewClass.Refresh1();
        }
    }
}
