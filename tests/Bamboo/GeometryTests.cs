/*
 * Checks the geometry types imported from Autumn and Bamboo with small hand-worked cases: segment
 * intersection codes and points, offsets and extensions, rotations, box union and hit tests,
 * operators and conversions, composed rotation matrices, and the EFile binary reader and writer.
 * Each test builds its own values, so nothing is shared between tests, and floating results are
 * compared to nine places.
 */
using System;
using System.IO;
using Autumn;
using Bamboo;
using Xunit;

namespace Tests
{
    public class GeometryTests
    {
        // Intersect: 0 none, 1 parallel (the code tests != 1 before IntersectPt), 2 crossing.
        [Theory]
        [InlineData(0, 0, 10, 10, 0, 10, 10, 0, 2)]
        [InlineData(0, 0, 10, 0, 5, 0, 5, 10, 2)]
        [InlineData(0, 0, 10, 0, 20, -5, 20, 5, 0)]
        [InlineData(0, 0, 10, 0, 0, 5, 10, 5, 1)]
        [InlineData(0, 0, 0, 0, 0, 5, 10, 5, 1)]
        public void Intersect_codes(double a, double b, double c, double d, double e, double f, double g, double h, int code)
        {
            // The diagonals of a 10 square cross at (5,5) and give 2. A segment ending inside
            // another, at (5,0), also gives 2. A vertical at x=20 lies past the end and gives 0,
            // and a zero-length first segment is reported as parallel.
            Assert.Equal(code, new Line2D(a, b, c, d).Intersect(new Line2D(e, f, g, h)));
        }

        [Fact]
        public void IntersectPt_meets_infinite_lines_and_contains_checks_segment()
        {
            Line2D l = new Line2D(0, 0, 10, 0);
            // IntersectPt treats both segments as infinite lines and finds (20,0) beyond the
            // segment, which Contains with zero tolerance then rejects.
            Point2D p = l.IntersectPt(new Line2D(20, -5, 20, 5));
            Assert.Equal(20, p.X, 9); Assert.Equal(0, p.Y, 9);
            Assert.False(l.Contains(p, 0));
            Assert.True(l.Contains(l.RecentlyPt(new Point2D(4, 7)), 0));
        }

        // Positive offset goes to the left side (Position 1), as SetImage offsets toward the next point.
        [Theory]
        [InlineData(16, 1)]
        [InlineData(-16, -1)]
        public void Offset_side_matches_Position(double d, int side)
        {
            // On the segment from (0,0) to (100,0), YanSpt and YanEpt extend it by 30 past its
            // start and end, to x=-30 and x=130. The midpoint distance given by | equals |d|.
            Line2D l = new Line2D(0, 0, 100, 0), o = l.Offset(d);
            Assert.Equal(side, l.Position(o.MidPoint));
            Assert.Equal(Math.Abs(d), l.MidPoint | o.MidPoint, 9);
            Assert.Equal(-30, l.YanSpt(30).X, 9);
            Assert.Equal(130, l.YanEpt(30).X, 9);
        }

        [Fact]
        public void Rotation_turns_counter_clockwise_and_bounds_the_box()
        {
            // With sin 1 and cos 0, (2,1) turns a quarter about (1,1) and lands on (1,2).
            Point2D p = new Point2D(2, 1).Rotation(new Point2D(1, 1), 1, 0);
            Assert.Equal(1, p.X, 9); Assert.Equal(2, p.Y, 9);
            // sin 1, cos 0 about the midpoint gives the perpendicular bisector (Liang arc length).
            Line2D b = new Line2D(0, 0, 10, 0).Rotation(new Point2D(5, 0), 1, 0);
            Assert.Equal(5, b.X1, 9); Assert.Equal(-5, b.Y1, 9); Assert.Equal(5, b.Y2, 9);
            Assert.Equal(Math.PI / 2, b.Angle, 9);
            Point2D[] pts = null;
            // Corners (0,0), (2,0), (2,1) and (0,1) turned a quarter about the origin become
            // (0,0), (0,2), (-1,2) and (-1,0). pts, passed as null, comes back with these four
            // corners, and the box bounds them: X from -1 to 0, height 2.
            Box2D r = new Box2D(0, 0, 2, 1).Rotation(Point2D.Empty, Math.PI / 2, ref pts);
            Assert.Equal(4, pts.Length);
            Assert.Equal(-1, r.X1, 9); Assert.Equal(0, r.X2, 9); Assert.Equal(2, r.Height, 9);
        }

