/*
 * Drives the slab form and its helper forms through their private handlers by reflection. Each
 * pick, number, entity or selection that the CAD side asks for is queued in advance on
 * Apption.Input, in the order the handler takes it. Open resets the working folder, the saved
 * files and both CAD queues before building a form. Modal.Closing closes any message shown while a
 * handler runs and returns its text for assertions. Results are read from the grids dgv1 and dgv2
 * and from the texts in Document.ModelSpace. The tests share this static CAD state, and the CAD
 * collection runs them one after another.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Floor;
using Publics;
using ToCAD;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The slab jobs through FloorForm (under Xvfb) and its tools; CAD picks are answered from the
    /// ToCAD stand-in's input queue, and what the tools draw is read back from its model space.
    /// </summary>
    [Collection("CAD")]
    public class FloorTests
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        /// <summary>
        /// Open points EssInfo.dqszPath at this temp folder, so the saved data of every test goes
        /// there.
        /// </summary>
        internal static readonly string Dir = Path.Combine(Path.GetTempPath(), "floor-tests");

        internal static FloorForm Open(bool fresh = true)
        {
            Directory.CreateDirectory(Dir);
            EssInfo.dqszPath = Dir;
            // A fresh open deletes the saved module data and the startup-path file so the form
            // starts empty; Open(false) keeps them, which is how the reopen test loads the last
            // project.
            if (fresh) { File.Delete(Dir + "/模块内存储.dat"); File.Delete(Application.StartupPath + "/底框"); }
            // Clearing the model space and the input queue stops entities or unused answers from
            // an earlier test leaking into this one.
            Document.ModelSpace.Clear(); Apption.Input.Clear();
            var f = new FloorForm(new DataGridView()) { g_setup = new GlobalSetup { dszdbc = "0" } };
            // Showing the form must raise no message.
            Assert.Empty(Modal.Closing(f.Show));
            return f;
        }

        /// <summary>
        /// An unknown field name makes GetField return null, so a renamed field fails here with a
        /// NullReferenceException.
        /// </summary>
        internal static T Get<T>(object o, string name) { return (T)o.GetType().GetField(name, All).GetValue(o); }
        internal static FloorSetup Setup(object f) { return Get<FloorSetup>(f, "f_setup"); }
        internal static DataGridView Grid(object f, string name) { return Get<DataGridView>(f, name); }

        /// <summary>Runs a handler (the toolbar button as sender), closing and returning any message.</summary>
        internal static List<string> Click(object f, string handler, string button = null)
        {
            // With a button name, that toolbar field is passed as the sender; otherwise the sender
            // is null.
            object sender = button == null ? null : Get<object>(f, button);
            // An empty list means the handler showed no message; the caller can also look for a
            // specific one.
            return Modal.Closing(() => f.GetType().GetMethod(handler, All).Invoke(f, new[] { sender, EventArgs.Empty }));
        }

        internal static void Input(params double[] xy)
        {
            // Each pair of values becomes one picked point with z 0; xy needs an even count,
            // because an odd one indexes past the end at the last pair.
            for (int i = 0; i < xy.Length; i += 2) Apption.Input.Enqueue(new[] { xy[i], xy[i + 1], 0 });
        }

        internal static string Row(DataGridView g, int row, int count, int from = 0)
        {
            // Null cells become empty strings through the + "" concatenation.
            return string.Join(",", Enumerable.Range(from, count).Select(i => g[i, row].Value + ""));
        }

        /// <summary>双向通长 over a bay of the given width and 3000 deep between 250 supports, measured by four
        /// clicks each way, placed at (100,100).</summary>
        internal static void TwoWayThroughBar(FloorForm f, int width)
        {
            var s = Setup(f);
            s.PlaceByConfigFlag = s.MeasureLengthFlag = s.MeasureLengthFourPointsFlag = true;
            // X picks 0, 250, 250+width, 500+width give a 250 overhang, the bay and another 250
            // overhang; Y picks 0, 250, 3250, 3500 do the same for a 3000 bay; the label goes at
            // (100,100).
            Input(0, 0, 250, 0, 250 + width, 0, 500 + width, 0, 0, 0, 0, 250, 0, 3250, 0, 3500, 100, 100);
            Click(f, "tBoxButton_双向通长_Click");
        }

        internal static string[] Texts() { return Document.ModelSpace.Where(e => e.TextString != null).Select(e => e.TextString).ToArray(); }

        [Fact]
        public void RectangularSlab_BottomBarLengthsCountsAndMerge()
        {
            var f = Open();
            var s = Setup(f);
            s.PlaceByConfigFlag = s.MeasureLengthFlag = s.MeasureLengthFourPointsFlag = true;
            // X then Y dimension points (overhang 250, bay 6000 / 3000), then the label point; twice
            for (int k = 0; k < 2; k++) Input(0, 0, 250, 0, 6250, 0, 6500, 0, 0, 0, 0, 250, 0, 3250, 0, 3500, 100, 100);
            // The two identical sets merge into one row with 2 in the count column.
            Click(f, "tBoxButton_方形板_Click", "tBoxButton_方形板");
            var g = Grid(f, "dgv1");
            // anchorage W/2 = 125 each side, rounded to 50; count = round((3000-100)/200 + 1 + 0.35)
            Assert.Equal("1#,板编号,2,250,6000,250,250,3000,250,C6@200,C6@200", Row(g, 0, 11));
            // The second row is the grid's new-row placeholder, since AllowUserToAddRows keeps its
            // default of true.
            Assert.Equal(2, g.RowCount);
            // (3000-100)/200 = 14.5, plus 1.35 gives 15.85, which rounds to 16 bars; 6250 is the
            // 6000 bay plus two 125 anchorages.
            Assert.Contains("6250/16C6@200", Texts());
            // (6000-100)/200 = 29.5, plus 1.35 gives 30.85, which rounds to 31 bars; 3250 is the
            // 3000 bay plus two 125 anchorages.
            Assert.Contains("3250/31C6@200", Texts());
        }

        [Fact]
        public void RectangularSlab_TwoPointsEachWay_SpanWithoutOverhangs()
        {
            var f = Open();
            var s = Setup(f);
            s.PlaceByConfigFlag = s.MeasureLengthFlag = s.MeasureLengthFourPointsFlag = true;
            foreach (bool drawn in new[] { false, true }) // labels at a picked point, then placed automatically
            {
                s.DrawBottomLinesFlag = drawn;
                // The null after two picks ends that direction, so only a span is measured and
                // both overhangs are 0.
                Input(0, 0, 6000, 0); Apption.Input.Enqueue(null);
                Input(0, 0, 0, 3000); Apption.Input.Enqueue(null);
                // A label point is needed only when the labels are not drawn with the bars.
                if (!drawn) Input(100, 100);
                Click(f, "tBoxButton_方形板_Click", "tBoxButton_方形板");
            }
            // Both runs measured the same 6000 by 3000 span, so they merge into one row with count
            // 2.
            Assert.Equal("1#,板编号,2,0,6000,0,0,3000,0,C6@200,C6@200", Row(Grid(f, "dgv1"), 0, 11));
            foreach (string t in new[] { "6000/16C6@200", "6000/16", "3000/31" }) Assert.Contains(t, Texts()); // the last two drawn with the bars
        }

        [Fact]
        public void NegativeBar_FromSupportsLegsAndSpec()
        {
            var f = Open();
            Setup(f).SelectableLayers = "梁";
            var sel = new List<Entity>
            {
                Document.AddLightWeightPolyline(new double[] { 1000, 500, 4000, 500 }),
                Document.AddLine(new double[] { 2000, 0, 0 }, new double[] { 2000, 3000, 0 }),
                Document.AddLine(new double[] { 2300, 0, 0 }, new double[] { 2300, 3000, 0 }),
                Document.AddText("C8@150", new double[] { 1500, 600, 0 }, 300),
                Document.AddText("1000", new double[] { 1200, 300, 0 }, 300),
                Document.AddText("1200", new double[] { 2800, 300, 0 }, 300),
            };
            // Only the two vertical lines are put on the selectable layer, so they are taken as
            // the support; the polyline and the texts stay off it.
            sel[1].Layer = sel[2].Layer = "梁";
            // The whole list answers the selection prompt as one item, and the two points that
            // follow give the range across.
            Apption.Input.Enqueue(sel);
            Input(2000, 0, 2000, 3000);
            Assert.Empty(Click(f, "tBoxButton_板负筋_Click"));
            // legs 1000 + 1200, support 300 less cover 50, rounded up past a third of 100; 21 bars over 3000 @150
            Assert.Equal("1F,左上,1,3000,2500,C8@150,140,120", Row(Grid(f, "dgv2"), 0, 8));
            Assert.Contains("1F2500Ф21", Texts());
        }

        [Fact]
        public void NegativeSpan_OwnRowsNumberedOnFromTopBars()
        {
            var f = Open();
            Setup(f).MeasureNegativeLengthFlag = true;
            var g = Grid(f, "dgv2");
            // A top bar row already in the grid, which the span rows are compared with and
            // numbered after.
            g.Rows.Add("1F", "左上", "1", "3000", "2500", "C8@150", "120", "120", "", false);
            foreach (string spec in new[] { "C8@150", "C10@200" })
            {
                Apption.Input.Enqueue(1); // pick mode
                Apption.Input.Enqueue(Document.AddText(spec, new double[] { 0, 0, 0 }, 300));
                Input(0, 0, 2480, 0, 0, 0, 0, 3000, 0, -500); // length, range, label point
            }
            // The trailing 0 answers the mode prompt that comes after the last span.
            Apption.Input.Enqueue(0);
            // The picked 2480 is recorded as 2500, and the two spans are numbered 2F and 3F after
            // the existing 1F.
            Assert.Empty(Click(f, "tBoxButton_板负筋_Click"));
            // the first span matches the top bar row in all but its kind
            Assert.Equal("1F,左上,1,3000,2500,C8@150,120,120|2F,负跨,1,3000,2500,C8@150,120,120|3F,负跨,1,3000,2500,C10@200,120,120",
                string.Join("|", Enumerable.Range(0, 3).Select(i => Row(g, i, 8))));
        }

        [Theory]
        [InlineData("tBoxButton_温度筋_Click", new double[] { 0, 0, 3000, 0, 0, 0, 0, 4000 },
            "1#,温度筋,1,120,3000,120,120,4000,120", "C8@200", "19@3700", "14@4700")]
        [InlineData("tBoxButton_分布筋_Click", new double[] { 100, 0, 1100, 0, 4100, 0, 5100, 0, 0, 100, 0, 1100, 0, 3100, 0, 4100 },
            "1#,板分布筋,1,1000,3000,1000,1000,2000,1000", "C6@200", "12@3500", "12@2500")]
        public void DistributionAndTemperatureBars(string handler, double[] points, string row, string spec, string x, string y)
        {
            var f = Open();
            // For 分布筋 the X picks 100, 1100, 4100, 5100 give 1000, 3000, 1000 and the Y picks 100,
            // 1100, 3100, 4100 give 1000, 2000, 1000; 温度筋 uses two points each way.
            for (int k = 0; k < 2; k++) Input(points);
            Assert.Empty(Click(f, handler));
            var g = Grid(f, "dgv1");
            Assert.Equal(row.Replace(",1,", ",2,"), Row(g, 0, 9)); // the second identical set raises the count
            // These tools keep the spec in column 13, not among the first nine columns compared
            // above.
            Assert.Equal(spec, g[13, 0].Value + "");
            Assert.Equal(2, g.RowCount);
            Assert.Contains(x, Texts());
            Assert.Contains(y, Texts());
        }

        [Fact]
        public void ThroughBar_OneWayMergesSameBar()
        {
            var f = Open();
            Setup(f).PlaceByConfigFlag = true;
            Input(0, 0, 6000, 0, 0, 0, 0, 3000, 0, 500); // bar ends, range across, label
            Input(0, 0, 6000, 0, 0, 0, 0, 2000, 0, 500);
            // Both sets describe the same bar, so they merge into one row, and the second range is
            // appended to the first as 3000+2000.
            Assert.Empty(Click(f, "tBoxButton_通长筋_Click", "tBoxButton_通长筋"));
            var g = Grid(f, "dgv2");
            // length 6000 less the 50 edge deductions; hooks 15d; second range appended
            Assert.Equal("上,1,3000+2000,5900,C10@150,150,150", Row(g, 0, 7, 1));
            Assert.Equal(2, g.RowCount);
            Assert.Contains("5900  通长筋直径C10@150", Texts());
        }

        [Fact]
        public void ThroughBar_TwoWaySlab()
        {
            var f = Open();
            TwoWayThroughBar(f, 6000);
            // lengths: bay + both overhangs less the 50 edge deduction, rounded to 50
            Assert.Equal("1TS,平法纵向钢筋,1,250,6000,250,250,3000,250,C6@200,C6@200", Row(Grid(f, "dgv1"), 0, 11));
            // 6000 + 250 + 250 less two 50 deductions gives 6400, and 3000 + 500 - 100 gives 3400;
            // the counts 16 and 31 come out as for the rectangular slab.
            Assert.Contains("6400@16C6@200", Texts());
            Assert.Contains("3400@31C6@200", Texts());
        }

        [Fact]
        public void ThroughBar_TwoWaySlab_TwoPointsEachWay()
        {
            var f = Open();
            var s = Setup(f);
            s.PlaceByConfigFlag = s.MeasureLengthFlag = s.MeasureLengthFourPointsFlag = s.DrawBottomLinesFlag = true;
            // Each null ends a direction after two picks, so neither direction has an overhang.
            Input(0, 0, 6000, 0); Apption.Input.Enqueue(null);
            Input(0, 0, 0, 3000); Apption.Input.Enqueue(null);
            Click(f, "tBoxButton_双向通长_Click");
            // no overhangs: the span less the two 50 edge deductions, labels drawn with the bars
            Assert.Equal("1TS,平法纵向钢筋,1,0,6000,0,0,3000,0,C6@200,C6@200", Row(Grid(f, "dgv1"), 0, 11));
            Assert.Contains("5900@16", Texts());
        }

        [Theory]
        [InlineData("tButton_拾取多线段数据_Click", "3~4号,915,2C10@150|5~6号,975,2C10@150|7号,1035,1C10@150")]
        [InlineData("tButton_拾取弧线数据_Click", "3~7号,890,5C10@150")]
        public void IrregularSlab_LineAndArcLengths(string handler, string rows)
        {
            var f = Open();
            Setup(f).PlaceByConfigFlag = true;
            // The start number is answered first, then the two boundary entities; with an arc as
            // the second boundary, the lengths vary along it.
            Apption.Input.Enqueue("3"); // start number
            Apption.Input.Enqueue(Document.AddLine(new double[] { 0, 0, 0 }, new double[] { 600, 0, 0 }));
            Apption.Input.Enqueue(handler.Contains("弧线") ? Document.Add(new Entity("AcDbArc") { Center = new double[] { 300, -2000, 0 }, Radius = 3000 })
                : Document.AddLine(new double[] { 0, 1000, 0 }, new double[] { 600, 1150, 0 }));
            Assert.Empty(Click(f, handler));
            var g = Grid(f, "dgv2");
            // The last grid row is the new-row placeholder, so RowCount - 1 rows are read; columns
            // 0, 4 and 5 hold the numbers, the length and the count with spec, and 3~4号 marks bars
            // 3 and 4 sharing 915.
            Assert.Equal(rows, string.Join("|", Enumerable.Range(0, g.RowCount - 1).Select(i => g[0, i].Value + "," + g[4, i].Value + "," + g[5, i].Value)));
        }

        [Fact]
        public void ImportData_RecordsRowsAndProposesNextNumber()
        {
            var f = Open();
            // The import form writes into the main form's two grids and shares its setups, so its
            // records land in dgv1 and dgv2.
            var d = new ImportData(Grid(f, "dgv1"), Grid(f, "dgv2")) { f_setup = Setup(f), g_setup = f.g_setup };
            d.Show();
            Action<string, string> set = (n, v) => Get<TextBox>(d, n).Text = v;
            // The number proposed before anything has been recorded.
            Assert.Equal("1-d", Get<TextBox>(d, "BJ_bh").Text);
            foreach (var kv in new[] { "BJ_gjsl=2", "BJ_b1=200", "BJ_b2=3000", "BJ_b3=200", "BJ_h1=200", "BJ_h2=4000", "BJ_h3=200", "BJ_xpj=C8@150", "BJ_ypj=C8@200" })
                set(kv.Split('=')[0], kv.Split('=')[1]);
            Click(d, "BJ_记录数据_Click");
            Assert.Equal("1-d,板,2,200,3000,200,200,4000,200,C8@150,C8@200", Row(Grid(f, "dgv1"), 0, 11));
            // Each record moves the proposed number on, here from 1-d to 2-d.
            Assert.Equal("2-d", Get<TextBox>(d, "BJ_bh").Text);
            Get<TabControl>(d, "tabControl2").SelectedIndex = 1; // 板负筋 writes dgv2
            foreach (var kv in new[] { "FJ_gjsl=1", "FJ_jk=3000", "FJ_cd=1500", "FJ_pj=C8@150", "FJ_bh1=120", "FJ_bh2=100" })
                set(kv.Split('=')[0], kv.Split('=')[1]);
            Click(d, "FJ_记录数据_Click");
            Assert.Equal("1-f,板负筋,1,3000,1500,C8@150,120,100", Row(Grid(f, "dgv2"), 0, 8));
            // The negative bar tab numbers separately, moving from 1-f to 2-f.
            Assert.Equal("2-f", Get<TextBox>(d, "FJ_bh").Text);
            d.Close();
        }

        [Fact]
        public void Schedule_RaisesTableToMainWindow()
        {
            var f = Open();
            DataTable got = null;
            f.onSetDataTable += dt => got = dt;
            // The handler hands its table to onSetDataTable subscribers; with empty grids the
            // table still has 7 columns.
            Click(f, "tBoxButton_生成料表_Click");
            Assert.Equal(7, got.Columns.Count);
        }

        [Fact]
        public void SaveAndReopen_RoundTrip()
        {
            var f = Open();
            Grid(f, "dgv1").Rows.Add("1#", "板编号", "1", "250", "6000");
            Grid(f, "dgv2").Rows.Add("1F", "左上", "1", "3000", "2500", "C8@150");
            Click(f, "tButton_save_Click");
            // The form is disposed without closing, and the reopen below skips the fresh deletes
            // so the saved project can be found.
            f.Dispose();
            var g = Open(false); // the last project is opened again on load
            Assert.Equal("1#,板编号,1,250,6000", Row(Grid(g, "dgv1"), 0, 5));
            Assert.Equal("1F,左上,1,3000,2500,C8@150", Row(Grid(g, "dgv2"), 0, 6));
            Assert.Equal("/底框", g.Text);
        }

        [Fact]
        public void UndoAndRedo()
        {
            var f = Open();
            var g = Grid(f, "dgv1");
            g.Rows.Add();
            foreach (string v in new[] { "1#", "2#" })
            {
                g[0, 0].Value = v;
                // The edit is recorded by calling the CellEndEdit handler directly, as the grid
                // would call it after an edit.
                f.GetType().GetMethod("dataGridView_CellEndEdit", All).Invoke(f, new object[] { g, new DataGridViewCellEventArgs(0, 0) });
                if (v == "1#") Click(f, "tButton_save_Click"); // every tool saves: the next edit is still undone
            }
            // Undo restores the value before the last recorded edit, 1#, and redo brings back 2#.
            Click(f, "tButton_undo_Click");
            Assert.Equal("1#", g[0, 0].Value + "");
            Click(f, "tButton_rework_Click");
            Assert.Equal("2#", g[0, 0].Value + "");
        }

        [Fact]
        public void NegativeBar_WithoutSupportsIsRefused()
        {
            var f = Open();
            Apption.Input.Enqueue(new List<Entity> { Document.AddLightWeightPolyline(new double[] { 1000, 500, 4000, 500 }) });
            // With only the polyline and no support lines, the handler refuses with a message
            // about the width data.
            Assert.Contains(Click(f, "tBoxButton_板负筋_Click"), m => m.Contains("宽度信息出错"));
            // Nothing was added: the single row is the new-row placeholder.
            Assert.Equal(1, Grid(f, "dgv2").RowCount);
        }

        [Fact]
        public void SegmentedBar_JointsOverStockLengths()
        {
            // The segment tool is built directly, so Open's clearing is repeated here by hand and
            // the tool's own saved file is deleted.
            Document.ModelSpace.Clear(); Apption.Input.Clear();
            EssInfo.dqszPath = Dir;
            File.Delete(Dir + "\\BanFenDuan.dat");
            var h = new HuaFenDuanXian(new DataGridView()) { g_setup = new GlobalSetup() };
            h.Show();
            Get<FloorSetup>(h, "f_setup").SelectableLayers = "梁";
            // four 6000 spans between 300 supports, crossed by a drag; joints go in the middle third of a span
            foreach (double x in new double[] { 300, 6300, 6600, 12600, 12900, 18900, 19200, 25200, 25500 })
                Document.AddLine(new[] { x, 0, 0 }, new[] { x, 200, 0 }).Layer = "梁";
            // A drag along y 100 from 0 to 26000 crosses each line, then (0,-1000) is the
            // placement point.
            Input(0, 100, 26000, 100, 0, -1000);
            Assert.Empty(Click(h, "拾取尺寸布筋_Click"));
            // lap 28d x 1.4 = 470 (C12); the pieces less one lap per joint make 25500 less the two 50 end deductions
            Assert.Equal("10500+12000+3840", Get<TextBox>(h, "textBox_pjfa1").Text);
            // 9500 + 8000 + 8840 also adds up to 26340, so this scheme has the same total length
            // with its joints in other places.
            Assert.Equal("9500+8000+8840", Get<TextBox>(h, "textBox_pjfa2").Text);
            // Two of the drawn entities carry the Lucky XData.
            Assert.Equal(2, Document.ModelSpace.Count(e => e.GetXData("Lucky") != null));
            h.Dispose(); // no Close: a combo's validation throws on close, and WinForms answers with Application.Exit
        }
    }
}
