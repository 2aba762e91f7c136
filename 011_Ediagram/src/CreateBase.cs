/*
 * Turns mouse events on the drawing surface into shapes added to a shared shape list, and defines
 * a point type that can be scaled, mirrored and saved to XML. Each creator keeps its unfinished
 * shape as the last element of formShapes. MouseMove and MouseDown take turns editing that element
 * in place: clicks fix points, moves drag the current point, and a right click discards an
 * unfinished shape. count records how far the current shape has got and returns to 0 once it is
 * finished or cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Ediagram
{
    /// <summary>
    /// 创建图形的基类
    /// </summary>
    public abstract class CreateBase
    {
        /// <summary>
        /// 图形数组
        /// </summary>
        public List<SBase> formShapes;
        /// <summary>
        /// 比例因子
        /// </summary>
        public double bili;
        /// <summary>
        /// 鼠标按下次数
        /// </summary>
        public int count;
        /// <summary>
        /// 鼠标按下函数
        /// </summary>
        /// <param name="e">鼠标事件参数</param>
        public abstract void MouseDown(MouseEventArgs e);
        /// <summary>
        /// 鼠标移动函数
        /// </summary>
        /// <param name="e">鼠标事件参数</param>
        public abstract void MouseMove(MouseEventArgs e);

        /// <summary>
        /// formShapes is not set here, so the owner must assign the shared list before the first
        /// mouse call. Every shape a subclass creates gets a copy of bili.
        /// </summary>
        protected CreateBase()
        {
            bili = 1;
            count = 0;
        }
    }

    /// <summary>
    /// Places one data point per click. While the pointer moves, a temporary SData whose single
    /// point follows the cursor is kept at the end of formShapes. hasTemp marks that shape, and
    /// textNum counts the SData shapes this creator has added and not yet removed.
    /// </summary>
    public class CData : CreateBase
    {
        /// <summary>
        /// 数据坐标个数
        /// </summary>
        public int textNum;
        /// <summary>
        /// 是否有临时数据图形
        /// </summary>
        public bool hasTemp;
        public override void MouseDown(MouseEventArgs e)
        {
            this.count = 1;
            Point point = new Point(e.X, e.Y-6);
            if (e.Button == MouseButtons.Left)
            {
                // Commits the shape that is following the pointer by swapping its single point for
                // the click position. Clearing hasTemp makes the next move start a new temporary
                // shape instead of dragging this one.
                if (hasTemp)
                { 
                    // The cast relies on the temporary shape still being the last element of
                    // formShapes.
                    var data = (SData)formShapes[formShapes.Count - 1];
                    data.pointList.RemoveAt(0);
                    data.pointList.Add(point);
                    hasTemp = false;
                }
                else
                {
                    // Reached when a click comes before any move. The new shape is committed at
                    // once and is not marked temporary.
                    var data = new SData();
                    data.bili = bili;
                    data.pointList = new List<Point>();
                    data.pointList.Add(point);
                    formShapes.Add(data);
                    textNum++;
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                // A right click removes the temporary shape and undoes its textNum increment. With
                // no temporary shape it does nothing, so committed shapes are kept.
                if (hasTemp)
                {
                    count = 0;
                    formShapes.RemoveAt(formShapes.Count - 1);
                    textNum--;
                    hasTemp = false;
                }
            }
        }

        public override void MouseMove(MouseEventArgs e)
        {
            Point point = new Point(e.X, e.Y-6);
            if (hasTemp)
            {
                var data = (SData)formShapes[formShapes.Count - 1];
                data.pointList.RemoveAt(0);
                data.pointList.Add(point);
            }
            else
            {
                var data = new SData();
                data.bili = bili;
                data.pointList = new List<Point>();
                data.pointList.Add(point);
                formShapes.Add(data);
                textNum++;
                hasTemp = true;
            }
        }

        public CData() { hasTemp = false; }
    }

    /// <summary>
    /// 弧线
    /// </summary>
    public class CArc : CreateBase
    {
        /// <summary>
        /// Builds a three-point arc over three left clicks, with count cycling 0, 1, 2, 0. Click 1
        /// adds the shape with two copies of the point, moves then drag point 2, and click 2 fixes
        /// it. The next move finds count equal to the list size and appends point 3, later moves
        /// drag it, and click 3 fixes it.
        /// </summary>
        public override void MouseDown(MouseEventArgs e)
        {
            Point p = e.Location;
            if (e.Button == MouseButtons.Left)
            {
                if (count == 0)
                {
                    SArc arc = new SArc();
                    arc.bili = bili;
                    arc.pointList = new List<Point>();
                    arc.pointList.Add(p);
                    arc.pointList.Add(p);
                    formShapes.Add(arc);
                }
                else
                {
                    // On the second and third click, the trailing point that followed the pointer
                    // is replaced by the click position.
                    SArc arc = (SArc)formShapes[formShapes.Count - 1];
                    arc.pointList.RemoveAt(arc.pointList.Count - 1);
                    arc.pointList.Add(p);
                }
                if (count == 2) count = 0;
                else count++;
            }
            else if (e.Button == MouseButtons.Right)
            {
                // Cancels an unfinished arc. When no arc is in progress, a right click does
                // nothing.
                if (count > 0)
                {
                    formShapes.RemoveAt(formShapes.Count - 1);
                    count = 0;
                }
            }
        }

        public override void MouseMove(MouseEventArgs e)
        {
            Point p = e.Location;
            if (count > 0)
            {
                SArc arc = (SArc)formShapes[formShapes.Count - 1];
                // count equals the list size only on the first move after the second click, so
                // that is when the third point is appended.
                if (this.count == arc.pointList.Count)
                {
                    arc.pointList.Add(p);
                }
                else
                {
                    arc.pointList.RemoveAt(arc.pointList.Count - 1);
                    arc.pointList.Add(p);
                }
            }
        }
    }

    /// <summary>
    /// 坐标根据坐标点类
    /// </summary>
    [Serializable]
    public class EJdian
    {
        /// <summary>
        /// 比例因子
        /// </summary>
        [XmlIgnore]
        public double bili;
        /// <summary>
        /// 是否被选中
        /// </summary>
        [XmlIgnore]
        public bool isSelected;
        private int x;
        private int y;
        /// <summary>
        /// 序列化的x坐标
        /// </summary>
        [XmlAttribute("x")]
        public int X { get => x; set => x = value; }
        [XmlAttribute("y")]
        public int Y { get => y; set => y = value; }
        /// <summary>
        /// 非序列化值，用于绘制等操作的坐标
        /// </summary>
        [XmlIgnore]
        public Point Location
        {
            get
            {
                // Returns a new Point on each read, so changing the returned value leaves X and Y
                // unchanged.
                return new Point(this.X, this.Y);
            }
        }

        public EJdian() { bili = 1; isSelected = false; }
        /// <summary>
        /// 绘制图形
        /// </summary>
        /// <param name="g">画纸</param>
        /// <param name="x1">粘贴x偏移</param>
        /// <param name="y1">粘贴y偏移</param>
        public virtual void Draw(Graphics g, int x1 = 0,int y1 = 0, bool boo_show=false) { }
        /// <summary>
        /// 确定鼠标是否在坐标点上
        /// </summary>
        /// <param name="point">鼠标位置</param>
        /// <returns></returns>
        public virtual bool ContainsPoint(Point point)
        {
            // The base type counts every position as a hit.
            return true;
        }
        /// <summary>
        /// 根据比例因子修改坐标
        /// </summary>
        /// <param name="bili_new">比例因子</param>
        public void ChangeBili(double bili_new)
        {
            // Removes the old factor, applies the new one and truncates to int. For example, with
            // bili 1 and bili_new 2, X 101 becomes 202, and going back to 1 gives 101 again.
            this.X = (int)(this.X / bili * bili_new);
            this.Y = (int)(this.Y / bili * bili_new);
            this.bili = bili_new;
        }
        /// <summary>
        /// 根据矩阵缩放坐标
        /// </summary>
        /// <param name="matrix">矩阵</param>
        public void Scale(Matrix matrix)
        {
            Point[] points;
            Point[] p = new Point[] { new Point(X, Y) };
            points = p;
            matrix.TransformPoints(points);
            X = points[0].X;
            Y = points[0].Y;
        }
        /// <summary>
        /// 镜像翻转
        /// </summary>
        /// <param name="height">绘画区高度</param>
        /// <param name="width">绘画区宽度</param>
        /// <param name="hori">是不是水平翻转-左右镜像</param>
        public void Mirror(int width,int height,bool hori=true)
        {
            // Reflects within the drawing area: with width 800, X 100 becomes 700.
            if (hori) X = width - X;
            else Y = height - Y;
        }
        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public virtual EJdian Clone()
        {
            // Every field is a value type, so the shallow copy shares no state with the original.
            return this.MemberwiseClone() as EJdian;
        }
    }

    /// <summary>
    /// 坐标点子类，继承父类
    /// </summary>
    [Serializable]
    public class EWzhe : EJdian
    {
        /// <summary>
        /// 翻转角度
        /// </summary>
        private float angle;
        [XmlAttribute("angle")]
        public float Angle { get => angle; set => angle = value; }

        public EWzhe() { angle = 0; }

        public EWzhe(Point point) { angle = 0; this.X = point.X; this.Y = point.Y; }

        public override void Draw(Graphics g, int x1 = 0, int y1 = 0,bool boo_show=false)
        {
        }

        public override bool ContainsPoint(Point point)
        {
            bool flag = false;
            // The box covers X-5 to X+4 and Y-5 to Y+4, because Rectangle.Contains leaves out the
            // right and bottom edges. Every test also updates isSelected.
            Rectangle rectangle = new Rectangle(X-5, Y-5, 10, 10);
            if (rectangle.Contains(point))
            {
                isSelected = true;
                flag = true;
            }
            else
                isSelected = false;
            return flag;
        }
    }

    /// <summary>
    /// 圆
    /// </summary>
    public class CCircle : CreateBase
    {
        /// <summary>
        /// Builds a circle from two clicks. The first adds a circle with both points at the click,
        /// moves drag the second point, and the second click fixes it and resets count.
        /// </summary>
        public override void MouseDown(MouseEventArgs e)
        {
            Point p = e.Location;
            if (e.Button == MouseButtons.Left)
            {
                if (count == 0)
                {
                    SCircle circle = new SCircle();
                    circle.bili = bili;
                    circle.pointList = new List<Point>();
                    circle.pointList.Add(p);
                    circle.pointList.Add(p);
                    formShapes.Add(circle);
                    count++;
                }
                else if (count == 1)
                {
                    SCircle circle = (SCircle)formShapes[formShapes.Count - 1];
                    // If the second point still equals the first, the pointer never moved, so the
                    // zero-size circle is discarded instead of kept.
                    if (circle.pointList[0].Equals(circle.pointList[1]))
                    {
                        formShapes.RemoveAt(formShapes.Count - 1);
                    }
                    else
                    {
                        circle.pointList.RemoveAt(circle.pointList.Count - 1);
                        circle.pointList.Add(p);
                    }
                    count = 0;
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                // A right click before the second click removes the unfinished circle.
                if (count == 1)
                {
                    formShapes.RemoveAt(formShapes.Count - 1);
                    count = 0;
                }
            }
        }

        public override void MouseMove(MouseEventArgs e)
        {
            Point p = e.Location;
            if (count == 1)
            {
                SCircle circle = (SCircle)formShapes[formShapes.Count - 1];
                circle.pointList.RemoveAt(circle.pointList.Count - 1);
                circle.pointList.Add(p);
            }
        }
    }
}
