/*
 * Wraps a bordered text box for a source name and tells a name set by code from one typed by the
 * user. The SourceName setter raises settingName around its write, so the TextChanged handler
 * ignores that write, and any other change sets IsEditing, which stays true until the owner clears
 * it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorleVio.Controls
{
    /// <summary>
    /// Text box holding the name of a non-watched source. IsEditing turns true once the user types
    /// a name, so the owner stops overwriting it.
    /// </summary>
    public class EditFileSourceNameControl : UserControl
    {
        private TextBox nameTxt;
        private bool settingName;

        public EditFileSourceNameControl()
        {
            this.nameTxt = new TextBox();
            this.nameTxt.BorderStyle = BorderStyle.FixedSingle;
            this.nameTxt.Dock = DockStyle.Top;
            this.nameTxt.Name = "nameTxt";
            this.nameTxt.TextChanged += this.OnNameTxtTextChanged;
            this.Controls.Add(this.nameTxt);
            this.Name = "EditFileSourceNameControl";
        }

        public string SourceName
        {
            get { return this.nameTxt.Text; }
            set
            {
                // TextChanged fires synchronously inside the Text assignment, so the handler runs
                // while the flag is still raised.
                this.settingName = true;
                this.nameTxt.Text = value;
                this.settingName = false;
            }
        }

        /// <summary>
        /// Only stored here; nothing in this control reads it.
        /// </summary>
        public FileSourceType SourceType { get; set; }

        public bool IsEditing { get; set; }

        public void ShowErrorState(bool isError)
        {
            this.nameTxt.BackColor = isError ? Color.MistyRose : SystemColors.Window;
        }

        private void OnNameTxtTextChanged(object sender, EventArgs e)
        {
            if (!this.settingName) this.IsEditing = true;
        }
    }
}
