/*
 * Extends DataGridView with the work the table forms share. Undo and redo use JSON snapshots of
 * the whole grid in temps, with tempPos marking the one shown. Edits, inserts and deletes push a
 * snapshot, first taking one of the prior state when the list is empty. The context menu is
 * rebuilt on each opening from curRow, curCol and the concrete subclass. A click stores its text
 * in ItemText, handles the shared row items here and leaves other texts there. Row properties live
 * as XML text in the last column.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Web.Script.Serialization;
using Publics;

namespace DataTables
{
    /// <summary>
    /// 表格基类：明细表、模板、加工单、通用表共用的行操作、撤销重做、右键菜单、行属性与表格文件的读写。
    /// 与 Publics.Methods 同名的辅助方法都交给 Methods 去算，两处用同一套逻辑。
    /// </summary>
    public class E_dgv : DataGridView, DataTableEvaluator
    {
        static readonly Methods M = new Methods();
        static readonly XmlSerializer rpXml = new XmlSerializer(typeof(RowProp));
        static readonly XmlSerializer etXml = new XmlSerializer(typeof(E_Table));

        public TableSetup t_setup;
        /// <summary>
        /// Row and column of the last right-click, -1 for a header; menu building, pasting and
        /// inserting act on them.
        /// </summary>
        public int curRow, curCol;
        /// <summary>
        /// bool_up is switched off while pasted or reloaded values are written and then restored;
        /// bool_cut tells a later paste whether the copied rows were cut.
        /// </summary>
        public bool bool_up, bool_cut;
        public string goujian = "";
        public RowProp rowProp;
        /// <summary>右键菜单里点中的项的文字，子类的菜单处理据此分支</summary>
        public string ItemText = "";
        public ContextMenuStrip contextMenuStrip1 = new ContextMenuStrip();
        /// <summary>是否记录撤销步骤、是否可筛选、行头是否显示行号</summary>
        public bool tempSave = true, filter = true, number = true;
        /// <summary>行属性的对齐字样，RowProp 默认 "居中"/"左"，打印用 "居中"/"靠左"/"靠右"</summary>
        public const string rLeft = "左", rRight = "右", rCenter = "中";

        /// <summary>
        /// Snapshots in order; tempPos indexes the one the grid now shows and is -1 when there are
        /// none.
        /// </summary>
        List<string> temps = new List<string>();
        int tempPos = -1;

        public E_dgv()
        {
            ContextMenuStrip = contextMenuStrip1;
            contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(contextMenuStrip1_Opening);
            contextMenuStrip1.ItemClicked += new ToolStripItemClickedEventHandler(E_dgv_ItemClicked);
            CellMouseDown += new DataGridViewCellMouseEventHandler(E_dgv_CellMouseDown);
            // The first edit on a grid with no history records the state before it, so that state
            // can be returned to by undo.
            CellBeginEdit += delegate { if (temps.Count == 0) SaveTemp(); };
            RowPostPaint += new DataGridViewRowPostPaintEventHandler(E_dgv_RowPostPaint);
        }

        #region 与 Methods 同一逻辑
        public int ceiling(double num, int intr) { return M.ceiling(num, intr); }
        public int TextToInt(string s) { return M.TextToInt(s); }
        public float TextToNum(string s) { return M.TextToNum(s); }
        public int IsNumeric(string s) { return M.IsNumeric(s); }
        public string gjgg(string s) { return M.gjgg(s); }
        /// <summary>
        /// The Methods result is turned into text by concatenation.
        /// </summary>
        public string gjgs(string s) { return "" + M.gjgs(s); }
        public string gjjb(string s) { return M.gjjb(s); }
        public string jtxs(float zj, string s) { return M.jtxs(zj, s); }
        public object BinaryDeserialize(string path) { return M.BinaryDeserialize(path); }
        public string GZipCompressString(string s) { return M.GZipCompressString(s); }
        public DataTable DataGridViewToDataTable(DataGridView dgv) { return M.DataGridViewToDataTable(dgv); }
        /// <summary>
        /// Methods.Open receives the filter before the title.
        /// </summary>
        public string Open(string dir, string title, string filter) { return M.Open(dir, filter, title); }
        public void BinarySerialize(string path, object obj) { M.BinarySerialize(path, obj); }
        public void DataTableToDataGridView(DataTable dt, DataGridView dgv) { M.DataTableToDataGridView(dt, dgv); }
        public int CeilModulus(double num, IList<int> mod) { return M.CeilModulus(num, mod); }
        #endregion

        /// <summary>
        /// 另存为: saves this grid's table (given two grids, both tables in an ArrayList) to the file
        /// chosen from path's folder and returns it, "" when cancelled; text is the filter when it holds "|", else the title.
        /// </summary>
        public string Saveas(string path, string text, DataGridView dgvA, DataGridView dgvB)
        {
            // When path has no separator, i is -1, so the folder becomes "" and the name the whole
            // path. D:\t\a.bin gives folder D:\t and name a.bin.
            int i = path.LastIndexOfAny(new[] { '\\', '/' });
            bool filter = text.Contains("|");
            // The one of title and filter that text does not fill is passed as "".
            string file = M.Saveas(path.Substring(0, Math.Max(i, 0)), filter ? "" : text, filter ? text : "", path.Substring(i + 1));
            if (file != "")
                BinarySerialize(file, dgvA == null ? (object)DataGridViewToDataTable(this) : new ArrayList { DataGridViewToDataTable(dgvA), DataGridViewToDataTable(dgvB) });
            return file;
        }

        /// <summary>GZipCompressString 的逆运算(Methods 的解压不公开，这里自备)</summary>
        public static string GZipDecompressString(string s)
        {
            // The input must be Base64 of GZip data holding UTF-8 text; text that is not Base64
            // makes Convert throw FormatException.
            using (GZipStream gz = new GZipStream(new MemoryStream(Convert.FromBase64String(s)), CompressionMode.Decompress))
            using (StreamReader sr = new StreamReader(gz, Encoding.UTF8))
                return sr.ReadToEnd();
        }

        /// <summary>算式求值，保留 n 位小数</summary>
        public string Eval(string expr, int n)
        {
            // DataTable.Compute evaluates the text in DataColumn expression syntax; Eval("2*3.5",
            // 0) gives "7", and text it cannot parse makes Compute throw.
            return Math.Round(Convert.ToDouble(new DataTable().Compute(expr, "")), n) + "";
        }

        public string ReplaceSign(string s, string oldSign, string newSign)
        {
            return s.Replace(oldSign, newSign);
        }

        #region 重量
        /// <summary>按规格(如 C12)、长度和根数算重量(kg)：米重取设置表，没有则按 0.00617d²</summary>
        public object WeightCompute(string zd, string cd, int sl)
        {
            // The first character is dropped as the grade letter, so "C12" gives "12"; a
            // one-character text is used whole.
            string zj = zd.Length > 1 ? zd.Substring(1) : zd;
            // When the setup or its table is missing, or the lookup reads as 0, the formula below
            // is used.
            float mz = t_setup != null && t_setup.Has_gjzl != null ? TextToNum("" + t_setup.Has_gjzl[zj]) : 0;
            // For a diameter of 12 this gives 0.00617 × 144 ≈ 0.888 kg per meter.
            if (mz == 0) mz = 0.00617f * TextToNum(zj) * TextToNum(zj);
            int xs = t_setup != null ? t_setup.Lb_cddwxs : 1;
            // Length times the unit factor is divided by 1000 to get meters. Length 6000 with
            // factor 1, 0.888 kg per meter and 10 bars gives about 53.31.
            return Math.Round(TextToNum(cd) * xs / 1000 * mz * sl, 2);
        }

        /// <summary>一行的总量 = 规格、长度、数量所算重量</summary>
        public void WeightCompute(DataGridView dgv, int row)
        {
            // Reads the guige, changdu and shuliang columns by name and writes zongliang, so the
            // grid needs all four columns.
            dgv["zongliang", row].Value = WeightCompute("" + dgv["guige", row].Value, "" + dgv["changdu", row].Value, TextToInt("" + dgv["shuliang", row].Value));
        }
        #endregion

        #region 行属性(存于最后一列)
        public string XmlSerializeRowProp(RowProp rp)
        {
            StringWriter sw = new StringWriter();
            rpXml.Serialize(sw, rp);
            return sw.ToString();
        }

        /// <summary>不是行属性的文字返回 null</summary>
        public RowProp XmlDeserializeRowProp(string s)
        {
            // Any text that is not RowProp XML, "" included, gives null instead of an exception.
            try { return (RowProp)rpXml.Deserialize(new StringReader(s)); }
            catch { return null; }
        }

        /// <summary>把行的高度、底色(和标题行的字号)记入该行最后一列的行属性</summary>
        public void shezhihanggeshi(DataGridView dgv, int row, object lx, object zt = null)
        {
            // An existing row property is updated, so fields not set here keep their values;
            // otherwise a new one is started.
            RowProp rp = XmlDeserializeRowProp("" + dgv[dgv.ColumnCount - 1, row].Value) ?? new RowProp();
            // The height is divided by EssInfo.xtxsbl before it is stored, and SetupRowHeight
            // multiplies it back.
            rp.RowH = ceiling(dgv.Rows[row].Height / EssInfo.xtxsbl, 1);
            Color c = dgv.Rows[row].DefaultCellStyle.BackColor;
            // A white or unset background is stored as "" so it reads back as no color.
            rp.Color = c.IsEmpty || c == Color.White ? "" : ColorTranslator.ToHtml(c);
            // Passing a font size also marks the row as merged, which SetupRowHeight turns into a
            // read-only row.
            if (zt != null) { rp.FontSize = (int)zt; rp.Merge = true; }
            dgv[dgv.ColumnCount - 1, row].Value = XmlSerializeRowProp(rp);
        }

        /// <summary>按行属性恢复行高、底色和合并行</summary>
        public void SetupRowHeight(int row1 = 0, int row2 = int.MaxValue)
        {
            // row1 is clamped to 0 and row2 to the last row, so the defaults cover the whole grid.
            for (int i = Math.Max(row1, 0); i <= row2 && i < RowCount; i++)
            {
                RowProp rp = XmlDeserializeRowProp("" + this[ColumnCount - 1, i].Value);
                // Rows whose last cell holds no row property are left as they are.
                if (rp == null) continue;
                if (rp.RowH > 0) Rows[i].Height = ceiling(rp.RowH * EssInfo.xtxsbl, 1);
                if (rp.Color.Length > 1) Rows[i].DefaultCellStyle.BackColor = ColorTranslator.FromHtml(rp.Color);
                if (rp.Merge) Rows[i].ReadOnly = true;
            }
        }
        #endregion

        #region 表格文件
        public bool XmlSerializeTable(string path, E_Table table)
        {
            try
            {
                // Overwrites path as UTF-8; any failure is shown in a message box and returned as
                // false.
                using (StreamWriter sw = new StreamWriter(path, false, Encoding.UTF8)) etXml.Serialize(sw, table);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "保存表格", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        /// <summary>文件损坏时抛出 XmlException，调用处据此改读备份</summary>
        public E_Table XmlDeserializeTable(string path)
        {
            using (StreamReader sr = new StreamReader(path, Encoding.UTF8))
            {
                try { return (E_Table)etXml.Deserialize(sr); }
                catch (InvalidOperationException ex) { if (ex.InnerException is XmlException) throw ex.InnerException; throw; }
            }
        }

        /// <summary>
        /// The length limit is raised so rows holding compressed pictures or sketches do not exceed
        /// the serializer's default maximum.
        /// </summary>
        static JavaScriptSerializer Jss() { return new JavaScriptSerializer() { MaxJsonLength = int.MaxValue }; }

        /// <summary>首行为列名，其后每行一组值；gz 时长于 20 字的值(简图、图片、行属性)压缩存放</summary>
        static string ToJson(DataGridView dgv, bool gz)
        {
            // The layout is [[names], [row values], ...], for example
            // [["guige","changdu"],["C12","6000"]]; the grid's new-row placeholder is skipped.
            List<string[]> lis = new List<string[]>();
            string[] names = new string[dgv.ColumnCount];
            for (int j = 0; j < names.Length; j++) names[j] = dgv.Columns[j].Name;
            lis.Add(names);
            for (int i = 0; i < dgv.RowCount; i++)
            {
                if (dgv.Rows[i].IsNewRow) continue;
                string[] vals = new string[names.Length];
                for (int j = 0; j < names.Length; j++)
                {
                    string s = "" + dgv[j, i].Value;
                    // JsonToDataGridView_mxb uses the same test of more than 20 characters to
                    // decide what to decompress.
                    vals[j] = gz && s.Length > 20 ? M.GZipCompressString(s) : s;
                }
                lis.Add(vals);
            }
            return Jss().Serialize(lis);
        }

        /// <summary>没有数据行时返回空串</summary>
        public static string DataGridViewToJson_mxb(DataGridView dgv)
        {
            // The new-row placeholder is not counted when adding rows is allowed.
            if (dgv.RowCount - (dgv.AllowUserToAddRows ? 1 : 0) < 1) return "";
            return ToJson(dgv, true);
        }

        public void JsonToDataGridView_mxb(DataGridView dgv, string json, bool gz)
        {
            // Row 0 holds the column names; values are placed by name, so column order may differ,
            // and names this grid lacks are skipped.
            List<string[]> lis = Jss().Deserialize<List<string[]>>(json);
            // All existing rows are replaced.
            dgv.Rows.Clear();
            for (int i = 1; i < lis.Count; i++)
            {
                int r = dgv.Rows.Add();
                for (int j = 0; j < lis[0].Length; j++)
                {
                    if (!dgv.Columns.Contains(lis[0][j])) continue;
                    string s = lis[i][j];
                    // gz must match the flag used when the text was written, or long values are
                    // left compressed or fail to decompress.
                    dgv[lis[0][j], r].Value = gz && s.Length > 20 ? GZipDecompressString(s) : s;
                }
            }
            // Row heights, colors and merged rows are restored from the row-property column once
            // the values are in.
            if (dgv is E_dgv) ((E_dgv)dgv).SetupRowHeight(0, dgv.RowCount - 1);
        }

        public DataTable JsonToDataTable(string json)
        {
            List<string[]> lis = Jss().Deserialize<List<string[]>>(json);
            DataTable dt = new DataTable();
            // Every column is string-typed here.
            foreach (string name in lis[0]) dt.Columns.Add(name);
            for (int i = 1; i < lis.Count; i++) dt.Rows.Add(lis[i]);
            return dt;
        }

        public string DataTableToJson_mxb(DataTable dt)
        {
            List<string[]> lis = new List<string[]>();
            string[] names = new string[dt.Columns.Count];
            for (int j = 0; j < names.Length; j++) names[j] = dt.Columns[j].ColumnName;
            lis.Add(names);
            foreach (DataRow dr in dt.Rows)
            {
                string[] vals = new string[names.Length];
                // DBNull values become "" through concatenation.
                for (int j = 0; j < names.Length; j++) vals[j] = "" + dr[j];
                lis.Add(vals);
            }
            return Jss().Serialize(lis);
        }

        /// <summary>按列标题取出表格数据(不含新行)；值都是数的列(如总量)存为数，统计时才能求和</summary>
        public DataTable dgvToDataTable(DataGridView dgv)
        {
            DataTable dt = new DataTable();
            double d;
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                // A column becomes double when every non-empty cell parses as a number, so a
                // column with only empty cells is numeric too.
                bool num = true;
                foreach (DataGridViewRow row in dgv.Rows)
                    if (!row.IsNewRow && "" + row.Cells[col.Index].Value != "" && !double.TryParse("" + row.Cells[col.Index].Value, out d)) num = false;
                dt.Columns.Add(col.HeaderText, num ? typeof(double) : typeof(string));
            }
            foreach (DataGridViewRow row in dgv.Rows)
            {
                if (row.IsNewRow) continue;
                DataRow dr = dt.NewRow();
                // Empty cells become DBNull; other text is converted by the DataTable to the
                // column type, so "53.31" is stored as a double.
                for (int j = 0; j < dgv.ColumnCount; j++) dr[j] = "" + row.Cells[j].Value == "" ? DBNull.Value : (object)("" + row.Cells[j].Value);
                dt.Rows.Add(dr);
            }
            return dt;
        }
        #endregion

        #region 图片
        public string ImageToBase64(Image img)
        {
            MemoryStream ms = new MemoryStream();
            new Bitmap(img).Save(ms, ImageFormat.Png);
            return Convert.ToBase64String(ms.ToArray());
        }

        public Image StringToImage(string s)
        {
            return Image.FromStream(new MemoryStream(Convert.FromBase64String(s)));
        }

        /// <summary>按比例缩到 w×h 以内</summary>
        public Image ZoomPicture(Image img, int w, int h)
        {
            // The smaller ratio keeps the aspect: 400×200 into 100×100 uses 0.25 and gives 100×50,
            // and each side is at least one pixel.
            double bl = Math.Min((double)w / img.Width, (double)h / img.Height);
            return new Bitmap(img, Math.Max(1, (int)(img.Width * bl)), Math.Max(1, (int)(img.Height * bl)));
        }
        #endregion

        #region 行操作、撤销重做
        public ArrayList dgvCopySelectedRows(DataGridView dgv)
        {
            List<int> rows = new List<int>();
            // Indexes are sorted so copies keep table order, whatever order the rows were selected
            // in.
            foreach (DataGridViewRow row in dgv.SelectedRows) if (!row.IsNewRow) rows.Add(row.Index);
            rows.Sort();
            ArrayList arrL = new ArrayList();
            foreach (int i in rows)
            {
                ArrayList vals = new ArrayList();
                for (int j = 0; j < dgv.ColumnCount; j++) vals.Add(dgv[j, i].Value);
                arrL.Add(vals);
            }
            return arrL;
        }

        public void dgvDeleteSelectedRows(DataGridView dgv)
        {
            // Only this grid records history: a first snapshot before deleting when there is none,
            // then one after.
            if (dgv == this && temps.Count == 0) SaveTemp();
            foreach (DataGridViewRow row in dgv.SelectedRows) if (!row.IsNewRow) dgv.Rows.Remove(row);
            if (dgv != this) return;
            SaveTemp();
            TableSetup.bool_save = true;
        }

        /// <summary>在当前行前插入 TableSetup.copyRow 中复制的行(同 Reload，写回的是已算好的值，不当作编辑)</summary>
        public void dgvInsertCopy(int h)
        {
            if (temps.Count == 0) SaveTemp();
            ArrayList copy = TableSetup.copyRow;
            // bool_up is off while the copied values are written and is restored afterwards.
            bool up = bool_up;
            bool_up = false;
            // Rows go in at curRow, above the right-clicked row, so curRow must be a valid index.
            Rows.Insert(curRow, copy.Count);
            for (int i = 0; i < copy.Count; i++)
            {
                Rows[curRow + i].Height = ceiling(h * EssInfo.xtxsbl, 1);
                ArrayList vals = (ArrayList)copy[i];
                // Copied values beyond this grid's column count are dropped.
                for (int j = 0; j < vals.Count && j < ColumnCount; j++) this[j, curRow + i].Value = vals[j];
            }
            bool_up = up;
            SaveTemp();
            TableSetup.bool_save = true;
        }

        /// <summary>在当前行前插入与选中行数相同的空行</summary>
        public void dgvInsertSelectedRows(int h)
        {
            if (temps.Count == 0) SaveTemp();
            // At least one row is inserted, even with nothing selected.
            int n = Math.Max(1, SelectedRows.Count);
            Rows.Insert(curRow, n);
            for (int i = 0; i < n; i++) Rows[curRow + i].Height = ceiling(h * EssInfo.xtxsbl, 1);
            SaveTemp();
            TableSetup.bool_save = true;
        }

        /// <summary>记下表格当前内容，供撤销、重做</summary>
        public void SaveTemp()
        {
            if (!tempSave) return;
            // A change made after undo drops the snapshots ahead of tempPos. With five snapshots
            // and tempPos 2, indexes 3 and 4 go and the new snapshot becomes 3.
            if (tempPos < temps.Count - 1) temps.RemoveRange(tempPos + 1, temps.Count - tempPos - 1);
            // Snapshots are stored uncompressed, and Reload reads them with gz false to match.
            temps.Add(ToJson(this, false));
            tempPos = temps.Count - 1;
        }

        /// <summary>保存后清空撤销记录</summary>
        public void DeleteTemp() { temps.Clear(); tempPos = -1; }

        public void Undos()
        {
            // Index 0 is the oldest state, so undo stops there.
            if (tempPos > 0) Reload(temps[--tempPos]);
        }

        public void Rework()
        {
            // Redo only works until a new SaveTemp cuts off the later snapshots.
            if (tempPos < temps.Count - 1) Reload(temps[++tempPos]);
        }

        /// <summary>
        /// Reload pushes no snapshot, so tempPos stays where undo or redo moved it.
        /// </summary>
        void Reload(string json)
        {
            bool up = bool_up;
            bool_up = false;
            JsonToDataGridView_mxb(this, json, false);
            bool_up = up;
            TableSetup.bool_save = true;
        }
        #endregion

        #region 右键菜单
        /// <summary>
        /// Every grid gets these row-header items; the lists below add items per subclass.
        /// </summary>
        static readonly string[] rowItems = { "复制行", "剪切行", "粘贴行", "删除行", "撤销", "重做" };
        static readonly string[] mxbRow = { "插入1行", "删除当前行", "恢复删除行", "设置当前行的高度", "选中行堆叠", "行设置" };
        static readonly string[] mxbCell = { "批处理一级编号", "批处理订货编号" };
        static readonly string[] mbRow = { "插入行", "设置行背景色", "清除行背景色", "设置行高", "行格式设置" };
        static readonly string[] jgdRow = { "變色", "複原" };
        static readonly string[] jgdCell = { "統一修改" };

        void E_dgv_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;
            curRow = e.RowIndex; curCol = e.ColumnIndex;
            // Right-clicking a row header selects that row alone unless it is already selected, so
            // row actions apply to what was clicked.
            if (curRow > -1 && curCol == -1 && !Rows[curRow].Selected)
            {
                ClearSelection();
                Rows[curRow].Selected = true;
            }
        }

        void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            contextMenuStrip1.Items.Clear();
            List<string> items = new List<string>();
            if (curCol == -1)
            {
                // With both indexes at -1 the click was on the top-left corner, which gets no
                // menu.
                if (curRow < 0) { e.Cancel = true; return; }
                items.AddRange(rowItems);
                items.AddRange(this is MoBan ? mbRow : this is JiaGongDan ? jgdRow : this is MingXiBiao ? mxbRow : new string[0]);
            }
            else
            {
                if (filter) items.AddRange(new string[] { "筛选", "取消筛选" });
                items.AddRange(this is JiaGongDan ? jgdCell : this is MingXiBiao ? mxbCell : new string[0]);
            }
            foreach (string s in items) contextMenuStrip1.Items.Add(s);
            // The menu is cancelled when nothing was added, for example a cell menu with filter
            // off on a grid that has no cell items.
            e.Cancel = items.Count == 0;
        }

        void E_dgv_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ItemText = e.ClickedItem.Text;
            contextMenuStrip1.Close();
            if (ItemText == "复制行" || ItemText == "剪切行")
            {
                // The rows go into the static TableSetup.copyRow, shared by every grid, so they
                // can be pasted into another table.
                TableSetup.copyRow = dgvCopySelectedRows(this);
                bool_cut = ItemText == "剪切行";
                if (bool_cut) dgvDeleteSelectedRows(this);
            }
            else if (ItemText == "粘贴行" && TableSetup.copyRow.Count > 0 && curRow > -1)
            {
                // Pasted rows get the setup's row height, or the template height when there is no
                // setup.
                dgvInsertCopy(t_setup != null ? t_setup.Lb_hg : RowTemplate.Height);
                // 子类按各自的名字处理粘贴后的行
                if (this is MoBan) ItemText = bool_cut ? "粘贴剪切行" : "粘贴行格式";
                else ItemText = bool_cut ? "剪切行及内容" : "复制行及内容";
            }
            else if (ItemText == "删除行") dgvDeleteSelectedRows(this);
            else if (ItemText == "撤销") Undos();
            else if (ItemText == "重做") Rework();
            else if (ItemText == "筛选" || ItemText == "取消筛选")
            {
                string val = curRow > -1 && curCol > -1 ? "" + this[curCol, curRow].Value : "";
                // The current cell is cleared first, because DataGridView does not allow hiding
                // the row that holds it.
                CurrentCell = null;
                // Filtering keeps the rows whose cell in the clicked column equals the clicked
                // cell's text; cancelling shows every row again.
                foreach (DataGridViewRow row in Rows)
                    if (!row.IsNewRow) row.Visible = ItemText == "取消筛选" || "" + row.Cells[curCol].Value == val;
            }
        }

        void E_dgv_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Row numbers are drawn 1-based and right-aligned in the header, only when numbering
            // is on and headers are visible.
            if (!number || !RowHeadersVisible) return;
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1) + "", RowHeadersDefaultCellStyle.Font ?? Font,
                new Rectangle(e.RowBounds.Left, e.RowBounds.Top, RowHeadersWidth, e.RowBounds.Height), Color.Black,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
        }
        #endregion
    }
}
