/*
 * Shows the file sources in a grid, each row pairing a folder path with the display name of its
 * archive collection. LoadSources fills the bound list from the sources manager and subscribes to
 * its SourceRemoved event, and UnLoadSources undoes both. A 500 ms timer calls
 * RefreshFoldersPaths, which swaps in warning text for watched folders that are missing or in
 * conflict. A right-click first shows the add menu; on a cell it is closed and replaced by the
 * open/delete menu, with OpenSrc pointed at that row. Edit and add requests leave through
 * AskEditSource and AskAddSource, while deletion goes to the sources manager after a confirmation
 * and a transfer check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using NorleVio.Helpers;
using NorleVio.Infrastructure.Logging;

namespace NorleVio.Controls
{
	public partial class NorlevioSources : UserControl
	{
		/// <summary>
		/// Bound list behind the grid; it only becomes the grid's DataSource in Load, so rows added
		/// before that show once the control loads.
		/// </summary>
		private readonly SortableBindingList<SourceRow> _sourcesRows;

		public NorlevioSources()
		{
			InitializeComponent();
			_sourcesRows = new SortableBindingList<SourceRow>();
		}

        public void ReHashText()
        {
            using (var l = AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                // Overwrites the designer's placeholder texts with localized strings for both
                // headers and all three menu items.
                this.ColumnChemin.HeaderText = AppComponents.I18N.GetString("NorleVio_Chemin_Local");
                this.ColumnEspace.HeaderText = AppComponents.I18N.GetString("NorleVio_Espace_Norlevio");
                this.DelMenuItem.Text = AppComponents.I18N.GetString("NorleVio_repertoire_del");
                this.OpenSrcMenuItem.Text = AppComponents.I18N.GetString("NorleVio_repertoire_open");
                this.AddMenuItem.Text = AppComponents.I18N.GetString("NorleVio_Ajouter_Repertoire");
            }
        }

		private void NorlevioSources_Load(object sender, EventArgs e)
		{
			// Programmatic mode stops the grid from sorting on its own;
			// sourcesGridView_ColumnHeaderMouseClick does the sort and sets the glyphs.
			ColumnChemin.SortMode = DataGridViewColumnSortMode.Programmatic;
			ColumnEspace.SortMode = DataGridViewColumnSortMode.Programmatic;
			NorlevioDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			// Without this the grid would add a column per SourceRow property, including source;
			// the two designer columns bind through their DataPropertyName values Chemin and
			// Espace.
			NorlevioDataGridView.AutoGenerateColumns = false;
			NorlevioDataGridView.DataSource = _sourcesRows;
			NorlevioDataGridView.CellFormatting += sourcesGridView_CellFormatting;
			NorlevioDataGridView.DataError += sourcesGridView_DataError;
			NorlevioDataGridView.ColumnHeaderMouseClick += sourcesGridView_ColumnHeaderMouseClick;
		}
		private void sourcesGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
			{
                // Formatting can be raised for header cells (index -1), which have no bound
                // SourceRow.
                if ((e.RowIndex < 0) || (e.RowIndex >= NorlevioDataGridView.Rows.Count))
                {
                    return;
                }
                if ((e.ColumnIndex < 0) || (e.ColumnIndex >= NorlevioDataGridView.Columns.Count))
                {
                    return;
                }
                var displayedRow = (SourceRow)this.NorlevioDataGridView.Rows[e.RowIndex].DataBoundItem;
                // Column 0 is Chemin and column 1 is Espace, by their order in the designer's
                // AddRange; the tooltip shows the full text when the filled cell truncates it.
                if (e.ColumnIndex == 0)
                {
                    this.NorlevioDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = displayedRow.Chemin;
                }
                if (e.ColumnIndex == 1)
                {
                    this.NorlevioDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = displayedRow.Espace;
                }
            }
		}
        private void sourcesGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            using (var l = AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                // Having a DataError handler keeps the grid from showing its default error dialog;
                // the error is only logged and the control repainted.
                l.Log(LogType.Warning, e.Exception);
                this.Invalidate();
            }
        }

        /// <summary>
        /// Cycles the sort: the first click on a column sorts ascending, a second click on the same
        /// column descending, a third ascending again. Clicking Espace while Chemin is sorted
        /// clears Chemin's glyph and sorts Espace ascending. Glyphs are set by hand because the
        /// columns are in Programmatic mode.
        /// </summary>
        private void sourcesGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
			{
                var dataGridView = (DataGridView)sender;

                var newColumn = dataGridView.Columns[e.ColumnIndex];
                var oldColumn = dataGridView.SortedColumn;

                ListSortDirection direction;

                if (oldColumn != null)
                {
                    if ((oldColumn == newColumn) && (dataGridView.SortOrder == SortOrder.Ascending))
                    {
                        direction = ListSortDirection.Descending;
                    }
                    else
                    {
                        direction = ListSortDirection.Ascending;
                        oldColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
                    }
                }
                else
                {
                    direction = ListSortDirection.Ascending;
                }

                dataGridView.Sort(newColumn, direction);

                if (direction == ListSortDirection.Ascending)
                {
                    newColumn.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    newColumn.HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }
            }
		}
		#region Events
		public event EventHandler<SourcesListChangedEventArgs> AskEditSource;
		public event EventHandler<SourcesListChangedEventArgs> AskAddSource;

		public void OnEditSelectedSource(object sender, EventArgs e)
		{
			using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
			{
				// MultiSelect is off, so index 0 is the only selected row; with nothing selected
				// no event is raised.
				if (NorlevioDataGridView.Rows.GetRowCount(DataGridViewElementStates.Selected) == 0) { return; }
				var row = (SourceRow)NorlevioDataGridView.SelectedRows[0].DataBoundItem;
				if (AskEditSource != null)
				{
					// Subscribers receive the FileSource itself, not the grid row.
					AskEditSource.Invoke(this, new SourcesListChangedEventArgs(row.source));
				}
			}
		}
		public void OnDeleteSelectedSource(object sender, EventArgs e)
		{
			using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
			{
				if (NorlevioDataGridView.Rows.GetRowCount(DataGridViewElementStates.Selected) == 0) { return; }
                // Confirmation comes first, so the transfer check below runs only after the user
                // agrees.
                if (DialogResult.No == MessageBox.Show(this, AppComponents.I18N.GetString("NorleVio_Supprimer_Chemin_Surveillance_question"), AppComponents.I18N.GetString("NorleVio_Supprimer_Chemin_Surveillance_titre"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                {
                    return;
                }
                var row = (SourceRow)NorlevioDataGridView.SelectedRows[0].DataBoundItem;
                // A source still used by any transfer is refused with an explanatory message
                // instead of being removed.
                if (((TransfersManager)AppComponents.TransfersMgr).transfertsWithThisSource(row.source.Id))
                {
                    MessageBox.Show(this, AppComponents.I18N.GetString("NorleVio_Empecher_Supprimer_Chemin_Surveillance"), AppComponents.I18N.GetString("NorleVio_Supprimer_Chemin_Surveillance_titre"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The grid list is not touched here; rows leave it through OnSourceRemoved, which
                // LoadSources subscribes to the manager.
                AppComponents.FileSourcesMgr.RemoveSourceFromManager(row.source);
			}
        }
		public void OnSourceRemoved(object sender, SourcesListChangedEventArgs s)
		{
			using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
			{
				RemoveSourceRow(s.fileSource);
			}
		}
		#endregion

		#region Datagrid methods

		public void RemoveSourceRow(FileSource source)
		{
			// The removal event may arrive off the UI thread; the call is replayed on the
			// control's thread because the bound list drives the grid.
			if (InvokeRequired)
			{
				this.Invoke(new Action<FileSource>(RemoveSourceRow), source);
				return;
			}
			using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
			{
				// Matched with ==; a source with no row is ignored.
				var sourceRow = _sourcesRows.FirstOrDefault(ti => ti.source == source);
				if (sourceRow != null) { _sourcesRows.Remove(sourceRow); }
			}
		}

        /// <summary>
        /// Has no InvokeRequired check, so it runs on whichever thread calls it.
        /// </summary>
        public void AddSourceRow(FileSource source)
        {
            using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                var sourceRow = _sourcesRows.FirstOrDefault(ti => ti.source == source);
                if (sourceRow is null)
                {
                    _sourcesRows.Add(new SourceRow(source));
                }
                else
                {
                    // A source already listed gets a fresh SourceRow, which recomputes Espace and
                    // resets Chemin to the plain path until the next timer tick writes any warning
                    // again.
                    _sourcesRows[_sourcesRows.IndexOf(sourceRow)] = new SourceRow(source);
                }
            }
        }

		public void LoadSources()
		{
			using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
			{
				foreach (var source in AppComponents.FileSourcesMgr.AllSources)
				{
					AddSourceRow(source);
				}
				// Pair with UnLoadSources, which removes this handler and clears the rows.
				AppComponents.FileSourcesMgr.SourceRemoved += OnSourceRemoved;
			}
		}

		public void UnLoadSources()
		{
			using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
			{
				AppComponents.FileSourcesMgr.SourceRemoved -= OnSourceRemoved;
				_sourcesRows.Clear();
			}
		}

        private void NorlevioDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void SourcesFoldersTimer_Tick(object sender, EventArgs e)
		{
			// Keeps the designer from running the refresh while the control is being edited.
			if (Helpers.FormsHelper.DesignModeIsActive()) { return; }
			using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
			{
				RefreshFoldersPaths();
			}
		}

		/// <summary>
		/// For each Watch source the shown path is the folder itself, or a localized message with
		/// "[chemin]" replaced by the folder. Example: a missing folder C:\in gives the unavailable
		/// message containing C:\in; an existing folder where TestConflictUtilisation returns true
		/// gives the double-use message; any exception also gives the unavailable message. Other
		/// source types are left alone.
		/// </summary>
		public void RefreshFoldersPaths()
		{
			using (var l = AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
			{
				if (InvokeRequired)
				{
					Invoke(new Action(RefreshFoldersPaths));
					return;
				}
				foreach (var sourceRow in _sourcesRows)
				{
					if (sourceRow.source.Type == FileSourceType.Watch)
					{
                        var chemin = sourceRow.source.FolderPath;
                        try
                        {
                            if (!Directory.Exists(sourceRow.source.FolderPath))
                            {
                                chemin =
                                    AppComponents.I18N.GetString("NorleVio_Chemin_Surveillance_Indisponible")
                                        .Replace("[chemin]", sourceRow.source.FolderPath);
                            }
                            else
                            {
                                if (sourceRow.source.TestConflictUtilisation())
                                {
                                    chemin =
                                        AppComponents.I18N.GetString("NorleVio_Chemin_Surveillance_Double")
                                            .Replace("[chemin]", sourceRow.source.FolderPath);
                                }
                            }
                        }
                        catch (Exception)
                        {
                            chemin =
                                AppComponents.I18N.GetString("NorleVio_Chemin_Surveillance_Indisponible")
                                    .Replace("[chemin]", sourceRow.source.FolderPath);
                        }
                        // IndexOf returns this same row, so this compares sourceRow.Chemin;
                        // writing only on change keeps the 500 ms timer from repainting and
                        // logging every tick.
                        if (_sourcesRows[_sourcesRows.IndexOf(sourceRow)].Chemin != chemin)
                        {
                            _sourcesRows[_sourcesRows.IndexOf(sourceRow)].Chemin = chemin;
                            // SourceRow raises no change notification, so the grid is repainted
                            // explicitly to show the new text.
                            this.Refresh();
                            l.Log(LogType.Info, chemin);
                        }
                    }
				}
			}
		}
		#endregion
		#region Context Menu events

		/// <summary>
		/// Reassigned, not appended to, on every right-click of a cell, so it holds just the
		/// clicked row's OpenSource and replaces any earlier subscribers.
		/// </summary>
		public event EventHandler OpenSrc;
		public event EventHandler OpenDest;

		private void OpenSrcMenuItem_Click(object sender, EventArgs e)
		{
			using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
			{
				if (OpenSrc != null) OpenSrc(sender, e);
			}

		}
        private void OpenDestMenuItem_Click(object sender, EventArgs e)
        {
            using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                if (OpenDest != null) OpenDest(sender, e);
            }

        }


        private void NorlevioDataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                if (e.Button != MouseButtons.Right) { return; }

                if ((e.RowIndex < 0) || (e.RowIndex >= NorlevioDataGridView.Rows.Count))
                {
                    return;
                }
                if ((e.ColumnIndex < 0) || (e.ColumnIndex >= NorlevioDataGridView.Columns.Count))
                {
                    return;
                }

                // Selecting the row first lets the delete item, which works on the selection, act
                // on the clicked row.
                NorlevioDataGridView.Rows[e.RowIndex].Selected = true;
                OpenSrc = ((SourceRow)NorlevioDataGridView.Rows[e.RowIndex].DataBoundItem).OpenSource;
                // e.Location is relative to the cell, so the cell's display origin and the grid's
                // location are added. Example: cell origin (120, 40), click at (10, 5) in the cell
                // and the docked grid at (0, 0) give (130, 45) in grid coordinates.
                var relpos = NorlevioDataGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Location;
                var zerodep = NorlevioDataGridView.Location;
                var position = new Point(zerodep.X + relpos.X + e.Location.X, zerodep.Y + relpos.Y + e.Location.Y);
                // The grid's MouseClick has just shown the "add" menu for this same click. Windows
                // closes it when another menu opens; Mono leaves both open, so it is closed here.
                this.AddContextMenu.Close();
                this.OpenContextMenu.Show(NorlevioDataGridView.PointToScreen(position));
            }
        }
		private void EditMenuItem_Click(object sender, EventArgs e)
		{
			OnEditSelectedSource(sender, null);
		}
		private void DelMenuItem_Click(object sender, EventArgs e)
		{
			OnDeleteSelectedSource(sender, null);
		}
		private void AddMenuItem_Click(object sender, EventArgs e)
		{
			if (AskAddSource != null)
			{
				// Subscribers receive null event arguments.
				AskAddSource(this, null);
			}
		}
		private void NorlevioDataGridView_MouseClick(object sender, MouseEventArgs e)
		{
			using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
			{
				if (e.Button != MouseButtons.Right) { return; }
				// Raised for every right-click, including those on cells, where CellMouseClick
				// then swaps this menu for the open/delete one.
				this.AddContextMenu.Show(NorlevioDataGridView.PointToScreen(e.Location));
			}
		}
		#endregion

		#region Source row
		/// <summary>
		/// Snapshot of one source for the grid: Espace is resolved from the archives manager once,
		/// at construction, and Chemin starts as the folder path.
		/// </summary>
		private class SourceRow
		{
			public SourceRow(FileSource file_source)
			{
				source = file_source;
				Chemin = source.FolderPath;
                var archiveColl = AppComponents.ArchivesMgr.GetArchiveCollection(source.ArchiveClientUrl, source.ArchiveCollectionId);
                if (archiveColl is null)
                {
                    // Shown when the archives manager finds no collection for the source's client
                    // URL and collection id.
                    Espace = "destination invalide";
                }
                else
                {
                    Espace = archiveColl.DisplayName;
				}
			}

			#region Properties
			/// <summary>
			/// Kept as the row's key: RemoveSourceRow and AddSourceRow find rows by comparing this
			/// with ==.
			/// </summary>
			public FileSource source { get; set; }
			public string Chemin { get; set; }
			public string Espace { get; set; }
			#endregion

			/// <summary>
			/// Installed as the OpenSrc handler by CellMouseClick; sender and e are not used.
			/// </summary>
			public void OpenSource(object sender, EventArgs e)
			{
				using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
				{
					// The quotes keep a path containing spaces as a single argument to explorer.
					// GetFullPath gives the system's separators (under Mono '/'), so the path's
					// trailing '\' does not escape the closing quote.
					System.Diagnostics.Process.Start("explorer.exe", "\"" + Path.GetFullPath(FilesHelper.Protege_Path(source.FolderPath)) + "\"");
				}
			}
		}
		#endregion
	}
}
