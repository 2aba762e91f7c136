/*
 * Base element of a beam: a length plus references to the neighbouring objects on the left (Lobj)
 * and right (Robj).
 */
using SM;
namespace Seltetix
{
    /// <summary>
    /// 梁对象.
    /// </summary>
    public class LiangObj
    {
        /// <summary>
        /// 构件长度.
        /// </summary>
        int length;

        public LiangObj Lobj;

        public LiangObj Robj;

        public LiangObj(int w)
        {
            length = w;

        }

        /// <summary>
        /// 构件长度.
        /// </summary>
        public int Length
        {
            get { return length; }
            set { length = value; }
        }
    }
}
