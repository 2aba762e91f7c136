/*
 * Resets the anchorage at one end of a GangJin after a single left click inside a ZhuData span.
 * The end nearer the click is chosen, and GetDuanBuType for that end picks the path: magnitudes
 * below 2 go to calc, which sets a hooked end bhc inside the far side, and larger ones get a
 * straight anchor from BLaeLen, TLaeLen or YLaeLen. For a GangJinC the result is copied to every
 * GjList member; the tool stays active until right click or Escape.
 */
using System;
using System.Linq;
using Cherry;
using Bamboo;
using Seltetix;
using System.Windows.Forms;

namespace Code
{
    public class ResetMGTool : Cherry.ToolBase
    {
        public override void Initialization()
        {
            Doc.CoomString = "锚固长度";
            Doc.CursorV = 1;
        }

        public override void LMouseDown(int x, int y)
        {
            // Only GangJinC and GangJinF go on; for other entities the method returns before undo
            // is recorded.
            Entity Obj = Doc.AloneSelect(x, y);
            if (Obj == null) return;

            double px = Doc.MousePoint.X;
            double za = LiangGC.Liang.ZhuList.Min(t => Math.Abs(t.X - px));
            ZhuData zhu = LiangGC.Liang.ZhuList.Where(zhu => Math.Abs(zhu.X - px) == za).ToList()[0];

            // The click must lie within [X, X+Lenght] of the nearest ZhuData, both edges included.
            if (px < zhu.X || px > zhu.X + zhu.Lenght) return;

            UndoClass.AddUndo();

            GangJin gj = null;
            bool isAloneEnt = true;

            if (Obj is GangJinC)
            {
                gj = (Obj as GangJinC).gjData;
                isAloneEnt = false;
            }
            else if (Obj is GangJinF)
            {
                gj = (Obj as GangJinF).GJDATA;

                // For a single GangJinF, ReCeShi runs before the ends are recomputed.
                LiangGC.ReCeShi();
            }
            else return;

            // The end nearer the click is reset, and a tie picks the start. Example: SX 0, EX 5000
            // and a click at 4200 compare 4200 against 800, so the end is reset.
            bool isR = Math.Abs(px - gj.SX) > Math.Abs(px - gj.EX);
            var jzb = gj.FristSJZ;
            // At the end of a bar with ListDaJie entries, the last entry's rsjz replaces FristSJZ.
            if (isR && gj.ListDaJie.Count > 0) jzb = gj.ListDaJie[gj.ListDaJie.Count - 1].rsjz;
            double bhc = 0;
            // Truncated to a whole number; the branch for larger end types overwrites it.
            double laeLen = (long)LSettingFunc.GetLae(jzb, true);

            if (gj.Layer == "G1" || gj.Layer == "G3") bhc = LSettingFunc.GetLaeBaoHu(zhu.Lenght, 1);
            if (gj.Layer == "G2") bhc = LSettingFunc.GetLaeBaoHu(zhu.Lenght, 0);
            if (gj.Layer == "G5") bhc = LSettingFunc.GetLaeBaoHu(zhu.Lenght, LSettingFunc.isJcl ? 1 : 0);

            int type = gj.GetDuanBuType(isR);

            if (Math.Abs(type) < 2)
            {
                calc(gj, zhu, isR, bhc, jzb);
            }
            else
            {
                if (gj.Layer == "G4")
                {
                    KuaData kd = null;
                    // At an edge ZhuData the only neighbour is used; otherwise the left one is
                    // used when more of the bar lies left of zhu.X than right of it.
                    if (zhu.rZhu == null) { kd = zhu.lZhu; }
                    else if (zhu.lZhu == null) { kd = zhu.rZhu; }
                    else { if (zhu.X - gj.SX > gj.EX - zhu.X) { kd = zhu.lZhu; } else kd = zhu.rZhu; }
                    laeLen = LSettingFunc.BLaeLen(kd, zhu.Lenght, jzb, false, zhu.lZhu == null || zhu.rZhu == null);
                }
                else if (gj.Layer == "G8")
                {
                    laeLen = LSettingFunc.TLaeLen(zhu.Lenght, jzb, zhu.lZhu == null || zhu.rZhu == null);
                }
                else
                {
                    KuaData kd = null;
                    if (zhu.rZhu == null) { kd = zhu.lZhu; }
                    else if (zhu.lZhu == null) { kd = zhu.rZhu; }
                    else { if (zhu.X - gj.SX > gj.EX - zhu.X) { kd = zhu.lZhu; } else kd = zhu.rZhu; }
                    var yj = kd.YaoJin;

                    laeLen = LSettingFunc.YLaeLen(zhu, jzb, yj);
                }

                if (isR)
                {
                    gj.ELen = null;
                    gj.EX = zhu.X + laeLen;
                    // The extra lae_qz_fujia is added only while the total stays at least 25 short
                    // of Lenght. Example: Lenght 600, laeLen 400 and an extra 150 give 550 ≤ 575,
                    // so EX moves 150 further.
                    if (laeLen + LiangGC.setting.lae_qz_fujia.ToInt() <= zhu.Lenght - 25)
                    {
                        gj.EX += LiangGC.setting.lae_qz_fujia.ToInt();
                    }
                }
                else
                {
                    gj.SLen = null;
                    gj.SX = zhu.X + zhu.Lenght - laeLen;
                    if (laeLen + LiangGC.setting.lae_qz_fujia.ToInt() <= zhu.Lenght - 25)
                    {
                        gj.SX -= LiangGC.setting.lae_qz_fujia.ToInt();
                    }
                }
            }

            if (!isAloneEnt)
            {
                var gc = Obj as GangJinC;
                // Both arrays and both ends are pushed to every member before the group is
                // rebuilt.
                foreach (GangJin g in gc.GjList)
                {
                    g.SLen = gj.SLen;
                    g.ELen = gj.ELen;
                    g.EX = gj.EX;
                    g.SX = gj.SX;
                }

                gc.Created();
            }
            else Obj.Created();

            Doc.DPaint();

        }

