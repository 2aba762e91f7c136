/*
 * A beam support that keeps separate bar text for its left and right sides. Each getter returns ""
 * when there is no neighbour on that side. When its own side is empty and the other side has text
 * but no neighbour, it borrows the other side's text.
 */
namespace Seltetix
{
    /// <summary>
    /// 梁支座。
    /// </summary>
    public class LiangZhi : LiangObj
    {
       
        /// <summary>
        /// 左端贯通筋.
        /// </summary>
        string ljing;

        /// <summary>
        /// 右端贯通筋.
        /// </summary>
        string rjing;

        
        public LiangZhi(int w)
            : base(w)
        {
            ljing = "";
            rjing = "";

        }

        public string Ljing
        {
            get
            {

                if (this.Lobj == null) //左侧无构件.
                {
                    return "";
                }
                else if (ljing == "" && rjing != "" && Robj == null) //左侧编配了，但右侧未配。
                {
                    return rjing;
                }


                return ljing;
            }

            set
            {
                ljing = value;
            }
        }

        public string Rjing
        {
            get
            {

                if (Robj == null) //右侧无构件.
                {
                    return "";
                }
                else if (rjing == "" && ljing != "" && Lobj == null) //右侧编配为否，但是左侧的已经编配.
                {
                    return ljing;
                }


                return rjing;
            }

            set
            {
                rjing = value;
            }
        }

    }


}
