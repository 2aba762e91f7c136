namespace Basict
{
    /// <summary>
    /// 柱大样的标注
    /// </summary>
    public class BiaoZhuSB
    {
        /// <summary>
        /// 箍筋标注，Text3 为配筋文字（如 C10@100/200）
        /// </summary>
        public class Gujing
        {
            public string Text3 = "";
        }
    }
}
