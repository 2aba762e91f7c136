/*
 * Builds a Polyline from mouse clicks, using its last vertex as a live preview that each mouse
 * move overwrites with the cursor point. The first click creates the polyline with two equal
 * points, and later clicks pass the point to AddPoint. A right click, or typing C, drops the
 * preview vertex and commits the polyline as one undo record; typing C also closes it. With
 * nothing pending, a right click ends the tool.
 */
using System;
using Bamboo;
using System.Runtime.CompilerServices;
namespace Cherry
{
   public class ToolLineS:ToolBase
    {
          [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Initialization()
        {
            Doc.DrawEntity = null;
            Doc.CoomString = "输入第一个点。";
        }
          [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LMouseDown(int x, int y)
        {
            Point2D pt = Doc.FindMousePoint;
            if (Doc.DrawEntity == null)
            {

                // Two equal points: index 0 is fixed, and index 1 is the preview vertex that
                // MouseMove moves.
                Doc.DrawEntity = new Polyline(new Point2D[] { pt, pt });
                Doc.SangPoint = new CatchPt(pt, "");
                Doc.CoomString = "下一点";
            }
            else
            {
                Polyline _Polyline = (Polyline)(Doc.DrawEntity);
                _Polyline.AddPoint(pt);
            }
            Doc.DPaint();
        }
          [MethodImpl(MethodImplOptions.NoInlining)]
        public override void RMouseDown(int x, int y)
        {
            if (Doc.DrawEntity != null)
            {
                Polyline _Polyline = (Polyline)(Doc.DrawEntity);
                // Count > 2 means at least two real points remain once the preview is dropped. A
                // single click followed by a right click leaves Count at 2, so nothing is added
                // and the pending polyline is simply discarded.
                if (_Polyline.Count > 2)
                {
                    _Polyline.Coordinates.RemoveAt(_Polyline.Count - 1);
                    Doc.Record_Begin();
                    AddEntity(_Polyline);
                    Doc.Record_End();
                }
                Doc.DrawEntity = null;
                Doc.CoomString = "右键退出";
            }
            else
            {
                Doc.Tool = null;
            }
            Doc.DPaint();
        }
          [MethodImpl(MethodImplOptions.NoInlining)]
        public override void MouseMove(int x, int y)
        {
            
            Doc.FindPoint();
            Point2D pt = Doc.FindMousePoint;
            if (Doc.DrawEntity != null)
            {
                Polyline _Polyline = (Polyline)(Doc.DrawEntity);
                // Only the last vertex changes, so the points already clicked stay where they are.
                _Polyline[_Polyline.Count - 1] = pt;
            }
            Doc.DPaint();
        }
          [MethodImpl(MethodImplOptions.NoInlining)]
        public override void InputEvent(string e)
        {
            // The input is trimmed and upper-cased before matching, so " c " also closes the
            // polyline; any other input only repaints.
            if (Doc.DrawEntity != null && e.Trim().ToUpper() == "C")
            {
                Polyline _Polyline = (Polyline)(Doc.DrawEntity);
                if (_Polyline.Count > 2)
                {
                    _Polyline.Coordinates.RemoveAt(_Polyline.Count - 1);
                    // Closed is set after the preview vertex is removed, so the closing edge runs
                    // from the last clicked point back to the first.
                    _Polyline.Closed = true;
                    Doc.Record_Begin();
                    AddEntity(_Polyline);
                    Doc.Record_End();
                }
                Doc.DrawEntity = null;
                Doc.CoomString = "指定一点;[C]闭合:";
            }
            Doc.DPaint();
        }
          [MethodImpl(MethodImplOptions.NoInlining)]
        public ToolLineS()
            : base()
        {
        }
    }
}
