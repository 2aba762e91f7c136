/*
 * Shows a given text in a topmost window, in a multiline box with a vertical scrollbar that fills
 * the client area, so it can be read and copied.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Tool
{
    /// <summary>文本框窗口：显示一段文字，可复制。</summary>
    public class wenbenkuangForm : Form
    {
        public TextBox textBox1 = new TextBox();

        public wenbenkuangForm(string text)
        {
            Text = "文本";
            TopMost = true;
            ClientSize = new Size(300, 160);
            textBox1.Multiline = true;
            textBox1.ScrollBars = ScrollBars.Vertical;
            textBox1.Dock = DockStyle.Fill;
            textBox1.Text = text;
            Controls.Add(textBox1);
        }
    }
}
