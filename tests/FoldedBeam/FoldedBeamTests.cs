/*
 * Drives the folded-beam window and its hooping dialog through private handlers found by
 * reflection, feeding picks from the ToCAD input queue and reading results back from its model
 * space. Open resets the shared static state (settings path, model space, input queue) and shows a
 * fresh host before each run, so no test depends on what an earlier one left behind. The queued
 * objects are taken in the order a handler asks for them. The tests check the stirrup and tie-bar
 * labels, the cover mark kept in the saved hooping settings, a zero elevation pick and a refused
 * purlin section.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FoldedBeam;
using Publics;
using ToCAD;
using Xunit;

namespace Tests
{
    public class FoldedBeamTests
    {
        static HoopingForm Open(FoldedBeamForm host, string cover)
        {
            // GetTempPath ends in a separator, so the later EssInfo.dqszPath + "Hooping.set" lands
            // inside the temp folder.
            EssInfo.dqszPath = Path.GetTempPath();
            Document.ModelSpace.Clear();
            Apption.Input.Clear();
            // A new GlobalSetup is assigned before Show, so the window does not start from
            // settings another test changed.
            host.g_setup = new GlobalSetup();
            host.Show();
            host.h_setup.CoverMark = cover;
            Call(host, "箍筋尺寸_Click", null, null);
            // The handler opens the hooping dialog itself; Last takes the newest one if an earlier
            // test left another open.
            return Application.OpenForms.OfType<HoopingForm>().Last();
        }

        /// <summary>
        /// Invoke wraps any exception the handler throws in a TargetInvocationException.
        /// </summary>
        static object Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);

        static Entity Text(string s) => Document.AddText(s, new double[] { 0, 0, 0 }, 300);

        [Theory]
        [InlineData(1000, "33桁架5900跨*1900标注文本C8@200")]
        [InlineData(0, "31桁架5900跨*1900标注文本C8@200")]
        public void Stirrups_are_counted_along_the_sloped_outline(int rise, string label)
        {
            var host = new FoldedBeamForm();
            var hf = Open(host, "200C");
            // Queue order: the frame label, the stirrup spec, five outline points from one support
            // over the ridge to the other, then one more point; rise / 2 is integer division, so
            // 1000 gives 500 and 0 leaves the outline flat.
            foreach (object o in new object[] { Text("钢架 GJ6000x2000"), Text("C8@200"), new double[] { 0, 0, 0 }, new double[] { 1500, rise / 2, 0 },
                new double[] { 3000, rise, 0 }, new double[] { 4500, rise / 2, 0 }, new double[] { 6000, 0, 0 }, new double[] { 100, 100, 0 } }) Apption.Input.Enqueue(o);
            Call(hf, "量取尺寸_Click", null, null);
            // The sloped outline is longer than the flat 6000 span, so it carries more stirrups:
            // the label starts with 33 instead of 31.
            Assert.Equal(label, Document.ModelSpace.Last(e => e.TextString != null && e.TextString.Contains("跨")).TextString);
            // Closing the host writes the hooping settings to Hooping.set under the settings path;
            // reading them back shows the cover mark set in Open survived.
            host.Close();
            Assert.Equal("200C", ((HoopingSetup)new Methods().BinaryDeserialize(EssInfo.dqszPath + "Hooping.set")).CoverMark);
            hf.Dispose();
        }

        [Fact]
        public void Shallow_frame_with_one_tie_bar_gets_no_tie_bar_label()
        {
            var host = new FoldedBeamForm();
            var hf = Open(host, "200C");
            foreach (object o in new object[] { Text("钢架 GJ6000x300"), Text("C8@200"), new double[] { 0, 0, 0 }, new double[] { 1500, 0, 0 },
                new double[] { 3000, 0, 0 }, new double[] { 4500, 0, 0 }, new double[] { 6000, 0, 0 }, new double[] { 100, 100, 0 } }) Apption.Input.Enqueue(o);
            Call(hf, "量取尺寸_Click", null, null);
            // only the stirrup label: 300 less the 120 spacing is under 450, so no tie-bar line
            Assert.Single(Document.ModelSpace, e => e.TextString != null && e.TextString.Contains("桁架"));
            hf.Dispose();
            host.Dispose();
        }

        [Fact]
        public void Folded_beam_takes_a_zero_elevation_text()
        {
            Document.ModelSpace.Clear();
            Apption.Input.Clear();
            // A pick point, the elevation text 0.000 and a typed answer, in the order
            // PickPoint_Text asks for them.
            foreach (object o in new object[] { new double[] { 0, 0, 0 }, Text("0.000"), "5.00" }) Apption.Input.Enqueue(o);
            var zl = new ZheLiang { g_setup = new GlobalSetup() };
            zl.PickPoint_Text();
            var bg = (System.Collections.Generic.List<double[]>)typeof(ZheLiang).GetField("bg_list", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(zl);
            // bg_list is private and read by reflection; it must hold exactly one entry whose
            // third coordinate is 0.
            Assert.Equal(0, bg.Single()[2]);
        }

        [Fact]
        public void Purlin_without_a_notch_is_refused()
        {
            var host = new FoldedBeamForm();
            var hf = Open(host, "200");
            var combo = (ComboBox)hf.GetType().GetField("comboBox_gjxz", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(hf);
            // With cover mark "200" this section type is expected to be refused with a message
            // instead of measured.
            combo.Text = "檩条";
            var said = Modal.Closing(() => Call(hf, "量取尺寸_Click", null, null));
            Assert.Contains(said, s => s.Contains("檩条高度务必含有卡口"));
            hf.Dispose();
            host.Dispose();
        }
    }
}
