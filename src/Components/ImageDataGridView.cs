/*
 * A data grid that tiles an optional image over its background. When it has no rows and the
 * transferts flag is set, it also paints a centred prompt: a large title, then a line made of two
 * help strings around a settings icon, then a third help string. The four strings are public
 * fields that the owner fills before painting. In design mode only the base background is drawn.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using NorleVio.Helpers;

namespace NorleVio.Components
{
    public class ImageDataGridView : DataGridView
    {
        #region Fields

        protected Image _background = null;
        protected bool _transferts = false;
        #endregion

        #region Constructors

        public ImageDataGridView()
        {
            InitializeComponent();
            // Double buffering keeps the tiled image and the prompt text from flickering as the
            // grid repaints.
            DoubleBuffered = true;
        }

        #endregion

        #region Methods

        protected override void PaintBackground(Graphics graphics, Rectangle clipBounds, Rectangle gridBounds)
        {
            base.PaintBackground(graphics, clipBounds, gridBounds);
            if (FormsHelper.DesignModeIsActive())
                return;

            // The image is repeated across gridBounds and covers the background that the base
            // class painted.
            if (_background != null)
                using (TextureBrush pat = new TextureBrush(_background, WrapMode.Tile))
                {
                    graphics.FillRectangle(pat, gridBounds);
                }



            // The prompt is shown only on an empty grid; a single row is enough to hide it.
            if (Rows.Count > 0)
                return;

            if (!transferts)
                return;

            Font font = new Font("Arial", 16, FontStyle.Bold);
            SolidBrush brush = new SolidBrush(Color.FromArgb(0xFF, 0xAA, 0xAA, 0xAA));

            // The title is centred across the width, with its top at one fifth of the height; with
            // Height 369 that is 73.
            SizeF s = graphics.MeasureString(text_content, font);
            graphics.DrawString(text_content, font, brush, new Point((Width - (int)s.Width) / 2, Height / 5));

            font.Dispose();
            font = new Font("Arial", 10, FontStyle.Bold);

            var f1 = graphics.MeasureString(text_help1, font);
            var f2 = graphics.MeasureString(text_help2, font);

            // help1, the 34 px icon and help2 are centred as one line. For example, Width 607 and
            // a line width of 300 give a left edge of 153.
            int lineWidth = (int)(f1.Width + 34 + f2.Width);

            // The help line is centred on three fifths of the height, so 369 * 3 / 5 = 221. Each
            // text is raised by half its own height and the 30 px icon by 15, so all three pieces
            // share that middle.
            int h = (Height * 3) / 5;

            graphics.DrawString(text_help1, font, brush, new Point((Width - lineWidth) / 2, h - (int)f1.Height / 2));
            graphics.DrawImage(Resources.settingsmsg, (Width - lineWidth) / 2 + (int)f1.Width, h - 15, 34, 30);
            graphics.DrawString(text_help2, font, brush, new Point((Width - lineWidth) / 2 + (int)f1.Width + 34, h - (int)f2.Height / 2));
            var f3 = graphics.MeasureString(text_help3, font);
            // The third string is centred on its own and sits 30 px below the middle of the help
            // line.
            graphics.DrawString(text_help3, font, brush, new Point((Width - (int)f3.Width) / 2, h + 30 - (int)f3.Height / 2));
            font.Dispose();
            brush.Dispose();
        }
        #endregion
        [Category("Appearance")]
        public Image BackgroundPicture
        {
            get { return _background; }
            set
            {
                _background = value;
                Invalidate();
            }
        }
        public string text_content;
        public string text_help1;
        public string text_help2;
        public string text_help3;
        /// <summary>
        /// The setter stores the flag without invalidating, so a change shows only on the next
        /// repaint.
        /// </summary>
        [Category("Appearance")]
        public bool transferts
        {
            get
            {
                return _transferts;
            }
            set
            {
                _transferts = value;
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

        private IContainer components;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
