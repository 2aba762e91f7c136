/*
 * Runs a two-click tool: the first left click picks a GangJinC or GangJinF entity, and the X of
 * the second click moves one end of its GangJin data past the ZhuData in LiangGC.Liang.ZhuList
 * whose X is nearest. When the click lies right of EX, the end (EX, ELen) is rewritten; otherwise
 * the start (SX, SLen) is rewritten. Layer G7 clicked at or outside that ZhuData is placed by
 * thirds of a neighbouring KuaData, and every other case goes through calc, which derives lengths
 * from LSettingFunc. The picked entity lives in Obj between clicks and is released after the edit,
 * on right click or on Escape.
 */
using System;
using System.Linq;
using Cherry;
using Bamboo;
using Seltetix;
using System.Windows.Forms;

namespace Code
{
    public class ExtendTool : Cherry.ToolBase
    {

        /// <summary>
        /// The entity picked by the first click; null means the tool waits for a pick, and non-null
        /// means the next click sets the new end.
        /// </summary>
        private Entity Obj;

        /// <summary>
        /// Starts with no selection and shows the first prompt.
        /// </summary>
        public override void Initialization()
        {
            Doc.Selections = null;
            Doc.CoomString = "掉头";
            Doc.CursorV = 1;
        }

        public override void LMouseDown(int x, int y)
        {
            // A click on empty space while nothing is held does nothing.
            Entity CurSelect = Doc.AloneSelect(x, y);
            if (CurSelect == null && Obj == null) return;

            // Only GangJinC or GangJinF can be held; any other entity clicked first falls into the
            // else branch and returns there, because Obj is still null.
            if ((CurSelect is GangJinC || CurSelect is GangJinF) && Obj == null)
            {
                Obj = CurSelect;

                Doc.CoomString ="掉头终点";
            }
            else
            {
                if (Obj == null) return;

                double px = Doc.MousePoint.X;
                // Picks the ZhuData whose X is closest to the click, the first in list order on a
                // tie; Min throws if ZhuList is empty. Example: X values 0 and 6000 with a click
                // at 4000 give distances 4000 and 2000, so the second is chosen.
                double za = LiangGC.Liang.ZhuList.Min(t => Math.Abs(t.X - px));
                ZhuData zhu = LiangGC.Liang.ZhuList.Where(zhu => Math.Abs(zhu.X - px) == za).ToList()[0]; ;


                // Outside layer P5, the click must fall in [X, X+Lenght) of that ZhuData, or a
                // message is shown and nothing changes.
                if (Obj.Layer != "P5" && ( px < zhu.X || px >= zhu.X + zhu.Lenght))
                {
                    System.Windows.Forms.MessageBox.Show(Obj.Layer+ "不支持掉头，建议从另一端开始");
                    return;
                }

                // The undo snapshot is taken before any GangJin field is written.
                UndoClass.AddUndo();

                GangJin gj = null;
                bool isAloneEnt = true;

                // GangJinC is a group whose shared data is gjData; GangJinF is treated as a single
                // entity whose data is GJDATA.
                if (Obj is GangJinC)
                {
                    gj = (Obj as GangJinC).gjData;
                    isAloneEnt = false;
                }
                else if (Obj is GangJinF)
                    gj = (Obj as GangJinF).GJDATA;

                // A click between SX and EX is beyond neither end, so nothing moves.
                if (gj.EX > px && px >= gj.SX) return;

                bool isR = false;
                if (px> gj.EX) isR = true;
                // For G7 the left neighbour lZhu is used, switched to rZhu when the click is past
                // the right edge of the ZhuData.
                if (gj.Layer == "G7" &&( px <= zhu.X || px > zhu.X + zhu.Lenght))
                {
                    var zz = zhu.lZhu;
                    

                    if (isR) {
                        gj.ELen = null;
                        if (px > zhu.X + zhu.Lenght) zz = zhu.rZhu;
                        // In the first third of zz the end sits at zz.X plus the extension length
                        // for CengShu capped at 3; otherwise at two thirds of zz plus
                        // GetJiaLiJinLen of the last ListDaJie rsjz, or of FristSJZ when ListDaJie
                        // is empty. Example: zz.X 1000 and Lenght 6000 with a click at 2500 (below
                        // 3000) takes the first rule.
                        if (px < zz.X + zz.Lenght/3) gj.EX = zz.X + LSettingFunc.GetLiangYanShenChangDu(gj.CengShu > 3 ? 3 : gj.CengShu, zhu.MaxLenght);
                        else gj.EX = zz.X + zz.Lenght / 3 * 2 + LSettingFunc.GetJiaLiJinLen(gj.ListDaJie.Count > 0 ? gj.ListDaJie[gj.ListDaJie.Count - 1].rsjz : gj.FristSJZ);
                    } else
                    {
                       
                        gj.SLen = null;
                        if (px > zhu.X + zhu.Lenght) zz = zhu.rZhu;
                        var len = zz.Lenght / 3;
                        // The start depends on which third of zz holds the click: the first third
                        // puts SX at one third, the middle puts it at zz.X plus the extension
                        // minus GetJiaLiJinLen, and the last puts it at the far edge minus the
                        // extension.
                        if (px < zz.X + len) {
                            gj.SX = zz.X + len;
                        } else if (px >= zz.X + len && px < zz.X+ len*2)
                        {
                            gj.SX = zz.X + LSettingFunc.GetLiangYanShenChangDu(gj.CengShu > 3 ? 3 : gj.CengShu, zhu.MaxLenght) - LSettingFunc.GetJiaLiJinLen(gj.ListDaJie.Count > 0 ? gj.ListDaJie[gj.ListDaJie.Count - 1].rsjz : gj.FristSJZ);
                       

                        } else
                        {
                            gj.SX = zz.X + zz.Lenght - LSettingFunc.GetLiangYanShenChangDu(gj.CengShu > 3 ? 3 : gj.CengShu, zhu.MaxLenght);
                        }
                    }
                }
                else
                    calc(gj, zhu, isR);

                if (!isAloneEnt)
                {
                    var gc = Obj as GangJinC;
                    // Both the start and the end are copied to group members.
                    foreach (GangJin g in gc.GjList)
                    {
                        g.ELen = gj.ELen;
                        g.EX = gj.EX;
                        g.SLen = gj.SLen;
                        g.SX = gj.SX;

                    }

                    // Created runs only after every member is updated, so the group is rebuilt
                    // from the new values.
                    gc.Created();
                }
                else {
                    // The single-entity path calls ReCeShi before rebuilding the entity.
                    LiangGC.ReCeShi();
                    var gc = Obj as GangJinF;
                    gc.Created();
                }
                    

                // The prompt is reset and Obj released, so the next click starts a new pick.
                Doc.CoomString = "掉头起点";

                Obj = null;

                Doc.DPaint();
            }
        }

