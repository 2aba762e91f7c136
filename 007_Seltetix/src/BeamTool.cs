/*
 * Builds rows of BeamJin items spread evenly over a height range, then links items of neighbouring
 * spans by calling Rjoin on pairs with equal ZJ that lie close enough vertically. Items left
 * unlinked are lengthened through caller-supplied callbacks. GetBeamPai finds the candidate
 * partners for each left item. ConnectBeamJoinS uses those candidates, or a direct index pairing
 * when two rows match item for item, to perform the joins. A joined item is written into the
 * right-hand list with Tg = 1 so later passes skip it. ConnectCentral, ConnectSupport and
 * ConnectCross apply this row by row, and GetIntS and GetIntS2 produce index orderings for a
 * count.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Seltetix
{
    public static class BeamTool
    {
        /// <summary>
        /// 用于左右支座与中间对齐的识别
        /// </summary>
        public static int SupportVal_1;

        /// <summary>
        /// 用于中间和左右支座对齐的识别
        /// </summary>
        public static int SupportVal_2;

        /// <summary>
        /// 左右之间的识别
        /// </summary>
        public static int SupportVal_3;

        /// <summary>
        /// 初始化构造
        /// </summary>
        static BeamTool()
        {
            // These tolerances are shared by every call. SupportVal_1 caps the distance in the
            // nearest-first join pass and SupportVal_2 widens the EY window in GetBeamPai.
            // SupportVal_3 bounds the range difference for the index-wise fast path and the gap
            // allowed in the second join pass. The fields are public and writable, so changing one
            // alters all later joins.
            SupportVal_1 = 30;
            SupportVal_2 = 30;
            SupportVal_3 = 50;
        }

        /// <summary>
        /// 创建竖串东西的数据结构
        /// </summary>
        /// <param name="dts">JB_ZJ_B</param>
        /// <param name="by">开始高程位置</param>
        /// <param name="ty">结束高程位置</param>
        /// <param name="z">梁顶或者梁底</param>
        /// <param name="x1">梁左边起始点</param>
        /// <param name="x2">梁右边起始点</param>
        /// <param name="Lyan">左沿返回下延数值</param>
        /// <param name="Ryan">右沿返回上延数值</param>
        /// <param name="isB">上排=true，下排=false</param>
        /// <returns></returns>
        public static List<List<BeamJin>> CreateTJinS(
            List<List<JB_ZJ_B>> dts,
            double by,
            double ty,
            double z,
            double x1,
            double x2,
            Func<BeamJin, int> Lyan = null,
            Func<BeamJin, int> Ryan = null,
            bool isB = false)
        {
            // A range shorter than 1, including an inverted one, returns null rather than an empty
            // list, so callers must check for null.
            double changdu = ty - by;
            if (changdu < 1)
                return null;

            List<List<BeamJin>> outjs = new List<List<BeamJin>>();

            for (int i = 1; i <= dts.Count; i++)
            {
                List<JB_ZJ_B> js = dts[i - 1];
                List<BeamJin> add = new List<BeamJin>();
                // Items are spaced evenly from by to ty: with by = 0, ty = 300 and four items, jun
                // is 100 and the positions are 0, 100, 200 and 300. A single item gets jun = 0 and
                // sits at by, and an empty row adds an empty list.
                double jun = js.Count > 1 ? changdu / (js.Count - 1) : 0;
                double dis = by;
                BeamJin beams;
                foreach (JB_ZJ_B li in js)
                {
                    beams = new BeamJin(li, x1, x2, dis, dis, z, z);
                    // i starts at 1, so Pai numbers the rows from 1 in dts order.
                    beams.Pai = i;
                    if (Lyan != null)
                        beams.SX -= Lyan(beams);
                    if (Ryan != null)
                        beams.EX += Ryan(beams);

                    add.Add(beams);
                    dis += jun;
                }

                // Each next row is offset by 50 in z, upward when isB is true and downward
                // otherwise; z is a parameter copy, so the caller's value is unchanged.
                z += isB ? 50 : -50;
                outjs.Add(add);
            }
            return outjs;
        }

        /// <summary>
        /// 返回对应梁牌的数据结构 
        /// </summary>
        /// <param name="ls">上排</param>
        /// <param name="rs">下排</param>
        /// <param name="outJS">返回输出</param>
        /// <param name="lby">上排第一个的BeamJin的By</param>
        /// <param name="lty">上排第一个的BeamJin的Ty</param>
        /// <param name="rby">下排第一个的BeamJin的By</param>
        /// <param name="rty">下排第二个的BeamJin的Ty</param>
        /// <param name="delTg">是否将下排的tg=0</param>
        public static void GetBeamPai(List<BeamJin> ls, List<BeamJin> rs, out List<BeamPai> outJS, double lby, double lty, double rby, double rty, bool delTg = false)
        {
            // For each ls item this records the last rs item whose SY is at most 1 above its EY
            // and the first rs item beyond that, plus their vertical distances (0 when a candidate
            // is missing). The scan stops at the first SY at or past lty, so rs is expected in
            // rising SY order.
            BeamPai[] outs = new BeamPai[ls.Count];
            int P_temp = -1;
            for (int i = 0; i < ls.Count; i++)
            {
                BeamJin b = ls[i];
                int ij = -1;
                int ent = -1;
                int ino = -1;
                if (delTg)
                    b.Tg = 0;

                // Only items whose EY falls inside the right range widened by SupportVal_2 on each
                // side get candidates; the others keep -1 for both.
                if (b.EY >= rby - SupportVal_2 && b.EY <= rty + SupportVal_2)
                {
                    for (int j = 0; j < rs.Count; j++)
                    {
                        BeamJin g = rs[j];
                        // rs items with SY not above lby are skipped; note that the lby/lty bounds
                        // are applied to the rs SY values. Example: SY = 100, 200, 300 with EY =
                        // 190 gives ij = 0, then ent = 1 at SY 200 and the scan stops; the
                        // distances are 90 and 10.
                        if (g.SY > lby)
                        {
                            if (g.SY < lty)
                            {
                                if (g.SY - 1 <= b.EY)
                                    ij = j;
                                else if (g.SY + 1 > b.EY)
                                {
                                    ent = j;
                                    break;
                                }
                            }
                            else
                                break;
                        }
                    }
                }
                ino = ij;
                if (i > 0)
                {
                    BeamPai d1 = outs[i - 1];
                    // When two consecutive items share a lower candidate, the later item loses it.
                    // When they share an upper candidate, the earlier item loses it and its upper
                    // distance becomes 0. ino keeps the unfiltered match for the next comparison.
                    if (ij > -1 && ij == P_temp)
                        ij = -1;
                    if (ent > -1 && ent == d1.tI)
                    {
                        d1.tI = -1;
                        d1.tL = 0;
                        // d1 is a local copy, so it must be stored back for the cleared values to
                        // persist if BeamPai is a value type.
                        outs[i - 1] = d1;
                    }

                }
                P_temp = ino;
                double disb = ij == -1 ? 0 : Math.Abs(b.EY - rs[ij].SY);
                double dist = ent == -1 ? 0 : Math.Abs(b.EY - rs[ent].SY);
                outs[i] = new BeamPai(i, ij, ent, disb, dist);
            }
            outJS = outs.ToList();
        }

        /// <summary>
        /// 检查排列是否一致
        /// </summary>
        /// <param name="ls"></param>
        /// <param name="rs"></param>
        /// <returns></returns>
        private static bool PickList(List<BeamJin> ls, List<BeamJin> rs)
        {
            // The rows match only when both exist, have the same count and have equal ZJ at every
            // index; two empty lists count as a match.
            if (ls == null || rs == null)
                return false;

            if (ls.Count != rs.Count)
                return false;

            for (int i = 0; i < ls.Count; i++)
            {
                if (ls[i].ZJ != rs[i].ZJ)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// 该方法用于连接一致的各排，该方法需要知道各排的起始位置，判断是否为零距离
        /// </summary>
        /// <param name="ls"></param>
        /// <param name="rs"></param>
        /// <param name="lby"></param>
        /// <param name="lty"></param>
        /// <param name="rby"></param>
        /// <param name="rty"></param>
        /// <param name="delTg"></param>
        private static void ConnectBeamJoinS(List<BeamJin> ls, List<BeamJin> rs, double lby, double lty, double rby, double rty, bool delTg,Func<BeamJin,BeamJin,bool> TaoJan=null)
        {
            if (ls == null || rs == null)
                return;

            // This is the fast path: when the rows match item for item and both range ends differ
            // by at most SupportVal_3, items are paired by index. Only right items with Tg 0 are
            // taken, and delTg is not applied here.
            if (PickList(ls, rs) && Math.Abs(lby - rby) <= SupportVal_3 && Math.Abs(lty - rty) <= SupportVal_3)
            {
                for (int i = 0; i < ls.Count; i++)
                {
                    if (rs[i].Tg == 0)
                    {
                        if(TaoJan==null||TaoJan(ls[i], rs[i]))
                        {
                            ls[i].Rjoin(rs[i]);
                            ls[i].Tg = 1;
                            // Placing the joined left object into rs lets later passes see one
                            // combined item, and Tg = 1 keeps it from being joined again.
                            rs[i] = ls[i];
                        }
                    }
                }
                return;
            }


            List<BeamPai> ob;
            GetBeamPai(ls, rs, out ob, lby, lty, rby, rty, delTg);
            // Candidates are handled nearest first, so the closest pairs claim right items before
            // farther ones.
            ob = ob.OrderBy(p => p.MinLength).ToList();


            for (int i = 0; i < ob.Count; i++)
            {
                // Entries reporting isZero are dropped from both passes. Because the list is
                // sorted, the first entry beyond SupportVal_1 ends this pass and the rest go to
                // the second pass.
                if (ob[i].isZero)
                {
                    ob.RemoveAt(i);
                    i--;
                    continue;
                }
                if (ob[i].MinLength > SupportVal_1)
                    break;

                BeamJin ld = ls[ob[i].I];
                // The lower candidate wins a tie, otherwise the nearer candidate is taken. When
                // both candidates exist and their distances differ by less than 10, the upper
                // candidate is taken if the left item's EY is nearer lty than lby.
                int r = ob[i].EqualLength ? ob[i].bI : ob[i].MinIndex();
                if (ob[i].Count == 2 && Math.Abs(ob[i].bL - ob[i].tL) < 10)
                {
                    if (Math.Abs(lby - ld.EY) > Math.Abs(lty - ld.EY))
                        r = ob[i].tI;
                }

                BeamJin d = rs[r];
                // A join needs a free right item with the same ZJ and the predicate's consent.
                // Joined entries leave the list; refused entries stay for the second pass.
                if (d.Tg == 0 && ld.ZJ == d.ZJ)
                {
                    if (TaoJan == null || TaoJan(ld,d))
                    {
                        ld.Rjoin(d);
                        ld.Tg = 1;
                        rs[r] = ld;
                        ob.RemoveAt(i);
                        i--;
                    }
                }
            }

            // The second pass runs left to right by SX. isEq means both range ends agree within 2,
            // and when it holds the gap limit is waived.
            ob = ob.OrderBy(k => ls[k.I].SX).ToList();
            bool isEq = Math.Abs(lby - rby) < 2 && Math.Abs(lty - rty) < 2;
            for (int i = 0; i < ob.Count; i++)
            {
                BeamPai pai = ob[i];
                BeamJin jd = ls[pai.I];
                if (pai.bI != -1 && rs[pai.bI].Tg > 0)
                    pai.bI = -1;
                if (pai.tI != -1 && rs[pai.tI].Tg > 0)
                    pai.tI = -1;
                // If both candidates are still free, MinIndex with the row bounds keeps one and
                // discards the other.
                if (pai.Count == 2)
                {
                    if (pai.MinIndex(ls, rs, lby, lty) == pai.bI)
                        pai.tI = -1;
                    else
                        pai.bI = -1;
                }
                // The upper candidate is tried only when no lower one is left. A lower candidate
                // that fails the ZJ, predicate or distance test does not fall back to the upper
                // one.
                if (pai.bI != -1)
                {
                    if (rs[pai.bI].ZJ == jd.ZJ)
                    {
                        if ((TaoJan == null || TaoJan(jd, rs[pai.bI])))
                        {
                            if (pai.bL <= SupportVal_3 || isEq)
                            {
                                jd.Rjoin(rs[pai.bI]);
                                jd.Tg = 1;
                                rs[pai.bI] = jd;
                            }
                        }
                    }
                }
                else if (pai.tI != -1)
                {
                    if (rs[pai.tI].ZJ == jd.ZJ)
                    {
                        if ((TaoJan == null || TaoJan(jd, rs[pai.tI])))
                        {
                            if (pai.tL <= SupportVal_3 || isEq)
                            {
                                jd.Rjoin(rs[pai.tI]);
                                jd.Tg = 1;
                                rs[pai.tI] = jd;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 用于技术方案，集中处理。首先识别墩中和边墩，认为其一致，并删除Cs中的那些并Ls和Rs相关联的跨
        /// </summary>
        /// <param name="ls"></param>
        /// <param name="cs"></param>
        /// <param name="rs"></param>
        /// <param name="by"></param>
        /// <param name="ty"></param>
        private static void Promote(List<BeamJin> ls, List<BeamJin> cs, List<BeamJin> rs, double by, double ty)
        {
            // Central items are trimmed to start where their nearest left item ends and to end
            // where their nearest right item starts, with by and ty used as both ranges. Entries
            // with isZero are left untouched.
            if (cs == null || cs.Count == 0) return;
            List<BeamPai> sd;
            Action<BeamPai> sss = g =>
            {
                if (g.isZero) return;
                cs[g.I].SX = ls[g.MinIndex()].EX;
            };
            Action<BeamPai> sss1 = g =>
            {
                if (g.isZero) return;
                cs[g.I].EX = rs[g.MinIndex()].SX;
            };
            sd = null;
            if (ls != null && ls.Count > 0)
            {
                GetBeamPai(cs, ls, out sd, by, ty, by, ty);
                sd.ForEach(sss);
            }
            if (rs != null && rs.Count > 0)
            {
                GetBeamPai(cs, rs, out sd, by, ty, by, ty);
                sd.ForEach(sss1);
            }
            // An item is removed when EX - SX is 50 or less, for example SX 1000 with EX 1040;
            // this removal changes the caller's list.
            cs.RemoveAll(g => g.SX >= g.EX - 50);
        }

        /// <summary>
        /// 该方法用于技术方案，用于连接边墩和中墩和边墩的连接关系,和上面的一样，仅仅是指对标准两排
        /// </summary>
        /// <param name="ls"></param>
        /// <param name="cs"></param>
        /// <param name="rs"></param>
        /// <param name="by"></param>
        /// <param name="ty"></param>
        /// <param name="Daje"></param>
        private static void ConnectCentralB(List<BeamJin> ls, List<BeamJin> cs, List<BeamJin> rs, double by, double ty, Func<BeamJin, bool, int> Daje)
        {
            // The steps run in order: trim the central items, join left to central, join central
            // to right, then join left directly to right for items that still reach it.
            Promote(ls, cs, rs, by, ty);
            if (ls != null && cs != null)
            {
                // The join may replace cs entries with left objects. Central items that stayed
                // unjoined are extended leftward by Daje, which receives the item's SB flag.
                ConnectBeamJoinS(ls, cs, by, ty, by, ty, true);
                foreach (var g in cs)
                {
                    if (g.Tg == 0)
                        g.SX -= Daje(g, g.SB);
                }
            }
            if (cs != null && rs != null)
            {
                // EX values are captured first, so central items whose EX did not grow by at least
                // 1 during the join get extended rightward by Daje with EB. The indexes stay
                // aligned because joining never adds or removes cs entries.
                double[] jd = cs.Select(j => j.EX).ToArray();
                ConnectBeamJoinS(cs, rs, by, ty, by, ty, false);
                for (int i = 0; i < cs.Count; i++)
                {
                    if (cs[i].EX < jd[i] + 1)
                        cs[i].EX += Daje(cs[i], cs[i].EB);
                }
            }
            // A direct join requires the left item's EX to reach within 50 of the right item's SX,
            // the two items to differ per Equals (after the chained joins a left item may already
            // sit in rs), and the left item to be unjoined.
            if (ls != null && rs != null)
                ConnectBeamJoinS(ls, rs, by, ty, by, ty, false, (j1, j2) => { return j1.EX >= j2.SX - 50 && !j1.Equals(j2) && j1.Tg == 0; });
        }

        /// <summary>
        /// 循环Ls,Cs和Rs作为一个整体，调用ConnectCentralB方法
        /// </summary>
        /// <param name="Ls"></param>
        /// <param name="Cs"></param>
        /// <param name="Rs"></param>
        /// <param name="by"></param>
        /// <param name="ty"></param>
        /// <param name="Daje"></param>
        public static void ConnectCentral(List<List<BeamJin>> Ls, List<List<BeamJin>> Cs, List<List<BeamJin>> Rs, double by, double ty, Func<BeamJin, bool, int> Daje)
        {
            // Rows are matched by position across the three lists. The loop stops at the first
            // index where fewer than two of the three rows exist.
            if (Ls == null && Cs == null && Rs == null)
                return;

            for (int i = 0; true; i++)
            {
                List<BeamJin> l = null;
                List<BeamJin> c = null;
                List<BeamJin> r = null;
                if (Ls != null && i < Ls.Count)
                    l = Ls[i];
                if (Cs != null && i < Cs.Count)
                    c = Cs[i];
                if (Rs != null && i < Rs.Count)
                    r = Rs[i];

                if (l == null && c == null) return;
                if (c == null && r == null) return;
                if (l == null && r == null) return;
                ConnectCentralB(l, c, r, by, ty, Daje);
            }
        }

        /// <summary>
        /// 连接边墩，用于技术方案
        /// </summary>
        /// <param name="ls"></param>
        /// <param name="rs"></param>
        /// <param name="lby"></param>
        /// <param name="lty"></param>
        /// <param name="rby"></param>
        /// <param name="rty"></param>
        /// <param name="Rmao"></param>
        /// <param name="Lmao"></param>
        public static void ConnectSupport(List<List<BeamJin>> ls, List<List<BeamJin>> rs, double lby, double lty, double rby, double rty, Func<BeamJin, int> Rmao, Func<BeamJin, int> Lmao)
        {
            // Each left row pairs with the first unclaimed right row whose first SZ lies within 31
            // of the left row's first EZ, and pin stops a right row being claimed twice. Rows must
            // be non-empty because element 0 is read.
            if (ls != null)
            {
                List<int> pin = new List<int>();
                for (int i = 0; i < ls.Count; i++)
                {
                    bool isOver = true;
                    if (rs != null)
                    {
                        double lfZ = ls[i][0].EZ;
                        List<BeamJin> lsD = null;
                        for (int j = 0; j < rs.Count; j++)
                        {
                            if (!pin.Contains(j) && Math.Abs(lfZ - rs[j][0].SZ) < 31)
                            {
                                lsD = rs[j];
                                pin.Add(j);
                                break;
                            }
                        }
                        if (lsD != null)
                        {
                            isOver = false;
                            ConnectBeamJoinS(ls[i], lsD, lby, lty, rby, rty, true);
                        }
                    }
                    for (int j = 0; j < ls[i].Count; j++)
                    {
                        BeamJin ddd = ls[i][j];
                        // An item is extended at its end by Rmao when it stayed unjoined; if its
                        // row found no partner row, every item in that row is extended.
                        if (ddd.Tg == 0 || isOver)
                            ddd.EX += Rmao(ddd);
                    }
                }
            }

            if (rs != null)
            {
                for (int i = 0; i < rs.Count; i++)
                {
                    for (int j = 0; j < rs[i].Count; j++)
                    {
                        BeamJin ddd = rs[i][j];
                        // Right items that were not replaced by a joined left item (Tg 0) are
                        // extended at their start by Lmao.
                        if (ddd.Tg == 0)
                            ddd.SX -= Lmao(ddd);
                    }
                }
            }
        }

        /// <summary>
        /// 连接边墩，用于技术方案。和上面不一样的是，判定支点处为false的情形不会继续延伸
        /// </summary>
        /// <param name="ls"></param>
        /// <param name="rs"></param>
        /// <param name="lby"></param>
        /// <param name="lty"></param>
        /// <param name="rby"></param>
        /// <param name="rty"></param>
        /// <param name="Rmao"></param>
        /// <param name="Lmao"></param>
        public static void ConnectCross(List<List<BeamJin>> ls, List<List<BeamJin>> rs, double lby, double lty, double rby, double rty, Func<BeamJin, int> Rmao, Func<BeamJin, int> Lmao)
        {
            // The pairing is the same as in ConnectSupport, but a join needs the left item's EB
            // and the right item's SB both false, and Rmao and Lmao extend only items whose SB is
            // false.
            Func<BeamJin, BeamJin, bool> bl = (a, b) => (!a.EB && !b.SB);

            if (ls != null)
            {
                List<int> pin = new List<int>();
                for (int i = 0; i < ls.Count; i++)
                {
                    bool isOver = true;
                    if (rs != null)
                    {
                        double lfZ = ls[i][0].EZ;
                        List<BeamJin> lsD = null;
                        for (int j = 0; j < rs.Count; j++)
                        {
                            if (!pin.Contains(j) && Math.Abs(lfZ - rs[j][0].SZ) < 31)
                            {
                                lsD = rs[j];
                                pin.Add(j);
                                break;
                            }
                        }
                        if (lsD != null)
                        {
                            isOver = false;
                            ConnectBeamJoinS(ls[i], lsD, lby, lty, rby, rty, true, bl);
                        }
                    }
                    for (int j = 0; j < ls[i].Count; j++)
                    {
                        BeamJin ddd = ls[i][j];
                        if (ddd.Tg == 0 || isOver)
                            if (!ddd.SB)
                                ddd.EX += Rmao(ddd);
                    }
                }
            }

            if (rs != null)
            {
                for (int i = 0; i < rs.Count; i++)
                {
                    for (int j = 0; j < rs[i].Count; j++)
                    {
                        BeamJin ddd = rs[i][j];
                        if (ddd.Tg == 0)
                            if (!ddd.SB)
                                ddd.SX -= Lmao(ddd);
                    }
                }
            }
        }

        /// <summary>
        /// 一个数字顺序变成单位1的那种，队尾一定有，方便计算
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public static int[] GetIntS(int count)
        {
            // Values alternate from both ends: even slots take 0, 1, 2… and odd slots take
            // count-1, count-2…, so the middle value comes last. count 5 gives [0, 4, 1, 3, 2] and
            // count 6 gives [0, 5, 1, 4, 2, 3]. e counts the high values, including the middle
            // one.
            int d = count;
            int e = 0;
            if (d % 2 > 0)
            {
                e = 1;
                d--;
            }
            d /= 2;
            e += d;
            int[] outs = new int[count];
            int w = 0;
            for (int i = 0; i < d; i++)
            {
                outs[w] = i;
                w += 2;
            }
            w = 1;
            int rangNo = count - 1;
            while (e > 0)
            {
                e--;
                // For an odd count the last high value would overrun, so it goes into the final
                // slot instead; count 1 gives [0].
                if (w >= count)
                    w--;
                outs[w] = rangNo;
                w += 2;
                rangNo--;
            }
            return outs;
        }


        /// <summary>
        /// 根据整体数量，获取应当保留的数据。
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public static int[] GetIntS2(int count)
        {
            if (count < 2)
            {
                return new int[1];
            }
            else if (count == 2)
            {
                return new int[] { 0, 1 };
            }
            int[] out1 = GetIntS(count);
            int[] out2 = new int[0];
            int oct = 0;
            // Entries are kept from the GetIntS order in pairs at positions 0–1, 4–5 and so on,
            // and the second of a pair is kept only while i is below count - 2. count 5 gives [0,
            // 4, 2].
            for (int i = 0; i < count; i += 4)
            {
                Array.Resize(ref out2, oct + 1);
                out2[oct] = out1[i];
                oct++;
                if (i < count - 2)
                {
                    Array.Resize(ref out2, oct + 1);
                    out2[oct] = out1[i + 1];
                    oct++;
                }
            }
            return out2;
        }

        /// <summary>
        /// 根据指定数量获取排序值
        /// </summary>
        /// <param name="count"></param>
        /// <param name="zi"></param>
        /// <returns></returns>
        public static int[] GetIntS2(int count, int zi)
        {
            // The result starts as the identity 0..count-1 and marks chosen entries by overwriting
            // them with 0. zi 2 uses the paired selection instead, and zi of count or more returns
            // the identity.
            if (zi == 2)
                return GetIntS2(count);

            if (count < 2)
            {
                return new int[1];
            }
            else if (count == 2)
            {
                return new int[] { 0, 1 };
            }

            int[] outs = new int[count];
            for (int i = 0; i < count; i++)
                outs[i] = i;
            if (zi >= count)
                return outs;
            if (zi > 2)
                zi -= 2;

            // batg turns false after the first zeroing and never returns to true, so at most one
            // mirrored pair is zeroed, plus the middle entry for an odd count when the reduced zi
            // is even.
            bool batg = true;
            int mid = 0;
            if (count % 2 > 0)
            {
                mid = (count - 1) / 2;
                if (zi % 2 > 0)
                    zi--;
                else
                    outs[mid] = 0;
                zi /= 2;
                // i moves down while mid moves up, so i and mid + 1 are mirror positions. count 7
                // with zi 5: zi becomes 3, then 2, then 1; one step uses up zi, then positions 1
                // and 5 are zeroed, giving [0, 0, 2, 3, 4, 0, 6].
                for (int i = mid - 1; i > 0; i--)
                {
                    if (zi == 0 && batg != false)
                    {
                        outs[i] = 0;
                        outs[mid + 1] = 0;
                        batg = !batg;
                    }
                    else
                        zi--;
                    mid++;
                }
            }
            else
            {
                // mid and qi start at the two central slots and move apart, and an odd zi shifts
                // both outward first. count 8 with zi 4: zi becomes 2, then 1; positions 2 and 5
                // are zeroed, giving [0, 1, 0, 3, 4, 0, 6, 7].
                mid = count / 2 - 1;
                int qi = mid + 1;
                if (zi % 2 > 0)
                {
                    zi--;
                    mid--;
                    qi++;
                }
                zi /= 2;
                for (int i = mid; i > 0; i--)
                {
                    if (zi == 0 && batg != false)
                    {
                        outs[i] = 0;
                        outs[qi] = 0;
                        batg = !batg;
                    }
                    else
                        zi--;
                    qi++;
                }
            }
            return outs;
        }
    }

}
