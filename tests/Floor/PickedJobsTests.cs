using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Floor;
using Publics;
using ToCAD;
using Wall;
using Xunit;
using static Tests.FloorTests;

namespace Tests
{
    /// <summary>
    /// Slab, segmented-bar and wall jobs on picked input: spec labels picked from the drawing, point
    /// loops the user ends with Enter (a null answer), numbering across runs.
    /// </summary>
    [Collection("CAD")]
    public class PickedJobsTests
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        const object Enter = null;

        static void Answer(params object[] a) { foreach (object o in a) Apption.Input.Enqueue(o); }
        static Entity Label(string s) { return Document.AddText(s, new double[] { 0, 0, 0 }, 300); }

        [Fact]
        public void OneWayThroughBar_TakesThePickedSpec()
        {
            var f = Open();
            Answer(Label("C12@200"));
            Input(0, 0, 6000, 0, 0, 0, 0, 3000, 0, 500);
            Assert.Empty(Click(f, "tBoxButton_通长筋_Click", "tBoxButton_通长筋"));
            // 6000 less the two 50 edge deductions; hooks 15d of C12
            Assert.Equal("上,1,3000,5900,C12@200,180,180", Row(Grid(f, "dgv2"), 0, 7, 1));
            Assert.Contains("5900  通长筋直径C12@200", Texts());
        }

        [Fact]
        public void IrregularSlab_DrawsBarsAtThePickedSpacing()
        {
            var f = Open();
            Answer(Label("C10@200"));
            Input(0, 0, 0, 3000, 0, 0, 5000, 0); // range across, then the bar line
            Assert.Empty(Click(f, "tButton_异形板布筋_Click"));
            // round((3000 - 100) / 200 + 1 + 0.35) = 16 bars, the first half the 100 offset in
            var bars = Document.ModelSpace.Where(e => e.Layer == "异形板钢筋X").ToList();
            Assert.Equal(16, bars.Count);
            Assert.Equal(new double[] { 50, 3050 }, new[] { bars[0].StartPoint[1], bars[15].StartPoint[1] });
        }

        [Fact]
        public void ClickedSlab_PickedSpecsAndPointsEndedByEnter()
        {
            var f = Open();
            Setup(f).MeasureLengthFlag = true; // up to 20 points a direction
            Answer(Label("C8@150"), Label("C10@200"));
            Input(0, 0, 250, 0, 6250, 0, 6500, 0); Answer(Enter);
            Input(0, 0, 0, 250, 0, 3250, 0, 3500); Answer(Enter);
            Input(100, 100);
            Click(f, "tBoxButton_方形板_Click", "tBoxButton_方形板");
            Assert.Equal("1#,板编号,1,250,6000,250,250,3000,250,C8@150,C10@200", Row(Grid(f, "dgv1"), 0, 11));
            // counts round((3000 - 100) / 150 + 1.35) = 21 and round((6000 - 100) / 200 + 1.35) = 31
            Assert.Contains("6250/21C8@150", Texts());
            Assert.Contains("3250/31C10@200", Texts());
        }

        [Fact]
        public void TwoWayThroughBars_AreNumberedInTurn()
        {
            var f = Open();
            Setup(f).SelectableLayers = "梁";
            TwoWayThroughBar(f, 6000);
            // the double-layer slab writes a main and a backup row under one number
            Answer(new[] { 0, 250, 6250, 6500 }.Select(x => Document.AddLine(new double[] { x, 0, 0 }, new double[] { x, 3500, 0 }))
                .Concat(new[] { 0, 250, 3250, 3500 }.Select(y => Document.AddLine(new double[] { 0, y, 0 }, new double[] { 6500, y, 0 })))
                .Select(e => { e.Layer = "梁"; return e; }).ToList());
            Input(100, 100);
            Click(f, "tBoxButton_双层双向_Click");
            TwoWayThroughBar(f, 4000);
            var g = Grid(f, "dgv1");
            Assert.Equal("1TS,2TS,2TS,3TS", string.Join(",", Enumerable.Range(0, 4).Select(i => g[0, i].Value)));
        }

