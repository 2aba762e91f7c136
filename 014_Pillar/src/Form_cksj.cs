/*
 * Shows the computed rebar for one row of a caller's grid. When the form loads, it copies the grid
 * into a DataTable and deletes every row except the current one. It then passes that table to
 * Compute with p_setup and shows the result read-only. p_setup is read only at that point, so it
 * has to be assigned before the form is shown.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Pillar
{
    /// <summary>
    /// 查看数据：当前行按柱计算设置算出的钢筋
    /// </summary>
    public class Form_cksj : Form
    {
        public PillarSetup p_setup;
        DataGridView dgv;
        DataGridView dataGridView1 = new DataGridView();

        public Form_cksj(DataGridView dgv)
        {
            this.dgv = dgv;
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.ReadOnly = true;
            dataGridView1.AllowUserToAddRows = false;
            Controls.Add(dataGridView1);
            ClientSize = new System.Drawing.Size(640, 300);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "查看数据";
            Load += new EventHandler(Form_cksj_Load);
        }

        private void Form_cksj_Load(object sender, EventArgs e)
        {
            DataTable dt = new Publics.Methods().DataGridViewToDataTable(dgv);
            // With no current row, the first row is kept.
            int row = dgv.CurrentRow == null ? 0 : dgv.CurrentRow.Index;
            // Rows are removed from the end backwards, so each RemoveAt leaves the indexes still
            // to be visited unchanged. For example, with five rows and row 2 current, rows 4, 3, 1
            // and 0 are removed.
            for (int i = dt.Rows.Count - 1; i >= 0; i--)
                if (i != row) dt.Rows.RemoveAt(i);
            Compute compute = new Compute();
            compute.p_setup = p_setup;
            dataGridView1.DataSource = compute.ToDetaiTable(dt);
        }
    }
}
