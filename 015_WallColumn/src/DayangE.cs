/*
 * Models one column-like member built from drawing entities, with a name, a start and end
 * elevation and a stirrup spec string, and turns it into rebar schedule rows. The XmlNode
 * constructor and ToString use the same attribute names, and the constructor rebuilds the Blocks
 * list from child elements. GetData_C first gathers a row from each Z_Bar, then adds stirrup rows:
 * a ring or spiral row for a ColumnArc outline through AddYuao and YuaoLae, and one row per
 * ColumnGuJin. The stirrup counts come from GuJinSL, which also leaves its summary text in BzText
 * for the caller to read straight after. JianCuo is a separate static pass that snaps bar and
 * stirrup points onto a ColumnBox outline and drops broken entities.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Xml;
using System.Linq;
using Cherry; using Bamboo; using DataTables;
using Seltetix;
using Post;
using System.ComponentModel;

namespace WallColumn
{
    public class DayangE
    {
        private string name;
        private float sgao;
        private float egao;
        private string gujin;
        /// <summary>
        /// Holds every child entity; the outline, vertical bars, stirrups and labels are all found
        /// by filtering this list by type, so its order decides which match FirstOrDefault returns.
        /// </summary>
        public List<Entity> Blocks;
        //基本构造函数
        public DayangE()
        {
            name = "";
            sgao = 0;
            egao = 0;
            gujin = "8@100/200(4)";
            Blocks = new List<Entity>();
        }
        /// <summary>
        /// Name is assigned through the property, so a null argument leaves the name empty and any
        /// other value is trimmed.
        /// </summary>
        public DayangE(string N)
        {
            name = "";
            sgao = 0;
            egao = 0;
            gujin = "8@100/200(4)";
            Blocks = new List<Entity>();
            Name = N;
            Blocks = new List<Entity>();
        }
        ///名称
        [DisplayName("名称")]
        [Category("设置")]
        public string Name
        {
            get
            {
                // An empty or null name reads as "0", so comparison and display never get an empty
                // string; ToString writes the raw field instead.
                if (name == null || name == "") return "0";
                else return name;
            }
            set
            {
                if (value != null) { name = value.Trim(); }
            }
        }
        //端部节点高程
        /// <summary>
        ///使用时需设定EGao不小于SGao
        /// </summary>
        [Category("设置"), TypeConverterAttribute(typeof(WuliliangConverter))]
        [DisplayName("起标高"), RefreshProperties(RefreshProperties.All)]
        public float SGao
        {
            get
            {
                return sgao;
            }
            set
            {
                // The start elevation is rounded to two decimals and raises the end elevation to
                // match. With egao at 3.0, setting SGao to 3.456 stores 3.46 and raises egao to
                // 3.46.
                sgao = (float)Math.Round(value, 2);
                if (egao < sgao) { egao = sgao; }
            }
        }
        [DisplayName("止标高"), RefreshProperties(RefreshProperties.All)]
        [Category("设置"), TypeConverterAttribute(typeof(WuliliangConverter))]
        public float EGao
        {
            get
            {
                return egao;
            }
            set
            {
                // Unlike SGao, the value is stored unrounded, and a lower end elevation pulls the
                // start down: with sgao at 3, setting EGao to 2 leaves both at 2.
                egao = value;
                if (egao < sgao) { sgao = egao; }
            }
        }
        ///内箍
        [Category("设置"), Editor(typeof(WanGouEditor), typeof(UITypeEditor))]
        [DisplayName("箍筋")]
        public string GuJin
        {
            get
            {
                return gujin;
            }
            set
            {
                // The input is passed through JBZJ2J. If the result converts to an empty string
                // the old spec is kept; otherwise the converted text is stored, not the raw input.
                if ((string)(new JBZJ2J(value)) == "") { return; }
                gujin = (string)(new JBZJ2J(value));
            }
        }

        [Bindable(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ColumnLine Boxs
        {

            get
            {
                // This is the first ColumnLine in Blocks, or null when there is none.
                return (ColumnLine)Blocks.FirstOrDefault(m => m is ColumnLine);
            }
        }
        /// <summary>
        /// 按名称、高程排序的比较器
        /// </summary>
        /// <param name="A"></param>
        /// <param name="B"></param>
        /// <returns></returns>
        public static int Compare(DayangE A, DayangE B)
        {
            // Members with equal names are ordered by start elevation only, so two members that
            // differ only in EGao compare as 0; different names are ordered by ZAN.CompareName.
            if (A.Name == B.Name)
            {
                if (A.SGao < B.SGao) return -1;
                else if (A.SGao > B.SGao) return 1;
                else return 0;
            }
            else return ZAN.CompareName(A.Name, B.Name);
        }
        public override string ToString()
        {
            string txt = "<WallColumn.DayangE Name=\"{0}\" GuJin=\"{1}\" SGao=\"{2}\" EGao=\"{3}\">{4}</WallColumn.DayangE>";
            // Each block contributes its own ToString text, joined without separators as the
            // element's inner content.
            string[] ars = Blocks.Select(p => "" + p).ToArray();
            string Tx = string.Join("", ars);
            // Only the name passes through ZAN.Xtxt; the other values are inserted as they are.
            return string.Format(txt, ZAN.Xtxt(name), gujin,
                sgao.ToString(), egao.ToString(), Tx);
        }
      
        public DayangE(XmlNode Node)
        {
            name = "";
            sgao = 0;
            egao = 0;
            gujin = "8@100/200(4)";
            Blocks = new List<Entity>();

            // Attributes are written straight to the fields, bypassing the setters, so SGao is not
            // rounded, EGao is not kept at or above SGao and the GuJin conversion check is
            // skipped.
            name = ZAN.AttrVal<string>(Node, "Name");
            gujin = ZAN.AttrVal<string>(Node, "GuJin");
            sgao = ZAN.AttrVal<float>(Node, "SGao");
            egao = ZAN.AttrVal<float>(Node, "EGao");
            // With no child elements the member keeps an empty Blocks list.
            if (Node.HasChildNodes == false) return;

            XmlNodeList Nodes = Node.ChildNodes;
            for (int i = 0; i < Nodes.Count; i++)
            {
                if (Nodes[i].Name == "ColumnBox")
                {
                    Blocks.Add(new ColumnBox(Nodes[i]));
                }
                else
                {
                    // Any other element name is looked up as a type name, case-insensitively and
                    // without throwing. Names that are not concrete Entity types are skipped, and
                    // a match needs a constructor that takes the XmlNode as its single argument.
                    Type t = Type.GetType(Nodes[i].Name, false, true);
                    if (t != null && !t.IsAbstract && typeof(Entity).IsAssignableFrom(t))
                    {
                        object o = Activator.CreateInstance(t, Nodes[i]);
                        Blocks.Add((Entity)o);
                    }
                }

            }
        }
        /// <summary>
        /// 根据标注判断箍筋种类，无相交标注时返回本构件箍筋
        /// </summary>
        /// <returns></returns>
        public JBZJ2J GujinType(ColumnGuJin G)
        {
            // Labels override the member's spec: the first Labeling whose Intersect accepts this
            // stirrup supplies its BiaoZhu, so block order decides between overlapping labels.
            List<Labeling> Ls = Blocks.OfType<Labeling>().ToList();
            var B = Ls.FirstOrDefault(e => e.Intersect(G));
            if (B != null) return B.BiaoZhu;
            else return (JBZJ2J)GuJin;
        }
        /// <summary>
        /// 添加圆柱
        /// </summary>
        /// <param name="DataS"></param>
        /// <param name="Bf1"></param>
        /// <param name="CH"></param>
        /// <param name="LH"></param>
        /// <param name="jmb"></param>
        /// <param name="jmt"></param>
        /// <param name="Lae"></param>
        /// <param name="GSL"></param>
        private void AddYuao(List<OutBookData> DataS, int Bf1, int CH, int LH, int jmb, int jmt, Func<JBZJ, int> Lae, int[] GSL = null)
        {
            // Only a circular outline gets this row; any other outline, or none, adds nothing.
            if (Boxs != null && Boxs is ColumnArc)
            {
                // Bf1 is removed from each side of the diameter. For example, radius 300 and Bf1
                // 25 give 600 - 50 = 550, which becomes the row length L.
                int cd = (int)((Boxs as ColumnArc).Radius * 2);//圆柱直径
                cd -= Bf1 * 2;
                JBZJ2J JB = new JBZJ2J(gujin);
                // A spec whose ZJ is 0 produces no row.
                if (JB.ZJ == 0) return;
                OutBookData d3 = new OutBookData();
                d3.Name = "箍筋";
                if ((Boxs as ColumnArc).isLuo) d3.Name = "螺旋筋";
                d3.ZJ = JB.NString;
                d3.L = cd;
                d3.XS = 1; d3.BZ = "";
                // Without a GSL pair the count comes from GuJinSL, which must run before BzText is
                // read because that call sets the text.
                if (GSL == null)
                {
                    d3.SL = GuJinSL(CH, LH, JB, jmb, jmt);
                    d3.BZ = BzText;
                    if ((Boxs as ColumnArc).isLuo)
                    {
                        // For a spiral, the count moves to W and BWG becomes the pitch
                        // CH/(count-1), so CH 3000 with 31 turns gives 100; the row itself is then
                        // counted once.
                        d3.W = d3.SL;
                        d3.BWG = d3.SL == 1 ? CH : CH / (d3.SL - 1);
                        d3.SL = 1; d3.BZ = "";
                    }
                }
                else
                {
                    // With GSL given, the row is renamed and its count is the sum of both GSL
                    // entries; CH plays no part in it.
                    d3.Name = "加筋";
                    d3.SL = GSL[0] + GSL[1];
                    d3.BZ = "";
                }
                d3.H = YuaoLae((JBZJ)JB.NString, Bf1, Lae);
                if (d3.SL > 0) DataS.Add(d3);
            }
        }
        private int YuaoLae(JBZJ JB, int Bf1, Func<JBZJ, int> LAE)
        {
            // The LAE length is raised to at least 300 and serves as the minimum arc length below.
            int Co = LAE(JB);
            Co = Math.Max(Co, 300);
            ColumnArc A = (ColumnArc)Boxs;

            // Counts the Z_Bar blocks whose FidArc accepts this circle; other entity types add 0.
            int L = Blocks.Sum(z =>
             {
                 Func<Entity, bool> QZ = e =>
                  {
                      if (e is Z_Bar)
                      {
                          if ((e as Z_Bar).FidArc(A)) return true;
                      }
                      return false;
                  };
                 return QZ(z) ? 1 : 0;
             });//统计落在圆A上的竖筋数
            // r is the diameter inside Bf1, so L1 is that circumference. With fewer than three
            // bars the result is half the circumference plus 40; otherwise the arc between
            // adjacent bars is doubled until it reaches Co. For example, radius 300, Bf1 25 and 8
            // bars give 1727.9 / 8 ≈ 216, doubled to 432 against Co 300, which returns 431 + 40 =
            // 471.
            double r = (A.Radius - Bf1) * 2;
            double L1 = Math.PI * r;
            if (L < 3) return (int)(L1 / 2) + 40;
            else
            {
                L1 /= L;
                while (L1 < Co) { L1 *= 2; }
                return (int)L1 + 40;
            }
        }
        public List<OutBookData> GetData_C(SortedList<string, int[]> LS, int[] GSL
            , int CH, int LH, int jmb, int jmt, int Bf1, int Bf2, bool isB, Func<JBZJ, JointType> JTOU
            , Func<JBZJ, int> Lae)
        {
            //收集竖筋数据
            List<Z_Bar> MS = Blocks.OfType<Z_Bar>().ToList();
            List<OutBookData> S2 = new List<OutBookData>();
            for (int i = 0; i < MS.Count; i++)
            {
                // Each vertical bar builds its own row from LS, isB and JTOU; bars that return
                // null are left out.
                OutBookData Out = (OutBookData)MS[i].GetData_C(LS, isB, JTOU);
                if (Out != null) S2.Add(Out);//所有正常竖筋集合
            }
            // Without any vertical bar row the method returns null, so no stirrup rows are
            // produced either.
            if (S2.Count == 0) return null;
            else
            {
                // Stirrups are added only when a storey height or a GSL pair is supplied.
                if (GSL != null || CH > 0)
                {
                    // AddYuao prefers GSL over CH when both are present, while the per-stirrup
                    // loop below prefers CH.
                    AddYuao(S2, Bf1, CH, LH, jmb, jmt, Lae, GSL);//添加圆柱
                    //添加构件箍筋
                    List<ColumnGuJin> Guins = Blocks.OfType<ColumnGuJin>().ToList();
                    for (int i = 0; i < Guins.Count; i++)
                    {
                        ColumnGuJin G = Guins[i];
                        // The spec comes from an intersecting label or from GuJin. G.GetData fills
                        // the rest of the row first, and ZJ is then overwritten with this spec.
                        JBZJ2J Gujin2 = GujinType(G);
                        if (Gujin2.ZJ == 0) continue;
                        OutBookData OutGJ = new OutBookData();
                        OutGJ.XS = 1;
                        G.GetData(OutGJ, Bf1, Bf2, Boxs);
                        OutGJ.ZJ = Gujin2.NString;
                        if (CH > 0)
                        {
                            // GuJinSL runs again for each stirrup because a label may change the
                            // spacing, and BzText is copied at once because the next call replaces
                            // it.
                            OutGJ.SL = GuJinSL(CH, LH, Gujin2, jmb, jmt);
                            OutGJ.BZ = BzText;//输出一个标注值，用来作为文本标注
                        }
                        else if (GSL != null)
                        {
                            // Under GSL, rows flagged isNG or named 左固 take only GSL[0]; all other
                            // rows take both entries.
                            if (OutGJ.isNG || OutGJ.Name == "左固")
                                OutGJ.SL = GSL[0];
                            else
                                OutGJ.SL = GSL[0] + GSL[1];
                            OutGJ.BZ = "";
                        }
                        if (OutGJ.SL > 0) S2.Add(OutGJ);
                    }
                }
                // HeBing receives the complete list, and that same list is returned afterwards.
                OutBookData.HeBing(S2);
                return S2;
            }
        }
        private int GuJinSL(int CH, int LH, JBZJ2J JB, int jmb, int jmt)
        {
            // Syl is this spec's entry in a shared table. A positive Syl[1] replaces the whole
            // calculation with that fixed count.
            int[] Syl = null;
            if (WallData.GuJinTaoZengData != null) Syl = WallData.GuJinTaoZengData[JB];
            if (Syl != null && Syl[1] > 0)
            {
                BzText = "内箍" + JB.ToString() + " 层高:" + CH.ToString()
                    + (LH > 0 ? " 顶梁高" + LH.ToString() : "");
                return Syl[1];
            }
            else
            {
                // TY is the full height and LY the height below the beam depth LH. sl counts
                // stirrups, NC1 marks the count reached before the top run, and DS counts the
                // current run for the segment text.
                int TY = CH;
                int LY = CH - LH;
                int sl = 1;
                int NC1 = 1;
                int DS = 1;
                // A spec with no positive J1 gives zero stirrups.
                if (JB.J1 <= 0) return 0;
                // The first stirrup sits at y = 50 and is already counted in sl. fy equals LY
                // until y first passes LY, and is then set once to y minus a spacing.
                double y = 50; double fy = LY;
                int YT1 = TY;
                int YT2 = TY;
                if (JB.J2 > 0)
                {
                    // With a second spacing, YT2 becomes the end of the bottom run and YT1 the
                    // start of the top run. Each run is at least 500 and at least the outline's
                    // width and height. For example, CH 3000, LH 500, jmb and jmt 6, a 400 by 400
                    // outline and J1 200 give 2500/6 = 416, raised to 500. YT1 becomes 1000 after
                    // adding LH, and since 3000 - 1000 - 500 = 1500 exceeds 200, YT1 becomes 2000
                    // while YT2 stays 500.
                    YT2 = LY / jmb;
                    YT1 = LY / jmt;
                    YT1 = Math.Max(YT1, 500);
                    YT2 = Math.Max(YT2, 500);
                    ColumnLine v = (ColumnLine)Blocks.First(m => m is ColumnLine);
                    if (v != null)
                    {
                        Box2D B2 = v.DBox();
                        YT2 = Math.Max(YT2, (int)B2.Width);
                        YT2 = Math.Max(YT2, (int)B2.Height);
                        YT1 = Math.Max(YT1, (int)B2.Width);
                        YT1 = Math.Max(YT1, (int)B2.Height);
                    }
                    YT1 += LH;
                    if (CH - YT1 - YT2 > JB.J1)
                    {
                        YT1 = TY - YT1;
                        YT2 = YT2;
                    }
                    else
                    {
                        // When the middle span is no longer than J1, both boundaries collapse
                        // around mid height, at TY/2 + 25 and 50 below it, which is 1525 and 1475
                        // for TY 3000.
                        YT1 = TY / 2 + 25;
                        YT2 = YT1 - 50;
                    }
                }
                // A places stirrups at one spacing j up to TY. A step past TY still counts only if
                // the leftover gap j - (y - TY) exceeds both 60 and half of j. With j 200, a step
                // from 2950 to 3150 against TY 3000 leaves 50, so that stirrup is dropped.
                Action<int> A = j =>
                {
                    while (y <= TY)
                    {
                        y += j;
                        if (fy == LY && y > fy) fy = (y - j);
                        if (y > TY)
                        {
                            double G = j - (y - TY);
                            if (G <= 60 || G <= j * 0.5) return;
                        }
                        sl++;
                    }
                };
                BzText = "";
                string BS = "";
                // A single spacing J1 is used when there is no second spacing or when the bottom
                // run leaves no more than J2 to the top.
                if ((JB.J2 <= 0) || TY - YT2 <= JB.J2)
                {
                    A((int)JB.J1);
                    BzText += "间距" + JB.J1.ToString();
                }
                else if ((YT2 <= JB.J1 + 50) && TY - YT1 <= JB.J1 + 50)
                {
                    A((int)JB.J2);
                    BzText += "间距" + JB.J2.ToString();
                }
                else
                {
                    BzText += "非加密" + JB.J1.ToString() + "加密" + JB.J2.ToString();
                    // The bottom run steps by J1 up to 20 short of YT2. Its count, which includes
                    // the first stirrup, goes into BS only when it exceeds one.
                    if (YT2 > JB.J1 + 50)
                    {
                        while (y < YT2 - 20)
                        {
                            y += JB.J1;
                            sl += 1;
                            DS += 1;
                            if (fy == LY && y > fy) fy = (y - JB.J1);
                        }//1、正常计算数量
                        if (DS > 1)
                        {
                            BS = DS.ToString();
                            DS = 0;
                        }
                    }
                    // NC1 keeps the total so far, so sl - NC1 later gives the top run's count.
                    NC1 = sl;
                    //从加密区终点开始判断
                    if (TY - YT1 > JB.J1 + 50)
                    {
                        // The middle run steps by J2 towards YT1, and an overshooting step is
                        // undone. If the gap left to YT1 exceeds J1, a stirrup is placed at YT1;
                        // otherwise the top spacing starts from the last position. In both cases
                        // DS and NC1 are lowered, so the boundary stirrup is reported in the top
                        // run's figure.
                        while (y < YT1)
                        {
                            y += JB.J2;
                            if (fy == LY && y > fy) fy = (y - JB.J1);
                            if (y > YT1)
                            {
                                y -= JB.J2;
                                double G = YT1 - y;
                                if (G > JB.J1)
                                {
                                    y = YT1;
                                    DS--; NC1 -= 1;
                                }
                                else
                                {
                                    y += JB.J1;
                                    sl++;
                                    DS--; NC1 -= 1;
                                    break;
                                }
                            }
                            else if (y == YT1) { DS--; NC1 -= 1; }
                            sl += 1;
                            DS += 1;
                            NC1 += 1;
                        }
                        if (DS > 0)
                        {
                            BS += (BS != "" ? "+" : "") + DS.ToString();
                            DS = 0;
                        }
                        // The top run steps by J1 to TY. It places a last stirrup at TY when the
                        // leftover gap exceeds both 60 and half of J1, and stops otherwise.
                        while (y <= TY)
                        {
                            y += JB.J1;
                            if (fy == LY && y > fy) fy = (y - JB.J1);
                            if (y > TY)//跨界
                            {
                                double G = JB.J1 - (y - TY);
                                if (G > 60 && G > JB.J1 * 0.5) y = TY;
                                else break;
                            }
                            sl += 1;
                        }
                        if (sl - NC1 > 0)
                        { BS += (BS != "" ? "+" : "") + (sl - NC1).ToString(); DS = 0; }
                    }
                    else
                    {
                        // Without room for a separate top run, the rest of the height up to TY is
                        // stepped by J2 with the same leftover rule.
                        while (y < TY)
                        {
                            y += JB.J2;
                            if (fy == LY && y > fy) fy = (y - JB.J1);
                            if (y > TY)//跨界
                            {
                                double G = JB.J2 - (y - TY);
                                if (G > 60 && G > JB.J2 * 0.5) y = TY;
                                else break;
                            }
                            sl += 1;
                            DS += 1;
                        }
                        if (DS > 0)
                        { BS += (BS != "" ? "+" : "") + DS.ToString(); DS = 0; }
                    }
                }
                // When the beam depth exceeds 100 and fy lies more than 100 below TY, the text
                // reports the height up to fy and the remaining span n. CH is a by-value
                // parameter, so only the text changes, not the caller's value or the count.
                if (TY - LY > 100)
                {
                    int n = (int)(TY - fy);
                    if (n > 100)
                    {
                        CH -= n;
                        BzText += "层高" + CH.ToString() + "可用" + n.ToString();
                    }
                }
                else BzText += " 层高" + CH.ToString();
                // BS lists the per-run counts joined by plus signs.
                if (BS != "") BzText += " 分段:" + BS + "个";
                if (Syl != null)
                    if (Syl[0] != 0)
                    {
                        // When the table entry exists without a fixed count, Syl[0] is added as an
                        // adjustment, and the result is clamped at zero in case that adjustment is
                        // negative.
                        sl += Syl[0];
                    }
                if (sl < 0) { sl = 0; }
                return sl;
            }
        }
        /// <summary>
        /// Holds the summary text written by GuJinSL. It is hidden from the property grid and from
        /// designer serialization, and every call overwrites it.
        /// </summary>
        private string bzText;
        [Bindable(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string BzText
        {
            get => bzText;
            set => bzText = value;
        }
        /// <summary>
        /// 每类构件进行局部检查
        /// 对顶点进行检查，进行捕捉
        /// </summary>
        /// <param name="ES"></param>
        public static void JianCuo(List<Entity> ES, bool isCr = false, bool isms = false)
        {
            // C counts moved points and E counts removed entities, both for the optional message.
            int C = 0; int E = 0;
            // Without a ColumnBox nothing is snapped or removed, but the message can still be
            // shown.
            ColumnBox B = (ColumnBox)ES.FirstOrDefault(m => m is ColumnBox);
            if (B != null)
            {
                // Bars and stirrups are copied into separate lists, so removing them from ES does
                // not disturb these loops.
                List<Z_Bar> Zs = ES.OfType<Z_Bar>().ToList();
                List<ColumnGuJin> Gs = ES.OfType<ColumnGuJin>().ToList();
                Point2D[] tb = B.ZhuTrack(38);
                foreach (Z_Bar z in Zs)
                {
                    // A bar with a NaN coordinate is deleted and dropped from ES.
                    if (Double.IsNaN(z.X) || Double.IsNaN(z.Y)) { E++; z.Delete(); ES.Remove(z); continue; }
                    // Each point searches a 40 by 40 box centred on itself, trying FindEndCatch
                    // first and FindLatelyCatch second, and is moved only when the found point
                    // differs.
                    Box2D bo = new Box2D(z.X - 20, z.Y - 20, z.X + 20, z.Y + 20);
                    CatchPt p = B.FindEndCatch(bo, z.Point);
                    if (p == null) p = B.FindLatelyCatch(bo, z.Point);
                    if (p != null)
                        if (z.Point != (p).Point) { z.Point = (p).Point; C++; }
                    // With isCr, Created is called on each remaining bar after snapping.
                    if (isCr) z.Created();
                }
                foreach (ColumnGuJin G in Gs)
                {
                    // A stirrup with fewer than two points is removed. One with a NaN vertex is
                    // removed when the loop reaches that vertex, after earlier vertices may
                    // already have been snapped and counted.
                    if (G.Count < 2) { E++; G.Delete(); ES.Remove(G); continue; }
                    for (int i = 0; i < G.Count; i++)
                    {
                        if (double.IsNaN(G[i].X) || double.IsNaN(G[i].Y)) { E++; G.Delete(); ES.Remove(G); break; }
                        Box2D bo = new Box2D(G[i].X - 20, G[i].Y - 20, G[i].X + 20, G[i].Y + 20);
                        CatchPt p = B.FindEndCatch(bo, G[i]);
                        if (p == null) p = B.FindLatelyCatch(bo, G[i]);
                        if (p != null)
                            if (G[i] != (p).Point) { C++; G[i] = (p).Point; }
                    }
                    if (isCr) G.Created();
                }
            }
            if (isms)
            {
                // The message lists removals and corrections, or shows a single all-aligned line
                // when there were neither.
                string txt = E == 0 ? "" : string.Format("\n释放了{0}个孤立点！", E);
                if (C > 0)
                {
                    if (txt != "") txt += "/n";
                    txt += string.Format("纠正了{0}个图阶坐标！", C);
                }
                if (txt == "") txt = "图阶对齐正确，无需纠错！";
                MessageBox.Show(txt, "阳台纠错");
            }
        }
    }
}
