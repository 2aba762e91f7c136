/*
 * Property-grid editor that opens as a modal dialog and fills the value by picking. For
 * SelectableLayers it returns a layer name from FloorRebarPicker, and for any other property it
 * returns a float from the same picker. The active form's TopMost flag is cleared before picking
 * and set again before each return.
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
    public class PickupText : System.Drawing.Design.UITypeEditor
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
            Form form = Form.ActiveForm;
            form.TopMost = false;
            FloorRebarPicker _banjin = new FloorRebarPicker();
            string PropertyName = context.PropertyDescriptor.Name;
            if (PropertyName == "SelectableLayers")
            {
                string xz = (string)value;
                // Input longer than 50 characters is passed to the picker as an empty string.
                if (xz.Length > 50) xz = "";
                string getlinename = _banjin.PickGirderLineLayerName(xz);
                form.TopMost = true;
                return getlinename;
            }
            else
            {
                // Every property other than SelectableLayers lands here, so the result is a float,
                // not a string.
                float getvalue = _banjin.bilishiqu();
                form.TopMost = true;
                return getvalue;
            }
        }
    }
    #endregion
}
