/*
 * Pairs a JB value with ZJ, stored as a non-negative short in tenths, so every read of ZJ is
 * truncated to one decimal. Values come from Steel.Extract on a string, from a JB and a float, or
 * from JB_ZJ_B. Equality, IsEmpty and both text forms use the truncated ZJ, and ToInt and
 * IntToJBZJ pack the pair into one int.
 */
using System;
using System.Runtime.CompilerServices;
namespace Seltetix;
public struct JB_ZJ
{
  public JB JB;
  /// <summary>
  /// Tenths of ZJ: 2.37 is stored as 23 and read back as 2.3, and -1.5 is stored as 15.
  /// </summary>
  short zj;
  [MethodImpl(MethodImplOptions.NoInlining)]
  public JB_ZJ(string v) { this = (JB_ZJ)Steel.Extract(1, ref v, false); }
  [MethodImpl(MethodImplOptions.NoInlining)]
  public JB_ZJ(JB J, float Z) { JB = J; zj = CZJ(Z); }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static implicit operator JB_ZJ(string v) => new JB_ZJ(v);

  public float ZJ
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get => CZJ(zj);
    [MethodImpl(MethodImplOptions.NoInlining)]
    set => zj = CZJ(value);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static implicit operator JB_ZJ(JB_ZJ_B v) => new JB_ZJ(v.JB, v.ZJ);


  [MethodImpl(MethodImplOptions.NoInlining)]
  public static short CZJ(float v) { return (short)Math.Truncate(Math.Abs(v * 10)); }
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static float CZJ(short v) { return v / 10f; }

  public string RepString
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get { return JB.RepString + ZJ.ToString(); }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public override string ToString() => (string)JB + ZJ.ToString();
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool operator ==(JB_ZJ j1, JB_ZJ j2) => (j1.JB == j2.JB) && (j1.ZJ == j2.ZJ);
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static bool operator !=(JB_ZJ j1, JB_ZJ j2) => (j1.JB != j2.JB) || (!(j1.ZJ == j2.ZJ));

  [MethodImpl(MethodImplOptions.NoInlining)]
  public override bool Equals(object obj)
  {
    if (!(obj is JB_ZJ)) return false;
    JB_ZJ b = (JB_ZJ)obj;
    return b == this;

  }
  [MethodImpl(MethodImplOptions.NoInlining)]
  public override int GetHashCode() => base.GetHashCode();
  public bool IsEmpty
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get { return ZJ <= 0; }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static int ZJToInt(float zj) { return (int)(zj * 10); }
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static float IntToZJ(int zj) { return zj / 10f; }

  /// <summary>
  /// ZJ tenths sit above the low 4 bits and JB.V sits in them: ZJ 2.5 with V 3 gives
  /// (25&lt;&lt;4)+3 = 403, and IntToJBZJ splits 403 back into 3 and 25. The round trip holds only
  /// for V from 0 to 15.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static int ToInt(JB_ZJ j) { return (ZJToInt(j.ZJ) << 4) + j.JB.V; }
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static JB_ZJ IntToJBZJ(int v) { int b = v & 15; int a = v >> 4; return new JB_ZJ((JB)(byte)b, IntToZJ(a)); }

}
