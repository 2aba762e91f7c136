/*
 * Edits one library section on a canvas. The toolbar offers tools for bars, stirrups, labels,
 * hooks and guide lines. Pressing OK copies the canvas entities into the section and returns OK to
 * the caller. When the form loads, a section with an outline but no bars gets bars of the current
 * size at its outline's corner points. DaYanEdit skips that step for existing sections.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Cherry; using Bamboo;
using WallColumn.柱大样绘制;

namespace WallColumn
{
    /// <summary>
    /// 截面编辑器：在画布上编辑一个原图库截面（DayangE）的外框、竖筋、箍筋和原位标注，确定后写回截面。
    /// 新建的截面（只有外框）打开时先在外框各角点放竖筋。
    /// </summary>
    public class DaYanForm : Form
    {
        public DayangE DayangE;
        public Drawing drawing = new Drawing { Dock = DockStyle.Fill, BackColor = System.Drawing.Color.Black };
        ToolStrip bar = new ToolStrip();
        ToolStripTextBox jbzj = new ToolStripTextBox { Text = "C20", ToolTipText = "竖筋规格" };
        ToolStripTextBox bz = new ToolStripTextBox { ToolTipText = "原位标注（箍筋）" };

        public DaYanForm(DayangE d)
        {
            DayangE = d;
            Text = "截面 " + d.Name;
            Width = 800; Height = 640;
            // The label box starts with the section's stirrup text.
            bz.Text = d.GuJin;
            bar.Items.Add(jbzj);
            Add("放置柱筋", () => new 放置柱筋(this));
            Add("框选柱筋", () => new 框选柱筋(this));
            Add("绘制箍筋", () => new 绘制箍筋());
            Add("矩形箍筋", () => new 画矩形箍筋());
            // bz.Text is read when the button is clicked, not when the form is built.
            Add("原位标注", () => new 放置原位标注(bz.Text));
            bar.Items.Add(bz);
            ToolStripDropDownButton wg = new ToolStripDropDownButton("弯钩");
            // Hook choices in menu order: 1 is shown as 无, and the others are shown by their angle
            // from ColumnGuJin.ZuanDu.
            foreach (uint w in new uint[] { 0, 2, 3, 1 })
                wg.DropDownItems.Add(w == 1 ? "无" : ColumnGuJin.ZuanDu(w) + "°", null, (s, e) => drawing.Tool = new 弯钩设置(w));
            bar.Items.Add(wg);
            Add("设置长短", () => new 设置长短());
            Add("对齐线", () => new ToolLine2());
            Add("垂线", () => new ToolLine3());
            Add("偏移", () => new PaiYiLineTool());
            // Stores a copy of the canvas list, and setting DialogResult closes the modal form.
            bar.Items.Add(new ToolStripButton("确定", null, (s, e) => { DayangE.Blocks = drawing.Blocks.ToList(); DialogResult = DialogResult.OK; }));
            Controls.Add(drawing);
            Controls.Add(bar);
            drawing.UpTool = new 常规操作();
            Load += (s, e) => Open();
        }
        /// <summary>
        /// The factory runs on every click, so each click installs a new tool instance.
        /// </summary>
        void Add(string t, Func<ToolBase> f) { bar.Items.Add(new ToolStripButton(t, null, (s, e) => drawing.Tool = f())); }

        /// <summary>画出截面；新截面（无竖筋）在外框角点放上当前规格的竖筋</summary>
        public void Open()
        {
            drawing.Open();
            drawing.Tool = null;
            foreach (Entity e in DayangE.Blocks) drawing.AddEntity(e, false);
            // Corner bars are added only when there is an outline, no Z_Bar exists yet, and the
            // form is not a DaYanEdit.
            if (BianKuang != null && drawing.OfType<Z_Bar>().Count == 0 && !(this is DaYanEdit)) BianKuang.AddZ_Bar(JBZJString);
            drawing.ShowAll();
        }
        public string JBZJString
        {
            get { return jbzj.Text; }
            set { jbzj.Text = value; }
        }
        /// <summary>
        /// The first ColumnLine on the canvas, or null when there is none.
        /// </summary>
        public ColumnLine BianKuang { get { return drawing.OfType<ColumnLine>().FirstOrDefault(); } }
        /// <summary>竖筋按外框重新排序，并交替设长短筋</summary>
        public void InsertArc()
        {
            if (BianKuang != null) BianKuang.InsertArc();
            drawing.DPaint();
        }
    }

    /// <summary>编辑已有截面：打开时不补放竖筋</summary>
    public class DaYanEdit : DaYanForm
    {
        public DaYanEdit(DayangE d) : base(d) { Text = "编辑截面 " + d.Name; }
    }
}
