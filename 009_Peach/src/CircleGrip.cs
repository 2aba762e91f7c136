/*
 * Draws its grip as a circle whose radius is converted from pixels to drawing units, so the marker
 * looks the same size at any zoom.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
 
namespace Peach
{
  public class CircleGrip : GripData
  {
    public CircleGrip()
    {
    }
    public override bool ViewportDraw(ViewportDraw worldDraw, ObjectId entityId, GripData.DrawType type, Point3d? imageGripPoint, int gripSizeInPixels)
    {
      var n = worldDraw.Viewport.GetNumPixelsInUnitSquare(this.GripPoint);
      worldDraw.SubEntityTraits.Color = 1;
      // The 0.9 factor sets the radius to nine tenths of the grip size.
      worldDraw.Geometry.Circle(this.GripPoint, 0.9 * gripSizeInPixels / n.X, worldDraw.Viewport.ViewDirection);
      // Returning true reports the grip as drawn here.
      return true;
    }
  }
}
