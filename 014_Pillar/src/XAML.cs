namespace Pillar
{
    /// <summary>
    /// 构件名：表格的 goujian 标记
    /// </summary>
    static class XAML
    {
        public const string pillar = "pillar";
    }
}
