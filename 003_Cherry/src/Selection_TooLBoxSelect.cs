/*
 * A tool for box selection into a SelectionSets. Initialization clears any pending DrawEntity,
 * sets CursorV to 1 and shows the prompt text. Mouse moves drag the end corner of the Rectangular
 * held in DrawEntity. A left click runs the base handling and then filters the set, and a right
 * click removes the tool.
 */
namespace Cherry
{
    public class Selection_TooLBoxSelect : ToolBase
    {
        private SelectionSets SelectionSets;
        private string TEXT;

        public Selection_TooLBoxSelect(SelectionSets sel, string txt)
        {
            this.TEXT = "";
            this.SelectionSets = sel;
            this.TEXT = txt;
        }

        public override void Initialization()
        {
            base.Doc.DrawEntity = null;
            base.Doc.CursorV = 1;
            base.Doc.CoomString = this.TEXT;
        }

        public override void LMouseDown(int x, int y)
        {
            // The base click handling runs before Filter, so filtering sees the result of this
            // click.
            base.LMouseDown(x, y);
            this.SelectionSets.Filter();
        }

        public override void MouseMove(int x, int y)
        {
            // The rectangle is adjusted only while one is in progress. The repaint below happens
            // on every move.
            if (base.Doc.DrawEntity != null)
            {
                (base.Doc.DrawEntity as Rectangular).EndPoint = base.Doc.MousePoint;
            }
            base.Doc.DPaint();
        }

        public override void RMouseDown(int x, int y)
        {
            base.Doc.Tool = null;
            base.Doc.DPaint();
        }
    }
}
