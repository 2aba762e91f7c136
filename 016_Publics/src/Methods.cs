using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;

namespace Publics
{
    /// <summary>
    /// Helpers shared by every table and generator part: numbers and text, rebar specs, anchorage
    /// and lap rules, grids, files, and the licence state.
    /// A spec reads [count]grade diameter[@spacing[/spacing2]][N|(legs)], e.g. "4C25",
    /// "C8@200", "A8@100/200(4)"; the grade is one letter (R, B, Q, C, A, D, V, W ...).
    /// </summary>
    public partial class Methods
    {
        static readonly Regex gjgz = new Regex(@"^\s*(?<gs>\d*)(?<jb>[A-Za-z])(?<zj>\d+(\.\d+)?)(\s*[@&](?<jj>\d+)(/(?<jj2>\d+))?)?(.*?[N(](?<zs>\d+))?");

        /// <summary>Rounds num to a multiple of intr (a tiny 0.05 nudge upward).</summary>
        public int ceiling(double num, int intr)
        {
            return (int)(Math.Round(num / intr + 0.05) * intr);
        }

        /// <summary>
        /// Rounds to whole units; with one modulus to that modulus; with several, a width above 10
        /// is moved up to the next listed step within its hundred (100 is added to the steps when
        /// it is not the last one).
        /// </summary>
        public int CeilModulus(double num, IList<int> mod)
        {
            int temp = ceiling(num, 1);
            if (mod.Count == 0) return temp;
            if (mod.Count == 1) return ceiling(num, mod[0]);
            if (temp > 10)
            {
                List<int> ms = new List<int>(mod);
                if (ms[ms.Count - 1] != 100) ms.Add(ms[0] > 10 ? 100 : ms[0] + 100);
                if (temp % 100 == 0 && ms[ms.Count - 1] == 100) return temp;
                temp -= (ms[1] - ms[0]) / 3;
                int temp2 = temp % 100;
                for (int j = 0; j < ms.Count; j++)
                {
                    if (temp2 <= ms[j] || j == ms.Count - 1)
                    {
                        temp = temp + ms[j] - temp2;
                        break;
                    }
                }
            }
            return temp;
        }

        /// <summary>The number the text starts with ("1-d" gives 1, "3#" gives 3), 0 when none.</summary>
        public float TextToNum(string s)
        {
            float f;
            return float.TryParse(Regex.Match((s ?? "").Trim(), @"^[-+]?(\d+\.?\d*|\.\d+)").Value, out f) ? f : 0;
        }

        /// <summary>The whole number the text holds (decimals cut), 0 when it holds none.</summary>
        public int TextToInt(string s)
        {
            return (int)TextToNum(s);
        }

        /// <summary>The value of a plain integer text, else 0.</summary>
        public int IsNumeric(string s)
        {
            int i;
            return int.TryParse((s ?? "").Trim(), out i) ? i : 0;
        }

        public bool IntToBool(int i)
        {
            return i != 0;
        }

        /// <summary>Part i of s split by sep; the last part when there are fewer.</summary>
        public string TextSplit(string s, string sep, int i)
        {
            string[] a = (s ?? "").Split(new string[] { sep }, StringSplitOptions.None);
            return a[Math.Min(i, a.Length - 1)];
        }

        /// <summary>The sum of the whole numbers in the text ("2+3" gives 5).</summary>
        public int szlj(string s)
        {
            int n = 0;
            foreach (Match m in Regex.Matches(s ?? "", @"\d+")) n += int.Parse(m.Value);
            return n;
        }

        public string GZipCompressString(string s)
        {
            if (string.IsNullOrEmpty(s)) return "";
            MemoryStream ms = new MemoryStream();
            GZipStream gz = new GZipStream(ms, CompressionMode.Compress, true);
            byte[] b = Encoding.UTF8.GetBytes(s);
            gz.Write(b, 0, b.Length);
            gz.Close();
            return Convert.ToBase64String(ms.ToArray());
        }

