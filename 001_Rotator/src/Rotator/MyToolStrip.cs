using System.Windows.Forms;

namespace Rotator
{
    /// <summary>
    /// The main window's tool bar.
    /// </summary>
    public class MyToolStrip : ToolStrip
    {
    }
}
