/*
 * Keeps an ordered left-to-right chain of column and beam elements and draws a gold editable label
 * above it. The label shows the FocusTag held by a LiangData record. SetList must fill lzList
 * before the other members, since drawing, bounds and the per-number edits all read it. DrawMsg
 * stores the label's box in jiZhongBiaoZhu, and GetTextBox uses that box to open an editor;
 * leaving the editor writes the text back through FocusTag, which rebuilds this entity and every
 * element. The remaining methods find the beam or column with a given Num and change its offset,
 * texts or openings.
 */
using Bamboo;
using Cherry;
using Seltetix;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Point = System.Drawing.Point;
using ZAN = Cherry.ZAN;
using C = OpenGLV.VGL;

namespace Code
{
    public class LiangJiHe : Entity
    {
        /// <summary>
        /// Box of the most recently drawn label, set in DrawMsg; GetTextBox checks isZero on it and
        /// hit-tests the mouse against it.
        /// </summary>
        Box2D jiZhongBiaoZhu;
        /// <summary>
        /// Elements in chain order as rebuilt by SetList, first element first.
        /// </summary>
        public List<LZCommon> lzList;
        /// <summary>
        /// Source of FocusTag; stays null when the parameterless constructor is used, in which case
        /// the getter returns an empty string.
        /// </summary>
        readonly LiangData Liang = null;

        /// <summary>
        /// Rewinds to FistBeam, then follows r_Zhu links and appends each element, rewriting both
        /// neighbour pointers on the element and on its LData. For a chain A→B→C the list becomes
        /// [A, B, C], with A.l_Zhu and C.r_Zhu set to null.
        /// </summary>
        public void SetList(LZCommon f)
        {
            // Clearing first means a null argument leaves an empty list rather than the old chain.
            lzList.Clear();
            if (f == null) return;

            LZCommon pre = null;
            f = f.FistBeam;
            while (f != null)
            {
                lzList.Add(f);
                if (pre != null)
                {
                    pre.r_Zhu = f;
                    pre.LData.r_Zhu = f.LData;
                    f.l_Zhu = pre;
                    f.LData.l_Zhu = pre.LData;
                }
                else
                {
                    f.l_Zhu = null;
                    f.LData.l_Zhu = null;
                }
                pre = f;
                f = f.r_Zhu;
            }
            // Ends the chain explicitly at the last visited element, on both the element and its
            // data.
            if (pre != null)
            {
                pre.r_Zhu = null;
                pre.LData.r_Zhu = null;
            }
        }

        public string FocusTag
        {
            get
            {
                if (Liang == null)
                    return "";
                else
                    return Liang.FocusTag;
            }
            // Only a changed value triggers work: this entity and every listed element are
            // recreated so their drawn text picks up the new tag.
            set
            {
                if (Liang.FocusTag != value)
                {
                    Liang.FocusTag = value;
                    Created();
                    foreach (var lz in lzList)
                        lz.Created();
                }
            }
        }

        /// <summary>
        /// Returns {Num of first element, Num of last element}; a slot stays 0 when that element is
        /// neither a Zhu nor a Liang.
        /// </summary>
        public uint[] SNum
        {
            get
            {
                uint[] SN = new uint[2];
                var fit = lzList.First();
                var las = lzList.Last();
                if (fit is Zhu)
                    SN[0] = (fit as Zhu).Num;
                else if (fit is Liang)
                    SN[0] = (fit as Liang).Num;
                if (las is Zhu)
                    SN[1] = (las as Zhu).Num;
                else if (las is Liang)
                    SN[1] = (las as Liang).Num;
                return SN;
            }
        }
        #region 构造函数
        public LiangJiHe()
            : base()
        {
            lzList = new List<LZCommon>();
        }
        public LiangJiHe(LiangData liang)
            : this()
        {
            lzList = new List<LZCommon>();
            this.Liang = liang;
        }
        #endregion

