/*
 * Prints grid rows as cards, ten slots per page in five rows of two, each card holding a title, a
 * job number, a diagram, quantity, spec, label text and a barcode drawn by DrawCode39.
 * HeadTextSplit parses the header text, sets margins and text format, and may replace dgvPrint
 * with a copy that leaves out hidden rows and rows with an empty bianhao. ComputeTotalPage counts
 * the pages, and YeMaFanWei trims dgvPrint to the requested page range. dgvPrinter_PrintPage walks
 * dgvPrint with currentRow across pages, then resets the row and page counters after the last one.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;

using System.Resources;

using Ediagram;

 

namespace DataTables
{
    public class Print_Card2 : Print_Base
    {
        Pen p = new Pen(Brushes.Blue, 0.5f);
        string bh, xm_lc_gj;
        /// <summary>
        /// Used only for TextToInt and DrawCode39 and to receive t_setup; its rows are not read.
        /// </summary>
        MingXiBiao mxb;
        Ediagram.List_diagram lis;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void YeMaFanWei()
        {
            // Clamps the requested page range: a start of 0 becomes 1, the end is capped at the
            // total page count, and a start past the end is pulled back to the end.
            if (staPage == 0) { staPage = 1; }
            // Relies on totalPage already holding the value from ComputeTotalPage.
            if (endPage > totalPage) { endPage = totalPage; }
            if (staPage > endPage) { staPage = endPage; }
            // Ten cards per page: staPage 2 and endPage 3 with RowCount 26 give i = 10 and j =
            // min(29, 24) = 24, so rows 10 to 24 are copied; like the other loops, this leaves out
            // the final row.
            int i = (staPage - 1) * 10;
            int j = Math.Min(endPage * 10 - 1, dgvPrint.RowCount - 2);

            // The copy is built in a fresh MingXiBiao whose columns come from NewTable, so cells
            // exist for every source column index.
            MingXiBiao mxbPage = new MingXiBiao();
            mxbPage.t_setup = t_setup;
            mxbPage.NewTable();
            DataGridView dgv = mxbPage;
            mxb.t_setup = t_setup;
            int m = 0;
            for (int k = i; k < j + 1; ++k)
            {
                dgv.Rows.Add();
                dgv.Rows[m].Height = dgvPrint.Rows[k].Height;
                for (int n = 0; n < dgvPrint.ColumnCount; ++n)
                {
                    dgv.Rows[m].Cells[n].Value = dgvPrint.Rows[k].Cells[n].Value;
                }
                ++m;
            }
            dgvPrint = dgv;
            // From here dgvPrint holds only the requested pages, and currentPage starts at staPage
            // so footer numbers match the full document.
            currentPage = staPage;

        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void HeadTextSplit()
        {
            string[] str = HeadText.Split(';');
            bh = str[0];
            xm_lc_gj = str[1] + "　"+ str[2] ;
            PLeft = 30;
            PTop = 30;
            PBottom = 60;
            // The centred alignment and ellipsis trimming are used when the label text is drawn
            // into its 80 by 60 rectangle.
            StrFormat.Alignment = StringAlignment.Center;
            StrFormat.LineAlignment = StringAlignment.Center;
            StrFormat.Trimming = StringTrimming.EllipsisCharacter;

            bool bval = false;
            // Checks first whether any row is hidden or has an empty bianhao value, so the rows are
            // only copied when filtering would change the set.
            for (int j = 0; j < dgvPrint.RowCount - 1; ++j)
            {
                if (!dgvPrint.Rows[j].Visible || ("" + dgvPrint["bianhao", j].Value == ""))
                {
                    bval = true;
                    break;
                }
            }
            // When printing a selection, dgvPrint is kept as it is, hidden and empty rows
            // included.
            if (bval && dlgPrint.PrinterSettings.PrintRange != PrintRange.Selection)
            {
                MingXiBiao mxb = new MingXiBiao();
                mxb.t_setup = t_setup;
                mxb.NewTable();

                DataGridView dgv = mxb;
                int m = 0;
                for (int j = 0; j < dgvPrint.RowCount - 1; ++j)
                {
                    if (dgvPrint.Rows[j].Visible && ("" + dgvPrint["bianhao", j].Value != ""))
                    {
                        dgv.Rows.Add();
                        dgv.Rows[m].Height = dgvPrint.Rows[j].Height;
                        for (int k = 0; k < dgvPrint.ColumnCount; ++k)
                        {
                            dgv.Rows[m].Cells[k].Value = dgvPrint.Rows[j].Cells[k].Value;
                        }
                        ++m;
                    }
                }
                dgvPrint = dgv;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void ComputeTotalPage()
        {
            // Rounds the page count up without hitting a .5 tie, because the row count divided by
            // ten has one decimal place: 20 rows give 2.499 and 2 pages, 21 give 2.599 and 3, and
            // 0 rows give 0.
            totalPage = (int)Math.Round((dgvPrint.RowCount - 1) / 10d + 0.499d, 0);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void dgvPrinter_PrintPage(object sende, PrintPageEventArgs e)
        {
            Font f;
            int picture;
            string con;
            RectangleF picRect;
            int m = 0, n = 0, q = 0;
            Font headFont = new Font("宋体", 14, FontStyle.Bold);
            SizeF size = e.Graphics.MeasureString(xm_lc_gj, headFont);
            // Half widths centre text on the 350-pixel card, whose middle is PLeft1 + 175.
            int pwidth = (int)size.Width / 2;
            Font headFont1 = new Font("宋体", 10, FontStyle.Regular);
            SizeF size1 = e.Graphics.MeasureString(t_setup.Lb_lpyj, headFont1);
            int pwidth1 = (int)size1.Width / 2;
            // Every row uses one of the ten slots, even a row that gets no card below, so skipped
            // rows leave blank places on the sheet.
            while (m < 10 && currentRow < dgvPrint.RowCount)
            {
                // Slot m maps to grid row n and column q: m = 5 gives n = 2 and q = 1, placing the
                // card at (PLeft + 400, PTop + 440).
                n = m / 2;
                q = m % 2;
                string tm = "" + dgvPrint["bianhao", currentRow].Value;
                // Only rows with diagram text longer than 20 characters and a non-empty biaoqian label
                // get a card.
                if (tm.Length > 20 && ("" + dgvPrint["biaoqian", currentRow].Value != ""))
                {
                    string jxxh;
                    string jxxh1;
                    // With a prefix, the barcode text is the prefix plus the batch number
                    // zero-padded to four digits, for example "A" + "0007". Without one, tiaoma is
                    // used as-is and its last four characters are parsed for the displayed number,
                    // so tiaoma must be at least four characters long.
                    if(bh!="")
                    {
                        jxxh = "" + dgvPrint["xh", currentRow].Value;
                        jxxh1 = bh + jxxh.PadLeft(4, '0');
                    }
                    else
                    {
                        jxxh1 = "" + dgvPrint["tiaoma", currentRow].Value;
                        jxxh = "" + mxb.TextToInt(jxxh1.Substring(jxxh1.Length - 4));
                    }
                    
                    int PLeft1 = PLeft + 400 * q;
                    int PTop1 = PTop + 220 * n;
                    e.Graphics.DrawRectangle(p, PLeft1, PTop1, 350, 180);

                    // The Lb_lpyj text is centred under the card, 3 pixels below its 180-pixel
                    // bottom edge.
                    if (t_setup.Lb_lpyj != "") e.Graphics.DrawString(t_setup.Lb_lpyj, headFont1, DrawBrush, PLeft1 + 175 - pwidth1, PTop1 + 183);

                    e.Graphics.DrawLine(p, PLeft1 + 10, PTop1 + 120, PLeft1 + 340, PTop1 + 120);

                    e.Graphics.DrawString(xm_lc_gj, headFont, DrawBrush, PLeft1 + 175 - pwidth, PTop1 + 15);

                    size = e.Graphics.MeasureString("生产工号：" + jxxh + "　", headFont);
                    int width = (int)size.Width / 2;
                    e.Graphics.DrawString("生产工号：" + jxxh + "　", headFont, DrawBrush, PLeft1 + 35 - width, PTop1 + 40);

                    lis = List_diagram.ExRead(tm);
                   
                    lis.ChangeBili(1.2);
                    // Same centring formula as the grid's cell painting, using the source row
                    // height.
                    int ioff = (dgvPrint.Rows[currentRow].Height - Math.Max(lis.diaHeight, t_setup.Lb_hg)) / 2;
                    lis.DiagramPaint(e.Graphics, PLeft1 + 65, PTop1 + 50+ioff, true);

                    e.Graphics.DrawString("数量：", new Font("宋体", 9, FontStyle.Regular), DrawBrush, PLeft1 + 280, PTop1 + 50);
                    e.Graphics.DrawString("" + dgvPrint["shuliang", currentRow].Value, new Font("Arial", 14, FontStyle.Regular), DrawBrush, PLeft1 + 285, PTop1 + 65);
                    con = "" + dgvPrint["guige", currentRow].Value;
                    size = e.Graphics.MeasureString(con, headFont);
                    picture = (int)size.Width / 2;
                    e.Graphics.DrawString(con, new Font("Arial", 14, FontStyle.Regular), DrawBrush, PLeft1 + 35 - picture, PTop1 + 65);
                    con = "" + dgvPrint["tu_hao", currentRow].Value + "　号";
                    size = e.Graphics.MeasureString(con, headFont);
                    picture = (int)size.Width / 2;
                    e.Graphics.DrawString(con, new Font("Arial", 14, FontStyle.Regular), DrawBrush, PLeft1 + 40 - picture, PTop1 + 90);

                    if (("" + dgvPrint["biaoqian", currentRow].Value) != "")
                    {
                        con = "" + dgvPrint["biaoqian", currentRow].Value;
                        f = dgvPrint["biaoqian", currentRow].InheritedStyle.Font;
                        picRect = new RectangleF(PLeft1 + 10, PTop1 + 125, 80, 60);
                        // Labels over 26 characters drop to 9pt, and shorter ones keep the cell's
                        // own font; either way StrFormat trims overflow with an ellipsis.
                        if(con.Length>26)
                            e.Graphics.DrawString(con, new Font("宋体", 9, FontStyle.Regular), DrawBrush, picRect, StrFormat);
                        else  e.Graphics.DrawString(con, f, DrawBrush, picRect, StrFormat);
                    }

                    // The barcode encodes the full jxxh1 text, while the card shows the shorter
                    // jxxh.
                    mxb.DrawCode39(e.Graphics, jxxh1, PLeft1 + 90, PTop1 + 125, 30);
                }

                ++m;
                currentRow++;

            }


            // currentPage advances before the footer is drawn, so the footer prints currentPage -
            // 1, the page being drawn.
            ++currentPage;
            f = new Font("宋体", 12, FontStyle.Regular);
            // IndexOf greater than 0 requires the underscore not to be first: "X_Y" prints X at
            // PLeft + 25 and Y at PLeft + 230, and only the first two parts are printed. A leading
            // underscore prints the whole string.
            if(t_setup.Lb_yj.IndexOf('_')>0)
            {
                string[] lbstr = t_setup.Lb_yj.Split('_');
                e.Graphics.DrawString(lbstr[0], f, DrawBrush, PLeft + 25, PHeigh - PBottom + 5);
                e.Graphics.DrawString(lbstr[1], f, DrawBrush, PLeft + 230, PHeigh - PBottom + 5);
            }
            else e.Graphics.DrawString(t_setup.Lb_yj, f, DrawBrush, PLeft + 25, PHeigh - PBottom + 5);
            e.Graphics.DrawString("第 " + (currentPage - 1) + " 页　离总页数" + totalPage + "页　" + time, f, DrawBrush, e.PageBounds.Width / 2 + 90, PHeigh - PBottom + 5);

            // RowCount - 1 leaves out the final row, as the other loops do.
            if (currentRow < dgvPrint.RowCount - 1)
            {
                e.HasMorePages = true;
            }
            else
            {
                // Resets the counters so a later print run starts again at the first row and page;
                // dayin counts finished runs.
                PTop = 30;

                currentRow = 0;
                currentPage = 1;
                e.HasMorePages = false;
                dayin++;
            }

        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Print_Card2()
        {
            // bh starts empty, so unless HeadTextSplit sets it, barcode text comes from tiaoma.
            bh = "";
            xm_lc_gj = "";
            mxb = new MingXiBiao();
        }
    }
}
