using System;
using System.Windows.Forms;

namespace Ediagram
{
    /// <summary>
    /// 钢筋简图编辑窗体: hosts a List_diagram at scale 3. Opened from a grid, it writes every edit
    /// back, at scale 1, into the cell of the grid's current row that holds the sketch.
    /// </summary>
    public partial class FormDiagram : Form
    {
        /// <summary>
        /// The main window's tab control, set by the callers after construction.
        /// </summary>
        public TabControl tabControl2;
        List_diagram diagram;
        DataGridView grid;
        DataGridViewCell cell;
        /// <summary>
        /// Passed to EditText: true also lets angles and arrow diameters be edited.
        /// </summary>
        bool boo_edit;

        public FormDiagram() : this(null, new List_diagram(), false, "")
        {
        }

        /// <summary>
        /// Opens the sketch of the grid's current row, or a blank one when the row has none.
        /// </summary>
        public FormDiagram(DataGridView dgv) : this(dgv, null, true, "")
        {
        }

        public FormDiagram(DataGridView grid, List_diagram d, bool b, string title)
        {
            InitializeComponent();
            foreach (string s in new string[] { "直线", "圆弧", "圆", "矩形", "文字", "数据" })
                tsdd_draw.DropDownItems.Add(s);
            foreach (string s in new string[] { "↓", "↑", "→", "←", "1", "3", "5", "7", "9", "11" })
            {
                tsdd_jt.DropDownItems.Add(s);
                tsdd_gjt.DropDownItems.Add(s);
            }
            foreach (string s in new string[] { "横向拉长", "横向缩短", "竖向拉长", "竖向缩短", "左右镜像", "上下镜像", "字体放大", "字体缩小" })
                tsdd_bh.DropDownItems.Add(s);
            this.grid = grid;
            RebackDiagram(d, b, title);
        }

        /// <summary>
        /// Loads another sketch into the open editor; a null sketch is read from the grid cell.
        /// </summary>
        public void RebackDiagram(List_diagram d, bool b, string title)
        {
            cell = null;
            if (grid != null && grid.CurrentRow != null)
                foreach (DataGridViewCell c in grid.CurrentRow.Cells)
                    if (cell == null && (c.Value + "").Contains("Lis_diagram"))
                        cell = c;
            diagram = d ?? List_diagram.ExRead(cell == null ? "" : cell.Value + "");
            diagram.ChangeBili(3.0);
            boo_edit = b;
            Text = "钢筋简图 " + title;
            tst_formula.Text = diagram.formula;
            tsb_mode.Checked = diagram.type1 == 1;
            textBox1.Visible = false;
            panel1.Invalidate();
        }

        /// <summary>
        /// Repaints and writes the sketch back into its grid cell.
        /// </summary>
        void Edited()
        {
            panel1.Invalidate();
            if (cell == null)
                return;
            List_diagram d = diagram.Clone();
            d.ChangeBili(1.0);
            cell.Value = List_diagram.ExWrite(d);
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            diagram.DiagramPaint(e.Graphics);
        }

        private void panel1_MouseDown(object sender, MouseEventArgs e)
        {
            textBox1.Visible = false;
            diagram.panel1_MouseDown(sender, e);
            if (e.Button == MouseButtons.Right && diagram.SetMenuStrip(contextMenuStrip1))
                contextMenuStrip1.Show(panel1, e.Location);
            panel1.Invalidate();
        }

        private void panel1_MouseMove(object sender, MouseEventArgs e)
        {
            diagram.panel1_MouseMove(sender, e);
            if (e.Button != MouseButtons.None || diagram.createTool != null)
                panel1.Invalidate();
        }

        private void panel1_MouseUp(object sender, MouseEventArgs e)
        {
            diagram.NotSnapped();
            Edited();
        }

        private void panel1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            diagram.EditText(textBox1, e.Location, 0, 0, boo_edit);
        }

        /// <summary>
        /// Enter stores the text and moves on to the next length; Escape drops the edit.
        /// </summary>
        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                diagram.ChangeText(textBox1, diagram.type_AddJtou);
                if (diagram.GoToText(textBox1) != 0)
                    textBox1.Visible = false;
                Edited();
            }
            else if (e.KeyCode == Keys.Escape)
                textBox1.Visible = false;
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            diagram.TextChanged(textBox1);
        }

        private void contextMenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            diagram.ms_ItemClicked(sender, e);
            Edited();
        }

        private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ToolStripItem item = e.ClickedItem;
            if (item == tsb_new)
            {
                diagram.type1 = 0;
                diagram.InitGjin();
            }
            else if (item == tsb_mode)
                diagram.type1 = 1 - diagram.type1;
            else if (item == tsb_hide)
                diagram.NotDrawJtou();
            else if (item == tsb_del)
                diagram.Delete();
            else if (item == tsb_dot)
                diagram.LineDot();
            else if (item == tsb_thin)
                diagram.LineThin();
            else if (item == tsb_all)
                diagram.SelectAllShape();
            else if (item == tsb_clear)
                diagram.ClearAll();
            else if (item == tsb_show)
                diagram.boo_show = !diagram.boo_show;
            else
                return;
            tsb_mode.Checked = diagram.type1 == 1;
            tsb_show.Checked = diagram.boo_show;
            tst_formula.Text = diagram.formula;
            Edited();
        }

        /// <summary>
        /// Shape tools work on formShapes, so choosing one switches to shape mode.
        /// </summary>
        private void tsdd_draw_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            CreateBase[] tools = { new CLine(), new CArc(), new CCircle(), new CRectangle(), new CText(), new CData() };
            diagram.type1 = 1;
            tsb_mode.Checked = true;
            diagram.createTool = tools[tsdd_draw.DropDownItems.IndexOf(e.ClickedItem)];
        }

        /// <summary>
        /// The next left click on a bar end or segment adds this arrow.
        /// </summary>
        private void tsdd_jt_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            diagram.AddJtou = true;
            diagram.type_AddJtou = e.ClickedItem.Text;
        }

        private void tsdd_gjt_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            diagram.ChangeJtou(e.ClickedItem.Text);
            Edited();
        }

        /// <summary>
        /// Stretch, mirror and font size over the drawing area: 180 wide and diaHeight high at
        /// scale 1.
        /// </summary>
        private void tsdd_bh_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            int i = tsdd_bh.DropDownItems.IndexOf(e.ClickedItem);
            int w = 180 * 3, h = diagram.diaHeight * 3;
            if (i < 4)
                diagram.Scale(w, h, i < 2, i % 2 == 0);
            else if (i < 6)
                diagram.Mirror(w, h, i == 4);
            else
                diagram.TextPlus(i == 6);
            Edited();
        }

        private void tst_formula_TextChanged(object sender, EventArgs e)
        {
            if (diagram == null || diagram.formula == tst_formula.Text)
                return;
            diagram.formula = tst_formula.Text;
            Edited();
        }
    }
}
