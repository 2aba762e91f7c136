/*
 * Handles the general editing gestures. A left click commits or picks grip points (Pinch), or
 * starts a vertical drag of a GangJinC or GujinC. Typed input moves or adds elements, and Space
 * cuts a selected bar into pieces between columns. The drag state in isMove, moveObj and GY is set
 * by LMouseDown, used by MouseMove, and cleared by MouseUp, a right click or Escape. Pinch edits
 * take two steps: one click selects pinches, then either the next click applies Change to each of
 * them or typed input applies a set distance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cherry;
using Bamboo;
using Seltetix;
using System.Text.RegularExpressions;

namespace Code
{
    public class LiangTool : ToolBase
    {
        /// <summary>
        /// The vertical gap between the mouse and the grabbed object, kept during the drag.
        /// Grabbing an object at Y 100 with the mouse at Y 120 gives 20, so a later mouse Y of 150
        /// puts the object at 130.
        /// </summary>
        double GY = 0;
        bool isMove = false;
        Entity moveObj = null;
        public override void LMouseDown(int x, int y)
        {
            // Left clicks do nothing while LSettingFunc.IsNoPai() returns true.
            if (LSettingFunc.IsNoPai())
                return;
            if (Doc.DrawEntity == null)
            {

                // A click made while pinches are already selected commits them: every pinch is
                // changed between Record_Begin and Record_End, then the set is cleared and the
                // grips are refreshed.
                if (Doc.SelePinchS.Count > 0)
                {
                    Doc.Record_Begin();
                    foreach (Pinch pinch in Doc.SelePinchS)
                    {
                        pinch.Change();
                    }
                    Doc.Record_End();
                    Doc.SelePinchS.Clear();
                    Doc.UpdatePinch();
                }
                else
                {
                    Doc.SelectPinch();
                    if (Doc.SelePinchS.Count > 0)
                    {
                        // The first selected pinch's base point becomes the SangPoint anchor for
                        // the coming edit.
                        Doc.SangPoint = new Cherry.CatchPt(new Point2D(Doc.SelePinchS[0].nX, Doc.SelePinchS[0].nY, 0), "");
                    }
                    else
                    {
                        Doc.Selections = null;
                        Entity iEntity = Doc.AloneSelect(x, y, true);
                        if (iEntity == null)
                            return;
                        moveObj = iEntity;
                        if (moveObj is GangJinC)
                        {
                            GY = Doc.MousePoint.Y - (moveObj as GangJinC).Y;
                            isMove = true;
                            Doc.CursorV = 1;
                        }
                        else if (moveObj is GujinC)
                        {
                            GY = Doc.MousePoint.Y - (moveObj as GujinC).Y;
                            isMove = true;
                            Doc.CursorV = 1;
                        }
                    }
                }
            }
            else
            {
                Doc.DrawEntity = null;
            }
        }
        public override void MouseMove(int x, int y)
        {
            base.MouseMove(x, y);

            if (isMove && moveObj is GangJinC)
            {
                Doc.CursorV = 1;
                (moveObj as GangJinC).Y = Doc.MousePoint.Y - GY;
            }
            else if (isMove && moveObj is GujinC)
            {
                Doc.CursorV = 1;
                // A GujinC drag moves every GujinC in ListGJCeShi to the same Y, not just the
                // grabbed one. The list is copied with ToList before the loop.
                foreach (var item in LiangGC.ListGJCeShi.OfType<GujinC>().ToList())
                {
                    item.Y = Doc.MousePoint.Y - GY;
                }
            }
            // Grips are refreshed and the view repainted only while a drag is running.
            if (isMove && moveObj != null)
            {
                Doc.UpdatePinch();
                Doc.DPaint();
            }
        }
        public override void KeyUp(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Doc.Selections = null;
                Doc.ContextMenuStrip = null;
                isMove = false;
                moveObj = null;
                Doc.SelePinchS.Clear();
            }
        }

        public override void RMouseDown(int x, int y)
        {
            isMove = false;
            moveObj = null;
            Doc.Cursor = Cursors.Default;
            Doc.DPaint();
            // Drag state is cleared before the base handler runs, and the pinch selection is
            // cleared after it.
            base.RMouseDown(x, y);
            Doc.SelePinchS.Clear();
        }
        public override void MouseUp(int x, int y)
        {
            isMove = false;
            moveObj = null;
            Doc.Cursor = Cursors.Default;
        }

        public override void InputEvent(string e)
        {
            Doc.DrawEntity = null;
            if (Doc.Selections.Count == 0)
                return;
            Entity selectobj = Doc.Selections[0];
            // An object on the "梁轴线" layer is cast to Liang and takes the typed value as MoveY.
            if (selectobj.Layer == "梁轴线")
            {
                Liang Liang = selectobj as Liang;
                Liang.MoveY = EString.Val(e);
            }
            else if (selectobj is LiangLine)
            {
                LiangLine Liang = selectobj as LiangLine;
                // A LiangLine accepts two forms, matched from the start of the lower-cased text:
                // "left N" adds a new LiangLine, and a signed integer shifts this one. Anything
                // after the matched digits is ignored, so "120mm" moves the line by 120.
                Regex ss = new Regex(@"^left\x20[-+]{0,1}\d+");
                Match m1 = ss.Match(e.ToLower());
                if (!m1.Success)
                {
                    ss = new Regex(@"^[-+]{0,1}\d+");
                    m1 = ss.Match(e.ToLower());
                    if (!m1.Success)
                        return;
                }
                if (m1.Value.StartsWith("left"))
                {
                    var S = m1.Value.Replace("left\x20", "");
                    // The new line spans the same SY to EY. Its X comes from EString.Eval on the
                    // text after "left ", called with "?" and this line's X.
                    LiangLine NewLine = new LiangLine(EString.Eval(S, "?", Liang.X), Liang.SY, Liang.EY);
                    NewLine.Created();
                    LiangGC.ListFGX.Add(NewLine);
                    Doc.AddEntity(NewLine);
                }
                else
                {
                    // For example, input -150 moves a line at X 2000 to 1850, and Created then
                    // rebuilds it.
                    Liang.X += EString.ToDouble(m1.Value);
                    Liang.Created();
                }
                // Clearing the pinches here means the check below always returns after a LiangLine
                // edit.
                Doc.SelePinchS.Clear();
                Doc.DPaint();
            }
            // The GangJinC and Zhu edits below work only when grip points were selected first.
            if (Doc.SelePinchS.Count < 1)
                return;
            if (selectobj is GangJinC)
            {
                GangJinC ChanGj = selectobj as GangJinC;
                // Only text that starts with "左距" followed by digits is used. The digits go to
                // EString.Eval with "?" and the ZJ of FristSJZ.
                Regex ss = new Regex(@"^左距\d+");
                Match m1 = ss.Match(e);
                if (!m1.Success)
                    return;
                string S = m1.Value.Replace("左距", "").ToLower();
                double jzz = EString.Eval(S, "?", ChanGj.FristSJZ.ZJ);
                double MouseX = Doc.MousePoint.X;
                double AbsSx = Math.Abs(ChanGj.SX - MouseX);
                double AbsEx = Math.Abs(ChanGj.EX - MouseX);
                // The end nearer the mouse is edited. abc is 1 for the start only when the start
                // is strictly nearer, so a tie picks the end.
                int abc = AbsSx < AbsEx ? 1 : 0;
                var za = LiangGC.Liang.ZhuList.Min(
                    t => Math.Abs(t.X - (abc == 1 ? ChanGj.SX : ChanGj.EX)));
                ZhuData zhu = LiangGC.Liang.ZhuList.Where(t => Math.Abs(t.X - (abc == 1 ? ChanGj.SX : ChanGj.EX)) == za).ToList()[0];
                // The edited end is placed jzz away from the reference given by GetLineSx or
                // GetLineEx, on the side where it lies now. A reference of 1000 with SX 1200 and
                // jzz 300 gives SX 1300; a reference of 5000 with EX 4800 gives EX 4700.
                if (abc == 1)
                {
                    var zhan = ChanGj.GetLineSx();
                    if (zhan < ChanGj.SX)
                        ChanGj.SX = zhan + jzz;
                    else
                        ChanGj.SX = zhan - jzz;
                }
                else
                {
                    var zhan = ChanGj.GetLineEx();
                    if (zhan > ChanGj.EX)
                        ChanGj.EX = zhan - jzz;
                    else
                        ChanGj.EX = zhan + jzz;
                }
                ChanGj.Created();
            }
            if (selectobj is Zhu)
            {
                if (Doc.SelePinchS.Count > 0)
                {
                    // The typed distance is truncated to an int and applied in the direction the
                    // pinch has already moved from its base nX. With nX 3000, X 2900 and input
                    // 250, value is -250 and X becomes 2750, with Y taken from the mouse. A zero
                    // value changes nothing.
                    int value = (int)EString.Val(e) * (Doc.SelePinchS[0].X >= Doc.SelePinchS[0].nX ? 1 : -1);
                    if (value != 0)
                    {
                        Doc.SelePinchS[0].X = Doc.SelePinchS[0].nX + value;
                        Doc.SelePinchS[0].Y = Doc.MousePoint.Y;
                        Doc.SelePinchS[0].Change();
                    }
                }

            }
            Doc.SelePinchS.Clear();

            Doc.DPaint();
        }
        public override void KeyDown(KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Space)
                return;
            if (!(Doc.Selections.Count == 1))
                return;
            bool fucu = false;
            GangJin data = null;
            if (Doc.Selections[0] is GangJinC)
            {
                data = (Doc.Selections[0] as GangJinC).gjData;
            }
            else if (Doc.Selections[0] is GangJinF)
            {
                fucu = true;
                data = (Doc.Selections[0] as GangJinF).GJDATA;
            }
            if (data == null)
                return;
            // Space acts only on a single selected bar whose layer is "主筋", or "架力筋" when
            // LSettingFunc.isJcl is set.
            if (!LSettingFunc.isJcl && data.Layer != "主筋") return;
            if (LSettingFunc.isJcl && data.Layer != "架力筋") return;

            var Liang = Doc.First(n => n is LZCommon) as LZCommon;
            if (Liang == null)
                return;
            // The walk starts at FistBeam of the first LZCommon in the document and follows r_Zhu,
            // treating each element as running from X to X + Lenght.
            Liang = Liang.FistBeam;
            List<Point2D> ListJJ = new List<Point2D>();

            // jin0 and jin1 bound the piece still being built. ListJJ collects finished pieces as
            // Point2D values, with X as the start and Y as the end.
            double jin0 = data.SX;
            double jin1 = data.EX;
            for (; Liang != null; Liang = Liang.r_Zhu)
            {
                double tex = Liang.X;
                double roX = Liang.X + Liang.Lenght;
                if (Liang is Zhu)
                {
                    var zhu = (Zhu)Liang;
                    //相交
                    double jiancomax = Math.Max(data.SX, tex);
                    double jiancomin = Math.Min(data.EX, roX);
                    // For a Zhu that overlaps the bar and starts inside it, the piece up to the
                    // column start is saved if it has length, and the next piece starts at the
                    // column end. If the bar ends within the column, jin1 is pulled back so that
                    // no final piece remains. A column that began before the bar only pushes jin0
                    // to its end. Example: a bar from 0 to 10000 with one column from 4000 to 4500
                    // gives (0, 4000) here and (4500, 10000) at the end.
                    if (jiancomax < jiancomin)//相交
                    {
                        if (jiancomax == tex)
                        {
                            if (jin0 < zhu.X)
                                ListJJ.Add(new Point2D(jin0, tex, 0));
                            jin0 = roX;
                            if (jin1 <= roX)
                                jin1 = jin0;
                        }

                        if (jiancomin == roX && jin0 < roX)
                        {
                            jin0 = roX;
                        }
                    }
                }
                else if (Liang is Liang)
                {
                    // A jin0 that falls inside a Liang moves to its end, and a jin1 that falls
                    // inside one moves to its start.
                    if (jin0 > tex && jin0 < roX)
                        jin0 = roX;
                    if (jin1 > tex && jin1 < roX)
                        jin1 = tex;
                }
            }
            // If no column split the bar, the bar is left unchanged.
            if (ListJJ.Count == 0)
                return;
            if (jin0 < jin1)
                ListJJ.Add(new Point2D(jin0, jin1, 0));
            UndoClass.AddUndo();
            var obj = Doc.Selections[0];
            // func makes the copy of one GangJin for a piece. It resets the DaJie list, SLen and
            // ELen, and drops GJPS points outside the unshrunk piece widened by 10 on each side.
            // It then sets the new SX and EX and adds the copy to LiangGC.ListGJ.
            Func<GangJin, Point2D, double, double, GangJin> func = (j, pt, x, y) =>
             {
                 GangJin jin = j.Copy();
                 jin.ListDaJie = new List<DaJie>();
                 jin.SLen = null;
                 jin.ELen = null;
                 if (jin.GJPS != null)
                     jin.GJPS.RemoveAll(jp => jp.X < pt.X - 10 || jp.X > pt.Y + 10);
                 jin.SX = x;
                 jin.EX = y;
                 LiangGC.ListGJ.Add(jin);
                 return jin;
             };
            if (fucu)
            {
                GangJinF gangjing = (GangJinF)obj;
                Doc.Remove(gangjing);
                LiangGC.ListGJ.Remove((gangjing.GJDATA));
                foreach (var item in ListJJ)
                {
                    var pt = item;
                    var x = pt.X;
                    var y = pt.Y;
                    // Pieces shorter than 100 are skipped. The rest lose 10% of their length at
                    // each end and must still be at least 100 long: (0, 4000) becomes (400, 3600),
                    // while a piece of 110 shrinks to 88 and is skipped.
                    double cuuy = y - x;
                    if (cuuy < 100)
                        continue;
                    x += cuuy * 0.1;
                    y -= cuuy * 0.1;
                    if (y - x < 100)
                        continue;
                    // Each new GangJinF keeps the original's Y.
                    GangJinF gf = new GangJinF(func(gangjing.GJDATA, pt, x, y));
                    gf.Y = gangjing.Y;
                    Doc.AddEntity(gf);
                }
            }
            else
            {
                GangJinC gangjing = (GangJinC)obj;
                Doc.Remove(gangjing);
                foreach (var item in gangjing.GjList)
                {
                    var gj = item;
                    LiangGC.ListGJ.Remove(gj);
                }
                var GuList = gangjing.GjList.Select(g => g.Copy()).ToList();
                foreach (var item in ListJJ)
                {
                    var pt = item;
                    var x = pt.X;
                    var y = pt.Y;
                    double cuuy = y - x;
                    if (cuuy < 100)
                        continue;
                    x += cuuy * 0.1;
                    y -= cuuy * 0.1;
                    if (y - x < 100)
                        continue;

                    // Each piece gets a new GangJinC made from a trimmed copy of every GjList
                    // member of the original.
                    List<GangJin> guaa = new List<GangJin>();
                    foreach (var item2 in gangjing.GjList)
                    {
                        var gj = item2;
                        guaa.Add(func(gj, pt, x, y));
                    }
                    Doc.AddEntity(new GangJinC(guaa));
                }
            }
            Doc.Selections = null;
        }
    }
}
