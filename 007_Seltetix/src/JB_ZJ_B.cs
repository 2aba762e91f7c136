/*
 * Holds JB, an unrounded float ZJ and flag B; the JB_ZJ property drops B and truncates ZJ to
 * tenths.
 */
using System.Runtime.CompilerServices;
namespace Seltetix;
public struct JB_ZJ_B
{
  public JB JB;
  public float ZJ;
  public bool B;
  [MethodImpl(MethodImplOptions.NoInlining)]
  public JB_ZJ_B(JB J, double Z, bool b = false) { this.JB = J; ZJ = (float)Z; B = b;}
  public JB_ZJ JB_ZJ
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get => new JB_ZJ(JB, ZJ);
  }
}
