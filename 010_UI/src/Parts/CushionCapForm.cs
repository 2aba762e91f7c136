namespace Parts
{
    /// <summary>承台: a rectangular pile cap; the bottom mesh in both directions, each bar bent up 10d at both ends.</summary>
    public class CushionCapForm : TablePartForm
    {
        public CushionCapForm() : base("承台", "编号", "CT1", "长", "2000", "宽", "1000", "保护层", "50",
            "长向底筋", "C20@150", "短向底筋", "C16@150", "数量", "1") { }

        protected override void Compute()
        {
            int c = N("保护层"), a = N("长") - 2 * c, b = N("宽") - 2 * c;
            string x = V("长向底筋"), y = V("短向底筋");
            int lx = met.ceiling(10 * met.gjzj(x), 1), ly = met.ceiling(10 * met.gjzj(y), 1);
            Bar(x, lx, a, lx, Gs(b, x));
            Bar(y, ly, b, ly, Gs(a, y));
        }
    }
}