        /// <summary>The text GZipCompressString packed; text that is not packed comes back as it is.</summary>
        string GZipDecompressString(string s)
        {
            if (string.IsNullOrEmpty(s)) return "";
            try
            {
                MemoryStream ms = new MemoryStream();
                new GZipStream(new MemoryStream(Convert.FromBase64String(s)), CompressionMode.Decompress).CopyTo(ms);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
            catch
            {
                return s;
            }
        }

        #region 钢筋规格
        Match gjpp(string s)
        {
            return gjgz.Match(s ?? "");
        }

        /// <summary>钢筋直径: 25 for "4C25", 0 when the text is no spec.</summary>
        public float gjzj(string s)
        {
            Match m = gjpp(s);
            return m.Success ? float.Parse(m.Groups["zj"].Value) : 0;
        }

        /// <summary>钢筋级别: "C" for "4C25", "" when the text is no spec.</summary>
        public string gjjb(string s)
        {
            Match m = gjpp(s);
            return m.Success ? m.Groups["jb"].Value : "";
        }

        /// <summary>钢筋规格: "C25" for "4C25".</summary>
        public string gjgg(string s)
        {
            Match m = gjpp(s);
            return m.Success ? m.Groups["jb"].Value + m.Groups["zj"].Value : "";
        }

        /// <summary>钢筋根数: 4 for "4C25", 0 when no count is written.</summary>
        public int gjgs(string s)
        {
            return IsNumeric(gjpp(s).Groups["gs"].Value);
        }

        /// <summary>板筋间距: 200 for "C8@200" (or "8200;200"), 0 when none is written.</summary>
        public int bjjj(string s)
        {
            Match m = Regex.Match(s ?? "", @"[@;&](\d+)");
            return m.Success ? int.Parse(m.Groups[1].Value) : 0;
        }

        public void gs_jb_zj(string s, ref int gs, ref string jb, ref float zj)
        {
            gs = gjgs(s); jb = gjjb(s); zj = gjzj(s);
        }

        public void gs_jb_zj_jj(string s, out int gs, out string jb, out float zj, out int jj)
        {
            gs = gjgs(s); jb = gjjb(s); zj = gjzj(s); jj = bjjj(s);
        }

        /// <summary>"C10/C8@200": count, first spec, second spec ("" when single), spacing.</summary>
        public void gs_gg1_gg2_jj(string s, ref int gs, ref string gg1, ref string gg2, ref int jj)
        {
            Match m = Regex.Match(s ?? "", @"^\s*(\d*)([A-Za-z]\d+)(/([A-Za-z]\d+))?[@&](\d+)");
            gs = IsNumeric(m.Groups[1].Value);
            gg1 = m.Groups[2].Value;
            gg2 = m.Groups[4].Value;
            jj = IsNumeric(m.Groups[5].Value);
        }

        /// <summary>箍筋数据 "10A8@100/200(4)": count, grade, diameter, dense and normal spacing
        /// (normal = dense when one is written), legs.</summary>
        public void gujinshuju(string s, ref int gs, ref string jb, ref float zj, ref float jj1, ref float jj2, ref int zs)
        {
            Match m = gjpp(s);
            gs_jb_zj(s, ref gs, ref jb, ref zj);
            jj1 = TextToNum(m.Groups["jj"].Value);
            jj2 = m.Groups["jj2"].Success ? TextToNum(m.Groups["jj2"].Value) : jj1;
            zs = IsNumeric(m.Groups["zs"].Value);
        }

        /// <summary>板筋配筋: the spec of a slab grid cell, without the spacings merged after ','.</summary>
        public string bjpj(string s)
        {
            return (s ?? "").Split(',')[0];
        }

        /// <summary>The first group of a layer "2C25+2C22".</summary>
        public string pj1(string s)
        {
            return TextSplit(s, "+", 0);
        }

        /// <summary>The second group of a layer "2C25+2C22", "" when there is one.</summary>
        public string pj2(string s)
        {
            return s.Contains("+") ? TextSplit(s, "+", 1) : "";
        }

        /// <summary>多排标注转换: "6C25 4/2" gives "4C25/2C25"; other specs stay.</summary>
        public string dpbzzh(string bw, string pj)
        {
            Match m = Regex.Match(pj, @"^\d+\s*([A-Za-z]\d+)\s+(\d+(/\d+)+)$");
            if (!m.Success) return pj;
            List<string> ps = new List<string>();
            foreach (string n in m.Groups[2].Value.Split('/')) ps.Add(n + m.Groups[1].Value);
            return string.Join("/", ps);
        }

        /// <summary>梁面筋一排根数: the bars of the first layer, "+" groups summed.</summary>
        public int Lmj1pgs(string mj)
        {
            int n = 0;
            foreach (string p in dpbzzh("", mj).Split('/')[0].Split('+')) n += gjgs(p);
            return n;
        }

        /// <summary>"250*600" (or ×, x): width and height; 0 for what is missing.</summary>
        public void liangjiemian(string s, out int kuan, out int gao)
        {
            int[] wh = Width_Height(s);
            kuan = wh[0]; gao = wh[1];
        }

        /// <summary>The width and height a name holds ("GJ6000x2000" gives 6000, 2000); 0, 0 when none.</summary>
        public int[] Width_Height(string s)
        {
            Match m = Regex.Match(s ?? "", @"(\d+)\s*[×xX*]\s*(\d+)");
            return new int[] { IsNumeric(m.Groups[1].Value), IsNumeric(m.Groups[2].Value) };
        }
        #endregion

        #region 锚固、搭接、接头
        /// <summary>钢筋级别序号 0..3 from the grade lists of the settings (一级..四级钢).</summary>
        int jbxh(string jb)
        {
            GlobalSetup g = Acad.g_setup;
            string[] fh = { g.yjgfh, g.ejgfh, g.sjgfh, g.sijgfh };
            for (int i = 0; i < 4; i++)
                if (Array.IndexOf((fh[i] ?? "").Split(','), jb) >= 0) return i;
            return 1;
        }

        /// <summary>
        /// 锚固长度: the coefficient of the spec's grade from mgcs ("29,28,34,41" for grades 1 to
        /// 4; one value serves all) times the diameter (whole units), not less than zx.
        /// </summary>
        public int mgcd(string pj, string mgcs, int zx)
        {
            string[] xs = (mgcs ?? "").Split(',');
            float k = TextToNum(xs.Length > 1 ? xs[Math.Min(jbxh(gjjb(pj)), xs.Length - 1)] : xs[0]);
            return Math.Max(ceiling(k * gjzj(pj), 1), zx);
        }

        /// <summary>搭接长度: the anchorage length times the lap factor, rounded.</summary>
        public int djcd(string gg, string mgcs, float djxs)
        {
            return (int)Math.Round(mgcd(gg, mgcs, 200) * djxs);
        }

        /// <summary>接头型式: the first rule "小于N型式" of the list that the diameter is under; "" when none.</summary>
        public string jtxs(float zj, string gz)
        {
            foreach (string x in (gz ?? "").Split(','))
            {
                Match m = Regex.Match(x, @"(\d+)(.*)");
                if (m.Success && zj < int.Parse(m.Groups[1].Value)) return m.Groups[2].Value;
            }
            return "";
        }

        /// <summary>
        /// 两端扣减/弯钩: "50" for both ends, "50,80" for each end; a value ending in d is that
        /// many diameters of the spec ("15d" with C10 gives 150).
        /// </summary>
        public int[] BothEndsDeduction_Hook(string sz, string pj)
        {
            string[] a = (sz ?? "").Split(',');
            int[] r = new int[2];
            for (int i = 0; i < 2; i++)
            {
                string x = a[Math.Min(i, a.Length - 1)].Trim();
                r[i] = x.EndsWith("d") ? ceiling(TextToNum(x.TrimEnd('d')) * gjzj(pj), 1) : TextToInt(x);
            }
            return r;
        }

        /// <summary>
        /// 钢筋形状编号 from the grade and the two end legs: a plain round bar (R) has hooks
        /// (12222, 22422, 22224, 32424), others are straight (10000), bent at the start (20200),
        /// at the end (20002) or at both (30202).
        /// </summary>
        public int yjxh(string jb, int d1, int d5)
        {
            if (jb == "R") return d1 > 0 ? (d5 > 0 ? 32424 : 22422) : (d5 > 0 ? 22224 : 12222);
            return d1 > 0 ? (d5 > 0 ? 30202 : 20200) : (d5 > 0 ? 20002 : 10000);
        }

        /// <summary>板筋形状编号 (the position bw does not change it).</summary>
        public int bjxh(string bw, string jb, int w1, int w3)
        {
            return yjxh(jb, w1, w3);
        }

        /// <summary>连梁主筋形状编号 (the position bw does not change it).</summary>
        public int Lzjdybh(string bw, string jb, int wz, int wz2)
        {
            return yjxh(jb, wz, wz2);
        }

        /// <summary>
        /// 锚固参数: the anchorage coefficients (basic anchorage length lab/d of 16G101-1, times
        /// 1.15 for seismic grade 一/二级 and 1.05 for 三级) of grades 1 to 4 (HPB300, HRB335,
        /// HRB400, HRB500) for the concrete class, as "30,29,35,43". tjbb is not read.
        /// </summary>
        public string huoqumaogucanshu(string tjbb, string kzdj, string tqd)
        {
            int[,] lab = { { 39, 34, 30, 28, 25, 24, 23, 22, 21 }, { 38, 33, 29, 27, 25, 23, 22, 21, 21 },
                           { 40, 40, 35, 32, 29, 28, 27, 26, 25 }, { 48, 48, 43, 39, 36, 34, 32, 31, 30 } };
            int c = Math.Min(Math.Max((TextToInt(Regex.Match(tqd, @"\d+").Value) - 20) / 5, 0), 8);
            double k = Regex.IsMatch(kzdj, "一|二|1|2") ? 1.15 : Regex.IsMatch(kzdj, "三|3") ? 1.05 : 1;
            string[] r = new string[4];
            for (int i = 0; i < 4; i++) r[i] = Math.Ceiling(lab[i, c] * k - 0.001) + "";
            return string.Join(",", r);
        }

        /// <summary>
        /// 檩条钢架根数: over the length (less 100), the two flange zones yj1 and yj2 are set at
        /// spacing jj1 and the rest at jj2, counting both ends, plus gssrsz before rounding.
        /// </summary>
        public int LinagGuJin(int cd, int yj1, int yj2, float jj1, float jj2, float gssrsz)
        {
            int n = ceiling(yj1 / jj1 + 0.4, 1) + ceiling(yj2 / jj1 + 0.4, 1);
            return n + ceiling((cd - 100 - yj1 - yj2) / jj2 + 1 + gssrsz, 1);
        }
        #endregion
    }
}
