/*
 * Property-grid helpers: a float converter shows values with three decimals and parses typed text
 * after dropping trailing m or M, and a drop-down editor offers a fixed list of stirrup specs and
 * keeps the old value when nothing is chosen.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms.Design;

namespace WallColumn
{
    /// <summary>标高（米）在属性表中以三位小数显示，输入可带单位 m。</summary>
    public class WuliliangConverter : SingleConverter
    {
        public override object ConvertTo(ITypeDescriptorContext c, CultureInfo ci, object v, Type t)
        {
            if (t == typeof(string) && v is float) return ((float)v).ToString("0.000");
            return base.ConvertTo(c, ci, v, t);
        }
        public override object ConvertFrom(ITypeDescriptorContext c, CultureInfo ci, object v)
        {
            // Trailing m or M is stripped after trimming, so "3.5m" becomes "3.5" before it goes
            // to Cherry.ZAN.CDbl and is narrowed to float.
            if (v is string) return (float)Cherry.ZAN.CDbl(((string)v).Trim().TrimEnd('m', 'M'));
            return base.ConvertFrom(c, ci, v);
        }
    }

    /// <summary>箍筋规格在属性表中的编辑：下拉常用规格，或直接在格中输入。</summary>
    public class WanGouEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext c) { return UITypeEditorEditStyle.DropDown; }
        public override object EditValue(ITypeDescriptorContext c, IServiceProvider p, object v)
        {
            IWindowsFormsEditorService s = (IWindowsFormsEditorService)p.GetService(typeof(IWindowsFormsEditorService));
            if (s == null) return v;
            System.Windows.Forms.ListBox l = new System.Windows.Forms.ListBox();
            l.Items.AddRange(new object[] { "A8@100/200(4)", "A8@100(4)", "A10@100/200(4)", "A10@100(4)", "C8@100/200(4)", "C10@100/200(4)", "C12@100/200(4)" });
            l.Click += (a, b) => s.CloseDropDown();
            s.DropDownControl(l);
            // SelectedItem is null when the drop-down closes without a pick, so the previous value
            // is returned.
            return l.SelectedItem ?? v;
        }
    }
}
