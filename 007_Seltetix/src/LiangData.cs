/*
 * Turns beam description text into a chain of LiangZhi and LiangKua objects held in
 * LiangData.LangS, each linked to its neighbours through Lobj and Robj. Add builds or extends that
 * chain from one line of text. Command then reads numbered brace sections and applies them to
 * chain members by their position among items of the same type, so it only has an effect once Add
 * has filled the list. JB is a grade limited to 1–4, Jiemian holds a width, height and optional
 * second height, and BeamPai picks one of up to two indexed entries by length and position rules.
 */
namespace Seltetix
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text.RegularExpressions;

	/// <summary>
	/// Grade value kept in the range 1 to 4; every constructor clamps or defaults into that range.
	/// </summary>
	public struct JB
	{
		public byte V;
		public JB(byte v)
		{
			if (v < 1) v = 1;
			else if (v > 4) v = 4;
			V = v;
		}
		/// <summary>
		/// Only the first character of the trimmed text counts, so "3B" gives 3 and "X" or null
		/// gives 1.
		/// </summary>
		public JB(string v)
		{
			if (v == null || v == "") { V = 1; return; }
			v = v.Trim().ToUpper();
			if (v.Length == 0) { V = 1; return; }
			switch (v.Substring(0, 1))
			{
				case "2": V = 2; return;
				case "3": V = 3; return;
				case "4": V = 4; return;
				default: V = 1; return;
			}
		}
		public static implicit operator JB(string v)
		{
			return new JB(v);
		}
		public static implicit operator string(JB v)
		{
			return v.ToString();
		}
		public override string ToString()
		{
			switch (V)
			{
				case 2: return "II";
				case 3: return "III";
				case 4: return "IV";
				default: return "I";
			}
		}
		public static implicit operator JB(int v)
		{
			return new JB((byte)v);
		}
		/// <summary>
		/// 用于字符串替换的等级表示
		/// </summary>
		public string RepString
		{
			// Returns the same single characters that Replace puts in place of A, B, C and D, so
			// grade 1 matches A and grade 4 matches D.
			get
			{
				switch (V)
				{
					case 2: return ((char)(0x83)).ToString();
					case 3: return ((char)(0x84)).ToString();
					case 4: return ((char)(0x85)).ToString();
					default: return ((char)(0x82)).ToString();
				}
			}
		}
		/// <summary>
		/// Equality compares only V; the string and int conversions both go through the clamping
		/// constructors.
		/// </summary>
		public static bool operator ==(JB j1, JB j2)
		{
			return j1.V == j2.V;
		}
		public static bool operator !=(JB j1, JB j2)
		{
			return !(j1.V == j2.V);
		}
		public override bool Equals(object obj)
		{
			if (!(obj is JB)) return false;
			var jb = (JB)obj;
			return jb == this;
		}
		public override int GetHashCode()
		{
			return 0;
		}
		/// <summary>
		/// 替换用于字符串显示的钢筋等级
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		public static string Replace(string s)
		{
			if (string.IsNullOrEmpty(s)) return "";
			s = s.Replace('A', (char)(0x82));
			s = s.Replace('B', (char)(0x83));
			s = s.Replace('C', (char)(0x84));
			s = s.Replace('D', (char)(0x85));
			return s;
		}
	}
	public class LiangData
	{
		/// <summary>
		/// 挂接基桩
		/// </summary>
		public L_JiZhu JZ;
		/// <summary>
		/// 梁信息
		/// </summary>
		public List<LiangObj> LangS;
		public LiangData()
		{
			LangS = new List<LiangObj>();
		}
		/// <summary>
		/// Returns the i-th LiangZhi (0-based), counting only LiangZhi entries and skipping
		/// LiangKua ones; null when there are fewer.
		/// </summary>
		public LiangZhi ZHI(int i)
		{
			int I = 0;
			for (int t = 0; t < LangS.Count; t++)
			{
				if (LangS[t] is LiangZhi)
				{
					if (I == i) return (LiangZhi)LangS[t];
					I++;
				}
			}
			return null;
		}
		public LiangKua KUA(int i)
		{
			int I = 0;
			for (int t = 0; t < LangS.Count; t++)
			{
				if (LangS[t] is LiangKua)
				{
					if (I == i) return (LiangKua)LangS[t];
					I++;
				}
			}
			return null;
		}
		/// <summary>
		/// True only with at least two chain members and a hanging pile whose Name is not empty.
		/// </summary>
		public bool isOK
		{
			get
			{
				if (LangS.Count < 2) return false;
				if (JZ == null) return false;
				if (JZ.Name == "") return false;
				return true;
			}
		}
		/// <summary>
		/// Text starting with "L" adds one member. Otherwise the call collects numbers and either
		/// restarts the list or extends it. Members always alternate in type.
		/// </summary>
		public void Add(string s)
		{
			string r = @"^L([0-9]+)(B)?";
			if (s.StartsWith("L"))
			{
				if (Regex.IsMatch(s, r))
				{
					var m = Regex.Match(s, r);
					int lI = EString.ToInt(m.Groups[1].Value);
					s = new Regex(r).Replace(s, "", 1);
					if (LangS.Count == 0)
					{
						if (m.Groups[2].Value != "")
						{
							LiangKua lk = new LiangKua(lI, s);
							LangS.Add(lk);
						}
						else
						{
							LiangZhi lz = new LiangZhi(lI);
							string[] rb = s.Split(',');
							if (rb != null && rb.Length > 0)
							{
								lz.Ljing = L_JiZhu.GetJing(ref rb[0]);
								if (rb.Length > 1) lz.Rjing = L_JiZhu.GetJing(ref rb[1]);
							}
							LangS.Add(lz);
						}
					}
					else
					{
						// Once the list has members, the new one takes the type opposite to the
						// last, whether or not the B suffix is present.
						LiangObj o = LangS.Last();
						if (o is LiangZhi)
						{
							LiangKua lk = new LiangKua(lI, s);
							o.Robj = lk;
							lk.Lobj = o;
							LangS.Add(lk);
						}
						else
						{
							LiangZhi lz = new LiangZhi(lI);
							string[] rb = s.Split(',');
							if (rb != null && rb.Length > 0)
							{
								lz.Ljing = L_JiZhu.GetJing(ref rb[0]);
								if (rb.Length > 1) lz.Rjing = L_JiZhu.GetJing(ref rb[1]);
							}
							o.Robj = lz;
							lz.Lobj = o;
							LangS.Add(lz);
						}
					}
				}
			}
			else
			{
				List<int> lI = new List<int>();
				// Each pass reads the first digit run, stops the whole call if it is below 50, and
				// then deletes one number of two or more digits. For example "300 400" yields
				// [300, 400] and leaves " ".
				while (Regex.IsMatch(s, @"[1-9][0-9]+"))
				{
					var m = Regex.Match(s, @"[0-9]+");
					int v = EString.ToInt(m.Value);
					if (v < 50) return;
					lI.Add(v);
					s = new Regex(@"[1-9][0-9]+").Replace(s, @"", 1);
				}
				if (lI.Count < 2) return;
				bool tr = false;
				LiangObj pO = null;
				// A leading comma appends to the existing chain. The first new member is a
				// LiangKua when the last one is a LiangZhi.
				if (s.StartsWith(@","))
				{
					if (LangS.Count > 0)
					{
						pO = LangS.Last();
						tr = (pO is LiangZhi);
					}
				}
				else
				{
					// Without a comma the list is rebuilt. It starts with a LiangKua only if the
					// leftover text begins with a double quote, space, double quote or with two
					// single quotes.
					if (s.StartsWith(@""" """) || s.StartsWith("''")) tr = true;
					LangS.Clear();
				}
				for (int t = 0; t < lI.Count; t++)
				{
					LiangObj o = null;
					if (tr) o = new LiangKua(lI[t]);
					else o = new LiangZhi(lI[t]);
					if (pO != null)
					{
						pO.Robj = o;
						o.Lobj = pO;
					}
					LangS.Add(o);
					pO = o;
					tr = !tr;
				}
			}
		}
		/// <summary>
		/// Finds headers such as 2{...}. Each header's text runs up to the next header and goes to
		/// Pang. Afterwards s is cut at the first header so only the text before it stays.
		/// </summary>
		public void Command(ref string s)
		{
			string r = @"(" + "[" + @"1-9][0-9]*" + ")" + @"\s*\{[^\}\{]*\}";
			string v = s;
			List<int> Start = new List<int>();
			List<int> Length = new List<int>();
			List<string> Type = new List<string>();
			while (Regex.IsMatch(v, r))
			{
				var m = Regex.Match(v, r);
				int ind = m.Index;
				int length = EString.ToInt(m.Groups[1].Value);
				if (length > 0)
				{
					Start.Add(ind);
					Length.Add(length);
					// The brace part is upper-cased, so a lower-case z also matches the "{Z配筋}"
					// branch in Pang.
					Type.Add(m.Value.Substring(m.Value.IndexOf('{')).ToUpper());
				}
				// Overwriting the match with the same number of spaces keeps the later match
				// indexes valid for the original string s.
				v = new Regex(r).Replace(v, new string(' ', m.Value.Length), 1);
			}
			if (Start.Count == 0) return;
			for (int i = 0; i < Start.Count; i++)
			{
				string rs = "";
				if (i == Start.Count - 1) rs = s.Substring(Start[i]);
				else rs = s.Substring(Start[i], Start[i + 1] - Start[i]);
				if (rs == "") return;
				Pang(rs, Type[i], Length[i]);
			}
			s = s.Remove(Start[0]);
		}
		/// <summary>
		/// i arrives 1-based and becomes a 0-based index into the LiangZhi or LiangKua sequence.
		/// The header is removed before the body is parsed.
		/// </summary>
		void Pang(string v, string n, int i)
		{
			i--;
			if (i < 0) return;
			v = new Regex(@"^\s*[1-9][0-9]*\s*\{[^\}\{]*\}").Replace(v, "", 1);
			if (n == "{配筋}")
			{
				LiangZhi Z = ZHI(i);
				if (Z == null) return;
				string[] rb = v.Split(',');
				if (rb != null && rb.Length > 0)
				{
					Z.Ljing = L_JiZhu.GetJing(ref rb[0]);
					if (rb.Length > 1) { Z.Rjing = L_JiZhu.GetJing(ref rb[1]); return; }
				}
			}
			else if (n == "{Z配筋}")
			{
				LiangKua K = KUA(i);
				if (K == null) return;
				K.SetValue(v);
			}
		}
	}
	/// <summary>
	/// 保存边框的大小
	/// </summary>
	public struct Jiemian
	{
		public int W;
		public int H;
		public int H2;
		public Jiemian(int w, int h, int h2 = 0)
		{
			W = w;
			H = h;
			H2 = h2;
		}
		public Jiemian(string s)
		{
			// Fills all three fields from the struct value that Steel.Extract returns for this
			// text.
			this = (Jiemian)Steel.Extract(9, ref s);
		}
		public override string ToString()
		{
			if (W <= 0 || H <= 0) return "";
			// For example W=300, H=600, H2=150 gives "300*600,150".
			return W.ToString() + "*" + H.ToString() + (H2 > 0 ? ("," + H2.ToString()) : "");
		}
		public bool IsEmpty
		{
			get { return (W > 0 && H > 0); }
		}
	}
	/// <summary>
	/// 边诗节间大小
	/// </summary>
	public struct BeamPai
	{
		public int I;
		public int bI;//较小基桩编号索引
		public int tI;
		public double bL;
		public double tL;
		public BeamPai(int i, int bi, int ti, double bl, double tl)
		{
			I = i;
			bI = bi;
			tI = ti;
			bL = bl;
			tL = tl;
		}
		public bool isZero
		{
			get
			{
				return bI == -1 && tI == -1;
			}
		}
		public int Count
		{
			get
			{
				if (isZero) return 0;
				if (bI != -1 && tI != -1) return 2;
				return 1;
			}
		}
		/// <summary>
		/// 左右基桩长度相同
		/// </summary>
		public bool EqualLength
		{
			get
			{
				// Both entries must exist and their lengths may differ by at most 1.
				return bI != -1 && tI != -1 && Math.Abs(tL - bL) <= 1;
			}
		}
		public double MinLength
		{
			get
			{
				if (isZero) return 0;
				if (bI == -1) return tL;
				if (tI == -1) return bL;
				return Math.Min(tL, bL);
			}
		}
		/// <summary>
		/// Picks the shorter of the two entries; on equal lengths tI is returned.
		/// </summary>
		public int MinIndex()
		{
			if (isZero) return -1;
			if (bI == -1) return tI;
			if (tI == -1) return bI;
			if (bL < tL) return bI;
			return tI;
		}
		/// <summary>
		/// 获取长度较小的基桩
		/// </summary>
		/// <returns></returns>
		public int MinIndex(List<BeamJin> ls, List<BeamJin> rs, double lby, double lty)
		{
			if (isZero) return -1;
			if (bI == -1) return tI;
			if (tI == -1) return bI;
			//tI不在边界上，选择tI
			if (ls[I].ZJ != rs[bI].ZJ) return tI;
			//bI不在边界上，选择bI
			if (ls[I].ZJ != rs[tI].ZJ) return bI;
			//如果lb是跨中的，那么选择右边的
			if (rs[bI].Tg != 0) return tI;
			//如果rt是跨中的
			if (rs[tI].Tg != 0) return bI;
			// With lengths under 31 apart, the side whose position (lby or lty) is nearer ls[I].EY
			// wins.
			if (Math.Abs(tL - bL) < 31d && Math.Abs(lby - ls[I].EY) > Math.Abs(lty - ls[I].EY)) return tI;
			if (bL < tL) return bI;
			return tI;
		}
	}
}
