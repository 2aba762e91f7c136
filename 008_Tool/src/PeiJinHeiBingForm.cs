/*
 * Gives the merge of reinforcement labels a small window. The button connects to CAD and passes
 * this window's progress bar and label to Acad.peijinbiaozhuhebing, which reports its progress
 * through them. SetWindow(1) is then called.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Publics;

namespace Tool
{
    /// <summary>配筋标注合并：选择标注后合并，进度显示在本窗口。</summary>
    public class PeiJinHeiBingForm : Form
    {
        ProgressBar progressBar1 = new ProgressBar();
        Label label1 = new Label();
        Button button1 = new Button();

        public PeiJinHeiBingForm()
        {
            Text = "配筋标注合并";
            // Keeps the progress visible above other windows while the merge runs.
            TopMost = true;
            ClientSize = new Size(300, 70);
            progressBar1.SetBounds(12, 10, 276, 20);
            label1.SetBounds(12, 42, 180, 20);
            button1.SetBounds(208, 38, 80, 25);
            button1.Text = "选择标注";
            button1.Click += new EventHandler(button1_Click);
            Controls.AddRange(new Control[] { progressBar1, label1, button1 });
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Acad ac = new Acad();
            // Connects without passing a GlobalSetup; if the connection fails, nothing else runs.
            if (!ac.ConnectCAD()) return;
            ac.peijinbiaozhuhebing(progressBar1, label1);
            ac.SetWindow(1);
        }
    }
}
