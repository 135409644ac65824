/*
 * Shows one of three panels (login, settings, armoire) in a single-cell table and swaps them when
 * the child panels raise events. It also forwards the login panel's switch-in and rehash-text
 * notifications to its own subscribers. The child events are wired in the Load handler, so
 * swapping only works after Load has run. Panels that are not in the table at a given moment stay
 * alive in their fields.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;

using NorleVio.Infrastructure.Logging;
namespace NorleVio.Controls
{
    public partial class NorlevioLoggedOut : UserControl
    {

        //Events

        public NorlevioLoggedOut()
        {
            // After this call only the login panel sits in the table; the settings and armoire
            // panels exist but have no parent until they are swapped in.
            InitializeComponent();
        }
        public event EventHandler<EventArgs> eventSwitchIn;
        public void eventSwitchInMethod(object sender, EventArgs e)
        {
            using (var _log = AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                // Re-raises with this control as the sender and null arguments, so subscribers
                // cannot see which child started it.
                if (eventSwitchIn != null)
                    eventSwitchIn(this, null);
            }
        }
        public void eventSwitchOutMethod(object sender, EventArgs e)
        {
            using (var _log = AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                NorlevioLoginIn.LogOut();
            }
        }
        public void eventProxyMethod(object sender, EventArgs e)
        {
            using (var _log = AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {

                // Dispatch uses the sender's runtime type name, so a sender of any other type
                // falls through and nothing is swapped.
                if (sender.GetType().Name == "NorlevioLoginSettings")
                {
                    // The column lookup is unused because the login panel is put back in column 0,
                    // which is the table's only column.
                    int r = NorlevioTable.GetRow(NorlevioLoginSettings);
                    int c = NorlevioTable.GetColumn(NorlevioLoginSettings);

                    NorlevioTable.Controls.Remove(NorlevioLoginSettings);
                    NorlevioTable.Controls.Add(NorlevioLoginIn, 0, r);
                }

                else if (sender.GetType().Name == "NorlevioLoginIn")
                {
                    int r = NorlevioTable.GetRow(NorlevioLoginIn);
                    int c = NorlevioTable.GetColumn(NorlevioLoginIn);

                    // The panel is removed before its replacement is added, so the cell is empty
                    // for a moment. For example, login at (0,0) is removed and settings then goes
                    // into (0,0).
                    NorlevioTable.Controls.Remove(NorlevioLoginIn);
                    NorlevioTable.Controls.Add(NorlevioLoginSettings, c, r);
                }
            }
        }


        public void eventArmoireMethod(object sender, EventArgs e)
        {
            using (var _log = AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {

                // The field is NorlevioLoginArmoire but its type is NorlevioArmoire, and it is the
                // type name that is compared here.
                if (sender.GetType().Name == "NorlevioArmoire")
                {
                    int r = NorlevioTable.GetRow(NorlevioLoginArmoire);
                    int c = NorlevioTable.GetColumn(NorlevioLoginArmoire);

                    // This mirrors the settings swap: the armoire panel returns the login panel to
                    // the armoire panel's row.
                    NorlevioTable.Controls.Remove(NorlevioLoginArmoire);
                    NorlevioTable.Controls.Add(NorlevioLoginIn, 0, r);
                }

                else if (sender.GetType().Name == "NorlevioLoginIn")
                {
                    int r = NorlevioTable.GetRow(NorlevioLoginIn);
                    int c = NorlevioTable.GetColumn(NorlevioLoginIn);

                    NorlevioTable.Controls.Remove(NorlevioLoginIn);
                    NorlevioTable.Controls.Add(NorlevioLoginArmoire, c, r);
                }
            }
        }

        /// <summary>
        /// All child subscriptions are made here, so events raised before Load reach no handler.
        /// </summary>
        private void NorlevioLoggedOut_Load(object sender, EventArgs e)
        {
            NorlevioLoginIn.BorderStyle = BorderStyle.FixedSingle;
            NorlevioLoginArmoire.BorderStyle = BorderStyle.FixedSingle;
            NorlevioLoginSettings.BorderStyle = BorderStyle.FixedSingle;

            NorlevioLoginIn.eventSwitchIn += new EventHandler<EventArgs>(eventSwitchInMethod);
            NorlevioLoginIn.eventSwitchProxy += new EventHandler<EventArgs>(eventProxyMethod);
            NorlevioLoginSettings.eventProxy += new EventHandler<EventArgs>(eventProxyMethod);

            NorlevioLoginIn.eventSwitchArmoire += new EventHandler<EventArgs>(eventArmoireMethod);
            NorlevioLoginArmoire.eventArmoire += new EventHandler<EventArgs>(eventArmoireMethod);

            NorlevioLoginIn.eventReHashText += new EventHandler<EventArgs>(ReHashTextMethod);
        }

        //Events RehashText
        public event EventHandler<EventArgs> eventReHashText;
        public void ReHashTextMethod(object sender, EventArgs e)
        {
            // Forwards the login panel's notification with this control as the sender.
            if (eventReHashText != null) eventReHashText(this, null);
        }

        /// <summary>
        /// Updates all three panels, including the two that are not shown, so each one is current
        /// when it is swapped in.
        /// </summary>
        public void ReHashText()
        {
            using (var _log = AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                NorlevioLoginIn.ReHashText();
                NorlevioLoginSettings.ReHashText();
                NorlevioLoginArmoire.ReHashText();
            }
        }
    }
}
