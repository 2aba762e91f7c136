/*
 * Edits the settings for a run of numbered sign cards, then previews and prints them ten per page.
 * Load copies the shared TableSetup into the text boxes, and closing writes them back and
 * serializes it to XML. The preview button reads the fields and the number range, closes the form,
 * and hooks dgvPrinter_PrintPage to the PrintDocument. That handler draws cards from currentRow up
 * to jsbh and keeps its position in fields between pages. t_setup must be assigned before the form
 * is shown, since Load reads it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace DataTables
{
    public partial class BarcodeCardForm : Form
    {
        public TableSetup t_setup;
        MingXiBiao mxb = new MingXiBiao();
        private PrintDocument pdDocument = new PrintDocument();
        private PageSetupDialog dlgPageSetup = new PageSetupDialog();//打印页面设置
        private PrintDialog dlgPrint = new PrintDialog();//打印设置窗体
        private PrintPreviewDialog dlgPrintPreview = new PrintPreviewDialog();//打印预览窗体

        private Pen Pen = new Pen(Brushes.Blue, 0.5f);//打印字体画笔 
        private SolidBrush DrawBrush = new SolidBrush(Color.Black);//画刷对象
        SolidBrush DrawBrush1 = new SolidBrush(Color.FromArgb(150, 150, 150));
        private StringFormat StrFormat = new StringFormat();//对象
        /// <summary>
        /// Carried across PrintPage calls, so each page resumes where the previous one stopped.
        /// </summary>
        int currentRow;  //当前打印的编号
        int currentPage=1;  //当前页码
        int totalPage=0;
        private int PLeft;//打印文本的左边界
        private int PTop;//打印文本的上边界
        private int PBottom;//打印文本的下边界
        private int PWidth;
        private int PHeigh;
        /// <summary>
        /// Starts at 1 to match the preview's initial Zoom; the wheel handler changes it in steps
        /// of 0.1.
        /// </summary>
        float zoo = 1;//打印预览中的缩放比例
        Bitmap bitmap;
        string bt, xm,bhqz;//标题，项目名称
        public BarcodeCardForm()
        {
            InitializeComponent();
        }
        private void BarcodeCardForm_Load(object sender, EventArgs e)
        {
            // A missing logo file falls back to logo.ico in the startup folder, and that fallback
            // path is stored in t_setup.
            if (!System.IO.File.Exists(t_setup.Yctm_logoPath))
                t_setup.Yctm_logoPath = Application.StartupPath + @"\logo.ico";
            pictureBox1.Image = Image.FromFile(t_setup.Yctm_logoPath);
            // An empty project name is taken to mean the settings are unset, so all four fields
            // get sample values.
            if (t_setup.Yctm_xmmc == "")
            {
                t_setup.Yctm_xmmc = "示例工程公司";
                t_setup.Yctm_btmc = "人行冲击墩";
                t_setup.Yctm_bhqz = "ZJD-";
                t_setup.Yctm_qzbh = "1-10";
            }
            textBox_xm.Text = t_setup.Yctm_xmmc;
            textBox_bt.Text = t_setup.Yctm_btmc;
            textBox_bhqz.Text = t_setup.Yctm_bhqz;
            textBox_qzbh.Text = t_setup.Yctm_qzbh;
        }
        private void BarcodeCardForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            t_setup.Yctm_xmmc = textBox_xm.Text;
            t_setup.Yctm_btmc = textBox_bt.Text;
            t_setup.Yctm_bhqz = textBox_bhqz.Text;
            t_setup.Yctm_qzbh = textBox_qzbh.Text;
            // Runs on every close, including the Close call in the preview handler, so the
            // settings are saved before the print dialog appears.
            t_setup.XmlSerialize(TableSetup.dqszPath + @"\dqdm.xml", t_setup);
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {

            string path= mxb.Open(Application.StartupPath + @"\logo目录", "标识牌logo", "JPEG|*.jpeg|ALL|*.*");
            // An empty string from Open leaves the current logo unchanged.
            if(path!="")
            {
                pictureBox1.Image = Image.FromFile(path);
                t_setup.Yctm_logoPath = path;
            }
        }
        int qsbh = 0;
        int jsbh = 0;
        private void 打印预览_Click(object sender, EventArgs e)
        {
            try
            {
                bitmap = new Bitmap(t_setup.Yctm_logoPath);
                bt = textBox_bt.Text;
                xm = textBox_xm.Text;
                bhqz = textBox_bhqz.Text;
                string hint = textBox_qzbh.Text;
                // The range is written as start-end, e.g. "1-10" gives qsbh 1 and jsbh 10; text
                // without a hyphen, or with a part that is not a number, throws here and goes to
                // the catch before the form is closed.
                string[] nums = hint.Split('-');
                qsbh = int.Parse(nums[0]);
                jsbh = int.Parse(nums[1]);
                this.Close();
                StrFormat.Alignment = StringAlignment.Center;
                StrFormat.LineAlignment = StringAlignment.Center;
                StrFormat.Trimming = StringTrimming.EllipsisCharacter;//指定如果字符串超出边界，显示带有省略号的字符串
                dlgPrint.Document = pdDocument;
                DialogResult isok = dlgPrint.ShowDialog();
                dlgPageSetup.Document = pdDocument;
                pdDocument.DefaultPageSettings = dlgPageSetup.PageSettings;
                PLeft = 40;  //设置页面左边界
                PTop = 40; //设置页面上边界
                PBottom = 60;//下边界
                PWidth = pdDocument.DefaultPageSettings.Bounds.Width;  //（根据纸张大小）设置宽度
                PHeigh = pdDocument.DefaultPageSettings.Bounds.Height;//高度
                currentRow = qsbh;           //从第几行开始打印
                // Rounds the card count up to whole pages of ten: 10 cards gives 1.0 + 0.499 =
                // 1.499, rounded to 1; 11 cards gives 1.599, rounded to 2.
                totalPage = (int)Math.Round(((jsbh-qsbh+1) / 10.0 + 0.499), 0);//(共计页码
                pdDocument.PrintPage += new PrintPageEventHandler(dgvPrinter_PrintPage);//打印
                pdDocument.DocumentName = textBox_bt.Text;
                dlgPrintPreview.MouseWheel += new MouseEventHandler(dlgPrintPreview_MouseWheel);//鼠标滚动事件

                // The preview opens only if the print dialog was confirmed; the setup above runs
                // either way.
                if (isok == DialogResult.OK)
                {
                    dlgPrintPreview.Document = pdDocument;
                    dlgPrintPreview.WindowState = FormWindowState.Maximized; //打印窗体最大化
                    dlgPrintPreview.PrintPreviewControl.Zoom = 1;//页面大小
                    dlgPrintPreview.ShowDialog();   //显示
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "检查网络是否正常打印机是否安装！");
            }
        }

        private void dlgPrintPreview_MouseWheel(object sender, MouseEventArgs e)
        {
            int mouse = e.Delta;
            // Zoom changes only inside its range: shrinking stops once zoo is at or below 0.3, and
            // growing stops once it reaches 2.
            if (mouse < 0 && zoo > 0.3 || mouse > 0 && zoo < 2)
            {
                if (mouse < 0)
                    zoo -= 0.1f;    //缩小
                else
                    zoo += 0.1f;    //放大
                dlgPrintPreview.PrintPreviewControl.Zoom = zoo;
            }
        }
        private void dgvPrinter_PrintPage(object sende, PrintPageEventArgs e)
        {
            Font HeadFont = new Font("微软雅黑", 12, FontStyle.Regular);
            Font HeadFont1 = new Font("仿宋_GB2312", 12, FontStyle.Regular);
            Font HeadFont2 = new Font("Arial", 36, FontStyle.Bold);
            Font HeadFont3 = new Font("方正小标宋简体", 10.5F, FontStyle.Regular);
            int x = 0;
            int page_i = 0, page_j = 0;
            // Draws up to ten cards per page and stops early when the range ends.
            while (x < 10 && currentRow < jsbh + 1)
            {
                // Cards fill a grid of five rows by two columns: x = 3 gives row 1, column 1, so
                // the card's left edge is 40 + 400 = 440 and its top is 40 + 220 = 260.
                page_i = x / 2;
                page_j = x % 2;
               int hy = PLeft + 400 * page_j;
                int hx = PTop + 110 * (page_i*2);
                // Numbers are padded to at least three digits, so 7 becomes "007", while 1234
                // stays "1234".
                string bh = string.Format("{0:D3}", currentRow);
                e.Graphics.DrawRectangle(Pen, hy, hx, 330, 170);
                e.Graphics.DrawImage(bitmap, hy, hx, 80, 45);
                // The item name's measured width sets the length of the underline and places the
                // title directly after the name.
                SizeF len = e.Graphics.MeasureString(xm, HeadFont);
                int width = (int)len.Width;
                e.Graphics.DrawString(xm, HeadFont, DrawBrush, hy + 90, hx + 9);
                e.Graphics.DrawLine(Pen, hy + 90, hx+27, hy + 90 + width, hx+27);
                e.Graphics.DrawString(bt, HeadFont1, DrawBrush, hy + 90 + width, hx + 10);

                e.Graphics.DrawString(bh, HeadFont2, DrawBrush, hy+25, hx+40);
                e.Graphics.DrawString("检验批：", HeadFont3, DrawBrush, hy+170, hx+35);
                e.Graphics.DrawString("验收日期：", HeadFont3, DrawBrush, hy + 170, hx + 55);
                e.Graphics.DrawString("验收人：", HeadFont3, DrawBrush, hy + 170, hx + 75);
                e.Graphics.DrawString("拌合机名称：", HeadFont3, DrawBrush, hy + 170, hx + 95);
                // The barcode text is the number prefix plus the padded number, e.g. "ZJD-007".
                mxb.DrawCode39(e.Graphics, bhqz+bh, hy + 45, hx + 115, 30);
                x++;
                currentRow++;
            }
            // currentPage is advanced before the footer is drawn, so the footer shows currentPage
            // - 1 as this page's number.
            currentPage++;
            e.Graphics.DrawString("第" + (currentPage-1) + "页 / 共" + totalPage + "页", HeadFont, DrawBrush, e.PageBounds.Width / 2 + 180, PHeigh - PBottom + 5);
            if (currentRow < jsbh + 1)  //编号未打印到结束编号时继续打印下一页
                e.HasMorePages = true;    //如果还没打印完成，设置HasMorePages为true
            else
            {
                currentPage = 1;
                currentRow = qsbh;    //每次打印完成后设置下currentRow = qsbh，才可以再次打印！
                e.HasMorePages = false;
            }
        }
    }
}
