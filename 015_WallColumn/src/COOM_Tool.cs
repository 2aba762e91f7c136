/*
 * Lets the user pick DayangT entities, by clicking one or dragging a box, then applies COOM to
 * them on right click. Left clicks alternate between starting a rectangle that MouseMove stretches
 * and box-selecting inside it. When COOM.COOM is 8, right click numbers the selection and keeps
 * the tool active; otherwise each selected DayangT goes to SetDayan and the tool ends.
 */
using System;
using Cherry; using Bamboo;
using static Cherry.ZAN;
using System.Linq;
using System.Windows.Forms;

namespace WallColumn
{
	public class COOM_Tool:ToolBase
	{
		CADForm CF;
		COOMDATD COOM;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public COOM_Tool(CADForm f,COOMDATD c)
		{CF=null;COOM=null;CF=f;COOM=c;} 
		 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void Initialization()
		{
			Doc.SeleEntity=null;
			Doc.DrawEntity=null;
			Doc.CursorV=1;
			Doc.CoomString="请绘制选择大样的范围,或者直接点击大样，如果没有应用范围，右键退出："+COOM.COOMTEXT;
		}

		
		public override void LMouseDown(int x, int y)
		{
			if(Doc.DrawEntity==null)
			{
				
				// An empty box here tries a direct pick at the cursor; only when nothing is picked
				// does a rubber-band rectangle start.
				bool b=Doc.BoxSeleObject(new Box2D(),typeof(DayangT),null);
				if(!b)Doc.DrawEntity=new Rectangular(Doc.MousePoint,Doc.MousePoint);
			}
			else
			{
				Box2D b=Doc.DrawEntity.DBox();
				Doc.BoxSeleObject(b,typeof(DayangT),null);
				Doc.DrawEntity=null;
			}
		}
		public override void RMouseDown(int x, int y)
		{
			if(Doc.Selections.Count>0)
			{
				if(COOM.COOM==8) 
				{	
					// Here every selected DayangT gets the same V1, unsorted.
					if(COOM.V1==0||COOM.V2==0)
					{
						for(int i=0;i<Doc.Selections.Count;i++)
						{
							if(Doc.Selections[i] is DayangT)
							{
								COOM.SetBianHao((DayangT)Doc.Selections[i],COOM.V1);
							}	
						}
					}
					else
					{
						var z=Doc.Selections.OfType<DayangT>().ToList();
						// Ranks by ascending Y, then X. With V1=5 and V2=1, three bars get 5, 6
						// and 7 in z's order after OrderBy, and V1 ends at 8; with V2=2 all three
						// get 5 and V1 then becomes 6.
						Func<DayangT,DayangT,int> q
							=(z1,z2)=>{
							if(z1.InsertionPoint==z2.InsertionPoint)return 0;
							else if(z1.InsertionPoint.Y<z2.InsertionPoint.Y)return -1;
							else if(z1.InsertionPoint.Y>z2.InsertionPoint.Y)return 1;
							else if(z1.InsertionPoint.X<z2.InsertionPoint.X)return -1;
							else if(z1.InsertionPoint.X>z2.InsertionPoint.X)return 1;
							else return 0;};
						
						OrderBy(z,q);
						for(int i=0;i<z.Count;i++)
						{
							COOM.SetBianHao(z[i],COOM.V1);
							if(COOM.V2==1)COOM.V1+=1;
						}
					}
					if(COOM.V2==2)COOM.V1+=1;	
					Doc.SeleEntity=null;
					if(COOM.V2>0)
					{
						Doc.CoomString="继续批量命名，下一个编号："
							+COOM.V1.ToString()+(COOM.V2==1?"":"字母");
					}
					return;
				}
					
				
				for(int i=0;i<Doc.Selections.Count;i++)
				{
					if(Doc.Selections[i] is DayangT)
					{
						COOM.SetDayan((DayangT)Doc.Selections[i]);
					}	
				}
			}
			Doc.SeleEntity=null;
			Doc.Tool=null;Doc.DPaint();
		}
		
		public override void MouseMove(int x, int y)
		{

			
			if(Doc.DrawEntity!=null)(Doc.DrawEntity as Rectangular).EndPoint=Doc.MousePoint;
			Doc.DPaint();
		}
	}
}