        /// <summary>
        /// Places the moved end from an anchor length: G4 uses TLaeLen, G8 uses BLaeLen, and the
        /// rest use YLaeLen with the neighbour's YaoJin. If the anchor does not fit, the end is set
        /// bhc inside the far side, with an optional hook array; otherwise it is set anchorLen into
        /// the ZhuData.
        /// </summary>
        private void calc(GangJin gj, ZhuData zhub, bool isR)
        {
            var jzb = gj.ListDaJie.Count > 0? gj.ListDaJie[gj.ListDaJie.Count - 1].rsjz: gj.FristSJZ;

            var bhc = (double)0;
            var anchorLen = (double)0;
            var laeLen = (double)0;

            if (gj.Layer == "G1" || gj.Layer == "G3") bhc = LSettingFunc.GetLaeBaoHu(zhub.Lenght, 1);
            if (gj.Layer == "G2") bhc = LSettingFunc.GetLaeBaoHu(zhub.Lenght, 0);
            if (gj.Layer == "G5") bhc = LSettingFunc.GetLaeBaoHu(zhub.Lenght, LSettingFunc.isJcl ? 1 : 0);
            var type = LiangGC.Liang.jzbz.lType;
            // st is true when the ZhuData lacks a neighbour on either side.
            var st = zhub.rZhu == null || zhub.lZhu == null;

          
            KuaData kuaData = null;
            // Moving the end uses the left neighbour, and moving the start uses the right one.
            if (isR) kuaData = zhub.lZhu;
            else kuaData = zhub.rZhu;
            if (gj.Layer == "G4")
            {
               anchorLen = LSettingFunc.TLaeLen(zhub.Lenght,gj.FristSJZ, st);
            }
            else if (gj.Layer == "G8")
            {
                anchorLen = LSettingFunc.BLaeLen(kuaData,zhub.Lenght,gj.FristSJZ,false, st);
            }
            else
            {
                var yj = kuaData.YaoJin;
                anchorLen = LSettingFunc.YLaeLen(zhub, gj.FristSJZ, yj);
            }


            // Example: Lenght 600 with anchorLen 620 exceeds 575, so when rZhu is null or (Y1, Z)
            // lies in kuaData, the bent branch is taken instead of a straight anchor.
            if ((zhub.rZhu == null || kuaData.IsInDuanMian(new Point2D(gj.Y1, gj.Z, 0))) && anchorLen > zhub.Lenght - 25)
             {
                long WanGou = 0;
               
                KuaData kd = null;
               
                if (kd == null) kd = zhub.lZhu;

                // Writes the end from laeLen; with WanGou below 1, laeLen is reset to Lenght minus
                // bhc and no array is written. Otherwise the array holds twice the type, a side
                // sign (-1 end, 1 start) and WanGou.
                Action<int> act = delegate (int type)
                {
                    if (WanGou < 1) {
                     laeLen = zhub.Lenght - bhc;
                    }

                    if (isR)
                    {
                            if (WanGou > 0) gj.ELen =new long[] { 2 * type, -1, WanGou };
                            gj.EX = zhub.X + laeLen;
                    }
                    else
                    {
                        if (WanGou > 0) gj.SLen = new long[] { 2 * type, 1, WanGou };

                        gj.SX = zhub.X + zhub.Lenght - laeLen;
                    }
                };

                
                // Example for G5 without isJcl: Lenght 600, bhc 30, CengShu 2 and a setback of 25
                // give laeLen 545 before TWanGou.
                if (gj.Layer == "G5" && !LiangGC.setting.isJichuliang)
                {
                    if (LSettingFunc.isJcl)
                    {
                        laeLen = zhub.Lenght - bhc;
                        if (gj.CengShu > 1 && (zhub.rZhu == null || zhub.lZhu == null)) WanGou = 0; else WanGou = LSettingFunc.GetWanGou(jzb, true);
                    }
                    else
                    {
                        laeLen = zhub.Lenght - bhc - (gj.CengShu - 1) * LiangGC.setting.top_duopai_suojin;
                        WanGou = LSettingFunc.TWanGou(jzb, zhub, laeLen, anchorLen, gj.CengShu, st, isR);
                    }
            

                    act.Invoke(1);

                }
                else 
                if (gj.Layer == "G6")
                {
                    // G6 sets each extra layer back by bottom_duopai_suojin and passes laeLen by
                    // ref to BWanGou; this branch writes neither SX/EX nor an array.
                    laeLen = zhub.Lenght - bhc - (gj.CengShu - 1) * LiangGC.setting.bottom_duopai_suojin;
                    LSettingFunc.BWanGou(gj, gj.FristSJZ, zhub,ref laeLen, anchorLen, (st && gj.CengShu != 1), isR);
                 }
                else
                {


                    // Other layers take WanGou from YWanGou and mark the array with -2.
                    WanGou = (int)LSettingFunc.YWanGou(kuaData, gj.FristSJZ);

                if (isR)
                    {
                        if (WanGou > 0) gj.ELen = new long[] { -2, -1, WanGou };
                        gj.EX = zhub.X + zhub.Lenght - bhc;
                    }
                    else
                    {
                        if (WanGou > 0) gj.SLen = new long[] { -2, 1, WanGou };

                        gj.SX = zhub.X + bhc;
                    }
                }

            }
            else
            {
                // Straight anchor measured from the side the bar enters. Example: X 1000, Lenght
                // 600 and anchorLen 400 give EX 1400 or SX 1200.
                if (isR) gj.EX = zhub.X + anchorLen; else gj.SX = zhub.X + zhub.Lenght - anchorLen;

              
            }

        }

       

        /// <summary>
        /// Right click cancels: it drops the held entity and the selection, ends the tool and
        /// repaints.
        /// </summary>
        public override void RMouseDown(int x, int y)
        {
            Obj = null;
            Doc.Selections = null;
            Doc.Tool =null;
            Doc.DPaint();
        }

        public override void KeyUp(KeyEventArgs e)
        {
          
            // Escape cancels the same way but does not repaint.
            if (e.KeyCode == Keys.Escape)
            {
                Obj = null;
                Doc.Selections=null;
                Doc.Tool =null;
            }
        }

      
    }
}
