/*
 * Hands out logger instances used in using blocks: taking one logs "Début" for a function and
 * disposing it logs "Fin", and Log calls made in between carry that function's name. Instances
 * come from a pool and are marked free again on Dispose, so nested blocks each get their own
 * instance. Every message goes to the ILogStorage with this logger's domain, and that storage
 * decides by level whether it is written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace NorleVio.Infrastructure.Logging
{
    public class RecyclingLogger : ILogger
    {
        #region IDisposable Implementation

        /// <summary>
        /// Keeps the level and function name from EnterFunction until it is disposed; Dispose logs
        /// "Fin" each time it is called.
        /// </summary>
        private class LoggerInstance : ILoggerInstance, IDisposable
        {
            private readonly ILogger _logger;
            private LogType _level;
            private string _functionName;

            public LoggerInstance(ILogger logger)
            {
                _logger = logger;
                this.IsAvailable = true;
            }

            /// <summary>
            /// Marks the instance as in use before logging, so the pool does not hand it out again
            /// until Dispose.
            /// </summary>
            public void EnterFunction(LogType level, string functionName)
            {
                this.IsAvailable = false;
                _level = level;
                _functionName = functionName;
                _logger.Trace(_level, _functionName, "Début");
            }

            #region IDisposable Members

            public void Dispose()
            {
                _logger.Trace(_level, _functionName, "Fin");
                this.IsAvailable = true;
            }

            #endregion IDisposable Members

            #region ILoggerInstance Members

            public void Log(LogType type, string message)
            {
                _logger.Log(type, _functionName, message);
            }

            public void Log(LogType type, Exception e, string additionalMessage = null)
            {
                _logger.Log(type, _functionName, e, additionalMessage);
            }

            #endregion ILoggerInstance Members

            public bool IsAvailable { get; set; }
        }

        #endregion

        private readonly LogDomain _domain;
        private readonly ILogStorage _storage;
        private readonly List<LoggerInstance> _instancePool;

        public RecyclingLogger(LogDomain domain, ILogStorage storage)
        {
            _domain = domain;
            _storage = storage;
            _instancePool = new List<LoggerInstance>();
        }

        /// <summary>
        /// Reuses the last free instance in the pool or adds a new one; instances are never
        /// removed, so the pool grows to the deepest nesting of open instances.
        /// </summary>
        public ILoggerInstance GetInstance(LogType level, string currentFunctionName)
        {
            lock (_instancePool)
            {
                var instance = _instancePool.LastOrDefault(i => i.IsAvailable);
                if (instance == null)
                {
                    instance = new LoggerInstance(this);
                    _instancePool.Add(instance);
                }

                instance.EnterFunction(level, currentFunctionName);
                return instance;
            }
        }

        /// <summary>
        /// Only the method name is passed on, so overloads of a method log under the same name.
        /// </summary>
        public ILoggerInstance GetInstance(LogType type, MethodBase methodBase)
        {
            return GetInstance(type, methodBase.Name);
        }

        #region Components Methods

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

        #endregion
    }
}
