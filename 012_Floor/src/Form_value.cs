/*
 * Lists a property's current value and its default, without duplicates. A double-click closes the
 * form, leaving the choice in the public listBox1.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Floor
{
    /// <summary>
    /// 取值列表：列出属性的当前值和默认值，双击选定后关闭（Floor、Pillar 的 PropertyEditor 共用）
    /// </summary>
    public class Form_value : Form
    {
        public ListBox listBox1;

        /// <summary>
        /// context and its PropertyDescriptor must be non-null. The list is empty when the value is
        /// null and the property has no default.
        /// </summary>
        public Form_value(ITypeDescriptorContext context)
        {
            listBox1 = new ListBox();
            listBox1.Dock = DockStyle.Fill;
            listBox1.DoubleClick += new EventHandler(listBox1_DoubleClick);
            Controls.Add(listBox1);
            ClientSize = new System.Drawing.Size(240, 160);
            StartPosition = FormStartPosition.CenterScreen;
            Text = context.PropertyDescriptor.DisplayName;
            object value = context.PropertyDescriptor.GetValue(context.Instance);
            if (value != null) listBox1.Items.Add(value.ToString());
            DefaultValueAttribute dv = (DefaultValueAttribute)context.PropertyDescriptor.Attributes[typeof(DefaultValueAttribute)];
            // Compares by ToString text, so a default equal to the current value is not listed
            // twice.
            if (dv != null && dv.Value != null && !listBox1.Items.Contains(dv.Value.ToString())) listBox1.Items.Add(dv.Value.ToString());
        }

        private void listBox1_DoubleClick(object sender, EventArgs e)
        {
            Close();
        }
    }
}
