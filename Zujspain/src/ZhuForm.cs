/*
 * Shows the stored XML of a 柱大样 in a multiline text box, and on SetValue rebuilds the 柱大样 from the
 * edited text. Assigning through the property or set_柱大样 refreshes the box, and null clears it.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace Zujspain
{
    /// <summary>
    /// 柱大样编辑窗：按 XML 编辑柱大样，SetValue 把编辑内容读回；Controls[2] 为调用者挂接的按钮
    /// </summary>
    public class ZhuForm : Form
    {
        public int 模式2;
        Label label1 = new Label();
        TextBox textBox1 = new TextBox();
        Button button1 = new Button();
        柱大样 zdy;

        public ZhuForm()
        {
            label1.Text = "柱大样";
            label1.SetBounds(8, 8, 200, 16);
            textBox1.Multiline = true;
            textBox1.ScrollBars = ScrollBars.Both;
            textBox1.SetBounds(8, 28, 304, 300);
            button1.Text = "加入";
            button1.SetBounds(112, 336, 100, 26);
            Controls.Add(label1);
            Controls.Add(textBox1);
            // The order of adding fixes the Controls indices: label 0, text box 1, button 2.
            Controls.Add(button1);
            ClientSize = new System.Drawing.Size(320, 370);
            Text = "柱大样";
        }

        public 柱大样 柱大样
        {
            get { return zdy; }
            set { zdy = value; textBox1.Text = value == null ? "" : value.XMLstring; }
        }

        public 柱大样 get_柱大样(int 模式) { return 柱大样; }

        public void set_柱大样(int 模式, 柱大样 value) { 柱大样 = value; }

        /// <summary>
        /// 读回编辑框中的柱大样
        /// </summary>
        public void SetValue()
        {
            XmlDocument doc = new XmlDocument();
            // Malformed text makes LoadXml throw an XmlException before zdy is replaced, so the
            // previous 柱大样 stays.
            doc.LoadXml(textBox1.Text);
            zdy = new 柱大样(doc.DocumentElement);
        }
    }
}
