/*
 * Splits one GangJinF or GangJinC entity picked with a left click, at the point clicked, into two
 * or more pieces, and is driven by mouse and key events on Doc. BreakTotal records an undo step
 * and finds the ZhuData in LiangGC.Liang.ZhuList whose X is closest to px. It then passes the work
 * to CeShi for GangJinC or FuShi for GangJinF. These pick BomBreak, TopBreak, YaoJinBreak or
 * ModBreak from the entity layer, the settings and where px falls against that ZhuData. Each of
 * these shortens the given GangJin in place and returns the new piece or pieces, with calcJBZJ
 * giving their starting FristSJZ and DaJie list. isShift, set by a Shift release, makes TopBreak
 * also return the cut-out segment.
 */
using Seltetix;
using System;
using System.Collections.Generic;
using System.Linq;
using Bamboo;
using Cherry;
using ToCAD;
using System.Windows.Forms;
using System.Data;

namespace Code
{
    //断筋
    public class BreakTool : ToolBase
    {
        /// <summary>
        /// X of Doc.MousePoint at the last accepted left click; CeShi, FuShi and BreakTotal all
        /// read it as the break position.
        /// </summary>
        double px;
        /// <summary>
        /// Becomes true on a Shift key-up and is set back to false only by the constructor, a right
        /// click or Escape, so it stays on across clicks.
        /// </summary>
        bool isShift;

        public override void Initialization()
        {
            // Starts the tool with nothing selected, the cursor mode set and the command prompt
            // text set.
            Doc.Selections = null;
            Doc.CursorV = 1;
            Doc.CoomString = eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(3404);
        }
        public override void LMouseDown(int x, int y)
        {
            // Clicks that hit nothing, or hit anything other than GangJinF or GangJinC, return
            // before any undo step or change.
            Entity ntity = Doc.AloneSelect(x, y, false);
            if (ntity == null)
                return;
            if (!((ntity is GangJinF) || (ntity is GangJinC)))
                return;

            // The document mouse point is stored, not the x argument passed to this handler.
            px = Doc.MousePoint.X;

            BreakTotal(ntity);

            // Repaints once after the whole break, including when CeShi or FuShi refused it and
            // returned early.
            Doc.DPaint();
        }
        public override void RMouseDown(int x, int y)
        {
            // A right click ends the tool: the selection is dropped, Doc.Tool is cleared and the
            // Shift mode is reset before the base handler runs.
            Doc.Selections = null;
            Doc.Tool = null;
            isShift = false;
            base.RMouseDown(x, y);
        }
        public override void KeyUp(KeyEventArgs e)
        {
            // Escape leaves the tool the same way as a right click and also removes the context
            // menu.
            if (e.KeyCode == Keys.Escape)
            {
                Doc.ContextMenuStrip = null;
                Doc.Selections = null;
                Doc.Tool = null;
                isShift = false;
            }
            // Shift is seen on release only, and it turns the mode on. No key event in this class
            // turns it off.
            if (e.KeyCode == Keys.ShiftKey)
            {
                isShift = true;
            }
        }
        private void BreakTotal(Entity entity)
        {
            // The undo step is pushed before any check, so it is also recorded when the break is
            // later refused.
            UndoClass.AddUndo();
            // Finds the smallest distance from px to any ZhuData X, the span's left edge.
            // Enumerable.Min throws on an empty ZhuList. Example: X values 0, 6000 and 12000 with
            // px 7000 give minX 1000.
            double minX = LiangGC.Liang.ZhuList.Min(t => Math.Abs(t.X - px));
            // On a tie the first ZhuData in list order wins. For example, px 3000 between X 0 and
            // X 6000 picks the one at 0.
            ZhuData zhub = LiangGC.Liang.ZhuList.Where(zhu => Math.Abs(zhu.X - px) == minX).ToList()[0];
            // A GangJinC is updated with true after its split. A GangJinF split is followed by
            // LiangGC.ReCeShi before the entity updates.
            if (entity is GangJinC)
            {
                CeShi(entity, zhub);
                (entity as GangJinC).Update(true);
            }
            else if (entity is GangJinF)
            {
                FuShi(entity, zhub);
                LiangGC.ReCeShi();
                (entity as GangJinF).Update();
            }
        }

