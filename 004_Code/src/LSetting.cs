/*
 * Holds one set of beam-processing settings as public fields, most of them written as XML
 * attributes. The constructor sets every default. XiuGai overwrites a fixed subset of fields from
 * a SaveLSettingData object. Copy builds a new object from the constructor defaults, then copies
 * most fields from another LSetting, and calls XiuGai last so that the saveData values win.
 * WriteXML and Readxml_auto turn an object into UTF-8 XML text and back with matching serializer
 * setups. Both show any exception in a message box instead of throwing. Many length rules are kept
 * as formula text and are never evaluated in this class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Windows.Forms;
using Seltetix;

namespace Code
{
    /// <summary>
    /// 梁加工配置
    /// </summary>
    [Serializable()]
    public class LSetting
    {
        /// <summary>
        /// 水箍长度
        /// </summary>
        [XmlAttribute]
        public int sz;

        /// <summary>
        /// 令发梁窗口
        /// </summary>
        [XmlIgnore]
        public int lsl;

        /// <summary>
        /// 令发梁窗口 轴线
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int[] lae_zq;
        /// <summary>
        /// 令发梁窗口 梁宽
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int[] lae_lb;
        /// <summary>
        /// 令发梁窗口 跨宽度比对
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string lae_kzt1;
        /// <summary>
        /// 令发梁窗口 跨宽度比对
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string lae_kzt2;
        /// <summary>
        /// 令发梁窗口 梁锚预留伸直长度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string lae_qz_fujia;

        /// <summary>
        /// 箍筋加密区抗震锚固长度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string gujinJiamiLen;

        /// <summary>
        /// 搭接长度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string dajieLen;
        /// <summary>
        /// 单面焊长度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string danmianhanLen;
        /// <summary>
        /// 双面焊长度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string shuangmianhanLen;
        /// <summary>
        /// 对焊长度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string duihanLen;

        /// <summary>
        /// 套筒长度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string taotongLen;

        /// <summary>
        /// 加密区间隔长度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string jialijinLen;

        /// <summary>
        /// 腰筋主筋长度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int zhujin_zhizuo;
        /// <summary>
        /// 腰筋主筋保护层
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string zhujin_baohuceng1;
        /// <summary>
        /// 梁衫保护层
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string zhujin_baohuceng2;
        /// <summary>
        /// 梁衫保护层
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int tiaoliang_baohuceng;
        /// <summary>
        /// 通长钢筋和简支钢筋，是否要分跨全长布置
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool isYaojintongchang; // true-入料为通长筋 false-入料为每跨的钢筋

        /// <summary>
        /// 底筋通长
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool isDijintongchang; // true-入料为通长筋 false-入料为每跨的钢筋

        /// <summary>
        /// 接头分区
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool isJietouFenqu = false;

        /// <summary>
        /// true-梁支座宽度大于5d 支座处加密
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool iszhimaoOver5 = false;

        /// <summary>
        /// true -箍筋布置采用拨筋的方式布置箍筋，第1道箍筋左侧间距为梁保护层+25 超长区域才作拨筋处理,默认为false
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool isjclzhimao = false;

        /// <summary>
        /// 是否按54G901 1含4节点出筋 true  按0.6Lae伸入 false
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool gujin_TopLL = false;

        // 梁加工形式
        /// <summary>
        /// 梁加工形式 E/S/H
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public BeamStyle LType = BeamStyle.jinlin;

        /// <summary>
        /// 计算不排布
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool ceshi_NoPai = false;

        /// <summary>
        /// 加长筋左端延伸长度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string yanshenLen_jcl_1;

        /// <summary>
        /// 加长筋右端延伸长度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string yanshenLen_jcl_2;

        /// <summary>
        /// 加长筋跨内延伸长度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string yanshenLen_jcl_n;

        /// <summary>
        /// 通筋加长筋左端直锚长度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string wangou_t_jl;

        /// <summary>
        /// 通筋与加长筋之间连接长度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string wangou_t_jcl;

        /// <summary>
        /// 通筋侧直筋的伸长长度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string wangou_t_ctl;

        /// <summary>
        /// 通筋侧伸长钢筋长度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string wangou_t_tl;

        /// <summary>
        /// 底筋加长筋左端直锚长度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string wangou_b_jl;

        /// <summary>
        /// 底筋与加长筋之间连接长度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string wangou_b_jcl;

        /// <summary>
        /// 底筋侧直筋的伸长长度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string wangou_b_ctl;

        /// <summary>
        /// 底筋侧伸长钢筋长度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string wangou_b_tl;

        /// <summary>
        /// 加长筋是否地平定义
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool jcl_isDiPing;

        /// <summary>
        /// 顶部贯通筋 角筋长度 规则
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string top_KL_LL_wangou;
        /// <summary>
        /// 顶部贯通筋 中间钢筋长度 规则
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string top_WKL_wangou;
        /// <summary>
        /// 顶部贯通筋 中间钢筋长度 规则
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string top_KZL_wangou;
        /// <summary>
        /// 顶部贯通筋 中间钢筋长度 规则
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string top_tiaoliang_wangou;
        /// <summary>
        /// 顶部贯通筋 通长筋 高度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string top_height_0;
        /// <summary>
        /// 底部贯通筋 通长筋 高度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int bottom_height_0;
        /// <summary>
        /// 贯通筋 上 多排时排距
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int top_duopai_suojin;
        /// <summary>
        /// 调梁筋 画法 0-平行的 1-连到端线类型
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int tiaoliang_type;
        /// <summary>
        /// 左边筋延伸长度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string yanshenLen_1;
        /// <summary>
        /// 右边筋延伸长度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string yanshenLen_2;
        /// <summary>
        /// 跨内筋延伸长度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string yanshenLen_n;

        /// <summary>
        /// true- 边跨延伸宽度5d 默认为false
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool isLbianYanshen5 = false;
        /// <summary>
        /// 底部贯通筋 角筋长度 规则 5d
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string bottom_KL_LL_wangou;
        /// <summary>
        /// 底部贯通筋 中间钢筋长度 规则 L-JZL
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string bottom_L_JZL_wangou;
        /// <summary>
        /// 底部贯所筋 画法 偏移部分 180 or 135
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool bottom_L_wangou_135;
        /// <summary>
        /// 贯通筋 下 多排时排距
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int bottom_duopai_suojin;
        /// <summary>
        /// 底部筋 中间钢筋 长度 L-直锚长度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string bottom_L_JZL_maogu;
        /// <summary>
        /// 底部筋 调梁筋 直线段长度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string bottom_tiaoliang_maogu;
        /// <summary>
        /// 底部筋 中间钢筋 上翘长度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string bottom_peizhi;
        /// <summary>
        /// 底部筋 上翘长度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string bottom_shangpingLen;
        /// <summary>
        /// 底部筋 高度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string bottom_height;
        /// <summary>
        /// 底部排筋类型 0-高度上的筋左右同角度 路线上 1
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int bottom_jiaodutype;
        /// <summary>
        /// 端支座全部钢筋 Gmax = max(max(max(LaeG,LaeN),0.5dg + 15d),梁高-35)
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string yaojin_wangou;
        /// <summary>
        /// 贯 锚固长度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string yaojin_G_maogu;
        /// <summary>
        /// 扣 锚固长度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string yaojin_N_maogu;
        /// <summary>
        /// 贯 锚固长度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string yaojin_G_dajie;
        /// <summary>
        /// 扣 锚固长度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string yaojin_N_dajie;
        /// <summary>
        /// 扣 附板长度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string yaojin_fubanHeight;
        /// <summary>
        /// 腰筋 锚固条件
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string yaojin_yaojin;
        /// <summary>
        /// 腰筋 筋身配置
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string yaojin_banhou;

        /// <summary>
        /// 梁加工附图窗口 - 腰筋长度计算设置
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string yaojin_table;

        /// <summary>
        /// true-顶部贯通筋长度LL按600锚
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool yaojin_LL_600;

        /// <summary>
        /// 钢筋直径
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string gujin_width;
        /// <summary>
        /// 箍筋高度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string gujin_height;
        /// <summary>
        /// 箍筋弹钩单肢长度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string gujin_danzhi_len;
        /// <summary>
        /// 箍筋勾搭长度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string gujin_lagou_len;
        /// <summary>
        /// 内箍筋分区 1 - 主次内箍均分
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int neiguJunfen;
        /// <summary>
        /// 内箍筋 撇直长度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string lagou_zhijing;
        /// <summary>
        /// 加密区 拉筋、拉筋距钢筋边距 类型
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int gujinzj_zjbj;
        /// <summary>
        /// 内箍筋数量
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int[] neigu_quzhengmo2;
        /// <summary>
        /// 内箍筋 折减宽度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int neigu_widthadd;
        /// <summary>
        /// 掉筋筋数量
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string diaojin_num;
        /// <summary>
        /// 大节加固开始内箍处理间距 距跱箂贵 箍筋微调间距 兼容
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int dajiejiagu_jianju;
        /// <summary>
        /// 是否启用跨5d处理
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool Lgujin_5d;
        /// <summary>
        /// 梁加工附图窗口 - 箍筋、拉筋长度计算设置
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string gujin_table;

        /// <summary>
        /// 梁塞、原材、令发梁窗口
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string[] yuancai_table;

        /// <summary>
        /// 令发梁窗口 数据
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string LL_table;

        /// <summary>
        /// true - 材料表显示节点编制
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool shiqu_jzbz;
        /// <summary>
        /// true - 材料表显示长度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool shiqu_cc;
        /// <summary>
        /// true - 材料表显示首部延伸
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool shiqu_sbyw;
        /// <summary>
        /// true - 材料表显示尾部延伸
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool shiqu_xbyw;
        /// <summary>
        /// true - 材料表显示总延伸
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool shiqu_szyw;
        /// <summary>
        /// true - 材料表显示单件重量
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool shiqu_djwz;
        /// <summary>
        /// true - 材料表显示单件编准
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool shiqu_djbz;
        /// <summary>
        /// true - 显示生成语音 默认开启
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool isKaiqi_yuyin = true;

        /// <summary>
        /// 是否显示平法越跨文字
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool is_showKuaTxt = true;

        /// <summary>
        /// 加工界面是否使用半屏 默认0 不使用
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool isHalfScreen;

        /// <summary>
        /// 内箍筋间距
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int gjin_jianju;

        /// <summary>
        /// 梁配筋是否合筋
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool isHebing;

        /// <summary>
        /// 梁是否大样合并
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool isLiangMin;
        /// <summary>
        /// 生成CAD后是否最小化程序界面
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool isCADmin;

        /// <summary>
        /// 编号顺序 
        /// The order of the material-table sections, as OutLiaoBiaoClass.ToLiaoBiao reads it:
        /// names separated by ",": "支" top bars, "下" bottom, "右" right top, "四" all other bars.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string order;

        /// <summary>
        /// 令发梁左右同时整角
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool isZhengjiao;

        /// <summary>
        /// 时区颜色 0-黑色 1-红色
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int shiqu_color;

        /// <summary>
        /// 上筋为通长伸直的钢筋 可排布
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool shangjin_anpai = false;
        /// <summary>
        /// 烽火台 - 烟囱
        /// </summary>
        [System.Xml.Serialization.XmlElement(IsNullable = false)]
        public List<ZhouHao> zhouhaoHenXiang;
        /// <summary>
        /// 内箍筋 拉筋箍筋拆分间距
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int gjin_tongkuajianju = 1000;
        /// <summary>
        /// 加固筋 画实线 = false, 虚线 = true
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool drawline4 = false;
        /// <summary>
        /// 加固筋 实线 虚线 亮度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public byte line_light = 120;
        /// <summary>
        /// 内箍筋 扣间距  默认为2
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public double koujian90 = 2;
        /// <summary>
        /// 否打印详细信息
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool fansi = false;
        /// <summary>
        /// 是否启用腰筋分区
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool isfenqu = true;
        /// <summary>
        /// 是否启用基础梁
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool isJichuliang = false;
        /// <summary>
        /// 非0基础梁 集合
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string liangnames = "";
        /// <summary>
        /// 附图窗口 - 箍筋间距
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int fushitu_jiange;
        /// <summary>
        /// 附图窗口 - 稀疏系数
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public double fushitu_xiShu;
        /// <summary>
        /// 梁3d图上 第三视角 n度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int view_3d_angle=0;
        /// <summary>
        /// 愯m蛪兢鳿兦披瀡趠(毫米)
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public double mianjin_weiyi = 50.0;

        /// <summary>
        /// 计算钻心柱边缘箍筋
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool isCalDiantie = false;

        #region  钻心柱边缘箍筋 及 材料表换行

        /// <summary>
        /// s方向第一个箍筋与结构承载力间距
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int diantie_s_len1 = 300;

        /// <summary>
        /// s方向第二个箍筋与结构承载力间距
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int diantie_s_len2 = 1500;

        /// <summary>
        /// x方向第一个箍筋与结构承载力间距
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int diantie_x_len1 = 300;

        /// <summary>
        /// x方向第二个箍筋与结构承载力间距
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int diantie_x_len2 = 1500;

        /// <summary>
        /// 填写箍筋规格
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string diantie_guige = "A8";

        /// <summary>
        /// 填写计算长度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string diantie_length = "300,500,500,1000,1000";

        /// <summary>
        /// 根数限制---默认为  0，如果低于该值则拆分
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int diantie_genshuUp = 0;
        #endregion

        /// <summary>
        /// 将临时存储的配筋设置写入到真正值中
        /// </summary>
        /// <param name="saveData"></param>
        public void XiuGai(Code.SaveLSettingData saveData)
        {
            // Only the fields assigned below change; every other field keeps whatever value this
            // object already had, so this is a partial overwrite rather than a reset. A null
            // saveData throws NullReferenceException on this first read, before any field has been
            // changed.
            sz = saveData.sz;
            // lsl is marked XmlIgnore, so the value taken here lives only in memory. WriteXML
            // leaves it out, and an object rebuilt by Readxml_auto gets the constructor value 1
            // instead.
            lsl = saveData.lsl;
            // Plain assignment copies the array reference, not its elements. Afterwards this
            // object and saveData point at the same int array, so changing an element through
            // either one is seen through both.
            this.lae_zq = saveData.lae_zq;
            this.lae_lb = saveData.lae_lb;
            // lae_kzt1 and lae_kzt2 are copied as text with no parsing or range check here, so
            // whatever string saveData holds is stored unchanged.
            this.lae_kzt1 = saveData.lae_kzt1;
            this.lae_kzt2 = saveData.lae_kzt2;

            // Of the two full-length flags, only isDijintongchang is taken from saveData;
            // isYaojintongchang keeps its current value.
            this.isDijintongchang = saveData.isDijintongchang;
            this.jialijinLen = saveData.jialijinLen;
            // The four top-bar rule strings are replaced together. An empty string from saveData
            // is stored as empty, just like the constructor default for top_WKL_wangou and
            // top_tiaoliang_wangou.
            this.top_KL_LL_wangou = saveData.top_KL_LL_wangou;
            this.top_WKL_wangou = saveData.top_WKL_wangou;
            this.top_KZL_wangou = saveData.top_KZL_wangou;
            this.top_tiaoliang_wangou = saveData.top_tiaoliang_wangou;
            this.tiaoliang_type = saveData.tiaoliang_type;
            // The three extension formulas are replaced as text; none of them is checked or
            // evaluated at this point.
            this.yanshenLen_1 = saveData.yanshenLen_1;
            this.yanshenLen_2 = saveData.yanshenLen_2;
            this.yanshenLen_n = saveData.yanshenLen_n;
            // Copy also assigns yaojin_table and yaojin_LL_600 from its source object before
            // calling this method. Because this method runs afterwards, the saveData values are
            // the ones that end up in the copy.
            this.yaojin_table = saveData.yaojin_table;
            this.yaojin_LL_600 = saveData.yaojin_LL_600;
            this.bottom_KL_LL_wangou = saveData.bottom_KL_LL_wangou;
            this.bottom_L_JZL_wangou = saveData.bottom_L_JZL_wangou;
            // bottom_L_wangou_135 is likewise assigned in Copy first and then overwritten here
            // from saveData.
            this.bottom_L_wangou_135 = saveData.bottom_L_wangou_135;
            this.bottom_L_JZL_maogu = saveData.bottom_L_JZL_maogu;
            this.bottom_tiaoliang_maogu = saveData.bottom_tiaoliang_maogu;
            // The stirrup width, height and hook lengths arrive as strings such as "4.42" or
            // "1.9*d". They are stored unvalidated, so malformed text only shows up later in
            // whatever code reads it.
            this.gujin_width = saveData.gujin_width;
            this.gujin_height = saveData.gujin_height;
            this.gujin_danzhi_len = saveData.gujin_danzhi_len;
            this.gujin_lagou_len = saveData.gujin_lagou_len;

            // neiguJunfen is an int taken verbatim; no range is enforced here.
            this.neiguJunfen = saveData.neiguJunfen;
            // Like lae_zq, this array is shared by reference with saveData once the assignment
            // runs.
            this.neigu_quzhengmo2 = saveData.neigu_quzhengmo2;
            this.neigu_widthadd = saveData.neigu_widthadd;
        }

        /// <summary>
        /// 复制一个梁配筋
        /// </summary>
        /// <param name="l"></param>
        /// <param name="saveData"></param>
        /// <returns></returns>
        public LSetting Copy(LSetting l,Code.SaveLSettingData saveData)
        {
            // lnew starts from the constructor defaults, takes the fields below from l, and then
            // the fields that XiuGai writes are taken from saveData.
            LSetting lnew = new LSetting();

            // Copy reads only from l and saveData and never from the instance it is called on, so
            // calling it on any LSetting gives the same result for the same arguments. A null l
            // throws NullReferenceException at this first read.
            lnew.gujinJiamiLen = l.gujinJiamiLen;
            // The joint-length strings (lap, single-side weld, double-side weld, butt weld,
            // sleeve) are copied as references to the same string values. That is harmless,
            // because strings cannot be changed in place.
            lnew.dajieLen = l.dajieLen;
            lnew.danmianhanLen = l.danmianhanLen;
            lnew.shuangmianhanLen = l.shuangmianhanLen;
            lnew.duihanLen = l.duihanLen;
            lnew.taotongLen = l.taotongLen;

            // The main-bar and cover fields are copied one for one from l; saveData has no say
            // over them.
            lnew.zhujin_zhizuo = l.zhujin_zhizuo;
            lnew.zhujin_baohuceng1 = l.zhujin_baohuceng1;
            lnew.zhujin_baohuceng2 = l.zhujin_baohuceng2;
            lnew.tiaoliang_baohuceng = l.tiaoliang_baohuceng;
            // isYaojintongchang comes from l, while isDijintongchang is set from saveData once
            // XiuGai runs.
            lnew.isYaojintongchang = l.isYaojintongchang;
            lnew.isJietouFenqu = l.isJietouFenqu;
            lnew.iszhimaoOver5 = l.iszhimaoOver5;
            lnew.isjclzhimao = l.isjclzhimao;
            // lae_qz_fujia is taken from l, but lae_zq, lae_lb, lae_kzt1 and lae_kzt2 come from
            // saveData through XiuGai. The lae_ group in the result can therefore mix sources.
            lnew.lae_qz_fujia = l.lae_qz_fujia;
            // top_height_0 is text and bottom_height_0 is an int; each keeps its own type when
            // copied.
            lnew.top_height_0 = l.top_height_0;
            lnew.bottom_height_0 = l.bottom_height_0;
            lnew.top_duopai_suojin = l.top_duopai_suojin;
            lnew.isLbianYanshen5 = l.isLbianYanshen5;
            lnew.bottom_duopai_suojin = l.bottom_duopai_suojin;
            // bottom_peizhi, bottom_shangpingLen and bottom_height come from l, whereas
            // bottom_L_JZL_maogu and bottom_tiaoliang_maogu come from saveData.
            lnew.bottom_peizhi = l.bottom_peizhi;
            lnew.bottom_shangpingLen = l.bottom_shangpingLen;
            lnew.bottom_height = l.bottom_height;
            lnew.bottom_jiaodutype = l.bottom_jiaodutype;
            lnew.bottom_L_wangou_135 = l.bottom_L_wangou_135;
            // The waist-bar anchorage and lap formula strings are all taken from l.
            lnew.yaojin_wangou = l.yaojin_wangou;
            lnew.yaojin_G_maogu = l.yaojin_G_maogu;
            lnew.yaojin_N_maogu = l.yaojin_N_maogu;
            lnew.yaojin_G_dajie = l.yaojin_G_dajie;
            lnew.yaojin_N_dajie = l.yaojin_N_dajie;
            lnew.yaojin_fubanHeight = l.yaojin_fubanHeight;
            lnew.yaojin_yaojin = l.yaojin_yaojin;
            lnew.yaojin_banhou = l.yaojin_banhou;
            // Example: if l.yaojin_table is "A" and saveData.yaojin_table is "B", this line sets
            // "A", XiuGai below replaces it with "B", and the returned object holds "B".
            lnew.yaojin_table = l.yaojin_table;
            lnew.yaojin_LL_600 = l.yaojin_LL_600;
            lnew.lagou_zhijing = l.lagou_zhijing;
            lnew.gujinzj_zjbj = l.gujinzj_zjbj;
            lnew.diaojin_num = l.diaojin_num;
            lnew.gujin_table = l.gujin_table;
            // Only the array reference is copied, so lnew and l share one yuancai_table array.
            // Writing lnew.yuancai_table[0] also changes l.yuancai_table[0].
            lnew.yuancai_table = l.yuancai_table;
            lnew.LL_table = l.LL_table;
            // The seven material-table display switches are copied as they are in l.
            lnew.shiqu_jzbz = l.shiqu_jzbz;
            lnew.shiqu_cc = l.shiqu_cc;
            lnew.shiqu_sbyw = l.shiqu_sbyw;
            lnew.shiqu_xbyw = l.shiqu_xbyw;
            lnew.shiqu_szyw = l.shiqu_szyw;
            lnew.shiqu_djwz = l.shiqu_djwz;
            lnew.shiqu_djbz = l.shiqu_djbz;
            // is_showKuaTxt is not copied here, so the new object keeps the constructor value true
            // even when l has false.
            lnew.isKaiqi_yuyin = l.isKaiqi_yuyin;
            lnew.isHalfScreen = l.isHalfScreen;
            lnew.gjin_jianju = l.gjin_jianju;
            lnew.isHebing = l.isHebing;
            lnew.isLiangMin = l.isLiangMin;
            lnew.isCADmin = l.isCADmin;
            // order is copied as the same comma-separated text; its format is not checked.
            lnew.order = l.order;
            lnew.isZhengjiao = l.isZhengjiao;
            lnew.shiqu_color = l.shiqu_color;
            lnew.drawline4 = l.drawline4;
            // line_light is a byte, so the copied value is always within 0 to 255.
            lnew.line_light = l.line_light;
            lnew.fansi = l.fansi;
            lnew.isfenqu = l.isfenqu;
            lnew.isJichuliang = l.isJichuliang;
            // liangnames is copied as a single string; an empty string stays empty.
            lnew.liangnames = l.liangnames;
            lnew.fushitu_jiange = l.fushitu_jiange;
            lnew.fushitu_xiShu = l.fushitu_xiShu;

            // The 3D view angle, the 50.0 default displacement and the isCalDiantie switch come
            // from l.
            lnew.view_3d_angle = l.view_3d_angle;
            lnew.mianjin_weiyi = l.mianjin_weiyi;
            lnew.isCalDiantie = l.isCalDiantie;

            #region 配筋设置钻心柱边缘筋

            // All seven diantie values are copied from l, so the copy keeps l's spacing, bar
            // specification and length list instead of the constructor defaults.
            lnew.diantie_s_len1 = l.diantie_s_len1;
            lnew.diantie_s_len2 = l.diantie_s_len2;
            lnew.diantie_x_len1 = l.diantie_x_len1;
            lnew.diantie_x_len2 = l.diantie_x_len2;
            lnew.diantie_guige = l.diantie_guige;
            lnew.diantie_length = l.diantie_length;
            lnew.diantie_genshuUp = l.diantie_genshuUp;

            #endregion

            // The returned object gets the saveData fields on top of the copied values.
            lnew.XiuGai(saveData);
            // Fields that are neither copied above nor written by XiuGai keep their constructor
            // values in the result, whatever l holds. These are gujin_TopLL, LType, ceshi_NoPai,
            // the three yanshenLen_jcl_ strings, the eight wangou_ strings, jcl_isDiPing,
            // dajiejiagu_jianju, Lgujin_5d, is_showKuaTxt, shangjin_anpai, zhouhaoHenXiang,
            // gjin_tongkuajianju and koujian90.
            return lnew;
        }

        /// <summary>
        /// 设置的构造函数，添加新设置时，请在此处添加赋初值的语句
        /// </summary>
        public LSetting()
        {
            // The constructor body runs after the field initializers, so the values set here are
            // the final defaults. Where a field also has an initializer, the two values are the
            // same. XmlSerializer builds each object through this parameterless constructor, so
            // any attribute missing from the XML text keeps the value set here.
            sz = 0;
            // lsl is never written to XML, so 1 is the value every deserialized object has, even
            // if a different value was in memory when the text was written.
            lsl = 1;

            // Both arrays start with four entries. As XmlAttribute int arrays, they are written as
            // one attribute of space-separated numbers, for example lae_zq="29 28 34 41". XiuGai
            // can later replace them with arrays of another length.
            lae_zq = new int[] { 29, 28, 34, 41 };
            lae_lb = new int[] { 32, 31, 37, 45 };
            // The two span-width comparison values are stored as text "0.05" and are not parsed
            // here.
            lae_kzt1 = "0.05";
            lae_kzt2 = "0.05";
            lae_qz_fujia = "150";

            // The anchorage, lap, weld and sleeve lengths are stored as rule strings such as
            // "0.6La" or "15d,200". Nothing in this class evaluates them.
            gujinJiamiLen = "0.6La";
            dajieLen = "1.6La";
            danmianhanLen = "15d,200";
            shuangmianhanLen = "5d, 60";
            duihanLen = "基础的高度";
            taotongLen = "34d,500";
            jialijinLen = "2d";

            // zhujin_zhizuo is an int, but the two cover fields after it are strings that start
            // empty.
            zhujin_zhizuo = 300;
            zhujin_baohuceng1 = "";
            zhujin_baohuceng2 = "";
            // tiaoliang_baohuceng is the only cover value kept as an int.
            tiaoliang_baohuceng = 25;
            // Both full-length flags start true; isJietouFenqu, iszhimaoOver5 and isjclzhimao
            // start false, which matches their initializers.
            isYaojintongchang = true;
            isDijintongchang = true;
            isJietouFenqu = false;
            iszhimaoOver5 = false;
            isjclzhimao = false;
            gujin_TopLL = false;
            // LType and ceshi_NoPai are set only here, because neither XiuGai nor Copy assigns
            // them.
            LType = BeamStyle.jinlin;
            ceshi_NoPai = false;

            // The three lengthened-bar extension strings and the eight wangou_ strings start as
            // "Lae" or "15d". Copy never carries them over, so every copy has these values.
            yanshenLen_jcl_1 = "Lae";
            yanshenLen_jcl_2 = "Lae";
            yanshenLen_jcl_n = "Lae";
            wangou_t_jl = "Lae";
            wangou_t_jcl = "15d";
            wangou_t_ctl = "15d";
            wangou_t_tl = "15d";
            wangou_b_jl = "Lae";
            wangou_b_jcl = "15d";
            wangou_b_ctl = "15d";
            wangou_b_tl = "15d";
            jcl_isDiPing = false;

            // top_KL_LL_wangou starts as the text "0", while top_WKL_wangou and
            // top_tiaoliang_wangou start empty.
            top_KL_LL_wangou = "0";
            top_WKL_wangou = "";
            top_KZL_wangou = "- 15*d";
            top_tiaoliang_wangou = "";
            // top_height_0 is a formula string, but bottom_height_0 below is the plain int 200.
            top_height_0 = "1.5*Lae";
            bottom_height_0 = 200;
            top_duopai_suojin = 50;
            // tiaoliang_type starts at 1 and can be replaced from saveData by XiuGai.
            tiaoliang_type = 1;
            // The three extension defaults are max expressions over span variables; XiuGai
            // replaces all three.
            yanshenLen_1 = "Max(Lu/3,Lni/4)";
            yanshenLen_2 = "Max(Lv/3,Lni/4)";
            yanshenLen_n = "Max(Lu,Lv)/3";
            isLbianYanshen5 = false;

            // The bottom-bar rules are formula strings, and bottom_L_wangou_135 starts true.
            bottom_KL_LL_wangou = "5*d";
            bottom_L_JZL_wangou = "550*d-JZL";
            bottom_L_wangou_135 = true;
            bottom_duopai_suojin = 50;
            bottom_L_JZL_maogu = "max(0-(38-h-35*d)/1.4142,0)";
            bottom_tiaoliang_maogu = "38-h";
            bottom_peizhi = "380/35+10";
            bottom_shangpingLen = "38-h";
            bottom_height = "200";
            // bottom_jiaodutype starts at 1.
            bottom_jiaodutype = 1;

            // The waist-bar defaults are nested max expressions over named terms, stored as text.
            yaojin_wangou = "max(max(max(LaeG,LaeN),0.5dg + 15d),hb-35)";
            yaojin_G_maogu = "max(max(0.5dg + 15d,gLaeW),hb - 35)";
            yaojin_N_maogu = "max(max(0.5dg + 15d,gLaeW),hb - 35)";
            // The two lap strings each contain a comma, which separates two expressions inside a
            // single attribute value.
            yaojin_G_dajie = "2.6LaeW, max(max(0.5dg + 15d, hb - 35), 500)";
            yaojin_N_dajie = "2.1LaeW, max(max(0.5dg + 15d, hb - 35), 500)";
            yaojin_fubanHeight = "hb - 15";
            yaojin_yaojin = "2d";
            yaojin_banhou = "15d";
            // yaojin_table and gujin_table start as empty strings rather than null, so they are
            // written as empty attributes instead of being left out.
            yaojin_table = "";
            yaojin_LL_600 = true;

            // Stirrup sizes are text, for example "4.42" and "400", and are not numeric fields.
            gujin_width = "4.42";
            gujin_height = "400";
            gujin_danzhi_len = "1.9*d";
            gujin_lagou_len = "0.7*d+9.9*d";
            neiguJunfen = 1;
            lagou_zhijing = "8";
            gujinzj_zjbj = 20;
            // neigu_quzhengmo2 starts as a one-element array; like the lae_ arrays, it is written
            // as a space-separated attribute.
            neigu_quzhengmo2 = new int[] { 25 };
            neigu_widthadd = 0;
            diaojin_num = "0";

            // dajiejiagu_jianju is set only here; Copy leaves it at 100.
            dajiejiagu_jianju = 100;
            
            Lgujin_5d = false;
            gujin_table = "";

            // The four header strings contain no spaces. Since a string array attribute is written
            // as space-separated items, these read back as the same four items.
            yuancai_table = new string[] { "钢筋concat规格concat级别concat直径/mm", "总长度/m", "总重量/kg", "接头数/个" };
            LL_table = "";

            // Four material-table display switches start on and three start off.
            shiqu_jzbz = true;
            shiqu_cc = true;
            shiqu_sbyw = true;
            shiqu_xbyw = true;
            shiqu_szyw = false;
            shiqu_djwz = false;
            shiqu_djbz = false;
            isKaiqi_yuyin = true;
            is_showKuaTxt = true;

            isHalfScreen = false;
            // gjin_jianju starts at 750, and gjin_tongkuajianju below starts at 1000.
            gjin_jianju = 750;
            isHebing = true;
            isLiangMin = true;
            isCADmin = true;
            // order starts with four comma-separated section names.
            order = "支,下,右,四";
            isZhengjiao = false;
            shiqu_color = 1;
            shangjin_anpai = false;
            // The list starts empty rather than null. With XmlElement on a list, each ZhouHao item
            // is written as its own repeated element, and an empty list writes no elements.
            zhouhaoHenXiang = new List<ZhouHao>();
            gjin_tongkuajianju = 1000;
            drawline4 = false;
            // line_light is a byte, so 120 sits inside its 0 to 255 range.
            line_light = 120;
            // koujian90 is a double starting at 2, and Copy does not carry it over.
            koujian90 = 2;
            fansi = false;
            isfenqu = true;
            isJichuliang = false;
            liangnames = "";
            // fushitu_jiange is an int of 600, and fushitu_xiShu is a double of 2.
            fushitu_jiange = 600;
            fushitu_xiShu = 2;

            view_3d_angle=0;

            mianjin_weiyi = 50.0;

            isCalDiantie = false;

            // The diantie defaults repeat their field initializers.
            diantie_s_len1 = 300;
            diantie_s_len2 = 1500;
            diantie_x_len1 = 300;
            diantie_x_len2 = 1500;
            diantie_guige = "A8";
            // diantie_length is one comma-separated string of five lengths; nothing here splits
            // it.
            diantie_length = "300,500,500,1000,1000";
            // diantie_genshuUp starts at 0.
            diantie_genshuUp = 0;

        }


        /// <summary>
        /// XmlWriteXML
        /// </summary>
        /// <param name="set"></param>
        /// <returns></returns>
        public static string WriteXML(LSetting set)
        {
            // result starts as an empty string, so a failed serialization returns "" rather than
            // null. An empty return is how a caller can tell that writing failed.
            string result = "";
            try
            {
                // Readxml_auto passes the same three extra types, which keeps the serializers in
                // the two methods matched for a round trip.
                Type[] types = { typeof(string), typeof(int[]), typeof(ZhouHao) };
                System.Xml.XmlWriterSettings settings = new XmlWriterSettings();
                //这行是防止编码中文自动转换成字符的问题
                settings.Encoding = System.Text.Encoding.UTF8;
                // A new serializer is built on every call, for the LSetting root type plus the
                // extra types.
                System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(typeof(LSetting), types);
                System.Xml.Serialization.XmlSerializerNamespaces xsns = new System.Xml.Serialization.XmlSerializerNamespaces();
                // Adding an empty prefix with an empty namespace stops the serializer from writing
                // the default xsi and xsd namespace declarations on the root element.
                xsns.Add("", "");

                //这里要用内存流方式序列化,直接生成文件的话就是UTF-16了,也就是serialize没有使用xmlWriter的编码方式的
                System.IO.MemoryStream ms = new MemoryStream();
                // Every public field not marked XmlIgnore is written, which leaves lsl out. The
                // array fields become space-separated attributes, and each zhouhaoHenXiang item
                // becomes its own child element.
                xs.Serialize(ms, set, xsns);

                // The collected bytes are decoded as UTF-8. Readxml_auto encodes the text back to
                // bytes with UTF-8, so both directions use the same encoding.
                result = System.Text.Encoding.UTF8.GetString(ms.ToArray());
            }
            catch (Exception ex)
            {
                // Any serialization exception is shown as only its message text in a modal message
                // box; the method then returns the empty result.
                MessageBox.Show(ex.Message);
            }
            return result;
        }


        /// <summary>
        /// XmlReadXML，将xml字符串读取为LSetting
        /// </summary>
        /// <param name="str">XML字符串</param>
        /// <returns>返回Bean</returns>
        public static LSetting Readxml_auto(string str)
        {
            // result stays null when deserialization fails, so a null return marks an error that
            // has already been shown to the user.
            LSetting result = null;
            try
            {
                // A null str makes Encoding.GetBytes throw ArgumentNullException, which the catch
                // below turns into a message box and a null return.
                Stream stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(str));

                Type[] types = { typeof(string), typeof(int[]), typeof(ZhouHao) };
                // The extra types must match the list in WriteXML so that text written there can
                // be read back here.
                XmlSerializer xs = new XmlSerializer(typeof(LSetting), types);

                // Deserialize creates the object through the parameterless constructor and then
                // sets only the members present in the text. Example: text carrying only sz="5"
                // gives sz 5, lsl 1, and every other field at its constructor default.
                result = xs.Deserialize(stream) as LSetting;
            }
            catch (Exception ex)
            {
                // Malformed XML or an unexpected root element makes Deserialize throw
                // InvalidOperationException. It is shown here and null is returned, so callers
                // must check for null before using the result.
                MessageBox.Show(ex.Message);
            }

            return result;
        }
    }
}
