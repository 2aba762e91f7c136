// Stands in for MSScriptControl.ScriptControl, the COM "Microsoft Script Control 1.0"
// (msscript.ocx) that runs VBScript. Only the members the callers use: Language, AddObject and
// Eval. Eval hands the expression and the added objects to NCalc: names are case-insensitive,
// Max/Min are its built-in functions, and ^ is raised to a power as in VBScript.
using System;
using System.Collections.Generic;
using NCalc;

namespace MSScriptControl
{
    public class ScriptControl
    {
        readonly Dictionary<string, object> objects = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public string Language { get; set; }

        public void AddObject(string Name, object Object, bool AddMembers = false)
        {
            objects[Name] = Object;
        }

        public object Eval(string Expression)
        {
            var e = new Expression(Expression.Replace("^", "**"), new ExpressionContext { StaticParameters = objects });
            e.Options = ExpressionOptions.IgnoreCaseAtBuiltInFunctions;
            return e.Evaluate();
        }
    }
}
