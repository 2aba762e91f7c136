/*
 * Shows t_setup in a PropertyGrid, which edits that object in place. OK passes the object to
 * mingxibiao, saves it and raises the save flag. xiangmu and t_setup must be set before the form
 * is shown, because Load reads them for the title and the grid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Publics;

namespace DataTables
{
    /// <summary>
    /// 表格设置：在属性表中编辑 t_setup，确定后存入当前设置目录的 mxbsz.xml
    /// </summary>
    public class TableSetupForm : Form
    {
        public GlobalSetup g_setup;
        public TableSetup t_setup;
        public MingXiBiao mingxibiao;
        public string xiangmu = "";
        DataGridView dgv, dgv2;
        PropertyGrid grid = new PropertyGrid() { Dock = DockStyle.Fill };

        public TableSetupForm(DataGridView dgv, DataGridView dgv2)
        {
            this.dgv = dgv;
            this.dgv2 = dgv2;
            ClientSize = new Size(420, 560);
            StartPosition = FormStartPosition.CenterParent;
            Button ok = new Button() { Text = "确定", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            ok.Click += new EventHandler(ok_Click);
            Controls.Add(grid);
            Controls.Add(ok);
            Load += delegate { Text = "表格设置 " + xiangmu; grid.SelectedObject = t_setup; };
        }

        void ok_Click(object sender, EventArgs e)
        {
            if (mingxibiao != null) mingxibiao.t_setup = t_setup;
            // Saving is skipped when no settings folder path is set, but the flag below is raised
            // either way.
            if (TableSetup.dqszPath != null) t_setup.XmlSerialize(TableSetup.dqszPath + @"\mxbsz.xml", t_setup);
            TableSetup.bool_save = true;
        }
    }
}
