/*
 * Edits one RowProp in a PropertyGrid. On OK, it writes the serialized XML into the last column of
 * every selected row, which serves as per-row property storage, and recomputes each row's height.
 * t_setup or m_setup must be set before the form loads for a default font size to be applied.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DataTables
{
    /// <summary>
    /// 行设置：编辑当前行的行属性(底色、行高、合并、字号、对齐)，确定后写入所有选中行
    /// </summary>
    public class RowSetupForm : Form
    {
        public TableSetup t_setup;
        public MB_Setup m_setup;
        E_dgv dgv;
        RowProp rp;
        PropertyGrid grid = new PropertyGrid() { Dock = DockStyle.Fill, ToolbarVisible = false };

        public RowSetupForm(E_dgv dgv)
        {
            this.dgv = dgv;
            Text = "行设置";
            ClientSize = new Size(320, 300);
            StartPosition = FormStartPosition.CenterParent;
            Button ok = new Button() { Text = "确定", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            ok.Click += new EventHandler(ok_Click);
            Controls.Add(grid);
            Controls.Add(ok);
            Load += new EventHandler(RowSetupForm_Load);
        }

        void RowSetupForm_Load(object sender, EventArgs e)
        {
            // The current row's stored properties are read first. A new RowProp is used when there
            // is no current row or nothing deserializes, taking its font size from t_setup first,
            // then from m_setup.
            if (dgv.curRow > -1) rp = dgv.XmlDeserializeRowProp("" + dgv[dgv.ColumnCount - 1, dgv.curRow].Value);
            if (rp == null)
            {
                rp = new RowProp();
                if (t_setup != null) rp.FontSize = t_setup.Hsx_ztdx;
                else if (m_setup != null) rp.FontSize = m_setup.Hsx_ztdx;
            }
            grid.SelectedObject = rp;
        }

        void ok_Click(object sender, EventArgs e)
        {
            string xml = dgv.XmlSerializeRowProp(rp);
            foreach (DataGridViewRow row in dgv.SelectedRows)
            {
                if (row.IsNewRow) continue;
                dgv[dgv.ColumnCount - 1, row.Index].Value = xml;
                dgv.SetupRowHeight(row.Index, row.Index);
            }
            TableSetup.bool_save = true;
        }
    }
}
