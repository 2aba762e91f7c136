/*
 * Draws a Polyline with left clicks and, when a right click ends it, puts it on LiangArc.LayerName
 * and registers it in LiangGC.ListFGX. The first click starts the line at the snapped point with
 * two equal vertices. MouseMove then keeps the last vertex on the snapped cursor, and later clicks
 * add vertices. A right click drops the trailing vertex, keeps the line only if at least two
 * vertices remain, and readies the tool for another line. A right click with nothing in progress,
 * or Escape, closes the tool.
 */
using System.Windows.Forms;
using Cherry;
using Bamboo;
namespace Code
{
    public class FenGeXianTool : ToolBase
    {
        public override void Initialization()
        {
            Doc.Selections = null;
            Doc.CursorV = 2;
            Doc.CoomString = "请选择一点:";
        }
        public override void LMouseDown(int x, int y)
        {
            Point3D pt = this.MousePoint;
            if (Doc.DrawEntity != null)
            {
                (Doc.DrawEntity as Polyline).AddPoint((Point2D)pt);
            }
            else
            {
                pt = (Point3D)Doc.FindMousePoint;
                Doc.DrawEntity = new Polyline(new Point2D[] { (Point2D)pt, (Point2D)pt });
                Doc.SangPoint = new Cherry.CatchPt((Point2D)(pt), "");
                Doc.CoomString = "请选择直线的第二点:";
            }
            // SangPoint is moved to each clicked point, so the snap anchor always follows the
            // latest vertex.
            Doc.SangPoint = new Cherry.CatchPt((Point2D)(pt), "");
        }
        public override void RMouseDown(int x, int y)
        {
            if (Doc.DrawEntity != null)
            {
                Polyline db = (Polyline)Doc.DrawEntity;
                if (db.Count > 0)
                    (Doc.DrawEntity as Polyline).Coordinates.RemoveAt((Doc.DrawEntity as Polyline).Count - 1);
                if (db.Count > 1)
                {
                    bool tooShort = false;
                    if (db.Count == 2)
                    {
                        var p1=db[0];
                        var p2=db[1];
                        // A two-vertex line whose p1 | p2 value is below 50 is thrown away instead
                        // of being added.
                        if ((p1 | p2) < 50)
                            tooShort = true;
                        else
                        {
                            Line2D l2d = new Line2D(p1, p2);
                            // For a single segment, the cursor's side of the line at the right
                            // click sets the direction: when Position returns -1, the two
                            // endpoints are swapped.
                            if (l2d.Position((Point2D)MousePoint) == -1)
                            {
                                db[0] = p2;
                                db[1] = p1;
                            }
                        }
                    }
                    if (!tooShort)
                    {
                        Doc.DrawEntity.Layer = LiangArc.LayerName;
                        Doc.AddEntity(Doc.DrawEntity);
                        LiangGC.ListFGX.Add(Doc.DrawEntity);
                    }
                }
                // Drawing state is cleared whether the line was kept or not.
                Doc.DrawEntity = null;
                Doc.SangPoint = null;
                Doc.CoomString = "请选择一点:";

            }
            else
            {
                Doc.Tool = null;
                Doc.DPaint();
            }
        }
        public override void KeyUp(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Doc.Selections = null;
                Doc.Tool = null;
            }
        }
        public override void MouseMove(int x, int y)
        {
            Doc.FindPoint();
            if (Doc.DrawEntity != null)
            {
                (Doc.DrawEntity as Polyline).Last = Doc.FindMousePoint;
            }
            Doc.DPaint();
        }
    }
}