        private void CeShi(Entity entity, ZhuData zhub)
        {
            // GJDATA is used only for the position checks. The splits are applied to each member
            // of GjList.
            GangJin GJDATA = (entity as GangJinC).gjData;
            double zhux = zhub.X;
            // && binds tighter than ||, so this branch runs for the first looked-up layer when
            // isJichuliang is off, for any layer when LType is BeamStyle.D, or for the second
            // looked-up layer when isJcl is set.
            if (entity.Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(3426) &&
                !LiangGC.setting.isJichuliang || LiangGC.setting.LType == BeamStyle.D ||
                entity.Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(3436) && LSettingFunc.isJcl)
            {
                // Click inside the span (zhux, zhux + Lenght]. Both neighbouring KuaData are
                // required. The break is refused if GJDATA starts or ends strictly inside the
                // span. Example: zhux 6000, Lenght 500, SX 6100 returns.
                if (px > zhux && px <= zhux + zhub.Lenght)
                {
                    if (zhub.lZhu == null || zhub.rZhu == null)
                        return;
                    if (zhux < GJDATA.SX && zhux + zhub.Lenght > GJDATA.SX ||
                        zhux < GJDATA.EX && zhux + zhub.Lenght > GJDATA.EX)
                        return;

                    // Every member is split by BomBreak. The returned right-hand pieces are
                    // gathered into one new GangJinC, which is registered in ListGJ and
                    // ListGJCeShi and added to the drawing.
                    List<GangJin> newlist = new List<GangJin>();
                    foreach (var i in (entity as GangJinC).GjList)
                    {
                        GangJin gj = i;
                        newlist.Add(BomBreak(gj, zhub, zhux));
                        LiangGC.ListGJ.Add(newlist.Last());
                    }
                    if (newlist.Count > 0)
                    {
                        var gjc = new GangJinC(newlist);
                        LiangGC.ListGJCeShi.Add(gjc);
                        AddEntity(gjc);
                    }
                }
                else
                {
                    // For a click outside the span, the KuaData on the clicked side gives temp, a
                    // third of its length, and mainx, its X plus that third. Example: X 6500 and
                    // Lenght 6000 give temp 2000 and mainx 8500, so the middle third is 8500 to
                    // 10500.
                    KuaData kuad = null;
                    double temp = 0, mainx = 0;
                    if (px > zhux + zhub.Lenght && zhub.rZhu != null)
                    {
                        kuad = zhub.rZhu;
                        temp = kuad.Lenght / 3;
                        mainx = temp + kuad.X;

                        // Shows the layer in a message and stops when GJDATA does not reach past
                        // mainx: it ends before mainx while starting after zhux minus a third of
                        // the left KuaData, it ends before mainx with no left KuaData, or it lies
                        // wholly inside the middle third.
                        if (zhub.lZhu != null && (GJDATA.EX < mainx && GJDATA.SX > zhux - zhub.lZhu.Lenght / 3) ||
                            zhub.lZhu == null && GJDATA.EX < mainx || GJDATA.SX > mainx && GJDATA.EX < mainx + temp)
                        {
                            MessageBox.Show(eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(3446) + GJDATA.Layer +
                                eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(3454));
                            return;
                        }
                    }
                    else if (px <= zhux && zhub.lZhu != null)
                    {
                        kuad = zhub.lZhu;
                        temp = kuad.Lenght / 3;
                        mainx = temp + kuad.X;

                        // Left-side version of the refusal. GJDATA lies wholly before mainx,
                        // inside the middle third, in the last third of the left KuaData, between
                        // there and the first third of the right KuaData, or past the middle third
                        // with no right KuaData.
                        if (zhub.rZhu == null && GJDATA.EX <= mainx ||
                            GJDATA.SX > mainx && GJDATA.EX < mainx + temp ||
                            GJDATA.SX > mainx + temp && GJDATA.EX < kuad.X + kuad.Lenght ||
                            (zhub.rZhu != null && GJDATA.SX > mainx + temp && GJDATA.EX < zhub.rZhu.X + zhub.rZhu.Lenght / 3) ||
                            zhub.rZhu == null && GJDATA.SX > mainx + temp)
                        {
                            MessageBox.Show(eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(3466) + GJDATA.Layer +
                                eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(3474));
                            return;
                        }
                    }

                    // The KuaData used for the cut is then chosen by where GJDATA lies. A piece
                    // ending before mainx uses the left one, and a piece starting after the middle
                    // third uses the right one. Otherwise the choice made above is kept.
                    if (GJDATA.EX < mainx)
                        kuad = zhub.lZhu;
                    else if (GJDATA.SX > mainx + temp)
                        kuad = zhub.rZhu;


                    // temp and mainx are recomputed because kuad may have changed on the line
                    // above.
                    temp = kuad.Lenght / 3;
                    mainx = kuad.X + temp;

                    // TopBreak returns a pair. The first entries, the right-hand pieces, form one
                    // GangJinC, and the second entries, the kept middle or trimmed-off parts, form
                    // another. Null entries are skipped, and each group only becomes an entity
                    // when it is non-empty.
                    List<GangJin> newlist = new List<GangJin>();
                    List<GangJin> newlist2 = new List<GangJin>();
                    foreach (var i in (entity as GangJinC).GjList)
                    {
                        GangJin gj = i;
                        GangJin[] temps = TopBreak(gj, temp, mainx);
                        if (temps[0] != null)
                        {
                            LiangGC.ListGJ.Add(temps[0]);
                            newlist.Add(temps[0]);
                        }
                        if (temps[1] != null)
                        {
                            LiangGC.ListGJ.Add(temps[1]);
                            newlist2.Add(temps[1]);
                        }
                    }
                    if (newlist.Count > 0)
                    {
                        var gjc = new GangJinC(newlist);
                        LiangGC.ListGJCeShi.Add(gjc);
                        AddEntity(gjc);
                    }
                    if (newlist2.Count > 0)
                    {
                        var gjc = new GangJinC(newlist2);
                        LiangGC.ListGJCeShi.Add(gjc);
                        AddEntity(gjc);
                    }
                }
            }

            else if (px > zhux && px <= zhux + zhub.Lenght)
            {
                // Inside the span, one looked-up layer takes the YaoJinBreak path. Its FristSJZ
                // and DaJie list are computed once from GJDATA at the span midpoint (zhux 6000 and
                // Lenght 500 give 6250) and shared by all members.
                if (entity.Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(3486))
                {
                    if (zhub.lZhu == null || zhub.rZhu == null)
                        return;
                    var rt = calcJBZJ(GJDATA, zhux + zhub.Lenght / 2);
                    List<GangJin> newlist = new List<GangJin>();
                    foreach (var i in (entity as GangJinC).GjList)
                    {
                        GangJin gj = i;
                        newlist.Add(YaoJinBreak(gj, zhub, zhux, rt));
                        LiangGC.ListGJ.Add(newlist.Last());
                    }
                    if (newlist.Count > 0)
                    {
                        var gjc = new GangJinC(newlist);
                        LiangGC.ListGJCeShi.Add(gjc);
                        AddEntity(gjc);
                    }
                }
                else
                {
                    // Other layers use the same start and end refusal as above, then BomBreak.
                    if (zhux < GJDATA.SX && zhux + zhub.Lenght > GJDATA.SX ||
                            zhux < GJDATA.EX && zhux + zhub.Lenght > GJDATA.EX)
                        return;
                    List<GangJin> newlist = new List<GangJin>();
                    foreach (var i in (entity as GangJinC).GjList)
                    {
                        GangJin gj = i;
                        newlist.Add(BomBreak(gj, zhub, zhux));
                        LiangGC.ListGJ.Add(newlist.Last());
                    }
                    if (newlist.Count > 0)
                    {
                        var gjc = new GangJinC(newlist);
                        LiangGC.ListGJCeShi.Add(gjc);
                        AddEntity(gjc);
                    }
                }
            }
            else
            {
                // Outside the span, when the first condition does not hold, each member is cut
                // straight at px with no anchorage. The new GangJinC is moved down by 50 in Y so
                // it does not sit on the original.
                List<GangJin> newlist = new List<GangJin>();
                foreach (var i in (entity as GangJinC).GjList)
                {
                    GangJin gj = i;
                    newlist.Add(ModBreak(gj, px));
                    LiangGC.ListGJ.Add(newlist.Last());
                }
                if (newlist.Count > 0)
                {
                    var gjc = new GangJinC(newlist);
                    LiangGC.ListGJCeShi.Add(gjc);
                    gjc.Y -= 50;
                    AddEntity(gjc);
                }
            }
        }
        /// <summary>
        /// Follows CeShi for one GangJin, GJDATA, and has no YaoJinBreak branch. Each resulting
        /// piece becomes its own GangJinF with the original entity's Y, and a null BomBreak or
        /// ModBreak result adds nothing.
        /// </summary>
        private void FuShi(Entity entity, ZhuData zhub)
        {

            GangJin GJDATA = (entity as GangJinF).GJDATA;
            double zhux = zhub.X;
            if (entity.Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(3494) &&
                !LiangGC.setting.isJichuliang || LiangGC.setting.LType == BeamStyle.D ||
                entity.Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(3504) && LSettingFunc.isJcl)
            {
                if (px > zhux && px <= zhux + zhub.Lenght)
                {
                    if (zhub.lZhu == null || zhub.rZhu == null)
                        return;
                    if (zhux < GJDATA.SX && zhux + zhub.Lenght > GJDATA.SX ||
                        zhux < GJDATA.EX && zhux + zhub.Lenght > GJDATA.EX)
                        return;

                    GangJin newgj = BomBreak(GJDATA, zhub, zhux);

                    if (newgj != null)
                    {
                        LiangGC.ListGJ.Add(newgj);
                        GangJinF gkjData = new GangJinF(newgj);
                        // Copying Y keeps the new entity at the same drawing height as the one it
                        // was split from.
                        gkjData.Y = (entity as GangJinF).Y;
                        AddEntity(gkjData);
                    }
                }
                else
                {
                    KuaData kuad = null;
                    double temp = 0, mainx = 0;
                    if (px > zhux + zhub.Lenght && zhub.rZhu != null)
                    {
                        kuad = zhub.rZhu;
                        temp = kuad.Lenght / 3;
                        mainx = temp + kuad.X;

                        if (zhub.lZhu != null && (GJDATA.EX < mainx && GJDATA.SX > zhux - zhub.lZhu.Lenght / 3) ||
                            zhub.lZhu == null && GJDATA.EX < mainx || GJDATA.SX > mainx && GJDATA.EX < mainx + temp)
                        {
                            MessageBox.Show(eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(3514) + GJDATA.Layer +
                                eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(3522));
                            return;
                        }
                    }
                    else if (px <= zhux && zhub.lZhu != null)
                    {
                        kuad = zhub.lZhu;
                        temp = kuad.Lenght / 3;
                        mainx = temp + kuad.X;

                        if (zhub.rZhu == null && GJDATA.EX <= mainx ||
                            GJDATA.SX > mainx && GJDATA.EX < mainx + temp ||
                            GJDATA.SX > mainx + temp && GJDATA.EX < kuad.X + kuad.Lenght ||
                            (zhub.rZhu != null && GJDATA.SX > mainx + temp && GJDATA.EX < zhub.rZhu.X + zhub.rZhu.Lenght / 3) ||
                            zhub.rZhu == null && GJDATA.SX > mainx + temp)
                        {
                            MessageBox.Show(eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(3534) + GJDATA.Layer +
                                eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(3542));
                            return;
                        }
                    }

                    if (GJDATA.EX < mainx)
                        kuad = zhub.lZhu;
                    else if (GJDATA.SX > mainx + temp)
                        kuad = zhub.rZhu;


                    temp = kuad.Lenght / 3;
                    mainx = kuad.X + temp;
                    // The original GJDATA is trimmed in place. Either returned entry can be null,
                    // and each non-null one becomes a separate GangJinF.
                    GangJin[] temps = TopBreak(GJDATA, temp, mainx);
                    if (temps[0] != null)
                    {
                        LiangGC.ListGJ.Add(temps[0]);
                        GangJinF gkjData = new GangJinF(temps[0]);
                        gkjData.Y = (entity as GangJinF).Y;
                        AddEntity(gkjData);
                    }
                    if (temps[1] != null)
                    {
                        LiangGC.ListGJ.Add(temps[1]);
                        GangJinF gkjData = new GangJinF(temps[1]);
                        gkjData.Y = (entity as GangJinF).Y;
                        AddEntity(gkjData);
                    }
                }
            }
            else if (px > zhux && px <= zhux + zhub.Lenght)
            {
                if (zhux < GJDATA.SX && zhux + zhub.Lenght > GJDATA.SX ||
                            zhux < GJDATA.EX && zhux + zhub.Lenght > GJDATA.EX)
                    return;

                GangJin newgj = BomBreak(GJDATA, zhub, zhux);

                if (newgj != null)
                {
                    LiangGC.ListGJ.Add(newgj);
                    GangJinF gkjData = new GangJinF(newgj);
                    gkjData.Y = (entity as GangJinF).Y;
                    AddEntity(gkjData);
                }
            }
            else
            {
                // Same straight cut at px as the GangJinC branch, with the new piece lowered by
                // 50.
                GangJin newgj = ModBreak(GJDATA, px);
                if (newgj != null)
                {
                    LiangGC.ListGJ.Add(newgj);
                    GangJinF gkjData = new GangJinF(newgj);
                    gkjData.Y = (entity as GangJinF).Y;
                    gkjData.Y -= 50;
                    AddEntity(gkjData);
                }
            }
        }
        /// <summary>
        /// Splits gj across the span. gj ends at zhux + laelen and newgj starts at zhux + Lenght -
        /// laelen, so both overlap the span by laelen. Example: zhux 6000, Lenght 500 and laelen
        /// 400 give gj.EX 6400 and newgj.SX 6100. A hook is then applied to any end that runs more
        /// than 25 past the opposite face.
        /// </summary>
        private GangJin BomBreak(GangJin gj, ZhuData zhub, double zhux)
        {
            // When DJjzbIsSame is positive, the segment between DaJie positions that holds zhux
            // decides jzb. Segment 0 keeps FristSJZ, and segment i uses the rsjz of DaJie i-1.
            int count = gj.DJjzbIsSame();
            JB_ZJ_B jzb = gj.FristSJZ;
            if (count > 0)
            {
                double item = gj.SX;
                double dajie = 0;
                for (var i = 0; i <= gj.ListDaJie.Count; i++)
                {
                    dajie = gj.getX(i + 1);
                    if (zhux > item && zhux < dajie)
                    {
                        if (i == 0)
                        {
                            break;
                        }
                        jzb = gj.ListDaJie[i - 1].rsjz;
                        break;
                    }
                    item = dajie;
                }
            }

            #region 计算右侧锚固的长度
            // lbaohu comes from GetLaeBaoHu with a flag chosen by layer. laelen comes from BLaeLen
            // for one layer and from TLaeLen otherwise. The last argument is true when the ZhuData
            // lacks a neighbour on either side.
            double lbaohu = 0;
            double laelen = 0;

            if (gj.Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(3554) ||
                gj.Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(3562))
                lbaohu = LSettingFunc.GetLaeBaoHu(zhub.Lenght, 1);
            if (gj.Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(3572))
                lbaohu = LSettingFunc.GetLaeBaoHu(zhub.Lenght, 0);
            if (gj.Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(3582))
                lbaohu = LSettingFunc.GetLaeBaoHu(zhub.Lenght, LSettingFunc.isJcl ? 1 : 0);
            if (gj.Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(3592))
            {
                KuaData id = null;
                if (zhub.rZhu == null)
                {
                    id = zhub.lZhu;
                }
                else if (zhub.lZhu == null)
                {
                    id = zhub.rZhu;
                }
                else
                {
                    // With both neighbours, the KuaData on the longer side of gj is used. Example:
                    // SX 0, EX 9000 and zhub.X 6000 give 6000 > 3000, so the left one is used.
                    if (zhub.X - gj.SX > gj.EX - zhub.X)
                    {
                        id = zhub.lZhu;
                    }
                    else
                        id = zhub.rZhu;
                }

                laelen = LSettingFunc.BLaeLen(id, zhub.Lenght, jzb, false, zhub.lZhu == null || zhub.rZhu == null);
            }
            else
                laelen = LSettingFunc.TLaeLen(zhub.Lenght, jzb, zhub.lZhu == null || zhub.rZhu == null);
            #endregion

            KuaData kr = zhub.rZhu, kl = zhub.lZhu;
            // Guarantees at least two JinPoint entries from SX and EX, so the first and last
            // points can be moved below.
            if (gj.GJPS == null || gj.GJPS.Count == 0)
            {
                gj.GJPS = new List<JinPoint>();
                gj.GJPS.Add(new JinPoint(gj.SX, gj.Y1, gj.Z));
                gj.GJPS.Add(new JinPoint(gj.EX, gj.Y1, gj.Z));
            }
            // newgj is built from gj before gj's end fields change.
            GangJin newgj = new GangJin(gj, true);
            gj.EX = (zhux + laelen);
            gj.eLenCount = 0;
            gj.ELen = null;
            // Points beyond the far face are dropped only when there are more than two, so a
            // straight two-point line keeps both ends. The last point then moves to the new EX,
            // and Y2 and Z1 follow it.
            if (gj.GJPS.Count > 2)
                gj.GJPS.RemoveAll(jp => jp.X >= zhux + zhub.Lenght);
            var gj2jp = gj.GJPS[gj.GJPS.Count - 1];
            gj2jp.X = gj.EX;
            gj.GJPS[gj.GJPS.Count - 1] = gj2jp;
            gj.Y2 = gj2jp.Y;
            gj.Z1 = gj2jp.Z;

            newgj.SX = zhux + zhub.Lenght - laelen;
            newgj.sLenCount = 0;
            newgj.SLen = null;
            // Mirror for newgj: points before the far face are dropped, and the first point is
            // moved to the new SX.
            if (newgj.GJPS.Count > 2)
                newgj.GJPS.RemoveAll(jp => jp.X < zhux + zhub.Lenght);
            var newjp = newgj.GJPS[0];
            newjp.X = newgj.SX;
            newgj.GJPS[0] = newjp;
            newgj.Y1 = newjp.Y;
            newgj.Z = newjp.Z;

            // Applies the end hook to one piece, where isN means the start of newgj. The old
            // laelen goes to b11442 and laelen becomes Lenght - lbaohu. Because laelen is
            // captured, a second call sees that new value as b11442. f16 marks the side with no
            // KuaData.
            Action<GangJin, bool> temp = (fgj, isN) =>
            {
                bool f16 = false;
                double b11442 = laelen;
                laelen = zhub.Lenght - lbaohu;
                if (isN && zhub.lZhu == null)
                    f16 = true;
                else if (!isN && zhub.rZhu == null)
                    f16 = true;
                long wogkc = 0;

                if (fgj.Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(13282))
                {
                    LSettingFunc.BWanGou(fgj, jzb, zhub, ref laelen, b11442, f16 && gj.CengShu != 1, !isN);
                }
                else
                {

                    // For layers other than the looked-up one, TWanGou gives the hook value stored
                    // as {2, ±1, wogkc}. The end is placed lbaohu inside the face: newgj.SX = zhux
                    // + lbaohu, or gj.EX = zhux + Lenght - lbaohu.
                    wogkc = LSettingFunc.TWanGou(jzb, zhub, laelen, b11442, gj.CengShu, f16, !isN);

                    if (isN)
                    {
                        newgj.SLen = new long[] { 2, 1, wogkc };
                        newgj.SX = zhux + lbaohu;
                    }
                    else
                    {
                        gj.ELen = new long[] { 2, -1, wogkc };
                        gj.EX = zhux + zhub.Lenght - lbaohu;
                    }
                }
            };

            // The right end is hooked only when a right KuaData exists, gj's end point (Y2, Z1) is
            // not within its section, and EX passes the far face by more than 25.
            if (kr != null)
            {
                if (!kr.IsInDuanMian(new Point2D(gj.Y2, gj.Z1, 0)))
                {
                    if (gj.EX > zhux + zhub.Lenght + 25)
                        temp(gj, false);
                }
            }

            // The left end of newgj is hooked when it starts more than 25 before zhux and its
            // start point is outside the left KuaData section.
            if (newgj.SX < zhux - 25)
            {
                if (kl != null)
                    if (!kl.IsInDuanMian(new Point2D(newgj.Y1, newgj.Z, 0)))
                        temp(newgj, true);
            }

            // An unhooked end is lengthened by lae_qz_fujia while its offset from zhub.X stays
            // within Lenght - 25. Example: X 6000, Lenght 500, EX 6400 and an extra of 50 give 450
            // ≤ 475, so EX becomes 6450.
            if (gj.eLenCount == 0)
            {
                if (gj.EX - zhub.X + LiangGC.setting.lae_qz_fujia.ToInt() <= (zhub.Lenght - 25))
                {
                    gj.EX += LiangGC.setting.lae_qz_fujia.ToInt();
                }
            }
            if (newgj.sLenCount == 0)
            {
                // For newgj the offset from the far face is usually negative. Example: SX 6100
                // gives -400 + 50 ≤ 475, so SX becomes 6050.
                if (newgj.SX - (zhub.X + zhub.Lenght) + LiangGC.setting.lae_qz_fujia.ToInt() <= (zhub.Lenght - 25))
                {
                    newgj.SX -= LiangGC.setting.lae_qz_fujia.ToInt();
                }
            }
            // calcJBZJ at gj's new end gives the JB_ZJ_B in force there and the DaJie beyond it in
            // descending order. Adding them from the back restores ascending order on newgj.
            var rt = calcJBZJ(gj, gj.EX);
            newgj.FristSJZ = rt.Item1;
            newgj.ListDaJie = new List<DaJie>();
            if (rt.Item2.Count > 0)
            {
                for (var i = rt.Item2.Count; i > 0; i--)
                {
                    newgj.Add(rt.Item2[i - 1]);
                }
            }
            return newgj;
        }

