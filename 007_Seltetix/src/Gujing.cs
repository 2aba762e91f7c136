/*
 * Holds one stirrup specification: count, bar grade, diameter, spacing and leg count, plus an
 * optional second set for a second spacing or a second bar. Diameters are stored as shorts through
 * JB_ZJ.CZJ and converted back to floats through the same call in the ZJ and ZJ2 properties. The
 * field constructor fills in missing leg counts, and the string constructor takes its value from
 * Steel.Extract with code 11. ToString and RepString build the same layout and differ only in how
 * each grade is written.
 */
using SM;

namespace Seltetix
{
    /// <summary>
    /// 箍筋
    /// </summary>
    public struct Gujing
    {
        public int SL;

        public JB JB;

        short mzj;

        public int JJ;

        public int ZI;

        public JB JB2;

        short mzj2;

        public int JJ2;

        public int ZI2;

        /// <summary>
        /// A leg count of zero or less is copied from the other set, and when both are missing both
        /// become 2, so the text built later always has a leg count. Example: zi = 0 and zi2 = 4
        /// give ZI = ZI2 = 4.
        /// </summary>
        public Gujing(int sl, JB jb, float zj, int jj, int zi, JB jb2, float zj2, int jj2, int zi2)
        {
            SL = sl;
            JB = jb;
            mzj = JB_ZJ.CZJ(zj);
            JJ = jj;
            ZI = zi;

            JB2 = jb2;
            mzj2 = JB_ZJ.CZJ(zj2);
            JJ2 = jj2;
            ZI2 = zi2;

            if (ZI <= 0 && ZI2 <= 0)
            {
                ZI2 = ZI = 2;//2肢箍.
            }
            else if (ZI <= 0)
            {
                ZI = ZI2;
            }
            else if (ZI2 <= 0)
            {
                ZI2 = ZI;
            }
        }


        /// <summary>
        /// 转换一个箍筋字符串.
        /// </summary>
        /// <param name="s">箍筋字符串</param>
        public Gujing(string s)
        {
            // The whole struct is replaced by what Steel.Extract returns for code 11, so that
            // result must be a boxed Gujing or the cast throws.
            this = (Gujing)Steel.Extract(11, ref s, false);
        }

        /// <summary>
        /// 箍筋直径.
        /// </summary>
        public float ZJ
        {
            get { return JB_ZJ.CZJ(mzj); }
            set { mzj = JB_ZJ.CZJ(value); }
        }

        public float ZJ2
        {
            get { return JB_ZJ.CZJ(mzj2); }
            set { mzj2 = JB_ZJ.CZJ(value); }
        }

        /// <summary>
        /// 箍筋字符串.
        /// </summary>
        public override string ToString()
        {
            // Without a positive diameter and spacing there is no stirrup to write, so the result
            // is empty.
            if (ZJ <= 0 || JJ <= 0)
            {
                //没法转箍筋.
                return "";
            }

            string t = SL > 0 ? SL.ToString() : "";
            t += JB.ToString() + ZJ.ToString() + "@" + JJ.ToString();

            // The && pairs bind before the ||, so the leg count follows the first set when the leg
            // counts differ, when a second diameter differs from the first, or when there is no
            // second spacing.
            if ((ZI2 > 0 && ZI2 != ZI) || (ZJ2 > 0) && (ZJ2 != ZJ) || JJ2 <= 0)
            {

                t += "(" + ZI.ToString() + "肢箍" + ")";
            }

            // A second diameter makes the second set a separate group with its own grade and leg
            // count.
            if (ZJ2 > 0)
            {
                t += " " + JB2.ToString() + ZJ2.ToString() + "@" + JJ2.ToString() + "(" + ZI2.ToString() + "肢箍" + ")";
                return t;
            }
            else
            {
                // Example: ZJ 8, JJ 100, JJ2 200, ZI = ZI2 = 2, ZJ2 0 gives grade +
                // "8@100/200(2肢箍)".
                if (JJ2 > 0)
                {
                    t += "/" + JJ2.ToString();
                    if (ZI2 > 0 && ZI2 != ZI)
                    {
                        t += "(" + ZI2.ToString() + "肢箍" + ")";
                    }
                    else
                    {
                        t += "(" + ZI.ToString() + "肢箍" + ")";
                    }

                    return t;
                }
                else
                {
                    return t;
                }
            }


        }

        /// <summary>
        /// 重新组织签阿，例如4C10A12@200改为C10A12@100.
        /// </summary>
        public string RepString
        {
            // Uses the same rules as ToString, except that each grade is written through
            // JB.RepString instead of JB.ToString.
            get
            {
                if (ZJ <= 0 || JJ <= 0)
                {
                    //没法转箍筋.
                    return "";
                }

                string t = SL > 0 ? SL.ToString() : "";
                t += JB.RepString + ZJ.ToString() + "@" + JJ.ToString();

                if ((ZI2 > 0 && ZI2 != ZI) || (ZJ2 > 0) && (ZJ2 != ZJ) || JJ2 <= 0)
                {

                    t += "(" + ZI.ToString() + "肢箍" + ")";
                }

                if (ZJ2 > 0)
                {
                    t += " " + JB2.RepString + ZJ2.ToString() + "@" + JJ2.ToString() + "(" + ZI2.ToString() + "肢箍" + ")";
                    return t;
                }
                else
                {
                    if (JJ2 > 0)
                    {
                        t += "/" + JJ2.ToString();
                        if (ZI2 > 0 && ZI2 != ZI)
                        {
                            t += "(" + ZI2.ToString() + "肢箍" + ")";
                        }
                        else
                        {
                            t += "(" + ZI.ToString() + "肢箍" + ")";
                        }

                        return t;
                    }
                    else
                    {
                        return t;
                    }
                }


            }
        }

    }
}
