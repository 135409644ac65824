namespace NorleVio.Forms
{
    using static NorleVio.AppComponents;
    using Infrastructure.Logging;
    using System;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using Controls;
    using NorleVio.Helpers;

    public partial class NorlevioForm : Form
    {
        private bool _isShowingNormalIcon = true;
        private string _currentShortcutIconName;

        public NorlevioForm()
        {
            // Designer generated this
            this.InitializeComponent();

            // Force new scale factor to remove blur effect when closen on a monitor with a different dpi than the previous one
            // Inside a layout suspension, as Mono otherwise rescales at the first of these two lines.
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ResumeLayout(false);
        }

        public event EventHandler<EventArgs> QueryTransfertsLoad;

        public void eventLoadTransfertsMethod(object sender, EventArgs e)
        {
            using (GuiLogger.GetInstance(LogType.Info, MethodInfo.GetCurrentMethod()))
            {
                if (this.QueryTransfertsLoad != null)
                {
                    // Handlers receive null event arguments.
                    this.QueryTransfertsLoad(this, null);
                }
            }
        }

        /// <summary>
        /// Bascule interne
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void eventSwitchMethod(object sender, EventArgs e)
        {
            using (GuiLogger.GetInstance(LogType.Info, MethodInfo.GetCurrentMethod()))
            {
                // The branch is chosen by comparing the runtime type name as a string, so renaming
                // either view class makes the switch do nothing. The sender must not be null.
                if (sender.GetType().Name == "NorlevioLoggedIn")
                {
                    //////////////
                    // Bascule !
                    //////////////
                    int row = this.NorlevioTable.GetRow(this.NorlevioLoggedIn);
                    int col = this.NorlevioTable.GetColumn(this.NorlevioLoggedIn);

                    // The new view is added at the row and column the old one held. In the
                    // designer layout that is column 0, row 1, below the logo.
                    this.NorlevioTable.Controls.Remove(this.NorlevioLoggedIn);
                    this.NorlevioTable.Controls.Add(this.NorlevioLoggedOut, col, row);

                    NorlevioLoggedIn.UnLoadManagersContent();
                }
                else
                if (sender.GetType().Name == "NorlevioLoggedOut")
                {
                    //////////////
                    // Bascule !
                    //////////////
                    int row = this.NorlevioTable.GetRow(this.NorlevioLoggedOut);
                    int col = this.NorlevioTable.GetColumn(this.NorlevioLoggedOut);

                    this.NorlevioTable.Controls.Remove(this.NorlevioLoggedOut);
                    this.NorlevioTable.Controls.Add(this.NorlevioLoggedIn, col, row);

                    NorlevioLoggedIn.UserLogIn();
                }
            }
        }

        public event EventHandler eventClosingRequested;

        public void onClosingRequested()
        {
            if (this.eventClosingRequested != null)
            {
                this.eventClosingRequested(this, null);
            }
        }

        private void NorlevioForm_Load(object sender, EventArgs e)
        {
            using (GuiLogger.GetInstance(LogType.Info, MethodInfo.GetCurrentMethod()))
            {
                // Monitoring des évènements de bascule interne
                NorlevioLoggedIn.eventSwitchOut += new EventHandler<EventArgs>(eventSwitchMethod);
                NorlevioLoggedOut.eventSwitchIn += new EventHandler<EventArgs>(eventSwitchMethod);

                // Delegates run in subscription order, so the form swaps the views before the
                // signed-out view handles the same switch-out event.
                NorlevioLoggedIn.eventSwitchOut += new EventHandler<EventArgs>(NorlevioLoggedOut.eventSwitchOutMethod);

                // Event fermeture fenettre
                this.eventClosingRequested += new EventHandler(NorlevioLoggedIn.onClosingRequested);

                // Monitoring des évènements de changminement de langues
                NorlevioLoggedOut.eventReHashText += new EventHandler<EventArgs>(ReHashTextMethod);

                // Called once so the title and view texts are set before the first display. Later
                // calls come from language changes.
                ReHashTextMethod(this, null);

                // Icon de la Notification ( I )
                this.Icon = Resources.icone_inactive;

                // Monitoring de l'affichage des transferts
                NorlevioLoggedIn.QueryTransfertsLoad += new EventHandler<EventArgs>(eventLoadTransfertsMethod);

                //  on test si l'utilisateur est deja connecte 
                webservices credentialsTest = Server.ListUserArchives(ConfigMgr.CurrentUser, ConfigMgr.CurrentUserPassword);
                // A non-negative result counts as valid saved credentials. Anything else is handed
                // to the sign-in view's error label.
                if (credentialsTest.Result >= 0)
                {
                    ConfigMgr.UserLoggedIn = true;
                    NorlevioLoggedIn.UserLogIn();
                    // Returning here keeps the signed-in view that the designer placed in the
                    // table.
                    return;
                }

                NorlevioLoggedOut.NorlevioLoginIn.Gestion_Label_Erreur(credentialsTest);
                // The switch picks its branch from the sender's type, so passing the signed-in
                // view swaps it out for the signed-out view. This is how start-up lands on the
                // sign-in screen when the saved credentials are refused.
                this.eventSwitchMethod(NorlevioLoggedIn, null);
            }
        }

        public void ReHashTextMethod(object sender, System.EventArgs e)
        {
            using (GuiLogger.GetInstance(LogType.Info, MethodInfo.GetCurrentMethod()))
            {
                string labelVersion = I18N.GetString("NorleVio_Version").Replace("[current_version]", ConfigMgr.CurrentVersion);

                this.Text = AppComponents.I18N.GetString("NorleVio_Title_NorleVioAgent") + " - " + labelVersion;

                NorlevioLoggedIn.ReHashText();
                NorlevioLoggedOut.ReHashText();

                if (AppComponents.context != null)
                {
                    AppComponents.context.ReHashText();
                }
            }
        }

        /// <summary>
        /// Only do a real close when forced by the app ( ie for system shutdown )
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnClosing(object sender, FormClosingEventArgs e)
        {
            using (GuiLogger.GetInstance(LogType.Info, MethodInfo.GetCurrentMethod()))
            {
                // Only a user close is cancelled and turned into a hide. Other close reasons, such
                // as system shutdown, let the form close.
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    this.Hide();
                }
            }
        }

        /// <summary>
        /// Active l'icone active/inactive si il faut
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void IconRefreshTimer_Tick(object sender, EventArgs e)
        {
            // The timer is enabled in the designer, so it can tick while the form is being
            // designed.
            if (FormsHelper.DesignModeIsActive())
            {
                return;
            }
            using (GuiLogger.GetInstance(LogType.Info, MethodInfo.GetCurrentMethod()))
            {
                // La logique: si il n'y a pas de transfert en cours: on affiche l'icône normale
                // sinon si les transferts sont en paues: on affiche l'icône normale
                // sinon on affiche l'icône active
                UpdateIcons();
            }
        }

        /// <summary>
        /// methode mise dans IconRefreshTimer_Tick qui synchronise l'affichage 
        /// </summary>
        private void UpdateIcons()
        {
            using (GuiLogger.GetInstance(LogType.Info, MethodInfo.GetCurrentMethod()))
            {
                bool showNormalIcon = true;

                // A null parent means the signed-in view is not in the table. In that case the
                // normal icon shows whatever the transfer state is.
                if (NorlevioLoggedIn.Parent != null
                    && TransfersMgr.PendingTransfersCount > 0
                    && TransfersMgr.IsRunning == true)
                {
                    showNormalIcon = false;
                }

                // The timer ticks every 500 ms, so the icon is reassigned only when the wanted
                // state changes. The field starts true to match the inactive icon set in the load
                // handler.
                if (_isShowingNormalIcon != showNormalIcon)
                {
                    _isShowingNormalIcon = showNormalIcon;
                    this.Icon = showNormalIcon
                        ? Resources.icone_inactive
                        : Resources.icone_active;
                }
            }
        }
    }
}
