/*
 * The main window for wall-column detailing. WallData.Engineering holds the project and
 * WallData.CurrentFloor holds the floor on the canvas. While a floor is shown, its Blocks and the
 * canvas's entity list are the same list, and ShowFloor swaps them when the floor changes. Cur()
 * stamps every column on the canvas with the current floor; saving, the connection diagram,
 * stirrup counts and all outputs call it first. Menus are built from label/action pairs, and the
 * constructor ends with NewProject, so the window opens with a single empty floor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Cherry; using Bamboo;
using WallColumn.Properties;

namespace WallColumn
{
    /// <summary>
    /// 主窗口：当前层的平面画布（默认工具 ThisTool）、楼层列表、原图库与其属性表，
    /// 工程的新建/打开/保存，平面工具、连接示图、立面编辑和柱表、附表、LISP 输出。
    /// </summary>
    public class CADForm : Form
    {
        /// <summary>
        /// After ShowFloor, this canvas's Blocks list is also the current floor's Blocks, so
        /// placing or deleting columns changes the floor directly.
        /// </summary>
        public Drawing drawing = new Drawing { Dock = DockStyle.Fill, BackColor = System.Drawing.Color.Black };
        public ListBox FloorList = new ListBox { Dock = DockStyle.Top, Height = 120, FormattingEnabled = true };
        public ListBox KuList = new ListBox { Dock = DockStyle.Fill, FormattingEnabled = true };
        public PropertyGrid Grid = new PropertyGrid { Dock = DockStyle.Bottom, Height = 220, ToolbarVisible = false };
        ContextMenuStrip menu = new ContextMenuStrip();
        ToolStripMenuItem layer = new ToolStripMenuItem("图层");
        /// <summary>
        /// These three checkboxes are read at click time and passed to every table output.
        /// </summary>
        ToolStripMenuItem isTU = new ToolStripMenuItem("含大样图") { CheckOnClick = true, Checked = true };
        ToolStripMenuItem isBook = new ToolStripMenuItem("含钢筋表") { CheckOnClick = true, Checked = true };
        ToolStripMenuItem isSl = new ToolStripMenuItem("仅选中的") { CheckOnClick = true };
        /// <summary>箍筋套数 "a,b"（柱表(捆)与附表用），空为不出箍筋</summary>
        public ToolStripTextBox GSL = new ToolStripTextBox { Text = "" };
        /// <summary>附表竖筋：键=底锚,长度,顶锚;…（键为 规格+isG/isS、规格 或 isG/isS）</summary>
        public ToolStripTextBox FuBiao = new ToolStripTextBox { Text = "isG=0,3000,0;isS=0,3000,0", Width = 200 };
        /// <summary>
        /// An empty name means the project has never been saved or opened, so 保存 asks for a path
        /// first.
        /// </summary>
        public string FileName = "";

        public CADForm()
        {
            Text = "墙柱大样";
            Width = 1200; Height = 800;
            MenuStrip ms = new MenuStrip();
            // Each label is followed by its action. The casts are needed because the pairs travel
            // as params object[].
            Menu(ms, "文件", "新建", (Action)NewProject, "打开", (Action)(() => Dialog(new OpenFileDialog(), OpenProject)),
                "保存", (Action)(() => { if (FileName == "") Dialog(new SaveFileDialog(), SaveProject); else SaveProject(FileName); }),
                "另存为", (Action)(() => Dialog(new SaveFileDialog(), SaveProject)), "导入图形", (Action)(() => Dialog(new OpenFileDialog(), ImportCAD)), "退出", (Action)Close);
            // AddFloor returns a Floor, so it is wrapped to fit Action. The floor list is
            // refreshed only when the floor dialog is confirmed, because the list shows the name
            // and elevation.
            Menu(ms, "楼层", "添加楼层", (Action)(() => AddFloor()), "删除楼层", (Action)DeleteFloor,
                "楼层设置", (Action)(() => { if (WallData.CurrentFloor != null && EditFields(WallData.CurrentFloor, "楼层", "Name", "SBGAO", "CENGAO", "CENSU")) ListFloors(); }),
                "本层规则", (Action)(() => { if (WallData.CurrentFloor != null) EditFields(WallData.CurrentFloor.Setting, "本层规则"); }),
                "工程规则", (Action)(() => EditFields(WallData.Engineering.Setting, "工程规则")));
            Menu(ms, "柱", "放置柱", (Action)(() => PlaceSection(KuList.SelectedItem as DayangE)), "复制柱", (Action)(() => Tool(new 复制柱(Cur()))),
                "框选柱(镜像)", (Action)(() => Tool(new 框选柱())), "匹配", (Action)(() => Tool(new PipeiTool())), "原点定位", (Action)(() => Tool(new 原点定位())),
                "提取图层", (Action)(() => Tool(new 提取图层(layer, "选择图层", "图层"))), "删除该图层", (Action)(() => { drawing.RemoveAll(e => e.Layer == layer.Tag as string); drawing.DPaint(); }),
                "打印", (Action)(() => Tool(new 打印())), "立面编辑", (Action)OpenEditForm, "连接示图", (Action)(() => { Cur(); new ConnectForm().ShowDialog(); }));
            // The connection-diagram switch is saved to user settings every time it is toggled.
            ToolStripMenuItem yy = new ToolStripMenuItem("应用连接图") { CheckOnClick = true, Checked = Settings.Default.YINGYONG };
            yy.CheckedChanged += (s, e) => { Settings.Default.YINGYONG = yy.Checked; Settings.Default.Save(); };
            // Every output goes through Cur(), so the columns carry the current floor before the
            // table is built.
            Menu(ms, "输出", "柱表(卷)", (Action)(() => Cur().OutRowS_T(isTU.Checked, isBook.Checked, isSl.Checked)),
                "柱表(捆)", (Action)(() => Cur().OutRowS_B(GetGSL(), isTU.Checked, isBook.Checked, isSl.Checked)),
                "附表", (Action)(() => Cur().OutRowS_N(GetLS(), true, GetGSL(), isTU.Checked, isBook.Checked, isSl.Checked)),
                "箍筋套数", (Action)GuJinSL, "LISP", (Action)(() => Dialog(new SaveFileDialog { Filter = "LISP|*.lsp" }, p => File.WriteAllText(p, LispText()))));
            ((ToolStripMenuItem)ms.Items[3]).DropDownItems.AddRange(new ToolStripItem[] { new ToolStripSeparator(), isTU, isBook, isSl, yy, new ToolStripLabel("箍筋套数 a,b"), GSL, new ToolStripLabel("附表竖筋"), FuBiao });
            ((ToolStripMenuItem)ms.Items[2]).DropDownItems.Add(layer);
            menu.Items.Add("立面编辑", null, (s, e) => OpenEditForm());
            menu.Items.Add("删除", null, (s, e) => { drawing.Remove(drawing.SeleEntity); drawing.DPaint(); });
            // The canvas drops this menu as soon as it opens. SetMenuStrip(true) must run again
            // before the next right-click shows it.
            menu.Opening += (s, e) => SetMenuStrip(false);

            Panel left = new Panel { Dock = DockStyle.Left, Width = 260 };
            FlowLayoutPanel bt = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 60 };
            // InputBox returns an empty string when cancelled, so nothing is created in that case.
            bt.Controls.Add(Button("新建截面", () => { string s = Microsoft.VisualBasic.Interaction.InputBox("外框：宽x高（如 600x400）或 D直径", "新建截面", "600x400"); if (s != "") EditSection(NewSection(s), false); }));
            bt.Controls.Add(Button("编辑截面", () => { if (KuList.SelectedItem != null) EditSection((DayangE)KuList.SelectedItem, true); }));
            bt.Controls.Add(Button("删除截面", () => { WallData.Engineering.DayangKu.Remove(KuList.SelectedItem as DayangE); ListKu(); }));
            bt.Controls.Add(Button("放置", () => PlaceSection(KuList.SelectedItem as DayangE)));
            left.Controls.AddRange(new Control[] { KuList, Grid, bt, FloorList });
            Controls.AddRange(new Control[] { drawing, left, ms });
            MainMenuStrip = ms;
            // ListFloors sets SelectedItem to the current floor, which raises this event again.
            // The current-floor check stops ShowFloor from being re-entered.
            FloorList.SelectedIndexChanged += (s, e) => { if (FloorList.SelectedItem != null && FloorList.SelectedItem != WallData.CurrentFloor) ShowFloor((Floor)FloorList.SelectedItem); };
            // A floor shows as its name followed by its bottom elevation, e.g. "第2层  3.600".
            FloorList.Format += (s, e) => { Floor f = (Floor)e.ListItem; e.Value = f.Name + "  " + f.SBGAO.ToString("0.000"); };
            KuList.Format += (s, e) => { DayangE d = (DayangE)e.ListItem; e.Value = d.Name + "  " + d.SGao + "~" + d.EGao; };
            KuList.SelectedIndexChanged += (s, e) => Grid.SelectedObject = KuList.SelectedItem;
            // The grid edits the library section directly. The list is redrawn so a changed name
            // or elevation range shows at once.
            Grid.PropertyValueChanged += (s, e) => KuList.Refresh();

            SHX.OpenFontFile(Application.StartupPath);
            // The default tool the canvas uses when no other tool is active.
            drawing.UpTool = new ThisTool(this);
            NewProject();
        }

        static void Menu(MenuStrip ms, string t, params object[] a)
        {
            ToolStripMenuItem m = new ToolStripMenuItem(t);
            // f is declared inside the loop, so each menu item keeps its own action.
            for (int i = 0; i < a.Length; i += 2) { Action f = (Action)a[i + 1]; m.DropDownItems.Add((string)a[i], null, (s, e) => f()); }
            ms.Items.Add(m);
        }
        static Button Button(string t, Action f) { Button b = new Button { Text = t, Width = 80 }; b.Click += (s, e) => f(); return b; }
        /// <summary>
        /// The callback runs only when the dialog returns OK.
        /// </summary>
        static void Dialog(FileDialog d, Action<string> f) { if (d.ShowDialog() == DialogResult.OK) f(d.FileName); }
        /// <summary>
        /// Gives the canvas keyboard focus so the new tool receives key input.
        /// </summary>
        void Tool(ToolBase t) { drawing.Tool = t; drawing.Focus(); }

        /// <summary>当前层（平面上的柱都挂到该层）</summary>
        public Floor Cur()
        {
            Floor f = WallData.CurrentFloor;
            // With no current floor, nothing is stamped and null is returned.
            if (f != null) foreach (DayangT d in drawing.OfType<DayangT>()) d.Floor = f;
            return f;
        }

        #region 工程与楼层
        public void NewProject()
        {
            // The old project is replaced outright. AddFloor then creates and shows the first
            // floor.
            WallData.Engineering = new Engineering();
            FileName = "";
            AddFloor();
            ListKu();
        }
        public void OpenProject(string p)
        {
            // The file is read into a new Engineering first, so if OpenFile throws, the current
            // project stays in place.
            Engineering g = new Engineering();
            g.OpenFile(p);
            WallData.Engineering = g;
            FileName = p;
            ListKu();
            // A project with no floors gives null here, and ShowFloor then shows an empty canvas.
            ShowFloor(g.Blocks.FirstOrDefault());
        }
        /// <summary>存为压缩的 &lt;Engi&gt; 文本</summary>
        public void SaveProject(string p)
        {
            // Stamps the columns with their floor before the project is turned into text.
            Cur();
            File.WriteAllBytes(p, ZAN.Narrow(WallData.Engineering.ToString()));
            FileName = p;
        }
        /// <summary>在最上层之上添加一层，层底标高接上层顶</summary>
        public Floor AddFloor()
        {
            Engineering g = WallData.Engineering;
            Floor t = g.Blocks.LastOrDefault();
            Floor f = new Floor { Name = "第" + (g.Blocks.Count + 1) + "层" };
            // The new floor starts at the top floor's bottom plus storey height × storey count.
            // For example, 0 + 3.6 × 2 = 7.2. The name counts from the existing floors, e.g. 第3层
            // when two exist.
            if (t != null) f.SBGAO = t.SBGAO + t.CENGAO * t.CENSU;
            g.Add(f);
            ShowFloor(f);
            return f;
        }
        void DeleteFloor()
        {
            Floor f = WallData.CurrentFloor;
            // At least one floor is always kept.
            if (f == null || WallData.Engineering.Blocks.Count < 2) return;
            WallData.Engineering.Blocks.Remove(f);
            // Cleared so ShowFloor does not write the canvas back into a floor that was just
            // removed.
            WallData.CurrentFloor = null;
            ShowFloor(WallData.Engineering.Blocks[0]);
        }
        /// <summary>画布换成该层；画布的图元表即该层的 Blocks</summary>
        public void ShowFloor(Floor f)
        {
            Floor c = WallData.CurrentFloor;
            // The outgoing floor gets a copy of the canvas contents and its zoom, but only if it
            // is still in the project.
            if (c != null && WallData.Engineering.Blocks.Contains(c)) { Cur(); c.Blocks = drawing.Blocks.ToList(); c.Zoom = drawing.ZoomNum; }
            WallData.CurrentFloor = f;
            // The canvas loads a copy of the floor's list. The next line then makes the floor's
            // Blocks the canvas's own list.
            drawing.InFile(f == null ? new List<Entity>() : f.Blocks.ToList());
            if (f != null) { f.Blocks = drawing.Blocks; drawing.ZoomNum = f.Zoom; }
            // Cancels any running tool.
            drawing.Tool = null;
            ListFloors();
            drawing.ShowAll();
        }
        void ListFloors()
        {
            FloorList.Items.Clear();
            FloorList.Items.AddRange(WallData.Engineering.Blocks.ToArray());
            FloorList.SelectedItem = WallData.CurrentFloor;
        }
        void ListKu()
        {
            KuList.Items.Clear();
            KuList.Items.AddRange(WallData.Engineering.DayangKu.ToArray());
        }
        /// <summary>读入 CAD 图形（&lt;Data&gt; 下的 Cherry 图元）替换本层</summary>
        public void ImportCAD(string p)
        {
            Floor f = Cur();
            // Detaches the floor's list from the canvas before the imported entities are added to
            // it.
            f.Blocks = f.Blocks.ToList();
            f.AddEntityS(ZAN.XmlNode(File.ReadAllText(p)));
            // Cleared so ShowFloor does not overwrite the floor's new list with the old canvas
            // contents.
            WallData.CurrentFloor = null;
            ShowFloor(f);
        }
        /// <summary>按字段名编辑对象（Setting 的全部公有字段，或给出的字段/属性）</summary>
        public static bool EditFields(object o, string title, params string[] names)
        {
            Type t = o.GetType();
            // With no names, every public field is edited; otherwise the first member found under
            // each name is used.
            List<MemberInfo> ms = names.Length == 0 ? t.GetFields().Cast<MemberInfo>().ToList() : names.Select(n => t.GetMember(n)[0]).ToList();
            // The dialog grows by 26 pixels for each member.
            Form f = new Form { Text = title, Width = 320, Height = 60 + 26 * ms.Count, FormBorderStyle = FormBorderStyle.FixedDialog };
            List<TextBox> ts = new List<TextBox>();
            for (int i = 0; i < ms.Count; i++)
            {
                object v = ms[i] is FieldInfo ? ((FieldInfo)ms[i]).GetValue(o) : ((PropertyInfo)ms[i]).GetValue(o, null);
                f.Controls.Add(new Label { Text = ms[i].Name, Left = 8, Top = 8 + 26 * i, Width = 80 });
                // Concatenating with "" turns a null value into an empty box.
                ts.Add(new TextBox { Text = v + "", Left = 90, Top = 6 + 26 * i, Width = 200 });
            }
            Button ok = new Button { Text = "确定", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            f.Controls.AddRange(ts.ToArray());
            f.Controls.Add(ok);
            f.AcceptButton = ok;
            // Closing the dialog any way other than OK leaves the object unchanged and returns
            // false.
            if (f.ShowDialog() != DialogResult.OK) return false;
            for (int i = 0; i < ms.Count; i++)
            {
                Type mt = ms[i] is FieldInfo ? ((FieldInfo)ms[i]).FieldType : ((PropertyInfo)ms[i]).PropertyType;
                // Setting_F is built from its text; every other type goes through
                // Convert.ChangeType. Text that cannot convert throws, and members before it are
                // already written.
                object v = mt == typeof(Setting_F) ? new Setting_F(ts[i].Text) : Convert.ChangeType(ts[i].Text, mt);
                if (ms[i] is FieldInfo) ((FieldInfo)ms[i]).SetValue(o, v); else ((PropertyInfo)ms[i]).SetValue(o, v, null);
            }
            return true;
        }
        #endregion

        #region 截面
        /// <summary>新截面：外框 "宽x高" 为以原点为中心的矩形，"D直径" 为圆</summary>
        public DayangE NewSection(string s)
        {
            // Names the section "Z" plus the library size + 1, e.g. Z4 when three sections exist.
            DayangE d = new DayangE("Z" + (WallData.Engineering.DayangKu.Count + 1));
            s = s.Trim().ToUpper();
            // ToUpper turns "x" into "X", which makes splitting on 'X' work. For example,
            // "600x400" gives [600, 400], a box with corners at ±300, ±200. "D500" gives [500], a
            // circle of radius 250.
            double[] v = s.TrimStart('D').Split('X', '*', '×').Select(a => ZAN.CDbl(a)).ToArray();
            if (s.StartsWith("D")) d.Blocks.Add(new ColumnArc(v[0] / 2));
            else d.Blocks.Add(new ColumnBox(new Point2D(-v[0] / 2, -v[1] / 2), new Point2D(v[0] / 2, -v[1] / 2), new Point2D(v[0] / 2, v[1] / 2), new Point2D(-v[0] / 2, v[1] / 2)));
            return d;
        }
        /// <summary>截面编辑器确定后存入原图库</summary>
        public void EditSection(DayangE d, bool edit)
        {
            // DaYanEdit is used for existing sections, so no corner bars are added to them.
            DaYanForm f = edit ? new DaYanEdit(d) : new DaYanForm(d);
            if (f.ShowDialog() != DialogResult.OK) return;
            // A new section is added once. An edited one is already in the library and was changed
            // in place.
            if (!WallData.Engineering.DayangKu.Contains(d)) WallData.Engineering.DayangKu.Add(d);
            ListKu();
            KuList.SelectedItem = d;
        }
        /// <summary>放置原图库的截面（同 复制柱 从原图库取柱）</summary>
        public void PlaceSection(DayangE d)
        {
            if (d == null || Cur() == null) return;
            Tool(new 放置柱(WallData.CurrentFloor));
            // The placed column is built from the library section's text form rather than from the
            // library object itself.
            DayangT dy = new DayangT(ZAN.XmlNode(new DayangT(d).ToString()));
            dy.SetInPoint = 0;
            drawing.DrawEntity = dy;
        }
        #endregion

        /// <summary>选中的柱（无选中为本层全部柱）的 LISP，并接连接示图</summary>
        public string LispText()
        {
            List<DayangT> ds = drawing.Selections.OfType<DayangT>().ToList();
            // With nothing selected, every column on the canvas is written.
            if (ds.Count == 0) ds = drawing.OfType<DayangT>();
            string s = string.Concat(ds.Select(d => d.LispText(0, 0, "0")));
            // The connection diagram is appended with a −5000 offset.
            return s + WallData.Engineering.LianJieLispText(0, -5000, "0");
        }
        /// <summary>
        /// Blank parts are skipped and each value is truncated to an int. For example, "3,,4.7"
        /// gives [3, 4].
        /// </summary>
        List<int> Ints(string s) { return s.Split(',').Where(a => a.Trim() != "").Select(a => (int)ZAN.CDbl(a)).ToList(); }
        /// <summary>
        /// Anything other than exactly two numbers gives null. For example, "2" or an empty box
        /// both give null.
        /// </summary>
        int[] GetGSL() { List<int> v = Ints(GSL.Text); return v.Count == 2 ? v.ToArray() : null; }
        SortedList<string, int[]> GetLS()
        {
            SortedList<string, int[]> l = new SortedList<string, int[]>();
            // Parts without '=' are ignored, and a later duplicate key replaces an earlier one.
            // For example, "isG=0,3000,0" maps isG to [0, 3000, 0].
            foreach (string a in FuBiao.Text.Split(';').Where(a => a.Contains("="))) l[a.Split('=')[0].Trim()] = Ints(a.Split('=')[1]).ToArray();
            return l;
        }
        /// <summary>按本层附表标注收集箍筋种类，编辑各种的套数</summary>
        void GuJinSL()
        {
            // Reuses the existing stirrup-count data if there is any, and stores it back before
            // the count dialog opens.
            GuJinTaoZengData d = WallData.GuJinTaoZengData ?? new GuJinTaoZengData();
            Cur().SetGuJinTaoZengDataB(d, isSl.Checked);
            WallData.GuJinTaoZengData = d;
            new GuJinSLForm().ShowDialog();
        }

        public void SetMenuStrip(bool f)
        {
            drawing.ContextMenuStrip = f ? menu : null;
        }
        /// <summary>选中柱的立面编辑（EVForm）</summary>
        public void OpenEditForm()
        {
            DayangT d = drawing.SeleEntity as DayangT;
            // Needs a selected column and a current floor. After the dialog, the column's
            // Created() runs and the canvas repaints.
            if (d == null || Cur() == null) return;
            new EVForm(d, WallData.CurrentFloor).ShowDialog();
            d.Created();
            drawing.DPaint();
        }
    }
}
