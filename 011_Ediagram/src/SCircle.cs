/*
 * Draws a circle element defined by two stored points, the centre in pointList[0] and a rim point
 * in pointList[1], and lets the editor select the circle and drag its radius. Draw recomputes
 * radius and cirRect from those points and, when the circle is selected, builds four handle
 * rectangles. ContainsPoint and IsInRect then hit-test against what the latest Draw left behind,
 * setting isSelected, isSnapped and n_snap. PointMove uses n_snap with cirPoints to place the rim
 * point, so Draw has to run before hit testing or dragging.
 */
using System;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Ediagram
{
    [Serializable]
    public class SCircle : SBase
    {
        /*圆形组件        值说明:pointList[0]和pointList[1]是圆心和半径伸缩点*/
        //半径
        [XmlIgnore]
        public int radius;
        [XmlIgnore]
        public Rectangle cirRect;
        [XmlIgnore]
        public Point[] cirPoints;
        /// <summary>
        /// 自身图像
        /// </summary>
        /// <param name="g"></param>
        public override void Draw(Graphics g, bool isBlack = true)
        {
            // The radius is truncated to int and is not serialized, so it is rebuilt from the two
            // points on every Draw. Centre (0,0) and rim (3,4) give 5.
            radius = (int)Math.Sqrt(Math.Pow(pointList[0].X - pointList[1].X, 2) + 
                Math.Pow(pointList[0].Y - pointList[1].Y, 2));
            //cirRect
            cirRect = new Rectangle(pointList[0].X - radius, pointList[0].Y - radius, 2 * radius, 2 * radius);
            if (!isBlack)
                penColor = Color.FromArgb(0, 0, 160);
            else
            {
                if (isSelected)
                    penColor = Color.Red;
                else
                    penColor = Color.Black;
            }
            Pen pen = new Pen(penColor);
            if (isDotted)
                pen.DashStyle = DashStyle.Dash;
            // Pen width scales with bili but never drops below 2 for thick lines or 1 for thin
            // ones, so bili 0.5 still gives 1.
            if (isThick)
                pen.Width = (float)(2 * bili) > 2 ? (float)(2 * bili) : 2f;
            else
                pen.Width = (float)bili > 1 ? (float)bili : 1f;
            g.DrawEllipse(pen, cirRect);            pen.Dispose();
            if (isSelected)
            {
                //矩形控制点
                pointRects = new Rectangle[4];
                //可以放半径的地方
                cirPoints = new Point[4];
                // In screen coordinates, the handles sit at the bottom, top, left and right of the
                // circle, in that index order. Each is a 10-pixel square centred on its point.
                cirPoints[0] = new Point(pointList[0].X, pointList[0].Y + radius);
                cirPoints[1] = new Point(pointList[0].X, pointList[0].Y - radius);
                cirPoints[2] = new Point(pointList[0].X - radius, pointList[0].Y);
                cirPoints[3] = new Point(pointList[0].X + radius, pointList[0].Y);
                for (int i = 0; i < pointRects.Length; i++)
                {
                    pointRects[i] = new Rectangle(cirPoints[i].X - 5, cirPoints[i].Y - 5, 10, 10);
                }                Brush brush = Brushes.Cyan;
                g.FillRectangles(brush, pointRects);
                Pen pen1 = Pens.Black;
                g.DrawRectangles(pen1, pointRects);
                // The handle chosen by IsInRect is refilled in blue over the cyan set.
                if (isSnapped)
                {
                    Brush brush1 = Brushes.Blue;
                    g.FillRectangle(brush1, pointRects[n_snap]);
                    Pen pen2 = Pens.Black;
                    g.DrawRectangle(pen2, pointRects[n_snap]);
                }
            }
        }
        //移动编辑
        /// <summary>
        /// 移动
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public override void Move(int x, int y)
        {
            for (int i = 0; i < pointList.Count; i++)
            {
                pointList[i] = new Point(pointList[i].X + x, pointList[i].Y + y);
            }
        }
        public override void PointMove(int x, int y)
        {
            if (n_snap == -1)
                return;
            // Puts the rim point at the grabbed handle plus the offset, so the new radius is that
            // point's distance from the centre. With no handle grabbed, nothing changes.
            pointList[1] = new Point(cirPoints[n_snap].X + x, cirPoints[n_snap].Y + y);        }        //编辑按钮
        public override bool ContainsPoint(Point point)
        {
            bool snapped = false;
            path = new GraphicsPath();
            path.AddEllipse(cirRect);
            if (pointRects != null)
                path.AddRectangles(pointRects);
            // Widening with a 10-pixel pen turns the path into a band about 5 pixels either side
            // of the outline and handles. Clicks inside the circle, away from its edge, therefore
            // miss.
            Pen pen = new Pen(Color.Transparent, 10);
            path.Widen(pen);
            if (path.IsVisible(point))
            {
                isSelected = true;
                snapped = true;
            }
            else
            {
                isSelected = false;
                snapped = false;
                n_snap = -1;
            }
            // Handle detection uses the rectangles from the last selected Draw, before they are
            // cleared below.
            IsInRect(point);
            if (!snapped)
                pointRects = null;
            else
                pointRects = null;
            return snapped;        }
        /// <summary>
        /// 锚点是否在矩形内
        /// </summary>
        public void IsInRect(Point point)
        {
            if (pointRects == null)
                return;
            isSnapped = false;
            // Every handle is checked without stopping. Where handles overlap on a very small
            // circle, the highest matching index wins.
            for (int i = 0; i < pointRects.Length; i++)
            {
                if (pointRects[i].Contains(point))
                {
                    n_snap = i;
                    isSnapped = true;
                }
            }
            //是否为空
            if (!isSnapped)
                n_snap = -1;        }
    }
}
