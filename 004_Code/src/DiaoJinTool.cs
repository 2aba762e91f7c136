/*
 * Interactive tool that cuts openings into beams on the beam view and adds reinforcement at them.
 * A left click records the clicked X. In type 1 mode, a later length input, Enter or right click
 * passes X and length to LiangView.AddLiangKou. In other modes the click acts at once: on the
 * type-5 joints of a clicked GangJinC through Dajie, or as one default-length opening, both ending
 * in Jiagu. X and length are shared by every handler, and Reset restores both to their defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;
using Cherry;
using Bamboo;
using Seltetix;
using System.Windows.Forms;
using ToCAD;
using System.Xml.Linq;
namespace Code
{
    public class DiaoJinTool : ToolBase
    {
        /// <summary>
        /// Opening length along the beam; 200 by default and after each Reset, and overwritten by
        /// typed input or by Dajie.
        /// </summary>
        int length;
        /// <summary>
        /// Picked X position; -10000 means nothing is picked, which DiaoJin and RMouseDown test
        /// for.
        /// </summary>
        double X;
        public int type;   //1梁口 2梁边

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DiaoJinTool() {
            length = 200;
            X = -10000;
            type = 1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DiaoJinTool(int type1)
        {
            length = 200;
            X = -10000;
            type = 1;
            type = type1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Initialization()
        {
            Doc.Selections = null;
            if (LiangGC.ListGJCeShi == null || LiangGC.ListGJCeShi.Count == 0) ViewClass.CeShiView(false);            
            Doc.CoomString = "点击要雕梁口的位置.";
            Doc.CursorV = 1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LMouseDown(int x, int y)
        {
            X = Doc.MousePoint.X;
            Box2D Box = LiangGC.LiangView.DBox();

            // A click outside the view box horizontally drops the pick by putting X back to the
            // sentinel.
            if (X < Box.X1 || X > Box.X2) Reset();
            if (type == 1)
            {
                if (Doc.MousePoint.Y>=Box.Y1 && Doc.MousePoint.Y<=Box.Y2 )
                    Doc.CoomString = "输入雕口长度" + 200 ;
                else
                    Reset();
            }
            else
            {
                Entity ent = Doc.AloneSelect(x, y, false);
                if (ent is GangJinC)
                {
                    Dajie(ent as GangJinC);
                }
                else
                {
                    if (Doc.MousePoint.Y >= Box.Y1 && Doc.MousePoint.Y <= Box.Y2)
                    {
                        length = 200;
                        Jiagu(false);  //只雕一个 
                    }

                }                
                Reset();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void RMouseDown(int x, int y)
        {
            // Right click commits a pending pick with the current length, or leaves the tool when
            // nothing is picked.
            if (X != -10000)
                DiaoJin();
            else
                clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void InputEvent(string e)
        {
            // Only the first run of digits counts, so input such as "L=350" sets length to 350;
            // text without digits is ignored.
            Regex r = new Regex(@"\d+");
            Match m = r.Match(e);
            if (!m.Success) return;
            length = int.Parse(m.Value);
            DiaoJin();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void KeyUp(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                clear();
            else if (e.KeyCode == Keys.Return)
                DiaoJin();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void clear()
        {
            Doc.Selections = null;
            Doc.Tool = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reset()
        {
            Doc.Selections = null;
            Doc.CoomString = "点击要雕梁口的位置.";
            Doc.DPaint();
            length = 200;
            X = -10000;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void DiaoJin()
        {
            if (X == -10000) return;
            LiangGC.LiangView.AddLiangKou(X, length);
            Reset();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Dajie(GangJinC gj)
        {
            // Each type-5 joint spans djlen (at least 200) centred on getX(i+1). When X falls
            // inside that span, the opening is capped at 400 and centred on the joint: length 500
            // at x_dj 3000 gives length 400 and X 2800. X is moved before the loop goes on, so
            // later joints are tested against the new X.
            List<DaJie> Djlist = gj.gjData.ListDaJie;
            for (int i = 0; i < Djlist.Count; i++)
            {
                if (Djlist[i].type != 5) continue;
                double djlen = Math.Max(200, Djlist[i].length);
                double x_dj = gj.gjData.getX(i + 1);
                if (X > x_dj - djlen / 2 && X < x_dj + djlen / 2)
                {
                    length = (int)Math.Min(400, djlen);

                    X = x_dj - length / 2;
                    Jiagu(true,djlen);
                }
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Jiagu(bool isDj,double djlen=0)
        {
             // Only the first beam whose span from X to X+Lenght contains X is handled, and every
             // path inside it returns.
             List<Liang> liangList = (LiangGC.LiangView.lzList.OfType<Liang>()).ToList();
             for (int i = 0; i < liangList.Count; i++)
             {
                 if (liangList[i].X <= X && X <= liangList[i].X + liangList[i].Lenght)
                 {
                     if (TooClose(liangList[i].LiangKou, X, liangList[i].X)) return;

                     Gujing gj = ((KuaData)liangList[i].LData).GuJin;
                     // Spacing defaults to the larger of JJ and JJ2, and is replaced by GetJianju
                     // at X when ListGujin has an entry at this beam index.
                     int juli = Math.Max(gj.JJ, gj.JJ2);
                     if (LiangGC.ListGujin.Count > i) juli = OutLiaoBiaoClass.GetJianju(LiangGC.ListGujin[i], X);

                     int num = 0;
                     if (isDj)  //大节点加固
                     {
                         int djjj2 = LiangGC.setting.dajiejiagu_jianju;
                         if (juli <= djjj2)
                             MessageBox.Show("小于" + djjj2 + "不接加固.按空格加固");
                         else if(djlen<400)
                            MessageBox.Show("长度不足400");
                         else if (djlen >= 400)
                         {                            
                              // Difference between the counts djlen yields at the setting spacing
                              // and at juli; e.g. djlen 400, setting 100, juli 200 gives 4 - 2 =
                              // 2.
                              num =(int) Math.Round(djlen / djjj2 - djlen /juli);
                              if (num == 0) MessageBox.Show("当前间距基本满足防扭要求,无需加固.按空格加固");
                         }                     
                     }
                     else
                        num = LSettingFunc.GetDiaojinGJGS(juli);
                    
                     // Zero or negative counts add nothing, and this includes every rejected
                     // big-joint case.
                     if (num < 1) return;

                     // The undo snapshot is taken before the beam changes. The opening stores X
                     // relative to the beam start, and Created is called after the list changes.
                     UndoClass.AddUndo();
                     LiangKou lk = new LiangKou(num, X - liangList[i].X, length,isDj);
                     if (liangList[i].LiangKou == null)
                         liangList[i].LiangKou = new List<LiangKou>();
                     liangList[i].LiangKou.Add(lk);         
                     liangList[i].Created();
                     return;
                 }
             }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TooClose(List<LiangKou> lis, double x0, double x_kua)
        {
            if (lis == null || lis.Count == 0) return false;
            for (int i = 0; i < lis.Count; i++)
            {
                // The blocked zone runs from 300 before to 50 past each opening, in absolute X; a
                // beam at 1000 with an opening at 500, 200 wide, blocks 1200 to 1750.
                double x1 = x_kua + lis[i].X - 300;
                double x2 = x_kua + lis[i].X + lis[i].Width + 50;
                if (x1 <= x0 && x0 <= x2) return true;
            }
            return false;

        }
    }
}
