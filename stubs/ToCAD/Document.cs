// Stand-in for ToCAD.Document / Layers: the active AutoCAD document (AcadDocument) with its model
// space, layer table, system variables and command line, kept in memory.
using System.Collections.Generic;

namespace ToCAD
{
    public static partial class Document
    {
        /// <summary>Every entity in the drawing, in the order it was added. Points handed in are
        /// copied, as COM marshals them.</summary>
        public static List<Entity> ModelSpace = new List<Entity>();
        /// <summary>Commands sent to the command line, in order.</summary>
        public static List<string> Commands = new List<string>();
        public static Dictionary<string, object> Variables = new Dictionary<string, object>();

        public static Entity Add(Entity e) { ModelSpace.Add(e); Layers.Add(e.Layer); return e; }

        public static Entity AddText(string text, double[] pt, double height)
        {
            Entity e = new Entity("AcDbText");
            e.TextString = text; e.InsertionPoint = (double[])pt.Clone(); e.Height = height;
            return Add(e);
        }

        public static Entity AddLine(double[] sp, double[] ep)
        {
            Entity e = new Entity("AcDbLine");
            e.StartPoint = (double[])sp.Clone(); e.EndPoint = (double[])ep.Clone();
            return Add(e);
        }

        /// <summary>A lightweight polyline through x0,y0,x1,y1...</summary>
        public static Entity AddLightWeightPolyline(double[] coordinates)
        {
            Entity e = new Entity("AcDbPolyline");
            e.Coordinates = (double[])coordinates.Clone();
            return Add(e);
        }

        public static void SendCommand(string command) { Commands.Add(command); }

        /// <summary>The value of a system variable, or null when it is not set.</summary>
        public static object GetVariable(string name)
        {
            object v; return Variables.TryGetValue(name, out v) ? v : null;
        }
    }

    /// <summary>A layer of the layer table (AcadLayer).</summary>
    public partial class Layer
    {
        public string Name;
        public int Color = 7;
        public bool LayerOn = true;
    }

    /// <summary>The layer table of the document (AcadLayers).</summary>
    public static partial class Layers
    {
        public static List<Layer> Items = new List<Layer>();

        /// <summary>The layer of that name, added when it is not there yet.</summary>
        public static Layer Add(string name)
        {
            Layer l = Items.Find(x => x.Name == name);
            if (l == null) { l = new Layer { Name = name }; Items.Add(l); }
            return l;
        }
    }
}
