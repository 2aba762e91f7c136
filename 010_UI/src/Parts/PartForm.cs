using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Publics;

namespace Parts
{
    /// <summary>
    /// 零星构件 generators of the main window: a table of inputs (参数, 数值) and 生成料表, which
    /// hands the computed bars on and minimises the window, as FloorForm and PillarForm do. A bar is
    /// { 编号, 形状编号 (Methods.yjxh), 尺寸 (segments joined by "|||"), 规格, 根数, 备注 }.
    /// </summary>
    public abstract class PartForm : Form
    {
        public GlobalSetup g_setup = new GlobalSetup();
        public DataGridView dgv = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false };
        protected Methods met = new Methods();
        protected List<string[]> bars;

        protected PartForm(string title, params string[] ps)
        {
            Text = title;
            dgv.Columns.Add("参数", "参数");
            dgv.Columns.Add("数值", "数值");
            dgv.Columns[0].ReadOnly = true;
            for (int i = 0; i < ps.Length; i += 2) dgv.Rows.Add(ps[i], ps[i + 1]);
            Button b = new Button { Text = "生成料表", Dock = DockStyle.Bottom };
            b.Click += 生成料表_Click;
            Controls.Add(dgv);
            Controls.Add(b);
        }

        protected string V(string name)
        {
            foreach (DataGridViewRow r in dgv.Rows) if (r.Cells[0].Value + "" == name) return r.Cells[1].Value + "";
            return "";
        }

        protected int N(string name) { return met.TextToInt(V(name)); }

        /// <summary>根数 of bars at spacing s over a width: one more than the spaces.</summary>
        protected int Gs(int width, string spec) { return (int)Math.Ceiling(width / (double)Math.Max(met.bjjj(spec), 1)) + 1; }

        /// <summary>A bar with end legs l1 and l2 (0: none) on a straight part l.</summary>
        protected void Bar(string spec, int l1, int l, int l2, int count)
        {
            string sizes = (l1 > 0 ? l1 + "|||" : "") + l + (l2 > 0 ? "|||" + l2 : "");
            bars.Add(new string[] { bars.Count == 0 ? V("编号") : "", met.yjxh(met.gjjb(spec), l1, l2) + "", sizes, met.gjgg(spec), count * Math.Max(N("数量"), 1) + "", "@" + met.bjjj(spec) });
        }

        protected abstract void Compute();

        protected abstract void Send(List<string[]> rows);

        private void 生成料表_Click(object sender, EventArgs e)
        {
            bars = new List<string[]>();
            Compute();
            Send(bars);
            WindowState = FormWindowState.Minimized;
        }
    }

    /// <summary>A generator that hands its bars on as a DataTable in the detail-table layout
    /// (0 编号, 1 尺寸, 2 规格, 3 形状编号, 4 根数, 5 备注).</summary>
    public abstract class TablePartForm : PartForm
    {
        public delegate void onSetDataTableEventHandler(System.Data.DataTable data);
        public event onSetDataTableEventHandler onSetDataTable;
        public DataTables.TableSetup t_setup;

        protected TablePartForm(string title, params string[] ps) : base(title, ps) { }

        protected override void Send(List<string[]> rows)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            for (int i = 0; i < 7; i++) dt.Columns.Add("Custom" + i);
            foreach (string[] r in rows) dt.Rows.Add(r[0], r[2], r[3], r[1], r[4], r[5]);
            if (onSetDataTable != null) onSetDataTable(dt);
        }
    }
}
