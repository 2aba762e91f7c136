/*
 * Moves the current selection by a 2D offset, driven by mouse clicks. CF holds the step and is
 * shared by all handlers. A right click with a selection arms the tool. The first left click then
 * fixes a base point and starts a preview line that follows the mouse. A second left click or a
 * typed distance moves every selected entity and returns to step 0. A right click while armed
 * cancels; with nothing selected it clears the document's tool.
 */
using System;
using System.Text;
using Bamboo;

namespace Cherry
{
    public class MoveTool : ToolBase
{
    private int CF;//0 起始 1 移动点 2 移动方向
    public override void Initialization()
    {
        Doc.DrawEntity = null;
        Doc.CursorV = 1;
        Doc.CoomString = Resources2.Messages.GetString(1244);
    }
    public override void LMouseDown(int x, int y)
    {
        // At step 0 left clicks do nothing, so a right click must come first.
        if (CF > 0)
        {
            if (CF == 1)
            {
                Point2D p = Doc.FindMousePoint;
                Doc.CoomString = Resources2.Messages.GetString(1256);
                Doc.DrawEntity = new DBLine((Point3D)p, (Point3D)p);
                Doc.SangPoint = new CatchPt(p, Resources2.Messages.GetString(1268));
                CF = 2;
            }
            else
            {
                if (Doc.DrawEntity is DBLine)
                {
                    DBLine line = (DBLine)Doc.DrawEntity;
                    Point2D pt1 = (Point2D)line.StartPoint;
                    // The offset is the click minus the base point, e.g. base (2,3) and click
                    // (5,7) move by (3,4).
                    Point2D pt = (Doc.FindMousePoint - pt1).Point;
                    MoveEntity(pt.X,pt.Y);
                }
                Doc.DrawEntity = null;
                CF = 0;
                Doc.CursorV = 1;
                Doc.CoomString = Resources2.Messages.GetString(1270);
            }
        }
    }
    public override void RMouseDown(int x, int y)
    {
        if (CF > 0)
        {
            Doc.CursorV = 1;
            Doc.CoomString = Resources2.Messages.GetString(1282);
            Doc.DrawEntity = null;
            CF = 0;            
        }
        else
        {
            if (Doc.Selections.Count == 0)
            {
                Doc.Tool = null;
                Doc.DPaint();
                
            }
            else
            {
                // Arming needs at least one selected entity.
                Doc.CursorV = 2;
                Doc.CoomString = Resources2.Messages.GetString(1294);
                CF = 1;
            }
        }
    }
    public override void MouseMove(int x, int y)
    {
        if (Doc.DrawEntity is Rectangular)
        {
            var d = Doc.DrawEntity as Rectangular;
            d.EndPoint = (Point2D)Doc.MousePoint;
        }
        // The preview line's end tracks the mouse so its direction is visible.
        if (Doc.DrawEntity is DBLine)
        {
            var d = Doc.DrawEntity as DBLine;
            d.EndPoint = (Point3D)Doc.MousePoint;
        }
        // Snap-point search runs only while a move is in progress.
        if (CF > 0)
        {
            Doc.FindPoint();
        }
        Doc.DPaint();
    }
    public override void InputEvent(string e)
    {
        if (Doc.DrawEntity is DBLine)
        {
            // The typed text gives only the size; the sign comes from the line's dominant axis.
            var c = Math.Abs(DrawHelper.CDbl(e));
            DBLine line = (DBLine)Doc.DrawEntity;
            VECTOR3D v = line.EndPoint - line.StartPoint;
            // On a tie the Y axis wins; e.g. vector (-5,2) with input 10 moves (-10,0).
            if (Math.Abs(v.X) > Math.Abs(v.Y))
            {
                if (v.X < 0)
                {
                    c = c * -1;
                }
                MoveEntity(c, 0);
            }
            else
            {
                if (v.Y < 0)
                {
                    c = c * -1;
                }
                MoveEntity(0, c);
            }
            Doc.DrawEntity = null;
            CF = 0;
            Doc.CursorV = 1;
            Doc.CoomString = Resources2.Messages.GetString(1306);
            Doc.DPaint();
        }
    }
    private void MoveEntity(double x, double y)
    {
        // Every selected entity gets the same offset, with z always 0.
        for (var i = 0; i < Doc.Selections.Count; i++)
        {
            Doc.Selections[i].Move(x, y, 0);
        }
    }
}
}
