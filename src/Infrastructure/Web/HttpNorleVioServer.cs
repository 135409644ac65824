/*
 * Each public call builds a form: Credentials plus its own fields. It then picks a target address
 * and a cookie address, and hands both to Post. Post opens the request through CreateRequest,
 * writes the url-encoded body, reads the XML reply and turns every exception into a webservices
 * result. DownloadUpgradePackage alone uses GET and writes the reply to a file. The cookie
 * containers are the only shared state, guarded by a lock, and emptyCookie drops one so the next
 * call to that address starts a new server session.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using NorleVio.Helpers;
using NorleVio.Infrastructure.Logging;

namespace NorleVio.Infrastructure.Web
{
    /// <summary>
    /// Client of the document archive server. Every call is one HTTP POST of form fields
    /// (application/x-www-form-urlencoded) answered by an XML document whose root is
    /// &lt;webservices&gt;. Nothing is thrown to callers: Result -2 means the server could not be
    /// reached (WarningConnexionUnAvailable is raised too), Result -9 means it answered something
    /// unreadable (HTTP error, not a webservices document). Any negative Result carries an
    /// Error_Msg. Other values are the server's own.
    /// </summary>
    /// <remarks>
    /// Layout: ListUserArchives posts to ConfigMgr.ArchivesUrl and GetRecommendedVersion to
    /// ConfigMgr.UpdateUrl, both full script addresses; the other calls post to a script under
    /// the archive's client URL (Load_Archive.php, Get_Sources.php, Edit_Source.php,
    /// Delete_Source.php, Upload_Doc.php). The server's session cookie is kept per address, in one
    /// CookieContainer each.
    /// </remarks>
    public class HttpNorleVioServer : INorleVioServer
    {
        /// <summary>
        /// Result codes made on the client side; Failure builds the reply objects carrying them.
        /// </summary>
        private const int ResultUnreachable = -2;
        private const int ResultInvalidReply = -9;
        /// <summary>
        /// One minute, applied by CreateRequest to both Timeout and ReadWriteTimeout.
        /// </summary>
        private const int RequestTimeoutMs = 60 * 1000;
        // Uploads carry the whole document, and packages are whole installers.
        private const int TransferTimeoutMs = 10 * 60 * 1000;

        /// <summary>
        /// Keyed by CookieKey(url), so "http://host/a" and "http://host/a/" share one session.
        /// </summary>
        private readonly Dictionary<string, CookieContainer> _cookies = new Dictionary<string, CookieContainer>();

        /// <summary>
        /// Raised synchronously on the thread of the failing call, through
        /// RaiseConnexionUnAvailable.
        /// </summary>
        public event EventHandler<EventArgs> WarningConnexionUnAvailable;

        public void emptyCookie(string clientUrl)
        {
            using (var logger = AppComponents.WebLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                lock (_cookies)
                    _cookies.Remove(CookieKey(clientUrl));
                logger.Log(LogType.Info, string.Format("Cookie de session oublié pour '{0}'.", clientUrl));
            }
        }

        public webservices ListUserArchives(string user, string password)
        {
            using (AppComponents.WebLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                // Target and cookie address are the same full address, so this session is kept
                // apart from every archive's session.
                return Post(AppComponents.ConfigMgr.ArchivesUrl, AppComponents.ConfigMgr.ArchivesUrl, Credentials(user, password));
            }
        }

        public webservices LoadArchiveContent(string user, string password, string archiveClientUrl)
        {
            using (AppComponents.WebLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                // The cookie is keyed on the archive client URL, not on the script URL, so every
                // script of one archive shares one session.
                return Post(archiveClientUrl, ScriptUrl(archiveClientUrl, "Load_Archive.php"), Credentials(user, password));
            }
        }

        public webservices GetRecommendedVersion()
        {
            using (AppComponents.WebLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                // The version is the only field; no credentials are sent.
                var fields = new Dictionary<string, string> { { "Version", AppComponents.ConfigMgr.CurrentVersion } };
                return Post(AppComponents.ConfigMgr.UpdateUrl, AppComponents.ConfigMgr.UpdateUrl, fields);
            }
        }

        /// <summary>
        /// Saves the package as TempDirPath/Setup_NorleVio_v&lt;version&gt;.exe (the pattern of
        /// ConfigMgr.CurrentSetupExeName) and returns that path, or null when the download failed.
        /// </summary>
        public string DownloadUpgradePackage(string version, string url_archive)
        {
            using (var logger = AppComponents.WebLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                if (!IsHttpUrl(url_archive))
                {
                    logger.Log(LogType.Warning, string.Format("Adresse de paquet invalide : '{0}'.", url_archive));
                    return null;
                }

                // A file already there for the same version is overwritten by File.Create, which
                // does not create missing folders; hence the CreateDirectory call below.
                var filePath = Path.Combine(AppComponents.ConfigMgr.TempDirPath, string.Format("Setup_NorleVio_v{0}.exe", version));
                try
                {
                    Directory.CreateDirectory(AppComponents.ConfigMgr.TempDirPath);
                    // A null cookie key means the download carries no session cookie. The long
                    // transfer timeout applies to both the wait for the reply and each stream
                    // read.
                    var request = CreateRequest(url_archive, null, TransferTimeoutMs);
                    request.Method = "GET";
                    using (var response = (HttpWebResponse)request.GetResponse())
                    using (var input = response.GetResponseStream())
                    using (var output = File.Create(filePath))
                    {
                        // Copied in chunks, so the package is never held whole in memory.
                        input.CopyTo(output);
                    }
                    logger.Log(LogType.Info, string.Format("Paquet {0} téléchargé dans '{1}'.", version, filePath));
                    return filePath;
                }
                catch (Exception ex)
                {
                    logger.Log(LogType.Warning, ex, string.Format("Échec du téléchargement de '{0}'.", url_archive));
                    // HTTP errors are only logged and give null. The event is raised only when
                    // IsUnreachable holds.
                    if (IsUnreachable(ex))
                        RaiseConnexionUnAvailable();
                    return null;
                }
            }
        }

        public webservices EditFileSource(string user, string password, string clientUrl, string collectionId, int sourceTypeId, string title, string sourceId)
        {
            using (AppComponents.WebLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                // Credentials returns a new dictionary on every call, so the fields added here
                // belong to this request alone.
                var fields = Credentials(user, password);
                fields["Coll_Id"] = collectionId;
                fields["Source_Type_Id"] = sourceTypeId.ToString();
                fields["Title"] = title;
                // Empty or "0" asks the server for a new source.
                fields["Source_Id"] = sourceId;
                return Post(clientUrl, ScriptUrl(clientUrl, "Edit_Source.php"), fields);
            }
        }

        public webservices GetSources(string user, string password, string clientUrl)
        {
            using (AppComponents.WebLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                return Post(clientUrl, ScriptUrl(clientUrl, "Get_Sources.php"), Credentials(user, password));
            }
        }

        public webservices DeleteFileSource(string user, string password, string clientUrl, string collectionId, string sourceId)
        {
            using (AppComponents.WebLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                var fields = Credentials(user, password);
                fields["Coll_Id"] = collectionId;
                fields["Source_Id"] = sourceId;
                return Post(clientUrl, ScriptUrl(clientUrl, "Delete_Source.php"), fields);
            }
        }

        /// <summary>
        /// Indexation is sent as one XML field:
        /// &lt;Indexation&gt;&lt;Index Index_Id="id"&gt;value&lt;/Index&gt;...&lt;/Indexation&gt;,
        /// one Index element per entry of indexValues.
        /// </summary>
        public webservices uploadDoc(string user, string password, string sourceId, string clientUrl, string collectionId, string directory, string fileName, string md5, string Hash, string Base64, IDictionary<string, string> indexValues)
        {
            using (AppComponents.WebLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                var indexation = new XElement("Indexation",
                    (indexValues ?? new Dictionary<string, string>()).Select(pair =>
                        new XElement("Index", new XAttribute("Index_Id", pair.Key ?? ""), pair.Value ?? "")));

                var fields = Credentials(user, password);
                fields["Source_Id"] = sourceId;
                fields["Coll_Id"] = collectionId;
                fields["Folder"] = directory;
                fields["Filename"] = fileName;
                fields["MD5"] = md5;
                fields["Hash"] = Hash;
                fields["Base64_Document"] = Base64;
                // Sent unindented. With null or empty indexValues this is "<Indexation />", and
                // {"12": "Dupont"} gives <Indexation><Index
                // Index_Id="12">Dupont</Index></Indexation>.
                fields["Indexation"] = indexation.ToString(SaveOptions.DisableFormatting);
                fields["Computer_Id"] = Environment.MachineName;
                // Base64_Document holds the whole file, so this post gets the ten-minute timeout
                // instead of the one-minute default.
                return Post(clientUrl, ScriptUrl(clientUrl, "Upload_Doc.php"), fields, TransferTimeoutMs);
            }
        }

        #region Helpers

        private static Dictionary<string, string> Credentials(string user, string password)
        {
            return new Dictionary<string, string> { { "Login", user }, { "CPassword", password } };
        }

        /// <summary>
        /// Joins a script name to a client URL, with or without its trailing '/'; null when the
        /// client URL is empty, which Post reports as an unreachable server.
        /// </summary>
        private static string ScriptUrl(string clientUrl, string script)
        {
            if (string.IsNullOrWhiteSpace(clientUrl))
                return null;
            return clientUrl.Trim().TrimEnd('/') + "/" + script;
        }

        private static string CookieKey(string url)
        {
            return (url ?? "").Trim().TrimEnd('/').ToLowerInvariant();
        }

        private static bool IsHttpUrl(string url)
        {
            // Null, relative, file: or ftp: addresses all give false.
            return Uri.TryCreate(url, UriKind.Absolute, out var uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// No reply at all: refused connection, unknown host, timeout, connection cut.
        /// </summary>
        private static bool IsUnreachable(Exception ex)
        {
            // A WebException that carries a Response means the server answered with an HTTP error,
            // so it does not count here. An IOException from a stream read or write does count.
            return (ex is WebException webEx && webEx.Response == null) || ex is IOException;
        }

        private HttpWebRequest CreateRequest(string url, string cookieKey, int timeoutMs)
        {
            // Both callers check IsHttpUrl first, so WebRequest.Create yields an HttpWebRequest
            // and the cast holds.
            var request = (HttpWebRequest)WebRequest.Create(url);
            var proxy = AppComponents.ConfigMgr.WebProxy;
            // When no proxy is configured, the request keeps its default proxy.
            if (proxy != null)
                request.Proxy = proxy;
            if (cookieKey != null)
            {
                lock (_cookies)
                {
                    var key = CookieKey(cookieKey);
                    // Containers are created on first use and kept until emptyCookie. Concurrent
                    // requests with the same key get the same container object.
                    if (!_cookies.TryGetValue(key, out var container))
                        _cookies[key] = container = new CookieContainer();
                    request.CookieContainer = container;
                }
            }
            // Timeout bounds GetRequestStream and GetResponse. ReadWriteTimeout bounds each read
            // or write on their streams.
            request.Timeout = timeoutMs;
            request.ReadWriteTimeout = timeoutMs;
            request.UserAgent = "NorleVio/" + AppComponents.ConfigMgr.CurrentVersion;
            // The POST body is sent at once instead of waiting for a 100 Continue reply. The
            // setting is made on the ServicePoint that requests to the same host share.
            request.ServicePoint.Expect100Continue = false;
            return request;
        }

        private void RaiseConnexionUnAvailable()
        {
            // A handler's exception is logged and swallowed, so reporting a lost connection never
            // throws out of Post or DownloadUpgradePackage.
            try
            {
                WarningConnexionUnAvailable?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                AppComponents.WebLogger.Log(LogType.Error, "WarningConnexionUnAvailable", ex);
            }
        }

        private static webservices Failure(int result, string message)
        {
            return new webservices { Result = result, Error_Msg = message };
        }

        /// <summary>
        /// Posts the fields to url with the session cookie of cookieUrl and reads the reply.
        /// </summary>
        private webservices Post(string cookieUrl, string url, IDictionary<string, string> fields, int timeoutMs = RequestTimeoutMs)
        {
            using (var logger = AppComponents.WebLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
            {
                // A null url from ScriptUrl for an empty client URL ends here too. It is reported
                // as -2 and raises the event, like a server that cannot be reached.
                if (!IsHttpUrl(url))
                {
                    logger.Log(LogType.Warning, string.Format("Adresse de serveur invalide : '{0}'.", url));
                    RaiseConnexionUnAvailable();
                    return Failure(ResultUnreachable, string.Format("Invalid server address '{0}'.", url));
                }

                string xml;
                try
                {
                    // Keys and values are URL-encoded and null values sent empty, e.g. Login "a b"
                    // and CPassword "x&y" give "Login=a+b&CPassword=x%26y".
                    var body = Encoding.UTF8.GetBytes(string.Join("&",
                        fields.Select(f => WebUtility.UrlEncode(f.Key) + "=" + WebUtility.UrlEncode(f.Value ?? ""))));
                    var request = CreateRequest(url, cookieUrl, timeoutMs);
                    request.Method = "POST";
                    request.ContentType = "application/x-www-form-urlencoded; charset=utf-8";
                    // ContentLength has to be set before GetRequestStream, since HttpWebRequest
                    // does not allow changing it afterwards.
                    request.ContentLength = body.Length;
                    using (var stream = request.GetRequestStream())
                        stream.Write(body, 0, body.Length);

                    // The reply is decoded as UTF-8, whatever charset the response declares.
                    using (var response = (HttpWebResponse)request.GetResponse())
                    using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                        xml = reader.ReadToEnd();
                }
                catch (WebException ex) when (ex.Response != null)
                {
                    // For example "404 Not Found"; a response that is not an HttpWebResponse gives
                    // the WebExceptionStatus name instead.
                    var status = ex.Response is HttpWebResponse httpResponse ? (int)httpResponse.StatusCode + " " + httpResponse.StatusDescription : ex.Status.ToString();
                    // Closing the error response releases its connection.
                    ex.Response.Close();
                    logger.Log(LogType.Warning, ex, string.Format("Erreur HTTP {0} sur '{1}'.", status, url));
                    return Failure(ResultInvalidReply, string.Format("HTTP error {0} from '{1}'.", status, url));
                }
                catch (Exception ex) when (IsUnreachable(ex))
                {
                    logger.Log(LogType.Warning, ex, string.Format("Serveur injoignable : '{0}'.", url));
                    RaiseConnexionUnAvailable();
                    return Failure(ResultUnreachable, string.Format("Server unreachable at '{0}': {1}", url, ex.Message));
                }
                catch (Exception ex)
                {
                    logger.Log(LogType.Error, ex, string.Format("Échec de la requête sur '{0}'.", url));
                    return Failure(ResultInvalidReply, string.Format("Request to '{0}' failed: {1}", url, ex.Message));
                }

                try
                {
                    // An empty body or a document that is not webservices throws and ends in the
                    // catch below as -9.
                    var result = FilesHelper.LoadFromXmlString<webservices>(xml);
                    // Guarantees a message on every negative Result; a bare server Result -5 gets
                    // "Server error -5 from '<url>'.".
                    if (result.Result < 0 && string.IsNullOrEmpty(result.Error_Msg))
                        result.Error_Msg = string.Format("Server error {0} from '{1}'.", result.Result, url);
                    logger.Log(LogType.Info, string.Format("'{0}' : Result {1} {2}", url, result.Result, result.Error_Msg));
                    return result;
                }
                catch (Exception ex)
                {
                    // Only the first 200 characters of the reply are logged.
                    logger.Log(LogType.Warning, ex, string.Format("Réponse illisible de '{0}' : {1}", url, xml.Length > 200 ? xml.Substring(0, 200) : xml));
                    return Failure(ResultInvalidReply, string.Format("Unreadable reply from '{0}'.", url));
                }
            }
        }

        #endregion
    }
}
