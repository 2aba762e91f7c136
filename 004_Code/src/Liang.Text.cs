namespace Code
{
    public partial class Liang
    {
        // 空标注的提示、长度单位、编辑框占位
        const string Text1 = "下部标注", Text2 = "下部标注", Text3 = "上部标注", Text4 = "上部标注", Text5 = "", Text6 = "";
        // 开口：宽度前缀、清除吊筋、删除开口；标签与编辑值
        const string Text7 = "k", Text8 = "0", Text9 = "-", Text10 = "附加箍筋", Text11 = "", Text12 = "吊筋", Text13 = "";
        // 捕捉点名称
        const string Text14 = "左端点", Text15 = "右端点", Text16 = "三分点", Text17 = "三分点", Text18 = "四分点", Text19 = "四分点";
        // CAD 拾取的标注与原标注之间的分隔
        const string Text20 = ";", Text21 = ";", Text22 = ";", Text23 = ";", Text24 = ";", Text25 = ";";
    }

    /// <summary>
    /// 图层名
    /// </summary>
    public static class LiangArc
    {
        /// <summary>参照线（LiangLine）图层</summary>
        public const string LayerName = "辅助或标注";
        /// <summary>参照线上的钢筋按此图层取接头类型</summary>
        public const string SubLayerName = "文本层";
        /// <summary>腰筋图层</summary>
        public const string BotLayerName = "Bw";
        /// <summary>上部通长筋图层</summary>
        public const string TopLayerName = "T-S";
    }
}