        #region 虚函数
        public override void DrawShow(bool al = false)
        {
            // Fallback anchor, used when the list is empty or FocusTag is empty.
            double nx = 0, ny = 2100;
            if (lzList.Count == 0) { DrawMsg(nx, ny); return; }
            else
            {
                var count = lzList.Count;
                if (count > 0 && !string.IsNullOrEmpty(FocusTag))//之前存储lzList。addlist时出现问题，liang为null,无法获取focustage,将lzList.Count==0放到上方。
                {
                    // Picks the beam the label sits over: the first element when the chain starts
                    // with a beam and has at most three elements, the third when it is longer, or
                    // the second when it starts otherwise. For X=1000, Lenght=4000, UY=500 and an
                    // empty lLaGou, nx = 1000 + 1000 = 2000 and ny = 500 + 2450 + 300 = 3250.
                    if (lzList[0] is Liang)
                    {
                        if (count <= 3)
                        {
                            var lx = (Liang)lzList[0];
                            nx = lx.X + lx.Lenght / 4;
                            ny = lx.UY + 2450 + (this.Liang.jzbz.lLaGou.IsEmpty ? 300 : 0);
                        }
                        else
                        {
                            var lx = (Liang)lzList[2];
                            nx = lx.X + lx.Lenght / 4;
                            ny = lx.UY + 2450 + (this.Liang.jzbz.lLaGou.IsEmpty ? 300 : 0);
                        }
                    }
                    else if (count > 1)
                    {
                        var lx = (Liang)lzList[1];
                        nx = lx.X + lx.Lenght / 4;
                        ny = lx.UY + 2450 + (this.Liang.jzbz.lLaGou.IsEmpty ? 300 : 0);
                    }
                }
                DrawMsg(nx, ny);
            }
        }
        void DrawMsg(double nX, double nY)
        {
            Color3ub col = Color3ub.Gold;
            OpenGLV.VGL.Color3ub(col);
            Point3D zb = new Point3D(nX, nY, 0);

            var mMsg = FocusTag;
            mMsg = Steel.Extract(5000020) + mMsg;//"梁编号：" + 
            jiZhongBiaoZhu = LSettingFunc.drawCenterText(mMsg, zb, false, 0, 0.7 * LiangGC.bili, 250);
            ZAN.DrawLine(col, jiZhongBiaoZhu.X1 - 60, jiZhongBiaoZhu.Y2, jiZhongBiaoZhu.X1 - 60, jiZhongBiaoZhu.Y1 - 300, 0);
        }

        /// <summary>
        /// The horizontal size grows with the summed element lengths (200 when the list is empty)
        /// plus a 300 margin; the vertical values are fixed. GridPick intersects against this box.
        /// </summary>
        public override Box2D DBox()
        {
            double JiHeLenght = 200;
            if (lzList.Count > 0)
            {
                JiHeLenght = lzList.Sum(c => c.Lenght);
            }
            return new Box2D(-100, -1100, JiHeLenght + 300, 2900);
        }
        public override Entity Copy()
        {
            return null;
        }
        public override bool GridPick(Box2D e)
        {
            return e.Intersection(DBox());
        }

        /// <summary>
        /// Offers an editor only when a label box exists and contains the document's mouse point,
        /// placed at the label's X1/Y2 corner and prefilled with the current tag.
        /// </summary>
        public override TextBox GetTextBox()
        {
            if (Document == null) return null;

            if (!jiZhongBiaoZhu.isZero && jiZhongBiaoZhu.Intersection(Document.MousePoint))
            {
                var txt = ThisTextBox(jiZhongBiaoZhu.X1, jiZhongBiaoZhu.Y2, 350, FocusTag);
                txt.Tag = 1;
                txt.TextAlign = HorizontalAlignment.Left;
                txt.Leave += textBox_Leave;
                txt.BackColor = System.Drawing.Color.Black;
                txt.ForeColor = System.Drawing.Color.White;
                txt.BorderStyle = BorderStyle.None;
                return txt;
            }
            return null;
        }

