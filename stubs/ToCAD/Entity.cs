// Stand-in for ToCAD.Entity, the wrapper over one AutoCAD entity (AcadText, AcadMText, AcadLine,
// AcadLWPolyline, AcadArc ...). Its properties live in one bag that every wrapper of the same
// entity shares, so a change through any wrapper changes the entity in the drawing.
using System;
using System.Collections.Generic;

namespace ToCAD
{
    public partial class Entity
    {
        public enum acAlignment
        {
            AcAlignmentLeft = 0, acAlignmentCenter = 1, AcAlignmentRight = 2,
            AcAlignmentBottomLeft = 12, AcAlignmentBottomRight = 14
        }

        internal Dictionary<string, object> P;

        /// <summary>A new entity of the given AutoCAD object name, e.g. "AcDbText".</summary>
        public Entity(string objectName)
        {
            P = new Dictionary<string, object>();
            P["ObjectName"] = objectName;
            P["Layer"] = "0";
            P["Color"] = 256;
        }

        /// <summary>Wraps an entity object (as the COM wrapper wraps an AcadEntity).</summary>
        public Entity(object o) { P = ((Entity)o).P; }

        /// <summary>
        /// A property never set reads as null, 0 or false for any entity type, where AutoCAD's
        /// objects expose only the properties of their own type.
        /// </summary>
        T G<T>(string n) { object v; return P.TryGetValue(n, out v) ? (T)v : default(T); }

        public override bool Equals(object o) { return o is Entity && ((Entity)o).P == P; }
        public override int GetHashCode() { return P.GetHashCode(); }

        public string ObjectName { get { return G<string>("ObjectName"); } }
        /// <summary>
        /// Any name is accepted, and none is added to Layers here, where AutoCAD refuses a layer
        /// name that is not in the layer table.
        /// </summary>
        public string Layer { get { return G<string>("Layer"); } set { P["Layer"] = value; } }
        public int Color { get { return G<int>("Color"); } set { P["Color"] = value; } }
        public string TextString { get { return G<string>("TextString"); } set { P["TextString"] = value; } }
        public double Height { get { return G<double>("Height"); } set { P["Height"] = value; } }
        public double Rotation { get { return G<double>("Rotation"); } set { P["Rotation"] = value; } }
        public double[] InsertionPoint { get { return G<double[]>("InsertionPoint"); } set { P["InsertionPoint"] = value; } }
        public double[] TextAlignmentPoint { get { return G<double[]>("TextAlignmentPoint"); } set { P["TextAlignmentPoint"] = value; } }
        public acAlignment Alignment { get { return G<acAlignment>("Alignment"); } set { P["Alignment"] = value; } }
        public double[] StartPoint { get { return G<double[]>("StartPoint"); } set { P["StartPoint"] = value; } }
        public double[] EndPoint { get { return G<double[]>("EndPoint"); } set { P["EndPoint"] = value; } }
        /// <summary>Polyline vertices x0,y0,x1,y1...</summary>
        public double[] Coordinates { get { return G<double[]>("Coordinates"); } set { P["Coordinates"] = value; } }
        public double ConstantWidth { get { return G<double>("ConstantWidth"); } set { P["ConstantWidth"] = value; } }
        public double Thickness { get { return G<double>("Thickness"); } set { P["Thickness"] = value; } }
        public bool Closed { get { return G<bool>("Closed"); } set { P["Closed"] = value; } }
        public double[] Center { get { return G<double[]>("Center"); } set { P["Center"] = value; } }
        public double Radius { get { return G<double>("Radius"); } set { P["Radius"] = value; } }
        public double StartAngle { get { return G<double>("StartAngle"); } set { P["StartAngle"] = value; } }
        public double EndAngle { get { return G<double>("EndAngle"); } set { P["EndAngle"] = value; } }

        /// <summary>Direction of a line from the X axis, 0..2π.</summary>
        public double Angle { get { return Utility.AngleFromXAxis(StartPoint, EndPoint); } }

        /// <summary>Length of a line or polyline, or of an arc along its curve.</summary>
        public double Length
        {
            get
            {
                if (ObjectName == "AcDbLine") return Dist(StartPoint, 0, EndPoint, 0);
                if (ObjectName == "AcDbArc")
                {
                    double a = EndAngle - StartAngle;
                    return Radius * (a < 0 ? a + 2 * Math.PI : a);
                }
                double[] c = Coordinates, d = Closed ? new double[c.Length + 2] : c;
                if (Closed) { c.CopyTo(d, 0); d[c.Length] = c[0]; d[c.Length + 1] = c[1]; }
                double l = 0;
                for (int i = 0; i + 3 < d.Length; i += 2) l += Dist(d, i, d, i + 2);
                return l;
            }
        }

        static double Dist(double[] a, int i, double[] b, int j)
        {
            return Math.Sqrt((a[i] - b[j]) * (a[i] - b[j]) + (a[i + 1] - b[j + 1]) * (a[i + 1] - b[j + 1]));
        }

        /// <summary>Extended data kept under an application name.</summary>
        public object GetXData(string appName) { return G<object>("XData:" + appName); }

        public void SetXData(string appName, List<object> data) { P["XData:" + appName] = data; }

        /// <summary>minX, minY, maxX, maxY. Text is taken as 0.7·height wide per character.</summary>
        public double[] GetBoundingBox()
        {
            List<double> xy = new List<double>();
            if (StartPoint != null) xy.AddRange(new double[] { StartPoint[0], StartPoint[1], EndPoint[0], EndPoint[1] });
            else if (Coordinates != null) xy.AddRange(Coordinates);
            else if (Center != null) xy.AddRange(new double[] { Center[0] - Radius, Center[1] - Radius, Center[0] + Radius, Center[1] + Radius });
            else
            {
                double[] p = InsertionPoint;
                double w = (TextString ?? "").Length * Height * 0.7;
                xy.AddRange(new double[] { p[0], p[1], p[0] + w * Math.Cos(Rotation), p[1] + w * Math.Sin(Rotation) + Height });
            }
            double[] r = { double.MaxValue, double.MaxValue, double.MinValue, double.MinValue };
            for (int i = 0; i + 1 < xy.Count; i += 2)
            {
                r[0] = Math.Min(r[0], xy[i]); r[1] = Math.Min(r[1], xy[i + 1]);
                r[2] = Math.Max(r[2], xy[i]); r[3] = Math.Max(r[3], xy[i + 1]);
            }
            return r;
        }

        public void Delete() { Document.ModelSpace.Remove(this); }
    }
}
