/*
 * Exercises the Drawing CAD control through the same entry points the user drives. A shown 800×600
 * form hosts the control, and its non-public On* handlers are called by reflection. Helpers turn
 * world coordinates into control pixels with GetFromPoint, so every position in a test is in
 * drawing units. xUnit builds a fresh instance, and so a fresh form and drawing, for each test and
 * disposes it afterwards. The cases cover tools, picking and box selection, snapping, moving,
 * grips, undo and redo, ZAN byte records, SHX text placement and hit tests, LISP export, round
 * trips through file, XML and bytes, and pick names.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Autumn;
using Bamboo;
using Cherry;
using OpenGLV;
using Xunit;

namespace Tests
{
    /// <summary>The CAD engine on a Drawing in a form; world (0,0) is the control's centre, 1 unit per pixel.</summary>
    public class CherryTests : IDisposable
    {
        readonly Form form = new Form { ClientSize = new Size(800, 600) };
        readonly Drawing d = new Drawing { Dock = DockStyle.Fill };

        /// <summary>
        /// The form is shown so the docked Drawing has its 800×600 client size before any
        /// coordinate is converted.
        /// </summary>
        public CherryTests() { form.Controls.Add(d); form.Show(); }
        public void Dispose() { form.Dispose(); }

        /// <summary>
        /// "MouseMove" resolves to Drawing.OnMouseMove, and so on; the event arguments are passed
        /// unchanged.
        /// </summary>
        void On(string name, EventArgs e) { typeof(Drawing).GetMethod("On" + name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(d, new object[] { e }); }
        void Mouse(string name, double x, double y, MouseButtons b = MouseButtons.None)
        {
            Point p = d.GetFromPoint(x, y);
            // A click count of 1 and a wheel delta of 0 are sent.
            On(name, new MouseEventArgs(b, 1, p.X, p.Y, 0));
        }
        /// <summary>
        /// Moving first lets the tool see the hover position, and so snap to it, before the press.
        /// </summary>
        void Click(double x, double y, MouseButtons b = MouseButtons.Left) { Mouse("MouseMove", x, y); Mouse("MouseDown", x, y, b); Mouse("MouseUp", x, y, b); }
        /// <summary>
        /// Each character is a separate KeyPress, so "50\r" types the digits and then Enter.
        /// </summary>
        void Type(string s) { foreach (char c in s) On("KeyPress", new KeyPressEventArgs(c)); }
        DBLine Line(double x1, double y1, double x2, double y2, string layer = "")
        {
            DBLine l = new DBLine(x1, y1, x2, y2) { Layer = layer };
            d.AddEntity(l);
            return l;
        }
        /// <summary>
        /// Lines are written start&gt;end in drawing order and joined by ';', which makes an empty
        /// drawing "".
        /// </summary>
        string Lines() { return string.Join(";", d.OfType<DBLine>().Select(l => $"{(Point2D)l.StartPoint}>{(Point2D)l.EndPoint}")); }

        [Fact]
        public void Tools_and_AddEntity_add_every_kind_and_the_drawing_lists_them_back()
        {
            d.Tool = new ToolLine();
            Click(0, 0); Click(100, 0);
            d.Tool = new ToolLineS();
            // Three clicks give the polyline's three vertices; the right click finishes it.
            Click(0, 50); Click(100, 50); Click(100, 150); Click(100, 150, MouseButtons.Right);
            d.AddEntity(new Circle(new Point2D(300, 0), 50));
            d.AddEntity(new Arc { Center = new Point2D(400, 0), Radius = 30, StartAngle = 0, EndAngle = Math.PI });
            d.AddEntity(new DBPoint(500, 0, 10));
            d.AddEntity(new DBText("梁", new Point2D(600, 0), 100, 0));

            // The drawing lists entities in the order they were added.
            Assert.Equal("DBLine,Polyline,Circle,Arc,DBPoint,DBText", string.Join(",", d.Select(e => e.GetType().Name)));
            Assert.Equal("0,0>100,0", Lines());
            Assert.Equal("0,50|100,50|100,150", string.Join("|", d.OfType<Polyline>()[0].Coordinates));
            Assert.All(d, e => Assert.Same(d, e.Document));
            // The circle's display list reaches its rightmost point: centre 300 plus radius 50
            // gives 350.
            Assert.Contains("glVertex2d 350 0", string.Join("\n", VGL.Lists[d[2].DrawID]));
        }

        [Theory]
        [InlineData(50, 2, 50, 2, "A")]         // click on A
        [InlineData(-10, -10, 150, 10, "A")]    // window: only A lies inside
        [InlineData(150, -10, 250, 10, "")]     // window over half of B takes nothing
        [InlineData(250, 10, 150, -10, "B")]    // crossing (right to left) takes B
        public void Click_and_box_select_pick_the_right_lines(double x1, double y1, double x2, double y2, string picked)
        {
            Line(0, 0, 100, 0, "A"); Line(200, 0, 300, 0, "B");
            // Two clicks at the same point make a pick; otherwise they span a box, whose direction
            // decides between window and crossing.
            Click(x1, y1);
            Click(x2, y2);
            Assert.Equal(picked, string.Join(",", d.Selections.Select(e => e.Layer)));
        }

        [Theory]
        [InlineData(1, 2, 0, 0, "端点")]
        [InlineData(31, 11, 30, 10, "中点")]
        [InlineData(31, -2, 30, 0, "交点")]
        [InlineData(60, 3, 60, 0, "最近点")]
        public void FindPoint_snaps_to_end_mid_intersection_and_nearest(double x, double y, double sx, double sy, string kind)
        {
            // A horizontal line from 0 to 100 and a vertical one at x 30 from −40 to 60. This
            // gives an end (0,0), the vertical midpoint (30,10), the crossing (30,0) and a nearest
            // point on the horizontal line.
            Line(0, 0, 100, 0); Line(30, -40, 30, 60);
            Mouse("MouseMove", x, y);
            Assert.Equal(new Point2D(sx, sy), d.FindPoint());
            Assert.Equal(kind, d.CatchPoint.Name);
        }

        [Theory]
        [InlineData(false, null, "0,0>100,0;200,100>300,100")]
        [InlineData(true, "50\r", "0,0>100,0;0,50>100,50")]
        public void MoveTool_moves_a_copy_by_a_picked_point_or_a_typed_distance(bool typed, string text, string lines)
        {
            // The copy lies on top of the original, and only the copy is selected, so the original
            // stays at 0,0>100,0.
            Entity c = Line(0, 0, 100, 0).Copy();
            d.AddEntity(c);
            d.Selections = new List<Entity> { c };
            d.Tool = new MoveTool();
            Click(5, 5, MouseButtons.Right);
            Click(2, 1);                       // base point snaps to the end (0,0)
            // The mouse at (0,80) points straight up from the base, and typing 50 moves the copy
            // 50 that way. The picked point (200,100) moves it by (200,100) instead.
            if (typed) { Mouse("MouseMove", 0, 80); Type(text); }
            else Click(200, 100);
            Assert.Equal(lines, Lines());
        }

        [Fact]
        public void A_grip_drags_a_copy_then_Change_moves_the_line_end()
        {
            DBLine l = Line(0, 0, 100, 0);
            // Clicking the line selects it, so its grips appear.
            Click(50, 0);
            Mouse("MouseMove", 100, 0);
            // Picks the grip under the mouse, the end at (100,0).
            d.SelectPinch();
            Mouse("MouseMove", 150, 40);
            Pinch p = Assert.Single(d.SelePinchS);
            Assert.Equal("150,40", ((Point2D)((DBLine)p.CopyEntity).EndPoint).ToString());
            // Dragging moves only the grip's copy; the line keeps its end until Change.
            Assert.Equal("100,0", ((Point2D)l.EndPoint).ToString());
            p.Change();
            Assert.Equal("0,0>150,40", Lines());
        }

        [Theory]
        [InlineData("add", "0,0>100,0", "")]
        [InlineData("delete", "", "0,0>100,0")]
        [InlineData("move", "0,0>150,40", "0,0>100,0")]
        public void Ctrl_Z_and_Ctrl_Y_undo_and_redo(string how, string done, string undone)
        {
            if (how == "add") { d.Tool = new ToolLine(); Click(0, 0); Click(100, 0); }
            else
            {
                Line(0, 0, 100, 0);
                Click(50, 0);
                // The Delete key removes the selected line.
                if (how == "delete") On("KeyDown", new KeyEventArgs(Keys.Delete));
                else
                {
                    Mouse("MouseMove", 100, 0); d.SelectPinch(); Mouse("MouseMove", 150, 40);
                    // The grip change is wrapped in Record_Begin and Record_End, so undo sees it
                    // as one step.
                    d.Record_Begin(); d.SelePinchS[0].Change(); d.Record_End();
                }
            }
            Assert.Equal(done, Lines());
            On("KeyDown", new KeyEventArgs(Keys.Control | Keys.Z));
            Assert.Equal(undone, Lines());
            On("KeyDown", new KeyEventArgs(Keys.Control | Keys.Y));
            Assert.Equal(done, Lines());
        }

        static Entity Sample(string kind)
        {
            Entity e = kind == "line" ? new DBLine(0, 0, 100, 50)
                : kind == "polyline" ? new Polyline(0, 0, 100, 0, 100, 50) { Closed = true }
                : kind == "circle" ? new Circle(new Point2D(300, 0), 50)
                : (Entity)new DBText("梁KL1", new Point2D(500, 0), 100, 0, 0.8);
            // Layer and colour are set so each kind is stored with non-default values.
            e.Layer = "柱筋"; e.Color = Color3ub.Red;
            return e;
        }

        [Theory]
        [InlineData("line", "10:0,0,100,50,")]
        [InlineData("polyline", "11:1,0,0,0,100,0,100,50,")]
        [InlineData("circle", "13:300,0,50,")]
        [InlineData("text", "12:100,0,0.8,500,0,梁KL1")]
        public void Data_records_read_back_through_ZAN(string kind, string record)
        {
            Entity e = Sample(kind);
            ZAN.StartData();
            // Between StartData and EndData, drawing the entity collects exactly one record.
            e.DrawShow();
            byte[] r = Assert.Single(ZAN.DataS);
            ZAN.EndData();
            // Byte 0 is the kind code: 10 line, 11 polyline, 12 text, 13 circle. A polyline has
            // one extra byte, 1 for closed, before its doubles.
            int n = r[0] == 11 ? 2 : 1;
            string s = r[0] + ":" + (r[0] == 11 ? r[1] + "," : "");
            while (n + 8 <= (r[0] == 12 ? 41 : r.Length)) s += ZAN.GetDouble(r, ref n) + ",";
            if (r[0] == 12) s = s.TrimEnd(',') + "," + Encoding.Unicode.GetString(r, 41, r.Length - 41);
            Assert.Equal(record, s);
        }

        [Fact]
        public void Text_along_a_line_pointing_down_right_is_recorded_on_the_side_it_is_drawn()
        {
            ZAN.StartData();
            // Text runs from (0,0) toward (100,−100), 100 high, offset 10.
            SHX.DrawText("KL1", new Point2D(0, 0), new Point2D(100, -100), 100, 10);  // 315°, 10 to the left of the line
            byte[] r = Assert.Single(ZAN.DataS);
            ZAN.EndData();
            // Reading from byte 25 gives the position. This is the line's midpoint (50,−50) moved
            // 10 to the left of the direction, which adds 10/√2 to both x and y.
            int n = 25;
            Assert.Equal(50 + 10 / Math.Sqrt(2), ZAN.GetDouble(r, ref n), 6);
            Assert.Equal(-50 + 10 / Math.Sqrt(2), ZAN.GetDouble(r, ref n), 6);
        }

        [Theory]
        [InlineData(0.5, 0, 50, true)]
        [InlineData(0.5, 0, 150, false)]   // above the top
        [InlineData(0.5, 0, -10, false)]   // below the baseline
        [InlineData(0, -10, 50, false)]    // before the start
        [InlineData(1, 10, 50, false)]     // past the end
        public void SHXBox_holds_the_points_inside_the_drawn_text(double along, double dx, double y, bool inside)
        {
            // The box spans from x 0 to the text width w, and from the baseline y 0 up to the
            // height 100.
            double w = SHX.GetWidth("KL1", 100);
            SHXBox b = new SHXBox(Color3ub.Red, "KL1", new Point2D(0, 0), 100);
            Assert.Equal(inside, b.Selection(new Point2D(w * along + dx, y)));
        }

        [Fact]
        public void A_drawn_text_is_hit_by_Select_and_LBoxSelect_on_its_outline()
        {
            DBText t = new DBText("梁KL1", new Point2D(0, 0), 100, 0);
            d.AddEntity(t);
            // A small box around (0,50) meets the text's left edge; the box at y 200–210 lies
            // above it.
            Assert.True(t.Select(new Box2D(-5, 40, 5, 60)));
            Assert.True(t.LBoxSelect(new Box2D(-5, 40, 5, 60)));
            Assert.False(t.Select(new Box2D(-5, 200, 5, 210)));
        }

        [Theory]
        [InlineData("梁KL1 (2)", "梁KL1 (2)")]
        [InlineData("梁\"KL1\")\\A", "梁\\\"KL1\\\")\\\\A")]
        public void Text_LISP_keeps_the_text_inside_its_quoted_string(string text, string quoted)
        {
            DBText t = new DBText(text, new Point2D(10, 20), 100, 0) { Color = Color3ub.White };
            // Quotes and backslashes are escaped, so 梁"KL1")\A is written as 梁\"KL1\")\\A. Setting
            // Oblique to π/2 turns the angle field from 0 into 90.
            Assert.Equal("7(command \"text\" \"10,20\" 100 0 \"" + quoted + "\")\r\n", t.LispText(0, 0, ""));
            t.Oblique = Math.PI / 2;
            Assert.Equal("7(command \"text\" \"10,20\" 100 90 \"" + quoted + "\")\r\n", t.LispText(0, 0, ""));
        }

        [Theory]
        [InlineData("line")]
        [InlineData("polyline")]
        [InlineData("circle")]
        [InlineData("text")]
        public void Entities_round_trip_through_EFile_XML_and_bytes(string kind)
        {
            Entity e = Sample(kind);
            string path = Path.GetTempFileName();
            using (EFile f = new EFile(path, FileMode.Create)) e.WriteFile(f);
            // Text needs constructor arguments; the other kinds are built empty and filled by
            // RedFile.
            Entity r = kind == "text" ? new DBText("", new Point2D(), 0, 0) : (Entity)Activator.CreateInstance(e.GetType(), new object[0]);
            using (EFile f = new EFile(path, FileMode.Open)) r.RedFile(f);
            File.Delete(path);
            Assert.Equal(e.ToString(), r.ToString());

            // ToXml is called by reflection, then read back through the constructor that takes
            // ZAN's node.
            string xml = (string)e.GetType().GetMethod("ToXml").Invoke(e, null);
            Assert.Equal(e.ToString(), Activator.CreateInstance(e.GetType(), ZAN.XmlNode(xml)).ToString());

            int n = 0;
            byte[] b = e.GetBytes();
            Entity back = kind == "line" ? ZAN.ToDBLine(b, ref n) : kind == "polyline" ? ZAN.ToPolyline(b, ref n) : kind == "text" ? (Entity)ZAN.ToDBText(b, ref n) : e;
            Assert.Equal(e.ToString(), back.ToString());
        }

        [Theory]
        [InlineData(1, 1)]
        [InlineData(101, 2)]
        [InlineData(50, 0)]
        public void AloneSelect_by_drawing_gives_the_pick_name_under_the_mouse(double y, int name)
        {
            Mouse("MouseMove", 50, y);
            // The lines at y 0 and y 100 are drawn under pick names 1 and 2. At y 50 neither is
            // under the mouse, so 0 comes back.
            Assert.Equal(name, d.AloneSelect(g => { g.LoadName(1); ZAN.DrawLine(0, 0, 100, 0); g.LoadName(2); ZAN.DrawLine(0, 100, 100, 100); }));
        }

        [Fact]
        public void TooLBoxSelect_takes_filtered_entities_of_its_type_and_runs_FUNN_on_right_click()
        {
            // Line A, line B and a circle at (50,10). The circle is excluded by type and B by the
            // filter.
            Line(0, 0, 100, 0, "A"); Line(0, 20, 100, 20, "B"); d.AddEntity(new Circle(new Point2D(50, 10), 5));
            bool done = false;
            d.Tool = new TooLBoxSelect(typeof(DBLine), "选择", e => e.Layer != "B");
            d.Tool.FUNN = () => done = true;
            Click(50, 20);                     // B is filtered out, so a box starts
            // The box from (50,20) to (−10,−10) runs right to left, so it takes A, which crosses
            // it.
            Click(-10, -10);
            // The right click ends the tool, runs FUNN and leaves the tool's prompt in CoomString.
            Click(0, 0, MouseButtons.Right);
            Assert.Equal("A", string.Join(",", d.Selections.Select(e => e.Layer)));
            Assert.Equal("选择", d.CoomString);
            Assert.True(done);
        }
    }
}
