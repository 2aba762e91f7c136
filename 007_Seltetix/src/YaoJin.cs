/*
 * Holds flag N, SL, JB, ZJ in tenths via JB_ZJ.CZJ, and JJ, and renders them as text prefixed W or
 * R according to N.
 */
using System.Runtime.CompilerServices;
namespace Seltetix;
public struct YaoJin
{
  public bool N;
  public int SL;
  public JB JB;
  short mzj;
  public int JJ;

  [MethodImpl(MethodImplOptions.NoInlining)]
  public YaoJin(int sl,JB jb, float zj,bool n = false ) 
    { SL = sl; JB = jb; mzj= JB_ZJ.CZJ(zj); N = n; JJ = 0; }
  [MethodImpl(MethodImplOptions.NoInlining)]
  public YaoJin(int sl, JB jb, float zj,int jj, bool n = false) 
    { SL = sl; JB = jb; mzj = JB_ZJ.CZJ(zj); N = n; JJ = jj; }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public YaoJin(string s) => this = (YaoJin)Steel.Extract(10, ref s, false);

  [MethodImpl(MethodImplOptions.NoInlining)]
  public override string ToString()
    {
      // IsEmpty is true only when ZJ is positive and SL or JJ is positive; otherwise the text is
      // empty. With N false, SL 2 and ZJ 1.5 the text is "R2", then JB's text, then "1.5".
      if (!IsEmpty) return "";
      return (N?"W":"R") +( SL>0?SL.ToString():"")+ JB.ToString() + ZJ.ToString()+(JJ>0?".JJ"+JJ.ToString():"");
    }
  public bool IsEmpty
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get { if (ZJ <= 0) return false;
      if (SL > 0) return true;
      if (JJ > 0) return true;
      return false;
    }
  }

  public float ZJ
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get=>JB_ZJ.CZJ(mzj);
    [MethodImpl(MethodImplOptions.NoInlining)]
    set=>mzj=JB_ZJ.CZJ(value);
  }
  public string RepString
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get { if (!IsEmpty) return "";return (N ? "W." : "R.") + (SL > 0 ? SL.ToString() : "") + JB.RepString + ZJ.ToString() + (JJ > 0 ? ".JJ" + JJ.ToString() : ""); }


}
}
