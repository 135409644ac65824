/*
 * Declares the enumerations and contracts shared by the application's background agents and
 * managers. IBackgroundAgent is the base of the status watcher, the file-sources manager and the
 * transfers manager, which gives each a BackgroundAgentStatus and start and stop calls that return
 * a ManualResetEvent. The managers expose their loaded collections and report changes through
 * events. IArchivesManager stands apart: it is loaded with user and password and unloaded by an
 * explicit call.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using NorleVio.Infrastructure.I18n;
using NorleVio.Infrastructure.Logging;

namespace NorleVio
{
    #region Enumerations
    public enum BackgroundAgentStatus
    {
        Stopped,
        Starting,
        Running,
        Stopping
    }

    /// <summary>
    /// The only member, Watch, has the fixed value 51, so casting it to int gives 51, not 0, and
    /// stored or sent values must keep that number.
    /// </summary>
    public enum FileSourceType
    {
        Watch = 51
    }

    #endregion Enumerations
    public interface IAppStatusWatcher : IBackgroundAgent
    {
        /// <summary>
        ///  Run new norlevio version installer package
        /// </summary>
        /// <param name="installerFilePath">Instasller package file path</param>
        bool RunInstallerPackage(string installerFilePath);
        /// <summary>
        /// Returns nothing, unlike RunInstallerPackage, so any upgrade it finds has to be reported
        /// by some other means than a return value.
        /// </summary>
        void LookForAvailableUpgrade();
    }

    public interface IArchivesManager
    {
        /// <summary>
        /// Credentials are passed on each load, the same user and password pair that the server's
        /// archive calls take.
        /// </summary>
        void Load(string user, string password);
        void Unload();
        bool IsLoaded { get; }

        IEnumerable<Archive> Archives { get; }
        /// <summary>
        /// An archive is looked up by its client URL, and a collection by that URL plus its
        /// collection id.
        /// </summary>
        Archive GetArchive(string archiveClientUrl);
        ArchiveCollection GetArchiveCollection(string archiveClientUrl, string archiveCollectionId);
    }

    public interface IBackgroundAgent
    {
        /// <summary>
        /// Indicate agent status
        /// </summary>
        BackgroundAgentStatus Status { get; }

        /// <summary>
        /// Indicate if this background agent is running (starting, running or stopping)
        /// </summary>
        bool IsRunning { get; }


        /// <summary>
        /// Start and stop hand back a ManualResetEvent, so a caller can choose whether to wait on
        /// it for the change of state.
        /// </summary>
        ManualResetEvent StartRunning();
        ManualResetEvent StopRunning();
        void ForceRestart();

    }

    public interface IFileSourcesManager : IBackgroundAgent
    {
        void Load();
        IEnumerable<FileSource> AllSources { get; }

        /// <summary>
        /// Watch is the only FileSourceType member, so it is the sole value that can be passed here
        /// without a cast.
        /// </summary>
        void RetrieveOnlyCurrentUserSources(FileSourceType sourceType);

        event EventHandler<System.EventArgs> WarningSourceError;
        event EventHandler<System.EventArgs> WarningScanningSourceError;
        event EventHandler SourceRefresh;
        event EventHandler<SourcesListChangedEventArgs> SourceRemoved;

        FileSource CreateNewSource(FileSourceType sourceType);
        /// <summary>
        /// Add and update each take a force flag and return bool, so the caller can check the
        /// outcome.
        /// </summary>
        bool AddSourceFromManager(FileSource newSource, bool force);

        bool UpdateSourceFromManager(FileSource originalSource, FileSource updatedSource, bool force);

        void RemoveSourceFromManager(FileSource source);
    }

    public interface ITransfersManager : IBackgroundAgent
    {
        /// <summary>
        /// Load transfers from storage
        /// </summary>
        /// 
        void LoadTransferts();

        /// <summary>
        /// List of all transfers thats are pending (not completed yet)
        /// </summary>
        IEnumerable<TransferData> PendingTransfers { get; }


        /// <summary>
        /// The count is exposed apart from PendingTransfers, so callers don't need to enumerate the
        /// sequence to get it.
        /// </summary>
        int PendingTransfersCount { get; }

        // Updating active transfer progression
        bool RaiseActiveTransferProgressionChangedEvent(string progression);
        //Updating active zip progression
        bool RaiseActiveZipProgressionChangedEvent(string progressionPercentage);

        /// <summary>
        /// Register a new file to be transfered
        /// </summary>
        /// <param name="filePath">The original file to transfer</param>
        TransferData RegisterFileToTransfer(FileSource source, string filePath, bool deleteOriginalFile );

        /// <summary>
        /// A transfer is identified by its string id, both for lookup and for cancelling.
        /// </summary>
        TransferData GetTransfer(string id);
        void CancelTransfer(string id);

        event EventHandler<TransferChangedEventArgs> TransferAdded;
        event EventHandler<TransferChangedEventArgs> TransferCancelled;
        event EventHandler<TransferChangedEventArgs> TransferStarted;
        event EventHandler<TransferProgressionChangedEventArgs> TransferProgressionChanged;
        event EventHandler<TransferChangedEventArgs> TransferCompleted;
        event EventHandler<System.EventArgs> QueryLogOut;
        event EventHandler<System.EventArgs> WarningTransfertError;

        /// <summary>
        /// It has the EventHandler signature, so it can be subscribed directly to another object's
        /// event.
        /// </summary>
        void OnLoadTransfertsRequested(object sender, EventArgs e);
        event EventHandler<ProgressionChangedEventArgs> BatchLoadProgressionChanged;
    }
}
