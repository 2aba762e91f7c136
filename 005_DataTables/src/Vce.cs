namespace DataTables
{
    /// <summary>
    /// ExcelHelp 构造时调用的准备步骤；代码里看不出它要做什么，这里不做任何事。
    /// </summary>
    public static class Vce
    {
        public static void VSet() { }
    }
}
