/*
 * Joins two rebars, picked one after another, into a single bar: either two single frame bars
 * (GangJinF) or two bar groups (GangJinC). LMouseDown stores the first pick in S and the second in
 * E. It checks that both have the same type and compatible layers, records an undo step, and then
 * merges them. Each merge goes through commonLianJie, which edits the left bar in place: it joins
 * the point paths, adds a lap splice when the drill-hole specs differ, and takes over the right
 * bar's end. The old entities then leave the document and LiangGC's bar lists, and the merged
 * result is added to both.
 */
using Bamboo;
using Cherry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Seltetix;

namespace Code
{
    public class ConnectTool : ToolBase
    {
        /// <summary>
        /// First bar picked. It stays set across clicks until a merge completes, so a rejected
        /// second pick can be retried against the same first bar.
        /// </summary>
        Entity S;
        /// <summary>
        /// Second bar picked, overwritten on each later click and read by ceShi.
        /// </summary>
        Entity E;
        public override void Initialization()
        {
            // The tool starts with no selection and the prompt for the first bar.
            Doc.Selections = null;
            Doc.CursorV = 1;
            Doc.CoomString = "选择钢筋进行连接(第一根)"
;
        }
        public override void LMouseDown(int x, int y)
        {
            // A pick that is neither a frame bar nor a group bar only clears the selection and
            // leaves S and E as they were.
            Entity entity = Doc.AloneSelect(x, y);
            if (entity==null || (!(entity is GangJinF) && !(entity is GangJinC)))
            {
                entity = null;
                Doc.Selections = null;
            }
            else
            { 
                if (S == null)
                {
                    S = entity;
                    Doc.CoomString = "选择钢筋进行连接(第二根)";
                }
                else
                {
                    E = entity;   
                    // Frame bars join only frame bars and groups only groups; on a mismatch S
                    // remains the first bar.
                    if (E.GetType() != S.GetType())
                    {
                        MessageBox.Show("只能框筋连接框筋、次筋连接次筋，请检查。");  
                        Doc.Selections = null;
                    }
                    else
                    { 
                        // Different layers are accepted only when either bar lies on U-X or U-X1;
                        // otherwise the click is rejected and S stays set.
                        if (E.Layer != S.Layer)
                        { 
                            //判断U型-X钢筋
                            if (!(E.Layer == "U-X" || E.Layer == "U-X1" || S.Layer == "U-X"|| S.Layer == "U-X1"))
                            {
                                MessageBox.Show(S.Layer + "和" + E.Layer + "钢筋不能互相连接。");
                                Doc.Selections = null;
                                return; 
                            }
                        }

                        

                        // entity is E here and has S's type, so this chooses between the group
                        // merge and the single-bar merge.
                        if (entity is GangJinC)
                        { 
                            // ceShi performs the whole group merge; afterwards only the first-bar
                            // slot is emptied.
                            ceShi();
                            Doc.Selections = null;
                            S = null; 
                        }  
                        else if (entity is GangJinF)
                        {
                            GangJinF S2 = S as GangJinF; 
                            GangJinF E2 = E as GangJinF; 
                            // If one bar's X span lies inside the other's, for example S from 0 to
                            // 8000 and E from 2000 to 5000, nothing is joined and S stays set.
                            if ((S2.SX <= E2.SX && S2.EX >= E2.EX) || (E2.SX <= S2.SX && E2.EX >= S2.EX))
                                return;
                               
                              
                            // The undo point is taken before any bar data is changed.
                            UndoClass.AddUndo();
                            // commonLianJie appends its second argument onto the end of its first,
                            // so the bar ending further left must come first. When S ends right of
                            // E, swapped copies are used; otherwise gjS is S2's own data and is
                            // modified in place.
                            bool XiuZheng = S2.EX > E2.EX; 
                            GangJin gjS = S2.GJDATA;
                            GangJin gjE = E2.GJDATA; 
                            if (XiuZheng)
                            { 
                                gjS = E2.GJDATA.Copy();
                                gjE = S2.GJDATA.Copy();
                            } 
                                                           
                            // Example: S2.EX 1000 and E2.SX 800 give X = 1000 - 200 * 0.5 = 900; Y
                            // and Z come from S2's end.
                            Bamboo.Point3D mPt=new Point3D(S2.EX - Math.Abs(S2.EX- E2.SX) * 0.5, S2.GJDATA.Y2, S2.GJDATA.Z1); 
                            // With no splice type for the layer or diameter neither bar is joined
                            // and S stays set.
                            if (!commonLianJie(gjS, gjE, mPt))
                            {
                                MessageBox.Show(S2.Layer + "钢筋没有对应的搭接类型，无法连接。");
                                Doc.Selections = null;
                                return;
                            }
                            // Both old entities and their data leave the document and the LiangGC
                            // lists before the merged bar is added back. The merged data therefore
                            // appears once even when gjS is S2's own data.
                            Doc.Remove(S2); 
                            Doc.Remove(E2);
                            LiangGC.ListGJ.Remove(S2.GJDATA);
                            LiangGC.ListGJ.Remove(E2.GJDATA);
                            LiangGC.ListGJFuShi.Remove(S2);
                            LiangGC.ListGJFuShi.Remove(E2);
                            LiangGC.ListGJ.Add(gjS);
                            GangJinF copy = new GangJinF(gjS);
                            Doc.AddEntity(copy);
                            LiangGC.ListGJFuShi.Add(copy);
                            Doc.Selections = null;
                            Doc.CoomString = "选择钢筋进行连接(第一根)";
                            // Resets the pair so the next click starts a new join.
                            S = null;
                            E = null; 
                            Doc.DPaint();
                            LiangGC.ReCeShi();
                        }
                    }

                }//S有赋值

            }
        }
        /// <summary>
        /// Right-click ends the tool by clearing the selection and Doc.Tool.
        /// </summary>
        public override void RMouseDown(int x, int y)
        {
            Doc.Selections = null;
            Doc.Tool = null;
            base.RMouseDown(x, y);
        }
        /// <summary>
        /// Escape drops the context menu and ends the tool; other keys are ignored.
        /// </summary>
        public override void KeyUp(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Doc.ContextMenuStrip = null;
                Doc.Selections = null;
                Doc.Tool = null;
            }
        }

