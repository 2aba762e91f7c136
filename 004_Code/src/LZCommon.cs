/*
 * Each LZCommon is one node in a chain of Zhu and Liang entities, linked both ways through l_Zhu
 * and r_Zhu. Most operations act on the node they are called on and then recurse through r_Zhu, so
 * they cover only that node and the nodes to its right. FistBeam walks left to reach the head of
 * the chain. WriteLeng and RemoveThis change lengths or splice nodes in or out, and UDNum then
 * renumbers the whole chain from its head. All of these share the LiangGC.Liang settings and
 * LiangGC.LiangView, and refresh the view through it.
 */
using Bamboo;
using Cherry;
using Seltetix;
using LiangJing;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ToCAD;

namespace Code
{
    public class LZCommon : Entity
    {
        public LZCommon l_Zhu { get; set; }
        public LZCommon r_Zhu { get; set; }
        public LiangJiHe Doc { get; set; }
        public lzCommon LData { get; set; }

        /// <summary>
        /// Recursive sum of the lengths of all nodes to the left; the head is at 0. For example,
        /// with lengths 300 then 500, the third node's X is 800.
        /// </summary>
        public double X { get { return l_Zhu == null ? 0 : l_Zhu.X + l_Zhu.Lenght; } }
        public uint Num
        {
            get { return LData.Num; }
            // Rebuilds the node so the new number shows.
            set { LData.Num = value; Created(); }
        }

        public void ReadYaoJin()
        {
            if (this is Liang)
            {
                KuaData ku = LData as KuaData;
                // Applies only when the node's yaoJin is non-empty and lYaoGu[1] is set, and skips
                // the case where the default lYaoJin is empty and the section heights match.
                if (!ku.yaoJin.IsEmpty && LiangGC.Liang.jzbz.lYaoGu[1] &&
                    !(LiangGC.Liang.jzbz.lYaoJin.IsEmpty && LiangGC.Liang.jzbz.lJieMian.H == ku.JieMian.H))
                {
                    ku.yaoJin = LSettingFunc.GetShangBuPaiTable(ku.Height, ku.Width);
                    // A table result whose text equals the default is stored as an empty YaoJin.
                    if (ku.yaoJin.ToString() == LiangGC.Liang.jzbz.lYaoJin.ToString())
                        ku.yaoJin = new YaoJin();
                    // Rebuilds only when the result ended up empty.
                    if (ku.yaoJin.IsEmpty)
                        Created();
                }
            }
            // Continues the same check down the chain to the right.
            if (r_Zhu != null)
                r_Zhu.ReadYaoJin();
        }

        public void ReadGuJin()
        {
            if (this is Liang)
            {
                KuaData ku = LData as KuaData;
                // Applies only when ZJ is 0 and lYaoGu[0] is set, and skips the node when every
                // GuJin field and the section size equal the defaults.
                if (ku.guJin.ZJ == 0 && LiangGC.Liang.jzbz.lYaoGu[0] &&
                    !(LiangGC.Liang.jzbz.lGuJin.JJ != 0 && LiangGC.Liang.jzbz.lGuJin.JJ == ku.GuJin.JJ && LiangGC.Liang.jzbz.lGuJin.JJ2 == ku.GuJin.JJ2 && LiangGC.Liang.jzbz.lGuJin.ZI == ku.GuJin.ZI && LiangGC.Liang.jzbz.lGuJin.ZI2 == ku.GuJin.ZI2 && LiangGC.Liang.jzbz.lGuJin.ZJ == ku.GuJin.ZJ && LiangGC.Liang.jzbz.lGuJin.ZJ2 == ku.GuJin.ZJ2 && LiangGC.Liang.jzbz.lGuJin.SL == ku.GuJin.SL && LiangGC.Liang.jzbz.lGuJin.JB2 == ku.GuJin.JB2 && LiangGC.Liang.jzbz.lGuJin.JB == ku.GuJin.JB && LiangGC.Liang.jzbz.lJieMian.H == ku.JieMian.H && LiangGC.Liang.jzbz.lJieMian.W == ku.JieMian.W))
                {
                    ku.guJin = new Gujing(LSettingFunc.GetGujinTable(ku.Height, ku.Width));
                    // A table result whose text equals the default is stored as an empty Gujing.
                    if (ku.guJin.ToString() == LiangGC.Liang.jzbz.lGuJin.ToString())
                        ku.guJin = new Gujing();
                    if (ku.guJin.ZJ != 0)
                        Created();
                }
            }
            if (r_Zhu != null)
                r_Zhu.ReadGuJin();
        }

        public long Lenght
        {
            get { return LData.Lenght; }
            set
            {
                // An unchanged value returns early, so nothing is rebuilt.
                if (LData.Lenght == value) return;

                // The old length must be positive because it is the divisor below.
                if (this is Liang && LData.Lenght > 0 && (LData as KuaData).LiangKou != null && (LData as KuaData).LiangKou.Count > 0)
                {
                    // Openings keep their relative position. For example, going from 1000 to 1500
                    // gives a ratio of 1.5, so an opening at 400 moves to 600.
                    double bi = (double)value / (double)LData.Lenght;
                    for (int i = 0; i < (LData as KuaData).LiangKou.Count; i++)
                    {
                        LiangKou lk = (LData as KuaData).LiangKou[i];
                        lk.X *= bi;
                        (LData as KuaData).LiangKou[i] = lk;
                    }
                }

                LData.Lenght = value;
                // Every node to the right has its X derived from this length, so they are all
                // rebuilt.
                CreatedR();
                LiangGC.LiangView.Created();
            }
        }

        public LZCommon FistBeam
        {
            get
            {
                LZCommon da = this;
                while (da.l_Zhu != null)
                {
                    da = da.l_Zhu;
                }
                return da;
            }
        }

