/*
 * Takes a snapshot of the global LiangGC.setting values in an object whose public fields are all
 * marked as XML attributes for XmlSerializer. The parameterless constructor copies each field
 * across one by one. XmlSerializer also calls that constructor before reading a document, so
 * attributes missing from the XML keep the values current in LiangGC.setting. Either way,
 * LiangGC.setting must be non-null whenever an instance is made.
 */
using Seltetix;
using System.Xml.Serialization;

namespace Code
{
    public class SaveLSettingData
    {
        /// <summary>
        /// Every field carries XmlAttribute, so XmlSerializer writes each one as an attribute of
        /// the element rather than as a child element.
        /// </summary>
        [XmlAttribute]
        public int sz;
        [XmlAttribute]
        public int lsl;
        [XmlAttribute]
        public int[] lae_zq;
        [XmlAttribute]
        public int[] lae_lb;
        [XmlAttribute]
        public string lae_kzt1;
        [XmlAttribute]
        public string lae_kzt2;
        [XmlAttribute]
        public bool isDijintongchang;
        /// <summary>
        /// Many settings are held as strings and copied as they are, with no parsing or checks in
        /// this class.
        /// </summary>
        [XmlAttribute]
        public string jialijinLen;
        [XmlAttribute]
        public string top_KL_LL_wangou;
        [XmlAttribute]
        public string top_WKL_wangou;
        [XmlAttribute]
        public string top_KZL_wangou;
        [XmlAttribute]
        public string top_tiaoliang_wangou;
        [XmlAttribute]
        public int tiaoliang_type;
        [XmlAttribute]
        public string yanshenLen_1;
        [XmlAttribute]
        public string yanshenLen_2;
        [XmlAttribute]
        public string yanshenLen_n;
        [XmlAttribute]
        public string bottom_KL_LL_wangou;
        [XmlAttribute]
        public string bottom_L_JZL_wangou;
        [XmlAttribute]
        public bool bottom_L_wangou_135;
        [XmlAttribute]
        public string bottom_L_JZL_maogu;
        [XmlAttribute]
        public string bottom_tiaoliang_maogu;
        [XmlAttribute]
        public string yaojin_table;
        [XmlAttribute]
        public bool yaojin_LL_600;
        [XmlAttribute]
        public string gujin_width;
        [XmlAttribute]
        public string gujin_height;
        [XmlAttribute]
        public string gujin_danzhi_len;
        [XmlAttribute]
        public string gujin_lagou_len;
        [XmlAttribute]
        public int neiguJunfen;
        [XmlAttribute]
        public int[] neigu_quzhengmo2;
        [XmlAttribute]
        public int neigu_widthadd;

        #region 基础梁集中标注相关的数据
        /// <summary>
        /// A new field here needs both its declaration and a copy line in the constructor. Without
        /// the copy line it is saved with its default value.
        /// </summary>
        [XmlAttribute]
        public string yanshenLen_jcl_1;
        [XmlAttribute]
        public string yanshenLen_jcl_2;
        [XmlAttribute]
        public string yanshenLen_jcl_n;
        [XmlAttribute]
        public string wangou_t_jl;
        [XmlAttribute]
        public string wangou_t_jcl;
        [XmlAttribute]
        public string wangou_t_ctl;
        [XmlAttribute]
        public string wangou_t_tl;
        [XmlAttribute]
        public string wangou_b_jl;
        [XmlAttribute]
        public string wangou_b_jcl;
        [XmlAttribute]
        public string wangou_b_ctl;
        [XmlAttribute]
        public string wangou_b_tl;
        /// <summary>
        /// 集中标注，是否是低平梁
        /// </summary>
        [XmlAttribute]
        public bool jcl_isDiPing;
        /// <summary>
        /// 是否是基础梁
        /// </summary>
        [XmlAttribute]
        public bool isJichuliang;
        #endregion
        [XmlAttribute]
        public BeamStyle LType;


        /// <summary>
        /// Copies each field from the same-named member of LiangGC.setting, so the saved values are
        /// those the settings held at construction time. Later edits to the settings are not
        /// reflected, except through the shared arrays.
        /// </summary>
        public SaveLSettingData()
        {
            sz = LiangGC.setting.sz;
            lsl = LiangGC.setting.lsl;
            // Arrays are copied as references, so the snapshot and LiangGC.setting share the same
            // elements until one side assigns a new array.
            lae_zq = LiangGC.setting.lae_zq;
            lae_lb = LiangGC.setting.lae_lb;
            lae_kzt1 = LiangGC.setting.lae_kzt1;
            lae_kzt2 = LiangGC.setting.lae_kzt2;
            isDijintongchang = LiangGC.setting.isDijintongchang;
            jialijinLen = LiangGC.setting.jialijinLen;
            top_KL_LL_wangou = LiangGC.setting.top_KL_LL_wangou;
            top_WKL_wangou = LiangGC.setting.top_WKL_wangou;
            top_KZL_wangou = LiangGC.setting.top_KZL_wangou;
            top_tiaoliang_wangou = LiangGC.setting.top_tiaoliang_wangou;
            tiaoliang_type = LiangGC.setting.tiaoliang_type;
            yanshenLen_1 = LiangGC.setting.yanshenLen_1;
            yanshenLen_2 = LiangGC.setting.yanshenLen_2;
            yanshenLen_n = LiangGC.setting.yanshenLen_n;
            bottom_KL_LL_wangou = LiangGC.setting.bottom_KL_LL_wangou;
            bottom_L_JZL_wangou = LiangGC.setting.bottom_L_JZL_wangou;
            bottom_L_wangou_135 = LiangGC.setting.bottom_L_wangou_135;
            bottom_L_JZL_maogu = LiangGC.setting.bottom_L_JZL_maogu;
            bottom_tiaoliang_maogu = LiangGC.setting.bottom_tiaoliang_maogu;
            yaojin_table = LiangGC.setting.yaojin_table;
            yaojin_LL_600 = LiangGC.setting.yaojin_LL_600;
            gujin_width = LiangGC.setting.gujin_width;
            gujin_height = LiangGC.setting.gujin_height;
            gujin_danzhi_len = LiangGC.setting.gujin_danzhi_len;
            gujin_lagou_len = LiangGC.setting.gujin_lagou_len;
            neiguJunfen = LiangGC.setting.neiguJunfen;
            neigu_quzhengmo2 = LiangGC.setting.neigu_quzhengmo2;
            neigu_widthadd = LiangGC.setting.neigu_widthadd;
            yanshenLen_jcl_1 = LiangGC.setting.yanshenLen_jcl_1;
            yanshenLen_jcl_2 = LiangGC.setting.yanshenLen_jcl_2;
            yanshenLen_jcl_n = LiangGC.setting.yanshenLen_jcl_n;
            wangou_t_jl = LiangGC.setting.wangou_t_jl;
            wangou_t_jcl = LiangGC.setting.wangou_t_jcl;
            wangou_t_ctl = LiangGC.setting.wangou_t_ctl;
            wangou_t_tl = LiangGC.setting.wangou_t_tl;
            wangou_b_jl = LiangGC.setting.wangou_b_jl;
            wangou_b_jcl = LiangGC.setting.wangou_b_jcl;
            wangou_b_ctl = LiangGC.setting.wangou_b_ctl;
            wangou_b_tl = LiangGC.setting.wangou_b_tl;
            jcl_isDiPing = LiangGC.setting.jcl_isDiPing;
            isJichuliang = LiangGC.setting.isJichuliang;
            LType = LiangGC.setting.LType;
        }
    }
}
