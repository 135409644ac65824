/*
 * Shows a bordered panel that asks whether to delete a file source. SetSource puts the source's
 * folder path in the bold title. The Oui and Non buttons only raise DeletionConfirmed or
 * DeletionCancelled, with empty arguments. The owner subscribes to these events and does the
 * deleting or dismissing itself.
 */
using static NorleVio.AppComponents;
using System;
using System.Reflection;
using System.Windows.Forms;
using NorleVio.Helpers;
using NorleVio.Infrastructure.Logging;

namespace NorleVio.Controls
{
    public partial class ConfirmDeleteFileSourceControl : UserControl
    {
        public event EventHandler DeletionConfirmed;
        public event EventHandler DeletionCancelled;

        public ConfirmDeleteFileSourceControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on Load, which the designer wires up. It replaces the French designer texts with
        /// I18N strings, so the labels are only localized once the control first loads. The title
        /// is left alone.
        /// </summary>
        private void OnLoaded(object sender, EventArgs e)
        {
            if (FormsHelper.DesignModeIsActive())
            {
                return;
            }

            using (GuiLogger.GetInstance(LogType.Warning, MethodBase.GetCurrentMethod()))
            {
                questionLbl.Text = I18N.GetString("NorleVio_Reellement_Supprimer");
                confirmBtn.Text = I18N.GetString("NorleVio_Oui");
                cancelBtn.Text = I18N.GetString("NorleVio_Non");
            }
        }

        /// <summary>
        /// The source must not be null, since FolderPath is read straight from it. Until this is
        /// called, the title keeps the designer text "Label1".
        /// </summary>
        public void SetSource(FileSource source)
        {
            using (GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                titleLbl.Text = source.FolderPath;
            }
        }

        private void OnConfirmBtnClicked(object sender, EventArgs e)
        {
            using (GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                DeletionConfirmed?.Invoke(this, EventArgs.Empty);
            }
        }

        private void OnCancelBtnClicked(object sender, EventArgs e)
        {
            using (GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                DeletionCancelled?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
