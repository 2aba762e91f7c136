/*
 * A one-shot tool that fills a SelectionPoint. A left click stores the drawing's FindMousePoint,
 * sets isSele and removes the tool. A right click removes it without touching isSele, so isSele
 * tells a pick from a cancel.
 */
namespace Cherry
{
    public class ToolSelePoint : ToolBase
    {
        private SelectionPoint pt;

        public ToolSelePoint(SelectionPoint p)
        {
            this.pt = p;
        }

        public override void LMouseDown(int x, int y)
        {
            this.pt.pt = base.Doc.FindMousePoint;
            this.pt.isSele = true;
            base.Doc.Tool = null;
            base.Doc.DPaint();
        }

        public override void MouseMove(int x, int y)
        {
            // Only repaints; the point is taken at click time.
            base.Doc.DPaint();
        }

        public override void RMouseDown(int x, int y)
        {
            base.Doc.Tool = null;
            base.Doc.DPaint();
        }
    }
}
