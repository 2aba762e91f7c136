/*
 * Draws a rectangle element from two opposite corners kept in pointList, and lets the editor
 * select, move and reshape it through four corner handles. Draw normalizes the corners into rect,
 * picks the pen and, when the rectangle is selected, builds pointRects. ContainsPoint hit-tests a
 * band around rect and the handles. IsInRect then stores the grabbed handle in n_snap and
 * normalizes the stored corners, after which PointMove rebuilds both corners from n_snap and the
 * offset. The corners may be stored in either order until a handle is grabbed.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Ediagram
{
    [Serializable]
    public class SRectangle : SBase
    {
        [XmlIgnore]
        public Rectangle rect;
        /// <summary>
        /// 自身图像
        /// </summary>
        /// <param name="g"></param>
        public override void Draw(Graphics g, bool isBlack = true)
        {
            // The min and max of the two corners give the top-left point and the size. Corners
            // (50,40) and (10,10) draw a 40 by 30 rectangle at (10,10).
            int x1 = pointList[0].X < pointList[1].X ? pointList[0].X : pointList[1].X;
            int x2 = pointList[0].X > pointList[1].X ? pointList[0].X : pointList[1].X;
            int y1 = pointList[0].Y < pointList[1].Y ? pointList[0].Y : pointList[1].Y;
            int y2 = pointList[0].Y > pointList[1].Y ? pointList[0].Y : pointList[1].Y;
            int w = x2 - x1;
            int h = y2 - y1;
            rect = new Rectangle(x1, y1, w, h);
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
            // As in SCircle, the width scales with bili but never drops below 2 for thick lines or
            // 1 for thin ones.
            if (isThick)
                pen.Width = (float)(2 * bili) > 2 ? (float)(2 * bili) : 2f;
            else
                pen.Width = (float)bili > 1 ? (float)bili : 1f;
            g.DrawRectangle(pen, rect);            pen.Dispose();
            if (isSelected)
            {
                //矩形控制点
                pointRects = new Rectangle[4];
                // Handle order is top-left, bottom-right, bottom-left, top-right, and PointMove's
                // switch depends on it. Each handle is a 10-pixel square centred on its corner.
                pointRects[0] = new Rectangle(x1 - 5, y1 - 5, 10, 10);
                pointRects[1] = new Rectangle(x2 - 5, y2 - 5, 10, 10);
                pointRects[2] = new Rectangle(x1 - 5, y2 - 5, 10, 10);
                pointRects[3] = new Rectangle(x2 - 5, y1 - 5, 10, 10);
                Brush brush = Brushes.Cyan;
                g.FillRectangles(brush, pointRects);
                Pen pen1 = Pens.Black;
                g.DrawRectangles(pen1, pointRects);                //被挑中的控制点
                // The handle grabbed through IsInRect is refilled in blue.
                if (n_snap != -1 && isSnapped)
                {
                    Brush brush1 = Brushes.Blue;
                    g.FillRectangle(brush1, pointRects[n_snap]);
                    Pen pen2 = Pens.Black;
                    g.DrawRectangle(pen2, pointRects[n_snap]);
                }
            }
        }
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
            List<Point> list = new List<Point>();
            // Handle 2 takes X from pointList[0] and Y from pointList[1]; handle 3 takes the
            // reverse. The stored corners were normalized when the handle was grabbed (IsInRect).
            switch (n_snap)
            {
                // Moving a corner handle shifts that corner in both axes and leaves the opposite
                // corner fixed.
                case 0:
                    list.Add(new Point(pointList[0].X + x, pointList[0].Y + y));
                    list.Add(new Point(pointList[1].X, pointList[1].Y));
                    break;
                case 1:
                    list.Add(new Point(pointList[0].X, pointList[0].Y));
                    list.Add(new Point(pointList[1].X + x, pointList[1].Y + y));
                    break;
                // Example: with corners (10,10) and (50,40), dragging handle 2 by (5,-3) gives
                // (15,10) and (50,37). The bottom-left corner ends at (15,37), while the top and
                // right edges stay put.
                case 2:
                    list.Add(new Point(pointList[0].X + x, pointList[0].Y));
                    list.Add(new Point(pointList[1].X, pointList[1].Y + y));
                    break;
                case 3:
                    list.Add(new Point(pointList[0].X, pointList[0].Y + y));
                    list.Add(new Point(pointList[1].X + x, pointList[1].Y));
                    break;
                default:
                    break;
            }
            pointList = list;
        }
        //编辑按钮
        public override bool ContainsPoint(Point point)
        {
            bool snapped = false;
            path = new GraphicsPath();
            // rect comes from the last Draw, so hit testing reflects the shape as last drawn.
            path.AddRectangle(rect);
            if (pointRects != null)
                path.AddRectangles(pointRects);
            // Widening with a 10-pixel pen leaves a band about 5 pixels either side of the edges
            // and handles. Clicks inside the rectangle, away from its edges, miss.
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
            }            path.Dispose();            IsInRect(point);
            // On a miss the handles are dropped; Draw rebuilds them while the rectangle is
            // selected. IsInRect has already used them above.
            if (!snapped)
                pointRects = null;
            return snapped;
        }
        /// <summary>
        /// 锚点是否在矩形内
        /// </summary>
        public void IsInRect(Point point)
        {
            if (pointRects == null)
                return;
            isSnapped = false;
            // Every handle is checked without stopping. If handles overlap on a tiny rectangle,
            // the highest matching index is taken.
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
                n_snap = -1;
            else
            {
                // The stored corners are normalized to match the drawn handles, so the grabbed
                // handle moves its own corner for the whole drag.
                pointList = new List<Point>
                {
                    new Point(Math.Min(pointList[0].X, pointList[1].X), Math.Min(pointList[0].Y, pointList[1].Y)),
                    new Point(Math.Max(pointList[0].X, pointList[1].X), Math.Max(pointList[0].Y, pointList[1].Y))
                };
            }
        }
    }
}
