using System.Windows.Forms;

namespace UI
{
    /// <summary>窗口声明: the first item of the 窗口 menu; nothing in the tree gives its text, so it shows its title and an OK button.</summary>
    public class ManifestoForm : Form
    {
        public ManifestoForm()
        {
            Text = "窗口声明";
            Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
