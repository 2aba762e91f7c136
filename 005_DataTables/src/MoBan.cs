/*
 * MoBan is a DataGridView editor for a fixed ten-column table in which some rows are merged: an
 * XML row-property string in the hidden box column marks them, and each is painted as one band
 * spanning all visible columns that shows a picture or a line of text, with text edited through an
 * overlaid TextBox. NewTable builds the columns and computes PWidth, the visible width that both
 * the painting and the overlay editor rely on. OpenTable reads a saved Table XML, falls back to a
 * backup copy after a serialization error, and loads the JSON in its Biao field through
 * JsonToDataGridView_mb. SaveTable goes the other way with DataGridViewToJson_mb and writes either
 * the main file or a timestamped copy. The shared bool_up flag decides whether width and height
 * changes are recorded and TableSetup.bool_save is raised, and DataToDataGridView fills rows and
 * hands them to DataCompute.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;

using System.Web.Script.Serialization; //.net 4 要引用(System.Web.Extensions)  

namespace DataTables
{
    /// <summary>
    /// Relies on members of E_dgv such as rowProp, curRow, curCol, bool_up, ItemText and
    /// contextMenuStrip1, which several handlers here read and reassign.
    /// </summary>
    public class MoBan : E_dgv//模板
    {
        /// <summary>
        /// Settings object that NewTable, the painting code, the context menu and SaveTable all
        /// dereference, so it must be assigned before NewTable runs.
        /// </summary>
        public MB_Setup m_setup;

        /// <summary>
        /// OpenTable writes Table.Bianhao into this box and SaveTable reads it back, so it must be
        /// assigned before either is called.
        /// </summary>
        public TextBox textBox_ldbh;
        /// <summary>
        /// Holds Table.Xiangtong in the same load and save round trip; a null value on load is
        /// shown as an empty string.
        /// </summary>
        public TextBox textBox_xtcs;
        /// <summary>
        /// Used only to turn the column-width list into the JSON string stored in
        /// m_setup.Lb_lk_str.
        /// </summary>
        private JavaScriptSerializer jss = new JavaScriptSerializer();
        /// <summary>
        /// Overlay editor that sits over a merged row's band; it is hidden until a mouse press on a
        /// merged text row positions and shows it.
        /// </summary>
        private TextBox tex = new TextBox();
        /// <summary>
        /// Screen position of the merged band, recorded on mouse down and used to place the
        /// overlay.
        /// </summary>
        private int left, top;
        /// <summary>
        /// Sum of the widths of visible columns; the merged band is painted this wide and the
        /// overlay is sized from it.
        /// </summary>
        private int PWidth = 0;
        /// <summary>
        /// Row-property string read on the last cell mouse press; tex_Validating checks its length
        /// before saving the overlay text.
        /// </summary>
        private string xmlStr = "";
        /// <summary>
        /// Row the overlay is editing, kept apart from curRow because a later mouse press changes
        /// curRow before the text is stored.
        /// </summary>
        private int texRow = 0;

        #region///////标题头表头
        public MoBan()//标题
        {
            // The grid starts with alternating row colours and a larger font, and it hooks the
            // handlers that save sizes, paint merged rows and edit them.
            goujian = "0";
            DataGridViewCellStyle csty = new DataGridViewCellStyle();
            csty.BackColor = Color.FromArgb(237, 255, 240);
            AlternatingRowsDefaultCellStyle = csty;//隔行颜色
            DefaultCellStyle.Font = new Font("微软雅黑", 10.5f);//大小粗细
            RowTemplate.DefaultCellStyle.SelectionBackColor = Color.PaleGreen;//选择时行颜色

            this.ColumnWidthChanged += new DataGridViewColumnEventHandler(dataGridView_ColumnWidthChanged);//修调列宽时存储
            this.CellPainting += new DataGridViewCellPaintingEventHandler(dataGridView_CellPainting);//重绘单元格


            this.CellMouseDown += new DataGridViewCellMouseEventHandler(dataGridView_CellMouseDown); //单元格鼠标按下
            this.RowHeightChanged += new DataGridViewRowEventHandler(dataGridView_RowHeightChanged);

            // The overlay has to be a child of the grid so that its Left and Top are grid
            // coordinates, which match GetCellDisplayRectangle.
            this.Controls.Add(tex);
            tex.Visible = false;
            tex.BorderStyle = 0;
            tex.BackColor = Color.CornflowerBlue;
            this.tex.PreviewKeyDown += new PreviewKeyDownEventHandler(tex_PreviewKeyDown);//textbox回车键
            this.tex.Validating += new System.ComponentModel.CancelEventHandler(tex_Validating);

            //右键菜单
            this.contextMenuStrip1.ItemClicked += new ToolStripItemClickedEventHandler(contextMenuStrip1_ItemClicked);
        }

        /// <summary>
        /// 建立标题和表头的列
        /// </summary>
        public void NewTable()
        {  
            // Names and titles are matched by index, and the position of "box" as the last column
            // is what the painting code finds through Columns.Count - 1.
            string[] ColsName = { "PX", "XM", "DW", "SL", "MBLJSS", "TLJSS", "ZT", "DJ", "BZ", "box" }; //列名
            string[] ColsTitle = { "序号", "项目", "单位", "数量", "模板累计损失", "铁路累计损失", "状态", "单价", "备注", "黑名单" }; //列标题
            //标题时
            int[] ColsWidth = null;
            // Two width sets chosen by m_setup.Hxdy; both are multiplied by MB_Setup.xtxsbl
            // through ceiling below.
            if (!m_setup.Hxdy) ColsWidth = new int[] { 45, 70, 45, 240, 60, 140, 60, 90, 150, 150 }; //列宽
            else ColsWidth = new int[] { 50, 90, 50, 350, 70, 200, 70, 150, 150, 150 }; //列宽

            for (int i = 0; i < ColsName.Length; i++)
            {
                DataGridViewTextBoxColumn Col = new DataGridViewTextBoxColumn();
                Col.Name = ColsName[i];
                Col.HeaderText = ColsTitle[i];
                this.Columns.Add(Col);
                // Sorting is turned off so that clicking a header never reorders rows.
                this.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;//设置排序类型              
                this.Columns[i].Width = ceiling(ColsWidth[i] * MB_Setup.xtxsbl, 1);
            }
            //设置列宽、行高
            this.ColumnHeadersHeight = ceiling(35 * MB_Setup.xtxsbl, 1);
            this.RowHeadersWidth = ceiling(40 * MB_Setup.xtxsbl, 1);
            RowTemplate.Height = ceiling(30 * MB_Setup.xtxsbl, 1);

            // Saved widths override the defaults; the list needs at least one entry per column,
            // because it is indexed up to ColumnCount - 1.
            if (MB_Setup.Lb_lk != null) //有列宽
                for (int i = 0; i < this.ColumnCount; i++)
                {
                    this.Columns[i].Width = ceiling(MB_Setup.Lb_lk[i] * MB_Setup.xtxsbl, 1);
                }
            // Hidden columns still keep their data and are still serialized, but they are left out
            // of PWidth.
            this.Columns["box"].Visible = false; //隐藏黑名单列
            this.Columns["ZT"].Visible = false; //隐藏状态列
            // With the first width set, saved widths absent and scale 1, the visible widths 45,
            // 70, 45, 240, 60, 140, 90 and 150 add up to a PWidth of 840.
            PWidth = 0;
            for (int i = 0; i < this.ColumnCount; i++)
            {
                if (this.Columns[i].Visible)
                {
                    PWidth += this.Columns[i].Width;
                }
            }
        }

        #endregion /////////////////////////////////////////////////////////


        #region /////////////////////////////调整单元格/////////////////////////////
        /// <summary> 绘制合并单元格   
        /// </summary>  
        private void dataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            int rowIndex = e.RowIndex;
            int colIndex = e.ColumnIndex;

            // Header cells have a row or column index of -1 and get default painting.
            if (colIndex < 0 || rowIndex < 0) return;
            // Band content comes from the last column; when it is empty the row is painted
            // normally whatever its properties.
            string fujiashuju = this[this.Columns.Count - 1, rowIndex].Value + "";
            if (fujiashuju == "") return;
            // A value of 20 characters or fewer is not deserialized, so rowProp keeps whatever an
            // earlier call assigned to it.
            string rowPropStr = this["box", rowIndex].Value + ""; //黑名单列，隐藏列，存储行属性

            //取行属性
            if (rowPropStr.Length > 20)
            {
                rowProp = XmlDeserializeRowProp(rowPropStr); //反序列化                   
            }
            // Handled is set for every cell of a merged row, so the default content is suppressed
            // everywhere and only the first displayed column draws the band.
            if (rowProp != null && rowProp.Merge)
            {
                huajietuhezhenghangwenzi(e, rowIndex, colIndex, fujiashuju);
                e.Handled = true;
            }
        }

        /// <summary>
        ///  绘制图片
        /// </summary>
        /// <param name="e"></param>
        /// <param name="fujiashuju"></param>
        private void huajietuhezhenghangwenzi(DataGridViewCellPaintingEventArgs e, int row, int col, string fujiashuju)
        {
            //重新组织画布
            if (this.Columns[col].DisplayIndex == 0)
            {
                // The band starts at the first displayed cell and runs PWidth pixels wide,
                // covering the cells to its right, which paint nothing.
                Rectangle bound = new Rectangle(e.CellBounds.X, e.CellBounds.Y, PWidth,
                    e.CellBounds.Height);
                // The border rectangle is shifted up and left by one pixel so that it lies on the
                // grid lines the neighbouring cells already drew.
                Rectangle bounds = new Rectangle(e.CellBounds.X - 1, e.CellBounds.Y - 1, PWidth,
                    e.CellBounds.Height);
                BufferedGraphicsContext currentBufferedGraphicsContext = BufferedGraphicsManager.Current;
                // Drawing goes to an off-screen buffer over the band and is copied to the screen
                // in one Render call, so the wide fill and image show up together.
                BufferedGraphics bufferedGraphics = currentBufferedGraphicsContext.Allocate(e.Graphics, bound);
                SolidBrush cellColor = new SolidBrush(e.CellStyle.BackColor);
                SolidBrush gridColor = new SolidBrush(this.GridColor);
                Pen gridpen = new Pen(gridColor, 1);
                // Selected merged rows use PaleGreen, the same colour the row template uses for
                // selection, so they look like other selected rows.
                if ((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
                {
                    bufferedGraphics.Graphics.FillRectangle(Brushes.PaleGreen, bound);
                }
                else
                {
                    bufferedGraphics.Graphics.FillRectangle(cellColor, bound);
                }

                // Content longer than 200 characters is taken as encoded image data for
                // StringToImage, and anything shorter is drawn as text.
                if (fujiashuju.Length > 200)
                {
                    //显示代表有图形           
                    try
                    {
                        Image img = StringToImage(fujiashuju);
                        int al = 0;
                        // An empty alignment takes its default from m_setup.Hsx_tpdq; the first
                        // character chooses the side and the rest is an offset read by TextToInt.
                        if (rowProp.ImageAlign == "") rowProp.ImageAlign = m_setup.Hsx_tpdq;

                        string alstr = rowProp.ImageAlign.Length > 1 ? rowProp.ImageAlign.Substring(1) : ""; //对齐偏移量

                        // With PWidth 840, an image 200 wide and a centre alignment of offset
                        // "10", al is (840 - 200) / 2 + 10 = 330 if TextToInt reads "10" as 10.
                        if (rowProp.ImageAlign.Contains(rCenter))
                        {
                            al = (PWidth - img.Width) / 2
                                + TextToInt(alstr);
                        }
                        else if (rowProp.ImageAlign.Contains(rLeft))
                        {
                            // Left alignment with no offset places the image 20 pixels into the
                            // band.
                            al = alstr != "" ? TextToInt(alstr) : 20;
                        }
                        else if (rowProp.ImageAlign.Contains(rRight))
                        {
                            // Right alignment with no offset subtracts 20, so an image 200 wide in
                            // an 840 band is placed at 620.
                            al = PWidth - img.Width
                              + (alstr != "" ? TextToInt(alstr) : -20);
                        }
                        bufferedGraphics.Graphics.DrawImage(img, e.CellBounds.X + al, e.CellBounds.Y + 1, img.Width, img.Height);

                        //有图片时应进行状态为合并状态,再生成行进行格式化XML存储
                        if (!rowProp.Merge)
                        {
                            rowProp.Merge = true;
                            this[this.Columns.Count - 1, row].Value = XmlSerializeRowProp(rowProp);
                        }
                    }
                    catch
                    {
                        // A decoding or drawing failure replaces the image data with a short
                        // message, which is below 200 characters and is therefore drawn as text on
                        // the next paint.
                        this[this.Columns.Count - 1, row].Value = "图片损坏,请重新导入图片"; //当图片损坏时，提示重新导入
                    }
                }
                else if (fujiashuju.Length > 0)
                {
                    Font txtfont = new Font("微软雅黑", rowProp.FontSize, FontStyle.Regular);
                    // The text is centred vertically by font size: a row 30 high with FontSize 12
                    // gives a top of Y + 9 - 3 = Y + 6.
                    int tk = e.CellBounds.Y + (e.CellBounds.Height - rowProp.FontSize) / 2 - 3;
                    int tl = e.CellBounds.X + 30;
                    if (rowProp.FontAlign == rRight)
                    {
                        // Right alignment centres the string on PWidth / 2 + 40, measured from the
                        // grid's left edge rather than from the cell, so with PWidth 840 it is
                        // centred at 460.
                        tl = PWidth / 2 + 40;
                        StringFormat cFormat = new StringFormat();
                        cFormat.Alignment = StringAlignment.Center;
                        bufferedGraphics.Graphics.DrawString(fujiashuju, txtfont, Brushes.Black, tl, tk, cFormat);
                    }
                    else bufferedGraphics.Graphics.DrawString(fujiashuju, txtfont, Brushes.Black, tl, tk, StringFormat.GenericDefault);
                }

                // The border is drawn last so that the fill and the image do not cover it, and the
                // buffer is disposed after each paint.
                bufferedGraphics.Graphics.DrawRectangle(gridpen, bounds);
                bufferedGraphics.Render(e.Graphics);
                bufferedGraphics.Dispose();
            }
        }
        #endregion  ///////////////////////////////////////////////////


        #region
        /// <summary>
        /// 表内容编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A mouse press on a cell turns recording of width and height changes back on, since
            // OpenTable turns it off while loading.
            bool_up = true;//存储行
            this.tex.Visible = false;
            // A press on a row header leaves curCol at -1, which is the state
            // contextMenuStrip1_ItemClicked needs before it acts.
            curRow = e.RowIndex;
            curCol = e.ColumnIndex;
            if (curRow > -1 && curCol > -1)
            {
                // rowProp is cleared first so that a row without a property string is not mistaken
                // for the previously clicked one.
                rowProp = null;
                xmlStr = this["box", curRow].Value + ""; //行属性      
                if (xmlStr.Length > 20)
                {
                    rowProp = XmlDeserializeRowProp(xmlStr); //反序列化得到行属性 
                }

                if (rowProp != null && rowProp.Merge) //合并行
                {
                    // Merged rows are made read-only so that the grid's own editor never opens
                    // over the band; the overlay is used in its place.
                    Rows[curRow].ReadOnly = true; //合并行设置只读

                    string fujiashuju = this["ZT", curRow].Value + ""; //状态列，隐藏列，存储附加数据
                    // Only text content of fewer than 200 characters is edited here, while image
                    // data is never put into the overlay.
                    if (fujiashuju.Length < 200)
                    {
                        // Finds the column shown first, because the band is painted from that
                        // column whatever its position in the Columns collection.
                        int DisplayIndex = 0;
                        for (int i = 0; i < this.ColumnCount; i++)
                        {
                            if (this.Columns[i].DisplayIndex == 0)
                            {
                                DisplayIndex = i;
                                break;
                            }
                        }

                        left = GetCellDisplayRectangle(DisplayIndex, curRow, true).Left; //合并 
                        top = GetCellDisplayRectangle(curCol, curRow, true).Top;
                        tex.Text = fujiashuju;
                        tex.BackColor = Color.White;
                        tex.Font = new Font("微软雅黑", rowProp.FontSize);
                        if (rowProp.FontAlign == rLeft) tex.TextAlign = HorizontalAlignment.Left;
                        else tex.TextAlign = HorizontalAlignment.Center;
                        // The offset of 30 matches the text start in huajietuhezhenghangwenzi, and
                        // the small extra term grows with FontSize.
                        tex.Left = left + 30 + ceiling(rowProp.FontSize / 5f + 0.1, 1);
                        // Uses the same vertical formula as the painting, so the overlay sits on
                        // the drawn text.
                        tex.Top = top + (Rows[curRow].Height - rowProp.FontSize) / 2 - 3;
                        // The width leaves an 80-pixel margin of the band uncovered.
                        tex.Width = PWidth - 80;
                        tex.Visible = true;
                        tex.Focus();
                        // The caret is put at the start without selecting anything, so typing does
                        // not replace the existing text.
                        tex.Select(0, 0);
                        texRow = curRow;
                    }
                }
            }
        }
        #endregion ////////////////////////////////////////////

        /// <summary>
        /// 当行高改变的时候发生
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView_RowHeightChanged(object sender, DataGridViewRowEventArgs e)
        {
            // While bool_up is false, as during OpenTable, height changes are neither recorded nor
            // flagged for saving.
            if (!bool_up) return;//不保存
            // Height changes made by the "设置行高" menu item also arrive here, because setting
            // Rows[i].Height raises this event.
            shezhihanggeshi(this, e.Row.Index, "RowHeight", null);
            TableSetup.bool_save = true;
        }


        private void tex_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) //textbox的回车按键
        {
            // Enter only hides the overlay; the text is written to the grid in tex_Validating.
            if (e.KeyCode == Keys.Return) //Enter键
            {
                tex.Visible = false; //文本框不可见
            }
        }

        private void tex_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The text goes to the ZT cell of texRow only while the last property string read was
            // long enough and describes a merged row.
            if (xmlStr.Length > 20 && rowProp.Merge)
            {
                this["ZT", texRow].Value = tex.Text; //存储在隐藏的状态列      
            }
        }

        /// <summary> 右键菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Menu actions apply only when the last mouse press was on a row header, that is, with
            // a valid row and column index -1.
            if (curRow > -1 && curCol == -1)
            {
                if (ItemText == "粘贴行格式" || ItemText == "粘贴剪切行")
                {
                    // The range covers as many rows as TableSetup.copyRow holds: three copied rows
                    // pasted at row 5 update rows 5 to 7.
                    SetupRowHeight(curRow, curRow + TableSetup.copyRow.Count - 1);
                    //设置行属性
                }
                else if (ItemText == "设置行背景色")
                {
                    foreach (DataGridViewRow row in SelectedRows)
                    {
                        // The colour string goes through ColorTranslator.FromHtml, and each row is
                        // deselected so that the selection colour does not hide the new
                        // background.
                        this.Rows[row.Index].DefaultCellStyle.BackColor = ColorTranslator.FromHtml(m_setup.Lb_bjys);
                        this.Rows[row.Index].Selected = false;
                        shezhihanggeshi(this, row.Index, "BackColor", null);
                    }
                    TableSetup.bool_save = true;
                }
                else if (ItemText == "清除行背景色")
                {
                    foreach (DataGridViewRow row in SelectedRows)
                    {
                        // Rows that are already white are not recorded again, but every selected
                        // row is deselected.
                        if (this.Rows[row.Index].DefaultCellStyle.BackColor != Color.White)
                        {
                            this.Rows[row.Index].DefaultCellStyle.BackColor = Color.White;
                            shezhihanggeshi(this, row.Index, "BackColor", null);
                        }
                        this.Rows[row.Index].Selected = false;
                    }
                    TableSetup.bool_save = true;
                }
                else if (ItemText == "设置行高")
                {
                    // An empty reply cancels the action before any row is changed.
                    string sts = InputBox.ShowInputBox("请输入行高(10～200)：", "设置行高", "最合适行高:");
                    if (sts == "") return;
                    // The value is clamped to the range 10 to 200: 250 becomes 200 and 5 becomes
                    // 10, and then it is scaled by MB_Setup.xtxsbl.
                    int htt = TextToInt(sts); if (htt > 200) htt = 200; if (htt < 10) htt = 10;
                    foreach (DataGridViewRow row in SelectedRows)
                    {
                        this.Rows[row.Index].Height = ceiling(htt * MB_Setup.xtxsbl, 1);
                        shezhihanggeshi(this, row.Index, "RowHeight", null);
                    }
                    TableSetup.bool_save = true;
                }
                else if (ItemText == "插入行")
                {
                    // The new empty row goes above the current one; it is read-only and takes
                    // m_setup.Hsx_ztdx as its recorded fore colour.
                    Rows.Insert(curRow, 1);
                    Rows[curRow].ReadOnly = true;
                    shezhihanggeshi(this, curRow, "ForeColor", m_setup.Hsx_ztdx);
                    TableSetup.bool_save = true;
                }
                else if (ItemText == "行格式设置")
                {
                    // The form gets this grid and the same settings object, and it is shown
                    // modally, so the menu handler waits until it closes.
                    RowSetupForm rsf = new RowSetupForm(this);
                    rsf.m_setup = m_setup;
                    rsf.ShowDialog();
                }
            }
        }

        /// <summary>
        /// DataGridView列宽改变，事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void dataGridView_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e) //dataGridView
        {
            // The list is rebuilt only while bool_up is set, so widths changed during loading are
            // not saved.
            if (!bool_up) return;//不保存
            PWidth = 0;
            // Every column is stored, hidden ones included, so the indexes line up with the loop
            // in NewTable, while PWidth counts only the visible ones.
            MB_Setup.Lb_lk = new List<int>();
            for (int i = 0; i < this.ColumnCount; i++)
            {
                MB_Setup.Lb_lk.Add(this.Columns[i].Width);

                if (this.Columns[i].Visible)
                {
                    PWidth += this.Columns[i].Width;
                }
            }
            // The widths are kept as a JSON array such as [45,70,45,...] in m_setup, which
            // SaveTable writes out through m_setup.XmlSerialize.
            m_setup.Lb_lk_str = jss.Serialize(MB_Setup.Lb_lk);
            TableSetup.bool_save = true;
        }

        /// <summary>
        /// Reads path\表格数据.xml into a Table and, when its Biao JSON has more than three characters,
        /// clears dgv, fills it and then refreshes the backup copy.
        /// </summary>
        public Table OpenTable(DataGridView dgv, string path)
        {
            Table tbl = new Table();
            try
            {
                if (File.Exists(path + @"\表格数据.xml"))
                {
                    try
                    {
                        tbl = tbl.XmlDeserializeTable(path + @"\表格数据.xml");
                    }
                    catch (Exception ex)
                    {
                        // Only a SerializationException with a backup present leads to the restore
                        // prompt; any other error is shown and tbl is left as it is.
                        if (ex is System.Runtime.Serialization.SerializationException &&
                            File.Exists(path + @"\备份\表格数据.xml"))
                        {
                            DialogResult result = MessageBox.Show("存储文件“表格数据.XML”已损坏，\n若使用上次备份文件将会丢失部分最近的工作，\n是否要使用上次文件“表格数据.XML”进行恢复？", "信息对话框", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                            if (result == DialogResult.Yes)
                            {
                                tbl = tbl.XmlDeserializeTable(path + @"\备份\表格数据.xml"); //反序列化
                                // When the backup deserializes, it also overwrites the damaged
                                // main file, so that the next load reads good data.
                                if (tbl != null) //
                                {
                                    File.Delete(path + @"\表格数据.xml");
                                    File.Copy(path + @"\备份\表格数据.xml", path + @"\表格数据.xml");
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show(ex.Message, "错误信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
                if (tbl != null)
                {
                    if (tbl.Biao.Length > 3)
                    {
                        // Only clears when there is a row beyond the new-row placeholder, so that
                        // JsonToDataGridView_mb always fills from row 0.
                        if (dgv.RowCount > 1) //如果已有行，则清除
                        {
                            dgv.Rows.Clear();
                        }
                        // Stops the resize handlers from recording sizes while rows are added; in
                        // this class only a later cell mouse press sets bool_up again.
                        bool_up = false;
                        textBox_ldbh.Text = tbl.Bianhao;
                        textBox_xtcs.Text = tbl.Xiangtong ?? "";
                        JsonToDataGridView_mb(dgv, tbl.Biao); //加载表数据
                        // The saved first visible row is clamped to the last row, so a shorter
                        // table does not scroll past its end.
                        dgv.FirstDisplayedScrollingRowIndex = Math.Min(tbl.Shouhang, dgv.RowCount - 1); //当前行

                        //删除备份,再备份
                        if (File.Exists(path + @"\备份\表格数据.xml")) //存在备份
                        {
                            File.Delete(path + @"\备份\表格数据.xml"); //存在则删除
                        }
                        // After a successful load the main file is copied over the backup, so the
                        // backup always matches the last file that loaded.
                        File.Copy(path + @"\表格数据.xml", path + @"\备份\表格数据.xml"); //从表格存储目录

                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return tbl;
        }
        public void SaveTable(DataGridView dgv, string open_path, string bc_bf)
        {
            // A null grid, a grid without columns or an empty path makes the method return without
            // writing anything.
            if (dgv == null || dgv.ColumnCount == 0 || open_path == "")
            {
                return;
            }
            try
            {
                // open_path is appended to StartupPath\表格存储, so it is expected to begin with a
                // backslash.
                string bhpath = string.Format(Application.StartupPath + @"\表格存储" + open_path); //保存目录

                // For "\P\T" the name is "T" and the project part is "\P"; a path with no
                // backslash makes Substring throw, and the catch below reports it.
                string[] vs = open_path.Split('\\');
                string name = vs[vs.Length - 1];
                string pjname = open_path.Substring(0, open_path.LastIndexOf('\\')); //工程名                              


                //保存时，工程文件夹不存在则不能保存
                if (bc_bf == "" && !Directory.Exists(Application.StartupPath + @"\表格存储" + pjname))
                {
                    MessageBox.Show("错误信息：\n 没有找到文件夹\n\\" + Application.StartupPath + @"\表格存储" + pjname
                    + "\n不能保存，请建立此文件夹后重新导入工程！", "错误信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                Table tbls = new Table();
                tbls.Biao = DataGridViewToJson_mb(dgv);//明细表
                // An empty Biao string stops the save before any file is touched.
                if (tbls.Biao == "") return;
                tbls.Bianhao = textBox_ldbh.Text;
                tbls.Xiangtong = textBox_xtcs.Text;
                tbls.Shouhang = dgv.FirstDisplayedScrollingRowIndex;
                tbls.Rq = DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss");//添加存储日期
                tbls.BH = "模板语言";//版本说明

                // An empty bc_bf means a normal save; any other value writes a timestamped copy.
                if (bc_bf == "") //保存
                {
                    if (tbls.XmlSerializeTable(bhpath + @"\表格数据.xml", tbls))
                    {
                        m_setup.XmlSerialize(Application.StartupPath + @"\setting.ljs", m_setup); //用户参数设置文件
                        if (File.Exists(bhpath + @"\备份\表格数据.xml")) //存在则删除
                        {
                            File.Delete(bhpath + @"\备份\表格数据.xml");
                        }
                        // After a successful write the settings file is written, then the new
                        // table file is moved into the 备份 folder in place of the old backup.
                        File.Move(bhpath + @"\表格数据.xml", bhpath + @"\备份\表格数据.xml");
                    }
                }
                else
                {  //另存为：存储副本
                    string dir = Application.StartupPath + @"\表格存储" + pjname;
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir); //创建文件夹
                    }
                    // The copy is written into the project folder as "副本" + name + "_" + a
                    // yyyy-MM-dd-HH-mm-ss timestamp + ".xml".
                    string fuben = dir + @"\副本" + name + @"_" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".xml"; //存储副本
                    tbls.XmlSerializeTable(fuben, tbls);
                    // Only the value "另存为" shows a confirmation; other non-empty values write the
                    // copy silently.
                    if (bc_bf == "另存为") MessageBox.Show(name + "保存为副本成功!", "信息对话框", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #region ///////json转换//////////////////////////////////////////////
        /// <summary>
        /// DataGridView转Json 将表格序列号返回序列字符串
        /// </summary>
        /// <param name="dgv"></param>
        /// <returns></returns>
        public static string DataGridViewToJson_mb(DataGridView dgv)
        {
            // MaxJsonLength is raised because image data stored in cells can exceed the
            // serializer's default limit.
            JavaScriptSerializer jss = new JavaScriptSerializer();
            jss.MaxJsonLength = int.MaxValue;

            // The first array holds the column names and each following array one row, with each
            // value turned into a string, so null becomes "".
            List<string[]> lls = new List<string[]>();
            int cc = dgv.ColumnCount;
            string[] ls = new string[cc];
            for (int i = 0; i < cc; i++)
            {
                ls[i] = dgv.Columns[i].Name; //列名行
            }
            lls.Add(ls);
            // The last grid row is left out, since in a grid that allows adding rows it is the
            // empty new row.
            for (int r = 0; r < dgv.RowCount - 1; r++) //数据行
            {
                ls = new string[cc];
                for (int c = 0; c < cc; c++)
                {
                    ls[c] = dgv[c, r].Value + "";
                }
                lls.Add(ls);
            }
            return jss.Serialize(lls); //返回字符串
        }

        /// <summary>
        /// 将dataTable转Json
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string DataTableToJson_mb(DataTable dt)
        {
            // Same layout as DataGridViewToJson_mb, but every DataTable row is included because a
            // DataTable has no placeholder row.
            JavaScriptSerializer jss = new JavaScriptSerializer();
            jss.MaxJsonLength = int.MaxValue;

            List<string[]> lls = new List<string[]>();
            int cc = dt.Columns.Count;
            string[] ls = new string[cc];
            for (int i = 0; i < cc; i++)
            {
                ls[i] = dt.Columns[i].ColumnName; //列名行
            }
            lls.Add(ls);
            for (int r = 0; r < dt.Rows.Count; r++) //数据行
            {
                ls = new string[cc];
                for (int c = 0; c < cc; c++)
                {
                    ls[c] = dt.Rows[r][c] + "";
                }
                lls.Add(ls);
            }
            return jss.Serialize(lls); //返回字符串
        }

        /// <summary>
        /// 将字符串从JSON反序列化写入dataGridview
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="json"></param>
        public void JsonToDataGridView_mb(DataGridView dgv, string json)
        {
            JavaScriptSerializer jss = new JavaScriptSerializer();
            jss.MaxJsonLength = int.MaxValue;

            List<string[]> lls = jss.Deserialize<List<string[]>>(json); //反序列化
            // A list holding only the header row adds no rows and leaves the row settings
            // untouched.
            if (lls.Count > 1)
            {
                // Only the first cc columns are copied, cc being the smaller of the header length
                // and the grid's column count.
                int cc = Math.Min(lls[0].Length, dgv.ColumnCount);//避免出现行列数据不相等下标越界,取小值                
                for (int j = 1; j < lls.Count; j++) //数据行
                {
                    // Data entry j goes to grid row j - 1 because entry 0 is the header, which
                    // assumes the grid had no data rows beforehand.
                    dgv.Rows.Add();
                    for (int i = 0; i < cc; i++)
                    {
                        // Empty strings are skipped, so those cells stay null instead of holding
                        // "".
                        if ((lls[j][i] + "") != "")
                        {
                            dgv[i, j - 1].Value = lls[j][i];
                        }
                    }
                }

                // Row settings are applied only after all rows exist.
                SetupRowHeight(); //设置行属性
            }
        }


        /// <summary>
        /// 从xml文件中,将xml转换为DataTable
        /// </summary>
        /// <param name="path">xml文件名及路径</param>
        /// <returns></returns>
        public DataTable XmlToDataTable_mb(string path)
        {
            // Any load or parse error is swallowed and an empty DataTable, or one filled up to the
            // failing point, is returned.
            DataTable dt = new DataTable();
            try
            {
                XmlDocument doc = new XmlDocument();
                // With XmlResolver set to null, no external DTDs or entities are fetched while
                // loading.
                doc.XmlResolver = null;
                doc.Load(path);

                XmlElement root = (XmlElement)doc.SelectNodes("Table_t")[0];
                string ls = "";
                // The loop stops after the first child of Table_t, so Biao is read only when it is
                // that first child.
                foreach (XmlNode xn in root)
                {
                    if (xn.Name == "Biao") ls = xn.InnerText; //表格数据  
                    break;
                }
                if (ls != "") //有表格数据      
                {
                    JavaScriptSerializer jss = new JavaScriptSerializer();
                    jss.MaxJsonLength = int.MaxValue;
                    List<string[]> lls = jss.Deserialize<List<string[]>>(ls); //反序列化
                    if (lls.Count > 1)
                    {
                        string[] cls = lls[0]; //列名          
                        // Columns take their names from the header array, and each row is filled
                        // by position up to its own length.
                        for (int i = 0; i < cls.Length; i++)
                        {
                            dt.Columns.Add(cls[i]);
                        }
                        for (int j = 1; j < lls.Count; j++)
                        {
                            string[] ss = lls[j];
                            DataRow dr = dt.NewRow();
                            for (int i = 0; i < ss.Length; i++)
                            {
                                dr[i] = ss[i];
                            }
                            dt.Rows.Add(dr);
                        }
                    }
                }
            }
            catch { }
            return dt;
        }

        /// <summary>
        /// 判断模板中是否有数据，且是否含费率？
        /// </summary>
        public float[] XmlToNum(string path) //查表含增费率
        {
            // The defaults 0, 0 and 1 are returned unchanged when the file has no table data or
            // just one row.
            float[] fs = { 0, 0, 1 };
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(path);

                XmlElement root = (XmlElement)doc.SelectNodes("Table_t")[0];
                string ls = ""; int k = 1;
                // All children are scanned here: Biao supplies the JSON, and a non-empty
                // TableFactor sets the multiplier k through int.Parse.
                foreach (XmlNode xn in root)
                {
                    if (xn.Name == "Biao") ls = xn.InnerText; //表格数据
                    else if (xn.Name == "TableFactor" && xn.InnerText != "")
                    {
                        k = int.Parse(xn.InnerText);
                    }
                }
                if (ls != "") //有表格数据      
                {
                    JavaScriptSerializer jss = new JavaScriptSerializer();
                    jss.MaxJsonLength = int.MaxValue;
                    List<string[]> lls = jss.Deserialize<List<string[]>>(ls); //反序列化
                    if (lls.Count > 1)
                    {
                        for (int j = 1; j < lls.Count; j++)
                        {
                            // Sums the fifth and the seventh entry of every data row through
                            // TextToNum, skipping empty entries.
                            if (lls[j][4] != "") fs[0] += TextToNum(lls[j][4]);
                            if (lls[j][6] != "") fs[1] += TextToNum(lls[j][6]);
                        }
                        // With sums of 10 and 4 and a factor of 3 the result is {30, 12, 3}; a
                        // factor of 1 leaves {10, 4, 1}.
                        if (k != 1)
                        {
                            fs[0] *= k;
                            fs[1] *= k;
                            fs[2] = k;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure shows a message and returns fs with whatever values it held at that
                // point.
                MessageBox.Show(ex.Message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return fs;
        }
        #endregion ////转换结束////////////////////////////////////////////////////
        #region //////////////定额计算////////////
        /// <summary>
        /// 对一行数据进行计算，将公式转换后
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="row"></param>
        public void DataCompute(DataGridView dgv, int row)
        {
            // SL is joined into both expressions as text, so an empty quantity leaves a trailing
            // "*" in the string passed to Eval.
            string SL = dgv["SL", row].Value + "";
            string str;
            int index;
            if ((dgv["XM", row].Value + "") != "") //描述为空 不计算
            {
                str = dgv["XM", row].Value.ToString();//模板累计损失(0)
                // For XM "2+3" and SL "4" the expression is "0+2+3*4", which comes to 14 under
                // normal precedence, so only the last term is multiplied by the quantity.
                dgv["MBLJSS", row].Value = Eval("0+" + str + "*" + SL, 3);
                // Long formulas are wrapped for display: the '+' signs are removed and a break is
                // searched for in the window starting at index 35.
                if (str.Length > 40)
                {
                    str = str.Replace(@"+", "");
                    // The count min(10, length - 36) keeps the search inside the string: a
                    // 41-character string is searched at indexes 35 to 39.
                    index = str.IndexOf("-", 35, Math.Min(10, str.Length - 36));//36~45最多10位
                    // The cleaned and wrapped text is written back only when a break point is
                    // found; otherwise XM keeps its original text.
                    if (index > 0) dgv["XM", row].Value = str.Insert(index + 1, "\r\n");
                    else
                    {
                        index = str.IndexOf("*", 35, Math.Min(10, str.Length - 36));//36~45最多10位
                        if (index > 0) dgv["XM", row].Value = str.Insert(index, "\r\n\t\t");
                    }
                    // Any XM longer than 40 characters makes the row 45 high, whether or not a
                    // break was inserted.
                    dgv.Rows[row].Height = 45;
                }
            }
            if ((dgv["DJ", row].Value + "") != "") //描述为空不计算
            {
                str = (dgv["DJ", row].Value + "");//铁路累计(1)
                dgv["TLJSS", row].Value = Eval("0+" + str + "*" + SL, 3);
                // DJ follows the same wrapping as XM, with the window starting at index 25, and it
                // leaves the row height unchanged.
                if (str.Length > 30)
                {
                    str = str.Replace(@"+", "");
                    index = str.IndexOf("-", 25, Math.Min(10, str.Length - 26));//26~35最多10位
                    if (index > 0) dgv["DJ", row].Value = str.Insert(index + 1, "\r\n\t\t");
                    else
                    {
                        index = str.IndexOf("*", 25, Math.Min(10, str.Length - 26));//26~35最多10位
                        if (index > 0) dgv["DJ", row].Value = str.Insert(index, "\r\n\t\t");
                    }
                }
            }
        }

        /// <summary>
        /// 将数据显示到表格中去
        /// </summary>
        /// <param name="dybh"></param>
        /// <param name="gjmc"></param>
        /// <param name="sl"></param>
        /// <param name="mbljss"></param>
        /// <param name="tljss"></param>
        /// <param name="bz"></param>
        public void DataToDataGridView(bool dybh, string gjmc, int sl, string mbljss, string tljss, string bz)
        {
            DataGridView dgv = this;
            // This local variable hides the bool_up field and only records whether a matching row
            // was updated.
            bool bool_up = false;
            int i;
            if (dybh) //套用大定额
            {
                // When dybh is set, every row whose XM equals gjmc and whose PX is empty is filled
                // in place; SL is left unchanged for those rows.
                for (i = 0; i < dgv.RowCount - 1; i++)
                {
                    if ((dgv["XM", i].Value + "") != "" && gjmc.Equals(dgv["XM", i].Value + "")
                        && (dgv["PX", i].Value + "") == "") //有名称且相同，用于综合单价，前面都是序号一样
                    {
                        dgv["PX", i].Value = i + 1; //本表格单价组合行为1~n行 
                        dgv["MBLJSS", i].Value = mbljss; //第0列，模板累计损失(0)
                        dgv["TLJSS", i].Value = tljss;  //第1列，铁路累计损失(1)
                        dgv["BZ", i].Value = bz; //第2列，备注

                        //可以用数量*模板累计损失（0）=复式QS(0)运算------
                        DataCompute(dgv, i);
                        bool_up = true;
                    }
                }
            }
            // When no row matched, or dybh is false, a new row is appended and numbered.
            if (!bool_up)
            {
                dgv.Rows.Add();
                // RowCount - 2 is the row just added, sitting above the trailing new-row
                // placeholder.
                i = dgv.RowCount - 2; //excel下拉计算
                int px = 1;
                if (i > 0)
                {
                    // Numbering continues from the row above: PX values of "3" then "" above the
                    // new row give 4, through the second check.
                    if (TextToInt(dgv["PX", i - 1].Value + "") > 0)
                    {
                        px = TextToInt(dgv["PX", i - 1].Value + "") + 1; //前项为数字
                    }
                    else if ((dgv["PX", i - 1].Value + "") == "" && i > 1 && TextToInt(dgv["PX", i - 2].Value + "") > 0)
                    {
                        px = TextToInt(dgv["PX", i - 2].Value + "") + 1;//前两项为数字+1                                                                            
                    }
                    else
                    {
                        // When neither of the two rows above holds a positive number, the position
                        // i + 1 is used.
                        px = i + 1;
                    }
                }
                // gjmc, sl and the two loss values are written before DataCompute, which needs XM,
                // SL and DJ to be set.
                dgv["PX", i].Value = px;
                dgv["XM", i].Value = gjmc;
                dgv["SL", i].Value = sl;
                dgv["MBLJSS", i].Value = mbljss; //第0列，模板累计损失(0)
                dgv["TLJSS", i].Value = tljss; //第1列，铁路累计损失(1)
                dgv["BZ", i].Value = bz;//第2列，备注
                DataCompute(dgv, i);
            }
        }
        #endregion /////////////计算结束////////////////////////
    }
}
