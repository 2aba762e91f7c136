using System;
using System.Windows.Forms;
using Publics;

namespace UI
{
    /// <summary>
    /// 检查更新: shows the update text (EssInfo.upInfo) and 下载更新, which asks the update service
    /// (EssInfo.ser) for the new version; without an update row it says so and downloads nothing.
    /// </summary>
    public class UpDateForm : Form
    {
        public EssInfo essInfo;
        public Label label1 = new Label { Dock = DockStyle.Fill };
        public Button button1 = new Button { Text = "下载更新", Dock = DockStyle.Bottom };

        public UpDateForm()
        {
            Text = "检查更新";
            label1.Text = EssInfo.upInfo;
            button1.Click += button1_Click;
            Controls.Add(label1);
            Controls.Add(button1);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (EssInfo.ser.hqgxxx().Rows.Count == 0)
            {
                MessageBox.Show("更新服务器没有提供新版本，下载未完成。", "下载更新", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            essInfo.update = DateTime.Now.ToOADate();
            Close();
        }
    }
}
