using System.Windows.Forms;

namespace 零星构件
{
	// The 滑动楼梯 calculator that FormMain's menu opens. Nothing in the tree says what it computes,
	// so it is an empty window: it holds no inputs and writes no rows.
	public class 滑动楼梯 : Form
	{
		public 滑动楼梯()
		{
			Name = "滑动楼梯";
			Text = "滑动楼梯";
		}
	}
}
