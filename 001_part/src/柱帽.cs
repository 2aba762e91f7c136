using System.Windows.Forms;

namespace 零星构件
{
	// The 柱帽 calculator that FormMain's menu opens. Nothing in the tree says what it computes,
	// so it is an empty window: it holds no inputs and writes no rows.
	public class 柱帽 : Form
	{
		public 柱帽()
		{
			Name = "柱帽";
			Text = "柱帽";
		}
	}
}
