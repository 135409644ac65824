/*
 * Shows a login panel that checks an email and password against the server, shows a translated
 * error when that fails, and lets the user pick the interface language from a flag menu. A click
 * on the login button runs LogIn, which calls ListUserArchives. A non-negative Result copies the
 * fields into ConfigMgr and saves them, then LoggedIn and eventSwitchIn are raised. Failures store
 * their translation key in errorKey, so ReHashText can translate the visible message again later.
 * Choosing a flag saves its AccessibleName under "Lang", reloads AppComponents.I18N and raises
 * eventReHashText.
 */
namespace NorleVio.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    using NorleVio.Infrastructure.Logging;

    public class NorlevioLoginIn : UserControl
    {
        /// <summary>
        /// Owns DrapeauContextMenu, which InitializeComponent creates with this container, so
        /// Dispose releases the menu through it.
        /// </summary>
        private IContainer components;
        private TableLayoutPanel NorlevioTableInterne;
        private CheckBox BoutonSeRappeler;
        private Button BoutonConnexion;
        private PictureBox Drapeau;
        private ContextMenuStrip DrapeauContextMenu;
        private ToolStripMenuItem MenuItemFrancais;
        private ToolStripMenuItem MenuItemEnglish;
        private ToolStripMenuItem MenuItemItalian;
        private ToolStripMenuItem MenuItemAllemand;
        private ToolStripMenuItem MenuItemSpanish;
        private ToolStripMenuItem MenuItemCatalan;
        private TextBox AdresseTextbox;
        private TextBox MotDePasseTextBox;
        private Label MotDePasseLabel;
        private Label AdresseLabel;
        private Button BoutonSettings;
        private Label ErrorLabel;
        // Translation key of the error the label shows, so that a language change keeps it.
        private string errorKey = "NorleVio_Identification_Wrong";
        private TableLayoutPanel NorlevioTableExterne;

        public event EventHandler<EventArgs> eventSwitchIn;
        public event EventHandler<EventArgs> eventSwitchProxy;
        public event EventHandler<EventArgs> eventSwitchArmoire;
        /// <summary>
        /// Raised after a successful login and before eventSwitchIn, so LoggedIn subscribers run
        /// first.
        /// </summary>
        public event EventHandler LoggedIn;

        public string User
        {
            get { return this.AdresseTextbox.Text; }
            set { this.AdresseTextbox.Text = value; }
        }

        public string Password
        {
            get { return this.MotDePasseTextBox.Text; }
            set { this.MotDePasseTextBox.Text = value; }
        }

        /// <summary>
        /// On a successful login this checkbox value is copied into
        /// ConfigMgr.CurrentUserShouldBeRemembered before the settings are saved.
        /// </summary>
        public bool MustRememberCredentials
        {
            get { return this.BoutonSeRappeler.Checked; }
            set { this.BoutonSeRappeler.Checked = value; }
        }

        public NorlevioLoginIn()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Nothing is raised when LogIn returns false, because the error label already shows the
        /// reason. On success LoggedIn fires with EventArgs.Empty, then eventSwitchIn fires with
        /// null arguments.
        /// </summary>
        private void BoutonConnexion_Click(object sender, EventArgs e)
        {
            using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                if (this.LogIn())
                {
                    this.LoggedIn?.Invoke(this, EventArgs.Empty);
                    if (this.eventSwitchIn != null)
                    {
                        this.eventSwitchIn(this, null);
                    }
                }
            }
        }

        /// <summary>
        /// Public entry that runs the same path as a click on the login button, including the
        /// logging scope and the event raising.
        /// </summary>
        public void OnLoginBtnClicked(object sender, EventArgs e)
        {
            this.BoutonConnexion_Click(sender, e);
        }

        private void BoutonSettings_Click(object sender, EventArgs e)
        {
            using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                if (this.eventSwitchProxy != null)
                {
                    this.eventSwitchProxy(this, null);
                }
            }
        }

        /// <summary>
        /// Le drapeau est affecté à la langue souhaitée.
        /// Le AccessibleName du menu stocke la string de la langue
        /// </summary>
        private void NorlevioLoginIn_Load(object sender, EventArgs e)
        {
            // The list follows the menu order. The loop below has no break, so if two items shared
            // an AccessibleName the last one's image would win.
            var languageMenuItems = new List<ToolStripMenuItem>();
            languageMenuItems.Add(this.MenuItemFrancais);
            languageMenuItems.Add(this.MenuItemEnglish);
            languageMenuItems.Add(this.MenuItemItalian);
            languageMenuItems.Add(this.MenuItemAllemand);
            languageMenuItems.Add(this.MenuItemSpanish);
            languageMenuItems.Add(this.MenuItemCatalan);

            // If the settings cannot be read, the exception is swallowed and savedLanguage stays
            // empty.
            var savedLanguage = "";
            try
            {
                using (var section = AppComponents.SettingsProvider.OpenRootSection())
                {
                    savedLanguage = section.TryGetValue("Lang", "");
                }
            }
            catch (Exception)
            {
            }
            // When no item's AccessibleName equals savedLanguage, the flag keeps its designer image
            // (French).
            foreach (ToolStripMenuItem itemCtx in languageMenuItems)
            {
                if (itemCtx.AccessibleName == savedLanguage)
                {
                    this.Drapeau.BackgroundImage = itemCtx.Image;
                }
            }
        }

        /// <summary>
        /// e.Location is relative to the flag, so it is converted to screen coordinates to open the
        /// menu where the user clicked.
        /// </summary>
        private void Drapeau_Click(object sender, MouseEventArgs e)
        {
            using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                this.DrapeauContextMenu.Show(this.Drapeau.PointToScreen(e.Location));
            }
        }

        /// <summary>
        /// Le drapeau est affecté à la langue souhaitée.
        /// Le AccessibleName du menu stocke la string de la langue
        /// </summary>
        private void MenuItemDrapeau_Click(object sender, EventArgs e)
        {
            using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                // Every language item shares this handler, and the clicked item is found through
                // sender. Its AccessibleName, for example "de", is saved under "Lang", the same
                // key the Load handler reads to pick the flag. This save happens before the new
                // provider is built.
                this.Drapeau.BackgroundImage = (sender as ToolStripMenuItem).Image;
                using (var section = AppComponents.SettingsProvider.OpenRootSection())
                {
                    section.SetValue("Lang", (sender as ToolStripMenuItem).AccessibleName);
                }
                // Replacing the shared AppComponents.I18N means every later GetString call,
                // including those in ReHashText, uses the freshly loaded translations. This
                // control does not refresh itself here. It only raises eventReHashText.
                AppComponents.I18N = new Infrastructure.I18n.FlatFileLanguageProvider();
                AppComponents.I18N.Load();
                if (this.eventReHashText != null)
                {
                    this.eventReHashText.Invoke(this, null);
                }
            }
        }

        public event EventHandler<EventArgs> eventReHashText;

        /// <summary>
        /// The designer texts are placeholders ("ici ..."), and they are only replaced with
        /// translations when this method runs. It is needed after each language change and before
        /// the panel is first shown.
        /// </summary>
        public void ReHashText()
        {
            using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                this.MotDePasseLabel.Text = AppComponents.I18N.GetString("NorleVio_Identification_Password");
                this.AdresseLabel.Text = AppComponents.I18N.GetString("NorleVio_Identification_Email");
                this.BoutonSeRappeler.Text = AppComponents.I18N.GetString("NorleVio_Identification_Remember_Me");
                this.BoutonConnexion.Text = AppComponents.I18N.GetString("NorleVio_Connexion");
                // The error shown ("unavailable", "blocked" or wrong credentials) is kept.
                this.ErrorLabel.Text = AppComponents.I18N.GetString(this.errorKey);
            }
        }

        /// <summary>
        /// Refills the fields from the values that LogIn stored in ConfigMgr and hides any error.
        /// It does not change ConfigMgr.UserLoggedIn.
        /// </summary>
        public void LogOut()
        {
            using (AppComponents.GuiLogger.GetInstance(LogType.Warning, MethodBase.GetCurrentMethod()))
            {
                this.ErrorLabel.Visible = false;
                this.AdresseTextbox.Text = AppComponents.ConfigMgr.CurrentUser;
                this.MotDePasseTextBox.Text = AppComponents.ConfigMgr.CurrentUserPassword;
                this.BoutonSeRappeler.Checked = AppComponents.ConfigMgr.CurrentUserShouldBeRemembered;
            }
        }

        /// <summary>
        /// Maps a failed Result to a message: -2 gives "unavailable" and -3 gives "blocked".
        /// Anything else, for example -1, gives wrong credentials. Each assignment inside the
        /// argument both updates errorKey and passes the same key to GetString.
        /// </summary>
        public void Gestion_Label_Erreur(webservices response)
        {
            using (AppComponents.GuiLogger.GetInstance(LogType.Warning, MethodBase.GetCurrentMethod()))
            {
                if (response.Result == -2)
                {
                    this.ErrorLabel.Text = AppComponents.I18N.GetString(this.errorKey = "NorleVio_Connecting_Unavailable");
                    this.ErrorLabel.Visible = true;
                }
                else if (response.Result == -3)
                {
                    this.ErrorLabel.Text = AppComponents.I18N.GetString(this.errorKey = "NorleVio_Account_Blocked");
                    this.ErrorLabel.Visible = true;
                }
                else
                {
                    this.ErrorLabel.Text = AppComponents.I18N.GetString(this.errorKey = "NorleVio_Identification_Wrong");
                    this.ErrorLabel.Visible = true;
                }
            }
        }

        /// <summary>
        /// Hides the error first, so a message from an earlier attempt disappears when this one
        /// succeeds. Any Result of 0 or above counts as success, for example 0.
        /// </summary>
        private bool LogIn()
        {
            using (var log = AppComponents.GuiLogger.GetInstance(LogType.Warning, MethodBase.GetCurrentMethod()))
            {
                this.ErrorLabel.Visible = false;
                bool connexionSucceeded = false;
                try
                {
                    var response = AppComponents.Server.ListUserArchives(this.AdresseTextbox.Text, this.MotDePasseTextBox.Text);
                    if (response.Result >= 0)
                    {
                        connexionSucceeded = true;
                    }
                    else
                    {
                        this.Gestion_Label_Erreur(response);
                    }
                }
                catch (Exception err)
                {
                    log.Log(LogType.Error, err, null);
                    this.ErrorLabel.Text = AppComponents.I18N.GetString(this.errorKey = "NorleVio_Connecting_Unavailable");
                    this.ErrorLabel.Visible = true;
                }
                // ConfigMgr changes only on success, so a failed attempt leaves the stored user,
                // password and remember flag untouched. UserLoggedIn is set before
                // SaveUserIdsToSettings runs.
                if (connexionSucceeded)
                {
                    AppComponents.ConfigMgr.CurrentUser = this.AdresseTextbox.Text;
                    AppComponents.ConfigMgr.CurrentUserPassword = this.MotDePasseTextBox.Text;
                    AppComponents.ConfigMgr.CurrentUserShouldBeRemembered = this.BoutonSeRappeler.Checked;
                    AppComponents.ConfigMgr.UserLoggedIn = true;
                    AppComponents.ConfigMgr.SaveUserIdsToSettings();
                }
                return connexionSucceeded;
            }
        }

        private void BoutonArmoires_Click(object sender, EventArgs e)
        {
            using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                if (this.eventSwitchArmoire != null)
                {
                    this.eventSwitchArmoire(this, null);
                }
            }
        }

        /// <summary>
        /// components holds only what was created with it, here the context menu. base.Dispose
        /// handles the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The outer 3x3 table centers the inner table in a fixed 400x365 cell between 50% rows and
        /// columns. For example, a width of 612 leaves 106 pixels on each side. The inner table's
        /// fixed columns are 40, 30, 100, 30 and 40, so the login button sits in the 100-pixel
        /// middle column.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.NorlevioTableInterne = new TableLayoutPanel();
            this.AdresseTextbox = new TextBox();
            this.MotDePasseTextBox = new TextBox();
            this.MotDePasseLabel = new Label();
            this.AdresseLabel = new Label();
            this.BoutonSeRappeler = new CheckBox();
            this.BoutonConnexion = new Button();
            this.BoutonSettings = new Button();
            this.Drapeau = new PictureBox();
            this.ErrorLabel = new Label();
            this.DrapeauContextMenu = new ContextMenuStrip(this.components);
            this.MenuItemFrancais = new ToolStripMenuItem();
            this.MenuItemEnglish = new ToolStripMenuItem();
            this.MenuItemItalian = new ToolStripMenuItem();
            this.MenuItemAllemand = new ToolStripMenuItem();
            this.MenuItemSpanish = new ToolStripMenuItem();
            this.MenuItemCatalan = new ToolStripMenuItem();
            this.NorlevioTableExterne = new TableLayoutPanel();
            this.NorlevioTableInterne.SuspendLayout();
            ((ISupportInitialize)(this.Drapeau)).BeginInit();
            this.DrapeauContextMenu.SuspendLayout();
            this.NorlevioTableExterne.SuspendLayout();
            this.SuspendLayout();
            //
            // NorlevioTableInterne
            //
            this.NorlevioTableInterne.BackColor = Color.FromArgb(247, 248, 250);
            this.NorlevioTableInterne.BorderStyle = BorderStyle.FixedSingle;
            this.NorlevioTableInterne.ColumnCount = 7;
            this.NorlevioTableInterne.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40F));
            this.NorlevioTableInterne.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.NorlevioTableInterne.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            this.NorlevioTableInterne.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.NorlevioTableInterne.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            this.NorlevioTableInterne.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.NorlevioTableInterne.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40F));
            this.NorlevioTableInterne.Controls.Add(this.AdresseTextbox, 1, 3);
            this.NorlevioTableInterne.Controls.Add(this.MotDePasseTextBox, 1, 6);
            this.NorlevioTableInterne.Controls.Add(this.MotDePasseLabel, 1, 5);
            this.NorlevioTableInterne.Controls.Add(this.AdresseLabel, 1, 2);
            this.NorlevioTableInterne.Controls.Add(this.BoutonSeRappeler, 2, 8);
            this.NorlevioTableInterne.Controls.Add(this.BoutonConnexion, 3, 10);
            this.NorlevioTableInterne.Controls.Add(this.BoutonSettings, 6, 14);
            this.NorlevioTableInterne.Controls.Add(this.Drapeau, 6, 0);
            this.NorlevioTableInterne.Controls.Add(this.ErrorLabel, 1, 12);
            this.NorlevioTableInterne.Dock = DockStyle.Fill;
            this.NorlevioTableInterne.Location = new Point(109, 79);
            this.NorlevioTableInterne.Name = "NorlevioTableInterne";
            this.NorlevioTableInterne.RowCount = 14;
            this.NorlevioTableInterne.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            this.NorlevioTableInterne.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.NorlevioTableInterne.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.NorlevioTableInterne.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.NorlevioTableInterne.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.NorlevioTableInterne.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.NorlevioTableInterne.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.NorlevioTableInterne.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.NorlevioTableInterne.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.NorlevioTableInterne.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.NorlevioTableInterne.RowStyles.Add(new RowStyle(SizeType.Absolute, 31F));
            this.NorlevioTableInterne.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.NorlevioTableInterne.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.NorlevioTableInterne.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.NorlevioTableInterne.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            this.NorlevioTableInterne.Size = new Size(394, 359);
            this.NorlevioTableInterne.TabIndex = 0;
            //
            // AdresseTextbox
            //
            this.AdresseTextbox.BorderStyle = BorderStyle.FixedSingle;
            this.NorlevioTableInterne.SetColumnSpan(this.AdresseTextbox, 5);
            this.AdresseTextbox.Dock = DockStyle.Fill;
            this.AdresseTextbox.Location = new Point(43, 74);
            this.AdresseTextbox.Name = "AdresseTextbox";
            this.AdresseTextbox.Size = new Size(306, 20);
            this.AdresseTextbox.TabIndex = 2;
            //
            // MotDePasseTextBox
            //
            this.MotDePasseTextBox.BorderStyle = BorderStyle.FixedSingle;
            this.NorlevioTableInterne.SetColumnSpan(this.MotDePasseTextBox, 5);
            this.MotDePasseTextBox.Dock = DockStyle.Fill;
            this.MotDePasseTextBox.Location = new Point(43, 146);
            this.MotDePasseTextBox.Name = "MotDePasseTextBox";
            this.MotDePasseTextBox.Size = new Size(306, 20);
            this.MotDePasseTextBox.TabIndex = 4;
            this.MotDePasseTextBox.UseSystemPasswordChar = true;
            //
            // MotDePasseLabel
            //
            this.MotDePasseLabel.AutoSize = true;
            this.NorlevioTableInterne.SetColumnSpan(this.MotDePasseLabel, 5);
            this.MotDePasseLabel.Dock = DockStyle.Fill;
            this.MotDePasseLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            this.MotDePasseLabel.ForeColor = Color.FromArgb(27, 51, 74);
            this.MotDePasseLabel.Location = new Point(43, 117);
            this.MotDePasseLabel.Name = "MotDePasseLabel";
            this.MotDePasseLabel.Size = new Size(306, 26);
            this.MotDePasseLabel.TabIndex = 3;
            this.MotDePasseLabel.Text = "ici le mot de passe";
            //
            // AdresseLabel
            //
            this.AdresseLabel.AutoSize = true;
            this.NorlevioTableInterne.SetColumnSpan(this.AdresseLabel, 5);
            this.AdresseLabel.Dock = DockStyle.Fill;
            this.AdresseLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            this.AdresseLabel.ForeColor = Color.FromArgb(27, 51, 74);
            this.AdresseLabel.Location = new Point(43, 45);
            this.AdresseLabel.Name = "AdresseLabel";
            this.AdresseLabel.Size = new Size(306, 26);
            this.AdresseLabel.TabIndex = 1;
            this.AdresseLabel.Text = "ici l'adresse email";
            //
            // BoutonSeRappeler
            //
            this.BoutonSeRappeler.AutoSize = true;
            this.NorlevioTableInterne.SetColumnSpan(this.BoutonSeRappeler, 3);
            this.BoutonSeRappeler.Dock = DockStyle.Fill;
            this.BoutonSeRappeler.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.BoutonSeRappeler.ForeColor = Color.FromArgb(27, 51, 74);
            this.BoutonSeRappeler.Location = new Point(119, 192);
            this.BoutonSeRappeler.Name = "BoutonSeRappeler";
            this.BoutonSeRappeler.Size = new Size(154, 19);
            this.BoutonSeRappeler.TabIndex = 5;
            this.BoutonSeRappeler.Text = "ici la case à cocher se rappeler de moi";
            this.BoutonSeRappeler.UseVisualStyleBackColor = true;
            //
            // BoutonConnexion
            //
            this.BoutonConnexion.BackColor = Color.FromArgb(15, 111, 110);
            this.BoutonConnexion.Dock = DockStyle.Fill;
            this.BoutonConnexion.FlatAppearance.BorderColor = Color.Black;
            this.BoutonConnexion.FlatStyle = FlatStyle.Flat;
            this.BoutonConnexion.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.BoutonConnexion.ForeColor = Color.White;
            this.BoutonConnexion.Location = new Point(149, 237);
            this.BoutonConnexion.Name = "BoutonConnexion";
            this.BoutonConnexion.Size = new Size(94, 25);
            this.BoutonConnexion.TabIndex = 6;
            this.BoutonConnexion.Text = "ici le bouton connexion";
            this.BoutonConnexion.UseVisualStyleBackColor = false;
            this.BoutonConnexion.Click += new EventHandler(this.BoutonConnexion_Click);
            //
            // BoutonSettings
            //
            this.BoutonSettings.Dock = DockStyle.Fill;
            this.BoutonSettings.FlatAppearance.BorderSize = 0;
            this.BoutonSettings.FlatStyle = FlatStyle.Flat;
            this.BoutonSettings.Image = Resources.settings_proxy;
            this.BoutonSettings.Location = new Point(355, 319);
            this.BoutonSettings.Name = "BoutonSettings";
            this.BoutonSettings.Size = new Size(34, 35);
            this.BoutonSettings.TabIndex = 8;
            this.BoutonSettings.UseVisualStyleBackColor = true;
            this.BoutonSettings.Click += new EventHandler(this.BoutonSettings_Click);
            //
            // Drapeau
            //
            this.Drapeau.BackColor = Color.Transparent;
            this.Drapeau.BackgroundImage = Resources.drapeau_france;
            this.Drapeau.BackgroundImageLayout = ImageLayout.Center;
            this.Drapeau.Dock = DockStyle.Fill;
            this.Drapeau.Location = new Point(355, 3);
            this.Drapeau.Name = "Drapeau";
            this.Drapeau.Size = new Size(34, 34);
            this.Drapeau.TabIndex = 10;
            this.Drapeau.TabStop = false;
            this.Drapeau.MouseClick += new MouseEventHandler(this.Drapeau_Click);
            //
            // ErrorLabel
            //
            this.ErrorLabel.AutoSize = true;
            this.NorlevioTableInterne.SetColumnSpan(this.ErrorLabel, 5);
            this.ErrorLabel.Dock = DockStyle.Fill;
            this.ErrorLabel.ForeColor = Color.Red;
            this.ErrorLabel.Location = new Point(43, 285);
            this.ErrorLabel.Name = "ErrorLabel";
            this.ErrorLabel.Size = new Size(306, 26);
            this.ErrorLabel.TabIndex = 7;
            this.ErrorLabel.Text = "NorleVio_Identification_Wrong";
            this.ErrorLabel.TextAlign = ContentAlignment.MiddleCenter;
            //
            // DrapeauContextMenu
            //
            this.DrapeauContextMenu.Items.AddRange(new ToolStripItem[] {
                this.MenuItemFrancais,
                this.MenuItemEnglish,
                this.MenuItemItalian,
                this.MenuItemAllemand,
                this.MenuItemSpanish,
                this.MenuItemCatalan});
            this.DrapeauContextMenu.Name = "DrapeauContextMenu";
            this.DrapeauContextMenu.Size = new Size(134, 92);
            //
            // MenuItemFrancais
            //
            this.MenuItemFrancais.AccessibleDescription = "france";
            this.MenuItemFrancais.AccessibleName = "fr";
            this.MenuItemFrancais.Image = Resources.drapeau_france;
            this.MenuItemFrancais.ImageScaling = ToolStripItemImageScaling.None;
            this.MenuItemFrancais.Name = "MenuItemFrancais";
            this.MenuItemFrancais.Size = new Size(133, 22);
            this.MenuItemFrancais.Text = "Français";
            this.MenuItemFrancais.Click += new EventHandler(this.MenuItemDrapeau_Click);
            //
            // MenuItemEnglish
            //
            this.MenuItemEnglish.AccessibleDescription = "usa";
            this.MenuItemEnglish.AccessibleName = "en";
            this.MenuItemEnglish.Image = Resources.drapeau_us_uk;
            this.MenuItemEnglish.ImageScaling = ToolStripItemImageScaling.None;
            this.MenuItemEnglish.Name = "MenuItemEnglish";
            this.MenuItemEnglish.Size = new Size(133, 22);
            this.MenuItemEnglish.Text = "English";
            this.MenuItemEnglish.Click += new EventHandler(this.MenuItemDrapeau_Click);
            //
            // MenuItemItalian
            //
            this.MenuItemItalian.AccessibleDescription = "italie";
            this.MenuItemItalian.AccessibleName = "it";
            this.MenuItemItalian.Image = Resources.drapeau_italie;
            this.MenuItemItalian.ImageScaling = ToolStripItemImageScaling.None;
            this.MenuItemItalian.Name = "MenuItemItalian";
            this.MenuItemItalian.Size = new Size(133, 22);
            this.MenuItemItalian.Text = "Italiano";
            this.MenuItemItalian.Click += new EventHandler(this.MenuItemDrapeau_Click);
            //
            // MenuItemAllemand
            //
            this.MenuItemAllemand.AccessibleDescription = "allemagne";
            this.MenuItemAllemand.AccessibleName = "de";
            this.MenuItemAllemand.Image = Resources.drapeau_allemand;
            this.MenuItemAllemand.ImageScaling = ToolStripItemImageScaling.None;
            this.MenuItemAllemand.Name = "MenuItemAllemand";
            this.MenuItemAllemand.Size = new Size(133, 22);
            this.MenuItemAllemand.Text = "Allemand";
            this.MenuItemAllemand.Click += new EventHandler(this.MenuItemDrapeau_Click);
            //
            // MenuItemSpanish
            //
            this.MenuItemSpanish.AccessibleDescription = "espagne";
            this.MenuItemSpanish.AccessibleName = "es";
            this.MenuItemSpanish.Image = Resources.drapeau_espagnol;
            this.MenuItemSpanish.ImageScaling = ToolStripItemImageScaling.None;
            this.MenuItemSpanish.Name = "MenuItemSpanish";
            this.MenuItemSpanish.Size = new Size(133, 22);
            this.MenuItemSpanish.Text = "Spanish";
            this.MenuItemSpanish.Click += new EventHandler(this.MenuItemDrapeau_Click);
            //
            // MenuItemCatalan
            //
            this.MenuItemCatalan.AccessibleDescription = "catalan";
            this.MenuItemCatalan.AccessibleName = "ca";
            this.MenuItemCatalan.Image = Resources.drapeau_catalan;
            this.MenuItemCatalan.ImageScaling = ToolStripItemImageScaling.None;
            this.MenuItemCatalan.Name = "MenuItemCatalan";
            this.MenuItemCatalan.Size = new Size(133, 22);
            this.MenuItemCatalan.Text = "Catalan";
            this.MenuItemCatalan.Click += new EventHandler(this.MenuItemDrapeau_Click);
            //
            // NorlevioTableExterne
            //
            this.NorlevioTableExterne.ColumnCount = 3;
            this.NorlevioTableExterne.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.NorlevioTableExterne.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 400F));
            this.NorlevioTableExterne.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.NorlevioTableExterne.Controls.Add(this.NorlevioTableInterne, 1, 1);
            this.NorlevioTableExterne.Dock = DockStyle.Fill;
            this.NorlevioTableExterne.Location = new Point(0, 0);
            this.NorlevioTableExterne.Name = "NorlevioTableExterne";
            this.NorlevioTableExterne.RowCount = 3;
            this.NorlevioTableExterne.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.NorlevioTableExterne.RowStyles.Add(new RowStyle(SizeType.Absolute, 365F));
            this.NorlevioTableExterne.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.NorlevioTableExterne.Size = new Size(612, 518);
            this.NorlevioTableExterne.TabIndex = 1;
            //
            // NorlevioLoginIn
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.NorlevioTableExterne);
            this.Name = "NorlevioLoginIn";
            this.Size = new Size(612, 518);
            this.Load += new EventHandler(this.NorlevioLoginIn_Load);
            this.NorlevioTableInterne.ResumeLayout(false);
            this.NorlevioTableInterne.PerformLayout();
            ((ISupportInitialize)(this.Drapeau)).EndInit();
            this.DrapeauContextMenu.ResumeLayout(false);
            this.NorlevioTableExterne.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
