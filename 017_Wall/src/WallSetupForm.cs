/*
 * Lists the public text, integer, decimal and yes/no fields of a settings object as name/value
 * rows in a grid and writes the edited values back to the fields by reflection. Each of the two
 * subclasses sets a title, fills the grid from its settings object on Load and, on closing, writes
 * the grid back and serializes the object to a file under EssInfo.dqszPath. The wall form also
 * shows or hides columns of the caller's grid. The settings field has to be assigned before the
 * form is shown, since Load reads it.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Publics;

namespace Wall
{
    /// <summary>
    /// 设置窗的共用部分：设置类只有公有字段，按字段列成 名称/值 两列编辑，关闭时写回字段
    /// </summary>
    public class SetupFieldForm : Form
    {
        protected DataGridView grid = new DataGridView();
        protected Methods met = new Methods();

        public SetupFieldForm()
        {
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.RowHeadersVisible = false;
            grid.Columns.Add("name", "名称");
            grid.Columns.Add("value", "值");
            grid.Columns[0].ReadOnly = true;
            grid.Columns[1].Width = 220;
            Controls.Add(grid);
            ClientSize = new System.Drawing.Size(344, 432);
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
        }

        /// <summary>
        /// 列出文字、整数、小数、是否型的字段
        /// </summary>
        protected void ShowFields(object setup)
        {
            grid.Rows.Clear();
            foreach (FieldInfo f in setup.GetType().GetFields())
            {
                if (f.FieldType != typeof(string) && f.FieldType != typeof(int) && f.FieldType != typeof(float) && f.FieldType != typeof(bool)) continue;
                int r = grid.Rows.Add(f.Name, f.GetValue(setup));
                // The FieldInfo is kept on the row, so SaveFields writes back without matching
                // names; every row added here gets a Tag.
                grid.Rows[r].Tag = f;
            }
        }

        /// <summary>
        /// 把表中的值写回字段；不能转换的值保留原值
        /// </summary>
        protected void SaveFields(object setup)
        {
            // Commits a cell still being edited; without this the last typed value would not be
            // written back.
            grid.EndEdit();
            foreach (DataGridViewRow row in grid.Rows)
            {
                FieldInfo f = (FieldInfo)row.Tag;
                // The cell is converted from its text, so a bool row expects "True" or "False"; a
                // FormatException, such as "abc" for an int field, leaves the field unchanged.
                try { f.SetValue(setup, Convert.ChangeType("" + row.Cells[1].Value, f.FieldType)); }
                catch (FormatException) { }
            }
        }
    }

    /// <summary>
    /// 墙计算设置：编辑 w_setup，关闭时保存到 Wz_Setup.byt，并按 xsfjj、xscj 显示表格列
    /// </summary>
    public class WallSetupForm : SetupFieldForm
    {
        public WallSetup w_setup;
        public GlobalSetup g_setup;
        DataGridView dgv;

        public WallSetupForm(DataGridView dgv)
        {
            this.dgv = dgv;
            Text = "墙计算设置";
            // Fields are read when the form loads, after the caller has assigned w_setup.
            Load += delegate { ShowFields(w_setup); };
            FormClosing += new FormClosingEventHandler(WallSetupForm_FormClosing);
        }

        private void WallSetupForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveFields(w_setup);
            met.BinarySerialize(EssInfo.dqszPath + "Wz_Setup.byt", w_setup);
            // Columns 14 to 16 follow xsfjj and 17 to 22 follow xscj, so dgv needs at least 23
            // columns.
            for (int i = 14; i < 17; i++) dgv.Columns[i].Visible = w_setup.xsfjj;
            for (int i = 17; i < 23; i++) dgv.Columns[i].Visible = w_setup.xscj;
        }
    }

    /// <summary>
    /// 连梁计算设置：编辑 tb_setup，关闭时保存到 pd24.bin
    /// </summary>
    public class TieBeamSetupForm : SetupFieldForm
    {
        public TieBeamSetup tb_setup;
        public GlobalSetup g_setup;

        public TieBeamSetupForm()
        {
            Text = "连梁计算设置";
            Load += delegate { ShowFields(tb_setup); };
            // Same order as the wall form: write the grid back, then save the settings to
            // pd24.bin.
            FormClosing += delegate { SaveFields(tb_setup); met.BinarySerialize(EssInfo.dqszPath + "pd24.bin", tb_setup); };
        }
    }
}
