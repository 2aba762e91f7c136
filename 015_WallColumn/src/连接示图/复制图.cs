/*
 * Copies ZuJinLineS drawings: a left click picks one, the copy then follows the cursor
 * horizontally only, and each further left click adds another copy at the current X until right
 * click ends the tool.
 */
using Cherry; using Bamboo;
namespace WallColumn.连接示图
{
	public class 复制图:ToolBase
	{
		 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void Initialization()
		{
			Doc.SeleEntity=null;
			Doc.DrawEntity=null;
			Doc.CursorV=1;
			Doc.CoomString="选择带复制的图：";
		}
		
		public override void LMouseDown(int x, int y)
		{
			if(Doc.DrawEntity is ZuJinLineS)
			{
				
				var a=(ZuJinLineS)Doc.DrawEntity;
				// Rebuilding from the preview's XML text makes each placed copy a new object, so
				// the preview stays for the next placement.
				ZuJinLineS b=new ZuJinLineS(ZAN.XmlNode(a.ToString()));
				Doc.AddEntity(b);
				
			}
			else
			{
				Doc.MousePlot(typeof(ZuJinLineS),true);
				if(Doc.SeleEntity is ZuJinLineS)
				{
					var a=(ZuJinLineS)Doc.SeleEntity;
					ZuJinLineS b=new ZuJinLineS(ZAN.XmlNode(a.ToString()));
					Doc.DrawEntity=b;
					Doc.CursorV=2;
					Doc.Pinchs.Clear();
					Doc.CoomString="放置：";
				}
			}
		}
		public override void RMouseDown(int x, int y)
		{
			Doc.SeleEntity=null;
			Doc.Tool=null;Doc.DPaint();
		}
		
		public override void MouseMove(int x, int y)
		{
			if(Doc.DrawEntity is ZuJinLineS)
			{
				var a=(ZuJinLineS)Doc.DrawEntity;
				a.X=MousePoint.X;
			}
			Doc.DPaint();
		}		
		
	}
}
