/*
 * Holds one support between an optional left span lZhu and an optional right span rZhu, and works
 * out how far those spans' bars anchor into it. JoinTJinS passes the left span's RGangJins and the
 * right span's LGangJins to BeamTool.ConnectSupport, with Rmao and Lmao as length callbacks.
 * JoinBJinS does the same for BGangJins through ConnectCross, with RBmao and LBmao. Each callback
 * returns a length and may set the bar's RD or LD hook array as a side effect. When no right span
 * exists, bars reaching the right face are cut back afterwards. When isJcl is set, every callback
 * defers to JJmao.
 */
using Bamboo;
using Seltetix;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using ToCAD;
using static Code.LSettingFunc;

namespace Code
{
 /// <summary>
 /// 有主筋的纵向钢筋数据结构体
 /// </summary>
 [Serializable]
 public class ZhuData : lzCommon
 {
  #region XmlIgnore
  /// <summary>
  /// Largest first-row (Pai == 1) length returned by Rmao; it is only raised through Math.Max and
  /// never reset here.
  /// </summary>
  [XmlIgnore]
  public int LLenMao = 0;
  /// <summary>
  /// Largest first-row length returned by Lmao, kept the same way.
  /// </summary>
  [XmlIgnore]
  public int RLenMao = 0;

  #endregion
  #region 属性
  /// <summary>
  /// XML form of CAD_X, joining the first two values with a comma, so {120.5, 30} gives "120.5,30".
  /// The setter splits on the comma and parses both parts; a null or empty value leaves CAD_X
  /// unchanged.
  /// </summary>
  [XmlAttribute]
  public string CadX
  {
   get
   {
    double[] asd = CAD_X;
    if (asd == null) return null;
    string asde = asd[0] + "," + asd[1];
    return asde;
   }
   set
   {
    if (!string.IsNullOrEmpty(value))
    {
     string[] asd = value.Split(',');
     double[] sds = new double[2] {double.Parse(asd[0]),double.Parse(asd[1]) };
     CAD_X = sds;
    }
   }
  }

  [XmlIgnore]
  public double[] CAD_X { get; set; }
  [XmlIgnore]
  public double Bottom { get; set; }
  private string upRtxt = "";
  [XmlAttribute]
  public string UpRtxt { get => upRtxt; set => upRtxt = value.ToUpper(); }
  private string upLtxt = "";
  [XmlAttribute]
  public string UpLtxt { get => upLtxt; set => upLtxt = value.ToUpper(); }
  [XmlIgnore]
  public double MaxLenght
  {
   get
   {
    if (lZhu == null && rZhu == null) return 0;
    if (lZhu == null) return rZhu.Lenght;
    if (rZhu == null) return lZhu.Lenght;
    return Math.Max(lZhu.Lenght, rZhu.Lenght);
   }
  }
  [XmlIgnore]
  public KuaData lZhu
  {
   get
   {
    if (l_Zhu == null) return null;
    return l_Zhu as KuaData;
   }
   set
   {
    l_Zhu = value;

   }
  }
  [XmlIgnore]
  public KuaData rZhu
  {
   get
   {
    if (r_Zhu == null) return null;
    return r_Zhu as KuaData;
   }
   set
   {
    r_Zhu = value;

   }
  }
  private string zhuStr = "";
  [XmlAttribute]
  public string NumStr { get => zhuStr; set => zhuStr = value; }

