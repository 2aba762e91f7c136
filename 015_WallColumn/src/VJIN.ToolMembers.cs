/*
 * Extra VJIN members that tools reach by name, each mapping onto the bar's SY, CY, EY, BWG, TWG or
 * JBZJ; the three flags are always false. These setters do not redraw, so callers follow them with
 * Change or one of its aliases.
 */
namespace WallColumn
{
    /// <summary>
    /// 立面工具（设置弯钩、设置封头、设置插筋、延伸钢筋）按名称（反射或 dynamic）取用的成员，
    /// 落在竖筋自身的值上：下端 SY、接头位 CY、上端 EY、底/顶弯钩 BWG/TWG。
    /// </summary>
    public partial class VJIN
    {
        public bool CANBE_PILE { get { return false; } }
        public bool IsEmbed { get { return false; } }
        public bool isShadeWG { get { return false; } }
        public JBZJ JICHU_Zhijing { get { return JBZJ; } }
        public JBZJ ZJ { get { return JBZJ; } }
        public Joint HP { get { return Joint; } }
        public double NOWAY_Point_Y2 { get { return SY; } }
        public double NOWAY_Point_Y3 { get { return CY; } }
        public double GOWAY_Point_Y1 { get { return EY; } }
        public double BottomWG { get { return SY; } set { SY = value; } }
        public double TopWG { get { return CY; } set { CY = value; } }
        public double TopY { get { return EY; } set { EY = value; } }
        public int UP_WAN_C { get { return TWG; } set { TWG = value; } }
        public int DN_WAN_C { get { return BWG; } set { BWG = value; } }
        public int WANGOU { get { return BWG; } set { BWG = value; } }
        /// <summary>封头：整数为顶部弯钩长度，实数为封到的顶端标高</summary>
        public object FENG_TOU { get { return EY; } set { if (value is int) TWG = (int)value; else EY = (double)value; } }
        public void CkeckWanGo() { Change(); }
        public void Test_BarLinJin() { Change(); }
        /// <summary>
        /// Recreates the drawing only when the bar belongs to a document.
        /// </summary>
        public void Change() { if (Document != null) Created(); }
    }
}
