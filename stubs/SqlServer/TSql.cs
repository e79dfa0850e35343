// Stands in for Microsoft SQL Server, which cannot be had here: runs the T-SQL that IS.Gantt.SqlServer sends on SQLite.
// Plain SELECT/INSERT/UPDATE/DELETE/CREATE TABLE go to SQLite after a few rewrites (N'' literals, @@IDENTITY,
// db..table and dbo. prefixes, (max), IDENTITY columns, date literals, case-insensitive text columns);
// IF/ELSE, BEGIN...END, USE, CREATE/DROP DATABASE and the login procedures are carried out here.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

partial class Session
{
    /// <summary>A token: K is w (word or [name]), ' (string), @ (variable), 0 (number) or o (operator).</summary>
    record struct Tok(char K, string T);

    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    static readonly HashSet<string> Starters = new(StringComparer.OrdinalIgnoreCase)
        { "IF", "ELSE", "BEGIN", "END", "USE", "EXEC", "EXECUTE", "CREATE", "DROP", "ALTER", "INSERT", "UPDATE", "DELETE", "SELECT" };
    static readonly Regex DateLike = new(@"^(\d{4})-?(\d\d)-?(\d\d)(?:[ T](\d\d?):(\d\d)(?::(\d\d)(\.\d+)?)?)?$");
    List<Tok> m_T;
    Dictionary<string, object> m_Pars;
    bool m_InProc;
    long m_LastDone;

    static string Canon(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);

    void Batch(string sql, Dictionary<string, object> pars)
    {
        m_Pars = pars ?? new Dictionary<string, object>();
        m_T = Lex(sql);
        for (int i = 0; i < m_T.Count;) i = Run(i, m_T.Count);
    }

    #region Statements
    static List<Tok> Lex(string s)
    {
        var list = new List<Tok>();
        for (int i = 0, j; i < s.Length; i = j)
        {
            char c = s[i], k;
            j = i + 1;
            bool At(int p, char x) => p < s.Length && s[p] == x;
            if (char.IsWhiteSpace(c)) continue;
            if (c == '-' && At(j, '-')) { j = s.IndexOf('\n', j); if (j < 0) j = s.Length; continue; }
            if (c == '/' && At(j, '*')) { j = s.IndexOf("*/", j + 1); j = j < 0 ? s.Length : j + 2; continue; }
            if (c == '\'' || (c is 'N' or 'n' && At(j, '\'')))
            {
                j = c == '\'' ? i + 1 : i + 2;
                while (true)
                {
                    j = s.IndexOf('\'', j);
                    if (j < 0) throw new SqlError(105, $"Unclosed quotation mark after the character string '{s[i..]}'.");
                    if (!At(++j, '\'')) break;
                    j++;
                }
                k = '\'';
            }
            else if (c == '[' || c == '"')
            {
                j = s.IndexOf(c == '[' ? ']' : '"', j) + 1;
                if (j == 0) throw new SqlError(105, $"Unclosed quotation mark near '{s[i..]}'.");
                k = 'w';
            }
            else if (char.IsLetter(c) || c is '_' or '@' or '#')
            {
                while (j < s.Length && (char.IsLetterOrDigit(s[j]) || s[j] is '_' or '@' or '#' or '$')) j++;
                k = c == '@' ? '@' : 'w';
            }
            else if (char.IsDigit(c))
            {
                while (j < s.Length && (char.IsLetterOrDigit(s[j]) || s[j] == '.')) j++;
                k = '0';
            }
            else
            {
                if ((c is '<' or '>' or '!' && At(j, '=')) || (c == '<' && At(j, '>'))) j++;
                k = 'o';
            }
            list.Add(new Tok(k, s[i..j]));
        }
        return list;
    }

