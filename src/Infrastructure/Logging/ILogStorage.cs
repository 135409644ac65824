/*
 * Declares the log domains that tag entries and the storage contract that takes message, trace and
 * exception entries, each with a domain, a LogType level and the calling function's name.
 */
using System;

namespace NorleVio.Infrastructure.Logging
{
    /// <summary>
    /// Log domain allow filtering log categories
    /// </summary>
    public enum LogDomain
    {
        Main,
        Interface,
        Transfers,
        WebRequests,
        Infos,
        I18n,
        Registry,
        Misc,
        Watches,
        FileSourcesManager
    }   

    public interface ILogStorage
    {
        void LogLevelMessage(LogDomain domain, LogType type, string functionName, string message);

        void LogLevelTrace(LogDomain domain, LogType level, string functionName, string message);

        /// <summary>
        /// The additional message is optional and defaults to null.
        /// </summary>
        void LogLevelException(LogDomain domain, LogType type, string functionName, Exception ex, string additionalMessage = null);      

    }
}
