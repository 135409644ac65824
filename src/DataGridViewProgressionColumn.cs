using System.ComponentModel;
using System;
using System.Reflection;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using NorleVio.Infrastructure.Logging;

namespace NorleVio
{
    /// <summary>
    /// Custom cell type with a progression bar showing a percentage
    /// </summary>
    public class DataGridViewProgressionColumn : DataGridViewTextBoxColumn
    {
        /// <summary>
        /// Initializes a new DataGridViewProgressionColumn instance ready to be used
        /// </summary>
        public DataGridViewProgressionColumn() : base()
        {
            // Every cell created for this column is a ProgressionCell.
            CellTemplate = new ProgressionCell();
        }

        /// <summary>
        /// The custom cell type of this dataGridViewColumn
        /// </summary>
        class ProgressionCell : DataGridViewTextBoxCell
        {
            /// <summary>
            /// Initializes a new ProgressionCell instance ready to be used
            /// </summary>
            public ProgressionCell() : base()
            {
                ValueType = typeof(int);
            }

            /// <summary>
            /// Intervenes when the value requires a type change when read.
            /// We use it to set to null the value because we will have our own paint method
            /// </summary>
            /// <param name="value">The value to test</param>
            /// <param name="rowIndex">the row index</param>
            /// <param name="cellStyle">the cell styles</param>
            /// <param name="valueTypeConverter">the type converter</param>
            /// <param name="formattedValueTypeConverter">the formatted value type converter</param>
            /// <param name="context">the error context</param>
            /// <returns>null</returns>
            protected override Object GetFormattedValue(Object value, int rowIndex, 
                ref System.Windows.Forms.DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, 
                TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
            {
                // Returning null keeps the base paint from drawing the raw value as text.
                return null; //if we set a value, all true Paint call will be blocked.
            }

            /// <summary>
            /// Draws the custom look
            /// </summary>
            /// <param name="g">the graphics parameters</param>
            /// <param name="clipBounds">the bounds</param>
            /// <param name="cellBounds">the  bounds of the cell</param>
            /// <param name="rowIndex">the index of the row</param>
            /// <param name="cellState">the state of the cell</param>
            /// <param name="value">the cell value</param>
            /// <param name="formattedValue">the formatted cell value</param>
            /// <param name="errorText">the text of any current error</param>
            /// <param name="cellStyle">the cell styles</param>
            /// <param name="advancedBorderStyle">the advanced border style</param>
            /// <param name="paintParts">the visual parts to paint</param>
            protected override void Paint(Graphics g, Rectangle clipBounds, Rectangle cellBounds,
                int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
                System.Windows.Forms.DataGridViewCellStyle cellStyle, System.Windows.Forms.DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
            {
                using (var cpLogger = AppComponents.GuiLogger.GetInstance(LogType.Trace, MethodInfo.GetCurrentMethod()))
                {
                    base.Paint(g, clipBounds, cellBounds, rowIndex,
                        cellState, value, formattedValue, errorText,
                        cellStyle, advancedBorderStyle, paintParts);

                    // Empty cells keep only the base painting.
                    if (value == null)
                        return;

                    g.CompositingQuality = CompositingQuality.GammaCorrected;
                    Brush b = new SolidBrush(Selected ? cellStyle.SelectionForeColor : cellStyle.ForeColor);
                    string str = value.ToString();
                    int barValue;
                    // Value format is "percent;label", e.g. "40;report.pdf" draws "report.pdf",
                    // the bar and "40%".
                    string[] splits = str.Split(new char[] { ';' });
                    if (int.TryParse(splits[0], out barValue))
                    {
                        string text = splits.Length > 1 ? splits[1] : "";
                        SizeF textSize = g.MeasureString(text, cellStyle.Font);
                        string progressionText = barValue.ToString()+"%";
                        SizeF progressionSize = g.MeasureString(progressionText, cellStyle.Font);
                        // Bar width is what is left after the label and percent text; it can be
                        // zero or negative in narrow cells, which draws no bar.
                        float maxWidth = cellBounds.Width - progressionSize.Width - textSize.Width;

                        g.DrawString(text, cellStyle.Font, b, cellBounds.X, cellBounds.Y + 4);

                        int x;
                        //draw green part
                        for (x = 0; x <= maxWidth; x += 10)
                        {
                            // Maps the x offset onto 0..100 of the image, e.g. x=50 in a 200 wide
                            // bar gives 25.
                            int imageX = (int)(x * 100 / maxWidth);
                            // Stops once the next 8 pixel slice would pass the percentage.
                            if (imageX + 8 > barValue)
                                break;
                            Rectangle destRect = new Rectangle(cellBounds.X + x + (int)textSize.Width, cellBounds.Y + 2, 8, cellBounds.Height - 4);
                            Rectangle srcRect = new Rectangle(imageX, 0, 8, 10);
                            using (Bitmap progression = Resources.progression)
                                g.DrawImage(progression, destRect, srcRect, GraphicsUnit.Pixel);
                        }
                        // The percent text follows the last drawn slice.
                        g.DrawString(progressionText, cellStyle.Font, b, cellBounds.X + x + (int)textSize.Width, cellBounds.Y + 4);
                    }
                    else
                    {
                        // Values without a leading integer are shown as plain text.
                        g.DrawString(str, cellStyle.Font, b, cellBounds.X + 4, cellBounds.Y + 4);
                    }
                    b.Dispose();
                }
            }
        }
    }
}
