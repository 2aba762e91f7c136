/*
 * Holds the settings for slab rebar calculation: lengths, spacings, bar specs as strings and
 * switches. Most are exposed as properties whose System.ComponentModel attributes give a
 * property-grid editor its groups, labels, help text and reset defaults. Many switch properties
 * use the two-member enum 是否, and their getters copy the choice into a matching public bool "Flag"
 * field that other code can read directly. The CustomCodes getter rebuilds the has_zdybh lookup
 * table, and the BottomOrTopBar getter refreshes BarPosition. So the Flag fields, has_zdybh and
 * BarPosition are only current after the matching property has been read, not after it has been
 * set.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace Floor
{
    /// <summary>
    /// Marked serializable so every field, including the Flag mirrors, the has_zdybh table and the
    /// plain public fields at the end, is written and restored along with the property backing
    /// fields.
    /// </summary>
    [Serializable]
    public class FloorSetup
    {
        /// <summary>
        /// Two-value switch type used by most on/off settings below; each getter maps 是 to true and
        /// 否 to false in its Flag field.
        /// </summary>
        public enum 是否{是,否}

        /// <summary>
        /// Sets the working defaults. It runs after the field initializers, so its values win
        /// wherever the two differ. The DefaultValue attributes do not assign anything; they only
        /// tell the editor which value counts as the default when it resets or highlights a
        /// property.
        /// </summary>
        public FloorSetup()
        {
            SeismicGrade = 3;
            BeginOffset = "D";
            layerFilter = "";
            _mgcs = "29,28,34,41";
            _djxs = 1.4f;
            _jtxs = "小于16搭接,小于22单面焊,小于40套筒";
            _bjqd = "50";
            _aszpj = FloorSetup.是否.否;
            _xthb = FloorSetup.是否.是;
            _fzjb = FloorSetup.是否.否;
            _scbzcc = FloorSetup.是否.否;
            _dmhjtcd = "10d";
            // These Flag values are set directly here and are not derived from the enums. For
            // example, DrawBottomLinesFlag starts false while _fxbhx starts 是. It becomes true
            // only once the DrawBottomLines getter runs.
            PlaceByConfigFlag = false;
            MergeIdenticalFlag = true;
            NonOrthogonalSlabFlag = false;
            DeleteDimensionsFlag = false;
            // Starts empty so lookups work before CustomCodes is ever read; the CustomCodes getter
            // replaces this table with a new one on each read.
            has_zdybh = new Hashtable();
            _bdj = "C6@200";
            _srzzcd = "W/2+25";
            _fxbhx = FloorSetup.是否.是;
            _lqcc = FloorSetup.是否.否;
            _lqcc_4d = FloorSetup.是否.否;
            _bjcdqz = 50;
            DrawBottomLinesFlag = false;
            MeasureLengthFlag = false;
            MeasureLengthFourPointsFlag = false;
            _bfj = "C8@200";
            _fjwgkj = 20;
            _fjcdqz = 100;
            _wzmfjcd = 500;
            _wzmbh = 120;
            _bzzbzfs = FloorSetup.负筋标注选项.到支座边;
            _zzzbzfs = FloorSetup.负筋标注选项.到支座边;
            _sqbh = FloorSetup.是否.否;
            _bkw15d = FloorSetup.是否.是;
            _bjfwhx = FloorSetup.是否.是;
            _lqfjcd = FloorSetup.是否.否;
            _wzmpjbz = FloorSetup.是否.是;
            PickSlabThicknessFlag = false;
            SpanHook15dFlag = true;
            DrawSpanRangeFlag = false;
            MeasureNegativeLengthFlag = false;
            AutoMarkUnmarkedFlag = false;
            _fbj = "C6@200";
            _fbjdj = 150;
            _fbjcdqz = 250;
            _fbjwg = FloorSetup.是否.否;
            DistributionHookFlag = false;
            _wdj = "C8@200";
            _wdjdj = 300;
            _wdjcdqz = 100;
            _tcj = "C10@150";
            // Starts equal to the name of the initial _dmj value; the BottomOrTopBar getter later
            // overwrites it with _dmj.ToString().
            BarPosition = "面筋";
            _dmj = FloorSetup.底面筋选项.面筋;
            _schb = 50;
            _xbl = 1.0f;
            _ybl = 1.0f;
            _ldw = "15d";
            _dbkj = "50";
            _fdtcj = "C12@200";
            LeftBendType = "0";
            RightBendType = "0";
            JointZone = "两端各扣1/3";
            RebarInfo = "通长面筋应贯通热轧带肋钢筋接头设置在跨中1/3跨度范围内";
            StartLength1 = 9000;
            StartLength2 = 6000;
            ExtendLength1 = 12000;
            ExtendLength2 = 9000;
            LengthRounding = 500;
            ReferenceLength = 1000;
            SpacingGap = 500;
            SupportLeftData = "";
            SupportRightData = "";
            PickMode = 1;
        }

        /// <summary>
        /// Not set by the constructor, so these stay null and 0 until assigned elsewhere.
        /// </summary>
        public string ComponentPart;
        public int CalcDeduction;

        /// <summary>
        /// The Editor attribute swaps in the custom PropertyEditor type as the grid's value editor
        /// for this string.
        /// </summary>
        [DefaultValue("29,28,34,41")]
        [Editor(typeof(PropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Category("1、公共")]
        [DisplayName("01.锚固长度")]
        [Description("根据抗震等级和砼强度计算,(1、2、3、4级钢)")]
        public string AnchorLength
        {
            get { return _mgcs; }
            set { _mgcs = value; }
        }
        private string _mgcs;

        [DisplayName("02.搭接系数")]
        [Category("1、公共")]
        [Description("根据接头百分率,(25%=1.2,50%=1.4,100%=1.6)")]
        [DefaultValue(1.4f)]
        public float LapFactor
        {
            get { return _djxs; }
            set { _djxs = value; }
        }
        private float _djxs;


        [DefaultValue("小于16搭接,小于22单面焊,小于40套筒")]
        [Description("从左到右判断,满足左边选项就赋值。")]
        [Category("1、公共")]
        [DisplayName("03.接头型式")]
        public string JointType
        {
            get { return _jtxs; }
            set { _jtxs = value; }
        }
        private string _jtxs;

        [Category("1、公共")]
        [DisplayName("04.可栏选图层")]
        [Description("计算底筋、分段通长筋时，可栏选到的图层")]
        [DefaultValue("")]
        [Editor(typeof(PickupText), typeof(System.Drawing.Design.UITypeEditor))]
        public string SelectableLayers
        {
            get { return layerFilter; }
            set { layerFilter = value; }
        }
        /// <summary>
        /// Public as well as wrapped by SelectableLayers, so code can read or assign the layer
        /// filter string without going through the property.
        /// </summary>
        public string layerFilter;

        [DefaultValue(是否.否)]
        [DisplayName("05.按设置配筋")]
        [Category("1、公共")]
        [Description("如果为是,就不拾取配筋,按设置配筋数据。")]
        public 是否 PlaceByConfig
        {
            // Reading this property also refreshes PlaceByConfigFlag. Setting it leaves the flag
            // unchanged until the next read.
            get {
                if (_aszpj == 是否.是)
                    PlaceByConfigFlag = true;
                else
                    PlaceByConfigFlag = false;
                return _aszpj; 
            }
            set { _aszpj = value; }
        }
        private 是否 _aszpj = 是否.否;

        [Description("第一根钢筋与支座简的距离。")]
        [Category("1、公共")]
        [Editor(typeof(PropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [DefaultValue("50")]
        [DisplayName("06.布筋起点")]
        public string BarStartOffset
        {
            get { return _bjqd; }
            set { _bjqd = value; }
        }
        private string _bjqd;

        [Category("1、公共")]
        [Description("如果为是,拾取数据时,相同合并为一个编号。")]
        [DefaultValue(是否.是)]
        [DisplayName("07.相同合并")]
        public 是否 MergeIdentical
        {
            // The getter has the same side effect as the one above: it copies 是 or 否 into
            // MergeIdenticalFlag before returning the stored value.
            get
            {
                if (_xthb == 是否.是)
                    MergeIdenticalFlag = true;
                else
                    MergeIdenticalFlag = false;
                return _xthb;
            }
            set { _xthb = value; }
        }
        private 是否 _xthb = 是否.是;
        
        
        [Description("对非正交的支座线,计算负筋或通长筋需设置为是。")]
        [Category("1、公共")]
        [DefaultValue(是否.否)]
        [DisplayName("08.非正交板")]
        public 是否 NonOrthogonalSlab
        {
            get {
                if (_fzjb == 是否.是)
                    NonOrthogonalSlabFlag = true;
                else
                    NonOrthogonalSlabFlag = false;
                return _fzjb; 
            }
            set { _fzjb = value; }
        }
        private 是否 _fzjb = 是否.否;

        [DisplayName("09.删除标注尺寸")]
        [Category("1、公共")]
        [DefaultValue(是否.否)]
        [Description("设置为是,拾取板筋或负筋的时候删除钢筋线和标注。")]
        public 是否 DeleteDimensions
        {
            // Updates DeleteDimensionsFlag on every read, so a caller that checks the flag must
            // read DeleteDimensions first after a change.
            get {
                if (_scbzcc == 是否.是)
                    DeleteDimensionsFlag = true;
                else
                    DeleteDimensionsFlag = false;
                    
                return _scbzcc; 
            }
            set { _scbzcc = value; }
        }
        private 是否 _scbzcc = 是否.否;

        [Category("1、公共")]
        [DefaultValue("10d")]
        [DisplayName("10.单面焊接头长度")]
        [Description("")]
        public string SingleSideJointLength
        {
            get { return _dmhjtcd; }
            set { _dmhjtcd = value; }
        }
        /// <summary>
        /// The backing field carries the same value as the constructor and the DefaultValue
        /// attribute, so all three agree.
        /// </summary>
        private string _dmhjtcd = "10d";


        [Description("拾取配筋时调用的,编号对应配筋")]
        [Category("1、公共")]
        [DisplayName("11.自定义编号")]
        public string[] CustomCodes
        {
            // On each read it rebuilds has_zdybh from the _zdybh entries and returns the array,
            // which this loop may have changed. Every step sits inside a catch-all, so a read
            // never throws. If an entry fails partway, the entries before it stay in the new table
            // and the entries after it are skipped.
            get {
                try
                {
                    if (_zdybh != null)
                    {
                        // A new table is made on every read, so old keys do not carry over. The
                        // loop runs only when _zdybh is non-null; otherwise the existing table is
                        // left as it is.
                        has_zdybh = new System.Collections.Hashtable();
                        string[] sa;
                        for (int i = 0; i < _zdybh.Length; i++)
                        {
                            // Finds the first of the listed separator characters, whichever comes
                            // first in the entry.
                            int c = _zdybh[i].IndexOfAny(new char[] { ' ', ' ', ':' });
                            if (c > -1)
                            {
                                // Replaces every occurrence of that separator character with a
                                // plain space and writes the result back into _zdybh, so the
                                // stored entry itself changes. Example: "A1:C8@200" becomes "A1
                                // C8@200".
                                _zdybh[i] = _zdybh[i].Replace(_zdybh[i].Substring(c, 1), " ");
                            }
                            // Splitting on single spaces means runs of several spaces produce
                            // empty parts. An entry with no separator gives a single part, so
                            // sa[1] throws and the catch ends the loop.
                            sa = _zdybh[i].Split(' ');
                            // The key is the first part. The value is the second part, plus a
                            // comma and the third part when there is one. Example: "A1 C8@200
                            // 1500" maps "A1" to "C8@200,1500". A repeated key makes Hashtable.Add
                            // throw, which also ends the loop through the catch.
                            has_zdybh.Add(sa[0].Trim(), sa[1].Trim() + (sa.Length > 2 ? ","+sa[2] : ""));
                        }
                    }
                }catch{}
                return _zdybh; 
            }

            set { _zdybh = value; }
        }
        /// <summary>
        /// Null until assigned, because neither the constructor nor an initializer sets it; the
        /// getter then skips the rebuild.
        /// </summary>
        private string[] _zdybh;
        public bool PlaceByConfigFlag;
        public bool MergeIdenticalFlag;
        public bool NonOrthogonalSlabFlag;
        public bool DeleteDimensionsFlag;
        /// <summary>
        /// The lookup filled by the CustomCodes getter, keyed by code with a string value built
        /// from the second and third parts of each entry.
        /// </summary>
        public Hashtable has_zdybh;

        #region 底筋属性

        [Description("")]
        [DisplayName("01.未注明板底筋")]
        [Category("2、底筋")]
        [DefaultValue("C6@200")]
        public string UnmarkedBottomBar
        {
            get { return _bdj; }
            set { _bdj = value; }
        }
        private string _bdj;

        [Description("伸入支座的长度,W表示支座宽")]
        [Category("2、底筋")]
        [DisplayName("02.伸入支座长度")]
        [Editor(typeof(PropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [DefaultValue("W/2+25")]
        public string SupportEmbedLength
        {
            get { return _srzzcd; }
            set { _srzzcd = value; }
        }
        private string _srzzcd;

        [Description("为下料减少尺寸种类,可以设置10-100之间")]
        [DefaultValue(50)]
        [DisplayName("03.板筋长度取整")]
        [Category("2、底筋")]
        public int BottomBarRounding
        {
            // An out-of-range value is replaced with 50 and stored back when read; the bounds are
            // inclusive. Example: 5 or 150 reads as 50, while 10 and 100 are kept. The setter
            // accepts any value, so the correction happens only when the property is read.
            get {
                if (_bjcdqz < 10 || _bjcdqz > 100)
                    _bjcdqz = 50;
                return _bjcdqz; 
            }
            set { _bjcdqz = value; }
        }
        private int _bjcdqz = 50;

        [Category("2、底筋")]
        [Description("排布图是否画钢筋线。")]
        [DefaultValue(是否.是)]
        [DisplayName("04.底筋画线")]
        public 是否 DrawBottomLines
        {
            get {
                // Keeps DrawBottomLinesFlag in step with _fxbhx, but only when this getter runs.
                if (_fxbhx == 是否.是)
                    DrawBottomLinesFlag = true;
                else
                    DrawBottomLinesFlag = false;
                return _fxbhx; 
            }
            set { _fxbhx = value; }
        }
        private 是否 _fxbhx = 是否.是;


        [Description("栏选不了的可以设置为是,用量取尺寸的方式。")]
        [DefaultValue(是否.否)]
        [Category("2、底筋")]
        [DisplayName("05.量取长度")]
        public 是否 MeasureLength
        {
            get {
                if (_lqcc == 是否.是)
                    MeasureLengthFlag = true;
                else
                    MeasureLengthFlag = false;
                return _lqcc; 
            }
            set { _lqcc = value; }
        }
        private 是否 _lqcc = 是否.否;


        [Category("2、底筋")]
        [Description("设置为是时量取4点自动结束,减少右键的使用。")]
        [DefaultValue(是否.否)]
        [DisplayName("06.量取长度_4点")]
        public 是否 MeasureLengthFourPoints
        {
            get { 
                // Same mirroring pattern as the other switches, here for
                // MeasureLengthFourPointsFlag.
                if (_lqcc_4d == 是否.是) 
                    MeasureLengthFourPointsFlag = true; 
                else 
                    MeasureLengthFourPointsFlag = false; 
                return _lqcc_4d;
            }
            set { _lqcc_4d = value; }
        }
        private 是否 _lqcc_4d = 是否.否;

        /// <summary>
        /// Public mirrors for the bottom-bar switches; each is only as fresh as the last read of
        /// its property.
        /// </summary>
        public bool DrawBottomLinesFlag;
        public bool MeasureLengthFlag;
        public bool MeasureLengthFourPointsFlag;

        #endregion


        #region 负筋属性
        [Category("3、负筋")]
        [Description("")]
        [DefaultValue("C8@200")]
        [DisplayName("01.未注明负筋")]
        public string UnmarkedNegativeBar
        {
            get { return _bfj; }
            set { _bfj = value; }
        }
        private string _bfj = "C8@200";

        [Category("3、负筋")]
        [Description("设为True拾取负筋两端的板厚数据")]
        [DefaultValue(是否.否)]
        [DisplayName("02.拾取板厚")]
        public 是否 PickSlabThickness
        {
            get {
                // Refreshes PickSlabThicknessFlag on read.
                if (_sqbh == 是否.是)
                    PickSlabThicknessFlag = true;
                else
                    PickSlabThicknessFlag = false; 
                return _sqbh;
            }
            set { _sqbh = value; }
        }
        private 是否 _sqbh = 是否.否;

        [Category("3、负筋")]
        [DisplayName("03.边跨弯15d")]
        [Description("在梁的一端会按15d弯折,只有栏选才起作用")]
        [DefaultValue(是否.是)]
        public 是否 SpanHook15d
        {
            get {
                if (_bkw15d == 是否.是)
                    SpanHook15dFlag = true;
                else
                    SpanHook15dFlag = false;
                return _bkw15d; 
            }
            set { _bkw15d = value; }
        }
        private 是否 _bkw15d = 是否.是;

        [Category("3、负筋")]
        [Description("设为是,可以多次量取布筋范围,并在量取过的画线标记")]
        [DefaultValue(是否.是)]
        [DisplayName("04.布筋范围画线")]
        public 是否 DrawSpanRange
        {
            get {
                if (_bjfwhx == 是否.是)
                    DrawSpanRangeFlag = true;
                else
                    DrawSpanRangeFlag = false;
                return _bjfwhx; 
            }
            set { _bjfwhx = value; }
        }
        private 是否 _bjfwhx = 是否.是;

        [Description("设为是,用量取尺寸的方式,不会画负筋线")]
        [Category("3、负筋")]
        [DefaultValue(是否.否)]
        [DisplayName("05.量取负筋长度")]
        public 是否 MeasureNegativeLength
        {
            get
            {
                if (_lqfjcd == 是否.是)
                    MeasureNegativeLengthFlag = true;
                else
                    MeasureNegativeLengthFlag = false;
                return _lqfjcd;
            }
            set { _lqfjcd = value; }
        }
        private 是否 _lqfjcd = 是否.否;

        [Category("3、负筋")]
        [DisplayName("06.未注明配筋标注")]
        [Description("设为是,栏选的时,没标注配筋的就自动加上")]
        [DefaultValue(是否.是)]
        public 是否 AutoMarkUnmarked
        {
            get {
                if (_wzmpjbz == 是否.是)
                    AutoMarkUnmarkedFlag = true;
                else
                    AutoMarkUnmarkedFlag = false;
                return _wzmpjbz;
            }
            set { _wzmpjbz = value; }
        }
        private 是否 _wzmpjbz = 是否.是;

        /// <summary>
        /// Public mirrors for the negative-bar switches; each is written by its property's getter
        /// and by the constructor.
        /// </summary>
        public bool PickSlabThicknessFlag;
        public bool SpanHook15dFlag;
        public bool DrawSpanRangeFlag;
        public bool MeasureNegativeLengthFlag;
        public bool AutoMarkUnmarkedFlag;

        /// <summary>
        /// The backing field starts at 20, and the constructor also assigns 20.
        /// </summary>
        [Description("板厚减去本设置值,即为弯勾长度")]
        [Category("3、负筋")]
        [DisplayName("07.负筋弯勾扣减")]
        [DefaultValue(30)]
        public int NegativeHookDeduction
        {
            get { return _fjwgkj; }
            set { _fjwgkj = value; }
        }
        private int _fjwgkj = 20;

        [DisplayName("08.负筋长度取整")]
        [Description("为下料减少尺寸种类,可以设置10-200之间")]
        [DefaultValue(100)]
        [Category("3、负筋")]
        public int NegativeLengthRounding
        {
            get { 
                // The accepted range is 10 to 200 inclusive; anything outside it is replaced with
                // 100 and stored back when read. Example: 250 reads as 100.
                if (_fjcdqz < 10 || _fjcdqz > 200)
                    _fjcdqz = 100;
                return _fjcdqz;
            }
            set { _fjcdqz = value; }
        }
        private int _fjcdqz = 100;

        [Category("3、负筋")]
        [DefaultValue(500)]
        [Description("没有注明尺寸的负筋,按此长度计算")]
        [DisplayName("09.未注明负筋长度")]
        public int UnmarkedNegativeLength
        {
            get { return _wzmfjcd; }
            set { _wzmfjcd = value; }
        }
        private int _wzmfjcd = 500;

        [Category("3、负筋")]
        [DisplayName("10.未注明板厚")]
        [DefaultValue(120)]
        [Description("如果不拾取板厚就以此板厚计算")]
        public int UnmarkedSlabThickness
        {
            get { return _wzmbh; }
            set { _wzmbh = value; }
        }
        private int _wzmbh = 120;

        [Category("3、负筋")]
        [Description("根据图纸说明选项")]
        [DefaultValue(负筋标注选项.到支座边)]
        [DisplayName("11.边支座标注方式")]
        public 负筋标注选项 EdgeSupportMarking
        {
            get { return _bzzbzfs; }
            set { _bzzbzfs = value; }
        }
        private 负筋标注选项 _bzzbzfs = 负筋标注选项.到支座边;

        [DefaultValue(负筋标注选项.到支座边)]
        [DisplayName("12.中支座标注方式")]
        [Description("根据图纸说明选项")]
        [Category("3、负筋")]
        public 负筋标注选项 MiddleSupportMarking
        {
            get { return _zzzbzfs; }
            set { _zzzbzfs = value; }
        }
        private 负筋标注选项 _zzzbzfs = 负筋标注选项.到支座边;

        /// <summary>
        /// Choices for how negative-bar lengths are marked, used by EdgeSupportMarking and
        /// MiddleSupportMarking; both default to 到支座边.
        /// </summary>
        public enum 负筋标注选项
        {
            到支座中,
            到支座边,
            钢筋长度,
            钢筋长度扣保护层
        }
        
        #endregion

        #region 分布筋

        [Description("")]
        [DisplayName("01.未注明分布筋")]
        [DefaultValue("C6@200")]
        [Category("4、分布筋")]
        public string UnmarkedDistributionBar
        {
            get { return _fbj; }
            set { _fbj = value; }
        }
        private string _fbj = "C6@200";


        [Description("与负筋搭接长度,图集为150")]
        [Category("4、分布筋")]
        [DisplayName("02.分布筋搭接")]
        [DefaultValue(150)]
        public int DistributionLapLength
        {
            get { return _fbjdj; }
            set { _fbjdj = value; }
        }
        private int _fbjdj = 150;

        [Category("4、分布筋")]
        [DisplayName("03.分布筋长度取整")]
        [Description("为下料减少尺寸种类,可以设置10-500之间")]
        [DefaultValue(100)]
        public int DistributionLengthRounding
        {
            get { 
                // The accepted range is 10 to 500 inclusive. A value outside it is reset to 50,
                // not to the constructor's 250. Example: 600 reads as 50, while 250 is returned
                // unchanged.
                if (_fbjcdqz < 10 || _fbjcdqz > 500)
                    _fbjcdqz = 50;
                return _fbjcdqz; 
            }
            set { _fbjcdqz = value; }
        }
        private int _fbjcdqz = 250;



        [DisplayName("04.分布筋弯勾")]
        [Description("一级钢是否弯勾,设置为是有弯勾")]
        [Category("4、分布筋")]
        [DefaultValue(是否.否)]
        public 是否 DistributionHook
        {
            get
            {
                // Refreshes DistributionHookFlag on read.
                if (_fbjwg == 是否.是)
                    DistributionHookFlag = true;
                else
                    DistributionHookFlag = false;
                return _fbjwg;
            }
            set { _fbjwg = value; }
        }
        private 是否 _fbjwg = 是否.否;
        public bool DistributionHookFlag;


        #endregion

        #region 温度筋
        [Description("")]
        [DisplayName("01.未注明温度筋")]
        [DefaultValue("C8@200")]
        [Category("5、温度筋")]
        public string UnmarkedTemperatureBar
        {
            get { return _wdj; }
            set { _wdj = value; }
        }
        private string _wdj = "C8@200";

        [Description("与负筋搭接长度")]
        [DisplayName("02.温度筋搭接长度")]
        [DefaultValue(300)]
        [Category("5、温度筋")]
        public int TemperatureLapLength
        {
            get { return _wdjdj; }
            set { _wdjdj = value; }
        }
        private int _wdjdj = 300;

        [Category("5、温度筋")]
        [DisplayName("03.温度筋长度取整")]
        [DefaultValue(100)]
        [Description("为下料减少尺寸种类,可以设置10-500之间")]
        public int TemperatureLengthRounding
        {
            get
            {
                // The accepted range is 10 to 500 inclusive; anything outside it is reset to 50
                // when read. Example: 5 reads as 50.
                if (_wdjcdqz < 10 || _wdjcdqz > 500)
                    _wdjcdqz = 50;
                return _wdjcdqz;
            }
            set { _wdjcdqz = value; }
        }
        private int _wdjcdqz = 100;
        #endregion

        #region 通常筋
        [DefaultValue("C10@150")]
        [DisplayName("01.未注明通长筋")]
        [Category("6、通长筋")]
        [Description("")]
        public string UnmarkedThroughBar
        {
            get { return _tcj; }
            set { _tcj = value; }
        }
        private string _tcj = "C10@150";
        /// <summary>
        /// A string copy of the BottomOrTopBar choice, written by that property's getter; for
        /// example 底筋4 gives "底筋4".
        /// </summary>
        public string BarPosition = "面筋";

        
        [DisplayName("02.底筋或面筋")]
        [DefaultValue(底面筋选项.面筋)]
        [Description("根据此选项画出底筋或面筋")]
        [Category("6、通长筋")]
        public 底面筋选项 BottomOrTopBar
        {
            get { 
                // Refreshes BarPosition with the enum member's name each time the property is
                // read, so setting the property alone does not change BarPosition.
                BarPosition = _dmj.ToString();
                return _dmj; 
            }
            set { _dmj = value; }
        }
        private 底面筋选项 _dmj = 底面筋选项.面筋;

        /// <summary>
        /// A single string that, per its Description, may hold two comma-separated values; parsing
        /// is left to the code that reads it.
        /// </summary>
        [DefaultValue("15d")]
        [Category("6、通长筋")]
        [Description("两端弯勾长度,可以输入两个不同的值,用逗号分隔")]
        [DisplayName("03.两端弯折")]
        public string EndHookLength
        {
            get { return _ldw; }
            set { _ldw = value; }
        }
        private string _ldw = "15d";

        /// <summary>
        /// Stored as a string so it can carry two comma-separated values, or a negative one;
        /// nothing here parses it.
        /// </summary>
        [Category("6、通长筋")]
        [DefaultValue("50")]
        [Description("到边扣减长度,可以输入两个不同的值,用逗号分隔,可以输入负数")]
        [DisplayName("04.到边扣减")]
        public string EdgeDeduction
        {
            get { return _dbkj; }
            set { _dbkj = value; }
        }
        private string _dbkj = "50";

        /// <summary>
        /// The factor starts at 1.0, so lengths are unchanged until a different ratio is entered.
        /// </summary>
        [Description("计算斜坡板用的,是斜边和投影长度比")]
        [Editor(typeof(PickupText), typeof(System.Drawing.Design.UITypeEditor))]
        [Category("6、通长筋")]
        [DisplayName("05.X比例")]
        [DefaultValue(1.0f)]
        public float XRatio
        {
            get { return _xbl; }
            set { _xbl = value; }
        }
        private float _xbl = 1.0f;


        [Category("6、通长筋")]
        [Description("计算斜坡板用的,是斜边和投影长度比")]
        [DefaultValue(1.0f)]
        [DisplayName("06.Y比例")]
        [Editor(typeof(PickupText), typeof(System.Drawing.Design.UITypeEditor))]
        public float YRatio
        {
            get { return _ybl; }
            set { _ybl = value; }
        }
        private float _ybl = 1.0f;

        /// <summary>
        /// A length tolerance compared against differences between segment data when several
        /// segments are picked; the default is 50.
        /// </summary>
        [DisplayName("07.缩尺合并")]
        [Category("6、通长筋")]
        [DefaultValue(50)]
        [Description("多线段拾取时用,相差小于此数据就和前一个数据合并")]
        public int SegmentMergeTolerance
        {
            get { return _schb; }
            set { _schb = value; }
        }
        private int _schb = 50;
        #endregion

        #region 分段通长筋
        [DefaultValue("C12@200")]
        [DisplayName("01.分段通长筋配筋")]
        [Category("7、分段通长筋")]
        [Description("")]
        public string SegmentedThroughBar
        {
            get { return _fdtcj; }
            set { _fdtcj = value; }
        }
        private string _fdtcj = "C12@200";


        /// <summary>
        /// The options array is null unless assigned, because the constructor does not set it.
        /// </summary>
        [Description("两端扣减的下拉框中显示的内容。")]
        [DisplayName("02.两端扣减选项")]
        [Category("7、分段通长筋")]
        public string[] EndDeductionOptions
        {
            get { return _ldkj; }
            set { _ldkj = value; }
        }
        private string[] _ldkj;


        #endregion




        /// <summary>
        /// Choices for BottomOrTopBar; their member names also become the BarPosition text.
        /// </summary>
        public enum 底面筋选项
        {
            面筋,
            底筋,
            底筋4,
        }





        /// <summary>
        /// These plain public fields have no grid attributes, so they are not exposed through the
        /// grid's property descriptors; the constructor assigns each of them again with the same
        /// values.
        /// </summary>
        public string LeftBendType = "0";
        public string RightBendType = "0";
        public string JointZone = "两端各扣1/3";
        public string RebarInfo = "通长面筋应贯通热轧带肋钢筋接头设置在跨中1/3跨度范围内";
        /// <summary>
        /// Integer length settings for the segmented through-bar layout. Their values are set here
        /// and in the constructor, and their use is left to the code that reads them.
        /// </summary>
        public int StartLength1 = 9000;
        public int StartLength2 = 6000;
        public int ExtendLength1 = 12000;
        public int ExtendLength2 = 9000;
        public int LengthRounding = 500;
        public int ReferenceLength = 1000;
        public int SeismicGrade = 3;
        public int SpacingGap = 500;
        public string BeginOffset = "D";
        public string SupportLeftData = "";
        public string SupportRightData = "";
        /// <summary>
        /// An integer mode selector that starts at 1; nothing here checks its range.
        /// </summary>
        public int PickMode = 1;
        
    }
}
