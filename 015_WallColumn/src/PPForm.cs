/*
 * Dialog that names the selected bar or stirrup as a reference: on OK it builds a PiPei from the
 * name and the entity's match data, which the caller reads from Data after closing; Data stays
 * null if OK is never clicked.
 */
using System.Windows.Forms;
using Cherry;

namespace WallColumn
{
    /// <summary>一条参照（匹配）记录：名称和参照钢筋或箍筋的匹配数据（Z_Bar/GuJinData.PiPeiData）。</summary>
    public class PiPei
    {
        public string Name;
        public object[] Data;
    }

    /// <summary>设为参照：为选中的竖筋或箍筋数据取名，并选择按规格、接头（或长度）匹配。</summary>
    public class PPForm : Form
    {
        Entity E;
        TextBox T = new TextBox { Dock = DockStyle.Top };
        CheckBox C1 = new CheckBox { Dock = DockStyle.Top, Text = "按规格匹配", Checked = true };
        CheckBox C2 = new CheckBox { Dock = DockStyle.Top, Text = "按接头匹配", Checked = true };
        public PiPei Data;
        public PPForm(Entity e)
        {
            E = e;
            Text = "设为参照";
            Width = 260; Height = 160;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Button ok = new Button { Text = "确定", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            // Any entity that is not a GuJinData is cast to V_Bar, so other types throw here; C2
            // only counts for bars.
            ok.Click += (s, a) => Data = new PiPei { Name = T.Text.Trim(), Data = E is GuJinData ? (E as GuJinData).PiPeiData(C1.Checked) : ((V_Bar)E).Varc.Z_Bar.PiPeiData(C1.Checked, C2.Checked) };
            if (E is GuJinData) { C1.Text = "按长度匹配"; C2.Visible = false; }
            Controls.AddRange(new Control[] { ok, C2, C1, T });
            // Enter clicks OK, which fills Data and closes the dialog with DialogResult.OK.
            AcceptButton = ok;
        }
    }
}
