// Stand-in for Microsoft SQL Server: one client connection (a session with its spid), its login
// and the statements it sends, run on the SQLite file of its current database.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using Microsoft.Data.Sqlite;

namespace SqlServer
{
    class Session
    {
        public int Spid;
        public string LoginName = "";
        public string HostName = "";
        public string Database = "master";
        TcpClient client;
        NetworkStream stream;
        int packetSize = 4096;
        string loginDatabase;
        SqliteConnection conn;

        public Session(int spid, TcpClient client)
        {
            Spid = spid;
            this.client = client;
        }

        public void Run()
        {
            try
            {
                stream = client.GetStream();
                if (Login())
                {
                    Serve();
                }
            }
            catch (Exception)
            {
                // The client went away or the session was killed.
            }
            finally
            {
                Program.RemoveSession(this);
                client.Close();
                if (conn != null)
                {
                    conn.Dispose();
                }
            }
        }

        public void Kill()
        {
            client.Close();
        }

        bool Login()
        {
            TdsMessage m = Tds.Read(stream);
            if (m != null && m.Type == Tds.PreLogin)
            {
                Tds.Send(stream, Tds.Reply, Tds.PreLoginReply(), packetSize, Spid);
                m = Tds.Read(stream);
            }
            if (m == null || m.Type != Tds.Login7)
            {
                return false;
            }
            Login7 l = Tds.ParseLogin7(m.Data);
            TokenWriter w = new TokenWriter();
            string db = l.Database == "" ? "master" : Program.FindDatabase(l.Database);
            // Only the single login given on the command line is accepted, its name compared
            // without case and its password exactly; integrated (SSPI) logins always fail here,
            // where SQL Server supports Windows authentication and many logins.
            if (l.Sspi || !string.Equals(l.User, Program.User, StringComparison.OrdinalIgnoreCase) || l.Password != Program.Password)
            {
                w.Error(18456, 14, "Login failed for user '" + l.User + "'.");
            }
            else if (db == null)
            {
                w.Error(4060, 11, "Cannot open database \"" + l.Database + "\" requested by the login. The login failed.");
                w.Error(18456, 14, "Login failed for user '" + l.User + "'.");
            }
            else
            {
                LoginName = l.User;
                HostName = l.HostName;
                loginDatabase = db;
                Open(db);
                if (l.PacketSize >= 512 && l.PacketSize <= 32767)
                {
                    packetSize = l.PacketSize;
                }
                w.EnvChange(1, db, "master");
                w.EnvChangeCollation();
                w.LoginAck();
                w.EnvChange(4, packetSize.ToString(), "4096");
                w.Done(Tds.DoneToken, 0, 0, 0);
                Tds.Send(stream, Tds.Reply, w.ToArray(), 4096, Spid);
                return true;
            }
            w.Done(Tds.DoneToken, Tds.DoneError, 0, 0);
            Tds.Send(stream, Tds.Reply, w.ToArray(), 4096, Spid);
            return false;
        }

        void Serve()
        {
            while (true)
            {
                TdsMessage m = Tds.Read(stream);
                if (m == null)
                {
                    return;
                }
                // RESETCONNECTION: a pooled connection is handed out again, back in its login database.
                if ((m.Status & 0x18) != 0 && Database != loginDatabase)
                {
                    Open(loginDatabase);
                }
                TokenWriter w = new TokenWriter();
                if (m.Type == Tds.SqlBatch)
                {
                    bool ok = RunStatements(Tds.ParseBatch(m.Data), null, Tds.DoneToken, w);
                    w.Done(Tds.DoneToken, ok ? (ushort)0 : Tds.DoneError, 0, 0);
                }
                else if (m.Type == Tds.Rpc)
                {
                    bool ok = RunRpc(m.Data, w);
                    if (ok)
                    {
                        w.ReturnStatus(0);
                    }
                    w.Done(Tds.DoneProcToken, ok ? (ushort)0 : Tds.DoneError, 0, 0);
                }
                else if (m.Type == Tds.Attention)
                {
                    // The stub reads an attention only between requests, so it just acknowledges
                    // it and nothing is cancelled, unlike SQL Server, which stops the running
                    // request.
                    w.Done(Tds.DoneToken, Tds.DoneAttn, 0, 0);
                }
                else
                {
                    w.Error(4014, 20, "A fatal error occurred while reading the input stream from the network.");
                    w.Done(Tds.DoneToken, Tds.DoneError, 0, 0);
                }
                Tds.Send(stream, Tds.Reply, w.ToArray(), packetSize, Spid);
            }
        }