    bool Is(int i, string word) => i < m_T.Count && Is(m_T[i], word);
    static bool Is(Tok t, string word) => t.K == 'w' && t.T.Equals(word, StringComparison.OrdinalIgnoreCase);
    static int Depth(Tok t) => t.T == "(" ? 1 : t.T == ")" ? -1 : 0;
    static string Unquote(string s) => s.Length > 1 && s[0] is '[' or '"' or '\'' ? s[1..^1].Replace("''", "'") : s;
    bool IsBlock(int i) => Is(i, "BEGIN") && !Is(i + 1, "TRAN") && !Is(i + 1, "TRANSACTION");

    /// <summary>Runs the statement at i (a simple one, IF ... [ELSE ...] or BEGIN ... END) and returns where the next one starts.</summary>
    int Run(int i, int end)
    {
        if (m_T[i].T == ";") return i + 1;
        if (Is(i, "IF"))
        {
            int j = ConditionEnd(i, end), k = Extent(j, end), e = k < end && Is(k, "ELSE") ? Extent(k + 1, end) : k;
            // SQLite evaluates the condition inside a CASE expression after the same rewrites as
            // other statements, so a condition that uses a function only T-SQL has fails here,
            // where SQL Server would run it.
            using var cmd = Command("SELECT CASE WHEN " + Sqlite(i + 1, j) + " THEN 1 ELSE 0 END");
            if (Convert.ToInt64(cmd.ExecuteScalar()) == 1) Run(j, k);
            else if (e > k) Run(k + 1, e);
            return e;
        }
        int s = Extent(i, end);
        if (IsBlock(i))
        {
            for (int k = i + 1; k < s - 1;) k = Run(k, s - 1);
        }
        else Simple(i, s);
        return s;
    }

    int ConditionEnd(int i, int end)
    {
        int j = i + 1;
        for (int d = 0; j < end && (d > 0 || !(m_T[j].K == 'w' && Starters.Contains(m_T[j].T))); j++) d += Depth(m_T[j]);
        return j;
    }

    /// <summary>End of the statement starting at i; T-SQL needs no semicolons, so a statement also ends where the next begins.</summary>
    int Extent(int i, int end)
    {
        if (Is(i, "IF"))
        {
            int k = Extent(ConditionEnd(i, end), end);
            return k < end && Is(k, "ELSE") ? Extent(k + 1, end) : k;
        }
        if (IsBlock(i))
        {
            for (int j = i, d = 0; j < end; j++)
            {
                if (IsBlock(j) || Is(j, "CASE")) d++;
                else if (Is(j, "END") && --d == 0) return j + 1;
            }
            throw new SqlError(102, "Incorrect syntax near the end of the batch: END expected.");
        }
        for (int j = i + 1, d = 0, c = 0; j < end; j++)
        {
            var t = m_T[j];
            if (d == 0 && t.T == ";") return j;
            d += Depth(t);
            if (Is(t, "CASE")) c++;
            else if (c > 0) { if (Is(t, "END")) c--; }
            else if (d == 0 && t.K == 'w' && Starters.Contains(t.T) && !Continues(i, j)) return j;
        }
        return end;
    }

    bool Continues(int i, int j)
    {
        string first = m_T[i].T.ToUpperInvariant(), prev = m_T[j - 1].T.ToUpperInvariant();
        return m_T[j].T.ToUpperInvariant() switch
        {
            "SELECT" => first is "INSERT" or "CREATE" || prev is "UNION" or "ALL" or "EXCEPT" or "INTERSECT",
            "UPDATE" or "DELETE" => prev == "ON",
            "IF" => prev is "TABLE" or "INDEX" or "VIEW" or "TRIGGER",
            _ => false,
        };
    }

