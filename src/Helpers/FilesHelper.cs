/*
 * Static file helpers for XML serialization, single-file AES zipping, lock and attribute probes,
 * filtered recursive file listing, and folder icons set through desktop.ini. The public
 * GetAllDescendantFilesIn calls its private recursive overload to collect files, drops hidden
 * ones, then passes the rest to testChangesInDirectory, which keeps only files whose size stays
 * the same across a configured pause. TryDeleteFile runs IsFileOpen and IsFileReadOnly before its
 * own rename-then-delete step. The two icon methods read and write desktop.ini keys through the
 * My* wrappers around the kernel32 profile-string imports. SaveFileAsZip forwards progress to
 * TransfersMgr, whose answer can cancel the save.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

using static NorleVio.AppComponents;

using Ionic.Zip;

using NorleVio.Infrastructure.Logging;

#endregion Usings

namespace NorleVio.Helpers
{
    public static class FilesHelper
    {
        #region Methods

        /// <summary>
        /// Writes a key into a section of an INI-format file, creating the file or section if
        /// needed; a null lpString deletes the key, which is how UseDefaultDirectoryIcon clears
        /// entries.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileStringW", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int WritePrivateProfileString(string lpApplicationName, string lpKeyName, string lpString,
            string lpFileName);

        /// <summary>
        /// Copies the key's value, or lpDefault when the key is missing, into lpReturnedString,
        /// truncated to nSize characters including the terminator. The return value is the count of
        /// characters copied.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileString", CharSet = CharSet.Unicode)]
        public static extern uint GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault,
            StringBuilder lpReturnedString, uint nSize, string lpFileName);

        /// <summary>
        /// A missing file gives default(T), which is null for reference types, instead of an
        /// exception; a file that exists but does not match T's XML shape still throws from
        /// Deserialize.
        /// </summary>
        public static T LoadFromXmlFile<T>(string filePath)
        {
            // Si le fichier n'existe pas :
            if (!File.Exists(path: filePath))
            {
                // Callers must treat this null or default value as "nothing saved yet", not as a
                // deserialized object.
                return default(T);
            }

            var resultat = default(T);
            XmlSerializer deserializer = new XmlSerializer(type: typeof(T));
            // The using block closes the file handle before the result is returned, so the same
            // path can be rewritten right after loading.
            using (var reader = new StreamReader(path: filePath))
            {
                resultat = (T)deserializer.Deserialize(textReader: reader);
            }

            return resultat;
        }

        /// <summary>
        /// Same as LoadFromXmlFile but from in-memory text, with no existence guard: a null xml
        /// makes StringReader throw ArgumentNullException.
        /// </summary>
        public static T LoadFromXmlString<T>(string xml)
        {
            XmlSerializer deserializer = new XmlSerializer(type: typeof(T));
            using (XmlReader reader = XmlReader.Create(input: new StringReader(s: xml)))
            {
                return (T)deserializer.Deserialize(xmlReader: reader);
            }
        }

        /// <summary>
        /// Returns without doing anything for an empty path, a missing file, a file that the rename
        /// probe reports as open, or a read-only file. An exception is thrown only when the rename
        /// or delete below raises IOException.
        /// </summary>
        public static void TryDeleteFile(string filePath)
        {
            if (string.IsNullOrEmpty(value: filePath))
            {
                return;
            }

            // -> Le fichier n'existe plus
            if (!File.Exists(path: filePath))
            {
                return;
            }

            // -> Le fichier est déjà ouvert
            if (FilesHelper.IsFileOpen(filePath: filePath))
            {
                return;
            }

            // -> Le fichier est en lecture seule
            if (FilesHelper.IsFileReadOnly(filePath: filePath))
            {
                return;
            }

            // Only IOException is wrapped; other exceptions from MoveTo or Delete, such as
            // UnauthorizedAccessException, reach the caller unchanged.
            try
            {
                FileInfo finfo = new FileInfo(fileName: filePath);
                // MoveTo points finfo at the new path, so the next line deletes "name.lock" (for
                // example "C:\d\a.txt" becomes "C:\d\a.txt.lock"). If a file with the .lock name
                // already exists, MoveTo throws IOException.
                finfo.MoveTo(destFileName: $"{finfo.FullName}.lock");
                File.Delete(path: finfo.FullName);
            }
            catch (IOException e)
            {
                // The inner exception keeps the original IO error for logging.
                throw new IOException(message: $"{MethodBase.GetCurrentMethod()} Fichier {filePath}déjà utilisé", innerException: e);
            }
        }

        /// <summary>
        /// Creates or overwrites filePath with indented XML; the target directory must already
        /// exist.
        /// </summary>
        public static void SaveAsXmlFile<T>(string filePath, T data)
        {
            XmlSerializer serializer = new XmlSerializer(type: typeof(T));

            // Four-space indentation keeps the saved file readable when edited by hand.
            XmlWriterSettings settingsXML = new XmlWriterSettings();
            settingsXML.Indent = true;
            settingsXML.IndentChars = "    ";

            // Both prefixes are declared on the root element; the "version" prefix maps to
            // ConfigMgr.CurrentVersion, so each saved file records the version that wrote it.
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add(prefix: "norlevio", ns: "http://www.norlevio.com");
            ns.Add(prefix: "version", ns: ConfigMgr.CurrentVersion);

            using (XmlWriter writer = XmlWriter.Create(outputFileName: filePath, settings: settingsXML))
            {
                serializer.Serialize(xmlWriter: writer, o: data, namespaces: ns);
            }
        }

        /// <summary>
        /// Probes for a lock by renaming the file to "name.lock" and back. Any exception from
        /// either move gives true, so a missing file, denied access or an existing .lock sibling
        /// are also reported as open.
        /// </summary>
        public static bool IsFileOpen(string filePath)
        {
            try
            {
                FileInfo fi = new FileInfo(fileName: filePath);
                string fichierOriginal = fi.FullName;

                // After this MoveTo, fi refers to the .lock path, which is why the next line can
                // move it back to the saved original name.
                fi.MoveTo(destFileName: $"{fi.FullName}.lock");
                fi.MoveTo(destFileName: fichierOriginal);

                return false;
            }
            catch
            {
                /* Impossible d'écrire... fichier utilisé */
                return true;
            }
        }

        /// <summary>
        /// File.GetAttributes throws FileNotFoundException for a missing path, so callers check
        /// existence first, as TryDeleteFile does.
        /// </summary>
        public static bool IsFileReadOnly(string filePath)
        {
            return ((File.GetAttributes(path: filePath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly);
        }

        /// <summary>
        /// Extension on string. Only the file's own Hidden flag is tested, so a visible file inside
        /// a hidden folder counts as not hidden.
        /// </summary>
        public static bool IsFileHidden(this string filePath)
        {
            return ((File.GetAttributes(path: filePath) & FileAttributes.Hidden) == FileAttributes.Hidden);
        }

        /// <summary>
        /// Returns 0 when the archive exists after saving, -1 when a FileNotFoundException is
        /// logged as a warning, and -3 when Save returns but no archive is on disk. Any other error
        /// is wrapped with the three paths in its message.
        /// </summary>
        public static int SaveFileAsZip(string sourceFilePath, string savedFileName, string destZipFilePath)
        {
            using (ILoggerInstance logger = MiscLogger.GetInstance(type: LogType.Info, methodBase: MethodBase.GetCurrentMethod()))
            {
                using (var zipFile = new ZipFile())
                {
                    // Le fichier temporaire doit posséder le même nom que le fichier désigné pour l'archivage
                    ZipEntry entry = zipFile.AddFile(fileName: sourceFilePath, directoryPathInArchive: "");
                    // Renaming the entry stores the source file's content under savedFileName at
                    // the archive root, whatever the source file is called.
                    entry.FileName = savedFileName;

                    zipFile.Encryption = EncryptionAlgorithm.WinZipAes256;
                    // The handler ignores every event except per-entry byte reads, so the progress
                    // callback runs only while data is being compressed.
                    zipFile.SaveProgress += (object o, SaveProgressEventArgs args) =>
                    {
                        if (args.EventType != ZipProgressEventType.Saving_EntryBytesRead)
                        {
                            return;
                        }

                        // Percentage of bytes done, truncated toward zero: 500 of 2000 bytes gives
                        // (1/2000)*500*100 = 25.
                        int percentDone = (int)((1.0 / args.TotalBytesToTransfer) * args.BytesTransferred * 100);
                        // The callback may return null, true or false; only an explicit false
                        // stops the save.
                        bool? keepZipping = TransfersMgr.RaiseActiveZipProgressionChangedEvent(progressionPercentage: percentDone.ToString());
                        if ((keepZipping.HasValue) && (keepZipping.Value == false))
                        {
                            // Setting Cancel asks the library to stop writing the archive.
                            args.Cancel = true;
                        }

                        return;
                    };

                    try
                    {
                        zipFile.Save(destZipFilePath);
                    }
                    catch (System.IO.FileNotFoundException fnfe)
                    {
                        logger.Log(type: LogType.Warning, e: fnfe);
                        return -1;
                    }
                    catch (Exception e)
                    {
                        throw new Exception(message: "Error while saving zip file "
                            + Environment.NewLine + $"(fichier envoyé dans le zip : {sourceFilePath})"
                            + Environment.NewLine + $"(fichier temporaire : {destZipFilePath})"
                            + Environment.NewLine + $"(fichier à archiver : {savedFileName})", innerException: e);
                    }

                    // Existence is checked after Save returns normally, for example after a
                    // cancelled save, so a missing archive is reported as -3 rather than as an
                    // exception.
                    if (File.Exists(path: destZipFilePath))
                    {
                        return 0;
                    }
                    else
                    {
                        return -3;
                    }
                }
            }
        }

        /// <summary>
        /// Extension on string with three outcomes: an existing directory gives its non-hidden
        /// descendant files that stay size-stable, an existing file gives a one-item array without
        /// the hidden or stability checks, and anything else (null, empty or missing) gives an
        /// empty sequence. The result is built before returning, not produced lazily.
        /// </summary>
        public static IEnumerable<FileInfo> GetAllDescendantFilesIn(this string rootPath, bool includeFiles)
        {
            FileInfo fileInfo;
            using (ILoggerInstance logger = FileSourcesManagerLogger.GetInstance(type: LogType.Info, methodBase: MethodBase.GetCurrentMethod()))
            {
                // si le chemin est différent de null ou vide
                if (!string.IsNullOrEmpty(value: rootPath))
                {
                    var dirInfo = new DirectoryInfo(path: rootPath);

                    // si le chemin est un répertoire et qu'il existe
                    if (dirInfo.Exists)
                    {
                        logger.Log(type: LogType.Info, message: $"le chemin {rootPath} est un répertoire valide.");
                        // The recursive overload fills this list. When includeFiles is false it
                        // adds nothing at any depth, so a directory yields an empty result. The
                        // hidden filter re-reads each file's attributes, so a file deleted after
                        // listing makes IsFileHidden throw.
                        List<FileInfo> l_fileinfo = new List<FileInfo>();

                        // alors :
                        // -> on veut récupérer tous les fichiers
                        GetAllDescendantFilesIn(dirInfo: dirInfo, foundFiles: l_fileinfo, includeFiles: includeFiles);

                        // -> on veut enlever des fichiers la liste des fichiers cachés

                        var allFiles = l_fileinfo.Where(predicate: f => !IsFileHidden(filePath: f.FullName)).ToList();

                        if (allFiles.Count > 0)
                        {
                            // This call blocks the calling thread for
                            // ConfigMgr.sleepBetweenWatchChanges milliseconds.
                            return testChangesInDirectory(files: allFiles);
                        }
                        else
                        {
                            return allFiles;
                        }
                    }

                    // sinon
                    fileInfo = new FileInfo(fileName: rootPath);

                    // si le chemin est un fichier et qu'il existe
                    if (fileInfo.Exists)
                    {
                        logger.Log(type: LogType.Info, message: $"le fichier {rootPath} est valide.");
                        // on retourne ce fichier
                        return new[] { fileInfo };
                    }
                }

                // sinon, on retourne une liste vide
                return Enumerable.Empty<FileInfo>();
            }
        }

        /// <summary>
        /// Treats a file as settled when its length is the same in two readings taken before and
        /// after a pause. Files that fail to be read, disappear or change size are logged and left
        /// out. Example: a.txt 100 then 150 bytes is dropped, b.txt 200 then 200 is kept, and a
        /// deleted c.txt throws on the second read, so it is logged as missing.
        /// </summary>
        private static List<FileInfo> testChangesInDirectory(List<FileInfo> files)
        {
            using (ILoggerInstance logger = FileSourcesManagerLogger.GetInstance(type: LogType.Info, methodBase: MethodBase.GetCurrentMethod()))
            {
                // Keys are full paths; a duplicate path makes Add throw, the catch logs it, and
                // only the first entry for that path is kept.
                Dictionary<string, long> dict_t0 = new Dictionary<string, long>();
                for (var i = 0; i < files.Count(); i++)
                {
                    try
                    {
                        var size_t0 = files[i].Length;
                        dict_t0.Add(key: files[i].FullName, value: size_t0);
                    }
                    catch (Exception e)
                    {
                        logger.Log(type: LogType.Info, message: $"erreur de récupération du fichier {files[i].Name} ({e.Message})");
                    }
                }
                logger.Log(type: LogType.Info, message: $"récupération de l'état des fichiers à l'instant t0.");

                // The pause length from configuration sets both how long this method blocks and
                // how much time a writer has to grow a file.
                System.Threading.Thread.Sleep(millisecondsTimeout: ConfigMgr.sleepBetweenWatchChanges);

                Dictionary<string, long> dict_t1 = new Dictionary<string, long>();
                for (var i = 0; i < files.Count(); i++)
                {
                    try
                    {
                        // A fresh FileInfo is needed because Length on the listed FileInfo can
                        // return a value cached at listing time, which would always match the
                        // first reading.
                        FileInfo fi_t1 = new FileInfo(fileName: files[i].FullName);

                        var size_t1 = fi_t1.Length;
                        dict_t1.Add(key: files[i].FullName, value: size_t1);
                    }
                    catch (Exception e)
                    {
                        logger.Log(type: LogType.Info, message: $"erreur de récupération du fichier {files[i].Name} ({e.Message})");
                    }
                }
                logger.Log(type: LogType.Info, message: $"récupération de l'état des fichiers à l'instant t1 ( = t0 + 1seconde)");

                // Only the length is compared, so a file rewritten to exactly the same size in the
                // pause still counts as stable.
                List<FileInfo> stableFiles = new List<FileInfo>();

                foreach (var pair in dict_t0)
                {
                    if (!dict_t1.ContainsKey(key: pair.Key))
                    {
                        logger.Log(type: LogType.Info, message: $"le fichier {pair.Key} a disparu du répertoire dans l'intervalle t0-t1.");
                    }
                    else if (pair.Value != dict_t1[key: pair.Key])
                    {
                        // A growing file is left out of this pass; a later call can pick it up
                        // once the writes stop.
                        logger.Log(type: LogType.Info, message: $"le fichier {pair.Key} a changé de taille dans l'intervalle t0-t1.");

                    }
                    else
                    {
                        logger.Log(type: LogType.Info, message: $"le fichier {pair.Key} est toujours là et n'a pas changé de taille dans l'intervalle t0-t1.");
                        // New FileInfo objects are returned rather than the listed ones.
                        stableFiles.Add(new FileInfo(fileName: pair.Key));
                    }
                }

                return stableFiles;
            }
        }

        /// <summary>
        /// Depth-first, pre-order walk: the current directory's files first, then each subdirectory
        /// in turn, all appended to one shared list. Hidden subdirectories are walked too, and
        /// there is no error handling here, so an access error in any subdirectory ends the whole
        /// walk with that exception.
        /// </summary>
        private static void GetAllDescendantFilesIn(DirectoryInfo dirInfo, List<FileInfo> foundFiles, bool includeFiles)
        {
            using (ILoggerInstance logger = FileSourcesManagerLogger.GetInstance(type: LogType.Info, methodBase: MethodBase.GetCurrentMethod()))
            {
                if (includeFiles)
                {
                    foundFiles.AddRange(collection: dirInfo.GetFiles());
                }

                foreach (var subDirInfo in dirInfo.GetDirectories())
                {
                    logger.Log(type: LogType.Info, message: $"pour chaque sous répertoire du répertoire courant ({dirInfo.FullName})...");
                    GetAllDescendantFilesIn(dirInfo: subDirInfo, foundFiles: foundFiles, includeFiles: includeFiles);
                }
            }
        }

        /// <summary>
        /// The native return value is discarded, so a failed write is not reported to the caller.
        /// </summary>
        public static void MyWritePrivateProfileString(string section, string key, string value, string filePath)
        {
            WritePrivateProfileString(lpApplicationName: section, lpKeyName: key, lpString: value, lpFileName: filePath);
        }

        /// <summary>
        /// The caller supplies the buffer and its size; a value longer than size - 1 characters is
        /// cut short, and the copied length is discarded.
        /// </summary>
        public static void MyGetPrivateProfileString(string section, string key, string defaultValue, StringBuilder result, uint size, string filePath)
        {
            GetPrivateProfileString(lpAppName: section, lpKeyName: key, lpDefault: defaultValue, lpReturnedString: result, nSize: size, lpFileName: filePath);
        }

        /// <summary>
        /// Removes the IconFile, IconIndex and InfoTip keys from the folder's desktop.ini by
        /// writing null values. The file itself and the System and Hidden attributes set by
        /// UseNorleVioDirectoryIcon stay in place.
        /// </summary>
        public static void UseDefaultDirectoryIcon(string dirPath)
        {
            using (var logger = MiscLogger.GetInstance(type: LogType.Info, methodBase: MethodBase.GetCurrentMethod()))
            {
                if (string.IsNullOrEmpty(value: dirPath) || !Directory.Exists(path: dirPath))
                {
                    return;
                }

                // The shell reads custom folder settings from a desktop.ini file in the folder
                // itself, under the .ShellClassInfo section.
                string iconfilePath = Path.Combine(path1: dirPath, path2: "desktop.ini");

                FilesHelper.MyWritePrivateProfileString(section: ".ShellClassInfo", key: "IconFile", value: null, filePath: iconfilePath);
                FilesHelper.MyWritePrivateProfileString(section: ".ShellClassInfo", key: "IconIndex", value: null, filePath: iconfilePath);
                FilesHelper.MyWritePrivateProfileString(section: ".ShellClassInfo", key: "InfoTip", value: null, filePath: iconfilePath);
            }
        }

        /// <summary>
        /// Integer division truncates toward zero: 1536 gives "1", 1023 gives "0", and -1536 gives
        /// "-1".
        /// </summary>
        public static string FileSizeInKiloBytes(long transferDataSize)
        {
            return (transferDataSize / 1024L).ToString();
        }

        /// <summary>
        /// Points the folder's icon and tooltip at the application's icon. Each of the three keys
        /// is read first and written only when its value differs, so repeated calls leave an
        /// up-to-date file untouched. Any exception is logged as a warning and not rethrown.
        /// </summary>
        public static void UseNorleVioDirectoryIcon(string dirPath)
        {
            using (var logger = MiscLogger.GetInstance(type: LogType.Warning, methodBase: MethodBase.GetCurrentMethod()))
            {
                try
                {
                    if (string.IsNullOrEmpty(value: dirPath) || !Directory.Exists(path: dirPath))
                    {
                        return;
                    }

                    string iconfilePath = Path.Combine(path1: dirPath, path2: "desktop.ini");

                    string iconPath = Path.Combine(path1: ConfigMgr.InstallDirPath, path2: "norlevio_folder.ico");
                    StringBuilder groupSB = new StringBuilder(capacity: 500);
                    // A stored value longer than 499 characters is read truncated, never equals
                    // iconPath, and so is rewritten on every call.
                    FilesHelper.MyGetPrivateProfileString(section: ".ShellClassInfo", key: "IconFile", defaultValue: "", result: groupSB, size: (uint)groupSB.Capacity, filePath: iconfilePath);

                    // CompareTo returns 0 only for equal strings, so any difference, including a
                    // missing key read back as "", triggers a write.
                    if (groupSB.ToString().CompareTo(strB: iconPath) != 0)
                    {
                        FilesHelper.MyWritePrivateProfileString(section: ".ShellClassInfo", key: "IconFile", value: iconPath, filePath: iconfilePath);
                    }

                    // Index 0 selects the first icon in the .ico file.
                    int iconIndex = 0;
                    groupSB = new StringBuilder(capacity: 500);
                    FilesHelper.MyGetPrivateProfileString(section: ".ShellClassInfo", key: "IconIndex", defaultValue: "", result: groupSB, size: (uint)groupSB.Capacity, filePath: iconfilePath);
                    if (groupSB.ToString().CompareTo(strB: iconIndex.ToString()) != 0)
                    {
                        FilesHelper.MyWritePrivateProfileString(section: ".ShellClassInfo", key: "IconIndex", value: iconIndex.ToString(), filePath: iconfilePath);
                    }

                    // The tooltip is localized, so switching the UI language changes this string
                    // and rewrites InfoTip on the next call.
                    string iconInfoTip = I18N.GetString(key: "NorleVio_Repertoire_Surveille");
                    groupSB = new StringBuilder(capacity: 500);
                    FilesHelper.MyGetPrivateProfileString(section: ".ShellClassInfo", key: "InfoTip", defaultValue: "", result: groupSB, size: (uint)groupSB.Capacity, filePath: iconfilePath);
                    if (groupSB.ToString().CompareTo(strB: iconInfoTip) != 0)
                    {
                        FilesHelper.MyWritePrivateProfileString(section: ".ShellClassInfo", key: "InfoTip", value: iconInfoTip, filePath: iconfilePath);
                    }

                    // Windows uses a folder's desktop.ini only when the folder has the System (or
                    // ReadOnly) attribute; marking desktop.ini Hidden and System also keeps it out
                    // of normal listings. If the writes above did not create the file,
                    // GetAttributes throws here and the catch logs it.
                    File.SetAttributes(path: iconfilePath, fileAttributes: File.GetAttributes(path: iconfilePath) | FileAttributes.Hidden | FileAttributes.System);
                    File.SetAttributes(path: dirPath, fileAttributes: File.GetAttributes(path: dirPath) | FileAttributes.System);
                }
                catch (Exception e)
                {
                    // Failures are only logged, so a folder simply keeps its previous look.
                    logger.Log(type: LogType.Warning, e: e);
                }
            }
        }

        /// <summary>
        /// Returns the argument unchanged, reference included.
        /// </summary>
        public static string Protege_Path(string path)
        {
            return (path);
        }

        #endregion Methods
    }
}
