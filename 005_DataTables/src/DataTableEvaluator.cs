/*
 * Lists the formula evaluation, text-to-number conversions and sign replacement a table must
 * provide.
 */
namespace DataTables
{
    /// <summary>
    /// 表格的算式求值部分(012 把通用表当作它来用)；E_dgv 实现它。
    /// </summary>
    public interface DataTableEvaluator
    {
        string Eval(string expr, int n);
        int TextToInt(string s);
        float TextToNum(string s);
        string ReplaceSign(string s, string oldSign, string newSign);
    }
}
