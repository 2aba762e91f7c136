/*
 * Interactive tool that copies a picked line at a fixed distance, on the side of the line where
 * the mouse is clicked. A first left click stores the source line in LL; a DBLine already selected
 * when the tool starts is used the same way. The next left click works out the side, adds the copy
 * with the source's layer and colour, then clears LL so the cycle starts again. Typed positive
 * integers replace the distance U, which defaults to 200. A right click ends the tool.
 */
using Cherry; using Bamboo;
using Seltetix;

namespace WallColumn
{
    public class PaiYiLineTool : ToolBase
    {
        Cherry.DBLine LL;
        private double U = 200;//偏移值
        /// <summary>
        /// SX is true while a source line is held; it only decides which prompt InputEvent
        /// rebuilds.
        /// </summary>
        private bool SX;//选线还是选点

        public override void Initialization()
        {
            Doc.CursorV = 1;
            Doc.DrawEntity = null;
            if (Doc.SeleEntity is DBLine)
            {
                LL = (DBLine)Doc.SeleEntity;
                Doc.CoomString = "选择偏移线[-]反向，捕捉后按右键选择其他线段  偏移：" + string.Format("{0}", U);
                Doc.CursorV = 2;
                SX = true;
            }
            else
            {
                Doc.SeleEntity = null;
                Doc.CoomString = "选择线段进行等偏移" + "  偏移：" + string.Format("{0}", U);
                Doc.CursorV = 1;
                SX = false;
            }
        }

        public override void LMouseDown(int x, int y)
        {
            if (LL == null)
            {
                Doc.MousePlot(typeof(DBLine), true);
                if (Doc.SeleEntity is DBLine)
                {
                    LL = (DBLine)Doc.SeleEntity;
                    Doc.CoomString = "选择偏移线[-]反向，捕捉后按右键完成  偏移：" + string.Format("{0}", U);
                    Doc.CursorV = 2;
                    SX = true;
                }
            }
            else
            {
                Bamboo.Line2D m = (Line2D)LL;
                // pos scales the negated distance, so its sign decides which side of the line the
                // copy is placed on.
                int pos = m.Position(base.MousePoint);

                var rs = -U;

                // U is only ever assigned positive values, so rs is nonzero here before pos is
                // applied.
                if (rs != 0)
                {
                    rs *= pos;

                    var l = m.Offset(rs);

                    var ll = new Cherry.DBLine(l.StartPoint, l.EndPoint);

                    ll.Layer = LL.Layer;
                    ll.Color = LL.Color;
                    base.AddEntity(ll, false);

                    Doc.SeleEntity = null;

                }
                // LL is cleared whether or not a copy was made, so the next left click picks a new
                // source line.
                LL = null;

                Doc.CoomString = "选择线段进行等偏移右键完成" + "  偏移：" + string.Format("{0}", U);
                Doc.CursorV = 1;
                SX = false;
            }
            Doc.DPaint();
        }

        public override void RMouseDown(int x, int y)
        {
            Doc.SeleEntity = null;
            Doc.Tool = null;
            Doc.DPaint();
        }

        public override void MouseMove(int x, int y)
        {
            Doc.DPaint();
        }

        public override void InputEvent(string e)
        {
            // Zero or negative input is ignored and the previous distance is kept.
            var s = Seltetix.EString.ToInt(e);
            if (s > 0)
            {
                U = s;
                if (SX)
                    Doc.CoomString = "选择偏移线[-]反向，捕捉后按右键完成  偏移：" + string.Format("{0}", U);
                else
                    Doc.CoomString = "选择线段进行等偏移右键完成 " + "  偏移：" + string.Format("{0}", U);
            }
        }
    }
}
