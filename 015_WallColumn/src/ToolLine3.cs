/*
 * Offsets DBLine2 entities by a fixed distance, working in two phases switched by isPP. In the
 * measuring phase two clicks draw a temporary line whose rounded length, when at least 10, becomes
 * the distance; typing a number or right-clicking jumps to the offset phase instead. In the offset
 * phase one click picks a DBLine2 and the next adds a copy shifted toward the cursor's side. PAN
 * is static, starts at 100 and carries the last distance over to later uses of the tool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cherry; using Bamboo;
using System.Windows.Forms;
using OpenGLV;

namespace WallColumn
{
    /// <summary>
    /// 绘制直线
    /// </summary>
    public class ToolLine3 : ToolBase
    {
        static double PAN;
        bool isPP;
        public ToolLine3()
        { }
        static ToolLine3()
        { PAN = 100; }
        public override void Initialization()
        {
            Doc.SeleEntity = null;
            Doc.DrawEntity = null;
            Doc.CursorV = 2;
            Doc.CoomString = "" + PAN.ToString() + "";
            Doc.FindPointFunc = FindPoint;
        }
        public override void LMouseDown(int x, int y)
        {
            if (isPP == false)
            {
                if (Doc.DrawEntity == null)
                {
                    Point2D p1 =  Doc.FindPoint();
                    Doc.DrawEntity = new DBLine2(p1, p1);
                    Doc.SangPoint = new CatchPt(p1, "");
                    Doc.CoomString = "";
                }
                else
                {
                    // Lengths under 10 are discarded and leave the tool measuring; a length of
                    // 123.6 gives PAN 124 and moves on to the offset phase.
                    Double L11 = (Doc.DrawEntity as DBLine2).Line.Length;
                    if (L11 >= 10)
                    {
                        isPP = true;
                        PAN = Math.Round(L11);
                        Doc.CursorV = 1;
                        Doc.CoomString = "" + PAN.ToString() + "";
                    }
                    Doc.DrawEntity = null;
                }
                Doc.DPaint();
            }
            else
            {
                if (PAN < 10) return;
                if (Doc.SeleEntity == null)
                {
                    // If SeleEntity is still null after MousePlot, the click ends with nothing
                    // picked and the phase unchanged.
                    Doc.MousePlot(typeof(DBLine2), true);
                    if (Doc.SeleEntity == null) return;
                    Doc.CursorV = 2;
                    Doc.CoomString = "";
                }
                else
                {
                    DBLine2 L = (DBLine2)Doc.SeleEntity;
                    // Position gives the cursor's side of the line: -1 offsets by +PAN, 1 by -PAN,
                    // and any other value adds nothing; the pick is cleared either way, ready for
                    // the next line.
                    int ts = L.Line.Position(MousePoint);
                    if (ts == -1)
                    {
                        Line2D L1 = L.Line.Offset(PAN);
                        Doc.AddEntity(new DBLine2(L1.StartPoint, L1.EndPoint));
                    }
                    else if (ts == 1)
                    {
                        Line2D L1 = L.Line.Offset(-PAN);
                        Doc.AddEntity(new DBLine2(L1.StartPoint, L1.EndPoint));
                    }
                    Doc.SeleEntity = null;
                    Doc.CursorV = 1;
                    Doc.CoomString = "" + PAN.ToString() + "";
                }
                Doc.DPaint();
            }
        }
        public override void RMouseDown(int x, int y)
        {
            // In the measuring phase a right click only changes phase when PAN is at least 10;
            // otherwise, and in the offset phase, it leaves the tool.
            if (isPP == false)
            {
                isPP = true;
                if(PAN >= 10)
                {
                Doc.CursorV = 1;
                Doc.CoomString = "" + PAN.ToString() + "";
                Doc.DPaint();
                return;
                }
            }
            Doc.Tool = null;
            Doc.DPaint();
        }
        public override void MouseMove(int x, int y)
        {
            // Only the measuring phase moves the preview end; the offset phase just repaints.
            if (isPP == false)
            {
                Point2D p1 = Doc.FindPoint();
                if (Doc.DrawEntity != null)
                {
                    (Doc.DrawEntity as DBLine2).EndPoint = p1;
                }
            }
            Doc.DPaint();
        }
        public override void InputEvent(string e)
        {
            if (e == null || e.Trim() == "") return;
            // The sign is dropped and the value rounded: if CDbl gives -35.2, PAN becomes 35,
            // while anything under 10 after Abs, such as 7, is ignored and the phase left
            // unchanged.
            double n = ZAN.CDbl(e.Trim());
            n = Math.Abs(n);
            if (n < 10) return;
            PAN = Math.Round(n);
            isPP = true;
            Doc.CursorV = 1;
            Doc.CoomString = "" + PAN.ToString() + "";
            Doc.DPaint();
        }
        /// <summary>
        /// Same snap order as ToolLine2's FindPoint: end or midpoint of the ColumnBox outline, then
        /// the RecentlyPt point from SangPoint, then FindLatelyCatch.
        /// </summary>
        private CatchPt FindPoint(Box2D Box, Point2D p)
        {           
            Entity n = Doc.Blocks.FirstOrDefault(m => m is ColumnBox);
            if (n == null) return null;
            ColumnBox CB = (ColumnBox)n;
            CatchPt r1 = CB.PLine.FindEndCatch(Box, MousePoint);
            if (r1 != null) return r1;

            List<Line2D> L1s = new List<Line2D>();
            CB.PLine.FindInterCatch(Box, L1s);
            if (Doc.SangPoint != null && L1s.Count > 0)
            {                
                for (int Q = 0; Q < L1s.Count; Q++)
                {
                    Point2D Pd = L1s[Q].RecentlyPt(Doc.SangPoint.Point);
                    if (Box.Intersection(Pd))
                    {
                        CatchPt r3 = new CatchVertical(Pd);
                        if (r3 != null)
                        { return r3; }
                    }
                }
            }

            CatchPt r2 = CB.PLine.FindLatelyCatch(Box, MousePoint);
            if (r2 != null) return r2;
            return null;
        }
    }
}
