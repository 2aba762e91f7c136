/*
 * Represents a small symbol anchored at X,Y, drawn as a short polyline whose shape comes from
 * Type, rotated by Angle about the anchor and flipped by IsUp and rever. Only X, Y, Type, Angle
 * and IsUp go to XML, so bili, rever and isSelected take the parameterless constructor's values
 * after loading. ChangeBili, Scale and Mirror move only the anchor.
 */
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System;

namespace Ediagram
{
    [Serializable]
    [XmlRoot("Dbu")]
    public class EDbu
    {
        private int type;//0不顯示抬焊盘符號，1前抬焊盤，2後抬焊盤，3繞跳

        [XmlAttribute("x")]
        public int X { get; set; }

        [XmlAttribute("y")]
        public int Y { get; set; }

        [XmlIgnore]
        public Point Location { get { return new Point(X, Y); } }

        [XmlAttribute("type")]
        public int Type { get { return type; } set { type = value; } }
        [XmlAttribute("angle")]
        public double Angle { get { return angle; } set { angle = value; } }
        [XmlAttribute("isUp")]
        public bool IsUp { get { return isUp; } set { isUp = value; } }

        double angle;

        bool isUp;
        [XmlIgnore]
        public double bili;
        [XmlIgnore]
        private Color penColor;
        [XmlIgnore]
        public bool rever;
        [XmlIgnore]
        public bool isSelected;
        //構造函式
        public EDbu()
        {
            type = 0;
            angle = 0;
            isUp = true;
            bili = 1;
            rever = false;
            isSelected = false;
        }
        public EDbu(int type)
        {
            this.type = 0;
            angle = 0;
            isUp = true;
            bili = 1;
            rever = false;
            isSelected = false;
            this.type = type;
        }
        public EDbu(int type,bool isUp)
        {
            this.type = 0;
            angle = 0;
            this.isUp = true;
            bili = 1;
            rever = false;
            isSelected = false;
            this.type = type;
            this.isUp = isUp;
        }
        public EDbu(int type,Point location)
        {
            this.type = 0;
            angle = 0;
            isUp = true;
            bili = 1;
            rever = false;
            isSelected = false;
            this.type = type;
            X = location.X; Y = location.Y;
        }
        //方法
        public void Draw(Graphics g,bool isBlack=true)
        {
            if (type == 0) return;
            // Snaps the angle to a multiple of 5 and stores it back in the field. Math.Round
            // rounds halves to even, so 12 gives 2.9 and becomes 15, while 15 gives 3.5, rounds to
            // 4 and becomes 20.
            angle = Math.Round(angle / 5.0 + 0.5,0) * 5.0;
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
            pen.Width = (float)bili *2;
            // Pen width follows the scale but never drops below 2: bili 0.5 gives 2, and bili 3
            // gives 6.
            pen.Width = ((float)bili * 2) > 2 ? (float)bili * 2 : 2;
            double ang = angle / 180 * Math.PI;
            Matrix matrix = new Matrix();
            matrix.RotateAt((float)angle, Location);
            // IsUp false and rever true each flip the shape vertically, so when both hold they
            // cancel out.
            int upordown = 1;
            if (!isUp)
                upordown = -1 * upordown;
            if (rever)
                upordown = -1 * upordown;
            Point[] pa = null;
            if (type == 1)
            {
                // The shape is a vertical stroke from one unit below the anchor to six above, then
                // a horizontal stroke eight units left. For example, bili 2 at (0,0) gives (0,2),
                // (0,-12) and (-16,-12).
                pa = new Point[] { new Point(X, (int)(Y + upordown * bili)),  new Point(X, (int)(Y - upordown * bili * 6)),new Point((int)(X - bili * 8), (int)(Y - upordown * bili * 6)) };
            }
            else if (type == 2)
            {
                // The shape is a vertical stroke up four units, then a diagonal six units left and
                // six further up.
                pa = new Point[] { new Point(X, (int)(Y + upordown * bili)), new Point(X, (int)(Y - upordown * bili * 4)), new Point((int)(X - bili * 6), (int)(Y - upordown * bili * 10)) };
            }
            else if (type == 3)
            {
                pa = new Point[] { new Point(X, (int)(Y + upordown * bili)), new Point(X, (int)(Y - upordown * bili * 12))};
            }

            // Reached for any type other than 1 to 3, such as a value set through a constructor or
            // the Type property.
            if (pa == null) { pen.Dispose(); return; }
            matrix.TransformPoints(pa);
            g.DrawLines(pen, pa);
            pen.Dispose();
        }
        //functions
        public void ChangeDbu(int type1)
        {
            if(type1>=0&&type1<4)
                type = type1;
        }

        public void ReversDbu()
        {
            if(isUp)
                isUp = false;
            else
                isUp = true;
        }

        public void ChangeBili(double bili_new)
        {
            // Rescales the anchor by the ratio of the new factor to the old one, truncating: X 101
            // with bili 2 changed to 3 becomes 151.
            X = (int)(X /bili* bili_new);
            Y = (int)(Y / bili * bili_new);
            bili = bili_new;
        }

        public void Scale(Matrix matrix)
        {
            // Only the anchor is transformed and Angle stays as it is, so a rotation moves the
            // symbol without turning it.
            System.Drawing.Point[] centerArr = new System.Drawing.Point[] { new System.Drawing.Point(X, Y) };//构造旋转前的点，1个
            matrix.TransformPoints(centerArr);//获得旋转后的坐标
            X = centerArr[0].X;//重置坐标
            Y = centerArr[0].Y;
        }

        public void Mirror(int width, int height, bool hori = true)
        {
            if (hori)
                X = width - X;
            else
                Y = height - Y;
        }
    }
}
