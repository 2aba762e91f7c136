using System;

namespace Wall
{
    /// <summary>
    /// 保存墙体大样对应的钢筋设置
    /// </summary>
    [Serializable]
    public class TieBeamSetup
    {
        /// <summary>
        /// 保存对应的墙体大样文件名
        /// </summary>
        public string xm_bw;

        /// <summary>
        /// 抗震等级
        /// </summary>
        public int kzdj;

        /// <summary>
        /// 砼强度
        /// </summary>
        public string tqd;

        /// <summary>
        /// 构造边缘构件的配筋构造参数
        /// </summary>
        public string mgcs;

        /// <summary>
        /// 墙身的钢筋定尺下料尺寸
        /// </summary>
        public float djxs;

        /// <summary>
        /// 暗梁端支座负筋伸至对边后的构造参数
        /// </summary>
        public int mrbhc;

        /// <summary>
        /// 各孔洞上下暗梁伸至边梁或端柱后需要的弯折长度
        /// </summary>
        public int gjsxbhc;

        /// <summary>
        /// 各孔洞左右暗梁的弯折长度
        /// </summary>
        public int gjlcbhc;

        /// <summary>
        /// 非贯通暗梁左右自成长度的弯折长度
        /// </summary>
        public int zjldbhc;

        /// <summary>
        /// 拉接筋的弯折长度
        /// </summary>
        public int lgbhc;


        /// <summary>
        /// 是否需要分字母连接
        /// </summary>
        public bool fzjl;

        /// <summary>
        /// 是否按照端部扣筋配筋
        /// </summary>
        public bool dybh;

        /// <summary>
        /// 是否需要包含拉筋的数据
        /// </summary>
        public bool llhal;

        /// <summary>
        /// 拉筋的设置
        /// </summary>
        public string lg;

        /// <summary>
        /// 水平筋的设置
        /// </summary>
        public string wz;

        /// <summary>
        /// 冷拔箍筋的设置
        /// </summary>
        public string llbsj;

        /// <summary>
        /// Every field is set here, so a freshly created setup never carries a null string; the
        /// empty drawing name means no wall detail drawing is linked yet.
        /// </summary>
        public TieBeamSetup()
        {
            xm_bw = "";                // 对应的墙体大样

            // The seismic grade is kept as an integer, while the concrete strength is kept as its
            // grade text.
            kzdj = 3;                // 抗震等级
            tqd = "C30";             // 砼强度
            mgcs = "30";             // 剪力墙边缘构件配筋构造参数
            // Stored as a float, unlike the integer bend lengths below, so the cutting length can
            // hold fractional values.
            djxs = 1.4f;             // 墙身的钢筋定尺下料尺寸

            //  详细数据
            mrbhc = 25;              // 端支座负筋伸至边梁底后的构造参数
            gjsxbhc = 25;            // 各孔洞上下暗梁伸至边梁或端柱后需要的弯折长度
            gjlcbhc = 25;            // 各孔洞左右暗梁的弯折长度
            zjldbhc = 50;            // 非贯通暗梁左右自成长度的弯折长度
            lgbhc = 15;              // 拉接筋的弯折长度

            // These flags default to off, while tie data is included by default.
            fzjl = false;            // 是否需要分字母连接
            dybh = false;            // 是否按照端部扣筋配筋
            llhal = true;            // 是否需要拉接筋数据
            // The tie and horizontal-bar settings are single strings with parts separated by '@'
            // and '^', so any reader of them must split on those same characters.
            lg = "A6@空格宽@分布^1755^20";               // 拉筋配筋
            wz = "E12@腋宽@1755";              // 水平筋配筋

            llbsj = "A8@300";                   // 冷拔箍筋的设置
        }
    }
}
