/*
 * Prints a DataGridView as a ruled table, with a title block, a header row and a footer, page by
 * page. HeadTextSplit must run first: it splits HeadText, works out the margins, builds the
 * visible-column lists (colName, colWidth, colFont) that later steps index, and may swap dgvPrint
 * for a copy that holds only visible rows. ComputeTotalPage and YeMaFanWei walk row heights to
 * count pages or to cut dgvPrint down to a page range. dgvPrinter_PrintPage then draws one page
 * per call, carrying currentRow and currentPage across calls and resetting them after the last
 * page.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace DataTables
{
    public class Print_MoBan : Print_Base
    {
        SolidBrush DrawBrush1 = new SolidBrush(Color.FromArgb(150, 150, 150));
        /// <summary>
        /// This pen draws every grid line of the table.
        /// </summary>
        Pen p = new Pen(Brushes.Blue, 0.5f);

        private string bh = "";
        private string xm = "";
        private string lc_gj = "";

        List<string> colName;
        private int[] colWidth;
        private int Right;
        private Font[] colFont;

        /// <summary>
        /// Keeps the top margin from HeadTextSplit, because DaYinBiaoTi pushes PTop down by 85 and
        /// each page must start again from this value.
        /// </summary>
        private int top = 0;
        private bool boo = false;
        private RowProp rowProp;

        public override void HeadTextSplit()
        {
            // HeadText must hold at least three ';'-separated parts, or p[1] or p[2] throws
            // IndexOutOfRangeException.
            string[] p = HeadText.Split(';');
            bh = p[0];
            xm = p[1];
            lc_gj = p[2];
            PTop = met.ceiling(m_setup.Lb_ymsbj * 3.98, 1);
            PBottom = met.ceiling(m_setup.Lb_ymxbj * 3.98, 1);
            PLeft = met.ceiling(m_setup.Lb_ymzbj * 3.98, 1);
            top = PTop;
            StrFormat.Alignment = StringAlignment.Center;
            StrFormat.LineAlignment = StringAlignment.Center;
            StrFormat.Trimming = StringTrimming.EllipsisCharacter;

            // An empty time also changes the footer layout, which checks time == "" to choose
            // where the page number goes.
            if (!m_setup.Dysj)
                time = "";

            colName = new List<string>();
            for (int i = 0; i < dgvPrint.ColumnCount; i++)
            {
                if (dgvPrint.Columns[i].Visible)
                {
                    colName.Add(dgvPrint.Columns[i].Name);
                }
            }
            // colWidth has one extra slot: index 0 holds the left margin and index i+1 holds the
            // width of colName[i], so a running sum gives each column's x. For example, PLeft 40
            // with widths 100 and 80 puts the columns at 40 and 140, and Right at 220.
            colWidth = new int[colName.Count + 1];
            colFont = new Font[colName.Count];

            int allWidth = 0;
            for (int i = 0; i < colName.Count; i++)
            {
                // The screen column width is divided by MB_Setup.xtxsbl and passed through
                // met.ceiling.
                colWidth[i + 1] = met.ceiling(dgvPrint.Columns[colName[i]].Width / MB_Setup.xtxsbl, 1);
                colFont[i] = dgvPrint.Columns[colName[i]].InheritedStyle.Font;
                allWidth += colWidth[i + 1];
            }

            // Centring sets PLeft = (PWidth - allWidth) / 2, for example (800 - 600) / 2 = 100. A
            // table wider than the page gives a negative PLeft.
            if (m_setup.Spjz)
                PLeft = (PWidth - allWidth) / 2;

            Right = allWidth + PLeft;
            colWidth[0] = PLeft;

            bool bo = false;
            // Like every row loop in this class, this stops before the grid's last row, so that
            // row is never checked or printed.
            for (int i = 0; i < dgvPrint.RowCount - 1; i++)
            {
                if (!dgvPrint.Rows[i].Visible)
                {
                    bo = true;
                    break;
                }
            }

            // The copy keeps only Height and cell Values, matched by column index, so the new
            // MoBan grid must have at least as many columns as dgvPrint, in the same order. Row
            // styles are not carried over.
            if (bo && dlgPrint.PrinterSettings.PrintRange != PrintRange.Selection)
            {
                MoBan mb = new MoBan();
                mb.m_setup = m_setup;
                mb.NewTable();

                DataGridView dgv = mb;

                int j = 0;
                for (int i = 0; i < dgvPrint.RowCount - 1; i++)
                {
                    if (dgvPrint.Rows[i].Visible)
                    {
                        dgv.Rows.Add();
                        dgv.Rows[j].Height = dgvPrint.Rows[i].Height;
                        for (int k = 0; k < dgvPrint.ColumnCount; k++)
                        {
                            dgv.Rows[j].Cells[k].Value = dgvPrint.Rows[i].Cells[k].Value;
                        }
                        j++;
                    }
                }
                dgvPrint = dgv;
            }
        }

        public override void ComputeTotalPage()
        {
            int pageNum = 0;
            int pageH = 0;
            int i = 0;
            while (i < dgvPrint.RowCount - 1)
            {
                // 129 equals the 85 that DaYinBiaoTi adds plus the 44-high header row. Pages
                // without the title reserve only the header.
                if (pageNum == 0 || m_setup.Myybt)
                    pageH = PTop + 129;
                else
                    pageH = PTop + 44;

                // The clamp writes to the grid row itself, so the printed row uses the capped
                // height as well.
                if (dgvPrint.Rows[i].Height > 910)
                {
                    dgvPrint.Rows[i].Height = 910;
                }

                // Rows are added while they still fit above PHeigh - PBottom. For example, with
                // PTop 40, PHeigh 1100, PBottom 40, a scale of 1 and 100-high rows, page 1 starts
                // at 169 and takes 8 rows (969), because a ninth row would reach 1069.
                while (pageH + met.ceiling(dgvPrint.Rows[i].Height / MB_Setup.xtxsbl, 1) <= PHeigh - PBottom && i < dgvPrint.RowCount - 1)
                {
                    pageH += met.ceiling(dgvPrint.Rows[i].Height / MB_Setup.xtxsbl, 1);
                    i++;
                }
                pageNum++;
            }

            totalPage = pageNum;
        }

        /// <summary>
        /// Builds ht, which maps each page number to the index of the last row on that page, clamps
        /// staPage and endPage to the pages found, then cuts dgvPrint down to the rows of that
        /// range.
        /// </summary>
        public override void YeMaFanWei()
        {
            Hashtable ht = new Hashtable();
            int pageH = 0;
            int pagen = 0;

            for (int i = 0; i < dgvPrint.RowCount - 1; i++)
            {
                if (i == 0 || m_setup.Myybt)
                    pageH = PTop + 132;
                else
                    pageH = PTop + 44;

                while (pageH <= PHeigh - PBottom && i < dgvPrint.RowCount)
                {
                    pageH += met.ceiling(dgvPrint.Rows[i].Height / MB_Setup.xtxsbl, 1);
                    i++;
                }
                // The inner loop exits one row past the row that overflowed. Going back 2 lands on
                // the last row that fit, and the for loop's i++ then starts the next page at the
                // overflowing row.
                i -= 2;
                pagen++;

                ht.Add(pagen, i);
            }

            if (staPage == 0)
                staPage = 1;

            if (endPage > ht.Count)
                endPage = ht.Count;

            if (staPage > endPage)
                staPage = endPage;

            int staRow = 0;
            int endRow = 0;
            // The first row of staPage is the row after the last row of the page before it.
            if (staPage > 1)
                staRow = (int)ht[staPage - 1] + 1;

            endRow = (int)ht[endPage];

            MoBan mb = new MoBan();
            mb.m_setup = m_setup;
            mb.NewTable();

            DataGridView dgv = mb;

            int k = 0;
            for (int j = staRow; j < endRow + 1; j++)
            {
                dgv.Rows.Add();
                dgv.Rows[k].Height = dgvPrint.Rows[j].Height;
                // Only the MistyRose background is copied across; other row styles are lost.
                if (dgvPrint.Rows[j].DefaultCellStyle.BackColor == Color.MistyRose)
                {
                    dgv.Rows[k].DefaultCellStyle.BackColor = Color.MistyRose;
                }
                for (int i = 0; i < dgvPrint.ColumnCount; i++)
                {
                    dgv.Rows[k].Cells[i].Value = dgvPrint.Rows[j].Cells[i].Value;
                }
                k++;
            }
            dgvPrint = dgv;

            // Numbering starts at staPage, so printed page numbers match the full document.
            currentPage = staPage;
        }

        private void DaYinBiaoTi(PrintPageEventArgs e)
        {
            PTop = top;

            Font f = new Font("宋体", 22, FontStyle.Bold);
            string str = Application.StartupPath + "\\Image\\Logo.jpg";
            SizeF sf = e.Graphics.MeasureString(m_setup.Lb_bt, f);
            int x = (int)sf.Width / 2;

            // The 45x45 logo sits 60 units left of the title's left edge, since x is half the
            // measured title width.
            if (File.Exists(str))
                e.Graphics.DrawImage(new Bitmap(str), e.PageBounds.Width / 2 - x - 60, PTop, 45, 45);

            e.Graphics.DrawString(m_setup.Lb_bt, f, DrawBrush, new Point(e.PageBounds.Width / 2, PTop + 30), StrFormat);

            // The number line is drawn only when bh is longer than one character.
            if (bh.Length > 1)
                e.Graphics.DrawString("编号：" + bh, new Font("宋体", 12, FontStyle.Regular), DrawBrush, PLeft + 7, PTop + 10);
            e.Graphics.DrawString("项目号：" + xm, new Font("宋体", 14, FontStyle.Regular), DrawBrush, PLeft + 7, PTop + 60);
            e.Graphics.DrawString("录入工号：" + lc_gj, new Font("宋体", 14, FontStyle.Regular), DrawBrush, m_setup.Hxdy ? PLeft + 500 : PLeft + 377, PTop + 60);
            PTop += 85;
        }

        public override void dgvPrinter_PrintPage(object sende, PrintPageEventArgs e)
        {
            // Without the title block, the header row starts straight at the top margin.
            if (currentPage == 1 || m_setup.Myybt)
                DaYinBiaoTi(e);
            else
                PTop = top;

            int y = PTop;
            int h = 44;
            int x = 0;

            // colWidth[0] is PLeft, so the first iteration places column 0 at the left margin.
            for (int j = 0; j < colName.Count; j++)
            {
                x += colWidth[j];
                RectangleF Rect3 = new RectangleF(x, y + 2, colWidth[j + 1], h);
                e.Graphics.DrawString(dgvPrint.Columns[colName[j]].HeaderText, colFont[j], DrawBrush, Rect3, StrFormat);
                e.Graphics.DrawLine(p, x, y, x, y + h);
            }

            e.Graphics.DrawLine(p, Right, y, Right, y + h);
            e.Graphics.DrawLine(p, PLeft, y, Right, y);
            y += h;
            e.Graphics.DrawLine(p, PLeft, y, Right, y);

            // currentRow persists between calls, so each page carries on from where the previous
            // page stopped.
            while (y + met.ceiling(dgvPrint.Rows[currentRow].Height / MB_Setup.xtxsbl, 1) <= PHeigh - PBottom && currentRow < dgvPrint.RowCount - 1)
            {
                // The grid must have "ExtendedProperties" and "E_Img" columns. A property string
                // of 20 characters or fewer counts as no row properties.
                string s = dgvPrint["ExtendedProperties", currentRow].Value + "";
                if (s.Length > 20)
                {
                    rowProp = met.XmlDeserializeRowProp(s);
                }
                else
                    rowProp = null;

                h = met.ceiling(dgvPrint.Rows[currentRow].Height / MB_Setup.xtxsbl, 1);

                // Color is read as an HTML colour string and fills the full table width of the
                // row.
                if (rowProp != null && rowProp.Color.Length > 1)
                {
                    RectangleF rf = new RectangleF(PLeft, y, Right - PLeft, h);
                    e.Graphics.FillRectangle(new SolidBrush(System.Drawing.ColorTranslator.FromHtml(rowProp.Color)), rf);
                }

                string imgStr = dgvPrint["E_Img", currentRow].Value + "";

                // A merged row spans the whole table: E_Img content longer than 200 characters is
                // decoded as an image, and shorter non-empty content is printed as text.
                if (rowProp != null && rowProp.Merge)
                {
                    if (imgStr.Length > 200)
                    {
                        try
                        {
                            Image img = met.StringToImage(imgStr);

                            if (img.Height > 930)
                            {
                                img = met.ZoomPicture(img, 720, 930);
                            }

                            int xx = 0;
                            // An empty alignment falls back to m_setup.Hsx_tpdq. This changes only
                            // the RowProp just deserialized for this row.
                            if (rowProp.ImageAlign == "") rowProp.ImageAlign = m_setup.Hsx_tpdq;

                            // Everything after the first character of ImageAlign goes to
                            // met.TextToInt as an extra x offset. Centred images use (Right -
                            // PLeft - width) / 2, for example (600 - 200) / 2 = 200. Left
                            // alignment defaults to 20 and right alignment to -20.
                            string num = rowProp.ImageAlign.Length > 1 ? rowProp.ImageAlign.Substring(1) : "";
                            if (rowProp.ImageAlign.Contains("居中"))
                            {
                                xx = (Right - PLeft - img.Width) / 2 + met.TextToInt(num);
                            }
                            else if (rowProp.ImageAlign.Contains("左对齐"))
                            {
                                xx = num != "" ? met.TextToInt(num) : 20;
                            }
                            else if (rowProp.ImageAlign.Contains("右对齐"))
                            {
                                xx = Right - PLeft - img.Width + (num != "" ? met.TextToInt(num) : -20);
                            }

                            e.Graphics.DrawImage(img, PLeft + xx, y + 1, img.Width, img.Height);
                        }
                        catch { }
                    }
                    else if (imgStr.Length > 0)
                    {
                        Font ft = new Font("宋体", rowProp.FontSize, FontStyle.Regular);
                        // Puts the text roughly in the vertical middle of the row, measured from
                        // the font size.
                        int height = y + (h - rowProp.FontSize) / 2 - 3;
                        int xx = PLeft + 30;
                        // Only the exact value "居中_" centres the text on the page width; any other
                        // value starts the text 30 units right of PLeft.
                        if (rowProp.FontAlign == "居中_")
                        {
                            xx = PWidth / 2;
                            StringFormat stf = new StringFormat();
                            stf.Alignment = StringAlignment.Center;
                            e.Graphics.DrawString(imgStr, ft, Brushes.Black, xx, height, stf);
                        }
                        else
                            e.Graphics.DrawString(imgStr, ft, Brushes.Black, xx, height, StringFormat.GenericDefault);
                    }
                    // Merged rows get no inner column lines, only the outer left, top and bottom
                    // lines; the right edge is drawn below for every row.
                    e.Graphics.DrawLine(p, PLeft, y, PLeft, y + h);
                    e.Graphics.DrawLine(p, PLeft, y, Right, y);
                    e.Graphics.DrawLine(p, PLeft, y + h, Right, y + h);
                }
                else
                {
                    x = 0;
                    for (int j = 0; j < colName.Count; j++)
                    {
                        x += colWidth[j];
                        string str = dgvPrint[colName[j], currentRow].Value + "";
                        // Empty cells skip the text but still get their top and left lines.
                        if (str.Length > 0)
                        {
                            RectangleF Rect3 = new RectangleF(x, y + 2, colWidth[j + 1], h);
                            e.Graphics.DrawString(str, colFont[j], DrawBrush, Rect3, StrFormat);
                        }
                        e.Graphics.DrawLine(p, x, y, x + colWidth[j + 1], y);
                        e.Graphics.DrawLine(p, x, y, x, y + h);
                    }
                }
                e.Graphics.DrawLine(p, Right, y, Right, y + h);

                y += h;

                currentRow++;
            }

            e.Graphics.DrawLine(p, PLeft, y, Right, y);
            Font f4 = new Font("宋体", 12, FontStyle.Regular);

            // With '_' after the first character, Lb_yj is split and only the first two parts are
            // printed, at the left and centre of the footer.
            if (m_setup.Lb_yj.IndexOf('_') > 0)
            {
                string[] ui = m_setup.Lb_yj.Split('_');
                e.Graphics.DrawString(ui[0], f4, DrawBrush, PLeft + 25, PHeigh - PBottom + 5);
                e.Graphics.DrawString(ui[1], f4, DrawBrush, e.PageBounds.Width / 2 - 150, PHeigh - PBottom + 5);
            }
            else
            {
                e.Graphics.DrawString(m_setup.Lb_yj, f4, DrawBrush, PLeft + 25, PHeigh - PBottom + 5);
            }

            if (m_setup.Hxdy)
                e.Graphics.DrawString("第" + currentPage + "页 / 共" + totalPage + "页	" + time, f4, DrawBrush, e.PageBounds.Width / 2 + (time == "" ? 250 : 150), PHeigh - PBottom + 5);
            else
                e.Graphics.DrawString("当前第" + currentPage + "页	共" + totalPage + "页 " + time, f4, DrawBrush, e.PageBounds.Width / 2 + (time == "" ? 200 : 100), PHeigh - PBottom + 5);

            // More pages follow only while rows remain. Otherwise currentRow and currentPage are
            // reset so a later print starts from the top.
            if (currentPage <= totalPage && currentRow < dgvPrint.RowCount - 1)
            {
                currentPage++;
                e.HasMorePages = true;
            }
            else
            {
                currentRow = 0;
                currentPage = 1;
                // The moveLeft and moveTop offsets are applied only when moveTop is positive.
                // PBottom grows by the same amount PTop shrinks, which keeps the printable height
                // unchanged.
                if (moveTop > 0)
                {
                    int pleft = met.ceiling(moveLeft * 3.98, 1);
                    int ptop = met.ceiling(moveTop * 3.98, 1);

                    PTop -= ptop;
                    top -= ptop;
                    PBottom += ptop;

                    PLeft -= pleft;
                    Right -= pleft;

                    colWidth[0] -= pleft;
                }
                boo = false;
                e.HasMorePages = false;
                dayin++;

                // dayin counts finished print runs. From the second run on, when textBox_ydy is
                // set, the lock checkbox is ticked and the count in textBox_ydy goes up by 1.
                if (textBox_ydy != null && dayin > 1)
                {
                    checkBox_lock.Checked = true;
                    textBox_ydy.Text = (met.TextToInt(textBox_ydy.Text) + 1) + "";
                }
            }
        }
    }
}
