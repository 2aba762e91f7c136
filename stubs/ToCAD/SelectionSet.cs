// Stand-in for ToCAD.SelectionSet (AcadSelectionSet): the user's on-screen selection is the next
// IEnumerable<Entity> in Apption.Input, narrowed by the DXF filter as AutoCAD narrows it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace ToCAD
{
    public partial class SelectionSet
    {
        public List<Entity> Items = new List<Entity>();

        public int Count { get { return Items.Count; } }

        public Entity this[int i] { get { return Items[i]; } }

        /// <summary>DXF type names of the AutoCAD object names.</summary>
        static readonly Dictionary<string, string> Dxf = new Dictionary<string, string>
        {
            { "AcDbText", "TEXT" }, { "AcDbMText", "MTEXT" }, { "AcDbLine", "LINE" }, { "AcDbPolyline", "LWPOLYLINE" },
            { "AcDbArc", "ARC" }, { "AcDbCircle", "CIRCLE" }, { "AcDbRotatedDimension", "DIMENSION" }, { "AcDbBlockReference", "INSERT" }
        };

        /// <summary>The user selects on screen; filterTypes/values are DXF group codes and
        /// values (0 = type names, 8 = layer names; comma lists and * wildcards).</summary>
        public void SelectOnScreen(short[] filterTypes, object[] values)
        {
            IEnumerable<Entity> picked = Apption.Next<IEnumerable<Entity>>();
            Items = picked == null ? new List<Entity>() : picked.Where(e => Match(e, filterTypes, values)).ToList();
        }

        /// <summary>The user selects texts (TEXT, MTEXT) on screen.</summary>
        public void SelectTextS() { SelectOnScreen(new short[] { 0 }, new object[] { "TEXT,MTEXT" }); }

        static bool Match(Entity e, short[] codes, object[] values)
        {
            for (int i = 0; codes != null && i < codes.Length; i++)
            {
                string v = codes[i] == 0 ? (Dxf.ContainsKey(e.ObjectName) ? Dxf[e.ObjectName] : e.ObjectName) : codes[i] == 8 ? e.Layer : null;
                if (v == null) continue;
                string pat = "^(" + string.Join("|", values[i].ToString().Split(',').Select(s => Regex.Escape(s.Trim()).Replace(@"\*", ".*"))) + ")$";
                if (!Regex.IsMatch(v, pat, RegexOptions.IgnoreCase)) return false;
            }
            return true;
        }
    }
}
