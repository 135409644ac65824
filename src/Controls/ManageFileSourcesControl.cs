/*
 * Lists file sources of one type as a stack of per-source editor controls and routes their edits
 * to the shared source manager. LoadSources builds one child per managed source, the add button
 * asks the manager for a new source and appends a child in create mode, and Unload removes them
 * all. Each child is wired to this control's update and delete handlers and to the manager's
 * refresh event, and those links are undone when the child is removed. A logout request from any
 * child sets a shared flag that stops further children from being shown until the next
 * LoadSources.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NorleVio.Components;
using NorleVio.Helpers;
using NorleVio.Infrastructure.Logging;

namespace NorleVio.Controls
{
    public partial class ManageFileSourcesControl : UserControl
    {
        /// <summary>
        /// Raised when any child asks to log out; OnLogOutRequested relays it with a null sender
        /// and null arguments.
        /// </summary>
        public event EventHandler<EventArgs> QueryLogOut;

        /// <summary>
        /// Set by a child's logout request and cleared at the start of LoadSources; while it is
        /// true, AddSource disposes new children instead of showing them.
        /// </summary>
        public bool logOutRequested = false;

        /// <summary>
        /// Source type passed to the manager when the add button creates a new source.
        /// </summary>
        [Bindable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        public FileSourceType SourceType { get; set; }

        public void OnLogOutRequested(object sender, EventArgs e)
        {
            using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                this.QueryLogOut(null, null);
                this.logOutRequested = true;
            }
        }

        public ManageFileSourcesControl()
        {
            this.InitializeComponent();
        }

        private void OnLoaded(object sender, EventArgs e)
        {
            // In the designer the button keeps its designer text and no localised string is looked
            // up.
            if (FormsHelper.DesignModeIsActive())
            {
                return;
            }
            using (ILoggerInstance logger = AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                string addChaine = AppComponents.I18N.GetString("NorleVio_Ajouter_Repertoire");
                addSourceBtn.Text = addChaine;
                ToolTips.SetToolTip(addSourceBtn, addChaine);
            }
        }

        public void LoadSources()
        {
            using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                // Layout is suspended for the whole batch so the panel lays out once after all
                // children are added, and the finally block resumes it even if one add throws.
                sourcesPanel.SuspendLayout();
                // Because the flag is cleared here, a logout requested while this loop runs makes
                // AddSource discard every remaining source.
                this.logOutRequested = false;
                try
                {
                    foreach (FileSource source in AppComponents.FileSourcesMgr.AllSources)
                    {
                        AddSource(source, false);
                    }
                }
                finally
                {
                    sourcesPanel.ResumeLayout();
                }
            }
        }

        public void Unload()
        {
            using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                // The cleared controls are unhooked from the manager's refresh event and disposed.
                foreach (ManageFileSourceControl control in sourcesPanel.Controls.OfType<ManageFileSourceControl>().ToList())
                {
                    AppComponents.FileSourcesMgr.SourceRefresh -= control.OnManagedSourceRefresh;
                    control.Dispose();
                }
                sourcesPanel.Controls.Clear();
            }
        }

        private void OnAddSourceBtnClicked(object sender, EventArgs e)
        {
            using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                // A null result means no source was created, so nothing is added to the panel.
                FileSource source = AppComponents.FileSourcesMgr.CreateNewSource(this.SourceType);
                if (source == null)
                {
                    return;
                }

                sourcesPanel.SuspendLayout();
                try
                {
                    AddSource(source, true);
                }
                finally
                {
                    sourcesPanel.ResumeLayout();
                }
            }
        }

        private void AddSource(FileSource source, bool isNew)
        {
            using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                var control = new ManageFileSourceControl();
                control.QueryLogOut += OnLogOutRequested;
                control.Source = source;
                // New sources open in create mode for the user to fill in; sources loaded from the
                // manager open in view mode.
                control.SetMode(isNew ? EditionMode.Create : EditionMode.View);
                control.SourceUpdated += OnManagedSourceUpdated;
                control.SourceDeleted += OnManagedSourceDeleted;
                AppComponents.FileSourcesMgr.SourceRefresh += control.OnManagedSourceRefresh;
                // Once a logout has been requested, new controls are no longer placed in the
                // panel, and are unhooked and disposed.
                if (!this.logOutRequested)
                {
                    this.sourcesPanel.Controls.Add(control);
                }
                else
                {
                    AppComponents.FileSourcesMgr.SourceRefresh -= control.OnManagedSourceRefresh;
                    control.Dispose();
                }
            }
        }

        private void OnManagedSourceDeleted(object sender, EventArgs eventArgs)
        {
            using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                // Only events raised by a source editor child are handled.
                var control = sender as ManageFileSourceControl;
                if (control == null)
                {
                    return;
                }

                // The source leaves the manager first, then the child's handlers and refresh
                // subscription are detached and it is taken out of the panel.
                AppComponents.FileSourcesMgr.RemoveSourceFromManager(control.Source);
                control.SourceUpdated -= OnManagedSourceUpdated;
                control.SourceDeleted -= OnManagedSourceDeleted;
                AppComponents.FileSourcesMgr.SourceRefresh -= control.OnManagedSourceRefresh;
                sourcesPanel.Controls.Remove(control);
            }
        }

        private void OnManagedSourceUpdated(object sender, FileSourceUpdatedEventArgs e)
        {
            using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                // Only watched folders are checked for conflicts; other source types go straight
                // to the manager.
                if (e.UpdatedSource.Type == FileSourceType.Watch)
                {
                    String ufp = e.UpdatedSource.FolderPath;
                    // Both paths are made to end with a backslash so prefix tests match whole
                    // folder names: C:\Data becomes C:\Data\, which is not a prefix of
                    // C:\Database\.
                    if (ufp.LastIndexOf('\\') != ufp.Length - 1)
                    {
                        ufp += "\\";
                    }

                    List<Environment.SpecialFolder> forbiddenSpecialFolders = Enum.GetValues(typeof(Environment.SpecialFolder)).Cast<Environment.SpecialFolder>().ToList();
                    foreach (Environment.SpecialFolder specialFolder in forbiddenSpecialFolders)
                    {
                        String forbiddenFolder = Environment.GetFolderPath(specialFolder) + "\\";

                        // A folder that equals or contains any special folder is refused, e.g.
                        // C:\Users\ against C:\Users\x\Desktop\; Success is set to false and the
                        // manager is never called.
                        if (forbiddenFolder.StartsWith(ufp))
                        {
                            e.Success = false;
                            return;
                        }
                    }

                    // Other watched sources, with the one being edited excluded by its Index.
                    FileSource[] sourcesWithSameType = AppComponents.FileSourcesMgr.AllSources
                        .Where(s => s.Type == e.UpdatedSource.Type && s.Index != e.UpdatedSource.Index)
                        .ToArray();
                    foreach (FileSource source in sourcesWithSameType)
                    {
                        Archive archive = AppComponents.ArchivesMgr.GetArchive(source.ArchiveClientUrl);
                        // Sources whose archive or collection cannot be found are left out of the
                        // overlap test.
                        if (archive != null)
                        {
                            ArchiveCollection collection;
                            archive.Collections.TryGetValue(source.ArchiveCollectionId, out collection);
                            if (collection != null)
                            {
                                string sfp = source.FolderPath;
                                if (sfp.LastIndexOf('\\') != sfp.Length - 1)
                                {
                                    sfp += "\\";
                                }

                                // Nesting in either direction clashes, so with C:\A\ already
                                // watched, both C:\A\ and C:\A\B\ are refused, as is C:\ above it.
                                if (ufp.StartsWith(sfp) || sfp.StartsWith(ufp))
                                {
                                    e.Success = false;
                                    return;
                                }
                            }
                        }
                    }
                }

                // With no original source the updated one is added as new; otherwise it replaces
                // the original, and Force is passed on unchanged in both cases.
                if (e.OriginalSource == null)
                {
                    e.Success = AppComponents.FileSourcesMgr.AddSourceFromManager(e.UpdatedSource, e.Force);
                }
                else
                {
                    e.Success = AppComponents.FileSourcesMgr.UpdateSourceFromManager(e.OriginalSource, e.UpdatedSource, e.Force);
                }
            }
        }

        public void SetFocusOnContent()
        {
            sourcesPanel.Focus();
        }

        private void OnDragEnterSourcesPanel(object sender, DragEventArgs e)
        {
            // Forwards drag entry on the inner panel to this control's own DragEnter handling.
            this.OnDragEnter(e);
        }
    }
}
