/*
 * Holds a code JB, a value kept in compact short form, and two 16-bit integers packed into one
 * int. It is built either from parts or by parsing text such as "123456~25@0/200~3". The ref
 * constructor also cuts the parsed run out of the caller's string, so repeated calls can walk a
 * list. JB_ZJ.CZJ converts the value between float and its stored short in both directions.
 */
using System;
using System.Text.RegularExpressions;

namespace Seltetix
{
    public struct JB_ZJ_2JJ
    {
        public JB JB;
        short zj;
        /// <summary>
        /// The low 16 bits hold the first integer and the high 16 bits hold the second; e.g. 200
        /// and 3 pack to (3&lt;&lt;16)+200 = 196808.
        /// </summary>
        int jj;

        public JB_ZJ_2JJ(string v)
        {
            JB = 0;
            zj = 0;
            jj = 0;
            if (string.IsNullOrEmpty(v)) return;
            // Group 1 is a six-digit code not starting with 0, group 2 the decimal value, group 4
            // a number from 1 to 10000 with optional leading zeros, and group 5 an optional signed
            // integer.
            var b = Regex.Match(v, @"([1-9][0-9]{5,5})[~@](-?[1-9][0-9]*.?[0-9]*)[@~](-?[0-9]+)[\/;](10000|0*[1-9][0-9]{0,3})[;/]?[@~]?(-?[0-9]+)?");
            if (b.Success)
            {
                JB = b.Groups[1].Value;
                float zj_ = (float)EString.Val(b.Groups[2].Value);
                zj = JB_ZJ.CZJ(zj_);
                // Casting through short limits each part to the 16-bit range before packing.
                int j1 = (short)EString.Val(b.Groups[4].Value);
                int j2 = (short)EString.Val(b.Groups[5].Value);
                jj = (j2 << 16) + j1;
            }
        }
        public JB_ZJ_2JJ(ref string v)
        {
            JB = 0;
            zj = 0;
            jj = 0;
            if (string.IsNullOrEmpty(v)) return;
            // The pattern matches an optional trailing ';', so the removed text includes its
            // separator.
            var b = Regex.Match(v, @"([1-9][0-9]{5,5})[~@](-?[1-9][0-9]*.?[0-9]*)[@~](-?[0-9]+)[\/;](10000|0*[1-9][0-9]{0,3})[;/]?[@~]?(-?[0-9]+)?;?");
            if (b.Success)
            {
                // Replace removes only the first occurrence, which is the run just parsed, and
                // leaves the rest of v for the next call.
                v = new Regex(@"([1-9][0-9]{5,5})[~@](-?[1-9][0-9]*.?[0-9]*)[@~](-?[0-9]+)[\/;](10000|0*[1-9][0-9]{0,3})[;/]?[@~]?(-?[0-9]+)?;?").Replace(v, "", 1);
                JB = b.Groups[1].Value;
                float zj_ = (float)EString.Val(b.Groups[2].Value);
                zj = JB_ZJ.CZJ(zj_);
                int j1 = (short)EString.Val(b.Groups[4].Value);
                int j2 = (short)EString.Val(b.Groups[5].Value);
                jj = (j2 << 16) + j1;
            }
        }
        public JB_ZJ_2JJ(JB J,float Z, int j1, int j2)
        {
            JB=J;
            zj=JB_ZJ.CZJ(Z);
            jj=(j2<<16)+j1;
        }
        public JB_ZJ_2JJ(JB J,short zjdata, int jjdata)
        {
             JB=J;
             zj=zjdata;
             jj=jjdata;
        }
        public float ZJ { get { return JB_ZJ.CZJ(zj); } set { zj = JB_ZJ.CZJ(value); } }
        /// <summary>
        /// The setter keeps the high half and adds value without masking, so value must lie in
        /// 0..65535 to leave JJ2 unchanged.
        /// </summary>
        public int JJ { get { return jj & 0xffff; } set { int t = jj; jj = ((t >> 16) << 16) + value; } }
        /// <summary>
        /// The getter uses an arithmetic shift, so a negative second part reads back negative; the
        /// setter keeps the low 16 bits.
        /// </summary>
        public int JJ2 { get { return jj >> 16; } set { int t = jj; jj = (value << 16) + (t & 0xffff); } }
        /// <summary>
        /// Returns empty when either stored part is zero. Otherwise JB 123456, ZJ 25, JJ 200 and
        /// JJ2 3 give "123456~25@200~3", and the "~JJ2" tail is dropped when JJ2 is 0.
        /// </summary>
        public string RepString { get { return zj == 0 || jj == 0 ? "" : string.Format("{0}~{1}@{2}{3}", JB.RepString, ZJ, JJ, JJ2 == 0 ? "" : ("~" + JJ2)); } }
        public override string ToString() { return zj == 0 || jj == 0 ? "" : string.Format("{0}~{1}@{2}{3}", JB, ZJ, JJ, JJ2 == 0 ? "" : ("~" + JJ2)); }
        public static bool operator ==(JB_ZJ_2JJ j1, JB_ZJ_2JJ j2) { return j1.JB == j2.JB && j1.zj == j2.zj && j1.jj == j2.jj; }
        public static bool operator !=(JB_ZJ_2JJ j1, JB_ZJ_2JJ j2) { return  j1.JB != j2.JB||j1.zj!=j2.zj || j1.jj != j2.jj; }
        /// <summary>
        /// Comparing with a JB_ZJ checks only the code and the value, ignoring the packed integers.
        /// </summary>
        public static bool operator ==(JB_ZJ_2JJ j1, JB_ZJ j2) { return j1.JB == j2.JB && j1.ZJ == j2.ZJ; }
        public static bool operator !=(JB_ZJ_2JJ j1, JB_ZJ j2) { return j1.JB != j2.JB || j1.ZJ != j2.ZJ; }
        public override bool Equals(object obj)
        {
            if(!(obj is JB_ZJ_2JJ)) return false;

            JB_ZJ_2JJ j = (JB_ZJ_2JJ)obj;
            return j == this;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public short ZJData { get { return zj; } }
        public int JJData { get { return jj; } }
    }
}
