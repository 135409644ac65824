using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NorleVio.Controls;
using NorleVio.Forms;
using Xunit;

namespace NorleVio.Tests
{
    /// <summary>
    /// Jobs 11 to 16: a watched folder scanned by the FileSourcesManager agent, its files queued and
    /// uploaded by the TransfersManager agent, and the transfers view (pause, delete, CSV folder).
    /// Each test signs in as alice, adds a watched folder through FileSourcesManager as the
    /// folder editor does, and removes it at the end.
    /// </summary>
    [Collection("app")]
    public class TransferTests : IDisposable, IClassFixture<TransferTests.Tray>
    {
        /// <summary>
        /// The AppContext whose balloons the warnings become, made by the first test that needs
        /// it; its tray icon (and balloon) is taken down at the end as when the program's thread ends.
        /// </summary>
        public sealed class Tray : IDisposable
        {
            private AppContext _context;

            public void Ensure()
            {
                if (_context == null)
                    _context = new AppContext(false);
            }

            public void Dispose()
            {
                if (_context != null)
                    Ui.Call(_context, "OnThreadEnded", _context, EventArgs.Empty);
            }
        }

        private readonly AppFixture _app;
        private readonly NorlevioForm _form;
        private readonly NorlevioLoggedIn _loggedIn;
        private readonly string _folder;
        private readonly FileSource _source;
        private readonly Tray _tray;

        public TransferTests(AppFixture app, Tray tray)
        {
            _app = app;
            _tray = tray;
            _folder = Path.Combine(app.Root, "watch-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(_folder);
            _form = SignInTests.ShowForm();
            // As AppContext.ShowZForm does for the window shown at start.
            _form.QueryTransfertsLoad += AppComponents.TransfersMgr.OnLoadTransfertsRequested;
            Assert.True(SignInTests.SignIn(_form, "alice@example.com", "alice-pass"));
            _loggedIn = Ui.Field<NorlevioLoggedIn>(_form, "NorlevioLoggedIn");
            Assert.True(Ui.WaitFor(() => _loggedIn.Cursor != Cursors.WaitCursor && AppComponents.ArchivesMgr.IsLoaded));

            // What NorlevioSourceEdit does when OK is pressed, with the first archive and collection.
            _source = AppComponents.FileSourcesMgr.CreateNewSource(FileSourceType.Watch);
            _source.UserId = AppComponents.ArchivesMgr.GetArchive(_source.ArchiveClientUrl).User_Id;
            _source.FolderPath = _folder;
            Assert.True(AppComponents.FileSourcesMgr.AddSourceFromManager(_source, false));
        }

        /// <summary>
        /// As AppContext.DoClose does: off the UI thread, which the agents Invoke for the rows.
        /// </summary>
        private static void StopAgents()
        {
            var stop = new Thread(() => AppComponents.StopAgents(true));
            stop.Start();
            Assert.True(Ui.WaitFor(() => !stop.IsAlive, 30000));
        }

        public void Dispose()
        {
            StopAgents();
            foreach (var transfer in AppComponents.TransfersMgr.PendingTransfers.ToList())
                AppComponents.TransfersMgr.CancelTransfer(transfer.Id);
            AppComponents.FileSourcesMgr.RemoveSourceFromManager(_source);
            SignInTests.SignOut(_form);
            _form.Dispose();
            foreach (var file in Directory.GetFiles(_folder))
                File.SetAttributes(file, FileAttributes.Normal);
            Directory.Delete(_folder, true);
        }

        private NorlevioTransferts TransfersView => Ui.Field<NorlevioTransferts>(_loggedIn, "NorlevioTransferts");

        private DataGridView Grid => Ui.Field<DataGridView>(TransfersView, "NorlevioDataGridView");

        private string[] RowNames => Grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["ColumnFileName"].Value).ToArray();

        private string Drop(string name, string content)
        {
            var path = Path.Combine(_folder, name);
            File.WriteAllText(path, content);
            return path;
        }

        /// <summary>The upload folder the stand-in server made for a file name, or null.</summary>
        private string Upload(string name)
        {
            var uploads = Path.Combine(_app.ServerDir, "uploads");
            return Directory.Exists(uploads) ? Directory.GetDirectories(uploads).FirstOrDefault(d => File.Exists(Path.Combine(d, name))) : null;
        }

