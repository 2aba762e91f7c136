// Does AutoCAD's part for Peach: makes each grip at the points given ("x,y" arguments, else sample points),
// calls its ViewportDraw with a stand-in viewport (2 pixels per unit, grip size 10 pixels) and prints the
// circles drawn; then sorts and de-duplicates coordinates with 坐标排序 and 重复坐标.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Peach;

static class PeachExample
{
    static void Main(string[] args)
    {
        var pts = (args.Length > 0 ? args : new[] { "0,0", "10,5", "20,10", "30,15" })
            .Select(a => a.Split(',').Select(double.Parse).ToArray()).ToList();
        Point3d P(int i) { var p = pts[i % pts.Count]; return new Point3d(p[0], p[1], 0); }
        var grips = new GripData[]
        {
            new ArcGrip { GripPoint = P(0) },
            new CircleGrip { GripPoint = P(1) },
            new IndexedArcGrip(new Point2d(P(2).X, P(2).Y), 2),
            new LineDGrip(P(3)),
        };
        foreach (var g in grips)
        {
            var vd = new ViewportDraw(2, new Vector3d(0, 0, 1));
            g.ViewportDraw(vd, new ObjectId(), GripData.DrawType.WarmGrip, null, 10);
            foreach (var c in vd.Geometry.Circles)
                Console.WriteLine($"{g.GetType().Name}: circle centre {c.Center} radius {c.Radius} normal {c.Normal} colour {c.Color}");
        }
        var xy = new List<double[]> { new[] { 3.7, 5.2 }, new[] { 1.0, 2.0 }, new[] { 3.1, 5.9 }, new[] { 1.0, 1.5 }, new[] { -0.5, 0.0 }, new[] { 0.5, 0.0 } };
        xy.Sort(new 坐标排序());
        Console.WriteLine("sorted:  " + string.Join(" ", xy.Select(p => $"({p[0]},{p[1]})")));
        // 重复坐标 is internal to Peach, so it is made by name.
        var same = (IEqualityComparer<double[]>)Activator.CreateInstance(typeof(坐标排序).Assembly.GetType("Peach.重复坐标"));
        Console.WriteLine("unique:  " + string.Join(" ", xy.Distinct(same).Select(p => $"({p[0]},{p[1]})")));
    }
}
