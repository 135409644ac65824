/*
 * Wraps a bordered, top-docked text box whose text is read and written as SourcePath, and tints it
 * when the owner reports an error.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NorleVio.Controls
{
    /// <summary>
    /// Text box holding the folder path of a watched source.
    /// </summary>
    public class EditFileSourceFolderControl : UserControl
    {
        private TextBox pathTxt;

        public EditFileSourceFolderControl()
        {
            this.pathTxt = new TextBox();
            this.pathTxt.BorderStyle = BorderStyle.FixedSingle;
            this.pathTxt.Dock = DockStyle.Top;
            this.pathTxt.Name = "pathTxt";
            this.Controls.Add(this.pathTxt);
            this.Name = "EditFileSourceFolderControl";
        }

        public string SourcePath
        {
            get { return this.pathTxt.Text; }
            set { this.pathTxt.Text = value; }
        }

        public void ShowErrorState(bool isError)
        {
            // SystemColors.Window restores the system's normal text box background instead of a
            // fixed white.
            this.pathTxt.BackColor = isError ? Color.MistyRose : SystemColors.Window;
        }
    }
}