        // sp_executesql (ProcID 10 or by name): @stmt, @params, then the parameters named in @params.
        bool RunRpc(byte[] data, TokenWriter w)
        {
            string name;
            int id;
            List<RpcParam> list;
            try
            {
                list = Tds.ParseRpc(data, out name, out id);
            }
            catch (SqlError e)
            {
                w.Error(e.Number, e.Class, e.Message);
                return false;
            }
            // Only sp_who and sp_executesql can be called by RPC here; any other procedure,
            // including the system procedures SQL Server provides, gives error 2812.
            string proc = name == null ? "" : name.Trim('[', ']').ToLowerInvariant();
            if (proc.StartsWith("sys."))
            {
                proc = proc.Substring(4);
            }
            if (proc == "sp_who")
            {
                SpWho(Tds.DoneInProcToken, w);
                return true;
            }
            if (id != 10 && proc != "sp_executesql")
            {
                w.Error(2812, 16, "Could not find stored procedure '" + (name ?? id.ToString()) + "'.");
                return false;
            }
            Dictionary<string, object> parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            for (int i = 2; i < list.Count; i++)
            {
                if ((list[i].Status & 0x02) != 0)
                {
                    w.Error(8178, 16, "The parameterized query '(" + list[1].Value + ")" + list[0].Value + "' expects the parameter '" + list[i].Name + "', which was not supplied.");
                    return false;
                }
                parameters[list[i].Name] = list[i].Value;
            }
            return RunStatements(list.Count > 0 ? (string)list[0].Value : "", parameters, Tds.DoneInProcToken, w);
        }

        // Runs each statement of a batch; an error ends the batch.
        bool RunStatements(string sql, Dictionary<string, object> parameters, byte doneToken, TokenWriter w)
        {
            try
            {
                // In SQL Server most errors end only the failing statement and the batch goes on;
                // here the first SqlError, SQLite error or other exception stops all remaining
                // statements.
                foreach (List<Token> statement in SqlTranslator.Split(sql))
                {
                    Execute(statement, parameters, doneToken, w);
                }
                return true;
            }
            catch (SqlError e)
            {
                w.Error(e.Number, e.Class, e.Message);
            }
            catch (SqliteException e)
            {
                SqlError mapped = SqlTranslator.MapError(e);
                w.Error(mapped.Number, mapped.Class, mapped.Message);
            }
            catch (Exception e)
            {
                w.Error(50000, 16, e.Message);
            }
            return false;
        }

