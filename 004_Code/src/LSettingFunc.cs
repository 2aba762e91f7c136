/*
 * Static helpers that turn reinforcement settings into numbers and drawing data: most read
 * expression strings, tables and switches from the shared LiangGC.setting (and sometimes
 * LiangGC.Liang), fill in variables such as d (the bar's ZJ), l (an anchorage length), h and w,
 * and evaluate them with EString.Eval or Formula.FormatA. GetLae and GetYaoJinLae compute base
 * anchorage lengths from the lae_zq or lae_lb coefficient tables, and most length, hook and splice
 * methods build on them. DelGeWei rounds results to fixed steps. The TLaeLen/TWanGou,
 * BLaeLen/bWanGou/BWanGou and YLaeLen/YWanGou groups combine those values with neighbouring
 * support data to size anchorages and end hooks. The remaining members convert splice names to
 * codes, layer names to numbers, check and filter grid cell text, tidy the short-name table and
 * draw multi-line text. Nothing is cached, so every call reflects the settings as they are at that
 * moment.
 */
using System.Collections.Generic;
using Cherry;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Bamboo;
using Seltetix;
using ToCAD;

namespace Code
{
	public static class LSettingFunc
	{
		/// <summary>
		/// Public, mutable static byte colour (80, 55, 55); reassigning it changes the value for
		/// every reader.
		/// </summary>
		public static Cherry.Color3ub Notext = new Cherry.Color3ub(80, 55, 55);
		public static readonly HiddenStrings LiangCun = new HiddenStrings();

