/*
 * Works out where the bars in a group of parallel reinforcing bars are cut into stock lengths, and
 * queues each group, with its cut lists, in LiangGC.ListGJCeShi. CalAllZone builds zone lists from
 * the beam's spans and keeps them in static fields, and CalMain reads them again on later calls.
 * For each bar group, CalMain clips those zones to the bar and lets CalOneGJ choose cut positions
 * from candidate stock lengths. BuFenQu instead steps along the bar with CalBufenqu. Both paths
 * pass positions to addijin, which turns them into DaJie entries, and ceshiAdd copies those
 * entries to every bar in the group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cherry;
using Bamboo;
using Seltetix;
using static Code.LSettingFunc;

namespace Code
{
    public static class CalJietou
    {
        /// <summary>
        /// Start/end X pairs covering the middle third of each span, leaving out an end span that
        /// has no column on its outer side.
        /// </summary>
        static List<double> allZone_kua = null;
        /// <summary>
        /// Holds the allZone_kua values with a start point put in front and an end point added at
        /// the back. Read in pairs, they become (start, first middle-third start), (middle-third
        /// end, next middle-third start) and so on, which are the stretches outside the middle
        /// thirds.
        /// </summary>
        static List<double> allZone_zhizuo = null;

        /// <summary>
        /// Zones clipped to the current bar, measured from its SX. CalMain rebuilds them and
        /// DeleleLastZone trims them.
        /// </summary>
        static List<double> oneZone = null;


        public static void CalAllZone()
        {
            allZone_kua = new List<double>();
            var kuaList = LiangGC.Liang.LiangList;
            for (int i = 0; i < kuaList.Count; i++)
            {
                if (i == 0 && kuaList[i].lZhu == null) continue;
                if (i == kuaList.Count - 1 && kuaList[i].rZhu == null) continue;
                // Example: a span with X = 0 and Lenght = 6000 gives the zone 2000–4000.
                var s = kuaList[i].X + kuaList[i].Lenght / 3;
                var e = s + kuaList[i].Lenght / 3;
                allZone_kua.Add(s);
                allZone_kua.Add(e);
            }

            allZone_zhizuo = new List<double>(allZone_kua.ToArray());
            var lz = LiangGC.Liang.lzList;
            double first = lz[0].X;
            // If the first span has no left column, the start point moves to where the second span
            // begins.
            if (kuaList.Count > 1 && kuaList[0].lZhu == null) first = kuaList[1].X;
            double last = lz.Last().X + lz.Last().Lenght;
            if (kuaList.Count > 1 && kuaList.Last().rZhu == null) last = kuaList[kuaList.Count - 2].X + kuaList[kuaList.Count - 2].Lenght;
            allZone_zhizuo.Insert(0, first);
            allZone_zhizuo.Add(last);
        }

        /// <summary>
        /// Cuts one bar group at fixed steps of stock length. Bars that are not on the top layer
        /// and whose ends differ get two staggered sets. All other bars get one set, which is
        /// written straight into DaJie entries.
        /// </summary>
        public static void BuFenQu(List<GangJin> JTGangJin, Tuple<double, List<int>, double[]> YcLenAndDjTypes)//0818v2
        {
            var gj = JTGangJin[0];
            string lay = gj.Layer;
            if (lay == LiangArc.LayerName) lay = LiangArc.SubLayerName;
            int djType = YcLenAndDjTypes.Item2[LSettingFunc.GetLayerInt(lay)];
            // A joint type of -1 means no cutting: the group is queued with the first bar's
            // current DaJie list.
            if (djType == -1) { ceshiAdd(JTGangJin, gj); return; }
            double yuancai = YcLenAndDjTypes.Item1;
            double djlen = 0;
            if (lay == LiangArc.BotLayerName && djType == 5)
                djlen = LSettingFunc.getYaoJinDjLen(gj.SX, gj.FristSJZ);
            else
                djlen = LSettingFunc.GetDaJieLen(djType, new JB_ZJ_B(gj.FristSJZ.JB, gj.FristSJZ.ZJ));
            List<double[]> multiUdiv = null;
            double youtiao = 0;
            // When the last span has no right column, its length is kept clear of cuts (see
            // CalBufenqu).
            if (LiangGC.Liang.LiangList.Last().r_Zhu == null) youtiao = LiangGC.Liang.LiangList.Last().Lenght;
            if (lay != LiangArc.TopLayerName && gj.DuanBuIsSame() == false)
            {
                // The first set starts with a full stock length and falls back to about a third.
                // The second set starts with about a half and falls back to about two thirds.
                // Because each position sits in only one slot of the pair, addijin can send it to
                // the upper or lower bar.
                double[] ls = CalBufenqu(gj, yuancai, yuancai, LSettingFunc.DelGeWei(yuancai / 3, 500), djlen, youtiao);
                multiUdiv = ls.Select(t => new double[2] { t, 0 }).ToList();

                multiUdiv.AddRange(CalBufenqu(gj, yuancai, LSettingFunc.DelGeWei(yuancai / 2, 500), LSettingFunc.DelGeWei((yuancai / 3) * 2, 500), djlen, youtiao).Select(t => new double[2] { 0, t }).ToList());//side
                addijin(JTGangJin, multiUdiv, djlen, djType);
            }
            else
            {
                double[] dus = CalBufenqu(gj, yuancai, yuancai, LSettingFunc.DelGeWei(yuancai / 2, 500), djlen, youtiao, gj.DuanBuIsSame());
                gj.ListDaJie = new List<DaJie>();
                double tx = 0;
                foreach (double x in dus)
                {
                    // Each DaJie gets the distance from the previous cut, so the positions must be
                    // increasing.
                    gj.Add(getYaoJinDjLen(x, tx, djlen, djType, gj.FristSJZ, gj.Layer));
                    tx = x;
                }
                ceshiAdd(JTGangJin, gj);//2
            }



        }

        public static double[] CalBufenqu(GangJin gj, double yuancai, double firstlen, double beiyong, double djlen, double youtiao, bool try3yuancai = false)//0820v2
        {
            List<double> hebingList = new List<double>();

            //判断一：简单的直接判断钢筋长度是否放的下一根原材
            if (gj.Lenght + gj.sLenCount + gj.eLenCount < yuancai)
                return hebingList.ToArray();

            // Starts at the negative start extension, so a first piece of stock length covers that
            // extension as well.
            double x_sLenCount = (-(int)gj.sLenCount);
            firstlen -= djlen / 2;
            double len = gj.Lenght + gj.sLenCount + gj.eLenCount - firstlen;
            double cha = (len / (yuancai - djlen));
            int yu = (int)Math.Floor(cha);


            // The other first length is used only when the remainder does not divide evenly and
            // full steps would put the last cut within djlen/2 + 300 of the end (less youtiao). In
            // that case the first piece is shortened to beiyong, or to the third of stock when
            // try3yuancai is set and the left-over is within 35 bar diameters of beiyong.
            if (cha != yu && (x_sLenCount + firstlen + (yuancai - djlen) * yu) > gj.Lenght - youtiao - djlen / 2 - 300)
            {
                double chuyu = (gj.Lenght + gj.sLenCount + gj.eLenCount - (beiyong - djlen / 2)) % (yuancai - djlen);
                if (try3yuancai && Math.Abs(chuyu - beiyong) < 35 * gj.FristSJZ.ZJ) //0.875出来的
                    x_sLenCount += LSettingFunc.DelGeWei(yuancai / 3, 500) - djlen / 2;
                else
                    x_sLenCount += LSettingFunc.DelGeWei(beiyong, 100) - djlen / 2;
                
            }
            else x_sLenCount += firstlen;
            // The first cut is kept only if it falls past the main start.
            if (x_sLenCount > 0) hebingList.Add(x_sLenCount);//第一个
            // Runs at least once. Only cuts strictly inside (0, Lenght - youtiao) are kept.
            do
            {
                x_sLenCount += (yuancai - djlen);
                if (x_sLenCount > 0 && x_sLenCount < (gj.Lenght - youtiao))
                {
                    var cclen = Math.Max(500,djlen / 2);
                    // A cut closer than max(500, djlen/2) to the end is pulled back by 1000.
                    if (x_sLenCount > gj.Lenght-cclen) x_sLenCount -= 1000;//0823,兼容性问题：新出的模型在对方程序中会出问题
                    hebingList.Add(x_sLenCount);
                }
            }while (x_sLenCount + yuancai < gj.Lenght + gj.eLenCount);

            return hebingList.ToArray();
        }


        #region //主筋
        /// <summary>
        /// Cuts one bar group using zones: the middle thirds when kuazhong is true, otherwise the
        /// stretches outside them. A second bar set is produced only when the group has more than
        /// one bar.
        /// </summary>
        public static void CalMain(List<GangJin> JTGangJin, Tuple<double, List<int>, double[]> YcLenAndDj,bool kuazhong = true)//0818
        {
            var gj = JTGangJin[0];
            string lay = gj.Layer;
            if (lay == LiangArc.LayerName) lay = LiangArc.SubLayerName;
            int djType = YcLenAndDj.Item2[LSettingFunc.GetLayerInt(lay)];
            if (djType == -1) { ceshiAdd(JTGangJin, gj); return; }

            oneZone = new List<double>();
            // The zones are computed once and then reused from the static fields.
            if (allZone_kua == null || allZone_zhizuo == null) CalAllZone();
            List<double> allZone = kuazhong ? allZone_kua : allZone_zhizuo;
            for (int i = 0; i < allZone.Count / 2; i++)
            {
                double s = allZone[i * 2], e = allZone[i * 2 + 1];
                // Zones that miss [SX, EX] are skipped. Overlapping zones are clipped and stored
                // relative to SX.
                if (gj.SX >= e || gj.EX <= s) continue;
                if (s < gj.SX) s = gj.SX;
                if (e > gj.EX) e = gj.EX;
                oneZone.Add(s - gj.SX);
                oneZone.Add(e - gj.SX);
            }

            // Item3 holds the candidate stock lengths, with the preferred length first. The last
            // entry is used as the shortest piece allowed.
            var mos = YcLenAndDj.Item3;
            double djlen = 0;
            double zongmin = 40 * gj.FristSJZ.ZJ;

            if (lay == LiangArc.BotLayerName && djType == 5)
                djlen = LSettingFunc.getYaoJinDjLen(gj.SX, gj.FristSJZ);
            else
                djlen = LSettingFunc.GetDaJieLen(djType, new JB_ZJ_B(gj.FristSJZ.JB, gj.FristSJZ.ZJ));
            double minOffset = 1.3 * djlen;

            // Types 6, 7, 8, 14 and 16 get the 1.4 factor.
            if (new[] { 6, 7, 8, 14, 16 }.Contains(djType))
                zongmin = Math.Max(zongmin * 1.4, minOffset);
            else
                zongmin = Math.Max(zongmin, minOffset);
            // Example: ZJ = 25 gives 1000. Joint type 6 raises it to 1400, and it never falls
            // below 1.3·djlen.
            zongmin = LSettingFunc.DelGeWei(zongmin, 10);


            var ListUdiv = CalOneGJ(oneZone, gj, mos, djlen);
            var retList = ListUdiv.Select(t => new double[2] { t, 0 }).ToList();

            if (JTGangJin.Count > 1)
            {
                // Removes the ±zongmin stretch around each first-set cut from the zones, so
                // second-set cuts keep that distance from first-set cuts.
                DeleleLastZone(ref oneZone, ListUdiv, zongmin);//0818v2
                retList.AddRange(CalOneGJ(oneZone, gj, mos, djlen).Select(t => new double[2] { 0, t }).ToList());
            }
            addijin(JTGangJin, retList, djlen, djType);
        }

        /// <summary>
        /// Moves dj forward one piece per pass. mi is the index of the last zone a cut was placed
        /// in, or -1. A full stock length is used while it does not reach the next zone. When it
        /// does reach a zone, each length in mos is tried in order to land inside a zone. The loop
        /// stops once a full length would pass Lenght + eLenCount.
        /// </summary>
        private static double[] CalOneGJ(List<double> oneZone, GangJin gj, double[] mos, double djlen)//0818v2
        {
            int precent = 100;//精度kg
            List<double> ret = new List<double>();
            if (oneZone.Count == 0 || gj.Lenght + gj.sLenCount + gj.eLenCount < mos[0]) return ret.ToArray();
            int mi = -1;//最后一个避让区的编号
            double dj = (int)(-gj.sLenCount + djlen / 2);
            do
            {
                if ((mi + 1) * 2 >= oneZone.Count)
                {
                    // With no zones left, the last piece is shortened, rounded down to 100, so it
                    // ends at Lenght.
                    if (dj + mos[0] - djlen >= gj.Lenght)
                        dj += Round(gj.Lenght - dj, precent, true) - djlen;
                    else
                        dj += mos[0] - djlen;
                    if (dj > 0)
                        ret.Add(dj);
                }
                else if (dj + mos[0] < oneZone[(mi + 1) * 2])
                {
                    // Ends the piece at the end of the previous zone instead, but only if that
                    // piece is at least the shortest length and a full length from there still
                    // reaches the next zone.
                    if (mi >= 0 && dj + mos[0] - djlen >= oneZone[mi * 2 + 1] && (oneZone[mi * 2 + 1] - dj) >= mos.Last() && oneZone[mi * 2 + 1] + mos[0] - djlen >= oneZone[(mi + 1) * 2])
                    {
                        dj += Round(oneZone[mi * 2 + 1] - dj, precent, true) - djlen;
                        ret.Add(dj);
                    }
                    else
                    {
                        dj += mos[0] - djlen;
                        if (dj > 0 && dj < gj.Lenght)
                            ret.Add(dj);
                    }
                }
                else
                {
                    bool suc = false;
                    int updete_mi = mi + 1;
                    for (int i = 0; i < mos.Length; i++)
                    {
                        double clen = mos[i];

                        ///---KEY---///
                        for (int j = (mi + 1); j < oneZone.Count / 2; j++)
                        {
                            // Only the first length sets updete_mi, to the last zone that length
                            // would pass.
                            if (i == 0) updete_mi = j;
                            if (dj + clen - djlen < oneZone[j * 2])
                            {
                                if (i == 0) updete_mi = j - 1;
                                break;
                            }
                            else if (dj + clen - djlen <= oneZone[j * 2 + 1])
                            {
                                dj += clen - djlen;
                                ret.Add(dj);
                                suc = true;
                                mi = j;
                                break;
                            }
                        }

                        if (suc)
                        {
                            break;
                        }
                    }
                    /*如果没有一个长度能够满足条件的时候，就把上一个长度加到离最近的一个点上*/
                    if (!suc)
                    {

                        // No length landed in a zone, so the cut goes to the end of the nearest
                        // passed zone when that gives a long enough piece. Otherwise it advances
                        // by a full length.
                        if (updete_mi < 0) updete_mi = 0;
                        mi = updete_mi;
                        double cc =oneZone[updete_mi * 2 + 1];
                        if ((updete_mi * 2 + 1) >= 0 &&
                            dj + mos[0] - djlen >= cc && (cc - dj) >= mos.Last())
                            dj += Round(cc - dj, precent, true);
                        else
                            dj += mos[0] - djlen;
                        ret.Add(dj);
                    }
                }
            } while (dj + mos[0] < gj.Lenght + gj.eLenCount);
            return ret.ToArray();
        }

        /// <summary>
        /// For each cut, finds the first zone (widened by 50 per side) that contains it and
        /// replaces that zone with the parts outside d ± fanwei. Example: zone 2000–4000, d = 3000,
        /// fanwei = 500 gives 1950–2500 and 3500–4050. With fanwei = 1400 the zone is dropped
        /// completely.
        /// </summary>
        private static void DeleleLastZone(ref List<double> oneZone, double[] dj, double fanwei)//0818v2
        {
            int z = 0;
            for (int i = 0; i < dj.Length; i++)
            {
                double d = dj[i];
                for (int j = z; j < oneZone.Count / 2; j++)
                {
                    var zs = oneZone[j * 2] - 50;
                    var ze = oneZone[j * 2 + 1] + 50;
                    if (zs <= d && d <= ze)
                    {
                        // The search for later cuts restarts at this index, because earlier zones
                        // were already passed.
                        z = j;
                        oneZone.RemoveAt(j * 2 + 1);
                        oneZone.RemoveAt(j * 2);
                        var djs = d - fanwei;
                        var dje = d + fanwei;
                        var ins = new List<double>();
                        if (zs < djs)
                        {
                            ins.Add(zs);
                            ins.Add(djs);
                        }
                        if (dje < ze)
                        {
                            ins.Add(dje);
                            ins.Add(ze);
                        }
                        oneZone.InsertRange(j * 2, ins);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Rounds num to a multiple of xishu, or rounds it down when xia is set. The 0.01 added
        /// first lifts quotients just below a whole step. For example, 2999.5 with step 100 gives
        /// 29.995 + 0.01, which floors to 30 and so returns 3000.
        /// </summary>
        private static int Round(double num, int xishu = 10, bool xia = false)
        {
            double n = num / xishu + 0.01;
            num = Math.Round(xia ? Math.Floor(n) : n, 0);
            return (int)num * xishu;
        }
        #endregion

        private static DaJie getYaoJinDjLen(double x, double x1, double djlen, int djtype, JB_ZJ_B jb, string layer)
        {
            // The segment length is the distance from the previous cut x1 to this cut x.
            DaJie dj = new DaJie((uint)(x - x1), (uint)djlen, (uint)djtype, jb);
            return dj;
        }
        /// <summary>
        /// Converts cut positions into DaJie lists and queues them. Each array's slot 0 feeds the
        /// first bar and slot 1 the lower bar, and zero entries are skipped.
        /// </summary>
        private static void addijin(List<GangJin> JTGangJin, List<double[]> ldu, double djlen, int djtype)
        {
            if (JTGangJin.Count == 1)
            {
                var gj = JTGangJin[0];
                gj.ListDaJie = new List<DaJie>();
                double x = 0;
                foreach (var u in ldu)
                {
                    if (u[0] > 0) { gj.Add(getYaoJinDjLen(u[0], x, djlen, djtype, gj.FristSJZ, gj.Layer)); x = u[0]; }
                }
                ceshiAdd(JTGangJin, gj);
            }
            else
            {//处理上下
                List<GangJin> shang = new List<GangJin>();
                List<GangJin> xia = new List<GangJin>();



                // Sorts by Y1 so that even positions go to the upper group and odd positions to
                // the lower group. Reassigning the parameter leaves the caller's list unchanged.
                // Count ≥ 2 ensures xia is not empty.
                JTGangJin = JTGangJin.OrderBy(h => h.Y1).ToList();//0823修改

                for (int i = 0; i < JTGangJin.Count; i++)
                {
                    if (i % 2 == 1) xia.Add(JTGangJin[i]);
                    else shang.Add(JTGangJin[i]);
                }


                var gjs = JTGangJin[0];//第一根钢筋分割钢筋与节头。
                var gjx = xia[0];//第一根钢筋分割钢筋与节头。

                gjs.ListDaJie = new List<DaJie>();
                gjx.ListDaJie = new List<DaJie>();
                double xs = 0, xx = 0;
                foreach (var u in ldu)
                {
                    if (u[0] > 0) { gjs.Add(getYaoJinDjLen(u[0], xs, djlen, djtype, gjs.FristSJZ, gjs.Layer)); xs = u[0]; }//4
                    if (u[1] > 0) { gjx.Add(getYaoJinDjLen(u[1], xx, djlen, djtype, gjs.FristSJZ, gjs.Layer)); xx = u[1]; }//4
                }
                ceshiAdd(shang, gjs);
                ceshiAdd(xia, gjx);
            }
        }

        /// <summary>
        /// Gives each bar its own copied DaJie list, so later edits to one bar do not reach the
        /// others. The group is then wrapped with gjdata's layer and colour.
        /// </summary>
        private static void ceshiAdd(List<GangJin> GangJinList, GangJin gjdata)
        {
            foreach (var gjone in GangJinList)
                gjone.ListDaJie = gjdata.ListDaJie.Select(dj => dj.Copy()).ToList();//复制集合为一个新的list,不重复
      
            GangJinC gjc = new GangJinC();
            gjc.GangJin = GangJinList;
            gjc.Layer = gjdata.Layer; gjc.djcolor = gjdata.Color; gjc.gjcolor = gjdata.Color;
            LiangGC.ListGJCeShi.Add(gjc);
        }
    }
}
