/*
 * Prints a grid-backed table page by page: an optional cover, a title block, a header row, then
 * data rows that can be plain cells, merged full-width text or image rows, or cells with a
 * diagram. HeadTextSplit must run first, because it parses the header text, sets the margins and
 * builds the column list and width table that every later method reads. ComputeTotalPage and
 * YeMaFanWei walk the rows with the same fit-to-page height test as dgvPrinter_PrintPage, so page
 * counts and row ranges agree with what is printed. YeMaFanWei can swap dgvPrint for a copy that
 * holds only the rows of the chosen page range. dgvPrinter_PrintPage keeps currentRow and
 * currentPage between calls and resets them after the last page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Ediagram;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;
using System.Drawing.Printing;

namespace DataTables
{
    public class Print_Table : Print_Base
    {
        #region 变量

        System.Drawing.SolidBrush DrawBrush1 = new System.Drawing.SolidBrush(Color.FromArgb(150, 150, 150));
        /// <summary>
        /// Thin pen used for every grid line: header borders, row borders and column separators.
        /// </summary>
        System.Drawing.Pen p = new System.Drawing.Pen(Brushes.Blue, 0.5f);

        /// <summary>
        /// The three ';'-separated parts of HeadText, filled by HeadTextSplit and drawn by
        /// DaYinBiaoTi.
        /// </summary>
        string bh = "";
        string xm = "";
        string lc_gj = "";

        List<string> colName;
        /// <summary>
        /// Entry 0 holds the left margin and entry m+1 holds the scaled width of colName[m], so
        /// adding entries 0..j gives the left x of column j.
        /// </summary>
        int[] colWidth;
        /// <summary>
        /// X position of the table's right edge, equal to PLeft plus the sum of all column widths.
        /// </summary>
        int Right;
        Font[] colFont;

        /// <summary>
        /// Top margin kept apart from PTop, because DaYinBiaoTi moves PTop down by the title height
        /// and each page has to start again from this value.
        /// </summary>
        int top = 0;

        /// <summary>
        /// Cover-page flag: it is set once the cover has printed, so the next PrintPage call goes
        /// on to the table, and it is cleared when the job ends.
        /// </summary>
        bool boo = false;
        /// <summary>
        /// Row properties read from the current row's tiaoma cell; set again for each row, or null
        /// when the value is short.
        /// </summary>
        RowProp rowProp;
        List_diagram lis; //画按合并图
        /// <summary>
        /// Separator entries from t_setup.Dyhfgx; a yxjg cell gets a top border only when its text
        /// contains one of them.
        /// </summary>
        string[] hfgx = null;
        #endregion

        /// <summary>
        /// 拆分表头信息，计算边距与列宽
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void HeadTextSplit()
        {
            var tempstr = HeadText;

            // HeadText must have at least three ';'-separated parts, or the indexing below throws.
            var spl = tempstr.Split(';');
            bh = spl[0];
            xm = spl[1];
            lc_gj = spl[2];

            // Each margin setting is multiplied by 3.98 and rounded with met.ceiling to get the
            // drawing coordinates used for the page.
            PTop = met.ceiling(t_setup.Lb_ymsbj * 3.98, 1);
            PBottom = met.ceiling(t_setup.Lb_ymxbj * 3.98, 1);
            PLeft = met.ceiling(t_setup.Lb_ymzbj * 3.98, 1);
            // Save the top margin so later pages and DaYinBiaoTi can reset PTop to it.
            this.top = PTop;
            StrFormat.Alignment = StringAlignment.Center;
            StrFormat.LineAlignment = StringAlignment.Center;
            StrFormat.Trimming = StringTrimming.EllipsisCharacter;
            // With time printing off, the footer shows only the page number, and its x offset is
            // chosen from whether time is empty.
            if (!t_setup.Dysj)
                time = "";

            hfgx = t_setup.Dyhfgx.Split(',');

            #region 表格视觉效果

            colName = new List<string>();
            // The saved column order is used only when it holds more than 10 names; otherwise the
            // grid's own column order is used. Either way hidden columns and the memo and tiaoma
            // columns are left out.
            if (t_setup.Lb_lmpl != null && t_setup.Lb_lmpl.Count > 10)//如果非空
            {
                for (int i = 0; i < t_setup.Lb_lmpl.Count; i++)
                {
                    // Each saved name must exist as a grid column, since the lookup is by name.
                    if (dgvPrint.Columns[t_setup.Lb_lmpl[i]].Visible &&
                        t_setup.Lb_lmpl[i] != "memo" && t_setup.Lb_lmpl[i] != "tiaoma")
                    {
                        colName.Add(t_setup.Lb_lmpl[i]);
                    }
                }
            }
            else
            {
                for (int i = 0; i < dgvPrint.ColumnCount; i++)
                {
                    string tmp = dgvPrint.Columns[i].Name;
                    if (dgvPrint.Columns[i].Visible &&
                        tmp != "memo" && tmp != "tiaoma")
                    {
                        colName.Add(tmp);
                    }
                }
            }
            // One extra slot so that index 0 can carry the left margin.
            colWidth = new int[colName.Count + 1];
            colFont = new Font[colName.Count];

            var sum1 = 0;
            for (int m = 0; m < colName.Count; m++)
            {
                // Screen widths are divided by Publics.EssInfo.xtxsbl and rounded up to page
                // units; row heights use the same scaling everywhere below.
                colWidth[m + 1] = met.ceiling(dgvPrint.Columns[colName[m]].Width / Publics.EssInfo.xtxsbl, 1);
                colFont[m] = dgvPrint.Columns[colName[m]].InheritedStyle.Font;
                sum1 += colWidth[m + 1];
            }
            // Centering example: PWidth 800 and total width 600 give PLeft 100 and Right 700.
            if (t_setup.Spjz)
                PLeft = (PWidth - sum1) / 2;
            Right = sum1 + PLeft;
            colWidth[0] = PLeft;

            //把隐藏的行删除
            var boo = false;
            // The scan and the copy below stop at RowCount - 1, the same last-row bound every row
            // loop in this class uses.
            for (int i = 0; i < dgvPrint.RowCount - 1; i++)
            {
                if (!dgvPrint.Rows[i].Visible)
                {
                    boo = true;
                    break;
                }
            }
            //如果有隐藏行,重新建立一个datagridview;
            if (boo && base.dlgPrint.PrinterSettings.PrintRange != PrintRange.Selection)
            {
                MingXiBiao exam = new MingXiBiao();//实例化
                exam.t_setup = this.t_setup;//传递值
                exam.NewTable();//调用
                var dgvPri = exam;//彻底传递值

                int ss = 0;
                for (int i = 0; i < dgvPrint.RowCount - 1; i++)
                {
                    if (dgvPrint.Rows[i].Visible)
                    {
                        dgvPri.Rows.Add();
                        dgvPri.Rows[ss].Height = dgvPrint.Rows[i].Height;
                        for (int j = 0; j < dgvPrint.ColumnCount; j++)
                        {
                            dgvPri.Rows[ss].Cells[j].Value = dgvPrint.Rows[i].Cells[j].Value;
                        }
                        ss++;
                    }
                }
                // From here on dgvPrint is the filtered copy, so all page and row indexes refer to
                // visible rows only.
                this.dgvPrint = dgvPri;
            }

            #endregion
        }

        /// <summary>
        /// 跟完整打印类似，跟据初步计算打印页面来判断需要打印的页码数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void ComputeTotalPage()
        {
            var taltalpage = 0;
            var rowIndex = 0;
            var topdown = 0;
            while (rowIndex < dgvPrint.RowCount - 1)
            {
                // 85 is the title block height added by DaYinBiaoTi and 44 is the header row
                // height; the title counts only on the first page unless it is printed on every
                // page.
                if (taltalpage == 0 || t_setup.Myybt)
                    topdown = PTop + 85 + 44;
                else
                    topdown = PTop + 44;
                // Rows taller than 910 are cut to 910 in the grid itself, and that change stays
                // after printing.
                if (dgvPrint.Rows[rowIndex].Height > 910)
                {
                    dgvPrint.Rows[rowIndex].Height = 910;
                }
                // The fit test and the running total both use the scaled height, as the row loop
                // in dgvPrinter_PrintPage does.
                while (topdown + met.ceiling(dgvPrint.Rows[rowIndex].Height / Publics.EssInfo.xtxsbl, 1) <= PHeigh - PBottom && rowIndex < dgvPrint.RowCount - 1)
                {
                    topdown += met.ceiling(dgvPrint.Rows[rowIndex].Height / Publics.EssInfo.xtxsbl, 1);
                    rowIndex++;
                }
                // A page is counted for each pass of the outer loop, including the last partly
                // filled page.
                taltalpage++;
            }
            // totalPage is used in the footer text and in the more-pages test of
            // dgvPrinter_PrintPage.
            this.totalPage = taltalpage;
        }

        /// <summary>
        /// 判断页码范围，实际上只有要打印的内容在现有页码范围之间才是必须的，其他都是无用的
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void YeMaFanWei()
        {
            // Maps page number (from 1) to the index of the last row on that page.
            var ym = new Hashtable();
            int y = 0, h = 0, i = 0;
            for (int k = 0; k < dgvPrint.RowCount - 1; k++)
            {
                // The first page reserves 132 for the title and header here, a little more than
                // the 129 used in ComputeTotalPage.
                if (k == 0 || t_setup.Myybt) y = PTop + 132;
                else y = PTop + 44;
                // The height is added before the next test, so the loop ends one row past the last
                // row that fits and k ends two rows past it.
                while (y <= PHeigh - PBottom && k < dgvPrint.RowCount)//启动最后一次也自动进栈，避免了忘记最后一条记录
                {
                    y += met.ceiling(dgvPrint.Rows[k].Height / Publics.EssInfo.xtxsbl, 1);
                    k++;
                }
                // Example: if rows 0-9 fit and row 10 overflows, the loop leaves k at 11 and k
                // becomes 9, page 1's last row. The for loop's k++ then starts the next page at
                // 10.
                k -= 2; //跳过空白行,自然就多加一行了
                i++;
                ym.Add(i, k);

            }
            // Clamp the requested range: a start of 0 means page 1, the end is limited to the page
            // count, and the start can't pass the end.
            if (staPage == 0) staPage = 1;
            if (endPage > ym.Count) endPage = ym.Count;
            if (staPage > endPage) staPage = endPage;
            // The first row to keep is the one after the previous page's last row. Example: ym =
            // {1:9, 2:19, 3:25} with pages 2-3 gives h = 10 and y = 25, so 16 rows are copied.
            if (staPage > 1) h = (int)ym[staPage - 1] + 1;

            y = (int)ym[endPage];

            //创建新的datagridview
            MingXiBiao exam = new MingXiBiao();//实例化
            exam.t_setup = this.t_setup;//传递值
            exam.NewTable();//调用
            var dgvPri = exam;//彻底传递值

            var e = 0;
            // Copy rows h..y inclusive, keeping row height and the MistyRose highlight; other row
            // styles are not copied.
            for (int k = h; k < y + 1; k++)
            {
                dgvPri.Rows.Add();
                dgvPri.Rows[e].Height = dgvPrint.Rows[k].Height;
                if (dgvPrint.Rows[k].DefaultCellStyle.BackColor == System.Drawing.Color.MistyRose)
                {
                    dgvPri.Rows[e].DefaultCellStyle.BackColor = System.Drawing.Color.MistyRose;
                }
                for (int j = 0; j < dgvPrint.ColumnCount; j++)
                {
                    dgvPri.Rows[e].Cells[j].Value = dgvPrint.Rows[k].Cells[j].Value;
                }
                e++;
            }

            this.dgvPrint = dgvPri;

            // Start numbering at the first chosen page, so footers show the original page numbers.
            currentPage = staPage;
        }

        /// <summary>
        /// 打印标题
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DaYinBiaoTi(System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Reset to the saved top margin before drawing; the title advances PTop by 85 at the
            // end.
            PTop = top;

            Font font = new Font("海底针", 22, FontStyle.Bold);
            var fileUrl = Application.StartupPath + @"\编辑模块\Images\1466.png";
            if (System.IO.File.Exists(fileUrl))
                e.Graphics.DrawImage(new Bitmap(fileUrl), PLeft + 210, PTop, 45, 45);
            // StrFormat centers the title on this point.
            e.Graphics.DrawString(t_setup.Lb_bt
                , font, DrawBrush, new Point(PLeft + 380, PTop + 30), StrFormat);

            font = new Font("宋体", 12, FontStyle.Regular);
            // The NO: label is drawn only when the value is longer than one character.
            if (bh.Length > 1)
                e.Graphics.DrawString("NO:" + bh, font, DrawBrush, new Point(PLeft + 640, PTop + 25), StrFormat);
            // This line is printed only when its option is on and arrStr is set.
            if (t_setup.Dygmz && arrStr != null)
            {
                var tq = t_setup.Kzdj +
                    "        吐奇:" + t_setup.Tqd + "（" + t_setup.Mgcs;
                e.Graphics.DrawString(tq
                   , font, DrawBrush, new Point(PLeft + 640, PTop + 45), StrFormat);
            }

            font = new Font("幼圆", 14, FontStyle.Regular);
            e.Graphics.DrawString("姓名:" + xm, font, DrawBrush, PLeft + 7, PTop + 60);
            e.Graphics.DrawString("龄期/GJ:" + lc_gj, font, DrawBrush, PLeft + 377, PTop + 60);
            // Moves the table start below the title block; ComputeTotalPage and YeMaFanWei reserve
            // the same space.
            PTop += 85;
        }

        /// <summary>
        /// 打印数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void dgvPrinter_PrintPage(System.Object sende, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // The cover prints as its own page only once per job; returning with HasMorePages true
            // makes the next call print the table from the current row.
            if (t_setup.Dyfm && dgv3 != null && dgv3.RowCount > 1 && boo == false)
            {
                this.DaYinFengMian(e, t_setup);
                boo = true;
                e.HasMorePages = true;
                return;
            }

            // Pages without a title start the header directly at the top margin.
            if (currentPage == 1 || t_setup.Myybt)
                DaYinBiaoTi(e);
            else
                PTop = top;

            Font font;
            RectangleF rec;
            var topdown = PTop;
            // Header row height, the same 44 used in the page calculations.
            var height = 44;
            var w = 0;
            #region 画表头线
            for (int j = 0; j < colName.Count; j++)
            {
                // After the addition, w is the left x of column j, because colWidth[0] is PLeft.
                w += colWidth[j];
                rec = new RectangleF(w, topdown + 2, colWidth[j + 1], height);
                e.Graphics.DrawString(dgvPrint.Columns[colName[j]].HeaderText, colFont[j], DrawBrush, rec, StrFormat);
                e.Graphics.DrawLine(p, (int)w, (int)topdown, (int)w, (int)(topdown + height));
            }
            // Close the header with the right edge, top line and bottom line.
            e.Graphics.DrawLine(p, Right, topdown, Right, topdown + height);
            e.Graphics.DrawLine(p, PLeft, topdown, Right, topdown);

            topdown += height;
            e.Graphics.DrawLine(p, PLeft, topdown, Right, topdown);
            #endregion

            #region 画数据行
            // Rows are drawn while the scaled height still fits above the bottom margin.
            // currentRow stays in the field, so the next page picks up at the first row that did
            // not fit.
            while (topdown + met.ceiling(dgvPrint.Rows[currentRow].Height / Publics.EssInfo.xtxsbl, 1) <= PHeigh - PBottom && currentRow < dgvPrint.RowCount - 1)
            {
                // A tiaoma value longer than 20 characters is read as serialized row properties
                // (shading, merge, alignment, font size). Shorter values are plain text.
                var str3 = "" + dgvPrint["tiaoma", currentRow].Value;
                if (str3.Length > 20)
                {
                    rowProp = met.XmlDeserializeRowProp(str3);
                }
                else
                    rowProp = null;

                height = met.ceiling(dgvPrint.Rows[currentRow].Height / Publics.EssInfo.xtxsbl, 1);
                // A colour string longer than one character fills the whole row width with that
                // HTML colour before anything else is drawn.
                if (rowProp != null && rowProp.Color.Length > 1)
                {
                    rec = new RectangleF(PLeft, topdown, Right - PLeft, height);
                    e.Graphics.FillRectangle(new System.Drawing.SolidBrush(ColorTranslator.FromHtml(rowProp.Color)), rec);
                }

                var str1 = "" + dgvPrint["memo", currentRow].Value;
                // The bianhao cell holds either short text or, when longer than 20 characters,
                // diagram data drawn in the plain-row branch.
                var shape = "" + dgvPrint["bianhao", currentRow].Value;
                // A merged row ignores the columns and draws the memo content across the full
                // table width; merged rows whose bianhao holds diagram data fall through to the
                // plain-row branch.
                if (rowProp != null && rowProp.Merge && shape.Length < 20)//如果是合并行
                {
                    #region 合并行
                    // A memo value longer than 200 characters is treated as encoded image
                    // data. Shorter non-empty text is drawn as one line.
                    if (str1.Length > 200)//图片格式
                    {
                        try
                        {
                            var image = met.StringToImage(str1);
                            // Images taller than 930 are scaled with ZoomPicture to fit within 720
                            // by 930.
                            if (image.Height > 930)
                            {
                                image = met.ZoomPicture(image, 720, 930);//720,930为纸张的尺寸
                            }

                            var imgleft = 0;
                            // An empty alignment takes the default image alignment from t_setup.
                            if (rowProp.ImageAlign == "")
                                rowProp.ImageAlign = t_setup.Hsx_tpdq;
                            // Everything after the first character of the alignment string is read
                            // by met.TextToInt as an extra offset.
                            string condition = rowProp.ImageAlign.Length > 1 ? rowProp.ImageAlign.Substring(1) : "";

                            if (rowProp.ImageAlign.Contains("居中"))//减去打印边距有到偏移量即是居中
                            {
                                imgleft = (Right - PLeft - image.Width) / 2 + met.TextToInt(condition);
                            }
                            else if (rowProp.ImageAlign.Contains(("靠左")))
                            {
                                // Left alignment uses the offset when there is one, else an inset
                                // of 20.
                                imgleft = condition != "" ? met.TextToInt(condition) : 20;
                            }
                            else if (rowProp.ImageAlign.Contains("靠右"))//减去打印边距有到偏移量即是靠右
                            {
                                // Right alignment example: table width 600 and image width 400
                                // with no offset give 180, so the image ends 20 inside Right.
                                imgleft = Right - PLeft - image.Width + (condition != "" ? met.TextToInt(condition) : -20);
                            }
                            // Decoding or drawing failures are swallowed, and the row is then left
                            // without its image.
                            e.Graphics.DrawImage(image, PLeft + imgleft, topdown + 1, image.Width, image.Height);
                        }
                        catch { }
                    }
                    else if (str1.Length > 0)
                    {
                        // Text rows use the row's own font size.
                        font = new Font("楷体", (float)rowProp.FontSize, FontStyle.Regular);
                        // Rough vertical centering: row height 40 with font size 12 gives topdown
                        // + 14 - 3 = topdown + 11.
                        var Top = topdown + (height - rowProp.FontSize) / 2 - 3;
                        var Left = PLeft + 30;
                        if (rowProp.FontAlign == "居中")
                        {
                            // Centered text is anchored on half the page width, not on the table
                            // center.
                            Left = PWidth / 2;
                            var sf_2 = new StringFormat();
                            sf_2.Alignment = StringAlignment.Center;
                            e.Graphics.DrawString(str1, font, System.Drawing.Brushes.Black, Left, Top, sf_2);
                        }
                        else
                            e.Graphics.DrawString(str1, font, System.Drawing.Brushes.Black, Left,
                               Top, System.Drawing.StringFormat.GenericDefault);
                    }
                    // Merged rows get only left, top and bottom lines, with no column separators;
                    // the right edge is drawn after the branch for every row.
                    e.Graphics.DrawLine(p, PLeft, topdown, PLeft, topdown + height);
                    e.Graphics.DrawLine(p, PLeft, topdown, Right, topdown);
                    e.Graphics.DrawLine(p, PLeft, topdown + height, Right, topdown + height);
                    #endregion
                }
                else
                {
                    #region 普通条件下
                    // Restart the x accumulation for each row, as in the header loop.
                    w = 0;
                    for (int j = 0; j < colName.Count; j++)
                    {
                        w += colWidth[j];
                        // The bianhao column never prints text; it shows only a diagram when its
                        // value is long enough.
                        if (colName[j] != "bianhao")
                        {
                            #region 执行打印操作
                            var tmp = "" + dgvPrint[colName[j], currentRow].Value;
                            if (tmp.Length > 0)
                            {
                                rec = new RectangleF(w, topdown + 2, colWidth[j + 1], height);
                                // Long footer text uses a smaller 9-point font so more of it fits
                                // in the cell.
                                if (colName[j] == "footer" && tmp.Length > 26)
                                {
                                    e.Graphics.DrawString(tmp, new Font("宋体", 9, FontStyle.Regular),
                                        DrawBrush, rec, StrFormat);
                                }
                                else if (colName[j] == "_zl")
                                {
                                    // The _zl column prints only when its option is on; its
                                    // borders are still drawn.
                                    if (t_setup.Dyzl)
                                        e.Graphics.DrawString("" + dgvPrint[colName[j], currentRow].Value,
                                            colFont[j], DrawBrush, rec, StrFormat);
                                }
                                else
                                {
                                    e.Graphics.DrawString("" + dgvPrint[colName[j], currentRow].Value,
                                        colFont[j], DrawBrush, rec, StrFormat);
                                }
                            }
                            #endregion
                        }
                        else if (shape.Length > 20)//画图形打印
                        {
                            try
                            {
                                // Diagram data is parsed from the cell text; any error is shown in
                                // a message box and the row goes on without the diagram.
                                lis = Ediagram.List_diagram.ExRead(shape);
                                // Vertical offset centers the taller of the diagram height and
                                // t_setup.Lb_hg within the scaled row height.
                                var top = (met.ceiling(dgvPrint.Rows[currentRow].Height / Publics.EssInfo.xtxsbl, 1) - Math.Max(lis.diaHeight, t_setup.Lb_hg)) / 2;
                                // Horizontal offset centers a 180-wide area in the bianhao column.
                                var left = met.ceiling((dgvPrint.Columns["bianhao"].Width - 180) / 2, 1);
                                lis.DiagramPaint(e.Graphics, w + left, topdown + top, true);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message);
                            }
                        }
                        // This reads colName[j], the j-th printed column.
                        // Each top border is drawn unless it is the yxjg column with a separator
                        // list set.
                        if (colName[j] != "yxjg" || t_setup.Dyhfgx.Length < 2)
                        {
                            e.Graphics.DrawLine(p, w, topdown, w + colWidth[j + 1], topdown);
                        }
                        else //如果是讯息结果,判断是否所有列都画
                        {
                            // An empty yxjg cell gets no top border. Otherwise the border is drawn
                            // once for each separator entry found in the text.
                            if ("" + dgvPrint["yxjg", currentRow].Value != "")
                            {
                                var str2 = "" + dgvPrint["yxjg", currentRow].Value;
                                for (int k = 0; k < hfgx.Length; k++)
                                {
                                    if (str2.Contains(hfgx[k]))
                                        e.Graphics.DrawLine(p, w, topdown, w + colWidth[j + 1], topdown);
                                }
                            }
                        }
                        // Left separator of every column in plain rows.
                        e.Graphics.DrawLine(p, w, topdown, w, topdown + height);
                    }
                    #endregion
                }

                // Right edge of the table for both merged and plain rows.
                e.Graphics.DrawLine(p, Right, topdown, Right, topdown + height);
                topdown += height;

                // Moving currentRow here is what carries progress between PrintPage calls.
                currentRow++;
            }

            // Closing bottom line under the last row drawn on this page.
            e.Graphics.DrawLine(p, PLeft, topdown, Right, topdown);
            font = new Font("宋体", 12, FontStyle.Regular);
            #endregion

            // A value with '_' after its first character is split, and its first two parts are
            // drawn at two x positions below the table. Otherwise the whole value is drawn at the
            // first position.
            if (t_setup.Lb_yj.IndexOf('_') > 0)
            {
                var xm = t_setup.Lb_yj.Split('_');

                e.Graphics.DrawString(xm[0], font, DrawBrush, PLeft + 25, PHeigh - PBottom + 5);
                e.Graphics.DrawString(xm[1], font, DrawBrush, PLeft + 210, PHeigh - PBottom + 5);
            }
            else
            {
                e.Graphics.DrawString(t_setup.Lb_yj, font,
                   DrawBrush, PLeft + 25, PHeigh - PBottom + 5);
            }

            // Page number with optional time; the x offset is 180 when time is empty and 90 when
            // it is not, so the wider text stays roughly centered.
            e.Graphics.DrawString("·第 " + currentPage.ToString() + "/" + totalPage.ToString() + " 页·              " + time,
                font, DrawBrush, new Point(e.PageBounds.Width / 2 + (time == "" ? 180 : 90), PHeigh - PBottom + 5));
            // Another page is requested while rows remain; the page-count check keeps currentPage
            // within totalPage.
            if (currentPage <= totalPage && currentRow < dgvPrint.RowCount - 1)
            {
                currentPage++;
                e.HasMorePages = true;
            }
            else
            {
                // End of job: reset the row and page counters so the same instance can print again
                // from the start.
                currentRow = 0;
                currentPage = 1;
                // Position offsets move the top and left margins and the table's right edge and
                // column origin; they are subtracted again at the end of each completed run.
                if (moveTop > 0)
                {
                    //调整边距
                    var left = met.ceiling(moveLeft * 3.98, 1);
                    var top2 = met.ceiling(moveTop * 3.98, 1);
                    PTop -= top2;
                    top -= top2;
                    PBottom += top2;
                    PLeft -= left;
                    Right -= left;
                    colWidth[0] -= left;
                }
                //重置封面标记
                boo = false;
                // The cover flag was reset just above, so the next job prints its cover again.
                e.HasMorePages = false;
                // dayin counts completed runs; from the second one on, the lock box is checked and
                // the printed-count text goes up by one.
                dayin++;
                if (base.textBox_ydy != null && dayin > 1)
                {
                    base.checkBox_lock.Checked = true;
                    base.textBox_ydy.Text = (met.TextToInt(base.textBox_ydy.Text) + 1) + "";
                }
            }
        }
    }
}
