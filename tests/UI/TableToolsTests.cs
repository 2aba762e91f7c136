using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataTables;
using Ediagram;
using Publics;
using UI;
using Xunit;
using static Tests.UITests;

namespace Tests
{
    /// <summary>
    /// The main window's sketch lengths, sketch library and table tools on rows typed into the
    /// detail table. MainForm is built without its Load (the licence path stays in
    /// force) and a table 栋1\1层\表1 is made through the project tree first. Length_WeightCompute
    /// addresses its columns by hidden ids (et[n]), so the tools that call it stop there with an
    /// ArgumentException: these tests read what each tool wrote before it.
    /// </summary>
    [Collection("CAD")]
    public class TableToolsTests : IDisposable
    {
        readonly StartFiles start = new StartFiles("单筋.set");

        public void Dispose()
        {
            start.Dispose();
            DropTables();
            List_diagram.SetDanwei(1, 1);
        }

        static string[] Lengths(object sketch) { return List_diagram.GetAllCdu(sketch + ""); }

        /// <summary>A library sketch (一键TCZ.txt) with its lengths.</summary>
        static string Sketch(string code, string lengths)
        {
            return List_diagram.ImportData(GlobalSetup.jiantu0.Select("类型码 = '" + code + "'")[0]["简图"] + "", lengths);
        }

        /// <summary>Types a row into the detail table, cell by cell ("column=value").</summary>
        static void Row(MingXiBiao g, params string[] cells)
        {
            int i = g.Rows.Add();
            foreach (string c in cells) g[c.Substring(0, c.IndexOf('=')), i].Value = c.Substring(c.IndexOf('=') + 1);
        }

        /// <summary>Runs a menu or button handler; the exception it ends with, if any.</summary>
        static Exception Run(object form, string handler, DialogResult answer = DialogResult.OK)
        {
            try { Modal.Closing(() => Call(form, handler, null, EventArgs.Empty), answer); return null; }
            catch (TargetInvocationException e) { return e.InnerException; }
        }

        /// <summary>The stop in Length_WeightCompute, at its first hidden column id (et[8456]).</summary>
        static void StoppedAtHiddenColumn(Exception e)
        {
            Assert.IsAssignableFrom<ArgumentException>(e);
            Assert.Contains("Length_WeightCompute", e.StackTrace);
        }

        [Fact]
        public void A_library_sketch_edited_in_its_window_keeps_the_lengths_typed()
        {
            using (var f = Open())
            {
                var lib = (DataGridView)Get(f, "SketchGrid");
                ((ComboBox)Get(f, "comboBox_jtfl")).Text = "常规筋图";
                ((ComboBox)Get(f, "comboBox_jtqx")).Text = "窗口编辑";
                lib.CurrentCell = lib[1, 1];                                   // 20200: a leg and a run
                Set(f, "curRow", 1);
                Call(f, "dgv5_CellDoubleClick", lib, new DataGridViewCellEventArgs(1, 1));
                var fd = (FormDiagram)Get(f, "formDiagram");
                var d = (List_diagram)Get(fd, "diagram");
                var tb = (TextBox)Get(fd, "textBox1");
                using (var bmp = new Bitmap(600, 300))
                using (var g = Graphics.FromImage(bmp))
                    Call(fd, "panel1_Paint", null, new PaintEventArgs(g, new Rectangle(0, 0, 600, 300)));
                Assert.Equal(0, d.GoToText(tb, 0, 0, true));
                foreach (string v in new[] { "250", "3600" })
                {
                    tb.Text = v;
                    Call(fd, "textBox1_KeyDown", null, new KeyEventArgs(Keys.Enter));
                }
                fd.Close();
                Assert.Equal(new[] { "250", "3600" }, Lengths(lib["jieduan", 1].Value));
            }
        }

        [Fact]
        public void Adding_a_library_shape_to_a_row_carries_the_rows_lengths_into_it()
        {
            using (var f = Open())
            {
                var g = Detail(f);
                Row(g, "tu_hao=20200", "bianhao=" + Sketch("20200", "200|||3000"), "guige=C12", "shuliang=4");
                var lib = (DataGridView)Get(f, "SketchGrid");
                ((ComboBox)Get(f, "comboBox_jtfl")).Text = "常规筋图";
                ((ComboBox)Get(f, "comboBox_jtqx")).Text = "添加形状";
                g.CurrentCell = g["guige", 0];
                Set(f, "curRow", 3);                                           // 30202: both legs
                Modal.Closing(() => Call(f, "dgv5_CellDoubleClick", lib, new DataGridViewCellEventArgs(1, 3)));
                Assert.Equal("30202", g["tu_hao", 0].Value);
                Assert.Equal(new[] { "200", "3000", "" }, Lengths(g["bianhao", 0].Value));
            }
        }

