/*
 * WallData holds the process-wide Engineering and the current floor, and resolves that floor's
 * neighbours through Engineering's ordered Blocks list. Engineering is loaded from an "Engi" XML
 * element, from a path or from bytes. GetNode builds Floor, DayangKu or Setting objects by
 * reflection from each child's element name. ToString writes the same element back. The order of
 * floors in Blocks drives GetBGAO, the up/down neighbour lookups and the FindBar_B/FindBar_T
 * searches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Cherry; using Bamboo;
using System.IO;
using WallColumn.Properties;
namespace WallColumn
{
    public static class WallData
    {
        public static Engineering Engineering = new Engineering();
        public static Floor CurrentFloor = null;
        public static GuJinTaoZengData GuJinTaoZengData = null;
        public static double BaoGao
        {
            get
            {
                if (CurrentFloor == null) return 0;
                // Scales the floor's SBGAO by 1000; the result is 0 when no floor is current.
                return CurrentFloor.SBGAO * 1000;
            }
        }
        public static Floor DownFloor
        {
            get
            {
                if (Engineering == null) return null;
                if (CurrentFloor == null) return null;
                return Engineering.FindFloor_B(CurrentFloor);
            }
        }
        public static Floor UpFloor
        {
            get
            {
                if (Engineering == null) return null;
                if (CurrentFloor == null) return null;
                return Engineering.FindFloor_T(CurrentFloor);
            }
        }
        
    }

    public class Engineering
    {
        public Setting Setting;
        /// <summary>
        /// Floors are kept in insertion order, which counts as bottom to top for the neighbour and
        /// elevation lookups.
        /// </summary>
        public List<Floor> Blocks;
        public List<Entity> LianJie;
        public DayangKu DayangKu;
        int _FloorInt = 0;
        public Engineering()
        {
            Setting = new Setting(true);
            DayangKu = new DayangKu();
            Blocks = new List<Floor>();
            LianJie = new List<Entity>();
        }
       
        public int FloorInt { get => _FloorInt; set => _FloorInt = value; }
        public void SetZbar(Z_Bar J, double SB, double EB)
        {
            // Requires the YINGYONG setting. ZuJinLineS entries are tried in ascending X, and the
            // first whose SetZbar returns true ends the search.
            if (!Settings.Default.YINGYONG) return;
            if (LianJie == null || LianJie.Count == 0) return;
            var ilist = LianJie.OfType<ZuJinLineS>();
            var list = ilist.OrderBy(a => a.X).ToList();
            if (list.Count == 0) return;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].SetZbar(J, SB, EB)) return;
            }
        }
        public double GetBGAO(Floor F)
        {
            // Blocks must not be empty. Starting from the first floor's SBGAO, each earlier floor
            // adds CENGAO times CENSU, with CENSU below 1 counted as 1. For example, SBGAO 0,
            // floor 0 (CENGAO 3, CENSU 2) and floor 1 (CENGAO 4, CENSU 0) give 10 for floor 2. An
            // F that is not found gets the sum over all floors.
            double n = Blocks[0].SBGAO;
            for (int i = 0; i < Blocks.Count; i++)
            {
                if (F.Equals(Blocks[i])) return n;
                n += Blocks[i].CENGAO * (Blocks[i].CENSU < 1 ? 1 : Blocks[i].CENSU);
            }
            return n;
        }
        public void OpenFile(string pth)
        {
            string s = "";
            XmlDocument xmldoc = new XmlDocument();
            try
            {


                // Reads the raw bytes and converts them with ZAN.Narrow. If reading or parsing
                // throws, the file is loaded again directly by XmlDocument.Load.
                FileStream fs = new FileStream(pth, FileMode.Open
                    , FileAccess.Read, FileShare.Read);
                byte[] bytes = new byte[fs.Length];
                fs.Read(bytes, 0, bytes.Length);
                fs.Close();
                s = ZAN.Narrow(bytes);
                xmldoc.LoadXml(s);
            }
            catch
            {
                xmldoc.Load(pth);
            }

            XmlNodeList nl = xmldoc.GetElementsByTagName("Engi");
            // Without an Engi element the current Blocks are kept. Otherwise they are cleared, and
            // an Engi element with no children leaves them empty.
            if (nl.Count == 0) return;
            XmlNode Nab = nl[0];
            Blocks = new List<Floor>();
            if (!Nab.HasChildNodes) return;
            XmlNodeList nlc = Nab.ChildNodes;
            for (int i = 0; i < nlc.Count; i++)
            {
                if (nlc[i].Name == "LianJie")
                {
                    if (nlc[i].HasChildNodes)
                    {
                        // LianJie is replaced only when the element has children; each child
                        // becomes a ZuJinLineS.
                        LianJie = new List<Entity>();
                        foreach (XmlNode nc in nlc[i].ChildNodes)
                        {
                            LianJie.Add(new ZuJinLineS(nc));
                        }
                    }
                    continue;
                }
                object j = GetNode(nlc[i]);
                if (j is Floor) Add((Floor)j);
                else if (j is DayangKu) DayangKu = (DayangKu)j;
                else if (j is Setting) Setting = (Setting)j;
            }
        }
        /// <summary>
        /// Unlike the path overload, this one has no fallback parse and skips LianJie, so the
        /// existing LianJie list stays as it was.
        /// </summary>
        public void OpenFile(byte[] b)
        {
            string s = ZAN.Narrow(b);
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.LoadXml(s);
            XmlNodeList nl = xmldoc.GetElementsByTagName("Engi");
            if (nl.Count == 0) return;
            XmlNode Nab = nl[0];
            Blocks = new List<Floor>();
            if (!Nab.HasChildNodes) return;
            XmlNodeList nlc = Nab.ChildNodes;
            for (int i = 0; i < nlc.Count; i++)
            {
                if (nlc[i].Name == "LianJie")
                {
                    continue;
                }
                object j = GetNode(nlc[i]);
                if (j is Floor) Add((Floor)j);
                else if (j is DayangKu) DayangKu = (DayangKu)j;
                else if (j is Setting) Setting = (Setting)j;
            }
        }
        
        public void Add(Floor F)
        {
            // Sets the back-reference that the floor uses to reach this Engineering.
            F.Engineering = this;
            Blocks.Add(F);
        }
        public override string ToString()
        {
            string s = @"<Engi >
{0}
{1}
{2}
</Engi>";
            string[] ss = Blocks.Select(p => p.ToString()).ToArray();
            string ss1 = string.Join("\r\n", ss);
            string ss2 = "";
            if (LianJie != null && LianJie.Count > 0)
            {
                // Each entity's ToString is concatenated with no separator inside a single LianJie
                // element.
                string lian = string.Join("", LianJie);
                ss2 = "<LianJie>"+ lian +"</LianJie>";
            }
            ss1 += ss2;
            return string.Format(s, DayangKu.ToString(), Setting.ToString(), ss1);
        }
        object GetNode(XmlNode Node)
        {
            // The element name must resolve as a type name. The lookup ignores case and returns
            // null instead of throwing. Only Floor, DayangKu, Setting or their subclasses are
            // built, each through a constructor that takes the XmlNode.
            Type t = Type.GetType(Node.Name, false, true);
            if (t == null) return null;
            if (!typeof(Floor).IsAssignableFrom(t)
                && !typeof(DayangKu).IsAssignableFrom(t)
                && !typeof(Setting).IsAssignableFrom(t)) return null;
            return Activator.CreateInstance(t, new object[] { Node });
        }
        public Floor FindFloor_B(Floor f)
        {
            int i = Blocks.IndexOf(f);
            // Returns null both when f is not found (-1) and when f is the first floor (0).
            if (i < 1) return null;
            return Blocks[i - 1];
        }
        public Floor FindFloor_T(Floor f)
        {
            if (Blocks.Count < 2) return null;
            int i = Blocks.IndexOf(f);
            // Returns null when f is the last floor or is not in Blocks.
            if (i < 0 || i >= Blocks.Count - 1) return null;
            return Blocks[i + 1];
        }
        public DayangT[] FindDayang_B(Floor f,DayangT dy)
        {
            Floor t = FindFloor_B(f);
            if (t == null) return null;
            return t.FindDayang(dy);
        }
        public DayangT[] FindDayang_T(Floor f, DayangT dy)
        {
            Floor t = FindFloor_T(f);
            if (t == null) return null;
            return t.FindDayang(dy);
        }
        public List<Z_BarB> FindBar_B(Floor f,DayangT dy)
        {
            // Returns an empty list, not null, when there is no floor below or no matching
            // DayangT.
            List<Z_BarB> bl = new List<Z_BarB>();
            DayangT[] dty = FindDayang_B(f, dy);
            if (dty != null)
            {
                for (int i = 0; i < dty.Length; i++)
                {
                    //偏移量
                    Point2D pt = dty[i].InsertionPoint - dy.InsertionPoint;
                    for (int j = 0; j < dty[i].Arcs.Count; j++)
                    {
                        // Shifts each bar by the difference between the insertion points. For
                        // example, a neighbour inserted at (1000,0), dy at (0,0) and a bar at
                        // (10,5) give (1010,5).
                        Point2D ptj = dty[i].Arcs[j].Point + pt;
                        Z_BarB bj = new Z_BarB(dty[i].Arcs[j], ptj);
                        bl.Add(bj);
                    }
                }
            }
            return bl;
        }
        public List<Z_BarT> FindBar_T(Floor f, DayangT dy)
        {
            List<Z_BarT> bl = new List<Z_BarT>();
            DayangT[] dty = FindDayang_T(f, dy);
            if (dty != null)
            {
                for (int i = 0; i < dty.Length; i++)
                {
                    //偏移量
                    Point2D pt = dty[i].InsertionPoint - dy.InsertionPoint;
                    for (int j = 0; j < dty[i].Arcs.Count; j++)
                    {
                        // Uses the same offset rule as FindBar_B, applied to the floor above.
                        Point2D ptj = dty[i].Arcs[j].Point + pt;
                        Z_BarT bj = new Z_BarT(dty[i].Arcs[j], ptj);
                        bl.Add(bj);
                    }
                }
            }
            return bl;
        }
        public string LianJieLispText(double fx, double fy, string layer)
        {
            if (LianJie == null || LianJie.Count == 0) return "";

            // Every LianJie entry must be a ZuJinLineS. The offsets are reduced by the smallest X
            // and Bottom before each entity's LispText receives them.
            double minX = LianJie.Min(j => (j as ZuJinLineS).X);
            double minY = LianJie.Min(j => (j as ZuJinLineS).Bottom);
            fx -= minX;
            fy -= minY;
            string s = "";
            for (int i = 0; i < LianJie.Count;i ++)
            {
                s += LianJie[i].LispText(fx, fy, layer);
            }
            return s;
        }
    }
}
