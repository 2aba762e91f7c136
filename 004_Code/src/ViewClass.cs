/*
 * Builds and redraws the three beam drawings: the side view list ListGJCeShi, the top view list
 * ListGJFuShi and the 3D list List3D, all held as shared static state on LiangGC. addLZGF chooses
 * which of the three lists is live and clears the other two. The add and Part1 methods then fill
 * the side list with grouped GangJinC and GujinC entities. CeShiPaiXu and areaAdd set each group's
 * Y so groups that overlap along X go on separate rows. viewUntil hands the finished list to
 * CommonClass.LiangView and repaints it. Recalculation runs through GangJinReCalc, which records
 * an undo step before it rebuilds one kind of bar.
 */
using Cherry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Code
{
    public static class ViewClass
    {
        #region 结筋重新计算

        /// <summary>
        /// Recalculates one kind of bar and redraws the side view. Type 1 is the top bars, 2 the
        /// waist bars, 3 the bottom bars and 4 the GuJin; any other value only re-adds ListFGX and
        /// redraws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GangJinReCalc(int Type)
        {
            // Without columns and beams in Liang.lzList there is nothing to recalculate, so
            // nothing changes and no undo step is recorded.
            if (LiangGC.Liang.lzList == null || LiangGC.Liang.lzList.Count == 0) return;
            // The Part1 methods remove from and add to ListGJCeShi, so the side view is built
            // first when the list is null or empty.
            if (LiangGC.ListGJCeShi == null || LiangGC.ListGJCeShi.Count == 0) CeShiView();

            // The undo snapshot is taken before any list changes, so undo restores the state from
            // before the recalculation.
            UndoClass.AddUndo();
            switch (Type)
            {
                // Each case first rebuilds the raw bars on Liang, then calls its Part1 with isCalc
                // true. That removes the old entities of those layers and runs the joint and
                // reverse-thread calculations.
                case 1: LiangGC.Liang.GetShangBuJin(true); shangbuPart1(0, true); break;
                case 2: LiangGC.Liang.GetYaoJin(true); yaojinPart1(0, true); break;
                case 3: LiangGC.Liang.GetDiJin(true); xiaPart1(0, true); break;
                // Type 4 throws away the old GuJin list before AllGuJinCal fills it again.
                // gujinPart1 then replaces every GujinC in the side list.
                case 4: LiangGC.ListGujin = new List<GuJin>(); LiangGC.Liang.AllGuJinCal(true); gujinPart1(); break;
            }
            // ListFGX entities are appended again after the new bars. This list is not cleared
            // here first.
            foreach (Entity e in LiangGC.ListFGX) LiangGC.ListGJCeShi.Add(e);
            // Type 1 to 3 map to Position 0 to 2 in CeShiPaiXu, so only that group is rearranged.
            // GuJin are skipped here because gujinPart1 sets their Y itself.
            if (Type < 4) CeShiPaiXu(Type - 1, true);
            // Type 2 leaves out ShowAll, so the current zoom and pan stay as they were after
            // recalculation.
            viewUntil(LiangGC.ListGJCeShi, 2);
        }
        #endregion 

        #region 添加柱梁钢筋

        /// <summary>
        /// Makes one display list live for ViewType 1 (side), 2 (top) or 3 (3D) and sets the other
        /// two lists to null. Every list it builds starts with the beam and column entities.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void addLZGF(int ViewType)
        {
            switch (ViewType)
            {
                case 1:
                    {
                        // ReSetCeShi true tells CeShiView that the side list has been rebuilt
                        // here. Later calls then take its incremental branch instead of calling
                        // Refresh(1).
                        LiangGC.ReSetCeShi = true;
                        LiangGC.ListGJFuShi = null;
                        LiangGC.List3D = null;
                        LiangGC.ListGJCeShi = new List<Entity>();
                        // LiangView itself goes first, then each of its lzList members, then
                        // ListFGX, so bars added later draw over this base geometry.
                        LiangGC.ListGJCeShi.Add((Entity)LiangGC.LiangView);
                        foreach (LZCommon l in LiangGC.LiangView.lzList)
                            LiangGC.ListGJCeShi.Add((Entity)l);
                        foreach (Entity e in LiangGC.ListFGX)
                            LiangGC.ListGJCeShi.Add(e);
                        break;
                    }
                case 2:
                    {
                        LiangGC.ReSetCeShi = false;
                        LiangGC.ListGJCeShi = null;
                        LiangGC.List3D = null;
                        LiangGC.ListGJFuShi = new List<Entity>();
                        LiangGC.ListGJFuShi.Add((Entity)LiangGC.LiangView);
                        foreach (LZCommon l in LiangGC.LiangView.lzList)
                            LiangGC.ListGJFuShi.Add((Entity)l);
                        foreach (Entity e in LiangGC.ListFGX)
                        {
                            // The top view keeps only the LiangLine entries from ListFGX. The side
                            // view keeps all of them.
                            if (e is LiangLine) LiangGC.ListGJFuShi.Add(e);
                        }
                        break;
                    }
                case 3:
                    {
                        // && binds tighter than ||, so ReSetCeShi is cleared when the previous
                        // view was top with ReSetCeShi already false, or when the previous view
                        // was side. Because of this, the next CeShiView does a full Refresh(1).
                        if (!LiangGC.ReSetCeShi && LiangGC.ViewType == 2 || LiangGC.ViewType == 1) LiangGC.ReSetCeShi = false;
                        LiangGC.ListGJFuShi = null;
                        LiangGC.ListGJCeShi = null;

                        LiangGC.List3D = new List<Entity>();
                        foreach (GangJin gj in LiangGC.ListGJ)
                        {
                            // Bars with YaoJinType 4 are left out of the 3D model. ViewFuShi
                            // leaves them out of the top view too.
                            if (gj.YaoJinType == 4) continue;
                            LiangGC.List3D.Add(new GangJin3D(gj));
                        }
                        foreach (GuJin gj in LiangGC.ListGujin)
                        {
                            LiangGC.List3D.Add(new Gujin3D(gj));
                        }
                        // The 3D beam is built from Liang.lzList, while the 2D views use
                        // LiangView.lzList.
                        LiangGC.List3D.Add(new Liang3D(LiangGC.Liang.lzList));
                        break;
                    }
            }
            // ViewType is only updated at the end, so case 3 above still reads the view that was
            // active before this call.
            LiangGC.ViewType = ViewType;
        }
        #endregion 

        /// <summary>
        /// 显示图纸
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void viewUntil(List<Entity> FileList, int type = 1, bool ShowType = false)
        {
            // ShowType is set before InFile loads the list. Selections are cleared so nothing
            // stays selected from the list shown before. ShowAll (fit to window) runs only for
            // type 1; other types keep the current zoom, and DPaint always repaints.
            CommonClass.LiangView.ShowType = ShowType;
            CommonClass.LiangView.InFile(FileList);
            CommonClass.LiangView.Selections = null;
            if (type == 1)
                CommonClass.LiangView.ShowAll();
            CommonClass.LiangView.DPaint();
        }
        
        #region Refresh()

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Refresh(int t)
        {
            // Rebuilds the side view from scratch, adds the bar groups with grouping mode t, and
            // shows the result fitted to the window. CeShiPaiXu is not run here.
            addLZGF(1);
            if (LiangGC.ListGJ.Count > 0)
            {
                addGJCS(t);
            }
            viewUntil(LiangGC.ListGJCeShi);
        }
        /// <summary>
        /// 左边界面更新
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Refresh1()
        {
            // Redraws whichever view is active: 3D goes through View3D, and side and top are
            // rebuilt with addLZGF.
            bool IsCS = LiangGC.ViewType == 1;
            if (LiangGC.ViewType == 3) { View3D(); return; }
            addLZGF(IsCS ? 1 : 2);
            if (LiangGC.ListGJ.Count > 0)
            {
                // The side view regroups bars with mode 1. The top view wraps every bar as a
                // GangJinF, except bars on one layer.
                if (IsCS) 
                    addGJCS(1);
                else 
                    LiangGC.ListGJ.Where(g => g.Layer != eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11562)).ToList().ForEach(F => LiangGC.ListGJFuShi.Add(new GangJinF(F)));
            }
            // Type 2 keeps the current zoom, so the left panel refreshes without jumping.
            viewUntil(IsCS ? LiangGC.ListGJCeShi : LiangGC.ListGJFuShi, 2);
        }

        #endregion Refresh()

        #region 介绍测试视图

        /// <summary>
        /// 显示测试视图
        /// <param name="IsCalc">是否重新计算角筋长度,在计算时使用</param>
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CeShiView(bool IsCalc = false)
        {
            // With no bars there is nothing to show, and the current view is left as it is.
            if (LiangGC.ListGJ.Count == 0) return;
            // The first call runs Refresh(1), which sets ReSetCeShi. Later calls rebuild with mode
            // 0, arrange all three groups with Position -1, and then fit to the window.
            if (!LiangGC.ReSetCeShi)
            {
                Refresh(1);
            }
            else
            {
                addLZGF(1);
                addGJCS(t: 0, IsCalc: IsCalc);
                CeShiPaiXu(-1);
                viewUntil(LiangGC.ListGJCeShi);
            }
        }
        /// <summary>
        /// 添加柱梁钢筋,策施
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void addGJCS(int t, bool IsCalc = false)
        {
            // Creates the side list if it is missing. Order matters: gujinPart1 takes the lowest Y
            // of the GangJinC already added, so the GuJin must come last.
            if (LiangGC.ListGJCeShi == null) LiangGC.ListGJCeShi = new List<Entity>();
            shangbuPart1(t, IsCalc);
            yaojinPart1(t, IsCalc);
            xiaPart1(t, IsCalc);
            gujinPart1();
        }


        #region addGJCS Part1

        /// <summary>
        /// Groups the top bars one tier (CengShu) at a time, from 1 up to Max. When
        /// LSettingFunc.isJcl is set, the top and bottom roles swap: Max comes from XiaBuMax and
        /// other layer names are used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// 上部筋
        /// </summary>
        private static void shangbuPart1(int tt, bool isCalc = false)
        {
            // During recalculation, the entities of these layers are removed first, so the new
            // joint results replace the old ones instead of being added twice.
            if (isCalc)
            {
                if (LSettingFunc.isJcl)
                    LiangGC.ListGJCeShi.RemoveAll(e => e.Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11570));
                else
                    LiangGC.ListGJCeShi.RemoveAll(e => e.Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11580));
                LiangGC.ListGJCeShi.RemoveAll(e => e.Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11590));
            }
            int Max = LiangGC.Liang.ShangBuMax;
            if (LSettingFunc.isJcl) Max = LiangGC.Liang.XiaBuMax;
            for (int t = 1; t <= Max; t++)
            {
                List<GangJin> list2d = new List<GangJin>();
                if (LSettingFunc.isJcl)
                    list2d = LiangGC.ListGJ.Where(
                     gj => (gj.Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(13300) || gj.Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(13310))
                     && gj.CengShu == t).ToList();
                else
                    list2d = LiangGC.ListGJ.Where(
                        gj => (gj.Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(13320) || gj.Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(13330))
                        && gj.CengShu == t).ToList();
                // Each tier is grouped on its own, so bars on different tiers never join into one
                // GangJinC.
                viewAdd(list2d, tt, isCalc);
            }
            // After all groups of this kind exist, the reverse-thread marking runs. It does
            // nothing unless isCalc is true.
            setFanSi(isCalc);
        }
        /// <summary>
        /// Waist bars have no tiers: every bar on the waist layer is grouped in one pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// 腰筋
        /// </summary>
        private static void yaojinPart1(int tt, bool isCalc = false)
        {
            if (isCalc) LiangGC.ListGJCeShi.RemoveAll(e => e.Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11600));
            var list2d = LiangGC.ListGJ.Where(gj => gj.Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11608)).ToList();
            viewAdd(list2d, tt, isCalc);
            setFanSi(isCalc);
        }
        /// <summary>
        /// Same as shangbuPart1 but for the bottom bars, walking tiers from Max down to 1. With
        /// isJcl, Max comes from ShangBuMax.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// 下部筋
        /// </summary>
        private static void xiaPart1(int tt, bool isCalc = false)
        {
            if (isCalc)
            {
                if (LSettingFunc.isJcl)
                    LiangGC.ListGJCeShi.RemoveAll(e => e.Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11616));
                else
                    LiangGC.ListGJCeShi.RemoveAll(e => e.Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11626));
            }
            int Max = LiangGC.Liang.XiaBuMax;
            if (LSettingFunc.isJcl) Max = LiangGC.Liang.ShangBuMax;
            for (int t = Max; t > 0; t--)
            {
                List<GangJin> list2d = new List<GangJin>();
                if (LSettingFunc.isJcl)
                    list2d = LiangGC.ListGJ.Where(
                        gj => gj.Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(13340) && gj.CengShu == t).ToList();
                else
                    list2d = LiangGC.ListGJ.Where(gj => gj.Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(13350) && gj.CengShu == t).ToList();
                viewAdd(list2d, tt, isCalc);
            }
            setFanSi(isCalc);
        }
        /// <summary>
        /// Puts every GuJin into the side list as a GujinC. A GuJin with a stored nonzero Y keeps
        /// it. One with Y 0 goes one gjin_jianju below the lowest GangJinC, for example -1350 - 200
        /// = -1550. Min throws if the list holds no GangJinC.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// 柱筋
        /// </summary>
        private static void gujinPart1()
        {
            LiangGC.ListGJCeShi.RemoveAll(c => c is GujinC);
            double Y = LiangGC.ListGJCeShi.OfType<GangJinC>().Min(g => g.Y);
            double jj = LiangGC.setting.gjin_jianju;
            for (int i = 0; i < LiangGC.ListGujin.Count; i++)
            {
                double YY = LiangGC.ListGujin[i].Y != 0 ? LiangGC.ListGujin[i].Y : Y - jj;
                LiangGC.ListGJCeShi.Add(new GujinC(LiangGC.ListGujin[i], YY));
            }

        }

        /// <summary>
        /// Splits bars into groups that DJIsSame joins with the first remaining bar under mode t.
        /// Each group becomes one GangJinC, or with isCalc it goes to clacFqJieTou. The loop ends
        /// only if DJIsSame matches the first bar with itself, because that is what removes it from
        /// l.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// 连接形成角筋,角筋放入ListGJCeShi
        /// </summary>
        private static void viewAdd(List<GangJin> listGj2d, int t, bool isCalc = false)
        {
            if (listGj2d.Count == 0) return;
            List<GangJin> l = listGj2d.ToList();
            while (l.Count > 0)
            {
                List<GangJin> JTGangJin = new List<GangJin>();
                GangJin first = l[0];
                //连接钢筋
                JTGangJin = listGj2d.Where(u => u.DJIsSame(first, t)).ToList();
                l.RemoveAll(u => u.DJIsSame(first, t));
                if (!isCalc)//如果是计算则不在添加结筋
                    LiangGC.ListGJCeShi.Add(new GangJinC(JTGangJin));
                else clacFqJieTou(JTGangJin);
            }
        }

        /// <summary>
        /// Decides whether a joined group needs joints. It compares the group's length with the
        /// stock length for the first bar's diameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void clacFqJieTou(List<GangJin> JTGangJin)
        {
            if (JTGangJin.Count == 0) return;
            string Layer = JTGangJin[0].Layer;
            GangJin gj0 = JTGangJin[0];
            var yjl0 = LSettingFunc.GetYuanCaiLenAndDjType(gj0.FristSJZ.ZJ);
            double len = yjl0.Item1;
            // The full length is the X span plus both end extensions. For example, SX 0, EX 8000,
            // sLenCount 300 and eLenCount 400 give 8700; with a stock length of 9000 the group
            // needs no joint.
            double YCChang = Math.Abs(gj0.SX - gj0.EX) + gj0.sLenCount + gj0.eLenCount;
            if (YCChang <= len)
            {
                // A group that fits one stock length is added as a single GangJinC with the first
                // bar's layer and colour, and no joint calculation runs.
                GangJinC gan = new GangJinC();
                gan.GangJin = JTGangJin;
                gan.Layer = Layer;
                gan.djcolor = gj0.Color;
                gan.gjcolor = gj0.Color;
                LiangGC.ListGJCeShi.Add(gan);
            }
            else
            {
                // When joint zoning is off, or the bar is on one particular layer, joints are
                // placed with BuFenQu. Otherwise CalMain runs with a flag that depends on both the
                // layer and setting.isJichuliang.
                if (!LiangGC.setting.isJietouFenqu || Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11398))
                {
                    CalJietou.BuFenQu(JTGangJin, yjl0);
                }
                else
                {
                    CalJietou.CalMain(JTGangJin, yjl0,
                        Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11406)
                        && !LiangGC.setting.isJichuliang
                        || Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11416) && LiangGC.setting.isJichuliang
                    );

                }
            }
        }
        //计算反丝
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void setFanSi(bool IsC)
        {
            // Runs only when the fansi setting is on and this is a recalculation pass.
            if (!LiangGC.setting.fansi || !IsC) return;
            List<Entity> JTGangJins = LiangGC.ListGJCeShi.Where(f => f is GangJinC && (f as GangJinC).IsSetFanSi())
                .ToList();
            foreach (Entity ett in JTGangJins)
            {
                GangJinC gj = ett as GangJinC;
                // The joint list is copied, and its last entry gets type 2 and is written back
                // into the copy. The write-back keeps the change whether DaJie is a class or a
                // struct. The index throws if ListDaJie is empty.
                List<DaJie> daList = gj.gjData.ListDaJie.ToList();
                DaJie da = daList[daList.Count - 1];
                da.type = 2;
                daList[daList.Count - 1] = da;
                foreach (GangJin gan in gj.GjList)
                {
                    // Each bar in the group gets its own Copy of every joint, so later edits to
                    // one bar do not reach the others.
                    gan.ListDaJie = daList.Select(d => d.Copy()).ToList();
                }
            }
        }

        #endregion addGJCS Part1


        #endregion Gangjin

        #region 策施排序

        /// <summary>
        /// 绘制测试图
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CeShiPaiXu(int Position, bool IsDPaint = true)
        {
            // Sets the Y of every GangJinC in the side view. Each group (top, waist, bottom) is
            // placed tier by tier through areaAdd, and rows stack downward from a starting y.
            // Position -1 arranges all three groups; 0 to 2 arranges just one.
            int[] arrangeArray;
            Action<string[], int> act = null;
            List<GangJin> listgjs;
            int i;
            List<GujinC> listgujin;
            double minJJY;
            int j;
            List<GangJinC> PaiXu = LiangGC.ListGJCeShi.OfType<GangJinC>().ToList();
            // Each entry pairs a layer name with a mode string. When the mode matches the string
            // checked in the lambda, the group is sorted longest first and its tiers ascend;
            // otherwise it is sorted shortest first and its tiers descend.
            string[][] GjStr = new string[][] {
                new [] { eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11426), eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11436)},
                new [] { eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11442), eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11450)},
                new [] { eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11456), eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11466)}
            };
            // Tier counts per group: ShangBuMax for top, 1 for waist and XiaBuMax for bottom. The
            // isJcl swap below applies only for a single Position, so Position -1 always uses
            // these defaults.
            arrangeArray = new[] { LiangGC.Liang.ShangBuMax, 1, LiangGC.Liang.XiaBuMax };//计算时用
            if (Position > -1 && LSettingFunc.isJcl)
            {
                GjStr = new string[][] {
                    new [] { eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11472), eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11482)},
                    new [] { eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11488), eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11496)},
                    new [] { eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11502), eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11512)}
                };
                arrangeArray = new[] { LiangGC.Liang.XiaBuMax, 1, LiangGC.Liang.ShangBuMax };//计算时用
            }
            // Rows start at -1150 and y is passed by ref into areaAdd. Each new row moves it down
            // one gjin_jianju, and across groups y keeps falling, so later groups sit below
            // earlier ones.
            double y = -1150;
            act = (data, num) =>
            {
                List<GangJinC> gangList = PaiXu.Where(c => c.Layer == data[0]).ToList();
                if (data[1] == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(13360))
                {

                    gangList = gangList.OrderByDescending(c => c.Lenght).ToList();
                    for (int t = 1; t <= num; t++)
                    {

                        List<Tuple<List<double[]>, double>> PXS = new List<Tuple<List<double[]>, double>>();
                        List<GangJinC> gg = gangList.Where(c => c.CengShu == t).ToList();
                        foreach (GangJinC lz in gg)
                        {
                            var le = lz;
                            // The interval sent to areaAdd is SX, EX and two flags for whether
                            // each end has an extension. Bars within 100 of overlapping are put on
                            // separate rows.
                            le.Y = areaAdd(new double[] { le.SX, le.EX, le.SLenCount > 0 ? 1 : 0, le.ELenCount > 0 ? 1 : 0 }, 100, ref PXS, ref y);
                        }
                        // In the first tier of one group, bars of a further layer are placed in
                        // the same row set. Their tolerance is the bar's GetJiaLiJinLen plus 1,
                        // and each is drawn 200 below the Y that areaAdd returns.
                        if (LSettingFunc.isJcl == false && data[0] == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(13366) && t == 1)
                        {
                            gg = PaiXu.Where(f => f.Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(13386)).ToList();
                            foreach (GangJinC gdd in gg)
                            {
                                var ldd = gdd;
                                ldd.Y = areaAdd(new double[] { ldd.SX, ldd.EX, ldd.SLenCount > 0 ? 1 : 0, ldd.ELenCount > 0 ? 1 : 0 }, (int)LSettingFunc.GetJiaLiJinLen(ldd.FristSJZ) + 1, ref PXS, ref y) - 200;
                            }

                        }
                    }
                }
                else
                {
                    gangList = gangList.OrderBy(c => c.Lenght).ToList();
                    for (int t = num; t >= 1; t--)
                    {

                        List<Tuple<List<double[]>, double>> PXS = new List<Tuple<List<double[]>, double>>();
                        List<GangJinC> gg = gangList.Where(c => c.CengShu == t).ToList();
                        foreach (GangJinC lz in gg)
                        {
                            var le = lz;
                            le.Y = areaAdd(new double[] { le.SX, le.EX, le.SLenCount > 0 ? 1 : 0, le.ELenCount > 0 ? 1 : 0 }, 100, ref PXS, ref y);
                        }
                        if (LSettingFunc.isJcl && data[0] == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(13376) && t == 1)
                        {
                            gg = PaiXu.Where(f => f.Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(13396)).ToList();
                            foreach (GangJinC g in gg)
                            {
                                var l = g;
                                l.Y = areaAdd(new double[] { l.SX, l.EX, l.SLenCount > 0 ? 1 : 0, l.ELenCount > 0 ? 1 : 0 }, (int)LSettingFunc.GetJiaLiJinLen(l.FristSJZ) + 1, ref PXS, ref y) - 200;
                            }
                        }
                    }
                }
            };
            // When a single group is arranged, the starting y is taken from the lowest Y of the
            // matching raw bars in ListGJ. Combinations not handled here keep the default -1150.
            if (Position > -1)
            {
                if (LSettingFunc.isJcl == true)
                {
                    if (Position == 0)
                    {
                        listgjs = LiangGC.ListGJ.Where(g => g.Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11636)).ToList();
                        if (listgjs.Count == 0) listgjs = LiangGC.ListGJ.Where(g => g.Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11644)).ToList();
                        if (listgjs.Count > 0) y = (int)listgjs.Min(g => g.Y);
                    }
                    else if (Position == 1)
                    {
                        listgjs = LiangGC.ListGJ.Where(g => g.Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11654)).ToList();
                        if (listgjs.Count > 0) y = (int)listgjs.Min(g => g.Y);
                    }
                }
                else
                {
                    if (Position > 0)
                    {
                        // Falls back from the group's first layer name to its second, and then to
                        // all bars, so a starting y is always found while ListGJ has bars.
                        listgjs = LiangGC.ListGJ.Where(g => g.Layer == GjStr[Position - 1][0]).ToList();
                        if (listgjs.Count == 0) listgjs = LiangGC.ListGJ.Where(g => g.Layer == GjStr[Position - 1][1]).ToList();
                        if (listgjs.Count == 0) listgjs = LiangGC.ListGJ.ToList();
                        if (listgjs.Count > 0) y = (int)listgjs.Min(g => g.Y);
                    }
                }
                // Position indexes both GjStr and arrangeArray, so only 0 to 2 are valid here.
                act(GjStr[Position], arrangeArray[Position]);
            }
            else
            {
                for (i = 0; i < GjStr.Length; i++) act(GjStr[i], arrangeArray[i]);
            }
            //柱筋放最低层梁底部下面间距的距离位置
            if (LiangGC.ListGJ.Count == 0) return;
            listgujin = LiangGC.ListGJCeShi.OfType<GujinC>().ToList();
            // Every GujinC is put one gjin_jianju below the lowest GangJinC, overriding any Y it
            // had stored. Min throws when the list has no GangJinC.
            minJJY = LiangGC.ListGJCeShi.OfType<GangJinC>().Min(g => g.Y);
            for (j = 0; j < listgujin.Count; j++)
            {
                listgujin[j].Y = minJJY - LiangGC.setting.gjin_jianju;
            }
            if (IsDPaint) CommonClass.LiangView.DPaint();
        }

        /// <param name="SEX">当前钢筋</param>
        /// <param name="PXS">已经选中的位置排列</param>
        /// <param name="WCZ">误差值,计算时使用</param>
        /// <param name="Y">Y轴的位置</param>
        /// <returns>返回选择的Y轴位置</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static double areaAdd(double[] SEX, int WCZ, ref List<Tuple<List<double[]>, double>> PXS, ref double Y)
        {
            // Picks a row for the interval SEX. It reuses the first row where it is at least WCZ
            // clear of every interval already in that row; otherwise it opens a new row one
            // gjin_jianju below Y. For example, with row [0,5000] and WCZ 100, [5200,9000] fits
            // that row, but [4000,9000] conflicts because 4000 falls between 100 and 4900.
            double d = 0;
            for (int i = 0; i < PXS.Count; i++)
            {
                List<double[]> old = PXS[i].Item1;
                for (int mm = 0; mm < old.Count; mm++)
                {
                    // The four tests find the conflicts: SEX covers the old interval, the old
                    // interval covers SEX, or either end of SEX falls inside the old interval once
                    // it is shrunk by WCZ at both ends. d ends nonzero only when every interval in
                    // the row passed.
                    if (SEX[0] <= old[mm][0] + WCZ && SEX[1] >= old[mm][1] - WCZ) { d = 0; break; }
                    else if (old[mm][0] <= SEX[0] + WCZ && old[mm][1] >= SEX[1] - WCZ) { d = 0; break; }
                    else if (SEX[0] >= old[mm][0] + WCZ && SEX[0] <= old[mm][1] - WCZ) { d = 0; break; }
                    else if (SEX[1] >= old[mm][0] + WCZ && SEX[1] <= old[mm][1] - WCZ) { d = 0; break; }
                    else d = PXS[i].Item2;
                }
                // 0 marks a conflict, so a row whose Y is exactly 0 is never reused.
                if (d != 0)
                {
                    PXS[i].Item1.Add(SEX);
                    PXS[i].Item1.Sort((double[] x1, double[] x2) => { if (x1[0] < x2[0]) return 1; else return 0; });//降序排序
                    break;
                }
            }
            if (d == 0)
            {
                // The shared Y is moved down before the new row is recorded. This is what makes
                // each new row lower than the rows opened before it.
                Y = Y - LiangGC.setting.gjin_jianju;
                d = Y;
                PXS.Add(new Tuple<List<double[]>, double>(new List<double[]>() { SEX }, d));
            }
            return d;
        }
        #endregion 策施排序

        #region 3D View

        /// <summary>
        /// 3D 视图
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void View3D()
        {
            // Builds the 3D list and shows it with ShowType true, fitted to the window.
            addLZGF(3);
            viewUntil(LiangGC.List3D, 1, true);
        }
        /// <summary>
        /// Show[]:柱,梁,钢筋
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void View3D(bool[] Show, string HighStr)
        {
            // Index 0 to 2 each handle one bar layer through ViewHigh, and index 3 handles the
            // Gujin3D. Show[4] is read on every index from 0 to 2, so Show needs at least five
            // entries.
            for (int i = 0; i < Show.Length; i++)
            {
                switch (i)
                {
                    case 0: ViewHigh(eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11518), HighStr, !Show[i], Show[4]); break;
                    case 1: ViewHigh(eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11528), HighStr, !Show[i], Show[4]); break;
                    case 2: ViewHigh(eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11536), HighStr, !Show[i], Show[4]); break;
                    case 3:
                        // Visible is set to the opposite of Show[3]. Colour resets to black, and
                        // only hidden ones get yellow, when HighStr matches one string.
                        bool IsShow = !Show[i];
                        List<Gujin3D> gjs = CommonClass.LiangView.OfType<Gujin3D>().ToList();
                        foreach (Gujin3D gj in gjs)
                        {
                            gj.Color = new Color3ub(0, 0, 0);
                            gj.Visible = IsShow;
                            if (IsShow) continue;
                            if (HighStr == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11546)) gj.Color = Color3ub.Yellow;
                        }
                        break;
                }

            }
            CommonClass.LiangView.DPaint();
        }
        /// <summary>
        /// 高亮显示某一种钢筋
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ViewHigh(string Layer, string HighStr, bool IsShow, bool IsDuoPai)
        {
            // Collects the GangJin3D on the given layer. For one layer, chosen by isJcl, bars on
            // one further layer are included too.
            List<GangJin3D> gjs = CommonClass.LiangView.OfType<GangJin3D>().Where((gj3d) =>
            {
                if (LSettingFunc.isJcl ? Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(13416) : Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(13406))
                    return gj3d.Layer == Layer || gj3d.Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(13426);
                else return gj3d.Layer == Layer;
            }).ToList();
            foreach (var gj in gjs)
            {
                // When the layer is hidden and IsDuoPai is off, bars on tiers above 1 stay
                // visible, except on one layer. Every other bar follows IsShow.
                if (gj.Layer != eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11554) && !IsShow && !IsDuoPai && gj.gj2d.CengShu > 1) gj.Visible = true;
                else gj.Visible = IsShow;
                // The colour is reset to OldColor first, so only the HighStr layer ends up yellow
                // and earlier highlighting is cleared.
                gj.Color = gj.OldColor;
                if (IsShow) continue;
                if (HighStr == Layer) gj.Color = Color3ub.Yellow;
            }
        }

        #endregion

        #region 俯视图

        /// <summary>
        /// 重新计算添加钢尺子,ViewClass.addLZGF(ViewType.FuShi);
        /// Z值最大的
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ViewFuShi()
        {
            // Builds the top view. Bars are grouped into bands whose Z values lie within 31 of
            // each other, and each band is drawn as a row at y = ss times (band index + 1). MoveZS
            // records each band's Z in drawing order.
            addLZGF(2);
            List<GangJin> gjs = new List<GangJin>();
            if (LSettingFunc.isJcl)
                gjs = LiangGC.ListGJ.Where(gj => gj.Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11664) && gj.YaoJinType != 4).ToList();
            else
                gjs = LiangGC.ListGJ.Where(gj => (gj.Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11674) || gj.Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11684)) && gj.YaoJinType != 4).ToList();
            LiangGC.Liang.MoveZS = new List<double>();
            double y = 0;
            // ss is the row step: the distance between MinDY and MaxUY, less the top-view gap
            // scaled by 1 + xiShu.
            double ss = LiangGC.Liang.MinDY - LiangGC.Liang.MaxUY - LiangGC.setting.fushitu_jiange * (1 + LiangGC.setting.fushitu_xiShu);
            List<GangJin> ggs = gjs.OrderByDescending(gj => gj.Z).ThenBy(gj => gj.SX).ToList();
            while (ggs.Count > 0)
            {
                GangJin ffs = ggs[0];
                y = ss * (LiangGC.Liang.MoveZS.Count + 1);
                // Bands are taken from the highest Z downward. Within a band, bars whose Y1 differ
                // by less than 10 form one line, ordered by SX.
                var ff = ggs.Where(g => Math.Abs(g.Z - ffs.Z) < 31).ToList();
                LiangGC.Liang.MoveZS.Add(ffs.Z);
                while (ff.Count > 0)
                {
                    var f = ff[0];
                    List<GangJin> fff = ff.Where(g => Math.Abs(g.Y1 - f.Y1) < 10).OrderBy(g => g.SX).ToList();
                    if (fff.Count == 0)
                    { break; }
                    GangJin gj = fff[0];//第一捆 
                    GangJinF GJ = new GangJinF(gj);
                    GJ.Y = y;
                    bool IsChanC = false;
                    LiangGC.ListGJFuShi.Add(GJ);
                    for (int i = 1; i < fff.Count; i++)
                    {
                        GangJin gj1 = fff[i];
                        GangJinF GJ1 = new GangJinF(gj1);
                        GJ1.Y = y;
                        //柱是否已经穿过一次
                        if (gj.EX > gj1.SX - 20)
                        {
                            IsChanC = !IsChanC;
                            GJ1.IsChanC = IsChanC;
                        }

                        gj = gj1;
                        LiangGC.ListGJFuShi.Add(GJ1);
                    }
                    ff.RemoveAll(g => Math.Abs(g.Y1 - f.Y1) < 10);
                }
                ggs.RemoveAll(g => Math.Abs(g.Z - ffs.Z) < 31);
            }

            //没有选中的
            if (LSettingFunc.isJcl)
                gjs = LiangGC.ListGJ.Where(gj => (gj.Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11694) || gj.Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11704)) && gj.YaoJinType != 4).ToList();
            else
                gjs = LiangGC.ListGJ.Where(gj => gj.Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11714) && gj.YaoJinType != 4).ToList();

            // This second layer set is used only to find more Z bands. They are appended after the
            // first bands in ascending Z.
            int oldpsCount = LiangGC.Liang.MoveZS.Count;
            ggs = gjs.OrderBy(gj => gj.Z).ThenBy(gj => gj.SX).ToList();

            while (ggs.Count > 0)
            {
                GangJin ffs = ggs[0];
                LiangGC.Liang.MoveZS.Add(ffs.Z);
                ggs.RemoveAll(g => Math.Abs(g.Z - ffs.Z) < 31);
            }
            var MoveZS = LiangGC.Liang.MoveZS.ToList();
            int j = 0;
            // This reverses the appended part of MoveZS in place. For example, with two old
            // entries, [a,b,c,d,e] becomes [a,b,e,d,c], so the appended bands run from highest Z
            // to lowest.
            for (int i = MoveZS.Count; i > oldpsCount; i--)
            {
                LiangGC.Liang.MoveZS[i - 1] = MoveZS[oldpsCount + j];
                j++;
            }
            if (LSettingFunc.isJcl)
                gjs = LiangGC.ListGJ.Where(gj => (gj.Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11724) || gj.Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11734)) && gj.YaoJinType != 4).ToList();
            else
                gjs = LiangGC.ListGJ.Where(gj => gj.Layer == eTx3cVImML9DIa6P9h.etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(11744) && gj.YaoJinType != 4).ToList();
            //柱层钢筋加上
            j = 0;
            // Each appended band gets the next row step. The bars drawn there come from the third
            // layer set, matched to the band's Z within 31, and are lined up the same way as
            // above.
            for (int t = oldpsCount; t < MoveZS.Count; t++)
            {
                y = ss * (oldpsCount + j + 1);
                j++;
                ggs = gjs.Where(g => Math.Abs(g.Z - LiangGC.Liang.MoveZS[t]) < 31).ToList();
                while (ggs.Count > 0)
                {
                    GangJin ffs = ggs[0];
                    var ff = ggs.Where(g => Math.Abs(g.Y1 - ffs.Y1) < 10)
                        .OrderBy(g => g.SX).ToList();
                    if (ff.Count == 0)
                    {
                        break;
                    }
                    GangJin gj = ff[0];
                    GangJinF GJ = new GangJinF(gj);
                    GJ.Y = y;
                    bool IsChanC = false;
                    LiangGC.ListGJFuShi.Add(GJ);
                    for (int i = 1; i < ff.Count; i++)
                    {
                        GangJin gj1 = ff[i];
                        GangJinF GJ1 = new GangJinF(gj1);
                        GJ1.Y = y;
                        if (gj.EX > gj1.SX - 20)
                        {
                            IsChanC = !IsChanC;
                            GJ1.IsChanC = IsChanC;
                        }

                        gj = gj1;
                        LiangGC.ListGJFuShi.Add(GJ1);
                    }
                    ggs.RemoveAll(g => Math.Abs(g.Y1 - ffs.Y1) < 10);
                }
                ggs.RemoveAll(g => Math.Abs(g.Z - LiangGC.Liang.MoveZS[t]) < 31);
            }
            // Top view shown with fit to window.
            viewUntil(LiangGC.ListGJFuShi);
        }
        #endregion 俯时图

        #region 测试图

        /// <summary>
        /// 钢筋分段打开
        /// </summary>
        /// <param name="gj"></param>
        /// <param name="Y"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Explode(GangJinC gj, double Y)
        {
            // Moves one GangJinC into the row below Y. The candidates are GangJinC on the same
            // layer with Y in [Y - gjin_jianju, Y).
            double y = 0;
            List<Entity> yglist = LiangGC.ListGJCeShi.Where(g => g is GangJinC && g.Layer == gj.Layer
                && (g as GangJinC).Y >= Y - LiangGC.setting.gjin_jianju && (g as GangJinC).Y < Y).ToList();
            double juli = 150;
            y = 0;
            bool IsLine = true;
            for (int i = 0; i < yglist.Count; i++)
            {
                GangJinC ff = (GangJinC)yglist[i];
                // With tolerance 150, any overlap with a candidate means the row below is taken.
                // Otherwise y becomes the last candidate's Y, and the bar is placed beside it
                // without shifting anything.
                if (gj.SX <= ff.SX + juli && gj.EX >= ff.EX - juli) { y = 0; IsLine = true; break; }
                else if (ff.SX <= gj.SX + juli && ff.EX >= gj.EX - juli) { y = 0; IsLine = true; break; }
                else if (gj.SX >= ff.SX + juli && gj.SX <= ff.EX - juli) { y = 0; IsLine = true; break; }
                else if (gj.EX >= ff.SX + juli && gj.EX <= ff.EX - juli) { y = 0; IsLine = true; break; }
                y = ff.Y;
                IsLine = false;
            }
            // If there are no candidates or one overlaps, the bar goes one gjin_jianju below Y.
            // IsLine starts true, so the case with no candidates also shifts the rows below.
            if (yglist.Count == 0 || y == 0) y = Y - LiangGC.setting.gjin_jianju;
            if (IsLine)
            {
                // From the GangJinC returned by LiangView, those above y are dropped and the rest
                // move down one gjin_jianju. Every GujinC moves down as well, which keeps room for
                // the bar moved into y.
                var liss = CommonClass.LiangView.OfType<GangJinC>();
                liss.RemoveAll(rjg => rjg.Y > y);
                foreach (var ldd in liss)
                {
                    ldd.Y -= LiangGC.setting.gjin_jianju;
                }
                var l = CommonClass.LiangView.OfType<GujinC>();
                foreach (var le in l)
                {
                    le.Y -= LiangGC.setting.gjin_jianju;
                }
            }
            gj.Y = y;
        }

        #endregion

    }
}
