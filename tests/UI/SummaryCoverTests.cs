/*
 * Checks the summary of the detail table, its saved .3xs copy and reopening, the vertical
 * statistics total, table settings kept across a restart, and the cover's per-size weights with
 * loss. Each test begins with FirstStart, which clears the building and config folders, points
 * EssInfo at a settings file in the working directory and adds 栋1, 1层 and 表1 through the tree's
 * handlers; Type then fills straight-bar rows. Dialogs the handlers open are answered by
 * Answering, whose timer keeps running while a handler sits in its modal loop. Dispose restores
 * the two settings paths captured at construction and deletes what the tests wrote.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataTables;
using Publics;
using UI;
using Xunit;
using static Tests.UITests;

namespace Tests
{
    /// <summary>
    /// The main window's summary, its saved copy, the statistics total and the cover, on rows typed
    /// into the detail table of 栋1\1层\表1 (made through the project tree; MainForm without Load).
    /// Weights are the program's: length x count x kg/m, kg/m from the size table, else 0.00617 d²
    /// (C12 0.88848, C16 1.57952, A8 0.39488), each row rounded to 0.01 kg.
    /// </summary>
    [Collection("CAD")]
    public class SummaryCoverTests : IDisposable
    {
        readonly StartFiles start = new StartFiles();
        /// <summary>
        /// Captured before any test changes them, so Dispose can write them back.
        /// </summary>
        readonly string dqsz = EssInfo.dqszPath, tdqsz = TableSetup.dqszPath;

        public void Dispose()
        {
            EssInfo.dqszPath = dqsz; TableSetup.dqszPath = tdqsz;
            start.Dispose();
            DropTables();
            // Each entry may be a folder or a file, so both cases are handled.
            foreach (string d in new[] { "/SSreport/栋1》1层》表1.3xs", "/SSreport/栋1》1层》表1.xml", "/e/config/工程配置文件" })
                if (Directory.Exists(App + d)) Directory.Delete(App + d, true); else if (File.Exists(App + d)) File.Delete(App + d);
        }

        static TableSetup Setup(MainForm f) { return (TableSetup)Get(f, "t_setup"); }
        /// <summary>
        /// Cell values as strings, skipping the new-row placeholder; a null cell becomes an empty
        /// string.
        /// </summary>
        static string[] Col(DataGridView g, string name) { return g.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => "" + r.Cells[name].Value).ToArray(); }
        /// <summary>
        /// Sums the row weights and then rounds to 0.01 kg; double.Parse throws on an empty cell.
        /// </summary>
        static double Kg(DataGridView g) { return Math.Round(Col(g, "zongliang").Sum(s => double.Parse(s)), 2); }

        /// <summary>Answers each modal dialog the action opens with answer(dialog), then presses its OK (accept) button.</summary>
        static List<string> Answering(Action a, Action<Form> answer = null)
        {
            var said = new List<string>();
            var seen = new HashSet<Form>();
            // A WinForms Timer ticks on the UI thread, and a modal dialog's loop keeps pumping
            // messages, so ticks still arrive while a() is blocked inside a dialog; it polls every
            // 30 ms.
            var t = new Timer { Interval = 30 };
            t.Tick += (s, e) =>
            {
                // seen.Add is true only for a dialog not met before, so each dialog is answered
                // once even if it stays open across ticks; ToList copies OpenForms before any
                // dialog closes.
                foreach (Form d in Application.OpenForms.Cast<Form>().Where(x => x.Modal && seen.Add(x)).ToList())
                {
                    said.Add(d.Text);
                    if (answer != null) answer(d);
                    // The accept button comes first; otherwise the first direct child button whose
                    // DialogResult is OK is used, and nested buttons are not searched.
                    var ok = d.AcceptButton as Button ?? d.Controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == DialogResult.OK);
                    // Posted with BeginInvoke so the answer is applied and the tick returns before
                    // the click; if the dialog is still visible after the click, setting
                    // DialogResult closes it.
                    d.BeginInvoke((Action)(() => { if (ok != null) ok.PerformClick(); if (d.Visible) d.DialogResult = DialogResult.OK; }));
                }
            };
            t.Start();
            // The timer is stopped in finally, so a throwing action cannot leave it answering
            // later dialogs.
            try { a(); } finally { t.Stop(); t.Dispose(); }
            return said;
        }
        /// <summary>
        /// Puts the same text into every direct-child TextBox of each dialog before OK.
        /// </summary>
        static List<string> Typing(Action a, string typed) { return Answering(a, d => d.Controls.OfType<TextBox>().ToList().ForEach(t => t.Text = typed)); }

        /// <summary>A main window as the program starts it (no Load): the settings it reads, then the project tree.</summary>
        static MainForm Start()
        {
            var f = new MainForm();
            // The handler named MainForm_Load is rebuilt on the same form; because delegate
            // equality compares target and method, -= removes the subscribed one, so Load never
            // runs it.
            f.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), f, "MainForm_Load");
            ((FilesList.TreeViews)Get(f, "FileTree")).RefreshTreeView();
            return f;
        }

        /// <summary>The first start on this machine (no settings yet), with the table 栋1\1层\表1 made through the tree.</summary>
        static MainForm FirstStart()
        {
            // Removing 栋1 and the project config makes this a first start even after an earlier
            // test.
            foreach (string d in new[] { "/DataBase/栋1", "/e/config/工程配置文件" }) if (Directory.Exists(App + d)) Directory.Delete(App + d, true);
            // Settings then go to essposition.xml in the working directory, until Dispose restores
            // the old path.
            EssInfo.dqszPath = Environment.CurrentDirectory + "\\essposition.xml";
            var f = Start();
            foreach (var add in new[] { "新增栋号:栋1", "新增楼层:1层", "新增料表:表1" })
                Typing(() => Call(f, "新增栋号_Click", Get(f, add.Split(':')[0]), EventArgs.Empty), add.Split(':')[1]);
            return f;
        }

        /// <summary>Types straight bars (sketch 10000) into the detail table: spec, count, length each.</summary>
        static void Type(MainForm f, params string[] rows)
        {
            var g = Detail(f);
            // The sketch of type code 10000 from jiantu0 is the template; ImportData fills it with
            // the row's length to give the bianhao value.
            string bar = GlobalSetup.jiantu0.Select("类型码 = '10000'")[0]["简图"] + "";
            foreach (string r in rows)
            {
                string[] v = r.Split(' ');
                // Rows are appended after any existing ones, so a second Type call adds rows, as
                // the vertical-total test does.
                int i = g.Rows.Add();
                g["tu_hao", i].Value = "10000"; g["guige", i].Value = v[0]; g["shuliang", i].Value = v[1]; g["changdu", i].Value = v[2];
                g["bianhao", i].Value = Ediagram.List_diagram.ImportData(bar, v[2]);
                // Fills the row's zongliang, which Kg sums.
                g.WeightCompute(g, i);
            }
        }
        /// <summary>
        /// The first two rows share spec and length: 4 × 3 × 0.88848 = 10.66 and 6 × 3 × 0.88848 =
        /// 15.99 kg, merged by the summary into one row of 10.
        /// </summary>
        static readonly string[] Bars = { "C12 4 3000", "C12 6 3000", "C16 2 3400", "C12 3 2500" };

        [Fact]
        public void Summary_adds_up_equal_bars_once()
        {
            using (var f = FirstStart())
            {
                Type(f, Bars);
                // 10.66 + 15.99 + 10.74 + 6.66
                Assert.Equal(44.05, Kg(Detail(f)));
                // The summary's dialogs are accepted as they stand.
                Answering(() => Call(f, "汇总料表_Click", null, EventArgs.Empty));
                var sum = (DataGridView)Get(f, "SummaryGrid");
                // Sorted so the check does not depend on the summary's row order; the C12 2500 row
                // stays apart with its count of 3.
                Assert.Equal(new[] { "C12 10", "C12 3", "C16 2" }, sum.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells["guige"].Value + " " + r.Cells["shuliang"].Value).OrderBy(s => s));
                // C12 30 m 26.65 + C12 7.5 m 6.66 + C16 6.8 m 10.74
                Assert.Equal(44.05, Kg(sum));
            }
        }

        [Fact]
        public void Saved_summary_is_opened_again()
        {
            using (var f = FirstStart())
            {
                Type(f, Bars);
                Answering(() => Call(f, "汇总料表_Click", null, EventArgs.Empty));
                // The summary is saved under SSreport, named by the table's path with 》
                // separators.
                Assert.True(File.Exists(App + "/SSreport/栋1》1层》表1.3xs"));
                var sum = (DataGridView)Get(f, "SummaryGrid");
                // Clearing the grid and the title label means the checks below see only what
                // opening the file brings back.
                sum.Rows.Clear();
                ((Label)Get(f, "label_lbmc1")).Text = "";
                // the file dialog: its file name box (the one editable plain ComboBox) takes the name
                Answering(() => Call(f, "SS_Open_Click", null, EventArgs.Empty), d =>
                    d.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())).OfType<ComboBox>()
                        .Where(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).ToList().ForEach(c => c.Text = "栋1》1层》表1.3xs"));
                // The title is the file name without its extension.
                Assert.Equal("栋1》1层》表1", ((Label)Get(f, "label_lbmc1")).Text);
                Assert.Equal(44.05, Kg(sum));
            }
        }

        [Fact]
        public void Vertical_total_keeps_the_total_of_every_grade()
        {
            using (var f = FirstStart())
            {
                Type(f, Bars);
                // The A8 row adds the HPB300 grade beside HRB400 and makes the total 44.05 + 3.95
                // = 48.00 kg.
                Type(f, "A8 5 2000"); // 10 m x 0.39488 = 3.95
                var tree = (FilesList.TreeViews)Get(f, "FileTree");
                tree.SelectedNode = tree.Nodes.Find("栋1", true)[0];
                // Statistics are run on the building node, so they take in every floor's tables.
                Call(tree.contextMenuStrip2, "OnItemClicked", new ToolStripItemClickedEventArgs(tree.contextMenuStrip2.Items[0]));
                // Before the vertical total, the label shows the total rounded to whole kilograms.
                Assert.Equal("钢筋总量：48 Kg", ((Label)Get(f, "label_tjzl")).Text);
                Call(f, "竖向合计_Click", null, EventArgs.Empty);
                // After it, the label shows the total to three decimals, then one weight for each
                // grade.
                Assert.Equal("钢筋总量：48.000 Kg,HPB300:3.95,HRB400:44.05", ((Label)Get(f, "label_tjzl")).Text);
            }
        }

        [Fact]
        public void Table_settings_are_read_back_on_the_next_start()
        {
            using (var f = FirstStart())
                Answering(() => Call(f, "料表设置_Click", null, EventArgs.Empty), d => { Setup(f).Lb_hg = 40; Setup(f).Kzdj = "90"; });
            // Start, not FirstStart, so the settings file and the table made above are kept and
            // read.
            using (var f = Start())
            {
                Assert.Equal(40, Setup(f).Lb_hg);
                Assert.Equal("90", Setup(f).Kzdj);
                Assert.Equal("栋1》1层》表1", ((Label)Get(f, "label_lbmc")).Text);
            }
        }

        [Fact]
        public void Cover_weighs_each_size_with_its_loss()
        {
            using (var f = FirstStart())
            {
                Type(f, Bars);
                Call(f, "GetVersionInfo");
                ((TabControl)Get(f, "tabControl1")).SelectedTab = (TabPage)Get(f, "封面");
                // the default size table holds no loss for a diameter
                Assert.Equal(new[] { ": C12不存在，请设置后再统计！" }, Modal.Closing(() => Call(f, "tabControl1_SelectedIndexChanged", null, EventArgs.Empty)));
                // 料表设置: a size table by diameter with the loss of 12 and 16 (kg/m left to 0.00617 d²)
                Answering(() => Call(f, "料表设置_Click", null, EventArgs.Empty), d => Setup(f).Llzl = "[" + string.Join(",",
                    new[] { "8:0", "12:0.1", "14:0", "16:0.05" }.Select(r => "[\"" + r.Split(':')[0] + "\",\"-\",\"-\",\"-\",\"-\",\"2.5\",\"" + r.Split(':')[1] + "\"]")) + "]");
            }
            // A second start reads the size table saved by the first window's settings dialog.
            using (var f = Start())
            {
                Type(f, Bars);
                Call(f, "GetVersionInfo");
                ((TabControl)Get(f, "tabControl1")).SelectedTab = (TabPage)Get(f, "封面");
                // With losses set for 12 and 16, the tab opens without any message.
                Assert.Empty(Modal.Closing(() => Call(f, "tabControl1_SelectedIndexChanged", null, EventArgs.Empty)));
                var cover = (DataGridView)Get(f, "dataGridView3");
                // One column for each size used, between the two fixed columns and the total in
                // tonnes.
                Assert.Equal(new[] { "构件类", "构件编号", "C12", "C16", "合计重(吨)" }, cover.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                // C12 33.31 kg x 1.1 = 36.6 -> 37, C16 10.74 kg x 1.05 = 11.3 -> 11; 48 kg
                Assert.Equal(new[] { "钢筋", "重量(Kg)", "37", "11", "0.048" }, cover.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => "" + c.Value));
            }
        }
    }
}
