/*
 * Two serializable data holders for a table document. LiaoBiao pairs a DataTable with
 * project-level string settings, a list and a hashtable, and can make a shallow copy of itself.
 * E_Table is shaped for XmlSerializer under the root element E_Table: each private field is
 * exposed through a property bound to an XML element of the same lowercase name, and the
 * constructor fills in the defaults.
 */
using System;
using System.Data;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Collections;

namespace DataTables
{
    /// <summary>
    /// Binary serialization of this class also serializes dataTable, ysbj and hasT, so every object
    /// stored in hasT must be serializable too, or serialization throws.
    /// </summary>
    [Serializable]
    public class LiaoBiao
    {
        /// <summary>
        /// MemberwiseClone makes a shallow copy, so the clone shares dataTable, ysbj and hasT with
        /// the original: editing rows or list items through either object changes both.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Only kzdj, tqd and wtbb get defaults; dataTable, ysbj, hasT, name, number, mgcs and fmbz
        /// start as null, and pm_row starts at 0, so callers must create or check them before use.
        /// </summary>
        public LiaoBiao()
        {
            kzdj = "无";
            tqd = "铅笔";
            wtbb = "";
        }
        public DataTable dataTable;//料表数据
        public string name;//项目名称
        public string number;//项目号
        public int pm_row;//配码行起始索引
        public string kzdj;//控制点
        public string tqd;//铅笔|钢笔
        public string mgcs;//喷染|煮漂|漂染|水洗|脱色|印花|绣花|角花|其他
        public string fmbz;//覆膜包装|平面包装|脱水|后处理工艺|后整理工艺
        public string wtbb;//物料标准
        public List<int> ysbj;
        public Hashtable hasT;
    }

    [Serializable]
    [XmlRoot("E_Table")]
    public class E_Table
    {
        /// <summary>
        /// XmlSerializer runs this constructor before it reads a document, so any element missing
        /// from the XML keeps the default set here. Non-null empty strings are written as empty
        /// elements rather than being left out.
        /// </summary>
        public E_Table()
        {
            biao = "";
            biaoming = "";
            bianhao = "";
            xiangtong = "";
            yidayin = "";

            yishangchuan = false;
            locks = false;
            shouhang = 0;
            lb_cddw = "HO'";
            lb_jtcdqz = 10;
            lb_xlcdqz = 10;

            dengji = "拒钢";
            qiangdu = "无";
            maogu = "B级,抗起毛起球";
            gujin = "堂皇";
            yanshenlv = "标准规定";

            fmbz = "";
            rq = "";
            llzl = "";
            bh = "";
        }
        private string biao;
        private string biaoming;
        private string bianhao;
        private string xiangtong;
        private string yidayin;

        private bool yishangchuan;
        private bool locks;
        private int shouhang;
        private string lb_cddw;
        private int lb_jtcdqz;
        private int lb_xlcdqz;

        private string dengji;
        private string qiangdu;
        private string maogu;
        private string gujin;
        private string yanshenlv;

        private string fmbz;
        private string rq;
        private string llzl;
        private string bh;

        /// <summary>
        /// The element name comes from the attribute string, not from the property name. Renaming a
        /// property keeps the XML format, but changing an attribute string stops existing XML from
        /// loading into that property.
        /// </summary>
        [XmlElement("biao")]
        public string Biao { get { return biao; } set { biao = value; } }
        [XmlElement("biaoming")]
        public string Biaoming { get { return biaoming; } set { biaoming = value; } }
        [XmlElement("bianhao")]
        public string Bianhao { get { return bianhao; } set { bianhao = value; } }
        [XmlElement("xiangtong")]
        public string Xiangtong { get { return xiangtong; } set { xiangtong = value; } }
        [XmlElement("yidayin")]
        public string Yidayin { get { return yidayin; } set { yidayin = value; } }

        [XmlElement("yishangchuan")]
        public bool Yishangchuan { get { return yishangchuan; } set { yishangchuan = value; } }
        [XmlElement("locks")]
        public bool Locks { get { return locks; } set { locks = value; } }
        [XmlElement("shouhang")]
        public int Shouhang { get { return shouhang; } set { shouhang = value; } }
        [XmlElement("lb_cddw")]
        public string Lb_cddw { get { return lb_cddw; } set { lb_cddw = value; } }
        [XmlElement("lb_jtcdqz")]
        public int Lb_jtcdqz { get { return lb_jtcdqz; } set { lb_jtcdqz = value; } }
        [XmlElement("lb_xlcdqz")]
        public int Lb_xlcdqz { get { return lb_xlcdqz; } set { lb_xlcdqz = value; } }

        [XmlElement("dengji")]
        public string Dengji { get { return dengji; } set { dengji = value; } }
        [XmlElement("qiangdu")]
        public string Qiangdu { get { return qiangdu; } set { qiangdu = value; } }
        [XmlElement("maogu")]
        public string Maogu { get { return maogu; } set { maogu = value; } }
        [XmlElement("gujin")]
        public string Gujin { get { return gujin; } set { gujin = value; } }
        [XmlElement("yanshenlv")]
        public string Yanshenlv { get { return yanshenlv; } set { yanshenlv = value; } }

        [XmlElement("fmbz")]
        public string Fmbz { get { return fmbz; } set { fmbz = value; } }
        [XmlElement("rq")]
        public string Rq { get { return rq; } set { rq = value; } }
        [XmlElement("llzl")]
        public string Llzl { get { return llzl; } set { llzl = value; } }
        /// <summary>
        /// The property is BH while the element stays "bh", as the attribute sets it; code must use
        /// BH and XML must use bh.
        /// </summary>
        [XmlElement("bh")]
        public string BH { get { return bh; } set { bh = value; } }
    }
}
