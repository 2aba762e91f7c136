/*
 * Two drawing tools. 设置插筋 recomputes the bottom value of vertical bars (V_Bar, V_BarB, V_BarT). A
 * left click on a bar applies the change at the click height, while a click elsewhere starts a
 * horizontal line whose second click applies it to every bar the line crosses. Each change is
 * followed by EVF.LiJinWei_B and LiJinWei_T, and bar properties go through reflection so one
 * routine serves all three types. 框选柱筋 assigns the current JBZJ to Z_Bar entities by click or
 * rectangle, and its InputEvent edits that value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Cherry; using Bamboo;
#region 设置插筋
namespace WallColumn
{
    public class 设置插筋 : ToolBase
    {
        EVForm EVF;
        /// <summary>
        /// Points of the column box, or null when the box is not a ColumnBox. Null or empty turns
        /// off the WS check in SetWg.
        /// </summary>
        List<Point2D> BPT;
        public 设置插筋(EVForm F)
        {
            EVF = null;
            BPT = null;
            EVF = F;
            if(F.DayangT.Boxs is ColumnBox)
            BPT = (F.DayangT.Boxs as ColumnBox).GetPointS();
        }
        public override void Initialization()
        {
            Doc.CursorV = 1;
            Doc.CoomString = "选择插筋";
        }
        public override void LMouseDown(int x, int y)
        {
            Doc.SeleEntity = null;
            // A line in progress means this is its second click.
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
                    SetWg(Doc.SeleEntity, MousePoint.Y);
                    EVF.LiJinWei_B();
                    EVF.LiJinWei_T();
                }
                else
                {
                    Doc.SeleEntity = null;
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
                DBLine L = (DBLine)Doc.DrawEntity;
                // The end keeps the start Y, so the line stays horizontal and Line.Y1 is one
                // height for every bar it crosses.
                L.EndPoint = new Point3D(MousePoint.X, L.StartPoint.Y, 0);
            }
            Doc.DPaint();
        }
        /// <summary>
        /// Computes the new BottomWG from the click height Y. WS stays 0 unless the bar is a V_Bar,
        /// BPT has points and key 164 or 165 is down; then it is 1, or 2 if some point gives pt
        /// &amp; P under 100. WS 1 uses F.Lae with WANGOU 0, while WS 0 or 2 uses F.ChaRu with
        /// F.GetBWG.
        /// </summary>
        private void SetWg(object VP,double Y)
        {
            int WS = 0;
            Point2D P;
            if (VP is V_Bar && BPT != null && BPT.Count>0 && (ZAN.isKeyDown(164) || ZAN.isKeyDown(165)))
            {
                P = (Point2D)VP.GetType().GetProperty("Point").GetValue(VP, null);
                WS = 1;
                foreach (Point2D pt in BPT)
                {
                    if ((pt & P)<100)
                    {
                        WS = 2;
                        break;
                    }
                }
            }
            bool isShade= (bool)VP.GetType().GetProperty("isShadeWG").GetValue(VP, null);
            // A bar flagged isShadeWG is left unchanged.
            if (isShade) return;
            int WANGOUMastScale = 0;
            string WGSTEXST = EVF.WANGOUTEXT;
            JBZJ JB= (JBZJ)VP.GetType().GetProperty("JBZJ").GetValue(VP, null);
            if (WGSTEXST != "" && WGSTEXST != "在结构构件范围内不设插筋")
            {
                WANGOUMastScale = (int)Script.Eval(WGSTEXST, new object[] { "G", JB.ZJ });
            }            
            double WG = (double)VP.GetType().GetProperty("BottomWG").GetValue(VP, null);
            double iT = (double)VP.GetType().GetProperty("TopWG").GetValue(VP, null);
            double CY = (double)VP.GetType().GetProperty("TopY").GetValue(VP, null);
            // BottomWG at or above TopWG marks a bottom end. Only a click at or below the midpoint
            // of TopY and TopWG changes it.
            if (WG >= iT)
            {//如果是底
                if (Y<=(CY+(iT))/2)
                {
                    Floor F = null;
                    // The floor follows the bar type: V_BarT uses FindFloor_T, V_Bar the form's
                    // own floor, and V_BarB FindFloor_B. With no floor, nothing is written.
                    if (VP is V_BarT)
                        F = EVF.Floor.Engineering.FindFloor_T(EVF.Floor);
                    else if (VP is V_Bar)
                        F = EVF.Floor;
                    else if (VP is V_BarB)
                        F = EVF.Floor.Engineering.FindFloor_B(EVF.Floor);
                    if (F == null) return;
                    double SGH = F.SBGAO * 1000;
                    int WGMAST = 0;
                    if (WS == 1)
                        WGMAST = F.Lae(JB);
                    else
                        WGMAST = F.ChaRu(JB);
                    // For example, SBGAO 0.5 gives SGH 500, and with WGMAST 300 the limit is 200.
                    // TopWG 150 then yields BottomWG 50 (TopWG minus 100), and TopWG 250 yields
                    // 200.
                    if (iT <= (SGH - WGMAST))
                        WG = iT - 100;
                    else
                        WG = SGH - WGMAST;
                    if (WS == 1)
                        VP.GetType().GetProperty("WANGOU").SetValue(VP, 0, null);
                    else
                        VP.GetType().GetProperty("WANGOU").SetValue(VP, F.GetBWG(JB), null);
                    VP.GetType().GetProperty("Joint").SetValue(VP, F.GetJoint(JB), null);                    
                }
            }
            else
            {//如果是顶
                // At a top end, a click below TopWG sets BottomWG to TopWG and resets WANGOU and
                // Joint.
                if (Y<iT)
                {
                    WG = iT;
                        VP.GetType().GetProperty("WANGOU").SetValue(VP, 0, null);
                    VP.GetType().GetProperty("Joint").SetValue(VP, new Joint(), null);
                }
            }
            // These are written back even when no branch changed WG, and TopWG and TopY keep their
            // read values.
            VP.GetType().GetProperty("BottomWG").SetValue(VP, WG, null);
            VP.GetType().GetProperty("TopWG").SetValue(VP, iT, null);
            VP.GetType().GetProperty("TopY").SetValue(VP, CY, null);
            VP.GetType().GetMethod("Test_BarLinJin").Invoke(VP, null);
        }
        private void SetWg(DBLine L)
        {
            Line2D Line = new Line2D((Point2D)L.StartPoint, (Point2D)L.EndPoint);
            List<V_Bar> VBS = Doc.OfType<V_Bar>();
            List<V_BarB> VBBS = Doc.OfType<V_BarB>();
            List<V_BarT> VBTS = Doc.OfType<V_BarT>();
            foreach (V_Bar VB in VBS)
            {
                // The test segment runs at the bar's X from the lower of SY and CY to EY. A
                // nonzero Intersect result counts as a crossing, and each loop uses the same test.
                double SY = VB.SY >= VB.CY ? VB.CY : VB.SY;
                if (new Line2D(VB.X, SY, VB.X, VB.EY).Intersect(Line) != 0)
                    SetWg(VB, Line.Y1);
            }
            foreach (V_BarB VB in VBBS)
            {
                double SY = VB.SY >= VB.CY ? VB.CY : VB.SY;
                if (new Line2D(VB.X, SY, VB.X, VB.EY).Intersect(Line) != 0)
                    SetWg(VB, Line.Y1);
            }
            foreach (V_BarT VB in VBTS)
            {
                double SY = VB.SY >= VB.CY ? VB.CY : VB.SY;
                if (new Line2D(VB.X, SY, VB.X, VB.EY).Intersect(Line) != 0)
                    SetWg(VB, Line.Y1);
            }
        }
    }
    #endregion
    #region 
    public class 框选柱筋 : ToolBase
    {
        Form DF;
        public 框选柱筋(Form df)
        {
            DF = null;
            DF = df;
        }
        /// <summary>
        /// Forwards to the owning form. Any form that is not a DaYanForm is treated as a DaYanEdit.
        /// </summary>
        private string JBZJString
        {
            get
            {
                if (DF is DaYanForm)
                    return (DF as DaYanForm).JBZJString;
                else
                    return (DF as DaYanEdit).JBZJString;
            }
            set
            {
                if (DF is DaYanForm)
                    (DF as DaYanForm).JBZJString = value;
                else
                    (DF as DaYanEdit).JBZJString = value;
            }
        }
        public override void Initialization()
        {
            Doc.SeleEntity = null;
            Doc.DrawEntity = null;
            Doc.CursorV = 2;
            Doc.CoomString = "输入 柱筋" + new JBZJ(JBZJString).ToString();
        }
        public override void LMouseDown(int x, int y)
        {
            if(Doc.DrawEntity is null)
            {
                List<Z_Bar> bars = Doc.OfType<Z_Bar>();
                // A Z_Bar with Point & mouse under 145 is set directly and no rectangle starts.
                // Only the first such bar in the list is set.
                Z_Bar bar= bars.Where(a => (a.Point & Doc.MousePoint)<145).FirstOrDefault();
                if(!(bar is null))
                {
                    bar.JBZJ = (JBZJ)JBZJString;
                    return;
                }
                Doc.DrawEntity = new Rectangular(Doc.MousePoint, Doc.MousePoint);
            }
            else
            {
                // On the second click, every Z_Bar whose Point lies in the rectangle gets the
                // current value.
                Box2D box = Doc.DrawEntity.DBox();
                List<Z_Bar> bars = Doc.OfType<Z_Bar>();
                bars = bars.Where(a => box.Intersection(a.Point)).ToList();
                for (int i = 0; i < bars.Count; i++)
                    bars[i].JBZJ = (JBZJ)JBZJString;
                Doc.DrawEntity = null;
            }
        }

        public override void RMouseDown(int x, int y)
        {
            Doc.Tool = null;
            Doc.DPaint();
        }

        public override void MouseMove(int x, int y)
        {
            if (Doc.DrawEntity != null)
            (Doc.DrawEntity as Rectangular).EndPoint = Doc.MousePoint;
            Doc.DPaint();
        }
        /// <summary>
        /// Checks in order. Text with a ZJ above 0 replaces the whole value, a number above 8
        /// replaces only ZJ, and trimmed L, EL, DL or EDL replaces only JB. For example, if "12"
        /// yields no ZJ, ZJ becomes 12, while "8" then changes nothing.
        /// </summary>
        public override void InputEvent(string e)
        {
            JBZJ JB = new JBZJ(JBZJString);
            JBZJ JBN = new JBZJ(e);
            if (JBN.ZJ > 0)
                JB = JBN;
            else
            {
                int zj = (int)ZAN.CDbl(e);
                if (zj > 8)
                    JB.ZJ = zj;
                else
                {
                    e = e.Trim();
                    if (e == "L" || e == "EL" || e == "DL" || e == "EDL")
                        JB.JB = (global::WallColumn.JB)e;
                }
            }
            JBZJString = JB.ToString();
            Doc.CoomString ="框选 "+ JB.ToString();
        }
    }
    #endregion
}
