using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Beam;
using Code;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The beam editor as a new user meets it: opened from the main window (built without its Load)
    /// on a new project, and beams that come from a .jzbz file, from AutoCAD picks or from a
    /// reopened .xml. Labels use the notation of BeamTests; top bars come from a support's text.
    /// </summary>
    [Collection("CAD")]
    public class BeamEditorTests : IDisposable
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
        const string Label = "1/2K CJ300C600J0 4Y(C.8A)KC.10B100Y200S";
        static string App { get { return Application.StartupPath; } }
        readonly StartFiles start = new StartFiles();
        readonly string pathSz = FormLiang.path_sz;
        UI.MainForm main; // not shown, so not among the open forms: disposed here even when a test fails (its timers stop)

        /// <summary>A clean drawing and beam lists; the main window's start files are beside the running program (start).</summary>
        public BeamEditorTests()
        {
            ToCAD.Document.ModelSpace.Clear(); ToCAD.Apption.Input.Clear();
            LiangGC.ListFGX = new List<Cherry.Entity>(); LiangGC.ListGJ = new List<GangJin>(); LiangGC.ListGJCeShi = new List<Cherry.Entity>();
        }

        public void Dispose()
        {
            if (main != null) main.Dispose();
            FormLiang.path_sz = pathSz;
            start.Dispose();
        }

        static T Get<T>(object o, string name) { return (T)o.GetType().GetField(name, All).GetValue(o); }
        static List<string> Do(object o, string handler, object sender = null)
        {
            return Modal.Closing(() => o.GetType().GetMethod(handler, All).Invoke(o, new[] { sender, EventArgs.Empty }));
        }
        static void Quiet() { LiangGC.setting.isCADmin = false; LiangGC.setting.isHalfScreen = false; LiangGC.setting.isKaiqi_yuyin = false; }

        /// <summary>梁新 on a main window whose project folder is new (made from the template 临时目录).</summary>
        FormLiang FromMainWindow()
        {
            string project = App + "/e/config/工程配置文件";
            if (Directory.Exists(project)) Directory.Delete(project, true);
            main = new UI.MainForm();
            return NewBeam();
        }

        FormLiang NewBeam()
        {
            Assert.Empty(Modal.Closing(() => main.GetType().GetMethod("梁页面_MouseDown", All).Invoke(main, new object[] { null, null })));
            Quiet();
            return Get<FormLiang>(main, "liangForm_new");
        }

        /// <summary>Span, support carrying the top bars, span (both spans cantilevers), as BeamTests.TwoSpans.</summary>
        static void TwoSpans(string label)
        {
            LiangGC.Liang.Add(new KuaData(6000, "", "", 1));
            LiangGC.Liang.Add(new ZhuData(400, "LL4C.25T 4", "LL4C.25T 4", 1));
            LiangGC.Liang.Add(new KuaData(6000, "", "", 2));
            LiangGC.Liang.FocusTag = label;
        }

        static bool Compute(out List<string> said)
        {
            bool ok = false;
            said = Modal.Closing(() => ok = LiangGC.Liang.AllGangJinCalc());
            return ok;
        }

        /// <summary>The settings dialog as 设置 opens it; its OK saves to the editor's settings file.</summary>
        static void SettingsOk(Action<FormSZ> edit)
        {
            var sz = new FormSZ(LiangGC.setting);
            Assert.Empty(Modal.Closing(sz.Show));
            edit(sz);
            Assert.Empty(Do(sz, "button_ok_Click"));
            sz.Close();
        }

        [Fact]
        public void From_the_main_window_a_two_span_beam_computes_its_section_and_dense_zone_stirrups()
        {
            var f = FromMainWindow();
            Assert.StartsWith(Publics.EssInfo.dqszPath, FormLiang.path_sz);
            Assert.True(File.Exists(FormLiang.path_sz));
            // The default dense-zone length "0.6La" is evaluated with hidden variable names
            // (LiangData.cs:299) and gives 0, so the user types a length.
            SettingsOk(sz => Get<TextBoxBase>(sz, "textBox_gujinJiamiLen").Text = "900");
            f.ReadSZfile();
            Assert.Equal("900", LiangGC.setting.gujinJiamiLen);
            TwoSpans(Label);
            List<string> said;
            Assert.True(Compute(out said), string.Join("|", said));
            Assert.Equal("300*600", LiangGC.Liang.jzbz.lJieMian.ToString());
            GuJin first = LiangGC.ListGujin[0];
            Assert.Equal(new[] { 100, 200, 100 }, first.DataLis.Select(d => d.Jianju));
            // Span 1 runs 25..6000: 900 at each end at 100 (75..975, 10 stirrups), the middle at 200 (1175..4975, 20).
            Assert.Equal(new[] { 10, 20, 10 }, first.DataLis.Select(d => d.Lis_x.Length));
            f.Close();
        }

        [Fact]
        public void From_the_main_window_the_material_table_is_raised_after_the_settings_dialog_saved()
        {
            var f = FromMainWindow();
            SettingsOk(sz => { });
            TwoSpans(Label);
            List<string> said;
            Assert.True(Compute(out said), string.Join("|", said));
            // The side view takes bars by hidden layer ids (ViewClass.shangbuPart1 ...): its own
            // joining and stirrup steps lay the computed bars in.
            typeof(ViewClass).GetMethod("viewAdd", All).Invoke(null, new object[] { LiangGC.ListGJ, 0, false });
            typeof(ViewClass).GetMethod("gujinPart1", All).Invoke(null, null);
            var got = new List<ArrayList>();
            FieldInfo raised = typeof(FormLiang).GetField("onSetDataTable", All);
            raised.SetValue(f, (FormLiang.onSetDataTableEventHandler)got.Add + (FormLiang.onSetDataTableEventHandler)raised.GetValue(f));
            // The detail table's import then addresses its columns by hidden ids (see UITests.Import).
            try { Do(f, "Button_toTable_Click"); } catch (TargetInvocationException e) when (e.InnerException.StackTrace.Contains("MingXiBiao.ArrayListToDetailTable")) { }
            Assert.NotEmpty(got.Single());
            f.Close();
        }

        /// <summary>
        /// A label the editor rewrote keeps no stirrups Extract11 reads (Gujing.ToString's form), so
        /// these beams take theirs from the settings' stirrup table, as a label without any does.
        /// </summary>
        static void StirrupTable() { LiangGC.setting.gujin_table = "K 4Y(C.8A)KC.10B100Y200S"; } // beam type K (of 1/2K), stirrups

        /// <summary>计算 runs with the section the beam came with (300*600).</summary>
        static void ComputesWithItsSection(FormLiang f)
        {
            List<string> said;
            Assert.True(Compute(out said), string.Join("|", said));
            Assert.Equal("300*600", LiangGC.Liang.jzbz.lJieMian.ToString());
            f.Close();
        }

        static string Spans() { return string.Join("+", LiangGC.Liang.lzList.Select(z => (z is ZhuData ? "Z" : "K") + z.Lenght)); }

        [Fact]
        public void A_jzbz_beam_keeps_its_section_and_computes()
        {
            var f = FromMainWindow();
            StirrupTable();
            string path = Path.Combine(Path.GetTempPath(), "beam-editor.jzbz");
            File.WriteAllText(path, "1 1, 1/2K CJ300C600J0, 0\r\n;400 6000\r\n", Encoding.GetEncoding("GB2312"));
            Modal.Closing(() => f.GetType().GetMethod("openLiangUrl", All).Invoke(f, new object[] { path }));
            Assert.Equal("Z400+K6000", Spans());
            LiangGC.Liang.ZhuList.Single().UpLtxt = LiangGC.Liang.ZhuList.Single().UpRtxt = "LL4C.25T 4";
            ComputesWithItsSection(f);
        }

        [Fact]
        public void A_beam_picked_in_CAD_keeps_its_section_and_computes()
        {
            var f = FromMainWindow();
            StirrupTable();
            ToCAD.Entity text = ToCAD.Document.AddText("1/2K CJ300C600J0", new double[] { 0, 2000 }, 250);
            ToCAD.Apption.Input.Enqueue(new[] { text });
            foreach (double x in new double[] { 0, 6000, 6400 }) ToCAD.Apption.Input.Enqueue(new double[] { x, 1000 });
            Do(f, "button_shiqu_jzbz_Click", f);
            Assert.Equal("K6000+Z400", Spans());
            LiangGC.Liang.ZhuList.Single().UpLtxt = LiangGC.Liang.ZhuList.Single().UpRtxt = "LL4C.25T 4";
            ComputesWithItsSection(f);
        }

        [Fact]
        public void A_reopened_xml_beam_keeps_its_section_and_computes()
        {
            var f = FromMainWindow();
            TwoSpans(Label);
            string xml = f.GetLiangXML();
            f.Close();
            f = NewBeam();
            StirrupTable();
            f.OpenLiangXML(xml);
            Assert.Equal("K6000+Z400+K6000", Spans());
            ComputesWithItsSection(f);
        }

        [Fact]
        public void Top_bars_in_a_form_the_parser_cannot_read_are_refused_with_the_message()
        {
            var f = FromMainWindow();
            TwoSpans(Label);
            // The bar text of a support read from a .jzbz file (L_JiZhu.GetJing's form).
            foreach (ZhuData z in LiangGC.Liang.ZhuList) z.UpLtxt = z.UpRtxt = "2Φ25 2Φ20";
            List<string> said;
            Assert.False(Compute(out said));
            Assert.Contains(said, t => t.Contains("架立筋"));
            f.Close();
        }

        [Theory]
        [InlineData("4Y(C.8A)KC.10B100Y200S", 100, 200)]
        [InlineData("4(C.8A)KC.10B150S", 150, 0)]
        [InlineData("(C.8A)KC.10B100", 100, 0)]
        public void Stirrup_spacings_are_read_in_each_form(string text, int first, int second)
        {
            var g = new Seltetix.Gujing(text);
            Assert.Equal(new[] { first, second }, new[] { g.JJ, g.JJ2 });
        }
    }
}
