/*
 * Reads a GB2312 text file line by line and groups its lines into LiangData records kept in LangS.
 * Analysis1 trims each line, drops comments, and passes what remains to Analysis2. A line that
 * looks like a beam header closes the current record and starts a new one with a parsed L_JiZhu.
 * Lines that start with ';' and ":[qp ...]" blocks are added to the current record, which is
 * shared state across lines. The last record is added after the file ends.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using SM;
using SD;

namespace Seltetix
{
    /// <summary>
    /// 打开2020年结构设计软件PKPM的已经输入连梁数据。
    /// 2020.09.10
    /// </summary>
    public class OpenLiang
    {
        public List<LiangData> LangS;
        /// <summary>
        /// 当前梁数据.
        /// </summary>
        private LiangData LD;

        public OpenLiang(string path)
        {
            LangS = new List<LiangData>();
            LD = new LiangData();

            // A missing file gives an empty LangS and no exception.
            if (!File.Exists(path))
            {
                return;
            }

            using (StreamReader sr = new StreamReader(path, Encoding.GetEncoding("GB2312")))
            {
                while (!sr.EndOfStream)
                {
                    string line = sr.ReadLine();

                    this.Analysis1(line);

                }
            }


            // The last record has no header line after it to close it, so it is added here if it
            // is complete.
            if (LD.isOK)
            {
                LangS.Add(LD);
                LD = new LiangData();
            }

        }

        /// <summary>
        /// 分析为行.
        /// </summary>
        /// <param name="s"></param>
        private void Analysis1(string s)
        {
            if (s == null || s == "")
            {
                return;
            }

            //去掉头部空格.
            s = s.TrimStart();

            if (s == "")
            {
                return;
            }

            //去掉注释
            if (s.StartsWith("【"))
            {
                return;
            }

            // Everything from the first '[' or '【' is cut, but only when that character is not at
            // position 0. Example: "3,5 【x" becomes "3,5 ".
            int i1 = s.IndexOf("[", 0);

            if (i1 > 0)
            {
                s = s.Substring(0, i1);
            }

            i1 = s.IndexOf("【", 0);

            if (i1 > 0)
            {
                s = s.Substring(0, i1);
            }

            if (s.Trim() == "")
            {
                return;
            }

            Analysis2(s);
        }


        /// <summary>
        /// 分析为一个独立得对象.
        /// </summary>
        /// <param name="s"></param>
        private void Analysis2(string s)
        {
            // A line that starts with ';' is added whole to the current record.
            if (s.StartsWith(";"))
            {
                LD.Add(s);
                return;
            }

            // Command takes s by ref; if it leaves only whitespace, the line needs no further
            // work.
            LD.Command(ref s);

            if (s.Trim() == "")
            {
                return;
            }


            // Header test: two integers of up to five digits, separated by a space or a comma,
            // followed by a comma, such as "12,3,".
            if (System.Text.RegularExpressions.Regex.IsMatch(s, @"^\s*\d{1,5}\s*[\s,]{1}\s*\d{1,5}\s*,"))
            {
                //去掉;[qp* qy*]

                string sstring = @";\[(?:(?:\s*qp(?:\s*[d\dlrab]+\s*[:,;]\s*" + RP.realNumber + ")+\\s*)|(?:\\s*qy(?:\\s*[d\\dlrab]+\\s*[:,;]\\s*" + RP.realNumber + ")+\\s*))+\\]";

                // The ;[qp…] and ;[qy…] blocks are removed only from s1, which is used for the
                // tail test; s still holds them when L_JiZhu parses it.
                string s1 = new Regex(sstring).Replace(s, "");

                // Tail test: a comma and an integer, then optional comma-separated groups made of
                // digits, dots, signs, spaces, Φ or φ, each with an optional leading G.
                if (System.Text.RegularExpressions.Regex.IsMatch(s1, @",\s*[+-]?\d+[,]?\s*(?:[,]\s*G?[\d\.\+\-\sΦφ]{2,})*$"))
                {
                    //将格式化好的梁进行处理

                    if (LD.isOK)
                    {
                        // A complete record is closed before the new beam starts; an incomplete
                        // one is kept and receives the new beam.
                        LangS.Add(LD);
                        LD = new LiangData();
                    }

                    // del is true, so s keeps only the text L_JiZhu did not parse, and the sp3
                    // check below runs on that text.
                    L_JiZhu lz = new L_JiZhu(ref s, true);

                    // The beam is attached only when a name was found.
                    if (lz.Name != "")
                    {
                        LD.JZ = lz;
                    }
                }

            }

            // Only the first ":[qp key:value …]" block is added to the record, and it is then
            // blanked with spaces of the same length.
            string sp3 = @":\[qp(?:\s*[d\dlrab]+\s*[:,;]\s*" + RP.realNumber + ")+\\]";

            if (System.Text.RegularExpressions.Regex.IsMatch(s, sp3))
            {
                System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(s, sp3);

                LD.Add(match.Value);

                s = new Regex(sp3).Replace(s, new string(' ', match.Value.Length), 1);
            }
        }

    }
}
