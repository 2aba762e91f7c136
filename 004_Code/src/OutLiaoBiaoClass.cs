/*
 * Builds material-table rows for the beam held in the static LiangGC state. ToLiaoBiao walks the
 * main longitudinal bars in the order set by the settings and turns each group into an ArrayList
 * row through OneToLiaoBiao. The "四" token hands off to QitaToBiao, which appends plain string[]
 * rows for hangers, stirrups, tie hooks and dots. When a span number is given, Fenduanxian picks
 * the cut polylines and FindInterX turns each one into an x at a given height. CalGJ_FD and
 * SplitGj then trim the bars' working fields to that range, and the other builders filter by the
 * same x range. Every builder appends to the one ArrayList passed by ref, so the order of calls
 * decides the order of rows.
 */
using Bamboo;
using Cherry;
using Seltetix;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using ToCAD;

namespace Code
{
    /// <summary>
    /// Main bar rows are five-entry ArrayLists. Every row from QitaToBiao is a seven-entry
    /// string[]: name, shape, size text, grade plus diameter, count plus the "+jianshu" suffix,
    /// note, and one extra column.
    /// </summary>
    public static class OutLiaoBiaoClass
    {

        /// <summary>
        /// 转换成材料表数据
        /// 每个元素为 ArrayList 或 string[]：
        /// ArrayList[0]  string[] 材料表一行的显示字符串
        /// ArrayList[1]  int[] 起点弯钩造型
        /// ArrayList[2]  int[] 终点弯钩造型
        /// ArrayList[3]  long[] 各段钢筋的长度
        /// ArrayList[4]  string[] 各段的接头说明
        /// </summary>
        /// <param name="fd">断筋的跨号，-1为不断筋</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ArrayList ToLiaoBiao(int fd = -1)
        {
            // With no recognised bars, a message box is shown and null is returned, so callers
            // must handle a null table.
            if (LiangGC.ListGJ == null || LiangGC.ListGJ.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("没有识别到该梁的钢筋信息,无法生成材料表！", "提示");
                return null;
            }
            // For any view type other than 1, ViewClass.addGJCS(0, false) is called before the cut
            // lines are looked up and before the bars are read from ListGJCeShi.
            if (LiangGC.ViewType != 1)
            {
                //修改断筋套筒
                ViewClass.addGJCS(0, false);
            }
            // Null when fd is -1 or no cut line is found. Otherwise a two-element array whose [0]
            // is the left cut and [1] is the right cut, and either entry may be null.
            var gjx_arr = Fenduanxian(fd);

            // Only GangJinC items take part. If there are none, the method returns null without
            // showing a message.
            var gjc_disTao = LiangGC.ListGJCeShi.OfType<GangJinC>().ToList();
            if (gjc_disTao.Count == 0)
                return null;
            // CopyData1 is called on every bar before any trimming. CalGJ_FD, SplitGj and
            // OneToLiaoBiao read and write the fields ending in 1 (SX1, EX1, SLen1, ELen1,
            // lisDj1).
            foreach (var item in gjc_disTao)
            {
                item.CopyData1();
            }
            // The beam name is also stored back into LiangGC.Lname. The local copy then collects
            // the support text and is printed only in the first row produced.
            var name = LiangGC.Liang.Lname;
            LiangGC.Lname = name;
            var zhu_list = LiangGC.Liang.ZhuList.ToList();
            if (zhu_list.Count > 0)
            {
                // With a cut, the support text names the columns at the cut positions. Without
                // one, it names the first and last column as the through range.
                if (fd != -1 && gjx_arr != null)
                {
                    // Each cut x defaults to the beam view box edge and is measured at y = 0. A
                    // missing side therefore falls back to the beam's own left or right end.
                    Box2D dbox0 = LiangGC.LiangView.DBox();
                    double[] interX_jiagu = new double[] { dbox0.X1, dbox0.X2 };
                    if (gjx_arr[0] != null)
                        interX_jiagu[0] = FindInterX(gjx_arr[0], 0);
                    if (gjx_arr[1] != null)
                        interX_jiagu[1] = FindInterX(gjx_arr[1], 0);
                    // dh_zhu1 is the first column whose right edge (X + Lenght) reaches the left
                    // cut. Example: columns at X 0 and 6000, each 500 long, with the left cut at
                    // 5800: the first column ends at 500, so the second one is chosen. If none
                    // qualifies, the last column is used.
                    ZhuData dh_zhu1 = zhu_list.Find(u => u.X + u.Lenght >= interX_jiagu[0]);
                    if (dh_zhu1 == null) dh_zhu1 = zhu_list[zhu_list.Count - 1];
                    // dh_zhu2 is the last column starting at or left of the right cut, with the
                    // first column as fallback.
                    ZhuData dh_zhu2 = zhu_list.FindLast(u => u.X <= interX_jiagu[1]);
                    if (dh_zhu2 == null) dh_zhu2 = zhu_list[0];
                    // A column's NumStr is shown when it is non-empty; otherwise its numeric Num
                    // is shown.
                    var startZhu_num = string.IsNullOrEmpty(dh_zhu1.NumStr) ? dh_zhu1.Num.ToString() : dh_zhu1.NumStr;
                    var endZhu_num = string.IsNullOrEmpty(dh_zhu2.NumStr) ? dh_zhu2.Num.ToString() : dh_zhu2.NumStr;
                    // The support the bars reach is reported as fd + 1, so span 0 reads as support
                    // 1.
                    name += "\n梁上部钢筋按" + startZhu_num + "#柱心和" + endZhu_num + "#柱心为标准";
                    name += $"\n向右伸入{fd + 1}#支座";
                }
                else
                {
                    var dh_zhu1 = zhu_list[0];
                    var str2 = (string.IsNullOrEmpty(dh_zhu1.NumStr)) ? dh_zhu1.Num.ToString() : dh_zhu1.NumStr;
                    name += $"\n梁上部钢筋支座柱心为{str2}";
                    if (zhu_list.Count > 1)
                    {
                        dh_zhu1 = zhu_list.Last();
                        str2 = (string.IsNullOrEmpty(dh_zhu1.NumStr)) ? dh_zhu1.Num.ToString() : dh_zhu1.NumStr;
                        name += $"至{str2}" + "处拉通。";
                    }
                    else
                        name += "处拉通。";
                }
            }
            // Collects the rows of every group in the order the settings tokens list them.
            ArrayList arr = new ArrayList();
            // The order setting is a comma-separated list of tokens: "支", "下", "右" and "四". The
            // tokens are processed in sequence and may repeat.
            var order = LiangGC.setting.order.Split(',');

            List<GangJinC> gjc1 = null;
            for (int i = 0; i < order.Length; i++)
            {
                // "四" is the only token that appends non-main-bar rows. All other tokens pick a
                // set of main bars from gjc_disTao.
                if (order[i] != "四")
                {
                    if (order[i] == "支")
                    {

                        // With shangjin_anpai set, layer "上筋1" bars sort by CengShu first, then
                        // Num. Otherwise they sort by Num first, then CengShu. Both orders break
                        // ties by Y, highest first.
                        if (LiangGC.setting.shangjin_anpai)
                        {
                            gjc1 = gjc_disTao.Where(gj => gj.Layer == "上筋1").OrderBy(u => u.CengShu).ThenBy(u => u.Num).ThenByDescending(u => u.Y).ToList();
                        }
                        else
                        {
                            gjc1 = gjc_disTao.Where(u => u.Layer == "上筋1").OrderBy(u => u.Num).ThenBy(u => u.CengShu).ThenByDescending(u => u.Y).ToList();
                        }
                        // If isJcl is false, the "右上筋1" bars follow the "上筋1" bars here. The "右"
                        // token then leaves them out while "支" is in the order, so each such bar
                        // is listed once.
                        if (!LSettingFunc.isJcl)
                            gjc1.AddRange(gjc_disTao.Where(gj => gj.Layer == "右上筋1").ToList());
                    }
                    else if (order[i] == "下")
                    {
                        // The "下" token selects only layer "底筋1", ordered by Num and then by Y
                        // descending.
                        gjc1 = gjc_disTao.Where(gj => gj.Layer == "底筋1").OrderBy(u => u.Num).ThenByDescending(u => u.Y).ToList();
                    }
                    else if (order[i] == "右")
                    {
                        // "右上筋1" bars come here when isJcl is set or when no "支" token exists. If
                        // isJcl is set and "支" is absent, the "上筋1" bars are also appended here,
                        // since no other token would list them.
                        gjc1 = gjc_disTao.Where(gj => gj.Layer == "右上筋1" && (LSettingFunc.isJcl || !order.Contains("支"))).OrderBy(u => u.Num).ThenByDescending(u => u.Y).ToList();
                        if (LSettingFunc.isJcl && !order.Contains("支"))
                            gjc1.AddRange(gjc_disTao.Where(gj => gj.Layer == "上筋1").ToList());
                    }
                    // With cut lines, bars outside the range are dropped and crossing bars are
                    // trimmed before grouping.
                    if (gjx_arr != null)
                    {
                        CalGJ_FD(ref gjc1, gjx_arr);
                    }
                    // Each pass takes the first remaining bar as the reference, emits its group
                    // and removes the group from gjc1, so the loop ends when the list is empty.
                    while (gjc1.Count > 0)
                    {

                        List<GangJinC> list;
                        GangJinC gj = gjc1[0];

                        // With isHebing set, every remaining bar for which GJCisSame(gj) holds
                        // joins one row, and counts are summed in OneToLiaoBiao. Otherwise each
                        // bar gets its own row.
                        if (LiangGC.setting.isHebing)
                        {
                            list = gjc1.Where(u => u.GJCisSame(gj)).ToList();
                            gjc1.RemoveAll(u => u.GJCisSame(gj));
                            OneToLiaoBiao(list, ref arr, name);
                        }
                        else
                        {
                            list = new List<GangJinC>();
                            list.Add(gj);
                            gjc1.Remove(gj);
                            OneToLiaoBiao(list, ref arr, name);
                        }
                        // The name is cleared after the first group, so the beam name and support
                        // text appear only in the table's first row.
                        name = "";
                    }
                }
                else
                {
                    // Hangers, stirrups, tie hooks and dots are appended at the point where "四"
                    // sits in the order.
                    QitaToBiao(ref arr, gjx_arr);
                }
            }
            return arr;
        }