  #endregion
  #region 方法
  /// <summary>
  /// Neighbour references are shared with the copy, not cloned.
  /// </summary>
  public ZhuData Copy()
  {
   ZhuData zhu = new ZhuData();
   zhu.Lenght = Lenght;
   zhu.CAD_SP = CAD_SP;
   zhu.CAD_EP = CAD_EP;
   zhu.Layer = Layer;
   zhu.r_Zhu = r_Zhu;
   zhu.l_Zhu = l_Zhu;
   zhu.Num = Num;
   zhu.NumStr =  NumStr;
   zhu.UpLtxt = UpLtxt;
   zhu.UpRtxt = UpRtxt;
   return zhu;
  }
  #endregion
  #region 构造
  public ZhuData() : base() { }
  /// <summary>
  /// t1 becomes the right text and t2 the left; null or empty becomes "".
  /// </summary>
  public ZhuData(long w, string t1, string t2, uint num)
  {
   Lenght = w;
   UpLtxt = string.IsNullOrEmpty(t2) ? "" : t2.ToUpper(); UpRtxt = string.IsNullOrEmpty(t1) ? "" : t1.ToUpper();
   Num = num;
  }
  #endregion
  #region jinjie
  public  override void JoinTJinS()
  {
   List<List<BeamJin>> lggs = null;
   List<List<BeamJin>> rggs = null;
   // Default boxes stand in for a missing side, so its X1/X2 come from an empty Box2D.
   Box2D wb = new Box2D();
   Box2D yb = new Box2D();
   if (l_Zhu != null)
   {
    lggs = lZhu.RGangJins;
    wb = lZhu.wbox;
   }
   if (r_Zhu != null)
   {
    rggs = rZhu.LGangJins;
    yb = rZhu.wbox;
   }
   BeamTool.ConnectSupport(lggs, rggs, wb.X1, wb.X2, yb.X1, yb.X2, Rmao, Lmao);
   #region 顶墙断
   // With no right span, this support is the end, so the left span's right, left and C bar groups
   // are all trimmed by RDel.
   if (rZhu == null)
   {
    double zhx = X;
    double bhc = GetLaeBaoHu(Lenght, isJcl ? 1 : 0);
    if (lggs != null) Steel.Foreach2(lggs, a => RDel(a, zhx, bhc));
    if(lZhu.LGangJins!=null) Steel.Foreach2(lZhu.LGangJins, a => RDel(a, zhx, bhc));
    if (lZhu.CGangJins != null) Steel.Foreach2(lZhu.CGangJins, a => RDel(a, zhx, bhc));
   }
   #endregion
   base.JoinTJinS();
  }
  /// <summary>
  /// Only a bar whose EX lies past the right face minus 25 is pulled back to the face, less cover
  /// bhc and a step per extra row. For example, zhx 1000, Lenght 500, bhc 30 and Pai 2 with a step
  /// of 25 give EX 1445. A hook is added only if RD is unset and TWanGou returns a positive length.
  /// </summary>
  private void RDel(BeamJin g, double zhx, double bhc)
  {
   if (g.EX > zhx + Lenght - 25)
   {
    g.EX = zhx + Lenght - bhc - (g.Pai - 1)*LiangGC.setting.top_duopai_suojin;
    if (g.RD == null)
    {
     JB_ZJ_B ljb1 = new JB_ZJ_B(g.ZJ.JB, g.ZJ.ZJ);
     double lae = TLaeLen(Lenght, ljb1, true);
     double rq = Lenght - bhc;
     rq -= (g.Pai - 1) * LiangGC.setting.top_duopai_suojin;
     int wgs = TWanGou(ljb1, this, rq, lae, g.Pai,rZhu == null, true);
     if (wgs > 0) g.RD = new int[] { 2, -1, wgs };
    }
   }
  }

