using System.Windows.Forms;

namespace NorleVio.Components
{
    /// <summary>
    /// Text box of a folder path; its owner opens the folder picker on a click in its right-hand,
    /// Height-wide zone.
    /// </summary>
    public class TextBoxChemin : TextBox
    {
    }
}
