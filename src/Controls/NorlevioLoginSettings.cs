/*
 * Edits the proxy settings and the cabinet platform choice, keeping both in
 * AppComponents.ConfigMgr and the static ProxyHelper.proxy_mode. Each time the control gets a
 * parent, the handler reloads the stored settings into the boxes and radio buttons. The proxy
 * radio buttons enable or disable the four proxy boxes. OK writes the boxes back, builds the
 * WebProxy, adjusts proxy_mode, saves the proxy and platform settings, reloads the server config
 * and raises eventProxy. Cancel raises eventProxy and saves nothing.
 */
using System;
using System.Windows.Forms;
using NorleVio.Helpers;
using NorleVio.Infrastructure.Logging;


namespace NorleVio.Controls
{
    public partial class NorlevioLoginSettings : UserControl
    {

        /// <summary>
        /// The designer texts stay on screen until ReHashText replaces them with translated
        /// strings.
        /// </summary>
        public NorlevioLoginSettings()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Both buttons raise this with null arguments, so a subscriber cannot tell OK from Cancel
        /// this way; after OK the settings are already saved.
        /// </summary>
        public event EventHandler<EventArgs> eventProxy;

        /// <summary>
        /// Nothing is written, so edits left in the boxes are overwritten by stored values the next
        /// time the control gets a parent.
        /// </summary>
        private void BoutonAnnuler_Click(object sender, EventArgs e)
        {
            using (var mlog = AppComponents.GuiLogger.GetInstance(LogType.Info, System.Reflection.MethodBase.GetCurrentMethod()))
            {
                if (this.eventProxy != null)
                {
                    this.eventProxy(this, null);
                }
            }
        }

