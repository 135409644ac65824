/*
 * Runs the application as a system tray icon. The context subscribes to warning events from the
 * server, file-source and transfer managers, builds the tray menu, and creates the main
 * NorlevioForm only when the user asks for it. A 100 ms timer switches the tray icon between its
 * active and inactive images according to the transfer manager's pending work. All warnings pass
 * through ShowBalloon, which skips a repeat of the last balloon category, shows the tip and
 * appends the text to a daily log file. Clicking the icon retries a login with the saved
 * credentials, and exiting stops the agents on a worker thread before closing on the UI thread.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NorleVio.Forms;
using Timer = System.Windows.Forms.Timer;

namespace NorleVio
{
    public class AppContext : ApplicationContext
    {
        #region Attributs

        /// <summary>
        /// Balloon categories. The first three names double as I18N keys through ToString, and the
        /// last three are picked from the EventArgs type of a free-text warning.
        /// </summary>
        private enum Last_Balloon { Undefined, NorleVio_Title_NorleVioAgent_BackGround, NorleVio_Identification_Wrong, NorleVio_Connecting_Unavailable, ItemCreationWarning, TransfertWarning, ScanWarning }
        /// <summary>
        /// Main window, null until ShowZForm first creates it and set back to null by DoClose.
        /// </summary>
        private NorlevioForm zForm;
        /// <summary>
        /// Tracks which tray image is set, so the timer assigns a new Icon only on a state change
        /// rather than every 100 ms.
        /// </summary>
        private bool _isShowingNormalIcon;
        private readonly Timer _refreshIconTimer;
        private readonly NotifyIcon _trayIcon;
        private ToolStripMenuItem _trayButtonExit;
        private ToolStripMenuItem _trayButtonShowInterface;
        private ContextMenuStrip _trayContextMenu;
        /// <summary>
        /// Raised with null sender and null args after a tray click logs in with the saved
        /// credentials.
        /// </summary>
        public event EventHandler<EventArgs> QueryLogIn;
        public event EventHandler<EventArgs> QueryLogOut;

        /// <summary>
        /// Category of the last balloon shown, starting at Undefined. ShowBalloon compares against
        /// it to drop consecutive balloons of the same category.
        /// </summary>
        private Last_Balloon last_balloon_type;

        #endregion

        #region Constructors

        /// <summary>
        /// With showInterface the form is opened and transfer loading is left to the form's
        /// QueryTransfertsLoad event. Otherwise loading is requested directly, unless fromInvisible
        /// is set, in which case neither path loads transfers here.
        /// </summary>
        public AppContext(bool showInterface, bool fromInvisible = false)
        {
            using (AppComponents.MainLogger.GetInstance(Infrastructure.Logging.LogType.Info, "ArchivesList.new()"))
            {
                // All four manager warnings end in ShowBalloon. The source and transfer warnings
                // pass their message text as the sender.
                AppComponents.Server.WarningConnexionUnAvailable += OnConnexionUnAvailable;
                AppComponents.FileSourcesMgr.WarningSourceError += OnMessageToDisplay;
                AppComponents.FileSourcesMgr.WarningScanningSourceError += OnMessageToDisplay;
                AppComponents.TransfersMgr.WarningTransfertError += OnMessageToDisplay;

                _trayButtonExit = new ToolStripMenuItem("close", Resources.logoff);
                _trayButtonExit.Click += OnExitBtnClicked;

                _trayButtonShowInterface = new ToolStripMenuItem("open", Resources.bulle);
                _trayButtonShowInterface.Click += OnInterfaceBtnClicked;

                _isShowingNormalIcon = true;
                _trayContextMenu = new ContextMenuStrip();
                _trayContextMenu.Items.Add(_trayButtonExit);
                _trayContextMenu.Items.Add(_trayButtonShowInterface);

                _trayIcon = new NotifyIcon();
                // Starts on the inactive image with _isShowingNormalIcon true, so the two stay
                // consistent until the first timer tick.
                _trayIcon.Icon = Resources.icone_inactive;
                _trayIcon.Visible = true;
                _trayIcon.MouseDoubleClick += OnTrayIconDoubleClicked;
                _trayIcon.MouseClick += OnTrayIconClicked;
                _trayIcon.ContextMenuStrip = _trayContextMenu;

                _refreshIconTimer = new Timer();
                // The timer ticks on the UI thread every 100 ms, so the icon follows the transfer
                // state within about a tenth of a second.
                _refreshIconTimer.Interval = 100;
                _refreshIconTimer.Enabled = true;
                _refreshIconTimer.Tick += OnRefreshIconTimerTick;

                // Must run after the menu items and tray icon exist, because it writes their Text
                // properties.
                ReHashText();

                if (showInterface)
                {
                    ShowZForm(showInterface);
                }
                else if (!fromInvisible)
                {
                    AppComponents.TransfersMgr.OnLoadTransfertsRequested(null, null);
                }

                // Hiding the icon when the UI thread exits removes it from the notification area
                // instead of leaving a stale entry.
                Application.ThreadExit += OnThreadEnded;
            }
        }

        /// <summary>
        /// Copies the current I18N strings into the two menu items and the tray tooltip. Calling it
        /// again re-applies them.
        /// </summary>
        public void ReHashText()
        {
            _trayButtonExit.Text = AppComponents.I18N.GetString("NorleVio_Title_Quit_NorleVioAgent");
            _trayButtonShowInterface.Text = AppComponents.I18N.GetString("NorleVio_Title_IHM_NorleVioAgent");
            // The tooltip is the localized title, a dash and the configured version string.
            _trayIcon.Text = AppComponents.I18N.GetString("NorleVio_Title_NorleVioAgent") + " - " + AppComponents.ConfigMgr.CurrentVersion;
        }


        #endregion

        #region Tray Handling

        /// <summary>
        /// Every click re-checks the saved credentials against the server by listing the user's
        /// archives.
        /// </summary>
        private void OnTrayIconClicked(object sender, MouseEventArgs e)
        {
            using (AppComponents.MainLogger.GetInstance(Infrastructure.Logging.LogType.Info, MethodInfo.GetCurrentMethod()))
            {
                // Attempt to log in with saved credentials
                webservices result = AppComponents.Server.ListUserArchives(AppComponents.ConfigMgr.CurrentUser, AppComponents.ConfigMgr.CurrentUserPassword);
                // A Result of zero or more counts as success. Of the negative values, -2 is
                // treated as no connection and any other value as bad credentials.
                if (result.Result >= 0)
                {
                    AppComponents.ConfigMgr.UserLoggedIn = true;
                    if (QueryLogIn != null)
                        QueryLogIn(null, null);

                }
                else
                {
                    if (result.Result == -2) // if not internet connection
                        OnConnexionUnAvailable(null, null);
                    else
                    {
                        // Bad credentials show the identification balloon and raise QueryLogOut,
                        // which is not raised when the connection is merely unavailable.
                        ShowBalloon(Last_Balloon.NorleVio_Identification_Wrong.ToString(), e);
                        if (QueryLogOut != null) QueryLogOut(null, null);
                    }
                }
            }
        }

        private void OnTrayIconDoubleClicked(object sender, MouseEventArgs e)
        {
            using (AppComponents.MainLogger.GetInstance(Infrastructure.Logging.LogType.Info, MethodInfo.GetCurrentMethod()))
            {
                // Only a left-button double-click opens the window.
                if (e.Button == MouseButtons.Left)
                    ShowZForm();
            }
        }

        /// <summary>
        /// Asks the user to confirm with an OK/Cancel box built from four localized steps. Cancel
        /// leaves everything running.
        /// </summary>
        private void OnExitBtnClicked(object sender, EventArgs e)
        {
            using (AppComponents.GuiLogger.GetInstance(Infrastructure.Logging.LogType.Info, MethodInfo.GetCurrentMethod()))
            {

                string message = AppComponents.I18N.GetString("NorleVio_Close_Step1") + Environment.NewLine + Environment.NewLine
                    + AppComponents.I18N.GetString("NorleVio_Close_Step2") + Environment.NewLine
                    + AppComponents.I18N.GetString("NorleVio_Close_Step3") + Environment.NewLine
                    + AppComponents.I18N.GetString("NorleVio_Close_Step4");
                string caption = AppComponents.I18N.GetString("NorleVio_Close_Titre");
                MessageBoxButtons buttons = MessageBoxButtons.OKCancel;
                DialogResult result;
                result = MessageBox.Show(message, caption, buttons);
                if (result == DialogResult.OK)
                {
                    if (zForm != null)
                        zForm.onClosingRequested();

                    // Shutdown runs on a new thread so that StopAgents, which waits for the
                    // agents, does not block the UI message loop.
                    Thread t = new Thread(() => DoClose());
                    t.Start();
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread started by OnExitBtnClicked. It waits for the agents to stop
        /// first and only then closes the form and exits.
        /// </summary>
        private void DoClose()
        {
            // Wait for agent shutdown
            AppComponents.StopAgents(true);

            // Close application form
            if (zForm != null)
            {
                // Invoke marshals Close and Application.Exit onto the form's thread and blocks
                // this worker until they finish.
                zForm.Invoke(
                    new MethodInvoker(
                        delegate
                        {
                            zForm.Close();
                            zForm = null;
                            Application.Exit();
                        }
                    )
                );
            }
            else
            {
                Application.Exit();
            }
        }

        private void OnInterfaceBtnClicked(object sender, EventArgs e)
        {
            using (AppComponents.GuiLogger.GetInstance(Infrastructure.Logging.LogType.Info, MethodInfo.GetCurrentMethod()))
            {
                ShowZForm();
            }
        }

        /// <summary>
        /// Runs when the UI thread ends, whatever the cause, including the Application.Exit calls
        /// in DoClose.
        /// </summary>
        private void OnThreadEnded(object sender, EventArgs e)
        {
            using (AppComponents.GuiLogger.GetInstance(Infrastructure.Logging.LogType.Warning, MethodInfo.GetCurrentMethod()))
            {
                _trayIcon.Visible = false;
            }
        }

        private void OnRefreshIconTimerTick(object sender, EventArgs e)
        {
            using (AppComponents.GuiLogger.GetInstance(Infrastructure.Logging.LogType.Trace, MethodInfo.GetCurrentMethod()))
            {
                // Shows the active image only while the transfer manager is running and has at
                // least one pending transfer. A running manager with 0 pending shows the inactive
                // image.
                if (AppComponents.TransfersMgr.IsRunning && AppComponents.TransfersMgr.PendingTransfersCount > 0)
                {
                    if (_isShowingNormalIcon)
                    {
                        _trayIcon.Icon = Resources.icone_active;
                        _isShowingNormalIcon = false;
                    }
                }
                else
                {
                    if (!_isShowingNormalIcon)
                    {
                        _trayIcon.Icon = Resources.icone_inactive;
                        _isShowingNormalIcon = true;
                    }
                }
            }
        }

        /// <summary>
        /// Creates the form on the first call. Later calls restore a minimized form, or else show
        /// and activate the existing one.
        /// </summary>
        private void ShowZForm(bool showInterfaceAtStartup = false)
        {
            using (AppComponents.GuiLogger.GetInstance(Infrastructure.Logging.LogType.Warning, MethodInfo.GetCurrentMethod()))
            {
                if (zForm == null)
                {
                    zForm = new NorlevioForm();
                    // Transfer loading is wired to the form only on the startup path, matching the
                    // constructor, which skips its direct load request when showInterface is set.
                    if (showInterfaceAtStartup)
                        zForm.QueryTransfertsLoad += AppComponents.TransfersMgr.OnLoadTransfertsRequested;
                    zForm.VisibleChanged += OnZFormVisibilityChanged;
                    zForm.Show();
                    
                }
                else
                {
                    // A minimized form is only restored; the else branch, which calls Show and
                    // Activate, is not reached on that call.
                    if (zForm.WindowState == FormWindowState.Minimized)
                        zForm.WindowState = FormWindowState.Normal;
                    else
                    {
                        zForm.Show();
                        zForm.Activate();
                    }
                }
            }
        }

        /// <summary>
        /// Each time the form becomes hidden, a balloon says the agent keeps running in the
        /// background.
        /// </summary>
        private void OnZFormVisibilityChanged(object sender, EventArgs e)
        {
            if (!zForm.Visible)
            {
                ShowBalloon(Last_Balloon.NorleVio_Title_NorleVioAgent_BackGround.ToString(), e); // "NorleVio_Title_NorleVioAgent_BackGround"
            }
        }
        #endregion

        #region Balloon

        private void OnConnexionUnAvailable(object sender, EventArgs e)
        {
            ShowBalloon(Last_Balloon.NorleVio_Connecting_Unavailable.ToString(), e); // "NorleVio_Connecting_Unavailable"
        }

        private void OnMessageToDisplay(object warning, EventArgs e)
        {
            ShowBalloon((string)warning, e);
        }

        /// <summary>
        /// Known keys are translated through I18N. Any other string is shown as given and
        /// categorized by the type of e, staying Undefined if no EventArgs type matches.
        /// </summary>
        private void ShowBalloon(string type_message, System.EventArgs e)
        {
            string message = AppComponents.I18N.GetString(type_message);

            Last_Balloon type = Last_Balloon.Undefined;
            if (type_message == Last_Balloon.NorleVio_Title_NorleVioAgent_BackGround.ToString())
                type = Last_Balloon.NorleVio_Title_NorleVioAgent_BackGround;
            else if (type_message == Last_Balloon.NorleVio_Identification_Wrong.ToString())
                type = Last_Balloon.NorleVio_Identification_Wrong;
            else if (type_message == Last_Balloon.NorleVio_Connecting_Unavailable.ToString())
                type = Last_Balloon.NorleVio_Connecting_Unavailable;
            else
            {
                // Sorting free-text warnings by their EventArgs type lets warnings from different
                // managers use separate categories in the duplicate check.
                if (e is TransfersManager.TransfertEventArgs)
                    type = Last_Balloon.TransfertWarning;
                else if (e is FileSourcesManager.SourceEventArgs)
                    type = Last_Balloon.ItemCreationWarning;
                else if (e is FileSourcesManager.ScanningSourceEventArgs)
                    type = Last_Balloon.ScanWarning;
                message = type_message;
            }

            // Example: two TransfertWarnings in a row show the first and drop the second, even
            // when their texts differ; a ScanWarning between them lets both show. An Undefined
            // message is shown only when the previous balloon had some other category.
            if (last_balloon_type != type)
            {
                // Only one warning per type if not already warned
                if (type == Last_Balloon.ItemCreationWarning)
                    last_balloon_type = Last_Balloon.Undefined;
                else
                    last_balloon_type = type;
                if (_trayIcon != null)
                    _trayIcon.ShowBalloonTip(30000, AppComponents.I18N.GetString("NorleVio_Title_NorleVioAgent"), message, ToolTipIcon.Info);

                // Write notification in a log file
                Directory.CreateDirectory(AppComponents.ConfigMgr.ToolTipDirPath);
                string pathLog = AppComponents.ConfigMgr.ToolTipDirPath;
                // The date is appended right after the prefix with no separator, giving one file
                // per calendar day. Only balloons that pass the duplicate check are written.
                string fileNameLog = "tool_tip_log_messages" + DateTime.Today.ToString("yyyy-MM-dd") + ".txt";
                using (StreamWriter writer = File.AppendText(Path.Combine(pathLog, fileNameLog)))
                {
                    writer.WriteLine(message);
                }
            }
        }
        #endregion
    }
}
