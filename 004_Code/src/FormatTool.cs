/*
 * A two-click tool that copies settings from one picked GangJinF or GangJinC entity onto another
 * of the same kind. The first valid left click stores the source in S. Each later click stores the
 * target in E, records an undo step, copies with FuShi or CeShi, and repaints. S stays set, so one
 * source can be applied to several targets, while E is cleared after each copy. A right click or
 * Escape clears Doc.Tool and the selection.
 */
using System.Linq;
using System.Windows.Forms;
using Seltetix;
using Cherry;
namespace Code
{
    public class FormatTool:ToolBase
    {
        private Entity S; private Entity E;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Initialization()
        {


            // When ViewType is 3, the selection, cursor and prompt are left unchanged.
            if ( LiangGC.ViewType == 3) return;

            Doc.Selections = null;
            Doc.CursorV = 1;

            Doc.CoomString ="选择钢筋，左键格式刷";
           


        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void LMouseDown(int x, int y)
        {


            Entity En = Doc.AloneSelect(x, y, false);
            // Clicks on empty space, or on an entity that is neither GangJinF nor GangJinC, are
            // ignored.
            if (En == null || (!(En is GangJinF) && (En as GangJinC == null))) return;


            // These checks only matter once S is set; while S is null, neither branch can match.
            if (S is GangJinF && En is GangJinC)
            {
                MessageBox.Show("实体为矩形钢筋，目标为截面类钢筋，不能格式刷！");
                return;
            }
            if (S is GangJinC && En is GangJinF)
            {
                MessageBox.Show("实体为截面类钢筋，目标为矩形钢筋，不能格式刷！");
                return;
            }

            if (S == null)
            {
                S = En;
                Doc.CoomString = "选择目标钢筋，左键格式刷";
                return;
            }
            else
            {
                E = En;
                // The undo step is recorded before any field of E changes, so the whole copy can
                // be undone.
                UndoClass.AddUndo();

                // The branch follows S's type, which matches E's because mixed pairs were rejected
                // above.
                if (S is GangJinF)  //矩形钢筋

  





                    FuShi();

                else CeShi();

                // Only E is reset; S is kept as the source for further clicks.
                E = null;




                Doc.DPaint();

            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void CeShi()

        {

            // The SLen and ELen arrays are cloned with ToArray, so source and target do not share
            // array instances.
            GangJinC s = (S as GangJinC);
            GangJinC e = (E as GangJinC);


            e.FristSJZ = s.FristSJZ;
            e.SX = s.SX;
            e.EX = s.EX;
            e.SLen = s.SLen == null ? null : s.SLen.ToArray();
            e.ELen = s.ELen == null ? null : s.ELen.ToArray();

            e.Update(true);

            // This runs after Update(true). Each item gets its own ListDaJie list, and its GJPS is
            // rebuilt as exactly two points from that item's SX/Y1/Z and EX/Y2/Z1.
            foreach (var gj in e.GjList)
            {
                gj.ListDaJie = s.ListDaJie.Select(p => p.Copy()).ToList(); gj.GJPS.Clear();
                gj.GJPS.Add(new JinPoint(gj.SX, gj.Y1, gj.Z));
                gj.GJPS.Add(new JinPoint(gj.EX, gj.Y2, gj.Z1));
            }
            e.Created();

        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void FuShi()
        {
            GangJinF gjs = (S as GangJinF); GangJinF gje = (E as GangJinF);

            gje.FristSJZ = gjs.FristSJZ;
            gje.ListDaJie = gjs.ListDaJie.Select(p => p.Copy()).ToList();
            gje.SX = gjs.SX; gje.EX = gjs.EX;
            gje.SLen = gjs.SLen == null ? null : gjs.SLen.ToArray(); gje.ELen = gjs.ELen == null ? null : gjs.ELen.ToArray();

            // GJDATA is updated before its GJPS is rebuilt from two points, and Created then runs
            // on the finished entity.
            gje.GJDATA.Update();
            gje.GJDATA.GJPS.Clear();
            gje.GJDATA.GJPS.Add(new JinPoint(gje.SX, gje.Y1, gje.Z));
            gje.GJDATA.GJPS.Add(new JinPoint(gje.EX, gje.GJDATA.Y2, gje.GJDATA.Z1));
            gje.Created();





            LiangGC.ReCeShi();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void RMouseDown(int x, int y)
        {
            Doc.Selections = null;
            Doc.Tool = null;

            base.RMouseDown(x, y);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void KeyUp(KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Escape)
            {
                Doc.ContextMenuStrip = null;
                Doc.Selections = null;
                Doc.Tool = null;


            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FormatTool()
        {
            // Both fields start null, so the first valid click always sets the source.
            S = null;
            E = null;
        }
    }
}