        /// <summary>
        /// Answers every message box the program opens as a user would (Yes, else OK), and records
        /// their captions.
        /// </summary>
        private static System.Windows.Forms.Timer AnswerMessageBoxes(List<string> captions)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
                {
                    var buttons = box.Controls.OfType<Button>().ToList();
                    var button = buttons.FirstOrDefault(b => b.Text.Replace("&", "") == "Yes") ?? buttons.FirstOrDefault(b => b.Text.Replace("&", "") == "OK");
                    if (button == null)
                        continue;
                    captions.Add(box.Text);
                    button.PerformClick();
                }
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void DroppedFileIsQueuedShownUploadedWithItsIndexValuesAndLogged()
        {
            var pdf = Drop("invoice-" + Guid.NewGuid().ToString("N").Substring(0, 6) + ".pdf", "%PDF-1.4 invoice");
            Drop(Path.GetFileName(pdf) + ".csv", "\"1001\";\"1003\"\r\n\"ACME\";\"compta\"\r\n");
            var name = Path.GetFileName(pdf);

            AppComponents.FileSourcesMgr.StartRunning();
            Assert.True(Ui.WaitFor(() => !File.Exists(pdf) && !File.Exists(pdf + ".csv"), 30000));
            Assert.Equal(new[] { name }, RowNames);

            AppComponents.TransfersMgr.StartRunning();
            Assert.True(Ui.WaitFor(() => Upload(name) != null && RowNames.Length == 0, 30000));
            Assert.Equal("%PDF-1.4 invoice", File.ReadAllText(Path.Combine(Upload(name), name)));
            Assert.Equal(new[] { "1001=ACME", "1003=compta" }, File.ReadAllLines(Path.Combine(Upload(name), "index.txt")));
            var log = Path.Combine(AppComponents.ConfigMgr.CsvDirPath, "send_log" + DateTime.Today.ToString("yyyy-MM-dd") + ".csv");
            Assert.True(Ui.WaitFor(() => File.Exists(log) && File.ReadAllText(log).Contains(pdf + ";")));
        }

        [Fact]
        public void ScanLeavesFilesItMustNotTakeAndWarnsOfReadOnlyOnes()
        {
            _tray.Ensure();
            // The folder's extension filter ("Extensions" of its watchN section).
            _source.AcceptedExtensions = new List<string> { "DS_Store", "ini", "lock", "pdf" };
            var kept = new[]
            {
                Drop(".hidden.pdf", "hidden"), Drop(".DS_Store", "mac"), Drop("scan.pdf.lock", "lock"),
                Drop("empty.pdf", ""), Drop("note.txt", "outside the filter"), Drop("readonly.pdf", "read-only"),
                Path.Combine(_folder, "desktop.ini"),
            };
            File.SetAttributes(kept[5], FileAttributes.ReadOnly);
            var taken = Drop("taken.pdf", "taken");

            AppComponents.FileSourcesMgr.StartRunning();
            Assert.True(Ui.WaitFor(() => !File.Exists(taken), 30000));
            Assert.All(kept, path => Assert.True(File.Exists(path), path));
            Assert.Equal(new[] { "taken.pdf" }, RowNames);
            var balloons = Path.Combine(AppComponents.ConfigMgr.ToolTipDirPath, "tool_tip_log_messages" + DateTime.Today.ToString("yyyy-MM-dd") + ".txt");
            Assert.Contains(AppComponents.I18N.GetString("NorleVio_Transfert_Reponse_ReadOnly_File").Replace("[file]", kept[5]), File.ReadAllText(balloons));
        }

        [Fact]
        public void RefusedUploadWarnsAndIsRetriedLater()
        {
            _tray.Ensure();
            // No index companion: the stand-in server refuses a document of collection 10
            // without its mandatory index 1001.
            var pdf = Drop("refused.pdf", "%PDF-1.4 refused");
            var attempts = 0;
            EventHandler<TransferChangedEventArgs> started = (s, e) => attempts++;
            AppComponents.TransfersMgr.TransferStarted += started;
            try
            {
                AppComponents.StartAgents(true);
                Assert.True(Ui.WaitFor(() => attempts == 1 && !BackgroundAgent.last_operation_succeeded, 30000));
                var balloons = Path.Combine(AppComponents.ConfigMgr.ToolTipDirPath, "tool_tip_log_messages" + DateTime.Today.ToString("yyyy-MM-dd") + ".txt");
                Assert.Contains(AppComponents.I18N.GetString("NorleVio_PreUpload_Failed").Replace("[file]", "refused.pdf"), File.ReadAllText(balloons));
                Assert.Equal(new[] { "refused.pdf" }, RowNames);
                Assert.Single(AppComponents.TransfersMgr.PendingTransfers);

                // The agents wait ten minutes after a failure before trying again.
                BackgroundAgent.wrong_operation_instant = DateTime.Now.AddMinutes(-11);
                Assert.True(Ui.WaitFor(() => attempts == 2, 30000));
                Assert.Null(Upload("refused.pdf"));
            }
            finally
            {
                AppComponents.TransfersMgr.TransferStarted -= started;
            }
        }

        [Fact]
        public void PendingCountTakesInRowsOutOfView()
        {
            Assert.NotNull(TransfersView.Parent);
            for (int i = 0; i < 40; i++)
                AppComponents.TransfersMgr.RegisterFileToTransfer(_source, Drop("many" + i + ".pdf", "many " + i), false);
            Assert.Equal(40, RowNames.Length);
            Assert.Equal(40, TransfersView.PendingTransfersCount);
        }

