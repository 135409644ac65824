/*
 * Stores log messages for every domain: GetLogger hands out one RecyclingLogger per domain, and
 * those loggers call back into the LogLevel methods here. Each message is written only when the
 * numeric value of its LogType is at or below ConfigMgr.MaxDebugLevel, to daily files per process
 * under DebugLogsDirPath, with Debug and Info messages also copied to a "_Minor" file and Error
 * and Critical messages to a "_Major" file. Writes are serialized by one lock, and any failure
 * while writing is dropped.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace NorleVio.Infrastructure.Logging
{
    public class LogManager : ILogStorage
    {
        private readonly object _loggingLock = new object();
        private readonly Dictionary<LogDomain, ILogger> _loggers = new Dictionary<LogDomain, ILogger>();


        /// <summary>
        /// A logger is created on the first request for its domain and the same object is returned
        /// after that.
        /// </summary>
        public ILogger GetLogger(LogDomain domain)
        {
            ILogger logger = null;
            if (!_loggers.TryGetValue(domain, out logger))
            {
                logger = new RecyclingLogger(domain, this);
                _loggers.Add(domain, logger);
            }

            return logger;
        }

        /// <summary>
        /// For a domain named D, Info gives "D" and "D_Minor", Error gives "D" and "D_Major", and
        /// Warning gives only "D".
        /// </summary>
        private IEnumerable<string> GetLogFileNames(LogDomain domain, LogType type)
        {
            List<string> logFileNames = new List<string>();
            logFileNames.Add(domain.ToString());

            if (type == LogType.Debug || type == LogType.Info)
            {
                logFileNames.Add(domain.ToString() + "_Minor");
            }

            if (type == LogType.Error || type == LogType.Critical)
            {
                logFileNames.Add(domain.ToString() + "_Major");
            }

            return logFileNames;
        }

        private void LogMessage(LogDomain domain, LogType type, string functionName, string message)
        {
            try
            {
                lock (_loggingLock)
                {

                    // Nothing is written while the debug folder is not set, that is, before
                    // ConfigMgr.InitApplicationPaths has run.
                    if (string.IsNullOrEmpty(AppComponents.ConfigMgr.DebugLogsDirPath))
                    {
                        return;
                    }
                    Directory.CreateDirectory(AppComponents.ConfigMgr.DebugLogsDirPath);
                    // The files are named "<folder>/<yyyy-MM-dd>_<process id>_<suffix>.log", so
                    // each day and each process get their own files.
                    string filename = AppComponents.ConfigMgr.DebugLogsDirPath + "/" + DateTime.Now.ToString("yyyy-MM-dd") + "_" + Process.GetCurrentProcess().Id + "_";

                    foreach (string fileSuffix in GetLogFileNames(domain, type))
                    {
                        using (StreamWriter w = File.AppendText(filename + fileSuffix + ".log"))
                        {
                            w.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " | " + type.ToString() + " | " + functionName + " | " + message);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Log failed - ignoring
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
            }
        }

        public void LogLevelTrace(LogDomain domain, LogType level, string functionName, string message)
        {
            // The filter is applied here, before LogMessage, so LogMessage itself writes every
            // message it gets.
            if ((int)level <= AppComponents.ConfigMgr.MaxDebugLevel)
            {
                LogMessage(domain, level, functionName, message);
            }
        }

        private void LogException(LogDomain domain, LogType type, string functionName, Exception ex, string additionalMessage = null)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder("ERROR ");
            if (string.IsNullOrEmpty(additionalMessage))
            {
                sb.Append(": ");
            }
            else
            {
                // With an extra text "save" the header reads "ERROR  (save):", with two spaces,
                // and without one it reads "ERROR : ".
                sb.AppendFormat(" ({0}):", additionalMessage);
            }

            bool inner = false;
            // Follows the InnerException chain, so each nested exception adds its message and
            // stack trace after an "Inner Exception:" line.
            while (ex != null)
            {
                if (inner)
                {
                    sb.AppendLine().AppendLine().Append("Inner Exception:");
                }
                sb.AppendLine(ex.Message);
                sb.AppendLine("StackTrace:");
                sb.AppendLine(ex.StackTrace);
                ex = ex.InnerException;
                inner = true;
            }
            LogMessage(domain, type, functionName, sb.ToString());
        }

        public void LogLevelMessage(LogDomain domain, LogType type, string functionName, string message)
        {
            if ((int)type <= AppComponents.ConfigMgr.MaxDebugLevel)
            {
                LogMessage(domain, type, functionName, message);
            }
        }

        public void LogLevelException(LogDomain domain, LogType type, string functionName, Exception ex, string additionalMessage = null)
        {
            if ((int)type <= AppComponents.ConfigMgr.MaxDebugLevel)
            {
                LogException(domain, type, functionName, ex, additionalMessage);
            }
        }
    }
}
