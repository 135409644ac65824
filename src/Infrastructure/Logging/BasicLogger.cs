/*
 * Writes log entries for one domain to a storage backend, and hands out per-function scopes that
 * trace entry and exit. A scope sends its messages back through the parent logger under the
 * function name it was created with, and every storage call passes the domain fixed at
 * construction. Callers should dispose each scope, for example with a using block, to get the
 * closing trace.
 */
using System;
using System.Reflection;

namespace NorleVio.Infrastructure.Logging
{
    public class BasicLogger : ILogger
    {
        private readonly LogDomain _domain;
        private readonly ILogStorage _storage;

        public BasicLogger(LogDomain domain, ILogStorage storage)
        {
            _domain = domain;
            _storage = storage;
        }

        public ILoggerInstance GetInstance(LogType level, string currentFunctionName)
        {
            return new BasicLoggerInstance(this, level, currentFunctionName);
        }

        public ILoggerInstance GetInstance(LogType type, MethodBase methodBase)
        {
            // Only the method's name is kept, so overloads of the same method produce identical
            // trace labels.
            return GetInstance(type, methodBase.Name);
        }

        public void Trace(LogType level, string functionName, string message)
        {
            _storage.LogLevelTrace(_domain, level, functionName, message);
        }

        public void Log(LogType type, string functionName, string message)
        {
            _storage.LogLevelMessage(_domain, type, functionName, message);
        }

        public void Log(LogType type, string functionName, Exception ex, string additionalMessage = null)
        {
            _storage.LogLevelException(_domain, type, functionName, ex, additionalMessage);
        }

        private class BasicLoggerInstance : ILoggerInstance, IDisposable
        {
            private readonly ILogger _logger;
            private readonly LogType _level;
            private readonly string _functionName;

            public BasicLoggerInstance(ILogger logger, LogType level, string functionName)
            {
                _logger = logger;
                _level = level;
                _functionName = functionName;
                // Creating the scope writes the opening trace, and Dispose writes the matching
                // closing trace at the same level.
                _logger.Trace(_level, _functionName, "Début");
            }

            public void Dispose()
            {
                _logger.Trace(_level, _functionName, "Fin");
            }

            public void Log(LogType type, string message)
            {
                _logger.Log(type, _functionName, message);
            }

            public void Log(LogType type, Exception e, string additionalMessage = null)
            {
                _logger.Log(type, _functionName, e, additionalMessage);
            }
        }
    }
}
