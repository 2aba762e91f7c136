using System;
using System.Data;
using System.Windows.Forms;

namespace CEC
{
    /// <summary>土木计算: a calculator for the arithmetic of site work; a formula is worked out as it is typed.</summary>
    public class CECForm : Form
    {
        public Publics.GlobalSetup g_setup;
        public TextBox textBox1 = new TextBox { Dock = DockStyle.Top };
        public Label label1 = new Label { Dock = DockStyle.Fill };

        public CECForm()
        {
            Text = "土木计算";
            textBox1.TextChanged += textBox1_TextChanged;
            Controls.Add(label1);
            Controls.Add(textBox1);
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            try { label1.Text = "= " + new DataTable().Compute(textBox1.Text.Replace("×", "*").Replace("÷", "/"), ""); }
            catch { label1.Text = "= ?"; }
        }
    }
}
