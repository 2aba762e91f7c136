/*
 * Shows a modal one-line input dialog built in code and returns the typed text. It returns an
 * empty string when the dialog closes any way other than OK. InputBox1 only swaps the order of the
 * title and prompt arguments before calling InputBox.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DataTables
{
    /// <summary>
    /// 输入一行文字的小对话框；取消时返回空串
    /// </summary>
    public static class InputBox
    {
        public static string ShowInputBox(string prompt, string title, string text)
        {
            Form f = new Form() { Text = title, ClientSize = new Size(320, 100), FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterScreen, MinimizeBox = false, MaximizeBox = false };
            Label lb = new Label() { Text = prompt, Location = new Point(10, 10), AutoSize = true };
            TextBox tb = new TextBox() { Text = text, Location = new Point(10, 32), Width = 300 };
            Button ok = new Button() { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(150, 64) };
            Button no = new Button() { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(235, 64) };
            f.Controls.AddRange(new Control[] { lb, tb, ok, no });
            // Enter presses 确定 and Esc presses 取消, so the dialog can be answered from the keyboard
            // alone.
            f.AcceptButton = ok; f.CancelButton = no;
            // Closing the window with its close box also gives Cancel and so "". A caller cannot
            // tell a cancelled dialog from an empty answer.
            return f.ShowDialog() == DialogResult.OK ? tb.Text : "";
        }
    }

    /// <summary>
    /// 参数先标题后提示的输入框
    /// </summary>
    public static class InputBox1
    {
        public static string ShowInputBox(string title, string prompt, string text)
        {
            return InputBox.ShowInputBox(prompt, title, text);
        }
    }
}
