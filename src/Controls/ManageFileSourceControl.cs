/*
 * Shows one file source through three stacked child controls: a view row, an editor and a delete
 * confirmation. SetMode makes exactly one of them visible and sizes the row to it. The view row's
 * edit and delete requests switch the mode. The editor's completion goes to the owner through
 * SourceUpdated and its Success comes back, while a confirmed deletion or a cancelled creation
 * ends in SourceDeleted. The mode field keeps the last SetMode, so completion, cancel and refresh
 * can tell a creation from an edit.
 */
using static NorleVio.AppComponents;
using System;
using System.Reflection;
using System.Windows.Forms;
using NorleVio.Infrastructure.Logging;

namespace NorleVio.Controls
{
    /// <summary>
    /// One file source of the list: shows the view row, the editor or the delete confirmation
    /// depending on the mode, and relays their events to the owner.
    /// </summary>
    public class ManageFileSourceControl : UserControl
    {
        private readonly ViewFileSourceExtensionControl viewCtrl;
        private readonly EditFileSourceControl editCtrl;
        private readonly ConfirmDeleteFileSourceControl deleteCtrl;
        private EditionMode mode;

        public event EventHandler<EventArgs> QueryLogOut;
        public event EventHandler<FileSourceUpdatedEventArgs> SourceUpdated;
        public event EventHandler SourceDeleted;

        public FileSource Source { get; set; }

        public ManageFileSourceControl()
        {
            this.viewCtrl = new ViewFileSourceExtensionControl { Dock = DockStyle.Top, Visible = false };
            this.editCtrl = new EditFileSourceControl { Dock = DockStyle.Top, Visible = false };
            this.deleteCtrl = new ConfirmDeleteFileSourceControl { Dock = DockStyle.Top, Visible = false };

            // Both requests go through SetMode, which loads the current Source into the editor or
            // the confirmation before showing it.
            this.viewCtrl.MustEdit += (s, e) => this.SetMode(EditionMode.Edit);
            this.viewCtrl.MustDelete += (s, e) => this.SetMode(EditionMode.Delete);
            this.editCtrl.EditionCompleted += this.OnEditionCompleted;
            this.editCtrl.EditionCancelled += this.OnEditionCancelled;
            this.editCtrl.QueryLogOut += (s, e) => this.QueryLogOut?.Invoke(s, e);
            // The sender is this row, not the confirmation control, so the owner can tell which
            // source to drop.
            this.deleteCtrl.DeletionConfirmed += (s, e) => this.SourceDeleted?.Invoke(this, EventArgs.Empty);
            this.deleteCtrl.DeletionCancelled += (s, e) => this.SetMode(EditionMode.View);

            foreach (Control child in new Control[] { this.viewCtrl, this.editCtrl, this.deleteCtrl })
            {
                // Only the visible child drives the row height, so a hidden child that resizes
                // itself leaves the row alone.
                child.SizeChanged += (s, e) => { if (((Control)s).Visible) this.Height = ((Control)s).Height; };
                this.Controls.Add(child);
            }
            this.Name = "ManageFileSourceControl";
        }

        /// <summary>
        /// In View mode Source is dereferenced, so Source must be set before the first
        /// SetMode(View).
        /// </summary>
        public void SetMode(EditionMode newMode)
        {
            using (GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                this.mode = newMode;
                Control shown;
                switch (newMode)
                {
                    case EditionMode.Create:
                    case EditionMode.Edit:
                        this.editCtrl.SetSource(this.Source);
                        shown = this.editCtrl;
                        break;
                    case EditionMode.Delete:
                        this.deleteCtrl.SetSource(this.Source);
                        shown = this.deleteCtrl;
                        break;
                    default:
                        // Watch sources show their folder path; every other type shows the printer
                        // name.
                        this.viewCtrl.Extension = this.Source.Type == FileSourceType.Watch ? this.Source.FolderPath : this.Source.PrinterName;
                        shown = this.viewCtrl;
                        break;
                }

                this.viewCtrl.Visible = shown == this.viewCtrl;
                this.editCtrl.Visible = shown == this.editCtrl;
                this.deleteCtrl.Visible = shown == this.deleteCtrl;
                // Needed because showing a child does not raise its SizeChanged when its size is
                // unchanged, so the handler above would not resize the row on a mode switch.
                this.Height = shown.Height;
            }
        }

        public void OnManagedSourceRefresh(object sender, EventArgs e)
        {
            // Raised from the sources manager's worker thread; only the read-only row is refreshed.
            if (!this.IsHandleCreated || this.IsDisposed) return;
            // IsHandleCreated is checked first because InvokeRequired reports false when there is
            // no handle, and BeginInvoke then throws. BeginInvoke re-enters this method on the UI
            // thread, where InvokeRequired is false.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(this.OnManagedSourceRefresh), sender, e);
                return;
            }
            // Rerunning SetMode(View) rereads Source into the row, while an open editor or
            // confirmation is left as it is.
            if (this.mode == EditionMode.View) this.SetMode(EditionMode.View);
        }

        private void OnEditionCompleted(object sender, FileSourceUpdatedEventArgs e)
        {
            using (GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                // A source being created has no original yet, which the owner reads as an addition.
                var e2 = new FileSourceUpdatedEventArgs(this.mode == EditionMode.Create ? null : e.OriginalSource, e.UpdatedSource) { Force = e.Force };
                // Force is copied separately because the constructor takes only the two sources. A
                // handler reports its outcome by setting e2.Success.
                this.SourceUpdated?.Invoke(this, e2);
                // Success goes back to the editor that raised EditionCompleted. On failure the row
                // stays in edit mode with the user's input.
                e.Success = e2.Success;
                if (e2.Success) this.SetMode(EditionMode.View);
            }
        }

        private void OnEditionCancelled(object sender, EventArgs e)
        {
            using (GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                // Cancelling a source that was never saved drops it from the list.
                if (this.mode == EditionMode.Create)
                {
                    this.SourceDeleted?.Invoke(this, EventArgs.Empty);
                }
                else
                {
                    this.SetMode(EditionMode.View);
                }
            }
        }
    }
}