        void Execute(List<Token> statement, Dictionary<string, object> parameters, byte doneToken, TokenWriter w)
        {
            List<Token> sig = SqlTranslator.Significant(statement);
            string first = sig[0].Text.ToLowerInvariant();
            if (first == "use")
            {
                string db = Program.FindDatabase(Name(sig, 1));
                if (db == null)
                {
                    throw new SqlError(911, 16, "Database '" + Name(sig, 1) + "' does not exist. Make sure that the name is entered correctly.");
                }
                string old = Database;
                Open(db);
                w.EnvChange(1, db, old);
            }
            else if (first == "create" && sig.Count > 2 && sig[1].Is("database"))
            {
                Program.CreateDatabase(Name(sig, 2));
            }
            else if (first == "backup" || first == "restore")
            {
                // backup database X to disk = @path | 'path';  restore database X from disk = ...
                bool backup = first == "backup";
                // Only this exact form is recognised; tokens after the path, such as a WITH
                // clause, are ignored, whereas SQL Server applies them.
                if (sig.Count < 7 || !sig[1].Is("database") || !sig[3].Is(backup ? "to" : "from") || !sig[4].Is("disk") || sig[5].Text != "=")
                {
                    throw Syntax(sig, Math.Min(sig.Count - 1, 3));
                }
                string path = Value(sig[6], parameters).Replace('\\', '/');
                if (backup)
                {
                    Program.Backup(Name(sig, 2), path);
                }
                else
                {
                    Program.Restore(Name(sig, 2), path);
                }
            }
            else if (first == "sp_who" || ((first == "exec" || first == "execute") && sig.Count > 1 && Name(sig, 1).Equals("sp_who", StringComparison.OrdinalIgnoreCase)))
            {
                SpWho(doneToken, w);
                return;
            }
            else if (first == "exec" || first == "execute")
            {
                throw new SqlError(2812, 16, "Could not find stored procedure '" + Name(sig, 1) + "'.");
            }
            else if (first == "kill")
            {
                int spid;
                if (sig.Count < 2 || !int.TryParse(sig[1].Text, out spid))
                {
                    throw Syntax(sig, Math.Min(sig.Count - 1, 1));
                }
                if (spid == Spid)
                {
                    throw new SqlError(6104, 16, "Cannot use KILL to kill your own process.");
                }
                Session target = Program.FindSession(spid);
                if (target == null)
                {
                    throw new SqlError(6106, 16, "Process ID " + spid + " is not an active process ID.");
                }
                target.Kill();
            }
            else
            {
                RunSqlite(statement, sig, parameters, doneToken, w);
                return;
            }
            w.Done(doneToken, Tds.DoneMore, 0, 0);
        }

        static SqlError Syntax(List<Token> sig, int at)
        {
            return new SqlError(102, 15, "Incorrect syntax near '" + sig[at].Text + "'.");
        }

        static string Name(List<Token> sig, int at)
        {
            if (at >= sig.Count)
            {
                throw Syntax(sig, sig.Count - 1);
            }
            return SqlTranslator.Unquote(sig[at]);
        }

        static string Value(Token t, Dictionary<string, object> parameters)
        {
            if (t.Kind == Kind.String)
            {
                return SqlTranslator.Unquote(t);
            }
            object v;
            if (t.Kind == Kind.Variable && parameters != null && parameters.TryGetValue(t.Text, out v))
            {
                return Convert.ToString(v, CultureInfo.InvariantCulture);
            }
            throw new SqlError(137, 15, "Must declare the scalar variable \"" + t.Text + "\".");
        }

        void Open(string db)
        {
            if (conn != null)
            {
                conn.Dispose();
            }
            // master is a fresh in-memory SQLite database on each Open, so tables made in it are
            // lost on USE or a new connection, unlike SQL Server's master, which keeps them.
            conn = db == "master" ? new SqliteConnection("Data Source=:memory:") : Program.Connect(Program.DbFile(db), SqliteOpenMode.ReadWrite);
            conn.Open();
            Database = db;
        }

        void SpWho(byte doneToken, TokenWriter w)
        {
            string[] names = { "spid", "ecid", "status", "loginame", "hostname", "blk", "dbname", "cmd", "request_id" };
            ColType[] types = { ColType.Int, ColType.Int, ColType.NVarChar, ColType.NVarChar, ColType.NVarChar, ColType.NVarChar, ColType.NVarChar, ColType.NVarChar, ColType.Int };
            List<object[]> rows = new List<object[]>();
            foreach (Session s in Program.Sessions())
            {
                bool self = s == this;
                // blk is always 0, and status and cmd only show whether the row is the calling
                // session; SQL Server's sp_who also lists system sessions and reports real
                // blocking and commands.
                rows.Add(new object[] { (long)s.Spid, 0L, self ? "runnable" : "sleeping", s.LoginName, s.HostName, "0", s.Database, self ? "SELECT" : "AWAITING COMMAND", 0L });
            }
            w.ResultSet(names, types, rows);
            w.Done(doneToken, (ushort)(Tds.DoneMore | Tds.DoneCount), 0xC1, rows.Count);
        }

