/*
 * Evaluates a VBScript expression in a new ScriptControl for each call and returns it as a double;
 * an exception, a null result or a non-numeric result yields 0.
 */
using System;
using System.Windows.Forms;

namespace WallColumn
{
    public static class Script
    {
        public static double Eval(string Txt, params object[] m)
        {
            try
            {
                MSScriptControl.ScriptControl sc = new MSScriptControl.ScriptControl();
                sc.Language = "VBScript";
                // Arguments are name/value pairs read two at a time, so an odd trailing element is
                // ignored, a blank name skips its pair, and an unparsable value is assigned as 0.
                if (m != null && m.Length > 1)
                {
                    for (int k = 1; k < m.Length; k += 2)
                    {
                        string s1 = m[k - 1].ToString().Trim();
                        if (s1 == "") continue;
                        string ss = m[k].ToString();
                        double d1 = 0;
                        double.TryParse(ss, out d1);
                        // The "R" format with the invariant culture writes the number with a dot
                        // and full precision, so pair ("a", 3.5) runs a = 3.5.
                        sc.ExecuteStatement(s1 + " = " + d1.ToString("R", System.Globalization.CultureInfo.InvariantCulture));
                    }
                }
                object r = sc.Eval(Txt);
                if (r == null) return 0f;
                double r1 = 0;
                double.TryParse(r.ToString(), out r1);
                return r1;
            }
            catch
            { return 0; }
        }
    }
}
