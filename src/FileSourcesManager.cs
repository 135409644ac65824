/*
 * Keeps a list of folder-based file sources, picks out the ones the current user may use, and
 * scans those folders on each background cycle so that suitable files are handed to the transfer
 * manager. Load fills the full list from settings, and RetrieveOnlyCurrentUserSources builds the
 * active subset from it after taking a fresh snapshot of the sources the server knows. DoWork
 * copies that active subset, scans each folder, runs the files found through a fixed chain of
 * filters and registers what is left. AddSourceFromManager and RemoveSourceFromManager keep the
 * two lists, the settings sections, the server records and each watched folder's desktop.ini in
 * step. Settings sections are keyed by source type and a per-type index, which these methods keep
 * contiguous from 0.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using NorleVio.Helpers;
using NorleVio.Infrastructure.Logging;
using NorleVio.Infrastructure.Settings;

namespace NorleVio
{
    /// <summary>
    /// The base agent drives DoWork repeatedly and waits SleepTimeBetweenWork between runs, which
    /// the constructor sets from configuration.
    /// </summary>
    public class FileSourcesManager : BackgroundAgent, IFileSourcesManager
    {
        private readonly Random _random;
        /// <summary>
        /// Every source loaded from settings or added through AddSourceFromManager, of every type.
        /// For each type the indexes run 0, 1, 2, … with no gap, because Load stops at the first
        /// missing index and RemoveSourceFromManager shifts the higher indexes down.
        /// </summary>
        private readonly List<FileSource> _sources;
        /// <summary>
        /// The subset that is shown and scanned. Writes to it and the snapshot taken in DoWork lock
        /// the list itself, so a rebuild or edit cannot change it in the middle of a copy.
        /// </summary>
        private readonly List<FileSource> _sources_actives;
        /// <summary>
        /// Snapshot of the sources the server reports for the current user. It is cleared and
        /// refilled by each RetrieveOnlyCurrentUserSources call and read only by
        /// CheckSourceWithServer.
        /// </summary>
        private readonly List<FileSource> _sources_from_server;
        /// <summary>
        /// Raised once per DoWork cycle that gets past the transfer-manager check, before any
        /// folder is scanned, with a null sender and null arguments.
        /// </summary>
        public event System.EventHandler SourceRefresh;

        public FileSourcesManager()
        {
            // Each method opens a logger scoped to itself in a using block, so the scope ends when
            // the method returns or throws.
            using (var fileSourcesManagerLogger = AppComponents.FileSourcesManagerLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                this._sources = new List<FileSource>();
                this._sources_actives = new List<FileSource>();
                this._sources_from_server = new List<FileSource>();
                this._random = new Random();

                // The configured value is read as milliseconds, so a setting of 5000 gives a
                // 5-second pause between scans.
                this.SleepTimeBetweenWork = TimeSpan.FromMilliseconds(AppComponents.ConfigMgr.sleepBetweenWatches);
            }

        }

        /// <summary>
        /// Returns the active list itself rather than a copy, so callers see later rebuilds,
        /// additions and removals.
        /// </summary>
        public IEnumerable<FileSource> AllSources
        {
            get { return this._sources_actives; }
        }

        /// <summary>
        /// Rebuilds the active list from the sources of one type. A source whose stored user and
        /// password equal the current ones is kept if its archive exists. Any other source is kept
        /// only if its archive exists and the archive's User_Id equals the source's UserId; it is
        /// then rebound to the current credentials. Each kept source is compared with the server
        /// snapshot and pushed to the server again when they differ. Sources of other types are
        /// left out of the active list.
        /// </summary>
        public void RetrieveOnlyCurrentUserSources(FileSourceType sourceType)
        {
            using (var fileSourcesManagerLogger = AppComponents.FileSourcesManagerLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                #region Etude des sources archives du mode courant

                // On retrouve d'abord les sources présentes pour le compte courant
                // selon ce qui est présent en base de données centralisée
                _sources_from_server.Clear();
                // Must run before the loop, because CheckSourceWithServer compares each kept
                // source against this snapshot.
                RetrieveSourcesFromServer();

                // on nettoye la liste des sources
                lock (this._sources_actives)
                    this._sources_actives.Clear();

                fileSourcesManagerLogger.Log(LogType.Info, string.Format("récupére les sources de type '{0}' pour les afficher dans l'interface", sourceType));
                // Only sources already in the full list are considered, so Load or
                // AddSourceFromManager must have filled it first.
                foreach (var source in this._sources.Where(s => s.Type == sourceType))
                {
                    // A null archive means no known archive has this client URL; the source is
                    // then skipped in both branches below.
                    var archive = AppComponents.ArchivesMgr.GetArchive(source.ArchiveClientUrl);

                    if (source.User == AppComponents.ConfigMgr.CurrentUser && source.Password == AppComponents.ConfigMgr.CurrentUserPassword)
                    {
                        if (archive == null)
                        {
                            fileSourcesManagerLogger.Log(LogType.Info, string.Format("l'user/pass matche, mais l'archive '{0}' n'existe pas.", source.ArchiveClientUrl));

                            // on ne l'affiche pas 
                            continue;
                        }

                        // on l'affiche
                        fileSourcesManagerLogger.Log(LogType.Info, string.Format("l'user/pass matche et l'archive '{0}' existe.", source.ArchiveClientUrl));

                        // A mismatch triggers a server save, which may replace source.Id with the
                        // id the server returns.
                        if (!CheckSourceWithServer(source))
                        {
                            //---- on met a jour la source du server ici
                            SaveSourceToServer(source);
                        }
                    }
                    else
                    {
                        if (archive == null)
                        {
                            fileSourcesManagerLogger.Log(LogType.Info, string.Format("l'user/pass ne matche pas; l'archive n'existe pas;"));
                            // passe aux autres sources non affichées en base de registry
                            continue;
                        }

                        // This ownership test is the only way a source saved under other
                        // credentials becomes visible; when the user ids differ, the source is
                        // left out.
                        if (archive.User_Id == source.UserId)
                        {
                            fileSourcesManagerLogger.Log(LogType.Info, string.Format("l'user/pass ne matche pas; l'archive '{0}' existe et l'user_id de la source et l'user_id de l'archive matchent.", source.ArchiveClientUrl));
                        }
                        else
                        {
                            fileSourcesManagerLogger.Log(LogType.Info, string.Format("l'user/pass ne matche pas; l'archive existe; Mais l'user_id de la source et l'user_id de l'archive ne matchent pas."));
                            continue;
                        }

                        // On peut associer la source a l'user courant
                        // on remet a jour les user/pass
                        source.User = AppComponents.ConfigMgr.CurrentUser;
                        source.Password = AppComponents.ConfigMgr.CurrentUserPassword;

                        fileSourcesManagerLogger.Log(LogType.Info, string.Format("on associe les user/pass connus"));

                        fileSourcesManagerLogger.Log(LogType.Info, string.Format("rafraichissement de la source aprés la modification des user/pass."));
                        // Outside intranet mode the rebound credentials are not written back, so
                        // the next Load reads the old ones again.
                        if (Program.appMode == Program.AppRunningMode.intranet)
                        {
                            this.SaveSourceToSettings(source);
                        }

                        if (!CheckSourceWithServer(source))
                        {
                            //---- on met a jour la source du server ici

                            SaveSourceToServer(source);
                        }
                    }
                    // Reached only by sources that passed every check above; each skipped case
                    // leaves through a continue.
                    lock (this._sources_actives)
                        this._sources_actives.Add(source);
                }
                #endregion
            }
        }

        /// <summary>
        /// One scan cycle: snapshot the active sources, scan the folders whose archive and
        /// collection are still reachable, filter the files found, and register each remaining file
        /// for transfer.
        /// </summary>
        protected override void DoWork()
        {
            using (var fileSourcesManagerLogger = AppComponents.FileSourcesManagerLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                // Until the transfer manager reports that its earlier transfers are loaded, the
                // cycle returns at once and nothing is scanned.
                if (!((TransfersManager)AppComponents.TransfersMgr).previousTransfertsLoaded) return;

                IEnumerable<FileSource> sources;
                lock (this._sources_actives)
                {
                    // Copying under the lock lets the loop below run without holding it while the
                    // active list is rebuilt or edited elsewhere.
                    sources = this._sources_actives.ToArray();
                }
                fileSourcesManagerLogger.Log(LogType.Info, string.Format("récupére un snapshot de la liste des sources"));

                // on notifie pour MAJ des sources, mais juste en cours de route
                if (this.SourceRefresh != null)
                    this.SourceRefresh(null, null);

                // Files from all sources go into one list, so the filters below see every file of
                // this cycle together.
                var discoveredFiles = new List<DiscoveredFile>();

                foreach (var source in sources)
                {
                    // Each source has its own try, so a folder that throws is logged and the other
                    // sources are still scanned.
                    try
                    {
                        var archive = AppComponents.ArchivesMgr.GetArchive(source.ArchiveClientUrl);
                        if (archive == null)
                        {
                            fileSourcesManagerLogger.Log(LogType.Info, string.Format("source '{0}{1}' won't be scanned (unreachable archive {2})", source.Type, source.Index, source.ArchiveClientUrl));
                            continue;
                        }

                        ArchiveCollection collection;
                        // TryGetValue leaves collection null when the id is absent, which the
                        // check below turns into a skip.
                        archive.Collections.TryGetValue(source.ArchiveCollectionId, out collection);
                        if (collection == null)
                        {
                            fileSourcesManagerLogger.Log(LogType.Info, string.Format("source '{0}{1}' won't be scanned (unreachable collection {2})", source.Type, source.Index, source.ArchiveCollectionId));
                            continue;
                        }

                        fileSourcesManagerLogger.Log(LogType.Info, string.Format("scanning '{0}{1}'", source.Type, source.Index));

                        discoveredFiles.AddRange(ScanSource(source));
                    }
                    catch (Exception ex)
                    {
                        fileSourcesManagerLogger.Log(LogType.Error, ex, string.Format("Couldn't recover '{0}' content", source.FolderPath));
                    }
                }

                // With nothing found, the filters and registration are skipped and the cycle ends.
                if (!discoveredFiles.Any())
                {
                    fileSourcesManagerLogger.Log(LogType.Info, string.Format("pas de fichiers découverts..."));
                    return;
                }

                fileSourcesManagerLogger.Log(LogType.Info, string.Format("fichiers découverts..."));

                // Order of the filters: system and lock file names, read-only files, files whose
                // size changed since discovery, indexation companions, files reported open, then
                // empty or oversized files. Each filter returns a new list, and a file whose check
                // throws is dropped and logged.
                discoveredFiles = FilterOutSpecificMacFiles(discoveredFiles);

                discoveredFiles = FilterOutReadOnlyFiles(discoveredFiles);

                // The size compared here was captured when ScanSource built the entry earlier in
                // this same cycle, so a file still growing is dropped now and picked up on a later
                // cycle.
                discoveredFiles = FilterOutUnstableFiles(discoveredFiles);

                // This filter looks for companions only among files that survived the filters
                // above, so an .xml or .csv whose main file was dropped earlier is treated as an
                // ordinary file.
                discoveredFiles = FilterOutIndexationFiles(discoveredFiles);

                discoveredFiles = FilterOutLockedFiles(discoveredFiles);

                discoveredFiles = FilterOutLargeFiles(discoveredFiles);

                foreach (var file in discoveredFiles)
                {
                    // When the agent is stopping, each remaining file is only logged and not
                    // registered; the loop keeps going instead of breaking.
                    if (_status == BackgroundAgentStatus.Stopping)
                    {
                        fileSourcesManagerLogger.Log(LogType.Info, string.Format("Annulation de la récupération du fichier '{0}'", file.FileInfo.FullName));
                        continue;
                    }

                    try
                    {
                        // CanBeDeleted comes from ScanSource, which sets it to true for every file
                        // it finds.
                        AppComponents.TransfersMgr.RegisterFileToTransfer(file.FileSource, file.FileInfo.FullName, file.CanBeDeleted);
                        fileSourcesManagerLogger.Log(LogType.Info, $"le fichier {file.FileInfo.FullName} a été enregistré pour être transferé. {(file.CanBeDeleted ? "l'original sera effacé" : "l'original sera conservé")}. continue.");

                    }
                    catch (Exception ex)
                    {
                        // A failed registration is logged and the loop moves on to the next file.
                        fileSourcesManagerLogger.Log(LogType.Info, ex, string.Format("Couldn't register file '{0}' for transfer", file.FileInfo.FullName));
                    }
                }
            }
        }

        /// <summary>
        /// Refills the full list from settings. For each source type it reads index 0, 1, 2, … and
        /// stops at the first index with no section. For example, if sections exist for indexes 0,
        /// 1 and 3, only 0 and 1 load. The active list is not touched here.
        /// </summary>
        public void Load()
        {
            using (var fileSourcesManagerLogger = AppComponents.FileSourcesManagerLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                this._sources.Clear();
                using (var settingsRoot = AppComponents.SettingsProvider.OpenRootSection())
                {
                    foreach (FileSourceType sourceType in Enum.GetValues(typeof(FileSourceType)))
                    {
                        fileSourcesManagerLogger.Log(LogType.Info, string.Format("loading sources (type '{0}')", sourceType));
                        var sourceIndex = 0;
                        bool ok = false;
                        do
                        {
                            var newSource = new FileSource(sourceType, sourceIndex);
                            // Returns false only when the section is absent; missing values inside
                            // an existing section are read as empty strings.
                            ok = this.LoadSourceFromSettings(settingsRoot, newSource);
                            if (ok)
                                this._sources.Add(newSource);

                            ++sourceIndex;
                        } while (ok);
                    }
                }
            }
        }

        /// <summary>
        /// Lists the files under one source folder. It returns an empty array when the folder is a
        /// special system folder or an ancestor of one, or when a watch source conflicts with
        /// another source. Otherwise it returns every file that passes MatchesSourceExtensions.
        /// </summary>
        private IEnumerable<DiscoveredFile> ScanSource(FileSource source)
        {
            using (var fileSourcesManagerLogger = AppComponents.FileSourcesManagerLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                var discoveredFiles = new List<DiscoveredFile>();

                var fileSourceFolderPath = source.FolderPath;
                // Ensures the path ends with a backslash, so the prefix test below compares whole
                // folder names: "C:\data" becomes "C:\data\", and "C:\data\" stays as it is. An
                // empty path gives -1 on both sides and stays empty.
                var fileSourceLastChar = source.FolderPath.LastIndexOf('\\');
                var fileSourcePathLength = source.FolderPath.Length;
                if (fileSourceLastChar != fileSourcePathLength - 1)
                {
                    fileSourceFolderPath += "\\";
                }

                // ne prend pas les répertoires standard du systéme, des fois que...
                foreach (System.Environment.SpecialFolder folder in System.Enum.GetValues(typeof(System.Environment.SpecialFolder)).Cast<System.Environment.SpecialFolder>().ToList())
                {
                    // Refuses a source that is a special folder or contains one. For a source at
                    // "C:\Users\" and a desktop at "C:\Users\x\Desktop\", the desktop path starts
                    // with the source path, so the source is refused. A source below a special
                    // folder, such as "C:\Users\x\Desktop\in\", is still scanned. An empty source
                    // path matches every folder and is always refused. The comparison is
                    // case-sensitive.
                    if ((System.Environment.GetFolderPath(folder) + "\\").StartsWith(fileSourceFolderPath))
                    {
                        fileSourcesManagerLogger.Log(LogType.Info, string.Format("le répertoire '{0}' n'est pas scanné, il est dangereux.", fileSourceFolderPath));
                        return discoveredFiles.ToArray();
                    }
                }

                // vérifie que la source n'est pas handicapée par la présence d'une autre source en mode watch
                if (source.Type == FileSourceType.Watch && source.TestConflictUtilisation())
                {
                    fileSourcesManagerLogger.Log(LogType.Info, string.Format("le répertoire '{0}' n'est pas scanné, il est prévu pour une autre source.", source.FolderPath));
                    return discoveredFiles.ToArray();
                }

                // Every file found is wrapped with CanBeDeleted set to true; the extension filter
                // is applied afterwards, in the return statement.
                var fileInfos = source.FolderPath.GetAllDescendantFilesIn(true);
                foreach (var fileInfo in fileInfos)
                {
                    try
                    {
                        fileSourcesManagerLogger.Log(LogType.Info, $"le fichier {fileInfo.FullName} va être ajouté comme découvert.");
                        // The DiscoveredFile constructor reads the file's length. Any exception
                        // while building the entry is logged with the too-long-name message, and
                        // the file is skipped.
                        discoveredFiles.Add(new DiscoveredFile(fileInfo, true, source));
                    }
                    catch(Exception e)
                    {
                        fileSourcesManagerLogger.Log(LogType.Info, $"le nom complet du fichier {fileInfo.Name} du répertoire {source.FolderPath} est trop long ({e.Message}).");
                    }
                }

                // ToArray forces the extension filter to run now, inside this method's logger
                // scope.
                return discoveredFiles.Where(MatchesSourceExtensions).ToArray();
            }
        }

        /// <summary>
        /// Hidden files are refused first, and a source with no patterns accepts everything else.
        /// Otherwise the file is kept if any one pattern matches its extension, taken without the
        /// leading dot.
        /// </summary>
        private bool MatchesSourceExtensions(DiscoveredFile file)
        {
            using (var logger = AppComponents.FileSourcesManagerLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                if(file.FileInfo.FullName.IsFileHidden())
                {
                    logger.Log(LogType.Info, $"le fichier {file.FileInfo.FullName} est caché. Il ne sera pas récupéré.");
                    return false;
                }

                if (!file.FileSource.AcceptedExtensions.Any())
                {
                    logger.Log(LogType.Info, $"aucun filtre sur extension n'a été prévu. le fichier {file.FileInfo.FullName} sera récupéré.");
                    return true;
                }

                // "report.tar.gz" gives "gz", and a name without an extension gives an empty
                // string.
                var fileExtension = file.FileInfo.Extension.TrimStart('.');

                return file.FileSource.AcceptedExtensions.Any(extensionPattern =>
                {
                    // The pattern body is cut with Substring(7, Length - 8), which drops the first
                    // seven characters and the last one. For example, "regexp(pdf|tif)" yields
                    // "pdf|tif". Matching ignores case and is not anchored, so "pdf" also matches
                    // an extension such as "xpdf".
                    if(extensionPattern.StartsWith("regexp"))
                    {
                        logger.Log(LogType.Info, "le filtre sur extension correspond à une expression réguliére.");
                        var regexp = new System.Text.RegularExpressions.Regex(extensionPattern.Substring(7, extensionPattern.Length - 8), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                        var retour = regexp.IsMatch(fileExtension);
                        if (retour)
                            logger.Log(LogType.Info, $"l'extension du fichier répond à l'expression réguliére. le fichier {file.FileInfo.FullName} sera récupéré.");
                        else
                            logger.Log(LogType.Info, $"l'extension du fichier ne répond pas à l'expression réguliére. le fichier {file.FileInfo.FullName} ne sera pas récupéré.");
                        return retour;
                    }

                    // Wildcard matching on '*': the first literal part must start the extension
                    // unless the pattern starts with '*', the last must end it unless the pattern
                    // ends with '*', and all parts must appear in order without overlapping. For
                    // "t*f" against "tiff", "t" is found at 0 (next search from 1) and "f" at 2,
                    // so it matches. "pdf" against "pdfx" fails the end test. A lone "*" has no
                    // parts and skips both end tests, so it accepts any extension. Matching is
                    // case-sensitive.
                    var result = true;
                    var parts = extensionPattern.Split(new[] { "*" }, StringSplitOptions.RemoveEmptyEntries);
                    if (!extensionPattern.StartsWith(("*")) && !fileExtension.StartsWith(parts.First()))
                        result = false;

                    if (result && !extensionPattern.EndsWith(("*")) && !fileExtension.EndsWith(parts.Last()))
                        result = false;

                    if (result)
                    {
                        var currentIndex = 0;
                        foreach (var part in parts)
                        {
                            // Starting each search after the previous part stops parts from
                            // overlapping: "a*a" fails on "a" because the second "a" is looked for
                            // from index 1.
                            currentIndex = fileExtension.IndexOf(part, currentIndex, StringComparison.InvariantCulture);
                            if (currentIndex < 0)
                            {
                                result = false;
                                break;
                            }
                            currentIndex += part.Length;
                        }
                    }

                    if (result)
                        logger.Log(LogType.Info, $"l'extension du fichier passe le filtre sur extension. le fichier {file.FileInfo.FullName} sera récupéré.");
                    else
                        logger.Log(LogType.Info, $"l'extension du fichier ne passe pas le filtre sur extension. le fichier {file.FileInfo.FullName} ne sera pas récupéré.");
                    return result;
                });
            }
        }

        /// <summary>
        /// Keeps files whose current length is between 1 byte and 1,000,000,000 bytes inclusive.
        /// The length is read from a fresh FileInfo because the size can change after discovery.
        /// </summary>
        private List<DiscoveredFile> FilterOutLargeFiles(List<DiscoveredFile> files)
        {
            using (var logger = AppComponents.FileSourcesManagerLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                var resultFiles = new List<DiscoveredFile>();
                logger.Log(LogType.Info, "filtre les fichiers sur leur taille.");
                foreach (var file in files)
                {
                    try
                    {
                        var currentFileInfo = new FileInfo(file.FileInfo.FullName);
                        if (currentFileInfo.Length > 1000000000L)
                        {
                            logger.Log(LogType.Info, $"le fichier {file.FileInfo.FullName} a une taille supérieure à 1 Go.");
                            logger.Log(LogType.Info, $"le fichier {file.FileInfo.FullName} est trop large et ne sera pas récupéré.");
                            continue;
                        }

                        if (currentFileInfo.Length == 0L)
                        {
                            logger.Log(LogType.Info, $"le fichier {file.FileInfo.FullName} a une taille nulle.");
                            logger.Log(LogType.Info, $"le fichier {file.FileInfo.FullName} est vide et ne sera pas récupéré.");
                            continue;
                        }

                        logger.Log(LogType.Info, $"le fichier {file.FileInfo.FullName} a une taille inférieure à 1 Go et différente de 0.");
                        logger.Log(LogType.Info, $"le fichier {file.FileInfo.FullName} ne dépasse pas la taille autorisée et sera récupéré.");

                        resultFiles.Add(file);
                    }
                    catch (Exception ex)
                    {
                        // A file that vanished since discovery makes Length throw; it lands here
                        // and is dropped, because it is never added to the result.
                        logger.Log(LogType.Info, ex, string.Format("Couldn't filter file '{0}'", file.FileInfo.FullName));
                    }
                }
                return resultFiles;
            }
        }

        /// <summary>
        /// Keeps a file only if it still exists and its current length equals the size recorded at
        /// discovery; anything else is dropped.
        /// </summary>
        private List<DiscoveredFile> FilterOutUnstableFiles(List<DiscoveredFile> files)
        {
            using (var logger = AppComponents.FileSourcesManagerLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                var resultFiles = new List<DiscoveredFile>();
                logger.Log(LogType.Info, "filtre les fichiers instables (qui on changé de taille dans l'intervalle de temps précédent).");
                foreach (var file in files)
                {
                    try
                    {
                        var currentFileInfo = new FileInfo(file.FileInfo.FullName);
                        if (currentFileInfo.Exists && file.Size == currentFileInfo.Length)
                        {
                            logger.Log(LogType.Info, $"le fichier {file.FileInfo.FullName} existe et n'a pas changé de taille dans l'intervalle de temps précédent.");
                            logger.Log(LogType.Info, $"le fichier {file.FileInfo.FullName} n'est pas instable et sera récupéré.");

                            resultFiles.Add(file);
                        }
                        else
                        {
                            logger.Log(LogType.Info, $"le fichier {file.FileInfo.FullName} a disparu ou a changé de taille dans l'intervalle de temps précédent.");
                            logger.Log(LogType.Info, $"le fichier {file.FileInfo.FullName} est instable et ne sera pas récupéré.");
                        }
                    }
                    catch (Exception ex)
                    {
                        logger.Log(LogType.Info, ex, string.Format("Couldn't filter file '{0}'", file.FileInfo.FullName));
                    }
                }
                return resultFiles;
            }
        }

        /// <summary>
        /// Drops indexation companions and repeated paths. A file with the exact extension ".xml"
        /// or ".csv" is dropped when the input list also holds the same path without those four
        /// characters; for example, "scan.pdf.xml" is dropped if "scan.pdf" is present. Any other
        /// file is dropped if the same full path was already accepted in this pass. The extension
        /// test is case-sensitive, so ".XML" is treated as an ordinary file.
        /// </summary>
        private List<DiscoveredFile> FilterOutIndexationFiles(List<DiscoveredFile> files)
        {
            using (var logger = AppComponents.FileSourcesManagerLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                var resultFiles = new List<DiscoveredFile>();
                logger.Log(LogType.Info, "filtre les fichiers d'indexation.");
                foreach (var file in files)
                {
                    try
                    {
                        var sourceFilePath = file.FileInfo.FullName;

                        bool matching;

                        if (file.FileInfo.Extension == ".xml" || 
                            file.FileInfo.Extension == ".csv")
                        {
                            // retire l'extension ".xml" ou ".csv"
                            sourceFilePath = file.FileInfo.FullName.Substring(0, file.FileInfo.FullName.Length - 4);

                            // Companions are looked up in the whole input list, not in the
                            // accepted list, so the result does not depend on whether the main
                            // file comes before or after its companion.
                            matching = files.Any(f => string.Compare(f.FileInfo.FullName, sourceFilePath) == 0);
                            if (matching)
                                logger.Log(LogType.Info, $"le fichier {file.FileInfo.FullName} correspond à une indexation '{file.FileInfo.Extension}' d'un fichier récolté en même temps. cancel.");
                        }
                        else
                        {
                            matching = resultFiles.Any(f => string.Compare(f.FileInfo.FullName, sourceFilePath) == 0);
                            if (matching)
                                logger.Log(LogType.Info, $"le fichier {sourceFilePath} a semble t'il déjà été rencontré dans cette recolte. cancel.");
                        }

                        if (!matching)
                        {
                            logger.Log(LogType.Info, $"le fichier {sourceFilePath} a été accepté comme n'étant pas une adjonction d'indexation. continue.");
                            resultFiles.Add(file);
                        }
                    }
                    catch (Exception ex)
                    {
                        logger.Log(LogType.Info, ex, string.Format("Couldn't filter file '{0}'", file.FileInfo.FullName));
                    }
                }
                return resultFiles;
            }
        }

        /// <summary>
        /// Files for which IsFileOpen returns true are dropped without a log line, and so are files
        /// whose check throws.
        /// </summary>
        private List<DiscoveredFile> FilterOutLockedFiles(List<DiscoveredFile> files)
        {
            using (var logger = AppComponents.FileSourcesManagerLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                var resultFiles = new List<DiscoveredFile>();
                logger.Log(LogType.Info, "filtre les fichiers verrouillés.");
                foreach (var file in files)
                {
                    try
                    {
                        if (!FilesHelper.IsFileOpen(file.FileInfo.FullName))
                        {
                            logger.Log(LogType.Info, $"le fichier {file.FileInfo.FullName} a été accepté comme n'étant pas verrouillé. continue.");
                            resultFiles.Add(file);
                        }
                    }
                    catch (Exception ex)
                    {
                        logger.Log(LogType.Info, ex, string.Format("Couldn't filter file '{0}'", file.FileInfo.FullName));
                    }
                }
                return resultFiles;
            }
        }

        /// <summary>
        /// Drops ".DS_Store" and "desktop.ini" in any letter case, and names that end exactly in
        /// ".lock". The desktop.ini that AddSourceFromManager writes into a watched folder is
        /// therefore never sent for transfer.
        /// </summary>
        private List<DiscoveredFile> FilterOutSpecificMacFiles(List<DiscoveredFile> files)
        {
            using (var logger = AppComponents.FileSourcesManagerLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                logger.Log(LogType.Info, "filtre les fichiers spécifiques mac (.DS_Store).");

                var resultingFiles = new List<DiscoveredFile>();
                foreach (var file in files)
                {
                    try
                    {
                        bool cancel = false;

                        if (file.FileInfo.Name.ToUpper() == ".DS_STORE")
                        {
                            logger.Log(LogType.Info, $"le fichier {file.FileInfo.Name} est spécifique mac. cancel.");
                            cancel = true;
                        }
                        else if (file.FileInfo.Name.ToLower() == "desktop.ini")
                        {
                            logger.Log(LogType.Info, $"le fichier {file.FileInfo.Name} est spécifique windows. cancel.");
                            cancel = true;
                        }
                        else if (file.FileInfo.Name.Length >= 5 && file.FileInfo.Name.Substring(file.FileInfo.Name.Length - 5, 5) == ".lock")
                        {
                            logger.Log(LogType.Info, $"le fichier {file.FileInfo.Name} est un fichier lock. cancel.");
                            cancel = true;
                        }
                        else
                            logger.Log(LogType.Info, $"le fichier {file.FileInfo.Name} n'est pas spécifique mac. continue.");

                        if (!cancel)
                            resultingFiles.Add(file);
                    }
                    catch (Exception ex)
                    {
                        logger.Log(LogType.Info, ex, string.Format("Couldn't filter file '{0}'", file.FileInfo.FullName));
                    }
                }


                return resultingFiles;
            }
        }

        /// <summary>
        /// Drops read-only files. Each one is also reported through WarningScanningSourceError,
        /// with the localized message passed as the sender.
        /// </summary>
        private List<DiscoveredFile> FilterOutReadOnlyFiles(List<DiscoveredFile> files)
        {
            using (var logger = AppComponents.FileSourcesManagerLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                logger.Log(LogType.Info, "filtre les fichiers en lecture seule.");

                var resultingFiles = new List<DiscoveredFile>();
                foreach (var file in files)
                {
                    try
                    {
                        bool cancel = false;

                        var fileInfo = new FileInfo(file.FileInfo.FullName);
                        if (fileInfo.IsReadOnly)
                        {
                            // The "[file]" placeholder in the localized text is replaced with the
                            // file's full path.
                            var warning = AppComponents.I18N.GetString("NorleVio_Transfert_Reponse_ReadOnly_File").Replace("[file]", fileInfo.FullName);
                            logger.Log(LogType.Info, warning);
                            this.WarningScanningSourceError?.Invoke(warning, new ScanningSourceEventArgs());
                            cancel = true;
                        }
                        else
                            logger.Log(LogType.Info, $"le fichier {fileInfo.FullName} n'est pas en lecture seule. continue.");

                        if (!cancel)
                            resultingFiles.Add(file);
                    }
                    catch (Exception ex)
                    {
                        logger.Log(LogType.Info, ex, string.Format("Couldn't filter file '{0}'", file.FileInfo.FullName));
                    }
                }

                return resultingFiles;
            }
        }

        /// <summary>
        /// Builds a default, unsaved source of the given type. It uses the first archive that has
        /// at least one collection and that archive's first collection in dictionary order, and
        /// returns null when no archive qualifies. The source is neither listed nor saved here;
        /// AddSourceFromManager does that.
        /// </summary>
        public FileSource CreateNewSource(FileSourceType sourceType)
        {
            using (var logger = AppComponents.FileSourcesManagerLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                logger.Log(LogType.Info, string.Format("ajout d'une nouvelle source à l'aide de l'interface utilisateur..."));

                // 1) on detecte la premiere archive qui possède au moins une collection
                var defaultArchive = AppComponents.ArchivesMgr.Archives.FirstOrDefault(a => a.Collections.Count > 0);
                if (defaultArchive == null)
                {
                    logger.Log(LogType.Info, string.Format("l'archive par défaut n'existe pas."));
                    return null;
                }
                logger.Log(LogType.Info, string.Format("l'archive par défaut {0} existe.", defaultArchive.Name));

                // 2) on detecte la premiere base disponible
                var defaultCollection = defaultArchive.Collections.Values.FirstOrDefault();
                if (defaultCollection == null)
                {
                    logger.Log(LogType.Info, string.Format("la collection par défaut n'existe pas."));
                    return null;
                }
                logger.Log(LogType.Info, string.Format("la collection par défaut {0} existe.", defaultCollection.Label));


                // 3) on crée la source par defaut
                var source = new FileSource(sourceType, null);
                logger.Log(LogType.Info, string.Format("source de type : {0}", source.Type	));

                // Without an authenticated user, User and Password keep whatever the FileSource
                // constructor gives them.
                if (AppComponents.ConfigMgr.CurrentUserIsAuthenticated)
                {
                    // on associe la source a l'user courant
                    source.Password = AppComponents.ConfigMgr.CurrentUserPassword;
                    source.User = AppComponents.ConfigMgr.CurrentUser;
                    logger.Log(LogType.Info, string.Format("l'utilisateur courant est connu et ses informations sont transmises à la source."));
                }
                else
                {
                    logger.Log(LogType.Info, string.Format("l'utilisateur courant n'est pas entiérement connu."));
                }
                source.ArchiveClientUrl = defaultArchive.ClientUrl;
                source.ArchiveCollectionId = defaultCollection.Id;
                // Both the folder path and the printer name start out as the collection's display
                // name.
                source.FolderPath = defaultCollection.DisplayName;
                source.PrinterName = defaultCollection.DisplayName;
				logger.Log(LogType.Info, string.Format("les informations convernant l'archive et la collection sont transmises à la source."));
                return source;
            }
        }

        /// <summary>
        /// Raised by AddSourceFromManager with the localized message string as the sender.
        /// </summary>
        public event EventHandler<EventArgs> WarningSourceError;

        /// <summary>
        /// Raised by FilterOutReadOnlyFiles once per read-only file, with the message string as the
        /// sender.
        /// </summary>
        public event EventHandler<EventArgs> WarningScanningSourceError;

        /// <summary>
        /// Adds a source built by CreateNewSource. It gives the source the next free index, refuses
        /// a conflicting watch folder unless force is set, saves to the server, marks a watch
        /// folder, and then adds the source to both lists and to settings. The return value
        /// reflects only the conflict check; a server error is only logged.
        /// </summary>
        public bool AddSourceFromManager(FileSource newSource, bool force)
        {
            using (var logger = AppComponents.FileSourcesManagerLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                var currentIndexes = this._sources.Where(s => s.Type == newSource.Type).Select(s => s.Index).ToArray();
                // The next index is one past the highest index of the same type, or 0 when there
                // is none: with indexes 0, 1 and 2 the new source gets 3.
                newSource.Index = !currentIndexes.Any() ? 0 : currentIndexes.Max()+1;
                logger.Log(LogType.Info, $"l'index de la nouvelle source est fixé à {newSource.Index}.");

                // A folder bound to another source is refused before the server is asked to
                // create the source, so a refusal leaves no source there.
                var inConflict = newSource.Type == FileSourceType.Watch && newSource.TestConflictCreation();
                if (inConflict && !force)
                {
                    var error = AppComponents.I18N.GetString("NorleVio_Chemin_Surveillance_Double").Replace("[chemin]", newSource.FolderPath);

                    logger.Log(LogType.Info, $"erreur à la création du répertoire scruté : {error}");

                    WarningSourceError?.Invoke(error, new SourceEventArgs());

                    return false;
                }

                // met a jour le serveur aussi
                SaveSourceToServer(newSource);

                if (newSource.Type == FileSourceType.Watch)
                {
                    // Forced over a conflict: the source has already been saved, and the overwrite
                    // warning is raised after the save.
                    if (inConflict)
                    {
                        var error = AppComponents.I18N.GetString("NorleVio_Chemin_Surveillance_Overwrite").Replace("[chemin]", newSource.FolderPath);
                        logger.Log(LogType.Info, $"erreur à la création du répertoire scruté : {error}");
                        WarningSourceError?.Invoke(error, new SourceEventArgs());
                    }

                    // Stores the source id in the folder's desktop.ini; CheckSourceWithServer and
                    // RemoveSourceFromManager read it back to tell which source owns the folder.
                    FilesHelper.MyWritePrivateProfileString(".ShellClassInfo", "Id_Source", newSource.Id, Path.Combine(newSource.FolderPath, "desktop.ini"));
                    FilesHelper.UseNorleVioDirectoryIcon(newSource.FolderPath);
                }

                this._sources.Add(newSource);
                lock (this._sources_actives)
                    this._sources_actives.Add(newSource);
                logger.Log(LogType.Info, $"la source est ajoutée.");

                // Settings are written here whatever the running mode, unlike the rebinding in
                // RetrieveOnlyCurrentUserSources.
                this.SaveSourceToSettings(newSource);

                return true;
            }
        }

        public bool UpdateSourceFromManager(FileSource originalSource, FileSource updatedSource, bool force)
        {
            using (var logger = AppComponents.FileSourcesManagerLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                return false;
            }
        }

        /// <summary>
        /// Removes one source. It tells listeners first, clears the folder marker unless another
        /// source still owns it, drops the source from both lists and from settings, deletes the
        /// server record unless another source shares its id, and shifts the higher indexes of the
        /// same type down by one. Listeners are told even when the source has no index and nothing
        /// else happens.
        /// </summary>
        public void RemoveSourceFromManager(FileSource source)
        {
            using (var logger = AppComponents.FileSourcesManagerLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                if (this.SourceRemoved != null)
                    this.SourceRemoved(this, new SourcesListChangedEventArgs(source));

                if (source.Index == null)
                {
                    logger.Log(LogType.Info, string.Format("l'index de la source à effacer n'existe pas."));
                    return;
                }

                // si par hasard la meme cle registre existe chez quelqu'un d'autre
                var sameSource = false;
                foreach (var s in this._sources.Where(s => s.Type == source.Type))
                {
                    // Another source of the same type with the same id but a different index still
                    // relies on the server record, so the server delete below is skipped.
                    if (s.Id == source.Id && s.Index != source.Index)
                    {
                        sameSource = true;
                        break;
                    }
                }

                var desktop = new StringBuilder(500);
                // Reads the id currently stored in the folder's desktop.ini into a 500-character
                // buffer; it defaults to an empty string when the key is absent.
                FilesHelper.MyGetPrivateProfileString(".ShellClassInfo", "Id_Source", "", desktop, (uint)desktop.Capacity, Path.Combine(source.FolderPath, "desktop.ini"));
                var desktopId = desktop.ToString();

                var sameWatch = false;
                foreach (var s in this._sources.Where(s => s.Type == source.Type))
				{
                    // The marker is kept when another source of the same type uses the same folder
                    // and its id is the one stored in desktop.ini.
                    if (s.FolderPath == source.FolderPath && s.Index != source.Index && s.Id == desktopId)
                    {
                        sameWatch = true;
                        break;
                    }
				}

                // Only watch sources have their desktop.ini id and folder icon cleared.
                if (!sameWatch && source.Type == FileSourceType.Watch)
				{
                    FilesHelper.MyWritePrivateProfileString(".ShellClassInfo", "Id_Source", null, Path.Combine(source.FolderPath, "desktop.ini"));
                    FilesHelper.UseDefaultDirectoryIcon(source.FolderPath);
				}
                // l'efface dans la liste locale
                this._sources.RemoveAll(s => s.Type == source.Type && s.Index == source.Index);
                lock (this._sources_actives)
                    this._sources_actives.RemoveAll(s => s.Type == source.Type && s.Index == source.Index);
                logger.Log(LogType.Info, string.Format("la source correspondant à la clef registre '{0}{1}' a été effacée de la liste des sources.", source.Type, source.Index));

                // l'efface dans la base registry
                // on ne replace rien derriere, à cause de la bizarrerie de l'interface d'admin qui se base pas
                // sur le contenu de la zone registry pour determiner les sources mais bien sur les fichiers presents sur le client
                DeleteSourceFromSettings(source);

                if (!sameSource)
                {
                    // l'efface aussi dans la base du serveur
                    DeleteSourceFromServer(source);
                }

                // Shifts later sources down in ascending order. For example, after removing index
                // 1 out of 0–3, source 2 is deleted and rewritten as 1, then source 3 is deleted
                // and rewritten as 2. Going in descending order would write source 3 into section
                // 2 and then delete that section when handling source 2. The section freed by the
                // removed source is filled by the first rewrite.
                foreach (var s in this._sources.Where(s => s.Type == source.Type).ToArray().Where(s => s.Index > source.Index).OrderBy(s => s.Index))
                {
                    this.DeleteSourceFromSettings(s);
                    logger.Log(LogType.Info, string.Format("dans le registry, la source '{0}{1}' a été décalée pour combler l'espace dégagé par la source effacée.", s.Type, s.Index));
                    s.Index = s.Index - 1;
                    this.SaveSourceToSettings(s);
                }
            }
        }

        /// <summary>
        /// Raised at the start of RemoveSourceFromManager, with this manager as the sender and the
        /// removed source in the arguments.
        /// </summary>
        public event EventHandler<SourcesListChangedEventArgs> SourceRemoved;

        /// <summary>
        /// Fills a source from its settings section and returns false only when that section does
        /// not exist. Missing values come back as empty strings, and extensions are split on ';'
        /// with empty entries dropped and then sorted.
        /// </summary>
        private bool LoadSourceFromSettings(ISettingsProvider.ISettingsSection rootSettings, FileSource source)
        {
            using (var fileSourcesManagerLogger = AppComponents.FileSourcesManagerLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                using (var sourceSettings = rootSettings.OpenSubSection(source.GetSettingsSectionName(), false))
                {
                    if (!sourceSettings.Exists)
                        return false;

                    // attention, la liste d'extensions vient du serveur, de l'archive connectée
                    // elle peut donc etre mise a jour sans vous pour des bonnes / mauvaises raisons
                    source.AcceptedExtensions = sourceSettings.TryGetValue("Extensions", "").Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries).OrderBy(e => e).ToList();

                    // a priori, l'user vient aussi du serveur
                    source.User = sourceSettings.TryGetValue("User", "");
                    fileSourcesManagerLogger.Log(LogType.Info, string.Format("User : '{0}'", source.User));
                    // dernier user connu par le serveur
                    source.UserId = sourceSettings.TryGetValue("User_Id", "");
                    fileSourcesManagerLogger.Log(LogType.Info, string.Format("UserId : '{0}'", source.UserId));

                    // bon le mot de passe est d'un genre different
                    try
                    {
                        // Decrypts "Crypted_Pass" first and falls back to "Crypt_Pass" with the
                        // key named in that call when the result is empty. In intranet mode the
                        // fallback result is re-encrypted into "Crypted_Pass", or that value is
                        // removed when it is empty too. If any step throws, the password becomes
                        // empty and the fallback is not tried.
                        source.Password = SecurityHelper.Decrypt(sourceSettings.TryGetValue("Crypted_Pass", ""), "default");
                        if (String.IsNullOrEmpty(source.Password))
                        {
                            // bon peut etre que c'est l'ancienne clef de crypt
                            source.Password = SecurityHelper.Decrypt(sourceSettings.TryGetValue("Crypt_Pass", ""), "old");
                            if (Program.appMode == Program.AppRunningMode.intranet)
                            {
                                if (String.IsNullOrEmpty(source.Password))
                                {
                                    sourceSettings.DeleteValue("Crypted_Pass");
                                }
                                else
                                {
                                    sourceSettings.SetValue("Crypted_Pass", SecurityHelper.Encrypt(source.Password));
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        source.Password = "";
                    }
                    try
                    {
                        // In intranet mode the "Crypt_Pass" value is removed once it has been
                        // read, and any failure doing so is ignored.
                        if (Program.appMode == Program.AppRunningMode.intranet && !String.IsNullOrEmpty(sourceSettings.TryGetValue("Crypt_Pass", null)))
                        {
                                sourceSettings.DeleteValue("Crypt_Pass");
                        }
                    }
                    catch(Exception)
                    {

                    }

                    // pour le moment l'imprimante n'est pas utilisée
                    source.PrinterName = sourceSettings.TryGetValue("Printer", "");
                    fileSourcesManagerLogger.Log(LogType.Info, string.Format("Name : '{0}'", source.PrinterName));

                    // c'est un des éléments de base
                    source.FolderPath = sourceSettings.TryGetValue("Repertoire", "");
                    // Server folders pass through the same Protege_Path call in
                    // RetrieveSourcesFromServer, so the folder comparison in CheckSourceWithServer
                    // sees both sides transformed alike.
                    source.FolderPath = FilesHelper.Protege_Path(source.FolderPath);
                    fileSourcesManagerLogger.Log(LogType.Info, string.Format("Folder : '{0}'", source.FolderPath));

                    // par défaut l'id d'une source est le numéro du source_id dans les références base de données du central
                    source.Id = sourceSettings.TryGetValue("Id_Source","");
                    fileSourcesManagerLogger.Log(LogType.Info, string.Format("SourceId : '{0}'", source.Id));

                    // par défaut l'Url_Client est un host.domain
                    source.ArchiveClientUrl = sourceSettings.TryGetValue("Url_Client", "");
                    fileSourcesManagerLogger.Log(LogType.Info, string.Format("ClientUrl : '{0}'", source.ArchiveClientUrl));

                    // chaque source est rattachée a une seule collection
                    source.ArchiveCollectionId = sourceSettings.TryGetValue("Id_Base_Doc", "");
                    fileSourcesManagerLogger.Log(LogType.Info, string.Format("CollId : '{0}'", source.ArchiveCollectionId));
                }
                return true;
            }
        }

        /// <summary>
        /// Writes a source into the section named from its current type and index, creating the
        /// section if needed; RemoveSourceFromManager relies on this when it moves a source to its
        /// new index. Extensions are joined with ';', which Load splits again. An empty password
        /// removes "Crypted_Pass" instead of storing an encrypted empty value, and a null id is
        /// stored as an empty string.
        /// </summary>
        private void SaveSourceToSettings(FileSource source)
        {
            using (var fileSourcesManagerLogger = AppComponents.FileSourcesManagerLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                using (var settingsRoot = AppComponents.SettingsProvider.OpenRootSection())
                {
                    using (var sourceSection = settingsRoot.OpenSubSection(source.GetSettingsSectionName(), true))
                    {
                        sourceSection.SetValue("Extensions", string.Join(";", source.AcceptedExtensions.ToArray()));
                        if (string.IsNullOrEmpty(source.Password))
                            sourceSection.DeleteValue("Crypted_Pass");
                        else
                            sourceSection.SetValue("Crypted_Pass", SecurityHelper.Encrypt(source.Password));
                        sourceSection.SetValue("Id_Base_Doc", source.ArchiveCollectionId);
                        fileSourcesManagerLogger.Log(LogType.Info, string.Format("CollId : '{0}'", source.ArchiveCollectionId));
                        sourceSection.SetValue("Printer", source.PrinterName);
                        fileSourcesManagerLogger.Log(LogType.Info, string.Format("Name : '{0}'", source.PrinterName));
                        sourceSection.SetValue("Repertoire", source.FolderPath);
                        fileSourcesManagerLogger.Log(LogType.Info, string.Format("Folder : '{0}'", source.FolderPath));
                        sourceSection.SetValue("Url_Client", source.ArchiveClientUrl);
                        fileSourcesManagerLogger.Log(LogType.Info, string.Format("ClientUrl : '{0}'", source.ArchiveClientUrl));
                        sourceSection.SetValue("User", source.User);
                        fileSourcesManagerLogger.Log(LogType.Info, string.Format("User : '{0}'", source.User));
                        sourceSection.SetValue("User_Id", source.UserId);
                        fileSourcesManagerLogger.Log(LogType.Info, string.Format("UserId : '{0}'", source.UserId));
                        sourceSection.SetValue("Id_Source",source.Id ?? "");
                        fileSourcesManagerLogger.Log(LogType.Info, string.Format("SourceId : '{0}'", source.Id));

                        fileSourcesManagerLogger.Log(LogType.Info, string.Format("La source '{0}{1}' a été sauvée dans le registry.", source.Type, source.Index));
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the section named from the source's current type and index, so the index must
        /// not change between this call and the matching save in RemoveSourceFromManager.
        /// </summary>
        private void DeleteSourceFromSettings(FileSource source)
        {
            using (var fileSourcesManagerLogger = AppComponents.FileSourcesManagerLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                using (var settingsRoot = AppComponents.SettingsProvider.OpenRootSection())
                {
                    settingsRoot.DeleteSubSection(source.GetSettingsSectionName(), true);
                    fileSourcesManagerLogger.Log(LogType.Info, string.Format("La source '{0}{1}' a été effacée du registry.", source.Type, source.Index));
                }
            }
        }

        /// <summary>
        /// Appends to the server snapshot, for every archive with at least one collection, the
        /// sources the server lists for the current user. It does not clear the snapshot;
        /// RetrieveOnlyCurrentUserSources clears it first. Only folder, id, client URL, collection,
        /// user id and user are set on each entry.
        /// </summary>
        private void RetrieveSourcesFromServer()
        {
            using (var fileSourcesManagerLogger = AppComponents.FileSourcesManagerLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                foreach (var archive in AppComponents.ArchivesMgr.Archives.Where(a => a.Collections.Count > 0))
                {
                    var archiveInfo = AppComponents.Server.GetSources(AppComponents.ConfigMgr.CurrentUser, AppComponents.ConfigMgr.CurrentUserPassword, archive.ClientUrl);
                    if (archiveInfo.Sources_List.Sources.Count > 0)
                    {
                        foreach (var ws in archiveInfo.Sources_List.Sources)
                        {
                            var source = new FileSource();

                            source.FolderPath = ws.Folder;
                            source.FolderPath = FilesHelper.Protege_Path(source.FolderPath);
                            source.Id = ws.Source_Id.ToString();
                            source.ArchiveClientUrl = ws.Url_Client;
                            source.ArchiveCollectionId = ws.Coll_Id;
                            source.UserId = ws.User_Id;
                            source.User = ws.User;

                            this._sources_from_server.Add(source);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when some server entry has the same folder path and id, the folder's
        /// desktop.ini holds that same id, and the client URL, collection, user id and user also
        /// match. Any difference means the caller saves the source to the server again.
        /// </summary>
        private bool CheckSourceWithServer(FileSource source)
        {
            using (var fileSourcesManagerLogger = AppComponents.FileSourcesManagerLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                foreach (FileSource s in this._sources_from_server.Where(s => s.FolderPath == source.FolderPath))
                {
                    if (s.Id == source.Id)
                    {
                        var builder = new StringBuilder(500);
                        var path = System.IO.Path.Combine(source.FolderPath, "desktop.ini");
                        FilesHelper.MyGetPrivateProfileString(".ShellClassInfo", "Id_Source", "", builder, (uint)builder.Capacity, path);

                        if (builder.ToString() == source.Id && source.ArchiveClientUrl == s.ArchiveClientUrl && source.ArchiveCollectionId == s.ArchiveCollectionId && source.UserId == s.UserId && source.User == s.User)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Creates or updates the source on the server with the current user's credentials. A null
        /// or empty id is sent as "0". On success the source takes the id the server returns, or an
        /// empty string when none comes back. On an error result the error is logged and the id is
        /// left as it was sent.
        /// </summary>
        private void SaveSourceToServer(FileSource source)
        {
            using (var fileSourcesManagerLogger = AppComponents.FileSourcesManagerLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                if (source.Id == null)
                    source.Id = "";
                if (source.Id == "")
                    source.Id = "0";

                var saveResult = AppComponents.Server.EditFileSource(AppComponents.ConfigMgr.CurrentUser, AppComponents.ConfigMgr.CurrentUserPassword, source.ArchiveClientUrl, source.ArchiveCollectionId, source.TypeId, source.Title, source.Id);

                fileSourcesManagerLogger.Log(LogType.Info, string.Format("le script 'Edit_Source.php' a été appellé sur la source '{0}{1}'", source.Type, source.Index));
                fileSourcesManagerLogger.Log(LogType.Info, string.Format("UrlClient : {0}", source.ArchiveClientUrl));
                fileSourcesManagerLogger.Log(LogType.Info, string.Format("CollId : {0}", source.ArchiveCollectionId));
                fileSourcesManagerLogger.Log(LogType.Info, string.Format("Titre : {0}", source.Title));
                fileSourcesManagerLogger.Log(LogType.Info, string.Format("SourceId : {0}", source.Id));
                fileSourcesManagerLogger.Log(LogType.Info, string.Format("avec l'user/pass de l'utilisateur loggué."));

                if (saveResult.Result < 0)
                    fileSourcesManagerLogger.Log(LogType.Info, string.Format("Error received: {0}", saveResult.Error_Msg));
                else
                {
                    fileSourcesManagerLogger.Log(LogType.Info, string.Format("l'appel a reçu confirmation OK."));

                    source.Id = saveResult.Source_Id != null ? saveResult.Source_Id : "";
                    fileSourcesManagerLogger.Log(LogType.Info, string.Format("la nouvelle id de la source est {0}.", source.Id));
                }

            }
        }

        /// <summary>
        /// Asks the server to delete the source with the current user's credentials; an error
        /// result is only logged, and the method does not throw because of it.
        /// </summary>
        private void DeleteSourceFromServer(FileSource source)
        {
            using (var logger = AppComponents.FileSourcesManagerLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                var deleteResult = AppComponents.Server.DeleteFileSource(AppComponents.ConfigMgr.CurrentUser, AppComponents.ConfigMgr.CurrentUserPassword, source.ArchiveClientUrl, source.ArchiveCollectionId, source.Id);

                logger.Log(LogType.Info, string.Format("le script 'Delete_Source.php' a été appellé sur la source '{0}{1}'", source.Type, source.Index));
                logger.Log(LogType.Info, string.Format("UrlClient : {0}", source.ArchiveClientUrl));
                logger.Log(LogType.Info, string.Format("CollId : {0}", source.ArchiveCollectionId));
                logger.Log(LogType.Info, string.Format("SourceId : {0}", source.Id));
                logger.Log(LogType.Info, string.Format("avec l'user/pass de l'utilisateur loggué."));

                if (deleteResult.Result < 0)
                    logger.Log(LogType.Info, string.Format("Error received: {0}", deleteResult.Error_Msg));
                else
                    logger.Log(LogType.Info, string.Format("l'appel a reçu confirmation OK."));
            }
        }

        /// <summary>
        /// One file found during a scan. It holds the source it came from, whether the original may
        /// be deleted, and its size when found, which FilterOutUnstableFiles compares with the
        /// current size.
        /// </summary>
        private class DiscoveredFile
        {
            public DiscoveredFile(FileInfo fileInfo, bool canBeDeleted, FileSource fileSource)
            {
                using (var logger = AppComponents.FileSourcesManagerLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
                {
                    logger.Log(LogType.Info, $"fichier '{fileInfo.Name}' découvert dans '{fileSource.FolderPath}'");

                    FileInfo = fileInfo;
                    CanBeDeleted = canBeDeleted;
                    FileSource = fileSource;
                    // Reading Length throws if the file is already gone, which ScanSource catches
                    // and logs.
                    Size = fileInfo.Length;
                }
            }

            public FileInfo FileInfo { get; set; }

            public bool CanBeDeleted { get; set; }

            public FileSource FileSource { get; set; }

            public long Size { get; set; }
        }

        /// <summary>
        /// Carries no data; the warning text travels as the event sender.
        /// </summary>
        public class SourceEventArgs : EventArgs
        {
            public SourceEventArgs() { }
        }

        /// <summary>
        /// Carries no data; FilterOutReadOnlyFiles passes the warning text as the event sender.
        /// </summary>
        public class ScanningSourceEventArgs : EventArgs
        {
            public ScanningSourceEventArgs() {}
        }
    }
}
