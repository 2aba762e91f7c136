/*
 * Exercises the column window and the dialogs it opens against a grid laid out by the pillar.dtw
 * definition, with each test on a fresh instance. The constructor swaps the global setup, points
 * the settings path at a temp folder, removes the saved column table and clears the ToCAD model
 * space and input queue before showing the form. Dispose closes the form and restores the global
 * setup. Rows are filled by column name, dialogs are driven through private handlers found by
 * reflection, and schedules are captured from onSetDataTable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Pillar;
using Publics;
using ToCAD;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The column window and the dialogs its buttons open, on rows laid out as the column grid
    /// defines them (ColumnJobTests.cs holds the section-change and splice jobs).
    /// </summary>
    public partial class PillarTests : IDisposable
    {
        /// <summary>
        /// Acad.g_setup is static; the value seen at construction is kept so Dispose can put it
        /// back.
        /// </summary>
        readonly GlobalSetup had = Acad.g_setup;
        readonly PillarForm form;
        readonly DataGridView dgv;

        public PillarTests()
        {
            Acad.g_setup = new GlobalSetup(); // C is a second-grade bar: anchorage 28d
            EssInfo.dqszPath = Path.Combine(Path.GetTempPath(), "pillar-tests");
            // Creates the temp settings folder and its Info subfolder; CreateDirectory also makes
            // missing parents and does nothing if they exist.
            Directory.CreateDirectory(Path.Combine(EssInfo.dqszPath, "Info"));
            // Removes the saved column table so the save and pick tests start without one;
            // File.Delete does nothing when the file is absent.
            File.Delete(Application.StartupPath + "/框柱插件_框柱明细.ysl");
            // Copies the grid definition next to the program, overwriting any copy already there.
            File.Copy("pillar.dtw", Application.StartupPath + "/pillar.dtw", true);
            Document.ModelSpace.Clear();
            Apption.Input.Clear();
            form = new PillarForm { g_setup = new GlobalSetup() };
            form.Show();
            // The grid is a private field of the form and is read by reflection.
            dgv = (DataGridView)F(form, "dgv");
        }

        /// <summary>
        /// xUnit calls this after each test.
        /// </summary>
        public void Dispose() { form.Dispose(); Acad.g_setup = had; }

        /// <summary>
        /// Looks up public or private instance fields; an unknown name makes GetField return null,
        /// and this line then throws.
        /// </summary>
        static object F(object o, string name) => o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

        static object Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);

        /// <summary>
        /// Adds one row, sets the named cells and returns the new row's index.
        /// </summary>
        int Row(params (string col, object v)[] cells)
        {
            int r = dgv.Rows.Add();
            foreach (var c in cells) dgv[c.col, r].Value = c.v;
            return r;
        }

        [Fact]
        public void Pick_dialog_fills_a_column_row_from_the_drawing()
        {
            var pick = new PillarPickData(dgv) { p_setup = form.p_setup, g_setup = form.g_setup };
            pick.Show();
            // A single pick returns all seven texts as one list.
            Apption.Input.Enqueue(new[] { "KZ1", "600×600", "4C25", "2C22", "2C20", "C10@100/200", "(2)" }
                .Select(s => Document.AddText(s, new double[] { 0, 0, 0 }, 300)).ToList());
            Call(pick, "拾取数据_Click", null, null);
            Call(pick, "加入柱表_Click", null, null);
            // The "(2)" text becomes the int count 2, and XS is set to 显示 although no pick carried
            // it.
            Assert.Equal(new object[] { "KZ1", 2, "600×600", "4C25", "2C22", "2C20", "C10@100/200", "显示" },
                new[] { "柱编号", "数量", "截面", "上接配筋", "长度配筋", "宽度配筋", "普通箍筋", "XS" }.Select(c => dgv[c, 0].Value));
            // Adding the row also saves the table to the file the constructor deleted.
            Assert.True(File.Exists(Application.StartupPath + "/框柱插件_框柱明细.ysl"));
            pick.Dispose();
        }

        [Fact]
        public void Graphic_pick_writes_frame_and_embedded_columns_to_the_grid_columns()
        {
            Call(form, "拾取数据_图形法_Click", null, null);
            var zf = Application.OpenForms.OfType<Zujspain.ZhuForm>().Single();
            // Four points of a 540 square, each flagged on both axes, written as XML elements.
            string ps = string.Concat(new[] { "0 0", "540 0", "540 540", "0 540" }.Select(p => $"<P X=\"{p.Split(' ')[0]}\" Y=\"{p.Split(' ')[1]}\" isX=\"true\" isY=\"true\"/>"));
            foreach (string name in new[] { "KZ1", "YBZ1" })
            {
                var doc = new System.Xml.XmlDocument();
                // Each section has C20 bars at the four points and a C10@100 hoop through them;
                // the click relies on the button being Controls[2].
                doc.LoadXml($"<柱大样 Name=\"{name}\" GuLab=\"C10@100/200\">{ps.Replace("<P ", "<GPoint Typ=\"C20\" ")}<GGujin GuLab=\"C10@100\">{ps}</GGujin></柱大样>");
                zf.柱大样 = new Zujspain.柱大样(doc.DocumentElement);
                ((Button)zf.Controls[2]).PerformClick();
            }
            var s = form.p_setup;
            string[] cols = { "柱编号", "数量", "普通箍筋", "梁柱箍筋", "节点内插入深度", "低码墙", "箍筋端距1", "箍筋端距2", "柱部位", "逐根钢筋上桩长", "逐根钢筋操作" };
            // Both rows get count 1, the section's hoop label and the p_setup defaults, while 柱部位
            // and the per-bar cells stay empty.
            Assert.Equal(new object[] { "KZ1", 1, "C10@100/200", s.gdg, s.jcncd, s.dmw, s.jd1, s.jd2, null, null, null }, cols.Select(c => dgv[c, 0].Value));
            Assert.Equal(new object[] { "YBZ1", 1, "C10@100/200", s.gdg, s.jcncd, s.dmw, s.jd1, s.jd2, null, null, null }, cols.Select(c => dgv[c, 1].Value));
            // The frame column gets a 600*600 section from the 540 point square. The embedded
            // column's four C20 points land in 矮柱筋, and it gets no axis width.
            Assert.Equal(new object[] { "600*600", "4C20", null }, new[] { dgv["截面", 0].Value, dgv["矮柱筋", 1].Value, dgv["轴线宽", 1].Value });
            zf.Dispose();
        }

        [Fact]
        public void Splice_editor_moves_a_joint_and_writes_back()
        {
            foreach (string n in new[] { "1", "2" })
                Row(("柱编号", "KZ1"), ("位置", n + "层"), ("柱高", "3000"), ("箍筋端距1", "500"), ("箍筋端距2", "1000"), ("上接配筋", "4C25"));
            dgv.CurrentCell = dgv[0, 0];
            var zja = new Form_zja(dgv) { p_setup = form.p_setup };
            // Showing the editor must produce no message.
            Assert.Empty(Modal.Closing(zja.Show));
            var bars = (List<Gangjin>)F(zja, "list_gangjin");
            Assert.Equal(2, bars.Count);
            // The first bar's second joint is selected and nudged by 10, so its label reads 510
            // from the 500 end distance.
            bars[0].list_jietou[1].isSelected = true;
            zja.hasSel = true;
            zja.Jietou_weitiao(10);
            Assert.Equal("510", bars[0].list_biaozhu[0].str);
            Call(zja, "tsButton_confirm_Click", null, null);
            // Confirm writes 510 into column 3, row 1, of the editor's own table.
            Assert.Equal(510, ((DataGridView)F(zja, "dataGridView1"))[3, 1].Value);
            Call(zja, "写入单柱_Click", null, null);
            // Writing back changes only 箍筋端距1 of the second grid row; both distances come back as
            // ints.
            Assert.Equal(new object[] { 510, 1000, "4C25" }, new[] { dgv["箍筋端距1", 1].Value, dgv["箍筋端距2", 1].Value, dgv["上接配筋", 1].Value });
            zja.Dispose();
        }

        [Fact]
        public void Section_change_analysis_of_two_storeys()
        {
            Row(("序号", "1"), ("柱部位", "柱"), ("柱编号", "KZ1"), ("位置", "1层"), ("柱高", "3000"), ("留根", "500"), ("截面", "800_800+(400_400)"),
                ("上接配筋", "4C25"), ("长度配筋", "2C25"), ("宽度配筋", "2C25"), ("箍筋端距1", "500"), ("箍筋端距2", "1000"), ("锚弯", "12d"), ("轴线长", "A_1000"));
            Row(("序号", "2"), ("柱部位", "柱"), ("柱编号", "KZ1"), ("位置", "2层"), ("柱高", "3000"), ("留根", "500"), ("截面", "600_600+(300_300)"),
                ("上接配筋", "4C25"), ("长度配筋", "2C25"), ("宽度配筋", "2C25"), ("箍筋端距1", "500"), ("箍筋端距2", "1000"), ("锚弯", "12d"), ("轴线长", "A_1000"));
            var bh = new Form_bhsjcl(dgv) { p_setup = form.p_setup, g_setup = form.g_setup };
            // The dialog is shown and analysed inside Modal.Closing, which must capture nothing.
            Assert.Empty(Modal.Closing(() => { bh.Show(); Call(bh, "自动分析数据_Click", null, null); }));
            // Only prefixes of row 0 are checked: C25 bars, 连接 at the lower end, 1M300 anchors
            // (12d × 25 = 300) and 断.
            Assert.StartsWith("C25,C25,C25,C25", "" + dgv["逐根钢筋规格", 0].Value);
            Assert.StartsWith("连接,连接", "" + dgv["逐根钢筋下桩长", 0].Value);
            Assert.StartsWith("1M300,2M300,", "" + dgv["逐根钢筋", 0].Value);
            Assert.StartsWith("断,断", "" + dgv["逐根钢筋操作", 0].Value);
            // 插筋根数 was never set on these rows, so the analysis filled it.
            Assert.Equal("29,28,34,41", dgv["插筋根数", 0].Value);
            bh.Dispose();
        }

        [Theory]
        [InlineData(10, true)]
        [InlineData(11, false)]
        public void Schedule_is_raised_unless_the_registration_check_refuses(int rows, bool raised)
        {
            // These rows carry only a column number.
            for (int i = 0; i < rows; i++) Row(("柱编号", "KZ" + i));
            DataTable got = null;
            form.onSetDataTable += d => got = d;
            var said = Modal.Closing(() => Call(form, "tBoxButton_生成料表_Click", null, null));
            // At 10 rows the table is raised and no refusal message appears; at 11 the message
            // appears and no table is raised.
            Assert.Equal(raised, got != null);
            Assert.Equal(raised, !said.Any(s => s.Contains("功能过于强大")));
            // In both cases the first cell of row 0 is set to 错误.
            Assert.Equal("错误", dgv[0, 0].Value);
        }

        [Fact]
        public void Row_with_a_wrong_corner_bar_count_is_reported()
        {
            Row(("柱部位", "插"), ("柱编号", "KZ1"), ("数量", "1"), ("截面", "600*600"), ("上接配筋", "2C25"), ("XS", "显示"));
            // A handler is attached so the event has a subscriber; only the message about the 2C25
            // corner group matters here.
            form.onSetDataTable += d => { };
            var said = Modal.Closing(() => Call(form, "tBoxButton_生成料表_Click", null, null));
            Assert.Contains(said, s => s.Contains("该组角筋没有选择"));
        }

        [Fact]
        public void Column_table_saves_and_opens()
        {
            Row(("柱编号", "KZ7"), ("截面", "500×500"), ("XS", "显示"));
            // Saving writes the file the constructor deleted, and clearing the grid makes the
            // values below come only from that file.
            form.tButton_save_Click(null, null);
            dgv.Rows.Clear();
            // OpenFile is private and takes the file path.
            Call(form, "OpenFile", Application.StartupPath + "/框柱插件_框柱明细.ysl");
            Assert.Equal(new object[] { "KZ7", "500×500", "显示" }, new[] { "柱编号", "截面", "XS" }.Select(c => dgv[c, 0].Value));
        }

        /// <summary>
        /// A minimal descriptor context: only PropertyDescriptor carries data, and GetService
        /// returns null for every service.
        /// </summary>
        class Context : ITypeDescriptorContext
        {
            public PropertyDescriptor PropertyDescriptor { get; set; }
            public IContainer Container => null;
            public object Instance => null;
            public void OnComponentChanged() { }
            public bool OnComponentChanging() => true;
            public object GetService(Type t) => null;
        }

        [Fact]
        public void Setup_editor_gives_an_int_setting_back_so_the_grid_can_set_it()
        {
            var pd = TypeDescriptor.GetProperties(form.p_setup)["ngkdtz"];
            // No service provider is passed; the editor reads the property through the context and
            // returns a value based on the current one.
            object v = ((UITypeEditor)pd.GetEditor(typeof(UITypeEditor))).EditValue(new Context { PropertyDescriptor = pd }, null, pd.GetValue(form.p_setup));
            pd.SetValue(form.p_setup, v); // the .NET property grid sets what the editor returns as it is
            // PropertyDescriptor.SetValue goes through reflection, which rejects a boxed value of
            // another type, so the editor has to return an int.
            Assert.Equal(10, form.p_setup.ngkdtz);
        }

        [Theory]
        [InlineData("插", "C25 2,C25 2,C22 2,C22 2,C20 2,C20 2")]
        [InlineData("连", "C25 4,C22 4,C20 4")]
        public void Column_row_computes_main_bars_per_spec(string part, string bars)
        {
            // The single row has 4C25 corner bars, 2C22 on each length face and 2C20 on each width
            // face, as part 插 or 连.
            Row(("柱部位", part), ("柱编号", "KZ1"), ("数量", "1"), ("柱高", "3000"), ("截面", "600*600"), ("上接配筋", "4C25"), ("长度配筋", "2C22"),
                ("宽度配筋", "2C20"), ("插筋弯折", "12"), ("节点内插入深度", "0.6"), ("箍筋端距1", "500"), ("箍筋端距2", "1000"), ("XS", "显示"));
            DataTable got = null;
            form.onSetDataTable += d => got = d;
            Assert.Empty(Modal.Closing(() => Call(form, "tBoxButton_生成料表_Click", null, null)));
            // For 插 each spec comes out as two entries of 2 bars; for 连 it comes out as one entry
            // of 4.
            Assert.Equal(bars, string.Join(",", got.Rows.Cast<DataRow>().Select(r => r[2] + " " + r[4])));
            // Column 1 starts with a length, a comma and a second number of at least two digits
            // with no leading zero.
            Assert.All(got.Rows.Cast<DataRow>(), r => Assert.Matches(@"^\d+,[1-9]\d+", "" + r[1]));
        }

        [Fact]
        public void Top_storey_split_lengths_take_storey_heights_in_mm()
        {
            // azzj names four C25 corner bars, and both "#" fields list two storey heights.
            var zj = new ZhuJin { zhu = new Zhu { azzj = "4C25", dcfdj = "3000#3500", dcdj = "3000#3500" }, p_setup = form.p_setup };
            zj.az_huoquzhujinshuju();
            zj.dingchizhujinchangdu();
            // The heights come back as given, 3000 then 3500, once for each field, with no scaling
            // applied.
            Assert.Equal(new[] { 3000, 3500, 3000, 3500 }, (List<int>)F(zj, "zhjcd"));
        }
    }
}
