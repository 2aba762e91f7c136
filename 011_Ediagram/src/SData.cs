/*
 * Draws a text label anchored at pointList[0] and hit-tests it with an estimated text rectangle.
 * The label shows value or, when value is empty, a letter derived from num. Draw builds str, the
 * font and the alignment, may pass the text through List_diagram.GetFinalData, and draws a
 * position marker when boo_show is set. It ends by refreshing textRect through GetTextRect, which
 * ContainsPoint then uses for selection. Only num, value, str, align and Huansuan are written to
 * XML, so fontSize, danwei and quzheng return to the constructor defaults after deserialization.
 */
using System;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Ediagram
{
    [Serializable]
    public class SData : SBase
    {
        [XmlAttribute("num")]
        public int num;//显示位置
        [XmlAttribute("value")]
        public string value;//显示内容
        [XmlIgnore]
        public float fontSize;//字体大小
        [XmlIgnore]
        public bool boo_show;//是否显示位置
        [XmlIgnore]
        public Font font;
        [XmlAttribute("str")]
        public string str;
        [XmlAttribute("align")]
        public int align;
        [XmlIgnore]
        public Rectangle textRect;
        //换算参数
        [XmlAttribute("huansuan")]
        public bool Huansuan;
        [XmlIgnore]
        public int danwei;
        [XmlIgnore]
        public int quzheng;
        /// <summary>
        /// 自身图像
        /// </summary>
        /// <param name="g"></param>
        public override void Draw(Graphics g, bool isBlack = true)
        {
            //显示内容
            if (value == "")
                str = (char)(num + 64) + "";
            else
                str = value;
            //设置字体
            font = new Font("宋体", (float)(fontSize * bili), FontStyle.Regular);
            //获得文字区域
            Point p = pointList[0];
            //设置画笔颜色
            if (isSelected)
                penColor = Color.Red;
            else
                penColor = Color.Black;
            SolidBrush brush = new SolidBrush(penColor);
            StringFormat format = new StringFormat();
            // align 1, 2 and 3 place the text left-aligned, centred or right-aligned at the
            // anchor. Any other value keeps the StringFormat default, Near.
            if (align == 1)
                format.Alignment = StringAlignment.Near;
            else if (align == 2)
                format.Alignment = StringAlignment.Center;
            else if (align == 3)
                format.Alignment = StringAlignment.Far;
            //重写转换后
            string drawstr=str;
            // Only the drawn text goes through GetFinalData with danwei and quzheng. str, the
            // measured width and the hit rectangle keep the unconverted text.
            if (Huansuan)
                drawstr = List_diagram.GetFinalData(str, danwei, quzheng);
            //前面再画环算符号
            g.DrawString(drawstr, font, brush, p, format);
            // The dot marker is drawn only for unconverted labels, at the same anchor and
            // alignment as the text.
            if (boo_show && !Huansuan)
                g.DrawString("・", font, brush, p, format);
            //画完再释放画笔
            brush.Dispose();
            // Measured from str rather than drawstr, so the width matches the text GetTextRect
            // sizes.
            int width = (int)(g.MeasureString(str, font).Width);
            if (boo_show && value != "")
            {
                Point p1 = new Point();
                // The position letter is drawn 0.7 font heights above the anchor. For left or
                // right alignment it is shifted half the text width toward the text's centre.
                if (align == 1)
                    p1 = new Point(p.X + width / 2, (int)(p.Y - fontSize * bili*0.7));
                else if (align == 3)
                    p1 = new Point(p.X - width / 2, (int)(p.Y - fontSize * bili*0.7));
                else
                    p1 = new Point(p.X, (int)(p.Y - fontSize * bili*0.7));
                // The letter is the character with code num + 64, so num 1 gives A and num 2 gives
                // B.
                string str1 = (char)(num + 64) + "";
                Font font1 = new Font("宋体", (float)(fontSize * bili * 0.6), FontStyle.Regular);
                StringFormat strFormat = new StringFormat();
                strFormat.Alignment = StringAlignment.Center;
                g.DrawString(str1, font1, Brushes.Blue, p1, strFormat);
                // A 4-pixel dot just below the anchor marks the exact position.
                Rectangle rect = new Rectangle(p.X - 2, p.Y + 1, 4, 4);
                g.FillEllipse(Brushes.DeepSkyBlue, rect);
            }
            // Every draw ends by refreshing textRect, which ContainsPoint relies on.
            GetTextRect();        }
        /// <summary>
        /// 获得文本区域
        /// </summary>
        /// <returns></returns>
        public Rectangle GetTextRect()
        {
            //显示内容
            if (value == "")
                str = (char)(num + 64) + "";
            else
                str = value;
            int len = str.Length;
            // The width assumes at least 3 characters of 0.9 font size each. With fontSize 10,
            // bili 1 and text AB, w is 27 and h is 16, and a centred label starts 13 left of the
            // anchor. For align outside 1 to 3, the location stays (0,0).
            if (len < 3) len = 3;
            int w = (int)(fontSize * bili * len * 0.9);
            int h = (int)(fontSize * bili * 1.6);
            textRect = new Rectangle();
            if (align == 1)
                textRect.Location = pointList[0];
            if (align == 2)
                textRect.Location = new Point(pointList[0].X - w / 2, pointList[0].Y);
            if (align == 3)
                textRect.Location = new Point(pointList[0].X - w, pointList[0].Y);
            textRect.Width = w;
            textRect.Height = h;
            return textRect;
        }
        /// <summary>
        /// 获得字体
        /// </summary>
        /// <returns></returns>
        public Font GetFont()
        {
            // Switches face and weight at bili 2, stores the new font in the font field and
            // returns it. Draw later replaces that field with its own font.
            if(bili>2)
                font = new Font("宋体", (float)(fontSize * bili), FontStyle.Regular);
            else
                font = new Font("黑体", (float)(fontSize * bili), FontStyle.Bold);
            return font;
        }
        public void ChangeAlign()
        {
            // Swaps left and right alignment; centred (2) and any other value stay as they are.
            if (align == 1)
                align = 3;
            else if (align == 3)
                align = 1;
        }
        /// <summary>
        /// 移动
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public override void Move(int x, int y)
        {
            // Removes the first point and appends the shifted one, so a single anchor stays a
            // one-element list. textRect is not moved here; it catches up at the next Draw or
            // GetTextRect.
            Point p = new Point(pointList[0].X + x, pointList[0].Y + y);
            pointList.RemoveAt(0);
            pointList.Add(p);
        }
        /// <summary>
        /// A label has no handles, so dragging a point does nothing.
        /// </summary>
        public override void PointMove(int x, int y)
        {
        }
        /// <summary>
        /// 编辑按钮
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public override bool ContainsPoint(Point point)
        {
            bool boo = false;
            // A zero width means textRect was never built, so it is computed once here to allow
            // hit testing before the first Draw.
            if (textRect.Width == 0)
                GetTextRect();
            Rectangle rect = new Rectangle(textRect.X, textRect.Y, textRect.Width, textRect.Height);
            if (rect.Contains(point))
            {
                isSelected = true;
                boo = true;
            }
            else
            {
                isSelected = false;
                boo = false;
                n_snap = -1;            }            return boo;        }
        //直接改变标注
        public void ChangeAlign(int align1)
        {
            align = align1;
        }
        public SData()
        {
            // Defaults give a centred label of size 10 with conversion switched on, and danwei and
            // quzheng start at 1.
            value = "";            align = 2;
            Huansuan = true;
            fontSize = 10;            boo_show = false;
            danwei = 1;
            quzheng = 1;
        }
    }
}