        void RunSqlite(List<Token> statement, List<Token> sig, Dictionary<string, object> parameters, byte doneToken, TokenWriter w)
        {
            List<string> used = new List<string>();
            bool sysDatabases;
            string sql = SqlTranslator.ToSqlite(statement, parameters, used, out sysDatabases);
            if (sysDatabases)
            {
                FillSysDatabases();
            }
            // A positional insert leaves out the identity column, as SQL Server does.
            List<Token> tokens = SqlTranslator.Tokenize(sql);
            List<Token> words = SqlTranslator.Significant(tokens);
            int at = words.Count > 1 && words[1].Is("into") ? 2 : 1;
            if (words.Count > at + 1 && words[0].Is("insert") && words[at + 1].Is("values"))
            {
                string columns = NonIdentityColumns(SqlTranslator.Unquote(words[at]));
                if (columns != null)
                {
                    tokens.Insert(tokens.IndexOf(words[at + 1]), new Token(Kind.Word, columns + " "));
                    sql = string.Concat(tokens.ConvertAll(t => t.Text));
                }
            }
            using (SqliteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = sql;
                foreach (string name in used)
                {
                    cmd.Parameters.AddWithValue(name, parameters[name] ?? DBNull.Value);
                }
                using (SqliteDataReader r = cmd.ExecuteReader())
                {
                    if (r.FieldCount > 0)
                    {
                        SendRows(r, doneToken, w);
                        return;
                    }
                    string first = sig[0].Text.ToLowerInvariant();
                    ushort curCmd = first == "insert" ? (ushort)0xC3 : first == "delete" ? (ushort)0xC4 : first == "update" ? (ushort)0xC5 : (ushort)0;
                    if (curCmd != 0)
                    {
                        w.Done(doneToken, (ushort)(Tds.DoneMore | Tds.DoneCount), curCmd, r.RecordsAffected);
                    }
                    else
                    {
                        w.Done(doneToken, Tds.DoneMore, 0, 0);
                    }
                }
            }
        }

        string NonIdentityColumns(string table)
        {
            List<string> columns = new List<string>();
            bool identity = false;
            using (SqliteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = "select name, type, pk from pragma_table_info(@t)";
                cmd.Parameters.AddWithValue("@t", table);
                using (SqliteDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        // Any INTEGER primary key is taken as the identity column, since SQLite
                        // makes it the rowid; in SQL Server only an IDENTITY column is left out of
                        // a positional insert.
                        if (r.GetInt64(2) == 1 && r.GetString(1).Equals("INTEGER", StringComparison.OrdinalIgnoreCase))
                        {
                            identity = true;
                        }
                        else
                        {
                            columns.Add("[" + r.GetString(0).Replace("]", "]]") + "]");
                        }
                    }
                }
            }
            return identity ? "(" + string.Join(",", columns) + ")" : null;
        }

