/*
 * Orders and deduplicates coordinate pairs held as double arrays whose first two elements are x
 * and y. The comparer sorts by x, then by y; the equality comparer treats two points as the same
 * when both coordinates share an integer part.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.PlottingServices;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using Exception = System.Exception;
using PlotSettings = Autodesk.AutoCAD.DatabaseServices.PlotSettings;
using Thread = System.Threading.Thread;

namespace Peach
{
	public class 坐标排序 : IComparer<double[]>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public 坐标排序()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int Compare(double[] Ga, double[] Gb)
		{
			// Orders by x first; y only breaks ties, so {1,9} sorts before {2,0}.
			if (Ga[0] > Gb[0])
			{
				return 1;
			}
			if (Ga[0] < Gb[0])
			{
				return -1;
			}
			if (Ga[1] > Gb[1])
			{
				return 1;
			}
			if (Ga[1] < Gb[1])
			{
				return -1;
			}
			return 0;
		}
	}
}

namespace Peach
{
	internal class 重复坐标 : IEqualityComparer<double[]>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public 重复坐标()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Equals(double[] Ga, double[] Gb)
		{
			// Truncation goes toward zero, so {3.7, 2.1} equals {3.2, 2.9}, and -0.5 matches 0.5.
			if (Math.Truncate(Ga[0]) == Math.Truncate(Gb[0]) & Math.Truncate(Ga[1]) == Math.Truncate(Gb[1]))
			{
				return true;
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetHashCode(double[] bx)
		{
			// A constant hash stays consistent with the truncated equality, leaving every match to
			// Equals.
			return 0;
		}
	}
}
