// Stand-in for Microsoft SQL Server: a small TDS server on 127.0.0.1 that keeps each database
// in a SQLite file <data>/<name>.db (master is implicit) and answers the SqlClient that Mono ships.
// Usage: SqlServer [--port N] [--data DIR] [--user NAME] [--password PWD] [--parent PID]
// (defaults: 1433, ./sqldata, sa, empty password; --port 0 takes a free port; with --parent the server
// stops when that process ends).
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace SqlServer
{
    class Program
    {
        public static string DataDir = "sqldata";
        public static string User = "sa";
        public static string Password = "";
        static readonly Dictionary<int, Session> sessions = new Dictionary<int, Session>();
        static int nextSpid = 51;

        static int Main(string[] args)
        {
            int port = 1433;
            for (int i = 0; i < args.Length; i += 2)
            {
                string value = i + 1 < args.Length ? args[i + 1] : null;
                switch (value == null ? "" : args[i])
                {
                    case "--port":
                        if (!int.TryParse(value, out port))
                        {
                            return Usage();
                        }
                        break;
                    case "--data": DataDir = value; break;
                    case "--user": User = value; break;
                    case "--password": Password = value; break;
                    case "--parent":
                        Process parent = Process.GetProcessById(int.Parse(value));
                        new Thread(() => { parent.WaitForExit(); Environment.Exit(0); }) { IsBackground = true }.Start();
                        break;
                    default: return Usage();
                }
            }
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            DataDir = Path.GetFullPath(DataDir);
            Directory.CreateDirectory(DataDir);
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("listening on 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                client.NoDelay = true;
                Session s;
                lock (sessions)
                {
                    s = new Session(nextSpid++, client);
                    sessions[s.Spid] = s;
                }
                Thread t = new Thread(s.Run);
                t.IsBackground = true;
                t.Start();
            }
        }

        static int Usage()
        {
            Console.Error.WriteLine("usage: SqlServer [--port N] [--data DIR] [--user NAME] [--password PWD] [--parent PID]");
            return 2;
        }

        public static void RemoveSession(Session s)
        {
            lock (sessions)
            {
                sessions.Remove(s.Spid);
            }
        }

        public static Session FindSession(int spid)
        {
            lock (sessions)
            {
                Session s;
                return sessions.TryGetValue(spid, out s) ? s : null;
            }
        }

        public static List<Session> Sessions()
        {
            lock (sessions)
            {
                List<Session> list = new List<Session>(sessions.Values);
                list.Sort((a, b) => a.Spid.CompareTo(b.Spid));
                return list;
            }
        }

        // master, then every <name>.db in the data folder.
        public static List<string> Databases()
        {
            List<string> list = new List<string>();
            // Only master is implicit here; SQL Server also has tempdb, model and msdb, which this
            // list leaves out.
            list.Add("master");
            foreach (string file in Directory.GetFiles(DataDir, "*.db"))
            {
                list.Add(Path.GetFileNameWithoutExtension(file));
            }
            return list;
        }

        // The database's own name, matched without regard to case as under a CI collation; null if none.
        public static string FindDatabase(string name)
        {
            foreach (string db in Databases())
            {
                if (string.Equals(db, name, StringComparison.OrdinalIgnoreCase))
                {
                    return db;
                }
            }
            return null;
        }

        public static string DbFile(string name)
        {
            return Path.Combine(DataDir, name + ".db");
        }

        public static SqliteConnection Connect(string file, SqliteOpenMode mode)
        {
            SqliteConnectionStringBuilder b = new SqliteConnectionStringBuilder();
            b.DataSource = file;
            b.Mode = mode;
            b.Pooling = false;
            return new SqliteConnection(b.ToString());
        }

        static void CheckName(string name)
        {
            if (name.Length == 0 || name.IndexOfAny(new char[] { '/', '\\', ':', '*', '?', '"', '<', '>', '|' }) >= 0 || name.StartsWith("."))
            {
                throw new SqlError(102, 15, "Incorrect syntax near '" + name + "'.");
            }
        }

        public static void CreateDatabase(string name)
        {
            CheckName(name);
            if (FindDatabase(name) != null)
            {
                throw new SqlError(1801, 16, "Database '" + name + "' already exists. Choose a different database name.");
            }
            // The new database is just an empty file: no size, file or collation options are
            // taken, unlike CREATE DATABASE in SQL Server.
            new FileStream(DbFile(name), FileMode.CreateNew).Dispose();
        }

        // A copy of the database's SQLite file at the path (on this machine).
        public static void Backup(string name, string path)
        {
            string db = FindDatabase(name);
            // Backing up master fails here with error 911, though SQL Server can back up master.
            if (db == null || db == "master")
            {
                throw new SqlError(911, 16, "Database '" + name + "' does not exist. Make sure that the name is entered correctly.");
            }
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            if (!Directory.Exists(dir))
            {
                throw new SqlError(3201, 16, "Cannot open backup device '" + path + "'. Operating system error 3(The system cannot find the path specified.).");
            }
            File.Delete(path);
            using (SqliteConnection source = Connect(DbFile(db), SqliteOpenMode.ReadOnly))
            using (SqliteConnection target = Connect(Path.GetFullPath(path), SqliteOpenMode.ReadWriteCreate))
            {
                source.Open();
                target.Open();
                // The backup file is a plain SQLite database, not a SQL Server backup set, so only
                // this stub can restore it.
                source.BackupDatabase(target);
            }
        }

        // The database's content replaced by the backup at the path; the database is created if missing.
        public static void Restore(string name, string path)
        {
            CheckName(name);
            if (!File.Exists(path))
            {
                throw new SqlError(3201, 16, "Cannot open backup device '" + path + "'. Operating system error 2(The system cannot find the file specified.).");
            }
            string db = FindDatabase(name) ?? name;
            if (db == "master")
            {
                throw new SqlError(3108, 16, "To restore the master database, the server must be running in single-user mode.");
            }
            // The target is overwritten with no check that the backup came from this database,
            // whereas SQL Server asks for WITH REPLACE before restoring over a different existing
            // database.
            using (SqliteConnection source = Connect(Path.GetFullPath(path), SqliteOpenMode.ReadOnly))
            using (SqliteConnection target = Connect(DbFile(db), SqliteOpenMode.ReadWriteCreate))
            {
                source.Open();
                target.Open();
                source.BackupDatabase(target);
            }
        }
    }
}
