using System.Windows.Forms;

namespace 零星构件
{
	// The 两桩承台 calculator that FormMain's menu opens. Nothing in the tree says what it computes,
	// so it is an empty window: it holds no inputs and writes no rows.
	public class 两桩承台 : Form
	{
		public 两桩承台()
		{
			Name = "两桩承台";
			Text = "两桩承台";
		}
	}
}
