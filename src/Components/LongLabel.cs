/*
 * A label that shortens text which does not fit its height to a prefix ending in "...". It also
 * shows the full text as a tooltip, broken into lines of 100 characters. Both are recomputed on
 * every paint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorleVio.Components
{
    public class LongLabel : Label
    {
        private ToolTip ToolTips;

        public LongLabel()
        {
            InitializeComponent();
            ToolTips = new ToolTip(components);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // determiner le nombre de lignes max a afficher
            Graphics g = pe.Graphics;

            SizeF stringSize = new SizeF();

            stringSize = g.MeasureString(this.Text, this.Font, this.Width);

            int charactersFitted = this.Text.Length;
            bool truncated = false;

            // Measuring wraps at the label width, and characters are dropped one at a time until
            // the wrapped height fits. Because the decrement follows each measure, a 50-character
            // text that first fits at 40 leaves charactersFitted at 39.
            while (stringSize.Height > this.Height && charactersFitted > 0)
            {
                stringSize = g.MeasureString(this.Text.Substring(0, charactersFitted), this.Font, this.Width);
                charactersFitted--;
                truncated = true;
            }

            // Three more characters are dropped to make room for the ellipsis, so 39 gives the
            // first 36 characters plus "...". Math.Max keeps the length from going negative when
            // fewer than three remain.
            string s = truncated ? this.Text.Substring(0, Math.Max(0, charactersFitted - 3)) + "..." : this.Text;

            // dessiner une chaine plus courte si le texte ne tient pas dans le label
            using (SolidBrush brush = new SolidBrush(this.ForeColor))
                g.DrawString(s, this.Font, brush, this.DisplayRectangle);

            // dessiner le tooltip
            s = "";

            charactersFitted = this.Text.Length;
            int pos = 0;
            // Splits the tooltip every 100 characters: 250 characters give pieces of 100, 100 and
            // 50 joined by two line breaks. Empty text skips the loop and gives an empty tooltip.
            while (charactersFitted > 0)
            {
                if (charactersFitted > 100)
                {
                    s += this.Text.Substring(pos, 100) + "\n";
                    charactersFitted -= 100;
                }
                else
                {
                    s += this.Text.Substring(pos, charactersFitted);
                    charactersFitted = 0;
                }
                pos += 100;
            }

            // The tooltip is reassigned on every paint, so it always follows the current Text.
            ToolTips.SetToolTip(this, s);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
