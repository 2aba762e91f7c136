/*
 * Holds one beam's data and turns it into reinforcement results. The focus annotation is parsed
 * into jzbz. The span and column lists are not stored here: each read projects
 * LiangGC.LiangView.lzList through every view element's LData. The Add overloads, mirroring and
 * clipping rebuild that view list and link each new element to the previous one, both in the data
 * objects and in the view objects. The calculation passes write into the shared LiangGC.ListGJ
 * (replacing the bars on their own layers) and LiangGC.ListGujin (rebuilt per run). FuShiTu then
 * draws from ListGJ, and it needs MoveZS, MinDY and MaxUY to be set first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using eTx3cVImML9DIa6P9h;

using System.Xml.Serialization;
using Bamboo;
using Cherry;
using Seltetix;
using OpenGLV;

namespace Code
{
    [Serializable]
    public class LiangData
    {
        /// <summary>
        /// Backing text for FocusTag. It is written only by the FocusTag setter, which replaces it
        /// with jzbz.ToString() so the two stay in step.
        /// </summary>
        private string focusTag;

        //属性
        public string Lname
        {
            get
            {
                // Throws if jzbz is null. The constructor sets FocusTag, which builds jzbz, so a
                // constructed instance has one.
                return jzbz.lBianHao + jzbz.lName;
            }
        }//获取集中标注的梁类型名称LLL

        /// <summary>
        /// 集中标注对象
        /// </summary>
        [XmlIgnore]
        public JiZhongBiaoZhu jzbz;

        /// <summary>
        /// 文字列表转化后的LZdata列表
        /// </summary>
        public List<lzCommon> lzList
        {
            get
            {
                // Returns an empty list when there is no view or no elements, so callers can test
                // Count without null checks. Each get builds a new list.
                if (LiangGC.LiangView == null || LiangGC.LiangView.lzList == null || LiangGC.LiangView.lzList.Count == 0)
                    return new List<lzCommon>();
                return LiangGC.LiangView.lzList.Select(n => n.LData).ToList();
            }
        }//获取映射的列表

        public List<KuaData> LiangList
        {
            get
            {
                // Keeps only the KuaData elements, in view order; ZhuList below does the same for
                // ZhuData.
                return lzList.OfType<KuaData>().ToList();
            }
        }//获取跨列表

        public List<ZhuData> ZhuList
        {
            get
            {
                return lzList.OfType<ZhuData>().ToList();
            }
        }//获取柱列表

        /// <summary>
        /// Z positions read by FuShiTu: one drawn band per entry, each matching bars within 31 of
        /// that Z. It is not serialized, and FuShiTu reads MoveZS.Count, so it must be assigned
        /// before drawing.
        /// </summary>
        [XmlIgnore]
        public List<double> MoveZS;

        /// <summary>
        /// 上部贯筋最大排数
        /// </summary>
        [XmlAttribute]
        public int ShangBuMax;

        /// <summary>
        /// 底部贯筋最大排数
        /// </summary>
        [XmlAttribute]
        public int XiaBuMax;

        /// <summary>
        /// MinDY and MaxUY feed the band spacing in FuShiTu.
        /// </summary>
        [XmlAttribute]
        public double MinDY;

        [XmlAttribute]
        public double MaxUY;

        public LiangData()
        {
            // Goes through the property rather than the field, so jzbz is also parsed at
            // construction.
            FocusTag = etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(4474);
        }

        /// <summary>
        /// 索引器
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public lzCommon this[int i]
        {
            // Unlike lzList, this reads the view directly with no checks, so it throws when the
            // view is missing or i is out of range.
            get { return LiangGC.LiangView.lzList[i].LData; }
        }

        /// <summary>
        /// jzbz is XmlIgnore, so after deserialization it is rebuilt only through this attribute's
        /// setter.
        /// </summary>
        [XmlAttribute]
        public string FocusTag
        {
            get
            {
                return focusTag;
            }
            set
            {
                // Parses the text first and stores the parsed form's text, so focusTag is a
                // normalized form of the value.
                jzbz = new JiZhongBiaoZhu(value);
                // 保持与 FocusTag 的文本内容一致
                focusTag = jzbz.ToString();

                // 如果生成出来的 focusTag 是梁名（即 jzbz.IsName() 为 true），
                // 就查找对应的梁标注并重构 jzbz
                if (jzbz.IsName())
				{
                    // When the parse yields only a name, the stored label for lName is fetched, a
                    // part is taken with Steel.Extract(13, ...), and the result is parsed again to
                    // replace both jzbz and focusTag.
                    string lLabel = LSettingFunc.GetLabelTag(jzbz.lName);
					focusTag = Steel.Extract(13, ref lLabel, false);
					jzbz = new JiZhongBiaoZhu(focusTag);
				}
            }
        }//获取集中标注
        #region 计算程序方法

        /// <summary>
        /// 计算梁全部钢筋
        /// </summary>
        /// <returns></returns>
        public bool AllGangJinCalc()
        {
            // The undo point is recorded before anything changes. Only the top pass runs jiSuan
            // (argument true); the later passes pass false and reuse that result. The run stops at
            // the first failing pass, but bars already written by earlier passes stay in ListGJ.
            // GetYaoJin's outcome is not checked.
            UndoClass.AddUndo();
            if (!GetShangBuJin(true)) return false;
            GetYaoJin(false);
            if (!GetDiJin(false)) return false;
            if (!AllGuJinCal(false)) return false;
            return true;
        }



        public void reSetBaseData()
        {
            // Zeroes both row maxima before a rebuild or a recalculation.
            ShangBuMax = 0;
            XiaBuMax = 0;
        }//重置基础配筋信息

        private bool jiSuan(bool jsData)
        {
            // Computes all zones first, then each span in order, returning false at the first span
            // whose JiSuan fails. Later spans are then not computed.
            CalJietou.CalAllZone();
            foreach (var k in LiangList)
            {
                if (!k.JiSuan())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 获取上部贯筋
        /// </summary>
        /// <returns></returns>
        public bool GetShangBuJin(bool jsData = true)
        {
            // Which maximum is reset depends on LSettingFunc.isJcl. When it is set, the top pass
            // resets XiaBuMax, and GetDiJin reverses the pairing the same way.
            if (LSettingFunc.isJcl) XiaBuMax = 0;
            else ShangBuMax = 0;

            if (jsData)
                if (!jiSuan(jsData)) return false;
            List<GangJin> gjList = new List<GangJin>();

            // With no spans this returns false, possibly after jiSuan has already run.
            if (LiangList.Count == 0) return false;
            List<GangJin> GJList = new List<GangJin>();
            // All top bars come from the first element's FistBeam. Create, join and collect must
            // run in this order so the joined bars are the ones collected.
            var tB = lzList[0].FistBeam;
            tB.CreateTJinS();
            tB.JoinTJinS();
            tB.GetGangJIng(gjList);
            // The layer pair is chosen by isJcl. Both layers are cleared from ListGJ before the
            // new bars are added.
            if (LSettingFunc.isJcl) addGjToGJData(gjList, etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(4560), etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(4570));
            else addGjToGJData(gjList, etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(4580), etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(4590));
            return true;
        }//获取上部贯筋

        /// <summary>
        /// 获取腰筋钢筋
        /// </summary>
        public void GetYaoJin(bool jsData = true)
        {
            List<GangJin> gjList = new List<GangJin>();
            if (jsData)
                jiSuan(jsData);
            foreach (var lh in LiangList) 
            {
                // Each span appends its own waist bars to the shared gjList, using this beam's
                // annotation.
                lh.GetYaoJin(jzbz, gjList);
            }
            // The empty second name means only one layer is cleared before adding.
            addGjToGJData(gjList, etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(4600),"");
        }//获取腰筋

        /// <summary>
        /// 获取底部贯筋
        /// </summary>
        public bool GetDiJin(bool jsData = true)
        {
            if (LSettingFunc.isJcl) ShangBuMax = 0;
            else XiaBuMax = 0;

            // The empty check comes before jiSuan here, unlike the top pass, so an empty beam
            // skips the calculation.
            if (LiangList.Count == 0) return false;
            List<GangJin> gjList = new List<GangJin>();
            if (jsData)
                if (!jiSuan(jsData)) return false;
            var tB = lzList[0].FistBeam;
            tB.CreateBJinS();
            tB.JoinBJinS();
            tB.GetBGJin(gjList);

            if (LSettingFunc.isJcl) addGjToGJData(gjList, etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(4608), "");
            else addGjToGJData(gjList, etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(4618), "");
            return true;
        }//获取底部贯筋

        private void addGjToGJData(List<GangJin> gjList, string LayerName,string LayerName1="")
        {
            if (LiangGC.ListGJ == null) LiangGC.ListGJ = new List<GangJin>();
            // Removing the layer's old bars first makes a repeated calculation replace results
            // instead of duplicating them. Bars on other layers are kept.
            LiangGC.ListGJ.RemoveAll(gj => gj.Layer == LayerName);
            if (LayerName1 != "")
                LiangGC.ListGJ.RemoveAll(gj => gj.Layer == LayerName1);
            foreach (var gj in gjList)
                LiangGC.ListGJ.Add(gj);
        }

        /// <summary>
        /// 计算所有箍筋并保存
        /// </summary>
        public bool AllGuJinCal(bool jsData = false)
        {
            // The list is replaced before the loop. If a span fails later, ListGujin holds only
            // the spans processed up to that point.
            LiangGC.ListGujin = new List<GuJin>();
            if (jsData)
                if (!jiSuan(jsData)) return false;
            foreach (var lh in LiangList)
            {
                var jiaiGuJing = lh.GuJin;

                // Fallback order when both JJ and JJ2 are zero: first the settings table by Height
                // and Width, then, if still zero, a message naming lh.Num and a false return that
                // stops all remaining spans.
                if (jiaiGuJing.JJ == 0 && jiaiGuJing.JJ2 == 0)
                {
                    if (LiangGC.setting.isJichuliang)
                    {
                        jiaiGuJing = lh.GuJin;
                    }

                    if (jiaiGuJing.JJ == 0 && jiaiGuJing.JJ2 == 0)
                    {
                        //未查到设置，从设置表格再获取一次
                        jiaiGuJing = new Gujing(LSettingFunc.GetGujinTable(lh.Height, lh.Width));
                    }

                    if (jiaiGuJing.JJ == 0 && jiaiGuJing.JJ2 == 0)
                    {
                        MessageBox.Show(String.Format(etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(4628), lh.Num), etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(4656));
                        return false;
                    }
                }



                var jieMian = lh.JieMian;
                // GetGuJinSet is called with selector 0 by width, selectors 1 by height (and H2),
                // 2 by Height, and 3 by Width. The values form the section text, the count and the
                // length stored in every GujinData below.
                var gg = LSettingFunc.GetGuJinSet(0, jieMian.W);
                string lj = LSettingFunc.GetGuJinSet(1, jieMian.H).ToString();
                if (jieMian.H2 > 0)
                    lj += etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(4668) + LSettingFunc.GetGuJinSet(1, jieMian.H2);//量计算出的箍筋截面类型
                int dzl = (int)LSettingFunc.GetGuJinSet(2, lh.Height);//量计算出的单肢数
                int lgc = (int)LSettingFunc.GetGuJinSet(3, lh.Width);//量计算出的拉钩长度
                string lagou = LSettingFunc.GetLagouJBZJ(lh.Height, lh.Width);//量计算出的类型基筋直径；
                if (lh.LaGou.IsEmpty)
                {
                    lagou = lh.LaGou.JB + lh.LaGou.ZJ;
                }

                double jianju = LSettingFunc.GuJinBaoHu(lh.Width);//量计算出的构件两端箍筋间距（==保护层）
                double jianju1 = LSettingFunc.GuJinBaoHu(lh.Height, false);//量计算出的构件两端箍筋间距（==保护层）
                string jianjuStr = LiangGC.setting.gujinJiamiLen;
                // The densified length comes from evaluating the expression string in the
                // settings, with three named values bound to H, W and Lenght.
                double jiamqAll = EString.Eval(jianjuStr, new object[] { etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(4674), jieMian.H, etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(4680), jieMian.W, etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(4686), lh.Lenght });
                int bhc = LiangGC.setting.tiaoliang_baohuceng;

                // Stirrups run from the right face of the left column to the span's right end. For
                // example, a column at X=0 with Lenght 400 and a span at X=400 with Lenght 6000
                // give start 400 and end 6400. With no left column, start is 0, and outside
                // isJichuliang it becomes bhc (for example 25). A missing right column pulls end
                // back by bhc.
                double start = lh.lZhu == null ? 0 : lh.lZhu.X + lh.lZhu.Lenght;
                double end = lh.X + lh.Lenght;
                if (lh.lZhu == null && !LiangGC.setting.isJichuliang)
                    start += bhc;
                if (lh.rZhu == null && !LiangGC.setting.isJichuliang)
                    end -= bhc;


                List<GujinData> jmqT = new List<GujinData>();
                // With a non-zero JJ2 there are three zones: indices 0 and 2 use JJ/ZI/JB/ZJ, and
                // index 1 uses JJ2/ZI2/JB2, with ZJ2 falling back to ZJ when it is zero. Otherwise
                // a single zone with index 1 is built and jiamqAll is zeroed, so no densified
                // length is passed to GuJin.
                if (jiaiGuJing.JJ2 != 0)
                {
                    GujinData jD = new GujinData(0);
                    jD.Sjz = etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(4692) + jiaiGuJing.JB + jiaiGuJing.ZJ;
                    jD.Jianju = jiaiGuJing.JJ;
                    jD.Zhi = jiaiGuJing.ZI;
                    jD.Jiemian = gg + etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(4698) + lj;
                    jD.Lagou_jbzj = lagou;
                    jD.Lagou_len = lgc;
                    jD.Danzhi_len = dzl;
                    jmqT.Add(jD);

                    jD = new GujinData(1);
                    float ZjNum = jiaiGuJing.ZJ2 == 0 ? jiaiGuJing.ZJ : jiaiGuJing.ZJ2;
                    jD.Sjz = etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(4704) + jiaiGuJing.JB2 + ZjNum;
                    jD.Jianju = jiaiGuJing.JJ2;
                    jD.Zhi = jiaiGuJing.ZI2;
                    jD.Jiemian = gg + etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(4710) + lj;
                    jD.Lagou_jbzj = lagou;
                    jD.Lagou_len = lgc;
                    jD.Danzhi_len = dzl;
                    jmqT.Add(jD);

                    jD = new GujinData(2);
                    jD.Sjz = etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(4716) + jiaiGuJing.JB + jiaiGuJing.ZJ;
                    jD.Jianju = jiaiGuJing.JJ;
                    jD.Zhi = jiaiGuJing.ZI;
                    jD.Jiemian = gg + etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(4722) + lj;
                    jD.Lagou_jbzj = lagou;
                    jD.Lagou_len = lgc;
                    jD.Danzhi_len = dzl;
                    jmqT.Add(jD);
                }
                else
                {
                    GujinData jD = new GujinData(1);
                    jD.Sjz = etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(4728) + jiaiGuJing.JB + jiaiGuJing.ZJ;
                    jD.Jianju = jiaiGuJing.JJ;
                    jD.Zhi = jiaiGuJing.ZI;
                    jD.Jiemian = gg + etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(4734) + lj;
                    jD.Lagou_jbzj = lagou;
                    jD.Lagou_len = lgc;
                    jD.Danzhi_len = dzl;
                    jmqT.Add(jD);//加密区构造
                    jiamqAll = 0;
                }


                #region 获取箍筋体对象
                // The same densified length is passed for both ends.
                GuJin gj = new GuJin(start, end, jmqT, jiamqAll, jiamqAll);
                int lZhuMaoJmqLen = 0, rZhuMaoJmqLen = 0;
                // In cantilever mode with gujin_TopLL, the anchor length RLenMao is capped by the
                // column length minus GetLaeBaoHu; when it is not positive the full column length
                // is used. The result is kept whole at the outer end and otherwise halved at most.
                // Otherwise an outer column gives its full length and an inner one half minus 50:
                // a 500 column gives 200. With no left column, bhc is used.
                if (lh.lZhu != null)
                {
                    if (LiangGC.setting.LType==BeamStyle.悬挑梁&& LiangGC.setting.gujin_TopLL)
                    {
                        var Mlen = lh.lZhu.RLenMao;
                        var Rlen = Mlen > 0 ? Math.Min(Mlen, lh.lZhu.Lenght - LSettingFunc.GetLaeBaoHu(lh.lZhu.Lenght, 0)) : lh.lZhu.Lenght;
                        if (lh.lZhu.lZhu == null)
                            lZhuMaoJmqLen = (int)Rlen;
                        else lZhuMaoJmqLen = Rlen < (lh.lZhu.Lenght  / 2) ?(int)Rlen : (int)(lh.lZhu.Lenght/2);
                    }
                    else
                    {
                        if (lh.lZhu.lZhu == null)
                            lZhuMaoJmqLen = (int)lh.lZhu.Lenght;
                        else lZhuMaoJmqLen = (int)(lh.lZhu.Lenght / 2 - 50);
                    }
                }
                else lZhuMaoJmqLen = bhc;
                // Mirror of the left side, using LLenMao and the right column's right neighbour.
                if (lh.rZhu != null)
                {
                    if (LiangGC.setting.LType == BeamStyle.悬挑梁 && LiangGC.setting.gujin_TopLL)
                    {
                        var LLen = lh.rZhu.LLenMao;
                        var Rlen = LLen > 0 ? Math.Min(LLen, lh.rZhu.Lenght- LSettingFunc.GetLaeBaoHu(lh.rZhu.Lenght, 0)) : lh.rZhu.Lenght;
                            if (lh.rZhu.rZhu == null)
                            rZhuMaoJmqLen = (int)Rlen;
                        else rZhuMaoJmqLen = Rlen < (lh.rZhu.Lenght / 2) ? (int)Rlen : (int)(lh.rZhu.Lenght / 2);

                    }
                    else
                    {
                        if (lh.rZhu.rZhu == null)
                            rZhuMaoJmqLen = (int)lh.rZhu.Lenght;
                        else rZhuMaoJmqLen = (int)(lh.rZhu.Lenght / 2 - 50);
                    }
                }
                else rZhuMaoJmqLen = bhc;
                // Order matters: outer lengths, the optional top setting, CalSL and then CalNeigu.
                // The offsets and cover values are copied onto gj afterwards.
                gj.SetJmq_out(lZhuMaoJmqLen, rZhuMaoJmqLen);
                if (LiangGC.setting.LType == BeamStyle.悬挑梁 &&LiangGC.setting.gujin_TopLL)
                    gj.setTopLL();
                gj.CalSL();
                gj.CalNeigu();
                gj.MoveY = lh.MoveY;
                gj.MoveZ = lh.MoveZ;
                gj.Bhc_w = jianju;
                gj.Bhc_h = jianju1;
                // With KNum 0, Kua is -1 when there is no left column and -2 when only the right
                // column is missing. If both columns exist it keeps GuJin's own value.
                if (lh.KNum == 0)
                {
                    if (lh.lZhu == null)
                        gj.Kua = -1;
                    else if (lh.rZhu == null)
                        gj.Kua = -2;
                }
                else
                    gj.Kua = (int)lh.KNum;
                #endregion 
                LiangGC.ListGujin.Add(gj);
            }
            return true;
        }

        #endregion end

        #region 梁对象操作方法

        /// <summary>
        /// 添加映射列表
        /// </summary>
        /// <param name="lz"></param>
        public void Add(lzCommon lz)
        {
            lzCommon lZhu;
            // The link goes to the view's current last element through its LData, so the data
            // chain follows view order.
            if (lzList.Count > 0)
            {
                lZhu = lzList.Last();
                lZhu.r_Zhu = lz;
                lz.l_Zhu = lZhu;
            }//顺序建立前后连接
            if (lz is KuaData)
            {
                lz.Layer = etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(4740);
                KuaData lh = lz as KuaData;
                double liangkou = lh.Lenght / 3;
                // Each span is wrapped in a Liang view object and each column in a Zhu. That
                // object is linked to the previous view element and appended, which keeps the view
                // list and the data chain parallel.
                Liang l = new Liang(lh);
                if (LiangGC.LiangView.lzList.Count > 0)
                {
                    LZCommon lView = LiangGC.LiangView.lzList.Last();
                    l.l_Zhu = lView;
                    lView.r_Zhu = l;//块连接
                }
                LiangGC.LiangView.lzList.Add(l);
            }
            else
            {
                lz.Layer = etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(4750);
                Zhu z = new Zhu(lz as ZhuData);

                if (LiangGC.LiangView.lzList.Count > 0)
                {
                    LZCommon lView = LiangGC.LiangView.lzList.Last();
                    z.l_Zhu = lView;
                    lView.r_Zhu = z;//块连接
                }
                LiangGC.LiangView.lzList.Add(z);
            }
            lzList.Add(lz);//添加控制对象
        }//添加映射对象

        public void Add(string value, bool IsR, Cherry.Drawing LiangDraw, string r, bool isclac = true)
        {
            // Only integers of at least 50 are kept as lengths. If none remain, the call returns
            // before the view is replaced.
            var strs = value.ToIntS();
            List<int> nums=strs.Where(u=>u>=50).ToList();
            if (nums.Count == 0) return;//无提取数时
            LiangGC.LiangView = new LiangJiHe(LiangGC.Liang);
            var isr = IsR;
            // The first element's kind is recomputed only when r is non-empty and isclac is true.
            // With three numbers the beam starts with a column, for example 300 6000 300 becomes
            // column, span, column. With two or more it starts with a column when the first number
            // is smaller: for 1500 400 it starts with a span. The kinds then alternate.
            if (!(string.IsNullOrEmpty(r) || !isclac))
            {
                if (nums.Count == 3)
                    isr = true;
                else if (nums.Count > 1)
                    isr = nums[0] < nums[1];//当数字为无支撑悬挑时梁默认为左端支座
            }
            LiangGC.LiangView.lzList.Clear();
            reSetBaseData();
            uint ks = 1, zs = 1;

            foreach (var n in nums)
            {
                if (isr)
                {
                    ZhuData z = new ZhuData(n, "", "", zs++);
                    Add(z);
                }
                else
                {
                    KuaData m = new KuaData(n, "", "", ks++);
                    Add(m);
                }
                isr = !isr;
            }
            CommonClass.TextIn();
        }//添加字符串


        /// <summary>
        /// 获取构件长度
        /// </summary>
        /// <returns></returns>
        public string getLength()
        {
            string result="";
            foreach (var lz in lzList)
            {
                // Each element's length is followed by the separator; TrimEnd then drops the
                // trailing '+' characters. An empty beam gives an empty string.
                result += lz.Lenght + etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(4760);
            }
            return result.TrimEnd(new char[] { '+' });
        }

        /// <summary>
        /// 镜像当前梁
        /// </summary>
        public void Add( bool IsNum=false)
        {

            // Rebuilds the beam in reverse order. The elements are copied first because the view
            // list is cleared before the rebuild.
            if (lzList == null || lzList.Count == 0) return;

            //以下镜像操作
            List<lzCommon> Newlzlist = lzList.ToList();//复制构件列表
            Newlzlist.Reverse();//调整梁序号

            LiangGC.LiangView.lzList.Clear();
            reSetBaseData();
            uint kuaSheet = 1;
            uint zhuSheet = 1;
            // The first reversed element's kind sets the start and the kinds then alternate, so
            // the list is assumed to alternate strictly.
            bool isz = Newlzlist[0] is ZhuData;
            foreach (var lz in Newlzlist)
            {
                if (isz)
                {
                    ZhuData z1 = lz as ZhuData;
                    ZhuData z = new ZhuData(z1.Lenght, z1.UpLtxt, z1.UpRtxt, zhuSheet);
                    // Column numbers are carried over only when IsNum is set; otherwise new
                    // sequential numbers are used.
                    if (IsNum)
                        z.NumStr = z1.NumStr;
                    Add(z);
                    zhuSheet++;
                }
                else
                {
                    KuaData lzm = lz as KuaData;
                    KuaData l = new KuaData(lzm.Lenght, lzm.UpText, lzm.Text, kuaSheet);
                    if (lzm.LiangKou != null && lzm.LiangKou.Count > 0)
                    {
                        var lll = lzm.LiangKou.Select(llll => llll.Copy()).ToList();
                        l.LiangKou = new List<LiangKou>();
                        lll.Reverse();
                        foreach (var kou in lll)
                        {
                            LiangKou lk = kou.Copy();
                            // The opening is reflected about the span: for a span of Lenght 6000,
                            // an opening at X=1000 with Width 300 moves to 4700. Copying in
                            // reverse keeps the openings in ascending X.
                            lk.X = l.Lenght - kou.X - kou.Width;
                            l.LiangKou.Add(lk);
                        }
                    }
                    kuaSheet++;
                    Add(l);
                }
                isz = !isz;
            }
            CommonClass.TextIn();
        }//镜像梁操作

        /// <summary>
        /// 梁剪切区域，梁区域裁剪
        /// </summary>
        /// <param name="lds"></param>
        /// <param name="ps"></param>
        public void LiangShiQuX(List<int> lds, List<Point2D> ps)
        {
            reSetBaseData();
            // Clears the old beam entities from the shared view before the new elements are
            // created.
            CommonClass.LiangView.RemoveAll(v => v is LZCommon);
            lzList.Clear();

            LiangGC.LiangView.lzList = new List<LZCommon>();
            bool isk = true;
            // Two lengths need three points in ps. When ps[0] and ps[2] both lie on X=0 or both on
            // Y=0, the pair is reversed if ps[0] is larger on the varying axis and then starts
            // with a column; otherwise it starts with a span. Points not on either axis also start
            // with a span.
            if (lds.Count == 2)
            {
                if (ps[2].X == 0 && ps[0].X == 0)
                {
                    if (ps[0].Y > ps[2].Y)
                    {
                        ps.Reverse();
                        lds.Reverse();
                    }
                    else isk = false;
                }
                else if (ps[2].Y == 0 && ps[0].Y == 0)
                    if (ps[0].X > ps[2].X)
                    {
                        ps.Reverse();
                        lds.Reverse();
                    }
                    else isk = false;
                else
                {
                    isk = false;
                }
            }
            else if (lds.Count > 3)
                isk = lds[0] <= lds[1] || lds[1] >= lds[2];
            lzCommon lz = null;
            uint zsheet = 1, ksheet = 1;
            for (int i = 0; i < lds.Count; i++)
            {
                if (isk)
                    lz = new ZhuData(lds[i], "", "", zsheet++);
                else
                    lz = new KuaData(lds[i], "", "", ksheet++);
                // Element i spans points i and i+1, so ps needs at least lds.Count + 1 points.
                lz.CAD_SP = ps[i];
                lz.CAD_EP = ps[i + 1];
                Add(lz);
                isk = !isk;
            }
            LiangGC.LiangView.lzList.ForEach(e => CommonClass.LiangView.AddEntity(e));
        }//梁区域裁剪

        public void SetCanZhaoLine(List<Line2D> Lines)
        {
            // Each line is given to the first span that accepts it; later spans are not offered
            // that line.
            foreach (var Line in Lines)
                foreach (var k in LiangList)
                    if (k.SetCanZhaoLine(Line))
                        break;
        }//增设梁的参照线对象
                      

        public void FuShiTu()
        {
            if (LiangList.Count == 0) return;
            // Example: MinDY -2000, MaxUY 500, fushitu_jiange 300, fushitu_xiShu 0.5 give -2000 -
            // 500 - 300 * 1.5 = -2950, so band t is shifted by -2950 * t.
            var _spc = MinDY - MaxUY - LiangGC.setting.fushitu_jiange * (1 + LiangGC.setting.fushitu_xiShu) /*要绘制负筋的间距没大于 箍筋尺寸标注高度+间距*/;
            for (int t = 1; t <= MoveZS.Count; t++)
                foreach (KuaData kL in LiangList)
                {
                    double x1 = kL.X, uy1 = kL.UY, dy1 = kL.DY;
                    double x2 = x1 + kL.Lenght;
                    uy1 = (uy1 * LiangGC.setting.fushitu_xiShu) + _spc * t;
                    dy1 = (dy1 * LiangGC.setting.fushitu_xiShu) + _spc * t;
                    // Bars are matched to a band when their Z is within 31 of MoveZS[t-1],
                    // excluding one layer. Only the first match's Layer and CengShu are labelled.
                    var gjList = LiangGC.ListGJ.Where(g => Math.Abs(g.Z - MoveZS[t - 1]) < 31 && g.Layer != etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(13292)).ToList();
                    if (gjList.Count > 0)
                    {
                        //文字
                        VGL.Color3ub(Color3ub.Red);
                        // The text box is measured first so its width sets the end point of the
                        // second text line.
                        var bt = SHX.DrawTextBox(gjList[0].Layer + gjList[0].CengShu + etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(4766), new Point2D(kL.X, uy1 + 150), new Point2D(kL.X + 1000, uy1 + 150), 200, 0, 0.8);
                        SHX.DrawText(gjList[0].Layer + gjList[0].CengShu + etN7ru9NaY2PIZ7XEE.ejmAsiCMZ(4772), new Point2D(kL.X, uy1 + 50), new Point2D(kL.X + bt.Width, uy1 + 50), 200, 0, 0.8);
                    }
                    List<Point2D> infLines = new List<Point2D>();
                    // With columns on both sides, the top and bottom edges are drawn as two
                    // separate lines. Otherwise a three-segment outline is drawn that is closed at
                    // the end without a column: the right end when rZhu is null, else the left
                    // end.
                    if (kL.rZhu != null && kL.lZhu != null)
                    {
                        infLines.Add(new Point2D(x1, uy1));
                        infLines.Add(new Point2D(x2, uy1));
                        ZAN.DrawLineS(Color3ub.White, infLines, 2);
                        infLines.Clear();
                        infLines.Add(new Point2D(x1, dy1));
                        infLines.Add(new Point2D(x2, dy1));
                    }
                    else
                    {
                        if (kL.rZhu == null)
                        {
                            infLines.Add(new Point2D(x1, uy1));
                            infLines.Add(new Point2D(x2, uy1));
                            infLines.Add(new Point2D(x2, dy1));
                            infLines.Add(new Point2D(x1, dy1));
                        }
                        else
                        {
                            infLines.Add(new Point2D(x2, uy1));
                            infLines.Add(new Point2D(x1, uy1));
                            infLines.Add(new Point2D(x1, dy1));
                            infLines.Add(new Point2D(x2, dy1));
                        }
                    }
                    ZAN.DrawLineS(Color3ub.White, infLines, 2);
                }
        }//绘制辅助线
        #endregion

    }


}
