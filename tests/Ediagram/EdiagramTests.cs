/*
 * Drives the sketch editor form by reflection: private handlers are looked up by name and invoked
 * with hand-built paint, mouse, key and tool-strip event arguments, and private fields such as the
 * diagram, the text box and the menus are read the same way. Click paints before each down and up
 * pair, so hit tests run against the diagram as it now stands. BarForm builds a two-segment bar
 * that several tests continue from. Grid hosts a one-row grid whose second column holds the sketch
 * text the form reads and writes back. The static List_diagram services are checked directly on
 * sketch strings, without a form.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ediagram;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The sketch editor FormDiagram driven through its own handlers, and the sketch services of
    /// List_diagram.
    /// </summary>
    public class EdiagramTests
    {
        /// <summary>
        /// Handlers and fields are reached by their declared names whatever their access, so the
        /// lookup takes both public and non-public instance members.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        // The length unit is static: start from the editor's own default, whatever a table set before.
        public EdiagramTests() { List_diagram.SetDanwei(1, 1); }

        /// <summary>
        /// GetField returns null for an unknown name, so a renamed control fails here with a
        /// NullReferenceException rather than at an assertion.
        /// </summary>
        static object Field(FormDiagram f, string name) => typeof(FormDiagram).GetField(name, Any).GetValue(f);
        /// <summary>
        /// Every handler is called as (sender, e) with a null sender, and an exception thrown
        /// inside a handler arrives wrapped in a TargetInvocationException.
        /// </summary>
        static void Call(FormDiagram f, string handler, object e) => typeof(FormDiagram).GetMethod(handler, Any).Invoke(f, new[] { null, e });
        static List_diagram Diagram(FormDiagram f) => (List_diagram)Field(f, "diagram");
        /// <summary>
        /// A single click with zero wheel delta; the handler name is the panel prefix plus the
        /// event, so MouseDown calls panel1_MouseDown.
        /// </summary>
        static void Mouse(FormDiagram f, string handler, int x, int y, MouseButtons b = MouseButtons.Left) => Call(f, "panel1_" + handler, new MouseEventArgs(b, 1, x, y, 0));

        static void Paint(FormDiagram f)
        {
            // The panel is painted through the form's own Paint handler into an off-screen 600 by
            // 300 bitmap, and the bitmap and Graphics are disposed as soon as the handler returns.
            using (var bmp = new Bitmap(600, 300))
            using (var g = Graphics.FromImage(bmp))
                Call(f, "panel1_Paint", new PaintEventArgs(g, new Rectangle(0, 0, 600, 300)));
        }

        static void Click(FormDiagram f, int x, int y, MouseButtons b = MouseButtons.Left)
        {
            // The paint comes first so the down and up that follow hit-test the current drawing;
            // no MouseMove is sent between them.
            Paint(f);
            Mouse(f, "MouseDown", x, y, b);
            Mouse(f, "MouseUp", x, y, b);
        }

        /// <summary>Clicks a toolbar button or an item of one of its drop-downs, by text.</summary>
        static void Tool(FormDiagram f, string text, string dropDown = null)
        {
            var strip = (ToolStrip)Field(f, "toolStrip1");
            // First throws InvalidOperationException when no item has this text, so a changed
            // button label fails the test at this step.
            if (dropDown == null)
                Call(f, "toolStrip1_ItemClicked", new ToolStripItemClickedEventArgs(strip.Items.Cast<ToolStripItem>().First(i => i.Text == text)));
            else
            {
                // The drop-down button is a field whose name is also its handler's prefix, so
                // tsdd_draw leads to tsdd_draw_DropDownItemClicked.
                var dd = (ToolStripDropDownButton)Field(f, dropDown);
                Call(f, dropDown + "_DropDownItemClicked", new ToolStripItemClickedEventArgs(dd.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == text)));
            }
        }

        /// <summary>
        /// Opens the first length (or data value) in the editor's text box and types each value
        /// followed by Enter. (A double-click on a length hits nothing under Mono: libgdiplus does
        /// not widen paths, and ECdu's hit test widens one.)
        /// </summary>
        static void Type(FormDiagram f, params string[] values)
        {
            Paint(f);
            var tb = (TextBox)Field(f, "textBox1");
            // GoToText must report 0, meaning it opened the box on the first length or value;
            // otherwise there is nothing to type into.
            Assert.Equal(0, Diagram(f).GoToText(tb, 0, 0, true));
            foreach (string v in values)
            {
                // The number of values has to match the number of fields the editor steps through:
                // each Enter must leave the box open for the next value.
                Assert.True(tb.Visible);
                tb.Text = v;
                Call(f, "textBox1_KeyDown", new KeyEventArgs(Keys.Enter));
            }
            // After the last value the box is hidden, which shows that no further field was
            // waiting.
            Assert.False(tb.Visible);
        }

        /// <summary>Right-clicks at (x,y) and picks the context-menu item with this text.</summary>
        static void Menu(FormDiagram f, int x, int y, string item)
        {
            Click(f, x, y, MouseButtons.Right);
            var cms = (ContextMenuStrip)Field(f, "contextMenuStrip1");
            var it = cms.Items.Cast<ToolStripItem>().First(i => i.Text == item);
            // The menu is closed before its item handler is called directly, in the same order as
            // when a user picks an item.
            cms.Close();
            Call(f, "contextMenuStrip1_ItemClicked", new ToolStripItemClickedEventArgs(it));
        }

        /// <summary>A bar of two segments with a 90° corner and a lift marker at its end.</summary>
        static FormDiagram BarForm(DataGridView grid = null)
        {
            // The grid constructor binds the form to a host grid; the bar tests use the form
            // without one.
            var f = grid == null ? new FormDiagram() : new FormDiagram(grid);
            // Show creates the form and its controls, so the handlers run against a live form.
            f.Show();
            Tool(f, "新建");                                  // one bar (120,72)-(420,72)
            Click(f, 420, 72);                                // select it at its end joint
            // The repaint after selecting makes the end handle hit-testable at (441,72), 21 px
            // past the end joint at 420.
            Paint(f);
            Mouse(f, "MouseDown", 441, 72);                   // its end handle adds a point
            Mouse(f, "MouseMove", 420, 150);                  // and drags it down
            Mouse(f, "MouseUp", 420, 150);
            Menu(f, 420, 150, "添加普通标注(&A)");            // lift marker at the end joint
            return f;
        }

        [Fact]
        public void BarWithTwoSegmentsAndEndMarker_GivesLengthsAndSegmentTexts()
        {
            using (var f = BarForm())
            {
                var d = Diagram(f);
                var gj = d.Lis_gj[0];
                // The drag through the end handle added a point, so the bar now has three joints:
                // start, corner and end.
                Assert.Equal(3, gj.lis_jdian.Count);
                // Two values for the two lengths, in joint order: 3000 for the horizontal run,
                // then 1500 for the run dragged down.
                Type(f, "3000", "1500");
                Menu(f, 420, 72, "端点箭头(&E)");               // the corner's angle label
                Assert.Equal(1, gj.lis_jdu[0].type);
                // CalLength's first entry joins each length with the marks at its end: 3000 with
                // the corner's label, then 1500 with the lift marker.
                Assert.Equal("3000-2~,1500↓", List_diagram.CalLength(d, "")[0]);
                // The same two lengths come back out of the written sketch string, so they survive
                // ExWrite.
                Assert.Equal(new[] { "3000", "1500" }, List_diagram.GetAllCdu(List_diagram.ExWrite(d)));
            }
        }

        [Fact]
        public void DecimalLengthInCentimetres_IsStoredInMillimetres()
        {
            // With the first argument at 10, typed values are scaled into millimetres: 12.5 is
            // stored as 125 and 150 as 1500.
            List_diagram.SetDanwei(10, 5);
            using (var f = BarForm())
            {
                Type(f, "12.5", "150");
                Assert.Equal(new[] { "125", "1500" }, Diagram(f).Lis_gj[0].lis_cdu.Select(c => c.Length));
            }
        }

        [Fact]
        public void DecimalAngleLabel_SplitsByStockLength()
        {
            // A sketch string for three points: a 100 px horizontal segment followed by a 56 px
            // vertical one.
            var d = List_diagram.ExRead(List_diagram.CreateEGjin(new[] { new Point(40, 24), new Point(140, 24), new Point(140, 80) }));
            d.Lis_gj[0].lis_cdu[0].Length = "3000";
            d.Lis_gj[0].lis_cdu[1].Length = "1500";
            d.Lis_gj[0].lis_jdu[0].str = "22.5";                // as typed into the corner's angle label
            foreach (bool back in new[] { false, true })
            {
                // The plain and the _fan calculations are given identical arguments and must give
                // the same message in r[1].
                string[] r = back ? List_diagram.SimpleCalculate_fan(List_diagram.ExWrite(d), "↑", 0, 0, 2000, 25)
                                  : List_diagram.SimpleCalculate(List_diagram.ExWrite(d), "↑", 0, 0, 2000, 25);
                Assert.Equal("单个尺寸不超过3000", r[1]);
            }
        }

        [Fact]
        public void StirrupSketch_HasNoCornerDeduction()
        {
            // Five coordinate pairs that end where they start make a closed rectangle, with one
            // length for each of its four sides.
            string[] back = List_diagram.YixingGujin(new[] { 0, 0, 100, 0, 100, 50, 0, 50, 0, 0 }, new[] { "300", "500", "300", "500" }, new string[0], true);
            // The four side lengths come back unchanged and joined by commas, with nothing taken
            // off at the corners.
            Assert.Equal("300,500,300,500", List_diagram.CalLength(List_diagram.ExRead(back[1]), "")[0]);
        }

        [Fact]
        public void ArcAndDataLabel_InShapeMode()
        {
            using (var f = new FormDiagram())
            {
                f.Show();
                Tool(f, "圆弧", "tsdd_draw");
                foreach (var p in new[] { new Point(100, 100), new Point(200, 50), new Point(300, 100) })
                {
                    // Each move sets the pointer position before the click fixes it as the next
                    // arc point.
                    Mouse(f, "MouseMove", p.X, p.Y);
                    Click(f, p.X, p.Y);
                }
                Tool(f, "数据", "tsdd_draw");
                Mouse(f, "MouseMove", 200, 126);
                Click(f, 200, 126);
                var d = Diagram(f);
                // A diagram with drawn shapes reports type1 as 1, while bars sit in Lis_gj
                // instead.
                Assert.Equal(1, d.type1);
                Assert.Equal(3, ((SArc)d.formShapes[0]).pointList.Count);
                // The data label is the first value the editor opens, so 250 becomes its value and
                // CalLength reports it alone.
                Type(f, "250");
                Assert.Equal("250", List_diagram.CalLength(d, "")[0]);
            }
        }

        [Fact]
        public void StretchMirrorAndDelete()
        {
            using (var f = new FormDiagram())
            {
                f.Show();
                Tool(f, "直线", "tsdd_draw");
                foreach (var p in new[] { new Point(120, 100), new Point(420, 100) })
                {
                    Mouse(f, "MouseMove", p.X, p.Y);
                    Click(f, p.X, p.Y);
                }
                // The right click that follows ends the line without adding (430,100), which
                // leaves the two X values checked below.
                Mouse(f, "MouseMove", 430, 100);
                Click(f, 430, 100, MouseButtons.Right);        // ends the line
                var line = (SLine)Diagram(f).formShapes.Single();
                Tool(f, "横向拉长", "tsdd_bh");                 // x' = x*16/15 - 18
                // 120 gives 128 - 18 = 110 and 420 gives 448 - 18 = 430.
                Assert.Equal(new[] { 110, 430 }, line.pointList.Select(p => p.X));
                Tool(f, "上下镜像", "tsdd_bh");                 // y' = 135 - y
                // Both points sit at y 100, so each becomes 135 - 100 = 35.
                Assert.Equal(new[] { 35, 35 }, line.pointList.Select(p => p.Y));
                Tool(f, "全选");
                Tool(f, "删除");
                Assert.Empty(Diagram(f).formShapes);
            }
        }

        [Fact]
        public void SavedSketchesReadBackEqual()
        {
            var bar = new List_diagram();
            bar.InitGjin();
            var gj = bar.Lis_gj[0];
            // The inserted point splits the bar into two segments, so CalCdu and CalJdu are run
            // again afterwards to match lengths and angles to the new joints.
            gj.lis_jdian.Insert(1, new EWzhe(new Point(300, 150)));
            gj.AddJt(new Point(420, 72), "↓");
            gj.CalCdu(true);
            gj.CalJdu(true);
            // Two EDbu entries built through different constructors, a text at 45 and the dotted
            // flag, so the round trip has to carry each of these parts.
            gj.lis_dbu.Add(new EDbu(1));
            gj.lis_dbu.Add(new EDbu(2, false));
            gj.AddWzi(45);
            gj.isDotted = true;
            // A shape sketch whose four parts read back below as a line, a circle, a data label
            // and a text.
            string shapes = List_diagram.CreateShape("线0#0#90#0||60#20#70#20", "20#5||60#5", "A##说明", "A*2", "样图");
            // Writing, reading and writing again must give the same string for both kinds of
            // sketch, so ExWrite output is a fixed point of ExRead.
            foreach (string s in new[] { List_diagram.ExWrite(bar), List_diagram.ExWrite(List_diagram.ExRead(shapes)) })
                Assert.Equal(s, List_diagram.ExWrite(List_diagram.ExRead(s)));
            var back = List_diagram.ExRead(List_diagram.ExWrite(bar)).Lis_gj[0];
            // The joint types are kept in order after the round trip, with the AddJt marker last.
            Assert.Equal(new[] { "EWzhe", "EWzhe", "EJtou" }, back.lis_jdian.Select(j => j.GetType().Name));
            var read = List_diagram.ExRead(shapes);
            Assert.Equal(new[] { "SLine", "SCircle", "SData", "SText" }, read.formShapes.Select(s => s.GetType().Name));
            Assert.Equal("说明", ((SText)read.formShapes[3]).str);
            // SetDot works on the written string; applied to this dotted bar, it reads back with
            // isDotted false.
            Assert.False(List_diagram.ExRead(List_diagram.SetDot(List_diagram.ExWrite(bar))).Lis_gj[0].isDotted);
        }

        [Fact]
        public void SerialDataShorterThanTheFirstBar_FillsWhatItHas()
        {
            var d = List_diagram.ExRead(List_diagram.CreateEGjin(new[] { new Point(40, 24), new Point(140, 24), new Point(140, 80) }));
            d.Lis_gj.Add(new EGjin(new[] { new Point(40, 100), new Point(140, 100) }, true));
            // The second bar gets its length entries from CalCdu but no values.
            d.Lis_gj[1].CalCdu(true, 0);
            string back = List_diagram.ImportData_Serial(List_diagram.ExWrite(d), "3000");
            // Only one value is supplied for a first bar that has two lengths; the import must not
            // fail, and that value lands in the first length.
            Assert.Equal("3000", List_diagram.GetAllCdu(back)[0]);
        }

        [Fact]
        public void NoSerialDataForAShapeSketch_LeavesItAsItIs()
        {
            string shapes = List_diagram.CreateShape("线0#0#90#0", "20#5", "A", "A*2", "样图");
            // With no data, the result equals the sketch after one read and write, not necessarily
            // the raw input string.
            Assert.Equal(List_diagram.ExWrite(List_diagram.ExRead(shapes)), List_diagram.ImportData_Serial(shapes, ""));
        }

        [Theory]
        [InlineData("A", "A")]
        [InlineData("12.5", "12.5")]
        [InlineData("1233", "1235")]
        public void RoundingAShapeSketch_KeepsDataValuesThatAreNotWholeNumbers(string value, string rounded)
        {
            var d = List_diagram.ExRead(List_diagram.CreateShape("线0#0#90#0", "20#5", "A", "A*2", "样图"));
            ((SData)d.formShapes[1]).value = value;
            // Rounding to 5 moves a whole number to a multiple of 5, so 1233 gives 1235; a letter
            // or a decimal comes back exactly as written.
            var back = List_diagram.ExRead(List_diagram.Quzheng_Jiantu(List_diagram.ExWrite(d), 5));
            Assert.Equal(rounded, ((SData)back.formShapes[1]).value);
        }

        [Fact]
        public void PointsOfABarSketch_AreItsEnds()
        {
            string s = List_diagram.CreateEGjin(new[] { new Point(40, 24), new Point(140, 24) });
            // The X and Y of each point are joined by '||', and the points are joined by '$$'.
            Assert.Equal("40||24$$140||24", List_diagram.GetPoints(s));
        }

        static DataGridView Grid(string sketch)
        {
            var host = new Form();
            // AllowUserToAddRows is false, so the grid holds just the one data row and no
            // placeholder.
            var grid = new DataGridView { Parent = host, AllowUserToAddRows = false };
            grid.Columns.Add("bh", "编号");
            grid.Columns.Add("jt", "简图");
            grid.Rows.Add("KL1", sketch);
            host.Show();
            // The current cell is set to the row's first cell, so the grid has a current row when
            // the form is built on it.
            grid.CurrentCell = grid[0, 0];
            return grid;
        }

        [Fact]
        public void SketchOpenedFromGridCell_IsWrittenBack()
        {
            var grid = Grid(List_diagram.CreateEGjin(new[] { new Point(40, 24), new Point(140, 24) }));
            using (var f = new FormDiagram(grid, List_diagram.ExRead(grid[1, 0].Value + ""), true, "KL1"))
            {
                f.Show();
                Type(f, "2500");
                // Typing alone writes the new length back into the cell, and the geometry is kept:
                // the end joint is still at X 140.
                Assert.Equal(new[] { "2500" }, List_diagram.GetAllCdu(grid[1, 0].Value + ""));
                Assert.Equal(140, List_diagram.ExRead(grid[1, 0].Value + "").Lis_gj[0].lis_jdian[1].X);
            }
            // The editor's using block does not dispose the host form, so it is disposed here.
            grid.FindForm().Dispose();
        }

        [Theory]
        [InlineData("")]
        [InlineData("no sketch in this cell")]
        public void EmptyOrUnreadableSketchText_OpensBlankAndWritesNothing(string text)
        {
            // Both inputs read as an empty diagram, whose length text is two empty entries
            // followed by 45.
            Assert.Equal(new[] { "", "", "45" }, List_diagram.CalLength(List_diagram.ExRead(text), ""));
            var grid = Grid(text);
            using (var f = new FormDiagram(grid))
            {
                f.Show();
                Assert.Empty(Diagram(f).Lis_gj);
                Tool(f, "新建");
                // New on a form opened from such a cell leaves the cell text unchanged.
                Assert.Equal(text, grid[1, 0].Value);
            }
            grid.FindForm().Dispose();
        }
    }
}
