/*
 * Collects CAD points for beam spans and elevation marks, then draws a schematic elevation of a
 * folded continuous beam from them. Before `DrawLine` runs, `g_setup` must be set and
 * `PickEachSpanSize` must have returned true, so that `p_list` holds at least two points.
 * `PickPoint_Text` fills `bg_list` and the `bg_min`/`bg_max` range. `DrawLine` reads that range to
 * size the vertical axis lines and to place the elevation polyline.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Publics;

namespace FoldedBeam
{
    public class ZheLiang  //折线连续梁图形生成
    {
        public GlobalSetup g_setup;

        private Acad cad=new Acad();
        private Methods met=new Methods();

        /// <summary>
        /// Span points in click order; each new point is picked relative to the previous one.
        /// </summary>
        private List<double[]> p_list=new List<double[]>();
        /// <summary>
        /// Elevation points whose third coordinate is overwritten with the elevation value read
        /// from the text.
        /// </summary>
        private List<double[]> bg_list=new List<double[]>();

        private float bg_min;
        private float bg_max;

        //提取绘图点坐标、间距参数
        public bool PickEachSpanSize()
        {
            bool jg = cad.ConnectCAD(g_setup);
            if (jg)
            {
                try
                {
                    double[] qdzbx0 = cad.ClickSelectPoint("\n确定起点位置：");
                    p_list.Clear();
                    p_list.Add(qdzbx0);
                    // At most 39 points follow the start point; a null pick ends input early.
                    for (int i = 1; i < 40; i++)    //循环提取坐标值，循环40次，后面跳出循环
                    {
                        double[] bzxz = cad.ClickSelectPoint(qdzbx0, "\n移动鼠标位置确定距离" + ((i + 1) / 2) + (i % 2 > 0 ? "右跨中点" : "左跨中点"));
                        if (bzxz == null) break;
                        p_list.Add(bzxz);
                        qdzbx0 = bzxz;
                    }
                    if (p_list.Count < 2) jg = false;
                }
                catch
                {
                    // Points picked before an exception are kept; the result fails only with fewer
                    // than two.
                    if (p_list.Count < 2) jg = false;
                }
            }
            return jg;
        }

        //提取标高点坐标及标高值
        public void PickPoint_Text()
        {
            List<float> xtcd_list = new List<float>();
            try
            {
                bg_list.Clear();
                for (int i = 0; i < 40; i++)   //循环提取坐标值，循环40次，后面跳出循环
                {
                    double[] bzxz = cad.ClickSelectPoint("\n移动鼠标定位要添加的标高对应位置：");
                    if (bzxz == null) break;
                    string bg = cad.PickText("\n请拾取标高文本（+xx.xx）", g_setup.sqhwzys);
                    // A text that does not start with a number is unreadable, and the user is
                    // asked to type one; a zero elevation is taken.
                    while (!System.Text.RegularExpressions.Regex.IsMatch(bg.Trim(), @"^[-+]?(\d+\.?\d*|\.\d+)"))
                    {
                        bg = cad.PromptInputString("\n输入要添加的标高（+xx.xx）", "");
                    }
                    xtcd_list.Add(met.TextToNum(bg));
                    // The z slot of the picked point stores the elevation, which `DrawLine` reads
                    // back.
                    bzxz[2] = xtcd_list[xtcd_list.Count-1];
                    bg_list.Add(bzxz);
                }
            }
            catch { }

            // With no elevations picked, `bg_min` and `bg_max` keep their previous values, which
            // are 0 on a fresh instance.
            if (xtcd_list.Count == 0) return;
            xtcd_list.Sort();
            bg_min = xtcd_list[0];
            bg_max = xtcd_list[xtcd_list.Count - 1];
        }

        //绘图
        public void DrawLine()
        {
            //确定绘图基点
            double[] zix0 = cad.ClickSelectPoint("\n绘制折线连续梁轴线和标高的基点位置：");

            //新建图层
            cad.AddLayer("折线连续梁轴线",4);
            cad.AddLayer("折线连续梁花饰线",3);
            // Axis height spans the elevation range plus margin; for elevations 3.5 to 5.0 it is
            // 1500 + 2000 = 3500.
            float xtcd = (bg_max - bg_min) * 1000 + 2000;

            double[] pt = new double[4];
            int xy_flag = 0;
            // Distances are measured along whichever axis changes more between the first two
            // points; for (0,0) to (100,3000), Y is used.
            if(Math.Abs(p_list[1][0]-p_list[0][0])<Math.Abs(p_list[1][1]-p_list[0][1]))xy_flag=1;
            for (int i = 0; i < p_list.Count; i++)
            {
                // The absolute offset from the first point lays every span point to the right of
                // the base point.
                pt[0] = zix0[0] + Math.Abs(p_list[i][xy_flag] - p_list[0][xy_flag]);
                pt[1] = zix0[1];
                pt[2] = pt[0];
                pt[3] = pt[1] + xtcd;
                // Only spans ending at an even index (1–2, 3–4, …) get the extra lines.
                if (i > 0 && i % 2 == 0)
                {
                    hsfx(i,xy_flag,xtcd,zix0);
                }
                cad.DrawPolyLine("折线连续梁轴线", pt, 0.25f, 4);
            }

            //绘制标高折线
            double[] bgzx = new double[4];
            for (int i = 0; i < bg_list.Count; i++)
            {
                pt[0] = zix0[0] + Math.Abs(bg_list[i][xy_flag] - p_list[0][xy_flag]);
                pt[1] = zix0[1];
                pt[2] = pt[0];
                // The lowest elevation sits at 1500 above the base; each unit of elevation
                // difference adds 1000.
                pt[3] = pt[1] + 1500 + (bg_list[i][2] - bg_min) * 1000;
                cad.DrawPolyLine("折线连续梁轴线", pt, 0.25f, 1);
                // The first mark only seeds the start of the connecting segment; each later one
                // draws from the previous top.
                if (i == 0)
                {
                    bgzx[0] = pt[2];
                    bgzx[1] = pt[3];
                }
                else
                {
                    bgzx[2] = pt[2];
                    bgzx[3] = pt[3];
                    cad.DrawPolyLine("折线连续梁轴线", bgzx, 0.25f, 4);
                    bgzx[0] = pt[2];
                    bgzx[1] = pt[3];
                }
            }
        }

        private void hsfx(int i,int xy,float xtcd,double[] p0)
        {
            double[] pt = new double[4];
            double[] xcgd = new double[] { 0.25, 0.333, 0.667, 0.75 };
            // For a span of 6000, the four lines fall at 1500, 1998, 4002 and 4500 from the span
            // start.
            double zxcd = Math.Abs(p_list[i][xy]-p_list[i-1][xy]);
            for (int j = 0; j < 4; j++)
            {
                pt[0] = p0[0] + Math.Abs(p_list[i - 1][xy] - p_list[0][xy]) + zxcd * xcgd[j];
                pt[1] = p0[1] + 1000;
                pt[2] = pt[0];
                pt[3] = p0[1]+ xtcd - 400;
                // The outer pair (0.25 and 0.75) is drawn with argument 3, the inner pair with 2.
                if (j == 0 || j == 3)
                {
                    cad.DrawPolyLine("折线连续梁花饰线", pt, 0.25f, 3);
                    continue;
                }
                cad.DrawPolyLine("折线连续梁花饰线", pt, 0.25f, 2);
            }
        }
    }
}
