#define ArmoiresMedicales

namespace NorleVio.Controls
{
    using static NorleVio.AppComponents;

    using System;
    using System.Windows.Forms;
    using NorleVio.Infrastructure.Logging;
    using System.Reflection;


    public partial class NorlevioArmoire : UserControl
    {
        public NorlevioArmoire()
        {
            // Designer generated this
            this.InitializeComponent();
        }


        /// <summary>
        /// Evenement de passage de cet objet: ne rien faire ou activer le parent
        /// </summary>
        public event EventHandler<EventArgs> eventArmoire;


        private void BoutonAnnuler_Click(object sender, EventArgs e)
        {
            using (GuiLogger.GetInstance(LogType.Info, MethodInfo.GetCurrentMethod()))
            {
                if (this.eventArmoire != null)
                {
                    this.eventArmoire(this, null);
                }
            }
        }


        private void BoutonOK_Click(object sender, EventArgs e)
        {
            using (GuiLogger.GetInstance(LogType.Info, MethodInfo.GetCurrentMethod()))
            {
                string plateforme = "";

                #if ArmoiresMedicales
                            if (RadioButton_ArmoiresChoosed.Checked)
                            {
                                plateforme = "";
                            }
                            else if (RadioButton_ArmoiresSuisseChoosed.Checked)
                            {
                                plateforme = "suisse";
                            }
                            else if (RadioButton_ArmoiresSanteChoosed.Checked)
                            {
                                plateforme = "hads";
                            }
                #endif

                using (NorleVio.Infrastructure.Settings.ISettingsProvider.ISettingsSection section = SettingsProvider.OpenRootSection())
                {
                    section.SetValue("Plateforme", plateforme);
                }
                ConfigMgr.LoadServerConfigFromSettings();

                if (this.eventArmoire != null)
                {
                    this.eventArmoire(this, null);
                }
            }
        }


        public void ReHashText()
        {
            using (GuiLogger.GetInstance(LogType.Info, MethodInfo.GetCurrentMethod()))
            {
                this.TitreLabel.Text = AppComponents.I18N.GetString("NorleVio_Armoires_Titre");

                this.RadioButton_ArmoiresChoosed.Text = AppComponents.I18N.GetString("NorleVio_Armoires");
                this.RadioButton_ArmoiresSuisseChoosed.Text = AppComponents.I18N.GetString("NorleVio_Armoires_Suisse");
                this.RadioButton_ArmoiresSanteChoosed.Text = AppComponents.I18N.GetString("NorleVio_Armoires_Sante");

                this.BoutonOK.Text = AppComponents.I18N.GetString("NorleVio_Valider");
                this.BoutonAnnuler.Text = AppComponents.I18N.GetString("NorleVio_Annuler");
            }
        }

        private void ArmoireChoiceRadioButton_Changed(object sender, EventArgs e)
        {
            using (GuiLogger.GetInstance(LogType.Info, MethodInfo.GetCurrentMethod()))
            {
            }
        }

        private void NorlevioLoginArmoire_ParentChanged(object sender, EventArgs e)
		{
            if( this.Parent != null)
				{
                ConfigMgr.LoadServerConfigFromSettings();
                switch (ConfigMgr.Plateforme)
                {
                    case "":
                        {
                            RadioButton_ArmoiresChoosed.Checked = true;
                            RadioButton_ArmoiresSuisseChoosed.Checked = false;
                            RadioButton_ArmoiresSanteChoosed.Checked = false;
                            break;
                        }
                    case "suisse":
                        {
                            RadioButton_ArmoiresChoosed.Checked = false;
                            RadioButton_ArmoiresSuisseChoosed.Checked = true;
                            RadioButton_ArmoiresSanteChoosed.Checked = false;
                            break;
                        }
                    case "hads":
                        {
                            RadioButton_ArmoiresChoosed.Checked = false;
                            RadioButton_ArmoiresSuisseChoosed.Checked = false;
                            RadioButton_ArmoiresSanteChoosed.Checked = true;
                            break;
                        }
                }
            }
        }
	}
}
