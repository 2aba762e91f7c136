// Stands in for the AutoCAD .NET API (Autodesk.AutoCAD.*, the host of the Peach plug-in): only the members
// Peach uses. The viewport draws nothing on screen; it keeps the circles drawn so a caller can list them.
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Geometry
{
    public struct Point2d
    {
        public Point2d(double x, double y) { X = x; Y = y; }
        public double X { get; }
        public double Y { get; }
    }
    public struct Point3d
    {
        public Point3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        public override string ToString() => $"({X},{Y},{Z})";
    }
    public struct Vector3d
    {
        public Vector3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        public override string ToString() => $"({X},{Y},{Z})";
    }
}

namespace Autodesk.AutoCAD.DatabaseServices
{
    using Autodesk.AutoCAD.Geometry;
    using Autodesk.AutoCAD.GraphicsInterface;

    public struct ObjectId { }
    public class Polyline { }
    public class PlotSettings { }

    public abstract class GripData
    {
        public enum DrawType { WarmGrip }
        public Point3d GripPoint { get; set; }
        public virtual bool ViewportDraw(ViewportDraw worldDraw, ObjectId entityId, DrawType type, Point3d? imageGripPoint, int gripSizeInPixels) => false;
    }
}

namespace Autodesk.AutoCAD.GraphicsInterface
{
    using Autodesk.AutoCAD.Geometry;

    public class ViewportDraw
    {
        public ViewportDraw(double pixelsPerUnit, Vector3d viewDirection)
        {
            Viewport = new Viewport { PixelsPerUnit = pixelsPerUnit, ViewDirection = viewDirection };
            Geometry = new Geometry(SubEntityTraits);
        }
        public Viewport Viewport { get; }
        public SubEntityTraits SubEntityTraits { get; } = new SubEntityTraits();
        public Geometry Geometry { get; }
    }
    public class Viewport
    {
        public double PixelsPerUnit;
        public Vector3d ViewDirection { get; set; }
        /// <summary>
        /// Returns PixelsPerUnit for both axes at any point, whereas AutoCAD works the pixel size
        /// out from the viewport's current view.
        /// </summary>
        public Point2d GetNumPixelsInUnitSquare(Point3d point) => new Point2d(PixelsPerUnit, PixelsPerUnit);
    }
    public class SubEntityTraits
    {
        public short Color { get; set; }
    }
    public class Geometry
    {
        readonly SubEntityTraits traits;
        public Geometry(SubEntityTraits traits) { this.traits = traits; }
        public List<(Point3d Center, double Radius, Vector3d Normal, short Color)> Circles { get; } = new List<(Point3d, double, Vector3d, short)>();
        /// <summary>
        /// Records the circle with the current SubEntityTraits colour in Circles and always returns
        /// true, instead of drawing it on screen as AutoCAD does.
        /// </summary>
        public bool Circle(Point3d center, double radius, Vector3d normal)
        {
            Circles.Add((center, radius, normal, traits.Color));
            return true;
        }
    }
}

// Imported by Peach with nothing used; a type keeps each namespace in the assembly.
namespace Autodesk.AutoCAD.ApplicationServices { public static class Application { } }
namespace Autodesk.AutoCAD.EditorInput { internal class _ { } }
namespace Autodesk.AutoCAD.Runtime { internal class _ { } }
namespace Autodesk.AutoCAD.Colors { internal class _ { } }
namespace Autodesk.AutoCAD.Windows { internal class _ { } }
namespace Autodesk.AutoCAD.PlottingServices { internal class _ { } }
