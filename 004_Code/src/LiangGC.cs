/*
 * Holds the shared state of a beam editing session and the serializable value types that save and
 * restore it. LiangGC keeps the current beam data, view, settings and entity lists in static
 * fields. XLiang.GetValue and GetValue_copy copy that state into an XML-serializable object, and
 * building the FGX struct during that copy flattens LiangGC.ListFGX into one string. The other
 * structs carry single records, and DaJie and LiangKou round-trip some fields through string
 * properties so they can be XML attributes. Most of this code reads LiangGC statics, so
 * LiangGC.Liang, and LiangGC.setting for JiZhongBiaoZhu, must be assigned first.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;

namespace Code
{
    /// <summary>
    /// Process-wide state with no locking. Every reader and writer shares one session's values.
    /// </summary>
    public static class LiangGC
    {
        public static LiangData Liang;
        public static LiangJiHe LiangView;

        /// <summary>
        /// Without this, IsHengXiang would start as false, the default for a bool field.
        /// </summary>
        static LiangGC()
        {
            IsHengXiang = true;
        }

        /// <summary>
        /// Counts only divider polylines; LiangLine entries in ListFGX are ignored here, while the
        /// FGX struct saves both kinds.
        /// </summary>
        public static int Fenduan { get { return ListFGX.OfType<Cherry.Polyline>().Where(f => f.Layer == LiangArc.LayerName).ToList().Count; } }

        public static bool IsHengXiang;

        public static LSetting setting;

        public static SaveLSettingData osetting;

        public static List<GangJin> ListGJ = new List<GangJin>();
        //竖向
        public static List<GuJin> ListGujin = new List<GuJin>();


        /// <summary>
        /// These lists are created at type load, so they are never null unless code reassigns them.
        /// </summary>
        public static List<Cherry.Entity> ListGJCeShi = new List<Cherry.Entity>();

        public static List<Cherry.Entity> List3D = new List<Cherry.Entity>();


        public static List<Cherry.Entity> ListGJFuShi = new List<Cherry.Entity>();


        public static List<Cherry.Entity> ListFGX = new List<Cherry.Entity>();

        public static int ViewType;// 1:正常  2：梁视图

        public static bool ReSetCeShi = false;

        /// <summary>
        /// Sets ReSetCeShi only when ViewType is 2. Once the flag is set, later calls do nothing,
        /// and nothing in this class clears it.
        /// </summary>
        public static void ReCeShi() { if (ViewType != 2) return; if (ReSetCeShi) return; ReSetCeShi = true; }

        public static string Lname = "";

        public static string UnLine = "UnLine";

        public static int jianshu = 0;

        public static double bili = 1.0;

        public static bool IsShift = false;

    }
    /// <summary>
    /// Fields marked XmlIgnore (txt, Zoom, ViewType, MX3D) are left out of the saved XML and keep
    /// their initializer values after loading.
    /// </summary>
    [Serializable]
    public class XLiang
    {
        [XmlIgnore]
        public string txt = "";
        [XmlIgnore]
        public double Zoom = 10;

        [XmlIgnore]
        public int ViewType = 1; // 1->尺寸标注视图  2->图纸标注视图

        [XmlIgnore]
        public Bamboo.Matrax3D MX3D = new Bamboo.Matrax3D();

        public LiangData LD;

        public bool IsHengXiang = true;

        public bool isZhu = false;

        public SaveLSettingData setting;

        public List<GangJin> ListGJ;

        public List<GuJin> ListGujin;

        [XmlElement(IsNullable = false)]
        public FGX FGX;

        public List<KuaData> KC = new List<KuaData>();

        public List<ZhuData> ZC = new List<ZhuData>();

        /// <summary>
        /// Makes new lists but shares their elements, and LD is the same object as LiangGC.Liang.
        /// Zoom, ViewType and MX3D are not touched here, so they keep 10, 1 and a new matrix.
        /// </summary>
        public void GetValue()
        {
            LD = LiangGC.Liang;

            IsHengXiang = LiangGC.IsHengXiang;

            ListGJ = LiangGC.ListGJ.ToList();

            ListGujin = LiangGC.ListGujin.ToList();

            // First() throws if lzList is empty, so a beam with no spans or columns cannot be
            // captured.
            isZhu = LiangGC.Liang.lzList.First() is ZhuData ? true : false;

            KC = LiangGC.Liang.LiangList.ToList();

            ZC = LiangGC.Liang.ZhuList.ToList();

            setting = null;

            // The FGX constructor ignores its argument and builds its string from LiangGC.ListFGX.
            FGX = new Code.FGX("");

            setting = new SaveLSettingData();
        }

        /// <summary>
        /// Differs from GetValue by calling Copy on each rebar, stirrup, span and column. This
        /// makes later edits to the session lists leave the snapshot's elements alone. It also
        /// records the zoom, view type and camera matrix from CommonClass.LiangView, which must
        /// exist. LD is still shared, not copied.
        /// </summary>
        public void GetValue_copy()
        {

            LD = LiangGC.Liang;

            IsHengXiang = LiangGC.IsHengXiang;

            ListGJ = LiangGC.ListGJ.Select(gj => gj.Copy()).ToList();

            ListGujin = LiangGC.ListGujin.Select(gj => gj.Copy()).ToList();

            isZhu = LiangGC.Liang.lzList.First() is ZhuData ? true : false;

            KC = LiangGC.Liang.LiangList.Select(gj => gj.Copy()).ToList();

            ZC = LiangGC.Liang.ZhuList.Select(gj => gj.Copy()).ToList();

            setting = null;

            FGX = new Code.FGX("");

            setting = new SaveLSettingData();

            Zoom = CommonClass.LiangView.ZoomNum;

            ViewType = (int)LiangGC.ViewType;

            MX3D = CommonClass.LiangView.Camera.Matrax;

        }
    }

    /// <summary>
    /// A picked item. The third constructor copies a selection and replaces only its text.
    /// </summary>
    public struct Select
    {
        private int type;
        public int Type { get { return type; } set { type = value; } }

        private int isup;
        public int IsUp { get { return isup; } set { isup = value; } }

        private int position;
        public int Position { get { return position; } set { position = value; } }

        private Bamboo.Box2D box;
        public Bamboo.Box2D box2d { get { return box; } set { box = value; } }

        private string txt;
        public string Txt { get { return txt; } set { txt = value; } }

        public Select(int _type, int _isup, int _position, Bamboo.Box2D _box)
        {
            type = _type;
            isup = _isup;
            position = _position;
            box = _box;
            txt = "";
        }

        public Select(int _type, int _isup, int _position, Bamboo.Box2D _box, string _txt)
        {
            type = _type;
            isup = _isup;
            position = _position;
            box = _box;
            txt = _txt;
        }

        public Select(Select sel, string _txt)
        {
            type = sel.type;
            isup = sel.isup;
            position = sel.position;
            box = sel.box;
            txt = _txt;
        }


    }
    /// <summary>
    /// Values are stored as uint, and x and length are rounded through LSettingFunc.DelGeWei on
    /// assignment. The getters return whole numbers.
    /// </summary>
    [Serializable]
    public struct DaJie
    {
        #region 变量

        private uint _x;
        private uint _length;
        private uint _type;
        private Seltetix.JB_ZJ _rsjz;
        #endregion

        #region 构造函数

        public DaJie(uint x, uint length, uint type, Seltetix.JB_ZJ jz)
        {
            _x = x;
            _length = length;
            _type = type;
            _rsjz = jz;
        }

        /// <summary>
        /// Reads through the properties but writes the fields directly, so no further rounding
        /// happens here.
        /// </summary>
        public DaJie(DaJie dj)
        {
            _x = (uint)dj.x;
            _length = (uint)dj.length;
            _type = (uint)dj.type;
            _rsjz = (Seltetix.JB_ZJ)dj.rsjz;
        }

        public DaJie Copy()
        {
            return new DaJie(_x, _length, _type, _rsjz);
        }
        #endregion

        #region 属性

        [XmlAttribute]
        public double x
        {
            get { return (uint)_x; }
            set { _x = (uint)LSettingFunc.DelGeWei(value, 5, 0.01); }
        }

        [XmlAttribute]
        public double length
        {
            get { return (uint)_length; }
            set
            {
                // The cast happens before the multiply, so the half length is rounded to a whole
                // number and then doubled. The stored length is therefore always even.
                _length = (uint)LSettingFunc.DelGeWei(value / 2, 5, 0.01) * 2;
            }
        }

        [XmlAttribute]
        public int type
        {
            get { return (int)_type; }
            set { _type = (uint)value; }
        }
        [XmlIgnore]
        public Seltetix.JB_ZJ_B rsjz
        {
            // The third argument is always false, and the setter casts back to JB_ZJ.
            get { return new Seltetix.JB_ZJ_B(_rsjz.JB, _rsjz.ZJ, false); }
            set { _rsjz = (Seltetix.JB_ZJ)value; }
        }
        [XmlAttribute]
        public string FSJZ
        {
            // Written as "JB,ZJ". The setter splits on commas and parses the second part with
            // float.Parse, so text with no comma throws.
            get { return (string)rsjz.JB + "," + rsjz.ZJ; }
            set
            {
                var sp = value.Split(',');
                _rsjz = new Seltetix.JB_ZJ(new Seltetix.JB(sp[0]), float.Parse(sp[1]));
            }
        }

        [XmlIgnore]
        public string Djs
        {
            // Packs the four fields into one char each, so each value is cut to 16 bits. The
            // setter needs at least four chars and reads them back in the same order.
            get
            {
                var bt = new char[4] { (char)_x, (char)_length, (char)_type, (char)Seltetix.JB_ZJ.ToInt(_rsjz) };
                return new string(bt);
            }
            set
            {
                _x = value[0];
                _length = value[1];
                _type = value[2];
                _rsjz = Seltetix.JB_ZJ.IntToJBZJ(value[3]);
            }
        }

        #endregion
    }


    /// <summary>
    /// Parsed fields of a beam's collective annotation text.
    /// </summary>
    public struct JiZhongBiaoZhu
    {
        public string lName,
                      lBianHao,
                      lUpGJ,
                      lDownGJ;
        public uint lShuLiang;
        public Seltetix.BeamStyle lType;
        public Seltetix.Jiemian lJieMian;
        public Seltetix.Gujing lGuJin;
        public Seltetix.YaoJin lYaoJin;
        public Seltetix.LAGOU lLaGou;
        public bool[] lYaoGu;
        Seltetix.L_JiZhu jz;
        public JiZhongBiaoZhu(string JZSTxt)
        {
            // The static flag is set from the current setting before the parser is constructed,
            // and LiangGC.setting must be non-null.
            Seltetix.L_JiZhu.isJL = LiangGC.setting.isJichuliang;


            // JZSTxt is a by-value parameter, so any change the parser makes through ref does not
            // reach the caller.
            jz = new Seltetix.L_JiZhu(ref JZSTxt, false);
            lName = jz.Name;
            lBianHao = jz.Hao;
            lUpGJ = jz.TJing;
            lDownGJ = jz.BJing;
            lShuLiang = (uint)jz.SL;
            lJieMian = jz.Jiemian;
            lGuJin = jz.Gujing;
            lYaoJin = jz.YaoJin;
            lLaGou = jz.Lagou;
            // Always two entries, both false.
            lYaoGu = new bool[2];
            // Extract receives lName by ref, so lName may differ from jz.Name after this. The code
            // passed depends on the foundation-beam setting.
            if (LiangGC.setting.isJichuliang)
                lType = (Seltetix.BeamStyle)(object)Seltetix.Steel.Extract(18, ref lName, true);
            else
                lType = (Seltetix.BeamStyle)(object)Seltetix.Steel.Extract(17, ref lName, true);
        }

        public override string ToString()
        {
            return jz.ToString();
        }

        /// <summary>
        /// True only for a name-only annotation. It needs a name, no number and no top or bottom
        /// bars. It also needs a non-empty section and waist-bar value, and a stirrup with JJ or
        /// JJ2 equal to zero.
        /// </summary>
        public bool IsName()
        {
            if (string.IsNullOrEmpty(lName)) return false;
            if (!string.IsNullOrEmpty(lBianHao)) return false;
            if (!string.IsNullOrEmpty(lUpGJ)) return false;
            if (!string.IsNullOrEmpty(lDownGJ)) return false;
            if (lJieMian.IsEmpty) return false;
            if (lGuJin.JJ != 0 && lGuJin.JJ2 != 0) return false;
            if (lYaoJin.IsEmpty) return false;

            return true;
        }

    }
    /// <summary>
    /// XLiang marks this field IsNullable = false.
    /// </summary>
    [Serializable]
    public struct FGX
    {
        [XmlAttribute]
        public string ls;

        public FGX(string ss)
        {
            ls = null;
            // Entries end with '@'. Polylines are written as "x,y|x,y|" points, while LiangLine
            // entries are written as "cx|sy|ey|" followed by the markers the readers
            // (FileEdit.ResetAll, ResetAll_copy) look for. With an empty list, ls stays null.
            if (LiangGC.ListFGX.Count > 0)
            {
                foreach (var en in LiangGC.ListFGX)
                {
                    if (en is Cherry.Polyline)
                    {
                        var fgx = en as Cherry.Polyline;
                        var ps = fgx.Coordinates;
                        var ssl = "";
                        foreach (var p in ps)
                        {
                            // Example: points (0,0) and (10,5) give "0,0|10,5|", and then "@"
                            // closes the entry.
                            ssl = ssl + p.X + "," + p.Y + "|";
                        }
                        ls = ls + ssl + "@";
                    }
                    else if (en is Code.LiangLine)
                    {
                        var ln = en as Code.LiangLine;
                        var qss = "c";
                        qss = qss + ln.X + "|";
                        qss = qss + ln.SY + "|";
                        qss = qss + ln.EY + "|";
                        // Example: a LiangLine with X=100, SY=0 and EY=500 gives "c100|0|500|",
                        // then the two fixed markers separated by "|", and then "@".
                        ls = ls + qss + eTx3cVImML9DIa6P9h.StringPool.ejmAsiCMZ(13100) + "|" + eTx3cVImML9DIa6P9h.StringPool.ejmAsiCMZ(13126) + "@";
                    }
                }


            }
        }
    }

    /// <summary>
    /// One beam opening. IsDiao and SJZ are kept consistent through FSJZ.
    /// </summary>
    [Serializable]
    public struct LiangKou
    {
        [XmlAttribute]
        public double X, Width;

        [XmlIgnore]
        public Seltetix.SL_JB_ZJ SJZ;

        [XmlAttribute]
        public bool IsDiao;

        [XmlAttribute]
        public int JiaoDu;

        [XmlAttribute]
        public double Height;

        [XmlAttribute]
        public double WanGou;

        [XmlAttribute]
        public string BeiZhu;

        [XmlAttribute]
        public bool IsDajie;

        [XmlAttribute]
        public int Sl_fujiagu;

        [XmlAttribute]
        public string FSJZ
        {
            get
            {
                // A diameter below 1 counts as no bar, so it is saved as an empty attribute.
                if (SJZ.ZJ < 1)
                    return "";
                return SJZ.ToString();
            }

            set
            {
                var fs = new Seltetix.SL_JB_ZJ(value);
                // Loading an empty or zero-diameter value clears SJZ and sets IsDiao to false.
                // Anything else sets IsDiao to true.
                if (fs.ZJ < 1)
                {
                    IsDiao = false;
                    SJZ = (string)null;
                }
                else
                {
                    IsDiao = true;
                    SJZ = fs;
                }
            }
        }

        public LiangKou(Seltetix.SL_JB_ZJ sjz, double x, double width, int jiaodu, double height, double wangou, string beizhu, bool isDiao = true, bool isDajie = false, int sl_fujiagu = 0)
        {
            X = x;
            Width = width;
            JiaoDu = jiaodu;
            Height = height;
            WanGou = wangou;
            // SJZ starts empty and takes sjz only when isDiao is true, so the sjz argument is
            // otherwise discarded.
            SJZ = "";
            IsDiao = isDiao;
            BeiZhu = beizhu;
            if (IsDiao)
            {
                SJZ = sjz;
            }
            IsDajie = isDajie;
            Sl_fujiagu = sl_fujiagu;

        }
        /// <summary>
        /// Width is raised to at least 200. For example, a width of 150 becomes 200, and 250 stays
        /// 250. Angle, height, hook and remark are zeroed or emptied.
        /// </summary>
        public LiangKou(int sl_fujiagu, double x, double width, bool isDajie)
        {
            X = x;
            IsDajie = isDajie;
            Sl_fujiagu = sl_fujiagu;
            Width = Math.Max(width, 200);
            SJZ = "";
            JiaoDu = 0;
            Height = 0;
            WanGou = 0;
            IsDiao = false;
            BeiZhu = "";
        }

        /// <summary>
        /// Passes IsDiao, so a copy keeps SJZ only when the original has IsDiao set.
        /// </summary>
        public LiangKou Copy()
        {
            return new LiangKou(SJZ, X, Width, JiaoDu, Height, WanGou, BeiZhu, IsDiao, IsDajie, Sl_fujiagu);

        }
    }

    /// <summary>
    /// An axis label with integer coordinates.
    /// </summary>
    public struct ZhouHao
    {
        public string Name;
        public long X, Y;

        public ZhouHao(string name, long x, long y)
        {
            Name = name;
            X = x;
            Y = y;
        }
    }
}
