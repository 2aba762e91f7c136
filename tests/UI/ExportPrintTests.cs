/*
 * Drives the main window's PDF export, floor statistics export, detail-table Excel export and
 * table backup through the handlers the user triggers, each on a window filled by Open. Each test
 * builds its window inside a using block. Dispose then ends the StartFiles scope and calls
 * DropTables. The written .xls files are read back with NPOI, or the output folders are listed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataTables;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Publics;
using UI;
using Xunit;
using static Tests.UITests;

namespace Tests
{
    /// <summary>
    /// The main window's exports and backup on rows typed into the detail table of 栋1\1层\表1
    /// (made through the project tree; MainForm without Load), each started as the user starts it.
    /// </summary>
    [Collection("CAD")]
    public class ExportPrintTests : IDisposable
    {
        /// <summary>
        /// A new StartFiles for each test instance; Dispose disposes it before dropping the tables.
        /// </summary>
        readonly StartFiles start = new StartFiles();

        public void Dispose()
        {
            start.Dispose();
            DropTables();
        }

        /// <summary>A fresh main window with 栋1\1层\表1 made through the tree and three typed rows: sketch 10000 of 3000, C12, 4 each.</summary>
        static MainForm Open()
        {
            var f = UITests.Open();
            // Fill types the rows after the window exists; the Excel tests below look for three
            // pictures, one for each of those rows.
            Fill(f);
            return f;
        }

        [Fact]
        public void PDF_export_starts_from_its_toolbar_button()
        {
            using (var f = Open())
            {
                var button = ((ToolStrip)Get(f, "toolStrip2")).Items["导出PDF"];
                // Modal.Closing runs the click and yields the messages seen meanwhile; exactly
                // this one prompt is expected.
                Assert.Equal(new[] { "请选择图纸的保存字段" }, Modal.Closing(button.PerformClick));
            }
        }

        [Fact]
        public void Statistics_of_a_floor_go_to_an_xls_workbook()
        {
            using (var f = Open())
            {
                var tree = (FilesList.TreeViews)Get(f, "FileTree");
                // The floor node must be selected first, because the context menu item acts on it;
                // OnItemClicked is called directly since the menu is never shown.
                tree.SelectedNode = tree.Nodes.Find(@"栋1\1层", true)[0];
                Call(tree.contextMenuStrip2, "OnItemClicked", new ToolStripItemClickedEventArgs(tree.contextMenuStrip2.Items[0]));
                Assert.Equal("统计表", ((TabControl)Get(f, "tabControl1")).SelectedTab.Name);
                Click(f, "导出Excel_Click"); // then opens the folder: with no file browser here, Process.Start says so
                // Single fails if the folder holds more than one workbook.
                string file = Directory.GetFiles(App + "/导出统计表").Single();
                // The file name is the tree path with 》 as separator, then an underscore and 12
                // digits.
                Assert.Matches(@"/栋1》1层_\d{12}\.xls$", file);
                using (var fs = File.OpenRead(file))
                {
                    ISheet sheet = new HSSFWorkbook(fs).GetSheetAt(0);
                    Assert.Equal("栋1》1层", sheet.SheetName);
                    // Row 3, column 1 holds the table's path in the tree's backslash form.
                    Assert.Equal(@"栋1\1层\表1", sheet.GetRow(3).GetCell(1).StringCellValue);
                }
            }
        }

        [Fact]
        public void Detail_table_to_Excel_draws_each_sketch_in_its_column()
        {
            using (var f = Open())
            {
                Click(f, "导出Excel_Click");
                using (var fs = File.OpenRead(Directory.GetFiles(App + "/钢筋明细表/栋1", "*.xls").Single()))
                {
                    ISheet sheet = new HSSFWorkbook(fs).GetSheetAt(0);
                    // Row 2 is the header row; the index of its 编号 cell is the column the pictures
                    // must be anchored in.
                    int col = sheet.GetRow(2).Cells.First(c => c.StringCellValue == "编号").ColumnIndex;
                    var pictures = ((HSSFPatriarch)sheet.DrawingPatriarch).Children.Cast<HSSFPicture>().Select(p => (HSSFClientAnchor)p.Anchor).ToList();
                    // One picture for each typed row, on sheet rows 3, 4 and 5 in that order.
                    Assert.Equal(new[] { 3, 4, 5 }, pictures.Select(a => a.Row1));
                    Assert.All(pictures, a => Assert.Equal(col, a.Col1));
                    // The cells under the pictures stay empty, so the sketch is drawn rather than
                    // written as text.
                    Assert.All(new[] { 3, 4, 5 }, r => Assert.Equal("", sheet.GetRow(r).GetCell(col).StringCellValue));
                }
            }
        }

        [Fact]
        public void Backup_says_the_table_is_backed_up()
        {
            using (var f = Open())
            {
                Assert.Equal(new[] { "提示: 表1已备份!" }, Click(f, "button_Backup_Click"));
                // The backup file's name starts with 表1@, and there is exactly one of them.
                Assert.Single(Directory.GetFiles(App + "/BaoCun/栋1/1层", "表1@*"));
            }
        }
    }
}
