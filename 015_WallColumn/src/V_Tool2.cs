/*
 * Copies the QD, HD and ZD values from one picked bar (V_Bar, V_BarB or V_BarT) onto other bars of
 * the same type. The first left click stores the source in Sel. Each later left click on a
 * matching entity copies the three values, calls Change on it and refreshes the form through
 * LiJinWei_B and LiJinWei_T, then reselects the source. A right click clears the selection and
 * ends the tool.
 */
using System.Windows.Forms;
using Cherry; using Bamboo;

namespace WallColumn
{
    public class V_Tool2 : ToolBase
    {
        private EVForm EVF;
        private Entity Sel;

        public V_Tool2(EVForm f) { EVF = f; }

        public override void Initialization()
        {
            Doc.CoomString = "请用鼠标点选第一根水平腰筋";
            Doc.SeleEntity = null;
            Doc.CursorV = 1;
        }
        public override void LMouseDown(int x, int y)
        {
            Doc.MousePlot(true);
            if (Sel == null)
            {
                if (Doc.SeleEntity is V_Bar || Doc.SeleEntity is V_BarB || Doc.SeleEntity is V_BarT)
                {
                    Sel = Doc.SeleEntity;
                    Doc.CoomString = "请用鼠标点选第二根水平腰筋";
                }
                else Doc.SeleEntity = null;
            }
            else
            {
                // The runtime types must match exactly, so a V_BarB cannot take values from a
                // V_Bar. A click on anything else changes nothing.
                if (Doc.SeleEntity != null && Doc.SeleEntity.GetType() == Sel.GetType())
                {
                    // dynamic lets one code path handle all three bar classes by member name.
                    dynamic V = Doc.SeleEntity, S = Sel;
                    V.QD = S.QD;
                    V.HD = S.HD;
                    V.ZD = S.ZD;
                    V.Change();
                    EVF.LiJinWei_B(); EVF.LiJinWei_T();
                }
                // Sel is never cleared here, so the user can click further targets without picking
                // the source again.
                Doc.SeleEntity = Sel;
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
    }
}
