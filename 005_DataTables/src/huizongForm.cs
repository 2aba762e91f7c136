/*
 * Lets the user pick a summary mode and enter optional comma-separated parameters. On 汇总, the
 * detail grid is converted to a DataTable, and MingXiBiao writes the chosen summary into the
 * summary grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Publics;

namespace DataTables
{
    /// <summary>
    /// 汇总料表：把明细表按所选方式汇总到汇总表。
    /// 参数栏：箍筋汇总填 箍筋标记,拉钩标记；按规格汇总填以逗号分开的规格。
    /// </summary>
    public class huizongForm : Form
    {
        public GlobalSetup g_setup;
        public TableSetup t_setup;
        public DataGridView huizongbiao;
        DataGridView dgv1;
        ComboBox fangshi = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(10, 10), Width = 200 };
        TextBox canshu = new TextBox() { Location = new Point(10, 40), Width = 200 };

        public huizongForm(DataGridView dgv1, DataGridView dgv2)
        {
            this.dgv1 = dgv1;
            huizongbiao = dgv2;
            Text = "汇总料表";
            ClientSize = new Size(220, 110);
            StartPosition = FormStartPosition.CenterParent;
            fangshi.Items.AddRange(new object[] { "合并相同数据", "箍筋汇总", "按规格汇总", "主筋汇总" });
            fangshi.SelectedIndex = 0;
            Button ok = new Button() { Text = "汇总", Location = new Point(10, 72), DialogResult = DialogResult.OK };
            ok.Click += new EventHandler(ok_Click);
            Controls.AddRange(new Control[] { fangshi, canshu, ok });
        }

        void ok_Click(object sender, EventArgs e)
        {
            // The detail grid must be a MingXiBiao or the cast throws. t_setup is copied onto it
            // first, so the summary uses this form's settings.
            MingXiBiao mxb = (MingXiBiao)dgv1;
            if (t_setup != null) mxb.t_setup = t_setup;
            System.Data.DataTable dt = mxb.DataGridViewToDataTable(dgv1);
            // "箍,拉" gives the stirrup and tie marks. A single value leaves the second mark as "",
            // and an empty box yields one empty entry.
            string[] cs = canshu.Text.Split(',');
            if (fangshi.Text == "合并相同数据") mxb.MergeSameData(dt, huizongbiao);
            else if (fangshi.Text == "箍筋汇总") mxb.GuJinHuiZong(dt, huizongbiao, cs[0], cs.Length > 1 ? cs[1] : "");
            else if (fangshi.Text == "按规格汇总") mxb.AnGuiGeHuiZong(dt, huizongbiao, new List<string>(cs));
            else mxb.ZhuJinHuiZong(dt, huizongbiao);
        }
    }
}
