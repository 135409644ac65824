/*
 * Shows pending file transfers in a grid bound to a sortable list of TransferRow items, one per
 * transfer id. LoadTransfers fills the list from the transfers manager and subscribes to its
 * added, progression, completed and cancelled events. UnLoadTransfers removes those handlers and
 * empties the list. Handlers that touch the list move to the UI thread with Invoke first. Deleting
 * selected rows asks for confirmation, then a thread-pool worker saves a copy of each file under a
 * session folder, cancels the transfer and reports progress. At the end, BatchDeleteEnded is
 * raised on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NorleVio.Components;
using NorleVio.Helpers;
using NorleVio.Infrastructure.Logging;


namespace NorleVio.Controls
{
    public class NorlevioTransferts : UserControl
    {


        /// <summary>
        /// The grid's data source. Adding or removing items here adds or removes grid rows through
        /// data binding, so every change goes through the UI thread.
        /// </summary>
        private readonly SortableBindingList<TransferRow> _transferRows;
        private IContainer components;
        private ImageDataGridView NorlevioDataGridView;
        private DataGridViewTextBoxColumn ColumnFileName;
        private DataGridViewProgressionColumn ColumnProgression;

        /// <summary>
        /// Class that identifies a row in the grid view.
        /// </summary>
        private class TransferRow
        {
            /// <summary>
            /// The archive display name is set only when both the archive and the collection names
            /// are non-empty; otherwise it stays null and the cell formatting handler adds no
            /// tooltip.
            /// </summary>
            public TransferRow(TransferData transferData)
            {
                TransferId = transferData.Id;
                FileName = transferData.OriginalFile.Name;
                // Progression is kept as text, starting at "0", and is later replaced with the
                // value carried by the manager's progression event.
                Progression = "0";
                IsComplete = false;
                CompletionTimestamp = null;
                if (!string.IsNullOrEmpty(transferData.FileSource.ArchiveName) &&
                    !string.IsNullOrEmpty(transferData.FileSource.ArchiveCollectionName))
                {
                    ArchiveCollectionDisplayName = transferData.FileSource.ArchiveName + " / "
                        + transferData.FileSource.ArchiveCollectionName;
                }
            }

            /// <summary>
            /// Id of the transfer.
            /// </summary>
            public string TransferId { get; set; }

            /// <summary>
            /// The file name of the transfering (or transfered) file.
            /// </summary>
            public string FileName { get; set; }

            /// <summary>
            /// The transfer progression (a value between 0 and 100)
            /// </summary>
            public string Progression { get; set; }

            /// <summary>
            /// The Archive/ArchiveCollection display name
            /// </summary>
            public string ArchiveCollectionDisplayName { get; set; }

            /// <summary>
            /// Tells if the transfer is complete or not.
            /// </summary>
            public bool IsComplete { get; set; }

            /// <summary>
            /// The datetime at which the import is complete.
            /// </summary>
            public string CompletionTimestamp { get; set; }
        }

        #region <ctor>

        public NorlevioTransferts()
        {
            InitializeComponent();
            // The list is created here but only bound to the grid in the Load handler.
            _transferRows = new SortableBindingList<TransferRow>();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Fills the column headers and the four prompt strings that ImageDataGridView paints when
        /// the grid is empty, so it must run before the empty grid is drawn for its text to appear.
        /// </summary>
        public void ReHashText()
        {
            using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                ColumnFileName.HeaderText = AppComponents.I18N.GetString("NorleVio_Transfert_ColumnHeader_Nom");
                ColumnProgression.HeaderText = AppComponents.I18N.GetString("NorleVio_Transfert_ColumnHeader_Progression");
                NorlevioDataGridView.text_content = AppComponents.I18N.GetString("NorleVio_transfert_grid_content");
                NorlevioDataGridView.text_help1 = AppComponents.I18N.GetString("NorleVio_transfert_grid_explain1");
                NorlevioDataGridView.text_help2 = AppComponents.I18N.GetString("NorleVio_transfert_grid_explain2");
                NorlevioDataGridView.text_help3 = AppComponents.I18N.GetString("NorleVio_transfert_grid_explain3");
            }
        }
        #endregion

        /// <summary>
        /// Counts every row of the grid, shown on screen or scrolled out of view.
        /// </summary>
        public Int32 PendingTransfersCount
        {
            get { return NorlevioDataGridView.Rows.Count; }
        }

        /// <summary>
        /// Counts only rows in the Selected state, unlike PendingTransfersCount.
        /// </summary>
        public Int32 SelectedTransfersCount
        {
            get { return NorlevioDataGridView.Rows.GetRowCount(DataGridViewElementStates.Selected); }
        }

        private void NorlevioTransferts_Load(object sender, EventArgs e)
        {
            // Programmatic mode stops the grid from sorting on its own; header clicks are handled
            // in transfersGridView_ColumnHeaderMouseClick. This also replaces the NotSortable mode
            // the designer gave ColumnFileName.
            ColumnFileName.SortMode = DataGridViewColumnSortMode.Programmatic;
            ColumnProgression.SortMode = DataGridViewColumnSortMode.Programmatic;
            NorlevioDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            // Turning off column generation leaves only the two designer columns, bound through
            // DataPropertyName to FileName and Progression; the other TransferRow properties get
            // no column.
            NorlevioDataGridView.AutoGenerateColumns = false;
            NorlevioDataGridView.DataSource = _transferRows;
            NorlevioDataGridView.CellFormatting += transfersGridView_CellFormatting;
            NorlevioDataGridView.DataError += transfersGridView_DataError;
            NorlevioDataGridView.KeyDown += TransfersGridView_KeyDown;
            // Mono does not focus the grid on a click after the sign-in swapped the views, so
            // its KeyDown (Delete) would never run.
            NorlevioDataGridView.MouseDown += (s, ev) => NorlevioDataGridView.Focus();
            NorlevioDataGridView.ColumnHeaderMouseClick += transfersGridView_ColumnHeaderMouseClick;
        }

        /// <summary>
        /// Event emitted each time a selected transfer has been cancelled.
        /// Emits the number of processed transfers and the total count.
        /// </summary>
        public event System.EventHandler<ProgressionChangedEventArgs> BatchDeleteProgressionChanged = null;

        /// <summary>
        /// Event emitted when the cancellation of all selected rows starts.
        /// </summary>
        public event EventHandler BatchDeleteStarted = null;

        /// <summary>
        /// Event emitted when the cancellation of all selected rows is done.
        /// </summary>
        public event EventHandler BatchDeleteEnded = null;

        #region Events Management

        /// <summary>
        /// Sets the destination archive collection as tooltip of the formatted cell.
        /// </summary>
        private void transfersGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                // Skips null values and row indexes outside the grid, such as -1 for the header
                // row.
                if (null == e.Value || e.RowIndex < 0 || e.RowIndex >= NorlevioDataGridView.Rows.Count)
                    return;

                TransferRow row = NorlevioDataGridView.Rows[e.RowIndex].DataBoundItem as TransferRow;
                if (row == null || string.IsNullOrEmpty(row.ArchiveCollectionDisplayName))
                    return;
                // Both columns get the tooltip, since the handler runs for every formatted cell of
                // the row.
                NorlevioDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "à destination de "
                    + row.ArchiveCollectionDisplayName;
            }
        }

        /// <summary>
        /// This method is automatically called when an error occurred.
        /// <remarks>This method is automatically called when an error occurred.</remarks>
        /// </summary>
        private void transfersGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            using (ILoggerInstance loggerInstance = AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                // The grid's data error is logged at Warning level and the control is repainted.
                loggerInstance.Log(LogType.Warning, e.Exception, null);
                Invalidate();
            }
        }

        #endregion Events Management

        #region Utilities Methods

        /// <summary>
        /// Rows for transfers already pending are added before the handlers are attached; later
        /// changes arrive through those handlers. Pair each call with UnLoadTransfers, which
        /// detaches the same four handlers and clears the list.
        /// </summary>
        public void LoadTransfers()
        {
            using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                foreach (TransferData tFileInfo in AppComponents.TransfersMgr.PendingTransfers)
                    AddTransferRow(tFileInfo);

                AppComponents.TransfersMgr.TransferAdded += OnTransferAdded;
                AppComponents.TransfersMgr.TransferProgressionChanged += OnTransferProgressionChanged;
                AppComponents.TransfersMgr.TransferCompleted += OnTransferCompleted;
                AppComponents.TransfersMgr.TransferCancelled += OnTransferCancelled;
            }

        }

        public void UnLoadTransfers()
        {
            using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                AppComponents.TransfersMgr.TransferAdded -= OnTransferAdded;
                AppComponents.TransfersMgr.TransferProgressionChanged -= OnTransferProgressionChanged;
                AppComponents.TransfersMgr.TransferCompleted -= OnTransferCompleted;
                AppComponents.TransfersMgr.TransferCancelled -= OnTransferCancelled;
                _transferRows.Clear();
            }
        }

        public void OnTransferAdded(object sender, TransferChangedEventArgs e)
        {
            using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                // Thread switching is left to AddTransferRow, which invokes itself on the UI
                // thread when needed.
                AddTransferRow(e.TransferData);
            }
        }

        private void OnTransferProgressionChanged(object sender, TransferProgressionChangedEventArgs e)
        {
            // Manager events can arrive on another thread. Invoke re-runs the handler on the UI
            // thread and blocks the caller until it has finished.
            if (InvokeRequired)
            {
                Invoke(new System.EventHandler<TransferProgressionChangedEventArgs>(OnTransferProgressionChanged), sender, e);
                return;
            }
            using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                // Rows are matched by transfer id; an event for an id with no row is ignored.
                TransferRow row = _transferRows.FirstOrDefault(ti => ti.TransferId == e.TransferData.Id);
                if (null == row)
                    return;
                row.Progression = e.Progression;
                // ResetItem makes the binding list tell the grid that this row changed, so the
                // progression column is redrawn with the new value.
                _transferRows.ResetItem(_transferRows.IndexOf(row));
            }
        }

        private void OnTransferCompleted(object sender, TransferChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new System.EventHandler<TransferChangedEventArgs>(OnTransferCompleted), sender, e);
                return;
            }
            using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                TransferRow row = _transferRows.FirstOrDefault(ti => ti.TransferId == e.TransferData.Id);
                if (null == row)
                    return;
                row.IsComplete = true;
                // Two-digit year, then time to the second, in local time; the row is removed from
                // the list right after.
                row.CompletionTimestamp = DateTime.Now.ToString("yy-MM-dd HH:mm:ss");
                _transferRows.Remove(row);
            }
        }

        public void OnTransferCancelled(object sender, TransferChangedEventArgs e)
        {
            using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                 // Removal goes through RemoveTransferRow, which moves itself to the UI thread.
                 RemoveTransferRow(e.TransferData.Id);
            }
        }

        public void AddTransferRow(TransferData transferData)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<TransferData>(AddTransferRow), transferData);
                return;
            }
            using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                // Missing names are looked up from the archives manager by client URL and
                // collection id, and written back into the shared TransferData. If the archive or
                // the collection is not found, the names stay empty and the row gets no
                // destination tooltip.
                if (string.IsNullOrEmpty(transferData.FileSource.ArchiveName) ||
                    string.IsNullOrEmpty(transferData.FileSource.ArchiveCollectionName))
                {
                    Archive archive = AppComponents.ArchivesMgr.GetArchive(transferData.FileSource.ArchiveClientUrl);
                    if (archive != null && archive.Collections.TryGetValue(transferData.FileSource.ArchiveCollectionId, out ArchiveCollection collection))
                    {
                        transferData.FileSource.ArchiveName = archive.Name;
                        transferData.FileSource.ArchiveCollectionName = collection.Label;
                    }
                }

                _transferRows.Add(new TransferRow(transferData));
            }
        }

        public void RemoveTransferRow(string transferId)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<string>(RemoveTransferRow), transferId);
                return;
            }
            using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                // Removes the first row with this id; an unknown id changes nothing.
                TransferRow transferRow = _transferRows.FirstOrDefault(ti => ti.TransferId == transferId);
                if (null != transferRow)
                    _transferRows.Remove(transferRow);
            }
        }

        #region Remove methods
        public void OnDeleteSelectedTransfers(object sender, EventArgs e)
        {
            using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                // Does nothing when no row is selected.
                if (SelectedTransfersCount > 0)
                {
                    RemoveSelectedTransfers();
                }
            }
        }
        private void RemoveSelectedTransfers()
        {
            using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                // Checked again here because the Delete key reaches this method directly.
                if (NorlevioDataGridView.Rows.GetRowCount(DataGridViewElementStates.Selected) == 0)
                    return;


                // Only the Yes answer continues to the deletion.
                if (DialogResult.No == MessageBox.Show(this,
                        AppComponents.I18N.GetString("NorleVio_Transferts_Selected_Del"),
                        AppComponents.I18N.GetString("NorleVio_Transferts_Del_Selection"), MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning))
                {
                    return;
                }


                // Transfer ids are gathered on the UI thread before the worker starts, so the
                // worker reads no grid state.
                List<string> transferIdsToRemove = new List<string>();
                foreach (DataGridViewRow row in NorlevioDataGridView.SelectedRows)
                {
                    TransferRow transferRow = row.DataBoundItem as TransferRow;
                    if (null != transferRow)
                        transferIdsToRemove.Add(transferRow.TransferId);
                }
                // BatchDeleteStarted is raised on the UI thread, before the work is queued.
                if (BatchDeleteStarted != null)
                    BatchDeleteStarted(this, EventArgs.Empty);



                // Runs on a pool thread. BatchDeleteProgressionChanged is raised from here, so its
                // subscribers run on this thread.
                ThreadPool.QueueUserWorkItem(delegate
                {
                    // Counts only cancelled transfers; a skipped transfer does not increase it, so
                    // the last reported value can be lower than the total.
                    int progression = 0;

                    // One session folder per batch is created, named
                    // <AppDataDirPath>/NorleVioAgent/restore/yyyyMMdd_HHmmss with forward slashes.
                    // Two batches started in the same second share the folder.
                    string stamp = string.Format("{0}/restore/{1}", "NorleVioAgent", DateTime.Now.ToString("yyyyMMdd_HHmmss"));
                    // Backslashes become forward slashes so the whole path uses one separator,
                    // matching the "/" joins used below.
                    string save_session = System.IO.Path.Combine(AppComponents.ConfigMgr.AppDataDirPath, stamp).Replace("\\", "/");

                    foreach (string transferIdToRemove in transferIdsToRemove)
                    {
                        //sauvegarde le transfer

                        TransferData td = AppComponents.TransfersMgr.GetTransfer(transferIdToRemove);

                        // When the manager no longer lists the id as pending, the transfer is
                        // looked up among active transfers.
                        if (td == null)
                            td = ((TransfersManager)AppComponents.TransfersMgr).IsActiveTransfert(transferIdToRemove);


                        if (td != null)
                        {
                            try
                            {
                                // The original directory is flattened into one folder name:
                                // separators become underscores and colons are dropped, so
                                // "D:\Work\Docs" gives "D_Work_Docs".
                                string rdir = td.OriginalFile.DirectoryPath.Replace("\\", "_").Replace("/", "_").Replace(":", "");

                                string restore_filename = string.Format("{0}/{1}", save_session, rdir);

                                var save_dir = new DirectoryInfo(restore_filename);
                                if (!save_dir.Exists)
                                    save_dir.Create();

                                restore_filename = string.Format("{0}/{1}", restore_filename, td.OriginalFile.Name);

                                // The increment sits in the condition, so the body sees i from 1
                                // to 1000. If the name is taken, the next candidate is "1-name",
                                // then "2-name", and so on, each built from save_dir. If every
                                // candidate exists, the loop ends without writing and the transfer
                                // is still cancelled below.
                                for (int i = 0; (i++) < 1000;)
                                {
                                    if (new FileInfo(restore_filename).Exists)
                                        restore_filename = string.Format("{0}/{1}", save_dir, i + "-" + td.OriginalFile.Name);
                                    else
                                    {
                                        // The copy is written from the original file's Base64
                                        // value; the first free name ends the loop.
                                        SecurityHelper.FromBase64ContentFile(restore_filename, td.OriginalFile.Base64);
                                        break;
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                // No copy could be saved (folder or file not written, or no
                                // content): this transfer is kept, and the batch goes on.
                                continue;
                            }
                        }
                        // The transfer is cancelled once its copy is saved, or when no
                        // TransferData was found.
                        AppComponents.TransfersMgr.CancelTransfer(transferIdToRemove);
                        // Progress is reported as (cancelled so far, total selected), for example
                        // (2, 5) after the second cancellation in a batch of five.
                        if (BatchDeleteProgressionChanged != null)
                            BatchDeleteProgressionChanged(this, new ProgressionChangedEventArgs(++progression, transferIdsToRemove.Count));
                    }

                    var new_dir = new DirectoryInfo(save_session);
                    // The message is shown only if at least one per-directory folder was created
                    // under the session folder.
                    if (new_dir.Exists && new_dir.GetDirectories().Count() > 0)
                    {
                        // Attached from the worker. DisplayMessageBox detaches itself on its first
                        // call, so it runs once for this batch.
                        BatchDeleteEnded += this.DisplayMessageBox;
                    }

                    // BatchDeleteEnded is raised on the UI thread with the session path, whether
                    // or not any copies were saved. Invoke holds the worker until the handlers
                    // return.
                    this.Invoke(new Action(() => {
                        if (BatchDeleteEnded != null)
                            BatchDeleteEnded(this, new EventMessageBoxArgs(save_session));
                    }));

                });
            }
        }
        /// <summary>
        /// Carries the session folder path to DisplayMessageBox through BatchDeleteEnded.
        /// </summary>
        public class EventMessageBoxArgs : EventArgs
        {
            public string save_session;
            public EventMessageBoxArgs(string save_session)
            {
                this.save_session = save_session;
            }
        }

        private void DisplayMessageBox(object sender, EventArgs e)
        {
            // Detaching first means the next batch shows the message only if its worker attaches
            // the handler again.
            BatchDeleteEnded -= DisplayMessageBox;

            string save_session = ((EventMessageBoxArgs)e).save_session;
            // The folder is opened in the file manager, as the other views do.
            Process.Start("explorer.exe", "\"" + save_session + "\"");

            // The "[dir]" marker in the localized text is replaced by the session folder path.
            MessageBox.Show(this,
                 AppComponents.I18N.GetString("NorleVio_Transferts_Selected_Restore").Replace("[dir]", save_session),
                 AppComponents.I18N.GetString("NorleVio_Transferts_Del_Selection"),
                 MessageBoxButtons.OK, MessageBoxIcon.Warning);

        }

        private void TransfersGridView_KeyDown(object sender, KeyEventArgs e)
        {
            using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                // Delete goes straight to RemoveSelectedTransfers, which checks the selection and
                // asks for confirmation itself.
                if (e.KeyCode == Keys.Delete)
                    RemoveSelectedTransfers();
            }
        }
        #endregion

        /// <summary>
        /// Sorting on a header click. A click on the column already sorted ascending sorts it
        /// descending; any other click sorts ascending and clears the glyph of the previously
        /// sorted column. Clicking FileName three times gives ascending, descending, then ascending
        /// again.
        /// </summary>
        private void transfersGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                var dgv = (DataGridView)sender;
                DataGridViewColumn column = dgv.Columns[e.ColumnIndex];
                DataGridViewColumn sortedColumn = dgv.SortedColumn;
                ListSortDirection direction;

                if (sortedColumn != null)
                {
                    if (ReferenceEquals(sortedColumn, column) && dgv.SortOrder == SortOrder.Ascending)
                        direction = ListSortDirection.Descending;
                    else
                    {
                        direction = ListSortDirection.Ascending;
                        sortedColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
                    }
                }
                else
                    direction = ListSortDirection.Ascending;

                // With a bound data source, Sort passes the request to the bound sortable list.
                dgv.Sort(column, direction);

                // The glyph is set after sorting so that it matches the direction just applied.
                if (direction == ListSortDirection.Ascending)
                    column.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                else
                    column.HeaderCell.SortGlyphDirection = SortOrder.Descending;
            }
        }

        #endregion

        #region Window Events

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Builds the grid with fixed styles, a tiled background picture and the transferts flag
        /// set, so the empty-grid prompt is painted. It also wires the Load handler that binds the
        /// data source.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle headerCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowsCellStyle = new DataGridViewCellStyle();
            NorlevioDataGridView = new ImageDataGridView();
            ColumnFileName = new DataGridViewTextBoxColumn();
            ColumnProgression = new DataGridViewProgressionColumn();
            ((ISupportInitialize)NorlevioDataGridView).BeginInit();
            SuspendLayout();
            // 
            // NorlevioDataGridView
            // 
            NorlevioDataGridView.AllowUserToAddRows = false;
            NorlevioDataGridView.AllowUserToDeleteRows = false;
            NorlevioDataGridView.AllowUserToResizeRows = false;
            NorlevioDataGridView.BackgroundColor = Color.FromArgb(247, 248, 250);
            NorlevioDataGridView.BackgroundPicture = Resources.fond_datagrid;
            NorlevioDataGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerCellStyle.BackColor = Color.White;
            headerCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            headerCellStyle.ForeColor = Color.Black;
            headerCellStyle.SelectionBackColor = SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = SystemColors.HighlightText;
            headerCellStyle.WrapMode = DataGridViewTriState.True;
            NorlevioDataGridView.ColumnHeadersDefaultCellStyle = headerCellStyle;
            NorlevioDataGridView.ColumnHeadersHeight = 18;
            NorlevioDataGridView.Columns.AddRange(new DataGridViewColumn[] { ColumnFileName, ColumnProgression });
            NorlevioDataGridView.Dock = DockStyle.Fill;
            NorlevioDataGridView.GridColor = Color.FromArgb(247, 248, 250);
            NorlevioDataGridView.Location = new Point(0, 0);
            NorlevioDataGridView.Margin = new Padding(0);
            NorlevioDataGridView.Name = "NorlevioDataGridView";
            NorlevioDataGridView.RowHeadersVisible = false;
            rowsCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowsCellStyle.BackColor = Color.FromArgb(240, 240, 240);
            rowsCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            rowsCellStyle.ForeColor = Color.FromArgb(39, 81, 116);
            rowsCellStyle.SelectionBackColor = Color.FromArgb(102, 181, 170);
            rowsCellStyle.SelectionForeColor = Color.White;
            NorlevioDataGridView.RowsDefaultCellStyle = rowsCellStyle;
            NorlevioDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            NorlevioDataGridView.Size = new Size(607, 369);
            NorlevioDataGridView.TabIndex = 2;
            NorlevioDataGridView.transferts = true;
            // 
            // ColumnFileName
            // 
            ColumnFileName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ColumnFileName.DataPropertyName = "FileName";
            ColumnFileName.HeaderText = "ici le nom";
            ColumnFileName.Name = "ColumnFileName";
            ColumnFileName.ReadOnly = true;
            ColumnFileName.Resizable = DataGridViewTriState.True;
            ColumnFileName.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnProgression
            // 
            ColumnProgression.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ColumnProgression.DataPropertyName = "Progression";
            ColumnProgression.HeaderText = "ici la progression";
            ColumnProgression.Name = "ColumnProgression";
            ColumnProgression.ReadOnly = true;
            // 
            // NorlevioTransferts
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(NorlevioDataGridView);
            Name = "NorlevioTransferts";
            Size = new Size(607, 369);
            Load += NorlevioTransferts_Load;
            ((ISupportInitialize)NorlevioDataGridView).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
