namespace NorleVio {
    partial class MainForm {
        /// <summary>
        /// Conteneur des composants du formulaire.
        /// </summary>
        System.ComponentModel.IContainer components;

        System.Windows.Forms.Panel titleSection;
        System.Windows.Forms.PictureBox titlePict;
        System.Windows.Forms.ToolTip ToolTips;
        System.Windows.Forms.Timer refreshTransferStatusTimer;
        System.Windows.Forms.Timer refreshLoadingStatusTimer;
        System.Windows.Forms.ProgressBar loadingProgressBar;
        System.Windows.Forms.Label loadingProgressLbl;
        System.Windows.Forms.Panel contentSection;
        ZeenTabControl contentTabs;
        System.Windows.Forms.TabPage transfersTab;
        NorleVio.Controls.NorlevioTransferts viewTransfersCtrl;
        System.Windows.Forms.TabPage watchesTab;
        NorleVio.Controls.ManageFileSourcesControl manageWatchSourcesCtrl;
        System.Windows.Forms.TabPage logoutTab;
        System.Windows.Forms.TableLayoutPanel logoutTabLayout;
        NorleVio.Controls.NorlevioLoginIn loginCtrl;
        ZeenTabButton showWatchSourcesBtn;
        ZeenTabButton showTransfersBtn;
        System.Windows.Forms.TableLayoutPanel tabButtonsSectionLayout;
        System.Windows.Forms.Panel tabButtonsSection;
        System.Windows.Forms.TableLayoutPanel mainRootLayout;
        System.Windows.Forms.Panel loginSection;
        System.Windows.Forms.Panel loginSectionPanel;
        ZeenTabButton switchUserBtn;
        System.Windows.Forms.TabPage emptyTab;

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur.
        /// </summary>
        void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.ToolTips = new System.Windows.Forms.ToolTip(this.components);
            this.refreshTransferStatusTimer = new System.Windows.Forms.Timer(this.components);
            this.refreshLoadingStatusTimer = new System.Windows.Forms.Timer(this.components);
            this.mainRootLayout = new System.Windows.Forms.TableLayoutPanel();
            this.titleSection = new System.Windows.Forms.Panel();
            this.titlePict = new System.Windows.Forms.PictureBox();
            this.loadingProgressLbl = new System.Windows.Forms.Label();
            this.loadingProgressBar = new System.Windows.Forms.ProgressBar();
            this.tabButtonsSection = new System.Windows.Forms.Panel();
            this.tabButtonsSectionLayout = new System.Windows.Forms.TableLayoutPanel();
            this.showWatchSourcesBtn = new ZeenTabButton();
            this.showTransfersBtn = new ZeenTabButton();
            this.loginSection = new System.Windows.Forms.Panel();
            this.loginSectionPanel = new System.Windows.Forms.Panel();
            this.switchUserBtn = new ZeenTabButton();
            this.contentSection = new System.Windows.Forms.Panel();
            this.contentTabs = new ZeenTabControl();
            this.watchesTab = new System.Windows.Forms.TabPage();
            this.manageWatchSourcesCtrl = new NorleVio.Controls.ManageFileSourcesControl();
            this.transfersTab = new System.Windows.Forms.TabPage();
            this.viewTransfersCtrl = new NorleVio.Controls.NorlevioTransferts();
            this.logoutTab = new System.Windows.Forms.TabPage();
            this.logoutTabLayout = new System.Windows.Forms.TableLayoutPanel();
            this.loginCtrl = new NorleVio.Controls.NorlevioLoginIn();
            this.emptyTab = new System.Windows.Forms.TabPage();
            this.mainRootLayout.SuspendLayout();
            this.titleSection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.titlePict)).BeginInit();
            this.tabButtonsSection.SuspendLayout();
            this.tabButtonsSectionLayout.SuspendLayout();
            this.loginSection.SuspendLayout();
            this.loginSectionPanel.SuspendLayout();
            this.contentSection.SuspendLayout();
            this.contentTabs.SuspendLayout();
            this.watchesTab.SuspendLayout();
            this.transfersTab.SuspendLayout();
            this.logoutTab.SuspendLayout();
            this.logoutTabLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // refreshTransferStatusTimer
            // 
            this.refreshTransferStatusTimer.Enabled = true;
            this.refreshTransferStatusTimer.Tick += new System.EventHandler(this.OnRefreshTransfersNumStatusTimerTick);
            this.refreshTransferStatusTimer.Tick += new System.EventHandler(this.OnRefreshTransfersIconStatusTimerTick);
            // 
            // refreshLoadingStatusTimer
            // 
            this.refreshLoadingStatusTimer.Tick += new System.EventHandler(this.OnRefreshLoadingStatusTimerTick);
            // 
            // mainRootLayout
            // 
            this.mainRootLayout.ColumnCount = 2;
            this.mainRootLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 119F));
            this.mainRootLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainRootLayout.Controls.Add(this.titleSection, 0, 0);
            this.mainRootLayout.Controls.Add(this.loadingProgressLbl, 0, 1);
            this.mainRootLayout.Controls.Add(this.loadingProgressBar, 1, 1);
            this.mainRootLayout.Controls.Add(this.tabButtonsSection, 0, 2);
            this.mainRootLayout.Controls.Add(this.loginSection, 0, 3);
            this.mainRootLayout.Controls.Add(this.contentSection, 1, 2);
            this.mainRootLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainRootLayout.Location = new System.Drawing.Point(0, 0);
            this.mainRootLayout.Name = "mainRootLayout";
            this.mainRootLayout.RowCount = 4;
            this.mainRootLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 115F));
            this.mainRootLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.mainRootLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 387F));
            this.mainRootLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainRootLayout.Size = new System.Drawing.Size(542, 637);
            this.mainRootLayout.TabIndex = 1;
            // 
            // titleSection
            // 
            this.titleSection.BackColor = System.Drawing.Color.White;
            this.titleSection.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mainRootLayout.SetColumnSpan(this.titleSection, 2);
            this.titleSection.Controls.Add(this.titlePict);
            this.titleSection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.titleSection.Location = new System.Drawing.Point(12, 12);
            this.titleSection.Margin = new System.Windows.Forms.Padding(12, 12, 12, 2);
            this.titleSection.Name = "titleSection";
            this.titleSection.Size = new System.Drawing.Size(518, 101);
            this.titleSection.TabIndex = 3;
            // 
            // titlePict
            // 
            this.titlePict.BackColor = System.Drawing.Color.Transparent;
            this.titlePict.Dock = System.Windows.Forms.DockStyle.Fill;
            this.titlePict.Image = Resources.norlevio_logo___neutre;
            this.titlePict.Location = new System.Drawing.Point(0, 0);
            this.titlePict.Name = "titlePict";
            this.titlePict.Size = new System.Drawing.Size(516, 99);
            this.titlePict.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.titlePict.TabIndex = 0;
            this.titlePict.TabStop = false;
            // 
            // loadingProgressLbl
            // 
            this.loadingProgressLbl.AutoSize = true;
            this.loadingProgressLbl.Location = new System.Drawing.Point(12, 117);
            this.loadingProgressLbl.Margin = new System.Windows.Forms.Padding(12, 2, 12, 5);
            this.loadingProgressLbl.Name = "loadingProgressLbl";
            this.loadingProgressLbl.Size = new System.Drawing.Size(39, 13);
            this.loadingProgressLbl.TabIndex = 4;
            this.loadingProgressLbl.Text = "Label2";
            this.loadingProgressLbl.Visible = false;
            // 
            // loadingProgressBar
            // 
            this.loadingProgressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loadingProgressBar.Location = new System.Drawing.Point(131, 120);
            this.loadingProgressBar.Margin = new System.Windows.Forms.Padding(12, 5, 12, 5);
            this.loadingProgressBar.Name = "loadingProgressBar";
            this.loadingProgressBar.Size = new System.Drawing.Size(399, 10);
            this.loadingProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.loadingProgressBar.TabIndex = 2;
            this.loadingProgressBar.Visible = false;
            // 
            // tabButtonsSection
            // 
            this.tabButtonsSection.BackColor = System.Drawing.Color.White;
            this.tabButtonsSection.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabButtonsSection.Controls.Add(this.tabButtonsSectionLayout);
            this.tabButtonsSection.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabButtonsSection.Location = new System.Drawing.Point(12, 136);
            this.tabButtonsSection.Margin = new System.Windows.Forms.Padding(12, 1, 3, 0);
            this.tabButtonsSection.Name = "tabButtonsSection";
            this.tabButtonsSection.Padding = new System.Windows.Forms.Padding(5);
            this.tabButtonsSection.Size = new System.Drawing.Size(104, 200);
            this.tabButtonsSection.TabIndex = 13;
            this.tabButtonsSection.Tag = "2";
            // 
            // tabButtonsSectionLayout
            // 
            this.tabButtonsSectionLayout.BackColor = System.Drawing.Color.White;
            this.tabButtonsSectionLayout.ColumnCount = 1;
            this.tabButtonsSectionLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tabButtonsSectionLayout.Controls.Add(this.showWatchSourcesBtn, 0, 0);
            this.tabButtonsSectionLayout.Controls.Add(this.showTransfersBtn, 0, 1);
            this.tabButtonsSectionLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabButtonsSectionLayout.Location = new System.Drawing.Point(5, 5);
            this.tabButtonsSectionLayout.Name = "tabButtonsSectionLayout";
            this.tabButtonsSectionLayout.RowCount = 5;
            this.tabButtonsSectionLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 94F));
            this.tabButtonsSectionLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 94F));
            this.tabButtonsSectionLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 94F));
            this.tabButtonsSectionLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 94F));
            this.tabButtonsSectionLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 94F));
            this.tabButtonsSectionLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tabButtonsSectionLayout.Size = new System.Drawing.Size(92, 188);
            this.tabButtonsSectionLayout.TabIndex = 12;
            // 
            // showWatchSourcesBtn
            // 
            this.showWatchSourcesBtn.BackColor = System.Drawing.Color.White;
            this.showWatchSourcesBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.showWatchSourcesBtn.Image = Resources.repertoire_80_up;
            this.showWatchSourcesBtn.Location = new System.Drawing.Point(3, 3);
            this.showWatchSourcesBtn.Name = "showWatchSourcesBtn";
            this.showWatchSourcesBtn.Size = new System.Drawing.Size(86, 88);
            this.showWatchSourcesBtn.TabIndex = 0;
            this.showWatchSourcesBtn.Tag = "0";
            this.showWatchSourcesBtn.UseVisualStyleBackColor = false;
            this.showWatchSourcesBtn.Click += new System.EventHandler(this.OnShowContentBtnClicked);
            // 
            // showTransfersBtn
            // 
            this.showTransfersBtn.BackColor = System.Drawing.Color.White;
            this.showTransfersBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.showTransfersBtn.FlatAppearance.BorderSize = 0;
            this.showTransfersBtn.Image = Resources.transferts_80_up;
            this.showTransfersBtn.Location = new System.Drawing.Point(3, 97);
            this.showTransfersBtn.Name = "showTransfersBtn";
            this.showTransfersBtn.Size = new System.Drawing.Size(86, 88);
            this.showTransfersBtn.TabIndex = 1;
            this.showTransfersBtn.Tag = "1";
            this.showTransfersBtn.UseVisualStyleBackColor = false;
            this.showTransfersBtn.Click += new System.EventHandler(this.OnShowContentBtnClicked);
            // 
            // loginSection
            // 
            this.loginSection.BackColor = System.Drawing.Color.White;
            this.loginSection.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.loginSection.Controls.Add(this.loginSectionPanel);
            this.loginSection.Dock = System.Windows.Forms.DockStyle.Top;
            this.loginSection.Location = new System.Drawing.Point(12, 525);
            this.loginSection.Margin = new System.Windows.Forms.Padding(12, 3, 3, 0);
            this.loginSection.Name = "loginSection";
            this.loginSection.Padding = new System.Windows.Forms.Padding(5);
            this.loginSection.Size = new System.Drawing.Size(104, 100);
            this.loginSection.TabIndex = 14;
            // 
            // loginSectionPanel
            // 
            this.loginSectionPanel.Controls.Add(this.switchUserBtn);
            this.loginSectionPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.loginSectionPanel.Location = new System.Drawing.Point(5, 5);
            this.loginSectionPanel.Name = "loginSectionPanel";
            this.loginSectionPanel.Padding = new System.Windows.Forms.Padding(3);
            this.loginSectionPanel.Size = new System.Drawing.Size(92, 94);
            this.loginSectionPanel.TabIndex = 0;
            // 
            // switchUserBtn
            // 
            this.switchUserBtn.BackColor = System.Drawing.Color.White;
            this.switchUserBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.switchUserBtn.Image = Resources.login_80_up;
            this.switchUserBtn.Location = new System.Drawing.Point(3, 3);
            this.switchUserBtn.Name = "switchUserBtn";
            this.switchUserBtn.Size = new System.Drawing.Size(86, 88);
            this.switchUserBtn.TabIndex = 2;
            this.switchUserBtn.Tag = "2";
            this.switchUserBtn.UseVisualStyleBackColor = false;
            this.switchUserBtn.Click += new System.EventHandler(this.OnSwitchUserBtnClicked);
            // 
            // contentSection
            // 
            this.contentSection.AllowDrop = true;
            this.contentSection.BackColor = System.Drawing.Color.White;
            this.contentSection.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.contentSection.Controls.Add(this.contentTabs);
            this.contentSection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentSection.Location = new System.Drawing.Point(131, 136);
            this.contentSection.Margin = new System.Windows.Forms.Padding(12, 1, 12, 12);
            this.contentSection.Name = "contentSection";
            this.contentSection.Padding = new System.Windows.Forms.Padding(2);
            this.mainRootLayout.SetRowSpan(this.contentSection, 2);
            this.contentSection.Size = new System.Drawing.Size(399, 489);
            this.contentSection.TabIndex = 6;
            // 
            // contentTabs
            // 
            this.contentTabs.Alignment = System.Windows.Forms.TabAlignment.Left;
            this.contentTabs.AllowDrop = true;
            this.contentTabs.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.contentTabs.Controls.Add(this.watchesTab);
            this.contentTabs.Controls.Add(this.transfersTab);
            this.contentTabs.Controls.Add(this.logoutTab);
            this.contentTabs.Controls.Add(this.emptyTab);
            this.contentTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentTabs.ItemSize = new System.Drawing.Size(83, 83);
            this.contentTabs.Location = new System.Drawing.Point(2, 2);
            this.contentTabs.Margin = new System.Windows.Forms.Padding(0);
            this.contentTabs.Multiline = true;
            this.contentTabs.Name = "contentTabs";
            this.contentTabs.Padding = new System.Drawing.Point(0, 0);
            this.contentTabs.SelectedIndex = 0;
            this.contentTabs.ShowToolTips = true;
            this.contentTabs.Size = new System.Drawing.Size(393, 483);
            this.contentTabs.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.contentTabs.TabIndex = 0;
            this.contentTabs.SelectedIndexChanged += new System.EventHandler(this.OnContentTabsSelectedIndexChanged);
            // 
            // watchesTab
            // 
            this.watchesTab.AllowDrop = true;
            this.watchesTab.BackColor = System.Drawing.Color.White;
            this.watchesTab.Controls.Add(this.manageWatchSourcesCtrl);
            this.watchesTab.ImageIndex = 2;
            this.watchesTab.Location = new System.Drawing.Point(0, 0);
            this.watchesTab.Margin = new System.Windows.Forms.Padding(0);
            this.watchesTab.Name = "watchesTab";
            this.watchesTab.Size = new System.Drawing.Size(393, 483);
            this.watchesTab.TabIndex = 3;
            this.watchesTab.UseVisualStyleBackColor = true;
            // 
            // manageWatchSourcesCtrl
            // 
            this.manageWatchSourcesCtrl.AllowDrop = true;
            this.manageWatchSourcesCtrl.AutoScroll = true;
            this.manageWatchSourcesCtrl.BackColor = System.Drawing.Color.White;
            this.manageWatchSourcesCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.manageWatchSourcesCtrl.Location = new System.Drawing.Point(0, 0);
            this.manageWatchSourcesCtrl.Margin = new System.Windows.Forms.Padding(0);
            this.manageWatchSourcesCtrl.Name = "manageWatchSourcesCtrl";
            this.manageWatchSourcesCtrl.Size = new System.Drawing.Size(393, 483);
            this.manageWatchSourcesCtrl.SourceType = FileSourceType.Watch;
            this.manageWatchSourcesCtrl.TabIndex = 0;
            // 
            // transfersTab
            // 
            this.transfersTab.AllowDrop = true;
            this.transfersTab.BackColor = System.Drawing.Color.White;
            this.transfersTab.Controls.Add(this.viewTransfersCtrl);
            this.transfersTab.ImageIndex = 1;
            this.transfersTab.Location = new System.Drawing.Point(0, 0);
            this.transfersTab.Margin = new System.Windows.Forms.Padding(0);
            this.transfersTab.Name = "transfersTab";
            this.transfersTab.Size = new System.Drawing.Size(393, 483);
            this.transfersTab.TabIndex = 1;
            this.transfersTab.UseVisualStyleBackColor = true;
            // 
            // viewTransfersCtrl
            // 
            this.viewTransfersCtrl.AllowDrop = true;
            this.viewTransfersCtrl.BackColor = System.Drawing.Color.White;
            this.viewTransfersCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewTransfersCtrl.Location = new System.Drawing.Point(0, 0);
            this.viewTransfersCtrl.Margin = new System.Windows.Forms.Padding(0);
            this.viewTransfersCtrl.Name = "viewTransfersCtrl";
            this.viewTransfersCtrl.Padding = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.viewTransfersCtrl.Size = new System.Drawing.Size(393, 483);
            this.viewTransfersCtrl.TabIndex = 0;
            this.viewTransfersCtrl.BatchDeleteStarted += new System.EventHandler(this.OnBatchTransfersDeleteStarted);
            this.viewTransfersCtrl.BatchDeleteEnded += new System.EventHandler(this.OnBatchTransfersDeleteEnded);
            this.viewTransfersCtrl.BatchDeleteProgressionChanged += new System.EventHandler<ProgressionChangedEventArgs>(this.OnBatchTransfersDeleteProgressionChanged);
            // 
            // logoutTab
            // 
            this.logoutTab.BackColor = System.Drawing.Color.White;
            this.logoutTab.Controls.Add(this.logoutTabLayout);
            this.logoutTab.ImageIndex = 4;
            this.logoutTab.Location = new System.Drawing.Point(0, 0);
            this.logoutTab.Name = "logoutTab";
            this.logoutTab.Padding = new System.Windows.Forms.Padding(3);
            this.logoutTab.Size = new System.Drawing.Size(393, 483);
            this.logoutTab.TabIndex = 5;
            this.logoutTab.UseVisualStyleBackColor = true;
            // 
            // logoutTabLayout
            // 
            this.logoutTabLayout.BackColor = System.Drawing.Color.White;
            this.logoutTabLayout.ColumnCount = 3;
            this.logoutTabLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.logoutTabLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 300F));
            this.logoutTabLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.logoutTabLayout.Controls.Add(this.loginCtrl, 1, 1);
            this.logoutTabLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logoutTabLayout.Location = new System.Drawing.Point(3, 3);
            this.logoutTabLayout.Name = "logoutTabLayout";
            this.logoutTabLayout.RowCount = 3;
            this.logoutTabLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.logoutTabLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 450F));
            this.logoutTabLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.logoutTabLayout.Size = new System.Drawing.Size(387, 477);
            this.logoutTabLayout.TabIndex = 0;
            // 
            // loginCtrl
            // 
            this.loginCtrl.BackColor = System.Drawing.Color.White;
            this.loginCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loginCtrl.Location = new System.Drawing.Point(46, 16);
            this.loginCtrl.MustRememberCredentials = false;
            this.loginCtrl.Name = "loginCtrl";
            this.loginCtrl.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.loginCtrl.Password = "";
            this.loginCtrl.Size = new System.Drawing.Size(294, 444);
            this.loginCtrl.TabIndex = 0;
            this.loginCtrl.User = "";
            this.loginCtrl.LoggedIn += new System.EventHandler(this.OnUserLoggedIn);
            // 
            // emptyTab
            // 
            this.emptyTab.BackColor = System.Drawing.Color.White;
            this.emptyTab.Location = new System.Drawing.Point(0, 0);
            this.emptyTab.Name = "emptyTab";
            this.emptyTab.Size = new System.Drawing.Size(393, 483);
            this.emptyTab.TabIndex = 6;
            // 
            // MainForm
            // 
            this.AllowDrop = true;
            this.BackColor = System.Drawing.Color.FromArgb(247, 248, 250);
            this.ClientSize = new System.Drawing.Size(542, 637);
            this.Controls.Add(this.mainRootLayout);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(550, 664);
            this.Name = "MainForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClosing);
            this.Load += new System.EventHandler(this.OnLoaded);
            this.mainRootLayout.ResumeLayout(false);
            this.mainRootLayout.PerformLayout();
            this.titleSection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.titlePict)).EndInit();
            this.tabButtonsSection.ResumeLayout(false);
            this.tabButtonsSectionLayout.ResumeLayout(false);
            this.loginSection.ResumeLayout(false);
            this.loginSectionPanel.ResumeLayout(false);
            this.contentSection.ResumeLayout(false);
            this.contentTabs.ResumeLayout(false);
            this.watchesTab.ResumeLayout(false);
            this.transfersTab.ResumeLayout(false);
            this.logoutTab.ResumeLayout(false);
            this.logoutTabLayout.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
