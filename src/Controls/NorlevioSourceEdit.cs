/*
 * Lets the user choose a watched folder, a target cabinet and a binder, then validates the folder
 * and saves it as a watch source through AppComponents.FileSourcesMgr. When the control gets a
 * parent, it loads either the source in editionFileSource or the defaults of a new one into the
 * fields. A 500 ms timer re-validates the path once typing pauses. That check may swap OK and
 * Cancel for a confirmation pair when the folder's desktop.ini already carries another source ID.
 * OK validates, writes the fields into editionFileSource, adds or updates it and raises
 * eventValidEdit; Cancel clears editionFileSource and raises eventQuitEdit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using NorleVio.Components;
using NorleVio.Helpers;
using NorleVio.Infrastructure.Logging;

namespace NorleVio.Controls
{
  public partial class NorlevioSourceEdit : UserControl
  {
    /// <summary>
    /// The source being edited, set by the caller before the control gets a parent. Null means a
    /// new source: ParentChanged shows defaults, and forceFolder creates the source only when OK is
    /// pressed.
    /// </summary>
    public FileSource editionFileSource = null;
    /// <summary>
    /// UTC tick count of the last edit to CheminTextBox, read by the timer to detect a pause in
    /// typing.
    /// </summary>
    private long _chemin_text_changed = 0;
    /// <summary>
    /// Path text last loaded or validated, so the timer runs testFolder only once per distinct
    /// value.
    /// </summary>
    private string _chemin_text_value = null;

    public NorlevioSourceEdit()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Refills the binder list with the collections of the selected cabinet; a fresh BindingContext
    /// gives the combo its own currency manager for the new array.
    /// </summary>
    private void OnArchivesCbxSelectedValueChanged(object sender, EventArgs e)
    {
      using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
      {
        ClasseurComboBox.DataSource = (ArmoireComboBox.SelectedItem as Archive).Collections.Values.ToArray();
        ClasseurComboBox.DisplayMember = "Label";
        ClasseurComboBox.BindingContext = new BindingContext();
      }
    }

    private void NorlevioSourceEdit_ParentChanged(object sender, EventArgs e)
    {
      // ParentChanged also fires on removal, and only a non-null parent loads the fields.
      if (this.Parent != null)
      {
        // Restores OK and Cancel and hides messages left over from a previous edit.
        useNormalButtons(true);

        // Recherche source chaude à éditer 
        FileSource sourceToEdit = editionFileSource;
        if (editionFileSource == null)
        {
          // Création d'une source "chaude" mais non enregistrée encore pour l'édition  
          sourceToEdit = AppComponents.FileSourcesMgr.CreateNewSource(FileSourceType.Watch);
          // Both lists are emptied with IntegralHeight off, and the method stops before selecting
          // anything, leaving the cabinet handler detached.
          if (sourceToEdit == null)
          {
            // pas d'archive !!!
            this.ArmoireComboBox.SelectedValueChanged -= OnArchivesCbxSelectedValueChanged;
            this.ArmoireComboBox.DataSource = null;
            this.ArmoireComboBox.IntegralHeight = false;
            this.ClasseurComboBox.DataSource = null;
            this.ClasseurComboBox.IntegralHeight = false;
            return;
          }

          // Applique des valeurs par défaut
          sourceToEdit.FolderPath = "";
          this.CheminTextBox.Text = "";
        }
        else
        {
          // Applique des valeurs 
          this.CheminTextBox.Text = editionFileSource.FolderPath;
        }

        // Désactive le handler pendant l'init
        this.ArmoireComboBox.SelectedValueChanged -= OnArchivesCbxSelectedValueChanged;

        // Armoires
        this.ArmoireComboBox.Enabled = AppComponents.ArchivesMgr.Archives.Count() > 1;
        // The cabinet list is enabled only with two or more cabinets; its own BindingContext keeps
        // its selection apart from the binder list.
        this.ArmoireComboBox.DataSource = AppComponents.ArchivesMgr.Archives.ToArray();
        this.ArmoireComboBox.DisplayMember = "Name";
        this.ArmoireComboBox.BindingContext = new BindingContext();
        // The handler is detached at this point, so the direct call below is what fills the binder
        // list for the source's cabinet.
        Archive archive = AppComponents.ArchivesMgr.GetArchive(sourceToEdit.ArchiveClientUrl);
        this.ArmoireComboBox.SelectedItem = archive;
        OnArchivesCbxSelectedValueChanged(this, EventArgs.Empty);

        // Classeurs
        ArchiveCollection editCollec;
        // When the source's collection id is not in this cabinet, TryGetValue leaves null and the
        // first collection is selected instead.
        archive.Collections.TryGetValue(sourceToEdit.ArchiveCollectionId, out editCollec);
        if (editCollec == null)
        {
          editCollec = archive.Collections.Values.First();
        }
        // After this the handler is subscribed again; removing it first keeps a single
        // subscription however many times the control is re-parented.
        this.ClasseurComboBox.SelectedItem = editCollec;

        // Réactive le handler 
        this.ArmoireComboBox.SelectedValueChanged += this.OnArchivesCbxSelectedValueChanged;

        // Pour le TextBoxTimer
        _chemin_text_value = this.CheminTextBox.Text;
      }
    }

    /// <summary>
    /// Checks the typed path and returns true when it can be saved; each failure shows a message
    /// and returns false. It may also change the text by appending a trailing backslash. With
    /// use_force false it adds the desktop.ini source ID check, which can switch to the
    /// confirmation buttons.
    /// </summary>
    private bool testFolder(bool use_force)
    {
      using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
      {
        // The finally block restores the default cursor on every return, including the early ones.
        try
        {
          // ---------------------------------------------------------
          // On change 
          // ---------------------------------------------------------
          this.Cursor = Cursors.WaitCursor;

          // ---------------------------------------------------------
          // On test 
          // ---------------------------------------------------------

          // Chemin spécifié ?
          useNormalButtons(true);
          // Resetting the buttons first hides any earlier message, so only this run's result is
          // shown. An empty path fails at once.
          if (CheminTextBox.Text == "")
          {
            this.OnErrorMessage(AppComponents.I18N.GetString("NorleVio_Destination_Folder_Error"), null);
            return false;
          }

          // Chemin existe?
          if (!Directory.Exists(CheminTextBox.Text))
          {
            // The "[chemin]" marker in the localized text is replaced with the typed path, as in
            // the messages below.
            this.OnErrorMessage(AppComponents.I18N.GetString("NorleVio_Chemin_Surveillance_Indisponible").Replace("[chemin]", CheminTextBox.Text), null);
            return false;
          }

          // On ajoute le "\" de fin de directory s'il manque !
          int pos_slash = CheminTextBox.Text.Replace('/', '\\').LastIndexOf('\\');
          // Example: in "D:\Scan" the last backslash is at index 2 and the length is 7, so the
          // text becomes "D:\Scan\". Appending fires TextChanged.
          int len = CheminTextBox.Text.Length;
          // The trailing backslash must be added before the special folder check. With it,
          // "C:\Users\" is not a prefix of "C:\UsersOld\", but it still matches
          // "C:\Users\x\Documents\". A trailing '/' (Mono's separator) counts as one.
          if (pos_slash != len - 1) { CheminTextBox.Text += "\\"; }

          // Chemin spécial?
          foreach (var sf in Enum.GetValues(typeof(Environment.SpecialFolder)).Cast<Environment.SpecialFolder>().ToList())
          {
            // This rejects the typed folder when it is a special folder or any ancestor of one,
            // because each special path gets a backslash and is then compared by prefix. Both
            // sides are compared with '\' only, as Mono gives the special paths with '/'.
            if ((Environment.GetFolderPath(sf) + "\\").Replace('/', '\\').StartsWith(CheminTextBox.Text.Replace('/', '\\')))
            {
              this.OnErrorMessage(AppComponents.I18N.GetString("NorleVio_Chemin_Surveillance_Special").Replace("[chemin]", CheminTextBox.Text), null);
              return false;
            }
          }

          // Alimentation répertoire vide ?
          List<FileInfo> myFiles = FilesHelper.GetAllDescendantFilesIn(CheminTextBox.Text, false).ToList().Where(fichier => fichier.Name.ToUpper().Equals("DESKTOP.INI") == false).ToList();
          // A non-empty folder is only a warning: the message turns orange-red but validation goes
          // on. desktop.ini is excluded case-insensitively, since it holds the source ID read
          // below.
          if (myFiles.Count() > 0)
          {
            this.OnErrorMessage(AppComponents.I18N.GetString("NorleVio_Chemin_Surveillance_Not_Empty").Replace("[chemin]", CheminTextBox.Text), null);
            ErrorLabel.ForeColor = Color.OrangeRed;
          }

          // Lecture des IDs
          //  -------------------------
          StringBuilder tmpIdSource = new StringBuilder(500);
          string fichierIni = Path.Combine(CheminTextBox.Text, "desktop.ini");
          // Reads Id_Source from the .ShellClassInfo section of the folder's desktop.ini into a
          // 500-character buffer, with "" as the default value.
          FilesHelper.MyGetPrivateProfileString(".ShellClassInfo", "Id_Source", "", tmpIdSource, (UInt32)tmpIdSource.Capacity, fichierIni);

          // Récupération de l'ID  
          //  -------------------
          string idSource = tmpIdSource.ToString();
          // A non-zero ID passes only when it equals the Id of the source being edited. Example:
          // ID "12" with editionFileSource.Id "12" is accepted, while a new source or Id "7"
          // raises the question. With use_force true, as OK passes it, this check is skipped.
          if (!use_force && idSource != null && idSource != "" && Int32.Parse(idSource) != 0)
          {
            if ((editionFileSource == null) || (editionFileSource.Id == null) || (editionFileSource.Id == "") || (Int32.Parse(editionFileSource.Id) == 0) || (editionFileSource.Id != idSource))
            {
              this.OnErrorMessage(AppComponents.I18N.GetString("NorleVio_Chemin_Surveillance_Other").Replace("[chemin]", CheminTextBox.Text), null);
              // ForceLabel is shown after OnErrorMessage, which hides it; in the reverse order the
              // question would stay invisible.
              ForceLabel.Visible = true;
              ForceLabel.Text = AppComponents.I18N.GetString("NorleVio_Unbind_Source_Question");
              // Puts the confirmation pair in the cells of OK and Cancel.
              this.useNormalButtons(false);
              return false;
            }
          }

          // C'est OK  
          //  ---------
          return true;
        }
        finally
        {
          // ---------------------------------------------------------
          // On change 
          // ---------------------------------------------------------
          this.Cursor = Cursors.Default;
        }
      }
    }

    /// <summary>
    /// Writes the form values into editionFileSource and hands it to the manager: a source with a
    /// null Id is added, any other is updated together with a snapshot of its previous values.
    /// Returns false only when no source could be created.
    /// </summary>
    private bool forceFolder(bool use_force)
    {
      using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
      {
        // Une source "editionFileSource" est en mode edition hot !
        if (editionFileSource == null)
        {
          editionFileSource = AppComponents.FileSourcesMgr.CreateNewSource(FileSourceType.Watch);
          // No cabinet available: there is no source to save the folder in.
          if (editionFileSource == null) return false;
          editionFileSource.FolderPath = "";
        }

        // MAJ Source
        FileSource editionFileSourceBackup = AppComponents.FileSourcesMgr.CreateNewSource(FileSourceType.Watch);
        // Values from before the edit, passed to UpdateSourceFromManager alongside the modified
        // source; PrinterName is not copied.
        editionFileSourceBackup.Id = editionFileSource.Id;
        editionFileSourceBackup.ArchiveClientUrl = editionFileSource.ArchiveClientUrl;
        editionFileSourceBackup.UserId = editionFileSource.UserId;
        editionFileSourceBackup.ArchiveCollectionId = editionFileSource.ArchiveCollectionId;
        editionFileSourceBackup.FolderPath = editionFileSource.FolderPath;

        // Both lists must have a selection here, since each SelectedItem is cast and dereferenced.
        editionFileSource.ArchiveClientUrl = (this.ArmoireComboBox.SelectedItem as Archive).ClientUrl;
        editionFileSource.UserId = (this.ArmoireComboBox.SelectedItem as Archive).User_Id;
        editionFileSource.ArchiveCollectionId = (this.ClasseurComboBox.SelectedItem as ArchiveCollection).Id;
        editionFileSource.FolderPath = this.CheminTextBox.Text;
        // The printer name follows the display name of the chosen binder.
        editionFileSource.PrinterName = (this.ClasseurComboBox.SelectedItem as ArchiveCollection).DisplayName;

        if (editionFileSource.Id == null)
        {
          AppComponents.FileSourcesMgr.AddSourceFromManager(editionFileSource, use_force);
        }
        else
        {
          AppComponents.FileSourcesMgr.UpdateSourceFromManager(editionFileSourceBackup, editionFileSource, use_force);
        }

        // C'est OK  
        //   ---------
        return true;
      }
    }

    public event EventHandler<EventArgs> eventValidEdit;

    /// <summary>
    /// Calls testFolder with use_force true, so only path errors block saving, not the desktop.ini
    /// ID. editionFileSource keeps the saved source afterwards.
    /// </summary>
    private void BoutonOK_Click(object sender, EventArgs e)
    {
      using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
      {
        // Validation en tant que répertoire
        if (this.testFolder(true) == false)
        {
          return;
        }

        // Validation en tant que source
        if (this.forceFolder(true) == false)
        {
          return;
        }

        // Fermeture de l'édition d'un répertoire      
        if (this.eventValidEdit != null)
        {
          // Raised with null EventArgs.
          this.eventValidEdit(this, null);
        }
      }
    }

    public event EventHandler<EventArgs> eventQuitEdit;

    private void BoutonAnnuler_Click(object sender, EventArgs e)
    {
      using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
      {
        // Dropping the source makes the next ParentChanged load defaults for a new source.
        editionFileSource = null;

        // Abandon de l'édition d'un répertoire
        if (this.eventQuitEdit != null)
        {
          this.eventQuitEdit(this, null);
        }
      }
    }

    /// <summary>
    /// Replaces the designer placeholder texts with localized strings; nothing within this control
    /// calls it.
    /// </summary>
    public void ReHashText()
    {
      using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
      {
        this.CheminLabel.Text = AppComponents.I18N.GetString("NorleVio_Label_Repertoire");
        this.EspaceLabel.Text = AppComponents.I18N.GetString("NorleVio_Destination");
        this.ArmoireLabel.Text = AppComponents.I18N.GetString("NorleVio_Armoire_Depot");
        this.ClasseurLabel.Text = AppComponents.I18N.GetString("NorleVio_Classeur_Depot");
        this.BoutonOK.Text = AppComponents.I18N.GetString("NorleVio_Valider");
        this.BoutonAnnuler.Text = AppComponents.I18N.GetString("NorleVio_Annuler");
        this.ForceLabel.Text = AppComponents.I18N.GetString("NorleVio_Unbind_Source_Question");
        this.BoutonJeSuisSur.Text = AppComponents.I18N.GetString("NorleVio_Unbind_OK");
        this.BoutonOups.Text = AppComponents.I18N.GetString("NorleVio_Unbind_Cancel");
      }
    }

    /// <summary>
    /// Only a click in the square at the right end opens the folder dialog: with width 214 and
    /// height 20, that is X from 194 upward. The dialog starts at the typed folder when it exists,
    /// otherwise at the last folder stored under Dir_Name_Scrut_Default.
    /// </summary>
    private void CheminTextBox_MouseClick(object sender, MouseEventArgs e)
    {
      using (AppComponents.GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
      {
        // Affichage de la fenêtre de sélection
        if (e.Location.X >= this.CheminTextBox.Size.Width - this.CheminTextBox.Size.Height)
        {
          FolderBrowserDialog dialogSurveillance = new FolderBrowserDialog();

          // Initialisation
          if (System.IO.Directory.Exists(this.CheminTextBox.Text))
          {
            dialogSurveillance.SelectedPath = this.CheminTextBox.Text;
          }
          else
          {
            // Derner répertoire utilisé en mode surveillance ?
            //  -------------------------------------------------
            using (var sectionRoot = AppComponents.SettingsProvider.OpenRootSection())
            {
              dialogSurveillance.SelectedPath = sectionRoot.TryGetValue("Dir_Name_Scrut_Default", null);
            }
          }

          // Sélection en mode surveillance ?
          if (dialogSurveillance.ShowDialog() == DialogResult.OK)
          {
            // Setting the text restarts the pause count, so the timer validates the chosen folder
            // shortly afterwards.
            this.CheminTextBox.Text = dialogSurveillance.SelectedPath;

            //--------------------------------------------------
            // Mémorisation du derner répertoire utilisé
            // -------------------------------------------------
            using (var sectionRoot = AppComponents.SettingsProvider.OpenRootSection())
            {
              sectionRoot.SetValue("Dir_Name_Scrut_Default", this.CheminTextBox.Text);
            }
          }
          dialogSurveillance.Dispose();
        }
      }
    }

    private void NorlevioSourceEdit_Load(object sender, EventArgs e)
    {
      // Gestion erreur 
      //  --------------
      if (FormsHelper.DesignModeIsActive() == true)
      {
        return;
      }
      // Manager warnings then appear in ErrorLabel through the same handler that testFolder uses.
      AppComponents.FileSourcesMgr.WarningSourceError += OnErrorMessage;
    }

    /// <summary>
    /// The message comes from the sender argument, and anything that is not a string leaves the
    /// label empty. It resets the colour to red, which undoes the orange-red warning, and it hides
    /// the unbind question.
    /// </summary>
    private void OnErrorMessage(object warning, EventArgs e)
    {
      ErrorLabel.ForeColor = Color.Red;
      ForceLabel.Visible = false;
      ErrorLabel.Visible = true;
      ErrorLabel.Text = warning as string;
    }

    private void CheminTextBox_MouseMove(object sender, MouseEventArgs e)
    {
      // Over the last 20 pixels the pointer becomes an arrow to hint at the clickable strip;
      // elsewhere it is a text caret.
      if (e.X > CheminTextBox.Size.Width - 20) CheminTextBox.Cursor = Cursors.Default;
      else CheminTextBox.Cursor = Cursors.IBeam;
    }

    private void CheminTextBox_TextChanged(object sender, EventArgs e)
    {
      _chemin_text_changed = DateTime.UtcNow.Ticks;
    }

    private void CheminTextBox_TimerTick(object sender, EventArgs e)
    {
      // The designer enables the timer, so ticks in design mode must not touch the services.
      if (FormsHelper.DesignModeIsActive() == true)
      {
        return;
      }

      // Ticks are 100 ns, so 5000000 is half a second. Example: after an edit at t=0, the tick at
      // 0.3 s skips and the tick at 0.8 s validates, provided the text differs from the last
      // validated value. Storing the text after testFolder records any appended backslash, so that
      // change does not trigger another run.
      if ((DateTime.UtcNow.Ticks - _chemin_text_changed) > 5000000 && _chemin_text_value != CheminTextBox.Text)
      {
        this.testFolder(false);
        _chemin_text_value = CheminTextBox.Text;
      }
    }

    /// <summary>
    /// Answers no to the unbind question by restoring OK and Cancel and moving the path. Text that
    /// differs from the saved path reverts to it. Text already equal to it, or any text when there
    /// is no source, is cleared; the timer then re-validates.
    /// </summary>
    private void BoutonOups_Click(object sender, EventArgs e)
    {
      this.useNormalButtons(true);
      if (this.editionFileSource != null)
      {
        if (this.CheminTextBox.Text != this.editionFileSource.FolderPath)
        {
          this.CheminTextBox.Text = this.editionFileSource.FolderPath;
        }
        else
        {
          this.CheminTextBox.Text = "";
        }
      }
      else
      {
        this.CheminTextBox.Text = "";
      }
    }

    private void BoutonJeSuisSur_Click(object sender, EventArgs e)
    {
      this.useNormalButtons(true);
      // ForceLabel is shown again with the confirmation text because useNormalButtons has just
      // hidden it.
      ForceLabel.Visible = true;
      ForceLabel.Text = AppComponents.I18N.GetString("NorleVio_Unbind_Source_Effective");
    }

    /// <summary>
    /// Swaps the button pairs in place: each shown button is removed and its counterpart put in the
    /// same table cell. BoutonJeSuisSur and BoutonOups start outside the table. The Parent checks
    /// run a swap only when the other pair is shown, so repeated calls change nothing. normal true
    /// also hides both messages.
    /// </summary>
    private void useNormalButtons(bool normal)
    {
      if (normal && this.BoutonOK.Parent == null && this.BoutonAnnuler.Parent == null)
      {
        // Affiche les boutons d'origine 
        int rowIndexJeSuisSur = this.NorlevioTableInterne.GetRow(this.BoutonJeSuisSur);
        int colIndexJeSuisSur = this.NorlevioTableInterne.GetColumn(this.BoutonJeSuisSur);
        this.NorlevioTableInterne.Controls.Remove(this.BoutonJeSuisSur);
        this.NorlevioTableInterne.Controls.Add(this.BoutonOK, colIndexJeSuisSur, rowIndexJeSuisSur);

        int rowIndexJeSuisNon = this.NorlevioTableInterne.GetRow(this.BoutonOups);
        int colIndexJeSuisNon = this.NorlevioTableInterne.GetColumn(this.BoutonOups);
        this.NorlevioTableInterne.Controls.Remove(this.BoutonOups);
        this.NorlevioTableInterne.Controls.Add(this.BoutonAnnuler, colIndexJeSuisNon, rowIndexJeSuisNon);
      }
      if (normal)
      {
        this.ErrorLabel.Visible = false;
        this.ForceLabel.Visible = false;
      }
      if (!normal && this.BoutonOK.Parent != null && this.BoutonAnnuler.Parent != null)
      {
        // Affiche les boutons de confirmation 
        int rowIndexJeSuisSur = this.NorlevioTableInterne.GetRow(this.BoutonOK);
        int colIndexJeSuisSur = this.NorlevioTableInterne.GetColumn(this.BoutonOK);
        this.NorlevioTableInterne.Controls.Remove(this.BoutonOK);
        this.NorlevioTableInterne.Controls.Add(this.BoutonJeSuisSur, colIndexJeSuisSur, rowIndexJeSuisSur);

        int rowIndexJeSuisNon = this.NorlevioTableInterne.GetRow(this.BoutonAnnuler);
        int colIndexJeSuisNon = this.NorlevioTableInterne.GetColumn(this.BoutonAnnuler);
        this.NorlevioTableInterne.Controls.Remove(this.BoutonAnnuler);
        this.NorlevioTableInterne.Controls.Add(this.BoutonOups, colIndexJeSuisNon, rowIndexJeSuisNon);
      }
    }
  }
}
