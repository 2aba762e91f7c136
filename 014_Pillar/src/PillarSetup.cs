/*
 * Holds a set of settings that a PropertyGrid edits. Each setting lives in a private field behind
 * a property whose attributes give its group, label, help text and default. Three public fields
 * mirror derived forms of properties: fdmwzjjtxx, ngqzms and szjbd. They change only when the
 * getters of fdmwzjjtxx_, ngqzms_ and szjbd_ run, so code that reads those fields sees the last
 * values produced by a read, not by a write. The mgcs and ngkdtz properties send their dialog
 * button to PropertyEditor.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Pillar
{
    /// <summary>
    /// Binary serialization of this class stores every field, the public mirrors and the private
    /// backing values alike, without running any property getter.
    /// </summary>
    [Serializable]
    public class PillarSetup
    {
        // Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PillarSetup() : base()
        {
            // Each private backing value set below equals what its property's DefaultValue
            // attribute names. A PropertyGrid therefore shows untouched values as defaults, and
            // its Reset restores these same values, so a change to one needs the same change to
            // the other.
            xm_bw = "";
            kzdj = 3;
            tqd = "Φ+Φ";
            // Starts empty even though _ngqzms holds text below. It is filled only when the
            // ngqzms_ getter parses that text, which gives [25, 50, 75, 100] for the default.
            ngqzms = new List<int>();
            // Agrees with _fdmwzjjtxx = 是否.是 set below; after construction only the fdmwzjjtxx_
            // getter keeps the two in step.
            fdmwzjjtxx = true;
            // Same text that _szjbd.ToString() yields for 上柱筋变大.下层调整, so this mirror matches the
            // enum before szjbd_ is first read.
            szjbd = "下层调整";
            jmtzg = 0x19;
            jmtjg = 0x5dc;
            tzhsj = false;
            xskz = true;
            xsaz = false;
            xscj = true;
            xskzbhcl = false;
            xsbcysj = false;
            pick_kz = true;
            pick_az = false;
            pick_lqcc = false;
            pick_dybh = false;
            pick_drszz = false;
            pick_dybl = "1/6";
            _wz = "1层";
            _cg = "4000";
            _lianggao = "700";
            _gdg = "3+2";
            _cjmw = "15d";
            _jcncd = "550";
            _jd1 = "1000";
            _jd2 = "2000";
            _dmw = "12d";
            _mgcs = "29,28,34,41";
            _jtxs = "小于16搭接,小于20电渣焊,小于40套筒";
            _djxs = 1.4f;
            _kzbhc = 20;
            _azbhc = 20;
            _lgbhc = 10;
            _zdbhc = 100;
            _wmccyfs = 300;
            _ngqzms = "25,50,75";
            _ngkdtz = 10;
            _fdmwzjjtxx = PillarSetup.是否.是;
            _bjmcj = "1/6";
            _xzdjcd = "1.2Lae";
            _szjbd = PillarSetup.上柱筋变大.下层调整;
            _bxzdnccj = 3;
            _hjzjycfw = 5;
        }

        public string xm_bw;
        public int kzdj;
        public string tqd;
        public List<int> ngqzms;
        public bool fdmwzjjtxx;
        public string szjbd;
        public int jmtzg;
        public int jmtjg;
        public bool tzhsj;
        public bool xskz;
        public bool xsaz;
        public bool xscj;
        public bool xskzbhcl;
        public bool xsbcysj;
        public bool pick_kz;
        public bool pick_az;
        public bool pick_lqcc;
        public bool pick_dybh;
        public bool pick_drszz;
        public string pick_dybl;
        /// <summary>
        /// The constructor leaves colWidth unassigned, so it stays null until other code sets it.
        /// </summary>
        public List<int> colWidth;
        private string _wz;
        private string _cg;
        private string _lianggao;
        private string _gdg;
        private string _cjmw;
        private string _jcncd;
        private string _jd1;
        private string _jd2;
        private string _dmw;
        private string _mgcs;
        private string _jtxs;
        private float _djxs;
        private int _kzbhc;
        private int _azbhc;
        private int _lgbhc;
        private int _zdbhc;
        private int _wmccyfs;
        private string _ngqzms;
        private int _ngkdtz;
        private PillarSetup.是否 _fdmwzjjtxx;
        private string _bjmcj;
        private string _xzdjcd;
        private PillarSetup.上柱筋变大 _szjbd;
        private int _bxzdnccj;
        private int _hjzjycfw;

        /// <summary>
        /// A PropertyGrid shows these members as a drop-down for szjbd_, whose getter copies the
        /// chosen member's name into the public szjbd string.
        /// </summary>
        public enum 上柱筋变大
        {
            // Fields
            下层调整 = 0,
            重新插筋 = 1,
        }

        /// <summary>
        /// Shown as a two-entry drop-down for fdmwzjjtxx_, whose getter turns 是 into true and 否
        /// into false in the public fdmwzjjtxx field.
        /// </summary>
        public enum 是否
        {
            // Fields
            是 = 0,
            否 = 1,
        }

        // Properties
        [Category("1、各层设置"), DefaultValue(@"1层"), DisplayName("01.构件所在位置"),
            Description("以楼层区分,比如:-1层插筋、-1层、1层、2层这样的格式。")]
        public string wz
        {
            // Category and DisplayName strings start with numbers because a PropertyGrid sorts
            // groups and rows alphabetically, and the prefixes keep them in their numbered order.
            get
            {
                return _wz;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _wz = value;
            }
        }

        [DefaultValue("4000"), DisplayName("02.层高"), Category("1、各层设置"),
            Description("本层楼面到上层楼面的尺寸，单位mm。")]
        public string cg
        {
            // Stored as text like the other size settings here. Nothing in this class checks that
            // it holds a number, so turning it into one is left to the code that reads it.
            get => _cg;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _cg = value;
        }

        [Category("1、各层设置"), DefaultValue(@"700"), DisplayName("03.梁高"),
            Description("柱上端与梁交错的部位，核心区就是指这位置。")]
        public string lianggao
        {
            get => _lianggao;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _lianggao = value;
        }

        [DefaultValue("3+2"), Description("插筋时要用的箍筋数，+号前是基础内的只有外箍，+号后是定位用包含内外箍箍。"), DisplayName("04.固定箍"),
            Category("1、各层设置")]
        public string gdg
        {
            get => _gdg;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _gdg = value;
        }

        [Description("插筋锚固弯折段长度。"), DefaultValue("15d"), DisplayName("05.插筋锚弯"), Category("1、各层设置")]
        public string cjmw
        {
            get => _cjmw;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _cjmw = value;
        }

        [Category("1、各层设置"), Description("插筋锚固不包含弯折段的那部分长度。"), DefaultValue("550"), DisplayName("06.插入长度")]
        public string jcncd
        {
            get => _jcncd;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _jcncd = value;
        }

        [DisplayName("07.第1接点长度"), Category("1、各层设置"), DefaultValue("1000"),
            Description("1#柱筋桩长离地面长度，左上角为1#，顺时针方向编号。")]
        public string jd1
        {
            get => _jd1;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _jd1 = value;
        }

        [DefaultValue("2000"),
            Description("2#柱筋桩长离地面长度。"), DisplayName("08.第2接点长度"),
            Category("1、各层设置")]
        public string jd2
        {
            get => _jd2;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _jd2 = value;
        }

        [DefaultValue("12d"), Category("1、各层设置"), DisplayName("09.顶锚弯"), Description("柱顶锚弯长度，可以输入d数或长度数字。")]
        public string dmw
        {
            get => _dmw;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _dmw = value;
        }

        [DefaultValue("29,28,34,41"),
            Editor(typeof(Pillar.PropertyEditor), typeof(UITypeEditor)),
            Description("根据抗震等级和砼强度计算,(1、2、3、4级钢)"), DisplayName("10.锚固长度"), Category("1、各层设置")
        ]
        public string mgcs
        {
            // The Editor attribute above sends this row's dialog button to PropertyEditor. For the
            // name mgcs, PropertyEditor opens a MaoGuJiSuang dialog and returns its textBox_mgcs
            // text, keeping the old string when that box is empty.
            get
            {
                return _mgcs;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _mgcs = value;
            }
        }


        [Category("2、常规设置"), Description("从左到右判断,满足左边就不判断右边。"),
            DisplayName("01.接头型式"), DefaultValue("小于16搭接,小于20电渣焊,小于40套筒")]
        public string jtxs
        {
            get => _jtxs;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _jtxs = value;
        }

        [DefaultValue(1.4f), Description("根据接头百分率,(25%=1.2,50%=1.4,100%=1.6)"),
            DisplayName("02.搭接系数"), Category("2、常规设置")]
        public float djxs
        {
            get => _djxs;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _djxs = value;
        }

        [DefaultValue(20), Description("箍筋外皮的保护层。"),
            DisplayName("03.框架柱保护层"), Category("2、常规设置")]
        public int kzbhc
        {
            get => _kzbhc;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _kzbhc = value;
        }

        [Category("2、常规设置"), DisplayName("04.暗柱保护层"), DefaultValue(20)]
        public int azbhc
        {
            get => _azbhc;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _azbhc = value;
        }

        [DefaultValue(10), Category("2、常规设置"), DisplayName("05.拉勾保护层")]
        public int lgbhc
        {
            get => _lgbhc;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _lgbhc = value;
        }

        [Description("柱顶弯锚的保护层。"), DisplayName("06.柱顶保护层"), Category("2、常规设置"), DefaultValue(100)
        ]
        public int zdbhc
        {
            get => _zdbhc;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _zdbhc = value;
        }

        [Description("顶层柱筋有弯锚时，超过这个长度用正反丝，单位mm。"), Category("2、常规设置"),
            DisplayName("07.弯锚超长用反丝"), DefaultValue(300)]
        public int wmccyfs
        {
            get => _wmccyfs;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _wmccyfs = value;
        }

        [Description("封顶锚弯柱筋简图虚线表示，提醒加工时核实尺寸。"), Category("2、常规设置"),
            DefaultValue(是否.是), DisplayName("08.封顶锚弯柱筋简图虚线")]
        public 是否 fdmwzjjtxx_
        {
            // Only reading refreshes the public bool. After the grid sets 否, fdmwzjjtxx stays true
            // until this getter runs, for example when a PropertyGrid reads the row to draw it.
            get
            {
                if (_fdmwzjjtxx == 是否.是) fdmwzjjtxx = true;
                else fdmwzjjtxx = false;
                return _fdmwzjjtxx;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _fdmwzjjtxx = value;
        }

        [DefaultValue("25,50,75"), DisplayName("09.内箍取整模式"), Category("2、常规设置"),
            Description(
                "内箍宽度尺寸的模数，比如设置为25，50，75；内箍的宽度就只有100、125、150、175、200...依此类推。")]
        public string ngqzms_
        {
            get
            {
                // Null text, or text shorter than two characters such as a single digit, skips
                // parsing and leaves the previous ngqzms list in place.
                if (!(_ngqzms is null) && _ngqzms.Length > 1)
                {
                    List<int> list1 = new List<int>();
                    // A decimal in the text is rounded to the nearest whole number, because the
                    // pattern can match a fractional part. Text with two or more characters but no
                    // digits leaves list1 empty, and list1[0] then throws.
                    Regex regex1 = new Regex(@"([+-]?[0-9]+\d*\.?\d*)");
                    for (Match match1 = regex1.Match(_ngqzms); match1.Success; match1 = match1.NextMatch())
                        list1.Add((int)Math.Round(double.Parse(match1.Value, CultureInfo.InvariantCulture)));
                    list1.Sort();
                    // After sorting, the smallest value decides the extra last entry. With the
                    // default "25,50,75", 25 > 10, so 100 is added, giving [25, 50, 75, 100]. With
                    // "5,10", 5 is not above 10, so 5 + 100 = 105 is added, giving [5, 10, 105].
                    if (list1[0] > 10) list1.Add(100);
                    else list1.Add(list1[0] + 100);
                    // A new list replaces the public field on every qualifying read, so a
                    // reference taken to an earlier list keeps its old contents.
                    ngqzms = new List<int>(list1);
                }

                // Returns the raw text, not the parsed list, so the grid keeps showing what was
                // typed.
                return _ngqzms;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _ngqzms = value;
        }

        /// <summary>
        /// PropertyEditor has no branch for ngkdtz, so its dialog button returns the current value
        /// unchanged.
        /// </summary>
        [DefaultValue(10), Editor(typeof(Pillar.PropertyEditor), typeof(UITypeEditor)),
            Description("根据现场需要，可以适当加大内箍的宽度。"), Category("2、常规设置"), DisplayName("10.内箍宽度调整")
        ]
        public int ngkdtz
        {
            get => _ngkdtz;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _ngkdtz = value;
        }

        [DefaultValue("1/6"), Description("变截面的宽高比，超过这个值就弯锚重新插筋。"), DisplayName("01.变截面插筋"),
            Category("3、变化处理选项")]
        public string bjmcj
        {
            get => _bjmcj;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _bjmcj = value;
        }

        [DisplayName("02.下柱多筋长度"), DefaultValue("1.2Lae"),
            Description("上层封头的柱筋,从梁底开始计算锚固长度。"), Category("3、变化处理选项")]
        public string xzdjcd
        {
            get => _xzdjcd;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _xzdjcd = value;
        }

        [DefaultValue(上柱筋变大.下层调整), Description("上柱筋变大的处理方法。"),
            Category("3、变化处理选项"), DisplayName("03.上柱筋变大选项")
        ]
        public 上柱筋变大 szjbd_
        {
            get
            {
                // As with fdmwzjjtxx_, only reading updates the public string. It takes the
                // member's name, for example 重新插筋 once that member is chosen, and keeps the
                // previous name until this getter runs.
                szjbd = _szjbd.ToString();
                return _szjbd;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _szjbd = value;
        }

        [DefaultValue(3),
            Description("上柱筋比下柱筋的直径，大于这个值封掉重新插筋，这选项是对[下层调整]的限制，单位mm。"),
            DisplayName("04.比下柱大n重插筋"), Category("3、变化处理选项")]
        public int bxzdnccj
        {
            get => _bxzdnccj;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _bxzdnccj = value;
        }

        [Description("焊接柱筋允许最大的直径差，单位mm。"), DefaultValue(5),
            DisplayName("05.焊接直径允差范围"), Category("3、变化处理选项")]
        public int hjzjycfw
        {
            get => _hjzjycfw;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _hjzjycfw = value;
        }
    }
}
