using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataTables;

namespace FilesList
{
    /// <summary>
    /// 表单管理: the project tree of the table files under DataBase\ — 栋号\楼层[\区段]\料表.3xs,
    /// the files MingXiBiao.SaveDataGridView writes. Clicking a table saves the open one and opens
    /// it in the detail table; t_setup.Open_path keeps it, and label_lbmc shows it as 栋》楼》[区》]表.
    /// Its menu item 显示统计表 puts the weights of the tables under a node into the statistics table.
    /// </summary>
    public class TreeViews : TreeView
    {
        public TableSetup t_setup;
        public MingXiBiao mingxibiao, dgv1;
        public TongYongBiao dgv4;
        public Label label_lbmc, label_tjbw, label_tjzl;
        public CheckBox checkBox_lock;
        public TextBox textBox_ydy, textBox_xtcs;
        public ContextMenuStrip contextMenuStrip2 = new ContextMenuStrip();
        public static string root = Application.StartupPath + @"\DataBase\";
        Publics.Methods met = new Publics.Methods();
        static string[] jb = { "A", "B", "C", "D", "E" }, dj = { "HPB300", "HRB335", "HRB400", "RRB400", "HRBF500" };

        public TreeViews()
        {
            HideSelection = false;
            contextMenuStrip2.Items.Add("显示统计表");
            contextMenuStrip2.ItemClicked += contextMenuStrip2_ItemClicked;
            ContextMenuStrip = contextMenuStrip2;
        }

        /// <summary>Rebuilds the tree from DataBase\ and opens the table t_setup.Open_path names.</summary>
        public void RefreshTreeView()
        {
            Nodes.Clear();
            Directory.CreateDirectory(root);
            AddNodes(Nodes, root, "");
            ExpandAll();
            TreeNode[] tn = Nodes.Find(t_setup.Open_path ?? "", true);
            if (tn.Length > 0 && tn[0].Tag != null)
            {
                SelectedNode = tn[0];
                OpenTable(tn[0].Name);
            }
            else label_lbmc.Text = "料表名称";
        }

        void AddNodes(TreeNodeCollection nodes, string dir, string rel)
        {
            foreach (string d in Directory.GetDirectories(dir).Select(Path.GetFileName).OrderBy(s => s))
                AddNodes(nodes.Add(rel + d, d, 0, 0).Nodes, dir + d + "\\", rel + d + "\\");
            foreach (string f in Directory.GetFiles(dir, "*.3xs").Select(Path.GetFileNameWithoutExtension).OrderBy(s => s))
                nodes.Add(rel + f, f, 1, 2).Tag = "料表";
        }

        /// <summary>The table nodes at and under n (all of them for null).</summary>
        IEnumerable<TreeNode> Tables(TreeNode n)
        {
            IEnumerable<TreeNode> all = (n == null ? Nodes : n.Nodes).Cast<TreeNode>().SelectMany(Tables);
            return n != null && n.Tag != null ? new[] { n } : all;
        }

        /// <summary>The designer draws the tree itself (OwnerDrawAll): each node as the default look.</summary>
        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawNode(e);
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            SelectedNode = e.Node;
            if (e.Button == MouseButtons.Left && e.Node.Tag != null && e.Node.Name != t_setup.Open_path) OpenTable(e.Node.Name);
            base.OnNodeMouseClick(e);
        }

        /// <summary>Saves the open table and opens the table at rel (DataBase\ relative, no extension).</summary>
        void OpenTable(string rel)
        {
            if (label_lbmc.Text != "料表名称" && File.Exists(root + t_setup.Open_path + ".3xs")) mingxibiao.SaveDataGridView(dgv1, t_setup.Open_path, "");
            dgv1.Rows.Clear();
            if (mingxibiao.OpenTable(dgv1, root + rel) == null) return;
            t_setup.Open_path = rel;
            label_lbmc.Text = rel.Replace("\\", "》");
            dgv1.SaveTemp();
        }

