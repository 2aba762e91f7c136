/*
 * Holds the text constants CadToolForm uses. Several names share one value, and some values are
 * pieces of a Lisp insert command.
 */
namespace Tool
{
    /// <summary>
    /// CadToolForm 的字符串：按钮名（与 Button.Name 相同）、分隔符、图层名、提示、柱料表ToCAD 的 Lisp
    /// 片段（插入块“钢筋明细表”，属性为等级加 TableToCAD 的文字）和等级列名。
    /// </summary>
    public static class Level_Str
    {
        public const string 柱筋根数核对 = "柱筋根数核对", 拾取表数据 = "拾取表数据", 拾取数据综合 = "拾取数据综合", 配筋标注合并 = "配筋标注合并",
            标注跨数三分线 = "标注跨数三分线", 拾取长度数据 = "拾取长度数据", 柱料表ToCAD = "柱料表ToCAD", 梁支座布筋 = "梁支座布筋";
        public const string 顿号 = "、", 空格 = " ";
        //三分线图层(颜色6)、四分线图层(颜色4)
        public const string 线圆型及边框线 = "跨三分线", 增加 = "跨四分线";
        /// <summary>
        /// Both 三分线 entries resolve to the 跨三分线 layer and both 四分线 entries to 跨四分线.
        /// </summary>
        public const string 绘制分割三分线 = 线圆型及边框线, 绘制分割三分线2 = 线圆型及边框线, 绘制跨四分线 = 增加, 绘制跨四分线2 = 增加;
        public const string 选择一个对象 = "选择跨", 标注此跨 = "第", 跨 = "跨", 选择插入点 = "选择插入点";
        /// <summary>
        /// 酒杯 closes a quoted point, gives scale 1 1 and rotation 0, then opens the next quoted
        /// value; 空空空 closes a value, adds three empty strings and closes the call.
        /// </summary>
        public const string 绘制表格 = "(command \"-insert\" ", 位置钢筋明细表 = "\"钢筋明细表\"", 指定点 = " \"", 酒杯 = "\" 1 1 0 \"", 数组1 = "", 空空空 = "\" \"\" \"\" \"\")";
        //柱料表的等级列（一组钢筋的首行）：明细表的 zhouhao
        public const string 等级 = "zhouhao";
    }
}
