/*
 * Supplies the modal button that a PropertyGrid shows for properties tagged with this editor, and
 * picks a dialog by the edited property's name. For jtxs it shows Form_value and for mgcs it shows
 * MaoGuJiSuang; each returns the dialog's text, or the old value as a string when that text is
 * empty.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Floor;
namespace Pillar
{
    public class PropertyEditor : UITypeEditor
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider,
            object value)
        {
            // Needs a non-null context carrying a PropertyDescriptor, which a PropertyGrid
            // supplies when it calls the editor.
            string text1 = context.PropertyDescriptor.Name;
            if (text1 == "jtxs")
            {
                // The dialog's return code plays no part here: only listBox1's text after the form
                // closes decides the result.
                var form1 = new Form_value(context);
                form1.ShowDialog();
                if (form1.listBox1.Text != "")
                    return form1.listBox1.Text;
                return value.ToString();
            }

            if (text1 == "mgcs")
            {
                var guJiSuang1 = new MaoGuJiSuang();
                guJiSuang1.ShowDialog();
                if (guJiSuang1.textBox_mgcs.Text != "")
                    return guJiSuang1.textBox_mgcs.Text;
                return value.ToString();
            }

            // The value goes back as it came, so an int property such as ngkdtz stays an int.
            return value;
        }
    }
}
