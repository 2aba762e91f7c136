/*
 * Renumbers CAD text entities one at a time. The user picks texts in turn, each becomes prefix +
 * number + suffix, and the number grows by the step after every pick. 输入框 builds the labelled
 * input column and button used by such tool windows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Publics;
using ToCAD;

namespace Tool
{
    /// <summary>自动递增编号：依次点选文字（回车结束），每个改为 前缀+编号+后缀，编号每次加步长。</summary>
    public class AscendNumber : Form
    {
        public GlobalSetup g_setup;
        TextBox[] tb;

        public AscendNumber()
        {
            Text = "自动递增编号";
            tb = 输入框(this, new[] { "前缀", "起始编号", "步长", "后缀" }, new[] { "", "1", "1", "" }, "点选编号", button1_Click);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Acad ac = new Acad();
            if (!ac.ConnectCAD(g_setup)) return;
            int n = ac.TextToInt(tb[1].Text), bc = ac.TextToInt(tb[2].Text);
            // The prompt shows the number about to be written. The loop ends when nothing is
            // picked or the pick has no text. Prefix "KZ", start 1 and step 2 give KZ1, KZ3 and
            // KZ5, and leave 7 in the start box.
            for (Entity t = Utility.GetEntity("选择编号文字" + n); t != null && t.TextString != null; t = Utility.GetEntity("选择编号文字" + n))
            {
                t.TextString = tb[0].Text + n + tb[3].Text;
                n += bc;
            }
            //下次接着编
            tb[1].Text = "" + n;
            ac.SetWindow(1);
        }

        /// <summary>工具窗口的一列输入框（标题、默认值）和一个按钮。</summary>
        internal static TextBox[] 输入框(Form f, string[] bt, string[] mr, string an, EventHandler click)
        {
            // bt and mr are read in step, so mr needs at least as many entries as bt. The boxes
            // come back in bt order, which is why tb[0] is the prefix.
            TextBox[] tb = new TextBox[bt.Length];
            for (int i = 0; i < bt.Length; i++)
            {
                f.Controls.Add(new Label { Text = bt[i], Location = new Point(12, 15 + i * 27), AutoSize = true });
                tb[i] = new TextBox { Text = mr[i], Location = new Point(80, 12 + i * 27), Width = 120 };
                f.Controls.Add(tb[i]);
            }
            Button b = new Button { Text = an, Location = new Point(80, 12 + bt.Length * 27), Size = new Size(120, 25) };
            b.Click += click;
            f.Controls.Add(b);
            f.ClientSize = new Size(215, 45 + bt.Length * 27);
            f.TopMost = true;
            return tb;
        }
    }
}
