/*
 * Interactive tool that writes FENG_TOU on V_Bar, V_BarB and V_BarT objects, using the offset BF
 * that is loaded from the UPWAGO setting and saved back whenever a value is typed. A left click on
 * a bar applies the setting to that bar. A click elsewhere starts a horizontal rubber line, and
 * the next click applies it to every bar whose vertical span the line crosses. After either path,
 * EVF.LiJinWei_B and EVF.LiJinWei_T are called, and a right click ends the tool.
 */
using System.Collections.Generic;
using System.Linq;
using Cherry; using Bamboo;

namespace WallColumn
{
    public class 设置封头:ToolBase
    {
        EVForm EVF;
        int BF;
        public 设置封头(EVForm F)
        {
            EVF = null;
            // This is only a default; Initialization replaces it with the saved setting.
            BF = -50;
            EVF = F;
        }

        #region - 功能函数 -

        public override void Initialization()
        {
            Doc.CursorV = 1;
            BF = Properties.Settings.Default.UPWAGO;
            Doc.CoomString = "指定封头宽度，当前值：" + BF.ToString();
        }
        public override void InputEvent(string e)
        {
            // The converted input is cast to int, so any fractional part is dropped before it is
            // stored and saved.
            BF = (int)ZAN.CDbl(e);
            Properties.Settings.Default.UPWAGO = BF;
            Properties.Settings.Default.Save();
            Doc.CoomString = "指定封头宽度，当前值：" + BF.ToString();
        }
        public override void LMouseDown(int x, int y)
        {
            Doc.SeleEntity = null;
            if (Doc.DrawEntity != null)
            {
                // The second click finishes the line; DrawEntity is cleared afterwards so that the
                // next click starts a new pick.
                SetWg((DBLine)Doc.DrawEntity);
                Doc.DrawEntity = null;
                EVF.LiJinWei_B();
                EVF.LiJinWei_T();
            }
            else
            {
                Doc.MousePlot(true);
                if (Doc.SeleEntity is V_Bar || Doc.SeleEntity is V_BarB || Doc.SeleEntity is V_BarT)
                {
                    SetWg(Doc.SeleEntity);
                    EVF.LiJinWei_B();
                    EVF.LiJinWei_T();
                }
                else
                {
                    Doc.SeleEntity = null;
                    // A zero-length line is anchored at the click, and MouseMove stretches it.
                    Doc.DrawEntity = new DBLine(MousePoint, MousePoint);
                }
            }
        }
        public override void RMouseDown(int x, int y)
        {
            Doc.SeleEntity = null;
            // Clearing Doc.Tool ends this tool.
            Doc.Tool = null;
            Doc.DPaint();
        }
        /// <summary>
        /// 鼠标移动事件
        /// </summary>
        public override void MouseMove(int x, int y)
        {
            if (Doc.DrawEntity != null)
            {
                DBLine tempD = (DBLine)Doc.DrawEntity;
                // The end point keeps the start Y, so the line stays horizontal and only X follows
                // the mouse.
                tempD.EndPoint = new Point3D(MousePoint.X, tempD.StartPoint.Y, 0);
            }
            Doc.DPaint();
        }
        #region - 判断封头朝向 -
        /// <summary>
        /// Reflection lets one method serve all three bar types, which must expose CANBE_PILE,
        /// JICHU_Zhijing, FENG_TOU, NOWAY_Point_Y3 and CkeckWanGo. A bar with CANBE_PILE true is
        /// left untouched. FENG_TOU first gets the script result, or 0 when WANGOUTEXT is empty or
        /// "~". It is then replaced by the bar type's PLine Y plus BF if that is at least 100 above
        /// NOWAY_Point_Y3. For example, with PLine1.Y 3000, BF -50 and DP 2800, 2950 &gt;= 2900, so
        /// FENG_TOU becomes 2950; with DP 2900 it keeps the script value.
        /// </summary>
        private void SetWg(object VP)
        {
            if ((bool)VP.GetType().GetProperty("CANBE_PILE").GetValue(VP, null)) return;
            int wcba = 0;
            string text = EVF.WANGOUTEXT;
            if (text != "" && text != "~")
            {
                JBZJ jbzj = (JBZJ)VP.GetType().GetProperty("JICHU_Zhijing").GetValue(VP, null);
                // The script text is evaluated with the name "C" and the bar's jbzj.ZJ passed in,
                // and the result is cast to int.
                wcba = (int)Script.Eval(text, new object[] { "C", jbzj.ZJ });
            }
            VP.GetType().GetProperty("FENG_TOU").SetValue(VP, wcba, null);
            double DP = (double)VP.GetType().GetProperty("NOWAY_Point_Y3").GetValue(VP, null);
            if (VP is V_Bar )
            {
                if (EVF.PLine1.Y + BF >= DP + 100) VP.GetType().GetProperty("FENG_TOU").SetValue(VP, EVF.PLine1.Y + BF, null);
            }
            if (VP is V_BarB)
            {
                if (EVF.PLine2.Y + BF >= DP + 100) VP.GetType().GetProperty("FENG_TOU").SetValue(VP, EVF.PLine2.Y + BF, null);
            }
            if (VP is V_BarT)
            {
                if (EVF.PLine4.Y + BF >= DP + 100) VP.GetType().GetProperty("FENG_TOU").SetValue(VP, EVF.PLine4.Y + BF, null);
            }
            VP.GetType().GetMethod("CkeckWanGo").Invoke(VP, null);
            Doc.UpdatePinch();
        }
        private void SetWg(DBLine L)
        {
            Line2D line2D = new Line2D(L.StartPoint, L.EndPoint);
            List<V_Bar> VList = Doc.OfType<V_Bar>();
            List<V_BarB> VList_B = Doc.OfType<V_BarB>();
            List<V_BarT> VList_T = Doc.OfType<V_BarT>();
            for (int i = 0; i < VList.Count; i++)
            {
                V_Bar VP = VList[i];
                Line2D vLine = new Line2D(VP.X, VP.CY, VP.X, VP.EY);
                // Each bar is tested as a vertical segment at X from CY to EY; a result of 0 means
                // no crossing, so the bar is skipped.
                if (vLine.Intersect(line2D) == 0) continue;
                SetWg(VP);
            }
            for (int i = 0; i < VList_B.Count; i++)
            {
                V_BarB VP = VList_B[i];
                Line2D vLine = new Line2D(VP.X, VP.CY, VP.X, VP.EY);
                if (vLine.Intersect(line2D) == 0) continue;
                SetWg(VP);
            }
            for (int i = 0; i < VList_T.Count; i++)
            {
                V_BarT VP = VList_T[i];
                Line2D vLine = new Line2D(VP.X, VP.CY, VP.X, VP.EY);
                if (vLine.Intersect(line2D) == 0) continue;
                SetWg(VP);
            }
        }
        #endregion
        #endregion  
    }
}
