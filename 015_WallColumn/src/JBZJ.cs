/*
 * Parses and prints rebar notation: a grade, grade plus size, count plus grade and size, and
 * stirrups with spacings and a leg count. JBZJ.GetJBZJ is the shared scanner, and the other types
 * build on it. Equality compares grade and size.
 */
using System.Text.RegularExpressions;
using Cherry;

namespace WallColumn
{
    /// <summary>
    /// 钢筋等级：1..4 为 A/B/C/D（也认罗马数字 Ⅰ/I、II、III、IV），5..8 为 L、EL、DL、EDL，0 为未注明。
    /// </summary>
    public struct JB
    {
        /// <summary>
        /// Longer alternatives come first, so "EDL" is not matched as "L" and "III" is not matched
        /// as "I".
        /// </summary>
        internal const string PTN = "EDL|DL|EL|L|IV|III|II|Ⅰ|I|A|B|C|D";
        static readonly string[] S = { "", "A", "B", "C", "D", "L", "EL", "DL", "EDL" };
        public byte V;
        /// <summary>
        /// An out-of-range value becomes 0, the unmarked grade.
        /// </summary>
        public JB(byte v) { V = v < S.Length ? v : (byte)0; }
        public static explicit operator JB(string v)
        {
            string s = (v ?? "").Trim().ToUpper();
            switch (s)
            {
                case "A": case "Ⅰ": case "I": return new JB(1);
                case "B": case "II": return new JB(2);
                case "C": case "III": return new JB(3);
                case "D": case "IV": return new JB(4);
                // Unknown text gives IndexOf −1, which casts to byte 255, and the constructor maps
                // that to 0. Empty text gives 0 directly.
                default: return new JB((byte)System.Array.IndexOf(S, s));
            }
        }
        /// <summary>
        /// Grades 1–4 go through ZAN.CR; the others print as they are.
        /// </summary>
        public string RepString { get { return V > 4 ? ToString() : ZAN.CR(ToString()); } }
        public override string ToString() { return S[V]; }
        public static bool operator ==(JB a, JB b) { return a.V == b.V; }
        public static bool operator !=(JB a, JB b) { return a.V != b.V; }
        public override bool Equals(object o) { return o is JB && (JB)o == this; }
        public override int GetHashCode() { return V; }
    }

    /// <summary>钢筋等级加直径，如 C25。</summary>
    public struct JBZJ
    {
        public JB JB;
        public float ZJ;
        public JBZJ(JB j, float z) { JB = j; ZJ = z; }
        public JBZJ(string v) { this = GetJBZJ(ref v); }
        /// <summary>取出 v 中第一个等级直径，并把它从 v 中删去</summary>
        public static JBZJ GetJBZJ(ref string v)
        {
            // Looks for a grade followed by a number. For example, in "4C25" it matches "C25". If
            // there is no grade, it falls back to the first bare number with an empty grade (0).
            Match m = Regex.Match(v ?? "", @"(" + JB.PTN + @")\s*(\d+(\.\d+)?)", RegexOptions.IgnoreCase);
            if (!m.Success) m = Regex.Match(v ?? "", @"()(\d+(\.\d+)?)");
            // With no number at all, the result is empty and v is unchanged.
            if (!m.Success) return new JBZJ();
            // Removes the matched text from the caller's string, so "4C25" leaves "4".
            v = v.Remove(m.Index, m.Length);
            return new JBZJ((JB)m.Groups[1].Value, float.Parse(m.Groups[2].Value));
        }
        public static explicit operator JBZJ(string v) { return new JBZJ(v); }
        /// <summary>
        /// A size of 0 or less counts as empty and prints as "".
        /// </summary>
        public bool IsEmpty { get { return ZJ <= 0; } }
        public string RepString { get { return JB.RepString + ZJ; } }
        public override string ToString() { return IsEmpty ? "" : JB.ToString() + ZJ; }
        public static bool operator ==(JBZJ a, JBZJ b) { return a.JB == b.JB && a.ZJ == b.ZJ; }
        public static bool operator !=(JBZJ a, JBZJ b) { return !(a == b); }
        public override bool Equals(object o) { return o is JBZJ && (JBZJ)o == this; }
        /// <summary>
        /// The hash is taken from ToString, which is the same for any two values that compare
        /// equal.
        /// </summary>
        public override int GetHashCode() { return ToString().GetHashCode(); }
    }

    /// <summary>根数加等级直径，如 4C25。</summary>
    public struct SLJBZJ
    {
        public int SL;
        public JBZJ JBZJ;
        public SLJBZJ(string v)
        {
            // A count is read only when a grade follows it directly. For example, "4C25" gives 4
            // and C25, while "C25" gives a count of 1.
            Match m = Regex.Match(v ?? "", @"^\s*(\d+)\s*(?=" + JB.PTN + ")", RegexOptions.IgnoreCase);
            SL = m.Success ? int.Parse(m.Groups[1].Value) : 1;
            JBZJ = new JBZJ(m.Success ? v.Substring(m.Length) : v);
        }
    }

    /// <summary>箍筋：等级直径@间距1/间距2(肢数)，如 A8@100/200(4)。</summary>
    public struct JBZJ2J
    {
        public JBZJ JBZJ;
        public int J1, J2;
        string T;
        public JBZJ2J(string v)
        {
            // Resets every field, so a failed match leaves an empty stirrup.
            this = new JBZJ2J();
            // For example, "A8@100/200(4)" gives A8, J1 100, J2 200 and T "(4)". Without "/", J2
            // is 0.
            Match m = Regex.Match(v ?? "", @"^\s*([^@]+?)\s*@\s*(\d+)\s*(/\s*(\d+))?\s*(\(\s*\d+\s*\))?");
            if (!m.Success) return;
            JBZJ = new JBZJ(m.Groups[1].Value);
            J1 = int.Parse(m.Groups[2].Value);
            J2 = m.Groups[4].Success ? int.Parse(m.Groups[4].Value) : 0;
            T = m.Groups[5].Value.Replace(" ", "");
        }
        public float ZJ { get { return JBZJ.ZJ; } }
        public string NString { get { return JBZJ.ToString(); } }
        public string RepToString { get { return ZAN.CR(ToString()); } }
        /// <summary>
        /// Empty when there is no size or J1 ≤ 0. Otherwise it rebuilds the text, so the example
        /// above prints back unchanged.
        /// </summary>
        public override string ToString() { return JBZJ.IsEmpty || J1 <= 0 ? "" : NString + "@" + J1 + (J2 > 0 ? "/" + J2 : "") + T; }
        public static implicit operator JBZJ2J(string v) { return new JBZJ2J(v); }
        public static implicit operator string(JBZJ2J v) { return v.ToString(); }
    }
}
