/*
 * Evaluates arithmetic and comparison expressions held in strings by repeated regex rewriting.
 * Each helper finds the leftmost "number operator number" match, computes it, splices the result
 * text back in, and loops until nothing matches. Eval substitutes name/value pairs, strips spaces
 * and collapses innermost parentheses. It then runs 乘除 before 加减, so multiplication binds tighter,
 * and finishes with 比较3. FormatA checks for a leading @IF header, evaluates only that header the
 * same way with the comparison and and/or passes added, and returns the trailing text or empty.
 * Helpers rewrite their ref string in place and share no state.
 */
using System;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;

namespace Seltetix;

public static class Formula
{
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  static void 加减(ref string Txt)
  {
    // Operands may carry a leading minus, so a negative result written back by an earlier step is
    // read again as one number.
    string n = @"([-]?\d+(?:\.\d+)?)";
    string rx = n + @"\s*([+-])\s*" + n;
    // Each pass rewrites the leftmost match, so chains fold left to right: "1-5+2" becomes "-4+2",
    // then "-2".
    while (Regex.IsMatch(Txt, rx))
    {
      Match m = Regex.Match(Txt, rx);
      string all = m.Value;

      double x = EString.Val(m.Groups[1].Value);
      string oper = m.Groups[2].Value;

      double y = EString.Val(m.Groups[3].Value) ;

      string res = "";

        switch (oper)
          {
            case "+":
              res = (x + y).ToString();
              break;
            case "-":
              res = (x - y).ToString();
              break;
          }
        // Replace with a count of 1 rewrites the first match, which is the same text Regex.Match
        // just returned.
        Txt = new Regex(rx).Replace(Txt, res, 1);
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  static void 乘除(ref string Txt)
  {
    string n = @"([-]?\d+(?:\.\d+)?)";
    string rx = n + @"\s*([*/])\s*" + n;

    // Also left to right: "8/4*2" becomes "2*2", then "4".
    while (Regex.IsMatch(Txt, rx))
    {
      Match m = Regex.Match(Txt, rx);

      string all = m.Value;

      double x = EString.Val(m.Groups[1].Value);
      string oper = m.Groups[2].Value;

      double y = EString.Val(m.Groups[3].Value);

      string res = "";
      if ((x != 0) & (y != 0))
        switch (oper)
        {
          case "*":
            res = (x * y).ToString();
            break;
          case "/":
            res = (x / y).ToString();
            break;
        }

        Txt =new Regex(rx).Replace(Txt, res, 1);
      }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  static void 比较(ref string Txt)
  {
    // Operands here take no minus sign, and the comparison is replaced by "1" when true and "0"
    // otherwise: "3>=2" becomes "1".
    string n = @"(\d+(?:\.\d+)?)";
    string rx = n + @"\s*(==|<=|>=|<|>)\s*" + n;

    while (Regex.IsMatch(Txt, rx))
    {
      Match m = Regex.Match(Txt, rx);
      string all = m.Value;

      double x = EString.Val(m.Groups[1].Value);
      string oper = m.Groups[2].Value;

      double y = EString.Val(m.Groups[3].Value);

      string res = @"0";

        switch (oper)
          {
            case ">":
              if (x > y) res = @"1";
              break;
            case "<":
              if (x < y) res = @"1";
              break;
            case ">=":
              if (x >= y) res = @"1";
              break;
            case "<=":
              if (x <= y) res = @"1";
              break;
            case "==":
              if (x == y) res = @"1";
              break;
          }

        Txt = new Regex(rx).Replace(Txt, res, 1);
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  static void 比较2(ref string Txt)
  {
    string n = @"(\d+(?:\.\d+)?)";
    // Matched case-insensitively and oper is lowered to fit the switch labels; any operand above
    // zero counts as true, so "2and0" gives "0" and "2or0" gives "1".
    string rx = n + @"\s*(or|and)\s*" + n;

    while (Regex.IsMatch(Txt, rx,RegexOptions.IgnoreCase) )
    {
      Match m = Regex.Match(Txt, rx,RegexOptions.IgnoreCase);
      string all = m.Value;

      double x = EString.Val(m.Groups[1].Value);
      string oper = m.Groups[2].Value.ToLower();
      double y = EString.Val(m.Groups[3].Value);

      string res = @"0";

        switch (oper)
          {
            case "or":
              if ((x > 0) | (y > 0)) res = @"1";
              break;
            case "||":
              if ((x > 0) | (y > 0)) res = @"1";
              break;
            case "and":
              if ((x > 0) & (y > 0)) res = @"1";
              break;
            case "&&":
              if ((x > 0) & (y > 0)) res = @"1";
              break;
          }

        Txt = new Regex(rx,RegexOptions.IgnoreCase).Replace(Txt, res, 1);
    }
  }


  [MethodImpl(MethodImplOptions.NoInlining)]
  static void 比较3(ref string Txt)
  {
    string n = @"(\d+(?:\.\d+)?)";
    string rx = n + @"\s*([>|<|>=|<=])\s*" + n;

    while (Regex.IsMatch(Txt, rx, RegexOptions.IgnoreCase))
    {
      Match m = Regex.Match(Txt, rx, RegexOptions.IgnoreCase);

      double x = EString.Val(m.Groups[1].Value);
      string oper = m.Groups[2].Value.ToLower();
      double y = EString.Val(m.Groups[3].Value);

      string res = @"0";

        // '>' keeps the larger operand's original text and '<' the smaller, so "3>7" becomes "7"
        // and "3<7" becomes "3".
        switch (oper)
          {
            case ">":
              if (x > y) res = m.Groups[1].Value; else res = m.Groups[3].Value;
              break;
            case "<":
              if (x > y)
                res = m.Groups[3].Value;
              else res = m.Groups[1].Value;
              break;
          }

        Txt = new Regex(rx, RegexOptions.IgnoreCase).Replace(Txt, res, 1);
    }
  }



  [MethodImpl(MethodImplOptions.NoInlining)]
  static void 括号计算(ref string Txt)
  {
    // Matches a parenthesised group with no parenthesis inside it, an innermost one, so nesting
    // resolves inside out: "(2*(1+2))" becomes "(2*3)", then "6".
    string n = @"\((([^\(|\)])*)\)";

    while (Regex.IsMatch(Txt, n))
    {
      Match m = Regex.Match(Txt, n);
      string all = m.Value;

      string exp = m.Groups[1].Value;
      // 乘除 runs before 加减 so products inside the group are done first.
      乘除(ref exp);
      加减(ref exp);
      比较3(ref exp);
      // The whole match, parentheses included, is replaced by the reduced contents, removing one
      // level per pass.
      Txt = new Regex(n).Replace(Txt, exp, 1);
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  static void 括号计算2(ref string Txt)
  {
    string n = @"\((([^\(|\)])*)\)";

    while (Regex.IsMatch(Txt, n))
    {
      Match m = Regex.Match(Txt, n);
      string all = m.Value;

      string exp = m.Groups[1].Value;
      乘除(ref exp);
      加减(ref exp);
      // After the arithmetic, the comparison and and/or passes also run here, so a group holding
      // "1+2>2" becomes "3>2", then "1".
      比较(ref exp);
      比较2(ref exp);
      比较3(ref exp);
      Txt = new Regex(n).Replace(Txt, exp, 1);
    }
  }
  //书写公式的计算方式
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static string Eval(string txt , params object [] m  )
  {
    string res = "";
    // m is read as name/value pairs: each even-indexed item's text is replaced throughout txt by
    // the next item's text. A trailing unpaired item is ignored and empty names are skipped. Pairs
    // apply in order, so an earlier name can alter text a later name would match.
    // Eval("a*2+1","a",3) first gives "3*2+1".
    if (m != null)
      if (m.Length > 1)
        for (int x = 1; x < m.Length; x += 2)
        {
          string X = m[x - 1].ToString();
          if (X == "") continue;
          string Y = m[x].ToString();
          txt = txt.Replace(X,Y);
        }


    if (txt != null)
    {
      res = txt.Replace(@" ", "");

      // The call order sets precedence: parentheses, then 乘除, then 加减, then 比较3, so "3*2+1" goes
      // to "6+1", then "7".
      括号计算(ref res);

      乘除(ref res);
      加减(ref res);

      比较3(ref res);

    }

    // Empty when txt is null; otherwise whatever text is left after the passes.
    return res;

  }


  [MethodImpl(MethodImplOptions.NoInlining)]
  public static string FormatA(string txt, params object[] m)
  {
    if (txt == null ) return ""; if (txt.Trim() == "") return "";

    // Same name/value substitution as Eval.
    if (m != null)
      if (m.Length > 1)
        for (int x = 1; x < m.Length; x += 2)
        {
          string X = m[x - 1].ToString();
          if (X == "") continue;
          string Y = m[x].ToString();

          txt = txt.Replace(X, Y);
        }

    string ccc = "";
    string vvv = "";
    // Case-insensitive pattern anchored at the start for a header shaped like "(@IF(c) ? (a) :
    // (b))", where each inner group holds no parentheses.
    string rx = @"^\s*\(\s*@IF\s*";

    rx += @"\(([^\(|\)]+)?\)\s* \?\s*";
    rx += @"\(([^\(|\)]+)?\)\s* \:\s* ";
    rx += @"\(([^\(|\)]+)?\)\s*\)";

    if (Regex.IsMatch(txt, rx, RegexOptions.IgnoreCase))
    {
      Match m2 = Regex.Match(txt, rx, RegexOptions.IgnoreCase);
      ccc = m2.Value;


      // Everything after the header, trimmed, is the candidate output; without it the result is
      // empty.
      vvv = txt.Substring(m2.Index + ccc.Length).Trim();
      if (vvv == "") return "";
    }
    else return "";

    string res = "";

    if (txt != null)
    {
      // Only the header is evaluated, with spaces removed.
      res = ccc.Replace(@" ", "");

      括号计算2(ref res);

      乘除(ref res);
      加减(ref res);

      比较(ref res);
      比较2(ref res);
      比较3(ref res);

    }
    // The trailing text is returned unless the reduced header is exactly "0".
    if (res == "0") return "";else return  vvv;
  }




}
