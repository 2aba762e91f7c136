/*
 * A serializable model of one reinforcing bar that runs along x from SX to EX, with an ordered
 * list of laps (DaJie) and optional shaped end groups at the start (SLen) and end (ELen). Each lap
 * stores its x as an offset from the previous lap, or from SX for the first, so getX accumulates
 * offsets into absolute positions; most editing methods move, insert or delete laps by adjusting
 * neighbouring offsets so other laps keep their place. An end group is a long array: element 0 is
 * a shape code, element 1 is +1 or -1, and the rest are segment lengths, except that code 10 keeps
 * its length in the last element. The SLen and ELen setters pad and round these arrays and
 * recompute sLenCount and eLenCount, which the length and trimming methods then add to segment
 * lengths. String properties such as sGJPS, FSJZ and CLR flatten the polyline points, first spec
 * and colour into XML attributes.
 */
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq; 
using System.IO.Compression;
using Bamboo;
using Seltetix;
using Cherry;
using ToCAD;


namespace Code
{
	/// <summary>
	/// A single bar: its span, laps, end shapes, polyline points, layer and display attributes,
	/// serialized as XML attributes.
	/// </summary>
	[Serializable]
	public class GangJin
	{
		/// <summary>
		/// End-side shape group: [0] shape code, [1] flag (set to -1 for the end by XiuGaiDuanBu),
		/// [2..] lengths; null when the end has no shape.
		/// </summary>
		private long[] eLen;
		/// <summary>
		/// Start-side shape group, same layout as eLen with flag +1.
		/// </summary>
		private long[] sLen;
		/// <summary>
		/// Laps in order along the bar; each x is an offset from the previous lap's position (or SX
		/// for the first), and each rsjz is the spec of the bar to its right.
		/// </summary>
		private List<DaJie> ldajie;
		/// <summary>
		/// Spec (JB, ZJ, B) of the first segment, before any lap.
		/// </summary>
		private JB_ZJ_B fristSJZ;
		/// <summary>
		/// Running value written only by calcGroup for the start group: the rounded raw sum minus
		/// the final count.
		/// </summary>
		private double sC;
		private double sX;
		private double eX;
		/// <summary>
		/// 1/√2, so the diagonal pairs in the l table have unit length (0.7071² + 0.7071² = 1).
		/// </summary>
		private double until;
		private double y;
		private double z;
		private double z1;
		/// <summary>
		/// Shape table built lazily by creatGroup; index = |shape code|, and Length/2 gives the
		/// number of segments that shape carries.
		/// </summary>
		private double[][] l;
		/// <summary>
		/// Not serialized; rebuilt by the SLen setter whenever SLen is assigned, including during
		/// XML load.
		/// </summary>
		[XmlIgnore]
		public long sLenCount;
		/// <summary>
		/// Not serialized; rebuilt by the ELen setter.
		/// </summary>
		[XmlIgnore]
		public long eLenCount;
		[XmlAttribute]
		public double YF;
		/// <summary>
		/// Polyline points of the bar; persisted only through sGJPS.
		/// </summary>
		private List<JinPoint> gjps;
		private double y1;
		private double y2;
		private int cengShu;
		private int yaoJinType;
		private uint number;
		private uint cNumber;
		private Color3ub color;
		private string layerName;
		/// <summary>
		/// Exists so Array.ConvertAll can widen the int end arrays of a BeamJin into long via a
		/// Converter delegate.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static long ToLong(int data)
		{
			return data;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public GangJin()
		{
			this.eLen = null;
			this.sLen = null;
			this.ldajie = new List<DaJie>();
			this.sC=0;
			this.sX = 0.0;
			this.eX = 0.0;
			// Every constructor sets until the same way because creatGroup reads it whenever l is
			// rebuilt.
			this.until = 1.0 / Math.Sqrt(2.0);
			this.y = 0.0;
			this.z = 0.0;
			this.z1 = 0.0;
			this.l = null;
			this.YF = 0.0;
		}

		/// <summary>
		/// Builds a bar from a BeamJin: the first spec comes from its ZJ, the int arrays RD and LD
		/// become ELen and SLen through their setters, and points and row count are copied.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public GangJin(BeamJin gj)
		{
			this.eLen = null;
			this.sLen = null;
			this.ldajie = new List<DaJie>();
			this.sC = 0;
			this.sX = 0.0;
			this.eX = 0.0;
			this.until = 1.0 / Math.Sqrt(2.0);
			this.y = 0.0;
			this.z = 0.0;
			this.z1 = 0.0;
			this.l = null;
			this.YF = 0.0;
			// FristSJZ must be set before ELen and SLen, because their setters call calcGroup,
			// which reads it.
			this.FristSJZ = new JB_ZJ_B(gj.ZJ.JB, gj.ZJ.ZJ, false);
			if (gj.RD != null)
				this.ELen = Array.ConvertAll(gj.RD, new Converter<int, long>(GangJin.ToLong));
			if (gj.LD != null)
				this.SLen = Array.ConvertAll(gj.LD, new Converter<int, long>(GangJin.ToLong));
			this.SX = gj.SX;
			this.EX = gj.EX;
			this.Y1 = gj.SY;
			this.Y2 = gj.EY;
			this.Z = gj.SZ;
			this.Z1 = gj.EZ;
			this.GJPS = gj.PS.ToList<JinPoint>();
			this.CengShu = gj.Pai;
		}

		/// <summary>
		/// Copy constructor; with isC false the copy is shifted 30 down in Y, both in Y1/Y2 and in
		/// every polyline point.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public GangJin(GangJin gj ,bool isC=true)
		{
			this.eLen = null;
			this.sLen = null;
			this.ldajie = new List<DaJie>();
			this.sC = 0;
			this.sX = 0.0;
			this.eX = 0.0;
			this.until = 1.0 / Math.Sqrt(2.0);
			this.y = 0.0;
			this.z = 0.0;
			this.z1 = 0.0;
			this.l = null;
			this.YF = 0.0;
			// ELen and SLen are assigned before ListDaJie, so any calcGroup run by their setters
			// sees this object's still-empty lap list.
			this.FristSJZ = gj.FristSJZ;
			this.ELen = gj.ELen;
			this.EX = gj.EX;
			this.SLen = gj.SLen;
			this.SX = gj.SX;
			this.Y = gj.Y;
			this.Y1 = gj.Y1;
			this.Y2 = gj.Y2;
			this.Z = gj.Z;
			this.Z1 = gj.Z1;
			// Laps are copied one by one through DaJie.Copy rather than sharing the source list.
			this.ListDaJie = gj.ListDaJie.Select<DaJie, DaJie>((DaJie dj) => dj.Copy()).ToList<DaJie>();
			this.CengShu = gj.CengShu;
			this.YaoJinType = gj.YaoJinType;
			this.Num = gj.Num;
			this.CNum = gj.CNum;
			this.Color = gj.Color;
			this.Layer = gj.Layer;
			if (!isC) {
				this.Y1 -= 30;
				this.Y2 -= 30;
			}
			// A source without points gets a straight two-point line at Y1 and Z, and Y2/Z1 are
			// forced to match so the ends agree with that line.
			if (gj.GJPS != null)
			{
				if (!isC)
				{
					this.GJPS = gj.GJPS.Select<JinPoint, JinPoint>((JinPoint t) => new JinPoint(t.X, t.Y - 30.0, t.Z)).ToList<JinPoint>();
				}
				else
				{
					this.GJPS = gj.GJPS.Select<JinPoint, JinPoint>((JinPoint t) => new JinPoint(t.X, t.Y, t.Z)).ToList<JinPoint>();
				}
			}
			else
			{
				this.GJPS = new List<JinPoint>();
				this.GJPS.Add(new JinPoint(this.sX, this.Y1, this.Z));
				this.GJPS.Add(new JinPoint(this.eX, this.Y1, this.Z));
				this.Y2 = this.Y1;
				this.Z1 = this.Z;
			}
		}

		/// <summary>
		/// Builds an empty bar of the given spec between sx and ex, with no laps, no end groups and
		/// an empty point list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public GangJin(JB_ZJ_B jb, double sx, double ex)
		{
			this.eLen = null;
			this.sLen = null;
			this.ldajie = new List<DaJie>();
			this.sC = 0;
			this.sX = 0.0;
			this.eX = 0.0;
			this.until = 1.0 / Math.Sqrt(2.0);
			this.y = 0.0;
			this.z = 0.0;
			this.z1 = 0.0;
			this.l = null;
			this.YF = 0.0;
			this.fristSJZ = jb;
			this.sX = sx;
			this.eX = ex;
			this.GJPS = new List<JinPoint>();
		}

		[XmlIgnore]
		public List<JinPoint> GJPS
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.gjps;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.gjps = value;
			}
		}

