/*
 * Asks the user for a point and blocks until ENDCOMM is cleared. Selection installs a
 * ToolSelePoint, shows Text as the prompt and hands an optional earlier SelectionPoint to the
 * drawing, whose pt becomes SangPoint. The tool writes the picked point into pt and sets isSele.
 */
namespace Cherry
{
    using Bamboo;

    public class SelectionPoint
    {
        private Drawing Doc;
        private SelectionPoint SP;
        public bool isSele;
        public string Text = "";
        public Point2D pt;

        public SelectionPoint(Drawing d, SelectionPoint sp = null, string s = "指定点")
        {
            this.Doc = d;
            this.Text = s;
            this.SP = sp;
        }

        public void Selection()
        {
            this.Doc.Tool = new ToolSelePoint(this);
            this.Doc.CoomString = this.Text;
            this.Doc.SelectionPoint = this.SP;
            // The earlier point's pt must already be set, because it is wrapped into a CatchPt
            // here.
            if (this.SP != null)
            {
                this.Doc.SangPoint = new CatchPt(this.SP.pt, "");
            }
            // Set only after the tool and prompt are in place. The loop below keeps spinning until
            // something resets it.
            this.Doc.ENDCOMM = true;
            do
            {
            }
            while (this.Doc.ENDCOMM);
        }
    }
}