  #region 锚距离
  /// <summary>
  /// By default the bar keeps the straight length from TLaeLen. xr replaces that with the room left
  /// inside the support, minus cover and row step, and may set the right hook.
  /// </summary>
  private int Rmao(BeamJin g)
  {
   if (LSettingFunc.isJcl) { return JJmao(g, true, false); }
   JB_ZJ_B jb = new JB_ZJ_B(g.ZJ.JB, g.ZJ.ZJ);
   double lae = TLaeLen(Lenght, jb,rZhu==null);
   double laeLen = lae;
   Action xr = () =>
   {
    laeLen = Lenght - GetLaeBaoHu(Lenght, isJcl ? 1:0);
    laeLen -= (g.Pai - 1)*LiangGC.setting.top_duopai_suojin;
    int rzhuWG = TWanGou(jb, this, laeLen, lae, g.Pai, rZhu == null, true);
    if (rzhuWG > 0) g.RD = new int[] { 2, -1, rzhuWG };
   };
   if (rZhu == null)
   {
    if (LiangGC.setting.LType == BeamStyle.无为 || LiangGC.setting.LType == BeamStyle.回|| (LiangGC.setting.isJichuliang&& !LiangGC.setting.isjclzhimao)) xr();
   }
   else if (g.EX + laeLen > g.EX + Lenght - 25)
   {
    if (rZhu == null || (rZhu != null && !rZhu.IsInDuanMian(new Point2D(g.EY, g.EZ)))) { xr(); }
   }
   // Without a hook, lae_qz_fujia is added only if the result still fits. For example, 400 + 50 <
   // 475 gives 450.
   if (g.RD == null || g.RD.Length == 0)
   {
    int yixi = EString.ToInt(LiangGC.setting.lae_qz_fujia);
    if (laeLen + yixi < Lenght - 25L) laeLen += yixi;
   }
   if (g.Pai == 1)
   {
    LLenMao = (int)Math.Max(LLenMao, laeLen);
   }
   return (int)laeLen;
  }
  /// <summary>
  /// Mirrors Rmao for the left end, using SX, the left neighbour and LD, with a hook direction of 1
  /// instead of -1.
  /// </summary>
  private int Lmao(BeamJin g)
  {
   if (LSettingFunc.isJcl) { return JJmao(g, false, false); }
   JB_ZJ_B jb = new JB_ZJ_B(g.ZJ.JB, g.ZJ.ZJ);
   double laeLen = TLaeLen(Lenght, jb, lZhu == null);
   double lae = laeLen;
   Action xl = () =>
   {
    laeLen = Lenght - GetLaeBaoHu(Lenght, isJcl ? 1 : 0);
    laeLen -= (g.Pai - 1) * LiangGC.setting.top_duopai_suojin;
    int lzhuWg = TWanGou(jb, this, laeLen, lae, g.Pai, lZhu == null,false);
    if (lzhuWg > 0) g.LD = new int[] { 2, 1, lzhuWg };
   };
   if (lZhu == null)
   {
    if (LiangGC.setting.LType == BeamStyle.无为 || LiangGC.setting.LType == BeamStyle.回 ||(LiangGC.setting.isJichuliang&& !LiangGC.setting.isjclzhimao)) xl();
   }
   else if (g.SX - laeLen < g.SX - Lenght + 25)
   {
    if (lZhu == null || (lZhu != null && !lZhu.IsInDuanMian(new Point2D(g.SY, g.SZ)))) { xl(); }
   }
   if (g.LD == null || g.LD.Length == 0)
   {
    int yixi = EString.ToInt(LiangGC.setting.lae_qz_fujia);
    if (laeLen + yixi < Lenght - 25L) laeLen += yixi;
   }
   if (g.Pai == 1)
   {
    RLenMao = (int)Math.Max(RLenMao, laeLen);
   }
   return (int)laeLen;
  }
  #endregion
  #endregion


