/*
 * Exercises the wall and tie-beam windows around one WallForm that the constructor shows. Settings
 * go to a temp folder, and saved files, the model space and the input queue are cleared before
 * each test. A pick is driven by queuing points, entity lists or texts on Apption.Input and then
 * calling the pick handler. Results are read back from grid cells, text boxes and
 * Document.ModelSpace, with private fields and handlers reached through F and Call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Publics;
using ToCAD;
using Wall;
using Xunit;

namespace Tests
{
    public class WallTests : IDisposable
    {
        readonly GlobalSetup g = new GlobalSetup();
        readonly WallForm wall;
        readonly DataGridView dgv;

        public WallTests()
        {
            // dqszPath is static, so every later test in the process reads and writes settings in
            // this folder too.
            EssInfo.dqszPath = Path.Combine(Path.GetTempPath(), "wall-tests") + "/";
            Directory.CreateDirectory(EssInfo.dqszPath);
            // File.Delete ignores a missing file but needs its folder, hence CreateDirectory
            // first. Removing the saved setup and 新建文件.wzg makes each test start from defaults.
            File.Delete(EssInfo.dqszPath + "Wz_Setup.byt");
            File.Delete(Application.StartupPath + "/新建文件.wzg");
            Document.ModelSpace.Clear();
            Apption.Input.Clear();
            wall = new WallForm { g_setup = g };
            wall.Show();
            dgv = (DataGridView)F(wall, "dgv");
            var w = (WallSetup)F(wall, "w_setup");
            // Set on the setup object the form holds, which Pick then hands to each pick window.
            w.zwz = w.ywz = "15D,15D";
        }

        public void Dispose() { wall.Dispose(); }

        static object F(object o, string name) => o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

        static object Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);

        WallPickData Pick(string cg)
        {
            // Shares the WallForm's grid and setup, so picked rows land in dgv and setup changes
            // are seen by both.
            var pick = new WallPickData(dgv) { w_setup = (WallSetup)F(wall, "w_setup"), g_setup = g };
            // Showing the pick window must raise no dialog.
            Assert.Empty(Modal.Closing(pick.Show));
            foreach (var t in new[] { ("cg", cg), ("qh", "200"), ("sj", "C10@200"), ("spj", "C12@200"), ("lckj", "600") }) ((TextBox)F(pick, "textBox_" + t.Item1)).Text = t.Item2;
            // Three check boxes are cleared, so the pick runs without them.
            foreach (string c in new[] { "sqqh", "sqpj", "hzjt" }) ((CheckBox)F(pick, "checkBox_" + c)).Checked = false;
            return pick;
        }

        [Fact]
        public void Picked_wall_bar_becomes_a_wall_row_and_a_label()
        {
            var pick = Pick("3000");
            // Points at x 0, 1500, 3000 and 4500 give three 1500 spans, expected as 1500+1500+1500
            // in column 1.
            foreach (int x in new[] { 0, 1500, 3000, 4500 }) Apption.Input.Enqueue(new double[] { x, 0, 0 });
            Call(pick, "拾取数据_Click", null, null);
            // Columns are read by index, the last one holding √.
            Assert.Equal(new object[] { "1J32", "1500+1500+1500", 1, "200", "3000", "C10@200", "C12@200", "√" },
                new[] { 0, 1, 6, 7, 8, 14, 10, dgv.ColumnCount - 1 }.Select(c => dgv[c, 0].Value));
            Assert.Contains(Document.ModelSpace, e => e.TextString == "1J32");
            pick.Dispose();
        }

        [Fact]
        public void Same_wall_bar_picked_again_adds_to_its_row_quantity()
        {
            ((WallSetup)F(wall, "w_setup")).hbspjsj = true;
            var pick = Pick("3000");
            for (int n = 0; n < 2; n++)
            {
                foreach (int x in new[] { 0, 1500, 3000, 4500 }) Apption.Input.Enqueue(new double[] { x, 0, 0 });
                Call(pick, "拾取数据_Click", null, null);
            }
            Assert.Equal(1, dgv.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
            Assert.Equal(2, dgv[16, 0].Value);
            pick.Dispose();
        }

        [Fact]
        public void Empty_floor_height_is_refused()
        {
            var pick = Pick("");
            // An empty cg must raise a message containing 层高数据不能为空 and add no row.
            var said = Modal.Closing(() => Call(pick, "拾取数据_Click", null, null));
            Assert.Contains(said, s => s.Contains("层高数据不能为空"));
            Assert.Equal(0, dgv.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
            pick.Dispose();
        }

        [Fact]
        public void Picked_tie_beam_becomes_a_tie_beam_row()
        {
            var tie = new TieBeamForm { g_setup = g };
            tie.Show();
            var tdgv = (DataGridView)F(tie, "dgv");
            var pick = new TieBeamPickData(tdgv) { tb_setup = (TieBeamSetup)F(tie, "tb_setup"), g_setup = g };
            pick.Show();
            // The pick reads the five-text list first and then four points. For example, 0, 300,
            // 2100 and 2400 give the spans 300*1800*300, and LL1(2) gives 编号 LL1 and 序次 2.
            Apption.Input.Enqueue(new[] { "LL1(2)", "200×500", "C8@100(2)", "2C20;2C22", "N4C12" }
                .Select(s => Document.AddText(s, new double[] { 0, 0, 0 }, 300)).ToList());
            foreach (var p in new[] { new double[] { 0, 0, 0 }, new double[] { 300, 0, 0 }, new double[] { 2100, 0, 0 }, new double[] { 2400, 0, 0 } }) Apption.Input.Enqueue(p);
            Call(pick, "拾取数据_Click", null, null);
            Call(pick, "加入连梁表_Click", null, null);
            Assert.Equal(new object[] { "LL1", 2, "300*1800*300", "200*500", "C8@100N2", "2C20", "2C22", "4C12", "是" },
                new[] { "编号", "序次", "连长", "箍距", "箍径", "面筋", "底筋", "侧筋", "是否计算" }.Select(c => tdgv[c, 0].Value));
            pick.Dispose();
            tie.Dispose();
        }

        [Fact]
        public void Tie_beam_table_opened_outside_the_program_folder_saves_back_to_it()
        {
            File.Delete(EssInfo.dqszPath + "pd24.bin");
            var tie = new TieBeamForm { g_setup = g };
            tie.Show();
            var tdgv = (DataTables.TongYongBiao)F(tie, "dgv");
            // A table is written outside the program folder and opened from there. Saving after
            // adding LL1 must write back to that same file.
            string file = EssInfo.dqszPath + "\\别处.bwj";
            tdgv.BinarySerialize(file, tdgv.DataGridViewToDataTable(tdgv));
            Call(tie, "OpenFile", file);
            tdgv.Rows.Add(); tdgv["编号", 0].Value = "LL1";
            Call(tie, "tButton_save_Click", null, null);
            Assert.Equal("LL1", ((System.Data.DataTable)tdgv.BinaryDeserialize(file)).Rows[0]["编号"]);
            tie.Dispose();
        }

        [Fact]
        public void Tie_beam_schedule_row_gives_the_stirrup_side_bar_and_tie()
        {
            var pick = new TieBeamPickData(new DataGridView()) { tb_setup = new TieBeamSetup(), g_setup = g };
            pick.Show();
            ((TextBox)F(pick, "textBox1")).Text = "LL1\t2C10@100(2)\t2C12@200(2)\t2A6@400(2)";
            Call(pick, "lianliangbiaoshuju");
            Apption.Input.Enqueue(new[] { Document.AddText("LL1(2)", new double[] { 0, 0, 0 }, 300) }.ToList());
            foreach (int x in new[] { 0, 300, 2100, 2400 }) Apption.Input.Enqueue(new double[] { x, 0, 0 });
            Call(pick, "拾取数据_Click", null, null);
            Assert.Equal(new[] { "2C10@100N2", "2C12@200N2", "2A6@400N2" }, new[] { "t_guj", "t_spj", "t_lg" }.Select(t => ((TextBox)F(pick, t)).Text));
            pick.Dispose();
        }

        [Fact]
        public void Settings_dialogs_save_and_the_next_pick_uses_them()
        {
            var ws = new WallSetupForm(dgv) { w_setup = (WallSetup)F(wall, "w_setup"), g_setup = g };
            ws.Show();
            var grid = (DataGridView)F(ws, "grid");
            // Edits the value cell of the row keyed cg. Closing must save Wz_Setup.byt, and a new
            // pick window given ws.w_setup must show 2900.
            grid[1, grid.Rows.Cast<DataGridViewRow>().First(r => "" + r.Cells[0].Value == "cg").Index].Value = "2900";
            ws.Close();
            Assert.Equal("2900", ((WallSetup)new Methods().BinaryDeserialize(EssInfo.dqszPath + "Wz_Setup.byt")).cg);
            var pick = new WallPickData(dgv) { w_setup = ws.w_setup, g_setup = g };
            pick.Show();
            Assert.Equal("2900", ((TextBox)F(pick, "textBox_cg")).Text);
            pick.Dispose();

            var tb = new TieBeamSetup();
            var ts = new TieBeamSetupForm { tb_setup = tb, g_setup = g };
            ts.Show();
            grid = (DataGridView)F(ts, "grid");
            // The tie-beam half checks through the shared TieBeamSetup object. The pick window is
            // given the same tb, so it must show A8@400.
            grid[1, grid.Rows.Cast<DataGridViewRow>().First(r => "" + r.Cells[0].Value == "lg").Index].Value = "A8@400";
            ts.Close();
            var tpick = new TieBeamPickData(new DataGridView()) { tb_setup = tb, g_setup = g };
            tpick.Show();
            Assert.Equal("A8@400", ((TextBox)F(tpick, "t_lg")).Text);
            tpick.Dispose();
        }

        [Fact]
        public void Malformed_marked_line_horizontal_bar_text_is_reported()
        {
            var q = new Qiang();
            var dt = new System.Data.DataTable();
            for (int c = 0; c < 8; c++) dt.Columns.Add();
            // run sets Qiang's private dt, nspj, xs15 and row, then calls
            // shuipingjinshuju_huaxian. At row 0, 150/2700/150 is written as 150+2700+150. At row
            // index 2, 150/2700 must report 第3行出错, one more than the index, and add no row.
            Func<string, object, List<string>> run = (text, row) =>
            {
                foreach (var v in new[] { ("dt", (object)dt), ("nspj", "C10@200"), ("xs15", text), ("row", row) })
                    q.GetType().GetField(v.Item1, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(q, v.Item2);
                return Modal.Closing(() => Call(q, "shuipingjinshuju_huaxian", "直条"));
            };
            Assert.Empty(run("150/2700/150", 0));
            Assert.Equal("150+2700+150", dt.Rows[0][1]);
            Assert.Contains(run("150/2700", 2), s => s.Contains("第3行出错"));
            Assert.Equal(1, dt.Rows.Count);
        }

        [Fact]
        public void Wall_table_saves_and_opens()
        {
            dgv.Rows.Add();
            dgv["墙体编号", 0].Value = "JLQ2"; dgv["分段长度", 0].Value = "200+1500+200";
            // Saving writes 新建文件.wzg, which the constructor deleted, and OpenFile must read the
            // same two cells back.
            Call(wall, "tButton_save_Click", null, null);
            dgv.Rows.Clear();
            Call(wall, "OpenFile", Application.StartupPath + "/新建文件.wzg");
            Assert.Equal(new object[] { "JLQ2", "200+1500+200" }, new[] { dgv["墙体编号", 0].Value, dgv["分段长度", 0].Value });
            string other = Application.StartupPath + "/别处.wzg";                 // a file holding another type is not read
            new Methods().BinarySerialize(other, new System.Text.StringBuilder("JLQ3"));
            Call(wall, "OpenFile", other);
            File.Delete(other);
            Assert.Equal(1, dgv.RowCount);
        }
    }
}
