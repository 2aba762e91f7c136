/*
 * Holds the shared message box title as a static field, which can be reassigned.
 */
namespace DataTables
{
    /// <summary>
    /// 表格操作提示框的标题
    /// </summary>
    public static class LogForm
    {
        public static string MessageBoxTitle = "表格管理";
    }
}
