/*
 * Turns interactive CAD picks and text selections into beam data for the editor. Each public
 * command connects to the CAD application and prompts for points or selects texts. It converts
 * them into spans, offsets, labels or axis names. Results go into the shared model in LiangGC, or
 * into the first LZCommon entity of CommonClass.LiangView through numbered AddText/DeleteText
 * groups. Several commands end with IsCadMin, which minimizes CAD and brings the caller's window
 * forward. Voice prompts go through Play on one shared SoundPlayer. The meaning of a bool result
 * differs per method and is noted on each.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AcadApplication = ToCAD.Apption;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Bamboo;
using Cherry;
using ToCAD;
using Seltetix;
using System.Media;
using System.IO;
using System.Windows.Forms;

namespace Code
{
    /// <summary>
    /// Holds no instance state: every command reads and overwrites the same LiangGC lists, the
    /// LiangGC.setting values and the static player, so one command's results are visible to the
    /// next.
    /// </summary>
    public static class GetLiang
    {
        #region ↑ 录入函数

        /// <summary>
        /// Win32 call used by IsCadMin to bring the form back to the front after CAD is minimized.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);//设置此窗体为活动窗体

        /// <summary>
        /// One player shared by every Play call; each call re-points SoundLocation on this same
        /// instance.
        /// </summary>
        private static SoundPlayer player = new SoundPlayer();

        /// <summary>
        /// 录入 开间深度
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool GetLength(IntPtr Handle)
        {
            // Returns true when the command stops early (no connection, cancelled first pick, or
            // fewer than two points or spans). Returns false only after the beam is rebuilt from
            // the picked spans. The view is switched with CeShiView(false) unless ViewType is
            // already 1.
            if (LiangGC.ViewType != 1) ViewClass.CeShiView(false);

            if (LiangGC.setting.isKaiqi_yuyin) Play("qigonglaiduhoukongchaoneiqujianchajuli".Replace("e","").Replace("g","").Replace("o",""));
            List<double[]> pts = new List<double[]>();
            // LianJiePoints fills pts with a chain of picks and returns true when CAD can't be
            // reached or the first pick is cancelled.
            if (LianJiePoints(ref pts)) return true;
            if (pts.Count < 2)
                return true;

            // Rebar and stirrup lists are emptied before the rebuild and emptied again after the
            // view is created.
            LiangGC.ListGJ = new List<GangJin>();
            LiangGC.ListGujin = new List<GuJin>();

            List<int> Lengths = new List<int>();//另个固金之间的长度
            List<Point2D> points = new List<Point2D>();//存储距离分开的点
            double[] last_point;
            // 0 keeps true distances (when isZhengjiao is set); 1 measures along X when the picks
            // spread more in X than in Y; 2 measures along Y. For picks (0,0),(3000,20),(6000,10),
            // the X spread 6000 beats the Y spread 20, so Axis is 1.
            int Axis = 0;//是横向还是纵向
            if (!LiangGC.setting.isZhengjiao)
            {
                if (pts.Max(p => p[0]) - pts.Min(p => p[0]) > pts.Max(p => p[1]) - pts.Min(p => p[1]))
                    Axis = 1;
                else
                    Axis = 2;
            }

            // The first pick is stored in projected form, so points always holds one more entry
            // than Lengths.
            last_point = pts[0];
            switch (Axis)
            {
                case 1:
                    points.Add(new Point2D(last_point[0], 0));
                    break;
                case 2:
                    points.Add(new Point2D(0, last_point[1]));
                    break;
                default:
                    points.Add(new Point2D(last_point[0], last_point[1]));
                    break;
            }

            // With Axis 1 and picks at x = 0, 3000, 3030, 6000: 3000 is kept, 30 is dropped, and
            // 2970 is kept. That gives two spans and three points (x 0, 3000, 6000).
            for (int i = 1; i < pts.Count; i++)
            {
                double[] p = pts[i];
                double length = 0;
                switch (Axis)
                {
                    case 0:
                        length = Math.Sqrt(Math.Pow(p[0] - last_point[0], 2) + Math.Pow(p[1] - last_point[1], 2));
                        break;
                    case 1:
                        length = Math.Abs(p[0] - last_point[0]);
                        // Zeroing the unused coordinate changes the array stored in pts itself.
                        // pts[0] is never touched by this loop, so later reads of pts[0] still see
                        // the original first pick.
                        p[1] = 0;
                        break;
                    default:
                        length = Math.Abs(p[1] - last_point[1]);
                        p[0] = 0;
                        break;
                }
                // Gaps under 50 are not recorded, but last_point still moves to that pick, so the
                // next span is measured from it.
                if (length >= 50)
                {
                    points.Add(new Point2D(p[0], p[1]));
                    Lengths.Add((int)LSettingFunc.DelGeWei(length, 1, 0.01));
                }
                last_point = p;
            }

            // A single span is not enough to build a beam, so the command stops here.
            if (Lengths.Count < 2)
                return true;

            // With more than two spans, picks that ran toward smaller X (Axis 1) or smaller Y
            // (Axis 2) are reversed, so spans and points run in increasing order. Axis 0 is never
            // reversed.
            if (Lengths.Count > 2 && ((Axis == 1 && pts[0][0] > last_point[0]) || (Axis == 2 && pts[0][1] > last_point[1])))
            {
                Lengths.Reverse();
                points.Reverse();
            }
            // Spans and division points are handed over in matching order; points[i] and
            // points[i+1] bound Lengths[i].
            LiangGC.Liang.LiangShiQuX(Lengths, points);

            #region ↑ 开间快捷显示文字
            // Optional quick labels: one text per non-column member of lzList, placed 150 units to
            // the side of its midpoint.
            if (LiangGC.setting.is_showKuaTxt)
            {

                int index = 1;
                ToCAD.Entity text;
                foreach (lzCommon liang in LiangGC.Liang.lzList)
                {
                    if (liang is ZhuData) continue;
                    Point2D LL = liang.CAD_SP;
                    Point2D MM = liang.CAD_EP;
                    // On projected axes, the label line is pinned to the first pick's Y (or X), so
                    // labels follow the picked line rather than the member's own coordinates.
                    if (Axis == 1) { LL.Y = pts[0][1]; MM.Y = pts[0][1]; }
                    if (Axis == 2) { LL.X = pts[0][0]; MM.X = pts[0][0]; }
                    VECTOR2D Vec = MM - LL;
                    double oop = Vec.Length;
                    Vec = Vec.Normal;
                    Point2D Ptt = LL + Vec * oop * 0.5;
                    // v2 is Vec turned a quarter turn. For a span from (1000,500) to (4000,500),
                    // Vec is (1,0), v2 is (0,-1), and the label lands at (2500,350). A span
                    // running the other way gets the same side because the sign flips with Vec.X.
                    VECTOR2D v2 = new VECTOR2D(Vec.Y, -Vec.X);
                    Ptt += Vec.X < 0 ? (v2 * -150) : (v2 * 150);
                    if (Vec.X * Vec.Y < 0) Vec = new VECTOR2D(-Vec.X, -Vec.Y);
                    double[] pff = new double[] { Ptt.X, Ptt.Y, 0 };
                    // A member with no left column is labelled 左, one with no right column 右; the
                    // others get (1), (2), … in lzList order.
                    if (liang.l_Zhu == null)
                        text = Document.AddText("左", pff, 350);
                    else if (liang.r_Zhu == null)
                        text = Document.AddText("右", pff, 350);
                    else
                    {
                        text = Document.AddText("(" + index + ")", pff, 350);
                        index++;
                    }
                    text.Alignment = ToCAD.Entity.acAlignment.acAlignmentCenter;
                    Layers.Add("0");
                    text.Layer = "快捷标记";
                    text.TextAlignmentPoint = pff;
                    // Horizontal spans give rotation 0. Vertical spans give ±π/2, since double
                    // division by zero yields infinity and Atan of that is ±π/2.
                    text.Rotation = Math.Atan(Vec.Y / Vec.X);
                    text.Color = 6;
                }
            }
            #endregion

            // Created rebuilds the view. ZhouHao with isFind true redraws the stored axis names
            // without prompting CAD. The working lists are then reset, and rebar, stirrup and
            // quick-label entities are removed from the view.
            LiangGC.LiangView.Created();
            ZhouHao(Handle, true);
            LiangGC.ListGJ = new List<GangJin>();
            LiangGC.ListGujin = new List<GuJin>();
            LiangGC.ListGJCeShi = new List<Cherry.Entity>();
            LiangGC.ListFGX = new List<Cherry.Entity>();
            CommonClass.LiangView.RemoveAll(t => t is GangJinC || t is GujinC || t.Layer == "快捷标记" || t.Layer == "0");
            return false;
        }

        /// <summary> 左和右
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool LeftAndRight(int non,string yuyi)
        {
            // Replaces text group non on the first beam with converted CAD texts. Returns true
            // only when a non-empty selection was processed.
            LZCommon Lzc = (LZCommon)CommonClass.LiangView.First(e => e is LZCommon);
            if (Lzc == null) return false;

            if (LiangGC.setting.isKaiqi_yuyin) Play(yuyi);
            if (!AcadApplication.Connect(true, true)) return false;

            Lzc = Lzc.FistBeam;
            SelectionSet set = new SelectionSet();
            // LianJieTxtS returns true only when CAD can't be reached; otherwise set holds the
            // text selection.
            if (LianJieTxtS(ref set)) return false;
            if (set == null || (set != null && set.Count == 0)) return false;

            #region ↑ 添加左 右 文字

            // The old group is cleared only after a non-empty selection exists, so cancelling
            // keeps the previous texts.
            Lzc.DeleteText(non);
            for (int i = 0; i < set.Count; i++)
            {
                ToCAD.Entity text = set[i];
                // Every selected text is recoloured in CAD, including ones whose conversion comes
                // out empty and are skipped below.
                set[i].Color = LiangGC.setting.shiqu_color;
                string LZ = LSettingFunc.CADToEJin(text.TextString);
                if (string.IsNullOrEmpty(LZ)) continue;
                double[] dsff = text.GetBoundingBox();
                // The text is placed at its bounding-box centre: a box (0,0,200,100) gives
                // (100,50).
                Point2D p = new Point2D(dsff[0] / 2 + dsff[2] / 2, dsff[1] / 2 + dsff[3] / 2);
                Lzc.AddText(non, LZ, p);
            }

            #endregion

            return true;
        }
        #endregion

        #region ↑ 路径+声音
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void Play(string txt)
        {
            // Sound files live in the 语音 folder beside the executable, named txt plus .wav.
            string sandF = System.Windows.Forms.Application.StartupPath + @"/语音/" + txt + @".wav";
            // A missing file makes the call a silent no-op, so prompts without a matching wav are
            // simply not heard.
            if (File.Exists(sandF))//判断该路径下是否存在
            {
                player.SoundLocation = sandF;
                player.LoadAsync();
                player.Play();
            }
        }
        #endregion

        #region ↑ 梁 固金+矫正
        /// <summary> 固金实区
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool DiaoJinShiQu(bool IsFirstFun = false)
        {
            // Returns true only when there is no beam or no CAD connection; every other path,
            // including a cancelled base pick, returns false.
            LZCommon Lzc = (LZCommon)CommonClass.LiangView.First(e => e is LZCommon);
            if (Lzc == null) return true;

            if (LiangGC.setting.isKaiqi_yuyin) Play("qggl");
            if (!AcadApplication.Connect(true, true)) return true;

            List<double[]> pts = new List<double[]>();
            Lzc = Lzc.FistBeam;
            double[] pff2 = null;//这个将是下一个点
            Action<double[]> FF;

            // First mode: a base point, then picks measured from it, stored in group 9 as (offset,
            // width) pairs.
            if (IsFirstFun)
            {
                Action<double[]> FF1;
                int Axis = 0;
                LiangGC.IsShift = false;
                double[] pf = ToCAD.Utility.GetPoint("固金实际宽");
                if (pf == null) return false;
                pts.Add(pf);
                // GetPoint2 returns 0 on a cancelled pick, which ends the loop; each pick holds
                // two coordinates or four when a second point was given.
                while (GetPoint2(out pff2, pf) > 0)
                {
                    pts.Add(pff2);
                }
                Lzc.DeleteText(4);
                if (!LiangGC.setting.isZhengjiao)
                    Axis = pts.Max(p => p[0]) - pts.Min(p => p[0]) > pts.Max(p => p[1]) - pts.Min(p => p[1]) ? 1 : 2;
                Point2D spt = new Point2D(pf);
                // The base is removed so only measured picks produce texts; spt keeps its
                // position.
                pts.RemoveAt(0);
                // With Axis 1, base x 1000 and pick (1600,y,1900,y), dist is [600,300]: offset to
                // the first point, then width to the second. A pick without a second point leaves
                // dist[1] at 0.
                FF1 = p =>
                {
                    double[] dist = new double[2];
                    if (Axis == 0)
                    {
                        dist[0] = (spt - new Point2D(p[0], p[1])).Length;
                        if (p.Length > 3)
                            dist[1] = (spt - new Point2D(p[2], p[3])).Length - dist[0];
                    }
                    else if (Axis == 1)
                    {
                        dist[0] = Math.Abs(p[0] - spt.X);
                        if (p.Length > 3)
                            dist[1] = Math.Abs(p[2] - spt.X) - dist[0];
                    }
                    else if (Axis == 2)
                    {
                        dist[0] = Math.Abs(p[1] - spt.Y);
                        if (p.Length > 3)
                            dist[1] = Math.Abs(p[3] - spt.Y) - dist[0];
                    }
                    Lzc.AddText((int)9, dist, null);
                };
                pts.ForEach(m => FF1(m));
                return false;
            }
            else
            {
                // Second mode: independent start/end pairs, each written to group 4 with its
                // midpoint as position.
                while (GetPoint2(out pff2) > 0)
                {
                    pts.Add(pff2);
                }
                // A pair (0,0,400,200) is placed at (200,100); a single point is placed at itself.
                FF = p =>
                {
                    Point2D pt = new Point2D(p[0], p[1]);
                    if (p.Length > 3)
                    {
                        pt.X += (p[2] - p[0]) / 2;
                        pt.Y += (p[3] - p[1]) / 2;
                    }
                    Lzc.AddText((int)4, p, pt);
                };
                Lzc.DeleteText(4);
                pts.ForEach(m => FF(m));
                return false;
            }
        }


        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static int GetPoint2(out double[] pf, double[] spt)
        {
            // The rubber band starts at spt. Returns 0 when cancelled, 2 with four coordinates
            // when a second point was picked, and otherwise 1 with the first pick's array as
            // returned.
            object pff = ToCAD.Utility.GetPoint(spt, "结束点");
            if (pff == null)
            {
                pf = null; return 0;
            }
            else
            {
                object jjee = ToCAD.Utility.GetPoint(pff, "第二个点");
                pf = (double[])pff;
                if (jjee != null)
                {
                    double[] pfl2 = (double[])jjee;
                    pf = new double[] { pf[0], pf[1], pfl2[0], pfl2[1] };
                    return 2;
                }
                else
                    return 1;
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static int GetPoint2(out double[] pf)
        {
            // Same contract as the overload above, but the first point is free and the second is
            // rubber-banded from it; the single-point result is cut to two coordinates.
            object pff = ToCAD.Utility.GetPoint("起始点");
            if (pff == null)
            {
                pf = null; return 0;
            }
            else
            {
               
                double[] jsdf = (double[])pff;
                Point2D jsdfsdf = new Point2D(jsdf[0], jsdf[1]);
                object jjee = ToCAD.Utility.GetPoint(pff, "结束点");
                if (jjee != null)
                {
                    double[] pfl2 = (double[])jjee;
                    pf = new double[] { jsdfsdf.X, jsdfsdf.Y, pfl2[0], pfl2[1] };
                    return 2;
                }
                else
                {
                    pf = new double[]{jsdfsdf.X,jsdfsdf.Y};
                    return 1;
                }
                  
            }
        }

        /// <summary> 梁线移动
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void MoveY(IntPtr Handle)
        {
            // Collects move lines as start/end pairs and replaces text group 7 with them. A first
            // pick is required, and it becomes the first start point.
            Cherry.Drawing Drawing = CommonClass.LiangView;
            LZCommon Lzc = (LZCommon)Drawing.First(e => e is LZCommon);
            if (Lzc == null) return;
            Lzc = Lzc.FistBeam;
            List<Line2D> Lis = new List<Line2D>();
            if (!AcadApplication.Connect(true, true)) return;
            double[] pff3 = ToCAD.Utility.GetPoint("梁线移动");
            if (pff3 == null) return;
            Play("qgxdyd");
            // pff3 holds an open start point. Picking closes a line and clears it; the next pick
            // opens a new one. Picks A,B,C,D then cancel give lines AB and CD.
            while (true)
            {
                double[] pff2 = null;
                if (pff3 != null) pff2 = ToCAD.Utility.GetPoint(pff3, "移动点");
                else pff2 = ToCAD.Utility.GetPoint("起始点");
                if (pff2 != null)
                {
                    Play("djydddddd");
                    if (pff3 == null)
                        pff3 = pff2;
                    else
                    {
                        Lis.Add(new Line2D(pff3[0], pff3[1], pff2[0], pff2[1]));
                        pff3 = null;
                    }
                }
                else
                {
                    // Cancelling with a start open drops that start and keeps asking; cancelling
                    // with nothing open ends the loop.
                    if (pff3 != null)
                    {
                        pff3 = null;
                        continue;
                    }
                    break;
                }
            }
            Lzc.DeleteText(7);
            Lis.ForEach(l => Lzc.AddText(7, l, new Point2D()));
            IsCadMin(Handle);
        }

        /// <summary> 集中标注
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool GetJiZhongBiaoZhu()
        {
          
            // Returns true once the selected texts are joined into FocusTag and JiZhong has
            // appended its extra notes.
            if (LiangGC.setting.isKaiqi_yuyin) Play("jzbz");
            if (!AcadApplication.Connect(true, true)) return false;
            SelectionSet set = new SelectionSet();
            set.SelectTextS();
            int count = set.Count;
            if (count == 0) return false;
            string strr = "";
            for (int i = 0; i < count; i++)
            {
                // Each converted text is followed by four spaces, so "A" and "B" become "A    B
                // ".
                strr += LSettingFunc.CADToEJin(set[i].TextString) + "    ";
                set[i].Color = LiangGC.setting.shiqu_color;
            }
            LiangGC.Liang.FocusTag = strr;
            JiZhong();
            return true;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void JiZhong()
        {
            // Flag pair stored into lYaoGu; only the first flag is ever set here.
            bool[] iscancunan = { false, false };
            GJBZ Jzbz = LiangGC.Liang.jzbz;
            // For 二级梁 beams with one rebar string empty, the other string is appended with its *
            // or X marks removed, plus lShuLiang.
            if (Jzbz.lType == BeamStyle.二级梁)
            {
                if (Jzbz.lDownGJ == "" || Jzbz.lUpGJ == "")
                {
                    if (Jzbz.lUpGJ != null && string.IsNullOrEmpty(Jzbz.lDownGJ))
                    {
                        LiangGC.Liang.FocusTag = LiangGC.Liang.FocusTag + "    梁下排:" + Jzbz.lUpGJ.Replace("*", "") +
                                          "展开宽" + Jzbz.lShuLiang + "𝑚";
                    }
                    else if (Jzbz.lDownGJ != null && string.IsNullOrEmpty(Jzbz.lUpGJ))
                    {
                        LiangGC.Liang.FocusTag = LiangGC.Liang.FocusTag + "    梁上排:" + Jzbz.lDownGJ.ToUpper().Replace("X", "") +
                                          "展开宽" + Jzbz.lShuLiang + "𝑚";
                    }
                }
            }
            // When the stirrup spacing JJ is 0, the section table and area note are appended and
            // the first flag is raised.
            if (Jzbz.lGuJin.JJ == 0)
            {
                LiangGC.Liang.FocusTag = LiangGC.Liang.FocusTag + LSettingFunc.GetGujinTable(Jzbz.lJieMian) + "    梁面我方受力区域（面积" + Jzbz.lShuLiang + ")";
                iscancunan[0] = true;
            }

            LiangGC.Liang.jzbz.lYaoGu = iscancunan;
        }
        #endregion

        #region ↑ 定线

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static bool line(out double[] ptf, double[] pf)
        {
            // One pick rubber-banded from pf; false means the user cancelled.
            object pft = ToCAD.Utility.GetPoint(pf, "second pt");
            if (pft == null)
            {
                ptf = null;
                return false;
            }
            else
            {
                ptf = (double[])pft;
                return true;
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void CanZhaoLine(IntPtr Handle, bool IsFirstFun = false)
        {
            if (!AcadApplication.Connect(true, true)) return;
            if (IsFirstFun)
            {
                // First mode: reference offsets measured from a base point are given to the spans.
                // Other mode: selected CAD lines are given to the beam.
                bool isheng;
                LiangGC.IsShift = false;
                double[] pt_s = null;
                // The base point is only asked for when the beam has members; otherwise no offsets
                // are produced.
                if (LiangGC.Liang.lzList != null && LiangGC.Liang.lzList.Count > 0)
                    pt_s = ToCAD.Utility.GetPoint("悬挑基准点");
                List<double[]> XTpoints = new List<double[]>();
                if (pt_s != null)
                {
                    XTpoints.Add(pt_s);
                    double[] points;
                    // Every pick is rubber-banded from the base, not from the previous pick.
                    while (line(out points, pt_s))
                    {
                        XTpoints.Add(points);
                    }
                }
                if (XTpoints.Count > 1)
                {
                    isheng = XTpoints.Max(p => p[0]) - XTpoints.Min(p => p[0]) > XTpoints.Max(p => p[1]) - XTpoints.Min(p => p[1]) ? true : false;
                    //进行x或y轴上等值去重
                    List<double> OnlyOne_XY = new List<double>(XTpoints.Select(p => isheng ? p[0] : p[1]).ToList().Distinct().ToList());
                    // XS is the base's own coordinate because the base was added first. Removing
                    // values within 50 of it drops the base and near misses: base x 1000 and picks
                    // 1020, 2500, 2500 leave a single offset of 1500.
                    double XS = OnlyOne_XY[0];
                    //去除误差值
                    OnlyOne_XY.RemoveAll(t => Math.Abs(XS - t) < 50);
                    foreach (double wee in OnlyOne_XY)
                    {
                        double dd = wee;
                        double off_set = dd - XS;
                        // Each offset goes to the first span whose SetCanZhaoLine accepts it; the
                        // rest are not tried.
                        foreach (KuaData Kud in LiangGC.Liang.LiangList)
                        {
                            if (Kud.SetCanZhaoLine(off_set))
                            {
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                SelectionSet set = new SelectionSet();
                // Selection is filtered on group code 0 with the value CAN标注线, and each selected
                // entity becomes a Line2D from its start and end points.
                set.SelectOnScreen(new short[] { 0 }, new object[] { "CAN标注线" });
                List<Line2D> finl = new List<Line2D>();
                for (int i = 0; i < set.Count; i++)
                {
                    ToCAD.Entity en = set[i];
                    finl.Add(new Line2D(new Point2D(en.StartPoint), new Point2D(en.EndPoint)));
                }
                // Previous DBLine entries are removed before the new lines are applied.
                LiangGC.ListFGX.RemoveAll(f => f is DBLine);
                LiangGC.Liang.SetCanZhaoLine(finl);

            }
            // In both modes, LiangLine entries left in ListFGX are added to the view.
            foreach (Cherry.Entity lin in LiangGC.ListFGX)
            {
                if (lin is LiangLine)
                    CommonClass.LiangView.AddEntity(lin);
            }
            IsCadMin(Handle);
        }
        #endregion

        #region ↑ 轴线标注
        /// <summary>
        /// 轴线标注
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void ZhouHao(IntPtr Handle, bool isFind = false)
        {
            Cherry.Drawing Drawing = CommonClass.LiangView;
            LZCommon Lzc = (LZCommon)Drawing.First(e => e is LZCommon);
            if (Lzc != null)
                Lzc = Lzc.FistBeam;
            if (LiangGC.setting.isKaiqi_yuyin) Play("");//"轴线标注"
            // Replay mode: redraws the stored axis names into group 3 without contacting CAD.
            if (isFind)
            {
                if (Lzc != null && LiangGC.setting.zhouhaoHenXiang != null && LiangGC.setting.zhouhaoHenXiang.Count > 0)
                    LiangGC.setting.zhouhaoHenXiang.ForEach(m =>
                        Lzc.AddText((int)3, m.Name, new Point2D(m.X, m.Y)));
                return;
            }
            if (!AcadApplication.Connect(true, true)) return;
            // GetAxis returns a flat list of (name, x, y) triples; null aborts before the stored
            // names are touched.
            List<object> ff = ToCAD.Utility.GetAxis();
            if (ff == null) return;
            // A successful read replaces all stored axis names, even when the list holds no full
            // triple.
            LiangGC.setting.zhouhaoHenXiang = new List<ZhouHao>();
            Zhu[] zhus = LiangGC.LiangView.lzList.OfType<Zhu>().ToArray();
            // The index points at the y of each triple: for ["A",100.0,200.0,"B",…] the first pass
            // uses i = 2. A trailing partial triple is skipped.
            for (int i = 2; i < ff.Count; i = i + 3)
            {
                ZhouHao zhou = new ZhouHao((string)ff[i - 2], LSettingFunc.DelGeWei((double)ff[i - 1], 1, 0.0001), LSettingFunc.DelGeWei((double)ff[i], 1, 0.0001));
                Point2D point = new Point2D(zhou.X, zhou.Y);
                if (Lzc != null) Lzc.AddText((int)3, zhou.Name, point);
                LiangGC.setting.zhouhaoHenXiang.Add(zhou);
            }
            IsCadMin(Handle);
        }




       
        #endregion

        #region ↑ 圆弧

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void GetArc(IntPtr Handle)
        {
            Cherry.Drawing Drawing = CommonClass.LiangView;
            LZCommon Lzc = (LZCommon)Drawing.First(e => e is LZCommon);
            if (Lzc == null)
                return;
            Lzc = Lzc.FistBeam;
            if (!AcadApplication.Connect(true, true)) return;
            double[] pff3 = ToCAD.Utility.GetPoint("圆弧插入点");
            if (pff3 == null)
            {
            }
            else
            {
                // An empty-text entry in group 6 marks the arc position, and DPaint redraws the
                // view. A cancelled pick adds nothing, but CAD is still minimized.
                Lzc.AddText(6, "", new Point2D(pff3[0], pff3[1]));
                CommonClass.LiangView.DPaint();
            }
            IsCadMin(Handle);
        }
        #endregion

        #region ↑ 基本信息区域

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void IsHalf(Form LiangForm)
        {
            // Docks the form over the top half of the primary screen at full width and keeps it
            // above other windows.
            LiangForm.WindowState = FormWindowState.Normal;
            LiangForm.Height = Screen.PrimaryScreen.Bounds.Height / 2;
            LiangForm.Width = Screen.PrimaryScreen.Bounds.Width;
            LiangForm.Location = new System.Drawing.Point(0, 0);
            LiangForm.TopMost = true;
        }
        #endregion

        #region ↑  CAD相关

        /// <summary>
        /// 最小化CAD并激活窗体
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void IsCadMin(IntPtr Handle)
        {
            // Does nothing unless isCADmin is set and a CAD object exists; then CAD is minimized
            // and the given window is brought forward.
            if (!LiangGC.setting.isCADmin) return;
            if (AcadApplication.CadObj == null) return;
            AcadApplication.MinWindow();
            SetForegroundWindow(Handle);
        }

        /// <summary>
        /// 链接文字
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static bool LianJieTxtS(ref SelectionSet SET)
        {
            // Returns true only when CAD can't be reached; otherwise SET is replaced with a new
            // text selection.
            if (!AcadApplication.Connect(true, true)) return true;
            SET = new SelectionSet();
            SET.SelectTextS();
            return false;
        }
        /// <summary>
        /// 链接线
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static SelectionSet LianJieLineS(int handle)
        {
            // Returns null when CAD can't be reached or nothing is selected. CAD is minimized and
            // the window refocused before the count check, so an empty selection still does both.
            if (!AcadApplication.Connect(true, true)) return null;
            SelectionSet set = new SelectionSet();
            set.SelectOnScreen(new short[] { 0 }, new object[] { "CAN标注线" });
            AcadApplication.MinWindow();
            AcadApplication.SetForegroundWindow(handle);
            if (set.Count == 0) return null;
            return set;
        }

        /// <summary>
        /// 链接点
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static bool LianJiePoints(ref List<double[]> pts)
        {
            // Returns true when CAD can't be reached or the first pick is cancelled. Otherwise pts
            // gains a chain in which each pick is rubber-banded from the previous one.
            if (!AcadApplication.Connect(true, true)) return true;
            double[] ptf = ToCAD.Utility.GetPoint("固金 区域起始点");
            if (ptf == null) return true;
            Play("primejyieijeigeieuijeoetwohundredthirtyoieijiojoefiweingstarushopeallofyou");
            pts.Add(ptf);
            double[] pff2 = null;
            while (ptf != null)
            {
                pff2 = ToCAD.Utility.GetPoint(ptf, "第二个点");
                if (pff2 != null)
                {
                    Play("qianjixsixiayiiiieiiwrymoyougegdianhtwotttttttbygjdfosjdfonnnnyoudntblloooveme");
                    pts.Add(pff2);
                    ptf = pff2;
                }
                else
                    break;
            }
            return false;
        }

        /// <summary>
        /// 返回包围盒的中心坐标
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static double[] boundingX(double[] ds)
        {
            // Centre of a box given as (x1,y1,x2,y2). On projected layouts it keeps one coordinate
            // in slot 0: the X centre for horizontal beams, otherwise the Y centre.
            if (LiangGC.setting.isZhengjiao)
                return new double[] { ds[2] / 2 + ds[0] / 2, ds[1] / 2 + ds[3] / 2 };
            if (LiangGC.IsHengXiang)
                return new double[] { ds[2] / 2 + ds[0] / 2, 0 };
            return new double[] { ds[1] / 2 + ds[3] / 2, 0 };
        }
        #endregion

        #region ↑生成图

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static string LiangTu(Form LiangForm)
        {
            // Returns the string read back from CAD, or "" when CAD can't be reached or nothing
            // came back.
            if (!AcadApplication.Connect(true, true)) return "";
            string result = SeleELangS();
            IsCadMin(LiangForm.Handle);
            return result;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static string SeleELangS()
        {
            try
            {
                // A failing SendCommand is ignored here, and the variable is polled anyway.
                Document.SendCommand("(setq shaver "
                                     + "[Insituatitr(\"generatebenhncrjbg\",\"[p]\",\"" + LiangGC.setting.shiqu_color.ToString()
                                     + "\")])\n");
            }
            catch { }
            string wwe = "";
            // DoEvents keeps the UI responsive while waiting. A read that throws is retried, and
            // the first successful read returns at once, mapping null to "".
            while (true)
            {
                System.Windows.Forms.Application.DoEvents();
                try
                {
                    wwe = (string)Document.GetVariable("basjfdoibfs");
                }
                catch
                {
                    continue;
                }
                if (string.IsNullOrEmpty(wwe)) return "";
                else return wwe;
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static void SeleELang()
        {
            try
            {
                // Unlike SeleELangS, a failing SendCommand ends this method.
                Document.SendCommand("(setq shaver "
                                     + "[Insituatitr(\"generatebenhncrjbg\",\"[p]\",\"" + LiangGC.setting.shiqu_color.ToString()
                                     + "\")])\n");
            }
            catch { return; }
            string EJinLanShuju = "";
            while (true)
            {
                System.Windows.Forms.Application.DoEvents();
                try
                {
                    EJinLanShuju = (string)Document.GetVariable("basjfdoibfs");
                }
                catch
                {
                    continue;
                }
                if (string.IsNullOrEmpty(EJinLanShuju)) return;
                // s1 becomes FocusTag with each ! turned into &#xD;.
                string LiangTuQL = GetValue(EJinLanShuju, "s1");
                LiangTuQL = LiangTuQL.Replace("!", "&#xD;");
                LiangGC.LiangView.FocusTag = LiangTuQL;
                LiangTuQL = GetValue(EJinLanShuju, "s");//如果梁长为null，则不创建梁
                // The beam is only created when the s value is present; its commas become + and s6
                // equal to True sets the flag.
                if (!string.IsNullOrEmpty(LiangTuQL)) LiangGC.Liang.Add(LiangTuQL.Replace(',', '+'), GetValue(EJinLanShuju, "s6") == "True", CommonClass.LiangView, "Create:XML", true);
                // Move offsets apply only when the beam has more than one member: entry i moves
                // member i + 2, entries equal to "1" are skipped, and int.Parse throws on any
                // non-integer.
                if (LiangGC.Liang.lzList.Count > 1)
                {
                    LiangTuQL = GetValue(EJinLanShuju, "v1");
                    if (!string.IsNullOrEmpty(LiangTuQL))
                    {
                        string[] sdfl = LiangTuQL.Split(',');
                        for (int i = 0; i < sdfl.Length; i++)
                        {
                            if (sdfl[i] != "1")
                                LiangGC.LiangView.LiangTuMoveY((uint)i + 2, int.Parse(sdfl[i]));
                        }
                    }
                }

                #region 左
                LiangTuQL = GetValue(EJinLanShuju, "nameu"); //梁上名称
                if (!string.IsNullOrEmpty(LiangTuQL))
                {
                    // Lists are split on the literal "&gt;". Names above start at member 2 and
                    // names below at member 1.
                    string[] sdfl = System.Text.RegularExpressions.Regex.Split(LiangTuQL, @"&gt;");
                    for (int i = 0; i < sdfl.Length; i++)
                    {
                        LiangGC.LiangView.LiangTuZhuLeftText((uint)i + 2, sdfl[i], false);
                    }
                }

                LiangTuQL = GetValue(EJinLanShuju, "named"); //梁下名称
                if (!string.IsNullOrEmpty(LiangTuQL))
                {
                    string[] sdfl = System.Text.RegularExpressions.Regex.Split(LiangTuQL, @"&gt;");
                    for (int i = 0; i < sdfl.Length; i++)
                    {
                        LiangGC.LiangView.LiangTuZhuLeftText((uint)i + 1, sdfl[i], true);
                    }
                }
                #endregion

                #region 上
                // sfu and sfu2 both write top texts starting at member 1, so sfu2 items go to the
                // same members as sfu.
                LiangTuQL = GetValue(EJinLanShuju, "sfu");//梁上负筋
                if (!string.IsNullOrEmpty(LiangTuQL))
                {
                    string[] sdfl = System.Text.RegularExpressions.Regex.Split(LiangTuQL, @"&gt;");
                    for (int i = 0; i < sdfl.Length; i++)
                        LiangGC.LiangView.LiangTuTText((uint)i + 1, sdfl[i], false);
                }
                LiangTuQL = GetValue(EJinLanShuju, "sfu2");
                if (!string.IsNullOrEmpty(LiangTuQL))
                {
                    string[] sdfl = System.Text.RegularExpressions.Regex.Split(LiangTuQL, @"&gt;");
                    for (int i = 0; i < sdfl.Length; i++)
                        LiangGC.LiangView.LiangTuTText((uint)i + 1, sdfl[i], false);
                }
                // sfd and sfd2 do the same for the bottom side.
                LiangTuQL = GetValue(EJinLanShuju, "sfd");//梁下负筋
                if (!string.IsNullOrEmpty(LiangTuQL))
                {
                    string[] sdfl = System.Text.RegularExpressions.Regex.Split(LiangTuQL, @"&gt;");
                    for (int i = 0; i < sdfl.Length; i++)
                        LiangGC.LiangView.LiangTuTText((uint)i + 1, sdfl[i], true);
                }
                LiangTuQL = GetValue(EJinLanShuju, "sfd2");
                if (!string.IsNullOrEmpty(LiangTuQL))
                {
                    string[] sdfl = System.Text.RegularExpressions.Regex.Split(LiangTuQL, @"&gt;");
                    for (int i = 0; i < sdfl.Length; i++)
                        LiangGC.LiangView.LiangTuTText((uint)i + 1, sdfl[i], true);
                }
                LiangTuQL = GetValue(EJinLanShuju, "yb");
                if (!string.IsNullOrEmpty(LiangTuQL))
                {
                    string[] dsdf = System.Text.RegularExpressions.Regex.Split(LiangTuQL, @"&gt;");
                    for (int i = 0; i < dsdf.Length; i++)
                    {
                        LiangGC.LiangView.LiangTuYuanBao((uint)i + 1, dsdf[i]);
                    }
                }

                #endregion

                // The loop body runs once after a successful read; it exists only to retry reads
                // that throw.
                break;
            }
            // An empty read returns before this redraw.
            CommonClass.LiangView.DPaint();
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static string GetValue(string VS, string N)
        {
            // Lazy match of the first ≤N≥…≤/N≥ pair; [.\s\S] also spans newlines. For VS
            // "≤s≥3000,4000≤/s≥" and N "s" the result is "3000,4000". A tag "≤s1≥" does not match
            // N "s" because ≥ must follow the name directly.
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(@"≤" + N + "≥(?<v>[.\\s\\S]*?)≤/" + N + "≥");
            System.Text.RegularExpressions.Match m = r.Match(VS);
            if (!m.Success) return "";
            return m.Groups["v"].Value;
        }
        #endregion

        #region ↑ 实区杆件长度

        /// <summary>
        /// 得到杆件 1.L梁 2.B板 3.T梁 4.R梁 5.板左 6.板右 7.配筋图左 8.配筋图右
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static string ShiQuLL()
        {
            // Groups selected texts into columns by left edge and returns the extracted parts
            // joined by +. Returns null when nothing is selected or nothing is extracted.
            if (!AcadApplication.Connect(true, true)) return null;
            SelectionSet SET = new SelectionSet();
            SET.SelectTextS();
            int count = SET.Count;
            if (count == 0) return null;

            List<Tuple<double, string>> WZs = new List<Tuple<double, string>>();

            for (int i = 0; i < count; i++)
            {
                ToCAD.Entity EnF = SET[i];
                if (WZs.Count == 0)
                {
                    WZs.Add(new Tuple<double, string>(EnF.GetBoundingBox()[0], LSettingFunc.CADToEJin(EnF.TextString)));
                    continue;
                }
                else
                {
                    for (int j = 0; j < WZs.Count; j++)
                    {
                        Tuple<double, string> dd = WZs[j];
                        // A text joins the first group whose anchor is within 30 of its left edge;
                        // the anchor stays the first member's X. Texts at x 100, 120 and 500 give
                        // groups "a|b" and "c".
                        if (Math.Abs(dd.Item1 - EnF.GetBoundingBox()[0]) < 30)//当X值相差小于30时，判断为同一类杆件
                        {
                            WZs[j] = new Tuple<double, string>(dd.Item1, dd.Item2 + "|" + LSettingFunc.CADToEJin(EnF.TextString));//添加到前一个里面
                            break;
                        }
                        else if (j == WZs.Count - 1)
                        {
                            WZs.Add(new Tuple<double, string>(EnF.GetBoundingBox()[0], LSettingFunc.CADToEJin(EnF.TextString)));
                            // Extra step past the just-added group so the loop ends instead of
                            // comparing the text with its own new group and appending it twice.
                            j++;
                        }
                    }
                }
            }
            // result stays null until the first non-empty extraction, and each part ends with +,
            // so the string has a trailing +.
            string result = null;
            foreach (Tuple<double, string> f in WZs)
            {
                string dfd = f.Item2; string ddff = (string)Steel.Extract(13, ref dfd, false);
                if (!string.IsNullOrEmpty(ddff))
                {
                    result += ddff.Replace("|", "    ") + "+";
                }
            }
            return result;
        }

        /// <summary>
        /// 得到杆件 1.L梁 2.B板 3.T梁 4.R梁 5.板左 6.板右 7.配筋图左 8.配筋图右
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static string ShiQuLL(IntPtr Handle)
        {
            // Orders matching single-line texts left to right. Neighbours closer than one text
            // height are joined with !, wider gaps with +.
            if (!AcadApplication.Connect(true, true)) return null;
            string result = "";
            SelectionSet ss = new SelectionSet();
            ss.SelectTextS();
            if (ss.Count == 0) return null;
            double height = 0;
            System.Data.DataTable dt = new System.Data.DataTable();
            dt.Columns.Add("文字", typeof(string));
            dt.Columns.Add("X值", typeof(double));
            dt.Columns.Add("Y值", typeof(double));
            for (int i = 0; i < ss.Count; i++)
            {
                // Only AcDbText entries whose converted text contains 。, ], . or … are kept.
                if (ss[i].ObjectName == "AcDbText")
                {
                    ToCAD.Entity e = ss[i];
                    string txtss = LSettingFunc.CADToEJin(e.TextString);
                    if (System.Text.RegularExpressions.Regex.IsMatch(txtss, @"。|]|\.|\.|…"))
                    {
                        // The first kept text's height is the gap threshold for every comparison.
                        if (height == 0) height = e.Height;
                        System.Data.DataRow dr = dt.NewRow();
                        dr["文字"] = txtss;
                        double[] pd = e.InsertionPoint;
                        dr["X值"] = Math.Round(pd[0]); dr["Y值"] = Math.Round(pd[1]);
                        dt.Rows.Add(dr);
                    }
                }
            }
            if (dt.Rows.Count == 0) return null;
            dt.DefaultView.Sort = "Y值 Desc";
            System.Data.DataTable dt2 = dt.DefaultView.ToTable();
            for (int i = dt2.Rows.Count - 2; i >= 0; i--)
            {
                double s1 = (double)dt2.Rows[i]["Y值"]; double s2 = (double)dt2.Rows[i + 1]["Y值"];
                if (s2 - s1 < height)
                {
                    dt2.Rows[i]["Y值"] = s2;
                }
            }
            // After sorting by X descending, the last row is the leftmost text and starts the
            // result.
            dt2.DefaultView.Sort = "X值 Desc";
            System.Data.DataTable dt3 = dt2.DefaultView.ToTable();
            result = dt3.Rows[dt3.Rows.Count - 1]["文字"].ToString();

            // Walking right: with height 250 and X values 0, 100, 1000 for a, b, c, the result is
            // "a!b+c".
            for (int i = dt3.Rows.Count - 2; i >= 0; i--)
            {
                double s1 = (double)dt3.Rows[i]["X值"]; double s2 = (double)dt3.Rows[i + 1]["X值"];
                if (s1 - s2 > height)
                {
                    result += "+" + dt3.Rows[i]["文字"].ToString();
                }
                else
                {
                    result += "!" + dt3.Rows[i]["文字"].ToString();
                }
            }
            IsCadMin(Handle);
            return result;
        }
        #endregion
    }
}
