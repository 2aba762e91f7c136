/*
 * Edits the project's connection diagrams: one bar-splice chart per bar size, built from the floor
 * elevations. When the form loads, the project's LianJie entities are placed on a fresh canvas.
 * When it closes, the canvas's ZuJinLineS charts replace LianJie. AddNew builds a chart for the
 * size typed in the toolbar and puts it to the right of the existing charts.
 */
using System.Linq;
using System.Windows.Forms;
using Cherry; using Bamboo;
using WallColumn.连接示图;

namespace WallColumn
{
    /// <summary>
    /// 连接示图（工程的 LianJie）：每种规格一张竖筋接头图（ZuJinLineS），接头位置可拖动、可复制；
    /// 关闭时写回工程。
    /// </summary>
    public class ConnectForm : Form
    {
        public Drawing drawing = new Drawing { Dock = DockStyle.Fill, BackColor = System.Drawing.Color.Black };
        ToolStripTextBox jbzj = new ToolStripTextBox { Text = "C20", ToolTipText = "规格" };

        public ConnectForm()
        {
            Text = "连接示图";
            Width = 900; Height = 700;
            ToolStrip bar = new ToolStrip();
            bar.Items.Add(jbzj);
            bar.Items.Add(new ToolStripButton("新建", null, (s, e) => AddNew()));
            bar.Items.Add(new ToolStripButton("复制图", null, (s, e) => drawing.Tool = new 复制图()));
            Controls.Add(drawing);
            Controls.Add(bar);
            drawing.UpTool = new ConnectFormToolA(this);
            Load += (s, e) =>
            {
                // Opens a fresh canvas and adds the project's entities without selecting them.
                drawing.Open();
                drawing.Tool = null;
                foreach (Entity en in WallData.Engineering.LianJie) drawing.AddEntity(en, false);
                drawing.ShowAll();
            };
            // Only ZuJinLineS entities are written back; anything else on the canvas is dropped.
            FormClosing += (s, e) => WallData.Engineering.LianJie = drawing.Blocks.OfType<ZuJinLineS>().Cast<Entity>().ToList();
        }

        /// <summary>按各层层底标高为当前规格新建一张图，接头取首层的接头形式和长度</summary>
        public void AddNew()
        {
            Engineering g = WallData.Engineering;
            // Without floors there are no elevations to chart.
            if (g.Blocks.Count == 0) return;
            JBZJ jb = new JBZJ(jbzj.Text);
            Joint j = g.Blocks[0].GetJoint(jb);
            // Elevations in mm: each floor's bottom, then the last floor's bottom plus one storey
            // height. For example, floors at 0 and 3.6 with a height of 3.6 give [0, 3600, 7200].
            double[] cen = g.Blocks.Select(f => (double)f.SBGAO * 1000).Concat(new double[] { (g.Blocks.Last().SBGAO + g.Blocks.Last().CENGAO) * 1000 }).ToArray();
            // Each new chart sits 2500 right of the rightmost existing chart; the first one goes
            // at 0.
            double x = drawing.OfType<ZuJinLineS>().Select(z => z.X + 2500).DefaultIfEmpty(0).Max();
            drawing.AddEntity(new ZuJinLineS(x, cen, jb, j.Type, j.Length), true);
            drawing.ShowAll();
        }
    }
}
