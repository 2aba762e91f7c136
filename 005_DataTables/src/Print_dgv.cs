/*
 * Prints a DataGridView as a bordered table with bw as a bold title and zl right-aligned at the
 * top. The header row repeats on every page, and the visible columns are scaled down to fit the
 * paper. HeadTextSplit must fill cols and colW first, and ComputeTotalPage must set perPage before
 * YeMaFanWei turns the start page into currentRow. Only then can dgvPrinter_PrintPage run once per
 * page, advancing currentRow and currentPage.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace DataTables
{
    /// <summary>
    /// 普通表格(如统计表)打印：标题为统计部位，右上角为统计重量，表头每页重复，列宽按纸宽缩放
    /// </summary>
    public class Print_dgv : Print_Base
    {
        string bw = "", zl = "";
        List<int> cols = new List<int>();
        float[] colW;
        int rowH = 30, perPage = 1;
        Pen p = new Pen(Brushes.Black, 0.5f);

        public void PrintPriview(DataGridView dgv, string bw, string zl, string bz)
        {
            this.bw = bw;
            this.zl = zl;
            PrintPriview(dgv, bz);
        }

        public override void HeadTextSplit()
        {
            PLeft = 40; PTop = 50; PBottom = 60;
            StrFormat.Alignment = StringAlignment.Center;
            StrFormat.LineAlignment = StringAlignment.Center;
            StrFormat.Trimming = StringTrimming.EllipsisCharacter;
            cols.Clear();
            float sum = 0;
            for (int i = 0; i < dgvPrint.ColumnCount; i++)
            {
                if (!dgvPrint.Columns[i].Visible) continue;
                cols.Add(i);
                sum += dgvPrint.Columns[i].Width;
            }
            // The scale is capped at 1, so columns only shrink. With PWidth 827 and visible widths
            // summing to 1000, bl = (827 - 80) / 1000 = 0.747. Math.Max keeps the divisor at least
            // 1 when no column is visible.
            float bl = Math.Min(1f, (PWidth - PLeft * 2) / Math.Max(sum, 1));
            colW = new float[cols.Count];
            for (int j = 0; j < cols.Count; j++) colW[j] = dgvPrint.Columns[cols[j]].Width * bl;
        }

        public override void ComputeTotalPage()
        {
            // From the usable height, the 40-unit title band is taken off, and one row is kept for
            // the header. PHeigh 1169 gives (1169 - 50 - 60 - 40) / 30 - 1 = 33 - 1 = 32 rows.
            perPage = Math.Max(1, (PHeigh - PTop - PBottom - 40) / rowH - 1);
            int rows = Math.Max(dgvPrint.RowCount - (dgvPrint.AllowUserToAddRows ? 1 : 0), 0);
            // This is integer ceiling division: 65 rows at 32 per page give (65 + 31) / 32 = 3
            // pages, and an empty grid still gives one page.
            totalPage = Math.Max(1, (rows + perPage - 1) / perPage);
        }

        public override void YeMaFanWei()
        {
            if (staPage < 1) staPage = 1;
            if (endPage > totalPage || endPage < staPage) endPage = totalPage;
            currentPage = staPage;
            currentRow = (staPage - 1) * perPage;
        }

        public override void dgvPrinter_PrintPage(object sende, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            Font font = new Font("宋体", 10.5f);
            g.DrawString(bw, new Font("宋体", 14, FontStyle.Bold), DrawBrush, PLeft, PTop);
            g.DrawString(zl, font, DrawBrush, PWidth - PLeft - g.MeasureString(zl, font).Width, PTop + 5);
            float y = PTop + 40;
            Row(g, font, y, -1);
            int last = dgvPrint.RowCount - (dgvPrint.AllowUserToAddRows ? 1 : 0);
            for (int n = 0; n < perPage && currentRow < last; n++, currentRow++)
            {
                y += rowH;
                Row(g, font, y, currentRow);
            }
            g.DrawString("第 " + currentPage + "/" + totalPage + " 页  " + time, font, DrawBrush, PWidth / 2 - 80, PHeigh - PBottom + 10);
            // More pages follow only while rows remain and, for a SomePages range, the current
            // page is still before endPage.
            bool more = currentRow < last && (dlgPrint.PrinterSettings.PrintRange != PrintRange.SomePages || currentPage < endPage);
            e.HasMorePages = more;
            // When printing ends, the counters go back to row 0 and page 1, so a later run starts
            // from the top.
            if (more) currentPage++;
            else { currentRow = 0; currentPage = 1; }
        }

        void Row(Graphics g, Font font, float y, int row)
        {
            float x = PLeft;
            for (int j = 0; j < cols.Count; j++)
            {
                RectangleF rc = new RectangleF(x, y, colW[j], rowH);
                // A negative row draws the header texts; otherwise the cell value is joined to "",
                // so a null value prints as empty.
                string s = row < 0 ? dgvPrint.Columns[cols[j]].HeaderText : "" + dgvPrint[cols[j], row].Value;
                g.DrawString(s, font, DrawBrush, rc, StrFormat);
                g.DrawRectangle(p, x, y, colW[j], rowH);
                x += colW[j];
            }
        }
    }
}
