/*
 * Holds the process-wide configuration: version strings, data folder paths, per-platform server
 * addresses, the logging threshold, remembered user credentials and proxy settings, most of them
 * read from and written back to the root section of AppComponents.SettingsProvider.
 * InitApplicationPaths must run before logging can write anything, because LogManager drops every
 * message while DebugLogsDirPath is empty. LoadFromSettings then fills the remaining values and
 * calls the server, user and proxy loaders in that order, each opening and disposing its own root
 * section. In updatedatabase mode the loaders also move passwords from older keys to the current
 * ones and delete the old keys.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using NorleVio.Helpers;
using NorleVio.Infrastructure.Logging;
using NorleVio.Infrastructure.Settings;

namespace NorleVio.Infrastructure.Config
{
    public class ConfigManager
    {
        #region application infos

        /// <summary>
        /// AssemblyName.FullName is the display name with version, culture and public key token,
        /// not a file name.
        /// </summary>
        public string AppExeName => Assembly.GetExecutingAssembly().GetName().FullName;

        public string CurrentVersion =>
          Assembly.GetExecutingAssembly().GetName().Version.Revision == 0
            ? Assembly.GetExecutingAssembly().GetName().Version.ToString(3)
            : Assembly.GetExecutingAssembly().GetName().Version.ToString(4);

        public string CurrentSetupExeName => string.Format("Setup_NorleVio_v{0}.exe", CurrentVersion);

        #endregion application infos

        /// <summary>
        /// Set to 1000 by LoadFromSettings and then overwritten by "Sleep_Between_Watch_Changes"
        /// when that value parses.
        /// </summary>
        public int sleepBetweenWatchChanges { get; set; }

        /// <summary>
        /// Set to 5000 by LoadFromSettings and then overwritten by "Sleep_Between_Watches", which
        /// is read with the invariant culture.
        /// </summary>
        public float sleepBetweenWatches { get; set; }

        #region Application Paths

        public string InstallDirPath { get; set; }

        public string DesktopDirPath { get; set; }

        public string AppDataDirPath { get; set; }

        public string BackupDirPath { get; set; }

        public string CsvDirPath { get; set; }

        public string ToolTipDirPath { get; set; }

        public string LogsDirPath { get; set; }

        public string DebugLogsDirPath { get; set; }

        public string TempDirPath { get; set; }

        public string PrintersDirPath { get; set; }

        public string XmlDirPath { get; set; }

        #endregion Application Paths

        #region NorleVio's LAN Server Config

        /// <summary>
        /// Prefix for the per-platform keys in LoadServerConfigFromSettings; an empty value makes
        /// those keys start with "_".
        /// </summary>
        public string Plateforme { get; set; }

        public string UpdateUrl { get; set; }

        public string ArchivesUrl { get; set; }

        public string WsdlUrl { get; set; }

        public string ArchivesVersion { get; set; }

        public string RightsVersion { get; set; }

        #endregion

        #region Printers Config

        public string PrinterDriverName { get; set; }

        public string PrinterPortName { get; set; }

        #endregion Printers Config

        #region Logging

        /// <summary>
        /// LogManager writes a message only when the numeric value of its LogType is at or below
        /// this number, so it stays 0 until LoadFromSettings reads "MaxDebugLevel".
        /// </summary>
        public int MaxDebugLevel { get; set; }

        #endregion
        #region Settings

        public string SettingsSection { get; set; }

        #endregion Settings
        #region Current User

        public string CurrentUser { get; set; }

        public string CurrentUserPassword { get; set; }

        public bool CurrentUserShouldBeRemembered { get; set; }

        public bool UserLoggedIn { get; set; }
        /// <summary>
        /// True only when a user name is set, a password is set and UserLoggedIn is true;
        /// LoadUserIdsFromSettings always sets UserLoggedIn to false, so this is false right after
        /// loading.
        /// </summary>
        public bool CurrentUserIsAuthenticated => !string.IsNullOrEmpty(CurrentUser) && UserLoggedIn && !string.IsNullOrEmpty(CurrentUserPassword);

        #endregion Current User
        #region Proxy Config

        /// <summary>
        /// Built by LoadProxyConfigFromSettings; UpdateProxyCredentials writes to it, so it must
        /// not be null when that method is called.
        /// </summary>
        public WebProxy WebProxy { get; set; }

        public string ProxyUser { get; set; }

        public string ProxyPassword { get; set; }

        public bool ProxyEnable { get; set; }

        public string ProxyServer { get; set; }

        public int ProxyPort { get; set; }

        #endregion

        /// <summary>
        /// Writes the root section to "&lt;folder&gt;/settings" and every sub-section whose name
        /// starts with "watch" to "&lt;folder&gt;/settings/&lt;name&gt;", each through the
        /// section's own exportRegistry.
        /// </summary>
        public void exportRegistry()
        {
            var regpath = @"c:/export_registry_macos";

            using (ISettingsProvider.ISettingsSection settings = AppComponents.SettingsProvider.OpenRootSection())
            {
                var pathsettings = Path.Combine(regpath, "settings");
                settings.exportRegistry(pathsettings);

                var sousclesettings = settings.GetSubSectionNames();
                foreach (var subSectionName in sousclesettings)
                {
                    // The name must be longer than five characters, so "watch1" is exported while
                    // a sub-section named exactly "watch" is skipped.
                    if (subSectionName.Length > 5 && subSectionName.Substring(0, 5) == "watch")
                    {
                        var pathsoussettings = Path.Combine(pathsettings, subSectionName);
                        using (var s = settings.OpenSubSection(subSectionName, false))
                        {
                            s.exportRegistry(pathsoussettings);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the install and data folders from settings, derives every working folder under
        /// "&lt;data&gt;/NorleVioAgent" and creates them on disk; logging writes nothing until this
        /// has run.
        /// </summary>
        public void InitApplicationPaths()
        {
            SettingsSection = "Settings";
            using (ISettingsProvider.ISettingsSection settings = AppComponents.SettingsProvider.OpenRootSection())
            {
                // GetValue has no fallback, unlike the TryGetValue on the next line, which falls
                // back to the user's roaming application-data folder.
                InstallDirPath = settings.GetValue("Install_Path");
                AppDataDirPath = settings.TryGetValue("DataDir", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
            }
            DesktopDirPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            // Backslashes are turned into forward slashes, so a data folder of C:\Data gives
            // "C:/Data/NorleVioAgent/saves".
            BackupDirPath = Path.Combine(AppDataDirPath, "NorleVioAgent/saves").Replace("\\", "/");
            CsvDirPath = Path.Combine(AppDataDirPath, "NorleVioAgent/logs/archivesCSV").Replace("\\", "/");
            ToolTipDirPath = Path.Combine(AppDataDirPath, "NorleVioAgent/logs/tooltips").Replace("\\", "/");
            LogsDirPath = Path.Combine(AppDataDirPath, "NorleVioAgent/logs").Replace("\\", "/");
            DebugLogsDirPath = Path.Combine(AppDataDirPath, "NorleVioAgent/logs/Debug").Replace("\\", "/");
            TempDirPath = Path.Combine(AppDataDirPath, "NorleVioAgent/tmp").Replace("\\", "/");
            XmlDirPath = Path.Combine(AppDataDirPath, "NorleVioAgent/logs/transfertsXML").Replace("\\", "/");

            // CreateDirectory also creates missing parent folders and does nothing when the folder
            // exists, so LogsDirPath already exists when it is created below.
            Directory.CreateDirectory(BackupDirPath);
            Directory.CreateDirectory(CsvDirPath);
            Directory.CreateDirectory(ToolTipDirPath);

            Directory.CreateDirectory(LogsDirPath);
            Directory.CreateDirectory(DebugLogsDirPath);
            Directory.CreateDirectory(TempDirPath);
            Directory.CreateDirectory(XmlDirPath);
        }

        public void LoadFromSettings()
        {
            using (AppComponents.MainLogger.GetInstance(LogType.Warning, MethodInfo.GetCurrentMethod()))
            {
                // These defaults are set first and then overwritten by the stored values. A stored
                // value that is not a number makes Parse throw, which leaves it and the ones after
                // it at these defaults, and the rest of the load goes on.
                this.sleepBetweenWatchChanges = 1000;
                this.sleepBetweenWatches = 5000f;
                this.MaxDebugLevel = 0;
                using (ISettingsProvider.ISettingsSection settings = AppComponents.SettingsProvider.OpenRootSection())
                {
                    try
                    {
                        this.sleepBetweenWatchChanges = int.Parse(settings.TryGetValue("Sleep_Between_Watch_Changes", "1000"));
                        // Read with the invariant culture, so a stored "5000.5" means the same on a
                        // machine that uses a decimal comma.
                        this.sleepBetweenWatches = float.Parse(settings.TryGetValue("Sleep_Between_Watches", "5000"), CultureInfo.InvariantCulture);
                        // The value is compared by LogManager with the numeric value of each
                        // LogType.
                        this.MaxDebugLevel =int.Parse(settings.TryGetValue("MaxDebugLevel", "0"));
                    }
                    catch (Exception) { }
                }

                // These run even when a value above failed to parse, and in this order: server
                // settings, then user ids, then proxy.
                LoadServerConfigFromSettings();
                LoadUserIdsFromSettings();
                LoadProxyConfigFromSettings();
            }
        }

        /// <summary>
        /// Each value is read from its generic key and then replaced by
        /// "&lt;Plateforme&gt;_&lt;key&gt;" when that key holds a non-empty value.
        /// </summary>
        public void LoadServerConfigFromSettings()
        {
            using (AppComponents.MainLogger.GetInstance(LogType.Warning, MethodInfo.GetCurrentMethod()))
            {
                using (ISettingsProvider.ISettingsSection settings = AppComponents.SettingsProvider.OpenRootSection())
                {
                    Plateforme = settings.TryGetValue("Plateforme", "");
                    this.UpdateUrl                 = settings.TryGetValue("Url_Update", "");
                    // With Plateforme set to "Test", a non-empty "Test_Url_Update" wins over
                    // "Url_Update"; an empty or missing one leaves the generic value in place.
                    if (settings.TryGetValue(Plateforme + "_Url_Update", "") != "")
                    {
                        this.UpdateUrl             = settings.TryGetValue(Plateforme + "_Url_Update", "");
                    }
                    this.ArchivesUrl               = settings.TryGetValue("Url_Archives", "");
                    if (settings.TryGetValue(Plateforme + "_Url_Archives", "") != "")
                    {
                        this.ArchivesUrl           = settings.TryGetValue(Plateforme + "_Url_Archives", "");
                    }
                    this.ArchivesVersion           = settings.TryGetValue("Version_Archives", "");
                    if (settings.TryGetValue(Plateforme + "_Version_Archives", "") != "")
                    {
                        this.ArchivesVersion       = settings.TryGetValue(Plateforme + "_Version_Archives", "");
                    }
                    this.WsdlUrl                   = settings.TryGetValue("Url_WSDL", "");
                    if (settings.TryGetValue(Plateforme + "_Url_WSDL", "") != "")
                    {
                        this.WsdlUrl               = settings.TryGetValue(Plateforme + "_Url_WSDL", "");
                    }
                    this.RightsVersion             = settings.TryGetValue("Version_Rights", "");
                    if (settings.TryGetValue(Plateforme + "_Version_Rights", "") != "")
                    {
                        this.RightsVersion         = settings.TryGetValue(Plateforme + "_Version_Rights", "");
                    }
                }
            }
        }

        /// <summary>
        /// Loads the remembered user name and password; the password comes from the current
        /// encrypted key, or else from the older key.
        /// </summary>
        private void LoadUserIdsFromSettings()
        {
            using (AppComponents.MainLogger.GetInstance(LogType.Warning, MethodInfo.GetCurrentMethod()))
            {
                using (ISettingsProvider.ISettingsSection settings = AppComponents.SettingsProvider.OpenRootSection())
                {
                    // The stored value must read as true or false in any case, otherwise
                    // bool.Parse throws here, outside the try below, and the exception reaches the
                    // caller.
                    this.CurrentUserShouldBeRemembered =
                        bool.Parse(settings.TryGetValue("NorleVio_Transfert_Interactif_Remember_Me_Ids", false.ToString()));
                    // When the user is not remembered, the name is cleared and the method returns
                    // before reading any password.
                    if (!this.CurrentUserShouldBeRemembered)
                    {
                        this.CurrentUser = null;
                        this.UserLoggedIn = false;
                        return;
                    }
                    this.CurrentUser = settings.TryGetValue("NorleVio_Transfert_Interactif_User", "");
                    // Even a remembered user starts logged out; another part of the program has to
                    // set UserLoggedIn.
                    this.UserLoggedIn = false;
                    try
                    {
                        // The stored value is decrypted with the "default" argument; an empty
                        // result falls back to the older key, decrypted with "old".
                        this.CurrentUserPassword = SecurityHelper.Decrypt(settings.TryGetValue("NorleVio_Transfert_Interactif_Crypted_Pass", ""), "default");
                        if (string.IsNullOrEmpty(this.CurrentUserPassword))
                        {
                            this.CurrentUserPassword = SecurityHelper.Decrypt(settings.TryGetValue("NorleVio_Transfert_Interactif_Crypt_Pass", ""), "old");
                            // In updatedatabase mode the value found under the older key is stored
                            // again, encrypted, under the current key, or the current key is
                            // deleted when nothing was found.
                            if (Program.appMode == Program.AppRunningMode.updatedatabase)
                            {
                                if (string.IsNullOrEmpty(this.CurrentUserPassword))
                                {
                                    settings.DeleteValue("NorleVio_Transfert_Interactif_Crypted_Pass");
                                }
                                else
                                {
                                    // J'AI MIS ENCRYPT QUAND-MEME POUR CREER "Crypted_Pass" :
                                    settings.SetValue("NorleVio_Transfert_Interactif_Crypted_Pass",
                                        this.CurrentUserShouldBeRemembered
                                            ? SecurityHelper.Encrypt(this.CurrentUserPassword)
                                            : "");
                                }
                            }
                        }
                        // The older keys are deleted only after the password has been read, and
                        // only when no exception was raised above, because this is inside the try.
                        if (Program.appMode == Program.AppRunningMode.updatedatabase)
                        {
                            settings.DeleteValue("NorleVio_Transfert_Interactif_Hash_Pass");
                            settings.DeleteValue("NorleVio_Transfert_Interactif_Crypt_Pass");
                        }
                    }
                    catch (Exception) { this.CurrentUserPassword = ""; }
                }
            }
        }

        /// <summary>
        /// Writes the remember flag and user name, removes the older hash key, and stores the
        /// password encrypted or deletes it when it is empty.
        /// </summary>
        public void SaveUserIdsToSettings()
        {
            using (AppComponents.MainLogger.GetInstance(LogType.Warning, MethodInfo.GetCurrentMethod()))
            {
                using (ISettingsProvider.ISettingsSection settings = AppComponents.SettingsProvider.OpenRootSection())
                {
                    settings.SetValue("NorleVio_Transfert_Interactif_Remember_Me_Ids", this.CurrentUserShouldBeRemembered);
                    settings.SetValue("NorleVio_Transfert_Interactif_User", CurrentUser);
                    settings.DeleteValue("NorleVio_Transfert_Interactif_Hash_Pass");
                    if (string.IsNullOrEmpty(this.CurrentUserPassword))
                    {
                        settings.DeleteValue("NorleVio_Transfert_Interactif_Crypted_Pass");
                    }
                    else
                    {
                        // When the user is not to be remembered, an empty string is stored in
                        // place of the encrypted password.
                        settings.SetValue("NorleVio_Transfert_Interactif_Crypted_Pass", this.CurrentUserShouldBeRemembered ? SecurityHelper.Encrypt(this.CurrentUserPassword) : "");
                    }
                }
            }
        }

        /// <summary>
        /// Removes the stored user keys and sets the remember flag to false in settings; the
        /// properties in memory keep their values.
        /// </summary>
        public void ClearUserIdsFromSettings()
        {
            using (AppComponents.MainLogger.GetInstance(LogType.Warning, MethodInfo.GetCurrentMethod()))
            {
                using (ISettingsProvider.ISettingsSection settings = AppComponents.SettingsProvider.OpenRootSection())
                {
                    settings.DeleteValue("NorleVio_Transfert_Interactif_User_Id");
                    settings.DeleteValue("NorleVio_Transfert_Interactif_User");
                    settings.DeleteValue("NorleVio_Transfert_Interactif_Hash_Pass");
                    settings.DeleteValue("NorleVio_Transfert_Interactif_Crypted_Pass");
                    settings.SetValue("NorleVio_Transfert_Interactif_Remember_Me_Ids", false);
                }
            }
        }

        /// <summary>
        /// Stores the credentials and builds a NetworkCredential on WebProxy, so WebProxy must
        /// already be set.
        /// </summary>
        public void UpdateProxyCredentials(string user, string password)
        {
            using (AppComponents.MainLogger.GetInstance(LogType.Warning, MethodInfo.GetCurrentMethod()))
            {
                this.ProxyUser = user;
                this.ProxyPassword = password;
                this.WebProxy.Credentials = new NetworkCredential(this.ProxyUser, this.ProxyPassword);
            }
        }

        /// <summary>
        /// Reads the proxy settings, then sets WebProxy either to the stored server and port or to
        /// ProxyHelper.GetProxyFromIE, and attaches the stored credentials.
        /// </summary>
        public void LoadProxyConfigFromSettings()
        {
            using (AppComponents.MainLogger.GetInstance(LogType.Warning, MethodInfo.GetCurrentMethod()))
            {
                using (ISettingsProvider.ISettingsSection settings = AppComponents.SettingsProvider.OpenRootSection())
                {
                    this.ProxyUser = settings.TryGetValue("ProxyUser", "");
                    // A value that is not true or false makes bool.Parse throw; this parse is not
                    // inside a try.
                    this.ProxyEnable = bool.Parse(settings.TryGetValue("ProxyEnable", bool.FalseString));
                    this.ProxyServer = settings.TryGetValue("ProxyServer", "testServer");
                    try
                    {
                        // A port that is not an integer becomes 0.
                        this.ProxyPort = int.Parse(settings.TryGetValue("ProxyPort", "0"));
                    }
                    catch
                    {
                        this.ProxyPort = 0;
                    }
                    try
                    {
                        // Same order as for the user password: the current key decrypted with
                        // "default", and when that is empty the older "ProxyPass" decrypted with
                        // "old".
                        this.ProxyPassword = SecurityHelper.Decrypt(settings.TryGetValue("ProxyCryptedPass", ""), "default");
                        if (string.IsNullOrEmpty(this.ProxyPassword))
                        {
                            this.ProxyPassword =
                                SecurityHelper.Decrypt(settings.TryGetValue("ProxyPass", ""), "old");
                            if (Program.appMode == Program.AppRunningMode.updatedatabase)
                            {
                                // J'AI MIS ENCRYPT QUAND-MEME POUR CREER "Crypted_Pass" :
                                if (string.IsNullOrEmpty(this.ProxyPassword))
                                {
                                    settings.DeleteValue("ProxyCryptedPass");
                                }
                                else
                                {
                                    settings.SetValue("ProxyCryptedPass", SecurityHelper.Encrypt(this.ProxyPassword));
                                }
                            }
                        }
                    }
                    catch (Exception) { this.ProxyPassword = ""; }
                    // Outside the try, so in updatedatabase mode "ProxyPass" is deleted even when
                    // decryption failed.
                    if (Program.appMode == Program.AppRunningMode.updatedatabase)
                    {
                        settings.DeleteValue("ProxyPass");
                    }

                    if (this.ProxyEnable)
                    {
                        // Turning on the stored proxy also switches ProxyHelper to Force mode for
                        // the whole process. Nothing here ever switches it back. A stored server that
                        // gives no valid address leaves the proxy without one.
                        this.WebProxy = Uri.TryCreate("http://" + this.ProxyServer + ":" + this.ProxyPort, UriKind.Absolute, out Uri proxyAddress) ? new WebProxy(proxyAddress) : new WebProxy();
                        if (ProxyHelper.proxy_mode != ProxyHelper.ProxyMode.Force)
                        {
                            // A second logger instance is taken while the method's own instance is
                            // still in use, so it logs separately at Info level.
                            using (ILoggerInstance traceProxyInst = AppComponents.MainLogger.GetInstance(LogType.Info, MethodInfo.GetCurrentMethod()))
                            {
                                ProxyHelper.proxy_mode = ProxyHelper.ProxyMode.Force;
                                // The logged values come from AppComponents.ConfigMgr, not from
                                // this instance.
                                traceProxyInst.Log(LogType.Info, "Serveur Proxy forcé : " + AppComponents.ConfigMgr.ProxyServer
                                   + " / Port Proxy forcé : " + AppComponents.ConfigMgr.ProxyPort);
                            }
                        }
                    }
                    else
                    {
                        // When the stored proxy is off, the proxy is taken from
                        // ProxyHelper.GetProxyFromIE.
                        this.WebProxy = ProxyHelper.GetProxyFromIE();
                    }
                }
                // Called after the settings section is disposed, for both branches, so WebProxy is
                // always built before its credentials are set.
                this.UpdateProxyCredentials(this.ProxyUser, this.ProxyPassword);
            }
        }

        /// <summary>
        /// Mirrors LoadProxyConfigFromSettings: an empty password deletes "ProxyCryptedPass"
        /// instead of storing an encrypted value.
        /// </summary>
        public void SaveProxyConfigToSettings()
        {
            using (AppComponents.MainLogger.GetInstance(LogType.Warning, MethodInfo.GetCurrentMethod()))
            {
                using (ISettingsProvider.ISettingsSection settings = AppComponents.SettingsProvider.OpenRootSection())
                {
                    settings.SetValue("ProxyUser", this.ProxyUser);
                    if (string.IsNullOrEmpty(this.ProxyPassword))
                    {
                        settings.DeleteValue("ProxyCryptedPass");
                    }
                    else
                    {
                        settings.SetValue("ProxyCryptedPass", SecurityHelper.Encrypt(this.ProxyPassword));
                    }
                    settings.SetValue("ProxyEnable", this.ProxyEnable);
                    settings.SetValue("ProxyServer", this.ProxyServer);
                    // Stored as text so the int.Parse in LoadProxyConfigFromSettings reads it
                    // back.
                    settings.SetValue("ProxyPort", this.ProxyPort.ToString());
                }
            }
        }
    }
}
