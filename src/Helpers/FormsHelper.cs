using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace NorleVio.Helpers
{
    public static class FormsHelper
    {
        /// <summary>
        /// Determines whether the "Design" mode is active.
        /// This could be within Visual Studio or Windows Forms Designer.
        /// </summary>
        /// <returns>true if DesignMode is active; false otherwise</returns>
        public static bool DesignModeIsActive()
        {
            // UsageMode reports Designtime reliably only in some designer contexts, so the Visual
            // Studio process name is checked as well.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return true;

            using (var process = Process.GetCurrentProcess())
            {
                return process.ProcessName
                              .ToLowerInvariant()
                              .Contains("devenv");
            }
        }

        /// <summary>
        /// Recursive: nested containers such as panels and group boxes get the same state.
        /// </summary>
        public static void SetEnabled(Control c, bool enabled)
        {
            c.Enabled = enabled;
            foreach (var subControl in c.Controls.OfType<Control>())
            {
                SetEnabled(subControl, enabled);
            }
        }
    }
    
}
