/*
 * Places Labeling entities with two clicks each: the first fixes the start, MouseMove then drags
 * only the end, and the second adds the label and starts a fresh one at the cursor. Right click
 * ends the tool.
 */
using Cherry; using Bamboo;
using System.Windows.Forms;

namespace WallColumn
{
	public class 放置原位标注:ToolBase
	{
		string Text;
		bool Fang;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public 放置原位标注(string s)
		{
			Text="";Fang=false;
			Text=s;
		}
		 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void Initialization()
		{
			Doc.SeleEntity=null;
			Doc.CursorV=2;
			Doc.DrawEntity=new Labeling(Doc.MousePoint,Doc.MousePoint,Text);
			Doc.CoomString="左键确定位置，右键不放置：";
		}
		
		
		public override void LMouseDown(int x, int y)
		{
			if(Fang)
			{
			Labeling l=(Labeling)Doc.DrawEntity;
			// The label is stored only when StartPoint & EndPoint exceeds 401; a new preview
			// replaces it either way.
			if((l.StartPoint&l.EndPoint)>401)Doc.AddEntity(Doc.DrawEntity);	
			l=new Labeling(Doc.MousePoint,Doc.MousePoint,Text);
			Doc.DrawEntity=l;
			Fang=false;
			}
			else Fang=true;
		}
		public override void RMouseDown(int x, int y)
		{
			Doc.Tool=null;Doc.DPaint();
		}
		
		public override void MouseMove(int x, int y)
		{
			if(Doc.DrawEntity!=null)
			{
				(Doc.DrawEntity as Labeling).EndPoint=Doc.MousePoint;
				if(!Fang)(Doc.DrawEntity as Labeling).StartPoint=Doc.MousePoint;
			}
			Doc.DPaint();
		}
	}
}
