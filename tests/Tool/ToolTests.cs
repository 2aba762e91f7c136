/*
 * Drives the CAD tool, numbering and password-reset forms through their button handlers. Picks are
 * queued into Apption.Input before each click and taken in order, with null standing for Enter.
 * The tests then read the drawing, the command log, the layers and any exported sheet. Click runs
 * a handler by reflection inside Modal.Closing and returns the captions of the dialogs it closed,
 * which the tests count as warnings or messages. Each CadToolTests and NumberingTests instance
 * clears the shared drawing and input first, because xUnit builds a new instance for every test.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using Publics;
using Tool;
using ToCAD;
using Xunit;

namespace Tests
{
    public class CadToolTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        readonly CadToolForm f;

        public CadToolTests()
        {
            // Clears the drawing, the command log, the layers and any queued answers left by an
            // earlier test, and gives the form a fresh GlobalSetup shared through Acad.g_setup.
            Document.ModelSpace.Clear(); Document.Commands.Clear(); Layers.Items.Clear(); Apption.Input.Clear();
            Acad.g_setup = new GlobalSetup();
            f = new CadToolForm(new DataGridView()) { g_setup = Acad.g_setup };
        }

        /// <summary>
        /// The handler name is name plus suffix, so "_Load" or "_FormClosing" can be reached too;
        /// it is invoked with a null sender.
        /// </summary>
        internal static List<string> Click(Form f, string name, string suffix = "_Click") =>
            Modal.Closing(() => f.GetType().GetMethod(name + suffix, Any).Invoke(f, new object[] { null, EventArgs.Empty }));

        static Entity Text(string s, double x, double y, double h = 300) => Document.AddText(s, new double[] { x, y, 0 }, h);

        /// <summary>
        /// The entities are queued as a single answer, one selection list, and returned so a test
        /// can check them afterwards.
        /// </summary>
        static List<Entity> Pick(params Entity[] e) { Apption.Input.Enqueue(e.ToList()); return e.ToList(); }

        /// <summary>
        /// Expects exactly one file in 拾取数据 beside the program. The file is read into memory before
        /// the folder is deleted, so the workbook stays usable and the next test starts with no
        /// export.
        /// </summary>
        static NPOI.SS.UserModel.ISheet Exported()
        {
            string dir = Path.Combine(Application.StartupPath, "拾取数据");
            var book = new HSSFWorkbook(new MemoryStream(File.ReadAllBytes(Directory.GetFiles(dir).Single())));
            Directory.Delete(dir, true);
            return book.GetSheetAt(0);
        }

        [Theory]
        [InlineData(4, "4C25", false)]
        [InlineData(3, "4C25", true)]
        [InlineData(6, "4C25+2C20", false)]
        public void Column_bar_count_is_checked_against_its_label(int bars, string label, bool warned)
        {
            // Circles of radius 12 stand for bars, 100 apart. Four circles match 4C25 and six
            // match 4C25+2C20, so both parts of a label are summed. Three circles against 4C25
            // raise one dialog and turn the label to colour 1.
            var sel = Enumerable.Range(0, bars).Select(i => Document.Add(new Entity("AcDbCircle") { Center = new double[] { i * 100, 0, 0 }, Radius = 12 })).ToList();
            var t = Text(label, 0, 500);
            sel.Add(t);
            Apption.Input.Enqueue(sel);
            Assert.Equal(warned ? 1 : 0, Click(f, "柱筋根数核对").Count);
            Assert.Equal(warned, t.Color == 1);
        }

        [Fact]
        public void Table_pick_goes_to_xls_and_an_empty_pick_leaves_the_colour_restored()
        {
            // With nothing queued the pick ends at once, shows no dialog, and must still put
            // BackColor back to SystemColors.Control.
            Assert.Empty(Click(f, "拾取表数据"));
            Assert.Equal(SystemColors.Control, f.BackColor);
            var sel = new List<Entity>();
            // Lines at x 0, 100, 200 and y 0, 50, 100 make a 2 by 2 table. KZ1 at (10,70) is in
            // the upper left cell and C25 at (110,20) in the lower right, so row 0 of the sheet is
            // the upper row and empty cells come out as "".
            foreach (int x in new[] { 0, 100, 200 }) sel.Add(Document.AddLine(new double[] { x, 0, 0 }, new double[] { x, 100, 0 }));
            foreach (int y in new[] { 0, 50, 100 }) sel.Add(Document.AddLine(new double[] { 0, y, 0 }, new double[] { 200, y, 0 }));
            sel.Add(Text("KZ1", 10, 70, 3.5)); sel.Add(Text("C25", 110, 20, 3.5));
            Apption.Input.Enqueue(sel);
            Assert.Single(Click(f, "拾取表数据"));
            var sh = Exported();
            Assert.Equal(new[] { "KZ1", "", "", "C25" }, new[] { sh.GetRow(0).GetCell(0), sh.GetRow(0).GetCell(1), sh.GetRow(1).GetCell(0), sh.GetRow(1).GetCell(1) }.Select(c => c.StringCellValue));
        }

        [Fact]
        public void Gathered_texts_go_to_xls_one_row_per_line()
        {
            // KZ1 at y 1100 and 500x500 at y 1000 share row 0, read left to right; KZ2 at y 0
            // forms row 1. Rows run from the top down.
            Pick(Text("KZ2", 0, 0), Text("500x500", 800, 1000), Text("KZ1", 0, 1100));
            Assert.Single(Click(f, "拾取数据综合"));
            var sh = Exported();
            Assert.Equal(new[] { "KZ1", "500x500", "KZ2" }, new[] { sh.GetRow(0).GetCell(0), sh.GetRow(0).GetCell(1), sh.GetRow(1).GetCell(0) }.Select(c => c.StringCellValue));
            Assert.Equal(FormWindowState.Minimized, f.WindowState);
        }

        [Theory]
        [InlineData(1000.4, 10, 0, new double[] { 333, 666, 250, 750 }, 185)]
        [InlineData(10, 1200, 1, new double[] { 400, 800, 300, 900 }, 285)]
        public void Span_gets_third_and_quarter_lines_and_its_number(double x2, double y2, int axis, double[] at, double textAt)
        {
            // From (0,0) to (1000.4,10) the lines fall along X at 333 and 666, which are truncated
            // from 333.47 and 666.93, and at 250 and 750. From (0,0) to (10,1200) they fall along
            // Y at 400, 800, 300 and 900, and the span label is turned 1.571.
            Apption.Input.Enqueue(new double[] { 0, 0, 0 }); Apption.Input.Enqueue(new double[] { x2, y2, 0 });
            Click(f, "标注跨数三分线");
            var lines = Document.ModelSpace.Where(e => e.ObjectName == "AcDbLine").ToList();
            Assert.Equal(at, lines.Select(l => l.StartPoint[axis]));
            Assert.Equal(new[] { "跨三分线", "跨三分线", "跨四分线", "跨四分线" }, lines.Select(l => l.Layer));
            Assert.Equal(new[] { -1000.0, 1000.0 }, new[] { lines[0].StartPoint[1 - axis], lines[0].EndPoint[1 - axis] });
            var t = Document.ModelSpace.Single(e => e.ObjectName == "AcDbText");
            Assert.Equal(new object[] { "第1跨", textAt, 1.571 * axis }, new object[] { t.TextString, t.InsertionPoint[axis], t.Rotation });
            Assert.Equal(SystemColors.Control, f.BackColor);
        }

        [Fact]
        public void Picked_lengths_are_listed_rounded_to_ten()
        {
            // Each pair of points is one length: (0,0) to (1997,3) measures about 1997 and is
            // listed as 2000, then (0,0) to (0,500) gives 500. The entries are joined with 、.
            foreach (var p in new[] { new double[] { 0, 0 }, new double[] { 1997, 3 }, new double[] { 0, 0 }, new double[] { 0, 500 } }) Apption.Input.Enqueue(p);
            Click(f, "拾取长度数据");
            var w = Application.OpenForms.OfType<wenbenkuangForm>().Single();
            Assert.Equal("2000、500", w.textBox1.Text);
            w.Close();
        }

        [Theory]
        [InlineData("KZ1", "(command \"-insert\" \"钢筋明细表\" \"100,200\" 1 1 0 \"KZ1(4C25,3000\" \"\" \"\" \"\")", 0)]
        [InlineData("", null, 1)]
        public void Column_schedule_row_is_sent_to_cad_as_a_block_insert(string grade, string command, int messages)
        {
            // The row gives the first column KZ1, spec C25, count 4, and a diagram whose ECD
            // length is 3000; these make up the KZ1(4C25,3000 argument of the insert command. With
            // an empty first column one message appears and no command is sent.
            var g = new DataGridView();
            foreach (var c in new[] { "zhouhao", "guige", "tu_hao", "bianhao", "shuliang" }) g.Columns.Add(c, c);
            string jt = "<Lis_diagram><type1>0</type1><Lis_gj><ECD l=\"3000\" /></Lis_gj></Lis_diagram>";
            g.Rows.Add(grade, "C25", "10000", jt, "4");
            var form = new Form(); form.Controls.Add(g); form.Show();
            // Row 0 is made current before the handler runs, on a grid shown inside a form.
            g.CurrentCell = g[0, 0];
            var t = new CadToolForm(g);
            Apption.Input.Enqueue(new double[] { 100, 200, 0 });
            Assert.Equal(messages, Click(t, "柱料表ToCAD").Count);
            Assert.Equal(command, Document.Commands.SingleOrDefault());
            form.Close();
        }

        [Fact]
        public void Support_bar_reaches_a_third_of_the_longer_span_each_side()
        {
            // Supports at 0, 3000 and 9000 make spans of 3000 and 6000. A third of the longer span
            // is 2000, so the bar over the middle support runs from 1000 to 5000.
            foreach (var p in new[] { 0, 3000, 9000 }) Apption.Input.Enqueue(new double[] { p, 0, 0 });
            Apption.Input.Enqueue(null); // Enter ends the supports
            Apption.Input.Enqueue(Text("2C25", 0, 800));
            Click(f, "梁支座布筋");
            var pl = Document.ModelSpace.Single(e => e.ObjectName == "AcDbPolyline");
            Assert.Equal(new double[] { 1000, 0, 5000, 0 }, pl.Coordinates);
            Assert.Contains(Document.ModelSpace, e => e.TextString == "2C25" && e.Layer == "支座钢筋");
        }

        [Fact]
        public void Layer_palette_hides_shows_isolates_and_keeps_its_list()
        {
            // 墙 starts in the palette's list from tcgl and 加入图层 adds 柱 through the picked line.
            // Closing the listed layers therefore leaves only 梁 on (001), and 关闭其他 turns off only
            // 梁 (110).
            foreach (var n in new[] { "墙", "柱", "梁" }) Layers.Add(n);
            var g = new GlobalSetup { tcgl = "墙" };
            var lc = new LayerControl { g_setup = g };
            Click(lc, "LayerControl", "_Load");
            Pick(new Entity("AcDbLine") { Layer = "柱" });
            Click(lc, "加入图层");
            Func<string> on = () => string.Concat(Layers.Items.Select(l => l.LayerOn ? "1" : "0"));
            Click(lc, "关闭图层"); Assert.Equal("001", on());
            Click(lc, "显示图层"); Assert.Equal("111", on());
            Click(lc, "关闭其他"); Assert.Equal("110", on());
            Click(lc, "全部关闭"); Assert.Equal("000", on());
            Assert.Equal(SystemColors.Control, lc.BackColor);
            Click(lc, "全部显示"); Assert.Equal("111", on());
            // FormClosing writes the list back to the settings as 墙,柱.
            lc.GetType().GetMethod("LayerControl_FormClosing", Any).Invoke(lc, new object[] { null, null });
            Assert.Equal("墙,柱", g.tcgl);
        }
    }

    public class NumberingTests
    {
        /// <summary>
        /// The form keeps its input boxes in the private array tb, reached by reflection.
        /// </summary>
        static TextBox[] Boxes(Form f) => (TextBox[])f.GetType().GetField("tb", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);

        public NumberingTests()
        {
            Document.ModelSpace.Clear(); Apption.Input.Clear();
            Acad.g_setup = new GlobalSetup();
        }

        [Fact]
        public void Picked_texts_are_numbered_in_pick_order()
        {
            var t = new[] { "a", "b", "c" }.Select(s => Document.AddText(s, new double[] { 0, 0, 0 }, 300)).ToArray();
            var f = new AscendNumber { g_setup = Acad.g_setup };
            var tb = Boxes(f);
            // Prefix Z, start 5, step 2. Picked in the order b, a, c, the texts become Z5, Z7 and
            // Z9, and the next start, 11, is written back to the start box.
            tb[0].Text = "Z"; tb[1].Text = "5"; tb[2].Text = "2";
            foreach (var i in new[] { 1, 0, 2 }) Apption.Input.Enqueue(t[i]);
            CadToolTests.Click(f, "button1");
            Assert.Equal(new[] { "Z7", "Z5", "Z9", "11" }, new[] { t[0].TextString, t[1].TextString, t[2].TextString, tb[1].Text });
        }

        [Fact]
        public void Beam_labels_are_renumbered_top_left_first()
        {
            // KL9 at (0,1000) and KL3 at (500,1000) share the top row and are taken left first,
            // becoming KL1 and KL2. L2 at y 0 comes next and becomes KL3. Text after the number is
            // kept, and C25, not a beam label, is left alone.
            var t = new[] { ("KL3(2) 300x600", 500, 1000), ("KL9(1)", 0, 1000), ("L2", 0, 0), ("C25", 0, 500) }
                .Select(x => Document.AddText(x.Item1, new double[] { x.Item2, x.Item3, 0 }, 300)).ToList();
            Apption.Input.Enqueue(t);
            CadToolTests.Click(new GirderNumber { g_setup = Acad.g_setup }, "button1");
            Assert.Equal(new[] { "KL2(2) 300x600", "KL1(1)", "KL3", "C25" }, t.Select(x => x.TextString));
        }

        [Theory]
        [InlineData("4%%13225", "4A25")]
        [InlineData("%%1308@200", "R8@200")]
        [InlineData("2\u008322", "2B22")]
        public void Grade_codes_become_the_set_symbols(string s, string r)
        {
            var t = Document.AddText(s, new double[] { 0, 0, 0 }, 300);
            // Each text goes in as a one-item selection and is rewritten in place.
            Apption.Input.Enqueue(new List<Entity> { t });
            CadToolTests.Click(new ReplaceSymbol(), "button1");
            Assert.Equal(r, t.TextString);
        }
    }

    public class PasswordResetTests
    {
        [Fact]
        public void Reset_refuses_an_unknown_account_and_a_second_reset_on_the_same_day()
        {
            // A toolbox.xml with one user row and one sysPara row is written into DataBase beside
            // the program. had records whether that folder existed, so cleanup removes it only if
            // this test made it.
            string db = Path.Combine(Application.StartupPath, "DataBase"), mail = Path.Combine(Path.GetTempPath(), "mail-" + Guid.NewGuid());
            bool had = Directory.Exists(db);
            Directory.CreateDirectory(db);
            File.WriteAllText(Path.Combine(db, "toolbox.xml"), "<toolbox><csUsers><userId>admin</userId><email>admin@mail.example</email><passWord>a</passWord><passWordTwo>b</passWordTwo><passWordJob>c</passWordJob></csUsers><sysPara><id>1</id><masterPassword>12345</masterPassword></sysPara></toolbox>");
            // sjbd.txt is removed before and after the test so the refusal of a repeat reset
            // depends only on this test's own resets.
            File.Delete(Path.Combine(Application.StartupPath, "sjbd.txt"));
            MailServer.SmtpServer smtp = null;
            try
            {
                string[] cs = { "127.0.0.1", "toolbox", "sa", "" };
                var f = new Form_GetPassword_dralara(cs, cs);
                // Sets the account and email boxes, runs their Validating handlers directly,
                // clicks button1, and returns the dialogs that were closed.
                Func<string, string, List<string>> reset = (a, m) =>
                {
                    f.Controls["tb_account"].Text = a; f.Controls["tb_email"].Text = m;
                    foreach (var n in new[] { "tb_account", "tb_email" })
                        f.GetType().GetMethod(n + "_Validating", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { null, null });
                    return CadToolTests.Click(f, "button1");
                };
                Assert.Contains("重置密码不成功", reset("nobody", "admin@mail.example").Single());
                // no mail host yet: the mail fails and the account keeps its passwords
                Assert.DoesNotContain("重置密码成功", reset("admin", "admin@mail.example").Single());
                Assert.Equal("a", new sql_(cs).GetTable("select * from csUsers where userId='admin'").Rows[0]["passWord"]);
                Assert.Equal("12345", new sql_(cs).GetTable("select * from sysPara where id='1'").Rows[0]["masterPassword"]);
                // From here on, mail is written as files into the mail folder.
                smtp = new MailServer.SmtpServer(mail);
                // The account is given as Admin, not admin, and is still accepted.
                Assert.Contains("重置密码成功", reset("Admin", "admin@mail.example").Single());
                var users = new sql_(cs).GetTable("select * from csUsers where userId='admin'").Rows[0];
                // The job password takes the masterPassword value, 12345. The new login password
                // must appear in the mail once the quoted-printable soft line breaks, = at a line
                // end, are joined.
                Assert.Equal("12345", users["passWordJob"]);
                Assert.Contains((string)users["passWord"], File.ReadAllText(Directory.GetFiles(mail).Single()).Replace("=\r\n", ""));
                Assert.Contains("本机没有修改过登录密码", reset("admin", "admin@mail.example").Single());
            }
            finally
            {
                File.Delete(Path.Combine(Application.StartupPath, "sjbd.txt"));
                File.Delete(Path.Combine(db, "toolbox.xml"));
                if (!had) Directory.Delete(db, true);
                if (smtp != null) { smtp.Stop(); Directory.Delete(mail, true); }
            }
        }
    }
}
