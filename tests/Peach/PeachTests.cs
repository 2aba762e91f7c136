/*
 * Checks that each Peach grip type draws exactly one circle on its grip point, of radius 0.45 for
 * these view inputs. It also checks that the coordinate comparers order points by X then Y and
 * treat two points as the same when their truncated coordinates match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Peach;
using Xunit;

namespace Tests
{
    public class PeachTests
    {
        public static IEnumerable<object[]> Grips()
        {
            var p = new Point3d(3, 4, 0);
            yield return new object[] { new ArcGrip { GripPoint = p } };
            yield return new object[] { new CircleGrip { GripPoint = p } };
            yield return new object[] { new IndexedArcGrip(new Point2d(3, 4), 1) };
            yield return new object[] { new LineDGrip(p) };
        }

        [Theory, MemberData(nameof(Grips))]
        public void Grip_draws_circle_of_09_grip_size_in_drawing_units(GripData grip)
        {
            var vd = new ViewportDraw(20, new Vector3d(0, 0, 1));
            Assert.True(grip.ViewportDraw(vd, new ObjectId(), GripData.DrawType.WarmGrip, null, 10));
            var c = Assert.Single(vd.Geometry.Circles);
            Assert.Equal(new Point3d(3, 4, 0), c.Center);
            Assert.Equal(0.45, c.Radius, 9);
        }

        [Fact]
        public void Comparers_sort_by_x_then_y_and_merge_points_with_same_truncated_xy()
        {
            var xy = new List<double[]> { new[] { 3.7, 5.2 }, new[] { 1.0, 2.0 }, new[] { 3.1, 5.9 }, new[] { 1.0, 1.5 } };
            xy.Sort(new 坐标排序());
            // The duplicate comparer is created by reflection from its type name in the Peach
            // assembly.
            var same = (IEqualityComparer<double[]>)Activator.CreateInstance(typeof(坐标排序).Assembly.GetType("Peach.重复坐标"));
            // After sorting, (3.1,5.9) and (3.7,5.2) both truncate to (3,5), so Distinct keeps
            // only the first of them.
            Assert.Equal(new[] { "1,1.5", "1,2", "3.1,5.9" }, xy.Distinct(same).Select(p => p[0] + "," + p[1]));
        }
    }
}
