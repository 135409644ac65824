using System;

namespace NorleVio.Infrastructure.Logging
{
    public enum LogType
    {
        /// <summary>
        /// Critical is -1, so it sorts below every other level; Trace at 5 is the most verbose.
        /// </summary>
        Critical = -1,
        Log = 0,
        Error = 1,
        Warning = 2,
        Info = 3,
        Debug = 4,
        Trace = 5
    }  

    /// <summary>
    /// Disposable, so it should be used in a using block tied to the function it was obtained for.
    /// </summary>
    public interface ILoggerInstance : IDisposable
    {
        /// <summary>
        /// Writes log content
        /// </summary>
        /// <param name="type">Log level (See LogType)</param>
        /// <param name="message">Message to be logged</param>
        void Log(LogType type, string message);

        /// <summary>
        /// Log exception
        /// </summary>
        /// <param name="type">Log level</param>
        /// <param name="e">Exception to log</param>
        void Log(LogType type, Exception e, string additionalMessage = null);
    }
}
