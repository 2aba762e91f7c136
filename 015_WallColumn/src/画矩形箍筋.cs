/*
 * Two-click tool that draws a rectangular stirrup as a ColumnGuJin. The first click starts a
 * Rectangular outline and MouseMove drags its end point. The second click turns the outline into a
 * closed five-point loop, where the first point is repeated at the end. Which corner the second
 * click is judged to be at sets the start corner and direction of the loop. A right click cancels
 * the outline, or leaves the tool if no outline is open.
 */
using System;
using System.Windows.Forms;
using W3 = System.Windows.Forms;
using Cherry; using Bamboo;
using Post;

namespace WallColumn
{
    public class 画矩形箍筋 : ToolBase
    {
        public override void Initialization()
        {
            Doc.SeleEntity = null;
            Doc.DrawEntity = null;
            Doc.CoomString = "选择第一角点";
            Doc.CursorV = 2;
        }
        public override void LMouseDown(int x, int y)
        {
            Box2D box;
            Point2D p1,p2,p3,p4;
            if (Doc.DrawEntity == null)
            {
                p1 = Doc.FindPoint();
                Doc.DrawEntity = new Rectangular(p1,p1);
            }
            else
            {

                box = Doc.DrawEntity.DBox();
                // Outlines no more than 50 wide or high are dropped without adding an entity.
                if(box.Width > 50 && box.Height > 50)
                {
                    ColumnGuJin columnGuJin = null;
                    // The click counts as on the Y1 edge when it is within 30 of it, and on the X1
                    // edge likewise. Otherwise the X2 or Y2 edge is assumed.
                    bool blD = Math.Abs(MousePoint.Y - box.Y1) < 30;
                    if (Math.Abs(MousePoint.X - box.X1) < 30)
                    {
                        if (blD)
                        {
                            // In each branch the loop starts at the corner diagonally opposite the
                            // clicked corner and passes through the clicked corner as its third
                            // point. Here a click at (X1,Y1) starts the loop at (X2,Y2).
                            p1 = new Point2D(box.X2, box.Y2, 0);
                            p2 = new Point2D(box.X2, box.Y1, 0);
                            p3 = new Point2D(box.X1, box.Y1, 0);
                            p4 = new Point2D(box.X1, box.Y2, 0);
                            columnGuJin = new ColumnGuJin(new Point2D[5] { p1, p2, p3, p4, p1 });
                        }
                        else
                        {
                            p1 = new Point2D(box.X2, box.Y1, 0);
                            p2 = new Point2D(box.X1, box.Y1, 0);
                            p3 = new Point2D(box.X1, box.Y2, 0);
                            p4 = new Point2D(box.X2, box.Y2, 0);
                            columnGuJin = new ColumnGuJin(new Point2D[5] { p1, p2, p3, p4, p1 });
                        }
                    }
                    else
                    {
                        if (blD)
                        {
                            p1 = new Point2D(box.X1, box.Y2, 0);
                            p2 = new Point2D(box.X2, box.Y2, 0);
                            p3 = new Point2D(box.X2, box.Y1, 0);
                            p4 = new Point2D(box.X1, box.Y1, 0);
                            columnGuJin = new ColumnGuJin(new Point2D[5] { p1, p2, p3, p4, p1 });
                        }
                        else
                        {
                            p1 = new Point2D(box.X1, box.Y1, 0);
                            p2 = new Point2D(box.X1, box.Y2, 0);
                            p3 = new Point2D(box.X2, box.Y2, 0);
                            p4 = new Point2D(box.X2, box.Y1, 0);
                            columnGuJin = new ColumnGuJin(new Point2D[5] { p1, p2, p3, p4, p1 });
                        }
                    }
                    Doc.AddEntity(columnGuJin, false);
                }
                // The outline is cleared whether or not a stirrup was added, so the next click
                // starts a new rectangle.
                Doc.DrawEntity = null;
            }
        }

        public override void RMouseDown(int x, int y)
        {
            if (Doc.DrawEntity == null)
                Doc.Tool = null;
            else
                Doc.DrawEntity = null;
            Doc.DPaint();
        }
        public override void MouseMove(int x, int y)
        {
            Point2D p2 = Doc.FindPoint();
            if (Doc.DrawEntity != null) (Doc.DrawEntity as Rectangular).EndPoint = p2;
            Doc.DPaint();
        }
    }
}