        /// <summary>
        /// Merges two bar groups pair by pair. Bars of the left group are taken alternately from
        /// its front and its back. Each is joined to the right-group bar whose start Y is nearest
        /// its end Y. Merged bars form a new group, and unpaired bars of the larger group form a
        /// second one.
        /// </summary>
        private void ceShi()
        {
            GangJinC gjC_S = S as GangJinC;
            GangJinC gjC_E = E as GangJinC;
            // Groups with different YaoJinType values are rejected before any undo point is
            // recorded.
            if (gjC_S.gjData.YaoJinType != gjC_E.gjData.YaoJinType)
            {
                MessageBox.Show("两根次筋类型不一致，无法连接。");
                Doc.CoomString = "有直、有弯等区分现象";
                return;
            }
            if ((gjC_S.SX <= gjC_E.SX && gjC_S.EX >= gjC_E.EX) || (gjC_E.SX <= gjC_S.SX && gjC_E.EX >= gjC_S.EX))
                return;

            UndoClass.AddUndo();
            JB_ZJ FirstSJZ = (JB_ZJ)gjC_S.FristSJZ;//起始钻具孔
            double FirstNeedX = gjC_S.SX;//起始搭接X位子 
            List<GangJin> gjS = new List<GangJin>();
            // Working copies of both bar lists, so removing paired bars does not alter the groups'
            // own lists.
            List<GangJin> temp = gjC_S.GjList.ToList();
            List<GangJin> gjE = gjC_E.GjList.ToList();  
            List<GangJin> temp2 = null; 
            // Comparing the first bars' end X, the group ending further left goes into temp and is
            // merged onto; the other goes into gjE.
            if (temp[0].EX > gjE[0].EX)
            {
                temp2 = temp.ToList();
                temp = gjE.ToList();
                gjE = temp2.ToList();
            }
            // q flips on each pass: true takes temp's first bar, false takes its last.
            bool q = true;//1是现从最左边开始，2是从最右面开始 
            while (temp.Count > 0 && gjE.Count > 0)
            {
                GangJin gjE1 = null; 
                if(q) gjE1 = temp[0];
                else gjE1 = temp.Last();
                q = !q;
                temp.Remove(gjE1); 
                // The index-0 candidate is a new bar built from gjE[0] with the true flag; only a
                // strictly closer bar replaces it with the list item itself. Example: end Y 500
                // against start Ys 480, 300 and 520 keeps index 0, since 520 ties at 20.
                GangJin gjE2 = new GangJin(gjE[0], true); //默认镜像
                double distance = Math.Abs(gjE1.Y2 - gjE2.Y1); 
                int ot = 0;
                for (int i = 1; i < gjE.Count; i++)
                {
                    double d1 = Math.Abs(gjE1.Y2 - gjE[i].Y1);
                    if (d1 < distance)
                    {
                        distance = d1;
                        ot = i;
                        gjE2 = gjE[i];
                    }
                } 
                 
                // X uses the two groups' outer ends, as in LMouseDown; Y is the left bar's end and
                // Z the matched bar's start.
                Bamboo.Point3D mPt = new Point3D(gjC_S.EX - Math.Abs(gjC_S.EX - gjC_E.SX) * 0.5, gjE1.Y2, gjE2.Z1);
                // The bars of a group share layer, diameter and splices, so a missing splice type
                // stops at the first pair, before anything is removed or joined.
                if (!commonLianJie(gjE1, gjE2, mPt))
                {
                    MessageBox.Show(gjE1.Layer + "钢筋没有对应的搭接类型，无法连接。");
                    return;
                }
                // A copy of the merged bar replaces both originals in ListGJ, and the matched bar
                // leaves gjE so it is paired only once.
                LiangGC.ListGJ.Remove(gjE1);
                LiangGC.ListGJ.Remove(gjE[ot]);
                gjE.RemoveAt(ot);
                var copy = gjE1.Copy();
                LiangGC.ListGJ.Add(copy);
                gjS.Add(copy);  
            }  
            Doc.Remove(S);
            Doc.Remove(E);
            LiangGC.ListGJCeShi.Remove(gjC_S);
            LiangGC.ListGJCeShi.Remove(gjC_E);
            GangJinC copyC = new GangJinC(gjS);
            base.AddEntity(copyC);
            LiangGC.ListGJCeShi.Add(copyC);
            // The loop stops when either list empties. Example: 3 bars against 2 merge twice, and
            // the left group's remaining bar forms the second group.
            if (temp.Count + gjE.Count > 0)
            {
                GangJinC copyC2 = new GangJinC( temp.Count>0?temp:gjE);
                LiangGC.ListGJCeShi.Add(copyC2); 
                base.AddEntity(copyC2);
            }
        }

