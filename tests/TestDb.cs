/*
 * Starts one database server process per test run and builds the Assets database in it with
 * InstallDB's installer. It then writes config.xml beside the test binaries so the data access
 * connects there. Every test class calls EnsureStarted, and the lock with the server check makes
 * only the first call do the work. Server is filled as the process comes up and is read by tests
 * afterwards.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Nodes.Asset.Tests
{
    /// <summary>
    /// One SQL Server stand-in per test run, on a free loopback port, with a fresh Assets database made by
    /// InstallDB's installer from script.sql; config.xml beside the tests points the data access at it.
    /// </summary>
    public static class TestDb
    {
        public const string User = "sa";
        public const string Password = "Test#Pwd1";
        /// <summary>
        /// Set once the server is listening, as the host and port pair that the SQL client accepts
        /// after a comma.
        /// </summary>
        public static string Server;
        public static readonly string Root = FindRoot();
        private static Process server;
        private static readonly object gate = new object();

        private static string FindRoot()
        {
            // Walks up from the test binaries until a folder holds Assets.sln. If none does, the
            // walk reaches the root, gets null, and Path.Combine throws.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Assets.sln")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        public static void EnsureStarted()
        {
            lock (gate)
            {
                // Test classes may run in parallel, so the check sits inside the lock and only one
                // caller starts the server.
                if (server != null)
                    return;
                // Port 0 lets the system pick a free loopback port. The listener is stopped again
                // so the server can bind it.
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                // A data folder per port keeps runs apart.
                string data = Path.Combine(Path.GetTempPath(), "assets-test-" + port);
                Directory.CreateDirectory(data);

                string dll = Path.Combine(Root, "stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll");
                ProcessStartInfo psi = new ProcessStartInfo("dotnet",
                    "\"" + dll + "\" --port " + port + " --data \"" + data + "\" --user " + User + " --password " + Password + " --parent " + Process.GetCurrentProcess().Id);
                psi.UseShellExecute = false;
                psi.RedirectStandardOutput = true;
                server = Process.Start(psi);
                string line;
                // Blocks until the server prints a line starting with "listening". A null line
                // means its output ended before that.
                while ((line = server.StandardOutput.ReadLine()) != null && !line.StartsWith("listening"))
                {
                }
                if (line == null)
                    throw new InvalidOperationException("SQL Server stand-in did not start");
                // The rest of the output is drained in the background so a full pipe does not
                // stall the server.
                server.StandardOutput.ReadToEndAsync();
                Server = "127.0.0.1," + port;

                // The installer gets the folder path with a trailing slash, and script.sql is
                // copied into that folder first.
                string target = Path.Combine(data, "install") + "/";
                Directory.CreateDirectory(target);
                File.Copy(Path.Combine(Root, "InstallDB/script.sql"), target + "script.sql", true);
                InstallDB.InstallDB installer = new InstallDB.InstallDB();
                installer.Context = new InstallContext();
                installer.Context.Parameters["server"] = Server;
                installer.Context.Parameters["user"] = User;
                installer.Context.Parameters["pwd"] = Password;
                installer.Context.Parameters["targetdir"] = target;
                installer.Install(new Hashtable());

                // The connection string names the Assets database with SQL logon, not a Windows
                // account.
                File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.xml"),
                    "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>\n  <ConnectionString Server=\"" + Server +
                    "\" Database=\"Assets\" UserId=\"" + User + "\" Password=\"" + Password + "\" WindowsAccount=\"false\" />\n</configuration>\n");
            }
        }
    }
}
