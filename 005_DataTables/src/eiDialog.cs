/*
 * Shared symbol strings used by the calculation code; they are static fields rather than
 * constants, so they can be changed at run time.
 */
namespace DataTables
{
    /// <summary>
    /// 单筋计算用的符号：范围分隔、设置文件扩展名、倍直径、长度与附注之间的分隔
    /// </summary>
    public static class eiDialog
    {
        public static string Symbols = "~";
        public static string Strw = "set";
        public static string Ssyszj = "d";
        public static string CheckMarkWx = "√";
        public static string TripleColon = ":::";
    }
}
