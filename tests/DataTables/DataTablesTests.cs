/*
 * Tests the DataTables grids and their helpers: weighing and numbering bars, merging rows, weight
 * statistics, the row menu with undo and redo, saving and opening table files, the SimpleCompute
 * calculator, Excel and PDF export, barcode drawing and print paging. Grids are put on shown forms
 * so they have handles and layout, and their cells are addressed by column name. Dialogs are
 * caught with Modal.Closing and usually counted. Some tests write under Application.StartupPath
 * and remove what they made in finally blocks, and the calculator replaces Acad.g_setup, which
 * Dispose puts back after each test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataTables;
using Xunit;

namespace Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test and calls Dispose after it, so saved is read
    /// before each test and put back after it.
    /// </summary>
    public class DataTablesTests : IDisposable
    {
        /// <summary>
        /// Instance members of any visibility, for private handlers and fields.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        // the calculator sets Acad.g_setup's grade symbols: put back what the test found
        readonly Publics.GlobalSetup saved = Publics.Acad.g_setup;

        public void Dispose() { Publics.Acad.g_setup = saved; }

        /// <summary>
        /// Docks the control in a shown 1200 by 800 form and returns the same control.
        /// </summary>
        static T Shown<T>(T c) where T : Control
        {
            var f = new Form { Width = 1200, Height = 800 };
            c.Dock = DockStyle.Fill;
            f.Controls.Add(c);
            f.Show();
            return c;
        }

        /// <summary>The detail grid as the main window makes it: MingXiBiao + NewTable, rows by column name.</summary>
        static MingXiBiao Detail(params string[][] rows)
        {
            // t_setup is given before NewTable builds the columns.
            var g = Shown(new MingXiBiao { t_setup = new TableSetup() });
            g.NewTable();
            foreach (DataGridViewColumn c in g.Columns) c.DefaultCellStyle.Font = c.DefaultCellStyle.Font ?? g.DefaultCellStyle.Font; // see Grid
            foreach (var r in rows)
            {
                int i = g.Rows.Add();
                // Each row is given as pairs of column name and value; a trailing odd entry is
                // ignored because j + 1 must stay inside the array.
                for (int j = 0; j + 1 < r.Length; j += 2) g[r[j], i].Value = r[j + 1];
            }
            return g;
        }

        static TongYongBiao Grid(int rows)
        {
            var g = Shown(new TongYongBiao());
            // Two columns, both named and headed by the same two texts, each 60 wide.
            g.NewTable_noSort(new[] { "构件", "重量" }, new[] { "构件", "重量" }, new[] { 60, 60 }, 30);
            foreach (DataGridViewColumn c in g.Columns) c.DefaultCellStyle.Font = g.DefaultCellStyle.Font; // Mono leaves a column's InheritedStyle.Font empty
            // Rows 1..n hold their own number in both columns.
            for (int i = 0; i < rows; i++) g.Rows.Add("" + (i + 1), "" + (i + 1));
            return g;
        }

        /// <summary>
        /// Passes a fresh menu item carrying only the text, so the grid's click handler tells its
        /// commands apart by text; col -1 selects the whole row.
        /// </summary>
        static void Menu(E_dgv g, string text, int row, int col = -1)
        {
            g.ClearSelection();
            if (col == -1) g.Rows[row].Selected = true;
            g.curRow = row; g.curCol = col;
            typeof(ToolStrip).GetMethod("OnItemClicked", Any).Invoke(g.contextMenuStrip1, new object[] { new ToolStripItemClickedEventArgs(new ToolStripMenuItem(text)) });
        }

        /// <summary>
        /// Cell values as strings, skipping the grid's empty new row; a null value gives "".
        /// </summary>
        static string[] Col(DataGridView g, string name) =>
            g.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => "" + r.Cells[name].Value).ToArray();

        [Theory]
        [InlineData("C12", "10", "8.88", "加权理论总重=9kg", 0)]
        [InlineData("", "10", "", "", 1)]
        [InlineData("C12", "", "", "加权理论总重=0kg", 1)]
        public void Number_Weight_weighs_and_numbers_bars_and_totals_the_block(string spec, string n, string kg, string total, int messages)
        {
            // The second row has an empty zhouhao; the block's weighted total lands in its memo.
            var g = Detail(new[] { "guige", spec, "changdu", "1000", "shuliang", n }, new[] { "zhouhao", "" });
            // Weighing and numbering come first, then the block total.
            var said = Modal.Closing(() => { g.Number_Weight(g); g.CalGouJianWeight(g); });
            Assert.Equal(messages, said.Count);
            // Traced: 10 bars of 1000 of C12 at 0.888 kg/m give 8.88 kg, shown rounded to 9 in the
            // total; without spec or count the row is not weighed and one message appears.
            Assert.Equal(kg, "" + g["zongliang", 0].Value);
            Assert.Equal(kg == "" ? "" : "1", "" + g["xh", 0].Value);
            Assert.Equal(total, "" + g["memo", 1].Value);
        }

        [Theory]
        [InlineData("10312", true)]
        [InlineData("99999", false)]
        [InlineData("0", false)]
        public void Enter_on_shape_code_fills_formula_and_sketch_from_library(string code, bool found)
        {
            // A one-line shape library (code, shape, formula, tab-separated) is written under the
            // program folder.
            string e = Application.StartupPath + @"\e", f = e + @"\config\一键TCZ.txt";
            // If the folder existed before, only the file is removed; otherwise the whole folder
            // tree goes.
            bool had = Directory.Exists(e);
            Directory.CreateDirectory(e + @"\config");
            File.WriteAllText(f, "10312\t" + Shape + "\tA+B");
            // The library is loaded into memory here, so the file can be removed before the grid
            // uses it.
            try { new Publics.Methods().huoqujiantushuju(); }
            finally { if (had) File.Delete(f); else Directory.Delete(e, true); }
            var g = Detail(new[] { "tu_hao", code }, new[] { "tu_hao", "" });
            g.CurrentCell = g["tu_hao", 0];
            // A found code fills the formula and sketch and moves on to guige; an unknown code, 0
            // included, stays put with one message.
            var said = Modal.Closing(g.Keys_Enter);
            Assert.Equal(found ? "A+B" : "", "" + g["wanqu", 0].Value);
            Assert.Equal(found ? Shape : "", "" + g["bianhao", 0].Value);
            Assert.Equal(found ? "guige" : "tu_hao", g.CurrentCell.OwningColumn.Name);
            Assert.Equal(found ? 0 : 1, said.Count);
        }

        [Fact]
        public void Enter_on_the_count_of_the_last_row_stays_there()
        {
            var g = Detail(new[] { "shuliang", "2" });
            // Row 1 is the grid's new row after the single data row.
            g.CurrentCell = g["shuliang", 1];
            Assert.Empty(Modal.Closing(g.Keys_Enter));
            Assert.Equal(1, g.CurrentCell.RowIndex);
        }

        [Fact]
        public void MergeSameData_sums_equal_bars_drops_uncounted_rows_sorts_by_size()
        {
            // Rows of axis A and D share the exact Shape; B and C get a different formula, so
            // their shapes differ.
            Func<string, string, string, string[]> r = (spec, n, axis) => new[] { "xh", "x", "bianhao", Shape.Replace("A", axis == "D" ? "A" : axis), "guige", spec, "shuliang", n, "zhouhao", axis, "changdu", "1000" };
            var sum = Detail(r("C12", "2", "A"), r("C12", "3", "D"), r("C8", "4", "C"), r("C12", "", "B"));
            // The grid's own rows are turned into a DataTable and merged back into the same grid.
            Assert.Empty(Modal.Closing(() => sum.MergeSameData(new Publics.Methods().DataGridViewToDataTable(sum), sum, "再汇总明细表")));
            Assert.Equal(new[] { "C8", "C12" }, Col(sum, "guige"));
            Assert.Equal(new[] { "4", "5" }, Col(sum, "shuliang"));
            Assert.Equal(new[] { "C", "A，D" }, Col(sum, "zhouhao"));
            // Traced: C12 rows A (2) and D (3) join to 5 bars, 5 x 0.888 = 4.44 kg, axes joined
            // with a full-width comma; the uncounted B row is dropped and C8 sorts first.
            Assert.Equal("2 4.44", Col(sum, "xh")[1] + " " + Col(sum, "zongliang")[1]);
        }

        /// <summary>Two "#" (single-bridge) rows of one spec join when their bridge lengths start and end alike, whatever their counts.</summary>
        [Theory]
        [InlineData("1000;300;200", "1000;300;200", "2")]
        [InlineData("1000;200", "1000;300;200", "2")]
        [InlineData("1000;200", "1000;300;250", "1,1")]
        [InlineData("1000;200", "", "1,1")]
        public void MergeSameData_joins_single_bridge_rows_whose_ends_match(string upper, string lower, string counts)
        {
            // Each row is one C12a bar marked "#" whose drawing gets one ECD element for each
            // length in the list.
            Func<string, string, string[]> r = (axis, ls) => new[] { "xh", "x", "guige", "C12a", "shuliang", "1", "zhouhao", axis, "memo", "#", "bianhao",
                Bar.Replace("ECDS", string.Concat(ls.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(l => "<ECD x=\"270\" y=\"72\" r=\"true\" b=\"true\" p1=\"0\" p2=\"0\" z=\"2\" a=\"0\" x1=\"10\" l=\"" + l + "\" />"))) };
            // A C8 row of a plain shape sits beside them and is filtered out below.
            var sum = Detail(r("A", upper), r("B", lower), new[] { "xh", "x", "bianhao", Shape, "guige", "C8", "shuliang", "1" });
            Modal.Closing(() => sum.MergeSameData(new Publics.Methods().DataGridViewToDataTable(sum), sum));
            // Traced: 1000;200 against 1000;300;200 both start at 1000 and end at 200, so one row
            // of 2; against 1000;300;250 the ends differ and both rows stay at 1.
            Assert.Equal(counts, string.Join(",", Col(sum, "guige").Zip(Col(sum, "shuliang"), (spec, n) => spec == "C12a" ? n : null).Where(n => n != null)));
        }

        /// <summary>Beam rows: the rows of one length group (jj_5) with equal size join, and the joined rows come out ordered by their summed count; with no row left to merge the grid stays as it was.</summary>
        [Theory]
        [InlineData("a,b,b", "b,a")]
        [InlineData(",,", "old")]
        public void MergeSameData_Beam_joins_a_length_group(string jj2, string merged)
        {
            var dt = new DataTable();
            foreach (var c in "guige,changdu,shuliang,zongliang,jj_2,jj_3,jj_4,jj_5,jj_7,jj_8,gjjb,jgllzt,gjfl,fj_dqz,gjjb_NEW".Split(',')) dt.Columns.Add(c);
            var j = jj2.Split(',');
            dt.Rows.Add("C12", "1000", "", "", j[0], "12", "x", "", "900", "1", "C", "L1", "直钢筋", "", "");
            dt.Rows.Add("C12", "1000", "", "", j[1], "12", "x", "A1", "600", "1", "C", "", "", "", "");
            dt.Rows.Add("C12", "1000", "", "", j[2], "12", "x", "", "600", "1", "C", "", "", "", "");
            // The target grid has one row holding old in jj_2 and an extra sl1 column the table
            // lacks.
            var dgv2 = new DataGridView();
            foreach (DataColumn c in dt.Columns) dgv2.Columns.Add(c.ColumnName, c.ColumnName);
            dgv2.Columns.Add("sl1", "sl1");
            dgv2.Rows.Add();
            dgv2["jj_2", 0].Value = "old";
            // With every jj_2 empty nothing is merged and the old row stays in place.
            Detail().MergeSameData_Beam(dt, dgv2);
            Assert.Equal(merged, string.Join(",", Col(dgv2, "jj_2")));
        }

        [Fact]
        public void WeightStatistics_sums_weight_per_spec_in_diameter_order()
        {
            Func<string, string, string, string[]> b = (spec, no, kg) => new[] { "guige", spec, "tu_hao", no, "shuliang", "1", "zongliang", kg };
            // The third row has no drawing number and is still counted.
            var g = Detail(b("C12", "2c12(1500)", "4"), b("C8", "1", "10.5"), b("C8", "", "2"));
            var r = new Document().WeightStatistics("工程", g.dgvToDataTable(g), "");
            Assert.Equal(new[] { "C8", "C12" }, r.Rows.Cast<DataRow>().Select(x => "" + x["构件编号"]));
            // Traced: C8 gets 10.5 + 2 = 12.5 and comes before C12 with 4, in diameter order.
            Assert.Equal(new[] { 12.5f, 4f }, r.Rows.Cast<DataRow>().Select(x => (float)x["重量"]));
        }

        [Fact]
        public void Row_menu_copies_pastes_deletes_and_undo_redo_walk_back_and_forth()
        {
            var g = Detail(new[] { "zhouhao", "A" }, new[] { "zhouhao", "B" }, new[] { "zhouhao", "C" });
            // Traced with the copy, paste, delete and cut row items: copying A and pasting at row
            // 2 inserts it before C, giving A,B,A,C.
            Menu(g, "复制行", 0);
            Menu(g, "粘贴行", 2);
            Assert.Equal("A,B,A,C", string.Join(",", Col(g, "zhouhao")));
            Menu(g, "删除行", 0);
            Assert.Equal("B,A,C", string.Join(",", Col(g, "zhouhao")));
            // Each undo steps back one edit: first the delete, then the paste; redo repeats the
            // paste.
            g.Undos();
            Assert.Equal("A,B,A,C", string.Join(",", Col(g, "zhouhao")));
            g.Undos();
            Assert.Equal("A,B,C", string.Join(",", Col(g, "zhouhao")));
            g.Rework();
            Assert.Equal("A,B,A,C", string.Join(",", Col(g, "zhouhao")));
            // Cutting C from row 3 and pasting at row 0 moves it to the top.
            Menu(g, "剪切行", 3);
            Menu(g, "粘贴行", 0);
            Assert.Equal("C,A,B,A", string.Join(",", Col(g, "zhouhao")));
        }

        /// <summary>
        /// Calls a private grid handler with the grid as sender.
        /// </summary>
        static void Fire(MingXiBiao g, string handler, EventArgs e) => typeof(MingXiBiao).GetMethod(handler, Any).Invoke(g, new object[] { g, e });

        [Fact]
        public void Detail_grid_click_count_edit_and_ctrl_keys()
        {
            var g = Detail(new[] { "guige", "C12", "changdu", "1000", "shuliang", "5" }, new[] { "memo", "KL1" });
            // Row 1 is marked as merged through the RowProp serialized into its tiaoma cell.
            g["tiaoma", 1].Value = g.XmlSerializeRowProp(new RowProp { Merge = true, FontSize = 12 });
            Assert.Empty(Modal.Closing(() =>
            {
                // A press on row 1 shows that row's memo KL1 in the private tex box.
                Fire(g, "dataGridView_CellMouseDown", new DataGridViewCellMouseEventArgs(3, 1, 5, 5, new MouseEventArgs(0, 1, 5, 5, 0)));
                Assert.Equal("KL1", ((TextBox)typeof(MingXiBiao).GetField("tex", Any).GetValue(g)).Text);
                // Editing the count reweighs the row: 10 x 1000 of C12 gives 8.88 kg.
                g["shuliang", 0].Value = "10";
                Assert.Equal(8.88, (double)g["zongliang", 0].Value, 2);
                foreach (var k in new[] { Keys.D2, Keys.Subtract, Keys.Add })
                {
                    // The selection is cleared and curRow set before each key, so each key acts on
                    // the row named here.
                    g.ClearSelection(); g.curRow = k == Keys.Subtract ? 1 : 0;
                    Fire(g, "dataGridView_KeyDown", new KeyEventArgs(Keys.Control | k));
                }
                // a click on a column header leaves no current row: the Ctrl keys then do nothing
                Fire(g, "dataGridView_CellMouseDown", new DataGridViewCellMouseEventArgs(3, -1, 5, 5, new MouseEventArgs(0, 1, 5, 5, 0)));
                foreach (var k in new[] { Keys.D2, Keys.Subtract, Keys.Add }) Fire(g, "dataGridView_KeyDown", new KeyEventArgs(Keys.Control | k));
            }));
            Assert.Equal(new[] { "", "5", "" }, Col(g, "shuliang"));
            // The middle row's 5 bars of C12 weigh 5 x 0.888 = 4.44 kg.
            Assert.Equal("4.44", Col(g, "zongliang")[1]);
        }

        /// <summary>A tapered length ("#", ranges a~b, one a line) over a count: the note gets the step per gap in millimetres.</summary>
        [Theory]
        [InlineData("100~400#", "mm", "缩100(")]
        [InlineData("100~400#", "厘米", "缩1000(")]
        [InlineData("1~4#", "米", "缩1000(")]
        [InlineData("100~200\n300~500#", "mm", "缩100(")]
        public void Count_of_a_tapered_length_writes_the_step_to_the_note(string length, string unit, string memo)
        {
            var g = Detail(new[] { "guige", "C12", "changdu_biao", length, "shuliang", "1" });
            // Unit of the length column.
            g.t_setup.Lb_cddw = unit;
            Assert.Empty(Modal.Closing(() =>
            {
                // The press on the length cell comes before the count edit that writes the note.
                Fire(g, "dataGridView_CellMouseDown", new DataGridViewCellMouseEventArgs(4, 0, 5, 5, new MouseEventArgs(0, 1, 5, 5, 0)));
                g["shuliang", 0].Value = "4";
            }));
            // Traced: 100~400 over 4 bars has 3 gaps, (400 - 100) / 3 = 100 mm; in centimetres the
            // same numbers give 1000 mm, and 1~4 in metres gives 1 m = 1000 mm.
            Assert.Equal(memo, Col(g, "memo")[0]);
        }

        /// <summary>Cutting long bars asks for the cut count only on a segmented (分节) row that lacks it.</summary>
        [Theory]
        [InlineData("KL1", 0)]
        [InlineData("KL1分节", 1)]
        public void LongSteelDecomposition_warns_only_for_segmented_rows_without_count(string axis, int messages)
        {
            var g = Detail(new[] { "zhouhao", axis });
            // The method works on the current row, so one is set first.
            g.CurrentCell = g[0, 0];
            Assert.Equal(messages, Modal.Closing(() => g.LongSteelDecomposition(g)).Count);
        }

        /// <summary>
        /// Gives a bare detail grid the text boxes and lock check box that saving and opening fill
        /// and read.
        /// </summary>
        static MingXiBiao Boxed(MingXiBiao g)
        {
            g.textBox_ldbh = new TextBox(); g.textBox_xtcs = new TextBox(); g.textBox_ydy = new TextBox(); g.checkBox_lock = new CheckBox();
            return g;
        }

        /// <summary>Tables (and the table settings) are saved under the program's DataBase folder; the test's folder goes again afterwards.</summary>
        static void InDataBase(Action<string> job)
        {
            // A random folder name keeps parallel or earlier runs apart; table settings are
            // pointed at it too.
            string dir = "t" + Guid.NewGuid().ToString("N"), full = Application.StartupPath + @"\DataBase\" + dir;
            Directory.CreateDirectory(full);
            TableSetup.dqszPath = full;
            try { job(dir); }
            finally
            {
                Directory.Delete(full, true);
                // DataBase itself is removed only when nothing else is left in it.
                if (!Directory.EnumerateFileSystemEntries(Application.StartupPath + @"\DataBase").Any()) Directory.Delete(Application.StartupPath + @"\DataBase");
            }
        }

        [Fact]
        public void Saved_table_opens_back_equal()
        {
            // A long memo checks that long text is kept whole.
            var memo = new string('备', 40);
            var g = Boxed(Detail(new[] { "zhouhao", "A1", "guige", "C12", "memo", memo }, new[] { "zhouhao", "A2", "shuliang", "3" }));
            g.textBox_ldbh.Text = "NO-7";
            var h = Boxed(Detail());
            InDataBase(dir =>
            {
                // Saved with a path relative to DataBase and opened again with the full path.
                g.SaveDataGridView(g, dir + @"\t1", "");
                Assert.Empty(Modal.Closing(() => h.OpenTable(h, Application.StartupPath + @"\DataBase\" + dir + @"\t1")));
            });
            Assert.Equal("NO-7", h.textBox_ldbh.Text);
            // Every column of the opened grid matches the saved one.
            foreach (DataGridViewColumn c in g.Columns) Assert.Equal(Col(g, c.Name), Col(h, c.Name));
        }

        /// <summary>
        /// An old binary table file (.bst, or the .MIT beside a .bst that does not read) opens as a
        /// table; one holding a type a table file does not hold is not read.
        /// </summary>
        [Theory]
        [InlineData(".bst", false)]
        [InlineData(".bst", true)]
        [InlineData(".MIT", false)]
        [InlineData(".MIT", true)]
        public void Old_binary_table_file_opens_only_table_types(string ext, bool other)
        {
            var dt = new DataTable();
            dt.Columns.Add("edgeBandingTemplete"); dt.Columns.Add("edgeBandingConfiguration"); dt.Columns.Add("countReqirementInNest");
            dt.Rows.Add("30;x", "", "");
            // hasT holds a string, or a Point when other is set.
            var lb = new LiaoBiao { dataTable = dt, name = "工程", ysbj = new List<int> { 0 }, hasT = new System.Collections.Hashtable { { 0, other ? (object)new System.Drawing.Point(1, 2) : "T" } } };
            string bst = Path.Combine(Path.GetTempPath(), "lb-" + Guid.NewGuid() + ".bst");
            // The serialized table is written to the .bst, or to the .MIT beside it.
            using (var fs = File.Create(bst.Replace(".bst", ext))) new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(fs, lb);
            // For .MIT the .bst is plain text that cannot be deserialized, so the .MIT is read
            // instead.
            if (ext == ".MIT") File.WriteAllText(bst, "旧");
            E_Table t = null;
            // Any dialog raised while opening is answered Yes.
            try { Modal.Closing(() => t = Detail().OpenTable_y(bst), DialogResult.Yes); }
            finally { File.Delete(bst); File.Delete(bst.Replace(".bst", ".MIT")); }
            // A readable file gives a table titled 工程; one holding a Point gives no table.
            Assert.Equal(other ? null : "工程", t?.Biaoming);
        }

        [Fact]
        public void Saving_an_empty_table_writes_no_file()
        {
            var g = Boxed(Detail());
            InDataBase(dir =>
            {
                g.SaveDataGridView(g, dir + @"\empty", "");
                // An empty grid leaves no .3xs file behind.
                Assert.False(File.Exists(Application.StartupPath + @"\DataBase\" + dir + @"\empty.3xs"));
            });
        }

        /// <summary>The calculator as the main window opens it, with the settings file its Load reads in place.</summary>
        static SimpleCompute Calculator()
        {
            // The settings file is copied in beside the program under the name Load reads.
            string set = Application.StartupPath + @"\单筋." + eiDialog.Strw;
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "单筋.set"), set, true);
            // Grade symbols A to D; Dispose puts back the g_setup found before the test.
            Publics.Acad.g_setup = new Publics.GlobalSetup { yjgfh = "A", ejgfh = "B", sjgfh = "C", sijgfh = "D" };
            var f = new SimpleCompute(Detail()) { g_setup = new Publics.GlobalSetup(), t_setup = new TableSetup() };
            // The calculator's own grid is taken as its detail grid.
            f.mingxibiao = (MingXiBiao)f.GetType().GetField("dgv", Any).GetValue(f);
            Assert.Empty(Modal.Closing(f.Show));
            // Load has read the file by now, so it can be removed.
            File.Delete(set);
            return f;
        }

        static Control Box(Form f, string name) => (Control)f.GetType().GetField(name, Any).GetValue(f);

        [Theory]
        [InlineData("100/200", "6000", "37")]
        [InlineData("100", "6000", "60")]
        public void SimpleCompute_counts_stirrups_over_the_length(string spacing, string length, string count)
        {
            var f = Calculator();
            foreach (var v in new[] { "TextBox5=" + spacing, "TextBox7=750", "TextBox8=750", "TextBox9=" + length, "TextBox10=" })
                Box(f, v.Split('=')[0]).Text = v.Split('=')[1];
            // The handler's name is written in Chinese and found by that exact name.
            f.GetType().GetMethod("计算箍筋_Click", Any).Invoke(f, new object[] { null, EventArgs.Empty });
            // Traced for the single spacing: 6000 / 100 = 60 stirrups.
            Assert.Equal(count, Box(f, "TextBox11").Text);
        }

        [Theory]
        [InlineData("C25", "875", "1225", 0)]
        [InlineData("ZZ", "", "", 1)]
        public void SimpleCompute_bar_anchorage_and_lap_from_spec(string spec, string anchor, string lap, int messages)
        {
            var f = Calculator();
            Box(f, "TextBox_mg").Text = "30,29,35,43";
            Box(f, "ComboBox_djxs").Text = "1.4";
            // Typing the spec computes the lengths at once.
            var said = Modal.Closing(() => Box(f, "TextBox_gjgg").Text = spec);
            Assert.Equal(messages, said.Count);
            Assert.Equal(anchor, Box(f, "TextBox_mgcd").Text);
            // Traced: C is the third grade symbol, so the third factor 35 applies: 35 x 25 = 875,
            // then 875 x 1.4 = 1225; the unknown ZZ gives one message and empty boxes.
            Assert.Equal(lap, Box(f, "TextBox_djcd").Text);
        }

        [Fact]
        public void Grid_exports_to_xls_that_reads_back()
        {
            var g = Detail(new[] { "zhouhao", "A1", "guige", "C12" }, new[] { "zhouhao", "A2", "guige", "C14" });
            string file = Path.Combine(Path.GetTempPath(), "dt-" + Guid.NewGuid() + ".xls");
            try { new ExcelHelp().DataGridViewToExcel(file, g, "钢筋表", "2024-01-01", "", "明细"); }
            catch (Exception e) when (e is ArgumentOutOfRangeException || e is System.ComponentModel.Win32Exception) { }
            var book = new NPOI.HSSF.UserModel.HSSFWorkbook(File.OpenRead(file));
            var sheet = book.GetSheet("明细");
            Assert.Equal("钢筋表", sheet.GetRow(0).GetCell(0).StringCellValue);
            // Title in row 0, headers in row 2, and the second data row in row 4 with the spec in
            // column 2.
            Assert.Equal("编号", sheet.GetRow(2).GetCell(0).StringCellValue);
            Assert.Equal("C14", sheet.GetRow(4).GetCell(2).StringCellValue);
        }

        [Theory]
        [InlineData(3, 1)]
        [InlineData(60, 3)]
        public void Pdf_export_lays_rows_on_pages(int rows, int pages)
        {
            var g = Detail(Enumerable.Range(1, rows).Select(i => new[] { "zhouhao", "Z" + i, "guige", "C12", "bianhao", i % 2 == 0 ? Shape : "" }).ToArray());
            var pdf = new Export_PDF { t_setup = g.t_setup };
            // Private fields: dgv1 gets the grid and the two others the text a;b.
            foreach (var f in new[] { "dgv1", "xm_lc_gj", "bh_mgcs" })
                typeof(Export_PDF).GetField(f, Any).SetValue(pdf, f == "dgv1" ? (object)g : "a;b");
            var ms = new MemoryStream();
            // A4 page with 10, 10, 20 and 2 as margins.
            var doc = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4, 10, 10, 20, 2);
            iTextSharp.text.pdf.PdfWriter.GetInstance(doc, ms);
            doc.Open();
            Modal.Closing(() => pdf.Pdf_Table(doc, new ToolStripProgressBar { Maximum = rows }));
            doc.Close();
            // 3 rows fit on one page; 60 rows take three.
            Assert.Equal(pages, new iTextSharp.text.pdf.PdfReader(ms.ToArray()).NumberOfPages);
        }

        /// <summary>
        /// Draws pages on an 827 x 1169 bitmap (A4 at 100 dpi) until HasMorePages is false, at most
        /// 20, and returns their number.
        /// </summary>
        static int Pages(Action<PrintPageEventArgs> page)
        {
            using (var bmp = new System.Drawing.Bitmap(827, 1169))
            using (var gr = System.Drawing.Graphics.FromImage(bmp))
            {
                var r = new System.Drawing.Rectangle(0, 0, 827, 1169);
                int n = 0;
                PrintPageEventArgs e;
                // The cap of 20 ends a page routine that never reports its last page.
                do { e = new PrintPageEventArgs(gr, r, r, null); page(e); n++; } while (e.HasMorePages && n < 20);
                return n;
            }
        }

        /// <summary>
        /// The card barcode read back as Code 39 bars and spaces (0 narrow, 1 wide): start *, A, 1,
        /// stop *, a narrow space between characters.
        /// </summary>
        [Fact]
        public void DrawCode39_draws_narrow_and_wide_code39_elements()
        {
            using (var bmp = new System.Drawing.Bitmap(300, 60))
            using (var gr = System.Drawing.Graphics.FromImage(bmp))
            {
                gr.Clear(System.Drawing.Color.White);
                Detail().DrawCode39(gr, "A1", 10, 5);
                var runs = new List<int>();
                // Collects run lengths of black and white along row 15 from x 10, where drawing
                // begins.
                for (int x = 10, last = -1; x < 300; x++)
                {
                    // Dark pixels count as bar, light ones as space.
                    int black = bmp.GetPixel(x, 15).R < 128 ? 1 : 0;
                    if (black == last) runs[runs.Count - 1]++; else runs.Add(1);
                    last = black;
                }
                runs.RemoveAt(runs.Count - 1); // the white after the stop character
                // A run longer than the narrowest one counts as wide.
                Assert.Equal("010010100" + "0" + "100001001" + "0" + "100100001" + "0" + "010010100", string.Concat(runs.Select(w => w > runs.Min() ? "1" : "0")));
            }
        }

        /// <summary>
        /// A shape diagram (type 1) with the one-letter formula A, which the merge helpers replace
        /// to make shapes differ.
        /// </summary>
        const string Shape = "<Lis_diagram><type1>1</type1><formula>A</formula></Lis_diagram>";

        /// <summary>A drawn bar (type 0) whose bar lengths (ECD) go in place of ECDS.</summary>
        const string Bar = "<Lis_diagram><type1>0</type1><formula></formula><diaHeight>45</diaHeight><textHeight>20</textHeight><shuoming></shuoming><bianhao></bianhao>"
            + "<Lis_gj><EJD f=\"0\" x=\"120\" y=\"72\" a=\"0\" /><EJD f=\"0\" x=\"420\" y=\"72\" a=\"0\" />ECDS<IsDotted>false</IsDotted><IsThick>true</IsThick></Lis_gj></Lis_diagram>";

        /// <summary>
        /// The page routine of each print class drawn on a bitmap, as the preview would, after the
        /// header split and page count (no printer is installed, so the PrintDocument's own page
        /// settings cannot be read here). Tables and cards print the detail grid; cover and dgv their own grids.
        /// </summary>
        [Theory]
        [InlineData("table", 50, 2)]
        [InlineData("card1", 23, 3)]
        [InlineData("card2", 23, 3)]
        [InlineData("cover", 3, 1)]
        [InlineData("dgv", 80, 3)]
        [InlineData("index", 100, 2)]
        public void Print_preview_pages(string kind, int rows, int pages)
        {
            var ts = new TableSetup();
            if (kind == "index")
            {
                // The index printer's page geometry and lists are set straight into its private
                // fields.
                var pi = new Print_Index();
                foreach (var f in new[] { "PLeft=40", "PTop=80", "PWidth=827", "PHeigh=1169" })
                    typeof(Print_Index).GetField(f.Split('=')[0], Any).SetValue(pi, int.Parse(f.Split('=')[1]));
                typeof(Print_Index).GetField("PBottom", Any).SetValue(pi, 60f);
                typeof(Print_Index).GetField("xm_bw", Any).SetValue(pi, "索引");
                typeof(Print_Index).GetField("lis1", Any).SetValue(pi, Enumerable.Range(0, rows).Select(i => "L" + i).ToList());
                typeof(Print_Index).GetField("lis2", Any).SetValue(pi, Enumerable.Range(0, rows).ToList());
                var m = typeof(Print_Index).GetMethod("dgvPrinter_PrintPage", Any);
                // sender is null; only the page arguments are used.
                Assert.Equal(pages, Pages(e => m.Invoke(pi, new object[] { null, e })));
                return;
            }
            Print_Base p = kind == "table" ? new Print_Table() : kind == "card1" ? new Print_Card1() : kind == "card2" ? new Print_Card2()
                : kind == "cover" ? new Print_Cover { t_setup = ts } : (Print_Base)new Print_dgv();
            p.t_setup = ts;
            // Cover and dgv print the two-column Grid; the others print detail rows that each
            // carry a shape.
            DataGridView g = kind == "cover" || kind == "dgv" ? Grid(rows)
                : (DataGridView)Detail(Enumerable.Range(1, rows).Select(i => new[] { "xh", "" + i, "bianhao", Shape, "guige", "C12", "shuliang", "2", "biaoqian", "L" + i }).ToArray());
            // The cover also prints its own grid and six header texts.
            if (kind == "cover") { p.dgv3 = g; p.arrStr = new[] { "1", "2", "3", "备注", "", "日期" }; }
            // Header texts are semicolon-separated and split by HeadTextSplit before
            // ComputeTotalPage.
            p.dgvPrint = g; p.HeadText = "1;张三;28"; p.PWidth = 827; p.PHeigh = 1169;
            p.HeadTextSplit();
            p.ComputeTotalPage();
            Assert.Equal(pages, Pages(e => p.dgvPrinter_PrintPage(null, e)));
            // The counted pages must match the printer's own total, except for the cover, which is
            // not checked against it.
            if (kind != "cover") Assert.Equal(pages, p.totalPage);
        }
    }
}
