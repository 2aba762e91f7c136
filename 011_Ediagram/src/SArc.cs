/*
 * Draws a three-point shape that becomes a circular arc through the points, or a straight polyline
 * when the points are collinear or only two exist. CalRect finds the circle through the points and
 * its start and end angles and stores them in rec_arc, min and max. Draw passes these to DrawArc,
 * and ContainsPoint reuses them for hit-testing. When the shape is selected, Draw builds 10-pixel
 * handles around the points. ContainsPoint and IsInRect use these handles to pick the index n_snap
 * that PointMove drags, while Move shifts every point.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Xml.Serialization;

namespace Ediagram
{
    /// <summary>
    /// 功能：派生类，用于绘制圆弧
    /// </summary>
    [Serializable]
    public class SArc : SBase
    {
        /// <summary>
        /// Square bounding the circle through the three points, as DrawArc expects.
        /// </summary>
        [XmlIgnore]
        private Rectangle rec_arc;
        /// <summary>
        /// Start angle in degrees, measured clockwise from the positive x axis as DrawArc does.
        /// </summary>
        [XmlIgnore]
        private double min;
        /// <summary>
        /// End angle in degrees; it may exceed 360 so that max - min is the sweep through the
        /// middle point.
        /// </summary>
        [XmlIgnore]
        private double max;

        /// <summary>
        /// 重载基类的抽象方法
        /// </summary>
        public override void Draw(Graphics g, bool isBlack = true)
        {
            // When isBlack is false, the pen is dark blue whatever the selection state.
            if (!isBlack) penColor = Color.FromArgb(0, 0, 160);
            else
            {
                if (isSelected) penColor = Color.Red;//选择线段
                else penColor = Color.Black;//一般线段
            }
            Pen pen = new Pen(penColor);

            // Width scales with bili but never goes below 2 for thick lines or 1 for normal ones.
            if (isThick) pen.Width = (float)(2 * bili) > 2 ? (float)(2 * bili) : 2;
            else pen.Width = (float)bili > 1 ? (float)bili : 1;

            if (isDotted) pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

            // Two points are drawn as a single segment; the check below then returns because the
            // count is not three.
            if ( pointList.Count == 2)
            {
                g.DrawLines(pen, new Point[] { pointList[0], pointList[1] });
            }

            if (pointList.Count != 3) return;

            // rec_arc, min and max are recomputed on every draw of non-collinear points.
            // ContainsPoint relies on the values from the last draw.
            if (IsCollinear())
            {
                g.DrawLines(pen, new Point[] { pointList[0], pointList[1], pointList[2] });
            }
            else
            {
                this.CalRect();

                g.DrawArc(pen, rec_arc, (float)min, (float)(Math.Abs(max - min)));
            }
            pen.Dispose();

            if (isSelected)
            {
                // Handles are rebuilt on each selected draw as 10 by 10 squares centred on the
                // points, for ContainsPoint and IsInRect to read.
                pointRects = new Rectangle[pointList.Count];
                for (int i = 0; i < pointList.Count; i++)
                {
                    pointRects[i] = new Rectangle(pointList[i].X - 5, pointList[i].Y - 5, 10, 10);
                }
                Brush br = Brushes.Cyan;
                g.FillRectangles(br, pointRects);
                Pen pen1 = Pens.Black;
                g.DrawRectangles(pen1, pointRects);

                // The handle that IsInRect found under the pointer is filled blue over the cyan
                // ones.
                if (n_snap != -1 && isSnapped)
                {
                    Brush br1 = Brushes.Blue;
                    g.FillRectangle(br1, pointRects[n_snap]);
                    Pen pen2 = Pens.Black;
                    g.DrawRectangle(pen2, pointRects[n_snap]);
                }
            }

        }

        /// <summary>
        /// 功能：整体移动，当跌该线段被选中时，整体线段随鼠标移动
        /// </summary>
        public override void Move(int x, int y)
        {
            for (int i = 0; i < pointList.Count; i++)
            {
                pointList[i] = new Point(pointList[i].X + x, pointList[i].Y + y);
            }
        }

        /// <summary>
        /// 功能：鼠标靠近端点时改变位置（当鼠标位于单击点时，令该位置对应于某一端点）
        /// </summary>
        public override void PointMove(int x, int y)
        {
            // Nothing moves unless a handle was hit; otherwise only that point shifts by (x, y),
            // which reshapes the arc on the next draw.
            if (n_snap == -1) return;
            pointList[n_snap] = new Point(pointList[n_snap].X + x, pointList[n_snap].Y + y);
        }

        /// <summary>
        /// 功能： 鼠标点击线条上时触发选中，改变颜色
        /// 
        /// </summary>
        /// <param name="point">记录被单击位置</param>
        /// <returns></returns>
        public override bool ContainsPoint(Point point)
        {
            bool tag = false;
            path = new System.Drawing.Drawing2D.GraphicsPath();
            // Uses rec_arc, min and max from the last CalRect; the handle squares are added so
            // that clicking a handle also selects the arc.
            if (pointList.Count == 3 && IsCollinear())
                path.AddLines(new Point[] { pointList[0], pointList[1], pointList[2] });
            else
                path.AddArc(rec_arc, (float)min, (float)(max - min));

            if (pointRects != null)
                path.AddRectangles(this.pointRects);
                
            // Widening with a 10-pixel pen accepts clicks within about 5 pixels of the path.
            Pen p = new Pen(Color.Transparent, 10);

            path.Widen(p);

            if (path.IsVisible(point))
            {
                isSelected = true;
                tag = true;
            }
            else
            {
                isSelected = false;
                tag = false;
                n_snap = -1;
            }

            path.Dispose();
            // Runs after the selection test so that n_snap reflects any handle under the click;
            // clearing pointRects on a miss hides the handles, and IsInRect does nothing until the
            // next selected draw.
            IsInRect(point);
            if (tag == false) pointRects = null;
            return tag;
        }

        /// <summary>
        /// 功能：判断鼠标单击位置A是否在矩形内， 如果单击点A在矩形内则 n_snap 等于翻转矩形section的序号
        /// 
        /// </summary>
        /// <param name="point"></param>
        public void IsInRect(Point point)
        {
            if (pointRects == null) return;
            isSnapped = false;
            
            // Every handle is checked, so where squares overlap, the last one containing the point
            // wins.
            for (int i=0; i<pointRects.Length; i++)
            {
                if (pointRects[i].Contains(point))
                {
                    n_snap = i;
                    isSnapped = true;
                }
            }
            if (isSnapped == false) n_snap = -1;
            
        }

        private bool IsCollinear()
        {
            Point a = pointList[0], b = pointList[1], c = pointList[2];
            // The cross product of AB and AC is zero exactly when the points are collinear; the
            // casts to long keep the products from overflowing int. For (0,0), (1,1), (2,2): 1*2 -
            // 1*2 = 0.
            return (long)(b.X - a.X) * (c.Y - a.Y) - (long)(b.Y - a.Y) * (c.X - a.X) == 0;
        }

        /// <summary>
        /// 功能：计算出椭圆弧的矩形
        /// 
        /// </summary>
        public void CalRect()
        {
            /*计算一段圆弧，必须要有三个点，先求出这三个点的中垂线，然后就得到了这段弧的圆心、半径以及最大角度和最小角度*/

            if (IsCollinear()) return;

            // The centre is where the perpendicular bisectors of P1P2 and P1P3 meet; k1 and k2 are
            // their slopes, the negative reciprocal of each chord's slope.
            float x1 = pointList[0].X;
            float y1 = pointList[0].Y;
            float x2 = pointList[1].X;
            float y2 = pointList[1].Y;
            float x3 = pointList[2].X;
            float y3 = pointList[2].Y;

            float x, y, x01, x02, y01, y02, k1, k2, r;//这里的变量k1,k2代表的斜率
            // If P1 and P2 share a y, their bisector is the vertical line x = (x1 + x2) / 2, and
            // the other bisector gives the height. For example, P1 (0,0), P2 (4,0) and P3 (0,4)
            // give k2 = 0, centre (2, 2) and radius about 2.83.
            if (Math.Abs(y1 - y2) < 0.0001)//  斜率为0
            {//求第二条直线的斜率
                k2 = -(x3 - x1) / (y3 - y1);//直线的斜率要取反

                x02 = (x1 + x3) / 2;
                y02 = (y1 + y3) / 2;
                x = (x2 + x1) / 2;
                y = k2 * (x - x02) + y02;//两交点的交点，即圆心的坐标

            }

            else if (Math.Abs(y3 - y1) < 0.0001)//斜率为0
            {//求第一条直线的斜率

                // When P1 and P3 share a y, the centre lies on x = (x1 + x3) / 2 instead; both
                // cases cannot hold at once, since that would make the points collinear.
                k1 = -(x1 - x2) / (y1 - y2);

                x01 = (x2 + x1) / 2;
                y01 = (y2 + y1) / 2;
                x = (x3 + x1) / 2;
                y = k1 * (x - x01) + y01;
            }
            else//斜率不为零,相交    k1为第一条中垂线的斜率， k2为第二条中垂线的斜率
            {

                // k1 and k2 differ because the points are not collinear, so the bisectors are not
                // parallel and the division by k1 - k2 below is defined.
                k1 = -(x1 - x2) / (y1 - y2);//直线的斜率要取反
                k2 = -(x3 - x1) / (y3 - y1);

                x01 = (x2 + x1) / 2;
                x02 = (x1 + x3) / 2;
                y01 = (y2 + y1) / 2;
                y02 = (y1 + y3) / 2;

                //A1x+B1y+C1=0;  A2x+B2y+C2=0; 这里的Ax=k; Bx=-1; Cx=y0-k*x0; 
                //故x= (k1*x01-k2*x02+y02-y01)/(k1-k2); 两直线交点的x坐标值
                x = (k1 * x01 - k2 * x02 + y02 - y01) / (k1 - k2);//两交点的交点，即圆心的坐标
                y = k1 * (x - x01) + y01;
            }

            r = (float)Math.Sqrt((x - x2) * (x - x2) + (y - y2) * (y - y2));//求出半径

            double k; double q; double qq; 
            int j; double ss;
            double[] p = new double[3]; double[] min_max = new double[3];
            double[] arc_pointx = new double[3];
            double rad = 180 / Math.PI;//一个弧度多少个角度

            // Atan of each point's slope from the centre gives an angle from -90 to 90 degrees; a
            // point straight above or below the centre makes the slope infinite, and Atan returns
            // plus or minus 90.
            k = (y1 - y) / (x1 - x);//每个点和圆心连线与坐标轴的夹角
            q = (y2 - y) / (x2 - x);
            qq = (y3 - y) / (x3 - x);
            p[0] = Math.Atan(k);//返回反正切值
            p[1] = Math.Atan(q);
            p[2] = Math.Atan(qq);

            arc_pointx[0] = (double)(x1);
            arc_pointx[1] = (double)(x2);
            arc_pointx[2] = (double)(x3);
            // The point's side of the centre fixes the quadrant and maps each angle into 0 to 360;
            // with y growing downward these angles run clockwise, matching DrawArc. In the example
            // above, P1, P2 and P3 give 225, 315 and 135.
            for (j = 0; j < 3; j++)
            {
                if (p[j] >= 0)
                {
                    if (arc_pointx[j] >= x)//如果该点位于中心的右边，同时为该点大于0，则为第一象限
                    {
                         min_max[j] = p[j] * rad;
                    }
                    else if (arc_pointx[j] < x)//如果该点大于0，且位于圆心左边，则为第二象限
                    {

                        min_max[j] = 180 + p[j] * rad;//第二象限加上180度
                    }
                }
                else
                {
                    p[j] = Math.Abs(p[j]);//求绝对值

                    if (arc_pointx[j] >= x)//为负数且在圆心的右边，为第四象限
                    {

                        min_max[j] = 360 - p[j] * rad;//第三象限的角度斜率是正负相除的正的而在，第四象限的让正得数为360 减去
                    }
                    else if (arc_pointx[j] < x)//为负数且在圆心的左边,第三象限
                    {

                        min_max[j] = 180 - p[j] * rad;
                    }
                }
            }
            // P1 and P3 are the ends of the arc; the middle point's angle decides which of the two
            // arcs between them is drawn.
            min = min_max[0];
            max = min_max[0];
            if (min_max[2] < min)//求出最小值和最大值
            {
                min = min_max[2];
            }
            if (min_max[2] > max)
            {
                max = min_max[2];
            }

            if (min_max[1] <= max && min_max[1] >= min)//如果中间的角度正好位于最大和最小之间，则说明这个就是起始和终止之间的值
            {

            }
            else//这种情况就是中间的角度不属于最大角度和最小角度的范围内，需要换一换。
            {
                // The middle angle lies outside [min, max], so the arc goes the other way: it
                // starts at the larger end and adds 360 to the smaller. In the example, 315 is
                // outside [135, 225], giving min 225, max 495 and a 270-degree sweep through P2.
                ss = min;
                min = max;
                max = ss + 360;
            }

            // Coordinates are truncated to int, so the arc can be off by up to a pixel; for centre
            // (2, 2) and r 2.83 the square is (0, 0, 5, 5).
            rec_arc = new Rectangle(
                    (int)(x - r), (int)(y - r), (int)(2 * r), (int)(2 * r));//矩形的左上角的坐标

        }
    }
}
