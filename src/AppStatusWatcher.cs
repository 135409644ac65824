/*
 * Background agent that checks for an application upgrade once a day. Each run asks the server for
 * the recommended version and stops if there is nothing to install. Otherwise it downloads the
 * package, compares the server's MD5 with the file's MD5, and on a match starts the installer
 * silently.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using NorleVio.Helpers;
using NorleVio.Infrastructure.Logging;

namespace NorleVio
{
    public class AppStatusWatcher : BackgroundAgent, IAppStatusWatcher
    {
        #region Constructors

        public AppStatusWatcher()
        {

            using (var trace = AppComponents.MainLogger.GetInstance(LogType.Warning, "AppStatusWatcher.New()"))
            {
                // By default we check once a day
                SleepTimeBetweenWork = TimeSpan.FromDays(1);
            }
        }
        #endregion

        #region Base Overrides

        /// <summary>
        /// Called by the BackgroundAgent base between sleeps. It skips the check when a stop is
        /// already in progress.
        /// </summary>
        protected override void DoWork()
        {
            using (var trace = AppComponents.MainLogger.GetInstance(LogType.Info, MethodInfo.GetCurrentMethod()))
            {
                if (Status == BackgroundAgentStatus.Stopping)
                    return;

                LookForAvailableUpgrade();
            }
        }

        #endregion

        #region Upgrade

        public void LookForAvailableUpgrade()
        {
            using (var log = AppComponents.MainLogger.GetInstance(LogType.Info, MethodInfo.GetCurrentMethod()))
            {
                var getVersionResponse = AppComponents.Server.GetRecommendedVersion();
                var newVersion = getVersionResponse.Version_Retour_Numero;

                // An empty version, "OK" or "NOK" all mean there is nothing to download.
                if (string.IsNullOrEmpty(newVersion))
                    return;

                if (newVersion == "OK" || newVersion == "NOK")
                    return;

                var url = getVersionResponse.Version_Retour_Url;

                // Download package
                var filePath = AppComponents.Server.DownloadUpgradePackage(newVersion, url);

                if (!File.Exists(filePath))
                {
                    log.Log(LogType.Warning, "Failed to download installation package.");
                    return;
                }

                // Check hash
                var hash = getVersionResponse.Version_Retour_MD5;
                var md5 = SecurityHelper.ComputeMd5HashFromFile(filePath);

                // Both hashes must be non-empty and equal as ordinal, case-sensitive strings. Hex
                // digits in different letter case would count as a mismatch.
                if (string.IsNullOrEmpty(hash) || string.IsNullOrEmpty(md5) || hash != md5)
                {
                    log.Log(LogType.Warning, "Invalid installation package hash.");
                    return;
                }

                // Install package
                RunInstallerPackage(filePath);
            }
        }

        /// <summary>
        /// Returns true as soon as the installer process starts, without waiting for it to finish,
        /// and false if Start throws. Disposing the Process object does not stop the launched
        /// installer.
        /// </summary>
        public bool RunInstallerPackage(string installerFilePath)
        {
            using (var log = AppComponents.MainLogger.GetInstance(LogType.Info, MethodInfo.GetCurrentMethod()))
            {
                using (Process process = new Process())
                {
                    process.StartInfo.FileName = installerFilePath;
                    // The Invisible running mode adds /Invisible to the silent switch.
                    if (Program.appMode == Program.AppRunningMode.Invisible)
                
                        process.StartInfo.Arguments = "/VerySilent /Invisible";
                    else
                        process.StartInfo.Arguments = "/VerySilent";

                    try
                    {
                        process.Start();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        log.Log(LogType.Warning, ex, "Unable to run installation package.");
                        return false;
                    }
                }
            }
        }

        #endregion
    }
}
