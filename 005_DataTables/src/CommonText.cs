/*
 * A small topmost window that lists the lines of a text file in the program folder.
 * Double-clicking a line writes it into the current cell of the grid given at construction and
 * flags the tables as changed.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Publics;

namespace DataTables
{
    /// <summary>
    /// 常用文字：列出程序目录下 常用文字.txt 的各行，双击一行写入表格当前单元格
    /// </summary>
    public class CommonText : Form
    {
        public GlobalSetup g_setup;
        DataGridView dgv;
        ListBox list = new ListBox() { Dock = DockStyle.Fill };
        string path = Application.StartupPath + "\\常用文字.txt";

        public CommonText(DataGridView dgv)
        {
            this.dgv = dgv;
            Text = "常用文字";
            TopMost = true;
            Controls.Add(list);
            // With no file the list stays empty.
            if (File.Exists(path)) list.Items.AddRange(File.ReadAllLines(path));
            list.DoubleClick += new EventHandler(list_DoubleClick);
        }

        void list_DoubleClick(object sender, EventArgs e)
        {
            // Nothing happens without a selected line or a current cell.
            if (list.SelectedItem == null || dgv.CurrentCell == null) return;
            dgv.CurrentCell.Value = list.SelectedItem.ToString();
            TableSetup.bool_save = true;
        }
    }
}
