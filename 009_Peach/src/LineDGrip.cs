/*
 * Draws a grip as a circle whose size on screen stays fixed at any zoom, and carries an integer
 * index that defaults to 1.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;

using Pline = Autodesk.AutoCAD.DatabaseServices.Polyline;


namespace Peach
{
    public class LineDGrip : GripData
    {
        public int Index;
        public LineDGrip(Point3d pt, int i = 1) { GripPoint = pt; Index = i; }

        public override bool ViewportDraw(ViewportDraw worldDraw, ObjectId entityId, DrawType type, Point3d? imageGripPoint, int gripSizeInPixels)
        {
            Point2d pixelsSides = worldDraw.Viewport.GetNumPixelsInUnitSquare(GripPoint);
            // Dividing the pixel size by pixels per drawing unit gives a radius in drawing units.
            // For example, a 10 px grip at 20 px per unit gives a radius of 0.45.
            worldDraw.Geometry.Circle(GripPoint, gripSizeInPixels * 0.9 / pixelsSides.X, worldDraw.Viewport.ViewDirection);

            return true;
        }
    }
}
