/*
 * Groups several bar records (GangJin) that are edited as one, and draws them as a single
 * annotated line in the beam view. Property getters read the first record, and most setters write
 * the value into every record and then call Created. DrawShow builds the bar polyline, end shapes,
 * node marks and labels, and widens the pick box as it goes. drawText repeats the label pass with
 * a counter that starts at 1 so that it can record Select boxes. GetTextBox looks up one of those
 * boxes, and textBox_Leave writes the edited text back before Update copies the first record's
 * layout into the rest. CopyData1 takes a snapshot of the layout, and the remark and comparison
 * helpers read only that snapshot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Seltetix;
using ToCAD;
using Cherry;
using Bamboo;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Drawing;
using OpenGLV;

namespace Code
{
    /// <summary>
    /// 杠筋类
    /// </summary>
    public class GangJinC : Entity
    {
        /// <summary>
        /// The bar records in this group. Index 0 is the representative record (gjData) that every
        /// getter reads, so most members throw when the list is empty.
        /// </summary>
        List<Code.GangJin> gjList;/// <summary>
        /// 有些表格里没有编辑到的值，但是有表格所绘制类成员的点，把所有类成员的点取出来然后去最大值加减100然后生成范围框
        /// </summary>
        List<Point2D> points;
        /// <summary>
        /// The 1-based index of the Select box whose text box is open. GetTextBox sets it and
        /// textBox_Leave reads selBox2D[updatePosition - 1].
        /// </summary>
        int updatePosition;
        /// <summary>
        /// The label text scale. DrawShow sets it to 0.8 × LiangGC.bili before any label is drawn.
        /// </summary>
        double wzfontsize;
        /// <summary>
        /// The stroke width of the bar line. DrawShow sets it to 60 for the "封底筋" layer when
        /// LiangGC.bili is not 1, and to 30 otherwise.
        /// </summary>
        double lineW;
        /// <summary>
        /// Editable label boxes in the order they were named. The entry at index k matches name k +
        /// 1 given by Document.LoadName, because each Add is paired with one count++ in the same
        /// branch.
        /// </summary>
        List<Select> selBox2D;
        /// <summary>
        /// The pick box corners (min X, min Y, max X, max Y). They reset to -300/300 at each
        /// DrawShow and only widen through calcNum, so the box always covers at least the region
        /// around the origin.
        /// </summary>
        long num;long num2;long num3;long num4;
        /// <summary>
        /// 用于存储文字2d截面用于金箍线赋值
        /// </summary>
        List<List<Point2D>> catchPt;
        /// <summary>
        /// Creates an empty group with default drawing state. Getters that read gjList[0] throw
        /// until records are added.
        /// </summary>
        public GangJinC()
        {
            gjList = new List<Code.GangJin>();
            points = new List<Point2D>();
            updatePosition = 0; wzfontsize = 0;
            lineW = 30;
            selBox2D = new List<Select>();
            num = -300; num2 = -300; num3 = 300; num4 = 300;
            catchPt = new List<List<Point2D>>();
        }
        /// <summary>
        /// Adopts the given list without copying it, then takes colour, layer and first
        /// grade/diameter from its first record. The list must be non-empty. Assigning FristSJZ
        /// writes it back into every record and calls Created.
        /// </summary>
        public GangJinC(List<Code.GangJin> gjLists)
        {
            gjList = new List<Code.GangJin>();
            points = new List<Point2D>();
            updatePosition = 0; wzfontsize = 0;
            lineW = 30;
            selBox2D = new List<Select>();
            num = -300; num2 = -300; num3 = 300; num4 = 300;
            catchPt = new List<List<Point2D>>();
            gjList = gjLists;
            this.djcolor = gjData.Color;
            this.gjcolor = this.djcolor;
            Layer = gjData.Layer;
            FristSJZ = gjData.FristSJZ;

        }
        /// <summary>
        /// Shares the other group's record list rather than copying it, so edits to either group's
        /// records show in both.
        /// </summary>
        public GangJinC(GangJinC gjc)
        {
            gjList = new List<Code.GangJin>();
            points = new List<Point2D>();
            updatePosition = 0; wzfontsize = 0;
            lineW = 30;
            selBox2D = new List<Select>();
            num = -300; num2 = -300; num3 = 300; num4 = 300;
            catchPt = new List<List<Point2D>>();
            gjList = gjc.GjList;
            FristSJZ = gjc.FristSJZ;
            Layer = gjData.Layer;
        }
        public List<Code.GangJin> GjList
        {
            get { return gjList; }
        }
        /// <summary>
        /// 该框的首截止
        /// </summary>
        public JB_ZJ_B FristSJZ
        {
            get { return gjList[0].FristSJZ; }
            // Writes the same value into every record, then calls Created to rebuild the entity.
            // This happens even when the value is unchanged.
            set
            {
                foreach (var v in gjList)
                    v.FristSJZ = value;
                Created();
            }
        }
        /// <summary>
        /// The first grade and diameter as one string, e.g. JB "C" and ZJ 25 give "C25". Used for
        /// the count label and the text box.
        /// </summary>
        string FristStr { get { return (string)FristSJZ.JB + FristSJZ.ZJ; } }
        /// <summary>
        /// 0 是起始段点的个数 -1 是偏移量，第二个开始就为段点偏移到下一个段点的，偏2个表示的是段点偏移
        /// </summary>
        public long[] ELen
        {
            get { return gjList[0].ELen; }

            // The array is shared, not copied: every record gets the same reference. Code that
            // edits elements in place then reassigns ELen = ELen to run this setter again.
            set
            {
                foreach (var v in gjList)
                    v.ELen = value;
                Created();
            }
        }
        public double EX
        {
            get { return gjList[0].EX; }
            set
            {
                // An unchanged value returns early, so no undo record is taken and Created is not
                // called. A changed value is recorded with Record_SetValue before any record is
                // modified.
                if (value == EX) return;
                Record_SetValue("EX");
                foreach (var v in gjList)
                    v.EX = value;
                Created();
            }
        }
        public long[] SLen
        {
            get { return gjList[0].SLen; }
            set
            {
                foreach (var v in gjList)
                    v.SLen = value;
                Created();
            }
        }
        public double SX
        {
            get { return gjList[0].SX; }
            set
            {
                if (value == SX) return;
                Record_SetValue("SX");
                foreach (var v in gjList)
                    v.SX = value;
                Created();
            }
        }
        public double Y
        {
            get { return gjList[0].Y; }
            set
            {
                foreach (var v in gjList)
                    v.Y = value;
                Created();
            }
        }
        public double[][] L { get { return gjList[0].L; } }
        public double Z
        {
            get { return gjList[0].Z; }
            // Unlike the other setters, this one does not call Created, so a change to Z shows
            // only after the entity is rebuilt elsewhere.
            set { foreach (var v in gjList) v.Z = value; }
        }
        public GangJin gjData { get { return GangJin[0]; } }
        public List<DaJie> ListDaJie
        {
            get { return gjList[0].ListDaJie; }
            set
            {
                // Each record receives its own List built by ToList. A null value stays null for
                // every record.
                foreach (var v in gjList)
                    v.ListDaJie = value?.ToList();
            }
        }
        /// <summary>
        /// 计算出该杠筋的长度，把每段加起来就可以了
        /// </summary>
        public long Lenght
        {
            get
            {
                return gjList[0].Lenght;
            }
        }
        public List<Code.GangJin> GangJin
        {
            get { return gjList; }
            set
            {
                gjList = value;
            }
        }
        /// <summary>
        /// 柱跨位置的编号
        /// </summary>
        public uint Num
        {
            get
            {
                // Work bars outside the LSettingFunc.isJcl mode are numbered by support position
                // (Zhizuo). All other bars are numbered by span.
                if (Layer == "重开筋" && !LSettingFunc.isJcl) return Zhizuo;
                // Picks the first span whose 80% point reaches SX. For example, a span at X = 0
                // with length 5000 covers SX values up to 4000, and SX = 4500 falls to the next
                // span. The last span is used if none qualifies.
                KuaData k = LiangGC.Liang.LiangList.Find(u => (u.X + u.Lenght * 0.8 >= SX));
                if (k == null) k = LiangGC.Liang.LiangList.Last();
                if (k.KNum != 0 || k.rZhu != null)
                    return k.KNum;
                // A span with no axis number and no right support gives the span count instead.
                return (uint)LiangGC.Liang.LiangList.Count;
            }
        }
        /// <summary>
        /// 制作位置的编号
        /// </summary>
        public uint Zhizuo
        {
            get
            {
                // L is read here but not used in the computation below.
                var L = Lenght;
                // Picks the first support whose end, extended by half of the span to its right,
                // reaches SX1. SX1 is the snapshot from CopyData1, not the live SX.
                var z = LiangGC.Liang.ZhuList.Find(u => (u.X + u.Lenght + (u.rZhu == null ? 0 : u.rZhu.Lenght / 2)) >= SX1);
                if (z == null) z = LiangGC.Liang.ZhuList.Last();
                // The code is support number × 10 plus a side digit: 1 before the support, 2 on
                // it, 3 after it. For example, support 3 at X = 1000 with length 400 gives 31 for
                // SX1 = 900, 32 for 1200 and 33 for 1500.
                uint Num = z.Num * 10 + 2;
                if (SX1 < z.X) Num = z.Num * 10 + 1;
                if (SX1 > z.X + z.Lenght) Num = z.Num * 10 + 3;
                return Num;
            }
        }
        /// <summary>
        /// 该编配筋有几层
        /// </summary>
        public int CengShu { get { return gjList[0].CengShu; } }
        /// <summary>
        /// 该编配筋有几根
        /// </summary>
        public int Total { get { return gjList.Count; } }
        /// <summary>
        /// 起始反丝长度
        /// </summary>
        public long SLenCount { get { return gjList[0].sLenCount; } }
        /// <summary>
        /// 端长
        /// </summary>
        public long ELenCount { get { return gjList[0].eLenCount; } }
        /// <summary>
        /// 起点在右边有无支座状态
        /// </summary>
        public ZhuData RZhu { get { return gjList[0].RZhu; } }
        /// <summary>
        /// 起点在左边有无支座状态
        /// </summary>
        public ZhuData LZhu { get { return gjList[0].LZhu; } }
        public Color3ub djcolor { get; set; }
        public Color3ub gjcolor { get; set; }
        /// <summary>
        /// 类中篡改后的大节的副本
        /// </summary>
        public List<DaJie> lisDj1 { get; set; }
        /// <summary>
        /// 小区域的终止坐标的副本
        /// </summary>
        public double EX1 { get; set; }
        /// <summary>
        /// 小区域的起始坐标的副本
        /// </summary>
        public double SX1 { get; set; }

        public long[] SLen1 { get; set; }
        public long[] ELen1 { get; set; }


        /// <summary>
        /// 返回两位字符串数组，0元素:ts000，1元素柱跨；或层数；或中间跨；
        /// </summary>
        /// <returns></returns>
        public String[] GetBeiZhu()
        {
            // Element 0 starts as the layer name and element 1 as empty.
            String[] strs = new string[] { Layer, "" };
            if (Layer == "分布筋" || Layer == "构造筋")
            {
                // Distribution and construction layers are relabelled with a letter and the layer
                // count, e.g. CengShu 2 on "分布筋" gives "A2层".
                if (Layer == "分布筋") strs[0] = "A" + CengShu + "层";
                else strs[0] = "B" + CengShu + "层";
            }
            List<KuaData> KList = LiangGC.Liang.LiangList;
            // A bar whose snapshot covers from the first span's start to the last span's end gets
            // the fixed full-length text, which is not quoted. LiangList must be non-empty, and
            // CopyData1 must have run so that SX1 and EX1 are set.
            if (SX1 <= KList[0].X && EX1 >= KList.Last().X + KList.Last().Lenght)
            {
                strs[1] = "满布ELHS";
            }
            else
            {
                // Both setting branches choose the same way: the "制作筋" layer gets a support-based
                // remark and every other layer a span-based one.
                if (LiangGC.setting.isJichuliang)
                {
                    if (Layer == "制作筋") strs[1] = GetBeizhu_zhizuo();
                    else strs[1] = GetBeizhu_kua();
                }
                else
                {
                    if (Layer == "制作筋") strs[1] = GetBeizhu_zhizuo();
                    else strs[1] = GetBeizhu_kua();
                }
                // Partial-length remarks are wrapped as a quoted, comma-terminated item, e.g.
                // "'2轴~3轴',".
                strs[1] = "'" + strs[1] + "',";
            }
            return strs;
        }
        /// <summary>
        /// 获取 跨 的备注
        /// </summary>
        /// <returns></returns>
        public string GetBeizhu_kua()
        {
            if (LiangGC.Liang.LiangList.Count == 0) return "";
            string StrBegin = "";
            string StrBegin1 = ""; string StrEnd = "";
            // The start span is the first whose 80% point reaches SX1, and the end span is the
            // last whose 20% point is at or before EX1. For example, spans at 0 and 5000 (each
            // 5000 long, axis numbers 2 and 3) with SX1 = 1000 and EX1 = 9000 give "2轴~3轴".
            KuaData u = LiangGC.Liang.LiangList.Find(k => k.X + k.Lenght * 0.8 >= this.SX1);
            if (u == null) u = LiangGC.Liang.LiangList.Last();
            uint n = u.KNum;
            // Label priority: an axis number if the span has one, otherwise "左端" for span 1,
            // otherwise "中间跨".
            if (n != 0) StrBegin1 = n + "轴";
            else if (u.Num == 1) StrBegin1 = "左端";
            else StrBegin1 = "中间跨";
            KuaData u1 = LiangGC.Liang.LiangList.FindLast(k => k.X + k.Lenght * 0.2 <= this.EX1);
            if (u1 == null) u1 = LiangGC.Liang.LiangList[0];
            uint n1 = u1.KNum;
            if (n1 != 0) StrEnd = n1 + "轴";
            else if (u1.Num == 1) StrEnd = "左端";
            else StrEnd = "中间跨";
            // Equal labels, or a start span at or after the end span (a bar shorter than the
            // 80%/20% windows), collapse to the end label alone.
            if (StrBegin1 == StrEnd || u.Num >= u1.Num) StrBegin = StrEnd;
            else StrBegin = StrBegin1 + "~" + StrEnd;
            return StrBegin;
        }
        /// <summary>
        /// 获取 制作位置 备注
        /// </summary>
        /// <returns></returns>
        public string GetBeizhu_zhizuo()
        {
            if (LiangGC.Liang.ZhuList.Count == 0) return "";
            string StrBegin = "";
            string StrBegin1 = "支座";
            string StrEnd = "支座";
            string left = ""; string right = "";
            ZhuData u = null;
            ZhuData u1 = null;
            ZhuData l = LiangGC.Liang.ZhuList[0];
            ZhuData r = LiangGC.Liang.ZhuList.Last();
            // A start before the first support with a span to its left, or after the last support
            // with a span to its right, becomes a wall-side label instead of a support label.
            if (SX1 < l.X && l.lZhu != null) StrBegin1 = "左偏墙";
            else if (SX1 > r.X + r.Lenght && r.rZhu != null) StrBegin1 = "右偏墙";
            else
            {
                // Otherwise the start support is the first one whose end reaches SX1. Its NumStr
                // wins over its numeric Num, and "(L)" is added when SX1 lies at least a fifth of
                // the left span's length before the support.
                u = LiangGC.Liang.ZhuList.Find(z => z.X + z.Lenght >= this.SX1);
                if (u == null) u = LiangGC.Liang.ZhuList.Last();
                StrBegin1 += string.IsNullOrEmpty(u.NumStr) ? u.Num.ToString() : u.NumStr;
                if (u.lZhu != null)
                {
                    if (u.X - u.lZhu.Lenght / 5 >= this.SX1)
                    {
                        left = "(L)";
                        StrBegin1 += left;
                    }
                }
            }
            if (EX1 < l.X && l.lZhu != null) StrEnd = "左偏墙";
            else if (EX1 > r.X + r.Lenght && r.rZhu != null) StrEnd = "右偏墙";
            else
            {
                // The end support is the last one starting at or before EX1. "(R)" is added when
                // EX1 lies at least a fifth of the right span's length past the support's end.
                u1 = LiangGC.Liang.ZhuList.FindLast(z => z.X <= this.EX1);
                if (u1 == null) u1 = LiangGC.Liang.ZhuList[0];
                StrEnd += string.IsNullOrEmpty(u1.NumStr) ? u1.Num.ToString() : u1.NumStr;
                if (u1.rZhu != null)
                {
                    if (u1.X + u1.Lenght + u1.rZhu.Lenght / 5 <= this.EX1)
                    {
                        right = "(R)";
                        StrEnd += right;
                    }
                }
            }
            // When either end got a wall-side label, no support comparison is possible, so the two
            // labels are joined or merged as they are.
            if (u == null || u1 == null)//跨区域超出范围
            {
                if (StrBegin1 == StrEnd) StrBegin = StrEnd;
                else StrBegin = StrBegin1 + "~" + StrEnd;
                return StrBegin;
            }
            if (StrBegin1 == StrEnd) StrBegin = StrEnd;
            else if (u.Num > u1.Num)
            {
                if (SX1 > u1.X + u1.Lenght && EX1 < u.X && u1.rZhu != null) StrBegin = u1.rZhu.KNum + "轴";
                else StrBegin = StrEnd;
            }
            else if (u.Num == u1.Num)
            {
                // A bar that starts and ends at the same support gets "L" plus that support's
                // number. The side marks are added only when exactly one of "(L)" and "(R)"
                // applies, since each is 3 characters long.
                StrBegin = "L" + (string.IsNullOrEmpty(u1.NumStr) ? u1.Num.ToString() : u1.NumStr);
                if ((left + right).Length == 3) StrBegin += left + right;
            }
            else StrBegin = StrBegin1 + "~" + StrEnd;
            return StrBegin;
        }
        /// <summary>
        /// 拷贝一份画图数据
        /// </summary>
        public void CopyData1()
        {
            // Snapshots the nodes (each one copied), both end coordinates and both end-shape
            // arrays. The remark, length and comparison helpers read only these copies, so they
            // stay fixed while live edits go on.
            lisDj1 = ListDaJie.Select(dj => dj.Copy()).ToList();
            EX1 = EX;
            SX1 = SX;
            if (SLen != null)
            {
                SLen1 = new long[SLen.Length];
                SLen.CopyTo(SLen1, 0);
            }
            if (ELen != null)
            {
                ELen1 = new long[ELen.Length];
                ELen.CopyTo(ELen1, 0);
            }
        }
        /// <summary>
        /// 获取长度 扣除小区域外的部分 ，上下筋对比时使用
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public int GetLength1(int i)
        {
            // With no nodes, the whole snapshot length is returned after LSettingFunc.DelGeWei
            // with step 10.
            if (lisDj1 == null || lisDj1.Count == 0) return (int)LSettingFunc.DelGeWei(EX1 - SX1, 10, 0.01);
            if (i < 0) i = 0;
            // An index past the last node gives the tail from the last node to EX1. Tails under
            // 100 are returned as they are; longer tails add half the last node's length. For
            // example, EX1 = 9000, a last node at 6000 and a last length of 200 give 3100.
            if (i >= lisDj1.Count)
            {
                double r = EX1 - getX1(lisDj1.Count);
                if (r < 100) return (int)r;
                else return (int)(r + lisDj1.Last().length / 2);
            }
            // For an inner node the value is its offset plus half of its own length and the
            // previous node's length. For example, offset 3000 with lengths 100 and 200 gives
            // |3000 + 150| = 3150 before DelGeWei with step 5. A first node closer than 200 to SX1
            // drops the length term.
            double beg = lisDj1[i].length;
            if (i == 0 && getX1(1) - SX1 < 200) beg = 0;//[f]反丝小区域尽头-起点后段点小于200的精准计算
            else if (i > 0) beg += lisDj1[i - 1].length;
            return (int)LSettingFunc.DelGeWei(Math.Abs(lisDj1[i].x + beg / 2), 5, 0.01);
        }
        /// <summary>
        /// 小区域内段点偏 移后的起点坐标计算
        /// </summary>
        public double getX1(int position)
        {
            // Sums node offsets from SX1 up to the given count. For example, SX1 = 1000 with
            // offsets 2000 and 3000 gives 3000 for position 1 and 6000 for position 2. A count
            // past the node total, or no snapshot nodes, gives EX1.
            if (lisDj1 == null || lisDj1.Count == 0 || position > lisDj1.Count)
            {
                return EX1;
            }
            double x = SX1;
            for (int i = 0; i < position; i++)
                x += lisDj1[i].x;
            return x;
        }
        public string GetDuanbu(bool isEnd = false)
        {
            string str = "";
            // Joins the snapshot end-shape array as comma-separated text, or returns "" when that
            // snapshot is missing. GJCisSame compares these strings.
            if (!isEnd && SLen1 != null) str = string.Join(",", SLen1);
            else if (isEnd && ELen1 != null) str = string.Join(",", ELen1);
            return str;
        }

        /// <summary>
        /// 该类与 传入类是否与简单比较
        /// </summary>
        /// <param name="gjc1">传入类</param>
        /// <returns></returns>
        public bool GJCisSame(Code.GangJinC gjc1)
        {
            // Both groups must have run CopyData1, because lisDj1 is dereferenced without a null
            // check. The cheap checks run first: node count, length after DelGeWei, first
            // grade/diameter, layer count and both end-shape strings. Then nodes are compared
            // pairwise on offset, type and the string form of their grade/diameter.
            if (lisDj1.Count != gjc1.lisDj1.Count
                             || LSettingFunc.DelGeWei(EX1 - SX1, 10, 0.01) != LSettingFunc.DelGeWei(gjc1.EX1 - gjc1.SX1, 10, 0.01)
                             || FristSJZ.JB != gjc1.FristSJZ.JB || FristSJZ.ZJ != gjc1.FristSJZ.ZJ
                             || CengShu != gjc1.CengShu || GetDuanbu() != gjc1.GetDuanbu()
                             || GetDuanbu(true) != gjc1.GetDuanbu(true)) return false;
            for (int i = 0; i < lisDj1.Count; i++)
                if (!(lisDj1[i].x == gjc1.lisDj1[i].x
                    && lisDj1[i].type == gjc1.lisDj1[i].type
                    && (lisDj1[i].rsjz + "") == (gjc1.lisDj1[i].rsjz + "")
                    ))
                {
                    return false;
                }
            return true;
        }
        /// <summary>
        /// 是不是有变箍？有变箍则是1个箍筋组不是2个或多个
        /// </summary>
        /// <returns>true有变箍 false无变箍</returns>
        public bool HasBianjing()
        {
            // Reports a change of diameter at any snapshot node compared with the first diameter.
            // A missing snapshot counts as no change.
            if (lisDj1 == null) return false;
            var jb = FristSJZ.ZJ;
            for (int i = 0; i < lisDj1.Count; i++)
            {
                if (lisDj1[i].rsjz.ZJ != jb) return true;
            }
            return false;
        }
        /// <summary>
        /// 跨中的某个段点是否是变箍，是则打印备注
        /// </summary>
        /// <param name="n_dj"></param>
        /// <returns></returns>
        public bool DjIsBianjing(int n_dj)
        {
            // Node 0 is compared with the first diameter, and later nodes with the node before
            // them. Indexes outside the snapshot give false.
            if (n_dj == 0)
            {
                if (lisDj1[0].rsjz.ZJ != FristSJZ.ZJ) return true;
            }
            else if (n_dj > 0 && n_dj < lisDj1.Count)
            {
                if (lisDj1[n_dj].rsjz.ZJ != lisDj1[n_dj - 1].rsjz.ZJ) return true;
            }
            return false;
        }
        public JB_ZJ GetJBZJ(int i)
        {
            // Index -1 selects the first grade/diameter, and other indexes select the snapshot
            // node's value, so i must be below lisDj1.Count.
            if (i == -1) return (JB_ZJ)FristSJZ;
            else return (JB_ZJ)lisDj1[i].rsjz;
        }
        public override void DrawShow(bool a = false)
        {
            if (LiangGC.bili != 1 && Layer == "封底筋") lineW = 60;
            else lineW = 30;
            // Nothing is drawn for an empty group, and the pick box keeps its previous extent.
            if (gjList.Count == 0) return;
            catchPt.Clear();
            if (points.Count > 0) points.Clear();
            wzfontsize = 0.8 * LiangGC.bili;
            // The pick box restarts from a fixed ±300 square on every draw, so it always reflects
            // the latest geometry.
            num = -300; num2 = -300;
            num3 = 300; num4 = 300;
            // A count of 0 tells DuanDianTuXing, Draw and the label helpers to draw without
            // recording Select boxes or pick names. Only drawText passes a nonzero counter.
            uint count = 0u;
            // The polyline starts either with the start end shape (its points are appended in
            // reverse, ending at SX) or with the bare start point. The list is therefore never
            // empty when calcNum takes its Min and Max.
            if (SLenCount > 0) DuanDianTuXing(SLen, ref count);
            else
                points.Add(new Point2D(SX, Y));
            catchPt.Add(points.ToList());
            calcNum();
            if (ListDaJie.Count > 0)
            {
                // Draw overwrites x itself through gjData.jisuanXdian, so this starting value does
                // not matter. Its main effect here is adding polyline vertices, because count is
                // 0.
                double x = 0;
                for (int i = 0; i < ListDaJie.Count; i++)
                {
                    Draw(ListDaJie[i], i, ref x, ref count);
                }
            }
            if (ELenCount > 0) DuanDianTuXing(ELen, ref count);
            else points.Add(new Point2D(EX, Y));
            // Sends the remaining polyline (the part after the last node that breaks the line)
            // with the bar colour and stroke width.
            ZAN.DrawLineS(gjcolor, points, lineW);
            catchPt.Add(points.ToList());
            calcNum();
            if (ListDaJie.Count > 0)
            {
                double x = 0;
                // Here x is a running absolute position: jisuanXdian seeds it and DrawDj adds each
                // node offset before drawing that node's mark.
                gjData.jisuanXdian(ref x, 0);
                for (int i = 0; i < ListDaJie.Count; i++)
                    DrawDj(ListDaJie[i], ref x, i);
            }
            else drawNoDaJie(ref count);
            // When asked, or at any drawing scale other than 1, each type-5 node gets a sky-blue
            // text of the first character of its type name plus its length, placed 200 left of and
            // below the node.
            if (a || LiangGC.bili != 1)
                if (ListDaJie != null)
                    if (ListDaJie.Count > 0)
                    {
                        double x = SX;
                        for (int i = 0; i < ListDaJie.Count; i++)
                        {
                            var dj = ListDaJie[i];
                            x += dj.x;
                            if (dj.type == 5)
                            {
                                VGL.Color3ub(Color3ub.SkyBlue);
                                SHX.DrawText(LSettingFunc.DjTypeToDjName(dj.type).Substring(0, 1) + dj.length, new Point2D(x - 200, Y - 200), new Point2D(x - 200, Y - 200), 160, 1, 0.9 * LiangGC.bili);
                            }
                        }
                    }
        }
        private void DuanDianTuXing(long[] type, ref uint count)
        {
            if (type == null) return;
            int i;
            // Element 0 carries the shape code: its absolute value selects a direction table in L,
            // and its sign sets the vertical direction n_d. An element 1 of -1 marks an end-side
            // array. Lengths start at element 2.
            long n_ld = Math.Abs(type[0]);//端点类型
            int n_d = type[0] > 0 ? 1 : -1;
            #region 末端反丝
            if (type[1] == -1)
            {
                // The end shape grows from (EX, Y). Each segment moves the point by the direction
                // pair L[n_ld][2i], L[n_ld][2i + 1] times length type[i + 2], with the X component
                // mirrored. For example, a pair (1, 0) with length 300 moves the point 300 to the
                // left.
                Point2D p = new Point2D(EX, Y);
                points.Add(p);
                if (Math.Abs(type[0]) == 10)
                {
                    for (int wei = 1; wei < ((ELen.Length - 1) / 2); wei++)
                    {
                        points.Add(new Point2D(EX + type[1] * type[wei * 2], Y + type[wei * 2 + 1] * -n_d));
                    }
                }
                bool boo = type[0] < 0;
                for (i = 0; i < L[n_ld].Length / 2; i++)
                {
                    if ((n_ld == 3 || n_ld == 4) && i == 0)
                    {
                        // Shapes 3 and 4 take their first segment from the angle stored in the
                        // array's last element rather than from the table. The length is split
                        // into sine and cosine parts of (angle − 90) after conversion by
                        // CommonClass.JiaoDuToHuDu.
                        p.X += Math.Sin(CommonClass.JiaoDuToHuDu(type[type.Length - 1] - 90)) * type[i + 2];
                        p.Y += Math.Cos(CommonClass.JiaoDuToHuDu(type[type.Length - 1] - 90)) * -n_d * type[i + 2];
                    }
                    else
                    {
                        p.X += L[n_ld][i * 2] * -1 * type[i + 2];
                        p.Y += L[n_ld][i * 2 + 1] * n_d * type[i + 2];
                    }
                    string color;
                    color = type[i + 2].ToString();
                    // Only in the labelled pass (count > 0) is each segment length saved as an
                    // editable box: Select type 2 for the end side, with Position i + 2, which is
                    // the array index that textBox_Leave writes.
                    if (count != 0)
                    {
                        Box2D box = SHX.DrawTextBox(color, points.Last(), p, 150, boo ? -170 : 20, 0.7);
                        Select sel = new Select(2, 1, (int)(i + 2), box);
                        selBox2D.Add(sel);
                        Document.LoadName(count);
                        count++;
                    }
                    VGL.Color3ub(Color3ub.Lime);
                    Line2D l = new Line2D(points.Last(), p);
                    int fangxiang = L[n_ld][i * 2] < 0 || L[n_ld][i * 2 + 1] < 0 ? 30 : 180;
                    if (L[n_ld][i * 2] == 0)
                    {
                        if (L[n_ld][i * 2 + 1] < 0) fangxiang = 180;
                        else if (L[n_ld][i * 2 + 1] > 0) fangxiang = 30;
                    }
                    var pt = l.Offset(fangxiang).MidPoint;
                    SHX.DrawText(color, points.Last(), p, 150, boo ? -170 : 20, 0.7);
                    points.Add(p);
                }
            }
            #endregion
            #region 起始反丝
            else
            {
                // A negative shape code puts the length text on the other side of the segment:
                // offset 20 instead of -170 for the start shape, and the reverse for the end
                // shape.
                bool boo = type[0] < 0;
                if (Math.Abs(type[0]) == 10)
                {
                    // Shape code 10 reads its points directly from SLen pairs as X/Y offsets from
                    // SX, walking backwards so that the polyline arrives at (SX, Y) last.
                    for (int wei = (SLen.Length - 1) / 2 - 1; wei > 0; wei--)
                    {
                        points.Add(new Point2D(SX + SLen[wei * 2], Y + SLen[wei * 2 + 1] * (boo ? 1 : -1)));
                    }
                    points.Add(new Point2D(SX, Y));
                }
                else
                {
                    // Other start shapes are built outward from (SX, Y) into a temporary list and
                    // then appended in reverse. The main polyline thus runs from the tip of the
                    // shape into the bar start.
                    List<Point2D> ps = new List<Point2D>();
                    Point2D p = new Point2D(SX, Y);
                    ps.Add(p);
                    for (i = 0; i < L[n_ld].Length / 2; i++)
                    {
                        if ((n_ld == 3 || n_ld == 4) && i == 0)
                        {
                            p.X -= Math.Sin(CommonClass.JiaoDuToHuDu(type[type.Length - 1] - 90)) * type[i + 2];
                            p.Y -= Math.Cos(CommonClass.JiaoDuToHuDu(type[type.Length - 1] - 90)) * n_d * type[i + 2];
                        }
                        else
                        {
                            p.X += L[n_ld][i * 2] * type[i + 2];
                            p.Y += L[n_ld][i * 2 + 1] * n_d * type[i + 2];
                        }
                        VGL.Color3ub(Color3ub.Lime);
                        string color;
                        color = type[i + 2].ToString();
                        if (count != 0)
                        {
                            Box2D box = SHX.DrawTextBox(color, ps.Last(), p, 150, boo ? 20 : -170, 0.7);
                            // Start-side length boxes use Select type 0 with Position i + 2, which
                            // matches the SLen index that textBox_Leave updates.
                            Select sel = new Select(0, 1, (int)(i + 2), box);
                            selBox2D.Add(sel);
                            Document.LoadName(count);
                            count++;
                        }
                        SHX.DrawText(color, ps.Last(), p, 150, boo ? 20 : -170, 0.7);
                        ps.Add(p);
                    }
                    for (i = ps.Count - 1; i >= 0; i--)
                    {
                        points.Add(ps[i]);
                    }
                    ps.Clear();
                }
            }
            #endregion
        }
        /// <summary>
        /// 画段筋
        /// </summary>
        /// <param name="dj">大节数据（没有段筋）</param>
        /// <param name="position">第几个大节</param>
        /// <param name="x">这个大节的起点</param>
        private void DrawDj(DaJie dj, ref double x, int position)
        {
            // The mark stroke is the node's diameter (doubled when LiangGC.bili > 1) plus 40. For
            // example, diameter 25 at scale 2 gives 90.
            double zj = dj.rsjz.ZJ * (LiangGC.bili > 1 ? 2 : 1); double y = Y;
            zj = Math.Max(zj, dj.rsjz.ZJ) + 40;
            double length = dj.length / 2;
            double type = dj.type;
            // x arrives as the previous node's absolute position, and adding this node's offset
            // gives this node's position.
            x += dj.x;
            List<Point2D> points = new List<Point2D>();
            // Types 1 and 2 draw a 260-wide thick segment centred on the node. Type 2 also draws a
            // diagonal 25-wide stroke across it.
            if (type == 1)
            {
                length = 130;
                points.Add(new Point2D(x - length, y));
                points.Add(new Point2D(x + length, y));
                ZAN.DrawLineS(djcolor, points, zj);
                catchPt.Add(this.points.ToList());
            }
            else if (type == 2)
            {
                length = 130;
                points.Add(new Point2D(x - length, y));
                points.Add(new Point2D(x + length, y));
                ZAN.DrawLineS(djcolor, points, zj);
                catchPt.Add(this.points.ToList());
                ZAN.DrawLineS(djcolor, new double[] { x - length + 20, y - 100, x + length - 20, y + 100 }, 25);
                double xj = 50;
                for (int i = 4; i > 0; i--)
                {
                    points.Clear();
                    points.Add(new Point2D(x - length + xj * i, y + 20));
                    points.Add(new Point2D(x - length + xj * (i - 1), y - 20));
                    catchPt.Add(this.points.ToList());
                }
            }
            else if (type == 4)
            {
                // Type 4 is a 12-point closed outline spanning ±60 in X and ±95 in Y around the
                // node, filled in the node colour.
                points.Add(new Point2D(x - 60, y + 15));
                points.Add(new Point2D(x - 45, y + 60));
                points.Add(new Point2D(x - 15, y + 95));
                points.Add(new Point2D(x + 15, y + 95));
                points.Add(new Point2D(x + 45, y + 60));
                points.Add(new Point2D(x + 60, y + 15));
                points.Add(new Point2D(x + 60, y - 15));
                points.Add(new Point2D(x + 45, y - 60));
                points.Add(new Point2D(x + 15, y - 95));
                points.Add(new Point2D(x - 15, y - 95));
                points.Add(new Point2D(x - 45, y - 60));
                points.Add(new Point2D(x - 60, y - 15));
                ZAN.DrawFillLineS(djcolor, points);
            }
            else if (type == 5)
            {
                // Type 5 draws three 100-high ticks spaced a third of the node length apart. For
                // example, length 600 puts ticks at x − 200, x and x + 200.
                double tx = length / 3;
                points.Add(new Point2D(x - 2 * tx, y + 50));
                points.Add(new Point2D(x - 2 * tx, y - 50));
                ZAN.DrawLineS(djcolor, points, 20);
                catchPt.Add(this.points.ToList());
                points.Clear();
                points.Add(new Point2D(x, y + 50));
                points.Add(new Point2D(x, y - 50));
                ZAN.DrawLineS(djcolor, points, 20);
                catchPt.Add(this.points.ToList());
                points.Clear();
                points.Add(new Point2D(x + 2 * tx, y + 50));
                points.Add(new Point2D(x + 2 * tx, y - 50));
                ZAN.DrawLineS(djcolor, points, 20);
                catchPt.Add(this.points.ToList());
            }
            else if (type == 7)
            {
                // Type 7 draws three slanted strokes 50 apart. They fan to the right from a node
                // that sits exactly on SX and to the left otherwise. The stroke height grows from
                // ±25 to ±40 when the bar line is thick.
                double xx = x; double xx1 = xx - 30; double YY = 25 + (lineW > 30 ? 15 : 0);
                bool shiMoren = xx == SX;
                for (int i = 0; i < 3; i++)
                {
                    points.Clear();
                    if (!shiMoren)
                    {
                        points.Add(new Point2D(xx - i * 50, Y + YY));
                        points.Add(new Point2D(xx1 - i * 50, Y - YY));
                    }
                    else
                    {
                        points.Add(new Point2D(xx1 + i * 50 + 30, Y + YY));
                        points.Add(new Point2D(xx + i * 50 + 30, Y - YY));
                    }
                    ZAN.DrawLineS(djcolor, points, 20);
                }
            }
        }
        private void Draw(DaJie dj, int position, ref double x, ref uint count)
        {
            // Each call resets the node colour to cyan, so later node marks in DrawShow use cyan
            // regardless of the stored djcolor.
            djcolor = Color3ub.Cyan;
            //绘制大节线
            double zj = dj.rsjz.ZJ;//打印粗线时所用到的直径
            zj = Math.Max(zj, dj.rsjz.ZJ) + 40;
            dj.length = dj.length;
            // Writes the node back into the shared list. ListDaJie returns the first record's
            // list, so this updates that list in place.
            ListDaJie[position] = dj;
            double length = dj.length / 2;//数据中的一半长度
            double type = dj.type;
            //小区域的备注的X点开始
            x = 0;
            // The node's absolute X comes from gjData.jisuanXdian for position + 1. The incoming x
            // value is discarded.
            gjData.jisuanXdian(ref x, position + 1);
            if (count == 0)
            {
                #region linexy
                // A second node computed left of the bar start is clamped to SX.
                if (position == 1 && x < SX)
                {
                    x = SX;
                }
                // Types 1 and 2 only add a vertex, so the line passes straight through the node.
                if (type == 1 || type == 2)
                {
                    points.Add(new Point2D(x, Y));
                }
                else if (type == 3 || type == 6)
                {
                    // Types 3 and 6 end the current strand at (x + length, Y − 35) and send it to
                    // be drawn, along with a thin 5-wide tick 17.5 above its two last points. The
                    // code after the labels restarts the line from (x − length, Y + 35), so the
                    // two strands overlap across the node, offset vertically.
                    List<Point2D> p = new List<Point2D>();
                    points.Add(new Point2D(x - length, Y));
                    p.Add(new Point2D(points.Last().X, points.Last().Y + 17.5));
                    points.Add(new Point2D(x + length, Y - 35));
                    p.Add(new Point2D(points.Last().X, points.Last().Y + 17.5));
                    ZAN.DrawLineS(gjcolor, points, lineW);
                    ZAN.DrawLineS(djcolor, p, 5);
                    p.Clear();
                }
                else if (type == 4)
                {
                    // Type 4 sends the line up to the node, and the line restarts at the same
                    // point after the labels.
                    points.Add(new Point2D(x, Y));
                    ZAN.DrawLineS(gjcolor, points, lineW);
                }
                else if (type == 5)
                {
                    // Type 5 rises 25 over the node's span and sends that strand to be drawn.
                    // After the labels, a parallel strand 25 below restarts the line and drops
                    // back to Y 150 past the node.
                    points.Add(new Point2D(x - length - 150, Y));
                    points.Add(new Point2D(x - length, Y + 25));
                    points.Add(new Point2D(x + length, Y + 25));
                    ZAN.DrawLineS(gjcolor, points, lineW);
                }
                catchPt.Add(points.ToList());
                #endregion
            }
            //绘制编号备注


            int fontsize = 250; int fontmovey = 350;
            VGL.Color3ub(Color3ub.Lime);
            // The first node's length label is handled by drawFirst, and only when the node does
            // not sit on SX.
            if (position == 0)
            {
                if (x != SX)
                    drawFirst(ref count, x, fontsize, fontmovey);

            }
            else
            {
                Box2D box = new Box2D();
                Select sel = new Select(0, 0, 0, box);
                // Other nodes label the piece between the previous and this node: its length from
                // gjData.GetLenght above the line, and the bar count with the previous node's
                // grade/diameter below it. The boxes are saved as Select(1, 1, position) and
                // Select(1, −1, position).
                double x1 = x - dj.x;
                double x2 = x;
                Point3D p1 = (Point3D)new Point2D(x1, Y);
                Point3D p2 = (Point3D)new Point2D(x2, Y);
                Point3D p3 = (Point3D)new Point2D(x2 * 0.5 + x1 * 0.5, Y + 50);
                string text = gjData.GetLenght(position).ToString();
                if (count != 0)
                {
                    box = SHX.DrawTextBox(text, (Point2D)p1, (Point2D)p2, fontsize, fontmovey - fontsize, 0.8);
                    sel = new Select(1, 1, position, box);
                    Document.LoadName(count);
                    selBox2D.Add(sel);
                    count++;
                }
                catchPt.Add(points.ToList());
                SHX.DrawText(text, (Point2D)p1, (Point2D)p2, fontsize, fontmovey - fontsize, wzfontsize);
                string text1;
                if (position == 0)
                {
                    text1 = Total + FristStr; ;
                }
                else
                {
                    var UPSJ = ListDaJie[position - 1].rsjz;
                    text1 = Total + (string)UPSJ.JB + UPSJ.ZJ;
                }
                text1 = ZAN.CR(text1);
                if (count != 0)
                {
                    Document.LoadName(count);
                    box = SHX.DrawTextBox(text1, (Point2D)p1, (Point2D)p2, fontsize, -fontmovey, 0.8);
                    sel = new Select(1, -1, position, box);
                    selBox2D.Add(sel);
                    count++;
                }
                SHX.DrawText(text1, (Point2D)p1, (Point2D)p2, fontsize, -fontmovey, wzfontsize);
                p3.Y -= fontmovey;
                catchPt.Add(points.ToList());
            }
            if (position == ListDaJie.Count - 1)
            {
                // After the last node, the tail label is drawn only when the stored last offset
                // differs from the distance between EX and the last node, both passed through
                // DelGeWei.
                if (LSettingFunc.DelGeWei(ListDaJie[ListDaJie.Count - 1].x, 10, 0.01) != LSettingFunc.DelGeWei(EX - gjData.getX(ListDaJie.Count - 1), 10, 0.01))
                    drawLast(ref count, x, fontsize, fontmovey);
            }
            if (count == 0)
            {
                #region linexy
                if (type == 1 || type == 2)
                {
                    points.Add(new Point2D(x, Y));
                }
                else if (dj.type == 3 || type == 6)
                {
                    // The restart vertices for breaking node types replace the strand that was
                    // just drawn. The final strand is drawn by DrawShow.
                    points.Clear();
                    points.Add(new Point2D(x - length, Y + 35));
                    points.Add(new Point2D(x + length, Y));
                }
                else if (dj.type == 4)
                {
                    points.Clear();
                    points.Add(new Point2D(x, Y));
                }
                else if (dj.type == 5)
                {
                    points.Clear();
                    points.Add(new Point2D(x - length, Y - 25));
                    points.Add(new Point2D(x + length, Y - 25));
                    points.Add(new Point2D(x + length + 150, Y));
                }
                #endregion
            }
        }
        private void drawFirst(ref uint count, double x, int fontsize = 250, int fontmovey = 350)
        {
            Box2D box = new Box2D();
            DaJie dj = ListDaJie.First();
            Select sel = new Select(0, 0, 0, box);
            // The labels sit midway between SX and the first node, 100 above the line. The
            // count/grade label goes 450 below that.
            var xc = (SX + x) / 2;
            Point3D p3 = (Point3D)new Point2D(xc, Y + 100);
            // The shown length is the first offset plus half of the first node's length. For
            // example, offset 1500 and length 200 give "1600", with "反丝" added when the start
            // shape has length.
            string text1 = (dj.x + dj.length / 2).ToString() + (SLenCount > 0 ? "反丝" : "");
            if (count != 0)
            {
                box = SHX.DrawTextBox(text1, p3, fontsize, 0, 0.8, SLenCount > 0 ? 2 : 1);
                // Positions −1 (length, and count/grade when IsUp is −1) and −2 (deducted length)
                // let textBox_Leave and GetTextBox tell the first-piece labels apart.
                sel = new Select(1, 1, -1, box);
                selBox2D.Add(sel);
                Document.LoadName(count);
                count++;
            }
            SHX.DrawText(text1, p3, fontsize, 0, wzfontsize, SLenCount > 0 ? 2 : 1);
            if (SLenCount > 0)
            {
                // The second label adds the start shape's length to the shown value. For example,
                // 1600 with SLenCount 350 gives "扣1950反丝".
                text1 = "扣" + ((double)(dj.x + dj.length / 2 + SLenCount)).ToString() + "反丝";
                if (count != 0)
                {
                    box = SHX.DrawTextBox(text1, p3, fontsize, 0, 0.8, 0);
                    sel = new Select(1, 1, -2, box);
                    selBox2D.Add(sel);
                    Document.LoadName(count);
                    count++;
                }
                SHX.DrawText(text1, p3, fontsize, 0, wzfontsize, 0);
            }
            text1 = ZAN.CR(Total + FristStr);
            p3.Y -= fontmovey + 100;
            if (count != 0)
            {
                box = SHX.DrawTextBox(text1, p3, fontsize, 0, 0.8, 1);
                sel = new Select(1, -1, -1, box);
                selBox2D.Add(sel);
                Document.LoadName(count);
                count++;
            }
            SHX.DrawText(text1, p3, fontsize, 0, wzfontsize, 1);
        }
        private void drawLast(ref uint count, double x, int fontsize = 250, int fontmovey = 350)
        {
            Box2D box = new Box2D();
            DaJie dj = ListDaJie.Last();
            Select sel = new Select(0, 0, 0, box);
            // The tail labels sit midway between the last node and EX, 100 above the line.
            var xc = (EX + x) / 2;
            Point3D p3 = (Point3D)new Point2D(xc, Y + 100);
            // The tail length from GetLenght(ListDaJie.Count) is stored on the local node copy and
            // used as the label value.
            dj.x = gjData.GetLenght(ListDaJie.Count);
            string text1 = dj.x + (ELenCount > 0 ? "反丝" : "");
            if (count != 0)
            {
                box = SHX.DrawTextBox(text1, p3, fontsize, 0, 0.8, ELenCount > 0 ? 2 : 1);
                // Positions −3 (tail length) and −4 (tail plus end-shape length) route edits to
                // the EX or first-node adjustment branch in textBox_Leave.
                sel = new Select(1, 1, -3, box);
                selBox2D.Add(sel);
                Document.LoadName(count);
                count++;
            }
            SHX.DrawText(text1, p3, fontsize, 0, wzfontsize, ELenCount > 0 ? 2 : 1);
            if (ELenCount > 0)
            {
                text1 = "扣" + ((double)(dj.x + ELenCount)) + "反丝";
                if (count != 0)
                {
                    box = SHX.DrawTextBox(text1, p3, fontsize, 0, 0.8, 0);
                    sel = new Select(1, 1, -4, box);
                    selBox2D.Add(sel);
                    Document.LoadName(count);
                    count++;
                }
                SHX.DrawText(text1, p3, fontsize, 0, wzfontsize, 0);
            }
            JB_ZJ_B UPSJ = dj.rsjz;
            text1 = ZAN.CR(Total + (string)UPSJ.JB + UPSJ.ZJ);
            p3.Y -= fontmovey + 100;
            if (count != 0)
            {
                box = SHX.DrawTextBox(text1, p3, fontsize, 0, 0.8, 1);
                // The lower tail label carries Position ListDaJie.Count. GetTextBox reads
                // ListDaJie[Count − 1], which is the last node's grade/diameter.
                sel = new Select(1, -1, ListDaJie.Count, box);
                selBox2D.Add(sel);
                Document.LoadName(count);
                count++;
            }
            SHX.DrawText(text1, p3, fontsize, 0, wzfontsize, 1);
        }
        /// <summary>
        /// 这个就必须在选择框添加值为空的了
        /// </summary>
        /// <param name="count"></param>
        /// <param name="fontsize"></param>
        /// <param name="fontmovey"></param>
        private void drawNoDaJie(ref uint count, int fontsize = 250, int fontmovey = 350)
        {
            Box2D box = new Box2D();
            Select sel = new Select(0, 0, 0, box);
            Point3D p3 = (Point3D)new Point2D((SX + EX) / 2, Y + 100);
            VGL.Color3ub(Color3ub.Lime);

            string text = null;
            // With no nodes, the single label's text comes from gjData.jisuanUpMsg.
            gjData.jisuanUpMsg(ref text, -1, false);
            text += (SLenCount > 0 || ELenCount > 0) ? "反丝" : "";
            if (count != 0)
            {
                box = SHX.DrawTextBox(text, p3, fontsize, 0, 0.8, (SLenCount > 0 || ELenCount > 0) ? 2 : 1);
                sel = new Select(3, 1, -3, box);
                selBox2D.Add(sel);
                Document.LoadName(count);
                count++;
            }
            SHX.DrawText(text, p3, fontsize, 0, wzfontsize, (SLenCount > 0 || ELenCount > 0) ? 2 : 1);
            if (SLenCount > 0 || ELenCount > 0)
            {
                // The number is recovered by stripping the suffix and parsing the rest, so
                // jisuanUpMsg must produce plain digits here. For example, "4000" with SLenCount
                // 300 and ELenCount 0 gives "扣4300反丝".
                text = "扣" + (long.Parse(text.Replace("反丝", "")) + ELenCount + SLenCount).ToString() + "反丝";
                if (count != 0)
                {
                    box = SHX.DrawTextBox(text, p3, fontsize, 0, 0.8, 0);
                    sel = new Select(3, 1, -4, box);
                    selBox2D.Add(sel);
                    Document.LoadName(count);
                    count++;
                }
                SHX.DrawText(text, p3, fontsize, 0, wzfontsize, 0);
            }
            text = ZAN.CR(Total + FristStr);
            p3.Y -= fontmovey + 100;
            if (count != 0)
            {
                Document.LoadName(count);
                // Select type 3 marks the labels of a bar without nodes. Its IsUp −1 entry opens
                // the first grade/diameter for editing.
                sel = new Select(3, -1, 1, SHX.DrawTextBox(text, p3, fontsize, 0, 0.8, 1));
                selBox2D.Add(sel);
                count++;
            }
            SHX.DrawText(text, p3, fontsize, 0, wzfontsize, 1);
        }
        public override bool GridPick(Box2D e)
        {
            // The pick test uses the box from the most recent DrawShow, so geometry changed since
            // then is not reflected until the next draw.
            return e.Intersection(DBox());
        }
        public override Entity Copy()
        {
            // Every record is copied into the new group. Assigning FristSJZ afterwards runs its
            // setter, which writes the value into every copied record and calls Created.
            GangJinC g = new GangJinC();
            g.gjList = new List<GangJin>();
            foreach (var v in gjList)
            {
                g.gjList.Add(v.Copy());
            }

            g.gjcolor = gjcolor;
            g.FristSJZ = FristSJZ;
            g.djcolor = djcolor;
            g.Layer = Layer;
            return g;
        }
        public GangJinC CCopy()//用于生成上下钢筋soildess
        {
            GangJinC g = new GangJinC();
            g.gjList = new List<GangJin>();
            g.gjcolor = Color3ub.White;
            g.FristSJZ = FristSJZ;
            g.djcolor = djcolor;
            g.Layer = Layer;
            for (int i = 0; i < GjList.Count; i++)
            {
                // Every new record is a copy of the first record (not of each original), forced to
                // YaoJinType 4 and white, with a two-point path from SX to EX at Y1 and Z. Each
                // record is also registered in LiangGC.ListGJ.
                GangJin gj = gjData.Copy();
                gj.YaoJinType = 4;
                gj.Color = g.gjcolor;
                gj.GJPS = new List<JinPoint>();
                gj.GJPS.Add(new JinPoint(gj.SX, gj.Y1, gj.Z));
                gj.GJPS.Add(new JinPoint(gj.EX, gj.Y1, gj.Z));
                g.gjList.Add(gj);
                LiangGC.ListGJ.Add(gj);
            }
            // Assigning Y through the setter moves every new record 50 below this group and calls
            // Created.
            g.Y = Y - 50;
            return g;
        }
        public override Box2D DBox()
        {
            return new Box2D(num, num2, num3, num4);
        }
        private void calcNum()
        {
            // Only widens the box. points must be non-empty, because Min and Max throw on an empty
            // sequence.
            num = (long)Math.Min(num, points.Min(p => p.X));
            num2 = (long)Math.Min(num2, points.Min(p => p.Y));
            num3 = (long)Math.Max(num3, points.Max(p => p.X));
            num4 = (long)Math.Max(num4, points.Max(p => p.Y));
        }

        private void textBox_Leave(object sender, EventArgs e)
        {
            String text = ((TextBox)sender).Text;
            // updatePosition is the 1-based name returned by Document.AloneSelect, so index
            // updatePosition − 1 maps back to the box recorded in the same drawText pass.
            Select sel = selBox2D[updatePosition - 1];
            if (sel.Type == 0)
            {
                int n_ld = gjData.GetDuanBuType();
                text = text.ToUpper();
                // For start shapes 3 or 4, text containing "R" at Position 2 is read as an angle.
                // The leading digits of the text must be between 100 and 170, e.g. "135R" gives
                // 135. The angle goes into the last array element.
                if ((Math.Abs(n_ld) == 3 || Math.Abs(n_ld) == 4) && sel.Position == 2 && text.Contains("R"))
                {
                    Regex reg = new Regex(@"(\d*)");
                    Match m = reg.Match(text);
                    if (!m.Success) return;
                    int par = int.Parse(m.Value);
                    if (!(par <= 170 && par >= 100)) return;
                    UndoClass.AddUndo();
                    SLen[SLen.Length - 1] = par;
                    double sx = this.SX;
                    double y = 0;
                    // The support nearest SX is found, and the span on the bar's side of it
                    // supplies the stirrup diameter and section size used for the vertical drop.
                    double za = LiangGC.Liang.ZhuList.Min(t => Math.Abs(t.X - sx));
                    ZhuData zhu = LiangGC.Liang.ZhuList.Where(t => Math.Abs(t.X - sx) == za).ToList()[0];
                    KuaData k = null;
                    if (zhu.lZhu != null && sx < zhu.X)
                        k = zhu.lZhu;
                    else k = zhu.rZhu;
                    za = k.GuJin.ZJ * 2;
                    if (Layer == "分布筋")
                        y = LSettingFunc.GetGuJinSet(0, k.Width) - za;
                    else
                    {
                        za = k.GuJin.ZJ * 2;
                        // Layers other than "分布筋" use the height setting, minus twice the stirrup
                        // diameter, half the bar diameter and a setback for each extra layer on
                        // "顶排筋" or "底排筋".
                        y = LSettingFunc.GetGuJinSet(1, k.Height) - za - FristSJZ.ZJ / 2 - (Layer == ("顶排筋") ? (LiangGC.setting.top_duopai_suojin * (CengShu - 1)) : Layer == ("底排筋") ? (LiangGC.setting.bottom_duopai_suojin * (CengShu - 1)) : 0);
                    }
                    // The first segment length becomes the drop divided by the cosine of (angle −
                    // 90) after CommonClass.JiaoDuToHuDu. For example, 135 gives an argument of
                    // 45.
                    par -= 90;
                    sx = y / Math.Cos(CommonClass.JiaoDuToHuDu(par));
                    SLen[2] = Convert.ToInt16(sx);
                    // Assigning the array to itself runs the setter, which shares it with every
                    // record and calls Created.
                    SLen = SLen;
                }
                else
                {
                    long num = Seltetix.EString.ToInt(text);
                    // A zero or negative entry flips the sign of the shape code, which mirrors the
                    // shape vertically, unless the code's text appears in "12349".
                    if (num <= 0 && !"12349".Contains(n_ld.ToString()))
                    {
                        UndoClass.AddUndo();
                        SLen[0] = -SLen[0];
                    }
                    // Only lengths from 50 to 3000 are written into the edited index.
                    if (num >= 50 && num <= 3000)
                    {
                        UndoClass.AddUndo();
                        SLen[sel.Position] = num;
                        SLen = SLen;
                    }
                }
            }
            else if (sel.Type == 1)
            {
                if (sel.IsUp > 0)
                {
                    int num = Seltetix.EString.ToInt(text);
                    // Lengths below 50 in magnitude are ignored, and no undo record is taken for
                    // them.
                    if (Math.Abs(num) >= 50)
                    {
                        UndoClass.AddUndo();
                        // Tail labels (−3, −4): a negative value shifts the first node by the tail
                        // length plus that value (plus the end-shape length for −4). A positive
                        // value moves EX so that the tail becomes the typed length. Both cases
                        // call Update and return.
                        if (sel.Position < -2)
                        {

                            //倒这里来是因为段点数有可能为0
                            if (num < 0)
                            {
                                double x = gjData.GetLenght(ListDaJie.Count) + num;
                                if (sel.Position == -4) x += ELenCount;
                                DaJie li = ListDaJie[0];
                                li.x += x;
                                ListDaJie[0] = li;
                            }
                            else
                            {
                                EX = gjData.getX(ListDaJie.Count) + num - ListDaJie.Last().length / 2;
                                if (sel.Position == -4) EX -= ELenCount;
                            }
                            Update();
                            return;
                        }
                        // The deducted first label includes the start-shape length, so that length
                        // is removed again (in the sign's direction) before the value is applied.
                        if (sel.Position == -2)
                        {
                            if (num > 0) num -= (int)SLenCount;
                            else num += (int)SLenCount;
                        }
                        // A positive value goes to gjData.SetLenght and a negative one to
                        // gjData.SetLenghtSx, both with the Select position.
                        if (num > 0)
                            gjData.SetLenght(sel.Position, num);
                        else
                            gjData.SetLenghtSx(sel.Position, num);
                    }
                }
                else
                {
                    JB_ZJ sjz = new JB_ZJ(text);
                    if (sel.Position < 0)
                    {
                        if (text == FristSJZ.ToString()) return;
                        UndoClass.AddUndo();
                        // Editing the first grade/diameter keeps the existing B flag. Text equal
                        // to the current value is ignored without taking an undo record.
                        FristSJZ = new JB_ZJ_B(sjz.JB, sjz.ZJ, FristSJZ.B);
                    }
                    else
                    {
                        // A node's grade/diameter is replaced only when the parsed diameter is
                        // positive. The node at Position − 1 is updated, because lower labels name
                        // the piece after that node.
                        if (sjz.ZJ > 0)
                        {
                            UndoClass.AddUndo();
                            DaJie daJie = gjData.ListDaJie[sel.Position - 1];
                            JB_ZJ_B jb = daJie.rsjz; jb.JB = sjz.JB; jb.ZJ = sjz.ZJ;
                            daJie.rsjz = jb;
                            gjData.ListDaJie[sel.Position - 1] = daJie;
                        }
                    }
                }
            }
            else if (sel.Type == 2)
            {
                int n_ld = gjData.GetDuanBuType(true);
                text = text.ToUpper();
                // The end side mirrors the start side: the same angle rules, with the span taken
                // to the right of the nearest support when EX lies past it.
                if ((Math.Abs(n_ld) == 3 || Math.Abs(n_ld) == 4) && sel.Position == 2 && text.Contains("R"))
                {
                    Regex reg = new Regex(@"(\d*)");
                    Match m = reg.Match(text);
                    if (!m.Success) return;
                    int par = int.Parse(m.Value);
                    if (!(par <= 170 && par >= 100)) return;
                    UndoClass.AddUndo();
                    ELen[ELen.Length - 1] = par;
                    double sx = this.EX;
                    double y = 0;
                    double za = LiangGC.Liang.ZhuList.Min(t => Math.Abs(t.X - sx));
                    ZhuData zhu = LiangGC.Liang.ZhuList.Where(t => Math.Abs(t.X - sx) == za).ToList()[0];
                    KuaData k = null;
                    if (zhu.rZhu != null && sx > zhu.X + zhu.Lenght)
                        k = zhu.rZhu;
                    else k = zhu.lZhu;
                    za = k.GuJin.ZJ * 2;
                    if (Layer == "分布筋")
                    {
                        y = LSettingFunc.GetGuJinSet(0, k.Width) - za;
                    }
                    else
                    {
                        y = k.Height;
                        y = LSettingFunc.GetGuJinSet(1, y) - za - FristSJZ.ZJ / 2 - (Layer == ("顶排筋") ? (LiangGC.setting.top_duopai_suojin * (CengShu - 1)) : Layer == ("底排筋") ? (LiangGC.setting.bottom_duopai_suojin * (CengShu - 1)) : 0);
                    }
                    par -= 90;
                    sx = y / Math.Cos(CommonClass.JiaoDuToHuDu(par));
                    ELen[2] = Convert.ToInt16(sx);
                    ELen = ELen;
                }
                else
                {
                    long num = Seltetix.EString.ToInt(text);
                    // The end side uses "1234" rather than "12349" when deciding whether to flip
                    // the shape code sign.
                    if (num <= 0 && !"1234".Contains(n_ld.ToString()))
                    {
                        UndoClass.AddUndo();
                        ELen[0] = -ELen[0];
                    }
                    if (num >= 50 && num <= 3000)
                    {
                        UndoClass.AddUndo();
                        ELen[sel.Position] = num;
                        ELen = ELen;
                    }
                }
            }
            else if (sel.Type == 3)
            {
                if (sel.IsUp > 0)
                {
                    UndoClass.AddUndo();
                    long num = Seltetix.EString.ToInt(text);
                    if (sel.Position == -4)
                    {
                        // The deducted label includes both end-shape lengths, so they are
                        // subtracted to get the plain length.
                        num -= (SLenCount + ELenCount);
                    }
                    if (num >= 50)
                    {
                        // The fixed end is kept: a start shape keeps SX, an end shape keeps EX,
                        // and with neither the bar shrinks or grows about its midpoint. For
                        // example, SX 1000 with Lenght 4000 and a typed 3000 gives SX 1500 and EX
                        // 4500.
                        if (SLenCount > 0)
                            EX = SX + num;
                        else if (ELenCount > 0)
                            SX = EX - num;
                        else
                        {
                            double xx = SX + Lenght * 0.5;
                            double nu = num / 2;
                            SX = xx - nu;
                            EX = xx + nu;
                        }
                    }
                }
                else
                {
                    UndoClass.AddUndo();
                    JB_ZJ sjz = new JB_ZJ(text);
                    // Editing the count/grade label of a bar without nodes replaces the first
                    // grade/diameter with B set to false.
                    FristSJZ = new JB_ZJ_B(sjz.JB, sjz.ZJ, false);
                }

            }
            // This runs only for lower (count/grade) labels of types 1 and 3, and only when
            // gjData.CLR equals the white colour string. In that case the text also carries a bar
            // count.
            if (!(((sel.Type == 1 || sel.Type == 3) && sel.IsUp < 0) ? gjData.CLR != Color3ub.White.ToString() : true))
            {//道筋直接指定：道筋线路请待会再反变根数
                Seltetix.SL_JB_ZJ sl = new SL_JB_ZJ(text);
                // The group is resized to the typed count. For example, Total 4 with a typed count
                // of 6 adds two copies of the first record, and a count of 3 removes the last
                // record. Each change is mirrored in LiangGC.ListGJ.
                int l = sl.SL - Total;
                if (l > 0)
                {
                    for (int i = 0; i < l; i++)
                    {
                        GangJin gj = gjData.Copy();
                        GjList.Add(gj);
                        LiangGC.ListGJ.Add(gj);
                    }

                }
                else if (l < 0)
                {
                    for (int i = 0; i < -l; i++)
                    {
                        GangJin gj = GjList[Total - 1];
                        GjList.Remove(gj);
                        LiangGC.ListGJ.Remove(gj);
                    }

                }
            }
            //设置过值后要更新显示方式到录入框
            Update();
        }
        public override TextBox GetTextBox()
        {
            // AloneSelect replays drawText to find the name under the cursor. 0 means nothing was
            // hit.
            int position = Document.AloneSelect(drawText);
            if (position == 0) return null;
            Select sel = selBox2D[position - 1];
            Box2D box = sel.box2d;
            Point3D p = Document.MousePoint;
            // The box opens only when the mouse is inside the hit label's recorded box.
            if (box.Intersection((Point2D)p))
            {
                int fontsize = 150;
                string strText = null;
                if (sel.Type == 0)
                    strText = SLen[sel.Position] + "";
                else if (sel.Type == 1)
                {
                    fontsize = 300;
                    if (sel.IsUp > 0)
                    {
                        if (sel.Position > 0)
                            strText = gjData.GetLenght(sel.Position) + "";
                        else
                        {
                            // The tail positions show the tail length, plus the end-shape length
                            // for −4. The first-piece positions show GetLenght(0), plus the
                            // start-shape length for −2, so the values match the drawn labels.
                            if (sel.Position < -2)
                            {
                                double sa = gjData.GetLenght(ListDaJie.Count);
                                if (sel.Position == -4)
                                {
                                    sa += ELenCount;
                                }
                                strText = sa + "";
                            }
                            else
                            {
                                double sa = gjData.GetLenght(0);
                                if (sel.Position == -2)
                                {
                                    sa += SLenCount;
                                }
                                strText = sa + "";
                            }
                        }
                    }
                    else
                    {
                        if (sel.Position < 0) strText = FristStr;
                        else
                        {
                            var UPSJ = ListDaJie[sel.Position - 1].rsjz;
                            strText = (string)UPSJ.JB + UPSJ.ZJ;
                        }
                    }
                }
                else if (sel.Type == 3)
                {
                    fontsize = 300;
                    if (sel.IsUp > 0)
                    {
                        gjData.jisuanUpMsg(ref strText, -1, false);
                        if (sel.Position == -4)
                        {
                            strText = (double.Parse(strText) + SLenCount + ELenCount).ToString();
                        }
                    }
                    else
                        strText = FristStr;
                }
                else if (sel.Type == 2)
                    strText = ELen[sel.Position] + "";
                if (string.IsNullOrEmpty(strText)) return null;

                // For white groups the count/grade text is prefixed with the bar total, which
                // textBox_Leave reads back to resize the group.
                if (!((sel.Type == 1 || sel.Type == 3) && sel.IsUp < 0 ? gjData.CLR != Color3ub.White.ToString() : true))
                    strText = Total + strText;
                double y = box.Y1 + box.Height / 2 + fontsize / 2;
                double x = box.X1;
                TextBox text = ThisTextBox(x, y, 300, strText + '@');//增加@是为了在取出数据时去除这个值

                text.TextAlign = HorizontalAlignment.Center;
                text.Leave += textBox_Leave;
                // Remembers which box is being edited so that the Leave handler writes back to the
                // same Select.
                updatePosition = position;
                text.BackColor = System.Drawing.Color.Black;
                text.ForeColor = System.Drawing.Color.White;
                text.BorderStyle = BorderStyle.None;
                return text;
            }
            else
                return null;
        }
        public override void GetPinch(List<Pinch> Pinchs)
        {
            #region S端
            // The start handle has ID 1 and the end handle ID 2. Both use the same callback, which
            // picks SX or EX by ID and applies it to whichever entity it is called for.
            Pinchs.Add(new Pinch(this, new Point2D(SX, Y), 1,
                delegate (Pinch p, Entity e)
                {
                    var ggj = (GangJinC)e;
                    // The undo record and the Update call happen only when the callback runs for
                    // this entity, not for other entities it is applied to.
                    if (e.Equals(this))
                        UndoClass.AddUndo();
                    if (p.ID == 1)
                        ggj.SX = p.X;
                    else
                        ggj.EX = p.X;
                    if (e.Equals(this))
                    {
                        Update();
                    }
                }
                ));
            #endregion
            #region 段点
            if (ListDaJie.Count > 0)
            {
                for (int i = 0; i < ListDaJie.Count; i++)
                {
                    // Each node handle is placed by passing that node's offset to
                    // gjData.jisuanXdian. The handle ID is the node index, which MSetX receives.
                    double x = ListDaJie[i].x;
                    gjData.jisuanXdian(ref x, i);
                    var xee = new Pinch(this, new Point2D(x, Y), i,
                delegate (Pinch p, Entity e)
                {
                    var ggj = (GangJinC)e;
                    if (e.Equals(this))
                        UndoClass.AddUndo();
                    ggj.gjData.MSetX(p.ID, p.X);
                    if (e.Equals(this))
                    {
                        // Node drags update without the maximum-length recalculation
                        // (Update(false)) and repaint at once.
                        Update(false);
                        Document.DPaint();
                    }
                }
                );
                    xee.N = i.ToString();
                    Pinchs.Add(xee);
                }
            }
            #endregion
            #region E端
            Pinchs.Add(new Pinch(this, new Point2D(EX, Y), 2,
                delegate (Pinch p, Entity e)
                {
                    var ggj = (GangJinC)e;
                    if (e.Equals(this))
                        UndoClass.AddUndo();
                    if (p.ID == 1)
                        ggj.SX = p.X;
                    else
                        ggj.EX = p.X;
                    if (e.Equals(this))
                    {
                        Update();
                    }
                }
                ));
            #endregion
        }
        private void drawText(Drawing doc)
        {
            // The counter starts at 1 so that every label drawn here gets a pick name and a
            // matching Select.
            uint count = 1;
            if (Document.Tool is LiangTool)
            {
                // Boxes are cleared first so that list indexes and pick names restart together.
                selBox2D.Clear();
                DuanDianTuXing(SLen, ref count);
                DuanDianTuXing(ELen, ref count);
                if (ListDaJie.Count > 0)
                {
                    double x = 0;
                    gjData.jisuanXdian(ref x, 0);
                    for (int i = 0; i < ListDaJie.Count; i++)
                    {
                        Draw(ListDaJie[i], i, ref x, ref count);
                    }
                }
                else drawNoDaJie(ref count);
            }
        }
        /// <summary>
        /// 杠筋类修改后更新
        /// </summary>
        /// <param name="ismax">是否按最大值计算？</param>
        public void Update(bool ismax = true)
        {
            // The first record is recalculated, and its ends, end shapes, nodes and first
            // grade/diameter are copied into every record. End-shape arrays are shared by
            // reference, while each record gets its own copies of the nodes.
            if (!ismax) gjData.UpdateNoMaxLen();
            else
                gjData.Update();
            foreach (var v in gjList)
            {
                v.SX = gjData.SX;
                v.EX = gjData.EX;
                v.SLen = gjData.SLen;
                v.ELen = gjData.ELen;
                v.ListDaJie = gjData.ListDaJie.Select(dj => dj.Copy()).ToList();
                v.FristSJZ = gjData.FristSJZ;
            }
            Created();
        }
        /// <summary>
        /// 添加段点
        /// </summary>
        /// <param name="DjType">段点类型号</param>
        /// <param name="dX">相对第一个段点或是起始点偏移量</param>
        /// <param name="dY">和上一个点的Y偏移量</param>
        public void AddDj(int DjType, double dX, double dY)
        {
            // Without a Document the call is ignored, and the node lists stay unchanged.
            if (Document == null) return;
            gjData.AddDj(DjType, dX, dY);
            foreach (var v in gjList)
            {
                v.ListDaJie = gjData.ListDaJie.Select(dj => dj.Copy()).ToList();
            }
            Created();
        }
        /// <summary>
        /// 在指定位置删除段点
        /// </summary>
        /// <param name="p">指定位置</param>
        public int DelObj(Point2D p)
        {
            int n_p = gjData.DelGJ(p);
            // Node lists are copied to the other records only when DelGJ reports 1. The result
            // code is returned to the caller either way.
            if (n_p == 1)
                foreach (var v in gjList)
                {
                    v.ListDaJie = gjData.ListDaJie.Select(dj => dj.Copy()).ToList();
                }
            Created();
            return n_p;
        }
        /// <summary>
        /// 改变对应大节段点的值
        /// </summary>
        /// <param name="p">序号, 0, 为第一区域段点</param>
        /// <param name="djtype">类型编号</param>
        public void ChangeDJ(int p, int djtype)
        {
            // Indexes below 1 are ignored.
            if (p < 1) return;
            gjData.ChangeDJ(p, djtype);
            foreach (var v in GjList)
            {
                v.ListDaJie = gjData.ListDaJie.Select(dj => dj.Copy()).ToList();
            }
            Created();
        }
        /// <summary>
        /// 修改2个段部类型为0时，并且修改2个段部的数据
        /// </summary>
        /// <param name="Type">反丝类型为起始反丝</param>
        /// <param name="liang">混凝土柱梁数据</param>
        /// <param name="up">向上或向下生成tf1.tf2</param>
        public void XiuGaiDuanBu(int Type, KuaData liang, int up, bool IsStart = true)
        {
            gjData.XiuGaiDuanBu(Type, liang, up, IsStart);
            foreach (var v in GjList)
            {
                v.ELen = gjData.ELen;
                v.SLen = gjData.SLen;
            }
            Created();
        }
        /// <summary>
        /// 获取节点中为反丝结点中的节点
        /// </summary>
        /// <param name="IsSLen">是否为上反丝</param>
        /// <returns></returns>
        public int[] GetZaoXingGroup(bool IsSLen = true)
        {
            return gjData.GetZaoXingGroup(IsSLen);
        }
        /// <summary>
        /// 添加段点
        /// </summary>
        /// <param name="p"></param>
        /// <param name="type"></param>
        public void InsertDJ(int p, int type)
        {
            // Any type above 2 is stored as type 7.
            if (type > 2) type = 7;
            gjData.InsertDJ(p, type);
            foreach (var v in GjList)
            {
                v.ListDaJie = gjData.ListDaJie.Select(d => d.Copy()).ToList();
                v.ELen = gjData.ELen;
                v.SLen = gjData.SLen;
            }
            Created();
        }
        /// <summary>
        /// 获得杠筋大于当前位置的最小偏离点，用于增加钢筋线
        /// </summary>
        /// <returns></returns>
        public double GetLineSx()
        {
            List<ZhuData> list = LiangGC.Liang.ZhuList;
            if (list.Count == 0) return 0;
            double sx = 0;
            // The support nearest SX is chosen, and its end is the default line start.
            double za = list.Min(t => Math.Abs(t.X - this.SX));
            ZhuData zhu = list.Where(t => Math.Abs(t.X - this.SX) == za).ToList()[0];
            sx = zhu.X + zhu.Lenght;
            // Only a start more than 60 bar diameters from that end (e.g. 1500 for diameter 25)
            // moves the result. With a span to the left and SX before the support, the result
            // moves to the support start, or to the left span's start when SX is in that span's
            // first half.
            if (Math.Abs(this.SX - (zhu.X + zhu.Lenght)) > 60 * FristSJZ.ZJ)
            {
                if (zhu.lZhu != null && this.SX < zhu.X)
                {
                    sx = zhu.X;
                    if (this.SX < zhu.lZhu.X + zhu.lZhu.Lenght * 0.5)
                        sx = zhu.lZhu.X;
                    else if (zhu.lZhu.lZhu == null && this.SX > zhu.lZhu.X + zhu.lZhu.Lenght)
                        sx = zhu.lZhu.X;
                }
            }
            return sx;
        }
        public double GetLineEx()
        {
            // Without supports, the line end is the end of the first span.
            if (LiangGC.Liang.ZhuList.Count == 0) return LiangGC.Liang.LiangList[0].X + LiangGC.Liang.LiangList[0].Lenght;
            double ex = 0;
            List<ZhuData> list = LiangGC.Liang.ZhuList;
            double za = list.Min(t => Math.Abs(t.X - this.EX));
            ZhuData zhu = list.Where(t => Math.Abs(t.X - this.EX) == za).ToList()[0];
            ex = zhu.X;
            // A bar end within 60 diameters of the nearest support's start, or lying on the
            // support, keeps that start. Otherwise, when there is a span to the right, the result
            // moves to the support end, or to the right span's end once EX passes that span's
            // midpoint.
            if (Math.Abs(this.EX - zhu.X) > 60 * FristSJZ.ZJ && (this.EX > zhu.X + zhu.Lenght || this.EX < zhu.X))
            {
                if (zhu.rZhu != null && this.EX > zhu.X)
                {
                    ex = zhu.X + zhu.Lenght;
                    if (this.EX > zhu.rZhu.X + zhu.rZhu.Lenght * 0.5)
                        ex = zhu.rZhu.X + zhu.rZhu.Lenght;
                    else if (zhu.rZhu.rZhu == null && this.EX > zhu.rZhu.X + zhu.rZhu.Lenght)
                        ex = zhu.rZhu.X + zhu.rZhu.Lenght;
                }
            }
            return ex;
        }
        /// <summary>
        /// 判断该筋是否能设置反丝,或者绘制备注
        /// </summary>
        public bool IsSetFanSi()
        {
            // Reverse-thread labels need at least one node, end-shape codes of magnitude 2 or more
            // on both ends, and a last node of type 1.
            if (gjData.ListDaJie.Count < 1) return false;
            if (Math.Abs(gjData.GetDuanBuType(true)) < 2 || Math.Abs(gjData.GetDuanBuType()) < 2) return false;
            if (gjData.ListDaJie.Last().type != 1) return false;
            return true;
        }
        /// <summary>
        /// 查找范围框中有无当前选择的点，找到时返回该点
        /// </summary>
        /// <param name="e">选择框</param>
        /// <param name="p">选择点</param>
        /// <returns></returns>
        public override CatchPt FindEndCatch(Box2D e, Point2D p)
        {
            if (catchPt == null || catchPt.Count == 0) return null;
            // Returns the first stored polyline point that falls inside the pick box, searching
            // the snapshots in drawing order.
            for (int i = 0; i < catchPt.Count; i++)
            {
                var v = catchPt[i];
                for (int j = 0; j < v.Count; j++)
                {
                    if (e.Intersection(v[j])) return new CatchEndPoint(v[j]);
                }
            }
            return null;
        }
        /// <summary>
        /// 分割
        /// </summary>
        /// <param name="sl">数据区域有多少个</param>
        public GangJinC Explode(int sl)
        {
            // A split needs at least two bars and must leave at least one behind. sl = 0 splits
            // off half, e.g. 5 bars give 2 moved and 3 kept.
            if (GjList.Count < 2 || sl >= GjList.Count) return null;
            int nu = sl == 0 ? GjList.Count / 2 : sl;
            // Bars are moved in CNum order. The moved ones are replaced by copies, both in the new
            // group and in LiangGC.ListGJ.
            var lis = GjList.OrderBy(g => g.CNum).ToList();
            List<GangJin> li = new List<GangJin>();
            for (int i = 0; i < nu; i++)
            {
                GangJin group = lis[i].Copy();
                li.Add(group);
                gjList.Remove(lis[i]);
                LiangGC.ListGJ.Add(group);
                LiangGC.ListGJ.Remove(lis[i]);
            }
            GangJinC r = new GangJinC(li);
            LiangGC.ListGJCeShi.Add(r);
            // The old group is rebuilt after losing members. The new group is registered in
            // LiangGC.ListGJCeShi and returned.
            Created();
            return r;
        }
        public void DrawLen(double x, int chazhi)
        {
            // Nothing is drawn unless x lies after SX and at or before EX and the bar has nodes.
            if (ListDaJie == null || ListDaJie.Count == 0 || SX >= x || EX < x) return;
            VECTOR2D[] vx = { new VECTOR2D(60, 0), new VECTOR2D(0, -75), new VECTOR2D(0, 75) };
            double y = this.SX;
            foreach (var dj in ListDaJie)
            {
                y += dj.x;
                // For each node within chazhi of x, a blue arrowed dimension runs from 60 beside
                // the node toward x, labelled with the distance. For example, a node at 5000 with
                // x = 4800 gives juci −1 and cz 200, so the ends are at 4940 and 4860.
                int juci = y > x ? -1 : 1;
                int cz = (int)(y - x);
                if (Math.Abs(cz) > chazhi) continue;
                Point2D p1 = new Point2D(y + 60 * juci, Y);
                Point2D p2 = new Point2D(y + 60 * juci - cz - 120 * juci, Y);
                ZAN.DrawLineS(Color3ub.Blue, new Point2D[] { p2, p1 }, 80);
                List<Point2D> points = new List<Point2D>() { p2 + vx[0] * juci, p2 + vx[1], p2 + vx[2] };
                ZAN.DrawFillLineS2(Color3ub.Blue, points);

                List<Point2D> points1 = new List<Point2D>() { p1 - vx[0] * juci, p1 + vx[1], p1 + vx[2] };
                ZAN.DrawFillLineS2(Color3ub.Blue, points1);
                VGL.Color3ub(Color3ub.Red);
                SHX.DrawText(Math.Abs(cz) + "", new Point2D(p2.X, p2.Y + juci * 40), new Point2D(p1.X, p1.Y + juci * 40), 80, 0, 1);
            }
        }
    }
}
