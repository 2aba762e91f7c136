/*
 * Paints and edits the rows of a grid whose rows hold a length text, a count, a diagram and row
 * properties. Merged rows carry their properties as XML in tiaoma and their content in memo, and
 * are drawn across the whole row. CellMouseDown picks the clicked row, reads its properties and
 * places the floating text box tex over that row's text or diagram. It stores texRow, rowProp,
 * xmlStr, left, top, move and move_x, which tex_PreviewKeyDown and tex_Validating later use to
 * write the edit back, so a mouse down must come before them. bool_up gates the change handlers:
 * mouse and key handlers set it true, and CellValueChanged clears it while it writes cells so its
 * own writes are ignored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using Publics;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.SS.Util;
using Ediagram;

namespace DataTables
{
    public partial class MingXiBiao : E_dgv
    {
        /// <summary>
        /// Draws one merged row as a single strip, but only while the column at DisplayIndex 0 is
        /// painted. The strip is PWidth wide, the sum of visible column widths, so it covers the
        /// rest of the row. A memo of more than 200 characters is drawn as an image, 1 to 200
        /// characters as text, and an empty memo gets only background and border.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        void huajietuhezhenghangwenzi(DataGridViewCellPaintingEventArgs e, int row, int col, string 附加数据)
        {
            if (Columns[col].DisplayIndex == 0)
            {
                // r is the area to paint. r1 is the same box moved up and left by one pixel, so
                // the outline drawn later falls on the grid lines of the cells above and to the
                // left.
                Rectangle r = new Rectangle(e.CellBounds.X, e.CellBounds.Y, PWidth, e.CellBounds.Height);
                Rectangle r1 = new Rectangle(e.CellBounds.X - 1, e.CellBounds.Y - 1, PWidth, e.CellBounds.Height);
                BufferedGraphicsContext currentContext = BufferedGraphicsManager.Current;
                // All drawing goes to an off-screen buffer the size of r, and Render copies it to
                // the cell's Graphics in one step.
                BufferedGraphics bg = currentContext.Allocate(e.Graphics, r);
                SolidBrush br = new SolidBrush(e.CellStyle.BackColor);
                SolidBrush gcolor = new SolidBrush(this.GridColor);
                Pen p = new Pen(gcolor, 1);

                // A selected row is filled PaleGreen instead of its cell style back colour, so
                // merged rows still show as selected.
                if ((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
                {
                    bg.Graphics.FillRectangle(Brushes.PaleGreen, r);
                }
                else
                {
                    bg.Graphics.FillRectangle(br, r);
                }

                // This 200-character threshold matches CellMouseDown, which opens the text editor
                // only for memos shorter than 200.
                if (附加数据.Length > 200)
                {
                    try
                    {
                        Image img = StringToImage(附加数据);
                        int left = 0;
                        // An empty ImageAlign is filled from the table setting t_setup.Hsx_tpdq.
                        // The text after the first character is read with TextToInt as a pixel
                        // offset.
                        if (rowProp.ImageAlign == "") rowProp.ImageAlign = t_setup.Hsx_tpdq;
                        string sz = rowProp.ImageAlign.Length > 1 ? rowProp.ImageAlign.Substring(1) : "";
                        if (rowProp.ImageAlign.Contains("Center"))
                        {                            
                            // left is measured from the cell's X. For example, with PWidth 800 and
                            // an image 200 wide, Center gives (800-200)/2 = 300 plus the offset.
                            // Left defaults to 20 pixels and Right to the width minus 20. An
                            // alignment with none of the three words leaves left at 0.
                            left = (PWidth - img.Width) / 2 + TextToInt(sz);
                        }
                        else  if (rowProp.ImageAlign.Contains("Left"))
                        {
                            left = sz != "" ? TextToInt(sz) : 20;
                        }
                        else if (rowProp.ImageAlign.Contains("Right"))
                        {
                            left = PWidth - img.Width + (sz != "" ? TextToInt(sz) : -20);
                        }
                        bg.Graphics.DrawImage(img, e.CellBounds.X + left, e.CellBounds.Y + 1, img.Width, img.Height);
                        // The first successful draw marks the row as merged and writes the
                        // properties back to tiaoma, so that CellMouseDown treats the row as
                        // merged.
                        if (!rowProp.Merge)
                        {
                            rowProp.Merge = true;
                            this["tiaoma", row].Value = XmlSerializeRowProp(rowProp);
                        }
                    }
                    catch
                    {
                        // Any failure while decoding or drawing the image clears tiaoma, which
                        // drops all of the row's properties.
                        this["tiaoma", row].Value = "";
                    }
                }
                else if (附加数据.Length > 0)
                {
                    Font fon = new Font("宋体", rowProp.FontSize, FontStyle.Regular);
                    // Text is centred vertically by subtracting the font size from the cell height
                    // and halving it. For example, a height of 40 and size 12 gives Y + 14 - 3 = Y
                    // + 11.
                    int top = e.CellBounds.Y + (e.CellBounds.Height - rowProp.FontSize) / 2 - 3;
                    int left = e.CellBounds.X + 30;
                    if (rowProp.FontAlign == "Center")
                    {
                        // With Center alignment the anchor is PWidth/2 + 40 and StringFormat
                        // centres the text on it. Otherwise the text starts 30 pixels into the
                        // first cell, which is the same offset tex uses when editing.
                        left = PWidth / 2 + 40;
                        StringFormat sf = new StringFormat();
                        sf.Alignment = StringAlignment.Center;
                        bg.Graphics.DrawString(附加数据, fon, Brushes.Black, left, top, sf);
                    }
                    else bg.Graphics.DrawString(附加数据, fon, Brushes.Black, left, top, StringFormat.GenericDefault);
                }

                // The border is drawn last so the image or text cannot cover it, and the buffer is
                // disposed after rendering.
                bg.Graphics.DrawRectangle(p, r1);
                bg.Render(e.Graphics);
                bg.Dispose();
            }
        }
        
        /// <summary>
        /// A row height change made by the user goes to shezhihanggeshi with "DrawDraw" and marks
        /// the table as needing a save.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        void dataGridView_RowHeightChanged(object sender, DataGridViewRowEventArgs e)
        {
            if (!bool_up) return;
            shezhihanggeshi(this, e.Row.Index, "DrawDraw", null);
            TableSetup.bool_save = true;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        void dataGridView_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (!bool_up) return;
            // Lb_lk records the width of every column, hidden ones included. PWidth adds up only
            // the visible ones, and that is the width the merged-row painter and tex use.
            PWidth = 0; t_setup.Lb_lk = new List<int>();
            for (int i = 0; i < this.ColumnCount; i++)
            {
                t_setup.Lb_lk.Add(Columns[i].Width);
                if (Columns[i].Visible)
                {
                    PWidth += Columns[i].Width;
                }
            }

            //如果报表头加大比例大于1 将读取的列宽缩小 放大比例倍
            if (EssInfo.xtxsbl > 1)
            {
                // For example, a width of 150 with xtxsbl 1.25 becomes 120 before ceiling, so the
                // stored widths are unscaled values.
                for (int i = 0; i < t_setup.Lb_lk.Count; i++) t_setup.Lb_lk[i] = ceiling(t_setup.Lb_lk[i] / EssInfo.xtxsbl, 1);
            }
            // The widths are also kept as a serialized string in Lb_lk_str.
            t_setup.Lb_lk_str = jss.Serialize(t_setup.Lb_lk);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        void dataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A checked lock box makes clicks do nothing. Otherwise bool_up is turned on so that
            // the edits which follow run the change handlers.
            if (checkBox_lock != null && checkBox_lock.Checked) return;
            bool_up = true;
            tex.Visible = false;
			curRow = e.RowIndex;
            curCol = e.ColumnIndex;
			

            if (curRow > -1 && curCol > -1)
            {
				// rowProp is reset on every click. A tiaoma value of 20 characters or fewer counts
				// as having no properties. xmlStr is kept for tex_Validating.
				rowProp = null;
                xmlStr = this["tiaoma", curRow].Value + "";
				if(xmlStr.Length > 20)
				{
					rowProp = XmlDeserializeRowProp(xmlStr);
				}

                // Merged rows are read-only in the grid, and their text is edited only through
                // tex. Image memos of 200 characters or more open nothing.
                if (rowProp != null && rowProp.Merge) //文本/图片
                {
                    Rows[curRow].ReadOnly = true;
                    string 附加数据 = this["memo", curRow].Value + "";
                    if (附加数据.Length < 200)
                    {
                        // The x position comes from the column shown first, not the clicked one,
                        // because the painter starts the strip there.
                        int col0 = 0;
                        for (int i = 0; i < ColumnCount; i++)
                        {
                            if (Columns[i].DisplayIndex == 0)
                            { col0 = i; break; }
                        }
                        left = GetCellDisplayRectangle(col0, curRow, true).Left;
                        top = GetCellDisplayRectangle(curCol, curRow, true).Top;
                        tex.Text = 附加数据;
                        tex.BackColor = Color.White;
                        tex.Font = new Font("宋体", rowProp.FontSize);
                        if (rowProp.FontAlign == "Left") tex.TextAlign = HorizontalAlignment.Left;
                        else tex.TextAlign = HorizontalAlignment.Center; //"Center"
                        // The left and top of tex follow the painter's text position: 30 pixels
                        // in, plus a small amount that grows with the font size, and the same
                        // vertical centring with the -3 adjustment.
                        tex.Left = left + 30 + ceiling(rowProp.FontSize / 5f + 0.1, 1);
                        tex.Top = top + (Rows[curRow].Height - rowProp.FontSize) / 2 - 3;
                        tex.Width = PWidth - 80;
                        tex.Visible = true;
                        tex.Focus();
                        tex.Select(0, 0);
                        // texRow remembers which row tex belongs to, because curRow can change
                        // before tex is committed.
                        texRow = curRow;
                    }
                }
                else if (Columns[curCol].Name == "bianhao" && this["bianhao", curRow].Value + "" != "") //简图
                {
                    left = GetCellDisplayRectangle(curCol, curRow, true).Left;
                    top = GetCellDisplayRectangle(curCol, curRow, true).Top;
                    List_diagram diagram = List_diagram.ExRead(this["bianhao", curRow].Value + "");
                    // move centres the diagram vertically. It is the row height unscaled by
                    // xtxsbl, minus the larger of the diagram height and the default row height
                    // Lb_hg, halved. For example, a height of 100, xtxsbl 1, diaHeight 60 and
                    // Lb_hg 40 give (100-60)/2 = 20.
                    move = (ceiling(Rows[curRow].Height / EssInfo.xtxsbl, 1) - Math.Max(diagram.diaHeight, t_setup.Lb_hg)) / 2;
                    // The diagram canvas is assumed to be 180 wide and is centred in the bianhao
                    // column.
                    move_x = ceiling((this.Columns["bianhao"].Width - 180) / 2, 1);
                    // The click point is turned into diagram coordinates by removing both offsets,
                    // and the cell corner is moved by them, before EditText is given tex.
                    diagram.EditText(tex, new Point(e.X - move_x, e.Y - move), left + move_x, top + move, false);
                    texRow = curRow;
                }
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        void dataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // bool_up is cleared while this handler writes cells, so the CellValueChanged events
            // its own writes cause return at once. It is set again after the try block.
            if (!bool_up) return;
            curRow = e.RowIndex; curCol = e.ColumnIndex;
            try
            {
                bool_up = false;
                if (curCol < 0 || curRow < 0) return;
                string val = this[curCol, curRow].Value + "";
                //长度位置' 区号 + 编号;
                if(val.Length>2 && val.Substring(0,1)==";")
                {
                    // A value that starts with ';' and is longer than 2 characters is replaced by
                    // the result of Eval on the rest of the text.
                    this[curCol, curRow].Value = Eval(val.Substring(1), 0);
                }

                // The first switch brings length and weight up to date. A count change only needs
                // the weight recomputed.
                switch (Columns[curCol].Name)
                {
                    case "guige":
                    case "changdu_biao":
                        {
                            // Only the guige column is normalised by gjjbzh before the
                            // shared length/weight recompute.
                            if (Columns[curCol].Name == "guige") 
                            {
                                this["guige", curRow].Value = gjjbzh(this["guige", curRow].Value + "");
                            }                           
                            Length_WeightCompute(this, curRow, 0);                            
                            break;
                        }
                    case "shuliang":
                        WeightCompute(this, curRow);
                        break;
                    default:
                        break;
                }

                // The second switch runs after those recomputes, so the taper step is built from
                // the updated row.
                switch (Columns[curCol].Name)
                {
                    case "guige":
                    case "shuliang":
                        {
                            string length = this["changdu_biao", curRow].Value + "";
                            // Recomputing a tapered entry only happens when the length text
                            // contains '#' and both shuliang and guige are filled.
                            if (length.Contains("#") && this["shuliang", curRow].Value + "" != "" && this["guige", curRow].Value + "" != "")
                            {
                                string gsjs = this["shuliang", curRow].Value + "";
                                this["memo", curRow].Value = suochidizengliang(length, gsjs, this["memo", curRow].Value + "");
                            }
                            break;
                        }
                    default:
                        break;
                }
                // Every handled edit saves a temporary copy and sets the unsaved flag.
                SaveTemp();
                TableSetup.bool_save = true;
            }
            catch (Exception ex)
            {
                // Errors are shown as a warning box and not passed up, so the grid stays usable.
                MessageBox.Show(ex.Message, "出现问题", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            bool_up = true;
        }
        
        /// <summary>
        /// Builds the memo text for a row whose length varies step by step. The step is the total
        /// length range divided by the count minus one, written as "缩" and the step. For example, a
        /// length of "1000~1500" with count "6" gives 500 / 5 = 100 and the text "缩100(" followed
        /// by the memo. With the unit set to 米, "1~1.5" gives 0.1 × 1000 = 100.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        string suochidizengliang(string length, string gsjs,string bz)
        {
            string ret = bz;
            try
            {
                double cdhj = 0;
                string[] ws;
                // A one-line length is one range: "contains '~', or contains ';' without '~'". In
                // the ';'-only case Split('~') yields one part, ws[1] throws, and the empty catch
                // returns bz unchanged. A multi-line length sums the ranges of its lines.
                if (!length.Contains("\n") && (length.Contains("~") || !length.Contains("~") && length.Contains(";")))
                {
                    ws = length.Split('~');
                    cdhj = TextToNum(ws[1]) - TextToNum(ws[0]);
                }
                else if (length.Contains("\n"))
                {
                    // In a multi-line length, lines without '~' are skipped and each range is
                    // added to the total.
                    string[] lines = length.Split('\n');
                    for (int i = 0; i < lines.Length; i++)
                    {
                        if (lines[i].Contains("~"))
                        {
                            ws = lines[i].Split('~');
                            cdhj +=  TextToNum(ws[1]) - TextToNum(ws[0]);
                        }
                    }
                }
                // A total range of zero leaves the memo unchanged.
                if (cdhj == 0) return ret;
                ws = gsjs.Split('*');
                // The count is the first factor of shuliang split on '*'. A count of 1 or less
                // leaves the memo unchanged, which also avoids dividing by zero.
                int gsshu = TextToInt(ws[0]) - 1;
                if (gsshu > 0)
                {
                    double jsjg = cdhj / (TextToNum(ws[0]) - 1);
                    if (bz != "")
                    {
                        // Only the first bracketed part of the memo is removed. The rest of the
                        // memo then follows the new "(".
                        string zhushi = Regex.Match(bz, @"\(.+?\)").Value;
                        if (zhushi != "") bz = bz.Replace(zhushi, "");
                    }
                    // The step is brought from the configured length unit into millimetres before
                    // rounding: "米" is multiplied by 1000 and "厘米" by 10.
                    if (t_setup.Lb_cddw == "米") jsjg = jsjg * 1000;
                    else if (t_setup.Lb_cddw == "厘米") jsjg = jsjg * 10;
                    // The absolute value is taken, so a range that shrinks gives the same step as
                    // one that grows.
                    ret = "缩" + Math.Abs(Math.Round(jsjg)) + "(" + bz;

                }
            }
            catch { }
            return ret;
        }


        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        void dataGridView_Scroll(object sender, ScrollEventArgs e)
        {
            // Scrolling moves the cells, so the position of tex would be wrong. It is hidden and
            // its width is set to 0.
            tex.Visible = false;
            tex.Width = 0;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        void dataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl shortcuts work on the current row and set bool_up so that the values they write
            // are recomputed.
            if (e.Control && curRow > -1)
            {
                bool_up = true;
                bool pd = false;
                // Ctrl+D copies the row above into the current position. guige and shuliang/zongliang are
                // cleared unless the settings keep them.
                if (curRow > 0 && e.KeyCode == Keys.D)
                {
                    // The row above is selected so that it is the one copied, and the copy is
                    // inserted with the default height Lb_hg.
                    Rows[curRow].Selected = false;
                    Rows[curRow - 1].Selected = true;
                    TableSetup.copyRow = dgvCopySelectedRows(this);
                    dgvInsertCopy(t_setup.Lb_hg);
                    if (!t_setup.Fzblgg)
                    {
                        this["guige", curRow].Value = "";
                    }
                    if (!t_setup.Fzblgs)
                    {
                        this["shuliang", curRow].Value = "";
                        this["zongliang", curRow].Value = "";
                    }
                    CurrentCell = this[0, curRow];
                    // The shared copy buffer in TableSetup is emptied after every insert, so later
                    // pastes do not reuse it.
                    TableSetup.copyRow.Clear();
                    pd = true;
                }
                else if (this["shuliang", curRow].Value + "" != "" && e.KeyCode == Keys.D2)
                {
                    // Ctrl+2 splits the current count over the current row and an inserted copy,
                    // and recomputes the weight of each.
                    double cgs = double.Parse(this["shuliang", curRow].Value.ToString());
                    // Splits shuliang into two halves. The ±0.1 before ceiling gives the first row the
                    // larger half for odd counts: 5 becomes 3 and 2.
                    int cg1 = ceiling(cgs / 2 + 0.1, 1);
                    int cg2 = ceiling(cgs / 2 - 0.1, 1);
                    Rows[curRow].Selected = true;
                    TableSetup.copyRow = dgvCopySelectedRows(this);
                    dgvInsertCopy(t_setup.Lb_hg);
                    this["shuliang", curRow].Value = cg1;
                    WeightCompute(this, curRow);
                    this["shuliang", curRow + 1].Value = cg2;
                    WeightCompute(this, curRow + 1);
                    // The cursor moves past both halves, but never beyond RowCount-2.
                    curRow = Math.Min(RowCount - 2, curRow + 2);
                    this.CurrentCell = this[0, curRow];
                    TableSetup.copyRow.Clear();
                    pd = true;
                }
                else if (e.KeyCode == Keys.Subtract || e.KeyCode == Keys.OemMinus)
                {
                    Rows[curRow].Selected = true;
                    dgvDeleteSelectedRows(this);
                    // After a delete, when the cursor is left on the last row and it is not row 0,
                    // it moves up one row.
                    if (curRow == RowCount - 1 && curRow > 0) curRow--;
                    pd = true;
                }
                else if (e.KeyCode == Keys.Add || e.KeyCode == Keys.Oemplus)
                {
                    Rows[curRow].Selected = true;
                    dgvInsertSelectedRows(t_setup.Lb_hg);
                    this.CurrentCell = this[0, curRow];
                    pd = true;
                }
                //根据部分参数标记清空隐藏列内容
                if (pd)
                {
                    // After Ctrl+D, the guige, shuliang and zongliang cells are cleared again here
                    // under the same settings.
                    if (e.KeyCode == Keys.D)
                    {
                        if (!t_setup.Fzblgg)
                        {
                            this["guige", curRow].Value = "";
                        }
                        if (!t_setup.Fzblgs)
                        {
                            this["shuliang", curRow].Value = "";
                            this["zongliang", curRow].Value = "";
                        }
                    }
                }
            }
            else if (e.Alt && curRow > -1 && curCol > -1 && this.Columns[curCol].Name == "bianhao")
            {                
                // Alt with minus or plus resizes the diagram in bianhao. jy is true only for plus
                // and is passed to OneScale with the value 8.
                int col = curCol; 
                bool bl = false;
                bool jy = false;
                if (e.KeyCode == Keys.Subtract || e.KeyCode == Keys.OemMinus) //-
                {
                    bl = true;
                }
                else if (e.KeyCode == Keys.Add ||  e.KeyCode == Keys.Oemplus) //+
                {
                    bl = true; 
                    jy = true;
                }
                if (bl)
                {
                    List_diagram diagram = List_diagram.ExRead(this["bianhao", curRow].Value + "");
                    diagram.OneScale(jy, 8);
                    this["bianhao", curRow].Value = List_diagram.ExWrite(diagram);
                    // The row height becomes the larger of the diagram height and the text height.
                    // Unlike TiaoZhengHangGao, it is not multiplied by xtxsbl.
                    Rows[curRow].Height = ceiling(Math.Max(diagram.diaHeight, diagram.textHeight), 1);
                }
                curCol = col;
            }
        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void leri()
        {
            string t=";0101";
            // le and ri both receive the same two characters, starting at index 1 of the fixed
            // literal.
            le = t.Substring(1, 2); ri = le;            
        }
        
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void tex_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Enter hides tex and moves the diagram's text edit on with GoToText, using the same
            // offsets that CellMouseDown worked out.
            if (e.KeyCode == Keys.Return)
            {
                tex.Visible = false;
                string zhdf = duanbuwanzhe(this["tu_hao", texRow].Value + "", this["guige", texRow].Value + "");
                List_diagram diagram = List_diagram.ExRead(this["bianhao", texRow].Value + "");
                // move_x is recomputed from the current width of bianhao, while left, top and move
                // keep their values from the last click.
                move_x = ceiling((this.Columns["bianhao"].Width - 180) / 2, 1);
                // A result of 1 from GoToText starts editing guige. EditMode is switched
                // briefly so BeginEdit works whatever mode the user has set.
                if (diagram.GoToText(tex, left + move_x, top + move, false, zhdf) == 1)
                {
                    this.CurrentCell = this["guige", texRow];
                    DataGridViewEditMode dgv = this.EditMode;
                    this.EditMode = DataGridViewEditMode.EditProgrammatically;
                    this.BeginEdit(false);
                    this.EditMode = dgv;
                }
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        void tex_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The branch taken depends on rowProp and xmlStr from the last click, not on texRow.
            string lenwe = this["bianhao", texRow].Value + "";
            // Non-merged rows with diagram-sized bianhao have the edited label written into
            // the diagram and the weight recomputed. Merged rows store the plain text instead.
            if ((rowProp == null || !rowProp.Merge) && lenwe.Length > 20)
            {
                // The diagram label defaults to "*". When Jtxs is set and guige reads as a
                // positive number, the first character of jtxs's result is used instead.
                string lei = "*";
                float thick = TextToNum(this["guige", texRow].Value + "");
                if (t_setup.Jtxs != "" && thick > 0)
                {
                    lei = jtxs(thick, t_setup.Jtxs).Substring(0, 1);
                }
                List_diagram diagram = List_diagram.ExRead(lenwe);
                bool bl = diagram.ChangeText(tex, lei, left, top);
                // Only when ChangeText reports a change is the diagram written back and the length
                // and weight recomputed.
                if (bl)
                {
                    this["bianhao", texRow].Value = List_diagram.ExWrite(diagram);
                    Length_WeightCompute(this, texRow, 0);
                }
            }
            else if (xmlStr.Length > 20 && rowProp != null && rowProp.Merge)
            {
                // A merged row's memo is set to the text of tex, and the painter draws it on the
                // next repaint.
                this["memo", texRow].Value = tex.Text;
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            // This uses curRow, not texRow. Values shorter than 20 characters are not treated as
            // diagrams. The diagram read here is not written back; writing back happens in
            // tex_Validating.
            string diagr = this["bianhao", curRow].Value + "";
            if (diagr.Length < 20) return;
            List_diagram diagram = List_diagram.ExRead(diagr);
            diagram.TextChanged(tex);
        }
        
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void TiaoZhengHangGao(int row1, int row2, int rowH)
        {
            // Rows from row1 to row2, both included, with a non-empty bianhao get a height of the
            // largest of rowH, diaHeight and textHeight, times xtxsbl. For example, 40, 60, 30 and
            // a scale of 1.5 give 90. Rows without a diagram keep their height.
            for (int i = row1; i <= row2; i++)
            {
                if (this["bianhao", i].Value + "" != "")
                {
                    List_diagram diagram = List_diagram.ExRead(this["bianhao", i].Value + "");
                    Rows[i].Height = ceiling(Math.Max(rowH, Math.Max(diagram.diaHeight, diagram.textHeight)) * EssInfo.xtxsbl, 1);
                }
            }
            TableSetup.bool_save = true;
        }

        /// <summary>
        /// 删除行或者插入行时自动补全隐藏信息
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        void GenShuGuiGeShiFouBaoLiu(int row1, int row2)
        {
            // bool_cut skips the clearing once and then resets itself.
            if (bool_cut)
            {
                bool_cut = false;
            }
            else
            {
                // When both settings keep their values, nothing is cleared, including
                // tiaoma.
                if (t_setup.Fzblgg && t_setup.Fzblgs) return;
                // Rows from row1 to row2, both included, lose the values the settings do not keep,
                // and tiaoma is cleared so no row properties carry over.
                for (int i = row1; i <= row2; i++)
                {
                    if (!t_setup.Fzblgg)
                    {
                        this["guige", i].Value = "";
                    }
                    if (!t_setup.Fzblgs)
                    {
                        this["shuliang", i].Value = "";
                        this["zongliang", i].Value = "";
                    }
                    this["tiaoma", i].Value = "";
                }
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void Number_Weight(DataGridView dgv)
        {
            // bool_up is left false when this method ends, so cell edits are ignored until a mouse
            // down or Ctrl key sets it again.
            bool_up = false;
            // Stops at RowCount-1 to skip the uncommitted new row. Rows are renumbered only when
            // both shuliang and guige are present.
            for (int i = 0; i < dgv.RowCount - 1; i++)
            {
                // This checks changdu, not changdu_biao. A length of one character or less skips
                // the row without any message.
                string length = dgv["changdu", i].Value + "";
                if (length.Length > 1)
                {
                    if (dgv["shuliang", i].Value + "" != "")
                    {
                        string gg = dgv["guige", i].Value + "";
                        if (dgv["guige", i].Value + "" != "")
                        {
                            // xh is set only for complete rows, so rows that fail a check keep
                            // their old number and the numbering can skip.
                            dgv["xh", i].Value = (i + 1); //序号先重起来
                            WeightCompute(dgv, i);
                        }
                        else MessageBox.Show("根据钢材信息，第" + (i + 1) + "行规格标记错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else MessageBox.Show("根据钢材信息，第" + (i + 1) + "行重量标记错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            // The save and the unsaved flag run once, after all rows have been checked.
            SaveTemp();
            TableSetup.bool_save = true;           
        }
    }
}
