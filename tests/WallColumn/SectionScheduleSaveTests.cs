/*
 * Drives the wall-column program's CADForm. Sections are built in the section editor and added to
 * the library, then placed with mouse clicks. The results are checked through the rows sent to the
 * DetailPipe named pipe, through a UI.MainForm pipe server, through saving and reopening a CAD
 * import, and through the bar-extension tool with a formula. Mouse and key input reach a Drawing
 * by invoking its non-public On… handlers by reflection, after model coordinates are turned into
 * screen points. Sent opens the pipe server itself, runs the action and deserializes the single
 * ArrayList written to it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Cherry;
using WallColumn;
using Xunit;

namespace Tests
{
    /// <summary>The wall-column program's main window: the 柱 command, the schedules with pictures and stirrups, save and open, formulas.</summary>
    public class SectionScheduleSaveTests : IDisposable
    {
        readonly CADForm f = new CADForm();
        Drawing d { get { return f.drawing; } }

        public SectionScheduleSaveTests() { f.Show(); }
        public void Dispose() { f.Dispose(); }

        /// <summary>
        /// Calls the Drawing's non-public On handler named n, as the control would for a real
        /// event.
        /// </summary>
        static void On(Drawing d, string n, EventArgs e) { typeof(Drawing).GetMethod("On" + n, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(d, new object[] { e }); }
        static void Click(Drawing d, double x, double y, MouseButtons b = MouseButtons.Left)
        {
            // Model point to screen pixels, so the same coordinates work at any view.
            Point p = d.GetFromPoint(x, y);
            // A move puts the cursor on the point first; then down and up make the click.
            On(d, "MouseMove", new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0));
            On(d, "MouseDown", new MouseEventArgs(b, 1, p.X, p.Y, 0));
            On(d, "MouseUp", new MouseEventArgs(b, 1, p.X, p.Y, 0));
        }
        /// <summary>
        /// Clicks the first item of the first toolbar with that text; First throws if there is
        /// none.
        /// </summary>
        static void Button(Form f, string t) { f.Controls.OfType<ToolStrip>().First().Items.Cast<ToolStripItem>().First(i => i.Text == t).PerformClick(); }

        /// <summary>A library section from the editor: bars at the outline's corners, and a rectangular stirrup 524x324 if asked.</summary>
        DayangE Section(string size, string spec, bool stirrup = false)
        {
            DayangE s = f.NewSection(size);
            var ed = new DaYanForm(s) { JBZJString = spec };
            ed.Show();
            // The two left clicks give opposite corners, 524 × 324 apart, and the right click ends
            // the tool; 确定 then applies the editor to s.
            if (stirrup) { Button(ed, "矩形箍筋"); Click(ed.drawing, -262, -162); Click(ed.drawing, 262, 162); Click(ed.drawing, 0, 0, MouseButtons.Right); }
            Button(ed, "确定");
            ed.Dispose();
            // Added to the library so it can be found by name, as the 柱 command does with Z2.
            WallData.Engineering.DayangKu.Add(s);
            return s;
        }
        /// <summary>
        /// The right click ends placing.
        /// </summary>
        void Place(DayangE s, double x, double y) { f.PlaceSection(s); Click(d, x, y); Click(d, x, y, MouseButtons.Right); }
        static void Menu(CADForm f, string item) { f.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).First(i => i.Text == item).PerformClick(); }

        /// <summary>The rows the action sends to the pipe "DetailPipe", which the test holds.</summary>
        static string[] Sent(Action a)
        {
            ArrayList got = null;
            // A single-instance server, created before a() so the sender finds it; the wait for a
            // connection runs on a task so a() is not blocked.
            using (var pipe = new NamedPipeServerStream("DetailPipe", PipeDirection.In, 1))
            {
                Task t = Task.Run(() => { pipe.WaitForConnection(); got = (ArrayList)new BinaryFormatter().Deserialize(pipe); });
                a();
                // Waits up to 10 s; leaving the using closes the pipe.
                Assert.True(t.Wait(10000), "nothing sent");
            }
            // Only the string[] rows are kept, each joined with |; other items in the list are
            // dropped.
            return got.OfType<string[]>().Select(r => string.Join("|", r)).ToArray();
        }

        [Fact]
        public void Column_command_gives_the_boxed_column_the_library_section()
        {
            DayangE z1 = Section("600x400", "C25"), z2 = Section("800x400", "C20");
            f.AddFloor();
            Place(z1, 0, 0);
            DayangT c = d.OfType<DayangT>().Single();
            // Types the command, the name Z2 and Enter through KeyPress.
            foreach (char ch in "柱 Z2\r") On(d, "KeyPress", new KeyPressEventArgs(ch));
            // The two clicks box a window around the column placed at 0,0; the right click ends
            // the command.
            Click(d, -1000, -1000); Click(d, 1000, 1000);
            Click(d, 0, 0, MouseButtons.Right);

            // The same object, so the column is changed in place rather than replaced.
            Assert.Same(c, d.OfType<DayangT>().Single());
            Assert.Equal("Z2", c.Name);
            // 800 is the width of Z2's 800x400 section.
            Assert.Equal(800, c.Boxs.DBox().Width);
            Assert.Equal(new[] { "C20", "C20", "C20", "C20" }, c.Arcs.Select(z => z.JBZJ.ToString()));
            string[] rows = Sent(() => f.Cur().OutRowS_T(false, true, false));
            Assert.NotEmpty(rows);
            Assert.All(rows, r => Assert.StartsWith("Z2-", r));
            Assert.All(rows, r => Assert.Contains("|C20|", r));
        }

        [Fact]
        public void Closed_stirrup_row_gives_its_width_and_height()
        {
            Place(Section("600x400", "C25", true), 0, 0);
            string[] rows = Sent(() => f.Cur().OutRowS_T(false, true, false));
            // 524 and 324 between the stirrup's corners, + 76 - 2 x Bf1 (25): 550 and 350, narrower first
            Assert.Contains(rows, r => r.Split('|')[2] == "350;550" && r.Split('|')[3] == "8");
            // No row gives a size of 0.
            Assert.DoesNotContain(rows, r => r.Split('|')[2] == "0");
        }

        /// <summary>The main program's window, built as its own tests build it (constructor, no Load), with its start files
        /// (e\config, images) put beside the running program as the build puts them beside UI.exe; what this adds goes after.</summary>
        static void WithMainWindow(Action<UI.MainForm> a)
        {
            // The window is disposed first, then StartFiles, because usings end in reverse order.
            using (new StartFiles())
            using (var m = new UI.MainForm()) a(m);
        }

        [Fact]
        public void Column_schedule_with_pictures_reaches_the_main_program()
        {
            Place(Section("600x400", "C25"), 0, 0);
            WithMainWindow(m =>
            {
                FieldInfo got = typeof(UI.MainForm).GetField("inout_arrL", BindingFlags.Instance | BindingFlags.NonPublic);
                // Runs the window's non-public StartPipeServer on a background thread, so it
                // listens while the menu item sends.
                var server = new Thread((ThreadStart)Delegate.CreateDelegate(typeof(ThreadStart), m, "StartPipeServer")) { IsBackground = true };
                server.Start();
                try
                {
                    // 含大样图 is checked; no table is open in the main window: it says so, and keeps what it got
                    Modal.Closing(() =>
                    {
                        Menu(f, "柱表(卷)");
                        // Pumps messages until inout_arrL gets anything, for at most 300 × 20 ms =
                        // 6 s.
                        for (int i = 0; i < 300 && ((ArrayList)got.GetValue(m)).Count == 0; i++) { Application.DoEvents(); Thread.Sleep(20); }
                    });
                }
                finally
                {
                    // The server thread is stopped whether or not rows arrived.
                    server.Abort();
                    using (var c = new NamedPipeClientStream(".", "DetailPipe", PipeDirection.Out)) try { c.Connect(1000); } catch (TimeoutException) { }   // frees a server still waiting
                }
                ArrayList rows = (ArrayList)got.GetValue(m);
                // With pictures on, the list starts with the bitmap, then the title text.
                Assert.IsType<Bitmap>(rows[0]);
                Assert.StartsWith("Z1——非标准柱表", (string)rows[1]);
                // Only the first five fields of each row are compared.
                Assert.Equal(new[] { "Z1-1|96|3000|C25|4" }, rows.OfType<string[]>().Select(r => string.Join("|", r.Take(5))));
            });
        }

        [Fact]
        public void Lines_imported_from_CAD_are_saved_and_opened_back()
        {
            string cad = Path.GetTempFileName(), p = Path.GetTempFileName();
            // One axis line from 0,0 to 5000,0 on layer 轴线 and one text 附表Z1, in the XML ImportCAD
            // reads.
            File.WriteAllText(cad, "<Data><Screeng.DBLine Color='255,0,0' Layer='轴线' SP='0,0' EP='5000,0'/><Screeng.DBText Color='255,255,255' Layer='附表' T='附表Z1' P='100,200' H='300' A='0' Z='0.7'/></Data>");
            f.ImportCAD(cad);
            f.SaveProject(p);
            // Clearing with NewProject before opening means whatever is found afterwards came from
            // the saved file.
            f.NewProject();
            f.OpenProject(p);
            File.Delete(cad); File.Delete(p);
            DBLine l = d.OfType<DBLine>().Single();
            // The points are cast to Bamboo.Point2D to get their x,y text.
            Assert.Equal("0,0>5000,0 轴线", $"{(Bamboo.Point2D)l.StartPoint}>{(Bamboo.Point2D)l.EndPoint} {l.Layer}");
            Assert.Equal("附表Z1", d.OfType<DBText>().Single().TextString);
        }

        [Fact]
        public void Extending_bars_by_a_formula_reads_the_diameter_name()
        {
            Place(Section("600x400", "C22"), 0, 0);
            d.SeleEntity = d.OfType<DayangT>()[0];
            Z_Bar z = d.OfType<DayangT>()[0].Arcs[0];
            // The top end before the tool runs, so the change can be checked.
            long ey = z.EY;
            var ev = new EVForm((DayangT)d.SeleEntity, WallData.CurrentFloor);
            ev.Show();
            Drawing e = (Drawing)typeof(EVForm).GetField("drawing", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ev);
            // The Settings class is reached by reflection through the program's assembly; its
            // YANSHEN value is saved after the test's input and then restored.
            object set = typeof(CADForm).Assembly.GetType("WallColumn.Properties.Settings").GetProperty("Default").GetValue(null);
            PropertyInfo kept = set.GetType().GetProperty("YANSHEN");
            object was = kept.GetValue(set);
            var t = new 延伸钢筋();
            e.Tool = t;
            t.InputEvent("直径*10");                 // the tool keeps it, and saves it in the settings: put back
            kept.SetValue(set, was);
            // Saves the restored value, so later runs start from it.
            set.GetType().GetMethod("Save").Invoke(set, null);
            double y = (z.CY + z.EY) * 0.5 + 100;   // above the middle of CY..EY: the top end moves
            // A horizontal line across the bar at y picks it.
            Click(e, -1000, y); Click(e, 20000, y);
            Assert.Equal(ey + 220, z.EY);           // 22 x 10
            ev.Dispose();
        }
    }
}