        [Fact]
        public void DistributionBars_ThreePointsEndedByEnter()
        {
            var f = Open();
            Input(100, 0, 1100, 0, 4100, 0); Answer(Enter);
            Input(0, 100, 0, 1100, 0, 3100, 0, 4100);
            Click(f, "tBoxButton_分布筋_Click");
            // no fourth X point: no X bars, and the Y bars count over the first X gap only
            Assert.Equal("1#,板分布筋,1,1000,3000,0,1000,2000,1000", Row(Grid(f, "dgv1"), 0, 9));
            Assert.Contains("6@2500", Texts());
        }

        /// <summary>
        /// 分段通长筋 opened from the main window, three 7200 spans between 300 supports measured by
        /// clicks. Stock 12000, lap 470 (28d x 1.4, C12), so a bar reaches 11530 past its joint; the
        /// joint zones are the middle thirds of the spans, [2700,5100] [10200,12600] [17700,20100];
        /// the run is 22800 less the two 50 end deductions, 22700. Scheme 1 joins at its 12000 first
        /// length (in the second zone), then 22700 - 12000 + 470 = 11170 ends it. Scheme 2 steps to 11530, is moved 1000 off scheme 1's joint to 11000; 11000 +
        /// 11530 passes the last zone short of the end, so the piece is rounded to 500 back into it:
        /// 20100 - 11000 + 470 = 9570 -> 9500, joint 20030; the last piece is 22700 - 20030 + 470.
        /// </summary>
        [Fact]
        public void SegmentedBar_FromTheMainWindow_MeasuredSpans()
        {
            using (new StartFiles())
            {
                var main = new UI.MainForm();
                main.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), main, "MainForm_Load");
                Directory.CreateDirectory(Dir);
                EssInfo.dqszPath = Dir;
                File.Delete(Dir + "\\BanFenDuan.dat");
                Document.ModelSpace.Clear(); Apption.Input.Clear();
                Assert.Empty(Click(main, "分段通长筋ToolStripMenuItem_Click"));
                var h = Get<HuaFenDuanXian>(main, "fenduanxianForm");
                Get<FloorSetup>(h, "f_setup").MeasureLengthFlag = true;
                Input(0, 0, 300, 0, 7500, 0, 7800, 0, 15000, 0, 15300, 0, 22500, 0, 22800, 0); Answer(Enter);
                Input(0, -1000);
                Assert.Empty(Click(h, "拾取尺寸布筋_Click"));
                Assert.Equal("12000+11170", Get<TextBox>(h, "textBox_pjfa1").Text);
                Assert.Equal("11000+9500+3140", Get<TextBox>(h, "textBox_pjfa2").Text);
                h.Dispose(); // no Close: a combo's validation throws on close
                main.Dispose();
            }
        }

        [Fact]
        public void WallPick_WithSketch_AfterPointsEndedByEnter()
        {
            EssInfo.dqszPath = Path.Combine(Path.GetTempPath(), "wall-tests") + "/";
            Directory.CreateDirectory(EssInfo.dqszPath);
            File.Delete(EssInfo.dqszPath + "Wz_Setup.byt");
            Document.ModelSpace.Clear(); Apption.Input.Clear();
            var g = new GlobalSetup();
            var wall = new WallForm { g_setup = g };
            wall.Show();
            var w = Get<WallSetup>(wall, "w_setup");
            w.zwz = w.ywz = "15D,15D";
            var dgv = Grid(wall, "dgv");
            var pick = new WallPickData(dgv) { w_setup = w, g_setup = g };
            Assert.Empty(Modal.Closing(pick.Show));
            foreach (var t in new[] { "cg=3000", "qh=200", "sj=C10@200", "spj=C12@200", "lckj=600" }) Get<TextBox>(pick, "textBox_" + t.Split('=')[0]).Text = t.Split('=')[1];
            foreach (string c in new[] { "sqqh", "sqpj" }) Get<CheckBox>(pick, "checkBox_" + c).Checked = false;
            Get<CheckBox>(pick, "checkBox_hzjt").Checked = true;
            Input(0, 0, 1500, 0, 3000, 0, 4500, 0); Answer(Enter);
            Input(0, 1000); // where the sketch goes
            Assert.Empty(Click(pick, "拾取数据_Click"));
            // sketch 1: 15d legs of C12 (180) on the 4500 run less the 3 end deduction, rounded to 5
            Assert.Equal("1J32,1500+1500+1500,1,180+4495+180", Row(dgv, 0, 2) + "," + dgv[6, 0].Value + "," + dgv[9, 0].Value);
            Assert.Contains("4495", Texts());
            pick.Dispose();
            wall.Dispose();
        }
    }
}
