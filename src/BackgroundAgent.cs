using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Threading;
using NorleVio.Infrastructure.Logging;

namespace NorleVio
{
    /// <summary>
    /// Base class of a BackgroundAgent
    /// </summary>
    public abstract class BackgroundAgent : IBackgroundAgent
    {
        // Attributes
        protected BackgroundAgentStatus _status;
        /// <summary>
        /// Cleared by the loop itself on exit so the next StartRunning creates a fresh thread.
        /// </summary>
        private Thread _thread;
        /// <summary>
        /// Starts signalled so waiting on an agent that never started returns at once.
        /// </summary>
        private ManualResetEvent _statusChangedEvent;
        /// <summary>
        /// Guards _status and _thread, so a start or stop and the loop's own changes of them
        /// never interleave.
        /// </summary>
        private readonly object _statusLock = new object();

        /// <summary>
        /// Initializes a new BackgroundAgent instance ready to be used
        /// </summary>
        protected BackgroundAgent()
        {
            _status = BackgroundAgentStatus.Stopped;
            _statusChangedEvent = new ManualResetEvent(true);
        }

        /// <summary>
        /// The running loop of the agent thread
        /// </summary>
        protected virtual void CircleOfLife()
        {
            using (var logger = AppComponents.MainLogger.GetInstance(LogType.Info, MethodInfo.GetCurrentMethod()))
            {
                // Reached from Starting; setting Running then signalling releases StartRunning
                // waiters. A StopRunning that came first, while still Starting, stands.
                lock (_statusLock)
                {
                    if (_status == BackgroundAgentStatus.Starting)
                        _status = BackgroundAgentStatus.Running;
                    _statusChangedEvent.Set();
                }
                // Stopping (or a start cancelled into Stopped) is the only exit condition. It is
                // decided under the lock, so a StartRunning that flips Stopping back to Running
                // either comes before it and keeps the loop going, or after it and finds Stopped
                // with no thread.
                while(true)
                {
                    lock (_statusLock)
                    {
                        if (_status == BackgroundAgentStatus.Stopping || _status == BackgroundAgentStatus.Stopped)
                        {
                            // Stopped is signalled only once the loop leaves, so StopRunning
                            // waiters know the thread is done.
                            _status = BackgroundAgentStatus.Stopped;
                            _thread = null;
                            _statusChangedEvent.Set();
                            break;
                        }
                    }
                    if(!BackgroundAgent.last_operation_succeeded)
                    {
                        // After a failure the agent idles for ten minutes, polling every second,
                        // before retrying.
                        if((DateTime.Now - BackgroundAgent.wrong_operation_instant).TotalSeconds <= 10 * 60)
                        {
                            Thread.Sleep(1000);
                            continue;
                        }
                            
                        else
                        {
                            // The pause is shared by all agents because these fields are static.
                            BackgroundAgent.failed_operations_counter = new Stack<bool>();
                            BackgroundAgent.last_operation_succeeded = true;
                        }
                    }
                    
                    try
                    {
                        DoWork();
                    }
                    catch(Exception ex)
                    {
                        // Work failures are logged and the loop keeps running; only Stopping ends
                        // it.
                        logger.Log(LogType.Error, ex);
                    }
                    var startSleep = DateTime.UtcNow;
                    var timeSlept = new TimeSpan();
                    // Sleeps in one-second steps so a stop request is noticed within about a
                    // second instead of after the full interval.
                    while (_status != BackgroundAgentStatus.Stopping && timeSlept < SleepTimeBetweenWork)
                    {
                        Thread.Sleep(1000);
                        timeSlept = DateTime.UtcNow - startSleep;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the sleep time between two actions in running mode
        /// </summary>
        protected TimeSpan SleepTimeBetweenWork { get; set; }

        /// <summary>
        /// Gets the current status
        /// </summary>
        public BackgroundAgentStatus Status => _status;

        /// <summary>
        /// Indicates whether the agent's operation loop should stop until next
        /// user request
        /// </summary>
        public static Stack<bool> failed_operations_counter = new Stack<bool>();
        /// <summary>
        /// Shared by every agent: a failure recorded by one pauses all of them.
        /// </summary>
        public static bool last_operation_succeeded = true;
        /// <summary>Datetime of the last wrong operation occuring.</summary>
        public static DateTime wrong_operation_instant = DateTime.Now;

        /// <summary>
        /// Starting counts as running so a second start does not reset the event.
        /// </summary>
        public bool IsRunning
        {
            get
            {
                return _status == BackgroundAgentStatus.Starting || _status == BackgroundAgentStatus.Running;
            }
        }

        /// <summary>
        /// Start the agent work operations.
        /// </summary>
        /// <returns>This method immediately returns a ManualResetEvent instance
        /// that is carried to the 'Set' state when the agent has really stopped </returns>
        public ManualResetEvent StartRunning()
        {
            using (var logger = AppComponents.MainLogger.GetInstance(LogType.Info, MethodInfo.GetCurrentMethod()))
            {
                lock (_statusLock)
                {
                    // Cancels a pending stop: the loop keeps running, so waiters are released at once.
                    if (_status == BackgroundAgentStatus.Stopping)
                    {
                        _statusChangedEvent.Set();
                        _status = BackgroundAgentStatus.Running;
                    }
                    else if (_status != BackgroundAgentStatus.Starting && _status != BackgroundAgentStatus.Running)
                    {
                        _statusChangedEvent.Reset();
                        _status = BackgroundAgentStatus.Starting;
                    }

                    // A user start clears any failure pause for every agent.
                    BackgroundAgent.failed_operations_counter = new Stack<bool>();
                    BackgroundAgent.last_operation_succeeded = true;

                    if (_thread == null)
                        _thread = new Thread(CircleOfLife);
                    // A thread that is still alive while stopping is reused rather than started twice;
                    // the loop clears _thread under the lock as it leaves, so a stopped one is never
                    // taken for alive.
                    if (!_thread.IsAlive)
                    {
                        _thread.IsBackground = true;
                        _thread.Start();
                    }
                }

                return _statusChangedEvent;
            }
        }

        /// <summary>
        /// Stops the agent work operations.
        /// </summary>
        /// <returns>This method immediately returns a ManualResetEvent instance
        /// that is carried to the 'Set' state when the agent has really stopped 
        /// </returns>
        public ManualResetEvent StopRunning()
        {
            using (var logger = AppComponents.MainLogger.GetInstance(LogType.Info, MethodInfo.GetCurrentMethod()))
            {
                lock (_statusLock)
                {
                    // A start that has not reached the loop yet is cancelled directly; the loop, once it
                    // runs, sees Stopped and leaves at once.
                    if (_status == BackgroundAgentStatus.Starting)
                    {
                        _statusChangedEvent.Set();
                        _status = BackgroundAgentStatus.Stopped;
                    }
                    else if (_status != BackgroundAgentStatus.Stopping && _status != BackgroundAgentStatus.Stopped)
                    {
                        _statusChangedEvent.Reset();
                        _status = BackgroundAgentStatus.Stopping;
                    }
                }

                return _statusChangedEvent;
            }
        }

        /// <summary>
        /// Restarts the agent immediately (drops the wait for next work, if
        /// sleeping)
        /// </summary>
        public void ForceRestart()
        {
            // Waiting for a full stop ensures the new start spawns a fresh loop with no leftover
            // sleep.
            if (IsRunning)
                StopRunning().WaitOne();
            StartRunning();
        }

        /// <summary>
        /// This is called when the agent thread is started
        /// </summary>
        protected abstract void DoWork();
    }
}
