/*
 * Builds a polyline in the shape list one click at a time, with a rubber-band point that follows
 * the mouse. MouseDown and MouseMove share the click counter count and edit the last entry of
 * formShapes, so that entry must be the line in progress while count is above zero. A right click
 * ends the line and drops the trailing preview point, or drops the whole shape if it has no real
 * segment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace Ediagram
{
    /// <summary>
    /// 功能：绘制直线
    /// </summary>
    public class CLine:CreateBase
    {
        public override void MouseDown(MouseEventArgs e)
        {

            Point point = e.Location;
            if (e.Button == MouseButtons.Left)
            {
                if (count == 0)
                {
                    // The first click starts the line with the click point twice; the second copy
                    // is the preview end that MouseMove moves.
                    SLine newPicLine = new SLine();
                    newPicLine.bili = this.bili;
                    newPicLine.pointList = new List<Point>();
                    newPicLine.pointList.Add(point);
                    newPicLine.pointList.Add(point);
                    formShapes.Add(newPicLine);
                }
                else if (count == 1)
                {
                    SLine newPicLine = (SLine)formShapes[formShapes.Count - 1];
                    // On the second click the preview end becomes the fixed second point, so [A,M]
                    // becomes [A,B].
                    newPicLine.pointList.RemoveAt(newPicLine.pointList.Count - 1);
                    newPicLine.pointList.Add(point);
                }
                else
                {
                    SLine newPicLine = (SLine)formShapes[formShapes.Count - 1];
                    newPicLine.pointList.Add(point);
                }
                // count records how many clicks the current line has had; MouseMove compares it
                // with the point count to tell whether a preview point exists.
                count++;
            }
            else if (e.Button == MouseButtons.Right)
            {
                if (count == 1)
                {
                    formShapes.RemoveAt(formShapes.Count - 1);
                }
                else if (count > 1)
                {
                    SLine newPicLine = (SLine)formShapes[formShapes.Count - 1];
                    // Two clicks on the same spot make no segment, so the shape is taken out of
                    // the list.
                    if (count == 2 && newPicLine.pointList[0].Equals(newPicLine.pointList[1]))
                    {
                        formShapes.RemoveAt(formShapes.Count - 1);
                    }
                    newPicLine.pointList.RemoveAt(newPicLine.pointList.Count - 1);
                }
                // Resetting to zero makes the next left click start a new line and stops MouseMove
                // from editing this one.
                count = 0;
            }
        }
        /// <summary>
        ///  移动鼠标时触发产生新的直线
        /// </summary>
        public override void MouseMove(MouseEventArgs e)
        {
            Point point = e.Location;
            if (count > 0)
            {
                SLine newPicLine = (SLine)formShapes[formShapes.Count - 1];
                // When there are as many points as clicks, no preview exists yet, so one is
                // appended; otherwise the last point is the preview and is replaced.
                if (count == newPicLine.pointList.Count)
                {
                    newPicLine.pointList.Add(point);
                }
                else if (count < newPicLine.pointList.Count)
                {
                    newPicLine.pointList.RemoveAt(newPicLine.pointList.Count - 1);
                    newPicLine.pointList.Add(point);
                }
            }

        }
    }
}
