/*
 * Lets double, long and int values call LSettingFunc.DelGeWei in method form. Each overload passes
 * its three arguments through and returns that call's result.
 */
namespace Code
{
    /// <summary>
    /// LSettingFunc.DelGeWei 的扩展写法：x.DelGeWei(系数, 参数)
    /// </summary>
    public static class DelGeWeiExtension
    {
        public static long DelGeWei(this double num, int xishu, double canshu) { return LSettingFunc.DelGeWei(num, xishu, canshu); }
        public static long DelGeWei(this long num, int xishu, double canshu) { return LSettingFunc.DelGeWei(num, xishu, canshu); }
        public static long DelGeWei(this int num, int xishu, double canshu) { return LSettingFunc.DelGeWei(num, xishu, canshu); }
    }
}