        /// <summary>
        /// Cuts gj inside the span for the YaoJin case. Both lZhu and rZhu are dereferenced, which
        /// relies on the caller's null check. gj's end is set from the left KuaData's YaoJin, and
        /// newgj's start from the right one's.
        /// </summary>
        private GangJin YaoJinBreak(GangJin gj, ZhuData zhub, double zhux, Tuple<JB_ZJ_B, List<DaJie>> rt)
        {
            GangJin newgj = new GangJin(gj, true);

            KuaData kl = zhub.lZhu;
            KuaData kr = zhub.rZhu;

            var yj = kl.YaoJin;
            JB_ZJ_B jb_zj = gj.FristSJZ;
            var temp = LSettingFunc.GetYaoJinSet(yj.N ? 2 : 1, jb_zj);
            // _zhux is the span's left edge plus the GetYaoJinSet length, chosen by the left
            // YaoJin.N flag and gj's FristSJZ.
            var _zhux = zhux + temp;

            gj.EX = _zhux;
            gj.ELen = null;
            gj.eLenCount = 0;
            // If that end passes the far face and gj's start point is outside the right KuaData
            // section, the end is pulled back to the face minus cover, and ELen is given the {-2,
            // -1, ...} form.
            if (_zhux > zhux + zhub.Lenght && !kr.IsInDuanMian(new Point2D(gj.Y1, gj.Z, 0)))
            {
                gj.EX = zhux + zhub.Lenght - LSettingFunc.GetLaeBaoHu(zhub.Lenght, 1);
                gj.ELen = new long[] { -2, -1, (long)LSettingFunc.GetYaoJinSet(0, jb_zj) };
            }
            gj.Update();

            newgj.Y1 = gj.Y1;
            newgj.Y = gj.Y;
            yj = kr.YaoJin;
            // The right piece's JB_ZJ_B is built from the right KuaData YaoJin, not from gj.
            jb_zj = new JB_ZJ_B(yj.JB, yj.ZJ, false);
            temp = LSettingFunc.GetYaoJinSet(yj.N ? 2 : 1, jb_zj);
            newgj.SLen = null;
            newgj.sLenCount = 0;
            newgj.SX = kr.X - temp;
            // Mirror on the left: a start before zhux, outside the left section, moves to zhux
            // plus cover with a {-2, 1, ...} SLen.
            if (newgj.SX < zhux && !kl.IsInDuanMian(new Point2D(gj.Y1, gj.Z, 0)))
            {
                newgj.SX = zhux + LSettingFunc.GetLaeBaoHu(zhub.Lenght, 1);
                newgj.SLen = new long[] { -2, 1, (long)LSettingFunc.GetYaoJinSet(0, jb_zj) };
            }

            // Same lae_qz_fujia extension rule as in BomBreak.
            if (gj.eLenCount == 0)
            {
                if (gj.EX - zhub.X + LiangGC.setting.lae_qz_fujia.ToInt() <= (zhub.Lenght - 25))
                {
                    gj.EX += LiangGC.setting.lae_qz_fujia.ToInt();
                }
            }
            if (newgj.sLenCount == 0)
            {
                if (newgj.SX - (zhub.X + zhub.Lenght) + LiangGC.setting.lae_qz_fujia.ToInt() <= (zhub.Lenght - 25))
                {
                    newgj.SX -= LiangGC.setting.lae_qz_fujia.ToInt();
                }
            }
            // rt was computed by the caller at the span midpoint, so every member of a GangJinC
            // gets the same starting FristSJZ and DaJie list.
            newgj.FristSJZ = rt.Item1;
            newgj.ListDaJie = new List<DaJie>();
            if (rt.Item2.Count > 0)
            {
                for (var i = rt.Item2.Count; i > 0; i--)
                {
                    newgj.Add(rt.Item2[i - 1]);
                }
            }
            return newgj;
        }

