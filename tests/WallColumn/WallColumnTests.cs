/*
 * Drives the wall-column program's main window by raising the drawing's own protected mouse and
 * key handlers through reflection, so no real input is needed. Most tests first build a 600x400
 * section in the section editor, then place it by clicking, and check the columns, bars, length
 * formulas, pipe output or saved project that result. xUnit makes a new instance per test, so the
 * constructor shows a fresh window and Dispose closes it. Project data is reached through the
 * static WallData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading.Tasks;
using System.Windows.Forms;
using Bamboo;
using Cherry;
using WallColumn;
using Xunit;

namespace Tests
{
    using Floor = global::WallColumn.Floor;

    /// <summary>The wall-column program: its main window on a two-storey project with one 600x400 section Z1.</summary>
    public class WallColumnTests : IDisposable
    {
        readonly CADForm f = new CADForm();
        Drawing d { get { return f.drawing; } }

        public WallColumnTests() { f.Show(); }
        public void Dispose() { f.Dispose(); }

        /// <summary>
        /// Looks up the drawing's non-public instance method named "On" plus the event name and
        /// calls it, so input takes the same path as real window events.
        /// </summary>
        static void On(Drawing d, string n, EventArgs e) { typeof(Drawing).GetMethod("On" + n, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(d, new object[] { e }); }
        /// <summary>
        /// GetFromPoint turns drawing coordinates into a control point before the move is raised.
        /// </summary>
        static void Move(Drawing d, double x, double y) { var p = d.GetFromPoint(x, y); On(d, "MouseMove", new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0)); }
        static void Click(Drawing d, double x, double y, MouseButtons b = MouseButtons.Left)
        {
            // The move comes first so the drawing's pointer position is current when the button
            // goes down and up at that same point.
            Move(d, x, y);
            var p = d.GetFromPoint(x, y);
            On(d, "MouseDown", new MouseEventArgs(b, 1, p.X, p.Y, 0));
            On(d, "MouseUp", new MouseEventArgs(b, 1, p.X, p.Y, 0));
        }
        /// <summary>
        /// A carriage return is appended after the characters, which ends the typed input.
        /// </summary>
        static void Type(Drawing d, string s) { foreach (char c in s + "\r") On(d, "KeyPress", new KeyPressEventArgs(c)); }
        /// <summary>
        /// First throws when no toolbar item has this text, which fails the test.
        /// </summary>
        static void Button(Form f, string t) { f.Controls.OfType<ToolStrip>().First().Items.Cast<ToolStripItem>().First(i => i.Text == t).PerformClick(); }

        /// <summary>A new section from the editor (bars at the outline's corners), kept in the library.</summary>
        DayangE Section(string spec = "C25")
        {
            DayangE s = f.NewSection("600x400");
            var ed = new DaYanForm(s);
            ed.JBZJString = spec;
            ed.Show();
            Button(ed, "确定");
            ed.Dispose();
            // Kept in the library so later code can reach it as DayangKu[0].
            WallData.Engineering.DayangKu.Add(s);
            return s;
        }
        /// <summary>
        /// The left click puts the section at the point; the right click ends placing.
        /// </summary>
        void Place(DayangE s, double x, double y) { f.PlaceSection(s); Click(d, x, y); Click(d, x, y, MouseButtons.Right); }
        /// <summary>
        /// Insertion points are rounded to the nearest 10, e.g. 1996.4 gives 2000. The list is
        /// sorted as text, so "Z1@10000,0" comes before "Z1@2000,0".
        /// </summary>
        List<string> Columns() { return d.OfType<DayangT>().Select(t => $"{t.Name}@{Math.Round(t.InsertionPoint.X / 10) * 10},{Math.Round(t.InsertionPoint.Y / 10) * 10}").OrderBy(s => s).ToList(); }

        [Fact]
        public void New_project_places_copies_and_mirrors_columns()
        {
            Floor f2 = f.AddFloor();
            // The new storey sits at 3 above the first at 0.
            Assert.Equal(new[] { 0f, 3f }, WallData.Engineering.Blocks.Select(b => b.SBGAO));
            Assert.Same(f2, WallData.CurrentFloor);
            Place(Section(), 0, 0);
            Assert.Equal(4, d.OfType<DayangT>()[0].Arcs.Count);

            // Ctrl+C starts a copy; the clicks that follow lead to the copy at 2000,0 in the
            // expected list.
            On(d, "KeyDown", new KeyEventArgs(Keys.C | Keys.Control));
            Click(d, 300, 200);
            Click(d, 2000, 0);
            Click(d, 2000, 0, MouseButtons.Right);
            Click(d, 0, 0, MouseButtons.Right);

            // A vertical line at x=5000 is the mirror axis: 0 maps to 10000 and 2000 to 8000.
            d.AddEntity(new DBLine(5000, -1000, 5000, 1000));
            d.Tool = new 框选柱();
            // The box from -500,-500 to 3000,1000 holds both columns; the right click ends the
            // selection and the click at 5000,0 picks the axis line.
            Click(d, -500, -500); Click(d, 3000, 1000);
            Click(d, 0, 0, MouseButtons.Right);
            Click(d, 5000, 0);
            Click(d, 0, 0, MouseButtons.Right);

            Assert.Equal(new[] { "Z1@0,0", "Z1@10000,0", "Z1@2000,0", "Z1@8000,0" }, Columns());
            // Every copy and mirror keeps the four corner bars.
            Assert.All(d.OfType<DayangT>(), t => Assert.Equal(4, t.Arcs.Count));
        }

        [Fact]
        public void Mirrored_or_flipped_column_keeps_each_hook_at_its_end()
        {
            Place(Section(), 0, 0);
            DayangT t = d.OfType<DayangT>()[0];
            // A two-point tie with hook 2 at its start and 3 at its end.
            t.GuJins.Add(new ColumnGuJin(new Point2D(-150, 0), new Point2D(150, 0)) { SWG = 2, EWG = 3 });
            t.GuJins.Add(new ColumnGuJin(new Point2D(-262, -162), new Point2D(262, -162), new Point2D(262, 162)) { SWG = 2, EWG = 3 });
            Func<DayangT, string> hooks = x => string.Join("|", x.GuJins.Select(g => g.SWG + "," + g.EWG));
            // a two-point tie is turned end for end, so its hooks swap; a longer strip keeps its order
            Assert.Equal("3,2|2,3", hooks(t.Mirro(new Line2D(5000, -1000, 5000, 1000))));
            // Flipping in place has to give the same hook order as mirroring a copy.
            t.Transform(true);
            Assert.Equal("3,2|2,3", hooks(t));
        }

        [Fact]
        public void Command_line_numbers_the_boxed_columns_in_rows()
        {
            DayangE s = Section();
            // Columns at 2000,0, 0,0 and 0,2000, placed out of order.
            Place(s, 2000, 0); Place(s, 0, 0); Place(s, 0, 2000);
            Type(d, "编号 KZ1");
            Assert.IsType<COOM_Tool>(d.Tool);
            Click(d, -500, -500); Click(d, 3000, 3000);
            Click(d, 0, 0, MouseButtons.Right);
            // Numbers run along the row at y=0 from left to right, then the next row, so 2000,0
            // gets KZ2. Character 2 of each name is its number.
            Assert.Equal(new[] { "KZ1@0,0", "KZ2@2000,0", "KZ3@0,2000" }, Columns().OrderBy(c => c.Substring(2, 1)));
        }

        [Theory]
        [InlineData("画圆 5")]
        [InlineData("编号")]
        public void Unknown_or_incomplete_command_leaves_the_plan_as_it_was(string cmd)
        {
            Place(Section(), 0, 0);
            Type(d, cmd);
            // The tool is back to the default one and no column is added or renamed.
            Assert.IsType<ThisTool>(d.Tool);
            Assert.Equal(new[] { "Z1@0,0" }, Columns());
        }

        [Fact]
        public void Section_editor_places_bars_stirrups_a_hook_and_a_label()
        {
            DayangE s = f.NewSection("600x400");
            var ed = new DaYanForm(s);
            ed.Show();
            Drawing e = ed.drawing;
            // A new section starts with four bars at the outline's corners.
            Assert.Equal(4, e.OfType<Z_Bar>().Count);
            Button(ed, "放置柱筋"); Type(e, "C25");
            Click(e, 0, 162); Click(e, 0, 0, MouseButtons.Right);
            Button(ed, "矩形箍筋"); Click(e, -262, -162); Click(e, 262, 162); Click(e, 0, 0, MouseButtons.Right);
            Button(ed, "绘制箍筋"); Click(e, -150, 0); Move(e, 150, 0); Click(e, 150, 0); Click(e, 0, 100, MouseButtons.Right); Click(e, 0, 100, MouseButtons.Right);
            Point2D hook = e.OfType<ColumnGuJin>().Last().SELone()[0].StartPoint;
            e.Tool = new global::WallColumn.柱大样绘制.弯钩设置(2); Click(e, hook.X, hook.Y);
            Button(ed, "原位标注"); Click(e, 0, 0); Click(e, 500, 500);
            Button(ed, "确定");

            // The four corner bars keep C20; only the bar placed by hand is C25.
            Assert.Equal("C20,C20,C20,C20,C25", string.Join(",", s.Blocks.OfType<Z_Bar>().Select(z => z.JBZJ.ToString()).OrderBy(z => z)));
            List<ColumnGuJin> g = s.Blocks.OfType<ColumnGuJin>().ToList();
            Assert.Equal(new[] { 5, 2 }, g.Select(x => x.Count));
            Assert.Equal(2u, g[1].SWG);
            Assert.Equal("8@100/200(4)", s.Blocks.OfType<Labeling>().Single().BiaoZhu.ToString());
            ed.Dispose();
        }

        /// <summary>Column Z1 (C25) on both storeys; the elevation editor of the lower one.</summary>
        EVForm Elevation(out Z_Bar low, out Z_Bar up)
        {
            DayangE s = Section();
            // f1 is the storey that was current before the new one is added and shown.
            Floor f1 = WallData.CurrentFloor, f2 = f.AddFloor();
            Place(s, 0, 0);
            up = d.OfType<DayangT>()[0].Arcs[0];
            f.ShowFloor(f1);
            Place(s, 0, 0);
            low = d.OfType<DayangT>()[0].Arcs[0];
            // The lower storey's column is selected and handed to the elevation editor with its
            // storey.
            d.SeleEntity = d.OfType<DayangT>()[0];
            var ev = new EVForm((DayangT)d.SeleEntity, f1);
            ev.Show();
            return ev;
        }
        /// <summary>
        /// Sets the tool, gives it the input, then draws a horizontal line across the plan at
        /// height y so it crosses the bars.
        /// </summary>
        static void Line(Drawing d, ToolBase t, string input, double y) { d.Tool = t; t.InputEvent(input); Click(d, -1000, y); Click(d, 20000, y); }

        [Fact]
        public void Elevation_editor_extends_hooks_caps_and_dowels_across_storeys()
        {
            Z_Bar low, up;
            EVForm ev = Elevation(out low, out up);
            // The editor's drawing is a non-public field, read by reflection.
            Drawing e = (Drawing)typeof(EVForm).GetField("drawing", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ev);
            // With CRU set to "LD", the dowel length equals the anchorage length.
            WallData.Engineering.Setting.CRU = "LD";
            long ey = low.EY, upEy = up.EY;

            // This line, 100 above the middle of CY..EY, crosses only the lower bar.
            Line(e, new 延伸钢筋(), "300", (low.CY + low.EY) * 0.5 + 100);
            Assert.Equal(ey + 300, low.EY);
            // Just below the top of the upper bar, so only that bar is extended.
            Line(e, new 延伸钢筋(), "300", up.EY - 10);
            Assert.Equal(upEy + 300, up.EY);

            // A bar spliced at CY: a hook set above the splice goes to its lower end.
            Line(e, new 设置弯钩(ev), "10*C", low.EY - 50);
            // 250 is ten times the 25 of the C25 spec.
            Assert.Equal(250, low.BWG);

            // The cap lowers EY by 50 and stores the cap hook as TWG.
            Line(e, new 设置封头(ev), "-50", low.EY - 50);
            Assert.Equal(new long[] { 3000 - 50, 250 }, new long[] { low.EY, low.TWG });

            // A dowel line below the splice leaves SY at CY.
            Line(e, new 设置插筋(ev), "", low.CY - 100);
            Assert.Equal(low.CY, low.SY);
            Line(e, new 设置插筋(ev), "", low.CY + 500);
            Assert.Equal(-880, low.SY);   // anchorage 35d = 875 below the floor, to 10
            ev.Dispose();
        }

        [Theory]
        [InlineData("35*HHH", "C25", 880, 875)]
        [InlineData("LD*1.2", "B20", 840, 700)]
        public void Joint_and_anchorage_lengths_come_from_the_setting_formulas(string j1, string spec, int joint, int lae)
        {
            // Uses the current storey without placing any column.
            Floor fl = WallData.CurrentFloor;
            WallData.Engineering.Setting.J1 = j1;
            WallData.Engineering.Setting.CRU = "LD+100";
            Joint j = fl.GetJoint(new JBZJ(spec));
            Assert.Equal(JointType.搭接, j.Type);
            // 35 times 25 is 875, given as 880; 700 times 1.2 is 840.
            Assert.Equal(joint, j.Length);
            Assert.Equal(lae, fl.Lae(new JBZJ(spec)));
            // CRU "LD+100" puts 100 on top of the anchorage length.
            Assert.Equal(lae + 100, fl.ChaRu(new JBZJ(spec)));
        }

        static ArrayList Sent(Action a)
        {
            ArrayList got = null;
            // An inbound server pipe named DetailPipe that takes one client.
            using (var pipe = new NamedPipeServerStream("DetailPipe", PipeDirection.In, 1))
            {
                // The wait and the read run in the background so the action below can connect and
                // write.
                Task t = Task.Run(() => { pipe.WaitForConnection(); got = (ArrayList)new BinaryFormatter().Deserialize(pipe); });
                a();
                // Waits up to ten seconds; the pipe is disposed when the using block ends.
                Assert.True(t.Wait(10000), "nothing sent");
            }
            return got;
        }

        [Fact]
        public void Schedules_send_bar_rows_of_each_named_column()
        {
            DayangE s = Section();
            f.AddFloor();
            Place(s, 0, 0); Place(s, 2000, 0);
            string[] rows = Sent(() => f.Cur().OutRowS_T(false, true, false)).OfType<string[]>().Select(r => string.Join("|", r)).ToArray();
            Assert.NotEmpty(rows);
            Assert.All(rows, r => Assert.Contains("|C25|", r));
            // Field 4 summed over all rows gives 8, two columns of four bars.
            Assert.Equal(8, rows.Sum(r => int.Parse(r.Split('|')[4])));
            // Field 3 of each bar-schedule row holds the bar spec.
            string[] b = Sent(() => f.Cur().OutRowS_B(new[] { 2, 3 }, false, true, false)).OfType<string[]>().Select(r => r[3]).ToArray();
            Assert.Contains("C25", b);
        }

        [Fact]
        public void Saved_project_opens_back_equal_and_exports_lisp()
        {
            Place(Section(), 0, 0);
            f.AddFloor();
            Place(WallData.Engineering.DayangKu[0], 0, 0);
            WallData.Engineering.Setting.J1 = "35*HHH";
            // The project's text form is taken before saving so the reopened project can be
            // compared with it.
            string before = WallData.Engineering.ToString(), p = Path.GetTempFileName();
            f.SaveProject(p);
            f.NewProject();
            f.OpenProject(p);
            // The temp file is removed once it has been read back.
            File.Delete(p);
            Assert.Equal(before, WallData.Engineering.ToString());
            Assert.Equal(new[] { "Z1@0,0" }, Columns());
            Assert.Equal(4, d.OfType<DayangT>()[0].Arcs.Count);

            string lisp = f.LispText();
            // The Lisp text names the column's four-bar box and the section Z1.
            Assert.Contains("(Column_Box (4)", lisp);
            Assert.Contains("Z1", lisp);
        }
    }
}
