using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace Publics
{
    /// <summary>Grids and tables, files, dialogs and the sketch library.</summary>
    public partial class Methods
    {
        /// <summary>The grid's rows (not the new-row line) as a table with the grid's column names.</summary>
        public DataTable DataGridViewToDataTable(DataGridView dgv)
        {
            DataTable dt = new DataTable();
            foreach (DataGridViewColumn c in dgv.Columns) dt.Columns.Add(c.Name == "" ? c.HeaderText : c.Name);
            foreach (DataGridViewRow r in dgv.Rows)
            {
                if (r.IsNewRow) continue;
                DataRow dr = dt.NewRow();
                for (int i = 0; i < dgv.ColumnCount; i++) dr[i] = r.Cells[i].Value ?? DBNull.Value;
                dt.Rows.Add(dr);
            }
            return dt;
        }

        /// <summary>Fills the grid with the table's rows, column by column in order.</summary>
        public void DataTableToDataGridView(DataTable dt, DataGridView dgv)
        {
            if (dt == null) return;
            dgv.Rows.Clear();
            foreach (DataRow dr in dt.Rows)
            {
                int i = dgv.Rows.Add();
                for (int j = 0; j < Math.Min(dt.Columns.Count, dgv.ColumnCount); j++) dgv[j, i].Value = dr[j];
            }
        }

        public void BinarySerialize(string path, object obj)
        {
            using (FileStream fs = new FileStream(path, FileMode.Create)) new BinaryFormatter().Serialize(fs, obj);
        }

        /// <summary>The object stored at path, null when there is none or it cannot be read.</summary>
        public object BinaryDeserialize(string path)
        {
            try
            {
                using (FileStream fs = new FileStream(path, FileMode.Open)) return new BinaryFormatter { Binder = new FileDataBinder() }.Deserialize(fs);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The types the program's own files hold: its own classes and enums, tables, plain values and
        /// their arrays, lists and hash tables. Any other type in a file is refused.
        /// </summary>
        public sealed class FileDataBinder : System.Runtime.Serialization.SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (!Allowed(type)) throw new System.Runtime.Serialization.SerializationException("不支持的数据类型：" + typeName);
                return type;
            }

            private static bool Allowed(Type t)
            {
                if (t == null) return false;
                if (t.IsArray) return Allowed(t.GetElementType());
                if (t.IsGenericType)
                {
                    string name = t.GetGenericTypeDefinition().FullName;
                    return (name == "System.Collections.Generic.List`1" || name == "System.Collections.Generic.HashSet`1" || name.EndsWith("EqualityComparer`1"))
                        && Array.TrueForAll(t.GetGenericArguments(), Allowed);
                }
                return t.IsPrimitive || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime) || t == typeof(Version)
                    || t == typeof(System.Collections.ArrayList) || t == typeof(System.Collections.Hashtable) || t == typeof(DataTable)
                    || Path.GetDirectoryName(t.Assembly.Location) == Path.GetDirectoryName(typeof(Methods).Assembly.Location);
            }
        }

        /// <summary>Copies the folder with its subfolders; ext ("" for all) limits the files by their end.</summary>
        public void CopyDirectory(string src, string dst, string ext)
        {
            Directory.CreateDirectory(dst);
            foreach (string f in Directory.GetFiles(src, "*" + ext)) File.Copy(f, Path.Combine(dst, Path.GetFileName(f)), true);
            foreach (string d in Directory.GetDirectories(src)) CopyDirectory(d, Path.Combine(dst, Path.GetFileName(d)), ext);
        }

        /// <summary>The file chosen in an open dialog, "" when cancelled.</summary>
        public string Open(string dir, string filter, string title = "")
        {
            OpenFileDialog d = new OpenFileDialog { InitialDirectory = dir, Filter = filter.TrimEnd('|'), Title = title };
            return d.ShowDialog() == DialogResult.OK ? d.FileName : "";
        }

        /// <summary>The file chosen in a save dialog, "" when cancelled.</summary>
        public string Saveas(string dir, string title, string filter, string name)
        {
            SaveFileDialog d = new SaveFileDialog { InitialDirectory = dir, Title = title, Filter = filter, FileName = name };
            return d.ShowDialog() == DialogResult.OK ? d.FileName : "";
        }

        /// <summary>Opens 帮助\帮助.chm beside the program.</summary>
        public void help()
        {
            string f = Application.StartupPath + @"\帮助\帮助.chm";
            if (File.Exists(f)) Process.Start(f);
            else MessageBox.Show("没有找到帮助文件：" + f, "帮助");
        }

        /// <summary>
        /// 获取简图数据: GlobalSetup.jiantu0 from e\config\一键TCZ.txt (one sketch a line: 类型码, 简图
        /// and the optional 公式, 轴类型 and 指标号, split by tabs; the columns MingXiBiao looks shapes
        /// up by) and jiantu1 from e\config\简图1.cherry (the saved table, column 3 packed).
        /// </summary>
        public void huoqujiantushuju()
        {
            string lj = Application.StartupPath + @"\e\config\";
            DataTable dt = new DataTable();
            dt.Columns.Add("类型码"); dt.Columns.Add("简图"); dt.Columns.Add("公式"); dt.Columns.Add("轴类型"); dt.Columns.Add("指标号");
            foreach (string l in File.ReadAllLines(lj + "一键TCZ.txt"))
            {
                string[] a = l.Split('\t');
                if (a.Length > 1) dt.Rows.Add(a[0], a[1], a.Length > 2 ? a[2] : "", a.Length > 3 ? a[3] : "", a.Length > 4 ? a[4] : "");
            }
            GlobalSetup.jiantu0 = dt;
            DataTable dt1 = BinaryDeserialize(lj + "简图1.cherry") as DataTable;
            if (dt1 != null)
                foreach (DataRow dr in dt1.Rows) dr[3] = GZipDecompressString(dr[3] + "");
            GlobalSetup.jiantu1 = dt1;
        }
    }
}
