/*
 * Sets up a 22-column grid whose layout comes from three parallel arrays, paints each non-empty TZ
 * cell as a diagram parsed by List_diagram.ExRead, and handles context-menu clicks. NewTable_jgd
 * must run after t_setup is assigned, because the weight header reads its settings, as does later
 * painting. Painting draws each TZ cell into a buffer with the diagram centred vertically in the
 * row, then marks the event handled so the grid does not draw the plain text over it. Menu actions
 * read curRow, curCol and ItemText from the base grid to choose between colouring whole rows and
 * bulk-editing selected cells in one column.
 */
using Ediagram;//圖表調用
using System;
using System.Drawing;
using System.Windows.Forms;
namespace DataTables 
{
    /// <summary>
    /// Processing-order grid. It draws item diagrams held in the sixth column (TZ) in place and adds
    /// context-menu actions for colour-marking rows and bulk-editing HN values.
    /// </summary>
    public class JiaGongDan : E_dgv
    {
        public TableSetup t_setup;
        int left, top, PWidth;
        string xmlStr;
        /// <summary>
        /// Counts paint failures reported to the user; once it reaches 3, later exceptions in
        /// CellPainting are dropped without a message.
        /// </summary>
        int int_ex;
        string oldBianhao;
       
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public JiaGongDan()
        {
            PWidth=0;
            xmlStr="";
            int_ex = 0;
            goujian = "WzY";
            //頭部行高
            this.ColumnHeadersHeight = 40;
            this.RowHeadersWidth = 45;
            //單行高
            this.RowTemplate.Height = 45;
            //默認字體
            this.DefaultCellStyle.Font = new Font("宋体", 12);
            this.ColumnHeadersDefaultCellStyle.Font = new Font("宋体", 10);
            // PaleGreen here matches the fill CellPainting uses for a selected TZ cell, so diagram
            // cells look like the rest of a selected row.
            this.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.PaleGreen;
            //禁止提示
            this.ShowCellToolTips = false;

            this.CellPainting += new DataGridViewCellPaintingEventHandler(dataGridView_CellPainting);
            // contextMenuStrip1 comes from the base type and must already exist when the
            // constructor body runs, or this line throws a NullReferenceException.
            this.contextMenuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(contextMenuStrip1_ItemClicked);

        }
       [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void NewTable_jgd()
        {
            bool_up = false;

            // titles, fields and wth are matched by index and each hold 22 entries; the loop runs
            // over fields.Length, so a shorter titles or wth array throws and extra entries are
            // ignored. t_setup must be set before this call because the weight title reads
            // Lb_cddw.
            string[] titles = new string[]
            {"H","I",
             "分批","HH","报检","图纸代号","牌号规格","件数","重量(" + t_setup.Lb_cddw + ")","试块批号","试块数","数量","工序","CB","操作者","合格数","报废","余料","报废原因","次品数","次品原因","备注",
            };
            string[] fields = new string[]
            {"SS","GG",
             "FP","FN","BJ","TZ","PHGE","SC","ZL","SKPH","SKSL","YSZL","GX","CB","CZ","ZHSC","BW","YK","BWYY","CP","CPYY","BZ",
            };
            int[] wth = new int[]
            { 50,100,60,80,100,180,50,45,85,55,50,60,160,50,100,150,50,90,50,90,50,90};
            //添加列标题
            for (int i = 0; i < fields.Length; i++)
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.Name = fields[i];
                column.HeaderText = titles[i];
                this.Columns.Add(column);
                // Columns[i] assumes the grid had no columns before this call; on a second call
                // the new columns are appended and index i would restyle the earlier ones instead.
                this.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                this.Columns[i].Width = wth[i];
            }

            // Indices 0 to 3 are SS, GG, FP and FN, and 14, 20 and 21 are CZ, CPYY and BZ; they
            // remain addressable by name but are not shown.
            this.Columns[0].Visible = false;
            this.Columns[1].Visible = false;
            this.Columns[2].Visible = false;
            this.Columns[3].Visible = false;

            this.Columns[14].Visible = false;
            this.Columns[20].Visible = false;
            this.Columns[21].Visible = false;

            this.Columns["SC"].ReadOnly = true;//數量
            this.Columns["ZL"].ReadOnly = true;//重量
            this.Columns["YSZL"].ReadOnly = true;//應掃總重

            this.Columns["ZHSC"].DefaultCellStyle.BackColor = Color.FromArgb(250, 255, 180);
            this.Columns["GG"].DefaultCellStyle.ForeColor = Color.FromArgb(250, 250, 250);
            // This grey only shows when diagram painting is skipped or fails; otherwise the
            // painted diagram covers the text.
            this.Columns["TZ"].DefaultCellStyle.ForeColor = Color.FromArgb(200, 200, 200);
            this.Columns["TZ"].DefaultCellStyle.Font = new Font("宋体", 12, FontStyle.Regular);
            this.Columns["CB"].DefaultCellStyle.Font = new Font("宋体", 10.5f, FontStyle.Regular);

            this.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.DefaultCellStyle.WrapMode = DataGridViewTriState.True;

        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void dataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            int rowindex = e.RowIndex;
            int colindex = e.ColumnIndex;

            // Index 5 is TZ in the field order set by NewTable_jgd; header cells, with row index
            // -1, are left to default painting.
            if (colindex != 5 || rowindex < 0) return;//如不是第6列，則不繪製
            // A cell whose left edge is under 50 pixels, such as one scrolled partly beneath the
            // 45-pixel row header, is left to default painting.
            if (e.CellBounds.Left < 50) return;
            // Concatenating with "" turns a null value into an empty string, so null and empty
            // cells both skip the diagram.
            string str = "" + this["TZ", rowindex].Value;

            if (str == "") { }
            else
            {
                try
                {
                    SolidBrush backGroundBrush = new SolidBrush(e.CellStyle.BackColor);
                    SolidBrush gridBrush = new SolidBrush(this.GridColor);
                    Pen gridLinePen = new Pen(gridBrush, 1);
                    // The fill, border and diagram are drawn into a buffer the size of the cell
                    // and rendered to the screen in one step, so they do not flicker as three
                    // separate draws.
                    BufferedGraphicsContext currentContext = BufferedGraphicsManager.Current;
                    BufferedGraphics bufferedGraphics = currentContext.Allocate(e.Graphics, e.CellBounds);
                    Rectangle rc = new Rectangle(e.CellBounds.X - 1, e.CellBounds.Y - 1, e.CellBounds.Width, e.CellBounds.Height);
                    if ((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
                    {
                        bufferedGraphics.Graphics.FillRectangle(Brushes.PaleGreen, e.CellBounds);
                    }
                    else
                    {
                        bufferedGraphics.Graphics.FillRectangle(backGroundBrush, e.CellBounds);
                    }
                    bufferedGraphics.Graphics.DrawRectangle(new Pen(Color.FromArgb(100, Color.Black), 0.5f), rc);

                    //繪製構造圖
                    lis = List_diagram.ExRead("" + this["TZ", rowindex].Value);
                    // Centres the taller of the diagram height and Lb_hg in the row using integer
                    // division: a 45-pixel row, a 30-pixel diagram and Lb_hg 25 give (45 - 30) / 2
                    // = 7; a diagram taller than the row gives a negative offset.
                    int ioff = (Rows[rowindex].Height - Math.Max(lis.diaHeight, t_setup.Lb_hg)) / 2;
                    lis.DiagramPaint(bufferedGraphics.Graphics, 0, ioff,false ); 
                     
                    bufferedGraphics.Render(e.Graphics);
                    bufferedGraphics.Dispose();
                    // Handled stops the grid from drawing the cell text over the diagram; when an
                    // exception skips this line, the grid paints the cell normally.
                    e.Handled = true;
                }
                catch (Exception ex)
                {
                    // Painting reruns for every visible TZ cell on each refresh, so without this
                    // cap one bad diagram string would raise a message box over and over.
                    if (int_ex < 3)
                    {
                        MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        int_ex++;
                    }
                }
            }
        }
        /// <summary>
        /// Reused by every CellPainting call; it holds the diagram of whichever cell was painted
        /// last.
        /// </summary>
        Ediagram.List_diagram lis;
        //快捷菜單操作
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void contextMenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            //所有行的操作
            if (curRow > -1 && curCol == -1)
            {
                // This branch handles curCol -1, the row header position in DataGridView terms, so
                // the action applies to whole selected rows.
                if (this.ItemText == "變色")//底色變化
                {
                    foreach (DataGridViewRow item in this.SelectedRows)
                    {
                        // Each row is deselected after recolouring, otherwise the selection colour
                        // would hide the new back colour. Lb_bjys must be a string
                        // ColorTranslator.FromHtml accepts, such as "#FFC0C0".
                        this.Rows[item.Index].DefaultCellStyle.BackColor = System.Drawing.ColorTranslator.FromHtml(t_setup.Lb_bjys);
                        this.Rows[item.Index].Selected = false;
                    }
                    // Only colouring sets the static save flag; restoring rows to white leaves it
                    // unchanged.
                    TableSetup.bool_save = true;
                }
                else if (this.ItemText == "複原")//底色複原
                {
                    foreach (DataGridViewRow item in this.SelectedRows)
                    {
                        if (this.Rows[item.Index].DefaultCellStyle.BackColor != Color.White)
                        {
                            this.Rows[item.Index].DefaultCellStyle.BackColor = Color.White;
                        }
                        this.Rows[item.Index].Selected = false;
                    }
                }
            }
            else//單格的操作
            {
                if (this.ItemText == "統一修改" && Columns[curCol].Name == "HN")
                {
                    // The prompt is prefilled with "當前值"; returning that text unchanged removes
                    // any '*' suffix instead of adding one.
                    string str = InputBox.ShowInputBox("請輸入數據", "統一修改", "當前值");
                    if (str == "") return;

                    for(int i=0;i<SelectedCells.Count;i++)
                    {
                        // Only selected cells in the clicked column are changed; selected cells in
                        // other columns are skipped.
                        if (SelectedCells[i].Value != null && SelectedCells[i].ColumnIndex == curCol)
                        { 
                            // Keeps the part before the first '*': with "12*3", input "5" gives
                            // "12*5" and the unchanged default gives "12"; anything after a second
                            // '*' is dropped.
                            string[] kk = SelectedCells[i].Value.ToString().Split('*');
                            if (str == "當前值") SelectedCells[i].Value = kk[0];
                            else SelectedCells[i].Value = kk[0] + "*" + str;
                            // WeightCompute runs for each changed row right after its cell is
                            // written.
                            WeightCompute(this,SelectedCells[i].RowIndex);
                        }
                    }
                }

            }

        }
    }
}
