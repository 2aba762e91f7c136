/*
 * Defines the common line-shape model and the polyline shape drawn on the canvas. Each shape keeps
 * its vertices in pointList for editing and drawing. GetArr and SetArr copy them to and from the
 * flat arr that XML serialization writes, so GetArr must run before saving and SetArr after
 * loading. In SLine, Draw stores the screen points and, when the line is selected, its handle
 * rectangles. ContainsPoint then hit-tests against both and sets isSelected and the snapped handle
 * that PointMove edits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing;

namespace Ediagram
{
    /// <summary>
    /// 线段类，图形绘制的基类
    /// </summary>
    [Serializable]
    public abstract class SBase
    {
        /// <summary>
        /// 折线坐标数据
        /// </summary>
        [XmlAttribute("arr")]
        public int[] arr;
        /// <summary>
        /// 线段是否为虚线
        /// </summary>
        [XmlAttribute("isDotted")]
        public bool isDotted;
        /// <summary>
        /// 线段是否为粗线
        /// </summary>
        [XmlAttribute("isThick")]
        public bool isThick;
        /// <summary>
        /// These are the working vertices. They are not written to XML; arr carries the same data
        /// there.
        /// </summary>
        [XmlIgnore]
        /// <summary>
        /// 折线各个坐标点
        /// </summary>
        public List<Point> pointList;
        /// <summary>
        /// 线段坐标小矩形
        /// </summary>
        [XmlIgnore]
        public Rectangle[] pointRects;
        /// <summary>
        /// 是否被选中
        /// </summary>
        [XmlIgnore]
        public bool isSelected;
        /// <summary>
        /// 鼠标接触这条线时鼠标是否有接触到坐标小矩形
        /// </summary>
        [XmlIgnore]
        public bool isSnapped;
        /// <summary>
        /// 坐标小矩形的索引
        /// </summary>
        [XmlIgnore]
        public int n_snap;
        /// <summary>
        /// 线的颜色
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        public Color penColor;
        /// <summary>
        /// 线段的路径
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        public GraphicsPath path;
        /// <summary>
        /// 比例因子
        /// </summary>
        [XmlIgnore]
        public double bili;

        /// <summary>
        /// 图形绘制
        /// </summary>
        /// <param name="g">画布</param>
        /// <param name="isBlack">是否为黑色</param>
        public abstract void Draw(Graphics g,bool isBlack=true);
        /// <summary>
        /// 图形平移
        /// </summary>
        /// <param name="x">x方向平移量</param>
        /// <param name="y">y方向平移量</param>
        public abstract void Move(int x,int y);
        /// <summary>
        /// 图形拖拽点平移
        /// </summary>
        /// <param name="x">x方向平移量</param>
        /// <param name="y">y方向平移量</param>
        public abstract void PointMove(int x,int y);
        /// <summary>
        /// 路径上是否包含坐标
        /// </summary>
        /// <param name="point">需验证的坐标</param>
        /// <returns></returns>
        public abstract bool ContainsPoint(Point point);
        /// <summary>
        /// 获取数据的线性结构用于序列化
        /// </summary>
        public void GetArr()
        {
            // The layout is x0, y0, x1, y1 and so on: points (3,4) and (5,6) give {3,4,5,6}.
            arr = new int[this.pointList.Count*2];
            for (int i = 0; i < this.pointList.Count; i++)
            {
                arr[i*2] = this.pointList[i].X;
                arr[i*2 + 1] = this.pointList[i].Y;
            }
        }
        /// <summary>
        /// 通过线性结构数据恢复为pointList点集
        /// </summary>
        public void SetArr()
        {
            // When there is no saved array, pointList keeps its current value. The Length / 2
            // bound drops an odd trailing value: {3,4,5} gives only (3,4).
            if (this.arr == null) return;
            this.pointList = new List<Point>();
            for (int i = 0; i < this.arr.Length / 2; i++)
            {
                this.pointList.Add(new Point(arr[i*2], arr[i*2+1]));
            }
        }
        /// <summary>
        /// 通过比例因子修改点坐标
        /// </summary>
        /// <param name="bili_new">比例因子</param>
        public void ChangeBili(double bili_new)
        {
            for(int i = 0; i < pointList.Count; i ++)
            {
                // Each coordinate is rescaled from the old factor to the new one and truncated.
                // For example, going from 1 to 1.5 turns X 7 into 10, since 10.5 is cut down.
                pointList[i] = new Point((int)(pointList[i].X / bili * bili_new), (int)(pointList[i].Y / bili * bili_new));
            }
            bili = bili_new;
        }
        /// <summary>
        /// 根据矩阵缩放点坐标
        /// </summary>
        /// <param name="matrix">矩阵</param>
        public void Scale(Matrix matrix)
        {
            // The list is copied into an array because TransformPoints edits an array in place.
            // The results are then written back one index at a time.
            Point[] points = new Point[pointList.Count];
            pointList.CopyTo(points);
            matrix.TransformPoints(points);
            for(int i = 0; i < pointList.Count; i ++)
            {
                pointList[i] = points[i];
            }
        }
        /// <summary>
        /// 镜像翻转
        /// </summary>
        /// <param name="height">绘画区高度</param>
        /// <param name="width">绘画区宽度</param>
        /// <param name="hori">是不是水平翻转-左右镜像</param>
        public void Mirror(int width,int height,bool hori=true)
        {
            for(int i = 0; i < pointList.Count; i ++)
            {
                if (hori)
                {
                    pointList[i] = new Point(width - pointList[i].X, pointList[i].Y);
                    if (this is SData) ((SData)this).ChangeAlign();
                }
                else pointList[i] = new Point(pointList[i].X,height - pointList[i].Y);
            }
        }

        /// <summary>
        /// 构造函数，设置默认属性
        /// </summary>
        protected SBase()
        {
            isDotted = false;
            // A new line starts thick, solid and unselected. n_snap set to -1 means no handle is
            // snapped.
            isThick = true;
            isSelected = false;
            isSnapped = false;
            n_snap = -1;
            bili = 1;
        }
    }

    /// <summary>
    /// 线段图形，如流线和虚流线
    /// </summary>
    [Serializable]
    public class SLine:SBase
    {
        [XmlIgnore]
        /// <summary>
        /// 用于绘制的坐标数据
        /// </summary>
        public Point[] points;

        /// <summary>
        /// Besides painting, Draw refreshes points and, when the line is selected, pointRects.
        /// ContainsPoint and IsInRect read both afterwards, so a line must be drawn before it is
        /// hit-tested.
        /// </summary>
        public override void Draw(Graphics g,bool isBlack=true)
        {
            points = new Point[this.pointList.Count];
            for (int i = 0; i < this.pointList.Count; i++)
            {
                // Dividing by bili and multiplying by it again leaves each coordinate at its
                // stored value, apart from the truncating cast.
                Point p = new Point((int)(pointList[i].X/bili*bili),(int)(pointList[i].Y/bili*bili));
                points[i] = p;
            }
            // When isBlack is false the line is dark blue whether or not it is selected. Otherwise
            // selected lines are red and all others black.
            if (!isBlack) penColor = Color.FromArgb(0, 0, 160);
            else
            {
                if (this.isSelected) penColor = Color.Red;
                else penColor = Color.Black;
            }
            Pen p1 = new Pen(penColor);
            if (isDotted) p1.DashStyle = DashStyle.Dash;
            p1.LineJoin = LineJoin.Round;
            // Width grows with bili but never drops below 2 for thick lines or 1 for thin ones. At
            // bili 1.5 that gives 3 and 1.5.
            if (isThick) p1.Width = (float)(2 * bili)>2 ? (float)(2 * bili) : 2;
            else p1.Width = (float)bili>1 ? (float)bili : 1;
            g.DrawLines(p1, points);
            p1.Dispose();

            if (this.isSelected)
            {
                this.pointRects = new Rectangle[this.pointList.Count];
                for (int i = 0; i < this.pointList.Count; i++)
                {
                    // The cast truncates, and a bili below 1 is raised to 1 so the division on the
                    // next line stays defined.
                    int n = Math.Max(1, (int)bili);
                    // Coordinates are rounded down to a multiple of n; with bili 2, X 7 gives 6.
                    // Each handle is a 10 by 10 square centred on that point.
                    Point p = new Point(pointList[i].X / n * n, pointList[i].Y / n * n);//缩小bili倍
                    this.pointRects[i] = new Rectangle(p.X - 5, p.Y - 5, 10, 10);
                }
                Brush brush = Brushes.Cyan;
                g.FillRectangles(brush, this.pointRects);
                Pen pen1 = Pens.Black;
                g.DrawRectangles(pen1, pointRects);
                // The snapped handle is filled again in blue on top of the cyan ones.
                if (n_snap != -1 && isSnapped)
                {
                    Brush brush1 = Brushes.Blue;
                    g.FillRectangle(brush1, pointRects[n_snap]);
                    Pen pen2 = Pens.Black;
                    g.DrawRectangle(pen2, pointRects[n_snap]);
                }
            }
        }

        public override void Move(int x, int y)
        {
            for (int i = 0; i < this.pointList.Count; i++)
            {
                this.pointList[i] = new Point(this.pointList[i].X + x, this.pointList[i].Y + y);
            }
        }

        public override void PointMove(int x, int y)
        {
            // Only the snapped vertex moves.
            if (n_snap == -1) return;
            this.pointList[n_snap]=new Point(this.pointList[n_snap].X + x, this.pointList[n_snap].Y + y);
        }

        public override bool ContainsPoint(Point point)
        {
            bool flag = false;
            path = new GraphicsPath();
            // points comes from the last Draw. The handle rectangles are added to the path, so
            // hitting a handle also counts as hitting the line.
            path.AddLines(this.points);
            if (pointRects != null) path.AddRectangles(pointRects);
            // A 10-pixel pen widens the outline by about 5 pixels on each side of the line.
            Pen p = new Pen(Color.Transparent, 10);
            path.Widen(p);//扩大判定范围，方便选点
            if (path.IsVisible(point))
            {
                isSelected = true;
                flag = true;
            }
            else
            {
                isSelected = false;
                flag = false;
                n_snap = -1;
            }
            // The snap is checked while pointRects still exist. After a miss they are cleared, so
            // handles come back only after the next Draw of a selected line.
            IsInRect(point);
            if (!flag) pointRects = null;
            path.Dispose();
            return flag;
        }
        /// <summary>
        /// 坐标小矩形接收判定
        /// </summary>
        /// <param name="point">鼠标位置</param>
        public void IsInRect(Point point)
        {
            // Each matching rectangle overwrites n_snap, so where handles overlap the one with the
            // highest index wins. When none matches, n_snap goes back to -1.
            if (pointRects == null) return;
            isSnapped = false;
            for (int i = 0; i < pointRects.Length; i++)
            {
                if (pointRects[i].Contains(point))
                {
                    n_snap = i;
                    isSnapped = true;
                }
            }
            if (!isSnapped) n_snap = -1;
        }
    }
}
