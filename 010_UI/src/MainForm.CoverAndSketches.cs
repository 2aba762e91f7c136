/*
 * Handles the main form's cover page and its sketch table. Right-clicks on the title box or the
 * cover picture refill contextMenuStrip3, and contextMenuStrip3_ItemClicked acts on the clicked
 * item's text: it renders the title into a bitmap, exports or loads the picture, changes the font,
 * places the title editor, or opens a capture form. The save-title, save-as and load branches
 * write the picture into t_setup as Base64 and serialize t_setup to XML under TableSetup.dqszPath.
 * ToCover fills the cover fields from dgv1 and the labels. The dgv5 handlers fill, paint and route
 * sketch rows; curRow, set on mouse-down, is the row that the double-click handler reads.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Data;
using Publics;
using DataTables;
using Parts;
using Beam;
using Floor;
using Pillar;
using Wall;
using FilesList;
using Ediagram;
using CaptureImageToolDemo;
using System.Linq;
namespace UI
{
    public partial class MainForm:Form
    {
        private void contextMenuStrip3_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The clicked item is still held by e, so its Text can be compared after the menu is
            // emptied; the mouse-down handlers refill the menu before each show.
            contextMenuStrip3.Items.Clear();
            #region
            if (e.ClickedItem.Text == 帮写.加密法.ejmAsiCMZ("28791"))     //保存标题
            {
                // The bitmap is the same size as the tex box, so the rendered title can take the
                // box's place at the same scale.
                Image myIma = new Bitmap(tex.Width, tex.Height);
                Graphics g = Graphics.FromImage(myIma);
                SizeF z = g.MeasureString(tex.Text,tex.Font);
                // The text is centred in the bitmap by halving the leftover space. With a 443x81
                // box and text measuring 200x40, it is drawn at (121, 20).
                g.DrawString(tex.Text, tex.Font, Brushes.Black, new Point((int)((tex.Width - z.Width) / 2), (int)((tex.Height - z.Height) / 2)));
                // The edit box is hidden once its text is baked into the image that pictureBox1
                // shows.
                tex.Visible = false ;
                string photoPath = Application.StartupPath + 帮写.加密法.ejmAsiCMZ("28801") + tex.Text + 帮写.加密法.ejmAsiCMZ("28819");
                int i = 0;
                // If the first candidate path exists, later candidates add the counter i after
                // tex.Text (1, 2, ...) until an unused path is found, so no earlier image is
                // overwritten.
                while (File.Exists(photoPath))
                {
                    i++;
                    photoPath = Application.StartupPath + 帮写.加密法.ejmAsiCMZ("28833") + tex.Text +i+ 帮写.加密法.ejmAsiCMZ("28851");
                }
                myIma.Save(photoPath);
                // Both the plain title text and the Base64 form of the rendered image go into
                // t_setup before it is serialized, so they are persisted together.
                t_setup.FmdwmcStr = tex.Text;
                pictureBox1.Image = myIma;
                t_setup.Fmdwmc = dgv1.ImageToBase64(pictureBox1.Image);
                t_setup.XmlSerialize(TableSetup.dqszPath + 帮写.加密法.ejmAsiCMZ("28863"), t_setup);
            }
            else if (e.ClickedItem.Text == 帮写.加密法.ejmAsiCMZ("28893"))     //另存为……
            {
                SaveFileDialog save = new SaveFileDialog();
                save.InitialDirectory = Application.StartupPath + 帮写.加密法.ejmAsiCMZ("28909");
                save.DefaultExt = 帮写.加密法.ejmAsiCMZ("28925");
                save.Filter = 帮写.加密法.ejmAsiCMZ("28935");
                save.FileName = t_setup.FmdwmcStr;
                if (save.ShowDialog() == DialogResult.OK)
                {
                    String FileNameExt = save.FileName;
                    // The extension is taken after the last '.'. For "cover.JPG" it becomes "jpg"
                    // after lowering. With no dot, k is -1 and the whole name is used.
                    int k = FileNameExt.LastIndexOf('.');
                    String strExt = FileNameExt.Substring(k + 1, FileNameExt.Length - k - 1);

                    strExt = strExt.ToLower();
                    // Bmp is the fallback for any extension that matches none of the three
                    // comparisons below.
                    System.Drawing.Imaging.ImageFormat format = System.Drawing.Imaging.ImageFormat.Bmp;
                    if (strExt == 帮写.加密法.ejmAsiCMZ("29128") || strExt == 帮写.加密法.ejmAsiCMZ("29138"))
                        format = System.Drawing.Imaging.ImageFormat.Jpeg;
                    else if (strExt == 帮写.加密法.ejmAsiCMZ("29150"))
                        format = System.Drawing.Imaging.ImageFormat.Png;
                    else if (strExt == 帮写.加密法.ejmAsiCMZ("29160"))
                        format = System.Drawing.Imaging.ImageFormat.Gif;
                    pictureBox1.Image.Save(FileNameExt, format);
 
                    this.DialogResult = DialogResult.Cancel;

                    // Only after the export succeeds is the current picture re-encoded into
                    // t_setup and serialized.
                    t_setup.Fmdwmc = dgv1.ImageToBase64(pictureBox1.Image);
                    t_setup.XmlSerialize(TableSetup.dqszPath + 帮写.加密法.ejmAsiCMZ("29170"), t_setup);
                    // The stored title is the text after the last occurrence of the separator
                    // string, cut at its first '.'. For "my.cover.png" that gives "my". If the
                    // separator is absent, innn is -1 and the whole path is used.
                    int innn = FileNameExt.LastIndexOf(帮写.加密法.ejmAsiCMZ("29200"));
                    string str_ming = FileNameExt.Substring(innn + 1);
                    t_setup.FmdwmcStr= str_ming.Split('.')[0];
                }
            }
            else if (e.ClickedItem.Text == 帮写.加密法.ejmAsiCMZ("29206"))   //编辑标题
            {
                // The dialog is seeded with the current font so it opens on it; the font is
                // changed only on OK.
                FontDialog Ft = new FontDialog();
                Ft.Font =tex.Font ;
                DialogResult re = Ft.ShowDialog();

                if (re == DialogResult.OK)
                {
                    tex.Font = Ft.Font;
                }
            }
            else if (e.ClickedItem.Text == 帮写.加密法.ejmAsiCMZ("29218"))  //设置标题
            {
                // The title box is placed on the 封面 control at a fixed position and size, then
                // styled to blend with the cover.
                封面.Controls.Add(tex);
                tex.Location = new Point(231, 77);
                tex.Size = new Size(443, 81);
                tex.BorderStyle = BorderStyle.None ;
                tex.BackColor = Color.White;
                tex.Font = new Font(帮写.加密法.ejmAsiCMZ("29230"), 30, FontStyle.Bold);
                tex.TextAlign = HorizontalAlignment.Center;
                tex.Multiline = true ;
                tex.BringToFront();
                // A stored title is reused only if it is longer than one character; otherwise a
                // default text is shown.
                if (t_setup.FmdwmcStr.Length  >1)  tex.Text = t_setup.FmdwmcStr;
                else tex.Text = 帮写.加密法.ejmAsiCMZ("29238");
                tex.Visible = true ;
                // Focusing and selecting all lets the user's typing replace the title at once.
                tex.Focus();
                tex.SelectAll();
            }
            else if (e.ClickedItem.Text == 帮写.加密法.ejmAsiCMZ("29260"))  //精准截图
            {
                // The capture form receives this form's pictureBox1 and a null dgv; the form is
                // shown modelessly, so this handler returns at once.
                FormCSharpWinDemo Fc = new FormCSharpWinDemo();
                Fc.dgv = null;
                Fc.pictureBox1 = pictureBox1;
                Fc.Show();
            }
            else if (e.ClickedItem.Text == 帮写.加密法.ejmAsiCMZ("29272"))   //选择文档
            {
                string path = met.Open(Application.StartupPath + 帮写.加密法.ejmAsiCMZ("29288"), 帮写.加密法.ejmAsiCMZ("29304"), 帮写.加密法.ejmAsiCMZ("29366"));
                // An empty string from met.Open is treated as "nothing chosen", and nothing
                // changes.
                if (path != "")
                {

                    // Image.FromFile keeps the source file open while the image is in use.
                    pictureBox1.Image = Image.FromFile(path);
                    t_setup.Fmdwmc = dgv1.ImageToBase64(pictureBox1.Image);
                    t_setup.XmlSerialize(TableSetup.dqszPath + 帮写.加密法.ejmAsiCMZ("29374"), t_setup);
                }
            }
            #endregion
        }

        /// <summary>
        /// A right-click builds a two-item menu; an item does anything only if its text equals one
        /// of the strings compared in contextMenuStrip3_ItemClicked.
        /// </summary>
        private void tex_MouseDown(object sender, MouseEventArgs e)  //文本框 鼠标按下
        {
            if ((e.Button == MouseButtons.Right))
            {
                contextMenuStrip3.Items.Clear();
                string[] str1 = {帮写.加密法.ejmAsiCMZ("29404"),帮写.加密法.ejmAsiCMZ("29416") };
                foreach (string str in str1)
                {
                    ToolStripMenuItem item = new ToolStripMenuItem();
                    item.Text = str;
                    contextMenuStrip3.Items.Add(item);
                }
                // ContextMenuStrip.Show(int, int) takes screen coordinates, which is what
                // MousePosition gives.
                contextMenuStrip3.Show(MousePosition.X, MousePosition.Y);
            }
        }

        private void textBox_bz_Validating(object sender, CancelEventArgs e) //文本框 取消
        {
            // Validation never sets e.Cancel. It only copies the note text into t_setup.Lb_fmbz
            // and, from there, into liaobiao.fmbz.
            t_setup.Lb_fmbz = textBox_bz.Text;
            liaobiao.fmbz = t_setup.Lb_fmbz;
        }

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)     //图片单击
        {
            if ((e.Button == MouseButtons.Right))
            {
                // The picture's menu has four entries, sharing contextMenuStrip3 and its click
                // handler with the title box's menu.
                contextMenuStrip3.Items.Clear();
                string[] str1 = {帮写.加密法.ejmAsiCMZ("29424"),
                 帮写.加密法.ejmAsiCMZ("29436"),
                 帮写.加密法.ejmAsiCMZ("29448"),
                 帮写.加密法.ejmAsiCMZ("29464")};

                foreach (string str in str1)
                {
                    ToolStripMenuItem item = new ToolStripMenuItem();
                    item.Text = str;
                    contextMenuStrip3.Items.Add(item);
                }
                contextMenuStrip3.Show(MousePosition.X, MousePosition.Y);
            }
        }

        private void ToCover()                              //统计到封面
        {
            // doc is given the current t_setup first, so WeightStatistics and ToCover work from
            // it.
            doc.t_setup = t_setup;
            // A row count of one or less counts as having no data, and only the columns of
            // dataGridView3 are cleared.
            if (dgv1.RowCount > 1)
            {
                DataTable dt = doc.WeightStatistics("", dgv1.dgvToDataTable(dgv1), 帮写.加密法.ejmAsiCMZ("29482"));

                doc.ToCover(dt, dataGridView3);
            }
            else dataGridView3.Columns.Clear();
            textBox_bh.Text = textBox_ldbh.Text;
            // label_lbmc.Text must have at least three parts split on '》', or arr[2] throws. For
            // "A》B》C", textBox_xm gets "A" and textBox_bw gets "B" and "C" joined by the separator
            // string. A fourth part is appended only when it exists.
            string[] arr = label_lbmc.Text.Split('》');
            textBox_xm.Text = arr[0];
            textBox_bw.Text = arr[1] + 帮写.加密法.ejmAsiCMZ("29486") + arr[2] + (arr.Length > 3 ? 帮写.加密法.ejmAsiCMZ("29496") + arr[3] : "");
            // The Leave handler of textBox_xtcs is run directly, with null sender and args, before
            // its text is copied into label_xtcs.
            textBox_xtcs_Leave(null, null);
            label_xtcs.Text = 帮写.加密法.ejmAsiCMZ("29502") + textBox_xtcs.Text;
            textBox_bz.Text = doc.tongjibianjingtaotong(dgv1);
            // The date is filled only when the box is empty, so a date the user entered is kept.
            if (textBox_rq.Text == "") textBox_rq.Text = 帮写.加密法.ejmAsiCMZ("29520") + System.DateTime.Now.ToString(帮写.加密法.ejmAsiCMZ("29526"));
        }

        private void dgv5_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)  //图路表 绘制行号
        {
            // The header is narrowed by 4 pixels for the text rectangle. Numbers are 1-based, so
            // row index 0 shows "1".
            Rectangle rectangle = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, dgv5.RowHeadersWidth - 4, e.RowBounds.Height);

            Color dd = dgv5.RowHeadersDefaultCellStyle.ForeColor;
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), new Font(帮写.加密法.ejmAsiCMZ("29534"), 9), rectangle, dd, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
        }

        private void dgv5_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)     //图路表 绘制图形
        {
            int rowIndex = e.RowIndex;
            int colIndex = e.ColumnIndex;

            // Only data cells in column 1 are custom-painted; header cells (row -1) and other
            // columns keep the default painting.
            if (colIndex != 1 || rowIndex < 0) return;

            // Prefixing "" turns a null cell value into "", so an empty row leaves e.Handled false
            // and the grid paints the cell normally.
            string potoh = "" + dgv5[帮写.加密法.ejmAsiCMZ("29572"), rowIndex].Value;
            if (potoh == "")
            {

            }
            else
            {
                try
                {

                    SolidBrush fd = new SolidBrush(e.CellStyle.BackColor);

                    SolidBrush gridBrush = new SolidBrush(dgv5.GridColor);
                    Pen gridLinePen = new Pen(gridBrush);
                    BufferedGraphicsContext currentContext = BufferedGraphicsManager.Current;
                    // The cell is drawn into an off-screen buffer and rendered to the screen in
                    // one step.
                    BufferedGraphics bufferedGraphics = currentContext.Allocate(e.Graphics, e.CellBounds);
                    // The border rectangle is shifted up and left by one pixel so it sits over the
                    // grid lines.
                    Rectangle rectangle = new Rectangle(e.CellBounds.X - 1, e.CellBounds.Y - 1, e.CellBounds.Width, e.CellBounds.Height);

                    List_diagram list_diagram = List_diagram.ExRead("" + dgv5[帮写.加密法.ejmAsiCMZ("29614"), rowIndex].Value);
                    if ((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
                    {
                        bufferedGraphics.Graphics.FillRectangle(Brushes.PaleGreen, e.CellBounds);
                    }
                    else
                    {
                        bufferedGraphics.Graphics.FillRectangle(fd, e.CellBounds);
                    }
                    bufferedGraphics.Graphics.DrawRectangle(new Pen(Color.FromArgb(100, Color.Black), 0.5f), rectangle);
                    // The diagram is scaled by 0.8 before painting at (0, 0).
                    list_diagram.ChangeBili(0.8);

                    list_diagram.DiagramPaint(bufferedGraphics.Graphics, 0, 0, false);
                    bufferedGraphics.Render(e.Graphics);

                    bufferedGraphics.Dispose();

                    // Setting Handled stops the grid from painting over the drawn diagram.
                    e.Handled = true;
                }
                catch (Exception ex)
                {
                    // Paint events repeat, so int_ex limits error message boxes to three over the
                    // form's life; later failures are silent.
                    if (int_ex < 3)
                    {
                        MessageBox.Show(ex.Message);
                        int_ex++;
                    }
                }
            }
        }

        private void dgv5_CellDoubleClick(object sender, DataGridViewCellEventArgs e)        //图路表 鼠标双击
        {

            // The row comes from curRow, recorded in dgv5_CellMouseDown, not from e.RowIndex.
            if (e.RowIndex < 0) return;
            if (e.ColumnIndex == 1)
            {
                if ("" + dgv5[帮写.加密法.ejmAsiCMZ("29668"), curRow].Value == "") return;
                if (comboBox_jtqx.Text == 帮写.加密法.ejmAsiCMZ("29698"))
                {
                    List_diagram list_diagram;
                    // A single diagram window is reused. It is rebuilt only when it is missing or
                    // disposed; otherwise it is reloaded, restored and activated.
                    if (formDiagram == null || formDiagram.IsDisposed)
                    {
                        list_diagram = List_diagram.ExRead("" + dgv5[帮写.加密法.ejmAsiCMZ("29740"), curRow].Value);
                        formDiagram = new FormDiagram(dgv5, list_diagram, false, "" + dgv5[帮写.加密法.ejmAsiCMZ("29792"), curRow].Value);
                        formDiagram.Show();
                    }
                    else
                    {
                        list_diagram = List_diagram.ExRead("" + dgv5[帮写.加密法.ejmAsiCMZ("29842"), curRow].Value);
 
                        formDiagram.RebackDiagram( list_diagram, false, "" + dgv5[帮写.加密法.ejmAsiCMZ("29894"), curRow].Value);

                        formDiagram.WindowState = FormWindowState.Normal;
                        formDiagram.Activate();

                    }
                }
                else if (comboBox_jtqx.Text == 帮写.加密法.ejmAsiCMZ("29912"))
                {
                    // newTable is created in comboBox_jtqx_SelectedIndexChanged when this mode is
                    // selected, so that selection must come first.
                    DataRow newRow = newTable.NewRow();
                    newRow[帮写.加密法.ejmAsiCMZ("29924")] = dgv5[帮写.加密法.ejmAsiCMZ("29942"), curRow].Value;
                    newRow[帮写.加密法.ejmAsiCMZ("29960")] = dgv5[帮写.加密法.ejmAsiCMZ("29990"), curRow].Value;
                    newTable.Rows.Add(newRow);
                }
                else
                {
                    int curRow0;
                    if (comboBox_jtqx.Text == 帮写.加密法.ejmAsiCMZ("30020"))
                    {
                        // Name-and-points pairs build up in list_ToCad until a right-click in dgv5
                        // hands them to ToCad.
                        list_ToCad.Add(new string[] { "" + dgv5[帮写.加密法.ejmAsiCMZ("30052"), curRow].Value, List_diagram.GetPoints("" + dgv5[帮写.加密法.ejmAsiCMZ("30112"), curRow].Value) });
                    }
                    else
                    {
                        // The target row in dgv defaults to 0 when it has no current row. In
                        // insert mode a blank row is inserted there, pushing the current row down.
                        curRow0 = 0;
                        if (dgv.CurrentRow != null) curRow0 = dgv.CurrentRow.Index;
                        if (comboBox_jtqx.Text == 帮写.加密法.ejmAsiCMZ("30144")) dgv.Rows.Insert(curRow0, 1);

                        dgv[帮写.加密法.ejmAsiCMZ("30154"), curRow0].Value = dgv5[帮写.加密法.ejmAsiCMZ("30172"), curRow].Value;
                        string[] st0 = null;
                        if (comboBox_jtqx.Text == 帮写.加密法.ejmAsiCMZ("30190"))
                        {
                            string q = "" + dgv[帮写.加密法.ejmAsiCMZ("30232"), curRow0].Value;
                            // The merge runs only when the existing dgv value is longer than 20
                            // characters. Its lengths from GetAllCdu are joined and passed to
                            // ImportData along with the sketch; a shorter value is left as it is.
                            if (q.Length > 20)
                            {
                                st0 = List_diagram.GetAllCdu("" + dgv[帮写.加密法.ejmAsiCMZ("30292"), curRow0].Value);
                                dgv[帮写.加密法.ejmAsiCMZ("30322"), curRow0].Value = List_diagram.ImportData("" + dgv5[帮写.加密法.ejmAsiCMZ("30382"), curRow].Value, string.Join(帮写.加密法.ejmAsiCMZ("30412"), st0));
                            }
                        }
                        else dgv[帮写.加密法.ejmAsiCMZ("30418"), curRow0].Value = dgv5[帮写.加密法.ejmAsiCMZ("30448"), curRow].Value;
                    }
                }
                // Acad.BoFang runs after every branch of a column-1 double-click that did not
                // return early.
                Acad.BoFang(帮写.加密法.ejmAsiCMZ("30478"));
            }
        }

        private void dgv5_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)      //图路表 鼠标按下
        {
            if (e.RowIndex < 0) return;
            // The cell is recorded for every button, before the right-click check.
            curRow = e.RowIndex;
            curCol = e.ColumnIndex;
            if (e.Button == MouseButtons.Right)
            {
                // Pending list_ToCad entries take priority: the right-click sends them to ToCad
                // instead of opening the menu.
                if (list_ToCad.Count > 0)
                {
                    ToCad();
                }
                else
                {

                    contextMenuStrip5.Items.Clear();
                    string[] str1 = {帮写.加密法.ejmAsiCMZ("30490"),
                    帮写.加密法.ejmAsiCMZ("30498"),帮写.加密法.ejmAsiCMZ("30512")};

                    foreach (string str in str1)
                    {
                        ToolStripMenuItem item = new ToolStripMenuItem();
                        item.Text = str;
                        contextMenuStrip5.Items.Add(item);
                    }
                    contextMenuStrip5.Show(MousePosition.X, MousePosition.Y);
                }
            }

        }

        private void comboBox_jtfl_SelectedIndexChanged(object sender, EventArgs e)        //图路表 改变图路类型
        {
            // Rows are cleared only when there is more than one.
            if (dgv5.RowCount > 1) dgv5.Rows.Clear();
            // Two categories load a whole GlobalSetup table through met; the others filter jiantu0
            // by the code's leading character.
            if (comboBox_jtfl.Text == 帮写.加密法.ejmAsiCMZ("30526"))
            {
                dgv5.Columns[0].Visible = true;
                met.DataTableToDataGridView(GlobalSetup.jiantu0, dgv5);
            }
            else if (comboBox_jtfl.Text == 帮写.加密法.ejmAsiCMZ("30538"))
            {
                dgv5.Columns[0].Visible = false;
                met.DataTableToDataGridView(GlobalSetup.jiantu1, dgv5);
            }

            else
            {
                dgv5.Columns[0].Visible = true;
                string s = "";
                // For this category, the first character of the combo text is the code prefix.
                if (comboBox_jtfl.Text.Contains(帮写.加密法.ejmAsiCMZ("30578"))) s = comboBox_jtfl.Text.Substring(0, 1);
                else if (comboBox_jtfl.Text.Contains(帮写.加密法.ejmAsiCMZ("30588")))
                {
                    s = 帮写.加密法.ejmAsiCMZ("30600");
                }
                else if (comboBox_jtfl.Text.Contains(帮写.加密法.ejmAsiCMZ("30606")))
                {
                    // In this branch s stays empty, so the loop after it matches no non-empty
                    // code, and the rows come only from this loop.
                    int j1 = 0;
                    for (int i = 0; i < GlobalSetup.jiantu0.Rows.Count; i++)
                    {
                        string ss = GlobalSetup.jiantu0.Rows[i][帮写.加密法.ejmAsiCMZ("30618")].ToString();
                        int i2 = dgv1.TextToInt(ss.Substring(0, 1));

                        // A code is kept when its first character converts to a number below 6 and
                        // its second character equals the compared string; a code starting with 7
                        // is skipped.
                        if (i2 < 6 && ss.Substring(1, 1) == 帮写.加密法.ejmAsiCMZ("30636"))
                        {
                            dgv5.Rows.Add();
                            // j1 tracks the index of the row just added, counting from an emptied
                            // grid.
                            dgv5[0, j1].Value = ss;
                            dgv5[1, j1].Value = GlobalSetup.jiantu0.Rows[i][帮写.加密法.ejmAsiCMZ("30642")].ToString();
                            j1++;
                        }
                    }
                }
                else if (comboBox_jtfl.Text.Contains(帮写.加密法.ejmAsiCMZ("30672")))
                {
                    s = 帮写.加密法.ejmAsiCMZ("30684");
                }
                int j2 = 0;
                for (int i = 0; i < GlobalSetup.jiantu0.Rows.Count; i++)
                {
                    string ss = GlobalSetup.jiantu0.Rows[i][帮写.加密法.ejmAsiCMZ("30690")].ToString();
                    if (ss.Substring(0, 1) == s)
                    {
                        dgv5.Rows.Add();
                        dgv5[0, j2].Value = ss;
                        dgv5[1, j2].Value = GlobalSetup.jiantu0.Rows[i][帮写.加密法.ejmAsiCMZ("30708")].ToString();
                        j2++;
                    }
                }
            }
        }

        /// <summary>
        /// Each selection of this mode replaces newTable with a fresh two-column string table,
        /// discarding the rows gathered before.
        /// </summary>
        private void comboBox_jtqx_SelectedIndexChanged(object sender, EventArgs e)         //图路表 改变图路取向
        {
            if (comboBox_jtqx.Text == 帮写.加密法.ejmAsiCMZ("30716"))
            {
                newTable = new DataTable();
                newTable.Columns.Add(帮写.加密法.ejmAsiCMZ("30728"), typeof(System.String));
                newTable.Columns.Add(帮写.加密法.ejmAsiCMZ("30746"), typeof(System.String));
            }
        }
    }
}
