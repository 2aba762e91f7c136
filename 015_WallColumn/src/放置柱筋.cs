/*
 * Places Z_Bar entities in a host DaYanForm or DaYanEdit, which also holds the current bar text
 * through JBZJString. A preview bar follows the snapped cursor, typed input edits the bar text,
 * and each left click adds or updates a bar and lets the host run InsertArc.
 */
using System;
using System.Linq;
using Cherry; using Bamboo;
using System.Windows.Forms;
namespace WallColumn
{
	public class 放置柱筋:ToolBase
	{
		Form DF;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public 放置柱筋(Form df)
		{DF=null;DF=df;}
			
		
		/// <summary>
		/// The host must be one of these two forms; any other leaves the as cast null.
		/// </summary>
		string JBZJString
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		    get {if(DF is DaYanForm)return (DF as DaYanForm).JBZJString;else return (DF as DaYanEdit).JBZJString;}
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		    set {if(DF is DaYanForm)(DF as DaYanForm).JBZJString=value;else (DF as DaYanEdit).JBZJString=value;}
		}
		
		 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void Initialization()
		{
			Doc.CursorV=2;
			Doc.SeleEntity=null;
			Doc.DrawEntity=new Z_Bar(JBZJString);
			Doc.CoomString="左键确定位置，右键不放置：";
		}

		public override void LMouseDown(int x, int y)
		{
			AddArr();
		}
		
		public override void RMouseDown(int x, int y)
		{
			Doc.Tool=null;Doc.DPaint();
		}
		
		public override void MouseMove(int x, int y)
		{
			if(Doc.DrawEntity is Z_Bar)
			{
				(Doc.DrawEntity as Z_Bar).Point
					=(Doc.DrawEntity as Z_Bar).Point=Doc.FindPoint(null);
			}
			Doc.DPaint();
		}
		
		
		public override void InputEvent(string e)
		{
			// A full bar text with ZJ above 0 replaces everything; otherwise a number above 8,
			// such as 12, sets only ZJ, and one of the four grade strings sets only JB.
			JBZJ JBZJ1=new JBZJ(JBZJString),JBZJ2=new JBZJ(e);
			if(JBZJ2.ZJ>0)JBZJ1=JBZJ2;
			else
			{
				int i=(int)ZAN.CDbl(e);
				if(i>8)JBZJ1.ZJ=i;
				else
				{
					e=e.Trim();
					if(e=="Ⅰ"||e=="II"||e=="III"||e=="IV")
						JBZJ1.JB=(JB)e;
				}

			}
			JBZJString=JBZJ1.ToString();
			Doc.DrawEntity=new Z_Bar(JBZJ1.ToString());
		}
		
		 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void AddArr()
		{
			var Z=(Z_Bar)Doc.DrawEntity;
			Doc.DrawEntity=new Z_Bar(JBZJString,Doc.MousePoint);
			var w=Doc.OfType<Z_Bar>();
			// An existing bar whose Point & the preview's Point is under 570 takes the current
			// text instead of a new bar being added, and the old preview is dropped.
			var zj=w.FirstOrDefault(a=>(a.Point&Z.Point)<570);
			if(zj==null)
			{
				Doc.AddEntity(Z);
				if(DF is DaYanForm)(DF as DaYanForm).InsertArc();
				else (DF as DaYanEdit).InsertArc();
				
			}
			else
			{
				zj.JBZJ=(JBZJ)JBZJString;
			}
			
			SLJBZJ JBZJ1=new SLJBZJ(JBZJString);
			// The first bar counts as one, so SL=4 adds three more here when the outline is a
			// ColumnArc and FidArc holds; the tool then ends.
			int SL=JBZJ1.SL-1;
			ColumnLine BianKuang=DF is DaYanForm?(DF as DaYanForm).BianKuang:(DF as DaYanEdit).BianKuang;
			if(SL>0&&BianKuang is ColumnArc&&((Z_Bar)Doc.DrawEntity).FidArc((ColumnArc)BianKuang))
			{
				while(SL>0)
				{
					Z=(Z_Bar)Doc.DrawEntity;
					Doc.DrawEntity=new Z_Bar(JBZJString,Doc.MousePoint);
					Doc.AddEntity(Z);
					if(DF is DaYanForm)(DF as DaYanForm).InsertArc();
					else (DF as DaYanEdit).InsertArc();
					SL--;
				}
				
				JBZJString=Z.JBZJ.ToString();
				Doc.Tool=null;Doc.DPaint();						
			}
		}


	}
}
