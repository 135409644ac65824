using System.IO;
using System.Text;
using System.Windows.Forms;
using NorleVio.Controls;
using Xunit;

namespace NorleVio.Tests
{
    [Collection("app")]
    public class ViewTests
    {
        private readonly AppFixture _app;

        public ViewTests(AppFixture app)
        {
            _app = app;
        }

        private string ConfigIni => File.ReadAllText(Path.Combine(_app.Root, "config.ini"), Encoding.GetEncoding("iso-8859-15"));

        [Fact]
        public void FlagMenuSwitchesTextsOfBothViewsAndIsKept()
        {
            using (var form = SignInTests.ShowForm())
            {
                var login = SignInTests.LoginView(form);
                try
                {
                    Ui.Call(login, "MenuItemDrapeau_Click", Ui.Field<ToolStripMenuItem>(login, "MenuItemEnglish"), System.EventArgs.Empty);
                    Assert.Contains("\"Lang\"=\"en\"", ConfigIni);
                    Assert.StartsWith("NorleVio Agent", form.Text);
                    Assert.Equal("Password", Ui.Field<Label>(login, "MotDePasseLabel").Text);
                    var loggedIn = Ui.Field<NorlevioLoggedIn>(form, "NorlevioLoggedIn");
                    Assert.Equal("File name", Ui.Field<DataGridView>(Ui.Field<NorlevioTransferts>(loggedIn, "NorlevioTransferts"), "NorlevioDataGridView").Columns[0].HeaderText);
                }
                finally
                {
                    Ui.Call(login, "MenuItemDrapeau_Click", Ui.Field<ToolStripMenuItem>(login, "MenuItemFrancais"), System.EventArgs.Empty);
                }
                Assert.Equal("Mot de passe", Ui.Field<Label>(login, "MotDePasseLabel").Text);
            }
        }

        [Fact]
        public void SettingsPanelSavesManualProxyForTheServerClientAndCancels()
        {
            int proxyPort = 3128;
            using (var form = SignInTests.ShowForm())
            {
                var loggedOut = Ui.Field<NorlevioLoggedOut>(form, "NorlevioLoggedOut");
                var login = loggedOut.NorlevioLoginIn;
                var settings = Ui.Field<NorlevioLoginSettings>(loggedOut, "NorlevioLoginSettings");
                try
                {
                    Ui.Call(login, "BoutonSettings_Click", login, System.EventArgs.Empty);
                    Assert.NotNull(settings.Parent);
                    Ui.Field<RadioButton>(settings, "ModeProxyRadioButton").Checked = true;
                    Assert.True(Ui.Field<TextBox>(settings, "ProxyServerTextBox").Enabled);
                    Ui.Field<TextBox>(settings, "ProxyServerTextBox").Text = "127.0.0.1";
                    Ui.Field<TextBox>(settings, "ProxyPortTextBox").Text = proxyPort.ToString();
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
                }
                finally
                {
                    Ui.Call(login, "BoutonSettings_Click", login, System.EventArgs.Empty);
                    Ui.Field<RadioButton>(settings, "ModeNoProxyRadioButton").Checked = true;
                    Ui.Call(settings, "BoutonOK_Click", settings, System.EventArgs.Empty);
                }
                Assert.Contains("\"ProxyEnable\"=\"False\"", ConfigIni);
                Assert.Equal(0, AppComponents.Server.ListUserArchives("alice@example.com", "alice-pass").Result);
            }
        }

        [Fact]
        public void SettingsPanelSavesWithAnEmptyPortOrServerBox()
        {
            using (var form = SignInTests.ShowForm())
            {
                var loggedOut = Ui.Field<NorlevioLoggedOut>(form, "NorlevioLoggedOut");
                var login = loggedOut.NorlevioLoginIn;
                var settings = Ui.Field<NorlevioLoginSettings>(loggedOut, "NorlevioLoginSettings");
                try
                {
                    // No proxy, its (disabled) port box empty.
                    Ui.Call(login, "BoutonSettings_Click", login, System.EventArgs.Empty);
                    Ui.Field<RadioButton>(settings, "ModeNoProxyRadioButton").Checked = true;
                    Ui.Field<TextBox>(settings, "ProxyPortTextBox").Text = "";
                    Ui.Call(settings, "BoutonOK_Click", settings, System.EventArgs.Empty);
                    Assert.NotNull(login.Parent);
                    Assert.Contains("\"ProxyPort\"=\"0\"", ConfigIni);

                    // Manual proxy, its server box empty: saved, and no proxy address is used.
                    Ui.Call(login, "BoutonSettings_Click", login, System.EventArgs.Empty);
                    Ui.Field<RadioButton>(settings, "ModeProxyRadioButton").Checked = true;
                    Ui.Field<TextBox>(settings, "ProxyServerTextBox").Text = "";
                    Ui.Field<TextBox>(settings, "ProxyPortTextBox").Text = "3128";
                    Ui.Call(settings, "BoutonOK_Click", settings, System.EventArgs.Empty);
                    Assert.NotNull(login.Parent);
                    Assert.Contains("\"ProxyEnable\"=\"True\"", ConfigIni);
                    Assert.Null(AppComponents.ConfigMgr.WebProxy.Address);
                    // Read back as a start does.
                    AppComponents.ConfigMgr.LoadProxyConfigFromSettings();
                    Assert.Null(AppComponents.ConfigMgr.WebProxy.Address);
                }
                finally
                {
                    Ui.Call(login, "BoutonSettings_Click", login, System.EventArgs.Empty);
                    Ui.Field<RadioButton>(settings, "ModeNoProxyRadioButton").Checked = true;
                    Ui.Call(settings, "BoutonOK_Click", settings, System.EventArgs.Empty);
                }
                Assert.Contains("\"ProxyEnable\"=\"False\"", ConfigIni);
            }
        }

        [Fact]
        public void RightButtonsSwapFoldersAndTransfersViews()
        {
            using (var form = SignInTests.ShowForm())
            {
                Assert.True(SignInTests.SignIn(form, "alice@example.com", "alice-pass"));
                var loggedIn = Ui.Field<NorlevioLoggedIn>(form, "NorlevioLoggedIn");
                Assert.True(Ui.WaitFor(() => loggedIn.Cursor != Cursors.WaitCursor));
                var sources = Ui.Field<NorlevioSources>(loggedIn, "NorlevioSources");
                var transfers = Ui.Field<NorlevioTransferts>(loggedIn, "NorlevioTransferts");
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
                Assert.True(SignInTests.SignIn(form, "alice@example.com", "alice-pass", remember: true));
                SignInTests.SignOut(form);
            }
            try
            {
                // A new start reads them back from config.ini.
                AppComponents.ConfigMgr.LoadFromSettings();
                Assert.Equal("alice-pass", AppComponents.ConfigMgr.CurrentUserPassword);
                using (var form = new Forms.NorlevioForm())
                {
                    form.Show();
                    Assert.NotNull(Ui.Field<NorlevioLoggedIn>(form, "NorlevioLoggedIn").Parent);
                    SignInTests.SignOut(form);
                }
            }
            finally
            {
                AppComponents.ConfigMgr.CurrentUserShouldBeRemembered = false;
                AppComponents.ConfigMgr.SaveUserIdsToSettings();
            }
        }
    }
}
