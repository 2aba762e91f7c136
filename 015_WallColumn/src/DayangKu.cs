/*
 * The project's section library, read from and written to a WallColumn.DayangKu element. DayangES
 * picks the sections that apply to a floor by elevation and sorts them with DayangE.Compare.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace WallColumn
{
    /// <summary>
    /// 原图库：工程中所有柱截面（DayangE），存于 &lt;WallColumn.DayangKu&gt;。
    /// </summary>
    public class DayangKu : List<DayangE>
    {
        public DayangKu() { }
        public DayangKu(XmlNode Node)
        {
            // Only element children become sections; text and comment nodes are skipped.
            foreach (XmlNode n in Node.ChildNodes) if (n is XmlElement) Add(new DayangE(n));
        }
        /// <summary>用于该层的截面：层底标高在起止标高之间（起止标高相同则用于其上各层），按名称、标高排序</summary>
        public List<DayangE> DayangES(Floor f)
        {
            // A section applies when SGao ≤ floor bottom < EGao. For example, 0–10 covers floors
            // starting from 0 up to below 10. Equal bounds such as 5–5 apply from 5 upward.
            List<DayangE> l = this.Where(d => d.SGao <= f.SBGAO && (f.SBGAO < d.EGao || d.EGao == d.SGao)).ToList();
            l.Sort(DayangE.Compare);
            return l;
        }
        public override string ToString()
        {
            // Sections are joined with CRLF inside the wrapper element.
            return "<WallColumn.DayangKu>" + string.Join("\r\n", this.Select(d => d.ToString())) + "</WallColumn.DayangKu>";
        }
    }
}