        /// <summary>
        /// Builds a hooked end: it gets WanGou for the layer, writes an array of a marker (2 for
        /// G2, -2 otherwise), a side sign (-1 end, 1 start) and WanGou truncated to long, then
        /// places the end bhc inside the ZhuData's far side.
        /// </summary>
        private void calc(GangJin gj, ZhuData zhu, bool isE, double bhc, JB_ZJ_B jzb)
        {
            var WanGou = (double)0;

            var isTop = gj.Layer == "G2";


            KuaData kuaData = zhu.lZhu;
            if (kuaData == null) kuaData = zhu.rZhu;
            else if (gj.SX > zhu.X + zhu.Lenght && zhu.rZhu != null) kuaData = zhu.rZhu;

            if (isTop)
            {
                var type = LiangGC.Liang.jzbz.lType;

                if (LSettingFunc.isJcl)
                    {
                        WanGou = LSettingFunc.GetWanGou(jzb, true);
                    }
                    else
                    {
                        // st is set only when there is no right neighbour, ast when either
                        // neighbour is missing; len is Lenght minus GetLaeBaoHu with 0.
                        var st = false; var ast = false; 
                        if (zhu.rZhu == null) {  ast = true; st = true; }
                        else if (zhu.lZhu == null) ast = true;
                        var laeLen = LSettingFunc.TLaeLen(zhu.Lenght,  jzb, zhu.rZhu == null || zhu.lZhu == null);
                        var len = zhu.Lenght - LSettingFunc.GetLaeBaoHu(zhu.Lenght, 0);

                        WanGou = LSettingFunc.TWanGou(jzb, zhu, len, laeLen,gj.CengShu, ast, st);
                    }
            }
            else if (gj.Layer == "G6")
            {
                if (LSettingFunc.isJcl)
                    WanGou = LSettingFunc.GetWanGou(jzb, false);
                else
                {
                    bool st = false;KuaData kd = null;
                    if (zhu.rZhu == null) {
                        kd =zhu.lZhu;
                        st = true;
                    }
                    else if (zhu.lZhu == null) { kd =  zhu.rZhu; }
                    else { 
                        if (zhu.X - gj.SX > gj.EX - zhu.X) { kd= zhu.lZhu; st = true; } else
                        {
                            kd = zhu.rZhu;
                        }
                    }

                    double laeLen = 0, len = 0;

                    if (!LSettingFunc.isJcl)
                    {
                        laeLen = LSettingFunc.BLaeLen(kd, zhu.Lenght, jzb, false, zhu.rZhu == null || zhu.lZhu == null);
                        len = zhu.Lenght - LSettingFunc.GetLaeBaoHu(zhu.Lenght, 1);
                    }
                     

                    // G6 without isJcl hands the hook to BWanGou, then only moves SX or EX and
                    // returns before the array code below.
                    LSettingFunc.BWanGou(gj, jzb,zhu, ref len, laeLen,zhu.rZhu != null && zhu.rZhu.rZhu == null && gj.CengShu != 1, st);

                    if (isE) gj.EX = zhu.X + zhu.Lenght - bhc; else gj.SX = zhu.X + bhc;

                    return;
                }
            }
            else
            {
                KuaData kd = null;
                if (zhu.rZhu == null) {
                    kd = zhu.lZhu;
                }
                else if (zhu.lZhu == null) { kd = zhu.rZhu; }
                else {
                    if (zhu.X - gj.SX > gj.EX - zhu.X) { kd = zhu.lZhu; } else kd = zhu.rZhu;
                }
                WanGou = LSettingFunc.YWanGou(kd, jzb);
            }

            if (isE)
            {
                // Example: G2 at the end with WanGou 180 gives ELen {2, -1, 180}.
                gj.ELen = new long[] { isTop ? 2 : -2, -1, (long)WanGou };
                gj.EX = zhu.X + zhu.Lenght - bhc;

               

            }
            else
            { 
                gj.SLen = new long[] { isTop ? 2 : -2, 1, (long)WanGou };
                gj.SX = zhu.X + bhc;

            }
        }

     

        /// <summary>
        /// Right click ends the tool and repaints.
        /// </summary>
        public override void RMouseDown(int x, int y)
        {
            Doc.Selections = null;
            Doc.Tool = null;
            Doc.DPaint();
        }

        public override void KeyUp(KeyEventArgs e)
        {
        
            // Escape ends the tool without repainting.
            if (e.KeyCode == Keys.Escape)
            {
                Doc.Selections = null;
                Doc.Tool =null;
            }
        }
    }
}
