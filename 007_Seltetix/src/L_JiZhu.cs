/*
 * Splits the text of one beam into its parts and joins them back into a string. The constructor
 * takes the parts from a working copy in a fixed order: tie bars, waist bars, stirrups, two groups
 * of continuous bars through GetJing, the section and then the name fields. When del is set, the
 * leftover text goes back to the caller. After the two bar groups are read, a set of rules decides
 * which one is the top group and which is the bottom. One of these rules depends on the static
 * isJL flag, which every instance shares and every parse flips.
 */
using System;
using System.Text.RegularExpressions;
using SM;



namespace Seltetix
{
    /// <summary>
    /// 梁类。
    /// </summary>
    public class L_JiZhu
    {
        /// <summary>
        /// 是否简筋形式。
        /// </summary>
        public static bool isJL;
        /// <summary>
        /// 名称。
        /// </summary>
        public string Name;
        /// <summary>
        /// 号。
        /// </summary>
        public string Hao;
        /// <summary>
        /// 数量
        /// </summary>
        public int SL;
        /// <summary>
        /// 截面。
        /// </summary>
        public Jiemian Jiemian;
        /// <summary>
        /// 箍筋。
        /// </summary>
        public Gujing Gujing;
        /// <summary>
        /// 腰筋。
        /// </summary>
        public YaoJin YaoJin;
        /// <summary>
        /// 上部贯通筋。
        /// </summary>
        public string TJing;
        /// <summary>
        /// 下部贯通筋。
        /// </summary>
        public string BJing;
        /// <summary>
        /// 拉筋。
        /// </summary>
        public LAGOU Lagou;

        /// <summary>
        /// Empty strings are needed because ToString compares Name, Hao, TJing and BJing with "".
        /// </summary>
        public L_JiZhu()
        {
            Name = "";
            Hao = "";
            SL = 1;
            TJing = "";
            BJing = "";
        }

        public L_JiZhu(ref string v, bool del = false)
        {
            Name = "";
            Hao = "";
            SL = 1;
            TJing = "";
            BJing = "";

            // A null input keeps the defaults and leaves isJL unflipped.
            if (v == null)
            {
                return;
            }

            // All extraction works on vs, so v changes only when del is true.
            string vs = v;

            //拉筋.
            Lagou = new LAGOU(ref vs, true);

            //腰筋
            this.YaoJin = (YaoJin)Steel.Extract(10, ref vs, true);

            this.Gujing = (Gujing)Steel.Extract(11, ref vs, true);

            //贯通筋(上)
            //贯通筋(下)

            int TJ_index = 0; //贯通筋(上)的位置
            int BJ_index = 0; //贯通筋(下)的位置

            int TJ_Count = 0; //贯通筋(上)的支数
            int BJ_Count = 0; //贯通筋(下)的支数

            // The first group found is taken as the top group and the second as the bottom group.
            // Because GetJing blanks each match, the second call finds a different group.
            TJing = GetJing(ref vs, ref TJ_index, ref TJ_Count, true);
            BJing = GetJing(ref vs, ref BJ_index, ref BJ_Count, true);
            //处理顺序不正确问题.
            if (TJ_Count == 0 && BJ_Count == 0)
            {
                // Both codes are 0 here. With isJL set and only one group found, that group is
                // moved to the bottom. With isJL clear and both groups found, the groups swap when
                // the bottom one came first in the text, and swap again when OrderBT returns true,
                // so both tests together leave the order as it was.
                if ((BJing == "") && (TJing != "") && (isJL == true))
                {
                    //上部有简筋,下部没有贯通筋。
                    JaoHuan();
                }
                else if ((BJing != "") && (TJing != "") && (isJL == false))
                {
                    if (BJ_index < TJ_index)
                    {
                        JaoHuan();
                    }

                    if (OrderBT(TJing, BJing))
                    {
                        JaoHuan();
                    }
                }
            }
            else if ((TJ_Count > 0) && BJ_Count > 0 && (TJ_Count > BJ_Count))
            {
                JaoHuan();
            }
            else if (TJ_Count == BJ_Count)
            {
                // With equal codes, the group that comes first in the text goes on top.
                if (TJ_index > BJ_index)
                {
                    JaoHuan();
                }
            }
            else if (TJ_Count == 0 && BJ_Count == 1)
            {
                // Only the second group is marked T, so it moves to the top.
                JaoHuan();
            }
            else if (BJ_Count == 0 && TJ_Count == 2)
            {
                // Only the first group is marked B, so it moves to the bottom.
                JaoHuan();
            }

            // The flag alternates with each beam parsed, so the next parse reads a single group
            // differently.
            isJL = isJL == false;

            //截面.
            this.Jiemian = (Jiemian)Steel.Extract(9, ref vs, true);

            //层/跨.
            string[] ns = (string[])Steel.Extract(12, ref vs, true);

            if (ns != null)
            {
                Name = ns[0];
                Hao = ns[1];

                if (ns[2] != "")
                {
                    char cs = ns[2][0];
                    SL = cs;
                }
            }

            // On write-back the caller receives the text with the parsed parts taken out.
            if (del)
            {
                v = vs;
            }


        }

