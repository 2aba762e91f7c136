/*
 * Checks that each calculator builds the expected material rows and messages from control values
 * set by name, with every handler invoked by reflection. Set writes the inputs. Sent opens the
 * receiving end of the pipe on a background task while the handler runs under Modal.Closing, then
 * joins the received rows and the captured messages into one string so a single exact comparison
 * covers both. Other tests cover the menu window, program start, point picks through the ToCAD
 * queue and the failure on an empty or non-numeric size.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading.Tasks;
using System.Windows.Forms;
using CAD;
using Xunit;
using 零星构件;

namespace Tests
{
    /// <summary>
    /// 零星构件's calculators, each form driven through its handlers. The rows 写入料表 sends are read back
    /// from the main program's pipe "DetailPipe", which the test holds.
    /// </summary>
    public class PartTests
    {
        static void Set(Form f, params string[] nameValue)
        {
            // Arguments are read as name/value pairs, so their count must be even.
            for (int i = 0; i < nameValue.Length; i += 2)
            {
                // Find searches nested containers and the first match is used; an unknown name
                // indexes an empty array and throws.
                Control c = f.Controls.Find(nameValue[i], true)[0];
                // A check box is checked only by "1", any other value unchecks it; every other
                // control receives the value as its Text.
                if (c is CheckBox) ((CheckBox)c).Checked = nameValue[i + 1] == "1"; else c.Text = nameValue[i + 1];
            }
        }

        static void Call(Form f, string handler)
        {
            // Handlers get a null sender and EventArgs.Empty; an exception inside comes back
            // wrapped in TargetInvocationException.
            f.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
        }

        /// <summary>Runs the handler and returns the rows sent, one "a|b|..." line each, then the messages shown.</summary>
        static string Sent(Form f, string handler)
        {
            ArrayList got = null;
            List<string> said;
            // The server exists before the handler runs so the sender has something to connect to;
            // with one instance allowed, a second server of this name cannot be opened while it is
            // in use.
            using (var pipe = new NamedPipeServerStream("DetailPipe", PipeDirection.In, 1))
            {
                // Waiting and reading block, so they run on a task while the handler and any
                // dialog it shows run on this thread. The sender writes one ArrayList whose items
                // are string arrays, one per row.
                Task t = Task.Run(() => { pipe.WaitForConnection(); got = (ArrayList)new BinaryFormatter().Deserialize(pipe); });
                said = Modal.Closing(() => Call(f, handler));
                // The handler gets ten seconds to send; if nothing arrives the assertion fails
                // before got, still null, is read.
                Assert.True(t.Wait(10000), "nothing sent");
            }
            // Each row becomes its fields joined by "|", with empty fields kept as empty slots, so
            // { "", "10000", "1150;" } gives "|10000|1150;". Rows come first, then the messages,
            // all joined by newlines.
            return string.Join("\n", got.Cast<string[]>().Select(r => string.Join("|", r)).Concat(said));
        }

        [Theory]
        [InlineData("45°", "600", "不减短", "1200", "ZD1|10000|1150;|C12|9*1|X向底筋@150|\n|10000|1150;|C12|9*1|Y向底筋@150|\n|72007|420;950|C12|28*1|斜坡筋@200|\n"
            + "|30404|750;1433;750|C10|2*1|X向水平筋@200|\n|30404|550;1716;550|C10|2*1|X向水平筋@200|\n|30404|750;1433;750|C10|2*1|Y向水平筋@200|\n|30404|550;1716;550|C10|2*1|Y向水平筋@200|")]
        // Anchorage 420 > 368 left in a 300 base: hooked slope bars, and horizontal bars of their own C10@150.
        [InlineData("45°", "300", "不减短", "1200", "ZD1|10000|1150;|C12|9*1|X向底筋@150|\n|10000|1150;|C12|9*1|Y向底筋@150|\n|73017|420;898;100|C12|28*1|斜坡筋@200|\n"
            + "|50606|100;748;1362;748;100|C10|2*1|X向水平筋@150|\n|50606|100;598;1574;598;100|C10|2*1|X向水平筋@150|\n|50606|100;448;1786;448;100|C10|2*1|X向水平筋@150|\n"
            + "|50606|100;748;1362;748;100|C10|2*1|y向水平筋@150|\n|50606|100;598;1574;598;100|C10|2*1|y向水平筋@150|\n|50606|100;448;1786;448;100|C10|2*1|y向水平筋@150|")]
        [InlineData("90°", "600", "≥2500减短", "3000", "ZD1|10000|2950;|C12|2*1|X向底边筋|\n|10000|2655;|C12|7*1|X向中筋@150|\n|10000|1150;|C12|21*1|Y向底筋@150|\n"
            + "|20200|420;935|C12|46*1|斜坡筋@200|\n|74201|2950;1150|C10|2*1|水平筋@150|")]
        public void 柱墩_生成料表(string angle, string baseHeight, string shorten, string x, string rows)
        {
            var f = new 柱墩();
            // Names are the form's own controls. The stirrup spec box gets C10@200 only in the
            // 45°/600 case and C10@150 in every other case.
            Set(f, "ComboBox1", angle, "TextBox14", baseHeight, "ComboBox2", shorten, "TextBox12", x, "TextBox16", angle == "45°" && baseHeight == "600" ? "C10@200" : "C10@150");
            // In every case only the first row carries the ZD1 label; each later row starts with
            // an empty field.
            Assert.Equal(rows, Sent(f, "生成料表_Click"));
        }

        [Fact]
        public void 柱墩_90度侧保护层为空时按0计()
        {
            var f = new 柱墩();
            // The 90° inputs run without shortening and with TextBox6 emptied, so the rows can be
            // compared with the 1150 lengths of the 45° cases.
            Set(f, "ComboBox1", "90°", "ComboBox2", "不减短", "TextBox16", "C10@150", "TextBox6", "");
            // No side cover: the bottom and horizontal bars run the full 1200.
            Assert.Equal("ZD1|10000|1200;|C12|9*1|X向底筋@150|\n|10000|1200;|C12|9*1|Y向底筋@150|\n|20200|420;935|C12|28*1|斜坡筋@200|\n"
                + "|74201|1200;1200|C10|2*1|水平筋@150|", Sent(f, "生成料表_Click"));
        }

        [Fact]
        public void 桩芯_生成料表()
        {
            var f = new 桩芯();
            // The first send uses the form's default inputs.
            Assert.Equal("桩芯|20200|100;2200;|C20|6*2|主筋|\n|74206|230;85;17|A8|1*2|箍筋@100|G\n|10000|430;;|C10|2*2|固定筋|", Sent(f, "Button1_Click"));
            Set(f, "TextBox40", "A8@100/200", "TextBox1", "500+500");
            // 500/100 = 5 dense at each end, (1500 - 1000)/200 - 1 = 1 normal (rounded to even), plus 3: 14, pitch 1450/14.
            Assert.Equal("桩芯|20200|100;2200;|C20|6*2|主筋|\n|74206|230;104;14|A8|1*2|箍筋@100|G\n|10000|430;;|C10|2*2|固定筋|", Sent(f, "Button1_Click"));
        }

        [Theory]
        [InlineData("1", "0", "不减短", "DJ|30404|2200;2200;2200||高1560|C16|12*1|X向底边筋@200|\n45度|20400|2200;2200|C16|10*1|X向底中筋|\n"
            + "|30404|2270;2200;2270||高1610|C18|12*1|Y向底边筋@200|\n|20004|2200;2270|C18|10*1|Y向底中筋|\n"
            + "|20100|690;2483~4464|C12|8*2|x向水平筋,△283|\n|20100|690;2483~4464|C12|8*2|y向水平筋,△283|\n: 料表生成成功，角部放射筋自已添加，曾兴提示")]
        // Staggered bottom bars cut to 90% in the middle, both ways; slope bars instead of horizontal ones.
        [InlineData("0", "1", "减短10%", "DJ|30404|2200;2200;2200||高1560|C16|12*1|X向底边筋@200|\n45度|20400|2200;1980|C16|10*1|X向底中筋|\n"
            + "|30404|2270;2200;2270||高1610|C18|12*1|Y向底边筋@200|\n|20004|1980;2270|C18|10*1|Y向底中筋|\n"
            + "|30404|2000;2263;2000|C12|2*1|X向斜坡筋@200|\n|30404|1800;2546;1800|C12|2*1|X向斜坡筋@200|\n|30404|1600;2829;1600|C12|2*1|X向斜坡筋@200|\n"
            + "|30404|1400;3112;1400|C12|2*1|X向斜坡筋@200|\n|30404|1200;3395;1200|C12|2*1|X向斜坡筋@200|\n|30404|1000;3678;1000|C12|2*1|X向斜坡筋@200|\n"
            + "|30404|800;3961;800|C12|2*1|X向斜坡筋@200|\n|30404|600;4244;600|C12|2*1|X向斜坡筋@200|\n"
            + "|30404|2070;2263;2070|C12|2*1|Y向斜坡筋@200|\n|30404|1870;2546;1870|C12|2*1|Y向斜坡筋@200|\n|30404|1670;2829;1670|C12|2*1|Y向斜坡筋@200|\n"
            + "|30404|1470;3112;1470|C12|2*1|Y向斜坡筋@200|\n|30404|1270;3395;1270|C12|2*1|Y向斜坡筋@200|\n|30404|1070;3678;1070|C12|2*1|Y向斜坡筋@200|\n"
            + "|30404|870;3961;870|C12|2*1|Y向斜坡筋@200|\n|30404|670;4244;670|C12|2*1|Y向斜坡筋@200|\n: 料表生成成功")]
        public void 放坡独基A_生成料表(string horizontal, string slope, string shorten, string rows)
        {
            var f = new 放坡独基A();
            // CheckBox4 asks for horizontal bars and CheckBox3 for slope bars. With 减短10% the
            // middle bars are 0.9 × 2200 = 1980 while the edge bars keep 2200.
            Set(f, "CheckBox4", horizontal, "CheckBox3", slope, "ComboBox4", shorten);
            Assert.Equal(rows, Sent(f, "FPDJ生成料表_Click"));
        }

        [Fact]
        public void 放坡独基A_斜长_无角度时提示并按默认角度()
        {
            var f = new 放坡独基A();
            // Clicking the label with no angle shows exactly one prompt and then computes with the
            // default angle, filling Label2 and Label4 with 2400 and 1700.
            Assert.Equal(new[] { ": 请输入角度，否则按默认计算" }, Modal.Closing(() => Call(f, "Label3_Click")));
            Assert.Equal(new[] { "2400", "1700" }, new[] { f.Controls.Find("Label2", true)[0].Text, f.Controls.Find("Label4", true)[0].Text });
        }

        // Ties (length > 2 characters) or chairs over two picked rectangles, 3000x2400 and 1200x1200.
        [Theory]
        [InlineData("梅花形", "160", "C6@600*600", "顶板拉勾|74220|160|C6|37|梅花形@600x600|")]
        [InlineData("矩形", "", "C6@600*600", "顶板拉勾|75018|150;150;200|C6|24|矩形@600x600|")]
        // Y rows at 300 start half of 300 in: 5*8 + 2*4.
        [InlineData("矩形", "", "C6@600*300", "顶板拉勾|75018|150;150;200|C6|48|矩形@600x300|")]
        public void 拉钩马櫈_开始拾取(string layout, string tieLength, string spec, string row)
        {
            // Halving the Y spacing from 600 to 300 doubles the rectangular count from 24 to 48. A
            // blank tie length gives the three-length row and 160 gives the single-length row.
            var f = new 拉钩马櫈();
            Set(f, "ComboBox2", layout, "TextBox_lgcd", tieLength, "ComboBox1", spec);
            // ToCAD state is static, so it is cleared before queueing the corners of both
            // rectangles: (0,0)-(3000,2400) and (100,100)-(1300,1300).
            ToCAD.Document.ModelSpace.Clear();
            ToCAD.Apption.Input.Clear();
            foreach (var p in new[] { new double[] { 0, 0, 0 }, new double[] { 3000, 2400, 0 }, new double[] { 100, 100, 0 }, new double[] { 1300, 1300, 0 } })
                ToCAD.Apption.Input.Enqueue(p);
            Assert.Equal(row, Sent(f, "Button1_Click"));
            // Besides the sent row, the drawing must hold exactly two lines of colour index 2.
            Assert.Equal(2, ToCAD.Document.ModelSpace.Count(e => e.ObjectName == "AcDbLine" && e.Color == 2));
        }

        [Fact]
        public void 圆柱内箍计算器_写入料表()
        {
            var f = new 圆柱内箍计算器();
            // With the default inputs one row is sent with an empty count field, followed by one
            // message.
            Assert.Equal("|74203|230;520|C10||往窄调就增长，往宽调就减短|G\n: 注意：填入箍筋数量", Sent(f, "Button2_Click"));
            // The two lengths sent, 230 and 520, are also shown back in TextBox2 and TextBox3.
            Assert.Equal("230 520", f.Controls.Find("TextBox2", true)[0].Text + " " + f.Controls.Find("TextBox3", true)[0].Text);
        }

        [Theory]
        [InlineData("不减短", "DJ|10000|2120;|C12|11*1|X向底筋@200|\n|10000|2120;|C12|11*1|Y向底筋@200|")]
        [InlineData("减短10%", "DJ|10000|2120;|C12|2*1|X向底边筋|\n|10000|1908;|C12|9*1|X向底中筋@200|\n|10000|2120;|C12|2*1|Y向底边筋|\n|10000|1908;|C12|9*1|Y向底中筋@200|")]
        public void 普通独基_生成料表(string shorten, string rows)
        {
            var f = new 普通独基();
            // With 10% shortening the 11 bars each way split into 2 full 2120 edge bars and 9
            // middle bars of 0.9 × 2120 = 1908.
            Set(f, "ComboBox1", shorten);
            Assert.Equal(rows, Sent(f, "生成料表_Click"));
        }

        [Fact]
        public void FormMain_菜单打开每个计算器()
        {
            var m = new FormMain();
            // The nine menu handlers are invoked in turn, and each one opens its calculator.
            foreach (var h in new[] { "两桩承台ToolStripMenuItem1", "放坡独基AToolStripMenuItem", "桩芯ToolStripMenuItem1", "柱帽ToolStripMenuItem", "柱墩ToolStripMenuItem",
                "普通独基ToolStripMenuItem1", "滑动楼梯ToolStripMenuItem1", "圆柱内箍计算器ToolStripMenuItem", "拉钩马櫈ToolStripMenuItem" })
                Call(m, h + "_Click");
            // The first five open as MDI children in this order and the main window minimizes; the
            // other four open as separate forms, which are looked up in Application.OpenForms.
            Assert.Equal("两桩承台 放坡独基A 桩芯 柱帽 柱墩", string.Join(" ", m.MdiChildren.Select(c => c.Name)));
            Assert.Equal(FormWindowState.Minimized, m.WindowState);
            var open = Application.OpenForms.Cast<Form>().ToList();
            Assert.All(new[] { typeof(普通独基), typeof(滑动楼梯), typeof(圆柱内箍计算器), typeof(拉钩马櫈) }, t => Assert.Contains(open, o => o.GetType() == t));
            // Every open form is closed so none is left over for later tests.
            open.ForEach(o => o.Close());
        }

        [Fact]
        public void 程序启动_提示过期并退出()
        {
            bool late = false;
            // A WinForms timer ticks only while this thread pumps messages, as it does while the
            // program runs; after 5 s it closes any FormMain and marks the run as late.
            var guard = new Timer { Interval = 5000 };
            guard.Tick += (s, e) => { late = true; Application.OpenForms.OfType<FormMain>().ToList().ForEach(x => x.Close()); };
            guard.Start();
            // The program's own parameterless Main is run on this thread; its message box is
            // closed and captured, and Main must return before the guard fires.
            var said = Modal.Closing(() => typeof(FormMain).Assembly.EntryPoint.Invoke(null, null));
            guard.Stop();
            // Exactly this one message is shown.
            Assert.Equal(new[] { ": 你的零星构件以过期，请联系李明更新 QQ群:12345678 " }, said);
            Assert.False(late, "FormMain stayed open");
        }

        // A size that is empty or not a number throws before any row is added, so nothing is sent.
        [Theory]
        [InlineData(typeof(柱墩), "生成料表_Click", "TextBox12", "")]
        [InlineData(typeof(桩芯), "Button1_Click", "TextBox37", "1.5m")]
        [InlineData(typeof(放坡独基A), "FPDJ生成料表_Click", "TextBox25", "")]
        [InlineData(typeof(拉钩马櫈), "Button1_Click", "ComboBox5", "半")]
        [InlineData(typeof(圆柱内箍计算器), "Button2_Click", "ComboBox1", "")]
        [InlineData(typeof(普通独基), "生成料表_Click", "TextBox3", "")]
        public void 尺寸为空或非数字时报错且不写料表(Type form, string handler, string box, string value)
        {
            var f = (Form)Activator.CreateInstance(form);
            Set(f, box, value);
            // Acad.arrL is static and collects rows, so it is cleared first; rows left by earlier
            // tests would otherwise hide the result.
            Acad.arrL.Clear();
            // Reflection wraps the conversion failure, so the InvalidCastException is the inner
            // exception.
            var e = Assert.Throws<TargetInvocationException>(() => Call(f, handler));
            Assert.IsType<InvalidCastException>(e.InnerException);
            Assert.Empty(Acad.arrL);
        }
    }
}