        /// <summary>新增栋号/楼层/区段/料表 under the selected node: a folder, or an empty table that is then opened.</summary>
        public void FormAdds(string labelName)
        {
            int level = Array.IndexOf(new[] { "新增栋号", "新增楼层", "新增区段", "新增料表" }, labelName);
            TreeNode p = SelectedNode;
            if (p != null && p.Tag != null) p = p.Parent;
            if (level == 3 && p != null && p.Level == 0) p = null;
            while (level < 3 && p != null && p.Level >= level) p = p.Parent;
            if (level > 0 && (p == null || level < 3 && p.Level != level - 1))
            {
                MessageBox.Show("请先选择所在的" + (level == 1 ? "栋号" : "楼层"), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            string name = InputBox1.ShowInputBox(labelName, "名称", "");
            if (name == "" || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || name.Contains("\\")) return;
            string rel = (p == null ? "" : p.Name + "\\") + name;
            if (level < 3) Directory.CreateDirectory(root + rel);
            else if (!File.Exists(root + rel + ".3xs"))
                mingxibiao.XmlSerializeTable(root + rel + ".3xs", new E_Table { Biao = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(new[] { dgv1.Columns.Cast<DataGridViewColumn>().Select(c => c.Name).ToArray() }),
                    Lb_cddw = t_setup.Lb_cddw, Lb_jtcdqz = t_setup.Lb_jtcdqz, Lb_xlcdqz = t_setup.Lb_xlcdqz });
            RefreshTreeView();
            SelectedNode = Nodes.Find(rel, true)[0];
            if (level == 3) OpenTable(rel);
        }

        /// <summary>The tables of the tree as a DataTable (栋号, 楼层, 区段, 料表, 路径), written to DataBase\目录.xml on the first close of the day.</summary>
        public void ToDatatable(int firstUse)
        {
            if (firstUse == 0 && File.Exists(root + "目录.xml")) return;
            DataTable dt = new DataTable("目录");
            foreach (string c in new[] { "栋号", "楼层", "区段", "料表", "路径" }) dt.Columns.Add(c);
            foreach (TreeNode n in Tables(null))
            {
                string[] a = n.Name.Split('\\');
                dt.Rows.Add(a[0], a.Length > 2 ? a[1] : "", a.Length > 3 ? a[2] : "", a[a.Length - 1], n.Name);
            }
            dt.WriteXml(root + "目录.xml", XmlWriteMode.WriteSchema);
        }

        /// <summary>The table as an Excel file (ExcelHelp.gangjinmingxibiao) under 钢筋明细表\栋\楼\, with the cover sheet when cover holds its items.</summary>
        public void ToExcel(DataTable dt, string openPath, ArrayList cover)
        {
            string[] a = (openPath ?? "").Split('\\');
            if (a.Length < 3) throw new Exception("请先打开料表");
            Directory.CreateDirectory(Application.StartupPath + "\\钢筋明细表\\" + a[0] + "\\" + a[1] + (cover == null ? "" : "\\" + a[2] + (a.Length > 3 ? a[3] : "")));
            foreach (string c in new[] { "Table_Json", "json_图片", "直径" }) if (!dt.Columns.Contains(c)) dt.Columns.Add(c);
            // ExcelHelp draws the sketch of a column named 钢筋图形 from json_图片 and sizes its row by 直径's lines.
            foreach (DataRow r in dt.Rows) { r["json_图片"] = r["bianhao"]; r["直径"] = r["guige"]; }
            List<string> names = new List<string>(), heads = new List<string>();
            List<int> widths = new List<int>();
            foreach (DataGridViewColumn c in dgv1.Columns)
                if (c.Visible) { names.Add(c.Name == "bianhao" ? "钢筋图形" : c.Name); heads.Add(c.HeaderText); widths.Add(c.Width); }
            new ExcelHelp() { t_setup = t_setup }.gangjinmingxibiao(new List<DataTable> { dt }, new List<string> { openPath }, names, heads, widths, cover);
        }

        /// <summary>显示统计表: per table under the node (the open one as it stands) and per grade, the weight of each diameter (kg).</summary>
        private void contextMenuStrip2_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Text != "显示统计表" || SelectedNode == null) return;
            string node = SelectedNode.Name;
            List<string[]> rows = new List<string[]>();
            SortedSet<int> zjs = new SortedSet<int>();
            Hashtable kg = new Hashtable();
            foreach (TreeNode t in Tables(SelectedNode))
            {
                string name = t.Name, biao = name == t_setup.Open_path ? "" : mingxibiao.XmlDeserializeTable(root + name + ".3xs").Biao;
                if (biao.Length < 4 && name != t_setup.Open_path) continue;
                foreach (DataRow r in (biao == "" ? mingxibiao.DataGridViewToDataTable(dgv1) : mingxibiao.JsonToDataTable(biao)).Rows)
                {
                    string g = r["guige"] + "";
                    int zj = (int)met.gjzj(g), k = Array.IndexOf(jb, met.gjjb(g));
                    if (zj <= 0 || k < 0) continue;
                    if (!rows.Any(x => x[0] == name && x[1] == dj[k])) rows.Add(new[] { name, dj[k] });
                    zjs.Add(zj);
                    string key = name + "|" + dj[k] + "|" + zj;
                    kg[key] = (kg[key] == null ? 0f : (float)kg[key]) + met.TextToNum(r["zongliang"] + "");
                }
            }
            List<string> names = new List<string> { "xh", "gj", "dm", "钢筋等级n" }, heads = new List<string> { "序号", "构件", "代码", "数量" };
            foreach (int zj in zjs) { names.Add("Φ" + zj); heads.Add("Φ" + zj); }
            names.Add("zl"); heads.Add("重量(kg)");
            dgv4.Columns.Clear();
            dgv4.NewTable_noSort(names.ToArray(), heads.ToArray(), names.Select(x => 70).ToArray(), 30);
            float all = 0;
            foreach (string[] r in rows)
            {
                int i = dgv4.Rows.Add();
                float sum = 0;
                dgv4[0, i].Value = i + 1; dgv4[1, i].Value = r[0]; dgv4[2, i].Value = r[1]; dgv4[3, i].Value = 1;
                foreach (int zj in zjs)
                {
                    object w = kg[r[0] + "|" + r[1] + "|" + zj];
                    if (w != null) { dgv4["Φ" + zj, i].Value = Math.Round((float)w, 3); sum += (float)w; }
                }
                dgv4["zl", i].Value = Math.Round(sum, 3);
                all += sum;
            }
            label_tjbw.Text = node.Replace("\\", "》");
            label_tjzl.Text = "钢筋总量：" + Math.Round(all, 3) + " Kg";
        }
    }
}
