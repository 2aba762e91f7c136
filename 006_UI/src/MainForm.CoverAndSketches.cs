/*
 * Runs the cover page and the sketch list of the main form. Right-clicking the cover text or cover
 * picture rebuilds the shared contextMenuStrip3 with a different item set, and one click handler
 * dispatches on the chosen item's text; image changes are stored as Base64 in t_setup and written
 * to mxbsz.xml. ToCover fills the cover fields from DetailGrid and label_lbmc. For SketchGrid,
 * CellMouseDown records curRow and curCol, which the double-click handler then reads. The
 * double-click handler picks its action from comboBox_jtqx, filling newTable (created when that
 * mode is chosen) or list_ToCad (flushed by ToCad on the next right-click), or writing to
 * ActiveGrid.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DataTables;
using Publics;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using Ediagram;
namespace UI
{
    public partial class MainForm : Form
    {
      #region 封面
 
        /// <summary>
        /// 封面右键事件
        /// </summary>
        private void contextMenuStrip3_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
             // The menu items are cleared as soon as one is chosen; both MouseDown handlers
             // rebuild the item list before each showing.
             contextMenuStrip3.Items.Clear();
             if (e.ClickedItem.Text == "编制单位")
             {
                 // Renders the editor text centred on a bitmap the size of the editor; e.g. a
                 // 443x81 editor with text measuring 300x40 draws at ((443-300)/2, (81-40)/2) =
                 // (71, 20).
                 Image i = new Bitmap(TextEditor.Width, TextEditor.Height);
                 Graphics g = Graphics.FromImage(i);
                 SizeF SizeText = g.MeasureString(TextEditor.Text, TextEditor.Font);
                 g.DrawString(TextEditor.Text, TextEditor.Font, Brushes.Black, 
                     new Point((int)((TextEditor.Width - SizeText.Width) / 2), (int)((TextEditor.Height - SizeText.Height) / 2)));
                  // Hiding the editor leaves only the rendered picture on the cover.
                  TextEditor.Visible = false;
                
                 //加上这句就可以去掉编辑框和正在编辑的内容
                 string path = System.Windows.Forms.Application.StartupPath + @"\缓存图片\" + TextEditor.Text + ".bmp";
                // The first candidate ends in .bmp and later ones in a counter plus .png, e.g.
                // name.bmp exists, so name1.png, then name2.png, until no file has that name.
                int doubleName = 0;
                while (File.Exists(path))
                {
                    doubleName++;
                    path = Application.StartupPath + @"\缓存图片\" + TextEditor.Text + doubleName + ".png";
                }
                // Save is called without a format argument.
                i.Save(path);
                // Both the text and the Base64 image are stored, and both are written to mxbsz.xml.
                t_setup.FmdwmcStr = TextEditor.Text;
                // The picture box takes the new bitmap, and the Base64 string is taken from the
                // picture box image, so mxbsz.xml holds what is on screen.
                pictureBox1.Image =i;
                t_setup.Fmdwmc =DetailGrid.ImageToBase64(pictureBox1.Image);
                t_setup.XmlSerialize(TableSetup.dqszPath + "mxbsz.xml", t_setup); 
            }
            else if (e.ClickedItem.Text == "另存为")
            {
                
                // The dialog opens in the cache folder and suggests the stored unit text as the
                // file name.
                SaveFileDialog sfdDialog = new SaveFileDialog();
                sfdDialog.InitialDirectory = Application.StartupPath+@"\缓存图片";

                sfdDialog.DefaultExt = "bmp";
                sfdDialog.Filter = "All supported graphics|*.jpg;*.jpeg;*.png,*.gif,*.bmp|" +
                   "JPEG (*.jpg;*.jpeg)|*.jpg;*.jpeg|Portable Network Graphic (*.png)|*.png" +
                   "| Bitmap Image (*.bmp)|*.bmp|Gif Image (*.gif)|*.gif";
                sfdDialog.FileName = t_setup.FmdwmcStr;
                if (sfdDialog.ShowDialog() == DialogResult.OK)
                {
                    
                    String FileNameToSave = sfdDialog.FileName;
                    // The extension is the text after the last dot, lower-cased, e.g.
                    // "D:\a\Unit.PNG" gives "png". With no dot, LastIndexOf returns -1 and the
                    // whole path is taken, which matches no case, so the Bmp default is kept, as
                    // it is for any unlisted extension.
                    int doubleName = FileNameToSave.LastIndexOf('.');
                    String extendName = FileNameToSave.Substring(doubleName + 1, FileNameToSave.Length - doubleName - 1);
                    extendName = extendName.ToLower();
                    System.Drawing.Imaging.ImageFormat imageformat = System.Drawing.Imaging.ImageFormat.Bmp;
                    switch (extendName)
                    {
                        case "png":
                            imageformat = System.Drawing.Imaging.ImageFormat.Png;
                            break;
                        case "jpg":
                        case "jpeg":
                            imageformat = System.Drawing.Imaging.ImageFormat.Jpeg;
                            break;
                        case "gif":
                            imageformat = System.Drawing.Imaging.ImageFormat.Gif;
                            break;
                    }
                    pictureBox1.Image.Save(FileNameToSave, imageformat); 
                    this.DialogResult = DialogResult.Cancel;
                    // The settings are serialized before FmdwmcStr is updated below, so the new
                    // name reaches mxbsz.xml only on a later serialization.
                    t_setup.Fmdwmc =DetailGrid.ImageToBase64(pictureBox1.Image);
                    t_setup.XmlSerialize(TableSetup.dqszPath + "mxbsz.xml", t_setup); 
                    int l = FileNameToSave.LastIndexOf(@"\");
                    String FrmFolderName =FileNameToSave.Substring(l + 1);
                    t_setup.FmdwmcStr = FrmFolderName.Split(".".ToCharArray())[0];
                }
            }
             else if (e.ClickedItem.Text == "修改字体")
            {
                FontDialog fontDg = new FontDialog();
                // The dialog starts from the editor's current font; on Cancel nothing changes. The
                // new font affects the picture only when the text is rendered again.
                fontDg.Font = TextEditor.Font;
                DialogResult result = fontDg.ShowDialog();
                if (result == DialogResult.OK)
                {
                    TextEditor.Font = fontDg.Font;
                }
            }
             else if (e.ClickedItem.Text == "编辑")  //防止有编辑框文字不对称
            {
                
                 // The editor is laid over the cover at a fixed position, size and font, centred
                 // and multiline, and brought to the front so it covers the picture.
                 封面.Controls.Add(TextEditor);
                 TextEditor.Location = new Point(231, 77);
                TextEditor.Size=new Size(443, 81);
                TextEditor.BorderStyle = BorderStyle.None;
                 TextEditor.BackColor = System.Drawing.Color.White;
                TextEditor.Font = new Font("微软雅黑", 30f, FontStyle.Bold);
                TextEditor.TextAlign=HorizontalAlignment.Center;
                TextEditor.Multiline = true;
                TextEditor.BringToFront();
                // A stored name must be longer than one character to be reused; an empty or
                // one-character name shows the sample text instead.
                if (t_setup.FmdwmcStr.Length > 1)  TextEditor.Text =t_setup.FmdwmcStr;
                else TextEditor.Text = "示例编制单位";
                TextEditor.Visible=true;
                // Focus with SelectAll lets the first keystroke replace the whole text.
                TextEditor.Focus();
                TextEditor.SelectAll();
            }
            else if(e.ClickedItem.Text=="截屏")
             {
                 // The capture window is handed this picture box and no grid.
                 CaptureImageToolDemo.FormCSharpWinDemo form = new CaptureImageToolDemo.FormCSharpWinDemo();
                 form.dgv = null  ;
                 form. pictureBox1 = pictureBox1; 
                 form.Show();
             }
             else if(e.ClickedItem.Text=="添加图片")
             {
                
                 string path=Helper.Open(Application.StartupPath + @"\缓存图片", "*.jpg(JPG图片)|*.jpg|*.bmp(BMP图片)|*.bmp|*.png(PNG图片)|*.png|*.jpeg(JPEG图片)|*.jpeg||");
                 // An empty path from Helper.Open is treated as no file chosen.
                 if (path!= "")
                 {
                     pictureBox1.Image = Image.FromFile(path);
                     t_setup.Fmdwmc =DetailGrid.ImageToBase64(pictureBox1.Image);
                     t_setup.XmlSerialize(TableSetup.dqszPath + "mxbsz.xml", t_setup); 
                 }
              
             }
        }

        /// <summary>
        /// 封面右键弹出前
        /// </summary>
        private void tex_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                contextMenuStrip3.Items.Clear();
                // Right-clicking the cover text offers only capture and edit.
                string[] datas = { "截屏", "编辑" };
                foreach (var item in datas)
                {
                    ToolStripMenuItem c = new ToolStripMenuItem();
                    c.Text = item;
                    contextMenuStrip3.Items.Add(c);
                }
                // MousePosition is in screen coordinates, which ContextMenuStrip.Show(int, int)
                // expects.
                this.contextMenuStrip3.Show(MousePosition.X, MousePosition.Y);
            }
        }

        /// <summary>
        /// 文字输入完修改TABLESTUP数据
        /// </summary>
        private void textBox_bz_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
              // Runs when the remark box loses focus; the text is copied both into the settings
              // object and into the static ScheduleTable.fmbz.
              t_setup.Lb_fmbz = textBox_bz.Text;
              ScheduleTable.fmbz = t_setup.Lb_fmbz;
        }

        /// <summary>
        /// 封面右键弹出前
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {

                contextMenuStrip3.Items.Clear();
                // Right-clicking the cover picture offers capture, save-as, font change and adding
                // a picture.
                string[] datas = { "截屏", "另存为", "修改字体" ,"添加图片"};
                foreach (var item in datas)
                {
                    ToolStripMenuItem c = new ToolStripMenuItem();
                    c.Text = item;
                    contextMenuStrip3.Items.Add(c);
                }
                this.contextMenuStrip3.Show(MousePosition.X, MousePosition.Y);
            }
        }
        #endregion
        #region 筋图
    
        /// <summary>
        /// 生成封面
        /// </summary>
        private void ToCover()
        {
            // t_setup is handed to doc before the early return, so doc is updated even when the
            // cover is not rebuilt.
            doc.t_setup = t_setup;

            // The cover is built only when essInfo.rea equals "E筋网" followed by EssInfo.num.
            if (essInfo.rea != "E筋网" + EssInfo.num) return;
            // With no more than one row in DetailGrid, the statistics grid is emptied of columns
            // instead.
            if (DetailGrid.RowCount > 1)
            {
                DataTable dt = doc.WeightStatistics("", DetailGrid.dgvToDataTable(DetailGrid), "直径");
                doc.ToCover( dt, dataGridView3);
            }
            else dataGridView3.Columns.Clear();
            textBox_bh.Text = textBox_ldbh.Text;
            // label_lbmc must hold at least three parts split by '》'; e.g. "P》B》F" gives project
            // "P" and part "B / F", a fourth part is appended as " / D", and any parts after the
            // fourth are dropped. Fewer than three parts throws IndexOutOfRangeException.
            string[] strs = label_lbmc.Text.Split('》');
            textBox_xm.Text = strs[0];
            textBox_bw.Text = strs[1] + " / " + strs[2] + (strs.Length > 3 ? " / " + strs[3] : "");
            // The Leave handler is called directly with null arguments so its work on textBox_xtcs
            // is done before the label is built from that text.
            textBox_xtcs_Leave(null, null);
            label_xtcs.Text = "一主多分系统  →  " + textBox_xtcs.Text;
            textBox_bz.Text = doc.tongjibianjingtaotong(DetailGrid);
            // The date is filled only when empty, as year and month in the yyyy年MM月 pattern, so a
            // date the user entered is kept.
            if (textBox_rq.Text == "") textBox_rq.Text = "版本日期:" + DateTime.Now.ToString("yyyy年MM月");
        }

        /// <summary>
        /// 绘制筋图列表行号
        /// </summary>
        private void dgv5_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // The number is centred in the row header, 4 pixels narrower than the header, and is
            // 1-based: row index 0 shows "1".
            Rectangle rectangle = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y,
                      SketchGrid.RowHeadersWidth - 4, e.RowBounds.Height);
            Color c = SketchGrid.RowHeadersDefaultCellStyle.ForeColor;
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(),
                new Font("宋体", 9), rectangle, c, TextFormatFlags.HorizontalCenter
                  | TextFormatFlags.VerticalCenter);
        }


        /// <summary>
        /// 绘制筋图单元格
        /// </summary>
        private void dgv5_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            int irow = e.RowIndex;
            int icol = e.ColumnIndex;
            // Only column 1 of data rows is custom-drawn; header cells (row -1) and other columns
            // use the default painting.
            if (icol != 1 || irow < 0) return;
            string cd = SketchGrid["liti", irow].Value+"";
            // An empty "liti" value leaves e.Handled false, so the grid paints the cell normally.
            if (cd == "")
            {
            }
            else
            {
                try
                {
                    SolidBrush CellBackBrush = new SolidBrush(e.CellStyle.BackColor);
                    SolidBrush GridLineBrush = new SolidBrush(SketchGrid.GridColor);
                    Pen GridLinePen = new Pen(GridLineBrush, 1);
                    // Drawing goes to an off-screen buffer allocated over the cell bounds and is
                    // copied to the screen in one Render call.
                    System.Drawing.BufferedGraphicsContext MyBufferedGraphicsContext = System.Drawing.BufferedGraphicsManager.Current;
                    System.Drawing.BufferedGraphics MyBufferedGraphics;
                    MyBufferedGraphics = MyBufferedGraphicsContext.Allocate(e.Graphics, e.CellBounds);
                    // The border rectangle is shifted one pixel up and left of the cell bounds.
                    Rectangle newRect = new Rectangle(e.CellBounds.X - 1, e.CellBounds.Y - 1, e.CellBounds.Width, e.CellBounds.Height);
                    // The diagram is rebuilt from the "jieduan" text of the same row on every
                    // paint.
                    List_diagram td = List_diagram.ExRead(SketchGrid["jieduan", irow].Value + "");
                    //画单元格背景
                    if ((e.State & DataGridViewElementStates.Selected) ==
                        DataGridViewElementStates.Selected)
                    {
                        // A selected row gets a pale green background instead of the cell's own
                        // back colour.
                        MyBufferedGraphics.Graphics.FillRectangle(Brushes.PaleGreen, e.CellBounds);
                    }
                    else
                    {
                        MyBufferedGraphics.Graphics.FillRectangle(CellBackBrush, e.CellBounds);
                    }

                    MyBufferedGraphics.Graphics.DrawRectangle(new Pen(Color.FromArgb(100, Color.Black), 0.5f), newRect);
                    // ChangeBili is called with 0.8 on the parsed diagram before it is drawn into
                    // the buffer.
                    td.ChangeBili(0.8);
                    td.DiagramPaint(MyBufferedGraphics.Graphics, 0, 0, false);

                    MyBufferedGraphics.Render(e.Graphics);

                    MyBufferedGraphics.Dispose();
                    // Marking the event handled keeps the grid from painting over the drawn
                    // diagram.
                    e.Handled = true;
                }
                catch (Exception ex)
                {
                    // ExportIndex counts the errors shown; once it reaches 3, further paint errors
                    // are swallowed without a message.
                    if (ExportIndex < 3)
                    {
                        MessageBox.Show(ex.Message);
                        ExportIndex++;
                    }
                }
            }
        }

        /// <summary>
        /// 筋图双击事件
        /// </summary>
        private void dgv5_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only data rows count; the handler then reads curRow, which CellMouseDown set, not
            // e.RowIndex.
            if (e.RowIndex < 0) return;
            if (e.ColumnIndex == 1)
            {
                // Rows with an empty "jieduan" value have no diagram and are ignored.
                if (SketchGrid["jieduan", curRow].Value+"" == "") return;
                if (comboBox_jtqx.Text == "窗口编辑")
                {

                    // One diagram window is reused; a new one is created only when none exists or
                    // the previous one was disposed.
                    if (formDiagram == null || formDiagram.IsDisposed)
                    {
                        List_diagram list_diagram = List_diagram.ExRead(SketchGrid["jieduan", curRow].Value + ""); 
                        formDiagram = new FormDiagram(SketchGrid, list_diagram, false, SketchGrid["liti", curRow].Value + "");
                      
                        formDiagram.Show(); 
                    }
                    else
                    {
                        List_diagram list_diagram = List_diagram.ExRead(SketchGrid["jieduan", curRow].Value + ""); 
                        formDiagram.RebackDiagram(list_diagram, false,SketchGrid["liti",curRow].Value + "");
                        formDiagram.WindowState = FormWindowState.Normal; //窗口可以缩放
                        formDiagram.Activate();   //把未能激活的窗口激活
                    }
                }    
                else if (comboBox_jtqx.Text == "粘贴添加")
                {
                    // newTable exists only after comboBox_jtqx was switched to this mode, which
                    // creates it.
                    DataRow row = newTable.NewRow();
                    row["直径"] =SketchGrid["liti", curRow].Value;
                    row["筋图"] = SketchGrid["jieduan", curRow].Value;
                    newTable.Rows.Add(row);
                }
                else
                {
                    if (comboBox_jtqx.Text == "导出CAD")
                    {
                        // Each export adds a pair of the "liti" value and the points from
                        // List_diagram.GetPoints; the list is sent by ToCad on the next
                        // right-click in the sketch list.
                        list_ToCad.Add(new string[] {SketchGrid["liti", curRow].Value+"", List_diagram.GetPoints( SketchGrid["jieduan", curRow].Value+"")}); 
                    }
                    else
                    {
                        // The target is ActiveGrid's current row, or row 0 when none is current;
                        // "插入行上" first inserts a blank row at that index, so the values land in
                        // the new row.
                        int irow = 0;
                        if (ActiveGrid.CurrentRow != null) irow = ActiveGrid.CurrentRow.Index;
                        if (comboBox_jtqx.Text == "插入行上") ActiveGrid.Rows.Insert(irow, 1);
                        ActiveGrid["tu_hao", irow].Value = SketchGrid["liti", curRow].Value;
                        string[] cdu = null;
                        // In this mode "bianhao" is rewritten only when it already holds more than
                        // 20 characters; otherwise only "tu_hao" is changed.
                        if (comboBox_jtqx.Text == "添加形状")
                        {
                            string sstr = ActiveGrid["bianhao", irow].Value+"";
                            if (sstr.Length > 20)
                            {

                                // The existing lengths are joined with "|||", as ImportData splits
                                // them, and carried into the imported shape.
                                cdu = List_diagram.GetAllCdu(ActiveGrid["bianhao", irow].Value + "");
                                ActiveGrid["bianhao", irow].Value = List_diagram.ImportData(SketchGrid["jieduan", curRow].Value+"", string.Join("|||", cdu));
                            }
                        }
                        else ActiveGrid["bianhao", irow].Value = SketchGrid["jieduan", curRow].Value;
            
                    } 
                }
                // Called after every handled double-click in column 1, whichever mode ran.
                Acad.BoFang("KkkNan");
            }
        }

        /// <summary>
        /// 筋图列表右键弹出事件
        /// </summary>
        private void dgv5_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0) return;
            // The row and column are recorded for any mouse button, so a later double-click acts
            // on the row last pressed.
            curRow = e.RowIndex ; curCol = e.ColumnIndex;
            if (e.Button == MouseButtons.Right)
            {
                // While CAD exports are pending, a right-click sends them through ToCad instead of
                // showing the menu.
                if (list_ToCad.Count >0)
                {
                    ToCad();
                    return;
                }
                contextMenuStrip5.Items.Clear();
                string[] datas = { "复制", "粘贴", "删除" };
                foreach (var item in datas)
                {
                    ToolStripMenuItem c = new ToolStripMenuItem();
                    c.Text = item;
                    contextMenuStrip5.Items.Add(c);
                }
                this.contextMenuStrip5.Show(MousePosition.X, MousePosition.Y);
            }
        }
        
        
        /// <summary>
        /// 改变右边列表图标
        /// </summary>
        private void comboBox_jtfl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list is emptied before it is refilled for the new category.
            if (SketchGrid.RowCount >1) SketchGrid.Rows.Clear();
            if (comboBox_jtfl.Text == "常规筋图")
            {
                SketchGrid.Columns[0].Visible = true;
                // The general category shows all of jiantu0; the custom category shows jiantu1
                // with the code column hidden.
                Helper.DataTableToDataGridView(GlobalSetup.jiantu0, SketchGrid);
            }
            else if (comboBox_jtfl.Text == "自定义筋")
            {
                SketchGrid.Columns[0].Visible = false;
                Helper.DataTableToDataGridView(GlobalSetup.jiantu1, SketchGrid);
            }
            else
            {
                SketchGrid.Columns[0].Visible = true;
                string jq = "";
                // For stirrup categories, the first character of the combo text is the code prefix
                // to match; construction categories match "构".
                if (comboBox_jtfl.Text.Contains("箍筋")) jq = comboBox_jtfl.Text.Substring(0, 1);
                else if (comboBox_jtfl.Text.Contains("构造")) jq = "构";
                else if (comboBox_jtfl.Text.Contains("桁架")) 
                {
                    // Truss rows are those whose code has a first character that TextToInt turns
                    // into a value below 6 and "桁" as its second character, e.g. "3桁" is listed
                    // and "7桁" is not. The code must have at least two characters.
                    int irow = 0;
                    for (int i = 0; i < GlobalSetup.jiantu0.Rows.Count; i++)
                    {
                        string HengQie = GlobalSetup.jiantu0.Rows[i]["类型码"].ToString();  
                        int intHengQie=DetailGrid.TextToInt(HengQie.Substring(0,1));
                        if (intHengQie < 6 && HengQie.Substring(1, 1).Equals("桁"))
                        {
                            SketchGrid.Rows.Add();
                            SketchGrid[0, irow].Value = HengQie;
                            SketchGrid[1, irow].Value = GlobalSetup.jiantu0.Rows[i]["简图"].ToString();
                            irow++;
                        }
                    }
                }
                else if (comboBox_jtfl.Text.Contains("斜纵")) jq = "纵向";
                    // This loop runs for every category that reaches this else branch and lists
                    // the jiantu0 rows whose code starts with the one-character string jq; each
                    // row's code goes in column 0 and its sketch text in column 1.
                    int irows = 0;                 
                    for (int i = 0; i < GlobalSetup.jiantu0.Rows.Count; i++)
                    {
                        string str = GlobalSetup.jiantu0.Rows[i]["类型码"].ToString();

                        if (str.Substring(0, 1).Equals(jq))
                        {
                            SketchGrid.Rows.Add();
                            SketchGrid[0, irows].Value = str;
                            SketchGrid[1, irows].Value = GlobalSetup.jiantu0.Rows[i]["简图"].ToString();
                             irows++;
                        }
                    } 
            }
        }

        /// <summary>
        /// 改变窗口
        /// </summary>
        private void comboBox_jtqx_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing this mode always starts a new empty table with string columns 直径 and 筋图,
            // discarding rows collected earlier.
            if (comboBox_jtqx.Text == "粘贴添加")
            {
                newTable = new DataTable();
                newTable.Columns.Add("直径", typeof(string));
                newTable.Columns.Add("筋图", typeof(string));
            }
        }
        #endregion
    }
}
