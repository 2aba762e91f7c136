/*
 * A print-preview form that slices the drawing's bounding box horizontally into overlapping
 * page-shaped view boxes. It shows one box at a time on a panel and prints each box as its own
 * page. CalPrintBox builds the boxes from the paper size, the orientation and the chosen page
 * count, and SetPanelSize scales the panel to the paper's shape. Both panel1_Paint and
 * printDoc1_PrintPage hand a target rectangle and a view box to GLDraw. LoadLiang rebuilds
 * GLDraw's draw data and is rerun whenever LiangGC.bili or the colour mode changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Cherry;
using Bamboo;
using Code;
using System.Drawing.Printing;

namespace Beam
{
    public class Lpreview : Form
    {
        private System.ComponentModel.IContainer components = null;
        private ToolStrip toolStrip1;
        private ToolStripButton button_back;
        private Panel panel1;
        private ToolStripButton button_next;
        private ToolStripButton button_print;
        private ToolStripLabel label1;
        private ToolStripComboBox comboBox_printer;
        private ToolStripComboBox comboBox_pageSize;
        private ToolStripLabel label2;
        private ToolStripLabel label_page;
        private ToolStripLabel toolStripLabel1;
        private ToolStripComboBox comboBox_pages;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripComboBox comboBox_landscape;
        private ToolStripComboBox comboBox_zoom;
        private ToolStripButton toolStripButton1;
        private PrintDocument printDoc1;
        private ToolStripLabel toolStripLabel2;
        private ToolStripComboBox toolStripComboBox_color;

        Drawing drawing;
        int totalPage;
        int currentPage;
        /// <summary>
        /// View boxes in drawing units, one per page, ordered left to right.
        /// </summary>
        List<Box2D> lis_box;
        float zoom;
        /// <summary>
        /// Index of the next box to print; it goes back to 0 after the last page, so the next print
        /// job starts again at the first box.
        /// </summary>
        int p;

        /// <summary>
        /// Page margin: inset once left and right and twice top and bottom; the preview multiplies
        /// it by zoom.
        /// </summary>
        int space;

        public Lpreview(Drawing draw)
        {
            drawing = null; totalPage = 0; currentPage = 0; lis_box = new List<Box2D>();
            zoom = 1f;
            p = 0;
            this.space = 15;
            
            drawing = draw;
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; it also wires panel painting and PrintPage, which do all the drawing.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Lpreview));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.button_print = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.comboBox_zoom = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.label1 = new System.Windows.Forms.ToolStripLabel();
            this.comboBox_printer = new System.Windows.Forms.ToolStripComboBox();
            this.label2 = new System.Windows.Forms.ToolStripLabel();
            this.comboBox_pageSize = new System.Windows.Forms.ToolStripComboBox();
            this.comboBox_landscape = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.comboBox_pages = new System.Windows.Forms.ToolStripComboBox();
            this.button_next = new System.Windows.Forms.ToolStripButton();
            this.label_page = new System.Windows.Forms.ToolStripLabel();
            this.button_back = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripComboBox_color = new System.Windows.Forms.ToolStripComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.printDoc1 = new System.Drawing.Printing.PrintDocument();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolStrip1.BackgroundImage")));
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.button_print,
            this.toolStripButton1,
            this.comboBox_zoom,
            this.toolStripSeparator1,
            this.label1,
            this.comboBox_printer,
            this.label2,
            this.comboBox_pageSize,
            this.comboBox_landscape,
            this.toolStripLabel1,
            this.comboBox_pages,
            this.button_next,
            this.label_page,
            this.button_back,
            this.toolStripLabel2,
            this.toolStripComboBox_color});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1066, 35);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // button_print
            // 
            this.button_print.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_print.Image = ((System.Drawing.Image)(resources.GetObject("button_print.Image")));
            this.button_print.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.button_print.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.button_print.Name = "button_print";
            this.button_print.Size = new System.Drawing.Size(52, 32);
            this.button_print.Text = "Print";
            this.button_print.Click += new System.EventHandler(this.button_print_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 32);
            this.toolStripButton1.Text = "Fit";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // comboBox_zoom
            // 
            this.comboBox_zoom.AutoSize = false;
            this.comboBox_zoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_zoom.Items.AddRange(new object[] {
            "Fit",
            "50%",
            "75%",
            "100%",
            "125%",
            "150%",
            "200%"});
            this.comboBox_zoom.Name = "comboBox_zoom";
            this.comboBox_zoom.Size = new System.Drawing.Size(60, 25);
            this.comboBox_zoom.ToolTipText = "Zoom";
            this.comboBox_zoom.SelectedIndexChanged += new System.EventHandler(this.comboBox_zoom_SelectedIndexChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 35);
            // 
            // label1
            // 
            this.label1.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 32);
            this.label1.Text = "Printer";
            // 
            // comboBox_printer
            // 
            this.comboBox_printer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_printer.DropDownWidth = 220;
            this.comboBox_printer.Name = "comboBox_printer";
            this.comboBox_printer.Size = new System.Drawing.Size(200, 35);
            this.comboBox_printer.ToolTipText = "Printer";
            this.comboBox_printer.SelectedIndexChanged += new System.EventHandler(this.comboBox_printer_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 32);
            this.label2.Text = "Paper";
            // 
            // comboBox_pageSize
            // 
            this.comboBox_pageSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_pageSize.DropDownWidth = 140;
            this.comboBox_pageSize.Name = "comboBox_pageSize";
            this.comboBox_pageSize.Size = new System.Drawing.Size(98, 35);
            this.comboBox_pageSize.ToolTipText = "Paper size";
            this.comboBox_pageSize.SelectedIndexChanged += new System.EventHandler(this.comboBox_pageSize_SelectedIndexChanged);
            // 
            // comboBox_landscape
            // 
            this.comboBox_landscape.AutoSize = false;
            this.comboBox_landscape.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_landscape.Items.AddRange(new object[] {
            "Landscape",
            "Portrait"});
            this.comboBox_landscape.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.comboBox_landscape.Name = "comboBox_landscape";
            this.comboBox_landscape.Size = new System.Drawing.Size(55, 25);
            this.comboBox_landscape.ToolTipText = "Orientation";
            this.comboBox_landscape.SelectedIndexChanged += new System.EventHandler(this.comboBox_landscape_SelectedIndexChanged);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(56, 32);
            this.toolStripLabel1.Text = "Pages";
            // 
            // comboBox_pages
            // 
            this.comboBox_pages.AutoSize = false;
            this.comboBox_pages.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_pages.Items.AddRange(new object[] {
            "Auto",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6"});
            this.comboBox_pages.Name = "comboBox_pages";
            this.comboBox_pages.Size = new System.Drawing.Size(55, 25);
            this.comboBox_pages.ToolTipText = "Pages";
            this.comboBox_pages.SelectedIndexChanged += new System.EventHandler(this.comboBox_pages_SelectedIndexChanged);
            // 
            // button_next
            // 
            this.button_next.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.button_next.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.button_next.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_next.Image = ((System.Drawing.Image)(resources.GetObject("button_next.Image")));
            this.button_next.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.button_next.Margin = new System.Windows.Forms.Padding(0, 1, 10, 2);
            this.button_next.Name = "button_next";
            this.button_next.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.button_next.Size = new System.Drawing.Size(23, 32);
            this.button_next.Text = ">";
            this.button_next.ToolTipText = "Next page";
            this.button_next.Click += new System.EventHandler(this.button_next_Click);
            // 
            // label_page
            // 
            this.label_page.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.label_page.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_page.Name = "label_page";
            this.label_page.Size = new System.Drawing.Size(28, 32);
            this.label_page.Text = "1/1";
            // 
            // button_back
            // 
            this.button_back.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.button_back.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.button_back.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_back.Image = ((System.Drawing.Image)(resources.GetObject("button_back.Image")));
            this.button_back.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.button_back.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.button_back.Name = "button_back";
            this.button_back.Size = new System.Drawing.Size(23, 32);
            this.button_back.Text = "<";
            this.button_back.ToolTipText = "Previous page";
            this.button_back.Click += new System.EventHandler(this.button_back_Click);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(56, 32);
            this.toolStripLabel2.Text = "Color";
            // 
            // toolStripComboBox_color
            // 
            this.toolStripComboBox_color.AutoSize = false;
            this.toolStripComboBox_color.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox_color.Items.AddRange(new object[] {
            "Black",
            "White",
            "Color"});
            this.toolStripComboBox_color.Name = "toolStripComboBox_color";
            this.toolStripComboBox_color.Size = new System.Drawing.Size(55, 25);
            this.toolStripComboBox_color.ToolTipText = "Color mode";
            this.toolStripComboBox_color.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox_color_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.Color.AliceBlue;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(70, 37);
            this.panel1.Margin = new System.Windows.Forms.Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(927, 600);
            this.panel1.TabIndex = 2;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // printDoc1
            // 
            this.printDoc1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDoc1_PrintPage);
            // 
            // Lpreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.ClientSize = new System.Drawing.Size(1066, 687);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MinimumSize = new System.Drawing.Size(600, 399);
            this.Name = "Lpreview";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Print Preview";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Lpreview_FormClosed);
            this.Load += new System.EventHandler(this.Lpreview_Load);
            this.Scroll += new System.Windows.Forms.ScrollEventHandler(this.Lpreview_Scroll);
            this.Resize += new System.EventHandler(this.Lpreview_Resize);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }

        //得到所有的打印机
        public List<string> GetLocalPrinters()
        {
            // The current printer goes first and installed printers are added without duplicates,
            // so index 0 (selected on load) is always the current printer.
            List<string> fPrinters = new List<string>();

            fPrinters.Add(DefaultPrinter());
            foreach (String fPrinterName in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                if (!fPrinters.Contains(fPrinterName))
                    fPrinters.Add(fPrinterName);
            }
            return fPrinters;
        }
        //得到所有的纸张
        public List<string> GetPaperSizes()
        {
            List<string> pgNames = new List<string>();
            foreach (PaperSize pgSize in printDoc1.PrinterSettings.PaperSizes)
            {
                // Stops once more than 15 names are collected, so the list holds at most 16 names.
                if (pgNames.Count > 15) { break; }
                if (!pgNames.Contains(pgSize.PaperName))
                    pgNames.Add(pgSize.PaperName);
            }
            // Resets the selection to the printer's own default paper, which the printer handler
            // then selects in the combo.
            printDoc1.DefaultPageSettings.PaperSize = printDoc1.PrinterSettings.DefaultPageSettings.PaperSize;
            return pgNames;
        }
        //打印方向
        public int GetPaperWidth(bool mm = true)
        {
            PaperSize ps = printDoc1.DefaultPageSettings.PaperSize;
            // PaperSize is in hundredths of an inch and is always portrait, so landscape swaps the
            // sides. In mm, A4's 827 becomes 827/100*25.4 = 210.
            int width = printDoc1.DefaultPageSettings.Landscape ? ps.Height : ps.Width;
            if (mm) width = (int)(width / 100f * 25.4f);
            return width;
        }

        public int GetPaperHeight(bool mm = true)
        {
            PaperSize ps = printDoc1.DefaultPageSettings.PaperSize;
            int height = printDoc1.DefaultPageSettings.Landscape ? ps.Width : ps.Height;
            if (mm) height = (int)(height / 100f * 25.4f);
            return height;
        }
        //打印
        private void printDoc1_PrintPage(object sender, PrintPageEventArgs e)
        {
            int marginX = (int)printDoc1.DefaultPageSettings.HardMarginX;
            // The printer Graphics origin sits at the hard margin, so the margin is subtracted to
            // place the page relative to the physical sheet edge.
            int marginY = (int)printDoc1.DefaultPageSettings.HardMarginY;

            Rectangle rect = e.PageBounds;
            rect = new Rectangle(space - marginX, space * 2 - marginY, rect.Width - space * 2, rect.Height - space * 4);
            GLDraw.PageBox = rect;
            GLDraw.ViewBox = lis_box[p++];
            GLDraw.Draw(e.Graphics);
            
            // More pages are requested until every box is printed; p is then reset for the next
            // job.
            if (p == lis_box.Count)
            {
                e.HasMorePages = false;
                p = 0;
            }
            else e.HasMorePages = true;
        }
        //打印 背景
        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            if (lis_box.Count == 0) return;
            // The margin is scaled like the panel so the preview keeps the printed proportions.
            int space = (int)(this.space * zoom);
            Rectangle rect = panel1.ClientRectangle;
            rect = new Rectangle(space, space * 2, rect.Width - space * 2, rect.Height - space * 4);
            GLDraw.PageBox = rect;
            GLDraw.ViewBox = lis_box[currentPage];
            GLDraw.Draw(e.Graphics);
        }
        //设置打印
        public void SetPanelSize(bool refresh = false)
        {
            // Index -1 or 0 means Fit: the zoom is the smaller of form-width/paper-width and
            // (form-height-75)/paper-height, in pixels per hundredth of an inch. For a 1066x687
            // form with A4 landscape (1169x827): min(0.912, 0.74) = 0.74.
            if (comboBox_zoom.SelectedIndex == -1 || comboBox_zoom.SelectedIndex == 0)
            {
                float barWidth = this.Width * 1f / GetPaperWidth(false);
                float barHeight = (this.Height - 75) * 1f / GetPaperHeight(false);
                zoom = Math.Min(barWidth, barHeight);
            }
            else 
            {
                // "125%" becomes 125, then zoom 1.25; at 100% one pixel equals one hundredth of an
                // inch.
                int param1 = int.Parse(comboBox_zoom.SelectedItem.ToString().Replace("%", ""));//缩放%
                zoom = param1 / 100f;
            }

            int newWidth = (int)(GetPaperWidth(false) * zoom),
                newHeight = (int)(GetPaperHeight(false) * zoom);

            // Skips the work when the size is unchanged, unless refresh forces re-centring.
            if (panel1.Width == newWidth && panel1.Height == newHeight && !refresh) return;
            panel1.Width = (int)(GetPaperWidth(false) * zoom);
            panel1.Height = (int)(GetPaperHeight(false) * zoom);

            // The defaults keep the panel just below the 35-pixel toolstrip when it is larger than
            // the form.
            int x0 = 11,
                y0 = 37;

            if (this.Width > panel1.Width) x0 = (this.Width - panel1.Width) / 2;
            if (this.Height - 75 > panel1.Height) y0 = Math.Max(37, (this.Height - 37 - panel1.Height) / 2);
            panel1.Location = new Point(x0, y0);
            panel1.Invalidate();
        }
        //获取当前打印机
        public string DefaultPrinter()
        {
            return printDoc1.PrinterSettings.PrinterName;
        }

        private void Lpreview_Load(object sender, EventArgs e)
        {
            //加载打印机
            foreach (var item in GetLocalPrinters()) comboBox_printer.Items.Add(item);
            // This fires the printer handler, which fills the paper list and, through the paper
            // handler, computes boxes and sizes the panel.
            comboBox_printer.SelectedIndex = 0;

            //加载打印颜色
            toolStripComboBox_color.SelectedIndex = 0;

            //加载纸张
            printDoc1.DefaultPageSettings.Landscape = true;
            // Landscape is set first, so this selection sees no change and only sizes the panel.
            comboBox_landscape.SelectedIndex = 0;
            comboBox_zoom.SelectedIndex = 0;
            comboBox_pages.SelectedIndex = 0;
            // Computes the boxes for Auto (index 0) and then rebuilds the draw data.
            CalPrintBox(comboBox_pages.SelectedIndex);
            LoadLiang();
        }
        //计算打印
        public void CalPrintBox(int pages = 0)
        {
            if (lis_box != null) lis_box.Clear();
            else lis_box = new List<Box2D>();
            Box2D box = drawing.AllBox;
            // The bottom edge is pushed 100 units lower; in view type 1 it is taken from the last
            // GujinC item instead.
            double X1 = box.X1, X2 = box.X2, Y2 = box.Y2, Y1 = box.Y1 - 100d;

            if (LiangGC.ViewType == 1)
            {
                var gjcs = LiangGC.ListGJCeShi.OfType<GujinC>().ToList();
                Y1 = gjcs.Last().DBox().Y1 - 100d;
            }
            double XSpace = X2 - X1, YSpace = Y2 - Y1;
            double PaperWidth = GetPaperWidth(true), PaperHeight = GetPaperHeight(true);
            int totalPage = 1;
            // Auto mode: a page covers the full height at paper aspect times 2; if that needs more
            // than one page, the factor drops to 1.5. Example: YSpace 100, A4 landscape 297x210,
            // XSpace 1000: 282.9 wide gives 4 pages, so 212.1 wide gives 5 pages.
            if (pages == 0 || pages == -1)
            {
                double _width = YSpace * PaperWidth * 2d / PaperHeight;
                totalPage = (int)Math.Ceiling(XSpace / _width);
                if (totalPage > 1)
                {
                    _width = YSpace * PaperWidth * 1.5d / PaperHeight;
                    totalPage = (int)Math.Ceiling(XSpace / _width);
                }
            }
            else totalPage = pages;
            // The overlap is YSpace/21.
            double space = 0.047619047619047616 * YSpace;
            // Each box starts width-space after the previous one, so neighbours overlap by space.
            // The first box begins space before X1 and the last ends space after X2.
            double width = (XSpace + (totalPage + 1) * space) / totalPage;
            for (int i = 1; i <= totalPage; i++)
            {
                double X1_1 = X1 - space + (i - 1) * (width - space);

                Box2D _box = new Box2D(X1_1, Y1, X1_1 + width, Y2);
                lis_box.Add(_box);
            }
            // The ratio of the box aspect to the paper aspect. The draw data is rebuilt only when
            // it differs from the stored LiangGC.bili.
            double proportion = width * PaperHeight / (YSpace * PaperWidth);
            if (LiangGC.bili != proportion)
            {
                LiangGC.bili = proportion;
                LoadLiang();
            }
            this.totalPage = totalPage;
            // The page index is reset because the old index may exceed the new count.
            currentPage = 0;
            SetPageLabel();
            panel1.Invalidate();
        }
    
        //计算标注
        public void LoadLiang()
        {
            DataBuffer.StartData();
            Code.CommonClass.StartDraw(drawing);
            // Each item re-emits its graphics into the started DataBuffer.
            foreach (var item in drawing.ToList())
            {
                item.DrawShow(false);
            }

            // ToList takes a separate list before EndData, so GLDraw keeps the data after
            // buffering ends.
            GLDraw.DataS = DataBuffer.DataS.ToList();
            DataBuffer.EndData();
        }

        private void Lpreview_Resize(object sender, EventArgs e)
        {
            // With refresh, the panel is re-centred even when its size is unchanged.
            SetPanelSize(true);
        }

        private void Lpreview_Scroll(object sender, ScrollEventArgs e)
        {
            panel1.Invalidate();
        }
        //关闭打印
        private void Lpreview_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Restores the scale that CalPrintBox changed for paging.
            LiangGC.bili = 1;
        }

        private void button_print_Click(object sender, EventArgs e)
        {
            // Any exception from printing is caught and ignored, so the form stays open.
            try
            {
                printDoc1.Print();
            }
            catch { }
        }

        private void button_back_Click(object sender, EventArgs e)
        {
            if (currentPage <= 0) return;
            currentPage--;
            panel1.Invalidate();
            SetPageLabel();
        }

        private void button_next_Click(object sender, EventArgs e)
        {
            if (currentPage >= lis_box.Count - 1) return;
            currentPage++;
            panel1.Invalidate();
            SetPageLabel();
        }

        public void SetPageLabel()
        {
            // The page number is shown 1-based.
            label_page.Text = (currentPage + 1) + "/" + totalPage;
        }
        //切换
        private void comboBox_printer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the printer changes the available paper sizes, so the list is rebuilt.
            printDoc1.DefaultPageSettings.PrinterSettings.PrinterName = comboBox_printer.SelectedItem.ToString();
            comboBox_pageSize.Items.Clear();
            foreach (var item in GetPaperSizes()) comboBox_pageSize.Items.Add(item);
            // Selecting the default paper fires the paper handler, which recomputes the boxes.
            comboBox_pageSize.SelectedItem = printDoc1.DefaultPageSettings.PaperSize.PaperName;
        }

        private void comboBox_pages_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For Auto (0), totalPage is already at least 1, so it always recomputes. Choosing a
            // count equal to the current total does nothing.
            if (totalPage != comboBox_pages.SelectedIndex)
            {
                currentPage = 0;
                CalPrintBox(comboBox_pages.SelectedIndex);
            }
        }

        private void comboBox_pageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            string name = comboBox_pageSize.SelectedItem as string;
            PaperSize ps = null;
            foreach (PaperSize item in printDoc1.PrinterSettings.PaperSizes)
            {
                // The first paper with a matching name is used; if none matches, nothing changes.
                if (item.PaperName == name) { ps = item; break; }
            }
            if (ps == null) return;
            printDoc1.DefaultPageSettings.PaperSize = ps;
            CalPrintBox(comboBox_pages.SelectedIndex);
            SetPanelSize();
        }

        private void comboBox_landscape_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool isLand = printDoc1.DefaultPageSettings.Landscape;
            // Index 0 is landscape and 1 is portrait. The boxes are recomputed only when the
            // orientation actually changes, but the panel is always resized.
            bool landscape = comboBox_landscape.SelectedIndex == 0 ? true : false;
            if (isLand != landscape)
            {
                printDoc1.DefaultPageSettings.Landscape = landscape;
                CalPrintBox(comboBox_pages.SelectedIndex);
            }
            SetPanelSize();
        }

        private void comboBox_zoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetPanelSize();
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // Selecting Fit fires the zoom handler; if Fit is already selected, nothing happens.
            if (comboBox_zoom.SelectedIndex != 0) comboBox_zoom.SelectedIndex = 0;
        }

        private void toolStripComboBox_color_SelectedIndexChanged(object sender, EventArgs e)
        {
            GLDrawColorMode GLDrawColorMode = GLDrawColorMode.Black;
            int ind = toolStripComboBox_color.SelectedIndex;
            if (ind == 1) GLDrawColorMode = GLDrawColorMode.White;
            else if (ind == 2) GLDrawColorMode = GLDrawColorMode.Cololr;
            // Unchanged modes skip the costly data rebuild.
            if (GLDraw.ColorMode == GLDrawColorMode) return;
            GLDraw.ColorMode = GLDrawColorMode;
            LoadLiang();
            panel1.Invalidate();
        }
    }
}
