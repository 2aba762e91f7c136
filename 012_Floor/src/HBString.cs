/*
 * String constants for the distribution-bar, temperature-bar and irregular-slab commands, with one
 * mutable static flag.
 */
namespace Floor
{
    /// <summary>
    /// 分布筋、温度筋、异形板所用的图层名、提示和行类别
    /// </summary>
    public static class HBString
    {
        public const string BZ_LAYERING = "温度筋", TEMPERATURE_X = "温度筋X", HUATU_TEMPERATURE_Y = "温度筋Y";
        public const string TEMPERATURE_X_Q = "温度筋标注X", TEMPERATURE_Y_Q = "温度筋标注Y", DIAMETER = "温度筋编号";
        public const string BZ_ORIGIN = "X方向", BZ_ENDING = "Y方向", BZPICK = "：请点击温度筋范围起点", BZSWAP3 = "：请点击温度筋范围终点";
        public const string DUANDIAN_LAYER = "分布筋", BENGDIAN1_Q1 = "分布筋标注框", BENGDIAN1_Q = "分布筋编号", BENGDIAN2_Q = "分布筋标注X", BENGDIAN3_Q = "分布筋标注Y";
        /// <summary>
        /// DDSWAP and SWAP read as the two halves of a prompt around a point number, e.g. "：请点击第" +
        /// 2 + "点（回车结束）".
        /// </summary>
        public const string DDORIGIN = "X方向", DDENDING = "Y方向", DDPICK = "：请点击第1点", DDSWAP = "：请点击第", SWAP = "点（回车结束）", FBJGGTB = "分布筋";
        /// <summary>行类别：温度筋、分布筋；编号后缀</summary>
        public const string ZBMYNW = "温度筋", ZBMYWZ = "板分布筋", ZBHZMZ = "#";
        public const string DXDPROMPT = "选择异形板配筋", OPENING = "点击布筋范围起点", FIRSTPOINT = "点击钢筋线起点", NEXTPOINT = "点击钢筋线终点";
        /// <summary>
        /// DXDX and DXDY are aliases, so renaming a layer above renames them too.
        /// </summary>
        public const string DXDZ_LAYER = "异形板钢筋X", DXDFG_LAYER = "异形板钢筋Y", DXDX = DXDZ_LAYER, DXDY = DXDFG_LAYER;
        public const string XZPROMPT = "选择配筋", DXDT_Q = "弧线", SETNUMBER = "输入起始编号（前缀:编号）", AGAIN = "1", ONE = "1";
        public const string SYSTEMBEZHU1 = "号", SYSTEMBEZHU2 = "~", SYSTEMBEZHU3 = "号";
    }

    /// <summary>
    /// 拾取多线段数据写入的标志列初值
    /// </summary>
    public static class FloorOn
    {
        /// <summary>
        /// Static and writable: one value is shared by all code in the process, and it is false
        /// until something sets it.
        /// </summary>
        public static bool hbh = false;
    }
}
