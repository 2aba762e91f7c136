/*
 * Represents a small marker drawn at a point (X, Y): a type-dependent glyph, rotated by angle and
 * scaled by bili, with the type string and an optional zhijing number printed beside it. Draw
 * transforms the glyph points with a rotate-and-scale matrix, puts a translation by (x1, y1) on
 * the Graphics, and then calls DrawStr for the label. GetTextRect and GetFont give the box and
 * font for editing the number near the marker. ContainsPoint hit-tests a widened rotated segment
 * and sets isSelected.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Ediagram
{
    /// <summary>
    /// 功能：创建箭投、level标识辅助类（介于节点类与形状类之间）
    /// </summary>
    [Serializable]
    public class EJtou:EJdian
    {

        /// <summary>
        /// 以下在constractor()中初始化，用于不同类型箭投
        /// </summary>
        private string type;
        /// <summary>
        /// Optional number shown after the type label; 0 means none is drawn.
        /// </summary>
        [XmlAttribute("zhijing")]
        public float zhijing;//构造zhijing属性
        private int length;//箭头总长度
        /// <summary>
        /// angle属性，转向角度而不是位置角度，剔除了线与箭头之间的角度
        /// </summary>
        private float angle;//转向角度

        /// <summary>
        /// When false, the marker is skipped unless Draw is called with boo_show, which draws it
        /// light gray.
        /// </summary>
        [XmlAttribute("drawJtou")]
        public bool drawJtou;

        [XmlIgnore]
        private Color penColor;//箭投绘制时的线条颜色
        /// <summary>
        /// Set by GetTextRect each time it runs and excluded from XML output.
        /// </summary>
        [XmlIgnore]
        public Rectangle textRect;
        
        [XmlAttribute("type")]
        public string Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        [XmlAttribute("length")]
        public int Length
        {
            get { return length; }
            set
            {
                length = value;
            }
        }

        /// <summary>
        /// Rotation in degrees about (X, Y) applied to the glyph, the label and the hit area; with
        /// y growing downward, positive values turn clockwise on screen.
        /// </summary>
        [XmlAttribute("angle")]
        public float Angle
        {
            get { return angle; }
            set
            {
                angle = value;
            }
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to rebuild markers from XML.
        /// </summary>
        public EJtou()
            : base()
        {
            type = "";
            zhijing = 0;
            length = 10;
            angle = 0;
            drawJtou = true;
        }
        public EJtou(Point point, string type1)
        {
            type = "";
            zhijing = 0;
            length = 10;
            angle = 0;
            drawJtou = true;
            X = point.X;
            Y = point.Y;
            // An empty type1 leaves type as the empty string, which Draw renders with the default
            // vertical bar.
            if (type1 !="") type = type1;
        }
        public EJtou(string type1)
        {
            type = "";
            zhijing = 0;
            length = 10;
            angle = 0;
            drawJtou = true;
            type = type1;
        }

        public EJtou(int x, int y, string type1)
        {
            type = "";
            zhijing = 0;
            length = 10;
            angle = 0;
            drawJtou = true;
            X = x;
            Y = y;
            // A one-character string is the whole type; a longer one is split, so "312" gives type
            // "3" and zhijing 12, while a tail that fails to parse or parses to 0 leaves zhijing
            // at 0.
            if (type1.Length == 1) type = type1;
            else if (type1.Length > 1)
            {
                type = type1.Substring(0, 1);
                string s = type1.Substring(1);
                float value = 0;
                Single.TryParse(s,out value);
                if (value != 0) zhijing = value;
            }
        }

        /// <summary>
        /// 重载绘图方法，根据ChangeJtou()方法中type属性绘制不同类型的箭头
        /// </summary>
        /// <param name="g"></param>
        public override void Draw(Graphics g, int x1 =0, int y1 = 0, bool boo_show = false)
        {
            // Clearing the transform first stops one left by an earlier draw from adding to this
            // one.
            g.ResetTransform();
            if (!drawJtou && !boo_show) return;//不显示箭头
            if (!drawJtou && boo_show) penColor = Color.LightGray;//显示色盲箭头
            else if (isSelected) penColor = Color.Red;//选择箭头
            else penColor = Color.Black;
            Pen pen = new Pen(penColor);
            pen.Width = (float)bili;
            // Only the (x1, y1) offset goes on the Graphics; rotation and scaling are applied to
            // the points themselves through matrix below.
            Matrix translatematrix = new Matrix();
            translatematrix.Translate(x1, y1, MatrixOrder.Append);
            g.Transform = translatematrix;//对箭头进行平移
            Matrix matrix = new Matrix();
            matrix.RotateAt(angle, new Point(X, Y));//对箭头进行旋转
            // Matrix operations prepend by default, so a point is first shifted to make (X, Y) the
            // origin, scaled by bili, shifted back, then rotated about (X, Y); with bili 2 the
            // offset (3, 2) becomes (6, 4) before rotation.
            matrix.Translate(X, Y);
            matrix.Scale((float)bili, (float)bili);
            matrix.Translate(-X, -Y);
            // i is the unit offset; the matrix scales the offsets by bili about (X,Y).
            int i = 1;
            Point[] lostpoint;
            #region 绘制各种类型的箭头
            if (type == "1")
            {
                // Type "1" is a filled 6 by 4 block centred on (X, Y) before scaling.
                Point[] points = { new Point(X - 3 * i, Y - 2 * i), new Point(X + 3 * i, Y - 2 * i), new Point(X + 3 * i, Y + 2 * i), new Point(X - 3 * i, Y + 2 * i) };
                matrix.TransformPoints(points);
                g.FillPolygon(new SolidBrush(penColor), points);

            }
            else if (type == "3")
            {
                //箭头部分
                for (int k = -1; k < 2; k++)
                {
                    // Type "3" is three vertical strokes 4 units tall at x offsets -3, 0 and 3.
                    int d = 3;
                    Point[] points = { new Point(X + k * d * i, Y - 2 * i), new Point(X + k * d * i, Y + 2 * i) };
                    matrix.TransformPoints(points);
                    g.DrawLines(pen, points);
                }
            }
            else if (type == "5")
            {
                for (int k = -1; k < 2; k++)
                {
                    int d = 3;
                    // Type "5" is the same three strokes slanted, each running from one unit right
                    // at the top to one unit left at the bottom.
                    Point[] points = { new Point(X + i + k * d * i, Y - 2 * i), new Point(X - i + k * d * i, Y + 2 * i) };
                    matrix.TransformPoints(points);
                    g.DrawLines(pen, points);
                }
            }
            else if (type == "7")
            {

                for (int k = -1; k < 2;k++ )
                {
                    int d = 3;
                    Point[] points = { new Point(X + k * d * i, Y - 2 * i), new Point(X + k * d * i, Y + 2 * i) };
                    matrix.TransformPoints(points);
                    g.DrawLines(pen, points);
                    // k is also incremented in the body, so the loop runs only for k = -1 and k =
                    // 1 and draws two strokes at offsets -3 and 3; the bar between them uses a pen
                    // three times wider.
                    k++;
                }
                pen.Width = (float)(3 * bili);
                Point[] lostpoints = { new Point(X - 3 * i, Y), new Point(X + 3 * i, Y) };
                lostpoint = lostpoints;
                matrix.TransformPoints(lostpoint);
                g.DrawLines(pen, lostpoint);

            }
            else if (type == "9" || type == "10")
            {
                // Types "9" and "10" share one thick diagonal from (-4, 2) to (4, -2).
                pen.Width = (float)(3 * bili);
                Point[] lostpoints = { new Point(X - 4 * i, Y + 2 * i), new Point(X + 4 * i, Y - 2 * i) };
                matrix.TransformPoints(lostpoints);
                g.DrawLines(pen, lostpoints);

            }
            else if (type =="11" || type =="12")
            {
                // Types "11" and "12" draw a one-unit stroke with round caps and width 5*bili,
                // which shows as a dot.
                pen.Width = (float)(5 * bili);
                pen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
                pen.EndCap = System.Drawing.Drawing2D.LineCap.Round;
                Point[] lostpoints = { new Point(X, Y - i), new Point(X, Y) };
                matrix.TransformPoints(lostpoints);
                g.DrawLines(pen, lostpoints);

            }
            else//上下关系
            {
                // Any other type, including the empty string, gets a vertical bar 6 units long.
                pen.Width = (float)(2 * bili);
                Point[] points = { new Point(X, Y - 3 * i), new Point(X, Y + 3 * i) };
                matrix.TransformPoints(points);
                g.DrawLines(pen, points);
            }
            pen.Dispose();
            #endregion 绘制各种类型的箭头

            // The label is drawn after the glyph, under the transform set in DrawStr.
            DrawStr(g, x1, y1, boo_show);//文字绘制方法（在level结点上方）

        }

        /// <summary>
        /// 重载Draw()方法，用于绘制附带的文本信息level标识（字符1的前面）
        /// </summary>
        /// <param name="g"></param>
        private void DrawStr(Graphics g, int x1 = 0, int y1 =0, bool boo_show = false)
        {
            // Visibility and colour follow the same rules as Draw, except that a selected label is
            // blue rather than red.
            if (!drawJtou && !boo_show) return;//不显示箭头
            if (!drawJtou && boo_show) penColor = Color.LightGray;//显示色盲箭头
            else if (isSelected) penColor = Color.Blue;//选择箭头
            else penColor = Color.Black;

            SolidBrush strPen = new SolidBrush(penColor);
            System.Drawing.Font font = new Font("黑体", (float)(9 * bili), FontStyle.Regular);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            // k is minus the angle in radians, so strPoint sits 5*bili from (X, Y) along the
            // marker's rotated downward direction: at angle 0 it is (X, Y + 5*bili), and at angle
            // 90 it is (X - 5*bili, Y).
            double k = 0 - angle / 180 * Math.PI;
            int w = 5;//字与箭头的间距
            Point strPoint = new Point((int)(X + w * Math.Sin(k) * bili), (int)(Y + w * Math.Cos(k) * bili));

            Matrix translatematrix = new Matrix();
            // The label turns about its own anchor, so the text rotates with the marker without
            // leaving strPoint; the (x1, y1) offset is appended after the rotation.
            translatematrix.RotateAt(angle, strPoint);
            translatematrix.Translate(x1, y1, MatrixOrder.Append);
            g.Transform = translatematrix;

            // Centre alignment puts strPoint at the horizontal middle of the type text, with the
            // text hanging below it.
            g.DrawString(type, font, strPen, strPoint, format);//绘制字符type属性
            if (zhijing != 0)
            {
                // The number goes 13*bili to the right of the type label in the label's rotated
                // frame.
                Point strPoint1 = new Point((int)(X + w * Math.Sin(k) * bili + 13 * bili), (int)(Y + w * Math.Cos(k) * bili));
                g.DrawString(zhijing + "", font, strPen, strPoint1, format);//绘制字符zhijing属性
            }
            strPen.Dispose();
        }


        /// <summary>
        /// 获取箭投处的文字编辑范围文本框
        /// </summary>
        /// <returns></returns>
        public Rectangle GetTextRect()
        {
            string str = zhijing + "";
            int len = str.Length;
            // The box widens with the characters of zhijing, at least two: with bili 1 and zhijing
            // 12.5, the text "12.5" gives len 4, width (int)32.4 = 32 and height (int)14.4 = 14.
            if (len < 2) len = 2;
            int width = (int)(9 * bili * len * 0.9);
            int height = (int)(9 * bili * 1.6);
            Point[] points = { new Point((int)(X + 6 * bili), (int)(Y + 5 * bili)), new Point((int)(X + 20 * bili), (int)(Y + 5 * bili)) };

            Matrix matrix = new Matrix();
            // Only the anchor corner (X + 6*bili, Y + 5*bili) is rotated about (X, Y); the
            // rectangle itself stays axis-aligned.
            matrix.RotateAt(angle, new Point(X, Y));//对箭头进行旋转

            matrix.TransformPoints(points);

            textRect = new Rectangle();
            textRect.Location = points[0];
            textRect.Width = width;
            textRect.Height = height;
            return textRect;
        }
        /// <summary>
        /// 获取箭投处的文字编辑字体
        /// </summary>
        /// <returns></returns>
        public System.Drawing.Font GetFont()
        {
            // Uses the same 9*bili size as the label font in DrawStr, so edited text matches the
            // drawn size.
            System.Drawing.Font font = new Font("Arail", (float)(9 * bili), FontStyle.Regular);
            return font;
        }

        /// <summary>
        /// 功能：当鼠标单击于箭头路径上时，该方法返回true值
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public override bool ContainsPoint(Point point)
        {
            bool tag = false;
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            // The hit area is a segment from 4*bili above to 16*bili below (X, Y), rotated like
            // the marker, so it also covers the label drawn below the point.
            Point[] points = { new Point(X, (int)(Y - 4 * bili)), new Point(X, (int)(Y + 16 * bili)) };
            Matrix matrix = new Matrix();
            matrix.RotateAt(angle, new Point(X, Y));//对箭头进行旋转
            matrix.TransformPoints(points);
            path.AddLines(points);
            // The pen width scales with bili.
            Pen p = new Pen(Color.Transparent, (float)(6 * bili));
            // Widen turns the segment into a band 6*bili wide, so clicks within about 3*bili of it
            // count.
            path.Widen(p);
            if (path.IsVisible(point))
            {
                // Hit-testing also updates selection, which Draw and DrawStr read to pick colours.
                isSelected = true;
                tag = true;
            }
            else isSelected = false;
            path.Dispose();
            return tag;
        }
        /// <summary>
        /// 功能：改变箭头类型
        /// </summary>
        /// <param name="type1">接受所在菜单子项中的type属性</param>
        public void ChangeJtou(string type1)
        {
            // Only the type changes; zhijing and angle keep their values.
            type = type1;
        }
    }
}
