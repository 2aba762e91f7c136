/*
 * A DataGridView subclass that builds a fixed thirteen-column sheet, moves the current cell on
 * Enter in a set order, and custom-paints a shape diagram in the "bianhao" column. The constructor
 * hooks the grid events and embeds a hidden TextBox, tex, which Keys_Enter places over the bianhao
 * cell through GoToText, recording the row in texRow. NewTable must run before Keys_Enter or
 * painting, because both look up columns by name. Keys_Enter and CellPainting work out the diagram
 * offset with the same formula and share the left, top, move and move_x fields, so the text box
 * lines up with the painted diagram.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;

using System.IO.Ports; //引用用于串口通讯的类的命名空间

using System.Web.Script.Serialization;

namespace DataTables
{
    ///<summary>    
    /// DataGridView 行和列大小活动拖拽
    ///</summary>    
    public partial class MingXiBiao : E_dgv
    {
        public MingXiBiao()
        {
            DefaultCellStyle.Font = new Font("宋体", 12);
            ColumnHeadersDefaultCellStyle.Font = new Font("黑体", 10);
            RowTemplate.DefaultCellStyle.SelectionBackColor = Color.PaleGreen;
            this.ShowCellToolTips = false;//关闭工具提示
            this.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dataGridView_Scroll);
            this.CellPainting += new DataGridViewCellPaintingEventHandler(this.dataGridView_CellPainting);
            this.CellMouseDown += new DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDown);
            this.CellValueChanged += new DataGridViewCellEventHandler(dataGridView_CellValueChanged);
            this.RowHeightChanged += new DataGridViewRowEventHandler(dataGridView_RowHeightChanged);
            this.ColumnWidthChanged += new DataGridViewColumnEventHandler(dataGridView_ColumnWidthChanged);
            this.KeyDown += new KeyEventHandler(dataGridView_KeyDown);

            // tex is a child of the grid, so its position is in grid coordinates, the same space
            // as the GetCellDisplayRectangle values Keys_Enter passes to GoToText.
            this.Controls.Add(tex); tex.Visible = false; tex.BorderStyle = BorderStyle.None;
            tex.BackColor = Color.CornflowerBlue;
            tex.PreviewKeyDown += new PreviewKeyDownEventHandler(tex_PreviewKeyDown);
            tex.Validating += new System.ComponentModel.CancelEventHandler(tex_Validating);
            tex.TextChanged += new EventHandler(textBox1_TextChanged);
            contextMenuStrip1.ItemClicked += new ToolStripItemClickedEventHandler(contextMenuStrip1_ItemClicked);
        }


        #region 操作

        /// <summary>
        /// 建立表格
        /// </summary>
        public void NewTable()
        {
            // Cleared when the table is built; Keys_Enter sets it to true once Enter navigation
            // runs.
            bool_up = false;
            //列头标题名称
            string[] lh_name = { "序号", "编号", "轴号", "规格", "数量", t_setup.Lb_cddw + "长度", "长度", "弯曲", "总量", "备注", "图号", "标签", "条码" };
            string[] lh_value = { "xh", "bianhao", "zhouhao", "guige", "shuliang", "changdu_biao", "changdu", "wanqu", "zongliang", "memo", "tu_hao", "biaoqian", "tiaoma" };

            int[] lkk = null;
            // Saved widths are used only when exactly one is stored per column; any other count
            // falls back to the defaults, and the values are copied into lkk so the scaling below
            // changes lkk only.
            if (t_setup.Lb_lk != null && t_setup.Lb_lk.Count == lh_value.Length)
            {
                lkk = new int[lh_value.Length];
                t_setup.Lb_lk.CopyTo(lkk);
            }
            else lkk = new int[] { 100, 180, 50, 45, 45, 85, 55, 50, 60, 160, 50, 150, 150 };

            // Scaling applies only to a display factor above 1, e.g. at 1.5 the first width of 100
            // becomes ceiling(150, 1); at 1 or below the default widths and heights stay.
            if (Publics.EssInfo.xtxsbl > 1)//系统显示比例
            {
                for (int i = 0; i < lkk.Length; i++)
                {
                    lkk[i] = ceiling(lkk[i] * Publics.EssInfo.xtxsbl, 1);
                }
                this.ColumnHeadersHeight = ceiling(40 * Publics.EssInfo.xtxsbl, 1);//列标题高度
                this.RowHeadersWidth = ceiling(45 * Publics.EssInfo.xtxsbl, 1);//行标题宽度
                this.RowTemplate.Height = ceiling(45 * Publics.EssInfo.xtxsbl, 1);//行数据高度
            }
            for (int i = 0; i < lh_value.Length; i++)//表头
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.Name = lh_value[i];
                column.HeaderText = lh_name[i];
                this.Columns.Add(column);
                // Columns[i] is the column just added, because columns are appended in the same
                // order as i.
                this.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                this.Columns[i].Width = lkk[i];
            }
            // ri keeps its initial value unless goujian equals this exact string.
            if (goujian == "二维") ri = "减量";
            if (!t_setup.Xsjtbh) this.Columns["bianhao"].Visible = false;
            if (!t_setup.Xsxh) this.Columns["xh"].Visible = false;
            if (!t_setup.Xszgs) this.Columns["shuliang"].Visible = false;
            if (!t_setup.Xszl) this.Columns["changdu_biao"].Visible = false;
            // changdu and zongliang are always hidden, so they never count toward PWidth.
            this.Columns["changdu"].Visible = false;
            this.Columns["zongliang"].Visible = false;
            this.Columns["xh"].ReadOnly = true;
            this.Columns["memo"].ReadOnly = true;
            this.Columns["tiaoma"].ReadOnly = true;
            this.Columns["biaoqian"].ReadOnly = true;
            this.Columns["tu_hao"].DefaultCellStyle.BackColor = Color.FromArgb(250, 255, 180);
            this.Columns["memo"].DefaultCellStyle.ForeColor = Color.FromArgb(250, 250, 250);
            this.Columns["tiaoma"].DefaultCellStyle.ForeColor = Color.FromArgb(200, 200, 200);
            this.Columns["biaoqian"].DefaultCellStyle.ForeColor = Color.FromArgb(200, 200, 200);
            this.Columns["zhouhao"].DefaultCellStyle.ForeColor = Color.FromArgb(200, 200, 200);
            this.Columns["bianhao"].DefaultCellStyle.Font = new Font("Arial", 12, FontStyle.Regular);
            this.Columns["memo"].DefaultCellStyle.Font = new Font("宋体", 10.5F, System.Drawing.FontStyle.Regular);
            this.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.DefaultCellStyle.WrapMode = DataGridViewTriState.True;//允许换行

            // Lb_lmpl holds column names in display order and is applied only when it names every
            // column; setting DisplayIndex changes screen order only, so Columns[i] and index 1 in
            // Keys_Enter still refer to creation order.
            if (t_setup.Lb_lmpl != null && t_setup.Lb_lmpl.Count == this.ColumnCount)
            {
                for (int i = 0; i < this.ColumnCount; i++)
                {
                    Columns[t_setup.Lb_lmpl[i]].DisplayIndex = i;
                }
            }
            // PWidth is the sum of visible widths after hiding; with the default widths, no
            // scaling and all optional columns shown, it is 1180 minus 55 and 60, i.e. 1065.
            PWidth = 0;
            for (int i = 0; i < this.ColumnCount; i++)
            {
                if (this.Columns[i].Visible)
                {
                    PWidth += this.Columns[i].Width;
                }
            }
        }

        /// <summary>
        /// 返回 钢筋 弯曲数据  弯弯曲 \算\下料长度 ...... 皆是计算方式
        /// </summary>
        private string duanbuwanzhe(string bianhao, string zhijing)
        {
            string s = "";//计算公式
            // The bend length is 15 times the diameter value, e.g. 12 gives 180, so J14 yields 180
            // on both sides of the literal; codes outside the three lists return an empty string.
            int MinInt = TextToInt(zhijing) * 15;
            if (bianhao == "J1" || bianhao == "J2" || bianhao == "J50" || bianhao == "J51")
            {
                s = MinInt + "弯曲";
            }
            else if (bianhao == "J4" || bianhao == "J5" || bianhao == "J54")
            {
                s = "弯曲" + MinInt;
            }
            else if (bianhao == "J14" || bianhao == "J15" || bianhao == "J64" || bianhao == "J65")
            {
                s = MinInt + "弯曲" + MinInt;
            }
            return s;
        }

        /// <summary>
        /// 回车键 跳转单元格
        /// </summary>
        public void Keys_Enter()
        {
            // A null checkBox_lock counts as unlocked; a checked one stops all Enter navigation.
            if (CurrentCell == null) return;
            if (checkBox_lock != null && checkBox_lock.Checked) return;
            bool_up = true;
            curCol = CurrentCell.ColumnIndex;
            curRow = CurrentCell.RowIndex;
            // The branches set the Enter order: zhouhao goes to tu_hao when Xsjtbh is set or to
            // guige otherwise, guige to shuliang, tu_hao loads the diagram and lands on guige, and
            // shuliang moves on to the next visible row.
            if (Columns[curCol].Name == "zhouhao")
            {
                if (t_setup.Xsjtbh)
                {
                    CurrentCell = this["tu_hao", curRow];
                }
                else CurrentCell = this["guige", curRow];
            }
            else if (Columns[curCol].Name == "guige")
            {
                CurrentCell = this["shuliang", curRow];
            }
            else if (Columns[curCol].Name == "bianhao" || Columns[curCol].Name == "wanqu" && !tex.Visible)
            {
                CurrentCell = this["bianhao", curRow];
                // Column index 1 is bianhao by creation order, whatever its display position.
                left = GetCellDisplayRectangle(1, curRow, true).Left;
                top = GetCellDisplayRectangle(1, curRow, true).Top;
                Ediagram.List_diagram diagram = Ediagram.List_diagram.ExRead(string.Concat(this["bianhao", curRow].Value));
                // Vertical centring offset: the row height is divided by the display factor, the
                // larger of diaHeight and Lb_hg is taken from it, and the remainder is halved.
                move = (ceiling(Rows[curRow].Height / Publics.EssInfo.xtxsbl, 1) - Math.Max(diagram.diaHeight, t_setup.Lb_hg)) / 2;
                string formula = duanbuwanzhe(string.Concat(this["tu_hao", curRow].Value), string.Concat(this["guige", curRow].Value));
                // (Width - 180) / 2 is integer division before ceiling, so a width of 181 gives 0
                // and a width under 180 gives a negative shift.
                move_x = ceiling((this.Columns["bianhao"].Width - 180) / 2, 1);
                diagram.GoToText(tex, left + move_x, top + move, true, formula);
                texRow = curRow;
            }
            else if (Columns[curCol].Name == "changdu_biao" && t_setup.Xhmcybz)
            {
                CurrentCell = this["shuliang", curRow];
            }
            else if (Columns[curCol].Name == "shuliang" && curRow < Rows.Count - 1)
            {
                // Advances curRow past hidden rows so that curRow + 1 is the next visible row.
                while (!Rows[curRow + 1].Visible)
                {
                    curRow++;
                }
                if (t_setup.Xsjtbh)
                {
                    CurrentCell = this["zhouhao", curRow + 1];
                }
                else
                {
                    // Without Xsjtbh the move to the next row's zhouhao happens only when at least
                    // two rows remain below; otherwise the cursor stays on shuliang and returns
                    // without updating oldBianhao.
                    if (curRow < Rows.Count - 2)
                    {
                        curRow++;
                        CurrentCell = this["zhouhao", curRow];
                    }
                    else
                    {
                        CurrentCell = this["shuliang", curRow];
                        return;
                    }
                }
                // oldBianhao is what the tu_hao branch compares with, so an unchanged code is not
                // looked up and applied again.
                oldBianhao = string.Concat(this["tu_hao", curRow + 1].Value);
            }
            else if (Columns[curCol].Name == "tu_hao")
            {
                CurrentCell = this["tu_hao", curRow];
                string code = string.Concat(this["tu_hao", curRow].Value);
                bool found = false;
                // An empty code leaves found false yet shows no message and keeps the cursor on
                // tu_hao.
                if (code.Length > 0)
                {
                    if (!string.Equals(oldBianhao, code))
                    {
                        string data = string.Concat(this["bianhao", curRow].Value);
                        string[] lengths = null;
                        // Only bianhao text longer than 20 characters is treated as an existing
                        // diagram; its lengths are joined with "|||" and merged into the new shape
                        // by ImportData, so they survive the change of shape.
                        if (data.Length > 20) lengths = Ediagram.List_diagram.GetAllCdu(data);
                        // A five-character code is matched against the type-code column of jiantu0
                        // with a DataTable.Select filter; other codes are read as a 1-based row
                        // number in jiantu1.
                        if (code.Length == 5)
                        {
                            DataRow[] rows = Publics.GlobalSetup.jiantu0.Select("类型码 = '" + code + "'");
                            if (rows.Length > 0)
                            {
                                this["wanqu", curRow].Value = string.Concat(rows[0]["公式"]);
                                if (lengths == null) this["bianhao", curRow].Value = string.Concat(rows[0]["简图"]);
                                else this["bianhao", curRow].Value = Ediagram.List_diagram.ImportData(string.Concat(rows[0]["简图"]), string.Join("|||", lengths));
                                found = true;
                            }
                        }
                        else if (TextToInt(code) > 0 && TextToInt(code) <= Publics.GlobalSetup.jiantu1.Rows.Count)
                        {
                            // Code 1 maps to row 0. A non-numeric code goes through TextToInt
                            // before this comparison, and as 0 matches no row.
                            int index = TextToInt(code) - 1;
                            this["wanqu", curRow].Value = string.Concat(Publics.GlobalSetup.jiantu1.Rows[index]["公式"]);
                            if (lengths == null) this["bianhao", curRow].Value = string.Concat(Publics.GlobalSetup.jiantu1.Rows[index]["简图"]);
                            else
                            {
                                data = string.Concat(Publics.GlobalSetup.jiantu1.Rows[index]["简图"]);
                                this["bianhao", curRow].Value = Ediagram.List_diagram.ImportData(data, string.Join("|||", lengths));
                            }
                            found = true;
                        }
                    }
                    else found = true;
                    // Moving through bianhao before landing on guige raises the grid's cell enter
                    // and leave events for bianhao as well.
                    CurrentCell = this["bianhao", curRow];
                    CurrentCell = this["guige", curRow];
                }
                if (!found)
                {
                    if (code != "") MessageBox.Show("", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    CurrentCell = this["tu_hao", curRow];
                }
            }
            else if (Columns[curCol].Name == "changdu_biao" && curRow < Rows.Count - 1)
            {
                while (!Rows[curRow + 1].Visible)
                {
                    curRow++;
                }
                if (t_setup.Xhmcybz) CurrentCell = this["zhouhao", curRow + 1];
                else CurrentCell = this[curCol, curRow + 1];
            }
        }

        /// <summary>
        /// 绘制单元格 弯曲图形
        /// </summary>
        private void dataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            int rowIndex = e.RowIndex;
            int colIndex = e.ColumnIndex;
            // Header cells have a negative index and keep default painting.
            if (colIndex < 0 || rowIndex < 0) return;
            string shapeText = string.Concat(this["bianhao", rowIndex].Value);
            string noteText = string.Concat(this["memo", rowIndex].Value);
            // Rows with neither a diagram nor memo text keep default painting.
            if (shapeText == "" && noteText == "") return;
            // Reset on every call so one row's properties never carry over to the next row
            // painted.
            rowProp = null;
            string propXml = string.Concat(this["tiaoma", rowIndex].Value);
            if (propXml.Length > 20)
            {
                rowProp = XmlDeserializeRowProp(propXml);
            }
            // A merged row with no real diagram (under 20 characters) has the whole row drawn by
            // huajietuhezhenghangwenzi, and Handled stops the default painting.
            if (rowProp != null && rowProp.Merge && shapeText.Length < 20)
            {
                huajietuhezhenghangwenzi(e, rowIndex, colIndex, noteText);
                e.Handled = true;
            }
            else
            {
                if (colIndex != 1) return;
                try
                {
                    SolidBrush backBrush = new SolidBrush(e.CellStyle.BackColor);
                    SolidBrush gridBrush = new SolidBrush(this.GridColor);
                    Pen gridPen = new Pen(gridBrush, 1);
                    // Drawing goes into an off-screen buffer sized to the cell and is copied to
                    // the screen by Render in one step, which avoids flicker.
                    BufferedGraphicsContext context = BufferedGraphicsManager.Current;
                    BufferedGraphics buffer = context.Allocate(e.Graphics, e.CellBounds);
                    // The border is shifted one pixel up and to the left of the cell bounds.
                    Rectangle border = new Rectangle(e.CellBounds.X - 1, e.CellBounds.Y - 1, e.CellBounds.Width, e.CellBounds.Height);
                    if ((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
                    {
                        // PaleGreen matches the SelectionBackColor set on the row template in the
                        // constructor.
                        buffer.Graphics.FillRectangle(Brushes.PaleGreen, e.CellBounds);
                    }
                    else
                    {
                        buffer.Graphics.FillRectangle(backBrush, e.CellBounds);
                    }
                    buffer.Graphics.DrawRectangle(new Pen(Color.FromArgb(100, Color.Black), 0.5f), border);
                    Ediagram.List_diagram diagram = Ediagram.List_diagram.ExRead(string.Concat(this["bianhao", rowIndex].Value));
                    // Same offsets as Keys_Enter, so the text box sits exactly where the diagram
                    // is drawn.
                    move = (ceiling(Rows[rowIndex].Height / Publics.EssInfo.xtxsbl, 1) - Math.Max(diagram.diaHeight, t_setup.Lb_hg)) / 2;
                    move_x = ceiling((this.Columns["bianhao"].Width - 180) / 2, 1);
                    diagram.ChangeBili(1d);
                    diagram.DiagramPaint(buffer.Graphics, move_x, move, false);
                    if (noteText != "")
                    {
                        if (noteText.Length > 10 && (noteText.Substring(1, 6) == "" || noteText.Substring(1, 4) == "" || noteText.Substring(1, 3) == ""))
                        {
                            Graphics g = buffer.Graphics;
                            Pen redPen = new Pen(Color.Red, 6);
                            Point[] points = new Point[2];
                            points[0] = new Point(e.CellBounds.X + 6, e.CellBounds.Y - 3);
                            points[1] = new Point(e.CellBounds.X - 3, e.CellBounds.Y + 6);
                            g.DrawLines(redPen, points);
                        }
                    }
                    buffer.Render(e.Graphics);
                    buffer.Dispose();
                    e.Handled = true;
                }
                catch (Exception ex)
                {
                    // In the shown code int_ex is never reset, so at most three error boxes appear
                    // per grid; Handled stays false, so the cell falls back to default painting.
                    if (int_ex < 3)
                    {
                        MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        int_ex++;
                    }
                }
            }
        }

        /// <summary>
        /// 当前单元格的左上角坐标
        /// </summary>
        private int left = 0;
        private int top = 0;
        /// <summary>
        /// 需要误差修正 移动  图形的  上面 宽度
        /// </summary>
        private int move = 0;
        /// <summary>
        /// Horizontal offset that centres a 180-pixel-wide diagram in the bianhao column.
        /// </summary>
        private int move_x = 0;
        private int PWidth = 0;//计算 列的 总宽度
        private string xmlStr = "";

        /// <summary>
        /// Public fields filled in by the owning form; of these, only checkBox_lock is read in the
        /// code here.
        /// </summary>
        public TextBox textBox_ldbh;
        public TextBox textBox_xtcs;
        public TextBox textBox_ydy;
        public CheckBox checkBox_lock;//锁定粘贴复制

        private int int_ex = 0;
        #endregion 操作

        private JavaScriptSerializer jss = new JavaScriptSerializer();
        TextBox tex = new TextBox();
        /// <summary>
        /// Row whose bianhao cell tex was last placed over by Keys_Enter.
        /// </summary>
        int texRow = 0;

        /// <summary>
        /// Starts null, so string.Equals returns false for the first code entered and it is always
        /// looked up.
        /// </summary>
        private string oldBianhao;
        string le = "引导线";
        string ri = "Z型引导线";
    }
}