		/// <summary>
		/// True only when isJichuliang is set and the beam style is not LightConcrete. The T*, B*
		/// and BWanGou methods branch on this value.
		/// </summary>
		public static bool isJcl
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return LiangGC.setting.isJichuliang && LiangGC.setting.LType != Seltetix.BeamStyle.LightConcrete;
			}
		}

		///<summary>
		///画文本
		///</summary>
		///<param name="str">文本字符串</param>
		///<param name="point">插入位置</param>
		///<param name="VerValue">true向上排列，false向下排列</param>
		///<param name="p">颜色</param>
		///<param name="font">文本样式</param>
		///<param name="fontSize">字体大小</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static Box2D drawCenterText(string str, Point3D point, bool VerValue, int p, double fontSize = 0.7, double font = 250)
		{
			// Z is forced to 0 and X never changes, so every line shares the insertion X.
			Point3D P3D = new Point3D(point.X, point.Y, 0);
			Box2D rec = new Box2D();
			// Only "\r\n" separates lines; a lone "\n" stays inside one line.
			List<string> mStr = Regex.Split(str, "\r\n").ToList();
			// With lines "A\r\nB" and VerValue true, the list becomes [B, A], so B is placed at
			// point.Y and A at point.Y+310. The block grows upward from the last line.
			if (VerValue)
			{
				mStr.Reverse();
				for (int i = 0; i < mStr.Count; i++)
				{
					P3D.Y = point.Y + 310 * i;
					SHX.DrawText(mStr[i], P3D, font, 0, fontSize, p);
					rec = rec.Union(SHX.DrawTextBox(mStr[i], P3D, font, 0, fontSize, p));
				}
				return rec;
			}
			else
			{
				// In this branch line i goes at point.Y-310*i. With "A\r\nB", A lands at point.Y
				// and B at point.Y-310, so the block grows downward from the first line. The
				// returned box is the union of every line's text box.
				for (int i = mStr.Count - 1; i >= 0; i--)
				{
					P3D.Y = point.Y - 310 * i;
					SHX.DrawText(mStr[i], P3D, font, 0, fontSize, p);
					rec = rec.Union(SHX.DrawTextBox(mStr[i], P3D, font, 0, fontSize, p));
				}
				return rec;
			}

		}
		/// <summary>
		/// Replaces the percent-prefixed control codes %%O, %%C, %%D and %%P and four single
		/// control characters with printable text. Each replacement runs in sequence on the result
		/// of the previous one.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string CADToEJin(string str)
		{
			str = str.Replace("%%O", "@");
			str = str.Replace("%%C", "PHI");
			str = str.Replace("%%D", "°");
			str = str.Replace("%%P", "¨");
			str = str.Replace('\u0082', 'A');
			str = str.Replace('\u0083', 'B');
			str = str.Replace('\u0084', 'C');
			str = str.Replace('\u0085', 'D');
			return str;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static long CalcZJ(Seltetix.JB_ZJ jz, long DataGroup)
		{
			double[] p3 = new double[]
			{
				2,
				0.5,
				1,
				4,
				4,
				6,
				8,
				5,
				2.83
			};
			// DataGroup picks a factor from p3, so it must lie between 2 and 10; any other value
			// throws IndexOutOfRangeException. Example: DataGroup 5 gives p3[3] = 4, and with ZJ
			// 20 and koujian90 2 the result is 4*20*2/2 = 80. The cast to long drops any fraction.
			return (long)(p3[DataGroup - 2L] * jz.ZJ * LiangGC.setting.koujian90 / 2.0);
		}
		/// <summary>
		/// Same mapping as LayerNameToNum, except that null or unknown names return 0 here, which
		/// cannot be told apart from the first layer.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static int GetLayerInt(string LayerName)
		{
			if (LayerName != null)
			{
				if (LayerName == "剖面索引层")
				{
					return 0;
				}
				if (LayerName == "文本层")
				{
					return 1;
				}
				if (LayerName == "钢筋层")
				{
					return 2;
				}
			}
			return 0;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static long DelGeWei(double num, int xishu = 10, double canshu = 0.01)
		{
			// Rounds to a multiple of xishu. The value is divided by xishu, nudged up by canshu,
			// rounded half away from zero and multiplied back. Examples with xishu 10: 1234
			// becomes 123.41, then 123, then 1230; 1235 becomes 123.51, then 124, then 1240; -1235
			// becomes -123.49, then -123, then -1230.
			num = Math.Round(num / xishu + canshu, 0, MidpointRounding.AwayFromZero);
			return (long)num * xishu;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static int DjNameToDjType(string DjName)
		{
			// Null, "" and any name not listed all give -1. A -1 passed back to DjTypeToDjName
			// comes out as "绑扎".
			int result = -1;
			string text = DjName;
			if(text!=null)
			{
				switch (text)
				{
				case "单边一级":
					result = 1;
					break;
				case "单边二级":
					result = 2;
					break;
				case "对焊":
					result = 3;
					break;
				case "螺纹":
					result = 4;
					break;
				case "绑扎":
					result = 5;
					break;
				case "搭焊":
					result = 6;
					break;
				case "平面":
					result = 7;
					break;
				case "":
					result = -1;
					break;
				}
			}
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string DjTypeToDjName(int DjType)
		{
			// Type 5 and any type not listed return "绑扎".
			string result = "绑扎";
			switch (DjType)
			{
			case 1:
				result = "单边一级";
				break;
			case 3:
				result = "对焊";
				break;
			case 4:
				result = "螺纹";
				break;
			case 7:
				result = "平面";
				break;
			case 6:
				result = "搭焊";
				break;
			case 2:
				result = "单边二级";
				break;
			}
			return result;
		}

		///<summary>
		///获取锚固长度
		///</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static double GetLae(Seltetix.JB_ZJ jzb, bool IsQZLae = true)
		{
			// JB.V indexes the lae tables from 1, so 0 means no grade and gives 0. A V beyond the
			// table length throws.
			if (jzb.JB.V == 0)
			{
				return 0.0;
			}
			// Every style except GeneralConcrete takes the lae_zq branch when IsQZLae is set. For
			// ZJ above 25 the coefficient is raised by 10% and rounded up to a whole number before
			// it is multiplied by ZJ. Example: coefficient 33 and ZJ 28 give 36.3, then 37, then
			// 37*28 = 1036.
			if (IsQZLae && LiangGC.setting.LType != Seltetix.BeamStyle.GeneralConcrete)
			{
				double num = 0.0;
				num = LiangGC.setting.lae_zq[jzb.JB.V - 1];
				if (jzb.ZJ > 25f)
				{
				    num = (int)Math.Ceiling(num * 1.1);
				}
				num *= ((double)jzb.ZJ);
				// Coupling beams get a floor of 600. Example: coefficient 33 and ZJ 16 give 528,
				// which is raised to 600.
				if (LiangGC.setting.LType == Seltetix.BeamStyle.CouplingConcrete)
				{
					num = Math.Max(600.0, num);
				}
				return num;
			}
			// In the lae_lb path the 1.1 factor is applied without rounding up. Example: 33*28*1.1
			// = 1016.4.
			return LiangGC.setting.lae_lb[jzb.JB.V - 1] * jzb.ZJ * ((jzb.ZJ > 25) ? 1.1 : 1);

		}
		//大接领长度
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static double GetDaJieLen(int DjType, Seltetix.JB_ZJ jz)
		{
			// dajieLen is the fallback for types 5 and 7 and any unlisted type. Types 1 and 2
			// share taotongLen.
			string expr = LiangGC.setting.dajieLen;
			switch (DjType)
			{
			case 1:
			case 2:
				expr = LiangGC.setting.taotongLen;
				break;
			case 4:
				expr = LiangGC.setting.duihanLen;
				break;
			case 3:
				expr = LiangGC.setting.danmianhanLen;
				break;
			case 6:
				expr = LiangGC.setting.shuangmianhanLen;
				break;
			}
			// Only type 5 evaluates l with IsQZLae false, which sends GetLae down its lae_lb path.
			// Halving, rounding to a multiple of 5 and doubling puts the result on a multiple of
			// 10. Example: 437 becomes 218.5, then 220, then 440.
			return DelGeWei(Seltetix.EString.Eval(expr.ToLower(), new object[]
			{
				"d",
				jz.ZJ,
				"l",
				GetLae(jz, DjType != 5)
			}) / 2.0, 5, 0.01) * 2.0;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static long GetXTLZXLen(double Height, bool IsUntil = false)
		{
			string expr = LiangGC.setting.top_height_0;
			double num = Seltetix.EString.Eval(expr, new object[]
			{
				"h",
				Height
			});

			// Without IsUntil the result is just rounded to a multiple of 10. With IsUntil, 50 is
			// removed first and the rest is scaled by 1.414. Example: 550 gives 500*1.414 = 707,
			// which rounds to 710.
			if (!IsUntil)
			{
				return DelGeWei(num, 10, 0.01);
			}
			else
			{
				return DelGeWei((num - 50) * 1.414, 10, 0.01);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static double GetLaeBaoHu(double length, int position)
		{
			string str = LiangGC.setting.zhujin_baohuceng2;
			// A support longer than zhujin_zhizuo uses zhujin_baohuceng1; otherwise
			// zhujin_baohuceng2 is used. The same test picks 100 or 50 when the chosen list has no
			// positive entries.
			if (length > LiangGC.setting.zhujin_zhizuo)
			{
				str = LiangGC.setting.zhujin_baohuceng1;
			}
			List<int> list = Seltetix.EString.ToIntS(str);
			if (list != null && list.Count > 0)
			{
				list.RemoveAll((int t) => t <= 0);
			}
			if (list == null || list.Count == 0)
			{
				return (length > (double)LiangGC.setting.zhujin_zhizuo) ? 100 : 50;
			}
			// A single value applies to every position. With two or more values, position indexes
			// the list: "30,40" with position 1 gives 40, and a position past the end throws.
			if (list.Count == 1)
			{
				return list[0];
			}
			return list[position];
		}
		//获取架立筋长度
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static double GetJiaLiJinLen(Seltetix.JB_ZJ_B jb)
		{
			// When B is set, jialijinLen is evaluated with d. Otherwise the length is the bar's
			// anchorage length from GetLae.
			return jb.B ? Seltetix.EString.Eval(LiangGC.setting.jialijinLen, new object[]
			{
				"d",
				jb.ZJ
			}) : GetLae(jb);
		}
		//获取腰筋伸长度
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static double GetLiangYanShenChangDu(int position, double length)
		{
			// Position 2 selects yanshenLen_2 and position 3 selects yanshenLen_n. Every other
			// position, including 0, uses yanshenLen_1.
			string expr = LiangGC.setting.yanshenLen_1;
			if (position == 2)
			{
				expr = LiangGC.setting.yanshenLen_2;
			}
			else if (position == 3)
			{
				expr = LiangGC.setting.yanshenLen_n;
			}
			return Seltetix.EString.Eval(expr, new object[]
			{
				"l",
				length
			});
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static double GetLiangYanShenChangDu(int pai, double L, double Ln, double LW, double LH, Seltetix.JB_ZJ_B jzb)
		{
			string text = LiangGC.setting.yanshenLen_1;
			// This branch tests isJichuliang directly rather than isJcl, so the _jcl expressions
			// are also chosen for LightConcrete beams.
			if (LiangGC.setting.isJichuliang)
			{
				text = LiangGC.setting.yanshenLen_jcl_1;
				if (pai == 2)
				{
					text = LiangGC.setting.yanshenLen_jcl_2;
				}
				else if (pai == 3)
				{
					text = LiangGC.setting.yanshenLen_jcl_n;
				}
			}
			else if (pai == 2)
			{
				text = LiangGC.setting.yanshenLen_2;
			}
			else if (pai == 3)
			{
				text = LiangGC.setting.yanshenLen_n;
			}
			// Lowercasing first means both the "?" and "max" prefixes, and the variable names, are
			// matched case-insensitively.
			text = text.ToLower();
			//如果以？表示用表格
			if (text.StartsWith("?"))
			{
				// After "?" the rest of the text is a ';'-separated table handled by
				// GetShangBuPaiLenTable, which falls back to the plain expressions when no row
				// applies.
				return GetShangBuPaiLenTable(pai, text.TrimStart(new char[]
					{
						'?'
					}).Trim(), L, Ln, LW, LH, jzb.ZJ);
			}
			if (text.StartsWith("max"))
			{
				//求最大值
				return GetMaxYanshen(text, L, Ln, LW, LH, jzb);
			}
			// A plain expression is evaluated with lae, lixing (Ln), twoxf (L), lw, lh and d.
			return Seltetix.EString.Eval(
				text,
				new object[]
				{
						"lae",
						GetLae(jzb),
						"lixing",
						Ln,
						"twoxf",
						L,
						"lw",
						LH,
						"lh",
						LW,
						"d",
						jzb.ZJ
				});
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static double GetShangBuPaiLenTable(int pai, string txt, double L, double Ln, double LW, double LH, double ZJ)
		{

			//从表格先判断，不满足条件就判断双排或多排情况
			double zhuyan = 0;
			// Rows are tried in order and the first one that yields text decides the result. A row
			// whose formatted text is empty moves on to the next row.
			string[] para = Regex.Split(txt, ";");

			foreach (var item in para)
			{
				if (string.IsNullOrEmpty(item)) continue;
				var table = Formula.FormatA(item,
					new object[]{
						"lixing",
						Ln,
						"twoxf",
						L,
						"lw",
						LW,
						"lh",
						LH,
						"d",
						ZJ
				});
				// A row that formats to "_" stops the scan with 0, which then triggers the
				// fallback below.
				if (table == "_")   //表示表格不受理
				{
					zhuyan = 0;
					break;
				}
				if (!string.IsNullOrEmpty(table))
				{
					zhuyan = Seltetix.EString.Eval(table, new object[0]);
					break;
				}
			}
			// Table results below 1, including no match, fall back to yanshenLen_1 for the first row
			// or yanshenLen_n for the others.
			if (zhuyan >= 1) return zhuyan;
			// The fallback expression receives only twoxf. Any other variable it names is not
			// supplied here.
			return Seltetix.EString.Eval(pai < 2 ? LiangGC.setting.yanshenLen_1 : LiangGC.setting.yanshenLen_n, new object[]
			{
				"twoxf",
				L
			});

		}
		///<summary>
		///腰筋最大值计算 +Max(2,1,1)
		///</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static double GetMaxYanshen(string txt, double L, double Ln, double LW, double LH, Seltetix.JB_ZJ_B jzb)
		{
			// Every "max" is removed, along with one run of leading ASCII or full-width opening
			// brackets and one run of trailing closing brackets. Example: "max(lae,0.5*twoxf)"
			// becomes "lae,0.5*twoxf".
			txt = txt.Replace("max", "").TrimStart(new char[]
					{
						'(',
						'（'
					}).TrimEnd(new char[]
					{
						')',
						'）'
					});
			// Arguments may be separated by ASCII or full-width commas. Split always returns at
			// least one element, so Max has something to compare.
			string[] array = txt.Split(new char[]
					{
						',',
						'，'
					});
			double[] array2 = new double[array.Length];
			for (int i = 0; i < array.Length; i++)
			{
				// Each argument sees lae, lixing, twoxf, lw and lh; d is not among the variables
				// passed here.
				array2[i] = Seltetix.EString.Eval(array[i], new object[]
				{
						"lae", GetLae(jzb), "lixing", Ln, "twoxf", L, "lw", LH, "lh", LW
				});
			}
			return array2.Max();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static int GetWanGou(Seltetix.JB_ZJ_B jb, Seltetix.BeamStyle LiangType, double LiangHeight, double LiangWidth, bool isDZhu = false)
		{
			// top_KL_LL_wangou is the default. The KZL and WKL expressions apply only when isDZhu
			// is set and the style is PrestressedConcreteSingle or RoofConcrete respectively.
			string expr = LiangGC.setting.top_KL_LL_wangou;
			if (LiangType == Seltetix.BeamStyle.PrestressedConcreteSingle && isDZhu)
			{
				expr = LiangGC.setting.top_KZL_wangou;
			}
			else if (LiangType == Seltetix.BeamStyle.RoofConcrete && isDZhu)
			{
				expr = LiangGC.setting.top_WKL_wangou;
			}
			// An empty expression means no hook and returns 0. A null expression is not caught by
			// this test.
			if (expr == "")
			{
				return 0;
			}
			// The cast to int truncates the evaluated value instead of rounding it.
			return (int)Seltetix.EString.Eval(expr, new object[]
			{
				"d",
				jb.ZJ,
				"l",
				GetLae(jb),
				"h",
				LiangHeight,
				"w",
				LiangWidth
			});
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static int GetWanGou(Seltetix.JB_ZJ_B jb, bool IsTop)
		{
			string text = "";
			// Top and bottom each have a general expression (_jl), with replacements for
			// CombinedConcreteSingle (_ctl) and PrestressedConcreteDouble (_jcl).
			if (IsTop)
			{
				text = LiangGC.setting.wangou_t_jl;
				if (LiangGC.setting.LType == Seltetix.BeamStyle.CombinedConcreteSingle) text = LiangGC.setting.wangou_t_ctl;
				else if (LiangGC.setting.LType == Seltetix.BeamStyle.PrestressedConcreteDouble) text = LiangGC.setting.wangou_t_jcl;
			}
			else
			{
				text = LiangGC.setting.wangou_b_jl;
				if (LiangGC.setting.LType == Seltetix.BeamStyle.CombinedConcreteSingle) text = LiangGC.setting.wangou_b_ctl;
				else if (LiangGC.setting.LType == Seltetix.BeamStyle.PrestressedConcreteDouble) text = LiangGC.setting.wangou_b_jcl;
			}
			// Unlike the overload above, this result is rounded to a multiple of 10.
			return (int)DelGeWei(Seltetix.EString.Eval(text.ToLower(), new object[]
			{
				"l",
				GetLae(jb),
				"d",
				jb.ZJ
			}), 10, 0.01);
		}
		///<summary>
		///跳梁弯钩
		///</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static long GetXTLWanGou(Seltetix.JB_ZJ_B jb, double LiangHeight, double LiangWidth)
		{
			long num = (long)Seltetix.EString.Eval(LiangGC.setting.top_tiaoliang_wangou, new object[]
			{
				"d",
				jb.ZJ,
				"l",
				GetLae(jb),
				"h",
				LiangHeight,
				"w",
				LiangWidth
			});
			// The hook is capped just below the beam height. Example: height 600 with an evaluated
			// 650 returns 550. Values under the height are returned unchanged.
			if (num >= (long)LiangHeight)
			{
				return (long)LiangHeight - 50L;
			}
			return num;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string GetShangBuPaiTable(Seltetix.Jiemian jiemian)
		{
			// A section without height gives "". Otherwise the table text is prefixed with ";" so
			// it can be appended to a ';'-separated list, and an empty lookup stays empty.
			if (jiemian.H < 1)
			{
				return "";
			}
			string table = GetShangBuPaiTable(jiemian.H, jiemian.W).ToString();

			return !string.IsNullOrEmpty(table) ? (";" + table) : "";
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static Seltetix.YaoJin GetShangBuPaiTable(double H, double W)
		{
			// Rows are formatted with banhou set to the height above the slab (H minus
			// GetYaoJinBanHou), while h and w are the full section sizes.
			double height = H - GetYaoJinBanHou(H);
			string[] array = Regex.Split(LiangGC.setting.yaojin_table, "\r\n");
			foreach (string text2 in array)
			{
				string text = Seltetix.Formula.FormatA(text2, new object[]
				{
					"banhou",
					height,
					"h",
					H,
					"w",
					W
				});
				// Only the first row that formats to non-blank text is considered. If that text
				// parses to a bar with ZJ 0, the table scan stops and the code falls through to
				// the default rule below.
				if (!string.IsNullOrEmpty(text.Trim()))
				{
					if (new Seltetix.JB_ZJ(text).ZJ == 0f)
					{
						break;
					}
					return new Seltetix.YaoJin(text);
				}
			}
			// Fallback: when the height above the slab reaches yaojin_fubanHeight and
			// yaojin_yaojin is set, that fixed spec is used. Otherwise the default YaoJin is
			// returned.
			if (height >= Seltetix.EString.ToDouble(LiangGC.setting.yaojin_fubanHeight) && !string.IsNullOrEmpty(LiangGC.setting.yaojin_yaojin))
			{
				return new Seltetix.YaoJin(LiangGC.setting.yaojin_yaojin);
			}
			return default(Seltetix.YaoJin);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static double GetYaoJinSet(int position, Seltetix.JB_ZJ_B data)
		{
			// yaojin_wangou is used for position 0 and for any position outside 1 to 4. Positions
			// 1 and 2 select anchorages and positions 3 and 4 select laps.
			string expr = LiangGC.setting.yaojin_wangou;
			if (position == 1)
			{
				expr = LiangGC.setting.yaojin_G_maogu;
			}
			else if (position == 2)
			{
				expr = LiangGC.setting.yaojin_N_maogu;
			}
			else if (position == 3)
			{
				expr = LiangGC.setting.yaojin_G_dajie;
			}
			else if (position == 4)
			{
				expr = LiangGC.setting.yaojin_N_dajie;
			}
			string expr2 = expr.ToLower();
			object[] array = new object[4];
			array[0] = "d";
			array[1] = data.ZJ;
			array[2] = "l";
			object[] array2 = array;
			int num = 3;
			Seltetix.JB_ZJ jz = data;
			int LaeType;
			// Lap positions 3 and 4 call GetYaoJinLae with IsQZLae false, so their l comes from
			// the lae_lb path. Anchorage and hook positions use lae_zq when the style allows it.
			if (position == 3 || position == 4)
			{
				LaeType = 0;
			}
			else
			{
				LaeType = 1;
			}
			array2[num] = GetYaoJinLae(jz, LaeType != 0);
			// Halving, rounding to a multiple of 5 and doubling leaves the result on a multiple of
			// 10, as in GetDaJieLen.
			return DelGeWei(Seltetix.EString.Eval(expr2, array) / 2.0, 5, 0.01) * 2L;
		}
		//获取腰筋锚固长度
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static double GetYaoJinLae(Seltetix.JB_ZJ jzb, bool IsQZLae = true)
		{
			if (jzb.JB.V == 0)
			{
				return 0.0;
			}
			if (IsQZLae && LiangGC.setting.LType != Seltetix.BeamStyle.GeneralConcrete)
			{
				double num = 0.0;
				num = LiangGC.setting.lae_zq[jzb.JB.V - 1];
				if (jzb.ZJ > 25f)
				{
					num = (int)Math.Ceiling(num * 1.1);
				}
				num *= (double)jzb.ZJ;
				// Unlike GetLae, the 600 floor for coupling beams applies only when yaojin_LL_600
				// is also enabled.
				if (LiangGC.setting.LType == Seltetix.BeamStyle.CouplingConcrete && LiangGC.setting.yaojin_LL_600)
				{
					num = Math.Max(600.0, num);
				}
				return num;
			}
			return LiangGC.setting.lae_lb[jzb.JB.V - 1] * jzb.ZJ * ((jzb.ZJ > 25) ? 1.1 : 1);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static double getYaoJinDjLen(double SX, Seltetix.JB_ZJ_B jb)
		{
			int LaeType;
			// Picks the first span whose X plus 80% of its length reaches SX, or the last span if
			// none does. Example: spans at X 0 with length 5000 and at X 5000 with length 6000,
			// with SX 4500, give 4000 < 4500 and then 9800 ≥ 4500, so the second span is picked.
			// An empty list makes Last throw.
			var kuaData = LiangGC.Liang.LiangList.Find( u=>u.X+u.Lenght*0.8>=SX)??LiangGC.Liang.LiangList.Last();
			
			// A span whose YaoJin has N set uses the N lap expression (position 4); otherwise the
			// G lap expression (position 3) is used.
			if(kuaData.YaoJin.N)
				LaeType = 4;
			else 
				LaeType = 3;

			return GetYaoJinSet(LaeType, jb);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static double GetYaoJinBanHou(double Height, string JZ)
		{
			// The result depends only on yaojin_banhou: 0 when it is empty, else its integer
			// value. int.Parse throws on non-integer text.
			if (!string.IsNullOrEmpty(LiangGC.setting.yaojin_banhou))
			{
				return int.Parse(LiangGC.setting.yaojin_banhou);
			}
			return 0;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static double GetYaoJinBanHou(double Height)
		{
			string[] array = new string[]
					{
						LiangGC.setting.yaojin_fubanHeight,
						LiangGC.setting.yaojin_yaojin,
						LiangGC.setting.yaojin_banhou
					};
			// When yaojin_fubanHeight is empty, a threshold of 200 is used. Below the threshold
			// the result is 0, and at or above it the result is yaojin_banhou, or 0 if that
			// setting is empty.
			if (Height >= int.Parse(!string.IsNullOrEmpty(array[0]) ? array[0] : "200"))
			{
				if (!string.IsNullOrEmpty(array[2]))
				{
					return int.Parse(array[2]);
				}
				return 0;
			}
			return 0;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string GetYaoJinTable(double H, double W)
		{
			double banHou = GetYaoJinBanHou(H);
			string[] array = Regex.Split(LiangGC.setting.yaojin_table, "\r\n");
			foreach (string text2 in array)
			{
				// Unlike GetShangBuPaiTable(H, W), each row is lowercased, banhou receives the
				// thickness itself, and the first non-blank formatted row is returned as text
				// without parsing.
				string text = Seltetix.Formula.FormatA(text2.ToLower(), new object[]
				{
					"banhou",
					banHou,
					"h",
					H,
					"w",
					W
				});
				if (!string.IsNullOrEmpty(text.Trim()))
				{
					return text;
				}
			}
			return "";
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string GetGujinTable(Seltetix.Jiemian jiemian)
		{
			// Same wrapping as GetShangBuPaiTable(Jiemian): "" for a section without height,
			// otherwise the lookup prefixed with ";".
			if (jiemian.H < 1)
			{
				return "";
			}
			string gujinTable = GetGujinTable(jiemian.H, jiemian.W);

			return !string.IsNullOrEmpty(gujinTable) ? (";" + gujinTable) : "";
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string GetGujinTable(double H, double W)
		{
			string[] array = Regex.Split(LiangGC.setting.gujin_table, "\r\n");
			string LName = LiangGC.Liang.Lname;
			// Keeps only the first regex match of the current beam name. Example: "LL3" gives
			// "LL". A name with no match gives "".
			LName = Regex.Match(LName, "[LT]?[BQDKLHJWZ](K|WK|Q|SLZJ)?").Value;
			foreach (string text in array)
			{
				// A row containing a space is a name row and is used only if it splits into
				// exactly two parts whose first part equals the reduced name. Otherwise it is
				// skipped without being formatted.
				if (text.Contains(" "))
				{
					string[] array2 = text.Split(new string[]
							{
								" "
							}, StringSplitOptions.RemoveEmptyEntries);
					if (array2.Length == 2)
					{
						if (array2[0] == LName)
						{
							return array2[1];
						}
					}
				}
				else
				{
					// A row without a space is a size rule formatted with h and w. Name rows and
					// rule rows are tried in table order, and the first hit wins.
					string text2 = Seltetix.Formula.FormatA(text, new object[]
							{
								"h",
								H,
								"w",
								W
							});
					if (!string.IsNullOrEmpty(text2.Trim()))
					{
						return text2;
					}
				}
			}
			return "";
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string GetLagouJBZJ(double H, double W)
		{
			// This literal is returned when no ','-separated rule formats to non-blank text.
			string result = "[事件计算错误]";
			string[] array = LiangGC.setting.lagou_zhijing.Split(new char[]
					{
						','
					});
			foreach (string text2 in array)
			{
				string text = Seltetix.Formula.FormatA(text2, new object[]
				{
					"h",
					H,
					"w",
					W
				});
				if (!string.IsNullOrEmpty(text.Trim()))
				{
					return text;
				}
			}
			return result;
		}
		///<summary>
		///计算下部筋弯钩
		///</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static int GetXiaBuWG(Seltetix.JB_ZJ jb, double LiangHeight, double LiangWidth, bool IsL)
		{
			string expr = LiangGC.setting.bottom_KL_LL_wangou;
			// GeneralConcrete beams with IsL false use bottom_L_JZL_wangou. Here h and w are
			// passed as strings, whereas the other methods pass numbers.
			if (LiangGC.setting.LType == Seltetix.BeamStyle.GeneralConcrete && !IsL) expr = LiangGC.setting.bottom_L_JZL_wangou;
			return (int)Seltetix.EString.Eval(expr, new object[]
			{
				"d",
				jb.ZJ,
				"l",
				GetLae(jb),
				"h",
				LiangHeight.ToString(),
				"w",
				LiangWidth.ToString()
			});
		}
		///<summary>
		///position=0上平长度
		///position=1高度
		///</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static double GetLiangKou(double data, int position = 0)
		{
			// position must be 0 or 1; any other value throws IndexOutOfRangeException. The same
			// data is bound to both h and w.
			string expr = new string[]
			{
				LiangGC.setting.bottom_shangpingLen,
				LiangGC.setting.bottom_height
			}[position];
			return Seltetix.EString.Eval(expr, new object[]
			{
				"h",
				data,
				"w",
				data
			});
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static int GetDiaojinGJGS(double JJ)
		{
			int result = 0;
			// The first ','-separated rule that formats to non-blank text with jj is parsed as an
			// int, and that parse throws on non-integer text. No match gives 0.
			string[] array = LiangGC.setting.diaojin_num.Split(new char[]
					{
						','
					});
			foreach (string text2 in array)
			{
				string text = Seltetix.Formula.FormatA(text2, new object[]
				{
					"jj",
					JJ
				});
				if (!string.IsNullOrEmpty(text.Trim()))
				{
					return int.Parse(text);
				}
			}
			return result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static double GuJinBaoHu(double LenData, bool IsWidth = true)
		{
			// Half the absolute difference between the configured outline and the section size.
			// Example: gujin_width "w-50" with 300 gives 250, a difference of -50, and a result of
			// 25.
			double num = GetGuJinSet(IsWidth ? 0 : 1, LenData);
			num -= LenData;
			return Math.Abs(num / 2.0);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static double GetGuJinSet(int Position, double LenData)
		{
			// Position indexes the four expressions from 0 to 3; any other value throws. LenData
			// is bound to both h and w.
			string expr = new string[]
			{
				LiangGC.setting.gujin_width,
				LiangGC.setting.gujin_height,
				LiangGC.setting.gujin_danzhi_len,
				LiangGC.setting.gujin_lagou_len
			}[Position];
			return (double)Seltetix.EString.Eval(expr, new object[]
			{
				"h",
				LenData,
				"w",
				LenData
			});
		}
		///<summary>
		///计算断料
		///</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static long GetYuanCai(double zj)
		{
			Tuple<double, List<int>, double[]> tuple = GetYuanCaiLenAndDjType(zj);
			if (tuple == null)
			{
				// 9000 is returned only when the yuancai table has no rows. Otherwise Item1 is
				// truncated to long.
				return 9000;
			}
			return (long)tuple.Item1;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static Tuple<double, List<int>, double[]> GetYuanCaiLenAndDjType(double zj)
		{
			string[] array = LiangGC.setting.yuancai_table;
			if (array.Length == 0) return null;
			List<int> djType = new List<int>();
			// The first row is parsed up front as the fallback, so it must have at least six ';'
			// fields even if another row matches later.
			Tuple<double, List<int>, double[]> value = getYCAdnDjType(array[0].Split(';'));
			foreach (string text in array)
			{
				if (string.IsNullOrEmpty(text)) continue;
				string[] sg = text.Split(';');
				djType = Seltetix.EString.ToIntS(sg[0]);
				if (djType.Count == 0) continue;
				int num = djType.Min();
				int num2 = djType.Max();
				// The row covers every diameter from the smallest to the largest integer in field
				// 0, inclusive. Example: "12,25" matches a zj of 18 as well. Blank rows and rows
				// without integers are skipped.
				if (zj >= num && zj <= num2)
				{
					return getYCAdnDjType(sg);
				}
			}
			return value;
		}
		///<summary>
		///原材长度和搭接类型
		///</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static Tuple<double, List<int>, double[]> getYCAdnDjType(string[] sg)
		{
			// When sg has only two fields, the loop never runs and t keeps 9000; field 1 otherwise
			// overrides it.
			double t = 9000.0;
			List<int> x = new List<int>();
			List<double> l = new List<double>();
			for (int i = 1; i < sg.Length - 1; i++)
			{
				if (i == 1)
				{
					t = double.Parse(sg[i]);
				}
				else x.Add(DjNameToDjType(sg[i].ToString()));
			}
			// Field 5 is read as a list of cut lengths, so sg needs at least six fields. Only
			// positive lengths not longer than t are kept, and t is put first. Example: t 9000
			// with "6000,12000,0" gives [9000, 6000].
			List<int> list = Seltetix.EString.ToIntS(sg[5]);
			foreach (int num in list)
			{
				if (num > 0 && t >= num)
					l.Add(num);
			}
			l.Insert(0, t);
			return new Tuple<double, List<int>, double[]>(t, x, l.ToArray());
		}

		//检查CELL里的钢筋长度
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool CellLen(string data)
		{
			// The regex only requires a run of 4 or 5 digits somewhere in the text. The whole
			// string must still be an int, so "9000mm" is refused.
			Regex regex = new Regex("[0-9]{4,5}");
			Match match = regex.Match(data);
			if (!match.Success) return false;
			int num;
			if (!int.TryParse(data, out num)) return false;
			// Accepts 1000 to 20000 inclusive. Example: "9000" passes and "25000" fails.
			if (num < 1000 || num > 20000) return false;
			return true;
		}
		//检查CELL里的钢筋弯钩
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool CellDaJie(string data)
		{
			// Exact, case-sensitive comparison against six names. Null and any other text return
			// false.
			if (data == "单边一级") return true;
			if (data == "单边二级") return true;
			if (data == "绑扎") return true;
			if (data == "螺纹") return true;
			if (data == "对焊") return true;
			if (data == "平面") return true;
			return false;
		}
		//过滤箍筋
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string CellGJ(string data)
		{
			List<int> xx = Seltetix.EString.ToIntS(data);
			// Values above 99 are dropped and at most the first two survivors are kept. Example:
			// integers 10, 100 and 8 give "10/8", and no survivors give "".
			xx.RemoveAll(d => d > 99);
			if (xx.Count == 0) return "";
			string r = xx[0].ToString();
			if (xx.Count > 1) r = $"{r}/{xx[1]}";
			return r;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static int LayerNameToNum(string LayerName)
		{
			// Null and unknown names return -1, unlike GetLayerInt.
			if (LayerName != null)
			{
				if (LayerName == "剖面索引层")
				{
					return 0;
				}
				if (LayerName == "文本层")
				{
					return 1;
				}
				if (LayerName == "钢筋层")
				{
					return 2;
				}
			}
			return -1;
		}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetLabelTag(string LName)
        {
            string LL_table = LiangGC.setting.LL_table;
            // Splitting on '\r' and '\n' separately leaves empty entries between CRLF pairs. They
            // have no space, so they never match.
            string[] lines = LL_table.Split(new char[] { '\r', '\n' });

            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i];

                // 找到当前简称在表格里的描述
                int spaceIndex = line.IndexOf(' ');
                // Only the first space counts, and it must sit exactly at LName's length. Example:
                // with LName "kl", the line "KL frame" matches case-insensitively and is returned
                // whole. When nothing matches, LName itself is returned.
                if (spaceIndex == LName.Length)
                {
                    string firstPart = line.Substring(0, spaceIndex);

                    // 比较两个简称是否相同
                    if (firstPart.ToLower() == LName.ToLower()) 
                    {
                        return line;
                    }
                }
            }
            return LName; 
        }

        ///<summary>
        ///整理简称表：合并空白并去掉空行
        ///</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string updateLL(string LLS)
		{
			char[] separator = new char[]
			{
				'\r',
				'\n'
			};
			// Runs of whitespace other than CR and LF collapse to a single space, while line
			// breaks are kept for the split.
			string[] array = new Regex("[^\\S\\r\\n]+").Replace(LLS, " ").Split(separator);
			LLS = "";
			string[] array2 = array;
			// Empty lines are dropped, leading spaces are trimmed and every kept line ends with
			// "\r\n". Example: "  KL   a\n\nL b" becomes "KL a\r\nL b\r\n". Trailing spaces
			// remain.
			foreach (string text in array2)
			{
				if (string.IsNullOrEmpty(text)) continue;
				LLS = LLS + text.TrimStart(new char[]
						{
							' '
						}) + "\r\n";
			}
			return LLS;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static double TLaeLen(double zlen, Seltetix.JB_ZJ_B jb, bool IsDZ = false)
		{
			double result = 0.0;
			if (isJcl)
			{
				// In PrestressedConcreteDouble with IsDZ set, the length is max(12d, zlen/2) but
				// no more than zlen minus the cover at position 1. Example: zlen 600, d 20 and
				// cover 40 give max(240, 300) = 300, under the 560 cap.
				if (LiangGC.setting.LType == Seltetix.BeamStyle.PrestressedConcreteDouble && IsDZ)
				{
					double laeBaoHu = zlen - GetLaeBaoHu(zlen, 1);
					result = Math.Max((float)12 * jb.ZJ, zlen / 2.0);
					if (laeBaoHu < result)
					{
						result = laeBaoHu;
					}
				}
				else result = GetLae(jb);
				// With isjclzhimao off, IsDZ replaces every value above with zlen+100.
				if (!LiangGC.setting.isjclzhimao && IsDZ)
					result = zlen + 100;
			}
			else
			{
				result = GetLae(jb, true);

                if (LiangGC.setting.iszhimaoOver5 && LiangGC.setting.LType != Seltetix.BeamStyle.GeneralConcrete)
                {
					// This raises the result to at least zlen/2+5d. Example: zlen 600, d 20 and
					// lae 280 give 560 < 800, so the result becomes 300+100 = 400.
					if (result * 2 < zlen + (float)10 * jb.ZJ) result = zlen / 2 + (float)5 * jb.ZJ;
				}
			}
			return result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static int TWanGou(Seltetix.JB_ZJ_B jb, ZhuData zhu, double laelen, double lae, int pai, bool IsDZ, bool isR = false)
		{
			KuaData lZhu = zhu.lZhu;
			KuaData rZhu = zhu.rZhu;
			int result = 0;
			if (isJcl)
			{
				// A bar in a row above the first gets no hook when the neighbour on the chosen
				// side exists but has no further neighbour beyond it.
				if (pai > 1 && ((isR) ? (lZhu != null && lZhu.lZhu == null) : (rZhu != null && rZhu.rZhu == null)))
				{
					result = 0;
				}
				else
				{
					string text = LiangGC.setting.wangou_t_jl;
					if (LiangGC.setting.LType == Seltetix.BeamStyle.CombinedConcreteSingle)
					{
						text = LiangGC.setting.wangou_t_ctl;
					}
					else if (LiangGC.setting.LType == Seltetix.BeamStyle.PrestressedConcreteDouble)
					{
						text = LiangGC.setting.wangou_t_jcl;
					}
					// Uses the same expression choice as GetWanGou(jb, true), but the result is
					// truncated rather than rounded to a multiple of 10.
					result = (int)Seltetix.EString.Eval(text.ToLower(), new object[]
					{
						"l",
					   GetLae(jb),
					   "d",
					   jb.ZJ
					});
				}
			}
			else
			{
				// isR reads the left neighbour and otherwise the right one. Its height and width
				// feed the hook expression.
				KuaData kuaData = isR ? lZhu : rZhu;
				if (LiangGC.setting.LType == Seltetix.BeamStyle.PrestressedConcreteSingle && IsDZ == true && pai > 1)
				{
					// Passing FrameConcrete means neither special case in GetWanGou applies, so
					// top_KL_LL_wangou is used. The hook is then lengthened until hook plus laelen
					// reaches lae, and finally to at least 15 times the truncated diameter.
					// Example: lae 800, laelen 500 and a formula value of 200 give 300, and d 25
					// raises that to 375.
					result = GetWanGou(jb, Seltetix.BeamStyle.FrameConcrete, kuaData.Height, kuaData.Width, IsDZ);
					if (result + laelen < lae)
					{
						result = (int)(lae - laelen);
					}
					if (result < (double)(15f * jb.ZJ))
					{
						result = 15 * (int)jb.ZJ;
					}
				}
				else
				{
					result = GetWanGou(jb, LiangGC.setting.LType, kuaData.Height, kuaData.Width, IsDZ);
				}
			}
			return result;
		}

		/// <summary>
		/// 生成端部弯钩数据
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static int[] getDuanBu10(int Type, int p, double len)
		{
			// Element 5 always equals len and element 4 is 0.575 of len, both truncated. Example:
			// len 300 gives factor 1.5 and the array [10*Type, p, 0, 59, 172, 300, 300].
			var factor = len / 200;
			return new int[] { 10 * Type, p, 0, 59, (int)(115 * factor), (int)(200 * factor), (int)(len) };
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static int[] bWanGou(Seltetix.JB_ZJ_B jb, ZhuData zhu, double laelen, double lae, bool IsT, bool isR = false)
		{
			KuaData lZhu = zhu.lZhu;
			KuaData rZhu = zhu.rZhu;
			int result = 0;
			int[] resultArr = null;
			if (isJcl)
			{
				result = GetWanGou(jb, false);
			}
			else
			{
				// isR reads the left neighbour and otherwise the right one. The second array
				// element records the side: -1 when isR is set, 1 otherwise.
				KuaData kuaData = isR ? lZhu : rZhu;
				string expr = LiangGC.setting.bottom_KL_LL_wangou;
				if (LiangGC.setting.LType == Seltetix.BeamStyle.GeneralConcrete && !kuaData.YaoJin.N)
				{
					expr = LiangGC.setting.bottom_L_JZL_wangou;
					result = (int)Seltetix.EString.Eval(expr, new object[]
					{
						"d",
						jb.ZJ,
						"l",
						GetLae(jb),
						"h",
						kuaData.Height,
						"w",
						kuaData.Width
					});

					// With bottom_L_wangou_135 enabled the hook is a seven-element getDuanBu10
					// array of type -10; otherwise it is the three-element form [-2, side,
					// length].
					if (LiangGC.setting.bottom_L_wangou_135 && LiangGC.setting.bottom_L_wangou_135)
						resultArr = getDuanBu10(-1, isR ? -1 : 1, result);
					else resultArr = new int[] { -2, isR ? -1 : 1, (int)result };
				}
				else
				{

					result = (int)Seltetix.EString.Eval(expr, new object[]
					{
						"d",
						jb.ZJ,
						"l",
						GetLae(jb),
						"h",
						kuaData.Height,
						"w",
						kuaData.Width
					});

					// PrestressedConcreteSingle spans with a missing neighbour get the same top-up
					// as TWanGou: hook plus laelen at least lae, and the hook at least 15 times
					// the truncated diameter.
					if (LiangGC.setting.LType == Seltetix.BeamStyle.PrestressedConcreteSingle && (lZhu == null || rZhu == null))
					{
						if (result + laelen < lae)
						{
							result = (int)(lae - laelen);
						}
						if (result < (double)(15f * jb.ZJ))
						{
							result = 15 * (int)jb.ZJ;
						}
					}
					resultArr = new int[] { -2, isR ? -1 : 1, (int)result };
				}

			}

			// A zero or negative hook length means no hook, and null is returned.
			if (result <= 0)
				resultArr = null;

			return resultArr;
		}
		///<summary>
		///计算下部筋弯钩
		///</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void BWanGou(GangJin gangjin, Seltetix.JB_ZJ_B jb, ZhuData zhu, ref double laelen, double lae, bool IsT, bool isR = false)
		{
			int[] hook = bWanGou(jb, zhu, laelen, lae, IsT, isR);
			// The hook array is converted element by element with GangJin.ToLong, and null stays
			// null.
			var d = hook == null ? null : Array.ConvertAll<int, long>(hook, GangJin.ToLong);
			double laeBaoHu = GetLaeBaoHu(zhu.Lenght, 1);
			if (isR)
			{
				gangjin.ELen = d;
				if (d != null && d.Length > 0)
				{
					// With a hook, the bar end is pulled back from the far face of the support by
					// the cover and by bottom_duopai_suojin for each layer after the first.
					// Example: X 1000, length 600, cover 50, layer 2 and step 25 give
					// 1000+600-50-25 = 1525.
					gangjin.EX = zhu.X + zhu.Lenght - laeBaoHu - (gangjin.CengShu - 1) * LiangGC.setting.bottom_duopai_suojin;
				}
				else
				{
					int num = Seltetix.EString.ToInt(LiangGC.setting.lae_qz_fujia);
					// The extra anchorage is added only while it still stays 25 inside the
					// support; the caller gets it back in laelen.
					if (laelen + num < zhu.Lenght - 25.0)
					{
						laelen = laelen + num;
					}
				}
			}
			else
			{
				gangjin.SLen = d;
				if (d != null && d.Length > 0)
				{
					// The start mirrors the end: support X plus the cover plus the per-layer step.
					gangjin.SX = zhu.X + laeBaoHu + (gangjin.CengShu - 1) * LiangGC.setting.bottom_duopai_suojin;
				}
				else
				{
					// Without a hook, laelen grows by lae_qz_fujia under the same 25 limit as the
					// right end.
					int num = Seltetix.EString.ToInt(LiangGC.setting.lae_qz_fujia);
					if (laelen + num < zhu.Lenght - 25.0)
					{
						laelen = laelen + num;
					}
				}
			}
		}
		///<summary>
		///计算下部筋弯钩
		///</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void BWanGou(Seltetix.BeamJin jin, Seltetix.JB_ZJ_B jb, ZhuData zhu, ref double laelen, double lae, bool IsT, bool isR = false)
		{
			int[] result = bWanGou(jb, zhu, laelen, lae, IsT, isR);
			// Same flow as the GangJin overload, but the raw int array is stored and the cover
			// comes from position 0 for isJcl beams or position 1 otherwise.
			double laeBaoHu = GetLaeBaoHu(zhu.Lenght, isJcl ? 0 : 1);
			if (isR)
			{
				jin.RD = result;
				if (result != null && result.Length > 0)
				{
					// The offset per extra row uses jin.Pai where the GangJin overload uses
					// CengShu.
					jin.EX = zhu.X + zhu.Lenght - laeBaoHu - (jin.Pai - 1) * LiangGC.setting.bottom_duopai_suojin;
				}
				else
				{
					int num = Seltetix.EString.ToInt(LiangGC.setting.lae_qz_fujia);
					if (laelen + num < zhu.Lenght - 25.0)
					{
						laelen = laelen + num;
					}
				}
			}
			else
			{
				jin.LD = result;
				if (result != null && result.Length > 0)
				{
					jin.SX = zhu.X + laeBaoHu + (jin.Pai - 1) * LiangGC.setting.bottom_duopai_suojin;
				}
				else
				{
					int num2 = Seltetix.EString.ToInt(LiangGC.setting.lae_qz_fujia);

					if (laelen + num2 < zhu.Lenght - 25.0)
					{
						laelen = laelen + num2;
					}
				}
			}
		}
		///<summary>
		///计算下部筋锚固长度
		///</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static double BLaeLen(KuaData kua1, double zlen, Seltetix.JB_ZJ_B jb, bool IsT, bool IsDZ)
		{
			double result = 0.0;
			if (isJcl)
			{
				if (LiangGC.setting.LType == Seltetix.BeamStyle.PrestressedConcreteDouble && IsDZ)
				{
					// Same cap as TLaeLen but uses the cover at position 0.
					double num = zlen - GetLaeBaoHu(zlen, 0);
					result = Math.Max((float)12 * jb.ZJ, zlen / 2.0);
					if (num < result)
					{
						result = num;
					}
				}
				else result = GetLae(jb);
				// Unlike TLaeLen, this override to zlen+100 applies whether or not IsDZ is set.
				if (!LiangGC.setting.isjclzhimao)
					result = zlen + 100;
			}
			else
			{
				if (IsT)
				{
					string expr = LiangGC.setting.bottom_tiaoliang_maogu;
					// The width is truncated to int before evaluation, and the
					// bottom_tiaoliang_maogu expression is used instead of GetLae.
					result = Seltetix.EString.Eval(expr, new object[]
					{
						"h",
						kua1.Height,
						"w",
						(int)kua1.Width,
						"d",
						jb.ZJ,
						"l",
						GetLae(jb)
					});
				}
				else if (LiangGC.setting.LType == Seltetix.BeamStyle.GeneralConcrete)
				{
					if (kua1.YaoJin.N)
						result = GetLae(jb);
					else
					{
						string expr = LiangGC.setting.bottom_L_JZL_maogu;
						// In this expression d already includes the 1.1 factor for diameters above
						// 25. Example: ZJ 28 is passed as 30.8.
						result = Seltetix.EString.Eval(expr, new object[]
						{
							"h",
							kua1.Height,
							"w",
							(int)kua1.Width,
							"d",
							jb.ZJ * ( jb.ZJ>25?1.1:1 ),
							"l",
							GetLae(jb)
						});
					}
				}
				else
				{
					result = GetLae(jb);
				}
				if (LiangGC.setting.iszhimaoOver5 && LiangGC.setting.LType != Seltetix.BeamStyle.GeneralConcrete)
				{
					// Same rule as in TLaeLen: the result becomes at least zlen/2+5d whenever
					// iszhimaoOver5 is set and the style is not GeneralConcrete.
					if (result * 2 < zlen + 10 * (float)jb.ZJ) result = zlen / 2 + (float)5 * jb.ZJ;
				}
			}
			return result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static double YLaeLen(ZhuData zhu, Seltetix.JB_ZJ_B jb, Seltetix.YaoJin yj)
		{
			// An N type selects the N anchorage expression (position 2); otherwise the G anchorage
			// expression (position 1) is used.
			double result = GetYaoJinSet(yj.N ? 2 : 1, jb);
			if (LiangGC.setting.LType == Seltetix.BeamStyle.PrestressedConcreteSingle)
			{
				if (zhu != null)
				{
					// At a support with a missing neighbour in PrestressedConcreteSingle, the
					// length becomes at least the lae_lb anchorage and at least half of (support
					// length + 10d). Example: support 600 and d 16 give 380.
					if (zhu.lZhu == null || zhu.rZhu == null)
					{
						result = Math.Max(result, GetLae(jb, false));
						result = Math.Max(result, 0.5 * (zhu.Lenght + (float)10 * jb.ZJ));
					}
				}
			}
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static double YWanGou(KuaData kua, Seltetix.JB_ZJ_B jb)
		{
			double result = GetYaoJinSet(0, jb);
			if (LiangGC.setting.LType == Seltetix.BeamStyle.PrestressedConcreteSingle)
			{
				// In PrestressedConcreteSingle, a span with a missing neighbour gets a hook of at
				// least 15d.
				if (kua.lZhu == null || kua.rZhu == null)
				{
					result = Math.Max(result, 15 * (float)jb.ZJ);
				}
			}
			return result;
		}
		///<summary>
		///算匹配  是否 当量最小的长度为0
		///</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool IsNoPai()
		{
			// Only when ViewType is 2 and ceshi_NoPai is set: a modal message box blocks until it
			// is closed, and then true is returned.
			if (LiangGC.ViewType == 2 && LiangGC.setting.ceshi_NoPai)
			{
				MessageBox.Show("当量长度为空！");
				return true;
			}
			return false;
		}
	}
}
