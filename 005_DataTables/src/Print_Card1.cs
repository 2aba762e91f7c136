/*
 * Prints grid rows as cards, ten per page in two columns of five. Each card shows the header
 * title, a bracketed number, a diagram read from the row's "bianhao" text and several other row
 * fields. HeadTextSplit parses the semicolon-separated header and, when the whole table is
 * printed, rebuilds dgvPrint from the usable rows. ComputeTotalPage counts pages of ten rows, and
 * YeMaFanWei clamps the page range and cuts dgvPrint down to those rows. dgvPrinter_PrintPage
 * draws one page per call, advancing the shared currentRow and currentPage until the rows run out;
 * because several methods replace dgvPrint, each works on the grid the earlier ones left.
 */
using Ediagram;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace DataTables
{
    public class Print_Card1 : Print_Base
    {
        /// <summary>
        /// Used only for TextToInt, which turns the last four characters of "bianhao" into the
        /// bracketed number.
        /// </summary>
        MingXiBiao met;
        /// <summary>
        /// Thin blue pen for the card borders and the divider line inside each card.
        /// </summary>
        Pen p;
        string bh;
        string xm_lc_gj;
        Ediagram.List_diagram lis;

        public Print_Card1()
        {
            met = new MingXiBiao();
            p = new Pen(Brushes.Blue, 0.5f);
            bh = "";
            xm_lc_gj = "";
        }

        public override void HeadTextSplit()
        {
            // HeadText needs at least three ';'-separated parts, or the indexing throws
            // IndexOutOfRangeException. Part 0 is kept as the flag that PrintPage compares with
            // "是", and parts 1 and 2 become the title drawn on every card.
            string[] test = HeadText.Split(new char[] { ';' });
            bh = test[0];
            // 设备表作此修改 设定用户最多可以定义三组参数
            xm_lc_gj = test[1] + ",    " + test[2];
            PLeft = 30; PTop = 30; PBottom = 60;
            StrFormat.Alignment = StringAlignment.Center;
            StrFormat.LineAlignment = StringAlignment.Center;
            StrFormat.Trimming = StringTrimming.EllipsisCharacter;
            //打印全部数据时删除表中隐藏列的行
            bool Ishidden = false;
            // The grid's last row is left out of this scan, as it is in the copy loop below and in
            // ComputeTotalPage.
            for (int i = 0; i < dgvPrint.RowCount - 1; i++)
            {
                // One hidden row or one row with an empty "bianhao" is enough to rebuild the whole grid
                // below, so the scan stops at the first match.
                if (dgvPrint.Rows[i].Visible == false || "" + dgvPrint["bianhao", i].Value == "")
                {
                    Ishidden = true;
                    break;
                }
            }
            // With PrintRange.Selection the grid is kept as it is, even if it has hidden or
            // numberless rows.
            if (Ishidden && dlgPrint.PrinterSettings.PrintRange != PrintRange.Selection)
            {
                MingXiBiao mingBiao = new MingXiBiao();
                mingBiao.t_setup = this.t_setup;
                mingBiao.NewTable();
                // The copy is filled by column index j, so it relies on NewTable, run with the
                // same t_setup, giving the same column order as dgvPrint.
                DataGridView dgv = mingBiao;
                int rowCount = 0;
                for (int i = 0; i < dgvPrint.RowCount - 1; i++)
                {
                    if (dgvPrint.Rows[i].Visible && "" + dgvPrint["bianhao", i].Value != "")
                    {
                        dgv.Rows.Add();
                        // Row heights are copied because PrintPage uses each row's height to place
                        // the diagram vertically.
                        dgv.Rows[rowCount].Height = dgvPrint.Rows[i].Height;
                        for (int j = 0; j < dgvPrint.ColumnCount; j++)
                        {
                            dgv.Rows[rowCount].Cells[j].Value = dgvPrint.Rows[i].Cells[j].Value;
                        }
                        rowCount++;
                    }
                }
                dgvPrint = dgv;
            }
        }

        /// <summary>
        /// 计算页数；
        /// </summary>
        public override void ComputeTotalPage()
        {
            // Adding 0.499 before rounding works as a ceiling for whole row counts. For example,
            // 23 rows gives 2.3 + 0.499 = 2.799, which rounds to 3 pages; 20 rows gives 2.499,
            // which rounds to 2; 0 rows gives 0.
            totalPage = (int)Math.Round(((dgvPrint.RowCount - 1) / 10d) + 0.499, 0);
        }

        /// <summary>
        /// 判断打印页码范围
        /// </summary>
        public override void YeMaFanWei()
        {
            // endPage is limited to totalPage before staPage is compared with it.
            if (staPage == 0) staPage = 1; //开始页为0则强制为1；
            if (endPage > totalPage) endPage = totalPage; //结束页大于总页数则强制为总页数；
            if (staPage > endPage) staPage = endPage; //开始页数大于结束页则强制为结束页码；
            // st is the first row index of staPage. en is the last row of endPage, capped at the
            // last data row (RowCount - 2). Example: pages 2–3 with RowCount 24 give st = 10 and
            // en = min(29, 22) = 22, so rows 10–22 are copied.
            int st = (staPage - 1) * 10;
            int en = Math.Min(endPage * 10 - 1, dgvPrint.RowCount - 2);
            DataGridView dgv = new DataGridView();
            // Cloned columns keep their names, so PrintPage can still find cells by names such as
            // "bianhao" or "zhouhao" in the trimmed grid.
            foreach (DataGridViewColumn col in dgvPrint.Columns)
            {
                dgv.Columns.Add((DataGridViewColumn)col.Clone());
            }
            int sum = 0;
            for (int i = st; i < en + 1; i++)
            {
                dgv.Rows.Add();
                dgv.Rows[sum].Height = dgvPrint.Rows[i].Height;
                for (int j = 0; j < dgvPrint.ColumnCount; j++)
                {
                    dgv.Rows[sum].Cells[j].Value = dgvPrint.Rows[i].Cells[j].Value;
                }
                sum++;
            }
            dgvPrint = dgv;
            // Starting from staPage makes the footer show the original page numbers of the
            // selected range.
            currentPage = staPage;
        }

        /// <summary>
        /// 绘制页码
        /// </summary>
        public override void dgvPrinter_PrintPage(object sende, PrintPageEventArgs e)
        {
            Font lbfont;
            int x = 0;  //水平距离
            String s = "";
            RectangleF rectf;  //文字位置的矩形对象
            int j = 0;
            int h = 0;
            int l = 0;
            Font xmfont = new Font("幼圆", 14, FontStyle.Bold);
            // The title and the Lb_lpyj text are measured once per page. Half of each width is
            // subtracted from the card centre (strx + 175 on a 350-wide card) to centre them.
            SizeF fnSize = e.Graphics.MeasureString(xm_lc_gj, xmfont);
            int XmX = (int)fnSize.Width / 2;
            Font lpfont = new Font("幼圆", 10, FontStyle.Regular);
            SizeF lpSize = e.Graphics.MeasureString(this.t_setup.Lb_lpyj, lpfont);
            int yjX = (int)lpSize.Width / 2;
            // j numbers the card slots 0–9 on this page; h = j / 2 is the card row and l = j % 2
            // the column. Example: j = 5 gives h = 2 and l = 1, so the card is drawn at (PLeft +
            // 400, PTop + 440).
            while (j < 10 && currentRow < dgvPrint.RowCount)
            {
                h = j / 2;
                l = j % 2;
                String qr = "" + dgvPrint["bianhao", currentRow].Value;
                // Only a "bianhao" value longer than 20 characters is drawn; other rows still use up a
                // card slot, leaving a gap.
                if (qr.Length > 20 && "" + dgvPrint["bianhao", currentRow].Value != "")
                {
                    String dj = "";
                    // When the header flag is "是" the number in brackets comes from the last four
                    // characters of "bianhao", otherwise from "xh".
                    if (this.bh != "是")
                    {
                        dj = "" + dgvPrint["xh", currentRow].Value;
                    }
                    else
                    {
                        String bhh = "" + dgvPrint["bianhao", currentRow].Value;
                        // Only values longer than 20 characters reach this branch, so taking the
                        // last four characters cannot go out of range.
                        dj = ("" + met.TextToInt(bhh.Substring(bhh.Length - 4)));
                    }
                    int strx = PLeft + 400 * l;
                    int stry = PTop + 220 * h;
                    e.Graphics.DrawRectangle(p, strx, stry, 350, 180);
                    if (this.t_setup.Lb_lpyj != "") e.Graphics.DrawString(this.t_setup.Lb_lpyj, lpfont, DrawBrush, strx + 175 - yjX, stry + 183);
                    e.Graphics.DrawLine(p, strx + 10, stry + 120, strx + 340, stry + 120);
                    e.Graphics.DrawString(xm_lc_gj, xmfont, DrawBrush, strx + 175 - XmX, stry + 15);
                    fnSize = e.Graphics.MeasureString("(" + dj + ")", xmfont);
                    int fnX = (int)fnSize.Width / 2;
                    e.Graphics.DrawString("(" + dj + ")", xmfont, DrawBrush, strx + 35 - fnX, stry + 40);
                    lis = Ediagram.List_diagram.ExRead(qr);
                    lis.ChangeBili(1.2);
                    // bili is half the gap between the row height and the larger of the diagram
                    // height and Lb_hg; it is negative when the row is shorter.
                    int bili = (dgvPrint.Rows[currentRow].Height - Math.Max(lis.diaHeight, t_setup.Lb_hg)) / 2;
                    lis.DiagramPaint(e.Graphics, strx + 65, stry + 50 + bili, true);
                    e.Graphics.DrawString("批次批量:", new Font("宋体", 9, FontStyle.Regular), DrawBrush, strx + 280, stry + 50);
                    e.Graphics.DrawString("" + dgvPrint["shuliang", currentRow].Value, new Font("宋体", 14, FontStyle.Regular), DrawBrush, strx + 285, stry + 65);
                    s = "" + dgvPrint["guige", currentRow].Value;
                    // The width is measured with the 14-point bold font, then the text is centred
                    // about strx + 35 with the regular font.
                    fnSize = e.Graphics.MeasureString(s, xmfont);
                    x = (int)fnSize.Width / 2;
                    e.Graphics.DrawString(s, new Font("宋体", 14, FontStyle.Regular), DrawBrush, strx + 35 - x, stry + 65);
                    s = "" + dgvPrint["wanqu", currentRow].Value + "工序";
                    fnSize = e.Graphics.MeasureString(s, xmfont);
                    x = (int)fnSize.Width / 2;
                    e.Graphics.DrawString(s, new Font("宋体", 14, FontStyle.Regular), DrawBrush, strx + 40 - x, stry + 90);
                    if ("" + dgvPrint["zhouhao", currentRow].Value != "")
                    {
                        s = "" + dgvPrint["zhouhao", currentRow].Value;
                        Font font1 = dgvPrint["zhouhao", currentRow].InheritedStyle.Font;
                        RectangleF rectf1 = new RectangleF(strx + 30, stry + 125, dgvPrint.Columns["zhouhao"].Width, 44);
                        // Values longer than 26 characters fall back to 9-point 宋体; shorter ones
                        // keep the cell's own inherited font. The box width comes from the grid
                        // column's width.
                        if (s.Length > 26)
                            e.Graphics.DrawString(s, new Font("宋体", 9, FontStyle.Regular), DrawBrush, rectf1, StrFormat);
                        else
                            e.Graphics.DrawString(s, font1, DrawBrush, rectf1, StrFormat);
                    }
                    if ("" + dgvPrint["biaoqian", currentRow].Value != "")
                    {
                        s = "" + dgvPrint["biaoqian", currentRow].Value;
                        Font font1 = dgvPrint["biaoqian", currentRow].InheritedStyle.Font;
                        RectangleF rectf1 = new RectangleF(strx + 150, stry + 125, dgvPrint.Columns["biaoqian"].Width, 50);
                        if (s.Length > 26)
                            e.Graphics.DrawString(s, new Font("宋体", 9, FontStyle.Regular), DrawBrush, rectf1, StrFormat);
                        else
                            e.Graphics.DrawString(s, font1, DrawBrush, rectf1, StrFormat);
                    }
                }
                j++;
                currentRow++;
            }
            // The page counter moves forward before the footer is drawn, so the footer shows
            // currentPage - 1, the page just drawn.
            currentPage++;
            lbfont = new Font("宋体", 12, FontStyle.Regular);
            // IndexOf > 0 needs an underscore that is not the first character. Only the first two
            // split parts are drawn, at two fixed offsets.
            if (t_setup.Lb_yj.IndexOf('_') > 0)
            {
                string[] yjinfo = t_setup.Lb_yj.Split('_');
                e.Graphics.DrawString(yjinfo[0], lbfont, DrawBrush, PLeft + 25, PHeigh - PBottom + 5);
                e.Graphics.DrawString(yjinfo[1], lbfont, DrawBrush, PLeft + 230, PHeigh - PBottom + 5);
            }
            else
            {
                e.Graphics.DrawString(t_setup.Lb_yj, lbfont, DrawBrush, PLeft + 25, PHeigh - PBottom + 5);
            }
            e.Graphics.DrawString("打印日期:" + (currentPage - 1) + "/" + totalPage + "页" + time, lbfont, DrawBrush, e.PageBounds.Width / 2 + 90, PHeigh - PBottom + 5);
            // More pages are requested only while currentRow is before the last grid row.
            if (currentRow < dgvPrint.RowCount - 1)
            {
                e.HasMorePages = true;
            }
            else
            {
                // Restoring PTop, currentRow and currentPage lets the same object print again from
                // the start. dayin goes up by one for each finished run.
                PTop = 30;    //将页离顶部的边距恢复原值；
                currentRow = 0;
                currentPage = 1;
                e.HasMorePages = false;
                dayin++;
            }
        }
    }
}