  #region 下
  #region 连接
  /// <summary>
  /// Bottom bars are joined per span, or, when isDijintongchang is set, across both spans in one
  /// ConnectCross call.
  /// </summary>
  public  override void JoinBJinS()
  {
   List<List<BeamJin>> lggs = null;
   List<List<BeamJin>> rggs = null;

   if (!LiangGC.setting.isDijintongchang)
   {
    // Here rggs holds the left span's bars, so the end trim below applies to them when no right
    // span exists.
    if (lZhu != null)
    {
     rggs = lZhu.BGangJins;
     BeamTool.ConnectCross(rggs, null, lZhu.wbox.X1, lZhu.wbox.X2, 0, 0, RBmao, LBmao);
    }
    if (rZhu != null)
    {
     lggs = rZhu.BGangJins;
     BeamTool.ConnectCross(null, lggs, 0, 0, rZhu.wbox.X1, rZhu.wbox.X2, RBmao, LBmao);
    }
   }
   else
   {
    Box2D wb = new Box2D();
    Box2D yb = new Box2D();
    if (l_Zhu != null)
    {
     lggs = lZhu.BGangJins;
     wb = lZhu.wbox;
    }
    if (r_Zhu != null)
    {
     rggs = rZhu.BGangJins;
     yb = rZhu.wbox;
    }
    BeamTool.ConnectCross(lggs, rggs, wb.X1, wb.X2, yb.X1, yb.X2, RBmao, LBmao);
    // With no right span, the trim is applied to the left span's bars.
    if (r_Zhu == null) rggs = lggs;
   }
   #region 顶墙断
   if (rZhu == null&& rggs!=null)
   {
    double zhx = X;
    // The cover index is the reverse of the top case: 1 unless isJcl is set.
    double bhc = GetLaeBaoHu(Lenght, isJcl ? 0 : 1);
    Steel.Foreach2(rggs, a => BRDel(a, zhx, bhc));
   }
   base.JoinBJinS();
   #endregion
  }
  /// <summary>
  /// Same trim rule as RDel. The bend length rq is passed by reference to BWanGou, which may change
  /// it.
  /// </summary>
  private void BRDel(BeamJin g, double zhx, double bhc)
  {
   if (g.EX > zhx + Lenght - 25)
   {
    g.EX = zhx + Lenght - bhc - (g.Pai - 1)* LiangGC.setting.top_duopai_suojin;
    if (g.RD == null)
    {
     JB_ZJ_B jb = new JB_ZJ_B(g.ZJ.JB, g.ZJ.ZJ);
     double lae = BLaeLen(lZhu, Lenght, jb, lZhu!=null&&lZhu.lZhu==null, true);
     double rq = Lenght - bhc;
     rq -= (g.Pai - 1) * LiangGC.setting.bottom_duopai_suojin;
     LSettingFunc.BWanGou(g, jb, this, ref rq, lae, rZhu != null && rZhu.rZhu == null&&!(g.Pai==1), true);
    }
   }
  }
  #endregion

  #region 锚距离
  /// <summary>
  /// 右下方建立第几排锚距
  /// </summary>
  /// <param name="g"></param>
  /// <returns></returns>
  private int RBmao(BeamJin g)
  {
   if (LSettingFunc.isJcl) { return JJmao(g, true, true); }
   JB_ZJ_B jb = new JB_ZJ_B(g.ZJ.JB, g.ZJ.ZJ);
   double lae = BLaeLen(lZhu, Lenght, jb, lZhu != null && lZhu.lZhu == null, lZhu == null);
   // Reduces to lae > Lenght - 25. A bar that does not fit bends at the face unless its end point
   // lies in rZhu's section; a bar that fits may gain lae_qz_fujia.
   if (g.EX + lae > g.EX + Lenght - 25)
   {
    if (rZhu == null || (rZhu != null && !rZhu.IsInDuanMian(new Point2D(g.EY, g.EZ))))
    {
     double llae = lae;
     lae= Lenght - GetLaeBaoHu(Lenght,isJcl ? 0 : 1)- (g.Pai-1)* LiangGC.setting.bottom_duopai_suojin;
     BWanGou( g,jb, this, ref lae, llae,  rZhu != null && rZhu.rZhu == null && !(g.Pai == 1), true);
    }
   }
   else
   {
    int yixi = EString.ToInt(LiangGC.setting.lae_qz_fujia);
    if (lae + yixi < Lenght - 25L) lae += yixi;
   }
  
   return (int)lae;
  }
  private int LBmao(BeamJin g)
  {
   if (LSettingFunc.isJcl) { return JJmao(g, false, true); }
   JB_ZJ_B jb = new JB_ZJ_B(g.ZJ.JB, g.ZJ.ZJ);
   double lae = BLaeLen(rZhu, Lenght, jb, rZhu != null && rZhu.rZhu == null, rZhu == null);
   // Reduces to lae > Lenght - 25, checked against the left neighbour's section at the bar's start
   // point.
   if (g.SX - lae < g.SX - (Lenght- 25))
   {
    if (lZhu == null || (lZhu != null && !lZhu.IsInDuanMian(new Point2D(g.SY, g.SZ))))
    {
     double llae = lae;
     lae = Lenght - GetLaeBaoHu(Lenght, isJcl ? 0 : 1) - (g.Pai - 1)* LiangGC.setting.bottom_duopai_suojin;
     BWanGou(g, jb, this, ref lae, llae, lZhu != null && lZhu.lZhu == null&&!(g.Pai==1 ),false);
    }
   }
   else
   {
    int yixi = EString.ToInt(LiangGC.setting.lae_qz_fujia);
    if(lae + yixi < Lenght-25L) lae += yixi;
   }
   return (int)lae;
  }