        void FillSysDatabases()
        {
            using (SqliteCommand cmd = conn.CreateCommand())
            {
                // dbid follows the listing order with master first, so the ids of other databases
                // can change as files are added; SQL Server's ids are fixed and its list also
                // includes tempdb, model and msdb.
                cmd.CommandText = "create temp table if not exists sysdatabases (name nvarchar(128) collate nocase, dbid int); delete from temp.sysdatabases";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "insert into temp.sysdatabases values (@name, @dbid)";
                SqliteParameter name = cmd.Parameters.Add("@name", SqliteType.Text);
                SqliteParameter dbid = cmd.Parameters.Add("@dbid", SqliteType.Integer);
                int i = 1;
                foreach (string db in Program.Databases())
                {
                    name.Value = db;
                    dbid.Value = i++;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        // Result types from the declared column types; expressions by their values (count(*) is int).
        static void SendRows(SqliteDataReader r, byte doneToken, TokenWriter w)
        {
            int n = r.FieldCount;
            string[] names = new string[n];
            string[] declared = new string[n];
            for (int i = 0; i < n; i++)
            {
                names[i] = r.GetName(i);
                try
                {
                    declared[i] = r.GetDataTypeName(i);
                }
                catch (Exception)
                {
                    declared[i] = null;
                }
            }
            List<object[]> rows = new List<object[]>();
            while (r.Read())
            {
                object[] row = new object[n];
                r.GetValues(row);
                for (int i = 0; i < n; i++)
                {
                    if (row[i] is DBNull)
                    {
                        row[i] = null;
                    }
                }
                rows.Add(row);
            }
            ColType[] types = new ColType[n];
            for (int i = 0; i < n; i++)
            {
                types[i] = TypeOf(declared[i], rows, i);
                foreach (object[] row in rows)
                {
                    row[i] = ToType(row[i], types[i]);
                }
            }
            w.ResultSet(names, types, rows);
            w.Done(doneToken, (ushort)(Tds.DoneMore | Tds.DoneCount), 0xC1, rows.Count);
        }

        static ColType TypeOf(string declared, List<object[]> rows, int i)
        {
            string d = (declared ?? "").ToLowerInvariant();
            if (d == "integer" || d == "real" || d == "text" || d == "blob" || d == "")
            {
                // No declared type (an expression): SQLite reports the value's storage class.
                bool any = false, integer = true, small = true, number = true;
                foreach (object[] row in rows)
                {
                    object v = row[i];
                    if (v == null)
                    {
                        continue;
                    }
                    any = true;
                    integer &= v is long;
                    small &= v is long && (long)v >= int.MinValue && (long)v <= int.MaxValue;
                    number &= v is long || v is double;
                }
                if (d == "integer" || (any && integer))
                {
                    return small ? ColType.Int : ColType.BigInt;
                }
                if (d == "real" || (any && number))
                {
                    return ColType.Float;
                }
                return ColType.NVarChar;
            }
            // Only Int, BigInt, Float, DateTime and NVarChar are sent: bit goes as int, and
            // decimal, numeric and money go as text, whereas SQL Server keeps each column's own
            // type.
            if (d.Contains("bigint"))
            {
                return ColType.BigInt;
            }
            if (d.Contains("int") || d == "bit")
            {
                return ColType.Int;
            }
            if (d.Contains("date") || d.Contains("time"))
            {
                return ColType.DateTime;
            }
            if (d.Contains("float") || d.Contains("real") || d.Contains("double"))
            {
                return ColType.Float;
            }
            return ColType.NVarChar;
        }

        static readonly string[] DateFormats = { "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd", "yyyyMMdd", "yyyyMMddHHmmss", "yyyy-MM-ddTHH:mm:ss.FFFFFFF" };

        // A stored value as the column's wire type; a value that does not convert goes as NULL.
        static object ToType(object v, ColType type)
        {
            if (v == null)
            {
                return null;
            }
            string s = v as string;
            switch (type)
            {
                case ColType.Int:
                case ColType.BigInt:
                    long l;
                    if (v is long)
                    {
                        l = (long)v;
                    }
                    else if (v is double)
                    {
                        l = (long)(double)v;
                    }
                    else if (s == null || !long.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out l))
                    {
                        return null;
                    }
                    return l;
                case ColType.Float:
                    double f;
                    if (v is long || v is double)
                    {
                        return Convert.ToDouble(v);
                    }
                    return s != null && double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? (object)f : null;
                case ColType.DateTime:
                    DateTime t;
                    if (s != null && (DateTime.TryParseExact(s.Trim(), DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out t)
                        || DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out t)))
                    {
                        return t;
                    }
                    return null;
                default:
                    // Binary values go as Base64 text rather than as varbinary bytes as in SQL
                    // Server.
                    if (v is byte[])
                    {
                        return Convert.ToBase64String((byte[])v);
                    }
                    return Convert.ToString(v, CultureInfo.InvariantCulture);
            }
        }
    }
}
