/*
 * A tool that starts the placement of a copy of a DayangT. On a left click it copies a selected
 * DayangT directly. For a selected DBText, it parses a name from the text and builds the DayangT
 * from the matching DayangE among those listed for 层. Either way it switches to 放置柱 in continue
 * mode with the copy as DrawEntity, and that tool comes back to 复制柱 on right click.
 */
using Cherry; using Bamboo;
using System.Linq;

namespace WallColumn
{
    public class 复制柱 : ToolBase
    {
        Floor 层;

        public 复制柱(Floor f):base()
        {
            层 = f;
        }

        public override void Initialization()
        {
            Doc.SeleEntity = null;
            Doc.DrawEntity = null;
            Doc.CursorV = 1;

            Doc.CoomString = "复制暗柱";
        }		


		public override void LMouseDown(int x, int y)
		{
            Doc.MousePlot(true);

            if (Doc.SeleEntity is DayangT)
            {
                DayangT dy1 = (DayangT)Doc.SeleEntity;
                // dy2 is a new DayangT built from dy1's string form rather than a reference to the
                // selected entity.
                DayangT dy2 = new DayangT(ZAN.XmlNode(dy1.ToString()));

                Doc.Tool = new 放置柱(层, true);

                // Starts the insertion setting at 0; Space in 放置柱 steps it up from here.
                dy2.SetInPoint = 0;
                Doc.DrawEntity = dy2;
            }
            else if (Doc.SeleEntity is DBText)
            {
                string s = ((DBText)Doc.SeleEntity).TextString;

                if (s != null && s.Trim() != "")
                {
                    string n;
                    // s is passed by ref. An empty n means no name was found and the lookup is
                    // skipped.
                    n = ZAN.GouJinan("(0x98DE13D1398A)", ref s, false);

                    if (n != "")
                    {
                        var vs = WallData.Engineering.DayangKu.DayangES(层);
                        if (vs.Count > 0)
                        {
                            // Only the first DayangE whose Name equals n is used; with no match
                            // the click does nothing further.
                            DayangE dy = vs.FirstOrDefault((x) => x.Name == n);
                            if (dy != null)
                            {
                                DayangT dy1 = new DayangT(dy);
                                DayangT dy2 = new DayangT(ZAN.XmlNode(dy1.ToString()));

                                Doc.Tool = new 放置柱(层, true);
                                dy2.SetInPoint = 0;
                                Doc.DrawEntity = dy2;

                                Doc.SeleEntity = null;
                            }
                        }
                    }
                }
            }
            // The selection is cleared on every click, so clicking anything else just deselects it
            // and this tool stays active.
            Doc.SeleEntity = null;
        }

		public override void RMouseDown(int x, int y)
        {
            Doc.Tool = null; 
            Doc.DPaint();
        }

		public override void MouseMove(int x, int y)
        {
            Doc.DPaint();
        }
    }
}
