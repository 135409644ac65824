/*
 * Checks the program's start modes and background behaviour: the tray opening, hiding and closing
 * the window; a /no-interface start uploading a watched folder; the hand-over between an
 * /invisible copy and later launches; the update check with its MD5 test; and the activity icons
 * while transfers run. The tray and icon tests build an AppContext in this process and unhook it
 * with Release afterwards. The start-mode tests copy the program into a fresh folder with
 * StartFolder, launch it with mono through Start, and read its dated logs through Log. Each test
 * restores shared settings, server files and agents in a finally block, because the classes share
 * one fixture collection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NorleVio.Forms;
using NorleVio.Helpers;
using NorleVio.Infrastructure.Logging;
using NorleVio.Infrastructure.Web;
using Xunit;

namespace NorleVio.Tests
{
    /// <summary>
    /// Jobs 17 to 20 and 22: the tray, the /no-interface and /invisible starts with the hand-over
    /// from a second launch, the update check and the activity icons. The start modes run
    /// NorleVio.exe as a separate program from a folder of its own (its config.ini, data and
    /// TMPDIR, so its single-instance channel is not the one this test process holds).
    /// </summary>
    [Collection("app")]
    public class StartModeTests
    {
        private readonly AppFixture _app;

        public StartModeTests(AppFixture app)
        {
            _app = app;
        }

        /// <summary>
        /// Path of today's balloon log. Tests count its lines before acting and then compare only
        /// the lines added after that count.
        /// </summary>
        private static string Balloons => Path.Combine(AppComponents.ConfigMgr.ToolTipDirPath, "tool_tip_log_messages" + DateTime.Today.ToString("yyyy-MM-dd") + ".txt");

        /// <summary>
        /// A missing file counts as no lines, so a count taken before the day's first balloon is
        /// zero.
        /// </summary>
        private static string[] Lines(string path) => File.Exists(path) ? File.ReadAllLines(path) : new string[0];

        /// <summary>A log file of a program (this one or a started one) written under its data folder.</summary>
        private static string Log(string dataDir, int pid, LogDomain domain)
        {
            // The file name joins the date, process id and domain, so each started program writes
            // its own file. A missing file gives an empty string, which assertions read as nothing
            // logged.
            var path = Path.Combine(dataDir, "NorleVioAgent/logs/Debug", DateTime.Now.ToString("yyyy-MM-dd") + "_" + pid + "_" + domain + ".log");
            if (!File.Exists(path))
                return "";
            // FileShare.ReadWrite allows the file to be read while the program that owns it still
            // has it open for writing.
            using (var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd();
        }

        /// <summary>
        /// A copy of the program (config.ini is read beside the exe) whose config.ini points at the
        /// stand-in server.
        /// </summary>
        private string StartFolder(string settings = "")
        {
            // An eight-character Guid prefix keeps the start folders of separate tests apart under
            // the fixture root.
            var folder = Path.Combine(_app.Root, "start-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(Path.Combine(folder, "tmp"));
            // Every built file except config.ini is copied, so the copy reads only the config
            // written just below.
            foreach (var file in Directory.GetFiles(_app.OutDir).Where(f => Path.GetFileName(f) != "config.ini"))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            // The settings put the copy's data folder inside its own folder and point its archives
            // and update addresses at the fixture's port. Extra settings, such as a watch section,
            // are appended last.
            File.WriteAllText(Path.Combine(folder, "config.ini"),
                "[NorleVio\\Settings]\r\n" +
                "\"Install_Path\"=\".\"\r\n" +
                "\"DataDir\"=\"" + Path.Combine(folder, "data") + "\"\r\n" +
                "\"Url_Archives\"=\"http://127.0.0.1:" + _app.Port + "/archives.php\"\r\n" +
                "\"Url_Update\"=\"http://127.0.0.1:" + _app.Port + "/version.php\"\r\n" +
                "\"MaxDebugLevel\"=\"3\"\r\n" + settings);
            return folder;
        }

        /// <summary>mono NorleVio.exe [flag], as start.sh runs it, from that folder.</summary>
        private Process Start(string folder, string flag, string user = null)
        {
            // The working directory is the copy, so the exe and the config.ini beside it are taken
            // from that folder.
            var info = new ProcessStartInfo("mono", "NorleVio.exe " + flag)
            {
                WorkingDirectory = folder,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            // The optional USER override makes a launch belong to another user, which the
            // hand-over test relies on.
            info.EnvironmentVariables["TMPDIR"] = Path.Combine(folder, "tmp");
            if (user != null)
                info.EnvironmentVariables["USER"] = user;
            var process = Process.Start(info);
            // Both redirected streams are drained asynchronously into empty handlers, so a full
            // output pipe cannot stall the started program.
            process.OutputDataReceived += (s, e) => { };
            process.ErrorDataReceived += (s, e) => { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            return process;
        }

        private static void End(Process process)
        {
            // A null or already ended process is left alone, so finally blocks can call this for
            // launches that never happened.
            if (process != null && !process.HasExited)
            {
                process.Kill();
                process.WaitForExit();
            }
        }

        /// <summary>Unhooks a context made by a test from the managers and removes its tray icon.</summary>
        private static void Release(AppContext context)
        {
            // Each handler is rebuilt by name on this context instance. Delegates with the same
            // target and method compare equal, so these removals match handlers attached that way.
            var message = (EventHandler<EventArgs>)Delegate.CreateDelegate(typeof(EventHandler<EventArgs>), context, "OnMessageToDisplay");
            AppComponents.Server.WarningConnexionUnAvailable -= (EventHandler<EventArgs>)Delegate.CreateDelegate(typeof(EventHandler<EventArgs>), context, "OnConnexionUnAvailable");
            AppComponents.FileSourcesMgr.WarningSourceError -= message;
            AppComponents.FileSourcesMgr.WarningScanningSourceError -= message;
            AppComponents.TransfersMgr.WarningTransfertError -= message;
            Application.ThreadExit -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), context, "OnThreadEnded");
            // The refresh timer and the tray icon are disposed so the context leaves no icon
            // behind for later tests.
            Ui.Field<Timer>(context, "_refreshIconTimer").Dispose();
            Ui.Field<NotifyIcon>(context, "_trayIcon").Dispose();
        }

        [Fact]
        public void TrayOpensAndHidesTheWindowWarnsOfRefusedCredentialsAndCloses()
        {
            AppComponents.ConfigMgr.CurrentUser = "";
            AppComponents.ConfigMgr.CurrentUserPassword = "";
            // The number of lines already in today's balloon log is kept, so only this test's
            // balloons are compared.
            var logged = Lines(Balloons).Length;
            AppComponents.StartAgents(true);
            // As Program.Main starts with no flag.
            var context = new AppContext(true, false);
            var form = Ui.Field<NorlevioForm>(context, "zForm");
            var captions = new List<string>();
            try
            {
                Assert.True(Ui.WaitFor(() => form.Visible));
                // What the window's close box sends.
                form.Close();
                Assert.True(Ui.WaitFor(() => !form.Visible));
                Ui.Call(context, "OnInterfaceBtnClicked", null, EventArgs.Empty);
                Assert.True(Ui.WaitFor(() => form.Visible));

                AppComponents.ConfigMgr.CurrentUser = "alice@example.com";
                AppComponents.ConfigMgr.CurrentUserPassword = "wrong";
                // A left click on the tray icon with a wrong saved password yields two balloons,
                // in order: the background title, then the wrong-credentials message.
                Ui.Call(context, "OnTrayIconClicked", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.Equal(new[] { "NorleVio_Title_NorleVioAgent_BackGround", "NorleVio_Identification_Wrong" }.Select(AppComponents.I18N.GetString), Lines(Balloons).Skip(logged));

                // "close" from the tray menu inside the program's loop, its confirmation answered OK.
                using (var click = new Timer { Interval = 100 })
                using (var answer = new Timer { Interval = 200 })
                using (var watchdog = new Timer { Interval = 60000 })
                {
                    // These timers run on the message loop that Application.Run starts below.
                    // click fires once, after 100 ms, to ask to close. answer checks every 200 ms
                    // and accepts each visible message box. watchdog ends the loop after a minute
                    // if closing never does.
                    click.Tick += (s, e) =>
                    {
                        click.Stop();
                        Ui.Call(context, "OnExitBtnClicked", null, EventArgs.Empty);
                    };
                    answer.Tick += (s, e) =>
                    {
                        foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
                        {
                            captions.Add(box.Text);
                            box.DialogResult = DialogResult.OK;
                        }
                    };
                    watchdog.Tick += (s, e) => Application.ExitThread();
                    click.Start();
                    answer.Start();
                    watchdog.Start();
                    // Returns when the context ends the thread, either through the confirmed close
                    // or through the watchdog.
                    Application.Run(context);
                }

                // Exactly one box must have been answered, and it must be the close confirmation.
                Assert.Equal(new[] { AppComponents.I18N.GetString("NorleVio_Close_Titre") }, captions);
                // A confirmed close stops all three agents, disposes the window and hides the tray
                // icon.
                Assert.False(AppComponents.FileSourcesMgr.IsRunning || AppComponents.TransfersMgr.IsRunning || AppComponents.StatusWatcher.IsRunning);
                Assert.True(form.IsDisposed);
                Assert.False(Ui.Field<NotifyIcon>(context, "_trayIcon").Visible);
            }
            finally
            {
                // Runs even when closing failed: credentials are blanked, agents stopped, the form
                // disposed and the context unhooked for the tests that follow.
                AppComponents.ConfigMgr.CurrentUser = "";
                AppComponents.ConfigMgr.CurrentUserPassword = "";
                AppComponents.StopAgents(true);
                form.Dispose();
                Release(context);
            }
        }

        [Fact]
        public void NoInterfaceStartUploadsTheCurrentUsersWatchedFolderWithNoWindow()
        {
            var archive = "http://127.0.0.1:" + _app.Port + "/archive1/";
            // The watched folder and its file share one Guid-based name, so the upload can be
            // found by that name alone.
            var watched = Path.Combine(_app.Root, "no-interface-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            var name = Path.GetFileName(watched) + ".txt";
            Directory.CreateDirectory(watched);
            File.WriteAllText(Path.Combine(watched, name), "sent with no window");
            // A folder alice watches, as the folder editor leaves it: a source on the server, its
            // Id in the folder's desktop.ini and a watch section beside her saved credentials.
            var sourceId = AppComponents.Server.EditFileSource("alice@example.com", "alice-pass", archive, "11", (int)FileSourceType.Watch, "Agent (" + watched + ")", "0").Source_Id;
            File.WriteAllText(Path.Combine(watched, "desktop.ini"), "[.ShellClassInfo]\r\nId_Source=" + sourceId + "\r\n");
            // The same encrypted password goes into the remembered credentials and the watch
            // section, so the copy can sign in and upload with no window.
            var password = SecurityHelper.Encrypt("alice-pass");
            var folder = StartFolder(
                "\"NorleVio_Transfert_Interactif_Remember_Me_Ids\"=\"True\"\r\n" +
                "\"NorleVio_Transfert_Interactif_User\"=\"alice@example.com\"\r\n" +
                "\"NorleVio_Transfert_Interactif_Crypted_Pass\"=\"" + password + "\"\r\n" +
                "[NorleVio\\Settings\\watch0]\r\n" +
                "\"Crypted_Pass\"=\"" + password + "\"\r\n\"Id_Base_Doc\"=\"11\"\r\n\"Repertoire\"=\"" + watched + "\"\r\n" +
                "\"Url_Client\"=\"" + archive + "\"\r\n\"User\"=\"alice@example.com\"\r\n\"User_Id\"=\"101\"\r\n\"Id_Source\"=\"" + sourceId + "\"\r\n");
            var uploads = Path.Combine(_app.ServerDir, "uploads");
            // Returns the upload folder that holds the file, or null while the server has none
            // yet.
            Func<string> upload = () => Directory.Exists(uploads) ? Directory.GetDirectories(uploads).FirstOrDefault(d => File.Exists(Path.Combine(d, name))) : null;
            var program = Start(folder, "/no-interface");
            try
            {
                // A minute is allowed for the separate program to start, scan and upload. On
                // timeout, the copy's transfers log becomes the failure message.
                Assert.True(Ui.WaitFor(() => upload() != null, 60000), Log(Path.Combine(folder, "data"), program.Id, LogDomain.Transfers));
                Assert.Equal("sent with no window", File.ReadAllText(Path.Combine(upload(), name)));
                // The watched file is gone once it has been sent.
                Assert.False(File.Exists(Path.Combine(watched, name)));
                // The interface log has no NorlevioForm_Load entry, which shows the window was
                // never loaded.
                Assert.DoesNotContain("NorlevioForm_Load", Log(Path.Combine(folder, "data"), program.Id, LogDomain.Interface));
            }
            finally
            {
                // End runs first so the copy has exited before its folders are deleted. The server
                // source and upload folder are removed even when an assertion failed.
                End(program);
                AppComponents.Server.DeleteFileSource("alice@example.com", "alice-pass", archive, "11", sourceId);
                if (upload() != null)
                    Directory.Delete(upload(), true);
                Directory.Delete(folder, true);
                Directory.Delete(watched, true);
            }
        }

        [Fact]
        public void InvisibleCopyShowsItsWindowForASecondLaunchAndAThirdIsToldItRuns()
        {
            var folder = StartFolder();
            var data = Path.Combine(folder, "data");
            Process first = Start(folder, "/invisible"), third = null, otherUser = null;
            try
            {
                // Each launch waits for its own main log, found by process id, to report that
                // initialization finished.
                Assert.True(Ui.WaitFor(() => Log(data, first.Id, LogDomain.Main).Contains("Initialization completed"), 30000), "first start");
                // Another user's launch is no second copy: it starts on its own.
                otherUser = Start(folder, "/invisible", "bob");
                Assert.True(Ui.WaitFor(() => Log(data, otherUser.Id, LogDomain.Main).Contains("Initialization completed"), 30000), "other user's start");
                // The other user's copy is ended before the second launch, so that launch meets
                // only the first copy.
                End(otherUser);
                var second = Start(folder, "");
                // The second launch hands over and exits with code 0. The first copy then loads
                // its window, seen in its interface log.
                Assert.True(second.WaitForExit(30000), "second launch");
                Assert.Equal(0, second.ExitCode);
                Assert.True(Ui.WaitFor(() => Log(data, first.Id, LogDomain.Interface).Contains("NorlevioForm_Load"), 30000), Log(data, first.Id, LogDomain.Main));

                // Beside a visible copy, a launch stays at the "already running" message: it does
                // not end, and never gets past the single-instance check to the settings that turn
                // its log on.
                third = Start(folder, "");
                // An exit within ten seconds or any main log text would fail the test.
                Assert.False(third.WaitForExit(10000));
                Assert.Equal("", Log(data, third.Id, LogDomain.Main));
                Assert.False(first.HasExited);
            }
            finally
            {
                // All processes are ended before the folder is deleted, since the folder holds
                // their exe and logs.
                End(third);
                End(otherUser);
                End(first);
                Directory.Delete(folder, true);
            }
        }

        /// <summary>The stand-in's own client, announcing its packages with a wrong MD5.</summary>
        private class WrongMd5Server : HttpNorleVioServer, INorleVioServer
        {
            /// <summary>
            /// new hides the base method. Because the class lists INorleVioServer again, calls made
            /// through that interface reach this version. It keeps the base reply and replaces only
            /// the announced hash, with a value the test expects the check to reject.
            /// </summary>
            public new webservices GetRecommendedVersion()
            {
                var reply = base.GetRecommendedVersion();
                reply.Version_Retour_MD5 = new string('0', 32);
                return reply;
            }
        }

        [Fact]
        public void UpdateCheckDownloadsANewerPackageChecksItsMd5AndStartsItsInstaller()
        {
            var data = Path.Combine(_app.ServerDir, "data.xml");
            var original = File.ReadAllText(data);
            var package = Path.Combine(_app.ServerDir, "packages", "Setup_NorleVio_v9.9.9.exe");
            // Downloads land in the temp folder under the package's file name, where the
            // assertions read them back.
            var downloaded = Path.Combine(AppComponents.ConfigMgr.TempDirPath, "Setup_NorleVio_v9.9.9.exe");
            var content = new byte[4096];
            // Random bytes mean the download must match this run's content byte for byte.
            new Random().NextBytes(content);
            Directory.CreateDirectory(Path.GetDirectoryName(package));
            File.WriteAllBytes(package, content);
            var server = AppComponents.Server;
            var level = AppComponents.ConfigMgr.MaxDebugLevel;
            // The debug level is set to Warning for this test so the update messages it looks for
            // can be read from the main log. The old value is restored in finally.
            AppComponents.ConfigMgr.MaxDebugLevel = (int)LogType.Warning;
            // The current log length is used as an offset; logged() returns only the text written
            // after it.
            var log = Log(AppComponents.ConfigMgr.AppDataDirPath, Process.GetCurrentProcess().Id, LogDomain.Main).Length;
            Func<string> logged = () => Log(AppComponents.ConfigMgr.AppDataDirPath, Process.GetCurrentProcess().Id, LogDomain.Main).Substring(log);
            try
            {
                // "OK": nothing is fetched.
                AppComponents.StatusWatcher.LookForAvailableUpgrade();
                Assert.False(File.Exists(downloaded));

                // Adding a 9.9.9 package entry to the server's data.xml announces a newer version.
                // The file's write time is set a minute ahead.
                File.WriteAllText(data, original.Replace("</server>", "<package version=\"9.9.9\" file=\"packages/Setup_NorleVio_v9.9.9.exe\" /></server>"));
                File.SetLastWriteTimeUtc(data, DateTime.UtcNow.AddMinutes(1));
                AppComponents.StatusWatcher.LookForAvailableUpgrade();
                // The package is downloaded and its bytes match. The attempt to run it is then
                // logged as failed.
                Assert.Equal(content, File.ReadAllBytes(downloaded));
                Assert.Contains("Unable to run installation package.", logged());

                File.Delete(downloaded);
                // Moving the offset past the first round keeps its messages out of the next
                // checks.
                log += logged().Length;
                // With the wrong hash the package is still downloaded, but it is rejected before
                // any attempt to run it.
                AppComponents.Server = new WrongMd5Server();
                AppComponents.StatusWatcher.LookForAvailableUpgrade();
                Assert.True(File.Exists(downloaded));
                Assert.Contains("Invalid installation package hash.", logged());
                Assert.DoesNotContain("Unable to run installation package.", logged());
            }
            finally
            {
                // Restores the server, the log level and data.xml, with a write time later than
                // the one set above, and removes both package copies.
                AppComponents.Server = server;
                AppComponents.ConfigMgr.MaxDebugLevel = level;
                File.WriteAllText(data, original);
                File.SetLastWriteTimeUtc(data, DateTime.UtcNow.AddMinutes(2));
                File.Delete(package);
                File.Delete(downloaded);
            }
        }

        [Fact]
        public void WindowAndTrayIconsTurnActiveWhileTransfersArePendingAndRunning()
        {
            // Out of the /invisible wait into /no-interface: a tray icon, no window, no reload.
            var context = new AppContext(false, true);
            var form = SignInTests.ShowForm();
            var file = Path.Combine(_app.Root, "pending-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".txt");
            TransferData transfer = null;
            // active and normal both need the context's icon and the window's icon to agree.
            Func<bool> active = () => !Ui.Field<bool>(context, "_isShowingNormalIcon") && !Ui.Field<bool>(form, "_isShowingNormalIcon");
            Func<bool> normal = () => Ui.Field<bool>(context, "_isShowingNormalIcon") && Ui.Field<bool>(form, "_isShowingNormalIcon");
            try
            {
                Assert.True(SignInTests.SignIn(form, "alice@example.com", "alice-pass"));
                Assert.True(Ui.WaitFor(() => AppComponents.ArchivesMgr.IsLoaded));
                // Agents are stopped after sign-in so the transfer below stays pending until the
                // transfer agent is started.
                AppComponents.StopAgents(true);
                // A source the server does not know: its upload is refused, so the transfer stays.
                var source = AppComponents.FileSourcesMgr.CreateNewSource(FileSourceType.Watch);
                source.Id = "999999";
                source.FolderPath = _app.Root;
                File.WriteAllText(file, "pending");
                transfer = AppComponents.TransfersMgr.RegisterFileToTransfer(source, file, false);
                // While the transfer is only pending and no agent runs, both icons stay normal and
                // the queue holds exactly one transfer.
                Assert.True(Ui.WaitFor(normal, 2000) && AppComponents.TransfersMgr.PendingTransfersCount == 1);

                AppComponents.TransfersMgr.StartRunning();
                // Running the transfer agent turns both icons active; stopping it turns them back
                // to normal.
                Assert.True(Ui.WaitFor(active));
                AppComponents.StopAgents(true);
                Assert.True(Ui.WaitFor(normal));
            }
            finally
            {
                AppComponents.StopAgents(true);
                if (transfer != null)
                    AppComponents.TransfersMgr.CancelTransfer(transfer.Id);
                // BackgroundAgent's failure record is reset so the refused upload does not hold
                // back agents in later tests.
                BackgroundAgent.failed_operations_counter = new Stack<bool>();
                BackgroundAgent.last_operation_succeeded = true;
                SignInTests.SignOut(form);
                form.Dispose();
                Release(context);
                File.Delete(file);
            }
        }
    }
}
