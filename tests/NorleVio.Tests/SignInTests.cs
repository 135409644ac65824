/*
 * Drives the sign-in window through its own handlers. ShowForm opens a form with the saved user
 * and password blanked. SignIn fills the login control and calls its connect click handler, then
 * reads success as the signed-in control having a parent. SignOut waits for the signed-in control
 * to leave the wait cursor before calling its log-out handler. The other test classes reuse these
 * helpers; the tests here check one full sign-in and sign-out round trip and three different
 * refusal messages.
 */
using System.Windows.Forms;
using NorleVio.Controls;
using NorleVio.Forms;
using Xunit;

namespace NorleVio.Tests
{
    [Collection("app")]
    public class SignInTests
    {
        private readonly AppFixture _app;

        public SignInTests(AppFixture app)
        {
            _app = app;
        }

        /// <summary>Opens the window as a start with no saved credentials does.</summary>
        internal static NorlevioForm ShowForm()
        {
            // Both saved values are blanked before the form is built, so it opens on the
            // signed-out view, which the first test asserts.
            AppComponents.ConfigMgr.CurrentUser = "";
            AppComponents.ConfigMgr.CurrentUserPassword = "";
            var form = new NorlevioForm();
            form.Show();
            // Lets the form handle the messages queued by Show before callers inspect its
            // controls.
            Application.DoEvents();
            return form;
        }

        internal static NorlevioLoginIn LoginView(NorlevioForm form)
        {
            return Ui.Field<NorlevioLoggedOut>(form, "NorlevioLoggedOut").NorlevioLoginIn;
        }

        internal static bool SignIn(NorlevioForm form, string user, string password, bool remember = false)
        {
            var login = LoginView(form);
            login.User = user;
            login.Password = password;
            login.MustRememberCredentials = remember;
            Ui.Call(login, "BoutonConnexion_Click", login, System.EventArgs.Empty);
            // A refused sign-in leaves the signed-in control detached from the form, so this
            // returns false.
            return Ui.Field<NorlevioLoggedIn>(form, "NorlevioLoggedIn").Parent != null;
        }

        internal static void SignOut(NorlevioForm form)
        {
            var loggedIn = Ui.Field<NorlevioLoggedIn>(form, "NorlevioLoggedIn");
            // TransferTests waits for this same cursor condition after a sign-in, so log-out is
            // only requested once that work has finished.
            Ui.WaitFor(() => loggedIn.Cursor != Cursors.WaitCursor);
            Ui.Call(loggedIn, "BoutonDroitLogOut_Click", loggedIn, System.EventArgs.Empty);
        }

        [Fact]
        public void StartShowsSignInThenSignedInViewWithArchives()
        {
            using (var form = ShowForm())
            {
                Assert.NotNull(Ui.Field<NorlevioLoggedOut>(form, "NorlevioLoggedOut").Parent);
                Assert.True(SignIn(form, "alice@example.com", "alice-pass"));
                Assert.True(Ui.WaitFor(() => AppComponents.ArchivesMgr.IsLoaded));
                Assert.Contains(AppComponents.ArchivesMgr.Archives, a => a.Name == "Archive Alpha" && a.Collections.ContainsKey("10"));
                SignOut(form);
                Assert.NotNull(Ui.Field<NorlevioLoggedOut>(form, "NorlevioLoggedOut").Parent);
                // After sign-out the login view still holds the user name that was typed in.
                Assert.Equal("alice@example.com", LoginView(form).User);
            }
        }

        [Fact]
        public void RefusedSignInShowsItsOwnMessage()
        {
            using (var form = ShowForm())
            {
                var error = Ui.Field<Label>(LoginView(form), "ErrorLabel");
                Assert.False(SignIn(form, "alice@example.com", "wrong"));
                Assert.Equal(AppComponents.I18N.GetString("NorleVio_Identification_Wrong"), error.Text);
                // A second account with the correct password gets the blocked-account message, not
                // the wrong-credentials one, so each refusal has its own text.
                Assert.False(SignIn(form, "bob@example.com", "bob-pass"));
                Assert.Equal(AppComponents.I18N.GetString("NorleVio_Account_Blocked"), error.Text);
                // With the fixture's server stopped, even correct credentials give the unavailable
                // message; finally restarts the server so later tests in the shared collection
                // still have one.
                _app.StopServer();
                try
                {
                    Assert.False(SignIn(form, "alice@example.com", "alice-pass"));
                    Assert.Equal(AppComponents.I18N.GetString("NorleVio_Connecting_Unavailable"), error.Text);
                }
                finally
                {
                    _app.StartServer();
                }
            }
        }
    }
}