        public override string ToString()
        {
            // Name falls back to "L", and the number goes in front of it.
            string ret = Name;

            if (ret == "")
            {
                ret = "L";
            }

            if (Hao != "")
            {
                ret = Hao + ret;
            }

            if (this.Jiemian.W > 0)
            {
                ret += " " + this.Jiemian.ToString();
            }

            if (this.Gujing.ZJ > 0)
            {
                ret += " " + this.Gujing.ToString();
            }

            //贯通筋.

            if (TJing != "" || BJing != "")
            {
                // Only the group that is present is written; when both are present they are joined
                // as top;bottom.
                ret += " ";
                if (TJing == "")
                {
                    ret += BJing;
                }
                else if (BJing == "")
                {
                    ret += TJing;
                }
                else
                {
                    ret += TJing + ";" + BJing;
                }
            }

            if (this.YaoJin.IsEmpty)
            {
                ret += " " + this.YaoJin.ToString();
            }

            if (Lagou.IsEmpty)
            {
                ret += " " + Lagou.ToString();
            }

            return ret;
        }


        /// <summary>
        /// Swaps the top and bottom continuous-bar strings.
        /// </summary>
        private void JaoHuan()
        {
            string s = TJing;
            TJing = BJing;
            BJing = s;
        }

        /// <summary>
        /// 得到钢筋.
        /// </summary>
        /// <returns></returns>
        public static string GetJing(ref string in_str, ref int ind, ref int m, bool del)
        {

            // Builds the bar pattern in layers. jingBm matches a count, Φ or φ and a two-digit
            // diameter, such as "4Φ25". DBNum is two such groups separated by whitespace, or the
            // literal "_7". T, TB, TM or TK is followed by DBNum, and B, BM or BK by LNum.
            // pattren1 joins several of these with ';', and pattren allows a leading "J:" group.
            string _6d = @"\d\s*\-\s*\d";
            string _1d = @"\s*\d";

            string jingBm = @"(-?\d[\d\s\+\-\?]*)[Φφ]{1}\s*[\d]{2}\s*";

            string DBNum = jingBm + @"(?:\s*" + _6d + @"){0,}\s+(" + jingBm + @"(?:\s*" + _6d + @"){0,}|_7)";


            string jing3 = jingBm + @"(?:\s*" + _1d + @"){0,}";

            string LNum = jing3 + @"(?:\s*" + _1d + @"){0,}";

            string t = @"(?:(?:T(?:B|M|K)?:\s*" + DBNum + @")|(?:B(?:M|K)?:\s*" + LNum + @"))";

            string pattren1 = @"(?:" + t + @")(?:\s*;\s*" + t + @"){0,}";

            string pattren = @"(?:J:\s*" + LNum + @"){0,}(?:\s*" + pattren1 + @")*";

            string pattren2 = @"(" + pattren + ")" + @"(?:\s*" + DBNum + @"){0,}";

            pattren = @":\s*" + pattren;

            // The form that starts with a colon is tried first. ind gets the position of the
            // match, and m gets 1 when the first captured group starts with T, 2 when it starts
            // with B, and 0 otherwise.
            if (System.Text.RegularExpressions.Regex.IsMatch(in_str, pattren))
            {
                System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(in_str, pattren);
                string temstr = match.Groups[1].Value.ToUpper();
                m = temstr.StartsWith("T") ? 1 : (temstr.StartsWith("B") ? 2 : 0);
                ind = match.Index;

                if (del)
                {
                    // The match is replaced with the same number of spaces, so positions in the
                    // rest of the string stay valid for later ind comparisons.
                    in_str = new System.Text.RegularExpressions.Regex(pattren).Replace(in_str, new string(' ', match.Value.Length), 1);
                }


                // The returned text is upper-cased and, in this branch, includes the leading
                // colon.
                return match.Value.ToUpper();

            }
            else if (System.Text.RegularExpressions.Regex.IsMatch(in_str, pattren2))
            {
                // Falls back to the form without a colon, with pattren wrapped as capture group 1.
                System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(in_str, pattren2);

                string temstr = match.Groups[1].Value.ToUpper();

                m = temstr.StartsWith("T") ? 1 : (temstr.StartsWith("B") ? 2 : 0);
                ind = match.Index;

                if (del)
                {
                    in_str = new System.Text.RegularExpressions.Regex(pattren2).Replace(in_str, new string(' ', match.Value.Length), 1);
                }

                return match.Value.ToUpper();

            }
            else
            {
                // When nothing matches, ind and m keep the values the caller passed in.
                return "";
            }

        }
        /// <summary>
        /// 得到钢筋.
        /// </summary>
        /// <returns></returns>
        public static string GetJing(ref string in_str, bool del)
        {
            // Null or blank input gives "". This overload tries only the colon-free form and
            // reports no position or code.
            if (in_str == null || in_str.Length == 0 || in_str.Trim() == "")
            {
                return "";
            }

            string _6d = @"\d\s*\-\s*\d";
            string _1d = @"\s*\d";
            string jingBm = @"(-?\d[\d\s\+\-\?]*)[Φφ]{1}\s*[\d]{2}\s*";

            string DBNum = jingBm + @"(?:\s*" + _6d + @"){0,}\s+(" + jingBm + @"(?:\s*" + _6d + @"){0,}|_7)";

            string jing3 = jingBm + @"(?:\s*" + _1d + @"){0,}";

            string LNum = jing3 + @"(?:\s*" + _1d + @"){0,}";

            string t = @"(?:(?:T(?:B|M|K)?:\s*" + DBNum + @")|(?:B(?:M|K)?:\s*" + LNum + @"))";

            string pattren1 = @"(?:" + t + @")(?:\s*;\s*" + t + @"){0,}";

            string pattren = @"(?:J:\s*" + LNum + @"){0,}(?:\s*" + pattren1 + @")*";

            string pattren2 = @"(" + pattren + ")" + @"(?:\s*" + DBNum + @"){0,}";

            if (System.Text.RegularExpressions.Regex.IsMatch(in_str, pattren2))
            {
                System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(in_str, pattren2);

                if (del)
                {
                    in_str = new System.Text.RegularExpressions.Regex(pattren2).Replace(in_str, new string(' ', match.Value.Length), 1);
                }
                return match.Value.ToUpper();
            }
            else
            {
                return "";
            }

        }

        /// <summary>
        /// Reads a bar group without removing it from the string.
        /// </summary>
        public static string GetJing(ref string in_str) => GetJing(ref in_str, false);

        /// <summary>
        /// Returns true, meaning the groups should be swapped, in two cases. In the first, only the
        /// bottom text contains one of the characters in sb. In the second, only the top text has a
        /// two-digit number right before a ';' or the end of the string.
        /// </summary>
        public static bool OrderBT(string TJ, string BJ)
        {
            string sb = @"Φ|・|\.|φ|フ";
            if (System.Text.RegularExpressions.Regex.IsMatch(BJ, sb) && !System.Text.RegularExpressions.Regex.IsMatch(TJ, sb))
            {
                return true;
            }
            else if (System.Text.RegularExpressions.Regex.IsMatch(TJ, @"\s*[\d]{2}\s*(?:;|$)") && !System.Text.RegularExpressions.Regex.IsMatch(BJ, @"\s*[\d]{2}\s*(?:;|$)"))
            {
                return true;
            }

            return false;
        }

    }


}
