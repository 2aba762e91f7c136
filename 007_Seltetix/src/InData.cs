/*
 * Double helpers for splitting off the fraction, threshold rounding, and the maximum or minimum of
 * arguments.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Seltetix
{
	public static class InData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Fenlr(this double d, ref double v1, ref double v2)
		{
			v1 = Math.Truncate(d);
			v2 = d - v1;
		}

	  /// <summary>
	  /// Adds one to the truncated part when the fraction reaches v: 3.6 with v 0.5 gives 4, while
	  /// 3.4 gives 3.
	  /// </summary>
	  [MethodImpl(MethodImplOptions.NoInlining)]
		public static double Seru(this double d, double v)
		{
			double i = 0.0;
			double j = 0.0;
			d.Fenlr(ref i, ref j);
			if (j >= v)
			{
				i += 1.0;
			}
			return i;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double Max(params double[] m)
		{
			return m.Max();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double Min(params double[] m)
		{
			return m.Min();
		}
    }
}
