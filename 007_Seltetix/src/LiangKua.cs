/*
 * Parses a text record into YuanBao entries, a Move count, text blocks and objects from L_JiZhu,
 * and a number scaled to thousandths, then rebuilds two strings from them. SetValue consumes s
 * piece by piece, and each parser removes what it matched so the next one sees only the remainder.
 * AddYuanBao keeps the entries and spaces undistanced ones evenly along Length.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Seltetix
{
    public class LiangKua : LiangObj
    {
        private string tjing = "";
        public string Bjing = "";
        public Jiemian Jiemian;

        public Gujing Gujing;
        public YaoJin YaoJin = new YaoJin();
        public LAGOU Lagou = new LAGOU();

        /// <summary>
        /// Stored in thousandths; BaoGaoString turns it back into a decimal.
        /// </summary>
        private int BaoGao = 0;

        /// <summary>
        /// This is a list of structs, so an entry must be copied out, changed and written back.
        /// </summary>
        private List<YuanBao> YuanBaoS = new List<YuanBao>();

        private int move = 0;

        public LiangKua(int w)
            : base(w)
        { }

        public LiangKua(int w, string s)
            : base(w)
        {
            SetValue(s);
        }

        public string BaoGaoString
        {
            get
            {
                if (BaoGao == 0) return "";
                
                // E.g. 1500 gives 1.5 and "+1.5", and -1250 gives "-1.25"; the plus sign is added
                // only for positive values.
                var l = System.Math.Round(BaoGao / 1000.0, 2);
                string sttr = l.ToString();
                if (l > 0) sttr = "+"+sttr;
                return sttr;
            }
        }

        public void SetValue(string s)
        {
            // Each pass takes the first YuanBao pattern out of s. The loop ends once no match is
            // left, which IsEmpty reports as false.
            for (; ; )
            {
                YuanBao y = new YuanBao(ref s, true);
                if (!y.IsEmpty) break;
                AddYuanBao(y);
            }
            // Only the first Move=N is read and removed.
            string patternmove = "Move=([0-9]+)";
            if (Regex.IsMatch(s, patternmove))//判断操作
            {
                Match mm = Regex.Match(s, patternmove);
                move = EString.ToInt(mm.Groups[1].Value);
                s = new Regex(patternmove).Replace(s, "", 1); ;
            }

            // Runs after the YuanBao and Move text has been removed, so L_JiZhu and Steel.Extract
            // see only the remainder of s.
            L_JiZhu m = new L_JiZhu(ref s);
            if (m.BJing == "" && m.TJing != "" && !m.TJing.StartsWith("@"))//复制的报价
            {
                Bjing = m.TJing;
            }
            else
            {
                tjing = m.TJing;
                Bjing = m.BJing;
            }
            // Strips one leading tag, optionally after a space: an opening or closing tjing tag
            // here, and an opening or closing jiemian tag with attributes below.
            tjing = new Regex("^ ?</?tjing>").Replace(tjing, "", 1);
            Bjing = new Regex("^ ?</?jiemian[^<>]*>").Replace(Bjing, "", 1);

            Jiemian = m.Jiemian;
            Gujing = m.Gujing;
            YaoJin = m.YaoJin;
            Lagou = m.Lagou;
            // Field 15 of the remaining s is read as a double, multiplied by 1000 and truncated;
            // e.g. "1.2345" becomes 1234.
            BaoGao = (int)(EString.ToDouble((string)Steel.Extract(15, ref s)) * 1000);
        }

        //调价
        public string Tjing
        {
            get
            {
                // Returns empty while Lobj is null, even when tjing is set.
                if (Lobj == null||Lobj==null) return "";
                return tjing;
            }
            set { tjing = value; }
        }

        public string TString
        {
            get
            {
                // Joins BaoGaoString and tjing with ';', with no separator when either part is
                // empty.
                string s = BaoGaoString;
                if (Tjing != "")
                {
                    if (s != "") s += ";";
                    s += tjing;
                }
                return s;
            }
        }

        public string BString
        {
            get
            {
                // Appends Jiemian, then Gujing when its JJ is positive, then Bjing, then YaoJin
                // and Lagou when their IsEmpty is true, separated by ';' with no leading
                // separator.
                string s = this.Jiemian.ToString();
                if (this.Gujing.JJ > 0)
                {
                    if (s != "") s += ";";
                    s += this.Gujing.ToString();
                }
                if (Bjing != "")
                {
                    if (s != "") s += ";";
                    s += Bjing;
                }
                if (this.YaoJin.IsEmpty)
                {
                    if (s != "") s += ";";
                    s += this.YaoJin.ToString();
                }
                if (Lagou.IsEmpty)
                {
                    if (s != "") s += ";";
                    s += Lagou.ToString();
                }
                return s;
            }
        }

        public void AddYuanBao(YuanBao ya)
        {
            // Rejects entries whose IsEmpty is false (non-positive Width) and entries wider than
            // Length.
            if (!ya.IsEmpty) return;
            if (Length < ya.Width) return;
            if (ya.Dist == 0)
            {
                // With Dist 0, existing entries are re-placed at equal steps of Length/(Count+2)
                // and the new entry takes the next step. E.g. Length 6000 with two entries gives a
                // step of 1500, existing at 1500 and 3000, and the new one at 4500.
                double js = Length / (double)(YuanBaoS.Count + 2);
                double cur = js;
                for (int i = 0; i < YuanBaoS.Count; ++i)
                {
                    YuanBao y = YuanBaoS[i];
                    y.Dist = (int)cur;
                    cur += js;
                    // The write-back is needed because y is a copy of the struct.
                    YuanBaoS[i] = y;
                }
                ya.Dist = (int)cur;
            }
            YuanBaoS.Add(ya);
        }
        public int YuanBaoCount { get { return YuanBaoS.Count; } }
        public YuanBao GetYuanBao(int i)
        {
            return YuanBaoS[i];
        }
        public int Move { get { return move; } }
    }
}
