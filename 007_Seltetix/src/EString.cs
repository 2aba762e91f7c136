using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Globalization;

namespace Seltetix
{
	public static class EString
	{
		/// <summary>
		/// m holds name/value pairs that become script variables before Txt is evaluated, so {"x",
		/// "2", "y", "3"} runs "x = 2" and then "y = 3". Blank names are skipped, a trailing
		/// unpaired item is ignored, and a value that won't parse becomes 0. Any exception, such as
		/// a script error or a null name, returns 0, and so does a null or non-numeric result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double Eval(this string Txt, params object[] m)
		{
            try
			{
				MSScriptControl.ScriptControl scriptControl = new MSScriptControl.ScriptControl();
				scriptControl.Language = "VBScript";
				if (m != null && m.Length > 1)
				{
					int i = 1;
					while (i < m.Length)
					{
						string name = m[i - 1].ToString().Trim();
						if (name != "")
						{
							string valueText = m[i].ToString();
							double value = 0.0;
							double.TryParse(valueText, out value);
							scriptControl.ExecuteStatement(name + " = " + value.ToString("R", CultureInfo.InvariantCulture));
						}
						i += 2;
					}
				}
				object result = scriptControl.Eval(Txt.Replace("^", "^"));
				if (result == null)
				{
					return 0.0;
				}
				else
				{
					double number = 0.0;
					double.TryParse(result.ToString(), out number);
					return number;
				}
			}
			catch
			{
			}
			return 0.0;
		}

		/// <summary>
		/// Null text gives a one-element array of default(T). Each piece between separators becomes
		/// one element: blank pieces become default(T), and the rest pass untrimmed through T's
		/// TypeDescriptor converter. So "1,,3" as int gives {1, 0, 3}, and a piece the converter
		/// rejects throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static T[] StrToArr<T>(this string v, char[] sep)
		{
			if (v == null)
			{
				return new T[1];
			}
			else
			{
				string[] source = v.Split(sep);
				if (source.Length == 0)
				{
					return new T[1];
				}
				else
				{
                    return source.Select((Func<string, T>)((V) =>
                    {
                        if (V.Trim() == "") { return default(T); }

                        return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFrom(V);
                    })).ToArray<T>();
                }
			}
		}

		/// <summary>
		/// Same as the overload above, splitting on ',' only.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static T[] StrToArr<T>(this string v)
		{
			if (v == null)
			{
				return new T[1];
			}
			else
			{
				string[] source = v.Split(new char[]
				{
						','
				});
				if (source.Length == 0)
				{
					return new T[1];
				}
				else
				{
					return source.Select((string V) =>
                    {
                        if (V.Trim() == "") { return default(T); }

                        return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFrom(V);
                    }).ToArray<T>();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int ToInt(this string s)
		{
			return (int)s.Val();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static float ToSingle(this string s)
		{
			return (float)s.Val();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte ToByte(this string s)
		{
			return (byte)s.Val();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double ToDouble(this string s)
		{
			return s.Val();
		}

		/// <summary>
		/// Reads a leading number and ignores whatever follows: an optional sign, then digits with
		/// at most one '.'. Tab, newline, carriage return, space and ideographic space are skipped,
		/// even between digits. "-3.25" accumulates 325 over three digits, one of them before the
		/// point, then scales by 10^-2 and negates. No exponent is read, so "1e5" gives 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double Val(this string InputStr)
		{
			if(InputStr == null)
			{
				 return 0d;
			}

			else
			{
			    char c;
				int digitCount = 0;
				int fractionDigits = 0;
				int integerDigits = 0;
				int length = InputStr.Length;
				double value = 0.0;
				int i;
				for (i = 0; i < length - 1; i++)
				{
					c = InputStr[i];
					if (c != '\t' && c != '\n' && c != '\r' && c != ' ' && c != '\u3000')
					{
						break;
					}
				}
				// Only empty input reaches this, because the scan above stops at the last
				// character.
				if (i >= length)
				{
					return 0.0;
				}
				else
				{
					c = InputStr[i];
					bool seenPoint = false;
					bool negative = false;
					double exponent = 0.0;
					char c2 = c;
					if (c2 != '-')
					{
						if (c2 == '+')
						{
							i++;
						}
					}
					else
					{
						negative = true;
						i++;
					}
					while (i < length)
					{
						c = InputStr[i];
						char c3 = c;
						if (c3 != '\t' && c3 != '\n' && c3 != '\r' && c3 != ' ' && c3 != '\u3000')
						{
							if (c3 != '.')
							{
								if (c3 != '0')
								{
									if (c3 < '1' || c3 > '9')
									{
										break;
									}
									value = value * 10.0 + (double)c - 48.0;
									i++;
									digitCount++;
								}
								else
								{
									// Zeros before the first nonzero integer digit stay out of
									// digitCount. Zeros after the point must count: "0.05" needs
									// two fraction digits.
									if (digitCount != 0 || seenPoint)
									{
										value = value * 10.0 + (double)c - 48.0;
										digitCount++;
									}
									i++;
								}
							}
							else
							{
								if (seenPoint)
								{
									break;
								}
								i++;
								seenPoint = true;
								integerDigits = digitCount;
							}
						}
						else
						{
							i++;
						}
					}
					if (seenPoint)
					{
						fractionDigits = digitCount - integerDigits;
						exponent -= (double)fractionDigits;
						value *= Math.Pow(10.0, exponent);
					}
					if (double.IsInfinity(value))
					{
						return 0.0;
					}
					else
					{
						if (negative)
						{
							value = -value;
						}
						return value;
					}
				}
			}
		}

		/// <summary>
		/// Takes, converts and removes the first digit run until none remain, so "a12b3" gives [12,
		/// 3].
		/// </summary>
		public static List<int> ToIntS(this string s)
		{
			List<int> list = new List<int>();
			if (s == null || s.Trim() == "")
			{
				return list;
			}
			else
			{
				while (Regex.IsMatch(s, "\\d+"))
				{
					Match match = Regex.Match(s, "\\d+");
					list.Add(match.Value.ToInt());
					s = new Regex("\\d+").Replace(s, "", 1);
				}
				return list;
			}
		}

		/// <summary>
		/// Returns the first match of pattern, or null for blank v or no match. With del set, that
		/// match is also cut from the caller's string.
		/// </summary>
		public static Match GetMatch(ref string v, string pattern, bool del = false)
		{
			if (v == null || v.Trim() == "")
			{
				return null;
			}
			else
			{
				if (!Regex.IsMatch(v, pattern))
				{
					return null;
				}
				else
				{
					Match match = Regex.Match(v, pattern);
					if (del)
					{
						v = new Regex(pattern).Replace(v, "", 1);
					}
					return match;
				}
			}
		}

		/// <summary>
		/// Rounds to the nearest multiple of 10 using Math.Round's default midpoint-to-even rule:
		/// 25 gives 20 and 35 gives 40.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static long goLong10(this long v)
		{
			v = (long)Math.Round((double)v / 10.0);
			v *= 10L;
			return v;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int goInt10(this int v)
		{
			v = (int)Math.Round((double)v / 10.0);
			v *= 10;
			return v;
		}
	}
}