        [Fact]
        public void Copying_library_rows_from_the_row_menu_keeps_them_in_the_library()
        {
            using (var f = Open())
            {
                var lib = (DataGridView)Get(f, "SketchGrid");
                ((ComboBox)Get(f, "comboBox_jtfl")).Text = "常规筋图";
                int n = lib.RowCount;
                lib.ClearSelection();
                lib.Rows[1].Selected = true;
                Set(f, "curCol", -1);                                          // the row header
                Call(f, "contextMenuStrip5_ItemClicked", null, new ToolStripItemClickedEventArgs(new ToolStripMenuItem("复制")));
                Assert.Equal(n, lib.RowCount);
                Assert.Single((ArrayList)Get(f, "copyDgvData"));
            }
        }

        [Fact]
        public void A_custom_sketch_code_is_looked_up_in_the_shipped_custom_library()
        {
            using (var f = Open())
            {
                Assert.Equal(0, GlobalSetup.jiantu1.Rows.Count);               // the library ships empty
                var g = Detail(f);
                Row(g, "tu_hao=7");
                Row(g, "tu_hao=");
                g.CurrentCell = g["tu_hao", 0];
                Assert.Single(Modal.Closing(g.Keys_Enter));                   // "no such sketch"
                Assert.Equal("tu_hao", g.CurrentCell.OwningColumn.Name);
                Assert.Equal("", g["bianhao", 0].Value + "");
            }
        }

        /// <summary>
        /// A five-digit code is looked up as it is (类型码), a four-digit one by 轴类型; both then reach
        /// the detail table's hidden column ids (ArgumentOutOfRangeException), where the import stops.
        /// </summary>
        [Theory]
        [InlineData("10000")]
        [InlineData("0000")]
        public void Rows_from_the_pipe_find_their_code_in_the_sketch_library(string code)
        {
            using (var f = Open())
            {
                var row = new[] { "L1", code, "3000", "C12", "2", "" };
                Exception e = null;
                try { Modal.Closing(() => Call(f, "DataTableToDetailTable2", new ArrayList { row })); }
                catch (TargetInvocationException x) { e = x.InnerException; }
                Assert.IsType<ArgumentOutOfRangeException>(e);
                Assert.Equal(code, row[1]);
            }
        }

        [Fact]
        public void Joint_split_cuts_a_marked_bar_at_its_joint()
        {
            using (var f = Open())
            {
                var g = Detail(f);
                // A straight bar of 6000 + 3000 with a ↓ joint between the two runs.
                string bar = Sketch("10000", "").Replace("<EJD f=\"0\" x=\"420\"", "<EJD f=\"-2\" x=\"270\" y=\"72\" l=\"0\" zj=\"0\" j=\"↓\" a=\"0\" b=\"true\" /><EJD f=\"0\" x=\"420\"")
                    .Replace("<ECD x=\"270\"", "<ECD x=\"195\" y=\"72\" r=\"true\" b=\"true\" p1=\"0\" p2=\"0\" z=\"2\" a=\"0\" x1=\"10\" l=\"6000\" /><ECD x=\"345\"").Replace("l=\"\"", "l=\"3000\"");
                Row(g, "zhouhao=KL1分节", "tu_hao=10000", "bianhao=" + bar, "guige=C25", "shuliang=2");
                g.CurrentCell = g["guige", 0];
                StoppedAtHiddenColumn(Run(f, "通长筋接头分解ToolStripMenuItem_Click", DialogResult.Yes));
                Assert.Equal(3, Rows(g));                                      // the bar and its two pieces
                Assert.Equal("KL1分节", g["zhouhao", 1].Value);
                Assert.Equal(new[] { "6000" }, Lengths(g["bianhao", 1].Value));
                Assert.Equal("2", g["shuliang", 1].Value);
            }
        }

