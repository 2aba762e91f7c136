/*
 * Lists the segments between break lines and hands the chosen one to the owning FormLiang. The
 * list has count + 1 entries, and the first is preselected. OK, Enter and double-click all run the
 * same handler, which passes the zero-based index to ToTable and then closes.
 */
using System;
using System.Windows.Forms;

namespace Beam
{
    /// <summary>
    /// 分段统计：n 条断筋线把梁分成 n+1 段，选中一段后由 FormLiang.ToTable 统计该段
    /// </summary>
    public class FormFD : Form
    {
        ListBox listBox_fd = new ListBox();
        Button button_ok = new Button();

        public FormFD(int count)
        {
            Text = "分段统计";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ClientSize = new System.Drawing.Size(200, 220);
            for (int i = 0; i <= count; i++) listBox_fd.Items.Add("第" + (i + 1) + "段");
            listBox_fd.SelectedIndex = 0;
            listBox_fd.SetBounds(10, 10, 180, 165);
            button_ok.Text = "确定";
            button_ok.SetBounds(60, 185, 80, 25);
            button_ok.Click += button_ok_Click;
            listBox_fd.DoubleClick += button_ok_Click;
            Controls.Add(listBox_fd);
            Controls.Add(button_ok);
            AcceptButton = button_ok;
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            if (listBox_fd.SelectedIndex < 0) return;
            // Without a FormLiang owner the dialog still closes with OK, but nothing is tabulated.
            FormLiang fl = Owner as FormLiang;
            DialogResult = DialogResult.OK;
            if (fl != null) fl.ToTable(listBox_fd.SelectedIndex);
            Close();
        }
    }
}
