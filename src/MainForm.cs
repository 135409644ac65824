namespace NorleVio {
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using Controls;
    using Helpers;
    using Infrastructure.Logging;
    using System.Linq;

    /// <summary>
    /// Classe principale du programme NorleVio Agent. Cette classe représente la fenêtre
    /// principale du programme.
    /// </summary>
    public partial class MainForm : Form {
        #region Member variables

        /// <summary>
        /// Pourcentage de progression du chargement ou de la suppression des transferts
        /// </summary>
        int _loadingProgressValue;

        /// <summary>
        /// Indique si on affiche l'icône normale du programme
        /// </summary>
        bool _isShowingNormalIcon;

        /// <summary>
        /// Nom de l'icône du raccourci courant.
        /// </summary>
        string _currentShortcutIconName;

        /// <summary>
        /// Nombre de transferts en instance d'envoi
        /// </summary>
        int _pendingTransfersCount;

        /// <summary>
        /// Événement déclenché une seule fois après le login pour charger les transferts
        /// </summary>
        public event EventHandler<EventArgs> QueryTransfertsLoad;

        #endregion
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MainForm" /> class.
        /// </summary>
        public MainForm() {
            InitializeComponent();

            // These are set after InitializeComponent and scale the layout relative to 96 DPI. At
            // 120 DPI, for example, sizes grow by 120/96 = 1.25.
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
        }

        #endregion
        #region Event handlers

        #region Form events

        /// <summary>
        /// Handles the Loaded event of the MainForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        void OnLoaded(object sender, EventArgs e) {
            // Éviter le traitement en mode design
            if(FormsHelper.DesignModeIsActive()) {
                return;
            }

            using(AppComponents.GuiLogger.GetInstance(LogType.Warning, MethodBase.GetCurrentMethod())) {
                // Mettre le texte de version["NorleVio_Version"] =
                // "Version: [current_version]"; [current_version] = lecture du config
                var version = AppComponents.I18N.GetString("NorleVio_Version").Replace("[current_version]", AppComponents.ConfigMgr.CurrentVersion);
                Text = AppComponents.I18N.GetString("NorleVio_Title_NorleVioAgent") + " - " + version;

                // Set value of the toolbar icon;
                Icon = Resources.icone_inactive;
                _isShowingNormalIcon = true;

                // Server && Network
                showWatchSourcesBtn.Text = AppComponents.I18N.GetString("NorleVio_Boutons_Repertoires");
                showTransfersBtn.Text = AppComponents.I18N.GetString("NorleVio_Boutons_Transferts");
                switchUserBtn.Text = AppComponents.I18N.GetString("NorleVio_Boutons_LogOut");

                ToolTips.SetToolTip(showWatchSourcesBtn, AppComponents.I18N.GetString("NorleVio_Boutons_ToolTip_Repertoires"));
                ToolTips.SetToolTip(showTransfersBtn, AppComponents.I18N.GetString("NorleVio_Boutons_ToolTip_Transferts"));
                ToolTips.SetToolTip(switchUserBtn, AppComponents.I18N.GetString("NorleVio_Boutons_ToolTip_LogOut"));
                ToolTips.SetToolTip(titlePict, AppComponents.I18N.GetString("NorleVio_Title_NorleVioAgent"));
                
                // Page de login
                contentTabs.SelectedIndex = 2;
                HideNavigationButtons();

                // This subscription is made on every Load of the form.
                AppComponents.TransfersMgr.QueryLogOut += OnLogOutRequested;
                if(AppComponents.ConfigMgr.CurrentUserIsAuthenticated) {
                    OnUserLoggedIn(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gestion de la demande d'identification de l'usager
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        public void OnLogInRequested(object sender, EventArgs e) {
            using(AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod())) {
                if(!IsLogged()) {
                    // The click handler is called with null arguments, and only while the login
                    // tab is shown.
                    loginCtrl.OnLoginBtnClicked(null, null);
                }
            }
        }

        /// <summary>
        /// Indique si l'usager est logger
        /// </summary>
        /// <returns> Retourne true si l'usager est logger </returns>
        public bool IsLogged() {
            using(AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod())) {
                // Tab 2 is the login page. Any other selected tab, including the empty tab 3,
                // counts as logged in.
                return (contentTabs.SelectedIndex != 2);
            }
        }

        /// <summary>
        /// Handler de la fermeture du MainForm
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        void OnClosing(object sender, FormClosingEventArgs e) {
            // Éviter le traitement en mode design
            if(FormsHelper.DesignModeIsActive()) {
                return;
            }

            using(AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod())) {
                // A user close only hides the window, so loaded content and background work stay
                // alive. Any other reason, such as a system shutdown or an application exit,
                // unloads the content.
                if(e.CloseReason == CloseReason.UserClosing) {
                    // Annuler l'action de fermer le programme
                    e.Cancel = true;

                    // Cacher la fenêtre
                    Hide();
                } else {
                    // On veut vraiment fermer le formulaire, décharger le service
                    UnloadContent();
                }
            }
        }

        /// <summary>
        /// Méthode permettant de décharger le contenu géré par MainForm (par exemple quand le formulaire
        /// devient non visible ou lorsqu'il doit s'arrêter).
        /// </summary>
        void UnloadContent() {
            using(AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod())) {
                // This runs on user switch, on a logout request, and when the form really closes.
                manageWatchSourcesCtrl.Unload();
                AppComponents.ArchivesMgr.Unload();
            }
        }

        /// <summary>
        /// Sélectionner transfert
        /// </summary>
        public void SelectTransferts() {
            using(AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod())) {
                contentTabs.SelectedIndex = 1;
            }
        }

        #endregion
        #region Buttons

        /// <summary>
        /// Quand on clique sur les boutons, on affiche le tab correspondant au bouton
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        void OnShowContentBtnClicked(object sender, EventArgs e) {
            using(AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod())) {
                // The sender must be a Control. A tag that is not a string, or does not parse as
                // an integer, leaves the current tab unchanged. Tags "0", "1" and "2" map to the
                // watch, transfer and login tabs.
                string tagStr = (sender as Control).Tag as string;
                int tab;

                if(tagStr != null && Int32.TryParse(tagStr, out tab)) {
                    contentTabs.SelectedIndex = tab;
                }
            }
        }

        /// <summary>
        /// Déconnecte l'usager courant et affiche la page de login.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        void OnSwitchUserBtnClicked(object sender, EventArgs e) {
            using(AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod())) {
                // switchUserBtn has tag "2", so this selects the login tab before the layout is
                // collapsed and the user is logged out.
                OnShowContentBtnClicked(sender, e);

                HideNavigationButtons();
                UnloadContent();
                loginCtrl.LogOut();
            }
        }

        /// <summary>
        /// Sélectionner form de login
        /// </summary>
        void SelectLoginForm() {
            contentTabs.SelectedIndex = 2;
        }

        /// <summary>
        /// Gestion de la demande de déconnexion de l'usager
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        public void OnLogOutRequested(object sender, EventArgs e) {
            using(AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod())) {
                // Off the UI thread each step is marshalled in turn; on it they run directly. Either
                // way the login tab is selected before content is unloaded and the user is logged
                // out.
                if(InvokeRequired) {
                    Invoke(new Action(SelectLoginForm));
                    Invoke(new Action(HideNavigationButtons));
                    Invoke(new Action(UnloadContent));
                    Invoke(new Action(loginCtrl.LogOut));
                } else {
                    SelectLoginForm();
                    HideNavigationButtons();
                    UnloadContent();
                    loginCtrl.LogOut();
                }
            }
        }

        /// <summary>
        /// Mettre le fond sur le bouton correspondant au tab sélectionné
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        void OnContentTabsSelectedIndexChanged(object sender, EventArgs e) {
            using(AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod())) {
                Control showBtn = null;

                switch(contentTabs.SelectedIndex) {
                    // Gestion des sources de fichiers à surveiller
                    case 0:
                        showBtn = showWatchSourcesBtn;
                        // Focus moves into the watched sources list whenever its tab becomes
                        // visible.
                        manageWatchSourcesCtrl.SetFocusOnContent();
                        break;

                    // Transferts (requête/soumission)
                    case 1:
                        showBtn = showTransfersBtn;
                        break;

                    // Login
                    case 2:
                        showBtn = switchUserBtn;
                        break;
                }

                // All highlights are cleared first, so exactly one button is highlighted. The
                // empty tab 3 leaves none highlighted.
                showWatchSourcesBtn.BackgroundImage = null;
                showTransfersBtn.BackgroundImage = null;
                switchUserBtn.BackgroundImage = null;

                if(showBtn != null) {
                    showBtn.BackgroundImage = Resources.fond;
                }
            }
        }

        /// <summary>
        /// Gestion du signal envoyé par le LoginControl que l'utilisateur
        /// s'est loggé correctement.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        public void OnUserLoggedIn(object sender, EventArgs e) {
            using(AppComponents.GuiLogger.GetInstance(LogType.Warning, MethodBase.GetCurrentMethod())) {
                DisableInterface();
                ShowLoadingProgressBar(AppComponents.I18N.GetString("NorleVio_Loading"));

                // The archive listing and loading run on a pool thread so the window stays
                // responsive. Every UI change from inside this lambda goes through Invoke.
                ThreadPool.QueueUserWorkItem(op => {
                    // Rafraichir les archives pour l'usager connecté
                    webservices response = AppComponents.Server.ListUserArchives(AppComponents.ConfigMgr.CurrentUser, AppComponents.ConfigMgr.CurrentUserPassword);

                    // En cas d'erreur, réactiver l'interface
                    if(response.Result < 0) {
                        Invoke(new Action(EnableInterface));
                        Invoke(new Action(HideLoadingProgressBar));
                        return;
                    }

                    // Charger les archives disponibles pour l'usager login
                    AppComponents.ArchivesMgr.Load(AppComponents.ConfigMgr.CurrentUser, AppComponents.ConfigMgr.CurrentUserPassword);
                    AppComponents.FileSourcesMgr.RetrieveOnlyCurrentUserSources(FileSourceType.Watch);

                    // The archives are shown, and the transfers tab is selected, before the
                    // transfer batch starts. BatchTransfertsLoadStart then disables the interface
                    // again until the batch ends.
                    Invoke(new Action(OnArchivesLoaded));

                    // Cet événement n'est déclenché qu'une seule fois (juste après le login)
                    if(QueryTransfertsLoad != null) {
                        // Copying the handlers and then clearing the event makes the transfer load
                        // run only for the first login. Later logins in the same session skip this
                        // block.
                        var handlers = QueryTransfertsLoad;
                        QueryTransfertsLoad = null;

                        // Query transferts soumissions/requêtes
                        Invoke(new Action(BatchTransfertsLoadStart));
                        // The handlers run on this worker thread, between the Start and End calls
                        // marshalled to the UI thread. Any control they touch needs its own
                        // Invoke.
                        handlers(null, null);
                        Invoke(new Action(BatchTransfertsLoadEnd));
                    }
                });
            }
        }

        #endregion
        #region Transfert tab

        /// <summary>
        /// Début du chargement en lot des transferts
        /// </summary>
        public void BatchTransfertsLoadStart() {
            using(AppComponents.GuiLogger.GetInstance(LogType.Warning, MethodBase.GetCurrentMethod())) {
                DisableInterface();
                ShowLoadingProgressBar(AppComponents.I18N.GetString("NorleVio_Loading"));
            }
        }

        /// <summary>
        /// Opérations batch terminée, Window réactivé
        /// </summary>
        public void BatchTransfertsLoadEnd() {
            using(AppComponents.GuiLogger.GetInstance(LogType.Warning, MethodBase.GetCurrentMethod())) {
                EnableInterface();
                HideLoadingProgressBar();
            }
        }

        /// <summary>
        /// Barre de progression du batch de chargement des transferts
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ProgressionChangedEventArgs" /> instance containing the event data.</param>
        public void OnBatchTransfersLoadProgressionChanged(object sender, ProgressionChangedEventArgs e) {
            // Only the field is written here. The loading timer copies it to the bar on the UI
            // thread.
            _loadingProgressValue = e.Progression; 
        }

        /// <summary>
        /// Les archives sont chargées, charger les sources surveillées
        /// et afficher la page des transferts.
        /// </summary>
        void OnArchivesLoaded() {
            using(AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod())) {
                // The watched sources are loaded here on the UI thread, after the pool thread has
                // filtered them to the current user.
                manageWatchSourcesCtrl.LoadSources();
                // Removed first, so that each login leaves one subscription.
                manageWatchSourcesCtrl.QueryLogOut -= OnLogOutRequested;
                manageWatchSourcesCtrl.QueryLogOut += OnLogOutRequested;

                ShowNavigationButtons();
                EnableInterface();
                HideLoadingProgressBar();

                // Sélectionner la page des transferts
                SelectTransferts();
            }
        }

        /// <summary>
        /// Désactiver l'interface
        /// </summary>
        public void DisableInterface() {
            using(AppComponents.GuiLogger.GetInstance(LogType.Warning, MethodBase.GetCurrentMethod())) {
                FormsHelper.SetEnabled(this, false);
                // The badge shows "..." while the interface is disabled because the count is not
                // refreshed then. The image it replaces is disposed.
                var oldImage = showTransfersBtn.Image;
                showTransfersBtn.Image = CreateTransfersCounterImage();
                oldImage?.Dispose();
            }
        }

        /// <summary>
        /// Réactiver l'interface
        /// </summary>
        public void EnableInterface() {
            using(AppComponents.GuiLogger.GetInstance(LogType.Warning, MethodBase.GetCurrentMethod())) {
                // Returns early when the form is already enabled, so repeated end calls do not
                // redraw the badge.
                if(Enabled) {
                    return;
                }

                FormsHelper.SetEnabled(this, true);
                // A zero count shows the plain transfer image with no bubble. The image it replaces
                // is disposed.
                var oldImage = showTransfersBtn.Image;
                showTransfersBtn.Image = _pendingTransfersCount > 0 ? CreateTransfersCounterImage(_pendingTransfersCount) : Resources.transferts_80_up;
                oldImage?.Dispose();
            }
        }

        /// <summary>
        /// Demande l'affichage de la barre de progression
        /// </summary>
        /// <param name="label">Texte de la barre de progression</param>
        public void ShowLoadingProgressBar(string label) {
            using(AppComponents.GuiLogger.GetInstance(LogType.Trace, MethodBase.GetCurrentMethod())) {
                loadingProgressLbl.Text = label;
                loadingProgressLbl.Visible = true;
                // Resetting to 0 keeps a previous run's value from showing at the start of this
                // one. The timer runs only while the bar is visible.
                loadingProgressBar.Value = _loadingProgressValue = 0;
                loadingProgressBar.Visible = true;
                refreshLoadingStatusTimer.Start(); // Active le refresh progression
            }
        }

        /// <summary>
        /// Cacher la barre de progression
        /// </summary>
        void HideLoadingProgressBar() {
            using(AppComponents.GuiLogger.GetInstance(LogType.Trace, MethodBase.GetCurrentMethod())) {
                loadingProgressLbl.Visible = false;
                loadingProgressBar.Value = _loadingProgressValue = 0;
                loadingProgressBar.Visible = false;
                refreshLoadingStatusTimer.Stop(); // Désactive le refresh progression
            }
        }

        #region Pending Transferts Tab

        /// <summary>
        /// Traitement à effectuer lorsque la suppression en lot des transferts commence.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        public void OnBatchTransfersDeleteStarted(object sender, EventArgs e) {
            using(AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod())) {
                DisableInterface();
                ShowLoadingProgressBar(AppComponents.I18N.GetString("NorleVio_Deleting"));
            }
        }

        /// <summary>
        /// Lorsque l'action en lot sur les transferts est en cours, cette méthode est appelée.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ProgressionChangedEventArgs" /> instance containing the event data.</param>
        void OnBatchTransfersDeleteProgressionChanged(object sender, ProgressionChangedEventArgs e) {
            // Same as the load case: the value reaches the bar only through the loading timer
            // tick.
            _loadingProgressValue = e.Progression;
        }

        /// <summary>
        /// Traitement à effectuer lorsqu'on a fini l'action en lot sur les transferts.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        public void OnBatchTransfersDeleteEnded(object sender, EventArgs e) {
            using(AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod())) {
                // The bar is hidden before the interface is re-enabled, the reverse of the order
                // used at start.
                HideLoadingProgressBar();
                EnableInterface();
            }
        }

        /// <summary>
        /// Crée l'image du bouton des transferts avec le nombre de transferts en cours.
        /// </summary>
        /// <param name="nbrTransfers">The nbr transfers.</param>
        /// <returns>L'image du bouton des transferts</returns>
        Image CreateTransfersCounterImage(int? nbrTransfers = null) {
            using(AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod())) {
                // The bubble and the count are drawn directly onto the image taken from
                // Resources.transferts_80_up.
                Image resultImage = Resources.transferts_80_up;

                using(Graphics g = Graphics.FromImage(resultImage)) {
                    // Coordonnée et grandeur du cercle pour mettre le nombre de transferts
                    var coordBulle = new Point(55, 0);
                    var sizeBulle = new Size(35, 35);

                    // Mettre l'image du cercle pour le a nombre de transferts
                    using(var bulle = Resources.bulle)
                    using(var image = new Bitmap(bulle, sizeBulle)) {
                        g.DrawImage(image, new Rectangle(coordBulle, sizeBulle));
                    }

                    // Texte à afficher dans la bulle
                    var textToDraw = nbrTransfers.HasValue ? nbrTransfers.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) : "...";

                    using(var font = new Font("Arial", 4, FontStyle.Bold)) {
                        SizeF drawSize = g.MeasureString(textToDraw, font);

                        // Calcul la coordonnée du départ du texte pour le centrer au milieu
                        var coordNbrTransferts = new Point(
                            (int)(coordBulle.X + 1 + ((sizeBulle.Width - drawSize.Width) / 2)),
                            (int)(coordBulle.Y + 1 + ((sizeBulle.Height - drawSize.Height) / 2))
                        );

                        // Dessiner le nombre de transferts en cours par dessus
                        g.DrawString(textToDraw, font, Brushes.Black, coordNbrTransferts);
                    }
                }

                return resultImage;
            }
        }

        /// <summary>
        /// Refresh du nombre transfert et son image si transfer en cours
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        void OnRefreshTransfersNumStatusTimerTick(object sender, EventArgs e) {
            using(AppComponents.GuiLogger.GetInstance(LogType.Debug, MethodBase.GetCurrentMethod())) {
                // The timer ticks continuously from startup, so the badge is redrawn only when the
                // manager's count differs from the last value seen.
                var changed = _pendingTransfersCount != AppComponents.TransfersMgr.PendingTransfersCount;
                if(!changed) {
                    return;
                }

                _pendingTransfersCount = AppComponents.TransfersMgr.PendingTransfersCount;

                // While the interface is disabled, only the stored count is updated and the "..."
                // badge stays. EnableInterface redraws the badge from _pendingTransfersCount, so
                // no change is lost.
                if(contentTabs.Enabled) {
                    if(changed) {
                        // The image it replaces is disposed.
                        var oldImage = showTransfersBtn.Image;
                        showTransfersBtn.Image = _pendingTransfersCount > 0 ? CreateTransfersCounterImage(_pendingTransfersCount) : Resources.transferts_80_up;
                        oldImage?.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Timer du refresh de l'icône du transfer
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        void OnRefreshTransfersIconStatusTimerTick(object sender, EventArgs e) {
        }

        /// <summary>
        /// Refresh du loading progression
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        void OnRefreshLoadingStatusTimerTick(object sender, EventArgs e) {
            using(AppComponents.GuiLogger.GetInstance(LogType.Debug, MethodBase.GetCurrentMethod())) {
                // Afficher la progression des transferts OU chargement transferts
                loadingProgressBar.Value = Math.Min(_loadingProgressValue, 100);
            }
        }

        #endregion
        #endregion
        #region Content section animation

        /// <summary>
        /// Affiche le bouton des repertoires/transferts lors du passage
        /// aux panels de contenu.
        /// </summary>
        void ShowNavigationButtons() {
            using(AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod())) {
                // Suspending layout lets the moves and spans apply in a single layout pass when it
                // resumes.
                mainRootLayout.SuspendLayout();

                // Puts the sections back in their designer cells. The buttons go in column 0 of
                // rows 2 and 3, and the content goes in column 1 spanning rows 2 and 3.
                mainRootLayout.Controls.Add(tabButtonsSection, 0, 2);
                mainRootLayout.Controls.Add(loginSection, 0, 3);
                mainRootLayout.Controls.Add(contentSection, 1, 2);

                mainRootLayout.SetRowSpan(contentSection, 2);
                mainRootLayout.SetColumnSpan(contentSection, 1);

                mainRootLayout.ResumeLayout();
            }
        }

        /// <summary>
        /// Cache le bouton des repertoires/transferts lors du passage a un panels
        /// de paramêtre ou login.
        /// </summary>
        void HideNavigationButtons() {
            using(AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod())) {
                mainRootLayout.SuspendLayout();

                // With the side sections removed, the content moves to column 0 and spans both
                // columns, taking the full width.
                mainRootLayout.Controls.Remove(tabButtonsSection);
                mainRootLayout.Controls.Remove(loginSection);
                mainRootLayout.Controls.Add(contentSection, 0, 2);

                mainRootLayout.SetColumnSpan(contentSection, 2);
                mainRootLayout.ResumeLayout();
            }
        }

        #endregion

        #region Drag and drop

        /// <summary>
        /// Handle drag enter event for the content section.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DragEventArgs" /> instance containing the event data.</param>
        void OnDragEnterContent(object sender, DragEventArgs e) {
        }

        #endregion
        #endregion
        #region Extra Methods

        /// <summary>
        /// Libération des ressources managées ou non-managées
        /// </summary>
        /// <param name="disposing">true: ressources managées et non-managées doivent être libérées;
        /// false: seulement des ressources non-managées peuvent être libérées</param>
        protected override void Dispose(bool disposing) {
            // The timers and tooltips belong to components, so disposing it stops the timers.
            if(disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
    }
    // class MainForm
}
