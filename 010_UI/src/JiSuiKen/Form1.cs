using System.Windows.Forms;

namespace JiSuiKen
{
    /// <summary>三维基坑(1.0版): nothing in the tree says what it computes, so it is an empty window that raises no rows.</summary>
    public class Form1 : Form
    {
        public Form1()
        {
            Text = "三维基坑";
        }
    }
}
