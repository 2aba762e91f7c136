using System.Collections;
using System.Collections.Generic;

namespace Fajspain
{
    /// <summary>
    /// 筏板: a rectangular raft; bottom and top bars in both directions over the slab less the
    /// covers, bent 15d at both edges. The bars go on as an ArrayList of { 编号, 形状编号, 尺寸,
    /// 规格, 根数, 备注 }, which the detail table reads.
    /// </summary>
    public class FabanForm : Parts.PartForm
    {
        public delegate void onSetDataTableEventHandler(ArrayList arrL);
        public event onSetDataTableEventHandler onSetDataTable;

        public FabanForm() : base("筏板", "编号", "FB1", "X向长", "12000", "Y向长", "8000", "保护层", "50",
            "底筋X", "C20@200", "底筋Y", "C20@200", "面筋X", "C18@200", "面筋Y", "C18@200", "数量", "1") { }

        protected override void Compute()
        {
            int c = N("保护层"), a = N("X向长") - 2 * c, b = N("Y向长") - 2 * c;
            foreach (string n in new[] { "底筋", "面筋" })
            {
                string x = V(n + "X"), y = V(n + "Y");
                int lx = met.ceiling(15 * met.gjzj(x), 1), ly = met.ceiling(15 * met.gjzj(y), 1);
                Bar(x, lx, a, lx, Gs(b, x));
                Bar(y, ly, b, ly, Gs(a, y));
            }
        }

        protected override void Send(List<string[]> rows)
        {
            if (onSetDataTable != null) onSetDataTable(new ArrayList(rows));
        }
    }
}
