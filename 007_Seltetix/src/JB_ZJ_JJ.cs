/*
 * Parses two JB/ZJ pairs and up to two JJ numbers from text and rebuilds text in the same layout.
 * The implicit conversions let it stand in for a string in either direction.
 */
using System.Text.RegularExpressions;
using Seltetix.梁;

namespace Seltetix
{
	public struct JB_ZJ_JJ
	{
		public JB JB1;
		public JB JB2;
		public float ZJ1;
		public float ZJ2;
		public uint JJ1;
		public uint JJ2;

		public JB_ZJ_JJ(string v)
		{
			this.JB1 = (JB)0;
			this.JB2 = (JB)0;
			this.ZJ1 = 0f;
			this.ZJ2 = 0f;
			this.JJ1 = 0U;
			this.JJ2 = 0U;
			if (!string.IsNullOrEmpty(v))
			{
				// The first match anywhere in v fills the groups: 1 and 3 for JB1 and JB2, 2 and 4
				// for ZJ1 and ZJ2, 5 and 6 for JJ1 and JJ2. "48%510_ZJi:100" gives ZJ1 8, ZJ2 10,
				// JJ1 100 and JJ2 0.
				string pattern = "(?:i:(\\d+))?";
				string pattern2 = "(\\d)([\\d.]+)(?:%(\\d)([\\d.]+))?_ZJ";

                string pattern3 = pattern2 + "i:(\\d+)" + pattern;
				Match match = EString.GetMatch(ref v, pattern3, false);
				if (match != null)
				{
					this.JB1 = new JB(match.Groups[1].Value);
					// Without a % part, JB2 copies JB1 and ZJ2 parses from empty text to 0.
					if (match.Groups[3].Value == "")
					{
						this.JB2 = this.JB1;
					}
					else
					{
						this.JB2 = new JB(match.Groups[3].Value);
					}
					this.ZJ1 = EString.ToSingle(match.Groups[2].Value);
					this.ZJ2 = EString.ToSingle(match.Groups[4].Value);
					this.JJ1 = (uint)EString.Val(match.Groups[5].Value);
					this.JJ2 = (uint)EString.Val(match.Groups[6].Value);
				}
			}
		}

		public override string ToString()
		{
			// Empty unless both ZJ1 and JJ1 are nonzero. The % part appears only when ZJ2 is
			// nonzero, and the second i: part only when JJ2 is nonzero.
			if (!this.Method)
			{
				return "";
			}
			else
			{
				string text = this.JB1.ToString() + this.ZJ1.ToString();
				if (this.ZJ2 != 0f)
				{
					text = text + "%" + this.JB2.ToString() + this.ZJ2.ToString();
				}
				if (this.JJ1 == 0U)
				{
					return "";
				}
				else
				{
					text = text + "_ZJi:" + this.JJ1.ToString();
					if (this.JJ2 != 0U)
					{
						text = text + "i:" + this.JJ2.ToString();
					}
					return text;
				}
			}
		}

		public static implicit operator JB_ZJ_JJ(string v)
		{
			return new JB_ZJ_JJ(v);
		}

		public static implicit operator string(JB_ZJ_JJ v)
		{
			return v.ToString();
		}

		public bool Method
		{
			get
			{
				return !(this.ZJ1 == 0f || this.JJ1 == 0U);
			}
		}

		public bool is2ZJ
		{
			get
			{
				return this.ZJ2 != 0f;
			}
		}

		public JB_ZJ JBZJ1
		{
			get
			{
				return new JB_ZJ(this.JB1, this.ZJ1);
			}
		}

		public JB_ZJ JBZJ2
		{
			get
			{
				if (this.ZJ2 == 0f)
				{
					return new JB_ZJ(this.JB1, this.ZJ1);
				}
				else
				{
					return new JB_ZJ(this.JB2, this.ZJ2);
				}
			}
		}
	}
}
