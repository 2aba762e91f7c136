/*
 * Tests for the bar-spec parsers, the anchorage and lap rules, the rounding helpers, grid/table
 * conversion, settings persistence, CAD picking and drawing, and the licence checks. The CAD tests
 * work on Document.ModelSpace and the Apption.Input queue. Each test queues the answers a user
 * would give, in the order the pick calls take them, then checks what the calls return or draw.
 * SpecRuleTests gives each test a fresh default Acad.g_setup and restores the earlier one
 * afterwards, because the grade coefficients are read from it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Publics;
using ToCAD;
using Xunit;

namespace Tests
{
    public class SpecRuleTests : System.IDisposable
    {
        readonly Methods met = new Methods();
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the setup that was
        /// in force before the constructor replaces it; Dispose puts it back.
        /// </summary>
        readonly GlobalSetup saved = Acad.g_setup;

        // the grade coefficient is chosen by the grade lists of Acad.g_setup: the default settings here
        public SpecRuleTests() { Acad.g_setup = new GlobalSetup(); }

        public void Dispose() { Acad.g_setup = saved; }

        [Theory]
        [InlineData("4C25", 4, "C", 25, "C25", 0)]
        [InlineData("C8@200", 0, "C", 8, "C8", 200)]
        [InlineData("10A8@100/200(4)", 10, "A", 8, "A8", 100)]
        [InlineData("abc", 0, "", 0, "", 0)]
        public void Spec_parts(string pj, int gs, string jb, float zj, string gg, int jj)
        {
            // "4C25" expects count 4, grade C, diameter 25, spec C25 and no spacing. "C8@200" has
            // no count, so it gives 0. "abc" matches none of the patterns and gives empty strings
            // and zeros throughout.
            Assert.Equal(new object[] { gs, jb, zj, gg, jj }, new object[] { met.gjgs(pj), met.gjjb(pj), met.gjzj(pj), met.gjgg(pj), met.bjjj(pj) });
        }

        [Theory]
        [InlineData("10A8@100/200(4)", 100f, 200f, 4)]
        [InlineData("C8@150N2", 150f, 150f, 2)]
        public void Hoop_spec_gives_both_spacings_and_legs(string pj, float jj1, float jj2, int zs)
        {
            int gs = 0, n = 0; string jb = ""; float zj = 0, a = 0, b = 0;
            // Results come back through the ref locals. "C8@150N2" has a single spacing and
            // expects it in both spacing slots (150, 150) with 2 legs.
            met.gujinshuju(pj, ref gs, ref jb, ref zj, ref a, ref b, ref n);
            Assert.Equal(new object[] { jj1, jj2, zs }, new object[] { a, b, n });
        }

        [Fact]
        public void Alternating_slab_spec_gives_two_specs()
        {
            int gs = 0, jj = 0; string g1 = "", g2 = "";
            // "C10/C8@200" is split into two specs that share the spacing 200; the count is not
            // checked.
            met.gs_gg1_gg2_jj("C10/C8@200", ref gs, ref g1, ref g2, ref jj);
            Assert.Equal(new object[] { "C10", "C8", 200 }, new object[] { g1, g2, jj });
        }

        [Theory]
        [InlineData("C25", "29,28,34,41", 700)]
        [InlineData("R8", "29,28,34,41", 232)]
        [InlineData("R6", "29,28,34,41", 200)]
        [InlineData("C25", "30", 750)]
        [InlineData("xx", "29,28,34,41", 200)]
        public void Anchorage_is_grade_coefficient_times_diameter_at_least_the_minimum(string pj, string mgcs, int la)
        {
            // The expected values fit a coefficient of 28 for C and 29 for R. C25 gives 28 × 25 =
            // 700 and R8 gives 29 × 8 = 232. R6 gives 29 × 6 = 174, which is raised to the minimum
            // 200. With the list "30", C25 gives 750 = 30 × 25. The unknown spec "xx" falls back
            // to the minimum 200.
            Assert.Equal(la, met.mgcd(pj, mgcs, 200));
        }

        [Fact]
        public void Lap_joint_and_end_rules()
        {
            // The lap length is expected to be the anchorage times the factor: 700 × 1.4 = 980.
            Assert.Equal(980, met.djcd("C25", "29,28,34,41", 1.4f));
            string gz = "小于16搭接,小于22单面焊,小于40套筒";
            // Each rule is "小于<limit><joint>" and the first limit the diameter is under wins. 14 <
            // 16 gives 搭接 and 20 < 22 gives 单面焊. 40 is not under 40, so it matches nothing and
            // gives "".
            Assert.Equal(new[] { "搭接", "单面焊", "" }, new[] { met.jtxs(14, gz), met.jtxs(20, gz), met.jtxs(40, gz) });
            // "15d" is scaled by the diameter of C10@200, giving 15 × 10 = 150 at each end. A
            // plain comma list such as "50,-20" is taken as the two end values as they stand,
            // negatives included.
            Assert.Equal(new[] { 150, 150 }, met.BothEndsDeduction_Hook("15d", "C10@200"));
            Assert.Equal(new[] { 50, -20 }, met.BothEndsDeduction_Hook("50,-20", "C10@200"));
        }

        [Theory]
        [InlineData(137, 10, 140)]
        [InlineData(122.5, 5, 125)]
        public void Ceiling_rounds_halves_up(double v, int step, int r)
        {
            // 137 / 10 = 13.7 becomes 14, giving 140. 122.5 / 5 = 24.5, a half, rounds up to 25,
            // giving 125.
            Assert.Equal(r, met.ceiling(v, step));
        }

        [Theory]
        [InlineData(169.75, 175)]
        [InlineData(200, 200)]
        public void Inner_hoop_width_moves_up_to_the_next_modulus(double v, int r)
        {
            // 169.75 lies between the moduli 150 and 175 and moves up to 175. 200 is already a
            // multiple of 25 and stays.
            Assert.Equal(r, met.CeilModulus(v, new List<int> { 25, 50, 75 }));
        }
    }

    public class TableAndSettingsTests
    {
        [Fact]
        public void Grid_to_table_and_back()
        {
            var met = new Methods();
            var a = new DataGridView();
            a.Columns.Add("图集号", "编号"); a.Columns.Add("筋图", "简图");
            a.Rows.Add("构1", "0,0;10,0"); a.Rows.Add("构2", "5,5");
            var dt = met.DataGridViewToDataTable(a);
            // The table's column names come from the grid's column Names, not from the header
            // texts 编号 and 简图.
            Assert.Equal(new[] { "图集号", "筋图" }, dt.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName));
            var b = new DataGridView();
            b.Columns.Add("x", "x"); b.Columns.Add("y", "y");
            // The target grid starts with columns x and y. The check reads column 1 of row 1 and
            // expects the second source row's second value there, and a count of two rows with the
            // new-row placeholder left out.
            met.DataTableToDataGridView(dt, b);
            Assert.Equal("5,5", b[1, 1].Value);
            Assert.Equal(2, b.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
        }

        [Fact]
        public void Settings_round_trip_through_xml()
        {
            string p = Path.GetTempFileName();
            var g = new GlobalSetup { bzzg = 350, yjgfh = "R,F", sqhwzys = 2 };
            // GlobalSetup and EssInfo use the same temp path one after the other, so the second
            // write replaces the first; the file is deleted at the end.
            g.XmlSerialize(p, g);
            var g2 = g.XmlDeserialize(p);
            Assert.Equal(new object[] { 350f, "R,F", 2 }, new object[] { g2.bzzg, g2.yjgfh, g2.sqhwzys });
            var e = new EssInfo { l = 7, time = 2.5f, rea = "E筋网3", dqsz = "工程1" };
            e.XmlSerialize(p, e);
            var e2 = e.XmlDeserialize(p);
            Assert.Equal(new object[] { 7, 2.5f, "E筋网3", "工程1" }, new object[] { e2.l, e2.time, e2.rea, e2.dqsz });
            File.Delete(p);
        }
    }

    public class AcadTests
    {
        readonly Acad cad = new Acad();

        public AcadTests()
        {
            // Entities and queued answers left over from an earlier test would otherwise answer
            // this test's picks.
            Document.ModelSpace.Clear();
            Apption.Input.Clear();
            Assert.True(cad.ConnectCAD(new GlobalSetup()));
        }

        [Fact]
        public void Point_and_text_picks_answer_what_the_user_gave()
        {
            Apption.Input.Enqueue(new double[] { 100, 200, 0 });
            // A queued point is returned as given. Once the queue is empty, the next point pick
            // returns null.
            Assert.Equal(new double[] { 100, 200, 0 }, cad.ClickSelectPoint("选择插入点"));
            Assert.Null(cad.ClickSelectPoint("选择插入点"));
            Entity t = Document.AddText("C10@200 ", new double[] { 0, 0, 0 }, 3.5);
            Apption.Input.Enqueue(t);
            // The trailing space of the picked text is trimmed, and the picked entity takes the
            // colour passed in (3).
            Assert.Equal("C10@200", cad.PickText("选择配筋", 3));
            Assert.Equal(3, t.Color);
        }

        [Fact]
        public void Table_pick_places_texts_in_the_cells_of_the_selected_grid()
        {
            var sel = new List<Entity>();
            foreach (int x in new[] { 0, 100, 200 }) sel.Add(Document.AddLine(new double[] { x, 0, 0 }, new double[] { x, 100, 0 }));
            foreach (int y in new[] { 0, 50, 100 }) sel.Add(Document.AddLine(new double[] { 0, y, 0 }, new double[] { 200, y, 0 }));
            sel.Add(Document.AddText("A", new double[] { 10, 70, 0 }, 3.5));
            sel.Add(Document.AddText("B", new double[] { 110, 70, 0 }, 3.5));
            sel.Add(Document.AddText("C", new double[] { 10, 20, 0 }, 3.5));
            Apption.Input.Enqueue(sel);
            var dt = cad.PickTableData();
            // Three vertical lines (x 0, 100, 200) and three horizontal ones (y 0, 50, 100) form a
            // 2 × 2 grid. Row 0 is the top band (y 50–100), holding A and B. Row 1 holds C, and
            // its right cell, with no text, is "".
            Assert.Equal(new object[] { "A", "B", "C", "" }, new[] { dt.Rows[0][0], dt.Rows[0][1], dt.Rows[1][0], dt.Rows[1][1] }.Select(v => v.ToString()));
        }

        [Fact]
        public void Tie_beam_pick_joins_texts_row_by_row()
        {
            var sel = new List<Entity>();
            foreach (var t in new[] { ("1", 0, 100), ("2", 100, 101), ("3", 0, 0), ("4", 100, 0) })
                sel.Add(Document.AddText(t.Item1, new double[] { t.Item2, t.Item3, 0 }, 3.5));
            Apption.Input.Enqueue(sel);
            // "2" sits at y 101 against 100 for "1", yet both are expected on the same line. Texts
            // on a line are joined by a space, lines by "\n", top line first.
            Assert.Equal("1 2\n3 4", cad.shiqulianliangshuju());
            Apption.Input.Enqueue(new List<Entity> { Document.AddText("LL1", new double[] { 0, 0, 0 }, 3.5) });
            Assert.Equal("", cad.shiqulianliangshuju()); // no text of the pattern
        }

        [Fact]
        public void Pile_cap_pick_keeps_three_texts_and_two_line_totals()
        {
            Apption.Input.Enqueue(Enumerable.Range(1, 6).Select(i => Document.AddText("CT" + i, new double[] { 0, 0, 0 }, 3.5)).ToList());
            foreach (int x in new[] { 1000, 600 }) Apption.Input.Enqueue(new List<Entity> { Document.AddLine(new double[] { 0, 0, 0 }, new double[] { x, 0, 0 }) });
            // Six texts are queued in one selection, then two single-line picks of lengths 1000
            // and 600. Index 0 is the first text, and indices 3 and 4 are the line lengths, so
            // exactly five values are expected.
            Assert.Equal(new[] { "CT1", "1000", "600" }, cad.shiquchengtaishuju().Where((v, i) => i == 0 || i > 2));
        }

        [Fact]
        public void Two_way_slab_lines_pad_a_wide_pair_and_keep_a_close_one()
        {
            var sel = new List<Entity>();
            foreach (int x in new[] { 0, 200 }) sel.Add(Document.AddLine(new double[] { x, 0, 0 }, new double[] { x, 1000, 0 }));
            foreach (int y in new[] { 0, 1000 }) sel.Add(Document.AddLine(new double[] { 0, y, 0 }, new double[] { 200, y, 0 }));
            Apption.Input.Enqueue(sel);
            var r = cad.shuangxiangbanzhizuoxian("", 10);
            // The vertical pair, 200 apart, comes back as "0,200". The horizontal pair, 1000
            // apart, gains points 100 inside each end: 0, 100, 900, 1000.
            Assert.Equal(new[] { "0,200", "0,100,900,1000" }, r.Cast<List<double>>().Select(l => string.Join(",", l)));
        }

        [Fact]
        public void Drawn_polyline_and_text_are_kept_in_the_drawing()
        {
            double[] pt = { 10, 20, 0 };
            cad.DrawPolyLine("框", new double[] { 0, 0, 100, 0, 100, 50 }, 0.25f, 4);
            cad.DimensionText("标注", "合计：3", pt, 350f, 1.571);
            // The point array is changed after the call, yet the text's Y is still expected to be
            // 20, so the drawn text must not follow later changes to the caller's array.
            pt[1] -= 500;
            Entity pl = Document.ModelSpace[0], tx = Document.ModelSpace[1];
            // The polyline's numeric value is its length along the points: 100 + 50 = 150.
            Assert.Equal(new object[] { "AcDbPolyline", "框", 4, 150.0 }, new object[] { pl.ObjectName, pl.Layer, pl.Color, cad.GetNumeric(pl) });
            Assert.Equal(new object[] { "合计：3", 20.0, 350.0, "标注" }, new object[] { tx.TextString, tx.InsertionPoint[1], tx.Height, tx.Layer });
            // Drawing on layer 框 is expected to leave that layer in Layers.Items.
            Assert.Contains(Layers.Items, l => l.Name == "框");
        }
    }

    public class LicenceTests
    {
        [Fact]
        public void Licence_members_refuse_without_a_licence()
        {
            string sq = Application.StartupPath + @"\授权书.dat";
            var met = new Methods();
            // With no licence file, each licence-bound member should refuse. jcsfcs returns true,
            // gxjms lacks "授权有效", zfdb is false, szdq gives "", and the update table is empty.
            File.Delete(sq);
            Assert.True(met.jcsfcs());
            Assert.Equal(16, met.dqszxx().Length);
            Assert.DoesNotContain("授权有效", met.gxjms());
            Assert.False(met.zfdb());
            Assert.Equal("", met.szdq(1));
            Assert.Empty(EssInfo.ser.hqgxxx().Rows);
            // A file holding the GZip-compressed text "-555" makes jcsfcs false. After that,
            // jianchaEjisuan is expected to leave EssInfo.state at 2.
            File.WriteAllText(sq, met.GZipCompressString("-555"));
            Assert.False(met.jcsfcs());
            met.jianchaEjisuan();
            Assert.Equal(2, EssInfo.state);
            EssInfo.Cal(0);
            File.Delete(sq);
        }

        [Fact]
        public void Running_tools_are_looked_up_while_other_processes_end()
        {
            var met = new Methods();
            // A background task starts and waits for 300 short processes, so the process list
            // keeps changing while the lookup runs.
            var churn = System.Threading.Tasks.Task.Run(() =>
            {
                for (int i = 0; i < 300; i++)
                    using (var p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("true") { UseShellExecute = false })) p.WaitForExit();
            });
            while (!churn.IsCompleted) Assert.Equal("", met.qddywj("no-such-tool"));
        }
    }
}
