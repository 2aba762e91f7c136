/*
 * Tool that sets a hook value on one end of a picked ColumnGuJin. The value passed to the
 * constructor goes to SWG or EWG depending on which line of SELone the pick box hits; a right
 * click leaves the tool.
 */
using System.Windows.Forms;

using Cherry; using Bamboo;
using Post;

namespace WallColumn.柱大样绘制
{
    public class 弯钩设置 : ToolBase
    {
        uint WG;
        public 弯钩设置(uint w)
        {
            WG = 0;
            WG = w;
        }

        public override void Initialization()
        {
            Doc.SeleEntity = null;
            Doc.DrawEntity = null;
            Doc.CursorV = 1;
            Doc.CoomString = "选择钢筋";
        }

        public override void LMouseDown(int x, int y)
        {
            Doc.MousePlot(typeof(ColumnGuJin), true);
            if (Doc.SeleEntity == null)
                return;
            ColumnGuJin columnGuJin = Doc.SeleEntity as ColumnGuJin;
            Line2D[] One = columnGuJin.SELone();
            if (One != null)
            {
                // The first line of SELone sets SWG. When the bar has exactly two points, the end
                // whose squared distance to the mouse is smaller decides SWG or EWG.
                if (Doc.SeleBox(x, y).Intersection(One[0]))
                {
                    if(columnGuJin.Count==2)
                    {
                        if(new Line2D(MousePoint,columnGuJin[0]).Length2< new Line2D(MousePoint, columnGuJin[1]).Length2)
                            columnGuJin.SWG = WG;
                        else
                            columnGuJin.EWG = WG;
                    }
                    else
                    {
                        columnGuJin.SWG = WG; 
                    }
                }
                else if (One.Length == 2 && Doc.SeleBox(x, y).Intersection(One[1]))
                {
                    columnGuJin.EWG = WG;
                }
            }
            // The selection is cleared after each pick, so every click starts a new pick.
            Doc.SeleEntity = null;
            Doc.DPaint();
        }
        public override void RMouseDown(int x, int y)
        {
            Doc.Tool = null;
            Doc.DrawEntity = null;
            Doc.SeleEntity = null;
            Doc.DPaint();
        }

        public override void MouseMove(int x, int y)
        {
            Doc.DPaint();
        }
    }
}
