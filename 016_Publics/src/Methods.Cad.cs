using System;
using System.Collections.Generic;
using ToCAD;

namespace Publics
{
    /// <summary>
    /// The CAD side of Methods, over the AutoCAD COM wrapper ToCAD.
    /// </summary>
    public partial class Methods
    {
        /// <summary>DXF names of the type codes the pick helpers pass.</summary>
        static readonly Dictionary<string, string> lxdm = new Dictionary<string, string>
        {
            { "T", "TEXT" }, { "MT", "MTEXT" }, { "LW", "LWPOLYLINE" }, { "A", "ARC" }
        };

        /// <summary>
        /// Lets the user select on screen. types is a comma list of type codes ("T,MT,LINE,LW");
        /// "" or "_all" takes every type. A layer other than "" keeps only that layer.
        /// </summary>
        public SelectionSet mySelectionSets(string types, string layer)
        {
            List<short> dm = new List<short>();
            List<object> zh = new List<object>();
            if (types != "" && types != "_all")
            {
                List<string> lx = new List<string>();
                foreach (string t in types.Split(','))
                    lx.Add(lxdm.ContainsKey(t) ? lxdm[t] : t);
                dm.Add(0); zh.Add(string.Join(",", lx));
            }
            if (layer != "") { dm.Add(8); zh.Add(layer); }
            SelectionSet set = new SelectionSet();
            set.SelectOnScreen(dm.ToArray(), zh.ToArray());
            return set;
        }

        /// <summary>The measured value of an entity: its length (arcs along the curve).</summary>
        public double GetNumeric(Entity en)
        {
            return en.Length;
        }

        /// <summary>Lets the user pick one text; it is recoloured to color. "" when nothing is picked.</summary>
        public string PickText(string prompt, int color)
        {
            Entity en = Utility.GetEntity(prompt);
            if (en == null || en.TextString == null) return "";
            en.Color = color;
            return en.TextString.Trim();
        }

        /// <summary>Asks the user to type a text; dflt when the prompt is cancelled.</summary>
        public string PromptInputString(string prompt, string dflt)
        {
            string s = Utility.GetString(prompt);
            return string.IsNullOrEmpty(s) ? dflt : s;
        }
    }
}
