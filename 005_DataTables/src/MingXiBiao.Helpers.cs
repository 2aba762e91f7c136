/*
 * Adds helper members to the MingXiBiao grid. They cover fixing a grade letter's case, turning
 * non-digits into zeros, and working out a length from a formula using the table's length rounding
 * setting. A lazily created checkbox undoes a row filter, and a set of string constants makes up
 * the diagram XML statements.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DataTables
{
    /// <summary>
    /// 明细表中其他分部用到、别处没有的成员：隐藏字串表、长度计算、筛选复选框、简图路径语句。
    /// </summary>
    public partial class MingXiBiao : E_dgv
    {
        /// <summary>隐藏字串表 et[n] 的替身：不解码，原样返回编号文字</summary>
        readonly IdText et = new IdText();

        /// <summary>批处理订货编号筛选后显示在列头的复选框，取消勾选即恢复全部行</summary>
        CheckBox checkBox1
        {
            // The checkbox is created only on first access, so its handler is attached and it is
            // added to Controls exactly once; it starts hidden.
            get
            {
                if (cb1 == null)
                {
                    cb1 = new CheckBox() { Size = new Size(15, 15), Visible = false };
                    cb1.CheckedChanged += new EventHandler(checkBox1_CheckedChanged);
                    Controls.Add(cb1);
                }
                return cb1;
            }
        }
        CheckBox cb1;
        Rectangle range;
        int dLeft;

        #region 简图路径语句：首尾是 Ediagram.List_diagram.ExRead 读的 Lis_diagram 元素，路径段作文字留在其中
        public const string TuXing = "<Lis_diagram><type1>1</type1><formula>";
        public const string DadLunKuo = "</formula>";
        public const string TuXing2 = "<shuoming>";
        public const string TuXing3 = "</shuoming>";
        public const string TuXing1 = "<diaHeight>";
        public const string TuXing2_1 = "</diaHeight>";
        public const string TuXing4 = "</Lis_diagram>";
        public const string LineTo = "L";
        public const string Dot = "D";
        public const string DotStart2 = "MD";
        public const string Speartip = "J";
        public const string SpeartipStart2 = "MJ";
        public const string RangeStart2 = "MR";
        public const string DotStart3Y = "MT";
        #endregion

        void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box does nothing here. Only unchecking it makes every row visible again
            // and hides the box, which undoes the filter in one step.
            if (checkBox1.Checked) return;
            foreach (DataGridViewRow row in Rows) row.Visible = true;
            checkBox1.Hide();
        }

        /// <summary>规格首字的小写级别字母改为大写，如 c12 为 C12</summary>
        public string gjjbzh(string s)
        {
            // Only a lowercase ASCII letter directly followed by a digit triggers the change:
            // "c12" becomes "C12", while "hrb400" and "C12" come back as given.
            return Regex.IsMatch(s, "^[a-z]\\d") ? s.Substring(0, 1).ToUpper() + s.Substring(1) : s;
        }

        /// <summary>代入数值后的长度算式求值，加上附加值 w，按下料长度取整</summary>
        public string jisuanchangdu(string result, string shuoming, float w)
        {
            // The formula text goes through Eval with 1 and then TextToNum, and w is added. The
            // sum is passed to ceiling with the table setting Lb_xlcdqz, and the result is
            // returned as text.
            return ceiling(TextToNum(Eval(result, 1)) + w, t_setup.Lb_xlcdqz) + "";
        }

        /// <summary>授权串中的两位取作数字格式，非数字位为 0</summary>
        public string zqsf(string s)
        {
            // Every non-digit character becomes '0' and the length stays the same, so "a7" gives
            // "07" and "12" is unchanged.
            return Regex.Replace(s, "\\D", "0");
        }

        /// <summary>006 每隔若干次启动把 Methods.qddywj 的检查结果交来；其规则不明，不作处理</summary>
        public void lbcl(object jg) { }

        /// <summary>006 把设置里编码存放的 number 清单交来；该清单是隐藏字串，不解码，不作处理</summary>
        public void bdjl(string number) { }
    }

    /// <summary>隐藏字串表的替身(代替 MingXiBiao 的 et)：给什么编号就返回该编号文字</summary>
    public class IdText
    {
        /// <summary>
        /// Returns the number itself as decimal text, so et[5] yields "5".
        /// </summary>
        public string this[int id] { get { return id.ToString(); } }
    }
}
