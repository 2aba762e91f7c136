/*
 * Interactive tool that writes a hook value into either UP_WAN_C or DN_WAN_C of V_Bar, V_BarB and
 * V_BarT objects. The value comes from evaluating EVF.WANGOUTEXT, which is set by typed input and
 * is also read by 设置封头. A click on a bar uses the click's Y to choose the end. A two-click
 * horizontal line instead applies to every bar it crosses, using the line's Y. Afterwards
 * EVF.LiJinWei_B and EVF.LiJinWei_T are called, and a right click ends the tool.
 */
using System.Collections.Generic;
using System.Linq;
using Cherry; using Bamboo;

namespace WallColumn
{
    public class 设置弯钩:ToolBase
    {
        EVForm EVF;
        public 设置弯钩(EVForm F)
        {
            EVF = null;
            EVF = F;
        }

        #region - 功能函数 -

        public override void Initialization()
        {
            Doc.CursorV = 1;
            Doc.CoomString = "指定弯钩长度，当前值:" + EVF.WANGOUTEXT;
        }
        public override void InputEvent(string e)
        {
            // The raw text is stored unchanged; it is only evaluated per bar inside SetWg.
            EVF.WANGOUTEXT = e;
            Doc.CoomString = "指定弯钩长度, 当前值:" + EVF.WANGOUTEXT;
        }
        public override void LMouseDown(int x, int y)
        {
            Doc.SeleEntity = null;
            if (Doc.DrawEntity != null)
            {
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
                    // The click's Y is passed on, and SetWg uses it to decide whether the upper or
                    // the lower hook is set.
                    SetWg(Doc.SeleEntity, MousePoint.Y);
                    EVF.LiJinWei_B();
                    EVF.LiJinWei_T();
                }
                else
                {
                    Doc.SeleEntity = null;
                    // A zero-length line is started at the click, and MouseMove keeps it
                    // horizontal while the mouse moves.
                    Doc.DrawEntity = new DBLine(MousePoint, MousePoint);
                }
            }
        }
        public override void RMouseDown(int x, int y)
        {
            Doc.SeleEntity = null;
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
                // Only X follows the mouse, so StartPoint.Y and EndPoint.Y stay equal.
                tempD.EndPoint = new Point3D(MousePoint.X, tempD.StartPoint.Y, 0);
            }
            Doc.DPaint();
        }
        #region - 判断弯钩朝向 -
        /// <summary>
        /// Skips bars with CANBE_PILE true, and uses 0 when WANGOUTEXT is empty or "~". When
        /// NOWAY_Point_Y2 &gt;= NOWAY_Point_Y3, Y is compared with the midpoint of GOWAY_Point_Y1
        /// and NOWAY_Point_Y3; for example, with gy 3000 and my 1000 the midpoint is 2000, so Y
        /// 2500 sets UP_WAN_C and Y 1500 sets DN_WAN_C. Otherwise Y above my sets DN_WAN_C and any
        /// other Y sets UP_WAN_C. Unlike 设置封头, this method does not call Doc.UpdatePinch.
        /// </summary>
        private void SetWg(object VP, double Y)
        {
            if ((bool)VP.GetType().GetProperty("CANBE_PILE").GetValue(VP, null)) return;
            int wcba = 0;
            string text = EVF.WANGOUTEXT;
            if (text != "" && text != "~")
            {
                JBZJ jbzj = (JBZJ)VP.GetType().GetProperty("JICHU_Zhijing").GetValue(VP, null);
                // The script receives the name "C" and the bar's jbzj.ZJ, and its result is cast
                // to int.
                wcba = (int)Script.Eval(text, new object[] { "C", jbzj.ZJ });
            }
            double ny = (double)VP.GetType().GetProperty("NOWAY_Point_Y2").GetValue(VP, null);
            double my = (double)VP.GetType().GetProperty("NOWAY_Point_Y3").GetValue(VP, null);
            if (ny >= my)
            {
                double gy = (double)VP.GetType().GetProperty("GOWAY_Point_Y1").GetValue(VP, null);
                if (Y > (gy + my) / 2) VP.GetType().GetProperty("UP_WAN_C").SetValue(VP, wcba, null);
                else VP.GetType().GetProperty("DN_WAN_C").SetValue(VP, wcba, null);
            }
            else
            {
                if (Y > my) VP.GetType().GetProperty("DN_WAN_C").SetValue(VP, wcba, null);
                else VP.GetType().GetProperty("UP_WAN_C").SetValue(VP, wcba, null);
            }
            // CkeckWanGo is called by name, so each of the three bar types must have a public
            // parameterless method with that name.
            VP.GetType().GetMethod("CkeckWanGo").Invoke(VP, null);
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
                // The tested segment runs from the smaller of SY and CY to EY, so the line must
                // cross that range.
                if (VP.SY >= VP.CY)
                {
                    Line2D vLine = new Line2D(VP.X, VP.CY, VP.X, VP.EY);
                    if (vLine.Intersect(line2D) == 0) continue;
                    // Y1 equals the line's end Y because the rubber line is horizontal, so every
                    // crossed bar gets the same Y for choosing its end.
                    SetWg(VP, line2D.Y1);
                }
                else
                {
                    Line2D vLine = new Line2D(VP.X, VP.SY, VP.X, VP.EY);
                    if (vLine.Intersect(line2D) == 0) continue;
                    SetWg(VP, line2D.Y1);
                }
            }
            // The V_BarB pass repeats the V_Bar test and uses the same line Y.
            for (int i = 0; i < VList_B.Count; i++)
            {
                V_BarB VP = VList_B[i];
                if (VP.SY >= VP.CY)
                {
                    Line2D vLine = new Line2D(VP.X, VP.CY, VP.X, VP.EY);
                    if (vLine.Intersect(line2D) == 0) continue;
                    SetWg(VP, line2D.Y1);
                }
                else
                {
                    Line2D vLine = new Line2D(VP.X, VP.SY, VP.X, VP.EY);
                    if (vLine.Intersect(line2D) == 0) continue;
                    SetWg(VP, line2D.Y1);
                }
            }
            // The V_BarT pass repeats the same test with the same Y.
            for (int i = 0; i < VList_T.Count; i++)
            {
                V_BarT VP = VList_T[i];
                if (VP.SY >= VP.CY)
                {
                    Line2D vLine = new Line2D(VP.X, VP.CY, VP.X, VP.EY);
                    if (vLine.Intersect(line2D) == 0) continue;
                    SetWg(VP, line2D.Y1);
                }
                else
                {
                    Line2D vLine = new Line2D(VP.X, VP.SY, VP.X, VP.EY);
                    if (vLine.Intersect(line2D) == 0) continue;
                    SetWg(VP, line2D.Y1);
                }
            }
        }
        #endregion
        #endregion  
    }
}
