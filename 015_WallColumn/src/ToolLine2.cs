/*
 * Draws a chain of connected DBLine2 segments with the mouse, snapping to the outline of the first
 * ColumnBox in the document's blocks. A left click starts a segment or commits the current one and
 * begins the next at its end. A right click closes the chain into one recovery record, and a right
 * click with nothing being drawn leaves the tool. ES collects the committed segments of the
 * current chain so they are recorded together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cherry; using Bamboo;
using OpenGLV;

namespace WallColumn
{
    /// <summary>
    /// 绘制直线
    /// </summary>
    public class ToolLine2 : ToolBase
    {
        List<Entity> ES;
        public ToolLine2()
        { ES = new List<Entity>(); }
        public override void Initialization()
        {
            Doc.SeleEntity = null;
            Doc.DrawEntity = null;
            Doc.CoomString = "";
            Doc.CursorV = 2;
            // Registers this tool's snapping rules for Doc.FindPoint; they stay in place until the
            // right click that leaves the tool clears them.
            Doc.FindPointFunc = FindPoint;
        }
        public override void LMouseDown(int x, int y)
        {
            Point2D Pg;
            if (Doc.DrawEntity == null)
            {
                Pg = Doc.FindPoint();
                Doc.DrawEntity = new DBLine2(Pg, Pg);
                // SangPoint holds the current segment's start, which FindPoint uses for its
                // projection snap.
                Doc.SangPoint = new CatchPt(Pg, "");
                Doc.CoomString = "";
            }
            else
            {
                AddEntity(Doc.DrawEntity);
                ES.Add(Doc.DrawEntity);
                Pg = (Doc.DrawEntity as DBLine2).EndPoint;
                Doc.DrawEntity = new DBLine2(Pg, Pg);
                Doc.SangPoint = new CatchPt(Pg, "");
            }
        }
        public override void RMouseDown(int x, int y)
        {
            if (Doc.DrawEntity != null)
            {
                // Only committed segments are in ES; the segment still following the mouse is
                // dropped with DrawEntity.
                Doc.Record_L_Add(new Recovery(Doc, ES, 2));
                ES = new List<Entity>();
                Doc.DrawEntity = null;
                Doc.CoomString = "";
            }
            else
            {
                Doc.FindPointFunc = null;
                Doc.Tool = null;
                Doc.DPaint();
            }
        }
        public override void MouseMove(int x, int y)
        {
            Point2D Pg = Doc.FindPoint();
            if (Doc.DrawEntity != null)
            {
                DBLine2 L = this.Doc.DrawEntity as DBLine2;
                // Axis alignment applies only when no snap was found: if ALIGNMENT were 5, a start
                // X of 100 and a cursor X of 103 give X 100, keeping the segment vertical.
                if (Doc.CatchPoint == null)
                {
                    if (Math.Abs(Pg.X - L.StartPoint.X) < Doc.ALIGNMENT) Pg.X = L.StartPoint.X;
                    if (Math.Abs(Pg.Y - L.StartPoint.Y) < Doc.ALIGNMENT) Pg.Y = L.StartPoint.Y;
                }
                L.EndPoint = Pg;
            }
            Doc.DPaint();
        }

        private CatchPt FindPoint(Box2D Box, Point2D p)
        {
            Entity n = Doc.Blocks.FirstOrDefault(m => m is ColumnBox);
            if (n == null) return null;
            ColumnBox CB = (ColumnBox)n;
            CatchPt r1 = CB.PLine.FindEndCatch(Box, MousePoint);
            if (r1 != null) return r1;

            // Without an end or midpoint snap, each outline line crossing the box is tried with
            // RecentlyPt from SangPoint, and the first result inside the box becomes a
            // CatchVertical; FindLatelyCatch is tried only after that.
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
