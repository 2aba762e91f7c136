/*
 * Prints a titled index of label and number pairs, laid out in up to three columns per page,
 * through the WinForms print dialog and print preview. PrintPriview stores the title and two
 * parallel lists and sets a centred, ellipsis-trimmed string format. It shows the print dialog,
 * wires the page handler and, on OK, opens a maximized preview whose zoom follows the mouse wheel.
 * The page handler advances the shared currentRow counter across pages and resets it after the
 * last page, so a later render starts from the first entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;

namespace DataTables
{
    public class Print_Index
    {
        #region 定义局部变量

        PrintDocument pdDocument = new PrintDocument();     //打印文档
        PageSetupDialog dlgPageSetup = new PageSetupDialog();       //页面设置
        PrintDialog dlgPrint = new PrintDialog();                   //打印内容
        PrintPreviewDialog dlgPrintPreview = new PrintPreviewDialog();   //打印预览

        String xm_bw;
        /// <summary>
        /// Entry i is drawn from lis1[i] and lis2[i], so lis2 needs at least as many items as lis1.
        /// </summary>
        List<String> lis1;
        List<int> lis2;
        Pen Pen = new Pen(Brushes.Blue, 0.5f);  //print笔
        SolidBrush DrawBrush = new SolidBrush(Color.Black);//print笔
        SolidBrush DrawBrush1 = new SolidBrush(Color.FromArgb(150, 150, 150));//标题笔刷
        StringFormat StrFormat = new StringFormat();//   实例化string 类型

        //绘图初始数据
        int PLeft;
        int PTop;
        /// <summary>
        /// Rows stop once their Y passes PHeigh minus this bottom margin.
        /// </summary>
        float PBottom;
        int PWidth;
        int PHeigh;
        /// <summary>
        /// Preview zoom factor, changed by mouse wheel steps of 0.1.
        /// </summary>
        float zoo = 1.0f;//缩放
        //绘图变量
        int currentRow = 0;

        #endregion
        //初始化
        public void PrintPriview(String xm_bw, List<String> lis1, List<int> lis2)
        {
            try
            {
                //元素赋值
                this.xm_bw = xm_bw;
                this.lis1 = lis1;
                this.lis2 = lis2;
                //打印字符串的格式
                #region 设置字符格式
                StrFormat.Alignment = StringAlignment.Center;
                StrFormat.LineAlignment = StringAlignment.Center;
                StrFormat.Trimming = StringTrimming.EllipsisCharacter;
                #endregion
                #region 工具打印预览
                dlgPrint.Document = pdDocument;		//把打印内容指向PrintDocument控件
                dlgPrint.AllowSomePages = true;		//允许打印页数
                dlgPrint.AllowSelection = true;		//允许选择打印页数
                // The result is only checked later, so the icon, page settings and handler are set
                // up even if the dialog is cancelled.
                DialogResult DR = dlgPrint.ShowDialog();		//开户打印内容设置窗口
                //判断文件是否存在
                string iconPath = Application.StartupPath + "\\Resources\\MainIcon.ico";
                if (System.IO.File.Exists(iconPath)) dlgPrintPreview.Icon = new Icon(iconPath);
                dlgPageSetup.Document = pdDocument; //把打印页面指向PrintDocument控件
                pdDocument.DefaultPageSettings = dlgPageSetup.PageSettings;		//使用页面设置
                //绘图初始化
                PLeft = 40;
                PTop = 80;
                PBottom = 60;
                PWidth = pdDocument.DefaultPageSettings.Bounds.Width;
                PHeigh = pdDocument.DefaultPageSettings.Bounds.Height;

                // Removing before adding keeps exactly one subscription when PrintPriview runs
                // again on the same instance. A duplicate would draw each page twice and advance
                // currentRow twice.
                pdDocument.PrintPage -= new PrintPageEventHandler(dgvPrinter_PrintPage);
                pdDocument.PrintPage += new PrintPageEventHandler(dgvPrinter_PrintPage);	//打印时的函数
                pdDocument.DocumentName = "导联采样索引图";			//文件名称
                //打印预览
                dlgPrintPreview.MouseWheel -= dlgPrintPreview_MouseWheel;
                dlgPrintPreview.MouseWheel += dlgPrintPreview_MouseWheel;
                if (DR == DialogResult.OK)
                {
                    dlgPrintPreview.Document = pdDocument;		//把打印预览指向PrintDocument控件
                    dlgPrintPreview.WindowState = FormWindowState.Maximized;	//最大化放式显示
                    dlgPrintPreview.PrintPreviewControl.Zoom = 1.0;
                    dlgPrintPreview.ShowDialog();
                }
                #endregion
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message + " 未打开应用程序");
            }
        }

        #region 打印预览滚轮控制缩放比例
        void dlgPrintPreview_MouseWheel(object sender, MouseEventArgs e)
        {
            int rollcount = e.Delta;

            // Zooming out works only while zoo is above 0.3 and zooming in only while it is below
            // 2. From 1.0, about seven notches down reach the lower stop.
            if ((rollcount < 0 && zoo > 0.3) || (rollcount > 0 && zoo < 2))
            {
                if (rollcount < 0)
                    zoo -= 0.1f;
                else
                    zoo += 0.1f;
                dlgPrintPreview.PrintPreviewControl.Zoom = zoo;
            }
        }
        #endregion

        //打印
        #region 打印函数
        /// <summary>
        /// 打印函数
        /// </summary>
        private void dgvPrinter_PrintPage(object sende, PrintPageEventArgs e)
        {
            //打印标题
            Font TitleFont = new Font("黑体", 16, FontStyle.Bold);
            // The title is centred on a point 10 px left of the page middle and 25 px above the
            // first row.
            e.Graphics.DrawString(xm_bw, TitleFont, DrawBrush, new Point(e.PageBounds.Width / 2 - 10, PTop - 25), StrFormat);
            Font Font = new Font("黑体", 12, FontStyle.Regular);

            int startX = PLeft;
            // Each column is 250 px wide, with the label at startX and the number 190 px further
            // right.
            for (int j = 0; j < 3; j++)        //列打印
            {
                int startY = PTop;
                // Rows are 35 px apart. With a page height of 1100, rows sit at Y 80 through 1025,
                // giving 28 per column and 84 per page.
                while (startY <= PHeigh - PBottom && currentRow < lis1.Count)   //行打印
                {
                    e.Graphics.DrawString(lis1[currentRow].ToString(), Font, DrawBrush, startX, startY);
                    e.Graphics.DrawString(lis2[currentRow].ToString(), Font, DrawBrush, startX + 190, startY);
                    startY += 35;

                    currentRow += 1;
                }
                startX += 250;
                // Separators are drawn only between columns, 10 px before the next column starts,
                // at X 290 and 540.
                if(j<2)
                e.Graphics.DrawLine(Pen, startX - 10, PTop, startX - 10, PHeigh - PBottom);

            }

            if (currentRow < lis1.Count)      //判断是否换页
                e.HasMorePages = true;
            else
            {
                // Resetting here lets the preview and a later print both start from the first
                // entry.
                currentRow = 0; 
                e.HasMorePages = false;          //如果行数>=总行数就打印完成，设置事件值为false
            }
            #endregion
        }
    }
}
