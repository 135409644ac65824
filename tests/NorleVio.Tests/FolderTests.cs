/*
 * Each test gets a new instance. The constructor shows the form, signs in as alice, waits until
 * the signed-in view stops showing the wait cursor, opens the settings view and takes its sources
 * control and grid. Add fills in and confirms the source editor by reflection. If the editor
 * closed, Add records the new FileSource, and it always returns the editor's error text. The
 * asserts then check each folder in four places: the grid rows, desktop.ini's Id_Source, the
 * config.ini watch sections and the server's source list. Dispose removes the recorded sources
 * still registered, signs out, disposes the form and deletes the test's folder tree; the fixture,
 * config.ini and server data are shared across tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NorleVio.Controls;
using NorleVio.Forms;
using NorleVio.Helpers;
using Xunit;

namespace NorleVio.Tests
{
    /// <summary>Watched folders (jobs 7, 8, 9, 10, 21), driven through the folders view of a signed-in window.</summary>
    [Collection("app")]
    public class FolderTests : IDisposable
    {
        private readonly AppFixture _app;
        private readonly NorlevioForm _form;
        private readonly NorlevioLoggedIn _view;
        private readonly NorlevioSources _sources;
        private readonly DataGridView _grid;
        /// <summary>
        /// Holds the sources this test created. Dispose removes only those still in the manager,
        /// since the delete test removes one itself.
        /// </summary>
        private readonly List<FileSource> _added = new List<FileSource>();
        private readonly string _dir;

        public FolderTests(AppFixture app)
        {
            _app = app;
            // Each instance gets its own folder tree, so tests never see each other's folders.
            _dir = Path.Combine(app.Root, "folders-" + Guid.NewGuid().ToString("N"));
            _form = SignInTests.ShowForm();
            Assert.True(SignInTests.SignIn(_form, "alice@example.com", "alice-pass"));
            _view = Ui.Field<NorlevioLoggedIn>(_form, "NorlevioLoggedIn");
            // The view shows the wait cursor while it loads after sign-in.
            Assert.True(Ui.WaitFor(() => _view.Cursor != Cursors.WaitCursor));
            // The sources control and its grid are read only after this click has brought up the
            // folders view.
            Ui.Call(_view, "BoutonDroitSettings_Click", _view, EventArgs.Empty);
            _sources = Ui.Field<NorlevioSources>(_view, "NorlevioSources");
            _grid = Ui.Field<DataGridView>(_sources, "NorlevioDataGridView");
        }

        public void Dispose()
        {
            // ToList takes a copy first, because removing a source changes AllSources while it is
            // being enumerated.
            foreach (var source in _added.Where(s => AppComponents.FileSourcesMgr.AllSources.Contains(s)).ToList())
                AppComponents.FileSourcesMgr.RemoveSourceFromManager(source);
            SignInTests.SignOut(_form);
            _form.Dispose();
            if (Directory.Exists(_dir))
                Directory.Delete(_dir, true);
        }

        private NorlevioSourceEdit Editor => Ui.Field<NorlevioSourceEdit>(_view, "NorlevioSourceEdit");

        private string Folder(string name)
        {
            var path = Path.Combine(_dir, name);
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>Left button of the folders view, path typed, OK.</summary>
        private string Add(string path)
        {
            // The editor is considered closed when it has no Parent; only then is its FileSource
            // recorded.
            Ui.Call(_view, "BoutonGauche2_Click", _view, EventArgs.Empty);
            Ui.Field<TextBox>(Editor, "CheminTextBox").Text = path;
            Ui.Call(Editor, "BoutonOK_Click", Editor, EventArgs.Empty);
            if (Editor.Parent == null)
                _added.Add(Editor.editionFileSource);
            return Ui.Field<Label>(Editor, "ErrorLabel").Text;
        }

        /// <summary>
        /// Takes the first cell of each row. That cell can hold a status message in place of the
        /// bare path, as the timer test shows.
        /// </summary>
        private List<string> Rows() => _grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToList();

        private static string IdSource(string folder)
        {
            var id = new StringBuilder(500);
            FilesHelper.MyGetPrivateProfileString(".ShellClassInfo", "Id_Source", "", id, (uint)id.Capacity, Path.Combine(folder, "desktop.ini"));
            return id.ToString();
        }

        private string ConfigIni => File.ReadAllText(Path.Combine(_app.Root, "config.ini"), Encoding.GetEncoding("iso-8859-15"));

        /// <summary>
        /// Asks the server, with the current user's credentials and the source's ArchiveClientUrl,
        /// for its sources. The ids become strings so they compare with FileSource.Id.
        /// </summary>
        private static List<string> ServerSourceIds(FileSource source) =>
            AppComponents.Server.GetSources(AppComponents.ConfigMgr.CurrentUser, AppComponents.ConfigMgr.CurrentUserPassword, source.ArchiveClientUrl)
                .Sources_List.Sources.Select(s => s.Source_Id.ToString()).ToList();

        /// <summary>
        /// Fills the message's [chemin] placeholder with the path.
        /// </summary>
        private static string Text(string key, string path) => AppComponents.I18N.GetString(key).Replace("[chemin]", path);

        /// <summary>Runs a handler that asks with message boxes, answering each in turn; returns how many were shown.</summary>
        private static int Answering(Action handler, params DialogResult[] answers)
        {
            var shown = 0;
            // A WinForms timer ticks on the UI thread, so it still fires while the handler's modal
            // boxes run their own message loop.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
                if (box != null)
                    box.DialogResult = answers[Math.Min(shown++, answers.Length - 1)];
            };
            timer.Start();
            try { handler(); }
            finally { timer.Dispose(); }
            return shown;
        }

        [Fact]
        public void AddRefusesBadFoldersThenWatchesAnExistingOne()
        {
            // Four inputs are refused: an empty path, a missing folder, the home folder and the
            // root. The home message shows the path with a trailing backslash, e.g. "/home/x"
            // becomes "/home/x\".
            Assert.Equal(AppComponents.I18N.GetString("NorleVio_Destination_Folder_Error"), Add(""));
            var missing = Path.Combine(_dir, "missing");
            Assert.Equal(Text("NorleVio_Chemin_Surveillance_Indisponible", missing), Add(missing));
            var home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            Assert.Equal(Text("NorleVio_Chemin_Surveillance_Special", home + "\\"), Add(home));
            Assert.Equal(Text("NorleVio_Chemin_Surveillance_Special", "/"), Add("/"));

            // A folder bound to another source is refused as it is typed (the editor's timer).
            var bound = Folder("bound");
            // An Id_Source of 9999 in desktop.ini makes the folder look bound to another source.
            FilesHelper.MyWritePrivateProfileString(".ShellClassInfo", "Id_Source", "9999", Path.Combine(bound, "desktop.ini"));
            Ui.Field<TextBox>(Editor, "CheminTextBox").Text = bound;
            Assert.True(Ui.WaitFor(() => Ui.Field<Label>(Editor, "ErrorLabel").Text == Text("NorleVio_Chemin_Surveillance_Other", bound + "\\"), 5000));
            // The OK button is detached from the editor while this error is shown.
            Assert.Null(Ui.Field<Button>(Editor, "BoutonOK").Parent);
            Ui.Call(Editor, "BoutonAnnuler_Click", Editor, EventArgs.Empty);
            // The manager refuses it too, before asking the server to create a source for it.
            var refused = AppComponents.FileSourcesMgr.CreateNewSource(FileSourceType.Watch);
            refused.FolderPath = bound;
            var serverIds = ServerSourceIds(refused);
            Assert.False(AppComponents.FileSourcesMgr.AddSourceFromManager(refused, false));
            // The server's list is unchanged, which shows no server-side source was created.
            Assert.Equal(serverIds, ServerSourceIds(refused));

            var folder = Folder("watched");
            Add(folder);
            Assert.Null(Editor.Parent);
            var source = _added.Single();
            Assert.Contains(source.FolderPath, Rows());
            Assert.Equal(source.Id, IdSource(folder));
            Assert.Contains(source.Id, ServerSourceIds(source));
            // The section name carries source.Index, and the section stores the path under
            // "Repertoire".
            Assert.Contains("[NorleVio\\Settings\\watch" + source.Index + "]", ConfigIni);
            Assert.Contains("\"Repertoire\"=\"" + source.FolderPath + "\"", ConfigIni);

            // A restart loads the watch sections again and signs in: the same folder is shown.
            SignInTests.SignOut(_form);
            // Load rereads the watch sections. Single proves the reload made no duplicate of the
            // folder.
            AppComponents.FileSourcesMgr.Load();
            Assert.True(SignInTests.SignIn(_form, "alice@example.com", "alice-pass"));
            Assert.True(Ui.WaitFor(() => _view.Cursor != Cursors.WaitCursor));
            var again = AppComponents.FileSourcesMgr.AllSources.Single(s => s.FolderPath == source.FolderPath);
            // The reloaded instance is a separate object, so it is recorded too and Dispose
            // removes it.
            _added.Add(again);
            Assert.Equal(source.Id, again.Id);
            Assert.Contains(source.FolderPath, Rows());
        }

        [Fact]
        public void AddWithNoCabinetKeepsTheEditorOpen()
        {
            // A user who may see no archive, so there is no cabinet to save a folder in.
            var data = Path.Combine(_app.ServerDir, "data.xml");
            var original = File.ReadAllText(data);
            // Adds user dave, id 104, to the server data so he can sign in without seeing any
            // archive.
            File.WriteAllText(data, original.Replace("<users>", "<users><user id=\"104\" login=\"dave@example.com\" password=\"dave-pass\" />"));
            SignInTests.SignOut(_form);
            try
            {
                Assert.True(SignInTests.SignIn(_form, "dave@example.com", "dave-pass"));
                Assert.True(Ui.WaitFor(() => _view.Cursor != Cursors.WaitCursor));
                Assert.Empty(AppComponents.ArchivesMgr.Archives);
                Ui.Call(_view, "BoutonDroitSettings_Click", _view, EventArgs.Empty);
                var folder = Folder("nocabinet");
                Add(folder);
                // The editor stays attached and no source was made for the folder.
                Assert.NotNull(Editor.Parent);
                Assert.DoesNotContain(AppComponents.FileSourcesMgr.AllSources, s => s.FolderPath != null && s.FolderPath.StartsWith(folder));
                Ui.Call(Editor, "BoutonAnnuler_Click", Editor, EventArgs.Empty);
                SignInTests.SignOut(_form);
            }
            finally
            {
                // Restores the server data and signs alice back in, even after a failure, so
                // Dispose and later tests find the usual state.
                File.WriteAllText(data, original);
                Assert.True(SignInTests.SignIn(_form, "alice@example.com", "alice-pass"));
                Assert.True(Ui.WaitFor(() => _view.Cursor != Cursors.WaitCursor));
            }
        }

        [Fact]
        public void DeleteAsksIsRefusedWhilePendingThenRemovesEverywhere()
        {
            var first = Folder("first");
            var second = Folder("second");
            Add(first);
            Add(second);
            FileSource a = _added[0], b = _added[1];
            var aIndex = a.Index;
            var row = Rows().IndexOf(a.FolderPath);

            File.WriteAllText(Path.Combine(first, "doc.txt"), "pending");
            // A pending transfer on a's file should block deleting a.
            var transfer = AppComponents.TransfersMgr.RegisterFileToTransfer(a, Path.Combine(first, "doc.txt"), false);
            try
            {
                _grid.Rows[row].Selected = true;
                // Two boxes are expected: the delete confirmation, answered Yes, then a refusal
                // notice, answered OK. The row stays.
                Assert.Equal(2, Answering(() => Ui.Call(_view, "BoutonGauche1_Click", _view, EventArgs.Empty), DialogResult.Yes, DialogResult.OK));
                Assert.Contains(a.FolderPath, Rows());
            }
            finally
            {
                // The transfer is cancelled even if an assert fails, so it does not block the next
                // delete.
                AppComponents.TransfersMgr.CancelTransfer(transfer.Id);
            }

            _grid.Rows[Rows().IndexOf(a.FolderPath)].Selected = true;
            // With nothing pending, only the confirmation box shows and the delete goes through.
            Assert.Equal(1, Answering(() => Ui.Call(_view, "BoutonGauche1_Click", _view, EventArgs.Empty), DialogResult.Yes));
            Assert.DoesNotContain(a.FolderPath, Rows());
            Assert.DoesNotContain(a, AppComponents.FileSourcesMgr.AllSources);
            Assert.DoesNotContain("\"Repertoire\"=\"" + a.FolderPath + "\"", ConfigIni);
            Assert.DoesNotContain(a.Id, ServerSourceIds(a));
            // The source is removed everywhere: the grid, the manager, config.ini, the server's
            // list and desktop.ini's Id_Source.
            Assert.Equal("", IdSource(first));
            // The later section took the freed number.
            Assert.Equal(aIndex, b.Index);
            Assert.Contains("[NorleVio\\Settings\\watch" + b.Index + "]", ConfigIni);
            Assert.DoesNotContain("[NorleVio\\Settings\\watch" + (b.Index + 1) + "]", ConfigIni);
        }

        [Fact]
        public void OpenMenuAsksTheFileManagerForTheFolder()
        {
            Add(Folder("open"));
            var source = _added.Single();
            var row = Rows().IndexOf(source.FolderPath);
            var log = Path.Combine(_app.Root, "explorer.log");

            // A right click on a row raises the grid's MouseClick ("add" menu), then CellMouseClick.
            var click = new MouseEventArgs(MouseButtons.Right, 1, 5, 25, 0);
            Ui.Call(_sources, "NorlevioDataGridView_MouseClick", _grid, click);
            Ui.Call(_sources, "NorlevioDataGridView_CellMouseClick", _grid, new DataGridViewCellMouseEventArgs(0, row, 5, 5, click));
            // A click on a row shows the open menu and hides the add menu.
            Assert.False(Ui.Field<ContextMenuStrip>(_sources, "AddContextMenu").Visible);
            Assert.True(Ui.Field<ContextMenuStrip>(_sources, "OpenContextMenu").Visible);
            Ui.Call(_sources, "OpenSrcMenuItem_Click", _sources, EventArgs.Empty);
            Ui.Field<ContextMenuStrip>(_sources, "OpenContextMenu").Close();

            // The file manager runs as its own process, so this polls its log for up to 10 s,
            // looking for the path without a trailing backslash.
            Assert.True(Ui.WaitFor(() => File.Exists(log) && File.ReadAllText(log).Contains(source.FolderPath.TrimEnd('\\')), 10000));
        }

        [Fact]
        public void TimerMarksAFolderBoundElsewhereOrMissing()
        {
            var folder = Folder("status");
            Add(folder);
            var source = _added.Single();
            var row = Rows().IndexOf(source.FolderPath);

            FilesHelper.MyWritePrivateProfileString(".ShellClassInfo", "Id_Source", "9999", Path.Combine(folder, "desktop.ini"));
            // The view's timer rewrites the cell: first the "Double" message once desktop.ini
            // names another source id, then "Indisponible" once the folder is deleted.
            Assert.True(Ui.WaitFor(() => (string)_grid.Rows[row].Cells[0].Value == Text("NorleVio_Chemin_Surveillance_Double", source.FolderPath), 5000));
            Directory.Delete(folder, true);
            Assert.True(Ui.WaitFor(() => (string)_grid.Rows[row].Cells[0].Value == Text("NorleVio_Chemin_Surveillance_Indisponible", source.FolderPath), 5000));
        }

        [Fact]
        public void HeaderClickSortsTheRows()
        {
            Add(Folder("b"));
            Add(Folder("c"));
            Add(Folder("a"));
            var paths = _added.Select(s => s.FolderPath).ToList();
            // Only this test's paths are compared, so any other rows in the grid do not affect the
            // order check.
            Func<List<string>> mine = () => Rows().Where(paths.Contains).ToList();
            var header = new DataGridViewCellMouseEventArgs(0, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));

            // The first header click sorts ascending and the second descending, both by ordinal
            // order. The paths share _dir as a prefix, so they order by their folder names: a, b,
            // c, then c, b, a.
            Ui.Call(_grid, "OnColumnHeaderMouseClick", header);
            Assert.Equal(paths.OrderBy(p => p, StringComparer.Ordinal).ToList(), mine());
            Ui.Call(_grid, "OnColumnHeaderMouseClick", header);
            Assert.Equal(paths.OrderByDescending(p => p, StringComparer.Ordinal).ToList(), mine());
        }
    }
}