        /// <summary>
        /// The order matters: proxy values go into ConfigMgr, the proxy is built and saved, then
        /// the platform key is written and the server config reloaded, and only then is eventProxy
        /// raised.
        /// </summary>
        private void BoutonOK_Click(object sender, EventArgs e)
        {
            using (var mlog = AppComponents.GuiLogger.GetInstance(LogType.Info, System.Reflection.MethodBase.GetCurrentMethod()))
            {
                // 1. Mettre à jour la config mémoire et la sauvegarder !
                AppComponents.ConfigMgr.ProxyUser = this.UtilisateurTextBox.Text;
                AppComponents.ConfigMgr.ProxyPassword = this.MotDePasseTextBox.Text;
                AppComponents.ConfigMgr.ProxyServer = this.ProxyServerTextBox.Text;
                // An empty or non-numeric port box gives 0, as it does when the settings are read.
                AppComponents.ConfigMgr.ProxyPort = int.TryParse(this.ProxyPortTextBox.Text, out int port) ? port : 0;
                // Only the manual radio is read; the no-proxy radio matters just by being its
                // opposite.
                AppComponents.ConfigMgr.ProxyEnable = this.ModeProxyRadioButton.Checked;
                if (AppComponents.ConfigMgr.ProxyEnable)
                {
                    // A server box that gives no valid address leaves the proxy without one, and the
                    // mode then drops to None below.
                    AppComponents.ConfigMgr.WebProxy = Uri.TryCreate("http://" + AppComponents.ConfigMgr.ProxyServer + ":" + AppComponents.ConfigMgr.ProxyPort, UriKind.Absolute, out Uri proxyAddress) ? new System.Net.WebProxy(proxyAddress) : new System.Net.WebProxy();
                    // Switching to Force and logging happen only on a change of mode, so repeated
                    // OK clicks do not log again.
                    if (ProxyHelper.proxy_mode != ProxyHelper.ProxyMode.Force)
                    {
                        using (var logger = AppComponents.MainLogger.GetInstance(LogType.Info, System.Reflection.MethodBase.GetCurrentMethod()))
                        {
                            ProxyHelper.proxy_mode = ProxyHelper.ProxyMode.Force;
                            logger.Log(LogType.Info, "Serveur Proxy forcé : " + AppComponents.ConfigMgr.ProxyServer + " / Port Proxy forcé : " + AppComponents.ConfigMgr.ProxyPort);
                        }
                    }
                }
                else
                {
                    // With manual mode off, the proxy comes from ProxyHelper.GetProxyFromIE and
                    // proxy_mode is not set here; the check below handles the no-address case.
                    AppComponents.ConfigMgr.WebProxy = ProxyHelper.GetProxyFromIE();
                }
                // Called after WebProxy is replaced in either branch, with the user and password
                // just taken from the boxes.
                AppComponents.ConfigMgr.UpdateProxyCredentials(AppComponents.ConfigMgr.ProxyUser, AppComponents.ConfigMgr.ProxyPassword);
                // Can undo the Force set above: an invalid server gives a WebProxy with a null
                // Address, so the mode goes to None.
                if (AppComponents.ConfigMgr.WebProxy.Address == null && ProxyHelper.proxy_mode != ProxyHelper.ProxyMode.None)
                {
                    using (var logger = AppComponents.MainLogger.GetInstance(LogType.Info, System.Reflection.MethodBase.GetCurrentMethod()))
                    {
                        ProxyHelper.proxy_mode = ProxyHelper.ProxyMode.None;
                        logger.Log(LogType.Info, "n'utilise pas de Proxy");
                    }

                }
                AppComponents.ConfigMgr.SaveProxyConfigToSettings();

                // 2. Gestion de la plateforme
                string platformToSave = "";

                // The designer checks the first button, so one button is normally checked; if none
                // were, the empty string would be saved.
                if (RadioButton_ArmoiresChoosed.Checked)
                {
                    platformToSave = "";
                }
                else if (RadioButton_ArmoiresSuisseChoosed.Checked)
                {
                    // These strings must match the cases in NorlevioLoginSettings_ParentChanged,
                    // or the choice will not show again when reloaded.
                    platformToSave = "suisse";
                }
                else if (RadioButton_ArmoiresSanteChoosed.Checked)
                {
                    platformToSave = "hads";
                }

                // Sauvegarde dans les paramètres
                using (var section = AppComponents.SettingsProvider.OpenRootSection())
                {
                    // The section is disposed by the using block before the reload below reads the
                    // settings back.
                    section.SetValue("Plateforme", platformToSave);
                }

                // 3. Recharger la config en mémoire (qui mettra à jour ConfigMgr.Plateforme)
                AppComponents.ConfigMgr.LoadServerConfigFromSettings();

                // Raised last, so a subscriber sees the saved and reloaded config.
                if (eventProxy != null)
                {
                    eventProxy(this, null);
                }
            }
        }

        /// <summary>
        /// Both radio buttons share this handler and it fires for the one losing its check too, but
        /// it reads only ModeProxyRadioButton, so the result is the same either way.
        /// </summary>
        private void ProxyModeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            using (var mlog = AppComponents.GuiLogger.GetInstance(LogType.Info, System.Reflection.MethodBase.GetCurrentMethod()))
            {

                this.ProxyServerTextBox.Enabled = ModeProxyRadioButton.Checked;
                this.ProxyPortTextBox.Enabled = ModeProxyRadioButton.Checked;
                this.UtilisateurTextBox.Enabled = ModeProxyRadioButton.Checked;
                this.MotDePasseTextBox.Enabled = ModeProxyRadioButton.Checked;
            }
        }

