/*
 * Rounds a length up to a multiple of 10: 101 gives 110, 100 stays 100.
 */
namespace WallColumn
{
    /// <summary>料单输出的取整。</summary>
    public static class 输出料单
    {
        /// <summary>长度向上取整到 10</summary>
        public static int QUZEN(int v)
        {
            return (v + 9) / 10 * 10;
        }
    }
}
