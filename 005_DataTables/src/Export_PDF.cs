/*
 * Writes grid data to an A4 PDF with iTextSharp: a paginated detail table built from dgv1, an
 * optional cover page built from dgv3 and arrStr, or the cover alone. Pdf_Page and Pdf_Only_Cover
 * are the entry points; each stores its arguments in fields, sets a default file name, asks for a
 * target through Save_Pdf (which records the chosen path), opens a Document over a new FileStream,
 * writes through Pdf_Cover and/or Pdf_Table, closes it and opens the file with the shell. The
 * caller must assign t_setup before either entry point, because its flags, texts and column list
 * drive the layout. Pdf_Table paginates by hand: it first estimates the page count for the
 * footers, then flushes the table whenever the next row would overflow the page budget.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Drawing;
using System.Runtime.CompilerServices;
using Ediagram;
using Font = iTextSharp.text.Font;
using Image = iTextSharp.text.Image;

namespace DataTables
{
    public class Export_PDF
    {
        /// <summary>
        /// Created in the constructor.
        /// </summary>
        MingXiBiao met;
        /// <summary>
        /// Detail grid exported by Pdf_Table; its final row is never written, since every loop over
        /// it stops at Rows.Count - 1.
        /// </summary>
        DataGridView dgv1;
        /// <summary>
        /// Summary grid written as the table on the cover page; all of its rows are written.
        /// </summary>
        DataGridView dgv3;
        /// <summary>
        /// Layout settings read throughout; must be assigned before Pdf_Page or Pdf_Only_Cover
        /// runs.
        /// </summary>
        public TableSetup t_setup;
        /// <summary>
        /// Semicolon-separated pair: part 0 is a project number and part 1 is a code, both printed
        /// at the top right; it must contain at least one ';'.
        /// </summary>
        string bh_mgcs;
        /// <summary>
        /// Semicolon-separated pair whose parts 0 and 1 form the default file name and the two-line
        /// heading; it must contain at least one ';'.
        /// </summary>
        string xm_lc_gj;
        /// <summary>
        /// Cover texts: index 0 name, 1 title value, 2 stage value, 3 multi-line text, 5 year;
        /// index 4 is not read here.
        /// </summary>
        string[] arrStr;

        /// <summary>
        /// Default name put into the save dialog; each entry point sets it before calling Save_Pdf.
        /// </summary>
        string fileName;
        /// <summary>
        /// Full path picked in the save dialog; it changes only when the dialog returns OK, and the
        /// entry points open it after writing.
        /// </summary>
        string path;

        /// <summary>
        /// Diagram for the current row in Pdf_Table, replaced on every row that has a diagram.
        /// </summary>
        private List_diagram lis;

        /// <summary>
        /// Starts with empty name and path; t_setup still has to be assigned from outside before
        /// any export.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Export_PDF()
        {
            met = new MingXiBiao();
            fileName = "";
            path = "";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Pdf_Page(DataGridView dgv1, DataGridView dgv3, string xm_lc_gj, string bh_mgcs, string[] arrStr, ToolStripProgressBar toolStripProgressBar1, string label_fileName = "")
        {
            this.dgv1 = dgv1;
            this.dgv3 = dgv3;
            this.xm_lc_gj = xm_lc_gj;
            this.bh_mgcs = bh_mgcs;
            this.arrStr = arrStr;

            // The fields are stored before this check, so they hold the new values even when the
            // export stops here.
            if (dgv1 == null)
            {
                MessageBox.Show("没有要导出的数据！");
                return;
            }

            //设置文件名
            string[] spla = xm_lc_gj.Split(';');
            // Example: xm_lc_gj "P1;L2" gives "P1 L2-V"; if either part is empty, a non-empty
            // label_fileName plus "-V" is used, otherwise a fixed default name.
            if (spla[0] != "" && spla[1] != "")
            {
                fileName = spla[0] + " " + spla[1] + "-V";
            }
            else if (label_fileName != "")
            {
                fileName = label_fileName + "-V";
            }
            else
            {
                fileName = "明细表";
            }

            string mySaveFileName = Save_Pdf();
            // An empty result means the dialog was cancelled, so no file is created.
            if (mySaveFileName == "") { return; }

            //进度条
            toolStripProgressBar1.Maximum = dgv1.RowCount - 1;
            // Same condition as the cover check below, so the extra step is counted only when a
            // cover is actually written.
            if (t_setup.Dyfm && dgv3.RowCount > 1) toolStripProgressBar1.Maximum += 1;
            toolStripProgressBar1.Value = 0;
            toolStripProgressBar1.Visible = true;

            //创建文档大小、创建文档对象writer实例
            iTextSharp.text.Document doc = new iTextSharp.text.Document(PageSize.A4, 10, 10, 20, 2);
            // The writer has to be bound to the document before Open; FileMode.Create replaces an
            // existing file, which the dialog already asked about.
            PdfWriter.GetInstance(doc, new System.IO.FileStream(mySaveFileName, System.IO.FileMode.Create));

            doc.Open();

            // A cover needs Dyfm set and dgv3 to have more than one row; it gets its own page so
            // the table starts on a fresh one.
            if (t_setup.Dyfm && dgv3.RowCount > 1)
            {
                Pdf_Cover(doc);
                toolStripProgressBar1.Value += 1;
                doc.NewPage();
            }

            Pdf_Table(doc, toolStripProgressBar1);
            doc.Close();
            toolStripProgressBar1.Visible = false;
            // Opens the saved PDF with the program the system associates with it.
            System.Diagnostics.Process.Start(path);
        }

        /// <summary>
        /// Lays out the title block, then builds the table row by row, adding it to the document
        /// with a footer each time a page fills and again after the last row. The column set,
        /// widths and row heights come from dgv1, scaled from pixels to points by dividing by 1.39.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Pdf_Table(iTextSharp.text.Document document, ToolStripProgressBar toolStripProgressBar1)
        {
            //声明字体
            BaseFont baf_songT = null;
            BaseFont baf_songT_ziti = null;
            BaseFont baf_hei = null;
            string msg = "";
            try
            {
                msg = "宋体";
                // ",1" selects face index 1 inside the TrueType collection; IDENTITY_H gives
                // horizontal Unicode encoding so CJK text renders.
                baf_songT = BaseFont.CreateFont("c:\\WINDOWS\\Fonts\\SIMSUN.TTC,1", BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
                // msg is updated before each load so the error message names the file that failed.
                msg = @"c:\\WINDOWS\\Fonts\\HGFS_CNKI.TTF";
                baf_songT_ziti = BaseFont.CreateFont("c:\\WINDOWS\\Fonts\\HGFS_CNKI.TTF", BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
                msg = @"c:\\WINDOWS\\Fonts\\SIMHEI.TTF";
                baf_hei = BaseFont.CreateFont(@"c:\\WINDOWS\\Fonts\\SIMHEI.TTF", BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
            }
            catch (Exception)
            {
                MessageBox.Show("找不到文件：\r\n" + msg + "\r\n请将此文件拷贝至'C:\\Windows\\Fonts'文件夹下", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // f2 at size 4 is used only for near-empty spacer paragraphs; the others size titles,
            // headers and cell text.
            Font f2 = new Font(baf_songT, 4);
            Font font = new Font(baf_songT, 10);
            Font fontT2 = new Font(baf_songT, 12);
            Font fontT1 = new Font(baf_songT, 14);
            Font f1 = new Font(baf_songT, 20, Font.BOLD);
            Font font_ST = new Font(baf_songT_ziti, 12);
            Font f3 = new Font(baf_hei, 12);

            document.Add(new Paragraph("", f2));
            Paragraph paragraph1 = new Paragraph(t_setup.Lb_bt, f1);
            paragraph1.Alignment = Element.ALIGN_CENTER;
            document.Add(paragraph1);
            //===logo
            try
            {
                Image logo = Image.GetInstance(System.Windows.Forms.Application.StartupPath + @"\\WELVOVEX logo.png");
                // Absolute coordinates in points from the bottom-left corner; on an A4 page (842
                // pt high) this places the logo near the top.
                logo.SetAbsolutePosition(195f, 778f);//logo位置
                logo.ScalePercent(65f);//调整logo大小
                document.Add(logo);
            }
            catch (Exception)
            {
                MessageBox.Show("CJWT未找到libs\\RENREDOR\\图标\\WELVOVEX logo.png", ":)", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            string[] arrBh = bh_mgcs.Split(';');
            string tableHeadStr = "";
            // Example "A12;B3": a label line, "A12", a blank line, then "B3"; with an empty second
            // part a fixed placeholder text is appended instead.
            if (arrBh[0] != "") tableHeadStr = tableHeadStr + "项目文号\r\n" + arrBh[0] + "\r\n\r\n";
            if (arrBh[1] != "")
            {
                tableHeadStr = tableHeadStr + arrBh[1] + "\r\n";
            }
            else
            {
                tableHeadStr += "暂无编号";
            }

            Paragraph paragraph = new Paragraph(tableHeadStr, fontT2);
            paragraph.Alignment = Element.ALIGN_RIGHT;
            // Leading is 5 pt plus 0.6 times the font size, so 5 + 0.6 × 12 = 12.2 pt between
            // lines.
            paragraph.SetLeading(5f, 0.6f);
            document.Add(paragraph);

            //名称
            string title = "";
            string[] _xm_lc_gj = xm_lc_gj.Split(';');
            // Two-line heading from the first two parts of xm_lc_gj.
            title = title + _xm_lc_gj[0] + "\r\n" + _xm_lc_gj[1];
            Paragraph paragraphT1 = new Paragraph(title, fontT1);
            paragraphT1.Alignment = Element.ALIGN_LEFT;
            document.Add(paragraphT1);

            document.Add(new Paragraph("", f2));

            //如果自定义了就按自定义的
            List<string> lb_lmpl = new List<string>();
            // The saved column order is used only when it lists more than ten names; each name is
            // looked up by name in dgv1.Columns, so every listed name must exist there. Hidden
            // columns and the memo and tiaoma columns are always left out.
            if (t_setup.Lb_lmpl != null && t_setup.Lb_lmpl.Count > 10)
            {
                for (int i = 0; i < t_setup.Lb_lmpl.Count; i++)
                {
                    if (dgv1.Columns[t_setup.Lb_lmpl[i]].Visible && t_setup.Lb_lmpl[i] != "memo" && t_setup.Lb_lmpl[i] != "tiaoma") { lb_lmpl.Add(t_setup.Lb_lmpl[i]); }
                }
            }
            else
            {
                for (int i = 0; i < dgv1.ColumnCount; i++)
                {
                    string item = dgv1.Columns[i].Name;
                    if (dgv1.Columns[i].Visible && item != "memo" && item != "tiaoma") { lb_lmpl.Add(item); }
                }
            }
            // Slot 0 is left unused; the widths of the chosen columns sit at 1..Count.
            int[] intKd = new int[lb_lmpl.Count + 1];
            for (int i = 0; i < lb_lmpl.Count; i++)
            {
                intKd[i + 1] = Convert.ToInt32(dgv1.Columns[lb_lmpl[i]].Width);
            }


            //计算整个列宽
            float sum = 0;
            int n = -1;
            float[] columnWidths5 = new float[lb_lmpl.Count];
            // Skips slot 0 so columnWidths5[k] is the width of lb_lmpl[k]. Example: widths 100 and
            // 200 give intKd [0,100,200], columnWidths5 [100,200] and sum 300.
            for (int i = 0; i < intKd.Length; i++)
            {
                if (i != 0)
                {
                    n = n + 1;
                    columnWidths5[n] = Convert.ToInt32(intKd[i]);
                    sum = sum + intKd[i];
                }
            }
            //解决表格超出规定宽度范围
            PdfPTable table = new PdfPTable(columnWidths5);
            // Pixels to points with the same 1.39 factor as the row heights; 300 px gives about
            // 215.8 pt. With 10 pt side margins an A4 page has 575 pt, about 799 px of grid width.
            table.TotalWidth = sum / 1.39f;
            // Without LockedWidth the TotalWidth above would not be applied.
            table.LockedWidth = true;

            //==单元格
            int n1_y = 700, len1 = 0;
            //添加表格表头文字
            for (int n1 = 0; n1 < lb_lmpl.Count; n1++)
            {
                Paragraph p1 = new Paragraph(dgv1.Columns[lb_lmpl[n1]].HeaderText, fontT2);
                p1.SetLeading(6f, 0.6f);
                PdfPCell c1 = new PdfPCell(p1);
                // 1 is centre alignment; vertical 5 is middle and 4 is top, so only these three
                // header columns are vertically centred.
                c1.HorizontalAlignment = 1;
                if (lb_lmpl[n1] == "bianhao" || lb_lmpl[n1] == "ZL" || lb_lmpl[n1] == "COMBO")
                {
                    c1.VerticalAlignment = 5;
                }
                else c1.VerticalAlignment = 4;
                c1.FixedHeight = 32;
                c1.BorderColor = new iTextSharp.text.BaseColor(0, 0, 255);
                table.AddCell(c1);
            }



            //总页数
            int allRow = 0;
            // Estimates the page total printed in every footer by replaying the break rule, with
            // 32 pt held back for the header row. Example: 50 px rows are about 35.97 pt; on the
            // first page 18 rows reach 647.5 pt and a 19th would reach 683.5 > 668, so 18 rows
            // fit; later pages (738 pt) take 20.
            float allHeight = 0;
            for (int i = 0; i < dgv1.Rows.Count - 1; i++)
            {
                allHeight += dgv1.Rows[i].Height / 1.39f;
                // The last data row always closes the final page, so one data row gives a total of
                // 1.
                if (i == dgv1.Rows.Count - 2)
                {
                    allRow++;
                    allHeight = 0;
                }
                else if (allHeight + dgv1.Rows[i + 1].Height / 1.39f > n1_y - 32)
                {
                    n1_y = 770;
                    allRow++;
                    allHeight = 0;
                }
            }
            // The estimate raised the budget to 770, so it is reset for the real pass.
            n1_y = 700;

            //添加单元格内容数据
            for (int n1 = 0; n1 < dgv1.Rows.Count - 1; n1++)
            {
                //进度条
                toolStripProgressBar1.Value += 1;
                for (int i = 0; i < lb_lmpl.Count; i++)
                {
                    PdfPCell c1;
                    // With Dyzl off, the XH column stays in the layout but its cells are left
                    // blank.
                    if (lb_lmpl[i] == "XH" && !t_setup.Dyzl)
                    {
                        c1 = new PdfPCell(new Paragraph(""));
                        c1.FixedHeight = dgv1.Rows[n1].Height / 1.39f;
                        c1.BorderColor = new iTextSharp.text.BaseColor(0, 0, 255);
                        table.AddCell(c1);
                    }
                    else if (lb_lmpl[i] != "bianhao")
                    {
                        Paragraph p1 = null;
                        // A null cell value leaves p1 null, so the cell is created without text.
                        if (dgv1[lb_lmpl[i], n1].Value != null)
                        {
                            string data = dgv1[lb_lmpl[i], n1].Value.ToString();
                            if (lb_lmpl[i] == "MC")
                            {
                                p1 = new Paragraph(data, f3);
                            }
                            else if (lb_lmpl[i] == "GG")
                            {
                                // Long values of more than 26 characters drop from 12 pt to 10 pt.
                                if (data.Length > 26)
                                    p1 = new Paragraph(data, font);
                                else p1 = new Paragraph(data, fontT2);
                            }
                            else if (lb_lmpl[i] == "YQGJADD" || lb_lmpl[i] == "YPADD" || lb_lmpl[i] == "YJADD")
                            {
                                p1 = new Paragraph(data, font_ST);
                            }
                            else
                            {
                                p1 = new Paragraph(data, fontT2);
                            }

                        }
                        c1 = new PdfPCell(p1);
                        c1.HorizontalAlignment = 1;
                        c1.VerticalAlignment = 5;
                        c1.FixedHeight = dgv1.Rows[n1].Height / 1.39f;
                        c1.BorderColor = new iTextSharp.text.BaseColor(0, 0, 255);
                        table.AddCell(c1);
                    }
                    else
                    {
                        // Concatenating with "" turns a null value into an empty string, so null
                        // and empty both take the placeholder branch.
                        if ("" + dgv1["bianhao", n1].Value != "")
                        {
                            // The diagram is drawn onto a white 179 px bitmap one pixel shorter
                            // than the row, then embedded as a PNG.
                            Bitmap bm = new Bitmap(179, dgv1.Rows[n1].Height - 1);
                            Graphics g = Graphics.FromImage(bm);
                            g.Clear(Color.White);
                            lis = List_diagram.ExRead(dgv1["bianhao", n1].Value + "");
                            // Centres the drawing vertically using the larger of the diagram
                            // height and Lb_hg. Example: row 60, diaHeight 40, Lb_hg 30 gives (60
                            // − 40) / 2 = 10; a taller diagram gives a negative offset.
                            int offY = (dgv1.Rows[n1].Height - Math.Max(lis.diaHeight, t_setup.Lb_hg)) / 2;
                            lis.DiagramPaint(g, 0, offY, true);

                            System.IO.MemoryStream png = new System.IO.MemoryStream(); bm.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                            Image m_ZLpng = iTextSharp.text.Image.GetInstance(png.ToArray());
                            // The true flag makes the image scale to fit the cell.
                            c1 = new PdfPCell(m_ZLpng, true);
                            c1.Padding = 1f;
                            c1.VerticalAlignment = 1;
                            c1.HorizontalAlignment = 1;
                            c1.BorderColor = new iTextSharp.text.BaseColor(0, 0, 255);
                            c1.FixedHeight = dgv1.Rows[n1].Height / 1.39f;
                            table.AddCell(c1);
                        }
                        else
                        {
                            // This placeholder cell uses the default font and no fixed height.
                            c1 = new PdfPCell(new Phrase("关系图为空"));
                            c1.BorderColor = new iTextSharp.text.BaseColor(0, 0, 255);
                            table.AddCell(c1);
                        }
                    }
                }

                // Rows.Count - 2 is the last exported row, because the final grid row is skipped.
                if (n1 == dgv1.Rows.Count - 2)//最后一行
                {
                    //表尾
                    len1 += 1;
                    document.Add(table);//直接追加表格
                    string bottomstr = "";
                    // An underscore after the first character splits Lb_yj into two parts, each
                    // followed by spaces, plus four extra spaces when a part is short (under 5 or
                    // 10 characters); otherwise the whole text is used.
                    if (t_setup.Lb_yj.IndexOf('_') > 0)
                    {
                        string[] arrYj = t_setup.Lb_yj.Split('_');
                        bottomstr += arrYj[0] + "          ";
                        if (arrYj[0].Length < 5) bottomstr += "    ";
                        bottomstr += arrYj[1] + "          ";
                        if (arrYj[1].Length < 10) bottomstr += "    ";
                    }
                    else
                    {
                        bottomstr += t_setup.Lb_yj + "     ";
                    }

                    string time = "";
                    // Without the date, spaces are added in its place to keep the footer layout
                    // similar.
                    if (t_setup.Dysj) time = DateTime.Now.ToString("yyyy年M月");
                    else bottomstr += "        ";
                    bottomstr += "       第 " + len1 + "页，共 " + allRow + "页   " + time;

                    Paragraph p3 = new Paragraph(bottomstr, fontT2);
                    p3.SetLeading(10f, 1f);
                    p3.Alignment = Element.ALIGN_CENTER;
                    document.Add(p3);
                }
                else if ((table.TotalHeight) + dgv1.Rows[n1 + 1].Height / 1.39f > n1_y)
                {                                       //如果剩余空间放不下了


                    len1 += 1;
                    // Every page after the first gets the larger 770 pt budget.
                    n1_y = 770;
                    document.Add(table);
                    //===表底
                    string bottomstr = "";
                    if (t_setup.Lb_yj.IndexOf('_') > 0)
                    {
                        string[] arrYj = t_setup.Lb_yj.Split('_');
                        bottomstr += arrYj[0] + "              ";
                        if (arrYj[0].Length < 5) bottomstr += "    ";
                        bottomstr += arrYj[1] + "            ";
                        if (arrYj[1].Length < 10) bottomstr += "    ";
                    }
                    else
                    {
                        bottomstr += t_setup.Lb_yj + "              ";
                    }

                    string time = "";
                    if (t_setup.Dysj) time = DateTime.Now.ToString("yyyy年M月");
                    else bottomstr += "        ";
                    bottomstr += "      第 " + len1 + "页，共 " + allRow + "页  " + time;

                    Paragraph p3 = new Paragraph(bottomstr, fontT2);
                    p3.Alignment = Element.ALIGN_CENTER;
                    p3.SetLeading(10f, 1f);
                    document.Add(p3);

                    document.NewPage();

                    document.Add(new Paragraph("", f2));

                    // The new table takes the same widths and locked total width, so columns line
                    // up across pages.
                    table = new PdfPTable(columnWidths5);
                    table.TotalWidth = sum / 1.39f;
                    table.LockedWidth = true;


                    //添加表格表头文字
                    for (int n11 = 0; n11 < lb_lmpl.Count; n11++)
                    {
                        // Repeated headers are all vertically centred and have no custom leading,
                        // unlike the first-page header.
                        Paragraph p1 = new Paragraph(dgv1.Columns[lb_lmpl[n11]].HeaderText, fontT2);
                        PdfPCell c1 = new PdfPCell(p1);
                        c1.HorizontalAlignment = 1;
                        c1.VerticalAlignment = 5;
                        c1.FixedHeight = 32;
                        c1.BorderColor = new iTextSharp.text.BaseColor(0, 0, 255);
                        table.AddCell(c1);
                    }
                }
            }
        }
#region 仅保存封面库存汇总表
        /// <summary>
        /// 仅保存封面库存汇总表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Pdf_Only_Cover( DataGridView dgv3, string[] arrStr,ToolStripProgressBar toolStripProgressBar1)
        {
            // Writes only the cover page, using the summary grid and cover texts.
            this.dgv3 = dgv3;
            this.arrStr = arrStr;

            // Same two-row minimum that Pdf_Page requires before adding a cover.
            if (dgv3.RowCount < 2)
            {
                MessageBox.Show("没有要导出的数据！");
                return;
            }

            //设置文件名
            if (arrStr[1] != "" && arrStr[2] != "")
            {
                // Example: arrStr[1] "X1" and arrStr[2] "2" give "X1-2套-版本"; if either is empty, a
                // fixed default name is used.
                fileName = arrStr[1] + "-" + arrStr[2] + "套-" + "版本";
            }
            else
            {
                fileName = "库存汇总表";
            }
            string mySaveFileName = Save_Pdf();
            if (mySaveFileName == "") { return; }

            // Two steps: one once the file is chosen, one after the document is closed.
            toolStripProgressBar1.Maximum = 2;
            toolStripProgressBar1.Value = 0;
            toolStripProgressBar1.Visible = true;
            toolStripProgressBar1.Value =1;
            //创建文档大小、创建文档对象writer实例
            iTextSharp.text.Document doc = new iTextSharp.text.Document(PageSize.A4, 10, 10, 20, 5);
            PdfWriter.GetInstance(doc, new System.IO.FileStream(mySaveFileName, System.IO.FileMode.Create));
            doc.Open();
            Pdf_Cover(doc);
            doc.Close();
            toolStripProgressBar1.Value = 2;
            toolStripProgressBar1.Visible = false;
            System.Diagnostics.Process.Start(path);
        }
#endregion
        /// <summary>
        /// Writes the cover page at the document's current position: header text, two logos,
        /// underlined title and stage fields, a table copied from dgv3, the lines of arrStr[3], and
        /// a right-aligned year. Reads arrStr indexes 0–3 and 5, so arrStr needs at least six
        /// entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Pdf_Cover(iTextSharp.text.Document document)
        {
            //声明字体
            BaseFont baf_songT = null;
            BaseFont baf_hei = null;
            string msg = "";
            try
            {
                msg = @"c:\\WINDOWS\\Fonts\\SIMSUN.TTC";
                baf_songT = BaseFont.CreateFont(@"c:\\WINDOWS\\Fonts\\SIMSUN.TTC,1", BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
                msg = @"c:\\WINDOWS\\Fonts\\SIMHEI.TTF";
                baf_hei = BaseFont.CreateFont(@"c:\\WINDOWS\\Fonts\\SIMHEI.TTF", BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
            }
            catch (Exception)
            {
                MessageBox.Show("找不到文件：\r\n" + msg + "\r\n请将此文件拷贝至'C:\\Windows\\Fonts'文件夹下", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Font font = new Font(baf_songT, 12);
            Font fontT2 = new Font(baf_songT, 14);
            Font fontT3 = new Font(baf_songT, 14, Font.UNDERLINE);
            Font font_S = new Font(baf_hei, 12);
            //图纸目录封面
            //输出文档和打开一个新页
            document.Add(new Paragraph("===", fontT2));
            document.Add(new Paragraph("                                                     ", fontT2));
            string title1 = "                            " + arrStr[0];//名称
            document.Add(new Paragraph(title1, fontT2));

            document.Add(new Paragraph("                                               ", fontT2));
            document.Add(new Paragraph("                                                     ", fontT2));
            //logo
            string strError="";
            // Both logos share one try block, so if the first image fails to load the second is
            // not added; strError names the image being loaded.
            try
            {
            strError="项目logo.png";
            Image logo = Image.GetInstance(System.Windows.Forms.Application.StartupPath + @"\\项目logo.png");
            logo.Alignment = Element.ALIGN_RIGHT;
            // The first logo is pinned at absolute coordinates; the second is placed in the text
            // flow.
            logo.SetAbsolutePosition(480f, 720f);//logo位置
            logo.ScalePercent(50f);//调整logo大小
            document.Add(logo);
            strError="WELVOVEX logo.png";
            string fmPathPngTU = System.Windows.Forms.Application.StartupPath + @"\\WELVOVEX logo.png";
            // Fmdwmc overrides the default second logo only when it names an existing file.
            if(System.IO.File.Exists(t_setup.Fmdwmc)) fmPathPngTU =t_setup.Fmdwmc;
            Image logo2 = Image.GetInstance(fmPathPngTU);
            logo2.Alignment = Element.ALIGN_CENTER;
            logo2.ScalePercent(75f);//调整logo大小
            document.Add(logo2);
            }
            catch (Exception)
            {
                MessageBox.Show("未找到文件：libs\\RENREDOR\\图标\\" +strError+ "\r\nWELVOVEX", ":)", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            document.Add(new Paragraph("                     ", fontT2));
            document.Add(new Paragraph("                     ", fontT2));
            document.Add(new Paragraph("                     ", fontT2));


            Phrase phrStr1 = new Phrase("标题 #    ", fontT2);
            Phrase phrStr2 = new Phrase(arrStr[1], fontT3);
            Paragraph paraStr = new Paragraph();
            paraStr.Add(phrStr1);
            paraStr.Add(phrStr2);

            // Pads the underline after the value with one ten-space underlined phrase for each
            // character short of 10. Example: a two-character value gets 8 phrases (80 underlined
            // spaces); values of 10 or more characters get none.
            int addNum = 0;
            if (10 - arrStr[1].Length > 0)
            {
                addNum = 10 - arrStr[1].Length;
                for (int i = 0; i < addNum; i++)
                {
                    Phrase phr3 = new Phrase("          ", fontT3);
                    paraStr.Add(phr3);
                }
            }
            document.Add(paraStr);


            document.Add(new Paragraph(" ", fontT2));//换行
            Phrase phrStr_1 = new Phrase("阶段 #    ", fontT2);
            Phrase phrStr_2 = new Phrase(arrStr[2], fontT3);
            Paragraph paraStr_1 = new Paragraph();
            paraStr_1.Add(phrStr_1);
            paraStr_1.Add(phrStr_2);
            // Same padding rule for the stage value.
            if (10 - arrStr[2].Length > 0)
            {
                addNum = 10 - arrStr[2].Length;
                for (int i = 0; i < addNum; i++)
                {
                    Phrase phr3 = new Phrase("          ", fontT3);
                    paraStr_1.Add(phr3);
                }
            }
            document.Add(paraStr_1);



            document.Add(new Paragraph(" ", fontT2));//换行
            document.Add(new Paragraph(" ", fontT2));//换行

            //创建一个表格对象
            //按显示列设置列宽set the columns width
            float[] columnWidthsT = new float[dgv3.ColumnCount];
            for (int mlb = 0; mlb < dgv3.ColumnCount; mlb++)
            {
                columnWidthsT[mlb] = (float)dgv3.Columns[mlb].Width;
            }

            PdfPTable fengmianTable = new PdfPTable(columnWidthsT);
            for (int mlb = 0; mlb < dgv3.ColumnCount; mlb++)
            {
                Font ftext;
                // Columns from index 2 up to the second-to-last use the heiti font in the header;
                // the first two and the last use songti. Example: with 5 columns, indexes 2 and 3.
                if (mlb > 1 && mlb < dgv3.ColumnCount - 1)
                {
                    ftext = font_S;
                }
                else
                {
                    ftext = font;
                }
                PdfPCell cell = new PdfPCell(new Paragraph(dgv3.Columns[mlb].HeaderText, ftext));
                cell.HorizontalAlignment = 1;
                cell.VerticalAlignment = 5;
                cell.FixedHeight = 30;
                cell.BorderColor = new iTextSharp.text.BaseColor(0, 0, 255);
                fengmianTable.AddCell(cell);
            }

            for (int mlbr = 0; mlbr < dgv3.RowCount; mlbr++)
            {
                for (int mlb = 0; mlb < dgv3.ColumnCount; mlb++)
                {
                    string DataT;
                    // Null cells become empty strings, so every row writes exactly ColumnCount
                    // cells and the table stays aligned.
                    if (dgv3[mlb, mlbr].Value != null) { DataT = dgv3[mlb, mlbr].Value.ToString(); }
                    else { DataT = ""; }
                    PdfPCell cell = new PdfPCell(new Paragraph(DataT, font));
                    cell.HorizontalAlignment = 1;
                    cell.VerticalAlignment = 5;
                    cell.BorderColor = new iTextSharp.text.BaseColor(0, 0, 255);
                    cell.FixedHeight = 30;
                    fengmianTable.AddCell(cell);
                }
            }
            document.Add(fengmianTable);
            // Each line of arrStr[3] becomes its own indented paragraph; splitting on
            // Environment.NewLine means only that line-break sequence starts a new line.
            string[] sj = arrStr[3].Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            for (int i = 0; i < sj.Length; i++)
            {
                document.Add(new Paragraph("           " + sj[i], font));
            }

            document.Add(new Paragraph(" ", fontT2));
            document.Add(new Paragraph(" ", fontT2));
            document.Add(new Paragraph(" ", fontT2));
            // arrStr[5] is followed by the year character and aligned right at the bottom of the
            // cover.
            Paragraph paraTime = new Paragraph(arrStr[5] + "年", font);
            paraTime.Alignment = Element.ALIGN_RIGHT;
            document.Add(paraTime);
        }

        /// <summary>
        /// Shows a PDF save dialog preset with fileName and a folder under the startup path, with
        /// an overwrite prompt. Returns the chosen path and stores it in path, or returns "" on
        /// cancel and leaves path unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string Save_Pdf()
        {
            string FilePath = "";
            System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
            string aa = System.Windows.Forms.Application.StartupPath + @"\\导出\\WELVOVEX";
            sfd.InitialDirectory = aa;
            sfd.Filter = "PDF文件(*.pdf)|*.pdf";
            sfd.Title = "请选择图纸的保存字段";
            sfd.RestoreDirectory = true;
            sfd.OverwritePrompt = true;
            sfd.FileName = fileName;
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                FilePath = sfd.FileName;
                path = FilePath;
            }
            return FilePath;
        }
    }
}
