/*
 * Lets the user edit a FileSource: a watched folder path for Watch sources or a name for any other
 * type, plus a destination archive and collection picked from two linked combo boxes. SetSource
 * loads the data and fills the controls, and Save reads the Source it stored. Choosing an archive
 * refills the collection list. Choosing a collection copies its display name into the name editor
 * unless that editor is in editing mode. Save checks the input, writes the values back into the
 * same Source object and raises EditionCompleted, and it shows an error state if the handler
 * leaves Success false.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NorleVio.Helpers;
using NorleVio.Infrastructure.Logging;

namespace NorleVio.Controls
{
  public partial class EditFileSourceControl : UserControl
  {
    #region Properties om.

    /// <summary>
    /// Assigned only by SetSource after the server reply succeeds; Save writes the edited values
    /// into this same instance.
    /// </summary>
    public FileSource Source { get; private set; }

    public Archive SelectedArchive
    {
      get { return (Archive)archiveCbx.SelectedItem; }
    }

    public ArchiveCollection SelectedCollection
    {
      get { return (ArchiveCollection)collectionCbx.SelectedItem; }
    }

    #endregion // Properties om.

    #region Events om.

    /// <summary>
    /// The event args carry Source as both of their values; a handler reports failure by leaving
    /// Success false.
    /// </summary>
    public event EventHandler<FileSourceUpdatedEventArgs> EditionCompleted;

    public event EventHandler EditionCancelled;

    /// <summary>
    /// Raised with a null sender and null args when the server reply to the archive listing has a
    /// negative Result.
    /// </summary>
    public event EventHandler<EventArgs> QueryLogOut;

    #endregion // Events om.

    #region Initialization om.

    public EditFileSourceControl()
    {
      this.InitializeComponent();
    }

    private void OnLoaded(object sender, EventArgs e)
    {
      // In design mode the designer texts stay as they are.
      if (FormsHelper.DesignModeIsActive()) return;

      using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodInfo.GetCurrentMethod()))
      {
        this.destinationLbl.Text = AppComponents.I18N.GetString("NorleVio_Destination");

        this.archiveLbl.Text = AppComponents.I18N.GetString("NorleVio_Armoire_Depot");

        this.collectionLbl.Text = AppComponents.I18N.GetString("NorleVio_Classeur_Depot");

        this.saveBtn.Text = AppComponents.I18N.GetString("NorleVio_Enregistrer");

        this.cancelBtn.Text = AppComponents.I18N.GetString("NorleVio_Annuler");

        this.ToolTips.SetToolTip(this.archivePict, AppComponents.I18N.GetString("NorleVio_Armoire_Depot"));

        this.ToolTips.SetToolTip(this.collectionPict, AppComponents.I18N.GetString("NorleVio_Classeur_Depot"));
      }
    }

    #endregion // Initialization om.

    #region Methods om.

    public void SetSource(FileSource source)
    {
      using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodInfo.GetCurrentMethod()))
      {
        // Only the sign of Result is read here; the archives shown below come from ArchivesMgr,
        // not from this reply.
        var listArchivesReply = AppComponents.Server.ListUserArchives(
          AppComponents.ConfigMgr.CurrentUser,
          AppComponents.ConfigMgr.CurrentUserPassword);

        if (listArchivesReply.Result < 0)
        {
          this.QueryLogOut?.Invoke(null, null);

          // Source and every control are left unchanged.
          return;
        }

        Source = source;

        this.rootLayout.SuspendLayout();

        if (source.Type == FileSourceType.Watch)
        {
          this.editSourceFolderCtrl.Visible = true;

          this.editSourceNameCtrl.Visible = false;
        }
        else
        {
          this.editSourceFolderCtrl.Visible = false;

          // IsEditing is reset to false so that the collection handler may overwrite the name
          // until a printer name is found below.
          this.editSourceNameCtrl.SourceType = source.Type;

          this.editSourceNameCtrl.Visible = true;

          this.editSourceNameCtrl.IsEditing = false;
        }

        // The handlers are detached so that setting DataSource and SelectedItem does not fire them
        // partway through setup. Each one is called once explicitly below and then attached again.
        this.archiveCbx.SelectedValueChanged -= this.OnArchivesCbxSelectedValueChanged;

        this.collectionCbx.SelectedValueChanged -= this.OnCollectionsCbxSelectedValueChanged;

        this.archiveCbx.DataSource = AppComponents.ArchivesMgr.Archives.ToArray();

        this.archiveCbx.DisplayMember = nameof(Archive.Name);

        // A new BindingContext keeps this combo's current position apart from any other binding to
        // the same data.
        this.archiveCbx.BindingContext = new BindingContext();

        var archive = AppComponents.ArchivesMgr.GetArchive(Source.ArchiveClientUrl);

        this.archiveCbx.SelectedItem = archive;

        // The collection combo must be filled for the selected archive before a collection can be
        // selected in it.
        this.OnArchivesCbxSelectedValueChanged(this, EventArgs.Empty);

        archive.Collections.TryGetValue(Source.ArchiveCollectionId, out ArchiveCollection collection);

        // A stored id that is missing from this archive falls back to the archive's first
        // collection; First throws if the archive has no collections.
        if (collection == null) collection = archive.Collections.Values.First();

        this.collectionCbx.SelectedItem = collection;

        this.OnCollectionsCbxSelectedValueChanged(this, EventArgs.Empty);

        this.archiveCbx.SelectedValueChanged += this.OnArchivesCbxSelectedValueChanged;

        this.collectionCbx.SelectedValueChanged += this.OnCollectionsCbxSelectedValueChanged;

        if (Source.Type == FileSourceType.Watch)
        {
          if (System.IO.Directory.Exists(Source.FolderPath))
          {
            this.editSourceFolderCtrl.SourcePath = Source.FolderPath;
          }
          else
          {
            // When the stored folder no longer exists, a localized prompt is shown instead of the
            // path.
            this.editSourceFolderCtrl.SourcePath = AppComponents.I18N.GetString("NorleVio_Chemin_Surveillance");
          }
        }
        else
        {
          var collectionName = collection.DisplayName;

          var printerName = Source.PrinterName;

          // Example: printer name "Bureau" with collection "Factures" shows "Bureau" and turns
          // editing on. An empty printer name, or one equal to "Factures", shows "Factures" and
          // leaves editing off, so a later collection change still renames the source.
          var nameIsSpecified = (!string.IsNullOrEmpty(printerName) && printerName != collectionName);

          this.editSourceNameCtrl.SourceName = nameIsSpecified ? printerName : collectionName;

          if (nameIsSpecified) this.editSourceNameCtrl.IsEditing = true;
        }

        this.rootLayout.ResumeLayout();
      }
    }

    #endregion // Methods om.

    #region Event handlers om.

    private void OnCancelBtnClicked(object sender, EventArgs e)
    {
      using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodInfo.GetCurrentMethod()))
      {
        this.EditionCancelled?.Invoke(this, EventArgs.Empty);
      }
    }

    private void OnSaveBtnClicked(object sender, EventArgs e)
    {
      using (AppComponents.GuiLogger.GetInstance(LogType.Warning, MethodInfo.GetCurrentMethod()))
      {
        // Error states from an earlier attempt are cleared first, so only the current failure is
        // highlighted.
        this.editSourceNameCtrl.ShowErrorState(false);

        this.editSourceFolderCtrl.ShowErrorState(false);

        if (Source.Type == FileSourceType.Watch && !System.IO.Directory.Exists(this.editSourceFolderCtrl.SourcePath))
        {
          this.editSourceFolderCtrl.ShowErrorState(true);

          return;
        }

        if (Source.Type != FileSourceType.Watch && string.IsNullOrEmpty(this.editSourceNameCtrl.SourceName))
        {
          this.editSourceNameCtrl.ShowErrorState(true);

          return;
        }

        // FolderPath is copied for every source type, not only for Watch.
        Source.FolderPath = this.editSourceFolderCtrl.SourcePath;

        // The name typed for a non-folder source is its printer name.
        if (Source.Type != FileSourceType.Watch) Source.PrinterName = this.editSourceNameCtrl.SourceName;

        Source.ArchiveClientUrl = this.SelectedArchive.ClientUrl;

        Source.UserId = this.SelectedArchive.User_Id;

        Source.ArchiveCollectionId = this.SelectedCollection.Id;

        var e2 = new FileSourceUpdatedEventArgs(Source, Source);

        this.EditionCompleted?.Invoke(this, e2);

        // On failure only the editor for the source type is marked; the fields already written
        // into Source stay as they are.
        if (!e2.Success)
        {
          if (Source.Type == FileSourceType.Watch)
          {
            this.editSourceFolderCtrl.ShowErrorState(true);
          }
          else
          {
            this.editSourceNameCtrl.ShowErrorState(true);
          }
        }
      }
    }

    private void OnArchivesCbxSelectedValueChanged(object sender, EventArgs e)
    {
      using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodInfo.GetCurrentMethod()))
      {
        // The collection list is rebuilt from the newly selected archive, with each item shown by
        // its Label.
        this.collectionCbx.DataSource = SelectedArchive.Collections.Values.ToArray();

        this.collectionCbx.DisplayMember = nameof(ArchiveCollection.Label);

        this.collectionCbx.BindingContext = new BindingContext();
      }
    }

    private void OnCollectionsCbxSelectedValueChanged(object sender, EventArgs e)
    {
      using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodInfo.GetCurrentMethod()))
      {
        // A collection change renames the source only while the user has not taken over the name.
        if (!this.editSourceNameCtrl.IsEditing)
          this.editSourceNameCtrl.SourceName = SelectedCollection.DisplayName;
      }
    }

    private void OnManageExtensionsCtrlSizeChanged(object sender, EventArgs e)
    {
      using (AppComponents.GuiLogger.GetInstance(LogType.Trace, MethodInfo.GetCurrentMethod()))
      {
        if (rootLayout == null) return;

        if (Parent == null) return;

        // The preferred height is measured at the parent's display size, and the border panel's
        // top and bottom margins are added to it. Example: a preferred height of 250 with margins
        // of 3 and 3 sets Height to 256.
        var size = rootLayout.GetPreferredSize(new Size(Parent.DisplayRectangle.Width, Parent.DisplayRectangle.Height));

        if (rootLayoutBorder == null) return;

        var border = rootLayoutBorder.Margin;

        size.Height += border.Top + border.Bottom;

        Height = size.Height;
      }
    }

    #endregion // Event handlers om.
  }
}