        [Fact]
        public void Box_union_skips_the_empty_box_and_hits_crossing_lines()
        {
            // The default box adds nothing: the result, 10,5 to 30,20, covers only the two real
            // boxes. The line from (0,0) to (40,1) stays below Y1=5, so it misses.
            Box2D b = new Box2D().Union(new Box2D(10, 10, 20, 20)).Union(new Box2D(15, 5, 30, 12));
            Assert.Equal(10, b.X1); Assert.Equal(5, b.Y1); Assert.Equal(30, b.X2); Assert.Equal(20, b.Y2);
            Assert.True(b.Intersection(new Line2D(0, 15, 40, 15)));
            Assert.False(b.Intersection(new Line2D(0, 0, 40, 1)));
            Assert.True(b.Intersection(new Box2D(29, 19, 50, 50)));
            Assert.False((b + new Point2D(100, 0)).Intersection(new Point2D(20, 10)));
        }

        [Fact]
        public void Operators_follow_the_callers()
        {
            Point2D a = new Point2D(0, 0), c = new Point2D(3, 4);
            // Between points, & is the squared distance (25) and | the distance (5). On 2D vectors
            // & is the dot product, 1*3+2*4=11; on 3D vectors it is the cross product, X by Y
            // giving Z.
            Assert.Equal(25, a & c); Assert.Equal(5, a | c);
            Assert.Equal(11, new VECTOR2D(1, 2) & new VECTOR2D(3, 4));
            VECTOR3D z = new VECTOR3D(1, 0, 0) & new VECTOR3D(0, 1, 0);
            Assert.Equal(1, z.Z); Assert.Equal(0, z.X);
            Point3D p3 = c; Point2D back = p3;
            Assert.Equal(c, back);
            Assert.Equal(c, (Point2D)c.ToString());
            Point2D none = null;
            Assert.Equal(Point2D.Empty, none);
        }

        [Fact]
        public void Matrax_rotations_compose_in_degrees_and_radians()
        {
            Matrax3D m = new Matrax3D();
            // Two 45-degree turns must equal one π/2 radian turn about the Z axis. Tol compares
            // the flattened arrays element by element.
            m = m.RotateMatrixZ(45) * m.RotateMatrixZ(45);
            Assert.Equal((double[])Matrax3D.Rotate(Math.PI / 2, new VECTOR3D(0, 0, 2)), (double[])m, new Tol());
            Assert.Equal(1, m.C0R1, 9);
            Assert.Equal(1, m.VectorY.X, 9);
            m.Move(1, 0, 0);
            Assert.Equal(1, ((double[])m)[13], 9);
        }

        [Fact]
        public void EFile_round_trip()
        {
            string f = Path.GetTempFileName();
            using (EFile w = new EFile(f, FileMode.Create))
            {
                // Values are read back with the Red methods in the order they were written. The
                // two raw bytes from Write come back one RedByte each, and a double read past the
                // end throws EndOfStreamException.
                w.WriteByte(1); w.WriteBool(true); w.WriteInt32(-7); w.WriteDouble(2.5); w.WriteString("梁 L1"); w.Write(new byte[] { 9, 8 });
            }
            using (EFile r = new EFile(f, FileMode.Open))
            {
                Assert.Equal(1, r.RedByte()); Assert.True(r.RedBool()); Assert.Equal(-7, r.RedInt32());
                Assert.Equal(2.5, r.RedDouble()); Assert.Equal("梁 L1", r.RedString());
                Assert.Equal(9, r.RedByte()); Assert.Equal(8, r.RedByte());
                Assert.Throws<EndOfStreamException>(() => r.RedDouble());
            }
            File.Delete(f);
        }

        class Tol : System.Collections.Generic.IEqualityComparer<double>
        {
            public bool Equals(double a, double b) { return Math.Abs(a - b) < 1e-9; }
            /// <summary>
            /// Every double hashes to 0, so Equals alone, with its 1e-9 tolerance, decides
            /// equality.
            /// </summary>
            public int GetHashCode(double a) { return 0; }
        }
    }
}
