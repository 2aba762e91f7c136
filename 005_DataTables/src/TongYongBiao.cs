/*
 * Sets up a grid with alternating light green rows and a fixed font, and builds its columns from
 * parallel arrays of names, headers and widths. Every size is scaled by Publics.EssInfo.xtxsbl,
 * and a check box column can optionally be added at the end. A DataError handler deals with values
 * in the last column.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DataTables
{
    /// <summary>
    /// 通用表格
    /// </summary>
    public partial class TongYongBiao : E_dgv
    {
        public TongYongBiao()
        {
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(237,255,240);
            this.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.DefaultCellStyle.Font = new System.Drawing.Font("仿宋_GB2312", 10.5F);
            // Attaching any DataError handler stops the grid from showing its default error dialog
            // for bad cell values in every column.
            this.DataError += new DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
        }
        /// <summary>
        /// 创建不可排序的表格
        /// </summary>
        /// <param name="names">列名（不含 sel列,必填）</param>
        /// <param name="H_text">列标题（含 没塞选择列标题,必填）</param>
        /// <param name="widths">列宽（不含 选择列的列宽）</param>
        /// <param name="sel">是否包含塞选择的列 </param>
        public void NewTable_noSort(string[] names, string[] H_text, int[] widths, int height, int sel=0)
        {
            DataGridViewTextBoxColumn column;
            // Only names.Length - sel text columns are built, so with sel 1 the last entry of
            // names does not become a column.
            for (int i = 0; i < names.Length - sel; i++)
            {
                column = new DataGridViewTextBoxColumn();
                column.Name = names[i];
                column.HeaderText = H_text[i];
                this.Columns.Add(column);
                this.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                // A width of 100 at scale 1.25 gives 125 before ceiling.
                this.Columns[i].Width = ceiling((float)(widths[i] * Publics.EssInfo.xtxsbl), 1);
            }
            this.ColumnHeadersHeight = ceiling((float)(35 * Publics.EssInfo.xtxsbl), 1);
            this.RowHeadersWidth = ceiling((float)(40 * Publics.EssInfo.xtxsbl), 1);
            this.RowTemplate.Height = ceiling((float)(height * Publics.EssInfo.xtxsbl), 1);
            if (sel == 1)
            {
                DataGridViewCheckBoxColumn checkColumn = new DataGridViewCheckBoxColumn();
                checkColumn.HeaderText = H_text[H_text.Length-1];
                checkColumn.Width = ceiling((float)(widths[widths.Length - 1] * Publics.EssInfo.xtxsbl), 1);
                // Inserted at the last header index: with four headers and sel 1, three text
                // columns exist and the check box column becomes the fourth.
                this.Columns.Insert(H_text.Length - 1, checkColumn);
            }
        }

        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.ColumnIndex == this.ColumnCount - 1)
            {
                int rowCurrent = e.RowIndex;
                int colCurrent = this.ColumnCount - 1;
                if (rowCurrent > -1 && rowCurrent < this.RowCount)
                {
                    // A null value or any text other than "False" is replaced with "True", so the
                    // cell that raised the error ends up checked unless it already reads False.
                    if (this[colCurrent, rowCurrent].Value == null || this[colCurrent, rowCurrent].Value.ToString() != "False")
                    {
                        this[colCurrent, rowCurrent].Value ="True";
                    }
                }
            }
        }
    }
}
