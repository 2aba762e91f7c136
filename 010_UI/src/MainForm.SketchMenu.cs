/*
 * Handles the sketch grid's context menu (copy, delete and paste rows), saves the shared sketch
 * table to a compressed binary file, sends queued polylines to CAD, and forwards a label click to
 * the file tree. Copy fills copyDgvData, which paste later reads back. Saving merges newTable into
 * GlobalSetup.jiantu1 and then empties newTable. ToCad empties list_ToCad after drawing it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using Code;
using DataTables;
using FilesList;
using Parts;
using Publics;

namespace UI
{
    public partial class MainForm : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static MainForm()
        {
            // Runs once, before any MainForm instance exists.
            player = new System.Media.SoundPlayer();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void contextMenuStrip5_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            this.contextMenuStrip5.Close();
            string text = e.ClickedItem.Text;
            // Every menu action runs only when curCol is -1; otherwise the click does nothing.
            if (this.curCol == -1)
            {
                if (text == "复制")
                {
                    // Each copied row is kept as an ArrayList of cell values, which the paste
                    // branch reads by column index.
                    this.copyDgvData = this.DetailGrid.dgvCopySelectedRows(this.SketchGrid);
                    return;
                }

                if (text == "删除")
                {
                    foreach (DataGridViewRow dataGridViewRow in this.SketchGrid.SelectedRows)
                    {
                        // The grid's last row is never removed.
                        if (dataGridViewRow.Index != this.SketchGrid.RowCount - 1)
                        {
                            if (this.comboBox_jtfl.Text == "自定义筋")
                            {
                                this.SketchGrid.Rows.Remove(dataGridViewRow);
                            }
                            else if (this.comboBox_jtfl.Text == "常规筋图")
                            {
                                // string.Concat gives an empty string for a null cell instead of
                                // throwing.
                                string str = string.Concat(this.SketchGrid["liti", dataGridViewRow.Index].Value);
                                // Only numbers of 90000 and up can be deleted. For example, 90012
                                // asks about bmp90012.bmp in the startup folder, while 1200 shows
                                // the warning and stops the loop.
                                if (this.DetailGrid.TextToInt(str) >= 90000)
                                {
                                    DialogResult dialogResult = MessageBox.Show("是否将简图文件旁边的" + str + "图片文件也删除？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                                    if (dialogResult == DialogResult.Yes)
                                    {
                                        string bmpPath = Application.StartupPath + "\\bmp" + str + ".bmp";
                                        try
                                        {
                                            // If the delete's error dialog is cancelled, the row
                                            // is kept and the next selected row is handled.
                                            if (System.IO.File.Exists(bmpPath)) Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(bmpPath, Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);
                                        }
                                        catch (OperationCanceledException)
                                        {
                                            continue;
                                        }
                                        // The row is removed whether or not the image existed;
                                        // answering No keeps it.
                                        this.SketchGrid.Rows.Remove(dataGridViewRow);
                                    }
                                }
                                else
                                {
                                    MessageBox.Show(
                                              "编号为90000以下的为默认简图，不能删除",
                                              "简图编写 提示",
                                              MessageBoxButtons.OK,
                                              MessageBoxIcon.Asterisk);
                                    // break leaves every later selected row in place.
                                    break;
                                }
                            }
                            else
                            {
                                MessageBox.Show(
                                                "请先选择简图类型",
                                                "简图编写 提示",
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Asterisk);
                                break;
                            }
                        }
                    }
                    return;
                }
                else if (text == "粘贴" && this.copyDgvData.Count > 0)
                {
                    // With curRow 3 and two copied rows, rows 3 and 4 receive the values and the
                    // old row 3 moves to 5. Each ArrayList needs at least ColumnCount entries.
                    this.SketchGrid.Rows.Insert(this.curRow, this.copyDgvData.Count);
                    for (int i = 0; i < this.copyDgvData.Count; i++)
                    {
                        ArrayList arrayList = (ArrayList)this.copyDgvData[i];
                        for (int j = 0; j < this.SketchGrid.ColumnCount; j++)
                        {
                            this.SketchGrid[j, i + this.curRow].Value = arrayList[j];
                        }
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 保存常用简图_Click(object sender, EventArgs e)
        {
            if (this.comboBox_jtqx.Text == "粘贴添加" && this.comboBox_jtfl.Text != "自定义筋")
            {
                // The first save copies newTable whole; later saves append its rows with
                // ImportRow.
                if (GlobalSetup.jiantu1 == null && this.newTable.Rows.Count > 0)
                {
                    GlobalSetup.jiantu1 = this.newTable.Copy();
                }
                else
                {
                    foreach (object obj in this.newTable.Rows)
                    {
                        DataRow dataRow = (DataRow)obj;
                        GlobalSetup.jiantu1.ImportRow(dataRow);
                    }
                }
            }
            if (this.comboBox_jtfl.Text == "自定义筋")
            {
                // In the custom category the shared table is replaced by the grid's current
                // contents.
                GlobalSetup.jiantu1 = this.Helper.DataGridViewToDataTable(this.SketchGrid);
            }

            if (GlobalSetup.jiantu1 != null)
            {
                // ToTable returns a copy in the view's sort and filter, so compressing column 3
                // leaves GlobalSetup.jiantu1 as plain text.
                DataTable dataTable = GlobalSetup.jiantu1.DefaultView.ToTable();
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    dataTable.Rows[i][3] = this.Helper.GZipCompressString(dataTable.Rows[i][3].ToString());
                }
                // The file name is fixed, so each save overwrites the previous file.
                this.Helper.BinarySerialize(this.setPath + "\\简图1.cherry", dataTable);
                MessageBox.Show("保存成功");
                // Emptying newTable stops the same rows from being imported again on the next
                // save.
                if (this.newTable!=null)
                this.newTable.Rows.Clear();
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ToCad()
        {
            Acad acad = new Acad();
            // If the connection fails, nothing is drawn and list_ToCad is kept.
            if (!acad.ConnectCAD(null))
            {
                return;
            }
            double[] pnt = acad.ClickSelectPoint("选择插入点");
            for (int i = 0; i < this.list_ToCad.Count; i++)
            {
                // Each entry holds a number at [0]. At [1] it holds polylines joined by '+', each
                // a comma list of alternating x and y integers.
                string[] list = this.list_ToCad[i][1].Split('+');
                for (int j = 0; j < list.Length; j++)
                {
                    string[] list_F5 = list[j].Split(',');
                    double[] array = new double[list_F5.Length];
                    for (int k = 0; k < list_F5.Length; k++)
                    {
                        if (k % 2 == 0)
                        {
                            array[k] = pnt[0] + (double)(int.Parse(list_F5[k]) * 50);
                        }
                        else
                        {
                            // y is flipped around 45 and scaled by 50, and each entry sits 2250
                            // lower. For entry 1, the pair "2,45" lands at (x+100, y-2250).
                            array[k] = pnt[1] + (double)((int.Parse(list_F5[k]) - 45) * -50 - 2250 * i);
                        }
                    }
                    // The number is passed as the last argument and inside the width 20 + n/10000,
                    // so 5000 gives 20.5. int.Parse throws on non-integer text.
                    float lineG = (float)int.Parse(this.list_ToCad[i][0]);
                    acad.DrawPolyLine("", array, 20f + lineG / 10000f, 4, lineG);
                }

            }
            this.list_ToCad.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 新增栋号_Click(object sender, EventArgs e)
        {
            // The sender must be a Label; its Name is passed to FileTree.FormAdds.
            this.FileTree.FormAdds(((Label)sender).Name);
        }
    }
}
