using System;

namespace Bamboo
{
    /// <summary>
    /// 角度与数值换算
    /// </summary>
    public static class EvmeFen
    {
        /// <summary>
        /// 弧度转度
        /// </summary>
        public static double ToDu(this double a) { return a * 180 / Math.PI; }
        /// <summary>
        /// 度转弧度
        /// </summary>
        public static double ToHu(this double a) { return a * Math.PI / 180; }
        /// <summary>
        /// 半径 r 的圆周长
        /// </summary>
        public static double Girth(double r) { return 2 * Math.PI * r; }
        public static double Max(double a, double b) { return Math.Max(a, b); }
    }
}
