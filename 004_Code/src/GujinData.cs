/*
 * Holds one stirrup segment's settings for XML storage and turns them into label texts and section
 * sizes. Sjz and Lagou_jbzj are ignored by the serializer and stored instead through the flat
 * SjzSL/SjzJB/SjzZJ and LagouJB/LagouZJ properties. The three position arrays are references, so a
 * plain struct copy still shares them with the original, and Copy clones them as well.
 */
using System;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Seltetix;

namespace Code
{
    /// <summary>
    /// 一个箍筋区段（0 起始加密区，1 非加密区，2 末端加密区）：箍筋、截面、内箍、单肢、拉勾及各根位置。
    /// 是结构体，修改后需写回列表。
    /// </summary>
    [Serializable]
    public struct GujinData
    {
        [XmlAttribute]
        public int Position;
        [XmlIgnore]
        public SL_JB_ZJ Sjz;
        [XmlAttribute]
        public int Jianju;
        [XmlAttribute]
        public int Zhi;
        /// <summary>
        /// 箍筋截面文字，宽在前、高在后，中间为任意分隔
        /// </summary>
        [XmlAttribute]
        public string Jiemian;
        public double[] Lis_x;
        [XmlAttribute]
        public int Neigu_num;
        [XmlAttribute]
        public string Neigu_jiemian;
        public double[] Neigu_y2;
        [XmlAttribute]
        public int Danzhi_num;
        [XmlAttribute]
        public int Danzhi_len;
        [XmlAttribute]
        public int Lagou_num;
        [XmlAttribute]
        public int Lagou_len;
        [XmlIgnore]
        public JB_ZJ Lagou_jbzj;
        public double[] Lis_lagou_x;

        /// <summary>
        /// Calling this() first zeroes every field, so only the position and the two section texts
        /// need setting; those texts start as "" rather than null.
        /// </summary>
        public GujinData(int position) : this()
        {
            Position = position;
            Jiemian = "";
            Neigu_jiemian = "";
        }

        /// <summary>
        /// The serializer reads and writes Sjz through these three properties, since the field
        /// itself is ignored.
        /// </summary>
        [XmlAttribute]
        public int SjzSL { get { return Sjz.SL; } set { Sjz.SL = value; } }
        [XmlAttribute]
        public byte SjzJB { get { return Sjz.JB.V; } set { Sjz.JB = value; } }
        [XmlAttribute]
        public float SjzZJ { get { return Sjz.ZJ; } set { Sjz.ZJ = value; } }
        /// <summary>
        /// Lagou_jbzj is likewise stored only through LagouJB and LagouZJ.
        /// </summary>
        [XmlAttribute]
        public byte LagouJB { get { return Lagou_jbzj.JB.V; } set { Lagou_jbzj.JB = value; } }
        [XmlAttribute]
        public float LagouZJ { get { return Lagou_jbzj.ZJ; } set { Lagou_jbzj.ZJ = value; } }

        [XmlIgnore]
        public Jiemian Jm { get { return ToJm(Jiemian); } }
        [XmlIgnore]
        public Jiemian Neigu_jm { get { return ToJm(Neigu_jiemian); } }

        /// <summary>
        /// 截面文字的第一个数为宽，最后一个数为高（其后 ",数" 为第二高度）
        /// </summary>
        static Jiemian ToJm(string s)
        {
            // For example, "300x600" gives width 300 and height 600, and "300*600,700" gives 300,
            // 600 and a second height of 700. The separator must be a non-digit right after the
            // first number.
            Match m = Regex.Match(s ?? "", @"^(\d+)\D.*?(\d+)(,(\d+))?$");
            // Text not in that form, including null or "", gives a default Jiemian.
            if (!m.Success) return new Jiemian();
            return new Jiemian(int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value), m.Groups[4].Success ? int.Parse(m.Groups[4].Value) : 0);
        }

        public void SetSL(int sl) { Sjz.SL = sl; }

        /// <summary>
        /// 截面的高度部分
        /// </summary>
        public string GetJmH()
        {
            Jiemian j = Jm;
            // H 600 with H2 700 gives "600,700"; with H2 at zero the result is just "600".
            return j.H + (j.H2 > 0 ? "," + j.H2 : "");
        }

        /// <summary>
        /// 标注文字：0 根数级别直径，1 间距肢数，2 截面，3 内箍，4 拉勾，5 单肢
        /// </summary>
        public string[] GetText()
        {
            // Item 3 appends "*count" only for two or more inner stirrups, for example
            // "200x400*2". Lagou_jbzj enters item 4 through string concatenation.
            return new string[]
            {
                Sjz.ToString(),
                "@" + Jianju + "(" + Zhi + ")",
                Jiemian,
                Neigu_num > 1 ? Neigu_jiemian + "*" + Neigu_num : Neigu_jiemian,
                Lagou_jbzj + "-" + Lagou_len,
                Danzhi_len + ""
            };
        }

        public GujinData Copy()
        {
            GujinData d = this;
            d.Lis_x = Lis_x == null ? null : (double[])Lis_x.Clone();
            d.Neigu_y2 = Neigu_y2 == null ? null : (double[])Neigu_y2.Clone();
            d.Lis_lagou_x = Lis_lagou_x == null ? null : (double[])Lis_lagou_x.Clone();
            return d;
        }
    }
}
