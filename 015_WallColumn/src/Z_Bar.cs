/*
 * Models one bar entity placed at a plan point, holding a size and diameter value, bottom, top and
 * reference elevations (SY, EY, CY), top and bottom anchor values (TWG, BWG) and an optional
 * offset point. Drawing, hit-testing, a grip and an in-place text box let it be edited on screen,
 * and the setters of JBZJ, Point, X, Y and isC call the base Created hook. It round-trips through
 * an XML attribute string (ToString and the XmlNode constructor) and through a length-prefixed
 * binary record (GetBytes and the byte constructor). Neighbour bars on the floors above and below
 * are found through DayangT's floor, and the GetData methods turn the bar and those neighbours
 * into OutBookData rows, with SetData filling ImageData last.
 */
using Seltetix;
using Cherry; using Bamboo; using DataTables;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;

namespace WallColumn
{
	public class Z_Bar : Entity
	{
		private string _ImageData;

		/// <summary>
		/// Public backing field; writing it directly skips the goLong10 conversion that the EY
		/// setter applies. The same holds for _CY and _SY.
		/// </summary>
		public long _EY;

		public long _CY;

		public long _SY;

		private JBZJ _JBZJ;

		/// <summary>
		/// Holds the mapped size only when it differs from _JBZJ; otherwise it stays empty so that
		/// the JBZJF getter falls back to _JBZJ.
		/// </summary>
		private JBZJ _JBZJF;

		private Point2D _Point;

		public Joint Joint;

		/// <summary>
		/// A nonzero value marks a top anchor. It stops T_Z_Bar and GetData_T from looking for a
		/// bar above, and LispText compares its sign with BWG's.
		/// </summary>
		public int TWG;

		public int BWG;

		public DayangT DayangT;

		private bool isc;

		/// <summary>
		/// Offset relative to Point, not an absolute position; SBPoint converts it to and from
		/// absolute coordinates.
		/// </summary>
		public Point2D BPoint;

