/*
 * Drives the beam editor FormLiang through reflection and the shared LiangGC statics, checking bar
 * computation, the 3D view, CAD picking, saving and reopening, stepping through a beam file, undo,
 * drawing tools, settings and CAD export. Each test starts from Open, which resets the settings
 * file, the CAD model space and input queue, and the global bar lists, so tests rely on that reset
 * and not on each other. Private fields, handlers and mouse routines are reached with the All
 * binding flags. Message boxes raised on the way are caught by Modal.Closing, which hands back
 * their texts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Bamboo;
using Beam;
using Code;
using Seltetix;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The beam editor (002_Beam FormLiang on the 004_Code engine) under Xvfb. CAD picks are
    /// answered from the ToCAD stand-in. Labels and bar texts are written in the notation
    /// Seltetix's patterns read (section "CJ300C600J0", stirrups "3Y(C.8A)KC.10B100Y200S", top bars
    /// "LL4C.25T 4"); a support's bar text in that form reaches the engine only from a beam file.
    /// </summary>
    [Collection("CAD")]
    public class BeamTests
    {
        /// <summary>
        /// Instance members of any visibility, so Get, Do and Type reach private controls and
        /// handlers; static members are not included and are set directly on their types.
        /// </summary>
        const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        /// <summary>
        /// Name, section and stirrup parts together; ComputeRefusesIncompleteBeam shows that
        /// dropping the section, or only the stirrup part, makes the compute refuse.
        /// </summary>
        const string BeamLabel = "1/2K CJ300C600J0 3Y(C.8A)KC.10B100Y200S";
        /// <summary>
        /// One shared folder for every test; files of the same name are overwritten from run to
        /// run.
        /// </summary>
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "beam-tests");

        /// <summary>
        /// Resets all global editor state and returns a shown FormLiang with no spans; every test
        /// begins here.
        /// </summary>
        static FormLiang Open()
        {
            Directory.CreateDirectory(Dir);
            // Settings are pointed at a fresh copy of default.xml, so settings saved by one test,
            // as in SettingsDialogSavesAndNextComputeUsesIt, do not reach the next.
            FormLiang.path_sz = Path.Combine(Dir, "Beam");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "resource", "default.xml"), FormLiang.path_sz, true);
            // Leftover entities or unconsumed picks from an earlier test would otherwise be read
            // by this one.
            ToCAD.Document.ModelSpace.Clear(); ToCAD.Apption.Input.Clear();
            // The form and the compute append to these static lists, so they are replaced before
            // the form is built.
            LiangGC.ListFGX = new List<Cherry.Entity>(); LiangGC.ListGJ = new List<GangJin>();
            var f = new FormLiang(false);
            // An empty list proves the form loaded without raising any message box.
            Assert.Empty(Modal.Closing(f.Show));
            // These are set only after Show, once the form has read its settings, so that load
            // cannot set them back.
            LiangGC.setting.isCADmin = false; LiangGC.setting.isHalfScreen = false; LiangGC.setting.isKaiqi_yuyin = false;
            return f;
        }

        /// <summary>
        /// Reads a field by name through reflection; a wrong name leaves GetField null and fails
        /// with NullReferenceException.
        /// </summary>
        static T Get<T>(object o, string name) { return (T)o.GetType().GetField(name, All).GetValue(o); }
        /// <summary>
        /// Calls a private event handler as the UI would, with EventArgs.Empty, and returns the
        /// texts of any message boxes it raised.
        /// </summary>
        static List<string> Do(object o, string handler, object sender = null)
        {
            return Modal.Closing(() => o.GetType().GetMethod(handler, All).Invoke(o, new[] { sender, EventArgs.Empty }));
        }
        /// <summary>
        /// Acts as if the user typed into the command box and pressed Enter; "300+6000+300" gives
        /// the spans Z300+K6000+Z300, as SpanLengthEditUndoes checks.
        /// </summary>
        static void Type(FormLiang f, string command)
        {
            var box = Get<TextBox>(f, "textBox_command1");
            box.Text = command;
            f.GetType().GetMethod("textBox_command1_KeyUp", All).Invoke(f, new object[] { box, new KeyEventArgs(Keys.Enter) });
        }
        /// <summary>
        /// Writes the span list as Z for a support and K for a span, each followed by its length,
        /// e.g. "Z400+K6000+Z400".
        /// </summary>
        static string Spans() { return string.Join("+", LiangGC.Liang.lzList.Select(z => (z is ZhuData ? "Z" : "K") + z.Lenght)); }

        /// <summary>Span, support carrying the top bars, span: both spans are cantilevers.</summary>
        static FormLiang TwoSpans()
        {
            var f = Open();
            LiangGC.Liang.Add(new KuaData(6000, "", "", 1));
            LiangGC.Liang.Add(new ZhuData(400, "LL4C.25T 4", "LL4C.25T 4", 1));
            LiangGC.Liang.Add(new KuaData(6000, "", "", 2));
            LiangGC.Liang.FocusTag = BeamLabel;
            return f;
        }

        [Fact]
        public void ComputeGivesBarsStirrupsAndLengths()
        {
            var f = TwoSpans();
            Assert.True(LiangGC.Liang.AllGangJinCalc());
            Assert.Equal(8, LiangGC.ListGJ.Count);
            Assert.All(LiangGC.ListGJ, g => Assert.Equal(25, g.FristSJZ.ZJ));
            // The first span lies at 0..6000 and the second starts at the support face, 6000 + 400
            // = 6400; bars of the first span start 25 in from its free end.
            Assert.Equal(new double[] { 25, 6400 }, LiangGC.ListGJ.Select(g => g.SX).Distinct());
            // 6000 less the 25 at the start of the first span gives the 5975 of each bar.
            Assert.All(LiangGC.ListGJ, g => Assert.Equal(5975, g.GetLenght(0)));
            Assert.Equal(2, LiangGC.ListGujin.Count);
            // The second stirrup zone carries the 200 spacing written in the label.
            Assert.Equal(200, LiangGC.ListGujin[0].DataLis[1].Jianju);
            Assert.Equal(31, LiangGC.ListGujin[0].DataLis[1].Lis_x.Length);
            f.Close();
        }

        // With no bottom hook set, a bottom bar that runs into an end support stops at the cover
        // and then takes the extra anchorage, while it stays 25 inside the support.
        [Fact]
        public void BottomBarWithoutHookTakesExtraAnchorage()
        {
            var f = Open();
            var k = new KuaData(6000, "", "", 1);
            LiangGC.Liang.Add(new ZhuData(400, "LL4C.25T 4", "LL4C.25T 4", 1));
            LiangGC.Liang.Add(k);
            LiangGC.Liang.Add(new ZhuData(400, "LL4C.25T 4", "LL4C.25T 4", 2));
            LiangGC.Liang.FocusTag = BeamLabel;
            // The span's bars in the form the bar parser reads: 4C25 on top, two bottom rows of 4C25.
            typeof(KuaData).GetField("TJin", All).SetValue(k, "LL4C.25T 4");
            typeof(KuaData).GetField("BJin", All).SetValue(k, "XKL4C.25TCB/XKL4C.25TCB");
            // Bottom hook switched off and an extra anchorage of 10.
            LiangGC.setting.bottom_KL_LL_wangou = "0"; LiangGC.setting.lae_qz_fujia = "10";
            Assert.True(LiangGC.Liang.AllGangJinCalc());
            // Support 6400..6800, cover 100, the second row 50 further back.
            Assert.Equal(new double[] { 6710, 6660 }, LiangGC.ListGJ.Where(g => g.Layer == "T-XA").Select(g => g.EX).Distinct());
            f.Close();
        }

        [Fact]
        public void View3DShowsEveryBarAndStirrupSet()
        {
            var f = TwoSpans();
            Assert.True(LiangGC.Liang.AllGangJinCalc());
            Do(f, "Tool_View3D_Click");
            // ViewType 3 marks the 3D view.
            Assert.Equal(3, LiangGC.ViewType);
            // One 3D bar for each of the eight computed bars and one 3D set for each of the two
            // stirrup sets.
            Assert.Equal(8, LiangGC.List3D.OfType<GangJin3D>().Count());
            Assert.Equal(2, LiangGC.List3D.OfType<Gujin3D>().Count());
            f.Close();
        }

        [Fact]
        public void PickedSpansAndLabelFromCad()
        {
            var f = Open();
            LiangGC.setting.shiqu_cc = true;
            ToCAD.Entity text = ToCAD.Document.AddText(BeamLabel, new double[] { 0, 2000 }, 250);
            // The queue is read in order: first the label text, then the four points.
            ToCAD.Apption.Input.Enqueue(new[] { text });
            // Four x positions on one line bound two supports, 0..400 and 6400..6800, with a 6000
            // span between them.
            foreach (double x in new double[] { 0, 400, 6400, 6800 }) ToCAD.Apption.Input.Enqueue(new double[] { x, 1000 });
            Do(f, "button_shiqu_jzbz_Click", f);
            Assert.Equal("1/2K", LiangGC.Liang.jzbz.lName);
            Assert.False(LiangGC.Liang.jzbz.lYaoGu[0]); // the label's first stirrup spacing (100) is read: no table lookup
            Assert.Equal("Z400+K6000+Z400", Spans());
            // The span's CAD start lies at 400, where the first support ends.
            Assert.Equal(new Point2D(400, 0), LiangGC.Liang.LiangList[0].CAD_SP);
            f.Close();
        }

        [Fact]
        public void ComputedBeamSavesAndOpensWithDividers()
        {
            var f = TwoSpans();
            Assert.True(LiangGC.Liang.AllGangJinCalc());
            // Two dividers of different kinds, a LiangLine at x 3300 and a polyline on LiangArc's
            // layer at 9600; both must survive the round trip.
            LiangGC.ListFGX.Add(new LiangLine(3300, 1000, -1000));
            LiangGC.ListFGX.Add(new Cherry.Polyline(new[] { new Point2D(9600, 1000), new Point2D(9600, -1000) }) { Layer = LiangArc.LayerName });
            string xml = f.GetLiangXML();
            string path = Path.Combine(Dir, "b.xml");
            f.SaveLiangXML(xml, path);

            // A second Open resets every global, so all that follows can come only from the saved
            // file.
            var g = Open();
            // The file holds compressed text, so it is read as text and decompressed before
            // SetLiang parses it.
            Assert.NotNull(FileEdit.SetLiang(FileEdit.GZipDecompressString(File.ReadAllText(path))));
            Assert.Equal("K6000+Z400+K6000", Spans());
            Assert.Equal("1/2K", LiangGC.Liang.jzbz.lName);
            Assert.Equal(8, LiangGC.ListGJ.Count);
            // The computed stirrups are stored too: the second set still holds 31 positions.
            Assert.Equal(31, LiangGC.ListGujin[1].DataLis[1].Lis_x.Length);
            Assert.Equal(3300, LiangGC.ListFGX.OfType<LiangLine>().Single().X);
            Assert.Equal(9600, LiangGC.ListFGX.OfType<Cherry.Polyline>().Single().Coordinates[0].X);
            f.Close(); g.Close();
        }

        [Fact]
        public void SpanWithoutSupportsSavesAndOpens()
        {
            var f = Open();
            LiangGC.Liang.Add(new KuaData(6000, "", "", 1));
            LiangGC.Liang.FocusTag = BeamLabel;
            string path = Path.Combine(Dir, "one.xml");
            // A beam of one span and no supports still saves and opens.
            f.SaveLiangXML(f.GetLiangXML(), path);

            var g = Open();
            Assert.NotNull(FileEdit.SetLiang(FileEdit.GZipDecompressString(File.ReadAllText(path))));
            Assert.Equal("K6000", Spans());
            f.Close(); g.Close();
        }

        [Fact]
        public void JzbzOpensAndStepsToNextBeam()
        {
            var f = Open();
            string path = Path.Combine(Dir, "two.jzbz");
            // Two beams with two lines each: a header holding the label, then a line starting with
            // ";" giving support and span lengths in turn.
            File.WriteAllText(path, "1 1, 1/2K CJ300C600J0, 0\r\n;600 7200 600\r\n2 1, 3/4K CJ250C500J0, 0\r\n;500 5000 500 4000 500\r\n", Encoding.GetEncoding("GB2312"));
            // Opening goes through the private openLiangUrl, inside Modal.Closing so any dialog it
            // raises is closed.
            Modal.Closing(() => f.GetType().GetMethod("openLiangUrl", All).Invoke(f, new object[] { path }));
            // The label shows the current beam and the number of beams in the file.
            Assert.Equal("1/2", Get<Label>(f, "label_openliang").Text);
            Assert.Equal("Z600+K7200+Z600", Spans());
            Do(f, "button_next_Click");
            Assert.Equal("2/2", Get<Label>(f, "label_openliang").Text);
            Assert.Equal("Z500+K5000+Z500+K4000+Z500", Spans());
            Assert.Equal("3/4K", LiangGC.Liang.jzbz.lName);
            f.Close();
        }

        [Fact]
        public void SpanLengthEditUndoes()
        {
            var f = Open();
            Type(f, "300+6000+300");
            // The single span of the typed beam, taken from the view's list.
            Liang span = LiangGC.LiangView.lzList.OfType<Liang>().Single();
            span.WriteLeng("4500");
            Assert.Equal("Z300+K4500+Z300", Spans());
            // Undo brings back the length from before WriteLeng.
            Do(f, "Button_undo_Click");
            Assert.Equal("Z300+K6000+Z300", Spans());
            f.Close();
        }

        [Fact]
        public void DividerToolIsCountedAsSegment()
        {
            var f = Open();
            Type(f, "300+6000+300");
            var draw = Get<Cherry.Drawing>(f, "LiangDraw");
            // Each click first moves the pointer and then presses, at the screen point
            // GetFromPoint finds for the model coordinates given.
            draw.Tool = new FenGeXianTool();
            Action<MouseButtons, double, double> click = (b, x, y) =>
            {
                var p = draw.GetFromPoint(x, y);
                draw.GetType().GetMethod("OnMouseMove", All).Invoke(draw, new object[] { new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0) });
                draw.GetType().GetMethod("OnMouseDown", All).Invoke(draw, new object[] { new MouseEventArgs(b, 1, p.X, p.Y, 0) });
            };
            // Two left clicks draw a line across the beam at x 3000 and the right click ends the
            // tool, leaving one divider.
            click(MouseButtons.Left, 3000, 2000);
            click(MouseButtons.Left, 3000, -2000);
            click(MouseButtons.Right, 3100, -2000);
            Assert.Equal(1, LiangGC.Fenduan);
            f.Close();
        }

        [Theory]
        [InlineData(false)] [InlineData(true)]
        public void JoiningBarsOfTwoDiametersWithNoSpliceTypeKeepsBoth(bool sideView)
        {
            var f = Open();
            Type(f, "300+6000+300");
            var draw = Get<Cherry.Drawing>(f, "LiangDraw");
            // A C25 and a C20 top bar in the plan or side view; the top layer has no splice type.
            var bars = new[] { new GangJin(new JB_ZJ_B(3, 20), 3500, 6000), new GangJin(new JB_ZJ_B(3, 25), 0, 3000) };
            foreach (GangJin g in bars)
            {
                g.Layer = "顶排筋";
                // In the side view a bar is drawn inside a GangJinC list, in the plan view as a
                // GangJinF.
                Cherry.Entity e = sideView ? new GangJinC(new List<GangJin> { g }) : (Cherry.Entity)new GangJinF(g);
                // Each bar goes into the global list, the list of its view and the drawing, so the
                // connect tool can find it.
                LiangGC.ListGJ.Add(g); (sideView ? LiangGC.ListGJCeShi : LiangGC.ListGJFuShi).Add(e); draw.AddEntity(e);
            }
            draw.Tool = new ConnectTool();
            // The height is taken from the middle of the last drawn block, so both clicks land on
            // the bars' row.
            Bamboo.Box2D box = draw.Blocks.Last().DBox();
            double y = (box.Y1 + box.Y2) / 2;
            var said = Modal.Closing(() =>
            {
                // The first click hits the C25 bar at 1500 and the second the C20 bar at 5000.
                foreach (double x in new double[] { 1500, 5000 })
                {
                    var p = draw.GetFromPoint(x, y);
                    draw.GetType().GetMethod("OnMouseDown", All).Invoke(draw, new object[] { new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0) });
                }
            });
            // Both end points are unchanged, so the join was refused and both bars stay.
            Assert.Equal(new double[] { 6000, 3000 }, LiangGC.ListGJ.Select(g => g.EX));
            Assert.Equal(2, draw.Blocks.Count(e => e is GangJinF || e is GangJinC));
            Assert.Contains(said, t => t.Contains("搭接类型"));
            f.Close();
        }

        [Fact]
        public void SettingsDialogSavesAndNextComputeUsesIt()
        {
            var f = TwoSpans();
            // The dialog edits the live setting object.
            var sz = new FormSZ(LiangGC.setting);
            Assert.Empty(Modal.Closing(sz.Show));
            Get<TextBoxBase>(sz, "textBox_tiaoliang_baohuceng").Text = "40";
            Get<TextBoxBase>(sz, "textBox_gujinzj_zjbj").Text = "";
            // Double spaces, a blank line and a tab between entries.
            Get<TextBoxBase>(sz, "textBox_LL_table").Text = "KL1  KL1(2) 300x600\r\n\r\n L1 L1(1)\t250x500";
            Do(sz, "button_ok_Click");
            // Settings are read back from the file, so the checks below see what button_ok_Click
            // saved.
            f.ReadSZfile();
            Assert.Equal(40, LiangGC.setting.tiaoliang_baohuceng);
            // An empty box keeps its value, and the masked boxes keep what they were built with.
            Assert.Equal(20, LiangGC.setting.gujinzj_zjbj);
            Assert.Equal("800", LiangGC.setting.yaojin_fubanHeight);
            Assert.Equal(100, LiangGC.setting.dajiejiagu_jianju);
            Assert.Equal("w-50", LiangGC.setting.gujin_width);
            // The abbreviation table is tidied line by line: one entry a line.
            Assert.Equal("L1 L1(1) 250x500", LSettingFunc.GetLabelTag("L1"));
            Assert.True(LiangGC.Liang.AllGangJinCalc());
            // With cover 40 the smallest bar start moves from 25, as in
            // ComputeGivesBarsStirrupsAndLengths, to 40.
            Assert.Equal(40, LiangGC.ListGJ.Min(g => g.SX));
            sz.Close(); f.Close();
        }

        // A splice named in the stock-length table is shown on the bar under the same name.
        [Theory]
        [InlineData("单边一级")] [InlineData("单边二级")] [InlineData("对焊")] [InlineData("螺纹")]
        [InlineData("绑扎")] [InlineData("搭焊")] [InlineData("平面")]
        public void SpliceNameComesBackFromItsType(string name)
        {
            // Name to type and back again gives the same name.
            Assert.Equal(name, LSettingFunc.DjTypeToDjName(LSettingFunc.DjNameToDjType(name)));
        }

        // The stock-length cell of the settings' table takes a whole number of 1000 to 20000 only.
        [Theory]
        [InlineData("9000", true)] [InlineData("9000mm", false)] [InlineData("500", false)]
        public void StockLengthCellIsChecked(string text, bool ok)
        {
            Assert.Equal(ok, LSettingFunc.CellLen(text));
        }

        [Fact]
        public void ExportToCadLeavesTheDrawing()
        {
            var f = Open();
            Type(f, "300+6000+300");
            // The insertion point picked during export; the drawing is placed from x 100000.
            ToCAD.Apption.Input.Enqueue(new double[] { 100000, 0 });
            Do(f, "toolStripButton_toCAD_Click");
            Assert.Contains(ToCAD.Document.ModelSpace, e => e.ObjectName == "AcDbLine" && e.StartPoint[0] >= 100000);
            Assert.Contains(ToCAD.Document.ModelSpace, e => e.ObjectName == "AcDbText");
            f.Close();
        }

        [Theory]
        [InlineData("1/2K", "截面信息为空")]
        [InlineData("1/2K CJ300C600J0", "架立筋")]
        public void ComputeRefusesIncompleteBeam(string label, string message)
        {
            var f = Open();
            Type(f, "300+6000+300");
            LiangGC.Liang.FocusTag = label;
            bool ok = true;
            // ok starts true, so a false proves the compute ran and refused.
            var said = Modal.Closing(() => ok = LiangGC.Liang.AllGangJinCalc());
            Assert.False(ok);
            Assert.Contains(said, s => s.Contains(message));
            f.Close();
        }
    }
}