        //断筋时修改梁钢筋 (重要)
        /// <summary>
        /// 断筋时将断筋线外的钢筋剔除，断筋线穿过的钢筋按断筋线截断
        /// </summary>
        /// <param name="list"></param>
        /// <param name="arr">断筋线，[0]为左侧，[1]为右侧</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CalGJ_FD(ref List<GangJinC> list, Polyline[] arr)
        {
            //剔除掉所有修改信息后后 修改list中的所有钢筋值修改为断筋位置。 只修改起点和终点位置信息
            if (arr[0] != null)
                list.RemoveAll(u => u.EX <= arr[0].DBox().X1);
            if (arr[1] != null)
                list.RemoveAll(u => u.SX >= arr[1].DBox().X2);
            // After the bounding-box prefilter above, the loop runs backwards because bars are
            // removed while iterating. The exact check uses the cut line's x at each bar's own
            // height.
            for (int i = list.Count - 1; i >= 0; i--)
            {
                GangJinC gjc = list[i];
                double gjc_Y = gjc.Y;
                // Pass 0 handles the left cut and pass 1 the right cut. A null entry is skipped.
                for (int j = 0; j < 2; j++)
                {
                    if (arr[j] == null) continue;
                    var b = j == 0 ? false : true;
                    var isLeft = b ? false : true;
                    // The cut x is read at the bar's Y, so a slanted or stepped cut line can trim
                    // bars in different layers at different x values.
                    var interX = FindInterX(arr[j], gjc_Y);
                    if (isLeft)
                    {
                        // A bar ending at or left of the left cut is removed. A bar starting left
                        // of it is trimmed by SplitGj. The break stops the right-cut pass from
                        // touching a bar that was already removed.
                        if (gjc.EX <= interX)//如果整个钢筋都在断筋线左侧
                        {
                            list.Remove(gjc);
                            break;
                        }
                        else if (gjc.SX < interX)
                        {
                            SplitGj(ref gjc, interX, isLeft);
                        }
                    }
                    else
                    {
                        // This mirrors the left case: a bar starting at or right of the right cut
                        // is removed, and one ending right of it is trimmed at its end.
                        if (gjc.SX >= interX)//如果整个钢筋都在断筋线右侧
                        {
                            list.Remove(gjc);
                            break;
                        }
                        else if (gjc.EX > interX)
                        {
                            SplitGj(ref gjc, interX, isLeft);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 编钢筋分割开，没有弯钩。断筋线外直接按照直筋计算
        /// </summary>
        /// <param name="gjc1"></param>
        /// <param name="interX"></param>
        /// <param name="isLeft"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SplitGj(ref GangJinC gjc1, double interX, bool isLeft = true)
        {

            // The hook length on the cut end is cleared. OneToLiaoBiao then emits no hook shape
            // for that end, since it checks SLen1 and ELen1 for null.
            if (isLeft)//左侧
            {
                gjc1.SLen1 = null;
            }
            else//右侧
            {
                gjc1.ELen1 = null;
            }
            // A bar with no joints only has its start raised, or its end lowered, to the cut. It
            // is never lengthened.
            if (gjc1.lisDj1 == null || gjc1.lisDj1.Count == 0)
            {
                if (isLeft && gjc1.SX1 < interX)
                    gjc1.SX1 = interX;
                else if (!isLeft && interX < gjc1.EX1)
                    gjc1.EX1 = interX;
            }
            else
            {
                // Each pass on the left side reads lisDj1[0], because a dropped joint shifts the
                // next joint to the front. The right side always reads the last joint.
                int dj_num = gjc1.lisDj1.Count;
                for (int k = 0; k < dj_num; k++)
                {
                    int index = isLeft ? k : dj_num - 1 - k;
                    if (isLeft)
                    {
                        // The snap tolerance is half the first joint's length, but at least 200.
                        // Example: a joint at x 3000 that is 600 long gives db 300. A cut at 2500
                        // sets SX1 to 2500 and the joint offset x to 500. A cut at 2800 snaps SX1
                        // to 3000 with offset 0. A cut at 3500 drops the joint.
                        double db = Math.Max(200, (double)gjc1.lisDj1[0].length / 2);
                        var db_x1 = gjc1.getX1(1);
                        // getX1(1) is used as the x of the first joint, and the result is compared
                        // against the cut x.
                        if (interX < db_x1 - db)
                        {
                            gjc1.SX1 = interX;
                            var dj = gjc1.lisDj1[0];
                            dj.x = db_x1 - interX;
                            gjc1.lisDj1[0] = dj;
                            break;
                        }
                        else if (interX <= db_x1 + db && interX >= db_x1 - db)
                        {
                            // When the cut falls within db of the joint, the bar starts exactly at
                            // the joint. The offset becomes 0, so the first segment has no length
                            // left of the joint.
                            gjc1.SX1 = db_x1;
                            var dj = gjc1.lisDj1[0];
                            dj.x = 0;
                            gjc1.lisDj1[0] = dj;
                            break;
                        }
                        else
                        {
                            // When the cut lies past this joint, the joint is removed and its
                            // offset is added to SX1. The next pass then tests the following joint
                            // against the moved start.
                            double db2 = gjc1.lisDj1[0].x;
                            gjc1.lisDj1.Remove(gjc1.lisDj1[0]);
                            gjc1.SX1 += db2;
                            // After the last joint has been dropped, the start is raised to the
                            // cut if it is still left of it.
                            if (k == dj_num - 1)
                            {
                                if (gjc1.SX1 < interX)
                                    gjc1.SX1 = interX;
                            }
                        }
                    }
                    else
                    {
                        // On the right side the tolerance is half the last joint's length, but at
                        // least 100.
                        double db = Math.Max(100, (double)gjc1.lisDj1[gjc1.lisDj1.Count - 1].length / 2);
                        // index counts down from the last joint, so db_x2 is the x of the joint
                        // currently at the end of the list.
                        var db_x2 = gjc1.getX1(index + 1);
                        // A cut more than db right of the last joint only moves EX1 to the cut,
                        // and the joint list stays unchanged.
                        if (interX > db_x2 + db)
                        {
                            gjc1.EX1 = interX;
                            break;
                        }
                        else if (interX <= db_x2 + db && interX >= db_x2 - db)
                        {
                            // A cut within db of the joint snaps the bar end to the joint
                            // position.
                            gjc1.EX1 = db_x2;
                            break;
                        }
                        else
                        {
                            // A cut left of the joint removes the last joint. The bar end is moved
                            // to the cut only when no joints remain and the cut is left of EX1.
                            gjc1.lisDj1.RemoveAt(gjc1.lisDj1.Count - 1);
                            if (interX < gjc1.EX1 && gjc1.lisDj1.Count == 0)
                                gjc1.EX1 = interX;
                        }
                    }
                }
            }
        }




        /// <summary>
        /// 根据要断筋的跨度数查找断筋线
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Polyline[] Fenduanxian(int index)
        {
            // -1 means no cut, which makes ToLiaoBiao treat every bar as full length.
            if (index == -1)
                return null;
            // Cut lines are the polylines in ListFGX on LiangArc.LayerName, sorted left to right
            // by their first vertex X. Span n then lies between line n-1 and line n.
            var list1 = LiangGC.ListFGX.OfType<Polyline>().Where(f => f.Layer == LiangArc.LayerName).ToList();
            if (list1.Count == 0)
                return null;
            list1 = list1.OrderBy(u => u.Coordinates[0].X).ToList();
            var list2 = LiangGC.ListGJCeShi.OfType<GangJinC>().ToList();
            var arr_fdx = new Polyline[2];
            Polyline polyline;
            List<GangJinC> gjlist;
            // Span 0 has only a right cut, namely the first line. It is kept only if some bar
            // starts left of that line's box right edge; otherwise null is returned.
            if (index == 0)
            {
                polyline = list1[0];
                var maxX = polyline.DBox().X2;
                gjlist = list2.Where(u => u.SX < maxX).ToList();
                if (gjlist.Count > 0)
                    arr_fdx[1] = polyline;
                else
                    return null;
            }
            else if (index == list1.Count)
            {
                // A span number equal to the line count means the last span, which has only a left
                // cut. It is kept only if some bar ends right of the line's box left edge.
                polyline = list1.Last();
                var minX = polyline.DBox().X1;
                gjlist = list2.Where(u => u.EX > minX).ToList();
                if (gjlist.Count > 0)
                    arr_fdx[0] = polyline;
                else
                    return null;
            }
            else
            {
                var polyline1 = list1[index - 1];
                var maxX = polyline1.DBox().X2;
                gjlist = list2.Where(u => u.SX < maxX).ToList();
                if (gjlist.Count > 0)
                    arr_fdx[0] = polyline1;
                var polyline2 = list1[index];
                var minX = polyline2.DBox().X1;
                gjlist = list2.Where(u => u.EX > minX).ToList();
                if (gjlist.Count > 0)
                    arr_fdx[1] = polyline2;
            }
            return arr_fdx;

        }

        /// <summary>
        /// Returns the x where the polyline is crossed at height y. Callers use it to place a cut
        /// for a bar layer or a fixed height.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double FindInterX(Polyline polyline, double y)
        {
            double interX = 0;
            bool isFind = false;
            // Segments whose vertical extent is 200 or less are skipped, so only the steep parts
            // of a stepped cut line count.
            for (int i = 0; i < polyline.Coordinates.Count - 1; i++)
            {
                var line0 = polyline.Line(i);
                if (Math.Abs(line0.Y1 - line0.Y2) <= 200)
                    continue;
                var maxY = Math.Max(line0.Y1, line0.Y2);
                var minY = Math.Min(line0.Y1, line0.Y2);
                if (y <= maxY && y >= minY)
                {
                    isFind = true;
                    // The first steep segment whose y range contains y is used. Its x is found by
                    // intersecting it with a horizontal line at y that spans the segment's x
                    // range.
                    var line1 = new Bamboo.Line2D(new Point2D(line0.X1, y, 0), new Point2D(line0.X2, y, 0));
                    interX = line1.IntersectPt(line0).X;
                    break;
                }
            }
            // If no steep segment spans y, the x comes from the ends of the polyline.
            if (!isFind)
            {
                var maxY = polyline.DBox().Y2;
                var minY = polyline.DBox().Y1;
                var pt1 = polyline.Coordinates[0];
                var pt2 = polyline.Coordinates.Last();
                // Above the polyline's box, the x of whichever end vertex is higher is used. Below
                // it, the x of the lower end vertex is used. Example: ends (1000, 0) and (1200,
                // 800) with y = 900 give 1200.
                if (y > maxY)
                {
                    interX = pt1.Y > pt2.Y ? pt1.X : pt2.X;
                }
                else if (y < minY)
                {
                    interX = pt1.Y < pt2.Y ? pt1.X : pt2.X;
                }
                else
                {
                    // y lies inside the box but on no steep segment, so the box's mid x is used.
                    interX = (polyline.DBox().X1 + polyline.DBox().X2) / 2;
                }
            }
            return interX;
        }

        /// <summary>
        /// 将一组相同的钢筋转换为材料表行
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OneToLiaoBiao(List<GangJinC> list, ref ArrayList arr, string name = "")
        {
            // Nothing is written for an empty group, or when the bars in it have no entries in
            // GjList.
            if (list == null || list.Count == 0) return;
            var gjc1 = list[0];
            // The row count is the total of GjList entries over all bars in the group.
            var jishu = list.Sum(u => u.GjList.Count);
            if (jishu == 0) return;
            string[] beiZhu = gjc1.GetBeiZhu();
            var beizhu = beiZhu[0];
            // The second part of GetBeiZhu is added to the note for beams with more than one span
            // and for "右上筋1" bars.
            if (LiangGC.Liang.LiangList.Count > 1 || gjc1.Layer == "右上筋1")
                beizhu += beiZhu[1];

            // For merged groups the note lists each bar's count, joined by "+" and prefixed with
            // the second GetBeiZhu part of every bar after the first. Example: counts 2, 3 and 1
            // give "2+x3+y1", where x and y are those parts.
            if (list.Count > 1)
            {
                beizhu += list[0].GjList.Count;
                for (int i = 1; i < list.Count; i++)
                {
                    beizhu += "+" + list[i].GetBeiZhu()[1] + list[i].GjList.Count;
                }
            }
            // The grade and diameter column comes from the first bar's FristSJZ, cast to string
            // and followed by ZJ.
            var kaiqi5 = (string)gjc1.FristSJZ.JB + gjc1.FristSJZ.ZJ;
            int[] dzijian1 = gjc1.GetZaoXingGroup(true);
            int[] dzijian2 = gjc1.GetZaoXingGroup(false);
            var jianshu_str = "";
            // jianshu above 1 is appended as "+n" to every count in the table.
            if (LiangGC.jianshu > 1)
                jianshu_str = "+" + LiangGC.jianshu;
            // The start hook group keeps element 0 and reverses the rest. Example: [5, 1, 2, 3]
            // becomes [5, 3, 2, 1]. This happens only if SLen1 is set and element 1 is non-zero;
            // otherwise the group is a single 0.
            int[] c_start = new int[1];
            if (gjc1.SLen1 != null && dzijian1 != null && dzijian1.Length > 1 && dzijian1[1] != 0)
            {
                c_start = new int[dzijian1.Length];
                c_start[0] = dzijian1[0];
                for (int k = 1; k < dzijian1.Length; k++)
                {
                    c_start[k] = dzijian1[dzijian1.Length - k];
                }
            }
            // The end hook group is used unchanged under the same conditions, which read ELen1.
            int[] c_end = new int[1];
            if (gjc1.ELen1 != null && dzijian2 != null && dzijian2.Length > 1 && dzijian2[1] != 0)
            {
                c_end = dzijian2;
            }
            //材料长度
            var Lis_danjin = gjc1.lisDj1 == null ? 0 : gjc1.lisDj1.Count;
            // n joints split the bar into n + 1 segments. GetLength1(i) gives segment i and lens
            // holds them in order.
            var lens = new long[Lis_danjin + 1];
            var jiangongshuoming = new string[Lis_danjin];
            lens[0] = gjc1.GetLength1(0);
            string jiangongshuoming_str = "";
            for (int i = 0; i < Lis_danjin; i++)
            {
                lens[i + 1] = gjc1.GetLength1(i + 1);
                var type1 = gjc1.lisDj1[i].type;
                var h = gjc1.lisDj1[i].length;
                string shuoming = "搭接";
                // Joint type codes 2 to 7 map to named splice kinds. Any other code is reported as
                // "搭接".
                if (type1 == 3)
                    shuoming = "直螺纹";
                else if (type1 == 2)
                    shuoming = "电渣压力焊";
                else if (type1 == 4)
                    shuoming = "挤压";
                else if (type1 == 5)
                    shuoming = "锥螺纹";
                else if (type1 == 6)
                    shuoming = "等强度";
                else if (type1 == 7)
                    shuoming = "其他机械连接";
                jiangongshuoming[i] = shuoming;
                // Each splice kind is noted once, with its length, and only if that length is
                // non-zero. Example: two type 3 joints of length 0 and 40 give "直螺纹长40；".
                if (!jiangongshuoming_str.Contains(shuoming) && h != 0)
                    jiangongshuoming_str = jiangongshuoming_str + shuoming + "长" + h + "；";
            }
            // For bars with joints the note also gets the bar's overall span EX - SX as an
            // integer. The trailing "；" of the splice list is dropped.
            if (jiangongshuoming.Length > 0)
            {
                beizhu += " ";
                beizhu += (int)(gjc1.EX - gjc1.SX);
                beizhu += "；";
                if (jiangongshuoming_str.Length > 2)
                    beizhu += jiangongshuoming_str.Substring(0, jiangongshuoming_str.Length - 1);

            }
            string[] material_col;
            // A bar without a joint where DjIsBianjing holds becomes one row carrying all
            // segments.
            if (gjc1.HasBianjing() == false)
            {

                // Column order: name, two empty columns, grade and diameter, count, note, and one
                // empty column.
                material_col = new string[]
                {
                        name,
                        "",
                        "",
                        kaiqi5,
                        jishu+jianshu_str,
                        beizhu,
                        "",

                };
                var material_col1 = new ArrayList();
                material_col1.Add(material_col);
                material_col1.Add(c_start);
                material_col1.Add(c_end);
                material_col1.Add(lens);
                material_col1.Add(jiangongshuoming);
                arr.Add(material_col1);
            }
            else
            {
                // cur_index is the joint that closed the previous row, and -1 means no row has
                // been written yet. Each row covers the segments from cur_index + 1 up to joint i.
                var cur_index = -1;
                for (int i = 0; i < gjc1.lisDj1.Count; i++)
                {
                    // A joint where DjIsBianjing holds ends the current row. The grade and
                    // diameter for the row come from GetJBZJ(i - 1).
                    if (gjc1.DjIsBianjing(i))
                    {
                        var cd = "" + gjc1.GetJBZJ(i - 1);
                        material_col = new string[]
                        {
                        cur_index == -1 ? name : "",
                        "",
                        "",
                        cd ,
                        jishu+jianshu_str,
                        beizhu,
                        "",

                        };
                        var c_start1 = cur_index == -1 ? c_start : new int[1];
                        var c_end1 = new int[1];
                        // Example: 3 joints with joint 1 marked. At i = 1, cur_index is -1, so
                        // this row takes lens[0] and lens[1], and its joint texts are "", then the
                        // texts of joints 0 and 1. The start hook and the name go only to this
                        // first row.
                        var lens1 = new long[i - cur_index];
                        for (int j = 0; j < lens1.Length; j++)
                        {
                            lens1[j] = lens[j + cur_index + 1];
                        }
                        // Entry j maps to joint j + cur_index. Entry 0 is the joint that opened
                        // the row and gets the diameter from GetJBZJ(cur_index - 1).ZJ appended;
                        // for the first row it is empty.
                        string[] jiangongshuoming1 = new string[i - cur_index + 1];
                        var str = cur_index >= 0 ? ((gjc1.GetJBZJ(cur_index - 1)).ZJ).ToString() : "";
                        for (int j = 0; j < jiangongshuoming1.Length; j++)
                        {
                            if ((j + cur_index) < 0)
                                jiangongshuoming1[j] = "";
                            else
                                jiangongshuoming1[j] = j == 0 ? (jiangongshuoming[j + cur_index] + str) : jiangongshuoming[j + cur_index];
                        }
                        // A closing joint of "/" or "搭接" is written as "搭接".
                        if (jiangongshuoming1.Last() == "/" || jiangongshuoming1.Last() == "搭接")
                            jiangongshuoming1[jiangongshuoming1.Length - 1] = "搭接";
                        var material_col1 = new ArrayList();
                        material_col1.Add(material_col);
                        material_col1.Add(c_start1);
                        material_col1.Add(c_end1);
                        material_col1.Add(lens1);
                        material_col1.Add(jiangongshuoming1);
                        arr.Add(material_col1);
                        cur_index = i;
                    }
                    // The last joint always closes the remaining segments into a final row that
                    // carries the end hook group. Continuing the example, with cur_index 1 this
                    // row takes lens[2] and lens[3].
                    if (i == gjc1.lisDj1.Count - 1)
                    {
                        var cd = "" + gjc1.GetJBZJ(i);
                        material_col = new string[]
                        {
                        "",
                        "",
                        "",
                        cd ,
                        jishu+jianshu_str,
                        beizhu,
                        "",
                        };
                        var c_start1 = new int[1];
                        var c_end1 = c_end;
                        var lens1 = new long[i - cur_index + 1];
                        for (int j = 0; j < lens1.Length; j++)
                        {
                            lens1[j] = lens[j + cur_index + 1];
                        }
                        // There is one more joint text than segments. Entries past the last joint
                        // (index 3 in the example) become "".
                        string[] jiangongshuoming1 = new string[i - cur_index + 2];
                        var str = "" + gjc1.GetJBZJ(cur_index - 1).ZJ;

                        for (int j = 0; j < jiangongshuoming1.Length; j++)
                        {
                            if ((j + cur_index) > jiangongshuoming.Length - 1)
                                jiangongshuoming1[j] = "";
                            else
                                jiangongshuoming1[j] = j == 0 ? (jiangongshuoming[j + cur_index] + str) : jiangongshuoming[j + cur_index];
                        }

                        var material_col1 = new ArrayList();
                        material_col1.Add(material_col);
                        material_col1.Add(c_start1);
                        material_col1.Add(c_end1);
                        material_col1.Add(lens1);
                        material_col1.Add(jiangongshuoming1);
                        arr.Add(material_col1);
                    }
                }
            }

        }



        //新增其他的钢筋到材料表下面
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void QitaToBiao(ref ArrayList arr, Polyline[] arr_fdx)
        {
            // The table schema holds shape, grade, diameter, size text, count, span number, count
            // text, layer, note and an extra column. Each builder gets its own empty clone.
            DataTable dt = new DataTable();
            dt.Columns.Add("xingzhuang", Type.GetType("System.String"));
            dt.Columns.Add("jingjishu", Type.GetType("System.String"));
            dt.Columns.Add("length", Type.GetType("System.Double"));
            dt.Columns.Add("jiangong", Type.GetType("System.String"));
            dt.Columns.Add("jishu", Type.GetType("System.Int32"));
            dt.Columns.Add("kuanhao", Type.GetType("System.Int32"));
            dt.Columns.Add("jishu1", Type.GetType("System.String"));
            dt.Columns.Add("ceng", Type.GetType("System.String"));
            dt.Columns.Add("beizhu", Type.GetType("System.String"));
            dt.Columns.Add("jijiezhuang", Type.GetType("System.String"));
            DataTable dt1 = dt.Clone();
            DataTable dt2 = dt.Clone();
            //------------------------------------------------处理掉断口后面的钢筋 将其排除掉。
            Box2D dbox = LiangGC.LiangView.DBox();
            // interx_x1 is taken at y = 0 and interx_jiagu at max_y. Both default to the beam view
            // box ends when there is no cut.
            var interx_x1 = new double[] { dbox.X1, dbox.X2 };
            var interx_jiagu = new double[] { dbox.X1, dbox.X2 };
            double min_y = 0;
            // The upper cut point is taken at the height of the first stirrup element, and the
            // lower one at y = 0. With no stirrup element, 0 is used.
            double max_y = LiangGC.ListGJCeShi.OfType<GujinC>().Select(u => u.Y).DefaultIfEmpty(0).First();
            if (arr_fdx != null)
            {
                if (arr_fdx[0] != null)
                {
                    interx_x1[0] = FindInterX(arr_fdx[0], min_y);
                    interx_jiagu[0] = FindInterX(arr_fdx[0], max_y);
                }
                if (arr_fdx[1] != null)
                {
                    interx_x1[1] = FindInterX(arr_fdx[1], min_y);
                    interx_jiagu[1] = FindInterX(arr_fdx[1], max_y);
                }
            }
            // Hangers are filtered at y = 0. GujinToBiao receives the max_y range for stirrups and
            // the y = 0 range for openings. Tie hooks use the max_y range, and the dots CalDiantie
            // counts are filtered by the same range.
            CalDiaojin(ref arr, interx_x1, dt);
            GujinToBiao(ref arr, interx_jiagu, interx_x1, dt1);
            CalLagou(ref arr, interx_jiagu, dt2);
            CalDiantie(ref arr, interx_jiagu);
        }

        /// <summary>
        /// interX bounds the stirrups and interX_jiagu bounds the openings that add extra stirrups.
        /// The rows are merged and appended to arr sorted by grade.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GujinToBiao(ref ArrayList arr, double[] interX, double[] interX_jiagu, DataTable dt)
        {
            var lis = LiangGC.ListGujin.ToList();

            if (lis.Count == 0) return;
            for (int i = 0; i < lis.Count; i++)
            {
                // LiangList is indexed by the stirrup index i here, only when such a span exists.
                // Stirrup groups beyond the span count are not treated as hangers.
                bool isDiao = LiangGC.setting.Lgujin_5d && LiangGC.setting.LType == BeamStyle.宏梁 && LiangGC.Liang.LiangList.Count > i && (!LiangGC.Liang.LiangList[i].YaoJin.N) ? true : false;
                var danpai = "";
                // A stirrup group lying fully outside interX produces no rows.
                if (lis[i].EX <= interX[0] || interX[1] <= lis[i].SX) continue;
                var datas = lis[i].DataLis;
                String jmqjiangong = "";
                // The note lists the spacing of the first entry and its count text. With three
                // entries it also lists the second entry's spacing and text, and the text is
                // written once when both are equal.
                jmqjiangong = "间距" + datas[0].Jianju;
                var danpai_str1 = "(钢丝网上布置" + datas[0].Zhi + "根)";
                if (datas.Count == 3)
                {
                    var danpai_str2 = "(钢丝网内布置" + datas[1].Zhi + "根)";
                    if (danpai_str1 == danpai_str2)
                        jmqjiangong = jmqjiangong + "/" + datas[1].Jianju + danpai_str1;
                    else
                        jmqjiangong = jmqjiangong + danpai_str1 + "/" + datas[1].Jianju + danpai_str2;
                }
                else
                    jmqjiangong += danpai_str1;
                foreach (var item in datas)
                {
                    var sl = item.Sjz.SL;

                    // CalSL is called on the group when an entry has no position list. Every count
                    // then comes from CalGujinSL over the positions inside interX, and entries
                    // counting 0 are skipped.
                    if (item.Lis_x == null)
                        lis[i].CalSL();
                    sl = CalGujinSL(item.Lis_x, interX);
                    if (sl == 0) continue;
                    var jbzj1 = (string)item.Sjz.JB;
                    var jcl_zj = item.Sjz.ZJ;
                    var dr1 = dt.NewRow();

                    // Entries with Zhi other than 1 add an edge row sized W x H, with "*H2" when
                    // H2 is positive.
                    if (item.Zhi != 1)
                    {
                        string str2 = item.Jm.W + "x" + item.Jm.H;
                        if (item.Jm.H2 > 0)
                            str2 = str2 + "*" + item.Jm.H2;
                        if (isDiao)
                            dr1["xingzhuang"] = danpai;
                        else
                            dr1["xingzhuang"] = "钢丝网边(加强筋)";
                        dr1["jingjishu"] = jbzj1;
                        dr1["length"] = jcl_zj;
                        dr1["jiangong"] = str2;
                        dr1["jishu"] = sl;
                        dr1["kuanhao"] = lis[i].Kua;
                        dr1["jishu1"] = "" + sl;
                        dr1["ceng"] = "1";
                        dr1["beizhu"] = jmqjiangong;
                        dr1["jijiezhuang"] = "";
                        dt.Rows.Add(dr1);
                    }
                    // Inner rows count Neigu_num per stirrup. Example: 12 stirrups with 2 inner
                    // each give 24.
                    var jmq_num = item.Neigu_num * sl;

                    if (jmq_num != 0)
                    {
                        string str2 = item.Neigu_jm.W + "x" + item.Neigu_jm.H;
                        if (item.Neigu_jm.H2 > 0)
                            str2 = str2 + "*" + item.Neigu_jm.H2;
                        dr1 = dt.NewRow();
                        if (isDiao)
                            dr1["xingzhuang"] = danpai;
                        else
                            dr1["xingzhuang"] = "钢丝网内";
                        dr1["jingjishu"] = jbzj1;
                        dr1["length"] = jcl_zj;
                        dr1["jiangong"] = str2;
                        dr1["jishu"] = jmq_num;
                        dr1["kuanhao"] = lis[i].Kua;
                        dr1["jishu1"] = "" + jmq_num;
                        dr1["ceng"] = "1";
                        dr1["beizhu"] = jmqjiangong;
                        dr1["jijiezhuang"] = "";
                        dt.Rows.Add(dr1);
                    }
                    // A Danzhi_num of 1 adds one single-tie row per stirrup, with Danzhi_len as
                    // its size text.
                    if (item.Danzhi_num == 1)
                    {
                        dr1 = dt.NewRow();
                        dr1["xingzhuang"] = "拉筋单置";
                        dr1["jingjishu"] = jbzj1;
                        dr1["length"] = jcl_zj;
                        dr1["jiangong"] = item.Danzhi_len;
                        dr1["jishu"] = sl;
                        dr1["kuanhao"] = lis[i].Kua;
                        dr1["jishu1"] = "" + sl;
                        dr1["ceng"] = "1";
                        dr1["beizhu"] = jmqjiangong;
                        dr1["jijiezhuang"] = "";
                        dt.Rows.Add(dr1);
                    }
                }
                // Openings are only looked up when a span exists at the same index as the stirrup
                // group.
                if (LiangGC.Liang.LiangList.Count <= i) continue;
                var liangkou = LiangGC.Liang.LiangList[i].LiangKou;
                if (liangkou != null && liangkou.Count > 0)
                {
                    var x_kua = LiangGC.Liang.LiangList[i].X;
                    // Opening x is the span X plus the opening's own X, kept within the half-open
                    // range [interX_jiagu[0], interX_jiagu[1]).
                    liangkou = LiangGC.Liang.LiangList[i].LiangKou.Where(u => interX_jiagu[0] <= x_kua + u.X && x_kua + u.X < interX_jiagu[1]).ToList();
                    var sl = liangkou.Sum(u => u.Sl_fujiagu);
                    // If no opening in range has a preset extra count, one is computed for each
                    // non-lap opening from the stirrup spacing at its x through
                    // LSettingFunc.GetDiaojinGJGS. These values live only in this filtered list.
                    if (liangkou.Count > 0 && sl == 0)
                    {
                        for (int k = 0; k < liangkou.Count; k++)
                        {
                            if (!liangkou[k].IsDajie)
                            {
                                var jianju = GetJianju(lis[i], x_kua + liangkou[k].X);
                                var liangkou1 = liangkou[k];
                                liangkou1.Sl_fujiagu = (int)(LSettingFunc.GetDiaojinGJGS(jianju));
                                liangkou[k] = liangkou1;
                            }
                        }
                        sl = liangkou.Sum(u => u.Sl_fujiagu);
                    }
                    if (liangkou.Count == 0 || sl == 0)
                        continue;
                    //加筋
                    int a = datas.Count == 3 ? 1 : 0;
                    // The extra stirrups use the middle entry when there are three entries, else
                    // the first. They add an edge row and, if Neigu_num is non-zero, an inner row.
                    var item = datas[a];
                    var jbzj1 = (string)item.Sjz.JB;
                    var jcl_zj = item.Sjz.ZJ;
                    string str2 = item.Jm.W + "x" + item.Jm.H;
                    if (item.Jm.H2 > 0)
                        str2 = str2 + "*" + item.Jm.H2;
                    var dr1 = dt.NewRow();
                    if (isDiao)
                        dr1["xingzhuang"] = danpai;
                    else
                        dr1["xingzhuang"] = "钢丝网边(加强筋)";
                    dr1["jingjishu"] = jbzj1;
                    dr1["length"] = jcl_zj;
                    dr1["jiangong"] = str2;
                    dr1["jishu"] = sl;
                    dr1["kuanhao"] = lis[i].Kua;
                    dr1["jishu1"] = "" + sl;
                    dr1["ceng"] = "1";

                    dr1["beizhu"] = jmqjiangong;
                    dr1["jijiezhuang"] = "";
                    dt.Rows.Add(dr1);
                    var jmq_num = item.Neigu_num * sl;
                    if (jmq_num == 0) continue;
                    str2 = item.Neigu_jm.W + "x" + item.Neigu_jm.H;
                    if (item.Neigu_jm.H2 > 0)
                        str2 = str2 + "*" + item.Neigu_jm.H2;
                    dr1 = dt.NewRow();
                    if (isDiao)
                        dr1["xingzhuang"] = danpai;
                    else
                        dr1["xingzhuang"] = "钢丝网内";
                    dr1["jingjishu"] = jbzj1;
                    dr1["length"] = jcl_zj;
                    dr1["jiangong"] = str2;
                    dr1["jishu"] = jmq_num;
                    dr1["kuanhao"] = lis[i].Kua;
                    dr1["jishu1"] = "" + jmq_num;
                    dr1["ceng"] = "1";
                    dr1["beizhu"] = jmqjiangong;
                    dr1["jijiezhuang"] = "";
                    dt.Rows.Add(dr1);
                }
            }
            if (dt.Rows.Count == 0) return;
            var view = dt.DefaultView;
            // After sorting by span and shape, adjacent rows whose key matches are merged with
            // counts summed and notes joined by "+". Rows whose size text contains "纳基" are never
            // merged.
            view.Sort = "kuanhao,xingzhuang";
            dt = view.ToTable();
            for (int i = dt.Rows.Count - 1; i > 0; i--)
            {
                var rowb = dt.Rows[i];
                var rowf = dt.Rows[i - 1];
                // The key joins shape, size text, layer, grade plus diameter (with no separator
                // between them) and the extra column.
                var key_b = rowb["xingzhuang"] + "|" + rowb["jiangong"] + "|" + rowb["ceng"] + "|" + rowb["jingjishu"] + rowb["length"] + "|" + rowb["jijiezhuang"];
                var key_f = rowf["xingzhuang"] + "|" + rowf["jiangong"] + "|" + rowf["ceng"] + "|" + rowf["jingjishu"] + rowf["length"] + "|" + rowf["jijiezhuang"];
                var containsnaji = (string)rowb["jiangong"];
                if (!containsnaji.Contains("纳基") && key_b == key_f)
                {
                    rowf["jishu"] = (int)rowf["jishu"] + (int)rowb["jishu"];
                    rowf["beizhu"] = (string)rowf["beizhu"] + "+" + (string)rowb["beizhu"];
                    dt.Rows.RemoveAt(i);
                }
            }
            // Each note gets a span prefix: "N跨", or "框架" for -1 and "框架两端" for -2. With isHebing,
            // rows from different spans that are adjacent and match the same key are then merged
            // as well.
            if (LiangGC.setting.isHebing)
                for (var i = dt.Rows.Count - 1; i >= 0; i--)
                {
                    var dr = dt.Rows[i];
                    var first_char_int1 = (int)dr["kuanhao"];
                    var first_char_str = first_char_int1 + "跨";
                    if (first_char_int1 == -1)
                        first_char_str = "框架";
                    else if (first_char_int1 == -2)
                        first_char_str = "框架两端";
                    dr["beizhu"] = first_char_str + (string)dr["beizhu"];
                    if (i == 0) break;
                    var dr2 = dt.Rows[i - 1];
                    var key1 = dr["xingzhuang"] + "|" + dr["jiangong"] + "|" + dr["ceng"] + "|" + dr["jingjishu"] + dr["length"] + "|" + dr["jijiezhuang"];
                    var key2 = dr2["xingzhuang"] + "|" + dr2["jiangong"] + "|" + dr2["ceng"] + "|" + dr2["jingjishu"] + dr2["length"] + "|" + dr2["jijiezhuang"];
                    var containsnaji = (string)dr["jiangong"];
                    if (!containsnaji.Contains("纳基") && key1 == key2)
                    {
                        dr2["jishu"] = (int)dr2["jishu"] + (int)dr["jishu"];
                        dr2["beizhu"] = (string)dr2["beizhu"] + "+" + (string)dr["beizhu"];
                        dt.Rows.RemoveAt(i);
                    }
                }
            else
                for (var i = dt.Rows.Count - 1; i >= 0; i--)
                {
                    var dr = dt.Rows[i];
                    var first_char_int1 = (int)dr["kuanhao"];
                    var first_char_str = first_char_int1 + "跨";
                    if (first_char_int1 == -1)
                        first_char_str = "框架";
                    else if (first_char_int1 == -2)
                        first_char_str = "框架两端";
                    dr["beizhu"] = first_char_str + (string)dr["beizhu"];
                }

            // Rows are output sorted by grade. "拉筋单置" rows put their count text in front of the
            // note.
            view = dt.DefaultView;
            view.Sort = "jingjishu";
            dt = view.ToTable();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                var dr1 = dt.Rows[i];
                var beizhu_str = (string)dr1["beizhu"];
                if ((string)dr1["xingzhuang"] == "拉筋单置")
                    beizhu_str = dr1["jishu1"] + beizhu_str;
                var jishu = "";
                if (LiangGC.jianshu > 1)
                    jishu = "+" + LiangGC.jianshu;
                string[] material_str = new string[]
                {
                    "",
                    (string)dr1["xingzhuang"],
                    (string)dr1["jiangong"],
                     ((string)dr1["jingjishu"])+((double)dr1["length"]),
                     ((int)dr1["jishu"])+jishu,
                     beizhu_str,
                     (string)dr1["jijiezhuang"],
                };
                arr.Add(material_str);
            }
        }


        /// <summary>
        /// 计算断筋范围内箍筋的根数
        /// </summary>
        /// <param name="lis_x">箍筋的位置</param>
        /// <param name="interX">范围</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int CalGujinSL(double[] lis_x, double[] interX)
        {
            // Counts the positions inside [x1, x2]. An empty or null list gives 0.
            if (lis_x == null || lis_x.Length == 0) return 0;
            int sl = 0;
            var x1 = interX[0];
            var x2 = interX[1];
            // If the whole list lies strictly inside the range, whether it ascends or descends,
            // the full length is returned without scanning.
            if (lis_x[0] < lis_x.Last() && x1 < lis_x[0] && lis_x.Last() < x2)
                return lis_x.Length;
            if (lis_x[0] > lis_x.Last() && x1 < lis_x.Last() && lis_x[0] < x2)
                return lis_x.Length;
            // Otherwise the positions are counted with both ends inclusive. Example: positions
            // 100, 300 and 500 with range [200, 500] give 2.
            for (int i = 0; i < lis_x.Length; i++)
            {
                var x = lis_x[i];
                if (x <= x2 && x >= x1)
                    sl++;
            }
            return sl;
        }

        /// <summary>
        /// 根据位置获取箍筋间距
        /// </summary>
        /// <param name="gujin"></param>
        /// <param name="x"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetJianju(GuJin gujin, double x)
        {
            // The spacing defaults to 100 when the group has neither one nor three entries.
            var jianju = 100;
            var datas = gujin.DataLis;
            if (datas.Count == 1)
            {
                jianju = datas[0].Jianju;
            }
            else if (datas.Count == 3)
            {
                // With three entries, x within JmqLen1 of the start uses the first spacing, x
                // within JmqLen2 of the end uses the third, and any other x uses the middle one.
                if (x <= gujin.SX + gujin.JmqLen1)
                    jianju = datas[0].Jianju;
                else if (x >= gujin.EX - gujin.JmqLen2)
                    jianju = datas[2].Jianju;
                else
                    jianju = datas[1].Jianju;
            }
            return jianju;
        }

        /// <summary>
        /// Writes tie-hook rows to dt and appends them to arr, sorted by grade, with shape "0".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CalLagou(ref ArrayList arr, double[] interX, DataTable dt)
        {
            var liangshuxian = LiangGC.ListGJ.OfType<GangJin>().Where(u => u.Layer == "梁竖线").ToList();
            var lis = LiangGC.ListGujin.ToList();
            if (lis.Count == 0 || liangshuxian.Count == 0) return;
            for (int k = 0; k < lis.Count; k++)
            {
                var datas = lis[k].DataLis;
                // CalLagouSL runs first so that Lis_lagou_x is filled before it is counted against
                // interX.
                lis[k].CalLagouSL();
                for (int i = 0; i < datas.Count; i++)
                {
                    var item = datas[i];
                    var sl = item.Lagou_num;
                    sl = CalGujinSL(item.Lis_lagou_x, interX);
                    // The "梁竖线" lines counted are those overlapping the middle three fifths of the
                    // group's original extent. Example: extent 0 to 5000 gives the window 1000 to
                    // 4000.
                    var len1 = lis[k].OrginData[1] - lis[k].OrginData[0];
                    var gjc2 = liangshuxian.Where(u => u.EX >= lis[k].OrginData[0] + len1 / 5 && u.SX <= lis[k].OrginData[1] - len1 / 5).ToList();
                    // Every two lines count as one tie row. Example: 4 lines and 20 hooks in range
                    // give 2 x 20 = 40. Fewer than 2 lines, or no hooks, adds nothing.
                    var ll = gjc2.Count / 2;
                    if (sl <= 0 || ll == 0)
                        continue;

                    var dr1 = dt.NewRow();
                    dr1["xingzhuang"] = "0";
                    dr1["jingjishu"] = item.Lagou_jbzj.JB;
                    dr1["length"] = item.Lagou_jbzj.ZJ;
                    dr1["jiangong"] = item.Lagou_len + "";
                    dr1["jishu"] = sl * ll;
                    dr1["kuanhao"] = lis[k].Kua;
                    dr1["jishu1"] = "";
                    dr1["ceng"] = "1";
                    dt.Rows.Add(dr1);
                }

            }
            // Rows are sorted by grade only, so only neighbours in that order can merge.
            var view = dt.DefaultView;
            view.Sort = "jingjishu";
            dt = view.ToTable();
            // Tie hooks merge on grade, shape, diameter, layer and the length text in "jiangong",
            // so neighbours with different hook lengths stay as separate rows.
            for (int i = dt.Rows.Count - 1; i > 0; i--)
            {
                var rowf = dt.Rows[i];
                var rowb = dt.Rows[i - 1];
                if ((string)rowf["jingjishu"] == (string)rowb["jingjishu"] && (string)rowf["xingzhuang"] == (string)rowb["xingzhuang"] && (double)rowf["length"] == (double)rowb["length"] && (string)rowf["ceng"] == (string)rowb["ceng"] && (string)rowf["jiangong"] == (string)rowb["jiangong"])
                {
                    var ji = (int)rowf["jishu"] + (int)rowb["jishu"];
                    rowb["jishu"] = ji;
                    dt.Rows.RemoveAt(i);
                }
            }
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                var dr1 = dt.Rows[i];
                var jishu = "";
                if (LiangGC.jianshu > 1)
                    jishu = "+" + LiangGC.jianshu;
                string[] material_str = new string[]
                {
                    "",
                    (string)dr1["xingzhuang"],
                    (string)dr1["jiangong"],
                    ((string)dr1["jingjishu"] + (double)dr1["length"]),
                     ((int)dr1["jishu"]) + jishu,
                    (string)dr1["jishu1"],
                    (string)dr1["ceng"],
                };
                arr.Add(material_str);
            }
        }
        /// <summary>
        /// 计算吊筋
        /// </summary>
        /// <param name="arr"></param>
        /// <param name="interX"></param>
        /// <param name="dt"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CalDiaojin(ref ArrayList arr, double[] interX, DataTable dt)
        {
            // Writes hanger rows (shape "1") for openings marked IsDiao, then merges and appends
            // them.
            var lis = LiangGC.Liang.LiangList;
            if (lis.Count == 0) return;
            for (int j = 0; j < lis.Count; j++)
            {
                var liangkou = lis[j].LiangKou;
                if (liangkou == null || liangkou.Count == 0)
                    continue;
                for (int i = 0; i < liangkou.Count; i++)
                {
                    var lk = liangkou[i];
                    if (!lk.IsDiao)
                        continue;
                    // An opening counts when its centre, the span X plus the opening X plus half
                    // its width, lies in [interX[0], interX[1]).
                    var lk_x = lis[j].X + lk.X + lk.Width / 2;
                    if (!(interX[0] <= lk_x && lk_x < interX[1]))//不在长度范围以内。
                        continue;
                    // The size text is five values joined by "x": width + 100, height /
                    // sin(angle), WanGou and height, each passed through LSettingFunc.DelGeWei(…,
                    // 10, 0.01) and cast to int, then the angle in degrees.
                    var str2 = (int)(LSettingFunc.DelGeWei(lk.Width + 100, 10, 0.01)) + "x";
                    str2 = str2 + (int)(LSettingFunc.DelGeWei(lk.Height / Math.Sin(lk.JiaoDu * Math.PI / 180), 10, 0.01)) + "x";
                    str2 = str2 + (int)(LSettingFunc.DelGeWei(lk.WanGou, 10, 0.01)) + "x";
                    str2 = str2 + (int)(LSettingFunc.DelGeWei(lk.Height, 10, 0.01)) + "x";
                    str2 = str2 + lk.JiaoDu;

                    var dr1 = dt.NewRow();
                    dr1["xingzhuang"] = "1";
                    dr1["jingjishu"] = lk.SJZ.JB;
                    dr1["length"] = lk.SJZ.ZJ;
                    dr1["jiangong"] = str2;
                    dr1["jishu"] = lk.SJZ.SL;
                    dr1["kuanhao"] = lis[j].Num;
                    dr1["jishu1"] = "第" + lis[j].Num + "跨";
                    dr1["ceng"] = "";
                    dt.Rows.Add(dr1);
                }
            }
            if (dt.Rows.Count == 0) return;
            // After sorting by grade, adjacent rows with the same span, shape, diameter and grade
            // are merged. Each label becomes "第N跨" followed by the count.
            var view = dt.DefaultView;
            view.Sort = "jingjishu";
            dt = view.ToTable();
            for (int i = dt.Rows.Count - 1; i > 0; i--)
            {
                var rowf = dt.Rows[i];
                var rowb = dt.Rows[i - 1];
                if ((int)rowf["kuanhao"] == (int)rowb["kuanhao"] && (string)rowf["xingzhuang"] == (string)rowb["xingzhuang"] && (double)rowf["length"] == (double)rowb["length"] && (string)rowf["jingjishu"] == (string)rowb["jingjishu"])
                {
                    rowb["jishu"] = (int)rowb["jishu"] + (int)rowf["jishu"];
                    rowb["jishu1"] = "第" + (int)rowb["kuanhao"] + "跨" + (int)rowb["jishu"];
                    dt.Rows.RemoveAt(i);
                }
                else
                {
                    // Rows that do not merge get their label rewritten here. A table with one row
                    // never enters the loop and keeps the plain "第N跨" label.
                    rowf["jishu1"] = "第" + (int)rowf["kuanhao"] + "跨" + (int)rowf["jishu"];
                    if (i == 1)
                    {
                        rowb["jishu1"] = "第" + (int)rowb["kuanhao"] + "跨" + (int)rowb["jishu"];
                    }
                }
            }
            // With isHebing, adjacent rows with the same grade, diameter and shape are merged
            // across spans, and their labels are joined with "+".
            if (LiangGC.setting.isHebing)
                for (var i = dt.Rows.Count - 1; i >= 0; i--)
                {
                    var rowf = dt.Rows[i];
                    if (i == 0)
                        break;
                    var rowb = dt.Rows[i - 1];
                    if ((string)rowf["jingjishu"] == (string)rowb["jingjishu"] && (double)rowf["length"] == (double)rowb["length"] && (string)rowf["xingzhuang"] == (string)rowb["xingzhuang"])
                    {
                        rowb["jishu"] = (int)rowb["jishu"] + (int)rowf["jishu"];
                        rowb["jishu1"] = rowb["jishu1"] + "+" + (string)rowf["jishu1"];
                        dt.Rows.RemoveAt(i);
                    }
                }
            // Rows are output sorted by size text. The label goes in the note column and the empty
            // layer in the last column.
            view = dt.DefaultView;
            view.Sort = "xingzhuang";
            dt = view.ToTable();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                var dr1 = dt.Rows[i];
                var jishu = "";
                if (LiangGC.jianshu > 1)
                    jishu = "+" + LiangGC.jianshu;
                string[] material_str = new string[]
                {
                    "",
                    (string)dr1["xingzhuang"],
                    (string)dr1["jiangong"],
                    ((string)dr1["jingjishu"]) + ((double)dr1["length"]),
                     ((int)dr1["jishu"]) + jishu,
                    (string)dr1["jishu1"],
                    (string)dr1["ceng"],
                };
                arr.Add(material_str);
            }
        }

        /// <summary>
        /// 计算点铁
        /// </summary>
        /// <param name="arr"></param>
        /// <param name="interX"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CalDiantie(ref ArrayList arr, double[] interX)
        {
            // Dots are only counted when isCalDiantie is set.
            if (!LiangGC.setting.isCalDiantie)
                return;
            var dtx_s_len1 = LiangGC.setting.diantie_s_len1;
            var dtx_s_len2 = LiangGC.setting.diantie_s_len2;
            var kua = LiangGC.Liang.LiangList;
            var gjc_list = LiangGC.ListGJCeShi.OfType<GangJinC>().Where(u => u.Layer == "上筋1").ToList();
            int shangbumax = LiangGC.Liang.ShangBuMax;
            // The size defaults to "5@25". With "自动识别", the highest grade and largest diameter of
            // the "上筋1" bars are used, with a diameter of at least 25. Any other setting longer
            // than one character is used as written.
            string dianjin_guige = "5@25";
            var guige_setting = LiangGC.setting.diantie_guige;
            if (guige_setting == "自动识别")
            {
                var spec = (Seltetix.JB)gjc_list.Max(u => (string)u.FristSJZ.JB ?? "");
                double dia = gjc_list.Max(u => u.FristSJZ.ZJ);
                dia = dia < 25 ? 25 : dia;
                dianjin_guige = (string)spec + dia;
            }
            else if (guige_setting.Length > 1)
                dianjin_guige = guige_setting;
            var list = new List<double[]>();
            for (int k = 0; k < 2; k++)
            {
                // The second pass switches to the bottom-row limits and XiaBuMax. The first pass
                // reads layer "上筋1" and the second reads layer "下筋1".
                if (k == 1)
                {
                    gjc_list = LiangGC.ListGJCeShi.OfType<GangJinC>().Where(u => u.Layer == "下筋1").ToList();
                    shangbumax = LiangGC.Liang.XiaBuMax;
                    dtx_s_len1 = LiangGC.setting.diantie_x_len1;
                    dtx_s_len2 = LiangGC.setting.diantie_x_len2;
                }
                // The count sl builds up over neighbouring spans of equal width and is written as
                // one entry keyed by the length from the diantie_length setting.
                if (gjc_list.Count == 0) continue;
                int sl = 0;
                for (int i = 0; i < kua.Count; i++)//每跨循环
                {
                    // EString.Eval is given the length setting and the pair "B" and the span
                    // width. The result is the entry's length key.
                    var dtx_length = EString.Eval(LiangGC.setting.diantie_length, new object[] { "B", kua[i].Width });
                    double x1 = kua[i].X;
                    double x2 = kua[i].X + kua[i].Lenght;
                    double len = kua[i].Lenght;
                    // A span fully outside the range flushes the pending count and resets it, so
                    // counts never carry across a skipped span.
                    if (x2 <= interX[0] || interX[1] <= x1)
                    {
                        if (sl != 0)
                        {
                            list.Add(new double[] { dtx_length, sl });
                        }
                        sl = 0;
                        continue;
                    }
                    // isjietou marks a span that the range covers only in part. Counts for such
                    // spans are scaled by CalXishu.
                    var isjietou = interX[0] <= x1 && x2 <= interX[1] ? false : true; //是否两端截头
                    var gjc2 = gjc_list;
                    // Rows 2 to ShangBuMax (or XiaBuMax) are checked, and the loop stops at the
                    // first row with no qualifying bar.
                    for (int j = 2; j <= shangbumax; j++)//每排循环
                    {
                        var gjc3 = gjc2.Where(u => u.CengShu == j).ToList();
                        // A full bar starts within 300 of the span's left end and ends within 300
                        // of its right end.
                        var jiaojin1 = gjc3.Where(u => u.SX1 <= x1 + 300 && u.EX1 >= x2 - 300).ToList();
                        // A left part bar starts within 300 of the left end and ends between a
                        // sixth and a half of the span. The right part bar is its mirror.
                        var jiaojin2 = gjc3.Where(u => u.SX1 <= x1 + 300 && u.EX1 >= x1 + len / 6 && u.EX1 < x1 + len / 2).ToList();
                        var jiaojin3 = gjc3.Where(u => u.SX1 > x1 + len / 2 && u.SX1 <= x2 - len / 6 && u.EX1 >= x2 - 300).ToList();
                        if (jiaojin1.Count == 0 && jiaojin2.Count == 0 && jiaojin3.Count == 0)
                        {
                            break;
                        }
                        if (jiaojin1.Count > 0)//通长筋满足单排
                        {
                            // Count = 1 if len exceeds 50 + len1, plus whole steps of (len - 50 -
                            // len1) / len2. With genshuUp 0 any remainder adds one; otherwise only
                            // a remainder of 0.5 or more does. Example: len 5450, len1 100, len2
                            // 1000 gives cs 5.3 and a count of 7, or 6 when genshuUp is set.
                            var sl1 = 0;
                            if (len > 50 + dtx_s_len1) sl1++;
                            var cs = (len - 50d - dtx_s_len1) / dtx_s_len2;
                            sl1 += (int)cs;
                            if (LiangGC.setting.diantie_genshuUp == 0 && cs % 1 > 0)
                                sl1++;
                            else if (LiangGC.setting.diantie_genshuUp != 0 && cs % 1 >= 0.5)
                                sl1++;
                            // The count is scaled by the share of the span inside the range and
                            // truncated. Example: 7 x 0.75 gives 5.
                            if (isjietou)
                                sl1 = (int)(sl1 * CalXishu(x1, x2, interX));
                            sl += sl1;
                        }
                        else if (jiaojin2.Count > 0 || jiaojin3.Count > 0)
                        {
                            // Without a full bar, the longest left part and the longest right part
                            // are each counted with the same formula. Their scaling uses only the
                            // stretch each one covers.
                            for (int i1 = 0; i1 < 2; i1++)
                            {
                                var temp_gjc = i1 == 0 ? jiaojin2 : jiaojin3;
                                var jiaojin_len = 0.0;
                                for (int z = 0; z < temp_gjc.Count; z++)
                                {
                                    var len0 = i1 == 0 ? temp_gjc[z].EX1 - x1 : x2 - temp_gjc[z].SX1;
                                    if (len0 > jiaojin_len)
                                        jiaojin_len = len0;
                                }
                                if (jiaojin_len > 0)
                                {
                                    var sl1 = 0;
                                    if (jiaojin_len > 50 + dtx_s_len1) sl1++;
                                    var cs = (jiaojin_len - 50 - dtx_s_len1) / dtx_s_len2;
                                    sl1 += (int)cs;
                                    if (LiangGC.setting.diantie_genshuUp == 0 && cs % 1 > 0)
                                        sl1++;
                                    else if (LiangGC.setting.diantie_genshuUp != 0 && cs % 1 >= 0.5)
                                        sl1++;
                                    if (isjietou)
                                    {
                                        var xishu = 1.0;
                                        if (i1 == 0)
                                            xishu = CalXishu(x1, x1 + jiaojin_len, interX);
                                        else
                                            xishu = CalXishu(x2 - jiaojin_len, x2, interX);
                                        sl1 = (int)(sl1 * xishu);
                                    }

                                    sl += sl1;
                                }
                            }
                        }


                    }//每排循环
                    // The pending count is written when the span is the last one or the next span
                    // has a different width.
                    if (i + 1 == kua.Count || kua[i].Width != kua[i + 1].Width)
                    {
                        if (sl != 0)
                            list.Add(new double[] { dtx_length, sl });
                        sl = 0;
                    }
                }//跨
            }//循环
            // Entries are sorted by length, and entries with equal length are merged by summing
            // their counts. The top and bottom passes therefore share rows.
            list = list.OrderBy(u => u[0]).ToList();
            for (int i = list.Count - 1; i > 0; i--)
            {
                var arr1 = list[i];
                var arr2 = list[i - 1];
                if (arr1[0] == arr2[0])
                {
                    arr2[1] += arr1[1];
                    list.RemoveAt(i);
                }

            }
            for (int i = 0; i < list.Count; i++)
            {
                var arr1 = list[i];
                var jishu = "";
                if (LiangGC.jianshu > 1)
                    jishu = "+" + LiangGC.jianshu;
                // Each dot row shows "第1次", the length, the chosen size and the count.
                string[] material_str = new string[]
                {
                    "",
                    "第1次",
                    ""+arr1[0],
                   dianjin_guige,
                    arr1[1]+jishu,
                    "",
                    "",
                };
                arr.Add(material_str);
            }
        }



        /// <summary>
        /// Returns the share of [x1, x2] lying inside interX. It gives 0 with no overlap, and 1
        /// when the share is not strictly between 0 and 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CalXishu(double x1, double x2, double[] interX)
        {
            var xx1 = Math.Max(x1, interX[0]);
            var xx2 = Math.Min(x2, interX[1]);
            if (xx2 < xx1)
                return 0;
            // Example: x1 0, x2 6000 and range [1500, 9000] overlap from 1500 to 6000, giving 4500
            // / 6000 = 0.75.
            var xishu = Math.Abs(xx2 - xx1) / (x2 - x1);
            if (xishu > 0 && xishu < 1)
                return xishu;
            else
                return 1;
        }
    }
}
