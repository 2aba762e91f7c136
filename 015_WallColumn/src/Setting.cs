/*
 * Holds a set of wall-column settings and moves them to and from a single XML element. Setting
 * keeps integer factors, text codes and four ascending number lists (Setting_F). The XmlNode
 * constructor reads attributes through ZAN.AttrVal, and ToString writes them back under the same
 * attribute names. Setting_F takes its numbers out of free text and prints them back as a
 * comma-joined list that its own string constructor can parse again. Lae picks one of the four Mg
 * factors from J.JB.V and scales J.ZJ by it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Cherry; using Bamboo;

namespace WallColumn
{
    public class Setting
    {
        public int Mg1;
        public int Mg2;
        public int Mg3;
        public int Mg4;
        public int Bf1;
        public int Bf2;
        public string J1;
        public string J2;
        public string J3;
        /// <summary>
        /// Each list is sorted ascending and has no duplicates or non-positive values, because
        /// Setting_F only accepts values through uAdd.
        /// </summary>
        public WallColumn.Setting_F DA;
        public WallColumn.Setting_F DB;
        public WallColumn.Setting_F DC;
        public WallColumn.Setting_F DD;
        public string TWG;
        public string BWG;
        public string CRU;
        public int LH;
        public int BJM;
        public int TJM;
        public bool isFan;
        /// <summary>
        /// With m false every field is zero, empty or an empty list. With m true a preset of
        /// factors, lengths and codes is applied over those defaults.
        /// </summary>
        public Setting(bool m = false)
        {
            Mg1 = 0;
            Mg2 = 0;
            Mg3 = 0;
            Mg4 = 0;
            Bf1 = 0;
            Bf2 = 0;
            J1 = "";
            J2 = "";
            J3 = "";
            DA = new Setting_F();
            DB = new Setting_F();
            DC = new Setting_F();
            DD = new Setting_F();
            TWG = "";
            BWG = "";
            CRU = "";
            LH = 0;
            BJM = 0;
            TJM = 0;
            isFan = false;
            if (m)
            {
                Mg1 = 35;
                Mg2 = 35;
                Mg3 = 35;
                Mg4 = 35;
                Bf1 = 25;
                Bf2 = 15;
                J1 = "25#";
                J2 = "C.HRC5.5+벽체피라미드";
                J3 = "150,W";
                TWG = ",W#";
                BWG = "";
                CRU = "#";
                LH = 500;
                TJM = 6;
                BJM = 6;
            }
        }
        /// <summary>
        /// J.JB.V chooses Mg2, Mg3 or Mg4 for 2, 3 or 4; any other value falls back to Mg1. The
        /// product's absolute value is cast to int, which truncates. Example: V = 3, Mg3 = 35, ZJ =
        /// 22 gives 770.
        /// </summary>
        public int Lae(JBZJ J)
        {
            switch (J.JB.V)
            {
                case 2: return (int)Math.Abs(this.Mg2 * J.ZJ);
                case 3: return (int)Math.Abs(this.Mg3 * J.ZJ);
                case 4: return (int)Math.Abs(this.Mg4 * J.ZJ);
                default: return (int)Math.Abs(this.Mg1 * J.ZJ);
            }
        }
        /// <summary>
        /// Leaves out any integer that is not positive and any string or list that is empty, so the
        /// XmlNode constructor reads those back as its own zero or empty defaults. isFan is written
        /// in every case.
        /// </summary>
        public override string ToString()
        {
            string S = "";
            if (Bf1 > 0) S += string.Format(" Bf1=\"{0}\"", Bf1.ToString());
            if (Bf2 > 0) S += string.Format(" Bf2=\"{0}\"", Bf2.ToString());
            if (LH > 0) S += string.Format(" LH=\"{0}\"", LH.ToString());
            if (BJM > 0) S += string.Format(" BJM=\"{0}\"", BJM.ToString());
            if (TJM > 0) S += string.Format(" TJM=\"{0}\"", TJM.ToString());
            if (Mg1 > 0) S += string.Format(" Mg1=\"{0}\"", Mg1.ToString());
            if (Mg2 > 0) S += string.Format(" Mg2=\"{0}\"", Mg2.ToString());
            if (Mg3 > 0) S += string.Format(" Mg3=\"{0}\"", Mg3.ToString());
            if (Mg4 > 0) S += string.Format(" Mg4=\"{0}\"", Mg4.ToString());
            // Each list is written as its comma-joined form, such as "1,2,3", which
            // Setting_F(string) parses back into the same sorted list.
            string P = DA.ToString();
            if (P != "") S += string.Format(" DA=\"{0}\"", P);
            P = DB.ToString();
            if (P != "") S += string.Format(" DB=\"{0}\"", P);
            P = DC.ToString();
            if (P != "") S += string.Format(" DC=\"{0}\"", P);
            P = DD.ToString();
            if (P != "") S += string.Format(" DD=\"{0}\"", P);
            // Text values pass through ZAN.Xtxt before they are placed inside the quoted
            // attribute.
            if (J1 != "") S += string.Format(" J1=\"{0}\"", ZAN.Xtxt(J1));
            if (J2 != "") S += string.Format(" J2=\"{0}\"", ZAN.Xtxt(J2));
            if (J3 != "") S += string.Format(" J3=\"{0}\"", ZAN.Xtxt(J3));
            if (TWG != "") S += string.Format(" TWG=\"{0}\"", ZAN.Xtxt(TWG));
            if (BWG != "") S += string.Format(" BWG=\"{0}\"", ZAN.Xtxt(BWG));
            if (CRU != "") S += string.Format(" CRU=\"{0}\"", ZAN.Xtxt(CRU));
            S += string.Format(" isFan=\"{0}\"", isFan.ToString());
            if (S == "") return "";
            else return string.Format("<WallColumn.Setting{0} />", S);
        }
        /// <summary>
        /// Every field is reset first, so the object has its default values before any attribute is
        /// read.
        /// </summary>
        public Setting(XmlNode Node)
        {
            Mg1 = 0;
            Mg2 = 0;
            Mg3 = 0;
            Mg4 = 0;
            Bf1 = 0;
            Bf2 = 0;
            J1 = "";
            J2 = "";
            J3 = "";
            DA = new Setting_F();
            DB = new Setting_F();
            DC = new Setting_F();
            DD = new Setting_F();
            TWG = "";
            BWG = "";
            CRU = "";
            LH = 0;
            BJM = 0;
            TJM = 0;
            isFan = false;
            Mg1 = ZAN.AttrVal<int>(Node, "Mg1");
            Mg2 = ZAN.AttrVal<int>(Node, "Mg2");
            Mg3 = ZAN.AttrVal<int>(Node, "Mg3");
            Mg4 = ZAN.AttrVal<int>(Node, "Mg4");
            Bf1 = ZAN.AttrVal<int>(Node, "Bf1");
            Bf2 = ZAN.AttrVal<int>(Node, "Bf2");
            LH = ZAN.AttrVal<int>(Node, "LH");
            BJM = ZAN.AttrVal<int>(Node, "BJM");
            TJM = ZAN.AttrVal<int>(Node, "TJM");
            DA = new Setting_F(ZAN.AttrVal<string>(Node, "DA"));
            DB = new Setting_F(ZAN.AttrVal<string>(Node, "DB"));
            DC = new Setting_F(ZAN.AttrVal<string>(Node, "DC"));
            DD = new Setting_F(ZAN.AttrVal<string>(Node, "DD"));
            J1 = ZAN.AttrVal<string>(Node, "J1");
            // A null from AttrVal becomes "", so the != "" checks in ToString never compare
            // against null.
            if (J1 == null) J1 = "";
            J2 = ZAN.AttrVal<string>(Node, "J2");
            if (J2 == null) J2 = "";
            J3 = ZAN.AttrVal<string>(Node, "J3");
            if (J3 == null) J3 = "";
            TWG = ZAN.AttrVal<string>(Node, "TWG");
            if (TWG == null) TWG = "";
            BWG = ZAN.AttrVal<string>(Node, "BWG");
            if (BWG == null) BWG = "";
            CRU = ZAN.AttrVal<string>(Node, "CRU");
            if (CRU == null) CRU = "";
            isFan = ZAN.AttrVal<bool>(Node, "isFan");
        }
    }
    public class Setting_F : List<float>
    {
        public Setting_F() : base() { }
        /// <summary>
        /// Numbers are taken from left to right. Minus signs and any other separators are ignored,
        /// so "-5;2.5 x 1" yields [1, 2.5, 5].
        /// </summary>
        public Setting_F(string Txt)
            : base()
        {
            if (Txt != null && Txt.Trim() != "")
            {
                string ptn = @"\d+(\.\d+)?";
                while (System.Text.RegularExpressions.Regex.IsMatch(Txt, ptn))
                {
                    System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(Txt, ptn);
                    this.uAdd(match.Value);
                    // Only the first match is removed, which lets the loop move on to the next
                    // number and stop once none is left.
                    Txt = new System.Text.RegularExpressions.Regex(ptn).Replace(Txt, "", 1);
                }
            }
        }
        /// <summary>
        /// Builds a sorted set one value at a time. Values that fail to parse, are zero, or are
        /// already present are dropped. Example: "3,1,2,3" gives [3], then [1,3], then [1,2,3], and
        /// the second 3 is skipped.
        /// </summary>
        void uAdd(string v)
        {
            float T = 0;
            float.TryParse(v, out T);
            if (T > 0 && !this.Contains(T))
            {
                // A value at or above the current last element is appended directly, without a
                // scan.
                if (this.Count == 0 || T >= this.Last())
                    this.Add(T);
                else
                {
                    // Inserts the value in front of the first element that is not smaller, which
                    // keeps the list in ascending order.
                    for (int i = 0; i < this.Count; i++)
                    {
                        if (T <= this[i])
                        {
                            this.Insert(i, T);
                            return;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// An empty list gives "", and Setting.ToString uses that to drop the attribute.
        /// </summary>
        public override string ToString()
        {
            if (this.Count == 0) return "";
            else
            {
                string[] DF = (from F in this select F.ToString()).ToArray();
                string S = string.Join(",", DF);
                return S;
            }
        }
    }
}
