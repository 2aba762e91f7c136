/*
 * Holds one polyline of points (lis_jdian) together with one length label per segment (lis_cdu),
 * one curve item per interior point (lis_jdu), an optional pair of end items (lis_dbu) and free
 * text items (lis_wzi), and draws, hit-tests and edits them as a unit. Draw translates the
 * graphics, then runs the draw helpers in a fixed order. DrawCd and DrawJd rebuild their lists
 * whenever the counts no longer match n-1 segments or n-2 interior points. DrawGJ, DrawRects and
 * DrawX rebuild the points, pointRects and pointX arrays, so a draw must come before ContainsPoint
 * or AddPoint reads them. Edits snap coordinates to a 3-pixel grid where they move points, then
 * call CalJtou, CalCdu and CalJdu to keep the derived items in step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;

namespace Ediagram
{
    [Serializable]
    public class EGjin
    {

        #region 属性

        /// <summary>
        /// 区间点xml类型
        /// </summary>
        [XmlElement("jdian")]
        public List<EJdian> lis_jdian;

        /// <summary>
        /// 长度数据xml类型
        /// </summary>
        [XmlElement("cdu")]
        public List<ECdu> lis_cdu;

        /// <summary>
        /// 曲线半径数据
        /// </summary>
        [XmlElement("jdu")]
        public List<EJdu> lis_jdu;

        /// <summary>
        /// 道岔
        /// </summary>
        [XmlElement("dbu")]
        public List<EDbu> lis_dbu;

        /// <summary>
        /// 文字
        /// </summary>
        [XmlElement("wzi")]
        public List<EWzi> lis_wzi;

        /// <summary>
        /// Serialized; when true, DrawGJ switches the pen to a dashed style.
        /// </summary>
        [XmlElement("isDotted")]
        public bool isDotted;//虚线
        /// <summary>
        /// Both constructors default this to true; it selects the pen width formula in DrawGJ.
        /// </summary>
        [XmlElement("isThick")]
        public bool isThick;//粗线

        /// <summary>
        /// 缩放比例
        /// </summary>
        [XmlIgnore]
        double bili;

        /// <summary>
        /// 点列表，用于绘制
        /// </summary>
        [XmlIgnore]
        public Point[] points;

        /// <summary>
        /// 整条股线是否被选中
        /// </summary>
        [XmlIgnore]
        public bool isSelected;

        /// <summary>
        /// 每个拐点的矩形
        /// </summary>
        [XmlIgnore]
        public Rectangle[] pointRects;

        /// <summary>
        /// 端点变更按钮
        /// </summary>
        [XmlIgnore]
        public Rectangle[] pointX;


        /// <summary>
        /// Recomputed on every DrawGJ call, so it never needs saving.
        /// </summary>
        [XmlIgnore]
        Color penColor;//绘制画笔颜色

        #endregion

        #region 方法

        /// <summary>
        /// 构造
        /// </summary>
        public EGjin()
        {
            // XmlSerializer needs a parameterless constructor; every list starts empty and
            // non-null, so the loops below can run on a fresh object.
            lis_jdian = new List<EJdian>();
            lis_cdu = new List<ECdu>();
            lis_jdu = new List<EJdu>();
            lis_dbu = new List<EDbu>();
            lis_wzi = new List<EWzi>();
            isDotted = false; isThick = true;

            // A scale of 1 means unscaled; only ChangeBili replaces it.
            bili = 1;
            isSelected = false;
        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="points1">线路端点数组</param>
        /// <param name="calCdu">是否计算长度数据</param>
        public EGjin(Point[] points1, bool calCdu = true)
        {
            lis_jdian = new List<EJdian>();
            lis_cdu = new List<ECdu>();
            lis_jdu = new List<EJdu>();
            lis_dbu = new List<EDbu>();
            lis_wzi = new List<EWzi>();
            isDotted = false; isThick = true;

            bili = 1;
            isSelected = false;

            // Every input point becomes an EWzhe, so a new line starts with no EJtou points and
            // all of its corners are draggable.
            for (int i = 0; i < points1.Length; i++)
            {
                lis_jdian.Add(new EWzhe(points1[i]));
            }
            // With calCdu false, lis_cdu stays empty until DrawCd sees the count mismatch and
            // generates the labels itself.
            if (calCdu)
                CalCdu(true);
        }

        /// <summary>
        /// 绘制股线
        /// </summary>
        /// <param name="g">画板</param>
        /// <param name="x1">绘制坐标偏移X</param>
        /// <param name="y1">绘制坐标偏移Y</param>
        /// <param name="danwei">距离单位</param>
        /// <param name="boo_show">是否是预览</param>
        public void Draw(Graphics g, int x1 = 0, int y1 = 0, int danwei = 1,int quzheng=1, bool isBlack = true, bool boo_show = false)
        {
            // Resetting first makes the x1, y1 offset absolute rather than added to a translation
            // left by an earlier draw.
            g.ResetTransform();
            Matrix matrix = new Matrix();
            matrix.Translate(x1, y1);
            g.Transform = matrix;

            // Curves and end items are drawn before the line and the handles, and labels and EJtou
            // points are drawn last, so later layers paint over earlier ones.
            DrawJd(g, boo_show);
            DrawDb(g, isBlack);//绘制道岔
            DrawGJ(g, isBlack);//绘制股线
            DrawRects(g);
            DrawX(g);
            DrawWzi(g);
            DrawCd(g, x1, y1, danwei,quzheng, boo_show);//绘制长度数据
            DrawJtou(g, x1, y1, boo_show);//绘制甲头
        }

        /// <summary>
        /// 绘制股线
        /// </summary>
        /// <param name="g">画板</param>
        public void DrawGJ(Graphics g, bool isBlack = true)
        {
            // Rebuilt from lis_jdian on every draw; ContainsPoint hit-tests against this array, so
            // it reflects the positions at the last draw.
            points = new Point[lis_jdian.Count];
            for (int i = 0; i < lis_jdian.Count; i++)
            {
                points[i] = new Point(lis_jdian[i].Location.X, lis_jdian[i].Location.Y);
            }


            // Returns dark blue when isBlack is false, whatever the selection state; otherwise a
            // selected line is red and an unselected one is black.
            if (!isBlack)
                penColor = Color.FromArgb(0, 0, 160);
            else
                penColor = isSelected ? Color.Red : Color.Black;

            Pen pen = new Pen(penColor);

            // Width grows with scale but has a floor, e.g. bili 0.5 gives 2*0.5=1, which is raised
            // to 2, while bili 3 gives 6; thin lines use bili with a floor of 1.
            if (isThick)
                pen.Width = (float)(2 * bili) > 2 ? (float)(2 * bili) : 2;
            else
                pen.Width = (float)(bili) > 1 ? (float)(bili) : 1;

            if (isDotted)
                pen.DashStyle = DashStyle.Dash;

            // Round joins keep thick lines from forming sharp mitre spikes at corners.
            pen.LineJoin = LineJoin.Round;//圆角

            g.DrawLines(pen, points);
            pen.Dispose();
        }

        public void DrawWzi(Graphics g)
        {
            // Each text item receives the current scale before drawing at offset 0,0, because the
            // graphics transform already carries the x1, y1 translation.
            for (int i = 0; i < lis_wzi.Count; i++)
            {
                lis_wzi[i].bili = bili;
                lis_wzi[i].Draw(g, 0, 0);
            }
        }
        /// <summary>
        /// 绘制拐点矩形
        /// </summary>
        /// <param name="g"></param>
        void DrawRects(Graphics g)
        {
            // One slot per point; interior points that are not EWzhe keep an empty default
            // Rectangle, and ContainsPoint adds these as well.
            pointRects = new Rectangle[lis_jdian.Count];
            for (int i = 0; i < lis_jdian.Count; i++)
            {
                // Both end points always get a handle, whatever their type; interior points get
                // one only when they are EWzhe.
                if (lis_jdian[i] is EWzhe || i == 0 || i == lis_jdian.Count - 1)
                {//拐点  如果是位置点则忽略
                    pointRects[i] = new Rectangle(lis_jdian[i].X - 6, lis_jdian[i].Y - 6, 12, 12);
                    if (isSelected)
                        g.FillEllipse(Brushes.Blue, pointRects[i]);

                    // A selected point gets a smaller 10x10 highlight painted over its 12x12
                    // handle.
                    if (lis_jdian[i].isSelected)
                    {
                        Rectangle rect = new Rectangle(lis_jdian[i].X - 5, lis_jdian[i].Y - 5, 10, 10);
                        Brush brush = Brushes.DeepSkyBlue;
                        g.FillEllipse(brush, rect);
                    }
                }
            }
        }

        /// <summary>
        /// 绘制调整按钮
        /// </summary>
        /// <param name="g"></param>
        public void DrawX(Graphics g)
        {
            // Each button sits beyond an end of the line, continuing the direction of the end
            // segment; this needs at least two points.
            if (isSelected)
            {//被选中了
                pointX = new Rectangle[2];
                double r = CalRad(lis_jdian[0].Location, lis_jdian[1].Location);
                // The cast applies to bili before multiplying, so bili 1.8 gives 7 and bili 0.5
                // gives 0, which puts the button on the end point itself.
                int len = (int)bili * 7;
                if (lis_jdian[0] is EJtou) len = (int)bili * 10;
                // r points from the first point toward the second, so subtracting moves outward,
                // e.g. start (100,50), next (200,50), bili 1: r=0, centre (93,50), rectangle
                // (87,44,12,12).
                pointX[0] = new Rectangle((int)(lis_jdian[0].X - len * Math.Cos(r)) - 6, (int)(lis_jdian[0].Y - len * Math.Sin(r)) - 6, 12, 12);
                int len2 = lis_jdian.Count - 1;
                // At the far end the direction runs from the second-last point to the last one, so
                // adding len moves outward past the last point.
                double r2 = CalRad(lis_jdian[len2 - 1].Location, lis_jdian[len2].Location);
                if (lis_jdian[len2] is EJtou) len = (int)bili * 10;
                pointX[1] = new Rectangle((int)(lis_jdian[len2].X + len * Math.Cos(r2)) - 6, (int)(lis_jdian[len2].Y + len * Math.Sin(r2)) - 6, 12, 12);

                Brush brush = Brushes.LimeGreen;
                for (int i = 0; i < pointX.Length; i++)
                {
                    g.FillEllipse(brush, pointX[i]);
                }
            }
            else
            {
                // With no selection there are no buttons, and ContainsPoint skips them.
                pointX = null;
            }
        }

        /// <summary>
        /// 绘制道岔
        /// </summary>
        /// <param name="g"></param>
        public void DrawDb(Graphics g, bool isBlack = true)
        {
            // End items are drawn only when exactly two exist: the first at the start point, the
            // second at the last point.
            if (lis_dbu != null && lis_dbu.Count == 2)
            {
                lis_dbu[0].bili = bili;
                // Both angles are taken along the end segment pointing away from the line, in
                // degrees; the first item is also flagged with rever.
                lis_dbu[0].rever = true;
                lis_dbu[0].Angle = CalRad(lis_jdian[1].Location, lis_jdian[0].Location) / Math.PI * 180;
                lis_dbu[0].X = lis_jdian[0].X;
                lis_dbu[0].Y = lis_jdian[0].Y;
                lis_dbu[0].Draw(g, isBlack);

                lis_dbu[1].bili = bili;
                lis_dbu[1].Angle = CalRad(lis_jdian[lis_jdian.Count - 2].Location, lis_jdian[lis_jdian.Count - 1].Location) / Math.PI * 180;
                lis_dbu[1].X = lis_jdian[lis_jdian.Count - 1].X;
                lis_dbu[1].Y = lis_jdian[lis_jdian.Count - 1].Y;
                lis_dbu[1].Draw(g, isBlack);
            }
        }

        /// <summary>
        /// 绘制距离值
        /// </summary>
        /// <param name="g">画板</param>
        public void DrawCd(Graphics g, int x1 = 0, int y1 = 0, int danwei = 1,int quzheng=1, bool boo_show = false)
        {
            // A line of n points has n-1 segments; regenerating with recal true discards any
            // per-label settings such as font size, offsets or Rotate.
            if (lis_cdu == null || lis_cdu.Count == 0 || lis_cdu.Count != lis_jdian.Count - 1)
            {//没有距离值或者距离值与端点数量不一致时重新生成
                CalCdu(true);
            }
            for (int i = 0; i < lis_cdu.Count; i++)
            {
                // Scale, unit and rounding settings are pushed into every label on each draw, so
                // callers only set them through the Draw arguments.
                lis_cdu[i].bili = bili;
                lis_cdu[i].danwei = danwei;
                lis_cdu[i].quzheng = quzheng;
                lis_cdu[i].Draw(g, x1, y1, boo_show);
            }
        }

        /// <summary>
        /// 绘制曲线
        /// </summary>
        /// <param name="g"></param>
        public void DrawJd(Graphics g, bool boo_show = false)
        {
            // A line of n points has n-2 interior corners; with two points the list is rebuilt
            // empty on every call, which is harmless.
            if (lis_jdu == null || lis_jdu.Count == 0 || lis_jdu.Count != lis_jdian.Count - 2)
            {//没有曲线或者曲线数量与端点数量不一致时重新生成
                CalJdu(true);
            }

            for (int i = 0; i < lis_jdu.Count; i++)
            {
                // Refreshes x, y, a1 and a2 of every item from the current points while leaving
                // their other fields, such as str, untouched.
                CalJdu();
                lis_jdu[i].bili = bili;
                lis_jdu[i].Draw(g, boo_show);
            }
        }

        /// <summary>
        /// 绘制甲
        /// </summary>
        /// <param name="g"></param>
        public void DrawJtou(Graphics g, int x1 = 0, int y1 = 0, bool boo_show = false)
        {
            // Every point is drawn, but only EJtou points get an angle, the scale and the caller's
            // boo_show flag.
            for (int i = 0; i < lis_jdian.Count; i++)
            {
                if (lis_jdian[i] is EJtou)
                {
                    // The angle comes from the incoming segment, or from the outgoing one for the
                    // first point; either way the line needs at least two points.
                    float r = 0;
                    if (i != 0)
                        r = (float)(CalRad(lis_jdian[i - 1].Location, lis_jdian[i].Location) / Math.PI * 180);
                    else
                        r = (float)(CalRad(lis_jdian[i].Location, lis_jdian[i + 1].Location) / Math.PI * 180);

                    // Folding by 180 degrees keeps the item upright, e.g. a segment at 200 degrees
                    // gives 20, and one at 135 gives -45.
                    if (r >= 90 && r < 270)
                        r -= 180;

                    ((EJtou)lis_jdian[i]).Angle = r;
                    lis_jdian[i].bili = bili;
                    lis_jdian[i].Draw(g, x1, y1, boo_show);
                }
                else
                {
                    lis_jdian[i].Draw(g, x1, y1, false);
                }
            }
        }

        /// <summary>
        /// Places one label at the midpoint of each segment. rotate -1 leaves Rotate unchanged (or
        /// uses the two-argument ECdu constructor), 1 sets it true, and any other value sets it
        /// false.
        /// </summary>
        public void CalCdu(bool recal = false,int rotate=-1)
        {
            if (recal)
                lis_cdu = new List<ECdu>();
            for (int i = 1; i < lis_jdian.Count; i++)
            {
                // Integer midpoint, e.g. X values 3 and 4 give 3.
                int x = (lis_jdian[i].X + lis_jdian[i - 1].X) / 2;
                int y = (lis_jdian[i].Y + lis_jdian[i - 1].Y) / 2;
                float angle = (float)(CalRad(lis_jdian[i - 1].Location, lis_jdian[i].Location) / Math.PI * 180);
                // The same fold as DrawJtou, followed by a wrap into [0,360), e.g. 100 degrees
                // becomes -80, then 280; 180 becomes 0.
                if (angle >= 90 && angle < 270)
                    angle -= 180;
                if (angle < 0) angle += 360;
                bool rotate1 = false;
                if (rotate == 1)
                    rotate1 = true;

                // Without recal, lis_cdu must already hold exactly n-1 labels, because each one is
                // updated in place by index.
                if (recal)
                {
                    if (rotate == -1)
                        lis_cdu.Add(new ECdu(new Point(x, y), angle));
                    else
                        lis_cdu.Add(new ECdu(new Point(x, y), angle, rotate1));
                }
                else
                {
                    lis_cdu[i - 1].X = x;
                    lis_cdu[i - 1].Y = y;
                    lis_cdu[i - 1].Angle = angle;
                    if(rotate !=-1)
                        lis_cdu[i - 1].Rotate = rotate1;
                }
            }
        }
        /// <summary>
        /// Gives labels on vertical segments (Angle exactly 90 or 270) a default offset, and only
        /// when that offset is still 0, so offsets set by the user are kept.
        /// </summary>
        public void AdjustCdu()
        {
            for (int i = 0; i < lis_cdu.Count; i++)
            {
                if (lis_cdu[i].Angle == 90 || lis_cdu[i].Angle == 270)
                {
                    if (lis_cdu[i].Rotate)
                    {
                        // Rotated labels get P_x 18 only when X is greater than 90; unrotated ones
                        // get P_y 9.
                        if (lis_cdu[i].X >90 && lis_cdu[i].P_x==0)
                            lis_cdu[i].P_x = 18;
                    }
                    else
                    {
                        if (lis_cdu[i].P_y==0)
                            lis_cdu[i].P_y = 9;
                    }
                }
            }
        }

        /// <summary>
        /// 计算曲线
        /// </summary>
        public void CalJdu(bool recal = false)
        {
            // For each interior point, a1 is the direction toward the previous point and a2 the
            // direction toward the next, both in degrees. For example, with points (0,0), (10,0),
            // (10,10), point 1 gets a1=180 and a2=90.
            if (recal)
                lis_jdu = new List<EJdu>();
            for (int i = 1; i < lis_jdian.Count - 1; i++)
            {
                float angle1 = (float)(CalRad(lis_jdian[i].Location, lis_jdian[i - 1].Location) / Math.PI * 180);
                float angle2 = (float)(CalRad(lis_jdian[i].Location, lis_jdian[i + 1].Location) / Math.PI * 180);
                // New items always start with 0 as their last constructor argument.
                int zheng = 0;
                if (recal)
                    lis_jdu.Add(new EJdu(lis_jdian[i].Location, angle1, angle2, zheng));
                else
                {
                    // The in-place update requires lis_jdu to hold n-2 items; DrawJd makes sure of
                    // this before calling.
                    lis_jdu[i - 1].x = lis_jdian[i].X;
                    lis_jdu[i - 1].y = lis_jdian[i].Y;
                    lis_jdu[i - 1].a1 = angle1;
                    lis_jdu[i - 1].a2 = angle2;
                }
            }
        }

        /// <summary>
        /// 曲线数据全归0
        /// </summary>
        public void SetJduZero()
        {
            // Rebuilds exactly one item per interior point. The next DrawJd keeps them, since the
            // count matches, but refreshes a1 and a2 from the points while str stays "0".
            lis_jdu = new List<EJdu>();
            for (int i = 1; i < lis_jdian.Count - 1; i++)
            {
                EJdu jdu = new EJdu(lis_jdian[i].Location, 0, 0, 0);
                // Every interior point gets a zero angle, so no corner deduction is counted.
                jdu.str = "0";
                lis_jdu.Add(jdu);
            }
        }

        /// <summary>
        /// Returns the direction from p1 to p2 in radians in [0,2π), in screen coordinates where Y
        /// grows downward, so π/2 means straight down.
        /// </summary>
        public double CalRad(Point p1, Point p2)
        {
            // Vertical pairs are handled first so the arctangent never divides by zero; identical
            // points give π/2.
            if (p2.X == p1.X && p2.Y >= p1.Y)
                return Math.PI / 2;
            else if (p2.X == p1.X && p2.Y < p1.Y)
                return 3 * Math.PI / 2;
            else
            {
                // Atan only covers (-π/2,π/2); adding π for leftward pairs and 2π for negatives
                // gives the full circle. For example, (0,0)→(-1,-1) gives π/4+π=225°, and
                // (0,0)→(1,-1) gives -π/4+2π=315°.
                double r = Math.Atan((double)(p2.Y - p1.Y - 0) / (p2.X - p1.X));//求反正切
                double r1 = r / Math.PI * 180;
                if (p2.X < p1.X)
                    r += Math.PI;

                if (r < 0)
                    r += Math.PI * 2;
                r1 = r / Math.PI * 180;
                return r;
            }
        }

        /// <summary>
        /// 计算两个端点是出站信号机的情况
        /// </summary>
        public void CalJtou()
        {
            // Spreads each run of consecutive interior EJtou points evenly along the straight line
            // between the two points enclosing the run. The end points are never moved.
            int begin = 1;
            int end = 0;
            for (int i = 1; i < lis_jdian.Count - 1; i++)
            {
                if (lis_jdian[i] is EJtou)
                {
                    begin = i;
                    end = i;
                    //寻找甲头止于哪个端点
                    bool found = false;
                    // The run may reach the last point, but the last point is never treated as
                    // part of it; when every later point is EJtou, end stops at Count-2 so the
                    // last point stays the anchor.
                    for (int j = i + 1; j < lis_jdian.Count; j++)
                    {
                        if (!(lis_jdian[j] is EJtou))
                        {
                            end = j - 1;
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                        end = lis_jdian.Count - 2;
                }

                // begin starts at 1 with end at 0, and is set past end after each run, so this
                // block only runs right after a run is found.
                if (end - begin >= 0)
                {
                    // Integer steps, e.g. anchors (0,0) and (30,60) with two EJtou points: n=3,
                    // ox=10, oy=20, giving (10,20) and (20,40); a gap of 10 over 3 would give
                    // steps of 3, at 3 and 6.
                    int n = end - begin + 2;
                    int ox = (lis_jdian[end + 1].X - lis_jdian[begin - 1].X) / n;
                    int oy = (lis_jdian[end + 1].Y - lis_jdian[begin - 1].Y) / n;
                    int jishu = 1;
                    for (int j = begin; j < end + 1; j++)
                    {
                        lis_jdian[j].X = lis_jdian[begin - 1].X + ox * jishu;
                        lis_jdian[j].Y = lis_jdian[begin - 1].Y + oy * jishu;
                        jishu++;
                    }
                    begin = end + 1;
                }
                // Skips past the run; after the loop increment, scanning resumes just beyond the
                // anchor point.
                if (end >= i)
                    i = end + 1;
            }
        }

        /// <summary>
        /// Points are given the old scale before receiving the new one; every child list is told
        /// the new value, and bili itself is updated last.
        /// </summary>
        public void ChangeBili(double bili_new)
        {
            for (int i = 0; i < lis_jdian.Count; i++)
            {
                lis_jdian[i].bili = bili;
                lis_jdian[i].ChangeBili(bili_new);
            }
            for (int i = 0; i < lis_cdu.Count; i++)
            {
                lis_cdu[i].ChangeBili(bili_new);
            }
            for (int i = 0; i < lis_jdu.Count; i++)
            {
                lis_jdu[i].ChangeBili(bili_new);
            }
            for (int i = 0; i < lis_dbu.Count; i++)
            {
                lis_dbu[i].ChangeBili(bili_new);
            }
            for (int i = 0; i < lis_wzi.Count; i++)
            {
                lis_wzi[i].ChangeBili(bili_new);
            }
            bili = bili_new;
        }


        #region 编辑相关

        /// <summary>
        /// 坐标变更
        /// </summary>
        /// <param name="matrix">坐标变换矩阵</param>
        public void Scale(Matrix matrix)
        {

            // Applies the matrix to points, labels, curves and end items; text items are not
            // passed the matrix.
            for (int i = 0; i < lis_jdian.Count; i++)
            {
                lis_jdian[i].Scale(matrix);
            }
            for (int i = 0; i < lis_cdu.Count; i++)
            {
                lis_cdu[i].Scale(matrix);
            }

            for (int i = 0; i < lis_jdu.Count; i++)
            {
                lis_jdu[i].Scale(matrix);
            }

            for (int i = 0; i < lis_dbu.Count; i++)
            {
                lis_dbu[i].Scale(matrix);
            }

            CalJtou();//这部分会填补端点平均值，不会担心跳转问题

        }

        /// <summary>
        /// 翻转
        /// </summary>
        /// <param name="width">整个图的宽度</param>
        /// <param name="height">整个图的高度</param>
        /// <param name="hori">true是水平翻转，false是纵向翻转</param>
        public void Mirror(int width, int height, bool hori = true)
        {
            // Each child mirrors itself using the same size and direction; text items are not
            // included, and no labels or angles are recomputed here.
            for (int i = 0; i < lis_jdian.Count; i++)
            {
                lis_jdian[i].Mirror(width, height, hori);
            }
            for (int i = 0; i < lis_cdu.Count; i++)
            {
                lis_cdu[i].Mirror(width, height, hori);
            }

            for (int i = 0; i < lis_jdu.Count; i++)
            {
                lis_jdu[i].Mirror(width, height, hori);
            }

            for (int i = 0; i < lis_dbu.Count; i++)
            {
                lis_dbu[i].Mirror(width, height, hori);
            }

        }

        /// <summary>
        /// 根据点击区域判断选中的是哪条线
        /// </summary>
        /// <param name="point"></param>
        public bool ContainsPoint(Point point)
        {
            // Requires DrawGJ to have run at least once, because points is only built there.
            bool contains = false;
            GraphicsPath path = new GraphicsPath();
            if (points.Length < 2) return false;
            path.AddLines(points);
            // A 12-pixel transparent pen widens the path, so clicks within about 6 pixels of a
            // segment count as hits.
            Pen pen = new Pen(Color.Transparent, 12);
            path.Widen(pen);//区域扩大几倍

            // The end buttons and point handles from the last draw also count as hits, even when
            // they lie off the line.
            if (pointX != null)
                path.AddRectangles(pointX);//加入拉伸长度按钮的区域判断
            if (pointRects != null)
                path.AddRectangles(pointRects);//加入拐点矩形区域判断
            // Selection is a side effect: any click outside the line clears isSelected.
            if (path.IsVisible(point))
            {
                isSelected = true;
                contains = true;
            }
            else
                isSelected = false;

            path.Dispose();

            // Every child runs its own hit-test whether or not the line was hit; the return value
            // reflects only the line itself.
            for (int i = 0; i < lis_jdian.Count; i++)
            {
                lis_jdian[i].ContainsPoint(point);
            }
            for (int i = 0; i < lis_cdu.Count; i++)
            {
                lis_cdu[i].ContainsPoint(point);
            }
            for (int i = 0; i < lis_jdu.Count; i++)
            {
                lis_jdu[i].ContainsPoint(point);
            }
            for (int i = 0; i < lis_wzi.Count; i++)
            {
                lis_wzi[i].ContainsPoint(point);
            }

            return contains;
        }

        /// <summary>
        /// 移动股线，所有的点一起动，以保持相对坐标不变
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void Move(int x, int y)
        {
            // Each coordinate is shifted, then snapped to a multiple of 3, e.g. 100+5 gives
            // 105/3+0.1=35.1, which rounds to 35, giving 105; 100+1 gives 33.77, which rounds to
            // 34, giving 102.
            for (int i = 0; i < lis_jdian.Count; i++)
            {
                Point p = lis_jdian[i].Location;
                lis_jdian[i].X = (int)(Math.Round((((p.X + x) / 3.0) + 0.1), 0)) * 3;
                lis_jdian[i].Y = (int)(Math.Round((((p.Y + y) / 3.0) + 0.1), 0)) * 3;
            }
            // Curves and end items are not moved here; DrawJd and DrawDb reposition them from the
            // points on every draw.
            for (int i = 0; i < lis_cdu.Count; i++)
            {
                Point c = lis_cdu[i].Location;
                lis_cdu[i].X = (int)(Math.Round((((c.X + x) / 3.0) + 0.1), 0)) * 3;
                lis_cdu[i].Y = (int)(Math.Round((((c.Y + y) / 3.0) + 0.1), 0)) * 3;
            }
        }

        /// <summary>
        /// 移动股线的点
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public bool PointMove(int x, int y)
        {
            // Only the first selected point with a handle moves; the loop stops there.
            bool move = false;
            for (int i = 0; i < lis_jdian.Count; i++)
            {
                if ((lis_jdian[i] is EWzhe || i == 0 || i == lis_jdian.Count - 1) && lis_jdian[i].isSelected)
                {
                    lis_jdian[i].X = (int)(Math.Round((((lis_jdian[i].X + x) / 3.0) + 0.1), 0)) * 3;
                    lis_jdian[i].Y = (int)(Math.Round((((lis_jdian[i].Y + y) / 3.0) + 0.1), 0)) * 3;
                    // Moving an anchor shifts the EJtou runs beside it, so the runs are respread
                    // before the labels are repositioned.
                    CalJtou();
                    move = true;
                    break;
                }
            }
            // Updates the labels in place, keeping their Rotate flags and other settings.
            if (move)
                CalCdu(false);
            return move;
        }

        /// <summary>
        /// 加上拉长的游标
        /// </summary>
        /// <param name="index"></param>
        public void AddPoint(int index = 0)
        {
            // Uses pointX from the last DrawX, so the line must be selected and drawn first; the
            // rectangle's X+5 lands one pixel left of and above the button's centre.
            Point p = new Point(pointX[index].X + 5, pointX[index].Y + 5);
            // The new point is selected, so a following PointMove drags it. A placeholder label
            // and curve are added so the counts stay n-1 and n-2, which stops DrawCd and DrawJd
            // from regenerating.
            if (index == 0)
            {//起点
                lis_jdian.Insert(0, new EWzhe(p));
                lis_jdian[0].isSelected = true;
                lis_cdu.Insert(0, new ECdu(p, 0));
                lis_jdu.Insert(0, new EJdu(p, 0, 0, 0));

            }
            else
            {
                lis_jdian.Add(new EWzhe(p));
                lis_jdian[lis_jdian.Count - 1].isSelected = true;
                lis_cdu.Add(new ECdu(p, 0));
                lis_jdu.Add(new EJdu(p, 0, 0, 0));
            }
        }

        /// <summary>
        /// 加上甲子
        /// </summary>
        /// <param name="point"></param>
        public void AddJt(Point point, string type)
        {
            GraphicsPath path;
            bool changed = false;

            // Clicking within a 14x14 box around an end point replaces that end with an EJtou at
            // the same location; the point count is unchanged, so the labels still match.
            Rectangle r1 = new Rectangle(lis_jdian[0].X - 7, lis_jdian[0].Y - 7, 14, 14);
            Rectangle r2 = new Rectangle(lis_jdian[lis_jdian.Count - 1].X - 7, lis_jdian[lis_jdian.Count - 1].Y - 7, 14, 14);
            if (r1.Contains(point))
            {
                // Inserting at 0 shifts the old start to index 1, which is then removed.
                lis_jdian.Insert(0, new EJtou(lis_jdian[0].Location, type));
                lis_jdian.RemoveAt(1);
                CalJtou();
                changed = true;
            }
            else if (r2.Contains(point))
            {
                // Inserting before the last point leaves the old end as the last element, which is
                // then removed.
                lis_jdian.Insert(lis_jdian.Count - 1, new EJtou(lis_jdian[lis_jdian.Count - 1].Location, type));
                lis_jdian.RemoveAt(lis_jdian.Count - 1);
                CalJtou();
                changed = true;
            }
            if (changed)
                return;

            // Otherwise the first segment within 4 pixels of the click (pen width 8) receives a
            // new EJtou at its midpoint; this local array is separate from the points field.
            for (int i = 0; i < lis_jdian.Count - 1; i++)
            {

                path = new GraphicsPath();
                Point[] points = new Point[2];
                points[0] = lis_jdian[i].Location;
                points[1] = lis_jdian[i + 1].Location;
                path.AddLines(points);
                Pen pen = new Pen(Color.Transparent, 8);
                path.Widen(pen);
                if (path.IsVisible(point))
                {
                    Point p = new Point((lis_jdian[i].X + lis_jdian[i + 1].X) / 2, (lis_jdian[i].Y + lis_jdian[i + 1].Y) / 2);
                    lis_jdian.Insert(i + 1, new EJtou(p, type));
                    // A placeholder label keeps the label count at n-1 so CalCdu can update in
                    // place; the curve count no longer matches, so the next DrawJd rebuilds it.
                    lis_cdu.Insert(i + 1, new ECdu());
                    CalJtou();
                    CalCdu();
                    break;
                }
                path.Dispose();
            }
        }

        /// <summary>
        /// 删除端点
        /// </summary>
        public bool DeleteJdian()
        {
            // Removes each selected point together with the label and curve tied to it, then
            // recomputes runs, labels and curves.
            bool delSome = false;
            // Lines with fewer than two points are left untouched.
            if (lis_jdian.Count < 2) return false;
            for (int i = 0; i < lis_jdian.Count; i++)
            {
                if (lis_jdian[i].isSelected)
                {
                    delSome = true;
                    // An end point that is EJtou is turned back into a plain EWzhe instead of
                    // being removed; a plain end is removed only while more than two points
                    // remain, along with the first or last label and curve.
                    if (i == 0 || i == lis_jdian.Count - 1)
                    {
                        if (lis_jdian[i] is EJtou)
                        {//不能删除端点，可以把甲头置为拐点
                            EWzhe jt = new EWzhe(lis_jdian[i].Location);
                            lis_jdian.RemoveAt(i);
                            lis_jdian.Insert(i, jt);
                        }
                        else if (lis_jdian.Count > 2)
                        {
                            lis_jdian.RemoveAt(i);
                            if (lis_cdu.Count > 0)
                            {
                                if (i == 0)
                                    lis_cdu.RemoveAt(0);
                                else
                                    lis_cdu.RemoveAt(lis_cdu.Count - 1);
                            }
                            if (lis_jdu.Count > 0)
                            {
                                if (i == 0)
                                    lis_jdu.RemoveAt(0);
                                else
                                    lis_jdu.RemoveAt(lis_jdu.Count - 1);
                            }
                        }
                    }
                    else
                    {
                        // An interior point i owns label i and curve i-1, e.g. with 4 points,
                        // deleting point 2 removes label 2 and curve 1, leaving 2 labels and 1
                        // curve for 3 points.
                        lis_jdian.RemoveAt(i);
                        if (i < lis_cdu.Count)
                            lis_cdu.RemoveAt(i);
                        if (i - 1 >= 0 && i - 1 < lis_jdu.Count)
                            lis_jdu.RemoveAt(i - 1);
                    }

                    // Runs after each removal, and requires the label and curve counts to match
                    // the new point count.
                    CalJtou();
                    CalCdu();
                    CalJdu();
                }
            }
            return delSome;
        }

        public void AddWzi(int height)
        {
            // New text is laid out in five columns 90 pixels apart, 40 pixels above the bottom
            // edge, e.g. the seventh item (count 6) lands at x=100.
            int count = lis_wzi.Count;
            lis_wzi.Add(new EWzi(10 + 90*(count%5), height - 40,  "文字" + (count + 1)));
        }

        public void ChangeFontSize(bool bigger = true)
        {
            // When a label is selected, only the first selected one changes size, by 1 and with no
            // limit; otherwise every label is stepped.
            for (int i = 0; i < lis_cdu.Count; i++)
            {
                if (lis_cdu[i].isSelected)
                {
                    if (bigger)
                        lis_cdu[i].FontSize += 1;
                    else
                        lis_cdu[i].FontSize -= 1;
                    return;
                }
            }

            for (int i = 0; i < lis_cdu.Count; i++)
            {
                if (bigger)
                {
                    // Growth stops at 20 and shrinking stops at 6, so a label at 20 stays 20 and
                    // one at 6 stays 6.
                    if (lis_cdu[i].FontSize < 20)
                        lis_cdu[i].FontSize += 1;
                }
                else
                {
                    if (lis_cdu[i].FontSize > 6)
                        lis_cdu[i].FontSize -= 1;
                }

            }
        }

        #endregion
        #endregion
    }
}
