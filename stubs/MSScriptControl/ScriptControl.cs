// Stands in for MSScriptControl.ScriptControl, the COM "Microsoft Script Control 1.0"
// (msscript.ocx) that runs VBScript. Only the members the callers use: Language, ExecuteStatement
// and Eval. ExecuteStatement runs an assignment "name = value"; Eval hands the expression and the
// assigned names to NCalc: names are case-insensitive and
// may be any text (直径, ?), Max/Min are its built-in functions, and ^ is raised to a power as in VBScript.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using NCalc;

namespace MSScriptControl
{
    public class ScriptControl
    {
        readonly Dictionary<string, object> objects = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public string Language { get; set; }

        public void ExecuteStatement(string Statement)
        {
            int i = Statement.IndexOf('=');
            objects[Statement.Substring(0, i).Trim()] = Eval(Statement.Substring(i + 1));
        }

        public object Eval(string Expression)
        {
            // NCalc reads a bare name only in ASCII letters, digits and _, and any name in brackets
            foreach (string n in objects.Keys)
                Expression = Regex.Replace(Expression, @"(?<![\w.\[])" + Regex.Escape(n) + @"(?![\w.\]])", m => "[" + n + "]", RegexOptions.IgnoreCase);
            var e = new Expression(Expression.Replace("^", "**"), new ExpressionContext { StaticParameters = objects });
            e.Options = ExpressionOptions.IgnoreCaseAtBuiltInFunctions;
            return e.Evaluate();
        }
    }
}