        [Fact]
        public void Taper_split_gives_each_bar_of_a_tapered_row_its_own_row()
        {
            using (var f = Open())
            {
                var g = Detail(f);
                // 5 bars from 1000 to 2000, twice over, marked "缩250(" as the table's own taper rule
                // (suochidizengliang) marks it: 1000 over 4 gaps.
                Row(g, "zhouhao=KL1", "tu_hao=10000", "bianhao=" + Sketch("10000", "").Replace("l=\"\"", "l=\"1000~2000\""), "guige=C12",
                    "shuliang=5*2", "changdu_biao=1000~2000#", "memo=缩250(");
                Call(f, "dataGridView_CellMouseDown", g, new DataGridViewCellMouseEventArgs(3, 0, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                StoppedAtHiddenColumn(Run(f, "缩尺分解ToolStripMenuItem_Click"));
                Assert.Equal(6, Rows(g));                                      // the row and its 5 bars
                Assert.Equal("1/KL1 C12 10000 1*2", string.Join(" ", new[] { "zhouhao", "guige", "tu_hao", "shuliang" }.Select(c => g[c, 1].Value)));
                Assert.Equal(new[] { "1000" }, Lengths(g["bianhao", 1].Value));
            }
        }

        [Fact]
        public void Bar_split_by_stock_length_rewrites_the_rows_sketch_and_length()
        {
            using (var f = Open())
            {
                var g = Detail(f);
                Row(g, "zhouhao=KL1", "tu_hao=10000", "bianhao=" + Sketch("10000", "15000"), "guige=C20", "shuliang=2", "changdu_biao=15000");
                g.CurrentCell = g["guige", 0];
                Run(f, "简单计算_Click");
                var sc = Application.OpenForms.OfType<SimpleCompute>().Single();
                Assert.Equal("12000", ((ComboBox)Get(sc, "ComboBox9")).Text);   // 单筋.set: stock 9000 then 12000
                StoppedAtHiddenColumn(Run(sc, "查看配筋_Click"));
                Assert.Equal("单个尺寸不超过15000√:::15000", g["changdu_biao", 0].Value); // the old length kept after ":::" (CheckBox3)
                Assert.Equal(new[] { "9000", "6000" }, Lengths(g["bianhao", 0].Value));
            }
        }

        [Fact]
        public void Column_schedule_group_goes_to_CAD_from_the_detail_table()
        {
            using (var f = Open())
            {
                ToCAD.Document.Commands.Clear(); ToCAD.Apption.Input.Clear();
                var g = Detail(f);
                Row(g, "zhouhao=KZ1", "tu_hao=10000", "bianhao=" + Sketch("10000", "3000"), "guige=C25", "shuliang=4*2");
                Row(g, "zhouhao=", "tu_hao=10000", "bianhao=" + Sketch("10000", "2800"), "guige=C20", "shuliang=8");
                Row(g, "zhouhao=KZ2", "tu_hao=10000", "bianhao=" + Sketch("10000", "3000"), "guige=C25", "shuliang=2");
                g.CurrentCell = g["guige", 0];
                Run(f, "其他工具ToolStripMenuItem_Click");
                var t = Application.OpenForms.OfType<Tool.CadToolForm>().Single();
                ToCAD.Apption.Input.Enqueue(new double[] { 100, 200, 0 });
                Assert.Null(Run(t, "柱料表ToCAD_Click"));
                Assert.Equal("(command \"-insert\" \"钢筋明细表\" \"100,200\" 1 1 0 \"KZ1(4C25,3000(8C20,2800\" \"\" \"\" \"\")", ToCAD.Document.Commands.Single());
            }
        }

        /// <summary>
        /// "100~200" is the form's own default: 7 + 7 + round(4500 / 200 = 22.5 → 22) + 1 = 37 over
        /// zones of 750. One spacing of 200: round(5900 / 200 + 1 + 0.35) = round(30.85) = 31.
        /// </summary>
        [Theory]
        [InlineData(null, "37")]
        [InlineData("200", "31")]
        public void Stirrups_are_counted_over_the_length(string spacing, string count)
        {
            using (var f = Open())
            {
                ((GlobalSetup)Get(f, "g_setup")).gssrsz = 0.35f;               // the setting's default
                Row(Detail(f), "guige=C10");
                Run(f, "简单计算_Click");
                var sc = Application.OpenForms.OfType<SimpleCompute>().Single();
                if (spacing != null) ((TextBox)Get(sc, "TextBox5")).Text = spacing;
                foreach (var v in new[] { "TextBox7=750", "TextBox8=750", "TextBox9=6000", "TextBox10=" })
                    ((TextBox)Get(sc, v.Split('=')[0])).Text = v.Split('=')[1];
                Assert.Null(Run(sc, "计算箍筋_Click"));
                Assert.Equal(count, ((TextBox)Get(sc, "TextBox11")).Text);
            }
        }
    }
}
