/*
 * Lays out and prints DataGridView reports through one shared PrintDocument. Print sends the
 * report straight to the printer. PrintPriview first shows the print dialog, records the chosen
 * page range and the cover data, then opens a maximized preview whose zoom follows the mouse
 * wheel. Both routes go through CreatePrintDocument, which copies margins and page bounds from the
 * page settings, calls the subclass hooks HeadTextSplit and then ComputeTotalPage, applies the
 * chosen page range or selection, and attaches the subclass's PrintPage handler. Print_Base keeps
 * all layout state in public fields that the hooks and the handler read and overwrite, and
 * Print_Cover uses them to draw a single cover page with DaYinFengMian.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.IO;
using System.Collections.Generic;
using Publics;
using System.Text.RegularExpressions;

namespace DataTables
{
    /// <summary>
    /// 报表打印类
    /// </summary>
    public abstract class Print_Base
    {
        public PrintDialog dlgPrint = new PrintDialog(); // 打印对话框
        private PageSetupDialog PageSetup = new PageSetupDialog();// 页面设置
        private PrintDocument dgvPrinter = new PrintDocument();// 打印文档类
        private PrintPreviewDialog Priview = new PrintPreviewDialog(); // 打印预览
        #region 属性
        public string HeadText = "";// 页眉标题文本
        public DataGridView dgvPrint;// 要打印的表格
        public int PLeft; // 左边距
        public int PTop; // 上边距
        public int PRight; // 右边距
        public int PBottom; // 下边距
        public int PWidth; // 打印区域宽度
        public int PHeigh;// 打印区域的高度

        /// <summary>
        /// Set in CreatePrintDocument from the printer's hard margins, converted from hundredths of
        /// an inch to millimetres (1/100 inch = 0.254 mm).
        /// </summary>
        public float moveLeft;
        public float moveTop;
        /// <summary>
        /// 打印时为字段上色用
        /// </summary>
        public SolidBrush DrawBrush = new SolidBrush(Color.Black);
        /// <summary>
        /// 打印风格格式
        /// </summary>
        public StringFormat StrFormat = new StringFormat();
        /// <summary>
        /// 打印区域总页数
        /// </summary>
        public int totalPage = 0;
        /// <summary>
        /// 当前行数
        /// </summary>
        public int currentRow;
        /// <summary>
        /// 当前页数
        /// </summary>
        public int currentPage = 1;
        /// <summary>
        /// 页码的开始范围
        /// </summary>
        public int staPage = 0;
        /// <summary>
        /// 页码的结束范围
        /// </summary>
        public int endPage = 0;
        /// <summary>
        /// 当前的时间，不允许更改
        /// </summary>
        public string time = DateTime.Now.ToString();
        /// <summary>
        /// 控制打印预览大小
        /// </summary>
        private float zoo = 1; // 缩放

        /// <summary>
        /// When m_setup is null the page prints portrait, otherwise m_setup.Hxdy decides.
        /// XuanDingFanWei passes t_setup to the table it builds.
        /// </summary>
        public TableSetup t_setup;
        public MB_Setup m_setup;
        /// <summary>
        /// 包含表的表头和数据
        /// </summary>
        public DataGridView dgv3;
        /// <summary>
        /// PrintPriview refills these three on every call, and it resets dayin to 0.
        /// </summary>
        public string[] arrStr;
        public string xtcs;
        public int dayin = 0;
        #endregion
        #region 打印封面中才有用的变量
        public TextBox text;
        public CheckBox checkBox_lock;
        public TextBox textBox_ydy;
        /// <summary>
        /// DaYinFengMian uses this instance to turn a long Fmdwmc string into an image.
        /// XuanDingFanWei declares its own local MingXiBiao instead.
        /// </summary>
        public MingXiBiao met = new MingXiBiao();
        #endregion
        /// <summary>
        /// 文本的分割与换行
        /// </summary>
        public abstract void HeadTextSplit();
        /// <summary>
        /// 统计打印区域的页数
        /// </summary>
        public abstract void ComputeTotalPage();
        /// <summary>
        /// 判断用户选择哪个打印页码
        /// </summary>
        public abstract void YeMaFanWei();
        /// <summary>
        /// 打印函数
        /// </summary>
        /// <param name="sende"></param>
        /// <param name="e"></param>
        public abstract void dgvPrinter_PrintPage(object sende, PrintPageEventArgs e);
        /// <summary>
        /// 直接打印
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="Title"></param>
        public void Print(DataGridView dgv, string Title)
        {
            // No dialog is shown on this path, so CreatePrintDocument applies whatever page range
            // dlgPrint.PrinterSettings still holds. Any exception, printer errors included, ends
            // up in a message box and is not rethrown.
            try
            {
                CreatePrintDocument(dgv, Title).Print();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message + "\n请设置打印机设置.");
            }
        }
        /// <summary>
        /// 打印预览
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="Title"></param>
        public void PrintPriview(DataGridView dgv, string Title, DataGridView dgv3 = null, string[] txt = null, string xtcs = "")
        {
            try
            {
                dayin = 0;
                this.dgv3 = dgv3;
                arrStr = txt;
                this.xtcs = xtcs;
                // The dialog edits the document's own PrinterSettings, so the range chosen here is
                // what CreatePrintDocument later reads.
                dlgPrint.Document = dgvPrinter;
                dlgPrint.AllowSomePages = true; // 显示部分问题复选框
                dlgPrint.AllowSelection = true; // 显示选定页选项
                DialogResult dr = dlgPrint.ShowDialog();

                if (dr == System.Windows.Forms.DialogResult.OK)
                {
                    // Only YeMaFanWei is meant to act on these bounds, and only when the user
                    // picks the page-range option.
                    staPage = dlgPrint.PrinterSettings.FromPage;
                    endPage = dlgPrint.PrinterSettings.ToPage;

                    // The handler is removed before it is added so that repeated previews never
                    // stack several wheel handlers.
                    Priview.MouseWheel -= new MouseEventHandler(Priview_MouseWheel);
                    Priview.MouseWheel += new MouseEventHandler(Priview_MouseWheel);
                    Priview.Document = CreatePrintDocument(dgv, Title);
                    Priview.WindowState = FormWindowState.Maximized;
                    Priview.PrintPreviewControl.Zoom = 1;
                    string ss = Application.StartupPath + @"/duiying.ico";
                    if (File.Exists(ss)) Priview.Icon = new Icon(ss);
                    Priview.ShowDialog();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "briretor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void Priview_MouseWheel(object sender, MouseEventArgs e)
        {
            int value = e.Delta;
            // Zoom moves in 0.1 steps and stops near 0.3 and near 2. For example, from 1 one
            // downward notch gives 0.9, and upward notches stop once zoo reaches 2.
            if (value < 0 && zoo > 0.3 || value > 0 && zoo < 2)
            {
                if (value < 0) zoo -= 0.1F;
                else zoo += 0.1F;
                Priview.PrintPreviewControl.Zoom = zoo;
            }
        }
        /// <summary>
        /// 文档类的各种设置-打印前的准备
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="Title"></param>
        /// <returns></returns>
        private PrintDocument CreatePrintDocument(DataGridView dgv, string Title)
        {
            dgvPrint = dgv;
            HeadText = Title;
            PageSetup.Document = dgvPrinter;
            // Landscape is set on this same settings object on the next line, so that choice
            // overrides what the page setup held.
            dgvPrinter.DefaultPageSettings = PageSetup.PageSettings;
            dgvPrinter.DefaultPageSettings.Landscape = m_setup != null ? m_setup.Hxdy : false;// 是否横向打印
            #region 设置页眉膜的宽度
            // These values are in hundredths of an inch. Subclass hooks may overwrite them, as
            // Print_Cover does for the top, bottom and left margins.
            PLeft = dgvPrinter.DefaultPageSettings.Margins.Left;
            PTop = dgvPrinter.DefaultPageSettings.Margins.Top;
            PRight = dgvPrinter.DefaultPageSettings.Margins.Right;
            PBottom = dgvPrinter.DefaultPageSettings.Margins.Bottom;
            PWidth = dgvPrinter.DefaultPageSettings.Bounds.Width;
            PHeigh = dgvPrinter.DefaultPageSettings.Bounds.Height;
            //页面可打印区域
            moveLeft = dgvPrinter.DefaultPageSettings.HardMarginX * 0.254F;
            moveTop = dgvPrinter.DefaultPageSettings.HardMarginY * 0.254F;
            #endregion
            // The order matters: the hooks run after the margins and bounds are copied, so their
            // overrides win, and the page count is computed before the range or selection is
            // applied.
            HeadTextSplit();// 文本分割
            ComputeTotalPage();// 计算页数
            //判断打印范围
            if (dlgPrint.PrinterSettings.PrintRange == PrintRange.SomePages)
            {
                YeMaFanWei();
            }
            else if (dlgPrint.PrinterSettings.PrintRange == PrintRange.Selection)
            {
                XuanDingFanWei();
            }
            // Detaching first keeps each page from being drawn more than once when the same
            // document is reused.
            dgvPrinter.PrintPage -= new PrintPageEventHandler(dgvPrinter_PrintPage);
            dgvPrinter.PrintPage += new PrintPageEventHandler(dgvPrinter_PrintPage);
            dgvPrinter.DocumentName = HeadText;
            return dgvPrinter;
        }
        /// <summary>
        /// 只打印选定的行
        /// </summary>
        public void XuanDingFanWei()
        {
            // When no rows are selected nothing changes and the whole grid still prints.
            if (dgvPrint.SelectedRows.Count > 0)// 判断是否选中行
            {
                MingXiBiao met = new MingXiBiao();
                met.t_setup = t_setup;
                met.NewTable();// 新建含表头的表
                DataGridView dgv = met;
                List<int> s = new List<int>();
                // 题取出选定的行
                foreach (DataGridViewRow r in dgvPrint.SelectedRows)
                {
                    s.Add(r.Index);
                }
                // SelectedRows is ordered by selection, not by grid position. Sorting restores
                // top-to-bottom order, so selecting rows 5, 2, 7 prints 2, 5, 7.
                s.Sort();// 把历史索引排序
                int c = 0;
                // 循环对dgv赋值
                for (int f = 0; f < s.Count; f++)
                {
                    // c always equals f here, so each new row lines up with the c-th sorted
                    // selected index. The new table must have at least dgvPrint.ColumnCount
                    // columns.
                    dgv.Rows.Add();
                    dgv.Rows[c].Height = dgvPrint.Rows[s[f]].Height;
                    for (int t = 0; t < dgvPrint.ColumnCount; t++)
                    {
                        dgv.Rows[c].Cells[t].Value = dgvPrint.Rows[s[f]].Cells[t].Value;
                    }
                    c++;
                }
                // From here on every printing step reads the copy instead of the user's grid.
                dgvPrint = dgv; // 用从打印的dgv传值~
            }
        }
        /// <summary>
        /// 打印封面
        /// </summary>
        public void DaYinFengMian(PrintPageEventArgs e, TableSetup t_setup)
        {
            Pen pen = new Pen(Brushes.Blue, 0.5F);
            // Slot 0 holds the table's left offset and slots 1..n hold the column widths. This
            // lets one running sum place both the cell edges and the vertical lines.
            int[] width = new int[dgv3.ColumnCount + 1];
            int width1 = 0;
            for (int i = 0; i < dgv3.ColumnCount; i++)
            {
                width[i + 1] = dgv3.Columns[i].Width;
                width1 += width[i + 1];
            }
            //如果表头长度大于 导出时纸张的可使用的长度
            if (width1 > 720)
            {
                // Widths are scaled to a total of 720 and truncated. For example, a total of 900
                // gives a = 0.8, so a column of 150 becomes 120.
                float a = 720F / width1;
                width1 = 0;
                for (int i = 0; i < dgv3.ColumnCount; i++)
                {
                    width[i + 1] = (int)(width[i + 1] * a);
                    width1 += width[i + 1];
                }
            }
            // Centres the table on the page: with PWidth 850 and width1 720, the left edge sits at
            // 65.
            width[0] = (PWidth - width1) / 2;
            Font font1 = new Font("宋体", 14, FontStyle.Regular);
            // The cover ignores the configured top margin and always starts at 100.
            PTop = 100;
            RectangleF rectangle;
            // If an image file is missing or cannot be decoded, both images are skipped silently
            // and the text still prints.
            try
            {
                Bitmap h = new Bitmap(Application.StartupPath + @"\系统\常量\第二联.jpg");
                Image k;
                // A Fmdwmc value longer than 200 characters is treated as image data. Shorter
                // values fall back to the image file.
                if (t_setup.Fmdwmc.Length > 200)
                    k = met.StringToImage(t_setup.Fmdwmc);
                else k = new Bitmap(Application.StartupPath + @"\系统\常量\单位名称.jpg");
                e.Graphics.DrawImage(h, PWidth - PRight - 70, PTop, 70, 70);
                e.Graphics.DrawImage(k, 150, PTop + 100, 520, 100);
            }
            catch
            { }
            // Putting a newline between the characters stacks the label vertically. arrStr must
            // hold entries 0 to 3 and 5.
            e.Graphics.DrawString("业\n务\n编\n号\n:\n" + arrStr[0], font1, DrawBrush, PLeft + 20, PTop);
            e.Graphics.DrawString("开户行及帐号:" + arrStr[1], font1, DrawBrush, PLeft + 200, PTop + 280);
            e.Graphics.DrawString("清分日期 : " + arrStr[2], font1, DrawBrush, PLeft + 200, PTop + 330);
            e.Graphics.DrawLine(pen, PLeft + 310, PTop + 305, PLeft + 520, PTop + 305);
            e.Graphics.DrawLine(pen, PLeft + 310, PTop + 355, PLeft + 520, PTop + 355);
            e.Graphics.DrawString(xtcs, new Font("宋体", 12, FontStyle.Regular), DrawBrush, width[0] + 13, PTop + 375);
            // The grid starts at PTop 500, below the header block.
            PTop += 400;
            int twidth = 0;
            int tPTop = PTop;
            int tly = 0;
            // 横线
            for (int i = 0; i < Math.Max(dgv3.RowCount + 1, 6); i++)
            {
                // At least six horizontal lines are drawn 40 apart, even for few rows. With
                // RowCount 3, lines run from 500 to 700, and tly keeps the last one (700) as the
                // grid's bottom.
                tly = tPTop;
                e.Graphics.DrawLine(pen, width[0], tPTop, width[0] + width1, tPTop);
                tPTop += 40;
            }
            // 竖线
            for (int i = 0; i < width.Length; i++)
            {
                // Summing width[0..n] gives n+1 vertical lines, from the left edge to the right
                // edge, each spanning PTop to tly.
                twidth += width[i];
                e.Graphics.DrawLine(pen, twidth, PTop, twidth, tly);
            }
            // Tables with more than 12 columns use the smaller font so their values fit the
            // narrower cells.
            Font font = new Font("宋体", dgv3.ColumnCount > 12 ? 10.5F : 12, FontStyle.Regular);
            twidth = 0;
            for (int i = 0; i < dgv3.ColumnCount; i++)
            {
                twidth += width[i];
                // Header cells are 40 high. Data cells take the source row's Height while still
                // advancing 40 per row.
                rectangle = new RectangleF(twidth, PTop + 2, width[i + 1], 40);
                e.Graphics.DrawString(dgv3.Columns[i].HeaderText, dgv3.ColumnHeadersDefaultCellStyle.Font, DrawBrush, rectangle, StrFormat);
                tPTop = PTop + 44;
                for (int j = 0; j < dgv3.RowCount; j++)
                {
                    // Null cells are skipped, but tPTop still advances so later rows stay aligned.
                    if (dgv3[i, j].Value != null)
                    {
                        string value = dgv3[i, j].Value.ToString();
                        rectangle = new RectangleF(twidth, tPTop, width[i + 1], dgv3.Rows[j].Height);
                        e.Graphics.DrawString(value, font, DrawBrush, rectangle, StrFormat);
                    }
                    tPTop += 40;
                }
            }
            font = new Font("宋体", 12, FontStyle.Regular);
            e.Graphics.DrawString("备注", font, DrawBrush, width[0] + 15, tly + 15);
            // The remarks text is split on CRLF. Each part is then cut into 35-character pieces,
            // one piece per drawn line.
            string[] b = Regex.Split(arrStr[3], "\r\n");
            for (int i = 0; i < b.Length; i++)
            {
                int u = 0;
                do
                {
                    // The y position is tly + 40 + 25*i, and tly grows 25 for each extra piece. An
                    // 80-character part therefore prints three pieces (35, 35, 10) 25 apart, and
                    // the next part starts below them.
                    string value = b[i].Substring(u, Math.Min(35, b[i].Length - u));
                    e.Graphics.DrawString(value, font, DrawBrush, width[0] + 40, tly + 40 + 25 * i);
                    u += 35;
                    if (u < b[i].Length)
                    {
                        tly += 25;
                    }
                } while (u < b[i].Length);
            }
            // The y is tly+180 unless the remarks run to six or more lines. At that point
            // tly+40+25*b.Length becomes larger and pushes the text down.
            e.Graphics.DrawString(arrStr[5], font, DrawBrush, PWidth - 280, Math.Max(tly + 180, tly + 40 + 25 * (b.Length)));
        }
    }
    /// <summary>
    /// Draws the whole cover on one page. It needs no paging, so the page-count and page-range
    /// hooks are left empty.
    /// </summary>
    public class Print_Cover : Print_Base
    {
        /// <summary>
        /// Hides the base t_setup. DaYinFengMian receives this one, but XuanDingFanWei reads the
        /// base field.
        /// </summary>
        public TableSetup t_setup;
        /// <summary>
        /// Hides the base met for code in this class only. DaYinFengMian, declared in the base,
        /// still uses the base MingXiBiao.
        /// </summary>
        private Methods met = new Methods();
        public override void HeadTextSplit()
        {
            // The t_setup top, bottom and left values are scaled by 3.98 and passed through
            // met.ceiling. DaYinFengMian later replaces PTop with 100.
            PTop = met.ceiling(t_setup.Lb_ymsbj * 3.98, 1);
            PBottom = met.ceiling(t_setup.Lb_ymxbj * 3.98, 1);
            PLeft = met.ceiling(t_setup.Lb_ymzbj * 3.98, 1);
            StrFormat.Alignment = StringAlignment.Center;
            StrFormat.LineAlignment = StringAlignment.Center;
            StrFormat.Trimming = StringTrimming.EllipsisCharacter;
        }
        /// <summary>
        /// Left empty, so totalPage stays at its initial value and any chosen page range has no
        /// effect on this cover.
        /// </summary>
        public override void ComputeTotalPage()
        {

        }

        public override void YeMaFanWei()
        {

        }

        public override void dgvPrinter_PrintPage(object sende, PrintPageEventArgs e)
        {
            // Without dgv3, or with at most one row, the page prints blank. This is the case when
            // PrintPriview is called without a grid.
            if (dgv3 != null && dgv3.RowCount > 1)
            {
                DaYinFengMian(e, t_setup);
            }
            // Always ends after one page, whatever page range was chosen.
            e.HasMorePages = false;

        }
    }
}