		/// <summary>
		/// Serialized form of GJPS: each point packs into 24 bytes (X, Y, Z as 8-byte doubles), the
		/// buffer goes through Steel.NarrowA, each byte becomes one char, and the string is
		/// GZip-compressed; empty or null lists give "".
		/// </summary>
		[XmlAttribute]
		public string sGJPS
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (this.GJPS == null || this.GJPS.Count == 0)
				{
					return "";
				}
				byte[] array = new byte[this.GJPS.Count * 24];
				// Starts at -8 so each pre-increment by 8 lands on offsets 0, 8, 16, then 24, 32,
				// 40 for the next point.
				int num = -8;
				foreach (JinPoint jinPoint in this.GJPS)
				{
					byte[] bytes = BitConverter.GetBytes(jinPoint.X);
					Array.Copy(bytes, 0, array, num += 8, 8);
					bytes = BitConverter.GetBytes(jinPoint.Y);
					Array.Copy(bytes, 0, array, num += 8, 8);
					bytes = BitConverter.GetBytes(jinPoint.Z);
					Array.Copy(bytes, 0, array, num += 8, 8);
				}
				array = Steel.NarrowA(array);
				return FileEdit.GZipCompressString(new string(array.Select((byte b) => (char)b).ToArray<char>()));
			}
			// On load, an empty string yields a two-point straight line from the current sX, eX,
			// Y1 and Z, so those attributes need their values already when this runs.
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.GJPS = new List<JinPoint>();
				if (string.IsNullOrEmpty(value))
				{
					this.GJPS.Add(new JinPoint(this.sX, this.Y1, this.Z));
					this.GJPS.Add(new JinPoint(this.eX, this.Y1, this.Z));
				}
				else
				{
					// Reverses the getter: decompress, map each char back to one byte, undo with
					// Steel.NarrowB, then read one point per 24 bytes.
					string text = FileEdit.GZipDecompressString(value);
					byte[] array = text.Select((char c) => (byte)c).ToArray<byte>();
					array = Steel.NarrowB(array);
					for (int i = 0; i < array.Length; i += 24)
					{
						this.GJPS.Add(new JinPoint
						{
							X = BitConverter.ToDouble(array, i),
							Y = BitConverter.ToDouble(array, i + 8),
							Z = BitConverter.ToDouble(array, i + 16)
						});
					}
				}
			}
		}

		[XmlAttribute]
		public double SX
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.sX;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.sX = value;
			}
		}

		[XmlAttribute]
		public double EX
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.eX;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.eX = value;
			}
		}

		/// <summary>
		/// Setting a start group pads it and rounds its lengths unless its code is 10, then derives
		/// sLenCount; null or empty clears both.
		/// </summary>
		[XmlAttribute]
		public long[] SLen
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.sLen;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (value != null && value.Length > 0)
				{
					// Code 10 arrays are stored as given, since their length lives in the last
					// element and not in a padded segment list.
					if (value[0] != 10L)
					{
						// updateErr pads short arrays with 200 up to the segment count of the
						// code's shape, and delLenGroupGeWei then rounds the segments in place.
						this.sLen = this.updateErr(value);
						this.delLenGroupGeWei(ref this.sLen);
					}
					else
						this.sLen = value;
					this.sLenCount = this.calcGroup(this.sLen, true);
				}
				else
				{
					this.sLen = null;
					this.sLenCount = 0L;
				}
			}
		}

		/// <summary>
		/// End-side twin of SLen: same padding and rounding, result in eLenCount, and calcGroup
		/// called with isS false so sC is untouched.
		/// </summary>
		[XmlAttribute]
		public long[] ELen
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.eLen;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (value != null && value.Length > 0)
				{
					if (value[0] != 10L)
					{
						this.eLen = this.updateErr(value);
						this.delLenGroupGeWei(ref this.eLen);
					}
					else
						this.eLen = value;
					this.eLenCount = this.calcGroup(this.eLen, false);
				}
				else
				{
					this.eLen = null;
					this.eLenCount = 0L;
				}
			}
		}

		/// <summary>
		/// Y, Z and Z1 are stored rounded through DelGeWei(…, 10, 0.01); Y1 and Y2 are stored
		/// exactly as given.
		/// </summary>
		[XmlAttribute]
		public double Y
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.y;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.y = LSettingFunc.DelGeWei(value, 10, 0.01);
			}
		}

		[XmlAttribute]
		public double Y1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.y1;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.y1 = value;
			}
		}

		[XmlAttribute]
		public double Y2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.y2;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.y2 = value;
			}
		}

		/// <summary>
		/// Read-only view of the shape table, built on first access.
		/// </summary>
		[XmlIgnore]
		public double[][] L
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (this.l == null)
				{
					this.creatGroup();
				}
				return this.l;
			}
		}

		[XmlAttribute]
		public double Z
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.z;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.z = LSettingFunc.DelGeWei(value, 10, 0.01);
			}
		}

		[XmlAttribute]
		public double Z1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.z1;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.z1 = LSettingFunc.DelGeWei(value, 10, 0.01);
			}
		}

		[XmlIgnore]
		public JB_ZJ_B FristSJZ
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.fristSJZ;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.fristSJZ = value;
			}
		}

		/// <summary>
		/// Persists FristSJZ as "JB,ZJ,B"; the setter splits on commas and parses with float.Parse
		/// and bool.Parse, so the string needs exactly that three-part form.
		/// </summary>
		[XmlAttribute]
		public string FSJZ
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return string.Concat(
					new object[]
					{
						(string)this.fristSJZ.JB,
						",",
						this.fristSJZ.ZJ,
						",",
						this.fristSJZ.B
					});
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				string[] array = value.Split(new char[]
				{
					','
				});
				this.fristSJZ = new JB_ZJ_B(new JB(array[0]), float.Parse(array[1]), bool.Parse(array[2]));
			}
		}

		public List<DaJie> ListDaJie
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.ldajie;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.ldajie = value;
			}
		}

		/// <summary>
		/// Absolute span |sX − eX| truncated to a long, then passed through DelGeWei(…, 10, 0.01).
		/// </summary>
		[XmlIgnore]
		public long Lenght
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return LSettingFunc.DelGeWei((long)Math.Abs(this.sX - this.eX), 10, 0.01);
			}
		}

		[XmlAttribute]
		public int CengShu
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.cengShu;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.cengShu = value;
			}
		}

		[XmlAttribute]
		public int YaoJinType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.yaoJinType;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.yaoJinType = value;
			}
		}

		[XmlAttribute]
		public uint Num
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.number;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.number = value;
			}
		}

		[XmlIgnore]
		public uint CNum
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.cNumber;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.cNumber = value;
			}
		}

		[XmlIgnore]
		public Color3ub Color
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.color;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.color = value;
			}
		}

		[XmlAttribute]
		public string CLR
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.Color.ToString();
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.Color = new Color3ub(value);
			}
		}

		[XmlAttribute]
		public string Layer
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.layerName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.layerName = value;
			}
		}

		/// <summary>
		/// Finds a column near the bar end EX by scanning spans of LiangGC.Liang.LiangList in order
		/// and stopping at the first match; null if none matches or Num exceeds the span count.
		/// </summary>
		[XmlIgnore]
		public ZhuData RZhu
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				ZhuData zhuData = null;
				if ((ulong)this.Num <= (ulong)((long)LiangGC.Liang.LiangList.Count))
				{
					for (int i = 0; i < LiangGC.Liang.LiangList.Count; i++)
					{
						KuaData kuaData = LiangGC.Liang.LiangList[i];
						// For a span at X = 0 with Lenght 6000 and a right column 500 long: EX =
						// 2000 lies in the first half and picks lZhu, EX = 4000 lies between 3000
						// and 6500 and picks rZhu, EX = 7000 is past 6500 and also picks rZhu.
						double num = kuaData.Lenght;
						double num2 = num / 2.0;
						// Both comparisons are strict, so EX exactly at X or at the span midpoint
						// falls through to the later tests.
						if (this.EX < kuaData.X + num2 && this.EX > kuaData.X)
						{
							zhuData = kuaData.lZhu;
							break;
						}
						if (this.EX > kuaData.X + num2 && this.EX < kuaData.X + num + (long)((kuaData.rZhu != null) ? kuaData.rZhu.Lenght : 0L))
						{
							zhuData = kuaData.rZhu;
							break;
						}
						if (this.EX > kuaData.X + num + (long)((kuaData.rZhu != null) ? kuaData.rZhu.Lenght : 0L))
						{
							zhuData = kuaData.rZhu;
							break;
						}
					}
				}
				return zhuData;
			}
		}

		/// <summary>
		/// Same scan for the bar start SX: the first half of a span (bounded on the left by the
		/// left column's X when present) gives lZhu, the second half through the right column gives
		/// rZhu, and SX left of the span's left edge gives lZhu.
		/// </summary>
		[XmlIgnore]
		public ZhuData LZhu
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				ZhuData zhuData = null;
				if ((ulong)this.Num <= (ulong)((long)LiangGC.Liang.LiangList.Count))
				{
					for (int i = 0; i < LiangGC.Liang.LiangList.Count; i++)
					{
						KuaData kuaData = LiangGC.Liang.LiangList[i];
						double num = kuaData.Lenght;
						double num2 = num / 2.0;
						if (this.SX < kuaData.X + num2 && this.SX > ((kuaData.lZhu != null) ? kuaData.lZhu.X : kuaData.X))
						{
							zhuData = kuaData.lZhu;
							break;
						}
						if (this.SX > kuaData.X + num2 && this.SX < kuaData.X + num + (long)((kuaData.rZhu != null) ? kuaData.rZhu.Lenght : 0L))
						{
							zhuData = kuaData.rZhu;
							break;
						}
						if (this.SX < ((kuaData.lZhu != null) ? kuaData.lZhu.X : kuaData.X))
						{
							zhuData = kuaData.lZhu;
							break;
						}
					}
				}
				return zhuData;
			}
		}

		/// <summary>
		/// Deep copy: laps and points are copied item by item, and the end arrays are copied with
		/// ToArray before going through the setters.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public GangJin Copy()
		{
			GangJin gangJin = new GangJin();
			gangJin.SX = this.SX;
			gangJin.EX = this.EX;
			gangJin.FristSJZ = this.FristSJZ;
			if (this.ELen != null)
				gangJin.ELen = this.ELen.ToArray<long>();
			if (this.SLen != null)
				gangJin.SLen = this.SLen.ToArray<long>();
			gangJin.Layer = this.Layer;
			gangJin.Color = this.Color;
			gangJin.CengShu = this.CengShu;
			gangJin.CNum = this.CNum;
			gangJin.ListDaJie = this.ListDaJie.Select<DaJie, DaJie>(delegate(DaJie dj)
			{
				return dj.Copy();
			}).ToList<DaJie>();
			gangJin.Num = this.Num;
			gangJin.Y = this.Y;
			gangJin.YF = this.YF;
			gangJin.Y1 = this.Y1;
			gangJin.Y2 = this.Y2;
			gangJin.Z = this.Z;
			gangJin.Z1 = this.Z1;
			gangJin.YaoJinType = this.YaoJinType;
			// The setters above recomputed the counts against the copy's state at that moment;
			// these assignments overwrite them with the source's values.
			gangJin.sLenCount = this.sLenCount;
			gangJin.eLenCount = this.eLenCount;
			if (this.GJPS != null && this.GJPS.Count > 0)
			{
				gangJin.GJPS = this.GJPS.Select<JinPoint, JinPoint>(delegate(JinPoint jp)
				{
					return new JinPoint(jp.X, jp.Y, jp.Z);
				}).ToList<JinPoint>();
			}
			else
			{
				gangJin.GJPS = new List<JinPoint>();
				gangJin.GJPS.Add(new JinPoint(this.sX, this.Y1, this.Z));
				gangJin.GJPS.Add(new JinPoint(this.eX, this.Y1, this.Z));
				gangJin.Y2 = gangJin.Y1;
				gangJin.Z1 = gangJin.Z;
			}
			return gangJin;
		}

		/// <summary>
		/// Two bars match when lap count, layer, SX, EX, first spec JB/ZJ, Num and end groups
		/// (DuanBuLen) agree, and each lap pair agrees in x, type and the string form of rsjz; with
		/// tt == 1 Y must also match unless this bar's Y is 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool DJIsSame(GangJin gj,int tt)
		{
			bool gg;
			if (this.ListDaJie.Count == gj.ListDaJie.Count && (tt != 1 || this.Y == 0.0 || this.Y == gj.Y) && this.Layer == gj.Layer && this.eX == gj.eX && this.sX == gj.sX && this.FristSJZ.JB == gj.FristSJZ.JB && this.FristSJZ.ZJ == gj.FristSJZ.ZJ && (this.CLR == gj.CLR || !(this.CLR == Cherry.Color3ub.White.ToString() && gj.CLR == Cherry.Color3ub.White.ToString())) && this.Num == gj.Num)
				gg = this.DuanBuLen(gj);
			else
				gg = false;
			if (!gg)
			{
				return false;
			}
			for (int i = 0; i < this.ListDaJie.Count; i++)
			{
				bool kk;
				if (this.ListDaJie[i].x == gj.ListDaJie[i].x && this.ListDaJie[i].type == gj.ListDaJie[i].type)
					kk = (string.Concat(this.ListDaJie[i].rsjz) == string.Concat(gj.ListDaJie[i].rsjz));
				else
					kk = false;
				if (!kk)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Writes into msg the length of the span for a position: 0 is the start piece,
		/// ListDaJie.Count the end piece, -1 the whole bar, and anything else the piece between
		/// laps position-1 and position; with isEdit the start, end and total cases append a
		/// labelled value that adds the end-group counts.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void jisuanUpMsg(ref string msg, int position, bool isEdit = true)
		{
			if (position == 0)
			{
				DaJie daJie = this.ListDaJie[position];
				double x = daJie.x;
				msg = x.ToString();
				// The start piece runs from SX to the middle of the first lap: first lap offset
				// plus half its length.
				x += daJie.length / 2.0;
				msg = x.ToString();
				if (isEdit)
					msg = msg + ",开口未切:" + (x + this.sLenCount).ToString() + Environment.NewLine;
			}
			else if (position == this.ListDaJie.Count)
			{
				DaJie daJie = this.ListDaJie[position - 1];
				double x = 0.0;
				// jisuanXdian with position == Count yields SX plus all offsets, the absolute
				// position of the last lap, measured back from EX.
				this.jisuanXdian(ref x, position);
				x = Math.Abs(this.EX - x);
				x += daJie.length / 2.0;
				msg = x.ToString();
				if (isEdit)
					msg = msg + ",闭口未切:" + (x + this.eLenCount).ToString() + Environment.NewLine;
			}
			else if (position == -1)
			{
                double x = Math.Abs(this.EX - this.SX);
                msg = x.ToString();
				if (isEdit)
					msg = msg + ",总长未切:" + (x + this.sLenCount + this.eLenCount).ToString() + Environment.NewLine;
			}
			else
			{
				// Middle piece: the offset of lap position plus half of both neighbouring lap
				// lengths; offset 5000 with lengths 400 and 600 gives 5000 + 500 = 5500.
				DaJie daJie = this.ListDaJie[position - 1];
				double x = daJie.length;
				daJie = this.ListDaJie[position];
				x += daJie.length;
				x = daJie.x + x / 2.0;
				msg = x.ToString();
			}
			msg = LSettingFunc.DelGeWei(double.Parse(msg), 10, 0.01).ToString();
		}

		/// <summary>
		/// Cleans up laps with UpdateNoMaxLen, then shortens every piece before a lap that exceeds
		/// the GetYuanCai limit for its spec's diameter.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Update()
		{
			this.UpdateNoMaxLen();
			if (this.ListDaJie.Count == 0)
			{
				return;
			}
			for (int i = 0; i < this.ListDaJie.Count; i++)
			{
				long yuanCai = LSettingFunc.GetYuanCai(this.GetJBZJ(i).ZJ);
				int num = this.GetLenght(i);
				if (i == 0)
				{
					// The first piece also carries the start group's count, minus CalcZJ for the
					// start code when the group has segment lengths.
					num += (int)this.sLenCount;
					if (this.SLen != null && this.SLen.Length > 2)
					{
						num -= (int)LSettingFunc.CalcZJ(this.FristSJZ, Math.Abs(this.SLen[0]));
					}
				}
				// A piece shorter than half its lap length is raised to that half before the limit
				// test.
				if ((double)num < this.ListDaJie[i].length / 2.0)
					num = (int)this.ListDaJie[i].length / 2;
				if (num > yuanCai)
				{
					// For the first piece the start count is taken back off, so the piece plus its
					// end group totals the limit.
					this.SetLenght(i, (int)(yuanCai + ((i == 0) ? (-this.sLenCount) : 0L)));
				}
			}
			// A bar whose end is at or before its start is pushed 300 further back.
			if (this.EX <= this.SX)
				this.EX -= 300.0;
		}

		/// <summary>
		/// Drops laps past EX, removes or zeroes laps that fall before SX, then removes any later
		/// lap whose offset is not positive.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateNoMaxLen()
		{
			if (this.ListDaJie == null || this.ListDaJie.Count == 0)
			{
				return;
			}
			int i = 0;
			while (i < this.ListDaJie.Count)
			{
				double x = this.getX(i + 1);
				// The first lap beyond the rounded EX removes itself and every lap after it.
				if (x > LSettingFunc.DelGeWei(this.EX, 10, 0.01))
				{
					for (int j = this.ListDaJie.Count - 1; j >= i; j--)
						this.ListDaJie.RemoveAt(j);
					break;
				}

				if (x < this.SX)
				{
					if (!(i < this.ListDaJie.Count - 1 && this.ListDaJie[i + 1].x < this.SX))
						if (x < this.SX)
						{
							// A lap more than 1500 before SX is removed; a nearer one keeps its
							// entry with offset 0.
							if (x < this.SX - 1500.0)
						{
							this.ListDaJie.RemoveAt(i);
						}
						else
						{
							DaJie value = this.ListDaJie[i];
							value.x = 0.0;
							this.ListDaJie[i] = value;
						}
					}
				}
				if (this.ListDaJie == null || this.ListDaJie.Count == 0)
				{
					return;
				}
				i++;
			}
			if (this.ListDaJie.Count == 0)
			{
				return;
			}
			for (i = 0; i < this.ListDaJie.Count; i++)
			{
				if (i != 0)
				{
					// GetLenght adds half of this lap's and the previous lap's lengths to the
					// offset and this subtracts them again, leaving the offset: offset 300 with
					// lengths 400 and 600 gives 800 − 500 = 300, while offset 0 gives 0 and the
					// lap is removed.
					int num = this.GetLenght(i);
					if (num > 0)
					{
						double num2 = this.ListDaJie[i].length;
						if (i > 0)
							num2 += this.ListDaJie[i - 1].length;
						num -= (int)(num2 / 2.0);
					}
					if (!(num > 0))
					this.ListDaJie.RemoveAt(i);
				}
			}
		}

		/// <summary>
		/// Builds the 11-entry shape table; every entry is a sequence of unit-length (dx, dy)
		/// pairs, so Length/2 is the segment count (0 for codes 0, 1 and 10, up to 4 for codes 8
		/// and 9).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void creatGroup()
		{
			this.l = new double[11][];
			double[] array = new double[2];
			this.l[0] = array;
			// Codes 0 and 1 share one two-element array.
			this.l[1] = array;
			this.l[2] = new double[]
			{
				0.0,
				-1.0
			};
			this.l[3] = new double[]
			{
				-this.until,
				-this.until
			};
			this.l[4] = new double[]
			{
				-this.until,
				-this.until,
				-1.0,
				0.0
			};
			this.l[5] = new double[]
			{
				0.0,
				-1.0,
				-1.0,
				0.0
			};
			this.l[6] = new double[]
			{
				0.0,
				-1.0,
				1.0,
				0.0
			};
			this.l[7] = new double[]
			{
				0.0,
				-1.0,
				1.0,
				0.0,
				0.0,
				1.0
			};
			this.l[8] = new double[]
			{
				0.0,
				-1.0,
				1.0,
				0.0,
				0.0,
				1.0,
				1.0,
				0.0
			};
			this.l[9] = new double[]
			{
				0.0,
				-1.0,
				1.0,
				0.0,
				this.until,
				this.until,
				1.0,
				0.0
			};
			// Code 10 has one element, so its segment count is 0 and it never takes 200 padding.
			this.l[10] = new double[1];
		}

		/// <summary>
		/// Returns data unchanged if it already holds at least 2 + the segment count of the shape
		/// |data[0]|, else a longer copy whose missing tail is 200; |data[0]| must lie in 0..10 to
		/// index the table.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private long[] updateErr(long[] data)
		{
			if (this.l == null)
			{
				this.creatGroup();
			}
			double[] array = this.l[Math.Abs(data[0])];
			// For code 5 (2 segments, needs length 4) and a 3-element array: 2 − 3 + 2 = 1 missing
			// entry, so a 4-element array ends in 200.
			int num = array.Length / 2 - data.Length + 2;
			if (num <= 0)
			{
				return data;
			}
			long[] array2 = new long[array.Length / 2 + 2];
			for (int i = 0; i < data.Length; i++)
			{
				array2[i] = data[i];
			}
			if (num > 0)
			{
				int num2 = data.Length;
				for (int i = 0; i < num; i++)
				{
					array2[num2 + i] = 200L;
				}
				return array2;
			}
			return data;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void updateErr(ref int[] data, int length)
		{
			if (data.Length + 1 >= length)
			{
				return;
			}
			int[] array = new int[length];
			data.CopyTo(array, 0);
			for (int i = length - 1 - data.Length; i < length; i++)
			{
				array[i] = 200;
			}
			data = array;
		}

		/// <summary>
		/// Rounds each segment length from index 2 with DelGeWei in place; for codes 3 and 4 the
		/// last element is left alone, matching the 135 that XiuGaiDuanBu stores there.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void delLenGroupGeWei(ref long[] group)
		{
			if (group == null)
			{
				return;
			}
			long num = Math.Abs(group[0]);
			long num2;
			for (int i = 2; i < group.Length - ((num != 4L && num != 3L) ? 0 : 1); i++)
			{
				num2 = group[i];
				group[i] = LSettingFunc.DelGeWei(num2, 10, 0.01);
			}
		}

		/// <summary>
		/// Computes the count for an end group: the segment sum (or the last element for code 10),
		/// minus CalcZJ for the code unless the first spec's string matches the excluded template,
		/// then rounded; with isS it also updates sC.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private long calcGroup(long[] DataGroup, bool isS = false)
		{
			if (DataGroup == null)
			{
				return 0L;
			}
			long num = 0L;
			long num2 = Math.Abs(DataGroup[0]);
			if (num2 == 10L)
				num = DataGroup[DataGroup.Length - 1];
			else
				for (int i = 2; i < DataGroup.Length - ((num2 != 4L && num2 != 3L) ? 0 : 1); i++)
					num += DataGroup[i];
			if (isS)
				this.sC = LSettingFunc.DelGeWei(num, 10, 0.01);
			if (DataGroup != null && DataGroup.Length >= 2 && this.FristSJZ.ToString() != "扣件式梁模板")
			{
				if (this.l == null)
				{
					this.creatGroup();
				}
				JB_ZJ jb_ZJ = new JB_ZJ(string.Concat((string)this.fristSJZ.JB, this.fristSJZ.ZJ));
				// A negative flag marks an end group, so the deduction uses the spec to the right
				// of the last lap instead of the first spec.
				if (DataGroup[1] < 0L)
				{
					if (this.ldajie.Count > 0)
					{
						jb_ZJ = this.ldajie[this.ldajie.Count - 1].rsjz;
					}
				}
				num -= LSettingFunc.CalcZJ(jb_ZJ, Math.Abs(DataGroup[0]));
			}
			num = LSettingFunc.DelGeWei(num, 10, 0.01);
			if (isS)
				this.sC -= num;
			return num;
		}

		/// <summary>
		/// Returns the shape code of the end (IsEnd) or start group, or -1 when that group is null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetDuanBuType(bool IsEnd = false)
		{
			if (IsEnd && this.eLen != null)
				return (int)this.eLen[0];
			else if (!IsEnd && this.sLen != null)
				return (int)this.sLen[0];
			else
				return -1;
		}

		/// <summary>
		/// True when both start groups and both end groups are either absent or share a code and
		/// all elements from index 2; element 1, the side flag, is not compared.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool DuanBuLen(GangJin gj)
		{
			bool flag = false;
			bool flag2 = false;
			if ((this.eLen == null && gj.eLen != null) || (this.eLen != null && gj.eLen == null))
				return false;
			if (this.eLen == null && gj.eLen == null)
				flag2 = true;
			else if (this.eLen[0] != gj.eLen[0])
				return false;
			if ((this.sLen == null && gj.sLen != null) || (this.sLen != null && gj.sLen == null))
				return false;
			if (this.sLen == null && gj.sLen == null)
				flag = true;
			else if (this.sLen[0] != gj.sLen[0])
				return false;
			if (!flag)
			{
				for (int i = 2; i < this.sLen.Length; i++)
				{
					if (this.sLen[i] != gj.sLen[i])
						return false;
				}
			}
			if (!flag2)
			{
				for (int i = 2; i < this.eLen.Length; i++)
				{
					if (this.eLen[i] != gj.eLen[i])
						return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Compares the start and end groups to each other from index 2 on, ignoring code and flag;
		/// both null counts as the same and only one null as different.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool DuanBuIsSame()
		{
			if (this.eLen == null && this.sLen == null)
				return true;
			if ((this.eLen == null && this.sLen != null) || (this.sLen == null && this.eLen != null))
				return false;
			if (this.sLen.Length != this.eLen.Length)
				return false;
			for (int i = 2; i < this.sLen.Length; i++)
				if (this.sLen[i] != this.eLen[i])
					return false;
			return true;
		}

		/// <summary>
		/// Converts an end group into an int array led by a shape id and followed by its segment
		/// lengths; code 10 gives {18, last element}, and codes -1, 0, 1 or any code with no case
		/// give null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int[] GetZaoXingGroup(bool isSLen=true)
		{
			long[] data = this.sLen;
			if (!isSLen)
				data = this.eLen;
			if (data == null || data.Length < 2)
			{
				return null;
			}
			if (Math.Abs(data[0]) == 10L)
			{
				int[] data2 = new int[]
				{
					18,
					(int)data[data.Length - 1]
				};
				return data2;
			}
			if (this.l == null)
			{
				this.creatGroup();
			}
			long num = data[0];
			// One slot for the id plus one per segment; code 5 gives l[5].Length/2 + 1 = 3 slots,
			// filled as {7, data[2], data[3]}.
			int[] array = new int[this.l[Math.Abs(num)].Length / 2 + 1];
			switch (num)
			{
				case -6L:
					array[0] = 12;
					break;
				case -5L:
					array[0] = 8;
					break;
				case -4L:
					array[0] = 6;
					break;
				case -3L:
					array[0] = 4;
					break;
				case -2L:
					array[0] = 2;
					break;
				case -1L:
				case 0L:
				case 1L:
					array[0] = 0;
					break;
				case 2L:
					array[0] = 1;
					break;
				case 3L:
					array[0] = 3;
					break;
				case 4L:
					array[0] = 5;
					break;
				case 5L:
					array[0] = 7;
					break;
				case 6L:
					array[0] = 11;
					break;
				case 7L:
					array[0] = 9;
					break;
				case 8L:
					array[0] = 17;
					break;
				case 9L:
					array[0] = 10;
					break;
			}
			if (array[0] == 0)
			{
				return null;
			}
			for (int i = 1; i < array.Length; i++)
			{
				array[i] = (int)data[i + 1];
			}
			return array;
		}

		/// <summary>
		/// Puts a lap of the given type at the end (p == 1) or at the start (otherwise), replacing
		/// any lap already sitting exactly there and clearing that end's shape group.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void InsertDJ(int p, int type)
		{
			if (this.ListDaJie == null || this.ListDaJie.Count == 0)
			{
				this.ListDaJie = new List<DaJie>();
				double num = 0.0;
				if (p == 1)
				{
					num = LSettingFunc.DelGeWei(this.eX - this.sX, 10, 0.01);
					this.ELen = null;
				}
				else
				{
					this.SLen = null;
				}
                // With no laps, the new lap gets length 0 and offset eX − sX at the end, or offset
                // 0 at the start.
                this.ListDaJie.Add(new DaJie((uint)num, 0u, (uint)type, this.fristSJZ));
				return;
			}
			if (p == 1)
			{
				// The last lap sits exactly at EX when its rounded offset equals EX minus the
				// position of the lap before it; that lap is replaced.
				if (LSettingFunc.DelGeWei(this.ListDaJie[this.ListDaJie.Count - 1].x, 10, 0.01) == LSettingFunc.DelGeWei(this.EX - this.getX(this.ListDaJie.Count - 1), 10, 0.01))
					this.ListDaJie.RemoveAt(this.ListDaJie.Count - 1);
				this.ListDaJie.Add(new DaJie((uint)LSettingFunc.DelGeWei(this.eX - this.getX(this.ListDaJie.Count), 10, 0.01), 0u, (uint)type, this.fristSJZ));
				this.ELen = null;
				return;
			}
			// getX(1) equal to sX means the first lap sits on the start, so it is replaced by the
			// new one.
			if (this.getX(1) == this.sX)
				this.ListDaJie.RemoveAt(0);
			this.ListDaJie.Insert(0, new DaJie(0u, 0u, (uint)type, this.fristSJZ));
			this.SLen = null;
		}

		/// <summary>
		/// Sets or clears the shape group of the start (IsStart) or end: type 1 clears it, type 10
		/// builds it from the nearest column, types 2–9 build it from the beam's stirrup set, then
		/// a lap sitting exactly on that end is removed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void XiuGaiDuanBu(int Type, KuaData liang, int up = 1, bool IsStart = true)
		{
			if (Type == 1)
			{
				if (IsStart)
				{
					this.sLenCount = 0L;
					this.SLen = null;
				}
				else
				{
					this.eLenCount = 0L;
					this.ELen = null;
				}
			}
			else
			{
				long[] array = null;
				double[] array2 = this.L[Type];
				double ZJ = this.FristSJZ.ZJ;
				double num = 0.0;
				// At the end side the bar diameter comes from the spec right of the last lap.
				if (!IsStart && this.ListDaJie != null && this.ListDaJie.Count > 0)
					ZJ = this.ListDaJie[this.ListDaJie.Count - 1].rsjz.ZJ;
				if (Type == 10)
				{
					double xx = this.EX;
					if (IsStart)
						xx = this.sX;
					// Takes the column with the smallest absolute distance |X - xx|, which is the
					// column nearest the bar end.
					double minL = LiangGC.Liang.ZhuList.Min(zh => Math.Abs(zh.X - xx));
					ZhuData zhuData = LiangGC.Liang.ZhuList.Where(zh => Math.Abs(zh.X - xx) == minL).ToList()[0];
					KuaData znZhu = null;
					// From the nearest column, the right neighbour is used when the end lies right
					// of it and a right neighbour exists, or lies within it and it has no left
					// neighbour; otherwise the left one.
					if (xx > zhuData.X && zhuData.rZhu != null || (xx <= zhuData.X + zhuData.Lenght && zhuData.lZhu == null))
						znZhu = zhuData.rZhu;
					else
						znZhu = zhuData.lZhu;
					string bottom_KL_LL_wangou = LiangGC.setting.bottom_KL_LL_wangou;
					if (LiangGC.setting.LType == BeamStyle.Joist && znZhu.YaoJin.N == false)
						bottom_KL_LL_wangou = LiangGC.setting.bottom_L_JZL_wangou;
					// The chosen setting is evaluated as an expression with ZJ, L (from GetLae), H
					// and W of the neighbouring span bound by name.
					int num3 = (int)EString.Eval(bottom_KL_LL_wangou, new object[]
					{
					"ZJ",
					ZJ,
					"L",
					LSettingFunc.GetLae(this.FristSJZ, true),
					"H",
					znZhu.Height,
					"W",
					znZhu.Width
					});
					array = Array.ConvertAll<int, long>(LSettingFunc.getDuanBu10(up, (IsStart ? 1 : -1), num3), new Converter<int, long>(GangJin.ToLong));
					if (IsStart)
						this.SLen = array;
					else
						this.ELen = array;
				}
				else
				{
					// num is the inner size from GetGuJinSet less two stirrup diameters; for the
					// bottom through layer it uses width and selector 0, otherwise height and
					// selector 1, and multi-row layers subtract a per-row setting times CengShu.
					if (this.Layer == "下部贯通钢筋")
						num = LSettingFunc.GetGuJinSet(0, liang.Width) - liang.GuJin.ZJ * 2f;
					else
						num = LSettingFunc.GetGuJinSet(1, liang.Height) - ((liang.GuJin.ZJ * 2f + ((this.Layer == "上排贯通钢筋") ? ((float)LiangGC.setting.top_duopai_suojin * (float)this.CengShu) : ((this.Layer == "下排贯通钢筋") ? ((float)LiangGC.setting.bottom_duopai_suojin * (float)this.CengShu) : 0f))));
					switch (Type)
					{
						// Types 2–5 keep the sign of up in the code; types 6–9 store the bare
						// type. With ZJ = 20, type 2 gives {2·up, 1, 300}.
						case 2:
							array = new long[]
							{
								Type * up,
								1,
								(long)(15.0 * ZJ)
							};
							break;
						case 3:
							// Types 3 and 4 scale the length by 1.414 and end in 135, which
							// calcGroup and delLenGroupGeWei leave out.
							num *= 1.414;
							array = new long[]
							{
								Type * up,
								1,
								(long)num,
								135
							};
							break;
						case 4:
							num *= 1.414;
							array = new long[]
							{
								Type * up,
								1,
								(long)num,
								(long)(15.0 * ZJ),
								135
							};
							break;
						case 5:
							array = new long[]
							{
								Type * up,
								1,
								(long)num,
								(long)(15.0 * ZJ)
							};
							break;
						case 6:
							array = new long[]
							{
								Type,
								1,
								(long)num,
								LiangGC.setting.bottom_height_0
							};
							break;
						case 7:
							array = new long[]
							{
								Type,
								1,
								(long)num,
								LiangGC.setting.bottom_height_0,
								(long)(num - 70.0)
							};
							break;
						case 8:
							array = new long[]
							{
								Type,
								1,
								(long)num,
								LiangGC.setting.bottom_height_0,
								(long)(num - 70.0),
								(long)(20.0 * ZJ)
							};
							break;
						case 9:
							array = new long[]
							{
								Type,
								1,
								(long)num,
								LiangGC.setting.bottom_height_0,
								(long)((num - 70.0) * 1.414),
								(long)(20.0 * ZJ)
							};
							break;
					}
					if (IsStart)
					{
						this.SLen = array;
					}
					else
					{
						// The end group is marked with -1, which calcGroup reads to take the last
						// lap's spec.
						array[1] = -1L;
						this.ELen = array;
					}
				}
			}
			if (IsStart)
			{
				if (this.ListDaJie != null && this.ListDaJie.Count > 0)
				{
					if (this.getX(1) == this.SX)
					{
						this.ListDaJie.RemoveAt(0);
					}
				}
			}
			else
			{
				if (this.ListDaJie != null && this.ListDaJie.Count > 0)
				{
					if (LSettingFunc.DelGeWei(this.ListDaJie[this.ListDaJie.Count - 1].x, 10, 0.01) == LSettingFunc.DelGeWei(this.EX - this.getX(this.ListDaJie.Count - 1), 10, 0.01))
					{
						this.ListDaJie.RemoveAt(this.ListDaJie.Count - 1);
					}
				}
			}
		}

		/// <summary>
		/// Hit test for a picked point: 0 when away from the bar (beyond 200 of its ends in x or
		/// more than 50 in y), 1 near the start, 2 near the end, and 31 + i on lap i.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int EditDjOrZaoXin(Point2D p)
		{
			if (p.X <= this.SX - 200.0 || p.X >= this.EX + 200.0)
			{
				return 0;
			}
			if (Math.Abs(p.Y - this.Y) > 50.0)
			{
				return 0;
			}
			double key = this.Y - 200.0;
			double value = this.Y + 200.0;
			Box2D box2D = new Box2D(this.SX - 200.0, key, this.SX + 200.0, value);
			if (box2D.Intersection(p))
			{
				return 1;
			}
			box2D = new Box2D(this.EX - 200.0, key, this.EX + 200.0, value);
			if (box2D.Intersection(p))
			{
				return 2;
			}
			for (int i = 0; i < this.ListDaJie.Count; i++)
			{
				DaJie daJie = this.ListDaJie[i];
				double num = this.getX(i + 1);
				// Lap hit width is half its length (or 100 if shorter than 200) plus 50 each side;
				// a 600 lap at x = 5000 covers 4650..5350.
				double num2 = (daJie.length < 200.0) ? 100.0 : (daJie.length / 2.0);
				box2D = new Box2D(num - num2 - 50.0, key, num + num2 + 50.0, value);
				if (box2D.Intersection(p))
				{
					return 31 + i;
				}
			}
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Add(DaJie gj)
		{
			this.ListDaJie.Add(gj);
		}

		/// <summary>
		/// Maps the three through-bar layer names to 0, 1 and 2; any other name gives 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int getLayerInt()
		{
			string layer = this.Layer;
			if (layer == "上排贯通钢筋")
			{
				return 0;
			}
			if (layer == "下排贯通钢筋")
			{
				return 1;
			}
			if (layer == "下部贯通钢筋")
			{
				return 2;
			}
			return 0;
		}

		/// <summary>
		/// Inserts at positon when positon ≤ Count, otherwise appends.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Insert(DaJie dj, int positon)
		{
			if (this.ListDaJie.Count > positon - 1)
				this.ListDaJie.Insert(positon, dj);
			else
				this.Add(dj);
		}

		/// <summary>
		/// Adds a lap of DjType at absolute dX strictly inside the bar, sized by getYaoJinDjLen for
		/// the bottom layer with type 5 and by GetDaJieLen otherwise.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddDj(int DjType, double dX, double dY, bool isF = true)
		{
			if (dX <= this.SX || dX >= this.EX)
			{
				return;
			}
			double djlen;
			if (this.Layer == LiangArc.BotLayerName && DjType == 5)
				djlen = LSettingFunc.getYaoJinDjLen(this.sX, this.FristSJZ);
			else
				djlen = LSettingFunc.GetDaJieLen(DjType, this.FristSJZ);
			DaJie newDJ = new DaJie((uint)LSettingFunc.DelGeWei(Math.Abs(dX - this.SX), 10, 0.01), (uint)djlen, (uint)DjType, this.FristSJZ);
			if (this.ListDaJie.Count == 0)
			{
				this.Add(newDJ);
				return;
			}
			double num = this.SX;
			for(int i = 0; i < this.ListDaJie.Count; i++)
			{
				double num2 = this.getX(i + 1);
				// dX between the previous lap (or SX) and lap i: the new offset is measured from
				// the previous position and lap i's offset shrinks by the same amount, so lap i
				// stays put. Laps at 3000 and 7000 with dX = 5000 give offsets 3000, 2000, 2000.
				if (num2 > dX && dX > num)
				{
					newDJ.x = LSettingFunc.DelGeWei(Math.Abs(num - dX), 10, 0.01);
					DaJie value = new DaJie(this.ListDaJie[i]);
					value.x -= newDJ.x;
					this.ListDaJie[i] = value;
					this.Insert(newDJ, i);
					return;
				}
				// Past the last lap the new lap is appended, offset from the last lap; adding 2 to
				// i ends the loop.
				if (i == this.ListDaJie.Count - 1)
				{
					newDJ.x = LSettingFunc.DelGeWei(Math.Abs(num2 - dX), 10, 0.01);
					this.Add(newDJ);
					i += 2;
				}
				num = num2;
			}
		}

		/// <summary>
		/// True when the point falls on any lap's pick box; with isF the box is shifted up by Y1,
		/// it is ±40 high, and half-width is half the lap length plus 20, or 150 for types 1 and 2.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsDelDJ(Point2D p, bool isF = true)
		{
			if (p.X <= this.SX || p.X >= this.EX)
			{
				return false;
			}
			if (Math.Abs(p.Y - this.Y - (isF ? this.Y1 : 0.0)) > 50.0)
			{
				return false;
			}
			if (this.ldajie.Count == 0)
			{
				return false;
			}
			double key = this.y - 40.0 + (isF ? this.Y1 : 0.0);
			double value = this.y + 40.0 + (isF ? this.Y1 : 0.0);
			for (int i = 0; i < this.ldajie.Count; i++)
			{
				DaJie daJie = this.ldajie[i];
				double num = this.getX(i + 1);
				double num2 = daJie.length / 2.0 + 20.0;
				if (daJie.type == 1U || daJie.type == 2U)
				{
					num2 = 150.0;
				}
				Box2D box2D = new Box2D(num - num2, key, num + num2, value);
				if (box2D.Intersection(p))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Same pick test as IsDelDJ, but removes the hit lap and returns 1; returns 0 when no lap
		/// is hit or there are none, and -1 when the point is off the bar.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int DelGJ(Point2D p, bool isF = true)
		{
			if (p.X <= this.SX || p.X >= this.EX)
			{
				return -1;
			}
			if (Math.Abs(p.Y - this.Y - (isF ? this.Y1 : 0.0)) > 50.0)
			{
				return -1;
			}
			if (this.ldajie.Count == 0)
			{
				return 0;
			}
			double key = this.y - 40.0 + (isF ? this.Y1 : 0.0);
			double value = this.y + 40.0 + (isF ? this.Y1 : 0.0);
			for (int i = 0; i < this.ldajie.Count; i++)
			{
				DaJie daJie = this.ldajie[i];
				double num = this.getX(i + 1);
				double num2 = daJie.length / 2.0 + 20.0;
				if (daJie.type == 1U || daJie.type == 2U)
				{
					num2 = 150.0;
				}
				Box2D box2D = new Box2D(num - num2, key, num + num2, value);
				if (box2D.Intersection(p))
				{
					// The removed lap's offset is added to the next lap so that lap keeps its
					// absolute position.
					if (i < this.ldajie.Count - 1)
					{
						DaJie value2 = this.ListDaJie[i + 1];
						value2.x += daJie.x;
						this.ListDaJie[i + 1] = value2;
					}
					this.ldajie.RemoveAt(i);
					return 1;
				}
				if (i == this.ldajie.Count - 1)
				{
					return 0;
				}
			}
			return -1;
		}

		/// <summary>
		/// Edits lap p (1-based): djtype 1 deletes it, carrying its offset into the next lap and
		/// rerunning Update when a next lap exists; other values set type djtype − 1 and recompute
		/// its length.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ChangeDJ(int p, int djtype)
		{
			if (djtype == 1)
			{
				double x = this.ListDaJie[p - 1].x;
				this.ListDaJie.RemoveAt(p - 1);
				if (p <= this.ListDaJie.Count)
				{
					DaJie value = this.ListDaJie[p - 1];
					value.x += x;
					this.ListDaJie[p - 1] = value;
					this.Update();
				} 
				return;
			}
			DaJie daJie = this.ListDaJie[p - 1].Copy();
			daJie.type = (int)(djtype - 1);
			// djtype 6 stores type 5, the same type AddDj sizes with getYaoJinDjLen on the bottom
			// layer.
			if (this.Layer == LiangArc.BotLayerName && djtype == 6)
				daJie.length = LSettingFunc.getYaoJinDjLen(this.sX, this.FristSJZ);
			else
				daJie.length = LSettingFunc.GetDaJieLen(djtype - 1, this.FristSJZ);
			this.ListDaJie[p - 1] = daJie;
		}

		/// <summary>
		/// Returns the 1-based index of the first lap whose right spec differs from the first spec
		/// in B, ZJ or JB, or 0 when all match or there are no laps.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int DJjzbIsSame()
		{
			if (this.ldajie == null || this.ldajie.Count == 0)
			{
				return 0;
			}
			JB_ZJ_B jb_ZJ_B = this.fristSJZ;
			int num = 1;
			foreach (DaJie daJie in this.ldajie)
			{
				JB_ZJ_B rsjz = daJie.rsjz;
				if (jb_ZJ_B.B != rsjz.B)
				{
					return num;
				}
				if (jb_ZJ_B.ZJ != rsjz.ZJ)
				{
					return num;
				}
				if (jb_ZJ_B.JB != rsjz.JB)
				{
					return num;
				}
				num++;
			}
			return 0;
		}

		/// <summary>
		/// Length of piece i, measured between lap midpoints, with the same formula as GetLenght.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetLength(int i)
		{
			if (this.ListDaJie == null || this.ListDaJie.Count == 0)
				return (int)(this.EX - this.SX);
			if (i < 0)
				i = 0;
			// Past the last lap: from the last lap's position to EX plus half that lap's length.
			if (i >= this.ListDaJie.Count)
				return (int)(this.EX - this.getX(this.ListDaJie.Count) + this.ListDaJie[this.ListDaJie.Count - 1].length / 2.0);
			double num = this.ListDaJie[i].length;
			if (i > 0)
				num += this.ListDaJie[i - 1].length;
			return (int)(this.ListDaJie[i].x + num / 2.0);
		}

		/// <summary>
		/// Absolute position after summing the first position offsets: getX(0) is SX, getX(k) is
		/// lap k−1, and any position above the lap count gives EX.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public double getX(int position)
		{
			if (position > this.ListDaJie.Count)
			{
				return this.EX;
			}
			double num = this.SX;
			for (int i = 0; i < position; i++)
				num += this.ListDaJie[i].x;
			return num;
		}

		/// <summary>
		/// Adds to x the same sum getX builds, or overwrites x with EX when position is past the
		/// last lap.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void jisuanXdian(ref double x, int position)
		{
			x += this.SX;
			if (position > this.ListDaJie.Count)
			{
				x = this.EX;
				return;
			}
			for (int i = 0; i < position; i++)
			{
				x += this.ListDaJie[i].x;
			}
		}

		/// <summary>
		/// Puts lap position at mouseX: the offset becomes mouseX minus the previous lap's absolute
		/// position, passed through SetLenght with the half lengths added so they cancel; later
		/// laps move with it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetX(int position, double mouseX)
		{
			int num = position;
			mouseX -= this.SX;
			for (; position - 1 > -1; position--)
				mouseX -= this.ListDaJie[position - 1].x;
			position = (int)this.ListDaJie[num].length;
			if (num > 0 && this.ListDaJie.Count > 1)
			{
				position += (int)this.ListDaJie[num - 1].length;
			}
			this.SetLenght(num, (int)(mouseX + position / 2));
		}

		/// <summary>
		/// Drags lap position to mouseX while later laps stay put, by moving the offset difference
		/// into the next lap; returns 0 when position is out of range and -1 otherwise.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public double MSetX(int position, double mouseX)
		{
			if (this.ldajie.Count == 0 || position >= this.ldajie.Count)
			{
				return 0.0;
			}
			double num = this.getX(position + 1);
			double num2 = this.SX;
			double num3 = this.EX;
			double num4 = this.SX + 50.0;
			double num5 = this.EX;
			if (position > 0)
			{
				num2 = num - this.ListDaJie[position].x;
				// The lower bound is 50 beyond the previous lap's half length (SX + 50 for the
				// first lap) and the upper bound is 50 before the next lap's half length (EX for
				// the last).
				num4 = num2 + this.ListDaJie[position - 1].length / 2.0 + 50.0;
			}
			if (position < this.ListDaJie.Count - 1)
			{
				num3 = num + this.ListDaJie[position + 1].x;
				num5 = num3 - this.ListDaJie[position + 1].length / 2.0 - 50.0;
			}
			double num6 = this.ListDaJie[position].length / 2.0;
			// A lap that would overlap either bound is removed instead, its offset carried to the
			// next lap.
			if (mouseX - num6 < num4 || mouseX + num6 > num5)
			{
				if (position < this.ListDaJie.Count - 1)
				{
					DaJie value = this.ListDaJie[position + 1];
					value.x += this.ListDaJie[position].x;
					this.ListDaJie[position + 1] = value;
				}
				this.ListDaJie.RemoveAt(position);
			}
			else
			{
				DaJie value = this.ListDaJie[position];
				num = mouseX - num;
				value.x += num;
				this.ListDaJie[position] = value;
				if (position < this.ListDaJie.Count - 1)
				{
					DaJie value2 = this.ListDaJie[position + 1];
					value2.x -= num;
					this.ListDaJie[position + 1] = value2;
				}
			}
			return -1.0;
		}

		/// <summary>
		/// Piece i runs from the middle of lap i−1 to the middle of lap i: offset 5000 with lengths
		/// 400 and 600 gives 5000 + 500 = 5500; without laps it is EX − SX.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetLenght(int i)
		{
			if (this.ListDaJie == null || this.ListDaJie.Count == 0)
				return (int)(this.EX - this.SX);
			if (i < 0)
				i = 0;
			if (i >= this.ListDaJie.Count)
				return (int)(this.EX - this.getX(this.ListDaJie.Count) + this.ListDaJie[this.ListDaJie.Count - 1].length / 2.0);
			double num = this.ListDaJie[i].length;
			if (i > 0)
				num += this.ListDaJie[i - 1].length;
			return (int)(this.ListDaJie[i].x + num / 2.0);
		}

		/// <summary>
		/// Inverse of GetLenght: piece length L sets lap i's offset to L minus the two half lengths
		/// (5500 → 5000); without laps it moves EX to SX + L.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetLenght(int i, int L)
		{
			if (this.ListDaJie == null || this.ListDaJie.Count == 0)
			{
				this.EX = this.SX + L;
				return;
			}
			if (i < 0)
				i = 0;
			if (i >= this.ListDaJie.Count)
			{
				this.EX = this.getX(this.ListDaJie.Count - 1) - this.ListDaJie[this.ListDaJie.Count - 1].length / 2.0 + L;
				return;
			}
			double length = this.ListDaJie[i].length;
			if (i > 0)
				length += this.ListDaJie[i - 1].length;
			L -= (int)(length / 2.0);
			DaJie value = this.ListDaJie[i];
			value.x = L;
			this.ListDaJie[i] = value;
		}

		/// <summary>
		/// For i = 0 this sets the first offset to −L through SetLenght; otherwise lap i's offset
		/// becomes −L and piece i's length plus L is added to the first lap's offset.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetLenghtSx(int i, int L)
		{
			if (i < 0)
				i = 0;
			if (i == 0)
			{
				this.SetLenght(i, -L);
				return;
			}
			double num = (double)this.GetLenght(i) + L;
			DaJie value = this.ListDaJie[i];
			value.x = (double)(-(double)L);
			this.ListDaJie[i] = value;
			value = this.ListDaJie[0];
			value.x += num;
			this.ListDaJie[0] = value;
		}

		/// <summary>
		/// Spec of piece i: the first spec for 0, else the right spec of lap i−1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public JB_ZJ GetJBZJ(int i)
		{
			if (i == 0)
				return this.FristSJZ;
			return this.ListDaJie[i - 1].rsjz;
		}
        /// <summary>
        /// True when every lap's right spec has the first spec's ZJ and JB (B is not compared), or
        /// there are no laps.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsFormatTool()
        {
            if (this.ListDaJie == null || this.ListDaJie.Count == 0)
                return true;
			double ZJ = this.fristSJZ.ZJ;
            JB JB = this.fristSJZ.JB;
            foreach (DaJie item in this.ListDaJie)
            {
                if (ZJ != item.rsjz.ZJ || JB != item.rsjz.JB)
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Same test, also requiring the first spec's ZJ and JB to equal those of JZ.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsFormatTool(JB_ZJ JZ)
        {
            if (!this.IsFormatTool())
                return false;
            double ZJ = this.fristSJZ.ZJ;
            JB JB = this.fristSJZ.JB;
            if (ZJ != JZ.ZJ || JB != JZ.JB)
                return false;
            foreach (DaJie item in this.ListDaJie)
            {
                if (ZJ != item.rsjz.ZJ || JB != item.rsjz.JB)
                    return false;
            }
            return true;
        }
    }
}
