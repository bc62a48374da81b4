// Stands in for SQL Server: turns the T-SQL that this program and NHibernate's MsSql2008 dialect send
// into SQLite statements, runs the system procedures they call (sp_rename, sp_msforeachtable, the
// primary key clean-up cursor) and gives result columns the SQL Server types declared in the schema.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace EvvaRex.SqlServerStandin
{
    public sealed class SqlTranslator
    {
        private static readonly Regex TokenPattern = new Regex(
            @"(?<c>--[^\n]*|/\*.*?\*/)|(?<s>N?'(?:[^']|'')*')|(?<q>\[(?:[^\]]|\]\])*\]|""(?:[^""]|"""")*"")|(?<v>@@?\w+)|(?<n>\d+(?:\.\d+)?(?:[eE][-+]?\d+)?)|(?<w>[A-Za-z_#][\w$#]*)|(?<ws>\s+)|(?<o><>|<=|>=|!=|\|\||.)",
            RegexOptions.Singleline | RegexOptions.Compiled);
        private static readonly string[] StatementStarts =
            { "INSERT", "UPDATE", "DELETE", "CREATE", "ALTER", "DROP", "EXEC", "EXECUTE", "SET", "SELECT", "BEGIN", "COMMIT", "ROLLBACK", "TRUNCATE", "DECLARE", "PRINT" };
        private static readonly string[] TextTypes = { "CHAR", "VARCHAR", "NCHAR", "NVARCHAR", "TEXT", "NTEXT", "UNIQUEIDENTIFIER", "SYSNAME", "XML" };
        private static readonly string[] TableHints = { "NOLOCK", "UPDLOCK", "ROWLOCK", "HOLDLOCK", "READPAST", "TABLOCK", "TABLOCKX", "XLOCK", "PAGLOCK", "READCOMMITTED", "READUNCOMMITTED", "SERIALIZABLE", "REPEATABLEREAD", "NOWAIT" };
        private static readonly Regex DateText = new Regex(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d(\.\d+)?$");
        private const string Now = "(strftime('%Y-%m-%d %H:%M:%f','now','localtime'))";
        private const string NewGuid = "(upper(hex(randomblob(4))||'-'||hex(randomblob(2))||'-'||hex(randomblob(2))||'-'||hex(randomblob(2))||'-'||hex(randomblob(6))))";
        private readonly SqliteConnection _connection;
        private Dictionary<string, string> _columnTypes;
        private Dictionary<string, string> _tables;

        public SqlTranslator(SqliteConnection connection)
        {
            _connection = connection;
        }

        private sealed class Token
        {
            public string Text, Kind;

            public string Upper
            {
                get { return Kind == "w" ? Text.ToUpperInvariant() : Text; }
            }
        }

        public void SchemaChanged()
        {
            _columnTypes = null;
            _tables = null;
        }

        /// <summary>
        /// Splits a batch into statements (at ";", GO and the keywords that start a T-SQL statement)
        /// and turns each into SQLite as it is reached, so it sees the tables made before it. The primary key clean-up batch is kept whole for RunProcedure.
        /// </summary>
        public IEnumerable<string> Translate(string batch)
        {
            if (batch.IndexOf("sp_rename", StringComparison.OrdinalIgnoreCase) >= 0 && batch.IndexOf("sys.objects", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                yield return batch;
                yield break;
            }
            var statements = new List<List<Token>>();
            var current = new List<Token>();
            int depth = 0;
            foreach (Match match in TokenPattern.Matches(batch))
            {
                var token = new Token { Text = match.Value, Kind = match.Groups["c"].Success || match.Groups["ws"].Success ? "ws" : match.Groups["s"].Success ? "s" : match.Groups["q"].Success ? "q" : match.Groups["v"].Success ? "v" : match.Groups["n"].Success ? "n" : match.Groups["w"].Success ? "w" : "o" };
                if (token.Text == "(")
                    depth++;
                else if (token.Text == ")")
                    depth--;
                if (depth == 0 && (token.Text == ";" || token.Upper == "GO" || (token.Kind == "w" && StartsStatement(token.Upper, current))))
                {
                    statements.Add(current);
                    current = new List<Token>();
                    if (token.Text == ";" || token.Upper == "GO")
                        continue;
                }
                current.Add(token);
            }
            statements.Add(current);
            foreach (List<Token> statement in statements)
            {
                statement.RemoveAll(t => t.Kind == "ws");
                if (statement.Count == 0)
                    continue;
                string first = statement[0].Upper;
                if (first == "SET" && statement.Count > 1 && statement[1].Kind == "w")
                    continue; // session options (NOCOUNT, XACT_ABORT, ...) have no SQLite counterpart
                // Any statement starting with BEGIN becomes a transaction start here, so a T-SQL
                // BEGIN ... END block or BEGIN TRY is not run as a block the way SQL Server runs
                // it.
                if (first == "BEGIN" || first == "COMMIT" || first == "ROLLBACK")
                    yield return first;
                else if (first == "EXEC" || first == "EXECUTE")
                    yield return string.Join(" ", statement.Select(t => t.Text).ToArray());
                else
                    yield return Rewrite(statement);
            }
        }

        private static bool StartsStatement(string word, List<Token> current)
        {
            if (Array.IndexOf(StatementStarts, word) < 0)
                return false;
            var words = current.Where(t => t.Kind != "ws").ToList();
            if (words.Count == 0)
                return false;
            string first = words[0].Upper, previous = words[words.Count - 1].Upper;
            if (first == "SET" || first == "BEGIN" || first == "COMMIT" || first == "ROLLBACK")
                return true;
            if (new[] { "ON", "UNION", "ALL", "EXCEPT", "INTERSECT", "FOR", "OF", "INSTEAD", "AFTER", "(", ",", "=" }.Contains(previous))
                return false;
            switch (word)
            {
                case "SET": return first != "UPDATE" && previous != "DELETE" && previous != "UPDATE";
                case "SELECT":
                    return first != "CREATE" && first != "WITH" && (first != "INSERT" || words.Any(t => t.Upper == "VALUES" || t.Upper == "SELECT"));
                case "DROP": return first != "ALTER";
                case "INSERT": case "UPDATE": case "DELETE": return first != "CREATE" || words.All(t => t.Upper != "TRIGGER");
                default: return true;
            }
        }

        /// <summary>
        /// Bracketed names, the dbo schema, other schemas as "schema.table" tables, N'' strings, TOP,
        /// table hints, GETDATE(), SCOPE_IDENTITY(), ISNULL, LEN, NEWID(), string +, and the T-SQL
        /// column definitions (IDENTITY, (max), collations, CLUSTERED, ON [PRIMARY]).
        /// </summary>
        private string Rewrite(List<Token> t)
        {
            string first = t[0].Upper;
            bool definition = first == "CREATE" || (first == "ALTER" && t.Count > 1 && t[1].Upper == "TABLE");
            if (first == "ALTER" && t.Any(x => x.Upper == "CONSTRAINT") && t.Any(x => x.Upper == "CHECK" || x.Upper == "NOCHECK") && t.Any(x => x.Upper == "ALL"))
                definition = false;
            Token identityType = null;
            string identityColumn = null;
            for (int i = 0; i < t.Count; i++)
            {
                Token token = t[i];
                string upper = token.Upper;
                if (token.Kind == "q" && token.Text[0] == '[')
                {
                    token.Text = "\"" + token.Text.Substring(1, token.Text.Length - 2).Replace("]]", "]").Replace("\"", "\"\"") + "\"";
                    if (definition && i > 0 && (t[i - 1].Kind == "w" || t[i - 1].Kind == "q") && SqlType.Parse(Unquote(token.Text)).IsKnown)
                    {
                        token.Text = Unquote(token.Text);
                        token.Kind = "w";
                        upper = token.Upper;
                    }
                }
                if (token.Kind == "s" && token.Text[0] == 'N')
                    token.Text = token.Text.Substring(1);
                if ((token.Kind == "w" || token.Kind == "q") && i + 2 < t.Count && t[i + 1].Text == "." && (t[i + 2].Kind == "w" || t[i + 2].Kind == "q"))
                {
                    string schema = Unquote(token.Text);
                    string name = Unquote(t[i + 2].Text);
                    if (schema.Equals("dbo", StringComparison.OrdinalIgnoreCase) && (i == 0 || t[i - 1].Text != "."))
                    {
                        t.RemoveRange(i, 2);
                        i--;
                        continue;
                    }
                    if ((definition && i == 2 && t[1].Upper == "TABLE") || Tables.Contains(schema + "." + name))
                    {
                        token.Text = "\"" + schema + "." + name + "\"";
                        token.Kind = "q";
                        t.RemoveRange(i + 1, 2);
                        continue;
                    }
                }
                // TOP becomes LIMIT with only its count kept, so TOP ... PERCENT and WITH TIES do
                // not work as they do in SQL Server.
                if (upper == "TOP" && i + 1 < t.Count)
                {
                    int end = i + 2;
                    string limit = t[i + 1].Text;
                    if (limit == "(")
                    {
                        end = Close(t, i + 1) + 1;
                        limit = string.Join(" ", t.Skip(i + 1).Take(end - i - 1).Select(x => x.Text).ToArray());
                    }
                    t.RemoveRange(i, end - i);
                    int close = i, level = 0;
                    for (; close < t.Count; close++)
                    {
                        level += t[close].Text == "(" ? 1 : t[close].Text == ")" ? -1 : 0;
                        if (level < 0)
                            break;
                    }
                    t.Insert(close, new Token { Text = "LIMIT " + limit, Kind = "o" });
                    i--;
                    continue;
                }
                if (upper == "WITH" && i + 2 < t.Count && t[i + 1].Text == "(" && TableHints.Contains(t[i + 2].Upper))
                {
                    t.RemoveRange(i, Close(t, i + 1) - i + 1);
                    i--;
                    continue;
                }
                // Unlike SQL Server, SQLite's LENGTH counts the trailing spaces that LEN skips.
                // Its changes() counts only rows changed by the last INSERT, UPDATE or DELETE, not
                // rows a SELECT returned. A + becomes || only beside a string literal, so two text
                // columns joined with + are added as numbers instead of concatenated.
                if ((upper == "GETDATE" || upper == "SYSDATETIME" || upper == "SCOPE_IDENTITY" || upper == "NEWID") && i + 2 < t.Count && t[i + 1].Text == "(" && t[i + 2].Text == ")")
                {
                    // NEWID() here gives random hex digits without the version bits that SQL
                    // Server's version 4 GUIDs carry. GETDATE() gives local time as text to the
                    // millisecond rather than a datetime value.
                    token.Text = upper == "SCOPE_IDENTITY" ? "last_insert_rowid()" : upper == "NEWID" ? NewGuid : Now;
                    t.RemoveRange(i + 1, 2);
                }
                else if (upper == "CURRENT_TIMESTAMP")
                    token.Text = Now;
                else if (upper == "@@IDENTITY")
                    token.Text = "last_insert_rowid()";
                else if (upper == "@@ROWCOUNT")
                    token.Text = "changes()";
                else if (upper == "ISNULL" && i + 1 < t.Count && t[i + 1].Text == "(")
                    token.Text = "IFNULL";
                else if (upper == "LEN" && i + 1 < t.Count && t[i + 1].Text == "(")
                    token.Text = "LENGTH";
                else if (token.Text == "+" && i > 0 && i + 1 < t.Count && (t[i - 1].Kind == "s" || t[i + 1].Kind == "s"))
                    token.Text = "||";
                else if (definition)
                {
                    if (upper == "CLUSTERED" || upper == "NONCLUSTERED")
                    {
                        t.RemoveAt(i--);
                        continue;
                    }
                    if ((upper == "ON" || upper == "TEXTIMAGE_ON") && i + 1 < t.Count && Unquote(t[i + 1].Text).ToUpperInvariant() == "PRIMARY")
                    {
                        t.RemoveRange(i--, 2);
                        continue;
                    }
                    if (upper == "WITH" && i + 1 < t.Count && t[i + 1].Text == "(")
                    {
                        t.RemoveRange(i, Close(t, i + 1) - i + 1);
                        i--;
                        continue;
                    }
                    if (upper == "IDENTITY")
                    {
                        // An identity column that is the key becomes SQLite's auto-numbered row id.
                        identityColumn = Unquote(t[i - 2].Text);
                        identityType = t[i - 1];
                        // The seed and increment are dropped: SQLite numbers from 1 upward by 1,
                        // whatever IDENTITY(seed, increment) says.
                        t.RemoveRange(i, i + 1 < t.Count && t[i + 1].Text == "(" ? Close(t, i + 1) - i + 1 : 1);
                        i--;
                        continue;
                    }
                    // SQLite does not enforce declared lengths, so unlike SQL Server a value
                    // longer than n in a varchar(n) column is stored whole rather than rejected.
                    if (upper == "MAX" && i > 0 && t[i - 1].Text == "(" && i + 1 < t.Count && t[i + 1].Text == ")")
                        token.Text = "-1";
                    // SQLite's NOCASE folds only ASCII letters, and an accent-insensitive SQL
                    // Server collation becomes accent-sensitive here.
                    if (upper == "COLLATE" && i + 1 < t.Count)
                        t[i + 1].Text = t[i + 1].Text.ToUpperInvariant().Contains("_CS_") ? "BINARY" : "NOCASE";
                    if (TextTypes.Contains(upper) && i > 0 && (t[i - 1].Kind == "w" || t[i - 1].Kind == "q") && t[i - 1].Upper != "AS")
                    {
                        int after = i + 1 < t.Count && t[i + 1].Text == "(" ? Close(t, i + 1) + 1 : i + 1;
                        if (after >= t.Count || t[after].Upper != "COLLATE")
                            t.Insert(after, new Token { Text = "COLLATE NOCASE", Kind = "o" });
                    }
                }
            }
            if (identityType != null)
                MoveKeyToIdentity(t, identityType, identityColumn);
            var text = new StringBuilder();
            Token last = null;
            foreach (Token token in t)
            {
                bool dot = token.Text == "." || (last != null && last.Text == ".");
                last = token;
                bool word = token.Kind != "o" || token.Text.Length > 2;
                if (text.Length > 0 && !dot && (word || token.Text == "(" || token.Text == "=" || token.Text == "<" || token.Text == ">" || token.Text == "||" || token.Text == "+" || token.Text == "-" || token.Text == "*" || token.Text == "<>"))
                    text.Append(' ');
                text.Append(token.Text);
            }
            return text.ToString();
        }

        /// <summary>
        /// The primary key of the identity column, written in its definition or as a table
        /// constraint, moves onto its INTEGER type with AUTOINCREMENT, keeping its name.
        /// </summary>
        private static void MoveKeyToIdentity(List<Token> t, Token type, string column)
        {
            int at = t.IndexOf(type), start = -1, end = -1;
            for (int i = at + 1, level = 0; i + 1 < t.Count && level >= 0; i++)
            {
                level += t[i].Text == "(" ? 1 : t[i].Text == ")" ? -1 : 0;
                if (level == 0 && t[i].Text == ",")
                    break;
                if (t[i].Upper == "PRIMARY" && t[i + 1].Upper == "KEY")
                {
                    start = i;
                    end = i + 1;
                }
            }
            for (int i = 0; start < 0 && i + 3 < t.Count; i++)
            {
                if (t[i].Upper != "PRIMARY" || t[i + 1].Upper != "KEY" || t[i + 2].Text != "(")
                    continue;
                int close = Close(t, i + 2);
                var columns = t.Skip(i + 3).Take(close - i - 3).Where(x => x.Upper != "ASC" && x.Upper != "DESC").ToList();
                if (columns.Count == 1 && Unquote(columns[0].Text).Equals(column, StringComparison.OrdinalIgnoreCase))
                {
                    start = i;
                    end = close;
                }
            }
            // SQL Server numbers an IDENTITY column whether or not it is the key.
            if (start < 0)
                return; // an identity column that is not the key is left unnumbered
            string name = null;
            if (start >= 2 && t[start - 2].Upper == "CONSTRAINT")
            {
                name = t[start - 1].Text;
                start -= 2;
            }
            if (t[start - 1].Text == ",")
                start--;
            t.RemoveRange(start, end - start + 1);
            type.Text = "INTEGER /*" + type.Text + "*/ " + (name != null ? "CONSTRAINT " + name + " " : "") + "PRIMARY KEY AUTOINCREMENT";
        }

        private static int Close(List<Token> t, int open)
        {
            int level = 0;
            for (int i = open; i < t.Count; i++)
            {
                level += t[i].Text == "(" ? 1 : t[i].Text == ")" ? -1 : 0;
                if (level == 0)
                    return i;
            }
            return t.Count - 1;
        }

        private static string Unquote(string name)
        {
            return name.Length > 1 && (name[0] == '[' || name[0] == '"') ? name.Substring(1, name.Length - 2) : name;
        }

        private ICollection<string> Tables
        {
            get
            {
                if (_tables == null)
                {
                    _tables = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    using (var command = new SqliteCommand("SELECT name, sql FROM sqlite_master WHERE type IN ('table','view')", _connection))
                    using (var reader = command.ExecuteReader())
                        while (reader.Read())
                            _tables[reader.GetString(0)] = reader.IsDBNull(1) ? "" : reader.GetString(1);
                }
                return _tables.Keys;
            }
        }

        /// <summary>
        /// The declared type of a result column's table column; for an expression, the type of a
        /// schema column of the same name, else one that fits the values.
        /// </summary>
        public SqlType ColumnType(string table, string column, string name, List<object[]> rows, int index)
        {
            if (_columnTypes == null)
            {
                _columnTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (string each in Tables)
                    using (var command = new SqliteCommand("PRAGMA table_info(\"" + each.Replace("\"", "\"\"") + "\")", _connection))
                    using (var reader = command.ExecuteReader())
                        while (reader.Read())
                        {
                            // An identity key keeps its SQL Server type in a comment after INTEGER.
                            Match identity = Regex.Match(_tables[each], Regex.Escape(reader.GetString(1)) + @"""?\s+INTEGER\s*/\*(\w+)\*/");
                            string type = identity.Success ? identity.Groups[1].Value : reader.GetString(2);
                            _columnTypes[each + "." + reader.GetString(1)] = type;
                            if (!_columnTypes.ContainsKey(reader.GetString(1)))
                                _columnTypes[reader.GetString(1)] = type;
                        }
            }
            string declared;
            if (_columnTypes.TryGetValue(table + "." + column, out declared) || _columnTypes.TryGetValue(name, out declared))
            {
                SqlType type = SqlType.Parse(declared);
                if (type.IsKnown)
                    return type;
            }
            var values = rows.Select(r => r[index]).Where(v => v != null && !(v is DBNull)).ToList();
            if (values.Count > 0 && values.All(v => v is long || v is int))
                return SqlType.Parse(values.All(v => Convert.ToInt64(v) >= int.MinValue && Convert.ToInt64(v) <= int.MaxValue) ? "int" : "bigint");
            if (values.Count > 0 && values.All(v => v is double || v is long || v is int))
                return SqlType.Parse("float");
            if (values.Count > 0 && values.All(v => v is string && DateText.IsMatch((string)v)))
                return SqlType.Parse("datetime");
            if (values.Count > 0 && values.All(v => v is byte[]))
                return SqlType.Parse("varbinary");
            // With no non-null values, an expression column is reported as nvarchar, where SQL
            // Server reports the expression's own type.
            return SqlType.Parse("nvarchar");
        }

        /// <summary>
        /// Runs EXEC of sp_rename and sp_msforeachtable, ALTER TABLE ... CHECK CONSTRAINT ALL and
        /// the primary key clean-up batch; false for any other statement.
        /// </summary>
        public bool RunProcedure(string statement, SqliteTransaction transaction, Action<string> run)
        {
            if (statement.IndexOf("sys.objects", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                // Each user table's primary key is renamed to PK_schema_table.
                foreach (string table in Tables.ToList())
                    if (!table.StartsWith("sqlite_", StringComparison.OrdinalIgnoreCase))
                    {
                        int dot = table.IndexOf('.');
                        RenameConstraint(table, null, "PK_" + (dot < 0 ? "dbo_" + table : table.Substring(0, dot) + "_" + table.Substring(dot + 1)), transaction);
                    }
                return true;
            }
            var check = Regex.Match(statement, @"^ALTER TABLE (.+?) (WITH (NO)?CHECK )?((NO)?CHECK) CONSTRAINT ALL$", RegexOptions.IgnoreCase);
            if (check.Success)
            {
                bool on = check.Groups[4].Value.ToUpperInvariant() == "CHECK";
                Exec("PRAGMA ignore_check_constraints = " + (on ? "OFF" : "ON"), transaction);
                if (!on)
                    Exec("PRAGMA defer_foreign_keys = ON", transaction);
                else if (check.Groups[3].Value.Length == 0 && check.Groups[2].Success)
                    using (var command = new SqliteCommand("PRAGMA foreign_key_check(" + check.Groups[1].Value + ")", _connection, transaction))
                    using (var reader = command.ExecuteReader())
                        if (reader.Read())
                            throw new InvalidOperationException("The ALTER TABLE statement conflicted with the FOREIGN KEY constraint on table " + reader.GetString(0) + " referencing " + reader.GetString(2) + ".");
                return true;
            }
            var exec = Regex.Match(statement, @"^EXEC(?:UTE)?\s+(?:dbo\s*\.\s*)?(\w+)\s*(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!exec.Success)
                return false;
            var arguments = Regex.Matches(exec.Groups[2].Value, @"N?'((?:[^']|'')*)'|""((?:[^""]|"""")*)""").Cast<Match>()
                .Select(m => m.Groups[1].Success ? m.Groups[1].Value.Replace("''", "'") : m.Groups[2].Value.Replace("\"\"", "\"")).ToList();
            switch (exec.Groups[1].Value.ToLowerInvariant())
            {
                case "sp_msforeachtable":
                    foreach (string table in Tables.ToList())
                        if (!table.StartsWith("sqlite_", StringComparison.OrdinalIgnoreCase))
                            run(arguments[0].Replace("?", "[" + table.Replace(".", "].[") + "]"));
                    return true;
                case "sp_rename":
                    string target = arguments[0].StartsWith("dbo.", StringComparison.OrdinalIgnoreCase) ? arguments[0].Substring(4) : arguments[0];
                    string kind = arguments.Count > 2 ? arguments[2].ToUpperInvariant() : "";
                    if (kind == "COLUMN")
                    {
                        int dot = target.LastIndexOf('.');
                        Exec("ALTER TABLE \"" + target.Substring(0, dot) + "\" RENAME COLUMN \"" + target.Substring(dot + 1) + "\" TO \"" + arguments[1] + "\"", transaction);
                    }
                    else if (Tables.Contains(target))
                        Exec("ALTER TABLE \"" + target + "\" RENAME TO \"" + arguments[1] + "\"", transaction);
                    else
                    {
                        string constraint = target.Substring(target.LastIndexOf('.') + 1);
                        if (!Tables.ToList().Any(table => RenameConstraint(table, constraint, arguments[1], transaction)))
                            throw new InvalidOperationException("No item by the name of '" + arguments[0] + "' could be found in the current database.");
                    }
                    SchemaChanged();
                    return true;
                default:
                    throw new InvalidOperationException("Could not find stored procedure '" + exec.Groups[1].Value + "'.");
            }
        }

        /// <summary>
        /// Renames the primary key constraint named oldName (any, when null) in the table's
        /// definition; SQLite keeps constraint names only there.
        /// </summary>
        private bool RenameConstraint(string table, string oldName, string newName, SqliteTransaction transaction)
        {
            string sql;
            using (var command = new SqliteCommand("SELECT sql FROM sqlite_master WHERE type = 'table' AND name = @name", _connection, transaction))
            {
                command.Parameters.Add(new SqliteParameter("@name", table));
                sql = command.ExecuteScalar() as string;
            }
            if (sql == null)
                return false;
            string quotedName = "\"" + newName + "\"";
            var named = new Regex(@"CONSTRAINT\s+(""[^""]*""|\[[^\]]*\]|\w+)\s+PRIMARY\s+KEY", RegexOptions.IgnoreCase);
            Match match = named.Match(sql);
            string changed;
            if (match.Success)
            {
                if (oldName != null && !Unquote(match.Groups[1].Value).Equals(oldName, StringComparison.OrdinalIgnoreCase))
                    return false;
                changed = sql.Substring(0, match.Groups[1].Index) + quotedName + sql.Substring(match.Groups[1].Index + match.Groups[1].Length);
            }
            else
            {
                int at = Regex.Match(sql, @"PRIMARY\s+KEY", RegexOptions.IgnoreCase).Index;
                if (oldName != null || at == 0)
                    return false;
                changed = sql.Substring(0, at) + "CONSTRAINT " + quotedName + " " + sql.Substring(at);
            }
            long version;
            using (var command = new SqliteCommand("PRAGMA schema_version", _connection, transaction))
                version = Convert.ToInt64(command.ExecuteScalar());
            Exec("PRAGMA writable_schema = ON", transaction);
            using (var command = new SqliteCommand("UPDATE sqlite_master SET sql = @sql WHERE type = 'table' AND name = @name", _connection, transaction))
            {
                command.Parameters.Add(new SqliteParameter("@sql", changed));
                command.Parameters.Add(new SqliteParameter("@name", table));
                command.ExecuteNonQuery();
            }
            Exec("PRAGMA schema_version = " + (version + 1), transaction);
            Exec("PRAGMA writable_schema = OFF", transaction);
            return true;
        }

        private void Exec(string sql, SqliteTransaction transaction)
        {
            using (var command = new SqliteCommand(sql, _connection, transaction))
                command.ExecuteNonQuery();
        }

        /// <summary>
        /// How a parameter value is stored: dates as sortable text like GETDATE() gives, Guids as
        /// upper-case text, bits and integers as integers, decimals as reals.
        /// </summary>
        public static object ToSqlite(object value)
        {
            if (value == null)
                return DBNull.Value;
            if (value is DateTime)
                return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            if (value is Guid)
                return ((Guid)value).ToString("D").ToUpperInvariant();
            if (value is bool)
                return (bool)value ? 1L : 0L;
            if (value is int || value is short)
                return Convert.ToInt64(value);
            // Decimals become doubles, so values that SQL Server's decimal keeps exact can lose
            // digits here.
            if (value is decimal)
                return (double)(decimal)value;
            return value;
        }
    }
}
