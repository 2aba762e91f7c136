/*
 * Draws ColumnGuJin polylines: the first left click starts one at a snapped point, later clicks
 * append points, MouseMove drags the trailing point, and right click finishes the line or, with
 * none in progress, ends the tool.
 */
using Cherry; using Bamboo;
namespace WallColumn
{
	public class 绘制箍筋: ToolBase
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public 绘制箍筋() {}

		
		 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void Initialization()
		{
			Doc.SeleEntity=null;
			Doc.CursorV=2;
			Doc.CoomString="绘制界限：";
		}

		public override void LMouseDown(int x, int y)
		{
			Point3D jg=MousePoint;
			if(Doc.DrawEntity!=null)
			{
				(Doc.DrawEntity as ColumnGuJin).AddPoint(jg);
			}
			else
			{
				jg=(Point3D)Doc.FindPoint(null);
				// Two equal points: the second is the rubber-band point that MouseMove moves and
				// right click discards.
				Doc.DrawEntity=new ColumnGuJin(new Point2D[]{jg,jg});
				Doc.SangPoint=new CatchPt(jg,"");			
				
				Doc.CoomString="结束绘制：";
			}
			Doc.SangPoint=new CatchPt(jg,"");
		}

		public override void RMouseDown(int x, int y)
		{
			
			if(Doc.DrawEntity!=null)
			{
				ColumnGuJin qw=(ColumnGuJin)Doc.DrawEntity;
				if (qw.Count>0)(Doc.DrawEntity as ColumnGuJin).Coordinates.RemoveAt((Doc.DrawEntity as ColumnGuJin).Count-1);
				if (qw.Count>1)
				{
					bool add=true;
					// A two-point line is skipped when p1 | p2 is under 50; otherwise, when the
					// click lies on the -1 side of it, its ends swap so the click side decides
					// direction.
					if(qw.Count==2)
					{
						Point2D p1=qw[0];
						Point2D p2=qw[1];
						if((p1|p2)<50) add=false;
						else if(new Line2D(p1,p2).Position(MousePoint)==-1)
						{
							qw[0]=p2;
							qw[1]=p1;
							
						}
					}
					if(add)Doc.AddEntity(Doc.DrawEntity);
				}
				Doc.DrawEntity=null;Doc.SangPoint=null;
				Doc.CoomString="绘制界限：";
			}
			else
			{
				Doc.Tool=null;Doc.DPaint();}		
		}
		 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void MouseMove(int x, int y)
		{
			
			Point2D t=Doc.FindPoint(null);
			if(Doc.DrawEntity!=null)
			{
				(Doc.DrawEntity as ColumnGuJin).Last=Doc.FindPoint(null);
			}
			Doc.DPaint();
		}
	}
}
