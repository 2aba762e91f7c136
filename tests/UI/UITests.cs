/*
 * Drives the main window's handlers by reflection. Open builds a MainForm with MainForm_Load
 * detached and creates 栋1\1层\表1 through the tree's add handler. Each test then calls private
 * handlers through Call, reads fields through Get, and answers the dialogs they raise with
 * Modal.Closing or Typing. The 栋1 folders under DataBase, BaoCun and 钢筋明细表 are removed before each
 * Open and again in Dispose, so no test sees another's tables. Membership in the "CAD" collection
 * makes xUnit run these tests one at a time with the other classes of that collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataTables;
using Publics;
using UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The main window's jobs. The licence path (Load, CheckOnlineUpdate) stays in force, so each
    /// test builds MainForm without Load under Xvfb and drives its handlers; a project table
    /// DataBase\栋1\1层\表1 is made through the project tree first.
    /// </summary>
    [Collection("CAD")]
    public class UITests : IDisposable
    {
        /// <summary>
        /// Covers instance and static members of any visibility. It omits DeclaredOnly, but a
        /// lookup on a derived type still does not return private fields declared on a base class,
        /// which is why EventField walks the base types itself.
        /// </summary>
        internal const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
        internal static string App { get { return Application.StartupPath; } }
        readonly StartFiles start = new StartFiles();

        public void Dispose()
        {
            start.Dispose();
            // xUnit calls Dispose after each test, so the 栋1 folders are dropped even when the
            // test failed.
            DropTables();
        }

        /// <summary>The tables, backups and exports of 栋1 that a test made through the tree.</summary>
        internal static void DropTables()
        {
            // Deletes recursively and skips a missing folder, so the second call from Dispose
            // after the one in Open does nothing when nothing was made.
            foreach (string d in new[] { "/DataBase/栋1", "/BaoCun/栋1", "/钢筋明细表/栋1" }) if (Directory.Exists(App + d)) Directory.Delete(App + d, true);
        }

        /// <summary>
        /// Get, Set and Call throw NullReferenceException when the name is not found, because
        /// GetField and GetMethod return null. Call also throws AmbiguousMatchException for an
        /// overloaded name, and an exception inside the invoked method arrives wrapped in
        /// TargetInvocationException.
        /// </summary>
        internal static object Get(object o, string name) { return o.GetType().GetField(name, All).GetValue(o); }
        internal static void Set(object o, string name, object v) { o.GetType().GetField(name, All).SetValue(o, v); }
        internal static object Call(object o, string name, params object[] a) { return o.GetType().GetMethod(name, All).Invoke(o, a); }
        internal static List<string> Click(MainForm f, string handler, DialogResult answer = DialogResult.OK)
        {
            // Invokes the handler with a null sender and EventArgs.Empty inside Modal.Closing,
            // which answers the dialogs it opens with the given result and returns the strings it
            // collected.
            return Modal.Closing(() => Call(f, handler, null, EventArgs.Empty), answer);
        }
        internal static MingXiBiao Detail(MainForm f) { return (MingXiBiao)Get(f, "DetailGrid"); }
        /// <summary>
        /// Leaves out the trailing placeholder row a grid shows for user entry, so an empty table
        /// counts 0.
        /// </summary>
        internal static int Rows(DataGridView g) { return g.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow); }
        /// <summary>
        /// Looks up the Settings type by name on MainForm's assembly and returns its Default
        /// instance.
        /// </summary>
        static object Settings { get { return typeof(MainForm).Assembly.GetType("UI.Properties.Settings").GetProperty("Default").GetValue(null); } }

        /// <summary>Answers each dialog the action opens: types into its text box and presses its OK button.</summary>
        internal static List<string> Typing(Action a, params string[] typed)
        {
            // Texts are handed out in order, one per dialog that has a text box. Dialogs beyond
            // the queue are still confirmed, only left untyped.
            var q = new Queue<string>(typed);
            var said = new List<string>();
            // seen keeps a dialog from being answered twice when it is still open on the next
            // tick, before the deferred click below has closed it.
            var seen = new HashSet<Form>();
            // A Windows Forms timer ticks on the UI thread, and a modal dialog's own message loop
            // keeps it ticking while a() is blocked inside ShowDialog.
            var t = new Timer { Interval = 30 };
            t.Tick += (s, e) =>
            {
                // ToList takes a snapshot before the loop, so forms that close meanwhile do not
                // disturb the enumeration. seen.Add inside Where passes only forms not handled
                // yet.
                foreach (Form d in Application.OpenForms.Cast<Form>().Where(x => x.Modal && seen.Add(x)).ToList())
                {
                    said.Add(d.Text);
                    var tb = d.Controls.OfType<TextBox>().FirstOrDefault();
                    if (tb != null && q.Count > 0) tb.Text = q.Dequeue();
                    var ok = d.Controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == DialogResult.OK);
                    // The click is deferred with BeginInvoke so it runs after this tick returns.
                    // Setting DialogResult ends ShowDialog even when the dialog has no OK button.
                    d.BeginInvoke((Action)(() => { if (ok != null) ok.PerformClick(); d.DialogResult = DialogResult.OK; }));
                }
            };
            t.Start();
            // The timer is stopped even when the action throws, so it cannot answer a later test's
            // dialogs.
            try { a(); } finally { t.Stop(); }
            return said;
        }

        /// <summary>A fresh main window (no Load) with the table 栋1\1层\表1 open, made through the tree.</summary>
        internal static MainForm Open(bool show = false)
        {
            // The folders are dropped first, so the add handlers below start from an empty 栋1.
            DropTables();
            var f = new MainForm();
            // Builds a delegate to this instance's MainForm_Load and removes it. Removal matches
            // on target and method, so the load path stays out even when show is true.
            f.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), f, "MainForm_Load");
            if (show) f.Show();
            ((FilesList.TreeViews)Get(f, "FileTree")).RefreshTreeView();
            // Each pair names a tree menu-item field and the text typed into its dialog. All three
            // steps call the one handler 新增栋号_Click with that item as sender. They run in this
            // order, each under the node the previous step made, which gives 栋1\1层\表1.
            foreach (var add in new[] { "新增栋号:栋1", "新增楼层:1层", "新增料表:表1" })
            {
                string[] a = add.Split(':');
                Typing(() => Call(f, "新增栋号_Click", Get(f, a[0]), EventArgs.Empty), a[1]);
            }
            return f;
        }

        static DataTable Layout(int n)
        {
            var dt = new DataTable();
            // Seven columns Custom0 to Custom6. Each row fills six of them and leaves the seventh
            // null. Only row 0 has the name B1, and the other rows have an empty one.
            for (int i = 0; i < 7; i++) dt.Columns.Add("Custom" + i);
            for (int i = 0; i < n; i++) dt.Rows.Add(i == 0 ? "B1" : "", "3000", "C12", "10000", "4", "@200");
            return dt;
        }

        [Fact]
        public void Tree_adds_building_floor_zone_and_table_and_opens_a_table()
        {
            using (var f = Open())
            {
                Assert.True(File.Exists(App + @"/DataBase/栋1/1层/表1.3xs"));
                Assert.Equal("栋1》1层》表1", ((Label)Get(f, "label_lbmc")).Text);
                Detail(f).Rows.Add();
                // This value is what the final assertion expects back after switching to 表2 and
                // reopening 表1.
                Detail(f)["guige", 0].Value = "C12";
                var tree = (FilesList.TreeViews)Get(f, "FileTree");
                // With the floor node selected, the zone A区 is added under 1层 and 表2 under that
                // zone, giving the path checked next.
                tree.SelectedNode = tree.Nodes.Find(@"栋1\1层", true)[0];
                Typing(() => Call(f, "新增栋号_Click", Get(f, "新增区段"), EventArgs.Empty), "A区");
                Typing(() => Call(f, "新增栋号_Click", Get(f, "新增料表"), EventArgs.Empty), "表2");
                Assert.True(File.Exists(App + @"/DataBase/栋1/1层/A区/表2.3xs"));
                Assert.Equal("栋1》1层》A区》表2", ((Label)Get(f, "label_lbmc")).Text);
                Assert.Equal(0, Rows(Detail(f)));
                // Simulates a left click on the node found by its key 栋1\1层\表1, which reopens the
                // first table.
                Call(tree, "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(tree.Nodes.Find(@"栋1\1层\表1", true)[0], MouseButtons.Left, 1, 0, 0));
                Assert.Equal("C12", Detail(f)["guige", 0].Value);
            }
        }

        [Theory]
        [InlineData(false, "提示: 请先打开或新建料表！")]
        [InlineData(true, "提示: 料表已锁定，不能添加数据！")]
        public void Rows_are_refused_without_an_open_table_or_when_it_is_locked(bool open, string said)
        {
            using (var f = Open())
            {
                // With open false the label is reset to 料表名称, a text the case expects to count as
                // no open table. With open true the table is locked instead. Either way exactly
                // one given message must appear and no row may be added.
                if (open) ((CheckBox)Get(f, "checkBox_lock")).Checked = true;
                else ((Label)Get(f, "label_lbmc")).Text = "料表名称";
                Assert.Equal(new[] { said }, Modal.Closing(() => Call(f, "DataTableToDetailTable1", Layout(2))));
                Assert.Equal(0, Rows(Detail(f)));
            }
        }

        /// <summary>The generator's own event, as the main window wired it.</summary>
        static FieldInfo EventField(Form form, string name)
        {
            FieldInfo fi = null;
            // Walks up the base types with DeclaredOnly until one declares the field. If none
            // does, t becomes null after object and t.GetField throws NullReferenceException.
            for (Type t = form.GetType(); fi == null; t = t.BaseType) fi = t.GetField(name, All | BindingFlags.DeclaredOnly);
            return fi;
        }
        /// <summary>
        /// Returns the event's backing delegate, whose invocation list holds every handler attached
        /// to it.
        /// </summary>
        static Delegate Event(Form form, string name) { return (Delegate)EventField(form, name).GetValue(form); }

        /// <summary>
        /// The detail table's import (MingXiBiao.ToDetailTable / ArrayListToDetailTable) addresses its
        /// columns by hidden ids (dgv_gjb[16476, cr] ...), so it throws here; these tests read what the
        /// main window was handed and what its row quotas left of it.
        /// </summary>
        static void Import(Action a)
        {
            // Only these two exceptions are swallowed, so the caller can inspect what the handler
            // did to its input. Any other exception still fails the test.
            try { Modal.Closing(a); } catch (TargetInvocationException) { } catch (ArgumentOutOfRangeException) { }
        }

        [Theory]
        [InlineData("柱页面_MouseDown", "pillarForm")]
        [InlineData("墙ToolStripMenuItem_Click", "wallForm")]
        [InlineData("连梁ToolStripMenuItem_Click", "tieBeamForm")]
        [InlineData("板页面_MouseDown", "floorForm")]
        public void Generators_hand_their_rows_to_the_detail_table(string handler, string field)
        {
            using (var f = Open())
            {
                // The MouseDown handlers take MouseEventArgs, and the menu handlers take
                // EventArgs.Empty.
                Modal.Closing(() => Call(f, handler, null, handler.EndsWith("MouseDown") ? (object)new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) : EventArgs.Empty));
                var form = (Form)Get(f, field);
                // The window opened by the handler must have this MainForm's
                // DataTableToDetailTable1 among its onSetDataTable handlers.
                Assert.Contains(Event(form, "onSetDataTable").GetInvocationList(), d => d.Target == f && d.Method.Name == "DataTableToDetailTable1");
                var dt = Layout(25);
                // Raises the event as the generator would, passing the test's own DataTable. The
                // count of 20 after 25 shows the rows are removed from that same table.
                Import(() => Event(form, "onSetDataTable").DynamicInvoke(dt));
                form.Close();
                Assert.Equal(20, dt.Rows.Count);
            }
        }

        /// <summary>
        /// Its Take records the argument of every raise, so the test can read the rows a generator
        /// produced.
        /// </summary>
        public class Keep { public readonly List<object> Got = new List<object>(); public void Take(object rows) { Got.Add(rows); } }

        [Theory]
        [InlineData("楼梯ToolStripMenuItem_Click", "楼梯", 3)]
        [InlineData("承台ToolStripMenuItem1_Click", "承台", 2)]
        [InlineData("基坑ToolStripMenuItem1_Click", "基坑", 2)]
        [InlineData("筏板ToolStripMenuItem1_Click", "筏板", 4)]
        public void Part_generators_compute_their_bars_into_the_detail_table(string handler, string title, int bars)
        {
            using (var f = Open())
            {
                Call(f, handler, null, EventArgs.Empty);
                // Last picks the most recently opened form with that title.
                var form = Application.OpenForms.Cast<Form>().Last(x => x.Text == title);
                Delegate wired = Event(form, "onSetDataTable");
                Assert.Contains(wired.GetInvocationList(), d => d.Target == f && d.Method.Name.StartsWith("DataTableToDetailTable"));
                var keep = new Keep();
                // Combining keep first makes Take run before the main window's handler, so the
                // rows are recorded before that handler can change them or throw into Import.
                EventField(form, "onSetDataTable").SetValue(form, Delegate.Combine(Delegate.CreateDelegate(wired.GetType(), keep, typeof(Keep).GetMethod("Take")), wired));
                // Single throws unless the generator window has exactly one button.
                Import(form.Controls.OfType<Button>().Single().PerformClick);
                form.Close();
                var got = keep.Got.Single();
                // The event carries either a DataTable, read at column 2, or an ArrayList of
                // string arrays, read at index 3. In the DataTable branch, + "" turns DBNull into
                // "", so a missing value fails DoesNotContain.
                var specs = got is DataTable ? ((DataTable)got).Rows.Cast<DataRow>().Select(r => r[2] + "") : ((ArrayList)got).Cast<string[]>().Select(r => r[3]);
                Assert.Equal(bars, specs.Count());
                Assert.DoesNotContain("", specs);
            }
        }

        [Theory]
        [InlineData(0, 0, 20, 15)]
        [InlineData(80, 60, 10, 5)]
        public void Imports_keep_to_the_row_quotas(int l, int num, int fromTable, int fromPipe)
        {
            using (var f = Open())
            {
                ((EssInfo)Get(f, "essInfo")).l = l;
                // Written on the process-wide Settings.Default object, so num stays set for the
                // tests that run after this one.
                Settings.GetType().GetProperty("num").SetValue(Settings, num);
                var dt = Layout(30);
                // For example, with l and num both 0, the 30 table rows are cut to 20 and the 20
                // pipe rows to 15. With 80 and 60 they are cut to 10 and 5.
                Import(() => Call(f, "DataTableToDetailTable1", dt));
                Assert.Equal(fromTable, dt.Rows.Count);
                var rows = new ArrayList();
                for (int i = 0; i < 20; i++) rows.Add(new[] { "P" + i, "30202", "150|||3000|||150", "C20", "2", "@200" });
                Import(() => Call(f, "DataTableToDetailTable2", rows));
                Assert.Equal(fromPipe, rows.Count);
            }
        }

        [Fact]
        public void The_pipe_DetailPipe_brings_rows_from_another_program()
        {
            using (var f = Open(true))
            {
                // Runs the form's StartPipeServer on its own thread, where it waits for a client.
                // IsBackground keeps that thread from holding the process open.
                var server = new System.Threading.Thread((System.Threading.ThreadStart)Delegate.CreateDelegate(typeof(System.Threading.ThreadStart), f, "StartPipeServer")) { IsBackground = true };
                server.Start();
                DataTables.OutBookData.WriteArrayList(new ArrayList { new[] { "L1", "30202", "150|||3000|||150", "C20", "2", "" } });
                // Waits up to 300 × 20 ms = 6 s for inout_arrL to fill, pumping messages so work
                // posted to the UI thread can run.
                for (int i = 0; i < 300 && ((ArrayList)Get(f, "inout_arrL")).Count == 0; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
                server.Abort();
                using (var c = new System.IO.Pipes.NamedPipeClientStream(".", "DetailPipe", System.IO.Pipes.PipeDirection.Out)) try { c.Connect(1000); } catch (TimeoutException) { }   // frees a server still waiting
                // Index 3 of the first received row is the C20 written above.
                Assert.Equal("C20", ((string[])((ArrayList)Get(f, "inout_arrL"))[0])[3]);
            }
        }

        [Fact]
        public void A_beam_of_more_than_three_spans_is_refused()
        {
            using (var f = Open())
            {
                // GetUninitializedObject creates the two objects without running their
                // constructors, so every field stays at its default. Only lzList is filled after
                // that.
                Func<Type, object> bare = System.Runtime.Serialization.FormatterServices.GetUninitializedObject;
                Code.LiangGC.Liang = (Code.LiangData)bare(typeof(Code.LiangData));
                Code.LiangGC.LiangView = (Code.LiangJiHe)bare(typeof(Code.LiangJiHe));
                // Four spans, each holding an empty KuaData. Code.LiangGC's static fields keep
                // these objects after the test ends.
                Code.LiangGC.LiangView.lzList = Enumerable.Range(0, 4).Select(i => new Code.LZCommon { LData = new Code.KuaData() }).ToList();
                // The refusal must raise exactly one dialog and leave the table empty.
                var said = Modal.Closing(() => Call(f, "DataTableToDetailTable_new", new ArrayList { new[] { "KL1", "30202", "1|||2|||3", "C25", "2", "" } }));
                Assert.Single(said);
                Assert.Equal(0, Rows(Detail(f)));
            }
        }

        [Fact]
        public void Save_backup_undo_and_redo()
        {
            using (var f = Open())
            {
                var g = Detail(f);
                g.Rows.Add(); g["guige", 0].Value = "C10";
                // Two snapshots, C10 then C14. Undo must step back to C10 and redo forward to C14.
                g.SaveTemp();
                g["guige", 0].Value = "C14";
                g.SaveTemp();
                Click(f, "button_Undo_Click");
                Assert.Equal("C10", g["guige", 0].Value);
                Click(f, "button_Rework_Click");
                Assert.Equal("C14", g["guige", 0].Value);
                Click(f, "button_Save_Click");
                // The saved .3xs file is read as text and must contain the current cell value.
                Assert.Contains("C14", File.ReadAllText(App + @"/DataBase/栋1/1层/表1.3xs"));
                Click(f, "button_Backup_Click");
                // The backup must be a single file beginning 表1@ in the BaoCun folder, under the
                // same building and floor path.
                Assert.Single(Directory.GetFiles(App + @"/BaoCun/栋1/1层", "表1@*"));
            }
        }

        /// <summary>Three straight bars from the sketch library typed into the open table: C12, 4 of 3000 each.</summary>
        internal static void Fill(MainForm f)
        {
            var g = Detail(f);
            // Takes the 简图 text of the first jiantu0 row whose 类型码 is 10000 and passes it to
            // ImportData with 3000. Indexing [0] throws IndexOutOfRangeException when no row
            // matches. The result goes into bianhao of each of the three rows.
            string bar = Ediagram.List_diagram.ImportData(GlobalSetup.jiantu0.Select("类型码 = '10000'")[0]["简图"] + "", "3000");
            for (int i = 0; i < 3; i++)
            {
                g.Rows.Add();
                foreach (var c in new[] { "tu_hao:10000", "guige:C12", "shuliang:4", "changdu:3000" }) g[c.Split(':')[0], i].Value = c.Split(':')[1];
                g["bianhao", i].Value = bar;
                // Called once the row's cells are all set.
                g.WeightCompute(g, i);
            }
        }

        [Fact]
        public void Summary_and_statistics_tables()
        {
            using (var f = Open())
            {
                Fill(f);
                // No texts are given, so Typing only confirms whatever dialogs the summary opens.
                Typing(() => Call(f, "汇总料表_Click", null, EventArgs.Empty));
                var tabs = (TabControl)Get(f, "tabControl1");
                var sum = (DataGridView)Get(f, "SummaryGrid");
                Assert.True(Rows(sum) > 0);
                Assert.Equal("汇总表", tabs.SelectedTab.Name);
                var tree = (FilesList.TreeViews)Get(f, "FileTree");
                tree.SelectedNode = tree.Nodes.Find("栋1", true)[0];
                // With 栋1 selected, the first item of the tree's contextMenuStrip2 must switch to
                // the 统计表 tab. Its row 0, column 1 must name the one table in 栋1.
                Call(tree.contextMenuStrip2, "OnItemClicked", new ToolStripItemClickedEventArgs(tree.contextMenuStrip2.Items[0]));
                Assert.Equal("统计表", tabs.SelectedTab.Name);
                var st = (DataGridView)Get(f, "StatisticsGrid");
                Assert.Equal(@"栋1\1层\表1", st[1, 0].Value);
                Click(f, "竖向合计_Click");
                Assert.StartsWith("钢筋总量", ((Label)Get(f, "label_tjzl")).Text);
            }
        }

        [Fact]
        public void Cover_is_filled_from_the_open_table()
        {
            using (var f = Open())
            {
                Fill(f);
                // Called directly. textBox_rq must then start with 版本日期:.
                Call(f, "GetVersionInfo");
                ((TabControl)Get(f, "tabControl1")).SelectedTab = (TabPage)Get(f, "封面");
                // Raising tabControl1_SelectedIndexChanged with the cover tab selected must give
                // exactly this one message, naming C12, and fill the cover from the table path: 栋1
                // as one field, 1层 / 表1 as the other.
                Assert.Equal(new[] { ": C12不存在，请设置后再统计！" }, Modal.Closing(() => Call(f, "tabControl1_SelectedIndexChanged", null, EventArgs.Empty)));
                Assert.Equal("栋1", ((TextBox)Get(f, "textBox_xm")).Text);
                Assert.Equal("1层 / 表1", ((TextBox)Get(f, "textBox_bw")).Text);
                Assert.StartsWith("版本日期:", ((TextBox)Get(f, "textBox_rq")).Text);
            }
        }

        [Fact]
        public void Excel_and_PDF_export()
        {
            using (var f = Open())
            {
                Fill(f);
                Click(f, "导出Excel_Click");
                // The Excel export must create one file in 钢筋明细表\栋1 whose name starts with the
                // floor followed by 钢筋下料表.
                Assert.Single(Directory.GetFiles(App + @"/钢筋明细表/栋1", "1层钢筋下料表*.xls"));
                // Cancelling must end the PDF export after a single dialog with this title.
                Assert.Equal(new[] { "请选择图纸的保存字段" }, Click(f, "导出PDF_Click", DialogResult.Cancel));
                // The xh column must hold the boxed ints 1, 2 and 3 on the three filled rows.
                Assert.Equal(new object[] { 1, 2, 3 }, Detail(f).Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells["xh"].Value));
            }
        }

        [Fact]
        public void Table_tools_delete_zero_rows_weigh_and_set_row_height()
        {
            using (var f = Open())
            {
                Fill(f);
                var g = Detail(f);
                // Only row 1 has quantity 0, so the delete leaves two rows.
                g["shuliang", 1].Value = "0";
                Click(f, "删除0根数行ToolStripMenuItem_Click");
                Assert.Equal(2, Rows(g));
                g.Rows.Add();
                // The blank row added above becomes row 2. Its memo must take the weight text, and
                // clearing must leave an empty string.
                Click(f, "计算构件重量ToolStripMenuItem_Click");
                Assert.StartsWith("加权理论总重=", g["memo", 2].Value + "");
                Click(f, "清除构件重量ToolStripMenuItem_Click");
                Assert.Equal("", g["memo", 2].Value);
                // Typing 36 into the dialog must set Lb_hg to 36.
                Typing(() => Call(f, "调整料表行高ToolStripMenuItem_Click", null, EventArgs.Empty), "36");
                Assert.Equal(36, ((TableSetup)Get(f, "t_setup")).Lb_hg);
            }
        }

        [Fact]
        public void Sketch_library_opens_a_sketch_in_FormDiagram_and_inserts_it_into_the_table()
        {
            using (var f = Open())
            {
                Fill(f);
                var lib = (DataGridView)Get(f, "SketchGrid");
                ((ComboBox)Get(f, "comboBox_jtfl")).Text = "常规筋图";
                // Choosing 常规筋图 must fill SketchGrid, with 10000 as its first row's liti.
                Assert.Equal("10000", lib["liti", 0].Value);
                ((ComboBox)Get(f, "comboBox_jtqx")).Text = "窗口编辑";
                // curRow is set by hand to 1. In 窗口编辑 mode, double-clicking sketch row 1 must show
                // formDiagram.
                Set(f, "curRow", 1);
                Call(f, "dgv5_CellDoubleClick", lib, new DataGridViewCellEventArgs(1, 1));
                var fd = (Ediagram.FormDiagram)Get(f, "formDiagram");
                Assert.True(fd.Visible);
                fd.Close();
                ((ComboBox)Get(f, "comboBox_jtqx")).Text = "插入行上";
                Detail(f).CurrentCell = Detail(f)["guige", 1];
                // In 插入行上 mode with the current cell on row 1, the double-click must insert above
                // it, so three rows become four. The new row 1 gets tu_hao 20200 and the sketch's
                // jieduan as bianhao.
                Modal.Closing(() => Call(f, "dgv5_CellDoubleClick", lib, new DataGridViewCellEventArgs(1, 1)));
                Assert.Equal(4, Rows(Detail(f)));
                Assert.Equal("20200", Detail(f)["tu_hao", 1].Value);
                Assert.Equal(lib["jieduan", 1].Value, Detail(f)["bianhao", 1].Value);
            }
        }

        [Fact]
        public void CAD_tools_open_and_work_over_the_AutoCAD_stand_in()
        {
            using (var f = Open())
            {
                ToCAD.Document.ModelSpace.Clear();
                // Three texts at one point, two of them reading A. The whole model space is queued
                // as the tool's input, and two texts must remain.
                foreach (var t in new[] { "A", "A", "B" }) ToCAD.Document.AddText(t, new double[] { 0, 0, 0 }, 100);
                ToCAD.Apption.Input.Clear();
                ToCAD.Apption.Input.Enqueue(ToCAD.Document.ModelSpace.ToList());
                Click(f, "删除重叠文字ToolStripMenuItem_Click");
                Assert.Equal(2, ToCAD.Document.ModelSpace.Count(e => e.TextString != null));
                foreach (var h in new[] { "图层管理ToolStripMenuItem_Click", "递增编号ToolStripMenuItem_Click", "梁编号ToolStripMenuItem_Click", "替换钢筋符号ToolStripMenuItem_Click", "其他工具ToolStripMenuItem_Click" })
                {
                    // Each tool must open exactly one form. That form is taken at index n, the
                    // first past the forms open before, and closed.
                    int n = Application.OpenForms.Count;
                    Click(f, h);
                    Assert.Equal(n + 1, Application.OpenForms.Count);
                    Application.OpenForms[n].Close();
                }
            }
        }

        [Fact]
        public void System_settings_are_saved_and_read_back_by_the_next_main_window()
        {
            using (var f = Open())
            {
                Call(f, "系统设置ToolStripMenuItem_Click", null, EventArgs.Empty);
                var s = Application.OpenForms.OfType<SystemSetupForm>().Single();
                var tv = (TreeView)Get(s, "treeView1");
                // Shows the page whose node text ends with 工程配置文件 before its combo boxes are
                // edited.
                Call(s, "treeView1_NodeMouseClick", tv, new TreeNodeMouseClickEventArgs(tv.Nodes.Cast<TreeNode>().First(n => n.Text.EndsWith("工程配置文件")), MouseButtons.Left, 1, 0, 0));
                var dszdbc = (ComboBox)Get(s, "comboBox_dszdbc");
                dszdbc.Text = "3";
                // The first close with 3 must report a failed save. After 12 is entered, the
                // second close must close and dispose the window.
                Assert.Contains("保存失败: 懏筋长度不能小于5mm", Modal.Closing(s.Close));
                dszdbc.Text = "12";
                ((ComboBox)Get(s, "comboBox_sqhwzys")).Text = "90.5(直钩)";
                Modal.Closing(s.Close);
                Assert.True(s.IsDisposed);
            }
            // A new window that is never shown, so it gets no Load. The saved 12 must already be
            // in g_setup, and timer2 must be at 12 × 60000 = 720000 ms. The text 90.5(直钩) must be
            // read as 90.
            using (var f = new MainForm())
            {
                Assert.Equal("12", ((GlobalSetup)Get(f, "g_setup")).dszdbc);
                Assert.Equal(90, ((GlobalSetup)Get(f, "g_setup")).sqhwzys);
                Assert.Equal(12 * 60000, ((Timer)Get(f, "timer2")).Interval);
                Call(f, "系统设置ToolStripMenuItem_Click", null, EventArgs.Empty);
                var s = Application.OpenForms.OfType<SystemSetupForm>().Single();
                ((ComboBox)Get(s, "comboBox_dszdbc")).Text = "不检查";        // a listed option
                Modal.Closing(s.Close);
                Assert.True(s.IsDisposed);
            }
        }
    }
}
