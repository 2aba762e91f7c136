/*
 * Holds a text label anchored at X,Y with an alignment code and a scale factor bili. Draw renders
 * it and refreshes textRect, an estimated box that ContainsPoint uses for hit testing and
 * selection. Only str, X and Y go to XML, so fontSize, align and bili return to 9, 1 and 1 after
 * loading.
 */
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System;

namespace Ediagram
{
    [Serializable]
    public class EWzi
    {
        //屬性
        [XmlAttribute("str")]
        public string str;
        [XmlAttribute("x")]
        public int X;
        [XmlAttribute("y")]
        public int Y;
        [XmlIgnore]
        public int fontSize;
        [XmlIgnore]
        public Rectangle textRect;
        [XmlIgnore]
        public Font font;
        [XmlIgnore]
        public int align;
        [XmlIgnore]
        public bool isSelected;
        [XmlIgnore]
        private Color penColor;
        [XmlIgnore]
        public double bili; //比例値
        //構造函式
        public EWzi()
        {
            str = "";
            fontSize = 9;
            align = 1;
            isSelected = false;
            bili = 1;
        }

        public EWzi(int x, int y, string str)
        {
            this.str = "";
            fontSize = 9;
            align = 1;
            isSelected = false;
            bili = 1;
            X = x;
            Y = y;
            this.str = str;
        }
        //方法

        #region 成員函式

        public void Draw(Graphics g, int x1 = 0, int y1 = 0)
        {
            if (isSelected)
                penColor = Color.Blue;
            else
                penColor = Color.Black;
            // An empty label is replaced by a fixed default text, and that text stays in str.
            if (str.Length == 0) str = "抬焊盤";
            // Font size scales with bili and turns bold above 2; for example, bili 3 gives 27
            // point bold.
            if (bili > 2)
                font = new Font("微軟正黑體", (float)(fontSize * bili), FontStyle.Bold);
            else
                font = new Font("微軟正黑體", (float)(fontSize * bili), FontStyle.Regular);

            Point p = new Point(X, Y);
            SolidBrush brush = new SolidBrush(penColor);
            StringFormat sf = new StringFormat();
            // Code 1 anchors the text's start at X, 3 anchors its end, and any other value centres
            // it.
            if (align==1)
                sf.Alignment = StringAlignment.Near;
            else if(align ==3)
                sf.Alignment = StringAlignment.Far;
            else
                sf.Alignment = StringAlignment.Center;
            g.DrawString(str, font, brush, p, sf);
            brush.Dispose();
            // Keeps the hit box in step with the current text, scale and alignment.
            GetTextRect();
        }

        public Rectangle GetTextRect()
        {
            int len = str.Length;
            if(len<2)
                len = 2;
            // Width is estimated, not measured, and counts at least two characters. "ABCD" at size
            // 9 and bili 1 gives a 57 by 13 box; with align 3 it starts at X-57, and when centred
            // it starts at X-28.
            int width1 = (int)(fontSize *bili* len *1.6);
            int height = (int)(fontSize * bili * 1.5);
            textRect = new Rectangle();
            int left = X;
            if (align == 3)
                left = X - width1;
            else if (align != 1)
                left = X - width1 / 2;
            textRect.Location = new Point(left, Y);
            textRect.Width = width1;
            textRect.Height = height;
            return textRect;
        }

        public Font GetFont()
        {
            if (bili > 2)
                font = new Font("微軟正黑體", (float)(fontSize * bili), FontStyle.Bold);
            else
                font = new Font("微軟正黑體", (float)(fontSize * bili), FontStyle.Regular);
            return font;
        }

        public void Move(int x1, int y1)
        {
            // Adds the offset and snaps to a grid of 3: 12 gives 4.1 and stays 12, 13 gives 4.43
            // and becomes 12, and 14 gives 4.77 and becomes 15.
            X = (int)(Math.Round(((X + x1) / 3.0+0.1),0))*3;
            Y = (int)(Math.Round(((Y + y1) / 3.0 + 0.1), 0))*3;
        }
        public void PointMove(int x, int y)
        {
            
        }

        public bool ContainsPoint(Point point)//檢查文字位置
        {
            bool temp = false;
            int bullie = (int)bili;
            // A zero width means the box was never computed; otherwise it may lag behind changes
            // made since the last Draw.
            if (textRect.Width == 0) GetTextRect();
            // The box grows by twice the truncated scale on each side, so bili below 1 adds no
            // margin.
            Rectangle tem = new Rectangle(textRect.X - 2 * bullie, textRect.Y - 2 * bullie,textRect.Width+4*bullie,textRect.Height + 4*bullie);
            if(tem.Contains(point))
            {

                // Selection is set or cleared on every call, so testing one point against all
                // labels leaves only the hits selected.
                isSelected = true;
                temp= true;
            }
            else
            {
                isSelected = false;
                temp= false;
            }

            return temp;
        }

        public void ChangeBili(double bili_new)
        {
            X = (int)(X / bili * bili_new);
            Y = (int)(Y / bili * bili_new);
            bili = bili_new;
        }

        public void Scale(Matrix matrix)
        {
            System.Drawing.Point[] centerArr = new System.Drawing.Point[] { new System.Drawing.Point(X, Y) };//构造旋转前的点，1个
            matrix.TransformPoints(centerArr);//获得旋转后的坐标
            X = centerArr[0].X;//重置坐标
            Y = centerArr[0].Y;
        }

        public void Mirror(int width ,int height,bool hori=true)
        {
            if (hori)
                X = width - X;
            else
                Y = height - Y;
        }
        #endregion
    }
}
