/*
 * Creates a rectangle from two corner clicks, storing the fixed corner and a live opposite corner
 * in the last entry of formShapes. The field count is 1 only between the two clicks. During that
 * time MouseMove keeps the second corner at the mouse, a left click fixes it, and a right click
 * abandons the shape.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Ediagram
{
    /// <summary>
    /// 功能：创建矩形
    /// </summary>
    public class CRectangle:CreateBase
    {

        public override void MouseDown(MouseEventArgs e)
        {
            Point point = e.Location;
            if (e.Button == MouseButtons.Left)
            {
                if (count == 0)
                {
                    // Both corners start at the click point, so the shape has zero size until the
                    // mouse moves.
                    SRectangle newPicLine = new SRectangle();
                    newPicLine.bili = this.bili;
                    newPicLine.pointList = new List<Point>();
                    newPicLine.pointList.Add(point);
                    newPicLine.pointList.Add(point);
                    formShapes.Add(newPicLine);
                    count++;
                }
                else if (count == 1)
                {
                    SRectangle newPicLine = (SRectangle)formShapes[formShapes.Count - 1];
                    // The test uses the current preview corner, not the new click: if the last
                    // mouse position gave zero width or height, the rectangle is discarded instead
                    // of kept.
                    if (newPicLine.pointList[0].X == newPicLine.pointList[1].X || newPicLine.pointList[0].Y == newPicLine.pointList[1].Y)
                    {
                        formShapes.RemoveAt(formShapes.Count - 1);
                    }
                    else
                    {
                        newPicLine.pointList.RemoveAt(newPicLine.pointList.Count - 1);
                        newPicLine.pointList.Add(point);
                    }
                    // Back to zero so the next left click starts a new rectangle.
                    count = 0;

                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                if (count == 1)
                {
                    formShapes.RemoveAt(formShapes.Count - 1);
                    count = 0;
                }
            }
        }
        public override void MouseMove(MouseEventArgs e)
        {
            Point point = e.Location;
            if (count == 1)
            {
                SRectangle newPicLine = (SRectangle)formShapes[formShapes.Count - 1];
                // The list holds exactly two corners here, so replacing the last one moves only
                // the opposite corner.
                newPicLine.pointList.RemoveAt(newPicLine.pointList.Count - 1);
                newPicLine.pointList.Add(point);
            }
        }
    }
}
