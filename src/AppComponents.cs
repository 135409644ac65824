/*
 * Holds the application-wide components as static fields and builds them in a fixed order in
 * Initialize: settings and config paths, then the per-domain loggers that later steps write to,
 * then the language strings, then a single-instance check that may end the process, and only then
 * the config, server and managers, ending with the archive sign-in. TestServerChannel either
 * serves a RemoteObject over an IPC channel, or, when a channel name is already taken, calls the
 * running instance's RemoteObject and exits. StartAgents and StopAgents drive the three background
 * agents and can block until each agent reports its change.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using System.Windows.Forms;
using NorleVio.Infrastructure.Config;
using NorleVio.Infrastructure.I18n;
using NorleVio.Infrastructure.Logging;
using NorleVio.Infrastructure.Settings;
using NorleVio.Infrastructure.Web;

namespace NorleVio
{
    /// <summary>
    /// Holds the application wide components
    /// </summary>
    public static class AppComponents
    {
        public static AppContext context;
        /// <summary>
        /// Every field below is null until Initialize assigns it, and other classes read these
        /// fields directly; for instance, the ArchivesManager constructor needs MainLogger to exist
        /// already.
        /// </summary>
        public static ConfigManager ConfigMgr;
        public static LogManager LogMgr;
        public static ISettingsProvider SettingsProvider;
        public static ILanguageProvider I18N;
        public static INorleVioServer Server;
        public static IAppStatusWatcher StatusWatcher;
        public static IArchivesManager ArchivesMgr;
        public static ITransfersManager TransfersMgr;
        public static IFileSourcesManager FileSourcesMgr;
        /// <summary>
        /// Each logger comes from LogMgr for its own LogDomain, so one manager serves every domain.
        /// </summary>
        public static ILogger MainLogger;
        public static ILogger I18nLogger;
        public static ILogger GuiLogger;
        public static ILogger TransfersLogger;
        public static ILogger WatchesLogger;
        public static ILogger FileSourcesManagerLogger;
        public static ILogger WebLogger;
        public static ILogger MiscLogger;

        /// <summary>
        /// Creates and loads every application component
        /// </summary>
        public static void Initialize()
        {
            SettingsProvider = new FileSettingsProvider();
            ConfigMgr = new ConfigManager();
            ConfigMgr.InitApplicationPaths();

            LogMgr = new LogManager();
            // The loggers are made before anything else logs, since every later step of Initialize
            // writes to MainLogger.
            MainLogger = LogMgr.GetLogger(LogDomain.Main);
            I18nLogger = LogMgr.GetLogger(LogDomain.I18n);
            GuiLogger = LogMgr.GetLogger(LogDomain.Interface);
            TransfersLogger = LogMgr.GetLogger(LogDomain.Transfers);
            WatchesLogger = LogMgr.GetLogger(LogDomain.Watches);
            FileSourcesManagerLogger = LogMgr.GetLogger(LogDomain.FileSourcesManager);
            WebLogger = LogMgr.GetLogger(LogDomain.WebRequests);
            MiscLogger = LogMgr.GetLogger(LogDomain.Misc);
            MainLogger.Log(LogType.Info, "InitializeAppComponents", "Initialized loggers");

            // The language strings are loaded before TestServerChannel because its exit path reads
            // its message and title from I18N.
            I18N = new FlatFileLanguageProvider();
            I18N.Load();
            MainLogger.Log(LogType.Info, "InitializeAppComponents", "Language file loaded");

            // Runs before the config and managers load, so a second launch that hands over to a
            // running instance exits without signing in or building any manager.
            TestServerChannel();

            ConfigMgr.LoadFromSettings();
            MainLogger.Log(LogType.Info, "InitializeAppComponents", "Config loaded");

            Server = new HttpNorleVioServer();
            ArchivesMgr = new ArchivesManager();
            StatusWatcher = new AppStatusWatcher();
            FileSourcesMgr = new FileSourcesManager();
            FileSourcesMgr.Load();
            TransfersMgr = new TransfersManager();
            // Load relies on Server, set above, and on the credentials read by LoadFromSettings. A
            // failed sign-in is caught inside Load, so Initialize still completes, with the
            // archives left unloaded.
            ArchivesMgr.Load(ConfigMgr.CurrentUser, ConfigMgr.CurrentUserPassword);
            MainLogger.Log(LogType.Info, "InitializeAppComponents", "Initialization completed");
        }

        /// <summary>
        /// Registers this instance as the single running one, or hands over to
        /// an already running instance and exits
        /// </summary>
        public static void TestServerChannel()
        {
            // Stays empty unless a name is found taken; it then holds that name and decides
            // between the server and client paths below.
            string usedChannelName = "";
            var channelNames = new List<string>();
            // Names are tried in this order: the shared name first, then the same name followed by
            // the current Windows user name.
            channelNames.Add("NorleVioManager");
            channelNames.Add("NorleVioManager" + Environment.UserName);

            IpcChannel channel = null;
            foreach (string channelName in channelNames)
            {
                try
                {
                    // Creating a channel whose name is already taken throws, which marks a running
                    // instance. A name found free is only tested: it is released before the next
                    // one, so this copy holds the last, per-user name alone.
                    channel?.StopListening(null);
                    channel = new IpcChannel(channelName);
                }
                catch (Exception e) when (e is RemotingException || e is TargetInvocationException)
                {
                    // The first taken name wins and later names are not tried; channel keeps the
                    // last free one, already stopped.
                    usedChannelName = channelName;
                    break;
                }
            }

            // No name was taken, so this instance becomes the running one and keeps the last
            // channel it created, the per-user one.
            if (usedChannelName == "" && channel != null)
            {
                ChannelServices.RegisterChannel(channel, false);
                // Serves a single shared RemoteObject under the URI "Restarter", which the client
                // path below uses to build its URL.
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(RemoteObject), "Restarter", WellKnownObjectMode.Singleton);
                return;
            }

            // An unnamed channel is registered only to make outgoing calls; it listens under no
            // name.
            ChannelServices.RegisterChannel(new IpcChannel(), false);
            RemotingConfiguration.RegisterWellKnownClientType(new WellKnownClientTypeEntry(typeof(RemoteObject), "ipc://" + usedChannelName + "/Restarter"));

            var remote = new RemoteObject();
            // This instance's mode is passed as a string, which Restart and
            // Exit_With_Message_If_Possible compare against the same three literals.
            string mode = "Normal";
            if (Program.appMode == Program.AppRunningMode.Invisible)
                mode = "Invisible";
            else if (Program.appMode == Program.AppRunningMode.NoInterface)
                mode = "NoInterface";

            try
            {
                // True means the running instance was invisible and has taken the requested mode,
                // so this copy leaves silently; false means a visible instance is already running.
                if (remote.Restart(mode))
                    Environment.Exit(0);
                else
                    Exit_With_Message_If_Possible(mode);
            }
            catch (RemotingException)
            {
                // A running instance that cannot be reached is treated like a refusal.
                Exit_With_Message_If_Possible(mode);
            }
        }

        /// <summary>
        /// Exits the application, telling the user first when running with an interface
        /// </summary>
        /// <param name="mode">the running mode of this instance</param>
        public static void Exit_With_Message_If_Possible(string mode)
        {
            // Only the Normal mode has an interface to show the box in; the other modes exit at
            // once.
            if (mode == "Normal")
            {
                string message = I18N.GetString("NorleVio_AlreadyOn_Error_Step1");
                string title = I18N.GetString("NorleVio_AlreadyOn_Error_Titre");
                // The exit waits until the user acknowledges the box.
                if (MessageBox.Show(message, title, MessageBoxButtons.OK) == DialogResult.OK)
                    Environment.Exit(0);
            }
            else
            {
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Starts the background agents
        /// </summary>
        /// <param name="waitForCompleteStart">whether to wait until every agent has started</param>
        public static void StartAgents(bool waitForCompleteStart)
        {
            // The logger instance spans the whole method through using and is disposed when the
            // method returns.
            using (var logger = MainLogger.GetInstance(LogType.Warning, MethodInfo.GetCurrentMethod()))
            {
                // Each StartRunning returns at once with that agent's event, so the three agents
                // start in parallel.
                var events = new List<ManualResetEvent>();
                events.Add(FileSourcesMgr.StartRunning());
                events.Add(TransfersMgr.StartRunning());
                events.Add(StatusWatcher.StartRunning());
                // Waiting in list order still waits for all three, because each event is set
                // independently of the others. With false, nothing guarantees on return that any
                // agent is running yet.
                if (waitForCompleteStart)
                {
                    foreach (ManualResetEvent startedEvent in events)
                        startedEvent.WaitOne();
                }
            }
        }

        /// <summary>
        /// Stops the background agents
        /// </summary>
        /// <param name="waitForCompleteStop">whether to wait until every agent has stopped</param>
        public static void StopAgents(bool waitForCompleteStop)
        {
            using (var logger = MainLogger.GetInstance(LogType.Warning, MethodInfo.GetCurrentMethod()))
            {
                // Follows the same pattern as StartAgents, but here each event is set once that
                // agent's loop has left, or is already set if the agent was stopped.
                var events = new List<ManualResetEvent>();
                events.Add(FileSourcesMgr.StopRunning());
                events.Add(TransfersMgr.StopRunning());
                events.Add(StatusWatcher.StopRunning());
                if (waitForCompleteStop)
                {
                    foreach (ManualResetEvent stoppedEvent in events)
                        stoppedEvent.WaitOne();
                }
            }
        }

        /// <summary>
        /// Object shared between instances to hand over the running mode
        /// </summary>
        public class RemoteObject : MarshalByRefObject
        {
            /// <summary>
            /// Switches the running instance to the requested mode when it is invisible
            /// </summary>
            /// <param name="mode">the mode requested by the new instance</param>
            /// <returns>true if the running instance was invisible</returns>
            public bool Restart(string mode)
            {
                // Trace: if the running instance is Invisible and Normal is asked, it switches to
                // Normal and returns true; if NoInterface is asked, it switches to NoInterface and
                // returns true; if Invisible is asked, it keeps its mode and returns true. Any
                // other running mode is left as it is, and the method returns false.
                bool wasInvisible = Program.appMode == Program.AppRunningMode.Invisible;
                if (wasInvisible)
                {
                    if (mode == "Normal")
                    {
                        Program.appMode = Program.AppRunningMode.Normal;
                        return wasInvisible;
                    }
                    if (mode == "NoInterface")
                        Program.appMode = Program.AppRunningMode.NoInterface;
                }
                return wasInvisible;
            }
        }
    }
}
