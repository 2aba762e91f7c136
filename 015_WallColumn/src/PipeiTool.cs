/*
 * Copies per-arc settings and the colour from one reference DayangT column to other columns of
 * matching shape. Once the reference is chosen, from the selection at start or by a left click,
 * control passes to a TooLBoxSelect. That tool accepts only columns that pass isPipenCenGong, and
 * its FUNN callback pipei applies the copy to Doc.Selections. After a non-empty apply, a fresh
 * PipeiTool is installed so another reference can be picked; an empty selection ends the tool.
 */
using Post;
using Cherry; using Bamboo;
using System;
using System.Linq;

namespace WallColumn
{
    /// <summary>
    /// 选择一个柱，然后通过选择其他的柱匹配剪切类型和安装位，只有形状一样的柱操作才有效
    /// </summary>
    public class PipeiTool : ToolBase
    {
        /// <summary>
        /// Read by both the filter and pipei, so it must be set before Doc.Tool is replaced.
        /// </summary>
        DayangT 匹配原柱;//参考的
        public override void Initialization()
        {
            Doc.CursorV = 1;
            Doc.DrawEntity = null;
            if (Doc.SeleEntity is DayangT)
            {
                匹配原柱 = (DayangT)Doc.SeleEntity;
                Doc.Tool = new TooLBoxSelect(typeof(DayangT), "选择[柱]进行安装位和剪刀墙匹配", isPipenCenGong);
                Doc.Tool.FUNN = pipei;
            }
            else
            {
                Doc.SeleEntity = null;
                Doc.CoomString = "选择匹配参考柱";
            }

        }

        public override void LMouseDown(int x, int y)
        {
            if (匹配原柱 == null)
            {
                Doc.MousePlot(typeof(DayangT), true);
                if (Doc.SeleEntity is DayangT)
                {
                    匹配原柱 = (DayangT)Doc.SeleEntity;
                    Doc.Tool = new TooLBoxSelect(typeof(DayangT), "选择其他 [柱] 右击完成", isPipenCenGong);
                    Doc.Tool.FUNN = pipei;
                    // Returns without repainting because the new selection tool now handles input.
                    return;
                }
            }
            Doc.DPaint();
        }

        public override void RMouseDown(int x, int y)
        {
            Doc.SeleEntity = null;
            Doc.Tool = null;
            Doc.DPaint();
        }

        public override void MouseMove(int x, int y)
        {
            Doc.DPaint();
        }

        /// <summary>
        /// A candidate matches only when it has as many arcs as the reference and each arc at the
        /// same index has equal isC and JBZJ; for example, 3 arcs against 4 is rejected at once.
        /// </summary>
        private bool isPipenCenGong(Entity e)
        {
            var dayT = (DayangT)e;
            if (dayT.Arcs.Count != 匹配原柱.Arcs.Count) return false;
            for (int i = 0; i < dayT.Arcs.Count; i++)
            {
                if (dayT.Arcs[i].isC != 匹配原柱.Arcs[i].isC) return false;
                if (dayT.Arcs[i].JBZJ != 匹配原柱.Arcs[i].JBZJ) return false;
            }
            return true;
        }

        /// <summary>
        /// Reference arcs are indexed by each item's arc index, which depends on the filter having
        /// ensured equal arc counts. Created() runs on each item after its fields and colour are
        /// copied.
        /// </summary>
        private void pipei()
        {
            if (Doc.Selections.Count > 0)
            {
                for (int i = 0; i < Doc.Selections.Count; i++)
                {
                    DayangT item = (DayangT)Doc.Selections[i];
                    for (int j = 0; j < item.Arcs.Count; j++)
                    {
                        item.Arcs[j].SY = 匹配原柱.Arcs[j].SY;
                        item.Arcs[j].CY = 匹配原柱.Arcs[j].CY;
                        item.Arcs[j].EY = 匹配原柱.Arcs[j].EY;
                        item.Arcs[j].BWG = 匹配原柱.Arcs[j].BWG;
                        item.Arcs[j].TWG = 匹配原柱.Arcs[j].TWG;
                        item.Arcs[j].Joint = 匹配原柱.Arcs[j].Joint;
                        item.Arcs[j].JBZJF = 匹配原柱.Arcs[j].JBZJF;
                    }
                    item.Color = 匹配原柱.Color;
                    item.Created();
                }
                Doc.Tool = new PipeiTool();
            }
            else Doc.Tool = null;
        }
    }
}
