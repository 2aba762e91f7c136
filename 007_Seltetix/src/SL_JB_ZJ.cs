/*
 * Extends the pair of JB and tenths-of-ZJ with an int SL, using JB_ZJ.CZJ for the same truncation.
 * Equality ignores SL, so values that differ only in SL compare equal to each other and to a JB_ZJ
 * with the same JB and ZJ. Converting from JB_ZJ sets SL to 0, converting to JB_ZJ drops it, and +
 * and - change SL only.
 */
using System.Runtime.CompilerServices;
namespace Seltetix;
public struct SL_JB_ZJ
{
  public JB JB;
  short zj;
  public int SL;
  [MethodImpl(MethodImplOptions.NoInlining)]
  public SL_JB_ZJ(string v) => this = (SL_JB_ZJ)Steel.Extract(2, ref v, false);
  [MethodImpl(MethodImplOptions.NoInlining)]
  public SL_JB_ZJ(ref string v) => this = (SL_JB_ZJ)Steel.Extract(2,ref v,true);
  public float ZJ
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get => JB_ZJ.CZJ(zj);
    [MethodImpl(MethodImplOptions.NoInlining)]
    set => zj = JB_ZJ.CZJ(value);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public SL_JB_ZJ(int S, JB J, float Z) { JB = J;zj=JB_ZJ.CZJ(Z);SL = S; }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static implicit operator SL_JB_ZJ(string v) => new SL_JB_ZJ(v);
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static implicit operator SL_JB_ZJ(JB_ZJ v) => new SL_JB_ZJ(0, v.JB, v.ZJ);
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static implicit operator JB_ZJ(SL_JB_ZJ v) => new JB_ZJ(v.JB, v.ZJ);
  public string RepString
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get { return (SL > 0 ? SL.ToString() : "") + JB.RepString + ZJ.ToString(); }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public override string ToString() => (SL > 0 ? SL.ToString() : "") + (string)JB + ZJ.ToString();

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static SL_JB_ZJ operator +(SL_JB_ZJ j, int i) => new SL_JB_ZJ(j.SL + i, j.JB, j.ZJ);
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static SL_JB_ZJ operator -(SL_JB_ZJ j, int i)
  {
    int v = j.SL - i;
    if (v < 0) v = 0;
    return new SL_JB_ZJ(v, j.JB, j.ZJ);
  }
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool operator ==(SL_JB_ZJ j1, SL_JB_ZJ j2) => (j1.JB == j2.JB) && (j1.ZJ == j2.ZJ);
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool operator !=(SL_JB_ZJ j1, SL_JB_ZJ j2) => (j1.JB != j2.JB) || (!(j1.ZJ == j2.ZJ));
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool operator ==(SL_JB_ZJ j1, JB_ZJ j2) => (j1.JB == j2.JB) && (j1.ZJ == j2.ZJ);
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool operator !=(SL_JB_ZJ j1, JB_ZJ j2) => (j1.JB != j2.JB) || (!(j1.ZJ == j2.ZJ));

  [MethodImpl(MethodImplOptions.NoInlining)]
  public override bool Equals(object obj)
  {
    if (!(obj is SL_JB_ZJ)) return false;
    SL_JB_ZJ b = (SL_JB_ZJ)obj;
    return b==this;

  }
  [MethodImpl(MethodImplOptions.NoInlining)]
  public override int GetHashCode() => base.GetHashCode();
}