        /// <summary>
        /// Routing through the FocusTag setter means an unchanged text causes no rebuild.
        /// </summary>
        void textBox_Leave(object sender, EventArgs e)
        {
            var text = ((TextBox)sender).Text;
            FocusTag = text;
        }
        #endregion

        /// <summary>
        /// Applies the offset to the first beam whose Num matches, then recreates it and its left
        /// and right columns so the joints follow. A zero offset returns at once.
        /// </summary>
        public void LiangTuMoveY(uint num, int movey)
        {
            if (movey == 0) return;
            foreach (var item in lzList)
            {
                if (item is Liang)
                {
                    var liang = item as Liang;
                    if (liang.Num == num)
                    {
                        liang.MoveY = movey;
                        liang.Created();
                        if (liang.rZhu != null) liang.rZhu.Created();
                        if (liang.lZhu != null) liang.lZhu.Created();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the upper-left text when isL is true, otherwise the upper-right text, on the first
        /// column whose Num matches; empty text is ignored.
        /// </summary>
        public void LiangTuZhuLeftText(uint num, string text, bool isL = false)
        {
            if (string.IsNullOrEmpty(text)) return;
            foreach (var item in lzList)
            {
                if (item is Zhu)
                {
                    var zhu = item as Zhu;
                    if (zhu.Num == num)
                    {
                        if (isL)
                            zhu.UpLtxt = text;
                        else
                            zhu.UpRtxt = text;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// With isB the beam's Text is replaced; otherwise the text is appended to UpText, so
        /// repeated calls accumulate.
        /// </summary>
        public void LiangTuTText(uint num, string text, bool isB = false)
        {
            if (string.IsNullOrEmpty(text)) return;
            foreach (var item in lzList)
            {
                if (item is Liang)
                {
                    var liang = item as Liang;
                    if (liang.Num == num)
                    {
                        if (isB)
                            liang.Text = text;
                        else
                            liang.UpText += text;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The text holds records separated by '|', each "x,width,code". x is passed through
        /// DelGeWei with 10, width is parsed as an integer, and code is cast to SL_JB_ZJ; a
        /// non-blank code sets IsDiao. Empty records are skipped, and a malformed number makes
        /// Parse throw.
        /// </summary>
        public void LiangTuYuanBao(uint num, string text)
        {
            if (string.IsNullOrEmpty(text)) return;
            foreach (var item in lzList)
            {
                if (item is Liang)
                {
                    var liang = item as Liang;
                    if (liang.Num == num)
                    {
                        text = text.Replace(Steel.Extract(2620010), "。");
                        var arr = text.Split('|');
                        foreach (var t in arr)
                        {
                            if (!string.IsNullOrEmpty(t))
                            {
                                var yb = new LiangKou();
                                var yy = t.Split(',');
                                yb.X = LSettingFunc.DelGeWei(double.Parse(yy[0]), 10);
                                yb.Width = Int32.Parse(yy[1]);
                                yb.SJZ = (SL_JB_ZJ)yy[2];
                                yb.IsDiao = !string.IsNullOrEmpty(yy[2].Trim());
                                liang.AddLKou(yb);
                            }
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Each beam recalculates its own openings; columns are skipped.
        /// </summary>
        public void calcLK()
        {
            foreach (var item in lzList)
            {
                if (item is Liang)
                {
                    (item as Liang).calcLK();
                }
            }
        }

        /// <summary>
        /// Offers the opening to beams in list order and stops at the first beam whose AddLiangKou
        /// returns true; columns are skipped.
        /// </summary>
        public void AddLiangKou(double x, double width)
        {
            foreach (var item in lzList)
            {
                if (item is Zhu) continue;
                else if ((item as Liang).AddLiangKou(x, width))
                {
                    break;
                }
            }
        }


    }
}
