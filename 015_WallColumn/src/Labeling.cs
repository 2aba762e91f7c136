/*
 * A drawable, selectable label: a circle at a start point, a leader line to an end point, and text
 * sitting on an underline there. DrawShow paints the label and also records the bounding box that
 * DBox, GetTextBox and left-pointing layout reuse, so that box is only as current as the last
 * draw. Setters, grips and Move change the position or text, and each calls base.Created() when
 * the label belongs to a document. In-place editing comes back through textBox_Leave into BiaoZhu.
 * Intersect tests whether the start point lies near a ColumnGuJin outline offset by 16 units.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cherry; using Bamboo;
using System.Xml;
using System.Windows.Forms;

namespace WallColumn
{
	public class Labeling : Entity
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Labeling(Bamboo.Point2D sp, Bamboo.Point2D ep, string s)
		{
			global::WallColumn.ModuleInit.Loader.Run();
			this.startPoint = sp;
			this.endPoint = ep;
			this.Text = s;
			this.Color = new Cherry.Color3ub(byte.MaxValue, byte.MaxValue, byte.MaxValue);
		}

		public Bamboo.Point2D StartPoint
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.startPoint;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				// Only a real change triggers base.Created(). A detached label just stores the
				// value.
				if (this.startPoint != value)
				{
					this.startPoint = value;
					if (base.Document != null)
					{
						base.Created();
					}
				}
			}
		}

		public Bamboo.Point2D EndPoint
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.endPoint;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				if (this.endPoint != value)
				{
					this.endPoint = value;
					if (base.Document != null)
					{
						base.Created();
					}
				}
			}
		}

		public JBZJ2J BiaoZhu
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return (JBZJ2J)this.Text;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				// Empty text is ignored, so clearing the edit box keeps the old text.
				if ((string)value != "")
				{
					this.Text = (string)value;
					if (base.Document != null)
					{
						base.Created();
					}
				}
			}
		}

		public Line2D Line
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return new Line2D(this.startPoint, this.endPoint);
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void DrawShow()
		{
			ZAN.DrawArc(Color3ub.Cyan, this.startPoint, 10.0);
			// When start and end are this close by the & measure, no leader or text is drawn. The
			// bounds shrink to a 30-by-30 square centred on the start.
			if ((this.startPoint & this.endPoint) < 401.0)
			{
				this.ThisBox = new Bamboo.Box2D(this.startPoint - 15.0, this.startPoint + 15.0);
				return;
			}
			// The leader begins at the point YanSpt(-10) returns on the start-to-end line, not at
			// the start point itself.
			Bamboo.Point2D point2D = this.Line.YanSpt(-10.0);
			ZAN.DrawLine(Color3ub.Cyan, point2D, this.endPoint, 0, 0);
			string text = this.Text.Replace('A', '\u0082');
			text = text.Replace('B', '\u0083');
			text = text.Replace('C', '\u0084');
			text = text.Replace('D', '\u0085');
			double width = Cherry.SHX.GetWidth(text, 80.0, 0.7);
			Bamboo.Point2D point2D2 = this.endPoint;
			// A leader that points left puts the text to the left of the end point. With end X 500
			// and width 240, the text runs from 260 to 500.
			if (this.endPoint.X < this.startPoint.X)
			{
				point2D2.X -= width;
			}
			ZAN.DrawLine(Color3ub.Cyan, point2D2, new Bamboo.Point2D(point2D2.X + width, point2D2.Y, 0.0), 0, 0);
			ZAN.DrawString(Color3ub.Lime, text, point2D2, 80.0, 0.0, 0, 0.7);
			// The bounds cover a 30-unit margin around the start and the text line up to 80 above
			// its baseline.
			double x = Math.Min(this.startPoint.X - 30.0, point2D2.X);
			double x2 = Math.Max(this.startPoint.X + 30.0, point2D2.X + width);
			double y = Math.Min(this.startPoint.Y - 30.0, point2D2.Y);
			double y2 = Math.Max(this.startPoint.Y + 30.0, point2D2.Y + 80.0);
			this.ThisBox = new Bamboo.Box2D(x, y, x2, y2);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void Move(double x, double y, double z)
		{
			// Only X and Y move and z is ignored. ThisBox is not updated here but at the next
			// DrawShow.
			this.startPoint.X += x;
			this.startPoint.Y += y;
			this.endPoint.X += x;
			this.endPoint.Y += y;
			if (base.Document != null)
			{
				base.Created();
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			string arg = global::WallColumn.StringStore.Strings.Get(3232);
			return string.Format(arg, this.StartPoint.ToString(), this.EndPoint.ToString(), ZAN.Xtxt(this.Text));
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Labeling(XmlNode Node)
		{
			global::WallColumn.ModuleInit.Loader.Run();
			// Reads the two points and the text from three attributes of the node. Color is not
			// set on this path.
			this.startPoint = (Bamboo.Point2D)ZAN.AttrVal<string>(Node, global::WallColumn.StringStore.Strings.Get(3338));
			this.endPoint = (Bamboo.Point2D)ZAN.AttrVal<string>(Node, global::WallColumn.StringStore.Strings.Get(3346));
			this.Text = ZAN.AttrVal<string>(Node, global::WallColumn.StringStore.Strings.Get(3354));
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override Bamboo.Box2D DBox()
		{
			return this.ThisBox;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool Select(Bamboo.Box2D e)
		{
			// A pick box centred near the start point always selects. A collapsed label can only
			// be selected there.
			if ((e.Center & this.startPoint) < 401.0)
			{
				return true;
			}
			if ((this.startPoint & this.endPoint) < 401.0)
			{
				return false;
			}
			Bamboo.Point2D point = this.Line.YanSpt(-10.0);
			if (e.Intersection(new Bamboo.Line2D(point, this.endPoint)))
			{
				return true;
			}
			// The text hit area is at least 100 wide and 80 tall, so short labels still have a
			// usable target.
			double num = Cherry.SHX.GetWidth(this.Text, 80.0, 0.7);
			if (num < 100.0)
			{
				num = 100.0;
			}
			Bamboo.Point2D point2D = this.endPoint;
			if (this.endPoint.X < this.startPoint.X)
			{
				point2D.X -= num;
			}
			return e.Intersection(new Bamboo.Box2D(point2D, new Bamboo.Point2D(point2D.X + num, point2D.Y + 80.0, 0.0)));
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void GetPinch(List<Pinch> Pinchs)
		{
			// Grip IDs 0 and 1 tell MovePinch which end was dragged.
			Pinchs.Add(new Pinch(this.startPoint, 0, new Action<Pinch>(this.MovePinch), null));
			Pinchs.Add(new Pinch(this.endPoint, 1, new Action<Pinch>(this.MovePinch), null));
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void MovePinch(Pinch p)
		{
			if (p.ID == 0)
			{
				// A drag that would bring this end within 500 of the other end, by the & measure,
				// is ignored.
				if ((p.Point & this.endPoint) < 500.0)
				{
					return;
				}
				this.startPoint = p.Point;
			}
			else
			{
				if ((p.Point & this.startPoint) < 500.0)
				{
					return;
				}
				this.endPoint = p.Point;
			}
			if (base.Document != null)
			{
				base.Created();
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override TextBox GetTextBox()
		{
			if (base.Document == null)
			{
				return null;
			}
			// Sizes scale inversely with zoom. With MouseZoom 2, num is 40 and the two size
			// arguments are 26 and 40.
			double num = 80.0 / base.Document.MouseZoom;
			Bamboo.Point2D point = this.endPoint;
			if (this.endPoint.X < this.startPoint.X)
			{
				// For a left-pointing label the box starts at the drawn text's left edge, taken
				// from the last DrawShow.
				point.X = this.ThisBox.X1;
			}
			TextBox textBox = base.ThisTextBox((int)(num / 1.5), this.Text, (int)num, base.Document.GetFromPoint(point.X, point.Y + 80.0));
			textBox.Leave += new EventHandler(this.textBox_Leave);
			return textBox;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void textBox_Leave(object sender, EventArgs e)
		{
			string text = ((TextBox)sender).Text;
			this.BiaoZhu = (JBZJ2J)text;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool Intersect(ColumnGuJin G)
		{
			// Fewer than two points give no segment, so nothing can intersect.
			if (G.Count < 2)
			{
				return false;
			}
			if (G.Count == 2)
			{
				Bamboo.Line2D line2D = G.Line(0);
				if (line2D.A == 0.0 & line2D.B == 0.0)
				{
					return false;
				}
				line2D = line2D.Offset(16.0);
				return line2D.Intersect(this.startPoint, 10.0);
			}
			else
			{
				Bamboo.Point2D point2D = default(Bamboo.Point2D);
				for (int i = 0; i < G.Count - 2; i++)
				{
					Bamboo.Line2D line2D2 = G.Line(i);
					int num = 16;
					// Each segment is offset 16 units toward the side where the point two places
					// ahead lies. The sign flips when Position reports the other side.
					if (line2D2.Position(G[i + 2]) < 0)
					{
						num *= -1;
					}
					line2D2 = line2D2.Offset((double)num);
					Bamboo.Line2D line2D3 = G.Line(i + 1).Offset((double)num);
					if (i == 0)
					{
						point2D = line2D2.StartPoint;
					}
					// The piece tested runs from the previous segment's offset start to this
					// segment's offset end; on the first pass it uses this segment's own offset
					// start. With 3 points only i = 0 runs: it tests offset segment 0, then the i
					// == Count - 3 check tests offset segment 1.
					if (new Bamboo.Line2D(point2D, line2D2.EndPoint).Intersect(this.startPoint, 10.0))
					{
						return true;
					}
					point2D = line2D3.StartPoint;
					if (i == G.Count - 3 && line2D3.Intersect(this.startPoint, 10.0))
					{
						return true;
					}
				}
				return false;
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Labeling Mirro(Bamboo.Line2D L)
		{
			// The copy has mirrored points and the same text, and no document is set on it here.
			Bamboo.Point2D sp = RLibrary.Mirror(this.startPoint, L);
			Bamboo.Point2D ep = RLibrary.Mirror(this.endPoint, L);
			return new Labeling(sp, ep, this.Text);
		}

		private string Text;

		private Bamboo.Point2D startPoint;

		private Bamboo.Point2D endPoint;

		private Bamboo.Box2D ThisBox;
	}
}
