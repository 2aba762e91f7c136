/*
 * Keeps pairs of integers in a SortedList whose string key is built from two numbers. The second
 * number is added after a separator only when it is positive. Add creates a zeroed pair for a key,
 * and the grid form reads and writes pairs by their sorted position. GetSL and the JBZJ2J indexer
 * find a pair by building the same kind of key from an object's numbers.
 */
using System.Collections.Generic;
using WallColumn;
using Cherry; using Bamboo;

namespace WallColumn
{
	public class GuJinTaoZengData
	{
		public int Count
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.data.Count;
			}
		}

		public string this[int i]
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Positions follow the string order of the keys, not numeric order, so "10" sorts
				// before "2".
				return this.data.Keys[i];
			}
		}

		public int this[int i, int b]
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.data.Values[i][b];
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.data.Values[i][b] = value;
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Add(int j1, int j2)
		{
			// A first number below 1 is ignored. A key that already exists keeps its current pair
			// instead of being reset.
			if (j1 >= 1)
			{
				string text = j1.ToString() + ((j2 > 0) ? (global::WallColumn.StringStore.Strings.Get(3612) + j2.ToString()) : "");
				if (!this.data.ContainsKey(text))
				{
					this.data.Add(text, new int[2]);
				}
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int GetSL(GuJinData GD)
		{
			string text = GD.JJ1.ToString() + ((GD.JJ2 > 0) ? (global::WallColumn.StringStore.Strings.Get(3618) + GD.JJ2.ToString()) : "");
			if (this.data.ContainsKey(text))
			{
				int[] array = this.data[text];
				// A positive second value replaces SL outright. Otherwise the first value is added
				// to SL and the sum is floored at 0. With SL 4, pair {2,0} gives 6, {-6,0} gives 0
				// and {1,3} gives 3.
				if (array[1] > 0)
				{
					return array[1];
				}
				int num = GD.SL + array[0];
				if (num < 0)
				{
					num = 0;
				}
				return num;
			}
			else
			{
				return GD.SL;
			}
		}

		public int[] this[JBZJ2J JB]
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				string text = JB.J1.ToString() + ((JB.J2 > 0) ? (global::WallColumn.StringStore.Strings.Get(3624) + JB.J2.ToString()) : "");
				if (this.data.ContainsKey(text))
				{
					// Returns the stored array itself, so writes to it change the table. Returns
					// null when there is no entry.
					return this.data[text];
				}
				return null;
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public GuJinTaoZengData()
		{
			global::WallColumn.ModuleInit.Loader.Run();
			this.data = new SortedList<string, int[]>();
		}

		private SortedList<string, int[]> data;
	}
}