    void Simple(int i, int e)
    {
        string w = m_T[i].T.ToUpperInvariant();
        int statement = m_InProc ? 0xFF : 0xFD;
        if (w == "USE" && i + 1 < e)
        {
            UseDatabase(Unquote(m_T[i + 1].T));
        }
        else if (w is "CREATE" or "DROP" && Is(i + 1, "DATABASE") && i + 2 < e)
        {
            Permit();
            string name = Unquote(m_T[i + 2].T);
            if (w == "CREATE") catalog.Create(name);
            else if (name.Equals(m_Db, StringComparison.OrdinalIgnoreCase)) throw new SqlError(3702, $"Cannot drop database \"{name}\" because it is currently in use.");
            else catalog.Drop(name);
        }
        else if (w is "EXEC" or "EXECUTE" && i + 1 < e)
        {
            var args = new List<object>();
            for (int k = i + 2; k < e; k++)
            {
                var t = m_T[k];
                // Named arguments lose their names and are passed by position, so EXEC p @b = 1,
                // @a = 2 gives the procedure 1 first, whereas SQL Server matches them by name.
                if (t.T == "," || (k + 1 < e && m_T[k + 1].T == "=")) { k += t.T == "," ? 0 : 1; continue; } // skips "@name ="
                args.Add(t.K == '\'' ? Unquote(t.T[0] == '\'' ? t.T : t.T[1..]) : t.K == '@' ? m_Pars.GetValueOrDefault(t.T)
                    : Is(t, "NULL") ? null : t.T);
            }
            Proc(Unquote(m_T[i + 1].T), args);
            return;
        }
        else
        {
            SqlStatement(i, e);
            return;
        }
        Done(statement, 1, 0, 0);
    }

    void Permit()
    {
        if (!m_Admin) throw new SqlError(15247, "User does not have permission to perform this action.");
    }

    /// <summary>The login procedures, kept in the stand-in's own logins table.</summary>
    void Proc(string name, List<object> a)
    {
        string A(int k) => k < a.Count ? Convert.ToString(a[k], Inv) : null;
        switch (name.ToLowerInvariant())
        {
            case "sp_addlogin": Permit(); catalog.AddLogin(A(0), A(1)); break;
            case "sp_droplogin": Permit(); catalog.DropLogin(A(0)); break;
            case "sp_grantdbaccess": Permit(); catalog.Grant(m_Db, A(0)); break;
            case "sp_addrolemember": Permit(); catalog.AddRole(m_Db, A(0), A(1)); break;
            case "sp_dropuser": Permit(); catalog.Revoke(m_Db, A(0)); break;
            case "sp_password": // old, new [, login]
                string login = A(2) ?? m_Login;
                if (!m_Admin)
                {
                    if (!login.Equals(m_Login, StringComparison.OrdinalIgnoreCase)) Permit();
                    if (catalog.Check(login, A(0)) == null) throw new SqlError(15211, "Old (current) password incorrect for user. The password was not changed.");
                }
                catalog.SetPassword(login, A(1));
                break;
            // Only the login procedures above exist, so any other name, whether a system or a user
            // procedure, raises 2812.
            default: throw new SqlError(2812, $"Could not find stored procedure '{name}'.");
        }
        Done(m_InProc ? 0xFF : 0xFD, 1, 0, 0);
    }
    #endregion

    #region SQLite
    SqliteCommand Command(string sql)
    {
        var cmd = m_Conn.CreateCommand();
        cmd.CommandText = sql;
        foreach (var p in m_Pars) cmd.Parameters.AddWithValue(p.Key, p.Value ?? DBNull.Value);
        return cmd;
    }

    void Exec(string sql, params object[] args)
    {
        using var cmd = m_Conn.CreateCommand();
        cmd.CommandText = sql;
        for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@" + i, args[i]);
        cmd.ExecuteNonQuery();
    }