        /// <summary>
        /// Must be called for the control to show translated texts; the constructor does not call
        /// it.
        /// </summary>
        public void ReHashText()
        {
            using (var mlog = AppComponents.GuiLogger.GetInstance(LogType.Info, System.Reflection.MethodBase.GetCurrentMethod()))
            {
                TitreLabel.Text = AppComponents.I18N.GetString("NorleVio_Proxy");
                UtilisateurLabel.Text = AppComponents.I18N.GetString("NorleVio_Proxy_User");
                MotDePasseLabel.Text = AppComponents.I18N.GetString("NorleVio_Proxy_MDP");
                ModeNoProxyRadioButton.Text = AppComponents.I18N.GetString("NorleVio_No_Proxy");
                ModeProxyRadioButton.Text = AppComponents.I18N.GetString("NorleVio_Manual_Proxy");
                ProxyPortLabel.Text = AppComponents.I18N.GetString("NorleVio_Proxy_Port");
                BoutonOK.Text = AppComponents.I18N.GetString("NorleVio_Valider");
                BoutonAnnuler.Text = AppComponents.I18N.GetString("NorleVio_Annuler");

                

                // The platform labels use separate keys from the proxy ones.
                TitreLabelDataCenter.Text = AppComponents.I18N.GetString("NorleVio_Armoires_Titre");
                RadioButton_ArmoiresChoosed.Text = AppComponents.I18N.GetString("NorleVio_Armoires");
                RadioButton_ArmoiresSuisseChoosed.Text = AppComponents.I18N.GetString("NorleVio_Armoires_Suisse");
                RadioButton_ArmoiresSanteChoosed.Text = AppComponents.I18N.GetString("NorleVio_Armoires_Sante");

                BoutonOK.Text = AppComponents.I18N.GetString("NorleVio_Valider");
                BoutonAnnuler.Text = AppComponents.I18N.GetString("NorleVio_Annuler");
            }
        }

        /// <summary>
        /// Removal from a parent leaves a null Parent and nothing happens; each new parent reloads
        /// everything, dropping unsaved edits.
        /// </summary>
        private void NorlevioLoginSettings_ParentChanged(object sender, EventArgs e)
        {
            if (this.Parent != null)
            {
                // 1. Charger la config Proxy
                AppComponents.ConfigMgr.LoadProxyConfigFromSettings();
                this.UtilisateurTextBox.Text = AppComponents.ConfigMgr.ProxyUser;
                this.MotDePasseTextBox.Text = AppComponents.ConfigMgr.ProxyPassword;
                this.ProxyServerTextBox.Text = AppComponents.ConfigMgr.ProxyServer;
                // A port of 0 shows as "0".
                this.ProxyPortTextBox.Text = AppComponents.ConfigMgr.ProxyPort.ToString();
                this.ModeNoProxyRadioButton.Checked = !AppComponents.ConfigMgr.ProxyEnable;
                // Setting this fires ProxyModeRadioButton_CheckedChanged, which enables or
                // disables the proxy boxes; if the value is unchanged, no event fires and the
                // boxes keep their state.
                this.ModeProxyRadioButton.Checked = AppComponents.ConfigMgr.ProxyEnable;

                // 2. Charger la config Armoires
                AppComponents.ConfigMgr.LoadServerConfigFromSettings();
                // The same three strings that BoutonOK_Click saves, read after the reload above.
                switch (AppComponents.ConfigMgr.Plateforme)
                {
                    case "":

                        RadioButton_ArmoiresChoosed.Checked = true;
                        RadioButton_ArmoiresSuisseChoosed.Checked = false;
                        RadioButton_ArmoiresSanteChoosed.Checked = false;
                        break;
                    case "suisse":

                        RadioButton_ArmoiresChoosed.Checked = false;
                        RadioButton_ArmoiresSuisseChoosed.Checked = true;
                        RadioButton_ArmoiresSanteChoosed.Checked = false;
                        break;
                    case "hads":

                        RadioButton_ArmoiresChoosed.Checked = false;
                        RadioButton_ArmoiresSuisseChoosed.Checked = false;
                        RadioButton_ArmoiresSanteChoosed.Checked = true;
                        break;
                    // Any other stored value leaves the three buttons as they were.
                    default:
                        break;
                }
            }
        }
    }
}
