// Stand-in for the document archive server that the NorleVio agent uploads to, for running and
// testing the agent on one machine. It listens on http://127.0.0.1:<port>/ only and answers the
// agent's form posts (application/x-www-form-urlencoded) with <webservices> XML documents built
// from its data file (users, archives, collections, indexes, upgrade package) and from what it
// has been sent (sources, sessions, uploads). It prints one line per request.
//
//   mono NorleVioServer.exe <port> [dataFile]        (dataFile defaults to data.xml beside the exe)
//
// Agent settings: Url_Archives=http://127.0.0.1:<port>/archives.php
//                 Url_Update=http://127.0.0.1:<port>/version.php
//
//   POST /archives.php                 archives the user may see          Login, CPassword
//   POST /version.php                  recommended version                Version
//   POST /<archive>/Load_Archive.php   collections with their indexes     Login, CPassword
//   POST /<archive>/Get_Sources.php    the user's sources                 + [Source_Type_Id]
//   POST /<archive>/Edit_Source.php    new source (Source_Id empty or 0) or edit
//                                                                         + Coll_Id, Source_Id, Source_Type_Id, Title
//   POST /<archive>/Delete_Source.php  delete a source                    + Coll_Id, Source_Id
//   POST /<archive>/Upload_Doc.php     receive a document                 + Coll_Id, Source_Id, Folder, Filename,
//                                                                           MD5, Hash, Base64_Document, Indexation, Computer_Id
//   GET  /package/<file>               the upgrade package named in the data file
//
// Result: 0 done; -1 unknown user or wrong password; -3 blocked account; -4 upload whose session
// cookie is expired or unknown (message holds "step 4": the agent then drops its cookie);
// -5 unknown or forbidden archive, collection or source; -6 invalid request data (missing field,
// bad Base64, MD5 mismatch, index values).
// Indexation: <Indexation><Index Index_Id="id">value</Index>...</Indexation>.
// Sources are kept in state.xml and uploads in uploads/<Upload_Id>/ (the document, index.txt
// with one "id=value" line per index, upload.txt with the other fields), beside the data file.

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace NorleVioServer
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 1 || !int.TryParse(args[0], out var port) || port <= 0 || port > 65535)
            {
                Console.Error.WriteLine("usage: mono NorleVioServer.exe <port> [dataFile]");
                return 2;
            }
            var dataFile = Path.GetFullPath(args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.xml"));
            new ArchiveServer(port, dataFile).Run();
            return 0;
        }
    }

    /// <summary>A request turned down, answered with a negative Result.</summary>
    internal class Refusal : Exception
    {
        public readonly int Result;
        public Refusal(int result, string message) : base(message) { Result = result; }
    }

    internal class Source
    {
        public int Id;
        public string Archive, CollId, TypeId, Title, Folder, UserId, User, LastDocument;
    }

    internal class Session
    {
        public string Id, UserId, Scope;
        public DateTime Expires;
    }

    internal class ArchiveServer
    {
        private const string SessionCookie = "NVSESSID";
        private static readonly string[] ArchiveScripts = { "Load_Archive.php", "Get_Sources.php", "Edit_Source.php", "Delete_Source.php", "Upload_Doc.php" };

        private readonly string _root, _dataFile, _dataDir, _statePath, _uploadsDir;
        private readonly List<Source> _sources = new List<Source>();
        private readonly Dictionary<string, Session> _sessions = new Dictionary<string, Session>();
        private int _nextSourceId = 1;
        private XElement _data;
        private DateTime _dataTime;

        public ArchiveServer(int port, string dataFile)
        {
            _root = "http://127.0.0.1:" + port + "/";
            _dataFile = dataFile;
            _dataDir = Path.GetDirectoryName(dataFile);
            _statePath = Path.Combine(_dataDir, "state.xml");
            _uploadsDir = Path.Combine(_dataDir, "uploads");
            LoadState();
        }

        public void Run()
        {
            Data();
            var listener = new HttpListener();
            listener.Prefixes.Add(_root);
            listener.Start();
            Console.WriteLine("NorleVio stand-in server on {0} (data {1})", _root, _dataFile);
            Console.WriteLine("  Url_Archives={0}archives.php  Url_Update={0}version.php", _root);
            while (true)
            {
                var ctx = listener.GetContext();
                try
                {
                    Handle(ctx);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("{0:HH:mm:ss} {1} {2} -> failure {3}", DateTime.Now, ctx.Request.HttpMethod, ctx.Request.Url.AbsolutePath, ex);
                    try { Send(ctx, 500, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(ex.Message)); }
                    catch (Exception) { ctx.Response.Abort(); }
                }
            }
        }

        private void Handle(HttpListenerContext ctx)
        {
            var path = ctx.Request.Url.AbsolutePath;
            if (ctx.Request.HttpMethod == "GET" && path.StartsWith("/package/"))
            {
                ServePackage(ctx, Uri.UnescapeDataString(path.Substring("/package/".Length)));
                return;
            }
            if (ctx.Request.HttpMethod != "POST")
            {
                Send(ctx, 405, "text/plain", Encoding.UTF8.GetBytes("POST only"));
                Console.WriteLine("{0:HH:mm:ss} {1} {2} -> 405", DateTime.Now, ctx.Request.HttpMethod, path);
                return;
            }

            var form = ReadForm(ctx.Request);
            XElement reply;
            try
            {
                reply = Dispatch(ctx, path, form);
                if (reply == null)
                {
                    Send(ctx, 404, "text/plain", Encoding.UTF8.GetBytes("No script at " + path));
                    Console.WriteLine("{0:HH:mm:ss} POST {1} -> 404", DateTime.Now, path);
                    return;
                }
            }
            catch (Refusal refusal)
            {
                reply = Reply(refusal.Result, new XElement("Error_Msg", refusal.Message));
            }

            Send(ctx, 200, "text/xml; charset=utf-8", new UTF8Encoding(false).GetBytes(
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + reply.ToString(SaveOptions.DisableFormatting)));
            Console.WriteLine("{0:HH:mm:ss} POST {1} Login={2} -> Result {3}{4}", DateTime.Now, path,
                Field(form, "Login"), (string)reply.Element("Result"), reply.Element("Error_Msg") == null ? "" : " " + (string)reply.Element("Error_Msg"));
        }

        /// <summary>Answers a script, or null when there is no such script.</summary>
        private XElement Dispatch(HttpListenerContext ctx, string path, Dictionary<string, string> form)
        {
            if (path == "/version.php")
                return RecommendedVersion(form);

            XElement archive = null;
            string script, scope;
            if (path == "/archives.php")
            {
                script = "archives.php";
                scope = "/";
            }
            else
            {
                var match = Regex.Match(path, "^/([^/]+)/([^/]+)$");
                if (!match.Success || !ArchiveScripts.Contains(match.Groups[2].Value))
                    return null;
                archive = Archives().FirstOrDefault(a => (string)a.Attribute("path") == match.Groups[1].Value);
                if (archive == null)
                    return null;
                script = match.Groups[2].Value;
                scope = "/" + (string)archive.Attribute("path") + "/";
            }

            // Step 1: identification, step 2: rights on the archive.
            var user = Authenticate(form);
            if (archive != null && !MayUse(user, archive))
                throw new Refusal(-5, string.Format("User {0} has no access to archive '{1}'.", (string)user.Attribute("login"), (string)archive.Attribute("label")));

            switch (script)
            {
                case "archives.php": return WithSession(ctx, user, scope, false, ListArchives(user));
                case "Load_Archive.php": return WithSession(ctx, user, scope, false, LoadArchive(archive));
                case "Get_Sources.php": return WithSession(ctx, user, scope, false, GetSources(user, archive, form));
                case "Edit_Source.php": return WithSession(ctx, user, scope, false, EditSource(user, archive, form));
                case "Delete_Source.php": return WithSession(ctx, user, scope, false, DeleteSource(user, archive, form));
                default: return UploadDoc(ctx, user, archive, scope, form);
            }
        }

        #region Scripts

        private XElement ListArchives(XElement user)
        {
            return Reply(0, new XElement("Archive_List", Archives().Where(a => MayUse(user, a)).Select(a => new XElement("Archive",
                new XElement("User_Id", (string)user.Attribute("id")),
                new XElement("Url_Archive", _root + (string)a.Attribute("path") + "/"),
                new XElement("Label", (string)a.Attribute("label")),
                new XElement("Version", (string)a.Attribute("version")),
                new XElement("Enabled", Flag(a, "enabled", true) ? "true" : "false")))));
        }

        private XElement LoadArchive(XElement archive)
        {
            return Reply(0, new XElement("Collections_List", archive.Elements("collection").Select(c => new XElement("Collections",
                new XElement("Coll_Id", (string)c.Attribute("id")),
                new XElement("Label", (string)c.Attribute("label")),
                new XElement("Index_List", c.Elements("index").Select(i => new XElement("Index",
                    new XElement("Index_Id", (string)i.Attribute("id")),
                    new XElement("Label", (string)i.Attribute("label")),
                    new XElement("Mandatory", Flag(i, "mandatory", false) ? "1" : "0"),
                    new XElement("Is_ListChoice", Flag(i, "listChoice", false) ? "1" : "0"),
                    new XElement("Is_Date", Flag(i, "date", false) ? "1" : "0"),
                    new XElement("Is_Numeric", Flag(i, "numeric", false) ? "1" : "0"),
                    new XElement("Is_Autocomplete", Flag(i, "autocomplete", false) ? "1" : "0"),
                    new XElement("Possible_Value_List", i.Elements("value").Select(v => new XElement("Possible_Value",
                        new XElement("Id", (string)v.Attribute("id")),
                        new XElement("Label", (string)v.Attribute("label"))))))))))));
        }

        private XElement GetSources(XElement user, XElement archive, Dictionary<string, string> form)
        {
            var typeId = Field(form, "Source_Type_Id");
            var sources = _sources.Where(s => s.Archive == (string)archive.Attribute("path") && s.UserId == (string)user.Attribute("id")
                                              && (typeId == "" || s.TypeId == typeId));
            return Reply(0, new XElement("Sources_List", sources.Select(s => new XElement("Sources",
                new XElement("Source_Id", s.Id),
                new XElement("User_Id", s.UserId),
                new XElement("Coll_Id", s.CollId),
                new XElement("Folder", s.Folder),
                new XElement("Date_Dernier_Document", s.LastDocument ?? ""),
                new XElement("Extensions", ""),
                new XElement("Printer", ""),
                new XElement("Url_Client", _root + s.Archive + "/"),
                new XElement("User", s.User)))));
        }

        private XElement EditSource(XElement user, XElement archive, Dictionary<string, string> form)
        {
            var collId = Required(form, "Coll_Id");
            if (Collection(archive, collId) == null)
                throw new Refusal(-5, string.Format("Unknown collection '{0}'.", collId));

            var idText = Field(form, "Source_Id");
            Source source;
            if (idText == "" || idText == "0")
            {
                source = new Source { Id = _nextSourceId++, Archive = (string)archive.Attribute("path"), UserId = (string)user.Attribute("id"), User = (string)user.Attribute("login") };
                _sources.Add(source);
            }
            else
            {
                source = OwnSource(user, archive, idText);
            }

            source.CollId = collId;
            source.TypeId = Field(form, "Source_Type_Id");
            source.Title = Field(form, "Title");
            // The agent names its folder sources "Agent (<folder>)" and sends no folder of its own.
            var folder = Regex.Match(source.Title, @"^Agent \((.*)\)$");
            source.Folder = form.ContainsKey("Folder") ? form["Folder"] : folder.Success ? folder.Groups[1].Value : source.Title;
            SaveState();
            return Reply(0, new XElement("Source_Id", source.Id));
        }

        private XElement DeleteSource(XElement user, XElement archive, Dictionary<string, string> form)
        {
            var source = OwnSource(user, archive, Required(form, "Source_Id"));
            var collId = Field(form, "Coll_Id");
            if (collId != "" && collId != source.CollId)
                throw new Refusal(-5, string.Format("Source {0} is not in collection '{1}'.", source.Id, collId));
            _sources.Remove(source);
            SaveState();
            return Reply(0, new XElement("Source_Id", source.Id));
        }

        private XElement UploadDoc(HttpListenerContext ctx, XElement user, XElement archive, string scope, Dictionary<string, string> form)
        {
            // Step 3: collection and source.
            var collId = Field(form, "Coll_Id");
            var collection = Collection(archive, collId);
            if (collection == null)
                throw new Refusal(-5, string.Format("Upload_Doc step 3: unknown collection '{0}'.", collId));
            var sourceId = Field(form, "Source_Id");
            Source source = null;
            if (sourceId != "" && sourceId != "0")
            {
                source = _sources.FirstOrDefault(s => s.Id.ToString() == sourceId && s.Archive == (string)archive.Attribute("path") && s.UserId == (string)user.Attribute("id"));
                if (source == null)
                    throw new Refusal(-5, string.Format("Upload_Doc step 3: unknown source {0}.", sourceId));
                if (source.CollId != collId)
                    throw new Refusal(-5, string.Format("Upload_Doc step 3: source {0} sends to collection '{1}', not '{2}'.", sourceId, source.CollId, collId));
            }

            // Step 4: session.
            var reply = WithSession(ctx, user, scope, true, Reply(0));

            // Step 5: document.
            var fileName = Path.GetFileName(Field(form, "Filename"));
            if (fileName == "")
                throw new Refusal(-6, "Upload_Doc step 5: no file name.");
            byte[] document;
            try
            {
                document = Convert.FromBase64String(Field(form, "Base64_Document"));
            }
            catch (FormatException)
            {
                throw new Refusal(-6, "Upload_Doc step 5: the document is not valid Base64.");
            }
            if (document.Length == 0)
                throw new Refusal(-6, "Upload_Doc step 5: empty document.");
            string md5;
            using (var hasher = MD5.Create())
                md5 = string.Concat(hasher.ComputeHash(document).Select(b => b.ToString("x2")));
            if (!string.Equals(md5, Field(form, "MD5"), StringComparison.OrdinalIgnoreCase))
                throw new Refusal(-6, string.Format("Upload_Doc step 5: MD5 mismatch for '{0}' (sent '{1}', received document '{2}').", fileName, Field(form, "MD5"), md5));

            // Step 6: index values.
            var values = new List<KeyValuePair<string, string>>();
            if (Field(form, "Indexation").Trim() != "")
            {
                try
                {
                    values = XElement.Parse(Field(form, "Indexation")).Elements("Index")
                        .Select(e => new KeyValuePair<string, string>((string)e.Attribute("Index_Id") ?? "", e.Value)).ToList();
                }
                catch (System.Xml.XmlException ex)
                {
                    throw new Refusal(-6, "Upload_Doc step 6: unreadable Indexation: " + ex.Message);
                }
            }
            var unknown = values.FirstOrDefault(v => collection.Elements("index").All(i => (string)i.Attribute("id") != v.Key));
            if (unknown.Key != null)
                throw new Refusal(-6, string.Format("Upload_Doc step 6: collection '{0}' has no index '{1}'.", collId, unknown.Key));
            foreach (var index in collection.Elements("index").Where(i => Flag(i, "mandatory", false)))
            {
                if (!values.Any(v => v.Key == (string)index.Attribute("id") && v.Value.Trim() != ""))
                    throw new Refusal(-6, string.Format("Upload_Doc step 6: mandatory index '{0}' ({1}) has no value.", (string)index.Attribute("label"), (string)index.Attribute("id")));
            }

            // Stored.
            Directory.CreateDirectory(_uploadsDir);
            var uploadId = Directory.GetDirectories(_uploadsDir).Select(d => int.TryParse(Path.GetFileName(d), out var n) ? n : 0).DefaultIfEmpty(0).Max() + 1;
            var uploadDir = Path.Combine(_uploadsDir, uploadId.ToString());
            Directory.CreateDirectory(uploadDir);
            File.WriteAllBytes(Path.Combine(uploadDir, fileName), document);
            File.WriteAllLines(Path.Combine(uploadDir, "index.txt"), values.Select(v => v.Key + "=" + v.Value.Replace("\r", "").Replace("\n", "\\n")));
            File.WriteAllLines(Path.Combine(uploadDir, "upload.txt"), new[]
            {
                "Date=" + DateTime.Now.ToString("s"), "Login=" + (string)user.Attribute("login"), "Archive=" + (string)archive.Attribute("path"),
                "Coll_Id=" + collId, "Source_Id=" + sourceId, "Folder=" + Field(form, "Folder"), "Filename=" + fileName,
                "MD5=" + md5, "Hash=" + Field(form, "Hash"), "Computer_Id=" + Field(form, "Computer_Id"), "Size=" + document.Length
            });
            if (source != null)
            {
                source.LastDocument = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                SaveState();
            }
            reply.Add(new XElement("Upload_Id", uploadId));
            return reply;
        }

        private XElement RecommendedVersion(Dictionary<string, string> form)
        {
            var sent = Required(form, "Version");
            var package = Data().Element("package");
            if (package == null || (TryVersion(sent, out var current) && TryVersion((string)package.Attribute("version"), out var offered) && current >= offered))
                return Reply(0, new XElement("Response", "OK"), new XElement("Version_Retour_Numero", "OK"));

            var file = PackagePath(package);
            if (!File.Exists(file))
                throw new Refusal(-5, "Package file missing on the server.");
            string md5;
            using (var hasher = MD5.Create())
            using (var stream = File.OpenRead(file))
                md5 = string.Concat(hasher.ComputeHash(stream).Select(b => b.ToString("x2")));
            return Reply(0, new XElement("Response", "UPGRADE"),
                new XElement("Version_Retour_Numero", (string)package.Attribute("version")),
                new XElement("Version_Retour_MD5", md5),
                new XElement("Version_Retour_Url", _root + "package/" + Uri.EscapeDataString(Path.GetFileName(file))));
        }

        private void ServePackage(HttpListenerContext ctx, string name)
        {
            var package = Data().Element("package");
            var file = package == null ? null : PackagePath(package);
            if (file == null || Path.GetFileName(file) != name || !File.Exists(file))
            {
                Send(ctx, 404, "text/plain", Encoding.UTF8.GetBytes("No package " + name));
                Console.WriteLine("{0:HH:mm:ss} GET /package/{1} -> 404", DateTime.Now, name);
                return;
            }
            var bytes = File.ReadAllBytes(file);
            Send(ctx, 200, "application/octet-stream", bytes);
            Console.WriteLine("{0:HH:mm:ss} GET /package/{1} -> {2} bytes", DateTime.Now, name, bytes.Length);
        }

        #endregion

        #region Helpers

        private XElement Data()
        {
            var time = File.GetLastWriteTimeUtc(_dataFile);
            if (_data == null || time != _dataTime)
            {
                try
                {
                    _data = XElement.Load(_dataFile);
                    _dataTime = time;
                    Console.WriteLine("{0:HH:mm:ss} data loaded from {1}", DateTime.Now, _dataFile);
                }
                catch (Exception ex) when (_data != null)
                {
                    Console.WriteLine("{0:HH:mm:ss} data file unreadable, previous data kept: {1}", DateTime.Now, ex.Message);
                }
            }
            return _data;
        }

        private IEnumerable<XElement> Archives()
        {
            return Data().Element("archives")?.Elements("archive") ?? Enumerable.Empty<XElement>();
        }

        private static XElement Collection(XElement archive, string collId)
        {
            return archive.Elements("collection").FirstOrDefault(c => (string)c.Attribute("id") == collId);
        }

        private string PackagePath(XElement package)
        {
            return Path.GetFullPath(Path.Combine(_dataDir, (string)package.Attribute("file") ?? ""));
        }

        private XElement Authenticate(Dictionary<string, string> form)
        {
            var login = Field(form, "Login");
            var user = Data().Element("users")?.Elements("user")
                .FirstOrDefault(u => string.Equals((string)u.Attribute("login"), login, StringComparison.OrdinalIgnoreCase));
            if (user == null || (string)user.Attribute("password") != Field(form, "CPassword"))
                throw new Refusal(-1, "Unknown user or wrong password.");
            if (Flag(user, "blocked", false))
                throw new Refusal(-3, "Account blocked.");
            return user;
        }

        private static bool MayUse(XElement user, XElement archive)
        {
            return ((string)archive.Attribute("users") ?? "").Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Contains((string)user.Attribute("id"));
        }

        private Source OwnSource(XElement user, XElement archive, string idText)
        {
            var source = _sources.FirstOrDefault(s => s.Id.ToString() == idText && s.Archive == (string)archive.Attribute("path"));
            if (source == null)
                throw new Refusal(-5, string.Format("Unknown source '{0}'.", idText));
            if (source.UserId != (string)user.Attribute("id"))
                throw new Refusal(-5, string.Format("Source {0} belongs to another user.", idText));
            return source;
        }

        /// <summary>
        /// Keeps the session of the request's cookie alive, or opens one (Set-Cookie). With
        /// strict, a cookie naming no live session of this user is refused instead.
        /// </summary>
        private XElement WithSession(HttpListenerContext ctx, XElement user, string scope, bool strict, XElement reply)
        {
            var now = DateTime.Now;
            var minutes = (int?)Data().Attribute("sessionMinutes") ?? 30;
            foreach (var expired in _sessions.Values.Where(s => s.Expires < now).ToList())
                _sessions.Remove(expired.Id);

            var cookie = (ctx.Request.Headers["Cookie"] ?? "").Split(';').Select(c => c.Trim())
                .Where(c => c.StartsWith(SessionCookie + "=")).Select(c => c.Substring(SessionCookie.Length + 1)).LastOrDefault();
            if (cookie == null || !_sessions.TryGetValue(cookie, out var session) || session.UserId != (string)user.Attribute("id") || session.Scope != scope)
            {
                if (cookie != null && strict)
                    throw new Refusal(-4, "Upload_Doc step 4: session expired or unknown, a new session is needed.");
                session = new Session { Id = Guid.NewGuid().ToString("N"), UserId = (string)user.Attribute("id"), Scope = scope };
                _sessions[session.Id] = session;
                ctx.Response.AppendHeader("Set-Cookie", string.Format("{0}={1}; Path={2}; HttpOnly", SessionCookie, session.Id, scope));
            }
            session.Expires = now.AddMinutes(minutes);
            reply.Add(new XElement("Cookie", session.Id), new XElement("Cookie_Duration", minutes * 60));
            return reply;
        }

        private static XElement Reply(int result, params object[] content)
        {
            return new XElement("webservices", new XElement("Result", result), content);
        }

        private static bool Flag(XElement element, string name, bool absent)
        {
            var value = (string)element.Attribute(name);
            return value == null ? absent : value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Versions of 2 to 4 numbers, missing ones counted as 0.</summary>
        private static bool TryVersion(string text, out Version version)
        {
            if (!Version.TryParse(text ?? "", out var parsed))
            {
                version = null;
                return false;
            }
            version = new Version(parsed.Major, parsed.Minor, Math.Max(parsed.Build, 0), Math.Max(parsed.Revision, 0));
            return true;
        }

        private static string Field(Dictionary<string, string> form, string name)
        {
            return form.TryGetValue(name, out var value) ? value : "";
        }

        private static string Required(Dictionary<string, string> form, string name)
        {
            var value = Field(form, name);
            if (value == "")
                throw new Refusal(-6, "Missing field " + name + ".");
            return value;
        }

        private static Dictionary<string, string> ReadForm(HttpListenerRequest request)
        {
            string body;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();
            var form = new Dictionary<string, string>();
            foreach (var pair in body.Split('&').Where(p => p != ""))
            {
                var eq = pair.IndexOf('=');
                form[WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq))] = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
            }
            return form;
        }

        private static void Send(HttpListenerContext ctx, int status, string contentType, byte[] body)
        {
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = contentType;
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.Close();
        }

        private void LoadState()
        {
            if (!File.Exists(_statePath))
                return;
            var state = XElement.Load(_statePath);
            _nextSourceId = (int?)state.Attribute("nextSourceId") ?? 1;
            _sources.AddRange(state.Elements("source").Select(s => new Source
            {
                Id = (int)s.Attribute("id"), Archive = (string)s.Attribute("archive"), CollId = (string)s.Attribute("coll"),
                TypeId = (string)s.Attribute("type"), Title = (string)s.Attribute("title"), Folder = (string)s.Attribute("folder"),
                UserId = (string)s.Attribute("userId"), User = (string)s.Attribute("user"), LastDocument = (string)s.Attribute("lastDocument")
            }));
        }

        private void SaveState()
        {
            new XElement("state", new XAttribute("nextSourceId", _nextSourceId), _sources.Select(s => new XElement("source",
                new XAttribute("id", s.Id), new XAttribute("archive", s.Archive), new XAttribute("coll", s.CollId ?? ""),
                new XAttribute("type", s.TypeId ?? ""), new XAttribute("title", s.Title ?? ""), new XAttribute("folder", s.Folder ?? ""),
                new XAttribute("userId", s.UserId), new XAttribute("user", s.User), new XAttribute("lastDocument", s.LastDocument ?? "")))).Save(_statePath);
        }

        #endregion
    }
}