    /// <summary>Turns the tokens i..e into SQLite's dialect.</summary>
    string Sqlite(int i, int e)
    {
        var t = m_T.GetRange(i, e - i);
        if (Is(i, "CREATE") && Is(i + 1, "TABLE")) t = CreateTable(t);
        int add = Is(i, "ALTER") ? t.FindIndex(x => Is(x, "ADD")) : -1;
        if (add > 0 && add + 2 < t.Count && !IsConstraint(t[add + 1])) t = t.Take(add + 1).Concat(ColumnDef(t.Skip(add + 1).ToList())).ToList();
        var sb = new StringBuilder();
        for (int k = 0; k < t.Count; k++)
        {
            var x = t[k];
            string Next(int n) => k + n < t.Count ? t[k + n].T : "";
            // A database name before two dots is dropped, so db..table reads the table from the
            // current database's SQLite file, where SQL Server would use the named database.
            if (x.K == 'w' && Next(1) == "." && Next(2) == ".") { k += 2; continue; }                     // master..sysdatabases
            if (x.K == 'w' && Unquote(x.T).Equals("dbo", StringComparison.OrdinalIgnoreCase) && Next(1) == ".") { k++; continue; }
            if (x.T == "(" && Next(1).Equals("max", StringComparison.OrdinalIgnoreCase) && Next(2) == ")") { k += 2; continue; }
            if (Is(x, "CLUSTERED") || Is(x, "NONCLUSTERED")) continue;
            // @@IDENTITY becomes last_insert_rowid(), which follows inserts into any table on the
            // connection, while SQL Server gives NULL after an insert into a table with no
            // identity column.
            sb.Append(x.K == '\'' ? Literal(x.T) : x.T.Equals("@@IDENTITY", StringComparison.OrdinalIgnoreCase) ? "last_insert_rowid()"
                : x.K == '@' ? m_Pars.Keys.FirstOrDefault(p => p.Equals(x.T, StringComparison.OrdinalIgnoreCase)) ?? x.T : x.T).Append(' ');
        }
        return sb.ToString();
    }

    /// <summary>Drops the N of N'...' and writes date literals in the form datetime values are stored in.</summary>
    static string Literal(string s)
    {
        if (s[0] != '\'') s = s[1..];
        var m = DateLike.Match(Unquote(s));
        if (!m.Success) return s;
        int G(int n) => m.Groups[n].Success ? int.Parse(m.Groups[n].Value) : 0;
        try
        {
            var d = new DateTime(G(1), G(2), G(3), G(4), G(5), G(6));
            return "'" + Canon(m.Groups[7].Success ? d.AddSeconds(double.Parse("0" + m.Groups[7].Value, Inv)) : d) + "'";
        }
        catch (ArgumentOutOfRangeException)
        {
            return s;
        }
    }

    static bool IsConstraint(Tok t) => Is(t, "CONSTRAINT") || Is(t, "PRIMARY") || Is(t, "FOREIGN") || Is(t, "UNIQUE") || Is(t, "CHECK");

    /// <summary>CREATE TABLE: IDENTITY columns become SQLite's AUTOINCREMENT keys, text columns compare without case.</summary>
    static List<Tok> CreateTable(List<Tok> t)
    {
        int open = t.FindIndex(x => x.T == "("), close = t.Count;
        if (open < 0) return t;
        var parts = new List<List<Tok>> { new() };
        for (int k = open + 1, d = 0; k < t.Count; k++)
        {
            if ((d += Depth(t[k])) < 0) { close = k; break; }
            if (d == 0 && t[k].T == ",") parts.Add(new List<Tok>());
            else parts[^1].Add(t[k]);
        }
        string identity = parts.FirstOrDefault(p => p.Count > 0 && !IsConstraint(p[0]) && p.Any(x => Is(x, "IDENTITY")))?[0].T;
        var res = t.Take(open + 1).ToList();
        foreach (var p in parts.Where(p => p.Count > 0))
        {
            bool identityKey = identity != null && IsConstraint(p[0]) && p.Any(x => Is(x, "PRIMARY")) && !p.Any(x => x.T == ",")
                && p.Any(x => x.K == 'w' && Unquote(x.T).Equals(Unquote(identity), StringComparison.OrdinalIgnoreCase));
            if (identityKey) continue;
            if (res.Count > open + 1) res.Add(new Tok('o', ","));
            res.AddRange(IsConstraint(p[0]) ? p : ColumnDef(p));
        }
        res.AddRange(t.Skip(close));
        return res;
    }

