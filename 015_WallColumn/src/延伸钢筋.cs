/*
 * Extends or shortens vertical bars (V_Bar, V_BarB, V_BarT) by an amount computed from a saved
 * expression, which Initialization loads and InputEvent replaces. A left click on a bar adjusts
 * that bar at the click height. A left click on empty space starts a horizontal DBLine that
 * follows the mouse, and the next left click adjusts every bar whose span the line crosses.
 * SetWg(DBLine) finds the crossed bars, and SetWg(dynamic, double) moves their ends.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cherry; using Bamboo;

namespace WallColumn
{
    public class 延伸钢筋 : ToolBase
    {
        /// <summary>
        /// When this is empty or equals 延伸到对侧, the shift dx stays zero.
        /// </summary>
        private string txt = "";

        public override void Initialization()
        {
            txt = WallColumn.Properties.Settings.Default.YANSHEN;
            Doc.CursorV = 1;
            Doc.CoomString = "请用鼠标左键点选要延伸的钢筋或者输入线段 当前设置:" + txt;
        }
        public override void InputEvent(string e)
        {
            txt = e.Trim();
            // The trimmed input is saved to settings, so later uses of the tool start with it.
            WallColumn.Properties.Settings.Default.YANSHEN = txt;
            WallColumn.Properties.Settings.Default.Save();
            Doc.CoomString = "请用鼠标左键点选要延伸的钢筋或者输入线段 当前设置:" + txt;
        }

        public override void LMouseDown(int x, int y)
        {
            Doc.SeleEntity = null;
            if (Doc.DrawEntity != null)
            {
                // This is the second click of a line: the line is applied, then dropped so the
                // next click starts over.
                SetWg((Cherry.DBLine)Doc.DrawEntity);
                Doc.DrawEntity = null;//打断上一条
            }
            else
            {
                Doc.MousePlot(true);
                if (Doc.SeleEntity is V_Bar || Doc.SeleEntity is V_BarB || Doc.SeleEntity is V_BarT)
                {
                    // The click height decides which end of the bar moves.
                    SetWg(Doc.SeleEntity, MousePoint.Y);
                }
                else
                {
                    Doc.SeleEntity = null;
                    // The line starts with zero length at the click, and MouseMove stretches it.
                    Doc.DrawEntity = new DBLine(MousePoint, MousePoint);
                }
            }
            Doc.UpdatePinch();
        }
        public override void RMouseDown(int x, int y)
        {
            Doc.SeleEntity = null;
            Doc.Tool = null;
            Doc.DPaint();
        }
        public override void MouseMove(int x, int y)
        {
            if (Doc.DrawEntity != null)
            {
                DBLine tLine = (DBLine)Doc.DrawEntity;
                // The end keeps the start Y, so the line stays horizontal and L1.Y1 in
                // SetWg(DBLine) is its height.
                tLine.EndPoint = new Point3D(MousePoint.X, tLine.StartPoint.Y, 0);
            }
            Doc.DPaint();
        }
        //根据鼠标点的高度位置决定延伸的方向
        private void SetWg(dynamic VP, double Y)
        {
            if (VP.IsEmbed) return;//嵌入式墙身钢筋不能延伸
            int dx = 0;
            if (txt != "" && txt != "延伸到对侧")
            {
                JBZJ ZJ = VP.ZJ;
                // The expression is evaluated with 直径 bound to ZJ.ZJ, and the result is cast to
                // int as the shift dx.
                dx = (int)Script.Eval(txt, "直径", ZJ.ZJ);//表达式中 直径代表竖向筋的直径
            }
            double SY = VP.SY, CY = VP.CY, EY = VP.EY;
            // Here the span is CY to EY. A click above its midpoint moves EY; for example, with CY
            // 0, EY 3000, dx 40 and Y 2000 > 1500, EY becomes 3040. Any other click moves CY and
            // SY together.
            if (SY >= CY)
            {
                if (Y > (EY + CY) / 2)
                {
                    // A shift that would leave EY within 50 of CY is skipped without any message.
                    if (EY + dx > CY + 50) EY += dx;
                }
                else
                {
                    if (CY + dx < EY - 50)
                    {
                        CY += dx;
                        SY += dx;
                    }
                }
            }
            else
            {
                // Here SY lies below CY. Clicks above CY move EY, and clicks at or below it move
                // SY.
                if (Y > CY)
                {
                    if (EY + dx > CY + 50) EY += dx;
                }
                else
                {
                    Joint Jnt = VP.HP;
                    // SY must stay more than HP.Length plus 50 below CY, or the shift is skipped.
                    if (SY + dx < CY - Jnt.Length - 50) SY += dx;
                }
            }
            // All three values are written back before Change, even when none moved.
            VP.SY = SY;
            VP.CY = CY;
            VP.EY = EY;
            VP.Change();//重绘
        }
        private void SetWg(DBLine L)
        {
            Line2D L1 = new Line2D((Point2D)L.StartPoint, (Point2D)L.EndPoint);
            System.Collections.Generic.List<V_Bar> V_Bars = Doc.OfType<V_Bar>();
            System.Collections.Generic.List<V_BarB> V_BarBs = Doc.OfType<V_BarB>();
            System.Collections.Generic.List<V_BarT> V_BarTs = Doc.OfType<V_BarT>();
            // Each bar is tested on the same segment the other SetWg works on: CY to EY or SY to
            // EY. Bars whose segment does not intersect the line (Intersect returns 0) are
            // skipped.
            for (int i = 0; i < V_Bars.Count; i++)
            {
                V_Bar vb = V_Bars[i];
                if (vb.SY >= vb.CY)
                {
                    if (new Line2D(vb.X, vb.CY, vb.X, vb.EY).Intersect(L1) == 0) continue;
                    SetWg(vb, L1.Y1);
                }
                else
                {
                    if (new Line2D(vb.X, vb.SY, vb.X, vb.EY).Intersect(L1) == 0) continue;
                    SetWg(vb, L1.Y1);
                }
            }
            // The same test and adjustment are applied to V_BarB and then to V_BarT.
            for (int i = 0; i < V_BarBs.Count; i++)
            {
                V_BarB vbl = V_BarBs[i];
                if (vbl.SY >= vbl.CY)
                {
                    if (new Line2D(vbl.X, vbl.CY, vbl.X, vbl.EY).Intersect(L1) == 0) continue;
                    SetWg(vbl, L1.Y1);
                }
                else
                {
                    if (new Line2D(vbl.X, vbl.SY, vbl.X, vbl.EY).Intersect(L1) == 0) continue;
                    SetWg(vbl, L1.Y1);
                }
            }
            for (int i = 0; i < V_BarTs.Count; i++)
            {
                V_BarT vbl = V_BarTs[i];
                if (vbl.SY >= vbl.CY)
                {
                    if (new Line2D(vbl.X, vbl.CY, vbl.X, vbl.EY).Intersect(L1) == 0) continue;
                    SetWg(vbl, L1.Y1);
                }
                else
                {
                    if (new Line2D(vbl.X, vbl.SY, vbl.X, vbl.EY).Intersect(L1) == 0) continue;
                    SetWg(vbl, L1.Y1);
                }
            }
        }
    }
}
