/*
 * Reads pieces out of short notation strings with regular expressions and turns them into the
 * JB_ZJ family of values, lists of rows, normalised strings or a BeamStyle; it also holds zero-run
 * byte packing, a named-pipe sender and nested-sequence loops. Callers go through Extract(id, ref
 * s, del), which routes each id to one parser. Most parsers take the first match and, when del is
 * true, cut that match out of s, so the remaining text can be fed to the next parser. Extract13
 * and Extract14 rely on this by running several parsers in turn on one working copy. Row-building
 * parsers pass each row to PaiXu, which spreads runs of equal items using gap counts from PaiLie,
 * and the shared flag L_JiZhu.isJL flips row order in Extract6 and Extract8.
 */
namespace Seltetix
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO.Pipes;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Security.Principal;
    using System.Text.RegularExpressions;
    using System.Threading;

    public static class Steel
    {
        /// <summary>
        /// Routes an id to its parser. Ids 1 to 16 go to Extract1 through Extract16, which may
        /// rewrite s. Ids 17 and 18 only classify s and never change it, and any other id gives
        /// null. The result is dynamic because each parser returns a different type, so a caller
        /// must know which type its id yields.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static dynamic Extract(int id, ref string s, bool del = false)
        {
            int key = id;
            if (key == 1)
            {
                return Extract1(ref s, del);
            }
            if (key == 2)
            {
                return Extract2(ref s, del);
            }
            if (key == 3)
            {
                return Extract3(ref s, del);
            }
            if (key == 4)
            {
                return Extract4(ref s, del);
            }
            if (key == 5)
            {
                return Extract5(ref s, del);
            }
            if (key == 6)
            {
                return Extract6(ref s, del);
            }
            if (key == 7)
            {
                return Extract7(ref s, del);
            }
            if (key == 8)
            {
                return Extract8(ref s, del);
            }
            if (key == 9)
            {
                return Extract9(ref s, del);
            }
            if (key == 10)
            {
                return Extract10(ref s, del);
            }
            if (key == 11)
            {
                return Extract11(ref s, del);
            }
            if (key == 12)
            {
                return Extract12(ref s, del);
            }
            if (key == 13)
            {
                return Extract13(ref s, del);
            }
            if (key == 14)
            {
                return Extract14(ref s, del);
            }
            if (key == 15)
            {
                return Extract15(ref s, del);
            }
            if (key == 0x10)
            {
                return Extract16(ref s, del);
            }
            if (key == 0x11)
            {
                return GetBeamStyle(s);
            }
            if (key == 0x12)
            {
                return Extract18(s);
            }
            return null;
        }

        /// <summary>
        /// Hidden-string lookup by id. Decodes nothing: gives the id back as text.
        /// </summary>
        public static string Extract(int id) => id.ToString();

        /// <summary>
        /// Reads the first digits-C-decimal-T piece: the digits before C become the JB and the
        /// digits after the dot become the float. Null input or no match gives a default JB_ZJ.
        /// Regex.Replace with a count of 1 removes only the leftmost occurrence, which is the same
        /// one Regex.Match returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static JB_ZJ Extract1(ref string s, bool del)
        {
            if (s == null)
            {
                return new JB_ZJ();
            }
            // Builds (\d+)C(\.(\d+))?T. Group 2 is the whole dotted part and group 3 holds only
            // its digits.
            string input = ("(\\d+)" + ("" + 'C')) + ("(\\.(\\d+))?" + ("" + 'T'));
            if (Regex.IsMatch(s, input))
            {
                Match match = Regex.Match(s, input);
                JB jb = (JB) match.Groups[1].Value;
                float zJ = Convert.ToSingle(match.Groups[3].Value);
                if (del)
                {
                    s = new Regex(input).Replace(s, "", 1);
                }
                return new JB_ZJ(jb, zJ);
            }
            return new JB_ZJ();
        }

        /// <summary>
        /// Works like Extract1 with a leading count, using (\d+)X(\d+)C(\.(\d+))?T: group 1 is the
        /// count, group 2 the JB and group 4 the decimal digits. A failed or null parse casts an
        /// empty JB_ZJ to SL_JB_ZJ instead of building one directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static SL_JB_ZJ Extract2(ref string s, bool del)
        {
            if (s == null)
            {
                return (SL_JB_ZJ) new JB_ZJ();
            }
            string input = ("(\\d+)" + ("" + 'X')) + "(\\d+)" + ("" + 'C') + ("(\\.(\\d+))?" + ("" + 'T'));
            if (Regex.IsMatch(s, input))
            {
                Match match = Regex.Match(s, input);
                JB jb = (JB) match.Groups[2].Value;
                float zJ = Convert.ToSingle(match.Groups[4].Value);
                int count = Convert.ToInt32(match.Groups[1].Value);
                if (del)
                {
                    s = new Regex(input).Replace(s, "", 1);
                }
                return new SL_JB_ZJ(count, jb, zJ);
            }
            return (SL_JB_ZJ) new JB_ZJ();
        }

        /// <summary>
        /// Collects every count-X piece, not just the first, by matching and then cutting from a
        /// working copy until nothing matches. Each pass removes the match it has just read, so the
        /// loop always ends and the pieces come out in text order. s receives the leftover text
        /// only when del is true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<SL_JB_ZJ> Extract3(ref string s, bool del)
        {
            string str = s;
            List<SL_JB_ZJ> list = new List<SL_JB_ZJ>();
            string input = ("(\\d+)" + ("" + 'X')) + "(\\d+)" + ("" + 'C') + ("(\\.(\\d+))?" + ("" + 'T'));
            while (Regex.IsMatch(str, input))
            {
                Match match = Regex.Match(str, input);
                JB jb = (JB) match.Groups[2].Value;
                float zJ = Convert.ToSingle(match.Groups[4].Value);
                int count = Convert.ToInt32(match.Groups[1].Value);
                list.Add(new SL_JB_ZJ(count, jb, zJ));
                str = new Regex(input).Replace(str, "", 1);
            }
            if (del)
            {
                s = str;
            }
            return list;
        }

        /// <summary>
        /// Expands each grade piece into one list item per unit, so a 3 before C adds three
        /// identical JB_ZJ_B values. The named group CB takes everything before the count, and that
        /// text becomes the JB; the optional X...B tail sets B. Like Extract3, it loops on a
        /// working copy and writes back to s only when del is true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<JB_ZJ_B> Extract4(ref string s, bool del)
        {
            string str = s;
            List<JB_ZJ_B> list = new List<JB_ZJ_B>();
            // .NET numbers unnamed groups first: (C|.) is group 1, the count is 2, the dotted part
            // is 3 with its digits in 4, and the X...B tail is 5 with its digits in 6. CB is
            // numbered after all of these.
            string input = ("(?<CB>(C|.)*)(\\d+)" + ("" + 'C')) + ("(\\.(\\d+))?" + ("" + 'T')) + "(X(\\d+)" + ("" + 'B') + ")?";
            while (Regex.IsMatch(str, input))
            {
                Match match = Regex.Match(str, input);
                JB jb = (JB) match.Groups["CB"].Value;
                float zJ = Convert.ToSingle(match.Groups[4].Value);
                int num = Convert.ToInt32(match.Groups[2].Value);
                // B is true when the optional X(\d+)B tail took part in the match. Group 6 can be
                // non-empty only when group 5 is.
                bool b = (match.Groups[5].Value != "") || (match.Groups[6].Value != "");
                for (; num > 0; num--)
                {
                    list.Add(new JB_ZJ_B(jb, zJ, b));
                }
                str = new Regex(input).Replace(str, "", 1);
            }
            if (del)
            {
                s = str;
            }
            return list;
        }

        /// <summary>
        /// Returns the first match of one of two shapes anchored at the end of s, upper-cased, or
        /// an empty string if neither matches. The single-part form is tried before the two-part
        /// form, whose halves are joined by an optional closing parenthesis. s must not be null,
        /// because it goes straight to Regex.IsMatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string Extract5(ref string s, bool del)
        {
            string str = "(C|.)";
            string str2 = "KL";
            // Builds (C|.)KL(C|.)+, where the + repeats only the final group.
            string str3 = (str + str2 + str) + "+";
            string str5 = str3 + "$";
            string str6 = str3 + "\\)?" + str3 + "$";
            if (Regex.IsMatch(s, str5))
            {
                Match match = Regex.Match(s, str5);
                if (del)
                {
                    s = new Regex(str5).Replace(s, "", 1);
                }
                return match.Value.ToUpper();
            }
            if (Regex.IsMatch(s, str6))
            {
                Match match2 = Regex.Match(s, str6);
                if (del)
                {
                    s = new Regex(str6).Replace(s, "", 1);
                }
                return match2.Value.ToUpper();
            }
            return "";
        }

        /// <summary>
        /// Builds rows of JB_ZJ_B from the end of s. In the first form, Extract4 strips every grade
        /// piece out of the matched text, and the numbers left behind, read by EString.ToIntS, give
        /// the size of each row. In the second form, each '/'-separated part becomes one row. PaiXu
        /// reorders every row, and null means neither form matched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<List<JB_ZJ_B>> Extract6(ref string s, bool del)
        {
            string str = "(C|.)";
            string str2 = "KL|LL";
            string str3 = (str + str2 + str) + "+";
            string str5 = str3 + "$";
            string str6 = str3 + "\\)?" + str3 + "$";
            
            if (Regex.IsMatch(s, str5))
            {
                Match match = Regex.Match(s, str5);
                string input = match.Value;
                if (del)
                {
                    s = new Regex(str5).Replace(s, "", 1);
                }
                // input is passed with del true, so afterwards it holds only the text between the
                // grade pieces, which is where the row sizes are read.
                List<JB_ZJ_B> list = Extract4(ref input, true);
                List<int> list2 = EString.ToIntS(input);
                // When L_JiZhu.isJL is set, the row sizes are used in reverse order, so the last
                // number sizes the first row.
                if (L_JiZhu.isJL)
                {
                    list2.Reverse();
                }
                List<List<JB_ZJ_B>> list3 = new List<List<JB_ZJ_B>>();
                // Items are dealt out in order: sizes {4, 2} with six items give a row of four and
                // then a row of two. If the items run out part-way, the row in progress is closed
                // and the rows built so far are returned at once, so fewer rows than sizes can
                // come back.
                for (int i = 0; i < list2.Count; i++)
                {
                    List<JB_ZJ_B> ns = new List<JB_ZJ_B>();
                    for (int j = 0; j < list2[i]; j++)
                    {
                        ns.Add(list[0]);
                        list.RemoveAt(0);
                        if (list.Count == 0)
                        {
                            PaiXu(ns);
                            list3.Add(ns);
                            return list3;
                        }
                    }
                    PaiXu(ns);
                    list3.Add(ns);
                }
                // Items beyond the total of the sizes all join the last row, which PaiXu then
                // reorders again.
                if ((list.Count > 0) && (list3.Count > 0))
                {
                    list3.Last<List<JB_ZJ_B>>().AddRange(list);
                    PaiXu(list3.Last<List<JB_ZJ_B>>());
                }
                return list3;
            }
            if (Regex.IsMatch(s, str6))
            {
                Match match2 = Regex.Match(s, str6);
                string str7 = match2.Value;
                if (del)
                {
                    s = new Regex(str6).Replace(s, "", 1);
                }
                string[] strArray = str7.Split(new char[] { '/' });
                List<List<JB_ZJ_B>> list4 = new List<List<JB_ZJ_B>>();
                // With isJL set, every part after the first is inserted at the front, so parts
                // a/b/c give rows c, b, a. Otherwise the rows keep text order.
                for (int k = 0; k < strArray.Length; k++)
                {
                    List<JB_ZJ_B> list6 = Extract4(ref strArray[k], true);
                    PaiXu(list6);
                    if (L_JiZhu.isJL && (list4.Count > 0))
                    {
                        list4.Insert(0, list6);
                    }
                    else
                    {
                        list4.Add(list6);
                    }
                }
                return list4;
            }
            return null;
        }

        /// <summary>
        /// Works like Extract5, except that the two-part form also needs trailing C-grade-letter
        /// groups on each side. The single-part form anchored at the end is tried first and wins
        /// whenever it matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string Extract7(ref string s, bool del)
        {
            string str = "(C|.)";
            string str2 = "KL";
            string str3 = (str + str2 + str) + "+";
            string str5 = str3 + "(C(\\.(\\d+))?[A-Z]+)+";
            string str8 = str5 + "\\)?" + str5 + "$";
            string str7 = str3 + "$";
            if (Regex.IsMatch(s, str7))
            {
                Match match = Regex.Match(s, str7);
                if (del)
                {
                    s = new Regex(str7).Replace(s, "", 1);
                }
                return match.Value.ToUpper();
            }
            if (Regex.IsMatch(s, str8))
            {
                Match match2 = Regex.Match(s, str8);
                if (del)
                {
                    s = new Regex(str8).Replace(s, "", 1);
                }
                return match2.Value.ToUpper();
            }
            return "";
        }

        /// <summary>
        /// Builds rows from one of two shapes. The first is a head, a '-' and '/'-separated
        /// parenthesised groups; each group's numbers set its row size and how many of its last
        /// items get B. The second is '/'-separated parts, where a trailing -N marks the last N
        /// items of a part with B. Both shapes give rows reordered by PaiXu, and null means no
        /// shape matched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<List<JB_ZJ_B>> Extract8(ref string s, bool del)
        {
            string str = "(C|.)";
            string str2 = "KL";
            string str3 = (str + str2 + str) + "+";
            string str4 = str3 + "(C(\\.(\\d+))?[A-Z]+)+";
            string str10 = str4 + "/?" + str4 + "$";
            string str7 = "(" + ("" + '/') + "?" + "\\(?" + "(C(\\.(\\d+))?[A-Z]+)+" + "\\)?" + ")+";
            string str8 = str3 + "\\-" + str7;
            
            if (Regex.IsMatch(s, str8))
            {
                Match match = Regex.Match(s, str8);
                string input = match.Value;
                if (del)
                {
                    s = new Regex(str8).Replace(s, "", 1);
                }
                // Extract4 with del true leaves input without its grade pieces. str7 is then
                // matched on that remainder to find the grouped part whose sizes are read below.
                List<JB_ZJ_B> list = Extract4(ref input, true);
                List<List<JB_ZJ_B>> list2 = new List<List<JB_ZJ_B>>();
                match = Regex.Match(input, str7);
                input = match.Value;
                string[] strArray = input.Split(new char[] { '/' });
                // Groups are handled last-first unless L_JiZhu.isJL is set, which is the opposite
                // of Extract6's rule.
                if (!L_JiZhu.isJL)
                {
                    strArray = strArray.Reverse<string>().ToArray<string>();
                }
                for (int i = 0; i < strArray.Length; i++)
                {
                    // Reads (a-b), where both numbers are optional: a is the row size and b is how
                    // many of the row's last items get B. If a is missing or 0, b is used as the
                    // size.
                    match = Regex.Match(strArray[i], "\\((\\d+)?" + ("\\" + '(') + "*" + "-" + "(\\d+)?" + ("\\" + ')') + "*" + "\\)");
                    string str11 = match.Groups[1].Value;
                    string str12 = match.Groups[2].Value;
                    int toInt = (str11 == "") ? 0 : EString.ToInt(str11);
                    int num3 = (str12 == "") ? 0 : EString.ToInt(str12);
                    int num5 = (toInt > 0) ? toInt : num3;
                    List<JB_ZJ_B> ns = new List<JB_ZJ_B>();
                    for (int j = 0; j < num5; j++)
                    {
                        JB_ZJ_B item = list[0];
                        // Marks the items whose distance from the row size is at most num3. For
                        // (6-2), j = 4 and j = 5 give 6-4=2 and 6-5=1, so the last two of six
                        // items get B. When a is missing, toInt is 0, the test holds for every j
                        // and the whole row is marked.
                        if ((num3 > 0) && ((toInt - j) <= num3))
                        {
                            item.B = true;
                        }
                        ns.Add(item);
                        list.RemoveAt(0);
                        // Running out of items closes the current row and returns immediately, as
                        // in Extract6.
                        if (list.Count == 0)
                        {
                            PaiXu(ns);
                            list2.Add(ns);
                            return list2;
                        }
                    }
                    PaiXu(ns);
                    list2.Add(ns);
                }
                // Leftover items are appended to the last row after that row has been reversed and
                // reordered, so the leftovers themselves do not go through PaiXu.
                if ((list.Count > 0) && (list2.Count > 0))
                {
                    list2.Last<List<JB_ZJ_B>>().Reverse();
                    PaiXu(list2.Last<List<JB_ZJ_B>>());
                    list2.Last<List<JB_ZJ_B>>().AddRange(list);
                }
                return list2;
            }
            if (Regex.IsMatch(s, str10))
            {
                Match match2 = Regex.Match(s, str10);
                string str13 = match2.Value;
                if (del)
                {
                    s = new Regex(str10).Replace(s, "", 1);
                }
                string[] strArray2 = str13.Split(new char[] { '/' });
                List<List<JB_ZJ_B>> list3 = new List<List<JB_ZJ_B>>();
                for (int k = 0; k < strArray2.Length; k++)
                {
                    string input = strArray2[k];
                    List<JB_ZJ_B> list5 = Extract4(ref input, true);
                    // The -N tail is read with its sign and Math.Abs makes it positive. The loop
                    // then sets B on the last N items, working back from the end. If N works out
                    // to 0, the decrement goes below 0 without reaching the break, and every item
                    // is marked.
                    match2 = Regex.Match(input, "\\-(\\d+|_)");
                    if (match2.Value != "")
                    {
                        int num9 = Math.Abs(EString.ToInt(match2.Value));
                        for (int m = list5.Count - 1; m >= 0; m--)
                        {
                            // The item is read out, changed and stored back, so the list holds the
                            // changed value whether JB_ZJ_B is a struct or a class.
                            JB_ZJ_B local1 = list5[m];
                            local1.B = true;
                            list5[m] = local1;
                            num9--;
                            if (num9 == 0)
                            {
                                break;
                            }
                        }
                    }
                    PaiXu(list5);
                    // Here parts after the first go to the front when isJL is not set, which is
                    // again the opposite of Extract6.
                    if (!L_JiZhu.isJL && (list3.Count > 0))
                    {
                        list3.Insert(0, list5);
                    }
                    else
                    {
                        list3.Add(list5);
                    }
                }
                return list3;
            }
            return null;
        }

        /// <summary>
        /// Reads one Jiemian from the first match of either form and cuts it from s when del is
        /// true. The three numbers come from groups 2, 3 and 4, whichever alternative matched. No
        /// match gives a default Jiemian.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Jiemian Extract9(ref string s, bool del)
        {
            // The second form, W*H[,H2], is the one Jiemian.ToString writes; its groups take the
            // same numbers 2-4.
            string input = "(C)J(\\d+)" + ("\\" + '(') + "*" + "C" + "(\\d+)" + ("\\" + ')') + "*" + "J" + "(\\d+)" + "|(?<2>\\d+)\\*(?<3>\\d+)(,(?<4>\\d+))?";
            if (Regex.IsMatch(s, input))
            {
                Match match = Regex.Match(s, input);
                int num = EString.ToInt(match.Groups[2].Value);
                int num2 = EString.ToInt(match.Groups[3].Value);
                int num3 = EString.ToInt(match.Groups[4].Value);
                if (del)
                {
                    s = new Regex(input).Replace(s, "", 1);
                }
                return new Jiemian(num, num2, num3);
            }
            return new Jiemian();
        }

        /// <summary>
        /// Reads one YaoJin from a count, an X, optional repeated digits-Z parts and the digits
        /// before Y. Null input or no match gives a default YaoJin. Otherwise the match is removed
        /// from s when del is true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static YaoJin Extract10(ref string s, bool del)
        {
            if (s == null)
            {
                return new YaoJin();
            }
            // Builds (\d+)X((\d+)Z)*(\d+)Y. For a repeated part, a group keeps only its last
            // repetition, so group 2 holds the last digits-Z text and group 3 its digits.
            string input = "(\\d+)" + ("" + 'X') + ("" + '(') + "(\\d+)" + ("" + 'Z') + ("" + ')') + "*" + "(\\d+)" + ("" + 'Y');
            if (Regex.IsMatch(s, input))
            {
                Match match = Regex.Match(s, input);
                string str2 = match.Groups[1].Value;
                string str3 = match.Groups[3].Value;
                if ((str2 == "") && (str3 == ""))
                {
                    return new YaoJin();
                }
                JB jb = (JB) match.Groups[2].Value;
                float zJ = Convert.ToSingle(match.Groups[4].Value);
                int toInt = EString.ToInt(str2);
                if (del)
                {
                    s = new Regex(input).Replace(s, "", 1);
                }
                return new YaoJin(toInt, jb, zJ, EString.ToInt(str3), match.Groups[5].Value.ToUpper() == "S");
            }
            return new YaoJin();
        }

        /// <summary>
        /// Tries three nested patterns. input wraps str5 with count-Y pieces on both sides and an S
        /// tail, str4 puts a leading number before str5 and a number before S, and str5 alone is
        /// the core. The first pattern that matches is removed from s when del is true and turned
        /// into a Gujing. Null input or no match gives a default Gujing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Gujing Extract11(ref string s, bool del)
        {
            if (s == null)
            {
                return new Gujing();
            }
            string str2 = "(C(\\.(\\d+))?[A-Z]+)+" + "(\\d+)";
            // str5 is one or more optionally parenthesised grade-letter groups, then K, then
            // str2's grade-letter groups and their digits.
            string str5 = ("(" + ("\\" + '(') + "*" + "C(\\.\\d+)?[A-Z]+" + ("\\" + ')') + ")+") + "K" + str2;
            string input = "(\\d+)" + ("" + 'Y') + str5 + "(\\d+)" + ("" + 'Y') + "(\\d+)" + ("" + 'S');
            string str4 = "(\\d+)" + str5 + "(\\d+)" + ("" + 'S');
            
            // The longest pattern is tried first, so the shorter forms only apply when it fails.
            // The shorter forms fill the fields they do not capture with 0. The first spacing is
            // the digits after the second grade; in the two longer forms the group after str2
            // takes their last digit, so both groups are read (str4 then has no second spacing).
            if (Regex.IsMatch(s, input))
            {
                Match match = Regex.Match(s, input);
                if (del)
                {
                    s = new Regex(input).Replace(s, "", 1);
                }
                string str6 = match.Groups[5].Value;
                if (str6 == "")
                {
                    str6 = match.Groups[8].Value;
                }
                return new Gujing(EString.ToInt(match.Groups[1].Value), (JB) match.Groups[2].Value, EString.ToSingle(match.Groups[3].Value), EString.ToInt(match.Groups[7].Value + match.Groups[8].Value), EString.ToInt(match.Groups[6].Value), (JB) str6, EString.ToSingle(match.Groups[7].Value), EString.ToInt(match.Groups[9].Value), EString.ToInt(match.Groups[10].Value));
            }
            if (Regex.IsMatch(s, str4))
            {
                Match match2 = Regex.Match(s, str4);
                if (del)
                {
                    s = new Regex(str4).Replace(s, "", 1);
                }
                return new Gujing(EString.ToInt(match2.Groups[1].Value), (JB) match2.Groups[2].Value, EString.ToSingle(match2.Groups[3].Value), EString.ToInt(match2.Groups[7].Value + match2.Groups[8].Value), EString.ToInt(match2.Groups[5].Value), (JB) match2.Groups[6].Value, 0f, 0, 0);
            }
            if (Regex.IsMatch(s, str5))
            {
                Match match3 = Regex.Match(s, str5);
                if (del)
                {
                    s = new Regex(str5).Replace(s, "", 1);
                }
                return new Gujing(0, (JB) match3.Groups[2].Value, EString.ToSingle(match3.Groups[3].Value), EString.ToInt(match3.Groups[6].Value), EString.ToInt(match3.Groups[5].Value), (JB) match3.Groups[6].Value, 0f, 0, 0);
            }
            return new Gujing();
        }

        /// <summary>
        /// Splits s into three strings. [1] is the first C piece with an optional decimal, [0] is
        /// the first digits/digitsK piece, and [2] is a one-character string whose character code
        /// is a count. Both pieces are cut from a working copy, which replaces s when del is true.
        /// Null input gives three empty strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string[] Extract12(ref string s, bool del)
        {
            string input = "(\\d+)" + ("" + '/') + "(\\d+)" + ("" + 'K') + "(" + ("" + '(') + ")*" + "(\\d+)" + ("" + ')') + "*";
            string[] strArray = new string[] { "", "", "" };
            if (s == null)
            {
                return strArray;
            }
            string input2 = s;
            Match match;
            // The C piece is taken out first, so its digits cannot be read as part of the slash
            // piece that follows.
            if (Regex.IsMatch(input2, "C(\\.(\\d+))?"))
            {
                match = Regex.Match(input2, "C(\\.(\\d+))?");
                input2 = new Regex("C(\\.(\\d+))?").Replace(input2, "", 1);
                strArray[1] = match.Value;
            }
            if (Regex.IsMatch(input2, input))
            {
                match = Regex.Match(input2, input);
                input2 = new Regex(input).Replace(input2, "", 1);
                strArray[0] = match.Value;
            }
            int num = 0;
            // When letters ending in Y are present, the count is read from group 6 of the longer
            // pattern. If that gives 0, the fallback below counts pieces instead.
            if (Regex.IsMatch(input2, "[A-Z]*Y"))
            {
                Match match2 = Regex.Match(input2, "((" + ("" + '(') + ")*" + "(\\d+)" + ("" + ')') + ")*" + "(\\.(\\d+))?" + "[A-Z]*" + "Y" + "(\\d+)");
                num = EString.ToInt(match2.Groups[6].Value);
            }
            // The count starts at 1 and rises by one for each further slash piece cut from the
            // text, so two more pieces after the first give 3.
            if (num == 0)
            {
                num = 1;
                while (Regex.IsMatch(input2, input))
                {
                    input2 = new Regex(input).Replace(input2, "", 1);
                    num++;
                }
            }
            strArray[2] = new string((char) num, 1);
            if (del)
            {
                s = input2;
            }
            return strArray;
        }

        /// <summary>
        /// Rebuilds s into a '/'-joined normal form. Pieces are cut from one working copy in a
        /// fixed order (YaoJin, Gujing, top and bottom layers, Jiemian, then Extract12), so each
        /// parser sees only what the earlier ones left. The output order is different: C piece,
        /// slash piece, Jiemian, Gujing, top, bottom, YaoJin, with empty pieces skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string Extract13(ref string s, bool del)
        {
            if (s == null)
            {
                return "";
            }
            string in_str = s;
            string str2 = Extract10(ref in_str, true).ToString();
            string str3 = Extract11(ref in_str, true).ToString();
            bool flag = false;
            bool flag2 = false;
            string out_T = "";
            string out_B = "";
            ExtractTandB(ref in_str, ref out_T, ref out_B, true);
            string str6 = Extract9(ref in_str, true).ToString();
            string[] strArray = Extract12(ref in_str, true);
            string str7 = "";
            if (strArray[1] != "")
            {
                str7 = strArray[1] + "/";
            }
            // A missing slash piece is replaced by the fixed text 1K-Y, so that slot is always
            // filled.
            if (strArray[0] == "")
            {
                strArray[0] = "1K-Y";
            }
            str7 = str7 + strArray[0];
            if (str6 != "")
            {
                str7 = str7 + "/" + str6;
            }
            if (str3 != "")
            {
                str7 = str7 + "/" + str3;
            }
            // The top comes before the bottom when both are present. A bottom on its own still
            // gets its separator.
            if (out_T != "")
            {
                str7 = (str7 + "/" + (flag ? "-" : "")) + out_T;
                if (out_B != "")
                {
                    str7 = (str7 + "/" + (flag2 ? "-" : "")) + out_B;
                }
            }
            else if (out_B != "")
            {
                str7 = (str7 + "/" + (flag2 ? "-" : "")) + out_B;
            }
            if (str2 != "")
            {
                str7 = str7 + "/" + str2;
            }
            if (del)
            {
                s = in_str;
            }
            return str7;
        }

        /// <summary>
        /// Works like Extract13 but uses Extract7 instead of the layer and slash parsers. Pieces
        /// are cut in the order YaoJin, Gujing, Extract7, Jiemian and joined as Jiemian, Gujing,
        /// Extract7, YaoJin. A separator is added only when the result already holds something, so
        /// the text never starts with '/'.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string Extract14(ref string s, bool del)
        {
            if (s == null)
            {
                return "";
            }
            string in_str = s;
            string str2 = Extract10(ref in_str, true).ToString();
            string str3 = Extract11(ref in_str, true).ToString();
            string str4 = Extract7(ref in_str, true);
            string str5 = Extract9(ref in_str, true).ToString();
            if (str3 != "")
            {
                str5 = str5 + ((str5 == "") ? "" : "/") + str3;
            }
            if (str4 != "")
            {
                str5 = str5 + ((str5 == "") ? "" : "/") + str4;
            }
            if (str2 != "")
            {
                str5 = str5 + ((str5 == "") ? "" : "/") + str2;
            }
            if (del)
            {
                s = in_str;
            }
            return str5;
        }

        /// <summary>
        /// Returns the first T together with everything after it up to the next '/' or the end, so
        /// X/TABC/Y gives TABC. The piece is removed when del is true, and no match gives an empty
        /// string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string Extract15(ref string s, bool del)
        {
            if (s == null)
            {
                return "";
            }
            string input = "T[^/]+";
            if (Regex.IsMatch(s, input))
            {
                Match match = Regex.Match(s, input);
                if (del)
                {
                    s = new Regex(input).Replace(s, "", 1);
                }
                return match.Value;
            }
            return "";
        }

        /// <summary>
        /// Replaces every .A, .B, .C or .D with the dot followed by the character \x0082, \x0083,
        /// \x0084 or \x0085 respectively. A replaced piece no longer matches the pattern, so the
        /// loop ends. The rewritten text is returned whether or not del is set, but s is changed
        /// only when del is true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string Extract16(ref string s, bool del)
        {
            if (s == null)
            {
                return "";
            }
            string in_str = s;
            string input = @"\.[ABCD]";
            while (Regex.IsMatch(in_str, input))
            {
                Match match = Regex.Match(in_str, input);
                string str3 = match.Value.ToUpper();
                str3 = str3.Replace('A', '\x0082');
                str3 = str3.Replace('B', '\x0083');
                str3 = str3.Replace('C', '\x0084');
                str3 = str3.Replace('D', '\x0085');
                in_str = new Regex(input).Replace(in_str, str3, 1);
            }
            if (del)
            {
                s = in_str;
            }
            return in_str;
        }

        /// <summary>
        /// Classifies s by testing an ordered list of patterns against its upper-cased form, so the
        /// tests ignore case. The first pattern that matches decides, and KL is the default when
        /// none do. s must not be null, because ToUpper is called on it first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BeamStyle GetBeamStyle(string s)
        {
            string upper = s.ToUpper();
            string input = ("X" + ("\\" + '(') + "*" + "IIKL" + ("\\" + ')') + "*" + "$") + "|(^" + "\\" + '(' + "*" + "YKL" + "\\" + '(' + "*" + ("\\" + '(') + ")";
            if (Regex.IsMatch(upper, input))
            {
                return BeamStyle.KZL;
            }
            if (Regex.IsMatch(upper, @"IIL$"))
            {
                return BeamStyle.L;
            }
            string str3 = ("((YKL" + ("\\" + ')') + ")+X(\\d+" + ("\\" + ')') + ")*" + ("\\" + '(') + ")" + "$") + "|(^(" + "\\" + '(' + "*" + ("\\" + '(') + ")*" + "YKL" + ("\\" + ')') + ")+XZ[^X^Y]*$";
            if (Regex.IsMatch(upper, str3))
            {
                return BeamStyle.WKL;
            }
            // From here on, any text that starts with a C grade and letters is LL, so the later
            // tests only see text that does not start that way.
            if (Regex.IsMatch(upper, "^(C(\\.(\\d+))?[A-Z]+)"))
            {
                return BeamStyle.LL;
            }
            if (Regex.IsMatch(upper, @"^[^C][^C]?[XI][^C][^C]?$"))
            {
                return BeamStyle.LL;
            }
            // An X followed anywhere later by XI gives KL.
            if (Regex.IsMatch(upper, "X(.)*XI"))
            {
                return BeamStyle.KL;
            }
            if (Regex.IsMatch(upper, @"^(C(\.(\d+))?[A-Z]+)+\-"))
            {
                return BeamStyle.L;
            }
            if (Regex.IsMatch(upper, @"^C.?[/|\(]"))
            {
                return BeamStyle.L;
            }
            return BeamStyle.KL;
        }

        /// <summary>
        /// Classifies s into the J-family styles in the same first-match way as GetBeamStyle. Text
        /// starting with J and a digit, or a C followed only by digits, is JL. The later tests look
        /// for Y then J, fixed-width letter patterns, a P ending, or a grade with an optional X...Z
        /// tail. JL is also the fallback.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static BeamStyle Extract18(string s)
        {
            string upper = s.ToUpper();
            if (Regex.IsMatch(upper, @"^J\d"))
            {
                return BeamStyle.JL;
            }
            if (Regex.IsMatch(upper, @"^C\d+$"))
            {
                return BeamStyle.JL;
            }
            // The class [1234565] accepts the digits 1 to 6.
            string input = "C(.)+" + @"Y+J[1234565]";
            if (Regex.IsMatch(upper, input))
            {
                return BeamStyle.JCL;
            }
            if (Regex.IsMatch(upper, @"^C\d+[^\dX][^\dX][XY][^\dX][^\dX]"))
            {
                return BeamStyle.JLL;
            }
            if (Regex.IsMatch(upper, @"^C\d+[^YC]+[YC][1234]P$"))
            {
                return BeamStyle.CTL;
            }
            if (Regex.IsMatch(upper, @"^C\d+(\.\d)?[A-Z]+(X(\d+)Z)?$"))
            {
                return BeamStyle.TJL;
            }
            return BeamStyle.JL;
        }

        /// <summary>
        /// Finds up to two layer pieces with ExtractTandB_B and decides which is the top and which
        /// is the bottom. Both searches run on one working copy with removal, so the second search
        /// finds a different piece. If the first search finds nothing, the second cannot either,
        /// and then neither the outputs nor in_str are touched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ExtractTandB(ref string in_str, ref string out_T, ref string out_B, bool del)
        {
            int isT = 0;
            int index = -1;
            int num3 = 0;
            int num4 = -1;
            string str = in_str;
            string str2 = ExtractTandB_B(ref str, ref isT, ref index, true);
            string str3 = ExtractTandB_B(ref str, ref num3, ref num4, true);
            if (str2 != "")
            {
                // With a single layer, a B marker makes it the bottom and anything else makes it
                // the top.
                if (str3 == "")
                {
                    if (isT == 2)
                    {
                        out_B = str2;
                    }
                    else
                    {
                        out_T = str2;
                    }
                    if (del)
                    {
                        in_str = str;
                    }
                    return;
                }
                else if (isT == num3)
                {
                    // Both pieces carry the same marker, so position decides: the piece at the
                    // lower index becomes the top. num4 is measured in the text after the first
                    // piece was cut out.
                    if (index <= num4)
                    {
                        out_T = str2;
                        out_B = str3;
                    }
                    else
                    {
                        out_T = str3;
                        out_B = str2;
                    }
                }
                else if (isT == 2)
                {
                    // The markers differ and the first piece is marked B, so it is the bottom and
                    // the other piece is the top.
                    out_T = str3;
                    out_B = str2;
                }
                else
                {
                    // The first piece is marked T or carries no B marker, so it takes the top
                    // slot.
                    out_T = str2;
                    out_B = str3;
                }
                if (del)
                {
                    in_str = str;
                }
            }
        }

        /// <summary>
        /// Looks for a top-layer piece in two shapes: a form led by TX, and a repeated form ending
        /// in X, digits and Z. It keeps whichever starts earlier, taking the TX form on a tie. The
        /// piece's start index and T/B marker come back through the ref parameters, and the piece
        /// is removed when del is true. With no match, the refs keep their values and an empty
        /// string is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string ExtractTandB_T(ref string in_str, ref int isT, ref int index, bool del)
        {
            string str2 = "C(\\.(\\d+))?";
            string str3 = str2 + "[A-Z]+" + str2 + "([TBF])";
            string str5 = "(" + str3 + ")+" + str3 + "X(\\d+)Z";
            string input = "TX" + str3 + "(C(\\.(\\d+))?[A-Z]+)+";
            int num = -1;
            int num2 = -1;
            string str6 = "";
            string str7 = "";
            int num3 = 0;
            int num4 = 0;
            if (Regex.IsMatch(in_str, input))
            {
                Match match = Regex.Match(in_str, input);
                num = match.Index;
                num3 = isTB(match.Groups[3].Value);
                str6 = match.Value.ToUpper();
            }
            if (Regex.IsMatch(in_str, str5))
            {
                Match match2 = Regex.Match(in_str, str5);
                num2 = match2.Index;
                num4 = isTB(match2.Groups[3].Value);
                str7 = match2.Value.ToUpper();
            }
            if ((str6 == "") && (str7 == ""))
            {
                return "";
            }
            // num5 chooses the form: 0 for the TX form and 1 for the repeated form.
            int num5 = -1;
            if (str7 == "")
            {
                num5 = 0;
            }
            else if (str6 == "")
            {
                num5 = 1;
            }
            else if (num <= num2)
            {
                num5 = 0;
            }
            else if (num > num2)
            {
                num5 = 1;
            }
            if (num5 == 0)
            {
                if (del)
                {
                    in_str = new Regex(input).Replace(in_str, "", 1);
                }
                index = num;
                isT = num3;
                return str6;
            }
            if (num5 == 1)
            {
                if (del)
                {
                    in_str = new Regex(str5).Replace(in_str, "", 1);
                }
                index = num2;
                isT = num4;
                return str7;
            }
            return "";
        }

        /// <summary>
        /// Finds one bottom-style piece. It first tries a form anchored at the start of the text
        /// that ends in XL and digits, and otherwise tries a run of repeated grade pieces each
        /// followed by digits. The match's index and T/B marker come back through the refs, the
        /// piece is cut when del is true, and it is returned upper-cased. With no match, the refs
        /// are unchanged and an empty string is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string ExtractTandB_B(ref string in_str, ref int isT, ref int index, bool del)
        {
            string str2 = "C(\\.(\\d+))?";
            string str3 = str2 + "[A-Z]+" + str2 + "([TBF])";
            string str5 = str3 + "(\\d+)";
            string str7 = "(" + str5 + ")+" + str5 + "+";
            string str8 = "^(.|C|L|X)" + str3 + "XL(\\d+)";
            if (Regex.IsMatch(in_str, str8))
            {
                Match match = Regex.Match(in_str, str8);
                index = match.Index;
                isT = isTB(match.Groups[3].Value);
                if (del)
                {
                    in_str = new Regex(str8).Replace(in_str, "", 1);
                }
                return match.Value.ToUpper();
            }
            if (Regex.IsMatch(in_str, str7))
            {
                Match match2 = Regex.Match(in_str, str7);
                index = match2.Index;
                isT = isTB(match2.Groups[3].Value);
                if (del)
                {
                    in_str = new Regex(str7).Replace(in_str, "", 1);
                }
                return match2.Value.ToUpper();
            }
            return "";
        }

        /// <summary>
        /// Turns a marker capture into a code: 1 for a leading T, 2 for a leading B, and 0 for
        /// empty text or any other letter, such as F.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int isTB(string v)
        {
            if (v == "")
            {
                return 0;
            }
            if (v[0] == 'T')
            {
                return 1;
            }
            if (v[0] == 'B')
            {
                return 2;
            }
            return 0;
        }

        /// <summary>
        /// Sends data on a new background thread and returns at once, so the caller does not wait
        /// for the pipe. A background thread does not keep the process alive.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteArrayList(ArrayList data)
        {
            new Thread(new ParameterizedThreadStart(Steel.WriteRoes)) { IsBackground = true }.Start(data);
        }

        /// <summary>
        /// Connects to the local pipe named DetailPipe, waiting up to 5000 milliseconds, writes
        /// data with BinaryFormatter and waits until the reader has drained it. Any exception, such
        /// as no server or a type that cannot be serialized, is swallowed, so the data is lost
        /// without any signal to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteRoes(object data)
        {
            try
            {
                using (NamedPipeClientStream stream = new NamedPipeClientStream(".", "DetailPipe", PipeDirection.Out, PipeOptions.None, TokenImpersonationLevel.Identification))
                {
                    stream.Connect(0x1388);
                    new BinaryFormatter().Serialize(stream, data);
                    stream.WaitForPipeDrain();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Visits every item of every inner sequence in order, flattening two levels into one
        /// callback.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Foreach2<T>(this IEnumerable<IEnumerable<T>> source, Action<T> UVoid)
        {
            foreach (IEnumerable<T> local in source)
            {
                foreach (T local2 in local)
                {
                    UVoid(local2);
                }
            }
        }

        /// <summary>
        /// Passes each item together with its index inside its own inner sequence, so the index
        /// restarts at 0 for every inner list. Each inner sequence must be an IList&lt;T&gt;,
        /// because the as cast gives null for anything else and list.Count then throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Foreach2<T>(this IEnumerable<IEnumerable<T>> source, Action<T, int> UVoid)
        {
            foreach (IEnumerable<T> local in source)
            {
                IList<T> list = local as IList<T>;
                for (int i = 0; i < list.Count; i++)
                {
                    UVoid(list[i], i);
                }
            }
        }

        /// <summary>
        /// Packs zero runs. Each run of zeros becomes a 0 marker followed by the run length (a run
        /// over 255 takes several such pairs), and non-zero bytes are copied as they are.
        /// Example: {5,0,0,0,7} gives {5,0,3,7}. NarrowB reverses this.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] NarrowA(byte[] by)
        {
            // A lone zero packs into two bytes, so the output can be up to twice the input.
            byte[] buffer = new byte[by.Length * 2];
            // num is the length of the open zero run; 0 means no run is open.
            byte num = 0;
            int index = 0;
            for (int i = 0; i < by.Length; i++)
            {
                if (by[i] == 0)
                {
                    // A count byte holds at most 255, so a longer run is closed there and goes on
                    // under a new marker.
                    if (num == 255)
                    {
                        buffer[index++] = num;
                        num = 0;
                    }
                    if (num == 0)
                    {
                        buffer[index++] = 0;
                    }
                    num++;
                }
                else
                {
                    // A non-zero byte closes any open run by writing the run's length before the
                    // byte itself.
                    if (num > 0)
                    {
                        buffer[index++] = num;
                        num = 0;
                    }
                    buffer[index++] = by[i];
                }
            }
            // A run still open at the end gets its length written here. For 300 zeros the output
            // is 0,255,0,45: the 256th zero writes 255 and opens a new marker.
            if (num > 0)
            {
                buffer[index++] = num;
            }
            Array.Resize<byte>(ref buffer, index);
            return buffer;
        }

        /// <summary>
        /// Undoes NarrowA. Each 0 is read together with the next byte as a run length and expands
        /// to that many zeros, while other bytes are copied. {5,0,3,7} gives {5,0,0,0,7}. A 0 must
        /// never be the last byte, because its length is read from by[i + 1].
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] NarrowB(byte[] by)
        {
            byte[] array = new byte[0];
            byte num = 0;
            int index = 0;
            for (int i = 0; i < by.Length; i++)
            {
                if (by[i] == 0)
                {
                    num = by[i + 1];
                    Array.Resize<byte>(ref array, array.Length + num);
                    while (num > 0)
                    {
                        array[index++] = 0;
                        num--;
                    }
                    // Skips the length byte so it is not read as data.
                    i++;
                }
                else
                {
                    Array.Resize<byte>(ref array, array.Length + 1);
                    array[index++] = by[i];
                }
            }
            return array;
        }

        /// <summary>
        /// Spreads insert extra items over the items - 1 gaps between items and returns how many go
        /// into each gap; fewer than two items means no gap, so the result is null. Every gap first
        /// gets an even share. The remainder then goes one to the middle gap if it is odd, and the
        /// rest in pairs from both ends inwards. For items 5 and insert 7 there are 4 gaps and a
        /// share of 1 each, with 3 left over: the odd one goes to gap 1 and the pair to gaps 0 and
        /// 3, giving {2,2,1,2}.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int[] PaiLie(int items, int insert)
        {
            if (items < 2)
            {
                return null;
            }
            int num = items - 1;
            int[] numArray = new int[num];
            // With one gap, everything goes into it. An insert of 0 leaves the array all zeros.
            if ((items == 2) || (insert == 0))
            {
                numArray[0] = insert;
                return numArray;
            }
            // Exactly one item goes into each gap.
            if (insert == num)
            {
                while (num > 0)
                {
                    numArray[--num] = 1;
                }
                return numArray;
            }
            int num2 = insert;
            if (insert > num)
            {
                num2 = insert % num;
                int num3 = (insert - num2) / num;
                if (num3 > 0)
                {
                    for (int i = 0; i < num; i++)
                    {
                        numArray[i] += num3;
                    }
                }
            }
            if (num2 > 0)
            {
                int index = 0;
                int num6 = num - 1;
                if ((num2 % 2) > 0)
                {
                    // Picks the middle gap, taking the left of the two middles when the gap count
                    // is even: 5 gaps give index 2 and 4 gaps give index 1.
                    index = ((num % 2) > 0) ? ((num - 1) / 2) : ((num / 2) - 1);
                    numArray[index]++;
                    num2--;
                }
                // Pairs fill from the outside in, so 5 gaps with a remainder of 3 become
                // {1,0,1,0,1}.
                for (index = 0; num2 > 0; num2 -= 2)
                {
                    numArray[index++]++;
                    numArray[num6--]++;
                }
            }
            return numArray;
        }

        /// <summary>
        /// Reorders a list of three or more items so that runs of equal items (same ZJ, JB and B)
        /// are spread out instead of grouped. The first run forms the base, and each later run is
        /// inserted into the gaps of what has been built so far, with the gap counts taken from
        /// PaiLie. For example, A,A,A,B,B becomes A,B,A,B,A. Lists of fewer than three items are
        /// left alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void PaiXu(List<JB_ZJ_B> ns)
        {
            if (ns.Count >= 3)
            {
                int num = 1;
                JB_ZJ_B objA = ns[0];
                List<JB_ZJ_B> list = new List<JB_ZJ_B>();
                // i runs one past the end, so the last run is flushed when i equals ns.Count.
                for (int i = 1; i <= ns.Count; i++)
                {
                    if ((i != ns.Count) && (ns[i].ZJ == objA.ZJ) && (ns[i].JB == objA.JB) && (ns[i].B == objA.B))
                    {
                        num++;
                        continue;
                    }
                    if (list.Count == 0)
                    {
                        while (num > 0)
                        {
                            list.Add(objA);
                            num--;
                        }
                    }
                    else if ((list.Count == 1) && (num == 1))
                    {
                        list.Add(objA);
                    }
                    else
                    {
                        int num3;
                        // A one-item base has no gap that can hold a longer run, so the roles
                        // swap. The run becomes the base, and ns[0], which holds the old base
                        // value, is inserted into it; A,B,B becomes B,A,B.
                        if (list.Count == 1)
                        {
                            JB_ZJ_B item = ns[0];
                            list.Clear();
                            while (num > 0)
                            {
                                list.Add(objA);
                                num--;
                            }
                            objA = item;
                            num = 1;
                        }
                        // Two base items leave one gap, so the whole run goes between them.
                        if (list.Count == 2)
                        {
                            while (num > 0)
                            {
                                list.Insert(1, objA);
                                num--;
                            }
                        }
                        else
                        {
                            // Gaps are filled from the last one back, so inserting at num3 does
                            // not shift the positions of gaps not yet filled.
                            int[] numArray = PaiLie(list.Count, num);
                            for (num3 = list.Count - 1; num3 > 0; num3--)
                            {
                                while (numArray[num3 - 1] > 0)
                                {
                                    list.Insert(num3, objA);
                                    numArray[num3 - 1]--;
                                }
                            }
                        }
                    }
                    if (i < ns.Count)
                    {
                        objA = ns[i];
                        num = 1;
                    }
                }
                // The list is refilled in place, so callers holding ns see the new order.
                ns.Clear();
                ns.AddRange(list);
            }
        }
    }
}
