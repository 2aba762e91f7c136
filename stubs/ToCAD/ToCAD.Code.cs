// Stand-in for the ToCAD members the beam editor (004_Code, 002_Beam) calls: the no-argument
// Connect, and AddEntityS, which AutoCAD's side used to turn the canvas's recorded drawing
// (Cherry.ZAN records: 10 line, 11/21 polyline, 12 text, 13 circle, 2 text style) into entities.
// Here each record becomes an entity of the in-memory drawing, moved by the insertion point.
using System;
using System.Collections.Generic;
using System.Text;

namespace ToCAD
{
    public static partial class Apption
    {
        public static bool Connect() { return Connect(true, true); }
    }

    public static partial class Document
    {
        public static Entity AddCircle(double[] center, double radius)
        {
            Entity e = new Entity("AcDbCircle");
            e.Center = center; e.Radius = radius;
            return Add(e);
        }

        public static void AddEntityS(List<byte[]> data, double x, double y)
        {
            foreach (byte[] b in data)
            {
                Func<int, double> d = i => BitConverter.ToDouble(b, i);
                if (b[0] == 10) AddLine(new[] { d(1) + x, d(9) + y }, new[] { d(17) + x, d(25) + y });
                else if (b[0] == 13) AddCircle(new[] { d(1) + x, d(9) + y }, d(17));
                else if (b[0] == 12) AddText(Encoding.Unicode.GetString(b, 41, b.Length - 41), new[] { d(25) + x, d(33) + y }, d(1)).Rotation = d(9);
                else if (b[0] == 11 || b[0] == 21)
                {
                    double[] c = new double[(b.Length - 10) / 8];
                    for (int i = 0; i < c.Length; i++) c[i] = d(10 + i * 8) + (i % 2 == 0 ? x : y);
                    AddLightWeightPolyline(c).Closed = b[1] == 1;
                }
            }
        }
    }
}
