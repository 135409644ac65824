/*
 * Declares the server contract for listing archives, editing file sources, uploading documents and
 * fetching upgrades. Most calls take user and password on every call rather than relying on a
 * login step, and all but two return a webservices result; DownloadUpgradePackage returns a string
 * instead.
 */
using System.Collections.Generic;
using System;

namespace NorleVio.Infrastructure.Web
{
    public interface INorleVioServer
    {

        void emptyCookie(string clientUrl);
        webservices ListUserArchives(string user, string password);
        webservices LoadArchiveContent(string user, string password, string archiveClientUrl);
        webservices GetRecommendedVersion();
        string DownloadUpgradePackage(string version, string url_archive);

        event EventHandler<System.EventArgs> WarningConnexionUnAvailable;

        webservices EditFileSource(string user, string password, string clientUrl, string collectionId, int sourceTypeId, string title, string sourceId);
        webservices GetSources(string user, string password, string clientUrl);
        webservices DeleteFileSource(string user, string password, string clientUrl, string collectionId, string sourceId);

        /// <summary>
        /// File content goes as a Base64 string, along with md5 and Hash values and a
        /// string-to-string dictionary of index values.
        /// </summary>
        webservices uploadDoc(string user, string password, string sourceId, string clientUrl, string collectionId, string directory, string fileName, string md5, string Hash, string Base64, IDictionary<string, string> indexValues);
    }
}
