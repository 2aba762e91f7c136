/*
 * Private text constants shared by all partial files of FloorTopSteelMarker; changing a value
 * changes which column or layer is matched.
 */
namespace Floor
{
    public partial class FloorTopSteelMarker
    {
        // 负筋写入 dgv2 的列名
        private const string 边号 = "钢筋编号", 方向 = "钢筋层位", 根数 = "跨数", 格式 = "横向长(mm)";
        private const string 角部 = "直钩长(mm)", 配筋 = "板筋规格", 边厚 = "第一端伸长", 端厚 = "第二端伸长";
        /// <summary>布筋范围线图层；编号后缀（一个字符，fanhuibianhao 去掉最后一个字符取号）</summary>
        private const string hx = "负筋范围线", str_bqbz = "F";
    }
}
