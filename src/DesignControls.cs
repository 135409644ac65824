using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorleVio
{
    /// <summary>
    /// Custom tab button style
    /// </summary>
    public class ZeenTabButton : Button
    {
        /// <summary>
        /// Custom tab button painting method
        /// </summary>
        /// <param name="pe">the painting parameters</param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            var g = pe.Graphics;
            using (var back = new SolidBrush(BackColor))
                g.FillRectangle(back, ClientRectangle);
            if(BackgroundImage != null)
                g.DrawImage(BackgroundImage, ClientRectangle);
            // Image is drawn without a null check, so each button needs one set.
            g.DrawImage(Image, ClientRectangle);

            var lines = Text.Split(new char[] {'\n', '\r'}, StringSplitOptions.RemoveEmptyEntries);

            // More lines start higher: one line starts at 65, three at 55, each 10 pixels apart.
            var lineTop = 70 - 5 * lines.Length;
            using (var f = new Font(@"Arial", 8F, FontStyle.Bold))
            using (var b = new SolidBrush(Color.FromArgb(11, 121, 171)))
            {
                foreach (var s in lines)
                {
                    var stringSize = g.MeasureString(s, f);
                    // Each line is centred horizontally on its own measured width.
                    g.DrawString(s, f, b, new Point((int)((ClientRectangle.Width - stringSize.Width) / 2), lineTop));
                    lineTop += 10;
                }
            }
        }
    }

    /// <summary>
    /// Custom tab controls style
    /// </summary>
    public class ZeenTabControl : TabControl
    {
        /// <summary>
        /// Remove the top display as it is not needed with our style
        /// </summary>
        public override Rectangle DisplayRectangle
        {
            // Using the full control area hides the tab headers so pages fill the control.
            get { return new Rectangle(0, 0, Width, Height); }
        }
    }
}