		public long EY
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._EY;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._EY = EString.goLong10(value);
			}
		}

		public long CY
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._CY;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._CY = EString.goLong10(value);
			}
		}

		public long SY
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._SY;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._SY = EString.goLong10(value);
			}
		}

		public JBZJ JBZJ
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._JBZJ;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._JBZJ = value;
				base.Created();
			}
		}

		public JBZJ JBZJF
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (this._JBZJF.IsEmpty)
				{
					return this._JBZJ;
				}
				return this._JBZJF;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Assigning the main size clears the mapping instead of storing a duplicate, so
				// ToString and GetBytes write the mapped size only when it really differs.
				if (this._JBZJ == value)
				{
					this._JBZJF = new JBZJ();
					return;
				}
				this._JBZJF = value;
			}
		}

		public Point2D Point
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._Point;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._Point = value;
				base.Created();
			}
		}

		public Point2D SBPoint
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._Point + this.BPoint;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The offset is stored against the current _Point, so Point must be set before
				// SBPoint. Mirro relies on this: the constructor sets Point before the initializer
				// sets SBPoint.
				this.BPoint = value - this._Point;
			}
		}

		public double X
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.Point.X;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._Point.X = value;
				base.Created();
			}
		}

		public double Y
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.Point.Y;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._Point.Y = value;
				base.Created();
			}
		}

		public bool isC
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.isc;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.isc = value;
				base.Created();
			}
		}

		public string ImageData
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._ImageData;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._ImageData = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool FidArc(ColumnArc A)
		{
			// The result is compared with squared radii, so the check accepts values in the band
			// from (R-50)² to R². For example, with R = 1000 that band is 902500 to 1000000.
			double num = this.Point & default(Point2D);
			if (num > A.Radius * A.Radius)
			{
				return false;
			}
			if (num < (A.Radius - 50.0) * (A.Radius - 50.0))
			{
				return false;
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Z_Bar(string s)
		{
			this.DayangT = null;
			this.JBZJ = (JBZJ)s;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Z_Bar(string s, Point2D pt)
		{
			this.DayangT = null;
			this.JBZJ = (JBZJ)s;
			this.Point = pt;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Z_Bar(JBZJ s, Point2D pt)
		{
			this.DayangT = null;
			this.JBZJ = s;
			this.Point = pt;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Z_Bar CoinZbar()
		{
			if (base.Document == null)
			{
				return null;
			}
			List<Z_Bar> lis = base.Document.OfType<Z_Bar>();
			// Returns the first other bar in the same document that passes IsNear, or null when
			// none does.
			return lis.FirstOrDefault((Z_Bar z) => z != this && IsNear(z));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Z_Bar T_Z_Bar()
		{
			if (this.TWG != 0)
			{
				return null;
			}
			if (this.DayangT == null || this.DayangT.Floor == null)
			{
				return null;
			}
			// Looks up the floor above, then the bar there at this bar's plan point shifted by the
			// insertion point. The bar above is rejected when it starts below its reference
			// elevation or has a bottom anchor.
			Floor N = this.DayangT.Floor.Engineering.FindFloor_T(this.DayangT.Floor);
			if (N == null)
			{
				return null;
			}
			Z_Bar RN = N.FindBar_T(this.Point + this.DayangT.InsertionPoint, this.DayangT);
			if (RN == null)
			{
				return null;
			}
			if (RN.SY < RN.CY || RN.BWG != 0)
			{
				return null;
			}
			return RN;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Z_Bar B_Z_Bar()
		{
			// Mirrors T_Z_Bar but searches downward at the offset point SBPoint. The pair links
			// only when the lower bar has TWG 0 and the upper bar has SY at or above CY and BWG 0.
			if (this.SY < this.CY || this.BWG != 0)
			{
				return null;
			}
			if (this.DayangT == null || this.DayangT.Floor == null)
			{
				return null;
			}
			Floor N = this.DayangT.Floor.Engineering.FindFloor_B(this.DayangT.Floor);
			if (N == null)
			{
				return null;
			}
			Z_Bar RN = N.FindBar_B(this.SBPoint + this.DayangT.InsertionPoint, this.DayangT);
			if (RN == null)
			{
				return null;
			}
			if (RN.TWG != 0)
			{
				return null;
			}
			return RN;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public double Length(Point2D pt)
		{
			double dx = pt.X - this.X;
			double dy = pt.Y - this.Y;
			// Euclidean distance from Point; for a Point at (0,0) and pt at (3,4) it returns 5.
			return Math.Sqrt(dx * dx + dy * dy);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void DrawShow()
		{
			if (this.isc)
			{
				ZAN.DrawCake(Color3ub.White, this.Point, 12.0);
			}
			else
			{
				ZAN.DrawCake(Color3ub.SlateGray, this.Point, 12.0);
			}
			string str = this.JBZJ.ZJ.ToString();
			// The label's width is measured at height 16.97 and SC = 18 / width is passed as the
			// last argument. For example, a label measuring 36 wide gets a factor of 0.5.
			double WW = SHX.GetWidth(str, 16.97, 1.0);
			double SC = 18.0 / WW;
			ZAN.DrawString(Color3ub.Blue, str, new Point2D(this.Point.X - 8.45, this.Point.Y - 8.45, 0.0), 16.97, 0.0, 0, SC);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Box2D DBox()
		{
			// A 24 by 24 square centred on Point, matching the ±12 extent used by GetTextBox.
			return new Box2D(this.Point.X - 12.0, this.Point.Y - 12.0, this.Point.X + 12.0, this.Point.Y + 12.0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override CatchPt FindEndCatch(Box2D e, Point2D p)
		{
			if (e.Intersection(this.Point))
			{
				return new CatchEndPoint(this.Point);
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void OrderBy(List<Z_Bar> ps)
		{
			if (ps.Count < 2)
			{
				return;
			}
			// In-place insertion sort using Point's < operator. Equal points stop the inner loop,
			// so they keep their original order.
			for (int i = 1; i < ps.Count; i++)
			{
				Z_Bar Z = ps[i];
				int j;
				for (j = i - 1; j >= 0; j--)
				{
					if (!(Z.Point < ps[j].Point))
					{
						break;
					}
					ps[j + 1] = ps[j];
				}
				ps[j + 1] = Z;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void OrderBy(List<Z_Bar> ps, Point2D pt, double[] sc)
		{
			if (ps.Count < 2)
			{
				return;
			}
			for (int i = 1; i < ps.Count; i++)
			{
				Z_Bar Z = ps[i];
				int j;
				for (j = i - 1; j >= 0; j--)
				{
					// Compares X after rotating both points about pt with the negated sc[0] and
					// sc[1], so sc must hold at least two values. Each comparison rotates both
					// points again.
					if (!(Z.Point.Rotation(pt, 0.0 - sc[0], sc[1]).X < ps[j].Point.Rotation(pt, 0.0 - sc[0], sc[1]).X))
					{
						break;
					}
					ps[j + 1] = ps[j];
				}
				ps[j + 1] = Z;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Move(double x, double y, double z)
		{
			// Only X and Y shift; z is ignored.
			this._Point.X += x;
			this._Point.Y += y;
			if (base.Document != null)
			{
				base.Created();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			string str = "";
			// The connection attribute is filled only when the bar starts more than one joint
			// length below CY and ends above CY. For example, SY 0, Joint.Length 300, CY 500 and
			// EY 3000 give 0 < 200, so the joint is written.
			if (this.SY < this.CY - (long)this.Joint.Length && this.EY > this.CY)
			{
				str = this.Joint.ToString();
			}
			string CTS = "<WallColumn.Z_Bar 基准点=\"{0}\" 规格直径=\"{1}\" 锁筋标记=\"{2}\" 连接形式=\"{3}\"{4} />";
			string ext = "";
			// Each optional attribute is written only when it is nonzero or non-empty, under the
			// same names the XmlNode constructor reads. TWG travels under the name DWG.
			if (this.SY != 0L)
			{
				ext += $" 底标高=\"{this.SY}\"";
			}
			if (this.EY != 0L)
			{
				ext += $" 顶标高=\"{this.EY}\"";
			}
			if (this.CY != 0L)
			{
				ext += $" 相对误差=\"{this.CY}\"";
			}
			if (this.TWG != 0)
			{
				ext += $" DWG=\"{this.TWG}\"";
			}
			if (this.BWG != 0)
			{
				ext += $" BWG=\"{this.BWG}\"";
			}
			if (this.BPoint.X != 0.0 || this.BPoint.Y != 0.0)
			{
				ext += $" 偏移点=\"{this.BPoint}\"";
			}
			if (!this._JBZJF.IsEmpty)
			{
				ext += $" 映射值=\"{this._JBZJF}\"";
			}
			return string.Format(CTS, this._Point, this.JBZJ.ToString(), this.isC.ToString(), str, ext);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Z_Bar(XmlNode Node)
		{
			this.DayangT = null;
			// Only the base point is read under a catch, so a failing value leaves _Point at its
			// default. The remaining attributes are read without a guard.
			try
			{
				this._Point = (Point2D)ZAN.AttrVal<string>(Node, "基准点");
			}
			catch
			{
			}
			this.BPoint = (Point2D)ZAN.AttrVal<string>(Node, "偏移点");
			this._JBZJ = (JBZJ)ZAN.AttrVal<string>(Node, "规格直径");
			this.isc = ZAN.AttrVal<bool>(Node, "锁筋标记");
			this.Joint = (WallColumn.Joint)ZAN.AttrVal<string>(Node, "连接形式");
			// Elevations are read as double and truncated to long. The backing fields are set
			// directly, so goLong10 and Created are not applied.
			this._SY = (long)ZAN.AttrVal<double>(Node, "底标高");
			this._EY = (long)ZAN.AttrVal<double>(Node, "顶标高");
			this._CY = (long)ZAN.AttrVal<double>(Node, "相对误差");
			this.TWG = ZAN.AttrVal<int>(Node, "DWG");
			this.BWG = ZAN.AttrVal<int>(Node, "BWG");
			this._JBZJF = (JBZJ)ZAN.AttrVal<string>(Node, "映射值");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void GetBytes(List<byte> BytS, Dictionary<string, int> LayerS, Dictionary<Color3ub, int> ColorS)
		{
			// The tag byte decides the layout: 12 adds the offset, elevation, anchor and
			// mapped-size fields after the common fields, and it is written only while DayangT is
			// set.
			BytS.Add((byte)((this.DayangT != null) ? 12 : 11));
			List<byte> TmpS = new List<byte>();
			TmpS.AddRange(this._Point.Bytes);
			TmpS.Add(this._JBZJ.JB.V);
			TmpS.AddRange(BitConverter.GetBytes(this._JBZJ.ZJ));
			TmpS.Add((byte)(this.isc ? 1 : 0));
			if (this.DayangT != null)
			{
				TmpS.AddRange(this.BPoint.Bytes);
				TmpS.AddRange(BitConverter.GetBytes(this._SY));
				TmpS.AddRange(BitConverter.GetBytes(this._EY));
				TmpS.AddRange(BitConverter.GetBytes(this._CY));
				TmpS.AddRange(BitConverter.GetBytes(this.TWG));
				TmpS.AddRange(BitConverter.GetBytes(this.BWG));
				TmpS.Add(this._JBZJF.JB.V);
				TmpS.AddRange(BitConverter.GetBytes(this._JBZJF.ZJ));
			}
			// The payload length goes in front of the payload, so a reader can skip the whole
			// record.
			BytS.AddRange(BitConverter.GetBytes(TmpS.Count));
			BytS.AddRange(TmpS);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Z_Bar(byte[] BytS, ref int st, List<string> LayerS, List<Color3ub> ColorS)
		{
			this.DayangT = null;
			int lb = BytS[st++];
			// The 4-byte payload length is skipped, not checked; st advances field by field and
			// ends just past this record.
			st += 4;
			this._Point = new Point2D(BytS, ref st);
			byte jb = BytS[st++];
			// The diameter is read as a 4-byte single, matching the 4 bytes GetBytes writes for
			// ZJ.
			this._JBZJ = new JBZJ(new JB(jb), BitConverter.ToSingle(BytS, st));
			st += 4;
			byte isc = BytS[st++];
			this.isc = isc != 0;
			if (lb == 12)
			{
				this.BPoint = new Point2D(BytS, ref st);
				this._SY = BitConverter.ToInt64(BytS, st);
				st += 8;
				this._EY = BitConverter.ToInt64(BytS, st);
				st += 8;
				this._CY = BitConverter.ToInt64(BytS, st);
				st += 8;
				this.TWG = BitConverter.ToInt32(BytS, st);
				st += 4;
				this.BWG = BitConverter.ToInt32(BytS, st);
				st += 4;
				byte njb = BytS[st++];
				this._JBZJF = new JBZJ(new JB(njb), BitConverter.ToSingle(BytS, st));
				st += 4;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Select(Box2D e)
		{
			return e.Intersection(this.DBox());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool LBoxSelect(Box2D e)
		{
			return e.Intersection(this.Point);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override TextBox GetTextBox()
		{
			if (base.Document == null)
			{
				return null;
			}
			Box2D B = this.DBox();
			double cY = this._Point.Y + 12.0;
			double cX = this._Point.X - 12.0;
			// Sizes the editor to the screen size of the 24-unit box. For example, MouseZoom 0.5
			// gives ww 48 and a first argument of 32. The box is anchored at the box's top-left
			// corner (X-12, Y+12).
			double ww = 24.0 / base.Document.MouseZoom;
			TextBox textBox = ThisTextBox((int)(ww / 1.5), this.JBZJ.ToString(), (int)ww, base.Document.GetFromPoint(cX, cY));
			textBox.Leave += textBox_Leave;
			return textBox;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void textBox_Leave(object sender, EventArgs e)
		{
			string text = ((TextBox)sender).Text;
			// The typed text is converted with the same string-to-JBZJ cast the string
			// constructors use.
			this.JBZJ = (JBZJ)text;
			if (base.Document != null)
			{
				base.Created();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void GetPinch(List<Pinch> Pinchs)
		{
			// A single grip at the base point. Dragging it replaces _Point through MovePinch.
			Pinchs.Add(new Pinch(this._Point, 0, MovePinch, null));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MovePinch(Pinch p)
		{
			this._Point = p.Point;
			if (base.Document != null)
			{
				base.Created();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Pick(Z_Bar Z)
		{
			Point2D D = Z.Point - this.Point;
			// True when the squared distance is under 650, which is a distance below about 25.5
			// units.
			return D.X * D.X + D.Y * D.Y < 650.0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsNear(Z_Bar a)
		{
			return (a.Point & this.Point) < 570.0;
		}

		/// <summary>
		/// Builds the shape text in the form SetImage.DrawRow draws, "diameter,code,texts": B is
		/// straight (L), C has both anchors (bottom, L, top) and G one anchor ("", L, anchor).
		/// DrawRow has no shape with the anchors on opposite sides, so those draw as C too.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetData(OutBookData Data)
		{
			// Anchor values are written without their sign. For example, L 2800, BWG -300 and TWG
			// 0 give the diameter text followed by ",G,,2800,300(直锚30d)".
			string N_ = Data.ZJ;
			if (Data.BWG != 0 && Data.TWG != 0)
			{
				N_ = N_ + ",C," + Math.Abs(Data.BWG) + "(直锚30d)";
				N_ = N_ + "," + Data.L + "," + Math.Abs(Data.TWG) + "(直锚30d)";
			}
			else if (Data.BWG != 0)
			{
				N_ = N_ + ",G,," + Data.L + "," + Math.Abs(Data.BWG) + "(直锚30d)";
			}
			else if (Data.TWG != 0)
			{
				N_ = N_ + ",G,," + Data.L + "," + Math.Abs(Data.TWG) + "(直锚30d)";
			}
			else
			{
				N_ = N_ + ",B," + Data.L;
			}
			this.ImageData = N_;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public OutBookData GetData_T(DayangT dy, Floor FB, Floor FI, Floor FT)
		{
			OutBookData a = new OutBookData();
			this.ImageData = "";
			// The usable length is the part above the reference elevation. Nothing is returned
			// when it is zero or negative, with ImageData already cleared.
			int L = ZAN.Round((double)(this._EY - this._CY), 10, 0.5f);
			if (L <= 0)
			{
				return null;
			}
			a.Name = "竖向格构钢筋";
			a.ZJ = this.JBZJF.ToString();
			a.L = L;
			// When the bar starts at or above its reference elevation, the bottom joint comes from
			// its own BWG or from the bar below on FB, found at the offset point.
			if (this._SY >= this._CY)
			{
				if (this.BWG != 0)
				{
					a.BWG = this.BWG;
				}
				else if (FB != null)
				{
					Z_Bar BU = FB.FindBar_B(this.SBPoint + dy.InsertionPoint, dy);
					if (BU != null && BU.TWG == 0)
					{
						// Pan is the gap between the lower bar's top and this bar's reference
						// elevation. Values from -9 to 9 count as meeting, for example BU.EY 3005
						// and CY 3000 give 5. Over 10 gives the message text, while exactly 10 or
						// -10 and below keep the joint name.
						int Pan = (int)(BU.EY - this._CY);
						JointType RS = FI.GetJointType(this.JBZJF);
						a.J1 = WallColumn.Joint.GetName(RS);
						if (Pan < 10 && Pan > -10)
						{
							if (RS == JointType.套筒)
							{
								if (this.JBZJF.ZJ != BU.JBZJF.ZJ)
								{
									a.J1 += BU.JBZJF.ZJ;
								}
							}
							else
							{
								a.J1 = "搭接";
							}
						}
						else if (Pan > 10)
						{
							a.J1 = "强条：H大于,";
							a.J1 += Pan;
						}
					}
				}
			}
			else
			{
				// A bar starting below its reference uses the first character of its own joint
				// type name plus the joint length, and its length grows by that joint length.
				string JName = this.Joint.Type.ToString().Substring(0, 1);
				if (this.Joint.Length > 0)
				{
					JName += this.Joint.Length;
				}
				a.J1 = JName;
				if (this.Joint.Type == JointType.套筒 && this.JBZJF.ZJ != this.JBZJ.ZJ)
				{
					a.J1 += this.JBZJ.ZJ;
				}
				a.L = ZAN.Round((double)(this._EY - this._CY + this.Joint.Length), 10, 0.5f);
			}
			if (this.TWG != 0)
			{
				a.TWG = this.TWG;
			}
			else if (FT != null)
			{
				Z_Bar TU = FT.FindBar_T(this.Point + dy.InsertionPoint, dy);
				if (TU != null && TU.SY >= TU.CY && TU.BWG == 0)
				{
					// The upper tolerance is -10 to 10 inclusive, one wider than the lower one.
					// "接头" is used only when both this floor and FT give 套筒.
					int P = (int)(this._EY - TU.CY);
					JointType RS2 = FI.GetJointType(this.JBZJF);
					if (P < 11 && P > -11)
					{
						if (RS2 == JointType.套筒 && FT.GetJointType(TU.JBZJ) == JointType.套筒)
						{
							a.J2 = "接头";
						}
						else
						{
							a.J2 = "搭接";
						}
					}
				}
			}
			this.SetData(a);
			return a;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public OutBookData GetData_B(Floor FB, Floor FI, Floor FT)
		{
			// Only bars starting below their reference elevation have a lower part. Its length is
			// CY - SY, and parts of 50 or less yield null.
			if (this._SY >= this._CY)
			{
				return null;
			}
			OutBookData a = new OutBookData();
			int L = ZAN.Round((double)(this._CY - this._SY), 10, 0.5f);
			this.ImageData = "";
			a.BWG = this.BWG;
			if (this._EY > this._CY)
			{
				if (this.Joint.Type == JointType.套筒)
				{
					a.J2 = "接头";
				}
			}
			else if (this.TWG != 0)
			{
				a.TWG = this.TWG;
			}
			else
			{
				JointType RS = FI.GetJointType(this._JBZJ);
				if (RS == JointType.套筒)
				{
					a.J2 = "接头";
				}
			}
			if (L <= 50)
			{
				return null;
			}
			a.Name = "竖向格构钢筋";
			a.ZJ = this._JBZJ.ToString();
			a.L = L;
			this.SetData(a);
			return a;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public object GetData_C(SortedList<string, int[]> LS, bool isB, Func<JBZJ, JointType> JTOU)
		{
			OutBookData result = new OutBookData();
			this.ImageData = "";
			string Z = this._JBZJ.ToString();
			string L = ((!this.isC) ? "isG" : "isS");
			string ZL = Z + L;
			// Lookup falls back from diameter plus suffix ("isS" when isC, else "isG"), to the
			// diameter alone, to the suffix alone. Ls must hold at least three values: bottom
			// anchor, length and top anchor.
			int[] Ls = (LS.ContainsKey(ZL)
				? LS[ZL]
				: (LS.ContainsKey(Z)
					? LS[Z]
					: (LS.ContainsKey(L) ? LS[L] : null)));
			if (Ls == null)
			{
				return null;
			}
			if (Ls[1] <= 50)
			{
				return null;
			}
			result.BWG = Ls[0];
			result.TWG = Ls[2];
			result.J1 = "";
			result.J2 = "";
			JointType jst = JTOU(this._JBZJ);
			// The bottom joint name is given only when there is no bottom anchor and isB is false.
			if (result.BWG == 0 && !isB)
			{
				result.J1 = Joint.GetName(jst);
			}
			if (result.TWG == 0 && jst == JointType.套筒)
			{
				result.J2 = "接头";
			}
			result.Name = "竖向格构钢筋";
			result.ZJ = Z;
			result.SL = 1;
			result.XS = 1;
			result.L = Ls[1];
			result.BZ = "";
			this.SetData(result);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Z_Bar Mirro(Line2D L)
		{
			Point2D AA1 = RLibrary.Mirror(this._Point, L);
			Point2D BB1 = RLibrary.Mirror(this.SBPoint, L);
			// The copy takes JBZJ through its string form. JBZJF is left empty and DayangT null,
			// and the elevations pass through the goLong10 setters.
			return new Z_Bar(this.JBZJ.ToString(), AA1)
			{
				SBPoint = BB1,
				SY = this.SY,
				EY = this.EY,
				CY = this.CY,
				TWG = this.TWG,
				BWG = this.BWG,
				isC = this.isC,
				Joint = this.Joint
			};
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string LispText(double x, double y, string layer)
		{
			string rst = "[TEXT]";
			rst = string.Format(rst, $"{this.JBZJ.ZJ}", $"{this.Point.X + x}", $"{this.Point.Y + y}");
			string NL = "[ATTRIBUTE]";
			string AA = string.Format(NL, $"{this.Point.X + x}", $"{this.Point.Y + y}");
			NL = "[MTEXT]";
			// With no layer, a bar at or above its reference whose CY plus 10 is below
			// WallData.BaoGao gets only the attribute and text, with no length label.
			if ((layer == null || layer == "") && this.CY <= this.SY && this.CY + 10 < WallData.BaoGao)
			{
				return AA + rst;
			}
			double VX = this.Point.X + x + 35.0;
			double VY = this.Point.Y + y + 35.0;
			if (layer == null || layer == "" || (this.CY <= this.SY && this.CY + 10 < WallData.BaoGao))
			{
				// The upper length adds the joint length only for bars starting below CY and is
				// shown in metres, so 2800 becomes "2.8".
				int L1 = ZAN.Round((double)(this.EY - this.CY + ((this.SY < this.CY) ? this.Joint.Length : 0)), 10, 0.5f);
				if (L1 > 0)
				{
					double ML = (double)L1 / 1000.0;
					string FF = ML.ToString();
					if (this.CY <= this.SY)
					{
						if (this.TWG != 0 && this.BWG != 0)
						{
							// Anchors with the same sign get "+上固" and opposite signs get "-上固";
							// the non-short-circuit & gives the same result as &&.
							FF = ((this.TWG > 0 & this.BWG > 0) || (this.TWG < 0 & this.BWG < 0)) ? ("+上固" + FF) : ("-上固" + FF);
						}
						else if (this.TWG != 0 || this.BWG != 0)
						{
							FF = "直锚" + FF;
						}
					}
					else if (this.TWG != 0)
					{
						FF = "上固" + FF;
					}
					rst += string.Format(NL, FF, $"{VX}", $"{VY}");
				}
			}
			else
			{
				// This branch is reached only with a non-empty layer and the condition above
				// false. It labels the lower part CY - SY, and only when it exceeds 90.
				int L2 = ZAN.Round((double)(this.CY - this.SY), 10, 0.5f);
				if (L2 > 90)
				{
					double ML2 = (double)L2 / 1000.0;
					string FF2 = ML2.ToString();
					if (this.BWG != 0)
					{
						FF2 = "直锚" + FF2;
					}
					rst += string.Format(NL, FF2, $"{VX}", $"{VY}");
				}
			}
			return AA + rst;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public object[] PiPeiData(bool zj, bool isj)
		{
			// Positions are fixed: the constant 1, then SY, CY, EY, TWG, BWG, Joint, isC and the
			// main size, then the two flags.
			return new object[11]
			{
				1, this.SY, this.CY, this.EY, this.TWG, this.BWG, this.Joint, this.isC, this._JBZJ, zj,
				isj
			};
		}
	}
}
