/*
 * Grip that stores an integer index with its point and draws itself as a viewer-facing circle of
 * constant on-screen size. It can be built from a 2D or a 3D point.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
 
namespace Peach
{
  public class IndexedArcGrip : GripData
  {
    /// <summary>
    /// Index passed to the constructor, readable by callers from the grip.
    /// </summary>
    public int Num;
    public IndexedArcGrip(Point2d Pt, int n)
    {
      Num = 0;
      // The 2D point is placed on the z = 0 plane.
      var Point3d = new Point3d(Pt.X, Pt.Y, 0.0);
      this.GripPoint = Point3d;
      Num = n;
    }
    public IndexedArcGrip(Point3d Pt, int n)
    {
      Num = 0;
      this.GripPoint = Pt;
      Num = n;
    }
    public override bool ViewportDraw(ViewportDraw worldDraw, ObjectId entityId, GripData.DrawType type, Point3d? imageGripPoint, int gripSizeInPixels)
    {
      var n = worldDraw.Viewport.GetNumPixelsInUnitSquare(this.GripPoint);
      worldDraw.SubEntityTraits.Color = 1;
      worldDraw.Geometry.Circle(this.GripPoint, 0.9 * gripSizeInPixels / n.X, worldDraw.Viewport.ViewDirection);
      return true;
    }
  }
}
