/*
 * Places text shapes with a floating preview. Whenever no preview exists, a mouse move adds a
 * one-point SText at the cursor and sets hasTemp, and later moves relocate it. A left click pins
 * the preview where clicked and clears hasTemp, so the next move spawns a fresh preview; a right
 * click deletes it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Ediagram
{
    /// <summary>
    /// 功能：创建文本
    /// </summary>
    public class CText:CreateBase
    {
        /// <summary>
        /// True while the last entry of formShapes is the preview text that follows the mouse.
        /// </summary>
        public bool hasTemp;

        public override void MouseDown(MouseEventArgs e)
        {
            Point point = e.Location;
            if (e.Button == MouseButtons.Left)
            {
                if (hasTemp)
                {
                    SText newPicLine = (SText)formShapes[formShapes.Count - 1];
                    // The text has one point, so removing index 0 and adding the click point moves
                    // it.
                    newPicLine.pointList.RemoveAt(0);
                    newPicLine.pointList.Add(point);
                    hasTemp = false;
                }
                else
                {
                    // Without a preview, a left click adds a fixed text at once and leaves hasTemp
                    // false.
                    SText newPicLine = new SText();
                    newPicLine.bili = this.bili;
                    newPicLine.pointList = new List<Point>();
                    newPicLine.pointList.Add(point);
                    formShapes.Add(newPicLine);
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                if (hasTemp)
                {
                    // The preview is removed, so the next MouseMove creates a new one.
                    formShapes.RemoveAt(formShapes.Count - 1);
                    hasTemp = false;
                }
            }

        }

        public override void MouseMove(MouseEventArgs e)
        {
            Point point = e.Location;
            if (hasTemp)
            {
                SText newPicLine = (SText)formShapes[formShapes.Count - 1];
                newPicLine.pointList.RemoveAt(0);
                newPicLine.pointList.Add(point);
            }
            else
            {
                SText newPicLine = new SText();
                newPicLine.bili = this.bili;
                newPicLine.pointList = new List<Point>();
                newPicLine.pointList.Add(point);
                formShapes.Add(newPicLine);
                hasTemp = true;
            }
        }

    }
}
