using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Pillar;
using Publics;
using ToCAD;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The column window's section-change and splice jobs on rows laid out as the column grid
    /// defines them, each dialog opened from the column window's own button, then the schedule.
    /// </summary>
    public partial class PillarTests
    {
        /// <summary>Two storeys of KZ1 (dowel rows), sections as given, the rest as the pick dialog with its settings writes them.</summary>
        void Storeys(string face, params string[] sections)
        {
            for (int r = 0; r < sections.Length; r++)
            {
                dgv.Rows.Add();
                foreach (var c in new (string, object)[] { ("序号", "" + (r + 1)), ("柱部位", "插"), ("柱编号", "KZ1"), ("位置", r + 1 + "层"), ("柱高", "3000"),
                    ("留根", "500"), ("截面", sections[r]), ("上接配筋", "4C25"), ("长度配筋", face), ("宽度配筋", face), ("插筋弯折", "12"), ("节点内插入深度", "0.6"),
                    ("箍筋端距1", "500"), ("箍筋端距2", "1000"), ("锚弯", "12d"), ("轴线长", "A_1000"), ("数量", 1), ("插筋根数", "29,28,34,41"), ("XS", "显示") })
                    dgv[c.Item1, r].Value = c.Item2;
            }
            dgv.CurrentCell = dgv[0, 0];
        }

        List<string> Schedule()
        {
            DataTable got = null;
            form.onSetDataTable += d => got = d;
            Assert.Empty(Modal.Closing(() => Call(form, "tBoxButton_生成料表_Click", null, null)));
            return got.Rows.Cast<DataRow>().Select(r => Regex.Match(r[1] + "", @"^[\d,]+").Value + " " + r[2] + " " + r[4]).ToList();
        }

        [Fact]
        public void Section_change_writes_graded_bars_and_anchors_and_keeps_the_face_bars()
        {
            Storeys("2C22", "800_800+(400_400)", "600_600+(300_300)");
            Assert.Empty(Modal.Closing(() =>
            {
                Call(form, "tBoxButton_变化处理_Click", null, null);
                Call(Application.OpenForms.OfType<Form_bhsjcl>().Single(), "自动分析数据_Click", null, null);
            }));
            // 12 bars round the section: corner C25, two b-face C22, corner, two h-face ...; every bar
            // of the 800 storey stops: anchors 12d, C25 300, C22 264 up to 265.
            Assert.Equal(string.Join(",", Enumerable.Range(1, 12).Select(n => n + "M" + (n % 3 == 1 ? 300 : 265))), dgv["逐根钢筋", 0].Value);
            Assert.Equal(string.Join(",", Enumerable.Repeat("套筒", 12)), dgv["逐根钢筋操作", 1].Value); // under 40: 套筒
            Assert.Equal(new object[] { "2C22", "2C22" }, new[] { dgv["长度配筋", 0].Value, dgv["长度配筋", 1].Value });
            Assert.All(Schedule(), r => Assert.Matches(@"^\d+,\d+ C2[25] \d+$", r));
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)] // the last row: above it only the new-row line
        public void Picking_adjusted_labels_back_keeps_the_face_bars(int row)
        {
            Storeys("2C25", "600_600+(300_300)", "600_600+(300_300)");
            // The detail labels carry their bar number in the height's hundredths.
            Func<string[], List<Entity>> labels = t => t.Select((s, i) => Document.AddText(s, new double[] { 0, 0, 0 }, 25 + (i + 1) * 0.01)).ToList();
            Apption.Input.Enqueue(Document.AddText("KZ1" + (row + 1) + "层", new double[] { 0, 0, 0 }, 300));
            Apption.Input.Enqueue(labels(new[] { "25连接", "25锚" }));
            Apption.Input.Enqueue(labels(new[] { "25连接", "25断" }));
            Assert.Empty(Modal.Closing(() =>
            {
                Call(form, "tBoxButton_变化处理_Click", null, null);
                Call(Application.OpenForms.OfType<Form_bhsjcl>().Single(), "拾取到柱表_Click", null, null);
            }));
            // bar 2 is cut: 1.2 x 28 x 25 - 留根 500 = 340
            Assert.Equal(new object[] { "C25+C25", "套筒+断", "500+340", "2C25" },
                new[] { "逐根钢筋规格", "逐根钢筋操作", "逐根钢筋下桩长", "长度配筋" }.Select(c => dgv[c, row].Value));
        }

        [Fact]
        public void Picking_a_column_that_no_row_holds_changes_no_row()
        {
            Storeys("2C25", "600_600+(300_300)", "600_600+(300_300)");
            Apption.Input.Enqueue(Document.AddText("KZ13层", new double[] { 0, 0, 0 }, 300));
            Apption.Input.Enqueue(new List<Entity> { Document.AddText("25锚", new double[] { 0, 0, 0 }, 25.01) });
            Apption.Input.Enqueue(new List<Entity> { Document.AddText("25断", new double[] { 0, 0, 0 }, 25.01) });
            Assert.Empty(Modal.Closing(() =>
            {
                Call(form, "tBoxButton_变化处理_Click", null, null);
                Call(Application.OpenForms.OfType<Form_bhsjcl>().Single(), "拾取到柱表_Click", null, null);
            }));
            Assert.Equal(new object[] { null, null, "12d" }, new[] { "逐根钢筋操作", "逐根钢筋", "锚弯" }.Select(c => dgv[c, 0].Value));
        }

        [Fact]
        public void Ordering_the_section_change_rows_by_number_keeps_the_axis_width()
        {
            Storeys("2C25", "600*600", "600*600");
            dgv["轴线宽", 1].Value = "B_800";
            Call(form, "tBoxButton_变化处理_Click", null, null);
            ((CheckBox)F(Application.OpenForms.OfType<Form_bhsjcl>().Single(), "checkBox_abhpl")).Checked = true;
            Assert.Equal(new object[] { "0001", "0002", "B_800" }, new[] { dgv["序号", 0].Value, dgv["序号", 1].Value, dgv["轴线宽", 1].Value });
        }

        [Fact]
        public void Drawing_adjusted_sections_marks_the_bars_listed_as_joined()
        {
            Storeys("2C25", "600_600+(300_300)", "600_600+(300_300)");
            dgv["逐根钢筋操作", 0].Value = "1,3,";
            Apption.Input.Enqueue(new double[] { 0, 0, 0 });
            Assert.Empty(Modal.Closing(() =>
            {
                Call(form, "tBoxButton_变化处理_Click", null, null);
                var bh = Application.OpenForms.OfType<Form_bhsjcl>().Single();
                foreach (string c in new[] { "checkBox_abhpl", "checkBox_tzhsj" }) ((CheckBox)F(bh, c)).Checked = true;
                dgv.CurrentCell = dgv[0, 0];
                Call(bh, "绘制柱大样_Click", null, null);
            }));
            Assert.Equal(2, Document.ModelSpace.Count(t => ("" + t.TextString).EndsWith("连接")));
        }

        [Fact]
        public void Splice_editor_writes_the_moved_splice_where_the_schedule_reads_it()
        {
            Storeys("", "600*600", "600*600");
            Assert.Empty(Modal.Closing(() => Call(form, "tBoxButton_柱筋长度_Click", null, null)));
            var zja = Application.OpenForms.OfType<Form_zja>().Single();
            var bars = (List<Gangjin>)F(zja, "list_gangjin");
            bars[1].list_jietou[1].isSelected = true; // the second bar's splice in 2层
            zja.hasSel = true;
            for (int i = 0; i < 3; i++) zja.Jietou_weitiao(10);
            Call(zja, "tsButton_confirm_Click", null, null);
            Call(zja, "写入单柱_Click", null, null);
            Assert.Equal(new object[] { 500, 1030, "4C25", "" }, new[] { "箍筋端距1", "箍筋端距2", "上接配筋", "长度配筋" }.Select(c => dgv[c, 1].Value));
            // dowels: 0.6 x 28 x 25 = 420 in the foundation, bend 12d = 300, plus the splice height
            Assert.Equal(new[] { "300,920 C25 2", "300,1420 C25 2", "300,920 C25 2", "300,1450 C25 2" }, Schedule());
        }
    }
}
