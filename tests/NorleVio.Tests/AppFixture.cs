/*
 * Runs the program once for the whole test run, against a NorleVioServer.exe started under mono on
 * a free loopback port. The constructor copies data.xml into a scratch Root, starts the server and
 * waits until it accepts connections. It then writes config.ini pointing at that server, makes
 * Root the current directory, adds a folder to PATH, sets NORLEVIO_EXPLORER_LOG and calls
 * AppComponents.Initialize(). Tests in the "app" collection share this one instance and run one at
 * a time, because the current directory, environment and AppComponents are process-wide. The Ui
 * helpers reach members by reflection and pump the message loop while they poll.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NorleVio.Tests
{
    /// <summary>
    /// One program per test run, as Program.Main builds it: a config.ini in a scratch folder that
    /// points at the stand-in server on a free 127.0.0.1 port, then AppComponents.Initialize().
    /// </summary>
    public sealed class AppFixture : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so each run gets its own scratch
        /// folder.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "norlevio-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// This is the folder holding the test assembly. data.xml is copied from it, and the server
        /// is launched from it.
        /// </summary>
        public readonly string OutDir = Path.GetDirectoryName(typeof(AppFixture).Assembly.Location);
        public readonly int Port;
        private Process _server;

        public AppFixture()
        {
            Directory.CreateDirectory(Path.Combine(Root, "server"));
            // The server works on this copy, so a test that rewrites ServerDir/data.xml leaves the
            // build output untouched.
            File.Copy(Path.Combine(OutDir, "data.xml"), Path.Combine(Root, "server", "data.xml"));
            // Binding to port 0 makes the OS pick a free port. The listener is stopped right away
            // so the server can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // The server is started before config.ini is written and before Initialize runs.
            StartServer();
            File.WriteAllText(Path.Combine(Root, "config.ini"),
                "[NorleVio\\Settings]\r\n" +
                "\"Install_Path\"=\"" + OutDir + "\"\r\n" +
                "\"DataDir\"=\"" + Path.Combine(Root, "data") + "\"\r\n" +
                "\"Url_Archives\"=\"http://127.0.0.1:" + Port + "/archives.php\"\r\n" +
                "\"Url_Update\"=\"http://127.0.0.1:" + Port + "/version.php\"\r\n");
            // config.ini was written to Root, so Root becomes the current directory.
            Environment.CurrentDirectory = Root;
            // The ':' separator prepends the stubs/explorer folder to PATH, so a program found
            // there wins over any other with the same name. OpenMenuAsksTheFileManagerForTheFolder
            // reads the log named below.
            Environment.SetEnvironmentVariable("PATH", Path.GetFullPath(Path.Combine(OutDir, "../../../../../stubs/explorer")) + ":" + Environment.GetEnvironmentVariable("PATH"));
            Environment.SetEnvironmentVariable("NORLEVIO_EXPLORER_LOG", Path.Combine(Root, "explorer.log"));
            AppComponents.Initialize();
        }

        public string ServerDir => Path.Combine(Root, "server");

        public void StartServer()
        {
            // The server gets the port and the full path of the copied data.xml as arguments.
            _server = Process.Start(new ProcessStartInfo("mono", "NorleVioServer.exe " + Port + " \"" + Path.Combine(ServerDir, "data.xml") + "\"")
            {
                WorkingDirectory = OutDir,
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // Stdout is redirected and drained with a handler that does nothing, so a full pipe
            // buffer cannot block the server.
            _server.OutputDataReceived += (s, e) => { };
            _server.BeginOutputReadLine();
            // Connects repeatedly until one connection succeeds or 20000 ms pass.
            Ui.WaitFor(() =>
            {
                try { using (new TcpClient("127.0.0.1", Port)) return true; }
                catch (SocketException) { return false; }
            }, 20000);
        }

        public void StopServer()
        {
            // Skips the kill if the server was never started or has already exited.
            if (_server != null && !_server.HasExited)
            {
                _server.Kill();
                _server.WaitForExit();
            }
        }

        public void Dispose()
        {
            StopServer();
        }
    }

    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }

    /// <summary>Reaches the designer fields of the program's views, and pumps their messages.</summary>
    public static class Ui
    {
        public static T Field<T>(object owner, string name)
        {
            // Looks up an instance field, public or not, on the owner's runtime type. A missing
            // name gives a null FieldInfo, so this throws NullReferenceException.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            // A name with several overloads throws AmbiguousMatchException. An exception inside
            // the method arrives wrapped in TargetInvocationException.
            return owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, args);
        }

        /// <summary>
        /// Returns true at once if the condition already holds. Otherwise it pumps messages with
        /// DoEvents, so timers and UI updates on this thread keep running, and sleeps 50 ms between
        /// checks. It returns false once more than timeoutMs has passed; a 5000 ms wait means about
        /// 100 checks.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int timeoutMs = 15000)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > timeoutMs)
                    return false;
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return true;
        }
    }
}