    static List<Tok> ColumnDef(List<Tok> p)
    {
        if (p.Count < 2) return p;
        int k = 2;
        if (k < p.Count && p[k].T == "(") while (k < p.Count && p[k - 1].T != ")") k++;
        var res = p.Take(k).ToList();
        var rest = p.Skip(k).ToList();
        int id = rest.FindIndex(x => Is(x, "IDENTITY"));
        if (id >= 0)
        {
            int to = id + 1;
            if (to < rest.Count && rest[to].T == "(") while (to < rest.Count && rest[to - 1].T != ")") to++;
            rest.RemoveRange(id, to - id);
            rest.RemoveAll(x => Is(x, "PRIMARY") || Is(x, "KEY"));
            // An IDENTITY column becomes INTEGER PRIMARY KEY AUTOINCREMENT, and its declared type
            // and any seed and increment are dropped, so numbering follows SQLite's rowid rules
            // whatever IDENTITY(seed, increment) says, unlike SQL Server.
            res = new List<Tok> { p[0], new('w', "INTEGER"), new('w', "PRIMARY"), new('w', "KEY"), new('w', "AUTOINCREMENT") };
        }
        else if (Regex.IsMatch(p[1].T, "char|text", RegexOptions.IgnoreCase) && !rest.Any(x => Is(x, "COLLATE")))
        {
            res.Add(new Tok('w', "COLLATE"));
            res.Add(new Tok('w', "NOCASE"));
        }
        res.AddRange(rest);
        return res;
    }

    void SqlStatement(int i, int e)
    {
        if (m_T.GetRange(i, e - i).Any(x => Is(x, "sysdatabases")))
        {
            // master..sysdatabases is rebuilt for each such statement as a temporary table with
            // only name, dbid and crdate. Here dbid counts the catalog's databases from 1 and
            // crdate is the file's creation time, unlike SQL Server's system table, which has more
            // columns and fixed ids.
            Exec("DROP TABLE IF EXISTS temp.sysdatabases; CREATE TEMP TABLE sysdatabases(name nvarchar(128), dbid smallint, crdate datetime)");
            int id = 0;
            foreach (var (name, file) in catalog.Databases())
                Exec("INSERT INTO temp.sysdatabases VALUES(@0, @1, @2)", name, ++id, Canon(File.GetCreationTime(file)));
        }
        using var cmd = Command(Sqlite(i, e));
        using var r = cmd.ExecuteReader();
        int statement = m_InProc ? 0xFF : 0xFD;
        int command = m_T[i].T.ToUpperInvariant() switch { "SELECT" => 0xC1, "INSERT" => 0xC3, "DELETE" => 0xC4, "UPDATE" => 0xC5, _ => 0 };
        if (r.FieldCount == 0)
        {
            Done(statement, command == 0 ? 1 : 0x11, command, Math.Max(0, r.RecordsAffected));
            return;
        }
        var rows = new List<object[]>();
        var decl = new string[r.FieldCount];
        while (r.Read())
        {
            if (rows.Count == 0) for (int k = 0; k < decl.Length; k++) decl[k] = r.GetDataTypeName(k);
            var row = new object[r.FieldCount];
            r.GetValues(row);
            rows.Add(row);
        }
        var types = Enumerable.Range(0, decl.Length).Select(k => TypeOf(decl[k], rows, k)).ToArray();
        long start = m_Buf.Length;
        try
        {
            W.Write((byte)0x81);
            W.Write((ushort)types.Length);
            for (int k = 0; k < types.Length; k++)
            {
                W.Write(0u);
                W.Write((ushort)1); // nullable
                W.Write(types[k].T);
                if (types[k].T == 0xE7) { W.Write((ushort)0xFFFF); W.Write(Collation); }
                else W.Write(types[k].L);
                BVar(W, r.GetName(k));
            }
            foreach (var row in rows)
            {
                W.Write((byte)0xD1);
                for (int k = 0; k < row.Length; k++) Value(types[k], row[k]);
            }
        }
        catch
        {
            m_Buf.SetLength(start);
            throw;
        }
        Done(statement, 0x11, 0xC1, rows.Count);
    }

