/*
 * Draws a border over a standard combo box: after the base window procedure has handled a paint
 * message, the whole control rectangle is outlined with the chosen color and style. Changing
 * either property invalidates the control, so the next paint uses the new value.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorleVio.Components
{
    public class ComboBoxWithBorder : System.Windows.Forms.ComboBox
    {
        private System.ComponentModel.IContainer components;

        private Color _borderColor = Color.Black; // color des bords
        private ButtonBorderStyle _borderStyle = ButtonBorderStyle.Solid; // style de bords

        /// <summary>
        /// Value of the Windows paint message; only messages with this code get the border.
        /// </summary>
        const int WM_PAINT = 0x000F;

        public ComboBoxWithBorder()
        {
            InitializeComponent();
        }

        protected override void WndProc(ref Message m)
        {
            // The base procedure paints first, so the border drawn afterwards lies on top instead
            // of being painted over.
            base.WndProc(ref m);

            if (m.Msg == WM_PAINT)
            {
                // assign graphical object
                using (Graphics g = Graphics.FromHwnd(Handle))
                {
                    Rectangle borderRectangle = new Rectangle(0, 0, this.Width, this.Height);

                    // drawing the border
                    ControlPaint.DrawBorder(g, borderRectangle, _borderColor, _borderStyle);
                }
            }
        }

        [Category("Appearance")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set
            {
                _borderColor = value;
                // Invalidate queues a repaint, so the new color shows on the next WM_PAINT.
                Invalidate();
            }
        }

        [Category("Appearance")]
        public ButtonBorderStyle BorderStyle
        {
            get { return _borderStyle; }
            set
            {
                _borderStyle = value;
                Invalidate();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