        [Fact]
        public void LeftButtonPausesAndResumesBothAgents()
        {
            Assert.NotNull(TransfersView.Parent);
            AppComponents.StartAgents(true);
            Ui.Call(_loggedIn, "BoutonGauche1_Click", _loggedIn, EventArgs.Empty);
            Assert.True(Ui.WaitFor(() => AppComponents.TransfersMgr.Status == BackgroundAgentStatus.Stopped && AppComponents.FileSourcesMgr.Status == BackgroundAgentStatus.Stopped));
            Ui.Call(_loggedIn, "BoutonGauche1_Click", _loggedIn, EventArgs.Empty);
            Assert.True(AppComponents.TransfersMgr.IsRunning);
            Assert.True(AppComponents.FileSourcesMgr.IsRunning);
        }

        [Fact]
        public void DeletingSelectedTransfersKeepsRestoreCopiesAndOpensTheirFolder()
        {
            Drop("first.pdf", "first content");
            Drop("second.pdf", "second content");
            AppComponents.FileSourcesMgr.StartRunning();
            Assert.True(Ui.WaitFor(() => RowNames.Length == 2, 30000));
            StopAgents();
            var ids = AppComponents.TransfersMgr.PendingTransfers.Select(t => t.Id).ToList();
            foreach (DataGridViewRow row in Grid.Rows)
                row.Selected = true;

            var captions = new List<string>();
            using (AnswerMessageBoxes(captions))
            {
                Ui.Call(_loggedIn, "BoutonGaucheTrash_Click", _loggedIn, EventArgs.Empty);
                Assert.True(Ui.WaitFor(() => captions.Count == 2, 30000));
            }

            Assert.Equal(AppComponents.I18N.GetString("NorleVio_Transferts_Del_Selection"), captions[0]);
            Assert.Empty(RowNames);
            Assert.Empty(AppComponents.TransfersMgr.PendingTransfers);
            Assert.All(ids, id => Assert.False(File.Exists(Path.Combine(AppComponents.ConfigMgr.XmlDirPath, id + ".xml"))));
            var opened = File.ReadAllLines(Path.Combine(_app.Root, "explorer.log")).Last();
            Assert.StartsWith(Path.Combine(AppComponents.ConfigMgr.AppDataDirPath, "NorleVioAgent/restore/"), opened);
            var copies = Directory.GetFiles(opened, "*.pdf", SearchOption.AllDirectories).Select(File.ReadAllText).OrderBy(c => c);
            Assert.Equal(new[] { "first content", "second content" }, copies);
        }

        [Fact]
        public void CsvButtonOpensTheCsvLogFolder()
        {
            Assert.NotNull(TransfersView.Parent);
            Ui.Call(_loggedIn, "BoutonGauche2_Click", _loggedIn, EventArgs.Empty);
            var log = Path.Combine(_app.Root, "explorer.log");
            Assert.True(Ui.WaitFor(() => File.Exists(log) && File.ReadAllLines(log).Last() == AppComponents.ConfigMgr.CsvDirPath));
        }

        [Fact]
        public void PendingTransfersAreShownAgainOnceAfterTheNextStartAndSignIn()
        {
            Drop("pending1.pdf", "pending one");
            Drop("pending2.pdf", "pending two");
            AppComponents.FileSourcesMgr.StartRunning();
            Assert.True(Ui.WaitFor(() => RowNames.Length == 2, 30000));
            // The program stops (AppContext.DoClose), and starts again (AppComponents.Initialize).
            StopAgents();
            SignInTests.SignOut(_form);
            var before = AppComponents.TransfersMgr;
            AppComponents.TransfersMgr = new TransfersManager();
            try
            {
                using (var form = SignInTests.ShowForm())
                {
                    form.QueryTransfertsLoad += AppComponents.TransfersMgr.OnLoadTransfertsRequested;
                    Assert.True(SignInTests.SignIn(form, "alice@example.com", "alice-pass"));
                    var loggedIn = Ui.Field<NorlevioLoggedIn>(form, "NorlevioLoggedIn");
                    var grid = Ui.Field<DataGridView>(Ui.Field<NorlevioTransferts>(loggedIn, "NorlevioTransferts"), "NorlevioDataGridView");
                    // The sign-in worker resets the cursor once the transfers are reloaded.
                    Assert.True(Ui.WaitFor(() => loggedIn.Cursor != Cursors.WaitCursor && ((TransfersManager)AppComponents.TransfersMgr).previousTransfertsLoaded));
                    Assert.Equal(new[] { "pending1.pdf", "pending2.pdf" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["ColumnFileName"].Value).OrderBy(n => n));
                    Assert.Equal(2, AppComponents.TransfersMgr.PendingTransfers.Count());
                    foreach (var transfer in AppComponents.TransfersMgr.PendingTransfers.ToList())
                        AppComponents.TransfersMgr.CancelTransfer(transfer.Id);
                    SignInTests.SignOut(form);
                }
            }
            finally
            {
                AppComponents.TransfersMgr = before;
                Assert.True(SignInTests.SignIn(_form, "alice@example.com", "alice-pass"));
            }
        }
    }
}
