/*
 * Draws and hit-tests a single text string centred horizontally on pointList[0] and extending
 * downward from it, at fontSize scaled by bili. Draw refreshes textRect each time it paints, and
 * ContainsPoint uses the same box to set isSelected.
 */
using System;
using System.Xml.Serialization;
using System.Drawing;

namespace Ediagram
{
    /// <summary>
    /// Free text placed at pointList[0] (CText sets it); like SData without number, value and
    /// conversion.
    /// </summary>
    [Serializable]
    public class SText : SBase
    {
        /// <summary>
        /// Only the string is serialized. XmlSerializer rebuilds the object through the
        /// parameterless constructor, so after a reload fontSize is back at 10.
        /// </summary>
        [XmlAttribute("str")]
        public string str;
        [XmlIgnore]
        public float fontSize;//字体大小
        [XmlIgnore]
        public Rectangle textRect;
        /// <summary>
        /// 自身图像
        /// </summary>
        public override void Draw(Graphics g, bool isBlack = true)
        {
            // When not drawing in black the text is always dark blue, even if selected. Red for a
            // selection appears only in black mode.
            if (!isBlack)
                penColor = Color.FromArgb(0, 0, 160);
            else if (isSelected)
                penColor = Color.Red;
            else
                penColor = Color.Black;
            SolidBrush brush = new SolidBrush(penColor);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            g.DrawString(str, GetFont(), brush, pointList[0], format);
            brush.Dispose();
            // Updates the hit box to the current text, position and scale.
            GetTextRect();
        }
        /// <summary>
        /// 获得文本区域，居中于pointList[0]
        /// </summary>
        public Rectangle GetTextRect()
        {
            // Short strings count as three characters, so the box stays clickable. For "文字" with
            // fontSize 10 and bili 3: w = 10·3·3·0.9 = 81, h = 48, and the box spans X−40 to X+41,
            // from Y downward.
            int len = (str + "").Length;
            if (len < 3) len = 3;
            int w = (int)(fontSize * bili * len * 0.9);
            int h = (int)(fontSize * bili * 1.6);
            textRect = new Rectangle(pointList[0].X - w / 2, pointList[0].Y, w, h);
            return textRect;
        }
        /// <summary>
        /// 获得字体
        /// </summary>
        public Font GetFont()
        {
            return new Font("宋体", (float)(fontSize * bili), FontStyle.Regular);
        }
        public override void Move(int x, int y)
        {
            pointList[0] = new Point(pointList[0].X + x, pointList[0].Y + y);
        }
        /// <summary>
        /// Text has no handle points, so dragging a point changes nothing; Move shifts the whole
        /// text.
        /// </summary>
        public override void PointMove(int x, int y)
        {
        }
        /// <summary>
        /// Hit-testing also changes selection, and a miss clears n_snap.
        /// </summary>
        public override bool ContainsPoint(Point point)
        {
            isSelected = GetTextRect().Contains(point);
            if (!isSelected)
                n_snap = -1;
            return isSelected;
        }
        public SText()
        {
            str = "文字";
            fontSize = 10;
        }
    }
}
