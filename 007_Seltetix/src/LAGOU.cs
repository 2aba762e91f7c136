/*
 * Holds a JB value, a ZJ value stored as a short through JB_ZJ.CZJ, and a count JJ. The values can
 * be parsed from text such as "C50 Z240 14排", and the parsing constructor can cut the matched text
 * out of the caller's string.
 */
using System;

namespace Seltetix
{
    public struct LAGOU
    {
        public JB JB;
        private short zj;

        /// <summary>
        /// 矩梁Zj
        /// </summary>
        public float ZJ
        {
            // Every read and write goes through JB_ZJ.CZJ, so the struct only ever stores its
            // short form.
            get { return JB_ZJ.CZJ(zj); }
            set { zj = JB_ZJ.CZJ(value); }
        }

        /// <summary>
        /// 板单元的数量
        /// </summary>
        public uint JJ;

        /// <summary>
        /// ZJ与JJ均大于零时返回true
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                if (ZJ <= 0)
                    return false;
                if (JJ > 0)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// 构造一般方法，但要看实际情况，有时并不可行，比如非法字符等，都无法抓取该参数
        /// </summary>
        /// <param name="v">需要处理的字符串</param>
        /// <param name="del">是否删除对应的字符串部分</param>
        public LAGOU(ref string v, bool del = false)
        {
            // All fields are assigned before any early return, as a struct constructor requires,
            // so an unmatched string leaves defaults.
            JB = (JB)0;
            zj = 0;
            JJ = 0;
            if (string.IsNullOrEmpty(v))
                return;
            //C50 Z240 14排 24数量 3 7.5
            //C50 Z240 14排 3根 7.5
            string match = @"[Cc](?<JB>\d+) ?[Zz](?<Z>\d+((\.\d{1,3})|)) ?[^\d]+([^\da-zA-Z]+|) ?(?<num>\d+(\.\d{0,3})?|) ?";
            var d0 = EString.GetMatch(ref v, match, false);
            if (d0 == null)
                return;

            JB = new JB(d0.Groups["JB"].Value);
            ZJ = EString.ToSingle(d0.Groups["Z"].Value);
            JJ = (uint)EString.ToInt(d0.Groups["num"].Value);
            if (del)
            {
                // Only the first match is removed, and because v is passed by ref the caller sees
                // the shortened string.
                System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(match);
                v = re.Replace(v, "", 1);
            }
        }

        /// <summary>
        ///参考上方传递函数
        /// </summary>
        /// <param name="v"></param>
        public LAGOU(string v)
        {
            JB = (JB)0;
            zj = 0;
            JJ = 0;
            if (string.IsNullOrEmpty(v))
                return;

            // This pattern has no num group, so only JB and Z are read from the text.
            string match = @"[Cc](?<JB>\d+) ?[Zz](?<Z>\d+((\.\d{1,3})|)) ?";
            var d0 = EString.GetMatch(ref v, match, false);
            if (d0 == null)
                return;
            JB = new JB(d0.Groups["JB"].Value);
            ZJ = EString.ToSingle(d0.Groups["Z"].Value);
            JJ = (uint)EString.ToInt(d0.Groups["num"].Value);
        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="jb"></param>
        /// <param name="Zj"></param>
        /// <param name="jj"></param>
        public LAGOU(int jb, float Zj, uint jj)
        {
            JB = (JB)jb;
            zj = JB_ZJ.CZJ(Zj);
            JJ = jj;
        }

        /// <summary>
        /// 转string
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            if (!IsEmpty)
                return "";
            else
                return string.Format("C{0} Z{1} {2}排", JB, ZJ, JJ);
        }
    }
}
