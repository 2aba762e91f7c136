/*
 * Holds the display settings of one table row and maps each of them to an XML attribute, so a
 * row's color, height, merge flag, font size and alignments serialize as attributes of a RowProp
 * element.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;

namespace DataTables
{
    /// <summary>
    /// 行设置参数值
    /// </summary>
    [Serializable()]
    [XmlRoot("RowProp" )]//根节点名称
    public class RowProp
    {
        private  string color;
        [XmlAttribute("color")]
        public string Color
        {
            get{ return color;}
            set { color = value; }
        }
        private int  rowH;
        [XmlAttribute("rowH")]
        public int RowH
        {
            get { return rowH; }
            set { rowH = value; }
        }
        private bool merge;//判断是否合并
        [XmlAttribute("merge")]
        public bool Merge
        {
            get { return merge; }
            set { merge = value; }
        }
        private int  fontSize; //字体大小
        [XmlAttribute("fontSize")]
        public int FontSize
        {
            get { return fontSize; }
            set { fontSize = value; }
        }
        private string imageAlign;//图像对齐方式
        [XmlAttribute("imageAlign")]
        public string ImageAlign
        {
            get { return imageAlign; }
            set { imageAlign = value; }
        }
        private string fontAlign;//字体对齐方式
        [XmlAttribute("fontAlign")]
        public string FontAlign
        {
            get { return fontAlign; }
            set { fontAlign = value; }
        }
        /// <summary>
        /// Sets the defaults that a new row gets, which XmlSerializer also keeps for any attribute
        /// absent from the XML: no color, height 0, no merge, font size 14, image centered and text
        /// left-aligned.
        /// </summary>
        public RowProp()
        {
            color = "";
            rowH=0;
            merge = false;
            fontSize = 14;
            imageAlign = "居中";
            fontAlign = "左";
        }
    }
}