        /// <summary>
        /// llen3 is where the middle third of len3 starts. Example: llen3 8500 and len3 2000 with
        /// gj 7000 to 12000 give gj 7000 to 8500 and newgj 10500 to 12000. With Shift, oldgj is
        /// 8500 to 10500. The result is {newgj, oldgj}, and either may be null.
        /// </summary>
        private GangJin[] TopBreak(GangJin gj, double len3, double llen3)
        {
            GangJin newgj = null;
            GangJin oldgj = null;

            if (gj.SX <= llen3 && gj.EX > (llen3 + len3))
                newgj = new GangJin(gj, true);
            if (newgj != null)
            {
                // Computed from gj's DaJie before gj.EX is moved.
                var item3 = calcJBZJ(gj, llen3 + len3);

                gj.ELen = null;
                gj.eLenCount = 0;
                gj.EX = llen3;

                newgj.SX = llen3 + len3;
                newgj.SLen = null;
                newgj.sLenCount = 0;
                newgj.Y1 = gj.Y1;
                newgj.Y = gj.Y;

                newgj.FristSJZ = item3.Item1;
                newgj.ListDaJie = new List<DaJie>();
                if (item3.Item2.Count > 0)
                {
                    for (var i = item3.Item2.Count; i > 0; i--)
                    {
                        newgj.Add(item3.Item2[i - 1]);
                    }
                }

                if (isShift)
                {
                    // oldgj is made after gj.EX becomes llen3, and it covers the gap between the
                    // two pieces with its end lengths cleared.
                    oldgj = new GangJin(gj, false);
                    oldgj.SX = gj.EX;
                    oldgj.EX = newgj.SX;
                    oldgj.SLen = null;
                    oldgj.ELen = null;
                    oldgj.Update();
                }

                gj.Update();
                newgj.Update();
            }
            else if (gj.SX > llen3)
            {
                // A piece starting after llen3 keeps its part after the middle third. With Shift,
                // oldgj returns its original start up to the new start, and without Shift nothing
                // extra is returned.
                oldgj = new GangJin(gj, false);
                gj.SX = llen3 + len3;
                var item3 = calcJBZJ(gj, llen3 + len3);

                gj.FristSJZ = item3.Item1;
                gj.ListDaJie = new List<DaJie>();
                // Update runs before the DaJie list is refilled here, unlike in the two-piece
                // case.
                gj.Update();
                if (item3.Item2.Count > 0)
                {
                    for (var i = item3.Item2.Count; i > 0; i--)
                    {
                        gj.Add(item3.Item2[i - 1]);
                    }
                }

                if (isShift)
                {
                    oldgj.EX = gj.SX;
                    oldgj.SLen = null;
                    oldgj.ELen = null;
                    oldgj.Update();
                }
                else
                {
                    oldgj = null;
                }
            }
            else if (gj.EX > (llen3))
            {
                // A piece that only runs past llen3 is cut back to llen3. With Shift, oldgj keeps
                // the part from llen3 to the original end.
                oldgj = new GangJin(gj, false);
                gj.EX = llen3;
                gj.Update();

                if (isShift)
                {
                    oldgj.SX = gj.EX;
                    oldgj.SLen = null;
                    oldgj.ELen = null;
                    oldgj.Update();
                }
                else
                {
                    oldgj = null;
                }
            }
            return new GangJin[2] { newgj, oldgj };
        }

