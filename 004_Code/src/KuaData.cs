/*
 * Models one span of a multi-span beam lying between its left and right supports (lZhu, rZhu) and
 * turns the span's text annotations into bar geometry. The Text and UpText setters parse
 * annotation strings into private fields. The JieMian, YaoJin, GuJin and LaGou properties fall
 * back to the beam-wide annotation LiangGC.Liang.jzbz, or to LSettingFunc tables, when the span
 * has no value of its own. JiSuan must run first, because it parses the layouts of the left,
 * centre and right zones and sets wbox. The top and bottom bars then go through create, join and
 * export passes, each of which ends with the base-class call. Shared state lives in LiangGC: the
 * settings, the running layer maxima, the elevation extents and ListFGX.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using System.Xml.Serialization;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;
using Bamboo;
using Cherry;


using Seltetix;


namespace Code
{
    /// <summary>
    /// Holds per-span state that JiSuan, the bar passes and the XML serializer share. Fields marked
    /// XmlIgnore, such as the bar groups and KNum, are rebuilt at run time and are not saved.
    /// </summary>
    [Serializable]
    public class KuaData : lzCommon
    {
        #region 变量区
        /// <summary>
        /// 第一排设置的架立筋
        /// </summary>
        List<List<JB_ZJ_B>> LeftJZ;
        /// <summary>
        /// 第二排设置的架立筋
        /// </summary>
        List<List<JB_ZJ_B>> CenterJZ;
        /// <summary>
        /// 第三排设置的架立筋
        /// </summary>
        List<List<JB_ZJ_B>> RightJZ;

        /// <summary>
        /// LGangJins, RGangJins and CGangJins are built by CreateTJinS, adjusted by JoinTJinS, then
        /// read and set back to null by GetGangJIng, so they only hold data between those passes.
        /// </summary>
        [XmlIgnore]
        public List<List<BeamJin>> LGangJins;
        [XmlIgnore]
        public List<List<BeamJin>> RGangJins;
        /// <summary>
        /// Built by CreateBJinS, adjusted by JoinBJinS, and set back to null by GetBGJin once its
        /// bars have been copied out.
        /// </summary>
        [XmlIgnore]
        public List<List<BeamJin>> BGangJins;
        [XmlIgnore]
        public List<List<BeamJin>> CGangJins;
        /// <summary>
        /// Span-level value set by the Text setter; read it through the YaoJin property, which
        /// applies the fallbacks.
        /// </summary>
        [XmlIgnore]
        public YaoJin yaoJin;
        [XmlIgnore]
        public Gujing guJin;

        /// <summary>
        /// Span-level section parsed by the Text setter; callers should use JieMian, which may
        /// return the beam-wide section instead.
        /// </summary>
        Jiemian jieMian;


        /// <summary>
        /// Parsed by the UpText setter and scaled by 1000 in MoveZ; a value of 0 leaves the
        /// elevation out of UpText.
        /// </summary>
        double BiaoGao;
        /// <summary>
        /// Top-bar text from UpText; jsl, jsr and jsc use it as a fallback between the support
        /// texts and the beam-wide annotation.
        /// </summary>
        string TJin;
        /// <summary>
        /// Bottom-bar text from Text; when empty, CreateBJinS falls back to the beam-wide
        /// annotation.
        /// </summary>
        string BJin;
        LAGOU laGou;
        /// <summary>
        /// Offset relative to the neighbouring span, stored as entered; MoveY adds the left
        /// neighbour's MoveY to it.
        /// </summary>
        [XmlAttribute]
        /// <summary>
        /// 标高相对相邻梁差
        /// </summary>
        public double movey;

        /// <summary>
        /// Tolerance used by YDJ: a bar end that comes within this distance of a support face
        /// counts as reaching the support.
        /// </summary>
        double gudingbaohu = 25;

        [XmlIgnore]
        /// <summary>
        /// 跨编号_多跨梁所有跨编号是一致的，不需要保存
        /// </summary>
        public uint KNum;
        /// <summary>
        /// 是否为插入的跨
        /// </summary>
        [XmlIgnore]
        public bool isk = false;
        /// <summary>
        /// Accumulates left to right: each span adds its movey to the MoveY of the span before it,
        /// through its left support.
        /// </summary>
        [XmlIgnore]
        /// <summary>
        /// 实际标高，正为向下，与Y相反
        /// </summary>
        public double MoveY
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // With no left support, or no span beyond it, the result is 0 and movey is
                // ignored, so the first span sets the datum.
                if (lZhu == null || lZhu.l_Zhu == null) return 0;
                // Recursive: the neighbour's MoveY reads its own left neighbour in turn, so a
                // chain of N spans costs N nested calls.
                return lZhu.lZhu.MoveY + movey;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { movey = value; }
        }
        /// <summary>
        /// 设定上下钢筋验算时的对象、计算弯钩
        /// </summary>
        [XmlIgnore]
        public Box2D wbox;

        /// <summary>
        /// Backing list for the openings; it stays null until AddLK creates it, and Copy clones
        /// each entry with lk.Copy().
        /// </summary>
        List<LiangKou> liangKou;
        [XmlElement(IsNullable = false)]
        public List<LiangKou> LiangKou
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return liangKou; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { liangKou = value; }
        }

        double bottom;
        [XmlIgnore]
        /// <summary>
        /// 梁底标高，不保存
        /// </summary>
        public double Bottom
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return bottom; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { bottom = value; }
        }

        /// <summary>
        /// Casts the stored l_Zhu with as, so a support that is not a ZhuData reads as null here
        /// even when l_Zhu is set.
        /// </summary>
        [XmlIgnore]
        public ZhuData lZhu
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { if (l_Zhu == null) return null; else return l_Zhu as ZhuData; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { l_Zhu = value; }
        }
        [XmlIgnore]
        public ZhuData rZhu
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { if (r_Zhu == null) return null; else return r_Zhu as ZhuData; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { r_Zhu = value; }
        }

        /// <summary>
        /// 截面，未设置时取集中标注
        /// </summary>
        public Jiemian JieMian
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Chooses between the span's own jieMian and the section in the beam-wide
                // annotation, deciding by jieMian.IsEmpty; Width and Height both come from this
                // result.
                if (jieMian.IsEmpty) return jieMian;
                return LiangGC.Liang.jzbz.lJieMian;
            }
        }
        /// <summary>
        /// 腰筋，未设置时取集中标注或按截面查表
        /// </summary>
        public YaoJin YaoJin
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Checked in order: the span's yaoJin, then the annotation's lYaoJin, then a table
                // keyed on Height and Width.
                if (yaoJin.IsEmpty) return yaoJin;
                if (LiangGC.Liang.jzbz.lYaoJin.IsEmpty) return LiangGC.Liang.jzbz.lYaoJin;
                // The table lookup is the last resort, so a span with no side-bar entry still gets
                // a value derived from its section size.
                return LSettingFunc.GetShangBuPaiTable(Height, Width);
            }
        }
        /// <summary>
        /// 箍筋，未设置时取集中标注或按截面查表
        /// </summary>
        public Gujing GuJin
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // A non-zero ZJ marks a set value: the span's own value wins first, then the
                // beam-wide annotation.
                if (guJin.ZJ != 0) return guJin;
                if (LiangGC.Liang.jzbz.lGuJin.ZJ != 0) return LiangGC.Liang.jzbz.lGuJin;
                // With neither set, a new Gujing is built from the table result for this section's
                // Height and Width.
                return new Gujing(LSettingFunc.GetGujinTable(Height, Width));
            }
        }
        /// <summary>
        /// 拉钩，未设置时取集中标注或按梁宽确定
        /// </summary>
        public LAGOU LaGou
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // After the span and annotation checks, the width decides the result, e.g. Width
                // 300 gives LAGOU(0, 6f, 0u) and Width 400 gives LAGOU(0, 8f, 0u).
                if (laGou.IsEmpty) return laGou;
                if (LiangGC.Liang.jzbz.lLaGou.IsEmpty) return LiangGC.Liang.jzbz.lLaGou;
                if (Width <= 350) return new LAGOU(0, 6f, 0u);
                return new LAGOU(0, 8f, 0u);
            }
        }
        /// <summary>
        /// 标高偏移
        /// </summary>
        public double MoveZ
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                double mz = BiaoGao * 1000;
                // Scales BiaoGao by 1000, e.g. 0.05 becomes 50. When isJcl and jcl_isDiPing are
                // both set and a previous span exists, the bottoms are kept level: with a previous
                // MoveZ of 0, a previous H of 800 and this H of 600, mz becomes -200, so this
                // bottom, -200-600, equals the previous bottom of -800.
                if (LSettingFunc.isJcl && LiangGC.setting.jcl_isDiPing)
                {
                    if (lZhu != null && lZhu.lZhu != null)
                        mz += lZhu.lZhu.MoveZ - lZhu.lZhu.JieMian.H + JieMian.H;
                }
                return mz;
            }
        }
        public double Width
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return JieMian.W; }
        }
        public double Height
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return JieMian.H; }
        }
        /// <summary>
        /// Upper side edge of the section in Y, equal to MoveY.
        /// </summary>
        public double UY
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                double uy = MoveY;
                // Each read also raises LiangGC.Liang.MaxUY, so simply reading this property
                // updates the beam-wide extent.
                LiangGC.Liang.MaxUY = Math.Max(LiangGC.Liang.MaxUY, uy);
                return uy;
            }
        }
        /// <summary>
        /// Lower side edge: MoveY minus Width, e.g. MoveY 0 and Width 300 give -300, so the section
        /// spans DY to DY+Width, which equals UY.
        /// </summary>
        public double DY
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                double dy = MoveY - Width;
                // Each read also lowers LiangGC.Liang.MinDY; GetDuanMian and SetCanZhaoLine both
                // read DY and so update it too.
                LiangGC.Liang.MinDY = Math.Min(LiangGC.Liang.MinDY, dy);
                return dy;
            }
        }
        #endregion

        #region 梁属性设置

        /// <summary>
        /// Builds the text by appending each present item with a bracketed label, then strips every
        /// bracketed run. The items are joined with no separator between them.
        /// </summary>
        [XmlAttribute]
        public string Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string text = "";
                if (jieMian.IsEmpty)
                    text = text + jieMian.ToString() + "(截面)";
                if (!string.IsNullOrEmpty(BJin))
                    text = text + BJin + "(底筋)";
                if (this.guJin.ZJ != 0)
                    text = text + guJin.ToString() + "(箍筋)";
                if (yaoJin.IsEmpty)
                    text = text + yaoJin.ToString() + "(腰筋)";

                if (laGou.IsEmpty)
                    text = text + laGou.ToString() + "(拉钩)";

                // Removes every "(...)" group, including any bracketed part inside BJin or the
                // ToString() results.
                text = new Regex("\\([^\\)]*\\)").Replace(text, "");
                return text;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Compared in upper case against the current Text, so setting the same annotation
                // again does nothing.
                string text = value.ToUpper();
                if (text == Text) return;

                // Sets the static L_JiZhu.isJL flag before constructing the parser, so that the
                // parse follows the current isJichuliang setting.
                L_JiZhu.isJL = LiangGC.setting.isJichuliang;
                L_JiZhu Lj = new L_JiZhu(ref text, false);
                // BJin takes the parser's BJing, or TJing when BJing is empty. Every other field
                // is overwritten, even with empty results.
                BJin = Lj.BJing;
                if (string.IsNullOrEmpty(BJin)) BJin = Lj.TJing;
                jieMian = Lj.Jiemian;
                guJin = Lj.Gujing;
                yaoJin = Lj.YaoJin;
                laGou = Lj.Lagou;
            }
        }
        /// <summary>
        /// Serialized form of the elevation and top-bar text; the setter reads both back.
        /// </summary>
        [XmlAttribute]
        public string UpText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string text = "";
                if (BiaoGao != 0)
                {
                    // A positive value gets a leading "+", and a value without "." gets ".000",
                    // e.g. 2 becomes "+2.000" while 1.5 becomes "+1.5".
                    string Bg = (BiaoGao > 0 ? "+" : "") + BiaoGao;
                    if (Bg.IndexOf(".") < 0) Bg += ".000";
                    text = text + Bg + "(标高)";
                }

                if (!string.IsNullOrEmpty(TJin))
                    text = text + TJin + "(面筋)";

                // Strips the "(标高)" and "(面筋)" labels, and any brackets inside TJin, leaving the
                // elevation directly followed by the top-bar text.
                text = new Regex("\\([^\\)]*\\)").Replace(text, "");
                return text;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                string text = value.ToUpper();
                if (text == UpText) return;

                double biaogao;

                // Both extractions take the same text by ref: the first result becomes TJin, and
                // the second is parsed as BiaoGao, which is 0 when nothing is found.
                string sb = Steel.Extract(5, ref text, true);
                TJin = sb;

                string b = Steel.Extract(15, ref text, true);
                if (!string.IsNullOrEmpty(b))
                    biaogao = b.ToDouble();
                else
                    biaogao = 0;
                BiaoGao = biaogao;
            }
        }
        /// <summary>
        /// 复制跨数据
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public KuaData Copy()
        {
            // Copies the geometry and the support references (the same support objects, not
            // clones), then rebuilds the parsed fields by passing Text and UpText through their
            // setters.
            KuaData kuaData = new KuaData();
            kuaData.Lenght = this.Lenght;
            kuaData.CAD_SP = this.CAD_SP;
            kuaData.CAD_EP = this.CAD_EP;
            kuaData.Layer = this.Layer;
            kuaData.r_Zhu = r_Zhu;
            kuaData.l_Zhu = l_Zhu;
            kuaData.Num = this.Num;
            kuaData.movey = this.movey;
            // The private annotation fields are restored by re-parsing through the setters. KNum,
            // isk, wbox and the computed bar groups keep the defaults of a new object.
            kuaData.Text = Text;
            kuaData.UpText = UpText;
            // Openings are cloned entry by entry, so editing the copy's LiangKou list does not
            // change this span's list.
            if (this.LiangKou != null && LiangKou.Count > 0)
                kuaData.LiangKou = LiangKou.Select((lk) => lk.Copy()).ToList();
            return kuaData;
        }
        #endregion


        #region 构造区

        /// <summary>
        /// 生成KuaData，根据传入参数确认类型
        /// </summary>
        /// <param name="length"></param>
        /// <param name="uptxt"></param>
        /// <param name="bttxt"></param>
        /// <param name="num"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public KuaData(long length, string uptxt, string bttxt, uint num)
        {
            // The three layout lists start empty so that maxceng can read their Count even if
            // JiSuan fails part way.
            LeftJZ = new List<List<JB_ZJ_B>>();
            CenterJZ = new List<List<JB_ZJ_B>>();
            RightJZ = new List<List<JB_ZJ_B>>();

            LGangJins = null;
            RGangJins = null;
            BGangJins = null;
            CGangJins = null;

            movey = 0;
            gudingbaohu = 25;
            KNum = 0;
            isk = false;

            Lenght = length;
            // Text and UpText are assigned through their setters, so the constructor parses both
            // annotations; a null or empty input becomes "".
            Text = string.IsNullOrEmpty(bttxt) ? "" : bttxt.ToUpper();

            UpText = string.IsNullOrEmpty(uptxt) ? "" : uptxt.ToUpper();

            Num = num;
        }
        /// <summary>
        /// Xml序列化要求的默认构造函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public KuaData()
        {
            // Same field setup as the full constructor, without parsing any annotation.
            LeftJZ = new List<List<JB_ZJ_B>>();
            CenterJZ = new List<List<JB_ZJ_B>>();
            RightJZ = new List<List<JB_ZJ_B>>();
            LGangJins = null;
            RGangJins = null;
            BGangJins = null;
            CGangJins = null;
            movey = 0;
            gudingbaohu = 25;
            KNum = 0;
            isk = false;
        }
        #endregion
   
        #region 设置区
        /// <summary>
        /// 是否在断面内
        /// </summary>
        /// <param name="p">z,y</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsInDuanMian(Point2D p)
        {
            if (this == null) return false;
            // Tests the point, given as (y, z), against the rectangle from GetDuanMian, so it
            // depends on the current MoveZ, DY and Height.
            return GetDuanMian().Intersection(p);
        }
        /// <summary>
        /// 获取断面范围
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Box2D GetDuanMian()
        {
            double mz = MoveZ;
            // Rectangle spanning DY to DY+Width and MoveZ-Height to MoveZ. JiSuan stores this box
            // in wbox for the bar passes.
            return new Box2D(DY, mz - Height, DY + Width, mz);
        }
        /// <summary>
        /// 是否设置辅助线
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SetCanZhaoLine(Line2D line)
        {
            // A span whose CAD_SP is at the origin returns true at once without adding a line.
            if (CAD_SP.X == 0 && CAD_SP.Y == 0) return true;
            Line2D s_line = new Line2D(CAD_SP, CAD_EP);
            // A parallel line has no usable crossing point, so it is rejected.
            if (line.Parallel(s_line, 0)) return false;
            // The segment is lengthened by each support's Lenght, so a line that crosses within a
            // support still counts.
            if (lZhu != null) s_line.YanSpt(lZhu.Lenght);
            if (rZhu != null) s_line.YanEpt(rZhu.Lenght);
            var pt = s_line.IntersectPt(line);
            // Returns false when the crossing lies outside the lengthened segment.
            if (!s_line.Contains(pt, 0)) return false;

            // Converts the crossing point to a position along the beam: X plus its distance from
            // CAD_SP, e.g. X 2000 and a distance of 1500 place the guide line at 3500.
            VECTOR3D vCenter = new VECTOR3D(CAD_SP.X - pt.X, CAD_SP.Y - pt.Y, 0);
            // The line's lower end sits gjin_jianju*10 below DY. Adding it to the shared
            // LiangGC.ListFGX is the effect the caller relies on.
            LiangLine FG = new LiangLine(X + vCenter.Length, UY, DY - LiangGC.setting.gjin_jianju * 10);
            LiangGC.ListFGX.Add(FG);
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SetCanZhaoLine(double LX)
        {  
            // The range is open at X and closed at X+Lenght, e.g. with X 1000 and Lenght 6000, LX
            // 1000 is rejected and 7000 is accepted.
            if (LX > X && LX <= X + Lenght)
            {
                LiangLine FG = new LiangLine(LX, UY, DY - LiangGC.setting.gjin_jianju * 10);
                LiangGC.ListFGX.Add(FG);
                return true;
            }
            return false;
        }

        #endregion

        /// <summary>
        /// 计算所有架立钢筋内容
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool JiSuan()
        {
            // Resets the three layouts so that a second run does not keep the results of an
            // earlier one.
            LeftJZ = new List<List<JB_ZJ_B>>();
            CenterJZ = new List<List<JB_ZJ_B>>();
            RightJZ = new List<List<JB_ZJ_B>>();

            LiangData Doc = LiangGC.Liang;
            JiZhongBiaoZhu jzbz = Doc.jzbz;
            if (!JieMian.IsEmpty && !jzbz.lJieMian.IsEmpty)
            {
                MessageBox.Show(string.Format("第{0}跨截面信息为空！", Num), "错误提示");
                return false;
            }
            // wbox is set here, and CreateTJinS and CreateBJinS read it, so JiSuan must run before
            // them.
            wbox = this.GetDuanMian();
            // Each zone is parsed only when its support exists: left needs lZhu, right needs rZhu,
            // and centre needs both. The first failure returns false and skips maxceng.
            if (lZhu != null && !jsl(Doc, LSettingFunc.isJcl)) return false;
            if (rZhu !=null && !jsr(Doc, LSettingFunc.isJcl)) return false;

            if (rZhu != null && lZhu != null && !jsc(Doc,LSettingFunc.isJcl)) return false;
            // Runs only after every required zone has parsed.
            maxceng();
            return true;

        }
        /// <summary>
        /// 先计算左侧的理论值
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool jsl(LiangData Doc, bool isJL)
        {
            // Takes the text in priority order and stops at the first non-empty one.
            string txt = lZhu.UpLtxt;
            if (lZhu != null && rZhu != null)
            {
                // With both supports: the left support's UpLtxt, then its UpRtxt, then the span's
                // TJin, then the annotation, whose lDownGJ is used for isJL and lUpGJ otherwise.
                if (string.IsNullOrEmpty(txt)) txt = lZhu.UpRtxt;
                if (string.IsNullOrEmpty(txt)) txt = TJin;
                if (string.IsNullOrEmpty(txt)) txt = isJL ? Doc.jzbz.lDownGJ : Doc.jzbz.lUpGJ;
                if (!string.IsNullOrEmpty(txt))
                    LeftJZ = Steel.Extract(6, ref txt, false);
            }
            else
            {
                // With only the left support, TJin is tried before the support's UpRtxt.
                if (string.IsNullOrEmpty(txt)) txt = TJin;
                if (string.IsNullOrEmpty(txt)) txt = lZhu.UpRtxt;
                if (string.IsNullOrEmpty(txt)) txt = isJL ? Doc.jzbz.lDownGJ : Doc.jzbz.lUpGJ;
                if (!string.IsNullOrEmpty(txt))
                    LeftJZ = Steel.Extract(6, ref txt, false);
            }

            // If nothing parsed, a message box is shown and false is returned, which stops JiSuan.
            if (LeftJZ == null || LeftJZ.Count == 0)
            {
                MessageBox.Show(string.Format(
                    "阁下请注意！\r\n" +
                    "\t您没有对目标大梁进行架立筋的设置，\r\n" +
                    "\tZJ将为您弥补这个错误，为您设置一个默认值：\r\n" +
                    (LiangGC.setting.isJichuliang ? "\t2C12" : "\t4C12"), Num), "提示"
                );
                return false;
            }
            return true;
        }

        /// <summary>
        /// 再计算右边的
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool jsr(LiangData Doc,bool isJL)
        {
            string txt = "";
            // Mirrors jsl: it starts from the right support's UpRtxt and falls back to its UpLtxt,
            // TJin and the annotation in the same way.
            txt = rZhu.UpRtxt;
            if (lZhu != null && rZhu != null)
            {
                if (string.IsNullOrEmpty(txt)) txt = rZhu.UpLtxt;
                if (string.IsNullOrEmpty(txt)) txt = TJin;
                if (string.IsNullOrEmpty(txt)) txt = isJL ? Doc.jzbz.lDownGJ : Doc.jzbz.lUpGJ;
                if (!string.IsNullOrEmpty(txt))
                    RightJZ = Steel.Extract(6, ref txt, false);
            }
            else
            {
                // With only the right support, TJin comes before the support's UpLtxt.
                if (string.IsNullOrEmpty(txt)) txt = TJin;
                if (string.IsNullOrEmpty(txt)) txt = rZhu.UpLtxt;
                if (string.IsNullOrEmpty(txt)) txt = isJL ? Doc.jzbz.lDownGJ : Doc.jzbz.lUpGJ;
                if (!string.IsNullOrEmpty(txt))
                    RightJZ = Steel.Extract(6, ref txt, false);
            }

            if (RightJZ == null || RightJZ.Count == 0)
            {
                MessageBox.Show(string.Format(
                    "阁下请注意！\r\n" +
                    "\t您没有对目标大梁进行架立筋的设置，\r\n" +
                    "\tZJ将为您弥补这个错误，为您设置一个默认值：\r\n" +
                    (LiangGC.setting.isJichuliang ? "\t2C12" : "\t4C12"), Num), "提示"
                );
                return false;
            }
            return true;
        }

        /// <summary>
        /// 再计算中间的
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool jsc(LiangData Doc, bool isJL)
        {
            string txt = "";

            // The centre zone uses no support text: it takes TJin, then the annotation chosen by
            // isJL.
            if (string.IsNullOrEmpty(txt)) txt = TJin;
            if (string.IsNullOrEmpty(txt)) txt = isJL ? Doc.jzbz.lDownGJ : Doc.jzbz.lUpGJ;
            if (!string.IsNullOrEmpty(txt))
                CenterJZ = Steel.Extract(6, ref txt, false);

            if (CenterJZ == null || CenterJZ.Count == 0)
            {
                MessageBox.Show(string.Format(
                    "阁下请注意！\r\n" +
                    "\t您没有对目标大梁进行架立筋的设置，\r\n" +
                    "\tZJ将为您弥补这个错误，为您设置一个默认值：\r\n" +
                    (LiangGC.setting.isJichuliang ? "\t2C20" : "\t4C20"), Num), "提示"
                );
                return false;
            }
            return true;
        }

        /// <summary>
        /// 计算最大值
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void maxceng()
        {
            // Raises the shared row maximum with the larger count from the three zones: XiaBuMax
            // when isJcl is set, ShangBuMax otherwise. CreateBJinS updates the other maximum.
            if (LSettingFunc.isJcl)
            {
                LiangGC.Liang.XiaBuMax = Math.Max(LiangGC.Liang.XiaBuMax, LeftJZ.Count);
                LiangGC.Liang.XiaBuMax = Math.Max(LiangGC.Liang.XiaBuMax, CenterJZ.Count);
                LiangGC.Liang.XiaBuMax = Math.Max(LiangGC.Liang.XiaBuMax, RightJZ.Count);
            }
            else
            {
                LiangGC.Liang.ShangBuMax = Math.Max(LiangGC.Liang.ShangBuMax, LeftJZ.Count);
                LiangGC.Liang.ShangBuMax = Math.Max(LiangGC.Liang.ShangBuMax, CenterJZ.Count);
                LiangGC.Liang.ShangBuMax = Math.Max(LiangGC.Liang.ShangBuMax, RightJZ.Count);
            }

        }

        #region 钢筋计算方法
        #region 洞口
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddLK(double x, double width, SL_JB_ZJ SJZ)
        {
            // Openings narrower than 50 or wider than half the span are ignored without any
            // message.
            if (width < 50 || width > Lenght / 2) return;
            if (this.LiangKou == null) this.LiangKou = new List<LiangKou>();
            // The angle starts at 45. With bottom_jiaodutype 1 it becomes 60 when Height exceeds
            // 800, e.g. 900, and with type 2 it is always 60; any other type keeps 45.
            int JiaoDu = 45;
            bool isDiao = SJZ.ZJ > 0;
            double height = LSettingFunc.GetLiangKou(Height, 1);
            double ll = Height;

            switch (LiangGC.setting.bottom_jiaodutype)
            {
                case 1:
                    if (ll > 800)
                    {
                        JiaoDu = 60;
                    }
                    break;
                case 2:
                    JiaoDu = 60;
                    break;
            }
            // The larger of the two GuJin spacings is mapped through GetDiaojinGJGS to the count
            // passed to the opening.
            int GSInow = Math.Max(this.GuJin.JJ, this.GuJin.JJ2);
            int GS = LSettingFunc.GetDiaojinGJGS(GSInow);
          
            // An SJZ.ZJ above zero makes the opening an IsDiao one; its label is "D" followed by
            // the span Num.
            LiangKou lk = new LiangKou(SJZ, x, width, JiaoDu, height, LSettingFunc.GetLiangKou(SJZ.ZJ, 0), "D" + Num, isDiao, false, GS) ;
            this.LiangKou.Add(lk);
        }

        /// <summary>
        /// 计算所有孔的弯勾距离
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void calcLK()
        {
            // Recomputes the heights and angles after the section or settings change, for example
            // after a new Text.
            if (this.LiangKou == null || this.LiangKou.Count == 0) return;

            var height = LSettingFunc.GetLiangKou(Height, 1);
            double ll = Height;
            
            for (var i = 0; i < this.LiangKou.Count; i++)
            {
                var lk = this.LiangKou[i];
                lk.Height = height;
                // Only IsDiao openings have their angle reset, using the same 45/60 rule as AddLK;
                // every opening gets the new height.
                if(lk.IsDiao){
                    lk.JiaoDu = 45;
                    switch (LiangGC.setting.bottom_jiaodutype)
                    {
                        case 1:
                            if (ll > 800) lk.JiaoDu = 60;
                            break;
                        case 2:
                            lk.JiaoDu = 60;
                            break;
                    }
                    
                    this.LiangKou[i] = lk;
                }
            }
        }
        #endregion
        //计算钢筋的方法
        #region 腰筋
        /// <summary>
        /// 腰筋计算
        /// </summary>
        /// <param name="jzbz"></param>
        /// <param name="gs"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetYaoJin(JiZhongBiaoZhu jzbz, List<GangJin> gs)
        {
            YaoJin yj = this.YaoJin;
            // A ZJ of 0 means there is nothing to place, so no bars are added.
            if (yj.ZJ == 0) return;
            JB_ZJ_B SJZ = new JB_ZJ_B(yj.JB, yj.ZJ, false);

            // gjyw is the GuJin cover for this width plus the GuJin diameter, and it sets how far
            // the bars sit in from each face.
            double gjyw = LSettingFunc.GuJinBaoHu(Width, true) + this.GuJin.ZJ;
            // LY is inside the UY face and RY inside the DY face, each pulled in by gjyw plus
            // gujinzj_zjbj.
            double LY = this.UY - gjyw - LiangGC.setting.gujinzj_zjbj;
            double RY = this.DY + gjyw + LiangGC.setting.gujinzj_zjbj;
            // bugao is a depth taken off the top for this height and bar type, and MZ is the
            // starting level below MoveZ.
            double bugao = LSettingFunc.GetYaoJinBanHou(Height, yj.JB.ToString()+ yj.ZJ.ToString());
            double MZ = MoveZ - bugao;
            double MX = X;
            double MX1 = MX + Lenght;
            //左梁长度     ,右梁长度                 
            double ll = LSettingFunc.YLaeLen(this.lZhu, SJZ, yj);
            
            // ll and rl lengthen each bar into the left and right supports, giving the initial SX
            // = X - ll and EX = X + Lenght + rl.
            double rl = LSettingFunc.YLaeLen( this.rZhu, SJZ, yj);
           
            //是否是偏锚或者定螺
            double wangou = LSettingFunc.YWanGou(this, SJZ);
            //避免偏锚
            double lastWanGou = bugao > 0 ? gjyw : 2 * gjyw;
            int ccCount = 0;
            // The remaining free height decides the count: with Height 600, gjyw 40 and bugao 0,
            // the free height is 600-80 = 520.
            lastWanGou = Height - lastWanGou - bugao;
            // With JJ 0, the count is SL/2 bars per side. Otherwise, with JJ 200, Round(520/200 -
            // 0.85) = Round(1.75) = 2.
            if (yj.JJ == 0) ccCount = yj.SL / 2;
            else ccCount = (int)Math.Round(lastWanGou / yj.JJ - 0.85);
            // Splits the free height into count+1 equal gaps, e.g. 520/3 ≈ 173.3, so the bars sit
            // at MZ-173.3 and MZ-346.7.
            lastWanGou /= ccCount + 1;

            //标高相同或者没有左侧数据
            bool zgx = false;
            // Spans whose MoveY or MoveZ differs from the previous span's are never merged, even
            // when isYaojintongchang is set.
            if (this.lZhu != null && this.lZhu.lZhu != null)
            {
                zgx = this.lZhu.lZhu.MoveY != this.MoveY;
                if (!zgx) zgx = this.lZhu.lZhu.MoveZ != this.MoveZ;
            }
            //中间的根数
            for (int i = 0; i < ccCount; i++)
            {
                // Each level gets one bar on each side, up at LY and down at RY, with CNum set to
                // the level index i.
                GangJin up = new GangJin(SJZ, MX - ll, MX1 + rl);
                GangJin down = new GangJin(SJZ, MX - ll, MX1 + rl);

                //////////////////////////////////////////////////////////////////////////
                up.Layer = "T-S";
                up.Y1 = LY;
                up.Y2 = LY;
                up.Z = MZ - lastWanGou * (i + 1);
                up.Z1 = up.Z;
                up.CengShu = 1;
                up.YaoJinType = 1;
                up.Color = Color3ub.RoyalBlue;
                up.Num = Num;
                up.CNum = (uint)i;



                //////////////////////////////////////////////////////////////////////////
                down.Layer = "T-X";
                down.Y1 = RY;
                down.Y2 = RY;
                down.Z = MZ - lastWanGou * (i + 1);
                down.Z1 = down.Z;
                down.YaoJinType = 2;
                down.CengShu = 1;
                down.Color = Color3ub.RoyalBlue;      
                down.CNum = (uint)i;
                down.Num = Num;

                // Trims both bar ends against the supports before GJPS records the end points,
                // because yjbijiao compares those end points.
                YDJ(up, wangou);
                YDJ(down, wangou);

                //////////////////////////////////////////////////////////////////////////
                down.GJPS.Add(new JinPoint(down.SX, down.Y1, down.Z));
                down.GJPS.Add(new JinPoint(down.EX, down.Y1, down.Z));
                up.GJPS.Add(new JinPoint(up.SX, up.Y1, up.Z));
                up.GJPS.Add(new JinPoint(up.EX, up.Y1, up.Z));

                //一排合并时使用如下语句              
                if (LiangGC.setting.isYaojintongchang && !zgx)
                {
                    // Tries to continue a bar from the previous span instead of adding a new one.
                    yjbijiao(gs, up);
                    yjbijiao(gs, down);

                }
                else
                {
                    // Without merging, every bar is added on its own.
                    gs.Add(up);
                    gs.Add(down);
                }
            }
        }

        /// <summary>
        /// 腰筋两端锚固
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void YDJ(GangJin ngj, double wanGou)
        {
            // With no right support, the bar stops tiaoliang_baohuceng short of the span end.
            if (rZhu == null)
                ngj.EX = X + Lenght - LiangGC.setting.tiaoliang_baohuceng;
            else
            {
                // rx is the far face of the right support, and rKua is the span beyond it.
                KuaData rKua = rZhu.rZhu;
                double rx = rZhu.X + rZhu.Lenght;
                bool rOut;
                // When the next span differs in offset, elevation or width, the bar has to reach
                // near rx and fall outside that span's section to count as ending. Otherwise,
                // having no next span also counts as outside.
                if (rKua != null && (rKua.MoveY != MoveY || MoveZ != rKua.MoveZ || rKua.Width != Width))
                    rOut = ngj.EX > rx - gudingbaohu && !rKua.IsInDuanMian(new Point2D(ngj.Y1, ngj.Z, 0));
                else
                    rOut = (rKua == null || !rKua.IsInDuanMian(new Point2D(ngj.Y1, ngj.Z, 0))) && ngj.EX > rx - gudingbaohu;
                if (rOut)
                {
                    // An ending bar is cut back by the support cover, and unless isJcl is set, a
                    // positive wanGou adds an end hook.
                    ngj.EX = rx - LSettingFunc.GetLaeBaoHu(rZhu.Lenght, 1);
                    if (!LSettingFunc.isJcl && wanGou > 0)
                        ngj.ELen = new long[] { -2, -1, (long)wanGou };
                }
            }

            // The left end uses the same rules with lZhu, lx and lKua.
            if (lZhu == null)
                ngj.SX = X + LiangGC.setting.tiaoliang_baohuceng;
            else
            {
                KuaData lKua = lZhu.lZhu;
                double lx = lZhu.X;
                bool lOut;
                if (lKua != null && (lKua.MoveY != MoveY || MoveZ != lKua.MoveZ || lKua.Width != Width))
                    lOut = ngj.SX < lx + gudingbaohu && !lKua.IsInDuanMian(new Point2D(ngj.Y1, ngj.Z, 0));
                else
                    lOut = (lKua == null || !lKua.IsInDuanMian(new Point2D(ngj.Y1, ngj.Z, 0))) && ngj.SX < lx + gudingbaohu;
                if (lOut)
                {
                    ngj.SX = lx + LSettingFunc.GetLaeBaoHu(lZhu.Lenght, 1);
                    // With no hook, or with isJcl, the method returns here and also skips the
                    // lae_qz_fujia extensions below.
                    if (wanGou == 0 || LSettingFunc.isJcl) return;
                    if (wanGou > 0)
                        ngj.SLen = new long[] { -2, 1, (long)wanGou };
                }
            }

            // An end with no hook may be lengthened by lae_qz_fujia, but only if it then stays at
            // least 25 inside the support.
            if (ngj.sLenCount == 0 && lZhu != null)
            {
                // e.g. with a support Lenght of 500 and SX already 300 inside it, an extra 150
                // gives 450 ≤ 475, so it is applied.
                if (X - ngj.SX + EString.ToInt(LiangGC.setting.lae_qz_fujia) <= lZhu.Lenght - 25)
                    ngj.SX -= EString.ToInt(LiangGC.setting.lae_qz_fujia);
            }
            if (ngj.eLenCount == 0 && rZhu != null)
            {
                if (ngj.EX - X - Lenght + EString.ToInt(LiangGC.setting.lae_qz_fujia) <= rZhu.Lenght - 25)
                    ngj.EX += EString.ToInt(LiangGC.setting.lae_qz_fujia);
            }
        }

        /// <summary>
        /// 与已有腰筋比较，能连接的合并
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void yjbijiao(List<GangJin> gs, GangJin ngj)
        {
            bool isAdd = true;
            Point3D rl = new Point3D(ngj.SX, ngj.Y1, ngj.Z);
            // Searches the earlier bars for one whose end can be joined to this bar's start.
            for (int i = 0; i < gs.Count; i++)
            {
                GangJin ur = gs[i];
                // The match window is 30 on each side, and the test is strict, so an offset of
                // exactly 30 does not match.
                double a = 30;
                Point3D l = new Point3D(ur.EX, ur.Y1, ur.Z);
                // The earlier bar's end (EX, Y1, Z) must lie within the window of the new bar's
                // start, with the same JB and ZJ.
                if (l.Y - a < rl.Y && l.Y + a > rl.Y && l.Z - a < rl.Z && l.Z + a > rl.Z &&
                    ur.FristSJZ.JB == ngj.FristSJZ.JB && ngj.FristSJZ.ZJ == ur.FristSJZ.ZJ)
                {
                    // Only the bar of the directly preceding span, where Num is one less, is
                    // joined; equal EX values are skipped.
                    if (ngj.EX != ur.EX && ur.Num + 1 == ngj.Num)
                    {
                        // The joined bar takes the new end, its end hook when the end type
                        // differs, and its second GJPS point.
                        ur.EX = ngj.EX;
                        if (!(ngj.GetDuanBuType(true) == ur.GetDuanBuType(true)))
                            ur.ELen = ngj.ELen;
                        ur.GJPS[1] = ngj.GJPS[1];
                        gs[i] = ur;
                        isAdd = false;
                        ur.Num += 1;
                        break;
                    }
                }
            }
            // If nothing matched, the new bar is kept as a separate bar.
            if (isAdd)
            {
                gs.Add(ngj);
            }
        }
        #endregion 腰筋

        #region  梁上部钢筋计算
        /// <summary>
        /// 计算上钢筋
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void CreateTJinS()
        {
            // gjYg is the side inset, half the width not used by the GuJin setting, and gjYd is
            // the matching vertical inset plus gujinzj_zjbj.
            double gjYg = (Width - LSettingFunc.GetGuJinSet(0, Width)) / 2;
            double gjYd = (Height - LSettingFunc.GetGuJinSet(1, Height)) / 2 + LiangGC.setting.gujinzj_zjbj;
            // lY and rY bound the bar positions across wbox, so wbox must already be set by
            // JiSuan.
            double lY = wbox.X1 + gjYg + LiangGC.setting.gujinzj_zjbj;
            double rY = wbox.X2 - gjYg - LiangGC.setting.gujinzj_zjbj;//左右Y值
            // A section too narrow or too short for the insets gets no top bars of its own, only
            // the base-class pass.
            if (rY - lY < 1) { base.CreateTJinS(); return; }
            if (Width <= gjYg * 2 || Height <= gjYd * 2) { base.CreateTJinS(); return; }
            // Foundation beams place the top layout near wbox.Y1 and other beams near wbox.Y2; the
            // -5 applies only to the latter.
            double zd = LiangGC.setting.isJichuliang ? (wbox.Y1 + gjYd) : (wbox.Y2 - gjYd - 5);//箍筋的高

            // Clears the previous groups so that a missing support leaves its group null.
            LGangJins = null;
            CGangJins = null;
            RGangJins = null;
            double MX = X;
            double MX1 = MX + Lenght;
            // The two branches differ only in the last argument, which works out to isJichuliang
            // && LType != Special.
            if (LiangGC.setting.LType == BeamStyle.Special||!LiangGC.setting.isJichuliang)
            {
                // The left group starts at X and extends into the span by LYanShen, and the right
                // group starts at X+Lenght and extends back by RYanShen.
                if (l_Zhu != null)
                    LGangJins =BeamTool.CreateTJinS( LeftJZ, lY, rY, zd, MX, MX, null, i => LYanShen(i), false);
                if (r_Zhu != null)
                    RGangJins = BeamTool.CreateTJinS(RightJZ, lY, rY, zd, MX1, MX1, i => RYanShen(i), null , false);

                // The centre group runs over the whole span and only exists when both supports are
                // present.
                if (l_Zhu != null && r_Zhu != null)
                      CGangJins = BeamTool.CreateTJinS(CenterJZ, lY, rY, zd, MX, MX1, null, null, false);

            }
            else
            {
                if (l_Zhu != null)
                {
                    LGangJins = BeamTool.CreateTJinS(LeftJZ, lY, rY, zd, MX, MX, null, i => LYanShen(i), LiangGC.setting.isJichuliang);
                }
                if (r_Zhu != null)
                {
                    RGangJins = BeamTool.CreateTJinS(RightJZ, lY, rY, zd, MX1, MX1, i => RYanShen(i), null, LiangGC.setting.isJichuliang);
                }

                if (l_Zhu != null && r_Zhu != null)//双跨以上则用中间的筋
                {
                    CGangJins =BeamTool.CreateTJinS(CenterJZ, lY, rY, zd, MX, MX1, null, null, LiangGC.setting.isJichuliang);
                }
            }
            base.CreateTJinS();
        }
        /// <summary>
        /// 连接上钢筋
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void JoinTJinS()
        {
            //双跨的话用中间跨的钢筋进行连接
            if (lZhu != null && rZhu != null) BeamTool.ConnectCentral(LGangJins, CGangJins, RGangJins, wbox.X1, wbox.X2, Dajie);
            // Before this, when both supports exist, ConnectCentral joins the left, centre and
            // right groups, using Dajie for overlap lengths. When the left support is missing, the
            // right group reaches the free end, so its start is finished by Ltiao.
            if (lZhu == null && RGangJins != null && RGangJins.Count > 0)
            {
                // xs comes from the number of bars in the first row and GuJin.ZI; first-row bars
                // whose index is in xs get jtiao instead of tiao.
                var xs = BeamTool.GetIntS2(RGangJins[0].Count, GuJin.ZI);
                Steel.Foreach2(RGangJins,(g,i)=>Ltiao(g, g.Pai == 1 && xs.Contains(i)));
            }
            // With no right support, the left group's end is finished by Rtiao.
            if (rZhu == null && LGangJins != null && LGangJins.Count > 0)
            {
                var xs = BeamTool.GetIntS2(LGangJins[0].Count, GuJin.ZI);
                Steel.Foreach2(LGangJins, (g, i) => Rtiao(g, g.Pai == 1 && xs.Contains(i)));
            }
            //删除左侧的底部钢筋长度
            if (lZhu != null && lZhu.lZhu == null)
            {
                // On the first span, bars that reach into the first support are trimmed to its
                // cover.
                var zhux = FistBeam.X;
                // Top bars use cover type 1 when isJcl is set and 0 otherwise, the opposite of the
                // bottom bars in JoinBJinS.
                var bhc = LSettingFunc.GetLaeBaoHu(FistBeam.Lenght, LSettingFunc.isJcl ? 1 : 0);
                if (LGangJins != null)
                    Steel.Foreach2(LGangJins, g => LDel(g, zhux, bhc));
                if (CGangJins != null)
                    Steel.Foreach2(CGangJins, g => LDel(g, zhux, bhc));
                if(RGangJins!=null) 
                    Steel.Foreach2(RGangJins, g => LDel(g, zhux, bhc));
            }
            base.JoinTJinS();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LDel(BeamJin g, double zhx, double bhc)
        {
            // Only bars that start before the support face plus 25 are moved.
            if (g.SX < zhx + 25)
            {
                // The start is set to the cover, with each row after the first stepped in by
                // top_duopai_suojin, e.g. Pai 2 adds one step.
                g.SX = zhx + bhc + (g.Pai - 1) * LiangGC.setting.top_duopai_suojin;
                // A bar that already has a start hook keeps it; otherwise a hook {2, 1, wangou} is
                // added only when TWanGou returns a positive value.
                if (g.LD == null)
                {
                    JB_ZJ_B zj = new JB_ZJ_B(g.ZJ.JB, g.ZJ.ZJ, false);
                    double llen = LSettingFunc.TLaeLen(lZhu.Lenght, zj, lZhu == null);
                    //正常的长度
                    double zclen = lZhu.Lenght - bhc;
                    //二排以上减去序号
                    zclen -= (g.Pai - 1) * LiangGC.setting.top_duopai_suojin;
                    int wangou = LSettingFunc.TWanGou(zj, lZhu, zclen, llen, g.Pai, lZhu == null, false);
                    if (wangou > 0) g.LD = new int[] { 2, 1, wangou };
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void GetGangJIng(List<GangJin> js)
        {
            double MX = X;
            double MX1 = MX + Lenght;
            // Converts each BeamJin once: Tg is set to 5 so a bar reached from more than one group
            // is not added twice.
            Action<BeamJin> ISJ = (g) =>
             {
                 if (g.Tg != 5)
                 {
                     g.Tg = 5;
                     GangJin sk = new GangJin(g);
                     js.Add(sk);
                     // For foundation beams, the first entry of SLen and ELen is negated on the
                     // copy.
                     if (LiangGC.setting.isJichuliang)
                     {
                         if (sk.SLen != null)
                             sk.SLen[0] *= -1;
                         if (sk.ELen != null)
                             sk.ELen[0] *= -1;
                         // Bars with an open end, a hook, or an end outside X..X+Lenght get the
                         // highlight colour, varying between odd and even Pai, and a different
                         // layer from the plain bars.
                         if (!g.SB || !g.EB || g.LD != null || g.RD != null || g.SX < MX || g.EX > MX1)
                         {
                             sk.Color = g.Pai % 2 == 1 ? Color3ub.Orange : Color3ub.OrangeRed;
                             sk.Layer = "T-C";
                         }
                         else
                         {
                             sk.Layer = "T-S";
                             sk.Color = new Color3ub(238, 121, 159);
                         }
                     }
                     else
                     {
                         if (!g.SB || !g.EB || g.LD != null || g.RD != null || g.SX < MX || g.EX > MX1)
                         {
                             sk.Color = g.Pai % 2 == 1 ? Color3ub.Magenta : Color3ub.OrangeRed;
                             sk.Layer = "T-S";
                         }
                         else
                         {
                             sk.Layer = "T-SA";
                             sk.Color = new Color3ub(238, 121, 159);
                         }
                     }

                 }

             };
            // All three groups are exported, and each shared bar is added only once thanks to the
            // Tg check.
            if (LGangJins != null)
                Steel.Foreach2(LGangJins, g => ISJ(g));
            if (CGangJins != null)
                Steel.Foreach2(CGangJins, g => ISJ(g));
            if (RGangJins != null)
                Steel.Foreach2(RGangJins, g => ISJ(g));
             // Clearing the groups means a second call exports nothing more from this span until
             // CreateTJinS runs again.
             LGangJins = null;
            CGangJins = null;
            RGangJins = null;
            base.GetGangJIng(js);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private int LYanShen(BeamJin g)
        {
            // With no right support, the left group covers the whole span, which lets JoinTJinS
            // use it for the free end.
            if (r_Zhu == null) return (int)Lenght;
            if(LSettingFunc.isJcl)
            {
                // Pai is capped at 3 for the length table, so rows 3 and above share one length.
                int lens = (int)LSettingFunc.GetLiangYanShenChangDu(g.Pai > 3 ? 3 : g.Pai, lZhu.MaxLenght, Lenght, Width, Height, new JB_ZJ_B(g.ZJ.JB, g.ZJ.ZJ, false));
                // When the span past the right support is the last one, the length is at least
                // that span's Lenght.
                if (r_Zhu != null && r_Zhu.r_Zhu != null && r_Zhu.r_Zhu.r_Zhu == null)
                {
                    lens = (int)Math.Max((long)lens, r_Zhu.r_Zhu.Lenght);
                }
                return lens;
            }
            else
            {
                // For U beams with isLbianYanshen5 on the first span, the length is 0.2*Lenght,
                // e.g. 6000 gives 1200.
                if (LiangGC.setting.LType == BeamStyle.U && LiangGC.setting.isLbianYanshen5 && l_Zhu.l_Zhu == null)
                {
                    return (int)(Lenght * 0.2);
                }
                return (int)LSettingFunc.GetLiangYanShenChangDu(g.Pai > 3 ? 3 : g.Pai, lZhu.MaxLenght, Lenght, Width, Height, new JB_ZJ_B(g.ZJ.JB, g.ZJ.ZJ, false));
        
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int RYanShen(BeamJin g)
        {
            // Mirror of LYanShen: with no left support, the right group covers the whole span.
            if (l_Zhu == null) return (int)Lenght;
            if (LSettingFunc.isJcl)
            {
                int lens = (int)LSettingFunc.GetLiangYanShenChangDu(g.Pai > 3 ? 3 : g.Pai, rZhu.MaxLenght, Lenght, Width, Height, new JB_ZJ_B(g.ZJ.JB, g.ZJ.ZJ, false));
                // The check looks at the span past the left support and whether it is the first
                // span.
                if (l_Zhu != null && l_Zhu.l_Zhu != null && l_Zhu.l_Zhu.l_Zhu == null)
                {
                    lens = (int)Math.Max((long)lens, l_Zhu.l_Zhu.Lenght);
                }
                return lens;
            }
            else
            {
                if (LiangGC.setting.LType == BeamStyle.U && LiangGC.setting.isLbianYanshen5 && r_Zhu.r_Zhu == null)
                {
                    return (int)(Lenght * 0.2);
                }
                return (int)LSettingFunc.GetLiangYanShenChangDu(g.Pai > 3 ? 3 : g.Pai, rZhu.MaxLenght, Lenght, Width, Height, new JB_ZJ_B(g.ZJ.JB, g.ZJ.ZJ, false));
         
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private int Dajie(BeamJin g, bool B)
        {
            // With B set, the overlap comes from the jialijinLen formula evaluated with t equal to
            // the bar diameter; otherwise it comes from GetDaJieLen.
            if (B) return (int)Seltetix.EString.Eval(LiangGC.setting.jialijinLen, "t", g.ZJ.ZJ);
            return (int)LSettingFunc.GetDaJieLen(5, new JB_ZJ_B(g.ZJ.JB, g.ZJ.ZJ, false));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Rtiao(BeamJin g, bool isj)
        {
            // Foundation beams other than Special only step the end in by the cover, and give
            // first-row bars a formula hook, rounded by DelGeWei with 10.
            if (LiangGC.setting.isJichuliang && LiangGC.setting.LType != BeamStyle.Special)
            {
                if (g.Pai == 1)
                    g.RD = new[] { 2, -1, (int)LSettingFunc.DelGeWei(Seltetix.EString.Eval(LiangGC.setting.wangou_b_tl.ToLower(), "d", LSettingFunc.GetLae(g.ZJ, true), "j", g.ZJ.ZJ), 10) };
                g.EX -= LiangGC.setting.tiaoliang_baohuceng;
                return;
            }
            // Other beams: row 1 uses tiao with factor 4, or jtiao when it is in xs; row 2 uses
            // tiao with factor 5; deeper rows are cut back by a quarter of the span.
            switch (g.Pai)
            {
                case 1: if (!isj) tiao(g, 4, -1); else jtiao(g, -1); break;
                case 2: tiao(g, 5, -1); break;
                default:
                    // e.g. a span of 2000 pulls the end in by 500.
                    g.EX -= Lenght * 0.25;
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Ltiao(BeamJin g, bool isj)
        {
            // Mirror of Rtiao for the start: the hook goes into LD with side code 1, and SX moves
            // inward.
            if (LiangGC.setting.isJichuliang && LiangGC.setting.LType != BeamStyle.Special)
            {
                if (g.Pai == 1)
                    g.LD = new[] { 2, 1, (int)LSettingFunc.DelGeWei(Seltetix.EString.Eval(LiangGC.setting.wangou_b_tl.ToLower(), "d", LSettingFunc.GetLae(g.ZJ, true), "j", g.ZJ.ZJ), 10) };
                g.SX += LiangGC.setting.tiaoliang_baohuceng;
                return;
            }
            switch (g.Pai)
            {
                case 1: if (!isj) tiao(g, 4, 1); else jtiao(g, 1); break;
                case 2: tiao(g, 5, 1); break;
                default:
                        g.SX += Lenght * 0.25;
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void jtiao(BeamJin g, int type)
        {
            // type 1 marks the start end and any other value the end; it decides which of SX/EX
            // and LD/RD changes.
            int[] jx = null;
            JB_ZJ_B t_zj = new JB_ZJ_B(g.ZJ.JB, g.ZJ.ZJ, false);
            // With isJcl, a plain two-part hook from GetWanGou is used and the height rules are
            // skipped.
            if (LSettingFunc.isJcl)
            {
                jx = new[] { 2, type, LSettingFunc.GetWanGou(t_zj, false) };
            }
            else
            {

                int h;
                // h is the smaller of Height and H2 when H2 is positive.
                h = (int)(JieMian.H2 > 0 ? Math.Min(Height, JieMian.H2) : Height);
                // If h is 0 or above 100, the shape is chosen by tiaoliang_type. Between 51 and
                // 100 the hook is h-30, e.g. 80 gives 50. At 50 or less the method returns with
                // the bar unchanged.
                if (h == 0 || h > 100)
                {
                    int h0 = (int)LSettingFunc.GetXTLZXLen(h,false);
                    // Each case writes a different shape code first, from 2 or 6 to 9, followed by
                    // side, length and extra values; unknown types use the case 1 shape.
                    switch (LiangGC.setting.tiaoliang_type)
                    {
                        case 1:
                            h0 = (int)LSettingFunc.GetXTLWanGou(t_zj, h, Width);
                            jx = new[] { 2, type, h0 };
                            break;
                        case 2:
                            jx = new[] { 6, type, h0, LiangGC.setting.bottom_height_0 };
                            break;
                        case 3:
                            jx = new[] { 7, type, h0, LiangGC.setting.bottom_height_0, h0 - 70 };
                            break;
                        case 4:
                            jx = new[] { 8, type, h0, LiangGC.setting.bottom_height_0, h0 - 70, (int)LSettingFunc.DelGeWei(20 * t_zj.ZJ, 10) };
                            break;
                        case 5:
                            jx = new[] { 9, type, h0, LiangGC.setting.bottom_height_0, (int)LSettingFunc.GetXTLZXLen(h, true), (int)LSettingFunc.DelGeWei(20 * t_zj.ZJ, 10) };
                            break;
                        default:
                            h0 = (int)LSettingFunc.GetXTLWanGou(t_zj, h, Width);
                            jx = new[] { 2, type, h0 };
                            break;
                    }
                }
                else
                    if (h > 50)
                        jx = new[] { 2, type, h - 30 };
                    else
                        return;
            }

            // The bar end moves in by the cover and takes the hook on the matching side.
            if (type == 1) { g.SX += LiangGC.setting.tiaoliang_baohuceng; g.LD = jx; }
            else { g.EX -= LiangGC.setting.tiaoliang_baohuceng; g.RD = jx; }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tiao(BeamJin g, int hbxishu, int type)
        {
            // hbxishu is the span-to-height ratio below which a short hook is used: 4 for row 1
            // and 5 for row 2.
            JB_ZJ_B t_zj = new JB_ZJ_B(g.ZJ.JB, g.ZJ.ZJ, false);
            var jx = new int[0];
            // gd is the usable height, reduced by top_duopai_suojin for each row after the first.
            var gd = (JieMian.H2 > 0 ? Math.Min(Height, JieMian.H2) : Height) - (g.Pai - 1) * LiangGC.setting.top_duopai_suojin;
            
            // Branches in order: isJcl; a short span, e.g. with Height 600 and hbxishu 4, Lenght
            // below 2400; gd between 0 and 100; otherwise a shape with code 4.
            if(LSettingFunc.isJcl)
            {
                jx = new[] { 2, type, LSettingFunc.GetWanGou(t_zj, false) };
            }
            else if (Lenght < hbxishu * Height)
            {
                // A non-positive hook leaves jx empty, so LD or RD is set to an empty array rather
                // than null.
                int d = (int)LSettingFunc.GetXTLWanGou(t_zj, Height, Width);
                if(d>0)
                    jx = new[] { 2, type, d };
            }
            else if (gd < 100 && gd > 0)
            {
                int d = (int)LSettingFunc.GetXTLWanGou(t_zj, gd, Width);
                if (d > 0)
                     jx = new[] { 2, type, d };
            }
            else
                jx = new[] { 4, type, (int)LSettingFunc.GetXTLZXLen(gd,true), LiangGC.setting.bottom_height_0, 135 };
            // Start side: a code 4 shape moves SX past the hook length and bottom_height_0, while
            // other shapes only step in by the row offset and cover.
            if (type == 1)
            {
                if (jx.Length > 0 && jx[0] == 4 )
                {
                    // When 0.75*Lenght plus the hook extent is shorter than the span and Pai > 1,
                    // the start is placed 0.75*Lenght before the right support instead.
                    var total = Lenght * 0.75;
                    double len = total + LSettingFunc.GetXTLZXLen(gd,false) + LiangGC.setting.bottom_height_0;
                    if (len < Lenght && g.Pai > 1)
                        g.SX = rZhu.X - Lenght * 0.75;
                    else
                        g.SX += LiangGC.setting.bottom_height_0 + LSettingFunc.GetXTLZXLen(gd, false) +
                                LiangGC.setting.tiaoliang_baohuceng - 50;
                }
                else
                {
                    g.SX += (g.Pai - 1) * LiangGC.setting.top_duopai_suojin + LiangGC.setting.tiaoliang_baohuceng;
                }
                g.LD = jx;
            }
            else
            {
                // End side mirrors this, measuring 0.75*Lenght from the far face of the left
                // support.
                if (jx.Length > 0 && jx[0] == 4)
                {
                    var total = Lenght * 0.75;
                    double len = total + LSettingFunc.GetXTLZXLen(gd, false) + LiangGC.setting.bottom_height_0;
                    if (len < Lenght && g.Pai > 1)
                        g.EX = lZhu.X + lZhu.Lenght + Lenght * 0.75;
                    else
                    {               
                        g.EX -= LSettingFunc.GetXTLZXLen(gd, false) + LiangGC.setting.bottom_height_0 + LiangGC.setting.tiaoliang_baohuceng - 50;
                    }
                }
                else
                    g.EX -= (g.Pai - 1) * LiangGC.setting.top_duopai_suojin + LiangGC.setting.tiaoliang_baohuceng;
                g.RD = jx;
            }
        }
        #endregion  梁上钢筋计算

        #region   梁下部钢筋
        /// <summary>
        /// 计算下部钢筋
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void CreateBJinS()
        {
            // The group is reset first, so a span that returns early exports no stale bottom bars.
            BGangJins = new List<List<BeamJin>>();
            double gjYg = (Width - LSettingFunc.GetGuJinSet(0, Width)) / 2;
            double gjYd = (Height - LSettingFunc.GetGuJinSet(1, Height)) / 2 + LiangGC.setting.gujinzj_zjbj;
            double lY = wbox.X1 + gjYg + LiangGC.setting.gujinzj_zjbj;
            double rY = wbox.X2 - gjYg - LiangGC.setting.gujinzj_zjbj;//左右Y值
            if (rY - lY < 1) { base.CreateBJinS(); return; }
            if (Width <= gjYg * 2 || Height <= gjYd * 2) { base.CreateBJinS(); return; }

            // The vertical side is the opposite of CreateTJinS: non-foundation beams use wbox.Y1
            // and foundation beams use wbox.Y2.
            double zd = !LiangGC.setting.isJichuliang ? (wbox.Y1 + gjYd) : (wbox.Y2 - gjYd);
            List<List<JB_ZJ_B>> bzj = new List<List<JB_ZJ_B>>();

            // The layout is placed at the midpoint, e.g. Lenght 6001 gives halflen 3000 after
            // integer truncation.
            int halflen = (int)(Lenght / 2);
            double MX = X + halflen;
            // An empty BJin falls back to the annotation: lUpGJ when isJcl is set and lDownGJ
            // otherwise.
            var xy = BJin;
            var dj = LSettingFunc.isJcl;
            if (string.IsNullOrEmpty(BJin))
                xy = dj ? LiangGC.Liang.jzbz.lUpGJ : LiangGC.Liang.jzbz.lDownGJ;
            bzj = Steel.Extract(8, ref xy, true);
            if(bzj!=null)
            {
                // Updates the other row maximum from the one used in maxceng, to match the swapped
                // top and bottom when isJcl is set.
                if (dj) LiangGC.Liang.ShangBuMax = Math.Max(LiangGC.Liang.ShangBuMax, bzj.Count);
                else LiangGC.Liang.XiaBuMax = Math.Max(LiangGC.Liang.XiaBuMax, bzj.Count);
            }
            // Returns here with no layout parsed, so BGangJins stays an empty list.
            if (bzj == null || bzj.Count == 0) { base.CreateBJinS(); return; }

            // With isJcl and a missing support, only the first row is kept.
            if (dj && bzj.Count > 1 && (lZhu == null || rZhu == null))
            {
                var wo = bzj[0];
                bzj.Clear();
                bzj.Add(wo);
            }
            // Each half extends halflen, or 80% of it when that end is marked, e.g. 3000 or 2400
            // for a 6000 span.
            var ISJ = new Func<BeamJin, int>((g) => { return (int)(g.SB ? halflen * 0.8 : halflen); });
            Func<BeamJin, int> ISJ2 = (g) => { return (int)(g.EB ? halflen * 0.8 : halflen); };
            // The EB-based delegate takes the slot that RYanShen uses in CreateTJinS, and the
            // SB-based one the slot of LYanShen.
            BGangJins = BeamTool.CreateTJinS(bzj, lY, rY, zd, MX, MX, ISJ2, ISJ, !LiangGC.setting.isJichuliang);
            base.CreateBJinS();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void JoinBJinS()
        {
            // Free ends are finished by LBtiao or RBtiao, depending on which support is missing.
            if (lZhu == null && BGangJins != null && BGangJins.Count > 0)
                Steel.Foreach2(BGangJins,g=>LBtiao(g));
            if (rZhu == null && BGangJins != null && BGangJins.Count > 0)
                Steel.Foreach2(BGangJins,g=>RBtiao(g));
            // On the first span only, bars reaching into the first support get a start hook
            // through LBDel.
            if (lZhu != null && lZhu.lZhu == null && BGangJins != null)
            {
                var zhux = FistBeam.X;
                // Cover type 0 with isJcl and 1 otherwise, the opposite of JoinTJinS.
                var bhc = LSettingFunc.GetLaeBaoHu(FistBeam.Lenght, LSettingFunc.isJcl ? 0 : 1);
                Steel.Foreach2(BGangJins, g => LBDel(g, zhux, bhc));
            }

            base.JoinBJinS();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]   
        private void LBDel(BeamJin g, double zhx, double bhc)
        {
            // Only bars starting within 25 of the support face are handled, and unlike LDel, SX is
            // not moved here.
            if (g.SX < zhx + 25)
            {
                if (g.LD == null)
                {
                    JB_ZJ_B zj = new JB_ZJ_B(g.ZJ.JB, g.ZJ.ZJ, false);
                    // The normal length is the support length minus the cover and a
                    // bottom_duopai_suojin step for each row after the first.
                    double llen = LSettingFunc.BLaeLen(this, lZhu.Lenght, zj, false, true);
                    //正常的长度
                    double zclen = lZhu.Lenght - bhc - (g.Pai - 1) * LiangGC.setting.bottom_duopai_suojin;
                    // BWanGou is given the bar itself and zclen by ref, so both may be updated
                    // inside it.
                    LSettingFunc.BWanGou(g, zj, lZhu, ref zclen, llen, g.Pai != 1, false);
                }

            }
           
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void GetBGJin(List<GangJin> js)
        {
            if(BGangJins!=null)
                 Steel.Foreach2(BGangJins,g=>{
                // Uses the same Tg mark as GetGangJIng to add each bar only once.
                if (g.Tg != 5)
                {
                    g.Tg = 5;
                    GangJin sk = new GangJin(g);
                    js.Add(sk);
                    // Foundation beams negate the first hook entry and use layer "T-X"; other
                    // beams use "T-XA".
                    if (LiangGC.setting.isJichuliang)
                    {
                        sk.Layer = "T-X";
                        if (sk.SLen != null) sk.SLen[0] *= -1;
                        if (sk.ELen != null) sk.ELen[0] *= -1;
                        sk.Color = g.Pai % 2 == 1 ? Color3ub.Magenta : Color3ub.OrangeRed;
                    }
                    else
                    {
                        sk.Layer = "T-XA";
                        sk.Color = g.Pai % 2 == 1 ? Color3ub.Orange : Color3ub.OrangeRed;
                    }
                }
            });
            // Cleared after export, so repeated calls add nothing until CreateBJinS runs again.
            BGangJins = null;           
            base.GetBGJin(js);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RBtiao(BeamJin g)
        {
            // The free end always moves in by the cover; a hook is added only for first-row bars
            // of foundation beams other than Special.
            g.EX -= LiangGC.setting.tiaoliang_baohuceng;
            if (LiangGC.setting.isJichuliang && g.Pai == 1 && LiangGC.setting.LType != BeamStyle.Special)
                g.RD = new[] { -2, -1, (int)LSettingFunc.DelGeWei(Seltetix.EString.Eval(LiangGC.setting.wangou_t_tl.ToLower(), "d", LSettingFunc.GetLae(g.ZJ, true), "j", g.ZJ.ZJ), 10) };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LBtiao(BeamJin g)
        {
            // Mirror of RBtiao for the start, using side code 1 and LD.
            g.SX += LiangGC.setting.tiaoliang_baohuceng;
            if (LiangGC.setting.isJichuliang && g.Pai == 1 && LiangGC.setting.LType != BeamStyle.Special)
                g.LD = new[] { -2, 1, (int)LSettingFunc.DelGeWei(Seltetix.EString.Eval(LiangGC.setting.wangou_t_tl.ToLower(), "d", LSettingFunc.GetLae(g.ZJ, true), "j", g.ZJ.ZJ), 10) };
        }
          #endregion
        #endregion

    }
}
