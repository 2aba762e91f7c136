/*
 * Shows modal dialogs from the property grid and returns the text the user left in them. Each
 * branch builds its dialog, waits on ShowDialog, then reads one control. If that control is empty,
 * the current value is kept and converted to a string, so every path returns a string.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using Color = System.Drawing.Color;
using Region = System.Drawing.Region;
using StringAlignment = System.Drawing.StringAlignment;
namespace Floor
{
    #region Property  editing
    /// <summary>
    /// Modal editor that routes by property name: the start offset and embed length open a value
    /// list, the anchorage length opens the anchorage dialog, anything else keeps its value.
    /// </summary>
    public class PropertyEditor : System.Drawing.Design.UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
        public override Object EditValue(
         ITypeDescriptorContext context,
         IServiceProvider provider,
  Object value)
        {
            string PropertyName = context.PropertyDescriptor.Name;

            if (PropertyName == "BarStartOffset" || PropertyName == "SupportEmbedLength")
            {
                // The descriptor context is handed to the value list dialog.
                Form_value fm = new Floor.Form_value(context);

                fm.ShowDialog();
                // No selected item leaves the list box text empty, which falls back to the
                // existing value.
                if (fm.listBox1.Text != "")
                {
                    return fm.listBox1.Text;
                }
                else
                {
                    return value.ToString();
                }
            }
            else if (PropertyName == "AnchorLength")
            {
                MaoGuJiSuang ms = new MaoGuJiSuang();
                ms.ShowDialog();
                // The anchorage result is read from this text box after the dialog closes and is
                // returned as raw text, without parsing.
                if (ms.textBox_mgcs.Text != "")
                {
                    return ms.textBox_mgcs.Text;
                }
                else
                {
                    return value.ToString();
                }
            }
            else
            {
                // Names not matched above keep their value, in text form.
                return value.ToString();
            }
        }
    }
    #endregion
}