        public void CreatedR()
        {
            Created();
            if (r_Zhu != null)
                r_Zhu.CreatedR();
        }
        public void CreatedL()
        {
            Created();
            if (l_Zhu != null)
                l_Zhu.CreatedL();
        }


        /// <summary>
        /// Does not move this node; it adds Y to MoveY on every Liang to the right.
        /// </summary>
        public virtual void CMovey(double Y)
        {
            if (r_Zhu != null)
            {
                if (r_Zhu is Liang)
                {
                    (r_Zhu as Liang).MoveY += Y;
                }
                r_Zhu.CMovey(Y);
            }
        }

        /// <summary>
        /// The base version only passes the call to the right neighbour.
        /// </summary>
        public virtual void DeleteText(int i)
        {
            if (r_Zhu != null)
                r_Zhu.DeleteText(i);
        }
        public virtual void AddText(int i, object s, Point2D pt)
        {
            if (r_Zhu != null)
                r_Zhu.AddText(i, s, pt);
        }
        public virtual void WriteLeng(string v)
        {
            List<int> leng = EString.ToIntS(v);
            if (leng == null || leng.Count == 0) return;

            // A single value of 0 removes this node, a value of 50 or more sets the length, and
            // anything else is ignored.
            if (leng.Count == 1)        //只有一个
            {
                if (leng[0] == 0)       //为 0
                {
                    RemoveThis();
                }
                else if (leng[0] >= 50)
                {
                    UndoClass.AddUndo();
                    Lenght = leng[0];
                }
                return;
            }

            // With several values, each one below 50 is raised to 50. For example, "300,20,400"
            // becomes 300,50,400.
            leng = leng.Select(n => n < 50 ? 50 : n).ToList();
            UndoClass.AddUndo();

            LZCommon lz;
            // At the head of the chain, this node takes the last value and new nodes are added
            // leftward from the second-to-last value down to the first. Each new node is the other
            // type from the one before it, and the negated length is passed to its constructor.
            if (l_Zhu == null)
            {
                Lenght = leng.Last();
                lz = this;
                for (int i = leng.Count - 2; i >= 0; i--)
                {
                    LZCommon da = null;
                    if (lz is Zhu)
                        da = new Liang(lz as Zhu, -leng[i]);
                    else
                        da = new Zhu(lz as Liang, -leng[i]);

                    Document.AddEntity(da);

                    lz = da;
                }
                LiangGC.LiangView.SetList(lz);
            }
            else
            {
                Lenght = leng[0];
                // If a right neighbour exists and the number of new nodes is odd, the
                // second-to-last value is repeated to make the count even. For example, "300,400"
                // becomes 300,400,300.
                if (r_Zhu != null && (leng.Count - 1) % 2 > 0)
                {
                    leng.Add(leng[leng.Count - 2]);
                }
                lz = this;
                for (int i = 1; i < leng.Count; i++)
                {
                    LZCommon da = null;
                    if (lz is Zhu)
                        da = new Liang(lz as Zhu, leng[i]);
                    else
                        da = new Zhu(lz as Liang, leng[i]);

                    Document.AddEntity(da);

                    lz = da;
                }
                // The view list is set from the last node created.
                LiangGC.LiangView.SetList(lz);
            }

            UDNum();
        }

        protected void RemoveThis()
        {
            // Acts only if the chain reaching from this node has at least three nodes on one side;
            // otherwise nothing happens.
            if ((l_Zhu != null && l_Zhu.l_Zhu != null) || (r_Zhu != null && r_Zhu.r_Zhu != null))
            {
                UndoClass.AddUndo();

                // An end node is removed alone, its data is taken out of both lists, and its
                // neighbour's link is cleared.
                if (l_Zhu == null || r_Zhu == null)
                {
                    Document.Remove(this);
                    LiangGC.Liang.lzList.Remove(LData);
                    LiangGC.LiangView.lzList.Remove(this);
                    if (l_Zhu != null)
                    {
                        l_Zhu.r_Zhu = null;
                        UDNum(l_Zhu);
                        LiangGC.LiangView.SetList(l_Zhu);
                    }
                    if (r_Zhu != null)
                    {
                        r_Zhu.l_Zhu = null;
                        UDNum(r_Zhu);
                        LiangGC.LiangView.SetList(r_Zhu);
                    }
                }
                else
                {
                    // A middle node is removed together with its right neighbour, and l_Zhu is
                    // joined to the node after them.
                    LZCommon rz = r_Zhu;
                    Document.Remove(rz);
                    Document.Remove(this);
                    l_Zhu.r_Zhu = rz.r_Zhu;
                    if (rz.r_Zhu != null)
                        rz.r_Zhu.l_Zhu = l_Zhu;
                    LiangGC.LiangView.SetList(l_Zhu);
                    UDNum(l_Zhu);
                }
            }
        }

        /// <summary>
        /// Numbers Liang nodes and the other nodes as two separate series starting at 1. For
        /// example, Zhu, Liang, Zhu, Liang get 1, 1, 2, 2. Setting Num rebuilds each node, and the
        /// view is refreshed once at the end.
        /// </summary>
        public void UDNum(LZCommon data = null)
        {
            uint kuaiNum = 1;
            uint zhuNum = 1;
            LZCommon fb = null;
            if (data != null)
                fb = data.FistBeam;
            else
                fb = FistBeam;

            while (fb != null)
            {
                if (fb is Liang)
                {
                    (fb.LData as KuaData).isk = false;
                    fb.Num = kuaiNum;
                    kuaiNum++;
                }
                else
                {
                    fb.Num = zhuNum;
                    zhuNum++;
                }
                fb = fb.r_Zhu;
            }

            LiangGC.LiangView.Created();
        }
    }
}
