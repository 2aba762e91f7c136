/*
 * Holds an SL_JB_ZJ value with a width and a distance, parsed from text like "25^300@1200". The
 * first separator may be '^' or '一', and the second '~' or '@'.
 */
using System;
using System.Text.RegularExpressions;

namespace Seltetix
{
    public struct YuanBao
    {
        public SL_JB_ZJ SJZ;
        public int Width;
        public int Dist;

        public YuanBao(SL_JB_ZJ j, int w, int d)
        {
            SJZ = j;
            Width = w;
            Dist = d;
        }
        public YuanBao(SL_JB_ZJ j, int w)
        {
            SJZ = j;
            Width = w;
            Dist = 0;
        }
        public YuanBao(ref string s, bool del = false)
        {
            string pattern = @"(-?[1-9][0-9]*.?[0-9]*)[\^一](-?[0-9]+)[~@](-?[0-9]+)";
            if (Regex.IsMatch(s, pattern))
            {
                Match m = Regex.Match(s, pattern);
                SJZ = new SL_JB_ZJ(m.Groups[1].Value);
                Width = EString.ToInt(m.Groups[2].Value);
                Dist = EString.ToInt(m.Groups[3].Value);
                // With del set, removes the first match, so repeated calls walk through s.
                if (del) s = new Regex(pattern).Replace(s, "", 1);
            }
            else
            {
                SJZ = new SL_JB_ZJ();
                Width = 0;
                Dist = 0;
            }
        }
        /// <summary>
        /// True when a positive width was parsed or given.
        /// </summary>
        public bool IsEmpty { get { return Width > 0; } }
    }
}
