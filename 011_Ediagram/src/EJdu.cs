/*
 * Draws an angle mark at the vertex (x, y) between two lines whose directions a1 and a2 are stored
 * in degrees, and keeps the mark serializable to XML through the attributed fields. CadAngle
 * derives the shown angle, the arc start, the label direction and the lead-line direction from a1,
 * a2 and type, and stores them in unserialized fields. Draw and GetTextRect call it first on every
 * use; GetTxt calls it only while angle is still 0. ContainsPoint selects the mark by its label
 * rectangle, and ChangeBili, Scale and Mirror move only the vertex, leaving a1 and a2 unchanged.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using System.Drawing.Drawing2D;

namespace Ediagram
{
    [Serializable]
    public class EJdu
    {
        //左上角坐标
        [XmlAttribute("x")]
        public int x;
        [XmlAttribute("y")]
        public int y;
        //角度类型
        [XmlAttribute("type")]
        public int type;//0-公共角度,即没得标注唄;1-第一条线标注唄;2-第二条线标注唄
        //角度
        [XmlAttribute("angle")]
        public int angle;
        //显示内容
        [XmlAttribute("str")]
        public string str;
        //每一个端点所在直线的角度
        [XmlAttribute("a1")]
        public float a1;
        [XmlAttribute("a2")]
        public float a2;
        //是否被选中
        [XmlIgnore]
        public bool isSelected;
        //画笔颜色
        [XmlIgnore]
        Color penColor;
        //比例
        [XmlIgnore]
        public double bili;
        //中心线角度
        [XmlIgnore]
        float angle_center;
        //起始线角度
        [XmlIgnore]
        float angle_start;
        //引出线角度
        [XmlIgnore]
        float angle_yc;
        //构造函数
        public EJdu()
        {
            type = 0;            angle = 0;            str = "";            isSelected = false;            bili = 1;
            angle_center = 0;            angle_start = 0;            angle_yc = 0;        }
        public EJdu(Point location, float a1,float a2, int type)
        {
            this.type = 0;            angle = 0;            str = "";            isSelected = false;            bili = 1;
            angle_center = 0;            angle_start = 0;            angle_yc = 0;
            // type was reset with the other defaults just above and is overwritten here by the
            // argument; location becomes the vertex.
            x = location.X;            y = location.Y;            this.a1 = a1;            this.a2 = a2;            this.type = type;
        }
        //绘制
        public void Draw(Graphics g, bool boo_show = false)
        {
            // Recomputes angle, angle_start, angle_center and angle_yc from a1, a2 and type before
            // anything is drawn, so edits to a1 or a2 show up without a separate update call.
            CadAngle();
            // Nearly straight and nearly zero angles draw nothing at all. For example, 175 and 5
            // are skipped, while 170 and 10 are drawn.
            if ((angle > 170 && angle < 190) || angle < 10 || angle > 350) return;
            if (type == 0 && !boo_show) return;
            // When selected, labelled types turn blue and type 0 turns light gray. A shown,
            // unselected type 0 gets a near-white gray, and every other mark gets dark gray.
            if (isSelected && type != 0)
                penColor = Color.Blue;
            else if (isSelected && type == 0)
                penColor = Color.LightGray;
            else if (type == 0 && boo_show)
                penColor = Color.FromArgb(238, 238, 238);
            else
                penColor = Color.FromArgb(115, 115, 115);
            SolidBrush brush = new SolidBrush(penColor);
            Matrix matrix = new Matrix();
            // The label anchor lies on the bisector: a point 15*bili to the right of the vertex is
            // rotated around the vertex by angle_center.
            matrix.RotateAt(angle_center, new Point(x, y));
            // The offsets scale with bili, as the font does; for bili 1.5 the label offset is 22.
            Point[] p4 = new Point[] { new Point(x + (int)(15 * bili), y) };
            matrix.TransformPoints(p4);
            string str1 = "";
            // A custom str replaces the number; a null or empty str shows the computed angle.
            if (str == "" || str == null)
                str1 += angle;    else
                str1 += str;
            Font f1 = new Font("GB2312", (float)(8 * bili), FontStyle.Regular);
            StringFormat strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Center;
            g.DrawString(str1, f1, brush, new Point(p4[0].X, p4[0].Y - (int)(5 * bili)), strFormat);
            brush.Dispose();
            Pen pen = new Pen(penColor);
            pen.Width = (float)bili;
            Rectangle rect = new Rectangle((int)(x - 6 * bili), (int)(y - 6 * bili), (int)(12 * bili), (int)(12 * bili));
            // The arc sweeps angle degrees from angle_start on a circle of radius 6*bili around
            // the vertex. With start 100 and angle 110, it ends at 210.
            g.DrawArc(pen, rect, angle_start, angle);
            Matrix matrix1 = new Matrix();
            matrix1.RotateAt(angle_yc, new Point(x, y));
            Point[] pa = new Point[] { new Point(x, y), new Point((int)(x + 10 * bili), y) };
            matrix1.TransformPoints(pa);
            g.DrawLines(pen, pa);            pen.Dispose();
            if (isSelected)
            {
                // A label that is not a whole number falls back to the computed angle; this only runs
                // while the element is selected.
                int ii;                if (!int.TryParse(str1, out ii)) ii = angle;                float koujian = List_diagram.GetKoujian(ii);
                StringFormat strFormat1 = new StringFormat();
                strFormat1.Alignment = StringAlignment.Near;
                Font f3 = new Font("GB2312", (float)(6 * bili), FontStyle.Regular);
                // The extra label is pushed past the main label by 3*bili per character. When the
                // bisector lies between 90 and 270, it goes on the other side and is
                // right-aligned.
                int l = 3 * str1.Length;
                Point location1 = new Point(p4[0].X + (int)(l * bili), p4[0].Y - (int)(3 * bili));
                if (angle_center > 90 && angle_center < 270)
                {
                    location1 = new Point(p4[0].X - (int)(l * bili), p4[0].Y - (int)(3 * bili));
                    strFormat1.Alignment = StringAlignment.Far;
                }
                g.DrawString("(" + koujian + "°)", f3, Brushes.DarkBlue, location1, strFormat1);            }
        }
        //计算cad自动标注时的角度
        public void CadAngle()
        {
            // Worked example, type 1 with a1 30 and a2 100: a becomes 210 and b stays 100. That
            // gives d 110, angle 110, angle_center 155 and angle_start 100, so the arc runs from
            // 100 to 210.
            float a = a1, b = a2;
            if (type == 0 || type == 1)
            {
                if (a >= 180)
                    a -= 180;
                else
                    a += 180;
                angle_yc = a;
            }
            else if (type == 2)
            {
                if (b >= 180)
                    b -= 180;
                else
                    b += 180;
                angle_yc = b;
            }
            // Math.Round rounds halves to even here. So d 43 gives 8.7, which becomes 45, but d 42
            // gives exactly 8.5, which becomes 40. Results over 180 are folded, so 280 becomes 80.
            int d = (int)Math.Abs(a - b);            angle = ((int)Math.Round(d / 5.0 + 0.1, 0)) * 5;            if (angle > 180) angle = 360 - angle;            angle_center = ((int)(a + b)) / 2;
            //引出线在中间的话,中间线得反向
            if (d > 180)
            {
                // When the raw difference exceeds 180, the integer midpoint falls on the far side,
                // so it is turned 180 degrees and the arc starts from the larger angle. With a 20
                // and b 300: d is 280, angle 80, centre 160 becomes 340, and the start is 300, so
                // the arc runs from 300 through zero to 20.
                if (angle_center >= 180)
                    angle_center -= 180;                else
                    angle_center += 180;
            }            if (d < 180)
                angle_start = a < b ? a : b;            else
                angle_start = a > b ? a : b;
        }
        /// <summary>
        /// 获得文本
        /// </summary>
        /// <returns></returns>
        public string GetTxt()
        {
            // Returns the custom text, else the stored angle. After a1 or a2 change, the value
            // from the last CadAngle call is returned until Draw or GetTextRect recomputes it.
            string str1 = "";
            if (str != "" && str != null)
                str1 = str;            else if(angle!= 0)
                str1 += angle;            else
            {
                CadAngle();
                str1 += angle;            }
            return str1;
        }
        /// <summary>
        /// 获得文字区域
        /// </summary>
        /// <returns></returns>
        public Rectangle GetTextRect()
        {
            CadAngle();
            Matrix matrix = new Matrix();
            matrix.RotateAt(angle_center, new Point(x, y));
            Point[] p4 = new Point[] { new Point(x + (int)(15 * bili), y) };
            matrix.TransformPoints(p4);            Point location = new Point(p4[0].X, p4[0].Y - (int)(5 * bili));
            string str1 = "" + angle;
            if (str != "" && str != null)
                str1 = str;
            int len = str1.Length;
            // The width is 0.9 of a 9*bili box per character and the height is 1.6 of it, centred
            // on the label anchor. For bili 1 and text 110, w is 24 and h is 14, starting 12 left
            // of the anchor.
            int w = (int)(9 * bili * len * 0.9);
            int h = (int)(9 * bili * 1.6);
            Rectangle rect = new Rectangle() 
            {
                Location = new Point(location.X - w / 2, location.Y),
                Width = w,
                Height = h
            };            return rect;
        }
        /// <summary>
        /// 获得字体
        /// </summary>
        /// <returns></returns>
        public Font GetFont()
        {
            // Each call returns a new Font owned by the caller, sized by bili like the drawn
            // label.
            Font fonttxt = new Font("黑体", (float)(8 * bili), FontStyle.Regular);
            return fonttxt;
        }
        /// <summary>
        /// 鼠标是否在i区域
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public bool ContainsPoint(Point point)
        {            bool boo = false;
            // Hit testing also updates the selection: a point inside the label rectangle selects
            // the mark, and any other point deselects it. The arc and the lead line are not hit
            // areas.
            if (GetTextRect().Contains(point))            {                isSelected = true;                boo = true;            }            else            {                isSelected = false;                boo = false;            }
            return boo;        }
        //改变角度类型
        public void ChangeJdu(int type1)        {            if (type1 == 0)                type = 0;            else if (type1 == 1)                type = 1;            else if (type1 == 2)                type = 2;            else if(type1==3)            {                if (type == 1)                    type = 2;                else                    type = 1;            }        }
        /// <summary>
        /// Clearing str makes Draw, GetTxt and GetTextRect fall back to the computed angle.
        /// </summary>
        public void RecalJdu()
        {            str = "";        }
        /// <summary>
        /// 设置比例
        /// </summary>
        /// <param name="bili_new"></param>
        public void ChangeBili(double bili_new)
        {
            // Rescales the vertex from the old ratio to the new one, so x 100 at bili 1 becomes
            // 200 at bili 2. Results are truncated to int.
            x = (int)(x / bili * bili_new);
            y = (int)(y / bili * bili_new);
            bili = bili_new;
        }
        /// <summary>
        /// 缩放
        /// </summary>
        /// <param name="matrix"></param>
        public void Scale(Matrix matrix)
        {
            Point[] p1 = new Point[1] { new Point(x, y) };
            // Only the vertex is transformed. a1 and a2 stay as they are, so a rotating matrix
            // moves the mark without turning it.
            matrix.TransformPoints(p1);
            x = p1[0].X;
            y = p1[0].Y;        }
        //镜像
        public void Mirror(int width,int height,bool hori=true)
        {
            // Reflects the vertex across the given width or height; the line angles a1 and a2 are
            // not mirrored.
            if (hori)
                x = width - x;
            else
                y = height - y;
        }    }
}
