/*
 * Lays out one column's storeys as two vertical bars with splices, lets the user shift the splices
 * on a drawing, and writes the resulting a and b values back to a parent grid. The import copies
 * the run of parent rows that share the current row's 柱编号 into the local grid and derives x and y.
 * It then packs the storey data through SetValues into static fields, which Add_Gangjin turns into
 * two Gangjin bars. DrawForm and the CAD export both rebuild minX and maxX from that static state
 * and draw it with world x along the column axis. Mouse drags, arrow keys and the ↑/↓ buttons move
 * a selected splice; confirm reads the bar labels back into a and b, and the two write buttons
 * copy a and b to parent columns 32 and 33.
 */
namespace Pillar
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using Microsoft.VisualBasic;
    using Publics;

    /// <summary>
    /// The layout and view fields are static, so they are shared by every instance of this form,
    /// and the last SetValues call or Load wins.
    /// </summary>
    public class Form_zja : Form
    {
        /// <summary>
        /// Holds the bars built by Add_Gangjin: index 0 is the a bar at world y 2000 and index 1
        /// the b bar at y 3600. GetValues and the CAD export rely on that order.
        /// </summary>
        private List<Gangjin> list_gangjin;
        /// <summary>
        /// Graphics of panel_black, created again on each DrawForm and used only as the target of
        /// the off-screen buffer.
        /// </summary>
        private Graphics g;
        /// <summary>
        /// Last mouse position in panel pixels; a drag turns the pixel difference since this point
        /// into a move.
        /// </summary>
        private Point prePoint;
        /// <summary>
        /// Pixels per world unit: 0.05 shows 20 world units per pixel, so a column 6900 units long
        /// spans 345 pixels.
        /// </summary>
        public static float zoom;
        /// <summary>
        /// Screen position of the world origin after rotation; Load puts its Y at the panel's
        /// bottom edge so world x grows upward, and panning changes only its Y.
        /// </summary>
        public static PointF point_g;
        public static float roudCo;
        /// <summary>
        /// World x where the column starts; every layout pass sets it to 300.
        /// </summary>
        public static int minX;
        /// <summary>
        /// World x where the column ends: 300, plus jichu_innerLen + baohu when there is a
        /// foundation, plus every storey height. Bars end baohu short of it, and panning is clamped
        /// by it.
        /// </summary>
        public static int maxX;
        /// <summary>
        /// Pan mode, toggled by the 微调 button and cleared by any non-left click; while it is set, a
        /// left drag slides the view and clicks select nothing.
        /// </summary>
        public bool boo_move_g;
        /// <summary>
        /// Set when the last mouse down hit a splice; the arrow keys and the ↑/↓ buttons do nothing
        /// without it.
        /// </summary>
        public bool hasSel;
        /// <summary>
        /// Storey labels (位置) in storey order, parallel to ceng_height; GetValues also compares its
        /// count with the number of labels on bar 0.
        /// </summary>
        public List<string> weizhi;
        /// <summary>
        /// Storey heights in world units, bottom storey first; each one advances the x where the
        /// next storey's splices start.
        /// </summary>
        public static List<int> ceng_height;
        /// <summary>
        /// For each storey, the a bar's splice offset from the start of that storey; index 0 is
        /// measured from minX.
        /// </summary>
        public List<int> first_jiet;
        /// <summary>
        /// Same as first_jiet for the b bar; with a foundation, Add_Gangjin walks it using
        /// first_jiet's count, so both lists need the same length.
        /// </summary>
        public List<int> second_jiet;
        /// <summary>
        /// Per-storey splice type code set by SetValues: 1, 2 or 3, and 0 for any other text.
        /// </summary>
        public static int[] type_jie;
        /// <summary>
        /// Per-storey length passed to each splice, taken from the Cr column at import.
        /// </summary>
        public static List<int> length_jie;
        /// <summary>
        /// Foundation length; 0 means no foundation block, and the bars then start at their first
        /// splice instead of at minX + baohu.
        /// </summary>
        public static int jichu_innerLen;
        /// <summary>
        /// Length of the hook at the top end of each bar in the CAD export; bar 0 turns it toward
        /// negative CAD x and bar 1 toward positive CAD x.
        /// </summary>
        public static int top_wanzhe;
        /// <summary>
        /// Length of the bottom hook, drawn in the CAD export only when jichu_innerLen is non-zero,
        /// with the same sign rule as top_wanzhe.
        /// </summary>
        public static int bottom_wanzhe;
        /// <summary>
        /// Cover in world units: bars stop this far below maxX, and with a foundation they start
        /// this far above minX.
        /// </summary>
        private int baohu;
        /// <summary>
        /// Supplies jtxs, zdbhc and djxs; the import that Load triggers reads it, so it has to be
        /// set before the form loads.
        /// </summary>
        public PillarSetup p_setup;
        private Methods met;
        /// <summary>
        /// Parent grid: the form reads columns 1, 2, 6, 8, 16, 23, 32 and 33, and writes 32 and 33,
        /// plus column 0 when ab排列法 renumbers rows.
        /// </summary>
        private DataGridView dgv;
        /// <summary>
        /// 柱编号 of the imported run, taken as the cell text up to its first line break; it is the
        /// stop test of the import loop and appears in label1.
        /// </summary>
        private string bianhao;
        /// <summary>
        /// Offset added to x and y in the 相对 case; each import resets it to 0 and passes it to
        /// SetValues as bottom_wanzhe.
        /// </summary>
        private int xwz;
        /// <summary>
        /// Offset added in the 绝对 case; each import resets it to 0 and passes it to SetValues as
        /// top_wanzhe.
        /// </summary>
        private int swz;
        /// <summary>
        /// False while Load runs, so the tick that Load sets on checkBox_abhpl does not renumber
        /// and resort the parent grid.
        /// </summary>
        private bool booUp;
        private IContainer components;
        private Panel panel_left;
        private Panel panel_right;
        private Panel panel_black;
        private ToolStrip toolStrip_left;
        private ToolStrip toolStrip_right;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsButton_confirm;
        private ToolStripButton toolStripButton3;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsButton_up;
        private ToolStripButton tsButton_down;
        internal DataGridView dataGridView1;
        private ToolStripButton 导入数据;
        internal CheckBox checkBox_abhpl;
        private ToolStripButton 写入单柱;
        private ToolStripButton 写入全表;
        private Label label1;
        private TextBox textBox1;
        private ToolStripButton toolStripButton_ToCad;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static Form_zja()
        {
            // Defaults that apply before any Load; Load resets zoom and moves point_g.Y to the
            // panel height once the panel has its size.
            zoom = 0.05f;
            point_g = new PointF(0f, 600f);
            roudCo = 10f;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Form_zja(DataGridView dgv)
        {
            // booUp stays false until Load finishes; p_setup is not set here.
            this.list_gangjin = new List<Gangjin>();
            this.boo_move_g = false;
            this.hasSel = false;
            this.baohu = 100;
            this.met = new Methods();
            this.xwz = 0;
            this.swz = 0;
            this.components = null;
            this.InitializeComponent();
            this.dgv = dgv;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void checkBox_abhpl_CheckedChanged(object sender, EventArgs e)
        {
            // Ignores the change Load makes (see booUp).
            if (!this.booUp)
            {
                return;
            }
            // Acts only when the parent's first cell starts with DKZ; otherwise the tick is
            // undone, and that second change fails the same test without changing anything.
            Match match = Regex.Match(string.Concat(this.dgv[0, 0].Value), @"^DKZ");
            if (string.IsNullOrEmpty(match.Value))
            {
                this.checkBox_abhpl.Checked = false;
            }
            else
            {
                int row;
                if (this.checkBox_abhpl.Checked)
                {
                    // Writes a four-digit sequence number (row 0 becomes "0001") into column 0 of
                    // every row but the last, which every grid loop in this form skips.
                    for (row = 0; row < this.dgv.RowCount - 1; row++)
                    {
                        this.dgv[0, row].Value = (row + 1).ToString().PadLeft(4, '0');
                    }
                    DataTable dt = this.met.DataGridViewToDataTable(this.dgv);
                    // Sorting needs a numeric key, because as text "+12" sorts before "+3"; so the
                    // leading signed integer of 标高 goes into a temporary Int32 column H.
                    dt.Columns.Add("H", Type.GetType("System.Int32"));
                    row = 0;
                    while (row < dt.Rows.Count)
                    {
                        try
                        {
                            // Captures the sign and the digits before any decimal point: "+12.600"
                            // gives "+12" and "-3.600" gives "-3". A 标高 without a sign leaves the
                            // capture empty, the Int32 column rejects it, and the catch reports
                            // that row.
                            match = Regex.Match(string.Concat(dt.Rows[row]["标高"]), @"([+-]\d+)");
                            if ((object)match.Groups[1].Value == null)
                            {
                                MessageBox.Show(string.Concat("第", row + 1, "行标高(m)错误！"), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }
                            dt.Rows[row]["H"] = match.Groups[1].Value;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(string.Concat("第", row + 1, "行", ex.Message), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                        row++;
                    }
                    // Rows with 标高 "-3.600", "+7.200" and "+3.600" get H values -3, 7 and 3 and
                    // come out in the order -3, 3, 7; H is removed before the rows are copied
                    // back.
                    dt.DefaultView.Sort = "H Asc";
                    DataTable sorted = dt.DefaultView.ToTable();
                    sorted.Columns.Remove("H");
                    // The parent rows are cleared before being refilled from the sorted table.
                    this.dgv.Rows.Clear();
                    this.met.DataTableToDataGridView(sorted, this.dgv);
                }
                else
                {
                    // Unticking restores the order held in the 序列 column.
                    DataTable table = this.met.DataGridViewToDataTable(this.dgv);
                    table.DefaultView.Sort = "序列 Asc";
                    DataTable sorted = table.DefaultView.ToTable();
                    this.dgv.Rows.Clear();
                    this.met.DataTableToDataGridView(sorted, this.dgv);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrawForm()
        {
            // There is nothing to draw while the form is minimized or before SetValues has filled
            // weizhi; OnPaint can call this earlier than both.
            if ((this.Height == 0) || (this.weizhi == null))
            {
                return;
            }
            this.g = this.panel_black.CreateGraphics();
            // Everything is drawn into an off-screen buffer and shown at once by Render, so the
            // repeated redraws from mouse moves do not flicker.
            BufferedGraphics bg = BufferedGraphicsManager.Current.Allocate(this.g, this.panel_black.ClientRectangle);
            bg.Graphics.Clear(Color.Black);
            GraphicsContainer gContainer = bg.Graphics.BeginContainer();
            // Scale, then rotate 270°, then translate maps world (x, y) to screen (zoom·y +
            // point_g.X, point_g.Y − zoom·x), so the column axis runs up the panel. Example: zoom
            // 0.05 and point_g (0, 600) put world (300, 2000) at pixel (100, 585).
            // panel_black_MouseDown applies the inverse.
            Matrix m = new Matrix();
            m.Scale(zoom, zoom, MatrixOrder.Append);
            m.Rotate(270f, MatrixOrder.Append);
            m.Translate(point_g.X, point_g.Y, MatrixOrder.Append);
            bg.Graphics.Transform = m;
            // The storey grid goes first so the bars are painted over it.
            this.Draw_jichu_ceng(bg.Graphics);
            for (int i = 0; i < this.list_gangjin.Count; i++)
            {
                this.list_gangjin[i].Draw(bg.Graphics);
            }
            bg.Graphics.EndContainer(gContainer);
            bg.Render();
            bg.Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Draw_jichu_ceng(Graphics g)
        {
            // Resets minX and maxX and grows maxX while drawing, so each draw leaves maxX at the
            // far end of the last storey.
            minX = 300;
            maxX = 300;
            // World y range of every storey boundary line; after rotation these lines run across
            // the panel.
            int top = 300;
            int bottom = 4700;
            Pen pen = new Pen(Brushes.Gray) {
                Width = 20f
            };
            Font font = new Font("Arial", 220f, FontStyle.Regular);
            Brush gray = Brushes.Gray;
            g.DrawLine(pen, maxX, top, maxX, bottom);
            // Without a foundation, dashed stubs show each bar below its first splice, at y 2000
            // and 3600 where Add_Gangjin puts the bars; first_jiet and second_jiet need at least
            // one entry here.
            if (jichu_innerLen == 0)
            {
                Pen pen3 = new Pen(Color.Green) {
                    Width = 80f,
                    DashStyle = DashStyle.Dash
                };
                int y = 2000;
                g.DrawLine(pen3, minX, y, minX + this.first_jiet[0], y);
                y += 1600;
                g.DrawLine(pen3, minX, y, minX + this.second_jiet[0], y);
            }
            else
            {
                // With a foundation, the first boundary moves up by jichu_innerLen + baohu. Its
                // length is printed centred in that span, and a box from y 1200 to 4400 encloses
                // both bar rows.
                maxX += jichu_innerLen + this.baohu;
                g.DrawLine(pen, maxX, top, maxX, bottom);
                string s = string.Concat(jichu_innerLen);
                int textWidth = (int)g.MeasureString(s, font).Width;
                g.DrawString(s, font, gray, (float)(minX + (jichu_innerLen + this.baohu) / 2 - textWidth / 2), (float)(top + 100));
                Pen pen4 = new Pen(Brushes.Green) {
                    Width = 50f
                };
                g.DrawRectangle(pen4, minX, top + 900, jichu_innerLen + this.baohu, 3200);
            }
            // Each storey label "位置 height" is centred in its span before maxX moves past it.
            // Example without foundation and heights 3000, 3600: boundaries at 300, 3300 and 6900,
            // so maxX ends at 6900. weizhi needs at least as many entries as ceng_height.
            for (int index = 0; index < ceng_height.Count; index++)
            {
                string s = string.Concat(this.weizhi[index], " ", ceng_height[index]);
                int width = (int)g.MeasureString(s, font).Width;
                g.DrawString(s, font, gray, (float)(maxX + ceng_height[index] / 2 - width / 2), (float)(top + 100));
                maxX += ceng_height[index];
                g.DrawLine(pen, maxX, top, maxX, bottom);
            }
            // Axis line at y 800 along the whole length.
            g.DrawLine(pen, minX, top + 500, maxX, top + 500);
            Color color = Color.FromArgb(40, 40, 40);
            Brush brush2 = new SolidBrush(color);
            Font font2 = new Font("Arial", 200f, FontStyle.Regular);
            g.DrawString("结构轴线", font2, brush2, new Point(1500, 4650));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Add_Gangjin()
        {
            // Rebuilds both bars at y 2000 and 3600, matching Draw_jichu_ceng. It reads maxX, so
            // minX and maxX have to be computed before it runs.
            int y = 2000;
            this.list_gangjin.Clear();
            Gangjin gangjin;
            int start;
            if (jichu_innerLen == 0)
            {
                gangjin = new Gangjin();
                gangjin.isLeft = true;
                // Without a foundation, the bar begins at its first splice and ends baohu below
                // maxX.
                gangjin.points = new Point[] { new Point(minX + this.first_jiet[0], y), new Point(maxX - this.baohu, y) };
                start = minX;
                // Example: heights 3000, 3600 and first_jiet 500, 700 put splice 0 at 800 and
                // splice 1 at 300 + 3000 + 700 = 4000, with 3300 and 6900 as its last two
                // arguments. type_jie, length_jie and ceng_height are read at the same index, so
                // none may be shorter than first_jiet.
                for (int i = 0; i < this.first_jiet.Count; i++)
                {
                    if (i == 0)
                    {
                        // Storey 0 passes the splice's own x as both of the last two arguments;
                        // later storeys pass the start and end x of their storey.
                        gangjin.Add_Jietou(new Point(start + this.first_jiet[i], y), type_jie[i], length_jie[i], start + this.first_jiet[i], start + this.first_jiet[i]);
                    }
                    else
                    {
                        gangjin.Add_Jietou(new Point(start + this.first_jiet[i], y), type_jie[i], length_jie[i], start, start + ceng_height[i]);
                    }
                    start += ceng_height[i];
                }
                gangjin.Cal_Biaozhu();
                this.list_gangjin.Add(gangjin);
                y += 1600;
                gangjin = new Gangjin();
                gangjin.points = new Point[] { new Point(minX + this.second_jiet[0], y), new Point(maxX - this.baohu, y) };
                start = minX;
                for (int i = 0; i < this.second_jiet.Count; i++)
                {
                    if (i == 0)
                    {
                        gangjin.Add_Jietou(new Point(start + this.second_jiet[i], y), type_jie[i], length_jie[i], start + this.second_jiet[i], start + this.second_jiet[i]);
                    }
                    else
                    {
                        gangjin.Add_Jietou(new Point(start + this.second_jiet[i], y), type_jie[i], length_jie[i], start, start + ceng_height[i]);
                    }
                    start += ceng_height[i];
                }
                gangjin.Cal_Biaozhu();
                this.list_gangjin.Add(gangjin);
            }
            else
            {
                gangjin = new Gangjin();
                gangjin.isLeft = true;
                // With a foundation, both bars start baohu above minX. Storey splices count from
                // minX + baohu + jichu_innerLen, the same x where Draw_jichu_ceng draws the first
                // storey line.
                gangjin.points = new Point[] { new Point(minX + this.baohu, y), new Point(maxX - this.baohu, y) };
                start = minX + this.baohu + jichu_innerLen;
                for (int i = 0; i < this.first_jiet.Count; i++)
                {
                    gangjin.Add_Jietou(new Point(start + this.first_jiet[i], y), type_jie[i], length_jie[i], start, start + ceng_height[i]);
                    start += ceng_height[i];
                }
                gangjin.Cal_Biaozhu();
                this.list_gangjin.Add(gangjin);
                y += 1600;
                gangjin = new Gangjin();
                gangjin.points = new Point[] { new Point(minX + this.baohu, y), new Point(maxX - this.baohu, y) };
                start = minX + this.baohu + jichu_innerLen;
                // This loop indexes second_jiet but is bounded by first_jiet's count; the import
                // builds both lists in the same loop, so their lengths match.
                for (int i = 0; i < this.first_jiet.Count; i++)
                {
                    gangjin.Add_Jietou(new Point(start + this.second_jiet[i], y), type_jie[i], length_jie[i], start, start + ceng_height[i]);
                    start += ceng_height[i];
                }
                gangjin.Cal_Biaozhu();
                this.list_gangjin.Add(gangjin);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Form_zja_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form receives Up and Down before the focused control does.
            // Each press moves the selected splice 10 world units along the column, half a pixel
            // at zoom 0.05.
            if (this.hasSel)
            {
                if (e.KeyCode == Keys.Up)
                {
                    this.Jietou_weitiao(10);
                }
                else if (e.KeyCode == Keys.Down)
                {
                    this.Jietou_weitiao(-10);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Form_zja_Load(object sender, EventArgs e)
        {
            // The form's height is the primary screen height minus 40 pixels, and the form sits at
            // the top, centred horizontally.
            int height = SystemInformation.PrimaryMonitorSize.Height;
            int width = SystemInformation.PrimaryMonitorSize.Width;
            base.Height = height - 40;
            this.Location = new Point(width / 2 - (base.Width / 2), 0);
            // See booUp: the tick set below must not resort the parent grid.
            this.booUp = false;
            // Ticks ab排列法 when the first two parent rows have values in columns 2 and 32 and the
            // first digit run of column 2 is the same in both, as with "3600" and "3600"; a null
            // cell counts as empty. The parent needs at least two rows and 33 columns here.
            if ((string.Concat(this.dgv[2, 0].Value) != "") && (string.Concat(this.dgv[2, 1].Value) != "") && (string.Concat(this.dgv[32, 0].Value) != "") && (string.Concat(this.dgv[32, 1].Value) != ""))
            {
                Match match = Regex.Match(string.Concat(this.dgv[2, 0].Value), @"\d+");
                string a = match.Value;
                match = Regex.Match(string.Concat(this.dgv[2, 1].Value), @"\d+");
                string b = match.Value;
                if (!string.IsNullOrEmpty(a) && string.Equals(a, b))
                {
                    this.checkBox_abhpl.Checked = true;
                }
            }
            this.label1.Text = "";
            this.textBox1.BackColor = Color.Black;
            this.booUp = true;
            // The local columns have to exist before the import writes cells 0 to 10.
            this.NewTable();
            zoom = 0.05f;
            // Puts world x = 0 at the panel's bottom edge.
            point_g = new PointF(0f, (float) this.panel_black.Height);
            // Imports the parent's current row straight away; without the tick the import only
            // shows its warning.
            this.导入数据_Click(null, null);
        }

        /// <summary>
        /// Recomputes x (column 9) and y (column 10) for every local row from C, a, b and Cr. This
        /// must run again after a, b or Cr change.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void jisuanchangdu()
        {
            int top = 0;
            int a = 0;
            int b = 0;
            int nextA = 0;
            int nextB = 0;
            int radius = 0;
            int offsetX = 0;
            int offsetY = 0;
            for (int i = 0; i < this.dataGridView1.RowCount - 1; i++)
            {
                top = this.met.TextToInt(string.Concat(this.dataGridView1[2, i].Value));
                a = this.met.TextToInt(string.Concat(this.dataGridView1[3, i].Value));
                b = this.met.TextToInt(string.Concat(this.dataGridView1[4, i].Value));
                radius = this.met.TextToInt(string.Concat(this.dataGridView1[8, i].Value));
                // 相对 gives xwz + C + a, and 绝对 gives C − a − zdbhc + Cr + swz. Any other ab取值,
                // including the empty cell an import leaves, uses the next row.
                if (string.Concat(this.dataGridView1[5, i].Value) == "相对")
                {
                    offsetX = this.xwz + top + a;
                    offsetY = this.xwz + top + b;
                }
                else if (string.Concat(this.dataGridView1[5, i].Value) == "绝对")
                {
                    offsetX = top - a - this.p_setup.zdbhc + radius + this.swz;
                    offsetY = top - b - this.p_setup.zdbhc + radius + this.swz;
                }
                else
                {
                    // nextA and nextB keep their last values when the next row's 底高 is empty, so
                    // the last real row, which meets the placeholder row, reuses the previous
                    // row's values. Example: C 3600, Cr 0, a 500 and next a 700 give x = 3600 + 0
                    // + 200 = 3800.
                    if (string.Concat(this.dataGridView1[1, i + 1].Value) != "")
                    {
                        nextA = this.met.TextToInt(string.Concat(this.dataGridView1[3, i + 1].Value));
                        nextB = this.met.TextToInt(string.Concat(this.dataGridView1[4, i + 1].Value));
                    }
                    offsetX = top + radius + (nextA - a);
                    offsetY = top + radius + (nextB - b);
                }
                this.dataGridView1[9, i].Value = offsetX;
                this.dataGridView1[10, i].Value = offsetY;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Jietou_weitiao(int move_x)
        {
            // Moves the first selected splice it finds, redraws once and stops; a positive value
            // moves the splice up the column.
            if (this.hasSel)
            {
                bool flag = false;
                // MouseDown can leave one splice selected in each bar, but only the first one
                // found here moves.
                for (int index = 0; index < this.list_gangjin.Count; index++)
                {
                    for (int i = 0; i < this.list_gangjin[index].list_jietou.Count; i++)
                    {
                        if (this.list_gangjin[index].list_jietou[i].isSelected)
                        {
                            this.list_gangjin[index].Move_jietou(i, move_x, 0);
                            this.DrawForm();
                            flag = true;
                            break;
                        }
                    }
                    if (flag)
                    {
                        break;
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private int mwcd(string txt, string pj, string mgcs)
        {
            // Text shorter than two characters gives 0, even "5". Val reads the leading number v.
            // For 0 < v < 2 the result scales mgcd(pj, mgcs, 250); for v < 80, including zero and
            // negatives, it scales gjzj(pj); for 80 ≤ v < 9000, v is the length itself; 9000 or
            // more gives 0. Every result goes through met.ceiling with 10; for example "35" gives
            // ceiling(gjzj(pj) × 35, 10).
            int result = 0;
            if (txt.Length > 1)
            {
                double value = Conversion.Val(txt);
                if ((value > 0.0) && (value < 2.0))
                {
                    result = this.met.ceiling(this.met.mgcd(pj, mgcs, 250) * value, 10);
                }
                else if (value < 80.0)
                {
                    result = this.met.ceiling(this.met.gjzj(pj) * value, 10);
                }
                else if ((value >= 80.0) && (value < 9000.0))
                {
                    result = this.met.ceiling(value, 10);
                }
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NewTable()
        {
            string[] strArray = new string[11];
            strArray[0] = "标高";
            strArray[1] = "底高";
            strArray[2] = "C";
            strArray[3] = "a";
            strArray[4] = "b";
            strArray[5] = "ab取值";
            strArray[6] = "C1";
            strArray[7] = "C2";
            strArray[8] = "Cr";
            strArray[9] = "x";
            strArray[10] = "y";
            // Pixel widths in the same order as the headers above.
            int[] widths = new int[] { 60, 60, 70, 40, 45, 45, 45, 45, 45, 55, 40 };
            string[] names = new string[11];
            names[0] = "H_";
            names[1] = "Name_bmd";
            names[2] = "C_h";
            names[3] = "a_h";
            names[4] = "b_h";
            names[5] = "abqz";
            names[6] = "C1_h";
            names[7] = "C2_h";
            names[8] = "CRadius";
            names[9] = "OffsetX";
            names[10] = "OffsetY";
            // Every call appends eleven columns, so this runs once per form. The columns are not
            // sortable, which keeps rows in import order; the offset rules read row i + 1 as the
            // next storey.
            for (int i = 0; i < strArray.Length; i++)
            {
                DataGridViewTextBoxColumn dataGridViewColumn = new DataGridViewTextBoxColumn {
                    Name = names[i],
                    HeaderText = strArray[i]
                };
                this.dataGridView1.Columns.Add(dataGridViewColumn);
                this.dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                this.dataGridView1.Columns[i].Width = widths[i];
            }
            // 标高 and 底高 are hidden, but they carry the 柱编号 and 位置 keys that the write buttons and
            // UpDataGridView match on.
            this.dataGridView1.Columns[0].Visible = false;
            this.dataGridView1.Columns[1].Visible = false;
            this.dataGridView1.ColumnHeadersDefaultCellStyle.Font = new Font("Tahoma", 9f);
            this.dataGridView1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dataGridView1.DefaultCellStyle.Font = new Font("微软雅黑", 10.5f);
            this.dataGridView1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dataGridView1.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void panel_black_MouseDown(object sender, MouseEventArgs e)
        {
            // Every click first clears all bar and splice selections, so only a new hit stays
            // selected.
            this.hasSel = false;
            // Inverse of the DrawForm transform: pixel (100, 585) with zoom 0.05 and point_g (0,
            // 600) maps back to world (300, 2000).
            int x = (int)(-(e.Location.Y - point_g.Y) / zoom);
            int y = (int)((e.Location.X - point_g.X) / zoom);
            Point location = new Point(x, y);
            for (int i = 0; i < this.list_gangjin.Count; i++)
            {
                this.list_gangjin[i].isSelected = false;
                for (int j = 0; j < this.list_gangjin[i].list_jietou.Count; j++)
                {
                    this.list_gangjin[i].list_jietou[j].isSelected = false;
                }
            }
            if (e.Button == MouseButtons.Left)
            {
                if (!this.boo_move_g)
                {
                    for (int i = 0; i < this.list_gangjin.Count; i++)
                    {
                        // Splices are tested from last to first, so where two overlap the later
                        // one in list_jietou wins; break leaves only this bar's loop, so each bar
                        // can end with one selected splice.
                        for (int j = this.list_gangjin[i].list_jietou.Count - 1; j > -1; j--)
                        {
                            if (this.list_gangjin[i].list_jietou[j].ContainsPoint(location))
                            {
                                this.list_gangjin[i].list_jietou[j].isSelected = true;
                                this.hasSel = true;
                                // Focus moves to the 10×14 textbox on the panel, away from the
                                // grid.
                                this.textBox1.Focus();
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                // Any other button leaves pan mode and resets the 微调 button's colour.
                this.boo_move_g = false;
                this.toolStripButton3.BackColor = SystemColors.Control;
            }
            // Stored as the base for the next MouseMove delta.
            this.prePoint = e.Location;
            this.DrawForm();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void panel_black_MouseMove(object sender, MouseEventArgs e)
        {
            // Runs on every mouse move, with or without a button pressed, and redraws each time.
            this.panel_black.Cursor = Cursors.Default;
            if (e.Button == MouseButtons.Left)
            {
                int dy;
                int dx;
                if (this.boo_move_g)
                {
                    this.panel_black.Cursor = Cursors.Hand;
                    dy = e.Y - this.prePoint.Y;
                    dx = e.X - this.prePoint.X;
                    // Only vertical drags pan, keeping point_g.Y inside (0.9 × panel height, panel
                    // height / 10 + maxX × zoom). Example: panel 600, zoom 0.05 and maxX 12000
                    // give (540, 660); with maxX 6900 the upper bound is 405, so the drag has no
                    // effect.
                    if (((point_g.Y + dy) > (this.panel_black.Height * 0.9)) && ((point_g.Y + dy) < ((this.panel_black.Height / 10) + (maxX * zoom))))
                    {
                        point_g = new PointF(point_g.X, point_g.Y + dy);
                    }
                }
                else
                {
                    // Pixel deltas become world deltas as in MouseDown: dragging up 5 pixels at
                    // zoom 0.05 moves the splice +100 along the column. Only this along-column
                    // delta is passed to Move_jietou.
                    dx = (int)(-(e.Y - this.prePoint.Y) / zoom);
                    dy = (int)((e.X - this.prePoint.X) / zoom);
                    // Unlike Jietou_weitiao, this moves the selected splice in every bar.
                    for (int i = 0; i < this.list_gangjin.Count; i++)
                    {
                        for (int j = 0; j < this.list_gangjin[i].list_jietou.Count; j++)
                        {
                            if (this.list_gangjin[i].list_jietou[j].isSelected)
                            {
                                this.list_gangjin[i].Move_jietou(j, dx, 0);
                                break;
                            }
                        }
                    }
                }
            }
            this.prePoint = e.Location;
            this.DrawForm();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void toolStripButton_ToCad_Click(object sender, EventArgs e)
        {
            // Nothing is drawn unless ConnectCAD succeeds; the form then minimizes and asks for an
            // insertion point.
            Acad cad = new Acad();
            if (!cad.ConnectCAD((GlobalSetup)null))
            {
                return;
            }
            base.WindowState = FormWindowState.Minimized;
            double[] offSetHD = cad.ClickSelectPoint("请点击定位");
            // Repeats the Draw_jichu_ceng layout with the axes swapped: CAD x = world y + picked x
            // and CAD y = world x + picked y, so the column runs along CAD y. lineStart and
            // lineEnd are the same 300 and 4700 as the top and bottom there, and minX and maxX are
            // rebuilt as in a draw.
            minX = 300;
            maxX = 300;
            int lineStart = 300;
            int lineEnd = 4700;
            double[] points = new double[] { lineStart + offSetHD[0], maxX + offSetHD[1], lineEnd + offSetHD[0], maxX + offSetHD[1] };
            cad.DrawPolyLine("", points, 1f, 8, 10f);
            if (jichu_innerLen == 0)
            {
                int y = 2000;
                points = new double[] { y + offSetHD[0], minX + offSetHD[1], y + offSetHD[0], minX + this.first_jiet[0] + offSetHD[1] };
                cad.DrawPolyLine("", points, 1f, 8, 10f);
                y += 1600;
                points = new double[] { y + offSetHD[0], minX + offSetHD[1], y + offSetHD[0], minX + this.second_jiet[0] + offSetHD[1] };
                cad.DrawPolyLine("", points, 1f, 8, 10f);
            }
            else
            {
                maxX += jichu_innerLen + this.baohu;
                points = new double[] { lineStart + offSetHD[0], maxX + offSetHD[1], lineEnd + offSetHD[0], maxX + offSetHD[1] };
                cad.DrawPolyLine("", points, 1f, 8, 10f);
                string theText = string.Concat(jichu_innerLen);
                double[] dPoint = new double[] { lineStart + 300 + offSetHD[0], minX + (jichu_innerLen + this.baohu) / 2 - 250 + offSetHD[1], 0.0 };
                // Text is placed at 1.5707963267948966 radians (90°), matching the rotated screen
                // view.
                cad.DimensionText("", theText, dPoint, 250f, 1.5707963267948966);
                points = new double[] {
                    lineStart + 900 + offSetHD[0], minX + offSetHD[1],
                    lineStart + 900 + offSetHD[0], minX + offSetHD[1] + jichu_innerLen + this.baohu,
                    lineStart + 4100 + offSetHD[0], minX + offSetHD[1] + jichu_innerLen + this.baohu,
                    lineStart + 4100 + offSetHD[0], minX + offSetHD[1],
                    lineStart + 900 + offSetHD[0], minX + offSetHD[1]
                };
                // Closed five-point outline of the foundation box, spanning CAD x 1200 to 4400
                // like the on-screen rectangle.
                cad.DrawPolyLine("", points, 10f, 3, 10f);
            }
            for (int index = 0; index < ceng_height.Count; index++)
            {
                string theText = string.Concat(this.weizhi[index], " ", ceng_height[index]);
                double[] dPoint = new double[] { lineStart + 300 + offSetHD[0], maxX + ceng_height[index] / 2 - 600 + offSetHD[1], 0.0 };
                cad.DimensionText("", theText, dPoint, 250f, 1.5707963267948966);
                maxX += ceng_height[index];
                points = new double[] { lineStart + offSetHD[0], maxX + offSetHD[1], lineEnd + offSetHD[0], maxX + offSetHD[1] };
                cad.DrawPolyLine("", points, 1f, 8, 10f);
            }
            points = new double[] { lineStart + 500 + offSetHD[0], minX + offSetHD[1], lineStart + 500 + offSetHD[0], maxX + offSetHD[1] };
            cad.DrawPolyLine("", points, 1f, 8, 10f);
            for (int index = 0; index < this.list_gangjin.Count; index++)
            {
                Point[] barPoints = this.list_gangjin[index].points;
                // Bar 0 hooks toward negative CAD x and bar 1 toward positive CAD x.
                int direction = -1;
                if (index == 1)
                {
                    direction = 1;
                }
                // Without a foundation, each bar is drawn as start, end, then a top hook of
                // top_wanzhe; with one, a bottom hook of bottom_wanzhe comes first. Example: bar 0
                // ending at world (6800, 2000) with top_wanzhe 300 and picked point (0, 0) ends
                // with a segment from (2000, 6800) to (1700, 6800).
                if (jichu_innerLen == 0)
                {
                    points = new double[] { barPoints[0].Y + offSetHD[0], barPoints[0].X + offSetHD[1], barPoints[1].Y + offSetHD[0], barPoints[1].X + offSetHD[1], barPoints[1].Y + (top_wanzhe * direction) + offSetHD[0], barPoints[1].X + offSetHD[1] };
                }
                else
                {
                    points = new double[] { barPoints[0].Y + (bottom_wanzhe * direction) + offSetHD[0], barPoints[0].X + offSetHD[1], barPoints[0].Y + offSetHD[0], barPoints[0].X + offSetHD[1], barPoints[1].Y + offSetHD[0], barPoints[1].X + offSetHD[1], barPoints[1].Y + (top_wanzhe * direction) + offSetHD[0], barPoints[1].X + offSetHD[1] };
                }
                cad.DrawPolyLine("", points, 20f, 4, 10f);
                List<Jietou> list = this.list_gangjin[index].list_jietou;
                for (int j = 0; j < list.Count; j++)
                {
                    // Each splice becomes a segment as long as its width, running down the column
                    // from its location.
                    int jietouWidth = list[j].width;
                    double[] lineArray2 = new double[] { list[j].location.Y + offSetHD[0], list[j].location.X + offSetHD[1], list[j].location.Y + offSetHD[0], list[j].location.X + offSetHD[1] - jietouWidth };
                    cad.DrawPolyLine("", lineArray2, 100f, 6, 10f);
                }
                List<Biaozhu> list_biaozhu = this.list_gangjin[index].list_biaozhu;
                for (int j = 0; j < list_biaozhu.Count; j++)
                {
                    // Labels are shifted by fixed amounts: list_biaozhu labels 200 left and 350
                    // down, list_biaozhu_length labels 500 right and 250 down.
                    double[] dPoint = new double[] { list_biaozhu[j].location.Y + offSetHD[0] - 200.0, list_biaozhu[j].location.X + offSetHD[1] - 350.0, 0.0 };
                    string theText = list_biaozhu[j].str;
                    cad.DimensionText("", theText, dPoint, 300f, 1.5707963267948966);
                }
                List<Biaozhu> list_biaozhu_length = this.list_gangjin[index].list_biaozhu_length;
                for (int j = 0; j < list_biaozhu_length.Count; j++)
                {
                    double[] dPoint = new double[] { list_biaozhu_length[j].location.Y + offSetHD[0] + 500.0, list_biaozhu_length[j].location.X + offSetHD[1] - 250.0, 0.0 };
                    string theText = list_biaozhu_length[j].str;
                    cad.DimensionText("", theText, dPoint, 300f, 1.5707963267948966);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            // Toggles pan mode; the SkyBlue background shows that it is on.
            if (this.boo_move_g)
            {
                this.boo_move_g = false;
                this.toolStripButton3.BackColor = SystemColors.Control;
            }
            else
            {
                this.boo_move_g = true;
                this.toolStripButton3.BackColor = Color.SkyBlue;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsButton_confirm_Click(object sender, EventArgs e)
        {
            // GetValues turns the bar labels into a and b lists; nothing changes when weizhi is
            // empty.
            ArrayList values = this.GetValues();
            List<string> str = (List<string>) values[0];
            if (str.Count > 0)
            {
                this.UpDataGridView(values);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsButton_down_Click(object sender, EventArgs e)
        {
            this.Jietou_weitiao(-10);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsButton_up_Click(object sender, EventArgs e)
        {
            this.Jietou_weitiao(10);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpDataGridView(ArrayList arrL)
        {
            List<string> weizhi = (List<string>) arrL[0];
            List<int> list2 = (List<int>) arrL[1];
            List<int> list3 = (List<int>) arrL[2];
            // For each label in the first list, the first local row whose 底高 text equals it takes
            // the a and b at the same index; labels with no matching row are skipped.
            for (int index = 0; index < weizhi.Count; index++)
            {
                for (int i = 0; i < this.dataGridView1.RowCount - 1; i++)
                {
                    if (string.Equals(string.Concat(this.dataGridView1[1, i].Value), weizhi[index]))
                    {
                        this.dataGridView1[3, i].Value = list2[index];
                        this.dataGridView1[4, i].Value = list3[index];
                        break;
                    }
                }
            }
            // When row 0's first cell is exactly "H_", row 0 also takes the first a and b.
            if (string.Equals(string.Concat(this.dataGridView1[0, 0].Value), "H_"))
            {
                this.dataGridView1[3, 0].Value = list2[0];
                this.dataGridView1[4, 0].Value = list3[0];
            }
            // x and y depend on a and b, so they are recomputed last.
            this.jisuanchangdu();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetValues(ArrayList arrL)
        {
            // Unpacks by position, so arrL has to hold, in order: labels, heights, a offsets, b
            // offsets, type strings, lengths, then three ints for foundation length, top hook and
            // bottom hook. A wrong type fails the cast, and because the fields are static every
            // open form sees the new layout.
            weizhi = (List<string>) arrL[0];
            ceng_height = (List<int>) arrL[1];
            first_jiet = (List<int>) arrL[2];
            second_jiet = (List<int>) arrL[3];
            List<string> list = (List<string>) arrL[4];
            type_jie = new int[list.Count];
            for (int index = 0; index < type_jie.Length; index++)
            {
                int type = 0;
                // The tests run in this order, so text that holds both 下封 and 上封 gets 1.
                if (list[index].Contains("下封"))
                {
                    type = 1;
                }
                else if (list[index].Contains("下连"))
                {
                    type = 2;
                }
                else if (list[index].Contains("上封"))
                {
                    type = 3;
                }
                type_jie[index] = type;
            }
            length_jie = (List<int>) arrL[5];
            jichu_innerLen = (int) arrL[6];
            top_wanzhe = (int) arrL[7];
            bottom_wanzhe = (int) arrL[8];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ArrayList GetValues()
        {
            ArrayList list = new ArrayList();
            List<int> list2 = new List<int>();
            List<int> list3 = new List<int>();
            // When weizhi has more entries than bar 0 has labels, row 0's current a and b go first
            // to keep the lists aligned with weizhi. Example: 3 storeys and 2 labels give [row 0
            // a, label 0, label 1].
            if (this.weizhi.Count > this.list_gangjin[0].list_biaozhu.Count)
            {
                list2.Add(this.met.TextToInt(string.Concat(this.dataGridView1[3, 0].Value)));
                list3.Add(this.met.TextToInt(string.Concat(this.dataGridView1[4, 0].Value)));
            }
            // a comes from bar 0's labels and b from bar 1's at the same index, so bar 1 needs at
            // least as many labels as bar 0; each label text goes through met.TextToInt.
            for (int i = 0; i < this.list_gangjin[0].list_biaozhu.Count; i++)
            {
                list2.Add(this.met.TextToInt(this.list_gangjin[0].list_biaozhu[i].str));
                list3.Add(this.met.TextToInt(this.list_gangjin[1].list_biaozhu[i].str));
            }
            // Same layout that UpDataGridView unpacks: labels, then a values, then b values.
            list.Add(this.weizhi);
            list.Add(list2);
            list.Add(list3);
            return list;
        }

        /// <summary>
        /// Copies consecutive parent rows from the current row while their 柱编号 stays the same,
        /// derives offsets, then rebuilds the bars and redraws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 导入数据_Click(object sender, EventArgs e)
        {
            if (!this.checkBox_abhpl.Checked)
            {
                MessageBox.Show("请选择ab排列法！", "请注意", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                int currentRowIndex = this.dgv.CurrentRow.Index;
                // A current row without 柱编号 is ignored silently; a row without 位置 triggers a
                // prompt.
                if (string.Concat(this.dgv[1, currentRowIndex].Value) == "")
                {
                    return;
                }
                if (string.Concat(this.dgv[6, currentRowIndex].Value) == "")
                {
                    MessageBox.Show("请单击单柱底标高所在的行！", "请注意", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    if (this.dataGridView1.RowCount > 1)
                    {
                        this.dataGridView1.Rows.Clear();
                    }
                    // One column's storeys are the rows that follow with the same 柱编号. The loop
                    // stops at the first row with another 柱编号 or none.
                    Match match = Regex.Match(string.Concat(this.dgv[1, currentRowIndex].Value), @"^.+");
                    // The id is the cell text up to its first line break, because . does not match
                    // a newline; the loop compares the following rows the same way.
                    this.bianhao = match.Value;
                    string a = "";
                    int index = 0;
                    string spec = "";
                    string jietouType = "";
                    this.xwz = 0;
                    this.swz = 0;
                    do
                    {
                        // Rows are appended in step with index, so index always names the row just
                        // added.
                        this.dataGridView1.Rows.Add();
                        // 标高 and 底高 take 柱编号 and 位置, C the 柱高, a and b the two bars' splice
                        // heights 箍筋端距1 and 箍筋端距2. ab取值 (相对/绝对) and the corbel offsets
                        // have no column in the column grid, so every storey is laid out relative
                        // to the next one.
                        this.dataGridView1[0, index].Value = this.dgv[1, currentRowIndex].Value;
                        this.dataGridView1[1, index].Value = this.dgv[6, currentRowIndex].Value;
                        this.dataGridView1[2, index].Value = this.dgv[2, currentRowIndex].Value;
                        this.dataGridView1[3, index].Value = this.dgv[32, currentRowIndex].Value;
                        this.dataGridView1[4, index].Value = this.dgv[33, currentRowIndex].Value;
                        // The corner bars (上接配筋) give the bar spec; a row without them takes
                        // its 矮柱筋.
                        if (string.Concat(this.dgv[8, currentRowIndex].Value) != "")
                        {
                            spec = this.met.gjgg(string.Concat(this.dgv[8, currentRowIndex].Value));
                        }
                        else
                        {
                            spec = this.met.gjgg(string.Concat(this.dgv[23, currentRowIndex].Value));
                        }
                        // The splice form comes from the bar diameter and p_setup.jtxs. Only an
                        // empty form gives Cr a length, ceiling(mgcd(spec, column 16, 250) × djxs,
                        // 10); any other form gives 0.
                        this.dataGridView1[6, index].Value = spec;
                        jietouType = this.met.jtxs(this.met.gjzj(spec), this.p_setup.jtxs);
                        this.dataGridView1[7, index].Value = jietouType;
                        if (jietouType == "")
                        {
                            this.dataGridView1[8, index].Value = this.met.ceiling((double)(this.met.mgcd(spec, string.Concat(this.dgv[16, currentRowIndex].Value), 250) * this.p_setup.djxs), 10);
                        }
                        else
                        {
                            this.dataGridView1[8, index].Value = 0;
                        }
                        // Stops at a null 柱编号 cell such as the placeholder row. A cell with other
                        // text, or an empty string that ^.+ cannot match, ends the do-while
                        // through the comparison instead.
                        currentRowIndex++;
                        index++;
                        if (this.dgv[1, currentRowIndex].Value == null)
                        {
                            break;
                        }
                        match = Regex.Match(string.Concat(this.dgv[1, currentRowIndex].Value), @"^.+");
                        a = match.Value;
                    }
                    while (string.Equals(this.bianhao, a));
                    // Same offset rules as jisuanchangdu, except that a 相对 row also records its C
                    // as the foundation length, so the last such row wins.
                    int top = 0;
                    int valueA = 0;
                    int valueB = 0;
                    int nextA = 0;
                    int nextB = 0;
                    int radius = 0;
                    int offsetX = 0;
                    int offsetY = 0;
                    List<string> list = new List<string>();
                    List<int> list2 = new List<int>();
                    List<int> list3 = new List<int>();
                    List<int> list4 = new List<int>();
                    List<string> list5 = new List<string>();
                    List<int> list6 = new List<int>();
                    int innerLen = 0;
                    for (int i = 0; i < this.dataGridView1.RowCount - 1; i++)
                    {
                        top = this.met.TextToInt(string.Concat(this.dataGridView1[2, i].Value));
                        valueA = this.met.TextToInt(string.Concat(this.dataGridView1[3, i].Value));
                        valueB = this.met.TextToInt(string.Concat(this.dataGridView1[4, i].Value));
                        radius = this.met.TextToInt(string.Concat(this.dataGridView1[8, i].Value));
                        if (string.Concat(this.dataGridView1[5, i].Value) == "相对")
                        {
                            innerLen = top;
                            offsetX = this.xwz + innerLen + valueA;
                            offsetY = this.xwz + innerLen + valueB;
                        }
                        else if (string.Concat(this.dataGridView1[5, i].Value) == "绝对")
                        {
                            offsetX = top - valueA - this.p_setup.zdbhc + radius + this.swz;
                            offsetY = top - valueB - this.p_setup.zdbhc + radius + this.swz;
                        }
                        else
                        {
                            if (string.Concat(this.dataGridView1[1, i + 1].Value) != "")
                            {
                                nextA = this.met.TextToInt(string.Concat(this.dataGridView1[3, i + 1].Value));
                                nextB = this.met.TextToInt(string.Concat(this.dataGridView1[4, i + 1].Value));
                            }
                            offsetX = top + radius + (nextA - valueA);
                            offsetY = top + radius + (nextB - valueB);
                        }
                        this.dataGridView1[9, i].Value = offsetX;
                        this.dataGridView1[10, i].Value = offsetY;
                        // Column 8 was written for every row above, with 0 at least, so each row
                        // passes this test and every storey goes into the layout lists.
                        if (string.Concat(this.dataGridView1[8, i].Value) != "")
                        {
                            list.Add(string.Concat(this.dataGridView1[7, i].Value));
                            list2.Add(top);
                            list3.Add(valueA);
                            list4.Add(valueB);
                            list5.Add(string.Concat(this.dataGridView1[1, i].Value));
                            list6.Add(radius);
                        }
                    }
                    this.label1.Text = string.Concat("第", this.bianhao, "柱的坐牛腿偏心：", this.xwz, ";，右牛腿偏心：", this.swz);
                    // Order fixed by SetValues: 位置, C, a, b, C2, Cr, foundation length, then swz
                    // as the top hook and xwz as the bottom hook.
                    ArrayList arrL = new ArrayList();
                    arrL.Add(list5);
                    arrL.Add(list2);
                    arrL.Add(list3);
                    arrL.Add(list4);
                    arrL.Add(list);
                    arrL.Add(list6);
                    arrL.Add(innerLen);
                    arrL.Add(this.swz);
                    arrL.Add(this.xwz);
                    this.SetValues(arrL);
                    // minX and maxX are rebuilt here because Add_Gangjin reads maxX before any
                    // draw has run. Example: no foundation and heights 3000, 3600 give maxX 6900,
                    // so both bars end at 6800.
                    minX = 300;
                    maxX = 300;
                    if (jichu_innerLen != 0)
                    {
                        maxX += jichu_innerLen + this.baohu;
                    }
                    for (int i = 0; i < ceng_height.Count; i++)
                    {
                        maxX += ceng_height[i];
                    }
                    this.Add_Gangjin();
                    this.DrawForm();
                }
            }
        }

        /// <summary>
        /// Copies a and b back to 箍筋端距1 and 箍筋端距2 of the first parent row whose 柱编号, 位置
        /// and 柱高 together match exactly, then empties the local grid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 写入单柱_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.dataGridView1.RowCount - 1; i++)
            {
                // The key joins 柱编号, 位置 and 柱高 as text and is compared with parent columns 1, 6
                // and 2 joined the same way; only the first match is written.
                string a = string.Concat(this.dataGridView1[0, i].Value, this.dataGridView1[1, i].Value, this.dataGridView1[2, i].Value);
                for (int j = 0; j < this.dgv.RowCount - 1; j++)
                {
                    string b = string.Concat(this.dgv[1, j].Value, this.dgv[6, j].Value, this.dgv[2, j].Value);
                    if (string.Equals(a, b))
                    {
                        this.dgv[32, j].Value = this.dataGridView1[3, i].Value;
                        this.dgv[33, j].Value = this.dataGridView1[4, i].Value;
                        break;
                    }
                }
            }
            // Emptying the local grid leaves the bars on the drawing as they were.
            this.dataGridView1.Rows.Clear();
        }

        /// <summary>
        /// After confirmation, copies a and b to 箍筋端距1 and 箍筋端距2 of every parent row with the
        /// same 柱编号 and 位置, then empties the local grid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 写入全表_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("是否将柱身写入到全表？", "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
            {
                for (int i = 0; i < this.dataGridView1.RowCount - 1; i++)
                {
                    // The key has no 柱高, and the inner loop has no break, unlike 写入单柱.
                    string a = string.Concat(this.dataGridView1[0, i].Value, this.dataGridView1[1, i].Value);
                    for (int j = 0; j < this.dgv.RowCount - 1; j++)
                    {
                        string b = string.Concat(this.dgv[1, j].Value, this.dgv[6, j].Value);
                        if (string.Equals(a, b))
                        {
                            this.dgv[32, j].Value = this.dataGridView1[3, i].Value;
                            this.dgv[33, j].Value = this.dataGridView1[4, i].Value;
                        }
                    }
                }
                this.dataGridView1.Rows.Clear();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs e)
        {
            // Draws only the panel content and does not call base.OnPaint, so the form's Paint
            // event is not raised.
            this.DrawForm();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the drawing panel with its toolbar on the left and the local grid with its
        /// toolbar on the right. KeyPreview lets Form_zja_KeyDown see arrow keys first, and TopMost
        /// keeps the form above other windows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_zja));
            System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle cellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel_left = new System.Windows.Forms.Panel();
            this.checkBox_abhpl = new System.Windows.Forms.CheckBox();
            this.panel_black = new System.Windows.Forms.Panel();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.toolStrip_left = new System.Windows.Forms.ToolStrip();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsButton_up = new System.Windows.Forms.ToolStripButton();
            this.tsButton_down = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsButton_confirm = new System.Windows.Forms.ToolStripButton();
            this.panel_right = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.toolStrip_right = new System.Windows.Forms.ToolStrip();
            this.导入数据 = new System.Windows.Forms.ToolStripButton();
            this.写入单柱 = new System.Windows.Forms.ToolStripButton();
            this.写入全表 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_ToCad = new System.Windows.Forms.ToolStripButton();
            this.panel_left.SuspendLayout();
            this.panel_black.SuspendLayout();
            this.toolStrip_left.SuspendLayout();
            this.panel_right.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.toolStrip_right.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_left
            // 
            this.panel_left.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panel_left.Controls.Add(this.checkBox_abhpl);
            this.panel_left.Controls.Add(this.panel_black);
            this.panel_left.Controls.Add(this.toolStrip_left);
            this.panel_left.Location = new System.Drawing.Point(0, 0);
            this.panel_left.Name = "panel_left";
            this.panel_left.Size = new System.Drawing.Size(250, 412);
            this.panel_left.TabIndex = 0;
            // 
            // checkBox_abhpl
            // 
            this.checkBox_abhpl.AutoSize = true;
            this.checkBox_abhpl.Location = new System.Drawing.Point(159, 4);
            this.checkBox_abhpl.Name = "checkBox_abhpl";
            this.checkBox_abhpl.Size = new System.Drawing.Size(84, 16);
            this.checkBox_abhpl.TabIndex = 32;
            this.checkBox_abhpl.Text = "ab排列法";
            this.checkBox_abhpl.UseVisualStyleBackColor = true;
            this.checkBox_abhpl.CheckedChanged += new System.EventHandler(this.checkBox_abhpl_CheckedChanged);
            // 
            // panel_black
            // 
            this.panel_black.BackColor = Color.Black;
            this.panel_black.Controls.Add(this.textBox1);
            this.panel_black.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_black.Location = new System.Drawing.Point(0, 25);
            this.panel_black.Name = "panel_black";
            this.panel_black.Size = new System.Drawing.Size(250, 387);
            this.panel_black.TabIndex = 1;
            this.panel_black.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel_black_MouseDown);
            this.panel_black.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel_black_MouseMove);
            // 
            // textBox1
            // 
            this.textBox1.BackColor = SystemColors.ControlDarkDark;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(-5, 0);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(10, 14);
            this.textBox1.TabIndex = 0;
            // 
            // toolStrip_left
            // 
            this.toolStrip_left.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton3,
            this.toolStripSeparator2,
            this.tsButton_up,
            this.tsButton_down,
            this.toolStripSeparator1,
            this.tsButton_confirm,
            this.toolStripButton_ToCad});
            this.toolStrip_left.Location = new System.Drawing.Point(0, 0);
            this.toolStrip_left.Name = "toolStrip_left";
            this.toolStrip_left.Size = new System.Drawing.Size(250, 25);
            this.toolStrip_left.TabIndex = 0;
            this.toolStrip_left.Text = "toolStrip1";
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton3.Image = ((Image)(resources.GetObject("toolStripButton3.Image")));
            this.toolStripButton3.ImageTransparentColor = Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(36, 22);
            this.toolStripButton3.Text = "微调";
            this.toolStripButton3.ToolTipText = "微调剪切线";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsButton_up
            // 
            this.tsButton_up.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsButton_up.Image = ((Image)(resources.GetObject("tsButton_up.Image")));
            this.tsButton_up.ImageTransparentColor = Color.Magenta;
            this.tsButton_up.Name = "tsButton_up";
            this.tsButton_up.Size = new System.Drawing.Size(23, 22);
            this.tsButton_up.Text = "↑";
            this.tsButton_up.Click += new System.EventHandler(this.tsButton_up_Click);
            // 
            // tsButton_down
            // 
            this.tsButton_down.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsButton_down.Image = ((Image)(resources.GetObject("tsButton_down.Image")));
            this.tsButton_down.ImageTransparentColor = Color.Magenta;
            this.tsButton_down.Name = "tsButton_down";
            this.tsButton_down.Size = new System.Drawing.Size(23, 22);
            this.tsButton_down.Text = "↓";
            this.tsButton_down.Click += new System.EventHandler(this.tsButton_down_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsButton_confirm
            // 
            this.tsButton_confirm.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsButton_confirm.Image = ((Image)(resources.GetObject("tsButton_confirm.Image")));
            this.tsButton_confirm.ImageTransparentColor = Color.Magenta;
            this.tsButton_confirm.Name = "tsButton_confirm";
            this.tsButton_confirm.Size = new System.Drawing.Size(23, 22);
            this.tsButton_confirm.Text = "√";
            this.tsButton_confirm.Click += new System.EventHandler(this.tsButton_confirm_Click);
            // 
            // panel_right
            // 
            this.panel_right.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_right.Controls.Add(this.label1);
            this.panel_right.Controls.Add(this.dataGridView1);
            this.panel_right.Controls.Add(this.toolStrip_right);
            this.panel_right.Location = new System.Drawing.Point(260, 0);
            this.panel_right.Name = "panel_right";
            this.panel_right.Size = new System.Drawing.Size(441, 412);
            this.panel_right.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(212, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(215, 12);
            this.label1.TabIndex = 32;
            this.label1.Text = "柱长表 单击需要导出的行 再单击“导入”";
            // 
            // dataGridView1
            // 
            this.dataGridView1.BackgroundColor = SystemColors.Window;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 25);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            defaultCellStyle.BackColor = SystemColors.Control;
            defaultCellStyle.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            defaultCellStyle.ForeColor = SystemColors.WindowText;
            defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = defaultCellStyle;
            this.dataGridView1.RowHeadersVisible = false;
            cellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridView1.RowsDefaultCellStyle = cellStyle;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(441, 387);
            this.dataGridView1.TabIndex = 31;
            // 
            // toolStrip_right
            // 
            this.toolStrip_right.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.导入数据,
            this.写入单柱,
            this.写入全表});
            this.toolStrip_right.Location = new System.Drawing.Point(0, 0);
            this.toolStrip_right.Name = "toolStrip_right";
            this.toolStrip_right.Size = new System.Drawing.Size(441, 25);
            this.toolStrip_right.TabIndex = 0;
            this.toolStrip_right.Text = "toolStrip2";
            // 
            // 导入数据
            // 
            this.导入数据.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.导入数据.Image = ((Image)(resources.GetObject("导入数据.Image")));
            this.导入数据.ImageTransparentColor = Color.Magenta;
            this.导入数据.Name = "导入数据";
            this.导入数据.Size = new System.Drawing.Size(60, 22);
            this.导入数据.Text = "导入数据";
            this.导入数据.Click += new System.EventHandler(this.导入数据_Click);
            // 
            // 写入单柱
            // 
            this.写入单柱.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.写入单柱.Image = ((Image)(resources.GetObject("写入单柱.Image")));
            this.写入单柱.ImageTransparentColor = Color.Magenta;
            this.写入单柱.Name = "写入单柱";
            this.写入单柱.Size = new System.Drawing.Size(60, 22);
            this.写入单柱.Text = "写入单柱";
            this.写入单柱.Click += new System.EventHandler(this.写入单柱_Click);
            // 
            // 写入全表
            // 
            this.写入全表.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.写入全表.Image = ((Image)(resources.GetObject("写入全表.Image")));
            this.写入全表.ImageTransparentColor = Color.Magenta;
            this.写入全表.Name = "写入全表";
            this.写入全表.Size = new System.Drawing.Size(60, 22);
            this.写入全表.Text = "写入全表";
            this.写入全表.Click += new System.EventHandler(this.写入全表_Click);
            // 
            // toolStripButton_ToCad
            // 
            this.toolStripButton_ToCad.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_ToCad.Image = ((Image)(resources.GetObject("toolStripButton_ToCad.Image")));
            this.toolStripButton_ToCad.ImageTransparentColor = Color.Magenta;
            this.toolStripButton_ToCad.Name = "toolStripButton_ToCad";
            this.toolStripButton_ToCad.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_ToCad.Text = "↨";
            this.toolStripButton_ToCad.Click += new System.EventHandler(this.toolStripButton_ToCad_Click);
            // 
            // Form_zja
            // 
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CausesValidation = false;
            this.ClientSize = new Size(701, 413);
            this.Controls.Add(this.panel_right);
            this.Controls.Add(this.panel_left);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "Form_zja";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "柱头柱脚节点转换";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_zja_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_zja_KeyDown);
            this.panel_left.ResumeLayout(false);
            this.panel_left.PerformLayout();
            this.panel_black.ResumeLayout(false);
            this.panel_black.PerformLayout();
            this.toolStrip_left.ResumeLayout(false);
            this.toolStrip_left.PerformLayout();
            this.panel_right.ResumeLayout(false);
            this.panel_right.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.toolStrip_right.ResumeLayout(false);
            this.toolStrip_right.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
