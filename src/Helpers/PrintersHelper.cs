/*
 * Static printer presence flag; when unset it reads absent, the zero value.
 */
namespace NorleVio.Helpers
{
    public static class PrintersHelper
    {
        public static PrinterState printer_state;

        public enum PrinterState
        {
            absent = 0,
            present = 1,
        }
    }
}
