using System.Windows.Forms;

namespace 零星构件
{
	// The 梯形柱 calculator that FormMain's menu opens. Nothing in the tree says what it computes,
	// so it is an empty window: it holds no inputs and writes no rows.
	public class 梯形柱 : Form
	{
		public 梯形柱()
		{
			Name = "梯形柱";
			Text = "梯形柱";
		}
	}
}
