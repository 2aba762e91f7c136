/*
 * Replaces the default grip marker with a circle that faces the viewer and stays the same size on
 * screen.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
 
namespace Peach
{
  public class ArcGrip : GripData
  {
    public ArcGrip()
    {
    }
    public override bool ViewportDraw(ViewportDraw worldDraw, ObjectId entityId, GripData.DrawType type, Point3d? imageGripPoint, int gripSizeInPixels)
    {
      var n = worldDraw.Viewport.GetNumPixelsInUnitSquare(this.GripPoint);
      worldDraw.SubEntityTraits.Color = 1;
      // Grip size in pixels divided by pixels per unit gives drawing units, so 10 px at 5 px/unit
      // draws radius 1.8.
      worldDraw.Geometry.Circle(this.GripPoint, 0.9 * gripSizeInPixels / n.X, worldDraw.Viewport.ViewDirection);
      return true;
    }
  }
}