        /// <summary>
        /// Plain cut at x with both cut ends left without end lengths. newgj comes from gj.Copy
        /// before gj is changed. Its FristSJZ and DaJie come from calcJBZJ on gj after its end
        /// moves to x.
        /// </summary>
        private GangJin ModBreak(GangJin gj, double x)
        {
            var newgj = gj.Copy();
            gj.EX = x;
            gj.ELen = null;
            var item3 = calcJBZJ(gj, x);

            newgj.SX = x;
            newgj.SLen = null;
            newgj.FristSJZ = item3.Item1;
            newgj.ListDaJie = new List<DaJie>();
            if (item3.Item2.Count > 0)
            {
                for (var i = item3.Item2.Count; i > 0; i--)
                {
                    newgj.Add(item3.Item2[i - 1]);
                }
            }
            return newgj;
        }
        /// <summary>
        /// Walks DaJie from last to first. Each one at or beyond x is collected, and the first one
        /// before x gives jzb3 from its rsjz and stops the walk. If none lies before x, jzb3 stays
        /// FristSJZ.
        /// </summary>
        private Tuple<JB_ZJ_B, List<DaJie>> calcJBZJ(GangJin gj, double x)
        {
            JB_ZJ_B jzb3 = gj.FristSJZ;
            List<DaJie> ds = new List<DaJie>();
            int count3 = gj.ListDaJie.Count;
            if (count3 > 0)
            {
                double dajie = 0;
                for (var i = (count3); i > 0; i--)
                {
                    dajie = gj.getX(i);
                    if (dajie < x)
                    {
                        jzb3 = gj.ListDaJie[i - 1].rsjz;

                        if (ds.Count > 0)
                        {
                            DaJie d = ds[ds.Count - 1];
                            // The nearest collected DaJie has its x reduced by the distance from
                            // the previous DaJie to the cut. Example: positions 3000 and 7000 with
                            // x 5000 turn d.x 4000 into 2000.
                            d.x = Math.Abs(d.x - Math.Abs(dajie - x));
                            ds[ds.Count - 1] = d;
                        }
                        break;
                    }
                    if (i == 1)
                    {
                        DaJie d = gj.ListDaJie[i - 1];
                        // When even the first DaJie lies at or beyond x, its x becomes its
                        // distance from the cut plus its length. Example: position 3000, x 2000
                        // and length 100 give 1100.
                        d.x = Math.Abs(Math.Abs(dajie - x) + d.length);
                        ds.Add(d);
                    }
                    else
                    {
                        ds.Add(gj.ListDaJie[i - 1]);
                    }
                }
            }
            return new Tuple<JB_ZJ_B, List<DaJie>>(jzb3, ds);
        }

        public BreakTool() : base()
        {
            // Shift mode starts off for each new tool.
            isShift = false;
        }
    }
}
