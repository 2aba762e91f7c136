// Stand-in for ToCAD.Utility (AcadUtility): prompts answered from Apption.Input, and the
// geometry helpers AutoCAD computes.
using System;
using System.Collections.Generic;

namespace ToCAD
{
    public static partial class Utility
    {
        /// <summary>Prompts shown to the user, in order.</summary>
        public static List<string> Prompts = new List<string>();

        /// <summary>A picked point, or null when the pick is cancelled.</summary>
        public static double[] GetPoint(string prompt) { return GetPoint(null, prompt); }

        /// <summary>A picked point with a rubber band from basePt, or null.</summary>
        public static double[] GetPoint(object basePt, string prompt)
        {
            Prompts.Add(prompt);
            return Apption.Next<double[]>();
        }

        /// <summary>A picked entity, or null.</summary>
        public static Entity GetEntity(string prompt)
        {
            Prompts.Add(prompt);
            return Apption.Next<Entity>();
        }

        /// <summary>A typed string, or null.</summary>
        public static string GetString(string prompt)
        {
            Prompts.Add(prompt);
            return Apption.Next<string>();
        }

        /// <summary>A typed number, or null; an answer of another kind stays for the GetString that
        /// reads what was typed instead (AutoCAD's GetInput).</summary>
        public static double? GetReal(string prompt)
        {
            Prompts.Add(prompt);
            if (Apption.Input.Count == 0 || !(Apption.Input.Peek() is double || Apption.Input.Peek() is int)) return null;
            return Convert.ToDouble(Apption.Input.Dequeue());
        }

        /// <summary>Direction from p1 to p2 measured from the X axis, 0..2π.</summary>
        public static double AngleFromXAxis(double[] p1, double[] p2)
        {
            double a = Math.Atan2(p2[1] - p1[1], p2[0] - p1[0]);
            return a < 0 ? a + 2 * Math.PI : a;
        }

        /// <summary>Axis bubbles of the drawing as name, x, y triples: each circle with a text
        /// inside it gives the text and the circle's centre. Null when there is none.</summary>
        public static List<object> GetAxis()
        {
            List<object> r = new List<object>();
            foreach (Entity c in Document.ModelSpace)
            {
                if (c.ObjectName != "AcDbCircle") continue;
                Entity t = Document.ModelSpace.Find(e => e.InsertionPoint != null && e.TextString != null
                    && Math.Abs(e.InsertionPoint[0] - c.Center[0]) < c.Radius && Math.Abs(e.InsertionPoint[1] - c.Center[1]) < c.Radius);
                if (t != null) { r.Add(t.TextString); r.Add(c.Center[0]); r.Add(c.Center[1]); }
            }
            return r.Count == 0 ? null : r;
        }
    }
}
