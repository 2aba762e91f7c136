/*
 * An interactive tool: the user picks two crossing lines, and every block entity is then shifted
 * so that their intersection lands at the origin. Left clicks collect the lines into LS, and i
 * records whether the next pick is the first or the second line. A right click applies the shift
 * when both lines are set, and ends the tool either way.
 */
using System;
using System.Linq;
using Cherry; using Bamboo;

namespace WallColumn
{
	public class 原点定位 : ToolBase
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void Initialization()
		{
			base.Doc.CursorV = 1;
			base.Doc.CoomString = global::WallColumn.StringStore.Strings.Get(3198);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void LMouseDown(int x, int y)
		{
			Bamboo.Point3D mousePoint = base.MousePoint;
			base.Doc.Selections = null;
			// The pick box reaches 5 × ZoomNum in each direction from the mouse point.
			double num = 5.0 * base.Doc.ZoomNum;
			base.Doc.MousePlot(new Bamboo.Box2D(mousePoint.X - num, mousePoint.Y - num, mousePoint.X + num, mousePoint.Y + num), true);
			if (base.Doc.SeleEntity != null && base.Doc.SeleEntity is Cherry.DBLine)
			{
				base.Doc.SeleEntity.isSelected = false;
				// When i is 0 a new pair starts: earlier highlights are cleared and the picked
				// line becomes the first. After that, a different line becomes the second only
				// when its Intersect with the first returns more than 1, which resets i to 0.
				// Otherwise the new line replaces the first.
				if (this.i == 0)
				{
					if (this.LS[0] != null)
					{
						this.LS[0].isSelected = false;
					}
					if (this.LS[1] != null)
					{
						this.LS[1].isSelected = false;
					}
					this.LS[0] = (base.Doc.SeleEntity as Cherry.DBLine);
					this.LS[1] = null;
					this.i = 1;
				}
				else
				{
					if (!this.LS[0].Equals(base.Doc.SeleEntity))
					{
						Cherry.DBLine dbline = base.Doc.SeleEntity as Cherry.DBLine;
						if (dbline.Line.Intersect(this.LS[0].Line) > 1)
						{
							this.LS[1] = dbline;
							this.i = 0;
						}
						else
						{
							if (this.LS[0] != null)
							{
								this.LS[0].isSelected = false;
							}
							this.LS[0] = dbline;
						}
					}
				}
			}
			// The chosen lines are highlighted through isSelected rather than through the document
			// selection, which is cleared here.
			if (base.Doc.SeleEntity != null)
			{
				base.Doc.SeleEntity = null;
			}
			if (this.LS[0] != null)
			{
				this.LS[0].isSelected = true;
			}
			if (this.LS[1] != null)
			{
				this.LS[1].isSelected = true;
			}
			base.Doc.DPaint();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void RMouseDown(int x, int y)
		{
			if (this.LS[0] != null)
			{
				this.LS[0].isSelected = false;
			}
			if (this.LS[1] != null)
			{
				this.LS[1].isSelected = false;
			}
			// The shift uses the negated intersection: with an intersection at (1200, 300), every
			// block entity moves by (-1200, -300).
			if (this.LS[0] != null && this.LS[1] != null)
			{
				Bamboo.Point2D point2D = this.LS[0].Line.IntersectPt(this.LS[1].Line);
				foreach (Cherry.Entity entity in base.Doc.Blocks)
				{
					entity.Move(-point2D.X, -point2D.Y, 0.0);
				}
				base.Doc.ShowAll();
			}
			base.Doc.Tool = null;
			base.Doc.DPaint();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void MouseMove(int x, int y)
		{
			base.Doc.DPaint();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public 原点定位()
		{
			global::WallColumn.ModuleInit.Loader.Run();
			this.LS = new Cherry.DBLine[2];
			this.i = 0;
		}

		private Cherry.DBLine[] LS;

		private int i;
	}
}
