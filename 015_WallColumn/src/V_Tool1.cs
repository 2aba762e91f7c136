/*
 * Left click first tries to pick a grip at the mouse point and stops if one is found, so a later
 * MouseMove drags that grip to the point from Doc.FindPoint. Otherwise it selects at the mouse; a
 * selected VJIN or VARC also has its linked Varc or Vjin marked selected. Right click opens the
 * form's menu only when a V_Bar or GuJinData is selected and the click hits it, and otherwise
 * clears the selection.
 */
using Cherry; using Bamboo;

namespace WallColumn
{
    public class V_Tool1 : ToolBase//左键选定钢筋、右键打开菜单
    {
        EVForm EVForm;
        public V_Tool1(EVForm f)
        {
            this.EVForm = null;
            this.EVForm = f;
        }
        #region - 鼠标事件 -
        public override void LMouseDown(int x, int y)
        {
            Point3D p3d = MousePoint;
            Doc.SelectPinch(p3d);
            // A grip under the cursor means this click grabs it, so the selection below is skipped
            // and MouseMove takes over.
            if (Doc.SelePinch != null) return;
            Doc.MousePlot(true);
            Doc.SelectPinch(p3d);
            if (Doc.SeleEntity is VJIN)
            {
                (Doc.SeleEntity as VJIN).Varc.isSelected = true;
                // The partner is added to Selections, and grips are refreshed so that both halves
                // show as selected.
                Doc.Selections.Add((Doc.SeleEntity as VJIN).Varc);
                Doc.UpdatePinch();
            }
            else if (Doc.SeleEntity is VARC)
            {
                (Doc.SeleEntity as VARC).Vjin.isSelected = true;
                Doc.Selections.Add((Doc.SeleEntity as VARC).Vjin);
                Doc.UpdatePinch();
            }
            Doc.DPaint();
        }
        public override void RMouseDown(int x, int y)
        {
            // Both conditions are needed, so a right click away from the selected entity clears it
            // instead of opening the menu.
            if ((Doc.SeleEntity is V_Bar || Doc.SeleEntity is GuJinData) && Doc.isSeleEntity(Doc.SeleEntity, x, y))
            {
                this.EVForm.SetMenuStrip(true);
            }
            else
            {
                Doc.SeleEntity = null;
                Doc.DPaint();
            }
        }
        public override void MouseMove(int x, int y)
        {
            if (Doc.SelePinch != null)
            {
                Point3D p3d = (Point3D)Doc.FindPoint(null);
                Doc.SelePinch.Point = p3d;
                Doc.DPaint();
            }
            
        }
        #endregion
    }
}