        /// <summary>
        /// Merges gjE into gjS in place. It joins their point lists and their lap-splice lists,
        /// then takes gjE's end X, Y, Z and lengths. Returns false, with neither bar changed, when
        /// a splice is needed and the layer or diameter has no splice type.
        /// </summary>
        private bool commonLianJie(GangJin gjS, GangJin gjE, Point3D Pt)
        {
            // The drill-hole spec and the X that a new splice is measured from: gjS's start, or
            // its last splice's spec and position when it already has splices.
            JB_ZJ FirstSJZ = (JB_ZJ)gjS.FristSJZ;//起始钻具孔
            double FirstNeedX = gjS.SX;//起始搭接X位子
                                       //统筹搭接问题，如果将原先的连接。
            if (gjS.ListDaJie.Count > 0)
            {
                FirstSJZ = (JB_ZJ)gjS.ListDaJie[gjS.ListDaJie.Count - 1].rsjz;
                FirstNeedX = gjS.getX(gjS.ListDaJie.Count);
            }
            // A lap splice is added only when the drill-hole diameter or grade differs between the
            // bars. A layer with no splice type stops the merge before either bar changes.
            bool bianJing = FirstSJZ.ZJ != gjE.FristSJZ.ZJ || FirstSJZ.JB != gjE.FristSJZ.JB;
            // Layer Bw is looked up as B; sxd stays 0 when no splice is needed.
            int sxd = bianJing ? getDaJieType(gjS.Layer == "Bw" ? "B" : gjS.Layer, (JB_ZJ)gjE.FristSJZ) : 0;
            if (sxd < 0)
                return false;
            bool zhixian = false;
            // zhixian is true only when both point lists exist, have equal length and match point
            // for point; gjS then keeps its own list and nothing is appended.
            if (gjS.GJPS != null && gjE.GJPS != null && gjS.GJPS.Count == gjE.GJPS.Count)
            {
                zhixian = true;
                for (int i = 0; i < gjS.GJPS.Count; i++)
                {
                    var LS1 = gjS.GJPS[i];
                    var LE0 = gjE.GJPS[i];
                    if (LS1.X != LE0.X || LE0.Y != LS1.Y || LS1.Z!=LE0.Z)
                    {
                        zhixian = false;
                        break;
                    } 
                }
            }

            if (!zhixian)
            {
                // Bars with a gap between them: each point list is trimmed to its bar's end. Where
                // a path runs past the bar's end, the end Y and Z are taken from FindPt1's result
                // for a point 30 beyond that end.
                if (gjS.EX < gjE.SX && gjS.GJPS != null && gjE.GJPS != null)
                {
                    if (gjS.EX < gjS.GJPS[gjS.GJPS.Count - 1].X)
                    {
                        var po = CommonClass.FindPt1(gjS.GJPS.Select(t => new Bamboo.Point3D(t.X, t.Y, t.Z)).ToList(),
                            new Bamboo.Point3D(gjS.EX + 30, gjS.Y2, gjS.Z1));
                        gjS.Y2 = po[0].Y;
                        gjS.Z1 = po[0].Z;
                    }
                    gjS.GJPS.RemoveAll(g => g.X > gjS.EX);
                    if (gjE.SX > gjE.GJPS[0].X)
                    {
                        var po = CommonClass.FindPt1(gjE.GJPS.Select(t => new Bamboo.Point3D(t.X, t.Y, t.Z)).ToList(),
                             new Bamboo.Point3D(gjE.SX + 30, gjE.Y1, gjE.Z));
                        gjE.Y1 = po[1].Y;
                        gjE.Z = po[1].Z;
                    }
                    gjE.GJPS.RemoveAll(g => g.X < gjE.SX);
                    var Last1 = gjS.GJPS[gjS.GJPS.Count - 1];
                    var Last2 = gjE.GJPS[0];
                    // If gjS's last point and gjE's first point match in Y and Z, the duplicated joint points are
                    // dropped so the merged path does not repeat a point.
                    if (Last1.Y == Last2.Y && Last1.Z == Last2.Z)
                    {
                        //直线类型。 
                        gjS.GJPS.RemoveAt(gjS.GJPS.Count - 1);
                        gjE.GJPS.RemoveAt(0);
                    }
                    else
                    {
                        // Otherwise, explicit end and start points are added where the lists stop
                        // short, so the joint keeps both heights.
                        if (Last1.X != gjS.EX)
                            gjS.GJPS.Add(new JinPoint(gjS.EX, gjS.Y2, gjS.Z1));
                        if (Last2.X != gjE.SX)
                        {
                            gjE.GJPS.Insert(0, new JinPoint(gjE.SX, gjE.Y1, gjE.Z));
                        }
                    }
                }
                else
                {
                    // Overlapping bars, or a bar without points. Each path is cut at this X and
                    // gets a point 100 before it (gjS) or after it (gjE), with Y and Z from
                    // FindPt's result. Example: gjS.EX 5000 and gjE.SX 4000 give 4500, so new
                    // points at 4400 and 4600.
                    var mPt = new Point3D(gjS.EX - Math.Abs(gjS.EX - gjE.SX) * 0.5, gjS.Y2, gjS.Z1);
                    //两个都有下降点的情况。   
                    if (gjS.GJPS != null && gjE.GJPS != null)
                    {
                        var a1 = CommonClass.FindPt(gjS.GJPS.Select(t => new Bamboo.Point3D(t.X, t.Y, t.Z)).ToList(), mPt);
                        gjS.GJPS.RemoveAll(t => t.X >= mPt.X);
                        gjS.GJPS.Add(new JinPoint(mPt.X - 100, a1[1].Y, a1[1].Z));
                        var a2 = CommonClass.FindPt(gjE.GJPS.Select(t => new Bamboo.Point3D(t.X, t.Y, t.Z)).ToList(), mPt);
                        gjE.GJPS.RemoveAll(t => t.X <= mPt.X);
                        gjE.GJPS.Insert(0, new JinPoint(mPt.X + 100, a2[0].Y, a2[0].Z));
                    }
                }
                // gjE's points are appended after gjS's trimmed path.
                if (gjS.GJPS != null && gjE.GJPS != null)
                    gjS.GJPS.AddRange(gjE.GJPS);
            }


            if (bianJing)
            {
                //不一致搭接钻具孔问题。
                double Mlength = 0;
                // The splice length uses the smaller drill-hole diameter of the two bars, gjS's on
                // a tie. The bottom layer with type 5 takes its length from getYaoJinDjLen
                // instead.
                var mj = gjS.FristSJZ.ZJ > gjE.FristSJZ.ZJ ? gjE.FristSJZ : gjS.FristSJZ;
                if (gjS.Layer == LiangArc.BotLayerName && sxd == 5)
                    Mlength = LSettingFunc.getYaoJinDjLen(gjS.SX, mj);
                else
                    Mlength = LSettingFunc.GetDaJieLen(sxd, (JB_ZJ)mj);
                // x is the distance from FirstNeedX to the joint; for example, FirstNeedX 0 and
                // gjS.EX 6000 give 6000. FirstNeedX then moves to the joint for gjE's splices.
                DaJie DJ = new DaJie((uint)Math.Abs(gjS.EX - FirstNeedX),
                    (uint)Mlength, (uint)sxd, (JB_ZJ)gjE.FristSJZ);
                gjS.Add(DJ);
                FirstNeedX = gjS.EX; 
            }
            // gjE's splices are copied, and only the first is rebased: gjE.getX(1) 9000 minus
            // FirstNeedX 6000 gives 3000, while later ones keep their x.
            if (gjE.ListDaJie.Count > 0)
            {
                for (int i = 0; i < gjE.ListDaJie.Count; i++)
                {
                    DaJie DJ = new DaJie(gjE.ListDaJie[i]);
                    if (i == 0)
                        DJ.x = gjE.getX(1) - FirstNeedX;
                    gjS.Add(DJ);
                }
            }
            // gjS takes over gjE's end point and end lengths; ELen is copied into a new array.
            gjS.EX = gjE.EX;
            gjS.Y2 = gjE.Y2;
            gjS.Z1 = gjE.Z1;
            if (gjE.ELen != null)
                gjS.ELen = gjE.ELen.ToArray();
            return true;
        }

        /// <summary>
        /// Looks up the splice type for a layer and the diameter of sjz. Returns -1, and clears E,
        /// when the diameter or the layer is not found.
        /// </summary>
        private int getDaJieType(string layName, JB_ZJ sjz)
        {
            var qq = LSettingFunc.GetYuanCaiLenAndDjType(sjz.ZJ);
            var index = LSettingFunc.LayerNameToNum(layName);
            if (index == -1 || qq == null)
            {
                E = null;
                return -1;
            }
            return qq.Item2[index];
        }
    }
}
