using System;
using System.Reflection;

namespace NorleVio.Infrastructure.Logging
{
    /// <summary>
    /// Log content later consumed by Log viewer
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Retrieve log instance for the given level
        /// </summary>
        /// <param name="currentFunctionName">Name of the current function</param>
        /// <returns>Log Instance</returns>
        ILoggerInstance GetInstance(LogType level, string currentFunctionName);

        /// <summary>
        /// Retrieve log instance for the given level
        /// </summary>
        /// <param name="methodBase">Should be MethodInfo.GetCurrentMethod()</param>
        /// <returns>Log Instance</returns>
        ILoggerInstance GetInstance(LogType type, MethodBase methodBase);

        /// <summary>
        /// Log trace message
        /// </summary>
        /// <param name="functionName"></param>
        /// <param name="message"></param>
        void Trace(LogType level, string functionName, string message);

        /// <summary>
        /// Log message
        /// </summary>
        /// <param name="type">Log level</param>
        /// <param name="message">Message to log</param>
        void Log(LogType type, string functionName, string message);

        /// <summary>
        /// Log exception
        /// </summary>
        /// <param name="type">Log level</param>
        /// <param name="ex">Exception to log</param>
        void Log(LogType type, string functionName, Exception ex, string additionalMessage = null);
    }
}
