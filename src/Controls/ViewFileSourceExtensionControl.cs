/*
 * Shows one file extension as a single row: an icon, an underlined label holding the extension
 * text, and a trash icon. Clicking the label raises MustEdit, and clicking the trash icon raises
 * MustDelete. Both events carry empty arguments, so a handler that serves several rows must cast
 * the sender and read Extension to tell which one was clicked.
 */
using static NorleVio.AppComponents;
using System;
using System.Reflection;
using System.Windows.Forms;
using NorleVio.Helpers;
using NorleVio.Infrastructure.Logging;

namespace NorleVio.Controls
{
    public partial class ViewFileSourceExtensionControl : UserControl
    {
        #region events
        public event EventHandler MustDelete;
        public event EventHandler MustEdit;

        #endregion
        #region constructors
        public ViewFileSourceExtensionControl()
        {
            InitializeComponent();
            // In design mode the constructor returns here, so no tooltips are set and no logger
            // scope is opened.
            if (FormsHelper.DesignModeIsActive())
            {
                return;
            }

            using (GuiLogger.GetInstance(LogType.Info, "ViewFileSourceExtensionControl.new()"))
            {
                ToolTips.SetToolTip(PictureBoxDelExtension, I18N.GetString("NorleVio_Supprimer_Extensions"));
                ToolTips.SetToolTip(LabelExtension, I18N.GetString("NorleVio_Editer_Extension"));
                ToolTips.SetToolTip(PictureBoxExtension, I18N.GetString("NorleVio_Header_Extension"));
            }
        }

        #endregion

        #region properties
        /// <summary>
        /// The value is kept only in the label's text, with no separate field. Reading it back
        /// returns whatever the label currently shows.
        /// </summary>
        public string Extension
        {
            get
            {
                return LabelExtension.Text;
            }
            set
            {
                LabelExtension.Text = value;
            }
        }
        #endregion


        #region methods
        private void PictureBoxDelExtension_Click(object sender, EventArgs e)
        {
            using (GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                MustDelete?.Invoke(this, EventArgs.Empty);
            }
        }

        private void LabelExtension_Click(object sender, EventArgs e)
        {
            using (GuiLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                MustEdit?.Invoke(this, EventArgs.Empty);
            }
        }
        #endregion
    }
}