    /// <summary>The TDS type of a column: from its declared T-SQL type, else from its values.</summary>
    static (byte T, byte L) TypeOf(string decl, List<object[]> rows, int k)
    {
        switch ((decl ?? "").Split('(')[0].Trim().ToLowerInvariant())
        {
            case "bit": return (0x68, 1);
            case "tinyint": return (0x26, 1);
            case "smallint": return (0x26, 2);
            case "int": return (0x26, 4);
            case "bigint": return (0x26, 8);
            case "real": if (decl != "REAL") return (0x6D, 4); break;
            case "float": return (0x6D, 8);
            case "datetime": case "smalldatetime": case "date": case "datetime2": return (0x6F, 8);
            case "money": case "smallmoney": case "decimal": case "numeric": return (0x6E, 8);
            case "integer": case "text": case "blob": case "": break;
            // Any other declared type, varchar included, reaches the client as nvarchar(max), and
            // decimal, numeric and smallmoney go as money with four decimal places. SQL Server
            // instead keeps each column's own type.
            default: return (0xE7, 0);
        }
        var values = rows.Select(r => r[k]).Where(v => v is not DBNull).ToList();
        if (values.Count == 0 || values.Any(v => v is byte[])) return (0xE7, 0);
        if (values.All(v => v is long)) return values.All(v => (long)v is >= int.MinValue and <= int.MaxValue) ? ((byte)0x26, (byte)4) : ((byte)0x26, (byte)8);
        if (values.All(v => v is long or double)) return (0x6D, 8);
        return values.All(v => v is string s && DateLike.IsMatch(s)) ? ((byte)0x6F, (byte)8) : ((byte)0xE7, (byte)0);
    }

    void Value((byte T, byte L) t, object v)
    {
        if (t.T == 0xE7)
        {
            if (v is DBNull) { W.Write(ulong.MaxValue); return; }
            // Binary values are sent as Base64 text and doubles in round-trip form, where SQL
            // Server would send varbinary bytes and float values.
            var b = Encoding.Unicode.GetBytes(v is double d ? d.ToString("R", Inv) : v is byte[] a ? Convert.ToBase64String(a) : Convert.ToString(v, Inv));
            W.Write((ulong)b.Length);
            if (b.Length > 0) { W.Write(b.Length); W.Write(b); }
            W.Write(0);
            return;
        }
        if (v is DBNull) { W.Write((byte)0); return; }
        W.Write(t.L);
        switch (t.T)
        {
            case 0x26:
                long n = Convert.ToInt64(v, Inv);
                if (t.L == 1) W.Write(checked((byte)n)); else if (t.L == 2) W.Write(checked((short)n)); else if (t.L == 4) W.Write(checked((int)n)); else W.Write(n);
                break;
            case 0x68: W.Write((byte)((v is string s && bool.TryParse(s, out bool yes) ? yes : Convert.ToDouble(v, Inv) != 0) ? 1 : 0)); break;
            case 0x6D: if (t.L == 4) W.Write(Convert.ToSingle(v, Inv)); else W.Write(Convert.ToDouble(v, Inv)); break;
            case 0x6F:
                var date = DateTime.Parse(Convert.ToString(v, Inv), Inv);
                W.Write((date.Date - Epoch).Days);
                W.Write((uint)Math.Min(Math.Round(date.TimeOfDay.TotalMilliseconds * 0.3), 25919999));
                break;
            case 0x6E:
                long money = (long)Math.Round(Convert.ToDecimal(v, Inv) * 10000);
                W.Write((int)(money >> 32));
                W.Write((uint)money);
                break;
        }
    }
    #endregion
}
