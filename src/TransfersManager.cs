/*
 * Keeps a first-in, first-out queue of file transfers, saves each transfer as its own XML file,
 * and handles one transfer each time the background agent calls DoWork. RegisterFileToTransfer
 * builds a transfer from a file and its optional ".csv" and ".xml" index sidecars, writes the XML
 * and queues it. LoadTransferts rebuilds the queue from those XML files. DoWork moves the queue
 * head into _activeTransfer and runs ExecuteTransfer, which validates the data and then calls the
 * server's upload method. After the run, DoWork deletes the transfer's files, logs the transfer to
 * a daily CSV, or puts it back in the queue. Cancel and pause requests reach the running transfer
 * only through two flags that the progression callbacks check and answer with false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using System.IO;
using System.Reflection;
using NorleVio.Infrastructure.Logging;
using NorleVio;
using NorleVio.Helpers;
using Ionic.Zip;
using Newtonsoft.Json.Linq;
using System.Windows;
using Ionic.Zlib;

namespace NorleVio
{
    /// <summary>
    /// The _transfers lock guards every change to the queue and every change to _activeTransfer, so
    /// UI calls and the worker pass can see the transfer in the queue or as active, but never in
    /// both places.
    /// </summary>
    public class TransfersManager : BackgroundAgent, NorleVio.ITransfersManager
    {
        /// <summary>
        /// Carries no data. WarningTransfertError passes the warning text as the sender and uses
        /// this type only as a placeholder argument.
        /// </summary>
        public class TransfertEventArgs : EventArgs { 
            public TransfertEventArgs() { } 
        }

        public event EventHandler<TransferChangedEventArgs> TransferAdded;
        public event EventHandler<TransferChangedEventArgs> TransferCancelled;
        public event EventHandler<TransferChangedEventArgs> TransferStarted;
        public event EventHandler<TransferProgressionChangedEventArgs> TransferProgressionChanged;
        public event EventHandler<TransferChangedEventArgs> TransferCompleted;
        /// <summary>
        /// Raised with a null sender and null arguments when a registration is refused because the
        /// last server operation failed.
        /// </summary>
        public event EventHandler<EventArgs> QueryLogOut;

        /// <summary>
        /// Pending transfers in arrival order. This object is also the lock for the queue and for
        /// handing transfers to and from _activeTransfer.
        /// </summary>
        private readonly Queue<TransferData> _transfers;
        /// <summary>
        /// The transfer that DoWork took from the queue. While it runs, it is not in _transfers. It
        /// is set back to null at the end of every pass that dequeued something.
        /// </summary>
        private TransferData _activeTransfer;
        /// <summary>
        /// Added to the current UTC tick count so that two registrations made within the same tick
        /// still get different ids. It is incremented outside the lock.
        /// </summary>
        private int _transferIdCounter;
        /// <summary>
        /// Set by RemoveTransferFromQueue when the id to cancel belongs to the running transfer.
        /// The progression callbacks and testCancelActiveTransfert read it, and DoWork clears it
        /// after the run.
        /// </summary>
        private bool _cancelActiveTransfertOnServer;
        /// <summary>
        /// Set by StopRunning and cleared by StartRunning and at the end of every DoWork pass. The
        /// progression callbacks read it to stop the running transfer.
        /// </summary>
        private bool _pauseActiveTransfertOnServer;
        private bool _preferHttpUploads = true;


        /// <summary>
        /// Becomes true when LoadTransferts ends, including when it ended by an exception, so it
        /// means the load was attempted, not that it succeeded.
        /// </summary>
        public bool previousTransfertsLoaded;

        public TransfersManager()
        {
            using (AppComponents.TransfersLogger.GetInstance(LogType.Warning, "TransfertsDataSet.new()"))
            {
                previousTransfertsLoaded = false;
                _transfers = new Queue<TransferData>();
                // Two seconds is passed to the base agent as SleepTimeBetweenWork.
                SleepTimeBetweenWork = TimeSpan.FromSeconds(2);
            }
        }

        /// <summary>
        /// Returns a new list: the queued transfers in queue order, with the running transfer added
        /// last. Callers can enumerate the list while the worker changes the queue.
        /// </summary>
        public IEnumerable<TransferData> PendingTransfers
        {
            get
            {
                lock (_transfers)
                {
                    var transfers = _transfers.ToList();
                    if (_activeTransfer != null)
                        transfers.Add(_activeTransfer);

                    return transfers;
                }
            }
        }

        public int PendingTransfersCount
        {
            get
            {
                // Counts the queued items plus one for the running transfer. It reads both values
                // without taking the queue lock.
                return _transfers.Count + (_activeTransfer == null ? 0 : 1);
            }
        }

        /// <summary>
        /// Searches only the queue. The running transfer is not in the queue, so use
        /// IsActiveTransfert to find it.
        /// </summary>
        public TransferData GetTransfer(string id)
        {
            lock (_transfers)
                return _transfers.FirstOrDefault(t => t.Id == id);
        }

        /// <summary>
        /// Declared with new, so the pause flag is set only when the call goes through a
        /// TransfersManager reference. The flag is set before the base stops, so a transfer already
        /// in progress returns false at its next progression callback.
        /// </summary>
        public new ManualResetEvent StopRunning()
        {
            using (AppComponents.MainLogger.GetInstance(LogType.Info, MethodInfo.GetCurrentMethod()))
            {
                _pauseActiveTransfertOnServer = true;
                return base.StopRunning();
            }
        }


        /// <summary>
        /// Clears the pause request before the base agent restarts, so the next transfer does not
        /// stop at its first progression callback.
        /// </summary>
        public new ManualResetEvent StartRunning()
        {
            using (AppComponents.MainLogger.GetInstance(LogType.Info, MethodInfo.GetCurrentMethod()))
            {
                _pauseActiveTransfertOnServer = false;
                return base.StartRunning();
            }
        }


        /// <summary>
        /// Handles at most one transfer per call: it dequeues, executes, and then settles the
        /// result under the lock.
        /// </summary>
        protected override void DoWork()
        {

            using (var logger = AppComponents.TransfersLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {

                lock (_transfers)
                {
                    // With an empty queue the pass ends at once and _activeTransfer stays null.
                    if (!_transfers.Any())
                    {
                        return;
                    }

                    // Dequeued under the lock. RemoveTransferFromQueue therefore finds this
                    // transfer either still queued or already set as _activeTransfer.
                    _activeTransfer = _transfers.Dequeue();
                }

                // An exception thrown by ExecuteTransfer is logged and counted as a failure, so
                // the transfer is queued again unless a cancel was requested.
                var success = false;
                try
                {
                    success = ExecuteTransfer(_activeTransfer);
                }
                catch (Exception ex)
                {
                    logger.Log(LogType.Error, ex);
                }

                // A pause applies only to the transfer that was running when it was requested. The
                // next transfer DoWork takes starts with the flag cleared.
                _pauseActiveTransfertOnServer = false;

                // Decided under the queue lock, like RemoveTransferFromQueue, so a cancel either
                // comes before the check below or finds this transfer back in the queue (or gone).
                lock (_transfers)
                {
                    // A cancel takes priority over the outcome. Even a successful transfer is then
                    // removed without a CSV line, and the cancel flag is reset for the next
                    // transfer.
                    if (_cancelActiveTransfertOnServer)
                    {
                        _cancelActiveTransfertOnServer = false;

                        // The transfer was already dequeued, so deleting its XML and backup files
                        // removes it for good. A later LoadTransferts will not bring it back.
                        DeleteAssociatedFiles(_activeTransfer);
                    }
                    else if (success)
                    {
                        // CompletionDateTime must be set before LogCompletedTransfer, because that
                        // method reads CompletionDateTime.Value.
                        _activeTransfer.Progression = 100;
                        _activeTransfer.CompletionDateTime = DateTime.Now;

                        var completedTransfer = _activeTransfer;

                        try
                        {
                            // If writing the CSV line fails, the error is logged and the
                            // transfer's files are still deleted. A completed transfer is never
                            // run again.
                            LogCompletedTransfer(completedTransfer);
                        }
                        catch (Exception ex)
                        {
                            logger.Log(LogType.Error, ex);
                        }

                        DeleteAssociatedFiles(completedTransfer);
                    }
                    else
                    {
                        // A failed transfer goes to the back of the queue, so the other transfers
                        // get their turn first. For example, queue [A, B] with A failing becomes
                        // [B, A].
                        _transfers.Enqueue(_activeTransfer);
                    }

                    // Cleared under the lock together with the outcome, so IsActiveTransfert and
                    // cancel requests stop matching this transfer at the same moment.
                    _activeTransfer = null;
                }
            }
        }


        #region Previous transferts load

        /// <summary>
        /// Event-handler form of LoadTransferts, so it can be subscribed directly to an event that
        /// has the standard EventHandler signature.
        /// </summary>
        public void OnLoadTransfertsRequested(object sender, EventArgs e)
        {

            using (AppComponents.TransfersLogger.GetInstance(LogType.Warning, MethodInfo.GetCurrentMethod()))
            {
                LoadTransferts();
            }
        }

        /// <summary>
        /// Replaces the in-memory queue with the transfers stored in the XML directory. Each
        /// transfer that loads raises TransferAdded through Enqueue.
        /// </summary>
        public void LoadTransferts()
        {

            using (var logger = AppComponents.TransfersLogger.GetInstance(LogType.Warning, MethodInfo.GetCurrentMethod()))
            {
                lock (_transfers)
                {
                    // The queue is emptied first so that a second load does not add duplicates. A
                    // transfer that is currently running is not affected.
                    _transfers.Clear();
                }


                try
                {
                    // Creates the directory if it is missing, so the first run finds no files
                    // instead of failing.
                    var xmlDir = new DirectoryInfo(AppComponents.ConfigMgr.XmlDirPath);

                    if (!xmlDir.Exists)
                        xmlDir.Create();

                    // Every file in the directory is tried, whatever its extension. A file that
                    // does not parse is logged and left on disk, and is tried again at the next
                    // load.
                    var files = xmlDir.GetFiles();
                    var fileIndex = 0;
                    // Ids are built from tick counts, so sorting by name restores the registration
                    // order while the ids have the same number of digits.
                    foreach (var file in files.OrderBy(f => f.Name))
                    {

                        var transfer = LoadTransferDataFromXml(file.FullName);
                        if (transfer == null)
                        {

                            logger.Log(LogType.Warning, "Erreur de chargement du fichier transfert " + file.FullName);
                        }
                        else
                        {
                            Enqueue(transfer);
                        }

                        // Raised for each file, including files that failed to load, as (position,
                        // total). For example, the third of five files reports 3 of 5.
                        if (BatchLoadProgressionChanged != null)
                            BatchLoadProgressionChanged(this, new ProgressionChangedEventArgs(++fileIndex, files.Length));
                    }
                }
                finally
                {
                    // Set in the finally block, so callers waiting for the load see it even when
                    // reading the directory threw.
                    previousTransfertsLoaded = true;
                }
            }
        }

        /// <summary>
        /// Reports how far LoadTransferts has got through the XML directory.
        /// </summary>
        public event EventHandler<ProgressionChangedEventArgs> BatchLoadProgressionChanged;

        #endregion

        #region Transfert management

        /// <summary>
        /// Adds a transfer under the lock, then raises TransferAdded after the lock is released, so
        /// handlers run without holding the queue lock.
        /// </summary>
        private void Enqueue(TransferData transferData)
        {
            using (AppComponents.TransfersLogger.GetInstance(LogType.Info, MethodInfo.GetCurrentMethod()))
            {

                lock (_transfers)
                {
                    _transfers.Enqueue(transferData);
                }

                if (TransferAdded != null)
                    TransferAdded(this, new TransferChangedEventArgs(transferData));
            }
        }


        /// <summary>
        /// For a queued transfer, this removes it, deletes its files and raises TransferCancelled.
        /// For the running transfer, it only sets the cancel flag, and DoWork finishes the
        /// cancellation after the run. An unknown id does nothing.
        /// </summary>
        public void CancelTransfer(string id)
        {

            using (var logger = AppComponents.TransfersLogger.GetInstance(LogType.Info, MethodInfo.GetCurrentMethod()))
            {
                // Returns null both for an unknown id and for the running transfer. In both cases
                // nothing is deleted or raised here.
                var transfer = RemoveTransferFromQueue(id);

                if (transfer != null)
                {
                    logger.Log(LogType.Info, string.Format("annulation du transfert {0} (fichier {1}).", transfer.Id, transfer.OriginalFile.Path));
                    DeleteAssociatedFiles(transfer);

                    if (TransferCancelled != null)
                        TransferCancelled(this, new TransferChangedEventArgs(transfer));
                }
            }
        }

        /// <summary>
        /// Tells whether any queued transfer came from the given source. It checks a copy taken
        /// under the lock, so the running transfer is not included.
        /// </summary>
        public bool transfertsWithThisSource(string id)
        {
            List<TransferData> transfers;
            lock (_transfers)
                transfers = _transfers.ToList();
            foreach (var transfer in transfers)
            {
                if (transfer.FileSource.Id == id)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the running transfer when its id matches, and otherwise null. It reads
        /// _activeTransfer without the lock.
        /// </summary>
        public TransferData IsActiveTransfert(string id)
        {
            if (_activeTransfer != null && _activeTransfer.Id == id) { return _activeTransfer; };
            return null;
        }


        /// <summary>
        /// A Queue cannot remove an item from the middle, so the queue is rebuilt without the
        /// matching item, in the same order. For example, removing B from [A, B, C] leaves [A, C].
        /// </summary>
        private TransferData RemoveTransferFromQueue(string transferId)
        {
            using (AppComponents.TransfersLogger.GetInstance(LogType.Info, MethodInfo.GetCurrentMethod()))
            {

                lock (_transfers)
                {
                    // The running transfer cannot be taken out of the queue. Only the flag is set,
                    // and null tells CancelTransfer not to delete files that are still in use.
                    if (_activeTransfer != null && _activeTransfer.Id == transferId)
                    {
                        _cancelActiveTransfertOnServer = true;
                        return null;
                    }

                    // Working on a copy allows the queue to be cleared and filled again in the
                    // same order.
                    var transfers = _transfers.ToList();
                    var transfer = transfers.FirstOrDefault(t => t.Id == transferId);

                    if (transfer == null)
                    {
                        return null;
                    }
                    else
                    {
                        _transfers.Clear();

                        foreach (var t in transfers)
                        {
                            // Compared by reference, so only the first transfer with this id is
                            // removed. Any other entry that shares the id stays queued.
                            if (t != transfer)
                                _transfers.Enqueue(t);
                        }

                        return transfer;
                    }
                }
            }
        }


        /// <summary>
        /// Returns null, without writing or queueing anything, when the last server operation
        /// failed, the file is empty, or the source's archive or collection is unknown. Otherwise
        /// it saves the transfer as XML, queues it, and can delete the original file.
        /// </summary>
        public TransferData RegisterFileToTransfer(FileSource source, string filePath, Boolean deleteOriginalFile)
        {

            using (var logger = AppComponents.TransfersLogger.GetInstance(LogType.Warning, MethodInfo.GetCurrentMethod()))
            {

                // The id is the current UTC tick count plus the incremented counter, written as a
                // decimal number. For example, with 1000 ticks and the counter going from 2 to 3,
                // the id is "1003".
                var transferData = new TransferData { Id = (DateTime.UtcNow.Ticks + ++_transferIdCounter).ToString() };

                // This static flag is shared with the other background agents. While it is false,
                // no transfer is created and the file stays where it is.
                if (!BackgroundAgent.last_operation_succeeded)
                {
                    logger.Log(LogType.Info, string.Format("Identification de l'utilisateur non disponible lors de l'enregistrement du transfert {0}.", transferData.Id));

                    if (QueryLogOut != null)
                    {
                        // Both the sender and the arguments are null, so handlers must not rely on
                        // either one.
                        QueryLogOut(null, null);
                    }
                    return null;

                }

                // FileInfo.Length throws FileNotFoundException if the file no longer exists. That
                // exception leaves this method before anything is saved.
                var fileInfo = new FileInfo(filePath);
                // An empty file is never queued, as in the scan's size filter: it could never pass
                // ValidateTransferData, so it would be retried forever and pause every agent.
                if (fileInfo.Length == 0)
                    return null;
                // OriginalFileData takes its data from the file at this point, including the
                // Base64 content that is later compared with the file on disk.
                transferData.OriginalFile = new TransferData.OriginalFileData(fileInfo);

                // Sidecar names add an extension to the full file name, so "doc.pdf" is looked up
                // as "doc.pdf.csv" and "doc.pdf.xml".
                var indexationCsvFilePath = filePath + ".csv";
                if (File.Exists(indexationCsvFilePath))
                {
                    transferData.OriginalFile.IndexationCsvFilePath = indexationCsvFilePath;
                    transferData.OriginalFile.IndexValues.AddRange(ReadIndexValuesFromCsvFile(indexationCsvFilePath));
                }

                // Values from the XML sidecar are added after the CSV values, so when both files
                // exist the list holds the CSV values first.
                var indexationXmlFilePath = filePath + ".xml";
                if (File.Exists(indexationXmlFilePath))
                {
                    transferData.OriginalFile.IndexationXmlFilePath = indexationXmlFilePath;
                    transferData.OriginalFile.IndexValues.AddRange(ReadIndexValuesFromXmlFile(indexationXmlFilePath));
                }

                // The source's index values are copied here. They are later sent to the server
                // before the file's own index values.
                transferData.FileSource = new TransferData.FileSourceData(source);

                // The archive must be known for the source's client URL and must contain the
                // collection id. Otherwise the method returns null before any XML file exists.
                var archive = AppComponents.ArchivesMgr.GetArchive(source.ArchiveClientUrl);
                if (archive != null)
                {
                    ArchiveCollection collection;
                    if (archive.Collections.TryGetValue(source.ArchiveCollectionId, out collection))
                    {
                        transferData.FileSource.ArchiveName = archive.Name;
                        transferData.FileSource.ArchiveCollectionName = collection.Label;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {

                    return null;
                }

                // The XML is written before the transfer is queued, so a restart finds it through
                // LoadTransferts even if the process stops right after.
                Directory.CreateDirectory(AppComponents.ConfigMgr.XmlDirPath);
                var xmlFilePath = Path.Combine(AppComponents.ConfigMgr.XmlDirPath, transferData.Id + ".xml");
                SaveTransferDataAsXml(transferData, xmlFilePath);
                // A failed save is only logged. The transfer is still queued in memory, but a
                // reload would not bring it back.
                if (File.Exists(xmlFilePath))
                {
                    logger.Log(LogType.Info, string.Format("création du transfert {0} pour le fichier {1}. informations de transfert sauvées.", transferData.Id, filePath));
                }
                else
                {
                    logger.Log(LogType.Info, string.Format("création du transfert {0} pour le fichier {1}. erreur de sauvegarde des infos transfert.", transferData.Id, filePath));
                }

                // Queued before the original file is deleted, so the worker may already be using
                // the stored Base64 content while the deletion runs.
                Enqueue(transferData);

                // Compares a hash of the Base64 copy held in the transfer with a hash of the file
                // on disk. If the file changed after it was captured, the two differ and the
                // original is kept.
                var originalMd5Entry = SecurityHelper.ComputeMd5HashFromBase64String(transferData.OriginalFile.Base64);
                var originalFileMd5 = SecurityHelper.ComputeMd5HashFromFile(transferData.OriginalFile.Path);
                // The original is deleted only when the caller asked for it and both hashes match.
                if (deleteOriginalFile && (originalMd5Entry == originalFileMd5))
                {
                    // Only IOException is caught here. Any other error from these deletions leaves
                    // the method even though the transfer is already queued.
                    try
                    {
                        FilesHelper.TryDeleteFile(transferData.OriginalFile.Path);
                        logger.Log(LogType.Info, string.Format("suppression du fichier original {0}.", transferData.OriginalFile.Path));

                        // A sidecar path is null when no such sidecar existed, and it is passed to
                        // TryDeleteFile as it is.
                        FilesHelper.TryDeleteFile(transferData.OriginalFile.IndexationCsvFilePath);
                        FilesHelper.TryDeleteFile(transferData.OriginalFile.IndexationXmlFilePath);
                    }
                    catch (IOException iex)
                    {
                        logger.Log(LogType.Warning, iex);
                    }
                }


                logger.Log(LogType.Info, filePath);

                return transferData;
            }
        }

        #endregion

        #region Event raising

        /// <summary>
        /// Removes the transfer's "&lt;id&gt;.xml" from the XML directory and the file named after
        /// the id in the backup directory. Each deletion is logged whether or not a file existed.
        /// </summary>
        private void DeleteAssociatedFiles(TransferData transferData)
        {
            using (var logger = AppComponents.TransfersLogger.GetInstance(LogType.Warning, MethodInfo.GetCurrentMethod()))
            {
                var xmlFileTag = transferData.Id + ".xml";
                FilesHelper.TryDeleteFile(Path.Combine(AppComponents.ConfigMgr.XmlDirPath, xmlFileTag));
                logger.Log(LogType.Info, string.Format("effacement du fichier transfert {0}.", xmlFileTag));

                FilesHelper.TryDeleteFile(Path.Combine(AppComponents.ConfigMgr.BackupDirPath, transferData.Id));
                logger.Log(LogType.Info, string.Format("effacement du fichier backup {0}.", transferData.Id));

            }
        }

        /// <summary>
        /// Appends one line per completed transfer to a CSV file for today. The line has twelve
        /// fields joined by ";", in the order listed below.
        /// </summary>
        private void LogCompletedTransfer(TransferData transferData)
        {

            using (AppComponents.TransfersLogger.GetInstance(LogType.Warning, MethodInfo.GetCurrentMethod()))
            {

                // CompletionDateTime.Value throws if it is null, so DoWork sets it before calling
                // this method.
                var fields = new[]
                {
                
                transferData.OriginalFile.Path,
                transferData.OriginalFile.DirectoryPath,
                transferData.OriginalFile.Name,
                transferData.OriginalFile.Extension,
                transferData.OriginalFile.Size.ToString(),
                transferData.FileSource.FolderPath,
                transferData.FileSource.ArchiveName,
                transferData.FileSource.ArchiveCollectionName,
                AppComponents.ConfigMgr.CurrentUser,
                transferData.CompletionDateTime.Value.ToString("yyyy-MM-dd HH:mm:ss"),
                transferData.OriginalFile.IndexationCsvFilePath,
                transferData.OriginalFile.IndexationXmlFilePath
            };

                // The directory is created first because File.AppendText creates a missing file
                // but not a missing folder.
                Directory.CreateDirectory(AppComponents.ConfigMgr.CsvDirPath);

                // The file name has the date in yyyy-MM-dd form, so each day has its own file, and
                // completions on the same day are appended to that file.
                using (var writer = File.AppendText(Path.Combine(AppComponents.ConfigMgr.CsvDirPath, "send_log" +
                                                                              DateTime.Today.ToString("yyyy-MM-dd") +
                                                                              ".csv")))
                {
                    writer.WriteLine(string.Join(";", fields));
                }
            }
        }

        /// <summary>
        /// Logs the path and tells listeners that the given transfer is starting.
        /// </summary>
        private void RaiseTransferStartedEvent(TransferData transferData)
        {
            using (var logger = AppComponents.TransfersLogger.GetInstance(LogType.Warning, MethodInfo.GetCurrentMethod()))
            {
                logger.Log(LogType.Info, transferData.OriginalFile.Path);

                if (TransferStarted != null)
                    TransferStarted(this, new TransferChangedEventArgs(transferData));
            }
        }

        /// <summary>
        /// Logs the path and tells listeners that the given transfer finished on the server.
        /// </summary>
        private void RaiseTransferCompletedEvent(TransferData transferData)
        {
            using (var logger = AppComponents.TransfersLogger.GetInstance(LogType.Warning, MethodInfo.GetCurrentMethod()))
            {
                logger.Log(LogType.Info, transferData.OriginalFile.Path);

                if (TransferCompleted != null)
                    TransferCompleted(this, new TransferChangedEventArgs(transferData));
            }
        }

        /// <summary>
        /// Raises a progression message for any transfer, not only the running one. Failure
        /// messages are also sent through this method.
        /// </summary>
        private void RaiseTransferProgressionChangedEvent(TransferData transferData, string progression)
        {

            using (AppComponents.TransfersLogger.GetInstance(LogType.Info, MethodInfo.GetCurrentMethod()))
            {
                if (TransferProgressionChanged != null)
                    TransferProgressionChanged(this, new TransferProgressionChangedEventArgs(transferData, progression));
            }
        }

        /// <summary>
        /// The running transfer calls this to report progress, and uses the return value to decide
        /// whether to continue. Cancel is checked before pause, so when both are requested the
        /// listener sees the cancel message. Otherwise a value such as "42" is sent as "42;
        /// transfer file :" and true is returned.
        /// </summary>
        public Boolean RaiseActiveTransferProgressionChangedEvent(String progression)
        {

            using (AppComponents.TransfersLogger.GetInstance(LogType.Info, MethodInfo.GetCurrentMethod()))
            {
                // _cancelActiveTransfertOnServer peut devenir vrai :
                // quand l'annulation du transfert a été passée depuis l'interface via CancelTransfer
                if (_cancelActiveTransfertOnServer)
                {
                    // Listeners are told why the transfer stops. The false return is what actually
                    // stops it.
                    TransferProgressionChanged?.Invoke(this, new TransferProgressionChangedEventArgs(_activeTransfer, "ce transfert va être annulé ..."));
                    return false;
                }

                // _pauseActiveTransfertOnServer peut devenir vrai :
                // quand l'arret de la transmission a été passée depuis l'interface via StopRunning
                if (_pauseActiveTransfertOnServer)
                {
                    TransferProgressionChanged?.Invoke(this, new TransferProgressionChangedEventArgs(_activeTransfer, "ce transfert a été pausé ..."));
                    return false;
                }

                // The progression text is sent with the suffix appended after it, not parsed, so
                // listeners receive free text.
                if (TransferProgressionChanged != null)
                    TransferProgressionChanged(this, new TransferProgressionChangedEventArgs(_activeTransfer, progression + "; transfer file :"));

                return true;
            }
        }

        /// <summary>
        /// Same checks and return rule as RaiseActiveTransferProgressionChangedEvent, for the zip
        /// step. The value is sent with "; zip file :" appended.
        /// </summary>
        public Boolean RaiseActiveZipProgressionChangedEvent(String progressionPercentage)
        {

            using (AppComponents.TransfersLogger.GetInstance(LogType.Info, MethodInfo.GetCurrentMethod()))
            {
                // _cancelActiveTransfertOnServer peut devenir vrai :
                // quand l'annulation du transfert a été passée depuis l'interface via CancelTransfer
                if (_cancelActiveTransfertOnServer)
                {
                    TransferProgressionChanged?.Invoke(this, new TransferProgressionChangedEventArgs(_activeTransfer, "ce transfert va être annulé ..."));
                    return false;
                }

                // _pauseActiveTransfertOnServer peut devenir vrai :
                // quand l'arret de la transmission a été passée depuis l'interface via StopRunning
                if (_pauseActiveTransfertOnServer)
                {
                    TransferProgressionChanged?.Invoke(this, new TransferProgressionChangedEventArgs(_activeTransfer, "ce transfert a été pausé ..."));
                    return false;
                }

                // For example, "75" is sent as "75; zip file :".
                if (TransferProgressionChanged != null)
                    TransferProgressionChanged(this, new TransferProgressionChangedEventArgs(_activeTransfer, progressionPercentage + "; zip file :"));

                return true;
            }
        }

        /// <summary>
        /// The sender passed to handlers is the warning text as a string, not this manager.
        /// </summary>
        public event EventHandler<EventArgs> WarningTransfertError;

        /// <summary>
        /// Logs the failure and sends its message to listeners as the transfer's progression text.
        /// </summary>
        private void OnTransferFailed(TransferData transferData, string message)
        {
            using (var logger = AppComponents.TransfersLogger.GetInstance(LogType.Warning, MethodInfo.GetCurrentMethod()))
            {
                logger.Log(LogType.Warning, "Transfer failed: " + message);
                RaiseTransferProgressionChangedEvent(transferData, message);
            }
        }

        #endregion

        /// <summary>
        /// Raises TransferCancelled and returns true while the cancel flag is set. It does not
        /// clear the flag, so DoWork still sees it and deletes the transfer's files.
        /// </summary>
        private bool testCancelActiveTransfert(TransferData transferData)
        {
            if (_cancelActiveTransfertOnServer)
            {
                using (var logger = AppComponents.TransfersLogger.GetInstance(LogType.Warning, MethodInfo.GetCurrentMethod()))
                {
                    TransferCancelled?.Invoke(this, new TransferChangedEventArgs(transferData));
                    logger.Log(LogType.Info, "Le fichier en transfert " + transferData.OriginalFile.Path + " a été annulé par l'utilisateur");
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true while a pause is requested. It only logs and raises no event.
        /// </summary>
        private bool testPauseActiveTransfert(TransferData transferData)
        {
            if (_pauseActiveTransfertOnServer)
            {
                using (var logger = AppComponents.TransfersLogger.GetInstance(LogType.Warning, MethodInfo.GetCurrentMethod()))
                {
                    logger.Log(LogType.Info, "Le transfert du fichier " + transferData.OriginalFile.Path + " a été mis en pause par l'utilisateur");
                    return true;
                }
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Raises TransferStarted, validates the data, then asks the server to register the upload.
        /// It returns true only when the server call succeeds, and then raises a progression of
        /// "100" and TransferCompleted.
        /// </summary>
        private bool ExecuteTransfer(TransferData transferData)
        {

            using (var logger = AppComponents.TransfersLogger.GetInstance(LogType.Warning, MethodInfo.GetCurrentMethod()))
            {

                RaiseTransferStartedEvent(transferData);

                var result = ValidateTransferData(transferData);
                if (result.Result < 0)
                {
                    OnTransferFailed(transferData, result.Error_Msg);
                    // The static flag sends the warning only once: only the first failure after a
                    // success notifies listeners and records the time. Later failures stay silent
                    // until a success sets the flag back to true.
                    if (BackgroundAgent.last_operation_succeeded == true)
                    {
                        if (WarningTransfertError != null)
                        {
                            WarningTransfertError(result.Error_Msg, new TransfertEventArgs());
                        }
                        logger.Log(LogType.Info, string.Format("retour d'erreur sur l'appel à ValidateTransferData : {0}", result.Error_Msg));

                        // While this flag is false, RegisterFileToTransfer refuses new files, so a
                        // validation failure also stops new registrations.
                        BackgroundAgent.last_operation_succeeded = false;
                        BackgroundAgent.wrong_operation_instant = DateTime.Now;
                    }
                    // Because of &&, a failed step returns true only if both flags are set. With
                    // only cancel set, TransferCancelled is raised and false is returned. With
                    // only pause set, testPauseActiveTransfert is never reached.
                    return testCancelActiveTransfert(transferData) && testPauseActiveTransfert(transferData);
                }

                // Appel du webservice pour envoi des métadonnées
                string ftpServer;
                string ftpUser;
                string ftpPass;
                string uploadId;
                // On success the out values are never null. On failure they are null, and only the
                // result is checked here.
                result = NegociateTransferWithServer(transferData, out ftpServer, out ftpUser, out ftpPass, out uploadId);
                if (result.Result < 0)
                {
                    OnTransferFailed(transferData, result.Error_Msg);
                    if (BackgroundAgent.last_operation_succeeded == true)
                    {
                        // The placeholder "[file]" in the localized text is replaced with the file
                        // name.
                        string warningTransertError = AppComponents.I18N.GetString("NorleVio_PreUpload_Failed").Replace("[file]", transferData.OriginalFile.Name);
                        if (WarningTransfertError != null)
                        {
                            WarningTransfertError(warningTransertError, new TransfertEventArgs());
                        }
                        logger.Log(LogType.Info, string.Format("retour d'erreur sur l'appel à NegociateTransferWithServer : {0}", result.Error_Msg));
                        // A message containing "step 4", when no failure has been counted yet,
                        // only clears the cookie for the archive URL and leaves the flag true. The
                        // second such failure in a row finds the count at 1, sets the flag to
                        // false, and refuses further registrations.
                        if (result.Error_Msg.IndexOf("step 4") == -1 || BackgroundAgent.failed_operations_counter.Count > 0)
                        {
                            BackgroundAgent.last_operation_succeeded = false;
                        }
                        else
                        {
                            AppComponents.Server.emptyCookie(transferData.FileSource.ArchiveClientUrl);
                        }
                        // Each failure after a success is pushed onto the counter. Only a
                        // successful transfer replaces the stack with a new, empty one.
                        BackgroundAgent.failed_operations_counter.Push(false);
                        BackgroundAgent.wrong_operation_instant = DateTime.Now;
                    }
                    return testCancelActiveTransfert(transferData) && testPauseActiveTransfert(transferData);
                }


                RaiseTransferProgressionChangedEvent(transferData, "100");

                RaiseTransferCompletedEvent(transferData);

                // A success clears the failure history and reopens registrations and warnings for
                // the next failure.
                BackgroundAgent.failed_operations_counter = new Stack<bool>();
                BackgroundAgent.last_operation_succeeded = true;

                // This transfer is now completed.
                return true;
            }
        }

        /// <summary>
        /// Sends a progression message before the server check. It also computes the file size in
        /// kilobytes.
        /// </summary>
        private void SendTransferMetadataToServer(TransferData transferData, String uploadId)
        {
            using (AppComponents.TransfersLogger.GetInstance(LogType.Warning, MethodInfo.GetCurrentMethod()))
            {

                var fileSizeInKb = FilesHelper.FileSizeInKiloBytes(transferData.OriginalFile.Size);

                RaiseTransferProgressionChangedEvent(transferData, "Check le serveur avant d'envoyer le fichier");

            }

        }



        /// <summary>
        /// Builds the index metadata and calls the server's uploadDoc method with the current
        /// user's credentials, the source, the file details and the file content. It copies the
        /// upload id into the transfer.
        /// </summary>
        private webservices NegociateTransferWithServer(TransferData transferData, out string ftpServer, out string ftpUser, out string ftpPass, out string uploadId)
        {


            using (var logger = AppComponents.TransfersLogger.GetInstance(LogType.Warning, MethodInfo.GetCurrentMethod()))
            {

                // Listeners see this message before the server call, which can take a while.
                RaiseTransferProgressionChangedEvent(transferData, "Récupére les infos d'envoi du fichier");

                // Source values come before file values, and entries with a null or empty id are
                // skipped.
                var indexValues = transferData.FileSource.IndexValues.Concat(transferData.OriginalFile.IndexValues).Where(
                    indexInfo => !string.IsNullOrEmpty(indexInfo.Id));
                var metadataIndexValues = new Dictionary<string, string>();
                foreach (var indexValue in indexValues)
                {
                    // Assigning by key means a later value with the same id replaces an earlier
                    // one, so file values win over source values. For example, source {A: 1} and
                    // file {A: 2} give A = 2.
                    metadataIndexValues[indexValue.Id] = indexValue.GetDisplayValue();
                }


                // appel de uploadDoc, récupération de l'upload_id
                logger.Log(LogType.Warning, string.Format("Appel de PreUpload, fichier '{0}' dans '{1}'. " , transferData.OriginalFile.Name, transferData.OriginalFile.DirectoryPath));
                logger.Log(LogType.Warning, string.Format("Appel de PreUpload, destination = '{0}'/'{1}', filesource = '{2}'. ", transferData.FileSource.ArchiveClientUrl, transferData.FileSource.ArchiveCollectionId, transferData.FileSource.Id));

                // The duration of the call is logged in milliseconds.
                var startTime = DateTime.Now;

                var uploadParams = AppComponents.Server.uploadDoc(AppComponents.ConfigMgr.CurrentUser,
                                                                  AppComponents.ConfigMgr.CurrentUserPassword, 
                                                                  transferData.FileSource.Id, 
                                                                  transferData.FileSource.ArchiveClientUrl,
                                                                  transferData.FileSource.ArchiveCollectionId, 
                                                                  transferData.OriginalFile.DirectoryPath, 
                                                                  transferData.OriginalFile.Name, 
                                                                  transferData.OriginalFile.Md5,
                                                                  transferData.OriginalFile.Hash,
                                                                  transferData.OriginalFile.Base64, 
                                                                  metadataIndexValues);
                var endTime = DateTime.Now;
                logger.Log(LogType.Warning, string.Format("temps PreUpload (milliseconds) {0}", (endTime - startTime).TotalMilliseconds.ToString()));

                // On controle le fonctionnement du serveur tout au début de la négociation.
                if (uploadParams.Result < 0)
                {
                    // All four out values are null when the server reports an error. The caller
                    // only reads the result.
                    ftpServer = ftpUser = ftpPass = uploadId = null;
                    return uploadParams;
                }


                // Null fields from the server become empty strings, so callers on the success path
                // never get null here.
                ftpServer = uploadParams.FTP_Server == null ? "" : uploadParams.FTP_Server;
                ftpUser = uploadParams.FTP_Login == null ? "" : uploadParams.FTP_Login;
                ftpPass = uploadParams.FTP_Password == null ? "" : uploadParams.FTP_Password;
                uploadId = uploadParams.Upload_Id == null ? "" : uploadParams.Upload_Id;

                // Kept only in memory. The transfer's XML is not written again, so a reload reads
                // the upload id that was saved at registration.
                transferData.UploadId = uploadId;
                logger.Log(LogType.Warning, string.Format("Appel de PreUpload, UploadId retourné : '{0}'.", transferData.UploadId));

                return uploadParams;
            }
        }

        /// <summary>
        /// Decodes the transfer's Base64 content into a temporary file, then zips it into
        /// "&lt;id&gt;.zip" under the name id plus original extension. For example, id "1003" with
        /// ".pdf" gives the entry "1003.pdf" in "1003.zip".
        /// </summary>
        private webservices CreateZipFile(TransferData transferData, out String zipFileName, out String zipFilePath)
        {


            using (var logger = AppComponents.TransfersLogger.GetInstance(LogType.Warning, MethodInfo.GetCurrentMethod()))
            {

                RaiseTransferProgressionChangedEvent(transferData, "Zippe le fichier");

                // The zip is named after the transfer id, so each transfer writes to its own zip
                // file.
                zipFileName = transferData.Id + ".zip";
                zipFilePath = Path.Combine(AppComponents.ConfigMgr.TempDirPath, zipFileName);


                // The file inside the zip is named after the id, not after the original file name.
                String fileName = transferData.Id + transferData.OriginalFile.Extension;
                Directory.CreateDirectory(AppComponents.ConfigMgr.TempDirPath);
                // Save the Obj in a file
                String localFileName = "fichier_temporaire";

                // The same fixed temporary name is used for every transfer, so each call
                // overwrites the previous content.
                SecurityHelper.FromBase64ContentFile(AppComponents.ConfigMgr.TempDirPath + "/" + localFileName, transferData.OriginalFile.Base64);
                var startTime = DateTime.Now;

                // Zero means success, -3 means the zip was cancelled, and any other value is an
                // error.
                int result_zip = FilesHelper.SaveFileAsZip(AppComponents.ConfigMgr.TempDirPath + "/" + localFileName, fileName,
                    zipFilePath);
                var endTime = DateTime.Now;
                logger.Log(LogType.Warning, string.Format("temps création du zip (milliseconds) {0}", (endTime - startTime).TotalMilliseconds.ToString()));

                webservices response = new webservices();
                if (result_zip == 0)
                {
                    // On success, the transfer's Base64 and Hash now describe the zip, while Md5
                    // and Size still describe the original.
                    transferData.OriginalFile.Base64 = SecurityHelper.ComputeBase64FromFile(zipFilePath);
                    transferData.OriginalFile.Hash = SecurityHelper.ComputeSHA3256HashFromFile(zipFilePath);

                    logger.Log(LogType.Warning, string.Format("fichier '{0}' zippé dans '{1}'.", fileName, zipFileName));
                    response.Result = 0;
                    return response;
                }
                else
                {
                    response.Result = result_zip;
                    // A result of -3 gives the "cancelled" message. Every other failure code gives
                    // the general zip error, and the code is returned as Result.
                    if (result_zip == -3)
                    {
                        response.Error_Msg = AppComponents.I18N.GetString("NorleVio_Transfert_Zip_Cancelled").Replace("[file]", transferData.OriginalFile.Name);
                    }
                    else
                    {
                        response.Error_Msg = AppComponents.I18N.GetString("NorleVio_Transfert_Zip_Error").Replace("[file]", transferData.OriginalFile.Name);
                    }
                    return response;
                }
            }
        }

        /// <summary>
        /// Checks the id, then the size, then the MD5, and stops at the first check that fails.
        /// Each failure throws to reach the catch, which returns Result -1 with the localized
        /// message. If everything passes, Result is 0.
        /// </summary>
        private webservices ValidateTransferData(TransferData transferData)
        {

            using (AppComponents.TransfersLogger.GetInstance(LogType.Info, MethodInfo.GetCurrentMethod()))
            {

                var responseOk = new webservices();
                string errorMessage = "";
                try
                {
                    // The file name is still used in the message here, so OriginalFile must not be
                    // null even when the id is missing.
                    if (transferData.Id == null)
                    {
                        errorMessage = AppComponents.I18N.GetString("NorleVio_Transfert_Reponse_Invalid_File_Id").Replace("[file]", transferData.OriginalFile.Name);
                        throw new Exception(errorMessage);
                    }

                    // Registration already refuses empty files, so this check mainly catches
                    // transfers loaded from XML with size 0 or an unreadable size.
                    if (transferData.OriginalFile.Size == 0)
                    {
                        errorMessage = AppComponents.I18N.GetString("NorleVio_Transfert_Reponse_Empty_File").Replace("[file]", transferData.OriginalFile.Name);
                        throw new Exception(errorMessage);
                    }

                    // A transfer without an MD5 value fails here, before any server call.
                    if (string.IsNullOrEmpty(transferData.OriginalFile.Md5))
                    {
                        errorMessage = AppComponents.I18N.GetString("NorleVio_Transfert_Reponse_ErrorCoherenceMD5").Replace("[file]", transferData.OriginalFile.Name);
                        throw new Exception(errorMessage);
                    }

                }
                catch (Exception)
                {
                    // Any other exception thrown inside the try, such as one from a null
                    // OriginalFile, also ends up here, with errorMessage still at its initial
                    // value.
                    responseOk.Result = -1;
                    responseOk.Error_Msg = errorMessage;
                    return responseOk;
                }
                // Result 0 is what ExecuteTransfer expects before it moves on to the server call.
                responseOk.Result = 0;
                return responseOk;
            }

        }

        #region Xml serialization

        /// <summary>
        /// Reads the layout written by SaveTransferDataAsXml. Any exception, including one from a
        /// missing required element, is logged and returns null, and LoadTransferts then skips the
        /// file.
        /// </summary>
        static TransferData LoadTransferDataFromXml(string filePath)
        {

            using (var logger = AppComponents.TransfersLogger.GetInstance(LogType.Info, MethodInfo.GetCurrentMethod()))
            {
                try
                {
                    // An unreadable or malformed file throws here and takes the catch path.
                    var xDocument = XDocument.Load(filePath);
                    if (xDocument.Root == null)
                        return null;

                    var transferData = new TransferData();

                    // file_infos and its fileid child are required, because their values are read
                    // without a null check.
                    var fileInfosElement = xDocument.Root.Element("file_infos");
                    transferData.Id = fileInfosElement.Element("fileid").Value;

                    var transfertInfosElement = xDocument.Root.Element("transfert_infos");
                    // transfert_infos is optional, and each of its children defaults to an empty
                    // string when it is missing.
                    if (transfertInfosElement != null)
                    {
                        transferData.FileSource.Id = transfertInfosElement.Element("Id_Source") != null ? transfertInfosElement.Element("Id_Source").Value : "";
                        transferData.FileSource.FolderPath = transfertInfosElement.Element("directory") != null ? transfertInfosElement.Element("directory").Value : "";
                        transferData.FileSource.ArchiveClientUrl = transfertInfosElement.Element("UrlClient") != null ? transfertInfosElement.Element("UrlClient").Value : "";
                        transferData.FileSource.ArchiveCollectionId = transfertInfosElement.Element("IdBaseDoc") != null ? transfertInfosElement.Element("IdBaseDoc").Value : "";
                        transferData.FileSource.ArchiveName = transfertInfosElement.Element("Armoire") != null ? transfertInfosElement.Element("Armoire").Value : "";
                        transferData.FileSource.ArchiveCollectionName = transfertInfosElement.Element("Classeur") != null ? transfertInfosElement.Element("Classeur").Value : "";
                    }

                    // Inside backup_file_infos, every child read below is required, unlike the
                    // children of transfert_infos.
                    var backupInfosElement = xDocument.Root.Element("backup_infos");
                    if (backupInfosElement != null)
                    {
                        var backupFileInfosElement = backupInfosElement.Element("backup_file_infos");
                        if (backupFileInfosElement != null)
                        {
                            long size;
                            // A size that cannot be read leaves size at 0, and
                            // ValidateTransferData later reports the file as empty.
                            long.TryParse(backupFileInfosElement.Element("taille").Value, out size);

                            transferData.OriginalFile.Name = backupFileInfosElement.Element("shortname").Value;
                            // The path is read from "fullpath". The writer fills both "fullpath"
                            // and "fullname" from the same value.
                            transferData.OriginalFile.Path = backupFileInfosElement.Element("fullpath").Value;
                            transferData.OriginalFile.DirectoryPath = backupFileInfosElement.Element("relativepath").Value;
                            transferData.OriginalFile.Extension = backupFileInfosElement.Element("extension").Value;
                            transferData.OriginalFile.Size = size;
                            transferData.OriginalFile.Md5 = backupFileInfosElement.Element("backup_MD5").Value;
                            transferData.OriginalFile.Hash = backupFileInfosElement.Element("Hash").Value;
                            transferData.OriginalFile.Base64 = backupFileInfosElement.Element("Base64").Value;
                            transferData.OriginalFile.IndexationCsvFilePath = backupFileInfosElement.Element("indexation_csv_file").Value;
                            transferData.OriginalFile.IndexationXmlFilePath = backupFileInfosElement.Element("indexation_xml_file").Value;
                            transferData.UploadId = backupFileInfosElement.Element("recent_backupname").Value;

                            var indexationInfosElement = backupFileInfosElement.Element("indexation_infos");
                            // The indexation_infos element must exist, but its values are read
                            // only when it contains at least one indexation_info.
                            if (indexationInfosElement.Element("indexation_info") != null)
                            {
                                transferData.OriginalFile.IndexValues.AddRange(ReadIndexValuesFromXmlElement(indexationInfosElement));
                            }

                        }
                    }


                    // A missing progression element leaves Progression at its default. An
                    // unreadable number gives 0.
                    var progressionElement = xDocument.Root.Element("progression");
                    if (progressionElement != null)
                    {
                        int progression;
                        int.TryParse(progressionElement.Element("progression").Value, out progression);
                        transferData.Progression = progression;
                    }

                    return transferData;
                }
                catch (Exception ex)
                {
                    logger.Log(LogType.Error, ex);
                    return null;
                }

            }
        }

        /// <summary>
        /// Each child must contain all six elements. One missing element throws while AddRange
        /// enumerates the values, and the whole load returns null.
        /// </summary>
        private static IEnumerable<TransferData.TransferDataIndexValue> ReadIndexValuesFromXmlElement(XElement indexationInfosElement)
        {
            // Elements() returns every child, not only the ones named indexation_info.
            foreach (var indexationInfoElement in indexationInfosElement.Elements())
            {
                yield return new TransferData.TransferDataIndexValue
                {
                    Id = indexationInfoElement.Element("Id").Value,
                    Label = indexationInfoElement.Element("Label").Value,
                    Type = indexationInfoElement.Element("Type").Value,
                    State = indexationInfoElement.Element("State").Value,
                    Value = indexationInfoElement.Element("Value").Value,
                    ValueId = indexationInfoElement.Element("ValueId").Value
                };
            }
        }

        /// <summary>
        /// Reads an XML sidecar whose root is "indexation". Each child with text becomes one value,
        /// with the element name as the id. For example,
        /// &lt;indexation&gt;&lt;Ref&gt;42&lt;/Ref&gt;&lt;Note/&gt;&lt;/indexation&gt; gives only
        /// Ref = 42.
        /// </summary>
        private static IEnumerable<TransferData.TransferDataIndexValue> ReadIndexValuesFromXmlFile(string xmlFilePath)
        {
            using (var logger = AppComponents.TransfersLogger.GetInstance(LogType.Info, MethodInfo.GetCurrentMethod()))
            {

                // This is an iterator, so the check and the load run when AddRange enumerates the
                // results, not when the method is called.
                if (!File.Exists(xmlFilePath))
                    yield break;

                logger.Log(LogType.Info, string.Format("read indexation from xml file..."));

                var xDocument = XDocument.Load(xmlFilePath);

                // A file with a different root element gives no values and causes no error.
                if (xDocument.Root.Name.LocalName != "indexation")
                    yield break;

                // Children with empty text are skipped, so they send no id to the server.
                foreach (var element in xDocument.Root.Elements().Where(e => !string.IsNullOrEmpty(e.Value)))
                {
                    yield return new TransferData.TransferDataIndexValue
                    {
                        Id = element.Name.LocalName,
                        Value = element.Value
                    };
                }
            }
        }

        /// <summary>
        /// Reads a CSV sidecar of exactly two lines: ids on the first line and values on the
        /// second, both separated by ";". Any other shape gives no values.
        /// </summary>
        private static IEnumerable<TransferData.TransferDataIndexValue> ReadIndexValuesFromCsvFile(string csvFilePath)
        {

            using (var logger = AppComponents.TransfersLogger.GetInstance(LogType.Info, MethodInfo.GetCurrentMethod()))
            {

                if (!File.Exists(csvFilePath))
                    yield break;

                logger.Log(LogType.Info, string.Format("read indexation from csv file..."));

                // An exception from reading the file is not caught here and leaves
                // RegisterFileToTransfer before anything is saved.
                var lines = File.ReadAllLines(csvFilePath);
                // A third line, even an empty one at the end, makes the file give no values.
                if (lines.Length != 2)
                    yield break;

                var ids = lines[0].Split(';');
                var values = lines[1].Split(';');

                // The two lines must have the same number of fields. For example, 3 ids and 2
                // values give nothing.
                if (ids.Length != values.Length)
                    yield break;

                for (int i = 0; i < ids.Length; i++)
                {
                    var indexValue = new TransferData.TransferDataIndexValue();
                    // Quote characters are trimmed only at the ends of each field, and the split
                    // does not respect quotes. For example, "Ref";"42" gives Ref = 42.
                    indexValue.Id = ids[i].Trim('"');
                    indexValue.Value = values[i].Trim('"');

                    yield return indexValue;
                }
            }
        }

        /// <summary>
        /// Writes the full transfer state in the layout that LoadTransferDataFromXml reads. Some
        /// elements are written empty, and file content, hashes and index values are all stored in
        /// the file.
        /// </summary>
        private static void SaveTransferDataAsXml(TransferData transferData, string filePath)
        {
            using (AppComponents.TransfersLogger.GetInstance(LogType.Info, MethodInfo.GetCurrentMethod()))
            {

                // Used for both the source's index values and the file's own index values, so both
                // lists are stored in the same layout.
                Func<IEnumerable<TransferData.TransferDataIndexValue>, XElement> indexationInfosElementFactory = indexValues =>
                     new XElement("indexation_infos",
                         from indexationInfo in indexValues
                         select new XElement("indexation_info",
                             new XElement("Id", indexationInfo.Id),
                             new XElement("Value", indexationInfo.Value),
                             new XElement("Label", indexationInfo.Label),
                             new XElement("ValueId", indexationInfo.ValueId),
                             new XElement("Type", indexationInfo.Type),
                             new XElement("State", indexationInfo.State)));

                // The version attribute holds the running application version from the
                // configuration.
                var xDocument = new XDocument(
                    new XDeclaration("1.0", "utf-8", "yes"),
                    new XElement("TransfertFile",
                        new XAttribute(XNamespace.Xmlns + "norlevio", XNamespace.Get("http://www.norlevio.com")),
                        new XAttribute(XNamespace.Xmlns + "version", XNamespace.Get(AppComponents.ConfigMgr.CurrentVersion)),
                        new XElement("file_infos",
                            new XElement("filename", transferData.OriginalFile.Path),
                            new XElement("fileid", transferData.Id)),

                        new XElement("transfert_infos",
                            new XElement("directory", transferData.FileSource.FolderPath),
                            new XElement("Id_Source", transferData.FileSource.Id),
                            new XElement("UrlClient", transferData.FileSource.ArchiveClientUrl),
                            new XElement("IdBaseDoc", transferData.FileSource.ArchiveCollectionId),
                            new XElement("Armoire", transferData.FileSource.ArchiveName),
                            new XElement("Classeur", transferData.FileSource.ArchiveCollectionName),
                            indexationInfosElementFactory(transferData.FileSource.IndexValues)),

                        new XElement("backup_infos",
                            new XElement("backup_file_infos",
                                new XElement("identifiant"),
                                new XElement("taille", transferData.OriginalFile.Size),
                                new XElement("date_creation"),
                                new XElement("MD5"),
                                new XElement("Hash", transferData.OriginalFile.Hash),
                                new XElement("Base64", transferData.OriginalFile.Base64),
                                new XElement("backup_MD5", transferData.OriginalFile.Md5),
                                new XElement("shortname", transferData.OriginalFile.Name),
                                new XElement("fullname", transferData.OriginalFile.Path),
                                new XElement("relativepath", transferData.OriginalFile.DirectoryPath),
                                new XElement("fullpath", transferData.OriginalFile.Path),
                                new XElement("indexation_csv_file", transferData.OriginalFile.IndexationCsvFilePath),
                                new XElement("indexation_xml_file", transferData.OriginalFile.IndexationXmlFilePath),
                                new XElement("recent_backupname", transferData.UploadId),
                                new XElement("zfilename"),
                                new XElement("extension", transferData.OriginalFile.Extension),
                                indexationInfosElementFactory(transferData.OriginalFile.IndexValues))),

                        new XElement("send_infos"),

                        new XElement("infos"),

                        new XElement("progression",
                            new XElement("progression", transferData.Progression))));

                // Save replaces any existing file at this path, so saving the same id again
                // overwrites its earlier state.
                xDocument.Save(filePath);
            }
        }
        #endregion
    }
}
