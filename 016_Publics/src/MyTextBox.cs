using System.Windows.Forms;

namespace Publics
{
    /// <summary>The text box the main window lays over grid cells.</summary>
    public class MyTextBox : TextBox
    {
    }
}
