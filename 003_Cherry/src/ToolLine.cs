/*
 * Draws connected straight lines with mouse clicks. The first left click puts a zero-length DBLine
 * in Doc.DrawEntity, and each mouse move stretches its end to the cursor point. Each later click
 * commits the line as one undo record and starts a new line at its end. A right click drops the
 * pending line, and a right click with no line pending ends the tool.
 */
using Bamboo;
using System.Runtime.CompilerServices;
namespace Cherry
{
    public class ToolLine : ToolBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Initialization()
        {
            Doc.DrawEntity = null;
            Doc.CoomString = "点击第一点";
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LMouseDown(int x, int y)
        {

            if (Doc.DrawEntity == null)
            {
                Point2D pt = Doc.FindMousePoint;
                Doc.DrawEntity = new DBLine(pt, pt);
                Doc.SangPoint = new CatchPt(pt, "");
                Doc.CoomString = "点击第二点";
            }
            else
            {
                Doc.Record_Begin();
                AddEntity(Doc.DrawEntity);
                Doc.Record_End();
                // Starting the next line at this EndPoint makes each segment begin where the
                // previous one ended.
                Point2D pt = (Point2D)((DBLine)Doc.DrawEntity).EndPoint;
                Doc.DrawEntity = new DBLine(pt, pt);
                Doc.SangPoint = new CatchPt(pt, "");
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void RMouseDown(int x, int y)
        {
            if (Doc.DrawEntity != null)
            {
                Doc.DrawEntity = null;
                // The tool stays active after this, so the next left click starts a fresh,
                // unconnected line.
                Doc.CoomString = "右键结束操作";
            }
            else
            {
                Doc.Tool = null;
                Doc.DPaint();
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void MouseMove(int x, int y)
        {
            // FindPoint runs before FindMousePoint is read, so the end point comes from the latest
            // point search.
            Doc.FindPoint();
            Point2D pt = Doc.FindMousePoint;
            if (Doc.DrawEntity != null) ((DBLine)Doc.DrawEntity).EndPoint = pt;
            Doc.DPaint();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ToolLine()
            : base()
        {
        }
    }


}