  /// <summary>
  /// isT is true when called from RBmao and LBmao. The base length albs is max(12·d, Lenght/2) for
  /// 集磕 with isT set, for example d 20 and Lenght 500 give 250; otherwise it comes from GetLae. The
  /// hook formula is chosen by LType and isT and evaluated with LEN = albs and D = the diameter.
  /// </summary>
  public int JJmao(BeamJin g, bool isR, bool isT)
  {
   int albs = 0;
   int dlbs = 0;
   int sjx = 0;
   double hhc = 0;
   if (LiangGC.setting.LType == BeamStyle.集磕 && isT)
   {
    albs = (int)Math.Max(12f*g.ZJ.ZJ, Lenght/2);
   }
   else albs = (int)GetLae(g.ZJ,true);
   string dllgs = "";
   if (isT)
   {
    if (LiangGC.setting.LType == BeamStyle.塞撑) dllgs = LiangGC.setting.wangou_t_ctl;
    else if (LiangGC.setting.LType == BeamStyle.集磕) dllgs = LiangGC.setting.wangou_t_jcl;
    else dllgs = LiangGC.setting.wangou_t_jl;
    sjx = LiangGC.setting.bottom_duopai_suojin;
    hhc = GetLaeBaoHu(Lenght,0);
   }
   else
   {
    if (LiangGC.setting.LType == BeamStyle.塞撑) dllgs = LiangGC.setting.wangou_b_ctl;
    else if (LiangGC.setting.LType == BeamStyle.集磕) dllgs = LiangGC.setting.wangou_b_jcl;
    else dllgs = LiangGC.setting.wangou_b_jl;
    sjx = LiangGC.setting.top_duopai_suojin;
    hhc = GetLaeBaoHu(Lenght, 1);
   }
   dlbs = (int)EString.Eval(dllgs.ToLower(), new object[] { "LEN", albs, "D", g.ZJ.ZJ });
   // With a neighbour missing, a straight albs is returned only when it fits and isjclzhimao is
   // set. Otherwise a hook is set and the return is Lenght minus cover minus the row step.
   if(l_Zhu==null||rZhu==null)//悬挑板-直折
   {
    if (Lenght - 25L >= albs&&LiangGC.setting.isjclzhimao) return albs;
    if (isR) g.RD = new int[] { isT?-2:2, -1, dlbs };
    else g.LD = new int[] { isT ? -2 : 2, 1, dlbs };
    return (int)(Lenght - hhc - (g.Pai - 1)*sjx);
   }
   else
   {
    // With both neighbours present, albs is kept if it fits or if the bar point lies in that
    // side's section. Otherwise it hooks as above, with -2 marking isT hooks and -1/1 marking
    // right/left.
    if (Lenght - 25L >= albs) { return albs; }
    else if (isR)
    {
     if (rZhu != null && rZhu.IsInDuanMian(new Point2D(g.SY, g.SZ))) {  return albs; }
     g.RD = new int[] { isT ? -2 : 2, -1, dlbs };
     return (int)(Lenght - hhc - (g.Pai - 1)*sjx);
    }
    else
    {
     if (lZhu!=null&&lZhu.IsInDuanMian(new Point2D(g.EY, g.EZ))) {  return albs; }
     g.LD = new int[] { isT ? -2 : 2, 1, dlbs };
     return (int)(Lenght - hhc - (g.Pai - 1) * sjx);
    }
   }

  }
  #endregion
  #endregion
 }
}
