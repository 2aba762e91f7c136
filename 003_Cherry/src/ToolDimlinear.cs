/*
 * A two-click measuring tool in which Doc.DrawEntity being null or not decides what the next click
 * does. The first left click starts a line at the snapped point, mouse moves drag its end, and the
 * second click fixes the end and shows the length in the prompt. With add set, that click also
 * adds the line and its length text to the drawing. A right click drops a started line, or closes
 * the tool when none is started.
 */
using System;
using Bamboo;

namespace Cherry
{
    /// <summary>
    /// Measures between two snapped points: the distance shows in the prompt, and with add the
    /// measured line and its length as text go into the drawing as one undo step.
    /// </summary>
    public class ToolDimlinear : ToolBase
    {
        bool add;
        public ToolDimlinear(bool add) { this.add = add; }
        public override void Initialization()
        {
            Doc.DrawEntity = null;
            Doc.CursorV = 2;
            Doc.CoomString = "指定第一点";
        }
        public override void LMouseDown(int x, int y)
        {
            Point2D p = Doc.FindMousePoint;
            if (Doc.DrawEntity == null)
            {
                // Both ends start at the same point, so the line has zero length until MouseMove
                // or the second click moves its end.
                Doc.DrawEntity = new DBLine(p, p);
                Doc.SangPoint = new CatchPt(p, "");
                Doc.CoomString = "指定第二点";
            }
            else
            {
                DBLine l = (DBLine)Doc.DrawEntity;
                l.EndPoint = p;
                // The length is rounded to one decimal, so 1234.56 shows as 1234.6, and the same
                // string becomes the text entity added below.
                string d = Math.Round(l.Line.Length, 1).ToString();
                Doc.CoomString = "距离：" + d;
                if (add)
                {
                    Doc.Record_Begin();
                    AddEntity(l);
                    AddEntity(new DBText(d, l.MidPoint, 150, l.Line.Angle));
                    Doc.Record_End();
                }
                Doc.DrawEntity = null;
            }
            Doc.DPaint();
        }
        public override void MouseMove(int x, int y)
        {
            Point2D p = Doc.FindPoint();
            if (Doc.DrawEntity != null) ((DBLine)Doc.DrawEntity).EndPoint = p;
            Doc.DPaint();
        }
        public override void RMouseDown(int x, int y)
        {
            // The first right click only cancels the measurement in progress; a second one clears
            // Doc.Tool.
            if (Doc.DrawEntity != null) Doc.DrawEntity = null;
            else Doc.Tool = null;
            Doc.DPaint();
        }
    }
}
