namespace Parts
{
    /// <summary>基坑: a pit in the foundation slab; its bottom bars run across the pit and up both walls to the slab top, in both directions.</summary>
    public class FoundationDitchForm : TablePartForm
    {
        public FoundationDitchForm() : base("基坑", "编号", "JK1", "坑长", "1500", "坑宽", "1500", "坑深", "1000", "底板厚", "500",
            "保护层", "50", "坑底钢筋", "C16@200", "数量", "1") { }

        protected override void Compute()
        {
            int c = N("保护层"), a = N("坑长") - 2 * c, b = N("坑宽") - 2 * c, h = N("坑深") + N("底板厚") - 2 * c;
            string s = V("坑底钢筋");
            Bar(s, h, a, h, Gs(b, s));
            Bar(s, h, b, h, Gs(a, s));
        }
    }
}
