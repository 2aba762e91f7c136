/*
 * Adds a DaJie of the type given to the constructor to whichever GangJinC or GangJinF the user
 * left-clicks, and stays active until a right click or Escape. Each click picks the entity under
 * the cursor, records an undo step, checks that the clicked X may take a DaJie, adds it and
 * repaints.
 */
using System.Windows.Forms;
using Cherry;
using Bamboo;
using Seltetix;
namespace Code
{
    public class AddDaJieTool : ToolBase
    {
        /// <summary>
        /// The type passed to AddDj and to the length lookups; it is reset to 0 when the tool is
        /// dismissed.
        /// </summary>
        int type = 0;
        public AddDaJieTool(int DjType)
            : base()
        {
            type = DjType;
        }
        public override void Initialization()
        {
            Doc.CoomString = "请选择点:";
            Doc.CursorV = 1;
        }
        public override void LMouseDown(int x, int y)
        {
            var sobj = Doc.AloneSelect(x, y, false);
            if (sobj == null || (!(sobj is GangJinF) && !(sobj is GangJinC)))
                return;

            Point2D pt = (Point2D)this.Doc.MousePoint;
            // The undo step is taken before the range and IsAddDJ checks, so it is recorded even
            // when no DaJie is added.
            UndoClass.AddUndo();
            if (sobj is GangJinC)
            {
                GangJinC gjc = (sobj as GangJinC);
                int jlen = 0;
                // A waist bar with type 5 uses the side-bar splice length; every other case uses
                // the splice length for this type and the bar diameter.
                if (gjc.Layer == LiangArc.BotLayerName && type == 5)
                    jlen = (int)LSettingFunc.getYaoJinDjLen(gjc.SX, gjc.FristSJZ);
                else
                    jlen = (int)LSettingFunc.GetDaJieLen(type, gjc.GetJBZJ(-1));
                // Half the length is kept clear at each end. A length of 600 gives 300, so on a
                // GangJinC from 0 to 5000 only clicks with 300 < X < 4700 add one. A length of 0
                // leaves SX < X < EX as the only limit.
                if (jlen > 0)
                    jlen = jlen / 2;
                if (pt.X > gjc.SX + jlen && pt.X < gjc.EX - jlen)
                gjc.AddDj(type, pt.X, pt.Y);

            }
            else if (sobj is GangJinF)
            {
                GangJinF GJF = (sobj as GangJinF);
                if (GJF.IsAddDJ(pt))
                {
                    // ReCeShi runs only after IsAddDJ accepts the point, just before the GangJinF
                    // gets its new DaJie.
                    LiangGC.ReCeShi();
                    GJF.AddDj(type, pt.X, pt.Y);
                }

            }

            this.Doc.DPaint();
        }
        public override void RMouseDown(int x, int y)
        {
            this.Doc.Selections = null;
            this.Doc.Tool = null;
            type = 0;
        }
        public override void KeyUp(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Doc.Selections = null;
                this.Doc.Tool = null;
                type = 0;
            }
        }
    }
}
