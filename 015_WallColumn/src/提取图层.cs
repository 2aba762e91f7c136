/*
 * A tool that lets the user click an entity and copies that entity's layer name into a menu item.
 * The name is stored in Tag and also appended to the item's base text c. The name n becomes the
 * prompt. A right click ends the tool without changing the item.
 */
using Cherry; using Bamboo;
using Post;
using System.Windows.Forms;

namespace WallColumn
{
	public class 提取图层 : ToolBase
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public 提取图层(ToolStripMenuItem s, string n, string c)
		{
			global::WallColumn.ModuleInit.Loader.Run();
			this.name = "";
			this.txt = "";
			this.Laye = s;
			this.name = n;
			this.txt = c;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void Initialization()
		{
			base.Doc.CoomString = this.name;
			base.Doc.Selections = null;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void LMouseDown(int x, int y)
		{
			Bamboo.Point3D mousePoint = base.MousePoint;
			base.Doc.Selections = null;
			base.Doc.MousePlot(true);
			// Clicks on empty space, or on entities whose layer is empty, are ignored. The tool
			// stays active so the user can try again.
			if (base.Doc.SeleEntity != null && !(base.Doc.SeleEntity.Layer == ""))
			{
				this.Laye.Tag = base.Doc.SeleEntity.Layer;
				this.Laye.Text = this.txt + global::WallColumn.StringStore.Strings.Get(3220) + base.Doc.SeleEntity.Layer + global::WallColumn.StringStore.Strings.Get(3226);
				base.Doc.Tool = null;
				base.Doc.DPaint();
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void RMouseDown(int x, int y)
		{
			base.Doc.Tool = null;
			base.Doc.DPaint();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void MouseMove(int x, int y)
		{
			base.Doc.DPaint();
		}

		private ToolStripMenuItem Laye;

		private string name;

		private string txt;
	}
}
