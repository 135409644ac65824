/*
 * These tests drive the NorleVio WinForms views by calling their private click handlers and
 * reading their private controls through the Ui helpers. They then check both what the controls
 * show and what was written to config.ini under the fixture root. Opening the form and signing in
 * or out go through the SignInTests helpers. Tests that change saved state (language, proxy, the
 * install path, environment variables, config.ini text, remembered credentials) put it back in a
 * finally block, so later tests in the shared collection start from French, no proxy and no
 * remembered user.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;
using NorleVio.Controls;
using Xunit;

namespace NorleVio.Tests
{
    /// <summary>
    /// Putting the class in the "app" collection gives it the shared AppFixture, and xUnit keeps
    /// tests within one collection from running in parallel, which matters because they all read
    /// and write the same config.ini.
    /// </summary>
    [Collection("app")]
    public class ViewTests
    {
        /// <summary>
        /// Supplies Root, the folder that holds the config.ini these tests inspect.
        /// </summary>
        private readonly AppFixture _app;

        public ViewTests(AppFixture app)
        {
            _app = app;
        }

        /// <summary>
        /// The file is read from disk again on each access, in iso-8859-15, so assertions see what
        /// the app actually saved rather than any value it holds in memory.
        /// </summary>
        private string ConfigIni => File.ReadAllText(Path.Combine(_app.Root, "config.ini"), Encoding.GetEncoding("iso-8859-15"));

        [Fact]
        public void FlagMenuSwitchesTextsOfBothViewsAndIsKept()
        {
            using (var form = SignInTests.ShowForm())
            {
                var login = SignInTests.LoginView(form);
                try
                {
                    // The handler is called with the English item as sender, so it chooses the
                    // language from that sender. The checks then cover the saved Lang key, the
                    // form title, the login label and a column header on the signed-in transfers
                    // grid, which is not on screen.
                    Ui.Call(login, "MenuItemDrapeau_Click", Ui.Field<ToolStripMenuItem>(login, "MenuItemEnglish"), System.EventArgs.Empty);
                    Assert.Contains("\"Lang\"=\"en\"", ConfigIni);
                    Assert.StartsWith("NorleVio Agent", form.Text);
                    Assert.Equal("Password", Ui.Field<Label>(login, "MotDePasseLabel").Text);
                    var loggedIn = Ui.Field<NorlevioLoggedIn>(form, "NorlevioLoggedIn");
                    Assert.Equal("File name", Ui.Field<DataGridView>(Ui.Field<NorlevioTransferts>(loggedIn, "NorlevioTransferts"), "NorlevioDataGridView").Columns[0].HeaderText);
                }
                finally
                {
                    // Switching back to French in finally keeps later tests on French texts even
                    // when an assertion above fails.
                    Ui.Call(login, "MenuItemDrapeau_Click", Ui.Field<ToolStripMenuItem>(login, "MenuItemFrancais"), System.EventArgs.Empty);
                }
                // Confirms the switch back relabels the login view.
                Assert.Equal("Mot de passe", Ui.Field<Label>(login, "MotDePasseLabel").Text);
            }
        }

        [Fact]
        public void SettingsPanelSavesManualProxyForTheServerClientAndCancels()
        {
            // The same port is typed into the box and expected in config.ini and in the proxy URI.
            int proxyPort = 3128;
            using (var form = SignInTests.ShowForm())
            {
                var loggedOut = Ui.Field<NorlevioLoggedOut>(form, "NorlevioLoggedOut");
                var login = loggedOut.NorlevioLoginIn;
                var settings = Ui.Field<NorlevioLoginSettings>(loggedOut, "NorlevioLoginSettings");
                try
                {
                    // The settings button replaces the login view with the settings panel, and a
                    // non-null Parent shows which view is currently attached.
                    Ui.Call(login, "BoutonSettings_Click", login, System.EventArgs.Empty);
                    Assert.NotNull(settings.Parent);
                    Ui.Field<RadioButton>(settings, "ModeProxyRadioButton").Checked = true;
                    // Choosing manual proxy mode must enable the server box before text can be
                    // entered.
                    Assert.True(Ui.Field<TextBox>(settings, "ProxyServerTextBox").Enabled);
                    Ui.Field<TextBox>(settings, "ProxyServerTextBox").Text = "127.0.0.1";
                    Ui.Field<TextBox>(settings, "ProxyPortTextBox").Text = proxyPort.ToString();
                    // OK saves the settings and returns to the login view, which a non-null
                    // login.Parent confirms.
                    Ui.Call(settings, "BoutonOK_Click", settings, System.EventArgs.Empty);
                    Assert.NotNull(login.Parent);
                    Assert.Contains("\"ProxyEnable\"=\"True\"", ConfigIni);
                    Assert.Contains("\"ProxyPort\"=\"" + proxyPort + "\"", ConfigIni);

                    Assert.Equal(new System.Uri("http://127.0.0.1:" + proxyPort + "/"), AppComponents.ConfigMgr.WebProxy.Address);

                    // Cancel keeps what is saved.
                    Ui.Call(login, "BoutonSettings_Click", login, System.EventArgs.Empty);
                    Ui.Field<RadioButton>(settings, "ModeNoProxyRadioButton").Checked = true;
                    Ui.Call(settings, "BoutonAnnuler_Click", settings, System.EventArgs.Empty);
                    Assert.NotNull(login.Parent);
                    Assert.Contains("\"ProxyEnable\"=\"True\"", ConfigIni);

                    // Empty server and port boxes are saved too: port 0 and no proxy address, also
                    // once read back as a start does.
                    Ui.Call(login, "BoutonSettings_Click", login, System.EventArgs.Empty);
                    Ui.Field<RadioButton>(settings, "ModeProxyRadioButton").Checked = true;
                    Ui.Field<TextBox>(settings, "ProxyServerTextBox").Text = "";
                    Ui.Field<TextBox>(settings, "ProxyPortTextBox").Text = "";
                    Ui.Call(settings, "BoutonOK_Click", settings, System.EventArgs.Empty);
                    Assert.NotNull(login.Parent);
                    Assert.Contains("\"ProxyPort\"=\"0\"", ConfigIni);
                    Assert.Null(AppComponents.ConfigMgr.WebProxy.Address);
                    AppComponents.ConfigMgr.LoadProxyConfigFromSettings();
                    Assert.Null(AppComponents.ConfigMgr.WebProxy.Address);
                }
                finally
                {
                    // Cleanup reopens the panel, picks no proxy and saves with OK, because Cancel
                    // would keep the manual proxy on disk.
                    Ui.Call(login, "BoutonSettings_Click", login, System.EventArgs.Empty);
                    Ui.Field<RadioButton>(settings, "ModeNoProxyRadioButton").Checked = true;
                    Ui.Call(settings, "BoutonOK_Click", settings, System.EventArgs.Empty);
                }
                Assert.Contains("\"ProxyEnable\"=\"False\"", ConfigIni);
                // With the proxy off again, the server client still answers for alice, and the
                // expected result is 0.
                Assert.Equal(0, AppComponents.Server.ListUserArchives("alice@example.com", "alice-pass").Result);
            }
        }

        [Fact]
        public void ItalianListGoesPastAFrenchLineWithoutSeparator()
        {
            // The current install path is kept so that it can be restored; the language files go
            // under the fixture root.
            string installDir = AppComponents.ConfigMgr.InstallDirPath, dir = Path.Combine(_app.Root, "lang-it");
            Directory.CreateDirectory(dir);
            // The French file has a comment line and two entries, while the Italian file
            // translates only the first of them.
            File.WriteAllLines(Path.Combine(dir, "NorleVio.lang.fr"), new[] { "# commentaire", "Oui|Oui", "Non|Non" });
            File.WriteAllLines(Path.Combine(dir, "NorleVio.lang.it"), new[] { "Oui|Si" });
            // PrepareIT_INTL reads its files from InstallDirPath, so the path points at the test
            // folder only for that call and is reset even if the call throws.
            AppComponents.ConfigMgr.InstallDirPath = dir;
            try { new Infrastructure.I18n.FlatFileLanguageProvider().PrepareIT_INTL(); }
            finally { AppComponents.ConfigMgr.InstallDirPath = installDir; }
            // The expected it.txt keeps the translated entry as is, writes a placeholder for the
            // untranslated "Non", and leaves out the comment line.
            Assert.Equal(new[] { "Oui|Si", "Non | Italien. Non" }, File.ReadAllLines(Path.Combine(dir, "it.txt")));
        }

        [Fact]
        public void SystemProxyListEndingWithASemicolonIsRead()
        {
            string old = System.Environment.GetEnvironmentVariable("https_proxy");
            // The value ends with a semicolon, and the test expects the helper to come back with a
            // proxy whose Address is null. The old value is restored afterwards, and a null old
            // value removes the variable.
            System.Environment.SetEnvironmentVariable("https_proxy", "http=127.0.0.1:3128;");
            try { Assert.Null(Helpers.ProxyHelper.GetProxyFromIE().Address); }
            finally { System.Environment.SetEnvironmentVariable("https_proxy", old); }
        }

        [Fact]
        public void ConfigIniWithLeadingCommentKeepsItsSections()
        {
            string ini = Path.Combine(_app.Root, "config.ini"), original = ConfigIni;
            // A comment line is put in front of the real file, and an extra section with one key
            // is appended after it.
            File.WriteAllText(ini, "# commentaire\r\n" + original + "\r\n[NorleVio\\Settings\\extra]\r\n\"a\"=\"b\"\r\n", Encoding.GetEncoding("iso-8859-15"));
            try
            {
                using (var root = AppComponents.SettingsProvider.OpenRootSection())
                {
                    // The comment line must not be read as a section name, a section missing from
                    // the file must report Exists false, and the appended section must be found.
                    Assert.DoesNotContain(root.GetSubSectionNames(), name => name.StartsWith("#"));
                    Assert.False(root.OpenSubSection("absent", false).Exists);
                    Assert.True(root.OpenSubSection("extra", false).Exists);
                }
            }
            finally { File.WriteAllText(ini, original, Encoding.GetEncoding("iso-8859-15")); }
        }

        [Fact]
        public void RightButtonsSwapFoldersAndTransfersViews()
        {
            using (var form = SignInTests.ShowForm())
            {
                Assert.True(SignInTests.SignIn(form, "alice@example.com", "alice-pass"));
                var loggedIn = Ui.Field<NorlevioLoggedIn>(form, "NorlevioLoggedIn");
                // Sign-in work finishes after SignIn returns, so the test waits until the wait
                // cursor is gone before pressing buttons.
                Assert.True(Ui.WaitFor(() => loggedIn.Cursor != Cursors.WaitCursor));
                var sources = Ui.Field<NorlevioSources>(loggedIn, "NorlevioSources");
                var transfers = Ui.Field<NorlevioTransferts>(loggedIn, "NorlevioTransferts");
                // The settings button attaches the sources view and detaches the transfers view;
                // the upload button then does the reverse and shows the trash button.
                Ui.Call(loggedIn, "BoutonDroitSettings_Click", loggedIn, System.EventArgs.Empty);
                Assert.NotNull(sources.Parent);
                Assert.Null(transfers.Parent);
                Ui.Call(loggedIn, "BoutonDroitUpload_Click", loggedIn, System.EventArgs.Empty);
                Assert.NotNull(transfers.Parent);
                Assert.Null(sources.Parent);
                Assert.True(Ui.Field<Button>(loggedIn, "BoutonGaucheTrash").Visible);
                SignInTests.SignOut(form);
            }
        }

        [Fact]
        public void RememberedCredentialsOpenStraightOnTheSignedInView()
        {
            using (var form = SignInTests.ShowForm())
            {
                // With remember set, the credentials are saved to config.ini, and signing out
                // afterwards leaves them there.
                Assert.True(SignInTests.SignIn(form, "alice@example.com", "alice-pass", remember: true));
                SignInTests.SignOut(form);
            }
            try
            {
                // A new start reads them back from config.ini.
                AppComponents.ConfigMgr.LoadFromSettings();
                Assert.Equal("alice-pass", AppComponents.ConfigMgr.CurrentUserPassword);
                // A new form built after LoadFromSettings should open straight on the signed-in
                // view without going through the login.
                using (var form = new Forms.NorlevioForm())
                {
                    form.Show();
                    Assert.NotNull(Ui.Field<NorlevioLoggedIn>(form, "NorlevioLoggedIn").Parent);
                    SignInTests.SignOut(form);
                }
            }
            finally
            {
                // Clearing the flag and saving again stops later forms from opening already signed
                // in.
                AppComponents.ConfigMgr.CurrentUserShouldBeRemembered = false;
                AppComponents.ConfigMgr.SaveUserIdsToSettings();
            }
        }
    }
}
