using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using NorleVio.Infrastructure.Logging;
using NorleVio.Infrastructure.Web;

namespace NorleVio
{
    /// <summary>
    /// Handles different archives on different hosts (multi host based access)
    /// using the multi archive method of the REST API
    /// </summary>
    public class ArchivesManager : IArchivesManager
    {
        /// <summary>
        /// Keyed by each archive's client URL; the first archive listed for a URL wins and later
        /// duplicates are dropped during Load.
        /// </summary>
        private readonly Dictionary<string, Archive> _archives;

        /// <summary>
        /// Set only after a Load whose listing call and collection loads all completed; Unload and
        /// a failed Load leave it false.
        /// </summary>
        public bool IsLoaded { get; private set; }

        /// <summary>
        /// Initializes a new ArchivesManager instance ready to be used
        /// </summary>
        public ArchivesManager()
        {
            using (var logger = AppComponents.MainLogger.GetInstance(LogType.Info, "ArchivesList.new()"))
            {
                _archives = new Dictionary<string, Archive>();
                IsLoaded = false;
            }
        }

        /// <summary>
        /// List of the archives available for the loaded user
        /// </summary>
        public IEnumerable<Archive> Archives => _archives.Values;

        /// <summary>
        /// Searches for a given archive
        /// </summary>
        /// <param name="archiveClientUrl">the search key</param>
        /// <returns>the archive asked or null if not found</returns>
        public Archive GetArchive(string archiveClientUrl)
        {
            // A missing key yields null rather than throwing; a null key still throws from the
            // dictionary.
            _archives.TryGetValue(archiveClientUrl, out var outArchive);
            return outArchive;
        }

        /// <summary>
        /// Searches for a given collection
        /// </summary>
        /// <param name="archiveClientUrl">the archive key</param>
        /// <param name="archiveCollectionId">the search key</param>
        /// <returns>the collection asked or null if not found</returns>
        public ArchiveCollection GetArchiveCollection(string archiveClientUrl, string archiveCollectionId)
        {
            var outArchive = GetArchive(archiveClientUrl);
            if (outArchive == null)
                return null;
            
            // Collection ids are compared as exact strings, so case or padding differences do not
            // match.
            outArchive.Collections.TryGetValue(archiveCollectionId, out var outArchiveCollection);
            return outArchiveCollection;
        }

        /// <summary>
        /// Loads archives information list of a given user
        /// </summary>
        /// <param name="user">the username to identify with</param>
        /// <param name="password">the typed-in password to identify with</param>
        public void Load(string user, string password)
        {
            using (var logger = AppComponents.MainLogger.GetInstance(LogType.Warning, MethodInfo.GetCurrentMethod()))
            {
                // Cleared before the server call, so a failed sign-in leaves the manager empty and
                // not loaded rather than holding the previous user's archives.
                _archives.Clear();
                IsLoaded = false;
                try
                {
                    webservices result = AppComponents.Server.ListUserArchives(user, password);
                    // A negative Result is the only rejection signal checked here; any other value
                    // is treated as a successful sign-in.
                    if (result.Result < 0)
                        throw new IdentificationException("Authentication failed.");

                    // Set before the content loads, so it stays true even if a later archive load
                    // throws.
                    AppComponents.ConfigMgr.UserLoggedIn = true;

                    foreach (webservices.ArchiveInfo archiveInfo in result.Archive_List.Archive)
                    {
                        var archive = new Archive
                        {
                            Name = archiveInfo.Label,
                            IsEnabled = archiveInfo.Enabled,
                            ClientUrl = archiveInfo.Url_Archive,
                            User_Id = archiveInfo.User_Id
                        };
                        // One extra server round trip per archive; an exception here aborts the
                        // whole loop and leaves earlier archives added.
                        LoadArchiveContent(archive, user, password);
                        // Archives with no collections are skipped, as are repeated URLs.
                        if (!_archives.ContainsKey(archiveInfo.Url_Archive) && archive.Collections.Count > 0)
                            _archives.Add(archiveInfo.Url_Archive, archive);
                    }

                    IsLoaded = true;
                }
                catch (IdentificationException ex)
                {
                    // Identification and XML failures are logged and swallowed, leaving IsLoaded
                    // false; any other exception propagates to the caller.
                    logger.Log(LogType.Warning, ex);
                }
                catch (XmlException ex)
                {
                    logger.Log(LogType.Warning, ex);
                }
            }
        }

        /// <summary>
        /// Resets the Archive object to a state where no user is on
        /// </summary>
        public void Unload()
        {
            _archives.Clear();
            IsLoaded = false;
        }

        /// <summary>
        /// Loads the archives content (collections)
        /// </summary>
        /// <param name="arch">the archive to load</param>
        /// <param name="user">the user identifier to identify with</param>
        /// <param name="password">the user password to identify with</param>
        private void LoadArchiveContent(Archive arch, string user, string password)
        {
            // Content is fetched from the archive's own client URL with the same credentials used
            // for the listing.
            webservices result = AppComponents.Server.LoadArchiveContent(user, password, arch.ClientUrl);
            // Replaces any existing collections, so reloading an archive never merges old entries.
            arch.Collections = new Dictionary<string, ArchiveCollection>();

            foreach (webservices.CollectionInfo collInfo in result.Collections_List.Collections)
            {
                var collection = new ArchiveCollection
                {
                    Id = collInfo.Coll_Id,
                    Label = collInfo.Label,
                    DisplayName = arch.Name + " / " + collInfo.Label,
                    Indexes = new Dictionary<string, ArchiveCollectionIndex>()
                };
                foreach (webservices.IndexInfo indInfo in collInfo.Index_List.Index)
                {
                    var index = new ArchiveCollectionIndex
                    {
                        Id = indInfo.Index_Id,
                        Label = indInfo.Label,
                        IsMandatory = indInfo.Mandatory == "1",
                        IsListChoice = indInfo.Is_ListChoice == "1",
                        IsDate = indInfo.Is_Date == "1",
                        IsNumeric = indInfo.Is_Numeric == "1",
                        IsAutocomplete = indInfo.Is_Autocomplete == "1",
                        PossibleValues = new Dictionary<string, ArchiveItem>()
                    };
                    foreach (webservices.Possible_ValueInfo pv in indInfo.Possible_Value_List.Possible_Value)
                        index.PossibleValues.Add(pv.Id, new ArchiveItem { Id = pv.Id, Label = pv.Label });

                    // A repeated index id within one collection throws here as well.
                    collection.Indexes.Add(index.Id, index);
                }

                arch.Collections.Add(collection.Id, collection);
            }
        }
    }
}
