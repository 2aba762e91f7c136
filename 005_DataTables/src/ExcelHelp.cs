/*
 * Builds .xls workbooks with NPOI from data tables and grid views: a rebar detail sheet for each
 * table, with drawn shape pictures and an optional cover sheet, plus template-grouped sheets,
 * plain table sheets and a grid export. Each export starts from a workbook that has gone through
 * setFileBase and setCellStyle. The cell style fields are then tied to that workbook and shared by
 * every sheet built on it. Each sheet gets page settings from dayinshezhi, a title row, a header
 * row repeated on printed pages, and data rows from row 3. Pictures reach the workbook as PNG
 * bytes through LoadImage, and an export given a path writes the file and opens its folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.IO;
using System.Drawing;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.HPSF;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using System.Windows.Forms;
using System.Data;
using Publics;

namespace DataTables
{
    /// <summary>
    /// Keeps one set of cell styles for whichever workbook was last passed to setCellStyle, so
    /// sheet builders called on the same workbook share those styles.
    /// </summary>
    public class ExcelHelp
    {
        /// <summary>
        /// Table settings used by gangjinmingxibiao for the title text (Lb_bt) and the minimum
        /// picture height (Lb_hg), and by dayinshezhi for the footer. It must be assigned before
        /// gangjinmingxibiao runs; dayinshezhi checks it for null.
        /// </summary>
        public TableSetup t_setup;
        /// <summary>
        /// Helper instance that supplies ceiling for column width scaling and StringToImage for
        /// decoding embedded row pictures.
        /// </summary>
        MingXiBiao met;

        /// <summary>
        /// setCellStyle recreates these for each new workbook. A style belongs to the workbook that
        /// created it, so these are valid only for the workbook most recently passed to
        /// setCellStyle.
        /// </summary>
        private ICellStyle headrow;
        private ICellStyle stylehead;
        private ICellStyle style10;
        private ICellStyle style12;
        private ICellStyle gjfhStyle;
        private ICellStyle dateStyle;
        private ICellStyle xmmcStyle;
        private ICellStyle gjjtStyle;
        private ICellStyle bzStyle;
        private ICellStyle xmgjStyle;
        private ICellStyle rightStyle;
        private ICellStyle numStyle;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExcelHelp()
        {
            // Vce.VSet runs before anything else here; met is then created so every export method
            // can use it.
            Vce.VSet();

            met = new MingXiBiao();
        }
        /// <summary>
        /// 创建钢筋图片明细表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void gangjinmingxibiao(List<DataTable> list_table, List<string> list_fileName, List<string> list_colName, List<string> list_colHead, List<int> list_colWidth, ArrayList arrL = null)
        {
            // When EssInfo.xtxsbl is above 1, each width is divided by it and passed through
            // met.ceiling. The caller's list is changed in place, so the caller sees the scaled
            // widths afterwards.
            if (EssInfo.xtxsbl > 1)
            {
                for (int k = 0; k < list_colWidth.Count; k++)
                {
                    list_colWidth[k] = met.ceiling(list_colWidth[k] / EssInfo.xtxsbl, 1);
                }
            }
            // One workbook collects a sheet per table; its styles must exist before any cell
            // refers to them.
            HSSFWorkbook book = new HSSFWorkbook();
            setFileBase(book);
            setCellStyle(book);
            Ediagram.List_diagram ld;
            string guanjianci = "";
            string zhi = "";
            string fileName = "";
            // Table i pairs with list_fileName[i], so list_fileName must be at least as long as
            // list_table.
            for (int i = 0; i < list_table.Count; i++)
            {
                #region
                // Each entry is split on backslashes and needs at least three parts: project,
                // folder, job number and an optional suffix. For example, ProjA\Z1\G01\B gives
                // guanjianci ProjA, zhi Z1 and sheet name G01B. Fewer than three parts makes the
                // indexing throw.
                string[] sheetname = list_fileName[i].Split('\\');
                guanjianci = sheetname[0];
                zhi = sheetname[1];
                fileName = sheetname[2] + (sheetname.Length>3? sheetname[3]:"");
                ISheet sheet = book.CreateSheet(fileName);
                sheet = dayinshezhi(sheet);

                #region 标题
                // The title spans every column in list_colName. In row 1, the project label takes
                // columns 0-3 and the job number takes column 4 to the end, so list_colName should
                // reach past column 4.
                IRow titlerow = sheet.CreateRow(0);
                titlerow.Height = 600;
                ICell cell = titlerow.CreateCell(0);
                cell.SetCellValue(t_setup.Lb_bt);
                sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, list_colName.Count - 1));
                cell.CellStyle = headrow;
                #endregion
                #region 项目名称工号
                IRow row = sheet.CreateRow(1);
                row.Height = 600;
                cell = row.CreateCell(0);
                cell.SetCellValue("项目名称：" + guanjianci);
                sheet.AddMergedRegion(new CellRangeAddress(1, 1, 0, 3));
                cell.CellStyle = xmmcStyle;

                cell = row.CreateCell(4);
                cell.SetCellValue("工号： " + fileName);
                sheet.AddMergedRegion(new CellRangeAddress(1, 1, 4, list_colName.Count - 1));
                cell.CellStyle = xmmcStyle;
                #endregion
                #region 表头
                IRow rowhead = sheet.CreateRow(2);
                rowhead.Height = 600;
                // Header text comes from list_colHead, while data lookup uses list_colName at the
                // same index, so the two lists must be aligned. WrapText is set on the shared
                // stylehead object, so it applies to every cell using that style.
                for (int k = 0; k < list_colHead.Count; k++)
                {
                    cell = rowhead.CreateCell(k);
                    cell.SetCellValue(list_colHead[k]);
                    cell.CellStyle = stylehead;
                    cell.CellStyle.WrapText = true;
                }

                // Sheets are created in loop order in a fresh workbook, so index i is this sheet.
                // Row 2 repeats at the top of each printed page, and -1 means no repeating
                // columns.
                book.GetSheetAt(i).RepeatingRows = new CellRangeAddress(2, 2, -1, -1);
                #endregion

                // Data starts below the title, label and header rows.
                int rowindex = 3;
                DataTable dt = list_table[i];
                // One drawing container per sheet receives the shape pictures of its rows.
                IDrawing patriarch = sheet.CreateDrawingPatriarch();
                foreach (DataRow dr in dt.Rows)
                {
                    row = sheet.CreateRow(rowindex);
                    // Table_Json holds a serialized RowProp for special rows. json_图片 holds either
                    // shape diagram data (used when over 50 chars) or, for merged rows, text or an
                    // encoded image.
                    string zhi_Json = dr["Table_Json"] + "";
                    string Json_Img =dr["json_图片"]+"";
                    {
                    // A row takes the merged path only when its picture text is shorter than 20
                    // characters, Table_Json is longer than 20, and the deserialized RowProp has
                    // Merge set. Any other row falls through to the per-column cells.
                    if (Json_Img.Length<20&&zhi_Json.Length>20)
                    {
                        E_dgv e_dgv2 = new E_dgv();
                        RowProp rowProp = e_dgv2.XmlDeserializeRowProp(zhi_Json);
                        if (rowProp.Merge)
                        {
                            cell = row.CreateCell(0);
                            string Json_Image = dr["json_图片"] + "";
                            #region
                            // The if's body is the whole try/catch, and the else belongs to that
                            // if. An image string over 200 chars is decoded and drawn across all
                            // columns; a shorter one with at least two chars puts the 备注 text into
                            // the merged cell instead.
                            if (Json_Image.Length>200)
                            try
                            {
                                Image image = met.StringToImage(Json_Image);
                                // Row height is the image pixel height times 15.5 twips: a 40 px
                                // image gives 620 twips, which is 31 pt.
                                row.Height = (short)(image.Height * 15.5);
                                patriarch = sheet.CreateDrawingPatriarch();
                                int pictureIdx = LoadImage(image, book);
                                // The anchor runs from column 0 of this row to column
                                // list_colHead.Count of the next row, with a small left offset.
                                HSSFClientAnchor anchor2 = new HSSFClientAnchor(50, 2, 0, 0, 0, rowindex, list_colHead.Count, rowindex + 1);
                                HSSFPicture pict2 = (HSSFPicture)patriarch.CreatePicture(anchor2, pictureIdx);
                            }
                            catch (Exception ex)
                            {
                                // A failed decode or draw only shows a message with the ordinal
                                // rowindex - 2; the export goes on with the next row.
                                MessageBox.Show("表格复制失败,导出第" + (rowindex - 2) + "明细表出错" + ex.Message, "消息");
                            }
                            else
                            if (Json_Image.Length>1)
                                {
                                    row.Height = 600;
                                    cell.SetCellValue(dr["备注"] + "");
                                }
                            #endregion
                            // The last column cell also gets the bordered style so the right edge
                            // of the merged row shows a border. The region then joins columns 0 to
                            // the last one.
                            ICell cell2 = row.CreateCell(list_colName.Count - 1);
                            cell2.CellStyle = stylehead;
                            sheet.AddMergedRegion(new CellRangeAddress(rowindex, rowindex, 0, list_colName.Count - 1));
                            cell.CellStyle = stylehead;
                            rowindex++;
                            // continue skips the column loop and the increment at its end;
                            // rowindex was already advanced above.
                            continue;
                        }
                    }
                    }
                    {
                    for (int k = 0; k < list_colHead.Count; k++)
                    {
                        cell = row.CreateCell(k);
                        // The 钢筋图形 column holds no text; instead, a picture drawn from the diagram
                        // data is anchored into the cell.
                        if (list_colName[k] == "钢筋图形")
                        {
                            int height = 45;
                            cell.CellStyle = gjjtStyle;
                            if (Json_Img.Length > 50)
                            {
                                ld = Ediagram.List_diagram.ExRead(Json_Img);
                                string bzi = dr["直径"] + "";
                                // Picture height is the largest of the diagram height, 20 px per
                                // line of the 直径 text, and t_setup.Lb_hg. Example: diaHeight 30
                                // and a two-line 直径 give 40, and with Lb_hg 45 the height is 45.
                                int hgt = bzi.Split('\n').Length * 20;
                                height = Math.Max(ld.diaHeight>hgt?ld.diaHeight:hgt, t_setup.Lb_hg);
                                // The bitmap is 182 px wide. y centres the diagram vertically; for
                                // example, (45 - 30) / 2 = 7.
                                Bitmap bmp = new Bitmap(182, height);
                                Graphics g = Graphics.FromImage(bmp);
                                g.Clear(Color.White);
                                int y = (height - ld.diaHeight) / 2;
                                ld.DiagramPaint(g, 0,y, true);
                                Bitmap image = new System.Drawing.Bitmap(bmp);
                                // White becomes transparent so the cell borders show through the
                                // picture.
                                image.MakeTransparent(Color.White);
                                int pictureIdx = LoadImage(image, book);
                                // The anchor covers exactly cell k of the current row.
                                HSSFClientAnchor anchor = new HSSFClientAnchor(0, 0, 0, 0, k, rowindex, k + 1, rowindex + 1);
                                patriarch.CreatePicture(anchor, pictureIdx);
                            }
                            // Pixels become points by dividing by 1.33, and points become twips by
                            // multiplying by 20. So 45 px gives 676 after the short cast. Rows
                            // without diagram data still get this height from the 45 px default.
                            row.Height = (short)(height / 1.33 * 20);
                        }
                        else
                        {
                            // Any other column is read from the DataRow by name, and a missing
                            // column throws. The text is written first, so setValue below can
                            // leave it unchanged when parsing yields nothing.
                            string val = dr[list_colName[k]] + "";
                            cell.SetCellValue(val);
                            if (list_colName[k] == "构件符号")
                            {
                                cell.CellStyle = gjfhStyle;
                            }
                            else if (list_colName[k] == "备注")
                            {
                                cell.CellStyle = bzStyle;
                            }
                            else if (list_colName[k] == "数量" || list_colName[k] == "单重")
                            {
                                // For 数量 and 单重, a value that parses to a non-zero int replaces
                                // the text with a number. So 12 becomes numeric, while 12.5 or 0
                                // stay as text in style12.
                                setValue("整数", val, style12, dateStyle, cell);
                            }
                            else
                            {
                                cell.CellStyle = style12;
                            }

                            // The flag goes onto the style object shared by all cells using that
                            // style.
                            cell.CellStyle.WrapText = true;
                        }
                    }
                    }

                    rowindex++;
                }

                for (int k = 0; k < list_colWidth.Count; k++)
                {
                    // Widths are multiplied by 37 to give NPOI's 1/256-character units, so 100
                    // gives 3700.
                    sheet.SetColumnWidth(k, list_colWidth[k] * 37);
                }
                #endregion
            }
            // This path is built after the loop, so guanjianci and zhi come from the last table.
            // The directory must already exist, because File.OpenWrite does not create folders.
            string filename = Application.StartupPath + "\\钢筋明细表\\" + guanjianci + "\\" + zhi;
            if (arrL != null)
            {

                // The cover sheet is created after all detail sheets, so it comes last in tab
                // order. The file then goes one folder deeper, named by the last job number.
                ISheet sheet1 = book.CreateSheet("封面");
                sheet1 = dayinshezhi_fengmian(sheet1);
                daochufengmian(book, sheet1, arrL);
                filename += "\\" + fileName;
            }
                // The timestamp down to seconds gives each export a different file name.
                filename += "钢筋下料表" + DateTime.Now.ToString("yyMMdd_HHmmss") + ".xls";
                using (FileStream fileStream = File.OpenWrite(filename))
                {
                    book.Write(fileStream);
                }
                // filename must contain a backslash; starting the folder path opens it in the
                // shell.
                Process.Start(filename.Substring(0, filename.LastIndexOf('\\')));//打开所在文件夹
        }

        #region 封面导出

        /// <summary>
        /// Lays out the cover sheet from arrL by position: [0] large picture, [1] small picture,
        /// [2] the DataGridView listed as a table, [3] project name, [4] and [5] two client lines,
        /// [6] works name, [7] summary heading value, [8] newline-separated summary lines, [9] the
        /// 编制人 value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ISheet daochufengmian(HSSFWorkbook book, ISheet sheet, ArrayList arrL)
        {
            DataGridView dgv2 = (DataGridView)arrL[2];

            IRow titlerow3 = sheet.CreateRow(9);
            titlerow3.Height = 500;
            // The grid's header goes in row 9 and its rows start at row 10. Column widths are the
            // grid's pixel widths times 33.
            for (int k = 0; k < dgv2.ColumnCount; k++)
            {
                ICell titlecell3 = titlerow3.CreateCell(k);
                titlecell3.SetCellValue(dgv2.Columns[k].HeaderText);
                titlecell3.CellStyle = gjfhStyle;
                sheet.SetColumnWidth(k, dgv2.Columns[k].Width * 33);
            }

            for (int i = 0; i < dgv2.RowCount; i++)
            {
                IRow row = sheet.CreateRow(i + 10);
                row.Height = 500;
                for (int k = 0; k < dgv2.ColumnCount; k++)
                {
                    ICell cell = row.CreateCell(k);
                    string value = dgv2[k, i].Value + "";
                    // Values shaped like a job number go through setValue's 工号 case, which writes
                    // the text with style12. Such a value has one leading character from the
                    // pattern's set, optional digits, a hyphen, then five digits in 10000-10599,
                    // 20000-20599 or 30000-30599, as in P12-10345. Other values are written as
                    // text directly.
                    if (System.Text.RegularExpressions.Regex.IsMatch(value, @"^[P,D,W,H]{1}[0-9]*\-(10[0-5][0-9][0-9]|20[0-5][0-9][0-9]|30[0-5][0-9][0-9])$"))
                    {
                        setValue("工号", value, style12, dateStyle, cell);
                    }
                    else
                    {
                        cell.SetCellValue(value);
                        cell.CellStyle = style12;
                    }
                }
            }

            IRow row1 = sheet.CreateRow(1);
            row1.Height = 1200;
            ICell cell1 = row1.CreateCell(0);
            cell1.SetCellValue("项目名称：" + arrL[3]);
            sheet.AddMergedRegion(new CellRangeAddress(1, 1, 0, 3));
            cell1.CellStyle = xmmcStyle;

            // The last column is fixed at 2886 width units for the small picture, overriding the
            // grid-based width set above.
            sheet.SetColumnWidth(dgv2.ColumnCount - 1, 2886);
            IDrawing patriarch = sheet.CreateDrawingPatriarch();
            int pictureIdx = LoadImage((Bitmap)arrL[1], book);
            // The small picture fills the last column of row 1, beside the project name.
            HSSFClientAnchor anchor = new HSSFClientAnchor(0, 0, 0, 0, dgv2.ColumnCount-1, 1, dgv2.ColumnCount, 2);
            HSSFPicture pict = (HSSFPicture)patriarch.CreatePicture(anchor, pictureIdx);

            IRow row2 = sheet.CreateRow(3);
            row2.Height = 1400;
            IDrawing patriarch2 = sheet.CreateDrawingPatriarch();

            int pictureIdx2 = LoadImage((Bitmap)arrL[0], book);
            // The large picture spans columns 2 to the second-last column in row 3; that row's
            // height of 1400 twips is 70 pt.
            HSSFClientAnchor anchor2 = new HSSFClientAnchor(0, 0, 0, 0, 2, 3, dgv2.ColumnCount - 1, 4);
            HSSFPicture pict2 = (HSSFPicture)patriarch2.CreatePicture(anchor2, pictureIdx2);
            
            for (int i = 0; i < 2; i++)
            {
                IRow row = sheet.CreateRow(5 + i);
                row.Height = 560;
                // Client lines start at column 2 for grids with fewer than five columns, otherwise
                // at column 3, and merge to the second-last column. With six columns that is
                // columns 3 to 4.
                ICell cell = row.CreateCell(dgv2.ColumnCount < 5 ? 2 : 3);
                cell.SetCellValue("客  户：" + arrL[4 + i]);
                sheet.AddMergedRegion(new CellRangeAddress(5 + i, 5 + i, dgv2.ColumnCount < 5 ? 2 : 3, dgv2.ColumnCount - 2));
                cell.CellStyle = xmgjStyle;
            }

            IRow titlerow1 = sheet.CreateRow(8);
            titlerow1.Height = 500;
            ICell titlecell1 = titlerow1.CreateCell(0);
            titlecell1.SetCellValue("工  程：" + arrL[6]);
            sheet.AddMergedRegion(new CellRangeAddress(8, 8, 0, 3));
            titlecell1.CellStyle = xmmcStyle;

            // One blank row is left after the grid: with 3 grid rows in rows 10-12, the summary
            // goes to row 14.
            int index = 10 + dgv2.RowCount + 1;

            IRow titlerow2 = sheet.CreateRow(index);
            titlerow2.Height = 360;
            ICell titlecell2 = titlerow2.CreateCell(0);
            titlecell2.SetCellValue("汇总："+ arrL[7]);
            sheet.AddMergedRegion(new CellRangeAddress(index, index, 0, 5));
            titlecell2.CellStyle = xmmcStyle;

            int count = 0;
            // Each summary line gets its own merged row below the heading; an empty arrL[8] adds
            // none.
            if (arrL[8]+""!="" )
            {
                string[] sumMess = arrL[8].ToString().Split('\n');
                count = sumMess.Length;
                for (int i = 0; i < count; i++)
                {
                    index++;
                    IRow titlerow = sheet.CreateRow(index);
                    titlerow.Height = 360;
                    ICell cell = titlerow.CreateCell(0);
                    cell.SetCellValue("      "+sumMess[i]);
                    sheet.AddMergedRegion(new CellRangeAddress(index, index, 0, dgv2.ColumnCount-1));
                    cell.CellStyle = xmmcStyle;
                }
            }
            // Pads so the 编制人 row sits at least six rows below the summary heading. With 2 lines,
            // index moves from 16 to 20; with 6 or more lines, only one blank row is added.
            index += (count < 6 ? 6-count : 1);
            IRow row3 = sheet.CreateRow(index);
            row3.Height = 600;
            // The 编制人 text spans the last three grid columns and is right aligned.
            ICell cell4 = row3.CreateCell(dgv2.ColumnCount-3);
            cell4.SetCellValue("编制人：" + arrL[9]);
            sheet.AddMergedRegion(new CellRangeAddress(index, index, dgv2.ColumnCount-3, dgv2.ColumnCount - 1));

            cell4.CellStyle = rightStyle;

            return sheet;
        }
        #endregion

        #region 打印设置

        /// <summary>
        /// Applies the common page setup: no gridlines, A4 paper, portrait unless landscape is
        /// passed, black and white printing, margins in inches, and footer text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ISheet dayinshezhi(ISheet sheet, bool landscape = false)
        {
            sheet.DisplayGridlines = false;
            sheet.PrintSetup.PaperSize = 9; //A4 纸
            sheet.PrintSetup.Landscape = landscape ;//页面设置的 横向 打印
            sheet.PrintSetup.NoColor = true;
            sheet.PrintSetup.FitWidth = 100;
            sheet.PrintSetup.FitHeight = 100;
            sheet.SetMargin(MarginType.TopMargin, 0.4);
            sheet.SetMargin(MarginType.BottomMargin, 0.5);
            sheet.SetMargin(MarginType.LeftMargin, 0.3);
            sheet.SetMargin(MarginType.RightMargin, 0.3);
            // The right footer below uses &P, the page-number field code of Excel headers and
            // footers.
            sheet.Footer.Left = "第-页";

            if (t_setup != null)
            {
                // Lb_yj is split on underscores, and only its second part, when present, becomes
                // the centre footer.
                string[] str_yj = t_setup.Lb_yj.Split('_');
                if (str_yj.Length>1)sheet.Footer.Center =  str_yj[1]; 
            }
            // When Dysj is set, the right footer also carries 图纸时间.
            if (t_setup != null) sheet.Footer.Right = "页数共&P" + (t_setup.Dysj ? " 图纸时间" : "");
            else sheet.Footer.Right = "页数共&P";
            return sheet;
        }

        /// <summary>
        /// The cover sheet setup differs from dayinshezhi by a fixed portrait layout, 90 percent
        /// print scale, wider margins and no footer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ISheet dayinshezhi_fengmian(ISheet sheet)
        {
            sheet.DisplayGridlines = false;
            sheet.PrintSetup.PaperSize = 9; //A4 纸
            sheet.PrintSetup.Landscape = false;//页面设置的 横向 打印
            sheet.PrintSetup.NoColor = true;
            sheet.PrintSetup.Scale = 90;//调整工作表打印比例
            sheet.PrintSetup.FitWidth = 100;
            sheet.PrintSetup.FitHeight = 100;
            sheet.SetMargin(MarginType.TopMargin, 1.2);
            sheet.SetMargin(MarginType.BottomMargin, 0.5);
            sheet.SetMargin(MarginType.LeftMargin, 0.5);
            sheet.SetMargin(MarginType.RightMargin, 0.5);
            return sheet;
        }
        #endregion

        #region Image转为NPOI.Image

        /// <summary>
        ///加载图片
        /// </summary>
        /// <param name="image">图片</param>
        /// <param name="wb">HSSFWorkbook</param>
        /// <returns>图片索引</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int LoadImage(Image image, IWorkbook wb)
        {
            // Every image is encoded as PNG, so the workbook stores it with a single picture type.
            using (MemoryStream ms = new MemoryStream())
            {
                image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                byte[] bytes = new byte[ms.Length];
                // Save leaves the position at the end, so the stream is rewound before the bytes
                // are copied out.
                ms.Seek(0, SeekOrigin.Begin);
                ms.Read(bytes, 0, bytes.Length);
                // AddPicture returns the index that CreatePicture needs to place this picture on a
                // sheet.
                return wb.AddPicture(bytes, PictureType.PNG);
            }
        }
        #endregion

        #region 创建明细表Excel
        /// <summary>
        /// 按模板导出多个表到Excel
        /// </summary>
        /// <param name="fileName">路径</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MoBanToExcel(string fileName, ArrayList arrL)
        {
            // Builds all sheets into one workbook and writes it once; the sheet builders receive
            // an empty fileName so they do not write on their own.
            HSSFWorkbook book = new HSSFWorkbook();
            setFileBase(book);
            setCellStyle(book);
            
            for (int k = 0; k < arrL.Count; k++)
            {
                // Each entry is an ArrayList whose element 0 picks the builder. The other elements
                // are cast by position, so a wrong type throws InvalidCastException. Entries of
                // any other kind are skipped.
                ArrayList ks = (ArrayList)arrL[k];
                if ((string)ks[0] == "明细表")
                {
                    DataTableToExcel("", book, (DataTable)ks[1], (string[])ks[2], (int[])ks[3], (int)ks[4], (string)ks[5], (string)ks[6]
                        , (string)ks[7], (string)ks[8]);
                }
                else if ((string)ks[0] == "分组")
                {
                    // The entry index is prefixed to the sheet name, so 分组 entries with the same
                    // ks[8] still get different sheet names, such as 3-A.
                    MoBanBiao("", book, (DataTable)ks[1], (string[])ks[2], (int[])ks[3], (int)ks[4], (string)ks[5], (string)ks[6]
                        , (string)ks[7], k + "-" + ks[8], (bool)ks[9]);
                }
            }
            // File.Create overwrites an existing file. fileName must contain a backslash for the
            // folder to open.
            using (FileStream fs = File.Create(fileName))
            {
                book.Write(fs);//向打开的这个xls文件中写入数据
            }
            Process.Start(fileName.Substring(0, fileName.LastIndexOf('\\')));//打开所在文件夹
        }

        /// <summary>
        /// Builds one sheet in which the last two H_text entries are not shown: with 10 entries,
        /// columns 0-7 are written. Data cells read the DataRow by position, so the table's column
        /// order must match H_text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MoBanBiao(string fileName, HSSFWorkbook  book, DataTable dt, string[] H_text, int[] widths, int rowHeight,
            string biaoti, string xmmc, string gjmc, string biaoming, bool landscape)
        {
            // A null workbook makes the method self-contained; styles are then rebuilt on the new
            // workbook, replacing those of any earlier workbook.
            if (book == null)
            {
                book = new HSSFWorkbook();
                setFileBase(book);
                setCellStyle(book);
            }
            ISheet sheet = book.CreateSheet(biaoming);
            sheet = dayinshezhi(sheet, landscape);

            #region 标题
            IRow row = sheet.CreateRow(0);
            row.Height = 600;
            ICell cell = row.CreateCell(0);
            cell.SetCellValue(biaoti);
            // Merged regions end at H_text.Length - 3, the last visible column.
            sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, H_text.Length - 3));
            cell.CellStyle = headrow;
            #endregion
            #region 工程
            IRow row1 = sheet.CreateRow(1);
            row1.Height = 600;
            cell = row1.CreateCell(0);
            cell.SetCellValue("项目名称：" + xmmc);
            sheet.AddMergedRegion(new CellRangeAddress(1, 1, 0, 3));
            cell.CellStyle = xmmcStyle;

            cell = row1.CreateCell(4);
            cell.SetCellValue("高截名称：" + gjmc);
            sheet.AddMergedRegion(new CellRangeAddress(1, 1, 4, H_text.Length - 3));
            cell.CellStyle = xmmcStyle;
            #endregion
            #region 表头
            IRow row2 = sheet.CreateRow(2);
            row2.Height = 600;
            for (int k = 0; k < H_text.Length-2; k++)
            {
                cell = row2.CreateCell(k);
                cell.SetCellValue(H_text[k]);
                cell.CellStyle = stylehead;
                cell.CellStyle.WrapText = true;
            }

            int p = book.GetSheetIndex(sheet);

            #endregion
            string[] biaomingParts =  biaoming.Split('-');
            // Repeats the header row at the top of each printed page of this sheet.
            book.GetSheetAt(book.GetSheetIndex(sheet)).RepeatingRows = new CellRangeAddress(2, 2, -1, -1);
            int rowindex = 3;
            IDrawing patriarch = sheet.CreateDrawingPatriarch();
            foreach (DataRow dr in dt.Rows)
            {
                row = sheet.CreateRow(rowindex);
                string zhi_Json = dr["Table_Json"] + "";
                // A row whose Table_Json is over 20 characters and whose RowProp has Merge set is
                // written as one merged row.
                if (zhi_Json.Length>20)
                {
                    E_dgv e_dgv2 = new E_dgv();
                    RowProp rowProp = e_dgv2.XmlDeserializeRowProp(zhi_Json);
                    if (rowProp.Merge)
                    {
                        cell = row.CreateCell(0);
                        string Json_Image = dr["json_图片"] + "";
                        if (Json_Image.Length>200)
                        {
                            try
                            {
                                Image image = met.StringToImage(Json_Image);
                                row.Height = (short)(image.Height * 15.5);
                                patriarch = sheet.CreateDrawingPatriarch();
                                int pictureIdx = LoadImage(image, book);

                                // The decoded image starts at column 2 with a 10-unit top offset
                                // and ends at the last visible column.
                                HSSFClientAnchor anchor2 = new HSSFClientAnchor(0, 10, 0, 0, 2, rowindex,  H_text.Length-3, rowindex+1);
                                HSSFPicture pict2 = (HSSFPicture)patriarch.CreatePicture(anchor2, pictureIdx);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show("表格复制失败,导出第" + (rowindex - 2) + "明细表出错"+ex.Message, "消息");
                            }
                        }
                        else if (Json_Image.Length>1)
                        {
                            // Text-only merged rows use the larger of rowHeight and the row's own
                            // RowH, taken as points and converted to twips: 25 and 30 give 600.
                            row.Height = (short)(Math.Max(rowHeight, rowProp.RowH)*20);
                            cell.SetCellValue(dr["备注"] + "");
                        }
                        ICell cell2 = row.CreateCell(H_text.Length - 3);
                        cell2.CellStyle = stylehead;
                        sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(rowindex, rowindex, 0, H_text.Length - 3));
                        cell.CellStyle = stylehead;
                        rowindex++;
                        continue;
                    }
                }
                for (int k = 0; k < H_text.Length-2; k++)
                {
                    // Row height is rowHeight points, so 25 gives 500 twips.
                    row.Height = (short)(rowHeight * 20);
                    cell = row.CreateCell(k);
                    cell.SetCellValue(dr[k] + "");
                    cell.CellStyle = style12;
                    cell.CellStyle.WrapText = true;
                }


                rowindex++;
            }
            for (int k = 0; k < H_text.Length-2; k++)
            {
                // widths needs at least H_text.Length - 2 entries; each is scaled by 35, so 80
                // gives 2800.
                sheet.SetColumnWidth(k, widths[k] * 35);
            }

            // An empty fileName leaves the writing to the caller, as MoBanToExcel does.
            if (fileName != "")
            {
                using (FileStream fileStream = File.Create(fileName))
                {
                    book.Write(fileStream);
                }
                Process.Start(fileName.Substring(0, fileName.LastIndexOf('\\')));//打开所在文件夹
            }
        }
        /// <summary>
        /// 保存Excel到指定的路径
        /// </summary>
        /// <param name="fileName">记录路径参数</param>
        /// <param name="dt">数据源</param>
        /// <param name="H_text">表头</param>
        /// <param name="widths">列宽度</param>
        /// <param name="rowHeight">行高度</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DataTableToExcel(string fileName,HSSFWorkbook book, DataTable dt, string[] H_text, int[] widths, int rowHeight, 
            string biaoti ,string riqi, string beizhu, string biaoming, bool landscape = false)
        {
            // The title and date regions take their width from H_text, while the header and data
            // loops use the DataTable's columns. So H_text and widths need at least as many
            // entries as the table has columns.
            int ncount = H_text.Length;
            if (book == null)
            {
                book = new HSSFWorkbook();
                setFileBase(book);
                setCellStyle(book);
            }
            ISheet sheet = book.CreateSheet(biaoming);
            sheet = dayinshezhi(sheet, landscape);

            #region 标题
            IRow row = sheet.CreateRow(0);
            row.Height = 700;
            ICell cell = row.CreateCell(0);
            cell.SetCellValue(biaoti);
            sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, ncount - 1));
            cell.CellStyle = headrow;
            #endregion
            #region 日期
            IRow row1 = sheet.CreateRow(1);
            row1.Height = 400;
            // The date text spans the last three columns, or starts at column 0 when there are
            // fewer than three. For example, ncount 8 gives columns 5-7.
            cell = row1.CreateCell(Math.Max(ncount - 3, 0));
            cell.SetCellValue(riqi);
            sheet.AddMergedRegion(new CellRangeAddress(1, 1, Math.Max(ncount - 3,0), ncount - 1));
            cell.CellStyle = rightStyle;
            #endregion
            #region 表头
            IRow row2 = sheet.CreateRow(2);
            row2.Height = (short)(rowHeight*20);
            int p = 0;
            for (int k = 0; k < dt.Columns.Count; k++)
            {
                cell = row2.CreateCell(p);
                cell.SetCellValue(H_text[k]);
                cell.CellStyle = style10;
                cell.CellStyle.WrapText = true;
                sheet.SetColumnWidth(k, widths[k] * 35);
                p++;
            }

            book.GetSheetAt(0).RepeatingRows = new CellRangeAddress(2, 2, -1, -1);
            #endregion

            // rowindex counts written data rows; sheet rows are offset by 3 for the title, date
            // and header rows.
            int rowindex = 0;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                row = sheet.CreateRow(rowindex + 3);
                row.Height = (short)(rowHeight*20);
                p = 0;
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    cell = row.CreateCell(p);
                    string val = dt.Rows[i][j] + "";
                    // Job-number-shaped values go through setValue's 工号 case, which writes the
                    // same text with style10.
                    if (System.Text.RegularExpressions.Regex.IsMatch(val, @"^[P,D,W,H]{1}[0-9]*\-(10[0-5][0-9][0-9]|20[0-5][0-9][0-9]|30[0-5][0-9][0-9])$"))
                    {
                        setValue("工号", val, style10, dateStyle, cell);
                    }
                    else
                    {
                        cell.SetCellValue(val);
                        cell.CellStyle = style10;
                    }
                    cell.CellStyle.WrapText = true;
                    p++;
                }

                rowindex++;
            }

            // A non-empty note adds one merged row directly after the last data row.
            if (beizhu != "")
            {
                IRow row3 = sheet.CreateRow(rowindex + 3);
                row3.Height = (short)(rowHeight * 20);
                ICell cell2 = row3.CreateCell(0);
                cell2.SetCellValue("备注：" + beizhu);
                sheet.AddMergedRegion(new CellRangeAddress(rowindex + 3, rowindex + 3, 0, ncount - 1));
                cell2.CellStyle = xmmcStyle;
            }
            if (fileName != "")
            {
                using (FileStream fs = File.Create(fileName))
                {
                    book.Write(fs);//向打开的这个xls文件中写入数据
                }
                Process.Start(fileName.Substring(0, fileName.LastIndexOf('\\')));//打开所在文件夹
            }
        }

        /// <summary>
        /// Exports only the visible columns and rows of the grid to a new workbook, and always
        /// writes fileName.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DataGridViewToExcel(string fileName, DataGridView dgv, string biaoti, string riqi, string beizhu, string biaoming, string ziti = "", bool landscape = false)
        {
            // 动态获得需要导出列数 
            int ncount = 0;
            // Counting the visible columns first sizes the title and date merges to the exported
            // width.
            for (int k = 0; k < dgv.ColumnCount; k++)
            {
                if (dgv.Columns[k].Visible) ncount++;
            }
            HSSFWorkbook book = new HSSFWorkbook();
            setFileBase(book);
            setCellStyle(book);

            ISheet sheet = book.CreateSheet(biaoming);
            sheet = dayinshezhi(sheet, landscape);
            

            #region 标题
            IRow row = sheet.CreateRow(0);
            row.Height = 700;
            ICell cell = row.CreateCell(0);
            cell.SetCellValue(biaoti);
            sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, ncount - 1));
            cell.CellStyle = headrow;
            #endregion
            #region 日期
            IRow row1 = sheet.CreateRow(1);
            row1.Height = 400;
            cell = row1.CreateCell(Math.Max(ncount - 3, 0));
            cell.SetCellValue(riqi);
            sheet.AddMergedRegion(new CellRangeAddress(1, 1, Math.Max(ncount - 3, 0), ncount - 1));
            cell.CellStyle = rightStyle;
            #endregion
            #region 表头
            IRow row2 = sheet.CreateRow(2);
            // The grid's pixel heights are used as points and converted to twips by multiplying by
            // 20.
            row2.Height =(short)( dgv.ColumnHeadersHeight * 20);
            int p = 0;
            // p counts output columns, so hidden columns leave no gaps: with grid column 1 hidden,
            // grid column 2 lands in sheet column 1.
            for (int k = 0; k < dgv.ColumnCount; k++)
            {
                if (dgv.Columns[k].Visible)
                {
                    cell = row2.CreateCell(p);
                    cell.SetCellValue(dgv.Columns[k].HeaderText);
                    // The value 高字符 switches the headers to the Courier New style.
                    if (ziti == "高字符")
                        cell.CellStyle = gjfhStyle;
                    else
                        cell.CellStyle = style10;

                    cell.CellStyle.WrapText = true;
                    sheet.SetColumnWidth(p, dgv.Columns[k].Width * 35);
                    p++;
                }
            }
            book.GetSheetAt(0).RepeatingRows = new CellRangeAddress(2, 2, -1, -1);
            #endregion

            int rowindex = 0;
            for (int i = 0; i < dgv.RowCount; i++)
            {
                if (dgv.Rows[i].Visible)
                {
                    row = sheet.CreateRow(rowindex + 3);
                    row.Height = (short)(dgv.Rows[i].Height* 20);
                    p = 0;
                    for (int k = 0; k < dgv.ColumnCount; k++)
                    {
                        if (dgv.Columns[k].Visible)
                        {
                            cell = row.CreateCell(p);
                            // Values are read by grid column and row index, while p places them in
                            // the sheet.
                            string val = dgv[k, i].Value + "";
                            if (System.Text.RegularExpressions.Regex.IsMatch(val, @"^[P,D,W,H]{1}[0-9]*\-(10[0-5][0-9][0-9]|20[0-5][0-9][0-9]|30[0-5][0-9][0-9])$"))
                            {
                                setValue("工号", val, style10, dateStyle, cell);
                            }
                            else
                            {
                                cell.SetCellValue(val);
                                cell.CellStyle = style10;
                            }
                            cell.CellStyle.WrapText = true;
                            p++;
                        }
                    }

                    rowindex++;
                }
            }

            if(beizhu != "")
            {
                IRow row3 = sheet.CreateRow(rowindex + 3);
                row3.Height = (short)(dgv.ColumnHeadersHeight * 20);
                ICell cell2 = row3.CreateCell(0);
                cell2.SetCellValue("备注：" + beizhu);
                sheet.AddMergedRegion(new CellRangeAddress(rowindex + 3, rowindex + 3, 0, ncount - 1));
                cell2.CellStyle = xmmcStyle;
            }

                // fileName must contain a backslash; otherwise the Substring that finds the folder
                // throws.
                using (FileStream fs = File.Create(fileName))
                {
                    book.Write(fs);//向打开的这个xls文件中写入数据
                }
                Process.Start(fileName.Substring(0, fileName.LastIndexOf('\\')));//打开所在文件夹
        }

        #endregion

        #region 初始化
        /// <summary>
        /// 基础设置
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void setCellStyle(HSSFWorkbook book)
        {
            // Each style gets its own font created on the same workbook, because styles and fonts
            // cannot be moved to another workbook.
            this.headrow = book.CreateCellStyle(); //标题样式
            this.headrow.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            this.headrow.VerticalAlignment = VerticalAlignment.Center;
            IFont headrow = book.CreateFont();
            headrow.Boldweight = short.MaxValue;
            headrow.FontHeightInPoints = 20;
            this.headrow.SetFont(headrow);

            this.stylehead = book.CreateCellStyle(); //表头样式
            // duiqi_biankuang gives centred alignment and hair borders on all four sides.
            this.stylehead = duiqi_biankuang(this.stylehead);
            IFont stylehead = book.CreateFont();
            stylehead.Boldweight = short.MaxValue;
            stylehead.FontHeightInPoints = 12;
            stylehead.FontName = "宋体 (中文正文)";
            this.stylehead.SetFont(stylehead);

            this.style10 = book.CreateCellStyle(); //单元格样式10
            this.style10 = duiqi_biankuang(this.style10);
            IFont style10 = book.CreateFont();
            style10.FontHeightInPoints = 10;
            style10.FontName = "宋体 (中文正文)";
            this.style10.SetFont(style10);

            this.style12 = book.CreateCellStyle(); //单元格样式12
            this.style12 = duiqi_biankuang(this.style12);
            IFont style12 = book.CreateFont();
            style12.FontHeightInPoints = 12;
            style12.FontName = "宋体 (中文正文)";
            this.style12.SetFont(style12);

            this.gjfhStyle = book.CreateCellStyle();//构件样式
            this.gjfhStyle = duiqi_biankuang(this.gjfhStyle);
            IFont gjfhStyle = book.CreateFont();
            gjfhStyle.FontHeightInPoints = 12;
            gjfhStyle.FontName = "Courier New";
            this.gjfhStyle.SetFont(gjfhStyle);

            this.dateStyle = book.CreateCellStyle();//日期样式
            // This is the style setValue's 日期 case applies, showing dates as year-month-day.
            IDataFormat dateStyleFormat = book.CreateDataFormat();
            this.dateStyle.DataFormat = dateStyleFormat.GetFormat("yyyy-mm-dd");
            this.dateStyle = duiqi_biankuang(this.dateStyle);
            IFont dateStyle = book.CreateFont();
            dateStyle.FontHeightInPoints = 12;
            dateStyle.FontName = "宋体 (中文正文)";
            this.dateStyle.SetFont(dateStyle);

            this.xmmcStyle = book.CreateCellStyle();//项目名称
            this.xmmcStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;
            this.xmmcStyle.VerticalAlignment = VerticalAlignment.Center;
            IFont xmmcStyle = book.CreateFont();
            xmmcStyle.FontHeightInPoints = 12;
            xmmcStyle.FontName = "宋体";
            this.xmmcStyle.SetFont(xmmcStyle);

            // The picture cell style carries borders only, with no alignment or font of its own.
            this.gjjtStyle = book.CreateCellStyle();//钢筋简图样式
            this.gjjtStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Hair;
            this.gjjtStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Hair;
            this.gjjtStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Hair;
            this.gjjtStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Hair;

            this.bzStyle = book.CreateCellStyle();//备注
            this.bzStyle = duiqi_biankuang(this.bzStyle);
            IFont bzStyle = book.CreateFont();
            bzStyle.FontHeightInPoints = 10;
            bzStyle.FontName = "Courier New";
            this.bzStyle.SetFont(bzStyle);

            this.xmgjStyle = book.CreateCellStyle();//项目高截
            this.xmgjStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;
            this.xmgjStyle.VerticalAlignment = VerticalAlignment.Center;
            IFont xmgjStyle = book.CreateFont();
            xmgjStyle.FontHeightInPoints = 16;
            xmgjStyle.FontName = "方正中等线简体";
            this.xmgjStyle.SetFont(xmgjStyle);

            this.rightStyle = book.CreateCellStyle();//编制人样式
            this.rightStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Right;
            this.rightStyle.VerticalAlignment = VerticalAlignment.Center;
            IFont bzrStyle = book.CreateFont();
            bzrStyle.FontHeightInPoints = 12;
            bzrStyle.FontName = "宋体 (中文正文)";
            this.rightStyle.SetFont(bzrStyle);

            this.numStyle = book.CreateCellStyle();//数字
            IDataFormat numStyleFormat = book.CreateDataFormat();
            // Shows three decimal places.
            this.numStyle.DataFormat = numStyleFormat.GetFormat("0.000");
            this.numStyle = duiqi_biankuang(this.numStyle);
            IFont numStyle = book.CreateFont();
            numStyle.FontHeightInPoints = 10;
            numStyle.FontName = "宋体 (中文正文)";
            this.numStyle.SetFont(numStyle);
        }

        /// <summary>
        /// Sets alignment and borders on the given style and returns the same object, so the
        /// callers' reassignment keeps the same instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ICellStyle duiqi_biankuang(ICellStyle style)
        {
            style.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            style.VerticalAlignment = VerticalAlignment.Center;
            style.BorderBottom = NPOI.SS.UserModel.BorderStyle.Hair;
            style.BorderLeft = NPOI.SS.UserModel.BorderStyle.Hair;
            style.BorderRight = NPOI.SS.UserModel.BorderStyle.Hair;
            style.BorderTop = NPOI.SS.UserModel.BorderStyle.Hair;
            return style;
        }

        /// <summary>
        /// Writes drValue into newCell according to a type name and applies a style in every case.
        /// Numeric types write only a non-zero parse result: with 整数, 7 is written as a number,
        /// while 0, abc or 3.5 leave the cell's earlier value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void setValue(string Type, string drValue, ICellStyle style, ICellStyle dateStyle, ICell newCell)
        {
            switch (Type)
            {
                case "字符串":
                case "文本":
                    newCell.SetCellValue(drValue);
                    newCell.CellStyle = style;
                    break;
                case "日期":
                    DateTime tempdatetime;
                    // A failed parse leaves DateTime's default value, and that value is written.
                    DateTime.TryParse(drValue, out tempdatetime);
                    newCell.SetCellValue(tempdatetime);
                    newCell.CellStyle = dateStyle;
                    break;
                case "true/false":
                    bool tempbool = false; ;
                    // A failed parse writes false.
                    bool.TryParse(drValue, out tempbool);
                    newCell.SetCellValue(tempbool);
                    newCell.CellStyle = style;
                    break;
                case "整数":
                case "字母正整数":
                case "小数点正整数":
                case "小数2":
                    int templint = 0;
                    int.TryParse(drValue, out templint);
                    if (templint != 0) newCell.SetCellValue(templint);
                    newCell.CellStyle = style;
                    break;
                case "工号":
                    newCell.SetCellValue(drValue);
                    newCell.CellStyle = style;
                    break;
                case "整数2":
                case "浮动":
                    // 整数2 and 浮动 parse as double, so 3.5 is written as 3.5.
                    double templdouble = 0;
                    double.TryParse(drValue, out templdouble);
                    if (templdouble != 0) newCell.SetCellValue(templdouble);
                    newCell.CellStyle = style;
                    break;
                // These cases clear the cell to an empty string.
                case "不能修改":
                    newCell.SetCellValue("");
                    newCell.CellStyle = style;
                    break;
                default:
                    newCell.SetCellValue("");
                    newCell.CellStyle = style;
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void setFileBase(HSSFWorkbook book)
        {
            // Fills the file's document properties, including application name, title, subject and
            // a creation time of now.
            DocumentSummaryInformation dsi = PropertySetFactory.CreateDocumentSummaryInformation();
            dsi.Company = "NPOI";
            book.DocumentSummaryInformation = dsi;
            SummaryInformation si = PropertySetFactory.CreateSummaryInformation();
            si.Author = "作者甲";
            si.ApplicationName = "钢筋明细表";
            si.LastAuthor = "作者乙";
            si.Comments = "";
            si.Title = "钢筋明细表";
            si.Subject = "文档主题";
            si.CreateDateTime = System.DateTime.Now;
            book.SummaryInformation = si;
        }
        #endregion
    }
}
