using System;

namespace Parts
{
    /// <summary>
    /// 楼梯: a plate stair. Bars run along the slope (净跨 × √(踏步宽² + 踏步高²) / 踏步宽): the
    /// bottom bars over the whole span with 5d into each support, the top bars over a quarter
    /// span at each end, bent down through the plate, and the distribution bars across.
    /// </summary>
    public class StairsForm : TablePartForm
    {
        public StairsForm() : base("楼梯", "编号", "AT1", "梯板净跨", "3080", "梯板宽", "1200", "踏步宽", "280", "踏步高", "160",
            "板厚", "120", "保护层", "15", "下部纵筋", "C12@150", "上部纵筋", "C10@200", "分布筋", "C8@250", "数量", "1") { }

        protected override void Compute()
        {
            double k = Math.Sqrt(Math.Pow(N("踏步宽"), 2) + Math.Pow(N("踏步高"), 2)) / Math.Max(N("踏步宽"), 1);
            int c = N("保护层"), b = N("梯板宽") - 2 * c, ln = N("梯板净跨");
            string xb = V("下部纵筋"), sb = V("上部纵筋"), fb = V("分布筋");
            Bar(xb, 0, met.ceiling(ln * k + 10 * met.gjzj(xb), 10), 0, Gs(b, xb));
            Bar(sb, N("板厚") - 2 * c, met.ceiling(ln / 4.0 * k + 15 * met.gjzj(sb), 10), 0, 2 * Gs(b, sb));
            Bar(fb, 0, b, 0, Gs(met.ceiling(ln * k, 1), fb));
        }
    }
}
