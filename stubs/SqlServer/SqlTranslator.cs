// Stand-in for Microsoft SQL Server: splits T-SQL batches into statements and turns the
// T-SQL that this program sends into SQL that SQLite runs.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServer
{
    enum Kind { Space, Word, Quoted, String, Number, Variable, Symbol }

    class Token
    {
        public Kind Kind;
        public string Text;

        public Token(Kind kind, string text)
        {
            Kind = kind;
            Text = text;
        }

        public bool Is(string word)
        {
            return Kind == Kind.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
        }
    }

    static class SqlTranslator
    {
        static readonly string[] StatementStarts = { "select", "insert", "update", "delete", "create", "drop", "alter", "use", "backup", "restore", "exec", "execute", "kill", "truncate" };

        static bool IsWordChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$' || c == '@' || c > 0x7F;
        }

        public static List<Token> Tokenize(string sql)
        {
            List<Token> list = new List<Token>();
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                int start = i;
                if (char.IsWhiteSpace(c))
                {
                    while (i < sql.Length && char.IsWhiteSpace(sql[i]))
                    {
                        i++;
                    }
                    list.Add(new Token(Kind.Space, sql.Substring(start, i - start)));
                }
                else if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
                {
                    while (i < sql.Length && sql[i] != '\n')
                    {
                        i++;
                    }
                    list.Add(new Token(Kind.Space, " "));
                }
                else if (c == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
                {
                    int end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? sql.Length : end + 2;
                    list.Add(new Token(Kind.Space, " "));
                }
                else if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < sql.Length && sql[i + 1] == '\''))
                {
                    i = Closing(sql, c == '\'' ? i : i + 1, '\'');
                    list.Add(new Token(Kind.String, sql.Substring(start, i - start)));
                }
                else if (c == '[' || c == '"')
                {
                    i = Closing(sql, i, c == '[' ? ']' : '"');
                    list.Add(new Token(Kind.Quoted, sql.Substring(start, i - start)));
                }
                else if (char.IsDigit(c))
                {
                    while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '.'))
                    {
                        i++;
                    }
                    list.Add(new Token(Kind.Number, sql.Substring(start, i - start)));
                }
                else if (c == '@' || IsWordChar(c))
                {
                    i++;
                    while (i < sql.Length && IsWordChar(sql[i]))
                    {
                        i++;
                    }
                    list.Add(new Token(c == '@' ? Kind.Variable : Kind.Word, sql.Substring(start, i - start)));
                }
                else
                {
                    i++;
                    if (i < sql.Length && "<>!".IndexOf(c) >= 0 && "=<>".IndexOf(sql[i]) >= 0)
                    {
                        i++;
                    }
                    list.Add(new Token(Kind.Symbol, sql.Substring(start, i - start)));
                }
            }
            return list;
        }

        // Index just after the closing quote; a doubled closing quote stays inside.
        static int Closing(string sql, int open, char close)
        {
            int i = open + 1;
            while (i < sql.Length)
            {
                if (sql[i] == close)
                {
                    if (i + 1 < sql.Length && sql[i + 1] == close)
                    {
                        i += 2;
                        continue;
                    }
                    return i + 1;
                }
                i++;
            }
            throw new SqlError(105, 15, "Unclosed quotation mark after the character string '" + sql.Substring(open + 1) + "'.");
        }

        public static List<Token> Significant(List<Token> tokens)
        {
            return tokens.FindAll(t => t.Kind != Kind.Space);
        }

        // Splits a batch at ';' and where a new statement starts without one, as T-SQL allows.
        public static List<List<Token>> Split(string sql)
        {
            List<List<Token>> statements = new List<List<Token>>();
            List<Token> current = new List<Token>();
            Token previous = null;
            bool seenValues = false;
            int depth = 0;
            foreach (Token t in Tokenize(sql))
            {
                if (t.Kind == Kind.Symbol && t.Text == "(")
                {
                    depth++;
                }
                else if (t.Kind == Kind.Symbol && t.Text == ")")
                {
                    depth--;
                }
                bool end = depth == 0 && t.Kind == Kind.Symbol && t.Text == ";";
                bool start = depth == 0 && previous != null && t.Kind == Kind.Word && Array.IndexOf(StatementStarts, t.Text.ToLowerInvariant()) >= 0;
                if (start)
                {
                    Token first = Significant(current)[0];
                    if (t.Is("select") && (previous.Is("union") || previous.Is("all") || previous.Is("except") || previous.Is("intersect") || (first.Is("insert") && !seenValues)))
                    {
                        start = false;
                    }
                    if (first.Is("with") && previous.Text == ")")
                    {
                        start = false;
                    }
                    if ((t.Is("update") || t.Is("delete")) && (previous.Is("on") || previous.Is("for")))
                    {
                        start = false;
                    }
                }
                if (end || start)
                {
                    if (previous != null)
                    {
                        statements.Add(current);
                    }
                    current = new List<Token>();
                    previous = null;
                    seenValues = false;
                    if (end)
                    {
                        continue;
                    }
                }
                current.Add(t);
                if (t.Kind != Kind.Space)
                {
                    previous = t;
                    seenValues |= depth == 0 && t.Is("values");
                }
            }
            if (previous != null)
            {
                statements.Add(current);
            }
            return statements;
        }

        public static string Unquote(Token t)
        {
            if (t.Kind == Kind.Quoted)
            {
                char close = t.Text[0] == '[' ? ']' : '"';
                return t.Text.Substring(1, t.Text.Length - 2).Replace(new string(close, 2), close.ToString());
            }
            if (t.Kind == Kind.String)
            {
                string s = t.Text[0] == '\'' ? t.Text : t.Text.Substring(1);
                return s.Substring(1, s.Length - 2).Replace("''", "'");
            }
            return t.Text;
        }

        // T-SQL statement to SQLite: drops dbo., N before literals, gives each @name the case of the
        // parameter sent, points master..sysdatabases at the session's temp table, and turns
        // CREATE TABLE column types into SQLite ones. usedParams gets the parameters it names.
        public static string ToSqlite(List<Token> statement, Dictionary<string, object> parameters, List<string> usedParams, out bool usesSysDatabases)
        {
            usesSysDatabases = false;
            List<Token> output = new List<Token>();
            for (int i = 0; i < statement.Count; i++)
            {
                Token t = statement[i];
                bool dbo = t.Is("dbo") || (t.Kind == Kind.Quoted && Unquote(t).Equals("dbo", StringComparison.OrdinalIgnoreCase));
                if (dbo && i + 1 < statement.Count && statement[i + 1].Text == ".")
                {
                    i++;
                }
                else if (t.Is("sysdatabases"))
                {
                    while (output.Count > 0 && (output[output.Count - 1].Text == "." || output[output.Count - 1].Is("master")))
                    {
                        output.RemoveAt(output.Count - 1);
                    }
                    output.Add(new Token(Kind.Word, "temp.sysdatabases"));
                    usesSysDatabases = true;
                }
                else if (t.Kind == Kind.String && t.Text[0] != '\'')
                {
                    output.Add(new Token(Kind.String, t.Text.Substring(1)));
                }
                else if (t.Kind == Kind.Variable)
                {
                    string name = null;
                    if (parameters != null)
                    {
                        foreach (string key in parameters.Keys)
                        {
                            if (string.Equals(key, t.Text, StringComparison.OrdinalIgnoreCase))
                            {
                                name = key;
                            }
                        }
                    }
                    if (name == null)
                    {
                        // Only RPC parameters count as declared here, so a variable made by
                        // DECLARE in the same batch still gives error 137. SQL Server accepts such
                        // a variable.
                        throw new SqlError(137, 15, "Must declare the scalar variable \"" + t.Text + "\".");
                    }
                    if (!usedParams.Contains(name))
                    {
                        usedParams.Add(name);
                    }
                    output.Add(new Token(Kind.Variable, name));
                }
                else
                {
                    output.Add(t);
                }
            }
            List<Token> sig = Significant(output);
            if (sig.Count > 2 && sig[0].Is("create") && sig[1].Is("table"))
            {
                return CreateTable(sig);
            }
            StringBuilder sb = new StringBuilder();
            foreach (Token t in output)
            {
                sb.Append(t.Text);
            }
            return sb.ToString();
        }

        // CREATE TABLE: an IDENTITY column becomes INTEGER PRIMARY KEY AUTOINCREMENT (a rowid alias),
        // character columns get COLLATE NOCASE as under a CI collation, CLUSTERED and ON [PRIMARY] go.
        // The other declared types stay, so result columns keep them (SQLite keeps declared types).
        static string CreateTable(List<Token> sig)
        {
            StringBuilder sb = new StringBuilder();
            int i = 0;
            while (sig[i].Text != "(")
            {
                sb.Append(sig[i].Text).Append(' ');
                i++;
            }
            sb.Append('(');
            i++;
            List<List<Token>> elements = new List<List<Token>>();
            List<Token> element = new List<Token>();
            int depth = 1;
            for (; i < sig.Count && depth > 0; i++)
            {
                Token t = sig[i];
                if (t.Text == "(")
                {
                    depth++;
                }
                else if (t.Text == ")")
                {
                    depth--;
                }
                if (depth == 0 || (depth == 1 && t.Text == ","))
                {
                    elements.Add(element);
                    element = new List<Token>();
                }
                else if (!t.Is("clustered") && !t.Is("nonclustered"))
                {
                    element.Add(t);
                }
            }
            List<string> parts = new List<string>();
            foreach (List<Token> e in elements)
            {
                if (e.Count == 0)
                {
                    continue;
                }
                if (e.Exists(t => t.Is("identity")))
                {
                    // Any seed and increment in IDENTITY(seed, increment) are dropped, so
                    // numbering starts at 1 and steps by 1. The column also becomes the primary
                    // key, which SQL Server does not do for an IDENTITY column.
                    parts.Add(e[0].Text + " INTEGER PRIMARY KEY AUTOINCREMENT");
                    continue;
                }
                StringBuilder part = new StringBuilder();
                bool column = !(e[0].Is("constraint") || e[0].Is("primary") || e[0].Is("unique") || e[0].Is("foreign") || e[0].Is("check"));
                int typeEnd = e.Count > 2 && e[2].Text == "(" ? e.FindIndex(2, t => t.Text == ")") : 1;
                string type = e.Count > 1 ? e[1].Text.ToLowerInvariant() : "";
                for (int k = 0; k < e.Count; k++)
                {
                    part.Append(k == 0 ? "" : " ").Append(e[k].Text);
                    if (column && k == typeEnd && (type.Contains("char") || type.Contains("text")))
                    {
                        // SQLite's NOCASE folds only ASCII letters. A SQL Server CI collation also
                        // ignores case for non-ASCII letters, so comparisons of such text can
                        // differ.
                        part.Append(" COLLATE NOCASE");
                    }
                }
                parts.Add(part.ToString());
            }
            sb.Append(string.Join(", ", parts)).Append(')');
            return sb.ToString();
        }

        /// <summary>
        /// Every mapped error gets class 16, where SQL Server gives 102 "Incorrect syntax" class
        /// 15. A UNIQUE failure always becomes 2627 with a PRIMARY KEY message, even for a unique
        /// index, where SQL Server reports 2601.
        /// </summary>
        static readonly string[][] ErrorMap =
        {
            new[] { "^no such table: (?:\\w+\\.)?(.*)$", "208", "Invalid object name '$1'." },
            new[] { "^no such column: (.*)$", "207", "Invalid column name '$1'." },
            new[] { "^near \"(.*)\": syntax error$", "102", "Incorrect syntax near '$1'." },
            new[] { "^(?:table|index) (.*) already exists$", "2714", "There is already an object named '$1' in the database." },
            new[] { "^NOT NULL constraint failed: (.*)\\.(.*)$", "515", "Cannot insert the value NULL into column '$2', table '$1'; column does not allow nulls. INSERT fails." },
            new[] { "^UNIQUE constraint failed: (.*)$", "2627", "Violation of PRIMARY KEY constraint. Cannot insert duplicate key ($1)." },
            new[] { "has \\d+ columns but \\d+ values were supplied|\\d+ values for \\d+ columns", "213", "Column name or number of supplied values does not match table definition." },
        };

        // SQLite's message as a SQL Server error of the same meaning where there is one.
        public static SqlError MapError(SqliteException e)
        {
            string message = e.Message;
            Match m = Regex.Match(message, "^SQLite Error \\d+: '(.*)'\\.$", RegexOptions.Singleline);
            if (m.Success)
            {
                message = m.Groups[1].Value;
            }
            foreach (string[] entry in ErrorMap)
            {
                Regex r = new Regex(entry[0]);
                if (r.IsMatch(message))
                {
                    return new SqlError(int.Parse(entry[1]), 16, r.Match(message).Result(entry[2]));
                }
            }
            // SQL Server would give its own numbered error here, but any SQLite message not in the
            // map becomes user error 50000.
            return new SqlError(50000, 16, message);
        }
    }
}
