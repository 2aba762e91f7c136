/*
 * Writes rows of strings into a new one-sheet .xls workbook, with every cell as wrapped text. The
 * file is saved under 拾取数据 next to the program, with a timestamp to the second in its name. Both
 * public methods only turn their input into a list of string arrays for Save.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Excel
{
    /// <summary>
    /// 把从CAD拾取的数据写成 Excel 表（.xls），存在程序目录的“拾取数据”文件夹，文件名带时间。
    /// </summary>
    public class Export
    {
        /// <summary>拾取表数据：表格按行列写入。</summary>
        public void CadTableDataToExcel(DataTable dt)
        {
            List<string[]> rows = new List<string[]>();
            // Each field becomes its ToString text, so DBNull values are written as empty cells.
            foreach (DataRow r in dt.Rows) rows.Add(Array.ConvertAll(r.ItemArray, v => v.ToString()));
            Save(rows, "拾取表数据");
        }

        /// <summary>拾取数据综合：每行一条，Tab 分列。</summary>
        public void CadTDataToExcel(List<string> data)
        {
            Save(data.ConvertAll(s => s.Split('\t')), "拾取数据综合");
        }

        void Save(List<string[]> rows, string name)
        {
            HSSFWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet(name);
            ICellStyle st = book.CreateCellStyle();
            st.WrapText = true;
            for (int i = 0; i < rows.Count; i++)
            {
                IRow row = sheet.CreateRow(i);
                for (int j = 0; j < rows[i].Length; j++)
                {
                    ICell c = row.CreateCell(j);
                    c.SetCellValue(rows[i][j]);
                    c.CellStyle = st;
                }
            }
            string dir = Path.Combine(Application.StartupPath, "拾取数据");
            Directory.CreateDirectory(dir);
            // Two exports of the same name within one second get the same path, and File.Create
            // then overwrites the earlier file.
            string file = Path.Combine(dir, name + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls");
            using (FileStream fs = File.Create(file)) book.Write(fs);
            MessageBox.Show("已导出到" + file, "提示");
        }
    }
}
