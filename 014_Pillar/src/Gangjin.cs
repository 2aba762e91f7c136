/*
 * Models one column bar in the rebar length editor. The bar has two end points, and its splices
 * each have an allowed X range. Two label lists are rebuilt by Cal_Biaozhu whenever a splice
 * moves. Draw paints the bar, its splices and both label lists, putting the labels on one side of
 * the bar or the other depending on isLeft.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Pillar
{
    /// <summary>
    /// 钢筋长度编辑的一根柱筋：points 为起止点（模型坐标，X 沿柱高），list_jietou 为各层接头，
    /// list_biaozhu 为可移动接头离本层底的距离，list_biaozhu_length 为各段钢筋长度
    /// </summary>
    public class Gangjin
    {
        public bool isLeft;
        public bool isSelected;
        public Point[] points;
        public List<Jietou> list_jietou = new List<Jietou>();
        public List<Biaozhu> list_biaozhu = new List<Biaozhu>();
        public List<Biaozhu> list_biaozhu_length = new List<Biaozhu>();

        /// <summary>
        /// 加接头：type 接头类型，length 接头（搭接）长度，minX~maxX 为可移动范围
        /// </summary>
        public void Add_Jietou(Point location, int type, int length, int minX, int maxX)
        {
            list_jietou.Add(new Jietou { location = location, type = type, width = length, minX = minX, maxX = maxX });
        }

        /// <summary>
        /// 移动第 i 个接头，不超出其所在层
        /// </summary>
        public void Move_jietou(int i, int dx, int dy)
        {
            Jietou jt = list_jietou[i];
            // Clamps the new X to the splice's own range. For example, X 1000 with dx 800, minX
            // 500 and maxX 1500 gives 1500. dy is ignored, so splices move only along the bar.
            int x = System.Math.Min(System.Math.Max(jt.location.X + dx, jt.minX), jt.maxX);
            // Jietou is a class, so assigning through jt changes the element stored in the list.
            // Point is rebuilt because it is a struct.
            jt.location = new Point(x, jt.location.Y);
            Cal_Biaozhu();
        }

        /// <summary>
        /// 重算标注：接头位置与各段长度（段长含上端接头的搭接长度）
        /// </summary>
        public void Cal_Biaozhu()
        {
            list_biaozhu.Clear();
            list_biaozhu_length.Clear();
            // All labels sit 300 units from the bar's Y, on the negative side for a left bar and
            // the positive side otherwise.
            int y = points[0].Y + (isLeft ? -300 : 300);
            int start = points[0].X;
            foreach (Jietou jt in list_jietou)
            {
                // Only a splice with a real range (maxX > minX) gets a position label, which is
                // its distance above minX.
                if (jt.maxX > jt.minX)
                    list_biaozhu.Add(new Biaozhu { location = new Point(jt.location.X, y), str = (jt.location.X - jt.minX).ToString() });
                // Each segment runs from the running start to this splice, plus the splice's lap
                // width. For example, start 0, a splice at 3000 and width 500 give the label
                // "3500" at X 1500. A splice that is not above the running start adds no segment.
                if (jt.location.X > start)
                {
                    list_biaozhu_length.Add(new Biaozhu { location = new Point((start + jt.location.X) / 2, y), str = (jt.location.X - start + jt.width).ToString() });
                    start = jt.location.X;
                }
            }
            // The last segment runs from the last splice up to the bar's top end and has no lap
            // added.
            if (points[1].X > start)
                list_biaozhu_length.Add(new Biaozhu { location = new Point((start + points[1].X) / 2, y), str = (points[1].X - start).ToString() });
        }

        public void Draw(Graphics g)
        {
            g.DrawLine(new Pen(isSelected ? Color.Red : Color.Yellow, 40f), points[0], points[1]);
            Font font = new Font("Arial", 200f);
            foreach (Jietou jt in list_jietou)
                g.DrawLine(new Pen(jt.isSelected ? Color.Red : Color.Cyan, 120f), jt.location.X - jt.width, jt.location.Y, jt.location.X, jt.location.Y);
            foreach (Biaozhu bz in list_biaozhu)
                g.DrawString(bz.str, font, Brushes.Cyan, bz.location);
            foreach (Biaozhu bz in list_biaozhu_length)
                g.DrawString(bz.str, font, Brushes.White, bz.location.X, bz.location.Y + (isLeft ? -300 : 300));
        }
    }

    /// <summary>
    /// 柱筋接头
    /// </summary>
    public class Jietou
    {
        public Point location;
        public int type;
        public int width;
        public int minX, maxX;
        public bool isSelected;

        /// <summary>
        /// 点在接头段（向下 width）附近
        /// </summary>
        public bool ContainsPoint(Point p)
        {
            // The hit box extends at least 150 units below the splice point even when width is 0.
            // It also reaches 150 above the point and 150 either side in Y.
            return p.X >= location.X - System.Math.Max(width, 150) && p.X <= location.X + 150 && System.Math.Abs(p.Y - location.Y) <= 150;
        }
    }

    /// <summary>
    /// 标注文字
    /// </summary>
    public class Biaozhu
    {
        public Point location;
        public string str;
    }
}
